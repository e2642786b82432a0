/*
 * Manages copy, paste, delete and follow-up cell colouring for the call-send settings grid gdBase,
 * and rebuilds that grid when the terminal kind changes. Every paste path (the grid menu, the
 * text-editor menu, Ctrl+V or Shift+Insert in the grid and in the editor) pastes first and then
 * passes the pasted cells to gdBase_AfterEdit. gdBase_AfterEdit acts only on mode and ring-time
 * columns: ring-time edits recolour or disable the column to their right, and mode edits go to two
 * editability routines. Both DispChange overloads rebuild the grid through InitializeGrid, but
 * only after the parent form's PrepareChgDsp accepts the connection; they first empty the
 * per-screen caches. gdBase_SelChange copies the selected row's BI_NODE_NO into
 * SSCommon.g_TerminalNumber for the parent form's device label.
 */
using C1.Win.BarCode;
using C1.Win.C1FlexGrid;
using SupportTool.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SupportTool.Displays
{
    /// <summary>
    /// クラス:一覧呼出受付装置
    /// </summary>
    public partial class ListCallSend : SupportTool.Forms.ChildDisplay, SupportTool.Forms.ICautionList
    {
        #region コンテキストメニュー

        /// <summary>
        /// コンテキストメニュー初期化
        /// </summary>
        private void InitializeContextMenu()
        {
            try
            {
                // A new menu is built and assigned to gdBase on each call. The handlers below
                // reach the items by index, so Copy must stay at index 0 and Paste at index 1.
                ContextMenuStrip conMenu = new ContextMenuStrip();
                conMenu.Items.Add(SupportTool.Commons.SSConstLanguage.LanguageData.ContextCopy, SupportTool.Commons.SSCommon.g_ImgCopy);
                conMenu.Items.Add(SupportTool.Commons.SSConstLanguage.LanguageData.ContextPaste, SupportTool.Commons.SSCommon.g_ImgPaste);
                conMenu.Items[0].Click += delegate (object sender, EventArgs e)
                {
                    gdBase.CellRangeCopy();
                };
                // After the paste, the selection corners are put in ascending order so the loops
                // can count upward. For example, Row=5 and RowSel=2 become rows 2 to 5.
                conMenu.Items[1].Click += delegate (object sender, EventArgs e)
                {
                    {
                        gdBase.CellRangePaste();

                        int iRow1 = gdBase.Row;
                        int iCol1 = gdBase.Col;
                        int iRow2 = gdBase.RowSel;
                        int iCol2 = gdBase.ColSel;
                        if (iRow1 > iRow2)
                        {
                            int iWk = iRow1;
                            iRow1 = iRow2;
                            iRow2 = iWk;
                        }

                        if (iCol1 > iCol2)
                        {
                            int iWk = iCol1;
                            iCol1 = iCol2;
                            iCol2 = iWk;
                        }

                        // Every cell in the pasted rectangle is passed to after-edit, including
                        // check-box columns. Column names that after-edit does not list reach its
                        // default branch and change nothing.
                        for (int i = iRow1; i <= iRow2; i++)
                        {
                            for (int j = iCol1; j <= iCol2; j++)
                            {
                                gdBase_AfterEdit(gdBase, new RowColEventArgs(i, j));
                            }
                        }
                    }
                };
                gdBase.ContextMenuStrip = conMenu;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion 
        #region コンボボックス[端末選択]変更

        /// <summary>
        /// 連動画面への移動
        /// </summary>
        public void LinkMove(String strColName)
        {
            // A null or empty column name falls back to the call-mode column.
            if (String.IsNullOrEmpty(strColName)) { strColName = "CA_CALL_MODE"; }

            SupportTool.Commons.SSCommon.WriteLog("Debug::ListCallSend::" +
                    System.Reflection.MethodBase.GetCurrentMethod().Name + "::strColName=[" + strColName + "]");

            // The grid scrolls so the named column becomes the leftmost visible column. The name
            // must match a column in gdBase.
            gdBase.LeftCol = gdBase.Cols[strColName].Index;
        }

        /// <summary>
        /// [端末選択]が変更時の画面描画を行います。
        /// </summary>
        /// <param name="intDspNo">呼出受付装置の描画を行う端末を示すインデックス。SSConst.KD_CALL_SEND_xxx</param>
        public bool DispChange(SQLiteConnection SqlConn, int intDspNo, bool blnDispForm)
        {
            bool result = true;
            // The cast needs the hosting form to be a Parent, because the check, the message and
            // the combo rollback below all go through it.
            SupportTool.Displays.Parent frm = (SupportTool.Displays.Parent)this.ParentForm;
            try
            {
                // SQLiteConnectionチェック
                if (frm.PrepareChgDsp(SqlConn))
                {
                    // Every per-screen cache is emptied before InitializeGrid runs, so the rebuilt
                    // grid starts with no cached code names, schedules, mid-list entries or timer
                    // settings.
                    this.m_dicCode3Name.Clear();
                    this.m_IndividualSchedule.Clear();
                    this.m_aryMidList.Clear();
                    this.m_dicMidListSchSH.Clear();
                    this.m_dicMidListSchSM.Clear();
                    this.m_dicMidListSchEH.Clear();
                    this.m_dicMidListSchEM.Clear();
                    this.m_dicMidListSchGroupGRP.Clear();
                    this.m_dicMidListSchGroupPRI.Clear();
                    this.m_dicTimerChgGrp.Clear();
                    this.m_dicTimerChgPri.Clear();

                    // The change message is shown only when blnDispForm is true. The finally block
                    // still calls EndDispChangeMessage on every path, including a rejected
                    // connection or an exception.
                    if (blnDispForm) { frm.CreateDispChangeMessage(); }
                    // 画面描画
                    this.InitializeGrid(SqlConn, intDspNo, SupportTool.Commons.SSCommon.g_dtCalendarDate);
                    // m_KindCallSend is updated only after InitializeGrid returns. If
                    // InitializeGrid throws, the previous kind is kept.
                    this.m_KindCallSend = intDspNo;
                    gdBase.SetColsTextAlign();
                }
                else
                {
                    // When the connection check fails, the parent's remembered combo index is set
                    // back to the kind still on screen, and the caller receives false.
                    frm.m_SelLinkPanelComboPrevIndex = this.m_KindCallSend;
                    result = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                frm.EndDispChangeMessage();
            }

            return result;
        }

        /// <summary>
        /// [端末選択]が変更時の画面描画を行います。
        /// </summary>
        public void DispChange(SQLiteConnection SqlConn)
        {
            // This overload redraws the kind already stored in m_KindCallSend. It shows no change
            // message and gives the caller no result.
            try
            {
                SupportTool.Displays.Parent frm = (SupportTool.Displays.Parent)this.ParentForm;
                // SQLiteConnectionチェック
                if (frm.PrepareChgDsp(SqlConn))
                {
                    this.m_dicCode3Name.Clear();
                    this.m_IndividualSchedule.Clear();
                    this.m_aryMidList.Clear();
                    this.m_dicMidListSchSH.Clear();
                    this.m_dicMidListSchSM.Clear();
                    this.m_dicMidListSchEH.Clear();
                    this.m_dicMidListSchEM.Clear();
                    this.m_dicMidListSchGroupGRP.Clear();
                    this.m_dicMidListSchGroupPRI.Clear();
                    this.m_dicTimerChgGrp.Clear();
                    this.m_dicTimerChgPri.Clear();

                    // 画面描画
                    this.InitializeGrid(SqlConn, this.m_KindCallSend, SupportTool.Commons.SSCommon.g_dtCalendarDate);
                    gdBase.SetColsTextAlign();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region アンサートーン作成

        /// <summary>
        /// アンサートーン作成
        /// </summary>
        /// <param name="deviceTypeName"></param>
        /// <param name="userSoundsList"></param>
        /// <returns>アンサートーンリスト</returns>
        private List<String> CreateCallSendSounds(string deviceTypeName, Dictionary<Int32, List<String>> userSoundsList)
        {
            // If no device check below matches, the method returns this empty list.
            List<String> callSendSounds = null;

            try
            {
                callSendSounds = new List<String>();

                // The device checks run in this order and the first match wins. A type that
                // satisfies several checks gets the earliest branch.
                if (QuaviLin.Commons.Device.IsCallSendDM7Sounds(deviceTypeName))
                {
                    var defaultSoundVer3List = new List<String>();
                    // The DM7 branch uses the DefaultSoundVer5DM7 values as its defaults and
                    // merges them with the user sounds through CreateSoundsList.
                    defaultSoundVer3List.AddRange(ConfigFiles.ComboBoxItems.DefaultSoundVer5DM7.Values.ToArray());
                    callSendSounds = SupportTool.Commons.SSCommon.CreateSoundsList(userSoundsList, defaultSoundVer3List);

                }
                else if (QuaviLin.Commons.Device.IsCallSend2C7Sounds(deviceTypeName))
                {
                    // The 2C7 branch returns only the ring-confirm tones; userSoundsList is not
                    // used here.
                    callSendSounds.AddRange(ConfigFiles.ComboBoxItems.RingConfTone2C7.Values.ToArray());
                }
                else if (QuaviLin.Commons.Device.IsCallSendDefaultSoundsVer3(deviceTypeName))
                {
                    var defaultSoundList = new List<String>();
                    // The Ver3 default list is built from the device type name and then merged
                    // with the user sounds.
                    defaultSoundList.AddRange(SupportTool.Commons.SSCommon.CreateDefaultSoundsListVer3(deviceTypeName));
                    callSendSounds = SupportTool.Commons.SSCommon.CreateSoundsList(userSoundsList, defaultSoundList);
                }
                else if (QuaviLin.Commons.Device.IsCallSendDefaultSounds(deviceTypeName))
                {
                    var defaultSoundList = new List<String>();
                    // The plain default branch merges the DefaultSound values with the user
                    // sounds.
                    defaultSoundList.AddRange(ConfigFiles.ComboBoxItems.DefaultSound.Values.ToArray());
                    callSendSounds = SupportTool.Commons.SSCommon.CreateSoundsList(userSoundsList, defaultSoundList);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return callSendSounds;
        }

        #endregion

        #region グリッド イベント

        /// <summary>
        /// セルエディター前
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        public void gdBase_SetupEditor(object sender, RowColEventArgs e)
        {
            try
            {
                // Only text-box editors get this menu. A new menu is attached each time the editor
                // is set up.
                if (gdBase.Editor is TextBox)
                {
                    ContextMenuStrip conMenu = new ContextMenuStrip();
                    conMenu.Items.Add(SupportTool.Commons.SSConstLanguage.LanguageData.ContextCopy, SupportTool.Commons.SSCommon.g_ImgCopy);
                    conMenu.Items.Add(SupportTool.Commons.SSConstLanguage.LanguageData.ContextPaste, SupportTool.Commons.SSCommon.g_ImgPaste);
                    conMenu.Items[0].Click += delegate (object s, EventArgs ev)
                    {
                        gdBase.FinishEditing();     // ←編集中でも選択セル範囲をコピーできるようにする                
                        gdBase.CellRangeCopy();
                    };

                    conMenu.Items[1].Click += delegate (object s, EventArgs ev)
                    {
                        // Editing is finished first so the paste writes into grid cells rather
                        // than into the open editor.
                        gdBase.FinishEditing();
                        gdBase.CellRangePaste();
                        // 値変更イベント発生時に選択していたセル開始行位置
                        int iStRow = Math.Min(gdBase.Row, gdBase.RowSel);
                        // 値変更イベント発生時に選択していたセル開始列位置
                        int iStCol = Math.Min(gdBase.Col, gdBase.ColSel);
                        // 値変更イベント発生時に選択していたセル終了行位置
                        int iEdRow = Math.Max(gdBase.Row, gdBase.RowSel);
                        // 値変更イベント発生時に選択していたセル終了列位置
                        int iEdCol = Math.Max(gdBase.Col, gdBase.ColSel);

                        // Columns form the outer loop and rows the inner loop. Columns whose
                        // DataType is bool are skipped, so check-box cells are never sent to
                        // after-edit.
                        for (int j = iStCol; j <= iEdCol; j++)
                        {
                            for (int i = iStRow; i <= iEdRow; i++)
                            {
                                // チェックボックスのみ除外
                                if (!(gdBase.Cols[j].DataType != null && gdBase.Cols[j].DataType.Equals(typeof(bool))))
                                {
                                    gdBase_AfterEdit(sender, new RowColEventArgs(i, j));
                                }
                            }
                        }
                    };
                    gdBase.Editor.ContextMenuStrip = conMenu;
                }
            }
            catch (Exception ex)
            {
                // Errors are reported through MessageError and are not rethrown to the grid.
                SupportTool.Commons.SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }

        }

        /// <summary>
        /// 関連の項目を編集状態制御する
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ</param>
        private void gdBase_AfterEdit(object sender, RowColEventArgs e)
        {
            try
            {
                int iCol = e.Col;
                int iRow = e.Row;
                // The terminal number comes from the row's BI_NODE_NO cell. It is the key for the
                // TerminalBaseList lookups in both branches below.
                string strTerminalNo = SupportTool.Commons.SSCommon.TryParseString(gdBase.GetData(iRow, "BI_NODE_NO"));
                string strColName = gdBase.Cols[iCol].Name;
                // strModeValue is the text of the cell that was just edited or pasted.
                string strModeValue = SupportTool.Commons.SSCommon.TryParseString(gdBase.GetData(iRow, iCol));

                switch (strColName)
                {
                    case "CA_RING_TIME":                    // 送出条件 - 自火報外線)
                    case "CA_CONTACT_INPUT1_CALL_RING_TIME": // 送出条件 - R1輻輳
                    case "CA_CONTACT_INPUT2_CALL_RING_TIME": // 送出条件 - R2輻輳
                    case "CA_CONTACT_INPUT3_CALL_RING_TIME": // 送出条件 - R3輻輳
                    case "CA_CONTACT_INPUT4_CALL_RING_TIME": // 送出条件 - R 4輻輳
                    case "CA_CONTACT_INPUT5_CALL_RING_TIME": // 送出条件 - R 5輻輳
                    case "CA_CONTACT_INPUT6_CALL_RING_TIME": // 送出条件 - R 6輻輳
                    case "CA_CONTACT_INPUT7_CALL_RING_TIME": // 送出条件 - R 7輻輳
                    case "CA_CONTACT_INPUT8_CALL_RING_TIME": // 送出条件 - R 8輻輳
                        // The index is looked up again from the column name, so it matches iCol.
                        // The dependent cell is always the next column, iStartCol + 1.
                        int iStartCol = gdBase.Cols[strColName].Index;
                        CellRange cellSettings = gdBase.GetCellRange(iRow, iStartCol);
                        // If the ring-time cell itself has the uneditable colour, the method
                        // returns and leaves the next column unchanged.
                        if (cellSettings.StyleNew.BackColor == SupportTool.Commons.SSConst.m_ColorUnEditable) { return; }
                        // A value of "-1" disables the column to the right. Any other value leads
                        // to recolouring it against the stored setting.
                        if (strModeValue == "-1")
                        {
                            gdBase.CellDisable(iRow, iStartCol + 1, true);
                        }
                        else
                        {
                            // The row's device type gives the device key name, which
                            // _TermKeyNameGet uses to pick the stored key.
                            SupportTool.ConfigFiles.TerminalBaseDataList tb = SupportTool.ConfigFiles.MainDataList.TerminalBaseList[strTerminalNo];
                            string strMajorDeviceType = tb.TerminalData["BI_DEVICE_TYPE"];
                            string strDeviceKeyName = SupportTool.ConfigFiles.MainDataList.DeviceTypes[strMajorDeviceType].KeyName;

                            // A connection is opened only to read the one stored value and is
                            // closed again before the comparison.
                            SQLiteConnection SqlConn = SupportTool.Sql.SQLCommon.ROpenDataBese();
                            string strModeValue1 = SupportTool.Commons.SSCommon.DBDataRead(SqlConn, strTerminalNo, _TermKeyNameGet(this.m_KindCallSend, "CA_CONTACT_INPUT1_CALL_RING_TIME", strDeviceKeyName));
                            SupportTool.Sql.SQLCommon.CloseDataBese(ref SqlConn);

                            // A stored "-1" counts as empty. For example, stored "-1" with empty
                            // grid text gets the editable colour, while stored "-1" with grid text
                            // "30" gets the editing colour.
                            if (strModeValue1 == "-1") { strModeValue1 = string.Empty; }

                            // The dependent cell is shown as editable when the grid text matches
                            // the stored value, and as editing when it differs. The input-1 names
                            // are mapped to the shown input's key and column by _TermKeyNameGet
                            // and _ColNameGet.
                            gdBase.GetCellRange(iRow, iStartCol + 1).StyleNew.BackColor = SupportTool.Commons.SSCommon.TryParseString(gdBase.GetData(iRow, _ColNameGet(this.m_KindCallSend, "CA_CONTACT_INPUT1_CALL_RING_TIME_TEXT")))
                                                                                        == strModeValue1 ? SupportTool.Commons.SSConst.m_ColorEditable : SupportTool.Commons.SSConst.m_ColorEditing;
                        }
                        break;

                    case "CA_CALL_MODE":                    // 送出条件　- 呼出モード
                    case "CA_CONTACT_INPUT1_MODE":          // 送出条件 - R1輻輳
                    case "CA_CONTACT_INPUT2_MODE":          // 送出条件 - R2輻輳
                    case "CA_CONTACT_INPUT3_MODE":          // 送出条件 - R3輻輳
                    case "CA_CONTACT_INPUT4_MODE":          // 送出条件 - R 4輻輳
                    case "CA_CONTACT_INPUT5_MODE":          // 送出条件 - R 5輻輳
                    case "CA_CONTACT_INPUT6_MODE":          // 送出条件 - R 6輻輳
                    case "CA_CONTACT_INPUT7_MODE":          // 送出条件 - R 7輻輳
                    case "CA_CONTACT_INPUT8_MODE":          // 送出条件 - R 8輻輳

                        // Mode columns look up the device key name the same way as the ring-time
                        // branch. They then call both editability routines in this order with the
                        // same key, row and terminal kind.
                        SupportTool.ConfigFiles.TerminalBaseDataList terminalBase = SupportTool.ConfigFiles.MainDataList.TerminalBaseList[strTerminalNo];
                        string majorDeviceType = terminalBase.TerminalData["BI_DEVICE_TYPE"];
                        string deviceKeyName = SupportTool.ConfigFiles.MainDataList.DeviceTypes[majorDeviceType].KeyName;

                        _ModeChangeColEditableSetting(deviceKeyName, iRow, this.m_KindCallSend);
                        CallModeChangeColEditableSetting(deviceKeyName, iRow, this.m_KindCallSend);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and shown but not rethrown, so a failing cell does not
                // stop the caller's paste loop from going on to the next cell.
                DravoDex.Net.Application.AppCommon.Logger.Error(ex);
                SupportTool.Commons.SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }

        }

        /// <summary>
        /// セル位置変更時
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void gdBase_SelChange(object sender, EventArgs e)
        {
            try
            {
                // Rows below the fixed and frozen rows hold terminals. For example, with Fixed=2
                // and Frozen=1, rows from 3 set the terminal number, and rows 0 to 2 clear it.
                if (gdBase.Row >= gdBase.Rows.Fixed + gdBase.Rows.Frozen)
                {
                    SupportTool.Commons.SSCommon.g_TerminalNumber = SupportTool.Commons.SSCommon.TryParseString(gdBase.GetData(gdBase.Row, "BI_NODE_NO"));
                }
                else
                {
                    SupportTool.Commons.SSCommon.g_TerminalNumber = "";
                }

                ((SupportTool.Displays.Parent)this.ParentForm).SetDeviceTypeLabel(SupportTool.Commons.SSCommon.g_TerminalNumber);
            }
            catch (Exception ex)
            {
                SupportTool.Commons.SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// ユーザーが押したキーを処理する
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void gdBase_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                #region キー押下判定（変数宣言）

                // The selection corners are put in ascending order, so Row=7 with RowSel=3 gives
                // rows 3 to 7.
                int iRow1 = gdBase.Row;
                int iCol1 = gdBase.Col;
                int iRow2 = gdBase.RowSel;
                int iCol2 = gdBase.ColSel;
                if (iRow1 > iRow2)
                {
                    int iWk = iRow1;
                    iRow1 = iRow2;
                    iRow2 = iWk;
                }

                if (iCol1 > iCol2)
                {
                    int iWk = iCol1;
                    iCol1 = iCol2;
                    iCol2 = iWk;
                }

                string cellData = SupportTool.Commons.SSCommon.TryParseString(gdBase.GetData(iRow1, iCol1));
                #endregion

                // Delete clears the selection column by column, from left to right.
                if (e.KeyCode == System.Windows.Forms.Keys.Delete)      // 削除キー
                {
                    for (int i = iCol1; i <= iCol2; i++)
                    {
                        // Columns with index 0 to 4 are never cleared.
                        if ((uint)i > 4u)
                        {
                            string strColName = gdBase.Cols[i].Name;

                            switch (strColName)
                            {
                                // If the selection reaches a listed column, the key is marked
                                // handled and the method returns. Columns to its left have already
                                // been cleared. For example, with columns 6 to 9 selected and
                                // CA_RING_TIME at 8, columns 6 and 7 are emptied and 8 and 9 are
                                // kept.
                                case "CA_CALL_GROUP_PRI":                   // 送出条件 - 緊急呼出
                                case "CA_RING_CONF_TONE_VER3_NO":           // 送出条件 - ｱﾝｻｰﾄｰﾝ2
                                case "CA_CALL_BUSY_TONE_VER3_NO":           // 送出条件 - 話中音
                                case "CA_CALL_ERR_TONE_VER3_NO":            // 送出条件 - 架電不可音
                                case "CA_RING_TIME":                        // 送出条件 - 送出時間
                                case "CA_RING_COUNT":                       // 送出条件 - ｸﾞﾙｰﾌﾟ優先時間
                                case "CA_CALL_MODE":                        // 送出条件 - ﾓｰﾄﾞ
                                case "CA_CALL_RESPEN_FUNC":                 // 送出条件 - ﾚｽﾎﾟﾝｽﾍﾟﾝ時切替
                                    e.Handled = true;
                                    return;
                                default:
                                    // A column whose name contains CA_CALL_TIMER_CHG_PRI stops the
                                    // deletion in the same way.
                                    if (gdBase.Cols[i].Name.Contains("CA_CALL_TIMER_CHG_PRI")) // 送出条件 - 緊急呼出
                                    {
                                        e.Handled = true;
                                        return;
                                    }
                                    for (int j = iRow1; j <= iRow2; j++)
                                    {
                                        // StyleDisplay is checked because it is the style the cell
                                        // is currently drawn with. Title-coloured and uneditable
                                        // cells are skipped, and every other cell is set to empty
                                        // through CellEditable.
                                        CellStyle cs = gdBase.GetCellRange(j, i).StyleDisplay;

                                        // 編集不可セルかをチェックする
                                        if (cs.BackColor != SupportTool.Commons.SSConst.m_TitleGridColor
                                        && cs.BackColor != SupportTool.Commons.SSConst.m_ColorUnEditable)
                                        {
                                            gdBase.CellEditable(j, i, string.Empty);
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
                else if (e.KeyData == (System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control) || // 貼り付け
                        e.KeyData == (System.Windows.Forms.Keys.Insert | System.Windows.Forms.Keys.Shift)) // 貼り付け
                {
                    // The key is marked handled so the grid does not act on the paste keys itself.
                    e.Handled = true;

                    gdBase.CellRangePaste();

                    // These paste paths only revisit the mode and ring-time columns, which are the
                    // only ones after-edit reacts to. Their corners are put into ascending order.
                    int iStRow = Math.Min(gdBase.Row, gdBase.RowSel);
                    int iStCol = Math.Min(gdBase.Col, gdBase.ColSel);
                    int iEdRow = Math.Max(gdBase.Row, gdBase.RowSel);
                    int iEdCol = Math.Max(gdBase.Col, gdBase.ColSel);
                    for (int i = iStCol; i <= iEdCol; i++)
                    {
                        string strColName = gdBase.Cols[i].Name;
                        switch (strColName)
                        {
                            case "CA_CALL_MODE":                    // 送出条件　- 呼出モード
                            case "CA_CONTACT_INPUT1_MODE":          // 送出条件 - R1輻輳
                            case "CA_CONTACT_INPUT2_MODE":          // 送出条件 - R2輻輳
                            case "CA_CONTACT_INPUT3_MODE":          // 送出条件 - R3輻輳
                            case "CA_CONTACT_INPUT4_MODE":          // 送出条件 - R 4輻輳
                            case "CA_CONTACT_INPUT5_MODE":          // 送出条件 - R 5輻輳
                            case "CA_CONTACT_INPUT6_MODE":          // 送出条件 - R 6輻輳
                            case "CA_CONTACT_INPUT7_MODE":          // 送出条件 - R 7輻輳
                            case "CA_CONTACT_INPUT8_MODE":          // 送出条件 - R 8輻輳
                            case "CA_RING_TIME":                    // 送出条件 - 自火報外線)
                            case "CA_CONTACT_INPUT1_CALL_RING_TIME": // 送出条件 - R1輻輳
                            case "CA_CONTACT_INPUT2_CALL_RING_TIME": // 送出条件 - R2輻輳
                            case "CA_CONTACT_INPUT3_CALL_RING_TIME": // 送出条件 - R3輻輳
                            case "CA_CONTACT_INPUT4_CALL_RING_TIME": // 送出条件 - R 4輻輳
                            case "CA_CONTACT_INPUT5_CALL_RING_TIME": // 送出条件 - R 5輻輳
                            case "CA_CONTACT_INPUT6_CALL_RING_TIME": // 送出条件 - R 6輻輳
                            case "CA_CONTACT_INPUT7_CALL_RING_TIME": // 送出条件 - R 7輻輳
                            case "CA_CONTACT_INPUT8_CALL_RING_TIME": // 送出条件 - R 8輻輳
                                // For each matching column, every pasted row is passed to
                                // after-edit, one row at a time.
                                for (int j = iStRow; j <= iEdRow; j++)
                                {
                                    gdBase_AfterEdit(sender, new RowColEventArgs(j, i));
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                else if (e.KeyData == (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)) // コピー
                {
                    // KeyData must equal Ctrl+C exactly, so key combinations with extra modifiers
                    // do not copy here.
                    e.Handled = true;

                    // 選択セル範囲をコピーする
                    gdBase.CellRangeCopy();
                }
            }
            catch (Exception ex)
            {
                SupportTool.Commons.SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 編集モードにあるコントロールでキーが押下された
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        public void gdBase_KeyDownEdit(object sender, KeyEditEventArgs e)
        {
            try
            {
                // Backspace and Delete return without setting Handled, so the editor handles them
                // as usual.
                if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)     // バックスペースキーと削除キー
                {
                    return;
                }

                // keyCode keeps only the key without modifiers. holdshift keeps only the Alt bit
                // of the modifier keys currently held down.
                System.Windows.Forms.Keys keyCode = (e.KeyData & System.Windows.Forms.Keys.KeyCode);
                System.Windows.Forms.Keys holdshift = (Control.ModifierKeys & System.Windows.Forms.Keys.Alt);
                // Alt+Enter is suppressed only in a single-line text box. If the editor is not a
                // TextBox, the null-conditional gives null, which is not false, and the key passes
                // through.
                if ((gdBase.Editor as TextBox)?.Multiline == false &&
                    keyCode == System.Windows.Forms.Keys.Enter && holdshift == System.Windows.Forms.Keys.Alt)
                {
                    e.Handled = true;
                }
                else if (e.KeyData == (System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control) || // 貼り付け
                        e.KeyData == (System.Windows.Forms.Keys.Insert | System.Windows.Forms.Keys.Shift)) // 貼り付け
                {
                    e.Handled = true;

                    // The open edit is committed before the clipboard is pasted over the
                    // selection.
                    gdBase.FinishEditing();

                    gdBase.CellRangePaste();

                    int iStRow = Math.Min(gdBase.Row, gdBase.RowSel);
                    int iStCol = Math.Min(gdBase.Col, gdBase.ColSel);
                    int iEdRow = Math.Max(gdBase.Row, gdBase.RowSel);
                    int iEdCol = Math.Max(gdBase.Col, gdBase.ColSel);
                    // This uses the same column filter as the grid's KeyDown paste, so only mode
                    // and ring-time cells are passed to after-edit.
                    for (int i = iStCol; i <= iEdCol; i++)
                    {
                        string strColName = gdBase.Cols[i].Name;
                        switch (strColName)
                        {
                            case "CA_CALL_MODE":                    // 送出条件　- 呼出モード
                            case "CA_CONTACT_INPUT1_MODE":          // 送出条件 - R1輻輳
                            case "CA_CONTACT_INPUT2_MODE":          // 送出条件 - R2輻輳
                            case "CA_CONTACT_INPUT3_MODE":          // 送出条件 - R3輻輳
                            case "CA_CONTACT_INPUT4_MODE":          // 送出条件 - R 4輻輳
                            case "CA_CONTACT_INPUT5_MODE":          // 送出条件 - R 5輻輳
                            case "CA_CONTACT_INPUT6_MODE":          // 送出条件 - R 6輻輳
                            case "CA_CONTACT_INPUT7_MODE":          // 送出条件 - R 7輻輳
                            case "CA_CONTACT_INPUT8_MODE":          // 送出条件 - R 8輻輳
                            case "CA_RING_TIME":                    // 送出条件 - 自火報外線)
                            case "CA_CONTACT_INPUT1_CALL_RING_TIME": // 送出条件 - R1輻輳
                            case "CA_CONTACT_INPUT2_CALL_RING_TIME": // 送出条件 - R2輻輳
                            case "CA_CONTACT_INPUT3_CALL_RING_TIME": // 送出条件 - R3輻輳
                            case "CA_CONTACT_INPUT4_CALL_RING_TIME": // 送出条件 - R 4輻輳
                            case "CA_CONTACT_INPUT5_CALL_RING_TIME": // 送出条件 - R 5輻輳
                            case "CA_CONTACT_INPUT6_CALL_RING_TIME": // 送出条件 - R 6輻輳
                            case "CA_CONTACT_INPUT7_CALL_RING_TIME": // 送出条件 - R 7輻輳
                            case "CA_CONTACT_INPUT8_CALL_RING_TIME": // 送出条件 - R 8輻輳
                                for (int j = iStRow; j <= iEdRow; j++)
                                {
                                    gdBase_AfterEdit(sender, new RowColEventArgs(j, i));
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Unlike the other grid handlers, this handler rethrows errors to its caller
                // instead of showing them.
                throw;
            }
        }

        #endregion
    }
}
