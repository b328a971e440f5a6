/*
 * Slides a window in and out by tweening its holder camera's TweenPositionForCamera between zero
 * and ±1.5 on x over 0.3 s. Opening and closing both play forward and register pfCallback or
 * prCallback as the finish handler. When the close finishes, the camera tweens are disabled and
 * the holder is put back at the origin.
 */
using System;
using DalteRex;
using DalteRex.core.mvcs;
using UnityEngine;

public class UIWindowPlay : UIBasePlay
{
	/// <summary>
	/// 动画时间,窗口动画和遮罩之量不一样，因此暂时让窗口延迟0.1秒以上
	/// </summary>
	private float duration = 0.3f;

	#region 实现父类的接口

	public override void DoPlayForward ()
	{	
		GameObject holder = UIDispatcher.Instance.GetUIHolder (Uri).uiCamera.Item2;
		TweenPositionForCamera p = holder.GetComponent<TweenPositionForCamera> ();
		p.SetOnFinished (new EventDelegate.Callback (pfCallback));
		// Reverse picks the opposite side, so -1.5 becomes 1.5, and it is cleared so only one
		// slide uses it.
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

	public override void DoPlayReverse ()
	{
		GameObject holder = UIDispatcher.Instance.GetUIHolder (Uri).uiCamera.Item2;
		TweenPositionForCamera p = holder.GetComponent<TweenPositionForCamera> ();
		// SetOnFinished replaces the earlier handler, so the opening callback does not also fire
		// after a close.
		p.SetOnFinished (new EventDelegate.Callback (prCallback));
		if (!Reverse) {
			p.to = new Vector3 (1.5f, 0, 0);
		} else {
			p.to = new Vector3 (-1.5f, 0, 0);
			Reverse = false;
		}
		p.from = Vector3.zero;
		p.duration = duration;
		p.ResetToBeginning ();
		p.PlayForward ();
	}

	protected override void OnPlayReverseFinishCallback ()
	{
		base.OnPlayReverseFinishCallback ();

		GameObject holder = UIDispatcher.Instance.GetUIHolder (Uri).uiCamera.Item2;
		holder.GetComponent<TweenScaleForCamera> ().enabled = false;
		holder.GetComponent<TweenPositionForCamera> ().enabled = false;
		holder.transform.position = Vector3.zero;
	}

	protected override UITweener GetRunTween ()
	{ 
		return null;
	}

	#endregion
}
