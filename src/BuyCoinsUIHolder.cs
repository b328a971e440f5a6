/*
 * Sells six coin packs, each tied to a button and an SKU_ID. The constructor builds the price and
 * coin-amount tables. OnCreate maps each SKU to its button, then gives each button a handler that
 * checks GlobalConfig's OpenCheatRecharge at click time: when it is off, a store purchase starts
 * through AndroidJavaManager.Purchase; when it is on, the coins are credited directly with an icon
 * animation. canBuy limits the direct path to one credit per half second and is reset on open and
 * resume. Close goes back one screen, in a way that depends on the scene.
 */
using System;
using System.Collections.Generic;
using DalteRex;
using UniRx;
using UnityEngine;

public class BuyCoinsUIHolder : BaseUIHolder
{
    [Binding(Name = "1d99")]
    public GameObject d1d99;

    [Binding(Name = "4d99")]
    public GameObject d4d99;

    [Binding(Name = "9d99")]
    public GameObject d9d99;

    [Binding(Name = "19d99")]
    public GameObject d19d99;

    [Binding(Name = "49d99")]
    public GameObject d49d99;

    [Binding(Name = "99d99")]
    public GameObject d99d99;

    [Binding(Name = "1d99Text")]
    public UILabel d1d99Text;

    [Binding(Name = "4d99Text")]
    public UILabel d4d99Text;

    [Binding(Name = "9d99Text")]
    public UILabel d9d99Text;

    [Binding(Name = "19d99Text")]
    public UILabel d19d99Text;

    [Binding(Name = "49d99Text")]
    public UILabel d49d99Text;

    [Binding(Name = "99d99Text")]
    public UILabel d99d99Text;

    [Binding]
    public GameObject Close;

    /// <summary>
    /// Holds the intent from the most recent OnOpen.
    /// </summary>
    public Intent LastIntent;

    /// <summary>
    /// Maps a coin amount to its price text. For example, 1200 gives "9.99". Its keys are the same
    /// amounts that SkuID_To_Coins yields.
    /// </summary>
    public Dictionary<int, string> Coins_To_Dollars;

    /// <summary>
    /// The number of coins credited per SKU by the direct path. For example, coins19_99 credits
    /// 2500.
    /// </summary>
    public Dictionary<SKU_ID, int> SkuID_To_Coins;

    /// <summary>
    /// Filled in OnCreate. buyCoinsCheat looks up the start position of the icon here, so it needs
    /// OnCreate to have run first.
    /// </summary>
    public Dictionary<SKU_ID, GameObject> SkuID_To_Go;

    private bool canBuy;

    public BuyCoinsUIHolder()
    {
        Dictionary<int, string> dictionary = new Dictionary<int, string>();
        dictionary.Add(200, "1.99");
        dictionary.Add(500, "4.99");
        dictionary.Add(1200, "9.99");
        dictionary.Add(2500, "19.99");
        dictionary.Add(6500, "49.99");
        dictionary.Add(14000, "99.99");
        this.Coins_To_Dollars = dictionary;
        Dictionary<SKU_ID, int> dictionary2 = new Dictionary<SKU_ID, int>();
        dictionary2.Add(SKU_ID.coins1_99, 200);
        dictionary2.Add(SKU_ID.coins4_99, 500);
        dictionary2.Add(SKU_ID.coins9_99, 1200);
        dictionary2.Add(SKU_ID.coins19_99, 2500);
        dictionary2.Add(SKU_ID.coins49_99, 6500);
        dictionary2.Add(SKU_ID.coins99_99, 14000);
        this.SkuID_To_Coins = dictionary2;
        this.canBuy = true;
    }

    /// <summary>
    /// Only hands the SKU to AndroidJavaManager.Purchase. No coins are credited in this class on
    /// this path.
    /// </summary>
    private void buyCoins(SKU_ID skuId)
    {
        AndroidJavaManager.Purchase(skuId);
    }

    private void buyCoinsCheat(SKU_ID skuId)
    {
        if (!this.canBuy)
        {
            return;
        }
        // The lock is taken before crediting, and the timer below lifts it after 0.5 s. Clicks on
        // any pack during that window are ignored.
        this.canBuy = false;
        Player.CurrentPlayer().RechargeCoins(this.SkuID_To_Coins[skuId]);
        // The icon starts 20 units above the clicked button's local position and carries the
        // credited amount, for example 14000 for coins99_99.
        IconTween.Begin(this.SkuID_To_Go[skuId].transform.localPosition + new Vector3(0f, 20f, 0f), "coin", this.SkuID_To_Coins[skuId], false);
        SoundManager.Instance.PlayCoins();
        // The timer fires once, and its callback is observed on the scene thread, so canBuy is
        // reset there.
        Observable.Timer(TimeSpan.FromSeconds(0.5), Scheduler.MainThread).ObserveOnSceneThread().Subscribe(delegate(long e)
        {
            this.canBuy = true;
        });
    }

    public override void OnCreate()
    {
        this.SkuID_To_Go = new Dictionary<SKU_ID, GameObject>
        {
            {
                SKU_ID.coins1_99,
                this.d1d99
            },
            {
                SKU_ID.coins4_99,
                this.d4d99
            },
            {
                SKU_ID.coins9_99,
                this.d9d99
            },
            {
                SKU_ID.coins19_99,
                this.d19d99
            },
            {
                SKU_ID.coins49_99,
                this.d49d99
            },
            {
                SKU_ID.coins99_99,
                this.d99d99
            }
        };
        // In the main scene this goes back one screen. In the fishing scene it goes to the URI at
        // index 1 of the call records and closes all others. The sound plays in either case.
        this.Close.GetComponent<UIEventListener>().onClick = delegate(GameObject go)
        {
            if (App.IsMainScene())
            {
                this.Back(1, false);
            }
            else if (App.IsFishingScene())
            {
                new Intent(UIDispatcher.Instance.GetUriInCallRecords(1)).CloseAll().DialogTween().Go();
            }
            SoundManager.Instance.PlayButton();
        };
        // The config is read on every click, so a change to OpenCheatRecharge takes effect without
        // reopening the screen.
        this.d1d99.GetComponent<UIEventListener>().onClick = delegate(GameObject go)
        {
            if (!GlobalConfig.Data().OpenCheatRecharge)
            {
                this.buyCoins(SKU_ID.coins1_99);
                return;
            }
            this.buyCoinsCheat(SKU_ID.coins1_99);
        };
        this.d4d99.GetComponent<UIEventListener>().onClick = delegate(GameObject go)
        {
            if (!GlobalConfig.Data().OpenCheatRecharge)
            {
                this.buyCoins(SKU_ID.coins4_99);
                return;
            }
            this.buyCoinsCheat(SKU_ID.coins4_99);
        };
        this.d9d99.GetComponent<UIEventListener>().onClick = delegate(GameObject go)
        {
            if (!GlobalConfig.Data().OpenCheatRecharge)
            {
                this.buyCoins(SKU_ID.coins9_99);
                return;
            }
            this.buyCoinsCheat(SKU_ID.coins9_99);
        };
        this.d19d99.GetComponent<UIEventListener>().onClick = delegate(GameObject go)
        {
            if (!GlobalConfig.Data().OpenCheatRecharge)
            {
                this.buyCoins(SKU_ID.coins19_99);
                return;
            }
            this.buyCoinsCheat(SKU_ID.coins19_99);
        };
        this.d49d99.GetComponent<UIEventListener>().onClick = delegate(GameObject go)
        {
            if (!GlobalConfig.Data().OpenCheatRecharge)
            {
                this.buyCoins(SKU_ID.coins49_99);
                return;
            }
            this.buyCoinsCheat(SKU_ID.coins49_99);
        };
        this.d99d99.GetComponent<UIEventListener>().onClick = delegate(GameObject go)
        {
            if (!GlobalConfig.Data().OpenCheatRecharge)
            {
                this.buyCoins(SKU_ID.coins99_99);
                return;
            }
            this.buyCoinsCheat(SKU_ID.coins99_99);
        };
        // The label text is fixed here and has to be kept equal to the values in SkuID_To_Coins by
        // hand.
        this.d1d99Text.text = "200";
        this.d4d99Text.text = "500";
        this.d9d99Text.text = "1200";
        this.d19d99Text.text = "2500";
        this.d49d99Text.text = "6500";
        this.d99d99Text.text = "14000";
    }

    public override void OnOpen(Intent intent)
    {
        this.LastIntent = intent;
        SoundManager.Instance.PlayMenuPopout();
        // Registered with BuyManager only here and released in OnClose. Pause and resume toggle
        // only the feature view.
        BuyManager.Insert(base.gameObject, true, true);
        AndroidJavaManager.ShowFeatureView();
        this.canBuy = true;
    }

    public override void OnClose()
    {
        BuyManager.Release();
        AndroidJavaManager.CloseFeatureView();
    }

    public override void OnResume()
    {
        AndroidJavaManager.ShowFeatureView();
        this.canBuy = true;
    }

    public override void OnPause()
    {
        AndroidJavaManager.CloseFeatureView();
    }
}
