using System;
using System.Collections.Generic;
using System.Dynamic;

namespace DravoDex.Net.System.Collections
{
    /// <summary>
    /// Unlike KeyValuePair, this is a reference type with a settable Value. Key stays fixed after
    /// construction.
    /// </summary>
    [Serializable()]
    public class KeyValue<TKey, TValue>
    {
        public TKey Key { get; }

        public TValue Value { get; set; }

        /// <summary>
        /// ｺﾝｽﾄﾗｸﾀ
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public KeyValue(TKey key, TValue value)
        {
            this.Key = key;
            this.Value = value;
        }
    }

    /// <summary>
    /// KeyValue拡張
    /// </summary>
    public static class KeyValueExtensions
    {
        /// <summary>
        /// KeyValueのAdd拡張メソッド
        /// </summary>
        /// <param name="list"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void Add<TKey, TValue>(this List<KeyValue<TKey, TValue>> list, TKey key, TValue value)
        {
            // Nothing checks for an existing key, so the list may hold the same key more than
            // once.
            list.Add(new KeyValue<TKey, TValue>(key, value));
        }
    }
}
