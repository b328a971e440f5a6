using System.Linq;

/// <summary>
/// A trophy. Each static trigger completes the achievement numbered as in AchievementsData once
/// its condition holds; the player then claims the Num bucks reward.
/// </summary>
public class Achievement : BaseType<Achievement>
{
	/// <summary>
	/// The data's name for No.
	/// </summary>
	public int NO {
		get { return No; }
		set { No = value; }
	}

	public string Description { get; set; }
	public string Currency { get; set; }
	public int Num { get; set; }
	public bool Completed { get; set; }
	public bool Claimed { get; set; }

	public static int GetUnclaimedNum ()
	{
		return Repository.Count (e => e.Completed && !e.Claimed);
	}

	static void complete (int no)
	{
		Achievement a = FindByNo (no);
		if (!a.Completed) {
			a.Completed = true;
			a.Save ();
		}
	}

	static void completeFrom (int value, int[] thresholds, int firstNo)
	{
		for (int i = 0; i < thresholds.Length; i++) {
			if (value >= thresholds [i])
				complete (firstNo + i);
		}
	}

	#region triggers
	public static void JustLoveIt () { complete (1); }
	public static void Immersive () { complete (2); }
	public static void Addictive () { complete (3); }
	public static void WelcomeBack () { complete (4); }

	/// <summary>
	/// Species caught (5 to 46) and a full treasure set.
	/// </summary>
	public static void DoB ()
	{
		completeFrom (FishType.GetCatchedFishTypeNum (), new int[] { 5, 10, 20, 30, 40, 46 }, 5);
		if (TreasureAward.GetUnclaimedNum () > 0)
			complete (11);
	}

	/// <summary>
	/// Fish caught (10 to 100), counted by FishType.SetCatched.
	/// </summary>
	public static void DoD ()
	{
		completeFrom (Player.CurrentPlayer ().FishingNum, new int[] { 10, 30, 50, 70, 100 }, 12);
	}

	public static void Regeneration () { complete (17); }
	public static void XPPlusPlus () { complete (18); }
	public static void TankPlusPlus () { complete (19); }
	public static void Delicious () { complete (20); }
	public static void TackleMaster () { complete (21); }
	public static void SpecialBooster () { complete (22); }

	/// <summary>
	/// Runs before a coin change is applied, so the pending CurrentChangeCoins is counted. Bought
	/// coins (UnfreeCoins) do not count.
	/// </summary>
	public static void FreeCoins ()
	{
		Player p = Player.CurrentPlayer ();
		if (p.Coins + p.CurrentChangeCoins - p.UnfreeCoins >= 10000)
			complete (23);
	}
	#endregion
}
