/*
 * Two behaviour trees for the Behave runtime, plus an abstract agent base. The "Hero" tree's Tick
 * records the agent and data, then runs a two-child chain held in idx1. The first child ticks a
 * BTZombien_BTT0 subtree. The second child reaches a BTZombien_BTT2 subtree through a one-child
 * wrapper. When a child fails, the next child is tried on the following tick. TickAgent and
 * ResetAgent route action ids 1 to 9 to per-id init, tick and reset delegates, or to the agent's
 * own Tick and Reset. A Reset that arrives during a tick is held in resetRequest and applied once
 * the tick ends.
 */
using System.Collections;using Behave.Runtime;
using BehaveList=System.Collections.Generic.List<Behave.Runtime.Behave>;
#region Jet Behave -  -  AI Agents - Hero
/// <summary>
/// Core.Init runs first. The two-argument form then calls Init(agent) and, when reflectAgent is
/// true, ReflectForwards(agent). The one-argument form always passes true.
/// </summary>
public class BTZombien_BTT1:Tree{internal BTZombien_BTT1(IAgent agent,bool reflectAgent):base(){Core.Init();if(resetRequest){}Init(agent);if(reflectAgent){ReflectForwards(agent);}}internal BTZombien_BTT1(IAgent agent):this(agent,true){}
/// <summary>
/// activeAgent and activeData hold values only while Tick or Reset runs, and are null otherwise.
/// activeID and the two parameters are meaningful only inside TickAgent or ResetAgent. ref0 and
/// ref2 are created once per instance and reused on every tick, so their progress carries across
/// ticks until they are reset.
/// </summary>
int activeComponent=-1;int activeID=-1;string activeStringParameter=string.Empty;float activeFloatParameter=0f;IAgent activeAgent=null;object activeData=null;Tree activeReferenceTree=null;float lastTickTime=0f;int lastTicked=0 ;BLZombien_BT.ContextType activeContext=BLZombien_BT.ContextType.Unknown;BLZombien_BT.ActionType lastTickedAction=BLZombien_BT.ActionType.Unknown;BLZombien_BT.DecoratorType lastTickedDecorator=BLZombien_BT.DecoratorType.Unknown;bool tickActive=false;bool resetRequest=false;bool init=false;BTZombien_BTT0 ref0=new BTZombien_BTT0();BTZombien_BTT2 ref2=new BTZombien_BTT2();
/// <summary>
/// Only Core.Init runs here: no agent is passed to Init and no forwards are bound, so every action
/// id falls back to sender.ActiveAgent.
/// </summary>
internal BTZombien_BTT1():base(){Core.Init();}
public override System.Type LibraryActions{get{return typeof(BLZombien_BT.ActionType);}}
public override bool TickActive{get{return tickActive;}}
/// <summary>
/// Any int is cast straight to ContextType with no range check.
/// </summary>
public override int ActiveContext{get{return (int) activeContext;}set{activeContext=(BLZombien_BT.ContextType) value;}}
public override float Frequency{get{return 1f;}}
public override int ActiveID{get{return activeID;}}
public override string ActiveStringParameter{get{return activeStringParameter;}}
public override float ActiveFloatParameter{get{return activeFloatParameter;}}
public override IAgent ActiveAgent{get{return activeAgent;}}
public override object ActiveData{get{return activeData;}}
public override int LastTicked{get{return lastTicked;}}
/// <summary>
/// Both this setter and the decorator setter below also write lastTicked, so lastTicked holds, as
/// an int, whichever of the two was set most recently.
/// </summary>
public override int LastTickedAction{get{return (int) lastTickedAction;}set{lastTickedAction=(BLZombien_BT.ActionType) value;lastTicked=(int)lastTickedAction;}}
public override int LastTickedDecorator{get{return (int) lastTickedDecorator;}set{lastTickedDecorator=(BLZombien_BT.DecoratorType) value;lastTicked=(int)lastTickedDecorator;}}
public override float LastTickTime{get{return lastTickTime;}}
public override string Name{get{return "Hero";}}public override string ToString(){return Name;}
public override int ActiveComponent{get{return activeComponent;}}
public override bool TickInit{get{return init;}}
public override Tree ActiveReferenceTree{get{return activeReferenceTree;}}
public override int DataSize{get{return 205;}}
public override bool DebugAvailable{get{return false;}}
public override byte [ ] AssetData{get{return null;}}
/// <summary>
/// Always reports true; assignments are ignored.
/// </summary>
public override bool Plugged{get{return true;}set{}}
/// <summary>
/// Only components 0 and 2 own a subtree. Components 1 and 3 are composite nodes, so they set
/// activeReferenceTree to null. Tick1 sets 1 before its child sets 0, or 3 and then 2, so after a
/// tick the innermost component visited is the one left recorded.
/// </summary>
void SetActiveComponent(int id){activeComponent=id;switch(id){case 0:activeReferenceTree=ref0;break;case 2:activeReferenceTree=ref2;break;default:activeReferenceTree=null;break;}}
/// <summary>
/// lastTickTime is taken before ticking. A Reset call made while Tick1 is on the stack only sets
/// resetRequest, because tickActive is true. That deferred reset runs here after tickActive is
/// cleared, so composite state is never torn down mid-tick.
/// </summary>
public override BehaveResult Tick(IAgent agent,Tree sender,object data){tickActive=true;activeAgent=agent;activeData=data;lastTickTime=Resources.Time;BehaveResult result=Tick1(sender);activeData=null;activeAgent=null;tickActive=false;if(resetRequest){Reset(agent,sender,data);}return (BehaveResult) result;}
/// <summary>
/// Reset1 resets only components ticked since their last reset. The last-ticked markers and the
/// context are then returned to Unknown.
/// </summary>
public override void Reset(IAgent agent,Tree sender,object data){ if(tickActive){resetRequest=true;return;}resetRequest=false;activeAgent=agent;activeData=data;Reset1(sender);activeData=null;activeAgent=null;lastTickedAction=BLZombien_BT.ActionType.Unknown;lastTickedDecorator=BLZombien_BT.DecoratorType.Unknown;activeContext=BLZombien_BT.ContextType.Unknown;}
/// <summary>
/// Ids 1 to 9 each select one action's three forwards. The init forward is consulted only when init
/// is true, and only a Failure from it ends the call. On Success or Running, control falls through
/// and the tick forward runs in the same call. For example, with id 7, init true, AIFPathToTarget
/// returning Running and ATFPathToTarget unbound, the result comes from
/// sender.ActiveAgent.Tick(sender).
/// </summary>
public override BehaveResult TickAgent(int id,bool init,Tree sender,string stringParameter,float floatParameter){BehaveResult treeReturnResult=(BehaveResult)BehaveResult.Success;activeID=id;this.init=init;activeStringParameter=stringParameter;activeFloatParameter=floatParameter;switch(id){case 8:if (init && AIFShouldFindTarget!=null && AIFShouldFindTarget(sender)==(BehaveResult)BehaveResult.Failure){treeReturnResult=(BehaveResult)BehaveResult.Failure;}else if (ATFShouldFindTarget !=null){treeReturnResult=(BehaveResult) ATFShouldFindTarget(sender);}else{treeReturnResult=(BehaveResult) sender.ActiveAgent.Tick(sender);}break;
case 5:if (init && AIFFindNearestTarget!=null && AIFFindNearestTarget(sender)==(BehaveResult)BehaveResult.Failure){treeReturnResult=(BehaveResult)BehaveResult.Failure;}else if (ATFFindNearestTarget !=null){treeReturnResult=(BehaveResult) ATFFindNearestTarget(sender);}else{treeReturnResult=(BehaveResult) sender.ActiveAgent.Tick(sender);}break;
case 7:if (init && AIFPathToTarget!=null && AIFPathToTarget(sender)==(BehaveResult)BehaveResult.Failure){treeReturnResult=(BehaveResult)BehaveResult.Failure;}else if (ATFPathToTarget !=null){treeReturnResult=(BehaveResult) ATFPathToTarget(sender);}else{treeReturnResult=(BehaveResult) sender.ActiveAgent.Tick(sender);}break;
case 9:if (init && AIFShouldRepath!=null && AIFShouldRepath(sender)==(BehaveResult)BehaveResult.Failure){treeReturnResult=(BehaveResult)BehaveResult.Failure;}else if (ATFShouldRepath !=null){treeReturnResult=(BehaveResult) ATFShouldRepath(sender);}else{treeReturnResult=(BehaveResult) sender.ActiveAgent.Tick(sender);}break;
case 4:if (init && AIFCheckTargetAttackable!=null && AIFCheckTargetAttackable(sender)==(BehaveResult)BehaveResult.Failure){treeReturnResult=(BehaveResult)BehaveResult.Failure;}else if (ATFCheckTargetAttackable !=null){treeReturnResult=(BehaveResult) ATFCheckTargetAttackable(sender);}else{treeReturnResult=(BehaveResult) sender.ActiveAgent.Tick(sender);}break;
case 1:if (init && AIFCancelPath!=null && AIFCancelPath(sender)==(BehaveResult)BehaveResult.Failure){treeReturnResult=(BehaveResult)BehaveResult.Failure;}else if (ATFCancelPath !=null){treeReturnResult=(BehaveResult) ATFCancelPath(sender);}else{treeReturnResult=(BehaveResult) sender.ActiveAgent.Tick(sender);}break;
case 3:if (init && AIFCheckIsPathing!=null && AIFCheckIsPathing(sender)==(BehaveResult)BehaveResult.Failure){treeReturnResult=(BehaveResult)BehaveResult.Failure;}else if (ATFCheckIsPathing !=null){treeReturnResult=(BehaveResult) ATFCheckIsPathing(sender);}else{treeReturnResult=(BehaveResult) sender.ActiveAgent.Tick(sender);}break;
case 2:if (init && AIFCheckControlOverride!=null && AIFCheckControlOverride(sender)==(BehaveResult)BehaveResult.Failure){treeReturnResult=(BehaveResult)BehaveResult.Failure;}else if (ATFCheckControlOverride !=null){treeReturnResult=(BehaveResult) ATFCheckControlOverride(sender);}else{treeReturnResult=(BehaveResult) sender.ActiveAgent.Tick(sender);}break;
case 6:if (init && AIFHasManualTarget!=null && AIFHasManualTarget(sender)==(BehaveResult)BehaveResult.Failure){treeReturnResult=(BehaveResult)BehaveResult.Failure;}else if (ATFHasManualTarget !=null){treeReturnResult=(BehaveResult) ATFHasManualTarget(sender);}else{treeReturnResult=(BehaveResult) sender.ActiveAgent.Tick(sender);}break;
// Ids outside 1 to 9 are logged and fail. In every case activeID and the parameters are cleared
// before returning, so they can be seen only during the call.
default:Resources.LogError("Tree evaluation error: Invalid ID: "+id);treeReturnResult=(BehaveResult)BehaveResult.Failure;break;}activeID=-1;activeStringParameter=string.Empty;activeFloatParameter=0f;return treeReturnResult;}
/// <summary>
/// A bound reset forward replaces the agent's Reset for that id and returns at once. Unbound ids,
/// and ids outside 1 to 9 (which are not logged here), fall through to
/// sender.ActiveAgent.Reset(sender).
/// </summary>
public override void ResetAgent(int id,Tree sender,string stringParameter,float floatParameter){activeID=id;activeStringParameter=stringParameter;activeFloatParameter=floatParameter;switch(id){case 8:if (ARFShouldFindTarget!=null){ARFShouldFindTarget(sender);activeID=-1;return;}break;
case 5:if (ARFFindNearestTarget!=null){ARFFindNearestTarget(sender);activeID=-1;return;}break;
case 7:if (ARFPathToTarget!=null){ARFPathToTarget(sender);activeID=-1;return;}break;
case 9:if (ARFShouldRepath!=null){ARFShouldRepath(sender);activeID=-1;return;}break;
case 4:if (ARFCheckTargetAttackable!=null){ARFCheckTargetAttackable(sender);activeID=-1;return;}break;
case 1:if (ARFCancelPath!=null){ARFCancelPath(sender);activeID=-1;return;}break;
case 3:if (ARFCheckIsPathing!=null){ARFCheckIsPathing(sender);activeID=-1;return;}break;
case 2:if (ARFCheckControlOverride!=null){ARFCheckControlOverride(sender);activeID=-1;return;}break;
case 6:if (ARFHasManualTarget!=null){ARFHasManualTarget(sender);activeID=-1;return;}break;
}sender.ActiveAgent.Reset(sender);activeID=-1;activeStringParameter=string.Empty;activeFloatParameter=0f;}
/// <summary>
/// Three delegates for each of the nine action ids: init and tick share the TickForward type, and
/// reset uses ResetForward. A null field means nothing is bound, and the routing in TickAgent and
/// ResetAgent then falls back to the agent.
/// </summary>
TickForward AIFShouldFindTarget=null;TickForward ATFShouldFindTarget=null;ResetForward ARFShouldFindTarget=null;TickForward AIFFindNearestTarget=null;TickForward ATFFindNearestTarget=null;ResetForward ARFFindNearestTarget=null;TickForward AIFPathToTarget=null;TickForward ATFPathToTarget=null;ResetForward ARFPathToTarget=null;TickForward AIFShouldRepath=null;TickForward ATFShouldRepath=null;ResetForward ARFShouldRepath=null;TickForward AIFCheckTargetAttackable=null;TickForward ATFCheckTargetAttackable=null;ResetForward ARFCheckTargetAttackable=null;TickForward AIFCancelPath=null;TickForward ATFCancelPath=null;ResetForward ARFCancelPath=null;TickForward AIFCheckIsPathing=null;TickForward ATFCheckIsPathing=null;ResetForward ARFCheckIsPathing=null;TickForward AIFCheckControlOverride=null;TickForward ATFCheckControlOverride=null;ResetForward ARFCheckControlOverride=null;TickForward AIFHasManualTarget=null;TickForward ATFHasManualTarget=null;ResetForward ARFHasManualTarget=null;
/// <summary>
/// The id-to-field mapping must match the cases in TickAgent and ResetAgent. An unknown id returns
/// false and changes nothing, and passing null unbinds the id. The tick and reset setters below
/// follow the same rules.
/// </summary>
public override bool SetInitForward(int id,TickForward init){switch (id){case 8:AIFShouldFindTarget=init;break;case 5:AIFFindNearestTarget=init;break;case 7:AIFPathToTarget=init;break;case 9:AIFShouldRepath=init;break;case 4:AIFCheckTargetAttackable=init;break;case 1:AIFCancelPath=init;break;case 3:AIFCheckIsPathing=init;break;case 2:AIFCheckControlOverride=init;break;case 6:AIFHasManualTarget=init;break;default:return false;}return true;}
public override bool SetTickForward(int id,TickForward tick){switch (id){case 8:ATFShouldFindTarget=tick;break;case 5:ATFFindNearestTarget=tick;break;case 7:ATFPathToTarget=tick;break;case 9:ATFShouldRepath=tick;break;case 4:ATFCheckTargetAttackable=tick;break;case 1:ATFCancelPath=tick;break;case 3:ATFCheckIsPathing=tick;break;case 2:ATFCheckControlOverride=tick;break;case 6:ATFHasManualTarget=tick;break;default:return false;}return true;}
public override bool SetResetForward(int id,ResetForward reset){switch (id){case 8:ARFShouldFindTarget=reset;break;case 5:ARFFindNearestTarget=reset;break;case 7:ARFPathToTarget=reset;break;case 9:ARFShouldRepath=reset;break;case 4:ARFCheckTargetAttackable=reset;break;case 1:ARFCancelPath=reset;break;case 3:ARFCheckIsPathing=reset;break;case 2:ARFCheckControlOverride=reset;break;case 6:ARFHasManualTarget=reset;break;default:return false;}return true;}
/// <summary>
/// A null target skips all nine calls. Otherwise each id is passed to the base overload with a
/// name, and the ids used here must stay in step with the switch cases above.
/// </summary>
public override void ReflectForwards(object target){if(target!=null){
base.ReflectForwards(target,8,"ShouldFindTargetAction");base.ReflectForwards(target,5,"FindNearestTargetAction");base.ReflectForwards(target,7,"PathToTargetAction");base.ReflectForwards(target,9,"ShouldRepathAction");base.ReflectForwards(target,4,"CheckTargetAttackableAction");base.ReflectForwards(target,1,"CancelPathAction");base.ReflectForwards(target,3,"CheckIsPathingAction");base.ReflectForwards(target,2,"CheckControlOverrideAction");base.ReflectForwards(target,6,"HasManualTargetAction");
}}
public override void ResetForwards(object target){
// Each of the 27 fields is passed by ref, together with target, so Resources.ClearDelegate can
// replace the stored delegate.
Resources.ClearDelegate<TickForward>(ref AIFShouldFindTarget,target);Resources.ClearDelegate<TickForward>(ref ATFShouldFindTarget,target);Resources.ClearDelegate<ResetForward>(ref ARFShouldFindTarget,target);Resources.ClearDelegate<TickForward>(ref AIFFindNearestTarget,target);Resources.ClearDelegate<TickForward>(ref ATFFindNearestTarget,target);Resources.ClearDelegate<ResetForward>(ref ARFFindNearestTarget,target);Resources.ClearDelegate<TickForward>(ref AIFPathToTarget,target);Resources.ClearDelegate<TickForward>(ref ATFPathToTarget,target);Resources.ClearDelegate<ResetForward>(ref ARFPathToTarget,target);Resources.ClearDelegate<TickForward>(ref AIFShouldRepath,target);Resources.ClearDelegate<TickForward>(ref ATFShouldRepath,target);Resources.ClearDelegate<ResetForward>(ref ARFShouldRepath,target);Resources.ClearDelegate<TickForward>(ref AIFCheckTargetAttackable,target);Resources.ClearDelegate<TickForward>(ref ATFCheckTargetAttackable,target);Resources.ClearDelegate<ResetForward>(ref ARFCheckTargetAttackable,target);Resources.ClearDelegate<TickForward>(ref AIFCancelPath,target);Resources.ClearDelegate<TickForward>(ref ATFCancelPath,target);Resources.ClearDelegate<ResetForward>(ref ARFCancelPath,target);Resources.ClearDelegate<TickForward>(ref AIFCheckIsPathing,target);Resources.ClearDelegate<TickForward>(ref ATFCheckIsPathing,target);Resources.ClearDelegate<ResetForward>(ref ARFCheckIsPathing,target);Resources.ClearDelegate<TickForward>(ref AIFCheckControlOverride,target);Resources.ClearDelegate<TickForward>(ref ATFCheckControlOverride,target);Resources.ClearDelegate<ResetForward>(ref ARFCheckControlOverride,target);Resources.ClearDelegate<TickForward>(ref AIFHasManualTarget,target);Resources.ClearDelegate<TickForward>(ref ATFHasManualTarget,target);Resources.ClearDelegate<ResetForward>(ref ARFHasManualTarget,target);
}
/// <summary>
/// ref0 receives sender.ActiveAgent and sender.ActiveData, taken from the tree passed into Tick,
/// not from this tree's own fields. A finished result (Success or Failure) resets ref0 at once so
/// the next tick starts fresh. Any other result is reported as Running, and ref0 is left mid-run.
/// </summary>
BehaveResult Tick0(Tree sender){rst0=true;SetActiveComponent(0);BehaveResult result=ref0.Tick(sender.ActiveAgent,sender,sender.ActiveData);switch(result){case BehaveResult.Success:Reset0(sender);return BehaveResult.Success;case BehaveResult.Failure:Reset0(sender);return BehaveResult.Failure;default:return BehaveResult.Running;}}
/// <summary>
/// rst0 makes Reset0 a no-op unless ref0 has been ticked since its last reset, so the resets from
/// Tick0 and Reset1 never reset it twice.
/// </summary>
void Reset0(Tree sender){if(!rst0){return;}ref0.Reset(sender.ActiveAgent,sender,sender.ActiveData);rst0=false;}bool rst0=false;
/// <summary>
/// idx1 is the cursor over two children. Trace: on the first tick, idx1 is 0 and Tick0 fails, so
/// idx1 becomes 1 and the result is Running rather than Failure. On the next tick, Tick3 reaches
/// ref2, which fails, so idx1 becomes 2, Reset1 runs and Failure is returned. Success from either
/// child resets the chain and returns Success.
/// </summary>
BehaveResult Tick1(Tree sender){rst1=true;SetActiveComponent(1);BehaveResult result;switch(idx1){case 0:result=Tick0(sender);break;case 1:result=Tick3(sender);break;default:Reset1(sender);return BehaveResult.Failure;}switch(result){case BehaveResult.Failure:{idx1++;if(idx1>=2){Reset1(sender);return  BehaveResult.Failure;}else{return BehaveResult.Running;}}case BehaveResult.Success:{Reset1(sender);return BehaveResult.Success;}default:return BehaveResult.Running;}}
/// <summary>
/// Resets return idx1 to 0 so the chain restarts at the first child. Each child's own flag decides
/// whether it has anything to reset.
/// </summary>
void Reset1(Tree sender){if(!rst1){return;}idx1=0;Reset0(sender);Reset3(sender);rst1=false;}int idx1=0;bool rst1=false;
/// <summary>
/// Works like Tick0, but for ref2.
/// </summary>
BehaveResult Tick2(Tree sender){rst2=true;SetActiveComponent(2);BehaveResult result=ref2.Tick(sender.ActiveAgent,sender,sender.ActiveData);switch(result){case BehaveResult.Success:Reset2(sender);return BehaveResult.Success;case BehaveResult.Failure:Reset2(sender);return BehaveResult.Failure;default:return BehaveResult.Running;}}
void Reset2(Tree sender){if(!rst2){return;}ref2.Reset(sender.ActiveAgent,sender,sender.ActiveData);rst2=false;}bool rst2=false;
/// <summary>
/// A pass-through over Tick2 that records component 3. It reports Tick2's result unchanged and
/// resets itself once Tick2 finishes.
/// </summary>
BehaveResult Tick3(Tree sender){rst3=true;SetActiveComponent(3);switch(Tick2(sender)){case BehaveResult.Success:{Reset3(sender);return BehaveResult.Success;}case BehaveResult.Failure:{Reset3(sender);return BehaveResult.Failure;}default:return BehaveResult.Running;}}
void Reset3(Tree sender){if(!rst3){return;}Reset2(sender);rst3=false;}bool rst3=false;}
/// <summary>
/// Constructors follow the Hero tree's pattern, but ReflectForwards here does nothing, so
/// reflectAgent has no effect beyond Init(agent).
/// </summary>
public class BTZombien_BTT2:Tree{internal BTZombien_BTT2(IAgent agent,bool reflectAgent):base(){Core.Init();if(resetRequest){}Init(agent);if(reflectAgent){ReflectForwards(agent);}}internal BTZombien_BTT2(IAgent agent):this(agent,true){}
/// <summary>
/// No subtree fields: this tree holds no child trees.
/// </summary>
int activeComponent=-1;int activeID=-1;string activeStringParameter=string.Empty;float activeFloatParameter=0f;IAgent activeAgent=null;object activeData=null;Tree activeReferenceTree=null;float lastTickTime=0f;int lastTicked=0 ;BLZombien_BT.ContextType activeContext=BLZombien_BT.ContextType.Unknown;BLZombien_BT.ActionType lastTickedAction=BLZombien_BT.ActionType.Unknown;BLZombien_BT.DecoratorType lastTickedDecorator=BLZombien_BT.DecoratorType.Unknown;bool tickActive=false;bool resetRequest=false;bool init=false;
internal BTZombien_BTT2():base(){Core.Init();}
public override System.Type LibraryActions{get{return typeof(BLZombien_BT.ActionType);}}
public override bool TickActive{get{return tickActive;}}
public override int ActiveContext{get{return (int) activeContext;}set{activeContext=(BLZombien_BT.ContextType) value;}}
public override float Frequency{get{return 1f;}}
public override int ActiveID{get{return activeID;}}
public override string ActiveStringParameter{get{return activeStringParameter;}}
public override float ActiveFloatParameter{get{return activeFloatParameter;}}
public override IAgent ActiveAgent{get{return activeAgent;}}
public override object ActiveData{get{return activeData;}}
public override int LastTicked{get{return lastTicked;}}
public override int LastTickedAction{get{return (int) lastTickedAction;}set{lastTickedAction=(BLZombien_BT.ActionType) value;lastTicked=(int)lastTickedAction;}}
public override int LastTickedDecorator{get{return (int) lastTickedDecorator;}set{lastTickedDecorator=(BLZombien_BT.DecoratorType) value;lastTicked=(int)lastTickedDecorator;}}
public override float LastTickTime{get{return lastTickTime;}}
public override string Name{get{return "Patrol";}}public override string ToString(){return Name;}
public override int ActiveComponent{get{return activeComponent;}}
public override bool TickInit{get{return init;}}
public override Tree ActiveReferenceTree{get{return activeReferenceTree;}}
public override int DataSize{get{return 31;}}
public override bool DebugAvailable{get{return false;}}
public override byte [ ] AssetData{get{return null;}}
public override bool Plugged{get{return true;}set{}}
/// <summary>
/// Every id maps to a null reference tree.
/// </summary>
void SetActiveComponent(int id){activeComponent=id;switch(id){
default:activeReferenceTree=null;break;}}
/// <summary>
/// Ignores agent and data and always returns Failure. tickActive is set and cleared within the same
/// call, so Reset never sees it true, resetRequest stays false, and lastTickTime is never updated.
/// </summary>
public override BehaveResult Tick(IAgent agent,Tree sender,object data){tickActive=true;tickActive=false;return (BehaveResult)BehaveResult.Failure;}
/// <summary>
/// Only the last-ticked markers and the context are cleared. There is no composite state to reset.
/// </summary>
public override void Reset(IAgent agent,Tree sender,object data){ if(tickActive){resetRequest=true;return;}resetRequest=false;lastTickedAction=BLZombien_BT.ActionType.Unknown;lastTickedDecorator=BLZombien_BT.DecoratorType.Unknown;activeContext=BLZombien_BT.ContextType.Unknown;}
/// <summary>
/// Returns Success for every id, without calling any forward or the agent and without logging.
/// activeID and the parameters are set and then cleared within the same call.
/// </summary>
public override BehaveResult TickAgent(int id,bool init,Tree sender,string stringParameter,float floatParameter){BehaveResult treeReturnResult=(BehaveResult)BehaveResult.Success;activeID=id;this.init=init;activeStringParameter=stringParameter;activeFloatParameter=floatParameter;activeID=-1;activeStringParameter=string.Empty;activeFloatParameter=0f;return treeReturnResult;}
/// <summary>
/// Every id, known or not, is passed straight to sender.ActiveAgent.Reset(sender).
/// </summary>
public override void ResetAgent(int id,Tree sender,string stringParameter,float floatParameter){activeID=id;activeStringParameter=stringParameter;activeFloatParameter=floatParameter;sender.ActiveAgent.Reset(sender);activeID=-1;activeStringParameter=string.Empty;activeFloatParameter=0f;}
/// <summary>
/// These setters report true for any id but store nothing, unlike the Hero tree, which returns
/// false for unknown ids.
/// </summary>
public override bool SetInitForward(int id,TickForward init){return true;}
public override bool SetTickForward(int id,TickForward tick){return true;}
public override bool SetResetForward(int id,ResetForward reset){return true;}
/// <summary>
/// Both forward methods do nothing, since this tree holds no delegates.
/// </summary>
public override void ReflectForwards(object target){}
public override void ResetForwards(object target){}
}
/// <summary>
/// Abstract agent base: Tick reports Success and Reset does nothing unless overridden. So an action
/// the Hero tree sends to such an agent with no forward bound succeeds. SelectTopPriority returns
/// the first id given; called with no ids, the params array is empty and indexing it throws
/// IndexOutOfRangeException.
/// </summary>
public abstract class BAZombien_BT_NewAgentBlueprint1:IAgent{protected BAZombien_BT_NewAgentBlueprint1(){}public virtual BehaveResult Tick(Tree sender){return (BehaveResult) BehaveResult.Success;}public virtual void Reset(Tree sender){}public virtual int SelectTopPriority(Tree sender,params int[] ids){return ids[0];}}
#endregion
