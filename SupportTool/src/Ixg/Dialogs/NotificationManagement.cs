/*
 * Lists the notification send history page by page in a grid and lets the user page through it,
 * open a history entry, create a new notification, or refresh read and delivery states. Data flows
 * from the SQLite tables through _NotificationDataLoad into DispNotification wrappers, and from
 * there into the grid rows. Paging state lives in _displayStartIndex, _sumDataCount and
 * _totalPageCount, and every reload must run load, grid fill, page number, total pages and button
 * state in that order. The refresh path queries each terminal over TCP and the AWS service. It
 * writes changed rows back through a shared connection guarded by _lockObject, then repaints only
 * the read columns of the affected rows.
 */
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin;
using QuaviLin.Controls;
using QuaviLin.Entities.Setting;
using QuaviLin.Util;
using static QuaviLin.IxgConsts;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Forms;
using SupportTool.Ixg.Commons.Extension;
using SupportTool.Ixg.Controls;
using SupportTool.Sql;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SupportTool.Ixg.Dialogs
{
    /// <summary>
    /// お知らせ送信履歴ダイアログ
    /// </summary>
    public partial class NotificationManagement : DialogDisplay
    {
        /// <summary>
        /// 定数項目
        /// </summary>
        private const int _DISPLAY_INTERVAL = 100;
        /// <summary>
        /// Prefix put before every legend label text; for example, the send-complete label is shown
        /// as ": " followed by its localized text.
        /// </summary>
        private const string _CONNECT_TEXT = ": ";

        /// <summary>
        /// フィールドー
        /// </summary>
        private QuaviLin.Entities.Setting.M_THING _thing;
        /// <summary>
        /// Only the current page of notifications, in grid row order: entry i is shown at grid row
        /// i + gdList.Rows.Fixed, and the button-click and refresh handlers rely on that mapping.
        /// </summary>
        private List<DispNotification> _dispNotificationList;
        /// <summary>
        /// Every M_TERM row, read once in _DataLoad; _MessageConfirmTerm resolves TERM_ID to
        /// TERM_NO_CD through it, and First throws inside its try if the id is absent.
        /// </summary>
        private List<M_TERM> _allTermList;
        /// <summary>
        /// Set only in the Shown handler after a successful AWS login; it stays null when the thing
        /// has no AWS property, so _MessageConfirmAwsAsync returns at once and the detail dialogs
        /// receive null.
        /// </summary>
        private SupportTool.Ixg.Commons.Network.AWSServerClient _awsClient;
        /// <summary>
        /// Count of notifications handled so far during a refresh; it is incremented even when one
        /// notification fails, and DialogMsg shows it against _sumProcessCount.
        /// </summary>
        private int _processedCount;
        /// <summary>
        /// Number of notifications being refreshed, which is the size of the current page when the
        /// refresh starts.
        /// </summary>
        private int _sumProcessCount;
        /// <summary>
        /// Zero-based offset of the first notification on the current page, always a multiple of
        /// _DISPLAY_INTERVAL when set by these handlers; for example, page 3 maps to 200.
        /// </summary>
        private int _displayStartIndex;
        /// <summary>
        /// Total number of notifications, counted only in _DataLoad; plain page moves through
        /// _RunPagination reuse the last count.
        /// </summary>
        private int _sumDataCount;
        /// <summary>
        /// Serializes NorveviaDbEntityLight.Update calls, because terminal checks run in parallel
        /// threads and the AWS check runs concurrently on the same connection.
        /// </summary>
        private object _lockObject = new object();
        /// <summary>
        /// Starts at 1 so the page-number check in the display button has a bound even before
        /// _SetTotalPageCount runs.
        /// </summary>
        private int _totalPageCount = 1;

        /// <summary>
        /// フォーム積み上げ時処理待機用処理情報文字列
        /// </summary>
        private string DialogMsg => "" + MessageCommon.MsgExec + Environment.NewLine + "(" + _processedCount + "/" + _sumProcessCount + ")";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NotificationManagement(SQLiteConnection sqlConn)
        {
            // Errors from building or loading are logged and shown, and the form is still
            // constructed, so it can open with an empty or partial grid.
            try
            {
                // Starts on the first page; _NotificationDataLoad uses this value as its OFFSET
                // during the initial load below.
                _displayStartIndex = 0;

                // Controls must exist before the label, icon and grid setup that follows.
                InitializeComponent();

                //フォント、入力制限設定
                _InitializeFontAndLabelText();

                //初期表示
                _DisplayDataLoad(sqlConn);

                //イベントハンドラ設定
                _EventSet();
            }
            catch (Exception ex)
            {
                // Catch blocks throughout this class log the exception and show its message the
                // same way, instead of letting it propagate.
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// フォント、ラベルテキスト初期化
        /// </summary>
        private void _InitializeFontAndLabelText()
        {
            //フォント設定
            this.FontInit();

            //ラベルテキスト設定
            this.InitializeControlsLabel();

            //フォーム・タスクバーのタイトル
            this.Text = $"{SSConstLanguage.LanguageData.CmnMainCaption}" + " - [" + $"{SSConstLanguage.LanguageData.Get("NOTIFICATION_MANAGEMENT_LBL_DISPLAY_TITLE")}" + "]";

            // Each legend pairs an icon from NotificationCommon with a localized label looked up
            // by the label's own field name, so renaming a label field changes the language key.
            imgSendCompIcon.Image = NotificationCommon.GetSendTotalStatusIcon(ENotificationSendStatusKbn.Completed);
            NOTIFICATION_LBL_STATUS_SEND_COMP.Text = _CONNECT_TEXT + SSConstLanguage.LanguageData.Get(nameof(NOTIFICATION_LBL_STATUS_SEND_COMP));

            imgSendPartiallyFailedIcon.Image = NotificationCommon.GetSendTotalStatusIcon(ENotificationSendStatusKbn.PartialFailure);
            NOTIFICATION_LBL_STATUS_SEND_PARTIALLY_FAILED.Text = _CONNECT_TEXT + SSConstLanguage.LanguageData.Get(nameof(NOTIFICATION_LBL_STATUS_SEND_PARTIALLY_FAILED));

            imgSendFailureIcon.Image = NotificationCommon.GetSendTotalStatusIcon(ENotificationSendStatusKbn.Fail);
            NOTIFICATION_LBL_STATUS_SEND_FAILURE.Text = _CONNECT_TEXT + SSConstLanguage.LanguageData.Get(nameof(NOTIFICATION_LBL_STATUS_SEND_FAILURE));

            // The read legend takes its icons from GetSendTotalStatusIcon with the Completed and
            // PartialFailure values, while the grid's read column uses GetReadTotalStatusIcon.
            imgReadIcon.Image = NotificationCommon.GetSendTotalStatusIcon(ENotificationSendStatusKbn.Completed);
            NOTIFICATION_LBL_STATUS_READ.Text = _CONNECT_TEXT + SSConstLanguage.LanguageData.Get(nameof(NOTIFICATION_LBL_STATUS_READ));

            imgPartiallyUnreadIcon.Image = NotificationCommon.GetSendTotalStatusIcon(ENotificationSendStatusKbn.PartialFailure);
            NOTIFICATION_LBL_STATUS_PARTIALLY_UNREAD.Text = _CONNECT_TEXT + SSConstLanguage.LanguageData.Get(nameof(NOTIFICATION_LBL_STATUS_PARTIALLY_UNREAD));

            //配信・既読ステータスの位置調整
            flowPnlSendStatus.Left = Math.Max(lblNOTIFICATION_MANAGEMENT_LBL_SEND_STATUS.Right, lblNOTIFICATION_MANAGEMENT_LBL_READ_STATUS.Right) + 8;
            // Both legend panels start 8 pixels right of the wider caption label; for example,
            // caption rights of 323 and 322 put both panels at 331, so they line up in one column.
            flowPnlReadStatus.Left = flowPnlSendStatus.Left;
        }

        /// <summary>
        /// 表示データ読込
        /// </summary>
        /// <param name="sqlConn"></param>
        private void _DisplayDataLoad(SQLiteConnection sqlConn)
        {
            //グリッドを初期化
            _InitializeGrid(sqlConn);

            //ページ数を表示
            _SetPageCount();

            //最大ページ数を設定
            _SetTotalPageCount();

            //最初と前へボタンの有効化
            _SetPrevNextDisplaySetting();
        }

        /// <summary>
        /// グリッドを初期化
        /// </summary>
        private void _InitializeGrid(SQLiteConnection sqlConn)
        {
            //グリッドに表示するデータを読込
            _DataLoad(sqlConn);

            //グリッドにデータをセット
            _SetGridData();
        }

        /// <summary>
        /// グリッドにデータをセット
        /// </summary>
        private void _SetGridData()
        {
            // The try/finally makes sure EndUpdate runs and grid redraw resumes even if setup or
            // data filling throws.
            try
            {
                // Suspends grid repainting while columns and rows are rebuilt.
                gdList.BeginUpdate();

                //グリッドをセットアップ
                _GridSetup(gdList);

                //グリッドにデータをセットアップ
                _GridDataSetup();

                // Signals the custom grid that setup is finished; it is called after all rows are
                // added.
                gdList.SetupComplete(null, null, null);
            }
            finally
            {
                gdList.EndUpdate();
            }
        }

        /// <summary>
        /// データ取得
        /// </summary>
        private void _DataLoad(SQLiteConnection sqlConn)
        {
            // Only the first M_THING row is used; First throws if the table is empty, and that
            // error reaches the caller's catch.
            _thing = NorveviaDbEntityLight.SelectFetchToNewInstances<M_THING>(sqlConn).First();
            // The term list is loaded once here; plain page moves do not refresh it.
            _allTermList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn).ToList();
            // Fetches all notifications just to count them; this total drives the page count and
            // the range text.
            _sumDataCount = NorveviaDbEntityLight.SelectFetchToNewInstances<T_NOTIFICATION>(sqlConn).Count;

            // Loads the current page using whatever _displayStartIndex holds, which is 0 on first
            // load or the adjusted offset after a delete.
            _NotificationDataLoad(sqlConn);
        }

        /// <summary>
        /// お知らせデータ読込
        /// </summary>
        private void _NotificationDataLoad(SQLiteConnection sqlConn)
        {
            // Newest first, at most _DISPLAY_INTERVAL rows starting at _displayStartIndex; for
            // example, offset 200 returns items 201 to 300 in send-time order.
            var notificationList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_NOTIFICATION>(sqlConn, null, $"SEND_DATETIME DESC", $"LIMIT {_DISPLAY_INTERVAL} OFFSET {_displayStartIndex}").ToList();
            // Destination headers are limited to the notification ids on this page through an IN
            // list built from the fetched rows.
            var roomHeaderList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_DESTINATION_HEADER>(sqlConn, $"NOTIFICATION_ID IN ({string.Join(", ", notificationList.Select(x => x.NOTIFICATION_ID))})").ToList();
            // Destination details are limited to the headers just loaded, so the three queries
            // together cover only the current page.
            var termDetailList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_DESTINATION_DETAILS>(sqlConn, $"DESTINATION_HEADER_ID IN ({string.Join(", ", roomHeaderList.Select(x => x.DESTINATION_HEADER_ID))})").ToList();

            // Each wrapper keeps the header and detail rows that belong to it; the entity objects
            // themselves are shared with these lists, not copied.
            _dispNotificationList = notificationList.Select(x => new DispNotification(x, roomHeaderList, termDetailList)).ToList();
        }

        /// <summary>
        /// コンテント情報グリッドセットアップ
        /// </summary>
        private void _GridSetup(IxgC1FlexGrid grid)
        {
            // Columns are created from the _EField names in declaration order, so an enum value's
            // position is its column index; the names passed as the third argument are the columns
            // that take the field list.
            grid.RowsColsSetup(Enum.GetNames(typeof(_EField)), 0, new string[] {nameof(_EField.NOTIFICATION_MANAGEMENT_IMAGE_SEND), nameof(_EField.NOTIFICATION_MANAGEMENT_IMAGE_READ), nameof(_EField.NOTIFICATION_MANAGEMENT_READ_DATETIME), nameof(_EField.NOTIFICATION_MANAGEMENT_SEND_DATETIME),
                nameof(_EField.NOTIFICATION_MANAGEMENT_DESTINATION), nameof(_EField.NOTIFICATION_MANAGEMENT_SUBJECT)});
            // Both status image columns center their icons; the send column is also set to show
            // the image only.
            grid.Cols[(int)_EField.NOTIFICATION_MANAGEMENT_IMAGE_SEND].ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.CenterCenter;
            grid.Cols[(int)_EField.NOTIFICATION_MANAGEMENT_IMAGE_READ].ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.CenterCenter;
            grid.Cols[(int)_EField.NOTIFICATION_MANAGEMENT_IMAGE_SEND].StyleNew.Display = C1.Win.C1FlexGrid.DisplayEnum.ImageOnly;

            // The last column holds a per-row button whose click _Grid_OnButtonCellClick handles;
            // editing, sorting and filtering are turned off on it.
            var buttonCol = grid.Cols[(int)_EField.NOTIFICATION_MANAGEMENT_BTN_BROWSING];
            buttonCol.AllowEditing = false;
            buttonCol.AllowSorting = false;
            buttonCol.AllowFiltering = C1.Win.C1FlexGrid.AllowFiltering.None;
            buttonCol.Editor = new GridButton();
            buttonCol.Editor.Text = SSConstLanguage.LanguageData.Get("SEND_HISTORY_LBL_DETAIL");
        }

        /// <summary>
        /// コンテント情報グリッドのデータセット
        /// </summary>
        private void _GridDataSetup()
        {
            // One grid row is appended per wrapper in list order, which keeps the row-to-list
            // index mapping used elsewhere.
            foreach (var dispNotification in _dispNotificationList)
            {
                var row = this.gdList.Rows.Add();
                // The send icon comes from a dictionary keyed by the computed send status, so a
                // status value with no entry would throw here.
                gdList.SetCellData(row.Index, (int)_EField.NOTIFICATION_MANAGEMENT_IMAGE_SEND, NotificationCommon.SendStatusDic_PartiallyUnsent[dispNotification.GetSendStatusKbn]);
                
                row[(int)_EField.NOTIFICATION_MANAGEMENT_SEND_DATETIME] = dispNotification.GetDispSendDateTime;
                row[(int)_EField.NOTIFICATION_MANAGEMENT_DESTINATION] = dispNotification.GetDispDestination;
                row[(int)_EField.NOTIFICATION_MANAGEMENT_SUBJECT] = dispNotification.Notification.SUBJECT;
                
                // The read icon and read time are set through the same method the refresh uses, so
                // the first fill and later updates look the same.
                _UpdateRowDispReadStatus(row.Index, dispNotification);
            }
        }

        /// <summary>
        /// コンテントデータ取得用項目列挙型
        /// </summary>
        private enum _EField
        {
            /// <summary>
            /// Declaration order fixes the grid column order; for example, the send image is column
            /// 0 and the button column is 6.
            /// </summary>
            NOTIFICATION_MANAGEMENT_IMAGE_SEND,
            NOTIFICATION_MANAGEMENT_IMAGE_READ,
            NOTIFICATION_MANAGEMENT_READ_DATETIME,
            NOTIFICATION_MANAGEMENT_SEND_DATETIME,
            NOTIFICATION_MANAGEMENT_DESTINATION,
            NOTIFICATION_MANAGEMENT_SUBJECT,
            NOTIFICATION_MANAGEMENT_BTN_BROWSING,
        }

        /// <summary>
        /// イベントハンドラ設定
        /// </summary>
        private void _EventSet()
        {
            // Handlers are attached after the first load, so no paging event can fire while the
            // constructor is still filling the grid.
            btnNOTIFICATION_MANAGEMENT_LBL_BTN_NEWDATA.Click += btnNOTIFICATION_MANAGEMENT_LBL_BTN_NEWDATA_Click;
            // Page text is normalized when focus leaves the box, before the display button reads
            // it.
            txtNOTIFICATION_MANAGEMENT_PAGE_NUM.Leave += txtNOTIFICATION_MANAGEMENT_PAGE_NUM_Leave;
            btnDLG_CMN_BTN_DISP.Click += btnDLG_CMN_BTN_DISP_Click;
            //前へ
            btnDlgCommonBtnPrevDisp.Click += btnDlgCommonBtnPrevDisp_Click;
            //次へ
            btnDlgCommonBtnNextDisp.Click += btnDlgCommonBtnNextDisp_Click;
            btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE.Click += btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE_Click;
            btnDlgCommonBtnClose.Click += btnDlgCommonBtnClose_Click;
            // Grid button clicks open the detail view for the clicked row.
            gdList.ButtonCellClick += _Grid_OnButtonCellClick;
        }

        #region イベントハンドラー
        /// <summary>
        /// Shownイベント
        /// </summary>
        private async void NotificationManagement_Shown(object sender, EventArgs e)
        {
            // Runs after the form is visible, so the AWS login dialog can be owned by this form.
            try
            {
                //AWS保存の場合はログイン
                if (_thing.AWS_PROPERTY_ID > 0)
                {
                    //ネットから取得
                    var login = new AWSLogin(MainDataList.SupportData.OperationMode);
                    // Declining the login cancels and closes this dialog without showing the list.
                    if (login.ShowDialog(this) != DialogResult.OK)
                    {
                        this.DialogResult = DialogResult.Cancel;
                        this.Close();
                        return;
                    }

                    // The client from the login dialog is kept for the detail dialogs and for read
                    // checks.
                    _awsClient = login.AWSClient;

                    // Confirms that the logged-in account can still see this thing's property; if
                    // it is missing from the list, a warning is shown and the dialog closes.
                    var getPropertyListResult = await _awsClient.GetPropertyListAsync();
                    var value = getPropertyListResult.Data.FirstOrDefault(x => x.PropertyID == _thing.AWS_PROPERTY_ID);
                    if (value == null)
                    {
                        SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get("MSG_ERR_LEAVE_AUTH"));
                        this.DialogResult = DialogResult.Cancel;
                        this.Close();
                        return;
                    }
                }

                //フォーカスをタイトルに設定
                lblNOTIFICATION_MANAGEMENT_LBL_DISPLAY_TITLE.Focus();
            }
            catch (Exception ex)
            {
                // Failures during login or the property check are logged and shown, and the dialog
                // stays open.
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// 新規登録ボタンクリック処理
        /// </summary>
        private void btnNOTIFICATION_MANAGEMENT_LBL_BTN_NEWDATA_Click(object sender, EventArgs e)
        {
            // Declared outside try so that finally can close the connection whether or not it was
            // opened.
            SQLiteConnection sqlConn = null;
            var notificationId = 0;

            try
            {
                // The send dialog is created with null arguments here; a new id is taken only when
                // it returns OK.
                using (var notificationSend = new NotificationSend(null, null, null))
                {
                    if (notificationSend.ShowDialog(this) == DialogResult.OK)
                    {
                        // A value above 0 means a notification was registered; 0 skips the detail
                        // view and the reload.
                        notificationId = notificationSend.NewNotificationId;
                    }
                }

                //新規登録されていたら、詳細画面を表示
                if (notificationId > 0)
                {
                    // The connection is opened only when there is something to show or reload.
                    sqlConn = SQLCommon.ROpenDataBese();

                    // The detail dialog is opened with true for the new entry and gets the same
                    // AWS client, which may be null.
                    using (var notificationHistoryDetails = new NotificationHistoryDetails(sqlConn, _awsClient, notificationId, true))
                        notificationHistoryDetails.ShowDialog(this);

                    //リストを再更新
                    _DisplayDataLoad(sqlConn);
                }
            }
            catch (Exception ex)
            {
                // Errors from the dialogs or the reload are logged and shown; the finally block
                // still closes the connection.
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                // Closing takes the variable by reference, so it also covers the case where the
                // connection was never opened and is still null.
                SQLCommon.CloseDataBese(ref sqlConn);
            }
        }

        /// <summary>
        /// ページ数テキストボックスのLeaveイベント
        /// </summary>
        private void txtNOTIFICATION_MANAGEMENT_PAGE_NUM_Leave(object sender, EventArgs e)
        {
            // The sender is assumed to be a TextBox; this handler is attached only to the
            // page-number box.
            var textBox = (TextBox)sender;
            // Single-character input is left as is; longer text is rewritten as the string of the
            // integer SSCommon.TryParseInt32 returns for it.
            if (textBox.Text.Length > 1)
            {
                textBox.Text = SSCommon.TryParseInt32(textBox.Text).ToString();
            }
        }

        /// <summary>
        /// 表示ボタン処理
        /// </summary>
        private void btnDLG_CMN_BTN_DISP_Click(object sender, EventArgs e)
        {
            // 入力チェックはここから -------------------------------------->
            // 入力チェックリスト取得
            var ctrlGroup = new List<InputCheckItem>();
            // Runs the shared input check on the page box together with its caption label, which
            // the check uses in its error message.
            ctrlGroup.Add(lblNOTIFICATION_MANAGEMENT_LBL_PAGE_NUM, txtNOTIFICATION_MANAGEMENT_PAGE_NUM);
            // Only the first error is acted on; focus moves to that control before the message is
            // shown.
            var inputErrorItem = this.ControlsInputCheck(ctrlGroup)?.FirstOrDefault();
            // 入力チェック結果処理
            if (inputErrorItem != null)
            {
                inputErrorItem.InputControl.Focus();
                SSCommon.MessageError(inputErrorItem.ErrorMessage);
                return;
            }

            // The upper bound is checked here against _totalPageCount; for example, with 3 pages
            // an entry of 4 shows the input error and no reload runs.
            var pageNum = SSCommon.TryParseInt32(txtNOTIFICATION_MANAGEMENT_PAGE_NUM.Text);
            if (pageNum > _totalPageCount)
            {
                txtNOTIFICATION_MANAGEMENT_PAGE_NUM.Focus();
                SSCommon.MessageError($"{string.Format(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_INPUT"), lblNOTIFICATION_MANAGEMENT_LBL_PAGE_NUM.Text)}");
                return;
            }

            SQLiteConnection sqlConn = null;
            try
            {
                // A short-lived read connection is opened for this page move and closed in
                // finally.
                sqlConn = SQLCommon.ROpenDataBese();

                // The page number is turned into an offset; for example, page 3 gives 100 × (3 −
                // 1) = 200.
                _displayStartIndex = _DISPLAY_INTERVAL * (pageNum - 1);
                _RunPagination(sqlConn);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref sqlConn);
            }
        }

        /// <summary>
        /// 前へボタンクリック処理
        /// </summary>
        private void btnDlgCommonBtnPrevDisp_Click(object sender, EventArgs e)
        {
            // The previous and next handlers differ only in the sign of the offset step; their
            // buttons are enabled by _SetPrevNextDisplaySetting.
            SQLiteConnection sqlConn = null;
            try
            {
                sqlConn = SQLCommon.ROpenDataBese();

                // Moves back one page; the button is enabled only when the offset is above 0.
                _displayStartIndex -= _DISPLAY_INTERVAL;
                _RunPagination(sqlConn);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref sqlConn);
            }
        }

        /// <summary>
        /// 次へボタンクリック処理
        /// </summary>
        private void btnDlgCommonBtnNextDisp_Click(object sender, EventArgs e)
        {
            SQLiteConnection sqlConn = null;
            try
            {
                sqlConn = SQLCommon.ROpenDataBese();

                // Moves forward one page; the button is enabled only when another page exists
                // within _sumDataCount.
                _displayStartIndex += _DISPLAY_INTERVAL;
                _RunPagination(sqlConn);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref sqlConn);
            }
        }

        /// <summary>
        /// 更新ボタンクリック処理
        /// </summary>
        private async void btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE_Click(object sender, EventArgs e)
        {
            try
            {
                // The refresh runs only after the user confirms, because it contacts every
                // terminal and the AWS service for the current page.
                if (SSCommon.MessageConfirm(SSConstLanguage.LanguageData.Get("MSG_CONF_MESSAGE_GET_READ_STATUS")) != DialogResult.OK)
                {
                    return;
                }

                // Awaiting lets the UI thread keep pumping messages while the progress dialog is
                // shown.
                await _UpdateLatestInformation();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// 閉じるボタンクリック処理
        /// </summary>
        private void btnDlgCommonBtnClose_Click(object sender, EventArgs e)
        {
            // Closing with Cancel is the only result this form sets itself, apart from the login
            // failure paths.
            try
            {
                //フォームクローズ
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// 一覧ボタンクリック
        /// </summary>
        private void _Grid_OnButtonCellClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            SQLiteConnection sqlConn = null;
            try
            {
                // Only the button column reacts; clicks in other columns do nothing.
                var col = e.Col;

                // コンテント
                if (col == (int)_EField.NOTIFICATION_MANAGEMENT_BTN_BROWSING)
                {
                    sqlConn = SQLCommon.ROpenDataBese();
                    // The grid row is mapped to the list index by subtracting the fixed header
                    // rows.
                    using (NotificationHistoryDetails notificationHistoryDetails = new NotificationHistoryDetails(sqlConn, _awsClient, _dispNotificationList[e.Row - gdList.Rows.Fixed].Notification.NOTIFICATION_ID, false))
                    {
                        notificationHistoryDetails.ShowDialog(this);
                        // The list is reloaded only if the detail view updated status, deleted, or
                        // moved to reuse; otherwise the grid is left as it was.
                        if (notificationHistoryDetails.IsRunStatusUpdate || notificationHistoryDetails.IsRunDelete || notificationHistoryDetails.IsRunReUseRegistered)
                        {
                            //詳細で削除または最新の情報に更新、または再利用へ遷移していた場合、一覧のデータを再取得
                            if (notificationHistoryDetails.IsRunDelete && !notificationHistoryDetails.IsRunReUseRegistered
                                && ((_displayStartIndex + 1) / _DISPLAY_INTERVAL > 0)
                                && _dispNotificationList.Count == 1)
                            {
                                //最初ではない且つ、ラストのデータのみを削除していた場合、ページ表示調整
                                _displayStartIndex -= _DISPLAY_INTERVAL;
                            }
                            // The full reload also recounts the total and recalculates pages,
                            // which is needed after a delete changes the count.
                            _DisplayDataLoad(sqlConn);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref sqlConn);
            }
        }
        #endregion

        /// <summary>
        /// 最新情報の更新
        /// </summary>
        private async Task _UpdateLatestInformation()
        {
            // An empty page returns before any connection or progress dialog is created.
            if (!_dispNotificationList.Any()) { return; }

            SQLiteConnection sqlConn = null;

            // Progress counters are reset on each run so DialogMsg starts at 0 of the page size.
            _processedCount = 0;
            _sumProcessCount = _dispNotificationList.Count;

            try
            {
                sqlConn = SQLCommon.ROpenDataBese();
                // The progress dialog is created with the initial count text, and its message is
                // updated as each notification finishes.
                using (var progressDialog = SSCommon.CreateShowDialog(DialogMsg, MessageCommon.MsgTrans))
                {
                    // Shown without awaiting, so status updates run while the dialog is open.
                    var progressDialogTask = progressDialog.ShowDialogAsync(this);
                    // CancellationToken.None is passed, so the cancellation checks further down
                    // never trigger from this call.
                    await _AllMessageStatusUpdateAsync(progressDialog, sqlConn, _dispNotificationList, CancellationToken.None);
                    // Awaited only after _AllMessageStatusUpdateAsync has disposed the dialog.
                    await progressDialogTask;
                }
            }
            catch (OperationCanceledException)
            {
                // A cancellation ends the refresh quietly; other exceptions go to the caller's
                // catch.
                return;
            }
            finally
            {
                SQLCommon.CloseDataBese(ref sqlConn);
            }
        }

        /// <summary>
        /// 再利用可能な送信先のTABLETにメッセージ取得確認し、既読ステータスを更新し、DBに保存する
        /// 未送信かつ既読状態の場合、送信履歴から削除する（AWSも実施）
        /// </summary>
        /// <param name="progressDialog"></param>
        /// <param name="sqlConn"></param>
        /// <param name="dispNotificationList"></param>
        /// <param name="cancellationToken"></param>
        private async Task _AllMessageStatusUpdateAsync(Form progressDialog, SQLiteConnection sqlConn, List<DispNotification> dispNotificationList, CancellationToken cancellationToken)
        {
            // Notifications are handled one at a time; within each one, terminals and AWS are
            // queried concurrently.
            foreach (var dispNotification in dispNotificationList)
            {
                cancellationToken.ThrowIfCancellationRequested();

                try
                {
                    // On success only the read columns of that row are repainted; the entity
                    // objects were updated in place, so the computed read status already reflects
                    // the new values.
                    await _MessageStatusUpdateAsync(sqlConn, dispNotification, cancellationToken);
                    _UpdateDispReadStatus(dispNotification);
                }
                catch (Exception ex)
                {
                    //ログに残して次へ
                    AppCommon.Logger.Error(ex);
                }
                finally
                {
                    // The counter and the progress text advance in finally, so a failed
                    // notification still counts toward the total.
                    _processedCount++;
                    _UpdateProgressDialog(progressDialog);
                }
            }

            // The dialog is disposed here, after the last notification, on the UI thread if
            // needed.
            _DisposeProgressDialog(progressDialog);
        }

        /// <summary>
        /// 表示しているグリッドの配信・送信ステータスを更新する
        /// </summary>
        /// <param name="dispNotification"></param>
        private void _UpdateDispReadStatus(DispNotification dispNotification)
        {
            // The row is found by notification id instead of by position, and the fixed rows are
            // added to turn the list index into a grid row.
            var gridIndex = _dispNotificationList.FindIndex(x => x.Notification.NOTIFICATION_ID == dispNotification.Notification.NOTIFICATION_ID);
            gridIndex += gdList.Rows.Fixed;
            _UpdateRowDispReadStatus(gridIndex, dispNotification);
        }

        /// <summary>
        /// 指定したグリッドの行の配信・送信ステータスを更新する
        /// </summary>
        /// <param name="dispNotification"></param>
        private void _UpdateRowDispReadStatus(int rowIndex, DispNotification dispNotification)
        {
            // Both the read icon and the earliest read time are recomputed from the wrapper's
            // current header and detail rows.
            gdList.SetCellImage(rowIndex, (int)_EField.NOTIFICATION_MANAGEMENT_IMAGE_READ, NotificationCommon.GetReadTotalStatusIcon(dispNotification.GetReadStatusKbn));
            gdList.SetData(rowIndex, (int)_EField.NOTIFICATION_MANAGEMENT_READ_DATETIME, dispNotification.GetDispReadDateTime);
        }

        /// <summary>
        /// 再利用可能な送信先のTABLETにメッセージ取得確認し、既読ステータスを更新し、DBに保存する
        /// 未送信かつ既読状態の場合、送信履歴から削除する（AWSも実施）
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="dispNotification"></param>
        /// <param name="cancellationToken"></param>
        private async Task _MessageStatusUpdateAsync(SQLiteConnection sqlConn, DispNotification dispNotification, CancellationToken cancellationToken)
        {
            // Despite its name, this task holds the AWS room check for the headers that need it.
            var terminalConfirmTask = _MessageConfirmAwsAsync(sqlConn, dispNotification.Notification.NOTIFICATION_ID,
                dispNotification.GetReadConfirmRoomHeaderList());

            // This task holds the terminal checks, run in parallel on pool threads; each one calls
            // _MessageConfirmTerm, which catches its own errors.
            var awsConfirmTask = Task.Run(() => Parallel.ForEach(dispNotification.GetReadConfirmTermDetailList(), (termDetail, op) =>
            {
                //中止判定
                if (cancellationToken.IsCancellationRequested)
                {
                    // Break stops new iterations once cancellation is requested; iterations
                    // already running finish.
                    op.Break();
                    return;
                }
                // The detail objects passed here are the same instances held in the wrapper's
                // TermDetailList, since Where does not copy them.
                _MessageConfirmTerm(sqlConn, dispNotification.Notification.NOTIFICATION_ID, termDetail);
            }));

            // Both checks must finish before the caller repaints the row.
            await Task.WhenAll(terminalConfirmTask, awsConfirmTask);
        }

        /// <summary>
        /// 端末への送信履歴確認通知（確認要求）を実行して送信履歴のステータスを最新に更新する
        /// 一部未読から既読、未送信から削除の場合、それぞれステータスを更新する
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="notificationId"></param>
        /// <param name="termDetail"></param>
        private void _MessageConfirmTerm(SQLiteConnection sqlConn, int notificationId, T_DESTINATION_DETAILS termDetail)
        {
            try
            {
                // The term is resolved by id so its TERM_NO_CD can look up the terminal's address.
                var term = _allTermList.First(x => x.TERM_ID == termDetail.TERM_ID);
                // GetReadConfirmTermDetailList keeps only details whose TERM_NO_CD is in
                // TerminalBaseList, so this lookup is expected to find the key.
                var ipAddress = MainDataList.TerminalBaseList[term.TERM_NO_CD].Ipv4AddressOrIpv6AddressOrHostNameGet();

                //送信確認要求
                var cmd = new QuaviLin.Network.TcpCommand.Cmd.IxCmdMessageConfirmReq { MessageId = notificationId, };

                SupportTool.Transmissions.NetworkCommon networkCommon = new SupportTool.Transmissions.NetworkCommon();
                // Sends the confirm request with retries; res is inspected only when this returns
                // true.
                var result = networkCommon.TcpCmdSendAndReceiveRetry(out QuaviLin.Network.TcpCommand.Cmd.IxCmdMessageConfirmRes res, term.TERM_NO_CD, ipAddress, cmd);

                // A false result leaves the detail unchanged and writes nothing to the log here.
                if (result)
                {
                    //結果別に保存
                    if (res.Result == QuaviLin.Network.TcpCommand.Cmd.ECmdResult.Success)
                    {
                        // 取得確認要求におけるレスポンスパラメータ「is_read」が「1(既読)」かつ、T_DESTINATION_DETAILS.READ_DATETIMEが未設定の場合
                        if (res.ReadStatus == QuaviLin.Network.TcpCommand.Cmd.EMessageReadStatus.Read && string.IsNullOrEmpty(termDetail.READ_DATETIME))
                        {
                            // A read time is recorded only once: a detail that already has
                            // READ_DATETIME is not overwritten.
                            termDetail.READ_KBN = (int)res.ReadStatus;
                            // If the terminal reports no time, the existing value is kept.
                            termDetail.READ_DATETIME = res.ReadDateTime?.ToString("yyyyMMddHHmmss") ?? termDetail.READ_DATETIME;

                            // The lock is taken only around the database write, so network calls
                            // from parallel iterations still overlap.
                            lock (_lockObject)
                            {
                                NorveviaDbEntityLight.Update(termDetail, sqlConn);
                            }
                        }
                        // 取得確認要求におけるレスポンスパラメータ「is_read」が「2(本文なし)」且つT_DESTINATION_DETAILS.SEND_KBNが「1(未送信)」の場合
                        else if (res.ReadStatus == QuaviLin.Network.TcpCommand.Cmd.EMessageReadStatus.NotExist && termDetail.SEND_KBN == 1)
                        {
                            // A message missing on the terminal while its detail is marked with
                            // SEND_KBN 1 is flagged with DELETE_KBN 1.
                            termDetail.DELETE_KBN = 1;

                            lock (_lockObject)
                            {
                                NorveviaDbEntityLight.Update(termDetail, sqlConn);
                            }
                        }
                    }
                    else
                    {
                        // Non-success results are logged with the result code, and the detail is
                        // left as it was.
                        AppCommon.Logger.Error($@"Notification Confirm Failure: IxCmdMessageConfirmRes.Result[{res.Result}]");
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so one terminal's failure does not stop the
                // parallel loop.
                AppCommon.Logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// AWSへ送信履歴確認通知（確認要求）を実行して送信履歴のステータスを最新に更新する
        /// 一部未読から既読、未送信から削除の場合、それぞれステータスを更新する
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="notificationId"></param>
        /// <param name="roomHeaderList"></param>
        private async Task _MessageConfirmAwsAsync(SQLiteConnection sqlConn, int notificationId, List<T_DESTINATION_HEADER> roomHeaderList)
        { 
            // With no AWS login or no rooms to check, no request is sent.
            if (_awsClient == null) { return; }
            if (!roomHeaderList.Any()) { return; }

            try
            {
                //送信確認要求(AWS)
                var req = new NotificationCheckReadRequest {PropertyID = this._thing.AWS_PROPERTY_ID};
                // One request covers one notification id and every room header passed in.
                req.Data.MessageIDList = notificationId;
                foreach (var roomHeader in roomHeaderList)
                {
                    req.Data.RoomIDList.Add(roomHeader.ROOM_ID);
                }

                // The response is used only when its status code is 200; any other code is logged
                // below.
                var result = await _awsClient.PostAsync<ResponseCommonParams<NotificationCheckReadResponse>>(req);
                if (result.StatusCode == 200)
                {
                    // Rooms the service reports as not existing are skipped.
                    foreach (var roomReadRes in result.Data.NotificationDateInfo.Where(x => x.ExistRoom))
                    {
                        // First throws if the service returns a room id not in the list; the catch
                        // below logs it.
                        var roomHeader = roomHeaderList.First(x => x.ROOM_ID == roomReadRes.RoomID);
                        // As with terminals, only a read flag of 1 on a header with no mobile read
                        // time yet is recorded.
                        if (roomReadRes.ReadFlag == 1 && string.IsNullOrEmpty(roomHeader.MOBILE_READ_DATETIME))
                        {
                            // The read date is taken as Unix seconds, converted to local time, and
                            // stored in the same yyyyMMddHHmmss format as the terminal path.
                            roomHeader.MOBILE_READ_DATETIME = DateTimeOffset.FromUnixTimeSeconds(roomReadRes.ReadDate).ToLocalTime().ToString("yyyyMMddHHmmss");
                            roomHeader.MOBILE_READ_KBN = roomReadRes.ReadFlag;

                            lock (_lockObject)
                            {
                                NorveviaDbEntityLight.Update(roomHeader, sqlConn);
                            }
                        }
                        else if (!roomReadRes.ExistMessage && roomHeader.MOBILE_SEND_KBN == 1)
                        {
                            // A message missing on the service while MOBILE_SEND_KBN is 1 marks
                            // the header with MOBILE_DELETE_KBN 1.
                            roomHeader.MOBILE_DELETE_KBN = 1;

                            lock (_lockObject)
                            {
                                NorveviaDbEntityLight.Update(roomHeader, sqlConn);
                            }
                        }
                    }
                    // Returning here skips the failure log, which is reached only for non-200
                    // codes.
                    return;
                }

                // The notification id and status code are logged so that a failed refresh can be
                // traced.
                AppCommon.Logger.Error($@"Notification Confirm Failure: NotificationID:[{notificationId}], NotificationCheckReadResponse.StatusCode[{result.StatusCode}]");
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// フォーム積み上げ時の処理待機ダイアログを更新する
        /// </summary>
        private void _UpdateProgressDialog(Form progressDialog)
        {
            // The message label is looked up by the shared control name constant, so the dialog
            // must contain a Label with that name.
            var messageLabel = (Label)progressDialog.Controls[MESSAGE_LABEL_CONTROL_NAME];
            // The update is marshalled to the dialog's thread when called from another thread, and
            // run directly otherwise.
            if (progressDialog.InvokeRequired)
            {
                progressDialog.Invoke(new MethodInvoker(() =>
                {
                    // DialogMsg is read when the call runs, so it shows the latest processed
                    // count.
                    DialogDisplay.MessageUpdate(progressDialog, messageLabel, DialogMsg);
                }));
                return;
            }

            DialogDisplay.MessageUpdate(progressDialog, messageLabel, DialogMsg);
        }

        /// <summary>
        /// フォーム積み上げ時の処理待機ダイアログを破棄する
        /// </summary>
        private void _DisposeProgressDialog(Form progressDialog)
        {
            // Disposal follows the same thread rule as the message update.
            if (progressDialog.InvokeRequired)
            {
                progressDialog.Invoke(new MethodInvoker(() =>
                {
                    progressDialog.Dispose();
                }));
                return;
            }

            progressDialog.Dispose();
        }

        /// <summary>
        /// ページング処理を実行
        /// </summary>
        private void _RunPagination(SQLiteConnection sqlConn)
        {
            // Only the page rows are reloaded; the total count, the thing and the term list from
            // the last full load are reused.
            _NotificationDataLoad(sqlConn);

            // Total pages are not recalculated here, because the count is unchanged by a page
            // move.
            _SetGridData();
            _SetPageCount();
            _SetPrevNextDisplaySetting();
        }

        /// <summary>
        /// 前へ、次へボタンの有効化設定
        /// </summary>
        private void _SetPrevNextDisplaySetting()
        {
            // For example, with 250 notifications and offset 200, Previous is enabled and Next is
            // disabled because 300 is not below 250.
            btnDlgCommonBtnPrevDisp.Enabled = _displayStartIndex > 0;                           // 0件で且つ0件から始まる場合は falseとすること
            btnDlgCommonBtnNextDisp.Enabled = _displayStartIndex + _DISPLAY_INTERVAL < _sumDataCount;   // 0件で且つ0件から始まる場合は falseとすること

            // Continuing that example, start is 201 and end is capped from 300 to 250, giving
            // "201-250/250"; with no data the text is "0-0/0".
            var startIndex = _sumDataCount > 0 ? _displayStartIndex + 1 : 0;
            var endIndex = _displayStartIndex + _DISPLAY_INTERVAL;
            if (endIndex > _sumDataCount)
            {
                endIndex = _sumDataCount;
            }
            txtNOTIFICATION_MANAGEMENT_DISPLAY_RANGE.Text = $"{startIndex}-{endIndex}{"/"}{_sumDataCount}";
        }

        /// <summary>
        /// ページ数を表示する
        /// </summary>
        private void _SetPageCount()
        {
            // The page number is derived from the offset; for example, 200 / 100 + 1 = 3.
            txtNOTIFICATION_MANAGEMENT_PAGE_NUM.Text = SSCommon.TryParseString(_displayStartIndex / _DISPLAY_INTERVAL + 1);
        }

        /// <summary>
        /// 最大ページ数を設定
        /// </summary>
        private void _SetTotalPageCount()
        {
            // Rounds up with decimal division; for example, 250 notifications give ceil(2.5) = 3,
            // and 0 notifications are still shown as 1 page.
            _totalPageCount = (_sumDataCount == 0) ? 1 : (int)Math.Ceiling(_sumDataCount / (decimal)_DISPLAY_INTERVAL);
            NOTIFICATION_MANAGEMENT_LBL_MAX_PAGE_NUM.Text = $@"{"/"}{_totalPageCount}";

            // 入力文字数
            txtNOTIFICATION_MANAGEMENT_PAGE_NUM.MaxLength = _totalPageCount.ToString().Length;
            // The shared input-style entry for this box is given the same length limit, so the
            // input check and the box agree on the number of digits.
            MainDataList.InputStyle[txtNOTIFICATION_MANAGEMENT_PAGE_NUM.KeyName].MaxLength = _totalPageCount.ToString().Length;

            // With only one page, the page box and the display button are both disabled.
            bool enabledPaging = _totalPageCount >= 2;
            txtNOTIFICATION_MANAGEMENT_PAGE_NUM.Enabled =
            btnDLG_CMN_BTN_DISP.Enabled = enabledPaging;
        }

        /// <summary>
        /// 表示用お知らせ情報
        /// </summary>
        private class DispNotification
        {
            /// <summary>
            /// お知らせ
            /// </summary>
            public T_NOTIFICATION Notification { get; set; }

            /// <summary>
            /// 送信先ヘッダーリスト
            /// </summary>
            public List<T_DESTINATION_HEADER> RoomHeaderList { get; set; }

            /// <summary>
            /// 送信先詳細リスト
            /// </summary>
            public List<T_DESTINATION_DETAILS> TermDetailList { get; set; }

            /// <summary>
            /// 配信ステータス
            /// </summary>
            public ENotificationSendStatusKbn GetSendStatusKbn => NotificationCommon.GetSendTotalStatusKbn(RoomHeaderList, TermDetailList);

            /// <summary>
            /// 既読ステータス
            /// </summary>
            public ENotificationReadStatusKbn GetReadStatusKbn => NotificationCommon.GetReadTotalStatusKbn(RoomHeaderList, TermDetailList);

            /// <summary>
            /// 表示用既読日時
            /// </summary>
            public string GetDispReadDateTime => NotificationCommon.GetMinReadDateTime(RoomHeaderList, TermDetailList);

            /// <summary>
            /// 表示用送信日時
            /// </summary>
            public string GetDispSendDateTime => StringUtil.GetConvertStringDateFormat(Notification.SEND_DATETIME, "yyyyMMddHHmmss", "g");

            /// <summary>
            /// 表示用送信先
            /// </summary>
            public string GetDispDestination
            {
                // SEND_KIND_KBN 1 shows the building label; any other value shows the room label.
                get
                {
                    if (Notification.SEND_KIND_KBN != 1)
                    {
                        return SSConstLanguage.LanguageData.Get("NOTIFICATION_MANAGEMENT_ROOM");
                    }
                    return SSConstLanguage.LanguageData.Get("NOTIFICATION_MANAGEMENT_BUILDING");
                }
            }

            /// <summary>
            /// 既読確認対象の送信先ヘッダーリスト取得
            /// </summary>
            public List<T_DESTINATION_HEADER> GetReadConfirmRoomHeaderList()
            {
                // Only headers that NotificationCommon says need a mobile read check are sent to
                // AWS.
                return RoomHeaderList.Where(x => NotificationCommon.IsRunReadCheckMobile(x)).ToList();
            }

            /// <summary>
            /// 既読確認対象の送信先詳細リスト取得
            /// </summary>
            public List<T_DESTINATION_DETAILS> GetReadConfirmTermDetailList()
            {
                // A detail is queried only if it needs a check and its terminal is known and
                // associated; this filter also protects the TerminalBaseList lookup in
                // _MessageConfirmTerm.
                return TermDetailList.Where(x => NotificationCommon.IsRunReadCheckTerm(x)
                    && MainDataList.TerminalBaseList.ContainsKey(x.TERM_NO_CD)
                    && MainDataList.TerminalBaseList[x.TERM_NO_CD].IsAssociated()).ToList();
            }

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public DispNotification(T_NOTIFICATION notification, List<T_DESTINATION_HEADER> allRoomHeaderList, List<T_DESTINATION_DETAILS> allTermDetailList)
            {
                // Status, read time and send time are computed each time they are read, so changes
                // made in place to these rows show up without rebuilding the wrapper.
                Notification = notification;
                // Keeps only the headers of this notification from the page-wide list.
                RoomHeaderList = allRoomHeaderList.Where(x => x.NOTIFICATION_ID == Notification.NOTIFICATION_ID).ToList();
                // Keeps only the details whose header belongs to this notification; a detail whose
                // header is absent is dropped.
                TermDetailList = allTermDetailList.Where(x => RoomHeaderList.Any(y => y.DESTINATION_HEADER_ID == x.DESTINATION_HEADER_ID)).ToList();
            }
        }
    }
}
