/*
 * Imports static game data from embedded JSON into stored records once per data version. Read
 * compares a version number kept in PlayerPrefs with Current_ActiveStrore_Id. If the stored one is
 * lower, it calls UpdateData, which runs eight importers in sequence. Each importer deserializes
 * one JSON string into a list of rows. For each row flagged IsComplete == 1, it finds the existing
 * record by number (player levels by level), creates one if none exists, copies the row's fields
 * onto it and saves it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UniRx;
using Coffee.UIEffects;
using JsonDoodle;
using DalteRex;

public static class UpdateFromJson
{
	/// <summary>
	/// Keeps Read from importing twice in one session, even before the stored version is written.
	/// </summary>
	private static bool UpdateFromJsonIsOk;

	private static readonly string ActiveStrore_Update_key = "ActiveStrore_Update_key";

	/// <summary>
	/// Raising this number makes every install with a lower stored value run the import once more
	/// on its next Read.
	/// </summary>
	private static readonly int Current_ActiveStrore_Id = 1;

	public static void Read()
	{
		// A missing key reads as 0, so a fresh install always imports: 0 < 1.
		int currentId = PlayerPrefs.GetInt(ActiveStrore_Update_key, 0);

		var update = false;
		if (currentId < Current_ActiveStrore_Id)
		{
			update = true;
		}

		if (!UpdateFromJsonIsOk && update)
		{
			_.Log("Update Data");
			// The flag is set before importing; if an importer throws, the version below is never
			// stored, so the next session retries while this one does not.
			UpdateFromJsonIsOk = true;
			UpdateData();

			// Stored only after UpdateData returns; with 1 stored, later launches compare 1 < 1
			// and skip.
			PlayerPrefs.SetInt(ActiveStrore_Update_key, Current_ActiveStrore_Id);
		}
	}

	/// <summary>
	/// Runs every importer regardless of version; each importer only adds or overwrites records and
	/// deletes none, so records whose rows are missing or incomplete stay as stored.
	/// </summary>
	public static void UpdateData()
	{
		updateAchievement();
		updateFishData();
		updatePlaceData();
		updatePropsData();
		updateTreasure();
		updateTreasureAward();
		updateMission();
		updatePlayXP();

	}

	/// <summary>
	/// Public, unlike the other importers. Rows are matched by NO, and the reward prop id and count
	/// go to Currency and Num.
	/// </summary>
	public static void updateAchievement()
	{
		var str = AchievementsData.Data;
		var list = JsonDoodle.JsonConverter.Deserialize<List<JsonAchievements>>(str);

		foreach (var item in list)
		{
			// Only rows flagged 1 are imported; any other value leaves an existing record with
			// that number unchanged.
			if (item.IsComplete == 1)
			{
				var achievement = Achievement.FindByNo(item.NO);

				// A null result means no stored record exists yet, so a new one is built and
				// filled the same way as an existing one.
				if (achievement == null)
				{
					achievement = new Achievement();
				}

				achievement.NO = item.NO;
				achievement.Order = item.Order;
				achievement.Name = item.Name;
				achievement.Description = item.Description;
				achievement.Currency = item.RewardPropsPropID;
				achievement.Num = item.nReward;

				// Each complete row is saved on its own, inside the loop, so rows handled before a
				// failure stay saved.
				achievement.Save();
			}
		}
	}

	/// <summary>
	/// Fish types are keyed by No; the recommended lure prop id goes to RecLure and the location
	/// scene UID to Places.
	/// </summary>
	private static void updateFishData()
	{
		var str = FishData.Data;
		var list = JsonDoodle.JsonConverter.Deserialize<List<JsonFish>>(str);

		foreach (var item in list)
		{
			if (item.IsComplete == 1)
			{
				var fishType = FishType.FindByNo(item.No);

				if (fishType == null)
				{
					fishType = new FishType();
				}

				fishType.UID = item.UID;
				fishType.ObjectType = item.ObjectType;
				fishType.No = item.No;
				fishType.Order = item.Order;
				fishType.Name = item.Name;
				fishType.Probability = item.Probability;
				fishType.Grade = item.Grade;
				fishType.Weight = item.Weight;
				fishType.Strength = item.Strength;
				fishType.RecLure = item.RecLurePropsPropID;
				fishType.Places = item.LocationSceneUID;
				fishType.Coins = item.Coins;
				fishType.XP = item.XP;
				fishType.VisualSize = item.VisualSize;
				fishType.CanJump = item.CanJump;
				fishType.CatchedAnim = item.CatchedAnim;

				fishType.Save();
			}
		}
	}

	/// <summary>
	/// Places carry wait time, weight and difficulty data, sounds, and four minimum thresholds for
	/// reel speed, skill power, strength and tension.
	/// </summary>
	private static void updatePlaceData()
	{
		var str = SceneData.Data;
		var list = JsonDoodle.JsonConverter.Deserialize<List<JsonScene>>(str);

		foreach (var item in list)
		{
			if (item.IsComplete == 1)
			{
				var place = Place.FindByNo(item.No);

				if (place == null)
				{
					place = new Place();
				}

				place.UID = item.UID;
				place.ObjectType = item.ObjectType;
				place.No = item.No;
				place.Order = item.Order;
				place.Name = item.Name;
				place.Twait = item.Twait;
				place.WeightCoef = item.WeightCoef;
				// The JSON Difficulty field is written to the property spelled Difficuity.
				place.Difficuity = item.Difficulty;
				place.PopFish = item.PopFishFishUID;
				place.UnlockLevel = item.UnlockLevel;
				// Sea becomes true only for 1; 0 or any other number gives false.
				place.Sea = (item.Sea == 1);
				place.WaterType = item.WaterType;
				place.SoundLoop = item.SoundLoop;
				place.SoundRandom = item.SoundRandom;

				place.MinReelSpeed = item.MinReelSpeed;
				place.MinSkillPower = item.MinSkillPower;
				place.MinStrength = item.MinStrength;
				place.MinTension = item.MinTension;

				place.Save();
			}
		}
	}

	/// <summary>
	/// Props rows go to one of eleven record types. ShopType is tested first for the eight shop
	/// categories, then PropType for XP, tank and energy packs. A row matching none of these
	/// strings is skipped. The comparisons are exact, ordinal and case-sensitive, and a null
	/// ShopType throws NullReferenceException before PropType is checked.
	/// </summary>
	private static void updatePropsData()
	{
		var str = PropsData.Data;
		var list = JsonDoodle.JsonConverter.Deserialize<List<JsonProps>>(str);

		foreach (var item in list)
		{
			if (item.IsComplete == 1)
			{
				// A row whose ShopType matches one of the eight categories is stored there even if
				// its PropType is "1_XP", "4_Tank" or "2_Energy".
				if (item.ShopType.Equals("1_Rod"))
				{
					var rodType = RodType.FindByNo(item.No);

					if (rodType == null)
					{
						rodType = new RodType();
					}

					// The equipment types (rod, reel, line, float, hook, bait or lure) share the
					// price, durability and repair fields, and each adds its own stat; for a rod
					// it is Strength.
					rodType.UID = item.UID;
					rodType.ObjectType = item.ObjectType;
					rodType.No = item.No;
					rodType._PropType = item.PropType;

					rodType.ShopType = item.ShopType;
					rodType.Order = item.Order;
					rodType.Name = item.Name;
					rodType.Strength = item.Strength;
					rodType.Num = item.Num;
					// The price currency comes from CurrencyPropsPropID and the amount from
					// NumCurrency; the repair currency and cost are filled the same way.
					rodType.Currrecy = item.CurrencyPropsPropID;
					rodType.NumCurrency = item.NumCurrency;
					rodType.PropID = item.PropID;
					rodType.Durability = item.Durability;
					rodType.RepairCurrency = item.RepairCurrencyPropsPropID;
					rodType.RepairCost = item.RepairCost;
					rodType.GradeColor = item.GradeColor;

					rodType.Save();
				}
				else if (item.ShopType.Equals("2_Reel"))
				{
					var reelType = ReelType.FindByNo(item.No);

					if (reelType == null)
					{
						reelType = new ReelType();
					}

					reelType.UID = item.UID;
					reelType.ObjectType = item.ObjectType;
					reelType.No = item.No;
					reelType._PropType = item.PropType;

					reelType.ShopType = item.ShopType;
					reelType.Order = item.Order;
					reelType.Name = item.Name;
					// Reels add ReelSpeed as their stat.
					reelType.ReelSpeed = item.ReelSpeed;
					reelType.Num = item.Num;
					reelType.Currrecy = item.CurrencyPropsPropID;
					reelType.NumCurrency = item.NumCurrency;
					reelType.PropID = item.PropID;
					reelType.Durability = item.Durability;
					reelType.RepairCurrency = item.RepairCurrencyPropsPropID;
					reelType.RepairCost = item.RepairCost;
					reelType.GradeColor = item.GradeColor;

					reelType.Save();
				}
				else if (item.ShopType.Equals("3_Line"))
				{
					var lineType = LineType.FindByNo(item.No);

					if (lineType == null)
					{
						lineType = new LineType();
					}

					lineType.UID = item.UID;
					lineType.ObjectType = item.ObjectType;
					lineType.No = item.No;
					lineType._PropType = item.PropType;

					lineType.ShopType = item.ShopType;
					lineType.Order = item.Order;
					lineType.Name = item.Name;
					// Lines add both Distance and Tension.
					lineType.Distance = item.Distance;
					lineType.Num = item.Num;
					lineType.Currrecy = item.CurrencyPropsPropID;
					lineType.NumCurrency = item.NumCurrency;
					lineType.PropID = item.PropID;
					lineType.Durability = item.Durability;
					lineType.RepairCurrency = item.RepairCurrencyPropsPropID;
					lineType.RepairCost = item.RepairCost;
                    lineType.Tension = item.Tension;
                    lineType.GradeColor = item.GradeColor;

                    lineType.Save();
				}
				else if (item.ShopType.Equals("4_Float"))
				{
					var floatType = FloatType.FindByNo(item.No);

					if (floatType == null)
					{
						floatType = new FloatType();
					}

					floatType.UID = item.UID;
					floatType.ObjectType = item.ObjectType;
					floatType.No = item.No;
					floatType._PropType = item.PropType;

					floatType.ShopType = item.ShopType;
					floatType.Order = item.Order;
					floatType.Name = item.Name;
					// Floats add Lucky as their stat.
					floatType.Lucky = item.Lucky;
					floatType.Num = item.Num;
					floatType.Currrecy = item.CurrencyPropsPropID;
					floatType.NumCurrency = item.NumCurrency;
					floatType.PropID = item.PropID;
					floatType.Durability = item.Durability;
					floatType.RepairCurrency = item.RepairCurrencyPropsPropID;
					floatType.RepairCost = item.RepairCost;
					floatType.GradeColor = item.GradeColor;

                    floatType.Save();
				}
				else if (item.ShopType.Equals("5_Hook"))
				{
					var hookType = HookType.FindByNo(item.No);

					if (hookType == null)
					{
						hookType = new HookType();
					}

					hookType.UID = item.UID;
					hookType.ObjectType = item.ObjectType;
					hookType.No = item.No;
					hookType._PropType = item.PropType;

					hookType.ShopType = item.ShopType;
					hookType.Order = item.Order;
					hookType.Name = item.Name;
					// Hooks add SkillPower as their stat.
					hookType.SkillPower = item.SkillPower;
					hookType.Num = item.Num;
					hookType.Currrecy = item.CurrencyPropsPropID;
					hookType.NumCurrency = item.NumCurrency;
					hookType.PropID = item.PropID;
					hookType.Durability = item.Durability;
					hookType.RepairCurrency = item.RepairCurrencyPropsPropID;
					hookType.RepairCost = item.RepairCost;
					hookType.GradeColor = item.GradeColor;

                    hookType.Save();
				}
				else if (item.ShopType.Equals("6_BaitLure"))
				{
					var baitLureType = BaitLureType.FindByNo(item.No);

					if (baitLureType == null)
					{
						baitLureType = new BaitLureType();
					}

					baitLureType.UID = item.UID;
					baitLureType.ObjectType = item.ObjectType;
					baitLureType.No = item.No;
					baitLureType._PropType = item.PropType;

					baitLureType.ShopType = item.ShopType;
					baitLureType.Order = item.Order;
					baitLureType.Name = item.Name;
					// The JSON Target field is written to the property spelled Traget, beside
					// Attraction.
					baitLureType.Traget = item.Target;
					baitLureType.Attraction = item.Attraction;
					baitLureType.Num = item.Num;
					baitLureType.Currrecy = item.CurrencyPropsPropID;
					baitLureType.NumCurrency = item.NumCurrency;
					baitLureType.PropID = item.PropID;
					baitLureType.Durability = item.Durability;
					baitLureType.RepairCurrency = item.RepairCurrencyPropsPropID;
					baitLureType.RepairCost = item.RepairCost;
					baitLureType.GradeColor = item.GradeColor;

					baitLureType.Save();
				}
				else if (item.ShopType.Equals("7_Package"))
				{
					var packageType = PackageType.FindByNo(item.No);

					if (packageType == null)
					{
						packageType = new PackageType();
					}

					packageType.UID = item.UID;
					packageType.ObjectType = item.ObjectType;
					packageType.No = item.No;
					packageType._PropType = item.PropType;

					packageType.ShopType = item.ShopType;
					packageType.Order = item.Order;
					packageType.Name = item.Name;
					packageType.PropID = item.PropID;
					packageType.Num = item.Num;
					packageType.Currrecy = item.CurrencyPropsPropID;
					packageType.NumCurrency = item.NumCurrency;
					// The six item slots map in order: Item1 to rod, Item2 to reel, Item3 to line,
					// Item4 to float, Item5 to hook and Item6 to bait or lure.
					packageType.RodTypeItem = item.Item1PropsPropID;
					packageType.ReelTypeItem = item.Item2PropsPropID;
					packageType.LineTypeItem = item.Item3PropsPropID;
					packageType.FloatTypeItem = item.Item4PropsPropID;
					packageType.HookTypeItem = item.Item5PropsPropID;
					packageType.BaitLureTypeItem = item.Item6PropsPropID;
					packageType.GradeColor = item.GradeColor;
					packageType.Description = item.Description;
					packageType.Save();
				}
				else if (item.ShopType.Equals("8_Special"))
				{
					var specialType = Special.FindByNo(item.No);

					if (specialType == null)
					{
						specialType = new Special();
					}

					specialType.UID = item.UID;
					specialType.ObjectType = item.ObjectType;
					specialType.No = item.No;
					specialType._PropType = item.PropType;

					specialType.ShopType = item.ShopType;
					specialType.Order = item.Order;
					specialType.Name = item.Name;
					specialType.PropID = item.PropID;
					specialType.Num = item.Num;
					specialType.Currrecy = item.CurrencyPropsPropID;
					specialType.NumCurrency = item.NumCurrency;
					// Specials, like packages, carry a Description but no durability or repair
					// fields.
					specialType.Description = item.Description;
					specialType.GradeColor = item.GradeColor;

					specialType.Save();
				}
				else if (item.PropType.Equals("1_XP"))
				{
					var xpPackType = XPPackType.FindByNo(item.No);

					if (xpPackType == null)
					{
						xpPackType = new XPPackType();
					}

					xpPackType.UID = item.UID;
					xpPackType.ObjectType = item.ObjectType;
					xpPackType.No = item.No;
					xpPackType._PropType = item.PropType;

					xpPackType.ShopType = item.ShopType;
					xpPackType.Order = item.Order;
					xpPackType.Name = item.Name;
					xpPackType.PropID = item.PropID;
					xpPackType.Num = item.Num;
					xpPackType.Currrecy = item.CurrencyPropsPropID;
					xpPackType.NumCurrency = item.NumCurrency;
					xpPackType.GradeColor = item.GradeColor;

					xpPackType.Save();
				}
				else if (item.PropType.Equals("4_Tank"))
				{
					var tankType = TankType.FindByNo(item.No);

					if (tankType == null)
					{
						tankType = new TankType();
					}

					tankType.UID = item.UID;
					tankType.ObjectType = item.ObjectType;
					tankType.No = item.No;
					tankType._PropType = item.PropType;

					tankType.ShopType = item.ShopType;
					tankType.Order = item.Order;
					tankType.Name = item.Name;
					tankType.PropID = item.PropID;
					tankType.Num = item.Num;
					tankType.Currrecy = item.CurrencyPropsPropID;
					tankType.NumCurrency = item.NumCurrency;
					tankType.GradeColor = item.GradeColor;

					tankType.Save();
				}
				else if (item.PropType.Equals("2_Energy"))
				{
					var energy = Energy.FindByNo(item.No);

					if (energy == null)
					{
						energy = new Energy();
					}

					energy.UID = item.UID;
					energy.ObjectType = item.ObjectType;
					energy.No = item.No;
					energy._PropType = item.PropType;

					energy.ShopType = item.ShopType;
					energy.Order = item.Order;
					energy.Name = item.Name;
					energy.PropID = item.PropID;
					energy.Num = item.Num;
					energy.Currrecy = item.CurrencyPropsPropID;
					energy.NumCurrency = item.NumCurrency;
					energy.GradeColor = item.GradeColor;

					energy.Save();
				}
			}
		}
	}


	/// <summary>
	/// Treasures are keyed by No; Group takes the row's GroupTreasureRewardUID and Places its
	/// location scene UID.
	/// </summary>
	private static void updateTreasure()
	{
		var str = TreasureData.Data;
		var list = JsonDoodle.JsonConverter.Deserialize<List<JsonTreasure>>(str);

		foreach (var item in list)
		{
			if (item.IsComplete == 1)
			{
				var treasure = Treasure.FindByNo(item.No);

				if (treasure == null)
				{
					treasure = new Treasure();
				}

				treasure.UID = item.UID;
				treasure.Name = item.Name;
				treasure.ObjectType = item.ObjectType;
				treasure.No = item.No;
				treasure.Order = item.Order;
				treasure.Group = item.GroupTreasureRewardUID;
				treasure.Probability = item.Probability;
				treasure.Grade = item.Grade;
				treasure.Places = item.LocationSceneUID;
				treasure.VisualSize = item.VisualSize;

				treasure.Save();
			}
		}
	}

	/// <summary>
	/// Treasure rewards hold coin and bucks amounts and are keyed by No.
	/// </summary>
	private static void updateTreasureAward()
	{
		var str = TreasureRewardData.Data;
		var list = JsonDoodle.JsonConverter.Deserialize<List<JsonTreasureReward>>(str);

		foreach (var item in list)
		{
			if (item.IsComplete == 1)
			{
				var treasureAward = TreasureAward.FindByNo(item.No);

				if (treasureAward == null)
				{
					treasureAward = new TreasureAward();
				}

				treasureAward.UID = item.UID;
				treasureAward.ObjectType = item.ObjectType;
				treasureAward.No = item.No;
				treasureAward.Order = item.Order;
				treasureAward.Name = item.Name;
				treasureAward.AwardCoins = item.AwardCoins;
				treasureAward.AwardBucks = item.AwardBucks;

				treasureAward.Save();
			}
		}
	}

	/// <summary>
	/// Missions are matched by the row's NO, which is also copied into No, so the lookup key and
	/// the stored number stay equal.
	/// </summary>
	private static void updateMission()
	{
		var str = MissionData.Data;
		var list = JsonDoodle.JsonConverter.Deserialize<List<JsonMission>>(str);

		foreach (var item in list)
		{
			if (item.IsComplete == 1)
			{
				var mission = Mission.FindByNo(item.NO);

				if (mission == null)
				{
					mission = new Mission();
				}

				mission.PlayerLevel = item.PlayerLevel;
				mission.MissionName = item.MissionName;
				mission.MissionType = item.MissionType;
				mission.Objective = item.Objective;
				mission.Location = item.LocationSceneUID;
				mission.FishNum = item.FishNum;
				mission.TargetFish = item.FishFishUID;
				mission.Time = item.Time;
				mission.AwardCoins = item.AwardCoins;
				mission.AwardXP = item.AwardXP;
				// Star1 to Star3 are copied as given, beside the coin and XP awards.
				mission.Star1 = item.Star1;
				mission.Star2 = item.Star2;
				mission.Star3 = item.Star3;
				mission.UID = item.UID;
				mission.No = item.NO;

				mission.Save();
			}
		}
	}

	/// <summary>
	/// Player levels are matched by Level rather than a number, and each keeps its min, max and
	/// upgrade XP.
	/// </summary>
	private static void updatePlayXP()
	{
		var str = PlayerXPData.Data;
		var list = JsonDoodle.JsonConverter.Deserialize<List<JsonPlayerXP>>(str);

		foreach (var item in list)
		{
			if (item.IsComplete == 1)
			{
				var playerXP = PlayerXP.FindByLevel(item.Level);

				if (playerXP == null)
				{
					playerXP = new PlayerXP();
				}

				playerXP.Level = item.Level;
				playerXP.MinXP = item.MinXP;
				playerXP.MaxXP = item.MaxXP;
				playerXP.UpgradeXP = item.UpgradeXP;

				playerXP.Save();
			}
		}
	}
}
