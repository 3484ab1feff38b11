/// <summary>
/// Weapon handedness, in which None is zero and Both follows Right and Left.
/// </summary>
public enum WeaponHandedness
{
	None,
	Right,
	Left,
	Both
}
