using UnityEngine;
using DalteRex;

/// <summary>
/// Shown over fishing when a mission's target is met: the stars of this run, the score and the
/// awards, paid once as the screen opens. Continue goes back to the lobby's mission list.
/// </summary>
public class MissionCompletedUIHolder : BaseUIHolder
{
	[Binding]
	public GameObject Stars3;
	[Binding]
	public UILabel ScoreText;
	[Binding]
	public UILabel AwardCoinsText;
	[Binding]
	public UILabel AwardXPText;
	[Binding]
	public GameObject Continue;

	/// <summary>
	/// Loads the lobby with the mission list open.
	/// </summary>
	public static void ToMissions ()
	{
		string scene = CheckLevel.IsAppLevelUltralow () ? "Main_Ultralow" : "Main";
		new Intent (App.LOADING_URI).PutData ("scene", scene).PutData ("uri", App.FREE_FISHING_URI)
			.PutData ("switchUri", App.MISSION_URI).CloseAll ().Go ();
	}

	public override void OnCreate ()
	{
		Continue.OnClick (delegate(GameObject go) {
			SoundManager.Instance.PlayButton ();
			ToMissions ();
		});
	}

	public override void OnOpen (Intent intent)
	{
		var mission = intent.GetData ("mission") as Mission;
		int scores = 50 * (int)intent.GetData ("timeLeft");
		StarManager.Instance.Select3 ().Set (Stars3, mission.StarsOf (scores));
		ScoreText.text = scores.ToString ();
		AwardCoinsText.text = "+" + mission.AwardCoins;
		AwardXPText.text = "+" + mission.AwardXP;
		Player.CurrentPlayer ().GetCoinsByMission (mission.AwardCoins);
		Player.CurrentPlayer ().AddXP (mission.AwardXP);
	}
}
