// Stand-in for Unity's engine services: Time, Input (the pointer is the mouse, fed by the host),
// Screen, Debug (to standard output), Application, SystemInfo, PlayerPrefs (kept in memory),
// Random and SerializeField.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public static class Time
    {
        internal static double now;

        public static float time
        {
            get { return (float)now; }
        }

        public static float deltaTime { get; internal set; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>
    /// No touch screen here: touchCount stays 0 and the host's pointer is mouse button 0. Down and Up
    /// hold for exactly one frame.
    /// </summary>
    public static class Input
    {
        static bool down;
        static bool held;
        static bool up;

        public static Vector3 mousePosition { get; internal set; }

        public static int touchCount
        {
            get { return 0; }
        }

        public static Touch GetTouch(int index)
        {
            throw new ArgumentOutOfRangeException(nameof(index));
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && down;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && held;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && up;
        }

        internal static void Press(Vector3 position)
        {
            mousePosition = position;
            down = held = true;
        }

        internal static void Release()
        {
            up = held;
            held = false;
        }

        internal static void EndFrame()
        {
            down = up = false;
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;

        public static int height { get; set; } = 1920;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static string identifier { get; set; } = "com.example.game";

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return Environment.MachineName; }
        }
    }

    public static class Random
    {
        static readonly System.Random Generator = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float)Generator.NextDouble() * (max - min);
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out var value) && value is int number ? number : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Values.TryGetValue(key, out var value) && value is float number ? number : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out var value) && value is string text ? text : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        public static void Save()
        {
        }
    }
}
