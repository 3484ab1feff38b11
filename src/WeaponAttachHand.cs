/// <summary>
/// Weapon attach hand, in which None is zero and so the default.
/// </summary>
public enum WeaponAttachHand
{
	None,
	Right,
	Left
}
