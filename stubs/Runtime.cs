// Stand-in for the Unity engine's runtime services (Time, Input, Debug, Cursor, Application,
// PlayerPrefs, inspector attributes): only the members that the scripts in src/ call, plus the
// Input.Set* driver members. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float time => (float)Engine.time;
        public static float fixedDeltaTime => 0.02f;
        /// <summary>
        /// Always 0.02 times timeScale in this stub, so every frame has the same length; Unity's
        /// deltaTime is the measured time since the last frame.
        /// </summary>
        public static float deltaTime => fixedDeltaTime * timeScale;
    }

    public enum KeyCode { B, I, M, N, O, P, R, U, Escape, Home, JoystickButton7, Joystick1Button1 }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>Holds or releases a key; the edge shows in the next frame.</summary>
        public static void SetKey(KeyCode key, bool held) => SetButton("key " + key, held);

        /// <summary>Holds or releases a virtual button such as "Fire1" or "Jump".</summary>
        public static void SetButton(string name, bool isHeld)
        {
            if (isHeld && held.Add(name)) down.Add(name);
            if (!isHeld && held.Remove(name)) up.Add(name);
        }

        public static void SetAxis(string name, float value) => axes[name] = value;

        public static bool GetKey(KeyCode key) => held.Contains("key " + key);
        public static bool GetKeyDown(KeyCode key) => down.Contains("key " + key);
        public static bool GetKeyUp(KeyCode key) => up.Contains("key " + key);
        public static bool GetButton(string name) => held.Contains(name);
        public static bool GetButtonDown(string name) => down.Contains(name);
        public static bool GetButtonUp(string name) => up.Contains(name);
        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;

        internal static void ClearEdges()
        {
            down.Clear();
            up.Clear();
        }

        internal static void Clear()
        {
            held.Clear();
            ClearEdges();
            axes.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary for the run, unlike Unity, which keeps PlayerPrefs
        /// on disk between sessions.
        /// </summary>
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        internal static void Clear() => values.Clear();
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }
}
