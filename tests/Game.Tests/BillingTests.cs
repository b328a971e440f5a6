/*
 * Tests of the bucks, coins and energy shops, driven by tap commands on a fresh save whose player
 * has a set energy and bucks. By default every purchase is reported unpaid: the game logs
 * "purchase <sku>: unpaid" and credits nothing. Paying turns on AndroidJavaManager.PayForTests for
 * one step and clears the non-public Purchased field before and after. The game log goes to a
 * StringWriter, so tests can search it for those purchase lines.
 */
using System;
using System.IO;
using System.Reflection;
using DalteRex;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BillingTests
    {
        /// <summary>
        /// These object names are shared by the BuyBucks and BuyCoins screens. Their order matches
        /// the sku list checked below and the credit tables in the paid test.
        /// </summary>
        static readonly string[] packs = { "1d99", "4d99", "9d99", "19d99", "49d99", "99d99" };

        // A fresh game whose player has the given energy and bucks.
        static Runner.Game Boot(int energy, int bucks, TextWriter log)
        {
            Debug.Out = log;
            string saves = Path.Combine(Path.GetTempPath(), "billing-" + Guid.NewGuid());
            PlayerPrefs.Folder = saves;
            TutorialUIHolder.FinishTutorial();
            PlayerPrefs.Save();
            var game = Runner.Game.Boot(saves);
            var p = Player.CurrentPlayer();
            // The energy and bucks are set on the booted player and saved, overriding the new-save
            // defaults.
            p.PlayerEnergy = energy;
            p.Bucks = bucks;
            p.Save();
            return game;
        }

        // Buy Energy's listeners stay on Purchased for good, so each paid step starts and ends with none, as a fresh process would.
        static void Paying(Action test)
        {
            var purchased = typeof(AndroidJavaManager).GetField("Purchased", BindingFlags.Static | BindingFlags.NonPublic);
            // Reflection reaches the non-public static Purchased field; setting it to null drops
            // whatever is attached. The finally block turns paying off and clears the field again
            // even when an assertion inside throws, so later tests run unpaid.
            purchased.SetValue(null, null);
            AndroidJavaManager.PayForTests = true;
            try { test(); }
            finally
            {
                AndroidJavaManager.PayForTests = false;
                purchased.SetValue(null, null);
            }
        }

        [Fact]
        public void UnpaidPacksCreditNothingAndEnergyWithTooFewBucksOpensBuyBucks()
        {
            var log = new StringWriter();
            var game = Boot(3, 0, log);
            var p = Player.CurrentPlayer();
            int coins = p.Coins;
            foreach (var screen in new[] { "Bucks", "Coins" })
            {
                // Each shop is opened from FreeFishing, and all six packs are tapped; each tap
                // must print nothing. The shop is then closed before the next one opens.
                game.Command("tap FreeFishing/Btn_Add" + screen);
                foreach (var pack in packs) Assert.Equal("", game.Command("tap Buy" + screen + "/" + pack));
                game.Command("tap Buy" + screen + "/Close");
            }
            // Each of the twelve skus must be logged unpaid: the "cash" skus come from BuyBucks
            // and the "coins" skus from BuyCoins.
            foreach (var sku in new[] { "cash1_99", "cash4_99", "cash9_99", "cash19_99", "cash49_99", "cash99_99", "coins1_99", "coins4_99", "coins9_99", "coins19_99", "coins49_99", "coins99_99" })
                Assert.Contains("purchase " + sku + ": unpaid", log.ToString());
            Assert.Equal(0, p.Bucks);
            Assert.Equal(coins, p.Coins);

            // With 0 bucks, the refill button opens BuyBucks instead of asking billing. The intent
            // carries type "energy", energy stays at 3, and no "bucks099" purchase is logged.
            game.Command("tap FreeFishing/Btn_AddEnergy");
            game.Command("tap BuyEnergy/HaveDouble/Btn_PayBucks_HaveDouble");
            Assert.Equal(App.BUY_BUCKS_URI, UIDispatcher.Instance.CurrentUri);
            Assert.Equal("energy", DMApp.GetUIHolder<BuyBucksUIHolder>().LastIntent.GetData("type"));
            Assert.Equal(3, p.PlayerEnergy);
            Assert.DoesNotContain("bucks099", log.ToString());
        }

        [Fact]
        public void PaidPacksCreditTheirBucksOrCoinsOnce()
        {
            var game = Boot(10, 0, TextWriter.Null);
            var p = Player.CurrentPlayer();
            // The credits are aligned with packs, from 1d99 giving 10 bucks or 200 coins up to
            // 99d99 giving 700 bucks or 14000 coins. Each tap is checked against the value just
            // before it, so a second credit for one purchase would fail.
            int[] bucks = { 10, 25, 60, 125, 325, 700 }, coins = { 200, 500, 1200, 2500, 6500, 14000 };
            Paying(() =>
            {
                game.Command("tap FreeFishing/Btn_AddBucks");
                for (int i = 0; i < packs.Length; i++)
                {
                    int before = p.Bucks;
                    game.Command("tap BuyBucks/" + packs[i]);
                    Assert.Equal(before + bucks[i], p.Bucks);
                }
                game.Command("tap BuyBucks/Close");
                game.Command("tap FreeFishing/Btn_AddCoins");
                for (int i = 0; i < packs.Length; i++)
                {
                    int before = p.Coins;
                    game.Command("tap BuyCoins/" + packs[i]);
                    Assert.Equal(before + coins[i], p.Coins);
                }
            });
        }

        [Fact]
        public void PaidRefillFillsEnergyForItsBucksTheBadgeDoublesTheLimitAndItsOwnersButtonRefills()
        {
            var game = Boot(3, 30, TextWriter.Null);
            var p = Player.CurrentPlayer();
            game.Command("tap FreeFishing/Btn_AddEnergy");
            Paying(() => game.Command("tap BuyEnergy/HaveDouble/Btn_PayBucks_HaveDouble"));
            // The paid refill fills energy to EnergyLimit and takes 5 bucks: 30 → 25.
            Assert.Equal(p.EnergyLimit, p.PlayerEnergy);
            Assert.Equal(25, p.Bucks);

            // Each case boots a fresh save. The Double button doubles EnergyLimit and gives the
            // Special_1 badge.
            game = Boot(3, 30, TextWriter.Null);
            p = Player.CurrentPlayer();
            int limit = p.EnergyLimit;
            game.Command("tap FreeFishing/Btn_AddEnergy");
            Paying(() => game.Command("tap BuyEnergy/HaveDouble/Btn_PayBucks_Double_HaveDouble"));
            Assert.Equal(2 * limit, p.EnergyLimit);
            Assert.True(PropType<Special>.FindByPropID("Special_1").Has);

            // the badge owner's one button refills: billing is asked, and only a paid purchase refills
            var log = new StringWriter();
            game = Boot(3, 10, log);
            p = Player.CurrentPlayer();
            // Once the player owns the badge, BuyEnergy shows the NoDouble panel with its single
            // 5-buck button. Unpaid, the tap logs bucks099 and leaves screen and energy unchanged.
            // Paid, it fills energy to an unchanged limit and takes bucks from 10 to 5.
            p.Buy(PropType<Special>.FindByPropID("Special_1"));
            limit = p.EnergyLimit;
            game.Command("tap FreeFishing/Btn_AddEnergy");
            Assert.Contains("BuyEnergy/NoDouble/Btn_PayBucks_NoDouble/PayBucksText_NoDouble \"5\"", game.Command("screen"));
            game.Command("tap BuyEnergy/NoDouble/Btn_PayBucks_NoDouble");
            Assert.Contains("purchase bucks099: unpaid", log.ToString());
            Assert.Equal(App.BUY_ENERGY_URI, UIDispatcher.Instance.CurrentUri);
            Assert.Equal(3, p.PlayerEnergy);
            Paying(() => game.Command("tap BuyEnergy/NoDouble/Btn_PayBucks_NoDouble"));
            Assert.Equal(limit, p.PlayerEnergy);
            Assert.Equal(limit, p.EnergyLimit);
            Assert.Equal(5, p.Bucks);
        }
    }
}
