using DalteRex;
using UnityEngine;
/// <summary>
/// Start menu; Play goes into the lobby.
/// </summary>
public class MenuUIHolder : BaseUIHolder
{
	[Binding]
	public GameObject Play;

	public override void OnCreate ()
	{
		Play.OnClick (delegate(GameObject go) {
			SoundManager.Instance.PlayButton ();
			Go (App.FREE_FISHING_URI);
		});
	}
}
