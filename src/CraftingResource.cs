/*
 * Fills a cost row: the resource type's name is used as the label and as the sprite name under
 * Textures/Items, and the amount text comes from the caller.
 */
using UnityEngine;

public class CraftingResource : UIListItemContainer
{
    public SpriteText Name;
    public SpriteText Amount;
    public SpriteRenderer Icon;

    public void Init(ResourceCost resource, string amount)
    {
        Name.Text = resource.Type.ToString();
        Amount.Text = amount;
        Icon.sprite = Resources.Load<Sprite>("Textures/Items/" + resource.Type.ToString());
    }
}
