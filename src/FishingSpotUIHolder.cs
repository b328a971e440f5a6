/*
 * Runs the fishing-spot picker, a horizontally scrolled wrap list of eleven cells. refreshItem
 * fills each cell from the places list sorted by Order, giving it a pooled 3D fish, a lock state
 * and a click handler that starts fishing, asks for energy or opens a challenge dialog. OnCreate
 * wires the buttons and callbacks once, and OnOpen and OnResume refresh the list and the daily
 * bonus and limited-time badges. The scroll position is saved into listViewData on close and
 * restored on the next open, unless To_Latest_Scene asks to jump to the latest place instead. Fish
 * objects are cached per cell through ItemData and returned to FishManager's pool when the close
 * tween ends.
 */
using System.Linq;
using DalteRex;
using System.Collections.Generic;
using UnityEngine;

public class FishingSpotUIHolder : BaseUIHolder
{
	/// <summary>
	/// When true at open, OnOpen scrolls to Place.GetLatestPlace() instead of the saved position,
	/// and toLatestScene resets it to false so the jump happens once.
	/// </summary>
	public static bool To_Latest_Scene = false;

	[Binding]
	public UILabel DailyBonusText;
	[Binding]
	public UILabel LimitedTimeText;

	[Binding]
	public GameObject Left;
	[Binding]
	public GameObject Right;
	[Binding(Name = "DailyBonus")]
	public GameObject DailyBonus_;
	[Binding(Name = "LimitedTimeOffer")]
	public GameObject LimitedTimeOffer_;
	[Binding]
	public GameObject TimeRedPoint;

	[Binding]
	public GameObject ListView;
	[Binding]
	public GameObject BottomRight;
	[Binding]
	public GameObject TopLeft;

	[Binding]
	public UIWrapContent UIWrap;
	/// <summary>
	/// Every Place sorted by Order; a cell's realIndex indexes straight into this list.
	/// </summary>
	private List<Place> places;
	/// <summary>
	/// ItemData keys under which each cell caches the fish type it shows and the fish GameObject
	/// built for it.
	/// </summary>
	private static string Key_FishType = "Key_FishType";
	private static string Key_Fish_Go = "Key_Fish_Go";
	private static string Key_FishingSpot_Index = "Key_FishingSpot_Index";
	private OnListViewMove onListViewMove;
	/// <summary>
	/// Every fish handed out by genFish, so OnCloseTweenFinish can return them all to the pool at
	/// once.
	/// </summary>
	private List<GameObject> fishGos = new List<GameObject>();


	/// <summary>
	/// Saved local positions of the list and of each wrap child, keyed by child name; filled on
	/// close and read on the next open of this same instance.
	/// </summary>
	private Dictionary<string, Vector3> listViewData = new Dictionary<string, Vector3>();
	private static string Place_Key = "Place_Key";

	private void recordListViewData()
	{
		var key = "Key_FishingSpot_ListView_Position";
		listViewData[key] = ListView.transform.localPosition;
		UIWrap.GetChildren().ForEach (e =>{
			var key2 = "Key_FishingSpot_" + e.name + "_Position";
			listViewData[key2] = e.transform.localPosition;
		});
	}

	private void restoreListViewData()
	{
		var key = "Key_FishingSpot_ListView_Position";
		if (listViewData.ContainsKey (key))
		{
			ListView.transform.localPosition = listViewData[key];
			// The clip offset must mirror the list offset (position x -1000 gives clipOffset x
			// 1000), or the panel would clip away the visible cells.
			ListView.UIPanel().clipOffset = new Vector2(-ListView.transform.localPosition.x, 0);
		}
		UIWrap.GetChildren().ForEach (e =>{
			var key2 = "Key_FishingSpot_" + e.name + "_Position";
			if (listViewData.ContainsKey(key2))
			{
				e.transform.localPosition = listViewData[key2];
			}
		});
		// Converts the restored offset back to a cell index: with cellWidth 500, x -1500 gives
		// floor(-3) = -3, so index 3, and a partly scrolled -1250 gives floor(-2.5) = -3, also 3.
		var restoreIndex = Mathf.Abs (Mathf.FloorToInt (ListView.transform.localPosition.x / UIWrap.cellWidth));
		@_.Log("restoreListViewData$$$$$$$$$$$$$$%%%%%%%%%%%%^^^^^^^^:"+restoreIndex);

		// Tells OnListViewMove the current cell so its Prev/Next and the arrow state start from
		// there; the scroll view is then moved one unit after the positions were set directly.
		onListViewMove.To(restoreIndex);
		ListView.GetComponent<UIScrollView>().MoveRelative(new Vector3(1, 0, 0));
	}

	private void toLatestScene()
	{
		To_Latest_Scene = false;
		var place = Place.GetLatestPlace();
		// Order is 1-based; Order 3 gives index 2, so at cellWidth 500 the list moves to x -1000
		// with clipOffset 1000, and the children are laid out at 1000, 1500, 2000 and so on.
		var index = place.Order - 1;

		ListView.transform.localPosition = new Vector3(- index * UIWrap.cellWidth,  0f, 0f);
		ListView.UIPanel().clipOffset = new Vector2(index * UIWrap.cellWidth, 0);
		UIWrap.GetChildren().ForEach (e => {
			e.transform.localPosition = new Vector3(index * UIWrap.cellWidth, 0f, 0f);
			index++;
		});

		// index was advanced by the loop above, so the target cell is recomputed from Order.
		onListViewMove.To(place.Order - 1);

		ListView.GetComponent<UIScrollView>().MoveRelative(new Vector3(1, 0, 0));
	}

	public override void OnCreate ()
	{
		fishGos.Clear();
		Left.OnClick(delegate(GameObject go) {
			onListViewMove.Prev();
			SoundManager.Instance.PlaySwitch();
		});
		DailyBonus_.OnClick(delegate(GameObject go){
			GoAsDialog(App.DAILY_BONUS_URI);
			SoundManager.Instance.PlayButton();
		});
		LimitedTimeOffer_.OnClick(delegate(GameObject go){
			GoAsDialog(App.LIMITED_TIME_URI);
			SoundManager.Instance.PlayButton();
		});
		Right.OnClick(delegate(GameObject go) {
			onListViewMove.Next();
			SoundManager.Instance.PlaySwitch();
		});

		onListViewMove = ListView.GetComponent<OnListViewMove>();
		// onMoveFinish keeps the arrows in step with the current cell after every move.
		onListViewMove.OnMoveFinish += onMoveFinish;

		// Eleven cells, indices 0 to 10, matching Num; refreshItem reads places[realIndex], so
		// places needs at least eleven entries.
		UIWrap.minIndex = 0;
		UIWrap.maxIndex = 10;
		onListViewMove.Num = 11;
		places = ActiveStore.ASModel<Place>.GetAll().OrderBy(e => e.Order).ToList();
		UIWrap.onInitializeItem = onInitItem;
		// Subscribed once on create; each tick reruns handleLimitedTimeOffer and ignores the time
		// string passed in.
		LimitedTimeOffer.OnLimitedTime += onLimitedTime;
	}

	/// <summary>
	/// Shows both arrows, then hides Left on the first cell or Right on the last; with num 11,
	/// index 10 hides Right. Because of the else-if, a single-cell list hides only Left.
	/// </summary>
	private void onMoveFinish(int index, int num)
	{
		Left.Show();
		Right.Show();
		if (index == 0)
		{
			Left.Hide();
		}else if (index == num - 1)
		{
			Right.Hide();
		}
	}
	private void onInitItem(GameObject go, int wrapIndex, int realIndex)
	{
		@_.Log("##### realIndex:"+realIndex);
		refreshItem(go, realIndex);
	}

	public override void OnOpen (Intent intent)
	{
		// Keeps the list panel drawn just below this screen's panel.
		ListView.UIPanel().depth = gameObject.UIPanel().depth - 1;
		UIWrap.Refresh (false, false);

		// cameraFor3d.Item2 is fitted between the TopLeft and BottomRight anchors; refreshItem
		// uses Item1 as the layer for the fish.
		CameraFor3DManager.FixCameraFor3D(cameraFor3d.Item2, TopLeft, BottomRight);
		handleDailyBonus();
		handleLimitedTimeOffer();
		
		AchievementTimer.CheckTime();

		if (TutorialUIHolder.IsTutorial_Fishing) {
			// The tutorial screen opens on top without a tween and without being recorded.
			new Intent(App.TUTORIAL_URI).NoTween().DisableAll().NoRecord().Go();
		}

		// handleLimitedTimeOffer above may have just cleared NeverOpened, so this check must stay
		// after it.
		if(!LimitedTimeOffer.NeverOpened){
			LimitedTimeOffer.LoopHandleLimitedTimeOffer ();
		}
		if (To_Latest_Scene)
		{
			toLatestScene();
		}else
		{
			restoreListViewData();
		}
	}

	private void handleDailyBonus()
	{
		if (DailyBonus_ == null) {
			return;
		}
		// Updates the bonus timing before OpenDailyBonusFirstToday and GetOverNum are read.
		DailyBonus.HandleDailyBonusTime();
		
		var playDaily = DailyBonus.OpenDailyBonusFirstToday;
		var overNum = DailyBonus.GetOverNum();
		// The badge needs at least one fishing session played, a nonzero count and no tutorial;
		// the dialog opens by itself only when OpenDailyBonusFirstToday is true.
		if (DailyBonus.FishingPlayOnce && overNum != 0 && !TutorialUIHolder.IsTutorial)
		{
			DailyBonus_.Show();
			DailyBonusText.text = overNum.ToString();
			if (playDaily)
			{
				GoAsDialog(App.DAILY_BONUS_URI);
			}
		}
		else
		{
			DailyBonus_.Hide();
		}	
	}

	private void onLimitedTime(string timeStr)
	{
		handleLimitedTimeOffer();
	}

	private void handleLimitedTimeOffer()
	{
		if (LimitedTimeOffer_ == null) {
			return;
		}
		// NeverOpened is cleared once the player has fished and HaveSomeDay holds; nothing here
		// sets it back to true.
		if (LimitedTimeOffer.NeverOpened && DailyBonus.FishingPlayOnce && DailyBonus.HaveSomeDay)
			LimitedTimeOffer.NeverOpened = false;
		// Finished hides the offer whatever the other flags say; otherwise the offer shows with
		// its time string only under the same two conditions.
		if (LimitedTimeOffer.Finished)
		{
			LimitedTimeOffer_.Hide();
		}else if(DailyBonus.FishingPlayOnce && DailyBonus.HaveSomeDay)
		{
			LimitedTimeOffer_.Show();
			LimitedTimeText.text = LimitedTimeOffer.GetTimeStr();
		}else
		{
			LimitedTimeOffer_.Hide();
		}
	}

	public override void OnClose ()
	{
		EffectManager.Instance.ReleaseBubble();
		// Saved here so restoreListViewData can return to this position on the next open.
		recordListViewData();
	}
	
	public override void OnCloseTweenFinish ()
	{
		// Returns every tracked fish to the pool and wipes each cell's cached type and object, so
		// the next refreshItem builds fresh fish.
		FishManager.Instance.IntoPool(fishGos);
		fishGos.Clear();
		UIWrap.gameObject.GetAllFirstLevelChilds().ToList().ForEach(e => { ItemData.Set(e, Key_FishType, null);});
		UIWrap.gameObject.GetAllFirstLevelChilds().ToList().ForEach(e => { ItemData.Set(e, Key_Fish_Go, null);});
	}

	public override void OnPause ()
	{
		EffectManager.Instance.ReleaseBubble();
	}

	public override void OnResume ()
	{
		UIWrap.Refresh(false, false);

		handleDailyBonus();
		handleLimitedTimeOffer();
		AchievementTimer.CheckTime();
	}

	private GameObject genFish(int index, GameObject holder)
	{
		// The shared fish light is turned to a fixed angle before each fish is shown.
		FishLightManager.Instance.gameObject.transform.eulerAngles = new Vector3(17, 312.5f, 355.9f);
		// Takes the fish for the cell's place from FishManager by its pop fish UID and parents it
		// under the holder.
		var fish = FishManager.Instance.GetFishByUID(places[index].GetPopFish().UID);
		fish.Show ();
		fish.transform.parent = holder.transform;

		FishManager.Instance.FixFishTransformOnDisplayOne(fish);

		FishManager.Instance.PlaySwimming (fish);
		fishGos.Add(fish);
		return fish;
	}

	private void refreshItem(GameObject item, int index)
	{
		var place = places [index];

		// Stores the place on the cell, so the click handlers read back whichever place the
		// recycled cell holds at click time.
		item.Set (Place_Key, place);

		var fishName = item.FindChild ("FishName").UILabel ();
		var placeName = item.FindChild ("PlaceName").UILabel ();
		var star5 = item.FindChild ("Stars5");
		var spotPicture = item.FindChild ("SpotPicture");
		var fishBg = item.FindChild ("FishBackground");
		var lock_ = item.FindChild ("Lock");
		var unlockText = item.FindChild ("UnLockText");
		var goFishing = item.FindChild ("GoFishing");
		var fishDetail = item.FindChild ("FishDetail");
		var goFishingLight = item.FindChild ("GoFishingLight");

		fishName.text = place.GetPopFish().Name;
		placeName.text = place.Name;

		StarManager.Instance.Select5().Set(star5, place.Difficuity);
		spotPicture.UISprite().spriteName = place.UID;

		if (fishDetail)
		{
			fishDetail.Show();
		}
		EffectManager.Instance.InsertBubble(fishBg);

		spotPicture.GetComponent<UIEventListener>().onClick = delegate(GameObject go) {
			// The level is checked against the place captured here, while the action uses the
			// place stored on the cell, whose object is go.parent().
			if (Player.CurrentPlayer().PlayerLevel >= place.UnlockLevel)
			{
				var clickedPlace = ItemData.Get(go.parent(), Place_Key, null) as Place;
				Player.CurrentPlayer().SetCurrent(clickedPlace);
				if (clickedPlace != null)
				{
					// Order of checks: with no energy the energy shop opens, a place that is not
					// IsAllOk opens the challenge dialog, and only then does fishing start.
					if (Player.CurrentPlayer().PlayerEnergy <= 0)
					{
						GoAsDialog(App.BUY_ENERGY_URI);
					} else if (!clickedPlace.IsAllOk())
					{
						new Intent(App.CHALLENGING_FISHING_SPOT_URI).PutData("place",clickedPlace).OpenMask().DialogTween().Go();
					} else
					{
						if (fishDetail)
						{
							// The loading screen that switches to the Fishing scene opens only
							// when the cell has a FishDetail child; the flag and the sounds below
							// run either way.
							new Intent(App.LOADING_URI).PutData("scene", "Fishing").PutData("uri", App.FISHING_URI).CloseAll().Go();
						}
						DailyBonus.FishingPlayOnce = true;
						SoundManager.Instance.PlayGoFishing();
						SoundManager.Instance.PlayStartMenuMusic(false);
					}
				}
			}
			else
			{
				SoundManager.Instance.PlayLocked();
			}
		};
		if (Player.CurrentPlayer().PlayerLevel >= place.UnlockLevel)
		{
			lock_.Hide();
			unlockText.Hide();
			goFishing.Show();
			goFishingLight.Show();
			spotPicture.UISprite().color = Color.white;
			if (fishDetail)
			{
				// Unlocked cells open the fish detail for the cell's current place; locked cells
				// clear this handler below, so taps on the fish do nothing.
				fishBg.OnClick(delegate(GameObject go) {
					var clickedPlace = ItemData.Get(go.parent(), Place_Key, null) as Place;
					var intent = new Intent(App.FISH_DETAIL_URI);
					intent.PutData("fish", clickedPlace.GetPopFish());
					intent.CloseCurrent(1).Go();
					SoundManager.Instance.PlayButton();
				});
			}
		} else {
			fishBg.GetComponent<UIEventListener>().onClick = null;
			lock_.Show();
			unlockText.Show();
			goFishing.Hide();
			goFishingLight.Hide();
			unlockText.UILabel().text = "Unlock at Lv "+place.UnlockLevel;
			spotPicture.UISprite().color = Color.gray;
			if (fishDetail)
			{
				fishDetail.Hide();
			}
			// Locked cells hide the fish name as well.
			fishName.text = "???";
			
		}

		var fishType = ItemData.Get (item, Key_FishType, null) as FishType;
		var fishGo = ItemData.Get (item, Key_Fish_Go, null) as GameObject;
		// A cell with no cached type gets a new fish; a cell recycled for a place with a different
		// fish returns the old one to the pool and drops it from fishGos before building the new
		// one; a matching fish is kept.
		if (fishType == null)
		{
			fishGo = genFish(index, item.FindChild("FishBackground"));
			ItemData.Set(item, Key_FishType, places[index].GetPopFish());
			ItemData.Set(item, Key_Fish_Go, fishGo);
		}else
		{
			if (fishType != null && fishType.UID != places[index].GetPopFish().UID && fishGo != null)
			{
				FishManager.Instance.IntoPool(fishGo);
				fishGos.Remove(fishGo);
				fishGo = genFish(index, item.FindChild("FishBackground"));
				ItemData.Set(item, Key_FishType, places[index].GetPopFish());
				ItemData.Set(item, Key_Fish_Go, fishGo);
			}
		}
		
		if (fishGo != null)
		{
			NGUITools.SetLayer(fishGo, cameraFor3d.Item1);
		}
		// Locked places draw their fish with color (0,0,0,0), unlocked ones with opaque white.
		if (fishGo != null && Player.CurrentPlayer().PlayerLevel < place.UnlockLevel)
		{
			fishGo.GetComponentInChildren<SkinnedMeshRenderer>().material.color = new Color(0, 0, 0, 0);
		}else
		{
			fishGo.GetComponentInChildren<SkinnedMeshRenderer>().material.color = new Color(1, 1, 1, 1);
		}
	}
}
