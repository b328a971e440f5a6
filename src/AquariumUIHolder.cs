/*
 * Shows only the tanks that hold a fish, rebuilt from Aquarium.GetUsedAquarium on open and again
 * on resume, so changes made on a screen opened from here show once that screen closes. Navigation
 * depends on the scene: in the fishing scene each tap opens its screen with CloseAll, while
 * elsewhere the tank shop opens with a mask and a fish's detail replaces this screen.
 */
using System.Collections.Generic;
using UnityEngine;
using DalteRex;

/// <summary>
/// The aquarium: tanks used of total, one row per kept fish (a row opens its detail) and Expand,
/// which opens the tank shop.
/// </summary>
public class AquariumUIHolder : DalteRex.BaseUIHolder
{
	[Binding]
	public GameObject ListView;
	[Binding]
	public UIWrapContent UIWrap;
	[Binding]
	public UILabel AquariumNumText;
	[Binding]
	public GameObject Expand;
	[Binding]
	public GameObject Close;
	#region inteligent
	/// <summary>
	/// Filled by Refresh before the wrap list is rebuilt, because the row callbacks index into it.
	/// </summary>
	private List<Aquarium> aquariums;
	#endregion

	public void Refresh()
	{
		this.aquariums = Aquarium.GetUsedAquarium();
		// Shows used tanks over all tanks, so with 3 fish kept in 5 tanks the label reads "3 / 5".
		this.AquariumNumText.text = this.aquariums.Count + " / " + ActiveStore.ASModel<Aquarium>.GetAll().Count;
		// Rows count down from realIndex 0, so row -k shows aquariums[k]; none when the tanks are empty.
		this.UIWrap.minIndex = 1 - this.aquariums.Count;
		this.UIWrap.maxIndex = 0;
		this.UIWrap.Refresh(true);
	}

	public override void OnOpen(Intent intent)
	{
		this.Close.Hide();
		if (App.IsFishingScene())
		{
			this.Close.Show();
		}
		this.ListView.UIPanel().depth = this.gameObject.UIPanel().depth + 1;
		TopOnStart.Reposition("aquarium", this.ListView);
		this.Refresh();
		SoundManager.Instance.PlayMenuPopout();
	}

	public override void OnResume()
	{
		this.Refresh();
	}

	#region event
	public override void OnCreate()
	{
		// The lambda reads the field when it is called, so rows always index the list from the
		// latest Refresh.
		this.UIWrap.onInitializeItem = (go, wrapIndex, realIndex) => this.refreshItem(go, this.aquariums[-realIndex]);

		this.Close.GetComponent<UIEventListener>().onClick = (go) =>
		{
			new Intent(App.FISHING_URI).CloseAll().DialogTween().Go();
			SoundManager.Instance.PlayButton();
		};

		this.Expand.GetComponent<UIEventListener>().onClick = (go) =>
		{
			if (App.IsFishingScene())
			{
				// Both branches pass fromAquarium = 1 to the tank shop and differ only in how the
				// current screens are handled.
				new Intent(App.AQUARIUM_EXPAND_URI).PutData("fromAquarium", 1).CloseAll().DialogTween().Go();
			}
			else
			{
				new Intent(App.AQUARIUM_EXPAND_URI).PutData("fromAquarium", 1).OpenMask().DialogTween().Go();
			}
			SoundManager.Instance.PlayButton();
		};
	}

	private void refreshItem(GameObject item, Aquarium aquarium)
	{
		FishType fishType = aquarium.GetFishType();
		item.FindChild("Icon").UISprite().spriteName = fishType.UID;
		item.FindChild("FishName").UILabel().text = fishType.Name;
		item.FindChild("WeightText").UILabel().text = aquarium.Weight.ToString("0.0");
		item.FindChild("New").SetActive(aquarium.IsNew);
		item.OnClick((go) =>
		{
			// Opening a fish clears and saves its New mark, so Aquarium.HaveNewFish no longer
			// counts it.
			aquarium.IsNew = false;
			aquarium.Save();
			if (App.IsFishingScene())
			{
				new Intent(App.AQUARIUM_DETAIL_URI).PutData("aquarium", aquarium).CloseAll().DialogTween().Go();
			}
			else
			{
				new Intent(App.AQUARIUM_DETAIL_URI).PutData("aquarium", aquarium).CloseCurrent().Go();
			}
			SoundManager.Instance.PlayButton();
		});
	}
	#endregion
}
