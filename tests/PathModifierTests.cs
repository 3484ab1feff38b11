/*
 * Tests for the path modifiers, which cut a unit's vector path and may set its Brain target. Put
 * places an entity with Stats health on a layer, Line builds a straight path along x, and Xs reads
 * the path back. Corridor builds the A* nodes with one blocked node and a zombie that carries a
 * Brain and a DefenseModifier.
 */
using System.Collections.Generic;
using System.Linq;
using Pathfinding;
using UnityEngine;
using Xunit;

public class PathModifierTests
{
	static T Put<T>(float x, string layer = "Default", float health = 10) where T : Entity
	{
		var go = new GameObject(typeof(T).Name);
		go.transform.position = new Vector3(x, 0, 0);
		go.layer = LayerMask.NameToLayer(layer);
		// Stats goes on before the entity component, so the entity finds its health when it is
		// added.
		go.AddComponent<Stats>().StartingHealth = health;
		return go.AddComponent<T>();
	}

	static Path Line(params float[] xs)
	{
		return new Path { vectorPath = xs.Select(x => new Vector3(x, 0, 0)).ToList() };
	}

	static List<float> Xs(Path p)
	{
		return p.vectorPath.Select(v => v.x).ToList();
	}

	// A corridor of nodes along x, the one at x = 6 blocked by a defense (tag 2), and a zombie unit.
	static DefenseModifier Corridor()
	{
		var astar = new GameObject("A*").AddComponent<AstarPath>();
		// Ten nodes at x = 0..9; only the node at x = 6 gets tag 2.
		for (int x = 0; x < 10; x++) astar.nodes.Add(new GraphNode { position = new Vector3(x, 0, 0), Tag = x == 6 ? 2u : 0u });
		var zombie = Put<ZombienBase>(0);
		zombie.gameObject.AddComponent<Brain>();
		return zombie.gameObject.AddComponent<DefenseModifier>();
	}

	[Fact]
	public void DefenseModifierStopsBeforeTheBlockedNodeAndTargetsTheNearestLivingDefense()
	{
		Engine.Reset();
		var modifier = Corridor();
		modifier.AttackDefenses = true;
		// A living defense beside the blocked node, which becomes the target.
		var barricade = Put<PlaceableItem>(6.5f, "Collision_Defense");
		var broken = Put<PlaceableItem>(4, "Collision_Defense");
		// On the Default layer, so it is not a defense and is never chosen.
		Put<PlaceableItem>(3.5f);
		Put<PlaceableItem>(8.5f, "Collision_Defense");
		Engine.Step(0.1f);
		int deaths = 0;
		broken.Stats.EntityDied += (s, killers, weapon) => deaths++;
		broken.TakeDamage(new Trap(), 6);
		// Health 10 minus 6 leaves 4; the second hit takes it below zero, so EntityDied fires
		// once.
		broken.TakeDamage(new Projectile(), 6);

		var path = Line(0, 1, 2, 3, 4, 5, 6, 7, 8, 9);
		modifier.Apply(path, ModifierData.VectorPath);
		var brain = modifier.GetComponent<Brain>();
		// The full path is cut to end at x = 3, and the target is the barricade. Neither the dead
		// defense at 4 nor the farther one at 8.5 is picked.
		Assert.Equal(new float[] { 0, 1, 2, 3 }, Xs(path));
		Assert.Equal(1, deaths);
		Assert.Same(barricade, brain.TargetAttackable);
		Assert.Same(barricade, brain.Target);

		brain.ClearTarget();
		var blockedAhead = Line(5, 6, 7);
		modifier.Apply(blockedAhead, ModifierData.VectorPath);
		// A path that reaches the blocked node as its second point keeps only its first point.
		Assert.Equal(new float[] { 5 }, Xs(blockedAhead));
		Assert.Same(barricade, brain.TargetAttackable);

		modifier.AttackDefenses = false;
		modifier.Apply(Line(2, 4, 6, 8), ModifierData.VectorPath);
		// With AttackDefenses off, no defense becomes the target.
		Assert.Null(brain.TargetAttackable);
	}

	[Fact]
	public void WeaponRangeModifierStopsTheUnitWithinNineTenthsOfItsRange()
	{
		Engine.Reset();
		var hero = new GameObject("Hero");
		var brain = hero.AddComponent<Brain>();
		hero.AddComponent<Equipper>().CombatMaxRange = 10;
		var modifier = hero.AddComponent<WeaponRangeModifier>();
		brain.SetTarget(Put<ZombienBase>(20));
		Engine.Step(0.1f);

		var path = Line(0, 5, 10, 15, 20);
		modifier.Apply(path, ModifierData.VectorPath);
		// The stop distance is 0.9 × 10 = 9 from the target at 20. Points 15 and 20 are dropped
		// and the path ends at x = 11.
		Assert.Equal(new float[] { 0, 5, 10, 11 }, Xs(path));

		path = Line(12, 16, 20);
		modifier.Apply(path, ModifierData.VectorPath);
		// The start at 12 is already 8 from the target, inside 9, so no points remain.
		Assert.Empty(path.vectorPath);
	}

	[Fact]
	public void PathsWithoutABlockOrTargetOrThatCannotBeModifiedAreLeftAsTheyAre()
	{
		Engine.Reset();
		var modifier = Corridor();
		var ranger = modifier.gameObject.AddComponent<WeaponRangeModifier>();
		var brain = modifier.GetComponent<Brain>();
		var fence = Put<PlaceableItem>(3, "Collision_Defense");
		Engine.Step(0.1f);
		brain.SetTarget(fence);

		var broken = Line(5, 6);
		broken.error = true;
		// Left unchanged: a path that never reaches the blocked node, a single point, and a path
		// flagged with error.
		var paths = new[] { Line(0, 1, 2, 3, 4, 5), Line(6), broken };
		foreach (var p in paths) modifier.Apply(p, ModifierData.VectorPath);
		// A disabled modifier leaves even a blocked path unchanged.
		modifier.enabled = false;
		var unmodified = Line(5, 6, 7);
		modifier.Apply(unmodified, ModifierData.VectorPath);
		Assert.Equal(new[] { "0,1,2,3,4,5", "6", "5,6", "5,6,7" }, paths.Append(unmodified).Select(p => string.Join(",", Xs(p))));
		// The target set by hand survives all of these calls.
		Assert.Same(fence, brain.TargetAttackable);

		brain.ClearTarget();
		var free = Line(0, 10, 20);
		// With no target, the range modifier leaves the path as it is.
		ranger.Apply(free, ModifierData.VectorPath);
		Assert.Equal(new float[] { 0, 10, 20 }, Xs(free));
	}
}
