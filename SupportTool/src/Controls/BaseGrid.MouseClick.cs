using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Dialogs;
using SupportTool.Ixg.Dialogs;
using SupportTool.Sql;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SQLite;

using Device = QuaviLin.Commons.Device;

namespace SupportTool.Controls
{
    public partial class BaseGrid : IxC1FlexGridBase
    {
        /// <summary>
        /// Mouseクリック時
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">マウスイベント引数</param>
        public void BaseGrid_MouseClick(object sender, MouseEventArgs e)
        {
            // Name of the column that holds the terminal (node) number. The method first checks
            // that a column with this name exists, then reads the current row's value from it.
            // Every later dialog and lookup is keyed by that value.
            const string KEY_DATA_NODE_NO = "BI_NODE_NO";

            // Starts from the shared connection. When it is null, a connection is opened later,
            // just before the dialogs need one. The finally block then closes that connection so
            // this handler does not leave one open.
            SQLiteConnection cn = SQLConst.g_SqlConn;
            // Records whether the shared connection was null on entry. The finally block checks
            // this flag to decide whether the connection belongs to this call and must be closed.
            // The flag is set before the try block, so it holds on every early return and on every
            // exception path.
            bool IsCnNull = false;
            if (cn == null)
            {
                IsCnNull = true;
            }

            // Wraps the whole handler. The catch logs any exception with the method name and
            // rethrows it. The finally runs on every early return as well as after a dialog
            // closes.
            try
            {
                // 行の情報を探す
                C1.Win.C1FlexGrid.HitTestInfo htInfo = this.HitTest(e.X, e.Y);
                // Key becomes the value the main switch tests. Term is filled through the ref
                // argument of IsSameKeyCheck and is later appended to target column names, so the
                // suffix carried by a numbered column reaches the dialog's target column.
                string Key = string.Empty;
                string Term = string.Empty;

                // 固定部分はクリック出来ない
                if (htInfo.Column == -1 || htInfo.Row == -1)
                {
                    // HitTest returns -1 for the row or column when the point lies outside the
                    // grid's rows or columns. Such a click only writes a debug log line and
                    // returns.
                    SSCommon.WriteLog("Debug::BaseGrid::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + 
                                        "htInfo.Column:htInfo.Row=[" + htInfo.Column + ":" + htInfo.Row + "]" + " -1");
                    return;
                }

                // Rows below Rows.Fixed are the fixed header rows. With one fixed row, a click on
                // row 0 returns here and a click on row 1 goes on to the column checks.
                if (htInfo.Row < Rows.Fixed)
                {
                    SSCommon.WriteLog("Debug::BaseGrid::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" +
                                        "htInfo.Column:htInfo.Row=[" + htInfo.Row + ":" + Rows.Fixed + "]");
                    return;
                }
                else
                {
                    // Columns without a Name cannot be mapped to a key, because every later step
                    // looks up, compares or slices the column name. The click is logged and
                    // ignored.
                    if (string.IsNullOrEmpty(this.Cols[htInfo.Column].Name) == true)
                    {
                        SSCommon.WriteLog("Debug::BaseGrid::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" +
                                            "this.Cols[htInfo.Column].Name[" + this.Cols[htInfo.Column].Name + "] Key Nothing");
                        return;
                    }
                    else if (this.Cols[htInfo.Column].Name.Equals("BI_LOCATION"))
                    {
                        // BI_LOCATION is excluded by exact name before any colour or key check, so
                        // a click on it never opens a dialog even if the cell looks editable.
                        SSCommon.WriteLog("Debug::BaseGrid::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" +
                                            "this.Cols[htInfo.Column].Name[" + this.Cols[htInfo.Column].Name + "] Term Nothing");
                        return;
                    }
                    /*各グリッドのセクション目を判定*/
                    else if (this.GetCellRange(htInfo.Row, htInfo.Column).StyleNew.BackColor == SSConst.m_TitleGridColor ||
                        this.GetCellRange(htInfo.Row, htInfo.Column).StyleNew.BackColor == SSConst.m_ColorUnEditable)
                    {
                        // Cells coloured with the title colour or the uneditable colour in the
                        // cell's own style are treated as not clickable. The same test is repeated
                        // on the displayed style just below, so the colour blocks the click
                        // whichever style carries it.
                        SSCommon.WriteLog("Debug::BaseGrid::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" +
                                            "this.Cols[htInfo.Column].Name[" + this.Cols[htInfo.Column].Name + "] StyleNew m_TitleGridColor");
                        return;
                    }
                    else if (this.GetCellRange(htInfo.Row, htInfo.Column).StyleDisplay.BackColor == SSConst.m_TitleGridColor ||
                        this.GetCellRange(htInfo.Row, htInfo.Column).StyleDisplay.BackColor == SSConst.m_ColorUnEditable)
                    {
                        // Second colour test, on the style as displayed. This catches cells whose
                        // colour comes from the style actually shown rather than from the cell's
                        // own style.
                        SSCommon.WriteLog("Debug::BaseGrid::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" +
                                            "this.Cols[htInfo.Column].Name[" + this.Cols[htInfo.Column].Name + "] StyleDisplay m_TitleGridColor");
                        return;
                    }
                    else
                    {
                        // 本体番号を取得
                        bool IsFind = false;
                        // Linear search for the node-number column by exact name. IsFind stays
                        // false when the grid has no such column. In that case strNode stays empty
                        // and the handler returns at the empty check below.
                        for (int i = 0; i < Cols.Count; i++)
                        {
                            if (Cols[i].Name.Equals(KEY_DATA_NODE_NO))
                            {
                                IsFind = true;
                                break;
                            }
                        }

                        // Starts empty so that both the missing-column path and a blank cell end
                        // in the same early return.
                        string strNode = string.Empty;
                        if (IsFind == true)
                        {
                            // Reads the node number from the grid's current row (this.Row), looked
                            // up by column name. TryParseString turns the cell value into a
                            // string.
                            strNode = SSCommon.TryParseString(this.GetData(this.Row, KEY_DATA_NODE_NO));
                        }
                        else
                        {
                            // Only logged here. Execution continues to the empty check, which
                            // performs the actual return.
                            SSCommon.WriteLog("Debug::BaseGrid::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + 
                                                "KEY_DATA_NODE_NO=[" + KEY_DATA_NODE_NO + "]" + " Nothing");
                        }

                        // A row without a terminal number has nothing to configure. Every dialog
                        // below depends on strNode, either through TerminalBaseList or through
                        // g_TerminalNumber.
                        if (string.IsNullOrEmpty(strNode) == true)
                        {
                            SSCommon.WriteLog("Debug::BaseGrid::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::strNode Empty");
                            return;
                        }

                        // A node that is not in TerminalBaseList is let through only for the IP
                        // camera selection column. Later branches that index
                        // TerminalBaseList[strNode] therefore rely on this check. On this path,
                        // the only key known to pass is the IP camera prefix, which does not read
                        // TerminalBaseList.
                        if (MainDataList.TerminalBaseList.ContainsKey(strNode) == false)
                        {
                            // IsSameKeyCheck is called with a column name and a prefix. It returns
                            // the matched key (the code compares it to the prefix) and fills Term
                            // through ref. A column that does not start with the IP camera prefix
                            // gives a different result and the click is ignored.
                            Key = SSCommon.IsSameKeyCheck(this.Cols[htInfo.Column].Name, "SI_ADDRESS_ASSO_IPCAMERA_SELECT", ref Term);
                            // Only an exact match with the prefix lets the click through for an
                            // unknown node. Any other return value logs and exits.
                            if (Key != "SI_ADDRESS_ASSO_IPCAMERA_SELECT")
                            {
                                SSCommon.WriteLog("Debug::BaseGrid::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::strNode TerminalList Empty");
                                return;
                            }
                        }

                        // 選択セルの背景色を判定
                        C1.Win.C1FlexGrid.CellRange cellRange = this.GetCellRange(this.Row, this.Col);
                        // This colour check uses the current selection (this.Row, this.Col) rather
                        // than the hit-test cell. The current cell must therefore also not carry
                        // the title or uneditable colour before any dialog opens.
                        if (cellRange.StyleDisplay.BackColor == SSConst.m_TitleGridColor ||
                            cellRange.StyleDisplay.BackColor == SSConst.m_ColorUnEditable)
                        {
                            SSCommon.WriteLog("Debug::BaseGrid::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" +
                                                "this.Row=[" + this.Row + "] this.Cols[" + this.Col + "].Name[" + this.Cols[htInfo.Column].Name + "] BackColor m_TitleGridColor");
                            return;
                        }

                        // ボタン以外のコントロールは対象外
                        if (MainDataList.HeaderStyles.ContainsKey(this.Cols[htInfo.Column].Name) &&
                            MainDataList.HeaderStyles[this.Cols[htInfo.Column].Name].SetControl != "BUTTON")
                        {
                            // Columns listed in HeaderStyles must have SetControl equal to
                            // "BUTTON". Any other control type, such as a text or combo column,
                            // returns here without a log. Columns missing from HeaderStyles pass
                            // this check.
                            return;
                        }

                        // Opens a connection only when no shared one existed, after every early
                        // return above. Clicks that do nothing never open the database. IsCnNull
                        // makes sure the finally block closes this locally opened connection.
                        if (cn == null)
                        {
                            cn = SQLCommon.ROpenDataBese();
                        }

                        // Stores the clicked terminal number in a shared global before any dialog
                        // opens. Code that reads this field while a dialog is shown sees the
                        // terminal of the row being edited.
                        SSCommon.g_TerminalNumber = strNode;
                        // Builds the year, the month and the day from the shared calendar date,
                        // separated by slashes. Month and day go through ZeroFillFormat with width
                        // 2. The string is passed only to the two multi-target transfer-schedule
                        // dialogs below.
                        string strDate = SSCommon.g_dtCalendarDate.Year + "/" +
                                        SSCommon.ZeroFillFormat(SSCommon.g_dtCalendarDate.Month, 2) + "/" +
                                        SSCommon.ZeroFillFormat(SSCommon.g_dtCalendarDate.Day, 2);
                        // Working values shared by several switch cases. index and strBtnNo hold a
                        // suffix split off a column name, and strDstNod holds a key with its
                        // trailing part removed. nIndex, iScWeek and iScTNo describe a schedule
                        // column, and splitArry and idName are used by the numbered speed-dial
                        // cases.
                        int index = 0;
                        string strBtnNo = string.Empty;
                        List<string> list_uniqkey = new List<string>();
                        string strDstNod = string.Empty; //伝言転送の送信先
                        int nIndex = 0;
                        int iScWeek = -1;
                        int iScTNo = -1;
                        string[] splitArry = null;
                        string idName = string.Empty;
                        // Only the left button opens dialogs. Every other button falls to the
                        // outer default, which only writes a log line.
                        switch (e.Button)
                        {
                            case MouseButtons.Left:
                                
                                // Tries the prefix families in a fixed order and stops at the
                                // first non-empty result. Order matters when one prefix could
                                // match a name that another family also starts with. An empty Key
                                // after every attempt falls back to the raw column name further
                                // down.
                                Key = SSCommon.IsSameKeyCheck(this.Cols[htInfo.Column].Name, "DS_SCAN_MONITORING_SELECT", ref Term);
                                if (string.IsNullOrEmpty(Key))
                                    Key = SSCommon.IsSameKeyCheck(this.Cols[htInfo.Column].Name, "DS_SCAN_MONITORING_CAMERA_LIST", ref Term);
                                if (string.IsNullOrEmpty(Key))
                                    Key = SSCommon.IsSameKeyCheck(this.Cols[htInfo.Column].Name, "SI_ADDRESS_ASSO_IPCAMERA_SELECT", ref Term);
                                if (string.IsNullOrEmpty(Key))
                                    Key = SSCommon.IsSameKeyCheck(this.Cols[htInfo.Column].Name, "FU_NW_CAMERA_INTERLOCK_VER3_TM_SELECT", ref Term);
                                if (string.IsNullOrEmpty(Key))
                                {
                                    // The weekly transfer prefix is only a gate. When it matches,
                                    // the loop below replaces Key with the more specific button
                                    // key, so the switch sees day and button type rather than the
                                    // bare prefix.
                                    Key = SSCommon.IsSameKeyCheck(this.Cols[htInfo.Column].Name, "TS_WEEKLY_SCHED_TRANSFER_", ref Term);
                                    if (string.IsNullOrEmpty(Key) == false)
                                    {
                                        // Tries seven base names from
                                        // aryWeeklyScheBaseName_Transfer, each with five button
                                        // suffixes, and stops at the first hit. If none matches,
                                        // Key is left empty by the last attempt, so the
                                        // individual-schedule checks and the column-name fallback
                                        // still run.
                                        for (int i = 0; i < 7; i++)
                                        {
                                            Key = SSCommon.IsSameKeyCheck(this.Cols[htInfo.Column].Name, SSConst.aryWeeklyScheBaseName_Transfer[i] + "_DST_NODE_NO_BTN", ref Term);
                                            if (string.IsNullOrEmpty(Key) == false)
                                                break;
                                            Key = SSCommon.IsSameKeyCheck(this.Cols[htInfo.Column].Name, SSConst.aryWeeklyScheBaseName_Transfer[i] + "_DST_MOBILE_ROOM_NM_BTN", ref Term);
                                            if (string.IsNullOrEmpty(Key) == false)
                                                break;
                                            Key = SSCommon.IsSameKeyCheck(this.Cols[htInfo.Column].Name, SSConst.aryWeeklyScheBaseName_Transfer[i] + "_DST_ROOM_NM_BTN", ref Term);
                                            if (string.IsNullOrEmpty(Key) == false)
                                                break;
                                            Key = SSCommon.IsSameKeyCheck(this.Cols[htInfo.Column].Name, SSConst.aryWeeklyScheBaseName_Transfer[i] + "_RE_DST_NODE_NO_BTN", ref Term);
                                            if (string.IsNullOrEmpty(Key) == false)
                                                break;
                                            Key = SSCommon.IsSameKeyCheck(this.Cols[htInfo.Column].Name, SSConst.aryWeeklyScheBaseName_Transfer[i] + "_RE_ROOM_NM_BTN", ref Term);
                                            if (string.IsNullOrEmpty(Key) == false)
                                                break;
                                        }
                                    }
                                }
                                // Individual transfer-schedule buttons are matched by prefix as
                                // well. Their column names can carry a trailing part that
                                // IsSameKeyCheck returns through Term, and the target names below
                                // use that Term.
                                if (string.IsNullOrEmpty(Key))
                                    Key = SSCommon.IsSameKeyCheck(this.Cols[htInfo.Column].Name, "TS_INDIVIDUAL_SCHED_TRANSFER_DST_NODE_NO_BTN", ref Term);
                                if (string.IsNullOrEmpty(Key))
                                    Key = SSCommon.IsSameKeyCheck(this.Cols[htInfo.Column].Name, "TS_INDIVIDUAL_SCHED_TRANSFER_DST_MOBILE_ROOM_NM_BTN", ref Term);
                                if (string.IsNullOrEmpty(Key))
                                    Key = SSCommon.IsSameKeyCheck(this.Cols[htInfo.Column].Name, "TS_INDIVIDUAL_SCHED_TRANSFER_DST_ROOM_NM_BTN", ref Term);
                                if (string.IsNullOrEmpty(Key))
                                    Key = SSCommon.IsSameKeyCheck(this.Cols[htInfo.Column].Name, "TS_INDIVIDUAL_SCHED_TRANSFER_RE_DST_NODE_NO_BTN", ref Term);
                                if (string.IsNullOrEmpty(Key))
                                    Key = SSCommon.IsSameKeyCheck(this.Cols[htInfo.Column].Name, "TS_INDIVIDUAL_SCHED_TRANSFER_RE_ROOM_NM_BTN", ref Term);
                                // Columns that match no prefix are switched on by their full name.
                                // Most speed-dial, contact and group cases below therefore compare
                                // exact column names, while the prefix families compare the
                                // returned prefix.
                                if (string.IsNullOrEmpty(Key))
                                    Key = this.Cols[htInfo.Column].Name;

                                // For button columns, moves the selection to the clicked cell
                                // before the dialog opens. The dialog's chosen values then belong
                                // to the clicked row and the current cell stays on the clicked
                                // button.
                                if (this.CellIsButtonColumn(htInfo.Row, htInfo.Column))
                                {
                                    this.Select(htInfo.Row, htInfo.Column);
                                }
                                
                                // Dispatches on Key. Each case works out the data column that
                                // receives the dialog result and the set of terminal types the
                                // dialog offers, as TerminalSelectMode flags. Unknown keys reach
                                // the inner default and do nothing.
                                switch(Key)
                                {
                                    // Contact_Output_SIF:対向端末選択(Button.Select)
                                    case "CU_CONTACT_OUTPUT_1_SIF_EVENT_NODE_NO_BTN":
                                    // For the ten contact-output buttons, Key is the full column
                                    // name. The target is the column immediately to the left of
                                    // the button: a button at index 15 writes to column 14's name.
                                    // The allowed types include W_MA and LC but not SPMIC, G2C7 or
                                    // IP, which the speed-dial cases do allow.
                                    case "CU_CONTACT_OUTPUT_2_SIF_EVENT_NODE_NO_BTN":
                                    case "CU_CONTACT_OUTPUT_3_SIF_EVENT_NODE_NO_BTN":
                                    case "CU_CONTACT_OUTPUT_4_SIF_EVENT_NODE_NO_BTN":
                                    case "CU_CONTACT_OUTPUT_5_SIF_EVENT_NODE_NO_BTN":
                                    case "CU_CONTACT_OUTPUT_6_SIF_EVENT_NODE_NO_BTN":
                                    case "CU_CONTACT_OUTPUT_7_SIF_EVENT_NODE_NO_BTN":
                                    case "CU_CONTACT_OUTPUT_8_SIF_EVENT_NODE_NO_BTN":
                                    case "CU_CONTACT_OUTPUT_9_SIF_EVENT_NODE_NO_BTN":
                                    case "CU_CONTACT_OUTPUT_10_SIF_EVENT_NODE_NO_BTN":
                                       {TerminalSelectMode operationmode = TerminalSelectMode.DA | TerminalSelectMode.BA | TerminalSelectMode.MV |
                                                                    TerminalSelectMode.MV7 | TerminalSelectMode.RS | TerminalSelectMode.W_MA |
                                                                    TerminalSelectMode.DV | TerminalSelectMode.SS | TerminalSelectMode.EA |
                                                                    TerminalSelectMode.FA | TerminalSelectMode.SS_2G | TerminalSelectMode.MK |
                                                                    TerminalSelectMode.DM7 | TerminalSelectMode.LC | TerminalSelectMode.SOFT |
                                                                    TerminalSelectMode.DVM | TerminalSelectMode.DB | TerminalSelectMode.BB;

                                        // Contact_Output_SIF:対向端末選択(Button.Select)
                                        this.DispTerminalSelect(cn, this.Cols[this.Cols[Key].Index - 1].Name, operationmode);
                                        break;
                                        }

                                    // 映像端末選択(Button.Select)
                                    case "DS_SCAN_MONITORING_SELECT":
                                       {index = this.Cols[htInfo.Column].Name.Length - "DS_SCAN_MONITORING_SELECT".Length;
                                        // Splits the button number off the column name by taking
                                        // everything after the prefix. A column named
                                        // DS_SCAN_MONITORING_SELECT03 gives index 27 - 25 = 2 and
                                        // Substring(25, 2) = "03", so the target becomes
                                        // DS_SCAN_MONITORING_TNO03.
                                        strBtnNo = this.Cols[htInfo.Column].Name.Substring("DS_SCAN_MONITORING_SELECT".Length, index);
                                        // Looks up this terminal's device type and then its
                                        // KeyName. This lookup relies on strNode being in
                                        // TerminalBaseList, which the earlier check guarantees for
                                        // every key except the IP camera prefix.
                                        var deviceType = MainDataList.TerminalBaseList[strNode].TerminalData["BI_DEVICE_TYPE"];
                                        string keyName = MainDataList.DeviceTypes[deviceType].KeyName;
                                        // 映像端末選択(Button.Select)
                                        TerminalSelectMode operationmode = TerminalSelectMode.DA | TerminalSelectMode.BA |
                                                                     TerminalSelectMode.RS | TerminalSelectMode.SPMIC | TerminalSelectMode.DV |
                                                                     TerminalSelectMode.SS | TerminalSelectMode.EA |
                                                                     TerminalSelectMode.FA | TerminalSelectMode.SS_2G | TerminalSelectMode.DM7 |
                                                                     TerminalSelectMode.DVM | TerminalSelectMode.DB | TerminalSelectMode.BB |
                                                                     TerminalSelectMode.ExceptSipSetting;
                                        // SPMIC is in the default mode set and is cleared with &=
                                        // ~ when the device cannot scan-monitor SPMIC terminals.
                                        // The other flags, including ExceptSipSetting, are kept
                                        // unchanged.
                                        if (!Device.CanScanMonitoringSPMIC(keyName))
                                        {
                                            operationmode &= ~TerminalSelectMode.SPMIC;
                                        }
                                        // The target column is the TNO column with the same
                                        // numeric suffix as the clicked SELECT button, so each
                                        // numbered button fills its own terminal number column.
                                        this.DispTerminalSelect(cn, "DS_SCAN_MONITORING_TNO" + strBtnNo, operationmode);
                                        break;
                                    }
                                    // ネットワークカメラ選択(Button.Select)
                                    case "DS_SCAN_MONITORING_CAMERA_LIST":
                                        // Same suffix split as the scan-monitoring terminal
                                        // button. The suffix after DS_SCAN_MONITORING_CAMERA_LIST
                                        // picks the DS_SCAN_MONITORING_CAMERA column of the same
                                        // number.
                                        index = this.Cols[htInfo.Column].Name.Length - "DS_SCAN_MONITORING_CAMERA_LIST".Length;
                                        strBtnNo = this.Cols[htInfo.Column].Name.Substring("DS_SCAN_MONITORING_CAMERA_LIST".Length, index);
                                        // Opens the network camera selection for the derived
                                        // column instead of a terminal selection. No
                                        // TerminalSelectMode applies here.
                                        DispNwCameraSelect(cn, "DS_SCAN_MONITORING_CAMERA" + strBtnNo);
                                        break;

                                    // IPカメラ端末選択(Button.Select)
                                    case "SI_ADDRESS_ASSO_IPCAMERA_SELECT":
                                        // Suffix split for the IP camera button. This is the one
                                        // key that is allowed for nodes missing from
                                        // TerminalBaseList, and this case does not read that
                                        // dictionary.
                                        index = this.Cols[htInfo.Column].Name.Length - "SI_ADDRESS_ASSO_IPCAMERA_SELECT".Length;
                                        strBtnNo = this.Cols[htInfo.Column].Name.Substring("SI_ADDRESS_ASSO_IPCAMERA_SELECT".Length, index);
                                        // Writes the chosen camera into SI_ADDRESS_ASSO_IPCAMERA
                                        // plus the same suffix, for example
                                        // SI_ADDRESS_ASSO_IPCAMERA02 for the button ending in 02.
                                        DispNwCameraSelect(cn, "SI_ADDRESS_ASSO_IPCAMERA" + strBtnNo);
                                        break;

                                    // 一斉呼出ボタン:端末選択(Button.Select)
                                    case "DS_SPEEDDIAL_BTN_1_TNO_SEL":
                                        {TerminalSelectMode operationmode = TerminalSelectMode.DA | TerminalSelectMode.BA |
                                                                     TerminalSelectMode.MV | TerminalSelectMode.MV7 | TerminalSelectMode.RS | TerminalSelectMode.SPMIC |
                                                                     TerminalSelectMode.DV | TerminalSelectMode.SS | TerminalSelectMode.EA |
                                                                     TerminalSelectMode.FA | TerminalSelectMode.SS_2G | TerminalSelectMode.G2C7 | TerminalSelectMode.MK |
                                                                     TerminalSelectMode.DM7 | TerminalSelectMode.SOFT | TerminalSelectMode.DVM | TerminalSelectMode.DB |
                                                                     TerminalSelectMode.BB | TerminalSelectMode.IP;

                                        // 一斉呼出ボタン1_:端末選択(Button.Select)
                                        this.DispTerminalSelect(cn, "DS_SPEEDDIAL_BTN_1_TNO", operationmode);
                                        // Speed-dial buttons 1 to 8 each have their own case. All
                                        // of them use the same flag set (with SPMIC, G2C7 and IP,
                                        // without W_MA and LC) and target DS_SPEEDDIAL_BTN_N_TNO.
                                        // Changing the allowed types for speed-dial buttons means
                                        // editing all eight of these blocks and the shared block
                                        // for 9 to 50.
                                        break;
                                    }
                                    // Button 2 of the speed-dial terminal selection. Only the
                                    // target column differs from button 1.
                                    case "DS_SPEEDDIAL_BTN_2_TNO_SEL":
                                        {TerminalSelectMode operationmode = TerminalSelectMode.DA | TerminalSelectMode.BA |
                                                                     TerminalSelectMode.MV | TerminalSelectMode.MV7 | TerminalSelectMode.RS | TerminalSelectMode.SPMIC |
                                                                     TerminalSelectMode.DV | TerminalSelectMode.SS | TerminalSelectMode.EA |
                                                                     TerminalSelectMode.FA | TerminalSelectMode.SS_2G | TerminalSelectMode.G2C7 | TerminalSelectMode.MK |
                                                                     TerminalSelectMode.DM7 | TerminalSelectMode.SOFT | TerminalSelectMode.DVM | TerminalSelectMode.DB |
                                                                     TerminalSelectMode.BB | TerminalSelectMode.IP;

                                        // 一斉呼出ボタン2_:端末選択(Button.Select)
                                        this.DispTerminalSelect(cn, "DS_SPEEDDIAL_BTN_2_TNO", operationmode);
                                        break;
                                    }
                                    // Button 3, same flag set, targeting its own TNO column.
                                    case "DS_SPEEDDIAL_BTN_3_TNO_SEL":
                                        {TerminalSelectMode operationmode = TerminalSelectMode.DA | TerminalSelectMode.BA |
                                                                     TerminalSelectMode.MV | TerminalSelectMode.MV7 | TerminalSelectMode.RS | TerminalSelectMode.SPMIC |
                                                                     TerminalSelectMode.DV | TerminalSelectMode.SS | TerminalSelectMode.EA |
                                                                     TerminalSelectMode.FA | TerminalSelectMode.SS_2G | TerminalSelectMode.G2C7 | TerminalSelectMode.MK |
                                                                     TerminalSelectMode.DM7 | TerminalSelectMode.SOFT | TerminalSelectMode.DVM | TerminalSelectMode.DB |
                                                                     TerminalSelectMode.BB | TerminalSelectMode.IP;

                                        // 一斉呼出ボタン3_:端末選択(Button.Select)
                                        this.DispTerminalSelect(cn, "DS_SPEEDDIAL_BTN_3_TNO", operationmode);
                                        break;
                                    }
                                    // Button 4, same flag set, targeting its own TNO column.
                                    case "DS_SPEEDDIAL_BTN_4_TNO_SEL":
                                        {TerminalSelectMode operationmode = TerminalSelectMode.DA | TerminalSelectMode.BA |
                                                                     TerminalSelectMode.MV | TerminalSelectMode.MV7 | TerminalSelectMode.RS | TerminalSelectMode.SPMIC |
                                                                     TerminalSelectMode.DV | TerminalSelectMode.SS | TerminalSelectMode.EA |
                                                                     TerminalSelectMode.FA | TerminalSelectMode.SS_2G | TerminalSelectMode.G2C7 | TerminalSelectMode.MK |
                                                                     TerminalSelectMode.DM7 | TerminalSelectMode.SOFT | TerminalSelectMode.DVM | TerminalSelectMode.DB |
                                                                     TerminalSelectMode.BB | TerminalSelectMode.IP;

                                        // 一斉呼出ボタン4_:端末選択(Button.Select)
                                        this.DispTerminalSelect(cn, "DS_SPEEDDIAL_BTN_4_TNO", operationmode);
                                        break;
                                    }
                                    // Button 5, same flag set, targeting its own TNO column.
                                    case "DS_SPEEDDIAL_BTN_5_TNO_SEL":
                                        {TerminalSelectMode operationmode = TerminalSelectMode.DA | TerminalSelectMode.BA |
                                                                     TerminalSelectMode.MV | TerminalSelectMode.MV7 | TerminalSelectMode.RS | TerminalSelectMode.SPMIC |
                                                                     TerminalSelectMode.DV | TerminalSelectMode.SS | TerminalSelectMode.EA |
                                                                     TerminalSelectMode.FA | TerminalSelectMode.SS_2G | TerminalSelectMode.G2C7 | TerminalSelectMode.MK |
                                                                     TerminalSelectMode.DM7 | TerminalSelectMode.SOFT | TerminalSelectMode.DVM | TerminalSelectMode.DB |
                                                                     TerminalSelectMode.BB | TerminalSelectMode.IP;

                                        // 一斉呼出ボタン5_:端末選択(Button.Select)
                                        this.DispTerminalSelect(cn, "DS_SPEEDDIAL_BTN_5_TNO", operationmode);
                                        break;
                                    }
                                    // Button 6, same flag set, targeting its own TNO column.
                                    case "DS_SPEEDDIAL_BTN_6_TNO_SEL":
                                        {TerminalSelectMode operationmode = TerminalSelectMode.DA | TerminalSelectMode.BA |
                                                                     TerminalSelectMode.MV | TerminalSelectMode.MV7 | TerminalSelectMode.RS | TerminalSelectMode.SPMIC |
                                                                     TerminalSelectMode.DV | TerminalSelectMode.SS | TerminalSelectMode.EA |
                                                                     TerminalSelectMode.FA | TerminalSelectMode.SS_2G | TerminalSelectMode.G2C7 | TerminalSelectMode.MK |
                                                                     TerminalSelectMode.DM7 | TerminalSelectMode.SOFT | TerminalSelectMode.DVM | TerminalSelectMode.DB |
                                                                     TerminalSelectMode.BB | TerminalSelectMode.IP;

                                        // 一斉呼出ボタン6_:端末選択(Button.Select)
                                        this.DispTerminalSelect(cn, "DS_SPEEDDIAL_BTN_6_TNO", operationmode);
                                        break;
                                    }
                                    // Button 7, same flag set, targeting its own TNO column.
                                    case "DS_SPEEDDIAL_BTN_7_TNO_SEL":
                                        {TerminalSelectMode operationmode = TerminalSelectMode.DA | TerminalSelectMode.BA |
                                                                     TerminalSelectMode.MV | TerminalSelectMode.MV7 | TerminalSelectMode.RS | TerminalSelectMode.SPMIC |
                                                                     TerminalSelectMode.DV | TerminalSelectMode.SS | TerminalSelectMode.EA |
                                                                     TerminalSelectMode.FA | TerminalSelectMode.SS_2G | TerminalSelectMode.G2C7 | TerminalSelectMode.MK |
                                                                     TerminalSelectMode.DM7 | TerminalSelectMode.SOFT | TerminalSelectMode.DVM | TerminalSelectMode.DB |
                                                                     TerminalSelectMode.BB | TerminalSelectMode.IP;

                                        // 一斉呼出ボタン7_:端末選択(Button.Select)
                                        this.DispTerminalSelect(cn, "DS_SPEEDDIAL_BTN_7_TNO", operationmode);
                                        break;
                                    }
                                    // Button 8, same flag set, targeting its own TNO column.
                                    case "DS_SPEEDDIAL_BTN_8_TNO_SEL":
                                        {TerminalSelectMode operationmode = TerminalSelectMode.DA | TerminalSelectMode.BA |
                                                                     TerminalSelectMode.MV | TerminalSelectMode.MV7 | TerminalSelectMode.RS | TerminalSelectMode.SPMIC |
                                                                     TerminalSelectMode.DV | TerminalSelectMode.SS | TerminalSelectMode.EA |
                                                                     TerminalSelectMode.FA | TerminalSelectMode.SS_2G | TerminalSelectMode.G2C7 | TerminalSelectMode.MK |
                                                                     TerminalSelectMode.DM7 | TerminalSelectMode.SOFT | TerminalSelectMode.DVM | TerminalSelectMode.DB |
                                                                     TerminalSelectMode.BB | TerminalSelectMode.IP;

                                        // 一斉呼出ボタン8_:端末選択(Button.Select)
                                        this.DispTerminalSelect(cn, "DS_SPEEDDIAL_BTN_8_TNO", operationmode);
                                        break;
                                    }
                                    // Buttons 9 to 50 share one block that derives the target from
                                    // the key text instead of listing each column name. The flags
                                    // match the per-button cases above.
                                    case "DS_SPEEDDIAL_BTN_9_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_10_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_11_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_12_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_13_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_14_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_15_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_16_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_17_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_18_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_19_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_20_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_21_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_22_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_23_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_24_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_25_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_26_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_27_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_28_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_29_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_30_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_31_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_32_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_33_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_34_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_35_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_36_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_37_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_38_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_39_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_40_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_41_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_42_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_43_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_44_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_45_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_46_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_47_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_48_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_49_TNO_SEL":
                                    case "DS_SPEEDDIAL_BTN_50_TNO_SEL":
                                        {TerminalSelectMode operationmode = TerminalSelectMode.DA | TerminalSelectMode.BA | TerminalSelectMode.MV |
                                                                     TerminalSelectMode.MV7 | TerminalSelectMode.RS | TerminalSelectMode.SPMIC |
                                                                     TerminalSelectMode.DV | TerminalSelectMode.SS | TerminalSelectMode.EA |
                                                                     TerminalSelectMode.FA | TerminalSelectMode.SS_2G | TerminalSelectMode.G2C7 | TerminalSelectMode.MK |
                                                                     TerminalSelectMode.DM7 | TerminalSelectMode.SOFT | TerminalSelectMode.DVM | TerminalSelectMode.DB |
                                                                     TerminalSelectMode.BB | TerminalSelectMode.IP;

                                        // Splitting on underscores makes element 3 the button
                                        // number. DS_SPEEDDIAL_BTN_23_TNO_SEL splits into DS,
                                        // SPEEDDIAL, BTN, 23, TNO, SEL, so element 3 is "23".
                                        splitArry = Key.Split('_');
                                        // 一斉呼出ボタン_:端末選択(Button.Select)
                                        idName = "DS_SPEEDDIAL_BTN_" + splitArry[3] + "_TNO";
                                        // Opens the terminal dialog for the rebuilt column name,
                                        // for example DS_SPEEDDIAL_BTN_23_TNO from the key above.
                                        this.DispTerminalSelect(cn, idName, operationmode);
                                        break;
                                    }
                                    // 一斉呼出ボタン:ルーム選択(Button.Select)
                                    case "DS_SPEEDDIAL_BTN_1_ROOM_CALL_BTN":
                                        // ボタン1_:室内呼出先選択(Button.Select)
                                        DispRoomSelect(ManagementSelectRoomType.SPEEDDIAL_BTN_CALL_ROOM, "DS_SPEEDDIAL_BTN_1_ROOM_CALL_TOU",
                                           "DS_SPEEDDIAL_BTN_1_ROOM_CALL_NO", "DS_SPEEDDIAL_BTN_1_ROOM_CALL_NM");
                                        break;
                                    // Room-call buttons exist only for speed-dial buttons 1 to 8.
                                    // Each passes its own TOU, NO and NM column names, and those
                                    // three columns receive the chosen building code, room number
                                    // and room name. No database connection is passed to this
                                    // dialog.
                                    case "DS_SPEEDDIAL_BTN_2_ROOM_CALL_BTN":
                                        // ボタン2_:室内呼出先選択(Button.Select)
                                        DispRoomSelect(ManagementSelectRoomType.SPEEDDIAL_BTN_CALL_ROOM, "DS_SPEEDDIAL_BTN_2_ROOM_CALL_TOU",
                                           "DS_SPEEDDIAL_BTN_2_ROOM_CALL_NO", "DS_SPEEDDIAL_BTN_2_ROOM_CALL_NM");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_3_ROOM_CALL_BTN":
                                        // ボタン3_:室内呼出先選択(Button.Select)
                                        DispRoomSelect(ManagementSelectRoomType.SPEEDDIAL_BTN_CALL_ROOM, "DS_SPEEDDIAL_BTN_3_ROOM_CALL_TOU",
                                           "DS_SPEEDDIAL_BTN_3_ROOM_CALL_NO", "DS_SPEEDDIAL_BTN_3_ROOM_CALL_NM");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_4_ROOM_CALL_BTN":
                                        // ボタン4_:室内呼出先選択(Button.Select)
                                        DispRoomSelect(ManagementSelectRoomType.SPEEDDIAL_BTN_CALL_ROOM, "DS_SPEEDDIAL_BTN_4_ROOM_CALL_TOU",
                                           "DS_SPEEDDIAL_BTN_4_ROOM_CALL_NO", "DS_SPEEDDIAL_BTN_4_ROOM_CALL_NM");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_5_ROOM_CALL_BTN":
                                        // ボタン5_:室内呼出先選択(Button.Select)
                                        DispRoomSelect(ManagementSelectRoomType.SPEEDDIAL_BTN_CALL_ROOM, "DS_SPEEDDIAL_BTN_5_ROOM_CALL_TOU",
                                           "DS_SPEEDDIAL_BTN_5_ROOM_CALL_NO", "DS_SPEEDDIAL_BTN_5_ROOM_CALL_NM");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_6_ROOM_CALL_BTN":
                                        // ボタン6_:室内呼出先選択(Button.Select)
                                        DispRoomSelect(ManagementSelectRoomType.SPEEDDIAL_BTN_CALL_ROOM, "DS_SPEEDDIAL_BTN_6_ROOM_CALL_TOU",
                                           "DS_SPEEDDIAL_BTN_6_ROOM_CALL_NO", "DS_SPEEDDIAL_BTN_6_ROOM_CALL_NM");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_7_ROOM_CALL_BTN":
                                        // ボタン7_:室内呼出先選択(Button.Select)
                                        DispRoomSelect(ManagementSelectRoomType.SPEEDDIAL_BTN_CALL_ROOM, "DS_SPEEDDIAL_BTN_7_ROOM_CALL_TOU",
                                           "DS_SPEEDDIAL_BTN_7_ROOM_CALL_NO", "DS_SPEEDDIAL_BTN_7_ROOM_CALL_NM");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_8_ROOM_CALL_BTN":
                                        // ボタン8_:室内呼出先選択(Button.Select)
                                        DispRoomSelect(ManagementSelectRoomType.SPEEDDIAL_BTN_CALL_ROOM, "DS_SPEEDDIAL_BTN_8_ROOM_CALL_TOU",
                                           "DS_SPEEDDIAL_BTN_8_ROOM_CALL_NO", "DS_SPEEDDIAL_BTN_8_ROOM_CALL_NM");
                                        break;

                                    // 一斉呼出ボタン_:グループ選択(Button.Select)
                                    case "DS_SPEEDDIAL_BTN_1_GRP_SEL":
                                        // Group selection for speed-dial buttons 1 to 8. The
                                        // chosen group number is written into the button's GRP_GNO
                                        // column.
                                        DispGroupSelect(cn, "DS_SPEEDDIAL_BTN_1_GRP_GNO");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_2_GRP_SEL":
                                        DispGroupSelect(cn, "DS_SPEEDDIAL_BTN_2_GRP_GNO");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_3_GRP_SEL":
                                        DispGroupSelect(cn, "DS_SPEEDDIAL_BTN_3_GRP_GNO");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_4_GRP_SEL":
                                        DispGroupSelect(cn, "DS_SPEEDDIAL_BTN_4_GRP_GNO");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_5_GRP_SEL":
                                        DispGroupSelect(cn, "DS_SPEEDDIAL_BTN_5_GRP_GNO");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_6_GRP_SEL":
                                        DispGroupSelect(cn, "DS_SPEEDDIAL_BTN_6_GRP_GNO");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_7_GRP_SEL":
                                        DispGroupSelect(cn, "DS_SPEEDDIAL_BTN_7_GRP_GNO");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_8_GRP_SEL":
                                        DispGroupSelect(cn, "DS_SPEEDDIAL_BTN_8_GRP_GNO");
                                        break;
                                    // Buttons 9 to 50 rebuild the GRP_GNO target from element 3 of
                                    // the split key, the same way as the terminal-selection block.
                                    case "DS_SPEEDDIAL_BTN_9_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_10_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_11_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_12_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_13_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_14_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_15_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_16_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_17_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_18_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_19_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_20_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_21_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_22_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_23_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_24_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_25_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_26_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_27_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_28_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_29_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_30_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_31_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_32_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_33_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_34_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_35_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_36_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_37_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_38_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_39_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_40_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_41_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_42_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_43_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_44_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_45_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_46_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_47_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_48_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_49_GRP_SEL":
                                    case "DS_SPEEDDIAL_BTN_50_GRP_SEL":
                                        // For DS_SPEEDDIAL_BTN_41_GRP_SEL, element 3 is "41", so
                                        // the target becomes DS_SPEEDDIAL_BTN_41_GRP_GNO.
                                        splitArry = Key.Split('_');
                                        idName = "DS_SPEEDDIAL_BTN_" + splitArry[3] + "_GRP_GNO";
                                        DispGroupSelect(cn, idName);
                                        break;

                                    // 一斉呼出ボタン_:優先グループ選択(Button.Select)
                                    case "DS_SPEEDDIAL_BTN_1_GPA_SEL":
                                        // GPA keys follow the same layout as the GRP keys. Buttons
                                        // 1 to 8 name their GPA_GNO column directly, and 9 to 50
                                        // derive it below.
                                        DispGroupSelect(cn, "DS_SPEEDDIAL_BTN_1_GPA_GNO");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_2_GPA_SEL":
                                        DispGroupSelect(cn, "DS_SPEEDDIAL_BTN_2_GPA_GNO");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_3_GPA_SEL":
                                        DispGroupSelect(cn, "DS_SPEEDDIAL_BTN_3_GPA_GNO");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_4_GPA_SEL":
                                        DispGroupSelect(cn, "DS_SPEEDDIAL_BTN_4_GPA_GNO");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_5_GPA_SEL":
                                        DispGroupSelect(cn, "DS_SPEEDDIAL_BTN_5_GPA_GNO");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_6_GPA_SEL":
                                        DispGroupSelect(cn, "DS_SPEEDDIAL_BTN_6_GPA_GNO");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_7_GPA_SEL":
                                        DispGroupSelect(cn, "DS_SPEEDDIAL_BTN_7_GPA_GNO");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_8_GPA_SEL":
                                        DispGroupSelect(cn, "DS_SPEEDDIAL_BTN_8_GPA_GNO");
                                        break;
                                    // Shared GPA block for buttons 9 to 50. The button number is
                                    // again taken from element 3 of the split key.
                                    case "DS_SPEEDDIAL_BTN_9_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_10_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_11_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_12_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_13_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_14_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_15_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_16_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_17_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_18_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_19_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_20_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_21_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_22_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_23_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_24_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_25_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_26_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_27_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_28_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_29_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_30_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_31_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_32_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_33_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_34_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_35_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_36_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_37_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_38_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_39_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_40_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_41_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_42_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_43_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_44_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_45_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_46_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_47_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_48_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_49_GPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_50_GPA_SEL":
                                        // Builds DS_SPEEDDIAL_BTN_N_GPA_GNO from the split key and
                                        // opens the same group dialog.
                                        splitArry = Key.Split('_');
                                        idName = "DS_SPEEDDIAL_BTN_" + splitArry[3] + "_GPA_GNO";
                                        DispGroupSelect(cn, idName);
                                        break;

                                    // 一斉呼出ボタン_:代理グループ選択(Button.Select)
                                    case "DS_SPEEDDIAL_BTN_1_MPA_SEL":
                                        // MPA keys repeat the group-selection pattern a third
                                        // time, with MPA_GNO target columns.
                                        DispGroupSelect(cn, "DS_SPEEDDIAL_BTN_1_MPA_GNO");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_2_MPA_SEL":
                                        DispGroupSelect(cn, "DS_SPEEDDIAL_BTN_2_MPA_GNO");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_3_MPA_SEL":
                                        DispGroupSelect(cn, "DS_SPEEDDIAL_BTN_3_MPA_GNO");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_4_MPA_SEL":
                                        DispGroupSelect(cn, "DS_SPEEDDIAL_BTN_4_MPA_GNO");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_5_MPA_SEL":
                                        DispGroupSelect(cn, "DS_SPEEDDIAL_BTN_5_MPA_GNO");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_6_MPA_SEL":
                                        DispGroupSelect(cn, "DS_SPEEDDIAL_BTN_6_MPA_GNO");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_7_MPA_SEL":
                                        DispGroupSelect(cn, "DS_SPEEDDIAL_BTN_7_MPA_GNO");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_8_MPA_SEL":
                                        DispGroupSelect(cn, "DS_SPEEDDIAL_BTN_8_MPA_GNO");
                                        break;
                                    // Shared MPA block for buttons 9 to 50, targeting
                                    // DS_SPEEDDIAL_BTN_N_MPA_GNO.
                                    case "DS_SPEEDDIAL_BTN_9_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_10_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_11_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_12_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_13_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_14_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_15_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_16_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_17_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_18_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_19_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_20_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_21_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_22_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_23_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_24_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_25_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_26_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_27_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_28_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_29_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_30_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_31_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_32_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_33_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_34_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_35_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_36_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_37_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_38_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_39_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_40_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_41_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_42_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_43_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_44_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_45_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_46_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_47_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_48_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_49_MPA_SEL":
                                    case "DS_SPEEDDIAL_BTN_50_MPA_SEL":
                                        // Element 3 of the split key gives the button number for
                                        // the MPA_GNO target.
                                        splitArry = Key.Split('_');
                                        idName = "DS_SPEEDDIAL_BTN_" + splitArry[3] + "_MPA_GNO";
                                        DispGroupSelect(cn, idName);
                                        break;

                                    // 一斉呼出ボタン_:モニタ対象選択(Button.Select)
                                    case "DS_SPEEDDIAL_BTN_1_MON_SEL":
                                    // All fifty monitor-target buttons share one block. The target
                                    // is DS_SPEEDDIAL_BTN_N_MON_TNO, rebuilt from element 3 of the
                                    // split key.
                                    case "DS_SPEEDDIAL_BTN_2_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_3_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_4_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_5_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_6_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_7_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_8_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_9_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_10_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_11_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_12_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_13_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_14_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_15_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_16_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_17_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_18_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_19_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_20_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_21_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_22_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_23_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_24_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_25_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_26_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_27_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_28_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_29_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_30_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_31_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_32_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_33_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_34_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_35_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_36_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_37_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_38_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_39_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_40_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_41_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_42_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_43_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_44_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_45_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_46_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_47_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_48_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_49_MON_SEL":
                                    case "DS_SPEEDDIAL_BTN_50_MON_SEL":
                                       {var monDeviceType = MainDataList.TerminalBaseList[strNode].TerminalData["BI_DEVICE_TYPE"];
                                        // Reads the clicked terminal's device KeyName. The check
                                        // below uses it to decide whether SPMIC terminals may be
                                        // offered.
                                        string monKeyName = MainDataList.DeviceTypes[monDeviceType].KeyName;
                                        // Monitor targets use a narrower flag set than speed-dial
                                        // calls: no MV, MV7, G2C7, MK, SOFT or IP. It adds
                                        // ExceptSipSetting, like the scan-monitoring selection.
                                        TerminalSelectMode operationmode = TerminalSelectMode.DA | TerminalSelectMode.BA | TerminalSelectMode.RS |
                                                                     TerminalSelectMode.SPMIC | TerminalSelectMode.DV |
                                                                     TerminalSelectMode.SS | TerminalSelectMode.EA |
                                                                     TerminalSelectMode.FA | TerminalSelectMode.SS_2G | TerminalSelectMode.DM7 |
                                                                     TerminalSelectMode.DVM | TerminalSelectMode.DB | TerminalSelectMode.BB |
                                                                     TerminalSelectMode.ExceptSipSetting;

                                        // Clears SPMIC when this device type cannot monitor SPMIC
                                        // terminals. A different device check is used here than
                                        // for scan monitoring.
                                        if (!Device.CanMonitoringSPMIC(monKeyName))
                                        {
                                            operationmode &= ~TerminalSelectMode.SPMIC;
                                        }

                                        // For DS_SPEEDDIAL_BTN_12_MON_SEL, element 3 is "12",
                                        // giving DS_SPEEDDIAL_BTN_12_MON_TNO.
                                        splitArry = Key.Split('_');
                                        // 一斉呼出ボタン_:モニタ対象選択(Button.Select)
                                        string monKey = "DS_SPEEDDIAL_BTN_" + splitArry[3] + "_MON_TNO";
                                        this.DispTerminalSelect(cn, monKey, operationmode);
                                        break;
                                    }

                                    // 一斉呼出ボタン_:監視カメラ選択(Button.Select)
                                    case "DS_SPEEDDIAL_BTN_1_CAMERA_SEL":
                                        // Camera selection for speed-dial buttons 1 to 8. The
                                        // chosen camera goes into DS_SPEEDDIAL_BTN_N_CAMERA.
                                        DispNwCameraSelect(cn, "DS_SPEEDDIAL_BTN_1_CAMERA");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_2_CAMERA_SEL":
                                        DispNwCameraSelect(cn, "DS_SPEEDDIAL_BTN_2_CAMERA");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_3_CAMERA_SEL":
                                        DispNwCameraSelect(cn, "DS_SPEEDDIAL_BTN_3_CAMERA");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_4_CAMERA_SEL":
                                        DispNwCameraSelect(cn, "DS_SPEEDDIAL_BTN_4_CAMERA");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_5_CAMERA_SEL":
                                        DispNwCameraSelect(cn, "DS_SPEEDDIAL_BTN_5_CAMERA");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_6_CAMERA_SEL":
                                        DispNwCameraSelect(cn, "DS_SPEEDDIAL_BTN_6_CAMERA");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_7_CAMERA_SEL":
                                        DispNwCameraSelect(cn, "DS_SPEEDDIAL_BTN_7_CAMERA");
                                        break;
                                    case "DS_SPEEDDIAL_BTN_8_CAMERA_SEL":
                                        DispNwCameraSelect(cn, "DS_SPEEDDIAL_BTN_8_CAMERA");
                                        break;
                                    // Buttons 9 to 50 derive the camera column from the key text.
                                    case "DS_SPEEDDIAL_BTN_9_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_10_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_11_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_12_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_13_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_14_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_15_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_16_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_17_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_18_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_19_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_20_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_21_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_22_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_23_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_24_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_25_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_26_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_27_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_28_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_29_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_30_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_31_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_32_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_33_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_34_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_35_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_36_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_37_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_38_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_39_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_40_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_41_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_42_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_43_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_44_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_45_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_46_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_47_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_48_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_49_CAMERA_SEL":
                                    case "DS_SPEEDDIAL_BTN_50_CAMERA_SEL":
                                        // Rebuilds DS_SPEEDDIAL_BTN_N_CAMERA from element 3 of the
                                        // split key.
                                        splitArry = Key.Split('_');
                                        idName = "DS_SPEEDDIAL_BTN_" + splitArry[3] + "_CAMERA";
                                        DispNwCameraSelect(cn, idName);
                                        break;

                                    // 接点入力グループ(Button.Select)
                                    case "CA_CONTACT_INPUT1_GROUP_BUTTON":
                                        // Contact-input group buttons 1 to 8 each write the chosen
                                        // group into the matching CA_CONTACT_INPUTn_GROUP column.
                                        DispGroupSelect(cn, "CA_CONTACT_INPUT1_GROUP");
                                        break;
                                    case "CA_CONTACT_INPUT2_GROUP_BUTTON":
                                        DispGroupSelect(cn, "CA_CONTACT_INPUT2_GROUP");
                                        break;
                                    case "CA_CONTACT_INPUT3_GROUP_BUTTON":
                                        DispGroupSelect(cn, "CA_CONTACT_INPUT3_GROUP");
                                        break;
                                    case "CA_CONTACT_INPUT4_GROUP_BUTTON":
                                        DispGroupSelect(cn, "CA_CONTACT_INPUT4_GROUP");
                                        break;
                                    case "CA_CONTACT_INPUT5_GROUP_BUTTON":
                                        DispGroupSelect(cn, "CA_CONTACT_INPUT5_GROUP");
                                        break;
                                    case "CA_CONTACT_INPUT6_GROUP_BUTTON":
                                        DispGroupSelect(cn, "CA_CONTACT_INPUT6_GROUP");
                                        break;
                                    case "CA_CONTACT_INPUT7_GROUP_BUTTON":
                                        DispGroupSelect(cn, "CA_CONTACT_INPUT7_GROUP");
                                        break;
                                    case "CA_CONTACT_INPUT8_GROUP_BUTTON":
                                        DispGroupSelect(cn, "CA_CONTACT_INPUT8_GROUP");
                                        break;

                                    // 接点入力室内呼出先選択(Button.Select)
                                    case "CA_CONTACT_INPUT1_ROOM_NM_BTN":
                                        // Contact-input room buttons use the CALL_SEND_ROOM room
                                        // type. They pass the TOU_NO_CD, ROOM_NO_CD and ROOM_NM
                                        // columns of the same input number.
                                        DispRoomSelect(ManagementSelectRoomType.CALL_SEND_ROOM, "CA_CONTACT_INPUT1_TOU_NO_CD",
                                            "CA_CONTACT_INPUT1_ROOM_NO_CD", "CA_CONTACT_INPUT1_ROOM_NM");
                                        break;
                                    case "CA_CONTACT_INPUT2_ROOM_NM_BTN":
                                        DispRoomSelect(ManagementSelectRoomType.CALL_SEND_ROOM, "CA_CONTACT_INPUT2_TOU_NO_CD",
                                            "CA_CONTACT_INPUT2_ROOM_NO_CD", "CA_CONTACT_INPUT2_ROOM_NM");
                                        break;
                                    case "CA_CONTACT_INPUT3_ROOM_NM_BTN":
                                        DispRoomSelect(ManagementSelectRoomType.CALL_SEND_ROOM, "CA_CONTACT_INPUT3_TOU_NO_CD",
                                            "CA_CONTACT_INPUT3_ROOM_NO_CD", "CA_CONTACT_INPUT3_ROOM_NM");
                                        break;
                                    case "CA_CONTACT_INPUT4_ROOM_NM_BTN":
                                        DispRoomSelect(ManagementSelectRoomType.CALL_SEND_ROOM, "CA_CONTACT_INPUT4_TOU_NO_CD",
                                            "CA_CONTACT_INPUT4_ROOM_NO_CD", "CA_CONTACT_INPUT4_ROOM_NM");
                                        break;
                                    case "CA_CONTACT_INPUT5_ROOM_NM_BTN":
                                        DispRoomSelect(ManagementSelectRoomType.CALL_SEND_ROOM, "CA_CONTACT_INPUT5_TOU_NO_CD",
                                            "CA_CONTACT_INPUT5_ROOM_NO_CD", "CA_CONTACT_INPUT5_ROOM_NM");
                                        break;
                                    case "CA_CONTACT_INPUT6_ROOM_NM_BTN":
                                        DispRoomSelect(ManagementSelectRoomType.CALL_SEND_ROOM, "CA_CONTACT_INPUT6_TOU_NO_CD",
                                            "CA_CONTACT_INPUT6_ROOM_NO_CD", "CA_CONTACT_INPUT6_ROOM_NM");
                                        break;
                                    case "CA_CONTACT_INPUT7_ROOM_NM_BTN":
                                        DispRoomSelect(ManagementSelectRoomType.CALL_SEND_ROOM, "CA_CONTACT_INPUT7_TOU_NO_CD",
                                            "CA_CONTACT_INPUT7_ROOM_NO_CD", "CA_CONTACT_INPUT7_ROOM_NM");
                                        break;
                                    case "CA_CONTACT_INPUT8_ROOM_NM_BTN":
                                        DispRoomSelect(ManagementSelectRoomType.CALL_SEND_ROOM, "CA_CONTACT_INPUT8_TOU_NO_CD",
                                            "CA_CONTACT_INPUT8_ROOM_NO_CD", "CA_CONTACT_INPUT8_ROOM_NM");
                                        break;

                                    // 一斉呼出ボタン：オプション出力リレー選択ポップアップ(Button.Select)
                                    case "DS_SPEEDDIAL_BTN_1_DEVICE_LIST_SEL":
                                    // All fifty option-relay buttons keep their selection as a
                                    // list in the user data of the cell to the left of the button,
                                    // not as cell text.
                                    case "DS_SPEEDDIAL_BTN_2_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_3_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_4_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_5_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_6_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_7_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_8_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_9_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_10_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_11_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_12_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_13_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_14_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_15_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_16_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_17_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_18_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_19_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_20_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_21_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_22_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_23_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_24_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_25_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_26_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_27_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_28_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_29_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_30_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_31_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_32_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_33_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_34_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_35_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_36_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_37_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_38_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_39_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_40_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_41_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_42_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_43_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_44_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_45_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_46_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_47_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_48_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_49_DEVICE_LIST_SEL":
                                    case "DS_SPEEDDIAL_BTN_50_DEVICE_LIST_SEL":
                                        // Reads the stored list from the left neighbour's user
                                        // data. The as cast gives null when there is no user data
                                        // or it is not a List of strings, so the value passed on
                                        // can be null.
                                        list_uniqkey = this.GetUserData(htInfo.Row, htInfo.Column - 1) as List<string>;
                                        // The list is passed by ref, so the dialog can replace it.
                                        // SelectKind.SelectOptionRelay picks the relay-selection
                                        // overload instead of the flag-based one.
                                        DispTerminalSelect(cn, ref list_uniqkey, SelectKind.SelectOptionRelay);
                                        // Writes the possibly replaced list back to the same cell
                                        // it was read from. The next click on this button starts
                                        // from the last selection.
                                        this.SetUserData(htInfo.Row, htInfo.Column - 1, list_uniqkey);
                                        break;

                                    // 各種機能設定_カメラ Interlock Ver3:ボタンセレクト(Button.Select)
                                    case "FU_NW_CAMERA_INTERLOCK_VER3_TM_SELECT":
                                        // Suffix split for the camera interlock button, as in the
                                        // scan-monitoring case. The part after the prefix selects
                                        // the matching CALL_TERMINAL column.
                                        index = this.Cols[htInfo.Column].Name.Length - "FU_NW_CAMERA_INTERLOCK_VER3_TM_SELECT".Length;
                                        strBtnNo = this.Cols[htInfo.Column].Name.Substring("FU_NW_CAMERA_INTERLOCK_VER3_TM_SELECT".Length, index);
                                        // Uses the DispTerminalSelect overload without a
                                        // TerminalSelectMode argument.
                                        DispTerminalSelect(cn, "FU_NW_CAMERA_INTERLOCK_VER3_CALL_TERMINAL" + strBtnNo);
                                        break;

                                    //伝言転送日時指定（時間帯指定時）：送信先：SUN~SAT：対向端末選択(Button)
                                    case "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_NODE_NO_BTN":
                                    // The seven weekday variants share one block. Which dialog
                                    // opens depends on whether the clicked terminal's device type
                                    // allows several transfer targets.
                                    case "TS_WEEKLY_SCHED_TRANSFER_MON_DST_NODE_NO_BTN":
                                    case "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_NODE_NO_BTN":
                                    case "TS_WEEKLY_SCHED_TRANSFER_WED_DST_NODE_NO_BTN":
                                    case "TS_WEEKLY_SCHED_TRANSFER_THR_DST_NODE_NO_BTN":
                                    case "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_NODE_NO_BTN":
                                    case "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_NODE_NO_BTN":
                                    {
                                            //グリッドからデバイスタイプを取得する
                                            var deviceType =
                                                MainDataList.TerminalBaseList[strNode]
                                                    .TerminalData["BI_DEVICE_TYPE"];

                                            //デバイスタイプからデバイス分類を取得する
                                            if (Device.CanMultipleTransferTargets(
                                                MainDataList.DeviceTypes[deviceType].KeyName))
                                            {
                                                // nIndex is the digit count returned for 12. It is
                                                // the number of trailing characters of the column
                                                // name that hold the schedule entry number.
                                                nIndex = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                                                // Turns the day part of the key into a week index.
                                                // The multi-target dialog receives it together with
                                                // the entry number.
                                                iScWeek = SSCommon.GetWeekIndex(Key, "TS_WEEKLY_SCHED_TRANSFER_");
                                                // Keeps only the last nIndex characters of the
                                                // column name and parses them. If nIndex is 2 and
                                                // the name ends in "07", Remove(0, Length - 2)
                                                // leaves "07" and iScTNo becomes 7.
                                                iScTNo = SSCommon.TryParseInt32(this.Cols[htInfo.Column].Name.Remove(0, this.Cols[htInfo.Column].Name.Length - nIndex));
                                                List<string> lstDstNode = new List<string>();
                                                // Fills lstDstNode with the destination column names
                                                // for this day and entry. The dialog then reads and
                                                // writes every one of them together.
                                                SSCommon.MakeScheduleDstNodeList(iScWeek, iScTNo, ref lstDstNode);

                                                // The multi-target mode offers a wider set of types
                                                // (MA, CA, CD, BD, PS, VM, GW, CS, OP_CL and
                                                // others). AllowMultipleSelect and AllowSelectNone
                                                // let the user pick several destinations or clear
                                                // them all.
                                                TerminalSelectMode selectMode = TerminalSelectMode.SELECT_BACK | TerminalSelectMode.MA |
                                                       TerminalSelectMode.RE_DV |
                                                       TerminalSelectMode.CA | TerminalSelectMode.CD | TerminalSelectMode.BD |
                                                       TerminalSelectMode.MV | TerminalSelectMode.MV7 |
                                                       TerminalSelectMode.RS | TerminalSelectMode.PS | TerminalSelectMode.SPMIC |
                                                       TerminalSelectMode.VM | TerminalSelectMode.DV |
                                                       TerminalSelectMode.SS | TerminalSelectMode.EA | TerminalSelectMode.FA |
                                                       TerminalSelectMode.SS_2G | TerminalSelectMode.G2C7 |
                                                       TerminalSelectMode.GW | TerminalSelectMode.MK |
                                                       TerminalSelectMode.DM7 | TerminalSelectMode.CS |
                                                       TerminalSelectMode.SOFT | TerminalSelectMode.DVM | TerminalSelectMode.DB |
                                                       TerminalSelectMode.BB | TerminalSelectMode.IP | TerminalSelectMode.OP_CL |
                                                       TerminalSelectMode.AllowMultipleSelect | TerminalSelectMode.AllowSelectNone;
                                                // 伝言転送日時指定（時間帯指定時）：送信先[SUN~SAT]：対向端末選択(Button)
                                                this.DispTerminalSelect(cn, "TS_WEEKLY_SCHED_TRANSFER_SUN",
                                                    iScWeek, iScTNo, strDate, lstDstNode, selectMode);
                                                // The dialog is always given the SUN base name. The
                                                // actual day reaches it through iScWeek, and the
                                                // columns through lstDstNode.
                                                break;
                                            }
                                            else
                                            {
                                                // Single-target path for devices that cannot have
                                                // several transfer targets. The target strips "_BTN"
                                                // from the key and appends "01" plus Term. For
                                                // example,
                                                // TS_WEEKLY_SCHED_TRANSFER_MON_DST_NODE_NO_BTN
                                                // becomes TS_WEEKLY_SCHED_TRANSFER_MON_DST_NODE_NO01
                                                // followed by Term.
                                                TerminalSelectMode operationmode = TerminalSelectMode.DA | TerminalSelectMode.BA |
                                                                               TerminalSelectMode.MV | TerminalSelectMode.MV7 | TerminalSelectMode.RS | TerminalSelectMode.SPMIC |
                                                                               TerminalSelectMode.DV | TerminalSelectMode.SS | TerminalSelectMode.EA |
                                                                               TerminalSelectMode.FA | TerminalSelectMode.SS_2G | TerminalSelectMode.G2C7 | TerminalSelectMode.MK |
                                                                               TerminalSelectMode.DM7 | TerminalSelectMode.SOFT | TerminalSelectMode.DVM | TerminalSelectMode.DB |
                                                                               TerminalSelectMode.BB | TerminalSelectMode.IP;

                                                // 伝言転送日時指定（時間帯指定時）：送信先：対向端末選択(Button)
                                                this.DispTerminalSelect(cn, Key.Remove(Key.Length - "_BTN".Length) + "01" + Term, operationmode);
                                                break;
                                            }
                                    }

                                    //伝言転送日時指定（個別指定時）：送信先：対向端末選択(Button)
                                    case "TS_INDIVIDUAL_SCHED_TRANSFER_DST_NODE_NO_BTN":
                                        {
                                            // The individual schedule has no weekday. Only the
                                            // entry number is parsed from the trailing nIndex
                                            // characters of the column name, as in the weekly
                                            // case.
                                            nIndex = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                                            // iScTNo is both passed to the dialog and used in each
                                            // destination column name built below.
                                            iScTNo = SSCommon.TryParseInt32(this.Cols[htInfo.Column].Name.Remove(0, this.Cols[htInfo.Column].Name.Length - nIndex));
                                            List<string> lstDstNode = new List<string>();
                                            // Builds the entry suffix from the parsed number,
                                            // zero-filled to nIndex digits and preceded by an
                                            // underscore. Entry 3 with nIndex 2 would give "_03"
                                            // if ZeroFillFormat pads with leading zeros.
                                            string tnoSuffix = "_" + SSCommon.ZeroFillFormat(iScTNo, nIndex);
                                            // dIndex is the digit count used for the destination
                                            // slot number in each name.
                                            int dIndex = SSCommon.GetMaximumNumberOfDisplayDigits(10);

                                            // Lists ten destination slots for this entry, numbered
                                            // 1 to 10. Each name is DST_NODE_NO, then the
                                            // zero-filled slot number, then the entry suffix.
                                            for (int i = 1; i <= 10; i++)
                                            {
                                                lstDstNode.Add("TS_INDIVIDUAL_SCHED_TRANSFER_DST_NODE_NO" + SSCommon.ZeroFillFormat(i, dIndex) + tnoSuffix);
                                            }

                                            // Same speed-dial-style flag set, plus multiple and
                                            // empty selection, so the user can fill any number of
                                            // the ten slots.
                                            TerminalSelectMode operationmode = TerminalSelectMode.DA | TerminalSelectMode.BA |
                                                                         TerminalSelectMode.MV | TerminalSelectMode.MV7 | TerminalSelectMode.RS | TerminalSelectMode.SPMIC |
                                                                         TerminalSelectMode.DV | TerminalSelectMode.SS | TerminalSelectMode.EA |
                                                                         TerminalSelectMode.FA | TerminalSelectMode.SS_2G | TerminalSelectMode.G2C7 | TerminalSelectMode.MK |
                                                                         TerminalSelectMode.DM7 | TerminalSelectMode.SOFT | TerminalSelectMode.DVM | TerminalSelectMode.DB |
                                                                         TerminalSelectMode.BB | TerminalSelectMode.IP |
                                                                         TerminalSelectMode.AllowMultipleSelect | TerminalSelectMode.AllowSelectNone;

                                            // Week 0 is passed because the individual schedule has
                                            // no weekday. The dialog works on the ten names in
                                            // lstDstNode.
                                            this.DispTerminalSelect(cn, "TS_INDIVIDUAL_SCHED_TRANSFER", 0, iScTNo, strDate, lstDstNode, operationmode);
                                            break;
                                        }

                                    //伝言転送日時指定（時間帯指定時）：送信先信先：端末名表示テキスト：SUN~SAT：ポップアップ(Button)
                                    case "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_MOBILE_ROOM_NM_BTN":
                                    // Covers all seven weekdays and the individual schedule. Each
                                    // one opens a room dialog for the mobile transfer contact.
                                    case "TS_WEEKLY_SCHED_TRANSFER_MON_DST_MOBILE_ROOM_NM_BTN":
                                    case "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_MOBILE_ROOM_NM_BTN":
                                    case "TS_WEEKLY_SCHED_TRANSFER_WED_DST_MOBILE_ROOM_NM_BTN":
                                    case "TS_WEEKLY_SCHED_TRANSFER_THR_DST_MOBILE_ROOM_NM_BTN":
                                    case "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_MOBILE_ROOM_NM_BTN":
                                    case "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_MOBILE_ROOM_NM_BTN":
                                    case "TS_INDIVIDUAL_SCHED_TRANSFER_DST_MOBILE_ROOM_NM_BTN":
                                        // "_DST_MOBILE_ROOM_NM" is 19 characters and "_BTN" is 4,
                                        // so the last 23 characters are cut.
                                        // TS_WEEKLY_SCHED_TRANSFER_MON_DST_MOBILE_ROOM_NM_BTN
                                        // leaves TS_WEEKLY_SCHED_TRANSFER_MON.
                                        index = Key.Length - ("_DST_MOBILE_ROOM_NM".Length + "_BTN".Length);
                                        // strDstNod is the schedule prefix. The three target
                                        // columns below are rebuilt from it with DST_MOBILE
                                        // suffixes plus Term.
                                        strDstNod = Key.Remove(index, "_DST_MOBILE_ROOM_NM".Length + "_BTN".Length);
                                        // 室内呼出先選択(Button.Select)
                                        DispRoomSelect(ManagementSelectRoomType.MOBILE_ROOM_TRANSFER_CONTACT, strDstNod + "_DST_MOBILE_TOU_NO_CD" + Term,
                                           strDstNod + "_DST_MOBILE_ROOM_NO_CD" + Term, strDstNod + "_DST_MOBILE_ROOM_NM" + Term);
                                        // The building code, room number and room name columns for
                                        // the chosen room all carry the same Term as the clicked
                                        // button.
                                        break;

                                    //伝言転送日時指定（時間帯指定時）：返信先：SUN~SAT：対向端末選択(Button)
                                    case "TS_WEEKLY_SCHED_TRANSFER_SUN_RE_DST_NODE_NO_BTN":
                                    // Reply-destination buttons for the seven weekdays and the
                                    // individual schedule. The two flag sets chosen below differ
                                    // only in CA, which is offered only when the device cannot set
                                    // a transfer room.
                                    case "TS_WEEKLY_SCHED_TRANSFER_MON_RE_DST_NODE_NO_BTN":
                                    case "TS_WEEKLY_SCHED_TRANSFER_TUE_RE_DST_NODE_NO_BTN":
                                    case "TS_WEEKLY_SCHED_TRANSFER_WED_RE_DST_NODE_NO_BTN":
                                    case "TS_WEEKLY_SCHED_TRANSFER_THR_RE_DST_NODE_NO_BTN":
                                    case "TS_WEEKLY_SCHED_TRANSFER_FRI_RE_DST_NODE_NO_BTN":
                                    case "TS_WEEKLY_SCHED_TRANSFER_SAT_RE_DST_NODE_NO_BTN":
                                    case "TS_INDIVIDUAL_SCHED_TRANSFER_RE_DST_NODE_NO_BTN":
                                        {
                                            //グリッドからデバイスタイプを取得する
                                            string deviceType =
                                                MainDataList.TerminalBaseList[strNode]
                                                    .TerminalData["BI_DEVICE_TYPE"];

                                            //デバイスタイプからデバイス分類を取得する
                                            TerminalSelectMode operationmode =
                                                Device.CanSettingTransferRoom(
                                                    MainDataList.DeviceTypes[deviceType].KeyName)
                                                    ? (TerminalSelectMode.SELECT_BACK | TerminalSelectMode.MA |
                                                       TerminalSelectMode.RE_DV | TerminalSelectMode.CD |
                                                       TerminalSelectMode.BD |
                                                       TerminalSelectMode.MV | TerminalSelectMode.MV7 |
                                                       TerminalSelectMode.RS | TerminalSelectMode.PS | TerminalSelectMode.SPMIC |
                                                       TerminalSelectMode.VM | TerminalSelectMode.DV |
                                                       TerminalSelectMode.SS | TerminalSelectMode.EA | TerminalSelectMode.FA |
                                                       TerminalSelectMode.SS_2G | TerminalSelectMode.G2C7 |
                                                       TerminalSelectMode.GW | TerminalSelectMode.PS | TerminalSelectMode.MK |
                                                       TerminalSelectMode.DM7 | TerminalSelectMode.CS |
                                                       TerminalSelectMode.SOFT | TerminalSelectMode.DVM | TerminalSelectMode.DB |
                                                       TerminalSelectMode.BB | TerminalSelectMode.IP | TerminalSelectMode.OP_CL)
                                                    : (TerminalSelectMode.SELECT_BACK | TerminalSelectMode.MA |
                                                       TerminalSelectMode.RE_DV |
                                                       TerminalSelectMode.CA | TerminalSelectMode.CD | TerminalSelectMode.BD |
                                                       TerminalSelectMode.MV | TerminalSelectMode.MV7 |
                                                       TerminalSelectMode.RS | TerminalSelectMode.PS | TerminalSelectMode.SPMIC |
                                                       TerminalSelectMode.VM | TerminalSelectMode.DV |
                                                       TerminalSelectMode.SS | TerminalSelectMode.EA | TerminalSelectMode.FA |
                                                       TerminalSelectMode.SS_2G | TerminalSelectMode.G2C7 |
                                                       TerminalSelectMode.GW | TerminalSelectMode.PS | TerminalSelectMode.MK |
                                                       TerminalSelectMode.DM7 | TerminalSelectMode.CS |
                                                       TerminalSelectMode.SOFT | TerminalSelectMode.DVM | TerminalSelectMode.DB |
                                                       TerminalSelectMode.BB | TerminalSelectMode.IP | TerminalSelectMode.OP_CL);

                                            // Strips the trailing "_BTN" and appends Term.
                                            // TS_WEEKLY_SCHED_TRANSFER_SUN_RE_DST_NODE_NO_BTN
                                            // targets TS_WEEKLY_SCHED_TRANSFER_SUN_RE_DST_NODE_NO
                                            // followed by Term.
                                            index = Key.Length - "_BTN".Length;
                                            // 伝言転送日時指定（時間帯指定時）：返信先[SUN~SAT]：対向端末選択(Button)
                                            DispTerminalSelect(cn, Key.Remove(index, "_BTN".Length) + Term, operationmode);
                                            break;
                                        }

                                    //伝言転送日時指定（時間帯指定時）：返信先信先：端末名表示テキスト：SUN~SAT：ポップアップ(Button)
                                    case "TS_WEEKLY_SCHED_TRANSFER_SUN_RE_ROOM_NM_BTN":
                                    // Reply room-name buttons use the same room dialog type as the
                                    // send side, but with RE column names.
                                    case "TS_WEEKLY_SCHED_TRANSFER_MON_RE_ROOM_NM_BTN":
                                    case "TS_WEEKLY_SCHED_TRANSFER_TUE_RE_ROOM_NM_BTN":
                                    case "TS_WEEKLY_SCHED_TRANSFER_WED_RE_ROOM_NM_BTN":
                                    case "TS_WEEKLY_SCHED_TRANSFER_THR_RE_ROOM_NM_BTN":
                                    case "TS_WEEKLY_SCHED_TRANSFER_FRI_RE_ROOM_NM_BTN":
                                    case "TS_WEEKLY_SCHED_TRANSFER_SAT_RE_ROOM_NM_BTN":
                                    case "TS_INDIVIDUAL_SCHED_TRANSFER_RE_ROOM_NM_BTN":
                                        // "_RE_ROOM_NM" is 11 characters and "_BTN" is 4, so the
                                        // last 15 characters are cut to leave the schedule prefix.
                                        index = Key.Length - ("_RE_ROOM_NM".Length + "_BTN".Length);
                                        strDstNod = Key.Remove(index, "_RE_ROOM_NM".Length + "_BTN".Length);
                                        // 室内呼出先選択(Button.Select)
                                        DispRoomSelect(ManagementSelectRoomType.MOBILE_ROOM_TRANSFER_CONTACT, strDstNod + "_RE_TOU_NO_CD" + Term,
                                            strDstNod + "_RE_ROOM_NO_CD" + Term, strDstNod + "_RE_ROOM_NM" + Term);
                                        break;

                                    //伝言転送日時指定（時間帯指定時）：送信先：SUN~SAT：ポップアップ(Button)
                                    case "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_ROOM_NM_BTN":
                                    // Weekly send-destination room buttons. The transfer-room
                                    // dialog gets the day's destination list, so the room choice
                                    // can be tied to the destinations selected for this entry.
                                    case "TS_WEEKLY_SCHED_TRANSFER_MON_DST_ROOM_NM_BTN":
                                    case "TS_WEEKLY_SCHED_TRANSFER_TUE_DST_ROOM_NM_BTN":
                                    case "TS_WEEKLY_SCHED_TRANSFER_WED_DST_ROOM_NM_BTN":
                                    case "TS_WEEKLY_SCHED_TRANSFER_THR_DST_ROOM_NM_BTN":
                                    case "TS_WEEKLY_SCHED_TRANSFER_FRI_DST_ROOM_NM_BTN":
                                    case "TS_WEEKLY_SCHED_TRANSFER_SAT_DST_ROOM_NM_BTN":
                                        {nIndex = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                                        // Week index and entry number are derived the same way as
                                        // for the multi-target destination button, so both buttons
                                        // of one entry use the same destination list.
                                        iScWeek = SSCommon.GetWeekIndex(Key, "TS_WEEKLY_SCHED_TRANSFER_");
                                        // Parses the trailing nIndex characters of the column name
                                        // as the entry number.
                                        iScTNo = SSCommon.TryParseInt32(this.Cols[htInfo.Column].Name.Remove(0, this.Cols[htInfo.Column].Name.Length - nIndex));
                                        List<string> lstDstNode = new List<string>();
                                        // Builds the destination column names for this day and
                                        // entry. The transfer-room dialog receives them.
                                        SSCommon.MakeScheduleDstNodeList(iScWeek, iScTNo, ref lstDstNode);

                                        // "_DST_ROOM_NM" is 12 characters and "_BTN" is 4, so the
                                        // last 16 characters are cut to leave the schedule prefix.
                                        index = Key.Length - ("_DST_ROOM_NM".Length + "_BTN".Length);
                                        strDstNod = Key.Remove(index, "_DST_ROOM_NM".Length + "_BTN".Length);
                                        // ボタン:室内呼出先(伝言転送日時)選択ポップアップ(Button)
                                        DispTransferRoomSelect(lstDstNode, strDstNod + "_DST_MOBILE_TOU_NO_CD" + Term,
                                           strDstNod + "_DST_MOBILE_ROOM_NO_CD" + Term, strDstNod + "_DST_MOBILE_ROOM_NM" + Term);
                                        break;
                                    }
                                    //伝言転送日時指定（個別指定時）：送信先：ポップアップ(Button)
                                    case "TS_INDIVIDUAL_SCHED_TRANSFER_DST_ROOM_NM_BTN":
                                        {nIndex = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                                        // Parses the entry number from the trailing nIndex
                                        // characters of the column name, as in the individual
                                        // destination case.
                                        iScTNo = SSCommon.TryParseInt32(this.Cols[htInfo.Column].Name.Remove(0, this.Cols[htInfo.Column].Name.Length - nIndex));
                                        List<string> lstDstNode = new List<string>();
                                        string indNode = string.Empty;
                                        // Term is overwritten here with "_" plus the zero-filled
                                        // entry number. The same suffix is then used for the ten
                                        // destination names and for the three room columns,
                                        // whatever IsSameKeyCheck put into Term earlier.
                                        Term = "_" + SSCommon.ZeroFillFormat(iScTNo, nIndex);
                                        int dIndex = SSCommon.GetMaximumNumberOfDisplayDigits(10);

                                        // Rebuilds the same ten destination slot names as the
                                        // individual destination button, so both dialogs refer to
                                        // the same columns.
                                        for (int i = 1; i <= 10; i++)
                                        {
                                            indNode = "TS_INDIVIDUAL_SCHED_TRANSFER_DST_NODE_NO" + SSCommon.ZeroFillFormat(i, dIndex) + Term;
                                            lstDstNode.Add(indNode);
                                        }
                                        // Cuts the 16-character "_DST_ROOM_NM_BTN" tail to get the
                                        // TS_INDIVIDUAL_SCHED_TRANSFER prefix for the target
                                        // columns.
                                        index = Key.Length - ("_DST_ROOM_NM".Length + "_BTN".Length);
                                        strDstNod = Key.Remove(index, "_DST_ROOM_NM".Length + "_BTN".Length);
                                        // ボタン:室内呼出先(伝言転送日時)選択ポップアップ(Button)
                                        DispTransferRoomSelect(lstDstNode, strDstNod + "_DST_MOBILE_TOU_NO_CD" + Term,
                                           strDstNod + "_DST_MOBILE_ROOM_NO_CD" + Term, strDstNod + "_DST_MOBILE_ROOM_NM" + Term);
                                        break;
                                    }

                                    // Button columns that match no case, for example a button
                                    // whose name is not listed here, do nothing on a left click.
                                    default:
                                        // 何もしない
                                        break;
                                }
                                // Ends the left-button branch once the dialog has closed. Control
                                // then goes to the finally block.
                                break;
                            // Right, middle and other buttons only write a debug line with the
                            // button and column name. No dialog opens and no data changes.
                            default:
                                // 何もしない
                                SSCommon.WriteLog("Debug::BaseGrid::" + System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + 
                                                    "MouseButtons=[" + e.Button + "]:Name=[" + this.Cols[htInfo.Column].Name + "] Nothing");
                                break;
                        }


                    }
                }
            }
            catch (Exception exc)
            {
                // Logs the exception with the method name before rethrowing, so the failure is
                // recorded even if the caller handles it silently.
                SSCommon.WriteLog("Exception::BaseGrid::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + exc);
                // A bare throw rethrows the same exception object with its original stack trace.
                throw;
            }
            finally
            {
                // Closes only a connection this call opened because the shared one was null. A
                // shared connection that existed on entry is left open for its other users.
                if (IsCnNull == true)
                {
                    SQLCommon.CloseDataBese(ref cn);
                }
            }
        }
    }
}
