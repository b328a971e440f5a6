// Stand-in for UniRx's disposables, CancellationToken and Unit.
using System;
using System.Collections.Generic;

namespace UniRx
{
    public struct Unit
    {
    }

    public struct CancellationToken
    {
        readonly ICancelable source;

        public CancellationToken(ICancelable source) { this.source = source; }

        public bool IsCancellationRequested { get { return source != null && source.IsDisposed; } }
    }

    public sealed class CompositeDisposable : IDisposable
    {
        readonly List<IDisposable> items = new List<IDisposable>();
        bool disposed;

        /// <summary>
        /// Null is not checked: it fails at Dispose (or at once if disposed), where UniRx's Add
        /// throws ArgumentNullException.
        /// </summary>
        public void Add(IDisposable item)
        {
            if (disposed) item.Dispose();
            else items.Add(item);
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            foreach (var d in items) d.Dispose();
            items.Clear();
        }
    }

    // A cancel flag that also disposes the one subscription set on it, even when set after disposal.
    sealed class SingleDisposable : ICancelable
    {
        IDisposable inner;

        public bool IsDisposed { get; private set; }

        public void Set(IDisposable d)
        {
            if (IsDisposed) d.Dispose();
            else inner = d;
        }

        public void Dispose()
        {
            if (IsDisposed) return;
            IsDisposed = true;
            if (inner != null) inner.Dispose();
        }
    }
}
