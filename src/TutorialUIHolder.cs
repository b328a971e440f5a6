/*
 * Runs a guided tutorial step by step across the menu, the fishing screen, the tackle box, the
 * shop and the tackle detail screens. CheckTutorial loads the persisted progress flags from
 * PlayerPrefs and chooses a starting stage. OnOpen then picks an entry step from the current scene
 * and Tutorial_State, and moves Tutorial_State forward on each open in the fishing scene. Each doN
 * step calls HideAll, sets contentId and the label text, shows its own overlay pieces, and wires a
 * click handler, Rx subscription or coroutine that leads to the next step. A target widget is
 * highlighted by raising its depth by 10 and placing the shared Mask just below it under the
 * target screen's object; the same widgets are lowered by 10 when the step ends.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using DalteRex;
using UnityEngine;
using UniRx;

public class TutorialUIHolder : BaseUIHolder {

	#region params
	
	/// <summary>
	/// Stage to resume at in the fishing scene. OnOpen reads it and moves it one stage forward per
	/// open. CheckTutorial resets it to Main or Fishing_FishingOnce.
	/// </summary>
	public static TutorialState Tutorial_State = TutorialState.Main;
	/// <summary>
	/// Persisted flag for the fishing part; CheckTutorial reads it with a default of 1, so it is
	/// true when no PlayerPrefs key has been written yet.
	/// </summary>
	public static bool IsTutorial_Fishing = false;
	/// <summary>
	/// Persisted flag for the equipment part, loaded and defaulted the same way as the fishing
	/// flag.
	/// </summary>
	public static bool IsTutorial_Equipment = false;
	/// <summary>
	/// Public gameplay switches that the steps toggle as the tutorial goes on. Within this class
	/// they are only written, apart from a log of NoRush.
	/// </summary>
	public static bool NoRush = false;
	public static bool NoCatch = false;
	public static bool IsNoRunAway = false;
	public static bool IsNoDownTension = false;
	public static bool IsNoTensionHigh = false;
	
	/// <summary>
	/// Each Binding Name has a numeric prefix equal to the content key of the doN step that shows
	/// the object. For example, "3Cast" is Cast3 and is shown by do3. Mask has no prefix because
	/// many steps share it.
	/// </summary>
	[Binding(Name = "Mask")]
	public GameObject Mask;
	[Binding(Name = "0Finger")]
	public GameObject Finger0;
	[Binding(Name = "0Menu")]
	public GameObject Menu0;
	[Binding(Name = "1Finger")]
	public GameObject Finger1;
	[Binding(Name = "1Mask")]
	public GameObject Mask1;
	[Binding(Name = "2Finger")]
	public GameObject Finger2;
	[Binding(Name = "2Mask")]
	public GameObject Mask2;
	[Binding(Name = "3Finger")]
	public GameObject Finger3;
	[Binding(Name = "3Cast")]
	public GameObject Cast3;
	[Binding(Name = "6Stop")]
	public GameObject Stop6;
	[Binding(Name = "13Mask")]
	public GameObject Mask13;
	[Binding(Name = "23Mask")]
	public GameObject Mask23;
	[Binding(Name = "26Mask")]
	public GameObject Mask26;
	[Binding(Name = "8Finger")]
	public GameObject Finger8;
	[Binding(Name = "9Finger")]
	public GameObject Finger9;
	[Binding(Name = "11Finger")]
	public GameObject Finger11;
	[Binding(Name = "12Finger")]
	public GameObject Finger12;
	[Binding(Name = "13Finger")]
	public GameObject Finger13;
	[Binding(Name = "14Finger")]
	public GameObject Finger14;
	[Binding(Name = "15Finger")]
	public GameObject Finger15;
	[Binding(Name = "16Finger")]
	public GameObject Finger16;
	[Binding(Name = "17Finger")]
	public GameObject Finger17;
	[Binding(Name = "18Finger")]
	public GameObject Finger18;
	[Binding(Name = "19Finger")]
	public GameObject Finger19;
	[Binding(Name = "20Finger")]
	public GameObject Finger20;
	[Binding(Name = "21Finger")]
	public GameObject Finger21;
	[Binding(Name = "22Finger")]
	public GameObject Finger22;
	[Binding(Name = "23Finger")]
	public GameObject Finger23;
	[Binding(Name = "24Finger")]
	public GameObject Finger24;
	[Binding(Name = "25Finger")]
	public GameObject Finger25;
	[Binding(Name = "26Finger")]
	public GameObject Finger26;
	[Binding(Name = "27Finger")]
	public GameObject Finger27;
	/// <summary>
	/// Shown while the player is expected to reel: in do5 and do7, after holding in their reel
	/// handlers, after do8's continue, and in do10.
	/// </summary>
	[Binding(Name = "Rotation")]
	public GameObject Rotation;
	[Binding(Name = "ContentBox")]
	public GameObject ContentBox;
	/// <summary>
	/// Continue button shared by many steps. Its onClick is assigned rather than added to, so only
	/// the handler from the most recent step runs. HideAll never hides it, so steps that don't want
	/// it must call Contine.Hide themselves.
	/// </summary>
	[Binding(Name = "Btn_Continue")]
	public GameObject Contine;
	[Binding(Name = "ContentText")]
	public GameObject ContentText;
	[Binding(Name = "2Place")]
	public GameObject Place2;
	[Binding(Name = "11FishInfo")]
	public GameObject FishInfo11;
	[Binding(Name = "9Fishing")]
	public GameObject Fishing9;
	[Binding(Name = "12Fishing")]
	public GameObject Fishing12;
	[Binding(Name = "20TackleBox")]
	public GameObject TackleBox20;
	[Binding(Name = "21TackleDetail")]
	public GameObject TackleDetail21;
	[Binding(Name = "22Shop")]
	public GameObject Shop22;
	[Binding(Name = "23ShopDetail")]
	public GameObject ShopDetail23;
	[Binding(Name = "24ShopDetail")]
	public GameObject ShopDetail24;
	[Binding(Name = "25TackleBox")]
	public GameObject TackleBox25;
	[Binding(Name = "26TackleDetail")]
	public GameObject TackleDetail26;
	[Binding(Name = "27TackleDetail")]
	public GameObject TackleDetail27;
	[Binding(Name = "27Close")]
	public GameObject Close27;
	
	#endregion
	
	#region config setting
	/// <summary>
	/// Text for each step, keyed by the same string a step puts in contentId. The 30 keys are "0"
	/// to "28" plus "6.1". getContent indexes the dictionary directly, so a contentId with no entry
	/// throws KeyNotFoundException.
	/// </summary>
	private static Dictionary<string, string> contents = new Dictionary<string, string> {
	{"0", ""},
	{"1", "Welcome to the world of Fishing Mania! This tutorial will help you get started! "},
	{"2", "Welcome to the world of Fishing Mania! Tap \"Go Fishing\" to continue."},
	{"3", "Tap the cast button to cast the line."},
	{"4", "Watch the float and wait patiently. "},
	{"5", "You have a bite! Reel in quickly! "},
	{"6", "Release the reel button to reduce the line tension."},
	{"6.1", ""},
	{"7", "The line tension is low. Reel in again!"},
	{"8", "Each 3 consec. spins activate a reel sign. 3 signs activate a Reel Rush skill !"},
	{"9", "Reel rush is activated! Tap it now! "},
	{"10", ""},
	{"11", "Release the fish for more XP, keep it for more coins. Let's keep it this time."},
	{"12", "Tackle box avaiable! Tap to check it!"},
	{"13", "Tackles are divided into 6 types: rod, reel, line, float, hook, bait/lure.  "},
	{"14", "Better rods inflict more damages to fishes. "},
	{"15", "Better reels increase your reeling efficiency. "},
	{"16", "Lines determine the max distance, and better lines increase your tension bar."},
	{"17", "With better float, you are more likely to find treasures. "},
	{"18", "Hooks affect the power of reel rush skill."},
	{"19", "With better baits & lures, more rare fishes can be caught. "},
	{"20", "Now tap Bait&Lure to check it."},
	{"21", "By now, you only have 1 bait. Switch to the shop to buy more. "},
	{"22", "Purchase the yellow worm."},
	{"23", ""},
	{"24", "Good! Now switch back to your tackle box. "},
	{"25", ""},
	{"26", "Equip the newly purchased bait."},
	{"27", "Great! Back to the game to go on fishing."},
	{"28", ""}};
	#endregion
	/// <summary>
	/// True while either part of the tutorial is still pending.
	/// </summary>
	public static bool IsTutorial
	{
		get { 
			return  IsTutorial_Fishing || IsTutorial_Equipment;
		}
	}
	
	/// <summary>
	/// Loads both parts' progress. The default of 1 means a fresh install starts both parts.
	/// NoRush, IsNoRunAway and NoCatch take the fishing flag's value. If both parts are pending,
	/// the state is Main. If only equipment is pending, the state is Fishing_FishingOnce, so the
	/// next fishing-scene OnOpen runs do12. If neither is pending, Tutorial_State keeps its current
	/// value.
	/// </summary>
	public static void CheckTutorial()
	{
		IsTutorial_Fishing = (PlayerPrefs.GetInt ("IsTutorial_Fishing", 1) == 1);
		IsTutorial_Equipment = (PlayerPrefs.GetInt ("IsTutorial_Equipment", 1) == 1);
		
		NoRush = IsNoRunAway = 
		NoCatch = IsTutorial_Fishing;
		
		if(IsTutorial_Fishing && IsTutorial_Equipment)
		{
			Tutorial_State = TutorialState.Main;
		}
		else if(!IsTutorial_Fishing && IsTutorial_Equipment)
		{
			Tutorial_State = TutorialState.Fishing_FishingOnce;
		}
	}

	

	/// <summary>
	/// Ends both parts; do11 calls it on the ultralow path and do28 calls it.
	/// </summary>
	public static void FinishTutorial ()
	{
		FinishTutoriaFishing ();
		FinishTutoriaEquipment ();
	}
	
	/// <summary>
	/// Clears the fishing restrictions and writes 0, so a later CheckTutorial reports this part as
	/// done.
	/// </summary>
	private static void FinishTutoriaFishing ()
	{
		NoRush = IsNoRunAway = 
		NoCatch = IsTutorial_Fishing = false;
		PlayerPrefs.SetInt ("IsTutorial_Fishing", 0);
	}
	
	/// <summary>
	/// Writes 0 so a later CheckTutorial treats the equipment part as done.
	/// </summary>
	private static void FinishTutoriaEquipment ()
	{
		IsTutorial_Equipment = false;
		PlayerPrefs.SetInt ("IsTutorial_Equipment", 0);
	}
	
	/// <summary>
	/// Key of the step currently on screen. It must always be a key in contents.
	/// </summary>
	private string contentId = "0";
	private string getContent()
	{
		return contents [contentId];
	}
	/// <summary>
	/// Reports the start and the completion of the same id to DataTrack back to back, then sets the
	/// label text. Every step calls it, so every step key gets reported.
	/// </summary>
	private void setContent ()
	{
		DataTrack.TutorialStart(contentId);
		DataTrack.TutorialComplete(contentId);
		ContentText.UILabel ().text = getContent();
	}
	
	public override void OnCreate ()
	{
	
	}
	
	/// <summary>
	/// In the main scene, coming from the menu holder runs do0; any other previous holder runs do2.
	/// In the fishing scene the state is moved forward after the step's setup, so the next open
	/// runs the following step. With both flags pending, the first open runs do3 and sets
	/// Fishing_FirstFishing; the second open runs do11 and sets Fishing_FishingOnce.
	/// Fishing_26_EquipBaitLure_InTackleDetail matches no branch, so an open in that state runs no
	/// step. Other scenes run nothing.
	/// </summary>
	public override void OnOpen (Intent intent)
	{
		if(App.IsMainScene())
		{
			if(DMApp.GetPrevUIHolder().Uri == App.MENU_URI)
				do0();
			else
				do2();
		}else if(App.IsFishingScene())
		{
			if(Tutorial_State == TutorialState.Main)
			{
				do3();
				Tutorial_State = TutorialState.Fishing_FirstFishing;
			}else if(Tutorial_State == TutorialState.Fishing_FirstFishing)
			{
				do11();
				Tutorial_State = TutorialState.Fishing_FishingOnce;
			}else if(Tutorial_State == TutorialState.Fishing_FishingOnce)
			{
				do12();
				Tutorial_State = TutorialState.Fishing_12_TapTackleBox_InFishing;
			}else if(Tutorial_State == TutorialState.Fishing_12_TapTackleBox_InFishing)
			{
				do13();
				Tutorial_State = TutorialState.Fishing_20_TapBaitLure_InTackle;
			}else if(Tutorial_State == TutorialState.Fishing_20_TapBaitLure_InTackle)
			{
				do21();
				Tutorial_State = TutorialState.Fishing_21_TapShop_InTackleDetail;
			}else if(Tutorial_State == TutorialState.Fishing_21_TapShop_InTackleDetail)
			{
				do23();
				Tutorial_State = TutorialState.Fishing_24_TapTackleBox_InShopDetail;
			}else if(Tutorial_State == TutorialState.Fishing_24_TapTackleBox_InShopDetail)
			{
				do26();
				Tutorial_State = TutorialState.Fishing_26_EquipBaitLure_InTackleDetail;
			}
		}
		
	}
	
	/// <summary>
	/// Steps reparent Mask under other screens, so it is moved back under this holder before
	/// hiding. HideAll does not touch Menu0 or Contine, and it does not restore any depth a step
	/// raised.
	/// </summary>
	private void HideAll ()
	{
		Mask.transform.parent  = gameObject.transform;
		Mask.Hide ();
		
		Finger0.Hide ();
		Finger1.Hide ();
		Mask1.Hide ();
		Finger2.Hide ();
		Mask2.Hide ();
		Finger3.Hide ();
		Cast3.Hide ();
		Stop6.Hide ();
		Mask13.Hide ();
		Mask23.Hide ();
		Mask26.Hide ();
		Finger8.Hide ();
		Finger9.Hide ();
		Finger11.Hide ();
		Finger12.Hide ();
		Finger13.Hide ();
		Finger14.Hide ();
		Finger15.Hide ();
		Finger16.Hide ();
		Finger17.Hide ();
		Finger18.Hide ();
		Finger19.Hide ();
		Finger20.Hide ();
		Finger21.Hide ();
		Finger22.Hide ();
		Finger23.Hide ();
		Finger24.Hide ();
		Finger25.Hide ();
		Finger26.Hide ();
		Finger27.Hide ();
		Rotation.Hide ();

		ContentBox.Hide ();

		Place2.Hide ();
		FishInfo11.Hide ();
		Fishing9.Hide ();
		Fishing12.Hide ();
		TackleBox20.Hide ();
		TackleDetail21.Hide ();
		Shop22.Hide ();
		ShopDetail23.Hide ();
		ShopDetail24.Hide ();
		TackleBox25.Hide ();
		TackleDetail26.Hide ();
		TackleDetail27.Hide ();
		Close27.Hide ();
		
	}
	
	#region demo
	
	/// <summary>
	/// Copies the collider centre and size, the anchor offset and the stretch size from the tagged
	/// Play object, so Menu0 sits exactly over it. A click on Menu0 calls Play's own onClick.
	/// </summary>
	private void do0()
	{
		HideAll ();
		contentId = "0";
		setContent ();
		Menu0.Show ();
		Finger0.Show ();
		
		// The Play object is looked up once, when do0 runs; the click handler keeps that
		// reference.
		GameObject play = GameObject.FindGameObjectWithTag(App.TAG_TUT_Menu_Play);
		
		Menu0.GetComponent<BoxCollider>().center = play.GetComponent<BoxCollider>().center;
		Menu0.GetComponent<BoxCollider>().size = play.GetComponent<BoxCollider>().size;
		Menu0.GetComponent<UIAnchor>().relativeOffset = play.GetComponent<UIAnchor>().relativeOffset;
		Menu0.GetComponent<UIStretch>().relativeSize = play.GetComponent<UIStretch>().relativeSize;
		Menu0.UIEventListener().onClick = (go)=>{
			play.UIEventListener().onClick(play);
		};
	}
	
	/// <summary>
	/// Shows the welcome text with Mask1; its continue handler goes on to do2.
	/// </summary>
	private void do1()
	{
		HideAll ();
		contentId = "1";
		ContentBox.Show ();
		setContent ();

		Mask1.Show ();
		Finger1.Show ();
		
		Contine.UIEventListener().onClick = go=>{
			do2();
			SoundManager.Instance.PlayButton();
		};

	}
	
	/// <summary>
	/// Hides continue and forwards clicks on Place2 to the onClick of the tagged fishing spot
	/// picture. The spot is captured once, when do2 runs.
	/// </summary>
	private void do2()
	{
		HideAll ();
		contentId = "2";
		ContentBox.Show ();
		
		Mask2.Show ();
		setContent ();
		Contine.Hide ();
		Finger2.Show ();
		Place2.Show ();
		GameObject spot = GameObject.FindGameObjectWithTag(App.TAG_TUT_FishingSpot_SpotPicture);
		Place2.UIEventListener().onClick = go =>{
			spot.UIEventListener().onClick(spot);
		};
	}

	/// <summary>
	/// Enables input, raises the five cast widgets on FishingUIHolder by 10, and puts Mask 2 below
	/// CastProgressBg. For example, if CastProgressBg's depth is 5, it becomes 15 and Mask gets 13.
	/// </summary>
	private void do3()
	{
		InputManager.Instance.Enable (true);
		HideAll ();
		contentId = "3";
		ContentBox.Show ();
		setContent ();
		Contine.Hide ();
		Finger3.Show ();
		Cast3.Show ();
		
		var parent = DMApp.GetUIHolder<FishingUIHolder>().gameObject;
		var CastProgressBg = DMApp.GetUIHolder<FishingUIHolder>().CastProgressBg;
		var CastButton = DMApp.GetUIHolder<FishingUIHolder>().CastButton;
		var CastGoodFlag = DMApp.GetUIHolder<FishingUIHolder>().CastGoodFlag;
		var CastGreatFlag = DMApp.GetUIHolder<FishingUIHolder>().CastGreatFlag;
		var CastProgress = DMApp.GetUIHolder<FishingUIHolder>().CastProgress;
		CastProgressBg.UISprite().depth += 10;
		CastButton.UISprite().depth += 10;
		CastGoodFlag.UISprite().depth += 10;
		CastGreatFlag.UISprite().depth += 10;
		CastProgress.UISprite().depth += 10;
		
		Mask.transform.parent = parent.transform;
		Mask.UISprite().depth = CastProgressBg.UISprite().depth - 2;
		Mask.Show ();
		
		GameObject castButton = GameObject.FindGameObjectWithTag(App.TAG_TUT_Fishing_CastButton);
		
		// Presses the real cast button first, then hides the overlay and lowers the same five
		// widgets by 10, which undoes the raise above.
		Cast3.UIEventListener().onClick = go =>{
			castButton.UIEventListener().onClick(castButton);
			HideAll();
			CastProgressBg.UISprite().depth -= 10;
			CastButton.UISprite().depth -= 10;
			CastGoodFlag.UISprite().depth -= 10;
			CastGreatFlag.UISprite().depth -= 10;
			CastProgress.UISprite().depth -= 10;
		};

		// On the first WAITING state while the fishing part is pending, it waits one second on the
		// main thread, runs do4 and disposes the subscription through the cancel3 field.
		cancel3 = FishingStater.Instance.FishingStateSubject.Where(e =>  e == FishingState.WAITING && IsTutorial_Fishing)
			.Delay(TimeSpan.FromSeconds(1), Scheduler.MainThread).Subscribe(e=>
			{
				do4();
				cancel3.Dispose();
			});

	}
	private IDisposable cancel3;
	
	/// <summary>
	/// Shows the wait text and subscribes for BAITED; that event runs do5 on the scene thread and
	/// ends the subscription.
	/// </summary>
	private void do4()
	{
		HideAll ();
		contentId = "4";
		ContentBox.Show ();
		setContent ();
		Contine.Hide ();

		cancel4 =FishingStater.Instance.FishingStateSubject.Where(e=> e == FishingState.BAITED && IsTutorial_Fishing)
			.ObserveOnSceneThread().Subscribe(e=>
			{
				do5();
				cancel4.Dispose();
			});
		
	}
	private IDisposable cancel4;
	/// <summary>
	/// Blocks tension from going down, raises the three reel widgets and puts Mask just below
	/// ReelHandle. Two paths then run independently: handleDo6 waits for high tension, and
	/// do5OnReel waits for the player to hold the reel.
	/// </summary>
	private void do5()
	{
		IsNoDownTension = true;

		HideAll ();
		contentId = "5";
		ContentBox.Show ();
		setContent ();
		Contine.Hide ();
		Rotation.Show ();
		
		var parent = DMApp.GetUIHolder<FishingUIHolder>().gameObject;
		var ReelHandle = DMApp.GetUIHolder<FishingUIHolder>().ReelHandle;
		var ReelBg = DMApp.GetUIHolder<FishingUIHolder>().ReelBg;
		var ReelDisplay = DMApp.GetUIHolder<FishingUIHolder>().ReelDisplay;
		ReelHandle.GetComponent<UITexture>().depth += 10;
		ReelBg.GetComponent<UITexture>().depth += 10;
		ReelDisplay.GetComponent<UITexture>().depth += 10;
		
		Mask.transform.parent = parent.transform;
		Mask.UISprite().depth = ReelHandle.GetComponent<UITexture>().depth - 1;
		Mask.Show ();

		SceneThreadDispatcher.StartCoroutine(handleDo6());
		ReelController.Instance.OnReeling += do5OnReel;
	}
	
	/// <summary>
	/// Polls once per frame until LineTensionRate reaches HighTensionbar. It then waits 10 more
	/// frames on the scene thread before do6.
	/// </summary>
	IEnumerator handleDo6()
	{
		
		while(FishingData.LineTensionRate < GlobalConfig.Data().HighTensionbar)
		{
			yield return null;
		}
		Observable.Return (0).DelayFrame (10).ObserveOnSceneThread().Subscribe (e => {
			do6();
		});
		

	}
	/// <summary>
	/// The first event with Holding set unsubscribes this handler, lowers the three reel widgets
	/// raised in do5, and leaves only Rotation shown. Events without Holding are ignored.
	/// </summary>
	private void do5OnReel( ReelEvent e)
	{
		if(e.Holding)
		{
			ReelController.Instance.OnReeling -= do5OnReel;
			HideAll ();
			var ReelHandle = DMApp.GetUIHolder<FishingUIHolder>().ReelHandle;
			var ReelBg = DMApp.GetUIHolder<FishingUIHolder>().ReelBg;
			var ReelDisplay = DMApp.GetUIHolder<FishingUIHolder>().ReelDisplay;
			ReelHandle.GetComponent<UITexture>().depth -= 10;
			ReelBg.GetComponent<UITexture>().depth -= 10;
			ReelDisplay.GetComponent<UITexture>().depth -= 10;

			Rotation.Show ();

		}
	}
	/// <summary>
	/// Allows tension to fall again, disables input and shows Stop6 with continue.
	/// </summary>
	private void do6()
	{
		IsNoDownTension = false;


		HideAll ();
		contentId = "6";
		ContentBox.Show ();
		setContent ();
		InputManager.Instance.Enable (false);
		Stop6.Show ();
		Contine.Show ();
		// The continue handler re-enables input and sends a fake touch at (200, 200). It then
		// turns touch off and resets the reel controller. Next it shows key "6.1", hides the
		// content box and starts handleDo7 to wait for the tension to drop.
		Contine.UIEventListener().onClick = go =>
		{
			InputManager.Instance.Enable (true);
			InputManager.Instance.FakeTouch(UnityEngine.Vector2.one * 200);
			InputManager.Instance.EnableTouch(false);
			ReelController.Instance.Reset();
			SoundManager.Instance.PlayButton();
			contentId = "6.1";
			setContent ();
			ContentBox.Hide ();
			SceneThreadDispatcher.StartCoroutine(handleDo7());
		};
		// Raises the tension widgets, including LineHighFlag, and puts Mask one below TensionDark.
		// handleDo7 lowers them again.
		var parent = DMApp.GetUIHolder<FishingUIHolder>().gameObject;
		var TensionDark = DMApp.GetUIHolder<FishingUIHolder>().TensionDark;
		var TensionProgress = DMApp.GetUIHolder<FishingUIHolder>().TensionProgress;
		var LineProgressBg = DMApp.GetUIHolder<FishingUIHolder>().LineProgressBg;
		var LineHighFlag = DMApp.GetUIHolder<FishingUIHolder>().LineHighFlag;
		TensionDark.UISprite().depth += 10;
		TensionProgress.UISprite().depth += 10;
		LineProgressBg.UISprite().depth += 10;
		LineHighFlag.UISprite().depth += 10;
		
		Mask.transform.parent = parent.transform;
		Mask.UISprite().depth = TensionDark.UISprite().depth - 1;
		Mask.Show ();
	}
	/// <summary>
	/// Polls once per frame until LineTensionRate is at or below MinTensionBar. It then restores
	/// touch and the four tension depths raised in do6 before moving on to do7.
	/// </summary>
	IEnumerator handleDo7()
	{
		
		while(FishingData.LineTensionRate > GlobalConfig.Data().MinTensionBar)
		{
			yield return null;
		}
		Stop6.Hide ();
		InputManager.Instance.EnableTouch(true);
		var TensionDark = DMApp.GetUIHolder<FishingUIHolder>().TensionDark;
		var TensionProgress = DMApp.GetUIHolder<FishingUIHolder>().TensionProgress;
		var LineProgressBg = DMApp.GetUIHolder<FishingUIHolder>().LineProgressBg;
		var LineHighFlag = DMApp.GetUIHolder<FishingUIHolder>().LineHighFlag;
		TensionDark.UISprite().depth -= 10;
		TensionProgress.UISprite().depth -= 10;
		LineProgressBg.UISprite().depth -= 10;
		LineHighFlag.UISprite().depth -= 10;
		do7();

	}
	/// <summary>
	/// Re-allows Reel Rush and blocks high tension. It raises the reel widgets and the tension
	/// widgets together, here with LineLowFlag, and puts Mask under ReelHandle.
	/// </summary>
	private void do7()
	{
		NoRush = false;
		IsNoTensionHigh = true;

		HideAll ();
		contentId = "7";
		ContentBox.Show ();
		setContent ();
		Contine.Hide ();
		Rotation.Show ();
		
		var parent = DMApp.GetUIHolder<FishingUIHolder>().gameObject;
		var ReelHandle = DMApp.GetUIHolder<FishingUIHolder>().ReelHandle;
		var ReelBg = DMApp.GetUIHolder<FishingUIHolder>().ReelBg;
		var ReelDisplay = DMApp.GetUIHolder<FishingUIHolder>().ReelDisplay;
		var TensionDark = DMApp.GetUIHolder<FishingUIHolder>().TensionDark;
		var TensionProgress = DMApp.GetUIHolder<FishingUIHolder>().TensionProgress;
		var LineProgressBg = DMApp.GetUIHolder<FishingUIHolder>().LineProgressBg;
		var LineLowFlag = DMApp.GetUIHolder<FishingUIHolder>().LineLowFlag;
		ReelHandle.GetComponent<UITexture>().depth += 10;
		ReelBg.GetComponent<UITexture>().depth += 10;
		ReelDisplay.GetComponent<UITexture>().depth += 10;
		TensionDark.UISprite().depth += 10;
		TensionProgress.UISprite().depth += 10;
		LineProgressBg.UISprite().depth += 10;
		LineLowFlag.UISprite().depth += 10;
		
		Mask.transform.parent = parent.transform;
		Mask.UISprite().depth = ReelHandle.GetComponent<UITexture>().depth - 1;
		Mask.Show ();
	
		// Waits for the first Reel Rush update with reelRushNum 1 that is not a trigger while the
		// fishing part is pending. Take(1) and the Dispose call both end the subscription after
		// do8 runs.
		cancel7 = FishingUIController.Instance.ReelRushSubject.SubscribeOnSceneThread().Where(e => e.reelRushNum == 1 && !e.Trigger && IsTutorial_Fishing).Take (1).Subscribe (e=>
		{
			do8();
			cancel7.Dispose();
		});
		ReelController.Instance.OnReeling += do7OnReel;
	}
	private IDisposable cancel7;
	/// <summary>
	/// Same pattern as do5OnReel, except that it restores all seven widgets raised in do7.
	/// </summary>
	private void do7OnReel( ReelEvent e)
	{
		if(e.Holding)
		{
			ReelController.Instance.OnReeling -= do7OnReel;

			HideAll ();
			Rotation.Show ();
			var ReelHandle = DMApp.GetUIHolder<FishingUIHolder>().ReelHandle;
			var ReelBg = DMApp.GetUIHolder<FishingUIHolder>().ReelBg;
			var ReelDisplay = DMApp.GetUIHolder<FishingUIHolder>().ReelDisplay;
			ReelHandle.GetComponent<UITexture>().depth -= 10;
			ReelBg.GetComponent<UITexture>().depth -= 10;
			ReelDisplay.GetComponent<UITexture>().depth -= 10;
			var TensionDark = DMApp.GetUIHolder<FishingUIHolder>().TensionDark;
			var TensionProgress = DMApp.GetUIHolder<FishingUIHolder>().TensionProgress;
			var LineProgressBg = DMApp.GetUIHolder<FishingUIHolder>().LineProgressBg;
			var LineLowFlag = DMApp.GetUIHolder<FishingUIHolder>().LineLowFlag;
			TensionDark.UISprite().depth -= 10;
			TensionProgress.UISprite().depth -= 10;
			LineProgressBg.UISprite().depth -= 10;
			LineLowFlag.UISprite().depth -= 10;
		}
	}
	/// <summary>
	/// Explains reel signs. It raises the icon background, the blue background, the light line and
	/// the three reel icons, then disables input until continue is tapped.
	/// </summary>
	private void do8()
	{
		HideAll ();
		contentId = "8";
		ContentBox.Show ();
		setContent ();

		Finger8.Show ();
		Contine.Show ();
		
		var parent = DMApp.GetUIHolder<FishingUIHolder>().gameObject;
		var IconBackground = DMApp.GetUIHolder<FishingUIHolder>().IconBackground;
		var BlueBg = DMApp.GetUIHolder<FishingUIHolder>().BlueBg;
		var LightLine = DMApp.GetUIHolder<FishingUIHolder>().LightLine;
		var ReelIcon1 = DMApp.GetUIHolder<FishingUIHolder>().ReelIcon1;
		var ReelIcon2 = DMApp.GetUIHolder<FishingUIHolder>().ReelIcon2;
		var ReelIcon3 = DMApp.GetUIHolder<FishingUIHolder>().ReelIcon3;
		IconBackground.UISprite().depth += 10;
		BlueBg.UISprite().depth += 10;
		LightLine.UISprite().depth += 10;
		ReelIcon1.UISprite().depth += 10;
		ReelIcon2.UISprite().depth += 10;
		ReelIcon3.UISprite().depth += 10;
		
		Mask.transform.parent = parent.transform;
		Mask.UISprite().depth = IconBackground.UISprite().depth - 1;
		Mask.Show ();
		InputManager.Instance.Enable (false);
		// On continue, input comes back with a fake touch at (200, 200), the overlay returns to
		// Rotation only, and the six icon depths are lowered.
		Contine.UIEventListener().onClick = go =>
		{
			InputManager.Instance.Enable (true);
			InputManager.Instance.FakeTouch(UnityEngine.Vector2.one * 200);
			HideAll();
			Rotation.Show ();
			IconBackground.UISprite().depth -= 10;
			BlueBg.UISprite().depth -= 10;
			LightLine.UISprite().depth -= 10;
			ReelIcon1.UISprite().depth -= 10;
			ReelIcon2.UISprite().depth -= 10;
			ReelIcon3.UISprite().depth -= 10;
		};

		// The third reel sign without a trigger runs do9 and disables input again, so only the
		// Reel Rush overlay can be used.
		cancel8 = FishingUIController.Instance.ReelRushSubject.SubscribeOnSceneThread().Where(e => e.reelRushNum == 3 && !e.Trigger && IsTutorial_Fishing).Take (1).Subscribe (e=>
		{
			do9();
			cancel8.Dispose();
			InputManager.Instance.Enable (false);
			_.Log("!!!!!!do8");
		});
	}
	private IDisposable cancel8;
	/// <summary>
	/// Lifts the high-tension block and raises ReelRushButton. Fishing9 forwards its click to the
	/// button on DMApp.GetPrevUIHolder(), so that holder is expected to be the FishingUIHolder.
	/// </summary>
	private void do9()
	{
		IsNoTensionHigh = false;
		
		HideAll ();
		contentId = "9";
		ContentBox.Show ();
		setContent ();
		Contine.Hide ();
		Finger9.Show ();
		Fishing9.Show ();
		
		var parent = DMApp.GetUIHolder<FishingUIHolder>().gameObject;
		var ReelRushButton = DMApp.GetUIHolder<FishingUIHolder>().ReelRushButton;
		ReelRushButton.UISprite().depth += 10;
		Mask.transform.parent = parent.transform;
		Mask.UISprite().depth = ReelRushButton.UISprite().depth - 1;
		Mask.Show ();
		
		Fishing9.UIEventListener().onClick = go =>
		{
			(DMApp.GetPrevUIHolder() as FishingUIHolder).ReelRushButton.UIEventListener().onClick((DMApp.GetPrevUIHolder() as FishingUIHolder).ReelRushButton);
			HideAll();
			ReelRushButton.UISprite().depth -= 10;
		};
		
		// When the rush reports Finish, it turns Reel Rush back off and allows the catch. It also
		// re-enables input and ends the subscription.
		cancel9 = FishingUIController.Instance.ReelRushSubject.SubscribeOnSceneThread().Where(e => e.Finish && IsTutorial_Fishing).Take (1).Subscribe (e=>
		{
			_.Log ("$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$do9:" + NoRush);
			NoRush = true;
			NoCatch = false;
			InputManager.Instance.Enable (true);
			cancel9.Dispose();
		});

		// Once the fish is out of the water, it stops the line shine and clears the overlay.
		cancel10 = FishingStater.Instance.FishingStateSubject.Where(e=> e == FishingState.FISH_OUT_WATER && IsTutorial_Fishing)
			.ObserveOnSceneThread().Take(1).Subscribe(e=>
			{
				LineController.Instance.StopShine();
				HideAll();
				cancel10.Dispose();
			});
	}
	private IDisposable cancel9;
	private IDisposable cancel10;
	/// <summary>
	/// Waits for the same FISH_OUT_WATER event as do9 and stores the subscription in the same
	/// cancel10 field, with Rotation and key "10" shown meanwhile.
	/// </summary>
	private void do10()
	{
		HideAll ();
		contentId = "10";
		ContentBox.Show ();
		setContent ();
		Contine.Hide ();
		Rotation.Show ();
		cancel10 = FishingStater.Instance.FishingStateSubject.Where(e=> e == FishingState.FISH_OUT_WATER && IsTutorial_Fishing).
			ObserveOnSceneThread().Take(1).Subscribe(e =>{
				LineController.Instance.StopShine();
				HideAll();
				cancel10.Dispose();
			});
		
	}
	/// <summary>
	/// Moves the content box anchor down to offset (0, -0.36). On tap, both paths press Keep on the
	/// FishInfoUIHolder. On an ultralow app level, it ends both parts and runs do28. Otherwise it
	/// ends only the fishing part, which leaves the equipment part pending.
	/// </summary>
	private void do11()
	{
		HideAll ();
		contentId = "11";
		ContentBox.Show ();
		setContent ();
		Contine.Hide ();
		Finger11.Show ();
		FishInfo11.Show ();
		
		ContentBox.GetComponent<UIAnchor>().relativeOffset = new UnityEngine.Vector2 (0,-0.36f);
		ContentBox.GetComponent<UIAnchor>().enabled = true;

		FishInfo11.UIEventListener().onClick = go =>{
			if(CheckLevel.IsAppLevelUltralow()){
				FinishTutorial();
				(DMApp.GetPrevUIHolder() as FishInfoUIHolder).Keep.UIEventListener().onClick((DMApp.GetPrevUIHolder() as FishInfoUIHolder).Keep);
				do28();
			}else{
				FinishTutoriaFishing();
			(DMApp.GetPrevUIHolder() as FishInfoUIHolder).Keep.UIEventListener().onClick((DMApp.GetPrevUIHolder() as FishInfoUIHolder).Keep);}
		};
	}
	
	/// <summary>
	/// Resets the anchor offset that do11 changed, raises Box, disables input and forwards the tap
	/// to Box on the previous FishingUIHolder.
	/// </summary>
	private void do12()
	{
		HideAll ();
		contentId = "12";
		ContentBox.Show ();
		setContent ();
		Contine.Hide ();
		Finger12.Show ();
		Fishing12.Show ();
		
		var parent = DMApp.GetUIHolder<FishingUIHolder>().gameObject;
		var Box = DMApp.GetUIHolder<FishingUIHolder>().Box;
		Box.UISprite().depth += 10;
		Mask.transform.parent = parent.transform;
		Mask.UISprite().depth = Box.UISprite().depth - 1;
		Mask.Show ();
		
		ContentBox.GetComponent<UIAnchor>().relativeOffset = new UnityEngine.Vector2 (0,0);
		ContentBox.GetComponent<UIAnchor>().enabled = true;
		InputManager.Instance.Enable (false);
		Fishing12.UIEventListener().onClick = go =>{
			Box.UISprite().depth -= 10;
			(DMApp.GetPrevUIHolder() as FishingUIHolder).Box.UIEventListener().onClick((DMApp.GetPrevUIHolder() as FishingUIHolder).Box);
		};
	}
	
	/// <summary>
	/// First tackle step. Continue leads to do14, which starts the do14 to do19 chain that
	/// highlights one tackle category per step.
	/// </summary>
	private void do13()
	{
		HideAll ();
		contentId = "13";
		ContentBox.Show ();
		setContent ();

		Mask13.Show ();
		Finger13.Show ();
		Contine.Show ();
		
		ContentBox.GetComponent<UIAnchor>().relativeOffset = new UnityEngine.Vector2 (0,-0.3f);
		ContentBox.GetComponent<UIAnchor>().enabled = true;
		
		Contine.UIEventListener().onClick = go=>{
			do14();
			SoundManager.Instance.PlayButton();
		};
	}
	
	/// <summary>
	/// Raises the Rod row, icon and label by 10 on the TackleBoxUIHolder and puts Mask one below
	/// the row. Continue lowers them and goes on to do15; do15 to do18 repeat this for reel, line,
	/// float and hook.
	/// </summary>
	private void do14()
	{
		HideAll ();
		contentId = "14";
		ContentBox.Show ();
		setContent ();
		Finger14.Show ();
		
		var parent = DMApp.GetUIHolder<TackleBoxUIHolder>().gameObject;
		var Rod = DMApp.GetUIHolder<TackleBoxUIHolder>().Rod;
		var RodIcon = DMApp.GetUIHolder<TackleBoxUIHolder>().RodIcon;
		var RodText = DMApp.GetUIHolder<TackleBoxUIHolder>().RodText;
		Rod.UISprite().depth += 10;
		RodIcon.UISprite().depth += 10;
		RodText.UILabel().depth += 10;
		Mask.transform.parent = parent.transform;
		Mask.UISprite().depth = Rod.UISprite().depth - 1;
		Mask.Show ();
		
		ContentBox.GetComponent<UIAnchor>().relativeOffset = new UnityEngine.Vector2 (0,-0.3f);
		ContentBox.GetComponent<UIAnchor>().enabled = true;
		
		Contine.UIEventListener().onClick = go=>{
			do15();
			SoundManager.Instance.PlayButton();
			Rod.UISprite().depth -= 10;
			RodIcon.UISprite().depth -= 10;
			RodText.UILabel().depth -= 10;
		};
	}
	
	/// <summary>
	/// Same highlight pattern for the reel row; continue lowers it and runs do16.
	/// </summary>
	private void do15()
	{
		HideAll ();
		contentId = "15";
		ContentBox.Show ();
		setContent ();

		Finger15.Show ();
		
		var parent = DMApp.GetUIHolder<TackleBoxUIHolder>().gameObject;
		var Reel = DMApp.GetUIHolder<TackleBoxUIHolder>().Reel;
		var ReelIcon = DMApp.GetUIHolder<TackleBoxUIHolder>().ReelIcon;
		var ReelText = DMApp.GetUIHolder<TackleBoxUIHolder>().ReelText;
		Reel.UISprite().depth += 10;
		ReelIcon.UISprite().depth += 10;
		ReelText.UILabel().depth += 10;
		Mask.transform.parent = parent.transform;
		Mask.UISprite().depth = Reel.UISprite().depth - 1;
		Mask.Show ();
		
		ContentBox.GetComponent<UIAnchor>().relativeOffset = new UnityEngine.Vector2 (0,-0.3f);
		ContentBox.GetComponent<UIAnchor>().enabled = true;
		
		Contine.UIEventListener().onClick = go=>{
			do16();
			SoundManager.Instance.PlayButton();
			Reel.UISprite().depth -= 10;
			ReelIcon.UISprite().depth -= 10;
			ReelText.UILabel().depth -= 10;
		};
	}
	
	/// <summary>
	/// Same highlight pattern for the line row; continue lowers it and runs do17.
	/// </summary>
	private void do16()
	{
		HideAll ();
		contentId = "16";
		ContentBox.Show ();
		setContent ();

		Finger16.Show ();
		
		var parent = DMApp.GetUIHolder<TackleBoxUIHolder>().gameObject;
		var Line = DMApp.GetUIHolder<TackleBoxUIHolder>().Line;
		var LineIcon = DMApp.GetUIHolder<TackleBoxUIHolder>().LineIcon;
		var LineText = DMApp.GetUIHolder<TackleBoxUIHolder>().LineText;
		Line.UISprite().depth += 10;
		LineIcon.UISprite().depth += 10;
		LineText.UILabel().depth += 10;
		
		Mask.transform.parent = parent.transform;
		Mask.UISprite().depth = Line.UISprite().depth - 1;
		Mask.Show ();
		
		ContentBox.GetComponent<UIAnchor>().relativeOffset = new UnityEngine.Vector2 (0,-0.3f);
		ContentBox.GetComponent<UIAnchor>().enabled = true;
		
		Contine.UIEventListener().onClick = go=>{
			do17();
			SoundManager.Instance.PlayButton();
			Line.UISprite().depth -= 10;
			LineIcon.UISprite().depth -= 10;
			LineText.UILabel().depth -= 10;
		};
	}
	
	/// <summary>
	/// Same highlight pattern for the float row; continue lowers it and runs do18.
	/// </summary>
	private void do17()
	{
		HideAll ();
		contentId = "17";
		ContentBox.Show ();
		setContent ();

		Finger17.Show ();
		
		var parent = DMApp.GetUIHolder<TackleBoxUIHolder>().gameObject;
		var Float = DMApp.GetUIHolder<TackleBoxUIHolder>().Float;
		var FloatIcon = DMApp.GetUIHolder<TackleBoxUIHolder>().FloatIcon;
		var FloatText = DMApp.GetUIHolder<TackleBoxUIHolder>().FloatText;
		Float.UISprite().depth += 10;
		FloatIcon.UISprite().depth += 10;
		FloatText.UILabel().depth += 10;
		
		Mask.transform.parent = parent.transform;
		Mask.UISprite().depth = Float.UISprite().depth - 1;
		Mask.Show ();
		
		ContentBox.GetComponent<UIAnchor>().relativeOffset = new UnityEngine.Vector2 (0,-0.3f);
		ContentBox.GetComponent<UIAnchor>().enabled = true;
		
		Contine.UIEventListener().onClick = go=>{
			do18();
			SoundManager.Instance.PlayButton();
			Float.UISprite().depth -= 10;
			FloatIcon.UISprite().depth -= 10;
			FloatText.UILabel().depth -= 10;
		};
	}
	
	/// <summary>
	/// Same highlight pattern for the hook row; continue lowers it and runs do19.
	/// </summary>
	private void do18()
	{
		HideAll ();
		contentId = "18";
		ContentBox.Show ();
		setContent ();

		Finger18.Show ();
		
		var parent = DMApp.GetUIHolder<TackleBoxUIHolder>().gameObject;
		var Hook = DMApp.GetUIHolder<TackleBoxUIHolder>().Hook;
		var HookIcon = DMApp.GetUIHolder<TackleBoxUIHolder>().HookIcon;
		var HookText = DMApp.GetUIHolder<TackleBoxUIHolder>().HookText;
		Hook.UISprite().depth += 10;
		HookIcon.UISprite().depth += 10;
		HookText.UILabel().depth += 10;
		
		Mask.transform.parent = parent.transform;
		Mask.UISprite().depth = Hook.UISprite().depth - 1;
		Mask.Show ();
		
		ContentBox.GetComponent<UIAnchor>().relativeOffset = new UnityEngine.Vector2 (0,-0.3f);
		ContentBox.GetComponent<UIAnchor>().enabled = true;
		
		Contine.UIEventListener().onClick = go=>{
			do19();
			SoundManager.Instance.PlayButton();
			Hook.UISprite().depth -= 10;
			HookIcon.UISprite().depth -= 10;
			HookText.UILabel().depth -= 10;
		};
	}
	
	/// <summary>
	/// Highlights the bait/lure row like the earlier steps.
	/// </summary>
	private void do19()
	{
		HideAll ();
		contentId = "19";
		ContentBox.Show ();
		setContent ();
	
		Finger19.Show ();
		
		var parent = DMApp.GetUIHolder<TackleBoxUIHolder>().gameObject;
		var BaitLure = DMApp.GetUIHolder<TackleBoxUIHolder>().BaitLure;
		var BaitLureIcon = DMApp.GetUIHolder<TackleBoxUIHolder>().BaitLureIcon;
		var BaitLureText = DMApp.GetUIHolder<TackleBoxUIHolder>().BaitLureText;
		BaitLure.UISprite().depth += 10;
		BaitLureIcon.UISprite().depth += 10;
		BaitLureText.UILabel().depth += 10;
		
		Mask.transform.parent = parent.transform;
		Mask.UISprite().depth = BaitLure.UISprite().depth - 1;
		Mask.Show ();
		
		ContentBox.GetComponent<UIAnchor>().relativeOffset = new UnityEngine.Vector2 (0,-0.3f);
		ContentBox.GetComponent<UIAnchor>().enabled = true;
		
		// The depths are lowered before do20 runs, and do20 raises them again, so they end 10
		// above normal rather than 20.
		Contine.UIEventListener().onClick = go=>{
			SoundManager.Instance.PlayButton();
			BaitLure.UISprite().depth -= 10;
			BaitLureIcon.UISprite().depth -= 10;
			BaitLureText.UILabel().depth -= 10;
			do20();
		};
	}
	
	/// <summary>
	/// Keeps the bait/lure row highlighted and hides continue. A tap on TackleBox20 lowers the row
	/// and forwards the tap to BaitLure on the previous TackleBoxUIHolder.
	/// </summary>
	private void do20()
	{
		HideAll ();
		contentId = "20";
		ContentBox.Show ();
		setContent ();
		Contine.Hide ();
		
		var parent = DMApp.GetUIHolder<TackleBoxUIHolder>().gameObject;
		var BaitLure = DMApp.GetUIHolder<TackleBoxUIHolder>().BaitLure;
		var BaitLureIcon = DMApp.GetUIHolder<TackleBoxUIHolder>().BaitLureIcon;
		var BaitLureText = DMApp.GetUIHolder<TackleBoxUIHolder>().BaitLureText;
		BaitLure.UISprite().depth += 10;
		BaitLureIcon.UISprite().depth += 10;
		BaitLureText.UILabel().depth += 10;
		
		Mask.transform.parent = parent.transform;
		Mask.UISprite().depth = BaitLure.UISprite().depth - 1;
		Mask.Show ();
		
		ContentBox.GetComponent<UIAnchor>().relativeOffset = new UnityEngine.Vector2 (0,-0.3f);
		ContentBox.GetComponent<UIAnchor>().enabled = true;
		
		Finger20.Show ();
		TackleBox20.Show ();
		
		TackleBox20.UIEventListener().onClick = go =>{
			BaitLure.UISprite().depth -= 10;
			BaitLureIcon.UISprite().depth -= 10;
			BaitLureText.UILabel().depth -= 10;
			(DMApp.GetPrevUIHolder() as TackleBoxUIHolder).BaitLure.UIEventListener().onClick((DMApp.GetPrevUIHolder() as TackleBoxUIHolder).BaitLure);
		};
	}
	
	/// <summary>
	/// Parents Mask under the TackleDetail holder's ShopAndTackle child at a fixed depth of 3. The
	/// shop object is found by tag only when the tap happens.
	/// </summary>
	private void do21()
	{
		HideAll ();
		contentId = "21";
		ContentBox.Show ();
		setContent ();
		Contine.Hide ();
		
		ContentBox.GetComponent<UIAnchor>().relativeOffset = new UnityEngine.Vector2 (0,0);
		ContentBox.GetComponent<UIAnchor>().enabled = true;
		
		Finger21.Show ();
		
		GameObject parent = DMApp.GetUIHolder<TackleDetailUIHolder>().gameObject.FindChild("ShopAndTackle");
		
		Mask.transform.parent = parent.transform;
		Mask.UISprite().depth = 3;
		Mask.Show ();

		TackleDetail21.Show ();
		TackleDetail21.UIEventListener().onClick = go =>{
			GameObject shop = GameObject.FindGameObjectWithTag(App.TAG_UI_SHOP);
			shop.UIEventListener().onClick (shop);
		};
	}
	
	/// <summary>
	/// Leaves the content box hidden from HideAll while setting key "22". The tap goes to BaitLure
	/// on the previous ShopUIHolder.
	/// </summary>
	private void do22()
	{
		HideAll ();
		contentId = "22";
		setContent ();

		Finger22.Show ();
		Shop22.Show ();
		
		Shop22.UIEventListener().onClick = go =>{
			(DMApp.GetPrevUIHolder() as ShopUIHolder).BaitLure.UIEventListener().onClick((DMApp.GetPrevUIHolder() as ShopUIHolder).BaitLure);
		};
	}
	
	/// <summary>
	/// The content box stays hidden here as well. The tap looks up the pay-coins button of the
	/// first list entry by full hierarchy path at tap time, presses it, and then runs do24.
	/// </summary>
	private void do23()
	{
		HideAll ();
		contentId = "23";
		
		setContent ();

		Finger23.Show ();
		ShopDetail23.Show ();

		Mask23.Show ();
		
		ShopDetail23.UIEventListener().onClick = go =>{
			GameObject item = GameObject.Find("UIRoot2D_Shop/ShopDetail/ListView/UIWrap/0/Btn_PayCoins");
			item.UIEventListener().onClick(item);
			do24();
		};
	}
	
	/// <summary>
	/// Parents Mask under the ShopDetail holder's ShopAndTackle child at depth 3. The tap finds the
	/// tackle button by tag and presses it.
	/// </summary>
	private void do24()
	{
		HideAll ();
		contentId = "24";
		ContentBox.Show ();
		setContent ();
		Contine.Hide ();
		
		Finger24.Show ();
		ShopDetail24.Show ();
		
		GameObject parent = DMApp.GetUIHolder<ShopDetailUIHolder>().gameObject.FindChild("ShopAndTackle");
		
		Mask.transform.parent = parent.transform;
		Mask.UISprite().depth = 3;
		Mask.Show ();
		
		ShopDetail24.UIEventListener().onClick = go =>{
			GameObject tackle = GameObject.FindGameObjectWithTag(App.TAG_UI_TACKLE);
			tackle.UIEventListener().onClick(tackle);
		};
	}
	
	/// <summary>
	/// Content box stays hidden. The tap goes to BaitLure on the previous TackleBoxUIHolder.
	/// </summary>
	private void do25()
	{
		HideAll ();
		contentId = "25";
		
		setContent ();
		Finger25.Show ();
		TackleBox25.Show ();
		
		TackleBox25.UIEventListener().onClick = go =>{
			(DMApp.GetPrevUIHolder() as TackleBoxUIHolder).BaitLure.UIEventListener().onClick((DMApp.GetPrevUIHolder() as TackleBoxUIHolder).BaitLure);
		};
	}
	
	/// <summary>
	/// Moves the anchor to offset (0, -0.2). The tap presses Equip on the list entry at index 1,
	/// found by path at tap time, and then runs do27.
	/// </summary>
	private void do26()
	{
		HideAll ();
		contentId = "26";
		ContentBox.Show ();
		setContent ();
		Contine.Hide ();
		
		Finger26.Show ();
		TackleDetail26.Show ();
		Mask26.Show ();

		ContentBox.GetComponent<UIAnchor>().relativeOffset = new UnityEngine.Vector2 (0, -0.2f);
		ContentBox.GetComponent<UIAnchor>().enabled = true;
		
		TackleDetail26.UIEventListener().onClick = go =>{
			GameObject equip = GameObject.Find("UIRoot2D_Tackle/TackleDetail/ListView/UIWrap/1/Equip");
			equip.UIEventListener().onClick(equip);
			do27();
		};
	}
	
	/// <summary>
	/// Mask is not reparented here, so after HideAll it stays under this holder and sits 3 below
	/// Close27. The tap ends the equipment part and runs do28.
	/// </summary>
	private void do27()
	{
		HideAll ();
		contentId = "27";
		ContentBox.Show ();
		setContent ();
		Contine.Hide ();
		
		Finger27.Show ();
		TackleDetail27.Show ();
		Mask.UISprite().depth = Close27.UISprite().depth - 3;
		Mask.Show ();
		Close27.Show ();

		TackleDetail27.UIEventListener().onClick = go =>{
			FinishTutoriaEquipment();
			do28();
		};
	}
	
	/// <summary>
	/// Skips HideAll. It clears the fishing switches and calls FinishTutorial, which persists both
	/// parts as done. It then builds an Intent for the free coins gift URI with CloseAll and
	/// DialogTween and calls Go.
	/// </summary>
	private void do28()
	{
		contentId = "28";
		setContent ();
		NoRush = false;
		IsNoRunAway = false;
		NoCatch = false;
		FinishTutorial ();
		new Intent(App.FREE_COINS_GIFT_URI).CloseAll().DialogTween().Go();
	}

	#endregion
}
