/*
 * Core reactive contracts for UniRx: schedulers that run actions now or after a delay, progress
 * reporting, disposables that report disposal, connectable observables and event sender/argument
 * pairs, plus enums for notification kinds and counter changes.
 */
using System;
using System.Collections.Generic;

namespace UniRx
{
    public interface IScheduler
    {
        DateTimeOffset Now { get; }

        /// <summary>
        /// Returns an IDisposable handle for the scheduled action.
        /// </summary>
        IDisposable Schedule(Action action);

        IDisposable Schedule(TimeSpan dueTime, Action action);
    }

    public interface IProgress<T>
    {
        void Report(T value);
    }

    public interface ICancelable : IDisposable
    {
        bool IsDisposed { get; }
    }

    /// <summary>
    /// Builds on the System IObservable&lt;T&gt;; Connect returns an IDisposable handle for the
    /// connection.
    /// </summary>
    public interface IConnectableObservable<T> : IObservable<T>
    {
        IDisposable Connect();
    }

    public interface IEventPattern<TSender, TEventArgs>
    {
        TSender Sender { get; }
        TEventArgs EventArgs { get; }
    }

    public enum CountChangedStatus
    {
        Increment,
        Decrement,
        Empty,
        Max
    }

    public enum NotificationKind
    {
        OnNext,
        OnError,
        OnCompleted
    }

    // Custom comparer can implements this
    public interface IStructuralComparable
    {
        /// <summary>
        /// The IComparer parameter lets the caller decide how elements compare.
        /// </summary>
        int CompareTo(object other, System.Collections.IComparer comparer);
    }

    internal interface ITuple
    {
        // for avoid (Generated)Tuple<T1>...
        string ToString();
    }
}
