using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A timed catch challenge: catch FishNum TargetFish at Location within Time minutes. Scores is
/// 50 per second left; Star1..Star3 are the score bars for one to three stars.
/// </summary>
public class Mission : BaseType<Mission>
{
	public int PlayerLevel { get; set; }
	public string MissionName { get; set; }
	public string MissionType { get; set; }
	public string Objective { get; set; }
	public string Location { get; set; }
	public int FishNum { get; set; }
	public string TargetFish { get; set; }
	public float Time { get; set; }
	public int AwardCoins { get; set; }
	public int AwardXP { get; set; }
	public int Star1 { get; set; }
	public int Star2 { get; set; }
	public int Star3 { get; set; }

	public int BaitedFishNum { get; set; }
	public int Scores { get; set; }
	public int Stars { get; set; }
	public bool Completed { get; set; }

	/// <summary>
	/// Marks the mission done and keeps the best star count.
	/// </summary>
	public void CheckStar ()
	{
		int stars = StarsOf (Scores);
		if (stars > Stars)
			Stars = stars;
		Completed = true;
	}

	public int StarsOf (int scores)
	{
		return scores >= Star3 ? 3 : scores >= Star2 ? 2 : scores >= Star1 ? 1 : 0;
	}

	public FishType GetTargetFish ()
	{
		return BaseType<FishType>.FindByUID (TargetFish);
	}

	public static List<Mission> GetCurrentPlayable ()
	{
		int level = Player.CurrentPlayer ().PlayerLevel;
		return Repository.Where (e => e.PlayerLevel <= level && !e.Completed).ToList ();
	}
}
