/*
 * Builds a list in stored order and an Id dictionary from one snapshot of records. Lookups by id
 * use the dictionary, while lookups by object and the array use the list. ToList and ToMap return
 * copies that callers may change.
 */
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
            // Two records sharing an Id make ToDictionary throw ArgumentException, so a data table
            // with a repeated id fails when it is stored.
            _byId = _records.ToDictionary(x => x.Id);
        }

        public int Count
        {
            get { return _records.Count; }
        }

        public T Find(string id)
        {
            T record;
            return _byId.TryGetValue(id, out record) ? record : null;
        }

        public bool Contains(string id)
        {
            return _byId.ContainsKey(id);
        }

        public bool Contains(T obj)
        {
            return _records.Contains(obj);
        }

        public T[] ToArray()
        {
            return _records.ToArray();
        }

        public List<T> ToList()
        {
            return new List<T>(_records);
        }

        public Dictionary<string, T> ToMap()
        {
            return new Dictionary<string, T>(_byId);
        }
    }
}
