/*
 * Lets the user pick an output folder and writes a text file of terminal settings into it. The
 * constructor builds the controls, applies fonts and language texts, loads a dictionary from node
 * number to tou/room data over the SQLite connection, and wires the two buttons. The reference
 * button puts the chosen folder both in the read-only text box and in the support settings, which
 * sets where the dialog opens next time. The output button needs a folder and then runs
 * CheckTerminalBaseList; only if every terminal has an address for the system's transmission mode
 * does it call SaveSettingAddressListFile, which hands off to WriteSupervisionToolFile. The writer
 * reads the shared terminal list, the device types and the dictionary filled at construction.
 */
using QuaviLin.Commons;
using QuaviLin.Controls;
using Microsoft.VisualBasic.PowerPacks;
using SupportTool.Commons;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SupportTool.Displays
{
    /// <summary>スーパービジョンファイル出力画面</summary>
    public partial class SuperVisionFileOutput : Forms.ChildDisplay
    {
        #region プロパティ
        /// <summary>処理クローズ区分 Okの場合、結果を返す</summary>
        public CloseMode ClosedMode { get { return m_CloseMode; } }
        /// <summary>終了モード初期値は、cmKill</summary>
        private CloseMode m_CloseMode = CloseMode.Kill;
        #endregion

        /// <summary>
        /// フォームの初期化
        /// </summary>
        /// <param name="SqlConn">ＤＢ情報</param>
        public SuperVisionFileOutput(System.Data.SQLite.SQLiteConnection SqlConn)
        {
            // Any failure during construction is reported through MessageError rather than thrown,
            // so the form object still exists with only the steps that finished before the
            // failure.
            try
            {
                SSCommon.WriteLog("Debug::SuperVisionFileOutput::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::START:");

                // InitializeComponent must run first, because InitializeFontAndLabelText assigns
                // fonts and texts to the controls it creates.
                InitializeComponent();
                InitializeFontAndLabelText();

                // Fills _termTouRoomDic, which WriteSupervisionToolFile indexes by node number; if
                // this throws, the rest of the constructor, including the button wiring below, is
                // skipped.
                _DataLoad(SqlConn);


                // The window title is built from two language texts and the configured system
                // name.
                Text = SSConstLanguage.LanguageData.DlgTitleSSFileOutput + "] - [" + SSConstLanguage.LanguageData.SysLblSysName + ConfigFiles.MainDataList.SystemData.SystemName;

                btnExe.Click += btnExe_Click;
                // The reference button opens a folder dialog, although its handler is named
                // btnFileSelect_Click.
                btnDirectorySelect.Click += btnFileSelect_Click;

                // SetControlText runs after InitializeFontAndLabelText, so any text it sets for
                // these controls is applied after the language texts set there.
                SSCommon.SetControlText(this.Controls, this.Name);
                SSCommon.WriteLog("Debug::SuperVisionFileOutput::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::END  :");
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #region InitializeFontAndLabelText
        /// <summary>各コントロールのフォントとテキストを決める</summary>
        private void InitializeFontAndLabelText()
        {
            try
            {
                // Each font takes its family from SSCommon.g_DefaultFont and replaces the
                // designer's font: 14.25 bold for the title, 9 for the rest.
                lblSetting.Font = new Font(SSCommon.g_DefaultFont, 14.25F, FontStyle.Bold);
                btnExe.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblFileOutput.Font = new Font(SSCommon.g_DefaultFont, 9);
                txtFile.Font = new Font(SSCommon.g_DefaultFont, 9);
                btnDirectorySelect.Font = new Font(SSCommon.g_DefaultFont, 9);

                lblSetting.Text = SSConstLanguage.LanguageData.SSFileOutputLblDisplayTitle;
                btnExe.Text = SSConstLanguage.LanguageData.SSFileOutputBtnOutput;
                lblFileOutput.Text = SSConstLanguage.LanguageData.SSFileOutputLblText_1;
                btnDirectorySelect.Text = SSConstLanguage.LanguageData.SSFileOutputBtnRefer;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion


        #region _DataLoad
        /// <summary>
        /// データの読込
        /// </summary>
        /// <param name="SqlConn"></param>
        private void _DataLoad(System.Data.SQLite.SQLiteConnection SqlConn)
        {
            // 局線情報を一度に取得して辞書化
            _termTouRoomDic = Ixg.ConfigFiles.SystemDataList.TouRoomInfoGet(SqlConn).ToDictionary(k => k.Term.TERM_NO_CD, v => v);
        }
        #endregion 

        #region btnFileSelect_Click
        /// <summary>
        /// 参照ボタンイベント
        /// </summary>   
        private void btnFileSelect_Click(object sender, EventArgs e)
        {
            try
            {
                //フォルダーを選択するダイアログ
                using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                {
                    //表示するテキストを指定する
                    dialog.Description = SSConstLanguage.LanguageData.DlgTitleSaveAsFile;
                    //初期フォルダーを指定する。
                    if (string.IsNullOrEmpty(ConfigFiles.MainDataList.SupportData.BefSupervisionDirectory))
                    {
                        // With no folder remembered from an earlier selection, the dialog opens at
                        // the current user's desktop.
                        dialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                    }
                    else
                    {
                        dialog.SelectedPath = ConfigFiles.MainDataList.SupportData.BefSupervisionDirectory;
                    }
                    //新しいフォルダーを作成するボタンを表示するかしないか
                    dialog.ShowNewFolderButton = true;
                    //ダイアログを表示して、resultがOKならば、選択したパスを保存する。OKでないならば、なにもしない
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // The text box is read-only, so this dialog is the only shown way its path
                        // gets set; the same value is stored in SupportData and written to the
                        // support settings file at once, so the next dialog starts there.
                        txtFile.Text = SSCommon.TryParseString(dialog.SelectedPath);
                        ConfigFiles.MainDataList.SupportData.BefSupervisionDirectory = SSCommon.TryParseString(dialog.SelectedPath);
                        // サポートソフトセッティングファイルを書き込み

                        SSCommon.WriteSupportSoftSettingFile();
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region btnExe_Click
        /// <summary>
        /// 出力ボタンイベント
        /// </summary>
        /// <remarks>出力先フォルダへ設定アドレス一覧ファイルを保存する</remarks>        
        private void btnExe_Click(object sender, EventArgs e)
        {
            // An empty text box means no folder has been chosen yet, and that case only shows a
            // warning.
            try
            {
                //データ格納先パス
                string strSavePath = txtFile.Text;

                // ファイルパスが空でない場合
                if (!string.IsNullOrEmpty(strSavePath))
                {
                    // 端末台帳情報にIPアドレス未登録がないかチェックする
                    if (!CheckTerminalBaseList())
                    {
                        // Export is refused as a whole when any terminal lacks an address, even
                        // though WriteSupervisionToolFile would also skip such terminals.
                        SSCommon.MessageWarning(MessageCommon.MsgComWarIpAddressUnregistMulti);
                        return;
                    }

                    //　ファイル出力（フォルダ配下が対象）
                    if (SaveSettingAddressListFile(strSavePath))
                    {
                        // No completion message appears on false, which is what comes back when
                        // the user cancels the retry prompt.
                        SSCommon.MessageComplete(MessageCommon.MsgComCompFileoutput);
                    }
                }
                else
                {
                    SSCommon.MessageWarning(MessageCommon.MsgWarFolderNotSelect);
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region CheckTerminalBaseList
        /// <summary>
        /// 端末台帳情報にIPアドレス未登録がないかチェックする
        /// </summary> 
        /// <returns>確認結果, True:問題なし False:不備検出</returns>
        /// <remarks></remarks>     
        private bool CheckTerminalBaseList()
        {
            // 戻り値初期化
            bool retFlg = true;

            // Dictionaryのキーを配列へコピー
            string[] keyList = ConfigFiles.MainDataList.TerminalBaseList.Keys.ToArray();

            // 端末情報
            ConfigFiles.TerminalBaseDataList tbData = null;

            // 端末情報分ループ
            try
            {
                // Walks the key snapshot by index, so an empty terminal list never enters the loop
                // and the check passes. The first terminal missing the address for the system's
                // transmission mode ends the check with false, and any Transmission value other
                // than exactly IPv4 is checked against the IPv6 field.
                for (int i = 0; i < ConfigFiles.MainDataList.TerminalBaseList.Count; i++)
                {
                    // 端末情報取得
                    tbData = ConfigFiles.MainDataList.TerminalBaseList[keyList[i]];

                    // Transmission確認
                    if (ConfigFiles.MainDataList.SystemData.Transmission.Equals("IPv4"))
                    {
                        #region IPv4
                        // IPv4かつ
                        if (SSCommon.TBDataListRead(tbData, "NE_IPV4_SRC_ADDR") == "")
                        {
                            // IPアドレスなしは
                            retFlg = false;
                            return retFlg;
                        }
                        #endregion
                    }
                    else
                    {
                        #region IPv6
                        // IPv6かつ
                        if (SSCommon.TBDataListRead(tbData, "NE_IPV6_SRC_ADDR") == "")
                        {
                            // IPアドレスなしは
                            retFlg = false;
                            return retFlg;
                        }
                        #endregion
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return retFlg;
        }
        #endregion

        #region SaveSettingAddressListFile
        /// <summary>
        /// 設定アドレス一覧表ファイルを出力する
        /// </summary>
        /// <param name="strPath">出力先パス</param>
        /// <returns>処理結果 True:成功 False:失敗
        /// </returns>
        private bool SaveSettingAddressListFile(string strPath)
        {
            // 処理結果
            bool blnFileSaveFlag = false;

            // Errors are shown here and then rethrown, so btnExe_Click's catch also receives them.
            try
            {
                // ファイル出力
                blnFileSaveFlag = WriteSupervisionToolFile(strPath);

                return blnFileSaveFlag;

            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }
        #endregion


        #region SetScrollPosition
        /// <summary>スクロール位置を変える</summary>  
        public void SetScrollPosition()
        {
            try
            {
                // Scrolls the form back to its top-left corner and moves focus to the title label.
                AutoScrollPosition = new Point(0, 0);
                lblSetting.Focus();
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }
        #endregion
        #region WriteSupervisionToolFile
        /// <summary>
        /// SupervisionToolに読込ませるファイルの出力
        /// </summary>
        /// <param name="strPath">出力先パス</param>
        /// <returns>処理結果 True:成功 False:失敗</returns>
        public bool WriteSupervisionToolFile(string strPath)
        {
            // Stays false when the user cancels the retry prompt; it becomes true only after the
            // writer has been disposed without an exception.
            bool boolResult = false;

            // The file name IXGSettingAddressList.txt is appended to the chosen folder, any
            // existing file there is deleted, and the full path is logged before writing starts.
            try
            {
                // 出力先のPathからファイルの格納先パスを作成する
                strPath = Path.Combine(strPath, "IXGSettingAddressList.txt");

                // ファイル削除
                MethodCommon.DeleteFile(strPath);

                // 出力先のPathをログに出力する
                WriteLogCommon.OutputFilePathToLog(strPath);

                // Dictionaryのキーを配列へコピー
                string[] keyList = ConfigFiles.MainDataList.TerminalBaseList.Keys.ToArray();

                ConfigFiles.TerminalBaseDataList tbData = null;

                String tbFileRecord = string.Empty;

                // Each pass rewrites the whole file from the start. On an exception the user is
                // asked whether to retry: Cancel leaves the loop with false, while any other
                // answer deletes the partial file and loops again, so a lasting error keeps
                // prompting until the user cancels.
                while (true)
                {
                    // 失敗したら再試行
                    DialogResult result = DialogResult.None;

                    // The header line comes first, then one line for each terminal whose address
                    // for the current transmission mode is present.
                    try
                    {
                        // 再試行で開いた場合、中身は必ず空のはずなのでUTF8形式自体は未考慮。
                        using (StreamWriter sw = new StreamWriter(strPath, false, SSCommon.g_FileFormatEncoding))
                        {
                            // スーパービジョンツールチェック用の文字列を書き込む
                            sw.Write("SupervisionToolSettingData");
                            // 改行
                            sw.Write(sw.NewLine);

                            // 端末情報分ループ
                            for (int i = 0; i < ConfigFiles.MainDataList.TerminalBaseList.Count; i++)
                            {
                                // 切替
                                tbData = ConfigFiles.MainDataList.TerminalBaseList[keyList[i]];

                                // ローカル変数初期化
                                tbFileRecord = string.Empty;

                                // ノード
                                string strBiNodeNo = SSCommon.TBDataListRead(tbData, "BI_NODE_NO");
                                // Fields are joined with &&&. Traced with placeholders (node N,
                                // name Nm, location Loc, type T, IP version V, IPv4 A4 and an
                                // empty IPv6, admin ID, password PW, tou Tou, room R), a record
                                // reads N&&&Nm&&&Loc&&&T&&&V&&&A4&&&&&&ID&&&PW&&&Tou&&&R. An empty
                                // field still leaves its separator, which keeps column positions
                                // fixed.
                                tbFileRecord = tbFileRecord + strBiNodeNo + "&&&";

                                // 端末名称
                                tbFileRecord = tbFileRecord + SSCommon.TBDataListRead(tbData, "BI_DEVICE_NAME") + "&&&";

                                // ロケーション
                                // ロケーションがない機器の場合は空欄にする
                                if (!QuaviLin.Commons.Device.HasLocation(ConfigFiles.MainDataList.DeviceTypes[SSCommon.TBDataListRead(tbData, "BI_DEVICE_TYPE")].KeyName))
                                {
                                    // Device types without a location still get the separator, so
                                    // the later columns do not shift.
                                    tbFileRecord += "&&&";
                                }
                                else
                                {
                                    tbFileRecord = tbFileRecord + SSCommon.TBDataListRead(tbData, "BI_LOCATION") + "&&&";
                                }

                                // 機器種別(ファイルに書き込むのは種別が選択リストに存在する値なので、存在しないキーの取得は例外になる可能性があることに注意)
                                string biDeviceTypeKey = SSCommon.TBDataListRead(tbData, "BI_DEVICE_TYPE");
                                // The terminal's device-type key must exist in DeviceTypes, or
                                // this lookup throws and the retry prompt appears.
                                string deviceTypeKeyName = ConfigFiles.MainDataList.DeviceTypes[biDeviceTypeKey].KeyName;
                                string akmDeviceType = QuaviLin.Commons.Device.DeviceTypeConvertAKM(deviceTypeKeyName);
                                // The type column has three cases. IX-DVM is written as the
                                // SettingData of the IX-EA entry; a type whose AKM conversion
                                // differs from its key name is written as the SettingData of the
                                // converted type's entry; any other type is written as the
                                // terminal's own key.
                                if("IX-DVM" == deviceTypeKeyName)
                                {
                                    tbFileRecord += ConfigFiles.MainDataList.DeviceTypes[SSCommon.GetKeyNo("IX-EA")].SettingData + "&&&";
                                }
                                else if (deviceTypeKeyName != akmDeviceType)
                                {
                                    //SettingDataの内容をSPに合わせていれるように
                                    tbFileRecord += ConfigFiles.MainDataList.DeviceTypes[SSCommon.GetKeyNo(akmDeviceType)].SettingData + "&&&";
                                }
                                else
                                {
                                    tbFileRecord += biDeviceTypeKey + "&&&";
                                }

                                // IPバージョン
                                tbFileRecord = tbFileRecord + SSCommon.TBDataListRead(tbData, "NE_IP_VERSION") + "&&&";

                                // IPアドレス書き込み
                                string ipv4Addr = SSCommon.TBDataListRead(tbData, "NE_IPV4_SRC_ADDR");
                                // Both addresses are read up front because both columns are
                                // written whatever the mode; only the one matching Transmission
                                // decides whether the terminal is skipped.
                                string ipv6Addr = SSCommon.TBDataListRead(tbData, "NE_IPV6_SRC_ADDR");

                                // A skipped terminal writes nothing, and its partly built record
                                // is dropped because tbFileRecord is reset at the start of the
                                // next iteration.
                                if (ConfigFiles.MainDataList.SystemData.Transmission.Equals("IPv4"))
                                {
                                    if (string.IsNullOrEmpty(ipv4Addr))
                                    {
                                        // IPv4アドレスがない場合はContinue
                                        continue;
                                    }
                                }
                                else
                                {
                                    if (string.IsNullOrEmpty(ipv6Addr))
                                    {
                                        // IPv6アドレスがない場合はContinue
                                        continue;
                                    }
                                }

                                // IPv4アドレス
                                tbFileRecord += ipv4Addr + "&&&";

                                // IPv6アドレス
                                tbFileRecord += ipv6Addr + "&&&";

                                // 管理者ID
                                tbFileRecord = tbFileRecord + SSCommon.TBDataListRead(tbData, "BI_ADMIN_ID") + "&&&";

                                // 管理者パスワード
                                tbFileRecord = tbFileRecord + SSCommon.TBDataListRead(tbData, "BI_ADMIN_PASS") + "&&&";

                                // 局線
                                tbFileRecord = tbFileRecord + _termTouRoomDic[strBiNodeNo].TOU_NO_CD + "&&&";

                                // 部屋番号
                                tbFileRecord += _termTouRoomDic[strBiNodeNo].ROOM_NO_CD;
                                //機器種別に上書きするものは、機器種別キー値情報も出力
                                if ("IX-DVM" == deviceTypeKeyName || deviceTypeKeyName != akmDeviceType)
                                {
                                    // The tou and room columns above need strBiNodeNo to be a key
                                    // of _termTouRoomDic, and a missing node throws into the retry
                                    // prompt. When the type column was substituted in either of
                                    // the first two cases, the original key is added as a twelfth
                                    // field so it is still present; other records have eleven
                                    // fields.
                                    tbFileRecord += "&&&" + biDeviceTypeKey;
                                }


                                // A record is written only if something remains after every
                                // separator is removed.
                                if (!tbFileRecord.Replace("&&&", "").Equals(""))
                                {
                                    // 書込み
                                    sw.WriteLine(tbFileRecord);
                                }
                            }
                        }

                        // Dispose出来ているから正常終了
                        boolResult = true;
                        // Reached only after the using block has disposed the writer, so the file
                        // is flushed and closed before success is reported.
                        break;
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged with the method name, and the user then chooses
                        // between retry and cancel.
                        SSCommon.WriteLog("Exception::SuperVisionFileOutput::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + ex);
                        result = SSCommon.MessageRetry(MessageCommon.MsgErrWriteSettingFile);
                    }

                    // 中止はループ抜ける
                    if (result == DialogResult.Cancel)
                    {
                        break;
                    }

                    // 再試行なら再格納
                    MethodCommon.DeleteFile(strPath);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return boolResult;
        }
        #endregion

        /// <summary>
        /// 終了モード
        /// </summary>
        public enum CloseMode : int
        {
            /// <summary>
            /// OK, Cancel and Kill map to 0, 1 and 2; m_CloseMode starts as Kill and ClosedMode
            /// returns it.
            /// </summary>
            OK = 0,
            Cancel = 1,
            Kill = 2
        }

        /// <summary>
        /// 局線情報
        /// </summary>
        private IReadOnlyDictionary<string, Ixg.ConfigFiles.SystemDataList.TermTouRoom> _termTouRoomDic;
    }

}
