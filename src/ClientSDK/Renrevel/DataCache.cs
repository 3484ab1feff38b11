/*
 * Holds one lookup per record type. Store replaces any lookup already kept for that type. Find on
 * a type that was never stored returns a new empty lookup, so a later Find by id gives null
 * instead of throwing.
 */
using System;
using System.Collections.Generic;

namespace ClientSDK.Renrevel
{
    public static class DataCache
    {
        private static readonly Dictionary<Type, object> _lookups = new Dictionary<Type, object>();

        public static DataLookup<T> Find<T>() where T : class, DataObject
        {
            object lookup;
            return _lookups.TryGetValue(typeof(T), out lookup) ? (DataLookup<T>)lookup : new CachedLookup<T>(new T[0]);
        }

        public static void Store<T>(IEnumerable<T> records) where T : class, DataObject
        {
            _lookups[typeof(T)] = new CachedLookup<T>(records);
        }
    }
}
