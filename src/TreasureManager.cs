/*
 * Lends treasure objects from the shared GameObjectPool under the key "Treasures/" plus UID, and
 * returns them under a key rebuilt from the object's name. InitCurrentPlace pops and pushes back
 * each treasure of the current place, so they end up held by the pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreasureManager {
	private static TreasureManager instance;
	private const string Treasure_Prefabs_Path_Prefix = "Treasures";

	public TreasureManager ()
	{
	}

	public static TreasureManager Instance {
		get {
			if (instance == null) {
				instance = new TreasureManager ();
			}
			return instance;
		}
	}

	public GameObject GetTreasureByUID(string UID) {
		GameObject treasure = GameObjectPool.Instance.Pop(Treasure_Prefabs_Path_Prefix+"/"+UID);
		// IntoPool rebuilds the pool key from this name, so the name must stay the UID.
		treasure.name = UID;
		treasure.Show ();
		return treasure;
	}

	public void FixTreasureTransformOnDisplayOne(GameObject treasure) {
		treasure.transform.eulerAngles = Vector3.zero;
		treasure.transform.localPosition = new Vector3 (0, 0, 0);

		treasure.transform.localScale = new Vector3 (270f, 270f, 270f);
	}

	public void Clear() {
	}

	public void IntoPool(GameObject go) {
		GameObjectPool.Instance.Push(Treasure_Prefabs_Path_Prefix+"/"+go.name, go);
	}

	public void IntoPool(List<GameObject> gos) {
		for(int i = 0;i < gos.Count;i ++) {
			IntoPool (gos [i]);
		}
	}

	public void InitCurrentPlace() {
		List<Treasure> treasures = Treasure.GetTreasuresByCurrentPlace ();
		foreach (Treasure treasure in treasures) {
			GameObject go = GetTreasureByUID (treasure.UID);
			IntoPool (go);
		}
	}
}
