using UnityEngine;

/// <summary>
/// The tension bar: Play pops it in; PlayShake shakes it sideways until Finish, as a warning.
/// </summary>
public class UILineTensionPlay : UIBaseItemPlay
{
	TweenPosition shake;
	Vector3 scale;

	bool started = false;

	void Start ()
	{
		if (started) {
			return;
		}
		started = true;

		scale = gameObject.transform.localScale;
		shake = gameObject.GetComponent<TweenPosition> ();
		if (shake == null) {
			shake = gameObject.AddComponent<TweenPosition> ();
		}
		// A 5 unit swing left of the spot at setup, every 0.05 seconds.
		shake.from = gameObject.transform.localPosition;
		shake.to = gameObject.transform.localPosition - new Vector3 (5, 0, 0);
		shake.duration = 0.05f;
		shake.style = UITweener.Style.PingPong;
		shake.enabled = false;
	}

	public bool RunningShake ()
	{
		Start ();
		return shake.enabled;
	}

	public void PlayShake ()
	{
		Start ();
		shake.enabled = true;
		shake.ResetToBeginning ();
		shake.PlayForward ();
	}

	#region 继承抽象类接口

	public override void Init ()
	{
		Start ();
	}

	/// <summary>
	/// Scales from 1.2 times down to the bar's size, or the other way when reversed.
	/// </summary>
	public override void Play (bool reverse = false)
	{
		Start ();
		gameObject.transform.localScale = reverse ? scale : scale * 1.2f;
		TweenScale.Begin (gameObject, 0.2f, reverse ? scale * 1.2f : scale);
	}

	public override void Finish ()
	{
		Start ();
		TweenScale pop = gameObject.GetComponent<TweenScale> ();
		if (pop != null) {
			pop.enabled = false;
		}
		shake.enabled = false;
		gameObject.transform.localScale = scale;
		gameObject.transform.localPosition = shake.from;
	}

	#endregion
}
