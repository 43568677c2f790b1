/*
 * Tests the plug-in through Program.Load and Program.Frame. xUnit builds a new instance for each
 * test, so each test loads the plug-in again, and Dispose clears the hook events, held keys and
 * log lines so the next load starts empty. Frames feeds one character per frame and returns the
 * log lines after the loading line, which the tests compare with the reset sequence of wipe, sound
 * and restart.
 */
using System;
using System.Linq;
using System.Reflection;
using FastReset.Example;
using UnityEngine;
using Xunit;

namespace FastReset.Tests
{
    public class PluginTests : IDisposable
    {
        private static readonly string[] Reset = { "Save state wiped: White", "Sound played: MENU_Start_New_Game", "Game restarted" };

        private readonly RainWorldGame game = Program.Load();

        public void Dispose()
        {
            foreach (var hooks in new[] { typeof(On.RainWorld), typeof(On.RainWorldGame) })
            {
                // Each hooks class has one non-public static field, the event's backing field;
                // nulling it drops every hook so the next Load adds them once.
                hooks.GetFields(BindingFlags.Static | BindingFlags.NonPublic)[0].SetValue(null, null);
            }
            Input.HeldKeys.Clear();
            Debug.Lines.Clear();
        }

        // A frame a character; returns the log after loading.
        private string[] Frames(string frames)
        {
            foreach (var key in frames)
            {
                Program.Frame(game, key.ToString());
            }
            // The log is not cleared between calls, so each result holds every frame line of the
            // test so far.
            return Debug.Lines.Skip(1).ToArray();
        }

        [Fact]
        public void LoadRegistersOptionsAndHooksOnce()
        {
            // A second OnModsInit, after the one in Load, must leave only the one load line.
            game.rainWorld.OnModsInit();

            Assert.Same(Plugin.Options, MachineConnector.GetRegisteredOI("fastreset"));
            Assert.Equal(new[] { "Plugin FastReset is loaded!" }, Debug.Lines);
        }

        [Fact]
        public void OptionsPageEditsTheThreeSettingsWithinTheirRanges()
        {
            var options = Plugin.Options;
            options.Initialize();

            var tab = Assert.Single(options.Tabs);
            Assert.Equal("Fast Reset: OpLabel OpKeyBinder:KeyToReset=J OpLabel OpSlider:KeyPressAmount=2 OpLabel OpSlider:KeyPressCooldown=2", tab.name + ": " + string.Join(" ", tab.items.Select(item => item.GetType().Name + (item.cfgEntry == null ? "" : ":" + item.cfgEntry.key + "=" + item.cfgEntry.ValueText))));
            // Out-of-range values are clamped: 0 becomes 1 and 11 becomes 10.
            options.KeyPressAmount.Value = 0;
            options.KeyPressCooldown.Value = 11;
            Assert.Equal("1 10", $"{options.KeyPressAmount.Value} {options.KeyPressCooldown.Value}");
        }

        [Fact]
        public void PressingTheKeyTwiceInTheWindowResets()
        {
            // Frames are j, nothing, then j; the reset comes on the second press, two being the
            // default count.
            Assert.Empty(Frames("j "));
            Assert.Equal(Reset, Frames("j"));
        }

        [Fact]
        public void AHoldIsOnePressAndAWindowLasts120Frames()
        {
            // The window closes 119 frames after the press that opens it.
            Assert.Empty(Frames("jjjj" + new string(' ', 116) + "j"));
            // The press at frame 120 opened a new window, so this press at frame 239, 119 frames
            // later, falls inside it and resets.
            Assert.Equal(Reset, Frames(new string(' ', 118) + "j"));
        }

        [Fact]
        public void ARebindTakesEffectAtOnceAndNoPlayerMeansNoSound()
        {
            // A rebind after loading moves resets from J to K; with FirstRealizedPlayer null the
            // sound line is left out.
            Plugin.Options.KeyToReset.Value = KeyCode.K;
            game.FirstRealizedPlayer = null;

            Assert.Empty(Frames("j j"));
            Assert.Equal(new[] { Reset[0], Reset[2] }, Frames("k k"));
        }
    }
}
