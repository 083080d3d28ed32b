// Stand-in for the Unity engine (not the real engine): time, input, assets, saved settings, camera, physics, sound, GUI.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode { A, D, E, Q, S, W, Space, LeftControl, LeftShift, Mouse0 }

    /// <summary>The state of keys, axes and mouse that the host sets.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;

        /// <summary>The host presses or lets go a key; GetKeyDown and GetKeyUp see it for the next frame.</summary>
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && held.Add(key))
                down.Add(key);
            if (!pressed && held.Remove(key))
                up.Add(key);
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        /// <summary>
        /// Only button 0 can be seen down in this stub, as KeyCode has nothing past Mouse0; Unity
        /// reports each mouse button.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return down.Contains(KeyCode.Mouse0 + button); }
        /// <summary>
        /// An axis never set gives 0 here, unsmoothed; Unity throws for an axis missing from the
        /// Input Manager.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0; }
    }

    /// <summary>The assets that the host registered; they live outside the scene until Instantiate copies them in.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>The host builds a GameObject asset inactive, so nothing in it wakes; registered, it is active outside the scene.</summary>
        public static void Add(string path, Object asset)
        {
            if (asset is GameObject go)
            {
                go.asset = true;
                GameObject.scene.Remove(go);
                go.activeSelf = true;
            }
            assets[path] = asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            return assets.TryGetValue(path, out Object asset) ? asset as T : null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return assets.Where(x => x.Key.StartsWith(path + "/")).Select(x => x.Value).OfType<T>().ToArray();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
    }

    public static class Application
    {
        /// <summary>
        /// Only prints the address here; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }

    public class PlayerPrefsException : Exception { }

    /// <summary>Values kept in memory; Save writes them to a file that is read again at the next start.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string _path;

        public static string path
        {
            get { return _path; }
            set
            {
                _path = value;
                values = File.Exists(value) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(value)) : new Dictionary<string, string>();
            }
        }

        static PlayerPrefs()
        {
            path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "PlayerPrefs.json");
        }

        public static void Save() { File.WriteAllText(path, JsonSerializer.Serialize(values)); }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void SetInt(string key, int value) { values[key] = value.ToString(); }
        public static void SetFloat(string key, float value) { values[key] = value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out string value) ? value : defaultValue; }
        public static int GetInt(string key, int defaultValue = 0) { return int.TryParse(GetString(key), out int value) ? value : defaultValue; }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return float.TryParse(GetString(key), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float value) ? value : defaultValue;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public int pixelWidth = 1920, pixelHeight = 1080;
        public float[] layerCullDistances = new float[32];

        public static Camera main
        {
            // Takes the first active object with a Camera, checking no tag; Unity returns the
            // first enabled camera tagged MainCamera.
            get { return GameObject.scene.Where(x => x.activeInHierarchy).Select(x => x.GetComponent<Camera>()).FirstOrDefault(x => x != null); }
        }

        /// <summary>Orthographic: a pixel's offset from the screen's middle, in world units along the camera's axes.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            float unit = orthographicSize * 2 / pixelHeight;
            return transform.position + transform.rotation * new Vector3((screen.x - pixelWidth / 2f) * unit, (screen.y - pixelHeight / 2f) * unit, screen.z);
        }
    }

    public class Rigidbody : Component
    {
        const float fixedDeltaTime = 0.02f;
        public float mass = 1;
        public bool isKinematic, freezeRotation;
        public Vector3 velocity, angularVelocity;

        /// <summary>One physics step of a continuous force.</summary>
        public void AddForce(Vector3 force) { velocity += force / mass * fixedDeltaTime; }
        public void AddTorque(Vector3 torque) { angularVelocity += torque / mass * fixedDeltaTime; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool playOnAwake = true, loop;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }

        void Awake()
        {
            if (playOnAwake && clip != null)
                Play();
        }
    }

    public class Animation : Behaviour
    {
        /// <summary>
        /// True from the start with no clip; in Unity isPlaying is true only while a clip plays.
        /// </summary>
        public bool isPlaying { get; private set; } = true;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Renderer : Component { }

    public class Sprite : Object { }

    public class GUISkin : Object { }

    public static class GUI
    {
        /// <summary>The labels drawn in this frame.</summary>
        public static readonly List<string> drawn = new List<string>();
        public static GUISkin skin;
        public static void Label(Rect position, string text) { drawn.Add(text); }
    }
}
