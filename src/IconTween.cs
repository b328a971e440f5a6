/*
 * Shows a short floating indicator. Begin takes a pooled item, fills its icon and count, plays
 * fade and rise tweens, and pools it again a second later. fixInfo sizes the icon from atlas data.
 */
using UnityEngine;
using System.Collections;
using UniRx;
using DalteRex;
using System;

public class IconTween : MonoBehaviour {

	public static void Begin (Vector3 fromPosition,string icon, int num,bool isEnergy = false) {
		GameObject parentGameObject = GameObject.FindGameObjectWithTag (App.TAG_UI_Parent);
		GameObject iconItem = GameObjectPool.Instance.Pop (App.Icon_Item_Path);
		iconItem.name = "IconItem";
		iconItem.transform.parent = parentGameObject.transform;
		iconItem.transform.position = fromPosition;
		// Ten above the current holder's panel depth so it draws over that screen.
		iconItem.UIPanel().depth = DMApp.GetCurrentUIHolder().gameObject.UIPanel().depth + 10;
		TweenAlpha tweenAlpha = iconItem.GetComponent<TweenAlpha> ();
		TweenPosition tweenPosition = iconItem.GetComponent<TweenPosition> ();
		tweenPosition.from = fromPosition;
		tweenPosition.to = fromPosition + new Vector3(0,50,0);
		iconItem.FindChild ("Icon").UISprite().spriteName = "_Public_" + icon + "Icon";
		fixInfo (iconItem.FindChild ("Icon"));
		iconItem.FindChild ("Num").UILabel().text = "+" + num.ToString ();
		// Energy overwrites the plus text with a minus sign.
		if (isEnergy) {
			iconItem.FindChild ("Num").UILabel().text = "-" + num.ToString ();
		}
		
		// Reset first so a reused pooled item replays from the start.
		tweenAlpha.ResetToBeginning ();
		tweenPosition.ResetToBeginning ();
		tweenAlpha.PlayForward ();
		tweenPosition.PlayForward ();

		// Fires once after one second, on the scene thread.
		Observable.Interval (TimeSpan.FromSeconds (1)).Take (1).ObserveOnSceneThread ().Subscribe (_ => {
			GameObjectPool.Instance.Push (App.Icon_Item_Path, iconItem);
		});


	}

	static IEnumerator handlePlay (GameObject iconItem) {
		_.Log ("1###### iconItem:" + iconItem);
		yield return new WaitForSeconds (1);
		_.Log ("2###### iconItem:" + iconItem);
		GameObjectPool.Instance.Push (App.Icon_Item_Path, iconItem);
	}

	static void fixInfo( GameObject go ) {
		UIStretch stretch = go.GetComponent<UIStretch>();
		UISprite sprite = go.GetComponent<UISprite>();
		UISpriteData data = sprite.GetAtlasSprite();
		
		// Padded size over 480 by 800; width 48 unpadded gives 0.1.
		float wSize = ( data.width + data.paddingLeft + data.paddingRight ) / 480.0f;
		float hSize = (data.height + data.paddingTop + data.paddingBottom) / 800.0f;
		stretch.style = UIStretch.Style.Both;
		stretch.relativeSize = new Vector2( wSize, hSize );
	}
}
