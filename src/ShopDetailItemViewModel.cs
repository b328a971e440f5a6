/*
 * Fills a shop row from the IAttritorType stored on it and wires its pay buttons to buy that item.
 * Refresh binds the row's child widgets and shows the name, the icon, three stats with comparison
 * arrows and the matching currency button. It then installs a click handler that spends money,
 * records the purchase, flies the icon toward the object tagged App.TAG_UI_TACKLE and plays a
 * sound. AttritorType calls the static GetAllWithoutDefault of AttritorType<T> for a type known
 * only at run time.
 */
using UnityEngine;
using System.Collections;
using System;
using DalteRex;
using UniRx;

public class ShopDetailItemViewModel : BaseViewModel {
	public GameObject PropName;
	public GameObject Prop1;
	public GameObject Prop2;
	public GameObject Prop3;
	public GameObject Diff1;
	public GameObject Diff2;
	public GameObject Diff3;
	public GameObject Arrow1;
	public GameObject Arrow2;
	public GameObject Arrow3;
	public GameObject PropIcon;
	public GameObject PayCoins;
	public GameObject PayBucks;
	

	public void Bind(GameObject item) {
		gameObject = item;
		PropName = item.FindChild("PropName");
		Prop1 = item.FindChild("Prop1");
		Prop2 = item.FindChild("Prop2");
		Prop3 = item.FindChild("Prop3");
		Diff1 = item.FindChild("Diff1");
		Diff2 = item.FindChild("Diff2");
		Diff3 = item.FindChild("Diff3");
		Arrow1 = item.FindChild("Arrow1");
		Arrow2 = item.FindChild("Arrow2");
		Arrow3 = item.FindChild("Arrow3");
		PropIcon = item.FindChild("PropIcon");
		PayCoins = item.FindChild("Btn_PayCoins");
		PayBucks = item.FindChild("Btn_PayBucks");
		PayBucksText = item.FindChild("PayBucksText");
		PayCoinsText = item.FindChild("PayCoinsText");
	}

	#region
	public UnityEngine.GameObject PayBucksText;
	public UnityEngine.GameObject PayCoinsText;
	#endregion

	#region Data
	public static string Key_Item_Data = "Key_ShopDetail";
	GameObject wrapper;
	/// <summary>
	/// Shared by both pay buttons; it is cleared on each click and set again by a timer, so clicks
	/// inside that window are ignored.
	/// </summary>
	bool canBuy = true;
	#endregion

	void recordDataTrack(IAttritorType tackleType) {
		// Exact type comparison, so a subclass of these types is not tracked; lures are tagged by
		// whether the shop detail screen is the current UI holder.
		if(tackleType.GetType() == typeof(BaitLureType)) {
			if(DMApp.GetCurrentUIHolder().Uri == App.SHOP_DETAIL_URI)
				DataTrack.LureBuy ("shop");
			else
				DataTrack.LureBuy ("recommend");
		}
		
		if(tackleType.GetType() == typeof(RodType)
		   ||tackleType.GetType() == typeof(FloatType)
		   ||tackleType.GetType() == typeof(ReelType)
		   ||tackleType.GetType() == typeof(HookType)) {
			DataTrack.DurPropBuyRepair ("buy");
		}
	}

	void playBuyAnim(GameObject item, IAttritorType p) {
		var wrap = wrapper.FindChild("UIWrap");
		var target = GameObject.FindGameObjectWithTag(App.TAG_UI_TACKLE);
		// The start point adds local positions of wrapper, row and icon, plus UIWrap when it
		// exists; the end point adds the tagged object's position and those of its two parents.
		var from = wrapper.transform.localPosition + item.transform.localPosition + PropIcon.transform.localPosition;
		
		if(wrap != null)
			from = from + wrap.transform.localPosition;
		
		if(target != null)
			BuyTackleTween.Begin(from, target.transform.localPosition + target.parent().transform.localPosition + target.parent().parent().transform.localPosition, p.PropID);
	}

	/// <summary>
	/// 刷新数据.
	/// </summary>
	public void Refresh(GameObject item) {
		Bind(item);
		wrapper = item.parent().parent();
		// If the row holds no data under this key, or data of another type, p is null and the next
		// lines throw.
		var p = ItemData.Get(item, Key_Item_Data, null) as IAttritorType;
		item.Show();
		PropName.UILabel().text = p.Name;
		PropName.UILabel().color = p.GetGradeColor();
		PropIcon.UISprite().spriteName = p.PropID;
		Prop1.UILabel().text = p.GetProp1();
		Prop2.UILabel().text = p.GetProp2();
		Prop3.UILabel().text = p.GetProp3();
		ShowDiff(Arrow1, Diff1, p.IsShowDiff1(), p.GetArrow1Dirct(), p.GetDiff1());
		ShowDiff(Arrow2, Diff2, p.IsShowDiff2(), p.GetArrow2Dirct(), p.GetDiff2());
		ShowDiff(Arrow3, Diff3, p.IsShowDiff3(), p.GetArrow3Dirct(), p.GetDiff3());
		ViewHelper.SelectCurrencyButton(p, PayCoins, PayBucks, PayCoinsText, PayBucksText);
		UIEventListener.VoidDelegate buy = go => {
			if(!canBuy)
				return;
			canBuy = false;
			// Buy, tracking, animation and sound run only inside the SpendMoney callback; the
			// second argument picks bucks over coins.
			Player.CurrentPlayer().SpendMoney(p.NumCurrency, p.Currrecy.Equals(App.CURRENCY_BUCKS), () => {
				Player.CurrentPlayer().Buy(p);
				recordDataTrack(p);
				playBuyAnim(item, p);
				SoundManager.Instance.PlayPurchased();
			});
			// Re-armed after half a second, so a double tap buys once.
			Observable.Timer(TimeSpan.FromSeconds(0.5), Scheduler.MainThread).ObserveOnSceneThread().Subscribe(e => canBuy = true);
		};
		PayCoins.OnClick(buy);
		PayBucks.OnClick(buy);
	}

	/// <summary>
	/// Arrow up and green for better than the equipped item, down and red for worse, an equals
	/// sign for the same.
	/// </summary>
	public static void ShowDiff(GameObject arrow, GameObject diff, bool show, int dirct, string text) {
		// The text is written before the show check, so it updates even when the arrow is hidden.
		diff.UILabel().text = text;
		if(!show) {
			arrow.Hide();
			return;
		}
		arrow.Show();
		if(dirct == 0) {
			arrow.UISprite().spriteName = "_Public_eq";
			arrow.transform.eulerAngles = Vector3.zero;
			arrow.UISprite().color = new Color(0, (float)200 / 255, (float)255 / 255);
			diff.UILabel().color = Color.green;
		} else {
			arrow.UISprite().spriteName = "_Public_arrow";
			// A negative direction turns the arrow sprite 180 degrees to point down and colors it
			// red; the diff label takes the arrow's color.
			arrow.transform.eulerAngles = dirct < 0 ? new Vector3(0, 0, 180) : Vector3.zero;
			arrow.UISprite().color = dirct < 0 ? Color.red : Color.green;
			diff.UILabel().color = arrow.UISprite().color;
		}
	}
}


public static class AttritorType {
	public static System.Collections.IList DirectGetAllWithoutDefault(Type type) {
		var genericType = typeof(AttritorType<>);
		var types = new Type[]{type};
		var closedType = genericType.MakeGenericType(types);
		// With no public static GetAllWithoutDefault on the closed type, getAll is null and Invoke
		// throws; a non-IList result becomes null.
		var getAll = closedType.GetMethod("GetAllWithoutDefault",System.Reflection.BindingFlags.Static|System.Reflection.BindingFlags.Public);
		return getAll.Invoke(null, null) as System.Collections.IList;
	}
}
