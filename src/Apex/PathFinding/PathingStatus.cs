/*
 * Status values for a path request; Running is zero, so a status that has never been set reads as
 * Running.
 */
namespace Apex.PathFinding
{
	public enum PathingStatus
	{
		Running,
		Failed,
		Decayed,
		StartOutsideGrid,
		EndOutsideGrid,
		NoRouteExists,
		DestinationBlocked,
		Complete
	}
}
