/*
 * Lists every Special, sorted by Order, in a wrapped scroll list. Each row shows the name, icon,
 * description and price, and buys in place instead of opening another screen. OnOpen rebuilds the
 * list and registers the screen with BuyManager and with ShopAndTackleButtonManager under
 * "special"; OnClose releases both.
 */
using System.Collections.Generic;
using System.Linq;
using DalteRex;
using UnityEngine;
/// <summary>
/// The shop's list of boosters, each bought for its price and applied at once.
/// </summary>
public class ShopDetailOfSpecialUIHolder : BaseUIHolder
{
	[Binding]
	public GameObject Close;
	[Binding(Name = "Back")]
	public GameObject Back_;
	[Binding]
	public GameObject ListView;
	[Binding]
	public UIWrapContent UIWrap;
	private List<Special> specials;
	public override void OnCreate ()
	{
		this.UIWrap.onInitializeItem = this.onInitItem;
		this.Close.UIEventListener ().onClick = delegate(GameObject go) {
			new Intent (ShopUIHolder.Close_Uri).CloseAll ().DialogTween ().Go ();
			SoundManager.Instance.PlayButton ();
		};
		this.Back_.UIEventListener ().onClick = delegate(GameObject go) {
			if (App.IsFishingScene ()) {
				new Intent (App.SHOP_URI).CloseAll ().DialogTween ().Go ();
			} else {
				new Intent (App.SHOP_URI).ReverseTween ().CloseCurrent (1).Go ();
			}
			SoundManager.Instance.PlayButton ();
		};
	}
	public override void OnOpen (Intent intent)
	{
		this.specials = Special.Repository.OrderBy (e => e.Order).ToList ();
		this.UIWrap.minIndex = -(this.specials.Count - 1);
		this.UIWrap.maxIndex = 0;
		this.ListView.UIPanel ().depth = this.gameObject.UIPanel ().depth + 1;
		if (!App.IsFishingScene ()) {
			this.Close.Hide ();
		}
		this.ListView.GetComponent<UIScrollView> ().ResetPosition ();
		this.UIWrap.Refresh (true, true);
		BuyManager.Insert (this.gameObject, false);
		ShopAndTackleButtonManager.Insert (this.gameObject, "special");
	}
	public override void OnClose ()
	{
		BuyManager.Release ();
		ShopAndTackleButtonManager.Release ();
	}
	private void onInitItem (GameObject go, int wrapIndex, int realIndex)
	{
		// realIndex counts down from 0, so row -k shows specials[k]; with three specials, minIndex
		// is -2 and row -2 shows specials[2].
		Special s = this.specials [-realIndex];
		go.Show ();
		go.FindChild ("PropName").UILabel ().text = s.Name;
		go.FindChild ("PropIcon").UISprite ().spriteName = s.PropID;
		go.FindChild ("Description").UILabel ().text = s.Description;
		GameObject payCoins = go.FindChild ("Btn_PayCoins");
		GameObject payBucks = go.FindChild ("Btn_PayBucks");
		ViewHelper.SelectCurrencyButton (s, payCoins, payBucks, go.FindChild ("PayCoinsText"), go.FindChild ("PayBucksText"));
		// Buy and the purchase sound sit inside the callback handed to SpendMoney, so they run
		// only if SpendMoney calls it. The price is paid in bucks exactly when Currrecy equals
		// App.CURRENCY_BUCKS.
		UIEventListener.VoidDelegate buy = delegate(GameObject g) {
			Player.CurrentPlayer ().SpendMoney (s.NumCurrency, s.Currrecy.Equals (App.CURRENCY_BUCKS), delegate() {
				Player.CurrentPlayer ().Buy (s);
				SoundManager.Instance.PlayPurchased ();
			});
		};
		// Both buttons share one handler, so the item's Currrecy decides what is paid, not which
		// button was tapped.
		payCoins.OnClick (buy);
		payBucks.OnClick (buy);
	}
}
