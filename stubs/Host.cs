// Stand-in for the Unity engine's player loop (UnityEngine): the host that calls the scripts, written for
// this project so that they run on .NET; not Unity's code. One Frame() call runs one frame in Unity's order.
#nullable disable
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal float until;
        internal int frame;
        internal bool done;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public static class Host
    {
        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Component> toAwake = new List<Component>();
        static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly Dictionary<string, (int index, Action build)> levels = new Dictionary<string, (int, Action)>();
        static readonly List<(string level, AsyncOperation op)> loads = new List<(string, AsyncOperation)>();
        static float fixedTime;

        /// <summary>What the scripts threw, as Unity's console would show it.</summary>
        public static readonly List<Exception> errors = new List<Exception>();
        /// <summary>Prefabs that Resources.Load finds by name.</summary>
        public static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public static GameObject[] Objects => scene.Where(g => !g.destroyed).ToArray();

        /// <summary>Clears the scene and the engine's state, as at a fresh start.</summary>
        public static void Reset()
        {
            foreach (var g in scene.ToArray()) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
            scene.Clear(); toAwake.Clear(); doomed.Clear(); routines.Clear(); errors.Clear();
            levels.Clear(); loads.Clear(); prefabs.Clear(); fixedTime = 0;
            Time.Reset(); Input.Reset(); Screen.Reset(); Application.Reset(); PlayerPrefs.DeleteAll(); GUI.Reset();
            AudioListener.volume = 1; RenderSettings.Reset(); QualitySettings.Reset(); Physics.Reset(); GL.lines.Clear(); Camera.current = null;
        }

        /// <summary>Registers the builder that Application.LoadLevel runs for a level.</summary>
        public static void RegisterLevel(int index, string name, Action build) { levels[name] = (index, build); levels["#" + index] = (index, build); }

        /// <summary>Takes an object and its children out of the scene, as an asset to Instantiate.</summary>
        public static GameObject MakePrefab(GameObject g)
        {
            g.inScene = false; scene.Remove(g);
            foreach (Transform c in g.transform) MakePrefab(c.gameObject);
            return g;
        }

        public static void RegisterPrefab(GameObject g) => prefabs[g.name] = MakePrefab(g);

        public static void Frames(int count, float deltaTime = 0) { for (int i = 0; i < count; i++) Frame(deltaTime); }

        /// <summary>Runs one frame: Awake, Start, fixed steps with physics, Update, coroutines, LateUpdate, render, OnGUI, end of frame.</summary>
        public static void Frame(float deltaTime = 0)
        {
            // Each frame advances time by a fixed amount, the given delta or else fixedDeltaTime,
            // and realtimeSinceStartup follows it. In Unity both follow the real elapsed time.
            float dt = deltaTime > 0 ? deltaTime : Time.fixedDeltaTime;
            Time.frameCount++;
            Time.realtimeSinceStartup += dt;
            FlushAwake();
            fixedTime += dt;
            while (fixedTime >= Time.fixedDeltaTime - 1e-5f)
            {
                fixedTime -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                StartAll();
                CallAll("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
                FlushAwake();
            }
            Time.deltaTime = dt;
            Time.time += dt;
            StartAll();
            CallAll("Update");
            StepCoroutines();
            foreach (var a in Live<Animation>()) if (a.enabled) a.Tick(dt);
            CallAll("LateUpdate");
            Render();
            GUI.Reset();
            CallAll("OnGUI");
            EndFrame();
        }

        internal static void Register(GameObject g) { g.inScene = true; scene.Add(g); }

        internal static void Added(Component c) { if (c.owner.inScene && c.owner.activeInHierarchy) toAwake.Add(c); }

        internal static void ActiveChanged(GameObject g, bool nowActive)
        {
            if (!g.inScene) return;
            foreach (var c in g.components.ToArray())
            {
                if (nowActive && !c.awoken) toAwake.Add(c);
                else if (c.awoken && c is MonoBehaviour m && m.enabled) Call(m, nowActive ? "OnEnable" : "OnDisable");
            }
            foreach (Transform child in g.transform) if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, nowActive);
        }

        static void FlushAwake()
        {
            while (toAwake.Count > 0)
            {
                var batch = toAwake.ToArray(); toAwake.Clear();
                foreach (var c in batch)
                {
                    if (c.destroyed || c.awoken || !c.owner.inScene || !c.owner.activeInHierarchy) continue;
                    c.awoken = true;
                    if (c is MonoBehaviour m) { Call(m, "Awake"); if (m.enabled) Call(m, "OnEnable"); }
                }
            }
        }

        /// <summary>The components of type T on active objects in the scene, in creation order.</summary>
        public static List<T> Live<T>() where T : class
        {
            var list = new List<T>();
            foreach (var g in scene.ToArray())
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (var c in g.components.ToArray()) if (c is T t && !c.destroyed) list.Add(t);
            return list;
        }

        static bool Runs(MonoBehaviour m) => !m.destroyed && m.enabled && m.awoken && m.owner.activeInHierarchy && m.owner.inScene;

        static void StartAll()
        {
            foreach (var m in Live<MonoBehaviour>())
                if (!m.started && Runs(m)) { m.started = true; if (Call(m, "Start") is IEnumerator e) StartCoroutine(m, e); }
        }

        /// <summary>
        /// Scripts are called in creation order here, while Unity sets no fixed order between
        /// scripts that have no execution order set.
        /// </summary>
        static void CallAll(string method) { foreach (var m in Live<MonoBehaviour>()) if (m.started && Runs(m)) Call(m, method); }

        /// <summary>Sends a message to every script on one object, enabled or not, as Unity's messages do.</summary>
        internal static void CallOn(GameObject g, string method, params object[] args)
        {
            foreach (var c in g.components.ToArray()) if (c is MonoBehaviour m && !m.destroyed) Call(m, method, args);
        }

        internal static void SendMessage(GameObject g, string method, object value)
        {
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour m && !m.destroyed)
                {
                    if (Find(m.GetType(), method, 1) != null) Call(m, method, value);
                    else Call(m, method);
                }
        }

        static MethodInfo Find(Type type, string name, int argc)
        {
            if (methods.TryGetValue((type, name, argc), out var found)) return found;
            for (var t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == argc);
            return methods[(type, name, argc)] = found;
        }

        internal static object Call(MonoBehaviour m, string method, params object[] args)
        {
            var mi = Find(m.GetType(), method, args.Length);
            if (mi == null) return null;
            try { return mi.Invoke(m, args); }
            catch (TargetInvocationException e) { errors.Add(e.InnerException); Debug.LogError(m.GetType().Name + "." + method + ": " + e.InnerException); return null; }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, frame = Time.frameCount };
            co.stack.Push(routine);
            Advance(co);
            if (!co.done) routines.Add(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { errors.Add(e); Debug.LogError(e.ToString()); co.done = true; return; }
                if (!more) { co.stack.Pop(); continue; }
                if (top.Current is IEnumerator inner) { co.stack.Push(inner); continue; }
                co.wait = top.Current;
                if (co.wait is WaitForSeconds w) co.until = Time.time + w.seconds;
                return;
            }
            co.done = true;
        }

        static void StepCoroutines()
        {
            foreach (var co in routines.ToArray())
            {
                if (co.owner.destroyed || !co.owner.owner.activeInHierarchy) { co.done = true; continue; }
                if (co.frame == Time.frameCount) continue;
                bool ready = co.wait switch
                {
                    WaitForSeconds _ => Time.time >= co.until - 1e-5f,
                    AsyncOperation op => op.isDone,
                    Coroutine other => other.done,
                    _ => true
                };
                if (ready) Advance(co);
            }
            routines.RemoveAll(co => co.done);
        }

        static void Render()
        {
            foreach (var r in Live<Renderer>())
                if (r.isVisible != r.wasVisible) { r.wasVisible = r.isVisible; CallOn(r.gameObject, r.isVisible ? "OnBecameVisible" : "OnBecameInvisible"); }
            foreach (var cam in Live<Camera>().Where(c => c.enabled).OrderBy(c => c.depth))
            {
                Camera.current = cam;
                var g = cam.gameObject;
                foreach (var m in g.components.OfType<MonoBehaviour>().Where(Runs).ToArray()) Call(m, "OnPreRender");
                var effects = g.components.OfType<MonoBehaviour>().Where(m => Runs(m) && Find(m.GetType(), "OnRenderImage", 2) != null).ToArray();
                // The first effect's source is a new texture made each frame with no scene drawn
                // into it. In Unity it holds the camera's rendered image.
                var source = new RenderTexture(Screen.width, Screen.height, 0);
                for (int i = 0; i < effects.Length; i++)
                {
                    var dest = i == effects.Length - 1 ? null : new RenderTexture(Screen.width, Screen.height, 0);
                    Call(effects[i], "OnRenderImage", source, dest);
                    source = dest;
                }
                foreach (var m in g.components.OfType<MonoBehaviour>().Where(Runs).ToArray()) Call(m, "OnPostRender");
                Camera.current = null;
            }
        }

        static void EndFrame()
        {
            // Objects in doomed are removed only here, at the end of the frame after rendering and
            // OnGUI. Unity destroys objects after the current Update loop, before rendering.
            foreach (var d in doomed.ToArray())
                if (d.at <= Time.time + 1e-5f) { doomed.Remove(d); DestroyNow(d.obj); }
            foreach (var (level, op) in loads.ToArray())
            {
                loads.Remove((level, op));
                if (!levels.TryGetValue(level, out var entry)) { Debug.LogError("Level '" + level + "' couldn't be loaded: no builder registered"); continue; }
                if (op == null)
                {
                    foreach (var g in scene.ToArray()) DestroyNow(g);
                    toAwake.Clear(); routines.Clear(); doomed.Clear();
                    Application.loadedLevel = entry.index;
                }
                entry.build();
                // An additive async load completes at the end of the frame it was asked for,
                // building the whole level at once. Unity spreads such a load over later frames.
                if (op != null) { op.isDone = true; op.progress = 1; }
            }
            Input.EndFrame();
        }

        internal static AsyncOperation Load(string level, bool additive)
        {
            var op = additive ? new AsyncOperation() : null;
            loads.Add((level, op));
            return op;
        }

        internal static void MarkDestroy(Object o, float delay) { if (o is not null) doomed.Add((o, Time.time + delay)); }

        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform) DestroyNow(child.gameObject);
                // Components are marked destroyed without OnDisable or OnDestroy being called,
                // while Unity calls those on scripts being destroyed.
                foreach (var c in g.components) c.destroyed = true;
                g.transform.parentTransform?.children.Remove(g.transform);
                scene.Remove(g);
            }
            else if (o is Transform t) { DestroyNow(t.gameObject); return; }
            else if (o is Component c) c.owner.components.Remove(c);
            o.destroyed = true;
        }

        internal static GameObject Find(string name) => scene.FirstOrDefault(g => !g.destroyed && g.activeInHierarchy && g.name == name);

        internal static Type FindType(string name) =>
            AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); } })
                .FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));

        internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            var source = original is GameObject sg ? sg : (original as Component)?.gameObject;
            if (source is null) { var copy = original.CloneShallow(); copy.destroyed = false; return (T)copy; }
            var map = new Dictionary<Object, Object>();
            var root = CloneTree(source, null, map);
            root.name = source.name + "(Clone)";
            if (position.HasValue) { root.transform.position = position.Value; root.transform.rotation = rotation.Value; }
            foreach (var made in map.Values.OfType<Component>().ToArray())
            {
                for (var t = made.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (typeof(Object).IsAssignableFrom(f.FieldType) && f.GetValue(made) is Object v && map.TryGetValue(v, out var mapped)) f.SetValue(made, mapped);
                Added(made);
            }
            FlushAwake();
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelfFlag = source.activeSelfFlag };
            map[source] = g; map[source.transform] = g.transform;
            if (parent != null) { g.transform.parentTransform = parent; parent.children.Add(g.transform); }
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localRotation = source.transform.localRotation;
            g.transform.localScale = source.transform.localScale;
            foreach (var c in source.components.Skip(1))
            {
                var n = (Component)c.CloneShallow();
                n.owner = g; n.awoken = false; n.destroyed = false;
                if (n is MonoBehaviour m) m.started = false;
                g.components.Add(n);
                n.AfterClone();
                map[c] = n;
            }
            foreach (Transform child in source.transform) CloneTree(child.gameObject, g.transform, map);
            return g;
        }
    }
}
