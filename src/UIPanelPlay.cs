/*
 * Plays open and close animations for a UI panel along two paths chosen by IsDialog. Dialogs fade
 * the panel through a TweenAlpha and fade the mask found through UIDispatcher. Windows slide the
 * holder camera sideways with TweenPositionForCamera. Every entry point calls Start first, so the
 * tween exists whichever method runs first. When a close finishes, dialogs push the mask back to
 * the pool and restore panel alpha, while windows disable the camera tweens and put the holder
 * back at the origin.
 */
using System;
using DalteRex;
using DalteRex.core.mvcs;
using UnityEngine;

public class UIPanelPlay : UIBasePlay
{
	/// <summary>
	/// 缓动器
	/// </summary>
	TweenAlpha tween;

	bool started = false;

	/// <summary>
	/// 动画时间,由於同時開兩個緩動遭遇問題，因此窗口緩動交給外部，這只只緩動遮罩，暫時讓窗口延遲100毫秒
	/// </summary>
	private float duration = 0.3f;

	private bool mFirst = true;

	void Start ()
	{
		// The setup runs only once, and later calls from the play methods return here.
		if (started) {
			return;
		}
		started = true;

		//1.初始化面板初始化效果
		tween = GetComponent<TweenAlpha> ();
		// A TweenAlpha already on the object keeps its own settings; only a newly created one gets
		// 0→1 over duration.
		if (tween == null) {
			tween = TweenAlpha.Begin (gameObject, 1, 0.0f);
			tween.from = 0f;
			tween.to = 1.0f;
			tween.duration = duration;
		}
		tween.enabled = false;
	}

	#region 实现父类的接口

	public override void DoPlayForward ()
	{
		Start ();
		if (IsDialog) {
			doDialogPlayForward ();
		} else {
			doWindowPlayForward ();
		}
	}

	public override void DoPlayReverse ()
	{
		Start ();
		if (IsDialog) {
			doDialogPlayReverse ();
		} else {
			doWindowPlayReverse ();
		}
	}

	protected override UITweener GetRunTween ()
	{
		Start ();
		if (IsDialog) {
			return tween;
		} else {
			return UIDispatcher.Instance.GetUIHolder (Uri).uiCamera.Item2.camera.GetComponent<TweenPositionForCamera> ();
		}
	}

	#endregion

	/// <summary>
	/// 窗口
	/// </summary>
	void doDialogPlayForward ()
	{
		Start ();
		var mask = UIDispatcher.Instance.GetMask (Uri);
		if (mask) {
			TweenAlpha maskTween = mask.gameObject.GetComponent <TweenAlpha> ();
			// The mask fades in over 0.1 s, faster than the 0.3 s panel fade. The reverse path
			// sets it back to duration.
			maskTween.duration = 0.1f;
			maskTween.ResetToBeginning (); 
			maskTween.PlayForward ();
		}
		tween.ResetToBeginning ();
		tween.PlayForward ();
	}

	void doDialogPlayReverse ()
	{
		Start ();
		// 这里窗口和遮罩的缓动不一致,因此要修正回来
		var mask = UIDispatcher.Instance.GetMask (Uri);
		if (mask) {
			TweenAlpha maskTween = mask.gameObject.GetComponent <TweenAlpha> ();
			maskTween.duration = duration;
			maskTween.ResetToEnding ();
			maskTween.PlayReverse ();
		}
		tween.ResetToEnding ();
		tween.PlayReverse ();

	}

	/// <summary>
	/// 窗口进入动画
	/// </summary>
	void doWindowPlayForward ()
	{
		Start ();
		GameObject holder = UIDispatcher.Instance.GetUIHolder (Uri).uiCamera.Item2;
		TweenPositionForCamera p = holder.GetComponent<TweenPositionForCamera> ();
		// Reverse flips the side the slide starts from, -1.5 normally and +1.5 when set, and it is
		// cleared after one use.
		if (!Reverse) {
			p.from = new Vector3 (-1.5f, 0, 0);
		} else {
			p.from = new Vector3 (1.5f, 0, 0);
			Reverse = false;
		}

		p.to = Vector3.zero;
		p.duration = duration;
		p.ResetToBeginning ();
		p.PlayForward ();

	}

	void doWindowPlayReverse ()
	{
		Start ();
		GameObject holder = UIDispatcher.Instance.GetUIHolder (Uri).uiCamera.Item2;
		TweenPositionForCamera p = holder.GetComponent<TweenPositionForCamera> ();
		if (!Reverse) {
			p.to = new Vector3 (1.5f, 0, 0);
		} else {
			p.to = new Vector3 (-1.5f, 0, 0);
			Reverse = false;
		}
		// Closing slides from zero out to the side with PlayForward, not PlayReverse.
		p.from = Vector3.zero;
		p.duration = duration;
		p.ResetToBeginning ();
		p.PlayForward ();
	}
	#region 回调



	protected override void OnPlayReverseFinishCallback ()
	{
		Start ();
		base.OnPlayReverseFinishCallback ();
		if (IsDialog) {
			var mask = UIDispatcher.Instance.GetMask (Uri);
			if (mask) {
				GameObjectPool.Instance.Push (App.Black_Mask_Item, mask);
			}
			gameObject.UIPanel ().alpha = 1;
			tween.ClearOnFinished ();
		} else {
			GameObject holder = UIDispatcher.Instance.GetUIHolder (Uri).uiCamera.Item2;
			TweenScaleForCamera s = holder.GetComponent<TweenScaleForCamera> ();
			s.ClearOnFinished ();
			s.enabled = false;
			TweenPositionForCamera p = holder.GetComponent<TweenPositionForCamera> ();
			p.ClearOnFinished ();
			p.enabled = false;
			holder.transform.position = Vector3.zero;
		}
	}

	#endregion
}
