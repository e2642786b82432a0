/*
 * Orders the rows of a BaseGrid for a custom sort on one column, set through the Col property
 * before sorting. Rows are grouped by the first terminal or location key column found in the grid.
 * Rows with an empty key go after keyed ones, and two keyless rows are ordered by their first
 * column. Keyed rows are compared on the sort column, with ties broken by the key. The result is
 * reversed according to the column's current sort flag.
 */
using C1.Win.C1FlexGrid;
using System;
using System.Collections;
using System.Reflection;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using System.Collections.Generic;

namespace SupportTool.Controls
{
    class BaseGrid_OriginalSortCompare : IComparer
    {
        /// <summary>
        /// The grid column index to sort on; it is only written from outside, and Compare reads it
        /// for every pair of rows.
        /// </summary>
        private int col;

        public int Col
        {
            set { col = value; }
        }

        public int Compare(object x, object y)
        {
            int nCompare = 0;

            try
            {
                string first = string.Empty;
                string second = string.Empty;
                string first_node = string.Empty;
                string second_node = string.Empty;

                // The sorted items are expected to be C1FlexGrid Row objects; anything else makes
                // the cast throw.
                Row col_x = (Row)x;
                Row col_y = (Row)y;

                BaseGrid bGrid = col_x.Grid as BaseGrid;
                if (bGrid == null)
                {
                    // Rows from a grid that is not a BaseGrid compare as equal, so their order is
                    // left to the sort routine.
                    return nCompare;
                }

                //ソート方向
                SortFlags sortType = bGrid.Cols[col].Sort;
                // The column's current flag is inverted, so a column now marked Ascending is
                // compared in descending order and anything else ascending. Each sort therefore
                // flips the direction.
                if (SortFlags.Ascending == sortType)
                {
                    sortType = SortFlags.Descending;
                }
                else
                {
                    sortType = SortFlags.Ascending;
                }

                string columnName = bGrid.Cols[col].Name;
                // Sorting on the first column compares its values as text, so "10" sorts before
                // "9".
                if(bGrid.Cols[0].Name == columnName)
                {
                    //行No指定時は行No基準でソートする
                    string xValue = SSCommon.TryParseString(bGrid.GetData(col_x.Index, col));
                    first = SSCommon.TryParseString(bGrid.GetData(col_y.Index, col));
                    nCompare = xValue.CompareTo(first);
                }
                else
                {
                    //端末番号が指定項目に存在するか
                    string colFirst = string.Empty;
                    bool isFirSet = false;
                    // Columns are scanned left to right, and the first of the four key columns
                    // found becomes the grouping key.
                    for (int i = 0; i < bGrid.Cols.Count; ++i)
                    {
                        string colName = bGrid.Cols[i].Name;
                        if(colName == "BI_NODE_NO"
                            || colName == "SI_IP_TERMINAL_NO"
                            || colName == "DLG_LOCATION_NAME"
                            || colName == "LOC_REG_LOC")
                        {
                            colFirst = bGrid.Cols[i].Name;
                        }

                        if (!string.IsNullOrEmpty(colFirst))
                        {
                            isFirSet = true;
                            break;
                        }

                    }

                    //端末番号が指定項目に存在する場合
                    if(isFirSet)
                    {
                        first_node = SSCommon.TryParseString(bGrid.GetData(col_x.Index, colFirst));
                        second_node = SSCommon.TryParseString(bGrid.GetData(col_y.Index, colFirst));
                    }
                    else
                    {
                        first_node = string.Empty;
                        second_node = string.Empty;
                    }

                    // Emptiness only counts when a key column exists; a grid without one compares
                    // all its rows directly on the sort column.
                    bool isFirNull = isFirSet && string.IsNullOrEmpty(first_node);
                    bool isSecNull = isFirSet && string.IsNullOrEmpty(second_node);

                    //null判断
                    if(isFirNull && isSecNull)
                    {
                        // Two rows that both lack a key are ordered by their first column and
                        // returned before the direction step, so they keep this order in both
                        // directions.
                        string xValue = SSCommon.TryParseString(bGrid.GetData(col_x.Index, bGrid.Cols[0].Name));
                        first = SSCommon.TryParseString(bGrid.GetData(col_y.Index, bGrid.Cols[0].Name));
                        return xValue.CompareTo(first);
                    }

                    // A row with an empty key goes after a keyed row; returning here skips the
                    // direction flip, so such rows stay at the bottom either way.
                    if (isFirNull)
                        return 1;

                    if (isSecNull)
                        return -1;

                    switch (columnName)
                    {
                        case "CONS_SELECT":

                            CheckEnum xValue = bGrid.GetCellCheck(col_x.Index, col);
                            CheckEnum yValue = bGrid.GetCellCheck(col_y.Index, col);

                            // Checked and TSChecked both count as ticked, and false sorts before
                            // true, so unticked rows come first in ascending order.
                            bool xChecked = CheckEnum.Checked == xValue || CheckEnum.TSChecked == xValue;
                            bool yChecked = CheckEnum.Checked == yValue || CheckEnum.TSChecked == yValue;
                            
                            nCompare = xChecked.CompareTo(yChecked);
                            break;
                        case "BI_NODE_NO":
                        case "SI_IP_TERMINAL_NO":
                        case "DLG_LOCATION_NAME":
                        case "LOC_REG_LOC":

                            nCompare = first_node.CompareTo(second_node);
                            break;

                        case "BI_DEVICE_TYPE":

                            // Device types are ordered by their KeyName, not by the cell text; a
                            // value missing from DeviceTypes throws, and the error is logged and
                            // rethrown.
                            string device_first = MainDataList.DeviceTypes[SSCommon.TryParseString(
                                bGrid.GetData(col_x.Index, col))].KeyName;

                            string device_second = MainDataList.DeviceTypes[SSCommon.TryParseString(
                                bGrid.GetData(col_y.Index, col))].KeyName;

                            nCompare = device_first.CompareTo(device_second);
                            break;

                        default:
                            first = SSCommon.TryParseString(bGrid.GetData(col_x.Index, col));
                            second = SSCommon.TryParseString(bGrid.GetData(col_y.Index, col));
                            
                            nCompare = first.CompareTo(second);
                            break;
                        
                    }

                    //同値の場合は端末番号で再比較
                    if (nCompare == 0 && colFirst != columnName)
                    {
                        nCompare = first_node.CompareTo(second_node);
                    }
                }

                if (SortFlags.Descending == sortType)
                {
                    nCompare = nCompare * -1;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown, which ends the sort.
                SSCommon.WriteLog("Exception::BaseGrid::" + MethodBase.GetCurrentMethod().Name + ex);
                throw;
            }

            return nCompare;
        }


    }
}
