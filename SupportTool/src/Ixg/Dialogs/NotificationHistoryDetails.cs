/*
 * Shows one stored notification with a grid of its destination rooms, and runs resend, read-check
 * and delete against station terminals over TCP and, when an AWS client is given, against the
 * mobile server. The constructor loads the notification, its destination headers and their details
 * from SQLite into _headerList, fills the read-only fields and builds the grid. Grid rows follow
 * _headerList order, so a grid row minus Rows.Fixed is a list index. Send, confirm and delete
 * share one path: reset the counters, open a connection, show a progress dialog, then handle the
 * rooms one at a time, running the AWS call alongside a parallel loop over terminals before
 * repainting that room's row. Workers share the connection, _isReadCheckFailure and the entity
 * updates, and write them under _lockObject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Controls;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using QuaviLin.Network.TcpCommand.Cmd;
using QuaviLin.Util;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Forms;
using SupportTool.Ixg.Commons.Extension;
using SupportTool.Ixg.Commons.Network;
using SupportTool.Ixg.Controls;
using SupportTool.Sql;
using SupportTool.Transmissions;

namespace SupportTool.Ixg.Dialogs
{
    /// <summary>
    /// 送信履歴詳細
    /// </summary>
    public partial class NotificationHistoryDetails : DialogDisplay
    {
        #region メンバ変数

        /// <summary>
        /// 接続テキスト
        /// </summary>
        private const string _CONNECT_TEXT = ": ";

        /// <summary>
        /// AWS送信リトライ回数
        /// </summary>
        private const int _AWS_SEND_MESSAGE_RETRY_COUNT = 2;

        /// <summary>
        /// 端末情報
        /// </summary>
        private M_THING _thing;

        /// <summary>
        /// 通知情報
        /// </summary>
        private T_NOTIFICATION _notification;

        /// <summary>
        /// 部屋情報
        /// </summary>
        private List<NotificationDestinationHistory> _headerList;

        /// <summary>
        /// AWS サーバー クライアント
        /// </summary>
        private AWSServerClient _awsClient;

        /// <summary>
        /// 送信処理の実行フラグ
        /// </summary>
        private bool _isSend;

        /// <summary>
        /// メッセージ確認失敗フラグ
        /// </summary>
        private bool _isReadCheckFailure;

        /// <summary>
        /// 送信可能な端末基本情報リスト
        /// </summary>
        private List<M_TERM> _canSendTermList;

        /// <summary>
        /// 処理済み件数
        /// </summary>
        private int _processedCount;

        /// <summary>
        /// 総処理件数
        /// </summary>
        private int _sumProcessCount;

        /// <summary>
        /// 排他制御用オブジェクト
        /// </summary>
        private object _lockObject = new object();

        #endregion

        #region 列定義

        /// <summary>
        /// 宛先一覧の列
        /// </summary>
        private enum _EField : int
        {
            /// <summary>
            /// Each value is used through an (int) cast as a grid column index, and Enum.GetNames
            /// at _GridSetup creates the columns in declaration order. The values must therefore
            /// stay consecutive from 0 in this order, or cells would be written to the wrong
            /// columns.
            /// </summary>
            SEND_HISTORY_TOU_NO_CD = 0,
            SEND_HISTORY_ROOM_NO_CD = 1,
            SEND_HISTORY_ROOM_NM = 2,
            SEND_HISTORY_IMAGE_SEND = 3,
            SEND_HISTORY_BTN_DETAILS = 4,
            SEND_HISTORY_IMAGE_BROWSING = 5,
            SEND_HISTORY_BROWSING = 6,
            SEND_HISTORY_STATUS = 7,
            SEND_HISTORY_BTN_RESEND = 8,
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// ダイアログ表示メッセージ
        /// </summary>
        private string DialogMsg => MessageCommon.MsgExec + Environment.NewLine + $"({_processedCount}/{_sumProcessCount})";

        /// <summary>
        /// 一覧ステータス更新の実行フラグ
        /// </summary>
        public bool IsRunStatusUpdate { get; private set; }

        /// <summary>
        /// 再利用登録した場合の実行フラグ
        /// </summary>
        public bool IsRunReUseRegistered { get; private set; }

        /// <summary>
        /// 削除実行時のフラグ
        /// </summary>
        public bool IsRunDelete { get; private set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sqlConn">SQL データベース コネクション</param>
        /// <param name="awsClient">AWS サーバー クライアント</param>
        /// <param name="notificationId">通知ID</param>
        /// <param name="isSend">送信時にダイアログを表示するフラグ</param>
        public NotificationHistoryDetails(SQLiteConnection sqlConn, AWSServerClient awsClient, int notificationId, bool isSend = false)
        {
            // Any exception while building the form is logged and shown, and the constructor still
            // returns. The form can then appear with only the parts that were set up before the
            // failure.
            try
            {
                // 初期化
                InitializeComponent();
                // Runs before any data is loaded. It also places the status legend panels, which
                // depends on the label widths after their text is localized.
                InitializeFontAndLabelText();
                _awsClient = awsClient;
                _isSend = isSend;
                // Keys from the combo item source are parsed with int.Parse so they compare equal
                // to the integer LANGUAGE_KBN assigned to SelectedValue in _SetDisplayData. A
                // non-numeric key throws, and the catch below handles it.
                cmbSEND_MESSAGE_LANGUAGE_KBN.SetItems(
                    ComboBoxItems.Get("CMB_NOTIFICATION_LANGUAGE_KBN").ToDictionary(
                        x => int.Parse(x.Key),
                        y => y.Value));
                // isSend is passed as isSetInitialStatus. A dialog opened to send right away shows
                // every row in the waiting state instead of the stored result, because the Shown
                // handler starts the send at once.
                InitializeDisplayData(sqlConn, notificationId ,isSend);
                // Handlers are attached only after the grid and fields are filled, so none of them
                // runs against a half-built form.
                _EventSet();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// 通知情報、画面情報の初期化
        /// </summary>
        /// <param name="sqlConn">SQL データベース コネクション</param>
        /// <param name="notificationId">通知ID</param>
        /// <param name="isSetInitialStatus">送信状態の一覧を初期に表示する状態に設定するフラグ</param>
        private void InitializeDisplayData(SQLiteConnection sqlConn, int notificationId, bool isSetInitialStatus = false)
        {
            // The order matters: _SetDisplayData and InitializeGrid both read the _notification
            // and _headerList that _DataLoad has just replaced. The reuse button calls this again
            // with a new id, which swaps the whole displayed notification.
            _DataLoad(sqlConn, notificationId);
            _SetDisplayData();
            InitializeGrid(isSetInitialStatus);
        }

        /// <summary>
        /// 宛先一覧の初期化
        /// </summary>
        /// <param name="isSetInitialStatus">送信状態の一覧を初期に表示する状態に設定するフラグ</param>
        private void InitializeGrid(bool isSetInitialStatus = false)
        {
            // The try/finally pairs BeginUpdate with EndUpdate, so grid painting is switched back
            // on even if column or row setup throws.
            try
            {
                // Painting is suspended while every column and row is rebuilt, so the grid
                // repaints once at EndUpdate.
                gdList.BeginUpdate();
                // Clear drops all columns and rows. This method is called again after a reuse and
                // after a partial delete, so each call rebuilds from scratch and keeps row order
                // equal to the current _headerList.
                gdList.Clear();
                _GridSetup(gdList);
                _GridDataSetup(isSetInitialStatus);
                // SetupComplete is called only after both column and row setup have succeeded.
                gdList.SetupComplete();
            }
            finally
            {
                gdList.EndUpdate();
            }
        }

        /// <summary>
        /// 通知情報、送信情報取得
        /// </summary>
        /// <param name="sqlConn">SQL データベース コネクション</param>
        /// <param name="notificationId">通知ID</param>
        private void _DataLoad(SQLiteConnection sqlConn, int notificationId)
        {
            // 端末データ取得
            _thing = NorveviaDbEntityLight.SelectFetchToNewInstances<M_THING>(sqlConn).First();
            
            // 通知機能をサポートしている端末データ取得
            _canSendTermList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn)
                .Where(x => Device.CanSendNotification((EDeviceKbn)x.TERM_KBN))
                .ToList();

            // 通知情報取得
            _notification = NorveviaDbEntityLight.SelectFetchToNewInstances<T_NOTIFICATION>
                                (sqlConn, 
                                $"{nameof(T_NOTIFICATION.NOTIFICATION_ID)}={notificationId}")
                            .First();

            // 宛先情報取得
            var headerList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_DESTINATION_HEADER>
                                    (sqlConn, 
                                    $"{nameof(T_DESTINATION_HEADER.NOTIFICATION_ID)}={notificationId}")
                                .ToList();

            // The filter is built by joining the header ids, so headers 3 and 7 give
            // "DESTINATION_HEADER_ID IN (3, 7)". The rows are then grouped per header in the next
            // statement by matching DESTINATION_HEADER_ID.
            var detailList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_DESTINATION_DETAILS>
                                (sqlConn, 
                                 $"{nameof(T_DESTINATION_DETAILS.DESTINATION_HEADER_ID)} IN (" + 
                                    $"{string.Join(", ", headerList.Select(x => x.DESTINATION_HEADER_ID))}" +
                                 ")") 
                             .ToList();

            // 宛先送信情報取得
            _headerList = headerList.Select(x => new NotificationDestinationHistory(
                                x, 
                                detailList.Where(y => y.DESTINATION_HEADER_ID == x.DESTINATION_HEADER_ID).ToList()
                                ))
                            .ToList();
        }
        
        /// <summary>
        /// フォント、ラベルの初期化
        /// </summary>
        private void InitializeFontAndLabelText()
        {
            // Font and localized captions are applied before the legend text below is set.
            this.FontInit();
            this.InitializeControlsLabel();

            // フォーム
            Text = $"{SSConstLanguage.LanguageData.CmnMainCaption} - [" + 
                $"{SSConstLanguage.LanguageData.Get("SEND_HISTORY_MESSAGE_LBL_DISPLAY_TITLE")}]";

            // 送信ステータス表示説明
            imgSendCompIcon.Image = NotificationCommon.GetSendTotalStatusIcon(ENotificationSendStatusKbn.Completed);
            // Each legend label is ": " followed by its localized text, shown to the right of the
            // matching 16x16 icon in the flow panel.
            NOTIFICATION_LBL_STATUS_SEND_COMP.Text = _CONNECT_TEXT + SSConstLanguage.LanguageData.Get(nameof(NOTIFICATION_LBL_STATUS_SEND_COMP));

            // The legend for partial send failure uses the PartialFailure icon, the same icon used
            // below for the partially unread legend.
            imgSendPartiallyFailedIcon.Image = NotificationCommon.GetSendTotalStatusIcon(ENotificationSendStatusKbn.PartialFailure);
            NOTIFICATION_LBL_STATUS_SEND_PARTIALLY_FAILED.Text = _CONNECT_TEXT + SSConstLanguage.LanguageData.Get(nameof(NOTIFICATION_LBL_STATUS_SEND_PARTIALLY_FAILED));

            // The send legend gets three entries (complete, partial failure, failure); the read
            // legend gets two (read, partially unread).
            imgSendFailureIcon.Image = NotificationCommon.GetSendTotalStatusIcon(ENotificationSendStatusKbn.Fail);
            NOTIFICATION_LBL_STATUS_SEND_FAILURE.Text = _CONNECT_TEXT + SSConstLanguage.LanguageData.Get(nameof(NOTIFICATION_LBL_STATUS_SEND_FAILURE));

            // 既読ステータス表示説明
            imgReadIcon.Image = NotificationCommon.GetSendTotalStatusIcon(ENotificationSendStatusKbn.Completed);
            // The read legend reuses the send-status Completed icon.
            NOTIFICATION_LBL_STATUS_READ.Text = _CONNECT_TEXT + SSConstLanguage.LanguageData.Get(nameof(NOTIFICATION_LBL_STATUS_READ));

            // The partially unread legend reuses the send-status PartialFailure icon.
            imgPartiallyUnreadIcon.Image = NotificationCommon.GetSendTotalStatusIcon(ENotificationSendStatusKbn.PartialFailure);
            NOTIFICATION_LBL_STATUS_PARTIALLY_UNREAD.Text = _CONNECT_TEXT + SSConstLanguage.LanguageData.Get(nameof(NOTIFICATION_LBL_STATUS_PARTIALLY_UNREAD));
            
            // Places both legend panels 8 px to the right of whichever caption is wider. With the
            // designer sizes (x 18, widths 225 and 224) the rights are 243 and 242, giving Left
            // 251. Localized text changes those widths because the labels are AutoSize.
            flowPnlSendStatus.Left = Math.Max(lblSEND_HISTORY_LBL_SEND_STATUS.Right, lblSEND_HISTORY_LBL_READ_STATUS.Right) + 8;
            // Both panels share one Left so the send and read legends line up in a column.
            flowPnlReadStatus.Left = flowPnlSendStatus.Left;
        }
        
        /// <summary>
        /// 表示内容の設定
        /// </summary>
        private void _SetDisplayData()
        {
            // 送信情報の表示
            lblSEND_MESSAGE_LBL_SEND_DATETIME.Text = $"{SSConstLanguage.LanguageData.Get("SEND_MESSAGE_LBL_SEND_DATETIME")}" + 
                    $"{_CONNECT_TEXT}{StringUtil.GetConvertStringDateFormat(_notification.SEND_DATETIME, "yyyyMMddHHmmss", "g")}";
            // Selects the item whose int key equals LANGUAGE_KBN. The combo is disabled in the
            // designer, so it only displays the stored language.
            cmbSEND_MESSAGE_LANGUAGE_KBN.SelectedValue = _notification.LANGUAGE_KBN;
            // Subject, body and image name go into read-only text boxes; the notification cannot
            // be edited here.
            txtSEND_MESSAGE_SUBJECT.Text = _notification.SUBJECT;
            txtSEND_MESSAGE_TEXTBOX_TEXT.Text = _notification.TEXT;
            // Only the image file name is shown; the bytes in IMAGE_BIN are used by the preview
            // and by sending.
            txtSEND_MESSAGE_LBL_TEXTBOX_IMAGE.Text = _notification.IMAGE_FILE_NAME;
            // Preview is enabled only when an image file name exists. A null or empty name
            // disables it.
            btnDLG_CMN_BTN_PREVIEW.Enabled = !string.IsNullOrEmpty(_notification.IMAGE_FILE_NAME);
        }

        /// <summary>
        /// 宛先一覧の作成
        /// </summary>
        /// <param name="grid">グリッド</param>
        private void _GridSetup(IxgC1FlexGrid grid)
        {
            // All nine enum names become columns. The second list holds seven names and leaves out
            // the two button columns, SEND_HISTORY_BTN_DETAILS and SEND_HISTORY_BTN_RESEND.
            grid.RowsColsSetup(
                Enum.GetNames(typeof(_EField)), 
                0,
                new string[]
                {
                    nameof(_EField.SEND_HISTORY_TOU_NO_CD),
                    nameof(_EField.SEND_HISTORY_ROOM_NO_CD),
                    nameof(_EField.SEND_HISTORY_ROOM_NM),
                    nameof(_EField.SEND_HISTORY_IMAGE_SEND),
                    nameof(_EField.SEND_HISTORY_IMAGE_BROWSING),
                    nameof(_EField.SEND_HISTORY_BROWSING),
                    nameof(_EField.SEND_HISTORY_STATUS)
                });

            // 送信（列位置：3）
            grid.Cols[(int)_EField.SEND_HISTORY_IMAGE_SEND].ImageAlign = ImageAlignEnum.CenterCenter;
            // 確認（列位置：5）
            grid.Cols[(int)_EField.SEND_HISTORY_IMAGE_BROWSING].ImageAlign = ImageAlignEnum.CenterCenter;

            // The send column shows only its image. Its value comes from
            // SendStatusDic_PartiallyUnsent through SetCellData, while the browsing column gets
            // its picture through SetCellImage.
            grid.Cols[(int)_EField.SEND_HISTORY_IMAGE_SEND].StyleNew.Display = DisplayEnum.ImageOnly;

            #region 詳細（列位置：4）
            {
                // The details column holds a button that opens NotificationStatusDetails for that
                // row's room; see _Grid_OnButtonCellClick.
                var col = grid.Cols[(int)_EField.SEND_HISTORY_BTN_DETAILS];
                col.AllowEditing = false;
                col.AllowSorting = false;
                // Filtering stays at Default here. gdList_BeforeMouseDown intercepts this column's
                // filter icon and opens the filter of the send-status column instead.
                col.AllowFiltering = AllowFiltering.Default;
                // GridButton makes every cell in the column a clickable button, which raises
                // ButtonCellClick.
                col.Editor = new GridButton();
                col.Editor.Text = SSConstLanguage.LanguageData.Get("SEND_HISTORY_LBL_DETAIL");
            }
            #endregion

            #region 送信情報再送信ボタン（列位置：8）
            {
                // The resend column sends to one room again through the same
                // _SendNotificationAsync path as the bulk buttons.
                var col = grid.Cols[(int)_EField.SEND_HISTORY_BTN_RESEND];
                col.AllowEditing = false;
                col.AllowSorting = false;
                // Unlike the details column, this column has no filter.
                col.AllowFiltering = AllowFiltering.None;
                col.Editor = new GridButton();
                // The button caption comes from Code1 of the HeaderCaptions entry keyed by the
                // column's enum name. A missing key makes the dictionary lookup throw.
                col.Editor.Text = MainDataList.HeaderCaptions[nameof(_EField.SEND_HISTORY_BTN_RESEND)].Code1;
            }
            #endregion
        }

        /// <summary>
        /// 宛先一覧表示データの作成
        /// </summary>
        /// <param name="isSetInitialStatus">送信状態の一覧を初期に表示する状態に設定するフラグ</param>
        private void _GridDataSetup(bool isSetInitialStatus)
        {
            // Rows are added in _headerList order. GetRowNumDestination and the button handler
            // both depend on grid row = list index + Rows.Fixed.
            foreach (var item in _headerList)
            {
                // Rows.Add appends after the fixed header rows, so dstRow.Index already includes
                // Rows.Fixed.
                Row dstRow = gdList.Rows.Add();
                dstRow[(int)_EField.SEND_HISTORY_TOU_NO_CD]= item.TOU_NO_CD;
                dstRow[(int)_EField.SEND_HISTORY_ROOM_NO_CD]= item.ROOM_NO_CD;
                // A room that cannot be resolved leaves the name cell null instead of throwing.
                dstRow[(int)_EField.SEND_HISTORY_ROOM_NM]= item.Room?.ROOM_NM;

                // True only when the form opens to send right away, or when a caller asks for it.
                // The waiting state is then shown instead of the stored result, which the coming
                // send would overwrite.
                if (isSetInitialStatus)
                {
                    SetRowDisplayInitialStatus(dstRow.Index);
                }
                else
                {
                    // Shows the stored send, read and result state of this room as loaded from the
                    // database.
                    _UpdateRowDisplayStatus(dstRow.Index, item);
                }
            }
        }

        /// <summary>
        /// イベント作成
        /// </summary>
        private void _EventSet()
        {
            // 通知ボタン
            btnDLG_CMN_BTN_PREVIEW.Click += new EventHandler(btnDLG_CMN_BTN_PREVIEW_Click);

            // [更新]ボタン
            btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE.Click += new EventHandler(btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE_Click);

            // [再利用して登録]ボタン
            btnSEND_HISTORY_LBL_BTN_REUSE.Click += new EventHandler(btnSEND_HISTORY_LBL_BTN_REUSE_Click);

            // [送信結果再送信]ボタン
            btnSEND_HISTORY_LBL_BTN_RESEND.Click += new EventHandler(btnSEND_HISTORY_LBL_BTN_RESEND_Click);

            // [削除]ボタン
            btnDlgCommonBtnDelete.Click += new EventHandler(btnDlgCommonBtnDelete_Click);

            // [閉じる]ボタン
            btnDlgCommonBtnClose.Click += new EventHandler(btnDlgCommonBtnClose_Click);

            // グリッドイベント
            gdList.ButtonCellClick += _Grid_OnButtonCellClick;
            // BeforeMouseDown fires before the grid acts on the click, so the handler can cancel
            // the grid's own response to the details column's filter icon.
            gdList.BeforeMouseDown += gdList_BeforeMouseDown;
        }

        /// <summary>
        /// 初期化時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void NotificationHistoryDetails_Shown(object sender, EventArgs e)
        {
            // async void: exceptions from the send are caught here, since nothing awaits this
            // handler.
            try
            {
                // The send runs only when the form was built with isSend = true.
                if (_isSend)
                {
                    // The flag is cleared before awaiting, so the automatic send runs at most once
                    // for this form.
                    _isSend = false;
                    // Sends to every room in full mode, not failure-only mode.
                    await _SendNotificationAsync(_headerList);
                }
                // Focus goes to the title label so no input control or button is focused after the
                // form opens.
                lblSEND_HISTORY_MESSAGE_LBL_DISPLAY_TITLE.Focus();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// グリッドでボタンが押された時のイベント
        /// </summary>
        /// <param name="sender">オブザーバー</param>
        /// <param name="e">イベント引数</param>
        private async void _Grid_OnButtonCellClick(object sender, RowColEventArgs e)
        {
            // async void: every exception, including failures from the awaited send, must be
            // handled here.
            try
            {
                // Clicks in columns other than the two button columns fall through to default and
                // do nothing.
                NotificationDestinationHistory target;
                switch ((_EField)e.Col)
                {
                    // 詳細
                    case _EField.SEND_HISTORY_BTN_DETAILS:
                        // Grid row minus Rows.Fixed gives the list index. This holds because rows
                        // are added in _headerList order and the grid is rebuilt after any change
                        // to the list.
                        target = _headerList[e.Row - gdList.Rows.Fixed];
                        // The detail dialog gets the room object itself, so it shows the statuses
                        // from the last pass.
                        using (var dialog = new NotificationStatusDetails(target))
                        {
                            dialog.ShowDialog(this);
                        }
                        break;
                    // 送信結果再送信
                    case _EField.SEND_HISTORY_BTN_RESEND:
                        // Set before the send so the caller refreshes its list even if the send
                        // then fails.
                        IsRunStatusUpdate = true;
                        target = _headerList[e.Row - gdList.Rows.Fixed];
                        // A single-room list in full mode: all of that room's terminals and its
                        // mobile copy are sent again, whatever their previous state.
                        await _SendNotificationAsync(new List<NotificationDestinationHistory> { target });
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                // This handler reports through the overload that takes the type name, method name
                // and exception, not just the message text.
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 通知ボタンのイベントハンドラ
        /// </summary>
        private void btnDLG_CMN_BTN_PREVIEW_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog receives the stored image bytes, not the file name shown in the text
                // box.
                using (var dialog = new ImagePreview(_notification.IMAGE_BIN))
                {
                    dialog.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// [更新]ボタンのイベント
        /// </summary>
        /// <param name="sender">オブザーバー</param>
        /// <param name="e">イベント引数</param>
        private async void btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE_Click(object sender, EventArgs e)
        {
            try
            {
                // The flag is set before the update runs, so the caller reloads even if the update
                // throws.
                IsRunStatusUpdate = true;
                await _UpdateLatestInformationAsync();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// [再利用して登録]ボタンのイベント
        /// </summary>
        /// <param name="sender">オブザーバー</param>
        /// <param name="e">イベント引数</param>
        private async void btnSEND_HISTORY_LBL_BTN_REUSE_Click(object sender, EventArgs e)
        {
            // The connection is declared outside the try so the finally can close it when
            // reloading fails part way.
            SQLiteConnection sqlConn = null;

            try
            {
                // The reuse dialog starts from the current notification, its rooms and the list of
                // sendable terminals. It is disposed when the block ends, after NewNotificationId
                // has been read.
                using (var dialog = new NotificationSend(_notification, _headerList, _canSendTermList))
                {
                    // Only OK continues. Cancel leaves the form showing the old notification.
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // Set before the reload so the caller knows a new notification was
                        // registered even if sending fails.
                        IsRunReUseRegistered = true;

                        try
                        {
                            // A separate connection is used for the reload and closed before
                            // sending, because _SendNotificationAsync opens its own.
                            sqlConn = SQLCommon.ROpenDataBese();
                            // ダイアラログで作成した通知内容を表示
                            InitializeDisplayData(sqlConn, dialog.NewNotificationId);
                        }
                        finally
                        {
                            // CloseDataBese takes the variable by ref, so the connection can be
                            // released and the local cleared.
                            SQLCommon.CloseDataBese(ref sqlConn);
                        }
                        
                        // 送信処理開始
                        await _SendNotificationAsync(_headerList);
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
        /// [送信（失敗分）]ボタンのイベント
        /// </summary>
        /// <param name="sender">オブザーバー</param>
        /// <param name="e">イベント引数</param>
        private async void btnSEND_HISTORY_LBL_BTN_RESEND_Click(object sender, EventArgs e)
        {
            try
            {
                // If every room is already Completed there is nothing to resend. The user gets an
                // informational message and nothing is marked as updated.
                if (!_headerList.Any(x => x.SendStatusKbn != ENotificationSendStatusKbn.Completed))
                {
                    SSCommon.MessageComplete(SSConstLanguage.LanguageData.Get("MSG_MESSAGE_NO_TERM_SEND_FAILED"));
                    return;
                }
                // Set only after the early-exit check, so the caller reloads only when a resend
                // actually ran.
                IsRunStatusUpdate = true;
                // Failure-only mode: only rooms not yet Completed are reset and counted, and only
                // their unsent terminals (SEND_KBN 0) and unsent mobile copies are targeted.
                await _SendNotificationAsync(_headerList, true);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// [削除]ボタンのイベント
        /// </summary>
        /// <param name="sender">オブザーバー</param>
        /// <param name="e">イベント引数</param>
        private async void btnDlgCommonBtnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Only an explicit No stops here. Any other answer from the question box goes on
                // to delete.
                if (SSCommon.MessageQuestion(SSConstLanguage.LanguageData.Get("MSG_CONF_MESSAGE_RUN_DELETE")) == DialogResult.No)
                    return;
                // The delete flow ends with either closing the form or rebuilding the grid; see
                // _DeleteNotificationSettingTool.
                await _DeleteNotificationAsync();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// [閉じる]ボタンのイベント
        /// </summary>
        /// <param name="sender">オブザーバー</param>
        /// <param name="e">イベント引数</param>
        private void btnDlgCommonBtnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Close is wrapped like the other handlers so an exception from a closing handler
                // is logged and shown.
                Close();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// 登録状態フィルタ非表示制御
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        void gdList_BeforeMouseDown(object sender, BeforeMouseDownEventArgs e)
        {
            // The click is hit-tested first, because only a click on the details column's filter
            // icon is handled here.
            var hitTest = gdList.HitTest(e.X, e.Y);

            // Only the filter icon of the details column is intercepted. Clicks anywhere else
            // reach the grid unchanged.
            if (hitTest.Type == HitTestTypeEnum.FilterIcon && hitTest.Column == (int)_EField.SEND_HISTORY_BTN_DETAILS)
            {
                // The check passes while the column's filtering is Default, as set in _GridSetup.
                // With None the click is left alone.
                if (gdList.Cols[(int)_EField.SEND_HISTORY_BTN_DETAILS].AllowFiltering != AllowFiltering.None)
                {
                    // Cancelling stops the grid from opening a filter on the button column. The
                    // next line opens the send-status column's filter editor instead.
                    e.Cancel = true;
                    gdList.EditFilter((int)_EField.SEND_HISTORY_IMAGE_SEND);
                }
            }
        }

        /// <summary>
        /// 更新処理（AWSと端末の通知・メッセージ情報を取得）
        /// </summary>
        private async Task _UpdateLatestInformationAsync()
        {
            // データがない場合メッセージ確認しない
            if (!_headerList.Any())
            {
                // With no rooms, no connection is opened and no progress dialog is shown.
                return;
            }

            // Declared outside the try so the finally can close it.
            SQLiteConnection sqlConn = null;

            // 送信件数を初期化
            _processedCount = 0;
            // The total is one per room. The progress text then reads e.g. "(0/4)" for four rooms.
            _sumProcessCount = _headerList.Count;

            try
            {
                // The connection is opened before the dialog and shared by every worker, which
                // write to it only under _lockObject.
                sqlConn = SQLCommon.ROpenDataBese();
                // The dialog is created with the current DialogMsg, so it starts at "(0/n)".
                using (Form progressDialog = SSCommon.CreateShowDialog(DialogMsg, MessageCommon.MsgTrans))
                {
                    // The dialog is started without awaiting, so the read check below runs while
                    // it is shown.
                    Task<DialogResult> progressDialogTask = progressDialog.ShowDialogAsync(this);
                    // The token is None, so ThrowIfCancellationRequested and op.Break inside never
                    // fire on this path.
                    await _AllRoomMessageConfirmAsync(sqlConn, progressDialog, CancellationToken.None);
                    // Awaited only after the work, which disposes the dialog at its end.
                    await progressDialogTask;
                }
            }
            catch(OperationCanceledException)
            {
                // 処理の中断
            }
            finally
            {
                // クローズ
                SQLCommon.CloseDataBese(ref sqlConn);
            }
        }

        /// <summary>
        /// 一覧にある部屋端末のメッセージ確認
        /// </summary>
        /// <param name="sqlConn">SQL データベース コネクション</param>
        /// <param name="progressDialog">進捗ダイアログ</param>
        /// <param name="cancellationToken">キャンセル用の通知を伝達するCancellationTokenを指定</param>
        private async Task _AllRoomMessageConfirmAsync(SQLiteConnection sqlConn, Form progressDialog, CancellationToken cancellationToken)
        {
            // Reset at the start of each check, so the error message reflects only this run.
            _isReadCheckFailure = false;

            // 送信（処理）
            foreach (NotificationDestinationHistory roomHeader in _headerList)
            {
                // 処理中止
                cancellationToken.ThrowIfCancellationRequested();

                try
                {
                    // The room's statuses are reset before the query fills them again.
                    roomHeader.InitStatus();
                    // Waits for both the AWS check and all terminal checks of this room before the
                    // row is repainted.
                    await _RoomMessageConfirmAsync(sqlConn, roomHeader, cancellationToken);
                    // The await resumes on the form's context, so the grid is updated from the UI
                    // thread.
                    _UpdateDisplayStatus(roomHeader);
                }
                catch (Exception ex)
                {
                    // A failure in one room is logged and the loop moves on to the next room.
                    AppCommon.Logger.Error(ex);
                }
                finally
                {
                    // Every room counts toward progress, including one that threw, so the
                    // numerator reaches the total.
                    _processedCount++;
                    // _UpdateProgressDialog marshals to the dialog's thread when needed.
                    _UpdateProgressDialog(progressDialog);
                }
            }

            // The dialog is disposed before the error box, so the message does not appear behind
            // the progress dialog.
            _DisposeProgressDialog(progressDialog);

            // Set by any terminal or AWS check that did not end ReceiveReadComplete or that threw.
            // Terminals skipped by the early returns do not set it.
            if (_isReadCheckFailure)
            {
                // One message for the whole run, not one per room.
                SSCommon.MessageError(SSConstLanguage.LanguageData.Get("MSG_ERR_NO_ALREADY_READ"));
            }
        }

        /// <summary>
        /// 対象の部屋端末のメッセージ確認
        /// </summary>
        /// <param name="sqlConn">SQL データベース コネクション</param>
        /// <param name="roomHeader">送信処理対象の部屋端末</param>
        /// <param name="cancellationToken">キャンセル用の通知を伝達するCancellationTokenを指定</param>
        private async Task _RoomMessageConfirmAsync(SQLiteConnection sqlConn, NotificationDestinationHistory roomHeader, CancellationToken cancellationToken)
        {
            // The AWS call starts first and runs while the terminal loop is handed to the thread
            // pool.
            var awsTask = _MessageConfirmAwsAsync(sqlConn, roomHeader);

            // Only details for which IsRunReadCheckTerm is true are queried. The list is
            // materialized before the parallel loop starts.
            var detailList = roomHeader.DetailList.Where(x => NotificationCommon.IsRunReadCheckTerm(x.Detail)).ToList();
            // Terminals are queried concurrently on pool threads. They share sqlConn, so each
            // Update is wrapped in lock(_lockObject).
            var termTask = Task.Run(() => Parallel.ForEach(detailList, (termDetail, op) =>
            {
                // op.Break stops new iterations from starting. Iterations already running finish.
                if (cancellationToken.IsCancellationRequested)
                {
                    op.Break();
                    return;
                }
                _MessageConfirmTerm(sqlConn, termDetail);
            }));

            // The room is done only when both the mobile status and every queried terminal status
            // have been set.
            await Task.WhenAll(awsTask, termTask);
        }

        /// <summary>
        /// 端末に、メッセージ確認
        /// </summary>
        /// <param name="sqlConn">SQL データベース コネクション</param>
        /// <param name="termDetail">送信処理対象の端末</param>
        private void _MessageConfirmTerm(SQLiteConnection sqlConn, NotificationDestinationDetails termDetail)
        {
            // WaitReceive is the result unless the terminal answers with Success. The finally
            // below stores whatever value is left.
            ENotificationStatusKbn statusKbn = ENotificationStatusKbn.WaitReceive;
            try 
            {
                // 送信可能な機器と異なる場合は、処理をスキップする
                if (_canSendTermList.All(x => x.TERM_NO_CD != termDetail.Detail.TERM_NO_CD))
                {
                    // A terminal not in _canSendTermList is skipped. The finally still stores
                    // WaitReceive, but the failure flag is not set because the return bypasses
                    // that check.
                    return;
                }

                // 端末が関連付けされていないなら スキップ
                if (MainDataList.TerminalBaseList[termDetail.Detail.TERM_NO_CD].IsAssociated() == false)
                {
                    // A terminal that is not associated is skipped the same way: WaitReceive is
                    // stored and the failure flag is left unchanged.
                    return;
                }
                // The address comes from the shared terminal list, looked up by terminal number.
                string ipaddress = MainDataList.TerminalBaseList[termDetail.Detail.TERM_NO_CD].Ipv4AddressOrIpv6AddressOrHostNameGet();

                // Asks the terminal about this notification by its id.
                var sendMessageInfo = new IxCmdMessageConfirmReq { MessageId = _notification.NOTIFICATION_ID };
                var common = new NetworkCommon();
                // A false return means no usable reply after retries. res is then not used, and
                // the failure is logged with terminal number and device type.
                if (common.TcpCmdSendAndReceiveRetry(out IxCmdMessageConfirmRes res, termDetail.Detail.TERM_NO_CD, ipaddress, sendMessageInfo))
                {
                    // Result Success means the terminal answered. Read-complete status depends on
                    // the read state checked below.
                    if (res.Result == ECmdResult.Success)
                    {
                        // Any successful reply counts as read-check complete, unless the message
                        // turns out not to exist on the terminal.
                        statusKbn = ENotificationStatusKbn.ReceiveReadComplete;
                        // A read time is recorded only the first time. If the terminal sends no
                        // time, the stored empty value is kept.
                        if (res.ReadStatus == EMessageReadStatus.Read && string.IsNullOrEmpty(termDetail.Detail.READ_DATETIME))
                        {
                            // READ_KBN takes the numeric value of the enum reported by the
                            // terminal.
                            termDetail.Detail.READ_KBN = (int)res.ReadStatus;
                            termDetail.Detail.READ_DATETIME = res.ReadDateTime?.ToString("yyyyMMddHHmmss") ?? termDetail.Detail.READ_DATETIME;
                            // The shared connection is used from several pool threads, so every
                            // Update is serialized on _lockObject.
                            lock (_lockObject)
                            {
                                termDetail.Detail.Update(sqlConn);
                            }
                        }
                        // NotExist means the terminal no longer holds the message. It is shown as
                        // ReceiveUnderProcess instead of complete.
                        if (res.ReadStatus == EMessageReadStatus.NotExist)
                        {
                            statusKbn = ENotificationStatusKbn.ReceiveUnderProcess;
                            // 送信完了している場合、サーバーデータを削除する
                            if (termDetail.Detail.SEND_KBN == 1)
                            {
                                termDetail.Detail.DELETE_KBN = 1; // 削除完了
                                lock (_lockObject)
                                {
                                    termDetail.Detail.Update(sqlConn);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A reply with a non-success Result leaves WaitReceive and raises the
                        // failure flag below.
                        AppCommon.Logger.Error($"Notification Confirm Failure: {nameof(IxCmdMessageConfirmRes)}.{nameof(IxCmdMessageConfirmRes.Result)}[{res.Result}]");
                    }
                }
                else
                {
                    AppCommon.Logger.Error("Notification Confirm Failure: " +
                        $"TermNo[{termDetail.Detail.TERM_NO_CD}] DeviceType[{MainDataList.TerminalBaseList[termDetail.Detail.TERM_NO_CD].GetDeviceTypeName()}]");
                }
                // Any outcome other than ReceiveReadComplete sets the shared flag, so one error
                // box covers all rooms.
                if (statusKbn != ENotificationStatusKbn.ReceiveReadComplete)
                {
                    lock (_lockObject)
                    {
                        _isReadCheckFailure = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception also raises the flag. The status stays at the value it had when the
                // exception was thrown.
                AppCommon.Logger.Error(ex, ex.Message);
                lock (_lockObject)
                {
                    _isReadCheckFailure = true;
                }
            }
            finally
            {
                // Runs on every exit, including the skip returns, so each queried detail gets a
                // status before the row is repainted.
                termDetail.DetailsStatus = statusKbn;
            }
        }

        /// <summary>
        /// AWSサーバーに対して、メッセージ確認
        /// </summary>
        /// <param name="sqlConn">SQL データベース コネクション</param>
        /// <param name="awsConfirmRoom">送信処理対象の部屋端末</param>
        private async Task _MessageConfirmAwsAsync(SQLiteConnection sqlConn, NotificationDestinationHistory awsConfirmRoom)
        {
            // AWSクライアントが無効、対象端末AWS未送信の場合は、処理をスキップする
            if (_awsClient == null)
            {
                // No AWS client: the return precedes the try, so MobileStatus is left as reset by
                // InitStatus and nothing is written.
                return;
            }

            // 送信可能な機器と異なる場合は、処理をスキップする
            if (!NotificationCommon.IsRunReadCheckMobile(awsConfirmRoom.Header))
            {
                // Rooms for which IsRunReadCheckMobile is false are skipped the same way, without
                // touching MobileStatus.
                return;
            }

            // WaitReceive is kept unless the server answers 200.
            ENotificationStatusKbn statusKbn = ENotificationStatusKbn.WaitReceive;

            try
            {
                var awsMsgReq = new NotificationCheckReadRequest
                {
                    PropertyID = _thing.AWS_PROPERTY_ID
                };
                // One notification id is queried per request.
                awsMsgReq.Data.MessageIDList = _notification.NOTIFICATION_ID;
                // 部屋IDを指定(複数設定できるが、当アプリは、部屋IDを１つのみ設定可能、
                //  残りは未開設していても、設定可能にする仕様となったので、常に１件固定)
                awsMsgReq.Data.RoomIDList.Add(awsConfirmRoom.Header.ROOM_ID);

                // The room list holds only this room, so the response is filtered to it below.
                var awsRes = await _awsClient.PostAsync<ResponseCommonParams<NotificationCheckReadResponse>>(awsMsgReq);
                // A non-200 status leaves WaitReceive, is logged, and raises the failure flag.
                if (awsRes.StatusCode == 200)
                {
                    statusKbn = ENotificationStatusKbn.ReceiveReadComplete;
                    // ExistsMessage false at the top level means the server has no copy, shown as
                    // ReceiveUnderProcess.
                    if (!awsRes.Data.ExistsMessage)
                    {
                        statusKbn = ENotificationStatusKbn.ReceiveUnderProcess;
                    }
                    else
                    {
                        // Only entries for this room that the server reports as existing are
                        // examined.
                        foreach (NotificationCheckReadRoomResponse room in awsRes.Data.NotificationDateInfo.Where(
                                                                                x => x.ExistRoom == true && 
                                                                                x.RoomID == awsConfirmRoom.Header.ROOM_ID))
                        {
                            // The first read seen sets the mobile read time. ReadDate is Unix
                            // seconds, turned into local time in yyyyMMddHHmmss.
                            if (room.ReadFlag == 1 && string.IsNullOrEmpty(awsConfirmRoom.Header.MOBILE_READ_DATETIME))
                            {
                                awsConfirmRoom.Header.MOBILE_READ_DATETIME = DateTimeOffset.FromUnixTimeSeconds(room.ReadDate).
                                                                              ToLocalTime().ToString("yyyyMMddHHmmss");
                                // MOBILE_READ_KBN takes the server's ReadFlag, which is 1 on this
                                // branch.
                                awsConfirmRoom.Header.MOBILE_READ_KBN = room.ReadFlag;
                                lock (_lockObject)
                                {
                                    awsConfirmRoom.Header.Update(sqlConn);
                                }
                                // After recording a read, the ExistMessage check below is skipped
                                // for this entry.
                                continue;
                            }

                            // ExistMassageがfalseの場合は、
                            // 1．送信完了してから接続サーバーのデータ削除データがあった場合
                            // 2．送信完了が失敗の場合
                            // だが、送信完了状態またはサーバー削除完了の場合は、通知クライアント側が実行しないことで、
                            // ユーザーによるノータッチとみなし、削除完了に更新し、次の同期開始のタイミングまで、
                            // サーバからの削除処理ができない
                            if (room.ExistMessage == false)
                            {
                                // A room entry whose message is gone downgrades the result to
                                // ReceiveUnderProcess, which then raises the failure flag.
                                statusKbn = ENotificationStatusKbn.ReceiveUnderProcess;
                                // Only a copy marked sent (MOBILE_SEND_KBN 1) is marked deleted.
                                if (awsConfirmRoom.Header.MOBILE_SEND_KBN == 1)
                                {
                                    awsConfirmRoom.Header.MOBILE_DELETE_KBN = 1; // 削除完了
                                    lock (_lockObject)
                                    {
                                        awsConfirmRoom.Header.Update(sqlConn);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    AppCommon.Logger.Error($"Notification Confirm Failure: NotificationID:" +
                        $"[{_notification.NOTIFICATION_ID}], NotificationCheckReadResponse.StatusCode[{awsRes.StatusCode}]");
                }
                // Anything short of ReceiveReadComplete marks the whole run as having a failed
                // read check.
                if (statusKbn != ENotificationStatusKbn.ReceiveReadComplete)
                {
                    lock (_lockObject)
                    {
                        _isReadCheckFailure = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from the request or the update is logged and raises the flag.
                // MobileStatus keeps its value at that moment.
                AppCommon.Logger.Error(ex, ex.Message);
                lock (_lockObject)
                {
                    _isReadCheckFailure = true;
                }
            }
            finally
            {
                // Reached only by checks that passed the early returns, so skipped rooms keep
                // their previous MobileStatus.
                awsConfirmRoom.MobileStatus = statusKbn;
            }
        }

        /// <summary>
        /// 通知の送信
        /// </summary>
        /// <param name="sendHeaderList">送信対象部屋リスト</param>
        /// <param name="isFailureOnly">送信失敗分のみか</param>
        private async Task _SendNotificationAsync(List<NotificationDestinationHistory> sendHeaderList, bool isFailureOnly = false)
        {
            // 送信対象の部屋がなければ処理終了
            if (!sendHeaderList.Any())
            {
                // With nothing to send there is no dialog, no connection and no failure message.
                return;
            }

            // 送信対象の部屋を処理中に
            IEnumerable<NotificationDestinationHistory> targetHeaderList;
            // In full mode every given room is reset. In failure-only mode only rooms not yet
            // Completed are reset.
            if (!isFailureOnly)
            {
                targetHeaderList = sendHeaderList;
            }
            else
            {
                // Where is deferred, but the foreach below reads it once, before any sending
                // changes the statuses.
                targetHeaderList = sendHeaderList.Where(x => x.SendStatusKbn != ENotificationSendStatusKbn.Completed);
            }
            foreach (var item in targetHeaderList)
            {
                // The affected rows switch to the waiting state before the dialog opens, so stale
                // results are not shown during the send.
                SetRowDisplayInitialStatus(GetRowNumDestination(item.Header.DESTINATION_HEADER_ID));
            }

            // Declared outside the try so the finally can close it.
            SQLiteConnection sqlConn = null;

            // 送信件数を初期化
            _processedCount = 0;
            // With 5 rooms of which 2 are not Completed, the total is 2 in failure-only mode and 5
            // otherwise.
            _sumProcessCount = isFailureOnly ? sendHeaderList.Count(x => x.SendStatusKbn != ENotificationSendStatusKbn.Completed) : sendHeaderList.Count;

            try
            {
                // One connection for the whole send, shared by the AWS task and the terminal
                // workers.
                sqlConn = SQLCommon.ROpenDataBese();
                // The dialog text starts as "(0/n)" using the total just computed.
                using (Form progressDialog = SSCommon.CreateShowDialog(DialogMsg, MessageCommon.MsgTrans))
                {
                    // Started without awaiting, so sending proceeds while the dialog is up.
                    Task<DialogResult> progressDialogTask = progressDialog.ShowDialogAsync(this);
                    // All paths pass CancellationToken.None, so the OperationCanceledException
                    // catch does not run on this path.
                    await _AllRoomSendNotificationAsync(progressDialog, sqlConn, sendHeaderList, isFailureOnly, CancellationToken.None);
                    // Awaited only after the send loop has disposed the dialog.
                    await progressDialogTask;
                }
            }
            catch (OperationCanceledException)
            {
                // 処理の中断
            }
            finally
            {
                // クローズ
                SQLCommon.CloseDataBese(ref sqlConn);

                // 送信失敗メッセージ
                if (sendHeaderList.Any(x => x.SendStatusKbn != ENotificationSendStatusKbn.Completed))
                {
                    // One message covers all rooms that did not end Completed.
                    SSCommon.MessageError(SSConstLanguage.LanguageData.Get("MSG_ERR_MESSAGE_SEND_FAILED"));
                }

            }
        }

        /// <summary>
        /// 一覧にある部屋端末を通知送信
        /// </summary>
        /// <param name="progressDialog">進捗ダイアログ</param>
        /// <param name="sqlConn">SQL データベース コネクション</param>
        /// <param name="sendHeaderList">送信対象のリスト</param>
        /// <param name="isFailureOnly">送信失敗分のみか</param>
        /// <param name="cancellationToken">キャンセル用の通知を伝達するCancellationTokenを指定</param>
        private async Task _AllRoomSendNotificationAsync(Form progressDialog, SQLiteConnection sqlConn, List<NotificationDestinationHistory> sendHeaderList, bool isFailureOnly, CancellationToken cancellationToken)
        {
            // UDP ファームウェア取得
            // UDP送信が失敗する可能性があり、0x29（通知送信要求）送信前に、一括で同じUDP送信するので、
            // 対象端末群に、予めファームウェア状態要求UDP送信を実行して、受信したファーム情報を取得しておく
            // AWS送信中にTCP送信を実行しないように、本UDP送信前に、処理を開始する
            var checkFirmVersionTerms = sendHeaderList.SelectMany(x => _TargetDetailTerms(x, isFailureOnly))
                                            .Where(x => x.TermFirmVersionInfo != null && 
                                                   _canSendTermList.Any(y => y.TERM_NO_CD == x.Detail.TERM_NO_CD) && 
                                                   MainDataList.TerminalBaseList[x.Detail.TERM_NO_CD].IsAssociated())
                                            .Select(x => x.TermFirmVersionInfo)
                                            .ToArray();
            // Firmware queries run only when at least one sendable, associated terminal with
            // firmware info is targeted.
            if (checkFirmVersionTerms.Any())
            {
                // UDP通信が不可にして、通知送信が失敗する可能性があるので、
                // UDPと同じ機能を使う処理が先に完了するのを待つために、非同期処理を開始する
                await Task.Yield();
                // A failed firmware query is logged and sending continues. Terminals then depend
                // on whatever firmware info IsCanSend finds.
                try
                {
                    // The wait time is iBroadCastWaitTime in milliseconds, e.g. 3000 gives a
                    // 3-second TimeSpan.
                    TermFirmVersion.Get(checkFirmVersionTerms, TimeSpan.FromMilliseconds(MainDataList.SupportData.iBroadCastWaitTime), cancellationToken);
                }
                catch (Exception ex)
                {
                    AppCommon.Logger.Error(ex);
                }
            }

            // 送信（処理）
            foreach (NotificationDestinationHistory roomHeader in sendHeaderList)
            {
                // 処理中止
                cancellationToken.ThrowIfCancellationRequested();
                try
                {
                    // The room's statuses are reset before this pass sets them again.
                    roomHeader.InitStatus();
                    // Waits for the mobile send and every terminal send of this room.
                    await _RoomSendNotificationAsync(sqlConn, roomHeader, isFailureOnly, cancellationToken);
                    // Resumes on the UI context, so the row repaint runs on the form's thread.
                    _UpdateDisplayStatus(roomHeader);
                }
                catch (Exception ex)
                {
                    // A failed room is logged and the loop continues with the next room.
                    AppCommon.Logger.Error(ex);
                }
                finally
                {
                    // In full mode each room counts once toward the progress numerator. In
                    // failure-only mode the count depends on the room's status after this pass.
                    if (!isFailureOnly)
                    {
                        _processedCount++;
                    }
                    else
                    {
                        if (roomHeader.SendStatusKbn != ENotificationSendStatusKbn.Completed)
                        {
                            _processedCount++;
                        }
                    }
                    // The progress text is refreshed after each room, marshalled to the dialog's
                    // thread if needed.
                    _UpdateProgressDialog(progressDialog);
                }
            }

            // ダイアログ終了
            _DisposeProgressDialog(progressDialog);
        }

        /// <summary>
        /// 送信する対象部屋端末
        /// </summary>
        /// <param name="roomHeader">通知履歴の部屋端末情報</param>
        /// <param name="isFailureOnly">送信失敗分のみか</param>
        private static List<NotificationDestinationDetails> _TargetDetailTerms(NotificationDestinationHistory roomHeader, bool isFailureOnly)
        {
            // Failure-only mode keeps details with SEND_KBN 0, so terminals with SEND_KBN 1, 0, 0
            // give two targets. Full mode returns the room's own list, not a copy.
            return isFailureOnly ? roomHeader.DetailList.Where(x => x.Detail.SEND_KBN == 0).ToList()
                                 : roomHeader.DetailList;
        }

        /// <summary>
        /// 対象の部屋端末に通知送信
        /// </summary>
        /// <param name="sqlConn">SQL データベース コネクション</param>
        /// <param name="roomHeader">送信処理対象の部屋端末</param>
        /// <param name="isFailureOnly">送信失敗分のみか</param>
        /// <param name="cancellationToken">キャンセル用の通知を伝達するCancellationTokenを指定</param>
        private async Task _RoomSendNotificationAsync(SQLiteConnection sqlConn, NotificationDestinationHistory roomHeader, bool isFailureOnly, CancellationToken cancellationToken)
        {
            // Started before the terminal loop so the mobile send overlaps the terminal sends.
            var awsTask = _SendNotificationAwsAsync(sqlConn, roomHeader, isFailureOnly);

            // The same selection used for the firmware query, so the targeted terminals match
            // those whose firmware was fetched.
            var detailList = _TargetDetailTerms(roomHeader, isFailureOnly);
            // Terminal sends run in parallel on pool threads and share sqlConn, with Updates
            // serialized by _lockObject.
            var termTask = Task.Run(() => Parallel.ForEach(detailList, (termDetail, op) =>
            {
                // op.Break stops new iterations; sends already in flight complete.
                if (cancellationToken.IsCancellationRequested)
                {
                    op.Break();
                    return;
                }
                // The id comes from the room header, not from _notification.
                _SendNotificationTerm(sqlConn, roomHeader.Header.NOTIFICATION_ID, termDetail);
            }));

            // Both the mobile status and every targeted terminal status are set before the row is
            // repainted.
            await Task.WhenAll(awsTask, termTask);
        }

        /// <summary>
        /// 端末に、通知送信
        /// </summary>
        /// <param name="sqlConn">SQL データベース コネクション</param>
        /// <param name="notificationId">通知ID</param>
        /// <param name="termDetail">送信処理対象の端末</param>
        private void _SendNotificationTerm(SQLiteConnection sqlConn, int notificationId, NotificationDestinationDetails termDetail)
        {
            // Any path that does not reach a successful reply leaves WaitForNotifyOfOn, and the
            // finally stores SEND_KBN 0.
            ENotificationStatusKbn statusKbn = ENotificationStatusKbn.WaitForNotifyOfOn;

            try
            {
                // 送信可能な機器と異なる場合は、処理をスキップする
                if (_canSendTermList.All(x => x.TERM_NO_CD != termDetail.Detail.TERM_NO_CD))
                {
                    // The return is inside the try, so the finally still runs: SEND_KBN 0, read
                    // and delete flags cleared, the row written, status WaitForNotifyOfOn.
                    return;
                }

                // A terminal that cannot take the send is not contacted. The finally still resets
                // and writes its row.
                if (!termDetail.IsCanSend())
                {
                    // If firmware info is known, the terminal is marked as not supporting
                    // messages. Otherwise it stays WaitForNotifyOfOn.
                    if (termDetail.TermFirmVersionInfo.HasFirmwareVersion())
                    {
                        statusKbn = ENotificationStatusKbn.SendComplete_MessageNotSupported;
                    }
                    return;
                }
                
                // Subject and body are sent as separate entries, both tagged with the stored
                // language.
                var sendMessageInfo = new IxCmdMessageSendReq
                {
                    MessageId = notificationId,
                    DataList = new List<IxCmdMessageSendReqDataBase>()
                    {
                        new IxCmdMessageSendReqDataSubject
                        {
                            // LANGUAGE_KBN is cast straight to ELanguage, so the stored integer
                            // must match an enum value.
                            Language = (ELanguage)_notification.LANGUAGE_KBN,
                            Subject = _notification.SUBJECT
                        },
                        new IxCmdMessageSendReqDataMessageBody
                        {
                            Language = (ELanguage)_notification.LANGUAGE_KBN,
                            MessageBody = _notification.TEXT
                        }
                    }
                };
                // The attachment entry is added only when an image file name exists.
                if (!string.IsNullOrEmpty(_notification.IMAGE_FILE_NAME))
                {
                    sendMessageInfo.DataList.Add(new IxCmdMessageSendReqDataAttachmentFile
                    {
                        Language = (ELanguage)_notification.LANGUAGE_KBN,
                        AttachmentFileBytes = _notification.IMAGE_BIN
                    });
                }

                // The terminal number and address come from the firmware info object, unlike
                // confirm and delete, which read the shared terminal list.
                var common = new NetworkCommon();
                // A false return means no usable reply after retries. The failure is logged,
                // WaitForNotifyOfOn is kept and SEND_KBN becomes 0.
                if (common.TcpCmdSendAndReceiveRetry(out IxCmdMessageSendRes res, termDetail.TermFirmVersionInfo.TermNo, termDetail.TermFirmVersionInfo.IpAddressOrHostName, sendMessageInfo))
                {
                    // Both the command Result and the SendResult must be Success for SendComplete.
                    // Either failure is logged separately.
                    if (res.Result == ECmdResult.Success)
                    {
                        if (res.SendResult == EMessageSendResult.Success)
                        {
                            statusKbn = ENotificationStatusKbn.SendComplete;
                        }
                        else
                        {
                            AppCommon.Logger.Error($"Notification Send Failure: {nameof(IxCmdMessageSendRes)}.{nameof(IxCmdMessageSendRes.SendResult)}[{res.SendResult}]");
                        }
                    }
                    else
                    {
                        AppCommon.Logger.Error($"Notification Send Failure: {nameof(IxCmdMessageSendRes)}.{nameof(IxCmdMessageSendRes.Result)}[{res.Result}]");
                    }
                }
                else
                {
                    AppCommon.Logger.Error("Notification Send Failure: " +
                        $"TermNo[{termDetail.Detail.TERM_NO_CD}] DeviceType[{MainDataList.TerminalBaseList[termDetail.Detail.TERM_NO_CD].GetDeviceTypeName()}]");
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged, and the finally still records the terminal as unsent.
                AppCommon.Logger.Error(ex, ex.Message);
            }
            finally
            {
                // Only SendComplete stores SEND_KBN 1. Every other outcome stores 0, so a
                // failure-only resend picks the terminal up again.
                termDetail.Detail.SEND_KBN = statusKbn == ENotificationStatusKbn.SendComplete ? 1 : 0;
                // A fresh send clears the earlier read time and the delete mark, so read checks
                // and deletes start over.
                termDetail.Detail.READ_KBN = 0;
                termDetail.Detail.READ_DATETIME = string.Empty;
                termDetail.Detail.DELETE_KBN = 0;
                // The shared connection is written under _lockObject because other terminal
                // workers and the AWS task update it concurrently.
                lock (_lockObject) { termDetail.Detail.Update(sqlConn); }
                // Set last, after the database write, so the row repaint sees the final status.
                termDetail.DetailsStatus = statusKbn;
            }
        }

        /// <summary>
        /// AWSサーバーに、通知送信
        /// </summary>
        /// <param name="sqlConn">SQL データベース コネクション</param>
        /// <param name="awsSendRoom">送信処理対象の部屋端末</param>
        /// <param name="isFailureOnly">送信失敗分のみか</param>
        private async Task _SendNotificationAwsAsync(SQLiteConnection sqlConn, NotificationDestinationHistory awsSendRoom, bool isFailureOnly)
        {
            // AWSクライアントが無効、対象端末AWS未送信の場合は、処理をスキップする
            if (_awsClient == null)
            {
                // These returns come before the try, so the header is neither reset nor written
                // and MobileStatus keeps its reset value.
                return;
            }
            // A header with MOBILE_KBN 0 gets no AWS send.
            if (awsSendRoom.Header.MOBILE_KBN == 0)
            {
                return;
            }
            // 送信完了済でない場合は、処理をスキップする
            if (isFailureOnly && awsSendRoom.Header.MOBILE_SEND_KBN == 1)
            {
                return;
            }

            // Stays WaitForNotifyOfOn unless a reply confirms the room, and the finally then
            // stores MOBILE_SEND_KBN 0.
            ENotificationStatusKbn statusKbn = ENotificationStatusKbn.WaitForNotifyOfOn;

            try
            {
                var awsMsgReq = new NotificationSendRequest
                {
                    PropertyID = _thing.AWS_PROPERTY_ID
                };
                // The message kind is fixed at 1 for every send from this form.
                awsMsgReq.Data.MessageKind = 1; // メッセージ種別(固定 1：全体メッセージ)
                // One room per request. The reply is searched for that room's id below.
                awsMsgReq.Data.RoomIDList = new List<long> { awsSendRoom.Header.ROOM_ID };
                awsMsgReq.Data.MessageID = _notification.NOTIFICATION_ID;
                awsMsgReq.Data.Subject = _notification.SUBJECT;
                awsMsgReq.Data.Memo = _notification.TEXT;
                // The image bytes are sent as a Base64 string.
                awsMsgReq.Data.Image = Convert.ToBase64String(_notification.IMAGE_BIN);

                // With a retry count of 2, the counter runs 0, 1, 2, giving at most three
                // requests. A retry happens only when the call returns 200, the room exists, and
                // the room's own Status is not 200.
                for (var sendMessageTryCount = 0; sendMessageTryCount <= _AWS_SEND_MESSAGE_RETRY_COUNT; sendMessageTryCount++)
                {
                    var awsRes = await _awsClient.PostAsync<ResponseCommonParams<List<NotificationSendResponse>>>(awsMsgReq);
                    // A non-200 HTTP status ends the loop at once with no retry.
                    if (awsRes.StatusCode == 200)
                    {
                        // First throws if the reply has no entry for this room. The catch logs it
                        // and the status stays WaitForNotifyOfOn.
                        var result = awsRes.Data.First(x => x.RoomID == awsSendRoom.Header.ROOM_ID);
                        // Success needs both a room-level 200 and ExistRoom true.
                        if (result.Status == 200 && result.ExistRoom)
                        {
                            statusKbn = ENotificationStatusKbn.SendComplete;
                            break;
                        }
                        // An unknown room stops retrying immediately. Otherwise the failure is
                        // logged only on the last attempt, when the counter equals 2.
                        if (!result.ExistRoom || sendMessageTryCount == _AWS_SEND_MESSAGE_RETRY_COUNT)
                        {
                            AppCommon.Logger.Error($"Notification Send AWS Failure: " +
                                $"NotificationID[{_notification.NOTIFICATION_ID}], " +
                                $"{nameof(NotificationSendResponse)}.{nameof(NotificationSendResponse.Status)}[{result.Status}], " +
                                $"{nameof(NotificationSendResponse)}.{nameof(NotificationSendResponse.ExistRoom)}[{result.ExistRoom}]");
                            break;
                        }
                    }
                    else
                    {
                        AppCommon.Logger.Error($"Notification Send AWS Failure: NotificationID[{_notification.NOTIFICATION_ID}], StatusCode[{awsRes.StatusCode}]");
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and the finally records the mobile copy as unsent.
                AppCommon.Logger.Error(ex, ex.Message);
            }
            finally
            {
                // MOBILE_SEND_KBN is 1 only on SendComplete. Read time, read flag and delete flag
                // are always cleared for a new send.
                awsSendRoom.Header.MOBILE_SEND_KBN = statusKbn == ENotificationStatusKbn.SendComplete ? 1 : 0;
                awsSendRoom.Header.MOBILE_READ_KBN = 0;
                awsSendRoom.Header.MOBILE_READ_DATETIME = string.Empty;
                awsSendRoom.Header.MOBILE_DELETE_KBN = 0;
                // Written under the same lock as the terminal workers, which share this
                // connection.
                lock (_lockObject) { awsSendRoom.Header.Update(sqlConn); }
                // Set after the write, so the row repaint shows the final outcome.
                awsSendRoom.MobileStatus = statusKbn;
            }
        }

        /// <summary>
        /// 通知の削除処理
        /// </summary>
        private async Task _DeleteNotificationAsync()
        {
            // Declared outside the try so the finally can close it.
            SQLiteConnection sqlConn = null;

            // 送信件数を初期化 (一行ずつ処理ために、部屋分の件数に更新)
            _processedCount = 0;
            // One per room, since rooms are handled one at a time; four rooms give "(0/4)".
            _sumProcessCount = _headerList.Count;

            try
            {
                // The same connection is used afterwards by _DeleteNotificationSettingTool for the
                // local delete.
                sqlConn = SQLCommon.ROpenDataBese();
                using (Form progressDialog = SSCommon.CreateShowDialog(DialogMsg, MessageCommon.MsgTrans))
                {
                    Task<DialogResult> progressDialogTask = progressDialog.ShowDialogAsync(this);
                    // Removes the message from terminals and from the mobile server first. The
                    // local delete that follows decides, from the resulting flags, whether to ask
                    // the user.
                    await _AllRoomDeleteNotificationAsync(sqlConn, progressDialog, CancellationToken.None);
                    // Awaited only after the delete loop has disposed the dialog.
                    await progressDialogTask;
                }

                // AWS & 通知送信管理ツールの接続先にある通知・通知宛先データのデータを削除
                _DeleteNotificationSettingTool(sqlConn);
            }
            catch(OperationCanceledException)
            {
                // 処理の中断
            }
            finally
            {
                // クローズ
                SQLCommon.CloseDataBese(ref sqlConn);
            }
        }

        /// <summary>
        /// 一覧にある部屋端末の削除
        /// </summary>
        /// <param name="sqlConn">SQL データベース コネクション</param>
        /// <param name="progressDialog">進捗ダイアログ</param>
        /// <param name="cancellationToken">キャンセル用の通知を伝達するCancellationTokenを指定</param>
        private async Task _AllRoomDeleteNotificationAsync(SQLiteConnection sqlConn, Form progressDialog, CancellationToken cancellationToken)
        {
            // 送信（処理）
            foreach (NotificationDestinationHistory roomHeader in _headerList)
            {
                // 処理中止
                cancellationToken.ThrowIfCancellationRequested();

                try
                {
                    // The room's statuses are reset before the delete pass sets them again.
                    roomHeader.InitStatus();
                    // Waits for the mobile delete and every terminal delete of this room.
                    await _RoomDeleteNotificationAsync(sqlConn, roomHeader, cancellationToken);
                    // Repaints this room's row on the UI thread with the delete results.
                    _UpdateDisplayStatus(roomHeader);
                }
                catch (Exception ex)
                {
                    // A failed room is logged and the remaining rooms are still processed.
                    AppCommon.Logger.Error(ex);
                }
                finally
                {
                    // Every room counts toward progress, whatever its outcome.
                    _processedCount++;
                    _UpdateProgressDialog(progressDialog);
                }
            }
            // Closed before _DeleteNotificationSettingTool shows its question, so the question box
            // is not hidden by the dialog.
            _DisposeProgressDialog(progressDialog);
        }

        /// <summary>
        /// 対象の部屋端末の削除
        /// </summary>
        /// <param name="sqlConn">SQL データベース コネクション</param>
        /// <param name="roomHeader">送信処理対象の部屋端末</param>
        /// <param name="cancellationToken">キャンセル用の通知を伝達するCancellationTokenを指定</param>
        private async Task _RoomDeleteNotificationAsync(SQLiteConnection sqlConn, NotificationDestinationHistory roomHeader, CancellationToken cancellationToken)
        {
            // Started first so the mobile delete overlaps the terminal deletes.
            var awsTask = _DeleteNotificationAwsAsync(sqlConn, roomHeader);

            // Only terminals holding a sent copy (SEND_KBN 1) that is not yet deleted (DELETE_KBN
            // 0) are contacted.
            var detailList = roomHeader.DetailList.Where(x => x.Detail.SEND_KBN == 1 && x.Detail.DELETE_KBN == 0).ToList();
            // Deletes run in parallel on pool threads. Database writes go through _lockObject.
            var termTask = Task.Run(() => Parallel.ForEach(detailList, (termDetail, op) =>
            {
                // op.Break stops new iterations; running ones complete.
                if (cancellationToken.IsCancellationRequested)
                {
                    op.Break();
                    return;
                }
                _DeleteNotificationTerm(sqlConn, termDetail);
            }));
            
            // Both the mobile and terminal statuses are final before the row is repainted.
            await Task.WhenAll(awsTask, termTask);
        }

        /// <summary>
        /// 端末の通知削除
        /// </summary>
        /// <param name="sqlConn">SQL データベース コネクション</param>
        /// <param name="termDetail">送信処理対象の端末</param>
        private void _DeleteNotificationTerm(SQLiteConnection sqlConn, NotificationDestinationDetails termDetail)
        {
            // DeletionCanceled is kept unless the terminal reports Success or NotFound.
            ENotificationStatusKbn statusKbn = ENotificationStatusKbn.DeletionCanceled;

            try
            {
                // 送信可能な機器と異なる場合は、処理をスキップする
                if (_canSendTermList.All(x => x.TERM_NO_CD != termDetail.Detail.TERM_NO_CD))
                {
                    // The return is inside the try, so the finally stores DeletionCanceled, while
                    // DELETE_KBN stays 0 in the database.
                    return;
                }

                // 端末が関連付けされていないなら スキップ
                if (MainDataList.TerminalBaseList[termDetail.Detail.TERM_NO_CD].IsAssociated() == false)
                {
                    // An unassociated terminal is not contacted. It keeps DELETE_KBN 0 and shows
                    // DeletionCanceled.
                    return;
                }
                // The address comes from the shared terminal list for this terminal number.
                string ipaddress = MainDataList.TerminalBaseList[termDetail.Detail.TERM_NO_CD].Ipv4AddressOrIpv6AddressOrHostNameGet();

                // A delete request for this notification id.
                var sendMessageInfo = new IxCmdMessageOperationReq
                {
                    MessageId = _notification.NOTIFICATION_ID,
                    Operation = EMessageOperation.Delete
                };
                var common = new NetworkCommon();
                // A false return means no usable reply after retries. The failure is logged and
                // DeletionCanceled is kept.
                if (common.TcpCmdSendAndReceiveRetry(out IxCmdMessageOperationRes res, termDetail.Detail.TERM_NO_CD, ipaddress, sendMessageInfo))
                {
                    // The reply must report Success and echo the Delete operation. Anything else
                    // is logged with both values.
                    if (res.Result == ECmdResult.Success && res.Operation == EMessageOperation.Delete)
                    {
                        // NotFound also marks the station copy as deleted, but it shows
                        // ReceiveUnderProcess instead of DeletionConfirmed.
                        if (res.OperationResult == EMessageOperationResult.Success || res.OperationResult == EMessageOperationResult.NotFound)
                        {
                            // The delete mark is written under the lock before the status is set.
                            termDetail.Detail.DELETE_KBN = 1;
                            lock (_lockObject) { termDetail.Detail.Update(sqlConn); }
                            statusKbn = res.OperationResult == EMessageOperationResult.Success
                                           ? ENotificationStatusKbn.DeletionConfirmed : ENotificationStatusKbn.ReceiveUnderProcess;
                        }
                        else
                        {
                            // Any other OperationResult leaves DELETE_KBN 0, so
                            // _DeleteNotificationSettingTool still counts this copy as undeleted.
                            AppCommon.Logger.Error($"Notification Delete Failure: {nameof(IxCmdMessageOperationRes)}.{nameof(IxCmdMessageOperationRes.OperationResult)}[{res.OperationResult}]");
                        }
                    }
                    else
                    {
                        AppCommon.Logger.Error($"Notification Delete Failure: {nameof(IxCmdMessageOperationRes)}.{nameof(IxCmdMessageOperationRes.Result)}[{res.Result}], " +
                            $"{nameof(IxCmdMessageOperationRes)}.{nameof(IxCmdMessageOperationRes.Operation)}[{res.Operation}]");
                    }
                }
                else
                {
                    AppCommon.Logger.Error("Notification Delete Failure: " +
                        $"TermNo[{termDetail.Detail.TERM_NO_CD}] DeviceType[{MainDataList.TerminalBaseList[termDetail.Detail.TERM_NO_CD].GetDeviceTypeName()}]");
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and DeletionCanceled is kept.
                AppCommon.Logger.Error(ex, ex.Message);
            }
            finally
            {
                // Every contacted or skipped terminal gets a status on every exit path.
                termDetail.DetailsStatus = statusKbn;
            }
        }

        /// <summary>
        /// AWSサーバー上の通知削除
        /// </summary>
        /// <param name="sqlConn">SQL データベース コネクション</param>
        /// <param name="awsDeleteRoom">送信処理対象の部屋端末</param>
        private async Task _DeleteNotificationAwsAsync(SQLiteConnection sqlConn, NotificationDestinationHistory awsDeleteRoom)
        {
            // AWSクライアントが無効、対象端末AWS未送信、削除は他で実行済みの場合は、処理をスキップする
            if (_awsClient == null)
            {
                // These returns come before the try, so MobileStatus keeps its reset value and
                // nothing is written.
                return;
            }
            // Skips copies that were never sent (MOBILE_SEND_KBN 0) or are already marked deleted
            // (MOBILE_DELETE_KBN 1).
            if (awsDeleteRoom.Header.MOBILE_SEND_KBN == 0 || awsDeleteRoom.Header.MOBILE_DELETE_KBN == 1)
            {
                return;
            }

            // DeletionCanceled unless the server confirms the delete or reports the message gone.
            ENotificationStatusKbn statusKbn = ENotificationStatusKbn.DeletionCanceled;

            try
            {
                var awsMsgReq = new NotificationOperateRequest
                {
                    PropertyID = _thing.AWS_PROPERTY_ID
                };
                // Message kind 1 and operation kind 1 are fixed for every delete from this form.
                awsMsgReq.Data.MessageKind = 1; // メッセージ種別(固定 1：全体メッセージ)
                awsMsgReq.Data.OperationKind = 1; // 操作種別(固定 1：削除)
                awsMsgReq.Data.MessageID = _notification.NOTIFICATION_ID;
                awsMsgReq.Data.RoomIDList.Add(awsDeleteRoom.Header.ROOM_ID);

                // One room per request; its entry is picked from the reply below.
                var awsRes = await _awsClient.PostAsync<ResponseCommonParams<List<NotificationOperationResponse>>>(awsMsgReq);
                if (awsRes.StatusCode == 200)
                {
                    // First throws if the reply has no entry for this room. The catch logs it and
                    // DeletionCanceled is kept.
                    var result = awsRes.Data.First(x => x.RoomID == awsDeleteRoom.Header.ROOM_ID);
                    // Either a room-level 200 or a message that no longer exists marks the mobile
                    // copy deleted.
                    if (result.Status == 200 || result.ExistMessage == false)
                    {
                        awsDeleteRoom.Header.MOBILE_DELETE_KBN = 1;
                        lock (_lockObject) { awsDeleteRoom.Header.Update(sqlConn); }
                        // A missing message shows ReceiveUnderProcess; a confirmed delete shows
                        // DeletionConfirmed.
                        statusKbn = result.ExistMessage == false 
                                        ? ENotificationStatusKbn.ReceiveUnderProcess : ENotificationStatusKbn.DeletionConfirmed;
                    }
                }
                else
                {
                    // A non-200 status leaves the copy undeleted and DeletionCanceled.
                    AppCommon.Logger.Error($"Notification Confirm Failure: NotificationID:[{_notification.NOTIFICATION_ID}], NotificationCheckReadResponse.StatusCode[{awsRes.StatusCode}]");
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and the copy keeps MOBILE_DELETE_KBN 0.
                AppCommon.Logger.Error(ex, ex.Message);
            }
            finally
            {
                // Set only for rooms that passed the early returns.
                awsDeleteRoom.MobileStatus = statusKbn;
            }
        }

        /// <summary>
        /// 通知、送信テーブル、部屋テーブル、メッセージテーブルのデータを削除処理
        /// </summary>
        /// <param name="sqlConn">SQL データベース コネクション</param>
        private void _DeleteNotificationSettingTool(SQLiteConnection sqlConn)
        {
            // Defaults to a full delete. The question below can turn it into a partial delete.
            bool isDeleteData = true;

            // 該当通知データを他でも使用している場合、また、端末に未送信の場合に、
            // 全データ削除の確認メッセージを表示する (データの入れ違いなどが起こさせないための対応)
            if (_awsClient != null &&
                _headerList.Any(y => (y.Header.MOBILE_SEND_KBN == 1 && y.Header.MOBILE_DELETE_KBN == 0)) ||
                _headerList.Any(x => (x.DetailList.Any(y => y.Detail.SEND_KBN == 1 && y.Detail.DELETE_KBN == 0))))
            {
                // && binds tighter than ||, so the question appears when a client exists and some
                // mobile copy is sent but not deleted, or, whatever the client, when some terminal
                // copy is sent but not deleted.
                isDeleteData = SSCommon.MessageQuestion(SSConstLanguage.LanguageData.Get("MSG_CONF_MESSAGE_DELETE")) == DialogResult.Yes;
            }
            // A full delete runs when nothing remote is outstanding, or when the user answers Yes.
            if (isDeleteData)
            {
                // With no list passed, the notification and all its destination rows are removed.
                _DeleteNotificationData(sqlConn);
                // The completion message appears before the form closes.
                SSCommon.MessageComplete(SSConstLanguage.LanguageData.Get("MSG_COMP_MESSAGE_DELETE"));

                // 一覧ステータスを取得して、画面を閉じる
                IsRunDelete = true;
                // IsRunDelete is set just before, so the caller can read it after the form closes.
                Close();
            }
            else
            {
                // 全データ削除をしない場合は、宛先テーブル、宛先詳細テーブル、
                // 送信ステータスが問題、もしくは、保留するを除いた部分の削除(KeyItemを除いた部分を戻すため)
                _DeleteNotificationData(sqlConn, _headerList.Where(y => y.IsAllDeleteSuccess).ToList());

                // 部屋データ行の削除
                _headerList.RemoveAll(y => y.IsAllDeleteSuccess);

                // 一覧再表示
                InitializeGrid();
            }
        }

        /// <summary>
        /// 通知、送信テーブル、部屋テーブル、メッセージテーブルのデータを削除処理
        /// </summary>
        /// <param name="sqlConn">SQL データベース コネクション</param>
        /// <param name="deleteHeaderList">削除対象の部屋リスト</param>
        private void _DeleteNotificationData(SQLiteConnection sqlConn, List<NotificationDestinationHistory> deleteHeaderList = null)
        {
            // All statements run in one transaction and are committed together at the end.
            SQLCommon.Transaction(sqlConn, (db, trans) =>
            {
                // null means a full delete of the notification. A list means only those rooms'
                // destination rows.
                if (deleteHeaderList == null)
                {
                    // Details are deleted before their headers, since details are selected through
                    // the headers' NOTIFICATION_ID.
                    sqlConn.ExecuteNonQuery(
                        "DELETE FROM T_DESTINATION_DETAILS WHERE DESTINATION_HEADER_ID IN (" +
                        "SELECT DESTINATION_HEADER_ID " +
                        "    FROM T_DESTINATION_HEADER " +
                        "     WHERE NOTIFICATION_ID=@NotificationId)",
                        new SQLiteParameter("@NotificationId", _notification.NOTIFICATION_ID)
                    );
                    // Headers are deleted after their details and before the notification row.
                    sqlConn.ExecuteNonQuery(
                        "DELETE FROM T_DESTINATION_HEADER WHERE NOTIFICATION_ID=@NotificationId",
                        new SQLiteParameter("@NotificationId", _notification.NOTIFICATION_ID)
                    );

                    // The notification row itself goes last.
                    _notification.Delete(sqlConn);
                }
                else
                {
                    // 削除対象の部屋の宛先テーブル取得
                    string delHeaderIdStr = string.Join(", ", deleteHeaderList.Select(x => x.Header.DESTINATION_HEADER_ID));

                    // データ削除
                    sqlConn.ExecuteNonQuery("DELETE FROM T_DESTINATION_DETAILS WHERE DESTINATION_HEADER_ID IN (" + delHeaderIdStr +")");
                    // Headers 3 and 7 give "IN (3, 7)". Details are deleted first, as in the full
                    // delete.
                    sqlConn.ExecuteNonQuery("DELETE FROM T_DESTINATION_HEADER WHERE DESTINATION_HEADER_ID IN (" + delHeaderIdStr + ")");
                }

                // Commit runs only if every delete above succeeded.
                trans.Commit();
            });
        }

        /// <summary>
        /// ダイアログ内のメッセージを更新
        /// </summary>
        /// <param name="progressDialog">進捗ダイアログ</param>
        private void _UpdateProgressDialog(Form progressDialog)
        {
            // The message label is looked up by its control name in the dialog's Controls.
            Label messageLabel = (Label)progressDialog.Controls[MESSAGE_LABEL_CONTROL_NAME];

            // Invokeが必要なのは、if文の中のみ
            if (progressDialog.InvokeRequired)
            {
                // スレッド間のオープンを防ぐため、Invokeはダイアログの表示
                progressDialog.Invoke((MethodInvoker)delegate
                {
                    // Runs on the dialog's thread, reading DialogMsg at that moment, e.g. "(2/4)"
                    // after two rooms.
                    MessageUpdate(progressDialog, messageLabel, DialogMsg);
                });
            }
            else
            {
                // On the dialog's own thread the text is updated directly.
                MessageUpdate(progressDialog, messageLabel, DialogMsg);
            }
        }

        /// <summary>
        /// ダイアログ終了
        /// </summary>
        /// <param name="progressDialog">進捗ダイアログ</param>
        private void _DisposeProgressDialog(Form progressDialog)
        {
            // Invokeが必要なのは、if文の中のみ
            if (progressDialog.InvokeRequired)
            {
                // スレッド間のオープンを防ぐため、Invokeはダイアログの表示
                progressDialog.Invoke((MethodInvoker)delegate
                {
                    // The dialog is disposed on the thread that owns it.
                    progressDialog.Dispose();
                });
            }
            else
            {
                // On the owning thread the dialog is disposed directly.
                progressDialog.Dispose();
            }
        }

        /// <summary>
        /// 部屋のステータス状況を一覧表示に反映
        /// </summary>
        /// <param name="header">部屋宛先情報</param>
        private void _UpdateDisplayStatus(NotificationDestinationHistory header)
        {
            // Finds the room's grid row by destination header id, then repaints it.
            _UpdateRowDisplayStatus(GetRowNumDestination(header.Header.DESTINATION_HEADER_ID), header);
        }

        /// <summary>
        /// 部屋のステータス状況を一覧表示に反映
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="header"></param>
        private void _UpdateRowDisplayStatus(int rowIndex, NotificationDestinationHistory header)
        {
            // The send column gets the value mapped from the room's overall send status.
            gdList.SetCellData(rowIndex, (int)_EField.SEND_HISTORY_IMAGE_SEND, NotificationCommon.SendStatusDic_PartiallyUnsent[header.SendStatusKbn]);
            // The browsing column gets the icon for the room's overall read status.
            gdList.SetCellImage(rowIndex, (int)_EField.SEND_HISTORY_IMAGE_BROWSING, NotificationCommon.GetReadTotalStatusIcon(header.ReadStatusKbn));
            // The read date text comes from the room object.
            gdList.SetData(rowIndex, (int)_EField.SEND_HISTORY_BROWSING, header.GetDispReadDateTime);
            // The result text and its color are both derived from HeaderStatus, so they always
            // match.
            gdList.SetData(rowIndex, (int)_EField.SEND_HISTORY_STATUS, NotificationCommon.GetResultStatusMessage(header.HeaderStatus));
            // StyleNew gives this one cell its own style, so the color does not spread to other
            // rows.
            gdList.GetCellRange(rowIndex, (int)_EField.SEND_HISTORY_STATUS).StyleNew.ForeColor = NotificationCommon.GetResultStatusTextColor(header.HeaderStatus);
        }

        /// <summary>
        /// 部屋のステータス状況を一覧表示を初期化したものに反映
        /// </summary>
        /// <param name="rowIndex"></param>
        private void SetRowDisplayInitialStatus(int rowIndex)
        {
            // The waiting state: WaitSend in the send column, None in the read column.
            gdList.SetCellData(rowIndex, (int)_EField.SEND_HISTORY_IMAGE_SEND, NotificationCommon.SendStatusDic_PartiallyUnsent[ENotificationSendStatusKbn.WaitSend]);
            gdList.SetCellImage(rowIndex, (int)_EField.SEND_HISTORY_IMAGE_BROWSING, NotificationCommon.GetReadTotalStatusIcon(ENotificationReadStatusKbn.None));
            // The read date shows "-" and the result text is emptied until the pass finishes.
            gdList.SetData(rowIndex, (int)_EField.SEND_HISTORY_BROWSING, "-");
            gdList.SetData(rowIndex, (int)_EField.SEND_HISTORY_STATUS, string.Empty);
        }

        /// <summary>
        /// 部屋がグリッドにある行位置を示す
        /// </summary>
        /// <param name="destinationHeaderId">部屋の宛先ID</param>
        private int GetRowNumDestination(long destinationHeaderId)
        {
            // FindIndex gives a 0-based list index, shifted by Rows.Fixed; with one fixed row,
            // index 0 is grid row 1. An id not in the list yields Rows.Fixed − 1.
            return _headerList.FindIndex(x => x.Header.DESTINATION_HEADER_ID == destinationHeaderId) + gdList.Rows.Fixed;
        }
        #endregion
    }
}
