using UniRx;

/// <summary>
/// Holds the fishing state. SetState is ignored while switching is disabled, which it is until the
/// fishing screen enables it.
/// </summary>
public class FishingStater : Singleton<FishingStater>
{
	public BehaviorSubject<FishingState> FishingStateSubject = new BehaviorSubject<FishingState>(FishingState.UNINITIALIZED);

	bool switchEnabled;

	public void SetState(FishingState state)
	{
		if (switchEnabled) {
			FishingStateSubject.OnNext(state);
		}
	}

	public bool IsFishingState(FishingState state)
	{
		return FishingStateSubject.Value == state;
	}

	public void EnableStateSwitch()
	{
		switchEnabled = true;
	}

	public void DisableStateSwitch()
	{
		switchEnabled = false;
	}
}
