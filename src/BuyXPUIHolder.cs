/*
 * Shows four XP packs from the XPPackType store, sorted by Order. The make method fills the price
 * and "+XP" labels, shows either the coin or the bucks button row based on the first pack's
 * currency, and greys that row once the player is at or above NMaxPlayerLevel. make runs in
 * OnCreate and again on every OnOpen. Each bucks button passes its slot index to buyXp. Open
 * registers with BuyManager and XPManager and close releases both, while pause and resume touch
 * only BuyManager and the feature view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalteRex;
using UnityEngine;

public partial class BuyXPUIHolder : BaseUIHolder
{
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
    public UILabel XpText1;

    [Binding]
    public UILabel XpText2;

    [Binding]
    public UILabel XpText3;

    [Binding]
    public UILabel XpText4;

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

    /// <summary>
    /// Replaced on every make call. Indices 0 to 3 match the four button slots.
    /// </summary>
    private List<XPPackType> XPPacks;

    [Binding]
    public GameObject Close;

    private bool canBuy = true;

    public override void OnCreate()
    {
        // Always goes back one screen, whatever the scene.
        this.Close.GetComponent<UIEventListener>().onClick = delegate(GameObject go)
        {
            this.Back(1, false);
            SoundManager.Instance.PlayButton();
        };
        // Slot index 0 is the pack with the lowest Order.
        this.PayBucks1.GetComponent<UIEventListener>().onClick = delegate(GameObject go)
        {
            this.buyXp(true, 0, this.PayBucks1);
        };
        this.PayBucks2.GetComponent<UIEventListener>().onClick = delegate(GameObject go)
        {
            this.buyXp(true, 1, this.PayBucks2);
        };
        this.PayBucks3.GetComponent<UIEventListener>().onClick = delegate(GameObject go)
        {
            this.buyXp(true, 2, this.PayBucks3);
        };
        this.PayBucks4.GetComponent<UIEventListener>().onClick = delegate(GameObject go)
        {
            this.buyXp(true, 3, this.PayBucks4);
        };
        // Filled here so the labels are set before the first open.
        this.make();
    }

    public override void OnOpen(Intent intent)
    {
        SoundManager.Instance.PlayMenuPopout();
        // Rebuilt on open so prices and the greyed state reflect the current player level.
        this.make();
        AndroidJavaManager.ShowFeatureView();
        BuyManager.Insert(base.gameObject, true, true);
        // XPManager is registered only here and released only in OnClose, so pause and resume
        // leave it registered.
        XPManager.Insert(base.gameObject);
        this.canBuy = true;
    }

    public override void OnClose()
    {
        AndroidJavaManager.CloseFeatureView();
        BuyManager.Release();
        XPManager.Release();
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
    }

    public void make()
    {
        // Indices 0 to 3 are read below, so at least four XPPackType records are required.
        List<XPPackType> list = (from e in ActiveStore.ASModel<XPPackType>.GetAll()
                                 orderby e.Order
                                 select e).ToList();
        this.XPPacks = list;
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
            this.PayBucksText1.text = this.XPPacks[0].NumCurrency.ToString();
            this.PayBucksText2.text = this.XPPacks[1].NumCurrency.ToString();
            this.PayBucksText3.text = this.XPPacks[2].NumCurrency.ToString();
            this.PayBucksText4.text = this.XPPacks[3].NumCurrency.ToString();
            // The check uses >=. For example, with a maximum of 50, a level-50 player sees all
            // four buttons greyed.
            if (Player.CurrentPlayer().PlayerLevel >= GlobalConfig.Data().NMaxPlayerLevel)
            {
                this.PayBucks1.UISprite().color = Color.grey;
                this.PayBucks2.UISprite().color = Color.grey;
                this.PayBucks3.UISprite().color = Color.grey;
                this.PayBucks4.UISprite().color = Color.grey;
            }
        }
        else
        {
            this.PayCoins1.Show();
            this.PayCoins2.Show();
            this.PayCoins3.Show();
            this.PayCoins4.Show();
            this.PayBucks1.Hide();
            this.PayBucks2.Hide();
            this.PayBucks3.Hide();
            this.PayBucks4.Hide();
            this.PayCoinsText1.text = this.XPPacks[0].NumCurrency.ToString();
            this.PayCoinsText2.text = this.XPPacks[1].NumCurrency.ToString();
            this.PayCoinsText3.text = this.XPPacks[2].NumCurrency.ToString();
            this.PayCoinsText4.text = this.XPPacks[3].NumCurrency.ToString();
            if (Player.CurrentPlayer().PlayerLevel >= GlobalConfig.Data().NMaxPlayerLevel)
            {
                this.PayCoins1.UISprite().color = Color.grey;
                this.PayCoins2.UISprite().color = Color.grey;
                this.PayCoins3.UISprite().color = Color.grey;
                this.PayCoins4.UISprite().color = Color.grey;
            }
        }
        // Num 100 shows as "+100".
        this.XpText1.text = "+" + this.XPPacks[0].Num.ToString();
        this.XpText2.text = "+" + this.XPPacks[1].Num.ToString();
        this.XpText3.text = "+" + this.XPPacks[2].Num.ToString();
        this.XpText4.text = "+" + this.XPPacks[3].Num.ToString();
    }
}
