using UnityEngine;
using Xunit;

public class DataDialogTests
{
	static void Launch()
	{
		Engine.Reset();
		new GameObject("AppController").AddComponent<AppController>();
		Engine.Step(1 / 30f);
	}

	[Fact]
	public void StatsNeverRecordedReadZero()
	{
		Engine.Reset();
		var stats = new StatTracker();
		stats.SetStat("time_played", 3725.9);
		Assert.Equal(0, stats.GetStat<int>("high_score"));
		Assert.Equal(0f, stats.GetStat<float>("damage_done"));
		Assert.Equal(3725.9f, stats.GetStat<float>("time_played"));
	}

	[Fact]
	public void SavedAccountIsReadBackAtTheNextStart()
	{
		Launch();
		var account = Account.Instance;
		Assert.Equal(4, account.PublicData.AchievementLog.Achievements.Count);
		Assert.False(BuildConfig.ActiveConfig.AdminFlags);
		account.PublicData.HeroId = "rita";
		account.PublicData.Stats.SetStat("high_score", 1200);
		account.PublicData.AchievementLog.Achievements["survivor"].Unlocked = true;
		account.PrivateData.MarkCharacterSeen("dana");
		account.PrivateData.GrantPromo("nm_sponsor");
		Account.SaveLocal();

		AccountManager.LoadLocal();
		var loaded = Account.Instance;
		Assert.NotSame(account, loaded);
		Assert.Equal(account.Id, loaded.Id);
		Assert.Equal("rita", loaded.PublicData.HeroId);
		Assert.Equal(1200, loaded.PublicData.Stats.GetStat<int>("high_score"));
		Assert.True(loaded.PublicData.AchievementLog.Achievements["survivor"].Unlocked);
		Assert.True(loaded.PrivateData.HasSeenCharacter("dana"));
		Assert.False(loaded.PrivateData.HasSeenCharacter("runner"));
		Assert.True(loaded.PrivateData.HasPromo("nm_sponsor"));

		Engine.Reset();
		AccountManager.LoadLocal();
		Assert.NotEqual(account.Id, Account.Instance.Id);
		Assert.Equal("", Account.Instance.PublicData.HeroId);
	}

	[Fact]
	public void PromoCodeChecksTheShippedCodes()
	{
		Launch();
		Assert.False(PromoCodes.IsCodeForId("nm_sponsor", "NM2014"));
		Assert.False(PromoCodes.IsCodeForId("no_such_promo", "NM2014"));
	}
}
