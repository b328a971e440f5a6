/*
 * Drives the fish detail dialog for one aquarium: it shows the fish's name, grade stars, weight
 * and a fill bar against its maximum weight, and lets the player feed it with energy or bucks or
 * open the sell dialog. OnOpen takes the Aquarium from the intent, fills the labels through
 * Refresh, takes a 3D fish model from the FishManager pool into FishBack, and greys the feed
 * buttons through handleMax once the cap is reached. Each feed handler checks the cap, charges the
 * player, feeds the fish, then calls handleMax before Refresh so the clamped weight is what gets
 * shown. Extra setup and teardown run only in the fishing scene, and the model goes back to the
 * pool after the close tween.
 */
using UnityEngine;
using DalteRex;
using System;
using UniRx;

public class AquariumDetailUIHolder : DalteRex.BaseUIHolder
{
	[Binding]
	public GameObject Sell;
	[Binding(Name = "Btn_PayEnergy")]
	public GameObject PayEnergy;
	[Binding(Name = "Btn_PayBucks")]
	public GameObject PayBucks;
	[Binding]
	public GameObject Stars5;
	[Binding]
	public UILabel FishName;
	[Binding]
	public GameObject Max;
	[Binding]
	public UILabel FoodText1;
	[Binding]
	public UILabel FoodText2;
	[Binding]
	public UILabel PayEnergyText;
	[Binding]
	public UILabel PayBucksText;
	[Binding]
	public UILabel WeightText;
	[Binding]
	public UISprite WeightProgress;
	[Binding(Name = "Back")]
	public GameObject Back_;
	[Binding]
	public GameObject BottomRight;
	[Binding]
	public GameObject TopLeft;
	[Binding]
	public GameObject FishBack;
	[Binding]
	public GameObject Close;
	[Binding]
	public GameObject GradeText; //评级信息
	#region inteligent
	private GameObject fishGo;
	private Aquarium aquarium;
	private bool canFeed = true;
	#endregion

	public void Refresh()
	{
		FishType fishType = aquarium.GetFishType();

		this.FishName.text = fishType.Name;
		this.FoodText1.text = "weight\n+" + GlobalConfig.Data().FishIncByBucks * 100 + "%";
		this.FoodText2.text = "weight\n+" + GlobalConfig.Data().FishIncByEnergy * 100 + "%";
		this.PayEnergyText.text = "1";
		this.PayBucksText.text = GlobalConfig.Data().FoodPriceBucks + "";
		this.WeightText.text = aquarium.Weight.ToString("0.0");
		// The cap is the species base weight times FishIncMax; with Weight 2 and FishIncMax 1.5
		// the cap is 3, so a fish at 1.5 fills the bar to 0.5.
		float max = fishType.Weight * GlobalConfig.Data().FishIncMax;
		this.WeightProgress.fillAmount = aquarium.Weight / max;

		// Shows the second underscore-separated segment of the grade string, so the string must
		// contain at least one underscore or indexing fails.
		this.GradeText.UILabel().text = "( " + fishType.GetGrade().Split(new char[] { '_' })[1] + " )";
		StarManager.Instance.Select5().Set(Stars5, fishType.Grade);
	}

	/// <summary>
	/// Clamps the stored weight to the cap and greys both feed buttons and their prices when the
	/// fish is full; below the cap it restores white and hides the Max marker. The clamp writes
	/// back into the Aquarium, so any overshoot from the last feeding is dropped.
	/// </summary>
	private void handleMax()
	{
		float max = aquarium.GetFishType().Weight * GlobalConfig.Data().FishIncMax;
		if (aquarium.Weight >= max)
		{
			aquarium.Weight = max;
			this.Max.Show();
			this.PayEnergy.UISprite().color = Color.gray;
			this.PayEnergyText.color = Color.gray;
			this.PayBucks.UISprite().color = Color.gray;
			this.PayBucksText.color = Color.gray;
		}
		else
		{
			this.PayEnergy.UISprite().color = Color.white;
			this.PayEnergyText.color = Color.white;
			this.PayBucks.UISprite().color = Color.white;
			this.PayBucksText.color = Color.white;
			this.Max.Hide();
		}
	}

	// 打开时会调用
	public override void OnOpen(Intent intent)
	{
		this.Close.Hide();
		if (App.IsFishingScene())
		{
			this.Close.Show();
		}

		// The aquarium is replaced only when the intent carries one, so an open without data
		// reuses the previous fish.
		if (intent.GetData("aquarium") != null)
		{
			this.aquarium = intent.GetData("aquarium") as Aquarium;
		}
		// Refresh and genFish both read the aquarium, so it must be set before this point.
		this.Refresh();
		this.genFish(this.FishBack);
		CameraFor3DManager.FixCameraFor3D(cameraFor3d.Item2);
		if (fishGo != null)
		{
			// Moves the model and all its children onto the layer that the 3D camera renders.
			NGUITools.SetLayer(fishGo, cameraFor3d.Item1);
		}

		SoundManager.Instance.PlayMenuPopout();
		this.handleMax();
		EffectManager.Instance.InsertBubble(this.FishBack);

		canFeed = true;

		//控制buymanager
		if (App.IsFishingScene())
		{
			BuyManager.Insert(this.gameObject, false, true);
		}
		if(App.IsFishingScene())
		{
			FishManager.Instance.DisableUseViewDir();
		}
		if (App.IsFishingScene())
		{
			AndroidJavaManager.ShowFeatureView();
		}
	}

	public override void OnClose()
	{
		EffectManager.Instance.ReleaseBubble();
		//控制buymanager
		if (App.IsFishingScene())
		{
			BuyManager.Release();
		}

		if(App.IsFishingScene())
		{
			FishManager.Instance.EnableUseViewDir();
		}
		if(App.IsFishingScene())
		{
			AndroidJavaManager.CloseFeatureView();
		}
	}

	public override void OnCloseTweenFinish()
	{
		// The model is pooled only after the close tween ends, so it stays visible while the
		// dialog animates out.
		FishManager.Instance.IntoPool(fishGo);
	}

	public override void OnPause()
	{
		EffectManager.Instance.ReleaseBubble();
	}

	public override void OnResume()
	{
		this.Refresh();
		EffectManager.Instance.InsertBubble(this.FishBack);
		canFeed = true;
	}

	#region event
	// 在这里注册UI的按钮等控件事件
	public override void OnCreate()
	{
		this.Close.GetComponent<UIEventListener>().onClick = (go) =>
		{
			if (App.IsFishingScene())
			{
				new DalteRex.Intent(App.FISHING_URI).CloseAll().DialogTween().Go();
			}
			SoundManager.Instance.PlayButton();
		};

		this.Back_.GetComponent<UIEventListener>().onClick = (go) =>
		{
			if (App.IsFishingScene())
			{
				new DalteRex.Intent(App.AQUARIUM_URI).CloseAll().DialogTween().Go();
			}
			else
			{
				new Intent(App.AQUARIUM_URI).ReverseTween().CloseCurrent(1).Go();
			}

			SoundManager.Instance.PlayButton();
		};

		this.Sell.GetComponent<UIEventListener>().onClick = (go) =>
		{
			if (App.IsFishingScene())
			{
				new Intent(App.AQUARIUM_SELL_URI).PutData("aquarium", aquarium).CloseAll().DialogTween().Go();
			}
			else
			{
				new Intent(App.AQUARIUM_SELL_URI).PutData("aquarium", aquarium).OpenMask().DialogTween().Go();
			}
			SoundManager.Instance.PlayButton();
		};

		this.PayEnergy.GetComponent<UIEventListener>().onClick = (go) =>
		{
			// A fish already at the cap ignores the click, and nothing is charged.
			float max = aquarium.GetFishType().Weight * GlobalConfig.Data().FishIncMax;
			if (aquarium.Weight >= max)
			{
				return;
			}
			// Energy below 1, for example 0, opens the energy purchase dialog instead of feeding.
			if (Player.CurrentPlayer().PlayerEnergy - 1 < 0)
			{
				// 能量不足，购买界面
				this.GoAsDialog(App.BUY_ENERGY_URI);
			}
			else
			{
				// 能量够

				// aquarium
				Player.CurrentPlayer().FeedFish(aquarium, false);

				// player
				Player.CurrentPlayer().AddEnergy(-1);
				// handleMax runs before Refresh so the label and bar show the weight after
				// clamping.
				this.handleMax();
				// achievement
				Achievement.Delicious();
				this.Refresh();
				SoundManager.Instance.PlayFishGrowUp();
				EffectManager.Instance.Feed(FishBack);
			}
		};

		this.PayBucks.GetComponent<UIEventListener>().onClick = (go) =>
		{
			float max = aquarium.GetFishType().Weight * GlobalConfig.Data().FishIncMax;
			if (aquarium.Weight >= max)
			{
				return;
			}
			// If the bucks payment fails, the handler returns before feeding.
			if (!Player.CurrentPlayer().SpendMoney(GlobalConfig.Data().FoodPriceBucks, true, null))
			{
				return;
			}
			// aquarium
			Player.CurrentPlayer().FeedFish(aquarium, true);
			this.handleMax();
			// achievement
			Achievement.Delicious();
			this.Refresh();
			SoundManager.Instance.PlayFishGrowUp();
			EffectManager.Instance.Feed(FishBack);

			// Sets canFeed back to true half a second later on the main thread.
			Observable.Timer(TimeSpan.FromSeconds(0.5), Scheduler.MainThread)
				.ObserveOnSceneThread()
				.Subscribe((e) =>
				{
				canFeed = true;
				});
		};
	}
	#endregion
	#region utility
	private void genFish(GameObject holder)
	{
		// Resets the shared fish light to a fixed rotation before the model is shown.
		FishLightManager.Instance.gameObject.transform.eulerAngles = new Vector3(28.55248f, 311.5634f, 355.5355f);

		FishType fishType = FishType.FindByUID(aquarium.FishTypeUID);
		// Takes a model for the species from the FishManager pool; it is parented under holder
		// here and handed back with IntoPool when the dialog closes.
		fishGo = FishManager.Instance.GetFishByUID(fishType.UID);
		fishGo.Show();
		FishManager.Instance.PlaySwimming(fishGo);
		fishGo.transform.parent = holder.transform;

		FishManager.Instance.FixFishTransformOnDisplayOne(fishGo);
	}
	#endregion
}
