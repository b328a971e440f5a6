using System.Collections;
using UniRx;
using UnityEngine;

/// <summary>
/// The bait or lure, holding the equipped one's model. In FLYING it flies from the rod top to the
/// cast distance; its landing starts WAITING.
/// </summary>
public class BaitLureController : TackleModelController<BaitLureController>, IBaitLureController
{
	const float Fly_Time = 1f;
	const float Fly_Height = 3f;

	void Start()
	{
		FishingStater.Instance.FishingStateSubject.Where(x => x == FishingState.FLYING).ObserveOnSceneThread().Subscribe(x => {
			StartCoroutine(fly());
		});
	}

	/// <summary>
	/// Moves the bait along an arc to the water at the cast distance, mapped to metres on z.
	/// </summary>
	IEnumerator fly()
	{
		Vector3 from = GetHandler().transform.position;
		Vector3 to = new Vector3(from.x, 0, FishingProcessController.MapFtToM(FishingData.Distance));
		for (float t = 0f; t < Fly_Time; t += Time.deltaTime) {
			float r = t / Fly_Time;
			modelGo.transform.position = Vector3.Lerp(from, to, r) + new Vector3(0, Fly_Height * 4 * r * (1 - r), 0);
			yield return null;
		}
		modelGo.transform.position = to;
		if (FishingStater.Instance.IsFishingState(FishingState.FLYING)) {
			FishingStater.Instance.SetState(FishingState.WAITING);
		}
	}

	public void Refresh()
	{
		Load("BaitLures", Player.CurrentPlayer().GetCurrent<BaitLure>().TypeUID);
	}

	public GameObject GetTop()
	{
		return modelGo.transform.Find("Top").gameObject;
	}

	/// <summary>
	/// The bait hangs from the rod top.
	/// </summary>
	public GameObject GetHandler()
	{
		return RodController.Instance.GetTop();
	}
}
