// Stand-in for UniRx's MainThreadDispatcher and the maker's scene-bound SceneThreadDispatcher: work and coroutines run by the frame loop.
using System;
using System.Collections;
using UnityEngine;

namespace UniRx
{
    public sealed class MainThreadDispatcher : MonoBehaviour
    {
        static MainThreadDispatcher instance;

        internal static MainThreadDispatcher Instance
        {
            get
            {
                if (instance == null)
                {
                    var go = new GameObject("MainThreadDispatcher");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<MainThreadDispatcher>();
                }
                return instance;
            }
        }

        // Runs the action on the next frame (the engine resumes a coroutine one frame after its first yield).
        internal static void Post(Action action) { StartCoroutine(NextFrame(action)); }

        internal static IEnumerator NextFrame(Action action)
        {
            yield return null;
            action();
        }

        public static new Coroutine StartCoroutine(IEnumerator routine) { return ((MonoBehaviour)Instance).StartCoroutine(routine); }

        void OnDestroy()
        {
            if (ReferenceEquals(instance, this)) instance = null;
        }
    }

    // One per scene (not kept on load): its pending work, coroutines and bound subscriptions end when the scene unloads.
    public sealed class SceneThreadDispatcher : MonoBehaviour
    {
        static SceneThreadDispatcher instance;
        readonly CompositeDisposable bound = new CompositeDisposable();
        readonly Subject<Unit> destroyed = new Subject<Unit>();

        internal static SceneThreadDispatcher Instance
        {
            get
            {
                if (instance == null) instance = new GameObject("SceneThreadDispatcher").AddComponent<SceneThreadDispatcher>();
                return instance;
            }
        }

        internal void Post(Action action) { base.StartCoroutine(MainThreadDispatcher.NextFrame(action)); }

        internal void Bind(IDisposable work) { bound.Add(work); }

        public static new Coroutine StartCoroutine(IEnumerator routine) { return ((MonoBehaviour)Instance).StartCoroutine(routine); }

        public static IObservable<Unit> OnSceneDestroyObservable() { return Instance.destroyed; }

        void OnDestroy()
        {
            if (ReferenceEquals(instance, this)) instance = null;
            bound.Dispose();
            destroyed.OnNext(new Unit());
            destroyed.OnCompleted();
        }
    }
}
