/// <summary>
/// Two-value enum, Connection or ModifyNode; Connection is zero and so the default.
/// </summary>
public enum ConnectionType
{
	Connection,
	ModifyNode
}
