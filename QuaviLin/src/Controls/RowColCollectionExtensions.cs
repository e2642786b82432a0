/*
 * Finds the nearest row or column before or after an index that is actually on screen, meaning it
 * is IsVisible and has a displayed height or width above zero. Collections that are neither rows
 * nor columns skip the search and get the not-found value.
 */
using C1.Win.C1FlexGrid;
using System;
using C1Column = C1.Win.C1FlexGrid.Column;

namespace QuaviLin.Controls
{
    /// <summary>
    /// Rowまたは<seealso cref="C1Column"/>のコレクションの拡張メソッド
    /// </summary>
    public static class RowColCollectionExtensions
    {
        /// <summary>
        /// 表示可能な前の行番号または列番号を取得します
        /// </summary>
        /// <param name="index">現在選んでいる位置</param>
        /// <returns>表示可能な前の行番号または列番号</returns>
        public static int GetShowPrevious(this RowColCollection rowColCollection, int index)
        {
            if (index >= rowColCollection.Count)
            {
                // An index past the end is clamped so the backward scan starts at the last item;
                // for example, with Count 10, index 15 starts the scan at 9.
                index = rowColCollection.Count;
            }

            if (rowColCollection is RowCollection)
            {
                // The scan stops above the fixed rows or columns, so a fixed row or column is
                // never returned.
                for (int i = index - 1; i >= rowColCollection.Fixed; i--)
                {
                    Row row = ((RowCollection)rowColCollection)[i];
                    if (((RowCol)row).IsVisible && row.HeightDisplay > 0)
                    {
                        return i;
                    }
                }
            }
            else if (rowColCollection is ColumnCollection)
            {
                for (int i = index - 1; i >= rowColCollection.Fixed; i--)
                {
                    C1Column column = ((ColumnCollection)rowColCollection)[i];
                    if (((RowCol)column).IsVisible && column.WidthDisplay > 0)
                    {
                        return i;
                    }
                }
            }

            // Not found is Fixed - 1, one below the first scrollable index, so callers can test
            // the result against Fixed.
            return rowColCollection.Fixed - 1;
        }

        /// <summary>
        /// 表示可能な次の行番号または列番号を取得します
        /// </summary>
        /// <param name="index">現在選んでいる位置</param>
        /// <returns>表示可能な次行番号または列番号</returns>
        public static int GetShowNext(this RowColCollection rowColCollection, int index)
        {
            if (index < 0)
            {
                // Any negative index becomes -1, so the forward scan starts at 0.
                index = -1;
            }

            if (rowColCollection is RowCollection)
            {
                // Unlike GetShowPrevious, this scan starts at 0 and does not skip fixed rows or
                // columns.
                for (int i = index + 1; i < ((RowCollection)rowColCollection).Count; i++)
                {
                    Row row = ((RowCollection)rowColCollection)[i];
                    if (((RowCol)row).IsVisible && row.HeightDisplay > 0)
                    {
                        return i;
                    }
                }
            }
            else if (rowColCollection is ColumnCollection)
            {
                for (int i = index + 1; i < ((ColumnCollection)rowColCollection).Count; i++)
                {
                    C1Column column = ((ColumnCollection)rowColCollection)[i];
                    if (((RowCol)column).IsVisible && column.WidthDisplay > 0)
                    {
                        return i;
                    }
                }
            }

            // Not found is Count, one past the last index.
            return rowColCollection.Count;
        }
    }
}
