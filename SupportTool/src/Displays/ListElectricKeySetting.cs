/*
 * Shows, for one building and one range of terminal numbers, a grid with one row per room that
 * holds terminals able to take electric-key settings, and three columns per terminal in the range:
 * unlock selection, unlock key 1 and unlock key 2. A side panel builds the range list from the
 * chosen building. Its buttons either rebuild the grid or open a batch dialog and then reload.
 * Edits, pastes and deletes recolor key cells by comparing them with stored values. IsSaveUnlock
 * checks the grid, then writes each edited row to every qualifying terminal of that room, either
 * to a settings file or to the database.
 */
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Dialogs;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Dialogs;
using SupportTool.Sql;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static DravoDex.Net.System.Data.Common.NorveviaDbEntityLight;
using static QuaviLin.Entities.Setting.SettingPropertyExtensions;

namespace SupportTool.Displays
{
    public class ListElectricKeySetting : SupportTool.Forms.ChildDisplay
    {
        #region 定数

        /// <summary>
        /// The grid starts with five columns, none fixed and all five frozen, and five rows, all
        /// fixed. So the first data row and the first terminal column both sit at index 5. Most
        /// loops compute these starts from Fixed plus Frozen. gdBase_AfterEdit and
        /// gdBase_ValidateEdit compare against COL_FIXED + COL_FROZEN directly.
        /// </summary>
        private const int COL_COUNT = 5; // 列数
        private const int COL_FIXED = 0; // 固定列数
        private const int COL_FROZEN = 5; // 固定(ウィンドウ枠に)列数
        private const int ROW_COUNT = 5; // 行数
        private const int ROW_FIXED = 5; // 固定行数
        private const int ROW_FROZEN = 0;// 固定(ウィンドウ枠に)行数
        /// <summary>
        /// These are offsets from a terminal's unlock-selection column to its key 1 and key 2
        /// columns. With the selection column at 5, the keys sit at 6 and 7 and the next terminal's
        /// selection column is at 8. That is why the column loops add 2 on top of their own
        /// increment.
        /// </summary>
        private const int UnlockKey1_ColNum =1;// 解除キー列数
        private const int UnlockKey2_ColNum =2;// 解除キー列数

        /// <summary>
        /// Resource keys passed to SSConstLanguage.LanguageData.Get for the panel's group, label
        /// and button captions.
        /// </summary>
        private const string PANEL_GRP_UNLOCK_TERM_DISPLAY = "PANEL_GRP_UNLOCK_TERM_DISPLAY"; //解除端末表示
        private const string PANEL_LBL_TOU_NO_NAME = "PANEL_LBL_TOU_NO_NAME"; //棟名
        private const string PANEL_LBL_TERM_NO = "PANEL_LBL_TERM_NO"; //端末No
        private const string PANEL_BTN_DISPLAY = "PANEL_BTN_DISPLAY"; //表示
        private const string PANEL_BTN_ELECTRIC_KEY_ALL_SETTING = "PANEL_BTN_ELECTRIC_KEY_ALL_SETTING"; //解錠キー一括設定


        /// <summary>
        /// Resource keys for the warnings _DisplayGridLoad shows when no building or no terminal
        /// range is chosen.
        /// </summary>
        private const string MSG_WAR_TOU_NO_NOT_SELECT = "MSG_WAR_TOU_NO_NOT_SELECT"; //棟名が選択されていません
        private const string MSG_WAR_TERM_NO_NOT_SELECT = "MSG_WAR_TERM_NO_NOT_SELECT"; //端末Noが選択されていません

        /// <summary>
        /// Holds each terminal's building and room record, keyed by terminal number and refilled by
        /// _DataLoad. Column headers, the building filter and gdBase_AfterEdit all read it, so it
        /// must be loaded before any of them run.
        /// </summary>
        private System.Collections.Generic.IReadOnlyDictionary<string, SupportTool.Ixg.ConfigFiles.SystemDataList.TermTouRoom> _termTouRoomDic = null;

        #endregion 定数

        #region フィールド

        /// <summary>
        /// 解除キー列の列位置取得処理
        /// </summary>
        /// <param name="_colConnectTerm"></param>
        /// <returns></returns>
        private int ColUnlockKey1(int _colConnectTerm)
        {
            // Key 1 sits one column right of the given selection column; ColUnlockKey2 below gives
            // the column two to the right.
            return _colConnectTerm + UnlockKey1_ColNum;
        }
        private int ColUnlockKey2(int _colConnectTerm)
        {
            return _colConnectTerm + UnlockKey2_ColNum;
        }

        /// <summary>
        /// 選択中の棟・部屋情報<棟No 部屋No,端末リスト>
        /// </summary>
        private Dictionary<string, List<M_TERM>> _selectPanelTermDic = new Dictionary<string, List<M_TERM>>();
        #endregion フィールド一覧

        #region 生成処理

        /// <summary>
        /// 解錠音設定情報一覧表示画面
        /// </summary>
        /// <param name="SqlConn">SQlコネクション</param>
        public ListElectricKeySetting(SQLiteConnection SqlConn)
        {
            try
            {
                // Order matters here. The designer components exist before the grid is shaped, and
                // the terminal dictionary is loaded before the panel's filter can use it. Grid
                // event handlers are attached only after the initial rows are built. Any exception
                // is shown as an error and swallowed, so the screen still opens, possibly only
                // partly set up.
                SSCommon.WriteLog("Debug::" + nameof(ListElectricKeySetting) + "::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::START:");

                //画面部品初期化
                InitializeComponent();

                //システムデータ読込
                this._DataLoad(SqlConn);

                //グリッド初期化
                InitializeGrid(SqlConn);

                //コンテキストメニュー作成
                InitializeContextMenu();

                //フォント設定
                this.gdBase.Styles[0].Font = new Font(SSCommon.g_DefaultFont, 9);

                //左右&上下スクロール可
                this.gdBase.ScrollBars = ScrollBars.Both;
                this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;

                //イベント設定
                this.gdBase.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.gdBase_AfterEdit);
                this.gdBase.KeyDown += new KeyEventHandler(this.gdBase_KeyDown);
                this.gdBase.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.gdBase_ValidateEdit);
                gdBase.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
                // A selection change updates the shared terminal number and the parent's
                // device-type label.
                gdBase.SelChange += gdBase_SelChange;

                // KeyDownEdit fires while a cell editor is open; KeyDown above covers keys pressed
                // when no editor is active.
                gdBase.KeyDownEdit += gdBase_KeyDownEdit;

                //イベント設定
                gdBase.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gdBase.BaseGrid_MouseClick);
                gdBase.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.gdBase.BaseGrid_ValidateEdit);
                // InitializeContextMenu has already replaced the grid's ContextMenuStrip, so this
                // Opening handler is attached to that new menu.
                gdBase.ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.gdBase.BaseGrid_ContextMenuStrip_Opening);

                //イベント設定
                //gdBase.SetupEditorをコンテキストメニュー作成イベントに変更
                this.gdBase.SetupEditor += new C1.Win.C1FlexGrid.RowColEventHandler(this.gdBase_SetupEditor);

                // Builds the window caption from the FU_UNLOCK_SOUND menu node text, the
                // system-name label and the configured system name.
                this.Text = (MainDataList.TreeMenuNodes["FU_UNLOCK_SOUND"].NodeText) + "] - [" + SSConstLanguage.LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;

                //列 左・中央・右寄せの設定
                gdBase.SetColsTextAlign();

                for (int iCol = 0; iCol < gdBase.Cols.Count; iCol++)
                {
                    // IndexOf matches both FU_IP_UNLOCK_SET_KEY_ and FU_IP_UNLOCK_SET_KEY2_ names,
                    // so both key columns are right-aligned. The loop only reaches columns that
                    // exist at this point, and terminal columns made later by MakeGridColsTitle
                    // are not visited.
                    if (gdBase.Cols[iCol].Name.IndexOf("FU_IP_UNLOCK_SET_KEY") >= 0)
                    {
                        gdBase.Cols[iCol].TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.RightCenter;
                    }
                }

                //パネルパーツ情報初期化
                _SelectPanelParamInit();

                //コントロールのテキスト反映
                SSCommon.SetControlText(Controls, this.Name);

                SSCommon.WriteLog("Debug::" + nameof(ListElectricKeySetting) + "::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::END  :");
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion 生成処理

        #region イベント

        /// <summary>
        /// グリッドの作成処理
        /// </summary>
        /// <param name="SqlConn">Sqlコネクション</param>
        private void InitializeGrid(SQLiteConnection SqlConn)
        {
            // Shapes the empty grid to the five-by-five header layout, lets MakeHeader build the
            // header, and sets merging and widths for any columns beyond the frozen block. It then
            // fills rows and hides the info columns. EndUpdate sits in finally so drawing resumes
            // even after a failure. Unlike most methods here, the exception is rethrown after
            // being shown.
            try
            {
                //グリッド更新停止
                this.gdBase.BeginUpdate();

                //セルの結合を許可
                this.gdBase.AllowMergingFixed = C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly;

                //行数設定
                gdBase.Rows.Count = ROW_COUNT;
                gdBase.Rows.Fixed = ROW_FIXED;
                gdBase.Rows.Frozen = ROW_FROZEN;

                //列数設定
                gdBase.Cols.Count = COL_COUNT;
                gdBase.Cols.Fixed = COL_FIXED;
                gdBase.Cols.Frozen = COL_FROZEN;

                //画面部品作成
                this.gdBase.MakeHeader();
                // Starts after the frozen block. Only columns beyond index 5 get merging and a
                // width, taken from the HeaderStyles entry named like the column.
                for (int iCol = (gdBase.Cols.Fixed + gdBase.Cols.Frozen); iCol < gdBase.Cols.Count; iCol++)
                {
                    gdBase.Cols[iCol].AllowMerging = true;
                    string strCol = gdBase.Cols[iCol].Name;
                    gdBase.Cols[iCol].Width = MainDataList.HeaderStyles[strCol].Width;
                }

                //一覧情報表示
                MakeGridRowsData(SqlConn);

                //IXGで取得できる列情報の表示
                MakeIxgGridRowsData(SqlConn);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
            finally
            {
                //グリッド更新再開
                this.gdBase.EndUpdate();
            }
        }

        #endregion

        #region パブリックメソッド

        /// <summary>
        ///  解除キーDB登録処理
        /// </summary>
        /// <param name="SqlConn">SQlコネクション</param>
        /// <param name="strMsg">メッセージ</param>
        /// <returns>処理結果</returns>
        public bool IsSaveUnlock(SQLiteConnection SqlConn, ref string strMsg)
        {
            // Returns false, with strMsg set, when the check fails. Returns true once every edited
            // row has been written. Exceptions are shown and rethrown. Only visible rows whose
            // hidden EDIT_ROW cell parses as true are saved. Each such row is written to every
            // electric-settable terminal in that row's room.
            bool bolResult = false;

            try
            {
                int startRow = gdBase.Rows.Fixed + gdBase.Rows.Frozen;  //開始行
                int startCol = gdBase.Cols.Fixed + gdBase.Cols.Frozen;     //開始行

                //入力エラーチェック
                if (!IsInputErr(startRow, startCol, ref strMsg))
                {
                    return bolResult;
                }

                TerminalDataList terminalData = new TerminalDataList();
                Dictionary<string, string> unlockSetData = null;

                //解除音変更集計用
                List<string> lstChgCate = new List<string>();
                // The change-category list holds the single entry FU. The unlock-sound key names
                // are copied into their own list for the database-write overload.
                lstChgCate.Add("FU");
                List<string> lstKeyNames = new List<string>(SQLConst.ListKey_UNLOCK_SOUND);

                //端末数分の処理実行
                for (int iRow = startRow; iRow < gdBase.Rows.Count; iRow++)
                {
                    if (gdBase.Rows[iRow].Visible && SSCommon.TryParseBoolean(gdBase.GetData(iRow, "EDIT_ROW")))
                    {
                        // The progress text joins, with a slash, the 1-based position of this row
                        // among data rows and the number of data rows, both passed through
                        // ZeroFillFormat with 4. With startRow 5 and 8 grid rows, row 6 gives
                        // positions 2 and 3.
                        string strRowNum = SSCommon.ZeroFillFormat(iRow - startRow + 1, 4) + "/" + SSCommon.ZeroFillFormat(gdBase.Rows.Count - startRow, 4);
                        string strMsgComDataWrite = null;
                        strMsgComDataWrite = MessageCommon.MsgComDataWrite.Replace("[ReplaceString]", strRowNum);

                        //メッセージボックスに表示する
                        Invoke(new SSCommon.CountDialogDelegate(SSCommon.FormChg), new object[] { strMsgComDataWrite });


                        //編集行と同じ棟No・部屋Noの部屋に属する端末を取得
                        foreach (var termx in SqlConn.SelectFetchToNewInstances<M_TERM>().Where(x=>
                        {
                            if (QuaviLin.Commons.Device.CanElectrickSetting(MainDataList.DeviceTypes[x.TERM_KBN.ToString()].KeyName))
                            {
                                return SystemDataList.TouRoomDic
                                      //棟No一致
                                      .Where(y => y.Key.TOU_NO_CD == gdBase.GetData(iRow, "XX_TOU_NO").ToString())
                                      //部屋No一致
                                      .SelectMany(y => y).Where(z => z.ROOM_NO_CD== gdBase.GetData(iRow, "XX_ROOM_NO").ToString() )
                                      .FirstOrDefault().ROOM_ID == x.ROOM_ID;
                            }
                            else
                            {
                                return false;
                            }
                            }).ToArray()
                            
                            )
                        {
                            string termNo = termx.TERM_NO_CD;
                            //現在のDB設定を取得してくる
                            SSCommon.SettingDataInit(ref terminalData);
                            if (MainDataList.SupportData.bConfigFileOutput)
                            { //コンフィグファイルを読み込む
                                SSCommon.IsDBDataAllRead(SqlConn, termNo, ref terminalData);
                            }
                            else
                            { //データベースから読み込む
                                unlockSetData = new Dictionary<string, string>();
                                SSCommon.DBUnlockDataRead(SqlConn, termNo, ref unlockSetData); // 解錠情報
                                terminalData.UnlockSet = unlockSetData;
                            }
                            // Starts at Cols.Frozen, which is 5 here because there are no fixed
                            // columns. Hidden columns advance by one; visible ones advance by
                            // three because of the skip at the end of the body.
                            int startColLocal = gdBase.Cols.Frozen;   //開始列
                            for (int iCol = startColLocal; iCol < gdBase.Cols.Count; iCol++)
                            {
                                if (gdBase.Cols[iCol].Visible)
                                {
                                    // The target terminal is the text after the last underscore of
                                    // the column name, so FU_IP_UNLOCK_SET_TERM_0012 gives 0012. A
                                    // terminal never writes an entry for itself. Only nodes
                                    // already in its UnlockSet are updated, so this loop never
                                    // adds new targets.
                                    string nodeno = gdBase.Cols[iCol].Name.Substring(gdBase.Cols[iCol].Name.LastIndexOf("_") + 1);
                                    if (termNo == nodeno || ! terminalData.UnlockSet.ContainsKey(nodeno)) { continue; }

                                    string strTermUnlockSelect = SSCommon.TryParseString(gdBase.GetData(iRow, iCol));                   //解除設定選択
                                    string strTermUnlockKey1 = SSCommon.TryParseString(gdBase.GetData(iRow, ColUnlockKey1(iCol)));      //解除キー
                                    string strTermUnlockKey2 = SSCommon.TryParseString(gdBase.GetData(iRow, ColUnlockKey2(iCol)));      //解除キー
                                    // An empty or "-" selection leaves the stored entry as it was.
                                    // Selection "1" clears both keys, in the entry and in the
                                    // grid; key 2's grid cell is cleared only for an electric-key
                                    // row terminal whose target can take key 2. For other
                                    // selections, key 2 is dropped when the row's terminal is not
                                    // an electric key, when the target device cannot take key 2,
                                    // or when the cell shows "-".
                                    if (!string.IsNullOrEmpty(strTermUnlockSelect) && !strTermUnlockSelect.Equals("-"))
                                    {
                                        string deviceType = MainDataList.TerminalBaseList[nodeno].TerminalData["BI_DEVICE_TYPE"];
                                        string keyName = MainDataList.DeviceTypes[deviceType].KeyName;
                                        if (strTermUnlockSelect.Equals("1"))
                                        {
                                           strTermUnlockKey1 = string.Empty;
                                            gdBase.SetData(iRow, ColUnlockKey1(iCol), strTermUnlockKey1);
                                            strTermUnlockKey2 = string.Empty;
                                            if (termx.TERM_KBN==(short)QuaviLin.IxgConsts.EDeviceKbn.EtypeElectricKey && QuaviLin.Commons.Device.CanUnlockKey2Setting(keyName))
                                            {
                                                gdBase.SetData(iRow, ColUnlockKey2(iCol), strTermUnlockKey2);
                                            }
                                        }
                                        else if (termx.TERM_KBN != (short)QuaviLin.IxgConsts.EDeviceKbn.EtypeElectricKey || !QuaviLin.Commons.Device.CanUnlockKey2Setting(keyName) || strTermUnlockKey2.Equals("-"))
                                        {
                                            strTermUnlockKey2 = string.Empty;
                                        }
                                        terminalData.UnlockSet.Remove(nodeno);
                                        // The entry is rewritten as selection, key 1 and key 2
                                        // joined by &&&. For example, selection 2, key 1 1234 and
                                        // a dropped key 2 give 2&&&1234&&&. Removing first keeps
                                        // Add from hitting an existing key.
                                        string temp = strTermUnlockSelect + "&&&" + strTermUnlockKey1 + "&&&" + strTermUnlockKey2;
                                        terminalData.UnlockSet.Add(nodeno, temp);

                                    }
                                    // Skips this terminal's two key columns so that the next pass
                                    // lands on the next terminal's selection column.
                                    iCol += 2;

                                }
                            }

                            startRow = gdBase.Rows.Fixed + gdBase.Rows.Frozen;  //開始行
                            startCol = gdBase.Cols.Fixed + gdBase.Cols.Frozen;     //開始行

                            //設定ファイル出力設定の確認
                            if (MainDataList.SupportData.bConfigFileOutput)      //設定ファイル出力
                            {
                                SSCommon.ReadWriteSettingFile(SqlConn, termNo, terminalData, null, lstChgCate, MainDataList.SupportData.bConfigFileOutput);             //設定値の読み込み・書き込み処理
                            }
                            else    //データベースに書き込む
                            {
                                SSCommon.ReadWriteSettingFile(SqlConn, termNo, terminalData, null, lstChgCate, lstKeyNames, MainDataList.SupportData.bConfigFileOutput);      // 設定値の読み込み・書き込み処理
                            }
                        }



                    }


                }

                //未登録項目の背景色更新
                for (int iRow = gdBase.Rows.Fixed; iRow < gdBase.Rows.Count; iRow++)
                {
                    for (int iCol = gdBase.Cols.Frozen; iCol < gdBase.Cols.Count; iCol++)
                    {
                        var crange = gdBase.GetCellRange(iRow, iCol);
                        if (!crange.StyleDisplay.BackColor.Equals(SSConst.m_ColorUnEditable))
                        {
                            crange.StyleNew.BackColor = SSConst.m_ColorEditable;
                        }
                    }
                }

                bolResult = true;
            }

            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

            return bolResult;
        }

        #endregion パブリックメソッド

        #region プライベートメソッド

        /// <summary>
        /// 入力チェック処理
        /// </summary>
        /// <param name="intStartRow">開始行</param>
        /// <param name="intStartCol">開始列</param>
        /// <param name="strMsg">メッセージ</param>
        /// <returns>入力チェック結果</returns>
        private bool IsInputErr(int intStartRow, int intStartCol, ref string strMsg)
        {
            // Checks every data row, hidden ones included, and every visible terminal column from
            // intStartCol, in steps of three. A selection of 2 toward a registered terminal needs
            // a key 1 that passes IsInputItem under the row terminal's rule. An empty selection on
            // a non-greyed cell is an error. Flagged cells turn the error color, and the last key
            // message found wins. If no key message was set, strMsg gets the generic list warning.
            // Returns true only when nothing was flagged.
            bool bolResult = false;
            try
            {
                ErrChkCommon errChk = new ErrChkCommon();
                string strException = string.Empty;
                string strTemp = string.Empty;
                bool bolUpdFlg = false;

                string strNodeNum = string.Empty;
                string strReleaseType = string.Empty;
                string strUnlockKeyName = string.Empty;

                string strNodeNo = string.Empty;

                //端末数分の処理実行
                for (int iRow = intStartRow; iRow < gdBase.Rows.Count; iRow++)
                {
                    strNodeNum = SSCommon.TryParseString(gdBase.GetData(iRow, "BI_NODE_NO"));
                    strReleaseType = SSCommon.ChkReleaseType(MainDataList.TerminalBaseList[strNodeNum]);
                    // The release type of the row's own terminal picks the input rule. NewIX uses
                    // the FU_IP_UNLOCK_SET_KEY style; any other type uses FU_UNLOCK_KEY.
                    strUnlockKeyName = strReleaseType == "NewIX" ? "FU_IP_UNLOCK_SET_KEY" : "FU_UNLOCK_KEY";

                    for (int iCol = intStartCol; iCol < gdBase.Cols.Count; iCol++)
                    {
                        if (gdBase.Cols[iCol].Visible)
                        {
                            strNodeNo = gdBase.Cols[iCol].Name.Substring(gdBase.Cols[iCol].Name.LastIndexOf("_") + 1);

                            strTemp = SSCommon.TryParseString(gdBase.GetData(iRow, iCol));
                            // strException holds key 1, the cell right of the selection; key 2 is
                            // not checked here.
                            strException = SSCommon.TryParseString(gdBase.GetData(iRow, iCol + 1));

                            if (strTemp.Equals("2") && MainDataList.TerminalBaseList.ContainsKey(strNodeNo))
                            {
                                //解除キーチェック
                                if (!errChk.IsInputItem(strUnlockKeyName, strException))
                                {
                                    gdBase.GetCellRange(iRow, iCol + 1).StyleNew.BackColor = SSConst.m_ColorErr;
                                    bolUpdFlg = true;

                                    InputStyleList inputStyle = MainDataList.InputStyle[strUnlockKeyName];
                                    // The warning template's three placeholders get the rule's
                                    // minimum length, its maximum length and the unlock-key
                                    // caption.
                                    strMsg = MessageCommon.MsgComWarKeyLengthOver.Replace("[strReplace1]"
                                           , SSCommon.TryParseString(inputStyle.MinLength)).Replace("[strReplace2]"
                                           , SSCommon.TryParseString(inputStyle.MaxLength)).Replace("[strReplace3]"
                                           , SSConstLanguage.LanguageData.DlgGridUnlockKey);

                                }
                            }
                            else if (string.IsNullOrEmpty(strTemp))
                            {
                                C1.Win.C1FlexGrid.CellRange cRange = gdBase.GetCellRange(iRow, iCol);
                                // Compared by ARGB value: an empty selection on a greyed cell is
                                // accepted, and any other empty selection is an error.
                                if (cRange.StyleDisplay.BackColor.ToArgb() != SSConst.m_ColorUnEditable.ToArgb())
                                {
                                    cRange.StyleNew.BackColor = SSConst.m_ColorErr;
                                    bolUpdFlg = true;
                                }
                            }
                            iCol = iCol + 2;
                        }
                    }
                }

                if (!bolUpdFlg)
                {
                    bolResult = true;
                }
                else if (string.IsNullOrEmpty(strMsg))
                {
                    strMsg = MessageCommon.MsgWarListUpdate;
                }
            }

            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

            return bolResult;
        }

        #region 更新・初期化処理

        /// <summary>
        /// 列情報の作成処理
        /// </summary>
        /// <param name="termNoRange">表示対象の端末No</param>
        private void MakeGridColsTitle(string termNoRange)
        {
            try
            {
                // scol maps every unlock option, keyed by its integer code, and is used for
                // terminals present in TerminalBaseList. scol2 holds only option 1, so columns for
                // other terminals offer just that choice. int.Parse throws on a non-numeric option
                // key; the catch shows the error and leaves the columns partly built.
                SortedList scol = new SortedList();
                SortedList scol2 = new SortedList();
                //解除音選択用のリスト作成
                foreach (string strKey in ComboBoxItems.UnlockSet.Keys)
                {
                    scol.Add(int.Parse(strKey), ComboBoxItems.UnlockSet[strKey]);
                }
                scol2.Add(SSCommon.TryParseInt32("1"), ComboBoxItems.UnlockSet["1"]);

                //端末情報部分
                foreach (var x in _selectPanelTermDic[termNoRange])
                {
                    string termNo = x.TERM_NO_CD;
                    string strTermHeader = string.Empty;
                    // The header text is room number, terminal number, terminal name and
                    // device-type name separated by " / ". The same text is used for all three
                    // columns of the terminal, and the terminal must be a key of _termTouRoomDic.
                    strTermHeader += _termTouRoomDic[x.TERM_NO_CD].ROOM_NO_CD + " / "; //部屋No
                    strTermHeader += termNo + " / "; //端末No
                    strTermHeader += x.TERM_NM + " / ";  //端末名
                    strTermHeader += (MainDataList.DeviceTypes[x.TERM_KBN.ToString()].TypeName);   //端末種別

                    //解除音設定部分
                    this.gdBase.MakeListHeaderCode4("FU_IP_UNLOCK_SET_TERM", strTermHeader);
                    // The grid's last column, left by the header call, gets the terminal number as
                    // a name suffix. Every other method reads the terminal back from that suffix.
                    // The save and recolor code rely on selection, key 1 and key 2 staying
                    // adjacent in this order.
                    gdBase.Cols[gdBase.Cols.Count - 1].Name = "FU_IP_UNLOCK_SET_TERM_" + termNo;
                    // An integer data type together with a DataMap makes the cell a choice among
                    // option codes, shown as their texts.
                    gdBase.Cols[gdBase.Cols.Count - 1].DataType = typeof(int);
                    if (MainDataList.TerminalBaseList.ContainsKey(termNo))
                    {
                        gdBase.Cols[gdBase.Cols.Count - 1].DataMap = scol;
                    }
                    else
                    {
                        gdBase.Cols[gdBase.Cols.Count - 1].DataMap = scol2;
                    }

                    //解除キー
                    this.gdBase.MakeListHeaderCode4("FU_IP_UNLOCK_SET_KEY", strTermHeader);
                    gdBase.Cols[gdBase.Cols.Count - 1].Name = "FU_IP_UNLOCK_SET_KEY_" + termNo;

                    //解除キー2
                    this.gdBase.MakeListHeaderCode4("FU_IP_UNLOCK_SET_KEY2", strTermHeader);
                    gdBase.Cols[gdBase.Cols.Count - 1].Name = "FU_IP_UNLOCK_SET_KEY2_" + termNo;

                }
                //編集フラグ付与用
                gdBase.Cols.Add();
                gdBase.Cols[gdBase.Cols.Count - 1].Name = "EDIT_ROW";
                gdBase.Cols[gdBase.Cols.Count - 1].Visible = false;

            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 行情報の作成処理
        /// </summary>
        /// <param name="SqlConn">SQlコネクション</param>
        private void MakeGridRowsData(SQLiteConnection SqlConn)
        {
            try
            {
                // Appends one row per room that has electric-settable terminals, starting at the
                // current row count (5 after a reset). The first terminal listed for a room is its
                // base. The base's header data fills the row. Its unlock data, merged with that of
                // the room's other terminals, fills the terminal columns.
                int row = gdBase.Rows.Count;
                int startCol = gdBase.Cols.Fixed + gdBase.Cols.Frozen;
                TerminalBaseDataList terminalBaseData = null;

                bool placed = false;

                string baseTermNo = string.Empty;
                C1.Win.C1FlexGrid.CellRange crange;
                string unlockSelect = string.Empty;
                string unlockKey = string.Empty;
                string unlockKey2 = string.Empty;
                C1.Win.C1FlexGrid.CellRange crange2;
                string hitTermNo = string.Empty;
                var plainTerms = SystemDataList.TouRoomInfoGet(SqlConn).Where(x => {
                    return QuaviLin.Commons.Device.CanElectrickSetting(MainDataList.DeviceTypes[x.Term.TERM_KBN.ToString()].KeyName);
                     }).Select(x => x.Term).ToArray();
                // Groups terminals by ROOM_ID. The first terminal seen for a room stays first in
                // its list and becomes that room's base.
                Dictionary<long, List<M_TERM>> termRegisteredRooms = new Dictionary<long, List<M_TERM>>();
                //部屋IDごとのリストをKeyValue形式で列挙する
                foreach (var x in plainTerms)
                {
                    if (termRegisteredRooms.ContainsKey(x.ROOM_ID))
                    {
                        termRegisteredRooms[x.ROOM_ID].Add(x);
                    }
                    else
                    {
                        termRegisteredRooms.Add(x.ROOM_ID, new List<M_TERM>() { x });
                    }
                }

                foreach (var room in termRegisteredRooms) {
                    gdBase.Rows.Add();
                    var defaultHitTerm = room.Value.First();
                    baseTermNo = defaultHitTerm.TERM_NO_CD;
                    string baseTermKbn = QuaviLin.Commons.Device.EnumToTypeName((QuaviLin.IxgConsts.EDeviceKbn?)defaultHitTerm.TERM_KBN);
                    Dictionary<string, string> unlockData = new Dictionary<string, string>();
                    SSCommon.DBUnlockDataRead(SqlConn, baseTermNo, ref unlockData); // 解錠情報
                    if (room.Value.Count > 1)
                    {

                        var plainWithoutHitTargetHit = room.Value.Where(x => x.TERM_NO_CD != baseTermNo).ToList();
                        //追加端末の解除音情報取得
                        foreach (var plainHitTerm in plainWithoutHitTargetHit)
                        {

                            Dictionary<string, string> temp = new Dictionary<string, string>();
                            SSCommon.DBUnlockDataRead(SqlConn, plainHitTerm.TERM_NO_CD, ref temp);

                            //重複するキーはメインで取得できたものを優先させる
                            foreach (var kvp in temp) {
                                // Keeps the first value found for each target node. Base-terminal
                                // data comes first, then the other terminals in list order.
                                if (!unlockData.ContainsKey(kvp.Key))
                                {
                                    unlockData.Add(kvp.Key, kvp.Value);
                                }

                            }
                        }

                    }


                    terminalBaseData = MainDataList.TerminalBaseList[baseTermNo];
                    //ヘッダ要素取得
                    gdBase.MakeHeaderData(SqlConn, row, terminalBaseData, SSCommon.TryParseInt32(terminalBaseData.TerminalData["CONS_NUMBER"]));

                    //解除音選択部分の作成
                    for (int iCol = startCol; iCol < gdBase.Cols.Count; iCol++)
                    {
                        if (gdBase.Cols[iCol].Visible)
                        {
                            string tempstr = gdBase.Cols[iCol].Name;
                            hitTermNo = tempstr.Substring(tempstr.LastIndexOf("_") + 1);


                            // When a room has a single terminal, that terminal's own three cells
                            // are greyed and both keys show "-". In rooms with several terminals,
                            // the base's own column is not greyed by this step.
                            if (room.Value.Count == 1 && baseTermNo == hitTermNo)
                            {
                                crange = gdBase.GetCellRange(row, iCol);
                                crange.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                crange = gdBase.GetCellRange(row, ColUnlockKey1(iCol));
                                crange.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                gdBase.SetData(row, ColUnlockKey1(iCol), "-");
                                crange = gdBase.GetCellRange(row, ColUnlockKey2(iCol));
                                crange.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                gdBase.SetData(row, ColUnlockKey2(iCol), "-");
                            }

                            // When the base terminal's kind has no unlock function, every
                            // selection cell in its row is greyed.
                            if (QuaviLin.Commons.Device.IsNotUnlockFunction(baseTermKbn))
                            {
                                crange = gdBase.GetCellRange(row, iCol);
                                crange.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            }

                            //解除音情報の取得
                            if (MainDataList.TerminalBaseList.ContainsKey(hitTermNo))
                            {
                                if (unlockData.ContainsKey(hitTermNo))
                                {
                                    //解除音情報の再表示対応を解除音選択、解除キー、スイッチ設定、解除キー
                                    List<string> arySubSpelit = SSCommon.SubStringData(unlockData[hitTermNo]);
                                    // GetArrayItem reads positions 0, 1 and 2 of the split stored
                                    // value, which are selection, key 1 and key 2.
                                    unlockSelect = SSCommon.GetArrayItem(arySubSpelit, 0, false);
                                    unlockKey = SSCommon.GetArrayItem(arySubSpelit, 1, false);
                                    unlockKey2 = SSCommon.GetArrayItem(arySubSpelit, 2, false);
                                    gdBase.SetData(row, iCol, unlockSelect);
                                    gdBase.SetData(row, ColUnlockKey1(iCol), unlockKey);
                                    gdBase.SetData(row, ColUnlockKey2(iCol), unlockKey2);

                                    //基準端末がIX-SOFTの場合は解除音選択を入力不可
                                    if (baseTermKbn == "IX-SOFT")
                                    {
                                        // Looks the selection column up by name. For this
                                        // hitTermNo it is the same column as iCol.
                                        int targetTermIx = gdBase.Cols["FU_IP_UNLOCK_SET_TERM_" + hitTermNo].Index;
                                        crange = gdBase.GetCellRange(row, targetTermIx);
                                        crange.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                    }


                                    //端末解除音選択余部分
                                    if (unlockSelect.Equals("1"))
                                    {
                                        crange = gdBase.GetCellRange(row, ColUnlockKey1(iCol));
                                        crange.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                        crange = gdBase.GetCellRange(row, ColUnlockKey2(iCol));
                                        crange.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                    }

                                    var hitTermType = MainDataList.TerminalBaseList[hitTermNo].TerminalData["BI_DEVICE_TYPE"];
                                    //解除キー2非対応の端末、または部屋に電気錠以外の端末がある場合は解除キー2を入力不可
                                    if (!QuaviLin.Commons.Device.CanUnlockKey2Setting(MainDataList.DeviceTypes[hitTermType].KeyName) || room.Value.Any(x => !(x.TERM_KBN == (short)QuaviLin.IxgConsts.EDeviceKbn.EtypeElectricKey)))
                                    {
                                        crange2 = gdBase.GetCellRange(row, ColUnlockKey2(iCol));
                                        crange2.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                        gdBase.SetData(row, ColUnlockKey2(iCol), "-");
                                    }

                                    string termId = string.Empty;
                                    string deviceType = string.Empty;

                                    if (MainDataList.TerminalBaseList.ContainsKey(hitTermNo))
                                    {
                                        termId = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[hitTermNo], "BI_DEVICE_TYPE");
                                        deviceType = MainDataList.DeviceTypes[termId].KeyName;


                                    }
                                    //IX-SOFTの場合は解除キーを入力不可
                                    if (deviceType == "IX-SOFT")
                                    {
                                        crange = gdBase.GetCellRange(row, iCol + 1);
                                        crange.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                    }

                                }
                                else
                                {
                                    //端末一覧に登録はあるが、対象端末の解除音情報が無かった場合

                                    crange = gdBase.GetCellRange(row, iCol);
                                    crange.StyleNew.BackColor = SSConst.m_ColorUnEditable;

                                    crange = gdBase.GetCellRange(row, ColUnlockKey1(iCol));
                                    crange.StyleNew.BackColor = SSConst.m_ColorUnEditable;

                                    crange = gdBase.GetCellRange(row, ColUnlockKey2(iCol));
                                    crange.StyleNew.BackColor = SSConst.m_ColorUnEditable;


                                }
                            }
                            iCol = iCol + 2;
                        }
                    }

                    // Row height is fixed at 27. placed records whether any added row is visible.
                    this.gdBase.Rows[row].Height = 27;
                    if (gdBase.Rows[row].Visible)
                    {
                        placed = true;
                    }
                    row++;
                }

                //設置端末が表示されていない場合
                if (!placed && !SSCommon.g_Opening)
                {
                    SSCommon.MessageComplete(MessageCommon.MsgComWarTerminalNotFound);
                }

            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Hides the five per-terminal info columns that MakeGridRowsData filled. The shared
        /// extension then sets up the building, room number and room name columns.
        /// </summary>
        private void MakeIxgGridRowsData(SQLiteConnection SqlConn)
        {

            //人数
            gdBase.Cols["CONS_NUMBER"].Visible = false;
            //端末コード
            gdBase.Cols["BI_NODE_NO"].Visible = false;
            //端末名
            gdBase.Cols["BI_DEVICE_NAME"].Visible = false;
            //端末場所
            gdBase.Cols["BI_LOCATION"].Visible = false;
            //端末種別
            gdBase.Cols["BI_DEVICE_TYPE"].Visible = false;

            //棟No・名・部屋No・名
            IxC1FlexGridExtensions.IxgTouRoomRoomNmSingleColumnsInit(gdBase, SqlConn);
        }

        /// <summary>
        /// 行情報の再作成処理
        /// </summary>
        /// <param name="SqlConn">Sqlコネクション</param>
        private void RefreshTerminalRowsDisp(SQLiteConnection SqlConn)
        {
            try
            {
                this.gdBase.BeginUpdate();

                //変更行は削除
                gdBase.Rows.Count = ROW_COUNT;

                MakeGridRowsData(SqlConn);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                this.gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// 列情報の再作成処理
        /// </summary>
        /// <param name="SqlConn">Sqlコネクション</param>
        /// <param name="termNoRange">端末No</param>
        private void RefreshTerminalColsDisp(SQLiteConnection SqlConn, string termNoRange)
        {
            try
            {
                this.gdBase.BeginUpdate();

                //変更列は削除
                gdBase.Cols.Count = gdBase.Cols.Frozen;


                MakeGridColsTitle(termNoRange);

                RefreshTerminalRowsDisp(SqlConn);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                this.gdBase.EndUpdate();
            }
        }

        #endregion 更新・初期化処理

        #region ダイアログ系イベント処理

        /// <summary>
        /// 編集時のメニュー表示前処理
        /// </summary>
        /// <param name="sender">画面部品</param>
        /// <param name="e">イベント引数</param>
        public void gdBase_SetupEditor(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            try
            {
                // Only text editors get this menu. Both items call FinishEditing first, so the
                // copy or paste works on the committed cell values.
                if (gdBase.Editor is TextBox)
                {
                    ContextMenuStrip menustrip = new ContextMenuStrip();
                    menustrip.Items.Add(SSConstLanguage.LanguageData.ContextCopy, SSCommon.g_ImgCopy);
                    menustrip.Items.Add(SSConstLanguage.LanguageData.ContextPaste, SSCommon.g_ImgPaste);
                    menustrip.Items[0].Click += (c, d) =>
                    {
                        gdBase.FinishEditing();
                        gdBase.CellRangeCopy();
                    };
                    menustrip.Items[1].Click += (c, d) =>
                    {
                        gdBase.FinishEditing();
                        gdBase.CellRangePaste();
                        // The paste range runs from Row/Col to RowSel/ColSel as given. AfterEdit
                        // is replayed for each non-boolean cell so that key colors follow the
                        // pasted selections.
                        int startRow = gdBase.Row;
                        int startCol = gdBase.Col;
                        int endRow = gdBase.RowSel;
                        int endCol = gdBase.ColSel;

                        for (int iCol = startCol; iCol <= endCol; iCol++)
                        {
                            for (int iRow = startRow; iRow <= endRow; iRow++)
                            {
                                if (gdBase.Cols[iCol].DataType == null || !gdBase.Cols[iCol].DataType.Equals(typeof(bool)))
                                {
                                    gdBase_AfterEdit(sender, new C1.Win.C1FlexGrid.RowColEventArgs(iRow, iCol));
                                }
                            }
                        }
                    };
                    gdBase.Editor.ContextMenuStrip = menustrip;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// キー操作
        /// </summary>
        /// <param name="sender">画面部品</param>
        /// <param name="e">イベント引数</param>
        private void gdBase_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The selection bounds are ordered, so a selection dragged up or left still gives
                // start not greater than end.
                int startRow = gdBase.Row < gdBase.RowSel ? gdBase.Row : gdBase.RowSel;
                int startCol = gdBase.Col < gdBase.ColSel ? gdBase.Col : gdBase.ColSel;
                int endRow = gdBase.Row > gdBase.RowSel ? gdBase.Row : gdBase.RowSel;
                int endCol = gdBase.Col > gdBase.ColSel ? gdBase.Col : gdBase.ColSel;

                // Delete and Ctrl+X clear non-greyed cells through CellEditable. Info columns are
                // skipped. Reaching any unlock-selection column marks the key handled and ends the
                // whole loop: columns to its left are already cleared, and those to its right stay
                // as they were.
                if (e.KeyCode == Keys.Delete || e.KeyData == (Keys.X | Keys.Control))
                {
                    for (int iCol = startCol; iCol <= endCol; iCol++)
                    {
                        string strCol = gdBase.Cols[iCol].Name;

                        switch (strCol)
                        {
                            case "CONS_NUMBER":
                            case "XX_TOU_NO":
                            case "XX_ROOM_NO":
                            case "XX_ROOM_NM":
                            case "BI_NODE_NO":
                            case "BI_DEVICE_NAME":
                            case "BI_LOCATION":
                            case "BI_DEVICE_TYPE":
                                e.Handled = false;
                                continue;
                        }

                        if (gdBase.Cols[iCol].Name.Contains("FU_IP_UNLOCK_SET_TERM"))
                        {
                            e.Handled = true;
                            break;
                        }

                        for (int iRow = startRow; iRow <= endRow; iRow++)
                        {
                            if (gdBase.GetCellRange(iRow, iCol).StyleDisplay.BackColor != SSConst.m_ColorUnEditable)
                            {
                                gdBase.CellEditable(iRow, iCol, string.Empty);
                            }
                        }
                    }
                }
                else if (e.KeyData == (Keys.V | Keys.Control) || e.KeyData == (Keys.Insert | Keys.Shift))      //CTRL + V
                {
                    e.Handled = true;
                    gdBase.CellRangePaste();

                    int startRow_Paste = gdBase.Row < gdBase.RowSel ? gdBase.Row : gdBase.RowSel;
                    int startCol_Paste = gdBase.Col < gdBase.ColSel ? gdBase.Col : gdBase.ColSel;
                    int endRow_Paste = gdBase.Row > gdBase.RowSel ? gdBase.Row : gdBase.RowSel;
                    int endCol_Paste = gdBase.Col > gdBase.ColSel ? gdBase.Col : gdBase.ColSel;

                    for (int iCol = startCol_Paste; iCol <= endCol_Paste; iCol++)
                    {
                        for (int iRow = startRow_Paste; iRow <= endRow_Paste; iRow++)
                        {
                            gdBase_AfterEdit(sender, new C1.Win.C1FlexGrid.RowColEventArgs(iRow, iCol));
                        }
                    }
                }
                else if (e.KeyData == (Keys.C | Keys.Control))      //CTRL + C
                {
                    // Ctrl+C copies the selected range and marks the key handled.
                    e.Handled = true;
                    gdBase.CellRangeCopy();
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Backspace and Delete are left to the editor. Alt+Enter is swallowed in a single-line
        /// text editor. A paste while editing ends the edit, pastes the range and replays AfterEdit
        /// on non-boolean cells.
        /// </summary>
        public void gdBase_KeyDownEdit(object sender, C1.Win.C1FlexGrid.KeyEditEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
                {
                    return;
                }

                Keys keyCode = e.KeyData & Keys.KeyCode;
                Keys modifiers = ModifierKeys & Keys.Alt;

                if ((gdBase.Editor as TextBox)?.Multiline == false && keyCode == Keys.Return && modifiers == Keys.Alt)
                {
                    e.Handled = true;
                    return;
                }
                if (e.KeyData == (Keys.V | Keys.Control) || e.KeyData == (Keys.Insert | Keys.Shift))      //CTRL + V
                {
                    e.Handled = true;
                    gdBase.FinishEditing();
                    gdBase.CellRangePaste();

                    int startRow_Paste = gdBase.Row < gdBase.RowSel ? gdBase.Row : gdBase.RowSel;
                    int startCol_Paste = gdBase.Col < gdBase.ColSel ? gdBase.Col : gdBase.ColSel;
                    int endRow_Paste = gdBase.Row > gdBase.RowSel ? gdBase.Row : gdBase.RowSel;
                    int endCol_Paste = gdBase.Col > gdBase.ColSel ? gdBase.Col : gdBase.ColSel;

                    for (int iCol = startCol_Paste; iCol <= endCol_Paste; iCol++)
                    {
                        for (int iRow = startRow_Paste; iRow <= endRow_Paste; iRow++)
                        {
                            if (gdBase.Cols[iCol].DataType == null || !gdBase.Cols[iCol].DataType.Equals(typeof(bool)))
                            {
                                gdBase_AfterEdit(gdBase, new C1.Win.C1FlexGrid.RowColEventArgs(iRow, iCol));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// グリッド編集後イベント
        /// </summary>
        /// <param name="sender">画面部品</param>
        /// <param name="e">イベント引数</param>
        private void gdBase_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            try
            {
                // Only unlock-selection columns in the terminal area react. A selection of 2
                // toward a registered, non-IX-SOFT target compares the key cells with the stored
                // value: equal cells get the editable color, changed cells the editing color. Any
                // other selection greys both key cells. Every paste path also replays this method
                // for each pasted cell.
                int intRow = e.Row;
                int intCol = e.Col;
                string strCol;

                if (intCol >= COL_FIXED + COL_FROZEN)
                {
                    strCol = gdBase.Cols[intCol].Name;

                    if (strCol.IndexOf("FU_IP_UNLOCK_SET_TERM") >= 0)
                    {
                        string strNodeNo1 = gdBase.Cols[intCol].Name.Substring(gdBase.Cols[intCol].Name.LastIndexOf("_") + 1);
                        string strTermUnlockSelect = SSCommon.TryParseString(gdBase.GetData(intRow, intCol));                   //解除設定選択
                        C1.Win.C1FlexGrid.CellRange crange1 = gdBase.GetCellRange(intRow, intCol + 1);
                        C1.Win.C1FlexGrid.CellRange crange2 = gdBase.GetCellRange(intRow, intCol + 2);

                        if (strTermUnlockSelect.Equals("2") && MainDataList.TerminalBaseList.ContainsKey(strNodeNo1))
                        {
                            // strNodeNo is the row's base terminal and strNodeNo2 is the column's
                            // target. strNodeNo2 equals strNodeNo1 because both come from the same
                            // column name.
                            string strNodeNo = SSCommon.TryParseString(gdBase.GetData(intRow, "BI_NODE_NO"));
                            string strCol2 = gdBase.Cols[intCol].Name;
                            string strNodeNo2 = strCol2.Substring(strCol2.LastIndexOf("_") + 1);

                            string deviceType = string.Empty, keyName = string.Empty;
                            if (MainDataList.TerminalBaseList.ContainsKey(strNodeNo2))
                            {
                                deviceType = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[strNodeNo2], "BI_DEVICE_TYPE");
                                keyName = MainDataList.DeviceTypes[deviceType].KeyName;
                            }
                            if ((keyName != "IX-SOFT"))
                            {
                                // Opens its own read connection and closes it before the color
                                // comparisons.
                                SQLiteConnection tempSqlConn = SQLCommon.ROpenDataBese();

                                string strTable = SSCommon.DBGetTable(tempSqlConn, strNodeNo);
                                string strMTable = SSCommon.DBGetTable(tempSqlConn, strNodeNo2);


                                // Searches the base terminal's table for the first unlock-sound
                                // entry whose value starts with the target's table name followed
                                // by &&&. The key names are joined into the IN list, and the
                                // prefix is bound as @value. ExecuteScalar gives null when no row
                                // matches.
                                string sql = "SELECT VALUE" +
                                       " FROM " + strTable +
                                       " WHERE KEYNAME In ('" + string.Join("','", SQLConst.ListKey_UNLOCK_SOUND) + "')" + " AND" +
                                       " VALUE LIKE @value";
                                string strValue;
                                using (SQLiteCommand command = new SQLiteCommand(sql, tempSqlConn))
                                {
                                    command.Parameters.AddWithValue("@value", strMTable + "&&&%");
                                    strValue = SSCommon.TryParseString(command.ExecuteScalar());
                                }
                                SQLCommon.CloseDataBese(ref tempSqlConn);

                                // Position 2 of the split stored value is compared with key 1 and
                                // position 3 with key 2.
                                string strMsg = SSCommon.GetArrayItem(SSCommon.SubStringData(strValue), 2, true);
                                string strWriteSelect = SSCommon.TryParseString(gdBase.GetData(intRow, intCol + 1));

                                if (strMsg == strWriteSelect)
                                {
                                    crange1.StyleNew.BackColor = SSConst.m_ColorEditable;
                                }
                                else
                                {
                                    crange1.StyleNew.BackColor = SSConst.m_ColorEditing;
                                }

                                // Finds the terminals of this row's room by matching grid columns
                                // 0 and 1 against building and room numbers.
                                M_TERM[] temp_TermNo = _termTouRoomDic.Values
                                        .Where(x =>
                                        {
                                            return x.TOU_NO_CD == SSCommon.TryParseString(gdBase.GetData(intRow, 0)) && x.ROOM_NO_CD == SSCommon.TryParseString(gdBase.GetData(intRow, 1));
                                        })
                                        .Select(x => x.Term)
                                        .ToArray();

                                //解除キー2対応の端末で、部屋に電気錠がある場合は解除キー2の変更を確認する
                                var termString = MainDataList.TerminalBaseList[strNodeNo2].TerminalData["BI_DEVICE_TYPE"];
                                // Key 2 is compared only when the target can take key 2 and at
                                // least one terminal in the room is an electric key.
                                if (QuaviLin.Commons.Device.CanUnlockKey2Setting(MainDataList.DeviceTypes[termString].KeyName))
                                {
                                    if (temp_TermNo
                                        .Any(x => x.TERM_KBN == (short)QuaviLin.IxgConsts.EDeviceKbn.EtypeElectricKey))
                                    {
                                        var aryMsg = SSCommon.GetArrayItem(SSCommon.SubStringData(strValue), 3, true);
                                        var strKey = SSCommon.TryParseString(gdBase.GetData(intRow, intCol + 2));

                                        if (aryMsg == strKey)
                                        {
                                            crange2.StyleNew.BackColor = SSConst.m_ColorEditable;
                                        }
                                        else
                                        {
                                            crange2.StyleNew.BackColor = SSConst.m_ColorEditing;
                                        }
                                    }
                                }


                            }
                        }
                        else
                        {
                            // Without selection 2 toward a registered terminal, neither key
                            // applies, so both cells are greyed.
                            crange1.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            crange2.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        }
                    }

                    
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// IXGデータ確定前チェック処理
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント情報</param>
        private void gdBase_ValidateEdit(object sender, C1.Win.C1FlexGrid.ValidateEditEventArgs e)
        {
            try
            {
                int col = e.Col;

                // For terminal-area columns, hands the editor's text to the grid's CellEditable
                // before the value is committed.
                if (col >= COL_FIXED + COL_FROZEN)
                {
                    gdBase.CellEditable(e.Row, e.Col, gdBase.Editor.Text);
                }

            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void gdBase_SelChange(object sender, EventArgs e)
        {
            try
            {
                // Only data rows with a node number update the shared g_TerminalNumber. Otherwise
                // the previous value stays, and the parent's label is refreshed with it;
                // ParentForm must be a Parent.
                if (gdBase.Row >= gdBase.Rows.Fixed + gdBase.Rows.Frozen && !string.IsNullOrEmpty(SSCommon.TryParseString(gdBase.GetData(gdBase.Row, "BI_NODE_NO"))))
                {
                    SSCommon.g_TerminalNumber = SSCommon.TryParseString(gdBase.GetData(gdBase.Row, "BI_NODE_NO"));
                }

                ((Parent)ParentForm).SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #endregion ダイアログ系イベント処理

        #endregion プライベートメソッド


        /// <summary>
        /// パネルパーツで使う定数定義
        /// </summary>
        private enum _ETouTermPartsComboBoxIndex : int
        {
            /// <summary>
            /// Indexes of the panel's two combo boxes. They are passed to ComboBoxDataSourceSet and
            /// ComboBoxValueGet and compared with the index the change event reports.
            /// </summary>
            TouNo = 0,
            TermNo = 1,
        }

        /// <summary>
        /// パネルパーツで使う定数定義
        /// </summary>
        private enum _ETouTermPartsButtonIndex : int
        {
            /// <summary>
            /// Indexes of the two panel buttons as ButtonClick reports them: 0 shows the grid, 1
            /// opens the batch dialog.
            /// </summary>
            Display = 0,
            ElectricKeyAllSetting = 1,
        }
        /// <summary>
        /// パネルパーツの情報初期化
        /// </summary>
        private void _SelectPanelParamInit()
        {
            //パネルパーツの作成
            IxgSelectPanelPartsTwoComboBoxWithTwoActionButton newUParts = new IxgSelectPanelPartsTwoComboBoxWithTwoActionButton();
            // Label slots 0 to 4 take the group caption, the two combo captions and the two button
            // captions, in that order.
            newUParts.LabelSet(0, SSConstLanguage.LanguageData.Get(PANEL_GRP_UNLOCK_TERM_DISPLAY));
            newUParts.LabelSet(1, SSConstLanguage.LanguageData.Get(PANEL_LBL_TOU_NO_NAME));
            newUParts.LabelSet(2, SSConstLanguage.LanguageData.Get(PANEL_LBL_TERM_NO));
            newUParts.LabelSet(3, SSConstLanguage.LanguageData.Get(PANEL_BTN_DISPLAY));
            newUParts.LabelSet(4, SSConstLanguage.LanguageData.Get(PANEL_BTN_ELECTRIC_KEY_ALL_SETTING));

            //棟Noコンボボックスの初期化
            newUParts.ComboBoxDataSourceSet((int)_ETouTermPartsComboBoxIndex.TouNo,
                    SystemDataList.TouList
                    .ToDictionary(x => x.TOU_ID.ToString(),
                                  x => x.FullText()
                    ));
            //端末Noコンボボックスの初期化。
            newUParts.ComboBoxDataSourceSet((int)_ETouTermPartsComboBoxIndex.TermNo, new Dictionary<string, string>());


            newUParts.ComboBoxSelectedValueChanging += _TouTermFilter_OnComboBoxSelectedValueChanging;
            newUParts.ButtonClick += _TouTermFilter_OnButtonClick;


            //リストを戻り値用リストに追加する。
            NewIxSelectPanelPartsList = new List<IxgSelectPanelPartsBase>()
            {
                newUParts
            };
        }

        /// <summary>
        /// Only a change in the building combo does work here. cancel is never set, so the change
        /// always goes through.
        /// </summary>
        private void _TouTermFilter_OnComboBoxSelectedValueChanging(object sender, int index, ref bool cancel, string oldValue, string newValue)
        {
            IxgSelectPanelPartsTwoComboBoxWithTwoActionButton newParts = (IxgSelectPanelPartsTwoComboBoxWithTwoActionButton)sender;

            //棟のコンボボックスの選択が変更されたとき
            if (index == (int)_ETouTermPartsComboBoxIndex.TouNo)
            {
                // Rebuilds the range list. Electric-key unlock targets in the building, sorted by
                // terminal number as text, are cut into chunks of
                // iCols_interval_Electrickey_Setting, each keyed "min - max". With a size of 3 and
                // terminals 0001 to 0007, the keys are 0001 - 0003, 0004 - 0006 and 0007 - 0007.
                // If the count never equals the size, for example 0, all terminals land in one
                // final chunk.
                _selectPanelTermDic.Clear();

                List<M_TERM> terminalNoList = new List<M_TERM>();

                foreach (var terminal in _termTouRoomDic.Values
                                      //棟一致
                                      .Where(x => x.Tou?.TOU_ID.ToString() == newValue)
                                      .Select(x => x.Term)
                                      .Where(x => QuaviLin.Commons.Device.CanElectricKeyUnlockTarget((QuaviLin.IxgConsts.EDeviceKbn)x.TERM_KBN))
                                      .OrderBy(x => x.TERM_NO_CD))
                {
                    terminalNoList.Add(terminal);
                    if (terminalNoList.Count == SSCommon.TryParseInt32(MainDataList.SupportData.iCols_interval_Electrickey_Setting))
                    {
                        // Each chunk stores the result of Clone() for each terminal. Terminal
                        // numbers are unique keys of _termTouRoomDic, so range keys do not repeat.
                        _selectPanelTermDic.Add(terminalNoList.Min(x => x.TERM_NO_CD) + " - " + terminalNoList.Max(x => x.TERM_NO_CD), terminalNoList.Select(x => x.Clone()).ToList());
                        terminalNoList.Clear();
                    }
                }
                if (terminalNoList.Count != 0)
                {
                    _selectPanelTermDic.Add(terminalNoList.Min(x => x.TERM_NO_CD) + " - " + terminalNoList.Max(x => x.TERM_NO_CD), terminalNoList.Select(x => x.Clone()).ToList());
                }

                // Each range key is both the value and the display text of the terminal combo.
                newParts.ComboBoxDataSourceSet((int)_ETouTermPartsComboBoxIndex.TermNo, _selectPanelTermDic.ToDictionary(x => x.Key, x => x.Key));
                newParts.ReArrange();
            }
        }

        /// <summary>
        /// パネルのボタンがクリックされたとき
        /// </summary>
        /// <param name="sender">パネルパーツ</param>
        /// <param name="index">ボタン番号</param>
        private void _TouTermFilter_OnButtonClick(object sender, int index)
        {
            SQLiteConnection SqlConn = null;
            IxgSelectPanelPartsTwoComboBoxWithTwoActionButton newParts = (IxgSelectPanelPartsTwoComboBoxWithTwoActionButton)sender;
            // Both combo values are read before a read connection is opened. The connection is
            // closed in finally, whichever button ran. Errors are logged and shown, not passed on.
            string touId = newParts.ComboBoxValueGet((int)_ETouTermPartsComboBoxIndex.TouNo);
            string termNoRange = newParts.ComboBoxValueGet((int)_ETouTermPartsComboBoxIndex.TermNo);

            try
            {
                SqlConn = SQLCommon.ROpenDataBese();

                switch (index)
                {
                    // 表示
                    case (int)_ETouTermPartsButtonIndex.Display:
                        _DisplayGridLoad(SqlConn, touId, termNoRange);
                        break;

                    // 解錠キー一括設定
                    case (int)_ETouTermPartsButtonIndex.ElectricKeyAllSetting:
                        _ElectricKeyAllSettingDialogShow(SqlConn, touId, termNoRange);
                        break;
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        /// <summary>
        /// 表示ボタンクリック処理
        /// </summary>
        /// <param name="SqlConn"></param>
        /// <param name="touId"></param>
        /// <param name="termNoRange"></param>
        private void _DisplayGridLoad(SQLiteConnection SqlConn, string touId, string termNoRange)
        {
            // 棟番チェック
            if (string.IsNullOrEmpty(touId))
            {
                // A missing building or range shows a warning and stops before any change check.
                SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get(MSG_WAR_TOU_NO_NOT_SELECT));
                return;
            }

            // 端末番号チェック
            if (string.IsNullOrEmpty(termNoRange))
            {
                SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get(MSG_WAR_TERM_NO_NOT_SELECT));
                return;
            }

            // 変更検知処理
            Parent parent = (Parent)ParentForm;
            // When PrepareChgDsp returns false, nothing is redrawn. Otherwise the rebuild runs
            // between CreateDispChangeMessage and EndDispChangeMessage.
            if (!parent.PrepareChgDsp(SqlConn))
            {
                return;
            }
            parent.CreateDispChangeMessage();

            // 端末一覧の表示
            _GridDataSetup(SqlConn, termNoRange);

            parent.EndDispChangeMessage();
        }


        /// <summary>
        /// 解錠音一括設定ダイアログ
        /// </summary>
        /// <param name="SqlConn"></param>
        /// <param name="touId"></param>
        /// <param name="termNoRange"></param>
        private void _ElectricKeyAllSettingDialogShow(SQLiteConnection SqlConn, string touId, string termNoRange)
        {
            using (ElectricKeyBatchSettingDialog dialog = new ElectricKeyBatchSettingDialog())
            {
                // Only an OK result clears the global edit flag and reloads; a cancelled dialog
                // leaves the grid as it was.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // 編集フラグをクリア
                    SSCommon.g_EditFlag = false;

                    // 再表示
                    _DisplayReLoad(SqlConn, touId, termNoRange);
                }
            }
        }

        /// <summary>
        /// 表示リロード処理
        /// </summary>
        /// <param name="SqlConn"></param>
        /// <param name="touId"></param>
        /// <param name="termNoRange"></param>
        private void _DisplayReLoad(SQLiteConnection SqlConn, string touId, string termNoRange)
        {
            // DB情報を改めて取得
            _DataLoad(SqlConn);

            // ここでリセットをかける。
            InitializeGrid(SqlConn);

            // After terminals are reloaded and the grid reset, the range list is rebuilt by
            // calling the building handler directly with touId as the new value. The grid is then
            // redrawn for the same range without calling PrepareChgDsp.
            if (!string.IsNullOrEmpty(touId))
            {
                IxgSelectPanelPartsTwoComboBoxWithTwoActionButton newParts = (IxgSelectPanelPartsTwoComboBoxWithTwoActionButton)NewIxSelectPanelPartsList[0];
                bool cancel = false;
                _TouTermFilter_OnComboBoxSelectedValueChanging(newParts, (int)_ETouTermPartsComboBoxIndex.TouNo, ref cancel, null, touId);
            }

            if (!string.IsNullOrEmpty(termNoRange))
            {
                // 変更検知処理
                Parent parent = (Parent)ParentForm;
                parent.CreateDispChangeMessage();

                // 端末一覧の表示

                _GridDataSetup(SqlConn, termNoRange);
                parent.EndDispChangeMessage();
            }
        }
        /// <summary>
        /// Rebuilds _termTouRoomDic from the database. It runs at construction and again on reload.
        /// </summary>
        private void _DataLoad(SQLiteConnection SqlConn)
        {
            
                //端末・棟・部屋情報
                _termTouRoomDic = SystemDataList.TouRoomInfoGet(SqlConn)
                                                .ToDictionary(k => k.Term.TERM_NO_CD, v => v);
        }
       

        /// <summary>
        /// グリッドデータ作成処理
        /// </summary>
        /// <param name="SqlConn">Sqlコネクション</param>
        /// <param name="termNoRange"></param>
        private void _GridDataSetup(SQLiteConnection SqlConn, string termNoRange)
        {
            // グリッド更新停止
            gdBase.BeginUpdate();

            // Rebuilds headers and sets merging and widths beyond the frozen block. It then
            // recreates terminal columns and rows for the range and hides the info columns, all
            // inside one BeginUpdate/EndUpdate pair.
            gdBase.MakeHeader();
            for (int iCol = gdBase.Cols.Fixed + gdBase.Cols.Frozen; iCol < gdBase.Cols.Count; iCol++)
            {
                gdBase.Cols[iCol].AllowMerging = true;
                string strCol = gdBase.Cols[iCol].Name;
                gdBase.Cols[iCol].Width = MainDataList.HeaderStyles[strCol].Width;
            }

            //端末一覧
            RefreshTerminalColsDisp(SqlConn, termNoRange);

            //IXGで取得できる列情報の表示
            MakeIxgGridRowsData(SqlConn);

            // グリッド更新再開
            gdBase.EndUpdate();
        }

        /// <summary>
        /// コンテキストメニューを作成
        /// </summary>
        private void InitializeContextMenu()
        {
            try
            {
                // This menu is used when no editor is open. Copy has no FinishEditing step. Paste
                // replays AfterEdit over the ordered selection, including boolean columns.
                ContextMenuStrip menustrip = new ContextMenuStrip();
                menustrip.Items.Add(SSConstLanguage.LanguageData.ContextCopy, SSCommon.g_ImgCopy);
                menustrip.Items.Add(SSConstLanguage.LanguageData.ContextPaste, SSCommon.g_ImgPaste);
                menustrip.Items[0].Click += (c, d) =>
                {
                    gdBase.CellRangeCopy();
                };
                menustrip.Items[1].Click += (c, d) =>
                {
                    gdBase.CellRangePaste();
                    int startRow = gdBase.Row < gdBase.RowSel ? gdBase.Row : gdBase.RowSel;
                    int startCol = gdBase.Col < gdBase.ColSel ? gdBase.Col : gdBase.ColSel;
                    int endRow = gdBase.Row > gdBase.RowSel ? gdBase.Row : gdBase.RowSel;
                    int endCol = gdBase.Col > gdBase.ColSel ? gdBase.Col : gdBase.ColSel;

                    for (int iRow = startRow; iRow <= endRow; iRow++)
                    {
                        for (int iCol = startCol; iCol <= endCol; iCol++)
                        {
                            gdBase_AfterEdit(gdBase, new C1.Win.C1FlexGrid.RowColEventArgs(iRow, iCol));
                        }
                    }
                };
                gdBase.ContextMenuStrip = menustrip;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        ///  必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose call (disposing true),
            // not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListElectricKeySetting));
            this.gdBase = new SupportTool.Controls.BaseGrid();
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // gdBase
            // 
            this.gdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gdBase.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            this.gdBase.AutoClipboard = true;
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;\";}\t2{Style:" +
    "\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:\"BackColor:AliceBlue;\";}\t";
            this.gdBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gdBase.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.gdBase.Location = new System.Drawing.Point(0, 0);
            this.gdBase.Name = "gdBase";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.gdBase.Size = new System.Drawing.Size(300, 300);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 4;
            // 
            // ListElectricKeySetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.gdBase);
            this.Name = "ListElectricKeySetting";
            this.Text = "ListElectricKeySetting";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        // NOTE: 以下のプロシージャは Windows フォーム デザイナーで必要です。
        // Windows フォーム デザイナーを使用して変更できます。 
        // コード エディターを使って変更しないでください。
        public BaseGrid gdBase;

        #endregion
    }
}
