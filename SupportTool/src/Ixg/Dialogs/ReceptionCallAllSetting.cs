/*
 * Builds T_RECEPTION_CALL records in bulk from three inputs: caller terminals (every terminal
 * passing Device.CanReceptionCallSetting, or a chosen subset), a set of callee rooms, and one
 * reception room entered in the grid's single data row. The constructor loads the existing
 * reception-call records and all terminals once, builds the grid and wires the handlers. The
 * selection handlers only replace the in-memory selection lists and the "selected/unselected"
 * status texts. The execute button validates the three inputs, then _DoSave derives records from
 * each caller's address book and mobile-call settings and writes them in one transaction. After a
 * write, notificationNotConsistencyFlg tells the opener whether any new record has no matching
 * reception-mode notification.
 */
#pragma warning disable 1591
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Controls;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using Newtonsoft.Json;
using SupportTool.Commons;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Sql;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;

namespace SupportTool.Ixg.Dialogs
{
    public partial class ReceptionCallAllSetting : DialogDisplay
    {
        /// <summary>
        /// Grid column keys. Only the first three are data columns built by _GridSetup; the fourth
        /// names the inserted button column.
        /// </summary>
        private enum _EField
        {
            TS_RECEPTION_CALL_ALL_TOU_NO_CD,
            TS_RECEPTION_CALL_ALL_ROOM_NO_CD,
            TS_RECEPTION_CALL_ALL_ROOM_NM,
            TS_RECEPTION_CALL_ALL_ROOM_SELECT_BTN
        }

        /// <summary>
        /// Snapshot of T_RECEPTION_CALL taken when the dialog opens; _DoSave uses it as the "old"
        /// side of the update, so later database changes are not seen here.
        /// </summary>
        private List<T_RECEPTION_CALL> _oldReceptionCallList = new List<T_RECEPTION_CALL>();
        private List<M_TERM> _allTermList = new List<M_TERM>();
        /// <summary>
        /// Subset of _allTermList whose TERM_KBN passes Device.CanReceptionCallSetting; these are
        /// the caller candidates when "all" is chosen.
        /// </summary>
        private List<M_TERM> _allCallerTermList = new List<M_TERM>();
        /// <summary>
        /// Callers chosen in "terminal" mode; each item keeps only TERM_NO_CD and is matched back
        /// to _allCallerTermList by that code on save.
        /// </summary>
        private List<ManagementSelectDialog.TerminalItem> _selectedCallerTermList = new List<ManagementSelectDialog.TerminalItem>();
        /// <summary>
        /// Callee rooms as building/room code pairs; _DoSave turns each pair into a ROOM_ID through
        /// SystemDataList.TouRoomDic.
        /// </summary>
        private List<ManagementSelectDialog.RoomItem> _calleeRoomList = new List<ManagementSelectDialog.RoomItem>();

        /// <summary>
        /// Stays false unless a save wrote records; then it is true when at least one written
        /// record has no T_RECEPTION_MODE_NOTIFICATION row for the same room and terminal.
        /// </summary>
        public bool notificationNotConsistencyFlg { get; private set; }

        public ReceptionCallAllSetting()
        {
            try
            {
                // Labels and radio defaults must exist before the CheckedChanged handler is hooked
                // and the data is loaded.
                InitializeComponent();
                _InitializeFontAndLabelText();
                _RegistEventHandler();

                // Data is loaded before the grid setup; if the load throws, the catch below runs
                // and none of the handlers after it are attached.
                _DataLoad();

                // Grid painting is suspended while columns are built and the one data row is
                // added.
                gdBase.BeginUpdate();
                _GridSetup();
                _GridDataSetup();
                gdBase.SetupComplete();

                // The button-cell handler is attached only after the button column exists, so
                // clicks on it always reach _DispSelectRoom.
                gdBase.ButtonCellClick += _Grid_OnButtonCellClick;

                btnRECEPTION_CALL_ALL_BTN_CALLER_SELECT.Click += _OnCallerSelectButtonClick;
                btnRECEPTION_CALL_ALL_BTN_CALLEE_SELECT.Click += _OnCalleeSelectButtonClick;

                btnDLG_CMN_BTN_EXE.Click += _OnExecButtonClick;
                btnDlgCommonBtnCancel.Click += _OnCancelButtonClick;
            }
            catch (Exception e)
            {
                // Any setup failure is logged and reported as a file-load error; the form still
                // opens, without the handlers that were not yet attached.
                AppCommon.Logger.Error(e);
                SSCommon.MessageError(MessageCommon.MsgErrFileLoadFaile);
            }
            finally
            {
                // Runs whether or not setup threw, so grid painting is resumed.
                gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// フォントラベルの初期化
        /// </summary>
        private void _InitializeFontAndLabelText()
        {
            this.FontInit();
            this.InitializeControlsLabel();

            //ウインドゥタイトル表示
            this.Text = $@"{SSConstLanguage.LanguageData.CmnMainCaption} - [{SSConstLanguage.LanguageData.Get("RECEPTION_CALL_ALL_LBL_DISPLAY_TITLE")}]";

            // 初期状態だと、「全て」選択、「選択」ボタン押下不可、CALLEEはテキストボックスクリア
            rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_ALL.Checked = true;
            // Caller selection starts empty, so the status text shows "unselected"; the callee
            // text is set the same way.
            txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLER_SELECT.Text = SSConstLanguage.LanguageData.Get("DLG_CMN_LBL_UNSELECTED");
            // The select button stays disabled until the "terminal" radio is checked; the
            // CheckedChanged handler re-enables it.
            btnRECEPTION_CALL_ALL_BTN_CALLER_SELECT.Enabled = false;
            txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLEE_SELECT.Text = SSConstLanguage.LanguageData.Get("DLG_CMN_LBL_UNSELECTED");
        }

        /// <summary>
        /// 表示イベントハンドラ登録
        /// </summary>
        private void _RegistEventHandler()
        {
            // Only the "terminal" radio is hooked: the two radios share one group box, so checking
            // "all" unchecks "terminal" and raises this event with Checked false, which disables
            // the button again.
            rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_TERM.CheckedChanged += rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_TERM_CheckedChanged;
        }

        /// <summary>
        /// rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_TERMのラジオボタンの状態により、
        /// btnRECEPTION_CALL_ALL_BTN_CALLER_SELECTを使用可能状態変更制御を行う
        /// </summary>
        private void rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_TERM_CheckedChanged(object sender, EventArgs e)
        {
            // The sender is always the "terminal" radio, the only control this handler is attached
            // to.
            var radio = (BaseRadioButton)sender;

            btnRECEPTION_CALL_ALL_BTN_CALLER_SELECT.Enabled = radio.Checked;
        }

        /// <summary>
        /// データ呼出、セット
        /// </summary>
        private void _DataLoad()
        {
            // One read connection serves both loads, and it is released before the grid is built.
            using (var c = SQLCommon.ROpenDataBese())
            {
                _oldReceptionCallList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_RECEPTION_CALL>(c);
                _allTermList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(c);

                // TERM_KBN is cast to EDeviceKbn for each terminal; terminals that fail
                // CanReceptionCallSetting can never be callers.
                _allCallerTermList = _allTermList.Where(x => Device.CanReceptionCallSetting((EDeviceKbn)x.TERM_KBN)).ToList();
            }
        }

        /// <summary>
        /// グリッドセットアップ
        /// </summary>
        private void _GridSetup()
        {
            // Builds columns only from the first three _EField names (building code, room code,
            // room name); the button column is added separately below.
            gdBase.RowsColsSetup(Enum.GetNames(typeof(_EField)).Take(3), 3);

            //フリーズライン初期化（行・列見出し固定完了記事参考ソース：20170220）
            gdBase.Cols.Frozen = 0;
            // ボタンコンテナ作成
            var col = gdBase.Cols.Insert(gdBase.Cols.Count - 1);
            // The new column is inserted before the current last column and keyed by the fourth
            // _EField name.
            gdBase.IxColumnInit(col, _EField.TS_RECEPTION_CALL_ALL_ROOM_SELECT_BTN.ToString(), false);

            col.AllowEditing = false;
            col.AllowSorting = false;
            col.AllowFiltering = AllowFiltering.None;

            // The GridButton editor turns the column's cells into "select" buttons, whose clicks
            // arrive through ButtonCellClick.
            col.Editor = new GridButton();
            col.Editor.Text = SSConstLanguage.LanguageData.Get("BTN_SELECT");
        }

        /// <summary>
        /// グリッドデータセットアップ
        /// </summary>
        private void _GridDataSetup()
        {
            // Exactly one data row is added; _HasInputErr and _DoSave read the reception room from
            // row Rows.Fixed, which is that row.
            gdBase.Rows.Add();
        }

        /// <summary>
        /// グリッドボタンクリック
        /// </summary>
        private void _Grid_OnButtonCellClick(object sender, RowColEventArgs e)
        {
            try
            {
                // Errors from the room dialog are logged and shown, and the grid row keeps
                // whatever it held before.
                _DispSelectRoom(e.Row);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// 選択部屋一覧表示
        /// </summary>
        private void _DispSelectRoom(int rowIndex)
        {
            var touField = _EField.TS_RECEPTION_CALL_ALL_TOU_NO_CD.ToString();
            var roomField = _EField.TS_RECEPTION_CALL_ALL_ROOM_NO_CD.ToString();
            var nameField = _EField.TS_RECEPTION_CALL_ALL_ROOM_NM.ToString();

            var roomList = new List<ManagementSelectDialog.RoomItem>();
            // The row's current building and room codes are passed as the preselection; on an
            // empty row both casts yield null.
            roomList.Add(new ManagementSelectDialog.RoomItem((string)gdBase.GetData(rowIndex, touField), (string)gdBase.GetData(rowIndex, roomField)));

            // In "terminal" mode the chosen caller codes are passed as the dialog's third
            // argument; otherwise the codes of every caller candidate are passed.
            var exceptTermList = rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_TERM.Checked ?
                _selectedCallerTermList.Select(x => x.TERM_NO_CD).ToList() : _allCallerTermList.Select(x => x.TERM_NO_CD).ToList();

            // The room dialog is disposed when this block ends, whatever the result.
            using (var dlg = new ManagementSelectDialog(ManagementSelectRoomType.RECEPTION_CALL_ALL_SETTING_RECEPTION_ROOM, roomList, exceptTermList))
            {
                FormUtil.GuideHelpClose();
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // All three cells are cleared before being refilled, so an OK with an empty
                    // selection leaves the row blank and _HasInputErr then reports the reception
                    // room as missing.
                    gdBase.SetData(rowIndex, touField, string.Empty);
                    gdBase.SetData(rowIndex, roomField, string.Empty);
                    gdBase.SetData(rowIndex, nameField, string.Empty);           

                    // Only the first selected room is used; the grid holds a single reception
                    // room.
                    if (dlg.SelectItemList.Count > 0)
                    {
                        gdBase.SetData(rowIndex, touField, dlg.SelectItemList[0].DS_MANAGEMENT_SELECT_TOU_NO_CD);
                        gdBase.SetData(rowIndex, roomField, dlg.SelectItemList[0].DS_MANAGEMENT_SELECT_ROOM_NO_CD);
                        gdBase.SetData(rowIndex, nameField, dlg.SelectItemList[0].DS_MANAGEMENT_SELECT_ROOM_NM);
                    }

                    // 編集行を判定
                    gdBase.SetData(rowIndex, "EDIT_ROW", true);
                    // The row is flagged as edited, then the form is repainted so the new cells
                    // show at once.
                    Refresh();
                }
            }
        }

        /// <summary>
        /// 呼出し元選択ボタン押下処理
        /// </summary>
        private void _OnCallerSelectButtonClick(object sender, EventArgs e)
        {
            try
            {                
                // The current caller selection is passed in as the preselection, so reopening the
                // dialog shows the earlier choice.
                using (var dlg = new ManagementSelectDialog(ManagementSelectTermType.RECEPTION_CALL_ALL_SETTING, _selectedCallerTermList, null))
                {
                    FormUtil.GuideHelpClose();
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // On OK the selection is replaced, not merged; an empty result clears it,
                        // and the status text then returns to "unselected".
                        _selectedCallerTermList = dlg.SelectItemList.Select(x => new ManagementSelectDialog.TerminalItem(x.Term.TERM_NO_CD)).ToList();

                        txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLER_SELECT.Text = _selectedCallerTermList.Any() ? SSConstLanguage.LanguageData.Get("DLG_CMN_LBL_SELECTED") : SSConstLanguage.LanguageData.Get("DLG_CMN_LBL_UNSELECTED");
                    }
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// 呼出し先選択ボタン押下処理
        /// </summary>
        private void _OnCalleeSelectButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Same third argument as in _DispSelectRoom: the chosen callers in "terminal"
                // mode, otherwise every caller candidate.
                var exceptTermList = rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_TERM.Checked ?
                    _selectedCallerTermList.Select(x => x.TERM_NO_CD).ToList() : _allCallerTermList.Select(x => x.TERM_NO_CD).ToList();

                using (var dlg = new ManagementSelectDialog(ManagementSelectRoomType.RECEPTION_CALL_ALL_SETTING_CALLEE_ROOM, _calleeRoomList, exceptTermList))
                {
                    FormUtil.GuideHelpClose();
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // Replaces the whole callee list with the dialog result, keeping only
                        // building and room codes.
                        _calleeRoomList = dlg.SelectItemList.Select(x => new ManagementSelectDialog.RoomItem(x.DS_MANAGEMENT_SELECT_TOU_NO_CD, x.DS_MANAGEMENT_SELECT_ROOM_NO_CD)).ToList();

                        txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLEE_SELECT.Text = _calleeRoomList.Any() ? SSConstLanguage.LanguageData.Get("DLG_CMN_LBL_SELECTED") : SSConstLanguage.LanguageData.Get("DLG_CMN_LBL_UNSELECTED");
                    }
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// キャンセルボタン押下処理
        /// </summary>
        private void _OnCancelButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Sets Cancel before closing so the opener sees Cancel even though the form is
                // closed in code.
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_CANCEL"));
            }
        }

        /// <summary>
        /// 実行ボタン押下処理
        /// </summary>
        private void _OnExecButtonClick(object sender, EventArgs e)
        {
            try
            {
                var errMsg = string.Empty;
                // Validation stops at the first failing input; the message names that input and
                // focus has already moved to it.
                if (_HasInputErr(ref errMsg))
                {
                    SSCommon.MessageWarning(errMsg);
                    return;
                }

                // False means no record qualified (or no caller matched); true means records were
                // written and committed.
                var result = _DoSave();
                if (result)
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
                else
                {
                    // The dialog stays open so the user can change callers, callee rooms or the
                    // reception room.
                    SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get("MSG_NOT_CREATE_RECEPTION_CALL_DATA"));
                    return;
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                // Save errors are logged here and rethrown, so they reach the caller of this event
                // handler and are not shown as a message here.
                throw;
            }
        }

        /// <summary>
        /// 各種チェックチック
        /// </summary>
        private bool _HasInputErr(ref string errMsg)
        {
            // Each failing check returns this value; only the fall-through at the end returns
            // false.
            var hasErr = true;

            // 呼出し元のDM7で「端末指定」を選択し、かつ端末が未選択の場合
            if (rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_TERM.Checked && !_selectedCallerTermList.Any())
            {
                // Checks run in on-screen order (caller, callee, reception), so the first missing
                // input gets the focus.
                btnRECEPTION_CALL_ALL_BTN_CALLER_SELECT.Focus();
                errMsg = string.Format(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_INPUT"), SSConstLanguage.LanguageData.Get("RECEPTION_CALL_ALL_LBL_RDO_CALLER_TERM"));
                return hasErr;
            }

            // 呼出先部屋が1件も選択されていない場合
            if (!_calleeRoomList.Any())
            {
                btnRECEPTION_CALL_ALL_BTN_CALLEE_SELECT.Focus();
                errMsg = string.Format(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_INPUT"), SSConstLanguage.LanguageData.Get("RECEPTION_CALL_ALL_LBL_CALLEE"));
                return hasErr;
            }

            // レセプション対応先入力チック
            if (string.IsNullOrEmpty(gdBase.GetData(gdBase.Rows.Fixed, 0)?.ToString() ?? string.Empty))
            {
                // The check reads column 0 of the first data row, which _DoSave uses as the
                // building code; an empty room code alone is not caught here.
                gdBase.Focus();
                errMsg = string.Format(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_INPUT"), SSConstLanguage.LanguageData.Get("RECEPTION_CALL_ALL_LBL_RECEPTION"));
                return hasErr;
            }

            // All three inputs are present; _DoSave may still find nothing to write.
            return false;
        }

        /// <summary>
        /// ＤＢ更新処理
        /// </summary>
        private bool _DoSave()
        {
            // Stays false unless the transaction writes at least one record.
            var saveRet = false;

            try
            {
                using (var sqlConn = SQLCommon.ROpenDataBese())
                {
                    // 「全て」選択時は全ての「呼出元DM7」、「端末指定」選択時は選択した端末が対象
                    var callerList = !rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_TERM.Checked ? _allCallerTermList : _allCallerTermList.Where(x => _selectedCallerTermList.Any(y => y.TERM_NO_CD == x.TERM_NO_CD));

                    // Possible only in "terminal" mode, when no chosen code matches a current
                    // caller candidate.
                    if (!callerList.Any())
                    {
                        return saveRet;
                    }

                    // レセプション対応部屋
                    var receptionRoomIdList = new List<long>();

                    // Each callee building/room pair becomes a ROOM_ID; First throws
                    // InvalidOperationException when a pair is not in TouRoomDic, and the catch
                    // below logs and rethrows it.
                    foreach (var calleeRoom in _calleeRoomList)
                    {
                        receptionRoomIdList.Add(SystemDataList.TouRoomDic.First(y => y.Key.TOU_NO_CD == calleeRoom.TOU_NO_CD).First(y => y.ROOM_NO_CD == calleeRoom.ROOM_NO_CD).ROOM_ID);
                    }

                    // The reception room is found the same way from grid columns 0 and 1 of the
                    // first data row; a missing match throws as well.
                    var masterRoom = SystemDataList.TouRoomDic.First(x => x.Key.TOU_NO_CD == gdBase.GetData(gdBase.Rows.Fixed, 0).ToString()).First(x => x.ROOM_NO_CD == gdBase.GetData(gdBase.Rows.Fixed, 1).ToString());

                    // Mobile-call records are read once and filtered per caller inside the loop.
                    var mobileCallList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_MOBILE_CALL>(sqlConn);

                    var updateList = new List<T_RECEPTION_CALL>();

                    // 呼出元のDM7と呼出先部屋を、電話帳に設定されている端末に一致する場合のみレセプション呼出先追加
                    foreach (var callerTerm in callerList)
                    {
                        // Each caller's address book is read into a map from terminal code to a
                        // field list; index 1 equal to "1" marks a calling terminal, which is
                        // ignored below.
                        var rAddressBook = new Dictionary<string, List<string>>();
                        SSCommon.DBAddressBookDataRead(sqlConn, callerTerm.TERM_NO_CD, ref rAddressBook);

                        // A caller qualifies only if its address book lists a non-calling terminal
                        // located in the reception room whose device kind passes CanReceptionTerm
                        // for that room's kind.
                        if (_allTermList.Any(x => masterRoom.ROOM_ID == x.ROOM_ID &&
                                                        rAddressBook.ContainsKey(x.TERM_NO_CD) &&
                                                        rAddressBook[x.TERM_NO_CD][1] != "1" && // 発信端末は対象外
                                                        Device.CanReceptionTerm((EDeviceKbn)x.TERM_KBN, (ERoomKbn)masterRoom.ROOM_KBN)))
                        {
                            // 電話帳に登録された端末の部屋と、モバイル呼出に設定された部屋を呼出可能部屋とする
                            var callableRoomList = SystemDataList.RoomList
                                                    .Where(x => _allTermList.Any(y => x.ROOM_ID == y.ROOM_ID && rAddressBook.ContainsKey(y.TERM_NO_CD) && rAddressBook[y.TERM_NO_CD][1] != "1")).ToList()
                                                    .Union(SystemDataList.RoomList.Where(x => mobileCallList.Any(y => y.TERM_ID == callerTerm.TERM_ID && y.BOOK_ROOM_ID == x.ROOM_ID)).ToList());

                            // Example: caller A's book lists terminals in rooms 10 and 20, and a
                            // mobile call for A books room 30; with callee rooms 20, 30 and 40,
                            // records are made for 20 and 30, and 40 is skipped.
                            if (receptionRoomIdList.Any(x => callableRoomList.Any(y => y.ROOM_ID == x)))
                            {
                                foreach (var roomId in receptionRoomIdList.Where(x => callableRoomList.Any(y => y.ROOM_ID == x)).ToList())
                                {
                                    // Each record links the caller terminal, a callable callee
                                    // room and the single reception room.
                                    updateList.Add(new T_RECEPTION_CALL
                                    {
                                        TERM_ID = callerTerm.TERM_ID,
                                        CALL_ROOM_ID = roomId,
                                        RECEPTION_ROOM_ID = masterRoom.ROOM_ID
                                    });
                                }
                            }
                        }
                    }

                    // All writes happen in one transaction on the same connection used for the
                    // reads above.
                    SQLCommon.Transaction(sqlConn, (c, trans) =>
                    {
                        // With nothing to write, the transaction does no work and saveRet stays
                        // false.
                        if (updateList.Any())
                        {
                            // 更新前の現在データ（変更レコードのみ）
                            var oldList = _oldReceptionCallList.Where(x => updateList.Any(y => y.TERM_ID == x.TERM_ID && y.CALL_ROOM_ID == x.CALL_ROOM_ID)).ToList();

                            // Only snapshot rows with the same TERM_ID and CALL_ROOM_ID as a new
                            // record are passed as "old", so other existing rows are not part of
                            // this update.
                            try
                            {
                                // DB更新
                                NorveviaDbEntityLight.OldNewUpdate<T_RECEPTION_CALL>(sqlConn, oldList, updateList);
                                // The notification check below runs only after the commit, so it
                                // reads the committed state.
                                trans.Commit();

                                // 依存するレコードがあるかをチェックする
                                var receptionModeNotificationList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_RECEPTION_MODE_NOTIFICATION>(sqlConn);
                                // Example: a new record (terminal 5, reception room 7) with no
                                // notification row where ROOM_ID is 7 and NOTIFICATION_TERM_ID is
                                // 5 sets the flag to true.
                                notificationNotConsistencyFlg = updateList.Any(x => !receptionModeNotificationList.Any(y => y.ROOM_ID == x.RECEPTION_ROOM_ID && y.NOTIFICATION_TERM_ID == x.TERM_ID));
                            }
                            catch
                            {
                                // On any failure here the transaction is rolled back and the
                                // exception is rethrown, leaving saveRet false.
                                trans.Rollback();
                                throw;
                            }

                            // Reached only when the update, the commit and the notification check
                            // all succeeded.
                            saveRet = true;
                        }
                    });
                }
            }
            catch (Exception e)
            {
                // Lookup, read and write errors are logged, then passed on to _OnExecButtonClick.
                AppCommon.Logger.Error(e, e.Message);
                throw;
            }
            // False here covers both "no caller matched" and "no record qualified".
            return saveRet;
        }
    }
}
