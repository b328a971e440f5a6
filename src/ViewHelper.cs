/*
 * Shared NGUI helpers for showing the right price button and re-enabling anchors, plus a component
 * that only holds an array of GameObject references.
 */
using UnityEngine;
using System;
using System.Linq;


public class GameObjectHideInLobby : MonoBehaviour {

	public GameObject[] Refs;
}


public class ViewHelper : MonoBehaviour {

	/// <summary>
	/// 选择currency button.
	/// </summary>
	public static void SelectCurrencyButton(IPropType prop, GameObject PayCoins, GameObject PayBucks, GameObject PayCoinsText,GameObject PayBucksText) {
		//1.设置狗币按钮显示与否
		if(prop.Currrecy.Equals(App.CURRENCY_BUCKS)) {
			// Any currency other than bucks falls to the coins branch; only the visible button's
			// label is updated, and the hidden one keeps its old text.
			PayCoins.SetActiveRecursively(false);
			PayBucks.SetActiveRecursively(true);
			PayBucksText.GetComponent<UILabel>().text = prop.NumCurrency.ToString();
		} else {
			PayCoins.SetActiveRecursively(true);
			PayBucks.SetActiveRecursively(false);
			PayCoinsText.GetComponent<UILabel>().text = prop.NumCurrency.ToString();
		}
	}

	/// <summary>
	/// 选择currency button.
	/// </summary>
	public static void SelectCurrencyButton(int price, bool isBuck, GameObject PayCoins, GameObject PayBucks, GameObject PayCoinsText,GameObject PayBucksText) {
		//1.设置狗币按钮显示与否
		if(isBuck) {
			PayCoins.SetActiveRecursively(false);
			PayBucks.SetActiveRecursively(true);
			PayBucksText.GetComponent<UILabel>().text = price.ToString();
		} else {
			PayCoins.SetActiveRecursively(true);
			PayBucks.SetActiveRecursively(false);
			PayCoinsText.GetComponent<UILabel>().text = price.ToString();
		}
	}
	
	/// <summary>
	/// 调整panel界面.
	/// </summary>
	public static void AdjustPanel(GameObject parent ,GameObject go,float x =0, float y=0) {
		// Defaults of 0 reset the offset; the parent's anchors are re-enabled afterwards, and
		// GetComponentsInChildren skips inactive objects so their anchors stay as they are.
		go.GetComponent<UIAnchor>().relativeOffset =new Vector2(x,y);
		go.GetComponent<UIAnchor>().enabled =true;
		parent.GetComponentsInChildren<UIAnchor>().ToList().ForEach(e=>{
			e.enabled = true;
		});
	}
}
