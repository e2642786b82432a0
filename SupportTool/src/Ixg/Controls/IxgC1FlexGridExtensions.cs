/*
 * Sets up an IxgC1FlexGrid from a list of column keys and later maintains its cells. Per-key
 * caption, style, input style and help data are gathered into GridColumnInfo objects. The header
 * depth follows the deepest caption level in use, and a hidden EDIT_ROW column is appended after
 * the data columns. ColsWithoutEditRow, ColumnFullNameGet and CellsEditClear rely on that layout.
 * Editability is shown only through background colors, and title-colored cells are left alone.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SupportTool.Commons;
using QuaviLin;
using C1.Win.C1FlexGrid;
using SupportTool.Controls;
using SupportTool.ConfigFiles;
using System.Collections.Generic;
using System.Data;

namespace SupportTool.Ixg.Controls
{
    public static class IxgC1FlexGridExtensions
    {
        /// <summary>
        /// グリッド初期化
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="keyNames">項目キーリスト</param>
        /// <param name="fixedColCnt">固定列数</param>
        public static void RowsColsSetup(this IxgC1FlexGrid grid, IEnumerable<string> keyNames, int fixedColCnt = 0)
        {
            // Example: with fixedColCnt 2, the first two keys are frozen and also get the
            // fixed-column style; the default of 0 styles none.
            grid.RowsColsSetup(keyNames, fixedColCnt, keyNames.Take(fixedColCnt));
        }

        /// <summary>
        /// グリッド初期化
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="keyNames">項目キーリスト</param>
        /// <param name="fixedColCnt">固定列数</param>
        /// <param name="fixedStyleKeyNames">固定列キーリスト</param>
        public static void RowsColsSetup(this IxgC1FlexGrid grid, IEnumerable<string> keyNames, int fixedColCnt, IEnumerable<string> fixedStyleKeyNames)
        {
            var columnInfos = new List<GridColumnInfo>();

            foreach (var keyValue in keyNames.Select((x, i) => new { Index = i, Key = x }))
            {
                // The position in keyNames becomes the grid column index, and the same key is used
                // for all four lookups.
                columnInfos.Add(new GridColumnInfo(keyValue.Index, MainDataList.HeaderCaptions[keyValue.Key], MainDataList.HeaderStyles[keyValue.Key], MainDataList.InputStyle[keyValue.Key], ListHelpData.HelpDataList[keyValue.Key]));
            }

            // The deepest caption level any column fills sets the header row count. Example: if
            // some column has Code3 text but none has Code4 or Code5, three header rows are made;
            // with none beyond the first level, one row is made.
            int captionRowCnt = columnInfos.Any(x => x.Header.Code5.Any()) ? 5
                              : columnInfos.Any(x => x.Header.Code4.Any()) ? 4
                              : columnInfos.Any(x => x.Header.Code3.Any()) ? 3
                              : columnInfos.Any(x => x.Header.Code2.Any()) ? 2 : 1;

            // グリッド初期化
            grid.ScrollOptions = ScrollFlags.DelayedScroll;
            grid.ScrollBars = ScrollBars.Vertical;
            grid.Styles.EmptyArea.BackColor = SSConst.m_GridBackColor;
            grid.Styles.Focus.BackColor = SSConst.m_GridSelect;
            grid.Styles[CellStyleEnum.Normal].Font = SSCommon.FontCreate();

            grid.Rows.DefaultSize = 27;
            grid.AutoClipboard = true;
            grid.AllowDragging = AllowDraggingEnum.None;
            grid.KeyActionTab = KeyActionEnum.MoveAcrossOut;

            grid.AllowMerging = AllowMergingEnum.Spill;
            // Cols.Fixed is zero and the first fixedColCnt columns are frozen instead. Every row
            // is a fixed caption row, so the grid starts with no data rows.
            grid.Cols.Count = columnInfos.Count();
            grid.Cols.Fixed = 0;
            grid.Cols.Frozen = fixedColCnt;
            grid.Rows.Count = captionRowCnt;
            grid.Rows.Fixed = captionRowCnt;
            grid.Rows.Frozen = 0;

            // Merging is switched on for each row, and at this point every row is a header row.
            foreach (Row row in grid.Rows)
            {
                row.AllowMerging = true;
            }

            foreach (var colInfo in columnInfos)
            {
                var gridCol = grid.Cols[colInfo.Index];
                // colInfo.Key is read from Header.KeyName, so the fixed-style test uses the key
                // stored in the header data.
                grid.IxColumnInit(gridCol, colInfo.Key, fixedStyleKeyNames.Contains(colInfo.Key));
            }

            // Added last, at an index equal to the key count, this column holds the per-row flag
            // that CellsEditClear resets.
            var col = grid.Cols.Add();
            col.Name = "EDIT_ROW";
            col.Visible = false;
        }

        /// <summary>
        /// 編集行を除いた列コレクションを返却する
        /// </summary>
        /// <param name="grid"></param>
        /// <returns></returns>
        public static IEnumerable<Column> ColsWithoutEditRow(this IxgC1FlexGrid grid)
        {
            // The filter is by name, so only the EDIT_ROW column is dropped.
            return grid.Cols
                    .Cast<Column>()
                    .Where(col => col.Name != "EDIT_ROW");
        }

        /// <summary>
        /// ヘッダーの結合先列名まで考慮した、列フルネームの取得
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="columnName">列名</param>
        /// <returns></returns>
        public static string ColumnFullNameGet(this IxgC1FlexGrid grid, string columnName)
        {
            var headerList = new List<string>() { };

            var colIndex = grid.Cols[columnName].Index;
            var beforeValue = "";
            // Walks the header rows from top to bottom and keeps a caption only when it differs
            // from the one above. Example: A, A, B gives A - B, while A, B, A gives A - B - A.
            for (int i = 0; i < grid.Rows.Fixed + grid.Rows.Frozen; i++)
            {
                var targetValue = grid[i, colIndex]?.ToString() ?? "";

                if (beforeValue == targetValue) { continue; }

                headerList.Add(targetValue);
                beforeValue = targetValue;
            }

            // Empty captions are dropped, so a column without header text yields an empty string.
            return string.Join(" - ", headerList.Where(x => x.Any()));
        }

        /// <summary>
        /// 指定セルの入力可否を切り替える
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="rowIndex">行数</param>
        /// <param name="colIndex">列数</param>
        /// <param name="isEnabled">入力可否</param>
        public static void CellsIsEnabledSet(this IxgC1FlexGrid grid, int rowIndex, int colIndex, bool isEnabled)
        {
            var targetCell = grid.GetCellRange(rowIndex, colIndex);
            Color backColor = isEnabled ? SSConst.m_ColorEditable : SSConst.m_ColorUnEditable;
            // Title-colored cells keep their look; any other cell gets its own style with the
            // editable or uneditable color.
            if (targetCell.StyleDisplay.BackColor != SSConst.m_TitleGridColor)
            {
                targetCell.StyleNew.BackColor = backColor;
            }
        }

        public static void CellsEditClear(this IxgC1FlexGrid grid)
        {
            // Only data rows and the columns after the frozen ones are visited, and the EDIT_ROW
            // column is among them.
            for (int r = grid.Rows.Fixed; r < grid.Rows.Count; r++)
            {
                var row = grid.Rows[r];
                for (int c = grid.Cols.Frozen; c < grid.Cols.Count; c++)
                {
                    CellRange targetCell = grid.GetCellRange(r, c);
                    CellStyle displayCellStyle = targetCell.StyleDisplay;
                    // Uneditable and title-colored cells keep their color, and any other
                    // background is reset to the editable color.
                    if (displayCellStyle.BackColor != SSConst.m_ColorUnEditable && displayCellStyle.BackColor != SSConst.m_TitleGridColor)
                    {
                        targetCell.StyleNew.BackColor = SSConst.m_ColorEditable;
                    }
                }
                // Needs the EDIT_ROW column that RowsColsSetup adds.
                row["EDIT_ROW"] = false;
            }
        }

        /// <summary>
        /// グリッドに設定される列情報
        /// </summary>
        public class GridColumnInfo
        {
            /// <summary>
            /// 列インデックス
            /// </summary>
            public int Index { get; private set; }

            /// <summary>
            /// 列キー
            /// </summary>
            public string Key { get { return Header.KeyName; } }

            /// <summary>
            /// ヘッダー
            /// </summary>
            public ListHeaderData Header { get; private set; }

            /// <summary>
            /// ヘッダーのスタイル
            /// </summary>
            public ListHeaderStyle HeaderStyle { get; private set; }

            /// <summary>
            /// 列の入力スタイル
            /// </summary>
            public InputStyleList InputStyleList { get; private set; }

            /// <summary>
            /// ヘルプ
            /// </summary>
            public ListHelpData Help { get; private set; }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="index"></param>
            /// <param name="headerData"></param>
            /// <param name="headerStyle"></param>
            /// <param name="inputStyleList"></param>
            /// <param name="helpData"></param>
            public GridColumnInfo(int index, ListHeaderData headerData, ListHeaderStyle headerStyle, InputStyleList inputStyleList, ListHelpData helpData)
            {
                // The looked-up data is stored as given, and Key is read from Header on each
                // access.
                this.Index = index;
                this.Header = headerData;
                this.HeaderStyle = headerStyle;
                this.InputStyleList = inputStyleList;
                this.Help = helpData;
            }
        }
    }
}
