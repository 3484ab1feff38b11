/// <summary>
/// An Item that pairs its WeaponSpec with its own current Health.
/// </summary>
public class Weapon : Item
{
	public WeaponSpec Spec;
	public float Health;
}
