using UnityEngine;

/// <summary>
/// The fish strength bar: Play pops it in as the fish bites.
/// </summary>
public class UIFishStrengthPlay : UIBaseItemPlay
{
	Vector3 scale;

	bool started = false;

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
		gameObject.transform.localScale = scale;
	}

	#endregion
}
