/*
 * Shows the items of one shop package in a recycled scrolling list, each row with name, icon,
 * three stat values with change arrows, and a price in bucks or coins. OnOpen takes the package
 * from the intent, caches its item list, sets up the currency buttons, labels and list, and
 * registers the screen with the buy and shop-button managers, which OnClose releases. onInitItem
 * maps wrap indices onto the cached list and hands each row to refreshItem. The close and back
 * handlers choose their navigation by whether the fishing scene is active.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using DalteRex;
using System;

public partial class ShopPackageDetailUIHolder : BaseUIHolder {

    [Binding]
    public UILabel PayCoinsText;
    [Binding]
    public UILabel PayBucksText;
    [Binding]
    public UILabel PackageName;
    [Binding(Name = "Btn_BigPayCoins")]
    public GameObject BigPayCoins;
    [Binding(Name = "Btn_BigPayBucks")]
    public GameObject BigPayBucks;
    [Binding]
    public GameObject ListView;
    [Binding(Name = "Back")]
    public GameObject Back_;
    [Binding]
    public GameObject Close;
    [Binding]
    public UIWrapContent UIWrap;
    [Binding]
    public GameObject DiscountText;
    /// <summary>
    /// Kept across opens, because OnOpen replaces it only when the intent carries a package.
    /// </summary>
    private PackageType packageType;
    private IList contents;

    public override void OnClose()
    {
        BuyManager.Release();
        ShopAndTackleButtonManager.Release();
    }

    /// <summary>
    /// Expects realIndex to be zero or negative and negates it into a list position: realIndex -3
    /// reads contents[3].
    /// </summary>
    void onInitItem(GameObject go, int wrapIndex, int realIndex)
    {

        refreshItem(go, -realIndex, contents[-realIndex] as IAttritorType);
    }

    /// <summary>
    /// Rows are recycled, so every child is set on each call and each arrow has both a Show and a
    /// Hide branch; skipping one would leave values from the item the row showed before.
    /// </summary>
    void refreshItem(GameObject item, int i, IAttritorType p)
    {


        item.Show();
        item.FindChild("PropName").UILabel().text = p.Name;
        item.FindChild("PropName").UILabel().color = p.GetGradeColor();

        item.FindChild("PropIcon").UISprite().spriteName =p.PropID;

        GameObject showBucksText = item.FindChild("ShowBucksText");
        GameObject showCoinsText = item.FindChild("ShowCoinsText");
        GameObject showCoins = item.FindChild("ShowCoins");
        GameObject showBucks = item.FindChild("ShowBucks");

        GameObject p1 = item.FindChild("Prop1");
        GameObject p2 = item.FindChild("Prop2");
        GameObject p3 = item.FindChild("Prop3");
        GameObject d1 = item.FindChild("Diff1");
        GameObject d2 = item.FindChild("Diff2");
        GameObject d3 = item.FindChild("Diff3");
        GameObject a1 = item.FindChild("Arrow1");
        GameObject a2 = item.FindChild("Arrow2");
        GameObject a3 = item.FindChild("Arrow3");

        p1.UILabel().text = p.GetProp1();
        p2.UILabel().text = p.GetProp2();
        p3.UILabel().text = p.GetProp3();
        d1.UILabel().text = p.GetDiff1();
        d2.UILabel().text = p.GetDiff2();
        d3.UILabel().text = p.GetDiff3();

        // Direction -1 turns the arrow sprite 180 degrees and colors arrow and difference red, 1
        // keeps it upright and green, and any other value swaps in the equal sprite in a cyan of
        // (0, 200/255, 1) with a green difference; rows 2 and 3 repeat this.
        if (p.IsShowDiff1()) {
            a1.Show();
            if(p.GetArrow1Dirct() ==-1)
            {
                a1.UISprite().spriteName = "_Public_arrow";

                a1.transform.eulerAngles = new Vector3(0, 0, 180);
                a1.UISprite().color = Color.red;
                d1.UILabel().color = Color.red;
            }
            else if(p.GetArrow1Dirct() == 1)
            {
                a1.UISprite().spriteName = "_Public_arrow";
                a1.transform.eulerAngles =Vector3.zero;
                a1.UISprite().color =Color.green;
                d1.UILabel().color =  Color.green;
            }
            else
            {
                a1.UISprite().spriteName = "_Public_eq";
                a1.transform.eulerAngles =Vector3.zero;
                a1.UISprite().color = new Color(0, (float)200 / 255, (float)255 / 255);
                d1.UILabel().color =  Color.green;
            }
        }
        else
        {
            a1.Hide();
        }


        if (p.IsShowDiff2()) {
            a2.Show();

            if (p.GetArrow2Dirct() == -1)
            {
                a2.UISprite().spriteName = "_Public_arrow";

                a2.transform.eulerAngles = new Vector3(0, 0, 180);
                a2.UISprite().color = Color.red;
                d2.UILabel().color = Color.red;
            }
            else if (p.GetArrow2Dirct() == 1)
            {
                a2.UISprite().spriteName = "_Public_arrow";
                a2.transform.eulerAngles = Vector3.zero;
                a2.UISprite().color = Color.green;
                d2.UILabel().color = Color.green;
            }
            else
            {
                a2.UISprite().spriteName = "_Public_eq";
                a2.transform.eulerAngles = Vector3.zero;
                a2.UISprite().color = new Color(0, (float)200 / 255, (float)255 / 255);
                d2.UILabel().color = Color.green;
            }
        }
        else
        {
            a2.Hide();
        }

        if (p.IsShowDiff3())
        {
            a3.Show();
            if (p.GetArrow3Dirct() == -1)
            {
                a3.UISprite().spriteName = "_Public_arrow";

                a3.transform.eulerAngles = new Vector3(0, 0, 180);
                a3.UISprite().color = Color.red;
                d3.UILabel().color = Color.red;
            }
            else if (p.GetArrow3Dirct() == 1)
            {
                a3.UISprite().spriteName = "_Public_arrow";
                a3.transform.eulerAngles = Vector3.zero;
                a3.UISprite().color = Color.green;
                d3.UILabel().color = Color.green;
            }
            else
            {
                a3.UISprite().spriteName = "_Public_eq";
                a3.transform.eulerAngles = Vector3.zero;
                a3.UISprite().color = new Color(0, (float)200 / 255, (float)255 / 255);
                d3.UILabel().color = Color.green;
            }
        }
        else
        {
            a3.Hide();
        }


        // Any currency other than bucks is shown as coins, so exactly one of the two price
        // displays is visible per row.
        if (p.Currrecy.Equals(App.CURRENCY_BUCKS))
        {
            showBucks.Show();
            showCoins.Hide();
            showBucksText.UILabel().text = p.NumCurrency.ToString();
        }
        else
        {
            showBucks.Hide();
            showCoins.Show();
            showCoinsText.UILabel().text = p.NumCurrency.ToString();
        }

    }

    private bool canBuy;
    public override void OnOpen(Intent intent)
    {

        canBuy = true;
        // Without package data the previous package and list are kept; the first open must carry
        // one, since packageType.Name is read below.
        PackageType packageType_ = intent.GetData("packageType", null) as PackageType;
        if (packageType_ != null)
        {
            this.packageType = packageType_;
            this.contents = packageType_.GetList();
        }
        // One above this panel's depth so the list draws over the dialog's own panel.
        ListView.UIPanel().depth = gameObject.UIPanel().depth + 1;
        ViewHelper.SelectCurrencyButton(packageType,BigPayCoins, BigPayBucks, PayCoinsText.gameObject, PayBucksText.gameObject);

        if (!App.IsFishingScene()) {
            Close.Hide();
        }
        
        PackageName.text = packageType.Name;

        DiscountText.UILabel().text = packageType.Description;
        // The scroll position is reset before the wrap content refills, so a newly opened package
        // starts at its first item.
        ListView.GetComponent<UIScrollView>().ResetPosition();
        UIWrap.Refresh(true, true);

        // Registered with false, where the bucks screen passes true; both registrations are undone
        // in OnClose.
        BuyManager.Insert(this.gameObject, false);
        ShopAndTackleButtonManager.Insert(this.gameObject, null);


    }

    public override void OnResume()
    {
        canBuy = true;
        // Unlike OnOpen, the list is redrawn with both flags false and the scroll position is left
        // as it was.
        UIWrap.Refresh(false, false);
    }

    public override void OnOpenTweenFinish()
    {

    }

    /// <summary>
    /// In the fishing scene every dialog is closed while opening the shop close URI; elsewhere
    /// navigation goes through the holder's own Go.
    /// </summary>
    void onCloseClick(GameObject go)
    {
        if (App.IsFishingScene())
        {
            new Intent(ShopUIHolder.Close_Uri)
                .CloseAll()
                .DialogTween()
                .Go();
        }
        else
        {
            Go(ShopUIHolder.Close_Uri);
        }
        SoundManager.Instance.PlayButton();
    }

    /// <summary>
    /// Static, so it reads no instance state; outside the fishing scene it plays the reverse tween
    /// and closes one screen on its way to the package detail URI instead of closing all.
    /// </summary>
    static void onBackClick(GameObject go)
    {
        if (App.IsFishingScene())
        {
            new Intent(App.SHOP_DETAIL_OF_PACKAGE_URI)
                .CloseAll()
                .DialogTween()
                .Go();
        }
        else
        {
            new Intent(App.SHOP_DETAIL_OF_PACKAGE_URI)
                .ReverseTween()
                .CloseCurrent(1)
                .Go();
        }
        SoundManager.Instance.PlayButton();
    }

}
