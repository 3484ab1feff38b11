using UnityEngine;

/// <summary>
/// A unit or object in the level whose health is the Stats on the same object.
/// </summary>
public class Entity : MonoBehaviour, IAttackable
{
	private static readonly System.Random _roll = new System.Random();

	public Stats Stats { get { return GetComponent<Stats>(); } }

	public Vector3 Center { get { return transform.position; } }

	public void TakeDamage(Weapon weapon)
	{
		Stats.TakeDamage(weapon.Spec.MinDamage + (float)_roll.NextDouble() * (weapon.Spec.MaxDamage - weapon.Spec.MinDamage), false, weapon);
	}

	public void TakeDamage(Projectile projectile, float damage)
	{
		Stats.TakeDamage(damage, false, null);
	}

	public void TakeDamage(Trap trap, float damage)
	{
		Stats.TakeDamage(damage, false, null);
	}

	public bool IsAlive()
	{
		return Stats.Health > 0;
	}

	public void SetTargeted(bool targeted)
	{
	}
}
