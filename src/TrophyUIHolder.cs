/*
 * Shows achievements in a recycled scrolling list. update reloads them sorted by Order, gives the
 * count to ListViewMove, sets the wrap range and refreshes, and it runs on each open and resume.
 * Each row is grey while incomplete, shows a claim button when completed but unclaimed, and shows
 * a completed mark once claimed. A claim marks the achievement Claimed, saves it, grants bucks,
 * starts a tween and switches the row to the claimed look in place.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DalteRex;

public class TrophyUIHolder : BaseUIHolder {

    string Achievement_Key = "Achievement_Key";

    [Binding]
    public GameObject ListView;

    [Binding]
    public UIWrapContent UIWrap;

	private List<Achievement> achievements;

    /// <summary>
    /// Set in OnCreate and used by update and toFirstCompletedAndNotClaimed, so OnCreate must run
    /// before either.
    /// </summary>
    private ListViewMove lvm;
    static string Key_Trophy_Index = "Key_Trophy_Index";

    override public void OnCreate() {
        lvm = ListView.GetComponent<ListViewMove>();
    }

    void update() {
        achievements = ActiveStore.ASModel<Achievement>.GetAll().OrderBy(e => e.Order).ToList();
        lvm.Num = achievements.Count;
        UIWrap.onInitializeItem = onInitItem;
        // Same mapping as the treasure list: 3 achievements give real indices 0 to -2, negated in
        // onInitItem.
        UIWrap.minIndex = -(achievements.Count > 0 ? achievements.Count - 1 : 1);
    	UIWrap.maxIndex = 0;
        UIWrap.Refresh();
    }

    private void onInitItem(GameObject go, int wrapIndex, int realIndex)
    {
        _.Log("##### realIndex:" + realIndex);
        refreshItem(go, -realIndex);
    }

    override public void OnOpen(Intent intent) {
        update();
        TopOnStart.Reposition("trophy", ListView);
        ListView.GetComponent<UIPanel>().depth = this.gameObject.GetComponent<UIPanel>().depth + 1;
        SoundManager.Instance.PlayMenuPopout();
    }

    /// <summary>
    /// Scrolls to the first completed, unclaimed achievement in repository order, found by its
    /// position in the sorted list; with none it scrolls to 0, and if the match is not in
    /// achievements IndexOf gives -1.
    /// </summary>
    private void toFirstCompletedAndNotClaimed() {
        var i = 0;
        var first = ActiveStore.ASModel<Achievement>.Repository.Where(e => e.Completed && !e.Claimed).FirstOrDefault();
        if (first != null)
            i = achievements.IndexOf(first);
        _.Log("^^^^^^^^^^^^^^i:" + i);
        lvm.To(i);
    }

    override public void OnOpenTweenFinish() {
    }

    override public void OnClose() {
        
    }
    public override void OnPause()
    {
    }
    override public void OnResume() {
        update();
    }

    private void refreshItem(GameObject item, int index) {
        // Shown explicitly since a recycled row may have been hidden.
        item.Show();
        var achievement = achievements[index];
        ItemData.Set(item, Achievement_Key, achievement);

        var select = item.FindChild("Select");
        var reward = item.FindChild("RewardNumText");
        var container  = item.FindChild("Rewards");
        var claimButton = item.FindChild("Btn_Claim");
        var desc = item.FindChild("TrophyDescriptionText");

        var light = item.FindChild("Light");
        var buck = item.FindChild("Bucks");
        var completed = item.FindChild("Completed");

        var NameText = item.FindChild("TrophyNameText");

        var Icon = item.FindChild("Icon");

        Icon.UISprite().spriteName = "Achievement_" + achievement.NO;

        // Every element is reset to the unclaimed, coloured state first, because the row may carry
        // the state of another achievement.
        claimButton.Hide();
        completed.Hide();
        select.Hide();
        light.Show();
        buck.Show();
        reward.Show();
        container.Show();

        Icon.UISprite().color = Color.white;
        light.UISprite().color = Color.white;
        buck.UISprite().color = Color.white;
        reward.UILabel().color = Color.white;

        // Three states: claimed hides the reward and shows the completed mark, completed but
        // unclaimed shows the claim button, incomplete greys the row.
        if (achievement.Completed) {
            if (achievement.Claimed) {
                claimButton.Hide();
                light.Hide();
                buck.Hide();
                reward.Hide();
                container.Hide();
                select.Show();
                completed.Show();
            } else {
                claimButton.Show();
                select.Hide();
            }
        } else {
            completed.Hide();
            Icon.UISprite().color = Color.gray;
            light.UISprite().color = Color.gray;
            buck.UISprite().color = Color.gray;
            reward.UILabel().color = new Color(0.7f, 0.7f, 0.7f);
        }

        reward.UILabel().text = "+" + achievement.Num;

        desc.UILabel().text = achievement.Description;

        NameText.UILabel().text = achievement.Name;
        claimButton.UIEventListener().onClick = delegate(GameObject go) {
			var i = - 1 * int.Parse(go.parent().name);
            var a = ItemData.Get(go.parent(), Achievement_Key, null) as Achievement;
            if (a != null) {
                    // Claimed is set and saved before bucks are granted.
                    a.Claimed = true;
                    a.Save();
                    IconTween.Begin(ListView.transform.localPosition + go.parent().parent().transform.localPosition + go.parent().transform.localPosition + go.transform.localPosition + new Vector3(0f, 20f ,0f), "buck", a.Num, false);
                    Player.CurrentPlayer().GetBucksByTrophy(a);
                    // The row is switched to the claimed look directly instead of refreshing the
                    // list; Icon is the one captured when this handler was attached to the same
                    // row.
                    go.Hide();
                    go.parent().FindChild("Light").Hide();
                    go.parent().FindChild("Bucks").Hide();
                    go.parent().FindChild("RewardNumText").Hide();
                    go.parent().FindChild("Rewards").Hide();
                    go.parent().FindChild("Completed").Show();
                    go.parent().FindChild("Select").Show();
                    Icon.UISprite().color = Color.white;

                    SoundManager.Instance.PlayBucks();

            }
        };
    }
}
