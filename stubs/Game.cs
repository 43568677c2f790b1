// Stand-in for the game's classes that the plug-in reaches, which only log, and for MonoMod's On.* hooks:
// each hook added wraps the ones before it, which it gets as orig.
using System;
using System.Linq;
using UnityEngine;

public class RainWorld
{
    public PlayerProgression progression = new PlayerProgression();

    public void OnModsInit() => On.RainWorld.Run(this);
}

public class ProcessManager
{
    public RainWorld rainWorld;
}

public class RainWorldGame
{
    public ProcessManager manager = new ProcessManager();
    public Player FirstRealizedPlayer;

    public RainWorld rainWorld => manager.rainWorld;

    public void RawUpdate(float dt) => On.RainWorldGame.Run(this, dt);

    public void RestartGame() => Debug.Log("Game restarted");
}

public class PlayerProgression
{
    public MiscProgressionData miscProgressionData = new MiscProgressionData();

    public void WipeSaveState(string slugcat) => Debug.Log("Save state wiped: " + slugcat);
}

public class MiscProgressionData
{
    public string currentlySelectedSinglePlayerSlugcat;
}

public class Player
{
    public Room room = new Room();
    public BodyChunk mainBodyChunk = new BodyChunk();
}

public class Room
{
    public void PlaySound(SoundID soundId, BodyChunk chunk) => Debug.Log("Sound played: " + soundId);
}

public enum SoundID
{
    MENU_Start_New_Game
}

public class BodyChunk
{
}

namespace On
{
    public static class RainWorld
    {
        public delegate void orig_OnModsInit(global::RainWorld self);
        public delegate void hook_OnModsInit(orig_OnModsInit orig, global::RainWorld self);
        public static event hook_OnModsInit OnModsInit;

        /// <summary>
        /// The innermost orig is empty here, whereas in MonoMod's hooks it runs the game's own
        /// method; the RawUpdate Run below does the same.
        /// </summary>
        internal static void Run(global::RainWorld self) => (OnModsInit?.GetInvocationList() ?? new Delegate[0]).Cast<hook_OnModsInit>().Aggregate((orig_OnModsInit)(s => { }), (next, hook) => s => hook(next, s))(self);
    }

    public static class RainWorldGame
    {
        public delegate void orig_RawUpdate(global::RainWorldGame self, float dt);
        public delegate void hook_RawUpdate(orig_RawUpdate orig, global::RainWorldGame self, float dt);
        public static event hook_RawUpdate RawUpdate;

        internal static void Run(global::RainWorldGame self, float dt) => (RawUpdate?.GetInvocationList() ?? new Delegate[0]).Cast<hook_RawUpdate>().Aggregate((orig_RawUpdate)((s, t) => { }), (next, hook) => (s, t) => hook(next, s, t))(self, dt);
    }
}
