// Stand-in for Unity's runtime classes (not Unity itself): the members of Debug, Time, Input,
// PlayerPrefs, Application, Mathf, Random, Color, Sprite, AudioSource and Animator that the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) => Application.Report(message, LogType.Log);
        public static void LogWarning(object message) => Application.Report(message, LogType.Warning);
        public static void LogError(object message) => Application.Report(message, LogType.Error);
        public static void LogException(Exception exception) => Application.Report(exception.GetType().Name + ": " + exception.Message, LogType.Exception);
    }

    public enum RuntimePlatform { WindowsEditor, WindowsPlayer, LinuxPlayer }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        /// <summary>The data folder; the host chooses it (Ticket.pdf is written there).</summary>
        public static string dataPath { get; set; } = Environment.CurrentDirectory;

        /// <summary>The player this runs as.</summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        internal static void Report(object message, LogType type) => logMessageReceived?.Invoke(message?.ToString() ?? "Null", "", type);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Input
    {
        /// <summary>True during the frame of a click with that mouse button (0 left, 1 right).</summary>
        public static bool GetMouseButtonDown(int button) => Engine.buttonsDown[button];
    }

    /// <summary>One value per key, an int or a string; reading it as the other type gives the default.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object value) && value is string text ? text : defaultValue;
        public static void DeleteAll() => values.Clear();
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>A whole number from min to max, max excluded.</summary>
        public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color green => new Color(0f, 1f, 0f);
        public static Color white => new Color(1f, 1f, 1f);
    }

    /// <summary>A blank, named placeholder for the game's missing art.</summary>
    public class Sprite : Object { }

    /// <summary>Plays a blank placeholder clip: one second long, or until stopped when it loops.</summary>
    public class AudioSource : Behaviour
    {
        private const float ClipSeconds = 1f;
        private float endTime = float.NegativeInfinity;

        public bool loop { get; set; }
        public bool isPlaying => loop ? !float.IsNegativeInfinity(endTime) : Time.time < endTime;

        public void Play() => endTime = Time.time + ClipSeconds;
        public void Stop() => endTime = float.NegativeInfinity;
    }

    public class Animator : Behaviour { }
}
