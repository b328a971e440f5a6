// The rows of the data tables, named as their JSON keys. Only rows with IsComplete 1 are imported.

public class JsonAchievements
{
	/// <summary>
	/// JsonAchievements and JsonMission spell their number key NO, while the other rows spell it
	/// No.
	/// </summary>
	public int IsComplete, NO, Order, nReward;
	public string Name, Description, RewardPropsPropID;
}

public class JsonFish
{
	/// <summary>
	/// Coins and XP are whole numbers, while Probability, Weight, Strength and VisualSize may hold
	/// fractions.
	/// </summary>
	public int IsComplete, No, Order, Coins, XP;
	public string UID, ObjectType, Name, Grade, RecLurePropsPropID, LocationSceneUID, CatchedAnim;
	public float Probability, Weight, Strength, VisualSize;
	public bool CanJump;
}

public class JsonScene
{
	/// <summary>
	/// Difficulty, UnlockLevel and Sea are ints, while Twait and the Min values are floats.
	/// </summary>
	public int IsComplete, No, Order, Difficulty, UnlockLevel, Sea;
	public string UID, ObjectType, Name, PopFishFishUID, WaterType, SoundLoop, SoundRandom;
	public float Twait, WeightCoef, MinReelSpeed, MinSkillPower, MinStrength, MinTension;
}

public class JsonProps
{
	/// <summary>
	/// Durability and RepairCost are whole numbers, while the stats from Strength to Attraction are
	/// floats.
	/// </summary>
	public int IsComplete, No, Order, Num, NumCurrency, Durability, RepairCost;
	public string UID, ObjectType, PropType, ShopType, PropID, Name, Target, CurrencyPropsPropID, RepairCurrencyPropsPropID, GradeColor, Description;
	public string Item1PropsPropID, Item2PropsPropID, Item3PropsPropID, Item4PropsPropID, Item5PropsPropID, Item6PropsPropID;
	public float Strength, Tension, ReelSpeed, Distance, SkillPower, Lucky, Attraction;
}

public class JsonTreasure
{
	public int IsComplete, No, Order;
	public string UID, Name, ObjectType, GroupTreasureRewardUID, Grade, LocationSceneUID;
	/// <summary>
	/// A treasure row has no weight or strength, only Probability and VisualSize.
	/// </summary>
	public float Probability, VisualSize;
}

public class JsonTreasureReward
{
	public int IsComplete, No, Order, AwardCoins, AwardBucks;
	public string UID, ObjectType, Name;
}

public class JsonMission
{
	public int IsComplete, NO, PlayerLevel, FishNum, AwardCoins, AwardXP, Star1, Star2, Star3;
	public string UID, ObjectType, MissionName, MissionType, Objective, LocationSceneUID, FishFishUID;
	/// <summary>
	/// Time is the only float in a mission row, while the three star bars are ints.
	/// </summary>
	public float Time;
}

public class JsonPlayerXP
{
	public int IsComplete, Level, MinXP, MaxXP, UpgradeXP;
}
