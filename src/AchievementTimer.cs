/*
 * Tracks usage-based achievements from values stored as strings in PlayerPrefs: a consecutive-day
 * open count, the last open time and a total running time. LoopHandleAchievement starts a single
 * coroutine. That coroutine first runs CheckTime, which updates the daily streak and may call
 * WelcomeBack or Addictive. It then stamps this launch's time and, every 60 seconds, checks
 * session length and total running time until achievements 1 to 4 are all completed.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UniRx;

public class AchievementTimer {
	public static string Achievement_RunningTime_Key = "Achievement_RunningTime";
	public static string Achievement_LastOpenTime_Key = "Achievement_LastOpenTime";
	public static string Achievement_ContinuousOpenNum_Key = "Achievement_ContinuousOpenNum";

	public static string TimeFormat = "yyyyMMddHHmmss";
	public static DateTime NullDateTime = new DateTime(1970, 1, 1);

	/// <summary>
	/// Defaults to 1 when never stored, so the first launch counts as a one-day streak.
	/// </summary>
	public static int ContinuousOpenNum {
		get {
			var v = PlayerPrefs.GetString(Achievement_ContinuousOpenNum_Key, "1");
			return int.Parse(v);
		}
		set {
			PlayerPrefs.SetString(Achievement_ContinuousOpenNum_Key, value.ToString());
		}
	}

	public static long RunningTime {
		get {
			var time = PlayerPrefs.GetString(Achievement_RunningTime_Key, "0");
			return long.Parse(time);
		}
		set {
			PlayerPrefs.SetString(Achievement_RunningTime_Key, value.ToString());
		}
	}

	/// <summary>
	/// Returns NullDateTime when nothing is stored; CheckTime uses that value to mean "never
	/// opened".
	/// </summary>
	public static DateTime LastOpenTime {
		get {
			string dtStr = PlayerPrefs.GetString(Achievement_LastOpenTime_Key, null);
            if (!string.IsNullOrEmpty(dtStr)) {
				return DateTime.ParseExact(dtStr, TimeFormat, CultureInfo.InvariantCulture);
            } else {
                return NullDateTime;
            }
		}
		set {
			PlayerPrefs.SetString(Achievement_LastOpenTime_Key, value.ToString(TimeFormat));
		}
	}

	/// <summary>
	/// Guards against starting a second coroutine; it is never reset, even after the loop breaks.
	/// </summary>
	static bool looping = false;

	public static void LoopHandleAchievement() {
		if (looping) {
            return;
		}
		looping = true;

		MainThreadDispatcher.StartCoroutine(handleAchievement());
	}

	public static void CheckTime() {
		DateTime lastTime = LastOpenTime;
		DateTime now = DateTime.Now;
		TimeSpan sub = now - lastTime;

		// Days counts whole days only, so a gap of 6 days 23 hours does not qualify.
		if (!lastTime.Equals(NullDateTime) && sub.Days >= 7) {
			Achievement.WelcomeBack();
		}

        // A date one calendar day later extends the streak: last 23:00 Monday, now 00:10 Tuesday
        // gives +1. Same-day opens change nothing, and a gap of two or more days resets the count
        // to 1.
        if (TimeHelper.IsNextDay(lastTime, DateTime.Now)) {
			LastOpenTime = DateTime.Now; 
			ContinuousOpenNum += 1;

		} else if (!TimeHelper.IsSameDay(lastTime, DateTime.Now)) {
			LastOpenTime = DateTime.Now;
			ContinuousOpenNum = 1;
		}

		if (ContinuousOpenNum >= 7) {
			Achievement.Addictive();
		}

		Debug.Log("~~~~~~~~~~~~~~~~~~~~~~ContinuousOpenNum:" + ContinuousOpenNum);
	}

	static IEnumerator handleAchievement() {
		CheckTime();
		// CheckTime must run first because this line overwrites the stored LastOpenTime it reads.
		// currentOpenTime then marks this session's start for the five-minute check.
		DateTime currentOpenTime = LastOpenTime = DateTime.Now;

		DateTime now = DateTime.Now;

        while (true) {
			Achievement a1 = Achievement.FindByNo(1);
			Achievement a2 = Achievement.FindByNo(2);
			Achievement a3 = Achievement.FindByNo(3);
			Achievement a4 = Achievement.FindByNo(4);

			if (a1.Completed && a2.Completed && a3.Completed && a4.Completed) {
				break;
			}

			now = DateTime.Now;
			// The first pass runs at zero elapsed time, so JustLoveIt is first reached on the
			// sixth pass, 300 seconds in.
			if (now.ToUnixTime() - currentOpenTime.ToUnixTime() >= 300) {
				Achievement.JustLoveIt();
			}

			// Checked before the increment, so with a fresh counter Immersive fires on the 61st
			// pass. RunningTime persists, so earlier launches count toward it.
			if (RunningTime >= 3600) {
				Achievement.Immersive();
			}

			RunningTime += 60;

			yield return new WaitForSeconds(60f); 
		}
	}
}
