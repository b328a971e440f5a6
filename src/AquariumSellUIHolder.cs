/*
 * Runs the sell confirmation for one aquarium fish: Refresh turns the fish's weight and feed
 * history into a coin and XP offer, and Yes pays both to the player, plays fly-up icons and
 * returns to the aquarium screen. OnOpen reads the Aquarium from the intent, computes the offer,
 * shows the pooled 3D fish in FishBack and registers with BuyManager; OnClose pools the model and
 * undoes that setup. Close and No return to the detail dialog in the fishing scene and step back
 * one screen elsewhere.
 */
using UnityEngine;
using DalteRex;

public class AquariumSellUIHolder : DalteRex.BaseUIHolder
{
	[Binding]
	public GameObject Close;
	[Binding]
	public GameObject No;
	[Binding]
	public GameObject Yes;
	[Binding]
	public UILabel ShowCoinsText;
	[Binding]
	public UILabel ShowXpText;
	[Binding]
	public GameObject BottomRight;
	[Binding]
	public GameObject TopLeft;
	[Binding]
	public GameObject FishBack;
	#region inteligent
	private Aquarium aquarium;
	private int coins;
	private int xp;
	private GameObject fishGo;
	#endregion

	// 在这里注册UI的按钮等控件事件
	public override void OnCreate()
	{
		this.Close.GetComponent<UIEventListener>().onClick = (go) =>
		{
			if (App.IsFishingScene())
			{
				new DalteRex.Intent(App.AQUARIUM_DETAIL_URI).CloseAll().DialogTween().Go();
			}
			else
			{
				this.Back(1);
			}
			SoundManager.Instance.PlayButton();
		};

		this.No.GetComponent<UIEventListener>().onClick = (go) =>
		{
			if (App.IsFishingScene())
			{
				new DalteRex.Intent(App.AQUARIUM_DETAIL_URI).CloseAll().DialogTween().Go();
			}
			else
			{
				this.Back(1);
			}
			SoundManager.Instance.PlayButton();
		};

		this.Yes.GetComponent<UIEventListener>().onClick = (go) =>
		{
			// Pays the coins and xp stored by the last Refresh, so Refresh must have run for this
			// aquarium first.
			Player.CurrentPlayer().GetCoinsBySellFish(aquarium, coins);
			Player.CurrentPlayer().AddXP(xp);
			// tween
			IconTween.Begin(this.Yes.transform.localPosition + new Vector3(0, 20, 0), "coin", coins);
			IconTween.Begin(this.Yes.transform.localPosition + new Vector3(0, 50, 0), "xp", xp);
			// back
			if (App.IsFishingScene())
			{
				new DalteRex.Intent(App.AQUARIUM_URI).NoTween().CloseAll().DialogTween().Go();
			}
			else
			{
				new DalteRex.Intent(App.AQUARIUM_URI).NoTween().CloseCurrent(2).Go();
			}

			SoundManager.Instance.PlayCoins();
		};
	}

	public void Refresh()
	{
		FishType fishType = aquarium.GetFishType();

		// The value grows with the square of the weight ratio and with the number of energy and
		// bucks feedings. Example: SellCoinRatio 1, Coins 7, weight 1.5 over base 1 (ratio squared
		// 2.25), two energy feedings at coefficient 0.1 and none with bucks gives 7 × 2.25 × 1.2 =
		// 18.9, rounded up to 19.
		coins = Mathf.CeilToInt(GlobalConfig.Data().SellCoinRatio
			* fishType.Coins
			* (aquarium.Weight / fishType.Weight)
			* (aquarium.Weight / fishType.Weight)
			* (1 + aquarium.NFeedEnergy * GlobalConfig.Data().EnergyFeedCoef + aquarium.NFeedBucks * GlobalConfig.Data().BucksFeedCoef));
		// XP uses the same weight and feeding factors, with its own ratio and the species XP.
		xp = Mathf.CeilToInt(
					GlobalConfig.Data().SellXPRatio
					* fishType.GetXP()
					* (aquarium.Weight / fishType.Weight)
					* (aquarium.Weight / fishType.Weight)
					* (1 + aquarium.NFeedEnergy * GlobalConfig.Data().EnergyFeedCoef + aquarium.NFeedBucks * GlobalConfig.Data().BucksFeedCoef)
			);

		this.ShowXpText.text =  xp + "";
		this.ShowCoinsText.text =  coins + "";
		
	}


	// 打开时会调用
	public override void OnOpen(Intent intent)
	{
		// Keeps the previous aquarium when the intent carries none.
		if (intent.GetData("aquarium") != null)
		{
			this.aquarium = intent.GetData("aquarium") as Aquarium;
		}

		this.Refresh();
		CameraFor3DManager.FixCameraFor3D(cameraFor3d.Item2);
		this.genFish(this.FishBack);
		if (fishGo != null)
		{
			NGUITools.SetLayer(fishGo, cameraFor3d.Item1);
		}
		SoundManager.Instance.PlayMenuPopout();
		BuyManager.Insert(this.gameObject, true, true);
		EffectManager.Instance.InsertBubble(this.FishBack);
		if (App.IsFishingScene())
		{
			FishManager.Instance.DisableUseViewDir();
		}
		AndroidJavaManager.ShowFeatureView();
	}

	public override void OnClose()
	{
		// Unlike the detail dialog, this one pools the model at once rather than after the close
		// tween.
		FishManager.Instance.IntoPool(fishGo);
		BuyManager.Release();
		EffectManager.Instance.ReleaseBubble();
		if (App.IsFishingScene())
		{
			FishManager.Instance.EnableUseViewDir();
		}
		AndroidJavaManager.CloseFeatureView();
	}

	public override void OnCloseTweenFinish()
	{
	}

	public override void OnPause()
	{
		// Pausing only hides the feature view; the bubble effect and the fish model stay in place.
		AndroidJavaManager.CloseFeatureView();
	}

	public override void OnResume()
	{
		// Recomputes the offer when this dialog returns to the front.
		this.Refresh();
		AndroidJavaManager.ShowFeatureView();
	}

	#region utility
	private void genFish(GameObject holder)
	{
		FishLightManager.Instance.gameObject.transform.eulerAngles = new Vector3(28.55248f, 311.5634f, 355.5355f);

		FishType fishType = FishType.FindByUID(aquarium.FishTypeUID);
		fishGo = FishManager.Instance.GetFishByUID(fishType.UID);
		fishGo.Show();
		FishManager.Instance.PlaySwimming(fishGo);
		fishGo.transform.parent = holder.transform;

		FishManager.Instance.FixFishTransformOnDisplayOne(fishGo);
	}
	#endregion
}
