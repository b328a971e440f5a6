using DalteRex;
using UnityEngine;
/// <summary>
/// Asks for a rating: Rate opens the game's store page, Later does not; both go back to fishing.
/// </summary>
public class RateUsUIHolder : BaseUIHolder
{
	[Binding]
	public GameObject Rate;
	[Binding]
	public GameObject Later;

	public override void OnCreate ()
	{
		Rate.OnClick (delegate(GameObject go) {
			SoundManager.Instance.PlayButton ();
			Application.OpenURL ("market://details?id=" + Application.bundleIdentifier);
			backToFishing ();
		});
		Later.OnClick (delegate(GameObject go) {
			SoundManager.Instance.PlayButton ();
			backToFishing ();
		});
	}

	private void backToFishing ()
	{
		new Intent (App.FISHING_URI).NoTween ().CloseAll ().Go ();
	}
}
