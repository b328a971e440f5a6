// Stand-in for Unity's Object, Component, Behaviour and MonoBehaviour: destruction, cloning, coroutines.
using System;
using System.Collections;

namespace UnityEngine
{
    public abstract class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return base.Equals(o); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

        /// <summary>Destroys at the end of the frame (or t seconds of game time later).</summary>
        public static void Destroy(Object obj, float t = 0f) { PlayerLoop.DestroyLater(obj, t); }
        public static void DestroyImmediate(Object obj) { PlayerLoop.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? ((Component)target).gameObject;
            go.keepOnLoad = true;
        }

        /// <summary>
        /// Any object that is neither a GameObject nor a Component is copied field by field,
        /// private and non-serialized fields included, where Unity's Instantiate copies only
        /// serialized data.
        /// </summary>
        public static Object Instantiate(Object original) { return PlayerLoop.Clone(original, null, null); }

        public static Object FindObjectOfType(Type type)
        {
            var all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new System.Collections.Generic.List<Object>();
            foreach (var go in PlayerLoop.objects)
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (var c in go.components)
                    if (!c.destroyed && type.IsInstanceOfType(c)) found.Add(c);
            }
            return found.ToArray();
        }
    }

    public abstract class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started, enableCalled;

        protected Component() { go = GameObject.building; }

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }

        public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component { return go.GetComponentsInChildren<T>(includeInactive); }
    }

    public abstract class Behaviour : Component
    {
        internal bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (value == enabledFlag) return;
                enabledFlag = value;
                PlayerLoop.EnabledChanged(this);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine at once up to its first yield; the frame loop resumes it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            PlayerLoop.routines.Add(c);
            c.Step();
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (var c in PlayerLoop.routines)
                if (c.owner == this) c.stopped = true;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal bool done, stopped;
        object waitingOn;
        double resumeAt;
        int steppedFrame = -1;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

        internal bool Ready()
        {
            if (waitingOn is WaitForSeconds) return PlayerLoop.gameTime >= resumeAt - 1e-6;
            var c = waitingOn as Coroutine;
            if (c != null) return c.done;
            var op = waitingOn as AsyncOperation;
            if (op != null) return op.isDone;
            return steppedFrame < Time.frameCount;
        }

        internal void Step()
        {
            steppedFrame = PlayerLoop.inFrame ? Time.frameCount : Time.frameCount - 1;
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e); more = false; }
            if (!more) { done = true; return; }
            waitingOn = routine.Current;
            var w = waitingOn as WaitForSeconds;
            if (w != null) resumeAt = PlayerLoop.gameTime + w.seconds;
            var nested = waitingOn as IEnumerator;
            if (nested != null) waitingOn = owner.StartCoroutine(nested);
        }
    }

    public sealed class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// Only 0 or 1 here, where Unity reports intermediate progress while a load runs.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
    }
}
