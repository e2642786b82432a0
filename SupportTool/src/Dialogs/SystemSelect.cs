/*
 * Lists the system folders under the program-data SystemData directory and switches the
 * application to the one the user picks. The constructor fills the combo box through
 * InitializeForm, mapping each display key (folder name plus a property ID read from that system's
 * database) to its folder path in m_DicFolderPaths, which btnExe_Click later uses to resolve the
 * selection. btnExe_Click first validates the folder, its setting list and its database file
 * without touching shared state. It then swaps the global system name and load directory, upgrades
 * the database if needed, reloads settings and data, and reinitializes the parent form. Any
 * failure after the swap puts both globals back, and ClosedMode reports which way the dialog
 * ended.
 */
using DravoDex.Net.Application;
using DravoDex.Net.System;
using DravoDex.Net.System.Data;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Displays;
using SupportTool.Forms;
using SupportTool.Ixg.Commons.Extension;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Models;
using SupportTool.Sql;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SupportTool.Dialogs {
    /// <summary>システム選択ダイアログ</summary>
    public partial class SystemSelect : SizableDialogDisplay {
        /// <summary>終了モード [COMM53006]</summary>
		public enum CloseMode {
            /// <summary>
            /// Kill is the initial value of m_CloseMode, so closing the window any way other than
            /// the two buttons leaves Kill.
            /// </summary>
            OK		 // OKで閉じる
            , Cancel	 // キャンセルで閉じる
            , Kill	 // ×で閉じる [COMM53007]
        }
        /// <summary>
        /// Becomes OK only after a system has fully loaded in btnExe_Click, and Cancel only from
        /// the cancel button.
        /// </summary>
        public CloseMode ClosedMode {
            get { return this.m_CloseMode; }
        }

        /// <summary>
        /// Parent form that is reinitialized with the new connection and path once a system loads.
        /// </summary>
        Parent m_MainForm;
        /// <summary>
        /// Size captured when a resize starts, compared at its end so controls are only stretched
        /// when the size really changed.
        /// </summary>
        int m_Height;
        int m_Width;
        /// <summary>
        /// Gap between the combo box's right edge and the form's right edge, measured once at
        /// construction and kept when controls are widened.
        /// </summary>
        int m_RightSpace;
        /// <summary>
        /// Display key to full folder path; keys must be unique because Dictionary.Add throws on a
        /// duplicate.
        /// </summary>
        Dictionary<string, string> m_DicFolderPaths = new Dictionary<string, string>();
        CloseMode m_CloseMode = CloseMode.Kill;

        /// <summary>コンストラクタ</summary>
        public SystemSelect(Parent mainForm, bool blnCancel) {
            // Any exception is reported and then rethrown, so the caller never receives a
            // half-built dialog.
            try {
                SSCommon.WriteLog("Debug::SystemSelect::" + MethodBase.GetCurrentMethod().Name + "::START:");
                InitializeComponent();

                InitializeFontAndLabelText();
                // Must run before the combo text is set below, so the list items already exist
                // when the current system is matched.
                this.InitializeForm();

                //画面表題
                Text = SSConstLanguage.LanguageData.CmnMainCaption + SSConstLanguage.LanguageData.DlgTitleSysSelect;

                //画面設定
                Font = new Font(SSCommon.g_DefaultFont, 9);
                m_MainForm = mainForm;
                // With blnCancel false the user can only leave by choosing a system or by the
                // close box.
                this.btnCancel.Enabled = blnCancel;

                // 現在開いているシステムを選択する
                if (!string.IsNullOrEmpty(MainDataList.SystemData.SystemName))
                    this.cmbSystem.Text = MainDataList.SystemData.SystemName + GetDataFromIxgDb.GetAwsPropertyID(SQLCommon.CreateFilePath(MainDataList.SystemData.SystemName));
                //画面初期化
                System.Drawing.Size size = new System.Drawing.Size(base.Width, base.Height);
                // The designer size becomes the minimum; only the width may grow, up to double,
                // because the maximum keeps the same height.
                MinimumSize = size;
                size.Width *= 2;
                MaximumSize = size;
                // For example, a window 355 wide gives 355 − 9 − 319 = 27.
                m_RightSpace = base.Width - cmbSystem.Location.X - cmbSystem.Width;


                //画面イベント初期化
                this.btnExe.Click += new EventHandler(this.btnExe_Click);
                this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
                // ResizeBegin suspends layout and ResizeEnd resumes it, so the two handlers must
                // stay paired.
                this.ResizeBegin += SystemSelect_ResizeBegin;
                this.ResizeEnd += SystemSelect_ResizeEnd;

                // コントロールのテキストを同期させる
                SSCommon.SetControlText(this.Controls, this.Name);
                SSCommon.WriteLog("Debug::SystemSelect::" + MethodBase.GetCurrentMethod().Name + "::END  :");
            }
            catch (Exception ex) {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        private void InitializeForm()
        {
            try
            {
                // DropDownList restricts the selection to listed keys, which are exactly the keys
                // of m_DicFolderPaths.
                this.cmbSystem.DropDownStyle = ComboBoxStyle.DropDownList;

                //ｼｽﾃﾑﾌｫﾙﾀﾞ一覧の取得
                string strFolderPath = SSCommon.g_ProgramDataPath + "\\" + "SystemData";
                // A missing SystemData folder leaves the list empty with no selection.
                if (Directory.Exists(strFolderPath))
                {
                    string[] array = Directory.GetDirectories(strFolderPath);
                    for (int i = 0; i < array.Length; i++)
                    {
                        // Only folders that have both a setting file list and a database file are
                        // offered.
                        if (SSCommon.IsSettingFileList(array[i]) && SSCommon.IsDBFile(array[i]))
                        {
                            string property = GetDataFromIxgDb.GetAwsPropertyID(SQLCommon.CreateFilePath(Path.GetFileName(array[i])));
                            // The key joins the folder name with the property ID, so a folder
                            // Plant with ID 12 is shown as Plant12.
                            string key = Path.GetFileName(array[i]) + property;
                            // Two folders producing the same key make Add throw, which the catch
                            // reports and rethrows.
                            this.m_DicFolderPaths.Add(key, array[i]);

                            this.cmbSystem.Items.Add(key);
                        }
                    }
                    // The first entry is preselected so the decide button has an item to resolve.
                    if (this.cmbSystem.Items.Count > 0)
                    {
                        this.cmbSystem.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }
        #region 初期処理メソッド

        /// <summary>フォントと表示メッセージ生成処理</summary>
		private void InitializeFontAndLabelText()
        {
            // Errors here are reported but not rethrown, so construction continues with whatever
            // fonts and texts were already set.
            try
            {
                //フォント生成
                this.lblTitle.Font = new Font(SSCommon.g_DefaultFont, 14.25f, FontStyle.Bold);
                this.lblSelect.Font = new Font(SSCommon.g_DefaultFont, 9f);
                this.cmbSystem.Font = new Font(SSCommon.g_DefaultFont, 9f);
                this.btnExe.Font = new Font(SSCommon.g_DefaultFont, 9f);
                this.btnCancel.Font = new Font(SSCommon.g_DefaultFont, 9f);

                //ラベルの設定
                this.lblTitle.Text = SSConstLanguage.LanguageData.SelSystemLblDisplayTitle;
                this.lblSelect.Text = SSConstLanguage.LanguageData.SelSystemLblText_1;
                this.btnExe.Text = SSConstLanguage.LanguageData.DlgCommonBtnDecision;
                this.btnCancel.Text = SSConstLanguage.LanguageData.DlgCommonBtnCancel;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region イベントメソッド
        private void SystemSelect_ResizeBegin(object sender, EventArgs e)
        {
            try
            {
                // Layout stays suspended for the whole drag; ResizeEnd resumes it.
                this.SuspendLayout();
                m_Height = base.Height;
                m_Width = base.Width;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void SystemSelect_ResizeEnd(object sender, EventArgs e)
        {
            try
            {
                // ResizeBegin and ResizeEnd also fire when the form is only moved; this check
                // skips the stretching in that case.
                if (m_Width != base.Width || m_Height != base.Height)
                {
                    Screen screen = Screen.FromControl(this);
                    // Keeps the right edge on screen: on a screen starting at 0 and 1920 wide, a
                    // form at X=1700 is capped at 220.
                    if (base.Width > screen.Bounds.Width - (Location.X - screen.Bounds.Left)) base.Width = screen.Bounds.Width - (Location.X - screen.Bounds.Left);

                    // Each widened control ends m_RightSpace short of the form's right edge; the
                    // title label is one pixel narrower still.
                    this.rctTitle.Size = new System.Drawing.Size(Width - rctTitle.Location.X - m_RightSpace, rctTitle.Size.Height);

                    lblTitle.Size = new System.Drawing.Size(Width - lblTitle.Location.X - m_RightSpace - 1, lblTitle.Size.Height);
                    cmbSystem.Size = new System.Drawing.Size(Width - cmbSystem.Location.X - m_RightSpace, cmbSystem.Size.Height);
                }
                // Called whether or not the size changed, to balance the SuspendLayout from
                // ResizeBegin.
                base.ResumeLayout();

                this.rctTitle.Refresh();
                this.Invalidate();
                this.PerformLayout();

            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }

        }
        /// <summary>キャプチャダイアログ決定ボタンイベント生成</summary>
		/// <param name="sender"></param>
        /// <param name="e"></param>
        private async void btnExe_Click(object sender, EventArgs e) {
            // Declared outside the try because the switch steps after validation still need them.
            string selSystemPath;
            string selSystemName;

            try
            {
                // A key that is not in the map throws, which the catch below reports.
                selSystemPath = m_DicFolderPaths[SSCommon.TryParseString(cmbSystem.SelectedItem)];
                selSystemName = Path.GetFileName(selSystemPath);

                // 選択されたシステムが存在するかチェック
                if (!Directory.Exists(selSystemPath))
                {
                    SSCommon.MessageError(MessageCommon.MsgErrSelectNotExists);
                    return;
                }

                // 現在開いているシステムと同じかチェック
                if (selSystemPath.Equals(SSCommon.g_LoadSystemDirectry))
                {
                    SSCommon.MessageWarning(MessageCommon.MsgWarFileLoadSame);
                    return;
                }

                // 読込み対象システムの設定ファイルチェック
                if (!File.Exists(selSystemPath + "\\CommonData\\SettingFileList.txt"))
                {
                    SSCommon.WriteLog("Error::SystemSelect::" + MethodBase.GetCurrentMethod().Name + "::FileNotFound=[" + selSystemPath + "\\CommonData\\SettingFileList.txt]");
                    SSCommon.MessageWarning(MessageCommon.MsgErrSelectNotExists);
                    return;
                }

                // データベースファイルの存在チェック（ファイルがなければ、読み込み対象システムではありません。「メッセージ内容：XXXXXは読み込み対象システムではありません。」）
                string filePath = SQLCommon.CreateFilePath(selSystemName);
                // The database path is built from the folder name, not from the full folder path.
                if (!File.Exists(filePath))
                {
                    SSCommon.WriteLog("Error::SystemSelect::" + MethodBase.GetCurrentMethod().Name + "::FileNotFound=[" + filePath + "]");
                    SSCommon.MessageWarning(MessageCommon.MsgErrSelectNotExists);
                    return;
                }

                // アップグレード可能なバージョンかチェック
                if (!DbUpdater.IsSupportedDbVersion(filePath))
                {
                    SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get("MSG_ERR_UNKNOWN_DB_VERSION"));
                    return;
                }
            }
            catch (Exception err)
            {
                // Every check above returns before any global has changed, so nothing needs
                // restoring on this path.
                AppCommon.Logger.Error(err);
                SSCommon.MessageError(err.Message);
                return;
            }

            // Previous name and directory are kept so every failure below can restore them.
            var backupSystemName = MainDataList.SystemData.SystemName;
            MainDataList.SystemData.SystemName = selSystemName;

            //現在読込んでいるシステムを退避して切り替える
            string strTempLoadSysDir = SSCommon.g_LoadSystemDirectry;
            // The globals are switched before the update check and the loads, none of which is
            // given the selected path.
            SSCommon.g_LoadSystemDirectry = selSystemPath;

            try
            {
                // The upgrade runs on a worker thread while the progress dialog is shown, keeping
                // the UI thread free.
                if (!DbUpdater.IsUpToDate())
                {
                    using (var progressDialog = SSCommon.CreateShowDialog(SSConstLanguage.LanguageData.Get("MSG_CONF_VERSION_UP"), MessageCommon.MsgExec))
                    {
                        // The dialog is started before the work so it is visible while the update
                        // runs.
                        var dlgResultTask = progressDialog.ShowDialogAsync(this);
                        await Task.Run(() =>
                        {
                            var updater = new DbUpdater();
                            updater.UpdateLatestAndReplace();
                        });
                        // Once the update finishes the dialog is disposed, and its show task is
                        // then awaited before continuing.
                        progressDialog.Dispose();
                        await dlgResultTask;
                    }
                }

                // Declared outside the inner try so the finally can close it on every exit,
                // including the early returns.
                SQLiteConnection SqlConn = null;
                try
                {
                    //読込対象システムのシステムファイル
                    if (SSCommon.IsLoadFileSystemData() == false)
                    {
                        // Each failed load step restores both globals before warning the user and
                        // returning.
                        SSCommon.g_LoadSystemDirectry = strTempLoadSysDir;
                        MainDataList.SystemData.SystemName = backupSystemName;
                        SSCommon.MessageWarning(MessageCommon.MsgErrSelectSystem);
                        return;
                    }

                    // 読み込んだシステムへ保存
                    MainDataList.SystemData.SystemName = selSystemName;
                    // Any result other than OK from writing the settings XML is treated as a
                    // failed load.
                    if (SSCommon.WriteSystemSettingXML(SSCommon.g_LoadSystemDirectry) != DialogResult.OK)
                    {
                        SSCommon.g_LoadSystemDirectry = strTempLoadSysDir;
                        MainDataList.SystemData.SystemName = backupSystemName;
                        SSCommon.MessageWarning(MessageCommon.MsgErrSelectSystem);
                        return;
                    }

                    //前回OPENされていた設定ファイルの読み込み処理
                    if (SSCommon.IsLoadTerminalFileList(SSCommon.g_LoadSystemDirectry + "\\CommonData\\SettingFileList.txt") == false)
                    {
                        SSCommon.g_LoadSystemDirectry = strTempLoadSysDir;
                        MainDataList.SystemData.SystemName = backupSystemName;
                        SSCommon.MessageWarning(MessageCommon.MsgErrSelectSystem);
                        return;
                    }

                    //場所区分設定ファイルの読み込み
                    if (SSCommon.IsLoadLocationListFile(SSCommon.g_LoadSystemDirectry + "\\CommonData\\LocationList.txt") == false)
                    {
                        SSCommon.g_LoadSystemDirectry = strTempLoadSysDir;
                        MainDataList.SystemData.SystemName = backupSystemName;
                        SSCommon.MessageWarning(MessageCommon.MsgErrSelectSystem);
                        return;
                    }

                    // 画面が参照する設定を読込む
                    SSCommon.InitializeDispParam();

                    // An open global connection is closed before a new one is opened for the
                    // selected system.
                    if (SQLConst.g_SqlConn != null)
                    {
                        SqlConn = SQLConst.g_SqlConn;
                        SQLCommon.CloseDataBese(ref SqlConn);
                    }

                    Parent parentForm = m_MainForm;
                    SqlConn = SQLCommon.OpenDataBese(true);
                    // Reads the password cipher text from the first M_THING row; an empty table
                    // makes First throw, which the outer catch turns into a rollback.
                    DecryptDPAPIUtil.DecryptAtSystemLoading(DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_THING>(SqlConn).First().SYSTEM_PASSWORD_CIPHER_TEXT);

                    // All cached system data is reloaded from the new connection before the parent
                    // form is rebuilt.
                    SystemDataList.Reload(SqlConn, SystemDataList.EReloadData.All);
                    SSCommon.g_Opening = true;          // フォーム_SHOWN時にDB_UTILITYファイルを読み込まない設定
                    parentForm.InitializeListAndSwitchDefaultForm(SqlConn, selSystemPath, false, this);
                    // Reset right after the parent form has been rebuilt.
                    SSCommon.g_Opening = false;

                    parentForm.SetDeviceTypeLabel(string.Empty);

                    // Stores the loaded folder as the last session path.
                    MainDataList.SupportData.LastSessionPath = selSystemPath;

                    // 選択したシステムフォルダのファイルを開いた際に、DBの言語コードをウィンドウ表示用の言語として再設定する
                    SQLCommon.Transaction(SqlConn, (_, trans) =>
                    {
                        LanguageCommon.LanguageChange_TermSetting(SqlConn, LanguageCommon.g_DisplayLanguage);
                        trans.Commit();
                    });
                    // Set only here, after every load step has succeeded.
                    m_CloseMode = CloseMode.OK;
                    this.Close();
                }
                finally
                {
                    // Runs on success, early return or exception, closing the connection opened
                    // above.
                    SQLCommon.CloseDataBese(ref SqlConn);
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                // Failures after the switch, including during the upgrade, restore both globals
                // here.
                MainDataList.SystemData.SystemName = backupSystemName;
                SSCommon.g_LoadSystemDirectry = strTempLoadSysDir;

                if (ex is OutOfMemoryException)    // データベースロック時のエラーは確実に OutOfMemoryException が発生するので、メッセージを分ける。
                    SSCommon.MessageWarning(MessageCommon.MsgWarSystemIsBusy);
                else
                    SSCommon.MessageError(ex.Message);
            }
        }
		/// <summary>キャンセルボタン</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Recorded before closing so ClosedMode reports Cancel instead of the initial
                // Kill.
                this.m_CloseMode = CloseMode.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion
    }
}
