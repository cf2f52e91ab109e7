// Stand-in for the Unity engine's player loop, and the host's handle on it: the build's scene
// list, scene loads, frames of 0.02 s, Invoke, coroutines and timed Destroy, messages found by
// name, and what a host drives and reads (clicks, touches, the device, the last frame's GUI,
// spawns, loads and printed lines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The build's scenes in order: each name with the host's builder for its objects.</summary>
        public static readonly List<KeyValuePair<string, Action>> Build = new List<KeyValuePair<string, Action>>();
        public static readonly List<Drawing> Drawn = new List<Drawing>();
        public static Action<string> Log = Console.WriteLine;
        public static event Action<GameObject> Spawned;
        public static event Action<string> Loaded;
        public static string Scene { get; private set; }
        public static bool QuitRequested { get; internal set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static long frame, levelFrame;
        internal static Vector2? click;
        internal static Touch[] touches = new Touch[0];
        internal static string pendingLoad;
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool loading;

        sealed class Timer
        {
            public MonoBehaviour owner;
            public double due;
            public float repeat;
            public Action run;
        }

        static double Now { get { return frame * 0.02; } }

        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.Gone).ToList(); } }
        public static IReadOnlyDictionary<string, int> Prefs { get { return PlayerPrefs.values; } }

        /// <summary>An object kept out of the scene until it is cloned.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        public static void Device(int width, int height)
        {
            Screen.currentResolution = new Resolution { width = width, height = height };
            Screen.SetResolution(width, height, true);
        }

        /// <summary>Every object gets OnDisable and is removed, the scene's builder makes its objects, each gets Awake.</summary>
        public static void Load(string name)
        {
            int index = Build.FindIndex(s => s.Key == name);
            if (index < 0)
            {
                Log("Level '" + name + "' is not in the build");
                return;
            }
            // Unlike Unity, the old scene's scripts get only OnDisable here, not OnDestroy, and
            // the new ones get Awake but no OnEnable.
            foreach (GameObject go in objects.ToList())
                Remove(go);
            objects.Clear();
            timers.Clear();
            doomed.Clear();
            levelFrame = 0;
            Scene = name;
            loading = true;
            Build[index].Value();
            loading = false;
            Loaded?.Invoke(name);
            foreach (GameObject go in objects.ToList())
                Awake(go);
        }

        public static void Run(float seconds)
        {
            for (long n = (long) Math.Round(seconds / 0.02); n > 0; n--)
                Frame();
        }

        /// <summary>Clicks the first button with that text that the last frame drew, in a new frame.</summary>
        public static bool Click(string text)
        {
            Drawing button = Drawn.Find(d => d.Kind == "Button" && d.Text == text);
            if (button == null)
                return false;
            Tap(new Vector2(button.Rect.x + button.Rect.width / 2, button.Rect.y + button.Rect.height / 2));
            return true;
        }

        /// <summary>A click at a GUI point (top left origin), in a new frame.</summary>
        public static void Tap(Vector2 point)
        {
            click = point;
            Frame();
        }

        /// <summary>One touch for one frame, in pixels from the bottom left of the screen.</summary>
        public static void Finger(TouchPhase phase, Vector2 position)
        {
            touches = new[] { new Touch { phase = phase, position = position } };
            Input.mousePosition = position;
            Frame();
        }

        /// <summary>
        /// Each frame runs FixedUpdate once and OnGUI once, and time moves exactly 0.02 s per
        /// frame. Unity may run FixedUpdate zero or more times per frame and calls OnGUI once for
        /// each GUI event.
        /// </summary>
        public static void Frame()
        {
            frame++;
            levelFrame++;
            foreach (Timer t in timers.Where(t => t.due <= Now + 1e-6).ToList())
            {
                if (t.repeat > 0f)
                    t.due += t.repeat;
                else
                    timers.Remove(t);
                t.run();
            }
            foreach (MonoBehaviour mb in Behaviours(false))
            {
                mb.started = true;
                Call(mb, "Start", null);
            }
            foreach (MonoBehaviour mb in Behaviours(true))
                Call(mb, "FixedUpdate", null);
            foreach (MonoBehaviour mb in Behaviours(true))
                Call(mb, "Update", null);
            Drawn.Clear();
            foreach (MonoBehaviour mb in Behaviours(true))
            {
                GUI.skin = null; // each script's OnGUI starts from the default skin
                Call(mb, "OnGUI", null);
            }
            click = null;
            touches = new Touch[0];
            while (doomed.Count > 0)
            {
                Object o = doomed[0];
                doomed.RemoveAt(0);
                if (o is GameObject go && go)
                    Remove(go);
                else if (o is Component c && c)
                {
                    if (c is MonoBehaviour mb)
                        Disable(mb);
                    c.gameObject.components.Remove(c);
                    c.destroyed = true;
                }
                else
                    o.destroyed = true;
            }
            if (pendingLoad != null)
            {
                string scene = pendingLoad;
                pendingLoad = null;
                Load(scene);
            }
        }

        static List<MonoBehaviour> Behaviours(bool started)
        {
            return objects.Where(o => !o.Gone).SelectMany(o => o.components.OfType<MonoBehaviour>())
                .Where(mb => mb.enabled && !mb.destroyed && mb.started == started).ToList();
        }

        static void Awake(GameObject go)
        {
            foreach (AudioSource source in go.components.OfType<AudioSource>().Where(s => s.playOnAwake))
                source.Play();
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                Call(mb, "Awake", null);
        }

        static void Disable(MonoBehaviour mb)
        {
            if (mb.enabled)
                Call(mb, "OnDisable", null);
            timers.RemoveAll(t => t.owner == (object) mb);
        }

        static void Remove(GameObject go)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                Disable(mb);
            go.destroyed = true;
            objects.Remove(go);
        }

        internal static void Spawn(GameObject copy)
        {
            foreach (MonoBehaviour mb in copy.components.OfType<MonoBehaviour>())
                mb.started = false;
            Spawned?.Invoke(copy);
            Awake(copy);
        }

        internal static void Added(Component c)
        {
            if (!loading && objects.Contains(c.gameObject) && c is MonoBehaviour mb)
                Call(mb, "Awake", null);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj == null)
                return;
            if (t > 0f)
                timers.Add(new Timer { due = Now + t, run = () => Destroy(obj, 0f) });
            else
                doomed.Add(obj);
        }

        internal static void Later(MonoBehaviour owner, float time, float repeat, Action run)
        {
            timers.Add(new Timer { owner = owner, due = Now + time, repeat = repeat, run = run });
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext())
                return;
            float wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
            Later(owner, wait > 0f ? wait : 0.02f, 0f, () => Step(owner, routine));
        }

        /// <summary>Calls a script's method by name, public or not; false when it has none.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object arg)
        {
            if (!methods.TryGetValue((mb.GetType(), name), out MethodInfo method))
                methods[(mb.GetType(), name)] = method = mb.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method == null)
                return false;
            try
            {
                if (method.Invoke(mb, method.GetParameters().Length == 1 ? new[] { arg } : null) is IEnumerator routine)
                    Step(mb, routine);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }
    }
}
