/*
 * Holds a unit's attack target and finds the nearest living Entity within a radius whose layer is
 * in the mask. Target gives null when the target is not an Entity.
 */
using System.Linq;
using UnityEngine;

public class Brain : MonoBehaviour
{
	private IAttackable _target;

	public IAttackable TargetAttackable { get { return _target; } }

	public Entity Target { get { return _target as Entity; } }

	public void SetTarget(IAttackable target)
	{
		_target = target;
	}

	public void ClearTarget()
	{
		_target = null;
	}

	public static IAttackable FindNearestAttackable(Vector3 position, float radius, int layerMask, bool flag)
	{
		// When two entities are the same distance away, they keep the order FindObjectsOfType
		// returned them in.
		return FindObjectsOfType<Entity>()
			.Where(e => (layerMask & 1 << e.gameObject.layer) != 0 && e.IsAlive())
			.Where(e => Vector3.Distance(e.Center, position) <= radius)
			.OrderBy(e => Vector3.Distance(e.Center, position))
			.FirstOrDefault();
	}
}
