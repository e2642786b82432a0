/*
 * Marks a column as a heading by giving it the title background color, and later recognizes that
 * mark by comparing the column's displayed background.
 */
namespace SupportTool.Controls
{
    using C1.Win.C1FlexGrid;
    using static SupportTool.Commons.SSConst;

    public static class ColumnExtensions
    {
        /// <summary>
        /// The title color set here is what StyleIsFixed and IxC1FlexGridBase.CellIsEditable test
        /// for.
        /// </summary>
        public static void StyleSetFixed(this Column col)
        {
            col.StyleNew.BackColor = m_TitleGridColor;
            col.TextAlign = TextAlignEnum.LeftCenter;
        }
        /// <summary>
        /// 指定したColumn のスタイルは見出しスタイルか
        /// </summary>
        public static bool StyleIsFixed(this Column col)
        {
            // BackColor で判定
            // （スタイルを使うには行・列を選択しておかないといけないなど制約が多い為BackColorで代用する）
            return col.StyleDisplay.BackColor == m_TitleGridColor;
        }
    }
}
