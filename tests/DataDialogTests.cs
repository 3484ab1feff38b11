/*
 * Opens the game's data dialogs through Host and checks what they show and return: achievements,
 * stats, character details, character selection and the zombien log, plus saving and reloading the
 * account. Each test starts with Host.Launch, optionally given account JSON. It then opens a
 * dialog by view id and input with Host.Show, taps controls by name with Host.Tap, and reads
 * GetResult and DialogManager.Instance.CurrentView. The helpers read rows, the model shader and
 * the filled pagination dot from a container's child transforms. Tests share static singletons
 * such as Account.Instance, and the assembly turns off xUnit's parallel runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DataDialogTests
{
	/// <summary>
	/// Enumerating a Transform yields its direct children in order, so there is one entry per
	/// child, null where it lacks a T.
	/// </summary>
	static T[] Rows<T>(Component list) where T : Component
	{
		return list.transform.Cast<Transform>().Select(t => t.GetComponent<T>()).ToArray();
	}

	/// <summary>
	/// Single throws unless the container holds exactly one model, so a second model left behind
	/// fails the test. The model must be on the Dialogs layer, and its first SkinnedMeshRenderer
	/// supplies the shader.
	/// </summary>
	static Shader ModelShader(Transform container)
	{
		var model = container.Cast<Transform>().Single().gameObject;
		Assert.Equal(LayerMask.NameToLayer("Dialogs"), model.layer);
		return model.GetComponentInChildren<SkinnedMeshRenderer>().material.shader;
	}

	/// <summary>
	/// Exactly one dot may show its Fill, since none or two make Single throw.
	/// </summary>
	static int FilledDot(Transform pagination)
	{
		return Rows<PaginationDot>(pagination).Single(d => d.Fill.activeSelf).Index;
	}

	[Fact]
	public void AchievementsListEveryRecordWithProgressStripesAndCompletion()
	{
		Host.Launch();
		// The log has six achievements, so three unlocked gives 3/6 and 50%.
		var log = Account.Instance.PublicData.AchievementLog.Achievements;
		log["first_blood"].Unlocked = true;
		log["zombien_slayer"].Progress = 37;
		log["trap_master"].Unlocked = true;
		log["trap_master"].Progress = 10;
		log["night_owl"].Unlocked = true;
		var dialog = Host.Show<bool, bool, AchievementsDialog>(DialogManagerViews.ACHIEVEMENTS_DIALOG, true);

		Assert.Equal("3/6 Completed (50%)", dialog.Completion.Text);
		var rows = Rows<AchievementRow>(dialog.List);
		Assert.Equal(new[] { "First Blood", "Zombien Slayer", "Survivor", "Trap Master", "Big Spender", "Night Owl" }, rows.Select(r => r.Name.Text));
		// Stripes alternate starting with a plain first row, and checkboxes mark exactly the
		// unlocked entries.
		Assert.Equal(new[] { false, true, false, true, false, true }, rows.Select(r => r.Background.activeSelf));
		Assert.Equal(new[] { true, false, false, true, false, true }, rows.Select(r => r.Checkbox.activeSelf));
		// Progress reads as value/target: 37/100, 10/10 for the unlocked trap_master, and 0/5 for
		// the untouched big_spender. The other three give null.
		Assert.Equal(new[] { null, "37/100", null, "10/10", "0/5", null }, Host.Labels(rows.Select(r => r.Completion).ToArray()));
		// Only zombien_slayer and big_spender show the bar. The bar's x scale is the fraction,
		// 37/100 = 0.37.
		Assert.Equal(new[] { false, true, false, false, true, false }, rows.Select(r => r.Progress.activeSelf && r.ProgressBackground.activeSelf));
		Assert.Equal(0.37f, rows[1].Progress.transform.localScale.x, 5);
		Assert.Equal(Color.white, rows[1].Completion.Color);
		Assert.Equal("Kill 100 zombiens.", rows[1].Description.Text);
		Assert.Equal("zombien_slayer", rows[1].Icon.texture.name);

		Host.Tap(dialog, "Close");
		log["survivor"].Unlocked = true;
		dialog = Host.Show<bool, bool, AchievementsDialog>(DialogManagerViews.ACHIEVEMENTS_DIALOG, true);
		// The reopened dialog reflects the new unlock: 4 of 6 is 66.67%, shown truncated as 66%.
		Assert.Equal("4/6 Completed (66%)", dialog.Completion.Text);
	}

	[Fact]
	public void StatsListTheAccountsStatsInOrderWithWeaponShares()
	{
		Host.Launch();
		var dialog = Host.Show<bool, bool, StatsDialog>(DialogManagerViews.STATS_DIALOG, true);
		// With zero purchases in total, the share still reads 0%.
		Assert.Equal("0 (0%)", Rows<StatItem>(dialog.List).First(r => r.Name.Text == "Chainsaw Purchases").Value.Text);
		Host.Tap(dialog, "Close");

		// Stats come from the _stats map, and names absent there read 0.
		Host.Launch("""{"Id": "zed", "PublicData": {"Stats": {"_stats": {"sessions_played": 7, "time_played": 3725.9, "longest_session": 125, "average_session": 42,"""
			+ """ "damage_done": 1234.5, "Runner_killed": 12, "zombiens_killed": 30, "nail_gun": 3, "chainsaw": 9, "baseball_bat": 4, "rooms_opened": 2}}}}""");
		dialog = Host.Show<bool, bool, StatsDialog>(DialogManagerViews.STATS_DIALOG, true);
		var rows = Rows<StatItem>(dialog.List);
		// Durations drop fractions and split into units: 3725.9 becomes 3725 = 1hr 2min 5sec, 125
		// = 2min 5sec, 42 = 42sec. Shares divide by the listed weapons' total, 3 + 9 = 12, giving
		// 25% and 75%. baseball_bat's 4 is neither listed nor counted, and Weapons Purchased stays
		// 0.
		Assert.Equal(new[] { "Games Played=7", "Time Played=1hr 2min 5sec", "Longest Time Survived=2min 5sec", "Average Time Survived=42sec",
			"Highest Score=0", "Average Score=0", "Total Damage Done=1234.5", "Critical Hits=0", "Heroes Saved=0", "Heroes Killed=0",
			"Total Zombiens Killed=30", "Shambler Kills=0", "Runner Kills=12", "Brute Kills=0", "Weapons Purchased=0",
			"Nail Gun Purchases=3 (25%)", "Paintball Gun Purchases=0 (0%)", "Fire Extinguisher Purchases=0 (0%)", "Leaf Blower Purchases=0 (0%)",
			"Chainsaw Purchases=9 (75%)", "Traps Crafted=0", "Traps Activated=0", "Trap Kills=0", "Defenses Crafted=0", "Defenses Destroyed=0",
			"Rooms Opened=2" }, rows.Select(r => r.Name.Text + "=" + r.Value.Text));
		Assert.Equal(new[] { false, true, false, true }, rows.Take(4).Select(r => r.Background.activeSelf));
	}

	[Fact]
	public void CharacterDetailsShowTheHeroAndGiveItsId()
	{
		Host.Launch();
		var dialog = Host.Show<string, string, CharacterDetailsDialog>(DialogManagerViews.CHARACTER_DETAILS_DIALOG, "dana");
		// Dana gets the NM Spotlight header and two traits, so the third trait reads null. The
		// stub's Shader.Find keeps one instance per name, which lets Assert.Same compare shaders.
		Assert.Equal(new[] { "NM Spotlight", "Dana", "About Dana", "The studio's director, who keeps the cameras rolling whatever happens.", "Bossy", "Calm", null },
			Host.Labels(new[] { dialog.Header, dialog.Name, dialog.AboutLabel, dialog.Description }.Concat(dialog.Traits).ToArray()));
		Assert.Same(Shader.Find("Unlit/Texture"), ModelShader(dialog.ModelContainer));
		Host.Tap(dialog, "Close");
		// Closing returns the id the dialog opened with and leaves no current view.
		Assert.Equal("dana", dialog.GetResult());
		Assert.Null(DialogManager.Instance.CurrentView);

		dialog = Host.Show<string, string, CharacterDetailsDialog>(DialogManagerViews.CHARACTER_DETAILS_DIALOG, "rita");
		// Rita gets the plain header and three traits.
		Assert.Equal(new[] { "Character Details", "Fearless", "Quick", "Tough" }, Host.Labels(new[] { dialog.Header }.Concat(dialog.Traits).ToArray()));
	}

	[Fact]
	public void CharacterSelectionBrowsesPoolsLocksPromoHeroesAndSelects()
	{
		Host.Launch();
		// With no hero given, Close is hidden and the dialog opens on Mack in the male pool.
		var dialog = Host.Show<string, string, CharacterSelectionDialog>(DialogManagerViews.CHARACTER_SELECTION_DIALOG, null);
		Assert.False(dialog.CloseButton.activeSelf);
		Assert.Equal(new[] { "Mack", "About Mack" }, Host.Labels(dialog.Name, dialog.AboutLabel));
		Assert.True(dialog.MaleActive.activeSelf && !dialog.FemaleActive.activeSelf && dialog.SelectButton.activeSelf && !dialog.PromoContainer.activeSelf);
		Assert.Equal(0, FilledDot(dialog.PaginationContainer));

		Host.Tap(dialog, "Next");
		Assert.Equal("Otis", dialog.Name.Text);
		Host.Tap(dialog, "Next");
		// Vince needs a promo the account lacks. The promo box replaces Select, tapping the hidden
		// Select keeps the dialog open, and the model is ghosted.
		Assert.Equal(new[] { "Vince", "NM Sponsor Exclusive", "Promo Code Needed!" }, Host.Labels(dialog.Name, dialog.AboutLabel, dialog.PromoHeader));
		Assert.True(dialog.PromoContainer.activeSelf && !dialog.SelectButton.activeSelf);
		Host.Tap(dialog.SelectButton.GetComponent<UIControl>());
		Assert.Same(dialog, DialogManager.Instance.CurrentView);
		Assert.Same(Shader.Find("FentaRio/Ghosted"), ModelShader(dialog.ModelContainer));
		Assert.Equal(2, FilledDot(dialog.PaginationContainer));
		// pos is 6, the length of NM2014. The code is rejected and nm_sponsor is not granted.
		int pos = 6;
		Host.Tap(dialog, "Entry");
		((IKeyFocusable)dialog.PromoEntry).SetInputText("NM2014", ref pos);
		((IKeyFocusable)dialog.PromoEntry).Commit();
		Assert.Equal("Invalid Code. Try again.", dialog.PromoHeader.Text);
		Assert.False(Account.Instance.PrivateData.HasPromo("nm_sponsor"));
		Assert.False(PromoCodes.IsCodeForId("no_such_promo", "NM2014"));

		// Next wraps from Vince to Mack, and Previous wraps back.
		Host.Tap(dialog, "Next");
		Assert.Equal("Mack", dialog.Name.Text);
		Host.Tap(dialog, "Previous");
		Assert.Equal("Vince", dialog.Name.Text);
		// The female pool opens on Rita with the first dot filled.
		Host.Tap(dialog, "Female");
		Assert.Equal("Rita", dialog.Name.Text);
		Assert.True(dialog.FemaleActive.activeSelf && !dialog.MaleActive.activeSelf);
		Assert.Equal(0, FilledDot(dialog.PaginationContainer));
		Host.Tap(dialog, "Select");
		Assert.Equal("rita", dialog.GetResult());
		Assert.Null(DialogManager.Instance.CurrentView);

		// Opening with the current hero's id shows Close and starts on that hero in its pool.
		Account.Instance.PublicData.HeroId = "rita";
		dialog = Host.Show<string, string, CharacterSelectionDialog>(DialogManagerViews.CHARACTER_SELECTION_DIALOG, "rita");
		Assert.True(dialog.CloseButton.activeSelf && dialog.FemaleActive.activeSelf);
		Assert.Equal("Rita", dialog.Name.Text);
	}

	[Fact]
	public void ZombienInfoShowsSeenCharactersAndHidesUnseenOnesOnBothPages()
	{
		// Only runner is marked seen.
		Host.Launch("""{"Id": "zed", "PrivateData": {"_seenCharacters": ["runner"]}}""");
		var data = new ZombienInfoDialog.CharacterInfoData { Id = "runner", Type = ZombienInfoDialog.DialogType.ZOMBIEN };
		var dialog = Host.Show<ZombienInfoDialog.CharacterInfoData, string, ZombienInfoDialog>(DialogManagerViews.ZOMBIEN_INFO_DIALOG, data);
		Assert.Equal(new[] { "Zombien Log", "Runner", "About Runner", "Fast", "Fragile", null },
			Host.Labels(new[] { dialog.Title, dialog.Name, dialog.AboutLabel }.Concat(dialog.Traits).ToArray()));
		// The Zombiens tab button is disabled while that tab shows.
		Assert.Equal(1, FilledDot(dialog.PaginationContainer));
		Assert.Same(Shader.Find("Unlit/Texture"), ModelShader(dialog.ModelContainer));
		Assert.False(dialog.ZombiensButton.controlIsEnabled);

		Host.Tap(dialog, "Next");
		// An unseen character hides name, about, description and three traits behind ?????, and
		// its model is ghosted.
		Assert.Equal(new[] { "?????", "?????", "?????", "?????", "?????", "?????" },
			Host.Labels(new[] { dialog.Name, dialog.AboutLabel, dialog.Description }.Concat(dialog.Traits).ToArray()));
		Assert.Same(Shader.Find("FentaRio/Ghosted"), ModelShader(dialog.ModelContainer));
		// From dot 2, Next wraps to 0 and Previous back to 2.
		Host.Tap(dialog, "Next");
		Assert.Equal(0, FilledDot(dialog.PaginationContainer));
		Host.Tap(dialog, "Previous");
		Assert.Equal(2, FilledDot(dialog.PaginationContainer));

		// The MelleRo tab shows one unseen character, so a single dot remains and its button reads
		// Selected.
		Host.Tap(dialog, "MelleRo");
		Assert.Equal(new[] { "MelleRo Staff", "?????" }, Host.Labels(dialog.Title, dialog.Name));
		Assert.Equal("Selected", dialog.MelleRoButton.StateName);
		Assert.Single(dialog.PaginationContainer.Cast<Transform>());
		Host.Tap(dialog, "Close");
		// The result stays the opening id even after switching tabs.
		Assert.Equal("runner", dialog.GetResult());
	}

	[Fact]
	public void SavedAccountIsReadBackAtTheNextStart()
	{
		// The seeded account gets a hero, an achievement and a promo added before SaveLocal.
		Host.Launch("""{"Id": "zed", "PublicData": {"Stats": {"_stats": {"high_score": 1200}}}, "PrivateData": {"_seenCharacters": ["dana"]}}""");
		var account = Account.Instance;
		account.PublicData.HeroId = "rita";
		account.PublicData.AchievementLog.Achievements["survivor"].Unlocked = true;
		account.PrivateData.GrantPromo("nm_sponsor");
		Account.SaveLocal();

		// A new AppController yields a new Account read from the save, with the same Id and every
		// saved field, while runner stays unseen.
		new GameObject("AppController").AddComponent<AppController>();
		var loaded = Account.Instance;
		Assert.NotSame(account, loaded);
		Assert.Equal(account.Id, loaded.Id);
		Assert.Equal("rita", loaded.PublicData.HeroId);
		Assert.Equal(1200, loaded.PublicData.Stats.GetStat<int>("high_score"));
		Assert.True(loaded.PublicData.AchievementLog.Achievements["survivor"].Unlocked);
		Assert.True(loaded.PrivateData.HasSeenCharacter("dana"));
		Assert.False(loaded.PrivateData.HasSeenCharacter("runner"));
		Assert.True(loaded.PrivateData.HasPromo("nm_sponsor"));

		// A Launch with no JSON gives another Id and no hero.
		Host.Launch();
		Assert.NotEqual(account.Id, Account.Instance.Id);
		Assert.Equal("", Account.Instance.PublicData.HeroId);
	}
}
