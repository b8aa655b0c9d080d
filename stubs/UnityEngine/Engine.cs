// Plain stand-in for the Unity engine's player loop, the part the host drives: scene loading,
// the scripts' life cycle (Awake, OnEnable, Start, Update, OnRenderObject, OnDestroy), messages,
// coroutines and destruction at the end of the frame. Not a Unity type: the example host calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>A fixed step: 50 frames a second.</summary>
        public const float FrameTime = 0.02f;

        /// <summary>What the scene files would hold: one builder per scene name.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        /// <summary>The project's layer names, as the engine's project settings hold them.</summary>
        public static readonly string[] LayerNames = new[] { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" }.Concat(new string[26]).ToArray();

        public static bool Quitting;
        public static string[] Joysticks = new string[0];
        public static string PrefsFile = "playerprefs.txt";

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly HashSet<Object> toDestroy = new HashSet<Object>();
        internal static string pendingLoad;
        internal static bool building, keyPressed, anyKeyDown;
        internal static int frame;
        internal static double time;

        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed).ToList(); } }

        /// <summary>Ends every object and starts the clock, the input, the saved data and the ad service afresh.</summary>
        public static void Reset()
        {
            foreach (var go in objects.Where(o => o.transform.parent == null).ToList()) Kill(go);
            objects.Clear();
            routines.Clear();
            toDestroy.Clear();
            pendingLoad = null;
            frame = 0;
            time = 0;
            Quitting = keyPressed = anyKeyDown = false;
            Joysticks = new string[0];
            // Random is reseeded with 0 on every Reset, so runs repeat exactly; Unity's random
            // values differ between runs.
            Random.generator = new System.Random(0);
            PlayerPrefs.values = null;
            Graphics.drawn.Clear();
            Physics.touching.Clear();
            Advertisements.Advertisement.isInitialized = false;
        }

        /// <summary>Destroys the scene's objects but those kept with DontDestroyOnLoad, builds the named scene and wakes it.</summary>
        public static void LoadNow(string name)
        {
            if (!Scenes.TryGetValue(name, out var build))
            {
                Debug.Log("Scene '" + name + "' has no builder");
                return;
            }
            foreach (var go in objects.Where(o => o.transform.parent == null && !o.persistent).ToList()) Kill(go);
            Application.loadedLevelName = name;
            Console.WriteLine("== scene " + name);
            int first = objects.Count;
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (var go in objects.Skip(first).Where(o => o.transform.parent == null).ToList()) Activate(go);
        }

        /// <summary>Takes the object out of the scene, to be copied by Instantiate as a prefab.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (var t in go.GetComponentsInChildren(typeof(Transform))) objects.Remove(t.gameObject);
            return go;
        }

        public static void PressKey() { keyPressed = true; }

        /// <summary>
        /// Every step advances time by the fixed FrameTime and calls only Start, Update and
        /// OnRenderObject. Unlike Unity, the frame time never varies and FixedUpdate and LateUpdate
        /// are never called.
        /// </summary>
        public static void Step()
        {
            frame++;
            time = frame * (double)FrameTime;
            anyKeyDown = keyPressed;
            keyPressed = false;
            Physics.Simulate();
            var behaviours = Behaviours();
            foreach (var b in behaviours)
                if (!b.started && Live(b)) { b.started = true; Call(b, "Start"); }
            foreach (var b in behaviours)
                if (b.started && Live(b)) Call(b, "Update");
            Resume(false);
            foreach (var b in behaviours)
                if (b.started && Live(b)) Call(b, "OnRenderObject");
            Graphics.drawn.Clear();
            Resume(true);
            while (toDestroy.Count > 0)
            {
                var list = toDestroy.ToList();
                toDestroy.Clear();
                foreach (var o in list) Kill(o);
            }
            routines.RemoveAll(r => r.done);
            anyKeyDown = false;
            if (pendingLoad != null)
            {
                var name = pendingLoad;
                pendingLoad = null;
                LoadNow(name);
            }
        }

        static List<MonoBehaviour> Behaviours() { return objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList(); }
        static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.awoken && b.gameObject.activeInHierarchy; }

        /// <summary>Awake then OnEnable for the behaviours of an object that became active, and its active children.</summary>
        internal static void Activate(GameObject go)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
                if (go.activeInHierarchy) Wake(b);
            foreach (var t in go.transform.children.ToList())
                if (t.gameObject.activeInHierarchy) Activate(t.gameObject);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name) { layer = original.layer, active = original.active };
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (var c in original.components.Skip(1))
            {
                var clone = (Component)c.CloneFields();
                if (clone is MonoBehaviour mb) mb.awoken = mb.started = false;
                if (clone is Renderer r) r.material = new Material { color = r.material.color };
                copy.Attach(clone);
            }
            foreach (var t in original.transform.children) Clone(t.gameObject, copy.transform);
            return copy;
        }

        static void Kill(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (var t in go.transform.children.ToList()) Kill(t.gameObject);
                // Only OnDestroy is called here. Unity also calls OnDisable first on a behaviour
                // that is enabled and active.
                foreach (var c in go.components.ToList()) End(c);
                go.destroyed = true;
                objects.Remove(go);
                go.transform.parent?.children.Remove(go.transform);
            }
            else
            {
                End((Component)o);
                ((Component)o).gameObject.components.Remove((Component)o);
            }
        }

        static void End(Component c)
        {
            if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy");
            c.destroyed = true;
        }

        /// <summary>The named method, private ones and those of base classes included; one taking an argument when one is given.</summary>
        internal static MethodInfo Method(Type type, string name, bool withArgument = false)
        {
            var key = (type, name, withArgument);
            if (!methods.TryGetValue(key, out var found))
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                for (var t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    found = t.GetMethods(flags).Where(m => m.Name == name && m.GetParameters().Length <= 1)
                        .OrderBy(m => m.GetParameters().Length == (withArgument ? 1 : 0) ? 0 : 1).FirstOrDefault();
                methods[key] = found;
            }
            return found;
        }

        /// <summary>Calls a message method if the behaviour has one; an exception is logged, as the engine does.</summary>
        internal static bool Call(MonoBehaviour target, string name, object argument = null)
        {
            var m = Method(target.GetType(), name, argument != null);
            if (m == null) return false;
            var parameters = m.GetParameters();
            try
            {
                object[] args = null;
                if (parameters.Length == 1)
                {
                    var type = parameters[0].ParameterType;
                    args = new[] { argument == null || type.IsInstanceOfType(argument) ? argument : Convert.ChangeType(argument, type, System.Globalization.CultureInfo.InvariantCulture) };
                }
                m.Invoke(target, args);
            }
            catch (Exception e)
            {
                var inner = (e as TargetInvocationException)?.InnerException ?? e;
                Debug.Log(inner.GetType().Name + ": " + inner.Message);
            }
            return true;
        }

        internal sealed class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public object wait;
            public int frame;
            public double until;
            public bool done;
        }

        /// <summary>Runs the coroutine to its first yield at once, as the engine does.</summary>
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body, string name)
        {
            var r = new Routine { owner = owner, name = name, body = body };
            routines.Add(r);
            Advance(r);
            return new Coroutine();
        }

        static void Advance(Routine r)
        {
            try
            {
                if (!r.body.MoveNext())
                {
                    r.done = true;
                    return;
                }
                r.wait = r.body.Current;
                r.frame = frame;
                // Any yielded value other than WaitForSeconds or WaitForEndOfFrame, a Coroutine
                // included, resumes on the next frame. Unity waits for a yielded Coroutine to
                // finish.
                r.until = r.wait is WaitForSeconds w ? time + w.seconds : time;
            }
            catch (Exception e)
            {
                r.done = true;
                Debug.Log(e.GetType().Name + ": " + e.Message);
            }
        }

        /// <summary>Resumes what waited a frame or some seconds, or, at the end of the frame, what waited for it.</summary>
        static void Resume(bool endOfFrame)
        {
            foreach (var r in routines.ToList())
            {
                if (r.done) continue;
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
                {
                    r.done = true;
                    continue;
                }
                bool waitsForEnd = r.wait is WaitForEndOfFrame;
                if (waitsForEnd != endOfFrame) continue;
                if (!waitsForEnd && (r.frame >= frame || r.until > time + 1e-4)) continue;
                Advance(r);
            }
        }
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
