using UniRx;
using UnityEngine;

/// <summary>
/// The cast button: holding it fills the power bar, releasing it casts with the power reached.
/// A bare click casts with the power it has.
/// </summary>
public class CastController : Singleton<CastController>
{
	public enum CastState
	{
		CASTED
	}

	// Seconds of holding that fill the bar from empty to full.
	const float Fill_Time = 1f;

	public Subject<CastEvent> CastSubject = new Subject<CastEvent>();

	GameObject progress;
	GameObject progressBg;
	GameObject button;
	bool pressing;
	bool released;
	float rate;

	public void Init(GameObject progress, GameObject progressBg, GameObject button)
	{
		this.progress = progress;
		this.progressBg = progressBg;
		this.button = button;
		button.UIEventListener().onPress = (go, isPressed) => {
			if (isPressed) {
				if (InputManager.Instance.CanTouch) {
					pressing = true;
					setRate(0f);
				}
			} else if (pressing) {
				pressing = false;
				released = true;
				cast();
			}
		};
		// A click right after a release belongs to that release, which has already cast.
		button.UIEventListener().onClick = go => {
			if (!released && InputManager.Instance.CanTouch) {
				cast();
			}
			released = false;
		};
	}

	void Update()
	{
		released = false;
		if (pressing) {
			setRate(System.Math.Min(1f, rate + Time.deltaTime / Fill_Time));
		}
	}

	void setRate(float rate)
	{
		this.rate = rate;
		progress.UISprite().fillAmount = rate;
	}

	void cast()
	{
		CastSubject.OnNext(new CastEvent(rate, CastState.CASTED));
	}

	public void Show()
	{
		progress.Show();
		progressBg.Show();
		button.Show();
	}

	public void Hide()
	{
		pressing = false;
		setRate(0f);
		progress.Hide();
		progressBg.Hide();
		button.Hide();
	}
}
