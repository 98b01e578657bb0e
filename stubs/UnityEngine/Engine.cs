// Stand-in for the Unity engine: time, log, prefs, camera, resources, immediate-mode GUI and the
// attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.PlayerLoop;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogException(Exception exception)
        {
            Console.WriteLine("Exception: " + exception);
            // The exception is also kept in Host.Errors, a list the engine's LogException has no
            // counterpart for.
            Host.Errors.Add(exception);
        }
    }

    // Kept in memory.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;

        public static void SetInt(string key, int value) => Values[key] = value;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) => Values.Remove(key);
        public static void DeleteAll() => Values.Clear();
    }

    public class Camera : Behaviour
    {
        // The enabled camera on an active object tagged "MainCamera".
        public static Camera main =>
            Scene.Components<Camera>(false).FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
    }

    public static class Resources
    {
        public static T[] FindObjectsOfTypeAll<T>() => Scene.Components<T>(true).ToArray();
    }

    public static class Screen
    {
        public static float dpi { get; set; }
    }

    public class GUIStyle
    {
        public int fontSize { get; set; }
    }

    // Writes each control as a line of text; Button is true only for a label the host clicked.
    public static class GUILayout
    {
        private static int _depth;

        private static void Write(string line) => Host.Gui.Add(new string(' ', _depth * 2) + line);

        public static void Label(string text) => Write(text);

        public static bool Button(string text)
        {
            Write("[" + text + "]");
            return Host.TakeClick(text);
        }

        /// <summary>
        /// This leaves no gap in the text written, while the engine adds that much space to the
        /// layout.
        /// </summary>
        public static void Space(float pixels)
        {
        }

        public static void BeginVertical() => _depth++;
        public static void EndVertical() => _depth--;
        public static void BeginHorizontal() => _depth++;
        public static void EndHorizontal() => _depth--;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The text is dropped here, while the engine keeps it in a header field for the inspector.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}

namespace UnityEngine.iOS
{
    public enum ImpactFeedback
    {
        Light,
        Medium,
        Heavy
    }
}
