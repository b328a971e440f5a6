// Stand-in for Unity 4's GameObject: components, active flags, names, tags, layers, messages, placeholders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [ThreadStatic] internal static GameObject building;

        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true, inScene, keepOnLoad;
        readonly Transform tf;

        /// <summary>An object that a scene or Resources would supply: lookups on it create what they ask for.</summary>
        public bool isPlaceholder;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            tf = (Transform)Attach(typeof(Transform));
            this.inScene = inScene;
            if (inScene) PlayerLoop.objects.Add(this);
        }

        public Transform transform { get { return tf; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfFlag; } }

        public bool activeInHierarchy
        {
            get { return activeSelfFlag && (tf.parent == null || tf.parent.go.activeInHierarchy); }
        }

        /// <summary>Unity 4: reads activeInHierarchy, writes SetActive.</summary>
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        internal bool Live { get { return inScene && !destroyed && activeInHierarchy; } }

        public void SetActive(bool value) { PlayerLoop.ChangeActive(this, () => activeSelfFlag = value); }

        public void SetActiveRecursively(bool state)
        {
            PlayerLoop.ChangeActive(this, () => { foreach (var g in Subtree()) g.activeSelfFlag = state; });
        }

        internal List<GameObject> Subtree()
        {
            var list = new List<GameObject> { this };
            for (int i = 0; i < list.Count; i++)
                foreach (var c in list[i].tf.children) list.Add(c.go);
            return list;
        }

        internal Component Attach(Type type)
        {
            var prev = building;
            building = this;
            try
            {
                var c = (Component)Activator.CreateInstance(type, true);
                components.Add(c);
                return c;
            }
            finally { building = prev; }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetExisting(r.type) == null) AddComponent(r.type);
            var c = Attach(type);
            if (Live) PlayerLoop.Activate(c);
            return c;
        }

        internal Component GetExisting(Type type)
        {
            foreach (var c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        bool Creates(Type type)
        {
            return isPlaceholder && !type.IsAbstract && type != typeof(MonoBehaviour) && typeof(Component).IsAssignableFrom(type);
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        /// <summary>
        /// On a placeholder object a missing component type is added and returned here, where
        /// Unity's GetComponent returns null when the object has no matching component.
        /// </summary>
        public Component GetComponent(Type type)
        {
            var c = GetExisting(type);
            return c == null && Creates(type) ? AddComponent(type) : c;
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            foreach (var g in Subtree())
            {
                if (!g.activeInHierarchy) continue;
                var c = g.GetExisting(typeof(T));
                if (c != null) return (T)c;
            }
            // A placeholder object gains a new T when no active object in the subtree has one,
            // where Unity returns null.
            return Creates(typeof(T)) ? (T)AddComponent(typeof(T)) : null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component
        {
            var found = new List<T>();
            foreach (var g in Subtree())
            {
                if (!includeInactive && !g.activeInHierarchy) continue;
                foreach (var c in g.components)
                    if (!c.destroyed && c is T) found.Add((T)c);
            }
            return found.ToArray();
        }

        public Animation animation { get { return GetComponent<Animation>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public HingeJoint hingeJoint { get { return GetComponent<HingeJoint>(); } }
        public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

        /// <summary>Calls the method named methodName (no parameter, or one taking value) on every MonoBehaviour here.</summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) received |= PlayerLoop.Call(c, methodName, value, true);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>The first active object named name; a name with '/' is a path from a root object.</summary>
        public static GameObject Find(string name)
        {
            int slash = name.IndexOf('/');
            if (slash < 0)
            {
                foreach (var g in PlayerLoop.objects)
                    if (g.name == name && g.activeInHierarchy) return g;
                return null;
            }
            string path = name.TrimStart('/');
            slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (var g in PlayerLoop.objects)
            {
                if (g.tf.parent != null || g.name != first || !g.activeInHierarchy) continue;
                var t = slash < 0 ? g.tf : g.tf.FindExisting(path.Substring(slash + 1));
                if (t != null && t.go.activeInHierarchy) return t.go;
            }
            return null;
        }

        /// <summary>
        /// A tag with no match gives null here, while Unity throws when the tag is not defined in
        /// the Tag Manager and returns null only for a defined tag on no active object.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (var g in PlayerLoop.objects)
                if (g.tag == tag && g.activeInHierarchy) return g;
            return null;
        }
    }
}
