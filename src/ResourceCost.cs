/// <summary>
/// An amount of one resource type, used for both costs and inventory entries.
/// </summary>
public class ResourceCost
{
	public ResourceType Type;
	public int Quantity;
}
