/*
 * Builds a HUD by hand around a main camera and two heroes, then checks the party panel rows, the
 * selected-hero view, the wave countdown, health bars, floating text, XP levels and tutorial
 * steps. Messenger broadcasts and direct stat changes stand in for gameplay, and Engine.Run or
 * Step advances the tweens and timers before each check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClientSDK.Renrevel;
using ClientSDK.Utils;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class HudTests
{
	/// <summary>
	/// The world position is set after parenting, and a null parent leaves the object at the scene
	/// root.
	/// </summary>
	static T Make<T>(string name, Component parent = null, float x = 0, float y = 0) where T : Component
	{
		var go = new GameObject(name);
		if (parent) go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, y, 0);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Two vectors count as equal within a distance of 0.001.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 1e-3);

	/// <summary>
	/// Rounds to three decimals so that bar values compare as short strings such as 0.25.
	/// </summary>
	static float Round(float f) => (float)Math.Round(f, 3);

	static void Camera()
	{
		// The MainCamera tag lets Camera.main find it. Placed 100 units back, it gives points at z
		// 0 a screen depth of 100, as the expected screen points show.
		var cam = Make<Camera>("Main Camera");
		cam.gameObject.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 0, -100);
	}

	// What a level holds: the main camera and the HUD (its camera, the party panel top right with its
	// Select All button, the selected hero view); then mack (the player's hero) and dana join the party.
	static (HUD, HeroBase, HeroBase) Level(GameController.GameMode mode = GameController.GameMode.SURVIVAL, bool panelShown = true)
	{
		Engine.Reset();
		GameController.SetGameMode(mode);
		Camera();
		var hud = Make<HUD>("HUD");
		hud.UICamera = Make<Camera>("UI Camera", hud);
		var panel = hud.PartyPanel = Make<PartyPanel>("Party Panel", hud, 400, 300);
		panel.PartyMemberPrefab = Resources.Load<GameObject>("Prefabs/HUD/Party Member");
		panel.Container = panel.transform;
		var all = Make<UIButton>("Select All", panel);
		all.scriptWithMethodToInvoke = panel;
		all.methodToInvoke = "SelectAll";
		var ui = hud.SelectedHeroUI = Make<SelectedHeroUI>("Selected Hero", hud);
		ui.Head = Make<UIStateToggleBtn>("Head", ui);
		ui.Level = Make<SpriteText>("Level", ui);
		ui.XPBar = Make<SimpleSprite>("XP", ui);
		ui.XPBar.gameObject.AddComponent<Renderer>();
		ui.Health = Make<UIProgressBar>("Health", ui);
		ui.Weapon = Make<UIProgressBar>("Weapon", ui);
		var mack = Hero("mack", Constants.Heroes.PLAYER, 30);
		var dana = Hero("dana", Constants.Heroes.STAFF, -30);
		Engine.Step(0.1f);
		// panelShown false lets a test enable the panel itself later.
		panel.gameObject.SetActive(panelShown);
		HeroManager.Instance.AddToParty(mack);
		HeroManager.Instance.AddToParty(dana);
		return (hud, mack, dana);
	}

	static HeroBase Hero(string id, Constants.Heroes type, float x)
	{
		var stats = Make<HeroStats>(id, null, x, 40);
		stats.Id = id;
		// The display name capitalises the id's first letter, so mack becomes Mack.
		stats.Name = char.ToUpper(id[0]) + id.Substring(1);
		stats.StartingHealth = 100;
		stats.gameObject.AddComponent<Equipper>();
		stats.gameObject.AddComponent<Brain>();
		var hero = stats.gameObject.AddComponent<HeroBase>();
		hero.HeroType = type;
		return hero;
	}

	static Weapon Gun(HeroBase hero, float health)
	{
		var gun = Make<Weapon>("Nail Gun", hero);
		// The spec is read straight from the Data/Weapons JSON, and health is set before Equip.
		gun.Spec = Json.GetObjectFromJson<WeaponSpec[]>(Resources.Load<TextAsset>("Data/Weapons").text).First(w => w.Id == "nail_gun");
		gun.Health = health;
		hero.Equipper.Equip(gun);
		return gun;
	}

	static PartyPanelMember[] Rows(HUD hud) => hud.PartyPanel.gameObject.GetComponentsInChildren<PartyPanelMember>();

	static void Hurt(HeroBase hero, float damage) => hero.Stats.TakeDamage(damage, false, null);

	/// <summary>
	/// Sets the gun's health and then broadcasts WeaponFired, the event after which the tests
	/// expect weapon bars to update.
	/// </summary>
	static void Fired(HeroBase hero, Weapon gun, float health)
	{
		gun.Health = health;
		Messenger.Broadcast<Entity, Weapon>("WeaponFired", hero, gun);
	}

	/// <summary>
	/// Finds a tutorial bubble by matching its step's text, giving null when that bubble is not
	/// showing.
	/// </summary>
	static SpriteText Bubble(string step) =>
		TutorialRig.Instance.gameObject.GetComponentsInChildren<SpriteText>().FirstOrDefault(t => t.Text == Tutorial.Instance.GetStep(step).Text);

	[Fact]
	public void PartyPanelSlidesInRowsInTurnShowsAlertsSelectionAndTutorialSteps()
	{
		var (hud, mack, dana) = Level(GameController.GameMode.TUTORIAL);
		// Adding mack again adds no row. Only the first row exists yet, still off to the right at
		// x 270, because rows slide in one at a time.
		HeroManager.Instance.AddToParty(mack);
		Assert.Equal(new[] { 270f }, Rows(hud).Select(r => r.transform.localPosition.x));

		// After a second both rows rest at x 0, 90 apart in y.
		Engine.Run(1);
		var rows = Rows(hud);
		Assert.Equal(new[] { "Mack", "Dana" }, rows.Select(r => r.Name.Text));
		Assert.Equal(new[] { 0f, 0f, 0f, -90f }, rows.SelectMany(r => new[] { r.transform.localPosition.x, r.transform.localPosition.y }));
		Near(new Vector3(100, 210, 0), Bubble("party_panel").transform.parent.position);

		var zombien = Make<ZombienBase>("Zombien", null, 100, 50);
		mack.GetComponent<Brain>().SetTarget(zombien);
		Messenger.Broadcast<Entity>("NewTargetAcquired", mack);
		Messenger.Broadcast<Entity, Item>("StartCrafting", dana, null);
		// A new target shows DANGER and crafting shows CRAFTING. An attack replaces DANGER with
		// ATTACKING, and ending crafting or stopping the attack hides the alert.
		Func<string> alerts = () => string.Join(",", rows.Select(r => r.Alert.gameObject.activeSelf ? r.Alert.StateName : "-"));
		Assert.Equal("DANGER,CRAFTING", alerts());
		Messenger.Broadcast<Entity>("NewAttackStarted", mack);
		Messenger.Broadcast<Entity, Item>("EndCrafting", dana, null);
		Assert.Equal("ATTACKING,-", alerts());
		Messenger.Broadcast<Entity>("AttackStopped", mack);
		Assert.Equal("-,-", alerts());

		// After 3.1 s the enemy bubble sits over the zombien: its point through the UI camera
		// matches the zombien's point through the main camera.
		Engine.Run(3.1f);
		var enemy = Bubble("enemy").transform.parent;
		Near(UnityEngine.Camera.main.WorldToScreenPoint(zombien.transform.position), hud.UICamera.WorldToScreenPoint(enemy.position));

		Func<bool[]> selected = () => rows.Select(r => r.Selected.activeSelf).ToArray();
		InputHandler.Instance.SelectHero(Constants.Heroes.STAFF, false);
		Assert.Equal(new[] { false, true }, selected());
		var selectAll = hud.PartyPanel.gameObject.GetComponentInChildren<UIButton>();
		// Select All selects every living hero. After dana dies it selects mack only, and by 10 s
		// every tutorial bubble is gone.
		Host.Touch(selectAll);
		Engine.Step(0.1f);
		Assert.Equal(new[] { true, true }, selected());
		Hurt(dana, 100);
		Host.Touch(selectAll);
		Engine.Run(10);
		Assert.Equal(new[] { true, false }, selected());
		Assert.Empty(TutorialRig.Instance.gameObject.GetComponentsInChildren<SpriteText>());
	}

	[Fact]
	public void PartyMemberRowFollowsItsHeroAndTakesTapsDoubleTapsAndLongPresses()
	{
		var (hud, mack, dana) = Level(panelShown: false);
		hud.PartyPanel.gameObject.SetActive(true);
		Engine.Run(1);
		PartyPanelMember row = Rows(hud)[0], danaRow = Rows(hud)[1];
		// The player's own hero is named in green and the staff hero in white.
		Assert.Equal(Color.green.ToString(), row.Name.Color.ToString());
		Assert.Equal(Color.white.ToString(), danaRow.Name.Color.ToString());
		Assert.Equal("mack", row.Head.StateName);
		Func<string> bars = () => Round(row.Health.Value) + " " + Round(row.Weapon.Value) + " " + (row.Health.Color.ToString() == Color.red.ToString() ? "red" : "green");

		// With a gun at 60, taking 75 of 100 health leaves bars of 0.25 and 0.6 and a red health
		// bar. Healing 25 and firing at 50 bring both bars to 0.5 and green.
		var gun = Gun(mack, 60);
		Hurt(mack, 75);
		Engine.Run(0.3f);
		Assert.Equal("0.25 0.6 red", bars());
		mack.Stats.Heal(25);
		Fired(mack, gun, 50);
		Engine.Run(0.3f);
		Assert.Equal("0.5 0.5 green", bars());
		gun.Health = 100;
		((HeroStats)mack.Stats).EarnXp(100);
		// The weapon bar reads 1 although the gun's health was raised to 100 with no WeaponFired
		// broadcast; only XP was earned and 0.3 s run.
		Engine.Run(0.3f);
		Assert.Equal("0.5 1 green", bars());

		// A single touch selects mack without moving the camera, and a second touch brings him to
		// screen point (512, 384).
		Host.Touch(row.Button);
		Assert.Same(mack, InputHandler.Instance.SelectedHero);
		Assert.True(row.Selected.activeSelf);
		Near(new Vector3(542, 424, 100), UnityEngine.Camera.main.WorldToScreenPoint(mack.transform.position));
		Host.Touch(row.Button);
		Near(new Vector3(512, 384, 100), UnityEngine.Camera.main.WorldToScreenPoint(mack.transform.position));

		// After a press with two drags, and with no hero data stored yet, no dialog opens. Once
		// the heroes' data is in DataCache, a plain press opens CharacterDetailsDialog with mack
		// as its result.
		Host.Touch(row.Button, POINTER_INFO.INPUT_EVENT.PRESS);
		Host.Touch(row.Button, POINTER_INFO.INPUT_EVENT.DRAG, 6);
		Host.Touch(row.Button, POINTER_INFO.INPUT_EVENT.DRAG, 5);
		Engine.Run(0.6f);
		Assert.Null(DialogManager.Instance.CurrentView);
		DataCache.Store(Json.GetObjectFromJson<Hero[]>(Resources.Load<TextAsset>("Data/Heroes").text));
		Host.Touch(row.Button, POINTER_INFO.INPUT_EVENT.PRESS);
		Engine.Run(0.6f);
		Assert.Equal("mack", Host.CurrentView<CharacterDetailsDialog>().GetResult());

		Gun(dana, 90);
		Engine.Run(0.3f);
		// 150 damage kills dana. Her row then shows Dead, a red name and empty bars, and touching
		// it leaves mack selected.
		Hurt(dana, 150);
		Engine.Run(0.5f);
		Assert.True(danaRow.Dead.activeSelf);
		Assert.Equal(Color.red.ToString(), danaRow.Name.Color.ToString());
		Assert.Equal(new[] { 0f, 0f }, new[] { danaRow.Health.Value, danaRow.Weapon.Value });
		Host.Touch(danaRow.Button);
		Assert.Same(mack, InputHandler.Instance.SelectedHero);
	}

	[Fact]
	public void SelectedHeroUIShowsTheSelectedHeroAtOnceThenTweensAndMovesItsListeners()
	{
		var (hud, mack, dana) = Level();
		var ui = hud.SelectedHeroUI;
		var stats = (HeroStats)mack.Stats;
		// Mack starts at level 1 with 50 XP, 60 health and a gun at 80.
		stats.EarnXp(50);
		Hurt(mack, 40);
		var gun = Gun(mack, 80);
		Func<string> shown = () => ui.Level.Text + " " + Round(ui.XPBar.renderer.material.GetFloat("_Cutoff")) + " " + Round(ui.Health.Value) + " " + Round(ui.Weapon.Value);

		// Selecting shows the current values at once: level 1, XP cutoff 0.5, health 0.6 and
		// weapon 0.8.
		InputHandler.Instance.SelectHero(Constants.Heroes.PLAYER, false);
		Assert.Equal("1 0.5 0.6 0.8", shown());
		// Later changes move the level text at once, since 125 XP is level 2, but the bars keep
		// their old values until the tween runs. After a second, health reads 0.2 and weapon 0.75.
		stats.EarnXp(75);
		Hurt(mack, 40);
		Fired(mack, gun, 75);
		Assert.Equal("2 0.5 0.6 0.8", shown());
		Engine.Run(1);
		Assert.Equal("2 0.745 0.2 0.75", shown());

		// After switching to dana, hurting mack changes nothing shown. Dana's death drops her
		// health and weapon to 0 at once.
		InputHandler.Instance.SelectHero(Constants.Heroes.STAFF, false);
		Hurt(mack, 10);
		Engine.Run(1);
		Assert.Equal("1 0.99 1 0.75", shown());
		Hurt(dana, 100);
		Assert.Equal("1 0.99 0 0", shown());
	}

	[Fact]
	public void WaveStatusCountsDownTheLastTenSecondsAndShowsTheBannerAfterAWave()
	{
		Engine.Reset();
		var waves = Make<WaveManager>("Wave Manager");
		// Waves are 15 s apart, and the countdown appears only for the last ten seconds.
		waves.TimeBetweenWaves = 15;
		var status = Make<WaveStatusUI>("Wave Status");
		status.WaveComplete = new GameObject("Wave Complete");
		status.WaveComplete.transform.parent = status.transform;
		status.NextWave = Make<SpriteText>("Next Wave", status);
		Engine.Step(0.1f);
		// The first DefeatWave call leaves the banner hidden, and the second one shows it.
		waves.DefeatWave();
		Assert.False(status.WaveComplete.activeSelf);

		Engine.Run(4.9f);
		Assert.False(status.NextWave.gameObject.activeSelf);
		// At 5.5 s, 9.5 s remain and read as 10. At 10.5 s, 4.5 s remain and read as 5. Past 15 s,
		// NOW! fades and then hides.
		Engine.Run(0.6f);
		Assert.Equal("Next Wave In 10...", status.NextWave.Text);
		Engine.Run(5);
		Assert.Equal("Next Wave In 5...", status.NextWave.Text);
		Engine.Run(4.6f);
		Assert.Equal("Next Wave NOW!", status.NextWave.Text);
		Assert.True(status.NextWave.Color.a < 1);
		Engine.Run(0.5f);
		Assert.False(status.NextWave.gameObject.activeSelf);

		waves.DefeatWave();
		Assert.True(status.WaveComplete.activeSelf);
		// The banner starts at scale 4 and is back near 2 and hidden by 3.3 s later.
		Assert.Equal(4, status.WaveComplete.transform.localScale.x);
		Assert.Equal("Wave_Complete_Effect", Host.LastSound());
		Engine.Run(3.3f);
		Assert.Equal(2, Round(status.WaveComplete.transform.localScale.x));
		Assert.False(status.WaveComplete.activeSelf);
	}

	[Fact]
	public void HealthBarFollowsNineUnitsUpItsEntityFacingTheCameraUntilRemoved()
	{
		Engine.Reset();
		Camera();
		var zombien = new GameObject("Zombien").transform;
		zombien.position = new Vector3(10, 0, 0);
		var bar = (GameObject)Object.Instantiate(Resources.Load<GameObject>("Prefabs/HUD/Health Bar"));
		GameHealthBars.Instance.AddHealthBar(zombien, bar);
		Engine.Step(0.1f);
		// The bar sits nine units above the entity, so (10, 0, 0) gives (10, 9, 0). It faces along
		// the line from the camera at (0, 0, -100), which is direction (10, 9, 100).
		Near(new Vector3(10, 9, 0), bar.transform.position);
		Near(new Vector3(10, 9, 100).normalized, bar.transform.rotation * new Vector3(0, 0, 1));

		// Rotating the entity 90° about z turns the offset (0, 9, 0) into (-9, 0, 0), which puts
		// the bar at (1, 0, 0). After removal the bar stays there when the entity moves.
		zombien.Rotate(new Vector3(0, 0, 1), 90);
		Engine.Step(0.1f);
		Near(new Vector3(1, 0, 0), bar.transform.position);
		GameHealthBars.Instance.RemoveHealthBar(zombien);
		zombien.position = new Vector3(50, 0, 0);
		Engine.Step(0.1f);
		Near(new Vector3(1, 0, 0), bar.transform.position);
	}

	[Fact]
	public void FloatingTextFloatsOrStampsOverAPointAndGoesWhenItsFloatEnds()
	{
		Engine.Reset();
		Camera();
		var floating = Make<FloatingText>("Floating Text");
		floating.FloatTime = 1;
		floating.FloatDistance = 5;
		floating.StampTime = 0.2f;
		floating.StampScale = 3;
		floating.Entries = new[] { new FloatingText.Floater { Id = "damage", TextPrefab = Resources.Load<GameObject>("Prefabs/HUD/Floating Text") } };

		floating.Display("damage", "-12", new Vector3(5, 0, 0));
		// There is no heal entry, so this display creates nothing.
		floating.Display("heal", "+5", new Vector3(5, 0, 0));
		var hit = GameObject.Find("Floater - -12").transform;
		Assert.Null(GameObject.Find("Floater - +5"));
		Assert.Equal("-12", hit.gameObject.GetComponentInChildren<SpriteText>().Text);
		Near(new Vector3(5, 0, 100).normalized, hit.rotation * new Vector3(0, 0, 1));
		// Halfway through the 1 s float the text has risen half of its 5 units, to y 2.5.
		Engine.Run(0.5f);
		Near(new Vector3(5, 2.5f, 0), hit.gameObject.GetComponentInChildren<SpriteText>().transform.position);

		// A stamped display starts at StampScale 3 with alpha 0 and settles to scale 1. The first
		// floater is gone 1.1 s after its display, and the stamp is gone by 1.3 s after its own.
		floating.Display("damage", "CRIT", new Vector3(0, 5, 0), true);
		var crit = GameObject.Find("Floater - CRIT").GetComponentInChildren<SpriteText>();
		Assert.Equal(new[] { 3f, 0f }, new[] { crit.transform.localScale.x, crit.Color.a });
		Engine.Run(0.6f);
		Assert.False(hit);
		Assert.Equal(1, Round(crit.transform.localScale.x));
		Assert.True(crit.transform.localPosition.y > 0);
		Engine.Run(0.7f);
		Assert.False(crit);
	}

	[Fact]
	public void EarnedXpFillsLevelsOfAHundred()
	{
		Engine.Reset();
		var stats = Make<HeroStats>("mack");
		var heard = new List<string>();
		stats.XpEarned += (s, xp) => heard.Add("xp " + xp);
		stats.LevelUp += (s, level) => heard.Add("level " + level);
		// 250 XP raises the level twice, to 3, with 50 of the next hundred earned, so progress is
		// 0.5. The XP event fires before the level events.
		stats.EarnXp(250);
		Assert.Equal(new[] { "xp 250", "level 2", "level 3" }, heard);
		Assert.Equal(0.5f, stats.LevelProgress);
	}

	[Fact]
	public void TutorialStepsShowOnceAndEnemyOnlyInTutorialMode()
	{
		Engine.Reset();
		GameController.SetGameMode(GameController.GameMode.SURVIVAL);
		var tutorial = Tutorial.Instance;
		// Outside tutorial mode the enemy step, asked with true, is withheld while party_panel
		// shows. A step marked seen is not shown again, and an unknown id gives null.
		Assert.Equal(new[] { false, true }, new[] { tutorial.ShouldShow("enemy", true), tutorial.ShouldShow("party_panel", false) });
		GameController.SetGameMode(GameController.GameMode.TUTORIAL);
		Assert.True(tutorial.ShouldShow("enemy", true));
		tutorial.MarkSeen(tutorial.GetStep("enemy"));
		Assert.False(tutorial.ShouldShow("enemy", true));
		Assert.Null(tutorial.GetStep("crafting"));
	}
}
