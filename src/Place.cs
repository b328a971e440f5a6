/*
 * Holds a fishing place's tuning values, popular fish UID, unlock level, water and sound settings,
 * and the minimum tackle stats it requires. GetLatestPlace and the Is*Ok checks read
 * Player.CurrentPlayer(). They compare its level with UnlockLevel, or each equipped item's type
 * stat with the matching minimum. GetPopFish resolves the PopFish UID to a FishType.
 */
using ActiveStore;
using System.Linq;

public class Place : BaseType<Place>
{
    public int Difficuity { get { return mDifficuity; } set { mDifficuity = value; } }
    public float Twait { get { return mTwait; } set { mTwait = value; } }
    public float WeightCoef { get { return mWeightCoef; } set { mWeightCoef = value; } }
    public string PopFish { get { return mPopFish; } set { mPopFish = value; } }
    public int UnlockLevel { get { return mUnlockLevel; } set { mUnlockLevel = value; } }
    public bool Sea { get { return mSea; } set { mSea = value; } }
    public string WaterType { get { return mWaterType; } set { mWaterType = value; } }
    public string SoundLoop { get { return mSoundLoop; } set { mSoundLoop = value; } }
    public string SoundRandom { get { return mSoundRandom; } set { mSoundRandom = value; } }

    public float MinStrength { get; set; }
    public float MinReelSpeed { get; set; }
    public float MinTension { get; set; }
    public float MinSkillPower { get; set; }

    #region Get
    public FishType GetPopFish()
    {
        return BaseType<FishType>.FindByUID(PopFish);
    }
    #endregion
    #region static
    /// <summary>
    /// Among the places the current player has unlocked, returns the one with the highest Order, or
    /// null when none are unlocked.
    /// </summary>
    public static Place GetLatestPlace()
    {
        return ActiveStore.ASModel<Place>.Repository.Where(e => Player.CurrentPlayer().PlayerLevel >= e.UnlockLevel)
            .OrderByDescending(e => e.Order).FirstOrDefault();
    }
    #endregion

    /// <summary>
    /// Assumes a hook is equipped and its type resolves. The check passes when the stat equals the
    /// minimum, so a minimum of 0 accepts any non-negative value.
    /// </summary>
    public bool IsHookOk()
    {
        return Player.CurrentPlayer().GetCurrent<Hook>().GetAttritorType<HookType>().SkillPower >= MinSkillPower;
    }

    public bool IsLineOk()
    {
        return Player.CurrentPlayer().GetCurrent<Line>().GetAttritorType<LineType>().Tension >= MinTension;
    }

    public bool IsReelOk()
    {
        return Player.CurrentPlayer().GetCurrent<Reel>().GetAttritorType<ReelType>().ReelSpeed >= MinReelSpeed;
    }

    public bool IsRodOk()
    {
        return Player.CurrentPlayer().GetCurrent<Rod>().GetAttritorType<RodType>().Strength >= MinStrength;
    }

    /// <summary>
    /// Short-circuits in hook, line, reel, rod order, so later checks are skipped once one fails.
    /// </summary>
    public bool IsAllOk()
    {
        return IsHookOk() && IsLineOk() && IsReelOk() && IsRodOk();
    }

    private int mDifficuity;
    private float mTwait;
    private float mWeightCoef;
    private string mPopFish;
    private int mUnlockLevel;
    private bool mSea;
    private string mWaterType;
    private string mSoundLoop;
    private string mSoundRandom;
}
