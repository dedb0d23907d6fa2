// Stand-in for Unity's engine (UnityEngine.dll), continued: values, maths, logging, application paths.
using System;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Vector4
    {
        public float x, y, z, w;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1f, 1f, 1f);
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => minInclusive < maxExclusive ? random.Next(minInclusive, maxExclusive) : minInclusive;
        /// <summary>
        /// Never returns maxInclusive, unlike Unity, whose float Range includes both ends.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        /// <summary>
        /// A null message throws here, unlike Unity, which logs it as Null.
        /// </summary>
        public static void Log(object message) => Application.Log(message.ToString(), string.Empty, LogType.Log);
        public static void LogException(Exception exception) => Application.Log(exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception);
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        /// <summary>The folder that PERSISTENT_DATA_PATH names, else "save" in the working folder.</summary>
        public static string persistentDataPath => Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") ?? Path.Combine(Environment.CurrentDirectory, "save");

        internal static void Log(string condition, string stackTrace, LogType type)
        {
            Console.WriteLine(condition);
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }
    }

    /// <summary>No preference is stored on this machine.</summary>
    public static class PlayerPrefs
    {
        public static bool HasKey(string key) => false;
    }

    public class SerializeField : Attribute { }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
