/*
 * A character browser that pages through either zombien records or non-player hero records.
 * Configure caches both source lists, fills the working pool for the requested kind, and picks the
 * character whose id matches the payload, falling back to the first one. OnDisplay sets the tab
 * toggles and title, builds one pagination dot per pool entry, and shows the selected character.
 * Switching tabs rebuilds the pool and resets the selection to its first entry. Next and Previous
 * wrap around the pool. DisplayCharacter swaps in the 3D model and text, masking any character not
 * yet seen with "?????" and a black ghosted shader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClientSDK.Renrevel;
using UnityEngine;
using Extensions;

public class ZombienInfoDialog : BaseView<ZombienInfoDialog.CharacterInfoData, string>
{
	public enum DialogType
	{
		ZOMBIEN,
		RT
	}

	/// <summary>
	/// Input payload: Id names the character to open on, and Type picks which pool is browsed.
	/// </summary>
	public class CharacterInfoData
	{
		public string Id;
		public DialogType Type;
	}

	public SpriteText Title;
	public SpriteText Name;
	public SpriteText AboutLabel;
    public SpriteText Description;
	public SpriteText[] Traits;
	public Transform PaginationContainer;
	public GameObject PaginationDotPrefab;
	public Transform ModelContainer;
	public UIStateToggleBtn MelleRoButton;
	public UIStateToggleBtn ZombiensButton;

    /// <summary>
    /// Cached source lists; _pool holds only the current tab's characters, and _selected is the one
    /// being shown.
    /// </summary>
    private List<Zombien> _zombienPool;
    private List<Hero> _heroPool;
    private List<CharacterModel> _pool;
    private CharacterModel _selected;

	#region Overrides

	public override void Configure(CharacterInfoData data)
	{
		base.Configure(data);

        _zombienPool = DataCache.Find<Zombien>().ToList();
        _heroPool = DataCache.Find<Hero>().ToList();
        // The player's own hero is filtered out, so only the other heroes appear in this tab.
        _heroPool = _heroPool.Where(x => x.Type != Constants.Heroes.PLAYER).ToList();

        _pool = new List<CharacterModel>();

        PopulatePool(_data.Type);
        _selected = _pool.Find(x => x.Id == _data.Id);
        // An unmatched or null Id falls back to the first entry, which requires the pool to be
        // non-empty.
        if (_selected == null)
        {
            _selected = _pool[0];
        }
		_result = _selected.Id;
    }

	private void SelectMelleRo()
	{
		ZombiensButton.SetToggleState("Deselected");
		MelleRoButton.SetToggleState("Selected");
		PopulatePool(DialogType.RT);
		// The selection is reset before SetPagination runs, so the fill lands on the first dot
		// instead of the previous tab's character.
		_selected = _pool[0];
		SetPagination();
		DisplayCharacter(_selected);

		MelleRoButton.controlIsEnabled = false;
		ZombiensButton.controlIsEnabled = true;
		
		Title.Text = "MelleRo Staff";

        SoundManager.PlaySFX("General_Option_Toggle");
    }
	
	private void SelectZombiens()
	{
		ZombiensButton.SetToggleState("Selected");
		MelleRoButton.SetToggleState("Deselected");
		PopulatePool(DialogType.ZOMBIEN);
		_selected = _pool[0];
		SetPagination();
		DisplayCharacter(_selected);
		
		ZombiensButton.controlIsEnabled = false;
		MelleRoButton.controlIsEnabled = true;
		
		Title.Text = "Zombien Log";

        SoundManager.PlaySFX("General_Option_Toggle");
    }
	
	private void PopulatePool(DialogType type)
	{
		// Builds a fresh list on each call, so the pool never mixes the two kinds of character.
		_pool = new List<CharacterModel>();
        if (type == DialogType.ZOMBIEN)
		{
			foreach (var zombien in _zombienPool)
			{
                _pool.Add(zombien);
			}
		}
		else
		{
			foreach (var hero in _heroPool)
			{
                _pool.Add(hero);
			}
		}
	}
    public override void OnDisplay()
	{
		// Relies on Configure having already filled _pool and _selected.
		SetPagination();
		if (_data.Type == DialogType.RT)
		{
			ZombiensButton.SetToggleState("Deselected");
			MelleRoButton.SetToggleState("Selected");
			MelleRoButton.controlIsEnabled = false;
			ZombiensButton.controlIsEnabled = true;
			Title.Text = "MelleRo Staff";
		}
		else
		{
			ZombiensButton.SetToggleState("Selected");
			MelleRoButton.SetToggleState("Deselected");
			ZombiensButton.controlIsEnabled = false;
			MelleRoButton.controlIsEnabled = true;
			Title.Text = "Zombien Log";
		}
        DisplayCharacter(_selected);
    }

	private void SetPagination()
	{
		// Old dots are destroyed before the new ones are built; Unity defers Destroy until the end
		// of the frame.
		foreach(Transform child in PaginationContainer)
		{
			Destroy(child.gameObject);
		}
		const float spacing = 35;
		// Offsets are meant to centre the row; for a pool of 4, initialSpacing is 70, so the dots
		// sit at x = -70, -35, 0 and 35.
		float initialSpacing = spacing * _pool.Count * 0.5f;
		
		for (var i = 0; i < _pool.Count; i++)
		{
			CharacterModel character = _pool[i];
            
			GameObject go = PaginationDotPrefab.Instantiate();
			go.transform.parent = PaginationContainer;
			go.transform.localPosition = Vector3.zero;
			float newX = spacing * i - initialSpacing;
			CSTransform.DeltaLocalX(go.transform, newX);
			
			PaginationDot pagination = go.gameObject.GetComponent<PaginationDot>();
			pagination.Index = i;
            // Only the dot whose character id matches the selection is filled.
            pagination.Fill.SetActive(_selected != null && _selected.Id == character.Id);
        }
	}

	private void DisplayCharacter(CharacterModel model)
	{
        var unlocked = Account.Instance.PrivateData.HasSeenCharacter(model.Id) || AdminFlags.IsSet("unlockHeroes");
        Name.Text = unlocked ? model.Name : "?????";
        AboutLabel.Text = unlocked ? "About " + model.Name : "?????";
        Description.Text = unlocked ? model.Description : "?????";

        // Bounded by both lengths; traits beyond the available labels are not shown.
        for (int i = 0; i < model.Traits.Length && i < Traits.Length; i++)
        {
            Traits[i].gameObject.SetActive(true);
            Traits[i].Text = unlocked ? model.Traits[i] : "?????";
        }
        // Hides leftover labels when the model has fewer traits than there are labels; the loop
        // does not run otherwise.
        for (int i = model.Traits.Length; i < Traits.Length; i++)
        {
            Traits[i].gameObject.SetActive(false);
        }
        foreach (Transform child in ModelContainer)
        {
            Destroy(child.gameObject);
        }
        // The folder is chosen by the model's runtime type, and Prefab is appended as the resource
        // name.
        string path = model is Zombien ? "Prefabs/Zombien Models/" : "Prefabs/Character Models/";
		GameObject prefab = Resources.Load<GameObject>(path + model.Prefab);

		GameObject go = prefab.Instantiate();
		go.transform.parent = ModelContainer;
		go.transform.localPosition = Vector3.zero;
		// The model is scaled up 100 times, turned 90 degrees about the up axis, and moved with
		// all its children onto the "Dialogs" layer.
		go.transform.localScale = Vector3.one * 100f;
		go.transform.Rotate(Vector2.up, 90f);
		go.SetLayerRecursively(LayerMask.NameToLayer("Dialogs"));
		
		var renderers = go.GetComponentsInChildren<Renderer>();
		foreach (var renderer in renderers)
		{
			Shader shader = unlocked ? Shader.Find("Unlit/Texture") : Shader.Find("FentaRio/Ghosted");
			// Reading renderer.materials gives per-renderer material instances in Unity, so shader
			// and colour changes do not alter the shared assets.
			foreach (var material in renderer.materials)
			{
				material.shader = shader;
				if (!unlocked)
				{
					material.SetColor("_Color", Color.black);
				}
			}
		}

		// Keeping _selected in step here is what lets Next and Previous find the current index.
		_selected = model;
    }
	#endregion
	#region Navigation
	private void Next()
	{
		// IndexOf returns -1 for a missing selection, which the clamp turns into 0; in a pool of
		// 5, index 4 wraps to 0.
		int index = Mathf.Clamp(_pool.IndexOf(_selected), 0, _pool.Count);
		index = index >= _pool.Count - 1 ? 0 : index + 1;
		DisplayCharacter(_pool[index]);
		SetIndex(index);
		SoundManager.PlaySFX("General_Menu_Button_Positive");
	}

	private void Previous()
	{
		int index = Mathf.Clamp(_pool.IndexOf(_selected), 0, _pool.Count);
		// Stepping back from index 0 wraps to the last entry; in a pool of 5 that is index 4.
		index = index <= 0 ? _pool.Count - 1 : index - 1;
		DisplayCharacter(_pool[index]);
		SetIndex(index);
		SoundManager.PlaySFX("General_Menu_Button_Positive");
	}

	#endregion

	/// <summary>
	/// Matches dots by their stored Index rather than by child order, and skips children without a
	/// PaginationDot.
	/// </summary>
	private void SetIndex(int index)
	{
		foreach(Transform child in PaginationContainer)
		{
			PaginationDot pagination = child.gameObject.GetComponent<PaginationDot>();
			if (pagination)
			{
				pagination.Fill.SetActive(pagination.Index == index);
			}
		}
	}

	public override void WillDestroy()
    {
		SoundManager.PlaySFX("General_Menu_Button_Negative");
	}
}
