using System.Globalization;
using DalteRex;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>How the tests turn the reel: clockwise round the reel's centre while the tension is below the high bar, letting go above it.</summary>
    static class Reeling
    {
        /// <summary>One step: presses or lets go of the handle as the tension asks, then turns it a little or waits 0.1 s.</summary>
        public static void Step(Runner.Game game, ref bool holding, bool canReel = true)
        {
            string handle = App.FISHING_URI + "/ReelHandle";
            bool reel = canReel && FishingData.LineTensionRate < GlobalConfig.Data().HighTensionbar;
            if (reel != holding) game.Command((reel ? "press " : "release ") + handle);
            holding = reel;
            if (!reel) { game.Command("wait 0.1"); return; }
            var ui = DMApp.GetUIHolder<FishingUIHolder>();
            Vector3 p = ui.ReelHandle.transform.localPosition - ui.ReelBg.transform.localPosition;
            float r = Mathf.Sqrt(p.x * p.x + p.y * p.y) / 20f;
            game.Command(string.Format(CultureInfo.InvariantCulture, "drag {0} {1} {2}", handle, p.y / r, -p.x / r));
        }
    }
}
