/*
 * Credits store purchases. The SKU_ID enum numbers the products, and the constructor maps bucks
 * SKUs and coin SKUs to amounts. PurchaseSuccess parses the purchase id and adds the mapped amount
 * to the current player. When the matching buy screen holds a button for that SKU, it also
 * animates an icon and plays a sound, and then it closes the feature view.
 */
using UnityEngine;
using DalteRex;

public enum SKU_ID
{
    cash1_99 = 1,
    cash4_99 = 2,
    cash9_99 = 3,
    cash19_99 = 4,
    cash49_99 = 5,
    cash99_99 = 6,
    coins1_99 = 11,
    coins4_99 = 12,
    coins9_99 = 13,
    coins19_99 = 14,
    coins49_99 = 15,
    coins99_99 = 16,
    bucks099 = 21,
}



public partial class UnityHandler : MonoBehaviour
{

    private void PurchaseSuccess(string id)
    {
        // int.Parse throws FormatException on a non-numeric id; a number in neither table, such as
        // 21 (bucks099), credits nothing.
        SKU_ID skuId = (SKU_ID)int.Parse(id);
        if (SkuID_To_Bucks.ContainsKey(skuId))
        {
            Player.CurrentPlayer().RechargeBucks(SkuID_To_Bucks[skuId]);

            var ui = DMApp.GetUIHolder<BuyBucksUIHolder>();
            if (ui != null && ui.SkuID_To_Go != null && ui.SkuID_To_Go.ContainsKey(skuId))
            {
                // The icon starts 20 units above the SKU's button and carries the credited amount,
                // e.g. 60 for cash9_99.
                IconTween.Begin(ui.SkuID_To_Go[skuId].transform.localPosition + new Vector3(0, 20, 0), "buck", SkuID_To_Bucks[skuId]);
                SoundManager.Instance.PlayBucks();
            }

            // Every bucks SKU except cash1_99 closes the feature view.
            if (skuId != SKU_ID.cash1_99)
            {
                AndroidJavaManager.CloseFeatureView();
            }
        }
        else if (SkuID_To_Coins.ContainsKey(skuId))
        {
            Player.CurrentPlayer().RechargeCoins(SkuID_To_Coins[skuId]);

            var ui = DMApp.GetUIHolder<BuyCoinsUIHolder>();
            if (ui != null && ui.SkuID_To_Go != null && ui.SkuID_To_Go.ContainsKey(skuId))
            {
                IconTween.Begin(ui.SkuID_To_Go[skuId].transform.localPosition + new Vector3(0, 20, 0), "coin", SkuID_To_Coins[skuId]);
                SoundManager.Instance.PlayCoins();
            }

            // No SKU_ID has value 0, so for the coin SKUs 11 to 16 this check always passes.
            if (skuId != 0)
            {
                AndroidJavaManager.CloseFeatureView();
            }
        }
    }


    public static UnityHandler Instance
	{
		get
		{
			return instance;
		}
	}

	/// <summary>
	/// Instance returns whichever UnityHandler ran Awake last and is null before any has.
	/// </summary>
	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// The tables are filled in the constructor, so they exist before Awake or any purchase on this
	/// instance.
	/// </summary>
	public UnityHandler()
	{
		SkuID_To_Bucks = new System.Collections.Generic.Dictionary<SKU_ID, int>
		{
			{SKU_ID.cash1_99, 10},
			{SKU_ID.cash4_99, 25},
			{SKU_ID.cash9_99, 60},
			{SKU_ID.cash19_99,125},
			{SKU_ID.cash49_99,325},
			{SKU_ID.cash99_99,700},
		};

		SkuID_To_Coins = new System.Collections.Generic.Dictionary<SKU_ID, int>
		{
			{SKU_ID.coins1_99, 200},
			{SKU_ID.coins4_99, 500},
			{SKU_ID.coins9_99, 1200},
			{SKU_ID.coins19_99, 2500},
			{SKU_ID.coins49_99, 6500},
			{SKU_ID.coins99_99, 14000},
		};

	}

}
