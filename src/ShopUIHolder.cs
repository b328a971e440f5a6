using DalteRex;
using UnityEngine;
/// <summary>
/// The shop's front page: a button per tackle kind, the kits and the boosters.
/// </summary>
public class ShopUIHolder : BaseUIHolder
{
	/// <summary>
	/// The screen Close returns to in the fishing scene (the fishing screen or Tackle Check).
	/// </summary>
	public static string Close_Uri;
	[Binding]
	public GameObject Close;
	[Binding]
	public GameObject Rod;
	[Binding]
	public GameObject Reel;
	[Binding]
	public GameObject Line;
	[Binding]
	public GameObject Float;
	[Binding]
	public GameObject Hook;
	[Binding]
	public GameObject BaitLure;
	[Binding]
	public GameObject Package;
	[Binding]
	public GameObject Special;
	public override void OnCreate ()
	{
		this.Close.UIEventListener ().onClick = delegate(GameObject go) {
			new Intent (Close_Uri).CloseAll ().DialogTween ().Go ();
			SoundManager.Instance.PlayButton ();
		};
		this.onClickOpen (this.Rod, App.SHOP_DETAIL_URI, "rod");
		this.onClickOpen (this.Reel, App.SHOP_DETAIL_URI, "reel");
		this.onClickOpen (this.Line, App.SHOP_DETAIL_URI, "line");
		this.onClickOpen (this.Float, App.SHOP_DETAIL_URI, "float");
		this.onClickOpen (this.Hook, App.SHOP_DETAIL_URI, "hook");
		this.onClickOpen (this.BaitLure, App.SHOP_DETAIL_URI, "baitLure");
		this.onClickOpen (this.Package, App.SHOP_DETAIL_OF_PACKAGE_URI, null);
		this.onClickOpen (this.Special, App.SHOP_DETAIL_OF_SPECIAL_URI, null);
	}
	/// <summary>
	/// The fishing scene opens screens as dialogs over nothing; the lobby swaps them in place.
	/// </summary>
	private void onClickOpen (GameObject button, string uri, string title)
	{
		button.UIEventListener ().onClick = delegate(GameObject go) {
			if (App.IsFishingScene ()) {
				new Intent (uri).PutData ("title", title).CloseAll ().DialogTween ().Go ();
			} else {
				new Intent (uri).PutData ("title", title).CloseCurrent ().Go ();
			}
			SoundManager.Instance.PlayButton ();
		};
	}
	public override void OnOpen (Intent intent)
	{
		if (!App.IsFishingScene ()) {
			this.Close.Hide ();
		}
		BuyManager.Insert (this.gameObject, false);
		ShopAndTackleButtonManager.Insert (this.gameObject, null);
	}
	public override void OnClose ()
	{
		BuyManager.Release ();
		ShopAndTackleButtonManager.Release ();
	}
}
