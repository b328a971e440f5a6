using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ExtrasTests
    {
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
            string saves = PlayerPrefs.Folder;
            game.Command("quit");
            return Boot(saves);
        }

        static void Tap(Runner.Game game, string path)
        {
            Assert.Equal("", game.Command("tap " + path));
        }

        static string Screens(Runner.Game game)
        {
            foreach (var line in game.Command("screen").Split('\n'))
                if (line.StartsWith("screens: ")) return line.Substring(9);
            return null;
        }

        static bool Playing(string source)
        {
            return GameObject.Find("SoundManager").transform.Find(source).GetComponent<AudioSource>().isPlaying;
        }

        // played fishing before, on an earlier day: the daily bonus and the limited offer show
        static void PlayedYesterday()
        {
            DailyBonus.FishingPlayOnce = true;
            PlayerPrefs.SetString("DailyBonus_FirstDay", DateTime.Now.AddDays(-1).ToString("yyyyMMdd"));
        }

        [Fact]
        public void OptionsSwitchMusicAndSoundOffAndOnAndKeepThemOverARestart()
        {
            var game = Boot();
            Assert.True(Playing("m_startmenu"));
            Tap(game, "FreeFishing/Options");
            Tap(game, "Options/Music");
            Tap(game, "Options/SoundFX");
            Assert.False(Playing("m_startmenu"));

            game = Restart(game);
            Assert.False(Playing("m_startmenu"));
            Tap(game, "FreeFishing/Options");
            Assert.False(Playing("fx_button"));
            string screen = game.Command("screen");
            Assert.Contains("Options/Music/Text \"Off\"", screen);
            Assert.Contains("Options/SoundFX/Text \"Off\"", screen);
            Tap(game, "Options/Music");
            Tap(game, "Options/SoundFX");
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
            Assert.Equal("DailyBonus > FishingSpot > FreeFishing", Screens(game));
            Assert.Contains("DailyBonus/BonusText \"+100\"", game.Command("screen"));
            Tap(game, "DailyBonus/Claim");
            Assert.Equal(100, Player.CurrentPlayer().Coins);
            Assert.Equal("FishingSpot > FreeFishing", Screens(game));
            Assert.Equal("no active object at FishingSpot/DailyBonus", game.Command("tap FishingSpot/DailyBonus"));

            game = Restart(game);
            Assert.Equal("FishingSpot > FreeFishing", Screens(game));

            // the next day: the second day's bonus
            PlayerPrefs.SetString("DailyBonus_Day", DateTime.Now.AddDays(-1).ToString("yyyyMMdd"));
            game = Restart(game);
            Assert.Contains("DailyBonus/BonusText \"+200\"", game.Command("screen"));
            Tap(game, "DailyBonus/Claim");
            Assert.Equal(300, Player.CurrentPlayer().Coins);
        }

        [Fact]
        public void TheLimitedOfferCountsDownAndSellsTheKitOnce()
        {
            var game = Boot(null, PlayedYesterday);
            Tap(game, "DailyBonus/Close");

            // half a minute past its first hour
            PlayerPrefs.SetString(LimitedTimeOffer.LimitedTimeOffer_StartTime_Key, (TimeHelper.UnixTimeNow() - 3630).ToString());
            game.Command("wait 1");
            Assert.Contains("FishingSpot/LimitedTimeText \"46:59:", game.Command("screen"));

            var player = Player.CurrentPlayer();
            player.ChangeBucks(30);
            Tap(game, "FishingSpot/LimitedTimeOffer");
            Assert.Contains("LimitedTime/TimeText \"46:59:", game.Command("screen"));
            Tap(game, "LimitedTime/Btn_PayBucks");
            Assert.Equal(10, player.Bucks);
            Assert.True(player.Have(LimitedTimeOffer.GetLimitedTimeOfferPackage().Get<RodType>()));
            Assert.Equal(2, ActiveStore.ASModel<Rod>.GetAll().Count);
            Assert.Equal("FishingSpot > FreeFishing", Screens(game));
            game.Command("wait 1");
            Assert.Equal("no active object at FishingSpot/LimitedTimeOffer", game.Command("tap FishingSpot/LimitedTimeOffer"));

            game = Restart(game);
            Assert.Equal("no active object at FishingSpot/LimitedTimeOffer", game.Command("tap FishingSpot/LimitedTimeOffer"));
            Assert.Equal(10, Player.CurrentPlayer().Bucks);
            Assert.Equal(2, ActiveStore.ASModel<Rod>.GetAll().Count);
        }
    }
}
