using System;
using System.Collections;
using UniRx;
using UnityEngine;

/// <summary>
/// The rod, holding the equipped rod's model. Its swing ends WAVING_ROD with the bait flying, and
/// its lift ends CATCH with the catch out of the water.
/// </summary>
public class RodController : TackleModelController<RodController>, IRodController
{
	const float Swing_Time = 0.5f;
	const float Swing_Angle = 60f;

	void Start()
	{
		FishingStater.Instance.FishingStateSubject.Where(x => x == FishingState.WAVING_ROD).ObserveOnSceneThread().Subscribe(x => {
			StartCoroutine(swing(FishingState.WAVING_ROD, FishingState.FLYING));
		});
		FishingStater.Instance.FishingStateSubject.Where(x => x == FishingState.CATCH).ObserveOnSceneThread().Subscribe(x => {
			StartCoroutine(swing(FishingState.CATCH, FishingState.FISH_OUT_WATER));
		});
	}

	/// <summary>
	/// Tilts the rod back and up again over Swing_Time, then moves on to next if the state is still
	/// from.
	/// </summary>
	IEnumerator swing(FishingState from, FishingState next)
	{
		for (float t = 0f; t < Swing_Time; t += Time.deltaTime) {
			transform.eulerAngles = new Vector3(-Swing_Angle * (float)Math.Sin(t / Swing_Time * Math.PI), 0, 0);
			yield return null;
		}
		transform.eulerAngles = Vector3.zero;
		if (FishingStater.Instance.IsFishingState(from)) {
			FishingStater.Instance.SetState(next);
		}
	}

	public void Refresh()
	{
		Load("Rods", Player.CurrentPlayer().GetCurrent<Rod>().TypeUID);
	}

	public GameObject GetTop()
	{
		return modelGo.transform.Find("Top").gameObject;
	}

	public GameObject GetRodRoot()
	{
		return gameObject;
	}
}
