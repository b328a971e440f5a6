/*
 * Regenerates player energy, one unit per LimitTime seconds, while energy is below the player's
 * limit. The adding flag and the interval start time are kept in PlayerPrefs, so time spent while
 * closed also counts. Loop starts one coroutine and ignores repeated calls. On each pass the
 * coroutine publishes an EnergyIncrementState through Subject: true with an "mm:ss" countdown
 * while waiting, otherwise false with empty text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UniRx;

public class EnergyIncrement {
	public static string EnergyTime_Adding_Key = "EnergyTime_Adding";
	public static string EnergyTime_AddingStartTime_Key = "EnergyTime_AddingStartTime";

    public static int LimitTime = 600;

	public static bool Adding {
		get {
            return PlayerPrefs.GetInt(EnergyTime_Adding_Key, 0) == 1;
		}
		set {
			PlayerPrefs.SetInt(EnergyTime_Adding_Key, value ? 1 : 0);
		}
	}

	/// <summary>
	/// A missing value reads as the current time. The setter drops any value earlier than the
	/// stored one, so the start time only moves forward.
	/// </summary>
	public static long StartTime {
		get {
            long value = System.Int64.Parse(PlayerPrefs.GetString(EnergyTime_AddingStartTime_Key, "0"));
            if (value == 0) {
                return TimeHelper.UnixTimeNow();
            }
            return value;
		}
		set {
			if (StartTime > value) {
                return;
			}
			PlayerPrefs.SetString(EnergyTime_AddingStartTime_Key, value.ToString());
		}
	}

	/// <summary>
	/// Unlike the StartTime setter, this writes unconditionally.
	/// </summary>
	public static void SetStartTimeNow() {
		PlayerPrefs.SetString(EnergyTime_AddingStartTime_Key, TimeHelper.UnixTimeNow().ToString());
	}

	public static Subject<EnergyIncrementState> Subject = new Subject<EnergyIncrementState>();

	static bool looping = false;

	public static void Loop() {
		if (looping) {
			return;
		}
        looping = true;

		MainThreadDispatcher.StartCoroutine(handleEnergyTime());
	}

    static IEnumerator handleEnergyTime() {
        bool adding = Adding;
        int limitTime = LimitTime;

        while (true) {
            int energyLimit = Player.CurrentPlayer().EnergyLimit;
            if (!adding) {
                if (Player.CurrentPlayer().PlayerEnergy < energyLimit) {
                    // Entering the adding state resets the interval to start now.
                    adding = Adding = true;
                    StartTime = TimeHelper.UnixTimeNow();
                    PlayerPrefs.SetString("energyTime", StartTime.ToString());
                    PlayerPrefs.Save();
                }

                Subject.OnNext(EnergyIncrementState.Create(false, string.Empty));
                yield return MainThreadDispatcher.StartCoroutine(CoroutineUtil.WaitForRealSeconds(1f));
            } else {
                // Once energy is full, the state switches off and the loop re-checks immediately
                // without waiting.
                if (Player.CurrentPlayer().PlayerEnergy >= energyLimit) {
                    adding = Adding = false;
                    Subject.OnNext(EnergyIncrementState.Create(false, string.Empty));
                    continue;
                }

                long now = TimeHelper.UnixTimeNow();
                // Example: 1500 seconds elapsed with a limit of 600 gives adds 2 and over 300.
                // StartTime is then moved to now minus 300, keeping the partial interval. A single
                // elapsed interval falls through to the check below.
                int adds = (int)(now - StartTime) / limitTime;
                int over = (int)(now - StartTime) % limitTime;

                if (adds > 1) {
                    Player.CurrentPlayer().AddEnergy(adds);
                    StartTime = now - over;
                    Subject.OnNext(EnergyIncrementState.Create(false, string.Empty));
                    continue;
                }

                // After one full interval, a unit is added and adding is cleared. The next pass
                // then restarts the interval from the current time.
                if (StartTime + limitTime - now <= 0) {
                    adding = Adding = false;
                    Player.CurrentPlayer().AddEnergy(1);
                    Subject.OnNext(EnergyIncrementState.Create(false, string.Empty));
                    continue;
                }
                // Example: 125 seconds left formats as "02:05".
                long secondsLeft = StartTime + limitTime - now;
                long m = secondsLeft / 60;
                long s = secondsLeft % 60;

                string sm = string.Empty;
                string ss = string.Empty;
                if (m < 10) {
                    sm = "0" + m.ToString();
                } else {
                    sm = m.ToString();
                }

                if (s < 10) {
                    ss = "0" + s.ToString();
                } else {
                    ss = s.ToString();
                }

                string content = sm + (":") + ss;
                Subject.OnNext(EnergyIncrementState.Create(true, content));
                yield return MainThreadDispatcher.StartCoroutine(CoroutineUtil.WaitForRealSeconds(1f));
            }
        }
    }
}
