// Stand-in of the Unity 4 engine API (UnityEngine): time, input, application, screen, prefs,
// resources, physics raycasts and the debug log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's runtime services: a fixed-step clock, input set by the host, level loading
    /// requests, settings kept in a tab-separated file, a resource table and a raycast that picks
    /// by name.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float timeSinceLevelLoad { get; internal set; }
        internal static void Advance()
        {
            // Each frame lasts a fixed 1/60 second times timeScale rather than measured time, so
            // at timeScale 0.5 every step adds about 0.0083 seconds.
            deltaTime = timeScale / 60f;
            time += deltaTime;
            timeSinceLevelLoad += deltaTime;
        }
    }

    public enum KeyCode { None, Space, Escape, D, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>The host sets what is held this frame; Down and Up hold for one frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        public static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        public static Touch[] touches = new Touch[0];
        static bool mouseWas;
        static HashSet<KeyCode> keysWere = new HashSet<KeyCode>();

        public static int touchCount { get { return touches.Length; } }
        /// <summary>
        /// Only button 0 is tracked, so the right and middle buttons never read as pressed.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseHeld && !mouseWas; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !mouseHeld && mouseWas; }
        public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keysHeld.Contains(key) && !keysWere.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !keysHeld.Contains(key) && keysWere.Contains(key); }

        internal static void EndFrame()
        {
            mouseWas = mouseHeld;
            keysWere.Clear();
            keysWere.UnionWith(keysHeld);
        }
    }

    public enum RuntimePlatform { WindowsPlayer, WindowsEditor, OSXWebPlayer, WindowsWebPlayer, IPhonePlayer, Android }

    public class AsyncOperation
    {
        internal string scene;
        public bool allowSceneActivation = true;
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
        public static int targetFrameRate = -1;

        public static void LoadLevel(string name) { Engine.pendingScene = name; }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            Engine.pendingAsync = new AsyncOperation { scene = name };
            return Engine.pendingAsync;
        }

        public static void OpenURL(string url) { Engine.Print("url: " + url); }
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class QualitySettings { public static int vSyncCount = 1; }

    public static class Screen
    {
        public static int width = 960, height = 640;
    }

    /// <summary>Saved values, kept in a plain text file: one "key type value" line each.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string file = "prefs.txt";

        public static string path
        {
            get { return file; }
            set { file = value; values = null; }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (!File.Exists(file)) return values;
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] p = line.Split(new[] { '\t' }, 3);
                    if (p.Length < 3) continue;
                    if (p[1] == "int") values[p[0]] = int.Parse(p[2], CultureInfo.InvariantCulture);
                    else if (p[1] == "float") values[p[0]] = float.Parse(p[2], CultureInfo.InvariantCulture);
                    else values[p[0]] = p[2];
                }
                return values;
            }
        }

        static T Get<T>(string key, T fallback) { object v; return Values.TryGetValue(key, out v) && v is T ? (T)v : fallback; }
        public static int GetInt(string key) { return Get(key, 0); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static string GetString(string key) { return Get(key, ""); }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetFloat(string key, float value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> kv in Values)
            {
                string type = kv.Value is int ? "int" : kv.Value is float ? "float" : "string";
                lines.Add(kv.Key + "\t" + type + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(file, lines);
        }
    }

    public static class Resources
    {
        internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
        public static Object Load(string path) { Object o; return assets.TryGetValue(path, out o) ? o : null; }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message + ""); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Physics
    {
        // There is no geometry: the ray hits the object the host's pointer names, if it is active
        // and its collider (if it has one) is enabled.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            // The ray and the distance are not used. Unlike Unity, hitInfo gets only its
            // transform, and its point, distance and collider are left at their defaults.
            GameObject go = Engine.objects.Find(o => o.name == Engine.Pointer && o.activeInHierarchy);
            if (go == null) return false;
            Collider c = (Collider)go.Find(typeof(Collider));
            if (c != null && !c.enabled) return false;
            hitInfo.transform = go.transform;
            return true;
        }
    }
}
