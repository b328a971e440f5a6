using DalteRex;
using UnityEngine;
/// <summary>
/// Popup telling the player the energy has run out, shown instead of Buy Energy on the ultralow
/// app level.
/// </summary>
public class EnergyCheckUIHolder : BaseUIHolder
{
	[Binding]
	public GameObject Close;
	[Binding]
	public UILabel TextContent;
	public override void OnCreate ()
	{
		this.Close.UIEventListener ().onClick = delegate(GameObject go) {
			SoundManager.Instance.PlayButton ();
			new Intent (UIDispatcher.Instance.GetUriInCallRecords (1)).CloseAll ().DialogTween ().Go ();
		};
	}
	public override void OnOpen (Intent intent)
	{
		this.TextContent.text = "Energy: " + Player.CurrentPlayer ().PlayerEnergy + "/" + Player.CurrentPlayer ().EnergyLimit;
	}
}
