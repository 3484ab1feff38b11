/*
 * Two-value enum, Min and Max, used to choose a queue ordering; Min is zero and so the default.
 */
namespace Apex.DataStructures
{
	public enum QueueType
	{
		Min,
		Max
	}
}
