/*
 * Runs one fishing round. When a cast lands while the state is IDLE, it checks and uses up tackle
 * and energy, picks what will bite by a weighted random draw, rolls that catch's weight and size,
 * and seeds the shared FishingData values for distance, tension and strength. After that, state
 * changes from FishingStater drive the round. WAITING starts a coroutine that counts down the wait
 * and then switches to BAITED. In BAITED, reel events shorten the distance and wear the fish down,
 * while Update lets the fish pull back, adjusts tension and checks for missed, line break and
 * catch, in that order. Tutorial flags on TutorialUIHolder switch reeling to a separate handler
 * and turn off some of the loss checks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using DalteRex;

public class FishingProcessController : MonoBehaviour
{
    public FishingProcessController()
    {
    }

    /// <summary>
    /// Per-frame rates, set on each cast by the compute methods. perFrames is the estimated frame
    /// rate (1 / smoothDeltaTime); it turns per-second values into per-frame steps.
    /// </summary>
    float perFishPullDist;
    float perReelRotateTurns;
    float perFishStrengthChange; 
    float perLineTensionChange;
    float perDistanceChange;
    float perLineTensionChangeWhenUp;
    float perFrames;
    /// <summary>
    /// holding copies ReelEvent.Holding during BAITED, and reelRush follows the reel-rush UI
    /// subject. Both are cleared on IDLE. While either is true, Update skips the fish's pull and
    /// the passive tension change.
    /// </summary>
    bool holding;
    bool reelRush;
    /// <summary>
    /// The fixed span that MapFtToM and MapMToFt scale to; the current line's Distance is the other
    /// end of the mapping.
    /// </summary>
    static float MLimit = 48f;

    /// <summary>
    /// Snapshot of the tackle and place taken at each cast, read by the reeling handlers and
    /// Update. These stay null until the first cast passes checkUse.
    /// </summary>
    LineType currentLineType = null; 
    RodType currentRodType = null;
    BaitLureType currentBaitLureType = null;
    FloatType currentFloatType = null;
    HookType currentHookType = null;
    ReelType currentReelType = null;
    Place currentPlace = null;

    /// <summary>
    /// Seconds accumulated in WAITING. getBaitWaitingTime resets it, so each new wait time restarts
    /// the count.
    /// </summary>
    float waitingTimeSum = 0f;

    /// <summary>
    /// Absolute tension values: a bar fraction from GlobalConfig times the line's Tension.
    /// </summary>
    float lineTensionInitValue = 0f;
    float lineTensionMinValue = 0f;

    /// <summary>
    /// Set at cast time. When true, isMissed ends the fight once rotateNum passes NReelForceMissed.
    /// </summary>
    bool forcedMissed = false;
    /// <summary>
    /// Distance at the end of the previous reel event. Strength and tension changes are driven by
    /// the difference from it.
    /// </summary>
    float prevDistance = 0;
    /// <summary>
    /// Latest rotation count from ReelEvent, compared against the missed thresholds.
    /// </summary>
    int rotateNum = 0;

    /// <summary>
    /// How long low tension or over-tension has lasted without a break. Each timer resets when its
    /// condition lapses or when it fires.
    /// </summary>
    float lineMissedTimeSum = 0f;
    float lineBreakTimeSum = 0f;

    /// <summary>
    /// Candidates of the last weighted draw, in the same order as its probability intervals.
    /// handleData also reads it for the debug table.
    /// </summary>
    private List<ICanBaited> canBaiteds = new List<ICanBaited>();

    /// <summary>
    /// Debug labels per candidate: debugOdds holds grade, UID and percent, and debugWeightSizes
    /// holds weight and size. Both are filled during a cast and cleared in handleData, which lets
    /// the next cast Add the same keys again.
    /// </summary>
    private Dictionary<ICanBaited, Tuple<string,string,string>> debugOdds = new Dictionary<ICanBaited, Tuple<string,string,string>>();
    private Dictionary<ICanBaited, Tuple<string,string>> debugWeightSizes = new Dictionary<ICanBaited, Tuple<string,string>>();

    void Start()
    {
        // Every subscription here runs its handler on the scene thread, through
        // ObserveOnSceneThread.
        FishingStater.Instance.FishingStateSubject.Where(x => x == FishingState.IDLE).ObserveOnSceneThread().Subscribe(x =>
        { 
            holding = false;
            reelRush = false; 
        });

        FishingStater.Instance.FishingStateSubject.Where(x => x == FishingState.WAITING).ObserveOnSceneThread().Subscribe(x =>
        {
            // Entering WAITING plays the splash and starts the countdown that leads to BAITED.
            SoundManager.Instance.PlaySplashSmall();
            StartCoroutine(handleWaitingTime());
        });

        // Acts only on a CASTED event while the state is IDLE. The order of steps matters.
        // checkUse must pass first, because it uses up tackle and energy. BaitedThing must be
        // chosen before its weight, and the weight before the visual size, since each reads the
        // one before. Distance must be set before WaitingTime, which divides by it. perFrames must
        // be set before the compute methods, and perFishPullDist before the rotate turns.
        CastController.Instance.CastSubject.Where(x => x.CastState == CastController.CastState.CASTED && FishingStater.Instance.FishingStateSubject.Value == FishingState.IDLE).ObserveOnSceneThread().Subscribe(x =>
        {
            // If any tackle or energy check fails, a dialog is already open, the cast is dropped
            // and the state stays IDLE.
            if (!checkUse()) {
                return;
            }

            SoundManager.Instance.PlayCast();
            currentPlace = Player.CurrentPlayer().GetCurrentPlace();     
            currentLineType = Player.CurrentPlayer().GetCurrent<Line>().GetAttritorType<LineType>();
            currentHookType = Player.CurrentPlayer().GetCurrent<Hook>().GetAttritorType<HookType>();
            currentReelType = Player.CurrentPlayer().GetCurrent<Reel>().GetAttritorType<ReelType>();
            currentRodType = Player.CurrentPlayer().GetCurrent<Rod>().GetAttritorType<RodType>();
            currentBaitLureType = Player.CurrentPlayer().GetCurrent<BaitLure>().GetAttritorType<BaitLureType>();
            currentFloatType = Player.CurrentPlayer().GetCurrent<Float>().GetAttritorType<FloatType>();

            FishingData.BaitedThing = getBaitedThing();
            FishingData.BaitedWeight = getBaitedThingWeight();
            FishingData.BaitedVisualSize = getBaitedThingVisualSize();
            handleData();

            FishingData.LineTensionRate = GlobalConfig.Data().InitialTensionBar;
            FishingData.FishStrengthRate = 0f;

            FishingData.FishStrength = FishingData.BaitedThing.GetStrength();
            lineTensionInitValue = GlobalConfig.Data().InitialTensionBar * this.currentLineType.Tension;
            lineTensionMinValue = GlobalConfig.Data().MinTensionBar * this.currentLineType.Tension;
            FishingData.LineTension = lineTensionInitValue;

            FishingData.CastRate = x.Rate;
            // Interpolates between DistMinCoef and DistMaxCoef by the cast rate, then scales by
            // the line's Distance. Example: min 0.2, max 0.8, rate 0.5 and line distance 100 give
            // (0.2 + 0.5 * 0.6) * 100 = 50.
            FishingData.Distance = (GlobalConfig.Data().DistMinCoef + x.Rate * (GlobalConfig.Data().DistMaxCoef - GlobalConfig.Data().DistMinCoef)) * this.currentLineType.Distance;
            prevDistance = FishingData.Distance;
            FishingData.InitDistance = FishingData.Distance;
            FishingData.WaitingTime = getBaitWaitingTime();

            // Example: a smoothDeltaTime of 0.02 gives perFrames = 50.
            perFrames = 1f / Time.smoothDeltaTime;
            computePerFrameFishPullDist();
            computePerFrameReelRotateTurns();
            computePerFrameFishStrengthChange();
            computePerFrameLineTensionChange();
            computePerFrameLineTensionChangeWhenUp();

            perDistanceChange = currentReelType.ReelSpeed;
            FishingData.PerReelRotateTurns = perReelRotateTurns;
            // Compares the line's full reach, measured in reel turns, against LineReelQuotient.
            // Example: line Distance 100, DistMaxCoef 0.8 and ReelSpeed 10 give 8. If the quotient
            // is 5, the fight is forced to miss after NReelForceMissed rotations.
            forcedMissed = this.currentLineType.Distance * GlobalConfig.Data().DistMaxCoef / this.currentReelType.ReelSpeed > GlobalConfig.Data().LineReelQuotient;

            DataTrack.FishingCast(Player.CurrentPlayer().GetCurrentPlace().UID, DMApp.GetUIHolder<FishingUIHolder>().IsMission ? "Mission" : "FreeFishing");

            FishingStater.Instance.SetState(FishingState.WAVING_ROD);
        });
        // Reel events arrive through a plain delegate, not a subject; onReeling chooses the
        // tutorial or the normal handler.
        ReelController.Instance.OnReeling += new ReelController.OnReelingDelegate(onReeling);

        // Reel rush counts only for Trigger events during BAITED. It stays on until an event with
        // Finish arrives.
        FishingUIController.Instance.ReelRushSubject.ObserveOnSceneThread().Where(x => FishingStater.Instance.IsFishingState(FishingState.BAITED) && x.Trigger).Subscribe(x =>
        { 
            reelRush = !x.Finish;
        });
    }

    /// <summary>
    /// Tutorial reeling. In BAITED, clockwise reeling moves the fish closer, and tension rises by a
    /// fixed fraction of perLineTensionChange on each rotating event, clamped to the line's
    /// Tension. In WAITING, reeling only straightens the line; it never moves the bait.
    /// </summary>
    private void onReelingInTutorial(ReelEvent x)
    {   
        if (FishingStater.Instance.IsFishingState(FishingState.BAITED))
        {
            holding = x.Holding;
            if (x.Rotating && x.Clockwise)
            {

                // Below 20 units, the fish moves a fixed small step per event, whatever the reel
                // speed.
                if (FishingData.Distance < 20f){
                    FishingData.Distance -= 0.01f;
                }else{
                    FishingData.Distance -= perDistanceChange * x.PerFrameAngleDiff / 360f;
                }

                if (reelRush){
                    // The rush step is four times the normal turn-based step and is added on top
                    // of the step above.
                    FishingData.Distance -= perDistanceChange * x.PerFrameAngleDiff / 360f * 4f;
                }

                // Strength falls in proportion to the distance gained. Example:
                // perFishStrengthChange 2 and a move from 50 to 49.5 lower strength by 1.
                if (prevDistance > FishingData.Distance)
                    FishingData.FishStrength -= perFishStrengthChange * ( prevDistance - FishingData.Distance);

                // When strength is used up, or reel rush is on, strength is set to 0 instead.
                if (FishingData.FishStrength > 0 && !reelRush)
                {
                    FishingData.LineTension += perLineTensionChange * 0.2f;
                    if(FishingData.LineTension > currentLineType.Tension){
                        FishingData.LineTension = currentLineType.Tension;
                    }
                    if (TutorialUIHolder.IsNoTensionHigh && FishingData.LineTensionRate > 0.8f)
                    {
                        // With IsNoTensionHigh set, tension is pulled back to 0.8 of the line's
                        // Tension whenever the shown rate passes 0.8.
                        FishingData.LineTension = 0.8f * currentLineType.Tension;
                    }
                }
                else
                {
                    FishingData.FishStrength = 0;
                }
            }
            // The rates are refreshed on every BAITED event, rotating or not.
            computeFishStrengthRate();
            computeLineTensionRate();
        }
        else if (FishingStater.Instance.IsFishingState(FishingState.WAITING))
        {
            if (x.Rotating && x.Clockwise)
            {
                LineController.Instance.SetStraighted(true);
            }
            else
            {
                LineController.Instance.SetStraighted(false);
            }
        }
        // prevDistance is updated in every state, so the next event's difference covers only that
        // event.
        prevDistance = FishingData.Distance;
    }
    
    /// <summary>
    /// Normal reeling. Each clockwise event moves the fish closer by ReelSpeed times the fraction
    /// of a turn made. Example: ReelSpeed 10 and 36 degrees move it 1 unit.
    /// </summary>
    private void onReelingInNormal(ReelEvent x)
    {
        if ( FishingStater.Instance.IsFishingState(FishingState.BAITED) )
        {

            holding = x.Holding;
            if (x.Rotating && x.Clockwise)
            {   
                // A negative strength is clamped to 0 before the subtraction below.
                if(FishingData.FishStrength < 0)
                    FishingData.FishStrength = 0;

                FishingData.Distance -= perDistanceChange * x.PerFrameAngleDiff / 360f;
                
                if (prevDistance > FishingData.Distance)
                    FishingData.FishStrength -= perFishStrengthChange * (prevDistance - FishingData.Distance);
                
                if (FishingData.FishStrength > 0)
                {
                    // The prevDistance >= check keeps the tension increase from going negative.
                    if( ( prevDistance >= FishingData.Distance ) && !reelRush ){
                        FishingData.LineTension += perLineTensionChange * (prevDistance - FishingData.Distance);
                    }
                }
                else
                {
                    FishingData.FishStrength = 0;
                }

            }
            computeFishStrengthRate();
            computeLineTensionRate();
        }
        else if (FishingStater.Instance.IsFishingState(FishingState.WAITING))
        {

            // In WAITING, reeling pulls the bait in and re-rolls the wait. The new wait comes from
            // the shorter distance, so it is longer, and its count restarts.
            if (x.Rotating && x.Clockwise)
            {
                FishingData.Distance -= perDistanceChange * x.PerFrameAngleDiff / 360f;
                FishingData.WaitingTime = getBaitWaitingTime();
                // Reeling the bait inside DistCatched ends the round with nothing: it logs a
                // failure and returns to IDLE.
                if(FishingData.Distance < GlobalConfig.Data().DistCatched){
                    DataTrack.FishingFailed(Player.CurrentPlayer().GetCurrentPlace().UID, DMApp.GetUIHolder<FishingUIHolder>().IsMission ? "Mission" : "FreeFishing", "nothing", FishingData.BaitedThing.GetUID());
                    FishingStater.Instance.SetState(FishingState.IDLE);
                    // Stops handleWaitingTime so it cannot switch to BAITED after the round has
                    // ended.
                    StopAllCoroutines();
                }
                LineController.Instance.SetStraighted(true);
            }
            else
            {
                LineController.Instance.SetStraighted(false);
            }
        }
        prevDistance = FishingData.Distance;
    }

    private void onReeling(ReelEvent x)
    {
        // Stored for isMissed before either handler runs.
        rotateNum = x.RotateNum;

        if (TutorialUIHolder.NoCatch)
        {
            onReelingInTutorial(x);
        }
        else
        {
            onReelingInNormal(x);
        }
    }

    /// <summary>
    /// Builds the debug text with one line per candidate of the last draw: grade suffix, UID,
    /// percent, weight and size. Only the picked candidate gets real weight and size values; the
    /// others get W0 and S0.
    /// </summary>
    private void handleData()
    {
        // The debug table is skipped in the forced-catch modes, where debugOdds and canBaiteds are not
        // refilled.
        if (GlobalConfig.Data().OnlyFish || GlobalConfig.Data().OnlyTreasure)
        {
            return;
        }
        foreach (ICanBaited baited in canBaiteds)
        {
            if (baited.GetUID() == FishingData.BaitedThing.GetUID())
            {
                // Example: a weight of 3.456 prints as "W3.5". The size label uses only the x
                // component.
                debugWeightSizes.Add(baited, Tuple.Create("W" + FishingData.BaitedWeight.ToString("0.0"), "S" + FishingData.BaitedVisualSize.x.ToString("0.0")));
            }
            else
            {
                debugWeightSizes.Add(baited, Tuple.Create("W0", "S0"));
            }
        }

        string str = string.Empty;

        foreach (ICanBaited baited in canBaiteds)
        {
            // Takes the part of the grade after the underscore, so "1_D" becomes "D". Every grade
            // must contain an underscore, or indexing [1] throws.
            str += debugOdds[baited].Item1.Split('_')[1] + ","
                + debugOdds[baited].Item2 + ","
                + debugOdds[baited].Item3 + ","
                + debugWeightSizes[baited].Item1 + ","
                + debugWeightSizes[baited].Item2 + "\n";
        }
        debugOdds.Clear();
        debugWeightSizes.Clear();
        DMApp.GetUIHolder<FishingUIHolder>().DebugText.UILabel().text = str;
    }

    void Update()
    {
        // A paused game (timeScale 0) freezes the fight: no pull, no tension change and no end
        // checks.
        if (Time.timeScale == 0)
        {
            return;
        }
        if (FishingStater.Instance.FishingStateSubject.Value == FishingState.BAITED)
        {
            // Recomputed every frame, because it scales with the current FishStrength, which
            // reeling lowers.
            computePerFrameLineTensionChange();

            if ( ( !reelRush && !holding && FishingData.FishStrength > 0))
            {
                fishFlee();
            }

            if (!reelRush && !holding && FishingData.LineTension > 0 && FishingData.FishStrength > 0 && !TutorialUIHolder.IsNoDownTension)
            {
                // Works out to tension -= k * (Distance - prevDistance). When the fish has pulled
                // line out since the last reel event, tension drops, and it never goes below 0.
                // Example: k 0.5 and 2 units pulled lower tension by 1.
                FishingData.LineTension -= perLineTensionChangeWhenUp * -(prevDistance - FishingData.Distance);
                if( FishingData.LineTension < 0){
                    FishingData.LineTension = 0;
                }
            }

            // During a rush, tension moves toward the initial bar by AutoTensionDownPerSec of the
            // line's Tension per second, spread across perFrames frames.
            if (reelRush){
                if(FishingData.LineTensionRate > GlobalConfig.Data().InitialTensionBar){
                    FishingData.LineTension -= GlobalConfig.Data().AutoTensionDownPerSec * currentLineType.Tension / perFrames;     
                }else if(FishingData.LineTensionRate < GlobalConfig.Data().InitialTensionBar){
                    FishingData.LineTension += GlobalConfig.Data().AutoTensionDownPerSec * currentLineType.Tension / perFrames;   
                }
            }


            // Beyond DistGapCoef of the line's reach, strength cannot fall below
            // MinFishStrenghCoef of the base strength, so a far fish keeps fighting.
            if (FishingData.Distance > GlobalConfig.Data().DistGapCoef * this.currentLineType.Distance )
            {
                FishingData.FishStrength =  Mathf.Max(GlobalConfig.Data().MinFishStrenghCoef * FishingData.BaitedThing.GetStrength(), FishingData.FishStrength);
            }

            // Missed is checked before line break, and line break before catch; the first that
            // holds sets the state for this frame.
            if (isMissed())
            {
                FishingStater.Instance.SetState(FishingState.MISSED);
            }
            else if (isLineBreak())
            {
                FishingStater.Instance.SetState(FishingState.LINE_BREAK);
            }
            else if (isCatch())
            {
                FishingStater.Instance.SetState(FishingState.CATCH);
            }
            
            computeLineTensionRate();
            computeFishStrengthRate();
        }
    }

    /// <summary>
    /// Counts scaled seconds until the sum exceeds WaitingTime. Reeling in WAITING may raise
    /// WaitingTime and reset the sum while this runs. On finish, the strength bar is shown full and
    /// the state becomes BAITED.
    /// </summary>
    private IEnumerator handleWaitingTime()
    {
        while (waitingTimeSum <= FishingData.WaitingTime)
        {
            waitingTimeSum += Time.deltaTime;
            yield return null;
        }
        FishingData.FishStrengthRate = 1f; 
        FishingStater.Instance.SetState(FishingState.BAITED);
    }

    private void computePerFrameFishPullDist()
    {
        // Pull per frame = DistCoef_Bite * base strength * weight ratio / perFrames. Example:
        // coefficient 1, strength 10, ratio 1.1 and 50 fps give 0.22 per frame, so a heavier roll
        // pulls harder.
        perFishPullDist = (GlobalConfig.Data().DistCoef_Bite * FishingData.BaitedThing.GetStrength() * (FishingData.BaitedWeight / FishingData.BaitedThing.GetWeight()) )/ (perFrames);
    }

    private void computePerFrameReelRotateTurns()
    {
        // The fish's per-frame pull expressed in reel turns, scaled by AntiClockReelCoef and
        // published to FishingData.
        perReelRotateTurns = perFishPullDist / currentReelType.ReelSpeed * GlobalConfig.Data().AntiClockReelCoef;
        FishingData.PerReelRotateTurns = perReelRotateTurns;
    }

    private void computePerFrameFishStrengthChange()
    {
        // Strength lost per unit reeled = ReelStrengthCoef * (rod Strength - base strength *
        // weight ratio). Example: rod 20, strength 10, ratio 1.2 and coefficient 0.1 give 0.8. A
        // fish stronger than the rod makes this negative, so reeling then raises strength.
        perFishStrengthChange = (GlobalConfig.Data().ReelStrengthCoef * (currentRodType.Strength - FishingData.BaitedThing.GetStrength() * (FishingData.BaitedWeight / FishingData.BaitedThing.GetWeight())));
    }
    private void computePerFrameLineTensionChange()
    {
        // Tension added per unit reeled, scaled by the current strength; it reaches 0 once
        // strength does.
        perLineTensionChange = (FishingData.FishStrength * GlobalConfig.Data().ReelTensionCoef * (FishingData.BaitedWeight / FishingData.BaitedThing.GetWeight()));
    }
    private void computePerFrameLineTensionChangeWhenUp()
    {
        // Uses the base strength, not the current one, so the passive tension change does not
        // weaken as the fish tires.
        perLineTensionChangeWhenUp = (GlobalConfig.Data().LineTensionCoef * FishingData.BaitedThing.GetStrength() * (FishingData.BaitedWeight / FishingData.BaitedThing.GetWeight()));
    }

    /// <summary>
    /// Checks rod, bait or lure, hook, float, line and reel in that order, then energy. The first
    /// failure opens a dialog and returns false before anything is used up. Only when every check
    /// passes are all six items used and one play spent.
    /// </summary>
    bool checkUse()
    {
        if (!Player.CurrentPlayer().GetCurrent<Rod>().CanUse())
        {
            new Intent(App.TACKLE_CHECK_URI).PutData("attritor", Player.CurrentPlayer().GetCurrent<Rod>()).CloseAll().DialogTween().Go();
            return false;
        }

        if (!Player.CurrentPlayer().GetCurrent<BaitLure>().CanUse())
        {
            new Intent(App.TACKLE_CHECK_URI).PutData("attritor", Player.CurrentPlayer().GetCurrent<BaitLure>()).CloseAll().DialogTween().Go();
            return false;
        }

        if (!Player.CurrentPlayer().GetCurrent<Hook>().CanUse())
        {
            new Intent(App.TACKLE_CHECK_URI).PutData("attritor", Player.CurrentPlayer().GetCurrent<Hook>()).CloseAll().DialogTween().Go();
            return false;
        }

        if (!Player.CurrentPlayer().GetCurrent<Float>().CanUse())
        {
            new Intent(App.TACKLE_CHECK_URI).PutData("attritor", Player.CurrentPlayer().GetCurrent<Float>()).CloseAll().DialogTween().Go();
            return false;
        }

        if (!Player.CurrentPlayer().GetCurrent<Line>().CanUse())
        {
            new Intent(App.TACKLE_CHECK_URI).PutData("attritor", Player.CurrentPlayer().GetCurrent<Line>()).CloseAll().DialogTween().Go();
            return false;
        }

        if (!Player.CurrentPlayer().GetCurrent<Reel>().CanUse())
        {
            new Intent(App.TACKLE_CHECK_URI).PutData("attritor", Player.CurrentPlayer().GetCurrent<Reel>()).CloseAll().DialogTween().Go();
            return false;
        }

        if (!Player.CurrentPlayer().CanPlay())
        {
            // Which energy dialog opens depends on CheckLevel.IsAppLevelUltralow.
            if(CheckLevel.IsAppLevelUltralow()){
                new Intent(App.ENERGY_CHECK_URI).CloseAll().DialogTween().Go();
            }else{
                new Intent(App.BUY_ENERGY_URI).CloseAll().DialogTween().Go();
            }
            return false;
        }

        Player.CurrentPlayer().GetCurrent<Rod>().Use();
        Player.CurrentPlayer().GetCurrent<BaitLure>().Use();
        Player.CurrentPlayer().GetCurrent<Hook>().Use();
        Player.CurrentPlayer().GetCurrent<Float>().Use();
        Player.CurrentPlayer().GetCurrent<Line>().Use();
        Player.CurrentPlayer().GetCurrent<Reel>().Use();
        Player.CurrentPlayer().Play();
        return true;
    }

    private void fishFlee()
    {
        // Adds this frame's pull. The distance is clamped to the line's reach only when
        // IsNoRunAway is set; otherwise passing the reach lets isMissed end the fight.
        FishingData.Distance += perFishPullDist;

        if ( FishingData.Distance > currentLineType.Distance && TutorialUIHolder.IsNoRunAway){
            FishingData.Distance = currentLineType.Distance;
        }
    }

    private void computeLineTensionRate()
    {
        // Tension as a fraction of the line's maximum. A catch with zero strength shows
        // InitialTensionBar instead.
        float lineTension = FishingData.LineTension / currentLineType.Tension;
        if (FishingData.BaitedThing.GetStrength() == 0)
        {
            lineTension = GlobalConfig.Data().InitialTensionBar;
        }
        
        float maxValue = lineTension * 1.02f;
        float minValue = lineTension * 0.98f;
        // Jitters the target by ±2% and moves halfway from the previous rate, capped at 1 but with
        // no lower bound. Example: tension 40 on a line of 100 gives about 0.4; from a previous
        // 0.3, the result is near 0.35.
        FishingData.LineTensionRate = Mathf.Lerp(FishingData.LineTensionRate, UnityEngine.Random.Range(minValue, maxValue), 0.5f);
        if (FishingData.LineTensionRate > 1f)
        {
            FishingData.LineTensionRate = 1f;
        }
    }

    private void computeFishStrengthRate()
    {
        // For zero base strength the division gives a non-finite value, which the next check
        // replaces with 1. Otherwise the value uses the same jitter and halfway smoothing as the
        // tension rate, with no cap.
        float fishStrength = FishingData.FishStrength / FishingData.BaitedThing.GetStrength();
        if (FishingData.BaitedThing.GetStrength() == 0)
        {
            fishStrength = 1f;
        }
        float maxValue = fishStrength * 1.02f;
        float minValue = fishStrength * 0.98f;
        FishingData.FishStrengthRate = Mathf.Lerp(FishingData.FishStrengthRate, UnityEngine.Random.Range(minValue, maxValue), 0.5f);
    }
    private float getBaitWaitingTime()
    {
        // Wait = Twait * (DistMaxCoef * line Distance / Distance) * TWaitCoef, drawn within ±20%,
        // so a closer bait waits longer. Example: Twait 10, ratio 80/50 and coefficient 1 give 16,
        // drawn in [12.8, 19.2]. It also restarts the count.
        float time = currentPlace.Twait * (GlobalConfig.Data().DistMaxCoef * this.currentLineType.Distance/ FishingData.Distance) * GlobalConfig.Data().TWaitCoef;
        float minValue = time * 0.8f;
        float maxValue = time * 1.2f;
        waitingTimeSum = 0f;
        return UnityEngine.Random.Range(minValue, maxValue);
    }
    private float getBaitedThingWeight()
    {
        BaitLureType baitLureType = Player.CurrentPlayer().GetCurrent<BaitLure>().GetAttritorType<BaitLureType>();
        float minValue = FishingData.BaitedThing.GetWeight() * 0.9f;
        float maxValue = FishingData.BaitedThing.GetWeight() * 1.1f;
        // Base weight ±10%, times (1 + place WeightCoef), times (1 + bait Attraction), times
        // BigFishRune. Example: a roll of 2.1 with 0.1, 0.2 and a rune of 1 gives 2.1 * 1.1 * 1.2
        // = 2.772.
        float weight = UnityEngine.Random.Range(minValue, maxValue) * (1 + currentPlace.WeightCoef) * (1 + baitLureType.Attraction);
        weight *= Player.CurrentPlayer().BigFishRune;
        return weight;
    }

    private Vector3 getBaitedThingVisualSize()
    {
        // Only exact FishType catches scale with weight: size grows by FishSizeCoef per relative
        // excess weight. Example: size 1, coefficient 0.5, weight 2.772 against a base of 2 gives
        // about 1.19.
        if (FishingData.BaitedThing.GetType() == typeof(FishType))
        {
            return Vector3.one * FishingData.BaitedThing.GetVisualSize() * (1 + GlobalConfig.Data().FishSizeCoef * (FishingData.BaitedWeight - FishingData.BaitedThing.GetWeight()) / FishingData.BaitedThing.GetWeight());
        }
        else
        {
            return Vector3.one * FishingData.BaitedThing.GetVisualSize();
        }
    }

    private bool isCatch()
    {
        // A catch needs the fish closer than DistCatched.
        if (FishingData.Distance < GlobalConfig.Data().DistCatched)
        {
            return true;
        }
        return false;
    }

    private bool isMissed()
    {
        // Checks four loss conditions in turn: forced miss, too many rotations while the fish is
        // far beyond its start, low tension lasting longer than T_LowTensionMissed, and escape
        // past the line's reach.
        if (forcedMissed && rotateNum > GlobalConfig.Data().NReelForceMissed)
        {
            return true;
        }

        if (FishingData.Distance > GlobalConfig.Data().DynamicMissedDistCoef * FishingData.InitDistance)
        {
            if (rotateNum > GlobalConfig.Data().NReelDynamicMissed)
                return true;
        }

        if ((FishingData.LineTensionRate < GlobalConfig.Data().MinTensionBar) && !TutorialUIHolder.IsNoRunAway)
        {
            lineMissedTimeSum += Time.deltaTime;
            if (lineMissedTimeSum > GlobalConfig.Data().T_LowTensionMissed)
            {
                lineMissedTimeSum = 0f;
                return true;
            }
        }
        else
        {
            lineMissedTimeSum = 0f;
        }

        // Escaping past the line's reach ends the fight at once, unless IsNoRunAway is set.
        if(FishingData.Distance > currentLineType.Distance && !TutorialUIHolder.IsNoRunAway){
            return true;
        }

        return false;
    }

    private bool isLineBreak()
    {
        // The line breaks only after tension has stayed above the line's Tension for longer than
        // T_LineBreak without a break.
        if (FishingData.LineTension > currentLineType.Tension && !TutorialUIHolder.IsNoRunAway)
        {
            lineBreakTimeSum += Time.deltaTime;
            if (lineBreakTimeSum > GlobalConfig.Data().T_LineBreak)
            {
                lineBreakTimeSum = 0f;
                return true;
            }
        }
        else
        {
            lineBreakTimeSum = 0f;
        }
        return false;
    }

    /// <summary>
    /// Kept across casts. In OnlyTreasure mode it advances on each cast and then stays at 32.
    /// </summary>
    private int treasureIndex;
    private ICanBaited getBaitedThing()
    {
        // The tutorial, OnlyTreasure and OnlyFish modes return a fixed pick before the weighted
        // draw, so canBaiteds and debugOdds keep their earlier contents.
        if (TutorialUIHolder.IsTutorial_Fishing)
        {
            return BaseType<FishType>.FindByUID("Fish_1");
        }

        List<FishType> fishTypes = FishType.GetFishsByBaitLureAtCurrentPlace(currentBaitLureType);
        List<Treasure> treasures = Treasure.GetTreasuresByBaitLureAtCurrentPlace(currentBaitLureType);
        
        if(GlobalConfig.Data().OnlyTreasure){
            treasureIndex ++;
            if(treasureIndex>32){
                treasureIndex = 32;
            }
            return BaseType<Treasure>.FindByUID("Treasure_"+treasureIndex);
        }
        
        if (GlobalConfig.Data().OnlyFish)
        {
            return BaseType<FishType>.FindByUID("Fish_1");
        }

        // The weighted draw needs at least one candidate, since canBaiteds[0] is read. Each
        // candidate must be distinct, or Add throws.
        Dictionary<ICanBaited, float> probabilities = new Dictionary<ICanBaited, float>();

        canBaiteds.Clear();
        foreach (FishType fish in fishTypes)
        {
            if (FishingData.IsMission && FishingData.CurrentMission != null &&
                this.currentBaitLureType.UID == FishingData.CurrentMission.GetTargetFish().GetRecommendedLureType().UID &&
                fish.UID == FishingData.CurrentMission.GetTargetFish().GetUID())
            {
                // A mission's target fish gets MissionLureBonus only when the current lure is that
                // fish's recommended lure.
                probabilities.Add(fish, fish.GetProbability() * GlobalConfig.Data().MissionLureBonus);
                canBaiteds.Add(fish);
            }
            else
            {
                probabilities.Add(fish, fish.GetProbability());
                canBaiteds.Add(fish);
            }
        }

        // Treasures join the draw only when the app level is not ultralow.
        if(!CheckLevel.IsAppLevelUltralow()){
            foreach (Treasure treasure in treasures)
            {
                probabilities.Add(treasure, treasure.GetProbability());
                canBaiteds.Add(treasure);
            }
        }

        float totalProbability = 0;
        foreach (ICanBaited baited in canBaiteds)
        {
            if (baited.GetType() == typeof(FishType))
            {
                // Rune multipliers apply only to exact FishType candidates and only to the grades
                // listed; any other grade keeps its base weight. Example: 0.1 with RareFishBRune 2
                // becomes 0.2.
                switch (baited.GetGrade())
                {
                    case "0_E":
                        break;
                    case "1_D":

                        probabilities[baited] = probabilities[baited] * Player.CurrentPlayer().RareFishDRune;
                        break;

                    case "0_C":

                        probabilities[baited] = probabilities[baited] * Player.CurrentPlayer().RareFishCRune;
                        break;

                    case "0_B":

                        probabilities[baited] = probabilities[baited] * Player.CurrentPlayer().RareFishBRune;
                        break;

                    case "0_A":

                        probabilities[baited] = probabilities[baited] * Player.CurrentPlayer().RareFishARune;
                        break;

                }
                totalProbability += probabilities[baited];
            }
            else
            {
                totalProbability += probabilities[baited];
            }
        }

        List<float> intervals = new List<float>();
        float sumProbability = 0f;
        intervals.Add(sumProbability);
        // Intervals are built from probabilities.Keys while the pick below indexes canBaiteds, so both
        // must list the candidates in the same order for interval i to match candidate i.
        foreach (ICanBaited baited in probabilities.Keys)
        {
            // Each candidate's weight is normalized into a running sum. Example: weights 1 and 3
            // give intervals 0, 0.25 and 1.0, and then the closing 1.
            float percent = probabilities[baited] / totalProbability;
            debugOdds.Add(baited, Tuple.Create(baited.GetGrade(), baited.GetUID(), "P" + percent.ToString("0.00")));
            sumProbability += percent;

            intervals.Add(sumProbability);
            
        }
        // A closing 1f is added so rounding in the running sum cannot leave a value just below 1
        // unmatched; the extra slot goes to the last candidate.
        intervals.Add(1f);


        for (int i = 0; i < intervals.Count - 1; i++)
        {
            _.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@"+i+"intervals:"+intervals[i]);
        }
        // Example with those intervals: a value of 0.6 falls in [0.25, 1.0), so the second
        // candidate is picked.
        float range = UnityEngine.Random.value;
        _.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@v:"+range);

        ICanBaited baitedThing = canBaiteds[0];
        for (int i = 0; i < intervals.Count - 1; i++)
        {

            if (range >= intervals[i] && range < intervals[i + 1])
            {
                // Mathf.Min keeps the index inside canBaiteds for the closing interval.
                return canBaiteds[Mathf.Min(i, canBaiteds.Count - 1)];
            }
        }
        return baitedThing;
    }

    /// <summary>
    /// Map ft to meter.
    /// </summary>
    public static float MapFtToM(float ft)
    {
        // Reads the player's current line, not the cast snapshot. Example: a line Distance of 100
        // maps 50 to 24.
        float rate = ft / Player.CurrentPlayer().GetCurrent<Line>().GetAttritorType<LineType>().Distance;
        return rate * MLimit;
    }

    /// <summary>
    /// Inverse of MapFtToM. Example: with a line Distance of 100, 24 maps back to 50.
    /// </summary>
    public static float MapMToFt(float m)
    {
        return m / MLimit * Player.CurrentPlayer().GetCurrent<Line>().GetAttritorType<LineType>().Distance;
    }
}
