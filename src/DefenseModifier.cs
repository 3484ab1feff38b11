/*
 * Shortens a computed path so it stops NodesToStepBack points before the first point whose nearest
 * graph node has tag 2. If anything was cut, it either targets an attackable near the new end
 * point or clears the Brain's target. Start must run before Apply, because Apply uses the Brain
 * cached there.
 */
using UnityEngine;
using System;
using Pathfinding;


[Serializable]
public class DefenseModifier : MonoModifier
{
    public bool AttackDefenses = false;
    
    public int NodesToStepBack = 2;
    private Brain _brain;
    public void Start ()
    {
        _brain = GetComponent<Brain>();
    }

	public override void Apply (Path p, ModifierData source) {
		if (!enabled || p.error || p.vectorPath == null || p.vectorPath.Count < 2) return;
        int cutIndex = p.vectorPath.Count;
        //If any referenced nodes are blocked, remove them
        for (int i =0; i < p.vectorPath.Count; i++)
        {
            Vector3 point = p.vectorPath[i];
            
            var node = AstarPath.active.GetNearest(point);
            if (node.node.Tag == 2)
            {
                // For example, a tagged point at index 5 with NodesToStepBack 2 gives cutIndex 3,
                // which keeps points 0 to 2.
                cutIndex = i - NodesToStepBack;
                break;
            }
        }
        
        // Keeps the start point when stepping back goes below 1, so the path is never emptied.
        cutIndex = Mathf.Clamp(cutIndex, 1, p.vectorPath.Count);
        
        // This is zero when no tagged point was found, so the path and the target are left
        // untouched.
        int removedCount = p.vectorPath.Count - cutIndex;

        p.vectorPath.RemoveRange(cutIndex, removedCount);

        if (removedCount > 0)
        {
            if (AttackDefenses)
            {
                var attackable = Brain.FindNearestAttackable(p.vectorPath[p.vectorPath.Count-1], 5, LayerMask.GetMask("Collision_Defense"), false);
                _brain.SetTarget(attackable);
            }
            else
                _brain.ClearTarget();
        }
	}

    /** Input to this modifier */
    public override ModifierData input { get { return ModifierData.VectorPath; } }

    /** Output from this modifier */
    public override ModifierData output { get { return ModifierData.VectorPath; } }
}
