/*
 * Shows four tank packs from the TankType store, sorted by Order, each with its price and the "+N"
 * amount it adds, plus a used/total aquarium counter. OnOpen reads the intent, chooses either the
 * coin or the bucks button row from the first tank's currency, and fills every label; each bucks
 * button passes its slot index to buy. The close button picks where to go from the current scene
 * and the fromAquarium and haveToBuy flags. OnOpen and OnResume register with BuyManager and show
 * the feature view, and OnClose and OnPause undo both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalteRex;
using UniRx;
using UnityEngine;

public partial class BuyAquariumUIHolder : BaseUIHolder
{
    public static String Close_Uri = App.AQUARIUM_URI;

    [Binding]
    public GameObject ShowAquarium;

    [Binding]
    public UILabel ShowAquariumText;

    [Binding(Name = "Btn_PayCoins1")]
    public GameObject PayCoins1;

    [Binding(Name = "Btn_PayCoins2")]
    public GameObject PayCoins2;

    [Binding(Name = "Btn_PayCoins3")]
    public GameObject PayCoins3;

    [Binding(Name = "Btn_PayCoins4")]
    public GameObject PayCoins4;

    [Binding(Name = "Btn_PayBucks1")]
    public GameObject PayBucks1;

    [Binding(Name = "Btn_PayBucks2")]
    public GameObject PayBucks2;

    [Binding(Name = "Btn_PayBucks3")]
    public GameObject PayBucks3;

    [Binding(Name = "Btn_PayBucks4")]
    public GameObject PayBucks4;

    [Binding]
    public UILabel PayBucksText1;

    [Binding]
    public UILabel PayBucksText2;

    [Binding]
    public UILabel PayBucksText3;

    [Binding]
    public UILabel PayBucksText4;

    [Binding]
    public UILabel PayCoinsText1;

    [Binding]
    public UILabel PayCoinsText2;

    [Binding]
    public UILabel PayCoinsText3;

    [Binding]
    public UILabel PayCoinsText4;

    [Binding]
    public UILabel Text1;

    [Binding]
    public UILabel Text2;

    [Binding]
    public UILabel Text3;

    [Binding]
    public UILabel Text4;

    private List<TankType> tanks;

    [Binding]
    public GameObject Close;

    /// <summary>
    /// Starts empty. OnOpen replaces it with the intent's "type" value, passing the current value
    /// as the fallback argument, and BuyAquariumDataTrackType exposes it read-only.
    /// </summary>
    private string buyAquariumDataTrackType = string.Empty;

    /// <summary>
    /// Reset to false by both OnOpen and OnResume. In the fishing scene it decides whether closing
    /// goes to the fish info screen or to the aquarium expand screen.
    /// </summary>
    private bool haveToBuy;

    private bool canBuy = true;

    /// <summary>
    /// Assigned only in OnOpen and only when the previous screen was not a shop screen, so the
    /// value survives a round trip through the bucks or coins shop.
    /// </summary>
    private bool fromAquarium;

    public string BuyAquariumDataTrackType
    {
        get { return this.buyAquariumDataTrackType; }
    }

    public override void OnCreate()
    {
        // In the main scene closing always goes to the aquarium URI. In the fishing scene
        // fromAquarium is checked first, then haveToBuy, and the expand screen is the fallback. In
        // any other scene only the button sound plays.
        this.Close.GetComponent<UIEventListener>().onClick = (go) =>
        {
            SoundManager.Instance.PlayButton();

            if (App.IsMainScene())
            {
                new Intent(App.AQUARIUM_URI).Go();
                return;
            }

            if (App.IsFishingScene())
            {
                if (this.fromAquarium)
                {
                    new Intent(App.AQUARIUM_URI).CloseAll().DialogTween().Go();
                    return;
                }

                if (this.haveToBuy)
                {
                    new Intent(App.FISH_INFO_URI).NoTween().CloseAll().DialogTween().Go();
                    return;
                }

                new Intent(App.AQUARIUM_EXPAND_URI).CloseAll().DialogTween().Go();
                return;
            }
        };

        // Each slot index matches the position in the Order-sorted tanks list, so slot 0 is the
        // tank with the lowest Order.
        this.PayBucks1.GetComponent<UIEventListener>().onClick = (go) => this.buy(true, 0, this.PayBucks1);
        this.PayBucks2.GetComponent<UIEventListener>().onClick = (go) => this.buy(true, 1, this.PayBucks2);
        this.PayBucks3.GetComponent<UIEventListener>().onClick = (go) => this.buy(true, 2, this.PayBucks3);
        this.PayBucks4.GetComponent<UIEventListener>().onClick = (go) => this.buy(true, 3, this.PayBucks4);
    }

    public void Refresh()
    {
        // Counts used aquariums against all Aquarium records. For example, 3 used out of 5 records
        // shows "3 / 5".
        string usedCount = Aquarium.GetUsedAquarium().Count.ToString();
        string totalCount = ActiveStore.ASModel<Aquarium>.GetAll().Count.ToString();
        this.ShowAquariumText.text = usedCount + " / " + totalCount;
    }

    public override void OnOpen(Intent intent)
    {
        // The "as" cast gives null if the stored value is not a string.
        this.buyAquariumDataTrackType = (intent.GetData("type", this.buyAquariumDataTrackType) as string);

        // When returning from the bucks or coins shop, the earlier fromAquarium value is kept
        // instead of being read again.
        if (DMApp.GetPrevUIHolder().Uri != App.BUY_BUCKS_URI && DMApp.GetPrevUIHolder().Uri != App.BUY_COINS_URI)
        {
            // The value is unboxed with an int cast, so it must be stored as an int. Only 1 counts
            // as true, and the fallback is 0.
            this.fromAquarium = ((int)intent.GetData("fromAquarium", 0) == 1);
        }

        // Indices 0 to 3 are read directly below, so at least four TankType records must exist or
        // an ArgumentOutOfRangeException is thrown.
        List<TankType> list = (from e in ActiveStore.ASModel<TankType>.GetAll()
                               orderby e.Order
                               select e).ToList();
        this.tanks = list;
        // The first tank's currency decides the button row for all four packs.
        if (list[0].Currrecy.Equals(App.CURRENCY_BUCKS))
        {
            this.PayCoins1.Hide();
            this.PayCoins2.Hide();
            this.PayCoins3.Hide();
            this.PayCoins4.Hide();
            this.PayBucks1.Show();
            this.PayBucks2.Show();
            this.PayBucks3.Show();
            this.PayBucks4.Show();
            this.PayBucksText1.text = this.tanks[0].NumCurrency.ToString();
            this.PayBucksText2.text = this.tanks[1].NumCurrency.ToString();
            this.PayBucksText3.text = this.tanks[2].NumCurrency.ToString();
            this.PayBucksText4.text = this.tanks[3].NumCurrency.ToString();
        }
        else
        {
            this.PayCoins1.SetActiveRecursively(true);
            this.PayCoins1.Show();
            this.PayCoins2.Show();
            this.PayCoins3.Show();
            this.PayCoins4.Show();
            this.PayBucks1.Hide();
            this.PayBucks2.Hide();
            this.PayBucks3.Hide();
            this.PayBucks4.Hide();
            this.PayCoinsText1.text = this.tanks[0].NumCurrency.ToString();
            this.PayCoinsText2.text = this.tanks[1].NumCurrency.ToString();
            this.PayCoinsText3.text = this.tanks[2].NumCurrency.ToString();
            this.PayCoinsText4.text = this.tanks[3].NumCurrency.ToString();
        }
        // Num 2 shows as "+2".
        this.Text1.text = "+" + this.tanks[0].Num.ToString();
        this.Text2.text = "+" + this.tanks[1].Num.ToString();
        this.Text3.text = "+" + this.tanks[2].Num.ToString();
        this.Text4.text = "+" + this.tanks[3].Num.ToString();
        this.Refresh();
        SoundManager.Instance.PlayMenuPopout();
        AndroidJavaManager.ShowFeatureView();
        BuyManager.Insert(base.gameObject, true, true);
        // Both flags are reset on every open, so earlier state never carries over into a new
        // visit.
        this.canBuy = true;
        this.haveToBuy = false;
    }

    public override void OnClose()
    {
        AndroidJavaManager.CloseFeatureView();
        BuyManager.Release();
    }

    public override void OnPause()
    {
        BuyManager.Release();
        AndroidJavaManager.CloseFeatureView();
    }

    public override void OnResume()
    {
        BuyManager.Insert(base.gameObject, true, true);
        AndroidJavaManager.ShowFeatureView();
        this.canBuy = true;
        this.haveToBuy = false;
    }
}
