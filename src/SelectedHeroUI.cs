/*
 * Shows the selected hero's head, level, XP bar, health bar and weapon condition bar.
 * OnHeroSelected drops the previous hero's subscriptions, binds to the new hero and draws without
 * animation. After that, stat, XP, level, equip and weapon fired events redraw with tweens whose
 * length scales with how far the bar moves. The XP bar is a sprite whose material _Cutoff is
 * animated by a coroutine. When the bound hero dies, the bars go to zero and the panel unbinds
 * until another selection.
 */
using System.Collections;
using Holoville.HOTween;
using UnityEngine;

public class SelectedHeroUI : BaseScript {
    /// <summary>
    /// Seconds for a full 0 to 1 sweep; shorter moves take proportionally less time.
    /// </summary>
    private const float PROGRESS_TWEEN_MAX_TIME = 1f;

    public UIStateToggleBtn Head;
    public SpriteText Level;
    public SimpleSprite XPBar;
    public UIProgressBar Health;
    public UIProgressBar Weapon;
    public GameObject ScoreAndCashContainer;
    public Transform TutorialAnchor;

    private HeroBase _hero;
    private HeroStats _stats;

    // -------------------------------------------------------------------
    public void OnHeroSelected (HeroBase hero) {
        // Unbinding first stops the previous hero's events from driving this panel.
        RemoveListeners();

        Head.SetToggleState(hero.Stats.Id);
        Head.controlIsEnabled = false;

        _hero = hero;
        _stats = hero.Stats as HeroStats;

        _stats.EntityDamaged += OnHeroDamaged;
        _stats.EntityHealed += OnHeroHealed;
        _stats.EntityDied += OnHeroDied;
        _stats.XpEarned += OnXpEarned;
        _stats.LevelUp += OnLevelUp;

        _hero.Equipper.EquippedWeapon += OnHeroEquippedWeapon;

        UpdateDisplay(false);
    }
    
	// -------------------------------------------------------------------
	private void OnEnable () {
		Messenger.AddListener<Entity, Weapon>("WeaponFired", OnWeaponFired);
	}

	// -------------------------------------------------------------------
	private void OnDisable () {
		Messenger.RemoveListener<Entity, Weapon>("WeaponFired", OnWeaponFired);
	}

	// -------------------------------------------------------------------
	private void OnWeaponFired(Entity entity, Weapon weapon)
	{
		if (entity == _hero)
		{
			UpdateDisplay();	
		}
	}

    // -------------------------------------------------------------------
    private void OnHeroDamaged (Stats stats, float damage, bool crit) {
        UpdateDisplay();
    }

    // -------------------------------------------------------------------
    private void OnHeroHealed(Stats stats, float amount) {
        UpdateDisplay();
    }

    // -------------------------------------------------------------------
    private void OnHeroDied (Stats stats, Entity[] killers, Item weapon) {
        // Ignores deaths reported for stats other than the bound ones.
        if (stats != _stats) {
            return;
        }

        Health.Value = 0;
        this.Weapon.Value = 0;

        // With _hero and _stats now null, UpdateDisplay returns early until the next selection.
        RemoveListeners();
    }

    // -------------------------------------------------------------------
    private void OnHeroEquippedWeapon (Equipper e, Weapon weapon) {
        UpdateDisplay();
    }

    // -------------------------------------------------------------------
    private void OnXpEarned (HeroStats stats, int xp) {
        UpdateDisplay();
    }

    // -------------------------------------------------------------------
    private void OnLevelUp (HeroStats stats, int level) {
        UpdateDisplay();
    }

    // -------------------------------------------------------------------
    private void UpdateDisplay (bool tween = true) {
        if (!_stats || !_hero) {
            return;
        }

        Level.Text = _stats.Level.ToString();
        // Maps progress 0..1 onto 0.01..0.99, so the written cutoff stays between 0.01 and 0.99; a
        // progress of 0.25 gives 0.255 and a cutoff of 0.745.
        float xpPercent = _stats.LevelProgress * 0.98f + 0.01f;
        if (!tween) {
            XPBar.renderer.material.SetFloat("_Cutoff", 1f - xpPercent);
        } else {
            // Stopping by name matches the named start, so the XP animation restarts from the
            // current cutoff.
            StopCoroutine("TweenXp");
            StartCoroutine("TweenXp", 1f - xpPercent);
        }

        float healthPercent = Mathf.Clamp01(_stats.Health / _stats.StartingHealth);
        TweenProgressBar(Health, healthPercent, tween);
        Health.Color = (healthPercent > 0.25f) ? new Color(0.492f, 0.976f, 0.024f) : Color.red;

        Weapon heroWeapon = _hero.Equipper.Weapon;
        if (heroWeapon && heroWeapon.Spec != null) {
            float value = Mathf.Clamp01(heroWeapon.Health / heroWeapon.Spec.Health);
            TweenProgressBar(Weapon, value, tween);
        } 
    }

    // -------------------------------------------------------------------
    private void TweenProgressBar (UIProgressBar bar, float value, bool tween) {
        HOTween.Kill(bar);

        // Equal values need no tween; the kill above has already stopped any older one.
        if (bar.Value == value) {
            return;
        }

        if (!tween) {
            bar.Value = value;
            return;
        }

        // For example, moving from 0.8 to 0.3 takes 0.5 s.
        float time = PROGRESS_TWEEN_MAX_TIME * Mathf.Abs(bar.Value - value);
        HOTween.To(
            bar,
            time,
            new TweenParms()
                .Prop("Value", value)
                .Ease(EaseType.Linear)
            );
    }

    // -------------------------------------------------------------------
    private IEnumerator TweenXp (float value) {
        // Starts from whatever cutoff is shown now, which may be partway through an earlier
        // animation.
        float current = XPBar.renderer.material.GetFloat("_Cutoff");
        if (current == value) {
            yield break;
        }

        float time = PROGRESS_TWEEN_MAX_TIME * Mathf.Abs(current - value);
        TweenVar tween = new TweenVar(current, value, time);

        float timePassed = 0f;
        // Yields before the first step, so the cutoff changes from the next frame onward.
        while (timePassed < time) {
            yield return null;
            timePassed += Time.deltaTime;
            float val = tween.Update(timePassed);
            XPBar.renderer.material.SetFloat("_Cutoff", val);
        }
    }

    // -------------------------------------------------------------------
    private void RemoveListeners () {
        // _hero and _stats are set together in OnHeroSelected, so checking _hero covers both.
        if (_hero) {
            _stats.EntityDamaged -= OnHeroDamaged;
            _stats.EntityHealed -= OnHeroHealed;
            _stats.EntityDied -= OnHeroDied;
            _stats.XpEarned -= OnXpEarned;
            _stats.LevelUp -= OnLevelUp;
            _hero.Equipper.EquippedWeapon -= OnHeroEquippedWeapon;
			_hero = null;
			_stats = null;
        }
    }
}
