using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace ActiveStore
{
	using UniRx;

	/// <summary>
	/// The static class declaring the static method(s).
	/// </summary>
	public static class ASRepository
	{
		#region // SDP

		/// <summary>
		/// Holds each registered type once. Update reloads them in registration order.
		/// </summary>
		static IList<System.Type> types = new List<System.Type>();

		#endregion

		#region // STATIC METHODS

		public static void Register<T>() where T:ASModel
		{
			Register(typeof(T));
		}

		/// <summary>
		/// T型を登録します。
		/// </summary>
		/// <param name="type">Type.</param>
		public static void Register(System.Type type)
		{
			//配列の中に条件が見つからないとき(!は条件を否定する物)
			if(!types.Contains(type))
            {
				// T型を追加していきます
				types.Add(type);
			}
		}

		/// <summary>
		/// Reloads every registered model type from its store.
		/// </summary>
		public static void Update()
		{
			// Each type must derive from ASModel, or DirectUpdateAll throws. The list is copied
			// before it is iterated.
			types.ToList().ForEach(
				e => ASModel.DirectUpdateAll(e)
			);
		}

		#endregion
	}
}
