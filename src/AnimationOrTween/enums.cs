/*
 * Serializable enums for playback direction and for enabling or disabling around play; in each,
 * the zero member is Toggle or a do-nothing case.
 */
using UnityEngine;

namespace AnimationOrTween
{
[System.Serializable]
public enum Direction
{
	Reverse = -1,
	Toggle = 0,
	Forward = 1,
}

[System.Serializable]
public enum EnableCondition
{
	DoNothing = 0,
	EnableThenPlay = 1,
}

[System.Serializable]
public enum DisableCondition
{
	/// <summary>
	/// Signs match Direction: -1 for reverse, 1 for forward.
	/// </summary>
	DisableAfterReverse = -1,
	DoNotDisable = 0,
	DisableAfterForward = 1,
}

} // namespace AnimationOrTween
