/*
 * Request kind, Normal or IntelOnly; Normal is zero and so the default.
 */
namespace Apex.PathFinding
{
	public enum RequestType
	{
		Normal,
		IntelOnly
	}
}
