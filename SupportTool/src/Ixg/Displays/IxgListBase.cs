/*
 * Base class for grid-based list displays. It provides a row base class carrying an edit flag, and
 * an error record holding a row, a column and a message. It also provides a setup helper that
 * finishes grid binding and places the required-input label, plus a per-cell input check built on
 * the shared error checker.
 */
using System.Collections.Generic;
using System.Data.Common;
using QuaviLin;
using SupportTool.Commons;
using SupportTool.Ixg.Controls;

namespace SupportTool.Ixg.Displays
{
    public class IxgListBase : IxgChildDisplayBase
    {
        public abstract class ListItemBase
        {
            public bool EDIT_ROW { get; set; }
        }

        /// <summary>
        /// エラー詳細リスト
        /// </summary>
        public class ListErrorItem
        {
            public int RowIndex { get; }
            public int ColIndex { get; }
            /// <summary>
            /// 内容
            /// </summary>
            public string Message { get; }

            public ListErrorItem(int rowIndex, int colIndex, string message)
            {
                RowIndex = rowIndex;
                ColIndex = colIndex;
                Message = message;
            }
        }

        protected void _GridSetupComplete(
            IxgC1FlexGrid grid,
            object dataSource = null,
            Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate> cellUpdateHandlerDic = null,
            IxgC1FlexGrid.RowCellsStatusUpdateDelegate rowCellsStatusUpdateHandler = null)
        {
            // Binding and handler registration are forwarded before the label is placed, so the
            // label is positioned against the grid's settled width.
            grid.SetupComplete(dataSource, cellUpdateHandlerDic, rowCellsStatusUpdateHandler);

            // Only displays whose designer adds a control named lblInputRequired get the label;
            // all others skip this block.
            if (Controls.ContainsKey("lblInputRequired"))
            {
                var lbl = Controls["lblInputRequired"] as System.Windows.Forms.Label;
                // AutoSize is set before Location so that lbl.Width matches the new text. For
                // example, a grid 300 wide with a label 35 wide puts the label at x = 300 - 35 -
                // 24 = 241, five pixels below the grid's top.
                lbl.AutoSize = true;
                lbl.BackColor = SSConst.m_TitleGridColor;
                lbl.Text = SSConstLanguage.LanguageData.DlgGridInputRequired;
                lbl.Location = new System.Drawing.Point(grid.Width - lbl.Width - 24, grid.Location.Y + 5);
            }
        }

        /// <summary>
        /// 入力項目チェック
        /// </summary>
        /// <param name="grid">グリッド</param>
        /// <param name="keyName">行KEY名</param>
        /// <param name="value">値</param>
        /// <returns>エラー文字列（エラーなし時はnull）</returns>
        protected string _CheckInputItemColumn(IxgC1FlexGrid grid, string keyName, string value) =>
            _errChk.CheckInputItem(keyName,
                                   value,
                                   grid.ColumnFullNameGet(keyName),
                                   null);
    }
}
