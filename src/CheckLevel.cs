/// <summary>
/// The device's performance level; below High every intent opens without tweens.
/// </summary>
public static class CheckLevel
{
	public static AppLevel Level = AppLevel.High;

	public static bool IsAppLevelHigh()
	{
		return Level == AppLevel.High;
	}

	public static bool IsAppLevelUltralow()
	{
		return Level == AppLevel.Ultralow;
	}
}
