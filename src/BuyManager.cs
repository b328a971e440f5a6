/*
 * Shows the player's bucks, coins and energy on three child buttons and, in the fishing scene,
 * opens a purchase dialog with time paused when one is clicked. Start subscribes each label to the
 * current player's stream, and OnDestroy disposes those subscriptions through cancels. The static
 * Insert and Release pair attaches pooled copies of the bar to host objects. Each copy is tracked
 * in BuyGoStore, so a host gets at most one.
 */
using System;
using System.Linq;
using UniRx;
using UnityEngine;
using DalteRex;

public class BuyManager : MonoBehaviour
{
    CompositeDisposable cancels = new CompositeDisposable();
    /// <summary>
    /// Static, so it is shared by all instances; the last Insert call sets it for every bar.
    /// </summary>
    private static bool sCanClick = false;

    public GameObject Energy { get; set; }
    public GameObject Bucks { get; set; }
    public GameObject Coins { get; set; }
    public GameObject EnergyAdd { get; set; }


    void Start()
    {
        Energy = gameObject.FindChildFirstLevel("Btn_AddEnergy");
        Bucks = gameObject.FindChildFirstLevel("Btn_AddBucks");
        Coins = gameObject.FindChildFirstLevel("Btn_AddCoins");

        EnergyAdd = Energy.FindChildFirstLevel("EnergyAdd");

        // DistinctUntilChanged on the selected amount means the label is rewritten only when bucks
        // change, and the Where drops updates once the bar or button is gone.
        IDisposable bucksDis = Player.CurrentPlayer().Select(x => x.Bucks).DistinctUntilChanged().ObserveOnSceneThread().Where(x => gameObject != null && Bucks).Subscribe(x => Bucks.FindChildFirstLevel("BucksText").UILabel().text = Player.CurrentPlayer().Bucks.ToString());
        IDisposable coinsDis = Player.CurrentPlayer().Select(x => x.Coins).DistinctUntilChanged().ObserveOnSceneThread().Where(x => gameObject != null && Coins).Subscribe(x => Coins.FindChildFirstLevel("CoinsText").UILabel().text = Player.CurrentPlayer().Coins.ToString());
        // Energy and its limit are watched together, so a change to either refreshes both the text
        // and the add icon.
        IDisposable energyDis = Player.CurrentPlayer().Select(x => new lc<int, int>(x.PlayerEnergy, x.EnergyLimit)).DistinctUntilChanged().Where(x => gameObject != null && EnergyAdd != null).ObserveOnSceneThread().Subscribe(x => 
            { 
                // Full energy hides the add icon; otherwise it is shown only outside the main
                // scene, and in the main scene it is left as it is.
                if (Player.CurrentPlayer().PlayerEnergy == Player.CurrentPlayer().EnergyLimit)
                    EnergyAdd.Hide();
                else if(!App.IsMainScene())
                    EnergyAdd.Show();

                Energy.FindChildFirstLevel("EnergyText").UILabel().text = Player.CurrentPlayer().PlayerEnergy.ToString() + "/" + Player.CurrentPlayer().EnergyLimit.ToString();
            });

        cancels.Add(bucksDis); cancels.Add(coinsDis); cancels.Add(energyDis);

        Energy.OnClick(delegate(GameObject go)
        {
            // Guards run in order: full energy, wrong scene, then clicks disabled; any of them
            // leaves the dialog closed.
            if (Player.CurrentPlayer().PlayerEnergy == Player.CurrentPlayer().EnergyLimit)
                return;
            if (!App.IsFishingScene())
                return;
            // The game is paused only when a dialog opens, so a disabled button leaves time running.
            if (!sCanClick)
                return;
            Time.timeScale = 0;
            new Intent(App.BUY_ENERGY_URI)
                .CloseAll()
                .DialogTween()
                .PutData("type", "player")
                .Go();
            SoundManager.Instance.PlayButton();
        });
        Bucks.OnClick(delegate(GameObject go)
        {
            if (!App.IsFishingScene())
                return;
            if (!sCanClick)
                return;
            Time.timeScale = 0;
            new Intent(App.BUY_BUCKS_URI)
                .CloseAll()
                .DialogTween()
                .Go();
            SoundManager.Instance.PlayButton();
        });
        Coins.OnClick(delegate(GameObject go)
        {
            if (!App.IsFishingScene())
                return;
            if (!sCanClick)
                return;
            Time.timeScale = 0;
            new Intent(App.BUY_COINS_URI)
                .CloseAll()
                .DialogTween()
                .Go();
            SoundManager.Instance.PlayButton();
        });
        Player.CurrentPlayer().Notify();
    }

    private static bool InsertIfNotInFishingScene;

    public static void Insert(GameObject go, bool insertIfNotInFishingScene = false, bool canClick = true)
    {
        // A host that already has a bar is skipped, so repeated calls never stack copies.
        if (BuyGoStore.Instance.buys.ContainsKey(go))
            return;

        // Stored before the scene check, so even a call that inserts nothing changes what Release
        // does later.
        InsertIfNotInFishingScene = insertIfNotInFishingScene;

        if (!App.IsFishingScene() && !insertIfNotInFishingScene)
            return;

        GameObject buy = GameObjectPool.Instance.Pop(App.Buy_Path);
        buy.transform.parent = go.transform;
        NGUITools.SetLayer(buy, go.layer);
        buy.UIPanel().depth = go.UIPanel().depth;
        Player.CurrentPlayer().Notify();
        buy.FindChild("EnergyText").UILabel().text = Player.CurrentPlayer().PlayerEnergy.ToString() + "/" + Player.CurrentPlayer().EnergyLimit.ToString();
        sCanClick = canClick;
        if (canClick)
        {
            buy.FindChild("EnergyAdd").Show();
            buy.FindChild("BucksAdd").Show();
            buy.FindChild("CoinsAdd").Show();
        }
        else
        {
            buy.FindChild("EnergyAdd").Hide();
            buy.FindChild("BucksAdd").Hide();
            buy.FindChild("CoinsAdd").Hide();
        }

        // The main scene hides the add icons even when canClick is true.
        if (App.IsMainScene())
        {
            buy.FindChild("EnergyAdd").Hide();
            buy.FindChild("BucksAdd").Hide();
            buy.FindChild("CoinsAdd").Hide();
        }

        BuyGoStore.Instance.buys.Add(go, buy);
    }

    void OnDestroy()
    {
        cancels.Dispose();
    }

    public static void Release()
    {
        // Outside the fishing scene, bars are returned only when the last Insert allowed insertion
        // there; otherwise every pooled bar goes back and the store is emptied.
        if (!App.IsFishingScene() && !InsertIfNotInFishingScene)
            return;
        GameObjectPool.Instance.Push(App.Buy_Path, BuyGoStore.Instance.buys.Select(e => e.Value).ToList());
        BuyGoStore.Instance.buys.Clear();
    }
}
