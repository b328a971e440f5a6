using UnityEngine;
using DalteRex;

/// <summary>
/// Shown over fishing when a mission's time runs out: Retry plays it again from the start, Leave
/// goes back to the lobby's mission list.
/// </summary>
public class MissionFailedUIHolder : BaseUIHolder
{
	[Binding]
	public GameObject Retry;
	[Binding]
	public GameObject Leave;

	private Mission mission;

	public override void OnCreate ()
	{
		Retry.OnClick (delegate(GameObject go) {
			SoundManager.Instance.PlayButton ();
			MissionDetailUIHolder.Play (mission);
		});
		Leave.OnClick (delegate(GameObject go) {
			SoundManager.Instance.PlayButton ();
			MissionCompletedUIHolder.ToMissions ();
		});
	}

	public override void OnOpen (Intent intent)
	{
		mission = intent.GetData ("mission") as Mission;
		SoundManager.Instance.PlayFailed ();
	}
}
