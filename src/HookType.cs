/*
 * Turns hook type stats into display text and compares them with the equipped hook. Descriptions
 * join a skill power line with GetProp2's durability line. Only the first stat shows a difference,
 * and its arrow and amount both read the current player's hook type on each call.
 */
using System;
using System.Linq;

/// <summary>
/// Hook stats. Slot 1 is skill power and slot 2 is durability. Only skill power is compared
/// against the equipped hook.
/// </summary>
public class HookType : AttritorType<HookType>
{
	public float SkillPower { get; set; }

	public override string GetDescription ()
	{
		// A num of -1 makes the durability part show only the maximum.
		return GetDescription (-1);
	}

	public override string GetDescription (int num)
	{
		return "Skill Power: " + SkillPower + "\n" + GetProp2 (num);
	}

	public override Type GetInstanceType ()
	{
		return typeof(Hook);
	}

	public override bool OneOff ()
	{
		return false;
	}

	public override bool Haved ()
	{
		return Hook.Repository.Any (e => e.TypeUID == UID);
	}

	public override bool Equipped ()
	{
		return Player.CurrentPlayer ().GetCurrent<Hook> ().TypeUID == UID;
	}

	public override string GetProp1 (int num = -1)
	{
		return "Skill Power: " + SkillPower;
	}

	/// <summary>
	/// Default hooks show Infinite whatever num is. A negative num shows only the maximum;
	/// otherwise num is shown over the maximum, so num 3 and Durability 10 give "Durability: 3/10".
	/// </summary>
	public override string GetProp2 (int num = -1)
	{
		if (IsDefault)
			return "Durability: Infinite";
		if (num < 0)
			return "Durability: " + Durability;
		return "Durability: " + num + "/" + Durability;
	}

	public override string GetProp3 (int num = -1)
	{
		return string.Empty;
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
	/// 1 means more skill power than the equipped hook, -1 less, 0 the same type or value.
	/// </summary>
	public override int GetArrow1Dirct ()
	{
		HookType current = Player.CurrentPlayer ().GetCurrent<Hook> ().GetAttritorType<HookType> ();
		if (current.ID == this.ID)
			return 0;
		return Math.Sign (this.SkillPower - current.SkillPower);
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
		HookType current = Player.CurrentPlayer ().GetCurrent<Hook> ().GetAttritorType<HookType> ();
		// Equal skill power also gives an empty string. Otherwise the gap is shown to one decimal,
		// so 2.5 against 1 gives "1.5".
		if (current.ID == this.ID || this.SkillPower == current.SkillPower)
			return string.Empty;
		return Math.Abs (this.SkillPower - current.SkillPower).ToString ("0.0");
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
