using UnityEngine;

/// <summary>
/// Keeps a button's scale swinging between from and to for as long as it is enabled.
/// </summary>
public class TweenDrip : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	public Vector3 scale {
		get { return transform.localScale; }
		set { transform.localScale = value; }
	}

	protected override void OnUpdate (float factor, bool isFinished)
	{
		scale = Vector3.Lerp (from, to, factor);
	}

	/// <summary>
	/// Both endpoints start at the current scale, so the button rests until they are changed.
	/// </summary>
	public static TweenDrip Begin (GameObject go)
	{
		TweenDrip comp = Begin<TweenDrip> (go, 1f);
		comp.style = Style.PingPong;
		comp.from = comp.scale;
		comp.to = comp.scale;
		return comp;
	}
}
