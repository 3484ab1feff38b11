/*
 * Declares a string key-value store: load with an optional default, store, check and delete.
 */
namespace ClientSDK.Renrevel
{
	public interface APICache
	{
		string LoadString(string key, string defaultValue = null);
		void StoreString(string key, string value);
		bool HasKey(string key);
		void DeleteKey(string key);
	}
}
