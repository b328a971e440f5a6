using UnityEngine;

namespace ActiveStore
{
	/// <summary>
	/// IStore this interface has some methods...
	/// </summary>
	public interface IStore<T> where T : ASModel
    {
		/// <summary>
		/// The overloads without parameters act on all models of T. The others act on one model.
		/// </summary>
		void Save();
		void Update();

		void Save(T t);
		void Update(ref T t);
		void Delete(T t);
		void Delete();

	}

    public interface IASModel
    {
        long ID { get; set; }

        void Save();

        void Delete();

        void Update();

    }
}
