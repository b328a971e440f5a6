/*
 * Holds the fish species table as a JSON array inside a static verbatim string, one object per
 * species, with keys that mostly share the names of FishType's properties (Probability, Grade,
 * Weight, Strength, Coins, XP, VisualSize, CanJump, CatchedAnim). The rows follow fixed patterns
 * by grade letter: A rows have Probability 0.05, B 0.1, C 0.15, D 0.3 and E 0.4, and CanJump is
 * true only in A and B rows. Coins is ten times Weight in every row, so Tuna's Weight 5 gives 50
 * Coins.
 */
using UnityEngine;

/// <summary>
/// The fish table: one row per species. Grade letters are what bait Target lists select; the fish lives at
/// the scenes in LocationSceneUID.
/// </summary>
public class FishData : MonoBehaviour
{
	/// <summary>
	/// Inside the @ string each doubled quote stands for one quote in the JSON. UIDs run from
	/// Fish_1 to Fish_52 with no Fish_27, and No and Order repeat each UID's number.
	/// LocationSceneUID holds one scene or a comma list such as "Scene_1,Scene_8", and the
	/// recommended lure follows the grade: A is BaitLure_19, B is BaitLure_6, C is BaitLure_1, and
	/// D and E are BaitLure_2. XP is half of Coins except in 1_D rows, where it is Weight times
	/// 16/3, so Common Carp's Weight 6 gives XP 32.
	/// </summary>
	public static string Data = @"
[
{""IsComplete"":1,""UID"":""Fish_1"",""ObjectType"":""Fish"",""No"":1,""Order"":1,""Name"":""Tuna"",""Probability"":0.05,""Grade"":""0_A"",""Weight"":5,""Strength"":20,""RecLurePropsPropID"":""BaitLure_19"",""LocationSceneUID"":""Scene_1,Scene_8"",""Coins"":50,""XP"":25,""VisualSize"":1,""CanJump"":true,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_2"",""ObjectType"":""Fish"",""No"":2,""Order"":2,""Name"":""Sailfish"",""Probability"":0.05,""Grade"":""0_A"",""Weight"":25,""Strength"":54.5,""RecLurePropsPropID"":""BaitLure_19"",""LocationSceneUID"":""Scene_5,Scene_8"",""Coins"":250,""XP"":125,""VisualSize"":1,""CanJump"":true,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_3"",""ObjectType"":""Fish"",""No"":3,""Order"":3,""Name"":""Salmon"",""Probability"":0.1,""Grade"":""0_B"",""Weight"":6,""Strength"":20.4,""RecLurePropsPropID"":""BaitLure_6"",""LocationSceneUID"":""Scene_2"",""Coins"":60,""XP"":30,""VisualSize"":1,""CanJump"":true,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_4"",""ObjectType"":""Fish"",""No"":4,""Order"":4,""Name"":""Fiddler Crab"",""Probability"":0.4,""Grade"":""0_E"",""Weight"":8,""Strength"":59.8,""RecLurePropsPropID"":""BaitLure_2"",""LocationSceneUID"":""Scene_10"",""Coins"":80,""XP"":40,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_5"",""ObjectType"":""Fish"",""No"":5,""Order"":5,""Name"":""Scallop"",""Probability"":0.4,""Grade"":""0_E"",""Weight"":2,""Strength"":12.8,""RecLurePropsPropID"":""BaitLure_2"",""LocationSceneUID"":""Scene_2"",""Coins"":20,""XP"":10,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_6"",""ObjectType"":""Fish"",""No"":6,""Order"":6,""Name"":""Grouper"",""Probability"":0.05,""Grade"":""0_A"",""Weight"":15,""Strength"":32.5,""RecLurePropsPropID"":""BaitLure_19"",""LocationSceneUID"":""Scene_3"",""Coins"":150,""XP"":75,""VisualSize"":1,""CanJump"":true,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_7"",""ObjectType"":""Fish"",""No"":7,""Order"":7,""Name"":""Wahoo"",""Probability"":0.15,""Grade"":""0_C"",""Weight"":22,""Strength"":188.6,""RecLurePropsPropID"":""BaitLure_1"",""LocationSceneUID"":""Scene_11"",""Coins"":220,""XP"":110,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_8"",""ObjectType"":""Fish"",""No"":8,""Order"":8,""Name"":""River Loach"",""Probability"":0.4,""Grade"":""0_E"",""Weight"":3,""Strength"":16.2,""RecLurePropsPropID"":""BaitLure_2"",""LocationSceneUID"":""Scene_3"",""Coins"":30,""XP"":15,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_9"",""ObjectType"":""Fish"",""No"":9,""Order"":9,""Name"":""Common Carp"",""Probability"":0.3,""Grade"":""1_D"",""Weight"":6,""Strength"":25.5,""RecLurePropsPropID"":""BaitLure_2"",""LocationSceneUID"":""Scene_4"",""Coins"":60,""XP"":32,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_10"",""ObjectType"":""Fish"",""No"":10,""Order"":10,""Name"":""Tilefish"",""Probability"":0.3,""Grade"":""1_D"",""Weight"":1.5,""Strength"":12,""RecLurePropsPropID"":""BaitLure_2"",""LocationSceneUID"":""Scene_1"",""Coins"":15,""XP"":8,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_11"",""ObjectType"":""Fish"",""No"":11,""Order"":11,""Name"":""Greenling"",""Probability"":0.15,""Grade"":""0_C"",""Weight"":4,""Strength"":17.8,""RecLurePropsPropID"":""BaitLure_1"",""LocationSceneUID"":""Scene_2"",""Coins"":40,""XP"":20,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_12"",""ObjectType"":""Fish"",""No"":12,""Order"":12,""Name"":""Snapper"",""Probability"":0.15,""Grade"":""0_C"",""Weight"":14,""Strength"":64.4,""RecLurePropsPropID"":""BaitLure_1"",""LocationSceneUID"":""Scene_9"",""Coins"":140,""XP"":70,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_13"",""ObjectType"":""Fish"",""No"":13,""Order"":13,""Name"":""Melanonus"",""Probability"":0.4,""Grade"":""0_E"",""Weight"":4,""Strength"":21.2,""RecLurePropsPropID"":""BaitLure_2"",""LocationSceneUID"":""Scene_4"",""Coins"":40,""XP"":20,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_14"",""ObjectType"":""Fish"",""No"":14,""Order"":14,""Name"":""Flatfish"",""Probability"":0.1,""Grade"":""0_B"",""Weight"":12,""Strength"":34,""RecLurePropsPropID"":""BaitLure_6"",""LocationSceneUID"":""Scene_4"",""Coins"":120,""XP"":60,""VisualSize"":1,""CanJump"":true,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_15"",""ObjectType"":""Fish"",""No"":15,""Order"":15,""Name"":""Butterfly Fish"",""Probability"":0.05,""Grade"":""0_A"",""Weight"":20,""Strength"":42.5,""RecLurePropsPropID"":""BaitLure_19"",""LocationSceneUID"":""Scene_4"",""Coins"":200,""XP"":100,""VisualSize"":1,""CanJump"":true,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_16"",""ObjectType"":""Fish"",""No"":16,""Order"":16,""Name"":""Sardine"",""Probability"":0.4,""Grade"":""0_E"",""Weight"":5,""Strength"":27.2,""RecLurePropsPropID"":""BaitLure_2"",""LocationSceneUID"":""Scene_5"",""Coins"":50,""XP"":25,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_17"",""ObjectType"":""Fish"",""No"":17,""Order"":17,""Name"":""Shark"",""Probability"":0.05,""Grade"":""0_A"",""Weight"":40,""Strength"":119.5,""RecLurePropsPropID"":""BaitLure_19"",""LocationSceneUID"":""Scene_10,Scene_8"",""Coins"":400,""XP"":200,""VisualSize"":1,""CanJump"":true,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_18"",""ObjectType"":""Fish"",""No"":18,""Order"":18,""Name"":""Pomfret"",""Probability"":0.1,""Grade"":""0_B"",""Weight"":3,""Strength"":16,""RecLurePropsPropID"":""BaitLure_6"",""LocationSceneUID"":""Scene_1"",""Coins"":30,""XP"":15,""VisualSize"":1,""CanJump"":true,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_19"",""ObjectType"":""Fish"",""No"":19,""Order"":19,""Name"":""Catfish"",""Probability"":0.05,""Grade"":""0_A"",""Weight"":10,""Strength"":25.5,""RecLurePropsPropID"":""BaitLure_19"",""LocationSceneUID"":""Scene_2"",""Coins"":100,""XP"":50,""VisualSize"":1,""CanJump"":true,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_20"",""ObjectType"":""Fish"",""No"":20,""Order"":20,""Name"":""Crucian Carp"",""Probability"":0.3,""Grade"":""1_D"",""Weight"":10.5,""Strength"":55.2,""RecLurePropsPropID"":""BaitLure_2"",""LocationSceneUID"":""Scene_9"",""Coins"":105,""XP"":56,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_21"",""ObjectType"":""Fish"",""No"":21,""Order"":21,""Name"":""Siniperca Obscura"",""Probability"":0.05,""Grade"":""0_A"",""Weight"":35,""Strength"":92,""RecLurePropsPropID"":""BaitLure_19"",""LocationSceneUID"":""Scene_9"",""Coins"":350,""XP"":175,""VisualSize"":1,""CanJump"":true,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_22"",""ObjectType"":""Fish"",""No"":22,""Order"":22,""Name"":""Bighead Carp"",""Probability"":0.1,""Grade"":""0_B"",""Weight"":18,""Strength"":56.8,""RecLurePropsPropID"":""BaitLure_6"",""LocationSceneUID"":""Scene_6"",""Coins"":180,""XP"":90,""VisualSize"":1,""CanJump"":true,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_23"",""ObjectType"":""Fish"",""No"":23,""Order"":23,""Name"":""Mola"",""Probability"":0.1,""Grade"":""0_B"",""Weight"":15,""Strength"":43.6,""RecLurePropsPropID"":""BaitLure_6"",""LocationSceneUID"":""Scene_5"",""Coins"":150,""XP"":75,""VisualSize"":1,""CanJump"":true,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_24"",""ObjectType"":""Fish"",""No"":24,""Order"":24,""Name"":""Anguillidae"",""Probability"":0.3,""Grade"":""1_D"",""Weight"":9,""Strength"":42.6,""RecLurePropsPropID"":""BaitLure_2"",""LocationSceneUID"":""Scene_6"",""Coins"":90,""XP"":48,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_25"",""ObjectType"":""Fish"",""No"":25,""Order"":25,""Name"":""Bass"",""Probability"":0.15,""Grade"":""0_C"",""Weight"":8,""Strength"":29.7,""RecLurePropsPropID"":""BaitLure_1"",""LocationSceneUID"":""Scene_4"",""Coins"":80,""XP"":40,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_26"",""ObjectType"":""Fish"",""No"":26,""Order"":26,""Name"":""Snakehead"",""Probability"":0.1,""Grade"":""0_B"",""Weight"":21,""Strength"":73.6,""RecLurePropsPropID"":""BaitLure_6"",""LocationSceneUID"":""Scene_9"",""Coins"":210,""XP"":105,""VisualSize"":1,""CanJump"":true,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_28"",""ObjectType"":""Fish"",""No"":28,""Order"":28,""Name"":""Buffalo Fish"",""Probability"":0.15,""Grade"":""0_C"",""Weight"":16,""Strength"":83.6,""RecLurePropsPropID"":""BaitLure_1"",""LocationSceneUID"":""Scene_10"",""Coins"":160,""XP"":80,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_29"",""ObjectType"":""Fish"",""No"":29,""Order"":29,""Name"":""Croaker"",""Probability"":0.15,""Grade"":""0_C"",""Weight"":12,""Strength"":49.7,""RecLurePropsPropID"":""BaitLure_1"",""LocationSceneUID"":""Scene_6"",""Coins"":120,""XP"":60,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_30"",""ObjectType"":""Fish"",""No"":30,""Order"":30,""Name"":""Mackerel"",""Probability"":0.4,""Grade"":""0_E"",""Weight"":6,""Strength"":35.5,""RecLurePropsPropID"":""BaitLure_2"",""LocationSceneUID"":""Scene_6"",""Coins"":60,""XP"":30,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_31"",""ObjectType"":""Fish"",""No"":31,""Order"":31,""Name"":""Milk Fish"",""Probability"":0.05,""Grade"":""0_A"",""Weight"":50,""Strength"":205.5,""RecLurePropsPropID"":""BaitLure_19"",""LocationSceneUID"":""Scene_8"",""Coins"":500,""XP"":250,""VisualSize"":1,""CanJump"":true,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_32"",""ObjectType"":""Fish"",""No"":32,""Order"":32,""Name"":""Trout"",""Probability"":0.3,""Grade"":""1_D"",""Weight"":3,""Strength"":15.3,""RecLurePropsPropID"":""BaitLure_2"",""LocationSceneUID"":""Scene_2"",""Coins"":30,""XP"":16,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_33"",""ObjectType"":""Fish"",""No"":33,""Order"":33,""Name"":""Peacock Bass"",""Probability"":0.3,""Grade"":""1_D"",""Weight"":13.5,""Strength"":93.9,""RecLurePropsPropID"":""BaitLure_2"",""LocationSceneUID"":""Scene_12,Scene_8"",""Coins"":135,""XP"":72,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_34"",""ObjectType"":""Fish"",""No"":34,""Order"":34,""Name"":""Arapaima"",""Probability"":0.1,""Grade"":""0_B"",""Weight"":27,""Strength"":125.2,""RecLurePropsPropID"":""BaitLure_6"",""LocationSceneUID"":""Scene_12"",""Coins"":270,""XP"":135,""VisualSize"":1,""CanJump"":true,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_35"",""ObjectType"":""Fish"",""No"":35,""Order"":35,""Name"":""Bicuda"",""Probability"":0.15,""Grade"":""0_C"",""Weight"":18,""Strength"":109.5,""RecLurePropsPropID"":""BaitLure_1"",""LocationSceneUID"":""Scene_12"",""Coins"":180,""XP"":90,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_36"",""ObjectType"":""Fish"",""No"":36,""Order"":36,""Name"":""Rooster Fish"",""Probability"":0.15,""Grade"":""0_C"",""Weight"":10,""Strength"":38.1,""RecLurePropsPropID"":""BaitLure_1"",""LocationSceneUID"":""Scene_5"",""Coins"":100,""XP"":50,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_37"",""ObjectType"":""Fish"",""No"":37,""Order"":37,""Name"":""Tripletail"",""Probability"":0.15,""Grade"":""0_C"",""Weight"":2,""Strength"":14,""RecLurePropsPropID"":""BaitLure_1"",""LocationSceneUID"":""Scene_1"",""Coins"":20,""XP"":10,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_38"",""ObjectType"":""Fish"",""No"":38,""Order"":38,""Name"":""Tiger Fish"",""Probability"":0.3,""Grade"":""1_D"",""Weight"":16.5,""Strength"":161.7,""RecLurePropsPropID"":""BaitLure_2"",""LocationSceneUID"":""Scene_11"",""Coins"":165,""XP"":88,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_39"",""ObjectType"":""Fish"",""No"":39,""Order"":39,""Name"":""Triggerfish"",""Probability"":0.4,""Grade"":""0_E"",""Weight"":11,""Strength"":134.8,""RecLurePropsPropID"":""BaitLure_2"",""LocationSceneUID"":""Scene_11"",""Coins"":110,""XP"":55,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_40"",""ObjectType"":""Fish"",""No"":40,""Order"":40,""Name"":""Lepomis"",""Probability"":0.4,""Grade"":""0_E"",""Weight"":7,""Strength"":46,""RecLurePropsPropID"":""BaitLure_2"",""LocationSceneUID"":""Scene_9"",""Coins"":70,""XP"":35,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_41"",""ObjectType"":""Fish"",""No"":41,""Order"":41,""Name"":""Puffer"",""Probability"":0.3,""Grade"":""1_D"",""Weight"":4.5,""Strength"":19.5,""RecLurePropsPropID"":""BaitLure_2"",""LocationSceneUID"":""Scene_3"",""Coins"":45,""XP"":24,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_42"",""ObjectType"":""Fish"",""No"":42,""Order"":42,""Name"":""Seahorse"",""Probability"":0.3,""Grade"":""1_D"",""Weight"":7.5,""Strength"":32.7,""RecLurePropsPropID"":""BaitLure_2"",""LocationSceneUID"":""Scene_5"",""Coins"":75,""XP"":40,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_43"",""ObjectType"":""Fish"",""No"":43,""Order"":43,""Name"":""Killer Whale"",""Probability"":0.1,""Grade"":""0_B"",""Weight"":24,""Strength"":95.6,""RecLurePropsPropID"":""BaitLure_6"",""LocationSceneUID"":""Scene_10"",""Coins"":240,""XP"":120,""VisualSize"":1,""CanJump"":true,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_44"",""ObjectType"":""Fish"",""No"":44,""Order"":44,""Name"":""Squirrelfish"",""Probability"":0.3,""Grade"":""1_D"",""Weight"":12,""Strength"":71.7,""RecLurePropsPropID"":""BaitLure_2"",""LocationSceneUID"":""Scene_10"",""Coins"":120,""XP"":64,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_45"",""ObjectType"":""Fish"",""No"":45,""Order"":45,""Name"":""Guitarfish"",""Probability"":0.05,""Grade"":""0_A"",""Weight"":30,""Strength"":71,""RecLurePropsPropID"":""BaitLure_19"",""LocationSceneUID"":""Scene_6"",""Coins"":300,""XP"":150,""VisualSize"":1,""CanJump"":true,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_46"",""ObjectType"":""Fish"",""No"":46,""Order"":46,""Name"":""Mud Carp"",""Probability"":0.4,""Grade"":""0_E"",""Weight"":1,""Strength"":10,""RecLurePropsPropID"":""BaitLure_2"",""LocationSceneUID"":""Scene_1"",""Coins"":10,""XP"":5,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_47"",""ObjectType"":""Fish"",""No"":47,""Order"":47,""Name"":""Coelacanth"",""Probability"":0.15,""Grade"":""0_C"",""Weight"":6,""Strength"":22.8,""RecLurePropsPropID"":""BaitLure_1"",""LocationSceneUID"":""Scene_3"",""Coins"":60,""XP"":30,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_48"",""ObjectType"":""Fish"",""No"":48,""Order"":48,""Name"":""Angelfish"",""Probability"":0.05,""Grade"":""0_A"",""Weight"":45,""Strength"":156.5,""RecLurePropsPropID"":""BaitLure_19"",""LocationSceneUID"":""Scene_12"",""Coins"":450,""XP"":225,""VisualSize"":1,""CanJump"":true,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_49"",""ObjectType"":""Fish"",""No"":49,""Order"":49,""Name"":""Lionfish"",""Probability"":0.05,""Grade"":""0_A"",""Weight"":55,""Strength"":269.5,""RecLurePropsPropID"":""BaitLure_19"",""LocationSceneUID"":""Scene_11"",""Coins"":550,""XP"":275,""VisualSize"":1,""CanJump"":true,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_50"",""ObjectType"":""Fish"",""No"":50,""Order"":50,""Name"":""Goby Fish"",""Probability"":0.4,""Grade"":""0_E"",""Weight"":9,""Strength"":78.2,""RecLurePropsPropID"":""BaitLure_2"",""LocationSceneUID"":""Scene_12"",""Coins"":90,""XP"":45,""VisualSize"":1,""CanJump"":false,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_51"",""ObjectType"":""Fish"",""No"":51,""Order"":51,""Name"":""Sturgeon"",""Probability"":0.1,""Grade"":""0_B"",""Weight"":33,""Strength"":215.6,""RecLurePropsPropID"":""BaitLure_6"",""LocationSceneUID"":""Scene_11"",""Coins"":330,""XP"":165,""VisualSize"":1,""CanJump"":true,""CatchedAnim"":""0""}
,
{""IsComplete"":1,""UID"":""Fish_52"",""ObjectType"":""Fish"",""No"":52,""Order"":52,""Name"":""Giant Trevally"",""Probability"":0.1,""Grade"":""0_B"",""Weight"":9,""Strength"":26,""RecLurePropsPropID"":""BaitLure_6"",""LocationSceneUID"":""Scene_3"",""Coins"":90,""XP"":45,""VisualSize"":1,""CanJump"":true,""CatchedAnim"":""0""}
]
";
}
