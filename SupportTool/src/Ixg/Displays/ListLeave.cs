/*
 * Lists rooms and their terminals from the local SQLite database in a grid, lets the user tick
 * rows, and runs a multi-step leave for the ticked terminals when the panel button is pressed.
 * Leave_Click drives the steps in a fixed order: the per-room server leave, factory reset of
 * associated relay devices, QR image update, phone forwarding release through each room's GWA
 * terminal, then clearing room data in the database. The LeaveTerm objects are shared by all
 * steps; a step marks an entry Error, and later steps only act on entries still Executing. Grid
 * rows are found through the hidden terminal-number column, while _termList holds the rows loaded
 * by _DataLoad. Each step reports through its own status column, and UI updates from worker
 * threads go through Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;

using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using QuaviLin.Network.Common;
using QuaviLin.Network.Initialize;
using QuaviLin.Network.QrCode;
using QuaviLin.Network.TcpCommand.Cmd;
using static QuaviLin.Network.TcpCommand.TcpCommandClient;

using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.Commons.Network;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Dialogs;
using SupportTool.Ixg.Models;
using SupportTool.Sql;
using SupportTool.Transmissions;

namespace SupportTool.Ixg.Displays
{
    /// <summary>
    /// 解約の表示クラス
    /// </summary>
    public partial class ListLeave : IxgListBase
    {
        #region クラス定義
        /// <summary>
        /// Each member's ordinal is the grid column index used everywhere through the (int) casts,
        /// so adding or reordering members moves every column.
        /// </summary>
        enum _EField
        {
            LS_LEAVE_TOU_NO_CD,
            LS_LEAVE_ROOM_NO_CD,
            LS_LEAVE_ROOM_NM,
            LS_LEAVE_SELECT,
            LS_LEAVE_TERM_NO_CD,
            LS_LEAVE_TERM_NM,
            LS_LEAVE_FIRST_NAME,
            LS_LEAVE_LAST_NAME,
            LS_LEAVE_INIT_STAT,
            LS_LEAVE_MOB_STAT,
            LS_LEAVE_QR_STAT,
            LS_LEAVE_PHONE_STAT,
            LS_LEAVE_SETTING_STAT,
            LS_LEAVE_ROOM_ID,
            LS_LEAVE_HIDE_TERM_NO_CD
        }

        /// <summary>
        /// Passed to MobileDisableStatusChanged and PhoneInitializeStatusChanged. NoStatus has no
        /// case of its own: the mobile handler shows it as failure, and the phone handler shows it
        /// as not executed.
        /// </summary>
        enum EDispStatus
        {
            Success = 0,
            Failure = 1,
            Execute = 2,
            NoStatus = 3
        }

        /// <summary>
        /// SqlSelect抽出項目
        /// </summary>
        private class SlectTermSqlResult : INorveviaDbEntityLight
        {
            /// <summary>
            /// TERM_ID and the other terminal columns come from a LEFT JOIN, so a room that has
            /// only a GWA terminal yields a row with no terminal; the "" defaults cover that case.
            /// </summary>
            [Column("TERM_ID")]
            [System.ComponentModel.DataAnnotations.Key]
            [DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
            public string TERM_ID { get; set; } = "";

            [Column("TOU_NO_CD")]
            public string TOU_NO_CD { get; set; } = "";

            [Column("TOU_ID")]
            public string TOU_ID { get; set; } = "";

            /// <summary>
            /// Room key that groups rows. The mobile, phone and room-clearing steps all work per
            /// room, not per terminal.
            /// </summary>
            [Column("ROOM_ID")]
            public long ROOM_ID { get; set; }

            [Column("ROOM_NM")]
            public string ROOM_NM { get; set; } = "";

            [Column("FIRST_NM")]
            public string FIRST_NM { get; set; } = "";

            [Column("LAST_NM")]
            public string LAST_NM { get; set; } = "";

            [Column("ROOM_NO_CD")]
            public string ROOM_NO_CD { get; set; } = "";

            [Column("TERM_NO_CD")]
            public string TERM_NO_CD { get; set; } = "";

            [Column("TERM_NM")]
            public string TERM_NM { get; set; } = "";

            /// <summary>
            /// Kept as text. Callers parse it with SSCommon.TryParseInt32 before comparing it with
            /// device kinds or with the literal 19.
            /// </summary>
            [Column("TERM_KBN")]
            public string TERM_KBN { get; set; } = "0";

            /// <summary>
            /// Only the values 0 and 1 are tested. 0 drops a terminal-less row in _DataLoad and
            /// skips the room in _TypePhoneMoveOut; 1 enables the phone status column in
            /// _GridDataSetup.
            /// </summary>
            [Column("PHONE_USE_KBN")]
            public int PHONE_USE_KBN { get; set; }

            /// <summary>
            /// Terminal number reached through the room's GWA_ID. _DataLoad blanks it when the
            /// configured terminal has no association key, and the phone step runs once per
            /// distinct value.
            /// </summary>
            [Column("GWA_TERM_NO_CD")]
            public string GWA_TERM_NO_CD { get; set; } = "";

            /// <summary>
            /// Names TERM_ID as the key for the entity helper. Rows are still matched in this
            /// screen by TERM_NO_CD, not by this key.
            /// </summary>
            public string[] PrimaryKeyPropertyNames { get; } = new string[] { "TERM_ID" };
        }

        /// <summary>
        /// Executing is value 0, so a new LeaveTerm starts in it. Every step treats Executing as
        /// "no failure so far" and skips entries marked Error.
        /// </summary>
        enum LeaveTermStatus
        {
            /// <summary>
            /// 実行中。
            /// </summary>
            Executing = 0,

            /// <summary>
            /// 終了。
            /// </summary>
            Compleate = 1,

            /// <summary>
            /// エラー。
            /// </summary>
            Error = 2
        }

        /// <summary>
        /// One ticked grid row, built by CreateLeaveTermList. TermNo is the hidden grid terminal
        /// number, which can be a generated temporary number. The ID, password, host and kind
        /// fields are filled only when the terminal is in MainDataList.TerminalBaseList, and
        /// RemoteHost stays null when the configured address does not parse.
        /// </summary>
        class LeaveTerm
        {
            /// <summary>
            /// 端末番号。
            /// </summary>
            public string TermNo { get; set; }

            /// <summary>
            /// 端末区分。
            /// </summary>
            public int TermKbn { get; set; }

            /// <summary>
            /// 通信ID1。
            /// </summary>
            public string Id1 { get; set; }

            /// <summary>
            /// 通信パスワード1。
            /// </summary>
            public string Password1 { get; set; }

            /// <summary>
            /// 通信ID2。
            /// </summary>
            public string Id2 { get; set; }

            /// <summary>
            /// 通信パスワード2。
            /// </summary>
            public string Password2 { get; set; }

            /// <summary>
            /// リモートホスト。
            /// </summary>
            public IPAddress RemoteHost { get; set; }

            /// <summary>
            /// 部屋ID。
            /// </summary>
            public long RoomId { get; set; }

            /// <summary>
            /// 解約処理のステータス。
            /// </summary>
            public LeaveTermStatus Status { get; set; }
        }
        #endregion

        #region フィールド
        /// <summary>GridにSetしている端末一覧情報</summary>
        private List<SlectTermSqlResult> _termList = new List<SlectTermSqlResult>();

        /// <summary>端末番号-仮端末番号キー</summary>
        private string _temporaryTermNo = "temporaryTermNo";

        /// <summary>
        /// スレッド間でのロックオブジェクト。
        /// </summary>
        private object _lockObject = new object();

        /// <summary>
        /// AWS登録情報取得
        /// </summary>
        bool _isAwsUploaded = false;

        /// <summary>
        /// 設定情報
        /// </summary>
        M_THING _thing;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public ListLeave(System.Data.SQLite.SQLiteConnection sqlConn)
        {

            // Creates gdBase, which every later step in the constructor uses.
            InitializeComponent();
            this.FontInit();

            //showTypeは指定されたタイプに応じて汎用設定ダイアログ下部に表示されるボタン情報など
            //画面固有の設定を記述する
            _InitializeSelectPanel();

            //設定情報取得
            _thing = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_THING>(sqlConn).FirstOrDefault();

            //Chack処理の追加
            gdBase.CellChecked += GdBase_CellChecked;

            //AWS情報取得済み
            if (_thing.AWS_PROPERTY_ID != 0)
            {
                // A nonzero property ID enables the mobile and QR columns, the login dialog and
                // the server steps. The flag is set before _GridDataSetup because that method
                // reads it.
                _isAwsUploaded = true;
            }

            // Fills _termList, which _GridDataSetup turns into rows, so loading has to come first.
            _DataLoad(sqlConn);

            // Suppresses repainting while columns and rows are built; it is paired with EndUpdate
            // at the end.
            gdBase.BeginUpdate();

            // Column 1 is LS_LEAVE_ROOM_NO_CD in the _EField order.
            gdBase.NumberSortRegistration(1);

            _GridSetup(gdBase);

            // Must follow _GridSetup, since rows are written by _EField column index.
            _GridDataSetup();

            _GridSetupComplete(gdBase, null, null, null);

            gdBase.EndUpdate();
        }
        #endregion

        #region グリッドチェックイベント
        /// <summary>
        /// ｸﾞﾘｯﾄﾞでの矛盾なく連続処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GdBase_CellChecked(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            // Skips the fixed header rows; rows start at Rows.Fixed, which the designer sets to 5.
            for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
            {
                //チェック中以外の一致するものについて処理を行う
                if (i != e.Row
                    && gdBase[e.Row, (int)_EField.LS_LEAVE_ROOM_NO_CD].ToString() == gdBase[i, (int)_EField.LS_LEAVE_ROOM_NO_CD].ToString()
                    && gdBase[e.Row, (int)_EField.LS_LEAVE_TOU_NO_CD].ToString() == gdBase[i, (int)_EField.LS_LEAVE_TOU_NO_CD].ToString())
                {
                    // Rows whose select cell was coloured uneditable in _GridDataSetup keep their
                    // value. The background colour is the only editability marker checked here.
                    if (gdBase.GetCellRange(i, (int)_EField.LS_LEAVE_SELECT).StyleDisplay.BackColor == SSConst.m_ColorEditable)
                    {
                        gdBase[i, (int)_EField.LS_LEAVE_SELECT] = gdBase[e.Row, (int)_EField.LS_LEAVE_SELECT];
                    }

                }
            }
        }
        #endregion

        #region ボタンイベント

        /// <summary>
        /// 解約ボタンイベント
        /// </summary>
        private async void Leave_Click(object sender, int index)
        {
            // Any exception from the steps, including the one rethrown by InitializeRoomInfo,
            // reaches the catch below, which closes the loading form and shows the generic failure
            // message.
            try
            {
                // 画面チェック
                string errormsg = "";

                // Fails only when no row's select cell reads "True".
                if (!IsInputValid(ref errormsg))
                {
                    SSCommon.MessageError(errormsg);

                    return;
                }

                // Two confirmations in a row; cancelling either one ends the method before any
                // grid status changes.
                if (SSCommon.MessageConfirm(SSConstLanguage.LanguageData.Get("MSG_COMF_LEAVE")) != DialogResult.OK)
                {
                    ////解約を行うか？
                    return;
                }

                if (SSCommon.MessageConfirm(SSConstLanguage.LanguageData.Get("MSG_CONF_LEAVE_DELETE_SETTING")) != DialogResult.OK)
                {
                    //解約により、ｼｽﾃﾑ接続先、ｾｷｭﾘﾃｨ自動通報先の解除を行います。 実行しますか？
                    return;
                }

                // グリッドの処理ステータスをクリア
                this.ClearGridStatus();

                // 解約作業中のリストを作成
                var leaveTaskList = this.CreateLeaveTermList();

                // Stays null without server registration. The server steps are guarded by both the
                // flag and a non-null client.
                AWSServerClient client = null;
                if (_isAwsUploaded)
                {
                    // Login happens before the loading form is shown, so cancelling needs no
                    // cleanup.
                    var dlg = new AWSLogin(SupportTool.ConfigFiles.SupportSoftData.EOperationMode.Manager);
                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    // The client comes from the dialog and is used for the property check and the
                    // per-room leave calls.
                    client = dlg.AWSClient;
                }

                // Shown here, so every later return and the catch close it first.
                this.ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);

                if (_isAwsUploaded && client != null)
                {
                    // Checks that the stored property ID is in the server's property list before
                    // anything is changed.
                    var propertyResp = await client.GetPropertyListAsync();

                    // PropertyIDで持っているかをチェック。
                    var containList = propertyResp.Data.Where(x => x.PropertyID == _thing.AWS_PROPERTY_ID).ToList();
                    // No matching property means nothing has been changed yet, so the run stops
                    // after closing the loading form.
                    if (containList.Count == 0)
                    {
                        await this.CloseLoadingForm();
                        // 指定されたPropertyIDのデータが存在しません。
                        SSCommon.MessageError(SSConstLanguage.LanguageData.Get("MSG_ERR_LEAVE_AUTH"));
                        return;
                    }
                }

                // AWS解約(roomIdの成功した部屋認証コードを保存)
                Dictionary<long, string> roomIdAuthCodePair = null;
                if (_isAwsUploaded && client != null)
                {
                    // Returns the room auth codes received, possibly only some rooms; it stays
                    // null when there is no server login, which skips the QR step below.
                    roomIdAuthCodePair = await AwsLeave(client, leaveTaskList);
                }

                // CreateLeaveTermList gives unconfigured terminals the default M_TERM TERM_KBN.
                // IsAssociated returns true for unknown numbers, so this kind check is what
                // excludes them. The filtered list holds the same LeaveTerm objects, so status
                // changes made on it show in leaveTaskList.
                var isAssociatedLeaveTaskList = leaveTaskList.Where(x => x.TermKbn != new M_TERM().TERM_KBN && IsAssociated(x.TermNo)).ToList();
                if (isAssociatedLeaveTaskList.Any())
                {
                    // 中継機初期化処理
                    var initializeResult = await InitializeTerms(isAssociatedLeaveTaskList);
                    // Keeps only device kinds for which Device.CanMobileLinkQrCodeShow is true.
                    // The QR step also needs a successful initialization result for each terminal.
                    var qrCodeIsAssociatedLeaveTaskList = isAssociatedLeaveTaskList.Where(x => Device.CanMobileLinkQrCodeShow((EDeviceKbn)x.TermKbn)).ToList();

                    // QRコード画像更新処理
                    if (_isAwsUploaded && client != null && roomIdAuthCodePair != null && qrCodeIsAssociatedLeaveTaskList.Any())
                    {
                        // Uses the initialization results to skip terminals whose reset did not
                        // succeed.
                        await UpdateQrCode(qrCodeIsAssociatedLeaveTaskList, roomIdAuthCodePair, initializeResult);
                    }
                }

                // 電話転送解除
                await this._TypePhoneMoveOutAsync(leaveTaskList);

                // 正常に処理された部屋情報を初期化する
                this.InitializeRoomInfo(leaveTaskList);

                // Runs before the message box so the loading form is gone when the result is
                // shown.
                await this.CloseLoadingForm();

                // Any entry left in Error by any step selects the failure message, even when other
                // rooms succeeded.
                if (leaveTaskList.Where(x => x.Status == LeaveTermStatus.Error).ToList().Count > 0)
                {
                    // 解約失敗メッセージを表示
                    SSCommon.MessageError(SSConstLanguage.LanguageData.Get("MSG_ERR_LEAVE"));
                }
                else
                {
                    // 解約が完了しました
                    SSCommon.MessageComplete(SSConstLanguage.LanguageData.Get("MSG_COMP_LEAVE"));
                }
            }
            catch (Exception e)
            {
                // Closes the loading form in case the exception came after it was shown.
                await this.CloseLoadingForm();
                AppCommon.Logger.Error(e);

                // 解約に失敗しました
                SSCommon.MessageError(SSConstLanguage.LanguageData.Get("MSG_ERR_LEAVE"));
            }

        }
        #endregion

        #region GridSetting


        #region Grid処理表示

        /// <summary>
        /// モバイル解除処理ステータス表示
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="status"></param>
        private void MobileDisableStatusChanged(long roomId, EDispStatus status)
        {
            // Updates every loaded terminal of the room, because the server leave is done per
            // room.
            foreach (var term in _termList.Where(x => x.ROOM_ID == roomId))
            {
                // Returns -1 for terminals that have no grid row, such as extra non-master rows
                // that _GridDataSetup skipped.
                int rowIndex = this.GetRowIndex(term.TERM_NO_CD);

                // Cells showing the disuse text belong to rows where this step does not apply, so
                // they keep that text.
                if (rowIndex < 0 || !this.IsNotDisuseStatus(rowIndex, _EField.LS_LEAVE_MOB_STAT))
                {
                    continue;
                }

                // Success shows finished, Execute shows executing, and Failure plus any other
                // value show failure, each with its own colour.
                switch (status)
                {
                    case EDispStatus.Success:
                        gdBase.GetCellRange(rowIndex, (int)_EField.LS_LEAVE_MOB_STAT).StyleNew.ForeColor = StatusCommon.ColorFin;
                        gdBase.SetData(rowIndex, (int)_EField.LS_LEAVE_MOB_STAT, SSConstLanguage.LanguageData.StGridFin);
                        break;
                    case EDispStatus.Execute:
                        gdBase.GetCellRange(rowIndex, (int)_EField.LS_LEAVE_MOB_STAT).StyleNew.ForeColor = StatusCommon.ColorDefault;
                        gdBase.SetData(rowIndex, (int)_EField.LS_LEAVE_MOB_STAT, SSConstLanguage.LanguageData.StGridExec);
                        break;
                    case EDispStatus.Failure:
                    default:
                        gdBase.GetCellRange(rowIndex, (int)_EField.LS_LEAVE_MOB_STAT).StyleNew.ForeColor = StatusCommon.ColorFailure;
                        gdBase.SetData(rowIndex, (int)_EField.LS_LEAVE_MOB_STAT, SSConstLanguage.LanguageData.StGridFailure);
                        break;
                }
            }
        }

        /// <summary>
        /// 中継機初期化表示
        /// </summary>
        /// <param name="termInfo"></param>
        private void TermInitializeTaskStatusChanged(Initializer.TermInitializeTaskStatus termInfo)
        {
            // The initializer raises this on its tasks' threads; the grid is changed on the
            // screen's thread.
            if (this.InvokeRequired)
            {
                // Invoke runs the same method again on the UI thread and waits for it; return
                // stops the worker-thread call from touching the grid.
                this.Invoke(new MethodInvoker(() => this.TermInitializeTaskStatusChanged(termInfo)));
                return;
            }
            // Looks the row up by the terminal number the initializer was given, which is the
            // hidden grid terminal number.
            int rowIndex = this.GetRowIndex(termInfo.TermInfo.TermNo);

            // Holds the Row, so the indexer below writes the status text by column.
            var cell = gdBase.Rows[rowIndex];
            switch (termInfo.Status)
            {
                // A waiting task is shown with the executing text.
                case Initializer.InitializeTaskStatus.Waiting:
                    gdBase.GetCellRange(rowIndex, (int)_EField.LS_LEAVE_INIT_STAT).StyleNew.ForeColor = StatusCommon.ColorDefault;
                    cell[(int)_EField.LS_LEAVE_INIT_STAT] = SSConstLanguage.LanguageData.StGridExec;
                    break;
                case Initializer.InitializeTaskStatus.Successful:
                    gdBase.GetCellRange(rowIndex, (int)_EField.LS_LEAVE_INIT_STAT).StyleNew.ForeColor = StatusCommon.ColorFin;
                    cell[(int)_EField.LS_LEAVE_INIT_STAT] = SSConstLanguage.LanguageData.StGridFin;
                    break;
                // Any status other than Waiting and Successful is shown as failure.
                default:
                    gdBase.GetCellRange(rowIndex, (int)_EField.LS_LEAVE_INIT_STAT).StyleNew.ForeColor = StatusCommon.ColorFailure;
                    cell[(int)_EField.LS_LEAVE_INIT_STAT] = SSConstLanguage.LanguageData.StGridFailure;
                    break;
            }
        }

        /// <summary>
        /// QrImageSendTask
        /// </summary>
        /// <param name="termInfo"></param>
        private void QrImageSendTaskStatusChanged(QrCodeSender.SendTaskStatus termInfo)
        {
            // The QR sender raises this on its tasks' threads; the grid is changed on the
            // screen's thread.
            if (this.InvokeRequired)
            {
                // Same pattern as TermInitializeTaskStatusChanged: the call is moved to the UI
                // thread, then the worker call returns.
                this.Invoke(new MethodInvoker(() => this.QrImageSendTaskStatusChanged(termInfo)));
                return;
            }
            int rowIndex = this.GetRowIndex(termInfo.TermInfo.TermNo);

            switch (termInfo.Status)
            {
                // Only Executing and UpdateSuccessful have their own display; every other sender
                // status is shown as failure.
                case QrCodeSender.QrImageSendStatus.Executing:
                    gdBase.GetCellRange(rowIndex, (int)_EField.LS_LEAVE_QR_STAT).StyleNew.ForeColor = StatusCommon.ColorDefault;
                    gdBase.SetData(rowIndex, (int)_EField.LS_LEAVE_QR_STAT, SSConstLanguage.LanguageData.StGridExec);
                    break;
                case QrCodeSender.QrImageSendStatus.UpdateSuccessful:
                    gdBase.GetCellRange(rowIndex, (int)_EField.LS_LEAVE_QR_STAT).StyleNew.ForeColor = StatusCommon.ColorFin;
                    gdBase.SetData(rowIndex, (int)_EField.LS_LEAVE_QR_STAT, SSConstLanguage.LanguageData.StGridFin);
                    break;
                default:
                    gdBase.GetCellRange(rowIndex, (int)_EField.LS_LEAVE_QR_STAT).StyleNew.ForeColor = StatusCommon.ColorFailure;
                    gdBase.SetData(rowIndex, (int)_EField.LS_LEAVE_QR_STAT, SSConstLanguage.LanguageData.StGridFailure);
                    break;
            }
        }

        /// <summary>
        /// 電話機初期化処理
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="status"></param>
        private void PhoneInitializeStatusChanged(long roomId, EDispStatus status)
        {
            // Sets the phone column for every row of the room. It does not check for the disuse
            // text, unlike MobileDisableStatusChanged.
            foreach (var term in _termList.Where(x => x.ROOM_ID == roomId))
            {
                int rowIndex = this.GetRowIndex(term.TERM_NO_CD);

                if (rowIndex < 0)
                {
                    continue;
                }

                switch (status)
                {
                    case EDispStatus.Success:
                        gdBase.GetCellRange(rowIndex, (int)_EField.LS_LEAVE_PHONE_STAT).StyleNew.ForeColor = StatusCommon.ColorFin;
                        gdBase.SetData(rowIndex, (int)_EField.LS_LEAVE_PHONE_STAT, SSConstLanguage.LanguageData.StGridFin);
                        break;
                    case EDispStatus.Failure:
                        gdBase.GetCellRange(rowIndex, (int)_EField.LS_LEAVE_PHONE_STAT).StyleNew.ForeColor = StatusCommon.ColorFailure;
                        gdBase.SetData(rowIndex, (int)_EField.LS_LEAVE_PHONE_STAT, SSConstLanguage.LanguageData.StGridFailure);
                        break;
                    case EDispStatus.Execute:
                        gdBase.GetCellRange(rowIndex, (int)_EField.LS_LEAVE_PHONE_STAT).StyleNew.ForeColor = StatusCommon.ColorDefault;
                        gdBase.SetData(rowIndex, (int)_EField.LS_LEAVE_PHONE_STAT, SSConstLanguage.LanguageData.StGridExec);
                        break;
                    // NoStatus, or any unlisted value, resets the cell to not executed.
                    default:
                        gdBase.GetCellRange(rowIndex, (int)_EField.LS_LEAVE_PHONE_STAT).StyleNew.ForeColor = StatusCommon.ColorDefault;
                        gdBase.SetData(rowIndex, (int)_EField.LS_LEAVE_PHONE_STAT, SSConstLanguage.LanguageData.StGridNotExec);
                        break;
                }
            }
        }

        /// <summary>
        /// ステータスを失敗に変更する。
        /// </summary>
        /// <param name="leaveTaskList">処理対象。</param>
        /// <param name="colField">フィールド。</param>
        /// <param name="isRoomRowTarget">関連部屋情報も更新にするか。</param>
        private void SetStatusFailure(List<LeaveTerm> leaveTaskList, _EField colField, bool isRoomRowTarget)
        {
            // Starts from the entries that have not failed yet.
            var targetList = leaveTaskList.Where(x => x.Status != LeaveTermStatus.Error).ToList();

            // Widens the set to every entry in a room that still has an unfailed entry, including
            // entries already in Error. Example: room 7 has A (Executing) and B (Error); both are
            // checked, and B's cell changes if it still reads executing or not executed.
            if (isRoomRowTarget)
            {
                // 部屋番号ベースのため。RoomIDが同じ物をすべて処理する。
                var roomIdList = targetList.Select(x => x.RoomId).Distinct().ToList();
                targetList = leaveTaskList.Where(x => roomIdList.Contains(x.RoomId)).ToList();
            }

            // ステータスを失敗に変更
            for (int rowIndex = gdBase.Rows.Fixed; rowIndex < gdBase.Rows.Count; rowIndex++)
            {
                // Matches grid rows to entries through the hidden terminal number; rows that were
                // not ticked find no entry.
                var task = targetList.FirstOrDefault(x => x.TermNo == gdBase.GetData(rowIndex, (int)_EField.LS_LEAVE_HIDE_TERM_NO_CD).ToString());
                if (task == null)
                {
                    continue;
                }

                var status = gdBase.GetData(rowIndex, (int)colField).ToString();
                // Cells that already show finished, failure or the disuse text keep their result,
                // so only unfinished work is reported as failed.
                if (status != SSConstLanguage.LanguageData.StGridExec && status != SSConstLanguage.LanguageData.StGridNotExec)
                {
                    // 除外条件は処理結果文言は変更しない
                    continue;
                }

                // Marks the entry Error only when its cell was changed, so finished entries keep
                // their status.
                task.Status = LeaveTermStatus.Error;
                gdBase.GetCellRange(rowIndex, (int)colField).StyleNew.ForeColor = StatusCommon.ColorFailure;
                gdBase[rowIndex, (int)colField] = SSConstLanguage.LanguageData.StGridFailure;
            }
        }
        #endregion

        #region 端末一覧SQL作成
        /// <summary>
        /// 端末一覧のSQL文の生成を行います。
        /// </summary>
        /// <returns>SQL文字列</returns>
        private string CreateTermSelectSql()
        {
            // Builds the SQL text once for _DataLoad; all values in it are literals, not
            // parameters.
            StringBuilder sbuSql = new StringBuilder();
            sbuSql.AppendLine("SELECT");
            sbuSql.AppendLine("    TOU.TOU_NO_CD,");
            sbuSql.AppendLine("    R.ROOM_NO_CD,");
            sbuSql.AppendLine("    R.ROOM_NM,");
            sbuSql.AppendLine("    R.FIRST_NM,");
            sbuSql.AppendLine("    R.LAST_NM,");
            sbuSql.AppendLine("    T.TERM_ID,");
            sbuSql.AppendLine("    T.TERM_NO_CD,");
            sbuSql.AppendLine("    T.TERM_NM,");
            sbuSql.AppendLine("    T.TERM_KBN,");
            sbuSql.AppendLine("    R.ROOM_ID,");
            sbuSql.AppendLine("    R.PHONE_USE_KBN,");
            // Alias makes the GWA terminal number fill GWA_TERM_NO_CD rather than clash with
            // T.TERM_NO_CD.
            sbuSql.AppendLine("    TGWA.TERM_NO_CD GWA_TERM_NO_CD");
            sbuSql.AppendLine("FROM");
            sbuSql.AppendLine("    M_ROOM R");
            sbuSql.AppendLine("    LEFT JOIN");
            sbuSql.AppendLine("    M_TERM T");
            sbuSql.AppendLine("    ON");
            sbuSql.AppendLine("    R.ROOM_ID = T.ROOM_ID");
            // The TERM_KBN filter is in the ON clause, so rooms without a matching terminal still
            // appear with null terminal columns instead of being dropped.
            sbuSql.AppendLine("    AND T.TERM_KBN");
            //デバイスタイプ端末
            sbuSql.AppendLine(string.Format("          IN ({0}", 14));
            sbuSql.AppendLine(string.Format("              , {0})", 19));
            // Inner join: rooms without a building row are left out.
            sbuSql.AppendLine("    INNER JOIN");
            sbuSql.AppendLine("    M_TOU TOU");
            sbuSql.AppendLine("    ON");
            sbuSql.AppendLine("    R.TOU_ID = TOU.TOU_ID");
            // Second join on M_TERM, through the room's GWA_ID, for the phone step's terminal.
            sbuSql.AppendLine("    LEFT OUTER JOIN");
            sbuSql.AppendLine("    M_TERM TGWA");
            sbuSql.AppendLine("    ON");
            sbuSql.AppendLine("    R.GWA_ID = TGWA.TERM_ID");

            sbuSql.AppendLine(" WHERE");
            sbuSql.AppendLine("    R.ROOM_KBN");
            // Spread over three lines, it produces "R.ROOM_KBN IN (4, 1, 5)".
            sbuSql.AppendLine(string.Format("      IN ({0}", 4));
            sbuSql.AppendLine(string.Format("          , {0}", 1));
            sbuSql.AppendLine(string.Format("          , {0})", 5));
            // A room needs a matching terminal or a GWA terminal to be listed.
            sbuSql.AppendLine("    AND (T.TERM_ID IS NOT NULL");
            sbuSql.AppendLine("        OR");
            sbuSql.AppendLine("        TGWA.TERM_NO_CD IS NOT NULL)");
            // ORDER BY句追加。
            sbuSql.AppendLine(" ORDER BY TOU.TOU_NO_CD, R.ROOM_NO_CD, T.TERM_NO_CD;");
            return sbuSql.ToString();
        }
        #endregion

        #region AWS解約処理

        /// <summary>
        /// AWS解約処理を実施する。
        /// </summary>
        /// <param name="client">AWSServerClient。</param>
        /// <param name="leaveTaskList">解約処理対象。</param>
        /// <returns>RoomIDをキーとして、認証コードを保存するディクショナリ。</returns>
        private async Task<Dictionary<long, string>> AwsLeave(AWSServerClient client, List<LeaveTerm> leaveTaskList)
        {
            // Stays null until opened, so the finally block closes it only when the open
            // succeeded.
            System.Data.SQLite.SQLiteConnection sqlConn = null;
            // Filled as results arrive, so a failure part-way still returns the codes already
            // received.
            Dictionary<long, string> roomIdAuthCodePair = new Dictionary<long, string>();
            try
            {

                // The loop below reads and updates rooms through this one connection.
                sqlConn = SQLCommon.OpenDataBese(true);
                // 画面表示状態を解約実行中へ変更
                await Task.Run(async () =>
                {
                    // One server call per distinct room, run on a pool thread so the UI stays
                    // responsive; grid updates from it go through Invoke.
                    foreach (var leaveRoomId in leaveTaskList.Select(x => x.RoomId).Distinct())
                    {
                        this.Invoke(new MethodInvoker(() => this.MobileDisableStatusChanged(leaveRoomId, EDispStatus.Execute)));

                        // 解約処理を実行
                        var leaveResult = (await client.LeaveAsync(_thing.AWS_PROPERTY_ID, new List<long>() { leaveRoomId }));
                        // Each result's room ID must be unique across the run, because
                        // Dictionary.Add throws on a repeated key and that exception ends the step
                        // in the catch.
                        foreach (var aresult in leaveResult.Data)
                        {
                            // The code is stored whatever the status, so later steps can read it
                            // for any room the server answered.
                            roomIdAuthCodePair.Add(aresult.RoomID, aresult.RoomAuthCode);

                            // Status codes are compared as text; only "200" counts as success.
                            if (aresult.StatusCode == "200")
                            {

                                // Builds the filter by interpolating the numeric room ID;
                                // FirstOrDefault gives null when no row matches.
                                var room = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_ROOM>(sqlConn, $"{nameof(M_ROOM.ROOM_ID)}  =  {aresult.RoomID}").FirstOrDefault();
                                if (room != null)
                                {
                                    // 部屋情報に保存
                                    SQLCommon.Transaction(sqlConn, (conn, trans) =>
                                    {
                                        room.AWS_ROOM_AUTH_CODE = aresult.RoomAuthCode;
                                        room.Update(sqlConn);
                                        // InitializeRoomInfo saves the cached room later: it must carry the new code too.
                                        SystemDataList.RoomList.First(x => x.ROOM_ID == room.ROOM_ID).AWS_ROOM_AUTH_CODE = room.AWS_ROOM_AUTH_CODE;

                                        trans.Commit();
                                    });

                                    // 通知先情報を更新
                                    if (Room.CanSendNotification((ERoomKbn)room.ROOM_KBN))
                                    {
                                        SQLCommon.Transaction(sqlConn, (conn, trans) =>
                                        {
                                            this.UpdateDestinationHeadeInfo(sqlConn, room.ROOM_ID);

                                            trans.Commit();
                                        });
                                    }

                                    this.Invoke(new MethodInvoker(() => this.MobileDisableStatusChanged(aresult.RoomID, EDispStatus.Success)));
                                }
                                else
                                {
                                    // The server succeeded but the room is missing locally: the
                                    // cell shows failure, but the entries are not marked Error.
                                    this.Invoke(new MethodInvoker(() => this.MobileDisableStatusChanged(aresult.RoomID, EDispStatus.Failure)));
                                }
                            }
                            else
                            {
                                this.Invoke(new MethodInvoker(() => this.MobileDisableStatusChanged(aresult.RoomID, EDispStatus.Failure)));

                                // Marks the entries of the room that was sent, leaveRoomId, not
                                // aresult.RoomID.
                                foreach (var task in leaveTaskList.Where(x => x.RoomId == leaveRoomId))
                                {
                                    task.Status = LeaveTermStatus.Error;
                                }
                            }
                        }
                    }
                });
            }
            catch (Exception e)
            {
                // Any exception from the loop ends all remaining rooms; SetStatusFailure with room
                // widening turns every unfinished mobile cell into failure.
                AppCommon.Logger.Error(e);

                // 処理中のすべてのものを失敗として登録
                this.SetStatusFailure(leaveTaskList, _EField.LS_LEAVE_MOB_STAT, true);
            }
            finally
            {
                if (sqlConn != null)
                {
                    // SQL接続クローズ
                    SQLCommon.CloseDataBese(ref sqlConn);
                }
            }

            // The caller uses null to skip the QR step, so an empty dictionary here still lets
            // that step run.
            return roomIdAuthCodePair;
        }
        #endregion

        #region 中継器初期化

        /// <summary>
        /// 中継器の初期化を行う。
        /// </summary>
        /// <param name="leaveTaskList">解約処理対象。</param>
        private async Task<List<Initializer.TermInitializeTaskStatus>> InitializeTerms(List<LeaveTerm> leaveTaskList)
        {
            // The connection is opened only after initialization, for the per-user data reset.
            System.Data.SQLite.SQLiteConnection sqlConn = null;
            List<Initializer.TermInitializeTaskStatus> termInitializeResult = new List<Initializer.TermInitializeTaskStatus>();
            try
            {
                // Address family follows the configured transmission setting; any value other than
                // "IPv6" selects IPv4.
                var family = SupportTool.ConfigFiles.MainDataList.SystemData.Transmission == "IPv6" ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork;

                var initializer = new Initializer(family);
                // Progress events arrive on the initializer's threads and are moved to the UI
                // thread by the handler.
                initializer.TermInitializeTaskStatusChanged += this.TermInitializeTaskStatusChanged;

                var initrializeTermList = new List<Initializer.InitializationTerm>();
                foreach (var term in leaveTaskList)
                {
                    // Entries that failed in the server step are not reset.
                    if (term.Status != LeaveTermStatus.Executing)
                    {
                        continue;
                    }

                    initrializeTermList.Add(new Initializer.InitializationTerm(term.TermNo, (EDeviceKbn)term.TermKbn, term.RemoteHost, term.Id1, term.Password1, term.Id2, term.Password2));
                }

                // Factory-reset mode with the configured wait time; the result holds one status
                // per terminal sent.
                termInitializeResult = await initializer.StartInitializeAsync(initrializeTermList, TerminalInitializeMode.FactoryReset, SupportTool.ConfigFiles.MainDataList.SupportData.iGetWaitInitializationTime);

                // 失敗したものを解約失敗として登録。
                foreach (var task in leaveTaskList)
                {
                    // Entries with no result, including those skipped above, count as failed.
                    // Example: an entry already in Error gets no result and stays Error.
                    if (termInitializeResult.FirstOrDefault(x => x.TermInfo.TermNo == task.TermNo)?.Status != Initializer.InitializeTaskStatus.Successful)
                    {
                        task.Status = LeaveTermStatus.Error;
                    }
                }

                // "初期化完了"と判断された中継器のみに、カード認証情報初期化処理実施
                sqlConn = SQLCommon.OpenDataBese(true);
                foreach (var task in termInitializeResult)
                {
                    if (task.Status != Initializer.InitializeTaskStatus.Successful)
                    {
                        continue;
                    }
                    // Runs only for terminals whose reset succeeded.
                    InitializeUser.InitializeUserData(sqlConn, task.TermInfo.TermNo);
                }
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error(e);
                // Without room widening, only this step's unfinished cells of the given entries
                // turn to failure.
                this.SetStatusFailure(leaveTaskList, _EField.LS_LEAVE_INIT_STAT, false);
            }
            finally
            {
                // SQL接続クローズ
                SQLCommon.CloseDataBese(ref sqlConn);
            }
            // Empty when the exception came before the initializer returned, so UpdateQrCode then
            // finds no successful terminal.
            return termInitializeResult;
        }

        #endregion

        #region QRコード画像更新処理

        /// <summary>
        /// QRコード画像更新処理を実施する
        /// </summary>
        /// <param name="leaveTaskList">解約処理対象。</param>
        /// <param name="roomIdAuthCodePair">部屋IDと、認証コードをセットするディクショナリ。</param>
        /// <param name="initializeResult">中継器初期化結果。</param>
        private async Task UpdateQrCode(List<LeaveTerm> leaveTaskList, Dictionary<long, string> roomIdAuthCodePair, List<Initializer.TermInitializeTaskStatus> initializeResult)
        {
            // Opened for the room check before the send and reused to record results after it.
            System.Data.SQLite.SQLiteConnection sqlConn = null;
            try
            {
                var qrCodeSendTask = new List<QrCodeSender.QrCodeSendTerm>();

                sqlConn = SQLCommon.OpenDataBese(true);
                // The list given here already holds only QR-capable associated entries.
                foreach (var leaveTask in leaveTaskList)
                {
                    // Qr画像送信対象か確認する(中継機がエラーのものは送信対象外)
                    var initializeTarget = initializeResult.FirstOrDefault(x => x.TermInfo.TermNo == leaveTask.TermNo);
                    // A terminal without a successful reset result gets no image.
                    if (initializeTarget?.Status != Initializer.InitializeTaskStatus.Successful)
                    {
                        continue;
                    }

                    // With no TERM_KBN IxgAsp terminal in the room, the image is deleted; otherwise
                    // Clear mode is used, and on completion the term records the room's auth code.
                    // The same literal 19 appears in CreateTermSelectSql and _GridDataSetup.
                    if (DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, $"{nameof(M_ROOM.ROOM_ID)} = '{leaveTask.RoomId}' AND {nameof(M_TERM.TERM_KBN)} = 19").ToList().Count <= 0)
                    {
                        // Looks up the room's code from AwsLeave; a room missing from the
                        // dictionary raises KeyNotFoundException, which the catch turns into
                        // failure for all unfinished QR cells.
                        qrCodeSendTask.Add(new QrCodeSender.QrCodeSendTerm(leaveTask.TermNo,
                                                                           (EDeviceKbn)leaveTask.TermKbn,
                                                                           leaveTask.RemoteHost,
                                                                           leaveTask.Id1,
                                                                           leaveTask.Password1,
                                                                           leaveTask.Id2,
                                                                           leaveTask.Password2,
                                                                           roomIdAuthCodePair[leaveTask.RoomId],
                                                                           PngUploadMode.Delete));
                    }
                    else
                    {
                        qrCodeSendTask.Add(new QrCodeSender.QrCodeSendTerm(leaveTask.TermNo,
                                                                           (EDeviceKbn)leaveTask.TermKbn,
                                                                           leaveTask.RemoteHost,
                                                                           leaveTask.Id1,
                                                                           leaveTask.Password1,
                                                                           leaveTask.Id2,
                                                                           leaveTask.Password2,
                                                                           roomIdAuthCodePair[leaveTask.RoomId],
                                                                           PngUploadMode.Delete));
                    }
                }

                // Images are built in the temporary directory, and the key file next to the
                // executable is used for the SFTP upload.
                var qrGenerate = new QrCodeSender
                {
                    TempDirectory = SupportTool.Commons.SupportToolPath.ThingTempDirectoryPath,
                    SftpPrivateKeyFilePath = AppDomain.CurrentDomain.BaseDirectory + "\\id_rsa",
                };

                qrGenerate.QrImageSendTaskStatusChanged += this.QrImageSendTaskStatusChanged;
                // Upload concurrency is capped by the configured maximum thread count.
                var sendTasks = await qrGenerate.UpdateQrImageAsync(qrCodeSendTask, SupportTool.ConfigFiles.MainDataList.SupportData.PicturefileUlThreadMax);

                foreach (var task in sendTasks)
                {

                    // Only successful uploads write back to the terminal row.
                    if (task.Status == QrCodeSender.QrImageSendStatus.UpdateSuccessful)
                    {
                        // Parameterized lookup by terminal number; a missing row is skipped
                        // without error.
                        M_TERM termInfo = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(
                            sqlConn,
                            "TERM_NO_CD = @TermNo",
                            null,
                            null,
                            new System.Data.SQLite.SQLiteParameter("@TermNo", task.TermInfo.TermNo)).FirstOrDefault();
                        if (termInfo != null)
                        {
                            // Delete mode records the room's new auth code as the one applied to
                            // the terminal; any other mode stores an empty string.
                            if (task.TermInfo.Mode == PngUploadMode.Delete)
                            {
                                termInfo.REFECTED_AWS_ROOM_AUTH_CODE = roomIdAuthCodePair[termInfo.ROOM_ID];
                            }
                            else
                            {
                                termInfo.REFECTED_AWS_ROOM_AUTH_CODE = "";
                            }
                            termInfo.Update(sqlConn);
                        }
                    }
                    else
                    {
                        // Failed uploads mark their entry Error; a result for an unknown terminal
                        // throws, so the catch marks every unfinished QR cell as failed.
                        LeaveTerm leaveTerm = leaveTaskList.FirstOrDefault(x => x.TermNo == task.TermInfo.TermNo);
                        if (leaveTerm == null)
                        {
                            AppCommon.Logger.Error("TermNo[" + task.TermInfo.TermNo + "]: NOT FOUND.");
                            throw new InvalidOperationException();
                        }
                        leaveTerm.Status = LeaveTermStatus.Error;
                    }
                }
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error(e);

                // 処理中のすべてのものを失敗として登録
                this.SetStatusFailure(leaveTaskList, _EField.LS_LEAVE_QR_STAT, false);
            }
            finally
            {
                if (sqlConn != null)
                {
                    // SQL接続クローズ
                    SQLCommon.CloseDataBese(ref sqlConn);
                }
            }
        }
        #endregion

        #region 電話転送解除

        /// <summary>
        /// 電話転送解除処理
        /// </summary>
        /// <param name="leaveTaskList">解約処理対象。</param>
        private async Task _TypePhoneMoveOutAsync(List<LeaveTerm> leaveTaskList)
        {
            // Declared outside the try so the Task.Run task can be awaited inside it.
            Task task;
            try
            {

                // 解約成功部屋を抽出
                var leaveSuccessTaskList = leaveTaskList.Where(x => x.Status == LeaveTermStatus.Executing).ToList();

                // 全ての部屋に接続している構内PHSと電話機の問い合わせで機能フラグを初期化
                var isExceptionOccurred = false;
                // Runs Parallel.ForEach on a pool thread so the UI thread stays free during the
                // blocking sends.
                task = Task.Run(() =>
                {
                    // One worker per distinct GWA terminal that serves a room with an Executing
                    // entry; GWA numbers blanked by _DataLoad are excluded.
                    Parallel.ForEach(_termList.Where(x => !string.IsNullOrEmpty(x.GWA_TERM_NO_CD) && leaveSuccessTaskList.Any(y => y.RoomId == x.ROOM_ID)).Select(x => x.GWA_TERM_NO_CD).Distinct(), gwaNo =>
                    {
                        // Every worker shares the same flag and the same LeaveTerm objects;
                        // _TypePhoneMoveOut locks _lockObject when it writes them.
                        this._TypePhoneMoveOut(leaveSuccessTaskList, gwaNo, ref isExceptionOccurred);
                    });
                });

                // Waits for the single task; exceptions that escape the workers come out here and
                // go to the catch.
                await Task.WhenAll(new Task[] { task });

                // A worker caught an exception; SetStatusFailure widened to rooms turns the
                // unfinished phone cells into failure.
                if (isExceptionOccurred)
                {
                    this.SetStatusFailure(leaveTaskList, _EField.LS_LEAVE_PHONE_STAT, true);
                }
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error(e, e.Message);

                this.SetStatusFailure(leaveTaskList, _EField.LS_LEAVE_PHONE_STAT, true);
            }
        }

        /// <summary>
        /// 電話転送解除処理
        /// </summary>
        /// <param name="leaveSuccessTaskList">解約成功部屋</param>
        /// <param name="gwaNo">関連端末番号</param>
        /// <param name="isExceptionOccurred">異常判定フラグ</param>
        private void _TypePhoneMoveOut(List<LeaveTerm> leaveSuccessTaskList, string gwaNo, ref bool isExceptionOccurred)
        {
            // Exceptions are caught per GWA terminal, so one failing terminal does not stop the
            // other workers.
            try
            {
                // The indexer throws for a GWA number missing from the configuration; that lands
                // in the catch and sets the flag.
                var address = SupportTool.ConfigFiles.MainDataList.TerminalBaseList[gwaNo].Ipv4AddressOrIpv6AddressOrHostNameGet();

                // 構内PHSへIXHome関連端末機能フラグ初期化処理対象部屋の電話機の問合せ
                var tsns = new List<TermFirmVersionInfo>() { new TermFirmVersionInfo(gwaNo, address, EDeviceKbn.IxgwGw) };
                // Queries the firmware version with the configured broadcast wait; the result
                // decides whether the forwarding command is sent.
                TermFirmVersion.Get(tsns, TimeSpan.FromMilliseconds(SupportTool.ConfigFiles.MainDataList.SupportData.iBroadCastWaitTime), CancellationToken.None);
                var isPhase1A = tsns.Any(x => x.IsPhase1ATerm());
                // Loops over every successful room, and the check below keeps only rooms served by
                // this GWA terminal.
                foreach (var leaveRoomId in leaveSuccessTaskList.Select(x => x.RoomId).Distinct())
                {
                    // IXHome関連端末が設定されていない部屋は対象外とする
                    var termInfo = _termList.Where(y => y.GWA_TERM_NO_CD == gwaNo).FirstOrDefault(y => y.ROOM_ID == leaveRoomId);
                    if (termInfo == null || termInfo.PHONE_USE_KBN == 0)
                    {
                        continue;
                    }

                    // The lock keeps the parallel workers' status updates and writes to shared
                    // entries one at a time.
                    lock (_lockObject)
                    {
                        // When the query found no Phase 1A terminal, the room is shown as
                        // successful without sending the command.
                        if (isPhase1A == false)
                        {
                            // Ph1A端末のみの場合、転送無も0版端末は対象となるため、初期化成功表示
                            this.Invoke(new MethodInvoker(() => this.PhoneInitializeStatusChanged(leaveRoomId, EDispStatus.Success)));
                            continue;
                        }

                        this.Invoke(new MethodInvoker(() => this.PhoneInitializeStatusChanged(leaveRoomId, EDispStatus.Execute)));
                    }
                    // Identifies the room by building number and room number, not by room ID.
                    var tsn = new IxCmdTypePhoneMoveOutReq()
                    {
                        TouNo = termInfo.TOU_NO_CD,
                        RoomNo = termInfo.ROOM_NO_CD
                    };

                    // TcpCmdSendAndReceiveRetry returns false when no exchange succeeded; the
                    // response itself is not examined.
                    var nc = new NetworkCommon();
                    //IpAddress取得できない場合もあるかもしれないので　リトライ
                    if (nc.TcpCmdSendAndReceiveRetry(out IxCmdTypePhoneMoveOutRes result, gwaNo, address, tsn))
                    {
                        lock (_lockObject)
                        {
                            this.Invoke(new MethodInvoker(() => this.PhoneInitializeStatusChanged(leaveRoomId, EDispStatus.Success)));
                        }
                    }
                    else
                    {
                        lock (_lockObject)
                        {
                            this.Invoke(new MethodInvoker(() => this.PhoneInitializeStatusChanged(leaveRoomId, EDispStatus.Failure)));
                            // Entries are shared with the other workers, so they are marked Error
                            // inside the lock.
                            leaveSuccessTaskList.Where(x => x.RoomId == leaveRoomId).ToList().ForEach(x => x.Status = LeaveTermStatus.Error);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error(e, e.Message);

                lock (_lockObject)
                {
                    // Only sets the flag; the caller decides which cells become failures.
                    isExceptionOccurred = true;
                }
            }
        }

        #endregion

        #region ロックパスワード状況初期化処理

        /// <summary>
        /// ロックパスワード状況初期化処理
        /// </summary>
        private void InitializeRoomInfo(List<LeaveTerm> leaveTaskList)
        {
            // Steps shown in the grid first, then database changes in one transaction, then a
            // reload that refreshes names and the cached room list.
            System.Data.SQLite.SQLiteConnection sqlConn = null;
            try
            {
                // 解約実行中をセット
                var roomIdList = leaveTaskList.Where(x => x.Status == LeaveTermStatus.Executing).Select(x => x.RoomId).Distinct().ToList();
                // Every row of a room that still has an Executing entry shows executing, including
                // rows that were not ticked.
                for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
                {
                    // Reads the hidden room ID; the cell is set for every row in _GridDataSetup.
                    long roomId = long.Parse(gdBase.Rows[i][(int)_EField.LS_LEAVE_ROOM_ID].ToString());

                    if (roomIdList.Contains(roomId))
                    {
                        gdBase.GetCellRange(i, (int)_EField.LS_LEAVE_SETTING_STAT).StyleNew.ForeColor = StatusCommon.ColorDefault;
                        gdBase.SetData(i, (int)_EField.LS_LEAVE_SETTING_STAT, SSConstLanguage.LanguageData.StGridExec);
                    }
                }

                // Repaints now so the executing state shows before the database work runs on this
                // thread.
                gdBase.Refresh();

                bool IsUpdate = false;

                sqlConn = SQLCommon.OpenDataBese(true);
                // 部屋情報初期化
                var updateRoomIdList = new List<long>();
                // Each room update and the related table changes below share one transaction on
                // this connection.
                SQLCommon.Transaction(sqlConn, (conn, trans) =>
                {
                    foreach (var termInfo in leaveTaskList)
                    {
                        if (termInfo.Status != LeaveTermStatus.Executing)
                        {
                            continue;
                        }

                        // Several entries can share a room, and it is cleared only once.
                        if (updateRoomIdList.Contains(termInfo.RoomId))
                        {
                            // 既に更新した部屋なので。更新しない。
                            continue;
                        }

                        // Edits the cached room object, so the cache and the database hold the
                        // same cleared names; First throws when the room is not cached.
                        var roomInfo = SystemDataList.RoomList.First(x => x.ROOM_ID == termInfo.RoomId);
                        roomInfo.FIRST_NM = "";
                        roomInfo.LAST_NM = "";
                        roomInfo.FIRST_NM_OTHER_LANGUAGES = "";
                        roomInfo.LAST_NM_OTHER_LANGUAGES = "";
                        roomInfo.Update(sqlConn);
                        IsUpdate = true;

                        // 部屋に関連する情報も初期化する。
                        this.InitFullkeyCallThumbnailInfo(sqlConn, termInfo.RoomId);
                        this.InitQuickSelectionThumbnailInfo(sqlConn, termInfo.RoomId);
                        this.InitSgCallRestrictionDetThumbnailInfo(sqlConn, termInfo.RoomId);

                        this.DeleteUnlockTenkeyInfo(sqlConn, termInfo.RoomId);
                        this.DeletePhoneNumberInfo(sqlConn, termInfo.RoomId);
                        this.DeletePhoneNumberBackupInfo(sqlConn, termInfo.RoomId);

                        updateRoomIdList.Add(termInfo.RoomId);
                    }

                    // Committed only after every room is processed; an exception before this point
                    // goes to the catch and is rethrown.
                    trans.Commit();
                });

                // 表示更新
                if (IsUpdate)
                {
                    // Reloads _termList with the same query. Temporary terminal numbers are
                    // generated again in the same order, so grid rows still match while the query
                    // returns the same rows.
                    this._DataLoad(sqlConn);

                    for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
                    {
                        // TryParseString is used because the cell value is an object.
                        var gridTermNo = SSCommon.TryParseString(gdBase.GetData(i, (int)_EField.LS_LEAVE_HIDE_TERM_NO_CD));
                        var termInfo = this._termList.FirstOrDefault(x => x.TERM_NO_CD == gridTermNo);

                        // A grid row with no reloaded terminal throws, which marks this step as
                        // failed and rethrows to Leave_Click.
                        if (termInfo == null)
                        {
                            AppCommon.Logger.Error("TermNo[" + gridTermNo + "]: NOT FOUND.");
                            throw new InvalidOperationException();
                        }

                        gdBase.SetData(i, (int)_EField.LS_LEAVE_FIRST_NAME, termInfo.FIRST_NM);
                        gdBase.SetData(i, (int)_EField.LS_LEAVE_LAST_NAME, termInfo.LAST_NM);

                        // Finished is shown only for rooms updated here, and disuse cells keep
                        // their text.
                        if (updateRoomIdList.Contains(termInfo.ROOM_ID) && IsNotDisuseStatus(i, _EField.LS_LEAVE_SETTING_STAT))
                        {
                            gdBase.GetCellRange(i, (int)_EField.LS_LEAVE_SETTING_STAT).StyleNew.ForeColor = StatusCommon.ColorFin;
                            gdBase.SetData(i, (int)_EField.LS_LEAVE_SETTING_STAT, SSConstLanguage.LanguageData.StGridFin);
                        }
                    }

                    // ListLeave後で利用しているため、再構築を行う
                    ConfigFiles.SystemDataList.Reload(sqlConn, ConfigFiles.SystemDataList.EReloadData.Room);
                }
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error(e);

                // Widened to rooms, then rethrown so Leave_Click shows the failure message after
                // closing the loading form.
                this.SetStatusFailure(leaveTaskList, _EField.LS_LEAVE_SETTING_STAT, true);
                throw;
            }
            finally
            {
                // SQL接続クローズ
                SQLCommon.CloseDataBese(ref sqlConn);
            }
        }

        /// <summary>
        /// フルキー短縮番号の 容量削減対応 追加 2016/ 2/4
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="roomId"></param>
        private void InitFullkeyCallThumbnailInfo(System.Data.SQLite.SQLiteConnection sqlConn, long roomId)
        {
            // Runs on the caller's connection, inside the transaction opened by
            // InitializeRoomInfo.
            string query = "UPDATE T_FULLKEY_CALL SET THUMBNAIL_NO=0 WHERE ROOM_ID=@RoomId";
            List<System.Data.Common.DbParameter> parameters = new List<System.Data.Common.DbParameter>()
            {
                new System.Data.SQLite.SQLiteParameter("@RoomId", roomId),
            };

            sqlConn.ExecuteNonQuery(query, parameters.ToArray());
        }


        /// <summary>
        /// 解約するとサムネイル情報をリセットする 追加 2016/ 2/4
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="roomId"></param>
        private void InitQuickSelectionThumbnailInfo(System.Data.SQLite.SQLiteConnection sqlConn, long roomId)
        {
            // Same pattern as InitFullkeyCallThumbnailInfo, applied to the quick-selection table.
            string query = "UPDATE T_QUICK_SELECTION SET THUMBNAIL_NO=0 WHERE ROOM_ID=@RoomId";
            List<System.Data.Common.DbParameter> parameters = new List<System.Data.Common.DbParameter>()
            {
                new System.Data.SQLite.SQLiteParameter("@RoomId", roomId),
            };

            sqlConn.ExecuteNonQuery(query, parameters.ToArray());
        }
        /// <summary>
        /// 着信規制 解約ボタン押下後に着信規制明細情報の 画像識別番号を「0:画像なし」にする 追加2016/4/24
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="roomId"></param>
        private void InitSgCallRestrictionDetThumbnailInfo(System.Data.SQLite.SQLiteConnection sqlConn, long roomId)
        {
            // Same pattern, applied to the call-restriction detail table.
            string query = "UPDATE T_SG_CALL_RESTRICTION_DET SET THUMBNAIL_NO=0 WHERE ROOM_ID=@RoomId";
            List<System.Data.Common.DbParameter> parameters = new List<System.Data.Common.DbParameter>()
            {
                new System.Data.SQLite.SQLiteParameter("@RoomId", roomId),
            };

            sqlConn.ExecuteNonQuery(query, parameters.ToArray());
        }

        /// <summary>
        /// モバイル側から着信規制先の情報を削除
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="roomId"></param>
        private void UpdateDestinationHeadeInfo(System.Data.SQLite.SQLiteConnection sqlConn, long roomId)
        {
            // Marks only rows with MOBILE_KBN 1, setting MOBILE_DELETE_KBN to 1; nameof keeps the
            // column names tied to the entity properties.
            string query = "UPDATE T_DESTINATION_HEADER " +
                      string.Format("SET {0}={1} ", nameof(T_DESTINATION_HEADER.MOBILE_DELETE_KBN), 1) +
                      "WHERE ROOM_ID=@RoomId" +
                      string.Format(" AND {0}={1}", nameof(T_DESTINATION_HEADER.MOBILE_KBN), 1);
            List<System.Data.Common.DbParameter> parameters = new List<System.Data.Common.DbParameter>()
            {
                new System.Data.SQLite.SQLiteParameter("@RoomId", roomId),
            };

            sqlConn.ExecuteNonQuery(query, parameters.ToArray());
        }

        /// <summary>
        /// 解錠テンキー認証情報を削除する。
        /// </summary>
        /// <param name="sqlConn">sql接続。</param>
        /// <param name="roomId">部屋ID。</param>
        private void DeleteUnlockTenkeyInfo(System.Data.SQLite.SQLiteConnection sqlConn, long roomId)
        {
            // Removes every unlock-tenkey row of the room; the caller's transaction decides
            // whether it is kept.
            string query = "DELETE FROM T_UNLOCK_TENKEY WHERE ROOM_ID=@RoomId";
            List<System.Data.Common.DbParameter> parameters = new List<System.Data.Common.DbParameter>()
            {
                new System.Data.SQLite.SQLiteParameter("@RoomId", roomId),
            };
            sqlConn.ExecuteNonQuery(query, parameters.ToArray());
        }

        /// <summary>
        /// リダイアル受話情報を削除する。
        /// </summary>
        /// <param name="sqlConn">sql接続。</param>
        /// <param name="roomId">部屋ID。</param>
        private void DeletePhoneNumberInfo(System.Data.SQLite.SQLiteConnection sqlConn, long roomId)
        {
            // Removes every row of the room from T_PHONE_NUMBER.
            string query = "DELETE FROM T_PHONE_NUMBER WHERE ROOM_ID=@RoomId";
            List<System.Data.Common.DbParameter> parameters = new List<System.Data.Common.DbParameter>()
            {
                new System.Data.SQLite.SQLiteParameter("@RoomId", roomId),
            };
            sqlConn.ExecuteNonQuery(query, parameters.ToArray());
        }

        /// <summary>
        /// リダイアル送話情報を削除する。
        /// </summary>
        /// <param name="sqlConn">sql接続。</param>
        /// <param name="roomId">部屋ID。</param>
        private void DeletePhoneNumberBackupInfo(System.Data.SQLite.SQLiteConnection sqlConn, long roomId)
        {
            // Removes every row of the room from T_PHONE_NUMBER_BACKUP.
            string query = "DELETE FROM T_PHONE_NUMBER_BACKUP WHERE ROOM_ID=@RoomId";
            List<System.Data.Common.DbParameter> parameters = new List<System.Data.Common.DbParameter>()
            {
                new System.Data.SQLite.SQLiteParameter("@RoomId", roomId),
            };
            sqlConn.ExecuteNonQuery(query, parameters.ToArray());
        }



        #endregion

        /// <summary>
        /// 解約リスト作成
        /// </summary>
        private List<LeaveTerm> CreateLeaveTermList()
        {
            // One entry per ticked row, in grid order, including rows whose terminal is not
            // configured.
            var list = new List<LeaveTerm>();

            // Uses the same family rule as InitializeTerms, so the address column read below
            // matches the family used there.
            var family = SupportTool.ConfigFiles.MainDataList.SystemData.Transmission == "IPv6" ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork;

            for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
            {
                // Select cells hold the text "True" or "False"; _GridDataSetup writes "False" when
                // it adds a row.
                if (gdBase.Rows[i][(int)_EField.LS_LEAVE_SELECT].ToString().Equals("True"))
                {
                    // 画面に表示されているデータを元に解約リストを作成
                    var item = new LeaveTerm();
                    // Hidden terminal number, which can be a temporary one such as
                    // "temporaryTermNo1" for a room with no terminal.
                    item.TermNo = gdBase.Rows[i][(int)_EField.LS_LEAVE_HIDE_TERM_NO_CD].ToString();

                    // 中継機情報の取得
                    if (SupportTool.ConfigFiles.MainDataList.TerminalBaseList.ContainsKey(item.TermNo))
                    {
                        // Two ID and password pairs are read from the terminal's configuration.
                        SupportTool.ConfigFiles.MainDataList.TerminalBaseList[item.TermNo].GetCommunicationIdPassword(out string id1, out string password1, out string id2, out string password2);
                        item.Id1 = id1;
                        item.Password1 = password1;
                        item.Id2 = id2;
                        item.Password2 = password2;

                        Dictionary<string, string> dicTermInfo = SupportTool.ConfigFiles.MainDataList.TerminalBaseList[item.TermNo].TerminalData;

                        // Chooses the IPv4 or IPv6 source-address key; the dictionary indexer
                        // throws when the key is missing.
                        var col = family == System.Net.Sockets.AddressFamily.InterNetwork ? "NE_IPV4_SRC_ADDR" : "NE_IPV6_SRC_ADDR";
                        // An address that does not parse leaves RemoteHost null rather than
                        // failing here.
                        if (IPAddress.TryParse(dicTermInfo[col], out IPAddress remoteHost))
                        {
                            item.RemoteHost = remoteHost;
                        }

                        item.TermKbn = SSCommon.TryParseInt32(dicTermInfo["BI_DEVICE_TYPE"]);
                    }
                    else
                    {
                        // Takes the default TERM_KBN of a new M_TERM; Leave_Click uses that value
                        // to exclude these entries from the device steps.
                        item.TermKbn = new M_TERM().TERM_KBN;
                    }

                    // 部屋IDは、画面上。表示しないので非表示で保存している物を利用する
                    item.RoomId = long.Parse(gdBase.Rows[i][(int)_EField.LS_LEAVE_ROOM_ID].ToString());

                    list.Add(item);
                }
            }

            return list;
        }

        #endregion

        #region データ読込
        /// <summary>
        /// 端末データの読込を行います。
        /// </summary>
        private void _DataLoad(System.Data.SQLite.SQLiteConnection sqlConn)
        {
            // 部屋、端末情報取得
            System.Data.SQLite.SQLiteCommand sqlCommand = sqlConn.CreateCommand();
            // The command text comes from CreateTermSelectSql.
            sqlCommand.CommandText = CreateTermSelectSql();
            // Sorts by building number as text, then room number as a number, with non-numeric
            // room numbers last. Example: "10", "2" and "A" give 2, 10, A.
            _termList = NorveviaDbEntityLight.FetchToNewInstances<SlectTermSqlResult>(sqlCommand).OrderBy(x => x.TOU_NO_CD).ThenBy(x => int.TryParse(x.ROOM_NO_CD, out int r) ? r : int.MaxValue).ToList();

            foreach (var term in _termList)
            {
                // Blanks a GWA number whose configured terminal has no association key; numbers
                // missing from the configuration are kept.
                if (!IsAssociated(term.GWA_TERM_NO_CD))
                {
                    //関連端末情報出力不正の場合関連端末情報なしの端末として扱う
                    term.GWA_TERM_NO_CD = "";
                }
            }
            // Drops rows that have no terminal and cannot take part in the phone step.
            _termList.RemoveAll(x => string.IsNullOrEmpty(x.TERM_NO_CD) && (string.IsNullOrEmpty(x.GWA_TERM_NO_CD) || x.PHONE_USE_KBN == 0));

            // 仮端末番号のナンバリング
            int temporaryTermNo = 1;
            // Rows without a terminal get numbers such as "temporaryTermNo1" and
            // "temporaryTermNo2", in list order, so GetRowIndex and the hidden column have a key
            // for them.
            foreach (var term in _termList.Where(x => string.IsNullOrEmpty(x.TERM_NO_CD)).ToList())
            {
                term.TERM_NO_CD = _temporaryTermNo + (temporaryTermNo++).ToString();
            }
        }


        #endregion

        #region メソッド

        #region Gridセットアップ

        /// <summary>
        /// Gridのセットアップを行います。
        /// </summary>
        /// <param name="grid">IxgC1FlexGrid</param>
        private void _GridSetup(IxgC1FlexGrid grid)
        {
            // The names of the _EField members give the column list, so column order follows the
            // enum.
            grid.RowsColsSetup(Enum.GetNames(typeof(_EField)), 0, new string[] {
                        "LS_LEAVE_TOU_NO_CD",
                        "LS_LEAVE_ROOM_NO_CD",
                        "LS_LEAVE_ROOM_NM",
                        "LS_LEAVE_TERM_NO_CD",
                        "LS_LEAVE_TERM_NM",
                        "LS_LEAVE_FIRST_NAME",
                        "LS_LEAVE_LAST_NAME",
                        "LS_LEAVE_MOB_STAT",
                        "LS_LEAVE_INIT_STAT",
                        "LS_LEAVE_QR_STAT",
                        "LS_LEAVE_PHONE_STAT",
                        "LS_LEAVE_SETTING_STAT",
                        "LS_LEAVE_ROOM_ID",
                        "LS_LEAVE_HIDE_TERM_NO_CD" });
        }

        /// <summary>
        /// グリッドの処理ステータスをクリア
        /// </summary>
        private void ClearGridStatus()
        {
            // Resets every non-disuse status cell to not executed before a run, so results from an
            // earlier run are not mixed in.
            for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
            {
                // 処理対象全てに未実行をセット
                if (IsNotDisuseStatus(i, _EField.LS_LEAVE_INIT_STAT)) { this.gdBase.GetCellRange(i, (int)_EField.LS_LEAVE_INIT_STAT).StyleNew.ForeColor = StatusCommon.ColorDefault; this.gdBase.Rows[i][(int)_EField.LS_LEAVE_INIT_STAT] = SSConstLanguage.LanguageData.StGridNotExec; }
                // The mobile and QR columns are reset only with server registration.
                if (_isAwsUploaded)
                {
                    if (IsNotDisuseStatus(i, _EField.LS_LEAVE_QR_STAT)) { this.gdBase.GetCellRange(i, (int)_EField.LS_LEAVE_QR_STAT).StyleNew.ForeColor = StatusCommon.ColorDefault; this.gdBase.Rows[i][(int)_EField.LS_LEAVE_QR_STAT] = SSConstLanguage.LanguageData.StGridNotExec; }
                    if (IsNotDisuseStatus(i, _EField.LS_LEAVE_MOB_STAT)) { this.gdBase.GetCellRange(i, (int)_EField.LS_LEAVE_MOB_STAT).StyleNew.ForeColor = StatusCommon.ColorDefault; this.gdBase.Rows[i][(int)_EField.LS_LEAVE_MOB_STAT] = SSConstLanguage.LanguageData.StGridNotExec; }
                }
                if (IsNotDisuseStatus(i, _EField.LS_LEAVE_PHONE_STAT)) { this.gdBase.GetCellRange(i, (int)_EField.LS_LEAVE_PHONE_STAT).StyleNew.ForeColor = StatusCommon.ColorDefault; this.gdBase.Rows[i][(int)_EField.LS_LEAVE_PHONE_STAT] = SSConstLanguage.LanguageData.StGridNotExec; }
                if (IsNotDisuseStatus(i, _EField.LS_LEAVE_SETTING_STAT)) { this.gdBase.GetCellRange(i, (int)_EField.LS_LEAVE_SETTING_STAT).StyleNew.ForeColor = StatusCommon.ColorDefault; this.gdBase.Rows[i][(int)_EField.LS_LEAVE_SETTING_STAT] = SSConstLanguage.LanguageData.StGridNotExec; }
            }
        }

        /// <summary>
        /// Gridデータセットアップ
        /// </summary>
        private void _GridDataSetup()
        {
            // Terminals whose TERM_KBN passes Device.CanLeaveMasterDevice count as master devices.
            var canLeaveMasterDeviceList
                = _termList
                    .Where(
                        x => !string.IsNullOrEmpty(x.TERM_KBN)
                          && Device.CanLeaveMasterDevice(Device.IntToEnum(SSCommon.TryParseInt32(x.TERM_KBN))))
                    .ToList();

            // Rooms that have a master device; the list also grows in the loop below, to show one
            // row per room without one.
            var masterDevoceTermIdList = canLeaveMasterDeviceList.Select(x => x.ROOM_ID).Distinct().ToList();
            // Rooms with an associated master device; these rooms get the setting step even on
            // rows that are not editable.
            var phoneDeviceTermIdList
                = canLeaveMasterDeviceList
                    .Where(x => IsAssociated(x.TERM_NO_CD))
                    .Select(x => x.ROOM_ID)
                    .Distinct()
                    .ToList();

            foreach (var termInfo in this._termList)
            {
                var isMasrerDevice
                    = !string.IsNullOrEmpty(termInfo.TERM_KBN)
                    && Device.CanLeaveMasterDevice(Device.IntToEnum(SSCommon.TryParseInt32(termInfo.TERM_KBN)));

                // A non-master row is shown only when the room has no master device, and only for
                // the first such row. Example: room 12 has two GWA-only rows; the first is shown
                // and the second skipped, because its room ID was added.
                if (!isMasrerDevice)
                {
                    if (masterDevoceTermIdList.Contains(termInfo.ROOM_ID))
                    {
                        continue;
                    }

                    // フォールド端末設定なし端末で同じ部屋IDを持つものはスキップ
                    masterDevoceTermIdList.Add(termInfo.ROOM_ID);
                }

                // Each shown terminal gets its own row.
                var row = gdBase.Rows.Add();
                row[(int)_EField.LS_LEAVE_SELECT] = "False";
                row[(int)_EField.LS_LEAVE_TOU_NO_CD] = termInfo.TOU_NO_CD;
                row[(int)_EField.LS_LEAVE_ROOM_NO_CD] = termInfo.ROOM_NO_CD;
                if (isMasrerDevice)
                {
                    row[(int)_EField.LS_LEAVE_TERM_NO_CD] = termInfo.TERM_NO_CD;
                    row[(int)_EField.LS_LEAVE_TERM_NM] = termInfo.TERM_NM;
                }
                else
                {
                    // Non-master rows show no terminal, but the hidden column still holds the
                    // terminal number, which may be a temporary one.
                    row[(int)_EField.LS_LEAVE_TERM_NO_CD] = "";
                    row[(int)_EField.LS_LEAVE_TERM_NM] = "";
                }

                row[(int)_EField.LS_LEAVE_ROOM_NM] = termInfo.ROOM_NM;
                row[(int)_EField.LS_LEAVE_ROOM_ID] = termInfo.ROOM_ID;
                row[(int)_EField.LS_LEAVE_FIRST_NAME] = termInfo.FIRST_NM;
                row[(int)_EField.LS_LEAVE_LAST_NAME] = termInfo.LAST_NM;
                // Every status starts as disuse and is switched to not executed below only when
                // that step applies to the row.
                row[(int)_EField.LS_LEAVE_INIT_STAT] = SSConstLanguage.LanguageData.Get("MSG_STAT_LEAVE_DISUSE");
                row[(int)_EField.LS_LEAVE_MOB_STAT] = SSConstLanguage.LanguageData.Get("MSG_STAT_LEAVE_DISUSE");
                row[(int)_EField.LS_LEAVE_QR_STAT] = SSConstLanguage.LanguageData.Get("MSG_STAT_LEAVE_DISUSE");
                row[(int)_EField.LS_LEAVE_PHONE_STAT] = SSConstLanguage.LanguageData.Get("MSG_STAT_LEAVE_DISUSE");
                row[(int)_EField.LS_LEAVE_SETTING_STAT] = SSConstLanguage.LanguageData.Get("MSG_STAT_LEAVE_DISUSE");
                row[(int)_EField.LS_LEAVE_HIDE_TERM_NO_CD] = termInfo.TERM_NO_CD;

                var isEditable = false;
                // Initialization and QR need an associated master device.
                if (isMasrerDevice && IsAssociated(termInfo.TERM_NO_CD))
                {
                    isEditable = true;
                    row[(int)_EField.LS_LEAVE_INIT_STAT] = SSConstLanguage.LanguageData.StGridNotExec;
                }

                // Mobile and QR steps exist only with server registration.
                if (this._isAwsUploaded)
                {
                    // The mobile step applies to every row of a room that has a TERM_KBN IxgAsp
                    // terminal, matching the room-wide mobile status updates.
                    if (this._termList.Any(x => x.ROOM_ID == termInfo.ROOM_ID && SSCommon.TryParseInt32(x.TERM_KBN) == 19))
                    {
                        isEditable = true;
                        row[(int)_EField.LS_LEAVE_MOB_STAT] = SSConstLanguage.LanguageData.StGridNotExec;
                    }

                    if (isMasrerDevice && IsAssociated(termInfo.TERM_NO_CD))
                    {
                        isEditable = true;
                        row[(int)_EField.LS_LEAVE_QR_STAT] = SSConstLanguage.LanguageData.StGridNotExec;
                    }
                }

                // The phone step needs a GWA terminal and PHONE_USE_KBN 1.
                if (!string.IsNullOrEmpty(termInfo.GWA_TERM_NO_CD) && termInfo.PHONE_USE_KBN == 1)
                {
                    isEditable = true;
                    row[(int)_EField.LS_LEAVE_PHONE_STAT] = SSConstLanguage.LanguageData.StGridNotExec;
                }

                // The setting step applies when any other step does, or when the room has an
                // associated master device.
                if (isEditable || phoneDeviceTermIdList.Contains(termInfo.ROOM_ID))
                {
                    row[(int)_EField.LS_LEAVE_SETTING_STAT] = SSConstLanguage.LanguageData.StGridNotExec;
                }

                // This colour is what GdBase_CellChecked tests to decide whether a row follows its
                // room's tick.
                this.gdBase.GetCellRange(row.Index, (int)_EField.LS_LEAVE_SELECT).StyleNew.BackColor = isEditable ? SSConst.m_ColorEditable : SSConst.m_ColorUnEditable;
            }
        }
        #endregion

        /// <summary>
        /// SelectPanelPartsListの作成
        /// </summary>
        private void _InitializeSelectPanel()
        {
            // One button on the selection panel starts the leave.
            IxgSelectPanelOneActionButton selectPanelButton = new IxgSelectPanelOneActionButton();
            selectPanelButton.LabelSet(3, SSConstLanguage.LanguageData.Get("PANEL_BTN_LEAVE"));
            // The handler signature gives the button index as the second argument, which
            // Leave_Click does not read.
            selectPanelButton.ButtonClick += Leave_Click;
            this.SelectPanelPartsList = new List<IxgSelectPanelPartsBase>() { selectPanelButton };
        }

        /// <summary>
        /// 画面入力チェック
        /// </summary>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        private bool IsInputValid(ref string errorMsg)
        {
            // Stops at the first ticked row.
            bool chk = false;

            // 未選択
            for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
            {

                if (gdBase.Rows[i][(int)_EField.LS_LEAVE_SELECT].ToString().Equals("True"))
                {
                    chk = true;
                    break;
                }
            }
            if (!chk)
            {
                errorMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_TERM_NOT_SELECTED");
                return false;
            }

            return true;
        }

        /// <summary>
        /// 端末番号から行Indexを取得する
        /// </summary>
        /// <param name="termNo">端末番号</param>
        /// <returns></returns>
        private int GetRowIndex(string termNo)
        {
            // Linear scan of the hidden terminal-number column; returns the first match, or -1
            // when none matches.
            for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
            {
                string gridTermNo = SSCommon.TryParseString(gdBase.GetData(i, (int)_EField.LS_LEAVE_HIDE_TERM_NO_CD));
                if (termNo == gridTermNo)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// 部屋IDを条件に初期化してはならない端末
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="colField"></param>
        /// <returns></returns>
        private bool IsNotDisuseStatus(int rowIndex, _EField colField)
        {
            // A status cell counts as in use when its text differs from the localized disuse text;
            // the comparison depends on the current language data.
            return gdBase.GetData(rowIndex, (int)colField).ToString() != SSConstLanguage.LanguageData.Get("MSG_STAT_LEAVE_DISUSE");
        }

        /// <summary>
        /// 関連端末がかどうかを演算する。
        /// </summary>
        /// <param name="termNo">端末番号。</param>
        /// <returns>true - 関連端末。false - 通常の端末。</returns>
        private bool IsAssociated(string termNo)
        {
            // Only a configured terminal with an empty association key counts as not associated.
            // Unknown numbers return true, so callers must exclude unconfigured terminals in other
            // ways.
            if (SupportTool.ConfigFiles.MainDataList.TerminalBaseList.ContainsKey(termNo)
             && string.IsNullOrEmpty(SupportTool.ConfigFiles.MainDataList.TerminalBaseList[termNo].TerminalData["BI_ASSOCIATION_KEY"]))
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}
