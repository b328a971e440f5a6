/*
 * Drives the fishing screen's UI from the fishing state machine. init subscribes one handler per
 * FishingState on FishingStater's subject; each handler calls a UIOn* method that first resets
 * widgets through UICommonState and then shows that state's own set. Coroutines started on
 * FishingUIController poll FishingData every 0.1 s to update the distance, strength and tension
 * bars, and each one stops when the state leaves. Reel-rush charge is counted in reelRushNum by
 * onReeling and spent by the ReelRush button. In mission mode, a one-second timer kept in
 * cancelMission counts down mission time and ends the mission as won or failed.
 */
using System;
using System.Collections;
using DalteRex;
using UniRx;
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class FishingUIHolder : BaseUIHolder
{
	/// <summary>
	/// Reel-rush charges earned while a fish is on, from 0 to 3; each charge lights one reel icon.
	/// It is reset to 0 when the button is pressed, on IDLE and on any failed or landed catch.
	/// </summary>
	int reelRushNum = 0;
	
	private bool isMission = false;
	public bool IsMission {  get { return this.isMission; } }
	private Mission mission;
	/// <summary>
	/// Catches of the mission's target fish in this run; compared with mission.FishNum to decide
	/// completion.
	/// </summary>
	private int fishNum;
	/// <summary>
	/// Subscription of the mission countdown; handleMission starts a timer only while this is null.
	/// </summary>
	private IDisposable cancelMission = null;

	[Binding]
	public GameObject Box;
	
	[Binding]
	public GameObject TackleBg;
	
	[Binding]
	public GameObject AquariumBg;
	
	[Binding]
	public GameObject AquariumIcon;
	
	[Binding]
	public GameObject Distance;
	
	[Binding]
	public UILabel DistanceText;
	
	[Binding]
	public GameObject Missed;
	
	[Binding]
	public GameObject Pause;
	
	[Binding]
	public GameObject ReelBg;
	
	[Binding]
	public GameObject ReelHandle;
	
	[Binding]
	public GameObject ReelDisplay;
	
	[Binding]
	public GameObject CastProgress;
	
	[Binding]
	public GameObject CastProgressBg;
	
	[Binding]
	public GameObject CastButton;
	
	[Binding]
	public GameObject Bite;
	
	[Binding]
	public GameObject ReelIcon1;

	[Binding]
	public GameObject ReelIcon2;

	[Binding]
	public GameObject ReelIcon3;
	
	[Binding]
	public GameObject ReelRush;

	[Binding]
	public GameObject ReelRushButton;
	
	[Binding]
	public GameObject LineBreak;

	[Binding]
	public GameObject IconBackground;
	
	[Binding]
	public GameObject LineHighFlag;

	[Binding]
	public GameObject LineLowFlag;

	[Binding]
	public GameObject StrengthDark;

	[Binding]
	public GameObject StrengthProgress;

	[Binding]
	public GameObject FishProgressBg;

	[Binding]
	public GameObject TensionProgress;
	
	[Binding]
	public GameObject TensionDark;
	
	[Binding]
	public GameObject LineProgressBg;

	[Binding(Name = "Time")]
	public GameObject Time_;
		
	[Binding]
	public GameObject TimeText;
		
	[Binding]
	public GameObject MissionBg;

	[Binding]
	public GameObject MissionIcon;

	[Binding]
	public GameObject MissionNum;

	[Binding]
	public GameObject BottomRed;
	
	[Binding]
	public GameObject LeftRed;
	
	[Binding]
	public GameObject RightRed;
	
	[Binding]
	public GameObject TopRed;

	[Binding]
	public GameObject CastGood;
	
	[Binding]
	public GameObject CastGreat;
	
	[Binding]
	public GameObject CastText;
	
	[Binding]
	public GameObject CastIcon;
	
	[Binding]
	public GameObject CastGrade;

	[Binding]
	public GameObject CastGoodFlag;

	[Binding]
	public GameObject CastGreatFlag;

	[Binding]
	public GameObject BlueBg;

	[Binding]
	public GameObject LightLine;

	[Binding]
	public GameObject DebugText;

	public override void OnCreate()
	{
		// Opens the tackle dialog and freezes game time; OnOpen and OnResume set timeScale back to
		// 1.
		Box.OnClick(go => {
			new Intent (App.TACKLE_URI).CloseAll ().DialogTween ().PutData ("type", "fishingTackle").Go ();
			Time.timeScale = 0;
			SoundManager.Instance.PlayButton ();
		});

		AquariumIcon.OnClick(go => {
			new Intent (App.AQUARIUM_URI).CloseAll ().DialogTween().Go();
			
			SoundManager.Instance.PlayButton ();
		});
		
		// Pause also zeroes timeScale so the fishing simulation stops behind the dialog.
		Pause.OnClick(go => {
			new Intent(App.PAUSED_URI).CloseAll().DialogTween().Go();
			
			Time.timeScale = 0;
			
			SoundManager.Instance.PlayButton();
		});
		
		// Spends the three stored charges: it reports the count with both flags false, clears the
		// counter and icons, and locks input for the rush duration.
		ReelRushButton.OnClick(go => {
			FishingUIController.Instance.ReelRushSubject.OnNext(new ReelRushEvent(reelRushNum, true, false));
			reelRushNum = 0;
			
			this.ReelIcon1.UISprite ().spriteName = "Fishing_reelIcon_dark";
			this.ReelIcon2.UISprite ().spriteName = "Fishing_reelIcon_dark";
			this.ReelIcon3.UISprite ().spriteName = "Fishing_reelIcon_dark";
			
			ReelRushButton.Hide ();
			
			SoundManager.Instance.PlayReelRush(true);
			
			ReelRush.Show();
				
			Pause.Hide();
			
			ShakeCamera.Shake();
			
			InputManager.Instance.Enable(false);
			
			LineController.Instance.PlayShine();

			// Rush lasts T_ReelRush seconds, or 60 in the tutorial; when it ends, input and the
			// pause button come back, and the event is sent again with its last flag true to mark
			// the end.
			Observable.Timer(TimeSpan.FromSeconds((TutorialUIHolder.IsTutorial ? 60 : GlobalConfig.Data().T_ReelRush))).ObserveOnSceneThread().Subscribe(x => {
					ReelRush.Hide ();		
					
					// Pause returns only if the fish is still on; otherwise the state's own UI has
					// already set it.
					if(FishingStater.Instance.IsFishingState(FishingState.BAITED)) {
						Pause.Show();
					}
					
					InputManager.Instance.Enable(true);
					
					SoundManager.Instance.PlayReelRush(false);
					
					LineController.Instance.StopShine();			
					
					FishingUIController.Instance.ReelRushSubject.OnNext(new ReelRushEvent(reelRushNum, true, true));				
			});
		});

		MissionBg.OnClick (go => {
			new Intent (App.MISSION_DETAIL_URI).PutData ("mission", this.mission).CloseAll ().DialogTween ().Go ();
			SoundManager.Instance.PlayButton();
		});
		cancelMission = null;
	}
		
	/// <summary>
	/// Sets all four red edge overlays to one alpha, capped at 0.6; for example, an input of 0.8
	/// shows as 0.6.
	/// </summary>
	private void handleRedWarning(float alpha) {
		if (alpha > 0.6f) {
			alpha = 0.6f;
		}
		TopRed.GetComponent<UISprite> ().alpha = alpha;
		BottomRed.GetComponent<UISprite> ().alpha = alpha;
		LeftRed.GetComponent<UISprite> ().alpha = alpha;
		RightRed.GetComponent<UISprite> ().alpha = alpha;
	}
	/// <summary>
	/// Re-reads tackle into the four controllers and redraws the mission counter, e.g. "2/5" after
	/// two target fish of five.
	/// </summary>
	public void Refresh()
	{
		ReelController.Instance.Refresh();
		RodController.Instance.Refresh();
		BaitLureController.Instance.Refresh();
		FloatController.Instance.Refresh();

		if (isMission) {
			MissionNum.UILabel ().text = fishNum.ToString () + "/" + mission.FishNum;
		}

		// Makes the shop and tackle box return to the fishing screen when they close.
		ShopUIHolder.Close_Uri = TackleBoxUIHolder.Close_Uri = App.FISHING_URI;
	}

	/// <summary>
	/// While the bait is in flight, converts the top bait object's z position with MapMToFt and
	/// shows it. The distance widget appears the first time the value is positive.
	/// </summary>
	private IEnumerator handleUIRefreshWhenFlying() {
		while (FishingStater.Instance.IsFishingState(FishingState.FLYING)) {
			float z = FishingProcessController.MapMToFt(BaitLureController.Instance.GetTop().transform.position.z);
			if(!Distance.active && z > 0) { 
				EnableDistance(true);
			}
			@_.Log("v:" + z);
			DistanceText.text = z.ToString("f1") + "f";
			yield return new WaitForSeconds(0.1f);
		}
	}

	/// <summary>
	/// Keeps the distance label in step with FishingData.Distance for as long as the line is out,
	/// whether waiting or hooked.
	/// </summary>
	private IEnumerator handleUIRefreshWhenWaitingAndBaited() {
		while (FishingStater.Instance.IsFishingState(FishingState.WAITING) || FishingStater.Instance.IsFishingState(FishingState.BAITED)) {
			DistanceText.text = FishingData.Distance.ToString ("f1") + "f";
			yield return new WaitForSeconds(0.1f);
		}
	}

	/// <summary>
	/// Flashes the bite banner for 0.7 s in place of the pause button and shakes the camera. It
	/// then polls the fish strength and line tension every 0.1 s while the fish stays on.
	/// </summary>
	private IEnumerator handleUIRefreshWhenBaited() {
		this.Bite.Show ();
		this.Pause.Hide ();
		Observable.Timer (TimeSpan.FromSeconds (0.7f)).ObserveOnSceneThread ().Subscribe (y => {
			this.Bite.Hide ();
			this.Pause.Show ();
		});
		ShakeCamera.SetFastBack();
		ShakeCamera.Shake();
		
		while (FishingStater.Instance.IsFishingState(FishingState.BAITED)) {
			StrengthProgress.GetComponent<UISprite> ().fillAmount = FishingData.FishStrengthRate;
			
			TensionProgress.GetComponent<UISprite> ().fillAmount = FishingData.LineTensionRate;
			UILineTensionPlay tensionPlay = LineProgressBg.GetComponent<UILineTensionPlay>();
			// Tension under 0.5 only manages the low-tension warning, and tension from 0.5 up only
			// manages the high one. The RunningShake check keeps the warning from restarting on
			// every tick.
			if(FishingData.LineTensionRate < 0.5) {
				if(FishingData.LineTensionRate < GlobalConfig.Data().MinTensionBar && !tensionPlay.RunningShake()) {
					SoundManager.Instance.PlayWarning();
					LineLowFlag.Show();
					tensionPlay.PlayShake();
				} else if (FishingData.LineTensionRate > GlobalConfig.Data().MinTensionBar && tensionPlay.RunningShake()) {
					tensionPlay.Finish();
					LineLowFlag.Hide();
				}
				
			} else if(FishingData.LineTensionRate > GlobalConfig.Data().HighTensionbar && !tensionPlay.RunningShake()) {
				SoundManager.Instance.PlayWarning();
				LineHighFlag.Show();
				tensionPlay.PlayShake();
			} else if (FishingData.LineTensionRate < GlobalConfig.Data().HighTensionbar && tensionPlay.RunningShake()) {
				tensionPlay.Finish();
				LineHighFlag.Hide();
			}


			// Between the red and high bars, the alpha ramps as (rate-0.5)*3.33; for example, 0.65
			// gives about 0.5. Above the high bar it is pinned to the cap, and below the red bar
			// it is cleared.
			if(FishingData.LineTensionRate > GlobalConfig.Data().RedTensionbar&&FishingData.LineTensionRate < GlobalConfig.Data().HighTensionbar) {
					handleRedWarning((FishingData.LineTensionRate-0.5f) * 3.33f);
			} else if(FishingData.LineTensionRate > GlobalConfig.Data().HighTensionbar) {
					handleRedWarning(0.8f);
			} else {
					handleRedWarning(0);
			}
			yield return new WaitForSeconds(0.1f);
		}
	}

	/// <summary>
	/// Guards init so state subscriptions are made once per scene; the scene-destroy handler clears
	/// it.
	/// </summary>
	private bool inited = false;
	private void init() {
		if (inited) {
			return;
		}
		inited = true;
		ReelController.Instance.Init (ReelBg, ReelHandle, ReelDisplay);

		CastController.Instance.Init(CastProgress, CastProgressBg, CastButton);
	
		// Returning to IDLE stops the bar animations, restarts ambient loops, clears the reel-rush
		// charge and icons, and lays out the idle UI.
		FishingStater.Instance.FishingStateSubject.Where(x =>  x == FishingState.IDLE).ObserveOnSceneThread().Subscribe(x => {
			FishProgressBg.GetComponent<UIFishStrengthPlay>().Finish();
			LineProgressBg.GetComponent<UILineTensionPlay>().Finish();
			handleAudios(true);
			SoundManager.Instance.PlayReelRush(false);
			reelRushNum = 0;
			UIOnIdle ();
			BuyManager.Insert(this.gameObject);
			this.ReelIcon1.UISprite ().spriteName = "Fishing_reelIcon_dark";
			this.ReelIcon2.UISprite ().spriteName = "Fishing_reelIcon_dark";
			this.ReelIcon3.UISprite ().spriteName = "Fishing_reelIcon_dark";
		});

		FishingStater.Instance.FishingStateSubject.Where(x =>  x == FishingState.WAVING_ROD).ObserveOnSceneThread().Subscribe(x => {
		  	UIOnWavingRod();
		});
		
		FishingStater.Instance.FishingStateSubject.Where(x =>  x == FishingState.FLYING).ObserveOnSceneThread().Subscribe(x => {
			// BuyManager is inserted on IDLE and released here, so it is only active between
			// casts.
			BuyManager.Release();

			UIOnFlying();
			FishingUIController.Instance.StartCoroutine (handleUIRefreshWhenFlying());
		});
		
		FishingStater.Instance.FishingStateSubject.Where(x =>  x == FishingState.WAITING).ObserveOnSceneThread().Subscribe(x => {			
			// UIOnWaitting must run before HandleCast: UICommonState hides the cast grade, and
			// HandleCast then shows it for the landed cast.
			UIOnWaitting();
			HandleCast();
			FishingUIController.Instance.StartCoroutine (handleUIRefreshWhenWaitingAndBaited());
		});
		
		FishingStater.Instance.FishingStateSubject.Where(x =>  x == FishingState.BAITED).ObserveOnSceneThread().Subscribe(x => {
			UIOnBaited();

			FishProgressBg.GetComponent<UIFishStrengthPlay>().Play(false);
			LineProgressBg.GetComponent<UILineTensionPlay>().Play(false);
			FishingUIController.Instance.StartCoroutine (handleUIRefreshWhenBaited());
			
			SoundManager.Instance.PlayActionMusic(true); 
		});

		// Shared teardown for any ended catch; the outcome-specific handlers below also run for
		// the same state.
		FishingStater.Instance.FishingStateSubject.Where(x =>  x == FishingState.LINE_BREAK || x == FishingState.MISSED || x == FishingState.FISH_OUT_WATER).ObserveOnSceneThread().Subscribe(x => {
			SoundManager.Instance.StopFxLoop();
			SoundManager.Instance.PlayActionMusic(false);
			SoundManager.Instance.PlayReelRush(false);
			LineController.Instance.StopShine();
			handleAudios(false);
			reelRushNum = 0;
		});

		FishingStater.Instance.FishingStateSubject.Where(x =>  x == FishingState.FISH_OUT_WATER).ObserveOnSceneThread().Subscribe(x => {
			UIOnFishOutWater();
			
			// Records a landed fish with place UID, mode, the baited thing's type name and UID.
			DataTrack.FishingCatched(Player.CurrentPlayer().GetCurrentPlace().UID, this.isMission ? "Mission" : "FreeFishing", FishingData.BaitedThing.GetType().Name, FishingData.BaitedThing.GetUID());
		});


		FishingStater.Instance.FishingStateSubject.Where(x =>  x == FishingState.LINE_BREAK).ObserveOnSceneThread().Subscribe(x => {
			// Order matters here: UIOnLineBreak hides LineBreak through UICommonState, and
			// HandleLineBreak then shows it for one second before going to IDLE.
			UIOnLineBreak();
			HandleLineBreak();			
			DataTrack.FishingFailed(Player.CurrentPlayer().GetCurrentPlace().UID, this.isMission ? "Mission" : "FreeFishing", FishingState.LINE_BREAK.ToString() , FishingData.BaitedThing.GetUID());
		});
		
		FishingStater.Instance.FishingStateSubject.Where(x =>  x == FishingState.MISSED).ObserveOnSceneThread().Subscribe(x => {
			// Same order as for line break: UIOnMissed resets the widgets, and HandleMissed then
			// shows the Missed banner.
			UIOnMissed();
			HandleMissed();
			DataTrack.FishingFailed(Player.CurrentPlayer().GetCurrentPlace().UID, this.isMission ? "Mission" : "FreeFishing", FishingState.MISSED.ToString(), FishingData.BaitedThing.GetUID());
		});

		FishingStater.Instance.FishingStateSubject.Where(x =>  x == FishingState.CATCH).ObserveOnSceneThread().Subscribe(x => {
			// Only the mission's target fish counts; progress is saved on each counted catch.
			if (isMission) {
				if(mission.TargetFish == FishingData.BaitedThing.GetUID ()) {
					fishNum ++;
					mission.BaitedFishNum = fishNum;
					mission.Save();
				}
			}
		});
		
		// On scene teardown, clears init and mission mode so the next open starts fresh; audio
		// errors are only logged.
		SceneThreadDispatcher.OnSceneDestroyObservable().Subscribe(e => {
			inited = false;
			isMission = false;
			try {
				handleAudios(false);
				SoundManager.Instance.PlayActionMusic(false);
			} catch (Exception ex) {
				@_.Log(ex);
			}
		});	
		
		ReelController.Instance.OnReeling += onReeling;
			
		// Set to IDLE only after every subscription exists, so the IDLE handler receives it.
		FishingStater.Instance.EnableStateSwitch();
		FishingStater.Instance.SetState(FishingState.IDLE);
		
		this.fishNum = 0;
	}

	/// <summary>
	/// Runs on first open and again when returning from dialogs. It restores time, sets up once,
	/// starts the mission timer if needed, and redraws the UI for whatever state the machine is
	/// already in.
	/// </summary>
	public override void OnOpen(Intent intent)
	{	
		FishingSpotUIHolder.To_Latest_Scene = true;
		
		DebugText.SetActiveRecursively (GlobalConfig.Data().OpenDebug);
			
		Time.timeScale = 1;	
		// Once mission mode is on, later intents cannot turn it off; only scene destroy clears it.
		if(!isMission) {
			isMission = (bool)intent.GetData ("isMission", false);
		}
		init ();
		handleMission (intent);
			
		Refresh ();
		
		InputManager.Instance.Enable (true);

		if (TutorialUIHolder.IsTutorial_Fishing || TutorialUIHolder.IsTutorial_Equipment) {
			new Intent (App.TUTORIAL_URI).DisableAll (false).NoTween ().NoRecord ().Go();
		}
		
		if(FishingStater.Instance.IsFishingState (FishingState.IDLE)) {
			UIOnIdle ();
			BuyManager.Insert(this.gameObject);
		} else if(FishingStater.Instance.IsFishingState (FishingState.WAVING_ROD)) {
			UIOnWavingRod();
		} else if(FishingStater.Instance.IsFishingState (FishingState.FLYING)) {
			UIOnFlying();
		} else if(FishingStater.Instance.IsFishingState (FishingState.WAITING)) {
			UIOnWaitting();
		} else if(FishingStater.Instance.IsFishingState (FishingState.BAITED)) {
			UIOnBaited();
		}
		
		SoundManager.Instance.ResumeLoop();
	}

	private int missionTimeSecondCount = 0;
	private int timeLeft = 0;
	/// <summary>
	/// Publishes mission mode to FishingData and, on the first mission open, takes the mission from
	/// the intent and starts a one-second countdown.
	/// </summary>
	private void handleMission(Intent intent) {
		FishingData.IsMission = isMission;
		FishingData.CurrentMission = mission;

		if (isMission && cancelMission == null) {
			mission = intent.GetData("mission") as Mission;	
			FishingData.IsMission = true;
			FishingData.CurrentMission = mission;
			missionTimeSecondCount = 0;
			cancelMission = Observable.Interval (TimeSpan.FromSeconds (1), Scheduler.SceneThread).Subscribe (i => {
				// Seconds are counted only while the screen is active and no fish is being landed,
				// shown or caught, but the label still refreshes every tick.
				if (gameObject && gameObject.active && !FishingStater.Instance.IsFishingState ( FishingState.FISH_OUT_WATER ) && !FishingStater.Instance.IsFishingState (FishingState.SHOW_FISH) && !FishingStater.Instance.IsFishingState (FishingState.CATCH)) {
					missionTimeSecondCount ++;
				}
				// For example, Time 2.5 minutes gives 150 s; after 75 counted seconds, timeLeft is
				// 75, shown as "01:15".
				timeLeft = (int)(mission.Time * 60) - missionTimeSecondCount;
				long minute = timeLeft / 60;
				long second = timeLeft % 60;
				string minuteStr = minute.ToString();
				string secondStr = second.ToString();
				if(minute < 10) {
					minuteStr = "0" + minuteStr;
				}
				if(second < 10) {
					secondStr = "0" + secondStr;
				}
				this.TimeText.UILabel().text = minuteStr + ":" + secondStr;

				// Ends when time runs out or the target count is reached. Short of the target, it
				// forces IDLE, blocks further state changes and opens the failed dialog three
				// frames later.
				if (timeLeft <= 0 || fishNum >= mission.FishNum) {
					if(fishNum < mission.FishNum) {
						FishingStater.Instance.SetState(FishingState.IDLE);
						FishingStater.Instance.DisableStateSwitch();
						Observable.Return(0).DelayFrame(3).ObserveOnMainThread().Subscribe(e => {
							DalteRex.Intent.Create(App.MISSION_FAILED_URI).PutData("mission", mission).CloseAll().DialogTween().Go();
						});
					} else {
						// A win scores 50 points per second left; for example, 75 s left gives
						// 3750.
						mission.Scores = 50 * timeLeft;
						mission.CheckStar();
						mission.Save();
					}	
					cancelMission.Dispose();
				}
	        });
		}

	}

	/// <summary>
	/// Each reel rotation flagged by the reel controller adds one charge while a fish is on, up to
	/// 3, unless the tutorial forbids rush. Each new charge is broadcast with both flags false.
	/// </summary>
	private void onReeling(ReelEvent x) {
		ShakeCamera.SetFastBack();
		@_.Log("onReeling****************************************************************x.IsRotation_T_ReelRush:" + x.IsRotation_T_ReelRush);
		@_.Log("onReeling****************************************************************reelRushNum:" + reelRushNum);
		@_.Log("onReeling****************************************************************TutorialUIHolder.NoRush:" + TutorialUIHolder.NoRush);
		if (x.IsRotation_T_ReelRush && reelRushNum < 3 && FishingStater.Instance.IsFishingState(FishingState.BAITED)) {
			
			if(TutorialUIHolder.NoRush) {
				return;
			}
			reelRushNum++;
			
			FishingUIController.Instance.ReelRushSubject.OnNext(new ReelRushEvent(reelRushNum, false, false));
			
			if(reelRushNum == 1) {					
				this.ReelIcon1.UISprite ().spriteName = "Fishing_reelIcon";
				SoundManager.Instance.PlayReelEnergy();
			} else if(reelRushNum == 2) {
				this.ReelIcon2.UISprite ().spriteName = "Fishing_reelIcon";
				SoundManager.Instance.PlayReelEnergy();
			} else if(reelRushNum == 3) {
				this.ReelIcon3.UISprite ().spriteName = "Fishing_reelIcon";
				SoundManager.Instance.PlayReelEnergy();
				this.ReelRushButton.Show ();
				
				this.Pause.Hide();

				ReelRushButton.GetComponent<UIRushButtonPlay>().Play(false);
				
				SoundManager.Instance.PlayReelRushFull();
			}
		}
	}

	/// <summary>
	/// Toggles both looping and random ambient sounds of the current place together.
	/// </summary>
	private void handleAudios(bool enable) {
		SoundManager.Instance.PlaySoundLoopCurrentPlace(enable);
		SoundManager.Instance.PlayPlaySoundRandomLoopCurrentPlace (enable);
	}
	
	/// <summary>
	/// Pauses loops, hides both controllers, blocks input and releases BuyManager while another
	/// screen is on top.
	/// </summary>
	public override void OnClose()
	{
		SoundManager.Instance.PauseLoop();

		CastController.Instance.Hide();
		ReelController.Instance.Hide();
			
		InputManager.Instance.Enable(false);

		BuyManager.Release ();
	}
		
	public override void OnPause()
	{
		InputManager.Instance.Enable(false);
	}
	
	public override void OnResume()
	{
		Refresh();
	
		Time.timeScale = 1;

		InputManager.Instance.Enable(true);
	}

	/// <summary>
	/// Opens the completion dialog, passing the remaining seconds, once the mission's fish count is
	/// exactly met.
	/// </summary>
	public void OnFishInfoClose() {
		if (isMission && fishNum == mission.FishNum) {
			DalteRex.Intent.Create(App.MISSION_COMPLETED).PutData("mission", mission).PutData("timeLeft", timeLeft).CloseAll().DialogTween().Go();
		}


	}
	
	public void EnableDistance(bool enable) {
		Distance.SetActiveRecursively(enable);
		
		DistanceText.gameObject.SetActiveRecursively(enable);
	}
	
	/// <summary>
	/// Shows the cast grade and weight bonus for one second; e.g. a WeightIncGreat of 0.2 shows
	/// "Fish Weight: + 20%". The CastCreat threshold is checked first; a rate passing neither
	/// threshold shows nothing.
	/// </summary>
	public void HandleCast() {
		EnableCastMsgRelated(false);
		if(FishingData.CastRate > GlobalConfig.Data().CastCreat) {
			CastGrade.Show ();
			CastGood.Hide ();
			CastText.UILabel().text = "Fish Weight: + " + GlobalConfig.Data().WeightIncGreat * 100f + "%";
			Observable.Timer(TimeSpan.FromSeconds(1)).ObserveOnSceneThread().Subscribe(y => {
				EnableCastMsgRelated(false);
			});
		} else if(FishingData.CastRate > GlobalConfig.Data().CastGood) {
			CastGrade.Show ();
			CastGreat.Hide ();
			CastText.UILabel().text = "Fish Weight: + " + GlobalConfig.Data().WeightIncGood * 100f + "%";
			
			Observable.Timer(TimeSpan.FromSeconds(1)).ObserveOnSceneThread().Subscribe(y => {
				EnableCastMsgRelated(false);
			});
		}
	}
	
	/// <summary>
	/// Plays the break effect for one second, then returns the state machine to IDLE.
	/// </summary>
	public void HandleLineBreak() {
		SoundManager.Instance.PlayLineBreak();
		
		ShakeCamera.Shake();
		
		LineBreak.Show();
				
		Pause.Hide();	
			
		Observable.Timer(TimeSpan.FromSeconds(1.0f)).ObserveOnSceneThread().Subscribe(z => {
			LineBreak.Hide();
			
			Pause.Show();	
			
			FishingStater.Instance.SetState(FishingState.IDLE);
		});
		
	}
	
	/// <summary>
	/// Shows the miss banner for one second, then returns to IDLE.
	/// </summary>
	public void HandleMissed() {
		SoundManager.Instance.PlayFailed();

		Missed.Show();

		ShakeCamera.Shake();
		
		Pause.Hide();
		
		Observable.Timer(TimeSpan.FromSeconds(1.0f)).ObserveOnSceneThread().Subscribe(y => {
			Missed.Hide();
			
			Pause.Show();

			FishingStater.Instance.SetState(FishingState.IDLE);
		});	
	}
	
	public void EnableCastMsgRelated(bool enable) {
		CastGrade.SetActiveRecursively(enable);
	}
	
	public void EnableStrength(bool enable) {
		FishProgressBg.SetActiveRecursively(enable);
	}
	public void EnableTensiton(bool enable) {
		LineProgressBg.SetActiveRecursively(enable);
	}
	
	/// <summary>
	/// Baseline shared by every UIOn* layout: it hides all bite, rush, bar and cast widgets, shows
	/// the menu buttons and pause, and shows the mission widgets only in mission mode.
	/// </summary>
	private void UICommonState() {
		LineHighFlag.Hide();

		LineLowFlag.Hide();
		
		Missed.Hide();
	
		Bite.Hide();
		
		LineBreak.Hide();
		
		ReelIcon1.Hide();

		ReelIcon2.Hide();

		ReelIcon3.Hide();
		
		ReelRush.Hide();
		
		ReelRushButton.Hide();
		
		IconBackground.Hide();
		
		EnableStrength(false);
		
		EnableTensiton(false);
		
		EnableDistance(false);
		
		EnableCastMsgRelated (false);

		// Truth checks skip widgets that Unity reports as destroyed.
		if(Box) {
			Box.Show();
		}
		
		if(AquariumIcon) {
			AquariumIcon.Show ();
		}
		
		if(AquariumBg) {
			AquariumBg.Show ();
		}
		
		if(TackleBg) {
			TackleBg.Show ();
		}

		Pause.Show();
			
		if (isMission) {
			Time_.Show();
			
			TimeText.Show();
			
			MissionBg.Show ();

			MissionIcon.Show ();
			
			MissionNum.Show ();
		} else {
			if(MissionBg) {
				Time_.Hide ();
			}
		
			if(MissionBg) {
				TimeText.Hide ();
			}
		
			if(MissionBg) {
				MissionBg.Hide ();
			}
				
			if(MissionBg) {
				MissionIcon.Hide ();
			}
			
			if(MissionBg) {
				MissionNum.Hide ();
			}
		}
	}
	
	/// <summary>
	/// Idle shows the cast controller so the player can start a cast.
	/// </summary>
	private void UIOnIdle() {
		UICommonState();
		handleRedWarning(0);

		ReelController.Instance.Hide();

		CastController.Instance.Show ();        
	}
	
	/// <summary>
	/// While the rod is swung, every button, the mission widgets and both controllers are hidden.
	/// </summary>
	private void UIOnWavingRod() {			
		UICommonState();
		handleRedWarning(0);
		Pause.Hide();
		if (isMission) {
			MissionBg.Hide ();
			MissionIcon.Hide ();
			MissionNum.Hide ();
		}
		
		if (isMission) {
			Time_.Hide ();			
			TimeText.Hide ();
		}

		ReelController.Instance.Hide();

		CastController.Instance.Hide ();
	}

	/// <summary>
	/// During flight, menus, mission widgets and both controllers stay hidden; the distance appears
	/// later from the flying coroutine.
	/// </summary>
	private void UIOnFlying() {
		UICommonState();
		
		Pause.Hide();
		
		if(Box) {
			Box.Hide();
		}
		
		if(AquariumIcon) {
			AquariumIcon.Hide ();
		}
		
		if(AquariumBg) {
			AquariumBg.Hide ();
		}
		
		if(TackleBg) {
			TackleBg.Hide ();
		}
		
		if (isMission) {
			MissionBg.Hide ();	
		
			MissionIcon.Hide ();
			
			MissionNum.Hide ();
		}
		
		if (isMission) {
			Time_.Hide ();
			
			TimeText.Hide ();
		}
		handleRedWarning(0);
		ReelController.Instance.Hide();
        CastController.Instance.Hide ();
	}
	
	/// <summary>
	/// Waiting shows the distance and the reel controller in place of the cast controller and keeps
	/// pause, but hides the menu and the mission counter.
	/// </summary>
	private void UIOnWaitting() {
		UICommonState ();
		
		EnableDistance(true);
				
		if(Box) {
			Box.Hide ();
		}
		
		if(AquariumIcon) {
			AquariumIcon.Hide ();
		}
		
		if(AquariumBg) {
			AquariumBg.Hide ();
		}
		
		if(TackleBg) {
			TackleBg.Hide ();
		}
		
		if (Pause) {
			Pause.Show ();
		}
		
		if (isMission) {
			MissionBg.Hide ();	
		
			MissionIcon.Hide ();
			
			MissionNum.Hide ();
		}
		
		handleRedWarning(0);
		CastController.Instance.Hide();
		
		ReelController.Instance.Show();
	}
	
	/// <summary>
	/// Hooked layout adds the strength and tension bars, the three reel-rush icons and their
	/// background to the waiting layout.
	/// </summary>
	private void UIOnBaited() {				
		UICommonState();

		EnableDistance(true);
				
		EnableStrength(true);
		
		EnableTensiton(true);	
	
		if(Box) {
			Box.Hide ();
		}
		
		if(AquariumIcon) {
			AquariumIcon.Hide ();
		}
		
		if(AquariumBg) {
			AquariumBg.Hide ();
		}
		
		if(TackleBg) {
			TackleBg.Hide ();
		}
		
		Pause.Show ();
		
		if (isMission) {
			MissionBg.Hide ();	
		
			MissionIcon.Hide ();
			
			MissionNum.Hide ();
		}
		
		ReelIcon1.Show ();

		ReelIcon2.Show ();

		ReelIcon3.Show ();
		
		IconBackground.Show ();
		
		CastController.Instance.Hide();
		
		ReelController.Instance.Show();
	}
	
	/// <summary>
	/// Landing hides everything, including the reel parts directly, leaving the screen clear for
	/// the fish.
	/// </summary>
	private void UIOnFishOutWater() {
		UICommonState();		
		
		handleRedWarning(0);
		
		ReelBg.Hide();
		
		ReelHandle.Hide();
		
		EnableStrength(false);
		EnableTensiton(false);
		
		EnableDistance(false);
		
		IconBackground.Hide();
		
		ReelIcon1.Hide ();

		ReelIcon2.Hide ();

		ReelIcon3.Hide ();
		
		ReelRushButton.Hide ();
		
		ReelRush.Hide ();
				
		Pause.Hide();
		
		if(Box) {
			Box.Hide();
		}
		
		if(AquariumIcon) {
			AquariumIcon.Hide ();
		}
		
		if(AquariumBg) {
			AquariumBg.Hide ();
		}
		
		if(TackleBg) {
			TackleBg.Hide ();
		}
		
		handleRedWarning(0);

		if (isMission) {
			MissionBg.Hide ();
				
			MissionIcon.Hide ();
			
			MissionNum.Hide ();
		}
		
		if (isMission) {
			Time_.Hide ();
				
			TimeText.Hide ();
		}
		
		CastController.Instance.Hide();
		
		ReelController.Instance.Hide();
	}
	

	
	/// <summary>
	/// The Missed banner is hidden here and shown by HandleMissed, which runs right after.
	/// </summary>
	private void UIOnMissed() {
		UICommonState();	
		
		handleRedWarning(0);
		
		EnableStrength(false);
		
		EnableTensiton(false);
		
		EnableDistance(false);
		
		Missed.Hide();
		
		if(Box) {
			Box.Hide();
		}
		
		if(AquariumIcon) {
			AquariumIcon.Hide ();
		}
		
		if(AquariumBg) {
			AquariumBg.Hide ();
		}
		
		if(TackleBg) {
			TackleBg.Hide ();
		}
		
		if (isMission) {
			MissionBg.Hide ();
				
			MissionIcon.Hide ();
			
			MissionNum.Hide ();
		}
		
		if (isMission) {
			Time_.Hide ();
				
			TimeText.Hide ();
		}
		
		CastController.Instance.Hide();
		
		ReelController.Instance.Hide();
	}
	
	/// <summary>
	/// Same cleared layout as a miss; HandleLineBreak then adds the break banner.
	/// </summary>
	private void UIOnLineBreak() {
		UICommonState();	
		
		handleRedWarning(0);
		
		EnableStrength(false);
		
		EnableTensiton(false);
		
		EnableDistance(false);
		
		if(Box) {
			Box.Hide();
		}
		
		if(AquariumIcon) {
			AquariumIcon.Hide ();
		}
		
		if(AquariumBg) {
			AquariumBg.Hide ();
		}
		
		if(TackleBg) {
			TackleBg.Hide ();
		}
		
		if (isMission) {
			MissionBg.Hide ();
				
			MissionIcon.Hide ();
			
			MissionNum.Hide ();
		}
		
		if (isMission) {
			Time_.Hide ();
				
			TimeText.Hide ();
		}
		
		CastController.Instance.Hide();
		
		ReelController.Instance.Hide();
	}
}
