// Stand-in for BepInEx (plug-in attribute, base class, logger) and Unity (keys, input, log, vectors).
using System;
using System.Collections.Generic;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public readonly string Name, Version;

        /// <summary>
        /// Unlike BepInEx, this stub drops the guid.
        /// </summary>
        public BepInPlugin(string guid, string name, string version)
        {
            Name = name;
            Version = version;
        }
    }

    public class BaseUnityPlugin : UnityEngine.MonoBehaviour
    {
        protected readonly Logging.ManualLogSource Logger = new Logging.ManualLogSource();
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        public void LogError(object data) => Console.WriteLine(data);
    }
}

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    public enum KeyCode
    {
        None = 0,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public static class Input
    {
        public static readonly HashSet<KeyCode> HeldKeys = new HashSet<KeyCode>();

        /// <summary>
        /// Keys come from HeldKeys, filled by the caller, not from a device as in Unity.
        /// </summary>
        public static bool GetKey(KeyCode key) => HeldKeys.Contains(key);
    }

    public static class Debug
    {
        public static readonly List<string> Lines = new List<string>();

        public static void Log(object message)
        {
            Console.WriteLine(message);
            Lines.Add(message.ToString());
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }
}
