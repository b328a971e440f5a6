/*
 * Runs one fishing round from the first spot while the debug log is captured. It checks that every
 * rig manager logs each state of the cycle in order, and that the float rests at the water line
 * while it waits.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class RigTests
    {
        static readonly string[] Cycle = { "INIT", "IDLE", "WAVINGROD", "FLYING", "WAITING", "BAITED", "CATCH", "FINISH" };
        static readonly string[] Managers = { "FishingProcessManager", "RodAnimationManager", "BaitLureAnimationManager", "LineAnimationManager", "FloatAnimationManager", "FishAnimationManager", "SplashAnimationManager", "FishingDataManager" };

        [Fact]
        public void OneRoundGoesFromInitToFinishOnTheManagersOwnFlags()
        {
            string saves = Path.Combine(Path.GetTempPath(), "rig-" + System.Guid.NewGuid());
            PlayerPrefs.Folder = saves;
            TutorialUIHolder.FinishTutorial();
            var game = Runner.Game.Boot(saves);
            var log = new StringWriter();
            // The log is captured only after the boot, so only lines from this round are compared.
            Debug.Out = log;
            game.Command("tap " + App.FISHING_SPOT_URI + "/ListView/UIWrap/0/SpotPicture");
            // the float rests at the water line while the rig waits
            for (int i = 0; i < 100 && !FState.WAITING.Equals(FloatAnimationManager.Instance.StateMachine.GetState()); i++) game.Command("wait 0.1");
            game.Command("wait 0.8");
            Assert.InRange(FloatAnimationManager.Instance.floatGo.transform.position.y, -0.1f, 0.1f);
            game.Command("wait 10");

            Assert.Equal("Fishing", Application.loadedLevelName);
            // Only lines that start with a manager name and a space are kept, so any other logging
            // does not affect the comparison.
            var changes = log.ToString().Split('\n').Select(l => l.Trim()).Where(l => Managers.Any(m => l.StartsWith(m + " ")));
            // The expected order is, state by state, all eight managers in Managers order:
            // FishingProcessManager INIT first and FishingDataManager FINISH last, 64 lines in
            // all.
            Assert.Equal(Cycle.SelectMany(s => Managers.Select(m => m + " " + s)), changes);
        }
    }
}
