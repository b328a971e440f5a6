/*
 * Gives each model type T a static repository and persistent store, separate for every closed type
 * because they are static fields of a generic class, plus a per-instance subject for change
 * events. Save places the model in the repository, writes it through the store, then notifies the
 * model's own subscribers and the repository's observer; Delete and Update also go through the
 * store.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using JsonDoodle;

namespace ActiveStore
{
	using System;
	using UniRx;

	/// <summary>
	/// The generic base class.
	/// </summary>
	abstract public class ASModel<T> : ASModel, IObservable<T>, IObserver<T>, ISubject<T>, ISubject<T, T> where T : ASModel
	{
		#region // SDP

		protected ISubject<T>    subject;

		#endregion

		#region // CTOR

		public ASModel()
		{
			subject = new Subject<T>();
		}

		#endregion

		#region // CUSTOM FIELDS

		protected static IStore<T> store = new PrefsStore<T> ();

		private static ASRepository<T> repository = new ASRepository<T> ();

		#endregion

		#region // STATIC PROPERTIES

		public static ASRepository<T> Repository {

			get {
				return repository;
			}
			set {
				repository = value;
			}
		}
		#endregion

		#region // SDP

		public IDisposable Subscribe(IObserver<T> observer)
		{
			return subject.Subscribe(observer);
		}

		public IObservable<T> AsObservable()
		{
			return subject;
		}

		public void OnCompleted()
		{
			subject.OnCompleted();
		}

		public void OnError(Exception error)
		{
			subject.OnError(error);
        }

		#endregion

		#region // INTERFACE IObserver<T>

		public void OnNext(T value){
			subject.OnNext(value);
		}

		#endregion
		#region // IMPLEMANTATION ASModel

		public override void Save()
		{
			// A negative ID marks an unsaved model; genId gives 0 for an empty repository, else
			// the highest ID plus one, so IDs 0, 1, 4 give 5.
			if (ID < 0) {
				ID = genId ();
				Repository.Add(this as T);
			}
			else {
				//まず、最初の配列を検索している
                T old = Repository.Where (e => e.ID == ID).FirstOrDefault();

				// T型のリスト
				List<T> all = Repository.ToList();
				// The index comes from enumeration order and is reused as the repository index; -1
				// means no record with this ID is present.
				int index = all.IndexOf(old);
				//レコードを入れて欲しい位置に、このモデルのレコードを代入している
				if (index < 0) {
					// Saved again after Delete: it goes back into the repository.
					Repository.Add(this as T);
				} else {
					Repository[index] = this as T;
				}
			}

			// The store runs after the repository change because the store's count key is derived
			// from the repository's highest ID.
			store.Save(this as T);
			OnNext (this as T);

			repository.AsObserver().OnNext(repository.ToList());
		}

		public override void Delete()
		{
			Repository.Remove(this as T);
			store.Delete(this as T);

			repository.AsObserver().OnNext(repository.ToList());

		}

		public override void Update()
		{
			T tmodel = this as T;
			store.Update(ref tmodel);
			OnNext (this as T);
		}

		public static T FindById (long id)
        {
            // SingleOrDefault gives null when no model has the ID and throws if several do.
            return Repository.Where (e => e.ID == id).SingleOrDefault ();
		}

		public static void  UpdateAll()
		{
			store.Update();
		}

		public static List<T> GetAll()
		{
            return Repository.OrderBy(e => e.ID).ToList();

		}

		private long genId(){
			if(Repository.Count == 0){//一番最初のIDが0になるよ
				return 0;//0を返しますよ
			}
			return Repository.Select(e => e.ID).Max() + 1;
		}

		#endregion


	}

}
