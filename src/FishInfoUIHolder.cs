/*
 * Shows the result popup after a catch, for either a fish or a treasure read from
 * FishingData.BaitedThing, with its weight, grade stars and rewards, and offers Release and Keep.
 * OnOpen sorts the catch into fish or treasure, works out the four reward values, updates the
 * new-fish and record flags, shows or hides widgets and places the 3D model under FishBack. The
 * click handlers wired in OnCreate read the fields OnOpen filled, so OnOpen must run before either
 * button is pressed. OnCloseTweenFinish returns the model to its pool and tells FishingUIHolder
 * the popup closed.
 */
using System;
using UnityEngine;
using DalteRex;
using UniRx;

public class FishInfoUIHolder : BaseUIHolder
{
    #region Binding Fields
    [Binding]
    public GameObject FishInfo;

    [Binding]
    public GameObject NewFish;

    [Binding]
    public GameObject NewRecord;

    [Binding]
    public GameObject Release;

    [Binding]
    public GameObject Keep;

    [Binding]
    public UILabel FishName;

    [Binding]
    public UILabel TreasureName;

    [Binding]
    public UILabel FishWeight;

    [Binding]
    public GameObject Stars5;

    [Binding]
    public GameObject Title;

    [Binding]
    public GameObject BottomRight;

    [Binding]
    public GameObject TopLeft;

    [Binding]
    public GameObject FishBack;

    [Binding]
    public GameObject Lbs;

    [Binding]
    public GameObject FireworksBlue;

    [Binding]
    public GameObject FireworksYellow;

    [Binding]
    public GameObject ReleaseXpNum;

    [Binding]
    public GameObject ReleaseCoinNum;

    [Binding]
    public GameObject ReleaseXp;

    [Binding]
    public GameObject ReleaseCoin;

    [Binding]
    public GameObject KeepXpNum;

    [Binding]
    public GameObject KeepCoinNum;

    [Binding]
    public GameObject KeepXp;

    [Binding]
    public GameObject KeepCoin;

    [Binding]
    public GameObject Blue1;

    [Binding]
    public GameObject Blue2;

    [Binding]
    public GameObject Blue3;

    [Binding]
    public GameObject Blue4;

    [Binding]
    public GameObject GradeText;
    #endregion

    /// <summary>
    /// Shared by both buttons and kept for the life of this holder, so it counts across opens;
    /// after the increment, values 2, 4, 6 and so on each show a full-screen ad.
    /// </summary>
    int playCount = 0;

    /// <summary>
    /// Set in OnOpen; fishType is only meaningful when this is true and treasure only when it is
    /// false, and it also picks the pool in OnCloseTweenFinish.
    /// </summary>
    bool isFish;
    /// <summary>
    /// The displayed model, taken from the fish or treasure manager in genBaitedThing and returned
    /// to the same manager on close.
    /// </summary>
    GameObject fishGo;
    FishType fishType;
    Treasure treasure;

    /// <summary>
    /// Final reward figures from OnOpen; the labels show these exact values and the click handlers
    /// grant them.
    /// </summary>
    int KeepXpValue;
    int KeepCoinValue;
    int ReleaseXpValue;
    int ReleaseCoinValue;

    public override void OnCreate()
    {
        Release.OnClick(delegate (GameObject go)
        {
            // Only a fish pays out on release; for a treasure the Release button is hidden by
            // OnOpen.
            if (isFish)
            {
                Player.CurrentPlayer().GetCoinsByReleaseFish(ReleaseCoinValue);
                Player.CurrentPlayer().GetXpByCatchFish(ReleaseXpValue);
                IconTween.Begin(Release.transform.localPosition + new Vector3(0, 20, 0), "coin", ReleaseCoinValue, false);
                IconTween.Begin(Release.transform.localPosition + new Vector3(0, 50, 0), "xp", ReleaseXpValue, false);
                SoundManager.Instance.PlayCoins();
            }

            // The state goes idle before the rate-us check, so it is idle even when that dialog
            // takes over the navigation.
            FishingStater.Instance.SetState(FishingState.IDLE);

            // When the rate-us dialog opens, the return to fishing, the button sound and the ad
            // counter are all skipped.
            if(openRateUs()){
                return;
            }

            new Intent(App.FISHING_URI).NoTween().CloseAll().Go();

            SoundManager.Instance.PlayButton();

            playCount++;
            if (playCount > 0 && playCount % 2 == 0)
            {
                AndroidJavaManager.ShowFullScreenSmall();
            }
        });

        Keep.OnClick(delegate (GameObject go)
        {
            SoundManager.Instance.PlayButton();
            if (isFish)
            {
                // Returns before the state change and any reward, so a keep that fails for lack of
                // room credits nothing and opens the expand dialog instead.
                bool succ = Aquarium.Pisciculture(fishType, FishingData.BaitedWeight);
                if (!succ)
                {    
                    //aquarium is full
                    new Intent(App.AQUARIUM_EXPAND_URI).CloseAll().DialogTween().Go();
                    return;
                }
            }
            
            FishingStater.Instance.SetState(FishingState.IDLE);

            if (isFish)
            {
                Player.CurrentPlayer().GetCoinsByKeepFish(KeepCoinValue);
                Player.CurrentPlayer().GetXpByCatchFish(KeepXpValue);
                IconTween.Begin(Keep.transform.localPosition + new Vector3(0, 20, 0), "coin", KeepCoinValue, false);
                IconTween.Begin(Keep.transform.localPosition + new Vector3(0, 50, 0), "xp", KeepXpValue, false);
                SoundManager.Instance.PlayCoins();
            }
            else
            {
                // A kept treasure adds one to its count instead of paying coins or XP.
                treasure.AddOne();
                Achievement.DoB();
            }

			// Rewards are already granted at this point, so opening the rate-us dialog here only
			// skips navigation and the ad counter.
			if(openRateUs()){
				return;
			}

            new Intent(App.FISHING_URI).NoTween().CloseAll().Go();

            playCount++;
            if (playCount > 0 && playCount % 2 == 0)
            {
                AndroidJavaManager.ShowFullScreenSmall();
            }
        });

    }

    public override void OnOpen(Intent intent)
    {
        SoundManager.Instance.PlayMenuPopout();
        // The win sound plays only when the popup opens directly from the fishing screen.
        if (DMApp.GetPrevUIHolder().Uri == App.FISHING_URI)
        {
            SoundManager.Instance.PlayWin();
        }

        NewFish.Hide();
        NewRecord.Hide();

        // The check compares exact types, so anything that is not exactly FishType takes the
        // treasure branch.
        isFish = FishingData.BaitedThing.GetType() == typeof(FishType);

        if (isFish)
        {
            fishType = FishingData.BaitedThing as FishType;
            Title.UISprite().spriteName = "FishInfo_greatCatch";
        }
        else
        {
            treasure = FishingData.BaitedThing as Treasure;
            Title.UISprite().spriteName = "FishInfo_treasureFound";
        }

        // Two decimals, so a weight of 3.456 shows as "3.46".
        FishWeight.text = FishingData.BaitedWeight.ToString("0.00");

        StarManager.Instance.Select5().Set(Stars5, FishingData.BaitedThing.GetGrade());

        // Must run before SetCatched below, otherwise every fish would already count as caught and
        // the new-fish stamp would never appear.
        if (isFish && !FishingData.BaitedThing.GetCatched())
        {
            Observable.Timer(TimeSpan.FromSeconds(1.2f), Scheduler.SceneThread)
                .Subscribe(x =>
                {
                    NewFish.SetActiveRecursively(true);
                    NewFish.GetComponent<UIPostmarkPlay>().Play(false);
                    SoundManager.Instance.PlayStamp();
                });
        }

        // The new maximum is saved at once, while the stamp appears 1.2 seconds later on the scene
        // thread.
        if (isFish && fishType.IsNewRecord(FishingData.BaitedWeight))
        {
            fishType.MaxWeight = FishingData.BaitedWeight;
            fishType.Save();

            Observable.Timer(TimeSpan.FromSeconds(1.2f), Scheduler.SceneThread)
                .Subscribe(x =>
                {
                    NewRecord.SetActiveRecursively(true);
                    NewRecord.GetComponent<UIPostmarkPlay>().Play(false);
                    SoundManager.Instance.PlayStamp();
                });
        }

        FishingData.BaitedThing.SetCatched();
        // Runs after SetCatched, so the count includes this catch's type.
        Player.CurrentPlayer().SetCatchedFishNum(FishType.GetCatchedFishTypeNum());

        // Takes the part after the first underscore of the grade, so "grade_A" shows as "( A )"; a
        // grade with no underscore throws here.
        GradeText.UILabel().text = "( " + FishingData.BaitedThing.GetGrade().Split('_')[1] + " )";


        if (isFish)
        {
            // Each reward is ceil(ratio × base × (caught weight / type weight)²); with ratio 1,
            // base XP 10, weight 3 and type weight 2 this gives ceil(10 × 2.25) = 23.
            KeepXpValue = Mathf.CeilToInt(GlobalConfig.Data().KeepXPRatio * fishType.GetXP() * (FishingData.BaitedWeight / fishType.GetWeight()) * (FishingData.BaitedWeight / fishType.GetWeight()));
            KeepCoinValue = Mathf.CeilToInt(GlobalConfig.Data().KeepCoinRatio * fishType.GetCoins() * (FishingData.BaitedWeight / fishType.GetWeight()) * (FishingData.BaitedWeight / fishType.GetWeight()));
            ReleaseCoinValue = Mathf.CeilToInt(GlobalConfig.Data().ReleaseCoinRatio * fishType.GetCoins() * (FishingData.BaitedWeight / fishType.GetWeight()) * (FishingData.BaitedWeight / fishType.GetWeight()));
            ReleaseXpValue = Mathf.CeilToInt(GlobalConfig.Data().ReleaseXPRatio* fishType.GetXP() * (FishingData.BaitedWeight / fishType.GetWeight()) * (FishingData.BaitedWeight / fishType.GetWeight()));

            // The raw figures then pass through the player's own adjustment, and the results are
            // both shown and granted.
            KeepXpValue = Player.CurrentPlayer().GetXpValue(KeepXpValue);
            KeepCoinValue = Player.CurrentPlayer().GetCoinsValue(KeepCoinValue);
            ReleaseXpValue = Player.CurrentPlayer().GetXpValue(ReleaseXpValue);
            ReleaseCoinValue = Player.CurrentPlayer().GetCoinsValue(ReleaseCoinValue);

            KeepXpNum.UILabel().text = KeepXpValue.ToString();
            KeepCoinNum.UILabel().text = KeepCoinValue.ToString();
            ReleaseXpNum.UILabel().text = ReleaseXpValue.ToString();
            ReleaseCoinNum.UILabel().text = ReleaseCoinValue.ToString();

            // On ultralow app levels the Keep anchor keeps its current offset; the treasure branch
            // always centres it at 0.5 instead.
            if (!CheckLevel.IsAppLevelUltralow())
            {
                var anchor = Keep.GetComponent<UIAnchor>();
                anchor.relativeOffset = new Vector2(0.68f, 0.25f);
                anchor.enabled = true;
            }

            // A treasure before this fish hid these; a fish shows them again.
            foreach (var g in new[] { FishWeight.gameObject, Lbs, ReleaseXpNum, ReleaseCoinNum, KeepXpNum, KeepCoinNum, KeepXp, KeepCoin, ReleaseXp, ReleaseCoin, Blue1, Blue2, Blue3, Blue4, Release })
                g.Show();
            FishName.gameObject.Show();
            TreasureName.gameObject.Hide();
            FishName.text = FishingData.BaitedThing.GetName();
        }
        else
        {
            TreasureName.gameObject.Show();
            FishName.gameObject.Hide();
            TreasureName.text = FishingData.BaitedThing.GetName();

            // For a treasure only the name, stars and Keep stay visible, because a treasure pays
            // no coins or XP here.
            FishWeight.gameObject.Hide();
            Lbs.Hide();

            ReleaseXpNum.Hide();
            KeepXpNum.Hide();
            KeepCoinNum.Hide();

            KeepXp.Hide();
            KeepCoin.Hide();
            ReleaseCoin.Hide();
            ReleaseXp.Hide();
            ReleaseCoinNum.Hide();


            Blue1.Hide();
            Blue2.Hide();
            Blue3.Hide();
            Blue4.Hide();
            Release.Hide();

            var anchor = Keep.GetComponent<UIAnchor>();
            anchor.relativeOffset = new Vector2(0.5f, 0.27f);
            anchor.enabled = true;

        }

        // The camera is fixed before the model is generated, and cameraFor3d.Item1 is the layer
        // the model is later moved to.
        CameraFor3DManager.FixCameraFor3D(cameraFor3d.Item2, null, null);

        Achievement.DoB();
        Achievement.DoD();

        if (isFish)
        {
            // This XP is added on open, on top of the keep or release XP granted on click; base 15
            // with XpRune 1.5 gives ceil(22.5) = 23.
            Player.CurrentPlayer().AddXP(Mathf.CeilToInt(FishingData.BaitedThing.GetXP() * Player.CurrentPlayer().XpRune));   //powerrune here
        }

        genBaitedThing(FishBack);
        // genBaitedThing assigns fishGo, and the check only skips the layer change if no model
        // came back.
        if (fishGo != null)
        {
            NGUITools.SetLayer(fishGo, cameraFor3d.Item1);
        }

        AndroidJavaManager.ShowFeatureView();

		// Paired with EnableUseViewDir in OnClose.
		FishManager.Instance.DisableUseViewDir ();
        EffectManager.Instance.InsertBubble(FishBack);

    }

    /// <summary>
    /// The feature view is closed while the popup is paused and shown again on resume.
    /// </summary>
    public override void OnPause()
    {
        AndroidJavaManager.CloseFeatureView();
    }

    public override void OnResume()
    {
        AndroidJavaManager.ShowFeatureView();
    }

	/// <summary>
	/// A persistent counter in PlayerPrefs rises by one per call until it passes 5, and returns
	/// true only on the call that makes it exactly 5, which is the fifth call ever; the sixth call
	/// stores 6 and later calls stop counting, so the dialog opens once.
	/// </summary>
	bool openRateUs(){
		int i=PlayerPrefs.GetInt("rateUs", 0);
		_.Log ("!~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~openRateUs:" + i);

		if (i > 5){
			return false;
		}
		i = i + 1;
		PlayerPrefs.SetInt ("rateUs", i);
		if (i == 5){
			new Intent(App.RATE_US_URI).CloseAll().DialogTween().Go();
			return true;
		}
		return false;
	}

	public override void OnClose()
    {
        AndroidJavaManager.CloseFeatureView();
		FishManager.Instance.EnableUseViewDir ();

        // Fireworks are left running during the tutorial.
        if (!TutorialUIHolder.IsTutorial)
        {
            EffectManager.Instance.StopPlayFireworks();
        }

        EffectManager.Instance.ReleaseBubble();
    }

    public override void OnOpenTweenFinish()
    {
        if (TutorialUIHolder.IsTutorial_Fishing)
        {
            // During the fishing tutorial the tutorial screen opens on top without being recorded.
            new Intent(App.TUTORIAL_URI).DisableAll(false).NoTween().NoRecord().Go();       
        }
    }

    public override void OnCloseTweenFinish()
    {
        // isFish still holds the value from the last OnOpen, so the model goes back to the manager
        // that supplied it.
        if (isFish)
        {
            FishManager.Instance.IntoPool(fishGo);
        }
        else
        {
            TreasureManager.Instance.IntoPool(fishGo);
        }

        // Lets the fishing screen react once this popup has fully closed.
        DMApp.GetUIHolder<FishingUIHolder>().OnFishInfoClose();
    }


    void genBaitedThing(GameObject holder)
    {
        if (isFish)
        {
            genFish(holder);

        }
        else
        {
            genTreasure(holder);
        }
    }

    void genFish(GameObject holder)
    {
        // Fish and treasure are lit from the same fixed angles.
        FishLightManager.Instance.gameObject.transform.eulerAngles = new Vector3(17, 312.5f, 355.9f);

        // The model is fetched by the type's UID, shown, set swimming and placed under the holder,
        // and its display transform is fixed last.
        fishGo = FishManager.Instance.GetFishByUID(fishType.UID);
        fishGo.Show();
        FishManager.Instance.PlaySwimming(fishGo);
        fishGo.transform.parent = holder.transform;
        FishManager.Instance.FixFishTransformOnDisplayOne(fishGo);
    }

    void genTreasure(GameObject holder)
    {
        FishLightManager.Instance.gameObject.transform.eulerAngles = new Vector3(17, 312.5f, 355.9f);

        // Same steps as genFish but without a swim animation.
        fishGo = TreasureManager.Instance.GetTreasureByUID(treasure.UID);
        fishGo.Show();
        fishGo.transform.parent = holder.transform;
        TreasureManager.Instance.FixTreasureTransformOnDisplayOne(fishGo);
    }
}
