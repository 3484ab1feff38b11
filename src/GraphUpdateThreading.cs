/// <summary>
/// Threading choice for graph updates: UnityThread, which is zero and the default, SeparateThread,
/// or SeparateAndUnityInit.
/// </summary>
public enum GraphUpdateThreading
{
	UnityThread,
	SeparateThread,
	SeparateAndUnityInit
}
