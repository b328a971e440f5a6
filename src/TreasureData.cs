/*
 * Holds the treasure table as a JSON array in one static string, which can be read without any
 * instance of the component. It has 32 entries, Treasure_1 to Treasure_32, each with No and Order
 * equal to the number in its UID. Each run of four consecutive entries shares one
 * GroupTreasureRewardUID, from TreasureReward_1 to TreasureReward_8, and one LocationSceneUID.
 * Every entry has IsComplete 1, ObjectType "Treasure", Probability 0.05 and VisualSize 1.
 */
using UnityEngine;

/// <summary>
/// The treasures, four to a set (GroupTreasureRewardUID).
/// </summary>
public class TreasureData : MonoBehaviour
{
	/// <summary>
	/// This is a verbatim string, so each doubled quote is a single quote in the JSON, and the text
	/// begins with a line break before the bracket. LocationSceneUID is one string that can list
	/// several scene UIDs joined by commas, such as "Scene_1,Scene_12" for the first set, so it has
	/// to be split to get single scenes. Within every set the four Grade values come in the same
	/// order: "0_E", "1_D", "0_C", "0_B". For example, Treasure_5 to Treasure_8 point to
	/// TreasureReward_2, which has AwardBucks 2 and AwardCoins 0 in TreasureRewardData.
	/// </summary>
	public static string Data = @"
[
{""IsComplete"":1,""UID"":""Treasure_1"",""Name"":""Treasure 1"",""ObjectType"":""Treasure"",""No"":1,""Order"":1,""GroupTreasureRewardUID"":""TreasureReward_1"",""Probability"":0.05,""Grade"":""0_E"",""LocationSceneUID"":""Scene_1,Scene_12"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_2"",""Name"":""Treasure 2"",""ObjectType"":""Treasure"",""No"":2,""Order"":2,""GroupTreasureRewardUID"":""TreasureReward_1"",""Probability"":0.05,""Grade"":""1_D"",""LocationSceneUID"":""Scene_1,Scene_12"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_3"",""Name"":""Treasure 3"",""ObjectType"":""Treasure"",""No"":3,""Order"":3,""GroupTreasureRewardUID"":""TreasureReward_1"",""Probability"":0.05,""Grade"":""0_C"",""LocationSceneUID"":""Scene_1,Scene_12"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_4"",""Name"":""Treasure 4"",""ObjectType"":""Treasure"",""No"":4,""Order"":4,""GroupTreasureRewardUID"":""TreasureReward_1"",""Probability"":0.05,""Grade"":""0_B"",""LocationSceneUID"":""Scene_1,Scene_12"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_5"",""Name"":""Treasure 5"",""ObjectType"":""Treasure"",""No"":5,""Order"":5,""GroupTreasureRewardUID"":""TreasureReward_2"",""Probability"":0.05,""Grade"":""0_E"",""LocationSceneUID"":""Scene_2,Scene_8"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_6"",""Name"":""Treasure 6"",""ObjectType"":""Treasure"",""No"":6,""Order"":6,""GroupTreasureRewardUID"":""TreasureReward_2"",""Probability"":0.05,""Grade"":""1_D"",""LocationSceneUID"":""Scene_2,Scene_8"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_7"",""Name"":""Treasure 7"",""ObjectType"":""Treasure"",""No"":7,""Order"":7,""GroupTreasureRewardUID"":""TreasureReward_2"",""Probability"":0.05,""Grade"":""0_C"",""LocationSceneUID"":""Scene_2,Scene_8"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_8"",""Name"":""Treasure 8"",""ObjectType"":""Treasure"",""No"":8,""Order"":8,""GroupTreasureRewardUID"":""TreasureReward_2"",""Probability"":0.05,""Grade"":""0_B"",""LocationSceneUID"":""Scene_2,Scene_8"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_9"",""Name"":""Treasure 9"",""ObjectType"":""Treasure"",""No"":9,""Order"":9,""GroupTreasureRewardUID"":""TreasureReward_3"",""Probability"":0.05,""Grade"":""0_E"",""LocationSceneUID"":""Scene_3,Scene_11"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_10"",""Name"":""Treasure 10"",""ObjectType"":""Treasure"",""No"":10,""Order"":10,""GroupTreasureRewardUID"":""TreasureReward_3"",""Probability"":0.05,""Grade"":""1_D"",""LocationSceneUID"":""Scene_3,Scene_11"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_11"",""Name"":""Treasure 11"",""ObjectType"":""Treasure"",""No"":11,""Order"":11,""GroupTreasureRewardUID"":""TreasureReward_3"",""Probability"":0.05,""Grade"":""0_C"",""LocationSceneUID"":""Scene_3,Scene_11"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_12"",""Name"":""Treasure 12"",""ObjectType"":""Treasure"",""No"":12,""Order"":12,""GroupTreasureRewardUID"":""TreasureReward_3"",""Probability"":0.05,""Grade"":""0_B"",""LocationSceneUID"":""Scene_3,Scene_11"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_13"",""Name"":""Treasure 13"",""ObjectType"":""Treasure"",""No"":13,""Order"":13,""GroupTreasureRewardUID"":""TreasureReward_4"",""Probability"":0.05,""Grade"":""0_E"",""LocationSceneUID"":""Scene_4"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_14"",""Name"":""Treasure 14"",""ObjectType"":""Treasure"",""No"":14,""Order"":14,""GroupTreasureRewardUID"":""TreasureReward_4"",""Probability"":0.05,""Grade"":""1_D"",""LocationSceneUID"":""Scene_4"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_15"",""Name"":""Treasure 15"",""ObjectType"":""Treasure"",""No"":15,""Order"":15,""GroupTreasureRewardUID"":""TreasureReward_4"",""Probability"":0.05,""Grade"":""0_C"",""LocationSceneUID"":""Scene_4"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_16"",""Name"":""Treasure 16"",""ObjectType"":""Treasure"",""No"":16,""Order"":16,""GroupTreasureRewardUID"":""TreasureReward_4"",""Probability"":0.05,""Grade"":""0_B"",""LocationSceneUID"":""Scene_4"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_17"",""Name"":""Treasure 17"",""ObjectType"":""Treasure"",""No"":17,""Order"":17,""GroupTreasureRewardUID"":""TreasureReward_5"",""Probability"":0.05,""Grade"":""0_E"",""LocationSceneUID"":""Scene_5"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_18"",""Name"":""Treasure 18"",""ObjectType"":""Treasure"",""No"":18,""Order"":18,""GroupTreasureRewardUID"":""TreasureReward_5"",""Probability"":0.05,""Grade"":""1_D"",""LocationSceneUID"":""Scene_5"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_19"",""Name"":""Treasure 19"",""ObjectType"":""Treasure"",""No"":19,""Order"":19,""GroupTreasureRewardUID"":""TreasureReward_5"",""Probability"":0.05,""Grade"":""0_C"",""LocationSceneUID"":""Scene_5"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_20"",""Name"":""Treasure 20"",""ObjectType"":""Treasure"",""No"":20,""Order"":20,""GroupTreasureRewardUID"":""TreasureReward_5"",""Probability"":0.05,""Grade"":""0_B"",""LocationSceneUID"":""Scene_5"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_21"",""Name"":""Treasure 21"",""ObjectType"":""Treasure"",""No"":21,""Order"":21,""GroupTreasureRewardUID"":""TreasureReward_6"",""Probability"":0.05,""Grade"":""0_E"",""LocationSceneUID"":""Scene_6"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_22"",""Name"":""Treasure 22"",""ObjectType"":""Treasure"",""No"":22,""Order"":22,""GroupTreasureRewardUID"":""TreasureReward_6"",""Probability"":0.05,""Grade"":""1_D"",""LocationSceneUID"":""Scene_6"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_23"",""Name"":""Treasure 23"",""ObjectType"":""Treasure"",""No"":23,""Order"":23,""GroupTreasureRewardUID"":""TreasureReward_6"",""Probability"":0.05,""Grade"":""0_C"",""LocationSceneUID"":""Scene_6"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_24"",""Name"":""Treasure 24"",""ObjectType"":""Treasure"",""No"":24,""Order"":24,""GroupTreasureRewardUID"":""TreasureReward_6"",""Probability"":0.05,""Grade"":""0_B"",""LocationSceneUID"":""Scene_6"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_25"",""Name"":""Treasure 25"",""ObjectType"":""Treasure"",""No"":25,""Order"":25,""GroupTreasureRewardUID"":""TreasureReward_7"",""Probability"":0.05,""Grade"":""0_E"",""LocationSceneUID"":""Scene_9"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_26"",""Name"":""Treasure 26"",""ObjectType"":""Treasure"",""No"":26,""Order"":26,""GroupTreasureRewardUID"":""TreasureReward_7"",""Probability"":0.05,""Grade"":""1_D"",""LocationSceneUID"":""Scene_9"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_27"",""Name"":""Treasure 27"",""ObjectType"":""Treasure"",""No"":27,""Order"":27,""GroupTreasureRewardUID"":""TreasureReward_7"",""Probability"":0.05,""Grade"":""0_C"",""LocationSceneUID"":""Scene_9"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_28"",""Name"":""Treasure 28"",""ObjectType"":""Treasure"",""No"":28,""Order"":28,""GroupTreasureRewardUID"":""TreasureReward_7"",""Probability"":0.05,""Grade"":""0_B"",""LocationSceneUID"":""Scene_9"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_29"",""Name"":""Treasure 29"",""ObjectType"":""Treasure"",""No"":29,""Order"":29,""GroupTreasureRewardUID"":""TreasureReward_8"",""Probability"":0.05,""Grade"":""0_E"",""LocationSceneUID"":""Scene_10"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_30"",""Name"":""Treasure 30"",""ObjectType"":""Treasure"",""No"":30,""Order"":30,""GroupTreasureRewardUID"":""TreasureReward_8"",""Probability"":0.05,""Grade"":""1_D"",""LocationSceneUID"":""Scene_10"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_31"",""Name"":""Treasure 31"",""ObjectType"":""Treasure"",""No"":31,""Order"":31,""GroupTreasureRewardUID"":""TreasureReward_8"",""Probability"":0.05,""Grade"":""0_C"",""LocationSceneUID"":""Scene_10"",""VisualSize"":1}
,
{""IsComplete"":1,""UID"":""Treasure_32"",""Name"":""Treasure 32"",""ObjectType"":""Treasure"",""No"":32,""Order"":32,""GroupTreasureRewardUID"":""TreasureReward_8"",""Probability"":0.05,""Grade"":""0_B"",""LocationSceneUID"":""Scene_10"",""VisualSize"":1}
]
";
}
