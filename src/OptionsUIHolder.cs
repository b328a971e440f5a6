/*
 * A settings dialog where each of four toggle buttons reads the current Options, flips one flag
 * through its setter and then repaints all four labels through refresh. The music and sound-effect
 * toggles also start or stop the matching SoundManager loop, while Notification and Shake only
 * change the stored flag here. Close plays the button sound and calls Back.
 */
using DalteRex;
using UnityEngine;
/// <summary>
/// Options: music, sound effects, notification and shake, each switched by a tap and saved at
/// once; Credits opens the credits over it.
/// </summary>
public class OptionsUIHolder : BaseUIHolder
{
	[Binding]
	public GameObject Close;
	[Binding]
	public GameObject Credits;
	[Binding]
	public GameObject Music;
	[Binding]
	public GameObject SoundFX;
	[Binding]
	public GameObject Notification;
	[Binding]
	public GameObject Shake;

	public override void OnCreate ()
	{
		Close.OnClick (delegate(GameObject go) {
			SoundManager.Instance.PlayButton ();
			Back (1, false);
		});
		Credits.OnClick (delegate(GameObject go) {
			SoundManager.Instance.PlayButton ();
			GoAsDialog (App.CREDITS_URI);
		});
		Music.OnClick (delegate(GameObject go) {
			Options o = Options.CurrentOptions ();
			o.Music (!o.OpenMusic);
			// The flag is read again after the setter, so the loop follows the stored value: a
			// flip from off to on resumes the loop.
			if (o.OpenMusic) {
				SoundManager.Instance.ResumeMusicLoop ();
			} else {
				SoundManager.Instance.StopMusicLoop ();
			}
			refresh ();
		});
		SoundFX.OnClick (delegate(GameObject go) {
			Options o = Options.CurrentOptions ();
			o.SoundFX (!o.OpenSoundFX);
			if (o.OpenSoundFX) {
				SoundManager.Instance.ResumeFxLoop ();
			} else {
				SoundManager.Instance.StopFxLoop ();
			}
			refresh ();
		});
		Notification.OnClick (delegate(GameObject go) {
			Options o = Options.CurrentOptions ();
			o.Notification (!o.OpenNotification);
			refresh ();
		});
		Shake.OnClick (delegate(GameObject go) {
			Options o = Options.CurrentOptions ();
			o.Shake (!o.UseShake);
			refresh ();
		});
	}

	public override void OnOpen (Intent intent)
	{
		// Labels are set from the stored options on every open, before the popout sound plays.
		refresh ();
		SoundManager.Instance.PlayMenuPopout ();
	}

	private void refresh ()
	{
		Options o = Options.CurrentOptions ();
		show (Music, o.OpenMusic);
		show (SoundFX, o.OpenSoundFX);
		show (Notification, o.OpenNotification);
		show (Shake, o.UseShake);
	}

	private static void show (GameObject button, bool on)
	{
		button.FindChild ("Text").UILabel ().text = on ? "On" : "Off";
	}
}
