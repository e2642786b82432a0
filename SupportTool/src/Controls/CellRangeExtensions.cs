/*
 * Adds a CellRange extension that gives one grid cell the shared editable background color.
 */
namespace SupportTool.Controls
{
    using C1.Win.C1FlexGrid;
    using System;
    using static SupportTool.Commons.SSConst;

    public static class CellRangeExtensions
    {
        /// <summary>
        ///  CellRange を編集可能色に設定
        /// </summary>
        /// <param name="cellRange">セル範囲</param>
        public static void BackColorSetToEditable(this CellRange cellRange)
        {
            // Only a one-cell range is accepted. A range that spans more than one row or column
            // throws before any style is changed.
            if (cellRange.TopRow != cellRange.BottomRow 
                || cellRange.LeftCol != cellRange.RightCol)
            {
                throw new ArgumentOutOfRangeException("cellRange");
            }
            cellRange.StyleNew.BackColor = m_ColorEditable;
        }
    }
}
