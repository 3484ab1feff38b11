/*
 * Shows a craftable item's name, description, sprite and main stat. Each resource in its cost is
 * listed as a CraftingResource row, coloured by whether the local player holds enough. The list's
 * end padding and scroll position are set so the cost items sit centred in the view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CraftingDialog : BaseView<CraftingSpec, bool> 
{
    public SpriteText Name;
    public SpriteText Description;
    public SpriteText StatLabel;
    public SpriteRenderer ItemSprite;

    public GameObject TrapTag;
    public GameObject DefenseTag;

    public UIScrollList ResourceList;
    public GameObject CraftingResourcePrefab;

    private EZScreenPlacement _anchor;
	
	public override void Configure(CraftingSpec data)
    {
        base.Configure(data);

        Name.Text = _data.Name;
        Description.Text = _data.Description;

        ItemSprite.sprite = Resources.Load<Sprite>("Textures/Items/" + _data.UITexture);
        ItemSprite.transform.localScale = Vector3.one * 1.42f;

        if (_data is TrapSpec)
        {
            // Traps show damage and every other spec shows health, with the colour concatenated
            // into the text ahead of the number. The tag for the other kind is hidden.
            StatLabel.Text = "Damage: " + Color.green + ((TrapSpec)_data).Damage.ToString();
            DefenseTag.SetActive(false);
        }
        else
        {
            StatLabel.Text = "Health: " + Color.green + _data.Health.ToString();
            TrapTag.SetActive(false);
        }

	}

    /// <summary>
    /// Yields nothing, so the dialog appears and leaves without animation.
    /// </summary>
    public override IEnumerator AnimateIn()
    {
        yield break;
    }

    public override IEnumerator AnimateOut()
    {
        yield break;
    }

    private bool CanCraft()
    {
        // True when the inventory check on the cost passes or the freeResources admin flag is set.
        return Player.LocalPlayer.Inventory.HasResources(_data.Cost) || AdminFlags.IsSet("freeResources");
    }
    
    public override void OnDisplay()
    {
        ResourceList.ClearList(true);
        // End padding starts at half the view width, less the end spacing and half an item (75).
        // For an even count the middle falls between two items, so another half item and half a
        // gap come off. With width 600, spacing 10 and end spacing on, 3 items give 215 and 2
        // items give 135.
        float padding = ResourceList.viewableArea.x * 0.5f;
        padding -= (ResourceList.spacingAtEnds ? ResourceList.itemSpacing : 0f);
        padding -= 75f; // Half of list item's width
        if (_data.Cost.Length % 2 == 0)
            padding -= (75f + ResourceList.itemSpacing * 0.5f);

        ResourceList.extraEndSpacing = padding;
        for (int i = 0; i < _data.Cost.Length; i++)
        {
            int amount = Player.LocalPlayer.Inventory.GetResourceCount(_data.Cost[i].Type);
            // Shown as held/needed, for example 5/3 in green or 1/3 in red.
            Color amountColor = (amount >= _data.Cost[i].Quantity ? Color.green : Color.red);
            string formattedAmount = amountColor + amount.ToString() + "/" + _data.Cost[i].Quantity.ToString();

            IUIListObject row = ResourceList.CreateItem(CraftingResourcePrefab);
            CraftingResource cr = row.gameObject.GetComponent<CraftingResource>();
            cr.Init(_data.Cost[i], formattedAmount); 
        }

        // Scrolls to item floor(n/2), which is index 1 for both 2 and 3 items.
        ResourceList.ScrollToItem(Mathf.FloorToInt(_data.Cost.Length * 0.5f), 0f);
    }

    public override void WillDestroy()
    {
        
    }
}
