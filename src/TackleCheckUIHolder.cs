/*
 * Shows one tackle item passed as "attritor" intent data: its quantity if OneOff, otherwise its
 * durability against the type's maximum. Close reopens the screen one step back in the call
 * records. The main button opens the repair or add-more confirmation with the same attritor, and
 * the switch button opens the tackle detail screen. When CheckLevel reports the ultralow level,
 * both buttons instead load the Main_Ultralow scene into free fishing.
 */
using DalteRex;
using UnityEngine;
public class TackleCheckUIHolder : BaseUIHolder
{
	[Binding]
	public GameObject Close;
	[Binding]
	public GameObject BigAddMoreOrRepair;
	[Binding]
	public UILabel BigAddMoreOrRepairText;
	[Binding]
	public GameObject SwitchTackle;
	[Binding]
	public UISprite PropIcon;
	[Binding]
	public UILabel PropName;
	[Binding]
	public UILabel TextContent;
	[Binding]
	public UILabel TitleText;
	private IAttritor attritor;
	private IAttritorType attritorType;
	public override void OnClose ()
	{
		AndroidJavaManager.CloseFeatureView ();
	}
	public override void OnCreate ()
	{
		this.Close.UIEventListener ().onClick = delegate(GameObject go) {
			new Intent (UIDispatcher.Instance.GetUriInCallRecords (1)).CloseAll ().DialogTween ().Go ();
		};
		this.BigAddMoreOrRepair.UIEventListener ().onClick = delegate(GameObject go) {
			if (!CheckLevel.IsAppLevelUltralow ()) {
				new Intent (App.TACKLE_INFORMATION_URI).PutData ("attritor", this.attritor).CloseAll ().DialogTween ().Go ();
			} else {
				new Intent (App.LOADING_URI).PutData ("scene", "Main_Ultralow").PutData ("uri", App.FREE_FISHING_URI).CloseAll ().Go ();
			}
		};
		this.SwitchTackle.UIEventListener ().onClick = delegate(GameObject go) {
			if (!CheckLevel.IsAppLevelUltralow ()) {
				// Points the close targets of the shop and the tackle box back to this screen
				// before leaving for the detail screen.
				ShopUIHolder.Close_Uri = (TackleBoxUIHolder.Close_Uri = App.TACKLE_CHECK_URI);
				// The title is the attritor's runtime type name with its first letter lowered by
				// toLowerFirst.
				new Intent (App.TACKLE_DETAIL_URI).PutData ("title", this.attritor.GetType ().ToString () .toLowerFirst ( )).CloseAll ().DialogTween ().Go ();
			} else {
				new Intent (App.LOADING_URI).PutData ("scene", "Main_Ultralow").PutData ("uri", App.FREE_FISHING_URI).CloseAll ().Go ();
			}
		};
	}
	public override void OnOpen (Intent intent)
	{
		IAttritor attritor = intent.GetData ("attritor", null) as IAttritor;
		// Only new attritor data replaces the fields and refreshes; without it the fields from the
		// last open stay.
		if (attritor != null) {
			this.attritor = attritor;
			this.attritorType = attritor.GetAttritorType ();
			this.Refresh ();
		}
		AndroidJavaManager.ShowFeatureView ();
	}
	public override void OnResume ()
	{
		// Refresh uses the stored fields, so it relies on an earlier open having supplied an
		// attritor.
		this.Refresh ();
	}
	public void Refresh ()
	{
		this.TitleText.text = "Check Your Tackle !";
		this.PropName.text = this.attritorType.Name;
		this.PropIcon.spriteName = this.attritorType.PropID;
		if (this.attritor.OneOff) {
			this.TextContent.text = "Quantity: " + this.attritor.Num;
		} else {
			// Durability 3 on a type with 10 reads "Durability: 3/10".
			this.TextContent.text = string.Concat (new object[]{ "Durability: ", this.attritor.Durability, "/", this.attritorType.Durability });
		}
		if (this.attritor.OneOff) {
			this.BigAddMoreOrRepairText.text = "Add More";
		} else {
			this.BigAddMoreOrRepairText.text = "Repair";
		}
	}
}
