using Xunit;

namespace Game.Tests
{
    /// <summary>The runner's commands as the tests give them.</summary>
    static class Commands
    {
        /// <summary>Taps PATH; the runner answers nothing when the tap is taken.</summary>
        public static void Tap(Runner.Game game, string path)
        {
            Assert.Equal("", game.Command("tap " + path));
        }

        /// <summary>The open screens, top first, as `screen` lists them.</summary>
        public static string Screens(Runner.Game game)
        {
            foreach (var line in game.Command("screen").Split('\n'))
                if (line.StartsWith("screens: ")) return line.Substring(9);
            return null;
        }
    }
}
