/*
 * Start-up runs in a fixed order inside OnCreate: the App object is kept across scene loads, every
 * model type is registered, ASRepository.Update and UpdateFromJson.Read fill in the data, a
 * starting player is built only if none is stored, the energy, achievement and tutorial routines
 * start, and the screen holders are registered last. The string constants are the keys that tie
 * the parts together: each uri is both the name a holder is registered under in registerUIs and
 * the target of an Intent. The three OnXSceneInit hooks pick the first screen for the scene names
 * that IsMainScene and IsFishingScene compare against.
 */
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
	/// <summary>
	/// Each uri is a key for DMixr.Instance.RegisterUI in registerUIs and for new Intent(...)
	/// elsewhere, so changing a value changes which screen an Intent reaches. MISSION_COMPLETED is
	/// used the same way even though it has no _URI suffix.
	/// </summary>
	public const string AQUARIUM_URI = "Aquarium";
	public const string AQUARIUM_DETAIL_URI = "AquariumDetail";
	public const string AQUARIUM_SELL_URI = "AquariumSell";
	public const string AQUARIUM_EXPAND_URI = "AquariumExpand";
	public const string BUY_BUCKS_URI = "BuyBucks";
	public const string BUY_COINS_URI = "BuyCoins";
	public const string BUY_ENERGY_URI = "BuyEnergy";
	public const string BUY_XP_URI = "BuyXP";
	public const string CHALLENGING_FISHING_SPOT_URI = "ChallengingFishingSpot";
	public const string CREDITS_URI = "Credits";
	public const string DAILY_BONUS_URI = "DailyBonus";
	public const string ENERGY_CHECK_URI = "EnergyCheck";
	public const string FISHING_SPOT_URI = "FishingSpot";
	public const string FISHING_URI = "Fishing";
	public const string FISH_DETAIL_URI = "FishDetail";
	public const string FISH_INFO_URI = "FishInfo";
	public const string FISH_PEDIA_URI = "FishPedia";
	public const string FREE_COINS_GIFT_URI = "FreeCoinsGift";
	public const string FREE_FISHING_URI = "FreeFishing";
	public const string LIMITED_TIME_URI = "LimitedTime";
	public const string LOADING_URI = "Loading";
	public const string MENU_URI = "Menu";
	public const string MISSION_URI = "Mission";
	public const string MISSION_DETAIL_URI = "MissionDetail";
	public const string MISSION_FAILED_URI = "MissionFailed";
	public const string MISSION_COMPLETED = "MissionCompleted";
	public const string OPTIONS_URI = "Options";
	public const string PAUSED_URI = "Paused";
	public const string RATE_US_URI = "RateUs";
	public const string SHOP_URI = "Shop";
	public const string SHOP_DETAIL_URI = "ShopDetail";
	public const string SHOP_DETAIL_OF_PACKAGE_URI = "ShopDetailOfPackage";
	public const string SHOP_DETAIL_OF_SPECIAL_URI = "ShopDetailOfSpecial";
	public const string SHOP_PACKAGE_DETAIL_URI = "ShopPackageDetail";
	public const string TACKLE_URI = "Tackle";
	public const string TACKLE_DETAIL_URI = "TackleDetail";
	public const string TACKLE_CHECK_URI = "TackleCheck";
	public const string TACKLE_INFORMATION_URI = "TackleInformation";
	public const string TACKLE_SELL_URI = "TackleSell";
	public const string TREASURE_ROOM_URI = "TreasureRoom";
	public const string TROPHY_URI = "Trophy";
	public const string TUTORIAL_URI = "Tutorial";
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

	/// <summary>
	/// Application.loadedLevelName is Unity's older way to read the active scene's name, and the
	/// comparison is exact, case included.
	/// </summary>
	public static bool IsFishingScene ()
	{
		return Application.loadedLevelName == "Fishing";
	}

	/// <summary>
	/// Both the standard main scene and its Main_Ultralow variant count as main, matching the two
	/// main-scene init hooks below.
	/// </summary>
	public static bool IsMainScene ()
	{
		return Application.loadedLevelName == "Main" || Application.loadedLevelName == "Main_Ultralow";
	}

	/// <summary>
	/// Runs once per run of the game, from the first App's Awake.
	/// </summary>
	public override void OnCreate ()
	{
		// DontDestroyOnLoad keeps this App's GameObject when a new scene is loaded, so the same
		// App is still there after a switch between the main and fishing scenes.
		DontDestroyOnLoad (gameObject);

		// Registration comes first, then ASRepository.Update, then the JSON read, and the player
		// check below runs only after all three.
		registerModels ();
		ASRepository.Update ();
		UpdateFromJson.Read ();

		// An empty Player repository is taken as a first run. The check follows the JSON read
		// because setNewPlayer looks up starter tackle by PropID and picks a Place, all of which
		// must already be loaded.
		if (ASModel<Player>.Repository.Count == 0) {
			setNewPlayer ();
		}

		// These start after the player check, so on a first run the new player already exists when
		// they begin.
		EnergyIncrement.Loop ();
		AchievementTimer.LoopHandleAchievement ();
		TutorialUIHolder.CheckTutorial ();

		// Holders are registered last, after the data and the player they display are in place.
		registerUIs ();
	}

	private void registerModels ()
	{
		// There are 27 registrations, covering catalogue types such as BaitLureType and owned
		// items such as BaitLure, the class that BaitLureType.GetInstanceType returns for
		// AttritorType.Bought to create.
		ASRepository.Register<Player> ();
		ASRepository.Register<Options> ();
		ASRepository.Register<Achievement> ();
		ASRepository.Register<FishType> ();
		ASRepository.Register<Place> ();
		ASRepository.Register<Mission> ();
		ASRepository.Register<PlayerXP> ();
		ASRepository.Register<Aquarium> ();
		ASRepository.Register<Treasure> ();
		ASRepository.Register<TreasureAward> ();
		ASRepository.Register<RodType> ();
		ASRepository.Register<ReelType> ();
		ASRepository.Register<LineType> ();
		ASRepository.Register<FloatType> ();
		ASRepository.Register<HookType> ();
		ASRepository.Register<BaitLureType> ();
		ASRepository.Register<Rod> ();
		ASRepository.Register<Reel> ();
		ASRepository.Register<Line> ();
		ASRepository.Register<Float> ();
		ASRepository.Register<Hook> ();
		ASRepository.Register<BaitLure> ();
		ASRepository.Register<PackageType> ();
		ASRepository.Register<Special> ();
		ASRepository.Register<TankType> ();
		ASRepository.Register<XPPackType> ();
		ASRepository.Register<Energy> ();
	}

	/// <summary>
	/// A new player gets the six free starter items, full energy, tanks and the first place.
	/// </summary>
	private void setNewPlayer ()
	{
		Player player = Player.CurrentPlayer ();
		// Starter tackle is picked by PropID, one per slot. The float and bait picks are Float_9
		// and BaitLure_2 rather than the _1 entries, so renumbering catalogue PropIDs changes what
		// a new player receives.
		player.SetDefault (PropType<RodType>.FindByPropID ("Rod_1"));
		player.SetDefault (PropType<ReelType>.FindByPropID ("Reel_1"));
		player.SetDefault (PropType<LineType>.FindByPropID ("Line_1"));
		player.SetDefault (PropType<FloatType>.FindByPropID ("Float_9"));
		player.SetDefault (PropType<HookType>.FindByPropID ("Hook_1"));
		player.SetDefault (PropType<BaitLureType>.FindByPropID ("BaitLure_2"));
		player.AddEnergyLimit (10);
		player.AddEnergy (10);
		player.ChangeCoins (200);
		player.BuyAquariumFromJson (2);
		// The starting place is the Place with the lowest Order. OrderBy keeps repository order
		// among equal Orders, and First() throws InvalidOperationException when no Place is
		// loaded.
		player.SetCurrent (ASModel<Place>.GetAll ().OrderBy (e => e.Order).First ());
	}

	private void registerUIs ()
	{
		// Each holder class is paired with one uri; for example, AQUARIUM_EXPAND_URI maps to
		// BuyAquariumUIHolder, the screen that AquariumUIHolder's Expand button opens.
		DMixr.Instance.RegisterUI<FreeFishingUIHolder> (FREE_FISHING_URI);
		DMixr.Instance.RegisterUI<FishingSpotUIHolder> (FISHING_SPOT_URI);
		DMixr.Instance.RegisterUI<ChallengingFishingSpotUIHolder> (CHALLENGING_FISHING_SPOT_URI);
		DMixr.Instance.RegisterUI<FishingUIHolder> (FISHING_URI);
		DMixr.Instance.RegisterUI<FishInfoUIHolder> (FISH_INFO_URI);
		DMixr.Instance.RegisterUI<EnergyCheckUIHolder> (ENERGY_CHECK_URI);
		DMixr.Instance.RegisterUI<AquariumUIHolder> (AQUARIUM_URI);
		DMixr.Instance.RegisterUI<AquariumDetailUIHolder> (AQUARIUM_DETAIL_URI);
		DMixr.Instance.RegisterUI<FishPediaUIHolder> (FISH_PEDIA_URI);
		DMixr.Instance.RegisterUI<FishDetailUIHolder> (FISH_DETAIL_URI);
		DMixr.Instance.RegisterUI<AquariumSellUIHolder> (AQUARIUM_SELL_URI);
		DMixr.Instance.RegisterUI<BuyAquariumUIHolder> (AQUARIUM_EXPAND_URI);
		DMixr.Instance.RegisterUI<BuyBucksUIHolder> (BUY_BUCKS_URI);
		DMixr.Instance.RegisterUI<BuyCoinsUIHolder> (BUY_COINS_URI);
		DMixr.Instance.RegisterUI<BuyEnergyUIHolder> (BUY_ENERGY_URI);
		DMixr.Instance.RegisterUI<BuyXPUIHolder> (BUY_XP_URI);
		DMixr.Instance.RegisterUI<TackleCheckUIHolder> (TACKLE_CHECK_URI);
		DMixr.Instance.RegisterUI<TackleInformationUIHolder> (TACKLE_INFORMATION_URI);
		DMixr.Instance.RegisterUI<TackleSellUIHolder> (TACKLE_SELL_URI);
		DMixr.Instance.RegisterUI<ShopPackageDetailUIHolder> (SHOP_PACKAGE_DETAIL_URI);
		DMixr.Instance.RegisterUI<ShopUIHolder> (SHOP_URI);
		DMixr.Instance.RegisterUI<ShopDetailUIHolder> (SHOP_DETAIL_URI);
		DMixr.Instance.RegisterUI<ShopDetailOfPackageUIHolder> (SHOP_DETAIL_OF_PACKAGE_URI);
		DMixr.Instance.RegisterUI<ShopDetailOfSpecialUIHolder> (SHOP_DETAIL_OF_SPECIAL_URI);
		DMixr.Instance.RegisterUI<TackleBoxUIHolder> (TACKLE_URI);
		DMixr.Instance.RegisterUI<TackleDetailUIHolder> (TACKLE_DETAIL_URI);
		DMixr.Instance.RegisterUI<TreasureRoomUIHolder> (TREASURE_ROOM_URI);
		DMixr.Instance.RegisterUI<TrophyUIHolder> (TROPHY_URI);
		DMixr.Instance.RegisterUI<TutorialUIHolder> (TUTORIAL_URI);
		DMixr.Instance.RegisterUI<CreditsUIHolder> (CREDITS_URI);
		DMixr.Instance.RegisterUI<OptionsUIHolder> (OPTIONS_URI);
		DMixr.Instance.RegisterUI<PausedUIHolder> (PAUSED_URI);
		DMixr.Instance.RegisterUI<DailyBonusUIHolder> (DAILY_BONUS_URI);
		DMixr.Instance.RegisterUI<LimitedTimeUIHolder> (LIMITED_TIME_URI);
		DMixr.Instance.RegisterUI<RateUsUIHolder> (RATE_US_URI);
		DMixr.Instance.RegisterUI<FreeCoinsGiftUIHolder> (FREE_COINS_GIFT_URI);
		DMixr.Instance.RegisterUI<MissionUIHolder> (MISSION_URI);
		DMixr.Instance.RegisterUI<MissionDetailUIHolder> (MISSION_DETAIL_URI);
		DMixr.Instance.RegisterUI<MissionFailedUIHolder> (MISSION_FAILED_URI);
		DMixr.Instance.RegisterUI<MissionCompletedUIHolder> (MISSION_COMPLETED);
		DMixr.Instance.RegisterUI<LoadingUIHolder> (LOADING_URI);
	}

	/// <summary>
	/// The method names follow the scene names, and both main-scene variants open Free Fishing as
	/// their first screen, with no tween.
	/// </summary>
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
		// Only AppLevel.High gets high-quality water; every lower level, Ultralow included, gets
		// WaterQuality.Low.
		WaterBase.SetWaterQuality (CheckLevel.IsAppLevelHigh () ? WaterQuality.High : WaterQuality.Low);
		// The current place's water and treasure are set up before the Fishing screen is opened.
		WaterManager.Instance.InitCurrentPlace ();
		TreasureManager.Instance.InitCurrentPlace ();
		new Intent (FISHING_URI).NoTween ().Go ();
	}
}
