/// <summary>
/// Network status values; UNKNOWN is zero, so a status that has never been set reads as UNKNOWN.
/// </summary>
public enum NetworkStatus
{
	UNKNOWN,
	OFFLINE,
	ONLINE
}
