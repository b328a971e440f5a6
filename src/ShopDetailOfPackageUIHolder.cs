/*
 * Lists every PackageType, sorted by Order, in a wrapped scroll list filled row by row through
 * onInitItem. Tapping a row opens the package detail screen, which is passed that PackageType
 * under the key packageType. OnOpen rebuilds the list and registers the screen with BuyManager and
 * ShopAndTackleButtonManager, and OnClose releases both.
 */
using System.Collections.Generic;
using System.Linq;
using DalteRex;
using UnityEngine;
/// <summary>
/// The shop's list of kits; a row opens the kit's contents, where it is bought.
/// </summary>
public class ShopDetailOfPackageUIHolder : BaseUIHolder
{
	[Binding]
	public GameObject Close;
	[Binding(Name = "Back")]
	public GameObject Back_;
	[Binding]
	public GameObject ListView;
	[Binding]
	public UIWrapContent UIWrap;
	private List<PackageType> packageTypes;
	public override void OnCreate ()
	{
		this.UIWrap.onInitializeItem = this.onInitItem;
		this.Close.UIEventListener ().onClick = delegate(GameObject go) {
			new Intent (ShopUIHolder.Close_Uri).CloseAll ().DialogTween ().Go ();
			SoundManager.Instance.PlayButton ();
		};
		// In the fishing scene the shop front reopens as a dialog after everything closes; in the
		// lobby it comes back with a reverse tween and the current screen closes.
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
		this.packageTypes = PackageType.Repository.OrderBy (e => e.Order).ToList ();
		// Rows run from 0 down to minIndex, so 4 packages give minIndex -3, and row -2 shows
		// packageTypes[2] through -realIndex.
		this.UIWrap.minIndex = -(this.packageTypes.Count - 1);
		this.UIWrap.maxIndex = 0;
		// The list sits one depth above this panel, so it draws over the screen's own widgets.
		this.ListView.UIPanel ().depth = this.gameObject.UIPanel ().depth + 1;
		if (!App.IsFishingScene ()) {
			this.Close.Hide ();
		}
		this.ListView.GetComponent<UIScrollView> ().ResetPosition ();
		this.UIWrap.Refresh (true, true);
		BuyManager.Insert (this.gameObject, false);
		ShopAndTackleButtonManager.Insert (this.gameObject, null);
	}
	public override void OnClose ()
	{
		BuyManager.Release ();
		ShopAndTackleButtonManager.Release ();
	}
	private void onInitItem (GameObject go, int wrapIndex, int realIndex)
	{
		PackageType p = this.packageTypes [-realIndex];
		go.Show ();
		go.FindChild ("PropName").UILabel ().text = p.Name;
		go.FindChild ("PropIcon").UISprite ().spriteName = p.PropID;
		go.FindChild ("DiscountText").UILabel ().text = p.Description;
		ViewHelper.SelectCurrencyButton (p, go.FindChild ("ShowCoins"), go.FindChild ("ShowBucks"), go.FindChild ("ShowCoinsText"), go.FindChild ("ShowBucksText"));
		go.OnClick (delegate(GameObject g) {
			if (App.IsFishingScene ()) {
				new Intent (App.SHOP_PACKAGE_DETAIL_URI).PutData ("packageType", p).CloseAll ().DialogTween ().Go ();
			} else {
				new Intent (App.SHOP_PACKAGE_DETAIL_URI).PutData ("packageType", p).CloseCurrent ().Go ();
			}
			SoundManager.Instance.PlayButton ();
		});
	}
}
