// Stand-in for Unity's engine API (UnityEngine): only the members that the game's scripts call, doing
// the plain work behind them. Player.cs runs the frames; nothing is rendered and there is no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public override string ToString() { return name; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Player.Objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            // Unlike Unity, no OnEnable or OnDisable is called here; turning an object on only
            // runs pending Awake calls.
            if (value) Player.AwakeAll();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            // As Unity's serializer does, every public GUIStyle field gets a style.
            foreach (var field in typeof(T).GetFields())
                if (field.FieldType == typeof(GUIStyle)) field.SetValue(component, new GUIStyle());
            components.Add(component);
            Player.AwakeAll();
            return component;
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public void SendMessage(string methodName, object value)
        {
            // A method no component has is skipped silently, where Unity's default reports an
            // error.
            foreach (var component in components.ToArray()) Player.Call(component, methodName, value);
        }

        public static GameObject Find(string name)
        {
            // Unlike Unity, a name with slashes is not read as a path; it must equal an object's
            // name.
            return Player.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Player.Objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) { Player.StartCoroutine(this, routine); }

        public static void print(object message) { Console.WriteLine(message); }
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain field: unlike Unity, a child does not move with its parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;

        public void Rotate(Vector3 eulers)
        {
            rotation.q *= N.Quaternion.CreateFromYawPitchRoll(Rad(eulers.y), Rad(eulers.x), Rad(eulers.z));
        }

        public void Rotate(Vector3 axis, float angle)
        {
            rotation.q *= N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.n), Rad(angle));
        }

        static float Rad(float degrees) { return degrees * MathF.PI / 180; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }

        public static Vector3 up { get { return new Vector3(0, 1, 0); } }

        public float magnitude { get { return n.Length(); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }
    }

    public struct Quaternion
    {
        internal N.Quaternion q;

        public static Quaternion identity { get { return new Quaternion { q = N.Quaternion.Identity }; } }

        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            // Unity answers a zero direction with the identity.
            if (forward.magnitude == 0) return identity;
            return new Quaternion { q = N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(N.Vector3.Zero, -forward.n, upwards.n)) };
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return new Quaternion { q = N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)) };
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x; this.y = y; this.width = width; this.height = height;
        }

        public bool Contains(float px, float py) { return px >= x && px < x + width && py >= y && py < y + height; }

        public override string ToString() { return x.ToString("0.##") + "," + y.ToString("0.##") + " " + width.ToString("0.##") + "x" + height.ToString("0.##"); }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
    }

    public static class Mathf
    {
        public static int Min(int a, int b) { return Math.Min(a, b); }

        public static float Min(float a, float b) { return Math.Min(a, b); }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>Kept in memory; loaded from and saved to the file that PLAYERPREFS names, as key=value lines.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;

        static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS"); } }

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, string>();
                if (File.Exists(FilePath ?? ""))
                    foreach (var line in File.ReadAllLines(FilePath).Where(l => l.Contains('=')))
                        prefs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                return prefs;
            }
        }

        public static int GetInt(string key) { int.TryParse(GetString(key), out int value); return value; }

        public static string GetString(string key) { return Prefs.TryGetValue(key, out string value) ? value : ""; }

        public static void SetInt(string key, int value) { Prefs[key] = value.ToString(); }

        public static void SetString(string key, string value) { Prefs[key] = value; }

        public static void DeleteAll() { Prefs.Clear(); }

        public static void Save()
        {
            // Without the PLAYERPREFS variable nothing persists between runs, unlike Unity, which
            // always stores prefs on the device.
            if (FilePath != null) File.WriteAllLines(FilePath, Prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) { return held.Contains(key); }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
    }

    public static class Application
    {
        public static void LoadLevel(int index) { Player.Load(index); }

        /// <summary>
        /// An unknown name gives index -1, and the load is silently dropped, where Unity reports an
        /// error.
        /// </summary>
        public static void LoadLevel(string name) { Player.Load(Player.Scenes.FindIndex(s => s.Name == name)); }

        public static AsyncOperation LoadLevelAsync(int index)
        {
            Player.Load(index);
            return Player.loading = new AsyncOperation();
        }

        public static void OpenURL(string url) { Player.Say("[url] " + url); }

        public static void Quit()
        {
            Player.Say("[app] quit");
            Player.Quit = true;
        }
    }

    public class AsyncOperation
    {
        public bool isDone;
        public float progress;
    }

    public enum ScreenOrientation { Landscape }

    public static class Screen
    {
        /// <summary>
        /// Fixed here; Unity reports the real window size.
        /// </summary>
        public static int width = 800, height = 480;
        public static ScreenOrientation orientation;
    }

    /// <summary>Immediate-mode GUI: draws are listed for the screen; a button takes the pending tap.</summary>
    public static class GUI
    {
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            // The button's text is left out of the list; only its style's background name shows.
            Player.Draws.Add("button " + style.normal.background + " at " + position);
            return Player.UseTap(position);
        }

        public static void DrawTexture(Rect position, Texture image) { Player.Draws.Add("texture " + image + " at " + position); }

        public static void Label(Rect position, string text, GUIStyle style) { Player.Draws.Add("label \"" + text + "\" at " + position); }
    }

    public enum TextAnchor { MiddleCenter }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
        public int fontSize;
        public TextAnchor alignment;
        public Font font;
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Font : Object { }

    /// <summary>Reads Resources/PATH.png (a texture) or .ttf (a font) beside the program.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(file + ".png")) return new Texture2D { name = path };
            if (File.Exists(file + ".ttf")) return new Font { name = path };
            return null;
        }
    }

    public enum AndroidActivityIndicatorStyle { Large }

    /// <summary>The device's activity indicator: a plain stand-in that prints a line a call.</summary>
    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { Player.Say("[handheld] indicator style " + style); }

        public static void StartActivityIndicator() { Player.Say("[handheld] indicator on"); }

        public static void StopActivityIndicator() { Player.Say("[handheld] indicator off"); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Nothing is rendered: the material takes its values and draws nothing.</summary>
    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material
    {
        /// <summary>
        /// The value is dropped, unlike Unity, where the material keeps it.
        /// </summary>
        public void SetFloat(string name, float value) { }
    }

    public class Canvas : Behaviour { }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        /// <summary>The method that the Inspector binds to the click.</summary>
        public Action onClick;
    }

    public class Image : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Player.Load(sceneBuildIndex); }
    }
}
