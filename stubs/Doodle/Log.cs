// Stand-in for the maker's logging library: the global `_` logger writes to Unity's log.
public static class _
{
    public static void Log(object o)
    {
        UnityEngine.Debug.Log(o);
    }
}
