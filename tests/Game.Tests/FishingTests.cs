/*
 * Plays the fishing scene through runner commands: casting, waiting for a bite, reeling, the Fish
 * Info keep and release choices, and the tackle and energy checks. Each test starts from a fresh
 * save folder with the tutorial done and a seeded Random, so the fish and timings repeat for a
 * given seed, and it reads progress from the FishingStater state. The helpers chain together:
 * GoFishing enters the scene in IDLE, Cast holds and releases the cast button, WaitFor polls until
 * a state arrives and ReelIn works the reel while the fish is on.
 */
using System.IO;
using DalteRex;
using UnityEngine;
using Xunit;
using static Game.Tests.Commands;

namespace Game.Tests
{
    public class FishingTests
    {
        /// <summary>
        /// Reads the subject's current value on every access, so the loops see each change.
        /// </summary>
        static FishingState State { get { return FishingStater.Instance.FishingStateSubject.Value; } }

        /// <summary>A new player past the tutorial taps the first spot and lands in the Fishing scene.</summary>
        static Runner.Game GoFishing(int seed)
        {
            Debug.Out = TextWriter.Null;
            string saves = Path.Combine(Path.GetTempPath(), "fishing-" + System.Guid.NewGuid());
            PlayerPrefs.Folder = saves;
            TutorialUIHolder.FinishTutorial();
            PlayerPrefs.Save();
            // The seed is set before Boot, so it covers the random draws the game makes from its
            // start.
            Random.seed = seed;
            var game = Runner.Game.Boot(saves);
            game.Command("tap " + App.FISHING_SPOT_URI + "/ListView/UIWrap/0/SpotPicture");
            // The wait lets the scene load finish before the checks.
            game.Command("wait 1");
            Assert.Equal("Fishing", Application.loadedLevelName);
            Assert.Equal(FishingState.IDLE, State);
            return game;
        }

        static void Cast(Runner.Game game)
        {
            // Press, hold for half a second, then release. The first test expects a cast rate of
            // 0.5 to 0.6 after this hold.
            game.Command("wait 0.1");
            game.Command("press " + App.FISHING_URI + "/CastButton");
            game.Command("wait 0.5");
            game.Command("release " + App.FISHING_URI + "/CastButton");
            game.Settle();
        }

        static void WaitFor(Runner.Game game, FishingState state)
        {
            // Waits at most 300 steps of 0.1 s, 30 s of game time. If the state never comes, the
            // assert fails showing the state that was reached.
            for (int i = 0; i < 300 && State != state; i++) game.Command("wait 0.1");
            Assert.Equal(state, State);
        }

        /// <summary>Turns the reel clockwise while the tension is below the high bar and lets go above it.</summary>
        static void ReelIn(Runner.Game game)
        {
            bool holding = false;
            // Stops once the fish leaves BAITED, caught or lost, or after 3000 steps. holding
            // carries from one step to the next whether the reel is held.
            for (int i = 0; i < 3000 && State == FishingState.BAITED; i++)
                Reeling.Step(game, ref holding);
        }

        [Fact]
        public void ACastHooksAFishThatIsReeledInAndKept()
        {
            var game = GoFishing(7);
            var player = Player.CurrentPlayer();
            int coins = player.Coins;

            Cast(game);
            WaitFor(game, FishingState.WAITING);
            // One cast takes one of the 10 energy points.
            Assert.Equal(9, player.PlayerEnergy);
            Assert.InRange(FishingData.CastRate, 0.5f, 0.6f);

            WaitFor(game, FishingState.BAITED);
            ReelIn(game);
            Assert.Equal(FishingState.CATCH, State);
            // Polls for up to 5 s until Fish Info is the only open screen.
            for (int i = 0; i < 50 && Screens(game) != App.FISH_INFO_URI; i++) game.Command("wait 0.1");
            Assert.Equal(App.FISH_INFO_URI, Screens(game));
            // Fish Info takes Keep once it has opened, and once only
            Assert.Equal(App.FISH_INFO_URI + " takes no input now", game.Command("tap " + App.FISH_INFO_URI + "/Keep"));
            game.Settle();
            Assert.Equal(FishingState.SHOW_FISH, State);
            var fish = (FishType)FishingData.BaitedThing;
            string screen = game.Command("screen");
            Assert.Contains("FishName \"" + fish.Name + "\"", screen);
            // The weight label shows BaitedWeight to two decimals.
            Assert.Contains("FishWeight \"" + FishingData.BaitedWeight.ToString("0.00") + "\"", screen);
            // The keep reward is read from the label, so the coin check follows whatever this fish
            // is worth.
            int keepCoins = int.Parse(DMApp.GetUIHolder<FishInfoUIHolder>().KeepCoinNum.UILabel().text);

            // Keep is tapped twice but pays once and stores a single fish, and fishing returns to
            // IDLE on the Fishing screen.
            game.Command("tap " + App.FISH_INFO_URI + "/Keep");
            game.Command("tap " + App.FISH_INFO_URI + "/Keep");
            Assert.Equal(coins + keepCoins, player.Coins);
            Assert.Equal(fish.UID, Assert.Single(Aquarium.GetUsedAquarium()).FishTypeUID);
            Assert.Equal(FishingState.IDLE, State);
            Assert.Equal(App.FISHING_URI, Screens(game));
        }

        [Fact]
        public void FishInfoOffersReleaseForAFishAfterATreasure()
        {
            var game = GoFishing(3);
            var info = DMApp.GetUIHolder<FishInfoUIHolder>();
            foreach (ICanBaited thing in new ICanBaited[] { Treasure.FindByUID("Treasure_1"), FishType.FindByUID("Fish_1") })
            {
                FishingData.BaitedThing = thing;
                FishingData.BaitedWeight = 5f;
                // Each thing is shown in Fish Info directly. Release and its coin amount show for
                // a fish but not for a treasure, and Keep closes the dialog before the next round.
                new Intent(App.FISH_INFO_URI).CloseAll().DialogTween().Go();
                game.Settle();
                Assert.Equal(thing is FishType, info.Release.activeSelf);
                Assert.Equal(thing is FishType, info.ReleaseCoinNum.activeSelf);
                game.Command("tap " + App.FISH_INFO_URI + "/Keep");
            }
        }

        [Fact]
        public void AUsedUpBaitIsSwitchedFromTackleCheckAndCloseReturnsToFishing()
        {
            var game = GoFishing(2);
            var player = Player.CurrentPlayer();
            var used = (BaitLure)player.Buy(PropType<BaitLureType>.FindByPropID("BaitLure_3"));
            var other = (BaitLure)player.Buy(PropType<BaitLureType>.FindByPropID("BaitLure_4"));
            // The equipped bait is set to zero and saved, so the next cast opens TackleCheck
            // instead of casting.
            used.Num = 0;
            used.Save();
            player.Equip(used);
            int left = other.Num;

            Cast(game);
            Assert.Equal(App.TACKLE_CHECK_URI, Screens(game));
            game.Command("tap " + App.TACKLE_CHECK_URI + "/SwitchTackle");
            Assert.Equal(App.TACKLE_DETAIL_URI, Screens(game));
            // Row 2 of the tackle list equips BaitLure_4 here.
            game.Command("tap " + App.TACKLE_DETAIL_URI + "/ListView/UIWrap/2/Equip");
            Assert.Equal("BaitLure_4", player.GetCurrent<BaitLure>().TypePropID);
            game.Command("tap " + App.TACKLE_DETAIL_URI + "/Close");
            Assert.Equal(App.TACKLE_CHECK_URI, Screens(game));
            game.Command("tap " + App.TACKLE_CHECK_URI + "/Close");
            Assert.Equal(App.FISHING_URI, Screens(game));

            Cast(game);
            WaitFor(game, FishingState.WAITING);
            // With the other bait equipped, the cast goes ahead and uses one of it.
            Assert.Equal(left - 1, player.GetCurrent<BaitLure>().Num);
        }

        [Fact]
        public void TensionOverTheLineBreaksItAndAnUnreeledFishGetsAway()
        {
            var game = GoFishing(1);
            float limit = Player.CurrentPlayer().GetCurrent<Line>().GetAttritorType<LineType>().Tension;

            Cast(game);
            WaitFor(game, FishingState.BAITED);
            game.Command("press " + App.FISHING_URI + "/ReelHandle");
            // The tension is set to twice the line's limit while the handle is held. The state is
            // still BAITED after 0.8 s, LINE_BREAK by 1.2 s and IDLE 1.1 s after that.
            FishingData.LineTension = 2 * limit;
            game.Command("wait 0.8");
            Assert.Equal(FishingState.BAITED, State);
            game.Command("wait 0.4");
            Assert.Equal(FishingState.LINE_BREAK, State);
            game.Command("wait 1.1");
            Assert.Equal(FishingState.IDLE, State);

            Cast(game);
            WaitFor(game, FishingState.BAITED);
            // Left unreeled, the bitten fish goes to MISSED and then IDLE. The two casts leave 8
            // energy.
            WaitFor(game, FishingState.MISSED);
            game.Command("wait 1.1");
            Assert.Equal(FishingState.IDLE, State);
            Assert.Equal(8, Player.CurrentPlayer().PlayerEnergy);
        }

        [Fact]
        public void ACastSpendsOneUseAndOneEnergyAndIsRefusedWhenEitherIsGone()
        {
            var game = GoFishing(5);
            var player = Player.CurrentPlayer();
            var rod = (Rod)player.Buy(PropType<RodType>.FindByPropID("Rod_2"));
            // With one use left, the first cast spends it along with one energy point.
            rod.Durability = 1;
            rod.Save();
            player.Equip(rod);

            Cast(game);
            WaitFor(game, FishingState.WAITING);
            Assert.Equal(0, rod.Durability);
            Assert.Equal(9, player.PlayerEnergy);
            WaitFor(game, FishingState.MISSED);
            WaitFor(game, FishingState.IDLE);

            // At durability 0 the cast is refused: TackleCheck opens, the state stays IDLE and no
            // energy is taken.
            Cast(game);
            Assert.Equal(App.TACKLE_CHECK_URI, Screens(game));
            Assert.Equal(FishingState.IDLE, State);
            Assert.Equal(9, player.PlayerEnergy);

            game.Command("tap " + App.TACKLE_CHECK_URI + "/Close");
            // Repair restores full durability and AddEnergy(-9) empties the energy. Now BuyEnergy
            // opens instead, and durability stays full.
            rod.Repair();
            player.AddEnergy(-9);
            Cast(game);
            Assert.Equal(App.BUY_ENERGY_URI, Screens(game));
            Assert.Equal(FishingState.IDLE, State);
            Assert.Equal(0, player.PlayerEnergy);
            Assert.Equal(rod.GetAttritorType().Durability, rod.Durability);
        }
    }
}
