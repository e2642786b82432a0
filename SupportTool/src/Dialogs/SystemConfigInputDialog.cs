/*
 * Imports a folder written by the system configuration output as a new system under the program
 * data SystemData folder, then makes it the loaded system. Clicking the input button asks for a
 * folder and checks that it holds the database and the setting file list, that its name is not
 * already taken, and that the database version is supported. It then copies the files, re-encrypts
 * the copied database's values, updates the schema if needed, and loads the system through the
 * same steps as system selection. The loaded system name and directory globals are switched before
 * loading; if any step throws, they are restored and the copied folder is deleted. ClosedMode
 * tells the caller how the dialog ended.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Forms;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Models;
using SupportTool.Sql;

namespace SupportTool.Dialogs
{
    /// <summary>
    /// システム構成ファイル入力ダイアログ。システム構成ファイル出力（<see cref="SystemConfigOutputDialog"/>）で出力したフォルダを
    /// システムとして取り込み、復号されていた値を暗号化し直して読み込みます。
    /// </summary>
    public class SystemConfigInputDialog : DialogDisplay
    {
        /// <summary>閉じたときのモード</summary>
        public enum CloseMode
        {
            /// <summary>取り込んで読み込んだ</summary>
            OK,
            /// <summary>戻るボタン</summary>
            Return,
            /// <summary>×ボタン・取り込み失敗</summary>
            Kill
        }

        /// <summary>
        /// Stays Kill when the window is closed any way other than a successful import or the
        /// return button, including after a failed import.
        /// </summary>
        public CloseMode ClosedMode { get; private set; } = CloseMode.Kill;

        private readonly Displays.Parent _mainForm;
        /// <summary>
        /// Kept as a field because btnInput_Click writes the success or failure explanation into
        /// it. It starts empty.
        /// </summary>
        private readonly Label lblExplain2 = new Label { Location = new Point(20, 150), Size = new Size(500, 40) };

        /// <param name="mainForm">読み込み先のメイン画面</param>
        /// <param name="blnWizard">ウィザード表示</param>
        public SystemConfigInputDialog(Displays.Parent mainForm, bool blnWizard)
        {
            _mainForm = mainForm;
            Name = nameof(SystemConfigInputDialog);
            ClientSize = new Size(540, 240);
            Font = new Font(SSCommon.g_DefaultFont, 9f);
            // The title is the main caption followed by the dialog title in brackets, with the
            // wizard label placed before the dialog title when blnWizard is set.
            Text = SSConstLanguage.LanguageData.CmnMainCaption + " - [" + (blnWizard ? SSConstLanguage.LanguageData.DlgTitleWizard + " " : string.Empty) + SSConstLanguage.LanguageData.SystemConfigInputLblDisplayTitle + "]";
            var btnInput = new Button { Text = SSConstLanguage.LanguageData.SystemConfigInputBtnInput, Location = new Point(20, 105), Size = new Size(200, 30) };
            var btnReturn = new Button { Text = SSConstLanguage.LanguageData.DlgCommonBtnReturn, Location = new Point(420, 195), Size = new Size(100, 30) };
            Controls.Add(new Label { Text = SSConstLanguage.LanguageData.SystemConfigInputLblDisplayTitle, Font = new Font(SSCommon.g_DefaultFont, 14.25f, FontStyle.Bold), Location = new Point(20, 15), AutoSize = true });
            Controls.Add(new Label { Text = SSConstLanguage.LanguageData.SystemConfigInputExplain1, Location = new Point(20, 55), Size = new Size(500, 40) });
            Controls.AddRange(new Control[] { btnInput, lblExplain2, btnReturn });
            btnInput.Click += btnInput_Click;
            btnReturn.Click += (sender, e) =>
            {
                ClosedMode = CloseMode.Return;
                Close();
            };
        }

        private void btnInput_Click(object sender, EventArgs e)
        {
            string srcDir;
            using (var fDialog = new FolderBrowserDialog { Description = SSConstLanguage.LanguageData.SystemConfigInputSelectMsg })
            {
                // Cancelling the folder picker leaves the dialog open and unchanged.
                if (fDialog.ShowDialog(this) != DialogResult.OK) return;
                srcDir = fDialog.SelectedPath;
            }

            // 出力フォルダ名がシステム名。NewIXSystem<システム名>.db と CommonData\SettingFileList.txt を持つこと
            var systemName = Path.GetFileName(srcDir);
            var srcDbPath = Path.Combine(srcDir, SQLCommon.FileName(systemName));
            if (!File.Exists(srcDbPath) || !SSCommon.IsSettingFileList(srcDir))
            {
                lblExplain2.Text = SSConstLanguage.LanguageData.SystemConfigInputExplain2ng;
                SSCommon.MessageWarning(MessageCommon.MsgErrSelectNotExists);
                return;
            }
            // A non-null message means the name is rejected, so the import stops before anything
            // is copied.
            var errMsg = ErrChkCommon.DupCheckThingName(systemName);
            if (errMsg != null)
            {
                SSCommon.MessageWarning(errMsg);
                return;
            }
            if (!DbUpdater.IsSupportedDbVersion(srcDbPath))
            {
                SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get("MSG_ERR_UNKNOWN_DB_VERSION"));
                return;
            }

            var dstDir = SSCommon.g_ProgramDataPath + "\\SystemData\\" + systemName;
            // The current system name and directory are saved so the catch block can put them
            // back.
            var backupSystemName = MainDataList.SystemData.SystemName;
            var backupLoadSystemDirectry = SSCommon.g_LoadSystemDirectry;
            SQLiteConnection sqlConn = null;
            try
            {
                // CommonData is copied first. The Setting folder is created even when the source
                // has none, and the database file is copied last. File.Copy without the overwrite
                // flag throws if the target file already exists, which sends control to the catch.
                SSCommon.CopyFolder(Path.Combine(srcDir, "CommonData"), dstDir + "\\CommonData");
                SSCommon.NormalCreateFolder(dstDir + "\\Setting");
                if (Directory.Exists(Path.Combine(srcDir, "Setting"))) SSCommon.CopyFolder(Path.Combine(srcDir, "Setting"), dstDir + "\\Setting");
                File.Copy(srcDbPath, SQLCommon.CreateFilePath(systemName));

                // Both globals are switched here and restored in the catch if any later step
                // throws.
                MainDataList.SystemData.SystemName = systemName;
                SSCommon.g_LoadSystemDirectry = dstDir;
                // Re-encryption works on the copied database, so the source folder is left as it
                // was.
                _ProtectDPAPI(SQLCommon.CreateFilePath(systemName));
                if (!DbUpdater.IsUpToDate())
                {
                    new DbUpdater().UpdateLatestAndReplace();
                }

                // システム選択と同じ手順で読み込む
                if (!SSCommon.IsLoadFileSystemData()
                    || SSCommon.WriteSystemSettingXML(dstDir) != DialogResult.OK
                    || !SSCommon.IsLoadTerminalFileList(dstDir + "\\CommonData\\SettingFileList.txt")
                    || !SSCommon.IsLoadLocationListFile(dstDir + "\\CommonData\\LocationList.txt"))
                {
                    // If any of the four loading steps fails, this throws so the catch rolls
                    // everything back.
                    throw new IOException(MessageCommon.MsgErrSelectSystem);
                }
                MainDataList.SystemData.SystemName = systemName;
                SSCommon.InitializeDispParam();
                if (SQLConst.g_SqlConn != null)
                {
                    // CloseDataBese takes its argument by ref, so it is handed a local copy of the
                    // global connection.
                    var oldConn = SQLConst.g_SqlConn;
                    SQLCommon.CloseDataBese(ref oldConn);
                }
                // The finally block closes this connection on both the success and the failure
                // path.
                sqlConn = SQLCommon.OpenDataBese(true);
                // Uses the first M_THING row's cipher text. First throws on an empty table, which
                // ends in the catch.
                DecryptDPAPIUtil.DecryptAtSystemLoading(NorveviaDbEntityLight.SelectFetchToNewInstances<M_THING>(sqlConn).First().SYSTEM_PASSWORD_CIPHER_TEXT);
                SystemDataList.Reload(sqlConn, SystemDataList.EReloadData.All);
                _mainForm.InitializeListAndSwitchDefaultForm(sqlConn, dstDir, false, this);
                MainDataList.SupportData.LastSessionPath = dstDir;

                lblExplain2.Text = SSConstLanguage.LanguageData.SystemConfigInputExplain2;
                ClosedMode = CloseMode.OK;
                Close();
            }
            catch (Exception ex)
            {
                // The rollback logs the error, closes the connection, restores both globals,
                // deletes the copied folder and shows the message. The dialog stays open showing
                // the failure explanation.
                AppCommon.Logger.Error(ex);
                SQLCommon.CloseDataBese(ref sqlConn);
                MainDataList.SystemData.SystemName = backupSystemName;
                SSCommon.g_LoadSystemDirectry = backupLoadSystemDirectry;
                SSCommon.DBDeleteDirectory(dstDir);
                lblExplain2.Text = SSConstLanguage.LanguageData.SystemConfigInputExplain2ng;
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref sqlConn);
            }
        }

        /// <summary>
        /// 出力時に復号された値を、そのDBのバージョンまでの暗号化処理で暗号化し直します。
        /// </summary>
        private static void _ProtectDPAPI(string dbFilePath)
        {
            using (var sqlConn = SQLCommon.Open(dbFilePath, true))
            {
                // The first version row gives the series and version codes, which are combined
                // into one full version string.
                var version = NorveviaDbEntityLight.SelectFetchToNewInstances<M_VERSION>(sqlConn).First();
                var fullVersion = DbVersionsUtil.FullVersionGet(version.SERIES_CD, version.VERSION_CD);
                SQLCommon.Transaction(sqlConn, (_, trans) =>
                {
                    // Applies every encryption patch whose version compares ordinally at or below
                    // the database's own version, comparing the strings character by character.
                    foreach (var patchVersion in new DbUpdater().encryptionDbVersionList.Where(x => string.CompareOrdinal(x, fullVersion) <= 0))
                    {
                        DbUpdater.UpdateToProtectDPAPI(sqlConn, patchVersion);
                    }
                    // Commits only after all patches succeed. If one throws, the commit is never
                    // reached.
                    trans.Commit();
                });
            }
        }

        /// <summary>
        /// 読込中のシステムの登録済みネットワークカメラ一覧（平文）を暗号化して書き直します。
        /// </summary>
        public static void EncryptNetworkCameraList()
        {
            var cameraList = new Dictionary<int, List<string>>();
            // Reads the camera list with the flag false and writes it back with true, both in the
            // loaded system's directory.
            SSCommon.IsReadRegistedCamera(ref cameraList, false, SSCommon.g_LoadSystemDirectry);
            SSCommon.WriteRegistedCamera(cameraList, true, SSCommon.g_LoadSystemDirectry);
        }
    }
}
