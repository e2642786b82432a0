/*
 * Handles the main form's menu commands and two start-up helpers. Each menu handler reads the
 * clicked item's key, looks its command name up in MainDataList.MainMenuItems, opens a SQLite
 * connection, and either opens a modal dialog or swaps the MDI child screen through
 * _SwitchShowChildForm; every handler closes the connection in its finally block. The language
 * handler also rebuilds the menus, tree and labels through _LanguageChange, saves the choice to
 * the database and reopens the current child screen. EndMsgForm closes the progress message dialog
 * and stops the thread that shows it, and InputItemStyleFileLoad fills MainDataList.InputStyle
 * from an XML file of per-item input rules.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using DravoDex.WinForms.Controls;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Displays;
using SupportTool.Ixg.Dialogs;
using SupportTool.ConfigFiles;
using SupportTool.Sql;
using SupportTool.Dialogs;
using System.Data.SQLite;



namespace SupportTool.Displays
{
    /// <summary>
    /// メイン画面クラス
    /// </summary>
    public partial class Parent : SupportTool.Forms.ParentDisplay
    {

        #region メニューイベント

        /// <summary>
        /// 言語切替メニュー処理
        /// </summary>
        /// <param name="menuItem"></param>
        private void _MenuLanguage_Exec(ToolStripMenuItem menuItem)
        {
            // Declared outside the try so the finally block can close it, including when an early
            // return happens before the connection is opened.
            SQLiteConnection SqlConn = null;
            try
            {
                // ツールバーメニューキー取得
                string menuKey = SSCommon.TryParseString(menuItem);
                // The display language is cleared first, so if the lookup below fails the global
                // setting stays empty rather than keeping the previous language.
                LanguageCommon.g_DisplayLanguage = string.Empty;
                string tmpDatabaseLang = MainDataList.MainMenuItems[menuKey];
                // The language code is the text after the last underscore of the menu's command
                // name, so a hypothetical "LANG_xx" gives "xx"; a name with no underscore is used
                // whole.
                string tmpLangCode = tmpDatabaseLang.Split('_').Last();
                var versionObj = LanguageCommon.LanguageDetailDic.Values.FirstOrDefault(x => x.CodeShort == tmpLangCode);
                // An unknown code is logged and the handler returns; the finally block still runs,
                // but no connection has been opened yet.
                if (versionObj == null)
                {
                    AppCommon.Logger.Error($"Unknown language[{tmpDatabaseLang}]");
                    return;
                }
                LanguageCommon.g_DisplayLanguage = versionObj.No;

                // Opened only after the language is known to be valid.
                SqlConn = SQLCommon.OpenDataBese(true);

                // 子画面の再生成
                string bkKey = SSCommon.g_NextSelectName;

                // Stays set during the language switch and the child reload, and is cleared in the
                // finally block whatever the outcome.
                m_NodeClickCancel = true;

                // 変更処理
                LanguageCommon.ChangeLanguage();

                // 表示変更処理
                CreateDispChangeLanguage();

                // イベント発行処理(表示変更対象へのイベント発行)
                _LanguageChange();

                // DBの言語設定変更
                SQLCommon.Transaction(SqlConn, (conn, trans) =>
                {
                    // Uses the outer SqlConn rather than the lambda's conn argument, and commits
                    // explicitly inside the callback.
                    LanguageCommon.LanguageChangeSetting(SqlConn, LanguageCommon.g_DisplayLanguage);
                    trans.Commit();
                });

                // (子画面の開放)
                CloseMdiChildren();
                // The key was saved before the children were closed so that _ChildFormReload can
                // rebuild the same screen in the new language after the old ones are gone.
                ShowTerminalPanel.Visible = false;

                // 子画面の再生成
                _ChildFormReload(SqlConn, bkKey);
            }
            catch (FileNotFoundException ex)
            {
                // Only a missing file is caught here; any other exception leaves the method after
                // the finally block has run.
                AppCommon.Logger.Error(ex);
                // The "[ReplaceString]" placeholder in the message template is replaced with the
                // name of the missing file.
                SSCommon.MessageError(MessageCommon.MsgErrFileNotFound.Replace("[ReplaceString]", ex.FileName));
            }
            finally
            {
                // Runs on every exit path, including the early return for an unknown language, so
                // the flag never stays set.
                m_NodeClickCancel = false;

                EndDispChangeMessage();
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        /// <summary>
        /// Mobile関連処理
        /// </summary>
        /// <param name="menuItem"></param>
        private void _MenuMobile_Exec(ToolStripMenuItem menuItem)
        {
            // Both the connection and the shared login dialog are declared outside the try so the
            // finally block can release them on any exit.
            SQLiteConnection conn = null;
            // Only the four account and property branches below assign this variable; other
            // branches create their own dialogs locally.
            AWSLogin dlg = null;
            try
            {
                // ツールバーメニューキー取得
                var keyName = SSCommon.TryParseString(menuItem);
                conn = SQLCommon.OpenDataBese(true);
                // Branches are chosen by the command name mapped from the menu key; a name that
                // matches no branch does nothing.
                if (MainDataList.MainMenuItems[keyName].Equals("MOBILE_UPLOAD_SETTING"))
                {
                    // Upload needs at least one registered gateway; with none, an error is shown
                    // and nothing else happens.
                    List<M_GWA> registedGW = NorveviaDbEntityLight.SelectFetchToNewInstances<M_GWA>(conn);
                    if (registedGW.Count == 0)
                    {
                        SSCommon.MessageError(SSConstLanguage.LanguageData.Get("MSG_AWS_GW_NOT_REGISTED"));
                        return;
                    }

                    // Every gateway must have its terminal's association key filled in; the first
                    // one without it stops the upload with an error.
                    foreach (M_GWA gw in registedGW)
                    {
                        // The gateway's ID is matched against M_TERM.TERM_ID to find its terminal
                        // row, whose TERM_NO_CD is then the key into TerminalBaseList.
                        M_TERM gwTerm = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(
                                conn, $"{nameof(M_TERM.TERM_ID)}={gw.GWA_ID}")
                            .FirstOrDefault();
                        if (string.IsNullOrEmpty(MainDataList.TerminalBaseList[gwTerm.TERM_NO_CD].TerminalData[SSConst.TD_BI_ASSOCIATION_KEY]))
                        {
                            SSCommon.MessageError(SSConstLanguage.LanguageData.Get("MSG_AWS_GW_REQUIRE_ASSOCIATION"));
                            return;
                        }
                    }

                    // Login is shown only after all the checks above pass; the upload dialog
                    // receives the logged-in client and this form.
                    var login = new AWSLogin(MainDataList.SupportData.OperationMode);
                    if (login.ShowDialog() == DialogResult.OK)
                    {
                        AWSSettingUpload setting = new AWSSettingUpload(login.AWSClient, this);
                        setting.ShowDialog();
                    }
                }
                else if (MainDataList.MainMenuItems[keyName].Equals("MOBILE_OUTPUT_QRCODE"))
                {
                    // A property ID of 0 on the first M_THING row is treated as the property not
                    // being registered.
                    M_THING thing = NorveviaDbEntityLight.SelectFetchToNewInstances<M_THING>(conn).First();
                    if (thing.AWS_PROPERTY_ID == 0)
                    {
                        SSCommon.MessageError(SSConstLanguage.LanguageData.Get("MSG_AWS_PROP_NOT_FOUND"));
                        return;
                    }
                    // Collects rooms whose auth code is null or empty; the QR code screen opens
                    // only when this list is empty, that is, every room already has a code.
                    List<M_ROOM> rooms = NorveviaDbEntityLight.SelectFetchToNewInstances<M_ROOM>(conn, $" {nameof(M_ROOM.AWS_ROOM_AUTH_CODE)} IS NULL OR {nameof(M_ROOM.AWS_ROOM_AUTH_CODE)} = ''").ToList();
                    if (rooms.Count == 0)
                    {
                        var login = new AWSLogin(MainDataList.SupportData.OperationMode);
                        if (login.ShowDialog() == DialogResult.OK)
                        {
                            // The child screen receives the same connection and the client from
                            // the successful login.
                            _SwitchShowChildForm(null, "MOBILE_OUTPUT_QRCODE", new ListOutputQRCode(conn, login.AWSClient), SSConst.MainPanel.ListOutputQRCode, conn);
                        }
                    }
                    else
                    {
                        // At least one room still lacks an auth code, so the user is told to
                        // upload first.
                        SSCommon.MessageError(SSConstLanguage.LanguageData.Get("MSG_ERR_REQUIRE_AWS_UPLOAD"));
                    }
                }
                else if (MainDataList.MainMenuItems[keyName].Equals("MOBILE_SEND_QRCODE"))
                {
                    // Same checks as the QR code output branch; only the child screen differs.
                    M_THING thing = NorveviaDbEntityLight.SelectFetchToNewInstances<M_THING>(conn).First();
                    if (thing.AWS_PROPERTY_ID == 0)
                    {
                        SSCommon.MessageError(SSConstLanguage.LanguageData.Get("MSG_AWS_PROP_NOT_FOUND"));
                        return;
                    }
                    List<M_ROOM> rooms = NorveviaDbEntityLight.SelectFetchToNewInstances<M_ROOM>(conn, $" {nameof(M_ROOM.AWS_ROOM_AUTH_CODE)} IS NULL OR {nameof(M_ROOM.AWS_ROOM_AUTH_CODE)} = ''").ToList();
                    if (rooms.Count == 0)
                    {
                        var login = new AWSLogin(MainDataList.SupportData.OperationMode);
                        if (login.ShowDialog() == DialogResult.OK)
                        {
                            // The third constructor argument is passed as false here.
                            _SwitchShowChildForm(null, "MOBILE_SEND_QRCODE", new ListSendQRCode(conn, login.AWSClient, false), SSConst.MainPanel.ListSendQRCode, conn);
                        }
                    }
                    else
                    {
                        SSCommon.MessageError(SSConstLanguage.LanguageData.Get("MSG_ERR_REQUIRE_AWS_UPLOAD"));
                    }
                }
                else if (MainDataList.MainMenuItems[keyName].Equals("MOBILE_SYNCHRONIZATION"))
                {
                    // Opens without a login and with no main panel selection.
                    _SwitchShowChildForm(null, "MOBILE_SYNCHRONIZATION", new ListServerGatewaySync(conn), SSConst.MainPanel.None, conn);
                }
                else if (MainDataList.MainMenuItems[keyName].Equals("MOBILE_CREATE_CON_ACCOUNT"))
                {
                    // Account activation follows only when account creation is confirmed, and uses
                    // the user ID returned by the creation dialog.
                    using (var create = new AWSCreateConstructorAccount())
                    {
                        if (create.ShowDialog() == DialogResult.OK)
                        {
                            using (var account = new AWSAccountActivate(create.GetUserID()))
                            {
                                account.ShowDialog();
                            }
                        }
                    }
                }
                else if (MainDataList.MainMenuItems[keyName].Equals("MOBILE_ACTIVATE"))
                {
                    // Activation opened directly from the menu starts with an empty user ID.
                    using (var account = new AWSAccountActivate(string.Empty))
                    {
                        account.ShowDialog();
                    }
                }
                else if (MainDataList.MainMenuItems[keyName].Equals("MOBILE_CON_ACCOUNT_SETTING"))
                {
                    // These logins use a fixed operation mode instead of the one stored in
                    // SupportData, and their owner is this form's Parent.
                    dlg = new AWSLogin(SupportSoftData.EOperationMode.Constructor);
                    if (dlg.ShowDialog(this.Parent) == DialogResult.OK)
                    {
                        // The account setting dialog opens only when ShowAwsAccountSetting is
                        // false after login.
                        if (!dlg.ShowAwsAccountSetting)
                        {
                            var frm = new AWSAccountSetting(dlg.AWSClient);
                            frm.ShowDialog();
                        }
                    }
                }
                else if (MainDataList.MainMenuItems[keyName].Equals("MOBILE_CON_PROP_LIST"))
                {
                    // The property list is created with the same operation mode used to log in.
                    dlg = new AWSLogin(SupportSoftData.EOperationMode.Constructor);
                    if (dlg.ShowDialog(this.Parent) == DialogResult.OK)
                    {
                        var propList = new AWSPropertyList(dlg.AWSClient, SupportSoftData.EOperationMode.Constructor);
                        propList.ShowDialog();
                    }
                }
                else if (MainDataList.MainMenuItems[keyName].Equals("MOBILE_MGR_PROP_LIST"))
                {
                    // Manager-mode counterpart of the constructor property list branch.
                    dlg = new AWSLogin(SupportSoftData.EOperationMode.Manager);
                    if (dlg.ShowDialog(this.Parent) == DialogResult.OK)
                    {
                        var propList = new AWSPropertyList(dlg.AWSClient, SupportSoftData.EOperationMode.Manager);
                        propList.ShowDialog();
                    }
                }
                else if (MainDataList.MainMenuItems[keyName].Equals("MOBILE_MGR_ACCOUNT_SETTING"))
                {
                    // Unlike the constructor branch, the account setting dialog always opens after
                    // a successful login.
                    dlg = new AWSLogin(SupportSoftData.EOperationMode.Manager);
                    if (dlg.ShowDialog(this.Parent) == DialogResult.OK)
                    {
                        var frm = new AWSAccountSetting(dlg.AWSClient);
                        frm.ShowDialog();
                    }
                }
            }
            finally
            {
                // Disposes the shared login dialog whichever branch created it.
                if (dlg != null)
                {
                    dlg.Dispose();
                }
                // Closed even after an early return from a failed check.
                SQLCommon.CloseDataBese(ref conn);
            }
        }

        /// <summary>
        /// 言語変更時の表示更新処理
        /// </summary>
        private void _LanguageChange()
        {
            // The form font is reset to the default font at 9 points before the controls are
            // re-initialised, so they pick up the font chosen for the new language.
            this.Font = new Font(SSCommon.g_DefaultFont, 9f);
            SupportTool.Ixg.Controls.ControlExtensions.FontInit(this);
            // Menu and tree are rebuilt so their captions come from the newly selected language
            // data.
            CreateMenu();
            CreateTreeView();
            SysConfTreeMenu.HideSelection = true;
            this.Text = SSConstLanguage.LanguageData.CmnMessageCaption;
            lblUpdateButton.Text = SSConstLanguage.LanguageData.Get("PAR_UPDATE");
            lblCautionListButton.Text = SSConstLanguage.LanguageData.Get("CAUTION_TITLE");
            ToplblName.Text = SSConstLanguage.LanguageData.MainTitleHelpDisplayName;
            // Keeps the label right-aligned: with a form width of 1000, a label width of 200 and
            // _RIGHT_SPACE of 10, X becomes 790. It runs after the text is set so it uses the
            // label's width at that point.
            ToplblName.Location = new Point(this.Width - ToplblName.Width - _RIGHT_SPACE, ToplblName.Location.Y);
        }

        /// <summary>
        /// 設定処理
        /// </summary>
        /// <param name="menuItem"></param>
        private void _MenuSetting_Exec(ToolStripMenuItem menuItem)
        {
            // Opened before the switch, so it exists even when the key matches no case.
            SQLiteConnection conn = null;
            try
            {
                conn = SQLCommon.OpenDataBese(true);
                // ツールバーメニューキー取得
                string keyName = SSCommon.TryParseString(menuItem);

                // 子画面起動パターン
                switch (MainDataList.MainMenuItems[keyName])
                {
                    // Only the search, association and failure-exchange cases change the first
                    // group node's state image; the other cases leave it as it is.
                    case "SETTING_SEARCH":
                        // 端末検索
                        _TreeMenuFirstGroupNode.StateImageIndex = 1;    // 検索管理番号ツリー項目の小アイコンを設定
                        _SwitchShowChildForm(null, MainDataList.MainMenuItems[keyName],
                            new TerminalSearch(conn),
                            SSConst.MainPanel.None, conn);
                        break;

                    case "SETTING_ASS":
                        // 設定関連付け
                        _TreeMenuFirstGroupNode.StateImageIndex = 0;    // 検索管理番号ツリー項目の小アイコンを設定
                        _SwitchShowChildForm(null, MainDataList.MainMenuItems[keyName],
                            new ListSettingAssociation(),
                            SSConst.MainPanel.None, conn);
                        break;

                    // A StateImageIndex of -1 shows no state image on the tree node.
                    case "SETTING_CHANGE":
                        // 故障交換
                        _TreeMenuFirstGroupNode.StateImageIndex = -1;
                        _SwitchShowChildForm(null, MainDataList.MainMenuItems[keyName],
                            new ListFailureTerminalChange(),
                            SSConst.MainPanel.None, conn);
                        break;

                    case "SETTING_TER_REF":
                        // 端末情報参照
                        _SwitchShowChildForm(null, MainDataList.MainMenuItems[keyName],
                            new ListSettingFileDownload(),
                            SSConst.MainPanel.None, conn);
                        break;

                    case "SETTING_TER_SETTING":
                        // 端末情報設定
                        _SwitchShowChildForm(null, MainDataList.MainMenuItems[keyName],
                            new ListSettingFileUpload(),
                            SSConst.MainPanel.None, conn);
                        break;

                    // The certificate screen is built in upload mode; the local variable only
                    // carries that mode into the constructor.
                    case "SETTING_CERTIFICATE":
                        // 証明書更新
                        CertificateSelectMode languageMode = CertificateSelectMode.CertificateUpload;
                        _SwitchShowChildForm(null, MainDataList.MainMenuItems[keyName],
                            new ListCertificateUpload(languageMode),
                            SSConst.MainPanel.None, conn);
                        break;

                    case "SETTING_LOG_DOWNLOAD":
                        // ログ取得
                        _SwitchShowChildForm(null, MainDataList.MainMenuItems[keyName],
                            new LogDownLoad(conn),
                            SSConst.MainPanel.None, conn);
                        break;

                    case "SETTING_ACCESS_CONTROL_LOG_DOWNLOAD":
                        // アクセスコントロールログ取得
                        _SwitchShowChildForm(null, MainDataList.MainMenuItems[keyName],
                                                                                              new AccessControlLogDownload(conn),
                                                                                              SSConst.MainPanel.None, conn);
                        break;

                    // Unlike the other settings, notification management opens as a modal dialog
                    // and is disposed when it closes, without changing the child screen.
                    case "SETTING_NOTIFICATION_MANAGEMENT":
                        using (var dialog = new NotificationManagement(conn))
                        {
                            dialog.ShowDialog();
                        }
                        break;
                }
            }
            finally
            {
                SQLCommon.CloseDataBese(ref conn);
            }

        }

        /// <summary>
        /// ヘルプ処理
        /// </summary>
        /// <param name="menuItem"></param>
        private void _MenuHelp_Exec(ToolStripMenuItem menuItem, bool bEditFlag, DialogResult dResult)
        {
            // The connection is opened for every help command, though only the log-get screen uses
            // it.
            SQLiteConnection conn = null;
            try
            {
                conn = SQLCommon.OpenDataBese(true);
                // ツールバーメニューキー取得
                string keyName = SSCommon.TryParseString(menuItem);

                // 子画面起動パターン
                switch (MainDataList.MainMenuItems[keyName])
                {
                    // The version dialog is modal with this form as owner.
                    case "HELP_VER":
                        var frmAppVersion = new AppVersion();
                        frmAppVersion.ShowDialog(this);
                        // When the caller passes No, the saved edit flag is written back and the
                        // method returns; the finally block still closes the connection.
                        if (DialogResult.No == dResult)
                        {
                            SSCommon.g_EditFlag = bEditFlag;
                            return;

                        }
                        break;

                    // Shown as an MDI child screen through the same switching path as the other
                    // menus.
                    case "HELP_SUPPORT_TOOL_LOG_GET":
                        _SwitchShowChildForm(null, MainDataList.MainMenuItems[keyName],
                            new SupportToolLogGet(),
                            SSConst.MainPanel.None, conn);
                        break;
                }
            }
            finally
            {
                SQLCommon.CloseDataBese(ref conn);
            }

        }

        #endregion

        /// <summary>
        /// メッセージダイアログの終了
        /// </summary>
        private void EndMsgForm()
        {
            // Waits half a second, closes the message dialog, then stops the thread that was
            // showing it.
            try
            {
                // 少し間隔時間を入れる ※ 0.5秒
                Thread.Sleep(500);

                // メッセージダイアログ終了
                SSCommon.MsgDialogEnd();

                // m_Thread is set to null after the stop attempt so a later call does not try to
                // stop it again.
                if (m_Thread != null)
                {
                    // ダイアログを表示しているスレッドを終了
                    if (m_Thread.IsAlive)
                    {
                        // バックグラウンドで動作しているスレッドは、メインのスレッドが終了したとき終了するようにする。
                        // これを指定したスレッドは、プロセスが終了しない
                        m_Thread.IsBackground = true;
                        // Abort is reached only for a thread that is still alive.
                        m_Thread.Abort();
                    }
                    m_Thread = null;
                }
            }
            catch (ThreadStateException tex)
            {
                // A thread-state error is logged and the thread reference cleared, and processing
                // continues without rethrowing.
                m_Thread = null;

                // ThreadStateExceptionが発生してもProcessingkは中止しない
                SSCommon.WriteLog("ThreadStateException::Parent::" +
                                  System.Reflection.MethodInfo.GetCurrentMethod().Name + "::NoThrow::" +
                                  tex.ToString());
            }
            catch (Exception cEx)
            {
                // Any other exception is logged with this method's name and rethrown to the
                // caller.
                SSCommon.WriteLog("Exception::Parent::" +
                                  System.Reflection.MethodBase.GetCurrentMethod().Name + "::" +
                                  cEx.ToString());

                throw;
            }
        }

        /// <summary>
        /// 入力項目スタイル定義ファイルの処理(システム用)
        /// 
        /// 戻る説明：
        /// 　true：ファイルが存在する	
        /// 　false:ファイルが存在しない
        /// </summary>
        /// <returns></returns>
        private bool InputItemStyleFileLoad()
        {
            // Stays false until the whole file has been read, so it is true only when the file
            // exists and parsing finishes.
            bool bFileExeChk = false;
            try
            {
                string FilePath;
                // Carries the KEYNAME of the current STYLE element from the attribute loop to the
                // storage step below.
                string strKeyName = string.Empty;

                // ファイルパス取得
                FilePath = SSCommon.g_ApplicationPath + @"\Config\InputItemStyle.XML";

                // ファイル存在チェック
                bFileExeChk = System.IO.File.Exists(FilePath);
                // A missing file is logged and reported as false rather than raised.
                if (bFileExeChk == false)
                {
                    SSCommon.WriteLog("Error::SSCommon::" + MethodInfo.GetCurrentMethod().Name + "::FileNotFound=[" + FilePath + "]");
                    return bFileExeChk;
                }

                using (FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
                {
                    using (XmlTextReader xtr = new XmlTextReader(fs))
                    {
                        // DTDs are skipped and no external resources are resolved while reading
                        // this file.
                        xtr.DtdProcessing = DtdProcessing.Ignore;
                        xtr.XmlResolver = null;

                        //終端に達するまで繰り返す
                        while (xtr.Read())
                        {
                            // Skips whitespace, comments and processing instructions so the checks
                            // below see a content node.
                            xtr.MoveToContent();

                            //要素名がSTYLEの時
                            if (xtr.LocalName == "STYLE" && xtr.NodeType == XmlNodeType.Element &&
                                xtr.HasAttributes == true)
                            {
                                // A fresh entry is built for each STYLE element; attributes it
                                // lacks keep their default values.
                                InputStyleList stObj = new InputStyleList();
                                int intCnt;
                                for (intCnt = 0; intCnt < xtr.AttributeCount; intCnt++)
                                {
                                    // Attributes are read by position and dispatched by name;
                                    // numeric and boolean values go through the TryParse helpers.
                                    xtr.MoveToAttribute(intCnt);

                                    // 属性値の取得
                                    switch (xtr.Name)
                                    {
                                        case "KEYNAME":
                                            strKeyName = xtr.Value;
                                            break;

                                        case "MAXINPUT":
                                            stObj.MaxInput = SSCommon.TryParseInt32(xtr.Value);
                                            break;

                                        case "MININPUT":
                                            stObj.MinInput = SSCommon.TryParseInt32(xtr.Value);
                                            break;

                                        case "MAXLENGTH":
                                            stObj.MaxLength = SSCommon.TryParseInt32(xtr.Value);
                                            break;

                                        case "MINLENGTH":
                                            stObj.MinLength = SSCommon.TryParseInt32(xtr.Value);
                                            break;

                                        case "DATATYPE":
                                            stObj.DataType = xtr.Value;
                                            break;

                                        case "REQUIRED":
                                            stObj.InputRequired = SSCommon.TryParseBoolean(xtr.Value);
                                            break;

                                        case "COPYKIND":
                                            stObj.CopyKind = SSCommon.TryParseInt32(xtr.Value);
                                            break;

                                        case "ITEMFLAG":
                                            stObj.ItemFlag = xtr.Value;
                                            break;

                                        case "CONSISTENCY":
                                            stObj.Consistency = SSCommon.TryParseBoolean(xtr.Value);
                                            break;

                                        case "DUPLICATE":
                                            stObj.Duplicate = SSCommon.TryParseBoolean(xtr.Value);
                                            break;

                                        case "COMBOITEM":
                                            stObj.ComboItem = xtr.Value;
                                            break;

                                        case "ISPASSWORD":
                                            stObj.IsPassword = SSCommon.TryParseBoolean(xtr.Value);
                                            break;

                                        case "ISPERSONALINFO":
                                            stObj.IsPersonalInfo = SSCommon.TryParseBoolean(xtr.Value);
                                            break;

                                        default:
                                            // An unknown attribute is logged and ignored; the rest
                                            // of the element is still read.
                                            SSCommon.WriteLog("Error::Parent::" +
                                                              System.Reflection.MethodInfo.GetCurrentMethod().Name + "::xtr.Name=[" +
                                                              xtr.Name + "] Nothing");
                                            break;
                                    }
                                }

                                // データ格納
                                if (!string.IsNullOrEmpty(strKeyName))
                                {
                                    // The first entry for a key wins; a later STYLE with the same
                                    // KEYNAME, such as a second "A", is logged as a duplicate and
                                    // dropped. Entries already in InputStyle are kept, so loading
                                    // twice logs every key as a duplicate.
                                    if (!MainDataList.InputStyle.ContainsKey(strKeyName))
                                    {
                                        MainDataList.InputStyle.Add(strKeyName, stObj);
                                    }
                                    else
                                    {
                                        SSCommon.WriteLog("Error::Parent::" +
                                                          System.Reflection.MethodInfo.GetCurrentMethod().Name + "::strKeyName=[" +
                                                          strKeyName + "] Dupulicate");
                                    }

                                    // Reset after storing so that a following STYLE element with
                                    // no KEYNAME is not saved under this element's key.
                                    strKeyName = null;
                                }
                                else
                                {
                                    // A STYLE element with no KEYNAME is logged and its parsed
                                    // values are discarded.
                                    SSCommon.WriteLog("Error::Parent::" +
                                                          System.Reflection.MethodInfo.GetCurrentMethod().Name + "::strKeyName=[" +
                                                          strKeyName + "] Nothing");
                                }
                            }
                        }
                    }
                }
                // Reached only after the reader has consumed the whole file.
                bFileExeChk = true;
            }
            catch (Exception)
            {
                // Any read or parse error goes to the caller unchanged.
                throw;
            }
            return bFileExeChk;
        }
    }
}
