/*
 * Reloads the missions on every open and resume, ordered by No, and sets the wrap content's index
 * range so its recycled rows cover them. Each row is filled from its mission and the player's
 * level. Its click handler opens the mission detail dialog with that mission.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DalteRex;

/// <summary>
/// Lobby list of missions, one row per mission: locked above the player's level, new while
/// playable, completed with its best stars. An open row shows the mission's detail.
/// </summary>
public class MissionUIHolder : BaseUIHolder
{
	static string Mission_Key = "Mission_Key";

	[Binding]
	public GameObject ListView;

	[Binding]
	public UIWrapContent UIWrap;

	private List<Mission> missions;

	public override void OnCreate ()
	{
		// Row realIndex -k shows missions[k].
		UIWrap.onInitializeItem = (go, wrapIndex, realIndex) => refreshItem (go, missions [-realIndex]);
	}

	void update ()
	{
		missions = ActiveStore.ASModel<Mission>.GetAll ().OrderBy (e => e.No).ToList ();
		// With 5 missions, realIndex runs from -4 to 0, giving one row per mission.
		UIWrap.minIndex = 1 - missions.Count;
		UIWrap.maxIndex = 0;
		UIWrap.Refresh (true);
	}

	public override void OnOpen (Intent intent)
	{
		update ();
		TopOnStart.Reposition ("mission", ListView);
		// Keeps the list's panel one depth above this screen's panel.
		ListView.UIPanel ().depth = gameObject.UIPanel ().depth + 1;
		SoundManager.Instance.PlayMenuPopout ();
	}

	public override void OnResume ()
	{
		update ();
	}

	private void refreshItem (GameObject item, Mission mission)
	{
		// The wrap content reuses rows, so each row stores its current mission here for the click
		// handler to read back.
		item.Set (Mission_Key, mission);
		var row = new MissionItenViewModel ();
		row.Bind (item);

		bool locked = Player.CurrentPlayer ().PlayerLevel < mission.PlayerLevel;
		row.MissionNameText.UILabel ().text = mission.MissionName;
		row.MissionObjectiveText.UILabel ().text = mission.Objective;
		row.UnlockText.UILabel ().text = "Unlock at Lv " + mission.PlayerLevel;
		row.Lock.SetActive (locked);
		row.UnlockText.SetActive (locked);
		row.New.SetActive (!locked && !mission.Completed);
		row.Completed.SetActive (mission.Completed);
		row.Stars3.SetActive (mission.Completed);
		if (mission.Completed) {
			StarManager.Instance.Select3 ().Set (row.Stars3, mission.Stars);
		}

		item.OnClick (delegate(GameObject go) {
			var m = ItemData.Get (go, Mission_Key, null) as Mission;
			// The level is checked again at click time, and a locked row only plays a sound.
			if (Player.CurrentPlayer ().PlayerLevel < m.PlayerLevel) {
				SoundManager.Instance.PlayLocked ();
				return;
			}
			new Intent (App.MISSION_DETAIL_URI).PutData ("mission", m).OpenMask ().DialogTween ().Go ();
			SoundManager.Instance.PlayButton ();
		});
	}
}
