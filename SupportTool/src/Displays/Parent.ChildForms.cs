/*
 * Switches the MDI child window shown in the main form and rebuilds the terminal-selection panel
 * (ShowTerminalPanel) that matches it. A generic screen goes through _SwitchShowChildForm, which
 * closes the other children, clears the terminal panel, builds the panel for the requested
 * MainPanel value, hooks caution-list updates and then calls _ChildFormShow. _ChildFormShow stores
 * the screen's tag and name in SSCommon.g_NextSelectTag/g_NextSelectName, keeps the form in
 * m_PersonalForm and the panel type in _selPanel, and then shows it. The list-setting path reuses
 * an open ListSetting, reconfigures its grid from g_NextSelectName and chooses the panel from the
 * column that the grid reports. The paging and link-move helpers always act on MdiChildren[0].
 */
using System;
using System.Collections.Generic;
using DravoDex.Net.Application;
using System.Linq;
using System.Windows.Forms;
using System.Data.SQLite;
using SupportTool.Forms;
using SupportTool.Ixg.Displays;
using System.Drawing;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Commons;
using SupportTool.Ixg.Controls;
using static SupportTool.Commons.SSConstLanguage;

namespace SupportTool.Displays
{
    public partial class Parent : ParentDisplay
    {
        /// <summary>
        /// 一覧画面の切替(メイン画面)
        /// </summary>
        private void _SwitchShowChildForm_ListSetting(
            string screenKeyTag,
            string screenKeyName,
            SQLiteConnection SqlConn,
            ChildDisplay childForm)
        {
            //子ウィンドウ初期化
            if (childForm == null
            || !(childForm is ListSetting))
            {
                //他の子ウィンドルを終了する。
                this.CloseMdiChildren();

                //子ウィンドウ生成
                ListSetting tcForm = new ListSetting();
                // MainPanel.None is passed here, so _selPanel starts as None; the real panel is
                // chosen later by the switch on wstrSelectName, once the grid has reported which
                // column group is active.
                _ChildFormShow(screenKeyTag, screenKeyName, tcForm, SSConst.MainPanel.None);

                //端末(サーバ、子機、Multi、Panasonic製品)区分
                SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
                // From here on, the method works on the new form when one was created, or on the
                // ListSetting that is already open.
                childForm = tcForm;
            }

            // The tree node text is looked up with screenKeyName, so the name must be a key of
            // MainDataList.TreeMenuNodes for this log line to be built.
            AppCommon.Logger.Debug($"childForm Name=[{screenKeyName}],"
                   + $"Node=[{MainDataList.TreeMenuNodes[screenKeyName].NodeText}] : Open screen");

            // Filled through the ref argument of SwitchColVisible; it decides both the window
            // title and which terminal panel is built below.
            string wstrSelectName = string.Empty;

            // The child must hold a control named "gdSysConf" of type SystemConfigGrid, because
            // the explicit cast does not allow any other control type. The column name is read
            // from the global, which _ChildFormShow set only when a new form was created above;
            // when a ListSetting is reused, it holds whatever value was stored before this call.
            var wstcC1Sys = (SystemConfigGrid)childForm.Controls["gdSysConf"];
            var wstrNextSelectName = SSCommon.g_NextSelectName;

            // BeginUpdate is paired with EndUpdate in the finally block, so the grid is unlocked
            // even when loading the data or switching columns throws.
            try
            {
                // ロック中にする
                wstcC1Sys.BeginUpdate();

                // フィルタクリア
                _ChildDisplayGridClearFilter(childForm);

                // グリッドデータ設定（BI、IN FMの不要な列を非表示）
                wstcC1Sys.IsSetGridData(SqlConn, SSCommon.g_NextSelectTag, SSCommon.g_NextSelectName);

                // 列の表示、非表示切り替え
                wstcC1Sys.SwitchColVisible(wstrNextSelectName, ref wstrSelectName);

                // Takes the first two characters of the column name as its group prefix, for
                // example "BI_NODE_NO" gives "BI". A name shorter than two characters makes
                // Substring throw.
                string wstrPrefix = wstrNextSelectName.Substring(0, 2);

                // Only the BI_NODE_NO column shows the optional rows and enables user-name
                // registration. It also paints grid row 2 of that column with the required colour;
                // every other column resets that cell to the default colour.
                if (wstrNextSelectName.Equals("BI_NODE_NO"))
                {
                    // The true flag, together with the prefix and the column name, tells the grid
                    // to show the rows tied to this column group.
                    wstcC1Sys.SwitchRowVisible(true, wstrPrefix, wstrNextSelectName);
                    wstcC1Sys.UserNameRegistEnabled(SqlConn, true);
                    wstcC1Sys.GetCellRange(2, wstcC1Sys.Cols["BI_NODE_NO"].Index)
                             .StyleNew.ForeColor = SSConst.m_Required;
                }
                else
                {
                    // Same call as in the BI_NODE_NO branch, but with false, so those rows are
                    // hidden and user-name registration is disabled.
                    wstcC1Sys.SwitchRowVisible(false, wstrPrefix, wstrNextSelectName);
                    wstcC1Sys.UserNameRegistEnabled(SqlConn, false);
                    wstcC1Sys.GetCellRange(2, wstcC1Sys.Cols["BI_NODE_NO"].Index)
                             .StyleNew.ForeColor = SSConst.m_ColorDefault;
                }
            }
            finally
            {
                // Moves the selection to row 0 of the requested column before the grid is
                // unlocked. The column name must exist in Cols, or the index lookup fails inside
                // the finally block.
                wstcC1Sys.Select(wstcC1Sys.GetCellRange(0, wstcC1Sys.Cols[wstrNextSelectName].Index));
                wstcC1Sys.EndUpdate();
            }

            //タイトル設定
            childForm.Text = MainDataList.TreeMenuNodes[wstrSelectName].NodeText + "] - ["
                           + LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;

            //各設定データを表示
            switch (wstrSelectName)
            {
                // Maps the column name returned by SwitchColVisible to the terminal panel shown
                // above the tree menu. No form is passed, so SwitchMainPanel receives tcForm =
                // null. Names not listed here fall to the default case and hide the panel.
                case "BI_NODE_NO"://基本パラメータ
                    this.SwitchMainPanel(SSConst.MainPanel.Base, SqlConn);
                    break;
                case "BI_TIMEZONE_VER2"://日付・時刻設定
                    this.SwitchMainPanel(SSConst.MainPanel.DateSetting, SqlConn);
                    break;
                case "BI_SYSTEM_EXTEND_MODE"://システム拡張パラメータ
                    this.SwitchMainPanel(SSConst.MainPanel.System, SqlConn);
                    break;
                case "NE_ADDRESS_SET_METHOD"://IPアドレス設定
                    this.SwitchMainPanel(SSConst.MainPanel.IP, SqlConn);
                    break;
                // Maps explicitly to None, which has the same effect as the default case: the
                // terminal panel is hidden.
                case "SI_USR_SOUND_SET"://ユーザ設定音設定
                    this.SwitchMainPanel(SSConst.MainPanel.None, SqlConn);
                    break;
                // ListElectricKeySetting builds its panel from the form's
                // NewIxSelectPanelPartsList. Because no form is passed here, tcForm is null in
                // SwitchMainPanel, no panel is added, and Visible is not changed by that case.
                case "FU_UNLOCK_SOUND"://電気錠設定
                    this.SwitchMainPanel(SSConst.MainPanel.ListElectricKeySetting, SqlConn);
                    break;
                case "NE_MCAST_IPV4_ADDR_1"://マルチキャスト設定
                    this.SwitchMainPanel(SSConst.MainPanel.Multi, SqlConn);
                    break;
                case "FU_HTTPS_SERVER_CERTIFICATE_NAME"://HTTPS設定
                    this.SwitchMainPanel(SSConst.MainPanel.HTTPS, SqlConn);
                    break;
                case "FU_SECURITY_IEEE802.1X"://IEEE802.1x設定
                    this.SwitchMainPanel(SSConst.MainPanel.IEEE802, SqlConn);
                    break;
                // ListContactInput, like the two toilet cases below, falls in SwitchMainPanel's
                // SelectLinkPanel group, so it gets a link panel without the SQLite connection.
                case "CU_CONTACT_INPUT_1_NAME"://接点入力設定
                    this.SwitchMainPanel(SSConst.MainPanel.ListContactInput, SqlConn);
                    break;
                case "FU_TOILET_NOTICE_1_NAME"://トイレ使用中通知設定
                    this.SwitchMainPanel(SSConst.MainPanel.ListToiletNotice, SqlConn);
                    break;
                case "FU_TOILET_CONNECTED_CHANNEL"://トイレ接続完了通知設定
                    this.SwitchMainPanel(SSConst.MainPanel.ListToiletConnected, SqlConn);
                    break;
                case "BI_ADMIN_ID"://管理IDとパスワード
                    this.SwitchMainPanel(SSConst.MainPanel.IdPass, SqlConn);
                    break;
                case "NE_SIP_SIGNALING_PORT"://SIP設定
                    this.SwitchMainPanel(SSConst.MainPanel.Sip, SqlConn);
                    break;
                case "NE_PICTURE_DELIVERY_USE"://映像送信設定
                    this.SwitchMainPanel(SSConst.MainPanel.ListVideo, SqlConn);
                    break;
                case "NE_AUDIO_ENCODER"://音声コーデック設定
                    this.SwitchMainPanel(SSConst.MainPanel.ListAudio, SqlConn);
                    break;
                case "NE_AUDIO_TOS_VALUE"://パケット設定
                    this.SwitchMainPanel(SSConst.MainPanel.Packet, SqlConn);
                    break;
                // The NTP column selects the Ntp panel, which is in the SelectListPanel group of
                // SwitchMainPanel.
                case "NE_NTP_USE_FLAG":

                    //NTP設定
                    this.SwitchMainPanel(SSConst.MainPanel.Ntp, SqlConn);
                    break;
                case "PA_PAGING_MAX":// 基本設定
                    this.SwitchMainPanel(SSConst.MainPanel.BasicSetting, SqlConn);
                    break;
                case "PA_CONTACT_INPUT1_DST_TARGET":// ページング受信
                    this.SwitchMainPanel(SSConst.MainPanel.PagingSetting, SqlConn);
                    break;
                case "FU_PAGING_MAX":// ページング・アナウンス設定
                    this.SwitchMainPanel(SSConst.MainPanel.Paging, SqlConn);
                    break;
                case "CA_CALLBTN_FUNC"://通話先設定
                    this.SwitchMainPanel(SSConst.MainPanel.CallBasic, SqlConn);
                    break;
                case "CA_TOF_SENSOR_FUNC"://近接センサー通話設定
                    this.SwitchMainPanel(SSConst.MainPanel.TofSensor, SqlConn);
                    break;
                case "FU_SMTP_SERVER_NAME"://メール設定
                    this.SwitchMainPanel(SSConst.MainPanel.Mail, SqlConn);
                    break;
                case "FU_USE_CGI"://VoIP通話端末連動設定
                    this.SwitchMainPanel(SSConst.MainPanel.Cgi, SqlConn);
                    break;
                case "FU_LOCATION_MESSAGE_TALK_NO":// 現場表示装置連動設定
                    this.SwitchMainPanel(SSConst.MainPanel.LocationMsg, SqlConn);
                    break;
                case "FU_SCREEN_MODE":// 上下映像切替設定
                    this.SwitchMainPanel(SSConst.MainPanel.Screen, SqlConn);
                    break;
                case "TS_ABSENCE_TRANSFER":// 不在案内設定
                    this.SwitchMainPanel(SSConst.MainPanel.Absence, SqlConn);
                    break;
                case "TS_DELAY_TRANSFER":// ボタン押下の遅延転送設定
                    this.SwitchMainPanel(SSConst.MainPanel.Dely, SqlConn);
                    break;
                case "TS_PERMISSION_LOCK":// IXG転送先切替許可設定
                    this.SwitchMainPanel(SSConst.MainPanel.Permission, SqlConn);
                    break;
                case "DS_PRIVACY_SETTING":// プライバシーボタン設定
                    this.SwitchMainPanel(SSConst.MainPanel.Privacy, SqlConn);
                    break;
                case "DS_HS_SND_SOUND_VOLUME":// 音量調整設定
                    this.SwitchMainPanel(SSConst.MainPanel.ListSound, SqlConn);
                    break;
                case "DS_MAX_CALL_TIME":// 通話時間設定
                    this.SwitchMainPanel(SSConst.MainPanel.CallSetting, SqlConn);
                    break;
                case "DS_LCD_BRIGHTNESS":// インターホン機能設定
                    this.SwitchMainPanel(SSConst.MainPanel.Intercom, SqlConn);
                    break;
                case "DS_BACKLIGHT_COMPENSATION":// カメラ機能設定
                    this.SwitchMainPanel(SSConst.MainPanel.CameraSetting, SqlConn);
                    break;
                case "DS_AUTO_LINE_SUPERVISION_INTERVAL":// モニタリング設定
                    this.SwitchMainPanel(SSConst.MainPanel.MonitorSetting, SqlConn);
                    break;
                case "ME_IPV4_SYSLOG_ADDR":// Syslog設定
                    this.SwitchMainPanel(SSConst.MainPanel.Syslog, SqlConn);
                    break;
                default:
                    this.SwitchMainPanel(SSConst.MainPanel.None, SqlConn);
                    break;
            }

            (childForm as ListSetting).SwitchLblInputRequiredVisible(screenKeyName);
        }

        /// <summary>
        /// 子ウィンドウ画面切り替え
        /// </summary>
        /// <param name="screenKeyTag">子ウィンドウに紐づくtag名</param>
        /// <param name="screenKeyName"></param>
        /// <param name="tcForm">子ウィンドウ</param>
        /// <param name="tsSelect">子ウィンドウのメイン画面切り替え</param>
        /// <param name="SqlConn"></param>
        public void SwitchShowChildForm(string screenKeyTag,
                                        string screenKeyName,
                                        ChildDisplay tcForm,
                                        SSConst.MainPanel tsSelect,
                                        SQLiteConnection SqlConn)
        {
            // Public entry point that forwards unchanged to the private implementation.
            _SwitchShowChildForm(screenKeyTag, screenKeyName, tcForm, tsSelect, SqlConn);
        }

        /// <summary>
        /// 子ウィンドウ表示処理
        /// </summary>
        /// <param name="screenKeyTag"></param>
        /// <param name="screenKeyName"></param>
        /// <param name="tcForm"></param>
        /// <param name="tsSelect"></param>
        /// <param name="SqlConn"></param>
        private void _SwitchShowChildForm(string screenKeyTag,
                                          string screenKeyName,
                                          ChildDisplay tcForm,
                                          SSConst.MainPanel tsSelect,
                                          SQLiteConnection SqlConn)
        {
            //他の子ウィンドルを終了する。
            this.CloseMdiChildren();

            //端末情報パネルクリア
            this._TerminalPanelClear();

            //各端末データを表示
            if (tsSelect == SSConst.MainPanel.None)
            {
                // With None, no terminal panel is built and the area stays hidden.
                this.ShowTerminalPanel.Visible = false;
            }
            else
            {
                // IXG child forms get their panel from SwitchIxgMainPanel, which receives the form
                // itself. Other forms go through SwitchMainPanel with the form passed in, which
                // lets the ListElectricKeySetting case read its panel parts. SwitchMainPanel
                // clears the terminal panel again before building.
                if (tcForm is IxgChildDisplayBase ixgForm)
                {
                    this.SwitchIxgMainPanel(tsSelect, ixgForm);
                }
                else
                {
                    this.SwitchMainPanel(tsSelect, SqlConn, tcForm);
                }
            }

            //警告表示
            if (tcForm is ICautionList wCautionForm)
            {
                // Shows the form's current caution list right away, then subscribes so that later
                // list changes refresh the caution icons.
                _CautionIconDisp(wCautionForm.CautionList);
                wCautionForm.OnCautionListUpdate += this._ChildDisplayOnCautionListUpdate;
            }

            //子ウィンドウ生成
            this._ChildFormShow(screenKeyTag, screenKeyName, tcForm, tsSelect);
        }

        /*
         *  【メイン画面】子ウィンドウ画面表示処理
         */

        private void _ChildFormShow(string screenKeyTag,
                                    string screenKeyName,
                                    ChildDisplay child,
                                    SSConst.MainPanel panelType)
        {
            // Publishes the selection in shared globals before the form is shown, so code that
            // reads them afterwards, such as the grid setup in the list-setting path, sees this
            // screen.
            SSCommon.g_NextSelectTag = screenKeyTag;
            SSCommon.g_NextSelectName = screenKeyName;

            // m_PersonalForm must hold this form before SetScrollPosition runs, because that
            // method casts m_PersonalForm, not its argument.
            m_PersonalForm = child;
            _selPanel = panelType;
            // Setting MdiParent makes the form an MDI child of this window; Dock.Fill lets it take
            // the whole client area.
            child.MdiParent = this;
            child.Dock = DockStyle.Fill;
            child.Show();
            // Runs after Show, so the form's controls exist when its scroll position is set.
            SetScrollPosition(child);
        }

        /// <summary>
        /// 選択画面表示位置の指定
        /// </summary>
        /// <param name="tcForm"></param>
        public void SetScrollPosition(ChildDisplay tcForm)
        {
            // Any exception is reported through SSCommon.MessageError and then rethrown, so the
            // caller still sees it.
            try
            {
                // A null form does nothing.
                if (tcForm == null) { return; }

                // ListSetting is skipped because, in the list-setting path, its title is set only
                // after _ChildFormShow returns. Other titles must contain "]", since the text
                // before the first "]" is logged; without one, IndexOf gives -1 and Substring
                // throws.
                if (!(tcForm is ListSetting))
                {
                    AppCommon.Logger.Debug($"tcForm Name=[{SSCommon.g_NextSelectName}],"
                    + $"Node=[{tcForm.Text.Substring(0, tcForm.Text.IndexOf("]"))}] : Open screen");
                }

                //端末一覧設定画面毎に切り替え
                switch (tcForm.Name.ToString())
                {
                    // Dispatch uses the form's Name property but calls through m_PersonalForm, so
                    // it relies on both referring to the same form, as they do when called from
                    // _ChildFormShow. Names not listed here leave the scroll position untouched.
                    case "LocationRegistration"://地点登録
                        ((LocationRegistration)m_PersonalForm).SetScrollPosition();
                        break;
                    case "ListFirmwareVersionUp"://ファームウェアアップデート
                        ((ListFirmwareVersionUp)m_PersonalForm).SetScrollPosition();
                        break;
                    case "ListCertificateUpload"://HTTPS証明書アップロード
                        ((ListCertificateUpload)m_PersonalForm).SetScrollPosition();
                        break;
                    case "ListSettingFileDownload"://設定データダウンロード
                        ((ListSettingFileDownload)m_PersonalForm).SetScrollPosition();
                        break;
                    case "ListSettingFileUpload"://設定データアップロード
                        ((ListSettingFileUpload)m_PersonalForm).SetScrollPosition();
                        break;
                    case "TerminalSearch"://端末検索
                        ((TerminalSearch)m_PersonalForm).SetScrollPosition();
                        break;
                    case "ListSIFFileUpload"://SISファイルアップロード
                        ((ListSIFFileUpload)m_PersonalForm).SetScrollPosition();
                        break;
                    case "ListSIFFileDownload"://SISファイルダウンロード
                        ((ListSIFFileDownload)m_PersonalForm).SetScrollPosition();
                        break;
                    case "ListFailureTerminalChange"://障害端末交換
                        ((ListFailureTerminalChange)m_PersonalForm).SetScrollPosition();
                        break;
                    case "ListSettingAssociation"://設定値参照
                        ((ListSettingAssociation)m_PersonalForm).SetScrollPosition();
                        break;
                    case "SuperVisionFileOutput"://ファイル出力
                        ((SuperVisionFileOutput)m_PersonalForm).SetScrollPosition();
                        break;
                    case "DateTimeSetting":
                        ((DateTimeSetting)m_PersonalForm).SetScrollPosition();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Logs the class and method name with the exception, then rethrows it unchanged.
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        // メイン画面の切替
        public void SwitchMainPanel(SSConst.MainPanel tsSelPanel,
                                    SQLiteConnection SqlConn,
                                    ChildDisplay tcForm = null)
        {
            try
            {
                // Records the panel type first, so _selPanel matches the request even when the
                // switch below builds nothing.
                _selPanel = tsSelPanel;
                SSCommon.WriteLog($"Debug::Parent::{System.Reflection.MethodBase.GetCurrentMethod().Name}" +
                                  $"::START SelPanel=[{_selPanel}]");

                // Resets the shared cancel flag before a new panel is built.
                SSCommon.g_isProcessCancel = false;

                //端末情報パネルクリア
                this._TerminalPanelClear();

                // Five outcomes: System hides the area; one group builds a SelectListPanel with
                // the SQLite connection; another builds a SelectLinkPanel without one;
                // ListElectricKeySetting builds an IxgSelectPanel from the form's parts; None
                // hides the area. Unknown values are only logged.
                switch (tsSelPanel)
                {
                    // System hides the panel area and builds nothing.
                    case SSConst.MainPanel.System:
                        this.ShowTerminalPanel.Visible = false;
                        break;

                    // All values from here down to ListAllPaging share one SelectListPanel branch.
                    case SSConst.MainPanel.Base:
                    case SSConst.MainPanel.IdPass:
                    case SSConst.MainPanel.Sip:
                    case SSConst.MainPanel.ListVideo:
                    case SSConst.MainPanel.ListAudio:
                    case SSConst.MainPanel.Packet:
                    case SSConst.MainPanel.Ntp:
                    case SSConst.MainPanel.BasicSetting:
                    case SSConst.MainPanel.PagingSetting:
                    case SSConst.MainPanel.Paging:
                    case SSConst.MainPanel.Mail:
                    case SSConst.MainPanel.Cgi:
                    case SSConst.MainPanel.LocationMsg:
                    case SSConst.MainPanel.Screen:
                    case SSConst.MainPanel.Absence:
                    case SSConst.MainPanel.Dely:
                    case SSConst.MainPanel.Permission:
                    case SSConst.MainPanel.Privacy:
                    case SSConst.MainPanel.ListSound:
                    case SSConst.MainPanel.CallSetting:
                    case SSConst.MainPanel.Intercom:
                    case SSConst.MainPanel.CameraSetting:
                    case SSConst.MainPanel.MonitorSetting:
                    case SSConst.MainPanel.Syslog:

                    case SSConst.MainPanel.DateSetting:
                    case SSConst.MainPanel.IP:
                    case SSConst.MainPanel.Multi:
                    case SSConst.MainPanel.IPTermAddressCreate:
                    case SSConst.MainPanel.Camera:
                    case SSConst.MainPanel.RegistCamera:
                    case SSConst.MainPanel.HTTPS:
                    case SSConst.MainPanel.IEEE802:
                    case SSConst.MainPanel.CallBasic:
                    case SSConst.MainPanel.TofSensor:
                    case SSConst.MainPanel.ListAllPaging:
                        // Each of these builds a SelectListPanel with the connection. Its callback
                        // ignores the first argument and redraws the caution icons from the list
                        // it receives.
                        this.ShowTerminalPanel.Visible = true;
                        this.m_SelListPanel = new SelectListPanel(tsSelPanel, 
                                                                  (_, list) => _CautionIconDisp(list), 
                                                                  SqlConn);
                        this.m_SelListPanel.Show();
                        // The panel height is set to the Y position of SysConfTreeMenu before the
                        // new panel is added.
                        this.ShowTerminalPanel.Height = this.SysConfTreeMenu.Location.Y;
                        this.ShowTerminalPanel.Controls.Add(this.m_SelListPanel);
                        break;

                    // List screens whose panel is a SelectLinkPanel; it gets the same caution
                    // callback but no database connection.
                    case SSConst.MainPanel.CallGroup:
                    case SSConst.MainPanel.ListUserSound:
                    case SSConst.MainPanel.ListContactInput:
                    case SSConst.MainPanel.ListContactOutput:
                    case SSConst.MainPanel.ListDoorphoneContactGroup:
                    case SSConst.MainPanel.ListCallSend:
                    case SSConst.MainPanel.ListCallToneRegist:
                    case SSConst.MainPanel.ListNwCameraEvent:
                    case SSConst.MainPanel.ListSIFSetting:
                    case SSConst.MainPanel.ListRecordingSetting:
                    case SSConst.MainPanel.ListMonitoring:
                    case SSConst.MainPanel.ListUnlockSetting:
                    case SSConst.MainPanel.ListToiletNotice:
                    case SSConst.MainPanel.ListChimeSetting:
                    case SSConst.MainPanel.ListToiletConnected:
                    case SSConst.MainPanel.ListScheduleTransfer:
                    case SSConst.MainPanel.ListSpeedDialBtn:
                        this.ShowTerminalPanel.Visible = true;
                        this.m_SelLinkPanel = new SelectLinkPanel(tsSelPanel, 
                                                                  (_, list) => _CautionIconDisp(list));
                        this.m_SelLinkPanel.Show();
                        this.ShowTerminalPanel.Height = this.SysConfTreeMenu.Location.Y;
                        this.ShowTerminalPanel.Controls.Add(m_SelLinkPanel);
                        break;

                    // Repeats the reset of _selPanel, the cancel flag and the terminal panel
                    // already done at the top of the method.
                    case SSConst.MainPanel.ListElectricKeySetting:
                        _selPanel = tsSelPanel;
                        SSCommon.g_isProcessCancel = false;

                        //端末情報パネルクリア
                        _TerminalPanelClear();

                        // tcForm is optional, so the parts list may be null; "?.Any() ?? false"
                        // treats both null and empty lists as having no parts.
                        IReadOnlyList<IxgSelectPanelPartsBase> panelParts = tcForm?.NewIxSelectPanelPartsList;
                        if (panelParts?.Any() ?? false)
                        {
                            // The panel is built from the form's parts, added to
                            // ShowTerminalPanel, arranged with ReArrange after it is added, sized
                            // to the tree menu's Y position and then made visible.
                            var panel = new IxgSelectPanel(tcForm.NewIxSelectPanelPartsList);
                            ShowTerminalPanel.Controls.Add(panel);
                            panel.ReArrange();
                            ShowTerminalPanel.Height = SysConfTreeMenu.Location.Y;
                            ShowTerminalPanel.Visible = true;
                        }

                        break;

                    // None hides the panel area.
                    case SSConst.MainPanel.None:
                        this.ShowTerminalPanel.Visible = false;
                        break;

                    default:
                        // Values not listed are only logged; the cleared panel area keeps whatever
                        // Visible state it had.
                        SSCommon.WriteLog($"Error::Parent::{System.Reflection.MethodBase.GetCurrentMethod().Name}" +
                                          $"::tsSelPanel=[{tsSelPanel}] Nothing");
                        break;
                }

                SSCommon.WriteLog($"Debug::Parent::{System.Reflection.MethodBase.GetCurrentMethod().Name}::END");

            }
            catch (Exception)
            {
                // The catch only rethrows, so exceptions reach the caller unchanged.
                throw;
            }
        }

        /// <summary>
        /// 機器区分の設定
        /// </summary>
        /// <param name="tstrNum"></param>
        public void SetDeviceTypeLabel(string tstrNum)
        {
            try
            {
                // An unknown terminal number blanks all four labels. They are still repositioned
                // below, from their now empty widths.
                if (!(MainDataList.TerminalBaseList.ContainsKey(tstrNum)))
                {
                    this.lblUnitTypeNameTitle.Text = string.Empty;
                    this.lblUnitTypeName.Text = string.Empty;
                    this.lblUnitTypeTitle.Text = string.Empty;
                    this.lblUnitType.Text = string.Empty;
                }
                else
                {
                    // Reads the terminal's BI_DEVICE_TYPE value and uses it as a key into
                    // MainDataList.DeviceTypes.
                    var wstrNum = MainDataList.TerminalBaseList[tstrNum].TerminalData["BI_DEVICE_TYPE"];
                    // An unknown device type leaves the category and type-name labels with their
                    // previous text, while the two title labels are still refreshed.
                    if (MainDataList.DeviceTypes.ContainsKey(wstrNum))
                    {
                        lblUnitTypeName.Text = MainDataList.DeviceTypes[wstrNum].Category;
                        lblUnitType.Text = MainDataList.DeviceTypes[wstrNum].TypeName;
                    }
                    lblUnitTypeNameTitle.Text = LanguageData.MainTitleUnitTypeName + ":";
                    lblUnitTypeTitle.Text = LanguageData.MainTitleUnitType + ":";
                }

                // AutoSize is turned on before the positions below are computed, so each
                // Size.Width reflects the label's current text.
                lblUnitTypeName.AutoSize = true;
                lblUnitType.AutoSize = true;

                // The four labels are chained left to right, each starting where the one before it
                // ends. For example, a name title at X=100 with width 80 puts the name at X=180;
                // if the name is 60 wide, the type title starts at 180+60+10=250, after a 10-pixel
                // gap.
                var wintLabelUnitTypeNameTitlePointX = lblUnitTypeNameTitle.Location.X;
                var wintLabelUnitTypeNameTitlePointY = lblUnitTypeNameTitle.Location.Y;
                var wintLabelUnitTypeNameTitlePointWidth = lblUnitTypeNameTitle.Size.Width;
                lblUnitTypeName.Location = new Point(wintLabelUnitTypeNameTitlePointX + wintLabelUnitTypeNameTitlePointWidth, wintLabelUnitTypeNameTitlePointY);

                var wintlblUnitTypeNamePointX = lblUnitTypeName.Location.X;
                var wintlblUnitTypeNamePointY = lblUnitTypeName.Location.Y;
                var wintlblUnitTypeNamePointWidth = lblUnitTypeName.Size.Width;
                // The only gap in the row: 10 pixels between the category value and the type
                // title.
                lblUnitTypeTitle.Location = new Point(wintlblUnitTypeNamePointX + wintlblUnitTypeNamePointWidth + 10, wintlblUnitTypeNamePointY);

                var wintlblUnitTypeTitlePointX = lblUnitTypeTitle.Location.X;
                var wintlblUnitTypeTitlePointY = lblUnitTypeTitle.Location.Y;
                var wintlblUnitTypeTitlePointWidth = lblUnitTypeTitle.Size.Width;
                // The type value sits directly after its title, on the same Y.
                lblUnitType.Location = new Point(wintlblUnitTypeTitlePointX + wintlblUnitTypeTitlePointWidth , wintlblUnitTypeTitlePointY);

            }
            catch (Exception)
            {
                // Rethrows without handling.
                throw;
            }
        }

        /// <summary>
        /// リスト画面のフィルタクリア
        /// </summary>
        /// <param name="form">子ウィンドウ画面</param>
        private void _ChildDisplayGridClearFilter(ChildDisplay form)
        {
            // Returns quietly for a null form, a form without a "gdSysConf" control, or one whose
            // "gdSysConf" control is not a SystemConfigGrid.
            if (form == null)
            {
                return;
            }
            if (!form.Controls.ContainsKey("gdSysConf"))
            {
                return;
            }
            if (!(form.Controls["gdSysConf"] is SystemConfigGrid wconGrid))
            {
                return;
            }

            // Every column loses its sort order, and its filter is reset when one is set; columns
            // without a filter are skipped by the null-conditional call.
            foreach (C1.Win.C1FlexGrid.Column col in wconGrid.Cols)
            {
                col.Sort = C1.Win.C1FlexGrid.SortFlags.None;

                col.Filter?.Reset();
            }
            return;
        }

        /// <summary>
        ///  色分け表→表示子ウィンドルに対してリンク項目に移動
        /// </summary>
        public void LinkMoveChildForm(string  tcForm, string strColName)
        {
            // tcForm here is a full type name string, not a form; it is compared with the actual
            // type of the open child.
            SSCommon.WriteLog($"Debug::Parent::{System.Reflection.MethodBase.GetCurrentMethod().Name}::START " +
                               $"tcForm:strColName=[{tcForm}:{strColName}]");

            // Works on the first MDI child, so at least one child must be open or the array index
            // fails.
            var cForm = this.MdiChildren[0];

            // A type-name mismatch is only logged. On a match, the chain below compares the name
            // with typeof(X).ToString(), which gives the full name for these types, and calls that
            // type's LinkMove with the column name.
            if (cForm.GetType().FullName.Equals(tcForm))
            {
                //端末一覧設定画面毎に切り替え
                if (cForm.GetType().FullName.Equals(typeof(ListVideoSetting).ToString()))
                {
                    ((ListVideoSetting)cForm).LinkMove(strColName);
                }
                else if (cForm.GetType().FullName.Equals(typeof(ListAudioSetting).ToString()))
                {
                    ((ListAudioSetting)cForm).LinkMove(strColName);

                }
                else if(cForm.GetType().FullName.Equals(typeof(ListUserSound).ToString()))
                {
                    ((ListUserSound)cForm).LinkMove(strColName);

                }
                else if (cForm.GetType().FullName.Equals(typeof(ListContactOutput).ToString()))
                {
                    ((ListContactOutput)cForm).LinkMove(strColName);
                }
                else if (cForm.GetType().FullName.Equals(typeof(ListDoorphoneContactGroup).ToString()))
                {
                    ((ListDoorphoneContactGroup)cForm).LinkMove(strColName);
                }
                else if (cForm.GetType().FullName.Equals(typeof(ListGroupCreate).ToString()))
                {
                    ((ListGroupCreate)cForm).LinkMove(strColName);
                }
                else if (cForm.GetType().FullName.Equals(typeof(ListCallSend).ToString()))
                {
                    ((ListCallSend)cForm).LinkMove(strColName);
                }
                else if (cForm.GetType().FullName.Equals(typeof(ListCallToneRegist).ToString()))
                {
                    ((ListCallToneRegist)cForm).LinkMove(strColName);
                }
                else if (cForm.GetType().FullName.Equals(typeof(ListNwCameraEvent).ToString()))
                {
                    ((ListNwCameraEvent)cForm).LinkMove(strColName);
                }
                else if (cForm.GetType().FullName.Equals(typeof(ListRecordingSetting).ToString()))
                {
                    ((ListRecordingSetting)cForm).LinkMove(strColName);

                }
                else if (cForm.GetType().FullName.Equals(typeof(ListMonitoring).ToString()))
                {
                    ((ListMonitoring)cForm).LinkMove(strColName);
                }
                else if (cForm.GetType().FullName.Equals(typeof(ListUnlockSetting).ToString()))
                {
                    ((ListUnlockSetting)cForm).LinkMove(strColName);
                }
                else if (cForm.GetType().FullName.Equals(typeof(ListChimeSetting).ToString()))
                {
                    ((ListChimeSetting)cForm).LinkMove(strColName);
                }
                else if (cForm.GetType().FullName.Equals(typeof(ListScheduleTransfer).ToString()))
                {
                    ((ListScheduleTransfer)cForm).LinkMove(strColName);
                }
                else if (cForm.GetType().FullName.Equals(typeof(ListSpeedDialBtn).ToString()))
                {
                    ((ListSpeedDialBtn)cForm).LinkMove(strColName);
                }
                else if (cForm.GetType().FullName.Equals(typeof(ListSoundSetting).ToString()))
                {
                    ((ListSoundSetting)cForm).LinkMove(strColName);
                }
                else if (cForm.GetType().FullName.Equals(typeof(ListSIFSetting).ToString()))
                {
                    ((ListSIFSetting)cForm).LinkMove(strColName);
                }
                else if (cForm.GetType().FullName.Equals(typeof(ListSetting).ToString()))
                {
                    ((ListSetting)cForm).LinkMove(strColName);
                }
                else
                {
                    // The child's type matched tcForm but is not one of the supported list types,
                    // so nothing moves and only an error is logged.
                    SSCommon.WriteLog($"Error::Parent::{System.Reflection.MethodBase.GetCurrentMethod().Name}::" +
                                      $"FullName=[{cForm.GetType().FullName}] Nothing");
                }
            }
            else
            {
                // Logs both the open child's type and the requested name when they differ.
                SSCommon.WriteLog($"Error::Parent::{System.Reflection.MethodBase.GetCurrentMethod().Name}::" +
                                  $"cForm.GetType().FullName:tcForm=[{cForm.GetType().FullName}:{tcForm}]" +
                                  $" tcForm Nothing");
            }

            // The end log reads MdiChildren[0] again through cForm, whichever branch was taken.
            SSCommon.WriteLog($"Debug::Parent::{System.Reflection.MethodBase.GetCurrentMethod().Name}" +
                               $"::END   cForm.GetType().FullName=[{cForm.GetType().FullName}]");
        }

        /// <summary>
        /// 一覧画面の前起動
        /// </summary>
        /// <param name="SqlConn"></param>
        public void ColPrevChildForm(SQLiteConnection SqlConn)
        {
            // Only children that implement IChildDisplayColPaging can page; any other child makes
            // this a no-op.
            var cForm = this.MdiChildren[0] as IChildDisplayColPaging;
            if (cForm == null)
            {
                return;
            }

            // Filters and sort orders are cleared before paging. When the child is not a
            // ChildDisplay, the cast gives null and the helper returns at once.
            _ChildDisplayGridClearFilter(cForm as ChildDisplay);

            // The child itself moves its column view back, using the given connection.
            cForm.ColPrev(SqlConn);

        }

        /// <summary>
        /// イベント前表示ボタンの処理(NWカメラ設定の時)
        /// </summary>
        /// <param name="SqlConn"></param>
        /// <param name="SelMode"></param>
        public void ColPrev2ChildForm(SQLiteConnection SqlConn, SSConst.MainPanel SelMode)
        {
            try
            {
                // The first MDI child must exist; with no child open, the index fails and the
                // exception is rethrown.
                var cForm = this.MdiChildren[0];

                // Only the ListNwCameraEvent mode acts. In that mode the child is cast directly,
                // so a child of any other type throws.
                if (SelMode == SSConst.MainPanel.ListNwCameraEvent)
                {
                    ((ListNwCameraEvent)cForm).ColEventPrev(SqlConn);
                }
            }
            catch (Exception)
            {
                // Rethrows without handling.
                throw;
            }
        }

        /// <summary>
        /// 一覧画面の次起動
        /// </summary>
        /// <param name="SqlConn"></param>
        public void ColNextChildForm(SQLiteConnection SqlConn)
        {
            // Same rule as ColPrevChildForm: a child without IChildDisplayColPaging makes this a
            // no-op.
            var cForm = this.MdiChildren[0] as IChildDisplayColPaging;

            if (cForm == null)
            {
                return;
            }

            // Clears filters and sort orders first, so the next set of columns starts unfiltered.
            _ChildDisplayGridClearFilter(cForm as ChildDisplay);

            // The child moves its column view forward, using the given connection.
            cForm.ColNext(SqlConn);
        }

        /// <summary>
        /// イベント次表示ボタンの処理(NWカメラ設定の時)
        /// </summary>
        /// <param name="SqlConn"></param>
        /// <param name="SelMode"></param>
        public void ColNext2ChildForm(SQLiteConnection SqlConn, SSConst.MainPanel SelMode)
        {
            try
            {
                // Reads the first MDI child; with no child open, the index fails and the exception
                // is rethrown.
                var cForm = this.MdiChildren[0];

                // Acts only in ListNwCameraEvent mode, with a direct cast that throws when the
                // open child is another type.
                if (SelMode == SSConst.MainPanel.ListNwCameraEvent)
                {
                    ((ListNwCameraEvent)cForm).ColEventNext(SqlConn);
                }
            }
            catch (Exception)
            {
                // Rethrows without handling.
                throw;
            }
        }
    }
}
