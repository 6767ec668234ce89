// Stand-in for Unity's runtime services (UnityEngine, UnityEngine.SceneManagement): time, input,
// screen, application, player prefs, resources, scenes, debug output and 2D physics.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Fixed at one thirtieth of a second, where Unity measures each frame.
        /// </summary>
        public static float deltaTime => 1f / 30f;
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Input
    {
        static bool pressed, wasPressed, down, up;
        static Vector3 pointer;

        /// <summary>Set by the host: pointer position in screen pixels and whether it is pressed.</summary>
        public static void SetPointer(float x, float y, bool isPressed) { pointer = new Vector3(x, y, 0); pressed = isPressed; }
        internal static void BeginFrame() { down = pressed && !wasPressed; up = !pressed && wasPressed; }
        internal static void EndFrame() { wasPressed = pressed; down = up = false; }
        internal static void Reset() { pressed = wasPressed = down = up = false; pointer = Vector3.zero; }

        public static Vector3 mousePosition => pointer;
        public static bool GetMouseButton(int button) => button == 0 && pressed;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static int touchCount => pressed || up ? 1 : 0;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080, where Unity reports the real screen.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public enum RuntimePlatform { OSXEditor, WindowsEditor, LinuxPlayer, IPhonePlayer, Android }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Chinese, ChineseSimplified, ChineseTraditional, Dutch, English, French, German,
        Italian, Japanese, Korean, Portuguese, Russian, Spanish, Swedish, Thai, Turkish, Unknown
    }

    public static class Application
    {
        /// <summary>Android, as on the phone.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        /// <summary>
        /// Settable here; Unity's is read-only and reports the device language.
        /// </summary>
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "game-data");
        /// <summary>
        /// Prints the address instead of opening it.
        /// </summary>
        public static void OpenURL(string url) => Engine.Print("[OpenURL] " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print("[Debug] " + message);
    }

    /// <summary>Kept in a file under Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        internal static string loadedFrom;
        static string File => Path.Combine(Application.persistentDataPath, "playerprefs.txt");

        static void Load()
        {
            if (loadedFrom == File) return;
            loadedFrom = File;
            values.Clear();
            if (!System.IO.File.Exists(File)) return;
            foreach (var line in System.IO.File.ReadAllLines(File))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
            }
        }

        static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            System.IO.File.WriteAllLines(File, values.Select(kv => kv.Key + "\t" + kv.Value));
        }

        public static int GetInt(string key) { Load(); return values.TryGetValue(key, out var v) && int.TryParse(v, out int i) ? i : 0; }
        public static void SetInt(string key, int value) { Load(); values[key] = value.ToString(); Save(); }
        public static string GetString(string key) { Load(); return values.TryGetValue(key, out var v) ? v : string.Empty; }
        public static void SetString(string key, string value) { Load(); values[key] = value; Save(); }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Font : Object { }

    /// <summary>Reads the game's Resources folder beside the assembly; art with no file is a blank placeholder.</summary>
    public static class Resources
    {
        internal static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

        /// <summary>
        /// Unity returns any asset at the path. Here the type is chosen by the first folder name,
        /// and any other path gives a prefab.
        /// </summary>
        public static Object Load(string path)
        {
            string top = path.Split('/')[0];
            if (top == "Texture") return Load<Texture2D>(path);
            if (top == "Font") return Load<Font>(path);
            if (top == "Audio") return Load<AudioClip>(path);
            return Load<GameObject>(path);
        }

        public static T Load<T>(string path) where T : Object
        {
            if (cache.TryGetValue((path, typeof(T)), out var hit)) return (T)hit;
            string last = path.Substring(path.LastIndexOf('/') + 1);
            // Unity returns null when no file exists. Here the prefab, texture, sprite, audio and
            // font branches make an object whatever is on disk, and only a missing text file or an
            // unlisted type gives null.
            Object asset = null;
            if (typeof(T) == typeof(TextAsset))
            {
                string file = new[] { ".json", ".txt" }.Select(e => Path.Combine(AppContext.BaseDirectory, "Resources", path + e)).FirstOrDefault(System.IO.File.Exists);
                if (file != null) asset = new TextAsset { name = last, text = System.IO.File.ReadAllText(file) };
            }
            else if (typeof(T) == typeof(GameObject)) asset = new GameObject(last, false) { builder = Engine.PrefabBuilder(path) };
            else if (typeof(T) == typeof(Texture2D)) asset = Texture2D.Blank(last);
            else if (typeof(T) == typeof(Sprite)) { var tex = Texture2D.Blank(last); asset = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f)); asset.name = last; }
            else if (typeof(T) == typeof(AudioClip)) asset = new AudioClip { name = last, path = path };
            else if (typeof(T) == typeof(Font)) asset = new Font { name = last };
            if (asset != null) cache[(path, typeof(T))] = asset;
            return (T)asset;
        }
    }

    public class Camera : Behaviour
    {
        static Camera mainCamera;
        /// <summary>
        /// Unity finds an enabled camera tagged MainCamera and may give null; here one is created
        /// on first use.
        /// </summary>
        public static Camera main => mainCamera ??= new GameObject("Main Camera", false).AddComponent<Camera>();
        public RenderTexture targetTexture;

        /// <summary>Orthographic at (0,0,-10), 100 pixels to a world unit, centred.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3((p.x - Screen.width / 2f) / 100f, (p.y - Screen.height / 2f) / 100f, p.z - 10);
        public Vector3 WorldToScreenPoint(Vector3 w) => new Vector3(w.x * 100f + Screen.width / 2f, w.y * 100f + Screen.height / 2f, w.z + 10);
        /// <summary>A renderer is not rebuilt: nothing is drawn.</summary>
        public void Render() { }
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world = cam.ScreenToWorldPoint(screenPoint), d = world - rect.position, s = rect.lossyScale;
            localPoint = new Vector2(d.x / s.x, d.y / s.y);
            return true;
        }
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size;
        public Vector2 offset;
        public bool isTrigger;

        internal bool Live => enabled && !destroyed && gameObject.activeInHierarchy;

        internal (float minX, float minY, float maxX, float maxY) Box()
        {
            Vector3 s = transform.lossyScale, p = transform.position;
            float cx = p.x + offset.x * s.x, cy = p.y + offset.y * s.y;
            float hx = Math.Abs(size.x * s.x) / 2, hy = Math.Abs(size.y * s.y) / 2;
            return (cx - hx, cy - hy, cx + hx, cy + hy);
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        internal static readonly List<BoxCollider2D> colliders = new List<BoxCollider2D>();
        internal static readonly HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        /// <summary>With a zero direction: the latest created live collider whose box holds the point.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // The direction is ignored, where Unity casts along it.
            colliders.RemoveAll(c => c.destroyed);
            for (int i = colliders.Count - 1; i >= 0; i--)
            {
                var c = colliders[i];
                if (!c.Live) continue;
                var b = c.Box();
                if (origin.x >= b.minX && origin.x <= b.maxX && origin.y >= b.minY && origin.y <= b.maxY)
                    return new RaycastHit2D { collider = c };
            }
            return new RaycastHit2D();
        }

        /// <summary>
        /// Only OnTriggerEnter2D is sent, with no exit or stay messages and no Rigidbody2D
        /// required, unlike Unity.
        /// </summary>
        internal static void SendTriggers()
        {
            colliders.RemoveAll(c => c.destroyed);
            var live = colliders.Where(c => c.Live).ToArray();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < live.Length; i++)
                for (int j = i + 1; j < live.Length; j++)
                {
                    BoxCollider2D a = live[i], b = live[j];
                    if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject) continue;
                    var ba = a.Box(); var bb = b.Box();
                    if (ba.minX > bb.maxX || bb.minX > ba.maxX || ba.minY > bb.maxY || bb.minY > ba.maxY) continue;
                    now.Add((a, b));
                    if (contacts.Contains((a, b))) continue;
                    foreach (var m in a.gameObject.components.OfType<MonoBehaviour>().ToArray()) Engine.Send(m, "OnTriggerEnter2D", b);
                    foreach (var m in b.gameObject.components.OfType<MonoBehaviour>().ToArray()) Engine.Send(m, "OnTriggerEnter2D", a);
                }
            contacts.Clear();
            contacts.UnionWith(now);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>Case insensitive; completes at the start of the next frame.</summary>
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Engine.ActiveScene };
    }
}
