// Stand-in for the Unity engine's services (UnityEngine): time, input, screen, application, player prefs,
// resources, debug log and immediate GUI, written for this project so that its scripts run on .NET; not Unity's code.
// The members with a host's setter (touches, mouse, keys, screen size) are how the host gives input for the next frame.
#nullable disable
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; } = 0.02f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
        internal static void Reset() { deltaTime = fixedDeltaTime = 0.02f; time = realtimeSinceStartup = 0; frameCount = 0; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None, C, V }
    public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static Touch[] current = new Touch[0];
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
        static readonly bool[] mouseDown = new bool[3];
        public static Vector3 mousePosition { get; set; }
        public static DeviceOrientation deviceOrientation { get; set; }
        public static Touch[] touches => (Touch[])current.Clone();
        public static int touchCount => current.Length;
        public static Touch GetTouch(int index) => current[index];
        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKey(KeyCode key) => GetKey(Name(key));
        public static bool GetKeyDown(string name) => down.Contains(name);
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(Name(key));
        public static bool GetMouseButtonDown(int button) => mouseDown[button];
        public static bool GetButtonDown(string button) => button == "Fire1" ? mouseDown[0] || GetKeyDown("left ctrl") : GetKeyDown(button.ToLowerInvariant());

        /// <summary>Host: the touches of the next frame.</summary>
        public static void SetTouches(params Touch[] next) => current = next;
        /// <summary>Host: a mouse press at a screen point (y up from the bottom) in the next frame.</summary>
        public static void Click(Vector2 point) { mousePosition = point; mouseDown[0] = true; }
        /// <summary>Host: a key goes down in the next frame and stays held until released.</summary>
        public static void PressKey(string name) { held.Add(name); down.Add(name); }
        public static void PressKey(KeyCode key) => PressKey(Name(key));
        public static void ReleaseKey(string name) => held.Remove(name);

        static string Name(KeyCode key) => key.ToString().ToLowerInvariant();
        internal static void EndFrame() { current = new Touch[0]; down.Clear(); Array.Clear(mouseDown); }
        internal static void Reset() { EndFrame(); held.Clear(); mousePosition = Vector3.zero; deviceOrientation = DeviceOrientation.Unknown; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1024;
        public static int height { get; set; } = 768;
        public static float dpi { get; set; } = 132;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool lockCursor { get; set; }
        /// <summary>
        /// The fullscreen argument is ignored here and only the size is stored, while Unity also
        /// switches the fullscreen mode.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
        internal static void Reset() { width = 1024; height = 768; dpi = 132; orientation = ScreenOrientation.LandscapeLeft; lockCursor = false; }
    }

    public static class Application
    {
        /// <summary>The addresses OpenURL was asked to open, in order.</summary>
        public static readonly List<string> openedURLs = new List<string>();
        public static int loadedLevel { get; internal set; }
        public static int targetFrameRate { get; set; }
        /// <summary>Beside the program that hosts the scripts, so each program keeps its own saved prefs.</summary>
        public static string persistentDataPath => Path.Combine(AppContext.BaseDirectory, "persistent");
        public static void LoadLevel(int index) => Host.Load("#" + index, false);
        public static void LoadLevel(string name) => Host.Load(name, false);
        public static AsyncOperation LoadLevelAdditiveAsync(string name) => Host.Load(name, true);
        public static void OpenURL(string url) { openedURLs.Add(url); Debug.Log("OpenURL " + url); }
        internal static void Reset() { openedURLs.Clear(); loadedLevel = 0; targetFrameRate = 0; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values reach the file only through Save here, while Unity also writes PlayerPrefs to
        /// disk when the application quits.
        /// </summary>
        static readonly Dictionary<string, object> values = Read();
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, object> Read()
        {
            var read = new Dictionary<string, object>();
            if (!File.Exists(FilePath)) return read;
            foreach (var line in File.ReadAllLines(FilePath))
            {
                var p = line.Split('\t');
                if (p.Length < 3) continue;
                read[p[1]] = p[0] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture) : p[0] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
            }
            return read;
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, values.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + kv.Key + "\t" +
                Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
        }
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    public static class Resources
    {
        public static Object Load(string name) => Load(name, typeof(Object));
        /// <summary>
        /// Only registered prefabs and WAV audio clips from a Resources folder beside the program
        /// load here; any other type gives null. Unity loads any asset type from its Resources
        /// folders.
        /// </summary>
        public static Object Load(string name, Type type)
        {
            if (type.IsAssignableFrom(typeof(GameObject)) && Host.prefabs.TryGetValue(name, out var prefab)) return prefab;
            if (!type.IsAssignableFrom(typeof(AudioClip))) return null;
            var dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir, name + ".*").FirstOrDefault() : null;
            return file == null ? null : AudioClip.FromWav(name, File.ReadAllBytes(file));
        }
        /// <summary>
        /// Does nothing here, while Unity unloads the asset from memory.
        /// </summary>
        public static void UnloadAsset(Object asset) { }
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true, progress = 1 };
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Gives the machine name, not the hardware-derived identifier Unity returns.
        /// </summary>
        public static string deviceUniqueIdentifier => Environment.MachineName;
    }

    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    public class GUIStyle
    {
        public Font font;
        public bool wordWrap;
    }

    public class GUISkin : Object
    {
        public Font font;
        public GUIStyle label = new GUIStyle(), button = new GUIStyle();
    }

    public static class GUI
    {
        /// <summary>One thing OnGUI drew this frame: a label, a button or a texture, with the GUI colour it had.</summary>
        public struct Drawn { public string kind, text; public Rect rect; public Texture image; public Color color; }
        /// <summary>What the scripts drew in this frame's OnGUI.</summary>
        public static readonly List<Drawn> drawn = new List<Drawn>();
        static readonly GUISkin defaultSkin = new GUISkin();
        public static Color color = Color.white;
        public static int depth;
        public static GUISkin skin = defaultSkin;

        static void Draw(string kind, Rect rect, string text, Texture image) => drawn.Add(new Drawn { kind = kind, rect = rect, text = text, image = image, color = color });
        public static void Label(Rect rect, string text) => Draw("label", rect, text, null);
        /// <summary>
        /// The style argument is ignored here, so the recorded label does not keep it, while Unity
        /// draws with the given style.
        /// </summary>
        public static void Label(Rect rect, string text, GUIStyle style) => Draw("label", rect, text, null);
        public static void DrawTexture(Rect rect, Texture image) => Draw("texture", rect, null, image);
        public static void DrawTexture(Rect rect, Texture image, ScaleMode mode, bool alphaBlend = true, float aspect = 0) => Draw("texture", rect, null, image);
        public static bool Button(Rect rect, string text) => Button(rect, text, null);
        public static bool Button(Rect rect, string text, GUIStyle style)
        {
            Draw("button", rect, text, null);
            var m = Input.mousePosition;
            // Reports true on the frame the mouse goes down inside the rect, with OnGUI run once
            // per frame. Unity's GUI.Button reports the click when the mouse is released over it.
            return Input.GetMouseButtonDown(0) && rect.Contains(new Vector2(m.x, Screen.height - m.y));
        }
        internal static void Reset() { drawn.Clear(); color = Color.white; depth = 0; skin = defaultSkin; }
    }
}
