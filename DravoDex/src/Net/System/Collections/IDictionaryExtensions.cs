/*
 * Adds key-value pairs to a dictionary one at a time through its collection Add. A duplicate key
 * therefore fails the same way a normal Add does, and the pairs added before it stay.
 */
using System.Collections.Generic;

namespace DravoDex.Net.System.Collections
{
    public static class IDictionaryExtensions
    {
        public static void AddRange<TKey, TValue>(this IDictionary<TKey, TValue> source, IEnumerable<KeyValuePair<TKey, TValue>> addPairs)
        {
            foreach (var addPair in addPairs)
            {
                source.Add(addPair);
            }
        }

        public static void Add<TKey, TValue>(this IDictionary<TKey, TValue> source, KeyValuePair<TKey, TValue> addPair)
        {
            source.Add(addPair);
        }
    }
}
