/*
 * Boots the game on fresh saves and drives the lobby through taps. The first test checks how
 * dialogs stack and block touches; the second checks that the player's first-boot values are kept
 * across a quit and reboot and are not seeded a second time.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Game.Tests.Commands;

namespace Game.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Silences the debug output and returns a unique folder name, which starts with no saves.
        /// </summary>
        static string NewSaves()
        {
            Debug.Out = TextWriter.Null;
            return Path.Combine(Path.GetTempPath(), "start-" + System.Guid.NewGuid());
        }

        [Fact]
        public void LobbyOpensASectionADialogOverItAndBackReturns()
        {
            string saves = NewSaves();
            PlayerPrefs.Folder = saves;
            TutorialUIHolder.FinishTutorial();
            PlayerPrefs.Save();

            var game = Runner.Game.Boot(saves);
            // After the tutorial is finished, the boot shows the spot list over the lobby.
            Assert.Equal("FishingSpot > FreeFishing", Screens(game));

            // a masked dialog takes the touches: the lobby under it gets none
            Player.CurrentPlayer().AddEnergy(-1);
            Assert.Equal("", game.Command("tap FreeFishing/Btn_AddEnergy"));
            Assert.Equal("BuyEnergy > FishingSpot > FreeFishing", Screens(game));
            // The tap is refused with a message, and the stack stays the same.
            Assert.Equal("FreeFishing takes no input now", game.Command("tap FreeFishing/7_Trophy"));
            Assert.Equal("BuyEnergy > FishingSpot > FreeFishing", Screens(game));
            game.Command("tap BuyEnergy/Close");

            Assert.Equal("", game.Command("tap FreeFishing/7_Trophy"));
            Assert.Equal("Trophy > FreeFishing", Screens(game));

            game.Command("tap FreeFishing/Btn_AddCoins");
            Assert.Equal("BuyCoins > Trophy > FreeFishing", Screens(game));

            game.Command("tap BuyCoins/Close");
            Assert.Equal("Trophy > FreeFishing", Screens(game));

            // Once the dialog has closed, its button is no longer active, so a second tap fails
            // and changes nothing.
            Assert.Equal("no active object at BuyCoins/Close", game.Command("tap BuyCoins/Close"));
            Assert.Equal("Trophy > FreeFishing", Screens(game));
        }

        [Fact]
        public void PlayerSurvivesARestartAndIsSeededOnce()
        {
            // The tutorial is not finished here; this test only looks at the player's data.
            string saves = NewSaves();
            var first = Runner.Game.Boot(saves);
            var player = Player.CurrentPlayer();
            // The first boot seeds 10 energy and a current rod.
            Assert.Equal(10, player.PlayerEnergy);
            Assert.NotNull(player.GetCurrent<Rod>());
            player.AddEnergy(-3);
            first.Command("quit");

            var game = Runner.Game.Boot(saves);
            // The energy spent before quitting is still spent after the reboot, 10 - 3 = 7.
            Assert.Equal(7, Player.CurrentPlayer().PlayerEnergy);
            // There is still only one rod, so the second boot did not seed the player again.
            Assert.Single(ActiveStore.ASModel<Rod>.GetAll());
            Assert.Contains("FreeFishing/EnergyText \"7/10\"", game.Command("screen"));
        }
    }
}
