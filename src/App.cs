using System.Linq;
using UnityEngine;
using ActiveStore;
using DalteRex;

/// <summary>
/// The game's DMApp: the names of screens, layers, tags and prefabs, the start-up that loads the
/// player and the catalogue, and each scene's first screen.
/// </summary>
public class App : DMApp
{
	#region uri (a screen's uri is its panel's name)
	public const string AQUARIUM_URI = "aquarium";
	public const string AQUARIUM_DETAIL_URI = "aquariumDetail";
	public const string AQUARIUM_SELL_URI = "aquariumSell";
	public const string AQUARIUM_EXPAND_URI = "aquariumExpand";
	public const string BUY_BUCKS_URI = "buyBucks";
	public const string BUY_COINS_URI = "buyCoins";
	public const string BUY_ENERGY_URI = "buyEnergy";
	public const string BUY_XP_URI = "buyXP";
	public const string CHALLENGING_FISHING_SPOT_URI = "challengingFishingSpot";
	public const string CREDITS_URI = "credits";
	public const string DAILY_BONUS_URI = "dailyBonus";
	public const string ENERGY_CHECK_URI = "energyCheck";
	public const string FISHING_SPOT_URI = "fishingSpot";
	public const string FISHING_URI = "fishing";
	public const string FISH_DETAIL_URI = "fishDetail";
	public const string FISH_INFO_URI = "fishInfo";
	public const string FISH_PEDIA_URI = "fishPedia";
	public const string FREE_COINS_GIFT_URI = "freeCoinsGift";
	public const string FREE_FISHING_URI = "freeFishing";
	public const string LIMITED_TIME_URI = "limitedTime";
	public const string LOADING_URI = "loading";
	public const string MENU_URI = "menu";
	public const string MISSION_URI = "mission";
	public const string MISSION_DETAIL_URI = "missionDetail";
	public const string MISSION_FAILED_URI = "missionFailed";
	public const string MISSION_COMPLETED = "missionCompleted";
	public const string OPTIONS_URI = "options";
	public const string PAUSED_URI = "paused";
	public const string RATE_US_URI = "rateUs";
	public const string SHOP_URI = "shop";
	public const string SHOP_DETAIL_URI = "shopDetail";
	public const string SHOP_DETAIL_OF_PACKAGE_URI = "shopDetailOfPackage";
	public const string SHOP_DETAIL_OF_SPECIAL_URI = "shopDetailOfSpecial";
	public const string SHOP_PACKAGE_DETAIL_URI = "shopPackageDetail";
	public const string TACKLE_URI = "tackle";
	public const string TACKLE_DETAIL_URI = "tackleDetail";
	public const string TACKLE_CHECK_URI = "tackleCheck";
	public const string TACKLE_INFORMATION_URI = "tackleInformation";
	public const string TACKLE_SELL_URI = "tackleSell";
	public const string TREASURE_ROOM_URI = "treasure";
	public const string TROPHY_URI = "trophy";
	public const string TUTORIAL_URI = "tutorial";
	#endregion

	#region layers
	public const string MASK_LAYER_UI_1 = "UI1";
	public const string MASK_LAYER_UI_2 = "UI2";
	public const string MASK_LAYER_UI_3 = "UI3";
	public const string MASK_LAYER_UI_4 = "UI4";
	public const string MASK_LAYER_UI_5 = "UI5";
	public const string MASK_LAYER_3D_1 = "3D1";
	public const string MASK_LAYER_3D_2 = "3D2";
	public const string MASK_LAYER_3D_3 = "3D3";
	public const string MASK_LAYER_3D_4 = "3D4";
	public const string MASK_LAYER_3D_5 = "3D5";
	public const string MASK_LAYER_UI_DEFAULT = "UI";
	public const string MASK_LAYER_EFFECT = "Effect";
	#endregion

	#region Resources paths
	public const string Black_Mask_Item = "UI/Black_Mask_Item";
	public const string Bubble_Path = "Effects/Bubble";
	public const string Buy_Path = "UI/Buy";
	public const string Buy_Tackle_Path = "UI/BuyTackle";
	public const string Icon_Item_Path = "UI/Icon_Item";
	public const string ShopAndTackle_Path = "UI/ShopAndTackle";
	public const string XPPart_Path = "UI/XPPart";
	public const string EFFECT_FEED = "Effects/Feed";
	public const string EFFECT_FIREWORK3 = "Effects/Firework3";
	#endregion

	#region tags
	public const string TAG_UI_Parent = "UI_Parent";
	public const string TAG_UI_SHOP = "UI_Shop";
	public const string TAG_UI_TACKLE = "UI_Tackle";
	public const string TAG_TUT_Menu_Play = "TUT_Menu_Play";
	public const string TAG_TUT_FishingSpot_SpotPicture = "TUT_FishingSpot_SpotPicture";
	public const string TAG_TUT_Fishing_CastButton = "TUT_Fishing_CastButton";
	#endregion

	public const string CURRENCY_BUCKS = "Bucks";

	public const string ValueDolloar_1_99 = "1.99";
	public const string ValueDolloar_4_99 = "4.99";
	public const string ValueDolloar_9_99 = "9.99";
	public const string ValueDolloar_19_99 = "19.99";
	public const string ValueDolloar_49_99 = "49.99";
	public const string ValueDolloar_99_99 = "99.99";

	public static bool IsFishingScene ()
	{
		return Application.loadedLevelName == "Fishing";
	}

	public static bool IsMainScene ()
	{
		return Application.loadedLevelName == "Main" || Application.loadedLevelName == "Main_Ultralow";
	}

	/// <summary>
	/// Runs once per run of the game, from the first App's Awake.
	/// </summary>
	public override void OnCreate ()
	{
		DontDestroyOnLoad (gameObject);

		ASRepository.Update ();

		registerUIs ();
	}

	private void registerUIs ()
	{
		DMixr.Instance.RegisterUI<LoadingUIHolder> (LOADING_URI);
	}

	public void OnMainSceneInit ()
	{
		new Intent (FREE_FISHING_URI).NoTween ().Go ();
	}

	public void OnMain_UltralowSceneInit ()
	{
		new Intent (FREE_FISHING_URI).NoTween ().Go ();
	}

	public void OnFishingSceneInit ()
	{
		new Intent (FISHING_URI).NoTween ().Go ();
	}
}
