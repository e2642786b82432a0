/*
 * Shows and checks per-terminal SIF communication settings in a C1FlexGrid that has five fixed
 * header rows and five frozen header columns, with one data row per terminal returned by the
 * display filter. m_GrpNo decides which setting columns exist. An index from 0 to 15 shows one
 * communication group's program type, IPv4, IPv6, port, SSL, connection and visible trigger
 * columns, and any larger index shows the periodic send interval columns instead. A group change
 * through DispChange rebuilds the columns with MakeGridColsTitle and then the rows with
 * MakeGridRowsData, because rows are filled by column name. IsConsistency checks only visible rows
 * whose hidden EDIT_ROW column parses as true, paints offending cells and stops at the first
 * failing row.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.ConfigFiles;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using QuaviLin.Commons;

namespace SupportTool.Displays
{
    public partial class ListSIFSetting : ChildDisplay
    {
        #region 定数
        /// <summary>
        /// ROW_COUNT equals ROW_FIXED, so setting Rows.Count to ROW_COUNT keeps only the five
        /// header rows and drops every terminal row. Data rows are then appended from index 5
        /// onward.
        /// </summary>
        private const int ROW_FIXED = 5;
        private const int ROW_FROZEN = 0;
        private const int ROW_COUNT = 5;

        /// <summary>
        /// Zero-based group indexes: GRP_NO_nn holds nn - 1, matching m_GrpNo. GRP_NO_16 (15) is
        /// therefore the last communication group, and any m_GrpNo above it selects the
        /// periodic-send view.
        /// </summary>
        private const int GRP_NO_01 = 0;
        private const int GRP_NO_02 = 1;
        private const int GRP_NO_03 = 2;
        private const int GRP_NO_04 = 3;
        private const int GRP_NO_05 = 4;
        private const int GRP_NO_06 = 5;
        private const int GRP_NO_07 = 6;
        private const int GRP_NO_08 = 7;
        private const int GRP_NO_09 = 8;
        private const int GRP_NO_10 = 9;
        private const int GRP_NO_11 = 10;
        private const int GRP_NO_12 = 11;
        private const int GRP_NO_13 = 12;
        private const int GRP_NO_14 = 13;
        private const int GRP_NO_15 = 14;
        private const int GRP_NO_16 = 15;

        // プログラム種別として有効な値
        private const string PROGRAM_TYPE1 = "0000";
        private const string PROGRAM_TYPE2 = "0001";
        private const string PROGRAM_TYPE3 = "0010";
        private const string PROGRAM_TYPE4 = "0011";
        private const string PROGRAM_TYPE5 = "0100";
        private const string PROGRAM_TYPE6 = "0101";
        private const string PROGRAM_TYPE7 = "0110";
        private const string PROGRAM_TYPE8 = "0111";
        private const string PROGRAM_TYPE9 = "1000";
        private const string PROGRAM_TYPE10 = "1001";
        private const string PROGRAM_TYPE11 = "1010";
        private const string PROGRAM_TYPE12 = "1011";
        private const string PROGRAM_TYPE13 = "1100";
        private const string PROGRAM_TYPE14 = "1101";
        private const string PROGRAM_TYPE15 = "1110";
        private const string PROGRAM_TYPE16 = "1111";

        // 秒の数
        // 秒の場合は1～59を設定可能
        private const int SEC_MIN = 1;
        /// <summary>
        /// Worked range: with the unit value "1", IsConsistency accepts 1 through 59 inclusive, so
        /// 0 and 60 both fail.
        /// </summary>
        private const int SEC_MAX = 59;

        // 分数
        // 周期送信時間が分の場合は0～1440を設定可能
        private const int MINITE_MIN = 0;
        /// <summary>
        /// With the unit value "2", 0 through 1440 inclusive are accepted, so 0 passes and 1441
        /// fails.
        /// </summary>
        private const int MINITE_MAX = 1440;
        #endregion

        /// <summary>
        /// Selected view index. From 0 to 15 it picks one communication group, whose column keys
        /// use the suffix ZeroFillFormat(m_GrpNo + 1, 2), and above 15 it picks the periodic-send
        /// columns. MakeGridColsTitle, MakeGridRowsData and IsConsistency all read it, so it must
        /// be set before they run.
        /// </summary>
        private int m_GrpNo;
        /// <summary>
        /// Filled once in InitializeGrid with the sixteen PROGRAM_TYPE values and afterwards only
        /// read, by IsConsistency.
        /// </summary>
        private List<string> m_ProgramTypeList = new List<string>();
        /// <summary>
        /// Together with m_Rows_End_Offset this forms a half-open range [start, end) of indexes
        /// into the filtered terminal array. SSCommon.GetTermDispRowsIndex sets both, and they
        /// bound the row-building loop.
        /// </summary>
        private int m_Rows_Start_Offset;
        private int m_Rows_End_Offset;

        /// <summary>
        /// The grid is built and filled before any event handler is attached, so loading rows does
        /// not run AfterEdit or SelChange. Any exception, including one rethrown by InitializeGrid,
        /// is reported through MessageError, and the constructor still returns an instance.
        /// </summary>
        public ListSIFSetting(SQLiteConnection SqlConn)
        {
            try
            {
                SSCommon.WriteLog("Debug::ListSIFSetting::" + MethodBase.GetCurrentMethod().Name + "::START:");

                InitializeComponent();

                InitializeGrid(SqlConn);

                gdBase.InitializeContextMenu();

                gdBase.Styles[0].Font = new Font(SSCommon.g_DefaultFont, 9);
                lblInputRequired.Font = new Font(SSCommon.g_DefaultFont, 9);

                // Replaces the designer's Vertical-only scroll bar setting with both bars.
                gdBase.ScrollBars = ScrollBars.Both;
                gdBase.ScrollOptions = ScrollFlags.DelayedScroll;

                // Only AfterEdit, KeyDown and SelChange go to handlers in this class. The other
                // events are wired to handlers that BaseGrid itself provides.
                gdBase.AfterEdit += gdBase_AfterEdit;
                gdBase.KeyDown += BaseGrid_KeyDown;
                gdBase.KeyDownEdit += gdBase.BaseGrid_KeyDownEdit;
                gdBase.SelChange += gdBase_SelChange;
                gdBase.MouseClick += gdBase.BaseGrid_MouseClick;
                gdBase.ValidateEdit += gdBase.BaseGrid_ValidateEdit;
                gdBase.Click += gdBase.BaseGrid_Click;
                gdBase.CellChecked += gdBase.BaseGrid_CellChecked;
                gdBase.ContextMenuStrip.Opening += gdBase.BaseGrid_ContextMenuStrip_Opening;
                gdBase.SetupEditor += gdBase.BaseGrid_SetupEditor_Context;

                // The caption is the tree node text for FU_USE_SIF, then the literal "] - [", then
                // the system-name label text and the system name joined directly.
                Text = ConfigFiles.MainDataList.TreeMenuNodes["FU_USE_SIF"].NodeText + "] - " +
                       "[" + SSConstLanguage.LanguageData.SysLblSysName +
                       MainDataList.SystemData.SystemName;

                lblInputRequired.BackColor = SSConst.m_TitleGridColor;
                lblInputRequired.Text = SSConstLanguage.LanguageData.DlgGridInputRequired;
                // The label is AutoSize, so its Width already reflects the text set just above,
                // and the position must be computed after Text. It ends 24 pixels in from the
                // grid's right edge and 5 pixels below the grid's top.
                lblInputRequired.Location = new Point(gdBase.Width - lblInputRequired.Width - 24,
                                                      gdBase.Location.Y + 5);

                // Runs after all columns exist. DispChange calls it again after rebuilding the
                // columns for another group.
                gdBase.SetColsTextAlign();

                SSCommon.SetControlText(Controls , Name);

                SSCommon.WriteLog("Debug::ListSIFSetting::" + MethodBase.GetCurrentMethod().Name + "::END  :");
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// グリッドを初期化する
        /// </summary>
        /// <param name="SqlConn">SQL-DB 接続子</param>
        private void InitializeGrid(SQLiteConnection SqlConn)
        {
            try
            {
                // BeginUpdate suspends repainting while rows and columns are rebuilt. The finally
                // block pairs it with EndUpdate even when an exception is rethrown.
                gdBase.BeginUpdate();

                // グリッドの行数を設定する
                gdBase.Rows.Count = ROW_COUNT;
                gdBase.Rows.Fixed = ROW_FIXED;
                gdBase.Rows.Frozen = ROW_FROZEN;

                // グリッドの列数を設定する
                gdBase.Cols.Count = 5;
                // Fixed 0 and Frozen 5 make the first five columns the frozen terminal header
                // columns that MakeHeader and MakeHeaderData fill. MakeGridColsTitle later cuts
                // the count back to Fixed + Frozen, which is these same five, before it adds
                // setting columns.
                gdBase.Cols.Fixed = 0;
                gdBase.Cols.Frozen = 5;

                // ヘッダ文字を作成する
                gdBase.MakeHeader();

                // Starting at 0 makes the first view communication group 1.
                m_GrpNo = 0;

                MakeGridColsTitle();
                // Columns must exist before MakeGridRowsData, which writes cells by column name.
                MakeGridRowsData(SqlConn);

                // The sixteen values cover every four-character pattern of 0 and 1 from 0000 to
                // 1111. IsConsistency accepts a program type only when the cell text equals one of
                // them exactly, so "0101" passes and "101" or "2" fails.
                m_ProgramTypeList.Add(PROGRAM_TYPE1);
                m_ProgramTypeList.Add(PROGRAM_TYPE2);
                m_ProgramTypeList.Add(PROGRAM_TYPE3);
                m_ProgramTypeList.Add(PROGRAM_TYPE4);
                m_ProgramTypeList.Add(PROGRAM_TYPE5);
                m_ProgramTypeList.Add(PROGRAM_TYPE6);
                m_ProgramTypeList.Add(PROGRAM_TYPE7);
                m_ProgramTypeList.Add(PROGRAM_TYPE8);
                m_ProgramTypeList.Add(PROGRAM_TYPE9);
                m_ProgramTypeList.Add(PROGRAM_TYPE10);
                m_ProgramTypeList.Add(PROGRAM_TYPE11);
                m_ProgramTypeList.Add(PROGRAM_TYPE12);
                m_ProgramTypeList.Add(PROGRAM_TYPE13);
                m_ProgramTypeList.Add(PROGRAM_TYPE14);
                m_ProgramTypeList.Add(PROGRAM_TYPE15);
                m_ProgramTypeList.Add(PROGRAM_TYPE16);
            }
            catch (Exception ex)
            {
                // Logged here and rethrown, so the constructor's catch is the one that shows the
                // error.
                SSCommon.WriteLog("Exception::ListSIFSetting::" + MethodBase.GetCurrentMethod().Name + "::" + ex);

                throw;
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// セル編集を行った直後に発生する
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">列情報</param>
        private void gdBase_AfterEdit(object sender, RowColEventArgs e)
        {
            // Two rules apply. A checkbox cell painted with the uneditable colour has its edit
            // undone, and any edit in a setting column that is not painted uneditable is forwarded
            // to CellEditable.
            try
            {
                int intCol = e.Col;
                var intRow = e.Row;

                // 編集不可のチェックボックスが変更された場合は、値を元に戻す
                if (gdBase.Cols[intCol].DataType != null && gdBase.Cols[intCol].DataType.Equals(typeof(bool)))
                {
                    // StyleNew returns the cell's own style, creating one if none exists. The test
                    // therefore sees a colour painted directly on the cell, such as the uneditable
                    // colour that MakeGridRowsData assigns to trigger cells.
                    if (gdBase.GetCellRange(intRow, intCol).StyleNew.BackColor == SSConst.m_ColorUnEditable)
                    {
                        // The edit has already toggled the stored value, so writing its negation
                        // restores the old one. A box that now reads true is set back to false.
                        bool blnValue = SSCommon.TryParseBoolean(gdBase.GetData(intRow, intCol));

                        gdBase.SetData(intRow, intCol, !blnValue);
                    }
                }

                // Columns 0 to 4 are the frozen terminal header columns, so only setting columns
                // reach CellEditable. This test reads StyleDisplay, the effective style of the
                // cell, rather than StyleNew.
                if (intCol > 4 &&  gdBase.GetCellRange(intRow, intCol).StyleDisplay.BackColor != SSConst.m_ColorUnEditable)
                {
                    gdBase.CellEditable(intRow, intCol, string.Empty);
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// カレントセルの座標が変更されたときに発生する
        /// </summary>
        /// <param name="sender">イベント発生元のオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void gdBase_SelChange(object sender, EventArgs e)
        {
            try
            {
                // Rows below Fixed + Frozen (here 5 + 0) are header rows, and selecting one clears
                // the shared terminal number. For example, Row 5 is the first terminal row and
                // yields its BI_NODE_NO, while Row 3 yields an empty string. The parent form's
                // device type label is refreshed in both cases.
                if (gdBase.Row >= gdBase.Rows.Fixed + gdBase.Rows.Frozen)
                {
                    SSCommon.g_TerminalNumber = SSCommon.TryParseString(gdBase.GetData(gdBase.Row, "BI_NODE_NO"));
                }
                else
                {
                    SSCommon.g_TerminalNumber = string.Empty;
                }

                ((Parent)ParentForm).SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// キーダウン イベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生元の情報</param>
        /// <param name="e">イベント・データ</param>
        private void BaseGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Handles Delete over the selected range. It also takes over paste and copy, so that
            // the grid's AutoClipboard handling, enabled in the designer, does not run as well.
            try
            {
                // 行が選択されている場合は、Delete キーを使って、データの変更を行う
                if (e.KeyCode == Keys.Delete)
                {
                    int intRow;
                    int intRowSel;
                    int intCol;
                    int intColSel;

                    // Deleteが押されたとき、グリッドの値を変更する

                    intRow = gdBase.Row;
                    intRowSel = gdBase.RowSel;
                    intCol = gdBase.Col;
                    intColSel = gdBase.ColSel;

                    // Row/RowSel and Col/ColSel come in either order depending on the direction of
                    // the selection, and swapping normalises them. For example, Row 8 with RowSel
                    // 6 becomes the loop over rows 6 to 8.
                    if (intRow > intRowSel)
                    {
                        int intTmp = intRow;

                        intRow = intRowSel;
                        intRowSel = intTmp;
                    }

                    if (intCol > intColSel)
                    {
                        int intTmp = intCol;

                        intCol = intColSel;
                        intColSel = intTmp;
                    }

                    for (int intR = intRow; intR <= intRowSel; intR++)
                    {
                        for (int intC = intCol; intC <= intColSel; intC++)
                        {
                            // Cells are visited row by row, left to right. If the range contains
                            // FU_USE_SIF or FU_USE_SIP_URI, the method returns on reaching that
                            // column, and cells visited earlier have already been passed to
                            // CellEditable.
                            string strColName = gdBase.Cols[intC].Name;

                            if ((strColName == "FU_USE_SIF") || (strColName == "FU_USE_SIP_URI"))
                            {
                                e.Handled = true;

                                return;
                            }

                            var cs = gdBase.GetCellRange(intR, intC).StyleDisplay;

                            // Cells showing the uneditable or the title colour are skipped. Every
                            // other cell in the range is passed to CellEditable with an empty
                            // string.
                            if (cs.BackColor != SSConst.m_ColorUnEditable && cs.BackColor != SSConst.m_TitleGridColor)
                            {
                                gdBase.CellEditable(intR, intC, "");
                            }
                        }
                    }
                }
                // 貼り付けるデータは 1 行 1 列でも、複数列でも OK とする
                else if (e.KeyData == (Keys.Control | Keys.V) || e.KeyData == (Keys.Shift | Keys.Insert))
                {
                    // KeyData includes the modifiers, so only exactly Ctrl+V or Shift+Insert
                    // match, not Ctrl+Shift+V. Setting Handled stops the grid's own paste, so only
                    // CellRangePaste writes the data, whether one cell or several columns.
                    e.Handled = true;

                    gdBase.CellRangePaste();
                }
                // コピー機能を正常にするため
                else if (e.KeyData == (Keys.Control | Keys.C))
                {
                    // Handled is set for the same reason as paste, so that only CellRangeCopy puts
                    // data on the clipboard.
                    e.Handled = true;

                    gdBase.CellRangeCopy();
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 横スクロールをする
        /// </summary>
        /// <param name="strColName">カラム名</param>
        public void LinkMove(string strColName)
        {
            // A null or empty column name falls back to FU_USE_SIF.
            if (string.IsNullOrEmpty(strColName))
            {
                strColName = "FU_USE_SIF";
            }

            // LeftCol scrolls horizontally so the named column becomes the leftmost scrollable
            // column next to the frozen header columns.
            gdBase.LeftCol = gdBase.Cols[strColName].Index;
        }

        /// <summary>
        /// 列タイトル設定
        /// </summary>
        private void MakeGridColsTitle()
        {
            // Rebuilds the setting columns for the current m_GrpNo. Any exception is reported
            // through MessageError and not rethrown, so InitializeGrid and DispChange carry on
            // after a failure here.
            try
            {
                string strFrom = string.Empty;
                string strKey = string.Empty;

                // Fixed 0 + Frozen 5 gives 5. Every setting column from the previous view,
                // including its EDIT_ROW column, is removed and the header columns are kept.
                gdBase.Cols.Count = gdBase.Cols.Fixed + gdBase.Cols.Frozen;

                // strFrom is the suffix carried by every template key ending in _01. Each Replace
                // swaps it for ZeroFillFormat(m_GrpNo + 1, 2), so m_GrpNo 0 to 15 yields the keys
                // of groups 1 to 16.
                strFrom = SSCommon.ZeroFillFormat(1, 2);

                // 	SIF通信部未使用	FU_USE_SIF
                gdBase.MakeListHeaderCode3("FU_USE_SIF");
                gdBase.SetCellDataMap(ComboBoxItems.MakeEnableOrDisable, "FU_USE_SIF");

                // SIPサーバー部未使用	FU_USE_SIP_URI
                gdBase.MakeListHeaderCode3("FU_USE_SIP_URI");
                gdBase.SetCellDataMap(ComboBoxItems.MakeEnableOrDisable, "FU_USE_SIP_URI");

                // Above index 15 the view has only the two periodic-send columns. Only the unit
                // column gets a drop-down map (SifSendInterval), while the interval is typed
                // directly.
                if (m_GrpNo > GRP_NO_16)
                {
                    // 	周期送信時間単位	FU_SIF_PERIOD_SEND_INTERVAL_UNIT
                    gdBase.MakeListHeaderCode3("FU_SIF_PERIOD_SEND_INTERVAL_UNIT");
                    gdBase.SetCellDataMap(ComboBoxItems.SifSendInterval, "FU_SIF_PERIOD_SEND_INTERVAL_UNIT");

                    // 	周期送信時間	FU_SIF_PERIOD_SEND_INTERVAL
                    gdBase.MakeListHeaderCode3("FU_SIF_PERIOD_SEND_INTERVAL");

                }
                else
                {
                    // strKey is recomputed before each block because the previous statement
                    // overwrote it with a full column key.
                    strKey = SSCommon.ZeroFillFormat(m_GrpNo + 1, 2);

                    // プログラム種別
                    strKey = "FU_SIF_COMM_PROGRAM_KIND_01".Replace(strFrom , strKey);
                    gdBase.MakeListHeaderCode3(strKey);

                    strKey = SSCommon.ZeroFillFormat(m_GrpNo + 1, 2);

                    // IPv4アドレス
                    strKey = "FU_SIF_COMM_IPV4_ADDR_01".Replace(strFrom, strKey);
                    gdBase.MakeListHeaderCode3(strKey);

                    strKey = SSCommon.ZeroFillFormat(m_GrpNo + 1, 2);

                    // IPv6アドレス
                    strKey = "FU_SIF_COMM_IPV6_ADDR_01".Replace(strFrom, strKey);
                    gdBase.MakeListHeaderCode3(strKey);

                    strKey = SSCommon.ZeroFillFormat(m_GrpNo + 1, 2);

                    // IPポート番号
                    strKey = "FU_SIF_COMM_PORT_01".Replace(strFrom, strKey);
                    gdBase.MakeListHeaderCode3(strKey);

                    strKey = SSCommon.ZeroFillFormat(m_GrpNo + 1, 2);

                    // SSL/TLS プロトコルバージョン
                    strKey = "FU_SIF_COMM_SSL_01".Replace(strFrom, strKey);
                    gdBase.MakeListHeaderCode3(strKey);
                    gdBase.SetCellDataMap(ComboBoxItems.SslIsOrNot, strKey);

                    strKey = SSCommon.ZeroFillFormat(m_GrpNo + 1, 2);

                    // 接続方法
                    strKey = "FU_SIF_COMM_CONNECT_01".Replace(strFrom, strKey);
                    gdBase.MakeListHeaderCode3(strKey);
                    gdBase.SetCellDataMap(ComboBoxItems.ConnectionMethod, strKey);

                    // SIF発呼条件（トリガ）
                    for (int i = 0; i < SSConst.arySIFTriggerKeyName.Length; i++)
                    {
                        // A trigger column is created only when its header style is visible.
                        // MakeGridRowsData applies the same test, so rows never write to a trigger
                        // column that was not created.
                        strKey = SSConst.arySIFTriggerKeyName[i].Replace(strFrom, SSCommon.ZeroFillFormat(m_GrpNo + 1, 2));

                        if (MainDataList.HeaderStyles[strKey].Visible == true)
                        {
                            gdBase.MakeListHeaderCode3(strKey);
                        }
                    }
                }

                // マージ設定
                for (int i = 0; i < gdBase.Rows.Count; i++)
                {
                    // Merging is enabled on every row the grid holds at this moment. On the first
                    // call, from InitializeGrid, that is the five header rows.
                    gdBase.Rows[i].AllowMerging = true;
                }

                // 4行目を左寄せ（上下中央）に変更
                gdBase.Rows[3].TextAlign = TextAlignEnum.LeftCenter;

                //　整合性で利用するために追加する列　(EDIT_ROW)
                gdBase.Cols.Add();
                // EDIT_ROW is appended last and hidden. IsConsistency picks rows to check by
                // parsing this column as a boolean, so it must keep this exact name.
                gdBase.Cols[gdBase.Cols.Count - 1].Name = "EDIT_ROW";
                gdBase.Cols[gdBase.Cols.Count - 1].Visible = false;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 表示するグループを切り替える
        /// </summary>
        /// <param name="SqlConn">SQL-DB 接続子</param>
        /// <param name="intChgNo">変更後のコンボのNO</param>
        public bool DispChange(SQLiteConnection SqlConn, int intChgNo)
        {
            // Switches the view to group intChgNo only when the parent's PrepareChgDsp returns
            // true. Otherwise the parent's m_SelLinkPanelComboPrevIndex is set back to the current
            // m_GrpNo and false is returned. Either way, the finally block ends the parent's
            // change message and the grid update, and exceptions reach the caller.
            var blnRes = true;

            // The cast sits outside the try. A ParentForm that is not a Parent throws before
            // BeginUpdate runs and before the finally block is entered.
            Parent pParent = (Parent)ParentForm;

            try
            {
                gdBase.BeginUpdate();

                if (pParent.PrepareChgDsp(SqlConn) == true)
                {
                    pParent.CreateDispChangeMessage();

                    // Frozen is 5 and Fixed is 0, so this already cuts the grid back to the header
                    // columns, the same count MakeGridColsTitle sets again.
                    gdBase.Cols.Count = gdBase.Cols.Frozen;

                    // m_GrpNo must change before the rebuild, since both builders read it to pick
                    // the column keys.
                    m_GrpNo = intChgNo;

                    MakeGridColsTitle();
                    MakeGridRowsData(SqlConn);

                    gdBase.SetColsTextAlign();
                }
                else
                {
                    // Keeps the parent's record of the previous combo index equal to the group
                    // still shown, since the view was not changed.
                    pParent.m_SelLinkPanelComboPrevIndex = m_GrpNo;
                    blnRes = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                pParent.EndDispChangeMessage();

                gdBase.EndUpdate();
            }

            return blnRes;
        }

        /// <summary>
        /// グリッドのデータ行を設定する
        /// </summary>
        /// <param name="SqlConn">SQL-DB 接続子</param>
        private void MakeGridRowsData(SQLiteConnection SqlConn)
        {
            // Rebuilds every terminal row for the current view in the current filter range. Errors
            // are reported by MessageError and not rethrown, so DispChange still returns true when
            // this step fails.
            try
            {
                gdBase.Rows.Count = ROW_COUNT;

                TerminalDataList TermData = new TerminalDataList();

                TerminalBaseDataList TermBaseData = null;

                string strDeviceType = string.Empty;
                string strKey = string.Empty;
                string strFrom = string.Empty;

                var blnFind = false;

                string strNew = string.Empty;

                // intRow starts at 5, the first row after the headers, and advances once per
                // terminal, so it always names the row just appended.
                int intRow = gdBase.Rows.Count;

                strFrom = SSCommon.ZeroFillFormat(1, 2);

                // Terminals come from the display filter for the selection named in
                // SSCommon.g_NextSelectName. Only the slice between the two offsets becomes rows.
                Ixg.ConfigFiles.SystemDataList.TermTouRoom[] aryTerms = DisplayTermFilter.TargetRowsGet(SqlConn, SSCommon.g_NextSelectName);

                SSCommon.GetTermDispRowsIndex(ref m_Rows_Start_Offset, ref m_Rows_End_Offset, aryTerms.Length);

                for (int i = m_Rows_Start_Offset; i < m_Rows_End_Offset; i++)
                {
                    string strTerminalNumber = aryTerms[i].TERM_NO_CD;

                    TermBaseData = MainDataList.TerminalBaseList[strTerminalNumber];

                    strDeviceType = MainDataList.DeviceTypes[TermBaseData.TerminalData["BI_DEVICE_TYPE"]].KeyName;

                    // One TermData object is reused for every terminal. SettingDataInit resets it
                    // before the database read so that no value carries over from the previous
                    // terminal.
                    SSCommon.SettingDataInit(ref TermData);

                    SSCommon.IsDBDataMinimumRead(SqlConn, strTerminalNumber, ref TermData, "FU_USE_SIF");

                    // 端末装置のリリース種別を取得する
                    string strReleaseType = SSCommon.ChkReleaseType(TermBaseData);

                    // Rows.Add appends at index intRow, so MakeHeaderData and every SetTermData
                    // call below write into the new row.
                    gdBase.Rows.Add();

                    gdBase.MakeHeaderData(SqlConn , intRow , TermBaseData , SSCommon.TryParseInt32(TermBaseData.TerminalData["CONS_NUMBER"]));

                    // 	SIF通信部未使用	FU_USE_SIF
                    gdBase.SetTermData(intRow, "FU_USE_SIF", TermData,strReleaseType);

                    // SIPサーバー部未使用	FU_USE_SIP_URI
                    gdBase.SetTermData(intRow, "FU_USE_SIP_URI", TermData, strReleaseType);

                    // Column keys here must match those MakeGridColsTitle created for the same
                    // m_GrpNo, since SetTermData addresses cells by key.
                    if (m_GrpNo > GRP_NO_16)
                    {
                        // 	周期送信時間単位	FU_SIF_PERIOD_SEND_INTERVAL_UNIT
                        gdBase.SetTermData(intRow, "FU_SIF_PERIOD_SEND_INTERVAL_UNIT", TermData, strReleaseType);

                        // 	周期送信時間	FU_SIF_PERIOD_SEND_INTERVAL
                        gdBase.SetTermData(intRow, "FU_SIF_PERIOD_SEND_INTERVAL", TermData, strReleaseType);

                    }
                    else
                    {
                        strNew = SSCommon.ZeroFillFormat(m_GrpNo + 1, 2);

                        // プログラム種別
                        strKey = "FU_SIF_COMM_PROGRAM_KIND_01".Replace(strFrom, strNew);
                        gdBase.SetTermData(intRow, strKey, TermData, strReleaseType);

                        strNew = SSCommon.ZeroFillFormat(m_GrpNo + 1, 2);

                        // IPv4アドレス
                        strKey = "FU_SIF_COMM_IPV4_ADDR_01".Replace(strFrom, strNew);
                        gdBase.SetTermData(intRow, strKey, TermData, strReleaseType);

                        strNew = SSCommon.ZeroFillFormat(m_GrpNo + 1, 2);

                        // IPv6アドレス
                        strKey = "FU_SIF_COMM_IPV6_ADDR_01".Replace(strFrom, strNew);
                        gdBase.SetTermData(intRow, strKey, TermData, strReleaseType);

                        strNew = SSCommon.ZeroFillFormat(m_GrpNo + 1, 2);

                        // IPポート番号
                        strKey = "FU_SIF_COMM_PORT_01".Replace(strFrom, strNew);
                        gdBase.SetTermData(intRow, strKey, TermData, strReleaseType);

                        strNew = SSCommon.ZeroFillFormat(m_GrpNo + 1, 2);

                        // SSL/TLS プロトコルバージョン
                        strKey = "FU_SIF_COMM_SSL_01".Replace(strFrom, strNew);
                        gdBase.SetTermData(intRow, strKey, TermData, strReleaseType);

                        strNew = SSCommon.ZeroFillFormat(m_GrpNo + 1, 2);

                        // 接続方法
                        strKey = "FU_SIF_COMM_CONNECT_01".Replace(strFrom, strNew);
                        gdBase.SetTermData(intRow, strKey, TermData, strReleaseType);

                        // SIF発呼条件（トリガ）
                        for (int j = 0; j < SSConst.arySIFTriggerKeyName.Length; j++)
                        {
                            strKey = SSConst.arySIFTriggerKeyName[j].Replace(strFrom, SSCommon.ZeroFillFormat(m_GrpNo + 1, 2));

                            if (MainDataList.HeaderStyles[strKey].Visible == true)
                            {
                                // The template names with suffix _01 are compared, so the test
                                // holds for whichever group is shown. For devices that cannot edit
                                // these four triggers, the cell is painted uneditable and left
                                // without data, and AfterEdit and the Delete handler both honour
                                // that colour.
                                if (SSConst.arySIFTriggerKeyName[j] == "FU_SIF_LINE_SUPERVISION_NORMAL_01"
                                    || SSConst.arySIFTriggerKeyName[j] == "FU_SIF_LINE_SUPERVISION_ABNORMAL_01"
                                    || SSConst.arySIFTriggerKeyName[j] == "FU_SIF_TROUBLE_SUPERVISION_NORMAL_01"
                                    || SSConst.arySIFTriggerKeyName[j] == "FU_SIF_TROUBLE_SUPERVISION_ABNORMAL_01")
                                {
                                    if (!Device.CanEditLineSupervisionAndTroubleSupervision(strDeviceType))
                                    {
                                        // 編集不可の場合は背景色を塗る
                                        gdBase.GetCellRange(intRow, gdBase.Cols[strKey].Index).StyleNew.BackColor =
                                            SSConst.m_ColorUnEditable;
                                        continue;
                                    }
                                }

                                gdBase.SetTermData(intRow, strKey, TermData, strReleaseType);
                            }
                        }
                    }

                    // Visibility is read after the row is filled, so it reflects whatever the
                    // filling calls decided. One visible row is enough to suppress the warning
                    // below.
                    if (gdBase.Rows[intRow].Visible == true)
                    {
                        blnFind = true;
                    }

                    intRow++;
                }

                // When no visible row was added, including when the filter returned no terminals,
                // a not-found warning is shown.
                if (!blnFind)
                {
                    SSCommon.MessageComplete(MessageCommon.MsgComWarTerminalNotFound);
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// データ行を再表示する
        /// </summary>
        /// <param name="SqlConn">SQL-DB 接続子</param>
        public void DispChange(SQLiteConnection SqlConn)
        {
            // Refreshes only the rows and keeps the current group's columns. It is guarded by the
            // same PrepareChgDsp check as the group switch, and exceptions reach the caller.
            try
            {
                if (((Parent)ParentForm).PrepareChgDsp(SqlConn) == true)
                {
                    // 画面の再構築
                    gdBase.BeginUpdate();

                    MakeGridRowsData(SqlConn);
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// ユーザーの入力値について 整合性を合わせる
        /// </summary>
        /// <param name="SqlConn">SQLite - DB 接続子</param>
        /// <param name="strMsg">エラーメッセージ</param>
        /// <returns>true - 正常</returns>
        public bool IsConsistency(SQLiteConnection SqlConn, ref string strMsg)
        {
            // Returns true when every edited row passes. strMsg is written only while it is empty,
            // so a message the caller passed in is kept and otherwise the first error found sets
            // the text. Cells found wrong are painted with the error colour, and the first error
            // usually also selects its cell.
            var blnReturn = true;

            try
            {
                int intRow_StartIndex = gdBase.Rows.Fixed;
                int intRow_Count = gdBase.Rows.Count;

                List<int> aryRows = new List<int>();

                // Only rows from Fixed upward are data rows. A row counts only if it is visible
                // and its hidden EDIT_ROW cell parses as true.
                for (int i = intRow_StartIndex; i < intRow_Count; i++)
                {
                    if ((gdBase.Rows[i].Visible == true) &&
                        SSCommon.TryParseBoolean(gdBase.GetData(i, "EDIT_ROW")) == true)
                    {
                        aryRows.Add(i);
                    }
                }

                if (aryRows.Count > 0)
                {
                    int intRow;
                    string strProgramType = string.Empty;
                    string strTimerUnit = string.Empty;
                    string strTiming = string.Empty;
                    string strIpv4= string.Empty;
                    string strIpv6= string.Empty;
                    string strPort = string.Empty;
                    string strSsl = string.Empty;
                    string strConnect = string.Empty;
                    string strNodeNumber = string.Empty;
                    string strKind = string.Empty;
                    string strGrpNo = string.Empty;
                    string strFrom = string.Empty;

                    int intTimerVal = 0;
                    TerminalDataList TermData = null;
                    string strTransmission = MainDataList.SystemData.Transmission;

                    strFrom = SSCommon.ZeroFillFormat(1, 2);

                    for (int i = 0; i < aryRows.Count; i++)
                    {
                        intRow = aryRows[i];

                        strNodeNumber = SSCommon.TryParseString(gdBase.GetData(intRow, "BI_NODE_NO"));
                        strKind = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[strNodeNumber], "BI_DEVICE_TYPE");

                        // Rows whose device type does not satisfy IsReleaseNewixOrAfter are not
                        // checked at all and pass.
                        if (Device.IsReleaseNewixOrAfter(MainDataList.DeviceTypes[strKind].KeyName))
                        {
                            if (m_GrpNo > GRP_NO_16)
                            {
                                //--送信タイミング-------------
                                strTiming = SSCommon.TryParseString(gdBase.GetData(intRow, gdBase.Cols["FU_SIF_PERIOD_SEND_INTERVAL"].Index));
                                strTimerUnit = SSCommon.TryParseString(gdBase.GetData(intRow, gdBase.Cols["FU_SIF_PERIOD_SEND_INTERVAL_UNIT"].Index));

                                // 周期送信時間、単位のいずれかが未入力の場合はエラー
                                if (string.IsNullOrEmpty(strTiming) || string.IsNullOrEmpty(strTimerUnit))
                                {
                                    CellRange cs;

                                    if (string.IsNullOrEmpty(strTiming))
                                    {
                                        cs = gdBase.GetCellRange(intRow, gdBase.Cols["FU_SIF_PERIOD_SEND_INTERVAL"].Index);
                                    }
                                    else
                                    {
                                        cs = gdBase.GetCellRange(intRow, gdBase.Cols["FU_SIF_PERIOD_SEND_INTERVAL_UNIT"].Index);
                                    }

                                    cs.StyleNew.BackColor = SSConst.m_ColorErr;

                                    if (string.IsNullOrEmpty(strMsg))
                                    {
                                        strMsg = MessageCommon.MsgWarListUpdate;

                                        gdBase.Select(cs, true);
                                    }

                                    blnReturn = false;

                                    return blnReturn;
                                }

                                // Only unit values "1" and "2" are range-checked. Any other unit
                                // text leaves blnReturn true. For example, unit "1" with value 75
                                // fails and unit "2" with value 75 passes.
                                intTimerVal = SSCommon.TryParseInt32(strTiming);

                                switch (strTimerUnit)
                                {
                                    // 秒の場合
                                    case "1":
                                        if (intTimerVal >= SEC_MIN && intTimerVal <= SEC_MAX)
                                        {
                                        }
                                        else
                                        {
                                            if (string.IsNullOrEmpty(strMsg))
                                            {
                                                strMsg = MessageCommon.MsgWarListUpdate;
                                            }
                                            blnReturn = false;
                                        }

                                        break;

                                    // 分の場合
                                    case "2":
                                        if (intTimerVal >= MINITE_MIN && intTimerVal <= MINITE_MAX)
                                        {
                                        }
                                        else
                                        {
                                            if (string.IsNullOrEmpty(strMsg))
                                            {
                                                strMsg = MessageCommon.MsgWarListUpdate;
                                            }

                                            blnReturn = false;
                                        }

                                        break;
                                }

                                // A range failure paints the interval cell, not the unit cell, and
                                // ends the check.
                                if (!blnReturn)
                                {
                                    CellRange cs = gdBase.GetCellRange(intRow, gdBase.Cols["FU_SIF_PERIOD_SEND_INTERVAL"].Index);

                                    cs.StyleNew.BackColor = SSConst.m_ColorErr;

                                    if (string.IsNullOrEmpty(strMsg))
                                    {
                                        gdBase.Select(cs, true);

                                        strMsg = MessageCommon.MsgWarListUpdate;
                                    }

                                    blnReturn = false;

                                    return blnReturn;
                                }
                            }
                            else
                            {
                                // The terminal's stored database values are loaded so that the
                                // other fifteen groups can be compared, since the grid shows only
                                // the current group.
                                SSCommon.SettingDataInit(ref TermData);

                                SSCommon.IsDBDataMinimumRead(SqlConn, strNodeNumber, ref TermData, "FU_USE_SIF");

                                bool bolDupl = false;

                                strGrpNo = SSCommon.ZeroFillFormat(m_GrpNo + 1, 2);

                                // プログラム種別
                                string strKeyKind = "FU_SIF_COMM_PROGRAM_KIND_01".Replace(strFrom, strGrpNo);
                                strProgramType = SSCommon.TryParseString(gdBase.GetData(intRow, gdBase.Cols[strKeyKind].Index));

                                string strKeyIpv4 = "FU_SIF_COMM_IPV4_ADDR_01".Replace(strFrom, strGrpNo);
                                strIpv4 = SSCommon.TryParseString(gdBase.GetData(intRow, gdBase.Cols[strKeyIpv4].Index));

                                string strKeyIpv6 = "FU_SIF_COMM_IPV6_ADDR_01".Replace(strFrom, strGrpNo);
                                strIpv6 = SSCommon.TryParseString(gdBase.GetData(intRow, gdBase.Cols[strKeyIpv6].Index));

                                string strKeyPort = "FU_SIF_COMM_PORT_01".Replace(strFrom, strGrpNo);
                                strPort = SSCommon.TryParseString(gdBase.GetData(intRow, gdBase.Cols[strKeyPort].Index));

                                string strKeySsl = "FU_SIF_COMM_SSL_01".Replace(strFrom, strGrpNo);
                                strSsl = SSCommon.TryParseString(gdBase.GetData(intRow, gdBase.Cols[strKeySsl].Index));

                                // An SSL value of "-1" and a connection value of "0" count as not
                                // entered. A row holding only these values therefore skips the
                                // all-or-nothing check below.
                                if (strSsl == "-1")
                                {
                                    strSsl = string.Empty;
                                }

                                string strKeyConnect = "FU_SIF_COMM_CONNECT_01".Replace(strFrom, strGrpNo);
                                strConnect = SSCommon.TryParseString(gdBase.GetData(intRow, gdBase.Cols[strKeyConnect].Index));

                                if (strConnect == "0")
                                {
                                    strConnect = string.Empty;
                                }

                                //   1.プログラム種別、IPv4アドレス、IPv6アドレス、IPポート、SSL / TLS プロトコルバージョン、接続方法で
                                //     いずれかの項目が入力されているが、全て入力されていない場合
                                //     エラー色で該当項目をハイライト表示し、変更を終了しない。
                                if (!string.IsNullOrEmpty(strProgramType)
                                    || !string.IsNullOrEmpty(strIpv4)
                                    || !string.IsNullOrEmpty(strIpv6)
                                    || !string.IsNullOrEmpty(strPort)
                                    || !string.IsNullOrEmpty(strSsl)
                                    || !string.IsNullOrEmpty(strConnect))
                                {
                                    // Once any of the six fields is filled, each one is checked in
                                    // turn. IPv4 and IPv6 are required only for the matching
                                    // transmission type, and the rest are always required.
                                    if (string.IsNullOrEmpty(strProgramType))
                                    {
                                        blnReturn = false;

                                        CellRange cs = gdBase.GetCellRange(intRow, gdBase.Cols[strKeyKind].Index);

                                        cs.StyleNew.BackColor = SSConst.m_ColorErr;

                                        if (string.IsNullOrEmpty(strMsg))
                                        {
                                            strMsg = MessageCommon.MsgWarListUpdate_Relation;

                                            gdBase.Select(cs, true);
                                        }
                                    }
                                    else
                                    {
                                        // プログラム種別が有効な値か判定する
                                        blnReturn = false;

                                        // blnReturn doubles as the found flag. It is still true on
                                        // entry, because any earlier failing row already returned
                                        // and this is the row's first check, so setting it to
                                        // false first loses nothing.
                                        foreach (string s in m_ProgramTypeList)
                                        {
                                            if (strProgramType == s)
                                            {
                                                blnReturn = true;

                                                break;
                                            }
                                        }

                                        // 有効な値でない場合はエラーとする
                                        if (!blnReturn)
                                        {
                                            CellRange cs = gdBase.GetCellRange(intRow, gdBase.Cols[strKeyKind].Index);

                                            cs.StyleNew.BackColor = SSConst.m_ColorErr;

                                            if (string.IsNullOrEmpty(strMsg))
                                            {
                                                strMsg = MessageCommon.MsgWarListUpdate;

                                                gdBase.Select(cs, true);
                                            }
                                        }
                                    }

                                    if (string.IsNullOrEmpty(strIpv4))
                                    {
                                        // A missing IPv4 address is an error only when the system
                                        // transmission setting is exactly "IPv4".
                                        if (strTransmission == "IPv4")
                                        {
                                            blnReturn = false;

                                            CellRange cs = gdBase.GetCellRange(intRow, gdBase.Cols[strKeyIpv4].Index);

                                            cs.StyleNew.BackColor = SSConst.m_ColorErr;

                                            if (string.IsNullOrEmpty(strMsg))
                                            {
                                                strMsg = MessageCommon.MsgWarListUpdate_Relation;

                                                gdBase.Select(cs, true);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        CellRange cs = gdBase.GetCellRange(intRow, gdBase.Cols[strKeyIpv4].Index);

                                        // The row's IPv4 address and port are compared with the
                                        // stored values of the other fifteen groups, skipping the
                                        // group being edited. Both must match to count as a
                                        // duplicate. For example, editing group 3 with address A
                                        // and port 5000 clashes with a stored group 7 of address A
                                        // and port 5000, but not with address A and port 5001.
                                        for (int j = 0; j < 16; j++)
                                        {
                                            if (j != m_GrpNo)
                                            {
                                                string strIpv4Key = "FU_SIF_COMM_IPV4_ADDR_01".Replace(strFrom, SSCommon.ZeroFillFormat(j + 1, 2));
                                                string strPortKey = "FU_SIF_COMM_PORT_01".Replace(strFrom, SSCommon.ZeroFillFormat(j + 1, 2));

                                                // IPv4アドレスとポート番号が
                                                // 両方同じ場合のみNG
                                                if ((strIpv4 == SSCommon.TDataListRead(TermData, strIpv4Key)) &&
                                                    (strPort == SSCommon.TDataListRead(TermData, strPortKey))
                                                    )
                                                {
                                                    bolDupl = true;

                                                    blnReturn = false;

                                                    if (string.IsNullOrEmpty(strMsg))
                                                    {
                                                        // The duplicate message has [ReplaceString] replaced
                                                        // by the Code5 caption of the current group's port
                                                        // column.
                                                        strMsg = MessageCommon.MsgWarSIFCommDuplication.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strKeyPort].Code5);

                                                        gdBase.Select(cs, true);
                                                    }

                                                    cs.StyleNew.BackColor = SSConst.m_ColorErr;
                                                }
                                            }
                                        }

                                        // With no duplicate, the editing colour replaces any error
                                        // colour left on the cell from an earlier check.
                                        if (!bolDupl)
                                        {
                                            cs.StyleNew.BackColor = SSConst.m_ColorEditing;
                                        }
                                    }

                                    if (string.IsNullOrEmpty(strIpv6))
                                    {
                                        // IPv6 follows the IPv4 rules, with the system
                                        // transmission value "IPv6" making the address required.
                                        if (strTransmission == "IPv6")
                                        {
                                            blnReturn = false;

                                            CellRange cs = gdBase.GetCellRange(intRow, gdBase.Cols[strKeyIpv6].Index);

                                            cs.StyleNew.BackColor = SSConst.m_ColorErr;

                                            if (string.IsNullOrEmpty(strMsg))
                                            {
                                                strMsg = MessageCommon.MsgWarListUpdate_Relation;

                                                gdBase.Select(cs, true);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        CellRange cs = gdBase.GetCellRange(intRow, gdBase.Cols[strKeyIpv6].Index);

                                        for (int j = 0; j < 16; j++)
                                        {
                                            if (j != m_GrpNo)
                                            {
                                                string strIpv6Key = "FU_SIF_COMM_IPV6_ADDR_01".Replace(strFrom, SSCommon.ZeroFillFormat(j + 1, 2));
                                                string strPortKey = "FU_SIF_COMM_PORT_01".Replace(strFrom, SSCommon.ZeroFillFormat(j + 1, 2));

                                                if ((strIpv6 == SSCommon.TDataListRead(TermData, strIpv6Key)) &&
                                                    (strPort == SSCommon.TDataListRead(TermData, strPortKey))
                                                    )
                                                {
                                                    // bolDupl is shared with the IPv4 check. After an
                                                    // IPv4 duplicate, the IPv6 cell does not receive the
                                                    // editing colour even when its own comparison finds
                                                    // nothing.
                                                    bolDupl = true;

                                                    blnReturn = false;

                                                    if (string.IsNullOrEmpty(strMsg))
                                                    {
                                                        strMsg = MessageCommon.MsgWarSIFCommDuplication.Replace("[ReplaceString]", MainDataList.HeaderCaptions[strKeyPort].Code5);

                                                        gdBase.Select(cs, true);
                                                    }

                                                    cs.StyleNew.BackColor = SSConst.m_ColorErr;
                                                }
                                            }
                                        }

                                        if (!bolDupl)
                                        {
                                            cs.StyleNew.BackColor = SSConst.m_ColorEditing;
                                        }
                                    }

                                    if (string.IsNullOrEmpty(strPort))
                                    {
                                        blnReturn = false;

                                        CellRange cs = gdBase.GetCellRange(intRow, gdBase.Cols[strKeyPort].Index);

                                        cs.StyleNew.BackColor = SSConst.m_ColorErr;

                                        if (string.IsNullOrEmpty(strMsg))
                                        {
                                            strMsg = MessageCommon.MsgWarListUpdate_Relation;

                                            gdBase.Select(cs, true);
                                        }
                                    }
                                    else
                                    {
                                        CellRange cs = gdBase.GetCellRange(intRow, gdBase.Cols[strKeyPort].Index);

                                        // The port cell turns to the error colour whenever either
                                        // address check found a duplicate, since the clash lies in
                                        // the pair of address and port.
                                        if (bolDupl)
                                        {
                                            blnReturn = false;

                                            cs.StyleNew.BackColor = SSConst.m_ColorErr;
                                        }
                                        else
                                        {
                                            cs.StyleNew.BackColor = SSConst.m_ColorEditing;
                                        }
                                    }

                                    if (string.IsNullOrEmpty(strSsl))
                                    {
                                        blnReturn = false;

                                        CellRange cs = gdBase.GetCellRange(intRow, gdBase.Cols[strKeySsl].Index);

                                        cs.StyleNew.BackColor = SSConst.m_ColorErr;

                                        if (string.IsNullOrEmpty(strMsg))
                                        {
                                            strMsg = MessageCommon.MsgWarListUpdate_Relation;

                                            gdBase.Select(cs, true);
                                        }
                                    }

                                    if (string.IsNullOrEmpty(strConnect))
                                    {
                                        blnReturn = false;

                                        CellRange cs = gdBase.GetCellRange(intRow, gdBase.Cols[strKeyConnect].Index);

                                        cs.StyleNew.BackColor = SSConst.m_ColorErr;

                                        if (string.IsNullOrEmpty(strMsg))
                                        {
                                            strMsg = MessageCommon.MsgWarListUpdate_Relation;

                                            gdBase.Select(cs, true);
                                        }
                                    }
                                }
                            }
                        }

                        // Stops at the first row that failed, so later rows are neither checked
                        // nor painted.
                        if (!blnReturn)
                        {
                            return blnReturn;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is reported here, and the method then returns blnReturn as it stood
                // at that moment.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }

            return blnReturn;
        }
    }
}
