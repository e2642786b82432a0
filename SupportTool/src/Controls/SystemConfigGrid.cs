/*
 * Grid control derived from BaseGrid, using C1FlexGrid types, that shows one terminal per row and
 * one setting per column. CreateColHeader must run first: it lays out the fixed terminal columns,
 * every hidden item column from the header files, and three hidden work columns. IsSetGridData
 * then reveals one screen's column group and fills rows for the terminals in the display range
 * from the SQLite database. SwitchColVisible and SwitchRowVisible narrow what is shown, and the
 * rest toggle editability and check cells before saving. Column and row membership rests on the
 * shared MainDataList dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using C1.Win.C1FlexGrid;
using SupportTool.Commons;
using SupportTool.ConfigFiles;

namespace SupportTool.Controls
{
    /// <summary>
    /// 設定一覧(ListSetting)のグリッド。1行が1端末、列は設定項目で、ツリーの項目キーから始まる列の並びを1画面として表示する
    /// </summary>
    public class SystemConfigGrid : BaseGrid
    {
        /// <summary>端末情報の列(固定列)</summary>
        private static readonly string[] _BaseCols = { "CONS_NUMBER", "BI_NODE_NO", "BI_DEVICE_NAME", "BI_LOCATION", "BI_DEVICE_TYPE" };

        public SystemConfigGrid()
        {
            // 確定した値が変わったセルと行を編集中にする
            ValidateEdit += BaseGrid_ValidateEdit;
        }

        /// <summary>
        /// 列見出しを作る。端末情報の列の後に、ヘッダー表示ファイルの項目を並べ、最後に作業用の列を置く
        /// </summary>
        public void CreateColHeader()
        {
            try
            {
                MakeHeader();
                // Only keys that have both a caption and a style become columns, excluding base
                // columns. Ordering by !StartsWith("XX_") puts XX_ keys first, and the stable
                // OrderBy keeps HeaderCaptions order within each part: A_1, XX_2, B_3 becomes
                // XX_2, A_1, B_3.
                foreach (string key in MainDataList.HeaderCaptions.Keys.Where(x => !_BaseCols.Contains(x) && MainDataList.HeaderStyles.ContainsKey(x)).OrderBy(x => !x.StartsWith("XX_", StringComparison.Ordinal)))
                {
                    MakeListHeaderCode5(key, string.Empty);
                    // Item columns start hidden; IsSetGridData or SwitchColVisible reveals one
                    // group at a time.
                    Cols[key].Visible = false;
                    // コンボボックスの列は項目キーと同じ名前の選択肢(コンボボックス項目ファイル)で名称を表示する
                    if (MainDataList.HeaderStyles[key].SetControl == "COMBOBOX" && ComboBoxItems.Get(key).Count > 0)
                    {
                        // Stored values are shown as names only when the combo list for this key
                        // is non-empty; otherwise the raw values stay visible.
                        SetCellDataMap(ComboBoxItems.Get(key), key, typeof(string));
                    }
                }
                // 作業用の列: 編集行、読込時の端末番号、行の状態(追加した行は"Add")
                foreach (string name in new[] { "EDIT_ROW", "BEFORE_EDIT_NODE", "ROW_STATUS" })
                {
                    Column col = Cols.Add();
                    col.Name = name;
                    // EDIT_ROW is typed bool to match the false written per row in IsSetGridData;
                    // the other two columns hold strings.
                    col.DataType = name == "EDIT_ROW" ? typeof(bool) : typeof(string);
                    col.Visible = false;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>端末情報の列(室の列XX_～を含む)の次の列</summary>
        private int _FirstItemCol
        {
            // Index just after the rightmost base or XX_ column, or 0 if there is none; if that
            // column has index 7, item columns start at 8.
            get { return Cols.Cast<Column>().Where(x => _BaseCols.Contains(x.Name) || (x.Name ?? string.Empty).StartsWith("XX_", StringComparison.Ordinal)).Select(x => x.Index + 1).DefaultIfEmpty(0).Max(); }
        }

        /// <summary>
        /// 項目キーの列から、次の項目キー(ツリーのキー)の列または別区分の列の手前までの列
        /// </summary>
        private List<Column> _GroupCols(string strName)
        {
            var list = new List<Column>();
            // An empty name or an unknown column gives an empty list.
            int start = string.IsNullOrEmpty(strName) ? -1 : Cols.IndexOf(strName);
            if (start < 0) return list;
            // The prefix is the first two characters plus an underscore: "AB_CD" gives "AB_", and
            // a one-character name "A" gives "A_".
            string prefix = strName.Substring(0, Math.Min(2, strName.Length)) + "_";
            // Never starts before the first item column, so base and XX_ columns are not collected
            // even when strName names one.
            for (int i = Math.Max(start, _FirstItemCol); i < Cols.Count; i++)
            {
                string name = Cols[i].Name ?? string.Empty;
                // The start column is kept although it is itself a tree key. For AB_1 (tree key),
                // AB_2, AB_3 (tree key), the result is AB_1 and AB_2.
                if (!name.StartsWith(prefix, StringComparison.Ordinal) || (i > start && MainDataList.TreeMenuNodes.ContainsKey(name))) break;
                list.Add(Cols[i]);
            }
            return list;
        }

        /// <summary>列がヘッダーの設定で表示する列か</summary>
        private static bool _IsStyleVisible(string strName)
        {
            // A column with no style entry counts as visible.
            return !MainDataList.HeaderStyles.TryGetValue(strName, out var style) || style.Visible;
        }

        /// <summary>
        /// 項目キー(無ければ区分strTag)の列に、表示範囲の端末のデータを読み込む
        /// </summary>
        public bool IsSetGridData(SQLiteConnection SqlConn, string strTag, string strName)
        {
            try
            {
                var cols = _GroupCols(strName);
                // 項目キーが無いときだけ区分の列すべて(端末番号の画面は端末情報の列だけ)
                if (cols.Count == 0 && !string.IsNullOrEmpty(strTag) && !Cols.Contains(strName ?? string.Empty))
                {
                    int first = _FirstItemCol;
                    // This fallback takes every item column named strTag + "_" and does not stop
                    // at tree keys. When strName names a base column, no item column is revealed.
                    cols = Cols.Cast<Column>().Where(x => x.Index >= first && x.Name != null && x.Name.StartsWith(strTag + "_", StringComparison.Ordinal)).ToList();
                }
                // Only this group's columns change visibility; columns revealed earlier stay as
                // they were.
                foreach (Column col in cols) col.Visible = _IsStyleVisible(col.Name);

                string screen = string.IsNullOrEmpty(strName) ? strTag : strName;
                // Filtered terminals unknown to TerminalBaseList are dropped; without a filter,
                // all known terminals are listed in the sorted key order.
                List<string> terms = DisplayTermFilter.IsRequireTargetRows(screen)
                    ? DisplayTermFilter.TargetRowsGet(SqlConn, screen).Select(x => x.TERM_NO_CD).Where(x => MainDataList.TerminalBaseList.ContainsKey(x)).ToList()
                    : MainDataList.TerminalBaseList.Keys.ToList();
                int iStart = 0, iEnd = 0;
                SSCommon.GetTermDispRowsIndex(ref iStart, ref iEnd, terms.Count);

                // Rows are only ever added, never removed. With iStart 0 and iEnd 50 the grid gets
                // at least 51 body rows, and the loop fills 50, so the last one stays empty.
                if (Rows.Count < Rows.Fixed + iEnd - iStart + 1) Rows.Count = Rows.Fixed + iEnd - iStart + 1;
                // Clears every body row from column 1 onward, so leftover rows from a longer
                // earlier list are blanked and column 0 is left as it is.
                Clear(ClearFlags.All, Rows.Fixed, 1, Rows.Count - 1, Cols.Count - 1);
                int row = Rows.Fixed;
                for (int i = iStart; i < iEnd; i++, row++)
                {
                    string termNo = terms[i];
                    TerminalBaseDataList tbData = MainDataList.TerminalBaseList[termNo];
                    TerminalDataList tdData = new TerminalDataList();
                    SSCommon.IsDBDataAllRead(SqlConn, termNo, ref tdData, true);
                    // i + 1 is the terminal's 1-based position in the filtered list, not the grid
                    // row index.
                    MakeHeaderData(SqlConn, row, tbData, i + 1);
                    // Only the revealed group's columns are filled for this terminal.
                    MakeListData(row, tdData, cols.Select(x => x.Name).ToList(), SSCommon.ChkReleaseType(tbData));
                    SetData(row, "EDIT_ROW", false);
                    // Records the terminal number as read, which UserNameRegistEnabled uses to
                    // tell real terminal rows from empty ones.
                    SetData(row, "BEFORE_EDIT_NODE", termNo);
                    SetData(row, "ROW_STATUS", string.Empty);
                }
                // MakeHeaderDataが室の列(XX_～)用に幅0にした端末情報の列を戻す
                foreach (string name in _BaseCols) Cols[name].Width = MainDataList.HeaderStyles[name].Width;
                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including a base column with no HeaderStyles entry, ends here with
                // an error message and false, leaving rows partly filled.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                return false;
            }
        }

        /// <summary>項目キーの列だけを表示する</summary>
        public void SwitchColVisible(string strName)
        {
            string strSelect = string.Empty;
            SwitchColVisible(strName, ref strSelect);
        }

        /// <summary>
        /// 項目キーの列だけを表示し、選択する列名をstrSelectに返す。strItem(表示切替項目)があれば、その見出しの列に絞る
        /// </summary>
        public void SwitchColVisible(string strName, ref string strSelect, string strItem = null)
        {
            var cols = _GroupCols(strName);
            // Narrowing to the row-0 header text applies only if at least one group column
            // matches; otherwise the whole group stays.
            if (!string.IsNullOrEmpty(strItem) && cols.Any(x => SSCommon.TryParseString(GetData(0, x.Index)) == strItem))
            {
                cols = cols.Where(x => SSCommon.TryParseString(GetData(0, x.Index)) == strItem).ToList();
            }
            // Unlike IsSetGridData, this hides every item column outside the chosen set.
            for (int i = _FirstItemCol; i < Cols.Count; i++)
            {
                Cols[i].Visible = cols.Contains(Cols[i]) && _IsStyleVisible(Cols[i].Name);
            }
            // Falls back to strName itself when no chosen column is visible, even if that column
            // is hidden or absent.
            strSelect = cols.FirstOrDefault(x => x.Visible)?.Name ?? strName;
        }

        /// <summary>
        /// 端末の行のうち画面の対象機種の行を表示する。bEmptyRowのときは端末の無い行も表示する
        /// </summary>
        public void SwitchRowVisible(bool bEmptyRow, string strTag, string strName)
        {
            string screen = string.IsNullOrEmpty(strName) ? strTag : strName;
            for (int i = Rows.Fixed; i < Rows.Count; i++)
            {
                string termNo = SSCommon.TryParseString(GetData(i, "BI_NODE_NO"));
                // A row with an empty or unknown terminal number is shown only when bEmptyRow is
                // set.
                if (string.IsNullOrEmpty(termNo) || !MainDataList.TerminalBaseList.TryGetValue(termNo, out var tbData))
                {
                    Rows[i].Visible = bEmptyRow;
                    continue;
                }
                // An unknown device type keeps the row visible; a known type is passed to the
                // filter by its KeyName.
                Rows[i].Visible = !MainDataList.DeviceTypes.TryGetValue(SSCommon.TBDataListRead(tbData, "BI_DEVICE_TYPE"), out var type) || DisplayTermFilter.IsTargetRow(screen, type.KeyName);
            }
        }

        /// <summary>端末番号・名称・設置場所の列を編集可/不可にする</summary>
        public void UserNameRegistEnabled(SQLiteConnection SqlConn, bool bEnabled)
        {
            // Skip(1).Take(3) selects BI_NODE_NO, BI_DEVICE_NAME and BI_LOCATION; CONS_NUMBER and
            // BI_DEVICE_TYPE are left unchanged.
            foreach (string name in _BaseCols.Skip(1).Take(3))
            {
                Cols[name].AllowEditing = bEnabled;
                for (int i = Rows.Fixed; i < Rows.Count; i++)
                {
                    GetCellRange(i, Cols[name].Index).StyleNew.BackColor = bEnabled ? SSConst.m_ColorEditable : SSConst.m_TitleGridColor;
                }
            }
            // 端末の無い行は編集不可(保存の検査は読込時の端末番号の端末だけを扱う。端末はユニットの画面で登録する)
            for (int i = Rows.Fixed; i < Rows.Count; i++)
            {
                // Runs after the colour loop, so rows without a read terminal number get the
                // uneditable colour from BI_NODE_NO through BI_DEVICE_TYPE even when bEnabled is
                // true, and IsCheckInputStyle then skips those cells.
                if (string.IsNullOrEmpty(SSCommon.TryParseString(GetData(i, "BEFORE_EDIT_NODE"))))
                {
                    GetCellRange(i, Cols["BI_NODE_NO"].Index, i, Cols["BI_DEVICE_TYPE"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }
            }
        }

        /// <summary>保存前に編集中のセルを確定する</summary>
        public bool IsSaveBeforeErrChk()
        {
            // Always returns true; committing the active edit first means later checks read
            // committed cell values.
            FinishEditing();
            return true;
        }

        /// <summary>入力チェックの対象のセル(編集不可の色でない)か</summary>
        public bool IsCheckInputStyle(int iRow, string strColName)
        {
            // An unknown column gives false. The result depends on the displayed back colour, so
            // it relies on UserNameRegistEnabled having painted the cells.
            return Cols.Contains(strColName) && GetCellRange(iRow, Cols[strColName].Index).StyleDisplay.BackColor != SSConst.m_ColorUnEditable;
        }

        /// <summary>IPv4アドレスの列が空か正しい形式(xxx.xxx.xxx.xxx, 0～255)か</summary>
        public bool IsIPv4AllInputCheck(int iRow, string strColName)
        {
            string value = SSCommon.TryParseString(GetData(iRow, strColName));
            // Columns whose name lacks "IPV4" (checked case-sensitively) always pass, as do empty
            // values.
            return !strColName.Contains("IPV4") || string.IsNullOrEmpty(value) || SSCommon.IsTryParseIPv4(value);
        }
    }
}
