using UnityEngine;

/// <summary>
/// The values of the one round in play, set on the cast and read by the screens.
/// </summary>
public static class FishingData
{
	public static ICanBaited BaitedThing;
	public static float BaitedWeight;
	public static Vector3 BaitedVisualSize;
	public static float CastRate;
	public static float Distance;
	public static float InitDistance;
	public static float WaitingTime;
	public static float FishStrength;
	public static float FishStrengthRate;
	public static float LineTension;
	public static float LineTensionRate;
	public static float PerReelRotateTurns;
	public static bool IsMission;
	public static Mission CurrentMission;
}
