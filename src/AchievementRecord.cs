/*
 * Records one achievement's unlocked flag, its progress and its last update time.
 */
using System;

public class AchievementRecord
{
	public string Id;
	public bool Unlocked;
	public int Progress;
	public DateTime LastUpdated;
}
