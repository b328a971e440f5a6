/*
 * Credits screen whose close button plays the button sound and steps back one screen, while the
 * Android feature view is shown on open and resume and hidden on pause and close.
 */
using DalteRex;
using UnityEngine;
public class CreditsUIHolder : BaseUIHolder
{
	[Binding]
	public GameObject Close;
	public override void OnCreate ()
	{
		this.Close.GetComponent<UIEventListener>().onClick = delegate(GameObject go)
		{
			SoundManager.Instance.PlayButton();
			this.Back(1, false);
		};
	}
	public override void OnOpen (Intent intent)
	{
		AndroidJavaManager.ShowFeatureView();
	}
	
	public override void OnPause ()
	{
		AndroidJavaManager.CloseFeatureView();
	}

	public override void OnResume ()
	{
		AndroidJavaManager.ShowFeatureView();
	}

	public override void OnClose ()
	{
		AndroidJavaManager.CloseFeatureView();
	}
}
