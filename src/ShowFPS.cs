/*
 * Measures frame rate in real time: every frame is counted, and once updateInterval seconds pass,
 * currFPS becomes frames divided by elapsed seconds, e.g. 30 frames in 0.5 s gives 60.
 */
using UnityEngine;

public class ShowFPS : MonoBehaviour
{
	public float updateInterval = 0.5f;
	double lastInterval;
	int frames = 0;
	float currFPS;

	void Start()
	{
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}

	void Update()
	{
		++frames;
		float timeNow = Time.realtimeSinceStartup;
		if (timeNow > lastInterval + updateInterval)
		{
			currFPS = (float)(frames / (timeNow - lastInterval));
			frames = 0;
			lastInterval = timeNow;
		}
	}
}
