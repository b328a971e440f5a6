using UnityEngine;
using UniRx;

namespace ActiveStore
{
    /// <summary>
    /// T is constrained to the class ASModel, not to the IASModel interface.
    /// </summary>
    public interface IStore<T> where T : ASModel
    {
        void Save();

        void Save(T t);

        void Update();

        void Update(ref T t);

        void Delete();

        void Delete(T t);
    }


    public interface IASModel
    {
        long ID { get; set; }

        void Save();

        void Delete();

        void Update();

    }


}
