using System.Collections;
using DalteRex;
using UniRx;
using UnityEngine;

/// <summary>
/// Hosts the fishing screen's coroutines and the reel rush events. Once the catch is out of the
/// water it is shown for a moment, then the state moves to SHOW_FISH and Fish Info opens.
/// </summary>
public class FishingUIController : Singleton<FishingUIController>
{
	const float Show_Fish_Delay = 1f;

	public Subject<ReelRushEvent> ReelRushSubject = new Subject<ReelRushEvent>();

	void Start()
	{
		FishingStater.Instance.FishingStateSubject.Where(x => x == FishingState.FISH_OUT_WATER).ObserveOnSceneThread().Subscribe(x => {
			StartCoroutine(showFish());
		});
	}

	IEnumerator showFish()
	{
		yield return new WaitForSeconds(Show_Fish_Delay);
		if (FishingStater.Instance.IsFishingState(FishingState.FISH_OUT_WATER)) {
			FishingStater.Instance.SetState(FishingState.SHOW_FISH);
			new Intent(App.FISH_INFO_URI).CloseAll().DialogTween().Go();
		}
	}
}
