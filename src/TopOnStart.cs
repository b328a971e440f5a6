/*
 * Resets a named scroll panel to a fixed starting view. The static constructor fills two tables
 * keyed by screen name. Reposition removes the object's UIAnchor, zeroes the clip offset while
 * keeping its size, places the object at its start position and scrolls it by the table offset. A
 * key must appear in both tables; an unknown key throws KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

public class TopOnStart
{
	static TopOnStart()
	{
		postions = new Dictionary<string, Vector3>
		{
			{"mission",new Vector3(0f,120f,0f)},
			{"aquarium",new Vector3(-97f,127f,0f)},
			{"treasure", new Vector3(0f,119f,0f)},
			{"fishPedia", new Vector3(-96f,107f,0f)},
			{"trophy", new Vector3(0f,120f,0f)},
			{"shopDetail",new Vector3(0f,120f,0f)},
			{"tackleDetail",new Vector3(0f,120f,0f)},
			{"freeFishing",new Vector3(-101f,0f,0f)},
			{"shopPackageDetail",new Vector3(0f,120f,0f)},
		};

		initPostions = new Dictionary<string, Vector3>
		{
			{"mission",new Vector3(0f,-14f,0f)},
			{"aquarium",new Vector3(0f,-36f,0f)},
			{"treasure", new Vector3(0f,-16f,0f)},
			{"fishPedia", new Vector3(0f,-14f,0f)},
			{"trophy", new Vector3(0f,-2f,0f)},
			{"shopDetail",new Vector3(0f,-2f,0f)},
			{"tackleDetail",new Vector3(0f,-2f,0f)},
			{"freeFishing",new Vector3(55.8f,-313.2f,0f)},
			{"shopPackageDetail",new Vector3(0f,-2f,0f)},
		};
	}

	private static Dictionary<string, UnityEngine.Vector3> postions;

	private static Dictionary<string, UnityEngine.Vector3> initPostions;

	public static void Reposition(string key, UnityEngine.GameObject gameObject)
	{
		var scrollView = gameObject.GetComponent<UIScrollView>();
		var panel = gameObject.UIPanel();

		if (gameObject.GetComponent<UIAnchor>() != null)
		{
			// DestroyImmediate removes the anchor now rather than at frame end, so it is gone
			// before the position is set below.
			UnityEngine.Object.DestroyImmediate(gameObject.GetComponent<UIAnchor>());
		}

		panel.clipRange = new UnityEngine.Vector4(0, 0, panel.clipRange.z, panel.clipRange.w);
		gameObject.transform.localPosition = initPostions[key];
		// MoveRelative shifts from the position just set; for "aquarium" the object starts at
		// (0,-36,0) and then moves by (-97,127,0).
		scrollView.MoveRelative(postions[key]);
	}
}
