/*
 * Shows the terminals whose device kind can return an access control log, lets the user tick rows,
 * and then either downloads each ticked terminal's log into a chosen folder or asks each ticked
 * terminal to delete its log. The constructor loads rows from SQLite into DispItemList, binds them
 * to gdTerminalList and registers _OnRowsStatusUpdate, which locks rows that cannot take part. The
 * start and delete buttons check the selection, reset every status and hand off to
 * RunGetTermAccessControlLog or RunDeleteTermAccessControlLog on a pool thread. Those methods
 * start one task per ticked row, then close the progress dialog and report once every task has
 * ended. Workers never touch controls directly: each status change goes through Invoke to
 * ChangeListValue, and the download path reads m_OutputPath, which is set before any task starts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using DravoDex.Net.System.IO.FileSystem;
using QuaviLin.Controls;
using QuaviLin.Network.TcpCommand.Cmd;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Commons.Extension;
using SupportTool.Ixg.Models;
using SupportTool.Transmissions;
using IXG = QuaviLin.IxgConsts;
using static SupportTool.Ixg.ConfigFiles.SystemDataList;
using SupportTool.Controls;

namespace SupportTool.Ixg.Displays
{
    /// <summary>
    /// 端末アクセス制御ログ取得画面です。
    /// </summary>
    public class AccessControlLogDownload : IxgSimpleBase
    {
        #region 定数

        /// <summary>
        /// 端末アクセス制御ログ取得 画面タイトル変数名
        /// </summary> 
        const string ACCESS_CONTROL_LOG_DOWNLOAD_TITLE = "ACCESS_CONTROL_LOG_DOWNLOAD_TITLE";
        /// <summary>
        /// 端末アクセス制御ログ取得 MSG_WAR_ACCESS_CONTROL_LOG_DOWNLOAD_NOT_SELECT
        /// </summary>  
        const string MSG_WAR_ACCESS_CONTROL_LOG_DOWNLOAD_NOT_SELECT = "MSG_WAR_ACCESS_CONTROL_LOG_DOWNLOAD_NOT_SELECT";
        /// <summary>
        /// 端末アクセス制御ログ取得 MSG_CONF_ACCESS_CONTROL_LOG_DOWNLOAD
        /// </summary> 
        const string MSG_CONF_ACCESS_CONTROL_LOG_DOWNLOAD = "MSG_CONF_ACCESS_CONTROL_LOG_DOWNLOAD";
        /// <summary>
        /// 端末アクセス制御ログ取得 MSG_COMP_ACCESS_CONTROL_LOG_DOWNLOAD
        /// </summary> 
        const string MSG_COMP_ACCESS_CONTROL_LOG_DOWNLOAD = "MSG_COMP_ACCESS_CONTROL_LOG_DOWNLOAD";
        /// <summary>
        /// 端末アクセス制御ログ取得 MSG_COMP_ERR_ACCESS_CONTROL_LOG_DOWNLOAD
        /// </summary> 
        const string MSG_COMP_ERR_ACCESS_CONTROL_LOG_DOWNLOAD = "MSG_COMP_ERR_ACCESS_CONTROL_LOG_DOWNLOAD";
        /// <summary>
        /// 端末アクセス制御ログ取得 MSG_WAR_ACCESS_CONTROL_LOG_DELETE_NOT_SELECT
        /// </summary>  
        const string MSG_WAR_ACCESS_CONTROL_LOG_DELETE_NOT_SELECT = "MSG_WAR_ACCESS_CONTROL_LOG_DELETE_NOT_SELECT";
        /// <summary>
        /// 端末アクセス制御ログ取得 MSG_CONF_ACCESS_CONTROL_LOG_DELETE
        /// </summary> 
        const string MSG_CONF_ACCESS_CONTROL_LOG_DELETE = "MSG_CONF_ACCESS_CONTROL_LOG_DELETE";
        /// <summary>
        /// 端末アクセス制御ログ取得 MSG_COMP_ACCESS_CONTROL_LOG_DELETE
        /// </summary> 
        const string MSG_COMP_ACCESS_CONTROL_LOG_DELETE = "MSG_COMP_ACCESS_CONTROL_LOG_DELETE";
        /// <summary>
        /// 端末アクセス制御ログ取得 MSG_COMP_ERR_ACCESS_CONTROL_LOG_DELETE
        /// </summary> 
        const string MSG_COMP_ERR_ACCESS_CONTROL_LOG_DELETE = "MSG_COMP_ERR_ACCESS_CONTROL_LOG_DELETE";
        /// <summary>
        /// 端末アクセス制御ログ取得 MSG_TRANS_ACCESS_CONTROL_LOG_DELETE
        /// </summary> 
        const string MSG_TRANS_ACCESS_CONTROL_LOG_DELETE = "MSG_TRANS_ACCESS_CONTROL_LOG_DELETE";
        /// <summary>
        /// 端末アクセス制御ログ取得 ACCESS_CONTROL_LOG_OUTPUT_MSG
        /// </summary> 
        const string ACCESS_CONTROL_LOG_OUTPUT_MSG = "ACCESS_CONTROL_LOG_OUTPUT_MSG";

        /// <summary>
        /// 端末アクセス制御ログ ファイル名に付加する文字列
        /// </summary>
        const string FILENAME_SUFFIX = "AccessControlLog";
        /// <summary>
        /// Name of the work subfolder created under each terminal's hidden temp folder; the
        /// downloaded archive is written into it.
        /// </summary>
        const string ACCESS_CONTROL_LOG_DOWNLOAD_DIR = "_accessControlLog";
        /// <summary>
        /// Name of the subfolder, inside the work subfolder, that receives the files unpacked from
        /// the archive.
        /// </summary>
        const string EXTRACT_DIR_NAME = "_extract";
        /// <summary>
        /// Marker looked for in the device-reported log file name; when present, it is also
        /// appended to each saved file's base name.
        /// </summary>
        const string SDCARD_NAME = "_SD";
		
        #endregion

        #region フィールド

        /// <summary>
        /// Folder picked in the download dialog. It is written on the UI thread before
        /// RunGetTermAccessControlLog starts, and every download task reads it to build save paths.
        /// </summary>
        string m_OutputPath = string.Empty;
        #endregion
        #region プロパティ

        /// <summary>端末一覧情報を取得します。</summary>
        public BindingList<ListItem> DispItemList { get; private set; } = new BindingList<ListItem>();

        #endregion

        /// <summary>
        /// Set by CellChecked and consumed by the next grid Click. A click on the checkbox itself,
        /// which the grid has already toggled, is therefore not toggled a second time by
        /// gdTerminalList_SelectClick.
        /// </summary>
        private bool m_CheckClick;

        #region コンストラクタ

        /// <summary>
        /// Order matters: DispItemList must be filled before the grid is configured and bound, and
        /// events are attached last so no handler runs during setup. Any exception is logged and
        /// shown, and the form is still created with whatever state was reached.
        /// </summary>
        public AccessControlLogDownload(System.Data.SQLite.SQLiteConnection sqlConn)
        {
            try
            {
                InitializeComponent();

                InitializeFontAndLabelText();
                m_CheckClick = false;
                _DataLoad(sqlConn);
                _GridSetup(gdTerminalList);
                gdTerminalList.SetupComplete(DispItemList, null, _OnRowsStatusUpdate);

                _EventSet();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        #endregion

        #region メソッド

        #region 初期化処理
        /// <summary>
        /// Applies the shared font and label-text setup, builds the window title from the localized
        /// title and the system name, and paints the terminal-list heading with the same colour
        /// used for read-only grid columns.
        /// </summary>
        private void InitializeFontAndLabelText()
        {
            this.FontInit();
            this.InitializeControlsLabel();

            //画面タイトル
            this.Text =
                $"{SSConstLanguage.LanguageData.Get(ACCESS_CONTROL_LOG_DOWNLOAD_TITLE)}] - [{SSConstLanguage.LanguageData.SysLblSysName}{MainDataList.SystemData.SystemName}";

            lblACCESS_CONTROL_LOG_DOWNLOAD_TERM_LIST.BackColor = SSConst.m_TitleGridColor;
        }


        /// <summary>画面データを作成する</summary>
        private void _DataLoad(System.Data.SQLite.SQLiteConnection sqlConn)
        {
            // 端末一覧の各項目を指定したコンテナ型に保持する
            DispItemList = new BindingList<ListItem>(TouRoomInfoGet(sqlConn)
                //アクセス制御ログ取得対象機種で絞込み
                .Where(x => QuaviLin.Commons.Device.CanAccessControlLogGet((IXG.EDeviceKbn)x.Term.TERM_KBN))
                .Select(x => new ListItem(x)).ToList());
        }

        /// <summary>グリッドを作る</summary>
        /// <param name="grid">項目が追加されていないIxgC1FlexGrid。</param>
        private void _GridSetup(IxgC1FlexGrid grid)
        {
            // Column keys come from the _EField names, which match ListItem's property names. The
            // enum order is therefore the column order, and column indexes such as 6 in
            // gdTerminalList_CellChanged depend on it.
            grid.RowsColsSetup(Enum.GetNames(typeof(_EField)));
            // One fixed header row and no data rows yet; data rows appear when SetupComplete binds
            // DispItemList.
            grid.Rows.Fixed = 1;
            grid.Rows.Count = 1;

            foreach (_EField item in Enum.GetValues(typeof(_EField)))
            {
                //列1はチェックボックスのため

                if ((int)item != 0)
                {
                    // Every column except 0, the selection checkbox, is made read-only and tinted
                    // with the title colour.
                    gdTerminalList.Cols[(int)item].AllowEditing = false;
                    gdTerminalList.Cols[(int)item].StyleNew.BackColor = SSConst.m_TitleGridColor;
                }
            }

            // ドロップダウン
            DeviceTypeSelectComboBoxUtil.SetUp(cmbDeviceType, QuaviLin.Commons.Device.CanAccessControlLogGet);
        }

        /// <summary>各イベントの登録</summary>
        private void _EventSet()
        {
            // CellChecked fires before Click for a checkbox click, which is the ordering the
            // m_CheckClick handshake relies on.
            gdTerminalList.CellChanged +=
                new RowColEventHandler(gdTerminalList_CellChanged);
            gdTerminalList.CellChecked +=
                new RowColEventHandler(gdTerminalList_CellChecked);

            gdTerminalList.Click += new EventHandler(gdTerminalList_SelectClick);
            this.btnLOG_DOWNLOAD_ALLSELECT.Click +=
                new EventHandler(btnLOG_DOWNLOAD_ALLSELECT_Click);
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_ALLRELEASE.Click +=
                new EventHandler(btnLOG_DOWNLOAD_ALLRELEASE_Click);
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_START_BUTTON.Click += LOG_DOWNLOAD_START_BUTTON_Click;
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_DELETE_BUTTON.Click += LOG_DOWNLOAD_DELETE_BUTTON_Click;
        }
        #endregion

        #region 画面表示イベント

        /// <summary>
        /// Moves focus to the title label when the form first appears.
        /// </summary>
        private void AccessControlLogDownload_Shown(object sender, EventArgs e)
        {
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_TITLE.Focus();
        }

        #endregion

        /// <summary>
        /// Row callback passed to SetupComplete. A row is made non-editable, and its checkbox cell
        /// is painted m_ColorUnSelect, in two cases: its terminal has no BI_ASSOCIATION_KEY, or its
        /// NE_IP_VERSION does not match the system transmission setting. gdTerminalList_SelectClick
        /// refuses to toggle rows with that colour.
        /// </summary>
        public void _OnRowsStatusUpdate(int rowIndex, int startColIndex)
        {
            //明細データ取得
            ListItem _item = (ListItem)this.gdTerminalList.Rows[rowIndex].DataSource;
            // Terminal details are looked up by terminal number in the shared TerminalBaseList.
            TerminalBaseDataList _TbList = MainDataList.TerminalBaseList[_item.TermTouRoom.Term.TERM_NO_CD];

            string _AssociationKey = SSCommon.TBDataListRead(_TbList, "BI_ASSOCIATION_KEY");
            string _IpVersionValue = string.Empty;

            // 関連キーが未設定の場合(取得していない情報不明端末)選択不可
            if (string.IsNullOrEmpty(_AssociationKey))
            {
                this.gdTerminalList.Rows[rowIndex].AllowEditing = false;
                this.gdTerminalList.GetCellRange(rowIndex, 0).StyleNew.BackColor = SSConst.m_ColorUnSelect;
            }

            // ネットワーク設定のIPバージョンでチェック
            if (MainDataList.SystemData.Transmission == "IPv4")
            {
                // The expected NE_IP_VERSION is "1" when the system transmission is "IPv4" and "2"
                // for any other setting. For example, a terminal storing "1" in an IPv6 system is
                // locked.
                _IpVersionValue = "1";
            }
            else
            {
                _IpVersionValue = "2";
            }

            if (SSCommon.TBDataListRead(_TbList, "NE_IP_VERSION") != _IpVersionValue)
            {
                // Both checks can apply to the same row; repeating the lock is harmless.
                this.gdTerminalList.Rows[rowIndex].AllowEditing = false;
                this.gdTerminalList.GetCellRange(rowIndex, 0).StyleNew.BackColor = SSConst.m_ColorUnSelect;
            }

        }

        /// <summary>
        /// CellChanged時の処理
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベントパラメータ</param>
        private void gdTerminalList_CellChanged(Object sender, RowColEventArgs e)
        {

            try
            {
                //イベント毎のセルカラム番号を設定
                CellRange oRange;
                string strResult = string.Empty;

                int DataCellCol = e.Col;

                // Column 6 is _EField.ACCESS_CONTROL_LOG_DOWNLOAD_STATUS. Only status changes
                // recolour text: the finished text gets ColorFin, the failure text gets
                // ColorFailure, and anything else, such as not-executed or executing, gets
                // ColorDefault.
                if (DataCellCol == 6)
                {
                    strResult = SSCommon.TryParseString(this.gdTerminalList.GetData(e.Row, 6));

                    //状況欄の文字とOKNGの文字により色付け
                    if (strResult.Equals(SSConstLanguage.LanguageData.StGridFin))
                    {
                        oRange = gdTerminalList.GetCellRange(e.Row, e.Col);
                        oRange.StyleNew.ForeColor = StatusCommon.ColorFin;
                    }
                    else if (strResult.Equals(SSConstLanguage.LanguageData.StGridFailure))
                    {
                        oRange = gdTerminalList.GetCellRange(e.Row, e.Col);
                        oRange.StyleNew.ForeColor = StatusCommon.ColorFailure;
                    }
                    else
                    {
                        oRange = gdTerminalList.GetCellRange(e.Row, e.Col);
                        oRange.StyleNew.ForeColor = StatusCommon.ColorDefault;
                    }
                }
            }
            catch (Exception ex)
            {

                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(
                        this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);

            }

        }

        /// <summary>
        /// Marks that the grid has just toggled a checkbox itself, so the Click that follows is
        /// ignored.
        /// </summary>
        public void gdTerminalList_CellChecked(Object sender, RowColEventArgs e)
        {

            try
            {
                m_CheckClick = true;

            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(
                        this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);

            }

        }

        /// <summary>
        /// Lets a click anywhere on a data row toggle that row's checkbox in column 0. It skips the
        /// click that follows a direct checkbox toggle, clicks outside cells, header or
        /// fixed-column clicks, and rows whose checkbox cell carries a locked or title colour.
        /// </summary>
        public void gdTerminalList_SelectClick(Object sender, EventArgs e)
        {

            try
            {
                if (m_CheckClick)
                {
                    // The flag is cleared here so that only one Click is swallowed per checkbox
                    // toggle.
                    m_CheckClick = false;
                    return;
                }

                int MouseRow = gdTerminalList.MouseRow;
                int MouseCol = gdTerminalList.MouseCol;
                bool Val = false;

                int EnableSelectCol = 0;

                // MouseRow and MouseCol are negative when the pointer is not over a cell.
                if ((MouseRow < 0) || (MouseCol < 0))
                {
                    return;
                }

                // With only the header row present there is nothing to toggle.
                if (gdTerminalList.Rows.Count > gdTerminalList.Rows.Fixed)
                {
                    if (MouseRow < gdTerminalList.Rows.Fixed
                        || MouseCol < gdTerminalList.Cols.Fixed)
                    {
                        return;
                    }

                    //選択不可の行はtrueにしない
                    if (gdTerminalList.GetCellRange(MouseRow, EnableSelectCol).StyleNew.BackColor == SSConst.m_ColorUnEditable
                        || gdTerminalList.GetCellRange(MouseRow, EnableSelectCol).StyleNew.BackColor == SSConst.m_TitleGridColor
                        || gdTerminalList.GetCellRange(MouseRow, EnableSelectCol).StyleNew.BackColor == SSConst.m_ColorUnSelect)
                    {
                        return;
                    }

                    // Reads the current check state and writes its inverse. For example, a Checked
                    // cell becomes false, and an Unchecked or grayed cell becomes true.
                    if (gdTerminalList.GetCellCheck(MouseRow, EnableSelectCol) == CheckEnum.Checked)
                    {
                        Val = true;
                    }
                    else
                    {
                        Val = false;
                    }

                    Val = !Val;

                    // Writing the bool into the bound grid cell updates the row's
                    // ACCESS_CONTROL_LOG_DOWNLOAD_SELECT, which the Run methods later filter on.
                    gdTerminalList.SetData(MouseRow, EnableSelectCol, Val);

                }

            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(
                        this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);

            }

        }

        /// <summary>
        /// Sets the selection column to true through the shared helper, restricted by the device
        /// type chosen in cmbDeviceType. The terminal-number and device-name columns are passed so
        /// the helper can match rows.
        /// </summary>
        private void btnLOG_DOWNLOAD_ALLSELECT_Click(object sender, EventArgs e)
        {
            try
            {
                string _device = SSCommon.TryParseString(cmbDeviceType.SelectedItem);

                bool boolValue = true;

                //端末一覧
                SSCommon.btnAllSetAsso(gdTerminalList, _device, boolValue, (int)_EField.ACCESS_CONTROL_LOG_DOWNLOAD_SELECT,
                    (int)_EField.ACCESS_CONTROL_LOG_DOWNLOAD_TERM_NO_CD, (int)_EField.XX_TERM_KBN_NM);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// Same as select-all, but writes false to clear the selection for the chosen device type.
        /// </summary>
        private void btnLOG_DOWNLOAD_ALLRELEASE_Click(object sender, EventArgs e)
        {
            try
            {
                string _device = SSCommon.TryParseString(cmbDeviceType.SelectedItem);

                bool boolValue = false;

                //端末一覧
                SSCommon.btnAllSetAsso(gdTerminalList, _device, boolValue, (int)_EField.ACCESS_CONTROL_LOG_DOWNLOAD_SELECT,
                    (int)_EField.ACCESS_CONTROL_LOG_DOWNLOAD_TERM_NO_CD, (int)_EField.XX_TERM_KBN_NM);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// 端末アクセス制御ログ取得ボタン押下時の処理
        /// </summary>
        private void LOG_DOWNLOAD_START_BUTTON_Click(object sender, EventArgs e)
        {

            try
            {
                // The helper is given the not-selected warning and the confirmation text; a false
                // result ends the handler without any work.
                if (!SSCommon.chkGridSelect(gdTerminalList, (int)_EField.ACCESS_CONTROL_LOG_DOWNLOAD_SELECT,
                    SSConstLanguage.LanguageData.Get(MSG_WAR_ACCESS_CONTROL_LOG_DOWNLOAD_NOT_SELECT),
                    SSConstLanguage.LanguageData.Get(MSG_CONF_ACCESS_CONTROL_LOG_DOWNLOAD)))
                {
                    return;
                }
                // The dialog opens on the desktop, and cancelling it ends the handler before any
                // status is reset.
                var diag = new FolderBrowserDialog();
                diag.Description = SSConstLanguage.LanguageData.Get(ACCESS_CONTROL_LOG_OUTPUT_MSG);
                diag.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

                //ダイアログの表示
                if (diag.ShowDialog(this) != DialogResult.Cancel)
                {
                    //保存
                    m_OutputPath = diag.SelectedPath;
                }
                else
                {
                    return;
                }

                // Every row, ticked or not, returns to the not-executed text so results from an
                // earlier run do not remain.
                foreach (var _item in this.DispItemList)
                {
                    _item.ACCESS_CONTROL_LOG_DOWNLOAD_STATUS = SSConstLanguage.LanguageData.StGridNotExec;
                }

                // The run is started on a pool thread and not awaited, so the UI thread stays free
                // to show the progress dialog and receive Invoke calls.
                _ = Task.Run(() => { return RunGetTermAccessControlLog(); });
            }

            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }

        }


        /// <summary>
        /// 端末アクセス制御ログ削除ボタン押下時の処理
        /// </summary>
        private void LOG_DOWNLOAD_DELETE_BUTTON_Click(object sender, EventArgs e)
        {

            try
            {
                // Deletion needs no output folder, so only the selection check and confirmation
                // come before the run.
                if (!SSCommon.chkGridSelect(gdTerminalList, (int)_EField.ACCESS_CONTROL_LOG_DOWNLOAD_SELECT,
                    SSConstLanguage.LanguageData.Get(MSG_WAR_ACCESS_CONTROL_LOG_DELETE_NOT_SELECT),
                    SSConstLanguage.LanguageData.Get(MSG_CONF_ACCESS_CONTROL_LOG_DELETE)))
                {
                    return;
                }

                foreach (var _item in this.DispItemList)
                {
                    _item.ACCESS_CONTROL_LOG_DOWNLOAD_STATUS = SSConstLanguage.LanguageData.StGridNotExec;
                }

                // Fire-and-forget in the same way as the download button, so status updates arrive
                // through Invoke.
                _ = Task.Run(() => { return RunDeleteTermAccessControlLog(); });
            }

            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }

        }

        /// <summary>
        /// 端末アクセス制御ログ取得処理
        /// </summary>
        public Task RunGetTermAccessControlLog()
        {
            // Builds one task per ticked row, joins them with WhenAll, and attaches a continuation
            // that closes the progress dialog and shows a warning or a completion message. It
            // returns the joined task, or null if setup threw before WhenAll.
            var taskList = new List<Task>() { };
            Task oTask = null;
            Form messageDialog = null;
            try
            {
                // 呼び出し先でTask.Runを使用するので、最小ワーカースレッドを引き上げる
                System.Threading.ThreadPool.GetMinThreads(
                    out int minWorkerThreads, out int minIoThreads);
                // Only the worker minimum is raised, to 100; the I/O minimum is kept. The setting
                // applies to the whole process and stays in force after this method returns.
                System.Threading.ThreadPool.SetMinThreads(100, minIoThreads);
                //ダイアログ表示
                messageDialog = SSCommon
                    .CreateShowDialog(MessageCommon.MsgTransSettingFileDownload,
                    MessageCommon.MsgTrans);

                // Taskの作成
                foreach (var item in this.DispItemList.Where(x => x.ACCESS_CONTROL_LOG_DOWNLOAD_SELECT))
                {
                    // Each ticked row gets its own task. The foreach variable is captured per
                    // iteration, so each task sees its own item.
                    Task task = Task.Run(() =>
                    {
                        GetTermAccessControlLog(item.TermTouRoom);
                    });
                    taskList.Add(task);
                }

                // With no ticked rows, WhenAll completes at once and the continuation reports
                // completion.
                oTask = Task.WhenAll(taskList);
                // The continuation runs on a pool thread, so closing the dialog and showing
                // messages are marshalled to the UI thread. Failure is detected from the rows'
                // status values, which ChangeListValue sets through the grid bound to
                // DispItemList.
                oTask.ContinueWith(x =>
                {
                    if (messageDialog.InvokeRequired)
                    {
                        messageDialog.Invoke(new MethodInvoker(delegate { messageDialog.Dispose(); }));
                    }
                    else
                    {
                        messageDialog.Dispose();
                    }

                    //失敗した端末があったらアラートを出す
                    if (DispItemList.Any(y => y.ACCESS_CONTROL_LOG_DOWNLOAD_STATUS == SSConstLanguage.LanguageData.StGridFailure))
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            //完了メッセージを表示
                            SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get(MSG_COMP_ERR_ACCESS_CONTROL_LOG_DOWNLOAD));
                        }));
                    }
                    else
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            //完了メッセージを表示
                            SSCommon.MessageComplete(SSConstLanguage.LanguageData.Get(MSG_COMP_ACCESS_CONTROL_LOG_DOWNLOAD));
                        }));
                    }

                });
                //ダイアログ
                this.Invoke(new MethodInvoker(delegate
                {
                    // The progress dialog is shown from the UI thread through Invoke; the returned
                    // task is discarded, so this method does not wait for it.
                    _ = messageDialog.ShowDialogAsync(this);
                }));
            }
            catch (Exception ex)
            {

                if (messageDialog.InvokeRequired)
                {
                    messageDialog.Invoke(new MethodInvoker(delegate
                    {
                        messageDialog.Dispose();
                    }));
                }
                else
                {
                    messageDialog.Dispose();
                }
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }

            // Callers started from the buttons discard this task; completion is signalled only by
            // the continuation's messages.
            return oTask;
        }

        /// <summary>
        /// 端末アクセス制御ログ削除処理
        /// </summary>
        public Task RunDeleteTermAccessControlLog()
        {
            // Mirrors RunGetTermAccessControlLog, but each task calls DeleteTermAccessControlLog,
            // the dialog uses the delete-in-progress text, and the final messages are the delete
            // messages.
            var taskList = new List<Task>() { };
            Task oTask = null;
            Form messageDialog = null;
            try
            {
                // 呼び出し先でTask.Runを使用するので、最小ワーカースレッドを引き上げる
                System.Threading.ThreadPool.GetMinThreads(
                    out int minWorkerThreads, out int minIoThreads);
                // Same process-wide raise of the worker minimum as in the download run.
                System.Threading.ThreadPool.SetMinThreads(100, minIoThreads);
                //ダイアログ表示
                messageDialog = SSCommon
                    .CreateShowDialog(SSConstLanguage.LanguageData.Get(MSG_TRANS_ACCESS_CONTROL_LOG_DELETE),
                    MessageCommon.MsgTrans);

                // Taskの作成
                foreach (var item in this.DispItemList.Where(x => x.ACCESS_CONTROL_LOG_DOWNLOAD_SELECT))
                {
                    // One deletion task per ticked row, each capturing its own item.
                    Task task = Task.Run(() =>
                    {
                        DeleteTermAccessControlLog(item.TermTouRoom);
                    });
                    taskList.Add(task);
                }

                // Joins the deletion tasks; an empty selection completes immediately.
                oTask = Task.WhenAll(taskList);
                // Same pattern as the download continuation: close the dialog on the UI thread,
                // then warn if any row ended with the failure text.
                oTask.ContinueWith(x =>
                {
                    if (messageDialog.InvokeRequired)
                    {
                        messageDialog.Invoke(new MethodInvoker(delegate { messageDialog.Dispose(); }));
                    }
                    else
                    {
                        messageDialog.Dispose();
                    }

                    //失敗した端末があったらアラートを出す
                    if (DispItemList.Any(y => y.ACCESS_CONTROL_LOG_DOWNLOAD_STATUS == SSConstLanguage.LanguageData.StGridFailure))
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            //完了メッセージを表示
                            SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get(MSG_COMP_ERR_ACCESS_CONTROL_LOG_DELETE));
                        }));
                    }
                    else
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            //完了メッセージを表示
                            SSCommon.MessageComplete(SSConstLanguage.LanguageData.Get(MSG_COMP_ACCESS_CONTROL_LOG_DELETE));
                        }));
                    }

                });
                //ダイアログ
                this.Invoke(new MethodInvoker(delegate
                {
                    _ = messageDialog.ShowDialogAsync(this);
                }));
            }
            catch (Exception ex)
            {

                if (messageDialog.InvokeRequired)
                {
                    messageDialog.Invoke(new MethodInvoker(delegate
                    {
                        messageDialog.Dispose();
                    }));
                }
                else
                {
                    messageDialog.Dispose();
                }
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }

            // Returns the joined task, or null when setup failed.
            return oTask;
        }

        /// <summary>
        /// Signature used with Invoke so worker threads can pass a terminal number and a status
        /// text to the UI thread.
        /// </summary>
        private delegate void ChangeListValueDelegate(string termNo, string resultMsg);
        /// <summary>
        /// Runs on the UI thread. It finds the row by an exact, case-sensitive match on the
        /// terminal-number column, starting below the header, writes the status text, and selects
        /// that cell, so the grid selection follows the most recent update.
        /// </summary>
        private void ChangeListValue(string termNo, string resultMsg)
        {
            int _rowIndex = gdTerminalList.FindRow(termNo, gdTerminalList.Rows.Fixed,
                (int)_EField.ACCESS_CONTROL_LOG_DOWNLOAD_TERM_NO_CD, true, true, false);
            this.gdTerminalList[_rowIndex, (int)_EField.ACCESS_CONTROL_LOG_DOWNLOAD_STATUS] = resultMsg;
            this.gdTerminalList.Select(gdTerminalList.GetCellRange(_rowIndex, (int)_EField.ACCESS_CONTROL_LOG_DOWNLOAD_STATUS));
        }


        /// <summary>
        /// 各端末に端末アクセス制御ログ取得処理を行います。
        /// </summary>
        /// <param name="_termTouRoom"></param>
        private void GetTermAccessControlLog(SupportTool.Ixg.ConfigFiles.SystemDataList.TermTouRoom _termTouRoom)
        {
            // Declared outside the try so the catch can still mark the row as failed.
            string _termNo = string.Empty;

            try
            {
                var networkCommon = new NetworkCommon();
                string _ipAddress = string.Empty;
                string _getStatus = string.Empty;
                string _errorDetail = string.Empty;
                string _errorCodeText = string.Empty;
                _termNo = _termTouRoom.Term.TERM_NO_CD;
                _ipAddress = GetIpAddress(_termNo);
                // The row shows the executing text before any network traffic starts.
                this.Invoke(new ChangeListValueDelegate(ChangeListValue), _termNo, SSConstLanguage.LanguageData.StGridExec);
                // アクセス制御ログ取得要求
                var getReq = new IxCmdAccessControlLogGetReq();
                // The request is retried inside TcpCmdSendAndReceiveRetry, and getRes is only read
                // after that call returns true.
                var getRes = default(IxCmdAccessControlLogGetRes);
                // Failure is either a failed round trip or a NotFound status from the device. In both
                // cases the row ends as Failure and nothing is downloaded.
                if( !networkCommon.TcpCmdSendAndReceiveRetry(out getRes, _termNo, _ipAddress, getReq)
                    || getRes.Status == EAccessControlLogGetStatus.NotFound ) //通信or取得結果が失敗したらエラー
                {
                    this.Invoke(new ChangeListValueDelegate(ChangeListValue), _termNo, SSConstLanguage.LanguageData.StGridFailure);
                    return;
                }
                string _logFileName = getRes.LogFileName;
                //末尾の0x00を削除する
                if (_logFileName.Contains('\0'))
                {
                    // Everything from the first NUL onward is cut. For example, "log.tar\0\0"
                    // becomes "log.tar".
                    _logFileName = _logFileName.Substring(0, _logFileName.IndexOf('\0'));
                }
                var ftpCommon = new FTPCommon();
                // Each terminal has its own hidden folder, recreated before use, so concurrent
                // tasks for different terminals do not share files.
                string hiddenWorkFolder = SupportToolPath.ThingTempTermDirectoryPath(_termNo);
                SupportToolPath.HiddenDirectoryReCreate(hiddenWorkFolder);

                // The archive lands in an _accessControlLog subfolder of that folder, and the
                // using block disposes the work directory when the download and extraction end.
                using (var logCommonWork = new TemporaryDirectoryWork(System.IO.Path.Combine(hiddenWorkFolder, ACCESS_CONTROL_LOG_DOWNLOAD_DIR), true))
                {
                    //ftpでディレクトリ内のファイルをインポートフォルダにコピーする
                    string _fileName = logCommonWork.Path + @"\" + _logFileName;
                    // The file name comes from the device. If it resolves outside the work folder,
                    // as a name containing "..\" would, the row is marked failed and nothing is
                    // downloaded.
                    if (!IsPathUnderDirectory(_fileName, logCommonWork.Path))
                    {
                        this.Invoke(new ChangeListValueDelegate(ChangeListValue), _termNo, SSConstLanguage.LanguageData.StGridFailure);
                        return;
                    }

                    var _termKbn = _termTouRoom.Term.TERM_KBN.ToString();
                    // The device code passed to the FTP download is looked up in DeviceTypes by
                    // the terminal kind's string form.
                    var _deviceCode = MainDataList.DeviceTypes[_termKbn].KeyName;

                    short _downloadProcessStatus = 0;
                    // Downloads the device-side file named _logFileName into _fileName. The
                    // status, detail and error-code strings and the process status are filled in
                    // by reference but are not read here.
                    if (!ftpCommon.DownloadFileFTP(_logFileName, _fileName, _termNo, _deviceCode, null, null,
                        ref _getStatus, ref _errorDetail, ref _errorCodeText, _ipAddress, false, ref _downloadProcessStatus))
                    {
                        // On a failed download the finish notice is still sent; its result is
                        // ignored, and the row ends as a failure.
                        var getFinishReqF = new IxCmdDownloadFinishNoticeReq { ImageFileName = _logFileName };
                        var finishF = default(IxCmdDownloadFinishNoticeRes);
                        var _getFileResF = networkCommon.TcpCmdSendAndReceiveRetry(out finishF, _termNo, _ipAddress, getFinishReqF);

                        this.Invoke(new ChangeListValueDelegate(ChangeListValue), _termNo, SSConstLanguage.LanguageData.StGridFailure);
                        return;
                    }
                    else
                    {
                        // After a successful download the finish notice must also succeed, or the
                        // row is marked failed before extraction.
                        var getFinishReq = new IxCmdDownloadFinishNoticeReq { ImageFileName = _logFileName };
                        var finish = default(IxCmdDownloadFinishNoticeRes);
                        var _getFileRes = networkCommon.TcpCmdSendAndReceiveRetry(out finish, _termNo, _ipAddress, getFinishReq);

                        if (!_getFileRes)
                        {
                            this.Invoke(new ChangeListValueDelegate(ChangeListValue), _termNo, SSConstLanguage.LanguageData.StGridFailure);
                            return;
                        }

                        //解凍
                        using (var extractTempFolder = new TemporaryDirectoryWork(System.IO.Path.Combine(logCommonWork.Path, EXTRACT_DIR_NAME), false))
                        {
                            // The archive is read as an uncompressed tar and unpacked into the
                            // _extract subfolder.
                            DravoDex.Net.System.IO.FileSystem.Tar.ExtractToFile(_fileName
                            , new DravoDex.Net.System.IO.FileSystem.Tar.Param { Compression = DravoDex.Net.System.IO.FileSystem.Tar.ECompression.None }
                            , extractTempFolder.Path);

                            // Only files directly in the extract folder are processed; subfolders
                            // are not searched.
                            string[] files = System.IO.Directory.GetFiles(extractTempFolder.Path);

                            //ファイル数分
                            foreach (string param in files)
                            {
                                string extension = System.IO.Path.GetExtension(param);
                                string sdCardOption = "";
                                // The marker is chosen from the archive name, so every file from
                                // one archive gets the same suffix.
                                if (_logFileName.Contains(SDCARD_NAME))
                                {
                                    sdCardOption = SDCARD_NAME;
                                }

                                // For example, output folder D:\Logs, terminal 0101 and an archive
                                // name containing "_SD" give D:\Logs\0101_<17-digit local
                                // time>_AccessControlLog_SD plus the extracted file's extension.
                                string _saveLogBase = m_OutputPath + @"\" + _termNo + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff")
                                    + "_" + FILENAME_SUFFIX + sdCardOption;
                                string _saveLogPath = _saveLogBase + extension;
                                // If that path exists, _1, _2 and so on are inserted before the
                                // extension until a free name is found. For example, x.csv becomes
                                // x_1.csv, then x_2.csv.
                                for (int _dup = 1; System.IO.File.Exists(_saveLogPath); _dup++)
                                {
                                    _saveLogPath = _saveLogBase + "_" + _dup + extension;
                                }

                                // The chosen path is recorded in the application log before the
                                // file is written.
                                WriteLogCommon.OutputFilePathToLog(_saveLogPath);

                                // The output file is created or truncated first, then the
                                // extracted file is opened and decrypted into it. Both streams are
                                // closed by their using blocks even if decryption throws.
                                using (System.IO.FileStream writeData = System.IO.File.Create(_saveLogPath))
                                {
                                    using (System.IO.FileStream encryptedData = System.IO.File.Open(param, System.IO.FileMode.Open))
                                    {
                                        QuaviLin.SettingData.AccessControlLogFile.Decrypt(writeData, encryptedData);
                                    }
                                }
                            }
                        }
                    }
                }

                // Reached only when every step succeeded; each earlier failure has already set the
                // failure text and returned.
                this.Invoke(new ChangeListValueDelegate(ChangeListValue), _termNo, SSConstLanguage.LanguageData.StGridFin);

            }
            catch (Exception ex)
            {
                // Any exception marks this terminal failed, is logged, and shows an error message.
                // Other terminals' tasks continue.
                this.Invoke(new ChangeListValueDelegate(ChangeListValue), _termNo, SSConstLanguage.LanguageData.StGridFailure);
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }

        }

        /// <summary>
        /// 各端末に端末アクセス制御ログ削除処理を行います。
        /// </summary>
        /// <param name="_termTouRoom"></param>
        private void DeleteTermAccessControlLog(SupportTool.Ixg.ConfigFiles.SystemDataList.TermTouRoom _termTouRoom)
        {
            // Declared outside the try so the catch can still mark the row as failed.
            string _termNo = string.Empty;

            try
            {
                var networkCommon = new NetworkCommon();
                string _ipAddress = string.Empty;
                _termNo = _termTouRoom.Term.TERM_NO_CD;
                _ipAddress = GetIpAddress(_termNo);
                this.Invoke(new ChangeListValueDelegate(ChangeListValue), _termNo, SSConstLanguage.LanguageData.StGridExec);
                //アクセス制御ログ削除
                var deleteReq = new IxCmdAccessControlLogDeleteReq();
                var delete = default(IxCmdAccessControlLogDeleteRes);
                // Only the round-trip result decides between the finished and failure texts; no
                // field of the response is read.
                if (networkCommon.TcpCmdSendAndReceiveRetry(out delete, _termNo, _ipAddress, deleteReq))
                {
                    //成功
                    this.Invoke(new ChangeListValueDelegate(ChangeListValue), _termNo, SSConstLanguage.LanguageData.StGridFin);
                }
                else
                {
                    this.Invoke(new ChangeListValueDelegate(ChangeListValue), _termNo, SSConstLanguage.LanguageData.StGridFailure);
                }

            }
            catch (Exception ex)
            {
                // Exceptions mark this terminal failed and are reported without stopping other
                // terminals' tasks.
                this.Invoke(new ChangeListValueDelegate(ChangeListValue), _termNo, SSConstLanguage.LanguageData.StGridFailure);
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// IPアドレスを取得します。
        /// </summary>
        /// <param name="termNoCd">端末番号コード。</param>
        /// <returns>端末IP アドレス</returns>
        private string GetIpAddress(string termNoCd)
        {
            // Chooses NE_IPV4_SRC_ADDR when transmission is "IPv4" and NE_IPV6_SRC_ADDR when it is
            // "IPv6". Any other setting returns an empty string.
            TerminalBaseDataList _TbList = MainDataList.TerminalBaseList[termNoCd];
            var ipAddress = string.Empty;
            if (MainDataList.SystemData.Transmission.Equals("IPv4"))
            {
                ipAddress = _TbList.TerminalData["NE_IPV4_SRC_ADDR"];
            }
            else if (MainDataList.SystemData.Transmission.Equals("IPv6"))
            {
                ipAddress = _TbList.TerminalData["NE_IPV6_SRC_ADDR"];
            }
            return ipAddress;
        }

        /// <summary>
        /// パスが指定フォルダ配下にあるかを判定します。
        /// </summary>
        /// <param name="path">判定するパス。</param>
        /// <param name="baseDirectory">基準フォルダ。</param>
        /// <returns>配下にある場合 true</returns>
        private static bool IsPathUnderDirectory(string path, string baseDirectory)
        {
            // GetFullPath resolves "." and ".." and normalises separators. A separator is then
            // appended to the base, so that a sibling such as C:\w\_accessControlLogX is not taken
            // as lying under C:\w\_accessControlLog. For example, C:\w\_accessControlLog\..\x.tar
            // resolves to C:\w\x.tar and returns false.
            string fullBase = System.IO.Path.GetFullPath(baseDirectory.Replace('\\', '/'))
                .TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar)
                + System.IO.Path.DirectorySeparatorChar;
            string fullPath = System.IO.Path.GetFullPath(path.Replace('\\', '/'));
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region 明細データ

        /// <summary>
        /// 端末一覧の明細データです。
        /// </summary>
        public class ListItem : IxgListBase.ListItemBase
        {
            /// <summary>選択</summary>
            public bool ACCESS_CONTROL_LOG_DOWNLOAD_SELECT { get; set; }

            /// <summary>棟番号</summary>
            public string XX_TOU_NO => TermTouRoom.TOU_NO_CD;

            /// <summary>部屋番号</summary>
            public string XX_ROOM_NO => TermTouRoom.ROOM_NO_CD;

            /// <summary>端末番号</summary>
            public string ACCESS_CONTROL_LOG_DOWNLOAD_TERM_NO_CD => TermTouRoom.Term.TERM_NO_CD;

            /// <summary>端末名称</summary>
            public string XX_TERM_NM => TermTouRoom.Term.TERM_NM;

            /// <summary>機種名</summary>
            public string XX_TERM_KBN_NM => MainDataList.DeviceTypes[TermTouRoom.Term.TERM_KBN.ToString()].TypeName;

            /// <summary>端末情報</summary>
            public SupportTool.Ixg.ConfigFiles.SystemDataList.TermTouRoom TermTouRoom { get; private set; }

            /// <summary>状況</summary>
            public string ACCESS_CONTROL_LOG_DOWNLOAD_STATUS { get; set; } = SSConstLanguage.LanguageData.StGridNotExec;

            /// <summary>
            /// A row wraps one terminal-and-room record. Every display property except selection
            /// and status is computed from that record on each read.
            /// </summary>
            public ListItem(SupportTool.Ixg.ConfigFiles.SystemDataList.TermTouRoom _TermTouRoom)
            {
                TermTouRoom = _TermTouRoom;
            }
        }

        /// <summary>
        /// グリッドの列定義
        /// </summary>
        private enum _EField : int
        {
            /// <summary>
            /// Values are grid column indexes. Names must stay equal to ListItem property names,
            /// and 6 must stay the status column for gdTerminalList_CellChanged.
            /// </summary>
            ACCESS_CONTROL_LOG_DOWNLOAD_SELECT = 0,
            XX_TOU_NO = 1,
            XX_ROOM_NO = 2,
            ACCESS_CONTROL_LOG_DOWNLOAD_TERM_NO_CD = 3,
            XX_TERM_NM = 4,
            XX_TERM_KBN_NM = 5,
            ACCESS_CONTROL_LOG_DOWNLOAD_STATUS = 6,
        }

        #endregion

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// Designer-created container; Dispose releases it together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Label lblACCESS_CONTROL_LOG_DOWNLOAD_GRID_HEADING;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rctTitle;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private System.Windows.Forms.Label lblACCESS_CONTROL_LOG_DOWNLOAD_TITLE;
        private QuaviLin.Controls.IxButton btnACCESS_CONTROL_LOG_DOWNLOAD_START_BUTTON;
        private System.Windows.Forms.Label lblACCESS_CONTROL_LOG_DOWNLOAD_TERM_LIST;
        private SupportTool.Ixg.Controls.IxgC1FlexGrid gdTerminalList;
        public System.Windows.Forms.Label lblACCESS_CONTROL_LOG_DOWNLOAD_ALLSELECT_HEADING;
        private QuaviLin.Controls.IxButton btnLOG_DOWNLOAD_ALLSELECT;
        private QuaviLin.Controls.IxButton btnACCESS_CONTROL_LOG_DOWNLOAD_ALLRELEASE;
        private SupportTool.Controls.BaseComboBoxNoEdit cmbDeviceType;
        private QuaviLin.Controls.IxButton btnACCESS_CONTROL_LOG_DOWNLOAD_DELETE_BUTTON;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer's components only on an explicit dispose, then lets the base
            // form dispose its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccessControlLogDownload));
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_GRID_HEADING = new System.Windows.Forms.Label();
            this.rctTitle = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_TITLE = new System.Windows.Forms.Label();
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_START_BUTTON = new QuaviLin.Controls.IxButton();
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_TERM_LIST = new System.Windows.Forms.Label();
            this.gdTerminalList = new SupportTool.Ixg.Controls.IxgC1FlexGrid();
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_ALLSELECT_HEADING = new System.Windows.Forms.Label();
            this.btnLOG_DOWNLOAD_ALLSELECT = new QuaviLin.Controls.IxButton();
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_ALLRELEASE = new QuaviLin.Controls.IxButton();
            this.cmbDeviceType = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_DELETE_BUTTON = new QuaviLin.Controls.IxButton();
            ((System.ComponentModel.ISupportInitialize)(this.gdTerminalList)).BeginInit();
            this.SuspendLayout();
            // 
            // lblACCESS_CONTROL_LOG_DOWNLOAD_GRID_HEADING
            // 
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_GRID_HEADING.AutoSize = true;
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_GRID_HEADING.BackColor = System.Drawing.Color.LightYellow;
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_GRID_HEADING.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_GRID_HEADING.Location = new System.Drawing.Point(12, 85);
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_GRID_HEADING.Name = "lblACCESS_CONTROL_LOG_DOWNLOAD_GRID_HEADING";
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_GRID_HEADING.Size = new System.Drawing.Size(344, 15);
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_GRID_HEADING.TabIndex = 2;
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_GRID_HEADING.Text = "lblACCESS_CONTROL_LOG_DOWNLOAD_GRID_HEADING";
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_GRID_HEADING.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rctTitle
            // 
            this.rctTitle.BorderColor = System.Drawing.Color.DarkOrange;
            this.rctTitle.BorderWidth = 2;
            this.rctTitle.Location = new System.Drawing.Point(14, 16);
            this.rctTitle.Name = "rctTitle";
            this.rctTitle.Size = new System.Drawing.Size(921, 45);
            // 
            // shapeContainer1
            // 
            this.shapeContainer1.Location = new System.Drawing.Point(0, 0);
            this.shapeContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.shapeContainer1.Name = "shapeContainer1";
            this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.rctTitle});
            this.shapeContainer1.Size = new System.Drawing.Size(950, 540);
            this.shapeContainer1.TabIndex = 23;
            this.shapeContainer1.TabStop = false;
            // 
            // lblACCESS_CONTROL_LOG_DOWNLOAD_TITLE
            // 
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_TITLE.Location = new System.Drawing.Point(15, 17);
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_TITLE.Name = "lblACCESS_CONTROL_LOG_DOWNLOAD_TITLE";
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_TITLE.Size = new System.Drawing.Size(917, 43);
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_TITLE.TabIndex = 1;
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_TITLE.Text = "lblACCESS_CONTROL_LOG_DOWNLOAD_TITLE";
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnACCESS_CONTROL_LOG_DOWNLOAD_START_BUTTON
            // 
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_START_BUTTON.BackColor = System.Drawing.Color.Transparent;
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_START_BUTTON.Location = new System.Drawing.Point(796, 475);
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_START_BUTTON.Name = "btnACCESS_CONTROL_LOG_DOWNLOAD_START_BUTTON";
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_START_BUTTON.Size = new System.Drawing.Size(130, 40);
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_START_BUTTON.TabIndex = 9;
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_START_BUTTON.Text = "btnACCESS_CONTROL_LOG_DOWNLOAD_START_BUTTON";
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_START_BUTTON.UseVisualStyleBackColor = false;
            // 
            // lblACCESS_CONTROL_LOG_DOWNLOAD_TERM_LIST
            // 
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_TERM_LIST.BackColor = System.Drawing.Color.AliceBlue;
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_TERM_LIST.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_TERM_LIST.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_TERM_LIST.Location = new System.Drawing.Point(14, 106);
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_TERM_LIST.Name = "lblACCESS_CONTROL_LOG_DOWNLOAD_TERM_LIST";
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_TERM_LIST.Size = new System.Drawing.Size(892, 20);
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_TERM_LIST.TabIndex = 3;
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_TERM_LIST.Text = "lblACCESS_CONTROL_LOG_DOWNLOAD_TERM_LIST";
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_TERM_LIST.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gdTerminalList
            // 
            this.gdTerminalList.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gdTerminalList.AllowEditFlagUpdate = false;
            this.gdTerminalList.AllowFiltering = true;
            this.gdTerminalList.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            this.gdTerminalList.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.gdTerminalList.AutoClipboard = true;
            this.gdTerminalList.ClipboardCopyWithHide = false;
            this.gdTerminalList.ClipboardCopyWithZeroWidth = true;
            this.gdTerminalList.ColumnInfo = "0,0,0,0,0,90,Columns:";
            this.gdTerminalList.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.gdTerminalList.ExcelLikeCursorJump = true;
            this.gdTerminalList.HelpEnabled = true;
            this.gdTerminalList.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.gdTerminalList.Location = new System.Drawing.Point(14, 125);
            this.gdTerminalList.Name = "gdTerminalList";
            this.gdTerminalList.NullEmptyString = ";";
            this.gdTerminalList.Rows.DefaultSize = 25;
            this.gdTerminalList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdTerminalList.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.gdTerminalList.Size = new System.Drawing.Size(912, 286);
            this.gdTerminalList.StyleInfo = resources.GetString("gdTerminalList.StyleInfo");
            this.gdTerminalList.TabIndex = 4;
            this.gdTerminalList.UseCompatibleTextRendering = true;
            // 
            // lblACCESS_CONTROL_LOG_DOWNLOAD_ALLSELECT_HEADING
            // 
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_ALLSELECT_HEADING.AutoSize = true;
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_ALLSELECT_HEADING.BackColor = System.Drawing.Color.LightYellow;
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_ALLSELECT_HEADING.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_ALLSELECT_HEADING.Location = new System.Drawing.Point(12, 420);
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_ALLSELECT_HEADING.Name = "lblACCESS_CONTROL_LOG_DOWNLOAD_ALLSELECT_HEADING";
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_ALLSELECT_HEADING.Size = new System.Drawing.Size(380, 15);
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_ALLSELECT_HEADING.TabIndex = 5;
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_ALLSELECT_HEADING.Text = "lblACCESS_CONTROL_LOG_DOWNLOAD_ALLSELECT_HEADING";
            this.lblACCESS_CONTROL_LOG_DOWNLOAD_ALLSELECT_HEADING.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnLOG_DOWNLOAD_ALLSELECT
            // 
            this.btnLOG_DOWNLOAD_ALLSELECT.Location = new System.Drawing.Point(233, 436);
            this.btnLOG_DOWNLOAD_ALLSELECT.Name = "btnLOG_DOWNLOAD_ALLSELECT";
            this.btnLOG_DOWNLOAD_ALLSELECT.Size = new System.Drawing.Size(162, 25);
            this.btnLOG_DOWNLOAD_ALLSELECT.TabIndex = 7;
            this.btnLOG_DOWNLOAD_ALLSELECT.Text = "btnLOG_DOWNLOAD_ALLSELECT";
            this.btnLOG_DOWNLOAD_ALLSELECT.UseVisualStyleBackColor = true;
            // 
            // btnACCESS_CONTROL_LOG_DOWNLOAD_ALLRELEASE
            // 
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_ALLRELEASE.Location = new System.Drawing.Point(397, 436);
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_ALLRELEASE.Name = "btnACCESS_CONTROL_LOG_DOWNLOAD_ALLRELEASE";
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_ALLRELEASE.Size = new System.Drawing.Size(165, 25);
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_ALLRELEASE.TabIndex = 8;
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_ALLRELEASE.Text = "btnACCESS_CONTROL_LOG_DOWNLOAD_ALLRELEASE";
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_ALLRELEASE.UseVisualStyleBackColor = true;
            // 
            // cmbDeviceType
            // 
            this.cmbDeviceType.BackColor = System.Drawing.Color.White;
            this.cmbDeviceType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviceType.FormattingEnabled = true;
            this.cmbDeviceType.KeyName = "";
            this.cmbDeviceType.Location = new System.Drawing.Point(14, 438);
            this.cmbDeviceType.Name = "cmbDeviceType";
            this.cmbDeviceType.Size = new System.Drawing.Size(216, 20);
            this.cmbDeviceType.TabIndex = 6;
            // 
            // btnACCESS_CONTROL_LOG_DOWNLOAD_DELETE_BUTTON
            // 
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_DELETE_BUTTON.BackColor = System.Drawing.Color.Transparent;
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_DELETE_BUTTON.Location = new System.Drawing.Point(636, 475);
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_DELETE_BUTTON.Name = "btnACCESS_CONTROL_LOG_DOWNLOAD_DELETE_BUTTON";
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_DELETE_BUTTON.Size = new System.Drawing.Size(130, 40);
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_DELETE_BUTTON.TabIndex = 9;
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_DELETE_BUTTON.Text = "btnACCESS_CONTROL_LOG_DOWNLOAD_DELETE_BUTTON";
            this.btnACCESS_CONTROL_LOG_DOWNLOAD_DELETE_BUTTON.UseVisualStyleBackColor = false;
            // 
            // AccessControlLogDownload
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(950, 540);
            this.Controls.Add(this.btnACCESS_CONTROL_LOG_DOWNLOAD_DELETE_BUTTON);
            this.Controls.Add(this.cmbDeviceType);
            this.Controls.Add(this.btnACCESS_CONTROL_LOG_DOWNLOAD_ALLRELEASE);
            this.Controls.Add(this.btnLOG_DOWNLOAD_ALLSELECT);
            this.Controls.Add(this.lblACCESS_CONTROL_LOG_DOWNLOAD_ALLSELECT_HEADING);
            this.Controls.Add(this.gdTerminalList);
            this.Controls.Add(this.btnACCESS_CONTROL_LOG_DOWNLOAD_START_BUTTON);
            this.Controls.Add(this.lblACCESS_CONTROL_LOG_DOWNLOAD_TERM_LIST);
            this.Controls.Add(this.lblACCESS_CONTROL_LOG_DOWNLOAD_GRID_HEADING);
            this.Controls.Add(this.lblACCESS_CONTROL_LOG_DOWNLOAD_TITLE);
            this.Controls.Add(this.shapeContainer1);
            this.Name = "AccessControlLogDownLoad";
            this.Text = "ListElectricKeySetting";
            this.Shown += new System.EventHandler(this.AccessControlLogDownload_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.gdTerminalList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion 
    }
}
