/*
 * Sells an energy refill and the "Special_1" item, both priced in bucks. Refresh shows the
 * HaveDouble panel with both prices while the player lacks the item, and otherwise the NoDouble
 * panel with only the refill price. Each buy handler first checks the bucks balance; a shortfall
 * opens the bucks shop tagged "energy". Otherwise, InappIsOpen and OpenCheatRecharge decide
 * between a store purchase completed through AndroidJavaManager.Purchased and an immediate Buy. A
 * subscription made in OnCreate keeps the refill countdown label in step with
 * EnergyIncrement.Subject.
 */
using System;
using DalteRex;
using UniRx;
using UnityEngine;

public class BuyEnergyUIHolder : BaseUIHolder
{
    [Binding]
    public GameObject Close;

    [Binding]
    public GameObject TimeWrapper;

    [Binding]
    public GameObject TimeText;

    [Binding]
    public GameObject HaveDouble;

    [Binding]
    public GameObject Btn_PayBucks_Double_HaveDouble;

    [Binding]
    public GameObject Btn_PayBucks_HaveDouble;

    [Binding]
    public UILabel PayBucksText_Double_HaveDouble;

    [Binding]
    public UILabel PayBucksText_HaveDouble;

    [Binding]
    public GameObject NoDouble;

    [Binding]
    public GameObject Btn_PayBucks_NoDouble;

    [Binding]
    public UILabel PayBucksText_NoDouble;

    /// <summary>
    /// The prop ID is looked up both by the special item's click handler and by Refresh.
    /// </summary>
    private string Special_UID = "Special_1";

    public override void OnCreate()
    {
        // Buys the Special_1 item. After a completed store purchase it navigates back and logs the
        // sale.
        this.Btn_PayBucks_Double_HaveDouble.GetComponent<UIEventListener>().onClick = delegate(GameObject go)
        {
            // Looked up at click time and captured by the Purchased callback below, so the
            // callback uses this click's item.
            Special p = PropType<Special>.FindByPropID(this.Special_UID);
            SoundManager.Instance.PlayButton();
            if (Player.CurrentPlayer().IsEnoughBucks(p.NumCurrency))
            {
                if (GlobalConfig.Data().InappIsOpen)
                {
                    // The handler is attached before Purchase is called, so the completion event
                    // is not missed. Buy runs only when the SKU's text form is not empty.
                    AndroidJavaManager.Purchased += delegate(SKU_ID e)
                    {
                        if (!string.IsNullOrEmpty(e.ToString()))
                        {
                            Player.CurrentPlayer().Buy(p);
                            if (App.IsFishingScene())
                            {
                                new Intent(UIDispatcher.Instance.GetUriInCallRecords(1)).CloseAll().DialogTween().Go();
                            }
                            else
                            {
                                this.Back(1, false);
                            }
                            SoundManager.Instance.PlayPurchased();
                            // Logs the item's UI name, its price and a quantity of "1".
                            MessageBU.Buybucks(p.UiName, p.NumCurrency.ToString(), 1.ToString(), string.Empty);
                        }
                    };
                    // With OpenCheatRecharge on, no store call is made: Buy runs at once, with no
                    // navigation, sound or logging.
                    if (!GlobalConfig.Data().OpenCheatRecharge)
                    {
                        AndroidJavaManager.Purchase(SKU_ID.bucks099);
                        return;
                    }
                    Player.CurrentPlayer().Buy(p);
                }
                else
                {
                    Player.CurrentPlayer().Buy(p);
                }
            }
            else
            {
                // The "type" entry lets the bucks shop know the request came from the energy
                // purchase.
                new IntentWithData(GoType.to, App.BUY_BUCKS_URI)
                {
                    IntentData =
                    {
                        { "type", "energy" }
                    }
                }.Launch().LoadLevel();
            }
        };
        // Refills energy. All three paths run the same steps in this order: Buy, RechargeEnergy,
        // refill sound, navigation back, countdown restart, purchase sound. Only the
        // store-completion path also logs through MessageBU.
        this.Btn_PayBucks_HaveDouble.GetComponent<UIEventListener>().onClick = delegate(GameObject go)
        {
            SoundManager.Instance.PlayButton();
            Energy t = Energy.Get();
            if (Player.CurrentPlayer().IsEnoughBucks(t.NumCurrency))
            {
                if (GlobalConfig.Data().InappIsOpen)
                {
                    AndroidJavaManager.Purchased += delegate(SKU_ID e)
                    {
                        if (!string.IsNullOrEmpty(e.ToString()))
                        {
                            Player.CurrentPlayer().Buy(t);
                            Player.CurrentPlayer().RechargeEnergy();
                            SoundManager.Instance.PlayEnergyRefill();
                            if (App.IsFishingScene())
                            {
                                new Intent(UIDispatcher.Instance.GetUriInCallRecords(1)).CloseAll().DialogTween().Go();
                            }
                            else
                            {
                                this.Back(1, false);
                            }
                            // Restarts the energy increment timer from now, after energy has been
                            // refilled.
                            EnergyIncrement.SetStartTimeNow();
                            SoundManager.Instance.PlayPurchased();
                            MessageBU.Buybucks(t.UiName, t.NumCurrency.ToString(), 1.ToString(), string.Empty);
                        }
                    };
                    if (!GlobalConfig.Data().OpenCheatRecharge)
                    {
                        AndroidJavaManager.Purchase(SKU_ID.bucks099);
                        return;
                    }
                    Player.CurrentPlayer().Buy(t);
                    Player.CurrentPlayer().RechargeEnergy();
                    SoundManager.Instance.PlayEnergyRefill();
                    if (App.IsFishingScene())
                    {
                        new Intent(UIDispatcher.Instance.GetUriInCallRecords(1)).CloseAll().DialogTween().Go();
                    }
                    else
                    {
                        this.Back(1, false);
                    }
                    EnergyIncrement.SetStartTimeNow();
                    SoundManager.Instance.PlayPurchased();
                    return;
                }
                // Reached when in-app purchases are off, so the refill is applied at once.
                Player.CurrentPlayer().Buy(t);
                Player.CurrentPlayer().RechargeEnergy();
                SoundManager.Instance.PlayEnergyRefill();
                if (App.IsFishingScene())
                {
                    new Intent(UIDispatcher.Instance.GetUriInCallRecords(1)).CloseAll().DialogTween().Go();
                }
                else
                {
                    this.Back(1, false);
                }
                EnergyIncrement.SetStartTimeNow();
                SoundManager.Instance.PlayPurchased();
                return;
            }
            else
            {
                new IntentWithData(GoType.to, App.BUY_BUCKS_URI)
                {
                    IntentData =
                    {
                        { "type", "energy" }
                    }
                }.Launch().LoadLevel();
            }
        };
        // Copies the delegate already assigned at that point, so it must stay after the HaveDouble
        // assignment. Both refill buttons then share one handler.
        this.Btn_PayBucks_NoDouble.GetComponent<UIEventListener>().onClick = this.Btn_PayBucks_HaveDouble.GetComponent<UIEventListener>().onClick;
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
        // The Where filter drops events once the panel or either label has been destroyed, because
        // a destroyed Unity object converts to false.
        Observable.Where<EnergyIncrementState>(EnergyIncrement.Subject.ObserveOnSceneThread(), (EnergyIncrementState e) => this.gameObject && this.TimeText && this.TimeWrapper).Subscribe(delegate(EnergyIncrementState e)
        {
            // Each event either shows the countdown text from Content or hides the whole wrapper.
            if (e.IsShow)
            {
                this.TimeWrapper.Show();
                this.TimeText.UILabel().text = e.Content;
                return;
            }
            this.TimeWrapper.Hide();
        });
    }

    public override void OnOpen(Intent intent)
    {
        this.Refresh();
        SoundManager.Instance.PlayMenuPopout();
        BuyManager.Insert(base.gameObject, true, true);
        AndroidJavaManager.ShowFeatureView();
    }

    public override void OnClose()
    {
        BuyManager.Release();
        AndroidJavaManager.CloseFeatureView();
    }

    public override void OnResume()
    {
        AndroidJavaManager.ShowFeatureView();
    }

    public override void OnPause()
    {
        AndroidJavaManager.CloseFeatureView();
    }

    public void Refresh()
    {
        // Runs from OnOpen. The choice between the two panels depends only on Special.Has at that
        // moment.
        Energy energy = Energy.Get();
        Special special = PropType<Special>.FindByPropID(this.Special_UID);
        if (special.Has)
        {
            this.HaveDouble.Hide();
            this.NoDouble.Show();
            this.PayBucksText_NoDouble.text = energy.NumCurrency.ToString();
            return;
        }
        this.NoDouble.Hide();
        this.HaveDouble.Show();
        this.PayBucksText_HaveDouble.text = energy.NumCurrency.ToString();
        this.PayBucksText_Double_HaveDouble.text = special.NumCurrency.ToString();
    }
}
