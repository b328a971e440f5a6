/*
 * Lazily created singleton that takes fish models from GameObjectPool under the key "Fishs/" plus
 * the UID, names each one after its UID so IntoPool can rebuild that key, and poses, animates or
 * returns them; it also switches the fish shader's view-direction keywords.
 */
using UnityEngine;
using System.Collections.Generic;

public class FishManager {
	private static FishManager instance;
	private const string Fish_Prefabs_Path_Prefix = "Fishs";

	public static FishManager Instance {
		get {
			if (instance == null) {
				instance = new FishManager ();
			}
			return instance;
		}
	}

	public GameObject GetFishByUID(string UID) {
		GameObject fish = GameObjectPool.Instance.Pop(Fish_Prefabs_Path_Prefix+"/"+UID);
		// IntoPool builds the pool key from this name, so renaming the object sends it back under
		// another key.
		fish.name = UID;
		fish.Show ();
		return fish;
	}

	public void FixFishTransformOnDisplayOne(GameObject fish) {
		fish.transform.eulerAngles = new Vector3 (0, 90, 0);
		fish.transform.localPosition = new Vector3 (0, 0, 0);

		fish.transform.localScale = new Vector3 (270f, 270f, 270f);
	}

	public void PlaySwimming(GameObject fish) {
		fish.animation.Play ();
	}

	public void IntoPool(GameObject go) {
		GameObjectPool.Instance.Push(Fish_Prefabs_Path_Prefix+"/"+go.name, go);
	}

	public void IntoPool(List<GameObject> gos) {
		for(int i = 0;i < gos.Count;i ++) {
			IntoPool (gos [i]);
		}
	}

	/// <summary>
	/// The fish shader's view-direction lighting, off while one fish is shown close up.
	/// </summary>
	public void DisableUseViewDir() {
		Shader.DisableKeyword ("USE_VIEW_DIR_ON");
		Shader.EnableKeyword ("USE_VIEW_DIR_OFF");
	}

	public void EnableUseViewDir() {
		Shader.EnableKeyword ("USE_VIEW_DIR_ON");
		Shader.DisableKeyword ("USE_VIEW_DIR_OFF");
	}
}
