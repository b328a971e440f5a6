/*
 * Drives the mission screens through the game's text commands, starting from a fresh save with the
 * tutorial finished. StartMissionOne boots the game, checks the list's lock markers and opens
 * mission 1. CastAndLand plays one cast against the live fishing state, turning the reel with
 * Reeling.Step. The tests then check what a completed mission pays and what a timed-out one pays.
 * They share the static PlayerPrefs folder, the debug writer and the game singletons, so each test
 * sets these up again before booting.
 */
using System.IO;
using DalteRex;
using UnityEngine;
using Xunit;
using static Game.Tests.Commands;

namespace Game.Tests
{
    public class MissionTests
    {
        /// <summary>
        /// Rows of the mission list are addressed by their wrap index under this prefix, so Row +
        /// "0/New" is a marker on the first row.
        /// </summary>
        const string Row = App.MISSION_URI + "/ListView/UIWrap/";

        /// <summary>
        /// Reads the current value of the fishing state subject, so every lambda that uses it sees
        /// the live state.
        /// </summary>
        static FishingState State { get { return FishingStater.Instance.FishingStateSubject.Value; } }

        static bool Shown(string path) { return Runner.Game.Find(path) != null; }

        /// <summary>A new player past the tutorial opens the mission list, checks the locks and starts mission 1.</summary>
        static Runner.Game StartMissionOne()
        {
            Debug.Out = TextWriter.Null;
            // A new GUID folder means the boot finds no earlier save.
            string saves = Path.Combine(Path.GetTempPath(), "mission-" + System.Guid.NewGuid());
            PlayerPrefs.Folder = saves;
            // The tutorial is marked finished and saved before the boot, so the game opens on the
            // lobby and not on the tutorial.
            TutorialUIHolder.FinishTutorial();
            PlayerPrefs.Save();
            var game = Runner.Game.Boot(saves);

            game.Command("tap FreeFishing/1_Mission");
            Assert.True(Shown(Row + "0/New") && !Shown(Row + "0/Lock"));
            Assert.True(Shown(Row + "1/Lock") && Shown(Row + "1/UnlockText"));
            // A locked row takes the tap but pushes nothing: the screen stack stays at the mission
            // list.
            game.Command("tap " + Row + "1");
            Assert.Equal("Mission > FreeFishing", Screens(game));
            game.Command("tap " + Row + "0");
            Assert.Equal("MissionDetail > Mission > FreeFishing", Screens(game));

            game.Command("tap " + App.MISSION_DETAIL_URI + "/Start");
            game.Command("wait 1");
            Assert.Equal("Fishing", Application.loadedLevelName);
            string screen = game.Command("screen");
            Assert.Contains("Fishing/MissionNum \"0/3\"", screen);
            Assert.Contains("Fishing/TimeText \"04:59\"", screen);
            return game;
        }

        static void WaitWhile(Runner.Game game, System.Func<bool> busy)
        {
            // The wait is capped at 600 steps of 0.1 s, 60 game seconds in all, and the method
            // returns without failing if the game is still busy then.
            for (int i = 0; i < 600 && busy(); i++) game.Command("wait 0.1");
        }

        /// <summary>Casts, reels in whatever bites and releases a catch; true when something was caught.</summary>
        static bool CastAndLand(Runner.Game game)
        {
            game.Command("press " + App.FISHING_URI + "/CastButton");
            game.Command("wait 0.5");
            game.Command("release " + App.FISHING_URI + "/CastButton");
            // After a cast the rig either gets a bite (BAITED) or misses; only a bite is reeled.
            WaitWhile(game, () => State != FishingState.BAITED && State != FishingState.MISSED);
            string handle = App.FISHING_URI + "/ReelHandle";
            bool holding = false;
            // Reels for as long as the fish is on, with a cap of 3000 steps so a fight that never
            // ends cannot hang the test.
            for (int i = 0; i < 3000 && State == FishingState.BAITED; i++)
            {
                Reeling.Step(game, ref holding);
            }
            // Lets go of the handle so that the next cast starts with it released.
            if (holding) game.Command("release " + handle);
            bool caught = State == FishingState.CATCH;
            // && binds tighter than ||, so the wait lasts while the dispatcher is busy, or while
            // neither the fish info screen nor the idle state has been reached.
            WaitWhile(game, () => UIDispatcher.Instance.IsBeingProcessed || Screens(game) != App.FISH_INFO_URI && State != FishingState.IDLE);
            return caught;
        }

        [Fact]
        public void CatchingTheTargetCompletesTheMissionPaysItOnceAndTheListShowsItsStars()
        {
            var game = StartMissionOne();
            var player = Player.CurrentPlayer();
            var mission = Mission.FindByNo(1);
            // only its target bites, so each landed fish counts
            BaseType<FishType>.FindByUID("Fish_10").Probability = 0;
            ActiveStore.ASModel<Treasure>.GetAll().ForEach(t => t.Probability = 0);
            int coins = 0, xp = 0;
            // There are at most 10 casts, and the loop stops early once a mission result screen
            // has replaced the fishing screen.
            for (int cast = 0; cast < 10 && Screens(game) == App.FISHING_URI; cast++)
            {
                if (!CastAndLand(game)) continue;
                Assert.Equal(mission.TargetFish, FishingData.BaitedThing.GetUID());
                var info = DMApp.GetUIHolder<FishInfoUIHolder>();
                // The expected totals are taken from the release labels before Release is tapped,
                // so they include that fish's reward but not the mission award.
                coins = player.Coins + int.Parse(info.ReleaseCoinNum.UILabel().text);
                xp = player.XP + int.Parse(info.ReleaseXpNum.UILabel().text);
                game.Command("tap " + App.FISH_INFO_URI + "/Release");
            }

            Assert.Equal(App.MISSION_COMPLETED, Screens(game));
            Assert.Equal(3, mission.BaitedFishNum);
            Assert.True(mission.Completed);
            Assert.InRange(mission.Stars, 2, 3);
            Assert.Equal(coins + mission.AwardCoins, player.Coins);
            Assert.Equal(xp + mission.AwardXP, player.XP);
            Assert.True(Shown(App.MISSION_COMPLETED + "/Stars3/Star" + mission.Stars));

            game.Command("tap " + App.MISSION_COMPLETED + "/Continue");
            Assert.Equal("Main", Application.loadedLevelName);
            Assert.Equal("Mission > FreeFishing", Screens(game));
            // Going back to the main level leaves the coin total unchanged, so the award is paid
            // only once.
            Assert.Equal(coins + mission.AwardCoins, player.Coins);
            Assert.True(Shown(Row + "0/Completed") && !Shown(Row + "0/New"));
            Assert.True(Shown(Row + "0/Stars3/Star" + mission.Stars));
        }

        [Fact]
        public void RunningOutOfTimeFailsPaysNothingAndRetryStartsTheClockAgain()
        {
            var game = StartMissionOne();
            var player = Player.CurrentPlayer();
            int coins = player.Coins, xp = player.XP;

            // The clock starts at 04:59, so 300 seconds are enough to run it out.
            game.Command("wait 300");
            Assert.Equal(App.MISSION_FAILED_URI, Screens(game));
            Assert.Equal(FishingState.IDLE, State);
            Assert.False(Mission.FindByNo(1).Completed);
            Assert.Equal(coins, player.Coins);
            Assert.Equal(xp, player.XP);

            game.Command("tap " + App.MISSION_FAILED_URI + "/Retry");
            game.Command("wait 1");
            Assert.Equal(App.FISHING_URI, Screens(game));
            // The time shows 04:59 again, so Retry has restarted the timer from full.
            Assert.Contains("Fishing/TimeText \"04:59\"", game.Command("screen"));
        }
    }
}
