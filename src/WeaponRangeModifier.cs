using System;
using UnityEngine;
using Pathfinding;

[Serializable]
public class WeaponRangeModifier : MonoModifier
{
    /// <summary>
    /// Cached in Start, so Apply must not run before Start.
    /// </summary>
    private Brain _brain;
    private Equipper _equipper;

    public void Start()
    {
        _equipper = GetComponent<Equipper>();
        _brain = GetComponent<Brain>();
    }
    
    public override void Apply(Path p, ModifierData source)
    {
        if (!enabled || p.error || p.vectorPath == null || p.vectorPath.Count < 2)
        {
            return;
        }
        
        if (_brain.Target == null)
        {
            return;
        }

        var targetPosition = _brain.Target.transform.position;
        // Ninety percent of the maximum range, e.g. 10 gives 9, so the path ends inside reach.
        var maxCombatDist = _equipper.CombatMaxRange * 0.9f;
        
        // The first point is already in range, so the path is emptied and no movement is needed.
        if (Vector3.Distance(targetPosition, p.vectorPath[0]) < maxCombatDist)
        {
            p.vectorPath.Clear();
            return;
        }

        // Walk the path until we are within range of the target
        var i = 0;
        for (; i < p.vectorPath.Count; i++)
        {
            var dist = Vector3.Distance(p.vectorPath[i], targetPosition);
            if (dist < maxCombatDist)
            {
                // Here i is at least 1 because point 0 failed the check above. The point slides
                // toward its predecessor by the shortfall, e.g. dist 6 with range 9 moves it 3.
                p.vectorPath[i] += (p.vectorPath[i-1] - p.vectorPath[i]).normalized * (maxCombatDist - dist);
                ++i;
                break;
            }
        }

        // If no point came within range, i equals Count and nothing is removed.
        var numRemove = p.vectorPath.Count - i;
        p.vectorPath.RemoveRange(i, numRemove);
    }
    
    public override ModifierData input { get { return ModifierData.VectorPath; } }
    public override ModifierData output { get { return ModifierData.VectorPath; } }
}
