// Stand-in for what Unity's player does around the scripts: the build list of scenes, loads, the
// frame loop that calls lifecycle and message methods by name, coroutines, taps and keys, and the
// GUI draws of the last frame. The example and the tests drive the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Player
    {
        public const float FrameTime = 1f / 30;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float until;
            public int frame;
        }

        /// <summary>The build list: each scene's name and the method that builds its objects.</summary>
        public static readonly List<(string Name, Action Build)> Scenes = new List<(string Name, Action Build)>();
        public static List<GameObject> Objects = new List<GameObject>();
        public static readonly List<string> Draws = new List<string>(), Log = new List<string>();
        public static string Scene;
        public static bool Quit;
        internal static AsyncOperation loading;
        static readonly List<Routine> routines = new List<Routine>();
        static int pending = -1, frame;
        static bool live, tapping;
        static float clock, tapX, tapY;

        /// <summary>A fresh start of the program at the named scene; false when there is none.</summary>
        public static bool Launch(string scene)
        {
            Quit = false;
            Log.Clear();
            Time.timeScale = 1;
            AudioListener.volume = 1;
            Load(Scenes.FindIndex(s => s.Name == scene));
            if (pending < 0) return false;
            Frame();
            return true;
        }

        /// <summary>Prints a line of an outside service and keeps it in the log.</summary>
        public static void Say(string line)
        {
            Console.WriteLine(line);
            Log.Add(line);
        }

        /// <summary>The load happens at the start of the next frame.</summary>
        public static void Load(int index) { pending = index; }

        public static void Frame()
        {
            if (pending >= 0)
            {
                Objects = new List<GameObject>();
                routines.Clear();
                live = false;
                Scene = Scenes[pending].Name;
                Scenes[pending].Build();
                pending = -1;
                live = true;
                if (loading != null) { loading.isDone = true; loading.progress = 1; loading = null; }
                AwakeAll();
            }
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            clock += Time.deltaTime;
            Each("Start");
            Each("Update");
            foreach (var routine in routines.ToArray())
            {
                if (!routine.owner.gameObject.activeInHierarchy) routines.Remove(routine);
                else if (routine.frame < frame && routine.until <= clock) Step(routine);
            }
            Draws.Clear();
            Each("OnGUI");
        }

        /// <summary>A tap at pixel x,y from the top left, for one frame, then a frame that shows its outcome;
        /// true when a GUI button took it.</summary>
        public static bool Tap(float x, float y)
        {
            tapping = true;
            tapX = x;
            tapY = y;
            Frame();
            bool taken = !tapping;
            tapping = false;
            Frame();
            return taken;
        }

        internal static bool UseTap(Rect position)
        {
            if (!tapping || !position.Contains(tapX, tapY)) return false;
            tapping = false;
            return true;
        }

        /// <summary>Presses a key in one frame and releases it in the next.</summary>
        public static void Key(KeyCode key)
        {
            Input.held.Add(key);
            Input.down.Add(key);
            Frame();
            Input.held.Clear();
            Input.down.Clear();
            Input.up.Add(key);
            Frame();
            Input.up.Clear();
        }

        /// <summary>Taps the uGUI button of that name, if it and its canvas take taps; then a frame runs.</summary>
        public static bool Press(string name)
        {
            var button = Objects.Where(o => o.name == name).Select(o => o.GetComponent<Button>())
                .FirstOrDefault(b => b != null && Takes(b));
            if (button == null) return false;
            button.onClick();
            Frame();
            return true;
        }

        public static bool Takes(Button button)
        {
            return button.enabled && button.gameObject.activeInHierarchy && CanvasOf(button.gameObject)?.enabled == true;
        }

        public static Canvas CanvasOf(GameObject o)
        {
            var t = o.transform;
            while (t != null && t.GetComponent<Canvas>() == null) t = t.parent;
            return t?.GetComponent<Canvas>();
        }

        /// <summary>Awake runs once, when an object is first active.</summary>
        internal static void AwakeAll()
        {
            if (!live) return;
            foreach (var behaviour in Behaviours())
                if (!behaviour.awoken && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                }
        }

        /// <summary>Start runs before the first Update of an enabled behaviour; the rest only after it.</summary>
        static void Each(string method)
        {
            foreach (var behaviour in Behaviours())
                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy && behaviour.started != (method == "Start"))
                {
                    behaviour.started = true;
                    Call(behaviour, method);
                }
        }

        static List<MonoBehaviour> Behaviours() { return Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList(); }

        internal static void Call(Component component, string method, params object[] args)
        {
            var found = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            found?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, found.GetParameters().Length == 0 ? null : args, null);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Step(new Routine { owner = owner, body = body, frame = frame });
        }

        /// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds scaled time.</summary>
        static void Step(Routine routine)
        {
            routines.Remove(routine);
            if (!routine.body.MoveNext()) return;
            routine.until = clock + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            routines.Add(routine);
        }
    }
}
