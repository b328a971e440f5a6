/*
 * Holds the fishing places' table as one static string and nothing more, and nothing here parses
 * it. Each entry is one place with its UID, display Name, Order, UnlockLevel, Difficulty, water
 * kind and ambient sounds, plus the Min* tackle values. IsComplete is 1, Twait is 3 and WeightCoef
 * is 0 in every entry.
 */
using UnityEngine;

/// <summary>
/// The fishing places, in unlock order (Order). The Min* values are the tackle of the same rank.
/// </summary>
public class SceneData : MonoBehaviour
{
	/// <summary>
	/// A verbatim string, so each doubled quote stands for one quote and the text is a JSON array
	/// of eleven objects. No and Order differ: Scene_9 (No 9) is Order 7 and Scene_8 is Order 10,
	/// so sorting must use Order, not No. UnlockLevel rises by 5 a step, from 1 at Order 1 to 51 at
	/// Order 11. Difficulty climbs from 1 to 5 in pairs, with three places at 5. Sea is 1 with
	/// fx_sea for the DeepSea and ShallowSea water types, and 0 with fx_lake for 2_Lake. Every Min*
	/// value rises with Order, MinTension from 200 to 77602.
	/// </summary>
	public static string Data = @"
[
{""IsComplete"":1,""UID"":""Scene_1"",""ObjectType"":""Scene"",""No"":1,""Order"":1,""Name"":""Sandy Coast"",""Twait"":3,""WeightCoef"":0,""Difficulty"":1,""PopFishFishUID"":""Fish_1"",""UnlockLevel"":1,""Sea"":1,""WaterType"":""1_ShallowSea"",""SoundLoop"":""fx_sea"",""SoundRandom"":""fx_sea_gull,fx_sea_brease"",""MinReelSpeed"":1.3,""MinSkillPower"":1,""MinStrength"":40,""MinTension"":200}
,
{""IsComplete"":1,""UID"":""Scene_2"",""ObjectType"":""Scene"",""No"":2,""Order"":2,""Name"":""Clear Lake"",""Twait"":3,""WeightCoef"":0,""Difficulty"":1,""PopFishFishUID"":""Fish_19"",""UnlockLevel"":6,""Sea"":0,""WaterType"":""2_Lake"",""SoundLoop"":""fx_lake"",""SoundRandom"":""fx_bird,fx_frog"",""MinReelSpeed"":1.8,""MinSkillPower"":1.2,""MinStrength"":51,""MinTension"":363}
,
{""IsComplete"":1,""UID"":""Scene_3"",""ObjectType"":""Scene"",""No"":3,""Order"":3,""Name"":""Rocky Reef"",""Twait"":3,""WeightCoef"":0,""Difficulty"":2,""PopFishFishUID"":""Fish_6"",""UnlockLevel"":11,""Sea"":1,""WaterType"":""0_DeepSea"",""SoundLoop"":""fx_sea"",""SoundRandom"":""fx_sea_gull,fx_sea_brease"",""MinReelSpeed"":2.5,""MinSkillPower"":1.4,""MinStrength"":65,""MinTension"":659}
,
{""IsComplete"":1,""UID"":""Scene_4"",""ObjectType"":""Scene"",""No"":4,""Order"":4,""Name"":""Green Pond"",""Twait"":3,""WeightCoef"":0,""Difficulty"":2,""PopFishFishUID"":""Fish_15"",""UnlockLevel"":16,""Sea"":0,""WaterType"":""2_Lake"",""SoundLoop"":""fx_lake"",""SoundRandom"":""fx_bird,fx_frog"",""MinReelSpeed"":3.5,""MinSkillPower"":1.7,""MinStrength"":85,""MinTension"":1196}
,
{""IsComplete"":1,""UID"":""Scene_5"",""ObjectType"":""Scene"",""No"":5,""Order"":5,""Name"":""Sunny Bay"",""Twait"":3,""WeightCoef"":0,""Difficulty"":3,""PopFishFishUID"":""Fish_2"",""UnlockLevel"":21,""Sea"":1,""WaterType"":""1_ShallowSea"",""SoundLoop"":""fx_sea"",""SoundRandom"":""fx_sea_gull,fx_sea_brease"",""MinReelSpeed"":4.9,""MinSkillPower"":2,""MinStrength"":109,""MinTension"":2171}
,
{""IsComplete"":1,""UID"":""Scene_6"",""ObjectType"":""Scene"",""No"":6,""Order"":6,""Name"":""Wide River"",""Twait"":3,""WeightCoef"":0,""Difficulty"":3,""PopFishFishUID"":""Fish_45"",""UnlockLevel"":26,""Sea"":0,""WaterType"":""2_Lake"",""SoundLoop"":""fx_lake"",""SoundRandom"":""fx_bird,fx_frog"",""MinReelSpeed"":6.9,""MinSkillPower"":2.4,""MinStrength"":142,""MinTension"":3940}
,
{""IsComplete"":1,""UID"":""Scene_9"",""ObjectType"":""Scene"",""No"":9,""Order"":7,""Name"":""Reed Marsh"",""Twait"":3,""WeightCoef"":0,""Difficulty"":4,""PopFishFishUID"":""Fish_21"",""UnlockLevel"":31,""Sea"":0,""WaterType"":""2_Lake"",""SoundLoop"":""fx_lake"",""SoundRandom"":""fx_bird,fx_frog"",""MinReelSpeed"":9.7,""MinSkillPower"":2.9,""MinStrength"":184,""MinTension"":7151}
,
{""IsComplete"":1,""UID"":""Scene_10"",""ObjectType"":""Scene"",""No"":10,""Order"":8,""Name"":""Deep Ocean"",""Twait"":3,""WeightCoef"":0,""Difficulty"":4,""PopFishFishUID"":""Fish_17"",""UnlockLevel"":36,""Sea"":1,""WaterType"":""0_DeepSea"",""SoundLoop"":""fx_sea"",""SoundRandom"":""fx_sea_gull,fx_sea_brease"",""MinReelSpeed"":13.6,""MinSkillPower"":3.5,""MinStrength"":239,""MinTension"":12979}
,
{""IsComplete"":1,""UID"":""Scene_12"",""ObjectType"":""Scene"",""No"":12,""Order"":9,""Name"":""Jungle River"",""Twait"":3,""WeightCoef"":0,""Difficulty"":5,""PopFishFishUID"":""Fish_48"",""UnlockLevel"":41,""Sea"":0,""WaterType"":""2_Lake"",""SoundLoop"":""fx_lake"",""SoundRandom"":""fx_bird,fx_frog"",""MinReelSpeed"":19,""MinSkillPower"":4.2,""MinStrength"":313,""MinTension"":23557}
,
{""IsComplete"":1,""UID"":""Scene_8"",""ObjectType"":""Scene"",""No"":8,""Order"":10,""Name"":""Open Sea"",""Twait"":3,""WeightCoef"":0,""Difficulty"":5,""PopFishFishUID"":""Fish_31"",""UnlockLevel"":46,""Sea"":1,""WaterType"":""0_DeepSea"",""SoundLoop"":""fx_sea"",""SoundRandom"":""fx_sea_gull,fx_sea_brease"",""MinReelSpeed"":26.6,""MinSkillPower"":5,""MinStrength"":411,""MinTension"":42756}
,
{""IsComplete"":1,""UID"":""Scene_11"",""ObjectType"":""Scene"",""No"":11,""Order"":11,""Name"":""Coral Isle"",""Twait"":3,""WeightCoef"":0,""Difficulty"":5,""PopFishFishUID"":""Fish_49"",""UnlockLevel"":51,""Sea"":1,""WaterType"":""1_ShallowSea"",""SoundLoop"":""fx_sea"",""SoundRandom"":""fx_sea_gull,fx_sea_brease"",""MinReelSpeed"":37.2,""MinSkillPower"":6,""MinStrength"":539,""MinTension"":77602}
]
";
}
