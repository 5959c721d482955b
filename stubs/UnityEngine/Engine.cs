// Stand-in for the Unity engine's host loop. Engine.Frame runs one frame the way the player does:
// Start before the first Update, Update on active enabled behaviours, due Invoke/InvokeRepeating
// calls and coroutines on scaled time, LateUpdate, then pending destroys and level loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class PendingInvoke
        {
            public string method;
            public float due, repeat;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Runs one frame of deltaTime real seconds (scaled by Time.timeScale for game time).</summary>
        public static void Frame(float deltaTime = 1f / 60f)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = deltaTime;
            // No cap on the step: Unity limits Time.deltaTime to Time.maximumDeltaTime, so at
            // timeScale 1, Frame(1f) gives a deltaTime of 1 here, where Unity would give that cap.
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += deltaTime;

            List<MonoBehaviour> all = Behaviours();
            foreach (MonoBehaviour b in all)
            {
                if (b.destroyed || b.started || !b.isActiveAndEnabled) continue;
                b.started = true;
                if (Call(b, "Start", null) is IEnumerator routine) b.StartCoroutine(routine);
            }
            foreach (MonoBehaviour b in all)
                if (!b.destroyed && b.started && b.isActiveAndEnabled) Call(b, "Update", null);
            foreach (MonoBehaviour b in all) RunInvokes(b);
            foreach (MonoBehaviour b in all) RunCoroutines(b);
            foreach (MonoBehaviour b in all)
                if (!b.destroyed && b.started && b.isActiveAndEnabled) Call(b, "LateUpdate", null);

            foreach (var pair in pendingDestroy.ToList())
            {
                if (pair.Value > Time.time) continue;
                pendingDestroy.Remove(pair);
                DestroyNow(pair.Key);
            }
            Application.FinishLoad();
        }

        /// <summary>Runs frames of deltaTime until the given real seconds have passed.</summary>
        public static void Run(float seconds, float deltaTime = 1f / 60f)
        {
            int frames = (int)Math.Round(seconds / deltaTime);
            for (int i = 0; i < frames; i++) Frame(deltaTime);
        }

        /// <summary>Starts a new run of the program: an empty scene, the clock at zero, saved prefs
        /// read again from their file and the registered resources forgotten.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) go.destroyed = true;
            foreach (GameObject go in objects) foreach (Component c in go.components) c.destroyed = true;
            objects.Clear();
            pendingDestroy.Clear();
            Time.Reset();
            Application.Reset();
            PlayerPrefs.Reload();
            Resources.Clear();
            Debug.Lines.Clear();
        }

        /// <summary>The host's part: makes a hierarchy built in code (inactive, so nothing woke)
        /// into a prefab asset. It leaves the scene, so it gets no messages and no lookup finds it,
        /// and it is active, so Instantiate makes active scene copies of it.</summary>
        public static GameObject MakePrefab(GameObject root)
        {
            foreach (GameObject g in Subtree(root).ToList())
            {
                g.isPrefab = true;
                objects.Remove(g);
            }
            root.SetActiveFlag(true);
            return root;
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static List<GameObject> AllObjects() { return objects.Where(g => !g.destroyed).ToList(); }

        static List<MonoBehaviour> Behaviours()
        {
            return AllObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        internal static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform)
                foreach (GameObject g in Subtree(child.gameObject)) yield return g;
        }

        /// <summary>Brings the behaviours of an object (and its children) in line with their
        /// activation: Awake once active, OnEnable/OnDisable as they turn on or off.</summary>
        internal static void Refresh(GameObject go, bool recurse = true)
        {
            IEnumerable<GameObject> targets = recurse ? Subtree(go).ToList() : new List<GameObject> { go };
            foreach (GameObject g in targets)
                foreach (Behaviour b in g.components.OfType<Behaviour>().ToList()) Refresh(b);
        }

        internal static void Refresh(Behaviour b)
        {
            if (b.destroyed || b.gameObject.destroyed) return;
            bool active = b.gameObject.activeInHierarchy;
            if (active && !b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake", null);
                active = b.gameObject.activeInHierarchy;
            }
            bool on = active && b.enabledField && !b.destroyed;
            if (on && !b.onEnableCalled)
            {
                b.onEnableCalled = true;
                Call(b, "OnEnable", null);
            }
            else if (!on && b.onEnableCalled)
            {
                b.onEnableCalled = false;
                Call(b, "OnDisable", null);
            }
            if (!active && b is MonoBehaviour mb) mb.coroutines.Clear();
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is Component c)
            {
                // Destroying a Transform is silently ignored here; Unity refuses it too, but logs
                // an error naming the object.
                if (c is Transform) return;
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
                return;
            }
            if (!(obj is GameObject go)) { obj.destroyed = true; return; }
            List<GameObject> tree = Subtree(go).ToList();
            foreach (GameObject g in tree)
                foreach (Component comp in g.components.ToList()) DestroyComponent(comp);
            foreach (GameObject g in tree) g.destroyed = true;
            go.transform.SetParentRaw(null);
            objects.RemoveAll(g => g.destroyed);
        }

        static void DestroyComponent(Component c)
        {
            if (c is Behaviour b)
            {
                if (b.onEnableCalled) { b.onEnableCalled = false; Call(b, "OnDisable", null); }
                if (b.awoken) Call(b, "OnDestroy", null);
                if (b is MonoBehaviour mb) { mb.coroutines.Clear(); mb.invokes.Clear(); }
            }
            c.destroyed = true;
        }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad, as a level load does.</summary>
        internal static void ClearScene()
        {
            foreach (GameObject go in AllObjects())
                if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
            pendingDestroy.RemoveAll(p => p.Key.destroyed);
        }

        static void RunInvokes(MonoBehaviour b)
        {
            foreach (PendingInvoke inv in b.invokes.ToList())
            {
                while (!b.destroyed && b.invokes.Contains(inv) && inv.due <= Time.time)
                {
                    if (inv.repeat > 0) inv.due += inv.repeat;
                    else b.invokes.Remove(inv);
                    Call(b, inv.method, null);
                }
            }
        }

        static void RunCoroutines(MonoBehaviour b)
        {
            foreach (Coroutine co in b.coroutines.ToList())
            {
                if (b.destroyed || !b.gameObject.activeInHierarchy || !b.coroutines.Contains(co)) continue;
                if (co.steppedFrame == Time.frameCount || !Ready(co)) continue;
                Step(co);
            }
        }

        static bool Ready(Coroutine co)
        {
            switch (co.waitingOn)
            {
                case WaitForSeconds _: return co.resumeAt <= Time.time;
                case AsyncOperation op: return op.isDone;
                case Coroutine inner: return inner.done;
                default: return true;
            }
        }

        internal static void Step(Coroutine co)
        {
            co.steppedFrame = Time.frameCount;
            if (!co.routine.MoveNext())
            {
                co.done = true;
                co.owner.coroutines.Remove(co);
                return;
            }
            co.waitingOn = co.routine.Current;
            if (co.waitingOn is WaitForSeconds wait) co.resumeAt = Time.time + wait.seconds;
            if (co.waitingOn is IEnumerator nested) co.waitingOn = co.owner.StartCoroutine(nested);
        }

        /// <summary>Resumes the coroutines waiting on a finished operation in this same frame.</summary>
        internal static void ResumeWaitingOn(AsyncOperation op)
        {
            foreach (MonoBehaviour b in Behaviours())
                foreach (Coroutine co in b.coroutines.ToList())
                    if (co.waitingOn == op && co.steppedFrame != Time.frameCount) Step(co);
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return methodCache[(type, name)] = m;
        }

        /// <summary>Calls a method by name, private ones included; null when it has none.</summary>
        internal static object Call(object target, string name, object arg)
        {
            MethodInfo m = FindMethod(target.GetType(), name);
            if (m == null) return null;
            ParameterInfo[] ps = m.GetParameters();
            try
            {
                return m.Invoke(target, ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) });
            }
            catch (TargetInvocationException e)
            {
                // The script's own exception reaches the caller, so one failing Update ends the
                // whole Frame, skipping the later behaviours, LateUpdate and pending destroys;
                // Unity logs such exceptions and goes on with the frame.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        internal static bool SendToObject(GameObject go, string name, object arg)
        {
            if (!go.activeInHierarchy) return false;
            bool found = false;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (b.destroyed || FindMethod(b.GetType(), name) == null) continue;
                found = true;
                Call(b, name, arg);
            }
            return found;
        }
    }
}
