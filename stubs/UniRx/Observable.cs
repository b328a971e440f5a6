// Stand-in for UniRx's Observable: the factories and operators the game calls, over System's IObservable/IObserver.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace UniRx
{
    sealed class AnonymousObservable<T> : IObservable<T>
    {
        readonly Func<IObserver<T>, IDisposable> subscribe;

        public AnonymousObservable(Func<IObserver<T>, IDisposable> subscribe) { this.subscribe = subscribe; }

        public IDisposable Subscribe(IObserver<T> observer) { return subscribe(observer); }
    }

    sealed class AnonymousObserver<T> : IObserver<T>
    {
        readonly Action<T> onNext;
        readonly Action<Exception> onError;
        readonly Action onCompleted;

        public AnonymousObserver(Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            this.onNext = onNext;
            this.onError = onError;
            this.onCompleted = onCompleted;
        }

        public void OnNext(T value) { onNext(value); }
        public void OnError(Exception error) { onError(error); }
        public void OnCompleted() { onCompleted(); }
    }

    public static class Observable
    {
        static IObservable<T> Create<T>(Func<IObserver<T>, IDisposable> subscribe) { return new AnonymousObservable<T>(subscribe); }

        // Each notification goes through `post`; none is delivered once `gate` is disposed.
        static IObserver<T> Gated<T>(IObserver<T> o, ICancelable gate, Action<Action> post)
        {
            return new AnonymousObserver<T>(
                x => post(() => { if (!gate.IsDisposed) o.OnNext(x); }),
                e => post(() => { if (!gate.IsDisposed) o.OnError(e); }),
                () => post(() => { if (!gate.IsDisposed) o.OnCompleted(); }));
        }

        public static IObservable<T> Return<T>(T value)
        {
            return Create<T>(o => { o.OnNext(value); o.OnCompleted(); return new SingleDisposable(); });
        }

        public static IObservable<T> ToObservable<T>(this IEnumerable<T> source)
        {
            return Create<T>(o =>
            {
                foreach (var x in source) o.OnNext(x);
                o.OnCompleted();
                return new SingleDisposable();
            });
        }

        public static IObservable<long> Timer(TimeSpan dueTime) { return Timer(dueTime, Scheduler.MainThread); }

        public static IObservable<long> Timer(TimeSpan dueTime, IScheduler scheduler)
        {
            return Create<long>(o => scheduler.Schedule(dueTime, () => { o.OnNext(0); o.OnCompleted(); }));
        }

        public static IObservable<long> Interval(TimeSpan period) { return Interval(period, Scheduler.MainThread); }

        public static IObservable<long> Interval(TimeSpan period, IScheduler scheduler)
        {
            return Create<long>(o =>
            {
                var cancel = new SingleDisposable();
                long n = 0;
                Action tick = null;
                tick = () =>
                {
                    if (cancel.IsDisposed) return;
                    o.OnNext(n++);
                    scheduler.Schedule(period, tick);
                };
                scheduler.Schedule(period, tick);
                return cancel;
            });
        }

        public static IObservable<T> FromCoroutine<T>(Func<IObserver<T>, CancellationToken, IEnumerator> coroutine)
        {
            return Create<T>(o =>
            {
                var cancel = new SingleDisposable();
                MainThreadDispatcher.StartCoroutine(coroutine(Gated(o, cancel, a => a()), new CancellationToken(cancel)));
                return cancel;
            });
        }

        public static IObservable<long> EveryUpdate()
        {
            return FromCoroutine<long>((o, token) => EveryFrame(o, token));
        }

        static IEnumerator EveryFrame(IObserver<long> o, CancellationToken token)
        {
            long n = 0;
            while (true)
            {
                yield return null;
                if (token.IsCancellationRequested) yield break;
                o.OnNext(n++);
            }
        }

        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            // An exception from the predicate escapes into the source's OnNext here; UniRx's Where
            // catches it, passes it to OnError and ends the subscription.
            return Create<T>(o => source.Subscribe(new AnonymousObserver<T>(x => { if (predicate(x)) o.OnNext(x); }, o.OnError, o.OnCompleted)));
        }

        public static IObservable<TR> Select<T, TR>(this IObservable<T> source, Func<T, TR> selector)
        {
            // As in Where, a throwing selector is not routed to OnError as it is in UniRx.
            return Create<TR>(o => source.Subscribe(new AnonymousObserver<T>(x => o.OnNext(selector(x)), o.OnError, o.OnCompleted)));
        }

        public static IObservable<T> DistinctUntilChanged<T>(this IObservable<T> source)
        {
            return Create<T>(o =>
            {
                bool hasLast = false;
                T last = default(T);
                return source.Subscribe(new AnonymousObserver<T>(x =>
                {
                    if (hasLast && EqualityComparer<T>.Default.Equals(last, x)) return;
                    hasLast = true;
                    last = x;
                    o.OnNext(x);
                }, o.OnError, o.OnCompleted));
            });
        }

        public static IObservable<T> Take<T>(this IObservable<T> source, int count)
        {
            return Create<T>(o =>
            {
                var sub = new SingleDisposable();
                int left = count;
                // A negative count completes at once here; UniRx's Take throws
                // ArgumentOutOfRangeException for it.
                if (left <= 0) { o.OnCompleted(); return sub; }
                sub.Set(source.Subscribe(new AnonymousObserver<T>(x =>
                {
                    if (left <= 0) return;
                    left--;
                    o.OnNext(x);
                    if (left == 0) { o.OnCompleted(); sub.Dispose(); }
                }, o.OnError, () => { if (left > 0) { left = 0; o.OnCompleted(); } })));
                return sub;
            });
        }

        public static IObservable<T> TakeWhile<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            return Create<T>(o =>
            {
                var sub = new SingleDisposable();
                bool done = false;
                sub.Set(source.Subscribe(new AnonymousObserver<T>(x =>
                {
                    if (done) return;
                    if (predicate(x)) { o.OnNext(x); return; }
                    done = true;
                    o.OnCompleted();
                    sub.Dispose();
                }, o.OnError, () => { if (!done) { done = true; o.OnCompleted(); } })));
                return sub;
            });
        }

        public static IObservable<TR> Zip<TL, TRt, TR>(this IObservable<TL> left, IObservable<TRt> right, Func<TL, TRt, TR> selector)
        {
            return Create<TR>(o =>
            {
                var lq = new Queue<TL>();
                var rq = new Queue<TRt>();
                bool lDone = false, rDone = false, done = false;
                var subs = new CompositeDisposable();
                Action drain = () =>
                {
                    while (!done && lq.Count > 0 && rq.Count > 0) o.OnNext(selector(lq.Dequeue(), rq.Dequeue()));
                    if (done || !(lDone && lq.Count == 0 || rDone && rq.Count == 0)) return;
                    done = true;
                    o.OnCompleted();
                    subs.Dispose();
                };
                subs.Add(left.Subscribe(new AnonymousObserver<TL>(x => { lq.Enqueue(x); drain(); }, o.OnError, () => { lDone = true; drain(); })));
                subs.Add(right.Subscribe(new AnonymousObserver<TRt>(x => { rq.Enqueue(x); drain(); }, o.OnError, () => { rDone = true; drain(); })));
                return subs;
            });
        }

        public static IObservable<T> Delay<T>(this IObservable<T> source, TimeSpan dueTime, IScheduler scheduler)
        {
            return Create<T>(o =>
            {
                var gate = new SingleDisposable();
                gate.Set(source.Subscribe(Gated(o, gate, a => scheduler.Schedule(dueTime, a))));
                return gate;
            });
        }

        public static IObservable<T> DelayFrame<T>(this IObservable<T> source, int frameCount)
        {
            // A negative frameCount delivers at once here, as zero does; UniRx's DelayFrame throws
            // ArgumentOutOfRangeException for it.
            return Create<T>(o =>
            {
                var gate = new SingleDisposable();
                gate.Set(source.Subscribe(Gated(o, gate, a => MainThreadDispatcher.StartCoroutine(AfterFrames(frameCount, a)))));
                return gate;
            });
        }

        static IEnumerator AfterFrames(int frames, Action action)
        {
            for (int i = 0; i < frames; i++) yield return null;
            action();
        }

        public static IObservable<T> ObserveOnMainThread<T>(this IObservable<T> source)
        {
            return Create<T>(o =>
            {
                var gate = new SingleDisposable();
                gate.Set(source.Subscribe(Gated(o, gate, MainThreadDispatcher.Post)));
                return gate;
            });
        }

        // Delivered on a later frame by the scene's dispatcher; the subscription ends when that scene unloads.
        public static IObservable<T> ObserveOnSceneThread<T>(this IObservable<T> source)
        {
            return Create<T>(o =>
            {
                var scene = SceneThreadDispatcher.Instance;
                var gate = new SingleDisposable();
                scene.Bind(gate);
                gate.Set(source.Subscribe(Gated(o, gate, scene.Post)));
                return gate;
            });
        }

        // Subscribes on a later frame by the scene's dispatcher; the subscription ends when that scene unloads.
        public static IObservable<T> SubscribeOnSceneThread<T>(this IObservable<T> source)
        {
            return Create<T>(o =>
            {
                var scene = SceneThreadDispatcher.Instance;
                var gate = new SingleDisposable();
                scene.Bind(gate);
                scene.Post(() => { if (!gate.IsDisposed) gate.Set(source.Subscribe(o)); });
                return gate;
            });
        }
    }

    public static class ObservableExtensions
    {
        static void Throw(Exception e) { ExceptionDispatchInfo.Capture(e).Throw(); }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new AnonymousObserver<T>(onNext, Throw, () => { }));
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action onCompleted)
        {
            return source.Subscribe(new AnonymousObserver<T>(onNext, Throw, onCompleted));
        }
    }
}
