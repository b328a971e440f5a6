using DalteRex;
using UnityEngine;
/// <summary>
/// Pause dialog over fishing, opened with game time stopped: Resume reopens fishing (which sets
/// time running again); Leave loads the lobby.
/// </summary>
public class PausedUIHolder : BaseUIHolder
{
	[Binding]
	public GameObject Resume;
	[Binding]
	public GameObject Leave;

	public override void OnCreate ()
	{
		Resume.OnClick (delegate(GameObject go) {
			SoundManager.Instance.PlayButton ();
			new Intent (App.FISHING_URI).CloseAll ().DialogTween ().Go ();
		});
		Leave.OnClick (delegate(GameObject go) {
			SoundManager.Instance.PlayButton ();
			Time.timeScale = 1;
			string scene = CheckLevel.IsAppLevelUltralow () ? "Main_Ultralow" : "Main";
			new Intent (App.LOADING_URI).PutData ("scene", scene).PutData ("uri", App.FREE_FISHING_URI).CloseAll ().Go ();
		});
	}
}
