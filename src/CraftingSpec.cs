/// <summary>
/// A craftable thing's name, description, UI texture, health and resource cost.
/// </summary>
public class CraftingSpec
{
	public string Name;
	public string Description;
	public string UITexture;
	public float Health;
	public ResourceCost[] Cost;
}
