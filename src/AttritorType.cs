/*
 * Subclasses supply the stat texts, comparison arrows and owned-item class, and Bought turns a
 * purchase into a saved item. It reuses the first stored item whose TypeUID matches this UID;
 * otherwise it creates one that copies PropID, OneOff, Num and Durability from the type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ActiveStore;

/// <summary>
/// A tackle catalogue entry. Buying it gives the player one owned item (GetInstanceType) holding
/// this type's UID; buying again refills or repairs that item.
/// </summary>
public abstract class AttritorType<T> : PropType<T>, IAttritorType where T : ASModel, IAttritorType
{
	public bool IsDefault { get; set; }
	public string RepairCurrency { get; set; }
	public int RepairCost { get; set; }
	public int Durability { get; set; }

	public abstract override string GetDescription ();
	public abstract string GetDescription (int num);
	public abstract Type GetInstanceType ();
	public abstract bool OneOff ();
	public abstract bool Haved ();
	public abstract bool Equipped ();
	public abstract string GetProp1 (int num = -1);
	public abstract string GetProp2 (int num = -1);
	public abstract string GetProp3 (int num = -1);
	public abstract bool IsShowDiff1 ();
	public abstract bool IsShowDiff2 ();
	public abstract bool IsShowDiff3 ();
	public abstract int GetArrow1Dirct ();
	public abstract int GetArrow2Dirct ();
	public abstract int GetArrow3Dirct ();
	public abstract string GetDiff1 ();
	public abstract string GetDiff2 ();
	public abstract string GetDiff3 ();

	public IAttritor Bought ()
	{
		// Every stored item of GetInstanceType must implement IAttritor, or Cast throws
		// InvalidCastException.
		IAttritor a = ASModel.DirectGetAll (GetInstanceType ()).Cast<IAttritor> ().FirstOrDefault (e => e.TypeUID == UID);
		if (a != null) {
			a.Repair ();
			return a;
		}
		// Activator.CreateInstance needs a public parameterless constructor on the instance type.
		a = (IAttritor)Activator.CreateInstance (GetInstanceType ());
		a.TypeUID = UID;
		a.TypePropID = PropID;
		a.OneOff = OneOff ();
		a.Num = Num;
		a.Durability = Durability;
		a.Save ();
		return a;
	}

	public static List<T> GetAllWithoutDefault ()
	{
		// Starter types (IsDefault) are left out, and the rest are sorted by Order.
		return Repository.Where (e => !e.IsDefault).OrderBy (e => e.Order).ToList ();
	}
}
