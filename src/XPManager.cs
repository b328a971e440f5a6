/*
 * Shows the player's level, XP bar and max-level state on a pooled XP widget. Insert pops the
 * widget, attaches it under a UI object and paints it once; the widget's own Start then repaints
 * whenever the player's XP changes until it is destroyed. Release pushes the most recently
 * inserted widget back to the pool.
 */
using UnityEngine;
using System;
using UniRx;

public class XPManager : MonoBehaviour {
	public GameObject XPMax { get; set; }
	public GameObject XPProgress { get; set; }
	public GameObject XPAdd { get; set; }
	public GameObject XPText { get; set; }

	#region

	/// <summary>
	/// One slot for all inserts: a second Insert replaces it, so Release returns only the latest
	/// widget.
	/// </summary>
	private static GameObject xp;
	IDisposable cancel;

	void Awake() {
		XPMax = gameObject.FindChild("XPMax");
		XPProgress = gameObject.FindChild("XPProgress");
		XPAdd = gameObject.FindChild ("XPAdd");
		XPText = gameObject.FindChild("XPText");
	}

	void Start() {
		// DistinctUntilChanged repaints only when the XP value differs from the last one; the
		// filter drops updates while the object is inactive or the progress sprite is gone.
		cancel = Observable.Select(Player.CurrentPlayer(), x => x.XP)
			.DistinctUntilChanged()
			.ObserveOnSceneThread()
			.Where(x =>
		        {
					if(gameObject == null || !gameObject.active || !XPProgress)
						return false;

					return true;
					
				}).Subscribe(x => {
					//1.设置进度条
					var player = Player.CurrentPlayer();
					if(player.PlayerLevel == GlobalConfig.Data().NMaxPlayerLevel) {
						XPMax.Show();
						XPProgress.UISprite().fillAmount = 1;
						
						XPAdd.Hide();
						
						
						XPText.GetComponent<UIAnchor>().relativeOffset = Vector2.zero;
						XPText.GetComponent<UIAnchor>().enabled = true;
						
					} else {
						XPMax.Hide();
						XPProgress.UISprite().fillAmount = player.GetLevelProgressRate();
						XPAdd.Show();
					}
					
					XPText.UILabel().text = "Lv " + player.PlayerLevel.ToString();
				});
	}

	public static void Insert(GameObject go) {
		xp = GameObjectPool.Instance.Pop(App.XPPart_Path);
		xp.transform.parent = go.transform;
		// Layer and panel depth are copied from the host so the widget renders with it.
		NGUITools.SetLayer(xp, go.layer);
		xp.UIPanel().depth = go.UIPanel().depth;
		xp.transform.localScale = Vector3.one;
		
		XPManager xpScript = xp.GetComponent<XPManager>();
		
		//1.设置进度条
		var player = Player.CurrentPlayer();
		if(player.PlayerLevel == GlobalConfig.Data().NMaxPlayerLevel) {
			xpScript.XPMax.Show();
			xpScript.XPProgress.UISprite().fillAmount = 1;
			
			xpScript.XPAdd.Hide();
			
			
			xpScript.XPText.GetComponent<UIAnchor>().relativeOffset = Vector2.zero;
			xpScript.XPText.GetComponent<UIAnchor>().enabled = true;
			
		} else {
			xpScript.XPMax.Hide();
			xpScript.XPProgress.UISprite().fillAmount = player.GetLevelProgressRate();
			xpScript.XPAdd.Show();
		}
		
		xpScript.XPText.UILabel().text = "Lv " + player.PlayerLevel.ToString();
	}

	void OnDestroy() {
		// cancel is assigned in Start, which may not have run yet.
		if (this.cancel != null) {
			this.cancel.Dispose();
		}
	}

	public static void Release() {
		GameObjectPool.Instance.Push(App.XPPart_Path, xp);
	}
	#endregion
}
