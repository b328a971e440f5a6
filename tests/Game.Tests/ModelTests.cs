/*
 * Runs the data models against a temporary prefs folder. Fresh registers every model type,
 * Imported loads the JSON tables into the models and returns the seeded player, and the tests
 * check row counts, purchases, achievements and aquarium slots. Static repositories and the prefs
 * folder are shared, so each test starts with Fresh.
 */
using System;
using System.IO;
using System.Reflection;
using ActiveStore;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ModelTests
    {
        /// <summary>
        /// The order of this array is the order of the expected counts in
        /// ReadImportsEveryTableOnce; a new entry must be added in both places.
        /// </summary>
        static readonly Type[] Models = {
            typeof(Player), typeof(Place), typeof(FishType), typeof(Treasure), typeof(TreasureAward), typeof(Achievement),
            typeof(Mission), typeof(PlayerXP), typeof(Aquarium), typeof(RodType), typeof(ReelType), typeof(LineType),
            typeof(FloatType), typeof(HookType), typeof(BaitLureType), typeof(Rod), typeof(Reel), typeof(Line),
            typeof(global::Float), typeof(Hook), typeof(BaitLure), typeof(PackageType), typeof(Special), typeof(TankType),
            typeof(XPPackType), typeof(Energy) };

        // A fresh save folder and empty repositories.
        static void Fresh()
        {
            PlayerPrefs.Folder = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid());
            foreach (Type t in Models)
                ASRepository.Register(t);
            // The update runs after all types are registered, so it covers every model listed
            // above.
            ASRepository.Update();
        }

        static Player Imported()
        {
            Fresh();
            UpdateFromJson.UpdateData();
            return Player.CurrentPlayer();
        }

        static int[] Counts()
        {
            return Array.ConvertAll(Models, t => ASModel.DirectGetAll(t).Count);
        }

        [Fact]
        public void ReadImportsEveryTableOnce()
        {
            Fresh();
            typeof(UpdateFromJson).GetField("UpdateFromJsonIsOk", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            UpdateFromJson.Read();
            int[] first = Counts();
            // The counts are read in Models order: for example 11 Place rows, 51 FishType rows and
            // 1 Energy row. Player, Aquarium and the six owned tackle types (Rod through BaitLure)
            // stay at 0 after a plain Read.
            Assert.Equal(new[] { 0, 11, 51, 32, 8, 23, 55, 55, 0, 12, 12, 12, 12, 12, 25, 0, 0, 0, 0, 0, 0, 4, 5, 4, 4, 1 }, first);

            UpdateFromJson.Read();
            UpdateFromJson.UpdateData();     // rows are matched by number, so importing again adds none
            Assert.Equal(first, Counts());
        }

        [Fact]
        public void TackleBoughtWithCoinsIsOwnedAndPaid()
        {
            Player p = Imported();
            // The imported player then has 600 coins; Rod_2 costs 500, so the purchase leaves 100.
            p.ChangeCoins(600);
            RodType rod = PropType<RodType>.FindByPropID("Rod_2");

            p.SpendMoney(rod.NumCurrency, rod.Currrecy.Equals(App.CURRENCY_BUCKS), () => p.Buy(rod));

            Assert.Equal(100, Player.CurrentPlayer().Coins);
            Assert.True(rod.Haved());
            Assert.Equal(rod.Durability, Attritor<Rod>.Get(rod).Durability);
            Assert.True(Achievement.FindByNo(21).Completed);    // Tackle Master
        }

        [Fact]
        public void TooLittleMoneyIsRefusedAndNothingSpent()
        {
            Player p = Imported();
            // 499 coins is one short of the 500 rod price.
            p.ChangeCoins(499);
            RodType rod = PropType<RodType>.FindByPropID("Rod_2");
            bool paid = false;

            // Passing false asks for the price in coins; with too little money the callback never
            // runs.
            p.SpendMoney(rod.NumCurrency, false, () => paid = true);
            // A player with no bucks tries to buy energy, and the bucks balance stays at 0.
            p.Buy(Energy.Get());

            Assert.False(paid);
            Assert.Equal(499, Player.CurrentPlayer().Coins);
            Assert.Equal(0, Player.CurrentPlayer().Bucks);
            Assert.False(rod.Haved());
        }

        [Fact]
        public void FreeCoinsCompletesFromEarnedCoinsOnly()
        {
            Player p = Imported();
            // Coins gained by recharging do not count toward achievement 23.
            p.RechargeCoins(10000);
            Assert.False(Achievement.FindByNo(23).Completed);

            // Coins earned from a mission do count, and they complete the achievement, which then
            // waits to be claimed.
            p.GetCoinsByMission(10000);

            Assert.True(Achievement.FindByNo(23).Completed);
            Assert.Equal(1, Achievement.GetUnclaimedNum());
        }

        [Fact]
        public void KeepingAFishNeedsAnEmptyTank()
        {
            Player p = Imported();
            p.BuyAquariumFromJson(1);
            FishType fish = BaseType<FishType>.FindByUID("Fish_1");

            // The first fish fills the player's single tank and the second is refused. Selling the
            // kept fish empties the tank again.
            Assert.True(Aquarium.Pisciculture(fish, 5f));
            Assert.False(Aquarium.Pisciculture(fish, 5f));
            Assert.Single(Aquarium.GetUsedAquarium());

            p.GetCoinsBySellFish(Aquarium.GetUsedAquarium()[0], 10);
            Assert.True(Aquarium.Pisciculture(fish, 5f));
        }
    }
}
