using System.Collections.Generic;
using System.Linq;

namespace ClientSDK.Renrevel
{
	/// <summary>
	/// The records in the order they were stored, found by Id.
	/// </summary>
	public class CachedLookup<T> : DataLookup<T> where T : class, DataObject
	{
		private readonly List<T> _records;
		private readonly Dictionary<string, T> _byId;

		public CachedLookup(IEnumerable<T> records)
		{
			_records = records.ToList();
			_byId = _records.ToDictionary(x => x.Id);
		}

		public int Count => _records.Count;

		public T Find(string id)
		{
			T record;
			return _byId.TryGetValue(id, out record) ? record : null;
		}

		public bool Contains(string id) => _byId.ContainsKey(id);

		public bool Contains(T obj) => _records.Contains(obj);

		public T[] ToArray() => _records.ToArray();

		public List<T> ToList() => new List<T>(_records);

		public Dictionary<string, T> ToMap() => new Dictionary<string, T>(_byId);
	}
}
