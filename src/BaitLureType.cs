using System;
using System.Linq;

/// <summary>
/// Bait and lure stats, sold in packs of Num and used up one per cast. Traget lists the grade
/// letters it catches (e.g. "D,E"); Attraction adds to the catch's weight. Slot 1 is attraction,
/// slot 2 the target grades and slot 3 the quantity.
/// </summary>
public class BaitLureType : AttritorType<BaitLureType>
{
	public string Traget { get; set; }
	public float Attraction { get; set; }

	public override string GetDescription ()
	{
		return GetDescription (-1);
	}

	public override string GetDescription (int num)
	{
		return GetProp1 () + "\n" + GetProp2 () + "\n" + GetProp3 (num);
	}

	public override Type GetInstanceType ()
	{
		return typeof(BaitLure);
	}

	public override bool OneOff ()
	{
		return true;
	}

	public override bool Haved ()
	{
		return BaitLure.Repository.Any (e => e.TypeUID == UID);
	}

	public override bool Equipped ()
	{
		return Player.CurrentPlayer ().GetCurrent<BaitLure> ().TypeUID == UID;
	}

	public override string GetProp1 (int num = -1)
	{
		return "Attraction: " + Attraction;
	}

	public override string GetProp2 (int num = -1)
	{
		return "Target: " + Traget;
	}

	/// <summary>
	/// A negative num, the default, shows the stored Num. A default bait shows "Infinite".
	/// </summary>
	public override string GetProp3 (int num = -1)
	{
		if (IsDefault)
			return "Quantity: Infinite";
		return "Quantity: " + (num < 0 ? Num : num);
	}

	public override bool IsShowDiff1 ()
	{
		return true;
	}

	public override bool IsShowDiff2 ()
	{
		return false;
	}

	public override bool IsShowDiff3 ()
	{
		return false;
	}

	/// <summary>
	/// 1 means more attraction than the equipped bait, -1 less, 0 the same type or value.
	/// </summary>
	public override int GetArrow1Dirct ()
	{
		BaitLureType current = Player.CurrentPlayer ().GetCurrent<BaitLure> ().GetAttritorType<BaitLureType> ();
		if (current.ID == this.ID)
			return 0;
		return Math.Sign (this.Attraction - current.Attraction);
	}

	public override int GetArrow2Dirct ()
	{
		return 0;
	}

	public override int GetArrow3Dirct ()
	{
		return 0;
	}

	public override string GetDiff1 ()
	{
		BaitLureType current = Player.CurrentPlayer ().GetCurrent<BaitLure> ().GetAttritorType<BaitLureType> ();
		if (current.ID == this.ID || this.Attraction == current.Attraction)
			return string.Empty;
		return Math.Abs (this.Attraction - current.Attraction).ToString ("0.00");
	}

	public override string GetDiff2 ()
	{
		return string.Empty;
	}

	public override string GetDiff3 ()
	{
		return string.Empty;
	}
}
