// Stand-in for Unity's small engine services: time, input, maths, random numbers, logging,
// application quit and JSON. Only what the game's scripts call.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Random.Range for floats never returns max here, because NextDouble stays below 1, while
    /// Unity's float Range can return max.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public static class Time
    {
        internal static float unscaledDelta;
        public static float timeScale = 1;
        public static float deltaTime { get { return unscaledDelta * timeScale; } }
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max) { return Math.Max(min, Math.Min(max, value)); }
    }

    public static class Random
    {
        private static readonly System.Random _random = new System.Random();
        public static float Range(float min, float max) { return min + (float)_random.NextDouble() * (max - min); }
        /// <summary>Whole numbers from min up to, not including, max.</summary>
        public static int Range(int min, int max) { return _random.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public enum KeyCode { Space, A, D, E, Q, R, S, T, W, X, Y, Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
    }

    public static class Application
    {
        /// <summary>Set by Quit; the host stops when it sees it.</summary>
        public static bool quitRequested;
        public static string persistentDataPath { get { return AppContext.BaseDirectory; } }
        public static void Quit() { quitRequested = true; }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// This writes public fields and public properties and skips private [SerializeField]
        /// fields, whereas Unity's JsonUtility writes public and [SerializeField] fields and no
        /// properties.
        /// </summary>
        private static readonly JsonSerializerOptions _options = new JsonSerializerOptions { IncludeFields = true };
        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), _options); }
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, _options); }
    }
}
