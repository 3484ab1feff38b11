/*
 * Builds a vertical list of hero rows in a HUD panel and slides each new row in from the right. It
 * forwards combat and crafting messages to the matching row as alert icons. Heroes announced by
 * the hero manager are queued while the panel is inactive and introduced once it is enabled.
 * Intros run one at a time, guarded by a shared tweening flag, and skip a hero type that already
 * has a row. Rows are matched to heroes by hero type rather than by object. In tutorial mode the
 * panel also starts the enemy and party panel tutorial steps.
 */
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using UnityEngine;

public class PartyPanel : BaseScript {
    public GameObject PartyMemberPrefab;
    public Transform Container;

    /// <summary>
    /// Rows in display order; the count at intro time sets the vertical offset of the next row.
    /// </summary>
    private List<PartyPanelMember> _members;
    /// <summary>
    /// Heroes announced while the panel was inactive, drained by OnEnable.
    /// </summary>
    private List<HeroBase> _waiting;
    /// <summary>
    /// True while an intro is animating; other intros spin in their coroutine until it is cleared.
    /// </summary>
    private bool _tweening;

    public void Awake () {
        _members = new List<PartyPanelMember>();
        _waiting = new List<HeroBase>();
        // Subscribed in Awake rather than OnEnable and never removed, so heroes added while the
        // panel is disabled still get a row once it is enabled.
        HeroManager.Instance.PartyMemberAdded += OnPartyMemberAdded;
    }

    // -------------------------------------------------------------------
    private void OnEnable () {
        // Registered on each enable and removed in OnDisable, so a disabled panel ignores alert
        // messages.
        Messenger.AddListener<Entity>("NewTargetAcquired", OnEntityFoundTarget);
        Messenger.AddListener<Entity>("NewAttackStarted", OnNewAttack);
        Messenger.AddListener<Entity, Item>("StartCrafting", OnStartCrafting);
        Messenger.AddListener<Entity, Item>("EndCrafting", ClearCraftingAlert);
        Messenger.AddListener<Entity>("AttackStopped", ClearAlert);
        // Each queued intro waits on _tweening, so the rows come in one after another.
        foreach (HeroBase hero in _waiting) {
            StartCoroutine(IntroPartyMember(hero));
        }
        // Safe to clear right away because each started coroutine already holds its own hero
        // reference.
        _waiting.Clear();
    }

    // -------------------------------------------------------------------
    private void OnDisable () {
        Messenger.RemoveListener<Entity>("NewTargetAcquired", OnEntityFoundTarget);
        Messenger.RemoveListener<Entity>("NewAttackStarted", OnNewAttack);
        Messenger.RemoveListener<Entity, Item>("StartCrafting", OnStartCrafting);
        Messenger.RemoveListener<Entity, Item>("EndCrafting", ClearCraftingAlert);
        Messenger.RemoveListener<Entity>("AttackStopped", ClearAlert);
    }

    // -------------------------------------------------------------------
    private void OnEntityFoundTarget (Entity entity) {
        // Each message maps to one alert state; crafting end and attack stopped both fall back to
        // NONE.
        SetPartyMemberAlert(entity, PartyMemberAlert.DANGER);
    }

    // -------------------------------------------------------------------
    private void OnNewAttack (Entity entity) {
        SetPartyMemberAlert(entity, PartyMemberAlert.ATTACKING);
    }

    // -------------------------------------------------------------------
    private void OnStartCrafting (Entity entity, Item item) {
        SetPartyMemberAlert(entity, PartyMemberAlert.CRAFTING);
    }

    // -------------------------------------------------------------------
    private void ClearCraftingAlert (Entity entity, Item item) {
        ClearAlert(entity);
    }

    // -------------------------------------------------------------------
    private void ClearAlert (Entity entity) {
        SetPartyMemberAlert(entity, PartyMemberAlert.NONE);
    }

    // -------------------------------------------------------------------
    private void SetPartyMemberAlert (Entity entity, PartyMemberAlert alertType) {
        // Entities without a HeroBase component are ignored.
        HeroBase hero = entity.GetComponent<HeroBase>();
        if (hero) {
            foreach (PartyPanelMember partyMember in _members) {
                if (partyMember.HeroType == hero.HeroType) {
                    partyMember.SetAlert(alertType);
                    // The enemy tutorial step is only checked when the player hero enters DANGER
                    // in tutorial mode.
                    if (GameController.Mode == GameController.GameMode.TUTORIAL &&
                        alertType == PartyMemberAlert.DANGER &&
                        hero.IsPlayer) {
                        CheckForEnemyTutorialStep(hero);
                    }
                }
            }
        }
    }

    // -------------------------------------------------------------------
    private void CheckForEnemyTutorialStep (HeroBase hero) {
        // The step points at the target only when the player's Brain currently targets a
        // ZombienBase.
        if (Tutorial.Instance.ShouldShow("enemy", true)) {
            Brain brain = hero.gameObject.GetComponent<Brain>();
            IAttackable attackable = brain.TargetAttackable;
            if (attackable != null && attackable is ZombienBase) {
                ZombienBase zombie = attackable as ZombienBase;
                // The Unity bool check after the cast also rejects a destroyed zombie object.
                if (zombie) {
                    TutorialStep step = Tutorial.Instance.GetStep("enemy");
                    StartCoroutine(TutorialRig.Instance.DisplayStepForWorldItem(
                        step,
                        zombie.gameObject,
                        false,
                        10f,
                        3f
                        ));
                }
            }
        }
    }

    // -------------------------------------------------------------------
    public void SelectAll () {
        for (int i = 0; i < _members.Count; ++i) {
            _members[i].SetSelected(true);
        }
    }

    // -------------------------------------------------------------------
    public void OnHeroSelected (HeroBase hero) {
        // Matching by type selects the chosen hero's row and deselects every other one.
        for (int i = 0; i < _members.Count; ++i) {
            _members[i].SetSelected(_members[i].HeroType == hero.HeroType);
        }
    }

    // -------------------------------------------------------------------
    private void OnPartyMemberAdded (HeroBase hero) {
        // A coroutine cannot start on an inactive object, so the intro waits for OnEnable.
        if (!gameObject.activeInHierarchy) {
            _waiting.Add(hero);
            return;
        }
        StartCoroutine(IntroPartyMember(hero));
    }

    // -------------------------------------------------------------------
    private IEnumerator IntroPartyMember (HeroBase hero) {
        // Waiting here keeps _members.Count stable while the offset for this row is computed.
        while (_tweening) {
            yield return null;
        }

        // The duplicate check runs after the wait, so a row added by the intro just finished is
        // seen and not added twice.
        for (int i = 0; i < _members.Count; ++i) {
            if (_members[i].HeroType == hero.HeroType) {
                yield break;
            }
        }

        _tweening = true;

        // Phone rows are 115 tall scaled by 1.5, so they sit 172.5 apart and are 405 wide;
        // otherwise rows are 90 apart and 270 wide.
        float height = 90f;
        float scaleFactor = 1f;
        if (Quality.IsPhone) {
            scaleFactor = 1.5f;
            height = 115f;
        }

        float MEMBER_HEIGHT = height * scaleFactor;
        float MEMBER_WIDTH = 270f * scaleFactor;
        GameObject instance = (GameObject)Object.Instantiate(PartyMemberPrefab);
        instance.transform.parent = Container;
        instance.transform.localPosition = Vector3.zero;
        // Row n (zero based) sits at -height * n; for example, the third row on a non-phone sits
        // at -180.
        instance.transform.DeltaLocalY(-MEMBER_HEIGHT * _members.Count);
        instance.transform.localScale = Vector3.one * scaleFactor;
        // The resting position is saved before the row is pushed one width to the right, so the
        // tween slides it back in.
        Vector3 pos = instance.transform.localPosition;
        instance.transform.DeltaLocalX(MEMBER_WIDTH);

        PartyPanelMember member = instance.GetComponent<PartyPanelMember>();
        member.Init(hero);
        // Added before the slide so alerts and selection reach the row while it animates.
        _members.Add(member);

        // A row for the hero that is already selected shows as selected at once.
        if (hero == InputHandler.Instance.SelectedHero) {
            OnHeroSelected(hero);
        }

        Tweener tween = HOTween.To(
            instance.transform,
            0.34f,
            new TweenParms().Prop("localPosition", pos).Ease(EaseType.EaseOutSine)
            );

        // _tweening stays set until the slide finishes, which holds back the next intro.
        yield return StartCoroutine(tween.WaitForCompletion());

        // When the second row lands, the party panel bubble is placed left of the panel at that
        // row's height, a row width plus 30 away.
        if (_members.Count == 2 && Tutorial.Instance.ShouldShow("party_panel", false)) {
            TutorialStep step = Tutorial.Instance.GetStep("party_panel");

            Vector3 worldPos = transform.position;
            worldPos.y = instance.transform.position.y;
            worldPos.x -= (MEMBER_WIDTH + 30f);
            Vector3 screenPos = HUD.Instance.UICamera.WorldToScreenPoint(worldPos);

            StartCoroutine(TutorialRig.Instance.DisplayStepForHudItem(
                step,
                gameObject,
                screenPos,
                TutorialBubble.Alignment.LEFT,
                false
                ));
        }

        // Cleared only on this path; the early exit for duplicates returns before the flag was
        // set.
        _tweening = false;
    }
}
