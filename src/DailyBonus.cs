using System;
using UnityEngine;

/// <summary>
/// The daily bonus, kept in PlayerPrefs: each new day brings one bonus to claim and pops the
/// dialog once. GetBonus gives the coins of day i of the bonus table.
/// </summary>
public static class DailyBonus
{
	static readonly string Day_Key = "DailyBonus_Day";
	static readonly string FirstDay_Key = "DailyBonus_FirstDay";
	static readonly string OverNum_Key = "DailyBonus_OverNum";
	static readonly string Opened_Key = "DailyBonus_Opened";
	static readonly string FishingPlayOnce_Key = "DailyBonus_FishingPlayOnce";
	static readonly string Claimed_Key = "DailyBonus_Claimed";

	static readonly int[] Bonus = { 100, 200, 300, 400, 500, 600, 1000 };

	static string Today {
		get { return DateTime.Now.ToString ("yyyyMMdd"); }
	}

	/// <summary>
	/// On the first call of a day, today's bonus becomes claimable and the dialog may open again.
	/// </summary>
	public static void HandleDailyBonusTime ()
	{
		if (PlayerPrefs.GetString (Day_Key, string.Empty) == Today)
			return;
		if (!PlayerPrefs.HasKey (FirstDay_Key))
			PlayerPrefs.SetString (FirstDay_Key, Today);
		PlayerPrefs.SetString (Day_Key, Today);
		PlayerPrefs.SetInt (OverNum_Key, 1);
		PlayerPrefs.SetInt (Opened_Key, 0);
	}

	/// <summary>
	/// True once a day: reading it marks today's dialog as opened.
	/// </summary>
	public static bool OpenDailyBonusFirstToday {
		get {
			if (PlayerPrefs.GetInt (Opened_Key, 0) == 1)
				return false;
			PlayerPrefs.SetInt (Opened_Key, 1);
			return true;
		}
	}

	public static int GetOverNum ()
	{
		return PlayerPrefs.GetInt (OverNum_Key, 0);
	}

	/// <summary>
	/// The day of the bonus table the next claim pays: the number of bonuses claimed so far.
	/// </summary>
	public static int GetDay ()
	{
		return PlayerPrefs.GetInt (Claimed_Key, 0);
	}

	public static void Claim ()
	{
		PlayerPrefs.SetInt (Claimed_Key, GetDay () + 1);
		PlayerPrefs.SetInt (OverNum_Key, 0);
	}

	public static bool FishingPlayOnce {
		get { return PlayerPrefs.GetInt (FishingPlayOnce_Key, 0) == 1; }
		set { PlayerPrefs.SetInt (FishingPlayOnce_Key, value ? 1 : 0); }
	}

	/// <summary>
	/// True once the game has been played on an earlier day than today.
	/// </summary>
	public static bool HaveSomeDay {
		get { return PlayerPrefs.GetString (FirstDay_Key, Today) != Today; }
	}

	public static int GetBonus (int i)
	{
		return Bonus [Mathf.Clamp (i, 0, Bonus.Length - 1)];
	}
}
