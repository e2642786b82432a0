/*
 * Splits a sequence into consecutive groups of a given size by numbering the items and grouping
 * them on index / count.
 */
using DravoDex.Net.Application;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DravoDex.Net.System.Collections
{
    /// <summary>
    /// IEnumerable拡張
    /// </summary>
    public static class IEnumerableExtensions
    {
        /// <summary>
        /// 指定ｻｲｽﾞに分割
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static IEnumerable<IEnumerable<T>> Chunk<T>(this IEnumerable<T> list, int count)
        {
            // Groups keep source order, so 5 items with count 2 give {0,1}, {2,3}, {4}. The query
            // is deferred: the source is read only when groups are first enumerated, and a count
            // of 0 throws DivideByZeroException only then.
            return list.Select((item, index) => new
            {
                Item = item,
                Index = index
            })
            .GroupBy(entry => entry.Index / count, entry => entry.Item);
        }
    }
}
