// Stand-in for the Unity engine (not its code): the frame loop, messages, scenes and the host's controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Pending { public MonoBehaviour target; public string method; public float time; }
        class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public object wait; public int frame; public bool done; }

        static List<GameObject> all = new List<GameObject>();
        static List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static List<Pending> invokes = new List<Pending>();
        static List<Routine> routines = new List<Routine>();
        static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static int building;
        static float fixedTime;
        static string pendingScene;

        public static string sceneName { get; private set; }
        /// <summary>Raised each frame after Input is read, before Start, FixedUpdate and Update.</summary>
        public static event Action onBeginFrame;
        internal static event Action<float> onFixedStep, onAfterUpdate;
        internal static event Action onBeforeGUI;

        public static IEnumerable<GameObject> objects { get { return all.FindAll(g => !g.isDestroyed); } }
        public static GameObject Find(string name) { return all.Find(g => !g.isDestroyed && g.name == name); }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }
        internal static void requestScene(string name)
        {
            if (scenes.ContainsKey(name)) pendingScene = name;
            else Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
        }

        public static void LoadScene(string name)
        {
            pendingScene = null;
            if (!scenes.ContainsKey(name)) { requestScene(name); return; }
            foreach (GameObject go in all.ToArray())
                if (!go.isDestroyed && go.transform.parent == null && !go.dontDestroy) destroyNow(go);
            sceneName = name;
            Build(scenes[name]);
        }

        /// <summary>Objects made inside get their Awake and OnEnable after the action, as a scene load does.</summary>
        public static void Build(Action action)
        {
            beginBuild();
            try { action(); }
            finally { endBuild(); }
        }

        public static T Prefab<T>(T obj) where T : Object
        {
            GameObject go = obj as GameObject ?? (obj as Component).gameObject;
            markPrefab(go);
            return obj;
        }
        static void markPrefab(GameObject go)
        {
            go.isPrefab = true;
            all.Remove(go);
            foreach (Transform c in go.transform.children) markPrefab(c.gameObject);
        }

        public static void CallContextMenu(Object target, string item)
        {
            List<Object> targets = new List<Object>();
            if (target is GameObject go) targets.AddRange(go.GetComponents<MonoBehaviour>()); else targets.Add(target);
            foreach (Object t in targets)
                for (Type type = t.GetType(); type != null; type = type.BaseType)
                    foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        foreach (ContextMenu a in m.GetCustomAttributes<ContextMenu>())
                            if (a.menuItem == item) { m.Invoke(t, null); return; }
            Debug.LogError("No ContextMenu item '" + item + "' on " + target.name);
        }

        public static void Reset()
        {
            foreach (GameObject go in all.ToArray()) if (!go.isDestroyed && go.transform.parent == null) destroyNow(go);
            all.Clear(); pendingAwake.Clear(); scenes.Clear(); invokes.Clear(); routines.Clear(); destroys.Clear();
            pendingScene = null; sceneName = null; fixedTime = 0;
            Time.reset();
            Input.ReleaseAll();
            Debug.messages.Clear();
            Application.quitRequested = false;
        }

        public static void Step(int frames = 1)
        {
            for (int n = 0; n < frames; n++) frame();
        }

        static void frame()
        {
            Time.advance();
            Input.beginFrame();
            onBeginFrame?.Invoke();
            foreach (MonoBehaviour mb in Live<MonoBehaviour>())
                if (!mb.started && runs(mb)) { mb.started = true; call(mb, "Start"); }
            fixedTime += Time.deltaTime;
            while (Time.timeScale > 0 && fixedTime >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedTime -= Time.fixedDeltaTime;
                Time.inFixed = true;
                pass("FixedUpdate");
                onFixedStep?.Invoke(Time.fixedDeltaTime);
                resume(0);
                Time.inFixed = false;
            }
            pass("Update");
            resume(1);
            foreach (Pending p in invokes.ToArray())
                if (p.time <= Time.time && invokes.Remove(p) && p.target) call(p.target, p.method);
            onAfterUpdate?.Invoke(Time.deltaTime);
            pass("LateUpdate");
            onBeforeGUI?.Invoke();
            // OnGUI runs once per frame here, while Unity calls it once for each GUI event,
            // usually several times a frame.
            pass("OnGUI");
            resume(2);
            foreach (var d in destroys.ToArray())
                if (d.Value <= Time.time && destroys.Remove(d)) destroyNow(d.Key);
            if (pendingScene != null) LoadScene(pendingScene);
        }

        static bool runs(MonoBehaviour mb) { return mb.isActiveAndEnabled && !mb.doomed && !mb.gameObject.doomed; }

        static void pass(string message)
        {
            foreach (MonoBehaviour mb in Live<MonoBehaviour>())
                if (mb.started && hasMethod(mb.GetType(), message, 0) && runs(mb)) call(mb, message);
        }

        /// <summary>Components of type T on live scene objects that are active in the hierarchy, in creation order.</summary>
        internal static List<T> Live<T>() where T : class
        {
            List<T> list = new List<T>();
            foreach (GameObject go in all.ToArray())
                if (!go.isDestroyed && !go.isPrefab && go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (!c.isDestroyed && c is T t) list.Add(t);
            return list;
        }

        internal static void SendMessage(GameObject go, string method, params object[] args)
        {
            // A method that no component has is skipped without a word, while Unity's SendMessage
            // logs an error by default when nothing receives it.
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.isDestroyed) call(mb, method, args);
        }

        static bool hasMethod(Type type, string name, int argc) { return find(type, name, argc) != null; }
        static MethodInfo find(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == argc) { found = m; break; }
            return methods[key] = found;
        }

        internal static void call(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = find(mb.GetType(), name, args.Length);
            if (m == null) return;
            try { m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void register(GameObject go)
        {
            all.Add(go);
        }

        internal static void componentAdded(Component c)
        {
            if (c is MonoBehaviour mb && !c.gameObject.isPrefab) defer(mb);
        }
        internal static void defer(MonoBehaviour mb) { if (building > 0) pendingAwake.Add(mb); else awaken(mb); }
        internal static void beginBuild() { building++; }
        internal static void endBuild() { building--; if (building == 0) flushAwake(); }

        static void flushAwake()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>(pendingAwake);
            pendingAwake.Clear();
            foreach (MonoBehaviour mb in list) awaken(mb);
        }

        static void awaken(MonoBehaviour mb)
        {
            if (mb.awoken || mb.isDestroyed || mb.gameObject.isPrefab || !mb.gameObject.activeInHierarchy) return;
            mb.awoken = true;
            call(mb, "Awake");
            if (mb.isActiveAndEnabled) call(mb, "OnEnable");
        }

        internal static List<Behaviour> activeBehaviours(GameObject go)
        {
            List<Behaviour> list = new List<Behaviour>();
            foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true))
                if (mb.isActiveAndEnabled) list.Add(mb);
            return list;
        }

        internal static void activationChanged(GameObject go, List<Behaviour> before)
        {
            if (building > 0 || go.isPrefab) return;
            foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true))
            {
                if (!mb.awoken) { awaken(mb); continue; }
                bool now = mb.isActiveAndEnabled, was = before.Contains(mb);
                if (!mb.gameObject.activeInHierarchy) stopCoroutines(mb);
                if (was && !now) call(mb, "OnDisable");
                else if (!was && now) call(mb, "OnEnable");
            }
        }

        internal static void enabledChanged(Behaviour b, bool was)
        {
            if (building > 0 || !(b is MonoBehaviour mb) || b.gameObject.isPrefab || !mb.awoken) return;
            bool now = mb.isActiveAndEnabled;
            if (was && !now) call(mb, "OnDisable");
            else if (!was && now) call(mb, "OnEnable");
        }

        internal static void destroy(Object obj, float t)
        {
            if (obj == null) return;
            if (t <= 0) obj.doomed = true;
            destroys.Add(new KeyValuePair<Object, float>(obj, t > 0 ? Time.time + t : float.NegativeInfinity));
        }

        static void destroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true))
                {
                    if (mb.isActiveAndEnabled && mb.awoken) call(mb, "OnDisable");
                    if (mb.awoken) call(mb, "OnDestroy");
                }
                go.transform.detach();
                markDestroyed(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.awoken)
                {
                    if (mb.isActiveAndEnabled) call(mb, "OnDisable");
                    call(mb, "OnDestroy");
                }
                c.isDestroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.isDestroyed = true;
        }

        static void markDestroyed(GameObject go)
        {
            go.isDestroyed = true;
            all.Remove(go);
            foreach (Component c in go.components) c.isDestroyed = true;
            foreach (Transform child in go.transform.children) markDestroyed(child.gameObject);
        }

        internal static void invoke(MonoBehaviour mb, string method, float time)
        {
            invokes.Add(new Pending { target = mb, method = method, time = Time.time + time });
        }
        internal static void cancelInvoke(MonoBehaviour mb, string method)
        {
            invokes.RemoveAll(p => p.target == (object)mb && (method == null || p.method == method));
        }

        internal static Coroutine startCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            Routine r = new Routine { owner = mb };
            r.stack.Push(routine);
            routines.Add(r);
            advance(r);
            // This handle has no link to the routine. A coroutine that yields it never resumes,
            // where Unity resumes it once the awaited coroutine ends.
            return new Coroutine();
        }
        internal static void stopCoroutines(MonoBehaviour mb)
        {
            foreach (Routine r in routines.FindAll(x => x.owner == (object)mb)) { r.done = true; routines.Remove(r); }
        }

        static void resume(int phase)
        {
            foreach (Routine r in routines.ToArray())
            {
                if (r.done || !routines.Contains(r)) continue;
                if (!r.owner) { routines.Remove(r); continue; }
                object w = r.wait;
                // Only null, WaitForFixedUpdate and WaitForEndOfFrame ever resume a routine. Any
                // other yielded value, such as a number or a Coroutine, stalls it for good, where
                // Unity waits one frame for values it doesn't know.
                bool go = phase == 0 ? w is WaitForFixedUpdate : phase == 2 ? w is WaitForEndOfFrame
                    : w == null && r.frame < Time.frameCount;
                if (go) advance(r);
            }
        }

        static void advance(Routine r)
        {
            while (r.stack.Count > 0)
            {
                IEnumerator e = r.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); more = false; r.stack.Clear(); break; }
                if (!more) { r.stack.Pop(); continue; }
                if (e.Current is IEnumerator nested) { r.stack.Push(nested); continue; }
                r.wait = e.Current;
                r.frame = Time.frameCount;
                return;
            }
            r.done = true;
            routines.Remove(r);
        }
    }
}
