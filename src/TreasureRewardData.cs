/*
 * Holds the eight treasure set rewards as a JSON array in one static string. Their UIDs,
 * TreasureReward_1 to TreasureReward_8, are the values that TreasureData's GroupTreasureRewardUID
 * fields refer to.
 */
using UnityEngine;

/// <summary>
/// The reward for each full treasure set.
/// </summary>
public class TreasureRewardData : MonoBehaviour
{
	/// <summary>
	/// As in TreasureData, doubled quotes are single quotes in the JSON. Every entry has AwardCoins
	/// 0 and AwardBucks equal to its No; for example, TreasureReward_3 has No 3 and AwardBucks 3.
	/// </summary>
	public static string Data = @"
[
{""IsComplete"":1,""UID"":""TreasureReward_1"",""ObjectType"":""TreasureReward"",""No"":1,""Order"":1,""Name"":""Treasure Set 1"",""AwardCoins"":0,""AwardBucks"":1}
,
{""IsComplete"":1,""UID"":""TreasureReward_2"",""ObjectType"":""TreasureReward"",""No"":2,""Order"":2,""Name"":""Treasure Set 2"",""AwardCoins"":0,""AwardBucks"":2}
,
{""IsComplete"":1,""UID"":""TreasureReward_3"",""ObjectType"":""TreasureReward"",""No"":3,""Order"":3,""Name"":""Treasure Set 3"",""AwardCoins"":0,""AwardBucks"":3}
,
{""IsComplete"":1,""UID"":""TreasureReward_4"",""ObjectType"":""TreasureReward"",""No"":4,""Order"":4,""Name"":""Treasure Set 4"",""AwardCoins"":0,""AwardBucks"":4}
,
{""IsComplete"":1,""UID"":""TreasureReward_5"",""ObjectType"":""TreasureReward"",""No"":5,""Order"":5,""Name"":""Treasure Set 5"",""AwardCoins"":0,""AwardBucks"":5}
,
{""IsComplete"":1,""UID"":""TreasureReward_6"",""ObjectType"":""TreasureReward"",""No"":6,""Order"":6,""Name"":""Treasure Set 6"",""AwardCoins"":0,""AwardBucks"":6}
,
{""IsComplete"":1,""UID"":""TreasureReward_7"",""ObjectType"":""TreasureReward"",""No"":7,""Order"":7,""Name"":""Treasure Set 7"",""AwardCoins"":0,""AwardBucks"":7}
,
{""IsComplete"":1,""UID"":""TreasureReward_8"",""ObjectType"":""TreasureReward"",""No"":8,""Order"":8,""Name"":""Treasure Set 8"",""AwardCoins"":0,""AwardBucks"":8}
]
";
}
