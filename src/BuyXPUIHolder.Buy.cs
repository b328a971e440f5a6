using System;
using UniRx;
using UnityEngine;

public partial class BuyXPUIHolder
{
    /// <summary>
    /// Pays the pack's price, then adds its XP. At the top level (grey buttons) nothing happens.
    /// </summary>
    private void buyXp(bool useBucks, int index, GameObject button)
    {
        if (!this.canBuy || Player.CurrentPlayer().PlayerLevel >= GlobalConfig.Data().NMaxPlayerLevel)
        {
            return;
        }
        this.canBuy = false;
        XPPackType xp = this.XPPacks[index];
        Player.CurrentPlayer().SpendMoney(xp.NumCurrency, useBucks, delegate
        {
            Player.CurrentPlayer().RechargeXp(xp);
            IconTween.Begin(button.transform.localPosition + new Vector3(0f, 20f, 0f), "xp", xp.Num, false);
            SoundManager.Instance.PlayGetMoreXp();
        });
        Observable.Timer(TimeSpan.FromSeconds(0.5), Scheduler.MainThread).ObserveOnSceneThread().Subscribe(e => this.canBuy = true);
    }
}
