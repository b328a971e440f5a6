/*
 * Waits the given seconds in real time, ignoring Time.timeScale, by yielding once per frame.
 */
using UnityEngine;
using System.Collections;

public static class CoroutineUtil  {
	public static IEnumerator WaitForRealSeconds(float time){
		float start = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < start + time)
		{
			yield return null;
		}
	}
}
