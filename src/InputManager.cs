using UnityEngine;

/// <summary>
/// Gates the player's fishing input (cast button and reel): it takes touches only while both Enable
/// and EnableTouch are on. A reel held when they go off counts as released.
/// </summary>
public class InputManager : Singleton<InputManager>
{
	bool inputEnabled;
	bool touchEnabled = true;

	public bool CanTouch { get { return inputEnabled && touchEnabled; } }

	public void Enable(bool enable)
	{
		inputEnabled = enable;
	}

	public void EnableTouch(bool enable)
	{
		touchEnabled = enable;
	}

	/// <summary>
	/// A tap at position, which ends any hold on the reel: the reel sees a press and a release.
	/// </summary>
	public void FakeTouch(Vector2 position)
	{
		ReelController.Instance.OnHandlePress(true);
		ReelController.Instance.OnHandlePress(false);
	}
}
