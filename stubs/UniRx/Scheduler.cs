// Stand-in for UniRx's Scheduler: MainThread and the maker's scene-bound SceneThread, both on game frames and scaled game time.
using System;
using System.Collections;
using UnityEngine;

namespace UniRx
{
    public static class Scheduler
    {
        public static readonly IScheduler MainThread = new FrameScheduler(() => MainThreadDispatcher.Instance, MainThreadDispatcher.Post);

        public static readonly IScheduler SceneThread = new FrameScheduler(() => SceneThreadDispatcher.Instance, a => SceneThreadDispatcher.Instance.Post(a));

        sealed class FrameScheduler : IScheduler
        {
            readonly Func<MonoBehaviour> host;
            readonly Action<Action> post;

            public FrameScheduler(Func<MonoBehaviour> host, Action<Action> post)
            {
                this.host = host;
                this.post = post;
            }

            public DateTimeOffset Now { get { return DateTimeOffset.UtcNow; } }

            public IDisposable Schedule(Action action)
            {
                var cancel = new SingleDisposable();
                post(() => { if (!cancel.IsDisposed) action(); });
                return cancel;
            }

            public IDisposable Schedule(TimeSpan dueTime, Action action)
            {
                var cancel = new SingleDisposable();
                host().StartCoroutine(After((float)dueTime.TotalSeconds, cancel, action));
                return cancel;
            }

            static IEnumerator After(float seconds, ICancelable cancel, Action action)
            {
                yield return new WaitForSeconds(seconds);
                if (!cancel.IsDisposed) action();
            }
        }
    }
}
