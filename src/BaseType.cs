/*
 * Base for persistent type records identified by a string UID and an integer No, with static
 * lookups over the ASModel repository of the concrete type T; Name, ObjectType and Order are plain
 * stored values.
 */
using System;
using ActiveStore;
using System.Linq;

public abstract class BaseType<T> : ASModel<T>, IASModel, IBaseType where T : ASModel, IBaseType
{
	protected string mUID;
	protected string mName;
	protected string mObjectType;
	protected int mNo;
	protected int mOrder;
	
	protected BaseType () : base () {}
	
	/// <summary>
	/// Returns the first match, so duplicate UIDs do not throw; returns default when none matches.
	/// </summary>
	public static T FindByUID (string UID)
	{
		return ASModel<T>.Repository.Where (e => e.UID == UID).FirstOrDefault ();
	}
	
	/// <summary>
	/// Unlike FindByUID, SingleOrDefault throws when two records share the same No.
	/// </summary>
	public static T FindByNo (int No)
	{
		return ASModel<T>.Repository.Where (e => e.No == No).SingleOrDefault ();
	}

	public string Name {
		get {
			return mName;
		}
		set {
			mName = value;
		}
	}
	
	public int No {
		get {
			return mNo;
		}
		set {
			mNo = value;
		}
	}
	
	public string ObjectType {
		get {
			return mObjectType;
		}
		set {
			mObjectType = value;
		}
	}
	
	public int Order {
		get {
			return mOrder;
		}
		set {
			mOrder = value;
		}
	}
	
	public string UID {
		get {
			return mUID;
		}
		set {
			mUID = value;
		}
	}
	
	/// <summary>
	/// The base model's string is appended after these fields.
	/// </summary>
	public override string ToString ()
	{
		return String.Format ("[Name={0}, No={1}, ObjectType={2}, Order={3}, UID={4}]{5}",
			Name, No, ObjectType, Order, UID, base.ToString ());
	}
}
