// Stand-in for the UnityEngine engine (not the real engine): the player's services (application,
// screen, input, time, saved preferences, resources, log) and its assets and components (camera,
// audio, textures as blank placeholders with a size), with only the members the scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, LinuxPlayer }

    public enum KeyCode { None, LeftShift, LeftControl, F1 }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string dataPath = AppContext.BaseDirectory;
        public static string loadedLevelName { get; internal set; } = string.Empty;
        public static bool runInBackground;

        public static void CancelQuit() => Engine.quitCancelled = true;

        /// <summary>Asks to quit at the end of the frame; inside OnApplicationQuit it is already quitting.</summary>
        public static void Quit()
        {
            if (!Engine.inQuit) Engine.quitRequested = true;
        }

        /// <summary>Replaces the scene at the end of the frame with the one registered under that name.</summary>
        public static void LoadLevel(string name) => Engine.pendingLevel = name;
    }

    public static class Screen
    {
        public static int width = 1024;
        public static int height = 768;
        public static bool fullScreen;
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime => Engine.FrameTime;
    }

    /// <summary>Input for the current frame, set by the host before the frame runs.</summary>
    public static class Input
    {
        static bool held, released;
        static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }
        public static string inputString { get; private set; } = string.Empty;
        public static int touchCount => 0;

        public static bool GetKey(KeyCode key) => keysHeld.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonUp(int button) => button == 0 && released;

        /// <summary>The mouse in GUI space: origin at the top left.</summary>
        internal static Vector2 GuiMousePosition => new Vector2(mousePosition.x, Screen.height - mousePosition.y);

        /// <summary>Host side: puts the mouse at a top-left-origin pixel, pressed or not; a release counts as a click.</summary>
        public static void SetMouse(float x, float y, bool pressed)
        {
            mousePosition = new Vector3(x, Screen.height - y, 0f);
            released = held && !pressed;
            held = pressed;
        }

        /// <summary>Host side: keys pressed down this frame (and held), and characters typed.</summary>
        public static void PressKeys(params KeyCode[] keys)
        {
            foreach (KeyCode k in keys) { keysHeld.Add(k); keysDown.Add(k); }
        }

        public static void Type(string text) => inputString = text;

        internal static void EndFrame()
        {
            released = false;
            keysDown.Clear();
            keysHeld.Clear();
            inputString = string.Empty;
        }

        internal static void Clear()
        {
            EndFrame();
            held = false;
            mousePosition = Vector3.zero;
        }
    }

    /// <summary>Saved preferences, kept in one JSON file as Unity keeps them between runs.</summary>
    public static class PlayerPrefs
    {
        public class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static string file;
        static Store store = new Store();

        /// <summary>Where the preferences live; setting it reads that file.</summary>
        public static string FilePath
        {
            get => file;
            set
            {
                file = value;
                store = File.Exists(value) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(value)) : new Store();
            }
        }

        static void Set<T>(Dictionary<string, T> values, string key, T value)
        {
            store.Ints.Remove(key); store.Floats.Remove(key); store.Strings.Remove(key);
            values[key] = value;
            Save();
        }

        public static void SetInt(string key, int value) => Set(store.Ints, key, value);
        public static void SetFloat(string key, float value) => Set(store.Floats, key, value);
        public static void SetString(string key, string value) => Set(store.Strings, key, value);
        public static int GetInt(string key) => store.Ints.TryGetValue(key, out int v) ? v : 0;
        public static float GetFloat(string key) => store.Floats.TryGetValue(key, out float v) ? v : 0f;
        public static string GetString(string key) => store.Strings.TryGetValue(key, out string v) ? v : string.Empty;
        public static bool HasKey(string key) => store.Ints.ContainsKey(key) || store.Floats.ContainsKey(key) || store.Strings.ContainsKey(key);

        public static void DeleteKey(string key)
        {
            if (store.Ints.Remove(key) | store.Floats.Remove(key) | store.Strings.Remove(key)) Save();
        }

        public static void Save()
        {
            if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(store));
        }
    }

    public static class Resources
    {
        /// <summary>The folder of the game's data files; Load("levels/lvl001") reads levels/lvl001.* there.</summary>
        public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path)
        {
            string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? string.Empty);
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file == null ? null : new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
        }

        public static void UnloadUnusedAssets() { }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("ERROR: " + message);
    }

    public class TextAsset : Object
    {
        public TextAsset(byte[] bytes) { this.bytes = bytes; }
        public byte[] bytes { get; }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    /// <summary>A blank placeholder: a size and a name, every pixel clear.</summary>
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight) => new Color[blockWidth * blockHeight];
    }

    public class Font : Object { }

    public class AudioClip : Object { }

    /// <summary>There is no sound device here: a source keeps its volume and plays nothing.</summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        public void Play() { }
    }

    public class WWW
    {
        private readonly string url;
        public WWW(string url) { this.url = url; }
        public AudioClip audioClip => new AudioClip { name = url };
    }

    /// <summary>An orthographic camera centred on the screen, one world unit a pixel.</summary>
    public class Camera : Behaviour
    {
        public static Camera main => Engine.Find<Camera>().FirstOrDefault();

        public Vector3 WorldToScreenPoint(Vector3 p) =>
            new Vector3(p.x - transform.position.x + Screen.width / 2f, p.y - transform.position.y + Screen.height / 2f, p.z);

        public Vector3 ScreenToWorldPoint(Vector3 p) =>
            new Vector3(p.x + transform.position.x - Screen.width / 2f, p.y + transform.position.y - Screen.height / 2f, p.z);
    }
}
