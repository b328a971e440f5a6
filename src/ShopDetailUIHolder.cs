using System;
using System.Collections;
using DalteRex;
using UnityEngine;
/// <summary>
/// The shop's list of one tackle kind ("title": "rod", "reel", "line", "float", "hook" or
/// "baitLure"), every type but the free starter one, bought through ShopDetailItemViewModel.
/// </summary>
public class ShopDetailUIHolder : BaseUIHolder
{
	[Binding]
	public GameObject Close;
	[Binding(Name = "Back")]
	public GameObject Back_;
	[Binding]
	public GameObject ListView;
	[Binding]
	public UIWrapContent UIWrap;
	private string title;
	private IList props;
	public string GetTitle ()
	{
		return this.title;
	}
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
	/// <summary>
	/// Rows count down from realIndex 0, so row -k shows props[k].
	/// </summary>
	private void onInitItem (GameObject go, int wrapIndex, int realIndex)
	{
		ItemData.Set (go, ShopDetailItemViewModel.Key_Item_Data, this.props [-realIndex]);
		new ShopDetailItemViewModel ().Refresh (go);
	}
	/// <summary>
	/// Without a title in the intent (coming back from Buy Coins) the last kind is shown again.
	/// </summary>
	public override void OnOpen (Intent intent)
	{
		string title = intent.GetData ("title", null) as string;
		if (title != null) {
			this.title = title;
		}
		// "rod" gives RodType.
		this.props = AttritorType.DirectGetAllWithoutDefault (Type.GetType (GameObjectExtensions.toTitleCase (this.title) + "Type"));
		this.UIWrap.minIndex = -(this.props.Count - 1);
		this.UIWrap.maxIndex = 0;
		this.ListView.UIPanel ().depth = this.gameObject.UIPanel ().depth + 1;
		if (!App.IsFishingScene ()) {
			this.Close.Hide ();
		}
		this.ListView.GetComponent<UIScrollView> ().ResetPosition ();
		this.UIWrap.Refresh (true, true);
		BuyManager.Insert (this.gameObject, false);
		ShopAndTackleButtonManager.Insert (this.gameObject, this.title);
	}
	public override void OnOpenTweenFinish ()
	{
		if (App.IsFishingScene () && TutorialUIHolder.IsTutorial_Equipment) {
			new Intent (App.TUTORIAL_URI).DisableAll (false).NoTween ().NoRecord ().Go ();
		}
	}
	public override void OnResume ()
	{
		this.UIWrap.Refresh (false, false);
	}
	public override void OnClose ()
	{
		BuyManager.Release ();
		ShopAndTackleButtonManager.Release ();
	}
}
