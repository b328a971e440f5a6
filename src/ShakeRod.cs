/*
 * Jitters its object briefly. Start records the resting position and begins one shake. LateUpdate
 * then offsets x and y randomly until shakeTimeLimit seconds pass. The static Shake restarts it
 * through the instance that ran Awake last.
 */
using UnityEngine;
using System;

public class ShakeRod : MonoBehaviour
{
	private float shakeTime;

	public float shakeTimeLimit = 0.2f;

	public bool IsShake;

	private Vector3 posBack;

	public float XOffset = 0.1f;
	public float YOffset;
	public float ZOffset;


	void Awake()
	{
		instance = this;
	}

	static ShakeRod instance;

	// Use this for initialization
	void Start()
	{
		shakeTime = shakeTimeLimit;
		IsShake = true;
		posBack = gameObject.transform.position;
	}

	// Update is called once per frame
	void LateUpdate()
	{
		if (IsShake && shakeTime > 0)
		{

			shakeTime -= Time.deltaTime;
			if (shakeTime <= 0)
			{
				IsShake = false;
				shakeTime = shakeTimeLimit;
				gameObject.transform.position = new Vector3(posBack.x, posBack.y, gameObject.transform.position.z);
			}
			else
			{

				// Random.value lies in 0..1, so the offset only goes toward positive x and y; for
				// example, XOffset 0.1 gives x between posBack.x and posBack.x + 0.1.
				gameObject.transform.position = new Vector3(posBack.x + XOffset * global::UnityEngine.Random.value, posBack.y + YOffset * global::UnityEngine.Random.value, gameObject.transform.position.z);
			}
		}
	}

	public static void Shake()
	{
		instance.IsShake = true;
	}
}
