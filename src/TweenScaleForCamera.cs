using UnityEngine;

/// <summary>
/// Scales a UI camera holder; its endpoints come from the scene.
/// </summary>
public class TweenScaleForCamera : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate (float factor, bool isFinished)
	{
		transform.localScale = Vector3.Lerp (from, to, factor);
	}
}
