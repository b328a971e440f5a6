/*
 * Models a one-time special booster whose purchase applies a lasting change to the current player
 * and marks the booster as owned. Buy chooses the effect by PropID, the static helpers adjust
 * player limits or multipliers and save, and then Has is set and saved.
 */
using UnityEngine;
using ActiveStore;
public class Special : PropType<Special>
{

    #region public property
    public string Description { get { return mDescription; } set { mDescription = value; } }
    public bool Has { get { return mHas; } set { mHas = value; } }
    #endregion

    #region get 
    public override string GetDescription()
    {
        return Description;
    }
    #endregion

    #region buy
    public static void DoubleEnergyLimit()
    {
        // Adds the current limit to itself, doubling it: 20 becomes 40.
        Player.CurrentPlayer().AddEnergyLimit(Player.CurrentPlayer().EnergyLimit);
    }

    public static void IncreaseWeightOfCatchedFishByPer50()
    {
        // Multipliers compound: a second application turns 1.5 into 2.25.
        Player.CurrentPlayer().BigFishRune *= 1.5f;
        Player.CurrentPlayer().Save();
    }

    public static void GainPer50MoreXPWhenCatchingAFish()
    {
        Player.CurrentPlayer().XpRune *= 1.5f;
        Player.CurrentPlayer().Save();
    }

    public static void GainPer50MoreCoinsWhenCatchingAFish()
    {
        Player.CurrentPlayer().CoinsRune *= 1.5f;
        Player.CurrentPlayer().Save();
    }

    public static void IncreaseChanceOfCatchingRareFishes()
    {
        // Scales the four rare-fish multipliers by 3, 2.5, 2 and 1.5; from the defaults of 1 they
        // become exactly those values.
        Player.CurrentPlayer().RareFishARune *= 3;
        Player.CurrentPlayer().RareFishBRune *= 2.5f;
        Player.CurrentPlayer().RareFishCRune *= 2f;
        Player.CurrentPlayer().RareFishDRune *= 1.5f;
        Player.CurrentPlayer().Save();
    }

    public void Buy()
    {
        // An unmatched PropID applies no effect but still sets Has and saves.
        switch (PropID)
        {
            case "Special_1": DoubleEnergyLimit(); break;
            case "Special_2": IncreaseWeightOfCatchedFishByPer50(); break;
            case "Special_3": GainPer50MoreXPWhenCatchingAFish(); break;
            case "Special_4": GainPer50MoreCoinsWhenCatchingAFish(); break;
            case "Special_5": IncreaseChanceOfCatchingRareFishes(); break;
        }
        Has = true;
        Save();
    }
    #endregion

    #region 
    private string mDescription;
    private bool mHas;
    #endregion
}
