/*
 * Orders FlexGrid rows ascending by the integer parsed from column 1 of each row, for use as an
 * IComparer when sorting rows.
 */
using C1.Win.C1FlexGrid;
using SupportTool.Commons;
using System;
using System.Collections;
namespace SupportTool.Dialogs
{
    class SortCompare : System.Collections.IComparer
    {
        int System.Collections.IComparer.Compare(Object x, Object y)
        {
            Row row1 = (Row)x;
            Row row2 = (Row)y;
            // Each row's column-1 cell is read from its own grid by row index.
            int iPadNumX = row1.Grid.GetData(row1.Index, 1).TryParseInt32();
            int iPadNumY = row2.Grid.GetData(row2.Index, 1).TryParseInt32();
            // For example, 3 against 10 returns -1, and equal values return 0.
            if (iPadNumX < iPadNumY)
                return -1;
            else if (iPadNumX > iPadNumY)
                return 1;
            else
                return 0;
        }
    }

}
