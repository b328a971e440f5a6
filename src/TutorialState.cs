/*
 * Tutorial steps valued consecutively from 0 to 12; fishing step names end with the screen where
 * that step happens.
 */
using UnityEngine;

public enum TutorialState
{
	Menu = 0,
	Main = 1,

    Fishing_FirstFishing = 2,
    Fishing_FishingOnce = 3,
	/// <summary>
	/// The number inside a name, such as 12 or 20, is not the enum value.
	/// </summary>
	Fishing_12_TapTackleBox_InFishing = 4,
	Fishing_20_TapBaitLure_InTackle = 5,
	Fishing_21_TapShop_InTackleDetail = 6,
	Fishing_22_TapBaitLure_InShop = 7,
	Fishing_23_BuyBaitLure_InShopDetail = 8,
	Fishing_24_TapTackleBox_InShopDetail =	9,
	Fishing_25_TapBaitLure_InTackle = 10,
	Fishing_26_EquipBaitLure_InTackleDetail = 11,
	Fishing_27_TapClose_InTackleDetail = 12,
}
