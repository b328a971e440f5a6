using UnityEngine;
using DalteRex;

/// <summary>
/// One fish type ("fish"): name, grade and best weight. Back returns to the screen it replaced
/// (the fish book or the fishing spots).
/// </summary>
public class FishDetailUIHolder : DalteRex.BaseUIHolder
{
	[Binding]
	public UILabel FishName;
	[Binding]
	public UILabel GradeText;
	[Binding]
	public GameObject Stars5;
	[Binding]
	public UILabel WeightText;
	[Binding(Name = "Back")]
	public GameObject Back_;
	#region inteligent
	private string backUri;
	#endregion

	public override void OnCreate()
	{
		this.Back_.GetComponent<UIEventListener>().onClick = (go) =>
		{
			new Intent(this.backUri).ReverseTween().CloseCurrent(1).Go();
			SoundManager.Instance.PlayButton();
		};
	}

	public override void OnOpen(Intent intent)
	{
		this.backUri = DMApp.GetPrevUIHolder().Uri;
		FishType fishType = intent.GetData("fish") as FishType;
		this.FishName.text = fishType.Name;
		this.GradeText.text = "( " + fishType.GetGrade().Split('_')[1] + " )";
		StarManager.Instance.Select5().Set(Stars5, fishType.Grade);
		this.WeightText.text = fishType.Catched ? fishType.MaxWeight.ToString("0.00") : "???";
		SoundManager.Instance.PlayMenuPopout();
	}
}
