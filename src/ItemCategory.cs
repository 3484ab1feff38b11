/*
 * Serializable item categories, in which None is zero and so the default.
 */
using System;

[Serializable]
public enum ItemCategory
{
	None,
	Weapon,
	Resource,
	Trap,
	Defense
}
