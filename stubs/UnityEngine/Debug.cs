// Stand-in for Unity's Debug: writes to the runner's log (stderr).
namespace UnityEngine
{
    public static class Debug
    {
        public static System.IO.TextWriter Out = System.Console.Error;

        public static void Log(object message) { Out.WriteLine(message); }
        public static void LogError(object message) { Out.WriteLine("Error: " + message); }
    }
}
