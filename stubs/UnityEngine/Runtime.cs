// Stand-in for the Unity engine: time, input, screen, saves, logging, the application, resources,
// downloads (WWW), textures and the script attributes. Not Unity's code; only what the game calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Set by the host each frame: 1/30 s, scaled by timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time => (float)World.time;
        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, Delete,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>What the host fed in for this frame.</summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly HashSet<int> mouseDown = new HashSet<int>(), mouseUp = new HashSet<int>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly List<Touch> frameTouches = new List<Touch>();

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetMouseButtonDown(int button) => mouseDown.Contains(button);
        public static bool GetMouseButtonUp(int button) => mouseUp.Contains(button);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
        public static Touch[] touches => frameTouches.ToArray();
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1024;
        public static int height { get; internal set; } = 768;
    }

    /// <summary>A real store of ints, kept in a file (Host.PrefsFile), so saves outlive a restart.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                if (File.Exists(Host.PrefsFile))
                    foreach (var line in File.ReadAllLines(Host.PrefsFile))
                    {
                        int tab = line.LastIndexOf('\t');
                        if (tab > 0) values[line.Substring(0, tab)] = int.Parse(line.Substring(tab + 1));
                    }
                return values;
            }
        }

        internal static void Reload() => values = null;

        static void Save() => File.WriteAllLines(Host.PrefsFile, Values.Select(kv => kv.Key + "\t" + kv.Value));

        public static int GetInt(string key) => Values.TryGetValue(key, out int v) ? v : 0;
        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application
    {
        /// <summary>The page the game runs in; set by the host.</summary>
        public static string absoluteURL { get; internal set; } = "";
        public static string bundleIdentifier { get; set; } = "";
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>The device's browser is not here: the address is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);

        public static void LoadLevel(string name) => World.RequestLoad(name, false);
        public static void LoadLevel(int index) => World.RequestLoad(index, false);
        public static void LoadLevelAdditive(string name) => World.RequestLoad(name, true);
    }

    public static class Resources
    {
        /// <summary>A blank object named after a file Resources/name.* beside the program; null when there is none.</summary>
        public static Object Load(string path)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(dir) || !Directory.EnumerateFiles(dir, path + ".*").Any()) return null;
            return Host.Prefab(new GameObject(path));
        }

        public static void UnloadUnusedAssets() { }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>Downloads http(s):// and file:// addresses for real; a file:// path that is not rooted is
    /// read from beside the program.</summary>
    public class WWW
    {
        static readonly HttpClient http = new HttpClient();

        readonly Task<(byte[], string)> request;
        byte[] body;
        string failure;
        Texture2D image;

        public WWW(string url)
        {
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                string path = Uri.UnescapeDataString(url.Substring("file://".Length));
                try { body = File.ReadAllBytes(Path.IsPathRooted(path) ? path : Path.Combine(AppContext.BaseDirectory, path)); }
                catch (Exception e) { failure = e.Message; }
            }
            else request = Get(url);
        }

        static async Task<(byte[], string)> Get(string url)
        {
            try
            {
                using var response = await http.GetAsync(url);
                if (!response.IsSuccessStatusCode) return (null, (int)response.StatusCode + " " + response.ReasonPhrase);
                return (await response.Content.ReadAsByteArrayAsync(), null);
            }
            catch (Exception e) { return (null, e.Message); }
        }

        public bool isDone => request == null || request.IsCompleted;

        void Finish()
        {
            if (request == null || body != null || failure != null) return;
            (body, failure) = request.Result;
        }

        public string error { get { Finish(); return failure; } }
        public string text { get { Finish(); return body == null ? "" : System.Text.Encoding.UTF8.GetString(body); } }

        /// <summary>One texture a download: its size read from the PNG header, or Unity's 8 x 8 placeholder
        /// when the body is not a PNG.</summary>
        public Texture2D texture
        {
            get
            {
                Finish();
                if (image is null)
                {
                    byte[] b = body ?? new byte[0];
                    bool png = b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
                    image = png ? new Texture2D(BigEndian(b, 16), BigEndian(b, 20)) : new Texture2D(8, 8);
                }
                return image;
            }
        }

        static int BigEndian(byte[] b, int i) => (b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3];
    }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}

// The game's files name these namespaces in a using; none of their types are called.
namespace UnityEngine.UI { internal static class Namespace { } }
namespace UnityEngine.Networking { internal static class Namespace { } }
