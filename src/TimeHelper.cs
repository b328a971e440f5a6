/*
 * Converts DateTime values to Unix seconds and compares calendar dates by their Date part, for the
 * achievement and energy timers.
 */
using System;

public static class TimeHelper {
	public static long UnixTimeNow() {
		return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
	}

    public static long ToUnixTime(this DateTime dt) {
		// Subtracts the epoch without converting Kind, so local times give local-based seconds.
		// Differences between two such values stay consistent.
		return (long)(dt - new DateTime(1970, 1, 1)).TotalSeconds;
	}

	public static bool IsSameDay(DateTime dateTime1, DateTime dateTime2) {
		return dateTime1.Year == dateTime2.Year && dateTime1.Month == dateTime2.Month && dateTime1.Day == dateTime2.Day;
	}

	public static bool IsNextDay(DateTime dateTime1, DateTime dateTime2) {
		// Date strips the time of day, so 23:59 and 00:01 on the following day qualify.
		return dateTime1.Date.AddDays(1) == dateTime2.Date;
	}

	public static bool IsNextManyDay(DateTime dateTime1, DateTime dateTime2) {
		// True when the second date falls two or more calendar days after the first.
		return dateTime1.Date.AddDays(1) < dateTime2.Date;
	}
}
