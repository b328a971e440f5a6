/*
 * Shows six bucks packs as buttons and turns each click into either a store purchase or, when the
 * global config enables cheat recharge, a direct credit to the current player. OnCreate builds the
 * pack-to-button map, wires the close and pack listeners and writes the amount labels. The open,
 * resume, pause and close hooks show and hide the feature view in pairs and reset the click
 * throttle that the cheat path shares with a half-second timer.
 */
using UnityEngine;
using System.Collections.Generic;
using UniRx;
using DalteRex;

public class BuyBucksUIHolder : BaseUIHolder {

    [Binding(Name = "1d99")] public GameObject d1d99;
    [Binding(Name = "4d99")] public GameObject d4d99;
    [Binding(Name = "9d99")] public GameObject d9d99;
    [Binding(Name = "19d99")]
    public GameObject d19d99;
    [Binding(Name = "49d99")]
    public GameObject d49d99;
    [Binding(Name = "99d99")]
    public GameObject d99d99;

    [Binding(Name = "1d99Text")] public UILabel d1d99Text;
    [Binding(Name = "4d99Text")] public UILabel d4d99Text;
    [Binding(Name = "9d99Text")] public UILabel d9d99Text;
    [Binding(Name = "19d99Text")]
    public UILabel d19d99Text;
    [Binding(Name = "49d99Text")]
    public UILabel d49d99Text;
    [Binding(Name = "99d99Text")]
    public UILabel d99d99Text;

    /// <summary>
    /// Keyed by the same bucks amounts that SkuID_To_Bucks yields, so a changed pack amount needs
    /// the matching key here too.
    /// </summary>
    public Dictionary<int, string> Bucks_To_Dollars = new Dictionary<int, string>{
		{10, App.ValueDolloar_1_99},//$1.99
		{25, App.ValueDolloar_4_99},
		{60, App.ValueDolloar_9_99},
		{125, App.ValueDolloar_19_99},//19.99
		{325, App.ValueDolloar_49_99},
		{700, App.ValueDolloar_99_99}
	};

    /// <summary>
    /// Source of the amount credited and animated by buyBucksCheat; the label literals at the end
    /// of OnCreate repeat these values and must be kept in step by hand.
    /// </summary>
    public Dictionary<SKU_ID, int> SkuID_To_Bucks = new Dictionary<SKU_ID, int>{
		{SKU_ID.cash1_99, 10},
		{SKU_ID.cash4_99, 25},
		{SKU_ID.cash9_99, 60},
		{SKU_ID.cash19_99, 125},
		{SKU_ID.cash49_99, 325},
		{SKU_ID.cash99_99, 700}
	}; 

    [Binding]
    public GameObject Close;

    public Intent LastIntent;

    public override void OnCreate()
    {

        // Built here because a C# field initializer cannot read the bound button fields;
        // buyBucksCheat indexes this map, so each SKU_ID used by a listener needs an entry.
        SkuID_To_Go = new Dictionary<SKU_ID, GameObject>{
		    {SKU_ID.cash1_99, d1d99},
		    {SKU_ID.cash4_99, d4d99},
		    {SKU_ID.cash9_99, d9d99},
		    {SKU_ID.cash19_99, d19d99},
		    {SKU_ID.cash49_99, d49d99},
		    {SKU_ID.cash99_99, d99d99}
	    };

        // Outside the main and fishing scenes the click only plays the button sound and the screen
        // stays open.
        Close.GetComponent<UIEventListener>().onClick = (GameObject go) =>
        {

            if (App.IsMainScene())
            {
                Back();
            }
            else if (App.IsFishingScene()) {
                // Goes to the URI at index 1 of the dispatcher's call records, closing every open
                // dialog first.
                new Intent(UIDispatcher.Instance.GetUriInCallRecords(1))
                    .CloseAll()
                    .DialogTween()
                    .Go();
            }
            SoundManager.Instance.PlayButton();
        };



        d1d99.GetComponent<UIEventListener>().onClick = (GameObject go) =>
        {

            // The config flag is read on each click, so changing it takes effect without reopening
            // the screen; the five listeners below follow the same pattern.
            if (!GlobalConfig.Data().OpenCheatRecharge)
            {
                buyBucks(SKU_ID.cash1_99);
            }
            else
            {
                buyBucksCheat(SKU_ID.cash1_99);
            }

        };
        d4d99.GetComponent<UIEventListener>().onClick = (GameObject go) =>
        {

            if (!GlobalConfig.Data().OpenCheatRecharge)
            {
                buyBucks(SKU_ID.cash4_99);
            }
            else
            {
                buyBucksCheat(SKU_ID.cash4_99);
            }

        };
        d9d99.GetComponent<UIEventListener>().onClick = (GameObject go) =>
        {

            if (!GlobalConfig.Data().OpenCheatRecharge)
            {
                buyBucks(SKU_ID.cash9_99);
            }
            else
            {
                buyBucksCheat(SKU_ID.cash9_99);
            }

        };
        d19d99.GetComponent<UIEventListener>().onClick = (GameObject go) =>
        {

            if (!GlobalConfig.Data().OpenCheatRecharge)
            {
                buyBucks(SKU_ID.cash19_99);
            }
            else
            {
                buyBucksCheat(SKU_ID.cash19_99);
            }

        };
        d49d99.GetComponent<UIEventListener>().onClick = (GameObject go) =>
        {

            if (!GlobalConfig.Data().OpenCheatRecharge)
            {
                buyBucks(SKU_ID.cash49_99);
            }
            else
            {
                buyBucksCheat(SKU_ID.cash49_99);
            }

        };
        d99d99.GetComponent<UIEventListener>().onClick = (GameObject go) =>
        {

            if (!GlobalConfig.Data().OpenCheatRecharge)
            {
                buyBucks(SKU_ID.cash99_99);
            }
            else
            {
                buyBucksCheat(SKU_ID.cash99_99);
            }

        };

        // Literal copies of the SkuID_To_Bucks values, e.g. the cash19_99 button reads 125.
        d1d99Text.text = "10";
        d4d99Text.text = "25";
        d9d99Text.text = "60";
        d19d99Text.text = "125";
        d49d99Text.text = "325";
        d99d99Text.text = "700";

    }

    /// <summary>
    /// Hands the SKU to the Android bridge; unlike buyBucksCheat, nothing is credited or animated
    /// here.
    /// </summary>
    void buyBucks(SKU_ID skuId)
    {
        AndroidJavaManager.Purchase(skuId);
    }

    /// <summary>
    /// Throttle for the cheat path: cleared by a credit and set again by the timer, OnOpen or
    /// OnResume.
    /// </summary>
    bool canBuy = true;
    void buyBucksCheat(SKU_ID skuId)
    {
        if (!canBuy)
        {
            return;
        }
        canBuy = false;
        var player = Player.CurrentPlayer();
        // For cash19_99 this adds 125 bucks, and the icon tween below starts 20 units above that
        // button's local position showing 125.
        player.RechargeBucks(SkuID_To_Bucks[skuId]);
        IconTween.Begin(SkuID_To_Go[skuId].transform.localPosition + new Vector3(0, 20f, 0), "buck", SkuID_To_Bucks[skuId], false);

        SoundManager.Instance.PlayBucks();

        // Re-enables credits after 0.5 s on the main thread; a click inside that window returns at
        // the top without crediting.
        Observable.Timer(System.TimeSpan.FromSeconds(0.5), Scheduler.MainThread)
                       .ObserveOnSceneThread()
                       .Subscribe(e =>
                       {
                           canBuy = true;
                       });
    }

    public void Refresh()
    {

    }

    public Dictionary<SKU_ID, GameObject> SkuID_To_Go = new Dictionary<SKU_ID, GameObject>();

    public override void OnOpen(Intent intent)
    {
        LastIntent = intent;
        SoundManager.Instance.PlayMenuPopout();
        // Registered with true, where the package detail screen passes false; OnClose releases it.
        BuyManager.Insert(this.gameObject, true);

        AndroidJavaManager.ShowFeatureView();/////显示悬浮购买充值入口

        // Reset on open so a credit made just before the screen last closed doesn't block the
        // first click.
        canBuy = true;

    }

    public override void OnClose()
    {
        
        BuyManager.Release();
        AndroidJavaManager.CloseFeatureView();
    }

    public override void OnResume()
    {
        AndroidJavaManager.ShowFeatureView();/////显示悬浮购买充值入口
        
        canBuy = true;

    }

    public override void OnPause()
    {
        // Paired with OnResume and OnClose so the feature view shows only while this screen is
        // open and not paused.
        AndroidJavaManager.CloseFeatureView();
        
    }
}
