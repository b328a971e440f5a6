/*
 * Peeks the shared pool for the current place's water prefab, keyed by Path_Prefix plus the second
 * underscore-separated part of WaterType.
 */
using System;
using UnityEngine;

public class WaterManager {
	private static WaterManager instance;
	public static string Path_Prefix = "CustomWater/Prefabs/";

	private WaterManager() {
	}

	public static WaterManager Instance {
		get {
			if (instance == null) {
				instance = new WaterManager ();
			}
			return instance;
		}
	}

	public void InitCurrentPlace() {
		// Any failure, such as no underscore, is ignored.
		try {
			GameObjectPool.Instance.Peek(Path_Prefix+Player.CurrentPlayer().GetCurrentPlace().WaterType.Split('_')[1]);
		}
		catch	(Exception) {
			// do nothing;
		}
	}
}
