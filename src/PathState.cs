/// <summary>
/// Path lifecycle states in declared order, from Created through the queues and Processing to
/// Returned.
/// </summary>
public enum PathState
{
	Created,
	PathQueue,
	Processing,
	ReturnQueue,
	Returned
}
