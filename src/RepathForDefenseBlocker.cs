/*
 * Path-result processor whose HandleResult returns false for every result without reading it;
 * AttackDefenses is not used in this class.
 */
using UnityEngine;
using Apex.PathFinding;
using Apex.Steering.Components;

public class RepathForDefenseBlocker : SteerForPathResultProcessorComponent
{
    public bool AttackDefenses = false;
    public override bool HandleResult(Apex.PathFinding.PathResult result, SteerForPathComponent steerer)
    {
        return false;

    }
}
