/*
 * Holds a fixed table of fifty-five mission records as JSON text in a C# string, with no parsing
 * or game logic of its own. NO and PlayerLevel both equal the mission number in every record, and
 * the records are listed in that order. Missions come in runs of five per LocationSceneUID, and
 * the scenes run Scene_1 to Scene_6, then Scene_9, Scene_10, Scene_12, Scene_8 and Scene_11. Some
 * fish UIDs appear twice, with a larger FishNum in the later mission; for example, Fish_1 is
 * wanted once in mission 5 and three times in mission 46. The UnityEngine import serves only the
 * MonoBehaviour base class.
 */
using UnityEngine;

/// <summary>
/// Inherits from MonoBehaviour but declares no instance members and no Unity callbacks. Its one
/// member is static, so the text can be read through the class name without this component being
/// attached to any GameObject. Unity does not serialize static fields, so the missions do not show
/// in the Inspector and cannot be set per instance. Changing a mission means editing the literal
/// below and recompiling.
/// </summary>
public class MissionData : MonoBehaviour {

    /// <summary>
    /// In this verbatim string each doubled quote stands for one quote in the JSON, and the line
    /// breaks between records are part of the value. Every record has the same keys, and IsComplete
    /// is 1, MissionType is 0_TimeCatch and Star1 is 0 in all of them. Within each scene's run of
    /// five, FishNum goes 3, 2, 2, 1, 1, and only the fifth mission has Time 8. Star2 is 750 times
    /// Time and Star3 is twice Star2, so Time 5 gives 3750 and 7500. AwardCoins and AwardXP rise
    /// with every NO, from 20 and 120 up to 2791 and 1134.
    /// </summary>
    public static string Data = @"
[

{""IsComplete"":1,""UID"":""Mission_1"",""ObjectType"":""Mission"",""NO"":1,""PlayerLevel"":1,""MissionName"":""Mission 1"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 3 Mud Carps"",""LocationSceneUID"":""Scene_1"",""FishNum"":3,""FishFishUID"":""Fish_46"",""Time"":5,""AwardCoins"":20,""AwardXP"":120,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_2"",""ObjectType"":""Mission"",""NO"":2,""PlayerLevel"":2,""MissionName"":""Mission 2"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 2 Tilefishes"",""LocationSceneUID"":""Scene_1"",""FishNum"":2,""FishFishUID"":""Fish_10"",""Time"":5,""AwardCoins"":36,""AwardXP"":137,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_3"",""ObjectType"":""Mission"",""NO"":3,""PlayerLevel"":3,""MissionName"":""Mission 3"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 2 Tripletails"",""LocationSceneUID"":""Scene_1"",""FishNum"":2,""FishFishUID"":""Fish_37"",""Time"":5,""AwardCoins"":53,""AwardXP"":153,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_4"",""ObjectType"":""Mission"",""NO"":4,""PlayerLevel"":4,""MissionName"":""Mission 4"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 1 Pomfret"",""LocationSceneUID"":""Scene_1"",""FishNum"":1,""FishFishUID"":""Fish_18"",""Time"":5,""AwardCoins"":69,""AwardXP"":170,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_5"",""ObjectType"":""Mission"",""NO"":5,""PlayerLevel"":5,""MissionName"":""Mission 5"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 1 Tuna"",""LocationSceneUID"":""Scene_1"",""FishNum"":1,""FishFishUID"":""Fish_1"",""Time"":8,""AwardCoins"":87,""AwardXP"":187,""Star1"":0,""Star2"":6000,""Star3"":12000}
,

{""IsComplete"":1,""UID"":""Mission_6"",""ObjectType"":""Mission"",""NO"":6,""PlayerLevel"":6,""MissionName"":""Mission 6"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 3 Scallops"",""LocationSceneUID"":""Scene_2"",""FishNum"":3,""FishFishUID"":""Fish_5"",""Time"":5,""AwardCoins"":103,""AwardXP"":205,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_7"",""ObjectType"":""Mission"",""NO"":7,""PlayerLevel"":7,""MissionName"":""Mission 7"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 2 Trouts"",""LocationSceneUID"":""Scene_2"",""FishNum"":2,""FishFishUID"":""Fish_32"",""Time"":5,""AwardCoins"":123,""AwardXP"":223,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_8"",""ObjectType"":""Mission"",""NO"":8,""PlayerLevel"":8,""MissionName"":""Mission 8"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 2 Greenlings"",""LocationSceneUID"":""Scene_2"",""FishNum"":2,""FishFishUID"":""Fish_11"",""Time"":5,""AwardCoins"":143,""AwardXP"":241,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_9"",""ObjectType"":""Mission"",""NO"":9,""PlayerLevel"":9,""MissionName"":""Mission 9"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 1 Salmon"",""LocationSceneUID"":""Scene_2"",""FishNum"":1,""FishFishUID"":""Fish_3"",""Time"":5,""AwardCoins"":159,""AwardXP"":257,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_10"",""ObjectType"":""Mission"",""NO"":10,""PlayerLevel"":10,""MissionName"":""Mission 10"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 1 Catfish"",""LocationSceneUID"":""Scene_2"",""FishNum"":1,""FishFishUID"":""Fish_19"",""Time"":8,""AwardCoins"":182,""AwardXP"":273,""Star1"":0,""Star2"":6000,""Star3"":12000}
,

{""IsComplete"":1,""UID"":""Mission_11"",""ObjectType"":""Mission"",""NO"":11,""PlayerLevel"":11,""MissionName"":""Mission 11"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 3 River Loaches"",""LocationSceneUID"":""Scene_3"",""FishNum"":3,""FishFishUID"":""Fish_8"",""Time"":5,""AwardCoins"":205,""AwardXP"":289,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_12"",""ObjectType"":""Mission"",""NO"":12,""PlayerLevel"":12,""MissionName"":""Mission 12"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 2 Puffers"",""LocationSceneUID"":""Scene_3"",""FishNum"":2,""FishFishUID"":""Fish_41"",""Time"":5,""AwardCoins"":227,""AwardXP"":305,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_13"",""ObjectType"":""Mission"",""NO"":13,""PlayerLevel"":13,""MissionName"":""Mission 13"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 2 Coelacanthes"",""LocationSceneUID"":""Scene_3"",""FishNum"":2,""FishFishUID"":""Fish_47"",""Time"":5,""AwardCoins"":247,""AwardXP"":321,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_14"",""ObjectType"":""Mission"",""NO"":14,""PlayerLevel"":14,""MissionName"":""Mission 14"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 1 Giant Trevally"",""LocationSceneUID"":""Scene_3"",""FishNum"":1,""FishFishUID"":""Fish_52"",""Time"":5,""AwardCoins"":276,""AwardXP"":340,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_15"",""ObjectType"":""Mission"",""NO"":15,""PlayerLevel"":15,""MissionName"":""Mission 15"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 1 Grouper"",""LocationSceneUID"":""Scene_3"",""FishNum"":1,""FishFishUID"":""Fish_6"",""Time"":8,""AwardCoins"":297,""AwardXP"":359,""Star1"":0,""Star2"":6000,""Star3"":12000}
,

{""IsComplete"":1,""UID"":""Mission_16"",""ObjectType"":""Mission"",""NO"":16,""PlayerLevel"":16,""MissionName"":""Mission 16"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 3 Melanonuses"",""LocationSceneUID"":""Scene_4"",""FishNum"":3,""FishFishUID"":""Fish_13"",""Time"":5,""AwardCoins"":322,""AwardXP"":375,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_17"",""ObjectType"":""Mission"",""NO"":17,""PlayerLevel"":17,""MissionName"":""Mission 17"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 2 Common Carps"",""LocationSceneUID"":""Scene_4"",""FishNum"":2,""FishFishUID"":""Fish_9"",""Time"":5,""AwardCoins"":341,""AwardXP"":394,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_18"",""ObjectType"":""Mission"",""NO"":18,""PlayerLevel"":18,""MissionName"":""Mission 18"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 2 Basses"",""LocationSceneUID"":""Scene_4"",""FishNum"":2,""FishFishUID"":""Fish_25"",""Time"":5,""AwardCoins"":357,""AwardXP"":414,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_19"",""ObjectType"":""Mission"",""NO"":19,""PlayerLevel"":19,""MissionName"":""Mission 19"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 1 Flatfish"",""LocationSceneUID"":""Scene_4"",""FishNum"":1,""FishFishUID"":""Fish_14"",""Time"":5,""AwardCoins"":384,""AwardXP"":434,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_20"",""ObjectType"":""Mission"",""NO"":20,""PlayerLevel"":20,""MissionName"":""Mission 20"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 1 Butterfly Fish"",""LocationSceneUID"":""Scene_4"",""FishNum"":1,""FishFishUID"":""Fish_15"",""Time"":8,""AwardCoins"":420,""AwardXP"":450,""Star1"":0,""Star2"":6000,""Star3"":12000}
,

{""IsComplete"":1,""UID"":""Mission_21"",""ObjectType"":""Mission"",""NO"":21,""PlayerLevel"":21,""MissionName"":""Mission 21"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 3 Sardineses"",""LocationSceneUID"":""Scene_5"",""FishNum"":3,""FishFishUID"":""Fish_16"",""Time"":5,""AwardCoins"":440,""AwardXP"":466,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_22"",""ObjectType"":""Mission"",""NO"":22,""PlayerLevel"":22,""MissionName"":""Mission 22"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 2 Seahorses"",""LocationSceneUID"":""Scene_5"",""FishNum"":2,""FishFishUID"":""Fish_42"",""Time"":5,""AwardCoins"":465,""AwardXP"":486,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_23"",""ObjectType"":""Mission"",""NO"":23,""PlayerLevel"":23,""MissionName"":""Mission 23"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 2 Rooster Fishes"",""LocationSceneUID"":""Scene_5"",""FishNum"":2,""FishFishUID"":""Fish_36"",""Time"":5,""AwardCoins"":485,""AwardXP"":502,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_24"",""ObjectType"":""Mission"",""NO"":24,""PlayerLevel"":24,""MissionName"":""Mission 24"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 1 Mola"",""LocationSceneUID"":""Scene_5"",""FishNum"":1,""FishFishUID"":""Fish_23"",""Time"":5,""AwardCoins"":506,""AwardXP"":523,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_25"",""ObjectType"":""Mission"",""NO"":25,""PlayerLevel"":25,""MissionName"":""Mission 25"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 1 Sailfish"",""LocationSceneUID"":""Scene_5"",""FishNum"":1,""FishFishUID"":""Fish_2"",""Time"":8,""AwardCoins"":522,""AwardXP"":539,""Star1"":0,""Star2"":6000,""Star3"":12000}
,

{""IsComplete"":1,""UID"":""Mission_26"",""ObjectType"":""Mission"",""NO"":26,""PlayerLevel"":26,""MissionName"":""Mission 26"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 3 Mackerels"",""LocationSceneUID"":""Scene_6"",""FishNum"":3,""FishFishUID"":""Fish_30"",""Time"":5,""AwardCoins"":548,""AwardXP"":555,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_27"",""ObjectType"":""Mission"",""NO"":27,""PlayerLevel"":27,""MissionName"":""Mission 27"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 2 Anguillidaes"",""LocationSceneUID"":""Scene_6"",""FishNum"":2,""FishFishUID"":""Fish_24"",""Time"":5,""AwardCoins"":564,""AwardXP"":576,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_28"",""ObjectType"":""Mission"",""NO"":28,""PlayerLevel"":28,""MissionName"":""Mission 28"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 2 Croakers"",""LocationSceneUID"":""Scene_6"",""FishNum"":2,""FishFishUID"":""Fish_29"",""Time"":5,""AwardCoins"":597,""AwardXP"":597,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_29"",""ObjectType"":""Mission"",""NO"":29,""PlayerLevel"":29,""MissionName"":""Mission 29"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 1 Bighead Carp"",""LocationSceneUID"":""Scene_6"",""FishNum"":1,""FishFishUID"":""Fish_22"",""Time"":5,""AwardCoins"":625,""AwardXP"":619,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_30"",""ObjectType"":""Mission"",""NO"":30,""PlayerLevel"":30,""MissionName"":""Mission 30"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 1 Guitarfish "",""LocationSceneUID"":""Scene_6"",""FishNum"":1,""FishFishUID"":""Fish_45"",""Time"":8,""AwardCoins"":653,""AwardXP"":635,""Star1"":0,""Star2"":6000,""Star3"":12000}
,

{""IsComplete"":1,""UID"":""Mission_31"",""ObjectType"":""Mission"",""NO"":31,""PlayerLevel"":31,""MissionName"":""Mission 31"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 3 Lepomises"",""LocationSceneUID"":""Scene_9"",""FishNum"":3,""FishFishUID"":""Fish_40"",""Time"":5,""AwardCoins"":682,""AwardXP"":657,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_32"",""ObjectType"":""Mission"",""NO"":32,""PlayerLevel"":32,""MissionName"":""Mission 32"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 2 Crucian Carps"",""LocationSceneUID"":""Scene_9"",""FishNum"":2,""FishFishUID"":""Fish_20"",""Time"":5,""AwardCoins"":718,""AwardXP"":673,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_33"",""ObjectType"":""Mission"",""NO"":33,""PlayerLevel"":33,""MissionName"":""Mission 33"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 2 Snappers"",""LocationSceneUID"":""Scene_9"",""FishNum"":2,""FishFishUID"":""Fish_12"",""Time"":5,""AwardCoins"":748,""AwardXP"":689,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_34"",""ObjectType"":""Mission"",""NO"":34,""PlayerLevel"":34,""MissionName"":""Mission 34"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 1 Snakehead"",""LocationSceneUID"":""Scene_9"",""FishNum"":1,""FishFishUID"":""Fish_26"",""Time"":5,""AwardCoins"":802,""AwardXP"":712,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_35"",""ObjectType"":""Mission"",""NO"":35,""PlayerLevel"":35,""MissionName"":""Mission 35"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 1 Siniperca Obscura"",""LocationSceneUID"":""Scene_9"",""FishNum"":1,""FishFishUID"":""Fish_21"",""Time"":8,""AwardCoins"":850,""AwardXP"":728,""Star1"":0,""Star2"":6000,""Star3"":12000}
,

{""IsComplete"":1,""UID"":""Mission_36"",""ObjectType"":""Mission"",""NO"":36,""PlayerLevel"":36,""MissionName"":""Mission 36"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 3 Fiddler Crabs"",""LocationSceneUID"":""Scene_10"",""FishNum"":3,""FishFishUID"":""Fish_4"",""Time"":5,""AwardCoins"":909,""AwardXP"":744,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_37"",""ObjectType"":""Mission"",""NO"":37,""PlayerLevel"":37,""MissionName"":""Mission 37"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 2 Squirrelfishes"",""LocationSceneUID"":""Scene_10"",""FishNum"":2,""FishFishUID"":""Fish_44"",""Time"":5,""AwardCoins"":925,""AwardXP"":760,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_38"",""ObjectType"":""Mission"",""NO"":38,""PlayerLevel"":38,""MissionName"":""Mission 38"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 2 Buffalo Fishes"",""LocationSceneUID"":""Scene_10"",""FishNum"":2,""FishFishUID"":""Fish_28"",""Time"":5,""AwardCoins"":969,""AwardXP"":783,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_39"",""ObjectType"":""Mission"",""NO"":39,""PlayerLevel"":39,""MissionName"":""Mission 39"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 1 Killer Whale"",""LocationSceneUID"":""Scene_10"",""FishNum"":1,""FishFishUID"":""Fish_43"",""Time"":5,""AwardCoins"":1014,""AwardXP"":799,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_40"",""ObjectType"":""Mission"",""NO"":40,""PlayerLevel"":40,""MissionName"":""Mission 40"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 1 Shark"",""LocationSceneUID"":""Scene_10"",""FishNum"":1,""FishFishUID"":""Fish_17"",""Time"":8,""AwardCoins"":1040,""AwardXP"":815,""Star1"":0,""Star2"":6000,""Star3"":12000}
,

{""IsComplete"":1,""UID"":""Mission_41"",""ObjectType"":""Mission"",""NO"":41,""PlayerLevel"":41,""MissionName"":""Mission 41"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 3 Goby Fishes"",""LocationSceneUID"":""Scene_12"",""FishNum"":3,""FishFishUID"":""Fish_50"",""Time"":5,""AwardCoins"":1066,""AwardXP"":831,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_42"",""ObjectType"":""Mission"",""NO"":42,""PlayerLevel"":42,""MissionName"":""Mission 42"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 2 Peacock Basses"",""LocationSceneUID"":""Scene_12"",""FishNum"":2,""FishFishUID"":""Fish_33"",""Time"":5,""AwardCoins"":1082,""AwardXP"":847,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_43"",""ObjectType"":""Mission"",""NO"":43,""PlayerLevel"":43,""MissionName"":""Mission 43"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 2 Bicudas"",""LocationSceneUID"":""Scene_12"",""FishNum"":2,""FishFishUID"":""Fish_35"",""Time"":5,""AwardCoins"":1141,""AwardXP"":871,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_44"",""ObjectType"":""Mission"",""NO"":44,""PlayerLevel"":44,""MissionName"":""Mission 44"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 1 Arapaima"",""LocationSceneUID"":""Scene_12"",""FishNum"":1,""FishFishUID"":""Fish_34"",""Time"":5,""AwardCoins"":1214,""AwardXP"":887,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_45"",""ObjectType"":""Mission"",""NO"":45,""PlayerLevel"":45,""MissionName"":""Mission 45"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 1 Angelfish "",""LocationSceneUID"":""Scene_12"",""FishNum"":1,""FishFishUID"":""Fish_48"",""Time"":8,""AwardCoins"":1279,""AwardXP"":912,""Star1"":0,""Star2"":6000,""Star3"":12000}
,

{""IsComplete"":1,""UID"":""Mission_46"",""ObjectType"":""Mission"",""NO"":46,""PlayerLevel"":46,""MissionName"":""Mission 46"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 3 Tunas"",""LocationSceneUID"":""Scene_8"",""FishNum"":3,""FishFishUID"":""Fish_1"",""Time"":5,""AwardCoins"":1346,""AwardXP"":928,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_47"",""ObjectType"":""Mission"",""NO"":47,""PlayerLevel"":47,""MissionName"":""Mission 47"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 2 Sailfishes"",""LocationSceneUID"":""Scene_8"",""FishNum"":2,""FishFishUID"":""Fish_2"",""Time"":5,""AwardCoins"":1362,""AwardXP"":944,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_48"",""ObjectType"":""Mission"",""NO"":48,""PlayerLevel"":48,""MissionName"":""Mission 48"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 2 Sharks"",""LocationSceneUID"":""Scene_8"",""FishNum"":2,""FishFishUID"":""Fish_17"",""Time"":5,""AwardCoins"":1391,""AwardXP"":960,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_49"",""ObjectType"":""Mission"",""NO"":49,""PlayerLevel"":49,""MissionName"":""Mission 49"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 1 Peacock Bass"",""LocationSceneUID"":""Scene_8"",""FishNum"":1,""FishFishUID"":""Fish_33"",""Time"":5,""AwardCoins"":1435,""AwardXP"":985,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_50"",""ObjectType"":""Mission"",""NO"":50,""PlayerLevel"":50,""MissionName"":""Mission 50"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 1 Milk Fish"",""LocationSceneUID"":""Scene_8"",""FishNum"":1,""FishFishUID"":""Fish_31"",""Time"":8,""AwardCoins"":1500,""AwardXP"":1000,""Star1"":0,""Star2"":6000,""Star3"":12000}
,

{""IsComplete"":1,""UID"":""Mission_51"",""ObjectType"":""Mission"",""NO"":51,""PlayerLevel"":51,""MissionName"":""Mission 51"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 3 Triggerfishes"",""LocationSceneUID"":""Scene_11"",""FishNum"":3,""FishFishUID"":""Fish_39"",""Time"":5,""AwardCoins"":1845,""AwardXP"":1066,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_52"",""ObjectType"":""Mission"",""NO"":52,""PlayerLevel"":52,""MissionName"":""Mission 52"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 2 Tiger Fishes"",""LocationSceneUID"":""Scene_11"",""FishNum"":2,""FishFishUID"":""Fish_38"",""Time"":5,""AwardCoins"":2046,""AwardXP"":1083,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_53"",""ObjectType"":""Mission"",""NO"":53,""PlayerLevel"":53,""MissionName"":""Mission 53"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 2 Wahoos"",""LocationSceneUID"":""Scene_11"",""FishNum"":2,""FishFishUID"":""Fish_7"",""Time"":5,""AwardCoins"":2269,""AwardXP"":1101,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_54"",""ObjectType"":""Mission"",""NO"":54,""PlayerLevel"":54,""MissionName"":""Mission 54"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 1 Sturgeon"",""LocationSceneUID"":""Scene_11"",""FishNum"":1,""FishFishUID"":""Fish_51"",""Time"":5,""AwardCoins"":2517,""AwardXP"":1117,""Star1"":0,""Star2"":3750,""Star3"":7500}
,

{""IsComplete"":1,""UID"":""Mission_55"",""ObjectType"":""Mission"",""NO"":55,""PlayerLevel"":55,""MissionName"":""Mission 55"",""MissionType"":""0_TimeCatch"",""Objective"":""Catch 1 Lionfish"",""LocationSceneUID"":""Scene_11"",""FishNum"":1,""FishFishUID"":""Fish_49"",""Time"":8,""AwardCoins"":2791,""AwardXP"":1134,""Star1"":0,""Star2"":6000,""Star3"":12000}
,
]
";
}
