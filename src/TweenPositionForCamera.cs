using UnityEngine;

/// <summary>
/// Slides a UI camera holder in world space, so a window enters or leaves with its camera.
/// </summary>
public class TweenPositionForCamera : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate (float factor, bool isFinished)
	{
		transform.position = Vector3.Lerp (from, to, factor);
	}
}
