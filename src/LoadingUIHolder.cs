using UniRx;
using UnityEngine;
using DalteRex;

/// <summary>
/// Loading screen: once it is in, loads the scene named by "scene", shows the progress, and
/// opens "uri" in the new scene with the same data.
/// </summary>
public class LoadingUIHolder : BaseUIHolder
{
	[Binding]
	public UILabel ProgressText;

	private Intent intent;

	public override void OnOpen (Intent intent)
	{
		this.intent = intent;
		ProgressText.text = "0%";
	}

	public override void OnOpenTweenFinish ()
	{
		AsyncOperation asyncOperation = Application.LoadLevelAsync (intent.GetData ("scene") as string);
		asyncOperation.ToObservable ().Subscribe (p => {
			ProgressText.text = Mathf.RoundToInt (p * 100) + "%";
		});
		new Intent (intent.GetData ("uri") as string).PutData (intent.GetData ()).ChangeScene (asyncOperation).NoTween ().Go ();
	}
}
