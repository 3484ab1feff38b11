/*
 * Lets an implementer expose the Unity GameObject it belongs to through a read-only property.
 */
using Apex;

namespace Apex
{
	public interface IGameObjectComponent
	{
		UnityEngine.GameObject gameObject { get; }
	}
}
