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
            UnityEngine.PlayerPrefs.Folder = saves;
            System.Console.WriteLine("engine stand-in booted; saves in " + saves);
            string line;
            while ((line = System.Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line == "quit") break;
                if (line.Length > 0) System.Console.WriteLine("unknown command: " + line);
            }
            UnityEngine.PlayerPrefs.Save();
            return 0;
        }
    }
}
