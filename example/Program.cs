/*
 * Runs the plug-in from a console: it prints the plug-in's name and version, loads it with Load,
 * writes key=value arguments into the settings of the option interface registered under the id in
 * modinfo.json, then prints every page element after Initialize. Each line then read from standard
 * input becomes one frame through Frame. Load comes before the options lookup because that lookup
 * throws for an id nothing has registered.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using BepInEx;
using UnityEngine;

namespace FastReset.Example
{
    public static class Program
    {
        private static void Main(string[] args)
        {
            var info = typeof(Plugin).GetCustomAttribute<BepInPlugin>();
            Console.WriteLine(info.Name + " " + info.Version);
            var game = Load();

            var modInfo = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "modinfo.json");
            // The lazy group stops at the next quote and any spaces may follow the colon, so "id":
            // "fastreset" gives fastreset.
            var options = MachineConnector.GetRegisteredOI(Regex.Match(modInfo, "\"id\": *\"(.*?)\"").Groups[1].Value);
            foreach (var arg in args)
            {
                // Each argument must be key=value with a key already bound; text after a second
                // '=' is dropped.
                var pair = arg.Split('=');
                options.config[pair[0]].ValueText = pair[1];
            }
            options.Initialize();
            foreach (var tab in options.Tabs)
            {
                Console.WriteLine("Tab " + tab.name);
                foreach (var item in tab.items)
                {
                    // Labels print their text; other elements have null text and print their
                    // setting as key = value.
                    Console.WriteLine($"  {item.GetType().Name} ({item.pos.x}, {item.pos.y}) {item.text ?? item.cfgEntry.key + " = " + item.cfgEntry.ValueText}");
                }
            }

            string line;
            // ReadLine gives null only at end of input, which ends the run; an empty line is still
            // a frame with no keys held.
            while ((line = Console.ReadLine()) != null)
            {
                Frame(game, line);
            }
        }

        // Loads the plug-in as BepInEx and Unity do, and starts the game with a player.
        public static RainWorldGame Load()
        {
            // OnEnable is non-public, so reflection calls it on a fresh Plugin with no arguments.
            typeof(Plugin).GetMethod("OnEnable", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new Plugin(), null);
            var rainWorld = new RainWorld();
            rainWorld.OnModsInit();
            rainWorld.progression.miscProgressionData.currentlySelectedSinglePlayerSlugcat = "White";
            // The nested initializer sets rainWorld on the ProcessManager the game already created
            // rather than replacing it.
            return new RainWorldGame { manager = { rainWorld = rainWorld }, FirstRealizedPlayer = new Player() };
        }

        // One frame, holding the letter keys in held.
        public static void Frame(RainWorldGame game, string held)
        {
            Input.HeldKeys.Clear();
            // Lowercase letters cast straight to their KeyCode because the char code equals the
            // enum value ('j' is 106, KeyCode.J); the set drops repeats.
            Input.HeldKeys.UnionWith(held.ToLower().Select(key => (KeyCode)key));
            game.RawUpdate(1f / 60);
        }
    }
}
