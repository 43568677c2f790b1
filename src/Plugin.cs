/*
 * Hooks Rain World so that pressing a chosen key a set number of times within a time window wipes
 * the selected slugcat's save state and restarts the game. The constructor creates the shared
 * options. OnEnable hooks mod initialisation, and that hook adds the update handler and registers
 * the options once. The handler keeps the press count, the held state and the remaining window
 * between calls.
 */
using System;
using System.Security.Permissions;
using System.Security;
using BepInEx;
using static FastReset.Properties.Settings;
using BepInEx.Logging;
using Menu.Remix.MixedUI;
using UnityEngine;
using FastReset.Properties;

namespace FastReset
{
    [BepInPlugin(PluginInfo.PLUGIN_GUID, PluginInfo.PLUGIN_NAME, PluginInfo.PLUGIN_VERSION)]
    public class Plugin : BaseUnityPlugin
    {
        private bool IsInit;

        public static FastResetOptions Options;

        /// <summary>
        /// Records whether the key was already down on the last update, so holding it counts as a
        /// single press.
        /// </summary>
        private bool resetKeyDown = false;
        private int resetKeyPresses = 0;
        /// <summary>
        /// Counts the updates left in the press window and is set back to the full window on each
        /// new press.
        /// </summary>
        private int resetPressTime = 0;
        public Plugin()
        {
            Options = new FastResetOptions();
        }
        private void OnEnable()
        {
            On.RainWorld.OnModsInit += RainWorld_OnModsInit;
        }

        private void RainWorld_OnModsInit(On.RainWorld.orig_OnModsInit orig, RainWorld self)
        {
            orig(self);
            try
            {
                // Stops the update hook from being added twice, which would count every press
                // twice.
                if (IsInit) return;

                IsInit = true;

                On.RainWorldGame.RawUpdate += RainWorldGame_RawUpdate;

                MachineConnector.SetRegisteredOI("fastreset", Options);

                Debug.Log("Plugin FastReset is loaded!");
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                throw;
            }
        }

        private void RainWorldGame_RawUpdate(On.RainWorldGame.orig_RawUpdate orig, RainWorldGame self, float dt)
        {
            orig(self, dt);


            var key = Options.KeyToReset.Value;
            var keyPresses = Options.KeyPressAmount.Value;
            // The window is counted in RawUpdate calls, so a setting of 2 gives 120.
            var coolDown = Options.KeyPressCooldown.Value * 60;
            if (Input.GetKey(key))
            {
                if (!resetKeyDown)
                {
                    resetKeyDown = true;

                    resetKeyPresses++;

                    resetPressTime = coolDown;

                    if (resetKeyPresses >= keyPresses)
                    {
                        resetKeyPresses = 0;
                        self.manager.rainWorld.progression.WipeSaveState(self.rainWorld.progression.miscProgressionData.currentlySelectedSinglePlayerSlugcat);

                        // Any failure while playing the sound is ignored, so the restart below
                        // still runs.
                        try
                        {
                            var player = self.FirstRealizedPlayer;
                            if (player != null)
                            {
                                player.room.PlaySound(SoundID.MENU_Start_New_Game, player.mainBodyChunk);
                            }
                        }
                        catch
                        {
                        }

                        self.RestartGame();
                    }
                }
            }
            else
            {
                resetKeyDown = false;
            }

            if (resetKeyPresses > 0)
            {
                resetPressTime--;
            }

            // For example, one press with a window of 120 drops the time to 119 in the same
            // update, so 119 more updates without a press bring it to 0 and clear the count.
            if (resetPressTime == 0)
            {
                resetKeyPresses = 0;
            }
        }
    }
}
