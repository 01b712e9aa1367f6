// Stand-in for the Unity engine's runtime services: Time, Input, Screen, PlayerPrefs (in memory for
// the run), Debug, JsonUtility (through System.Text.Json), Random, Application, SceneManager,
// WaitForSeconds, and the Android Java bridge, whose activity reports each call to the host and does
// nothing else. Plain: only the members that the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1;
        public static float timeScale { get { return scale; } set { scale = value; } }
        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)Engine.now; } }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 480 by 800 in this stub, where Unity reports the real screen size.
        /// </summary>
        public static int width { get { return 480; } }
        public static int height { get { return 800; } }
    }

    public enum KeyCode { A, B, C, F, M, Q, R, T, Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static Touch[] current = new Touch[0];

        internal static void Set(KeyCode key, bool isDown)
        {
            if (isDown && held.Add(key)) down.Add(key);
            if (!isDown && held.Remove(key)) up.Add(key);
        }
        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }
        internal static void SetTouch(Vector2? position, TouchPhase phase)
        {
            current = position.HasValue ? new[] { new Touch { position = position.Value, phase = phase } } : new Touch[0];
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static Touch[] touches { get { return (Touch[])current.Clone(); } }
        public static int touchCount { get { return current.Length; } }
        public static Touch GetTouch(int index) { return current[index]; }
        public static Vector3 acceleration { get; internal set; }
        public static bool multiTouchEnabled { get; set; }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Output(message == null ? "Null" : message.ToString()); }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        /// <summary>
        /// Uses System.Text.Json with public fields included, so public properties are written too,
        /// unlike Unity's JsonUtility, which ignores properties.
        /// </summary>
        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        public static void InitState(int seed) { generator = new System.Random(seed); }
        public static int Range(int min, int max) { return min >= max ? min : generator.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
        public static float value { get { return (float)generator.NextDouble(); } }
    }

    public static class Application
    {
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        /// <summary>
        /// Only sets Engine.QuitRequested, where Unity's Application.Quit closes the player.
        /// </summary>
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public class AsyncOperation
    {
        internal string scene;
        public bool allowSceneActivation = true;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A Java object; UnityPlayer's currentActivity stands in for the app's activity.</summary>
    public class AndroidJavaObject
    {
        public void Call(string method, params object[] args)
        {
            Engine.Output(string.Join(" ", new object[] { "native:", method }.Concat(args)));
        }
        public T Call<T>(string method, params object[] args)
        {
            Call(method, args);
            // Always default(T) here, where Unity returns the Java method's result.
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
        /// <summary>
        /// Both names are ignored and a new object is returned, where Unity reads the named static
        /// field from Java.
        /// </summary>
        public T GetStatic<T>(string field) { return (T)(object)new AndroidJavaObject(); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string name) { Engine.loads.Add(new AsyncOperation { scene = name }); }
        public static AsyncOperation LoadSceneAsync(string name)
        {
            var load = new AsyncOperation { scene = name };
            Engine.loads.Add(load);
            return load;
        }
    }
}
