/*
 * Holds the achievement table as one text value: a bracketed array of 23 object literals, one per
 * achievement, built by joining string pieces so each record sits on its own source line. Nothing
 * here parses or looks up the data. The text is only stored, so whatever reads it must turn the
 * literals into records. Each record pairs a display name and description with a reward item ID
 * and an amount.
 */
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour but declares no Unity callbacks or instance fields. Its only member
/// is static, so the table is reachable through the class name without any scene object carrying
/// this component.
/// </summary>
public class AchievementsData : MonoBehaviour
{
	
	/// <summary>
	/// Each record carries IsComplete, NO, Order, Name, Description, RewardPropsPropID and nReward,
	/// with inner quotes escaped as backslash-quote. Across all 23 records, NO and Order both run 1
	/// to 23 in step, IsComplete is 1, the reward ID is Bucks, and nReward lies between 1 and 5.
	/// For example, NO 3 (seven consecutive days) gives 5. Records are followed by a CRLF-wrapped
	/// comma piece, so adding one means inserting an object piece plus a separator piece before the
	/// closing bracket piece. The field is public, static and not readonly, so any code can replace
	/// the whole table at run time.
	/// </summary>
	public static string Data = "\r\n[\r\n"+
"\n{\"IsComplete\":1,\"NO\":1,\"Order\":1,\"Name\":\"Just Love it\",\"Description\":\"Play the game for 5 minutes.\",\"RewardPropsPropID\":\"Bucks\",\"nReward\":1}"+
"\r\n,\r\n"+

"\n{\"IsComplete\":1,\"NO\":2,\"Order\":2,\"Name\":\"Immersive\",\"Description\":\"Play the game for 1 hours.\",\"RewardPropsPropID\":\"Bucks\",\"nReward\":1}"+
"\r\n,\r\n"+

"\n{\"IsComplete\":1,\"NO\":3,\"Order\":3,\"Name\":\"Addictive\",\"Description\":\"Play the game for 7 consective days.\",\"RewardPropsPropID\":\"Bucks\",\"nReward\":5}"+
"\r\n,\r\n"+

"\n{\"IsComplete\":1,\"NO\":4,\"Order\":4,\"Name\":\"Welcome Back\",\"Description\":\"Not play the game for 7 days.\",\"RewardPropsPropID\":\"Bucks\",\"nReward\":3}"+
"\r\n,\r\n"+

"\n{\"IsComplete\":1,\"NO\":5,\"Order\":5,\"Name\":\"Fishing Novice\",\"Description\":\"Catch 5 fish species.\",\"RewardPropsPropID\":\"Bucks\",\"nReward\":1}"+
"\r\n,\r\n"+
"\n{\"IsComplete\":1,\"NO\":6,\"Order\":6,\"Name\":\"Fishing Rookie\",\"Description\":\"Catch 10 fish species.\",\"RewardPropsPropID\":\"Bucks\",\"nReward\":1}"+
"\r\n,\r\n"+
"\n{\"IsComplete\":1,\"NO\":7,\"Order\":7,\"Name\":\"Fishing Apprentice\",\"Description\":\"Catch 20 fish species.\",\"RewardPropsPropID\":\"Bucks\",\"nReward\":2}"+
"\r\n,\r\n"+
"\n{\"IsComplete\":1,\"NO\":8,\"Order\":8,\"Name\":\"Fishing Mavin\",\"Description\":\"Catch 30 fish species.\",\"RewardPropsPropID\":\"Bucks\",\"nReward\":3}"+
"\r\n,\r\n"+
"\n{\"IsComplete\":1,\"NO\":9,\"Order\":9,\"Name\":\"Fishing Expert\",\"Description\":\"Catch 40 fish species.\",\"RewardPropsPropID\":\"Bucks\",\"nReward\":4}"+
"\r\n,\r\n"+
"\n{\"IsComplete\":1,\"NO\":10,\"Order\":10,\"Name\":\"Fishing Master\",\"Description\":\"Catch 46 fish species.\",\"RewardPropsPropID\":\"Bucks\",\"nReward\":5}"+
"\r\n,\r\n"+

"\n{\"IsComplete\":1,\"NO\":11,\"Order\":11,\"Name\":\"Treasure Hunter\",\"Description\":\"Collect a treasure set.\",\"RewardPropsPropID\":\"Bucks\",\"nReward\":1}"+
"\r\n,\r\n"+

"\n{\"IsComplete\":1,\"NO\":12,\"Order\":12,\"Name\":\"Fishing Mania\",\"Description\":\"Catch 10 fishes.\",\"RewardPropsPropID\":\"Bucks\",\"nReward\":1}"+
"\r\n,\r\n"+
"\n{\"IsComplete\":1,\"NO\":13,\"Order\":13,\"Name\":\"Fishing Fever\",\"Description\":\"Catch 30 fishes.\",\"RewardPropsPropID\":\"Bucks\",\"nReward\":1}"+
"\r\n,\r\n"+
"\n{\"IsComplete\":1,\"NO\":14,\"Order\":14,\"Name\":\"Fishing Craze\",\"Description\":\"Catch 50 fishes.\",\"RewardPropsPropID\":\"Bucks\",\"nReward\":2}"+
"\r\n,\r\n"+
"\n{\"IsComplete\":1,\"NO\":15,\"Order\":15,\"Name\":\"Fishing Madness\",\"Description\":\"Catch 70 fishes.\",\"RewardPropsPropID\":\"Bucks\",\"nReward\":2}"+
"\r\n,\r\n"+
"\n{\"IsComplete\":1,\"NO\":16,\"Order\":16,\"Name\":\"Fishing Frenzy\",\"Description\":\"Catch 100 fishes.\",\"RewardPropsPropID\":\"Bucks\",\"nReward\":3}"+
"\r\n,\r\n"+

"\n{\"IsComplete\":1,\"NO\":17,\"Order\":17,\"Name\":\"Regeneration\",\"Description\":\"Refill the energy.\",\"RewardPropsPropID\":\"Bucks\",\"nReward\":1}"+
"\r\n,\r\n"+

"\n{\"IsComplete\":1,\"NO\":18,\"Order\":18,\"Name\":\"XP++\",\"Description\":\"Purchase a XP pack.\",\"RewardPropsPropID\":\"Bucks\",\"nReward\":1}"+
"\r\n,\r\n"+

"\n{\"IsComplete\":1,\"NO\":19,\"Order\":19,\"Name\":\"Tank++\",\"Description\":\"Purchase a aquarium tank.\",\"RewardPropsPropID\":\"Bucks\",\"nReward\":1}"+
"\r\n,\r\n"+

"\n{\"IsComplete\":1,\"NO\":20,\"Order\":20,\"Name\":\"Delicious\",\"Description\":\"Feed the fish.\",\"RewardPropsPropID\":\"Bucks\",\"nReward\":1}"+
"\r\n,\r\n"+

"\n{\"IsComplete\":1,\"NO\":21,\"Order\":21,\"Name\":\"Tackle Master\",\"Description\":\"Purchase a tackle.\",\"RewardPropsPropID\":\"Bucks\",\"nReward\":1}"+
"\r\n,\r\n"+

"\n{\"IsComplete\":1,\"NO\":22,\"Order\":22,\"Name\":\"Special Booster\",\"Description\":\"Purchase a special booster.\",\"RewardPropsPropID\":\"Bucks\",\"nReward\":3}"+
"\r\n,\r\n"+
"\n{\"IsComplete\":1,\"NO\":23,\"Order\":23,\"Name\":\"Free Coins\",\"Description\":\"Get 10000 coins for free.\",\"RewardPropsPropID\":\"Bucks\",\"nReward\":3}"+
"\r\n,\r\n"+

"]\r\n";
	
}
