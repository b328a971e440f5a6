using System.Collections.Generic;

namespace ActiveStore
{
	using System;
	using UniRx;

	/// <summary>
	/// The models of T in memory. AsObserver and AsObservable are the same subject, so a snapshot
	/// pushed by Save or Delete reaches every subscriber.
	/// </summary>
	public class ASRepository<T> : List<T> where T : ASModel
	{
		readonly Subject<List<T>> subject = new Subject<List<T>>();

		public IObserver<List<T>> AsObserver()
		{
			return subject;
		}

		public IObservable<List<T>> AsObservable()
		{
			return subject;
		}
	}
}
