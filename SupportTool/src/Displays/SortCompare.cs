/*
 * Orders C1FlexGrid rows ascending by the integer from column 1 of each row's grid.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections;

using SupportTool.Commons;

namespace SupportTool.Displays
{

    /// <summary>
    /// Compare（比較）クラス
    /// </summary>
    // Note
    //  C1FlexGridのRowを、列1の値(数値)で比較します。
    class SortCompare : IComparer
    {
        /// <summary>
        /// Both arguments must be C1FlexGrid Row objects, since a different type makes the casts
        /// throw InvalidCastException.
        /// </summary>
        int IComparer.Compare(Object x, Object y)
        {
            // xとyのtype変更
            C1.Win.C1FlexGrid.Row rowx = (C1.Win.C1FlexGrid.Row)x;
            C1.Win.C1FlexGrid.Row rowy = (C1.Win.C1FlexGrid.Row)y;

            // 比較用変数
            int iX;
            int iY;

            // Grid列1の値を数値にして比較する。
            iX = SSCommon.TryParseInt32(rowx.Grid.GetData(rowx.Index, 1));
            iY = SSCommon.TryParseInt32(rowy.Grid.GetData(rowy.Index, 1));
            
            // Explicit comparisons give only -1, 0 or 1; for example, iX = 5 and iY = 9 returns
            // -1, so the smaller column-1 value sorts first.
            if ( iX < iY )
                return ( -1 );
            else if( iX > iY )
                return ( 1 );
            else
                return ( 0 );
        }
    }
}
