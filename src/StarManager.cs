using UnityEngine;

/// <summary>
/// Lights the first stars of a row of star children named Star1, Star2, ... and hides the rest.
/// </summary>
public class StarManager
{
	private static StarManager instance;

	private int starNum;

	public static StarManager Instance {
		get {
			if (instance == null) {
				instance = new StarManager ();
			}
			return instance;
		}
	}

	public StarManager Select5()
	{
		starNum = 5;
		return this;
	}

	public StarManager Select3()
	{
		starNum = 3;
		return this;
	}

	public void Set(GameObject stars, int num)
	{
		for (int i = 1; i <= starNum; i++) {
			GameObject star = stars.transform.Find("Star" + i).gameObject;
			if (i <= num) {
				star.Show();
			} else {
				star.Hide();
			}
		}
	}

	/// <summary>
	/// A grade such as "0_E" gives one star for E up to five for A.
	/// </summary>
	public void Set(GameObject stars, string grade)
	{
		Set(stars, 'F' - grade.Split('_')[1][0]);
	}
}
