/*
 * Tests of the aquarium, fish book and XP shop, driven through Runner.Game text commands ("tap",
 * "screen", "drag", "quit"). Each test checks the text on screen, the expected screen stack and
 * the Player, Aquarium and FishType state. Boot gives each test its own temporary save folder with
 * the tutorial already finished, unless a folder is passed in to reload an earlier save. CatchTuna
 * skips the fishing itself: it sets the catch on FishingData and opens the fish info screen. Stack
 * builds the string that Screens(game) is compared against, with the newest screen listed first.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Game.Tests.Commands;

namespace Game.Tests
{
    public class AquariumTests
    {
        /// <summary>
        /// With no folder given, this makes a unique temp folder, points PlayerPrefs at it, marks
        /// the tutorial finished and saves before booting. The Guid keeps tests from sharing saved
        /// values. Given a folder, it boots on that earlier save unchanged.
        /// </summary>
        static Runner.Game Boot(string saves = null)
        {
            Debug.Out = TextWriter.Null;
            if (saves == null)
            {
                saves = Path.Combine(Path.GetTempPath(), "aquarium-" + System.Guid.NewGuid());
                PlayerPrefs.Folder = saves;
                TutorialUIHolder.FinishTutorial();
                // Save writes the file only when something changed, so the tutorial flag is on
                // disk in the new folder before Runner.Game.Boot is given that folder.
                PlayerPrefs.Save();
            }
            return Runner.Game.Boot(saves);
        }

        /// <summary>
        /// Sends "tap &lt;uri&gt;/&lt;path&gt;". Any output from the command fails the test, so a
        /// tap on a missing object cannot pass silently.
        /// </summary>
        static void Tap(Runner.Game game, string uri, string path)
        {
            Assert.Equal("", game.Command("tap " + uri + "/" + path));
        }

        static string Stack(params string[] uris)
        {
            return string.Join(" > ", uris);
        }

        // Goes fishing at the first spot and lands a Tuna (Fish_1: 5 lbs, 50 coins, 25 XP) of the given weight.
        static void CatchTuna(Runner.Game game, float weight)
        {
            // Tapping the first spot's picture enters fishing. The catch is then set on
            // FishingData, a Tuna of the given weight, rather than played.
            Tap(game, App.FISHING_SPOT_URI, "ListView/UIWrap/0/SpotPicture");
            FishingData.BaitedThing = FishType.FindByUID("Fish_1");
            FishingData.BaitedWeight = weight;
            // CloseAll leaves FishInfo as the only screen; the tank test later expects exactly
            // FISH_INFO_URI on the stack.
            new DalteRex.Intent(App.FISH_INFO_URI).CloseAll().DialogTween().Go();
            game.Settle();
        }

        [Fact]
        public void FishKeptFromFishInfoIsListedAndNoLongerNewOnceOpened()
        {
            var game = Boot();
            CatchTuna(game, 6f);
            Tap(game, App.FISH_INFO_URI, "Keep");
            Tap(game, App.FISHING_URI, "AquariumIcon");

            string screen = game.Command("screen");
            // Keeping one fish with the default two tanks shows "1 / 2". The aquarium prints
            // weight with one decimal (6 as "6.0"), and the fish counts as new until its detail is
            // opened.
            Assert.Contains(App.AQUARIUM_URI + "/AquariumNumText \"1 / 2\"", screen);
            Assert.Contains(App.AQUARIUM_URI + "/ListView/UIWrap/0/FishName \"Tuna\"", screen);
            Assert.Contains(App.AQUARIUM_URI + "/ListView/UIWrap/0/WeightText \"6.0\"", screen);
            Assert.True(Aquarium.HaveNewFish());

            Tap(game, App.AQUARIUM_URI, "ListView/UIWrap/0");
            Assert.Equal(App.AQUARIUM_DETAIL_URI, Screens(game));
            Assert.False(Aquarium.HaveNewFish());
        }

        [Fact]
        public void FeedingCostsOneEnergyOrTheBucksPriceAndStopsAtTheCap()
        {
            var game = Boot();
            var player = Player.CurrentPlayer();
            // Pisciculture puts a 5 lb Tuna straight into a tank, with no catch and no screens.
            Aquarium.Pisciculture(FishType.FindByUID("Fish_1"), 5f);
            var tank = Aquarium.GetUsedAquarium()[0];
            // One buck pays for exactly one bucks feed, so the second bucks tap below runs out.
            player.ChangeBucks(1);
            Tap(game, App.FREE_FISHING_URI, "2_Aquarium");
            Tap(game, App.AQUARIUM_URI, "ListView/UIWrap/0");

            Tap(game, App.AQUARIUM_DETAIL_URI, "Btn_PayEnergy");
            // An energy feed adds 0.5 lb for 1 energy: 5 → 5.5, energy 10 → 9. A bucks feed adds 1
            // lb for 1 buck: 5.5 → 6.5, bucks 1 → 0.
            Assert.Equal(5.5f, tank.Weight, 3);
            Assert.Equal(9, player.PlayerEnergy);

            Tap(game, App.AQUARIUM_DETAIL_URI, "Btn_PayBucks");
            Assert.Equal(6.5f, tank.Weight, 3);
            Assert.Equal(0, player.Bucks);
            Assert.Contains(App.AQUARIUM_DETAIL_URI + "/WeightText \"6.5\"", game.Command("screen"));

            // no bucks left: the bucks shop opens and nothing grows
            Tap(game, App.AQUARIUM_DETAIL_URI, "Btn_PayBucks");
            Assert.Equal(Stack(App.BUY_BUCKS_URI, App.AQUARIUM_DETAIL_URI, App.FREE_FISHING_URI), Screens(game));
            Assert.Equal(6.5f, tank.Weight, 3);
            Tap(game, App.BUY_BUCKS_URI, "Close");

            // From 6.5 lb the cap of 10 is 3.5 lb away: 7 taps at 0.5 lb take energy from 9 to 2.
            // The last 3 taps change neither weight nor energy.
            for (int i = 0; i < 10; i++) Tap(game, App.AQUARIUM_DETAIL_URI, "Btn_PayEnergy");
            Assert.Equal(10f, tank.Weight, 3);      // 5 lbs x FishIncMax 2
            Assert.Equal(9 - 7, player.PlayerEnergy); // 3.5 lbs in 0.5 steps; taps at the cap are free
        }

        [Fact]
        public void SellingPaysTheShownCoinsAndXpAndFreesTheTank()
        {
            var game = Boot();
            var player = Player.CurrentPlayer();
            int coins = player.Coins;
            // A 10 lb Tuna is twice the 5 lb base, and the sale scales with the square of that
            // ratio: 50 × 4 = 200 coins and 25 × 4 = 100 XP. XP starts at 0 in a fresh save.
            Aquarium.Pisciculture(FishType.FindByUID("Fish_1"), 10f);
            Tap(game, App.FREE_FISHING_URI, "2_Aquarium");
            Tap(game, App.AQUARIUM_URI, "ListView/UIWrap/0");
            Tap(game, App.AQUARIUM_DETAIL_URI, "Sell");

            // 50 coins and 25 XP x (10 / 5)^2
            string screen = game.Command("screen");
            Assert.Contains(App.AQUARIUM_SELL_URI + "/ShowCoinsText \"200\"", screen);
            Assert.Contains(App.AQUARIUM_SELL_URI + "/ShowXpText \"100\"", screen);

            Tap(game, App.AQUARIUM_SELL_URI, "Yes");
            Assert.Equal(coins + 200, player.Coins);
            Assert.Equal(100, player.XP);
            // After the sale the tank is empty and the used count is 0. The screen stack drops
            // back to the aquarium list, which shows "0 / 2".
            Assert.Empty(Aquarium.GetUsedAquarium());
            Assert.Equal(0, player.AquariumUsedNum);
            Assert.Equal(Stack(App.AQUARIUM_URI, App.FREE_FISHING_URI), Screens(game));
            Assert.Contains(App.AQUARIUM_URI + "/AquariumNumText \"0 / 2\"", game.Command("screen"));
        }

        [Fact]
        public void WithEveryTankFullKeepOpensTheTankShopAndABoughtTankMakesRoom()
        {
            var game = Boot();
            var player = Player.CurrentPlayer();
            // Both default tanks are filled, and 5 bucks are exactly the price of one extra tank.
            Aquarium.Pisciculture(FishType.FindByUID("Fish_1"), 5f);
            Aquarium.Pisciculture(FishType.FindByUID("Fish_1"), 5f);
            player.ChangeBucks(5);
            CatchTuna(game, 6f);

            Tap(game, App.FISH_INFO_URI, "Keep");
            // With every tank full, Keep opens the tank shop as the only screen instead of storing
            // the fish.
            Assert.Equal(App.AQUARIUM_EXPAND_URI, Screens(game));
            Assert.Contains(App.AQUARIUM_EXPAND_URI + "/ShowAquariumText \"2 / 2\"", game.Command("screen"));

            Tap(game, App.AQUARIUM_EXPAND_URI, "Btn_PayBucks1"); // Tank1: one tank for 5 bucks
            Assert.Equal(0, player.Bucks);
            Assert.Equal(3, player.AquariumNum);
            Assert.Contains(App.AQUARIUM_EXPAND_URI + "/ShowAquariumText \"2 / 3\"", game.Command("screen"));

            // Closing the shop returns to FishInfo with the same Tuna. Keep now fits it in the
            // third tank and returns to fishing.
            Tap(game, App.AQUARIUM_EXPAND_URI, "Close");
            Assert.Equal(App.FISH_INFO_URI, Screens(game));
            Tap(game, App.FISH_INFO_URI, "Keep");
            Assert.Equal(App.FISHING_URI, Screens(game));
            Assert.Equal(3, Aquarium.GetUsedAquarium().Count);
        }

        [Fact]
        public void AnXpPackAddsItsXpForItsPriceAndLevelsUp()
        {
            var game = Boot();
            var player = Player.CurrentPlayer();
            Tap(game, App.FREE_FISHING_URI, "XP");

            // too few bucks: the bucks shop opens, nothing is spent
            Tap(game, App.BUY_XP_URI, "Btn_PayBucks1");
            // Tapping a pack without enough bucks stacks the bucks shop over the XP shop, which
            // here sits over FishingSpot and FreeFishing.
            Assert.Equal(Stack(App.BUY_BUCKS_URI, App.BUY_XP_URI, App.FISHING_SPOT_URI, App.FREE_FISHING_URI), Screens(game));
            Assert.Equal(0, player.XP);
            Tap(game, App.BUY_BUCKS_URI, "Close");

            player.ChangeBucks(1);
            Tap(game, App.BUY_XP_URI, "Btn_PayBucks1"); // Small Pack: 100 XP for 1 buck
            Assert.Equal(0, player.Bucks);
            Assert.Equal(100, player.XP);
            // The 100 XP from the pack is expected to bring the player to level 2.
            Assert.Equal(2, player.PlayerLevel);
        }

        [Fact]
        public void FishBookListsACaughtFishWithItsBestWeight()
        {
            var game = Boot();
            // The folder is kept because Boot with no argument would make a new one. After "quit",
            // Boot(saves) reloads the same save, so the book must show what was stored.
            string saves = PlayerPrefs.Folder;
            CatchTuna(game, 6.5f);
            // Release keeps no fish in a tank, yet the catch still enters the book with its
            // weight.
            Tap(game, App.FISH_INFO_URI, "Release");
            game.Command("quit");

            game = Boot(saves);
            Tap(game, App.FREE_FISHING_URI, "5_FishBook");
            string screen = game.Command("screen");
            Assert.Contains(App.FISH_PEDIA_URI + "/ListView/UIWrap/0/FishName \"Tuna\"", screen);
            // The book prints weight with two decimals (6.5 as "6.50"), unlike the aquarium's one.
            // Fish not yet caught show "???".
            Assert.Contains(App.FISH_PEDIA_URI + "/ListView/UIWrap/0/WeightText \"6.50\"", screen);
            Assert.Contains(App.FISH_PEDIA_URI + "/ListView/UIWrap/1/WeightText \"???\"", screen);
            Assert.True(FishType.HaveNewFish());

            Tap(game, App.FISH_PEDIA_URI, "ListView/UIWrap/0");
            screen = game.Command("screen");
            Assert.Contains(App.FISH_DETAIL_URI + "/FishName \"Tuna\"", screen);
            Assert.Contains(App.FISH_DETAIL_URI + "/WeightText \"6.50\"", screen);
            Assert.False(FishType.HaveNewFish());

            Tap(game, App.FISH_DETAIL_URI, "Back");
            Assert.Equal(Stack(App.FISH_PEDIA_URI, App.FREE_FISHING_URI), Screens(game));

            // scrolled down, a fish's detail and Back: the book starts again at its first fish
            Assert.Equal("", game.Command("drag " + App.FISH_PEDIA_URI + "/ListView 0 1000"));
            Tap(game, App.FISH_PEDIA_URI, "ListView/UIWrap/0");
            Tap(game, App.FISH_DETAIL_URI, "Back");
            // This 300 drag starts from the book's reset position, and slot 0 is then expected to
            // show Grouper.
            Assert.Equal("", game.Command("drag " + App.FISH_PEDIA_URI + "/ListView 0 300"));
            Assert.Contains(App.FISH_PEDIA_URI + "/ListView/UIWrap/0/FishName \"Grouper\"", game.Command("screen"));
        }
    }
}
