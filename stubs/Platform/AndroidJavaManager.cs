// Stand-in for the phone platform's billing and ads bridge: purchases answer unpaid unless a test switches to paid.
using System;
using UnityEngine;

public static class AndroidJavaManager
{
    // Only a test sets this; in paid mode a purchase is answered as the store would answer a paid one.
    public static bool PayForTests;

    public static event Action<SKU_ID> Purchased;

    public static bool FeatureViewShown { get; private set; }

    public static int FullScreenAdsShown { get; private set; }

    public static void Purchase(SKU_ID sku)
    {
        _.Log("purchase " + sku + (PayForTests ? ": paid" : ": unpaid"));
        if (!PayForTests) return;
        if (Purchased != null) Purchased(sku);
        GameObject.Find("UnityHandler").SendMessage("PurchaseSuccess", ((int)sku).ToString());
    }

    public static void ShowFeatureView() { FeatureViewShown = true; }

    public static void CloseFeatureView() { FeatureViewShown = false; }

    public static void ShowFullScreenSmall() { FullScreenAdsShown++; }
}
