/*
 * Drives behaviour trees built by BLZombien_BT with a recording agent, and checks which action
 * handlers run, in what order, and what each tree returns. The agent logs each handler name in
 * Calls, plus "agent" for its own Tick. It answers Success unless Answers names another result.
 * Run ticks a tree until it stops returning Running. Answers persist across the scenarios of one
 * test, so each scenario sets only what differs from the previous one.
 */
using System.Collections.Generic;
using Behave.Runtime;
using UnityEngine;
using Xunit;

public class BehaviourTreeTests
{
	class Agent : BAZombien_BT_NewAgentBlueprint1
	{
		public readonly List<string> Calls = new List<string>();
		public readonly Dictionary<string, BehaveResult> Answers = new Dictionary<string, BehaveResult>();

		/// <summary>
		/// An unset name gives Success, so a scenario lists only the handlers that must answer
		/// otherwise.
		/// </summary>
		BehaveResult Answer(string name)
		{
			Calls.Add(name);
			return Answers.TryGetValue(name, out var result) ? result : BehaveResult.Success;
		}

		/// <summary>
		/// An "agent" entry in Calls marks each call of this override, as opposed to a named
		/// handler.
		/// </summary>
		public override BehaveResult Tick(Tree sender)
		{
			Calls.Add("agent");
			return BehaveResult.Success;
		}

		public BehaveResult ShouldFindTargetAction(Tree sender) => Answer("ShouldFindTarget");
		public BehaveResult FindNearestTargetAction(Tree sender) => Answer("FindNearestTarget");
		public BehaveResult PathToTargetAction(Tree sender) => Answer("PathToTarget");
		public BehaveResult ShouldRepathAction(Tree sender) => Answer("ShouldRepath");
		public BehaveResult CheckTargetAttackableAction(Tree sender) => Answer("CheckTargetAttackable");
		public BehaveResult CancelPathAction(Tree sender) => Answer("CancelPath");
		public BehaveResult CheckIsPathingAction(Tree sender) => Answer("CheckIsPathing");
		public BehaveResult CheckControlOverrideAction(Tree sender) => Answer("CheckControlOverride");
		public BehaveResult HasManualTargetAction(Tree sender) => Answer("HasManualTarget");
	}

	/// <summary>
	/// Stops at the first non-Running result or after 20 Tick calls. The 20th call raises ticks to
	/// 20, 20 &lt; 20 fails, and a tree still running returns Running, failing the test instead of
	/// hanging it.
	/// </summary>
	static BehaveResult Run(Tree tree, Agent agent)
	{
		BehaveResult result;
		int ticks = 0;
		while ((result = tree.Tick(agent, tree, null)) == BehaveResult.Running && ++ticks < 20)
		{
		}
		return result;
	}

	[Fact]
	public void CombatTreeCallsHandlersInTheOrderItsCommentsGive()
	{
		Engine.Reset();
		var agent = new Agent();
		// With HasManualTarget and CheckControlOverride failing and every other handler
		// succeeding, Calls must hold the full handler order of one successful run.
		agent.Answers["HasManualTarget"] = BehaveResult.Failure;
		agent.Answers["CheckControlOverride"] = BehaveResult.Failure;
		Tree tree = BLZombien_BT.InstantiateTree(BLZombien_BT.TreeType.Combat, agent);
		Assert.Equal(BehaveResult.Success, Run(tree, agent));
		Assert.Equal(new[] { "HasManualTarget", "ShouldFindTarget", "FindNearestTarget", "CheckControlOverride", "CheckIsPathing", "CheckTargetAttackable", "CancelPath" }, agent.Calls);

		agent.Calls.Clear();
		// CheckControlOverride still fails from above. With a manual target, no path in progress
		// and an unattackable target, the target search is skipped and the run ends with
		// ShouldRepath then PathToTarget.
		agent.Answers["HasManualTarget"] = BehaveResult.Success;
		agent.Answers["CheckIsPathing"] = BehaveResult.Failure;
		agent.Answers["CheckTargetAttackable"] = BehaveResult.Failure;
		Assert.Equal(BehaveResult.Success, Run(tree, agent));
		Assert.Equal(new[] { "HasManualTarget", "CheckControlOverride", "CheckIsPathing", "CheckTargetAttackable", "ShouldRepath", "PathToTarget" }, agent.Calls);

		agent.Calls.Clear();
		// A succeeding CheckControlOverride fails the run straight after it, and no later handler
		// is called.
		agent.Answers["CheckControlOverride"] = BehaveResult.Success;
		Assert.Equal(BehaveResult.Failure, Run(tree, agent));
		Assert.Equal(new[] { "HasManualTarget", "CheckControlOverride" }, agent.Calls);
	}

	[Fact]
	public void HeroTreeFallsBackToPatrolWhichFails()
	{
		Engine.Reset();
		var agent = new Agent();
		// The loop ticks directly instead of through Run, so each Running result is kept. Across
		// all three ticks only the two handlers asserted below are called, and the third tick
		// fails.
		agent.Answers["CheckControlOverride"] = BehaveResult.Success;
		Tree tree = BLZombien_BT.InstantiateTree(BLZombien_BT.TreeType.Hero, agent);
		var results = new List<BehaveResult>();
		for (int i = 0; i < 3; i++)
			results.Add(tree.Tick(agent, tree, null));
		Assert.Equal(new[] { BehaveResult.Running, BehaveResult.Running, BehaveResult.Failure }, results);
		Assert.Equal(new[] { "HasManualTarget", "CheckControlOverride" }, agent.Calls);
	}

	[Fact]
	public void LibraryNamesTreesAndIdsAndResetForwardsFallsBackToTheAgent()
	{
		Engine.Reset();
		var agent = new Agent();
		// Unknown has no tree. For the other types, Type maps an instance back to the type it was
		// built from, and maps null to Unknown.
		Assert.Null(BLZombien_BT.InstantiateTree(BLZombien_BT.TreeType.Unknown, agent));
		foreach (BLZombien_BT.TreeType type in new[] { BLZombien_BT.TreeType.Combat, BLZombien_BT.TreeType.Hero, BLZombien_BT.TreeType.Patrol })
			Assert.Equal(type, BLZombien_BT.Type(BLZombien_BT.InstantiateTree(type, agent)));
		Assert.Equal(BLZombien_BT.TreeType.Unknown, BLZombien_BT.Type(null));
		// Ids 1 and 10 count as actions, and 11 counts as a decorator and not an action.
		Assert.True(BLZombien_BT.IsAction(1) && BLZombien_BT.IsAction(10) && !BLZombien_BT.IsAction(11));
		Assert.True(BLZombien_BT.IsDecorator(11) && !BLZombien_BT.IsDecorator(10));

		Tree tree = BLZombien_BT.InstantiateTree(BLZombien_BT.TreeType.Combat, agent);
		// After ResetForwards with the agent, a run reaches no named handler. Calls holds only two
		// entries from the agent's own Tick, and the run fails.
		tree.ResetForwards(agent);
		Assert.Equal(BehaveResult.Failure, Run(tree, agent));
		Assert.Equal(new[] { "agent", "agent" }, agent.Calls);
	}
}
