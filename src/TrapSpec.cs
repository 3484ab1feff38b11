public class TrapSpec : CraftingSpec
{
	/// <summary>
	/// A CraftingSpec plus Damage; no range is enforced here.
	/// </summary>
	public float Damage;
}
