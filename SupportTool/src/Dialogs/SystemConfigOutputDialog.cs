/*
 * Exports the current system's configuration to a folder the user picks, then rewrites the
 * exported database so that stored encrypted values are held as plain text. The file-output button
 * checks the destination, opens a database connection and runs two worker threads one after the
 * other, each behind a modal progress dialog held in SSCommon.g_MsgForm. The first worker writes
 * and copies each terminal's setting data. The second copies common data, camera data and the
 * system database, then replaces encrypted entries in that copy within a single transaction. The
 * shared flag SSCommon.g_isProcessCancel carries a worker's failure back to the UI thread. In
 * wizard mode, closing the dialog sets ClosedMode to OK for the calling wizard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using QuaviLin.SettingData;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Forms;
using SupportTool.Ixg.Models;
using SupportTool.Sql;
using SSCommon = SupportTool.Commons.SSCommon;
using SSConstLanguage = SupportTool.Commons.SSConstLanguage;

namespace SupportTool.Dialogs
{
    /// <summary>
    /// システム構成出力クラス
    /// </summary>
    public class SystemConfigOutputDialog : DialogDisplay
    {
        /// <summary>スレッド</summary>
        private Thread m_Thread;

        /// <summary>ウィザード実行</summary>
        private bool m_Wizard;

        /// <summary>
        /// クローズステータス
        /// </summary>
        /// <value>クローズステータス</value>
        public CloseMode ClosedMode => m_CloseMode;

        /// <summary>
        /// 閉略時のモードを取得・設定する変数
        /// </summary>
        private CloseMode m_CloseMode = CloseMode.Kill;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="blnWizard">ウィザード表示(True：ウィザード  False：グループ区分なし)</param>
        /// <param name="bolNew">新規登録時ウィザード(True：新規作成  False：制作)</param>
        public SystemConfigOutputDialog(bool blnWizard, bool bolNew)
        {
            // Any exception here is reported and then rethrown, so the caller never receives a
            // half-built dialog.
            try
            {
                SSCommon.WriteLog("Debug::" + nameof(SystemConfigOutputDialog) + "::" + MethodBase.GetCurrentMethod().Name + "::START:");

                //引数をメンバ変数にセットする
                m_Wizard = blnWizard;

                // Must run before InitializeFontAndLabelText, because that method sets properties
                // on the labels and buttons created here.
                InitializeComponent();
                InitializeFontAndLabelText();
                // The window title depends on two flags: a new-registration wizard, an editing
                // wizard, or a standalone dialog.
                if (m_Wizard)
                {
                    if (bolNew)
                    {
                        //WEB設定新規登録
                        Text = SSConstLanguage.LanguageData.CmnMainCaption + " - [" + SSConstLanguage.LanguageData.DlgTitleWizardStep4 + "]";
                    }
                    else
                    {
                        //WEB設定制作
                        Text = SSConstLanguage.LanguageData.CmnMainCaption + " - [" + SSConstLanguage.LanguageData.DlgTitleWizard + " " + SSConstLanguage.LanguageData.SystemConfigOutputLblDisplayTitle + "]";
                    }
                }
                else
                {
                    Text = SSConstLanguage.LanguageData.CmnMainCaption + " - [" + SSConstLanguage.LanguageData.SystemConfigOutputLblDisplayTitle + "]";
                }

                // Both click handlers are attached for every mode; only the closing handler
                // depends on wizard mode.
                btnFinish.Click += btnFinish_Click;
                btnFileOutput.Click += btnFileOutput_Click;
                // Outside wizard mode no FormClosing handler is attached, so ClosedMode keeps its
                // initial Kill value.
                if (m_Wizard)
                {
                    //ウィザード駆動時は関数を追加
                    FormClosing += SystemConfigOutputDialog_FormClosing;
                }

                // Runs after the label texts are set, so any text it assigns to these controls is
                // what is finally shown.
                SSCommon.SetControlText(Controls, Name);

                SSCommon.WriteLog("Debug::" + nameof(SystemConfigOutputDialog) + "::" + MethodBase.GetCurrentMethod().Name + "::END  :");
            }
            catch (Exception e)
            {
                //例外のスロー
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, e);

                // Rethrowing after the error message lets the caller see that construction failed.
                throw;
            }
        }

        /// <summary>
        /// ラベルテキスト初期化処理
        /// </summary>
        private void InitializeFontAndLabelText()
        {
            // Replaces the designer fonts with SSCommon.g_DefaultFont at the same sizes. Errors
            // are only reported and not rethrown, so the constructor continues with whatever was
            // already applied.
            try
            {
                //フレームラベルの設定
                // --------------------------------------
                lblTitle.Font = new Font(SSCommon.g_DefaultFont, 14.25f, FontStyle.Bold);
                lblExplain1.Font = new Font(SSCommon.g_DefaultFont, 11.25f);
                lblExplain2.Font = new Font(SSCommon.g_DefaultFont, 11.25f);
                lblExplain3.Font = new Font(SSCommon.g_DefaultFont, 11.25f);
                //ボタンラベル設定
                this.btnFileOutput.Font = new Font(SSCommon.g_DefaultFont, 9f);
                this.btnFinish.Font = new Font(SSCommon.g_DefaultFont, 9f);

                //ラベルテキストの設定
                // --------------------------------------
                lblTitle.Text = SSConstLanguage.LanguageData.SystemConfigOutputLblDisplayTitle;
                // Reads m_Wizard, so the constructor must set that field before calling this
                // method.
                if (m_Wizard)
                {
                    // The wizard explanation text replaces the standalone text on the first
                    // explanation label.
                    lblExplain1.Text = SSConstLanguage.LanguageData.SytemConfigOutputExplain1Wizard;
                }
                else
                {
                    lblExplain1.Text = SSConstLanguage.LanguageData.SytemConfigOutputExplain1;
                }
                // The second and third labels start empty; btnFileOutput_Click fills them only
                // after both export phases finish without the cancel flag.
                lblExplain2.Text = string.Empty;
                lblExplain3.Text = string.Empty;
                //ボタンラベル設定
                this.btnFileOutput.Text = SSConstLanguage.LanguageData.SytemConfigOutputBtnOutput;
                // The finish button text comes from the shared dialog strings, not from the text
                // of this dialog.
                this.btnFinish.Text = SSConstLanguage.LanguageData.DlgCommonBtnFinish;
            }
            catch (Exception e)
            {
                //例外のスロー
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, e);
            }
        }

        /// <summary>
        /// ファイル出力ボタンのクリックイベント
        /// </summary>
        /// <param name="sender">元イベント引数</param>
        /// <param name="e">イベント引数</param>
        private void btnFileOutput_Click(object sender, EventArgs e)
        {
            // The connection is declared outside the try block so that the finally block can close
            // it on every exit, including cancellation and the early returns that happen before it
            // is opened.
            System.Data.SQLite.SQLiteConnection conn = null;
            try
            {
                // Flow: choose folder, validate it, create the output folder, then run the
                // terminal phase and the database phase in order, each on its own thread behind a
                // modal progress form.
                SSCommon.WriteLog("Debug::" + nameof(SystemConfigOutputDialog) + "::" + MethodBase.GetCurrentMethod().Name + "::START");

                //フォルダブラウザダイアログ作成
                var fDialog = new FolderBrowserDialog
                {
                    // フォルダ選択ダイアログの説明
                    Description = SSConstLanguage.LanguageData.SystemConfigOutputSelectMsg,
                    // 開かれたときのフォルダ指定
                    SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory)
                };

                // Cancelling the folder dialog ends the handler; the finally block still resets
                // the cancel flag.
                if (fDialog.ShowDialog(this) == DialogResult.Cancel)
                {
                    //キャンセル押下時は何もせず終わる。
                    return;
                }

                //ユーザー選択フォルダ
                var strPath = fDialog.SelectedPath;
                // Rejects a destination that is exactly the SystemData folder under
                // g_ProgramDataPath, which is where the source database is read from.
                if (Equals(strPath, SSCommon.g_ProgramDataPath + @"\" + "SystemData"))
                {
                    //別システム保存先と同じ場合
                    SSCommon.MessageWarning(MessageCommon.MsgErrUpdate);
                    // Returns before any folder is created or any connection is opened.
                    return;
                }

                // Output goes into a subfolder named after the system; for example, a chosen
                // folder Backup and a SystemName of Site1 give Backup\Site1.
                strPath = strPath + @"\" + MainDataList.SystemData.SystemName;
                //Newixの設定ファイルの取得
                var fcSource = new FileInfo(SSCommon.g_ProgramDataPath + @"\" + "SystemData" + @"\" + "NewIXSystem" + MainDataList.SystemData.SystemName + ".db");

                //4Gまで大丈夫か確認
                if (fcSource.Length >= 4294967296 && SSCommon.SystemFileChecking(strPath) == false)
                {
                    //判定の結果、4G以上でNTFSじゃないのでエラー処理し関数から抜ける
                    SSCommon.MessageWarning(MessageCommon.MsgErrFileSystemCheckOutput);
                    // 4294967296 is 2^32 bytes. Only a source database of that size or larger
                    // triggers SystemFileChecking; smaller files skip the check. If the database
                    // file is missing, FileInfo.Length throws FileNotFoundException, which the
                    // outer catch reports.
                    return;
                }

                //システム構成ファイルのバックアップフォルダ作成
                SSCommon.NormalCreateFolder(strPath);

                //プログレスバー
                // --------------------------------------
                conn = SQLCommon.OpenDataBese(true);

                // The same texts are used for both progress forms; only the second line changes
                // between the two phases.
                var strMsg = MessageCommon.MsgExec;
                var strMsg2 = MessageCommon.MsgSaving;
                // g_MsgForm is global, so the worker's end signal reaches whichever progress form
                // is current.
                SSCommon.g_MsgForm = SSCommon.CreateCountDialog(strMsg, strMsg2, string.Empty);
                // The worker casts this array by position: element 0 is the connection and element
                // 1 is the output path, so the order must match CopyTermData.
                var args = new object[] { conn, strPath };
                // m_Thread is assigned before Start, so the worker's finally block passes the
                // thread that is actually running.
                m_Thread = new Thread(CopyTermData);
                // The connection opened on the UI thread is used by the worker while ShowDialog
                // below blocks this handler.
                m_Thread.Start(args);
                //処理中画面表示
                SSCommon.g_MsgForm.ShowDialog(this);
                // The worker's catch blocks set this flag; returning here skips the database phase
                // and leaves the completion labels empty.
                if (SSCommon.g_isProcessCancel == true)
                {
                    //処理に問題あれば中断
                    return;
                }

                // Same progress form setup as the first phase, with a copy message as the second
                // line.
                strMsg2 = MessageCommon.MsgComCopy;
                SSCommon.g_MsgForm = SSCommon.CreateCountDialog(strMsg, strMsg2, string.Empty);
                // The database phase takes only the path; it opens its own connection on the
                // copied database file.
                args = new object[] { strPath };
                m_Thread = new Thread(CopyDBData);
                // Starts only after the first progress form has closed, so the two workers never
                // run at the same time.
                m_Thread.Start(args);
                //処理中画面表示
                SSCommon.g_MsgForm.ShowDialog(this);
                // Set by CopyDBData's catch blocks; a failure here also leaves the completion
                // labels empty.
                if (SSCommon.g_isProcessCancel == true)
                {
                    //処理に問題あれば中断
                    return;
                }

                //コントロールにテキストを設定する(出力が完了しました。)
                // --------------------------------------
                lblExplain2.Text = SSConstLanguage.LanguageData.SytemConfigOutputExplain2;
                // The closing text differs between wizard mode and standalone mode, like the first
                // explanation label.
                if (m_Wizard)
                {
                    lblExplain3.Text = SSConstLanguage.LanguageData.SytemConfigOutputExplain3Wizard;
                }
                else
                {
                    lblExplain3.Text = SSConstLanguage.LanguageData.SytemConfigOutputExplain3;
                }

                // Reached only when both phases finish without setting the cancel flag.
                SSCommon.WriteLog("Debug::" + nameof(SystemConfigOutputDialog) + "::" + MethodBase.GetCurrentMethod().Name + "::END  :");
            }
            catch (Exception ex)
            {
                // Errors on the UI thread are shown but not rethrown; the finally block still
                // runs.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                //DB接続を閉じ、中断フラグを戻す
                // --------------------------------------
                SQLCommon.CloseDataBese(ref conn);

                // The flag may have been set by either worker; resetting it here lets the next
                // click start fresh.
                SSCommon.g_isProcessCancel = false;
            }

            return;
        }

        /// <summary>
        /// 完了ボタンのクリックイベント
        /// </summary>
        /// <param name="sender">元イベント引数</param>
        /// <param name="e">イベント引数</param>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            try
            {
                // Close raises FormClosing, which in wizard mode sets ClosedMode to OK.
                Close();
            }
            catch (Exception ex)
            {
                // Failures are only reported, so the click never propagates an exception.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// フォームがクローズされる直前に呼び出される
        /// </summary>
        /// <param name="sender">イベント送信オブジェクト</param>
        /// <param name="e">FormClosingイベント引数クラス</param>
        private void SystemConfigOutputDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The handler does not inspect e.CloseReason, so any way of closing the wizard dialog,
            // including the title bar button, sets OK.
            try
            {
                //ウィザード完了が押下されたのでこのままウィザードクラスのほうに
                //戻り画面を閉じる
                m_CloseMode = CloseMode.OK;
            }
            catch (Exception ex)
            {
                // Errors are reported and closing is not cancelled.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 端末の設定データを出力先にコピーする
        /// </summary>
        /// <param name="args">パラメータ</param>
        private void CopyTermData(object args)
        {
            // Runs on a worker thread. It reaches UI controls only through BeginInvoke and Invoke,
            // and reports failure only by setting g_isProcessCancel.
            try
            {
                // The START and END log lines bracket a successful run; a failure logs the
                // exception in a catch block instead.
                SSCommon.WriteLog("Debug::" + nameof(SystemConfigOutputDialog) + "::" + MethodBase.GetCurrentMethod().Name + "::START");

                // A different array shape from the caller throws InvalidCastException, which the
                // general catch below reports.
                var arg = (object[])args;
                var conn = (System.Data.SQLite.SQLiteConnection)arg[0];
                var strPath = (string)arg[1];
                // Taking the keys as an array lets index i drive both the lookup and the 1-based
                // progress counter.
                var strTerm = MainDataList.TerminalBaseList.Keys.ToArray();
                var strMessage = string.Empty;
                var strMessage2 = string.Empty;
                // This holds formatted text rather than a number; it becomes the right side of the
                // progress counter.
                var intCntMax = SSCommon.ZeroFillFormat(MainDataList.TerminalBaseList.Count, 4);

                //コピー先ファイルパス格納
                Ixg.Models.WriteLogCommon.OutputFilePathToLog(strPath);

                // The Setting folder is created once; each terminal's folder and bin file are
                // placed inside it.
                SSCommon.NormalCreateFolder(strPath + @"\Setting");

                for (var i = 0; i < strTerm.Length; i++)
                {
                    // For the third of 12 terminals, i is 2, giving ZeroFillFormat(3, 4) + "/" +
                    // ZeroFillFormat(12, 4).
                    strMessage = SSCommon.ZeroFillFormat(i + 1, 4) + @"/" + intCntMax;
                    // The counter text replaces the [ReplaceString] placeholder in the progress
                    // message.
                    strMessage2 = MessageCommon.MsgComDataWrite.Replace("[ReplaceString]", strMessage);

                    // BeginInvoke does not wait, so the worker continues without waiting for the
                    // progress text to repaint.
                    BeginInvoke(new SSCommon.CountDialogDelegate(SSCommon.FormChg), strMessage2);
                    var tbd = MainDataList.TerminalBaseList[strTerm[i]];
                    // The device type value is used as a key into DeviceTypes; a missing key
                    // throws, and the general catch stops the export.
                    var intType = SSCommon.TBDataListRead(tbd, "BI_DEVICE_TYPE");
                    var strType = MainDataList.DeviceTypes[intType].KeyName;
                    // Uses the connection opened by the UI thread, which stays open until the
                    // handler's finally block runs.
                    SSCommon.WriteSettingFile(conn, strTerm[i], true);
                    // LoadDirectory is treated as a file path below; only its file name is kept at
                    // the destination.
                    var strBin = SSCommon.TBDataListRead(tbd, "LoadDirectory");
                    // Only these two device types get a schedule transfer write, built from a
                    // fresh TerminalDataList that holds just the TS_CALL_REPORT_TRANSFER data.
                    if (strType == "IX-MV7"
                        || strType == "IX-SOFT")
                    {
                        var td = new TerminalDataList();
                        // Initialises the new list before the minimal read fills it.
                        SSCommon.SettingDataInit(ref td);
                        SSCommon.IsDBDataMinimumRead(conn, strTerm[i], ref td, "TS_CALL_REPORT_TRANSFER", false);
                        // Writes the schedule data for this terminal using the list filled by the
                        // previous read.
                        SSCommon.WriteScheduleDataTransfer(strTerm[i], td);
                    }
                    // Copies this terminal's folder under g_LoadSystemDirectry\Setting to the same
                    // name under the output Setting folder.
                    SSCommon.CopyFolder(SSCommon.g_LoadSystemDirectry + @"\Setting\" + strTerm[i],
                        strPath + @"\Setting\" + strTerm[i]);
                    // When bConfigFileOutput is set, the bin file is copied and the original
                    // stays. Otherwise it is moved, which removes the original, and this happens
                    // only if the file exists.
                    if (MainDataList.SupportData.bConfigFileOutput)
                    {
                        //システム構成ファイル出力を行うフラグがあったら
                        MethodCommon.OverwriteCopyFile(strBin, strPath + @"\Setting\" + Path.GetFileName(strBin));
                    }
                    else if (File.Exists(strBin))
                    {
                        // After a move the source path no longer holds the file.
                        MethodCommon.OverwriteMoveFile(strBin, strPath + @"\Setting\" + Path.GetFileName(strBin));
                    }
                }

                // Reached only if every terminal was processed.
                SSCommon.WriteLog("Debug::" + nameof(SystemConfigOutputDialog) + "::" + MethodBase.GetCurrentMethod().Name + "::END  ");
            }
            catch (IOException io)
            {
                // The full IOException is written to the log; the user sees only the capacity
                // message.
                SSCommon.WriteLog("IOException::" + nameof(SystemConfigOutputDialog) + "::" + MethodBase.GetCurrentMethod().Name + "::" +
                                  io);
                // Any IOException in this phase is shown as a capacity error, whatever its cause.
                SSCommon.MessageError(MessageCommon.MsgErrCapacity);
                // Setting the flag makes btnFileOutput_Click skip the database phase.
                SSCommon.g_isProcessCancel = true;
            }
            catch (Exception e)
            {
                // A CryptographicException is logged through AppCommon.Logger and only its message
                // is shown. Other exceptions get the detailed error dialog and the update-failure
                // message.
                if (e is CryptographicException)
                {
                    // Cryptographic系メソッドで値が取れない(データ未入力、入力値不正)する場合はスタックトレース不要でOKのため対処
                    AppCommon.Logger.Error(e, e.Message);
                    SSCommon.MessageError(e.Message);
                }
                else
                {
                    SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, e);
                    SSCommon.MessageError(MessageCommon.MsgErrUpdate);
                }
                // Every failure path sets the flag.
                SSCommon.g_isProcessCancel = true;
            }
            finally
            {
                // Runs on success and on failure, so the modal progress form always receives the
                // end call. Invoke is synchronous, so the worker waits until the UI thread has
                // handled it.
                Invoke(new SSCommon.ThreadDialogEndDelegate(SSCommon.ThreadDialogEnd), m_Thread);
            }
        }

        /// <summary>
        /// DBデータのコピー処理
        /// </summary>
        /// <param name="args">args</param>
        private void CopyDBData(object args)
        {
            // Order: copy CommonData, copy the temp folder, read and rewrite camera data, copy the
            // database, then replace encrypted entries in the copy. The source database is never
            // opened here.
            try
            {
                // Runs on a worker thread started by btnFileOutput_Click after the terminal phase
                // finishes.
                SSCommon.WriteLog("Debug::" + nameof(SystemConfigOutputDialog) + "::" + MethodBase.GetCurrentMethod().Name + "::START");

                // The array holds only the output path at index 0.
                var argsObj = (object[])args;
                var strPath = (string)argsObj[0];

                // CommonDataフォルダをコピー
                SSCommon.CopyFolder(SSCommon.g_LoadSystemDirectry + @"\CommonData", strPath + @"\CommonData");

                //表示専用のthingtempのフォルダ作成
                SSCommon.CopyFolder(SupportToolPath.ThingTempDirectoryPath,
                    strPath + @"\temp");

                // Filled by reference from IsReadRegistedCamera and then passed to
                // WriteRegistedCamera; both calls receive the output path.
                var lstCameraData = new Dictionary<int, List<string>>();
                //カメラ登録済み(本体側)のデータ取得する
                SSCommon.IsReadRegistedCamera(ref lstCameraData, true, strPath);
                //カメラ登録済みをファイルへ書き込む
                SSCommon.WriteRegistedCamera(lstCameraData, false, strPath);

                //コピー元とコピー先のパス
                var strNIXPath = SSCommon.g_ProgramDataPath + @"\" + "SystemData" + @"\" + "NewIXSystem" + MainDataList.SystemData.SystemName + ".db";
                // The copy keeps the source file name but is placed directly in the output folder,
                // not under SystemData.
                var strSettingFile = strPath + @"\NewIXSystem"
                                     + MainDataList.SystemData.SystemName + ".db";
                ////////////////////////////////////
                // ファイルのコピー
                ////////////////////////////////////
                MethodCommon.OverwriteCopyFile(strNIXPath, strSettingFile);

                //コピーしたDBを開いて、暗号化された項目を復号化して保存する
                UpdateToUnprotectDPAPI(strSettingFile);

                // Logged only after the decryption transaction has returned.
                SSCommon.WriteLog("Debug::" + nameof(SystemConfigOutputDialog) + "::" + MethodBase.GetCurrentMethod().Name + "::END  ");
            }
            catch (IOException io)
            {
                // The full IOException goes to the log, as in CopyTermData.
                SSCommon.WriteLog("IOException::" + nameof(SystemConfigOutputDialog) + "::" + MethodBase.GetCurrentMethod().Name + "::" +
                                  io);
                // Unlike CopyTermData, an IOException here is shown as the update-failure message
                // rather than the capacity message.
                SSCommon.MessageError(MessageCommon.MsgErrUpdate);
                // The flag stops btnFileOutput_Click before it writes the completion labels.
                SSCommon.g_isProcessCancel = true;
            }
            catch (Exception e)
            {
                // Covers exceptions thrown from UpdateToUnprotectDPAPI, such as a failed parse or
                // a missing row.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, e);
                SSCommon.MessageError(MessageCommon.MsgErrUpdate);
                SSCommon.g_isProcessCancel = true;
            }
            finally
            {
                // Signals the end to the second progress form on every path, in the same way as
                // CopyTermData.
                Invoke(new SSCommon.ThreadDialogEndDelegate(SSCommon.ThreadDialogEnd), m_Thread);
            }
        }

        /// <summary>
        ///     エンクリプト処理を行った設定データを、エンクリプト前の元の状態に戻します
        /// </summary>
        /// <param name="newDBPath">NewIXDBのパス</param>
        private void UpdateToUnprotectDPAPI(string newDBPath)
        {
            // Opens the copied database, not the source. The using block disposes the connection
            // after the transaction returns or throws.
            using (var sqlConn = SQLCommon.Open(newDBPath, true))
            {
                // Both table groups are updated inside one transaction. The lambda ignores its
                // connection argument and uses the outer sqlConn.
                SQLCommon.Transaction(sqlConn, (_, trans) =>
                {
                    //NewIXDBの更新
                    UpdateToUnprotectDPAPI_NewixDb(sqlConn);
                    //IxgDBの更新
                    UpdateToUnprotectDPAPI_IxgDb(sqlConn);

                    // Commit is called only after both update passes finish; an exception in
                    // either skips the commit and propagates to CopyDBData.
                    trans.Commit();
                });
            }
        }

        /// <summary>
        /// 設定データ(NewixDB)の復号化処理
        /// </summary>
        /// <param name="sqlConn">SqlConnection</param>
        private void UpdateToUnprotectDPAPI_NewixDb(System.Data.SQLite.SQLiteConnection sqlConn)
        {
            //NewIXDBの更新対象キー
            var newixDbEncryptionTargetKeyList =
                EncryptionTargetKeyCommon.EncryptionTargetKeyList.Select(x => x.PlainTextKey).Concat(EncryptionTargetKeyCommon.EncryptionTargetKeyList.Select(x => x.CipherTextKey)).ToArray();

            //1レード分のDBからデータ取得し、対象項目を復号化して保存する
            foreach (var termNo in TermNoList.SelectFetchAll(sqlConn))
            {
                //指定の装置のテーブルから、対象キーのデータを全件取得する
                var newixDbItems = NewixTermTable.SelectFetchByKeyName(sqlConn, termNo.TABLENAME, newixDbEncryptionTargetKeyList);

                //DB更新を行うキーリスト
                var dbKeys = new List<string>();
                //DB更新を行うデータリスト
                var dbInsertItems = new List<NewixTermTable>();

                //取得したデータ分、データを処理する
                foreach (var newixDbItem in newixDbItems)
                {
                    // For each terminal table, rows are fetched for every plain-text and
                    // cipher-text target key. Each fetched key name goes into dbKeys, and
                    // replacement rows built by this switch go into dbInsertItems. One BulkUpdate
                    // per table then applies both lists.
                    switch (newixDbItem.KEYNAME)
                    {
                        //暗号化キーそのままの調整項目は単純に値を復号して取りまわす
                        //ｼｽﾃﾑ/管理者ﾊﾟｽﾜｰﾄﾞ設定
                        case "BI_ADMIN_PASS_ENC":
                        //ｼｽﾃﾑ/ﾕｰｻﾞｰﾊﾟｽﾜｰﾄﾞ設定
                        case "BI_USER_PASS_ENC":
                        //システム/ONVIFユーザーパスワード設定
                        case "BI_ONVIF_PASS_ENC":
                        //システム/RTSP認証パスワード設定
                        case "BI_RTSP_PASS_ENC":
                        //システム/拡張設定/アドレス帳データ転送先POP認証/パスワード
                        case "BI_COMMUNICATION_MEMO_B_ENC":
                        //通信設定/一次SIP認証/パスワード
                        case "NE_PRIMARY_SIP_PASS_ENC":
                        //通信設定/二次SIP認証/パスワード
                        case "NE_SECONDARY_SIP_PASS_ENC":
                        //通信設定/三次SIP認証/パスワード
                        case "NE_TERTIARY_SIP_PASS_ENC":
                        //通信設定/IEEE802.1x/ユーザーパスワード
                        case "FU_SECURITY_EAP_USER_PASS_ENC":
                        //通信設定/認証サーバー/認証用パスワード
                        case "FU_AUTH_PASSWORD_ENC":
                        //調整設定/外部接点設定/接点入力1設定/通報発信(UNLOCK入力)/AP1
                        case "CU_CONTACT_INPUT_1_API1_ENC":
                        //調整設定/外部接点設定/接点入力1設定/通報発信(UNLOCK入力)/AP2
                        case "CU_CONTACT_INPUT_1_API2_ENC":
                        //調整設定/外部接点設定/接点入力2設定/通報発信(UNLOCK入力)/AP1
                        case "CU_CONTACT_INPUT_2_API1_ENC":
                        //調整設定/外部接点設定/接点入力2設定/通報発信(UNLOCK入力)/AP2
                        case "CU_CONTACT_INPUT_2_API2_ENC":
                        //調整設定/外部接点設定/接点入力3設定/通報発信(UNLOCK入力)/AP1
                        case "CU_CONTACT_INPUT_3_API1_ENC":
                        //調整設定/外部接点設定/接点入力3設定/通報発信(UNLOCK入力)/AP2
                        case "CU_CONTACT_INPUT_3_API2_ENC":
                        //調整設定/外部接点設定/接点入力4設定/通報発信(UNLOCK入力)/AP1
                        case "CU_CONTACT_INPUT_4_API1_ENC":
                        //調整設定/外部接点設定/接点入力4設定/通報発信(UNLOCK入力)/AP2
                        case "CU_CONTACT_INPUT_4_API2_ENC":
                        //調整設定/外部接点設定/接点入力5設定/通報発信(UNLOCK入力)/AP1
                        case "CU_CONTACT_INPUT_5_API1_ENC":
                        //調整設定/外部接点設定/接点入力5設定/通報発信(UNLOCK入力)/AP2
                        case "CU_CONTACT_INPUT_5_API2_ENC":
                        //調整設定/外部接点設定/接点入力6設定/通報発信(UNLOCK入力)/AP1
                        case "CU_CONTACT_INPUT_6_API1_ENC":
                        //調整設定/外部接点設定/接点入力6設定/通報発信(UNLOCK入力)/AP2
                        case "CU_CONTACT_INPUT_6_API2_ENC":
                        //調整設定/外部接点設定/接点入力7設定/通報発信(UNLOCK入力)/AP1
                        case "CU_CONTACT_INPUT_7_API1_ENC":
                        //調整設定/外部接点設定/接点入力7設定/通報発信(UNLOCK入力)/AP2
                        case "CU_CONTACT_INPUT_7_API2_ENC":
                        //調整設定/外部接点設定/接点入力8設定/通報発信(UNLOCK入力)/AP1
                        case "CU_CONTACT_INPUT_8_API1_ENC":
                        //調整設定/外部接点設定/接点入力8設定/通報発信(UNLOCK入力)/AP2
                        case "CU_CONTACT_INPUT_8_API2_ENC":
                        //調整設定/外部接点設定/接点出力1設定/デバイスキー
                        case "CU_CONTACT_OUTPUT_1_UNLOCK_KEY_ENC":
                        //調整設定/外部接点設定/接点出力2設定/デバイスキー
                        case "CU_CONTACT_OUTPUT_2_UNLOCK_KEY_ENC":
                        //ｱﾝﾛｯｸ操作設定/共通/データ
                        case "FU_UNLOCK_KEY_ENC":
                        //本体スピーカー接点出力設定/遠隔操作/
                        case "CU_OPTIONRELAY_KEY_ENC":
                            // The whole stored value passes through DecryptDPAPIUtil.Decrypt, and
                            // the result is stored under the matching plain-text key name.
                            dbInsertItems.Add(new NewixTermTable(EncryptionTargetKeyCommon.GetPlainTextKey(newixDbItem.KEYNAME), DecryptDPAPIUtil.Decrypt(newixDbItem.VALUE)));
                            // Only the new row is created here; the original key name is added to
                            // dbKeys after the switch.
                            break;
                        //分割文字列のうち、設定ファイルの仕様上で暗号化されている項目を復号して保存
                        //カメラ/インターロック接点入力設定
                        case "FU_NW_CAMERA_INTERLOCK_VER3_ENC":
                            // These values are delimited lists in which only some fields are
                            // encrypted; here only field 5 is decoded.
                            SetPlainTextToSettingKey(dbInsertItems, newixDbItem, new List<int> { 5 });
                            break;
                        //置き配通報設定
                        case "SI_OTHER_PRODUCT_BOOK_VER3_ENC":
                            // Only field 4 of this list value is decoded.
                            SetPlainTextToSettingKey(dbInsertItems, newixDbItem, new List<int> { 4 });
                            break;
                        //解放認証
                        case "FU_IP_UNLOCK_SET_ENC":
                            // Only field 2 is decoded for this key.
                            SetPlainTextToSettingKey(dbInsertItems, newixDbItem, new List<int> { 2 });
                            break;
                        //解放認証
                        case "FU_IP_UNLOCK_SET_VER4_ENC":
                            // This later format decodes two fields, 2 and 3, from one value.
                            SetPlainTextToSettingKey(dbInsertItems, newixDbItem, new List<int> { 2, 3 });
                            break;
                        //機器所在地→場所名アナウンス
                        case "FU_LOCATION_MESSAGE_ENC":
                            // Field 0 is the only encrypted field in this value.
                            SetPlainTextToSettingKey(dbInsertItems, newixDbItem, new List<int> { 0 });
                            break;
                        //呼出ボタン
                        case "DS_SPEEDDIAL_BTN_1_VER3_ENC":
                        // All speed-dial versions share the same layout rule, decoding field 22,
                        // which is the 23rd field.
                        case "DS_SPEEDDIAL_BTN_2_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_3_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_4_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_5_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_6_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_7_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_8_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_9_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_10_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_11_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_12_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_13_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_14_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_15_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_16_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_17_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_18_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_19_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_20_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_21_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_22_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_23_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_24_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_25_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_26_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_27_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_28_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_29_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_30_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_31_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_32_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_33_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_34_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_35_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_36_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_37_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_38_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_39_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_40_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_41_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_42_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_43_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_44_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_45_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_46_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_47_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_48_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_49_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_50_VER3_ENC":
                        case "DS_SPEEDDIAL_BTN_1_VER4_ENC":
                        case "DS_SPEEDDIAL_BTN_2_VER4_ENC":
                        case "DS_SPEEDDIAL_BTN_3_VER4_ENC":
                        case "DS_SPEEDDIAL_BTN_4_VER4_ENC":
                        case "DS_SPEEDDIAL_BTN_5_VER4_ENC":
                        case "DS_SPEEDDIAL_BTN_6_VER4_ENC":
                        case "DS_SPEEDDIAL_BTN_7_VER4_ENC":
                        case "DS_SPEEDDIAL_BTN_8_VER4_ENC":
                        case "DS_SPEEDDIAL_BTN_1_VER5_ENC":
                        case "DS_SPEEDDIAL_BTN_2_VER5_ENC":
                        case "DS_SPEEDDIAL_BTN_3_VER5_ENC":
                        case "DS_SPEEDDIAL_BTN_4_VER5_ENC":
                        case "DS_SPEEDDIAL_BTN_5_VER5_ENC":
                        case "DS_SPEEDDIAL_BTN_6_VER5_ENC":
                        case "DS_SPEEDDIAL_BTN_7_VER5_ENC":
                        case "DS_SPEEDDIAL_BTN_8_VER5_ENC":
                            // A value with fewer than 23 fields makes the list index assignment in
                            // SetPlainTextToSettingKey throw ArgumentOutOfRangeException, which
                            // aborts the whole transaction.
                            SetPlainTextToSettingKey(dbInsertItems, newixDbItem, new List<int> { 22 });
                            break;
                        // Unlock operation groups 1 to 10 decode only field 2.
                        case "DS_UNLOCK_OPERATION_GROUP1_ENC":
                        case "DS_UNLOCK_OPERATION_GROUP2_ENC":
                        case "DS_UNLOCK_OPERATION_GROUP3_ENC":
                        case "DS_UNLOCK_OPERATION_GROUP4_ENC":
                        case "DS_UNLOCK_OPERATION_GROUP5_ENC":
                        case "DS_UNLOCK_OPERATION_GROUP6_ENC":
                        case "DS_UNLOCK_OPERATION_GROUP7_ENC":
                        case "DS_UNLOCK_OPERATION_GROUP8_ENC":
                        case "DS_UNLOCK_OPERATION_GROUP9_ENC":
                        case "DS_UNLOCK_OPERATION_GROUP10_ENC":
                            SetPlainTextToSettingKey(dbInsertItems, newixDbItem, new List<int> { 2 });
                            break;

                        //上記以外のキーは、暗号文キーに空文字を設定して保存する
                        default:
                            // Any fetched key not listed above gets a row under its cipher-text
                            // key name with an empty value instead of a decoded value.
                            dbInsertItems.Add(new NewixTermTable(EncryptionTargetKeyCommon.GetCipherTextKey(newixDbItem.KEYNAME), string.Empty));
                            break;
                    }
                    // Every fetched key is recorded, even when SetPlainTextToSettingKey added no
                    // row because the value was empty.
                    dbKeys.Add(newixDbItem.KEYNAME);
                }

                //テーブル毎にDBUpdate
                NewixDb.BulkUpdate(sqlConn, termNo.TABLENAME, dbKeys, dbInsertItems);
            }
        }

        /// <summary>
        ///     復号化したキーと値を、値を精査して、1つの文字列に整形して、更新リストに設定する。
        /// </summary>
        /// <param name="dbInsertItems">更新対象リスト</param>
        /// <param name="newixTermTable">元リスト</param>
        /// <param name="encryptionTargetIndexList">複合化対象のインデックスリスト</param>
        private void SetPlainTextToSettingKey(List<NewixTermTable> dbInsertItems, NewixTermTable newixTermTable, List<int> encryptionTargetIndexList)
        {
            //複合化前の値から取得
            var value = SSCommon.SubStringData(newixTermTable.VALUE);

            // Splits the stored value with SubStringData, replaces the listed fields in place with
            // GetArrayItem results, rejoins the list with SettingFile.ValueEncode, and adds it
            // under the plain-text key name. An empty split list adds nothing.
            if (value.Count == 0)
            {
                // 未入力時は無処理
                return;
            }

            // An index at or beyond the list count throws ArgumentOutOfRangeException on the
            // assignment below.
            foreach (var encryptionTargetIndex in encryptionTargetIndexList)
            {
                // Only the listed positions change; all other fields keep their stored text, in
                // the same order.
                value[encryptionTargetIndex] = SSCommon.GetArrayItem(value, encryptionTargetIndex, true);
            }

            //復号化したキーで、更新リストに詰める
            dbInsertItems.Add(new NewixTermTable(EncryptionTargetKeyCommon.GetPlainTextKey(newixTermTable.KEYNAME), SettingFile.ValueEncode(value)));
        }

        /// <summary>
        ///     IxgDBの設定値の復号化処理
        /// </summary>
        /// <param name="sqlConn">SqlConnection</param>
        private void UpdateToUnprotectDPAPI_IxgDb(System.Data.SQLite.SQLiteConnection sqlConn)
        {
            //システム情報
            var thingInfo = NorveviaDbEntityLight.SelectFetchToNewInstances<M_THING>(sqlConn).First();

            // First() throws InvalidOperationException if M_THING has no rows, which fails the
            // transaction. Each entity below follows the same pattern: fill the plain property
            // from DecryptDPAPIUtil.Decrypt, blank the cipher property, then call Update.
            thingInfo.SYSTEM_PASSWORD = DecryptDPAPIUtil.Decrypt(thingInfo.SYSTEM_PASSWORD_CIPHER_TEXT);
            thingInfo.SYSTEM_PASSWORD_CIPHER_TEXT = string.Empty;
            // Writes the single system row back through the open connection inside the
            // transaction.
            thingInfo.Update(sqlConn);

            //通報件名設定情報
            foreach (var wish in NorveviaDbEntityLight.SelectFetchToNewInstances<M_SG>(sqlConn))
            {
                // Each M_SG row gets three fields replaced before its single Update call.
                wish.PIN_4_8BIT_CD = DecryptDPAPIUtil.Decrypt(wish.PIN_4_8BIT_CD_CIPHER_TEXT);
                wish.PIN_4_8BIT_CD_CIPHER_TEXT = string.Empty;

                // An empty or null cipher value becomes 0. Otherwise the decoded text goes through
                // int.Parse, so non-numeric or out-of-range text throws and the export fails.
                wish.PIN_26BIT_WIEGAND_CD = string.IsNullOrEmpty(wish.PIN_26BIT_WIEGAND_CD_CIPHER_TEXT)
                    ? 0
                    : int.Parse(DecryptDPAPIUtil.Decrypt(wish.PIN_26BIT_WIEGAND_CD_CIPHER_TEXT));
                wish.PIN_26BIT_WIEGAND_CD_CIPHER_TEXT = string.Empty;

                // The facility code is a string, so unlike the Wiegand code it is not parsed.
                wish.UNLOCK_CARD_FACILITY_CD = DecryptDPAPIUtil.Decrypt(wish.UNLOCK_CARD_FACILITY_CD_CIPHER_TEXT);
                wish.UNLOCK_CARD_FACILITY_CD_CIPHER_TEXT = string.Empty;

                // One Update per row, after all three pairs have been replaced.
                wish.Update(sqlConn);
            }

            //カード基本設定
            foreach (var cardFormatBase in NorveviaDbEntityLight.SelectFetchToNewInstances<M_CARD_FORMAT_BASE>(sqlConn))
            {
                // Base card formats carry only the facility code pair.
                cardFormatBase.BASE_UNLOCK_CARD_FACILITY_CD =
                    DecryptDPAPIUtil.Decrypt(cardFormatBase.BASE_UNLOCK_CARD_FACILITY_CD_CIPHER_TEXT);
                cardFormatBase.BASE_UNLOCK_CARD_FACILITY_CD_CIPHER_TEXT = string.Empty;
                cardFormatBase.Update(sqlConn);
            }

            //カード情報
            foreach (var cardBase in NorveviaDbEntityLight.SelectFetchToNewInstances<M_CARD_BASE>(sqlConn))
            {
                // The clone is what gets modified and saved; the fetched instance is left
                // unchanged.
                var updCardBase = cardBase.Clone();
                // Replaces CARD_BASE_NO1 to CARD_BASE_NO10 and their cipher counterparts through
                // reflection.
                UpdateToUnprotectDPAPI_IxgDbCardNo(ref updCardBase, "CARD_BASE_NO");
                updCardBase.Update(sqlConn);
            }

            //ｹﾞｰﾄｳｪｲ設定情報
            foreach (var gs in NorveviaDbEntityLight.SelectFetchToNewInstances<M_GWA_SIM>(sqlConn))
            {
                // Gateway rows carry two pairs, the APN password and the PIN.
                gs.APN_PASSWORD = DecryptDPAPIUtil.Decrypt(gs.APN_PASSWORD_CIPHER_TEXT);
                gs.APN_PASSWORD_CIPHER_TEXT = string.Empty;
                gs.PIN_CD = DecryptDPAPIUtil.Decrypt(gs.PIN_CD_CIPHER_TEXT);
                gs.PIN_CD_CIPHER_TEXT = string.Empty;
                gs.Update(sqlConn);
            }

            //カード情報
            foreach (var card in NorveviaDbEntityLight.SelectFetchToNewInstances<T_CARD>(sqlConn))
            {
                // Same clone-and-update pattern as M_CARD_BASE, using the CARD_NO property prefix.
                var updCard = card.Clone();
                UpdateToUnprotectDPAPI_IxgDbCardNo(ref updCard, "CARD_NO");
                updCard.Update(sqlConn);
            }

            // Each ten-key unlock row has one key text pair.
            foreach (var unlockTenKey in NorveviaDbEntityLight.SelectFetchToNewInstances<T_UNLOCK_TENKEY>(sqlConn))
            {
                unlockTenKey.ELOCK_KEY_TEXT = DecryptDPAPIUtil.Decrypt(unlockTenKey.ELOCK_KEY_CIPHER_TEXT);
                unlockTenKey.ELOCK_KEY_CIPHER_TEXT = string.Empty;
                unlockTenKey.Update(sqlConn);
            }

            // Phone number rows carry two pairs, the number and the terminal number, saved in one
            // Update.
            foreach (var phoneNumber in NorveviaDbEntityLight.SelectFetchToNewInstances<T_PHONE_NUMBER>(sqlConn))
            {
                phoneNumber.PHONE_NUMBER_TEXT = DecryptDPAPIUtil.Decrypt(phoneNumber.PHONE_NUMBER_CIPHER_TEXT);
                phoneNumber.PHONE_NUMBER_CIPHER_TEXT = string.Empty;
                phoneNumber.TERM_PHONE_NUMBER_TEXT = DecryptDPAPIUtil.Decrypt(phoneNumber.TERM_PHONE_NUMBER_CIPHER_TEXT);
                phoneNumber.TERM_PHONE_NUMBER_CIPHER_TEXT = string.Empty;
                phoneNumber.Update(sqlConn);
            }

            // The backup table has only the phone number pair.
            foreach (var phoneNumberBackup in NorveviaDbEntityLight.SelectFetchToNewInstances<T_PHONE_NUMBER_BACKUP>(sqlConn))
            {
                phoneNumberBackup.PHONE_NUMBER_TEXT = DecryptDPAPIUtil.Decrypt(phoneNumberBackup.PHONE_NUMBER_CIPHER_TEXT);
                phoneNumberBackup.PHONE_NUMBER_CIPHER_TEXT = string.Empty;
                phoneNumberBackup.Update(sqlConn);
            }

            // Unlike M_THING, an empty table does not throw here; a new T_PHONE_UNLOCK_KEY is used
            // instead, and Update is still called on it.
            var phoneUnlockKey = NorveviaDbEntityLight.SelectFetchToNewInstances<T_PHONE_UNLOCK_KEY>(sqlConn).FirstOrDefault() ?? new T_PHONE_UNLOCK_KEY();

            // Both contact output texts are replaced before the single Update.
            phoneUnlockKey.CONTACT_OUTPUT1_TEXT = DecryptDPAPIUtil.Decrypt(phoneUnlockKey.CONTACT_OUTPUT1_CIPHER_TEXT);
            phoneUnlockKey.CONTACT_OUTPUT1_CIPHER_TEXT = string.Empty;

            phoneUnlockKey.CONTACT_OUTPUT2_TEXT = DecryptDPAPIUtil.Decrypt(phoneUnlockKey.CONTACT_OUTPUT2_CIPHER_TEXT);
            phoneUnlockKey.CONTACT_OUTPUT2_CIPHER_TEXT = string.Empty;

            phoneUnlockKey.Update(sqlConn);
        }

        /// <summary>
        /// For i from 1 to 10, sets the property cardNoKeyName + i to
        /// UnlockCardCommon.GetPlainCardNo and empties the cipher property named by
        /// GetCardNoCipherTextSettingKey. For example, CARD_NO yields CARD_NO1 through CARD_NO10. A
        /// name that T lacks makes GetProperty return null, and the SetValue call then throws
        /// NullReferenceException.
        /// </summary>
        private void UpdateToUnprotectDPAPI_IxgDbCardNo<T>(ref T cardInfo, string cardNoKeyName)
        {
            for (var i = 1; i <= 10; i++)
            {
                typeof(T).GetProperty(cardNoKeyName + i).SetValue(cardInfo, UnlockCardCommon.GetPlainCardNo(cardInfo, cardNoKeyName, i));
                typeof(T).GetProperty(UnlockCardCommon.GetCardNoCipherTextSettingKey(cardNoKeyName, i)).SetValue(cardInfo, string.Empty);
            }
        }

        /// <summary>
        /// アンマネージドリソースを解放するとき、マネージドリソースも同時に解放する必要があるかどうかを示す値を受け取ります。
        /// </summary>
        /// <param name="disposing">マネージドリソースを解放するとtrue。それ以外の場合にはfalse。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called from Dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// クローズステータス列挙型
        /// </summary>
        public enum CloseMode
        {
            /// <summary>
            /// Set by SystemConfigOutputDialog_FormClosing, which is attached only in wizard mode.
            /// </summary>
            OK,
            Return,
            /// <summary>
            /// Initial value of m_CloseMode, and the value a caller reads after a standalone dialog
            /// closes.
            /// </summary>
            Kill,
        }

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// The orange frame drawn around the title label through shapeContainer1.
        /// </summary>
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rctTitle;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblExplain1;
        /// <summary>
        /// Starts the export and then closes the dialog, which in wizard mode returns control with
        /// ClosedMode OK.
        /// </summary>
        private QuaviLin.Controls.IxButton btnFinish;
        private QuaviLin.Controls.IxButton btnFileOutput;
        /// <summary>
        /// The designer texts of these two labels are cleared at startup and refilled after a
        /// successful export.
        /// </summary>
        private System.Windows.Forms.Label lblExplain2;
        private System.Windows.Forms.Label lblExplain3;

        /// <summary>
        /// Set position and size.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(SystemConfigOutputDialog));
            rctTitle = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            lblTitle = new System.Windows.Forms.Label();
            lblExplain1 = new System.Windows.Forms.Label();
            btnFinish = new QuaviLin.Controls.IxButton();
            btnFileOutput = new QuaviLin.Controls.IxButton();
            lblExplain2 = new System.Windows.Forms.Label();
            lblExplain3 = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // rctTitle
            // 
            rctTitle.BorderColor = Color.DarkOrange;
            rctTitle.BorderWidth = 2;
            rctTitle.Location = new Point(21, 13);
            rctTitle.Name = "rctTitle";
            rctTitle.Size = new Size(860, 45);
            // 
            // shapeContainer1
            // 
            shapeContainer1.Location = new Point(0, 0);
            shapeContainer1.Margin = new Padding(0);
            shapeContainer1.Name = "shapeContainer1";
            shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] { rctTitle });
            shapeContainer1.Size = new Size(900, 562);
            shapeContainer1.TabIndex = 0;
            shapeContainer1.TabStop = false;
            // 
            // lblTitle
            // 
            lblTitle.Font = new Font("MS UI Gothic", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 128);
            lblTitle.Location = new Point(22, 14);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(841, 43);
            lblTitle.TabIndex = 8;
            lblTitle.Text = "システム構成出力";
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblExplain1
            // 
            lblExplain1.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            lblExplain1.Location = new Point(32, 71);
            lblExplain1.Name = "lblExplain1";
            lblExplain1.Size = new Size(712, 115);
            lblExplain1.TabIndex = 9;
            lblExplain1.Text =
                "システムの設定は完了しました。\r\n" + "設定が完了しましたので、下記、「ファイル出力」ボタンを押下し、設定ファイルのバックアップを実施してください。";
            // 
            // btnFinish
            // 
            btnFinish.BackColor = Color.Transparent;
            btnFinish.Location = new Point(792, 510);
            btnFinish.Name = "btnFinish";
            btnFinish.Size = new Size(90, 40);
            btnFinish.TabIndex = 30;
            btnFinish.Text = "完了";
            btnFinish.UseVisualStyleBackColor = false;
            // 
            // btnFileOutput
            // 
            btnFileOutput.BackColor = Color.Transparent;
            btnFileOutput.Location = new Point(35, 189);
            btnFileOutput.Name = "btnFileOutput";
            btnFileOutput.Size = new Size(110, 40);
            btnFileOutput.TabIndex = 29;
            btnFileOutput.Text = "ファイル出力";
            btnFileOutput.UseVisualStyleBackColor = false;
            // 
            // lblExplain2
            // 
            lblExplain2.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            lblExplain2.Location = new Point(32, 248);
            lblExplain2.Name = "lblExplain2";
            lblExplain2.Size = new Size(712, 53);
            lblExplain2.TabIndex = 32;
            lblExplain2.Text = "システム構成ファイルを出力しました。";
            // 
            // lblExplain3
            // 
            lblExplain3.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            lblExplain3.Location = new Point(32, 349);
            lblExplain3.Name = "lblExplain3";
            lblExplain3.Size = new Size(712, 184);
            lblExplain3.TabIndex = 33;
            lblExplain3.Text =
                "設定を行ったバックアップ設定データを保管してください。\r\n" + "保管されていないと、保守、アフターサービス時に設定内容を復元できない場合があります。\r\n" +
                "なお、WEB設定を行うとSupportSoftへの反映はされませんので、ご注意ください。\r\n" + "「完了ボタン」を押下して、ウィザードを完了させてください。";
            // 
            // SystemConfigOutputDialog
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(900, 562);
            Controls.Add(lblExplain3);
            Controls.Add(lblExplain2);
            Controls.Add(btnFinish);
            Controls.Add(btnFileOutput);
            Controls.Add(lblExplain1);
            Controls.Add(lblTitle);
            Controls.Add(shapeContainer1);
            Icon = (Icon) resources.GetObject("$this.Icon");
            Name = "SystemConfigOutputDialog";
            Text = "SystemConfigOutputDialog";
            ResumeLayout(false);
        }
    }
}
