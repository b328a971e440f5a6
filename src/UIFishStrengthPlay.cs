using UnityEngine;

/// <summary>
/// The fish strength bar: Play pops it in as the fish bites.
/// </summary>
public class UIFishStrengthPlay : UIBaseItemPlay
{
	Vector3 scale;

	bool started = false;

	/// <summary>
	/// How many times its size Play starts it at.
	/// </summary>
	protected virtual float PopScale { get { return 1.2f; } }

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
	/// Scales from PopScale times down to its size, or the other way when reversed.
	/// </summary>
	public override void Play (bool reverse = false)
	{
		Start ();
		gameObject.transform.localScale = reverse ? scale : scale * PopScale;
		TweenScale.Begin (gameObject, 0.2f, reverse ? scale * PopScale : scale);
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
