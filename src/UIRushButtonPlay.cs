/*
 * Play starts a ping-pong TweenScale of 0.5 seconds a leg from the button's recorded size, or from
 * 1.1 times that size when reversed. Finish disables that tween and restores the recorded size.
 */
using UnityEngine;

/// <summary>
/// The reel rush button pulses between its size and 1.1 times it until Finish.
/// </summary>
public class UIRushButtonPlay : UIBaseItemPlay
{
	Vector3 scale;

	bool started = false;

	/// <summary>
	/// Every entry point calls this first, because Play or Finish may run before Unity's own Start.
	/// The flag makes the size capture happen only once, so later pulses never change the size that
	/// Finish restores.
	/// </summary>
	void Start ()
	{
		if (started) {
			return;
		}
		started = true;
		scale = gameObject.transform.localScale;
	}

	#region 继承抽象类接口

	public override void Init ()
	{
		Start ();
	}

	public override void Play (bool reverse = false)
	{
		Start ();
		gameObject.transform.localScale = reverse ? scale * 1.1f : scale;
		TweenScale pulse = TweenScale.Begin (gameObject, 0.5f, reverse ? scale : scale * 1.1f);
		pulse.style = UITweener.Style.PingPong;
	}

	public override void Finish ()
	{
		Start ();
		TweenScale pulse = gameObject.GetComponent<TweenScale> ();
		if (pulse != null) {
			pulse.enabled = false;
		}
		gameObject.transform.localScale = scale;
	}

	#endregion
}
