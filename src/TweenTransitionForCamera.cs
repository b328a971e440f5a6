using UnityEngine;

/// <summary>
/// Moves a camera from one scene point to another.
/// </summary>
public class TweenTransitionForCamera : UITweener
{
	public Transform from;
	public Transform to;

	protected override void OnUpdate (float factor, bool isFinished)
	{
		transform.position = Vector3.Lerp (from.position, to.position, factor);
	}
}
