/// <summary>
/// Public part of the account: alias, hero id, stats and achievement log.
/// </summary>
public class AccountPublicData
{
	public string Alias = "";
	public string HeroId = "";
	public StatTracker Stats = new StatTracker();
	public AchievementLog AchievementLog = new AchievementLog();
}
