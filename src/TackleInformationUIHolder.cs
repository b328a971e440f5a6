/*
 * Confirms repairing a durable tackle item, or adding more of a one-off item, given as "attritor"
 * intent data. Refresh shows the before and after values and lets ViewHelper choose between the
 * coin and bucks buttons. PayFor charges through Player.SpendMoney with the cost and currency that
 * fit the item kind, passing a callback that applies RepairOrAddMore, records tracking, navigates
 * away and plays the repair sound. BuyManager is inserted on open and released on close, and the
 * Android feature view follows open, pause, resume and close.
 */
using DalteRex;
using System;
using UnityEngine;
public partial class TackleInformationUIHolder : BaseUIHolder
{
	[Binding]
	public GameObject Close;
	[Binding(Name = "Btn_PayBucks")]
	public GameObject PayBucks;
	[Binding(Name = "Btn_PayCoins")]
	public GameObject PayCoins;
	[Binding]
	public UISprite PropIcon;
	[Binding]
	public UILabel PropName;
	[Binding]
	public UILabel TextContentName;
	[Binding]
	public UILabel TextContentValue;
	[Binding]
	public UILabel TitleText;
	[Binding]
	public UILabel PayBucksText;
	[Binding]
	public UILabel PayCoinsText;
	private IAttritor attritor;
	private IAttritorType attritorType;
	public override void OnClose ()
	{
		BuyManager.Release ();
		AndroidJavaManager.CloseFeatureView ();
	}
    private void recordDataTrack()
    {
        // Exact type comparison: bait lures count as add-more, rods, floats, reels and hooks as
        // repairs, and any other type, subclasses included, is not tracked.
        if (this.attritorType.GetType() == typeof(BaitLureType))
        {
            DataTrack.LureBuy("addMore");
        }
        if (this.attritorType.GetType() == typeof(RodType) || this.attritorType.GetType() == typeof(FloatType) || this.attritorType.GetType() == typeof(ReelType) || this.attritorType.GetType() == typeof(HookType))
        {
            DataTrack.DurPropBuyRepair("repair");
        }
    }
    public override void OnCreate()
    {
        this.Close.UIEventListener().onClick = delegate(GameObject go)
        {
            // Inside the fishing scene the previous screen is reopened from the call records with
            // all others closed; elsewhere it steps back one.
            if (App.IsFishingScene())
            {
                new Intent(UIDispatcher.Instance.GetUriInCallRecords(1)).CloseAll().DialogTween().Go();
            }
            else
            {
                this.Back(1, false);
            }
            SoundManager.Instance.PlayButton();
        };
        this.PayCoins.UIEventListener().onClick = delegate(GameObject go)
        {
            this.PayFor(delegate()
            {
                Player.CurrentPlayer().RepairOrAddMore(this.attritor);
                recordDataTrack();
                // After paying in the fishing scene the fishing screen is reopened; elsewhere it
                // steps back one.
                if (App.IsFishingScene())
                {
                    new Intent(App.FISHING_URI).CloseAll().DialogTween().Go();
                }
                else
                {
                    this.Back(1, false);
                }
                SoundManager.Instance.PlayRepair();
            });
        };
        this.PayBucks.UIEventListener().onClick = onPayBucksClick;
    }
    public override void OnOpen (Intent intent)
	{
		IAttritor attritor = intent.GetData ("attritor", null) as IAttritor;
		// Refresh runs even without new data and reuses the attritor from the last open.
		if (attritor != null) {
			this.attritor = attritor;
			this.attritorType = attritor.GetAttritorType ();
		}
		this.Refresh ();
		SoundManager.Instance.PlayMenuPopout ();
		BuyManager.Insert (this.gameObject, true, true);
		AndroidJavaManager.ShowFeatureView ();
	}
	public override void OnPause ()
	{
		AndroidJavaManager.CloseFeatureView ();
	}
	public override void OnResume ()
	{
		AndroidJavaManager.ShowFeatureView ();
	}
	public void Refresh ()
	{
		if (this.attritor.OneOff) {
			this.TitleText.text = "Are you sure add more the tackle ?";
		} else {
			this.TitleText.text = "Are you sure repair the tackle ?";
		}
		this.PropIcon.spriteName = this.attritorType.PropID;
		this.PropName.text = this.attritorType.Name;
		if (this.attritor.OneOff) {
			// Num 2 with a type Num of 5 shows "2 -> 7".
			this.TextContentValue.text = this.attritor.Num + " -> " + (this.attritor.Num + this.attritorType.Num);
			this.TextContentName.text = "Quantity:";
		} else {
			// A repair always restores full durability, so 3 of 10 shows "3/10 -> 10/10".
			this.TextContentValue.text = string.Concat (new object[]{
				this.attritor.Durability,
				"/",
				this.attritorType.Durability,
				" -> ",
				this.attritorType.Durability,
				"/",
				this.attritorType.Durability
			});
			this.TextContentName.text = "Durability:";
		}
		if (this.attritor.OneOff) {
			// One-off items take their price from the type; durable ones use GetRepairCost and
			// RepairCurrency, and the flag is true for bucks.
			ViewHelper.SelectCurrencyButton (this.attritorType, this.PayCoins, this.PayBucks, this.PayCoinsText.gameObject, this.PayBucksText.gameObject);
		} else {
			ViewHelper.SelectCurrencyButton (this.attritor.GetRepairCost (), this.attritorType.RepairCurrency.Equals (App.CURRENCY_BUCKS), this.PayCoins, this.PayBucks, this.PayCoinsText.gameObject, this.PayBucksText.gameObject);
		}
	}
	/// <summary>
	/// Mirrors the cost choice in Refresh, so the amount and currency charged match the button
	/// shown; the bool tells SpendMoney whether to use bucks.
	/// </summary>
	private void PayFor(EventDelegate.Callback callback)
	{
        if (this.attritor.OneOff)
        {
            Player.CurrentPlayer().SpendMoney(this.attritorType.NumCurrency, this.attritorType.Currrecy.Equals(App.CURRENCY_BUCKS), callback);   
        }
        else
        {
            Player.CurrentPlayer().SpendMoney(this.attritor.GetRepairCost(), this.attritorType.RepairCurrency.Equals(App.CURRENCY_BUCKS), callback);   
        }
	}
}
