using System.IO;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

namespace Game.Tests
{
    public class FishingTests
    {
        readonly ITestOutputHelper output;
        public FishingTests(ITestOutputHelper output) { this.output = output; }

        [Fact]
        public void Scratch()
        {
            string saves = Path.Combine(Path.GetTempPath(), "fishing-" + System.Guid.NewGuid());
            var log = new StringWriter();
            Debug.Out = log;
            PlayerPrefs.Folder = saves;
            TutorialUIHolder.FinishTutorial();
            PlayerPrefs.Save();
            var game = Runner.Game.Boot(saves);
            output.WriteLine(game.Command("screen"));
            output.WriteLine(game.Command("tap " + App.FISHING_SPOT_URI + "/ListView/UIWrap/0/SpotPicture"));
            game.Command("wait 2");
            if (!Object.FindObjectOfType(typeof(FishingProcessController))) { new GameObject("FishingProcessController").AddComponent<FishingProcessController>(); game.Command("wait 0.1"); }
            output.WriteLine("state " + FishingStater.Instance.FishingStateSubject.Value + " cantouch " + InputManager.Instance.CanTouch);
            output.WriteLine(game.Command("press " + App.FISHING_URI + "/CastButton"));
            game.Command("wait 0.7");
            output.WriteLine(game.Command("release " + App.FISHING_URI + "/CastButton"));
            while (!FishingStater.Instance.IsFishingState(FishingState.BAITED)) game.Command("wait 0.1");
            string handle = App.FISHING_URI + "/ReelHandle";
            output.WriteLine(game.Command("press " + handle));
            var ui = DalteRex.DMApp.GetUIHolder<FishingUIHolder>();
            for (int i = 0; i < 600 && FishingStater.Instance.IsFishingState(FishingState.BAITED); i++)
            {
                Vector3 p = ui.ReelHandle.transform.localPosition - ui.ReelBg.transform.localPosition;
                float r = Mathf.Sqrt(p.x * p.x + p.y * p.y);
                float dx = p.y / r * 30f, dy = -p.x / r * 30f;
                string o = game.Command("drag " + handle + " " + dx.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + dy.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (i % 10 == 0) output.WriteLine(o + " state " + FishingStater.Instance.FishingStateSubject.Value + " d " + FishingData.Distance + " t " + FishingData.LineTensionRate + " s " + FishingData.FishStrengthRate);
            }
            for (int i = 0; i < 10; i++) { game.Command("wait 0.5"); output.WriteLine("state " + FishingStater.Instance.FishingStateSubject.Value); }
            output.WriteLine(game.Command("screen"));
            output.WriteLine(log.ToString().Length > 20000 ? log.ToString().Substring(log.ToString().Length - 20000) : log.ToString());
        }
    }
}
