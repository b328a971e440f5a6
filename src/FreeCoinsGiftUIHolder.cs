using DalteRex;
using UnityEngine;
/// <summary>
/// The gift at the end of the tutorial: Collect pays its coins and returns to the screen before.
/// </summary>
public class FreeCoinsGiftUIHolder : BaseUIHolder
{
	const int Gift_Coins = 500;

	[Binding]
	public GameObject Collect;
	[Binding]
	public UILabel CoinsText;

	public override void OnCreate ()
	{
		Collect.OnClick (delegate(GameObject go) {
			Player.CurrentPlayer ().GetCoinsByTutorial (Gift_Coins);
			IconTween.Begin (go.transform.localPosition + new Vector3 (0f, 20f, 0f), "coin", Gift_Coins, false);
			SoundManager.Instance.PlayCoins ();
			new Intent (UIDispatcher.Instance.GetUriInCallRecords (1)).CloseAll ().DialogTween ().Go ();
		});
	}

	public override void OnOpen (Intent intent)
	{
		CoinsText.text = "+" + Gift_Coins;
		SoundManager.Instance.PlayMenuPopout ();
	}
}
