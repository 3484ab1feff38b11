/*
 * Fills a scroll list with the account's stats each time the dialog is shown, one row per
 * CreateEntry call, in a fixed order. Per-enemy kill rows come from the data cache's Zombien
 * entries. Weapon purchase rows show each count with its share of all counted purchases. Time
 * stats arrive as seconds and are turned into readable text.
 */
using UnityEngine;
using System;
using System.Linq;
using ClientSDK;

public class StatsDialog : BaseView<bool, bool>
{
	public UIScrollList List;
	public GameObject ScrollItemPrefab;
	/// <summary>
	/// Counts the rows made since the last refresh and drives the alternating row backgrounds.
	/// </summary>
	private int _count;
	
	public override void Configure(bool data)
	{
		base.Configure(data);
	}

	public override void OnDisplay()
	{
		// Clearing the list and resetting the counter first stops repeat openings from stacking
		// duplicate rows and keeps the stripes starting the same way.
		List.ClearList(true);		
		_count = 0;
		
		StatTracker stats = Account.Instance.PublicData.Stats;
		
		CreateEntry("Games Played", stats.GetStat<int>("sessions_played").ToString());
		CreateEntry("Time Played", FormatTimeSpan(stats.GetStat<float>("time_played")));
		CreateEntry("Longest Time Survived", FormatTimeSpan(stats.GetStat<float>("longest_session")));
		CreateEntry("Average Time Survived", FormatTimeSpan(stats.GetStat<float>("average_session")));
		CreateEntry("Highest Score", stats.GetStat<int>("high_score").ToString());
		CreateEntry("Average Score", stats.GetStat<int>("average_score").ToString());
		CreateEntry("Total Damage Done", stats.GetStat<float>("damage_done").ToString());
		CreateEntry("Critical Hits", stats.GetStat<int>("critical_hits").ToString());
		CreateEntry("Heroes Saved", stats.GetStat<int>("heroes_saved").ToString());
		CreateEntry("Heroes Killed", stats.GetStat<int>("heroes_killed").ToString());
		CreateEntry("Total Zombiens Killed", stats.GetStat<int>("zombiens_killed").ToString());
		
		Zombien[] zombiens = ClientSDK.Renrevel.DataCache.Find<Zombien>().ToArray();
		foreach (Zombien zombien in zombiens)
			CreateEntry(zombien.Name + " Kills", stats.GetStat<int>(zombien.Name + "_killed").ToString());
		
		CreateEntry("Weapons Purchased", stats.GetStat<int>("weapons_purchased").ToString());

		// This is a float so the share below is not integer division.
		float total = 0f;
		WeaponSpec[] weapons = ClientSDK.Renrevel.DataCache.Find<WeaponSpec>().ToArray();
		foreach (WeaponSpec weapon in weapons)
		{
			// Only weapons that lose health per shot count, so each share is among those weapons
			// alone.
			if (weapon.HealthLostPerFire == 0f) continue;
			total += stats.GetStat<int>(weapon.Id);
		}
		
		foreach (WeaponSpec weapon in weapons)
		{
			if (weapon.HealthLostPerFire == 0f) continue;
			int purchases = stats.GetStat<int>(weapon.Id);
			// For example, 1 purchase out of 4 gives 25%. A zero total gives 0% instead of
			// dividing by zero.
			int percent = total == 0f ? 0 : Mathf.RoundToInt((purchases / total) * 100f);
			CreateEntry(weapon.Name + " Purchases", purchases + " (" + percent + "%)");
		}
		
		CreateEntry("Traps Crafted", stats.GetStat<int>("traps_crafted").ToString());
		CreateEntry("Traps Activated", stats.GetStat<int>("traps_activated").ToString());
		CreateEntry("Trap Kills", stats.GetStat<int>("trap_kills").ToString());

		CreateEntry("Defenses Crafted", stats.GetStat<int>("defenses_crafted").ToString());
		CreateEntry("Defenses Destroyed", stats.GetStat<int>("defenses_destroyed").ToString());
		CreateEntry("Rooms Opened", stats.GetStat<int>("rooms_opened").ToString());
	}

	private void CreateEntry(string name, string value)
	{
		_count++;

		IUIListObject obj = List.CreateItem(ScrollItemPrefab);
		
		StatItem item = obj.gameObject.GetComponent<StatItem>();
		item.Name.Text = name;
		item.Value.Text = value;
		// The count goes up before the check, so the 1st row has no background, the 2nd has one,
		// and so on.
		item.Background.SetActive(_count % 2 == 0);
	}
	
	private string FormatTimeSpan(float seconds)
	{
		// Fractions are dropped: 3725.9 becomes 3725 seconds, which shows as 1hr 2min 5sec.
		TimeSpan span = new TimeSpan(0, 0, Mathf.FloorToInt(seconds));
		return this.FormatTimeSpan(span);
	}
	
	private string FormatTimeSpan(TimeSpan span)
	{
		string output;
		
		// Hours include whole days, so 90000 seconds reads 25hr 0min 0sec. Under an hour the hour
		// part is left out, and under a minute only seconds show.
		if (span.TotalHours >= 1)
			output = string.Format("{0}hr {1}min {2}sec", span.Days * 24 + span.Hours, span.Minutes, span.Seconds);
		else if (span.TotalMinutes >= 1)
			output = string.Format("{0}min {1}sec", span.Minutes, span.Seconds);
		else
			output = string.Format("{0}sec", span.Seconds);
		
		return output;
	}

	public override void WillDestroy() {
		SoundManager.PlaySFX("General_Menu_Button_Negative");
	}
}
