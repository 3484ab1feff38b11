/*
 * Holds a unit's weapon. Equip replaces it and then raises EquippedWeapon with the new weapon.
 */
using UnityEngine;

public class Equipper : MonoBehaviour
{
	public float CombatMaxRange;

	public Weapon Weapon { get; private set; }

	public event Callback<Equipper, Weapon> EquippedWeapon;

	public void Equip(Weapon weapon)
	{
		Weapon = weapon;
		if (EquippedWeapon != null) EquippedWeapon(this, weapon);
	}
}
