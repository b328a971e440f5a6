/*
 * Drives the booted game through its menus and side features with tap, drag, wait and screen
 * commands. It covers options and sound, credits, pause, the daily bonus, the limited offer,
 * energy refill, achievements, treasures, rate-us and the tutorial gift. Boot makes a fresh save
 * folder and writes its prefs before the game starts; Restart quits and boots again from the same
 * folder, so each test can check what lasts over a restart. Several tests move time-stamped prefs
 * back by a day or by seconds so that time-based features fall due without real waiting.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Game.Tests.Commands;

namespace Game.Tests
{
    public class ExtrasTests
    {
        /// <summary>
        /// With no folder given, Boot makes a new temp folder, points PlayerPrefs at it, marks the
        /// tutorial done, runs the optional prefs callback and saves everything before the game
        /// reads it. Given a folder, as Restart passes, the stored prefs are booted as they stand.
        /// Debug output is discarded unless a test swaps in its own writer.
        /// </summary>
        static Runner.Game Boot(string saves = null, Action prefs = null)
        {
            Debug.Out = TextWriter.Null;
            if (saves == null)
            {
                saves = Path.Combine(Path.GetTempPath(), "extras-" + Guid.NewGuid());
                PlayerPrefs.Folder = saves;
                TutorialUIHolder.FinishTutorial();
                if (prefs != null) prefs();
                PlayerPrefs.Save();
            }
            return Runner.Game.Boot(saves);
        }

        static Runner.Game Restart(Runner.Game game)
        {
            // The folder is read before quitting so the next boot loads the same saves.
            string saves = PlayerPrefs.Folder;
            game.Command("quit");
            return Boot(saves);
        }

        static bool Playing(string source)
        {
            // Looks up the named AudioSource under the SoundManager object and reports whether it
            // is playing right now.
            return GameObject.Find("SoundManager").transform.Find(source).GetComponent<AudioSource>().isPlaying;
        }

        // played fishing before, on an earlier day: the daily bonus and the limited offer show
        static void PlayedYesterday()
        {
            DailyBonus.FishingPlayOnce = true;
            // The first day is written in the same yyyyMMdd form the tests use for day keys.
            PlayerPrefs.SetString("DailyBonus_FirstDay", DateTime.Now.AddDays(-1).ToString("yyyyMMdd"));
        }

        // Goes fishing at the first spot if not there yet and lands the given fish or treasure.
        static void Catch(Runner.Game game, ICanBaited thing)
        {
            // Taps the first spot only when not already in the fishing scene, so repeated catches
            // stay in one session.
            if (!App.IsFishingScene()) Tap(game, "FishingSpot/ListView/UIWrap/0/SpotPicture");
            FishingData.BaitedThing = thing;
            FishingData.BaitedWeight = thing.GetWeight();
            // Opens Fish Info directly with the chosen thing and its own weight, skipping the cast
            // and the reel. Settle lets the opening finish before the test taps.
            new DalteRex.Intent(App.FISH_INFO_URI).CloseAll().DialogTween().Go();
            game.Settle();
        }

        [Fact]
        public void OptionsSwitchMusicAndSoundOffAndOnAndKeepThemOverARestart()
        {
            var game = Boot();
            Assert.True(Playing("m_startmenu"));
            Tap(game, "FreeFishing/Options");
            Tap(game, "Options/Music");
            Tap(game, "Options/SoundFX");
            // One tap turns each of them off, and the menu music stops at once.
            Assert.False(Playing("m_startmenu"));

            game = Restart(game);
            // After the restart both settings are still off. The button tap makes no fx_button
            // sound, and both labels read Off.
            Assert.False(Playing("m_startmenu"));
            Tap(game, "FreeFishing/Options");
            Assert.False(Playing("fx_button"));
            string screen = game.Command("screen");
            Assert.Contains("Options/Music/Text \"Off\"", screen);
            Assert.Contains("Options/SoundFX/Text \"Off\"", screen);
            Tap(game, "Options/Music");
            Tap(game, "Options/SoundFX");
            // Tapping the two buttons again turns both back on, which a further restart keeps.
            Assert.True(Playing("m_startmenu"));

            game = Restart(game);
            Assert.True(Playing("m_startmenu"));
            Tap(game, "FreeFishing/Options");
            Assert.True(Playing("fx_button"));
            Assert.Contains("Options/Music/Text \"On\"", game.Command("screen"));
        }

        [Fact]
        public void CreditsOpenFromOptionsAndCloseBackToThem()
        {
            var game = Boot();
            Tap(game, "FreeFishing/Options");
            Tap(game, "Options/Credits");
            // Screens lists the open screens top first, so Credits sits over Options, FishingSpot
            // and FreeFishing. The feature view shows only while Credits is open.
            Assert.Equal("Credits > Options > FishingSpot > FreeFishing", Screens(game));
            Assert.True(AndroidJavaManager.FeatureViewShown);
            Tap(game, "Credits/Close");
            Assert.Equal("Options > FishingSpot > FreeFishing", Screens(game));
            Assert.False(AndroidJavaManager.FeatureViewShown);
        }

        [Fact]
        public void PauseStopsFishingResumeRestartsItAndLeaveGoesToTheLobby()
        {
            var game = Boot();
            Tap(game, "FishingSpot/ListView/UIWrap/0/SpotPicture");
            Assert.Equal("Fishing", Screens(game));

            Tap(game, "Fishing/Pause");
            Assert.Equal("Paused", Screens(game));
            // Pausing sets timeScale to 0 and Resume sets it back to 1. Leave also restores 1,
            // loads Main and returns to the spot list.
            Assert.Equal(0f, Time.timeScale);
            Tap(game, "Paused/Resume");
            Assert.Equal("Fishing", Screens(game));
            Assert.Equal(1f, Time.timeScale);

            Tap(game, "Fishing/Pause");
            Tap(game, "Paused/Leave");
            Assert.Equal("Main", Application.loadedLevelName);
            Assert.Equal("FishingSpot > FreeFishing", Screens(game));
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void TheDailyBonusPaysOnceADay()
        {
            var game = Boot(null, PlayedYesterday);
            int coins = Player.CurrentPlayer().Coins;
            Assert.Equal("DailyBonus > FishingSpot > FreeFishing", Screens(game));
            // The first day pays 100. Claiming adds it and closes the dialog, after which the
            // runner finds no active object at its path.
            Assert.Contains("DailyBonus/BonusText \"+100\"", game.Command("screen"));
            Tap(game, "DailyBonus/Claim");
            Assert.Equal(coins + 100, Player.CurrentPlayer().Coins);
            Assert.Equal("FishingSpot > FreeFishing", Screens(game));
            Assert.Equal("no active object at FishingSpot/DailyBonus", game.Command("tap FishingSpot/DailyBonus"));

            game = Restart(game);
            // A restart on the same day shows no bonus.
            Assert.Equal("FishingSpot > FreeFishing", Screens(game));

            // the next day: the second day's bonus
            PlayerPrefs.SetString("DailyBonus_Day", DateTime.Now.AddDays(-1).ToString("yyyyMMdd"));
            // Moving the last claimed day back by one makes the next boot offer the second day's
            // 200. Worked: 100 + 200 gives coins + 300.
            game = Restart(game);
            Assert.Contains("DailyBonus/BonusText \"+200\"", game.Command("screen"));
            Tap(game, "DailyBonus/Claim");
            Assert.Equal(coins + 300, Player.CurrentPlayer().Coins);
        }

        [Fact]
        public void TheLimitedOfferCountsDownAndSellsTheKitOnce()
        {
            var game = Boot(null, PlayedYesterday);
            Tap(game, "DailyBonus/Close");
            // half a minute past its first hour
            PlayerPrefs.SetString(LimitedTimeOffer.LimitedTimeOffer_StartTime_Key, (TimeHelper.UnixTimeNow() - 3630).ToString());
            // The offer was started 3630 s ago, which is 1:00:30. After a one-second wait the
            // countdown reads 46:59:, which fits a 48-hour window: 48:00:00 − 1:00:30 = 46:59:30.
            game.Command("wait 1");
            Assert.Contains("FishingSpot/LimitedTimeOffer/LimitedTimeText \"46:59:", game.Command("screen"));

            var player = Player.CurrentPlayer();
            // Starting from 30 bucks, the purchase leaves 10, so the kit costs 20. It adds the
            // offered rod, making two rods in all, and closes back to the spot list.
            player.ChangeBucks(30);
            Tap(game, "FishingSpot/LimitedTimeOffer");
            Assert.Contains("LimitedTime/TimeText \"46:59:", game.Command("screen"));
            Tap(game, "LimitedTime/Btn_PayBucks");
            Assert.Equal(10, player.Bucks);
            Assert.True(player.Have(LimitedTimeOffer.GetLimitedTimeOfferPackage().Get<RodType>()));
            Assert.Equal(2, ActiveStore.ASModel<Rod>.GetAll().Count);
            Assert.Equal("FishingSpot > FreeFishing", Screens(game));
            // After a wait the offer button is gone. It stays gone after a restart, with bucks and
            // rod count unchanged, so the kit sells only once.
            game.Command("wait 1");
            Assert.Equal("no active object at FishingSpot/LimitedTimeOffer", game.Command("tap FishingSpot/LimitedTimeOffer"));

            game = Restart(game);
            Assert.Equal("no active object at FishingSpot/LimitedTimeOffer", game.Command("tap FishingSpot/LimitedTimeOffer"));
            Assert.Equal(10, Player.CurrentPlayer().Bucks);
            Assert.Equal(2, ActiveStore.ASModel<Rod>.GetAll().Count);
        }

        [Fact]
        public void SpentEnergyComesBackOnePointAPeriod()
        {
            var game = Boot();
            var player = Player.CurrentPlayer();
            // Five plays leave 5 of the 10 energy, and two seconds of waiting add nothing while
            // the refill start time is current.
            for (int i = 0; i < 5; i++) player.Play();
            game.Command("wait 2");
            Assert.Equal(5, player.PlayerEnergy);

            // a period later, one point
            string key = EnergyIncrement.EnergyTime_AddingStartTime_Key;
            // Moving the refill start back by one LimitTime yields one point, so 5 becomes 6.
            PlayerPrefs.SetString(key, (TimeHelper.UnixTimeNow() - EnergyIncrement.LimitTime).ToString());
            game.Command("wait 2");
            Assert.Equal(6, player.PlayerEnergy);
            Assert.Contains("FreeFishing/EnergyText \"6/10\"", game.Command("screen"));

            // two periods and a half while the game was closed: two points, and the half counts toward the next
            PlayerPrefs.SetString(key, (TimeHelper.UnixTimeNow() - 5 * EnergyIncrement.LimitTime / 2).ToString());
            // Worked: 5·LimitTime/2 is 2.5 periods, so the restart adds 2 points (6 to 8) and the
            // half period carries over.
            game = Restart(game);
            game.Command("wait 2");
            Assert.Equal(8, Player.CurrentPlayer().PlayerEnergy);
            Tap(game, "FreeFishing/Btn_AddEnergy");
            // The last six characters of the BuyEnergy countdown begin with its minutes field,
            // which has to read 4 or 5, reflecting the half period already counted.
            string time = game.Command("screen").Split('\n').Single(l => l.Contains("BuyEnergy/TimeText")).Trim();
            Assert.InRange(int.Parse(time.Substring(time.Length - 6, 2)), 4, 5);
        }

        [Fact]
        public void AnAchievementCompletedByItsTriggerShowsOnTrophyAndPaysOnce()
        {
            // an hour played, last here 8 days ago: the achievement timer completes Immersive
            // (2nd row, 1 buck) and Welcome Back (4th row)
            var game = Boot(null, () =>
            {
                AchievementTimer.RunningTime = 3600;
                AchievementTimer.LastOpenTime = DateTime.Now.AddDays(-8);
            });
            // Rows 1 and 3 show claim buttons for the two achievements completed at boot.
            Tap(game, "FreeFishing/7_Trophy");
            string screen = game.Command("screen");
            Assert.Contains("Trophy/ListView/UIWrap/1/TrophyNameText \"Immersive\"", screen);
            Assert.Contains("Trophy/ListView/UIWrap/1/Btn_Claim (button)", screen);
            Assert.Contains("Trophy/ListView/UIWrap/3/Btn_Claim (button)", screen);

            Tap(game, "Trophy/ListView/UIWrap/1/Btn_Claim");
            // Claiming Immersive pays 1 buck.
            Assert.Equal(1, Player.CurrentPlayer().Bucks);
            // five rows on, the claimed row shows Fishing Apprentice with its reward
            Assert.Equal("", game.Command("drag Trophy/ListView 0 500"));
            Assert.Contains("Trophy/ListView/UIWrap/1/RewardNumText \"+2\"", game.Command("screen"));
            Assert.Equal("", game.Command("drag Trophy/ListView 0 -500"));
            Assert.Equal("no active object at Trophy/ListView/UIWrap/1/Btn_Claim", game.Command("tap Trophy/ListView/UIWrap/1/Btn_Claim"));

            game = Restart(game);
            Tap(game, "FreeFishing/7_Trophy");
            // After a restart the claim is still gone and bucks stay at 1, so the payout is
            // stored.
            Assert.Equal("no active object at Trophy/ListView/UIWrap/1/Btn_Claim", game.Command("tap Trophy/ListView/UIWrap/1/Btn_Claim"));
            Assert.Equal(1, Player.CurrentPlayer().Bucks);
        }

        [Fact]
        public void FourTreasuresOfASetMakeItClaimableAndClaimingPaysOnce()
        {
            var game = Boot();
            // Treasures 1 to 4 are each caught and kept, which completes achievement 11 before any
            // restart.
            for (int i = 1; i <= 4; i++)
            {
                Catch(game, Treasure.FindByUID("Treasure_" + i));
                Tap(game, "FishInfo/Keep");
            }
            Assert.True(Achievement.FindByNo(11).Completed);

            game = Restart(game);
            Tap(game, "FreeFishing/6_Treasures");
            Assert.Contains("TreasureRoom/ListView/UIWrap/0/Btn_Claim (button)", game.Command("screen"));
            // Claiming pays 1 buck and uses up the set's treasures, so Treasure_1's count drops to
            // 0 and the button disappears.
            Tap(game, "TreasureRoom/ListView/UIWrap/0/Btn_Claim");
            Assert.Equal(1, Player.CurrentPlayer().Bucks);
            Assert.Equal(0, Treasure.FindByUID("Treasure_1").Num);
            Assert.Equal("no active object at TreasureRoom/ListView/UIWrap/0/Btn_Claim", game.Command("tap TreasureRoom/ListView/UIWrap/0/Btn_Claim"));
        }

        [Fact]
        public void RateUsOpensOnTheFifthFishInfoCloseAndRateOpensTheStorePage()
        {
            // The rateUs count starts at 4, so closing Fish Info once more, here with Release,
            // makes the fifth close and opens RateUs.
            var game = Boot(null, () => PlayerPrefs.SetInt("rateUs", 4));
            Catch(game, FishType.FindByUID("Fish_1"));
            Tap(game, "FishInfo/Release");
            Assert.Equal("RateUs", Screens(game));

            var log = new StringWriter();
            // Debug output is captured so the OpenURL call to the store page can be checked.
            Debug.Out = log;
            Tap(game, "RateUs/Rate");
            Assert.Equal("Fishing", Screens(game));
            Assert.Contains("OpenURL market://details?id=", log.ToString());
        }

        [Fact]
        public void TheTutorialGiftPaysItsCoinsAndReturns()
        {
            var game = Boot();
            Tap(game, "FishingSpot/ListView/UIWrap/0/SpotPicture");
            // Opens the gift dialog directly, and Settle finishes its opening before the label is
            // read.
            new DalteRex.Intent(App.FREE_COINS_GIFT_URI).CloseAll().DialogTween().Go();
            game.Settle();
            Assert.Contains("FreeCoinsGift/CoinsText \"+500\"", game.Command("screen"));
            int coins = Player.CurrentPlayer().Coins;
            // Collect adds the 500 the label shows and returns to Fishing.
            Tap(game, "FreeCoinsGift/Collect");
            Assert.Equal(coins + 500, Player.CurrentPlayer().Coins);
            Assert.Equal("Fishing", Screens(game));
        }
    }
}
