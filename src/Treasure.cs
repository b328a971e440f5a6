/*
 * Defines collectible treasures and the award groups they belong to. A Treasure keeps a group key,
 * grade letters, a comma-separated list of place UIDs, and a count that grows on AddOne and
 * shrinks on MinusOne, each saved at once. Static queries filter treasures by group, place and
 * bait grade. Treasure also implements ICanBaited with fixed values so it can be handled like a
 * fish. A TreasureAward's UID is the Group of its treasures, and complete sets are counted and
 * consumed across that group.
 */
using System.Collections.Generic;
using System.Linq;

public class Treasure : BaseType<Treasure>, ICanBaited
{
    public string Group { get { return mGroup; } set { mGroup = value; } }
    public float Probability { get { return mProbability; } set { mProbability = value; } }
    public string Grade { get { return mGrade; } set { mGrade = value; } }
    public string Places { get { return mPlaces; } set { mPlaces = value; } }
    public int Num { get { return mNum; } set { mNum = value; } }

    public bool Catched { get { return mCatched; } set { mCatched = value; } }

    public float VisualSize { get { return mVisualSize; } set { mVisualSize = value; } }

    public static List<Treasure> GetTreasuresByGroup(string _group)
    {
        return Repository.Where(e => e.Group == _group).OrderBy(e => e.Order).ToList();
    }

    public void MinusOne()
    {
        Num -= 1;
        Save();
    }

    public void SetCatched()
    {
        Catched = true;
        Save();
    }

    public static List<Treasure> GetBaitedTreasures()
    {
        // Treasures that have been caught and still have at least one in stock.
        List<Treasure> ret = Treasure.Repository.Where(e => e.Catched && e.Num > 0).ToList();
        return ret;
    }

    public Treasure AddOne()
    {
        Num += 1;
        Save();
        return this;
    }

    public static Treasure AddOne(string UID)
    {
        return FindByUID(UID).AddOne();
    }

    #region static method
    /// <summary>
    /// Matches on grade letters E to A: a treasure is added when both the bait's Traget and its
    /// Grade contain the same letter, so Traget "CB" matches Grade "B". A treasure sharing two
    /// letters with the bait is added twice.
    /// </summary>
    public static List<Treasure> GetTreasuresByBaitLure(BaitLureType baitLure)
    {
        string[] all = { "E", "D", "C", "B", "A" };
        List<Treasure> treasures = GetAll();
        List<Treasure> result = new List<Treasure>();
        foreach (Treasure t in treasures)
        {
            foreach (string s in all)
            {
                if (baitLure.Traget.Contains(s) && t.Grade.Contains(s))
                {
                    result.Add(t);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Same letter matching, limited to treasures listed for the given place.
    /// </summary>
    public static List<Treasure> GetTreasuresByBaitLureAtPlace(BaitLureType baitLure, Place place)
    {
        string[] all = { "E", "D", "C", "B", "A" };
        List<Treasure> placeTreasures = GetTreasuresByPlace(place);
        List<Treasure> result = new List<Treasure>();
        foreach (Treasure t in placeTreasures)
        {
            foreach (string s in all)
            {
                if (baitLure.Traget.Contains(s) && t.Grade.Contains(s))
                {
                    result.Add(t);
                }
            }
        }
        return result;
    }

    public static List<Treasure> GetTreasuresByPlace(Place place)
    {
        List<Treasure> all = GetAll();
        List<Treasure> result = new List<Treasure>();
        foreach (Treasure t in all)
        {
            if (inPlace(t, place))
            {
                result.Add(t);
            }
        }
        return result;
    }

    /// <summary>
    /// Splits Places on commas and compares trimmed entries with the trimmed UID, so "P1, P2"
    /// matches UID P2; empty entries from doubled commas are skipped.
    /// </summary>
    public static bool inPlace(Treasure treasure, Place p)
    {
        string[] placeUIDs = treasure.Places.Split(',');
        for (int j = 0; j < placeUIDs.Length; j++)
        {
            if (!string.IsNullOrEmpty(placeUIDs[j]) && placeUIDs[j].Trim().Equals(p.UID.Trim()))
                return true;
        }
        return false;
    }

    public static List<Treasure> GetTreasuresByCurrentPlace()
    {
        return GetTreasuresByPlace(Player.CurrentPlayer().GetCurrentPlace());
    }

    public static List<Treasure> GetTreasuresByBaitLureAtCurrentPlace(BaitLureType baitLure)
    {    
        return GetTreasuresByBaitLureAtPlace(baitLure, Player.CurrentPlayer().GetCurrentPlace());
    }
    #endregion


    // 用于适配宝藏与鱼的接口
    #region interface
    public float GetProbability()
    {
        return Probability;
    }

    public string GetGrade()
    {
        return Grade;
    }

    public void SetProbability(float probability)
    {
        Probability = probability;
    }

    /// <summary>
    /// Treasures report weight 1, zero strength, coins, XP and baited coefficient, and never jump,
    /// giving fixed values in place of fish stats.
    /// </summary>
    public float GetWeight()
    {
        return 1;
    }

    public float GetStrength()
    {
        return 0;
    }

    public int GetCoins()
    {
        return 0;
    }

    public int GetXP()
    {
        return 0;
    }

    public string GetUID()
    {
        return UID;
    }

    public string GetName()
    {
        return Name;
    }

    public float GetBaitedCoef()
    {
        return 0.0f;
    }

    public bool GetCatched()
    {
        return Catched;
    }

    public float GetVisualSize()
    {
        return VisualSize;
    }

    public bool GetCanJump()
    {
        return false;
    }
    #endregion

    private string mGroup;
    private float mProbability;
    private string mGrade;
    private string mPlaces;
    private int mNum;
    private bool mCatched;
    private float mVisualSize;
}

public class TreasureAward : BaseType<TreasureAward>
{
    public int AwardCoins
    {
        get { return mAwardCoins; }
        set { mAwardCoins = value; }
    }

    public int AwardBucks { get; set; }

    public List<Treasure> GetTreasures()
    {
        return Treasure.GetTreasuresByGroup(UID);
    }

    /// <summary>
    /// Decrements every treasure in this award's group by one, saving each, then pushes the whole
    /// award list to the repository observer so listeners refresh.
    /// </summary>
    public void AllTreasuresMinusOne()
    {
        List<Treasure> all = GetTreasures();
        foreach (Treasure t in all)
        {
            t.MinusOne();
        }
        Repository.AsObserver().OnNext(Repository.ToList()); // 通知宝藏界面更新
    }

    /// <summary>
    /// Each group adds the smallest count among its first four treasures, which is its number of
    /// complete sets: counts 3, 1, 2 and 5 add 1. A group with fewer than four treasures makes the
    /// indexing throw.
    /// </summary>
    public static int GetUnclaimedNum()
    {
        List<TreasureAward> ret = TreasureAward.GetAll();
        int num = 0;//未领取的宝藏组合的个数
        foreach (TreasureAward ta in ret)
        {
            List<Treasure> tmp = Treasure.GetTreasuresByGroup(ta.UID);
            num += System.Math.Min(System.Math.Min(tmp[0].Num, tmp[1].Num), System.Math.Min(tmp[2].Num, tmp[3].Num));
        }
        return num;
    }

    private int mAwardCoins;
}
