/// <summary>
/// Maps tree kinds to their concrete tree classes and back, and sorts numeric node ids into action
/// and decorator ranges. InstantiateTree builds a tree for an agent from a TreeType, and Type
/// recovers the TreeType from an existing tree. The id ranges line up with the ActionType and
/// DecoratorType values.
/// </summary>
public class BLZombien_BT
{
    /// <summary>
    /// The values span 1 to 10, the same range IsAction accepts, so Unknown (10) also counts as an
    /// action.
    /// </summary>
    public enum ActionType : int
    {
        Unknown = 10,
        HasManualTarget = 6,
        ShouldFindTarget = 8,
        ShouldRepath = 9,
        FindNearestTarget = 5,
        CheckTargetAttackable = 4,
        PathToTarget = 7,
        CancelPath = 1,
        CheckControlOverride = 2,
        CheckIsPathing = 3
    }

    public enum ContextType : int
    {
        Unknown = 1
    }

    public enum DecoratorType : int
    {
        Unknown = 11
    }

    public enum PriorityType : int
    {
        Unknown = 0
    }

    public enum TreeType : int
    {
        Combat = 0,
        Hero = 1,
        Patrol = 2,
        Unknown = 3
    }

    /// <summary>
    /// The cast sends the call to the IAgent overload below.
    /// </summary>
    public static Behave.Runtime.Tree InstantiateTree(BLZombien_BT.TreeType treeType, BAZombien_BT_NewAgentBlueprint1 agent) => InstantiateTree(treeType, (Behave.Runtime.IAgent)agent);

    public static Behave.Runtime.Tree InstantiateTree(BLZombien_BT.TreeType treeType, Behave.Runtime.IAgent agent)
    {
        switch (treeType)
        {
            case BLZombien_BT.TreeType.Combat: return new BTZombien_BTT0(agent);
            case BLZombien_BT.TreeType.Hero: return new BTZombien_BTT1(agent);
            case BLZombien_BT.TreeType.Patrol: return new BTZombien_BTT2(agent);
        }

        // Unknown, or any value outside the three cases, gives null, so callers must check the
        // result.
        return null;
    }

    public static BLZombien_BT.TreeType Type(Behave.Runtime.Tree tree)
    {
        if (tree is BTZombien_BTT0)
            return BLZombien_BT.TreeType.Combat;
        if (tree is BTZombien_BTT1)
            return BLZombien_BT.TreeType.Hero;
        if (tree is BTZombien_BTT2)
            return BLZombien_BT.TreeType.Patrol;
        // Any other tree, including null, lands here because `is` is false for null.
        return BLZombien_BT.TreeType.Unknown;
    }

    public static bool IsAction(int id) => id >= 1 && id <= 10;
    /// <summary>
    /// Only 11 passes, the single DecoratorType value; for example, 10 is an action and 12 is
    /// neither.
    /// </summary>
    public static bool IsDecorator(int id) => id >= 11 && id <= 11;
}
