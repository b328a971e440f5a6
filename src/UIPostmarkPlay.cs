using UnityEngine;

/// <summary>
/// A stamp: Play drops it from three times its size onto the page.
/// </summary>
public class UIPostmarkPlay : UIBaseItemPlay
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
	/// Reversed, the stamp lifts off to three times its size.
	/// </summary>
	public override void Play (bool reverse = false)
	{
		Start ();
		gameObject.transform.localScale = reverse ? scale : scale * 3f;
		TweenScale.Begin (gameObject, 0.2f, reverse ? scale * 3f : scale);
	}

	public override void Finish ()
	{
		Start ();
		TweenScale stamp = gameObject.GetComponent<TweenScale> ();
		if (stamp != null) {
			stamp.enabled = false;
		}
		gameObject.transform.localScale = scale;
	}

	#endregion
}
