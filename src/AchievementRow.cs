/*
 * Fills one achievement list row from an AchievementRecord and its AchievementSpec. It sets the
 * name and description, shows a count and fill bar only for incremental goals that are still
 * locked, and checks the box once the goal is unlocked. The icon texture is loaded from Resources
 * using the bare file name from the spec's icon path.
 */
using UnityEngine;

public class AchievementRow : UIListItemContainer
{
    public SpriteText Name;
    public SpriteText Description;
    public SpriteText Completion;
    
    public SimpleSprite Icon;

    public GameObject Checkbox;
    public GameObject Progress;
    public GameObject ProgressBackground;
    public GameObject Background;

    private bool _textureSet;

    public void Load(AchievementRecord record)
    {
        AchievementSpec spec = AchievementSpec.GetSpec(record.Id);

        if (record.Id == Account.Instance.Id)
            Name.Color = Color.green;
        
        Name.Text = spec.Name;
        Description.Text = spec.Description;
        
        // Only incremental specs show a count such as 3/10; for any other spec the Completion
        // label is hidden.
        if (spec.Incremental)
        {
            if (!record.Unlocked)
                Completion.SetColor(Color.white);
            Completion.Text = record.Progress + "/" + spec.Goal;
        }
        else
        {
            Completion.gameObject.SetActive(false);
        }
        
        Checkbox.SetActive(record.Unlocked);

        if (!record.Unlocked && spec.Incremental)
        {

            // The bar's X scale is the fraction done: Progress 3 of Goal 10 gives 0.3. The float
            // cast makes the division fractional.
            Progress.transform.localScale = new Vector3((float)record.Progress / spec.Goal, 1f, 1f);
        }
        else
        {
            Progress.SetActive(false);
            ProgressBackground.SetActive(false);
        }
        
        // Load up the asset.
        string fileName = spec.Icon;
        // Folders and extension are stripped, so "icons/star.png" becomes "star". With no slash,
        // LastIndexOf returns -1 and Substring(0) keeps the whole name; a dot at index 0 is left
        // in place.
        int pos = fileName.LastIndexOf("/");
        fileName = fileName.Substring(pos + 1);

        pos = fileName.LastIndexOf(".");
        if (pos > 0)
            fileName = fileName.Substring(0, pos);
        
        Texture2D texture = Resources.Load<Texture2D>("Textures/Achievements/" + fileName);
        
        // A texture that fails to load is null, and the icon then stays as the prefab set it.
        if (texture)
        {
            Icon.SetTexture(texture);
            Icon.SetPixelDimensions(texture.width, texture.height);
            Icon.SetLowerLeftPixel(0, texture.height - 1);
        }
    }
}
