/*
 * Holds references to the child objects of one mission list entry. Bind stores the root object in
 * the inherited gameObject field, then fills each reference by calling FindChild on that root with
 * the child's name.
 */
using UnityEngine;
using DalteRex;
using ActiveStore;
using UniRx;

public class MissionItenViewModel : BaseViewModel
{
	public GameObject Tick;
	public GameObject Completed;
	public GameObject UnlockText;
	public GameObject New;
	public GameObject Lock;
	public GameObject Stars3;
	public GameObject MissionIcon;
	public GameObject MissionNameText;
	public GameObject MissionObjectiveText;
	Mission currentMission;

	public void Bind(GameObject go)
	{
		this.gameObject = go;
		MissionNameText = go.FindChild("MissionNameText");
		MissionObjectiveText = go.FindChild("MissionObjectiveText");
		Completed = go.FindChild("Completed");
		UnlockText = go.FindChild("UnlockText");
		New = go.FindChild("New");
		Lock = go.FindChild("Lock");
		Stars3 = go.FindChild("Stars3");
		MissionIcon = go.FindChild("MissionIcon");
	}

}
