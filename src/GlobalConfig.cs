/// <summary>
/// The game's settings. Fishing: a cast lands at DistMinCoef..DistMaxCoef of the line length;
/// reeling drains the fish's strength (ReelStrengthCoef per unit of line and per point of rod
/// strength above the fish's) and, while the fish has strength, raises the tension
/// (ReelTensionCoef); letting go lets the fish pull line out (DistCoef_Bite) and drops the tension
/// (LineTensionCoef). The fish is caught inside DistCatched, lost to a line break after
/// T_LineBreak seconds above the line's tension, and missed after T_LowTensionMissed seconds under
/// MinTensionBar, past the line's length, or after NReelForceMissed turns when line length over
/// reel speed exceeds LineReelQuotient. With the starter tackle a small fish can be reeled straight
/// in, while a bigger one breaks the line unless the player lets go between turns.
/// </summary>
public class GlobalConfig
{
	static GlobalConfig data = new GlobalConfig ();

	public static GlobalConfig Data ()
	{
		return data;
	}

	public bool InappIsOpen = true;
	public bool OpenCheatRecharge = false;
	public bool OnlyFish = false;
	public bool OnlyTreasure = false;
	public bool OpenDebug = false;
	public bool CloseFx = false;
	public bool CloseMusic = false;

	public int NMaxPlayerLevel = 55;

	// casting and waiting
	public float DistMinCoef = 0.5f;
	public float DistMaxCoef = 1f;
	public float TWaitCoef = 1f;
	public float CastCreat = 0.9f;
	public float CastGood = 0.6f;
	public float WeightIncGreat = 0.2f;
	public float WeightIncGood = 0.1f;
	public float FishSizeCoef = 1f;
	public float MissionLureBonus = 2f;

	// the fight
	public float InitialTensionBar = 0.5f;
	public float MinTensionBar = 0.1f;
	public float RedTensionbar = 0.7f;
	public float HighTensionbar = 0.9f;
	public float DistCatched = 1f;
	public float DistCoef_Bite = 0.1f;
	public float DistGapCoef = 0.9f;
	public float MinFishStrenghCoef = 0.5f;
	public float ReelStrengthCoef = 0.1f;
	public float ReelTensionCoef = 5f;
	public float LineTensionCoef = 0.1f;
	public float AntiClockReelCoef = 1f;
	public float AutoTensionDownPerSec = 0.1f;
	public float T_ReelRush = 5f;
	public float T_LineBreak = 1f;
	public float T_LowTensionMissed = 3f;
	// The shortest cast lands at DistMinCoef (0.5) of the line, so at 2 the fish is missed this way
	// only past the line's length, where the tutorial (IsNoRunAway) holds it: no miss in the tutorial.
	public float DynamicMissedDistCoef = 2f;
	public int NReelDynamicMissed = 3;
	public float LineReelQuotient = 25f;
	public int NReelForceMissed = 10;

	// rewards and the aquarium
	public float KeepCoinRatio = 1f;
	public float KeepXPRatio = 1f;
	public float ReleaseCoinRatio = 1f;
	public float ReleaseXPRatio = 1f;
	public float SellCoinRatio = 1f;
	public float SellXPRatio = 1f;
	public float FishIncByEnergy = 0.1f;
	public float FishIncByBucks = 0.2f;
	public float FishIncMax = 2f;
	public float EnergyFeedCoef = 0.1f;
	public float BucksFeedCoef = 0.2f;
	public int FoodPriceBucks = 1;
}
