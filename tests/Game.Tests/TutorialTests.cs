/*
 * Plays the tutorial from a new save, steering it by reading the hint text and tapping each step's
 * target. The reel is turned with Reeling.Step until the next target appears. The test checks the
 * fish kept, the bait bought and equipped, and the gift collected once. It then reboots and checks
 * that the tutorial does not come back.
 */
using System;
using System.IO;
using DalteRex;
using UnityEngine;
using Xunit;
using static Game.Tests.Commands;

namespace Game.Tests
{
    public class TutorialTests
    {
        /// <summary>
        /// The prefix is 34 characters long (two spaces, the path and a space), so the rest of the
        /// line is the quoted hint. Without a hint line the method returns null.
        /// </summary>
        static string Hint(Runner.Game game)
        {
            foreach (var line in game.Command("screen").Split('\n'))
                if (line.StartsWith("  Tutorial/ContentBox/ContentText ")) return line.Substring(34);
            return null;
        }

        static void WaitForHint(Runner.Game game, string hint)
        {
            // Waits at most 300 steps of 0.1 s, then asserts, so a wrong hint fails with both
            // texts shown.
            for (int i = 0; i < 300 && Hint(game) != hint; i++) game.Command("wait 0.1");
            Assert.Equal(hint, Hint(game));
        }

        /// <summary>Turns the reel, letting go while the tension is high, until the step's target shows; then lets go for letGo seconds and taps it.</summary>
        static void ReelThenTap(Runner.Game game, string path, int letGo = 0)
        {
            string handle = App.FISHING_URI + "/ReelHandle";
            bool holding = false;
            // Reels until the target appears, with a cap of 3000 steps.
            for (int i = 0; i < 3000 && !Runner.Game.Find(path); i++)
            {
                // Reeling is only asked for while the handle is on screen; otherwise the step just
                // waits.
                Reeling.Step(game, ref holding, Runner.Game.Find(handle));
            }
            // The handle is released before the wait, so a nonzero letGo lets the line run out for
            // that many seconds.
            if (holding) game.Command("release " + handle);
            game.Command("wait " + letGo);
            Tap(game, path);
        }

        [Fact]
        public void ANewPlayerIsLedFromTheFirstCatchToBuyingAndEquippingABaitAndTheGiftOnce()
        {
            Debug.Out = TextWriter.Null;
            string saves = Path.Combine(Path.GetTempPath(), "tutorial-" + Guid.NewGuid());
            var game = Runner.Game.Boot(saves);
            var player = Player.CurrentPlayer();
            Assert.Equal("Tutorial > FishingSpot > FreeFishing", Screens(game));
            Assert.Contains("Tap \"Go Fishing\"", Hint(game));

            Tap(game, "Tutorial/2Place");
            // The random seed is fixed after the first tap, so the fish and its fight are the same
            // on every run.
            UnityEngine.Random.seed = 1;
            Assert.Equal("Tutorial > Fishing", Screens(game));
            Assert.Equal("\"Tap the cast button to cast the line.\"", Hint(game));
            Tap(game, "Tutorial/3Cast");
            WaitForHint(game, "\"You have a bite! Reel in quickly! \"");
            ReelThenTap(game, "Tutorial/ContentBox/Btn_Continue");      // to the high tension, then let go
            WaitForHint(game, "\"The line tension is low. Reel in again!\"");
            ReelThenTap(game, "Tutorial/ContentBox/Btn_Continue");      // to the first reel sign
            ReelThenTap(game, "Tutorial/9Fishing", 10);                 // three signs: the reel rush, once the fish has the whole line
            ReelThenTap(game, "Tutorial/11FishInfo");                   // landed: keep it
            Assert.Equal("Fish_1", Aquarium.GetUsedAquarium()[0].FishTypeUID);
            Assert.False(TutorialUIHolder.NoCatch || TutorialUIHolder.NoRush || TutorialUIHolder.IsNoRunAway);
            int coins = player.Coins;

            Tap(game, "Tutorial/12Fishing");
            Assert.Equal("Tutorial > " + App.TACKLE_URI, Screens(game));
            // Steps 13 through 19 are each passed with Continue, seven taps in all.
            for (int i = 13; i <= 19; i++) Tap(game, "Tutorial/ContentBox/Btn_Continue");
            Assert.Equal("\"Now tap Bait&Lure to check it.\"", Hint(game));
            Tap(game, "Tutorial/20TackleBox");
            Assert.Equal("Tutorial > " + App.TACKLE_DETAIL_URI, Screens(game));
            Tap(game, "Tutorial/21TackleDetail");
            Assert.Equal("Tutorial > " + App.SHOP_DETAIL_URI, Screens(game));
            Tap(game, "Tutorial/23ShopDetail");
            Assert.True(PropType<BaitLureType>.FindByPropID("BaitLure_3").Haved());
            // The bait costs 200 coins.
            Assert.Equal(coins - 200, player.Coins);
            Tap(game, "Tutorial/24ShopDetail");
            Assert.Equal("Tutorial > " + App.TACKLE_DETAIL_URI, Screens(game));
            Tap(game, "Tutorial/26TackleDetail");
            Assert.Equal("BaitLure_3", player.GetCurrent<BaitLure>().TypePropID);
            Tap(game, "Tutorial/27TackleDetail");

            Assert.Equal(App.FREE_COINS_GIFT_URI, Screens(game));
            Tap(game, "FreeCoinsGift/Collect");
            // The gift adds 500 coins; the second tap finds no active button, so it is paid only
            // once.
            Assert.Equal(coins - 200 + 500, player.Coins);
            Assert.Equal("no active object at FreeCoinsGift/Collect", game.Command("tap FreeCoinsGift/Collect"));
            Assert.Equal(coins - 200 + 500, player.Coins);

            game.Command("quit");
            // After a restart the finished tutorial does not appear, and tapping a spot goes
            // straight to fishing.
            game = Runner.Game.Boot(saves);
            Assert.Equal("FishingSpot > FreeFishing", Screens(game));
            Tap(game, "FishingSpot/ListView/UIWrap/0/SpotPicture");
            Assert.Equal("Fishing", Screens(game));
        }
    }
}
