// Stand-in for the Unity player: starts the game, then reads one command a line on stdin.
namespace Runner
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string saves = "saves";
            for (int i = 0; i < args.Length - 1; i++)
                if (args[i] == "--saves") saves = args[i + 1];
            System.IO.Directory.CreateDirectory(saves);
            // the game's log goes to a file, so stdout holds only what the commands print
            UnityEngine.Debug.Out = new System.IO.StreamWriter(System.IO.Path.Combine(saves, "log.txt")) { AutoFlush = true };
            var game = Game.Boot(saves);
            System.Console.WriteLine("game started; saves in " + saves);
            string line;
            while (!game.Quit && (line = System.Console.ReadLine()) != null)
            {
                string output = game.Command(line);
                if (output.Length > 0) System.Console.WriteLine(output);
            }
            UnityEngine.PlayerPrefs.Save();
            return 0;
        }
    }
}
