using UnityEngine;

/// <summary>
/// The fishing line from a start point to its end points; it can be drawn straight (reeled tight),
/// hidden, and shine during a reel rush.
/// </summary>
public class LineController : Singleton<LineController>, ILineController
{
	GameObject startPoint;
	GameObject endPointTop;
	GameObject endPointBottom;
	bool straighted;
	bool shining;

	public void Refresh(GameObject sp, GameObject ept, GameObject epb)
	{
		startPoint = sp;
		endPointTop = ept;
		endPointBottom = epb;
	}

	public void SetStraighted(bool v = true)
	{
		straighted = v;
	}

	public void HideLine()
	{
		gameObject.Hide();
	}

	public void ShowLine()
	{
		gameObject.Show();
	}

	public void PlayShine()
	{
		shining = true;
	}

	public void StopShine()
	{
		shining = false;
	}
}
