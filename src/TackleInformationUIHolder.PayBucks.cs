using UnityEngine;
public partial class TackleInformationUIHolder
{
	/// <summary>
	/// PayFor takes the price in the item's own currency, so both buttons pay alike.
	/// </summary>
	private void onPayBucksClick (GameObject go)
	{
		this.PayCoins.UIEventListener ().onClick (go);
	}
}
