using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A fish species. Grade is "N_X" with the letter X (A-E) after the underscore; Places is a comma
/// list of scene UIDs; RecLure is the PropID of the recommended bait. MaxWeight, Catched and IsNew
/// (caught but not yet seen in the fish book) change in play.
/// </summary>
public class FishType : BaseType<FishType>, ICanBaited
{
	public float Probability { get; set; }
	public string Grade { get; set; }
	public float Weight { get; set; }
	public float Strength { get; set; }
	public string RecLure { get; set; }
	public string Places { get; set; }
	public int Coins { get; set; }
	public int XP { get; set; }
	public float VisualSize { get; set; }
	public bool CanJump { get; set; }
	public string CatchedAnim { get; set; }

	public float MaxWeight { get; set; }
	public bool Catched { get; set; }
	public bool IsNew { get; set; }

	public bool IsNewRecord (float weight)
	{
		return weight > MaxWeight;
	}

	public BaitLureType GetRecommendedLureType ()
	{
		return PropType<BaitLureType>.FindByPropID (RecLure);
	}

	#region static
	public static int GetCatchedFishTypeNum ()
	{
		return Repository.Count (e => e.Catched);
	}

	public static bool HaveNewFish ()
	{
		return Repository.Any (e => e.IsNew);
	}

	/// <summary>
	/// The fish living at the current place whose grade letter is among the bait's targets, each
	/// once, in ID order.
	/// </summary>
	public static List<FishType> GetFishsByBaitLureAtCurrentPlace (BaitLureType baitLure)
	{
		string place = Player.CurrentPlayer ().GetCurrentPlace ().UID;
		string[] all = { "E", "D", "C", "B", "A" };
		return GetAll ().Where (f => f.Places.Split (',').Any (p => p.Trim () == place)
			&& all.Any (s => baitLure.Traget.Contains (s) && f.Grade.Contains (s))).ToList ();
	}
	#endregion

	#region interface
	public float GetProbability () { return Probability; }
	public string GetGrade () { return Grade; }
	public void SetProbability (float probability) { Probability = probability; }
	public float GetWeight () { return Weight; }
	public float GetStrength () { return Strength; }
	public int GetCoins () { return Coins; }
	public int GetXP () { return XP; }
	public string GetUID () { return UID; }
	public string GetName () { return Name; }
	public bool GetCatched () { return Catched; }
	public float GetBaitedCoef () { return 1f; }
	public float GetVisualSize () { return VisualSize; }
	public bool GetCanJump () { return CanJump; }

	/// <summary>
	/// Counts the catch; the first catch of a species marks it new for the fish book.
	/// </summary>
	public void SetCatched ()
	{
		if (!Catched)
			IsNew = true;
		Catched = true;
		Save ();
		Player.CurrentPlayer ().AddFishingNum ();
	}
	#endregion
}
