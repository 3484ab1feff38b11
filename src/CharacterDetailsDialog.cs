/*
 * Shows a read-only view of the hero whose id is passed to Configure, and returns that same id as
 * the result. The header depends on whether the hero is a player type. Name, description and as
 * many traits as there are label slots are filled in, and a 3D model is instantiated under
 * ModelContainer.
 */
using UnityEngine;
using Extensions;
using System.Collections.Generic;

using ClientSDK.Renrevel;

/// <summary>
/// Dialog showing the details of a character.
/// </summary>
public class CharacterDetailsDialog : BaseView<string, string>
{
    public SpriteText Header;
    public SpriteText Name;
    public SpriteText AboutLabel;
    public SpriteText Description;
    public SpriteText[] Traits;

    public Transform ModelContainer;

    private Hero _selected;

	public override void Configure(string data)
    {
        base.Configure(data);

        // The id must match a cached Hero, since the lookup result is used directly.
        List<Hero> characters = DataCache.Find<Hero>().ToList();
        _selected = characters.Find(delegate(Hero x) {
            return x.Id == _data;
        });
        _result = _selected.Id;
	}

    public override void OnDisplay()
    {
        DisplayCharacter(_selected);
    }

    private void DisplayCharacter(Hero model)
    {
        if (model.Type == Constants.Heroes.PLAYER)
            Header.Text = "Character Details";
        else
            Header.Text = "NM Spotlight";
        
        Name.Text = model.Name;
        AboutLabel.Text = "About " + model.Name;
        Description.Text = model.Description;

        // Fills as many labels as the smaller of trait count and slot count. With 2 traits and 4
        // slots, slots 0-1 are shown and the next loop hides 2-3; traits beyond the last slot are
        // not shown.
        for (int i = 0; i < model.Traits.Length && i < Traits.Length; i++)
        {
            Traits[i].gameObject.SetActive(true);
            Traits[i].Text = model.Traits[i];
        }

        for (int i = model.Traits.Length; i < Traits.Length; i++)
            Traits[i].gameObject.SetActive(false);

        // Removes any model left from an earlier display before the new one is added.
        foreach (Transform child in ModelContainer)
            Destroy(child.gameObject);
        
        GameObject asset = Resources.Load<GameObject>("Prefabs/Character Models/" + model.Prefab);
        GameObject instance = asset.Instantiate(true); 
        instance.transform.parent = ModelContainer;
        instance.transform.localPosition = Vector3.zero;
        // The model is scaled up 100 times and turned 90 degrees about the up axis. Its layer is
        // then set on the whole hierarchy, so every child ends up on the Dialogs layer.
        instance.transform.localScale = Vector3.one * 100f;

        instance.transform.Rotate(Vector2.up, 90f);
        instance.SetLayerRecursively(LayerMask.NameToLayer("Dialogs"));

        SkinnedMeshRenderer[] smrs = instance.GetComponentsInChildren<SkinnedMeshRenderer>();
        // Reading smr.material gives each renderer its own material instance, so the shader change
        // does not alter the shared asset.
        foreach (SkinnedMeshRenderer smr in smrs)
            smr.material.shader = Shader.Find("Unlit/Texture");

        _selected = model;
    }

    public override void WillDestroy()
    {
        SoundManager.PlaySFX("General_Menu_Button_Negative");
    }
}
