/*
 * Each late frame poses this object and its target from the target's height. A factor from y
 * blends this object's x tilt from 12 to -5, its z roll from 0 to -30 and its z position from -5.2
 * to -4. A second factor rewrites the target's own z and rotation. Nothing happens while target is
 * unset.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
		d = 12.0F;
		distance = 4.2f;
	}

	// Update is called once per frame
	void LateUpdate()
	{
		if (!target) return;

		var middleY = target.position.y;
		if (middleY > 4f)
		{
			factor = 1.0f;
		}
		else if (middleY < 3.4f)
		{
			factor = 0.0f;
		}
		else
		{
			// Linear between 3.4 and 4; for example, y 3.7 gives (3.7-3.4)/0.6 = 0.5, a tilt of
			// 3.5 and a z of -4.6.
			factor = (middleY - 3.4f) / 0.6f;
		}


		// The branch is picked by last frame's targetFactor, not by y; from its default of 0 it
		// takes y/3.5, so y 1.75 gives 0.5.
		if (targetFactor > 4f)
		{
			targetFactor = 1.0f;
		}
		else if (targetFactor < 0f)
		{
			targetFactor = 0.0f;
		}
		else
		{
			targetFactor = middleY / 3.5f;
		}


		var angleX = Mathf.LerpAngle(d, -5, Mathf.Pow(factor, 1));
		var angleZ = Mathf.LerpAngle(0, -30, Mathf.Pow(factor, 1));


		// LerpAngle and Lerp clamp t to 0..1, so targetFactor values above 1 act as 1.
		var targetAngleY = Mathf.LerpAngle(-10f, -30f, targetFactor);
		var targetAngleX = Mathf.LerpAngle(-20f, -50f, targetFactor);
		var targetAngleZ = Mathf.LerpAngle(-90f, -105f, targetFactor);
		var targetZ = Mathf.Lerp(0f, -2f, targetFactor * targetFactor);


		target.position = new Vector3(target.position.x, target.position.y, targetZ);

		target.eulerAngles = new Vector3(targetAngleX, targetAngleY, targetAngleZ);


		var dis = Mathf.Lerp(-5.2f, -4f, factor);
		transform.eulerAngles = new Vector3(angleX, transform.eulerAngles.y, angleZ);

		transform.position = new Vector3(transform.position.x, transform.position.y, dis);

	}


	public float distance = 4.2f;
	public Transform target;
	private float d;
	private float ref_t;
	private float factor;
	private float targetFactor;

}
