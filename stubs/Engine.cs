// Stand-in for the Unity engine's player loop, written for this project (not Unity's code): the
// world of objects, scene loads, the lifecycle calls on the scripts, coroutines on scaled time and
// the frame. The example drives it; the scripts reach it only through the UnityEngine API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1 / 60f;
        /// <summary>Every object of the world in creation order, those kept across loads included.</summary>
        public static List<GameObject> Objects = new List<GameObject>();
        /// <summary>The scenes' names by build index, and what builds a scene's objects.</summary>
        public static string[] SceneNames = new string[0];
        public static Action<int> BuildScene;
        public static bool Quitted;
        internal static bool building;
        internal static double time;
        static int frame;
        static int? pendingScene;
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static List<Routine> routines = new List<Routine>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double until;
            public int yieldFrame;
        }

        /// <summary>An empty world, as at the start of a new process.</summary>
        public static void Reset()
        {
            foreach (var o in Objects) o.dead = true;
            Objects.Clear();
            routines.Clear();
            keys.Clear();
            pendingScene = null;
            Quitted = false;
            time = 0;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            AudioListener.pause = false;
            PlayerPrefs.Forget();
            RCCCarControllerV2.instance = null;
        }

        public static void Print(string line) => Console.WriteLine(line);

        /// <summary>Loads the scene at the start of the next frame.</summary>
        public static void LoadScene(int index) => pendingScene = index;

        public static void Press(KeyCode key) => keys.Add(key);

        public static void Frame()
        {
            if (pendingScene is int scene)
            {
                pendingScene = null;
                ApplyLoad(scene);
            }
            frame++;
            time += FrameTime * Time.timeScale;
            for (bool again = true; again;)
            {
                again = false;
                foreach (var c in Running().Where(c => !c.started))
                {
                    c.started = again = true;
                    Call(c, "Start");
                }
            }
            foreach (var c in Running())
                if (c.on && c.started) Call(c, "Update");
            foreach (var r in routines.ToList())
                if (routines.Contains(r) && (r.until >= 0 ? time >= r.until - 1e-6 : frame > r.yieldFrame)) Step(r);
            keys.Clear();
            foreach (var o in Objects.Where(o => o.Lineage().Any(a => a.destroying)).ToList())
                Remove(o);
        }

        static List<Component> Running() =>
            Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(c => c.on).ToList();

        static void ApplyLoad(int index)
        {
            foreach (var o in Objects.Where(o => !o.Lineage().Any(a => a.kept)).ToList())
                Remove(o);
            Application.loadedLevel = index;
            Print($"scene {index} {SceneNames[index]}");
            int first = Objects.Count;
            building = true;
            try { BuildScene(index); }
            finally { building = false; }
            foreach (var o in Objects.Skip(first).ToList())
                if (o.activeInHierarchy) Enable(o);
        }

        static void Remove(GameObject o)
        {
            if (o.activeInHierarchy) Disable(o);
            o.dead = true;
            Objects.Remove(o);
        }

        /// <summary>The object has become active: Awake the first time, then OnEnable.</summary>
        internal static void Enable(GameObject o)
        {
            foreach (var c in o.components.ToList())
            {
                if (!c.awoken)
                {
                    c.awoken = true;
                    Call(c, "Awake");
                }
                if (c is Behaviour b && b.enabled && !c.on && o.activeInHierarchy)
                {
                    c.on = true;
                    Call(c, "OnEnable");
                }
            }
        }

        /// <summary>The object has become inactive: OnDisable, and its coroutines stop.</summary>
        internal static void Disable(GameObject o)
        {
            foreach (var c in o.components.ToList().Where(c => c.on))
            {
                c.on = false;
                Call(c, "OnDisable");
            }
            routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, o));
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e)
            {
                Report(r.owner, "coroutine", e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.until = r.body.Current is WaitForSeconds w ? time + w.seconds : -1;
            r.yieldFrame = frame;
        }

        /// <summary>Calls a script's method by name, public or not, as the engine does; what it throws is printed.</summary>
        public static void Call(Component c, string name, params object[] args)
        {
            var type = c.GetType();
            if (!methods.TryGetValue((type, name), out var method))
                methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try { method.Invoke(c, args); }
            catch (TargetInvocationException e) { Report(c, name, e.InnerException); }
        }

        static void Report(Component c, string name, Exception e) =>
            Print($"{e.GetType().Name}: {e.Message} ({c.GetType().Name}.{name} on {c.gameObject.name})");
    }
}
