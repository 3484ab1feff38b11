/*
 * One party panel row: it shows a hero's head, name, health and weapon condition bars, a selection
 * frame, a death marker and an alert icon. It also turns taps and long presses into hero selection
 * or a details dialog. Init must be called once after the row is created. It binds the row to one
 * hero through that hero's stat and equipper events, and those events and weapon fired messages
 * redraw the bars through UpdateDisplay. A change of alert punches the icon's scale with a tween
 * that is killed and reset on each change. Death zeroes the bars, shows the dead marker and keeps
 * the row from being selected.
 */
using System;
using Holoville.HOTween;
using UnityEngine;

public class PartyPanelMember : BaseScript {
    public UIStateToggleBtn Head;
    public SpriteText Name;
    public UIProgressBar Health;
    public UIProgressBar Weapon;
    public GameObject Selected;
    public UIStateToggleBtn Alert;
    public UIButton Button;
    public GameObject Dead;

    public Constants.Heroes HeroType { get; private set; }

    /// <summary>
    /// The icon's base scale, used to undo punch tweens.
    /// </summary>
    private Vector3 _alertScale;
    private HeroBase _hero;
    /// <summary>
    /// Total drag movement since the last press; past 10 units it cancels a pending long press.
    /// </summary>
    private float _dragDist;
    /// <summary>
    /// Time of the last accepted tap; MinValue keeps the first tap from counting as a double tap.
    /// </summary>
    private DateTime _lastTap = DateTime.MinValue;

    // -------------------------------------------------------------------
    public void Init (HeroBase hero) {
        Selected.SetActive(false);
        // Captured before any punch tween can have scaled the icon.
        _alertScale = Alert.transform.localScale;
        Alert.gameObject.SetActive(false);
        Dead.SetActive(false);

        _hero = hero;
        HeroType = _hero.HeroType;
        Head.SetToggleState(hero.Stats.Id);
        Head.controlIsEnabled = false;

        if (hero.IsPlayer) {
            Name.SetColor(Color.green);
        }

        Name.Text = hero.Stats.Name;
        HeroStats stats = hero.Stats as HeroStats;
        
        // The hero's Stats must be a HeroStats, since the result of the as-cast is used with no
        // null check.
        stats.EntityDamaged += OnHeroDamaged;
        stats.EntityHealed += OnHeroHealed;
        stats.EntityDied += OnHeroDied;
        stats.LevelUp += OnLevelUp;
        
        _hero.Equipper.EquippedWeapon += OnHeroEquippedWeapon;

        Alert.controlIsEnabled = false;
        Alert.gameObject.SetActive(false);

        Button.SetInputDelegate(OnInput);

        UpdateDisplay();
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
		// WeaponFired is broadcast for any entity; only this row's hero triggers a redraw.
		if (entity == _hero)
		{
			UpdateDisplay();	
		}
	}

   	// -------------------------------------------------------------------
    public void SetAlert (PartyMemberAlert alertType) {
        if (alertType != PartyMemberAlert.NONE) {
            Alert.gameObject.SetActive(true);
            string state = alertType.ToString();
            // A repeat of the current state does nothing, so a stream of identical alerts does not
            // restart the punch.
            if (Alert.StateName != state) {
                // Killing and resetting first keeps an interrupted punch from leaving the icon
                // enlarged before the next punch starts.
                HOTween.Kill(Alert.transform);
                Alert.transform.localScale = _alertScale;
                Alert.SetToggleState(state);
                PunchScale(Alert.transform, 1.2f);
            }
        } else {
            HOTween.Kill(Alert.transform);
            Alert.transform.localScale = _alertScale;
            Alert.gameObject.SetActive(false);
        }
    }

    // -------------------------------------------------------------------
    private void PunchScale (Transform t, float amount) {
        if (!t) {
            return;
        }

        // The icon grows to 1.2 times its base scale over 0.25 s and yoyos back, independent of
        // timescale; on completion it snaps to the base scale.
        HOTween.To(
            t, 0.25f,
            new TweenParms()
                .Prop("localScale", _alertScale * amount)
                .Loops(2, LoopType.Yoyo)
                .UpdateType(UpdateType.TimeScaleIndependentUpdate)
                .OnComplete(ResetAlertScale)
                );
    }

    // -------------------------------------------------------------------
    private void ResetAlertScale () {
        Alert.transform.localScale = _alertScale;
    }

    public void SetSelected(bool selected)
    {
		// A dead row never shows the selection frame, even through SelectAll.
		if (Dead.activeSelf)
		{
			selected = false;
		}
		
        Selected.SetActive(selected);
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
    private void OnLevelUp (HeroStats stats, int level) {
        UpdateDisplay();
    }

    // -------------------------------------------------------------------
    private void OnHeroDied (Stats stats, Entity[] killers, Item weapon) {
        // Set directly rather than tweened; the row then stays marked dead with a red name.
        Health.Value = 0;
        this.Weapon.Value = 0;

		Dead.SetActive(true);
		Name.SetColor(Color.red);
    }

    // -------------------------------------------------------------------
    private void OnHeroEquippedWeapon(Equipper e, Weapon weapon) {
        UpdateDisplay();
    }

    // -------------------------------------------------------------------
    private void UpdateDisplay () {
        if (_hero) {
            // Killing the running tween lets the new target take over. For example, 30 of 120
            // health gives 0.25, which is not above 0.25, so the bar turns red.
            HOTween.Kill(Health);
            float healthPercent = Mathf.Clamp01(_hero.Stats.Health / _hero.Stats.StartingHealth);
            HOTween.To(Health, 0.25f, new TweenParms().Prop("Value", healthPercent));
            Health.Color = (healthPercent > 0.25f) ? new Color(0.492f, 0.976f, 0.024f) : Color.red;
            
			Weapon heroWeapon = _hero.Equipper.Weapon;
			// Without a weapon that has a spec, the weapon bar keeps its last value.
			if (heroWeapon && heroWeapon.Spec != null) {
				HOTween.Kill(Weapon);
				HOTween.To(Weapon, 0.25f, new TweenParms().Prop("Value", Mathf.Clamp01(heroWeapon.Health / heroWeapon.Spec.Health)));
			} 
        } else {
            Health.Value = 0;
            Weapon.Value = 0;
        }
    }

    // -------------------------------------------------------------------
    private void OnInput (ref POINTER_INFO ptr) {
        // Any event other than a short drag cancels a pending long press, including the release
        // that produces TAP.
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.NO_CHANGE) {
            if (ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG) {
                _dragDist += ptr.inputDelta.magnitude;
                if (_dragDist > 10f) {
                    CancelInvoke("OnLongPress");
                }
            } else {
                // Something else is happening, so cancel any possibilities
                // of this being a long press
                CancelInvoke("OnLongPress");
            }
        }

        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            if (_hero && _hero.IsAlive()) {
                // Two taps within 500 ms count as a double tap; taps on a dead hero are ignored
                // and do not move _lastTap.
                bool doubleClicked = (DateTime.Now - _lastTap).TotalMilliseconds < 500;
                InputHandler.Instance.SelectHero(_hero.HeroType, doubleClicked);
                _lastTap = DateTime.Now;
            }
        } else if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS) {
            if (DialogManager.Instance.CurrentView == null) {
                // The long press fires 0.51 s after the press unless cancelled, and only when no
                // dialog is open.
                Invoke("OnLongPress", 0.51f);
            }
            _dragDist = 0f;
        }
    }

    // -------------------------------------------------------------------
    private void OnLongPress () {
        // Opens the character details dialog keyed by the hero's stats id.
        DialogManager.Instance.Display<string, string>(
            DialogManagerViews.CHARACTER_DETAILS_DIALOG,
            _hero.Stats.Id
            );
    }
}
