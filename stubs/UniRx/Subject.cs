// Stand-in for UniRx's Subject (over System's IObservable/IObserver, as UniRx on .NET 4).
using System;
using System.Collections.Generic;

namespace UniRx
{
    public interface ISubject<TSource, TResult> : IObserver<TSource>, IObservable<TResult>
    {
    }

    public interface ISubject<T> : ISubject<T, T>, IObserver<T>, IObservable<T>
    {
    }

    public class Subject<T> : ISubject<T>
    {
        readonly List<IObserver<T>> observers = new List<IObserver<T>>();
        bool stopped;

        public void OnNext(T value)
        {
            if (stopped) return;
            foreach (var o in observers.ToArray()) o.OnNext(value);
        }

        public void OnError(Exception error)
        {
            if (stopped) return;
            stopped = true;
            foreach (var o in observers.ToArray()) o.OnError(error);
            observers.Clear();
        }

        public void OnCompleted()
        {
            if (stopped) return;
            stopped = true;
            foreach (var o in observers.ToArray()) o.OnCompleted();
            observers.Clear();
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            // A late subscriber here always gets OnCompleted, even after OnError; UniRx's Subject
            // keeps the error and passes it on instead.
            if (stopped)
            {
                observer.OnCompleted();
                return new Unsubscriber(null, null);
            }
            observers.Add(observer);
            return new Unsubscriber(this, observer);
        }

        class Unsubscriber : IDisposable
        {
            Subject<T> parent;
            IObserver<T> observer;

            public Unsubscriber(Subject<T> parent, IObserver<T> observer) { this.parent = parent; this.observer = observer; }

            public void Dispose()
            {
                if (parent != null) parent.observers.Remove(observer);
                parent = null;
            }
        }
    }
}
