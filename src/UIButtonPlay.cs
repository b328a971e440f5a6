/*
 * Gives a button a press effect. It starts a TweenDrip on the target, shrinks that tween's
 * endpoints and dims the sprite while the button is held, then restores both on release.
 */
using UnityEngine;

public class UIButtonPlay : MonoBehaviour
{
	// 目标的transform,play播放在这transform上
	public Transform tweenTarget;

	public float duration = 0.2f;
	public float pressScale = 0.8f;

	Vector3 mScale;
	TweenDrip tweenDrip;
	bool mStarted = false;

	Vector3 tempFrom;
	Vector3 tempTo;

	void Start ()
	{
		// This guard lets OnPress call Start early without creating a second tween or overwriting
		// the saved endpoints.
		if (!mStarted) {
			mStarted = true;
			if (tweenTarget == null)
				tweenTarget = transform;
			TweenDrip tween = TweenDrip.Begin (tweenTarget.gameObject);
			
			mScale = tweenTarget.localScale;
			//保存相对界面的旋转和位移
			tweenDrip = tween;
			tempFrom = tweenDrip.from;
			tempTo = tweenDrip.to;
		}
	}

	void OnEnable ()
	{
		if (tweenDrip != null) {
			tweenDrip.PlayForward ();
		}
	}

	void OnDisable ()
	{ 
		// On disable, the tween is stopped and its scale is set back to the target scale captured
		// in Start.
		if (mStarted && tweenTarget != null) {
			TweenDrip tween = tweenTarget.GetComponent<TweenDrip> ();
			if (tween != null) {
				tween.enabled = false;
				tween.scale = mScale;
			}
		}
	}

	void OnPress (bool isPressed)
	{
		if (enabled) {
			if (!mStarted)
				Start ();
			if (isPressed) {
				// Each endpoint is scaled by pressScale, e.g. 2 becomes 2 × 0.8 = 1.6.
				tweenDrip.from = tempFrom * pressScale;
				tweenDrip.to = tempTo * pressScale;
			} else {
				tweenDrip.from = tempFrom;
				tweenDrip.to = tempTo;
			}

			if (isPressed) { 

				// The held color lies 80% of the way from black to white, so it is RGB 0.8.
				gameObject.UISprite ().color = Color.Lerp (Color.black, Color.white, 0.8f);
			} else {
				gameObject.UISprite ().color = Color.white;
			} 
		}
	}
}
