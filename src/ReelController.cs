using System;
using UniRx;
using UnityEngine;

/// <summary>
/// The reel: dragging the handle around the reel's centre turns it, and holding the handle holds
/// the line. Each press, release and drag is reported through OnReeling. During a reel rush the
/// reel turns by itself.
/// </summary>
public class ReelController : Singleton<ReelController>
{
	public delegate void OnReelingDelegate(ReelEvent e);

	public event OnReelingDelegate OnReeling;

	// Handle distance from the centre when the scene places it on the centre.
	const float Default_Radius = 100f;
	const float Rush_Turns_Per_Second = 2f;

	GameObject reelBg;
	GameObject handle;
	GameObject display;
	bool shown;
	bool holding;
	bool rushing;
	float radius;
	// Handle angle around the centre, in degrees, anticlockwise from the right.
	float handleAngle;
	float turnedAngle;
	int rotateNum;

	void Start()
	{
		FishingUIController.Instance.ReelRushSubject.ObserveOnSceneThread().Where(x => x.Trigger).Subscribe(x => {
			rushing = !x.Finish;
		});
		// Each round counts its turns from the bite; a rush ends with the round.
		FishingStater.Instance.FishingStateSubject.Where(x => x == FishingState.BAITED || x == FishingState.IDLE).ObserveOnSceneThread().Subscribe(x => {
			resetTurns();
		});
	}

	public void Init(GameObject reelBg, GameObject handle, GameObject display)
	{
		this.reelBg = reelBg;
		this.handle = handle;
		this.display = display;
		Vector3 p = handle.transform.localPosition - reelBg.transform.localPosition;
		radius = (float)Math.Sqrt(p.x * p.x + p.y * p.y);
		if (radius < 1f) {
			radius = Default_Radius;
		}
		setHandle((float)(Math.Atan2(p.y, p.x) * 180 / Math.PI));
		handle.UIEventListener().onPress = (go, isPressed) => OnHandlePress(isPressed);
		handle.UIEventListener().onDrag = (go, delta) => onHandleDrag(delta);
	}

	public void OnHandlePress(bool isPressed)
	{
		if (isPressed && !InputManager.Instance.CanTouch) {
			return;
		}
		holding = isPressed;
		report(0f);
	}

	void onHandleDrag(Vector2 delta)
	{
		if (!holding) {
			return;
		}
		double a = handleAngle * Math.PI / 180;
		float newAngle = (float)(Math.Atan2(radius * Math.Sin(a) + delta.y, radius * Math.Cos(a) + delta.x) * 180 / Math.PI);
		float diff = newAngle - handleAngle;
		if (diff > 180f) {
			diff -= 360f;
		} else if (diff < -180f) {
			diff += 360f;
		}
		setHandle(newAngle);
		report(-diff);
	}

	void Update()
	{
		if (!shown) {
			return;
		}
		if (!InputManager.Instance.CanTouch) {
			Refresh();
		}
		if (rushing) {
			report(Rush_Turns_Per_Second * 360f * Time.deltaTime);
		} else if (!holding && FishingStater.Instance.IsFishingState(FishingState.BAITED)) {
			// The fish pulls line out, spinning the reel backwards.
			turnDisplay(-FishingData.PerReelRotateTurns * 360f);
		}
	}

	/// <summary>
	/// Reports a turn of clockwiseAngle degrees (negative is anticlockwise).
	/// </summary>
	void report(float clockwiseAngle)
	{
		turnDisplay(clockwiseAngle);
		turnedAngle += clockwiseAngle;
		bool turnDone = turnedAngle >= (rotateNum + 1) * 360f;
		if (turnDone) {
			rotateNum++;
		}
		if (OnReeling != null) {
			ReelEvent e = new ReelEvent();
			e.Holding = holding;
			e.Rotating = clockwiseAngle != 0f;
			e.Clockwise = clockwiseAngle > 0f;
			e.PerFrameAngleDiff = Math.Abs(clockwiseAngle);
			e.RotateNum = rotateNum;
			e.IsRotation_T_ReelRush = turnDone && !rushing;
			OnReeling(e);
		}
	}

	void turnDisplay(float clockwiseAngle)
	{
		Vector3 r = display.transform.eulerAngles;
		display.transform.eulerAngles = new Vector3(r.x, r.y, r.z - clockwiseAngle);
	}

	void setHandle(float angle)
	{
		handleAngle = angle;
		double a = angle * Math.PI / 180;
		handle.transform.localPosition = reelBg.transform.localPosition + new Vector3((float)(radius * Math.Cos(a)), (float)(radius * Math.Sin(a)), 0);
	}

	/// <summary>
	/// Lets go of the handle, as the finger left it while the screen was away.
	/// </summary>
	public void Refresh()
	{
		if (holding) {
			holding = false;
			report(0f);
		}
	}

	/// <summary>
	/// Lets go of the handle and starts the turn count again.
	/// </summary>
	public void Reset()
	{
		Refresh();
		resetTurns();
	}

	void resetTurns()
	{
		rushing = false;
		turnedAngle = 0f;
		rotateNum = 0;
	}

	public void Show()
	{
		shown = true;
		reelBg.Show();
		handle.Show();
		display.Show();
	}

	public void Hide()
	{
		shown = false;
		Refresh();
		reelBg.Hide();
		handle.Hide();
		display.Hide();
	}
}
