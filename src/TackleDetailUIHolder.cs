using System;
using System.Collections;
using DalteRex;
using UnityEngine;
/// <summary>
/// The owned items of one tackle kind ("title": "rod", "reel", "line", "float", "hook" or
/// "baitLure"), each to equip, repair or top up, or sell.
/// </summary>
public class TackleDetailUIHolder : BaseUIHolder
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
	private IList attritors;
	public string GetTitle ()
	{
		return this.title;
	}
	public override void OnCreate ()
	{
		this.UIWrap.onInitializeItem = this.onInitItem;
		this.Close.UIEventListener ().onClick = delegate(GameObject go) {
			new Intent (TackleBoxUIHolder.Close_Uri).CloseAll ().DialogTween ().Go ();
			SoundManager.Instance.PlayButton ();
		};
		this.Back_.UIEventListener ().onClick = delegate(GameObject go) {
			if (App.IsFishingScene ()) {
				new Intent (App.TACKLE_URI).CloseAll ().DialogTween ().Go ();
			} else {
				new Intent (App.TACKLE_URI).ReverseTween ().CloseCurrent (1).Go ();
			}
			SoundManager.Instance.PlayButton ();
		};
	}
	/// <summary>
	/// Without a title in the intent (coming back from a dialog) the last kind is shown again.
	/// </summary>
	public override void OnOpen (Intent intent)
	{
		string title = intent.GetData ("title", null) as string;
		if (title != null) {
			this.title = title;
		}
		this.update ();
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
		this.update ();
		this.UIWrap.Refresh (false, false);
	}
	public override void OnClose ()
	{
		BuyManager.Release ();
		ShopAndTackleButtonManager.Release ();
	}
	/// <summary>
	/// "rod" gives the owned Rods, oldest (the starter one) first.
	/// </summary>
	private void update ()
	{
		this.attritors = ActiveStore.ASModel.DirectGetAll (Type.GetType (GameObjectExtensions.toTitleCase (this.title)));
		this.UIWrap.minIndex = -(this.attritors.Count - 1);
		this.UIWrap.maxIndex = 0;
	}
	private void onInitItem (GameObject go, int wrapIndex, int realIndex)
	{
		this.refreshItem (go, this.attritors [-realIndex] as IAttritor);
	}
	/// <summary>
	/// The starter item is kept: it can't be sold, and it never wears out so it needs no repair.
	/// The equipped item can't be sold either. Full wearing items need no repair.
	/// </summary>
	private void refreshItem (GameObject item, IAttritor a)
	{
		TackleDetailItemViewModel vm = new TackleDetailItemViewModel ();
		vm.Bind (item);
		IAttritorType type = a.GetAttritorType ();
		item.Show ();
		vm.PropName.UILabel ().text = type.Name;
		vm.PropName.UILabel ().color = type.GetGradeColor ();
		vm.PropIcon.UISprite ().spriteName = type.PropID;
		vm.Prop1.UILabel ().text = a.GetProp1 ();
		vm.Prop2.UILabel ().text = a.GetProp2 ();
		vm.Prop3.UILabel ().text = a.GetProp3 ();
		ShopDetailItemViewModel.ShowDiff (vm.Arrow1, vm.Diff1, type.IsShowDiff1 (), type.GetArrow1Dirct (), type.GetDiff1 ());
		ShopDetailItemViewModel.ShowDiff (vm.Arrow2, vm.Diff2, type.IsShowDiff2 (), type.GetArrow2Dirct (), type.GetDiff2 ());
		ShopDetailItemViewModel.ShowDiff (vm.Arrow3, vm.Diff3, type.IsShowDiff3 (), type.GetArrow3Dirct (), type.GetDiff3 ());
		bool equipped = a.Equipped ();
		if (equipped) {
			vm.Equip.Hide ();
			vm.Equipped.Show ();
		} else {
			vm.Equipped.Hide ();
			vm.Equip.Show ();
		}
		vm.Equip.OnClick (delegate(GameObject go) {
			Player.CurrentPlayer ().Equip (a);
			this.UIWrap.Refresh (false, false);
			SoundManager.Instance.PlayEquip ();
		});
		if (a.IsDefault || (!a.OneOff && a.Fulled ())) {
			vm.AddMoreOrRepair.Hide ();
		} else {
			vm.AddMoreOrRepair.Show ();
			vm.AddMoreOrRepairText.UILabel ().text = a.OneOff ? "Add More" : "Repair";
			vm.AddMoreOrRepair.OnClick (delegate(GameObject go) {
				this.openDialog (App.TACKLE_INFORMATION_URI, a);
			});
		}
		if (a.IsDefault || equipped) {
			vm.Sell.Hide ();
		} else {
			vm.Sell.Show ();
			vm.Sell.OnClick (delegate(GameObject go) {
				this.openDialog (App.TACKLE_SELL_URI, a);
			});
		}
	}
	/// <summary>
	/// In the fishing scene the dialog replaces the stack, as Tackle Check opens Tackle Information.
	/// </summary>
	private void openDialog (string uri, IAttritor a)
	{
		if (App.IsFishingScene ()) {
			new Intent (uri).PutData ("attritor", a).CloseAll ().DialogTween ().Go ();
		} else {
			new Intent (uri).PutData ("attritor", a).OpenMask ().DialogTween ().Go ();
		}
		SoundManager.Instance.PlayButton ();
	}
}
