/*
 * Shows the equipped item of each tackle kind as an icon and a name, and sends each kind's button
 * to the tackle detail list. OnCreate wires the buttons once. OnOpen and OnResume both call
 * Refresh, so the display is rebuilt from the current player every time the screen appears. The
 * Insert calls in OnOpen are paired with the Release calls in OnClose.
 */
using DalteRex;
using UnityEngine;
/// <summary>
/// The tackle box: the equipped item of each kind, each button opening the owned items of that
/// kind.
/// </summary>
public class TackleBoxUIHolder : BaseUIHolder
{
	/// <summary>
	/// The screen Close returns to in the fishing scene (the fishing screen or Tackle Check).
	/// </summary>
	public static string Close_Uri;
	[Binding]
	public GameObject Close;
	[Binding]
	public GameObject Rod;
	[Binding]
	public GameObject RodIcon;
	[Binding]
	public GameObject RodText;
	[Binding]
	public GameObject Reel;
	[Binding]
	public GameObject ReelIcon;
	[Binding]
	public GameObject ReelText;
	[Binding]
	public GameObject Line;
	[Binding]
	public GameObject LineIcon;
	[Binding]
	public GameObject LineText;
	[Binding]
	public GameObject Float;
	[Binding]
	public GameObject FloatIcon;
	[Binding]
	public GameObject FloatText;
	[Binding]
	public GameObject Hook;
	[Binding]
	public GameObject HookIcon;
	[Binding]
	public GameObject HookText;
	[Binding]
	public GameObject BaitLure;
	[Binding]
	public GameObject BaitLureIcon;
	[Binding]
	public GameObject BaitLureText;
	public override void OnCreate ()
	{
		this.Close.UIEventListener ().onClick = delegate(GameObject go) {
			new Intent (Close_Uri).CloseAll ().DialogTween ().Go ();
			SoundManager.Instance.PlayButton ();
		};
		// The detail screen turns this title into a class name with toTitleCase and Type.GetType,
		// so each string must end up as one of the classes in Tackles.cs.
		this.onClickOpen (this.Rod, "rod");
		this.onClickOpen (this.Reel, "reel");
		this.onClickOpen (this.Line, "line");
		this.onClickOpen (this.Float, "float");
		this.onClickOpen (this.Hook, "hook");
		this.onClickOpen (this.BaitLure, "baitLure");
	}
	private void onClickOpen (GameObject button, string title)
	{
		button.UIEventListener ().onClick = delegate(GameObject go) {
			// The scene is checked when the button is clicked, not when the listener is set. In
			// the fishing scene the whole stack closes and the detail list opens as a dialog;
			// elsewhere only this screen is replaced.
			if (App.IsFishingScene ()) {
				new Intent (App.TACKLE_DETAIL_URI).PutData ("title", title).CloseAll ().DialogTween ().Go ();
			} else {
				new Intent (App.TACKLE_DETAIL_URI).PutData ("title", title).CloseCurrent ().Go ();
			}
			SoundManager.Instance.PlayButton ();
		};
	}
	public override void OnOpen (Intent intent)
	{
		if (!App.IsFishingScene ()) {
			this.Close.Hide ();
		}
		this.Refresh ();
		BuyManager.Insert (this.gameObject, false);
		ShopAndTackleButtonManager.Insert (this.gameObject, null);
	}
	public override void OnOpenTweenFinish ()
	{
		if (App.IsFishingScene () && TutorialUIHolder.IsTutorial_Equipment) {
			new Intent (App.TUTORIAL_URI).DisableAll (false).NoTween ().NoRecord ().Go ();
		}
	}
	public override void OnResume ()
	{
		this.Refresh ();
	}
	public override void OnClose ()
	{
		BuyManager.Release ();
		ShopAndTackleButtonManager.Release ();
	}
	public void Refresh ()
	{
		Player player = Player.CurrentPlayer ();
		// global:: is needed because this class has GameObject fields named Rod, Reel, Line,
		// Float, Hook and BaitLure, and those fields would be found first where the names are used
		// as types.
		this.show (this.RodIcon, this.RodText, player.GetCurrent<global::Rod> ());
		this.show (this.ReelIcon, this.ReelText, player.GetCurrent<global::Reel> ());
		this.show (this.LineIcon, this.LineText, player.GetCurrent<global::Line> ());
		this.show (this.FloatIcon, this.FloatText, player.GetCurrent<global::Float> ());
		this.show (this.HookIcon, this.HookText, player.GetCurrent<global::Hook> ());
		this.show (this.BaitLureIcon, this.BaitLureText, player.GetCurrent<global::BaitLure> ());
	}
	private void show (GameObject icon, GameObject text, IAttritor equipped)
	{
		// equipped is used at once, so every kind must have an equipped item whenever Refresh
		// runs.
		IAttritorType type = equipped.GetAttritorType ();
		icon.UISprite ().spriteName = type.PropID;
		text.UILabel ().text = type.Name;
	}
}
