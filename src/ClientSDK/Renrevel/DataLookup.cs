/*
 * Declares an id-searchable set of DataObject items that can be exported as an array, list or
 * id-keyed dictionary.
 */
using System.Collections.Generic;
namespace ClientSDK.Renrevel
{
	public interface DataLookup<T>
	where T : class, DataObject
	{
		int Count { get; }
		T Find(string id);
		bool Contains(string id);
		bool Contains(T obj);
		T[] ToArray();
		List<T> ToList();
		Dictionary<string, T> ToMap();
	}
}
