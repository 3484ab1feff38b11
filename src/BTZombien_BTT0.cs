/*
 * Runs a behaviour tree that is ticked from outside and hands each leaf to per-node delegates or
 * to the sender's active agent. Tick enters the root Tick4, which is a sequence of three steps.
 * The first step picks a target: a manual target if present, otherwise ShouldFindTarget followed
 * by FindNearestTarget. The second step requires CheckControlOverride to fail. The third step
 * either cancels the path, when the agent is pathing and the target is attackable, or repaths when
 * the target is not attackable and ShouldRepath succeeds. Each composite's idxN/rstN fields
 * persist between ticks, so a Running child is resumed on the next Tick, and ResetN cascades down
 * only into nodes that have run.
 */
using System;
using Behave.Runtime;
public class BTZombien_BTT0 : Tree {
/// <summary>
/// Leaf ids passed to TickAgent, ResetAgent and the Set*Forward methods. The TickN methods pass the
/// same values as hex literals, for example 0x08 for NODE_SHOULDFINDTARGET.
/// </summary>
private const int NODE_CANCELPATH = 1;
private const int NODE_CHECKCONTROLOVERRIDE = 2;
private const int NODE_CHECKISPATHING = 3;
private const int NODE_CHECKTARGETATTACKABLE = 4;
private const int NODE_FINDNEARESTTARGET = 5;
private const int NODE_HASMANUALTARGET = 6;
private const int NODE_PATHTOTARGET = 7;
private const int NODE_SHOULDFINDTARGET = 8;
private const int NODE_SHOULDREPATH = 9;
private float activeFloatParameter;
private IAgent activeAgent;
private object activeData;
private Tree activeReferenceTree;
private float lastTickTime;
private int lastTicked;
/// <summary>
/// True only while Tick is running, so a Reset requested during a tick is deferred through
/// resetRequest instead of rewinding nodes mid-evaluation.
/// </summary>
private bool tickActive;
private bool resetRequest;
/// <summary>
/// Holds the init flag of the leaf currently inside TickAgent and is exposed through TickInit.
/// </summary>
private bool init;
/// <summary>
/// For each leaf node there is one set of three forwards. The AIF delegate runs only on a node's
/// first tick and can veto it with Failure. The ATF delegate replaces the agent's own Tick for that
/// node. The ARF delegate replaces the agent's own Reset for that node.
/// </summary>
private TickForward AIFShouldFindTarget, ATFShouldFindTarget;
private ResetForward ARFShouldFindTarget;
private TickForward AIFFindNearestTarget, ATFFindNearestTarget;
private ResetForward ARFFindNearestTarget;
private TickForward AIFPathToTarget, ATFPathToTarget;
private ResetForward ARFPathToTarget;
private TickForward AIFShouldRepath, ATFShouldRepath;
private ResetForward ARFShouldRepath;
private TickForward AIFCheckTargetAttackable, ATFCheckTargetAttackable;
private ResetForward ARFCheckTargetAttackable;
private TickForward AIFCancelPath, ATFCancelPath;
private ResetForward ARFCancelPath;
private TickForward AIFCheckIsPathing, ATFCheckIsPathing;
private ResetForward ARFCheckIsPathing;
private TickForward AIFCheckControlOverride, ATFCheckControlOverride;
private ResetForward ARFCheckControlOverride;
private TickForward AIFHasManualTarget, ATFHasManualTarget;
private ResetForward ARFHasManualTarget;
/// <summary>
/// -1 means that no node is being evaluated. SetActiveComponent overwrites it with the number of
/// the TickN method that was entered most recently.
/// </summary>
private int activeComponent = -1;
private int activeID = -1;
private string activeStringParameter = string.Empty;
/// <summary>
/// Calls Core.Init and Init(agent). When reflectAgent is true, it then calls ReflectForwards on the
/// agent, so the agent's members can supply the forwards instead of explicit Set*Forward calls.
/// </summary>
internal BTZombien_BTT0(IAgent agent, bool reflectAgent) {
	Core.Init();

	Init(agent);

	if(reflectAgent) {
		ReflectForwards(agent);
	}
}
internal BTZombien_BTT0(IAgent agent) : this(agent, true) { }
private BLZombien_BT.ContextType activeContext = BLZombien_BT.ContextType.Unknown;
private BLZombien_BT.ActionType lastTickedAction = BLZombien_BT.ActionType.Unknown;
private BLZombien_BT.DecoratorType lastTickedDecorator = BLZombien_BT.DecoratorType.Unknown;
/// <summary>
/// Calls only Core.Init. No agent is passed to Init and no forwards are reflected, so any forwards
/// must be set later through the Set*Forward methods or ReflectForwards.
/// </summary>
internal BTZombien_BTT0() {
	Core.Init();
}

/// <summary>
/// There is one flag per leaf TickN. It is true when the next TickAgent call for that leaf counts
/// as a first tick, which lets its AIF forward run. Each flag is cleared while the leaf returns
/// Running and restored by the leaf's ResetN.
/// </summary>
private bool init0 = true;
private bool init1 = true;
private bool init2 = true;
private bool init3 = true;
private bool init6 = true;
private bool init8 = true;
private bool init12 = true;
private bool init13 = true;
private bool init15 = true;
private bool init17 = true;
public override Type LibraryActions {
	get {
		return typeof(BLZombien_BT.ActionType);
	}
}

public override bool TickActive {
	get {
		return tickActive;
	}
}

public override int ActiveContext {
	get {
		return (int)activeContext;
	}
	set {
		activeContext = (BLZombien_BT.ContextType)value;
	}
}

public override float Frequency {
	get {
		return 5f;
	}
}

public override int ActiveID {
	get {
		return activeID;
	}
}

public override string ActiveStringParameter {
	get {
		return activeStringParameter;
	}
}

public override float ActiveFloatParameter {
	get {
		return activeFloatParameter;
	}
}

public override IAgent ActiveAgent {
	get {
		return activeAgent;
	}
}

public override object ActiveData {
	get {
		return activeData;
	}
}

public override int LastTicked {
	get {
		return lastTicked;
	}
}

/// <summary>
/// The setter also copies the value into lastTicked. lastTicked therefore holds whichever of the
/// action or decorator setters was called most recently.
/// </summary>
public override int LastTickedAction {
	get {
		return (int)lastTickedAction;
	}
	set {
		lastTickedAction = (BLZombien_BT.ActionType)value;
		lastTicked = (int)lastTickedAction;
	}
}

public override int LastTickedDecorator {
	get {
		return (int)lastTickedDecorator;
	}
	set {
		lastTickedDecorator = (BLZombien_BT.DecoratorType)value;
		lastTicked = (int)lastTickedDecorator;
	}
}

public override float LastTickTime {
	get {
		return lastTickTime;
	}
}

public override string Name {
	get {
		return "Combat";
	}
}
public override string ToString() {
	return Name;
}

public override int ActiveComponent {
	get {
		return activeComponent;
	}
}

public override bool TickInit {
	get {
		return init;
	}
}

public override Tree ActiveReferenceTree {
	get {
		return activeReferenceTree;
	}
}

public override int DataSize {
	get {
		return 106;
	}
}

public override bool DebugAvailable {
	get {
		return false;
	}
}

public override byte[] AssetData {
	get {
		return null;
	}
}

/// <summary>
/// The getter always reports true, and assigning to the property has no effect.
/// </summary>
public override bool Plugged {
        get {
                return true;
        }
        set {}
}

/// <summary>
/// The switch has only a default branch, so every component id clears activeReferenceTree. No node
/// in this tree refers to another tree.
/// </summary>
void SetActiveComponent(int id) {
	activeComponent = id;
	switch(id) {
		default:
			activeReferenceTree = null;
			break;
	}
}
/// <summary>
/// Publishes agent, data and the time from Resources.Time for the length of a single root
/// evaluation, then clears agent and data again. If Reset was called during the tick, it only set
/// resetRequest. The deferred reset runs here, after tickActive is false, so the nodes are not
/// rewound while Tick4 is still on the stack.
/// </summary>
public override BehaveResult Tick(IAgent agent, Tree sender, object data) {
	tickActive = true;
	activeAgent = agent;
	activeData = data;
	lastTickTime = Resources.Time;

	BehaveResult result = Tick4(sender);

	activeData = null;
	activeAgent = null;
	tickActive = false;

	if(resetRequest) {
		Reset(agent, sender, data);
	}

	return result;
}
/// <summary>
/// When called during a tick, Reset just records the request and returns. Otherwise it cascades
/// Reset4 through every node that has ticked since its last reset. It then sets the last-ticked
/// action, the last-ticked decorator and the context back to Unknown.
/// </summary>
public override void Reset(IAgent agent, Tree sender, object data) {
	if(tickActive) {
		resetRequest = true;
		return;
	}
	resetRequest = false;

	activeAgent = agent;
	activeData = data;

	Reset4(sender);

	activeData = null;
	activeAgent = null;
	
	lastTickedAction = BLZombien_BT.ActionType.Unknown;
	lastTickedDecorator = BLZombien_BT.DecoratorType.Unknown;
	activeContext = BLZombien_BT.ContextType.Unknown;
}
/// <summary>
/// Sets activeID, the init flag and the parameters for the duration of one leaf call, then
/// dispatches on id. Every branch follows the same three-step fallback. An unknown id is logged and
/// reported as Failure. The active id and parameters are cleared afterwards in every case.
/// </summary>
public override BehaveResult TickAgent(int id, bool init, Tree sender, string stringParameter, float floatParameter) {
	BehaveResult result = BehaveResult.Success;

	activeID = id;
	this.init = init;
	activeStringParameter = stringParameter;
	activeFloatParameter = floatParameter;

	switch(id) {
		case NODE_SHOULDFINDTARGET:
			// An AIF forward is consulted only when init is true. If it returns anything other
			// than Failure, evaluation continues to the ATF or agent tick in the same call.
			if(init && AIFShouldFindTarget != null && AIFShouldFindTarget(sender) == BehaveResult.Failure) {
				result = BehaveResult.Failure;
			} else if(ATFShouldFindTarget != null) {
				result = ATFShouldFindTarget(sender);
			} else {
				// Without a tick forward, the node is delegated to the sender's active agent, not
				// to the agent passed to Tick.
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		case NODE_FINDNEARESTTARGET:
			if(init && AIFFindNearestTarget != null && AIFFindNearestTarget(sender) == BehaveResult.Failure) {
				result = BehaveResult.Failure;
			} else if(ATFFindNearestTarget != null) {
				result = ATFFindNearestTarget(sender);
			} else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		case NODE_PATHTOTARGET:
			if(init && AIFPathToTarget != null && AIFPathToTarget(sender) == BehaveResult.Failure) {
				result = BehaveResult.Failure;
			} else if(ATFPathToTarget != null) {
				result = ATFPathToTarget(sender);
			} else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		case NODE_SHOULDREPATH:
			if(init && AIFShouldRepath != null && AIFShouldRepath(sender) == BehaveResult.Failure) {
				result = BehaveResult.Failure;
			} else if(ATFShouldRepath != null) {
				result = ATFShouldRepath(sender);
			} else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		case NODE_CHECKTARGETATTACKABLE:
			if(init && AIFCheckTargetAttackable != null && AIFCheckTargetAttackable(sender) == BehaveResult.Failure) {
				result = BehaveResult.Failure;
			} else if(ATFCheckTargetAttackable != null) {
				result = ATFCheckTargetAttackable(sender);
			} else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		case NODE_CANCELPATH:
			if(init && AIFCancelPath != null && AIFCancelPath(sender) == BehaveResult.Failure) {
				result = BehaveResult.Failure;
			} else if(ATFCancelPath != null) {
				result = ATFCancelPath(sender);
			} else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		case NODE_CHECKISPATHING:
			if(init && AIFCheckIsPathing != null && AIFCheckIsPathing(sender) == BehaveResult.Failure) {
				result = BehaveResult.Failure;
			} else if(ATFCheckIsPathing != null) {
				result = ATFCheckIsPathing(sender);
			} else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		case NODE_CHECKCONTROLOVERRIDE:
			if(init && AIFCheckControlOverride != null && AIFCheckControlOverride(sender) == BehaveResult.Failure) {
				result = BehaveResult.Failure;
			} else if(ATFCheckControlOverride != null) {
				result = ATFCheckControlOverride(sender);
			} else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		case NODE_HASMANUALTARGET:
			if(init && AIFHasManualTarget != null && AIFHasManualTarget(sender) == BehaveResult.Failure) {
				result = BehaveResult.Failure;
			} else if(ATFHasManualTarget != null) {
				result = ATFHasManualTarget(sender);
			} else {
				result = sender.ActiveAgent.Tick(sender);
			}
			break;
		default:
			Resources.LogError("Tree evaluation error: Invalid ID: " + id);
			result = BehaveResult.Failure;
			break;
	}
	activeID = -1;
	activeStringParameter = string.Empty;
	activeFloatParameter = 0;

	return result;
}
/// <summary>
/// A registered ARF forward handles the reset on its own and returns early; only activeID is
/// cleared on that path. Ids without a reset forward, including unknown ids, fall through to the
/// active agent's Reset without logging.
/// </summary>
public override void ResetAgent(int id, Tree sender, string stringParameter, float floatParameter) {
	activeID = id;
	activeStringParameter = stringParameter;
	activeFloatParameter = floatParameter;
	switch(id) {
		case NODE_SHOULDFINDTARGET:
			if(ARFShouldFindTarget != null) {
				ARFShouldFindTarget(sender);
				activeID = -1;
				return;
			}
			break;
		case NODE_FINDNEARESTTARGET:
			if(ARFFindNearestTarget != null) {
				ARFFindNearestTarget(sender);
				activeID = -1;
				return;
			}
			break;
		case NODE_PATHTOTARGET:
			if(ARFPathToTarget != null) {
				ARFPathToTarget(sender);
				activeID = -1;
				return;
			}
			break;
		case NODE_SHOULDREPATH:
			if(ARFShouldRepath != null) {
				ARFShouldRepath(sender);
				activeID = -1;
				return;
			}
			break;
		case NODE_CHECKTARGETATTACKABLE:
			if(ARFCheckTargetAttackable != null) {
				ARFCheckTargetAttackable(sender);
				activeID = -1;
				return;
			}
			break;
		case NODE_CANCELPATH:
			if(ARFCancelPath != null) {
				ARFCancelPath(sender);
				activeID = -1;
				return;
			}
			break;
		case NODE_CHECKISPATHING:
			if(ARFCheckIsPathing != null) {
				ARFCheckIsPathing(sender);
				activeID = -1;
				return;
			}
			break;
		case NODE_CHECKCONTROLOVERRIDE:
			if(ARFCheckControlOverride != null) {
				ARFCheckControlOverride(sender);
				activeID = -1;
				return;
			}
			break;
		case NODE_HASMANUALTARGET:
			if(ARFHasManualTarget != null) {
				ARFHasManualTarget(sender);
				activeID = -1;
				return;
			}
			break;
	}
	sender.ActiveAgent.Reset(sender);
	activeID = -1;
	activeStringParameter = string.Empty;
	activeFloatParameter = 0;
}
/// <summary>
/// Each Set*Forward method stores the delegate in the slot for the given node and returns true. It
/// returns false for an id outside 1–9. Passing null empties the slot, and TickAgent then falls
/// back to the next option.
/// </summary>
public override bool SetInitForward(int id, TickForward init) {
	switch(id) {
		case NODE_SHOULDFINDTARGET: AIFShouldFindTarget = init; break;
		case NODE_FINDNEARESTTARGET: AIFFindNearestTarget = init; break;
		case NODE_PATHTOTARGET: AIFPathToTarget = init; break;
		case NODE_SHOULDREPATH: AIFShouldRepath = init; break;
		case NODE_CHECKTARGETATTACKABLE: AIFCheckTargetAttackable = init; break;
		case NODE_CANCELPATH: AIFCancelPath = init; break;
		case NODE_CHECKISPATHING: AIFCheckIsPathing = init; break;
		case NODE_CHECKCONTROLOVERRIDE: AIFCheckControlOverride = init; break;
		case NODE_HASMANUALTARGET: AIFHasManualTarget = init; break;
		default: return false;
	}
	return true;
}
public override bool SetTickForward(int id, TickForward tick) {
	switch(id) {
		case NODE_SHOULDFINDTARGET: ATFShouldFindTarget = tick; break;
		case NODE_FINDNEARESTTARGET: ATFFindNearestTarget = tick; break;
		case NODE_PATHTOTARGET: ATFPathToTarget = tick; break;
		case NODE_SHOULDREPATH: ATFShouldRepath = tick; break;
		case NODE_CHECKTARGETATTACKABLE: ATFCheckTargetAttackable = tick; break;
		case NODE_CANCELPATH: ATFCancelPath = tick; break;
		case NODE_CHECKISPATHING: ATFCheckIsPathing = tick; break;
		case NODE_CHECKCONTROLOVERRIDE: ATFCheckControlOverride = tick; break;
		case NODE_HASMANUALTARGET: ATFHasManualTarget = tick; break;
		default: return false;
	}
	return true;
}

public override bool SetResetForward(int id, ResetForward reset) {
	switch(id) {
		case NODE_SHOULDFINDTARGET: ARFShouldFindTarget = reset; break;
		case NODE_FINDNEARESTTARGET: ARFFindNearestTarget = reset; break;
		case NODE_PATHTOTARGET: ARFPathToTarget = reset; break;
		case NODE_SHOULDREPATH: ARFShouldRepath = reset; break;
		case NODE_CHECKTARGETATTACKABLE: ARFCheckTargetAttackable = reset; break;
		case NODE_CANCELPATH: ARFCancelPath = reset; break;
		case NODE_CHECKISPATHING: ARFCheckIsPathing = reset; break;
		case NODE_CHECKCONTROLOVERRIDE: ARFCheckControlOverride = reset; break;
		case NODE_HASMANUALTARGET: ARFHasManualTarget = reset; break;
		default: return false;
	}
	return true;
}

/// <summary>
/// A null target is ignored. Otherwise there is one base.ReflectForwards call per leaf, and each
/// pairs a node id with a member name ending in "Action".
/// </summary>
public override void ReflectForwards(object target) {
	if(target == null) return;
	base.ReflectForwards(target, NODE_SHOULDFINDTARGET, "ShouldFindTargetAction");
	base.ReflectForwards(target, NODE_FINDNEARESTTARGET, "FindNearestTargetAction");
	base.ReflectForwards(target, NODE_PATHTOTARGET, "PathToTargetAction");
	base.ReflectForwards(target, NODE_SHOULDREPATH, "ShouldRepathAction");
	base.ReflectForwards(target, NODE_CHECKTARGETATTACKABLE, "CheckTargetAttackableAction");
	base.ReflectForwards(target, NODE_CANCELPATH, "CancelPathAction");
	base.ReflectForwards(target, NODE_CHECKISPATHING, "CheckIsPathingAction");
	base.ReflectForwards(target, NODE_CHECKCONTROLOVERRIDE, "CheckControlOverrideAction");
	base.ReflectForwards(target, NODE_HASMANUALTARGET, "HasManualTargetAction");
}
/// <summary>
/// Passes all 27 forward fields by ref to Resources.ClearDelegate, together with target. This
/// covers every node and all three kinds of forward in one call.
/// </summary>
public override void ResetForwards(object target) {
	Resources.ClearDelegate(ref AIFShouldFindTarget, target);
	Resources.ClearDelegate(ref ATFShouldFindTarget, target);
	Resources.ClearDelegate(ref ARFShouldFindTarget, target);
	Resources.ClearDelegate(ref AIFFindNearestTarget, target);
	Resources.ClearDelegate(ref ATFFindNearestTarget, target);
	Resources.ClearDelegate(ref ARFFindNearestTarget, target);
	Resources.ClearDelegate(ref AIFPathToTarget, target);
	Resources.ClearDelegate(ref ATFPathToTarget, target);
	Resources.ClearDelegate(ref ARFPathToTarget, target);
	Resources.ClearDelegate(ref AIFShouldRepath, target);
	Resources.ClearDelegate(ref ATFShouldRepath, target);
	Resources.ClearDelegate(ref ARFShouldRepath, target);
	Resources.ClearDelegate(ref AIFCheckTargetAttackable, target);
	Resources.ClearDelegate(ref ATFCheckTargetAttackable, target);
	Resources.ClearDelegate(ref ARFCheckTargetAttackable, target);
	Resources.ClearDelegate(ref AIFCancelPath, target);
	Resources.ClearDelegate(ref ATFCancelPath, target);
	Resources.ClearDelegate(ref ARFCancelPath, target);
	Resources.ClearDelegate(ref AIFCheckIsPathing, target);
	Resources.ClearDelegate(ref ATFCheckIsPathing, target);
	Resources.ClearDelegate(ref ARFCheckIsPathing, target);
	Resources.ClearDelegate(ref AIFCheckControlOverride, target);
	Resources.ClearDelegate(ref ATFCheckControlOverride, target);
	Resources.ClearDelegate(ref ARFCheckControlOverride, target);
	Resources.ClearDelegate(ref AIFHasManualTarget, target);
	Resources.ClearDelegate(ref ATFHasManualTarget, target);
	Resources.ClearDelegate(ref ARFHasManualTarget, target);
}
/// <summary>
/// Every rstN flag records that its node has ticked since its last reset. The matching ResetN
/// returns immediately while the flag is false, so a cascade does not call ResetAgent on leaves
/// that never ran.
/// </summary>
bool rst0;
/// <summary>
/// This is a leaf for ShouldFindTarget. Every leaf TickN follows the same pattern. It calls
/// TickAgent with its stored init flag and records the action id. A Running result is passed up
/// unchanged. A Success or Failure result resets the leaf before it is returned.
/// </summary>
BehaveResult Tick0(Tree sender) {
	rst0 = true;
	SetActiveComponent(0);
	var result = BehaveResult.Success;
	result = (BehaveResult)((sender).TickAgent(0x08, init0, sender, string.Empty, 0));
	sender.LastTickedAction = 0x08;
	// After a Running result, the next call passes init=false, so the AIF forward does not run
	// again until the leaf has finished or been reset.
	init0 = result != BehaveResult.Running;
	if(result == BehaveResult.Success) {
		Reset0(sender);
		return BehaveResult.Success;
	}
	if(result == BehaveResult.Failure) {
		Reset0(sender);
		return BehaveResult.Failure;
	}
	return BehaveResult.Running;
}
/// <summary>
/// Sets init0 back to true and sends ResetAgent for id 0x08.
/// </summary>
void Reset0(Tree sender) {
	if(!rst0) {
		return;
	}
	init0 = true;
	(sender).ResetAgent(0x08, sender, string.Empty, 0);
	rst0 = false;
}
bool rst1;
BehaveResult Tick1(Tree sender) {
	rst1 = true;
	SetActiveComponent(1);
	var result = BehaveResult.Success;
	result = (BehaveResult)((sender).TickAgent(0x05, init1, sender, string.Empty, 0));
	sender.LastTickedAction = 0x05;
	init1 = result != BehaveResult.Running;
	if(result == BehaveResult.Success) {
		Reset1(sender);
		return BehaveResult.Success;
	}
	if(result == BehaveResult.Failure) {
		Reset1(sender);
		return BehaveResult.Failure;
	}
	return BehaveResult.Running;
}
void Reset1(Tree sender) {
	if(!rst1) {
		return;
	}
	init1 = true;
	(sender).ResetAgent(0x05, sender, string.Empty, 0);
	rst1 = false;
}
bool rst2;
BehaveResult Tick2(Tree sender) {
	rst2 = true;
	SetActiveComponent(2);
	var result = BehaveResult.Success;
	result = (BehaveResult)((sender).TickAgent(0x07, init2, sender, string.Empty, 0));
	sender.LastTickedAction = 0x07;
	init2 = result != BehaveResult.Running;
	if(result == BehaveResult.Success) {
		Reset2(sender);
		return BehaveResult.Success;
	}
	if(result == BehaveResult.Failure) {
		Reset2(sender);
		return BehaveResult.Failure;
	}
	return BehaveResult.Running;
}
void Reset2(Tree sender) {
	if(!rst2) {
		return;
	}
	init2 = true;
	(sender).ResetAgent(0x07, sender, string.Empty, 0);
	rst2 = false;
}
bool rst3;
BehaveResult Tick3(Tree sender) {
	rst3 = true;
	SetActiveComponent(3);
	var result = BehaveResult.Success;
	result = (BehaveResult)((sender).TickAgent(0x09, init3, sender, string.Empty, 0));
	sender.LastTickedAction = 0x09;
	init3 = result != BehaveResult.Running;
	if(result == BehaveResult.Success) {
		Reset3(sender);
		return BehaveResult.Success;
	}
	if(result == BehaveResult.Failure) {
		Reset3(sender);
		return BehaveResult.Failure;
	}
	return BehaveResult.Running;
}
void Reset3(Tree sender) {
	if(!rst3) {
		return;
	}
	init3 = true;
	(sender).ResetAgent(0x09, sender, string.Empty, 0);
	rst3 = false;
}
/// <summary>
/// idx4 is the index of the root sequence's current child and survives between ticks. Its values
/// are 0 for Tick16, 1 for Tick15 and 2 for Tick7.
/// </summary>
int idx4 = 0;
bool rst4;
/// <summary>
/// This is a sequence: a Failure from any child resets all three children and fails the whole
/// sequence, while Running is passed through. Worked example: Tick16 succeeds, so idx4 becomes 1
/// and the method returns Running. On the next call Tick15 succeeds, so idx4 becomes 2 and tmp is
/// 1. The method then recurses and ticks Tick7 in that same call. When Tick7 succeeds, idx4 becomes
/// 3, Reset4 runs and the result is Success.
/// </summary>
BehaveResult Tick4(Tree sender) {
	rst4 = true;
	SetActiveComponent(4);
	BehaveResult result;
	switch(idx4) {
		case 0:
			result = Tick16(sender);
			break;
		case 1:
			result = Tick15(sender);
			break;
		case 2:
			result = Tick7(sender);
			break;
		// If idx4 has somehow passed the last child, the sequence resets and counts the pass as
		// complete.
		default: 
			Reset4(sender);
			return BehaveResult.Success;
	}
	switch(result) {
		case BehaveResult.Success: {
			idx4++;
			if(idx4 >= 3) {
				Reset4(sender);
				return BehaveResult.Success;
			}
			// tmp is the index of the child that just succeeded. Only the success of child 1,
			// Tick15, continues immediately into child 2. Success of child 0 yields Running for
			// one tick first.
			var tmp = (idx4) - (1);
			if(tmp == 1) {
				return Tick4(sender);
			}
			return BehaveResult.Running;
		}
		case BehaveResult.Failure: {
			Reset4(sender);
			return BehaveResult.Failure;
		}
		default: 
			return BehaveResult.Running;
	}
}
/// <summary>
/// Sets the index back to 0 and resets all three children. Each child reset is a no-op for a child
/// that has not ticked.
/// </summary>
void Reset4(Tree sender) {
	if(!rst4) {
		return;
	}
	idx4 = 0;
	Reset16(sender);
	Reset15(sender);
	Reset7(sender);
	rst4 = false;
}
bool rst5;
/// <summary>
/// Unlike the idx-based sequences, this method keeps no position. Tick0 (ShouldFindTarget) is
/// evaluated again on every call, even while Tick1 is still Running. If Tick0 fails on a later
/// call, Reset5 also resets the Running Tick1.
/// </summary>
BehaveResult Tick5(Tree sender) {
	rst5 = true;
	SetActiveComponent(5);
	var result = BehaveResult.Success;
	result = Tick0(sender);
	switch(result) {
		case BehaveResult.Failure:
			Reset5(sender);
			return BehaveResult.Failure;
		
		case BehaveResult.Running:
			return BehaveResult.Running;
	}
	// Reached only when Tick0 returned Success. The result of Tick1 (FindNearestTarget) becomes
	// the result of this node, with no reset of its own on this path.
	return Tick1(sender);
}
void Reset5(Tree sender) {
	if(!rst5) {
		return;
	}
	Reset1(sender);
	Reset0(sender);
	rst5 = false;
}
bool rst6;
BehaveResult Tick6(Tree sender) {
	rst6 = true;
	SetActiveComponent(6);
	var result = BehaveResult.Success;
	result = (BehaveResult)((sender).TickAgent(0x04, init6, sender, string.Empty, 0));
	sender.LastTickedAction = 0x04;
	init6 = result != BehaveResult.Running;
	if(result == BehaveResult.Success) {
		Reset6(sender);
		return BehaveResult.Success;
	}
	if(result == BehaveResult.Failure) {
		Reset6(sender);
		return BehaveResult.Failure;
	}
	return BehaveResult.Running;
}
void Reset6(Tree sender) {
	if(!rst6) {
		return;
	}
	init6 = true;
	(sender).ResetAgent(0x04, sender, string.Empty, 0);
	rst6 = false;
}
int idx7 = 0;
bool rst7;
/// <summary>
/// This is a selector over Tick9 and Tick10, and Success from either child ends it. Worked example:
/// Tick9 fails, so idx7 becomes 1 and the method returns Running without trying Tick10. On the next
/// call Tick10 runs, and if it also fails, idx7 becomes 2 and the method returns Failure.
/// </summary>
BehaveResult Tick7(Tree sender) {
	rst7 = true;
	SetActiveComponent(7);
	BehaveResult result;
	switch(idx7) {
		case 0:
			result = Tick9(sender);
			break;
		case 1:
			result = Tick10(sender);
			break;
		// If idx7 has passed the last child, the selector resets and reports Failure, as when all
		// options fail.
		default: 
			Reset7(sender);
			return BehaveResult.Failure;
	}
	switch(result) {
		case BehaveResult.Failure: {
			idx7++;
			if(idx7 >= 2) {
				Reset7(sender);
				return BehaveResult.Failure;
			}
			return BehaveResult.Running;
		}
		case BehaveResult.Success: {
			Reset7(sender);
			return BehaveResult.Success;
		}
		default: 
			return BehaveResult.Running;
	}
}
void Reset7(Tree sender) {
	if(!rst7) {
		return;
	}
	idx7 = 0;
	Reset9(sender);
	Reset10(sender);
	rst7 = false;
}
bool rst8;
/// <summary>
/// This is a leaf for CancelPath. It runs only through Tick9, after Tick11 has succeeded.
/// </summary>
BehaveResult Tick8(Tree sender) {
	rst8 = true;
	SetActiveComponent(8);
	var result = BehaveResult.Success;
	result = (BehaveResult)((sender).TickAgent(0x01, init8, sender, string.Empty, 0));
	sender.LastTickedAction = 0x01;
	init8 = result != BehaveResult.Running;
	if(result == BehaveResult.Success) {
		Reset8(sender);
		return BehaveResult.Success;
	}
	if(result == BehaveResult.Failure) {
		Reset8(sender);
		return BehaveResult.Failure;
	}
	return BehaveResult.Running;
}
void Reset8(Tree sender) {
	if(!rst8) {
		return;
	}
	init8 = true;
	(sender).ResetAgent(0x01, sender, string.Empty, 0);
	rst8 = false;
}
bool rst9;
/// <summary>
/// Runs Tick11, a two-step check, and ticks Tick8 (CancelPath) only once that check has succeeded.
/// The check is re-entered on each call until it finishes.
/// </summary>
BehaveResult Tick9(Tree sender) {
	rst9 = true;
	SetActiveComponent(9);
	var result = BehaveResult.Success;
	result = Tick11(sender);
	switch(result) {
		case BehaveResult.Failure:
			Reset9(sender);
			return BehaveResult.Failure;
		
		case BehaveResult.Running:
			return BehaveResult.Running;
	}
	return Tick8(sender);
}
void Reset9(Tree sender) {
	if(!rst9) {
		return;
	}
	Reset8(sender);
	Reset11(sender);
	rst9 = false;
}
bool rst10;
/// <summary>
/// Runs Tick14, a two-step check, and ticks Tick2 (PathToTarget) only once that check has
/// succeeded. The check is re-entered on each call.
/// </summary>
BehaveResult Tick10(Tree sender) {
	rst10 = true;
	SetActiveComponent(10);
	var result = BehaveResult.Success;
	result = Tick14(sender);
	switch(result) {
		case BehaveResult.Failure:
			Reset10(sender);
			return BehaveResult.Failure;
		
		case BehaveResult.Running:
			return BehaveResult.Running;
	}
	return Tick2(sender);
}
void Reset10(Tree sender) {
	if(!rst10) {
		return;
	}
	Reset2(sender);
	Reset14(sender);
	rst10 = false;
}
int idx11 = 0;
bool rst11;
/// <summary>
/// This is a two-child sequence: CheckIsPathing, then CheckTargetAttackable. Unlike Tick4, it
/// always returns Running after the first child succeeds, so the second check runs on the next
/// tick.
/// </summary>
BehaveResult Tick11(Tree sender) {
	rst11 = true;
	SetActiveComponent(11);
	BehaveResult result;
	switch(idx11) {
		case 0:
			result = Tick12(sender);
			break;
		case 1:
			result = Tick6(sender);
			break;
		default: 
			Reset11(sender);
			return BehaveResult.Success;
	}
	switch(result) {
		case BehaveResult.Success: {
			idx11++;
			if(idx11 >= 2) {
				Reset11(sender);
				return BehaveResult.Success;
			}
			return BehaveResult.Running;
		}
		case BehaveResult.Failure: {
			Reset11(sender);
			return BehaveResult.Failure;
		}
		default: 
			return BehaveResult.Running;
	}
}
void Reset11(Tree sender) {
	if(!rst11) {
		return;
	}
	idx11 = 0;
	Reset12(sender);
	Reset6(sender);
	rst11 = false;
}
bool rst12;
BehaveResult Tick12(Tree sender) {
	rst12 = true;
	SetActiveComponent(12);
	var result = BehaveResult.Success;
	result = (BehaveResult)((sender).TickAgent(0x03, init12, sender, string.Empty, 0));
	sender.LastTickedAction = 0x03;
	init12 = result != BehaveResult.Running;
	if(result == BehaveResult.Success) {
		Reset12(sender);
		return BehaveResult.Success;
	}
	if(result == BehaveResult.Failure) {
		Reset12(sender);
		return BehaveResult.Failure;
	}
	return BehaveResult.Running;
}
void Reset12(Tree sender) {
	if(!rst12) {
		return;
	}
	init12 = true;
	(sender).ResetAgent(0x03, sender, string.Empty, 0);
	rst12 = false;
}
bool rst13;
BehaveResult Tick13(Tree sender) {
	// This leaf runs CheckTargetAttackable, the same action id 0x04 as Tick6, but inverts the
	// result. Because it has its own init13 flag, its first-tick state is tracked separately from
	// Tick6.
	rst13 = true;
	SetActiveComponent(13);
	var result = BehaveResult.Success;
	result = (BehaveResult)((sender).TickAgent(0x04, init13, sender, string.Empty, 0));
	sender.LastTickedAction = 0x04;
	init13 = result != BehaveResult.Running;
	// An agent Success is reported as Failure. Running is left unchanged.
	if(result == BehaveResult.Success) {
		Reset13(sender);
		return BehaveResult.Failure;
	}
	if(result == BehaveResult.Failure) {
		Reset13(sender);
		return BehaveResult.Success;
	}
	return BehaveResult.Running;
}
void Reset13(Tree sender) {
	if(!rst13) {
		return;
	}
	init13 = true;
	(sender).ResetAgent(0x04, sender, string.Empty, 0);
	rst13 = false;
}
int idx14 = 0;
bool rst14;
/// <summary>
/// This is a two-child sequence: the inverted attackable check in Tick13, then ShouldRepath in
/// Tick3. It returns Running between the two children.
/// </summary>
BehaveResult Tick14(Tree sender) {
	rst14 = true;
	SetActiveComponent(14);
	BehaveResult result;
	switch(idx14) {
		case 0:
			result = Tick13(sender);
			break;
		case 1:
			result = Tick3(sender);
			break;
		default: 
			Reset14(sender);
			return BehaveResult.Success;
	}
	switch(result) {
		case BehaveResult.Success: {
			idx14++;
			if(idx14 >= 2) {
				Reset14(sender);
				return BehaveResult.Success;
			}
			return BehaveResult.Running;
		}
		case BehaveResult.Failure: {
			Reset14(sender);
			return BehaveResult.Failure;
		}
		default: 
			return BehaveResult.Running;
	}
}
void Reset14(Tree sender) {
	if(!rst14) {
		return;
	}
	idx14 = 0;
	Reset13(sender);
	Reset3(sender);
	rst14 = false;
}
bool rst15;
/// <summary>
/// This leaf inverts CheckControlOverride. The root sequence therefore continues past it only when
/// the override check fails.
/// </summary>
BehaveResult Tick15(Tree sender) {
	rst15 = true;
	SetActiveComponent(15);
	var result = BehaveResult.Success;
	result = (BehaveResult)((sender).TickAgent(0x02, init15, sender, string.Empty, 0));
	sender.LastTickedAction = 0x02;
	init15 = result != BehaveResult.Running;
	if(result == BehaveResult.Success) {
		Reset15(sender);
		return BehaveResult.Failure;
	}
	if(result == BehaveResult.Failure) {
		Reset15(sender);
		return BehaveResult.Success;
	}
	return BehaveResult.Running;
}
void Reset15(Tree sender) {
	if(!rst15) {
		return;
	}
	init15 = true;
	(sender).ResetAgent(0x02, sender, string.Empty, 0);
	rst15 = false;
}
int idx16 = 0;
bool rst16;
/// <summary>
/// This is a selector: it first tries Tick17 (HasManualTarget). If that fails, it returns Running
/// and tries Tick5, the find-target branch, on the next call. If both fail, it fails.
/// </summary>
BehaveResult Tick16(Tree sender) {
	rst16 = true;
	SetActiveComponent(16);
	BehaveResult result;
	switch(idx16) {
		case 0:
			result = Tick17(sender);
			break;
		case 1:
			result = Tick5(sender);
			break;
		default: 
			Reset16(sender);
			return BehaveResult.Failure;
	}
	switch(result) {
		case BehaveResult.Failure: {
			idx16++;
			if(idx16 >= 2) {
				Reset16(sender);
				return BehaveResult.Failure;
			}
			return BehaveResult.Running;
		}
		case BehaveResult.Success: {
			Reset16(sender);
			return BehaveResult.Success;
		}
		default: 
			return BehaveResult.Running;
	}
}
void Reset16(Tree sender) {
	if(!rst16) {
		return;
	}
	idx16 = 0;
	Reset17(sender);
	Reset5(sender);
	rst16 = false;
}
bool rst17;
/// <summary>
/// This leaf runs HasManualTarget, and its result is passed up without inversion.
/// </summary>
BehaveResult Tick17(Tree sender) {
	rst17 = true;
	SetActiveComponent(17);
	var result = BehaveResult.Success;
	result = (BehaveResult)((sender).TickAgent(0x06, init17, sender, string.Empty, 0));
	sender.LastTickedAction = 0x06;
	init17 = result != BehaveResult.Running;
	if(result == BehaveResult.Success) {
		Reset17(sender);
		return BehaveResult.Success;
	}
	if(result == BehaveResult.Failure) {
		Reset17(sender);
		return BehaveResult.Failure;
	}
	return BehaveResult.Running;
}
/// <summary>
/// Resetting this leaf restores init17 and calls ResetAgent for id 0x06.
/// </summary>
void Reset17(Tree sender) {
	if(!rst17) {
		return;
	}
	init17 = true;
	(sender).ResetAgent(0x06, sender, string.Empty, 0);
	rst17 = false;
}
}
