/*
 * Builds the login dialog and runs sign-in through to the main window. The constructor loads many
 * 16×16 bitmaps into static image fields on SSCommon, sets localized text, widens the form to fit
 * the title, and applies input limits. On a login click, IsCanLogin checks the typed ID and
 * password hash against the account list for the chosen mode, or against ValbetoId/ValbetoPass. It
 * may force a password change first. The click handler then checks the saved system directory's
 * database, upgrading it behind a progress dialog when needed. _Login saves the mode and opens
 * Parent modally, and the login form closes only after that window returns.
 */
using DravoDex.Net.Application;
using QuaviLin.Commons;
using NLog;
using SupportTool.Commons;
using static SupportTool.Commons.SSConstLanguage;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.Commons.Extension;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Dialogs;
using SupportTool.Ixg.Models;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Diagnostics;

namespace SupportTool.Displays
{
    public partial class Login : SizableDialogDisplay
    {
        /// <summary>
        /// 左余白
        /// </summary>
        private const int LOGIN_LABEL_MARGIN = 32;

        /// <summary>
        /// ログインアカウント情報
        /// </summary>
        private ConfigFiles.SupportSoftData.AccountItem _accountItem;

        /// <summary>
        /// ログイン
        /// </summary>
        public Login()
        {
            // Any exception during construction is shown through MessageError and then rethrown at
            // the end, so whoever creates the form still sees the failure.
            try
            {
                // The START and END log lines bracket the constructor; END is written only when
                // every step before it succeeded.
                SSCommon.WriteLog("Debug::Login::" + MethodBase.GetCurrentMethod().Name + "::START ");

                //使用するアイコンを生成する
                using (var icn = new Icon(Application.StartupPath + "\\Images\\Copy.ico", 16, 16))
                {
                    // ToBitmap copies the icon image into a new Bitmap, so the Icon can be
                    // disposed by the using block while the bitmap stays in the static field. The
                    // 16, 16 arguments pick the icon-file entry closest to that size.
                    SSCommon.g_ImgCopy = icn.ToBitmap();
                }
                using (var icn = new Icon(Application.StartupPath + "\\Images\\Paste.ico", 16, 16))
                {
                    SSCommon.g_ImgPaste = icn.ToBitmap();
                }

                //コンポーネントの初期化
                InitializeComponent();

                //フォントサイズ初期化
                InitializeFontAndLabelText();

                // タイトルのテキストに合わせて左余白を広げる
                AutoLoginFormWidth();

                //ダイアログサイズの設定
                MaximizeBox = false;
                MinimizeBox = false;
                // This runs after InitializeFontAndLabelText, so the window caption is the caption
                // prefix joined to the localized login title rather than the designer's text.
                Text = LanguageData.CmnMessageCaption + LanguageData.DlgTitleLogin;
                BackColor = Color.LightYellow;
                StartPosition = FormStartPosition.CenterScreen;
                // This icon is kept by the form, so unlike the bitmaps above it is not created in
                // a using block.
                Icon = new Icon(Application.StartupPath + "\\Images\\PcDesktopConfigure.ico", 16, 16);

                //操作モードのラジオボタンの設定
                rdoOperationMode_Constructor.Checked = ConfigFiles.MainDataList.SupportData.OperationMode == ConfigFiles.SupportSoftData.EOperationMode.Constructor;

                //入力文字の最大桁数設定
                txtId.MaxLength = ConfigFiles.MainDataList.SupportData.iSysadminIdMaxlength;
                // The password limit is fixed at 32 characters, while the ID limit comes from the
                // configuration.
                txtPass.MaxLength = 32;


                //英数字入力制限
                txtId.InputMask = @"^[0-9A-Za-z]+$";
                // The same alphanumeric pattern is used here and in txtLettersAndNumber_KeyPress,
                // which filters each typed character on its own.
                txtPass.InputMask = @"^[0-9A-Za-z]+$";

                //画面サイズの設定
                this.MinimumSize = new Size(Width, Height);
                // This reads Width after AutoLoginFormWidth may have widened the form. Minimum and
                // maximum heights are equal, so only the width can be resized, up to twice the
                // start width; a start width of 422 allows 422 to 844.
                this.MaximumSize = new Size(Width * 2, Height);

                //イベントの設定
                btnLogin.Click += btnLogin_Click;
                // The button handlers are attached here rather than in the designer file.
                btnExit.Click += btnExit_Click;
                //入力制限
                txtId.KeyPress += txtLettersAndNumber_KeyPress;
                // Both text boxes share one KeyPress filter.
                txtPass.KeyPress += txtLettersAndNumber_KeyPress;

                // パスワード表示非表示
                txtPass.SetPasswordInputMode();

                //ラジオボタン(ON)の読み込み
                using (var icn = new Icon(Application.StartupPath + "\\Images\\RadioButton_on.ico", 16, 16))
                {
                    // The radio-button on and off images are loaded like the others and kept as
                    // separate bitmaps.
                    SSCommon.g_ImgOn = icn.ToBitmap();
                }

                //ラジオボタン(OFF)の読み込み
                using (var icn = new Icon(Application.StartupPath + "\\Images\\RadioButton_off.ico", 16, 16))
                {
                    SSCommon.g_ImgOff = icn.ToBitmap();
                }

                // The Tag strings let code holding one of these images tell whether it shows the
                // ON or the OFF state.
                SSCommon.g_ImgOn.Tag = "ON";
                SSCommon.g_ImgOff.Tag = "OFF";

                // These task-state images are read with Image.FromFile under g_ApplicationPath,
                // not converted from icons, so each keeps its file's own size and format.
                SSCommon.g_ImgTaskExecuting = Image.FromFile(SSCommon.g_ApplicationPath + "\\Images\\TaskExecuting.gif");
                SSCommon.g_ImgTaskFail = Image.FromFile(SSCommon.g_ApplicationPath + "\\Images\\TaskFail.png");
                SSCommon.g_ImgTaskSuccess = Image.FromFile(SSCommon.g_ApplicationPath + "\\Images\\TaskSuccess.png");
                SSCommon.g_ImgTaskWait = Image.FromFile(SSCommon.g_ApplicationPath + "\\Images\\TaskWait.png");
                SSCommon.g_ImgTaskWarn = Image.FromFile(SSCommon.g_ApplicationPath + "\\Images\\TaskWarn.png");

                //タブのアイコンを生成する
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\ServerAdd.ico", 16, 16))
                {
                    // Each toolbar or tab image follows the same pattern: load one icon file at
                    // 16×16, copy it to a bitmap, and store it in an SSCommon field.
                    SSCommon.g_ImgNewSys = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\ServerCheck.ico", 16, 16))
                {
                    SSCommon.g_ImgSysSelect = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\SystemDelete.ico", 16, 16))
                {
                    SSCommon.g_ImgSysDelete = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\Save.ico", 16, 16))
                {
                    SSCommon.g_ImgSave = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\DownloadFile.ico", 16, 16))
                {
                    SSCommon.g_ImgDownload = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\UploadFile.ico", 16, 16))
                {
                    SSCommon.g_ImgUpload = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\Certificate.ico", 16, 16))
                {
                    SSCommon.g_ImgCertificate = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\FolderNew.ico", 16, 16))
                {
                    SSCommon.g_ImgFileRead = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\BackupFolder.ico", 16, 16))
                {
                    SSCommon.g_ImgSystemOutput = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\LogDownload.ico", 16, 16))
                {
                    SSCommon.g_ImgLogDownLoad = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\SupervisionTool.ico", 16, 16))
                {
                    SSCommon.g_ImgFileOutput = icn.ToBitmap();
                }
                // Some image file names contain spaces, and the path is used exactly as written.
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\New Edit.ico", 16, 16))
                {
                    SSCommon.g_ImgListSet = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\TelephoneEdit.ico", 16, 16))
                {
                    SSCommon.g_ImgTermSet = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\LinedwritingPadAdd.ico", 16, 16))
                {
                    SSCommon.g_ImgAddress = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\IPTermAdd.ico", 16, 16))
                {
                    SSCommon.g_ImgIPTerm = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\PerformanceLogsAdd.ico", 16, 16))
                {
                    SSCommon.g_ImgNWAddress = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\EventManagement.ico", 16, 16))
                {
                    SSCommon.g_ImgNWCamEvent = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\SitemapAdd.ico", 16, 16))
                {
                    SSCommon.g_ImgGroup = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\TelephoneReceiverAdd.ico", 16, 16))
                {
                    SSCommon.g_ImgCallGroup = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\Home Edit.ico", 16, 16))
                {
                    SSCommon.g_ImgLocReg = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\Watch.ico", 16, 16))
                {
                    SSCommon.g_ImgDateTime = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\Settings Edit.ico", 16, 16))
                {
                    SSCommon.g_ImgAppSet = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\Account.ico", 16, 16))
                {
                    SSCommon.g_ImgAccountManagement = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\Search.ico", 16, 16))
                {
                    SSCommon.g_ImgTermSearch = icn.ToBitmap();
                }
                using (var icn = new Icon(Application.StartupPath + "\\Images\\ClientToServer.ico", 16, 16))
                {
                    SSCommon.g_ImgAssociation = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\PcDesktopError.ico", 16, 16))
                {
                    SSCommon.g_ImgTermChange = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\Engineering.ico", 16, 16))
                {
                    SSCommon.g_ImgRestore = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\NodeRefresh.ico", 16, 16))
                {
                    SSCommon.g_ImgSystemConfig = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\Query.ico", 16, 16))
                {
                    SSCommon.g_ImgFWVerUp = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\Information.ico", 16, 16))
                {
                    SSCommon.g_ImgVersion = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\GWSync.ico", 16, 16))
                {
                    SSCommon.g_ImgGWSync = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\QRCodeSend.ico", 16, 16))
                {
                    SSCommon.g_ImgQRCodeSend = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\QRCodeOutput.ico", 16, 16))
                {
                    SSCommon.g_ImgQRCodeOutput = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\AWSAccount.ico", 16, 16))
                {
                    SSCommon.g_ImgAWSAccount = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\AWSSettingUpload.ico", 16, 16))
                {
                    SSCommon.g_ImgASSettingUpload = icn.ToBitmap();
                }
                // LogDownload.ico is loaded a second time here, into g_ImgDownloadLog, giving a
                // separate bitmap from g_ImgLogDownLoad.
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\LogDownload.ico", 16, 16))
                {
                    SSCommon.g_ImgDownloadLog = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\AccessControlLogDownload.ico", 16, 16))
                {
                    SSCommon.g_ImgAccessControlLogDownload = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\NotificationManagement.ico", 16, 16))
                {
                    SSCommon.g_ImgNotificationManagement = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\SIMPINCodeChange.ico", 16, 16))
                {
                    SSCommon.g_ImgSIMPINCodeChange = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\Activate.ico", 16, 16))
                {
                    SSCommon.g_ImgActivate = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\ConPropList.ico", 16, 16))
                {
                    SSCommon.g_ImgConPropList = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\CreateConAccount.ico", 16, 16))
                {
                    SSCommon.g_ImgCreateConAccount = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\Exit.ico", 16, 16))
                {
                    SSCommon.g_ImgExit = icn.ToBitmap();
                }
                using (Icon icn = new Icon(Application.StartupPath + "\\Images\\MgrPropList.ico", 16, 16))
                {
                    SSCommon.g_ImgMgrPropList = icn.ToBitmap();
                }

                //全コントロールにコントロール名が格納されたコメントをもとに、テキストを格納する
                SSCommon.SetControlText(this.Controls, Name);

                // This is reached only if every image file above loaded without throwing.
                SSCommon.WriteLog("Debug::Login::" + MethodBase.GetCurrentMethod().Name + "::END   ");
            }
            catch (Exception ex)
            {
                //例外の表示
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                // A bare throw rethrows the same exception with its stack trace, after the error
                // has been shown.
                throw;
            }
        }

        /// <summary>
        /// 入力制限
        /// </summary>
        private void txtLettersAndNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Errors are only displayed here and not rethrown, so a failing check never stops the
            // key event from completing.
            try
            {
                // Only the single typed character is tested, not the whole text of the box.
                String inputCarator = e.KeyChar.ToString();
                String alphaNumericPAttern = @"^[0-9A-Za-z]+$";

                // Backspace is exempt so the user can still delete text. Any other control
                // character fails the pattern like any symbol does.
                if (e.KeyChar != '\b') //バックスペースは無視
                {
                    // Setting Handled drops the character. For example, 'a' or '7' passes, while
                    // '-' or a full-width character is rejected because the character classes
                    // cover ASCII only.
                    if (Regex.IsMatch(inputCarator, alphaNumericPAttern) == false)
                    {
                        //文字クリア
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                //例外の表示
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// フォントの初期化
        /// </summary>
        private void InitializeFontAndLabelText()
        {
            // Errors here are shown but not rethrown, so the constructor goes on with the
            // designer's text for any label that was not set.
            try
            {
                //フォントサイズ初期化
                this.FontInit();
                //ラベルテキスト初期化
                lblSystem.Text = LanguageData.Get("LOGIN_LBL_SYSTEM_TITLE");
                // Some labels are looked up by key through LanguageData.Get, and others come from
                // named LanguageData properties.
                lblOperationMode.Text = LanguageData.Get("LOGIN_LBL_OPERATION_MODE");
                rdoOperationMode_Constructor.Text = LanguageData.Get("LOGIN_LBL_OPERATION_MODE_CONSTRUCTOR");
                rdoOperationMode_Manager.Text = LanguageData.Get("LOGIN_LBL_OPERATION_MODE_MANAGER");
                // The title must be set before AutoLoginFormWidth runs, because that method
                // measures this text.
                lblTitle.Text = LanguageData.LoginLblDisplayTitle;
                lblId.Text = LanguageData.LoginLblId;
                lblPassword.Text = LanguageData.LoginLblPassword;
                btnExit.Text = LanguageData.DlgCommonBtnEnd;
                btnLogin.Text = LanguageData.DlgCommonBtnLogin;
            }
            catch (Exception ex)
            {
                //例外の表示
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// ログインボタンクリック
        /// </summary>
        private async void btnLogin_Click(object sender, EventArgs e)
        {
            // IsCanLogin shows its own warning and sets focus on failure, so this branch only logs
            // the attempt.
            if (!IsCanLogin())
            {
                // Only the typed ID is written to the log, never the password.
                AppCommon.Logger.Log(LogLevel.Warn, "LOGIN >: User [" + txtId.Text + "] failed to login.");
                return;
            }

            AppCommon.Logger.Info("LOGIN >: *******************************************************");
            AppCommon.Logger.Info("LOGIN >: * User [" + txtId.Text + "] has successfully logged in.");
            AppCommon.Logger.Info("LOGIN >: *******************************************************");

            // The login form is hidden, not closed, while the database work and the main window
            // run; it is closed in the finally block below.
            Visible = false;

            // チェック
            if (!Directory.Exists(SSCommon.g_LoadSystemDirectry))
            {
                // A saved directory that no longer exists is cleared, which makes the database
                // checks below skip.
                SSCommon.g_LoadSystemDirectry = string.Empty;
            }
            // チェック
            // フォルダにはアクセスできており、dbがない。もしくは、dbはあるがローカルDBのバージョンが新しすぎる場合
            if (!string.IsNullOrEmpty(SSCommon.g_LoadSystemDirectry) && !DbUpdater.IsSupportedDbVersion(DbUpdater.SettingDirPathToDbFilePath(SSCommon.g_LoadSystemDirectry)))
            {
                // When the directory's database is missing or its version is unsupported, the
                // directory is dropped and the user is warned. Login still goes on without it.
                SSCommon.g_LoadSystemDirectry = string.Empty;
                SSCommon.MessageWarning(LanguageData.Get("MSG_ERR_UNKNOWN_DB_VERSION"));
            }

            // The upgrade runs only if a directory is still selected and its database is not
            // already current.
            if (!string.IsNullOrEmpty(SSCommon.g_LoadSystemDirectry) && !DbUpdater.IsUpToDate())
            {
                try
                {
                    // 同期処理中の画面を表示する。
                    using (Form progressDialog = SSCommon.CreateShowDialog(LanguageData.Get("MSG_CONF_VERSION_UP"), MessageCommon.MsgExec))
                    {
                        // The dialog task is started without being awaited, so the progress dialog
                        // stays up while the update runs.
                        var dlgResultTask = progressDialog.ShowDialogAsync(this);
                        
                        // Task.Run moves the update off the UI thread, so the progress dialog
                        // keeps responding while the UI thread waits at this await.
                        await Task.Run(() =>
                        {
                            DbUpdater updater = new DbUpdater();
                            // ここでdb更新処理を行う。
                            updater.UpdateLatestAndReplace();
                        });

                        // The dialog is disposed explicitly before its task is awaited, and the
                        // using block disposes it once more on exit.
                        progressDialog.Dispose();
                        await dlgResultTask;
                    }
                }
                catch (Exception ex)
                {
                    // A failed upgrade is logged and shown, and the directory is cleared, but
                    // login still proceeds to the main window.
                    AppCommon.Logger.Error(ex);
                    SSCommon.MessageError(ex.Message);
                    // 指定したフォルダ取りやめ。
                    SSCommon.g_LoadSystemDirectry = string.Empty;
                }
            }

            // _Login catches its own exceptions; this outer catch covers anything that still
            // escapes.
            try
            {
                _Login();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                // Because _Login blocks in ShowDialog until the main window closes, this Close
                // runs only after that window has ended or failed.
                Close();
            }
        }

        /// <summary>
        /// ログインボタンクリック処理
        /// </summary>
        private void _Login()
        {
            // The chosen mode is saved to the settings file before the main window opens. LoginId
            // is assigned after that write, so the write does not include it.
            try
            {
                //ログインID,ログインモードを保持する
                ConfigFiles.MainDataList.SupportData.OperationMode = this.rdoOperationMode_Constructor.Checked ?
                    ConfigFiles.SupportSoftData.EOperationMode.Constructor :
                    ConfigFiles.SupportSoftData.EOperationMode.Manager ;
                SSCommon.WriteSupportSoftSettingFile();

                ConfigFiles.MainDataList.SupportData.LoginId = this.txtId.Text;
                // The main window is disposed by the using block as soon as its ShowDialog
                // returns.
                using (Parent parent = new Parent())
                {
                    //メイン画面サイズ設定
                    System.Int32 iMainDispWidth = ConfigFiles.MainDataList.SupportData.iMainDispWidth;
                    System.Int32 iMainDispHeight = ConfigFiles.MainDataList.SupportData.iMainDispHeight;
                    // The main window size is taken straight from the saved configuration.
                    parent.Size = new Size(iMainDispWidth, iMainDispHeight);

                    //表示位置設定
                    System.Int32 iX = 0;
                    System.Int32 iY = 0;
                    // ScreenCheck returns the saved position, or 0,0 when that point lies on no
                    // current monitor.
                    ScreenCheck(ref iX, ref iY);
                    parent.Location = new Point(iX, iY);
                    // Manual start position is needed for the Location set above to be used.
                    parent.StartPosition = FormStartPosition.Manual;
                    if (ConfigFiles.MainDataList.SupportData.bMainDispFull)
                    {
                        // When the saved state is full screen, the window opens maximized; the
                        // size and position above apply once it is restored.
                        parent.WindowState = FormWindowState.Maximized;
                    }
                    // ShowDialog blocks here until the user closes the main window.
                    parent.ShowDialog();
                }
            }
            catch (IOException ex)
            {
                // Any IOException is reported with the disk-capacity message, whatever caused it.
                AppCommon.Logger.Error(ex);
                //容量不足メッセージ表示
                SSCommon.MessageError(MessageCommon.MsgErrCapacity);

            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                //例外の表示
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// 終了ボタンクリック
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Closing the login form here ends the dialog without any account check.
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                //例外の表示
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// ログイン可能かのチェック
        /// </summary>
        /// <returns>ログイン可能か</returns>
        private bool IsCanLogin()
        {
            // Each failed check shows a warning, moves focus, and returns false. Exceptions are
            // shown and then rethrown to the caller.
            bool ret = false;

            try
            {
                String strId = txtId.Text;
                String strPass = txtPass.Text;
                // The password is hashed once, and only this hash is compared with the stored
                // values, never the plain text.
                String passHash = SHA256Util.GetHash(strPass);

                // The flag is reset on every attempt so an earlier ValbetoId login does not carry
                // over.
                ConfigFiles.MainDataList.SupportData.LoginValbetoIdPass = false;

                if (string.IsNullOrEmpty(strId))
                {
                    SSCommon.MessageWarning(MessageCommon.MsgWarLoginIDNotInput);
                    txtId.Focus();
                    return ret;

                }
                if (string.IsNullOrEmpty(strPass))
                {
                    SSCommon.MessageWarning(MessageCommon.MsgWarLoginPWNotInput);
                    txtPass.Focus();
                    return ret;
                }

                // 操作モード
                if (this.rdoOperationMode_Constructor.Checked)
                {
                    // Constructor mode searches the admin account list, and Manager mode searches
                    // the user account list. The ID match is an exact, case-sensitive string
                    // comparison, and with duplicate IDs the first entry wins.
                    _accountItem = ConfigFiles.MainDataList.SupportData.GetAdminAccountList.FirstOrDefault(x => x.ACCOUNT_ID.Equals(strId));
                }
                else
                {
                    _accountItem = ConfigFiles.MainDataList.SupportData.GetUserAccountList.FirstOrDefault(x => x.ACCOUNT_ID.Equals(strId));
                }
                if (_accountItem == null)
                {
                    // An ID that is not in the chosen list is accepted only if it equals
                    // ValbetoId and its password hash equals ValbetoPass. In either mode, an
                    // unknown ID and a wrong password get the same message.
                    if (!strId.Equals(ConfigFiles.MainDataList.SupportData.ValbetoId) || !passHash.Equals(ConfigFiles.MainDataList.SupportData.ValbetoPass))
                    {
                        SSCommon.MessageWarning(MessageCommon.MsgWarLoginIDorPW);
                        txtId.Focus();
                        return ret;
                    }
                    else
                    {
                        // This flag marks the ValbetoId path; the initial-password check below
                        // uses it to skip, and other code can read it.
                        ConfigFiles.MainDataList.SupportData.LoginValbetoIdPass = true;
                    }
                }
                else
                {
                    // ACCOUNT_PASS holds a hash, so the freshly computed hash is compared with it
                    // directly.
                    if (!passHash.Equals(_accountItem.ACCOUNT_PASS))
                    {
                        SSCommon.MessageWarning(MessageCommon.MsgWarLoginIDorPW);
                        txtId.Focus();
                        return ret;
                    }
                }

                // 初期パスワード入力チェック
                if (!ConfigFiles.MainDataList.SupportData.LoginValbetoIdPass && passHash.Equals(ConfigFiles.MainDataList.SupportData.PreinstallPass))
                {
                    // When the flag is false, the account lookup above succeeded, so _accountItem
                    // is non-null when handed to PassChange.
                    using (PassChange passChange = new PassChange(_accountItem))
                    {
                        // Only Cancel blocks the login. Any other dialog result falls through and
                        // the login succeeds.
                        switch (passChange.ShowDialog(this))
                        {
                            case System.Windows.Forms.DialogResult.Cancel:
                                return ret;
                        }
                    }
                }
                // This is reached only when every check passed and no forced password change was
                // cancelled.
                ret = true;
            }
            catch (Exception ex)
            {
                //例外の表示
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
            return ret;
        }

        /// <summary>
        /// 画面表示用モニター判定
        /// </summary>
        /// <param name="iX">表示座標(X)</param>
        /// <param name="iY">表示座標(Y)</param>
        private void ScreenCheck(ref int iX, ref int iY)
        {
            // The saved top-left point is kept only if it falls inside one monitor's bounds. Left
            // and top edges are inclusive and right and bottom edges exclusive.
            try
            {
                iX = ConfigFiles.MainDataList.SupportData.iMainDispX;
                iY = ConfigFiles.MainDataList.SupportData.iMainDispY;

                // The flag starts true and is cleared only when a containing monitor is found.
                bool bPositionState = true; // 位置が存在しているか判定用

                //モニター配列数分ループ
                foreach (var screen in Screen.AllScreens)
                {
                    //  設定情報のＸ座標左端以上で
                    if (ConfigFiles.MainDataList.SupportData.iMainDispX >= screen.Bounds.X)
                    {
                        //設定情報のＸ座標がモニター幅+モニター左端以下であるかを判定
                        if (screen.Bounds.X + screen.Bounds.Width > ConfigFiles.MainDataList.SupportData.iMainDispX)
                        {
                            //  設定情報のＹ座標モニター上端以上で
                            if (ConfigFiles.MainDataList.SupportData.iMainDispY >= screen.Bounds.Y)
                            {
                                //設定情報のＹ座標がモニター幅+モニター上端以下であるかを判定
                                if ((screen.Bounds.Y + screen.Bounds.Height) > ConfigFiles.MainDataList.SupportData.iMainDispY)
                                {
                                    // For example, saved (100, 50) against a monitor at (0, 0,
                                    // 1920, 1080) passes all four tests and is kept. Saved (-1500,
                                    // 0) with only that monitor matches none and is reset to 0,0.
                                    bPositionState = false;
                                    break;
                                }
                            }
                        }
                    }
                }

                // Only the top-left corner is tested, so a window whose corner is on screen may
                // still extend past the monitor.
                if (bPositionState)
                {
                    iX = 0;
                    iY = 0;
                }
            }
            catch (Exception)
            {
                // Errors are rethrown unchanged to _Login, which reports them.
                throw;
            }
        }

        /// <summary>
        /// タイトルの文言が全体表示できるように左余白を広げる
        /// </summary>
        private void AutoLoginFormWidth()
        {
            // The form's current outer width is the baseline to compare against.
            var htmlWidth = this.Size.Width;

            // ログイン部品と重なる場合は左余白を広げる
            var autoWidth = (int)this.lblTitle.CreateGraphics().MeasureString(this.lblTitle.Text, this.lblTitle.Font).Width + LOGIN_LABEL_MARGIN;
            // The form is only ever widened here, never narrowed. A 422-wide form becomes 482 wide
            // in the example, and its height is unchanged.
            if (htmlWidth < autoWidth)
            {
                this.Size = new Size(autoWidth, this.Size.Height);
            }
        }
    }
}
