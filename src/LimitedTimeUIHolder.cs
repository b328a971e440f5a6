/*
 * Fills the offer's texts on each open and keeps the countdown current through LimitedTimeOffer's
 * OnLimitedTime event. Paying spends the limited price, buys the package, marks the offer finished
 * and closes the screen.
 */
using DalteRex;
using UnityEngine;
/// <summary>
/// The limited time offer: its kit at the limited bucks price with the time left; buying it ends
/// the offer.
/// </summary>
public class LimitedTimeUIHolder : BaseUIHolder
{
	[Binding]
	public GameObject Close;
	[Binding(Name = "Btn_PayBucks")]
	public GameObject PayBucks;
	[Binding]
	public UILabel TimeText;
	[Binding]
	public UILabel NameText;
	[Binding]
	public UILabel PromptText;
	[Binding]
	public UILabel PriceText;
	[Binding]
	public UILabel PayBucksText;

	public override void OnCreate ()
	{
		Close.OnClick (delegate(GameObject go) {
			SoundManager.Instance.PlayButton ();
			Back (1, false);
		});
		PayBucks.OnClick (delegate(GameObject go) {
			// Once the offer is finished, a click does nothing, so the package is not bought
			// again.
			if (LimitedTimeOffer.Finished) {
				return;
			}
			// The purchase, the finished flag and the closing all run only inside SpendMoney's
			// callback.
			Player.CurrentPlayer ().SpendMoney (LimitedTimeOffer.LimitedPrice, true, delegate() {
				Player.CurrentPlayer ().Buy (LimitedTimeOffer.GetLimitedTimeOfferPackage (), true);
				LimitedTimeOffer.Finished = true;
				SoundManager.Instance.PlayPurchased ();
				Back (1, false);
			});
		});
		// OnOpen sets the time text once, and each later event overwrites it with the new time
		// string.
		LimitedTimeOffer.OnLimitedTime += delegate(string timeStr) {
			TimeText.text = timeStr;
		};
	}

	public override void OnOpen (Intent intent)
	{
		TimeText.text = LimitedTimeOffer.GetTimeStr ();
		NameText.text = LimitedTimeOffer.GetWoodPromptText ();
		PromptText.text = LimitedTimeOffer.GetPromptText ();
		PriceText.text = LimitedTimeOffer.BucksPrice.ToString ();
		PayBucksText.text = LimitedTimeOffer.LimitedPrice.ToString ();
		SoundManager.Instance.PlayMenuPopout ();
	}
}
