using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The buy bars BuyManager has put on panels, keyed by panel.
/// </summary>
public class BuyGoStore
{
	private static BuyGoStore instance;

	public static BuyGoStore Instance {
		get {
			return instance ?? (instance = new BuyGoStore());
		}
	}

	public Dictionary<GameObject, GameObject> buys = new Dictionary<GameObject, GameObject>();
}
