/*
 * Tests for the leaderboard and settings dialogs, run against a simulated host and a fake game
 * server, with frames advanced by hand. LaunchAsZed saves an account, ShowBoard opens a board and
 * waits for its header, and Score and Friend build server entries and friend JSON. Rows reduces
 * each row to a "name|score|waves|rank" string so whole boards compare as arrays. The settings
 * tests read toggle states, audio mutes and PlayerPrefs after taps, and check that a committed
 * alias locks the field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClientSDK.Renrevel;
using UnityEngine;
using Xunit;

public class LeaderboardSettingsTests
{
	/// <summary>Starts with the account saved as Zed's, holding these stats and friends.</summary>
	static Account LaunchAsZed(string stats = "", string friends = "null")
	{
		// In a $$ raw string single braces are literal and double braces interpolate, so stats
		// goes inside the _stats object as comma-separated JSON members. The default friends text
		// "null" leaves Friends unset.
		Host.Launch($$"""{"Id": "zed", "PublicData": {"Alias": "Zed", "Stats": {"_stats": { {{stats}} } } }, "Friends": {{friends}} }""");
		return Account.Instance;
	}

	static LeaderboardDialog ShowBoard(string boardId)
	{
		DialogManager.Instance.Display<string, bool>(DialogManagerViews.LEADERBOARDS_DIALOG, boardId);
		// The board has to be the current view right after Display, or this cast throws.
		var board = (LeaderboardDialog)DialogManager.Instance.CurrentView;
		// The header stays empty until the dialog has set itself up, so frames run at 1/30 s until
		// it has text; the loop has no other exit.
		while (board.Header.Text == "")
			Engine.Step(1 / 30f);
		return board;
	}

	static string[] Rows(LeaderboardDialog board)
	{
		// The rank part is "medal " plus the PlacedRank state when that object is active,
		// otherwise the Rank text. "|me" is added only when the name is drawn green, e.g.
		// "Zed|900|9 Waves|medal 1|me".
		return board.List.gameObject.GetComponentsInChildren<LeaderboardRow>().Select(r => r.PlayerName.Text + "|" + r.Score.Text + "|" + r.WaveCount.Text + "|"
			+ (r.PlacedRank.gameObject.activeSelf ? "medal " + r.PlacedRank.StateName : r.Rank.Text) + (r.PlayerName.Color.Equals(Color.green) ? "|me" : "")).ToArray();
	}

	static LeaderboardScore Score(string id, string name, int score, string data = null)
	{
		// With no data the score's Data stays null; otherwise the string is stored under the key
		// "data".
		return new LeaderboardScore { AccountId = id, Name = name, Score = score, Data = data == null ? null : new Dictionary<string, object> { ["data"] = data } };
	}

	static string Friend(string alias, string displayName, int score, int waves)
	{
		// The alias fills both Id and Alias, and the stats give high_score and most_waves.
		return $$"""{"Id": "{{alias}}", "DisplayName": "{{displayName}}", "PublicData": {"Alias": "{{alias}}", "Stats": {"_stats": {"high_score": {{score}}, "most_waves": {{waves}} } } } }""";
	}

	[Fact]
	public void TopListFetchesTheBoardOnceRanksItAndMarksThePlayer()
	{
		var me = LaunchAsZed(""" "high_score": 900 """);
		// The MostWaves value in the score data becomes "7 Waves"; Cy's data is not JSON and Bo
		// has none, so both show "0 Waves".
		GameServer.PostScore("survival", Score("ann", "Ann", 500, "{\"MostWaves\": 7}"));
		GameServer.PostScore("survival", Score("cy", "Cy", 100, "not json"));
		GameServer.PostScore("survival", Score(me.Id, "Zed", 900, "{\"MostWaves\": 9}"));
		// An empty name is shown as "Unnamed Zombien Slayer".
		GameServer.PostScore("survival", Score("bo", "", 300));

		var board = ShowBoard("survival");
		Assert.Equal("Leaderboard - Survival Mode", board.Header.Text);
		// MyRank already shows the player's own high_score before the fetch finishes.
		Assert.Equal("900", board.MyRank.Text);
		Assert.Equal("Retrieving rankings...", board.Message.Text);
		Engine.Run(0.2f);
		Assert.False(board.Message.gameObject.activeSelf);
		// Rows are in falling score order; the top three get medals and the fourth shows the plain
		// rank "4".
		var ranked = new[] { "Zed|900|9 Waves|medal 1|me", "Ann|500|7 Waves|medal 2", "Unnamed Zombien Slayer|300|0 Waves|medal 3", "Cy|100|0 Waves|4" };
		Assert.Equal(ranked, Rows(board));

		// Dee's higher score arrives after the first fetch. Switching to Friends and back to Top
		// still shows the first ranking, so the Top list is not fetched again.
		GameServer.PostScore("survival", Score("dee", "Dee", 2000));
		Host.Tap(board, "Friends");
		Host.Tap(board, "Top");
		Assert.Equal("Selected", board.Top100Btn.StateName);
		Assert.Equal(ranked, Rows(board));
	}

	[Fact]
	public void ABoardTheServerDoesNotHaveShowsTheFailureUnderTheDailyHeader()
	{
		// The account holds a "daily_0412_score" stat, and MyRank shows it under the daily header.
		LaunchAsZed(""" "daily_0412_score": 640 """);
		var board = ShowBoard("daily_0412");
		Engine.Run(0.2f);
		Assert.Equal("Leaderboard - Daily Challenge", board.Header.Text);
		Assert.Equal("640", board.MyRank.Text);
		Assert.Equal("Unable to retrieve rankings at this time.", board.Message.Text);
		Assert.True(board.Message.gameObject.activeSelf);
		Assert.Empty(Rows(board));
		// A failed fetch stores no entry for the board in the client's Leaderboards map.
		Assert.False(AppController.AppClient.Leaderboards.ContainsKey("daily_0412"));
	}

	[Fact]
	public void FriendsListRanksFriendsWithThePlayerAndOffersFacebookWhenFriendless()
	{
		// Bo has an empty DisplayName and shows as the alias alone, while Ann shows as "Ann (Ann
		// Lee)". The player is ranked with the friends by high_score, with waves taken from
		// most_waves.
		var me = LaunchAsZed(""" "high_score": 900, "most_waves": 9 """, "[" + Friend("Bo", "", 300, 4) + ", " + Friend("Ann", "Ann Lee", 1200, 12) + "]");
		var board = ShowBoard("survival");
		Engine.Run(0.2f);
		Host.Tap(board, "Friends");
		Assert.Equal("Selected", board.FriendsBtn.StateName);
		Assert.False(board.Message.gameObject.activeSelf);
		Assert.Equal(new[] { "Ann (Ann Lee)|1200|12 Waves|medal 1", "Zed|900|9 Waves|medal 2|me", "Bo|300|4 Waves|medal 3" }, Rows(board));

		// With no friends, the Friends tab shows the connect prompt instead of rows.
		me.Friends = null;
		Host.Tap(board, "Friends");
		const string prompt = "Connect to Facebook and see how you rank amongst your friends!";
		Assert.Equal(prompt, board.Message.Text);
		Assert.Empty(Rows(board));
		Host.Touch(Host.Control<UIButton>(board, "Connect"));
		// One frame after the touch, the message reads "Connecting..." and the button is hidden.
		Engine.Step(1 / 30f);
		Assert.Equal("Connecting...", board.Message.Text);
		Assert.False(board.FBButton.activeSelf);
		// The connect fails, so the account has no Facebook network and the prompt and button come
		// back.
		Engine.Run(0.2f);
		Assert.False(me.IsInNetworks(ProviderType.FACEBOOK));
		Assert.Equal(prompt, board.Message.Text);
		Assert.True(board.FBButton.activeSelf);
	}

	[Fact]
	public void SettingsToggleSoundAndQualitySetTheAliasOnceMailSupportAndRestorePurchases()
	{
		var me = LaunchAsZed();
		// Music is saved as off before the dialog opens, so the dialog starts from the saved pref.
		PlayerPrefs.SetInt("zombiensMusicOn", 0);
		AppStore.PurchaseAnswer = PurchaseResult.SUCCESSFUL;
		// Store id "1000" is the PARKING_LOT product, and this purchase is what Restore Purchases
		// later records.
		AppStore.Purchase("1000");
		var settings = Host.Show<bool, bool, SettingsDialog>(DialogManagerViews.SETTINGS_DIALOG, true);
		var sources = GameObject.Find("Sound Manager").GetComponents<AudioSource>();
		// Each toggle gives the first letter of its state name (S or D), then each AudioSource
		// gives M for muted or P for playing. In "S,D,D,S,D,D,S,P,M", Fx On, Music Off and High
		// are selected, the first source plays and the second is muted.
		Func<string> states = () => string.Join(",", new[] { settings.FxOn, settings.FxOff, settings.MusicOn, settings.MusicOff, settings.Low, settings.Medium, settings.High }
			.Select(t => t.StateName[0]).Concat(sources.Select(s => s.mute ? 'M' : 'P')));
		Assert.Equal("S,D,D,S,D,D,S,P,M", states());
		Host.Tap(settings, "Fx Off");
		Host.Tap(settings, "Music On");
		Host.Tap(settings, "Low");
		// After the taps the first source is muted and the second plays, so the first follows the
		// Fx toggles and the second follows the Music toggles.
		Assert.Equal("D,S,S,D,S,D,D,M,P", states());
		Assert.Equal(new[] { 0, 1 }, new[] { PlayerPrefs.GetInt("zombiensSoundFxOn"), PlayerPrefs.GetInt("zombiensMusicOn") });
		Assert.Equal(Quality.GameQuality.LOW, Quality.Level);

		Assert.Equal("Zed", settings.AliasName.Text);
		IKeyFocusable field = settings.AliasField;
		Host.Tap(settings, "Alias Field");
		int at = 0;
		// Input keeps only letters and digits, capped at 12: "Dr. Zed_2024!!xyzw" filters to
		// "DrZed2024xyzw" (13 characters) and is cut to "DrZed2024xyz".
		Assert.Equal("DrZed2024xyz", field.SetInputText("Dr. Zed_2024!!xyzw", ref at));
		// The commit saves the alias to the account, sets AliasSet, writes the account into the
		// "account" pref, and disables the field and the edit button.
		field.Commit();
		Assert.Equal("DrZed2024xyz", settings.AliasName.Text);
		Assert.True(me.PrivateData.AliasSet);
		Assert.Contains("DrZed2024xyz", PlayerPrefs.GetString("account"));
		Assert.False(settings.AliasField.controlIsEnabled);
		Assert.False(settings.EditButton.activeSelf);
		// Once locked, new input is ignored and the field still returns the committed alias.
		Assert.Equal("DrZed2024xyz", field.SetInputText("Again", ref at));

		// Support writes a mail to the console, and ConsoleOutput captures that text.
		Assert.StartsWith("Mail to support@studio.example\nSubject: MelleRo Vs. Zombiens Support", Host.ConsoleOutput(() => Host.Tap(settings, "Support")));

		Host.Tap(settings, "Restore Purchases");
		Assert.False(settings.RestorePurchasesButton.gameObject.activeSelf);
		// Restore Purchases hides its own button and puts the earlier store purchase into the
		// purchase log.
		Assert.True(me.PrivateData.PurchaseLog.HasPurchasedProduct(ProductId.PARKING_LOT));
	}

	[Fact]
	public void AnEmptyOrUnchangedAliasChangesNothingAndASetAliasStaysLocked()
	{
		var me = LaunchAsZed();
		var settings = Host.Show<bool, bool, SettingsDialog>(DialogManagerViews.SETTINGS_DIALOG, true);
		IKeyFocusable field = settings.AliasField;
		// "!!" filters to an empty alias and "Zed" equals the current one, so neither commit sets
		// AliasSet or locks the field.
		foreach (var typed in new[] { "!!", "Zed" })
		{
			// The label is cleared first, so the next assert shows that the commit wrote "Zed"
			// back.
			settings.AliasName.Text = "";
			int at = 0;
			field.SetInputText(typed, ref at);
			field.Commit();
			Assert.Equal("Zed", settings.AliasName.Text);
			Assert.False(me.PrivateData.AliasSet);
			Assert.True(settings.AliasField.controlIsEnabled);
		}

		// Reopening with AliasSet already true shows the field locked from the start.
		me.PrivateData.AliasSet = true;
		Host.Tap(settings, "Close");
		settings = Host.Show<bool, bool, SettingsDialog>(DialogManagerViews.SETTINGS_DIALOG, true);
		Assert.False(settings.AliasField.controlIsEnabled);
		Assert.False(settings.EditButton.activeSelf);
	}
}
