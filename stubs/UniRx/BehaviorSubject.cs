// Stand-in for UniRx's BehaviorSubject: a Subject that keeps its last value and gives it to each new subscriber.
using System;

namespace UniRx
{
    public sealed class BehaviorSubject<T> : ISubject<T>
    {
        readonly Subject<T> subject = new Subject<T>();
        T value;
        bool stopped;

        public BehaviorSubject(T defaultValue) { value = defaultValue; }

        public T Value { get { return value; } }

        public void OnNext(T v)
        {
            if (stopped) return;
            value = v;
            subject.OnNext(v);
        }

        public void OnError(Exception error) { stopped = true; subject.OnError(error); }

        public void OnCompleted() { stopped = true; subject.OnCompleted(); }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            var d = subject.Subscribe(observer);
            if (!stopped) observer.OnNext(value);
            return d;
        }
    }
}
