/*
 * Runs a sell-confirmation dialog for one item. OnOpen takes an IAttritor from the intent under
 * "attritor", caches it and its type, and calls Refresh to fill in the icon, name and price
 * display. Close and No dismiss the dialog without selling. Yes plays a coin animation, credits
 * the player for the item, then dismisses. Dismissing reopens the previous call record in the
 * fishing scene and otherwise steps back one level. OnOpen and OnClose pair BuyManager.Insert with
 * Release, and the feature view is shown while the dialog is open or resumed and closed when it is
 * paused or closed.
 */
using UnityEngine;

public class TackleSellUIHolder : DalteRex.BaseUIHolder
{
    [DalteRex.Binding]
    public GameObject Close;

    [DalteRex.Binding]
    public GameObject ShowBucks;

    [DalteRex.Binding]
    public GameObject ShowCoins;

    [DalteRex.Binding]
    public UISprite PropIcon;

    [DalteRex.Binding]
    public UILabel PropName;

    [DalteRex.Binding]
    public UILabel TitleText;

    [DalteRex.Binding]
    public UILabel ShowBucksText;

    [DalteRex.Binding]
    public UILabel ShowCoinsText;

    [DalteRex.Binding(Name = "Btn_No")]
    public GameObject No;

    [DalteRex.Binding(Name = "Btn_Yes")]
    public GameObject Yes;

    /// <summary>
    /// Set only in OnOpen when the intent carries an IAttritor; otherwise it keeps whatever an
    /// earlier opening left, null on first use.
    /// </summary>
    private IAttritor attritor;

    private IAttritorType attritorType;

    public override void OnCreate()
    {
        Close.UIEventListener().onClick = (GameObject go)=>
        {
            if(App.IsFishingScene())
            {
                new DalteRex.Intent(DalteRex.UIDispatcher.Instance.GetUriInCallRecords(1)).CloseAll().DialogTween().Go();
            }else
            {
                Back(1);
            }

            SoundManager.Instance.PlayButton();
        };
        
        No.GetComponent<UIEventListener>().onClick = (GameObject go)=>
        {
            if(App.IsFishingScene())
            {
                new DalteRex.Intent(DalteRex.UIDispatcher.Instance.GetUriInCallRecords(1)).CloseAll().DialogTween().Go();
            }else
            {
                Back(1);
            }

            SoundManager.Instance.PlayButton();
        };

        Yes.GetComponent<UIEventListener>().onClick = (GameObject go)=>
        {
            // The coin icon starts 20 units above the Yes button's local position and shows the
            // sell price read before the sale call.
            IconTween.Begin((Yes.transform.localPosition + new Vector3(0, 20, 0)), "coin", attritor.GetSellPrice());
            Player.CurrentPlayer().GetCoinsBySellProp(attritor);
            if(App.IsFishingScene())
            {
                new DalteRex.Intent(DalteRex.UIDispatcher.Instance.GetUriInCallRecords(1)).CloseAll().DialogTween().Go();
            }else
            {
                Back(1);
            }

            SoundManager.Instance.PlayCoins();
        };
    }

    public override void OnOpen(DalteRex.Intent intent)
    {
        // Close is hidden each time the dialog opens, so No and Yes are the buttons left to answer
        // with.
        Close.Hide();
        IAttritor attr = intent.GetData("attritor") as IAttritor;
        if(attr != null)
        {
            attritor = attr;
            attritorType = attr.GetAttritorType();
            Refresh();
        }

        BuyManager.Insert(this.gameObject);
        SoundManager.Instance.PlayMenuPopout();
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
        PropIcon.spriteName = attritorType.PropID;
        PropName.text = attritorType.Name;
        ViewHelper.SelectCurrencyButton(attritor.GetSellPrice(), false, ShowCoins, ShowBucks, ShowCoinsText.gameObject, ShowBucksText.gameObject);
    }
}
