/*
 * Shows or hides a FlexGrid cell style from a bool: true sets the Stack display mode and false
 * sets None.
 */
using C1.Win.C1FlexGrid;

namespace QuaviLin.Controls
{
    /// <summary>
    /// CellStyle拡張メソッド
    /// </summary>
    public static class CellStyleExtensions
    {
        public static void DisplayStyleSet(this CellStyle cellStyle, bool displayValue)
        {
            cellStyle.Display = displayValue ? DisplayEnum.Stack : DisplayEnum.None;
        }
    }
}
