/*
 * Scene-transition, start-up, survival selection and game-over tests, driven frame by frame at 30
 * frames per second. Levels steps for the given time and records each change of loaded level, so a
 * load reads as e.g. "MainMenu, Transition, studio". Play loads a level and adds a GameController,
 * and LevelsAfterTap touches a control and then records the levels. The tests check game mode,
 * LastScene, purchases and the leaderboard ids the dialogs open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SurvivalGameOverTests
{
	/// <summary>Runs frames; gives the levels loaded one after another, starting with the current one.</summary>
	static List<string> Levels(float seconds)
	{
		var levels = new List<string> { Application.loadedLevelName };
		// 0.5 s gives 15 frames; the count is truncated to an int.
		for (int n = (int)(seconds * 30); n > 0; n--)
		{
			Engine.Step(1 / 30f);
			// Only changes are recorded, so a level that stays loaded for many frames appears
			// once.
			if (levels[levels.Count - 1] != Application.loadedLevelName)
				levels.Add(Application.loadedLevelName);
		}
		return levels;
	}

	static void Play(Scenes level)
	{
		SceneTransition.LoadScene(level);
		Levels(0.5f);
		new GameObject("GameController").AddComponent<GameController>();
	}

	static SurvivalSelectionDialog ShowSelection()
	{
		return Host.Show<bool, bool, SurvivalSelectionDialog>(DialogManagerViews.SURVIVAL_SELECTION_DIALOG, true);
	}

	/// <summary>Taps the control; gives the levels loaded while the tap's frames run.</summary>
	static List<string> LevelsAfterTap(Component view, string control)
	{
		Host.Touch(Host.Control<UIControl>(view, control));
		return Levels(0.5f);
	}

	[Fact]
	public void LoadSceneShowsAHintPassesTheTransitionLevelSyncsWhenAskedAndClearsItself()
	{
		Host.Launch();
		// LoadScene resets this to 1, as the later assert shows.
		Time.timeScale = 0.5f;
		SceneTransition.LoadScene(Scenes.studio, false, true);
		// A load requested while a transition is running is ignored, and studio still loads.
		SceneTransition.LoadScene(Scenes.bungalow);
		Engine.Step(1 / 30f);
		var transition = GameObject.Find("Scene Transition").GetComponent<SceneTransition>();
		Assert.NotEqual("", transition.HintText.Text);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(new[] { "MainMenu", "Transition", "studio" }, Levels(0.5f));
		Assert.Equal(Scenes.MainMenu, SceneTransition.LastScene);
		// The third argument true sends the account to the game server during the load.
		Assert.Contains(Account.Instance.Id, GameServer.Accounts.Keys);
		// The transition object destroys itself afterwards, so the Unity null check is false.
		Assert.False(transition);
		Assert.False(SceneTransition.InTransition);

		// Scenes.None starts no transition.
		SceneTransition.LoadScene(Scenes.None);
		Assert.False(SceneTransition.InTransition);
		GameServer.Reset();
		// The second argument true keeps the transition object alive until Dispose. Without the
		// third argument nothing is sent, so Accounts stays empty after the reset.
		SceneTransition.LoadScene(Scenes.bungalow, true);
		Assert.Equal(new[] { "studio", "Transition", "bungalow" }, Levels(0.5f));
		Assert.Equal(Scenes.studio, SceneTransition.LastScene);
		Assert.Empty(GameServer.Accounts);
		Assert.True(GameObject.Find("Scene Transition"));
		SceneTransition.Dispose();
		Engine.Run(0.1f);
		Assert.Null(GameObject.Find("Scene Transition"));
		Assert.False(SceneTransition.InTransition);
	}

	[Fact]
	public void TheStartBootsDataAccountAndSettingsAndLoadsTheMainMenu()
	{
		Host.Launch();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(Scenes.Launch, SceneTransition.LastScene);
		Assert.True(GameObject.Find("AppController"));
		// Start-up has loaded the product data, so PARKING_LOT maps to store id "1000".
		Assert.Equal("1000", Product.GetProduct(ProductId.PARKING_LOT).StoreId);
		Assert.Equal(6, Account.Instance.PublicData.AchievementLog.Achievements.Count);
		Assert.Equal("1.0.0", AppController.BuildSettings.BuildVersion);
		Assert.False(BuildConfig.ActiveConfig.AdminFlags);
		Assert.Null(GameObject.Find("Scene Transition"));
	}

	[Fact]
	public void StudioWithNoHeroOpensCharacterSelectionThenSavesTheChoiceAndStartsTheTutorial()
	{
		Host.Launch();
		var dialog = ShowSelection();
		Host.Tap(dialog, "Studio");
		var selection = Host.CurrentView<CharacterSelectionDialog>();
		// With no hero saved, Studio opens character selection and hides the survival dialog.
		Assert.False(dialog.gameObject.activeSelf);
		Assert.Equal(new[] { "MainMenu", "Transition", "studio" }, LevelsAfterTap(selection, "Select"));
		Assert.Equal(GameController.GameMode.TUTORIAL, GameController.Mode);
		Assert.False(dialog);
		// Reading the saved account back shows the chosen hero was written locally.
		AccountManager.LoadLocal();
		Assert.Equal("mack", Account.Instance.PublicData.HeroId);
	}

	[Fact]
	public void WithAHeroStudioLoadsAtOnceInSurvivalOnceTheTutorialIsSeen()
	{
		Host.Launch();
		Account.Instance.PublicData.HeroId = "rita";
		Tutorial.Instance.MarkSeen(Tutorial.Instance.GetStep("party_panel"));
		var dialog = ShowSelection();
		Assert.Equal(new[] { "MainMenu", "Transition", "studio" }, LevelsAfterTap(dialog, "Studio"));
		// A hero is set but only one tutorial step is seen, so the studio still starts in
		// TUTORIAL.
		Assert.Equal(GameController.GameMode.TUTORIAL, GameController.Mode);
		Assert.False(dialog);

		Tutorial.Instance.MarkSeen(Tutorial.Instance.GetStep("enemy"));
		GameController.SetGameMode(GameController.GameMode.SURVIVAL);
		SceneTransition.LoadScene(Scenes.MainMenu);
		Levels(0.5f);
		dialog = ShowSelection();
		Assert.Equal(new[] { "MainMenu", "Transition", "studio" }, LevelsAfterTap(dialog, "Studio"));
		// With the "enemy" step also seen, the SURVIVAL mode set before the load is kept.
		Assert.Equal(GameController.GameMode.SURVIVAL, GameController.Mode);
	}

	[Fact]
	public void TheBungalowIsLockedUntilTheStoreAnswersPaidThenItsButtonsShow()
	{
		Host.Launch();
		AppStore.Products["1000"] = new ProductInfo { CurrencySymbol = "$", Price = "1.99" };
		var dialog = ShowSelection();
		// The price is built from the store's currency symbol and price for id "1000".
		Assert.Equal("$1.99", dialog.BungalowPrice.Text);
		Assert.False(dialog.BungalowButton.gameObject.activeSelf);
		Assert.False(dialog.BungalowLeaderboard.gameObject.activeSelf);
		Host.Tap(dialog, "Studio Leaderboard");
		Assert.Equal("survival", Host.CurrentView<LeaderboardDialog>().Data);
		Host.CurrentView<LeaderboardDialog>().Close();
		Engine.Run(0.2f);

		// The store answer has not been set to success yet, so this purchase fails.
		Host.Tap(dialog, "Buy");
		var message = Host.CurrentView<MessageDialog>();
		Assert.Equal("Purchase Failure", message.Title.Text);
		Host.Tap(message, "Button");
		Assert.False(Account.Instance.PrivateData.PurchaseLog.HasPurchasedProduct(ProductId.PARKING_LOT));

		AppStore.PurchaseAnswer = PurchaseResult.SUCCESSFUL;
		Host.Tap(dialog, "Buy");
		// After a successful purchase the same dialog stays current, with the buy area hidden and
		// the bungalow buttons shown.
		Assert.Same(dialog, Host.CurrentView<SurvivalSelectionDialog>());
		Assert.False(dialog.BungalowPurchaseContainer.activeSelf);
		Assert.True(dialog.BungalowButton.gameObject.activeSelf);
		Host.Tap(dialog, "Bungalow Leaderboard");
		Assert.Equal("survival_bungalow", Host.CurrentView<LeaderboardDialog>().Data);
		// Reloading the local account shows the purchase was saved.
		AccountManager.LoadLocal();
		Assert.True(Account.Instance.PrivateData.PurchaseLog.HasPurchasedProduct(ProductId.PARKING_LOT));
	}

	[Fact]
	public void AnInvalidPurchaseOffersAReportThatOpensTheMailComposer()
	{
		Host.Launch();
		AppStore.PurchaseAnswer = PurchaseResult.INVALID;
		var dialog = ShowSelection();
		// The store has no product info here, so the price label stays hidden.
		Assert.False(dialog.BungalowPrice.gameObject.activeSelf);
		Host.Tap(dialog, "Buy");
		var prompt = Host.CurrentView<PromptDialog>();
		Assert.StartsWith("We were unable to validate your purchase.", prompt.Message.Text);
		var mail = Host.ConsoleOutput(() => Host.Tap(prompt, "Okay"));
		Assert.StartsWith("Mail to support@studio.example\nSubject: MelleRo vs. Zombiens Support - Purchase Verification Failed", mail);
		// The mail body has fields split by "\r": the account id, the result, the store id, the
		// platform and the build version.
		Assert.Contains("\r" + Account.Instance.Id + "\r", mail);
		Assert.Contains("\rBadRequest\r1000\r", mail);
		Assert.Contains("\randroid\rVersion: 1.0.0", mail);
		Assert.False(Account.Instance.PrivateData.PurchaseLog.HasPurchasedProduct(ProductId.PARKING_LOT));
	}

	[Fact]
	public void GameOverShowsTheSessionBesideTheBestsNewestAchievementsFirstAndReplaysTheLevel()
	{
		Host.Launch("""{"Id": "zed", "PublicData": {"Stats": {"_stats": {"most_waves": 12, "high_score": 9000}}}}""");
		var account = Account.Instance.PublicData;
		account.AchievementLog.Achievements["survivor"].LastUpdated = new DateTime(2014, 3, 2);
		account.AchievementLog.Achievements["trap_master"].LastUpdated = new DateTime(2014, 3, 1);
		GameController.SetGameMode(GameController.GameMode.TUTORIAL);
		Play(Scenes.bungalow);

		var over = Host.Show<GameSessionData, bool, GameOverDialog>(DialogManagerViews.GAME_OVER_DIALOG, new GameSessionData { Waves = 7, Score = 4200 });
		// Each Best label starts with the Color.white value, followed by the saved stat.
		Assert.Equal(new[] { "7", "Best: " + Color.white + "12", "4200", "Best: " + Color.white + "9000" },
			new[] { over.Waves.Text, over.WavesBest.Text, over.Score.Text, over.ScoreBest.Text });
		var rows = over.AchievementList.gameObject.GetComponentsInChildren<AchievementRow>();
		Assert.Equal(6, rows.Length);
		// Achievements are ordered by LastUpdated, newest first, so "Survivor" comes before "Trap
		// Master".
		Assert.Equal(new[] { "Survivor", "Trap Master" }, rows.Take(2).Select(r => r.Name.Text));

		Host.Tap(over, "Leaderboards");
		// A bungalow game opens the "survival_bungalow" board and hides the game-over dialog while
		// the board is open.
		Assert.Equal("survival_bungalow", Host.CurrentView<LeaderboardDialog>().Data);
		Assert.False(over.gameObject.activeSelf);
		Host.CurrentView<LeaderboardDialog>().Close();
		Engine.Run(0.2f);
		Assert.Same(over, Host.CurrentView<GameOverDialog>());
		// Closing the board shows the same dialog again, with the same row objects.
		Assert.Equal(rows, over.AchievementList.gameObject.GetComponentsInChildren<AchievementRow>());

		// Restart reloads the current level and keeps the TUTORIAL mode.
		Assert.Equal(new[] { "bungalow", "Transition", "bungalow" }, LevelsAfterTap(over, "Restart"));
		Assert.Equal(GameController.GameMode.TUTORIAL, GameController.Mode);
		Assert.False(over);
	}

	[Fact]
	public void GameOverQuitLoadsTheMainMenuAndTheStudioBoardIsSurvival()
	{
		Host.Launch();
		Play(Scenes.studio);
		// In the studio the leaderboard id is "survival".
		Assert.Equal("survival", GameController.Instance.LeaderboardId);
		var over = Host.Show<GameSessionData, bool, GameOverDialog>(DialogManagerViews.GAME_OVER_DIALOG, new GameSessionData());
		Assert.Equal(new[] { "studio", "Transition", "MainMenu" }, LevelsAfterTap(over, "Quit"));
		// Quit loads the main menu, and LastScene records the level that was left.
		Assert.Equal(Scenes.studio, SceneTransition.LastScene);
	}
}
