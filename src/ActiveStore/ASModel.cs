/*
 * Holds the ID that every model carries and declares the save, delete and update operations that
 * the generic subclass implements. The static Direct methods let code that holds only a runtime
 * System.Type reach the static members of ASModel<T>. They build the closed generic type through
 * reflection and invoke the public static method of that name.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

namespace ActiveStore
{
	using UniRx;

	/// <summary>
	/// The non-generic base class with a non-type-dependent static member
	/// </summary>
	abstract public class ASModel : IASModel
    {
		#region // SDP

		/// <summary>
		/// -1 marks a model not yet saved; ASModel&lt;T&gt;.Save treats any negative ID that way
		/// and assigns a fresh one.
		/// </summary>
		private long id = -1;

		#endregion

		#region // CTOR

		protected ASModel()
		{

		}

		#endregion

		#region // STATIC METHODS

		public static IASModel DirectFindById(
			System.Type type,
			long id
		){
            System.Type genericModel = typeof(ASModel<>);
            System.Type[] types = { type };
            // The type must derive from ASModel to satisfy the constraint of ASModel<T>, otherwise
            // MakeGenericType throws.
            System.Type modelType = genericModel.MakeGenericType(types);

			MethodInfo findById = modelType.GetMethod("FindById",BindingFlags.Static | BindingFlags.Public);
			// The method is static, so the target is null; the result is null when no model has
			// the ID.
			return findById.Invoke(null, new object[]{ id }) as IASModel;

		}
        public static System.Collections.IList DirectGetAll(
            System.Type type
        ){
            System.Type genericModel = typeof(ASModel<>);
			System.Type[] types = { type };
			System.Type modelType = genericModel.MakeGenericType(types);

            MethodInfo getAll = modelType.GetMethod("GetAll",BindingFlags.Static | BindingFlags.Public);
			return getAll.Invoke(null, null) as System.Collections.IList;
		}
        public static void DirectUpdateAll(
			System.Type type
		){
			System.Type genericModel = typeof(ASModel<>);
			System.Type[] types = { type };
			System.Type modelType = genericModel.MakeGenericType(types);

			MethodInfo updateAll = modelType.GetMethod("UpdateAll", BindingFlags.Static | BindingFlags.Public);
			updateAll.Invoke (null, null);

		}

		#endregion
		#region // LOCAL METHODS

		public long ID {
			get {
				return id;
			}
			set {
				id = value;
			}
		}

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents the current <see cref="ActiveStore.ASModel"/>.
		/// </summary>
		/// <returns>An <see cref="System.String"/> that represents the current <see cref="ActiveStore.ASModel"/>.</returns>
		public override string ToString()
		{
			return string.Format("[ID={0}]", ID);
		}

		#endregion

		#region // LOCAL METHODS

		abstract public void Save();
		abstract public void Delete();
		abstract public void Update();

		#endregion
	}
}
