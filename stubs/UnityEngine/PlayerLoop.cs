// Stand-in for Unity's player loop, Time, Application (levels) and Resources: the runner and tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal const double FrameSeconds = 1.0 / 30;

        /// <summary>Set by the runner: builds the named scene's objects (called by Application.LoadLevel).</summary>
        public static Action<string> BuildScene;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static double gameTime, levelTime;
        internal static long realFrames;
        internal static bool inFrame;
        static bool loading;
        static string pendingLevel;
        static AsyncOperation pendingOp;

        /// <summary>Destroys every object, resets time, the level and pending work (not PlayerPrefs).</summary>
        public static void Reset()
        {
            foreach (var g in objects.ToArray())
                if (g.transform.parent == null) DestroyNow(g);
            objects.Clear();
            routines.Clear();
            doomed.Clear();
            Resources.loaded.Clear();
            gameTime = levelTime = 0;
            realFrames = 0;
            Time.timeScale = 1;
            Time.frameCount = 0;
            Application.loadedLevelName = "";
            pendingLevel = null;
            pendingOp = null;
            inFrame = loading = false;
        }

        /// <summary>One frame of 1/30 s: Start, Update, coroutines, LateUpdate, destroys, level load, time, PlayerPrefs.Save.</summary>
        public static void Frame()
        {
            // Unlike Unity, each frame lasts exactly 1/30 s of unscaled time and no FixedUpdate is
            // ever sent, and physics runs once per frame in Simulate.
            inFrame = true;
            foreach (var b in Behaviours())
                if (!b.started && b.awoken && Running(b)) { b.started = true; Call(b, "Start", null, false); }
            Simulate();
            foreach (var b in Behaviours())
                if (b.started && Running(b)) Call(b, "Update", null, false);
            foreach (var c in routines.ToArray())
                if (!c.done && !c.stopped && c.Ready()) c.Step();
            routines.RemoveAll(c => c.done || c.stopped);
            foreach (var b in Behaviours())
                if (b.started && Running(b)) Call(b, "LateUpdate", null, false);
            // rendering: each enabled camera hands its image through the image effects on its object
            foreach (var b in Behaviours())
                if (b.started && Running(b)) Render(b);
            inFrame = false;
            foreach (var d in doomed.ToArray())
                if (d.Value <= gameTime + 1e-6) { doomed.Remove(d); DestroyNow(d.Key); }
            if (pendingLevel != null)
            {
                string level = pendingLevel;
                pendingLevel = null;
                LoadLevel(level, pendingOp);
            }
            gameTime += Time.timeScale * FrameSeconds;
            realFrames++;
            Time.frameCount++;
            PlayerPrefs.Save();
        }

        // physics: a free body (not kinematic, not held by a joint) falls under gravity and moves by its velocity
        static void Simulate()
        {
            // Physics steps by the frame's deltaTime rather than Time.fixedDeltaTime, and bodies
            // never collide; only gravity and their velocity move them.
            float dt = Time.deltaTime;
            foreach (var g in objects.ToArray())
            {
                var body = g.Live ? g.GetExisting(typeof(Rigidbody)) as Rigidbody : null;
                var joint = body == null ? null : g.GetExisting(typeof(Joint)) as Joint;
                if (body == null || body.isKinematic || (joint != null && joint.connectedBody != null)) continue;
                body.velocity += Physics.gravity * dt;
                g.transform.position += body.velocity * dt;
            }
        }

        static readonly Dictionary<Type, MethodInfo> renderMethods = new Dictionary<Type, MethodInfo>();

        static void Render(MonoBehaviour b)
        {
            MethodInfo m;
            if (!renderMethods.TryGetValue(b.GetType(), out m))
            {
                m = b.GetType().GetMethod("OnRenderImage", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                renderMethods[b.GetType()] = m = m != null && m.GetParameters().Length == 2 ? m : null;
            }
            var camera = m == null ? null : b.go.GetExisting(typeof(Camera)) as Camera;
            if (camera == null || !camera.enabled) return;
            // Both textures are new blanks, where Unity passes the camera's rendered image and the
            // render target.
            try { m.Invoke(b, new object[] { new RenderTexture(), new RenderTexture() }); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }

        public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

        /// <summary>Runs the frames that make s seconds of real time.</summary>
        public static void Seconds(float s) { Frames((int)Math.Ceiling(s / FrameSeconds - 1e-4)); }

        static bool Running(Behaviour b) { return !b.destroyed && b.enabledFlag && b.go.Live; }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var g in objects.ToArray())
                foreach (var c in g.components)
                    if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
            return list;
        }

        static MethodInfo Method(Type type, string name, bool message)
        {
            string key = type.AssemblyQualifiedName + "|" + name + "|" + message;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length <= (message ? 1 : 0) && !mi.IsGenericMethodDefinition) { m = mi; break; }
            return methods[key] = m;
        }

        /// <summary>Calls a message method by reflection (private base-class methods count); exceptions are logged, as Unity does.</summary>
        internal static bool Call(Component c, string name, object value, bool message)
        {
            var m = Method(c.GetType(), name, message);
            if (m == null) return false;
            try
            {
                var result = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { value } : null);
                var routine = result as IEnumerator;
                if (routine != null) ((MonoBehaviour)c).StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
            return true;
        }

        internal static void Activate(Component c)
        {
            if (loading || !c.go.Live || c.destroyed) return;
            if (!c.awoken)
            {
                c.awoken = true;
                if (c is MonoBehaviour) Call(c, "Awake", null, false);
            }
            var b = c as Behaviour;
            if (b != null && b.enabledFlag && !b.enableCalled && b.go.Live && !b.destroyed)
            {
                b.enableCalled = true;
                if (b is MonoBehaviour) Call(b, "OnEnable", null, false);
            }
        }

        static void Deactivate(Component c)
        {
            if (c.enableCalled)
            {
                c.enableCalled = false;
                Call(c, "OnDisable", null, false);
            }
            var mb = c as MonoBehaviour;
            if (mb != null) mb.StopAllCoroutines();
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (loading || !b.awoken || !b.go.Live) return;
            if (b.enabledFlag) Activate(b);
            else if (b.enableCalled)
            {
                b.enableCalled = false;
                if (b is MonoBehaviour) Call(b, "OnDisable", null, false);
            }
        }

        /// <summary>Applies a change of active flags or parent, then sends Awake/OnEnable or OnDisable where it changed.</summary>
        internal static void ChangeActive(GameObject root, Action change)
        {
            var tree = root.Subtree();
            var before = tree.ConvertAll(g => g.Live);
            change();
            for (int i = 0; i < tree.Count; i++)
            {
                var g = tree[i];
                bool now = g.Live;
                if (before[i] == now || loading) continue;
                foreach (var c in g.components.ToArray())
                    if (now) Activate(c); else Deactivate(c);
            }
        }

        internal static void DestroyLater(Object obj, float t)
        {
            if (obj) doomed.Add(new KeyValuePair<Object, double>(obj, gameTime + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            var c = obj as Component;
            if (c is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
            if (c != null)
            {
                if (c.go.Live) Deactivate(c);
                if (c.awoken && c is MonoBehaviour) Call(c, "OnDestroy", null, false);
                c.destroyed = true;
                c.go.components.Remove(c);
                return;
            }
            var go = obj as GameObject;
            if (go == null) { obj.destroyed = true; return; }
            var tree = go.Subtree();
            foreach (var g in tree)
                if (g.Live)
                    foreach (var comp in g.components.ToArray()) Deactivate(comp);
            foreach (var g in tree)
                foreach (var comp in g.components.ToArray())
                    if (comp.awoken && comp is MonoBehaviour) Call(comp, "OnDestroy", null, false);
            foreach (var g in tree)
            {
                g.destroyed = true;
                foreach (var comp in g.components) comp.destroyed = true;
                objects.Remove(g);
            }
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
        }

        internal static void RequestLevel(string name, AsyncOperation op)
        {
            if (!inFrame) { LoadLevel(name, op); return; }
            pendingLevel = name;
            pendingOp = op;
        }

        static void LoadLevel(string name, AsyncOperation op)
        {
            foreach (var g in objects.ToArray())
                if (g.transform.parent == null && !g.keepOnLoad) DestroyNow(g);
            Application.loadedLevelName = name;
            levelTime = gameTime;
            int first = objects.Count;
            loading = true;
            try { if (BuildScene != null) BuildScene(name); }
            finally { loading = false; }
            foreach (var g in objects.GetRange(first, objects.Count - first))
                foreach (var c in g.components.ToArray()) Activate(c);
            if (op != null) op.isDone = true;
        }

        /// <summary>Instantiate: copies the object (a GameObject with its children and components) into the scene.</summary>
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            var source = original as GameObject ?? (original is Component ? ((Component)original).go : null);
            if (source == null)
            {
                var copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            var pairs = new List<KeyValuePair<Component, Component>>();
            var root = CloneTree(source, map, pairs);
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
            root.name = source.name + "(Clone)";
            if (position.HasValue) root.transform.localPosition = position.Value;
            if (rotation.HasValue) root.transform.localRotation = rotation.Value;
            var tree = root.Subtree();
            foreach (var g in tree) { g.inScene = true; objects.Add(g); }
            foreach (var g in tree)
                foreach (var c in g.components.ToArray()) Activate(c);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var g = new GameObject(src.name, false) { isPlaceholder = src.isPlaceholder, tag = src.tag, layer = src.layer };
            g.activeSelfFlag = src.activeSelfFlag;
            map[src] = g;
            map[src.transform] = g.transform;
            g.transform.localPosition = src.transform.localPosition;
            g.transform.localRotation = src.transform.localRotation;
            g.transform.localScale = src.transform.localScale;
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var n = g.Attach(c.GetType());
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (var child in src.transform.children)
                CloneTree(child.go, map, pairs).transform.SetParent(g.transform, false);
            return g;
        }

        // Copies what Unity serializes: public or [SerializeField] fields (all fields of engine components),
        // re-pointing references into the copied hierarchy.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            var b = from as Behaviour;
            if (b != null) ((Behaviour)to).enabledFlag = b.enabledFlag;
            for (var t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool engine = t.Assembly == typeof(Object).Assembly;
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (!engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    object v = f.GetValue(from);
                    if (v == null || v is string || f.FieldType.IsValueType) f.SetValue(to, v);
                    else if (v is Object) f.SetValue(to, Remap((Object)v, map));
                    else if (v is Array) f.SetValue(to, CopyList((IList)((Array)v).Clone(), map));
                    else if (v is IList && f.FieldType.IsGenericType) f.SetValue(to, CopyList((IList)Activator.CreateInstance(f.FieldType, v), map));
                    else if (engine) f.SetValue(to, v);
                }
        }

        static IList CopyList(IList list, Dictionary<Object, Object> map)
        {
            for (int i = 0; i < list.Count; i++)
                if (list[i] is Object) list[i] = Remap((Object)list[i], map);
            return list;
        }

        static Object Remap(Object o, Dictionary<Object, Object> map)
        {
            Object r;
            return map.TryGetValue(o, out r) ? r : o;
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static int frameCount { get; internal set; }
        public static float time { get { return (float)PlayerLoop.gameTime; } }
        public static float deltaTime { get { return (float)PlayerLoop.FrameSeconds * timeScale; } }
        /// <summary>
        /// Same as deltaTime here, while Unity smooths it over recent frames.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float unscaledDeltaTime { get { return (float)PlayerLoop.FrameSeconds; } }
        /// <summary>
        /// Counts frames times 1/30 s, not wall-clock time as in Unity, so it advances exactly with
        /// frames and ignores timeScale.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)(PlayerLoop.realFrames * PlayerLoop.FrameSeconds); } }
        public static float timeSinceLevelLoad { get { return (float)(PlayerLoop.gameTime - PlayerLoop.levelTime); } }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>Destroys all but DontDestroyOnLoad objects and builds the level (at the frame's end when called in a frame).</summary>
        public static void LoadLevel(string name) { PlayerLoop.RequestLevel(name, null); }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            // Outside a frame the level loads at once and isDone is already true on return, and
            // inside a frame it loads at that frame's end, while Unity loads in the background
            // over later frames.
            var op = new AsyncOperation();
            PlayerLoop.RequestLevel(name, op);
            return op;
        }

        // Player Settings' default; no browser here, so an opened URL goes to the log.
        public static string bundleIdentifier { get { return "com.Company.ProductName"; } }

        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(GameObject)); }

        /// <summary>The asset at path: a placeholder (a GameObject outside the scene, or a blank asset of the type), named after the path's last part.</summary>
        public static Object Load(string path, Type type)
        {
            // Unity's Resources.Load returns null when nothing is at path, while this stub always
            // makes a placeholder, so a missing asset never shows up as null; with no type given
            // Unity loads an Object of any kind, while here it means GameObject.
            if (type == typeof(Object)) type = typeof(GameObject);
            string key = type.FullName + ":" + path;
            Object o;
            if (loaded.TryGetValue(key, out o) && o) return o;
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var g = new GameObject(name, false) { isPlaceholder = true };
                o = type == typeof(GameObject) ? (Object)g : g.GetComponent(type);
            }
            else
            {
                o = (Object)Activator.CreateInstance(type, true);
                o.name = name;
            }
            return loaded[key] = o;
        }
    }
}
