/*
 * Shows a scrolling list of treasure award groups, each with four treasure icons and counts, and a
 * claim button that appears only when all four counts are positive. OnCreate loads the award and
 * treasure models sorted by Order, sets the wrap content's index range and subscribes to both
 * repositories. When they change, it reloads, recounts and refreshes the rows. The wrap content
 * asks for rows by zero or negative real index, and onInitItem negates it to pick an award. A
 * claim reads the award stored on the row, grants its bucks, calls AllTreasuresMinusOne on it and
 * starts a buck tween from the button.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UniRx;
using DalteRex;

public class TreasureRoomUIHolder : BaseUIHolder {

    [Binding]
    public UILabel CollectedText;

    [Binding]
    public GameObject ListView;

    [Binding]
    public UIWrapContent UIWrap;

    private List<TreasureAward> treasureAwards;
    private List<Treasure> treasures;

    /// <summary>
    /// Key under which each row stores its TreasureAward, so the claim handler can read it back
    /// from the button's parent.
    /// </summary>
    private static string Treasure_Key = "Treasure_Key";

    override public void OnCreate() {
        treasureAwards = ActiveStore.ASModel<TreasureAward>.GetAll().OrderBy(e => e.Order).ToList();
        treasures = ActiveStore.ASModel<Treasure>.GetAll().OrderBy(e => e.Order).ToList();
        UIWrap.onInitializeItem = onInitItem;
        validate();

        // Zip pairs the n-th emission of each repository, so a reload runs only once both have
        // emitted; Where skips emissions while the holder is inactive or destroyed.
        ActiveStore.ASModel<TreasureAward>.Repository.AsObservable()
            .Zip (ActiveStore.ASModel<Treasure>.Repository.AsObservable(), (x, y) => new { x, y })
            .Where (x => gameObject != null && gameObject.active)
            .ObserveOnSceneThread()
            .Subscribe (x => {
            treasureAwards = ActiveStore.ASModel<TreasureAward>.GetAll().OrderBy(e => e.Order).ToList();
            treasures = ActiveStore.ASModel<Treasure>.GetAll().OrderBy(e => e.Order).ToList();
            validate();
            showCollectedText();
            UIWrap.Refresh();
        });
    }

    private void validate() {
        // Rows run from minIndex up to 0: with 5 awards minIndex is -4, so real indices 0 to -4
        // map to awards 0 to 4; with no awards minIndex is -1.
        UIWrap.minIndex = -(treasureAwards.Count > 0 ? treasureAwards.Count - 1 : 1);
        UIWrap.maxIndex = 0;
    }

    private void showCollectedText() {
        var all = treasures.Count.ToString();
        // A treasure counts as collected only when it is Catched and its Num is above zero.
        var catched = treasures.Where(x => x.Catched && x.Num > 0).Count().ToString();
        CollectedText.text = catched + " / " + all;
    }

    private void onInitItem(GameObject go, int wrapIndex, int realIndex)
    {
        _.Log("##### realIndex:" + realIndex);
        // Real indices lie between minIndex and 0, so negating gives the position in
        // treasureAwards.
        refreshItem(go, -realIndex);
    }

    override public void OnOpen(Intent intent) {
        // Puts the list panel one depth above the holder's own panel so it draws on top.
        ListView.UIPanel().depth = this.gameObject.UIPanel().depth + 1;
        showCollectedText();
        TopOnStart.Reposition("treasure", ListView);
        UIWrap.Refresh();
        SoundManager.Instance.PlayMenuPopout();
    }

    override public void OnOpenTweenFinish() {}

    override public void OnResume() {
        UIWrap.Refresh();
    }

    private void refreshItem(GameObject row, int index) {
        // Indices 0 to 3 of GetTreasures are read without a check, so every award needs at least
        // four treasures.
        var treasureAward = treasureAwards[index];
        // Rows are recycled, so the award is stored on the row for the shared click handler to
        // read the one currently shown.
        ItemData.Set(row, Treasure_Key, treasureAward);
        var treasures = treasureAward.GetTreasures();

        var Buck = row.FindChild("Buck");
        var Btn_Claim = row.FindChild("Btn_Claim");
        var Mark = row.FindChild("Mark");
        var RewardNumText = row.FindChild("RewardNumText");

        var Icon1 = row.FindChild("Icon1");
        var Icon2 = row.FindChild("Icon2");
        var Icon3 = row.FindChild("Icon3");
        var Icon4 = row.FindChild("Icon4");

        var Red1 = row.FindChild("Red1");
        var Red2 = row.FindChild("Red2");
        var Red3 = row.FindChild("Red3");
        var Red4 = row.FindChild("Red4");

        var Number1Text = row.FindChild("Number1Text");
        var Number2Text = row.FindChild("Number2Text");
        var Number3Text = row.FindChild("Number3Text");
        var Number4Text = row.FindChild("Number4Text");

        var GroupName = row.FindChild("GroupName");

        GroupName.UILabel().text = treasureAward.Name;
        RewardNumText.UILabel().text = "+" + treasureAward.AwardBucks;
        Icon1.UISprite().spriteName = treasures[0].UID;
        Icon2.UISprite().spriteName = treasures[1].UID;
        Icon3.UISprite().spriteName = treasures[2].UID;
        Icon4.UISprite().spriteName = treasures[3].UID;
        Number1Text.UILabel().text = treasures[0].Num.ToString();
        Number2Text.UILabel().text = treasures[1].Num.ToString();
        Number3Text.UILabel().text = treasures[2].Num.ToString();
        Number4Text.UILabel().text = treasures[3].Num.ToString();

        // Colours are reset first because a recycled row may still be grey from its previous
        // award.
        Icon1.UISprite().color = Color.white;
        Icon2.UISprite().color = Color.white;
        Icon3.UISprite().color = Color.white;
        Icon4.UISprite().color = Color.white;

        // A zero count hides the number and red badge and greys the icon, but leaves the icon
        // visible.
        if (treasures[0].Num > 0) {
            Icon1.Show(); Number1Text.Show(); Red1.Show();
        } else {
            Number1Text.Hide(); Red1.Hide();
            Icon1.UISprite().color = Color.grey;
        }

        if (treasures[1].Num > 0) {
            Icon2.Show(); Number2Text.Show(); Red2.Show();
        } else {
            Number2Text.Hide(); Red2.Hide();
            Icon2.UISprite().color = Color.grey;
        }

        if (treasures[2].Num > 0) {
            Icon3.Show(); Number3Text.Show(); Red3.Show();
        } else {
            Number3Text.Hide(); Red3.Hide();
            Icon3.UISprite().color = Color.grey;
        }

        if (treasures[3].Num > 0) {
            Icon4.Show(); Number4Text.Show(); Red4.Show();
        } else {
            Number4Text.Hide(); Red4.Hide();
            Icon4.UISprite().color = Color.grey;
        }

        // Claiming needs all four counts above zero; otherwise Mark is shown in place of the
        // reward.
        if (treasures[0].Num > 0 && treasures[1].Num > 0 && treasures[2].Num > 0 && treasures[3].Num > 0) {
            Buck.Show(); Btn_Claim.Show(); Mark.Hide(); RewardNumText.Show();
        } else {
            Buck.Hide(); Btn_Claim.Hide(); Mark.Show(); RewardNumText.Hide();
        }
        // Assigning onClick replaces the handler left from the row's earlier use, so each row
        // keeps exactly one.
        Btn_Claim.GetComponent<UIEventListener>().onClick = delegate(GameObject go) {
            var ta = ItemData.Get(go.parent(), Treasure_Key, null) as TreasureAward;
            if (ta != null) {
                var listViewPosition = this.ListView.transform.localPosition;
                // The tween starts at the button's position summed through its parents and the
                // list view, raised 20 units.
                IconTween.Begin(listViewPosition + go.parent().parent().transform.localPosition + go.parent().transform.localPosition + go.transform.localPosition + new Vector3(0f, 20f , 0f), "buck", ta.AwardBucks, false);
                Player.CurrentPlayer().GetBucksByTreasureAward(ta);
                ta.AllTreasuresMinusOne();
                SoundManager.Instance.PlayBucks();

            }
        };
    }

    override public void OnClose() {
        
    }
}
