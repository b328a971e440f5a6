/*
 * Models a persistent player-owned item that wears down with use, stored in the ASModel repository
 * and paired with a type record returned by GetAttritorType. One-off items count remaining uses in
 * Num, and other items track Durability; items flagged IsDefault are always usable and never
 * consumed. Use decrements and saves, Repair refills from the type record and saves, and Sell
 * credits the current player and then deletes the record. Price, repair cost, description and the
 * three props all derive from the type's values and whichever counter the OneOff mode selects.
 */
using System;
using ActiveStore;
using System.Linq;
using UnityEngine;

public abstract class Attritor<T> : ASModel<T>, IASModel, IAttritor where T : ASModel, IAttritor
{
	protected bool mIsDefault;
	/// <summary>
	/// Only one counter matters per item: mNum when mOneOff is set, mDurability otherwise. Every
	/// pricing, cost and description method branches on that flag.
	/// </summary>
	protected int mDurability;
	protected int mNum;
	protected string mTypeUID;
	protected bool mAttritor;
	protected bool mOneOff;

	public abstract Type GetAttritorTypeType ();
	
	public abstract IAttritorType GetAttritorType ();
	
	protected Attritor () : base () {}
	
	/// <summary>
	/// One-off items gain a full type.Num on top of what is left, so repeated repairs stack. Other
	/// items reset to the type's Durability, so 3 of 10 becomes 10.
	/// </summary>
	public void Repair ()
	{
		IAttritorType type = GetAttritorType ();
		if (OneOff) {
			Num = Num + type.Num;
			Save ();
		} else {
			Durability = type.Durability;
			Save ();
		}
	}
	
	/// <summary>
	/// Logs its inputs, then returns the first record whose TypeUID equals the type's UID, or
	/// default when none matches.
	/// </summary>
	public static T Get (IAttritorType at)
	{
		@_.Log("at:"+ at);
		@_.Log("ASModel<T>.Repository:"+ ASModel<T>.Repository);
		return ASModel<T>.Repository.Where (e => e.TypeUID == at.UID).FirstOrDefault ();
	}
	
	public bool Equipped ()
	{
		// Compares this record's ID with the item the current player holds for this runtime type.
		return Player.CurrentPlayer ().DirectGetCurrent (GetType ()).ID == ID;
	}
	
	public bool CanUse ()
	{
		if (IsDefault)
			return true;
		else if (OneOff) {
			if (Num > 0)
				return true;
			else
				return false;
		} else {
			if (Durability > 0)
				return true;
			else
				return false;
		}
	}
	
	/// <summary>
	/// Default items are never consumed. Otherwise the active counter drops by one and is clamped
	/// at zero, so using an empty item still saves a zero.
	/// </summary>
	public void Use ()
	{
		if (IsDefault)
			return;
		else if (OneOff) {
			Num -= 1;
			if (Num < 0) {
				Num = 0;
				Save ();
			} else
				Save ();
		} else {
			Durability -= 1;
			if (Durability < 0) {
				Durability = 0;
				Save ();
			} else
				Save ();
		}
	}
	
	/// <summary>
	/// Takes half the type's NumCurrency, scales it by (count + 1) / full count, and rounds up;
	/// bucks-priced types are multiplied by 20. For example, Num 4 of 10 at NumCurrency 100 gives
	/// ceil(5/10 * 0.5 * 100) = 25, or 500 in bucks.
	/// </summary>
	public int GetSellPrice ()
	{
		IAttritorType type = GetAttritorType ();
		if (OneOff) {
			if(type.Currrecy.Equals(App.CURRENCY_BUCKS))
				return Mathf.CeilToInt((Num +1)*1f/type.Num * 0.5f * type.NumCurrency * 20f);

			return Mathf.CeilToInt((Num +1)*1f/type.Num * 0.5f * type.NumCurrency);
		}
		else
		{
			if(type.Currrecy.Equals(App.CURRENCY_BUCKS))
				return Mathf.CeilToInt((Durability +1)*1f/type.Durability * 0.5f * type.NumCurrency * 20f);
			
			return Mathf.CeilToInt((Durability +1)*1f/type.Durability * 0.5f * type.NumCurrency);
		}
	}
	
	/// <summary>
	/// Credits the current player's coins with the same amount GetSellPrice computes, then deletes
	/// this record, so the object should not be used afterwards.
	/// </summary>
	public void Sell ()
	{
		IAttritorType type = GetAttritorType ();
		if (OneOff) {
			if(type.Currrecy.Equals(App.CURRENCY_BUCKS))
			   Player.CurrentPlayer().ChangeCoins(Mathf.CeilToInt((Num +1)*1f/type.Num * 0.5f * type.NumCurrency * 20f));
			else
				Player.CurrentPlayer().ChangeCoins(Mathf.CeilToInt((Num +1)*1f/type.Num * 0.5f * type.NumCurrency));

			
		}
		else
		{
			if(type.Currrecy.Equals(App.CURRENCY_BUCKS))
				Player.CurrentPlayer().ChangeCoins(Mathf.CeilToInt((Durability +1)*1f/type.Durability * 0.5f * type.NumCurrency * 20f));
			else
				Player.CurrentPlayer().ChangeCoins(Mathf.CeilToInt((Durability +1)*1f/type.Durability * 0.5f * type.NumCurrency));
			
		}
		Delete ();
	}
	
	public string GetDescription ()
	{
		IAttritorType type = GetAttritorType ();
		if (OneOff) {
			return type.GetDescription (mNum);
		} else {
			return type.GetDescription (mDurability);
		}
	}
	
	/// <summary>
	/// One-off items always count as full; other items are full only when durability equals the
	/// type's maximum.
	/// </summary>
	public bool Fulled ()
	{
		if (OneOff) {
			return true;
		} else {
			return Durability == GetAttritorType ().Durability;
		}
	}
	
	public U GetAttritorType<U> () where U : IAttritorType
	{
		return (U)(GetAttritorType ());
	}
	
	/// <summary>
	/// Cost is the missing units times type.RepairCost; for example, durability 7 of 10 at cost 5
	/// gives 15.
	/// </summary>
	public int GetRepairCost ()
	{
		IAttritorType type = GetAttritorType ();
		if (OneOff) {
			return (type.Num - Num) * type.RepairCost;
		} else {
			return (type.Durability - Durability) * type.RepairCost;
		}
	}
	
	/// <summary>
	/// SingleOrDefault throws if more than one record is flagged as default, and returns default
	/// when none is.
	/// </summary>
	public static T GetDefault ()
	{
		return ASModel<T>.Repository.Where (e => e.IsDefault == true).SingleOrDefault ();
	}
	
	public bool IsDefault {
		get {
			return mIsDefault;
		}
		set {
			mIsDefault = value;
		}
	}
	
	public int Durability {
		get {
			return mDurability;
		}
		set {
			mDurability = value;
		}
	}

	public int Num {
		get {
			return mNum;
		}
		set {
			mNum = value;
		}
	}

	public string TypeUID {
		get {
			return mTypeUID;
		}
		set {
			mTypeUID = value;
		}
	}

	public bool OneOff {
		get {
			return mOneOff;
		}
		set {
			mOneOff = value;
		}
	}

	public string TypePropID { get; set; }

	/// <summary>
	/// GetProp1 through GetProp3 pass the active counter to the type's matching formatter, just as
	/// GetDescription does.
	/// </summary>
	public string GetProp1 ()
	{
		IAttritorType type = GetAttritorType ();
		if (OneOff) {
			return type.GetProp1(mNum);
		} else {
			return type.GetProp1(mDurability);
		}
	}
	
	public string GetProp2 ()
	{
		IAttritorType type = GetAttritorType ();
		if (OneOff) {
			return type.GetProp2(mNum);
		} else {
			return type.GetProp2(mDurability);
		}
	}
	public string GetProp3 ()
	{
		IAttritorType type = GetAttritorType ();
		if (OneOff) {
			return type.GetProp3(mNum);
		} else {
			return type.GetProp3(mDurability);
		}
	}
}
