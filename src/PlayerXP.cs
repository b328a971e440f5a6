using System.Linq;
using ActiveStore;

/// <summary>
/// One player level: total XP from MinXP up to MaxXP.
/// </summary>
public class PlayerXP : ASModel<PlayerXP>
{
	public int Level { get; set; }
	public int MinXP { get; set; }
	public int MaxXP { get; set; }
	public int UpgradeXP { get; set; }

	public static PlayerXP FindByLevel (int level)
	{
		return Repository.Where (e => e.Level == level).FirstOrDefault ();
	}

	public static PlayerXP GetPlayerXP (int level)
	{
		return FindByLevel (level);
	}

	/// <summary>
	/// The highest level whose MinXP the total reaches, at most MaxLevel.
	/// </summary>
	public static int GetLevel (int xp)
	{
		return System.Math.Min (Repository.Where (e => e.MinXP <= xp).Max (e => e.Level), MaxLevel ());
	}

	public static int MaxLevel ()
	{
		return GlobalConfig.Data ().NMaxPlayerLevel;
	}
}
