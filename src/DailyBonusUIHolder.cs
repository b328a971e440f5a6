using DalteRex;
using UnityEngine;
/// <summary>
/// Daily bonus dialog: shows the day's coins and pays them once through Claim; the day counts up
/// with each claim.
/// </summary>
public class DailyBonusUIHolder : BaseUIHolder
{
	[Binding]
	public GameObject Close;
	[Binding]
	public GameObject Claim;
	[Binding]
	public UILabel DayText;
	[Binding]
	public UILabel BonusText;

	public override void OnCreate ()
	{
		Close.OnClick (delegate(GameObject go) {
			SoundManager.Instance.PlayButton ();
			Back (1, false);
		});
		Claim.OnClick (delegate(GameObject go) {
			int day = DailyBonus.GetDay ();
			Player.CurrentPlayer ().GetCoinsByDailyBonus (day);
			DailyBonus.Claim ();
			IconTween.Begin (go.transform.localPosition + new Vector3 (0f, 20f, 0f), "coin", DailyBonus.GetBonus (day), false);
			SoundManager.Instance.PlayCoins ();
			Back (1, false);
		});
	}

	public override void OnOpen (Intent intent)
	{
		int day = DailyBonus.GetDay ();
		DayText.text = "Day " + (day + 1);
		BonusText.text = "+" + DailyBonus.GetBonus (day);
		if (DailyBonus.GetOverNum () > 0) {
			Claim.Show ();
		} else {
			Claim.Hide ();
		}
		SoundManager.Instance.PlayMenuPopout ();
	}
}
