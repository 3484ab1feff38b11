/*
 * Contract for something that can be attacked: it exposes a transform and a center point, takes
 * damage from a weapon, a projectile or a trap, reports whether it is alive, and can be marked as
 * targeted.
 */
using UnityEngine;
using Apex.WorldGeometry;

public interface IAttackable
{
	Transform transform { get; }

	Vector3 Center { get; }

	void TakeDamage(Weapon weapon);

	void TakeDamage(Projectile projectile, float damage);

	void TakeDamage(Trap trap, float damage);

	bool IsAlive();

	void SetTargeted(bool targeted);
}
