/*
 * Moves a block of consecutive list items to another position by removing them and reinserting
 * them in order.
 */
using System.Collections;
using System.Collections.Generic;

namespace DravoDex.Net.System.Collections
{
    /// <summary>
    /// Listの拡張ﾒｿｯﾄﾞ
    /// </summary>
    public static class IListExtensions
    {
        /// <summary>
        /// 指定された要素の位置を移動。
        /// </summary>
        /// <param name="list"></param>
        /// <param name="index">移動する範囲の開始位置。</param>
        /// <param name="count">移動する範囲の要素数。</param>
        /// <param name="moveToIndex">移動先の位置。</param>
        public static void Move(this IList list, int index, int count, int moveToIndex)
        {
            // moveToIndex refers to positions before the removal, so a forward move is shifted
            // back by count. For example, [a,b,c,d,e] with index 1, count 2 and moveToIndex 4
            // inserts at 2 after b and c are removed, giving [a,d,b,c,e].
            if (index < moveToIndex)
                moveToIndex -= count;
            var content = new List<object>();
            for (int i = 0; i < count; i++)
            {
                content.Add(list[index]);
                list.RemoveAt(index);
            }
            for (int i = 0; i < count; i++)
            {
                list.Insert(moveToIndex + i, content[i]);
            }
        }
    }
}
