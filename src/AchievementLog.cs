/*
 * Maps achievement spec ids to the player's progress records.
 */
using System.Collections.Generic;

public class AchievementLog
{
	public Dictionary<string, AchievementRecord> Achievements = new Dictionary<string, AchievementRecord>();
}
