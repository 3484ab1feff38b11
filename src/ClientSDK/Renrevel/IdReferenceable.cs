/*
 * Declares a contract for any object that exposes a string identifier.
 */
namespace ClientSDK.Renrevel
{
	public interface IdReferenceable
	{
		string Id { get; }
	}
}
