/*
 * Runs a 48-hour offer whose start time and flags persist in PlayerPrefs, and reports a countdown
 * through the OnLimitedTime callback. The start time is fixed on first read and RemainingTime
 * counts down from it. Finished combines the never-opened flag, an explicit finished flag and
 * expiry. LoopHandleLimitedTimeOffer starts one main-thread coroutine that refreshes the cached
 * time strings every second and passes them to the callback; when the offer ends it sends
 * "Finish".
 */
using System.Collections;
using UnityEngine;

public static class LimitedTimeOffer  {

    public static OnLimitedTimeFunc OnLimitedTime;

    public delegate void OnLimitedTimeFunc(string timeStr);

    //PlayerPrefs  the starting time of limited time offer
    public static string LimitedTimeOffer_StartTime_Key = "LimitedTimeOffer_StartTime";
    public static string LimitedTimeOffer_Finished_Key = "LimitedTimeOffer_Finished";
    public static string LimitedTimeOffer_IsFirstOpen_Key = "LimitedTimeOffer_IsFirstOpen";

    /// <summary>
    /// 2 * 24 * 60 * 60 = 172800 seconds.
    /// </summary>
    public static int LimitedTime = 2 * 24 * 60 * 60; //48h
    public static readonly int BucksPrice = 80;
    public static readonly int LimitedPrice = 20;

    public static readonly string Text = "You were selected for this limited time offer!";

    /// <summary>
    /// Looks up the offer's package by prop ID; GetWoodPromptText builds its prompt from this
    /// package's Name.
    /// </summary>
    public static PackageType GetLimitedTimeOfferPackage()
    {
        string uid = "Package_2";
        return PropType<PackageType>.FindByPropID(uid);
    }
    static bool looping = false;

    /// <summary>
    ///  timeStr format: 00:00:00
    /// </summary>
    private static string timeStr = "00:00:00";

    private static string timeStrNoS = "00:00";

    public static string GetTimeStr()
    {
        return timeStr;
    }

    public static string GetTimeStrNoS()
    {
        return timeStrNoS;
    }

    public static string GetPromptText()
    {
        return Text;
    }

    public static string GetWoodPromptText()
    {
        PackageType pt = GetLimitedTimeOfferPackage();
        return pt.Name + "! Special Price!";
    }

    /// <summary>
    /// A stored 0, or a missing key, means the offer has not started: the current time is saved and
    /// returned, so the countdown begins at the first read.
    /// </summary>
    private static long StartTime
    {
        get {
            long value = long.Parse( PlayerPrefs.GetString(LimitedTimeOffer_StartTime_Key, "0"));
            if (value == 0)
            {
                StartTime = TimeHelper.UnixTimeNow();
                return TimeHelper.UnixTimeNow();
            }
            return value;
        }
        set {
            PlayerPrefs.SetString(LimitedTimeOffer_StartTime_Key, value + "");
        }
    }

    /// <summary>
    /// NeverOpened defaults to true when its key is missing, so the offer reads as finished until
    /// NeverOpened is set false. After that, a stored 1 or an elapsed timer finishes it.
    /// </summary>
    public static bool Finished
    {
        get{
            if (NeverOpened) {
                return true;
            }
            int v = PlayerPrefs.GetInt(LimitedTimeOffer_Finished_Key, 0);
            bool b = v == 1 ? true : false;
            if (b) {
                return b;
            }
            return RemainingTime <= 0;
        }
        set{
            PlayerPrefs.SetInt(LimitedTimeOffer_Finished_Key, value == true ? 1 : 0);
        }
    }

    /// <summary>
    /// Goes negative once the 48 hours pass; Finished treats zero or less as over.
    /// </summary>
    private static long RemainingTime
    {
        get {
            long t_now = TimeHelper.UnixTimeNow ();
            return StartTime + LimitedTime - t_now;
        }
    }

    public static bool NeverOpened
    {
        get{
            int v = PlayerPrefs.GetInt(LimitedTimeOffer_IsFirstOpen_Key, 1);
            bool b = v == 1 ? true : false;
            return b;
        }

        set{
            PlayerPrefs.SetInt(LimitedTimeOffer_IsFirstOpen_Key, value == true ? 1 : 0);
        }
    }

    /// <summary>
    /// The static flag lets repeated calls start only one coroutine; nothing in this class clears
    /// it.
    /// </summary>
    public static void LoopHandleLimitedTimeOffer()
    {
        if(looping){
            return;
        }
        looping = true;
        UniRx.MainThreadDispatcher.StartCoroutine(handleLimitedTimeOffer());
    }

    private static IEnumerator handleLimitedTimeOffer()
    {
        while(true){
            if(Finished){
                OnLimitedTime("Finish");
                break;
            }

            // Finished was false, so t is positive here. For example, t = 3725 gives h = 1, m = 2,
            // s = 5 and the string 1:02:05; hours are not zero-padded.
            long t = RemainingTime;
            long h = t / 3600;//hour
            long m = t % 3600 / 60;//min
            long s = t % 3600 % 60;//sec

            string strM = "" + m;
            string strS = "" + s;

            if(m < 10){
                strM = "0" + strM;
            }
            if(s < 10){
                strS = "0" + strS;
            }
            string str = h + ":" + strM + ":"+ strS;
            timeStr = str;
            timeStrNoS = h + ":" + strM;
            OnLimitedTime(timeStr);
            // WaitForSeconds uses scaled time, unlike CoroutineUtil.WaitForRealSeconds.
            yield return new UnityEngine.WaitForSeconds(1);
        }
    }
}
