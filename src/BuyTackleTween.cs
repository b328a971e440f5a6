/*
 * Flies a bought item's icon across the UI while shrinking it, on a pooled panel that goes back to
 * the pool when the tween ends.
 */
using UnityEngine;
using System;
using UniRx;

public class BuyTackleTween : MonoBehaviour {
	static GameObject getPanel() {
		var panel = GameObjectPool.Instance.Pop(App.Buy_Tackle_Path);
		panel.transform.parent = GameObject.Find("UIRoot2D").transform;
		panel.transform.localScale = Vector3.one;
		panel.Hide();
		
		return panel;
	}

	public static void Begin(Vector3 from, Vector3 to, string iconName) {
		GameObject panel = getPanel ();
		GameObject icon = panel.FindChild ("Icon");
		icon.UISprite().spriteName = iconName;
		
		
		float factor = 0;
		
		panel.Show();
		
		Observable
			.EveryUpdate()
				.TakeWhile(x => {
					// Grows 0.02 per frame, so the flight lasts about fifty frames and is tied to
					// frame rate; once past 1 the panel is pooled and the stream completes.
					factor += 0.02f;
					if(factor > 1) {
						GameObjectPool.Instance.Push(App.Buy_Tackle_Path, panel);
						return false;
					}
					return true;
		})
					.Select(x => factor)
					.Where(e => icon && panel)
					.Subscribe(x => {
					icon.transform.localPosition = Vector3.Lerp(from, to, x);
					icon.transform.localScale = Vector3.Lerp(Vector3.one, Vector3.zero, x);
				
		});
	}
}
