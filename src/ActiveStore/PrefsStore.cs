/*
 * Persists models of type T in PlayerPrefs as one JSON string per model under TypeName@ID, plus a
 * TypeName@count key set to the repository's highest ID plus one. Loading walks IDs from 0 up to
 * count - 1.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using JsonDoodle;

namespace ActiveStore {
    public class PrefsStore<T> : IStore<T> where T : ASModel
    {
        public void Save() {
			ASModel<T>.GetAll().ForEach(
                e => Save(e)
            );
		}

		public void Update() {
			ASModel<T>.Repository.Clear ();
			int count = PlayerPrefs.GetInt (typeof(T).Name + "@count");
            for (var i = 0 ; i < count ; i++) {
				string key = typeof(T).Name + "@" + i;

				// Deleted IDs leave no key: with IDs 0 and 2 stored and count 3, ID 1 is skipped.
				if(PlayerPrefs.HasKey(key) == false){
                    continue;
                }

                T t = System.Activator.CreateInstance<T>();
                t.ID = i;
                Update(ref t);
				ASModel<T>.Repository.Add (t);
            }
        }

		public void Save(T t)
		{
            int id = (int)t.ID;
            string str = JsonConverter.Serialize(t);
            PlayerPrefs.SetString(typeof(T).Name + "@" + id, str);

			PlayerPrefs.SetInt (typeof(T).Name+"@count", (int)ASModel<T>.Repository.Select (e => e.ID).Max()+1);
		}

		public void Update(ref T t)
		{
			int id = (int)t.ID;
			string str = PlayerPrefs.GetString(typeof(T).Name + "@" + id);
            t = JsonConverter.Deserialize <T> (str);
		}

		public void Delete(T t){
			PlayerPrefs.DeleteKey (typeof(T).Name + "@" + t.ID);
			// The model has already left the repository, so deleting the highest ID shrinks the
			// count: deleting 2 of 0, 1, 2 leaves count 2.
			int count = ASModel<T>.Repository.Count == 0 ? 0 : (int)ASModel<T>.Repository.Select (e => e.ID).Max()+1;
			PlayerPrefs.SetInt (typeof(T).Name+"@count", count);
		}
		public void Delete(){
			ASModel<T>.GetAll ().ForEach (
				e => Delete (e)
			);
			PlayerPrefs.DeleteKey (typeof(T).Name + "@count");
		}
	}
}
