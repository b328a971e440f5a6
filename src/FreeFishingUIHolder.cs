/*
 * Drives the lobby screen's top bar and tab buttons: it shows the player's coins, bucks, energy
 * and level, counts unclaimed treasures, trophies and playable missions, and marks new fish.
 * OnCreate runs first and does the wiring: it binds each button to a navigation intent and
 * subscribes to player values and store repositories, so the labels and badges refresh when data
 * changes. OnOpen then recomputes every label and badge and opens a sub-screen inside the lobby. A
 * listener on dispatched intents moves the "selected" marker to the tab of whichever screen is
 * opened. OnResume refreshes only coins and bucks.
 */
#region

using System;
using System.Linq;

using UniRx;
using UnityEngine;

using DalteRex;
using DalteRex.Kit;

using MiniJSON;

#endregion

public class FreeFishingUIHolder : BaseUIHolder
{
    [Binding]
    public UILabel CoinsText = null;

    [Binding]
    public UILabel EnergyText = null;

    [Binding]
    public UILabel XPText = null;

    [Binding]
    public UILabel BucksText = null;

    [Binding]
    public UILabel TreasureNum = null;

    [Binding]
    public UILabel TrophyNum = null;

    [Binding]
    public UILabel MissionNum = null;

    [Binding]
    public GameObject FishBookNew = null;

    [Binding]
    public GameObject AquariumNew = null;

    [Binding(Name = "Btn_AddCoins")]
    public GameObject Coins = null;

    [Binding(Name = "Btn_AddEnergy")]
    public GameObject Energy = null;

    [Binding(Name = "Btn_AddBucks")]
    public GameObject Bucks = null;

    [Binding(Name = "EnergyAdd")]
    public GameObject EnergyAdd = null;

    [Binding]
    public GameObject XPMax = null;


    [Binding]
    public GameObject XPAdd = null;

    [Binding(Name = "Options")]
    public GameObject Options_ = null;

    [Binding]
    public GameObject XP = null;

    [Binding(Name = "1_Mission")]
    public GameObject Mission_ = null;

    [Binding(Name = "2_Aquarium")]
    public GameObject Aquarium_ = null;

    [Binding(Name = "3_Tackle")]
    public GameObject Tackle = null;

    [Binding(Name = "4_Shop")]
    public GameObject Shop = null;

    [Binding(Name = "5_FishBook")]
    public GameObject FishBook = null;

    [Binding(Name = "6_Treasures")]
    public GameObject Treasures = null;

    [Binding(Name = "7_Trophy")]
    public GameObject Trophy = null;

    [Binding]
    public UISprite XPProgress = null;

    [Binding]
    public GameObject ListView = null;

    [Binding]
    public GameObject FishingSpot = null;

    [Binding]
    public GameObject TreasureRedPoint = null;

    [Binding]
    public GameObject TrophyRedPoint = null;

    [Binding]
    public GameObject MissionRedPoint = null;

    [Binding]
    public GameObject ArrowLeft = null;

    [Binding]
    public GameObject ArrowRight = null;

    [Binding]
    public GameObject FishingSpot_Selected = null;

    [Binding]
    public GameObject Mission_Selected = null;

    [Binding]
    public GameObject Aquarium_Selected = null;

    [Binding]
    public GameObject Tackle_Selected = null;

    [Binding]
    public GameObject Shop_Selected = null;

    [Binding]
    public GameObject FishBook_Selected = null;

    [Binding]
    public GameObject Treasures_Selected = null;

    [Binding]
    public GameObject Trophy_Selected = null;

    private OnListViewMove onListViewMove;

    #region implemented abstract members of BaseUIHolder

    public override void OnCreate()
    {
        Mission_.OnClick(go => {
            Go(App.MISSION_URI);
            SoundManager.Instance.PlayButton();
        });

        Aquarium_.OnClick(go => {
            Go(App.AQUARIUM_URI);
            SoundManager.Instance.PlayButton();
        });

        FishBook.OnClick(go => {
            Go(App.FISH_PEDIA_URI);
            SoundManager.Instance.PlayButton();
        });

        Coins.OnClick(go => {
            GoAsDialog(App.BUY_COINS_URI);
            SoundManager.Instance.PlayButton();
        });

        // Tapping Energy does nothing while energy is already at its limit, and then no button
        // sound plays either. Otherwise it opens the energy dialog with a mask and tween, passing
        // "player" as its type.
        Energy.OnClick(go => {
            "Energy".Log();
            if (Player.CurrentPlayer().PlayerEnergy == Player.CurrentPlayer().EnergyLimit)
            {
                return;
            }
            new Intent(App.BUY_ENERGY_URI).OpenMask().DialogTween().PutData("type", "player").Go();
            SoundManager.Instance.PlayButton();
        });


        Bucks.OnClick(go => {
            GoAsDialog(App.BUY_BUCKS_URI);
            SoundManager.Instance.PlayButton();
        });

        // The level cap checked here comes from PlayerXP.MaxLevel(), while handleXp compares
        // against GlobalConfig's NMaxPlayerLevel.
        XP.OnClick(go => {
            if (Player.CurrentPlayer().PlayerLevel == PlayerXP.MaxLevel())
            {
                return;
            }
            GoAsDialog(App.BUY_XP_URI);
            SoundManager.Instance.PlayButton();
        });


        // From the tackle detail screen, Shop opens the shop detail page for the same item title,
        // read from TackleDetailUIHolder. From any other screen it opens the shop list with type
        // "lobby". Both intents are built with CloseCurrent.
        Shop.OnClick(go => {
            if (DMApp.GetCurrentUIHolder().Uri == App.TACKLE_URI)
            {
                new Intent(App.SHOP_URI).CloseCurrent().PutData("type", "lobby").Go();
            }
            else if (DMApp.GetCurrentUIHolder().Uri == App.TACKLE_DETAIL_URI)
            {
                Intent.Create(App.SHOP_DETAIL_URI).CloseCurrent().PutData("title", DMApp.GetUIHolder<TackleDetailUIHolder>().GetTitle()).Go();
            }
            else
            {
                new Intent(App.SHOP_URI).CloseCurrent().PutData("type", "lobby").Go();
            }
            SoundManager.Instance.PlayButton();
        });

        // Tackle mirrors the Shop button. From the shop detail screen it opens the tackle detail
        // page for the same title, read from ShopDetailUIHolder. From the four listed shop
        // screens, or any other screen, it opens the tackle list with type "lobby".
        Tackle.OnClick(go => {
            if (DMApp.GetCurrentUIHolder().Uri == App.SHOP_URI
                || DMApp.GetCurrentUIHolder().Uri == App.SHOP_DETAIL_OF_PACKAGE_URI
                || DMApp.GetCurrentUIHolder().Uri == App.SHOP_DETAIL_OF_SPECIAL_URI
                || DMApp.GetCurrentUIHolder().Uri == App.SHOP_PACKAGE_DETAIL_URI
            )
            {
                new Intent(App.TACKLE_URI).CloseCurrent().PutData("type", "lobby").Go();
            }
            else if (DMApp.GetCurrentUIHolder().Uri == App.SHOP_DETAIL_URI)
            {
                Intent.Create(App.TACKLE_DETAIL_URI).CloseCurrent().PutData("title", DMApp.GetUIHolder<ShopDetailUIHolder>().GetTitle()).Go();
            }
            else
            {
                new Intent(App.TACKLE_URI).CloseCurrent().PutData("type", "lobby").Go();
            }
            SoundManager.Instance.PlayButton();
        });

        Trophy.OnClick(go => {
            Go(App.TROPHY_URI);
            SoundManager.Instance.PlayButton();
        });

        Treasures.OnClick(go => {
            Go(App.TREASURE_ROOM_URI);
            SoundManager.Instance.PlayButton();
        });

        Options_.OnClick(go => {
            GoAsDialog(App.OPTIONS_URI);
            SoundManager.Instance.PlayButton();
        });

        FishingSpot.OnClick(go => {
            Go(App.FISHING_SPOT_URI);
            SoundManager.Instance.PlayButton();
        });

        // Level
        Player.CurrentPlayer()
              .Select(x => x.XP)
              .DistinctUntilChanged()
              .ObserveOnSceneThread()
              .Where(x => gameObject != null && gameObject.active && XPProgress)
              .Subscribe(x => {
            handleXp();
            handleMissionNum();
        });

        Player.CurrentPlayer()
              .Select(x => x.Bucks)
              .DistinctUntilChanged()
              .ObserveOnSceneThread()
              .Where(x => gameObject != null && gameObject.active)
              .Subscribe(x => {
            handleBucks();
        });

        Player.CurrentPlayer()
              .Select(x => x.Coins)
              .DistinctUntilChanged()
              .ObserveOnSceneThread()
              .Where(x => gameObject != null && gameObject.active)
              .Subscribe(x => {
            handleCoins();
        });

        //Energy//

        Player.CurrentPlayer()
              .Select(x => new lc<int, int>(x.PlayerEnergy, x.EnergyLimit))
              .DistinctUntilChanged()
              .ObserveOnSceneThread()
              .Where(x => gameObject != null && gameObject.active)
              .Subscribe(x => {
            if (Player.CurrentPlayer().PlayerEnergy == Player.CurrentPlayer().EnergyLimit)
            {
                EnergyAdd.Hide();
            }
            else
            {
                EnergyAdd.Show();
            }
            EnergyText.text = Player.CurrentPlayer().PlayerEnergy + "/" + Player.CurrentPlayer().EnergyLimit;
        });

        //CountBadge
        ActiveStore.ASModel<TreasureAward>
                   .Repository
                   .AsObservable()
                   .ObserveOnSceneThread()
                   .Where(x => gameObject != null && gameObject.active)
                   .Subscribe(x => {
            handleTreasureNum();
        });

        // The badge is recounted only while the Trophy button still exists.
        ActiveStore.ASModel<Achievement>
                   .Repository
                   .AsObservable()
                   .ObserveOnSceneThread()
                   .Where(x => gameObject != null && gameObject.active && Trophy)
                   .Subscribe(x => {
            handleTrophyNum();
        });

        ActiveStore.ASModel<FishType>
                   .Repository
                   .AsObservable()
                   .ObserveOnSceneThread()
                   .Where(x => gameObject != null && gameObject.active)
                   .Subscribe(x => {
            handleFishNewTag();
        });

        ActiveStore.ASModel<Aquarium>
                   .Repository
                   .AsObservable()
                   .ObserveOnSceneThread()
                   .Where(x => gameObject != null && gameObject.active)
                   .Subscribe(x => {
            handleAquariumNewTag();
        });

        // Every intent dispatched anywhere in the UI passes through here. Each matching URI moves
        // the highlight to its tab: both tackle URIs map to Tackle, and the four listed shop URIs
        // map to Shop. Any other URI, such as a dialog, leaves the current highlight as it is.
        UIDispatcher.Instance.IntentSubject
            .ObserveOnSceneThread()
            .Where(e => gameObject)
            .Subscribe(
            e => {
            if (e.Uri == App.FISHING_SPOT_URI)
            {
                HideAllSelectedsAndShowCurrent(FishingSpot_Selected);
            }
            else if (e.Uri == App.MISSION_URI)
            {
                HideAllSelectedsAndShowCurrent(Mission_Selected);
            }
            else if (e.Uri == App.AQUARIUM_URI)
            {
                HideAllSelectedsAndShowCurrent(Aquarium_Selected);
            }
            else if (e.Uri == App.TACKLE_URI || e.Uri == App.TACKLE_DETAIL_URI)
            {
                HideAllSelectedsAndShowCurrent(Tackle_Selected);
            }
            else if (e.Uri == App.SHOP_URI || e.Uri == App.SHOP_DETAIL_URI || e.Uri == App.SHOP_DETAIL_OF_PACKAGE_URI ||
                     e.Uri == App.SHOP_DETAIL_OF_SPECIAL_URI)
            {
                HideAllSelectedsAndShowCurrent(Shop_Selected);
            }
            else if (e.Uri == App.FISH_PEDIA_URI)
            {
                HideAllSelectedsAndShowCurrent(FishBook_Selected);
            }
            else if (e.Uri == App.TREASURE_ROOM_URI)
            {
                HideAllSelectedsAndShowCurrent(Treasures_Selected);
            }
            else if (e.Uri == App.TROPHY_URI)
            {
                HideAllSelectedsAndShowCurrent(Trophy_Selected);
            }
        });
    }

    /// <summary>
    /// All eight markers are hidden before the given one is shown. Passing one of these markers
    /// therefore leaves exactly one tab highlighted.
    /// </summary>
    private void HideAllSelectedsAndShowCurrent(GameObject go)
    {
        FishingSpot_Selected.Hide();
        Mission_Selected.Hide();
        Aquarium_Selected.Hide();
        Tackle_Selected.Hide();
        Shop_Selected.Hide();
        FishBook_Selected.Hide();
        Treasures_Selected.Hide();
        Trophy_Selected.Hide();
        go.Show();
    }

    /// <summary>
    /// Both arrows are shown first, then one edge arrow is hidden. With num = 3, index 0 hides the
    /// left arrow, index 2 hides the right, and index 1 keeps both. Because the second check is an
    /// else-if, num = 1 hides only the left arrow.
    /// </summary>
    private void onMoveFinish(int index, int num)
    {
        ArrowLeft.Show();
        ArrowRight.Show();
        if (index == 0)
        {
            ArrowLeft.Hide();
        }
        else if (index == num - 1)
        {
            ArrowRight.Hide();
        }
    }

    private void handleCoins()
    {
        CoinsText.text = Player.CurrentPlayer().Coins.ToString();
    }

    private void handleBucks()
    {
        BucksText.text = Player.CurrentPlayer().Bucks.ToString();
    }

    /// <summary>
    /// XPMax is hidden first so that it ends up visible only at the level cap.
    /// </summary>
    private void handleXp()
    {
        XPMax.Hide();
        if (Player.CurrentPlayer().PlayerLevel == GlobalConfig.Data().NMaxPlayerLevel)
        {
            XPMax.Show();
            XPProgress.fillAmount = 1f;
            XPAdd.Hide();
            XPText.GetComponent<UIAnchor>().relativeOffset = Vector2.zero;
            XPText.GetComponent<UIAnchor>().enabled = true;
        }
        else
        {
            // Below the cap, the bar fill comes from GetLevelProgressRate, and the add button is
            // shown.
            XPProgress.fillAmount = Player.CurrentPlayer().GetLevelProgressRate();
            XPAdd.Show();
        }
        XPText.text = "Lv " + Player.CurrentPlayer().PlayerLevel;
    }

    private void handleTreasureNum()
    {
        // A destroyed or unassigned Unity object converts to false, so this guard skips the update
        // instead of touching a missing label.
        if (!TreasureNum)
        {
            return;
        }
        int num = TreasureAward.GetUnclaimedNum();
        // A count of zero hides both the number and the red point. A count of 3 shows both, with
        // the label reading "3".
        if (num == 0)
        {
            TreasureNum.gameObject.Hide();
            TreasureRedPoint.Hide();
        }
        else
        {
            TreasureRedPoint.Show();
            TreasureNum.gameObject.Show();
            TreasureNum.text = num.ToString();
        }
    }

    private void handleFishNewTag()
    {
        // The "new" tag also stays hidden whenever CheckLevel reports the ultralow app level, even
        // if new fish exist.
        if (FishType.HaveNewFish() && !CheckLevel.IsAppLevelUltralow())
        {
            FishBookNew.Show();
        }
        else
        {
            FishBookNew.Hide();
        }
    }

    private void handleAquariumNewTag()
    {
        if (Aquarium.HaveNewFish() && !CheckLevel.IsAppLevelUltralow())
        {
            AquariumNew.Show();
        }
        else
        {
            AquariumNew.Hide();
        }
    }

    private void handleTrophyNum()
    {
        if (!TrophyNum)
        {
            return;
        }
        int num = Achievement.GetUnclaimedNum();
        if (num == 0)
        {
            TrophyRedPoint.Hide();
            TrophyNum.gameObject.Hide();
        }
        else
        {
            TrophyRedPoint.Show();
            TrophyNum.gameObject.Show();
            TrophyNum.text = num.ToString();
        }
    }

    private void handleMissionNum()
    {
        // The guard tests the Mission_ button, yet the count is written to MissionNum and
        // MissionRedPoint.
        if (!Mission_)
        {
            return;
        }
        // The count is the number of entries in Mission.GetCurrentPlayable(); zero hides the
        // badge.
        int num = Mission.GetCurrentPlayable().Count;
        if (num == 0)
        {
            MissionRedPoint.Hide();
            MissionNum.gameObject.Hide();
        }
        else
        {
            MissionRedPoint.Show();
            MissionNum.gameObject.Show();
            MissionNum.text = num.ToString();
        }
    }

    public override void OnOpen(Intent intent)
    {
        FishLightManager.Instance.gameObject.Show();
        // The order matters here. handleSwitch opens a sub-screen, and its intent reaches the
        // IntentSubject listener set up in OnCreate, which highlights the matching tab. The
        // handler calls after it refresh values that the subscription filters may have skipped
        // while the lobby was inactive.
        Player.CurrentPlayer().Notify();
        handleXp();
        handleSwitch(intent);
        handleTreasureNum();
        handleTrophyNum();
        handleMissionNum();
        handleFishNewTag();
        handleAquariumNewTag();
        handleBucks();
        handleCoins();
        SoundManager.Instance.PlayStartMenuMusic(true);
        handleFunctionList();

        // Every object listed in the GameObjectHideInLobby component on the scene object named
        // "UIRefs" is hidden while the lobby is open.
        GameObject.Find("UIRefs")
                  .GetComponent<GameObjectHideInLobby>()
                  .Refs
                  .ToList()
                  .ForEach(e => e.Hide());
    }

    private void handleFunctionList()
    {
        if (!ListView)
        {
            return;
        }

        // The list view's panel gets a depth one above this holder's panel, so NGUI draws it on
        // top.
        ListView.UIPanel().depth = gameObject.UIPanel().depth + 1;
        // The list view is then repositioned under the "freeFishing" key.
        TopOnStart.Reposition("freeFishing", ListView);
    }

    private void handleSwitch(Intent intent)
    {
        // The "switchUri" entry defaults to null. The as-cast also turns any non-string value into
        // null, and in both cases the fishing spot screen is opened instead. Either way the screen
        // opens without a tween.
        string uri = intent.GetData("switchUri", null) as string;
        if (uri != null)
        {
            new Intent(uri).NoTween().Go();
        }
        else
        {
            new Intent(App.FISHING_SPOT_URI).NoTween().Go();
        }
    }

    /// <summary>
    /// On resume only coins and bucks are recomputed; the other labels rely on their subscriptions
    /// or the next OnOpen.
    /// </summary>
    public override void OnResume()
    {
        handleBucks();
        handleCoins();
    }

    public override void OnClose()
    {
    }

    #endregion
}
