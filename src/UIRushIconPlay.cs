/*
 * Makes an icon jiggle. A linear ping-pong TweenPosition moves it 5 units left of its starting
 * local position and back every 0.05 s; Play starts it and Finish stops it.
 */
using UnityEngine;

public class UIRushIconPlay : UIBaseItemPlay
{

	TweenPosition tween;

	bool started = false;

	/// <summary>
	/// 动画时间
	/// </summary>
	private float duration = 0.05f;

	void Start ()
	{
		if (started) {
			return;
		}
		started = true;

		//1.初始化滚动速度
		tween = gameObject.GetComponent<TweenPosition> ();
		if (tween == null) {
			tween = gameObject.AddComponent<TweenPosition> ();
		}

		// The endpoints are taken from the position at the first Start, so if the icon moves
		// later, the tween stays on the old spot.
		tween.from = gameObject.transform.localPosition;
		tween.to = gameObject.transform.localPosition - new Vector3 (5, 0, 0);
		tween.duration = duration; 
		tween.method = UITweener.Method.Linear;
		tween.style = UITweener.Style.PingPong;
		tween.enabled = false;
	}

	#region 继承抽象类接口


	public override void Init ()
	{
		Start ();
	}

	public override void Play (bool reverse = false)
	{
		Start ();
		if (!reverse) {
			tween.enabled = true;
			tween.ResetToBeginning ();
			tween.PlayForward ();
		} else {

			tween.enabled = true;
			tween.ResetToEnding ();
			tween.PlayReverse ();
		}
	}

	public override void Finish ()
	{
		Start ();
		tween.enabled = false;
	}

	#endregion
}
