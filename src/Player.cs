/*
 * Holds the persisted player record: currencies, energy, XP and level, aquarium counts, bonus
 * multipliers, and the IDs of the equipped tackle and current place. CurrentPlayer fetches the
 * first stored record, creating and saving one when none exists; most other members change a field
 * and call Save right away. Coin and bucks changes go through ChangeCoins and ChangeBucks, which
 * record the amount in CurrentChangeCoins and CurrentChangeBucks. Callers first set a source label
 * in CurrentTypeByGetCoins, CurrentTypeByGetBucks or CurrentActionByUseBucksOrCoinsOrEnergy.
 * Equipped items are tied to IDs by reflection on property names built from the item type's name.
 */
using ActiveStore;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Reflection;

public class Player : ASModel<Player>
{
    #region properties
    public int AquariumNum { get { return mAquariumNum; } set { mAquariumNum = value; } }
    public int AquariumUsedNum { get { return mAquariumUsedNum; } set { mAquariumUsedNum = value; } }
    public float BigFishRune { get { return mBigFishRune; } set { mBigFishRune = value; } }
    public int Bucks { get { return mBucks; } set { mBucks = value; } }
    public int Coins { get { return mCoins; } set { mCoins = value; } }
    public float CoinsRune { get { return mCoinsRune; } set { mCoinsRune = value; } }
    public long CurrentBaitLureID { get { return mCurrentBaitLureID; } set { mCurrentBaitLureID = value; } }
    public long CurrentFloatID { get { return mCurrentFloatID; } set { mCurrentFloatID = value; } }
    public long CurrentHookID { get { return mCurrentHookID; } set { mCurrentHookID = value; } }
    public long CurrentLineID { get { return mCurrentLineID; } set { mCurrentLineID = value; } }
    public string CurrentPlaceUID { get { return mCurrentPlaceUID; } set { mCurrentPlaceUID = value; } }
    public long CurrentReelID { get { return mCurrentReelID; } set { mCurrentReelID = value; } }
    public long CurrentRodID { get { return mCurrentRodID; } set { mCurrentRodID = value; } }
    public int PlayerEnergy { get { return mEnergy; } set { mEnergy = value; } }
    public int EnergyLimit { get { return mEnergyLimit; } set { mEnergyLimit = value; } }
    public float EnergyRune { get { return mEnergyRune; } set { mEnergyRune = value; } }
    public int FishingNum { get { return mFishingNum; } set { mFishingNum = value; } }
    public int PlayerLevel { get { return mPlayerLevel; } set { mPlayerLevel = value; } }
    public float RareFishARune { get { return mRareFishARune; } set { mRareFishARune = value; } }
    public float RareFishBRune { get { return mRareFishBRune; } set { mRareFishBRune = value; } }
    public float RareFishCRune { get { return mRareFishCRune; } set { mRareFishCRune = value; } }
    public float RareFishDRune { get { return mRareFishDRune; } set { mRareFishDRune = value; } }
    public int UnfreeCoins { get { return mUnfreeCoins; } set { mUnfreeCoins = value; } }
    public int XP { get { return mXP; } set { mXP = value; } }
    public float XpRune { get { return mXpRune; } set { mXpRune = value; } }
    /// <summary>
    /// 已经捕获的鱼的总数
    /// </summary>
    public int CatchedFishNum { get { return mCatchedFishNum; } set { mCatchedFishNum = value; } }

    #endregion

    #region general get, set and equipped
    /// <summary>
    /// Builds the property name from the type name, so Rod reads CurrentRodID; a type without such
    /// a property makes GetProperty return null and the call throw. Returns null when no stored
    /// item of T has that ID.
    /// </summary>
    public T GetCurrent<T>() where T : ASModel, IAttritor
    {
        long id = (long)this.GetType().GetProperty("Current" + typeof(T).Name + "ID").GetValue(this, null);
        return ASModel<T>.Repository.Where(e => e.ID == id).FirstOrDefault();
    }

    /// <summary>
    /// Bridges a runtime Type to the generic GetCurrent&lt;T&gt; through MakeGenericMethod, so t
    /// must meet the ASModel and IAttritor constraints or MakeGenericMethod throws.
    /// </summary>
    public IAttritor DirectGetCurrent(Type t)
    {
        var mi = typeof(Player).GetMethod("GetCurrent", BindingFlags.Public | BindingFlags.Instance);
        mi = mi.MakeGenericMethod(new Type[] { t });
        return mi.Invoke(this, null) as IAttritor;
    }

    public Place GetCurrentPlace()
    {
        return Place.FindByUID(CurrentPlaceUID);
    }

    public void SetCurrent(IAttritor a)
    {
        // Uses the runtime class name of a, so a Hook sets CurrentHookID; the ID is written and
        // saved in one step.
        this.GetType().GetProperty("Current" + a.GetType().Name + "ID").SetValue(this, a.ID, null);
        Save();
    }

    public void SetCurrent(Place p)
    {
        CurrentPlaceUID = p.UID;
        Save();
    }
    #endregion

    #region static
    public static Player CurrentPlayer()
    {
        // The repository is queried on every call and the static field overwritten each time; only
        // when the repository is empty is a new default player built and saved.
        instance = ActiveStore.ASModel<Player>.Repository.FirstOrDefault();
        if (instance == null)
        {
            instance = new Player();
            instance.Save();
        }
        return instance;
    }
    public void SetCatchedFishNum(int num)
    {
        mCatchedFishNum = num;
        Save(); // 保存
    }
    #endregion

    #region buy
    public void BuyAquariumFromJson(int num)
    {
        Aquarium.AddAquarium(num);
        AquariumNum += num;
        Save();
    }

    public string CurrentActionByUseBucksOrCoinsOrEnergy = string.Empty;//用于记录是培育鱼花费的钱是由什么方式获得的。gem or coins or energy

    public void BuyAquarium(TankType tk)
    {
        CurrentActionByUseBucksOrCoinsOrEnergy = tk.PropID;
        Achievement.TankPlusPlus();
        Aquarium.AddAquarium(tk.Num);
        // Kept before the increase so the count from before this purchase stays readable, e.g. 4
        // before a 2-tank pack makes AquariumNum 6.
        PrevAquariumNum = AquariumNum;
        AquariumNum += tk.Num;
        Save();
    }

    public void RechargeCoins(int num)
    {
        CurrentTypeByGetCoins = "Buy";
        // Bought coins are added to UnfreeCoins as well as to the spendable Coins through
        // ChangeCoins, so the bought part is counted separately.
        UnfreeCoins += num;
        ChangeCoins(num);
    }
    #endregion

    #region get xp and coins
    public void GetXpByCatchFish(int num)
    {
        AddXP(num);
    }

    public string CurrentTypeByGetCoins = string.Empty;

    public void GetCoinsByReleaseFish(int num)
    {
        CurrentTypeByGetCoins = "ReleaseFish";
        ChangeCoins(num);
    }

    public int GetCoinsValue(int num)
    {
        // Applies the coin multiplier and rounds up: 5 coins at CoinsRune 1.5 give 7.5, returned
        // as 8. GetXpValue does the same with XpRune.
        return Mathf.CeilToInt(num * CoinsRune);
    }

    public int GetXpValue(int num)
    {
        return Mathf.CeilToInt(num * XpRune);
    }

    public void GetCoinsByKeepFish(int num)
    {
        CurrentTypeByGetCoins = "KeepFish";
        _.Log("CoinsRune:" + CoinsRune);
        ChangeCoins(num);
    }

    public void GetCoinsBySellFish(Aquarium aquarium, int num)
    {
        CurrentTypeByGetCoins = "SellFish";
        FishType FishType = aquarium.GetFishType();
        ChangeCoins(num);
        // The aquarium is stored and sold, then CurrentChangeAquariumUsedNum is set to -1 before
        // the used count drops, mirroring Pisciculture, which sets +1.
        CurrentSellAquarium = aquarium;
        aquarium.Sell();
        CurrentChangeAquariumUsedNum = -1;
        AquariumUsedNum--;
        Save();
    }
    #region mission
    public void GetCoinsByMission(int num)
    {
        CurrentTypeByGetCoins = "Mission";
        ChangeCoins(num);
    }
    #endregion
    public void GetCoinsBySellProp(IAttritor attritor)
    {
        CurrentTypeByGetCoins = "SellProp";
        attritor.Sell();
    }

    public void GetBucksByTreasureAward(TreasureAward t)
    { 
        CurrentTypeByGetBucks = "Treasure";
        ChangeBucks(t.AwardBucks);
    }

    public void GetCoinsByDailyBonus(int day)
    {
        CurrentTypeByGetCoins = "DailyBonus";
        ChangeCoins(DailyBonus.GetBonus(day));
    }

    public void GetCoinsByTutorial(int num)
    {
        CurrentTypeByGetCoins = "Tutorial";
        ChangeCoins(num);
    }

    public void GetBucksByTrophy(Achievement ai)
    {
        CurrentTypeByGetBucks = "Achivement";
        ChangeBucks(ai.Num);
    }

    /// <summary>
    /// The coin methods above and SpendMoney end here, and a negative num spends. The amount is
    /// recorded, and Achievement.FreeCoins runs before Coins changes, so it sees the old balance
    /// together with the new CurrentChangeCoins.
    /// </summary>
    public void ChangeCoins(int num)
    {
        CurrentChangeCoins = num;
        Achievement.FreeCoins();
        Coins += num;
        Save();
    }
    #endregion

    #region recharge bucks
    public string CurrentTypeByGetBucks = string.Empty;
    public void RechargeBucks(int num)
    {
        CurrentTypeByGetBucks = "Buy";
        ChangeBucks(num);
    }

    /// <summary>
    /// Counterpart of ChangeCoins for bucks, with no achievement call; a negative num spends.
    /// </summary>
    public void ChangeBucks(int num)
    {
        CurrentChangeBucks = num;
        Bucks += num;
        Save();
    }
    #endregion

    #region recharge energy
    public void RechargeEnergy()
    {
        CurrentActionByUseBucksOrCoinsOrEnergy = Energy.Get().PropID;
        Achievement.Regeneration();
        // Adding EnergyLimit always reaches the cap, because AddEnergy clamps the result: 3 of 20
        // becomes 20 rather than 23.
        AddEnergy(EnergyLimit);
    }

    /// <summary>
    /// Clamps to 0..EnergyLimit: with a limit of 20, 18 plus 5 stores 20 and 2 minus 5 stores 0.
    /// The values are also copied to the PlayerPrefs keys energyCurrent and energyMax, read through
    /// CurrentPlayer(), before the model is saved.
    /// </summary>
    public void AddEnergy(int num)
    {
        PlayerEnergy += num;
        if (PlayerEnergy > EnergyLimit)
        {
            PlayerEnergy = EnergyLimit;
        }
        else if (PlayerEnergy < 0)
        {
            PlayerEnergy = 0;
        }
        PlayerPrefs.SetInt("energyCurrent", CurrentPlayer().PlayerEnergy);
        PlayerPrefs.SetInt("energyMax", CurrentPlayer().EnergyLimit);
        PlayerPrefs.Save();
        Save();
    }

    public void Pisciculture()
    {
        CurrentChangeAquariumUsedNum = 1;
        AquariumUsedNum += 1;
        Save();
    }
    #endregion

    #region recharge xppack
    public void RechargeXp(XPPackType xp)
    {
        CurrentActionByUseBucksOrCoinsOrEnergy = xp.PropID;
        Achievement.XPPlusPlus();
        AddXP(xp.Num);
    }

    /// <summary>
    /// Does nothing at the configured maximum level. Otherwise the level is recomputed from total
    /// XP through PlayerXP.GetLevel, and a level-up sound plays only when it rose. The result is
    /// stored even when unchanged.
    /// </summary>
    public void AddXP(int num)
    {
        if (PlayerLevel == GlobalConfig.Data().NMaxPlayerLevel)
        {
            return;
        }
        XP += num;
        var level = PlayerXP.GetLevel(XP);
        if (level > PlayerLevel)
        {
            SoundManager.Instance.PlayLevelUp();
        }
        PlayerLevel = level;
        Save();
    }

    /// <summary>
    /// Fraction of the current level's XP span already earned: MinXP 100, MaxXP 300 and XP 150 give
    /// 50/200 = 0.25. Because the division is float, a zero span gives infinity or NaN instead of
    /// an exception.
    /// </summary>
    public float GetLevelProgressRate()
    {
        PlayerXP px = PlayerXP.GetPlayerXP(PlayerLevel);
        int all = px.MaxXP - px.MinXP;
        int current = CurrentPlayer().XP - px.MinXP;
        return current * 1f / all;
    }

    public void AddEnergyLimit(int num)
    {
        EnergyLimit += num;
        Save();
    }
    #endregion

    #region equipped
    public bool Equipped(IAttritorType at)
    {
        return at.Equipped();
    }

    public bool Equipped(IAttritor a)
    {
        return a.Equipped();
    }

    public void Equip(IAttritor a)
    {
        SetCurrent(a);
    }
    #endregion

    #region feed fish


    /// <summary>
    /// Records which currency pays for the feed, then passes the choice on to aquarium.Feed.
    /// </summary>
    public void FeedFish(Aquarium aquarium, bool isUseBucks)
    {
        if (isUseBucks)
        {
            CurrentActionByUseBucksOrCoinsOrEnergy = "bucksFeed";
        }
        else
        {
            CurrentActionByUseBucksOrCoinsOrEnergy = "energyFeed";
        }
        aquarium.Feed(isUseBucks);
    }
    #endregion

    #region have
    public bool Have(IAttritorType at)
    {
        return at.Haved();
    }

    public bool Have(Special s)
    {
        return s.Has;
    }
    #endregion

    #region SetDefault
    /// <summary>
    /// Marks both the type and a newly bought instance of it as default, saving each, then equips
    /// that instance through SetCurrent.
    /// </summary>
    public void SetDefault(IAttritorType at)
    {
        at.IsDefault = true;
        at.Save();
        IAttritor a = at.Bought();
        a.IsDefault = true;
        a.Save();
        SetCurrent(a);
    }
    #endregion

    #region repair
    public void RepairOrAddMore(IAttritor ia)
    {
        CurrentActionByUseBucksOrCoinsOrEnergy = ia.TypePropID;
        ia.Repair();
    }
    #endregion

    #region buy 
    public IAttritor Buy(IAttritorType at)
    {
        CurrentActionByUseBucksOrCoinsOrEnergy = at.PropID;
        Achievement.TackleMaster();
        return at.Bought();
    }

    /// <summary>
    /// Same as Buy(IAttritorType), but casts the result to T, which throws when the bought item is
    /// not a T.
    /// </summary>
    public T Buy<T>(IAttritorType at) where T : IAttritor
    {
        CurrentActionByUseBucksOrCoinsOrEnergy = at.PropID;
        Achievement.TackleMaster();
        return (T)at.Bought();
    }

    /// <summary>
    /// Labels the sale LimitedOffer or by the package PropID, then buys each of the six slot types
    /// in turn. A slot whose type is not found makes Get return null and its Bought call throw,
    /// after the earlier slots were already bought.
    /// </summary>
    public void Buy(PackageType pt, bool inLimitedOffer = false)
    {
        if (inLimitedOffer)
        {
            CurrentActionByUseBucksOrCoinsOrEnergy = "LimitedOffer";
        }
        else
        {
            CurrentActionByUseBucksOrCoinsOrEnergy = pt.PropID;
        }
        pt.Get<RodType>().Bought();
        pt.Get<ReelType>().Bought();
        pt.Get<LineType>().Bought();
        pt.Get<FloatType>().Bought();
        pt.Get<HookType>().Bought();
        pt.Get<BaitLureType>().Bought();
        Achievement.TackleMaster();
    }

    public void Buy(Special s)
    {
        CurrentActionByUseBucksOrCoinsOrEnergy = s.PropID;
        Achievement.SpecialBooster();
        s.Buy();
    }

    public void Buy(Energy e)
    {
        CurrentActionByUseBucksOrCoinsOrEnergy = e.PropID;
        // Passes no callback, so nothing runs after payment here; bucks are used when Currrecy
        // equals App.CURRENCY_BUCKS, coins otherwise.
        SpendMoney(e.NumCurrency, e.Currrecy.Equals(App.CURRENCY_BUCKS), null);
    }

    #endregion

    #region spend
    public bool IsEnoughBucks(int num)
    {
        return Bucks >= num;
    }

    /// <summary>
    /// Takes cost in bucks or coins, then calls onPaid; true once paid. Too little money opens the
    /// screen that sells that currency and spends nothing.
    /// </summary>
    public bool SpendMoney(int cost, bool useBucks, EventDelegate.Callback onPaid)
    {
        // Compares against the balance of the chosen currency. Spending goes through ChangeBucks
        // or ChangeCoins with a negative amount, so CurrentChangeBucks or CurrentChangeCoins holds
        // the cost as a negative number.
        if ((useBucks ? Bucks : Coins) < cost)
        {
            new DalteRex.Intent(useBucks ? App.BUY_BUCKS_URI : App.BUY_COINS_URI).OpenMask().DialogTween().Go();
            return false;
        }
        if (useBucks)
        {
            ChangeBucks(-cost);
        }
        else
        {
            ChangeCoins(-cost);
        }
        if (onPaid != null)
        {
            onPaid();
        }
        return true;
    }
    #endregion

    /// <summary>
    /// 判断是否能开始钓鱼
    /// </summary>
    /// <returns></returns>
    public bool CanPlay()
    {
        // Fishing needs at least one energy point; Play then takes exactly one through AddEnergy,
        // which keeps the value from going below zero.
        return PlayerEnergy > 0;
    }

    public void Play()
    {
        AddEnergy(-1);
    }

    public void AddFishingNum()
    {
        FishingNum++;
        Save();
    }

    public void Notify()
    {
        OnNext(this);
    }

    public List<Place> GetUnlockPlaces()
    {
        // Same unlock rule as Place.GetLatestPlace, PlayerLevel >= UnlockLevel, but returns every
        // unlocked place in repository order.
        return Place.Repository.Where(e => PlayerLevel >= e.UnlockLevel).ToList();
    }

    #region private 

    private static Player instance = null;

    public Aquarium CurrentSellAquarium; // 用于通知出售鱼缸
    public int CurrentChangeAquariumUsedNum; // 用于通知出售鱼缸
    /// <summary>
    /// A new player starts at level 1 with every multiplier at 1, which leaves coin and XP values
    /// unchanged by GetCoinsValue and GetXpValue.
    /// </summary>
    private int mPlayerLevel = 1;
    private int mXP;
    private int mEnergy;
    private int mCoins;//也可以称为软币
    private int mUnfreeCoins;
    private int mBucks;//也可以称为硬币
    private int mEnergyLimit;
    private int mAquariumNum; // 鱼缸总量
    private int mAquariumUsedNum; // 鱼缸已经使用的数量
    private int mCatchedFishNum;
    private float mEnergyRune = 1;
    private float mBigFishRune = 1;
    private float mXpRune = 1;
    private float mCoinsRune = 1;
    private float mRareFishARune = 1;
    private float mRareFishBRune = 1;
    private float mRareFishCRune = 1;
    private float mRareFishDRune = 1;
    public int CurrentChangeBucks;//用于记录下一次发生改变的钻石的量
    public int CurrentChangeCoins;//用于记录下一次发生改变的金币的量
    private long mCurrentRodID;
    private long mCurrentReelID;
    private long mCurrentLineID;
    private long mCurrentFloatID;
    private long mCurrentHookID;
    private long mCurrentBaitLureID;
    private string mCurrentPlaceUID;
    private int mFishingNum;
    #endregion

    public string CurrentScene = "Loading";
    /// <summary>
    /// 用于记录上次购买鱼缸之前的数量
    /// </summary>
    public int PrevAquariumNum;
}
