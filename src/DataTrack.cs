/*
 * Two enums with explicit values that tag bucks and coins entries.
 */
using UnityEngine;

public enum DataTrack_Bucks_Type
{
	PlusBucks = 0,
	PropID = 1,
	BucksFeed=2,
	LimitedOffer = 3,
}

public enum DataTrack_Coins_Type
{
	PlusCoins = 0,
	PropID = 1,
}
