using UnityEngine;
using DalteRex;

/// <summary>
/// A mission's objective, time, awards and best stars. In the lobby Start loads its place in
/// mission mode; over fishing it only informs, and Close goes back to fishing.
/// </summary>
public class MissionDetailUIHolder : BaseUIHolder
{
	[Binding]
	public UILabel MissionNameText;
	[Binding]
	public UILabel MissionObjectiveText;
	[Binding]
	public UILabel TimeText;
	[Binding]
	public UILabel AwardCoinsText;
	[Binding]
	public UILabel AwardXPText;
	[Binding]
	public GameObject Stars3;
	[Binding]
	public GameObject Start;
	[Binding]
	public GameObject Close;

	private Mission mission;

	/// <summary>
	/// Loads the mission's place in the Fishing scene through the loading screen, as a fishing
	/// spot does, with the mission for FishingUIHolder.
	/// </summary>
	public static void Play (Mission mission)
	{
		Player.CurrentPlayer ().SetCurrent (BaseType<Place>.FindByUID (mission.Location));
		if (Player.CurrentPlayer ().PlayerEnergy <= 0) {
			new Intent (App.BUY_ENERGY_URI).OpenMask ().DialogTween ().Go ();
			return;
		}
		new Intent (App.LOADING_URI).PutData ("scene", "Fishing").PutData ("uri", App.FISHING_URI)
			.PutData ("isMission", true).PutData ("mission", mission).CloseAll ().Go ();
		SoundManager.Instance.PlayGoFishing ();
		SoundManager.Instance.PlayStartMenuMusic (false);
	}

	public override void OnCreate ()
	{
		Start.OnClick (delegate(GameObject go) {
			Play (mission);
		});
		Close.OnClick (delegate(GameObject go) {
			SoundManager.Instance.PlayButton ();
			if (App.IsFishingScene ()) {
				new Intent (App.FISHING_URI).CloseAll ().DialogTween ().Go ();
			} else {
				Back (1, false);
			}
		});
	}

	public override void OnOpen (Intent intent)
	{
		mission = intent.GetData ("mission") as Mission;
		MissionNameText.text = mission.MissionName;
		MissionObjectiveText.text = mission.Objective;
		TimeText.text = mission.Time + " min";
		AwardCoinsText.text = "+" + mission.AwardCoins;
		AwardXPText.text = "+" + mission.AwardXP;
		StarManager.Instance.Select3 ().Set (Stars3, mission.Stars);
		Start.SetActive (!App.IsFishingScene ());
	}
}
