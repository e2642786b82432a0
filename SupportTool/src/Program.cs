/*
 * Starts the support tool. It forces the Gregorian calendar on the current and default thread
 * cultures, sets the application and shared data paths, and starts logging. It then picks the
 * system language and its messages and checks that the config files exist. A named mutex lets only
 * one instance run. Inside it, the XML files are checked and the last-loaded system directory is
 * found; history data is skipped when that directory is empty or its database file is missing.
 * Then the language is applied, command info is registered, and the Login form runs the message
 * loop.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Displays;
using DravoDex.Net.Application;
using QuaviLin;
using QuaviLin.Commons;
using IxgCst = QuaviLin.IxgConsts;
using System.IO;
using SupportTool.Transmissions;
using QuaviLin.Security;

namespace SupportTool
{
    /// <summary>
    /// メインクラスです。
    /// </summary>
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Early returns below still pass through the finally block, which sets bWriteLog to
            // true again.
            try
            {
                // culture info
                CultureInfo cultureInfo = (CultureInfo)CultureInfo.CurrentCulture.Clone();

                // The cultures are cloned because the current culture objects can be read-only,
                // and setting Calendar on a read-only culture throws.
                CultureInfo uiCultureInfo = (CultureInfo)CultureInfo.CurrentUICulture.Clone();

                cultureInfo.DateTimeFormat.Calendar = new GregorianCalendar();
                uiCultureInfo.DateTimeFormat.Calendar = new GregorianCalendar();

                // This thread later runs Application.Run, so the Login form and its dialogs format
                // dates with these cultures.
                System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;
                System.Threading.Thread.CurrentThread.CurrentUICulture = uiCultureInfo;

                //強制的に、グレゴリオ暦を使うように設定する
                CultureInfo.DefaultThreadCurrentCulture = cultureInfo;
                // The default cultures cover threads created later, so background threads format
                // dates the same way as the UI thread.
                CultureInfo.DefaultThreadCurrentUICulture = uiCultureInfo;

                SSCommon.g_ApplicationPath = Application.StartupPath;
                // CommonDocuments is a folder shared by all users, so every account on the machine
                // sees the same data folder.
                SSCommon.g_ProgramDataPath = Path.Combine(Environment.GetFolderPath(
                                                Environment.SpecialFolder.CommonDocuments),
                                                "Valbeto\\Ixg\\SupportTool");
                // The log goes to the data folder's Log folder, where Help > Support Tool Log collects it
                AppCommon.LoggerInit(config => config.Variables["DataFolder"] = Path.GetFullPath(SSCommon.g_ProgramDataPath));

                // The folder is created before anything reads from it or writes to it, such as the
                // SystemData database checked below.
                SSCommon.HiddenCreateFolder(SSCommon.g_ProgramDataPath);
                MainDataList.SupportData.bWriteLog = true;
                SSCommon.GCCollect();

                // 言語設定
                string systemLanguage = SSCommon.SetSystemLanguage();
                // Indexing throws KeyNotFoundException if the language key is absent, and the
                // catch-all below logs it; the debug-only check at the end of the class reports
                // such gaps.
                SSCommon.g_DefaultFont = LanguageCommon.LanguageDetailDic[systemLanguage].FontName;

                // メッセージ
                string msgFileBroken = MessageCommon.FixedMessageDic[systemLanguage].BrokenSystemFiles;
                // Both messages are read before the config check, so an error can still be shown
                // when config files are missing.
                string msgErrorAlreadyRuning = MessageCommon.FixedMessageDic[systemLanguage].AlreadyRunning;

                // DPAPI初期化
                QuaviLin.Commons.DPAPIUtil.SetOptionalEntropy(IxCmdEncryptor.GetSupportToolOptionalEntropy());

                //SupportToolに必要なconfigファイルが存在しているか確認
                if (!SSCommon.IsExistsConfigFiles())
                {
                    //ファイルが見つからないメッセージ
                    SSCommon.MessageError(msgFileBroken);
                    // This return comes before the mutex is taken, so even a second instance
                    // reports missing config files instead of the already-running message.
                    return;
                }

                //多重起動チェック
                using (Mutex mutex = new Mutex(false, Application.ProductName))
                {
                    // 多重起動不許可
                    if (mutex.WaitOne(0, false))
                    {
                        // 必要ファイル読込
                        if (!SSCommon.ReplaceXMLFileVerstion(systemLanguage))
                        {
                            //ファイルの中身が壊れてるメッセージ
                            SSCommon.MessageError(msgFileBroken);
                            return;
                        }

                        // フルパスを取得する
                        SSCommon.g_LoadSystemDirectry = SSCommon.LoadFileSupportSoft();

                        // This becomes false when no previous system directory was found or when
                        // its database file is missing.
                        bool isContinueStep2 = true;
                        if (!string.IsNullOrEmpty(SSCommon.g_LoadSystemDirectry))
                        {
                            // Example: a directory "D:\Data\Sys01" gives "Sys01", so the file
                            // checked is SystemData\NewIXSystemSys01.db under the data folder.
                            int separatorIndex = SSCommon.g_LoadSystemDirectry.LastIndexOf('\\');
                            // A path without a backslash (index -1) or starting with one (index 0)
                            // skips the database check and leaves isContinueStep2 true.
                            if (separatorIndex > 0)
                            {
                                // システムDBファイルが存在しない場合、履歴ファイルを読み込まない
                                if (!System.IO.File.Exists(SSCommon.g_ProgramDataPath + "\\SystemData\\NewIXSystem" + SSCommon.g_LoadSystemDirectry.Substring(separatorIndex + 1) + ".db"))
                                {
                                    isContinueStep2 = false;
                                }
                            }
                        }
                        else
                        {
                            isContinueStep2 = false;
                        }

                        if (isContinueStep2)
                        {
                            #region "STEP 2"

                            //***** STEP 1 ****************************************************
                            if (SSCommon.IsLoadFileSystemData())
                            {
                                //********* STEP 2  ********************************************
                                // FILE名配列を読込む
                                if (!SSCommon.IsLoadTerminalFileList(SSCommon.g_LoadSystemDirectry
                                                                    + "\\CommonData\\SettingFileList.txt"))
                                {
                                    //ファイルの中身が壊れてるメッセージ
                                    SSCommon.MessageError(msgFileBroken);
                                    // Returning inside the using block disposes the mutex, and
                                    // Application.Run is never reached.
                                    return;
                                }
                                // ロケーション情報を読込む
                                if (!SSCommon.IsLoadLocationListFile(SSCommon.g_LoadSystemDirectry
                                                                    + "\\CommonData\\LocationList.txt"))
                                {
                                    //ファイルの中身が壊れてるメッセージ
                                    SSCommon.MessageError(msgFileBroken);
                                    return;
                                }
                            }
                            else
                            {
                                // 履歴ファイルを読み込まず初期化
                                SSCommon.g_LoadSystemDirectry = string.Empty;
                                // This is the same reset as the outer else branch, used when
                                // IsLoadFileSystemData reports failure after the database check
                                // passed.
                                LanguageCommon.g_DisplayLanguage = systemLanguage;
                                MainDataList.SupportData.Language = LanguageCommon.g_DisplayLanguage;
                            }
                            #endregion
                        }
                        else
                        {
                            // 履歴ファイルを読み込まず初期化
                            SSCommon.g_LoadSystemDirectry = string.Empty;
                            LanguageCommon.g_DisplayLanguage = systemLanguage;
                            MainDataList.SupportData.Language = LanguageCommon.g_DisplayLanguage;
                        }

                        // This runs after every branch above has finished setting the directory
                        // and display-language state.
                        LanguageCommon.ChangeLanguage();

                        TermCommunicationOutputLog.GetRequiredCommandInfo(typeof(TransConst)); //SSが使用するコマンドを定義しているクラス

                        //########################
                        //アプリケーションの起動
                        //########################

                        Application.EnableVisualStyles();
                        // This must be called before any window is created, which is why it comes
                        // before new Login(); otherwise it throws InvalidOperationException.
                        Application.SetCompatibleTextRenderingDefault(false);
                        // The handler is registered before Run, so unhandled exceptions on the UI
                        // thread during Login go to ExceptionUtil instead of the default dialog.
                        Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(ExceptionUtil.Application_ThreadException);
                        // Main Form
                        Application.Run(new Login());
                    }
                    else
                    {
                        //二重起動です。
                        SSCommon.MessageError(msgErrorAlreadyRuning);
                    }
                }
            }
            catch (System.IO.FileNotFoundException ex)
            {
                // FileNotFoundException is caught first so that the missing file's name can fill
                // the [ReplaceString] placeholder in the message.
                AppCommon.Logger.Error(ex, MessageCommon.MsgErrFileNotFound.Replace("[ReplaceString]", ex.FileName));
            }
            catch (Exception ex)
            {
                // Any other exception, including a missing dictionary key, is only logged, and
                // Main then returns.
                AppCommon.Logger.Error(ex);
            }
            finally
            {
                // This leaves log writing enabled whatever the outcome.
                MainDataList.SupportData.bWriteLog = true;
            }
        }

        /// <summary>
        /// 重要な定数の修正漏れをチェックする
        /// </summary>
        [Conditional("DEBUG")]
        static void _DebugCheckConsistency()
        {
            // Conditional("DEBUG") removes calls to this method from non-debug builds. The start
            // and end markers bracket any missing-key reports.
            AppCommon.Logger.Error(">>> ソースコード修正漏れ");
            // 言語設定
            IxgCst.ELanguage[] allLanguages = Enum.GetValues(typeof(IxgCst.ELanguage)).Cast<IxgCst.ELanguage>().ToArray();
            // Keys are each enum member's integer value as a string, so a member with value 1 is
            // looked up as "1".
            foreach (string lng in allLanguages.Select(x => ((int)x).ToString()))
            {
                if (!LanguageCommon.LanguageDetailDic.ContainsKey(lng)) AppCommon.Logger.Error($"LanguageCommon.LanguageDetailDic[\"{lng}\"] NOT FOUND");
            }
            // メッセージ
            foreach (string lng in allLanguages.Select(x => ((int)x).ToString()))
            {
                // The same keys are checked against the message dictionary, which Main also
                // indexes by the system language.
                if (!MessageCommon.FixedMessageDic.ContainsKey(lng)) AppCommon.Logger.Error($"MessageCommon.FixedMessageDic[\"{lng}\"] NOT FOUND");
            }
            AppCommon.Logger.Error("<<< ソースコード修正漏れ");
        }
    }
}
