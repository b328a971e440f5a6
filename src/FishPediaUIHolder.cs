using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DalteRex;

/// <summary>
/// The fish book: every fish type in order, caught or not, with its "new" tag and best weight; a
/// row opens the fish detail.
/// </summary>
public class FishPediaUIHolder : DalteRex.BaseUIHolder
{
	[Binding]
	public GameObject ListView;
	[Binding]
	public UIWrapContent UIWrap;
	#region inteligent
	private List<FishType> fishTypes;
	#endregion

	public override void OnCreate()
	{
		// Rows count down from realIndex 0, so row -k shows fishTypes[k].
		this.UIWrap.onInitializeItem = (go, wrapIndex, realIndex) => this.refreshItem(go, this.fishTypes[-realIndex]);
	}

	public override void OnOpen(Intent intent)
	{
		this.fishTypes = FishType.GetAll().OrderBy(e => e.Order).ToList();
		this.UIWrap.minIndex = 1 - this.fishTypes.Count;
		this.UIWrap.maxIndex = 0;
		this.ListView.UIPanel().depth = this.gameObject.UIPanel().depth + 1;
		TopOnStart.Reposition("fishPedia", this.ListView);
		this.UIWrap.Refresh(true);
		SoundManager.Instance.PlayMenuPopout();
	}

	public override void OnResume()
	{
		this.UIWrap.Refresh();
	}

	private void refreshItem(GameObject item, FishType fishType)
	{
		item.FindChild("Icon").UISprite().spriteName = fishType.UID;
		item.FindChild("Icon").UISprite().color = fishType.Catched ? Color.white : Color.gray;
		item.FindChild("FishName").UILabel().text = fishType.Name;
		item.FindChild("WeightText").UILabel().text = fishType.Catched ? fishType.MaxWeight.ToString("0.00") : "???";
		item.FindChild("New").SetActive(fishType.IsNew);
		item.OnClick((go) =>
		{
			fishType.IsNew = false;
			fishType.Save();
			new Intent(App.FISH_DETAIL_URI).PutData("fish", fishType).CloseCurrent().Go();
			SoundManager.Instance.PlayButton();
		});
	}
}
