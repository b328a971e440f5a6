using UnityEngine;
using DalteRex;

public partial class ShopPackageDetailUIHolder {

    public override void OnCreate()
    {
        UIWrap.onInitializeItem = onInitItem;
        // One row per part: rod, reel, line, float, hook and bait.
        UIWrap.minIndex = -5;
        UIWrap.maxIndex = 0;
        Close.OnClick(onCloseClick);
        Back_.OnClick(onBackClick);
        BigPayCoins.OnClick(onPayClick);
        BigPayBucks.OnClick(onPayClick);
    }

    /// <summary>
    /// One purchase per visit: canBuy comes back when the screen opens or resumes.
    /// </summary>
    void onPayClick(GameObject go)
    {
        if (!canBuy)
            return;
        canBuy = false;
        Player.CurrentPlayer().SpendMoney(packageType.NumCurrency, packageType.Currrecy.Equals(App.CURRENCY_BUCKS), () => {
            Player.CurrentPlayer().Buy(packageType);
            SoundManager.Instance.PlayPurchased();
        });
    }
}
