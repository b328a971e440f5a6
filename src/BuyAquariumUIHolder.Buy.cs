using System;
using UniRx;
using UnityEngine;

public partial class BuyAquariumUIHolder
{
    /// <summary>
    /// Pays the tank type's price, then adds its tanks; in the fishing scene Close then goes back
    /// to Fish Info, where the fish can now be kept.
    /// </summary>
    private void buy(bool useBucks, int index, GameObject button)
    {
        if (!this.canBuy)
        {
            return;
        }
        this.canBuy = false;
        TankType tank = this.tanks[index];
        Player.CurrentPlayer().SpendMoney(tank.NumCurrency, useBucks, delegate
        {
            Player.CurrentPlayer().BuyAquarium(tank);
            this.haveToBuy = true;
            this.Refresh();
            SoundManager.Instance.PlayGetMoreTanks();
        });
        Observable.Timer(TimeSpan.FromSeconds(0.5), Scheduler.MainThread).ObserveOnSceneThread().Subscribe(e => this.canBuy = true);
    }
}
