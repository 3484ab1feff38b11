/*
 * Lets the player browse heroes, split into male and female pools, and pick one, with pagination
 * dots marking the position in the current pool. Configure builds both pools and picks the
 * starting hero and gender. OnDisplay then calls SetGender to lay out the dots and
 * DisplayCharacter to show the hero. The gender buttons and Next/Previous reuse those two methods
 * plus SetIndex, while _selected tracks the hero on screen and Select copies its id into _result
 * before closing. Heroes with a promo code stay locked, drawn as a black silhouette, until a
 * matching code is entered.
 */
using UnityEngine;
using Extensions;
using System.Collections.Generic;
using System.Linq;
using ClientSDK.Renrevel;

/// <summary>
/// Dialog for selecting a new character.
/// </summary>
public class CharacterSelectionDialog : BaseView<string, string>
{
    public SpriteText Name;

    public SpriteText AboutLabel;
    public SpriteText Description;
    public SpriteText[] Traits;
    public GameObject MaleActive;
    public GameObject FemaleActive;
    public Transform PaginationContainer;
    public GameObject PaginationDotPrefab;
    public Transform ModelContainer;

    public GameObject SelectButton;
    public GameObject PromoContainer;
    public UITextField PromoEntry;
    public SpriteText PromoHeader;
    public GameObject CloseButton;

    private Constants.Gender _gender;
    private List<Hero> _females;
    private List<Hero> _males;
    private List<Hero> _pool;
    
    private Hero _selected;

	public override void Configure(string data)
    {
        base.Configure(data);

        if(string.IsNullOrEmpty(Account.Instance.PublicData.HeroId))
            CloseButton.SetActive(false);

        List<Hero> characters = DataCache.Find<Hero>().ToList();
        // A hero is listed when it is a player type, when this account has seen it, or when the
        // unlockHeroes admin flag is set.
        _males = characters.Where(x => x.Gender == Constants.Gender.MALE && (x.Type == Constants.Heroes.PLAYER || Account.Instance.PrivateData.HasSeenCharacter(x.Id) || AdminFlags.IsSet("unlockHeroes"))).ToList();
        _females = characters.Where(x => x.Gender == Constants.Gender.FEMALE && (x.Type == Constants.Heroes.PLAYER || Account.Instance.PrivateData.HasSeenCharacter(x.Id) || AdminFlags.IsSet("unlockHeroes"))).ToList();

        // The passed id is looked up in the male pool, then in the female pool. If neither holds
        // it, the first male is used, so the male pool must not be empty.
        _selected = _males.Find(delegate (Hero x) {
            return x.Id == _data;
        });

        if (_selected == null)
        {
            _selected = _females.Find(delegate (Hero x) {
                return x.Id == _data;
            });

            if (_selected != null)
            {
                _gender = Constants.Gender.FEMALE;
            }
            else
            {
                _selected = _males[0];
                _gender = Constants.Gender.MALE;
            }
        }
        else
        {
            _gender = Constants.Gender.MALE;   
        }

        PromoEntry.SetCommitDelegate(OnPromoEntered);

        // _result starts as the initial hero's id; within this class only Select changes it
        // afterwards.
        _result = _selected.Id;
    }

    public override void OnDisplay()
    {
        SetGender(_gender);
        DisplayCharacter(_selected);
    }

    /// <summary>
    /// Sets the current gender to pool from.
    /// </summary>
    /// <param name="gender">Gender.</param>
    private void SetGender(Constants.Gender gender)
    {
        // Destroy existing;
        foreach (Transform child in PaginationContainer)
            Destroy(child.gameObject);

        _pool = (gender == Constants.Gender.MALE) ? _males : _females;

        // Dots are placed 35 apart at 35*i minus half the total span. For 3 heroes the total is
        // 105 and the offset 52.5, giving -52.5, -17.5 and 17.5.
        float sep = 35f;
        float totalDist = sep * _pool.Count;
        float offset = totalDist * 0.5f;

        for (int i = 0; i < _pool.Count; i++)
        {
            var hero = _pool[i];
            var dot = PaginationDotPrefab.Instantiate(true);
            dot.transform.parent = PaginationContainer;
            dot.transform.localPosition = Vector3.zero;
            float delta = sep * i - offset;
            dot.transform.DeltaLocalX(delta);

            PaginationDot paginationDot = dot.gameObject.GetComponent<PaginationDot>();
            paginationDot.Index = i;
            // The dot of the hero currently shown starts filled.
            paginationDot.Fill.SetActive(_selected != null && _selected.Id == hero.Id);
        }
            
        // Toggle active stuff for gender.
        MaleActive.SetActive(gender != Constants.Gender.FEMALE);
        FemaleActive.SetActive(gender != Constants.Gender.MALE);
        _gender = gender;
    }

    private void DisplayCharacter(Hero model)
    {
        // A hero counts as unlocked when it has no promo code or the account already holds that
        // promo.
        bool unlocked = string.IsNullOrEmpty(model.PromoCode) || Account.Instance.PrivateData.HasPromo(model.PromoCode);
        PromoContainer.SetActive(!unlocked);

        Name.Text = model.Name;

        if (unlocked)
        {
            AboutLabel.Text = "About " + model.Name;

            Description.Text = model.Description;
        }
        else
        {
            PromoHeader.Text = "Promo Code Needed!";
            AboutLabel.Text = "NM Sponsor Exclusive";
            Description.Text = "Unlock this character by entering the Sponsor Promotional Code sent to you by Northwind Media!";
        }

        for (int i = 0; i < model.Traits.Length && i < Traits.Length; i++)
        {
            Traits[i].gameObject.SetActive(true);
            Traits[i].Text = model.Traits[i];
        }

        for (int i = model.Traits.Length; i < Traits.Length; i++)
            Traits[i].gameObject.SetActive(false);

        foreach (Transform child in ModelContainer)
            Destroy(child.gameObject);
        
        GameObject asset = Resources.Load<GameObject>("Prefabs/Character Models/" + model.Prefab);
        GameObject instance = asset.Instantiate(true); 
        instance.transform.parent = ModelContainer;
        instance.transform.localPosition = Vector3.zero;
        instance.transform.localScale = Vector3.one * 100f;

        instance.transform.Rotate(Vector2.up, 90f);
        instance.SetLayerRecursively(LayerMask.NameToLayer("Dialogs"));

        SkinnedMeshRenderer[] smrs = instance.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (SkinnedMeshRenderer smr in smrs)
        {
            // Locked heroes use the ghosted shader tinted black, drawing a silhouette, and the
            // select button below is hidden for them.
            if (unlocked)
            {
                smr.material.shader = Shader.Find("Unlit/Texture");
            }
            else
            {
                smr.material.shader = Shader.Find("FentaRio/Ghosted");
                smr.material.SetColor("_Color", Color.black);
            }
        }

        SelectButton.SetActive(unlocked);
        _selected = model;
    }

    private void OnPromoEntered(IKeyFocusable field)
    {
        // Heroes without a promo code are already unlocked, so any entered text is ignored.
        if (string.IsNullOrEmpty(_selected.PromoCode))
            return;

        // A valid code grants the promo and redisplays the hero. It now counts as unlocked, so the
        // promo box is hidden and the select button shown. An invalid code only changes the
        // header.
        if (PromoCodes.IsCodeForId(_selected.PromoCode, field.Content))
        {
            // Unlock key character;
            Account.Instance.PrivateData.GrantPromo(_selected.PromoCode);

            // Redisplay
            DisplayCharacter(_selected);
        }
        else
        {
            PromoHeader.Text = "Invalid Code. Try again.";
        }
    }

    private void OnMalePressed()
    {
        // Switching gender rebuilds the dots for the new pool and jumps to its first hero, so that
        // pool must not be empty. Pressing the current gender does nothing.
        if (_gender != Constants.Gender.MALE)
        {
            SetGender(Constants.Gender.MALE);
            DisplayCharacter(_pool[0]);
            SetIndex(0);
        }
    }

    private void OnFemalePressed()
    {
        if (_gender != Constants.Gender.FEMALE)
        {
            SetGender(Constants.Gender.FEMALE);
            DisplayCharacter(_pool[0]);
            SetIndex(0);
        }
    }

    private void Next()
    {
        // IndexOf gives -1 when the shown hero is not in the pool, and the clamp turns that into
        // 0. The last index wraps to 0: in a pool of 4, index 3 goes to 0.
        int index = Mathf.Clamp(_pool.IndexOf(_selected), 0, _pool.Count);
        index = (index >= _pool.Count - 1) ? 0 : index + 1;
        DisplayCharacter(_pool[index]);
        SetIndex(index);

        SoundManager.PlaySFX("General_Menu_Button_Positive");
    }

    private void Previous()
    {
        int index = Mathf.Clamp(_pool.IndexOf(_selected), 0, _pool.Count);
        // Index 0, or a clamped -1, wraps to the end: in a pool of 4, 0 goes to 3.
        index = (index <= 0) ? _pool.Count - 1 : index - 1;
        DisplayCharacter(_pool[index]);
        SetIndex(index);

        SoundManager.PlaySFX("General_Menu_Button_Positive");
    }

    private void SetIndex(int index)
    {
        // Only the dot whose stored Index matches is filled; children without a PaginationDot are
        // skipped.
        foreach (Transform child in PaginationContainer)
        {
            PaginationDot dot = child.gameObject.GetComponent<PaginationDot>();
            if (dot)
                dot.Fill.SetActive(dot.Index == index);
        }
    }

    private void Select()
    {
        _result = _selected.Id;

        SoundManager.PlaySFX("General_Menu_Button_Positive");
        Close();
    }

    public override void WillDestroy()
    {
        SoundManager.PlaySFX("General_Menu_Button_Negative");
    }
}
