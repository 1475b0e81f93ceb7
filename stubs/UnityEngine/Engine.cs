// Stand-in for the Unity engine's Time, Input, KeyCode, Debug, Resources, Application and the
// script attributes: only the members the game calls.
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime { get { return Host.FrameTime * timeScale; } }
        public static float unscaledDeltaTime { get { return Host.FrameTime; } }
    }

    public enum KeyCode
    {
        A,
        D,
        E,
        Q,
        S,
        W,
        Return,
        Escape,
        UpArrow,
        DownArrow,
        LeftArrow,
        RightArrow
    }

    public static class Input
    {
        /// <summary>
        /// Whether the host holds the key down.
        /// </summary>
        public static bool GetKey(KeyCode key)
        {
            return Host.Keys.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine(message); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Resources
    {
        /// <summary>
        /// The asset the host handed in under that name, or null.
        /// </summary>
        public static Object Load(string path)
        {
            Object asset;
            return Host.Assets.TryGetValue(path, out asset) ? asset : null;
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>
        /// At the end of the frame, destroys every object not kept with DontDestroyOnLoad and runs
        /// the level's builder.
        /// </summary>
        public static void LoadLevel(int index)
        {
            Host.LevelToLoad = index;
        }
    }

    public sealed class SerializeField : Attribute
    {
    }

    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
