/*
 * Runs the pairing screen. A settings grid, a terminal grid and an association grid work together
 * so that one setting row can be linked to a terminal's MAC address, or the link can be removed.
 * AssociationExecThread runs on a worker thread. It records the pairing with state "0", adds a
 * checked row to the association grid on the UI thread, and then calls ReAssociationExecThread. It
 * raises the record to "1" only if that row's status ends up as the reflected-complete text.
 * ReleaseAssociationThread clears the MAC and the association record for each given row, then ends
 * the thread dialog for m_Thread. Callers must set m_StrDevice, m_StrIPAddress and the two
 * selected-row fields before starting either thread.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using System.Collections.Generic;
using System.Threading;
using SupportTool.Controls;
using C1.Win.C1FlexGrid;
using QuaviLin;
using System.Security.Cryptography;
using System.Net.Sockets;
using SupportTool.Transmissions;
using TransConst = SupportTool.Transmissions.TransConst;

namespace SupportTool.Displays
{
    #region ペアリング画面
    /// <summary>
    /// ペアリング一覧画面クラス
    /// </summary>
    /// <remarks>
    /// </remarks>
    public partial class ListSettingAssociation : SupportTool.Forms.ChildDisplay
    {
        #region 定数(Message)

        /// <summary>
        /// Message key whose string value is identical to its constant name.
        /// </summary>
        private const string MSG_WAR_ASSOC_UPGRADE_FIRMWARE = "MSG_WAR_ASSOC_UPGRADE_FIRMWARE";

        /// <summary>
        /// Message key whose string value is identical to its constant name.
        /// </summary>
        private const string MSG_WAR_ASSOC_UPGRADE_FIRMWARE_IXG = "MSG_WAR_ASSOC_UPGRADE_FIRMWARE_IXG";

        /// <summary>
        /// Message key whose string value is identical to its constant name.
        /// </summary>
        private const string MSG_CONF_ASSOC_DIFF_TOU_ROOM = "MSG_CONF_ASSOC_DIFF_TOU_ROOM";

        /// <summary>
        /// Worker thread handed to SSCommon.ThreadDialogEnd when AssociationExecThread fails early
        /// and when ReleaseAssociationThread finishes.
        /// </summary>
        private System.Threading.Thread m_Thread;
        
        /// <summary>
        /// Fomr
        /// </summary>
        private Form m_Form;

        private const Int32 GRID_SCROLL_WIDTH = 23;
        /// <summary>
        /// 検索実行判定フラグ
        /// </summary>
        private bool m_blnSearchRes = false;
        /// <summary>
        /// スレッド実行中判定フラグ
        /// </summary>
        private bool m_ReleaseAssociationThread = false;
        /// <summary>
        /// 登録機器のDB登録エラーメッセージ
        /// </summary>
        private bool m_MsgErrTransResultAssociation = false;
        /// <summary>
        /// ペアリング失敗エラーメッセージ
        /// </summary>
        private bool m_MsgErrAssocFail = false;
        /// <summary>
        /// 別機器操作メッセージ
        /// </summary>
        private bool m_MsgWarAssocDiffKind = false;
        /// <summary>
        /// IP重複エラーメッセージ
        /// </summary>
        private bool m_MsgErrIxsoftAddressMismatch = false;
        /// <summary>
        /// サブネットマスク不一致エラーメッセージ
        /// </summary>
        private bool m_MsgErrIxsoftSubnetMismatch = false;
        // v1.3.3.4 ファームバージョン取得用

        /// <summary>
        /// ファームウェアバージョン
        /// </summary>
        private TransConst.FirmwareVersion m_FirmwareVersion;

        // v1.3.2.3 検索対象機器用

        /// <summary>
        /// 検索対象機器一覧
        /// </summary>
        private List<string> m_checkTargetTermList;
        #endregion
        
        #region 定数

        /// <summary>
        /// 設定一覧・IPアドレス・ゲートウェイアドレス取得エラー時のChange Byメッセージ
        /// </summary>
        private const String CHANGE_NG_BY = "0.0.0.0";

        #region 設定一覧グリッド
        //========================================
        // 設定一覧グリッド
        //========================================
        /// <summary>行数の初期値</summary>
        private const Int32 ROWS_SET_COUNT = 1;
        /// <summary>固定行</summary>
        private const Int32 ROWS_SET_FIXED = 1;

        /// <summary>列数の初期値</summary>
        private const Int32 COLS_SET_COUNT = 12;
        /// <summary>固定列</summary>
        private const Int32 COLS_SET_FIEXD = 0;
        /// <summary>フリーズ列</summary>
        private const Int32 COLS_SET_FROZEN = 0;

        /// <summary>チェック</summary>
        private const Int32 COL_SETTING_SELECT = 0;
        /// <summary>棟番</summary>
        private const Int32 COL_SETTING_TOU = 1;
        /// <summary>号室</summary>
        private const Int32 COL_SETTING_ROOM = 2;
        /// <summary>機器番号</summary>
        private const Int32 COL_SETTING_NUM = 3;
        /// <summary>機器名称</summary>
        private const Int32 COL_SETTING_NAME = 4;
        /// <summary>設置場所</summary>
        private const Int32 COL_SETTING_LOCATION = 5;
        /// <summary>機器種別</summary>
        private const Int32 COL_SETTING_KIND = 6;
        /// <summary>ホスト名</summary>
        private const Int32 COL_SETTING_HOST_NAME = 7;
        /// <summary>IPアドレス</summary>
        private const Int32 COL_SETTING_IP = 8;
        /// <summary>サブネットマスク</summary>
        private const Int32 COL_SETTING_SUBNET = 9;
        /// <summary>ペアリング</summary>
        private const Int32 COL_SETTING_ASSO = 10;
        /// <summary>title除く,ソート用</summary>
        private const Int32 COL_SETTING_SORT = 11;
        #endregion

        #region 端末一覧グリッド
        //========================================
        // 端末一覧グリッド
        //========================================
        /// <summary>行数の初期値</summary>
        private const Int32 ROWS_TER_COUNT = 1;
        /// <summary>固定行</summary>
        private const Int32 ROWS_TER_FIXED = 1;

        /// <summary>列数の初期値</summary>
        private const Int32 COLS_TER_COUNT = 13;
        /// <summary>固定列</summary>
        private const Int32 COLS_TER_FIEXD = 0;
        /// <summary>フリーズ列</summary>
        private const Int32 COLS_TER_FROZEN = 0;

        /// <summary>チェック</summary>
        private const Int32 COL_TER_SELECT = 0;
        /// <summary>棟番</summary>
        private const Int32 COL_TER_TOU = 1;
        /// <summary>号室</summary>
        private const Int32 COL_TER_ROOM = 2;
        /// <summary>機器番号</summary>
        private const Int32 COL_TER_NUM = 3;
        /// <summary>機器名称</summary>
        private const Int32 COL_TER_NAME = 4;
        /// <summary>設置場所</summary>
        private const Int32 COL_TER_LOCATION = 5;
        /// <summary>機器種別</summary>
        private const Int32 COL_TER_KIND = 6;
        /// <summary>IPアドレス予約</summary>
        private const Int32 COL_TER_IPADD = 7;
        /// <summary>サブネットマスク</summary>
        private const Int32 COL_TER_SUBIPADD = 8;
        /// <summary>MACアドレス</summary>
        private const Int32 COL_TER_MAC = 9;
        /// <summary>ペアリング</summary>
        private const Int32 COL_TER_ASSO = 10;
        /// <summary>デフォルドゲートウェイ</summary>
        private const Int32 COL_TER_DEFGATEADD = 11;
        /// <summary>ファームウェア</summary>
        private const Int32 COL_TER_FIRMWAREVERSION = 12;
        #endregion

        #region 再探索グリッド
        //========================================
        // ペアリング結果表示(IPアドレス)グリッド
        //========================================
        /// <summary>行数の初期値</summary>
        private const Int32 ROWS_RE_COUNT = 1;
        /// <summary>固定行</summary>
        private const Int32 ROWS_RE_FIEXD = 1;

        /// <summary>列数の初期値</summary>
        private const Int32 COLS_RE_COUNT = 12;
        /// <summary>固定列</summary>
        private const Int32 COLS_RE_FIEXD = 0;
        /// <summary>フリーズ列</summary>
        private const Int32 COLS_RE_FROZEN = 0;

        /// <summary>チェック</summary>
        private const Int32 COL_RE_SELECT = 0;
        /// <summary>棟番</summary>
        private const Int32 COL_RE_TOU = 1;
        /// <summary>号室</summary>
        private const Int32 COL_RE_ROOM = 2;
        /// <summary>機器番号</summary>
        private const Int32 COL_RE_NUM = 3;
        /// <summary>機器名称</summary>
        private const Int32 COL_RE_NAME = 4;
        /// <summary>設置場所</summary>
        private const Int32 COL_RE_LOCATION = 5;
        /// <summary>機器種別</summary>
        private const Int32 COL_RE_KIND = 6;
        /// <summary>IPアドレス</summary>
        private const Int32 COL_RE_IP = 7;
        /// <summary>サブネットマスク</summary>
        private const Int32 COL_RE_SUBNET = 8;
        /// <summary>MACアドレス</summary>
        private const Int32 COL_RE_MAC = 9;
        /// <summary>ペアリング</summary>
        private const Int32 COL_RE_ASSO = 10;
        /// <summary>ソート用</summary>
        private const Int32 COL_RE_SORT = 11;
        #endregion

        #region 列・行の名前
        /// <summary>設定一覧グリッドの列</summary>
        private enum C1SettingList { ETOUNO = COL_SETTING_TOU, EROOMNO = COL_SETTING_ROOM, EDEVICE_TYPE = COL_SETTING_NUM, EDEVICE_NAME = COL_SETTING_NAME, ELOCATION = COL_SETTING_LOCATION, EMODEL = COL_SETTING_KIND, EADDRESS = COL_SETTING_IP, EMUSKADDRESS = COL_SETTING_SUBNET, EDATA_FILE = COL_SETTING_ASSO }
        /// <summary>設定一覧グリッドの列（スレッド用）</summary>
        private enum SetGridItem { SG_COMP = COL_SETTING_SELECT, SG_DEV = COL_SETTING_NUM, SG_IP_ADDRESS = COL_SETTING_IP, SG_TYPE = COL_SETTING_SUBNET, SG_STATUS = COL_SETTING_ASSO }
        /// <summary>設定一覧グリッドの先頭データ行</summary>
        private enum SetRowItem { ROW_COL = ROWS_SET_FIXED }
        /// <summary>設定一覧グリッドのソート列</summary>
        private enum GD_SELECT_SEARCH { VALBETO_CD_COLUMN = COL_SETTING_IP, SELECT_VALBETO_CD_COLUMN = COL_SETTING_SORT }
        /// <summary>端末一覧グリッドの列（UpdateSearchTerListが書く位置）</summary>
        private enum C2IpTermList { EUNITIPADDRESS = 5, EUNITMODELS = 6, EUNITPROGRAMVERSION = 7, EMAC = 9, EUNIT = 10, EUSER_ID = 11, EUNITMASCADDRESS = 12 }
        /// <summary>端末一覧グリッドのMAC列</summary>
        private enum GD_SEARCH_TER { VALBETO_CD = COL_TER_MAC }
        /// <summary>端末一覧・関連付け一覧グリッドの列（スレッド用）</summary>
        private enum TerGridItem { TG_CHECK = COL_TER_SELECT, TG_COMP = COL_TER_SELECT, TG_DEV = COL_TER_NUM, TG_DEVNAME = COL_TER_NAME, TG_LOCATION = COL_TER_LOCATION, TG_KINDCODE = COL_TER_KIND, TG_ADDRESS = COL_TER_IPADD, TG_SUBNET = COL_TER_SUBIPADD, TG_MAC = COL_TER_MAC, TG_STATUS = COL_TER_ASSO }
        /// <summary>端末一覧グリッドの先頭データ行</summary>
        private enum TerRowItem { ROW_COL = ROWS_TER_FIXED }
        /// <summary>関連付け一覧グリッドの列</summary>
        private enum C4ConditionAss { EBI_NODE_NO = COL_RE_NUM, EMAC = COL_RE_MAC }
        /// <summary>関連付け一覧グリッドの列</summary>
        private enum GD_ASSOCIATION { CHAECK_COLUMN = COL_RE_SELECT, TERMNUM_COLUMN = COL_RE_NUM, MAC_ADDRESS_COLUMN = COL_RE_IP, RESULT_COLUMN = COL_RE_ASSO, SELECT_ADDRESS_COLUMN = COL_RE_SORT }
        #endregion

        #endregion

        #region ========== コントロール ==========
        /// <summary>
        /// Designer component container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblTitle;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rctTitle;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox grbTerList;
        private System.Windows.Forms.RadioButton rbTerNet;
        private System.Windows.Forms.RadioButton rbTerMac;
        private System.Windows.Forms.Panel plSettingList;
        private System.Windows.Forms.Label lblSettingList;
        /// <summary>
        /// Manual MAC entry, used as the pairing MAC only when no terminal row is selected. Input
        /// is limited to hex digits and colons by the mask set in the constructor.
        /// </summary>
        private SupportTool.Controls.BaseTextBoxNoEdit txtMacAddress;
        private System.Windows.Forms.Panel plTerList;
        private System.Windows.Forms.Label lblTerList;
        private System.Windows.Forms.Panel plRelease;
        private System.Windows.Forms.Label lblRelease;
        private QuaviLin.Controls.IxButton btnReExec;
        private QuaviLin.Controls.IxButton btnExec;
        private QuaviLin.Controls.IxButton btnRelease;
        private QuaviLin.Controls.IxButton btnSearch;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblDummy;
        /// <summary>
        /// Settings grid; the row at m_IntSettingSelectRow supplies the location columns and subnet
        /// copied into the association grid.
        /// </summary>
        private SupportTool.Controls.BaseGrid gdSettingList;
        /// <summary>
        /// Terminal grid; when m_IntTerSelectRow is above zero, its MAC column is the source of the
        /// pairing MAC.
        /// </summary>
        private SupportTool.Controls.BaseGrid gdTerList;
        /// <summary>
        /// Association result grid; rows are matched by MAC in _UpdateAssociation and by row number
        /// in ReleaseAssociationThread.
        /// </summary>
        private SupportTool.Controls.BaseGrid gdAssociationList;
        private System.Windows.Forms.CheckBox chkAnotherNet;
        /// <summary>
        /// Admin password box; the constructor switches it to password input mode and starts it
        /// disabled.
        /// </summary>
        private SupportTool.Controls.BaseTextBoxNoEdit txtAdminPW;
        private System.Windows.Forms.Label lblAdminPW;
        private SupportTool.Controls.BaseTextBoxNoEdit txtAdminID;
        private System.Windows.Forms.Label lblAdminID;
        /// <summary>
        /// ID/password opt-in checkbox; its CheckedChanged handler is wired in the constructor
        /// while both ID/PW boxes start disabled.
        /// </summary>
        private System.Windows.Forms.CheckBox chkIdPassword;
        private System.Windows.Forms.Label lblTERM_SEARCH_NIC_SELECT_GUIDE;
        #endregion

        #region ========== フィールド ==========
        /// <summary>ＩＰアドレス</summary>
        private string m_StrIPAddress = String.Empty;
        /// <summary>機器名称</summary>
        private string m_StrDevice = String.Empty;

        /// <summary>設定一覧選択行</summary>
        private int m_IntSettingSelectRow = -1;
        /// <summary>端末一覧行</summary>
        private int m_IntTerSelectRow = -1;
        /// <summary>棟番</summary>
        private string m_StrTou = String.Empty;
        /// <summary>号室</summary>
        private string m_StrRoom = String.Empty;
        /// <summary>機器名称</summary>
        private string m_StrDevName = String.Empty;
        /// <summary>設置場所</summary>
        private string m_StrLocation = String.Empty;
        /// <summary>機器種別</summary>
        private string m_StrKind = String.Empty;

        /// <summary>ソート用フラグ</summary>
        private SortFlags m_SortFlag = SortFlags.Descending;

        /// <summary>送受信要求IPのメッセージタイプ</summary>
        private string m_strReqMsgType = String.Empty;
        /// <summary>送受信要求IPのMACアドレス</summary>
        private string m_strReqMacAdd = String.Empty;
        /// <summary>送受信要求IPのIPアドレス</summary>
        private string m_strReqIPaddress = String.Empty;
        /// <summary>送受信要求IPのサブネットマスク</summary>
        private string m_strReqSubAddress = String.Empty;
        /// <summary>送受信要求IPのデフォルトゲートウェイIP</summary>
        private string m_strReqDefGateWay = String.Empty;

        /// <summary>対象のMACアドレス </summary>
        private string m_strTargetMac = String.Empty;
        /// <summary>対象の機器</summary>
        private string m_strTargetTerm = String.Empty;

        /// <summary>DHCP要求結果</summary>
        private bool m_bln_DHCP_Result = true;

        /// <summary>対象の機器種別</summary>
        private string m_strTargetKind = String.Empty;

        /// <summary>整列後実行用棟号室リスト</summary>
        private Dictionary<int, List<string>> m_DicAssFile = new Dictionary<int, List<string>>();

        /// <summary>再探索対象MACリスト</summary>
        private List<string> m_aryListMac = new List<string>();
        #endregion

        #region ========== ペアリング画面を開いたときの処理 ==========

        /// <summary>
        /// Formの初期化
        /// </summary>
        /// <remarks>
        /// </remarks>
        public ListSettingAssociation()
        {
            // Any failure during construction is logged and rethrown, so the caller never receives
            // a partly set-up form silently.
            try
            {
                // Must run first: every control the following steps configure or attach handlers
                // to is created here.
                InitializeComponent();

                // グリッド設定
                InitializeGrid();

                //フォント/テキスト設定
                InitializeFontAndLabelText();

                // Resets the shared static click flag each time this screen is built, so state
                // left by another screen does not carry over.
                SSCommon.g_CheckClick = false;

                //入力文字制限
                this.txtMacAddress.InputMask = "^[0-9A-Fa-f:]+$";

                // (Reference)ID/PW情報(のちに機器設定情報管理機能にかかわるデータとなります)
                this.txtAdminID.KeyName = "BI_ADMIN_ID";
                // Key names are assigned to the ID and password boxes before password mode is
                // switched on for the password box.
                this.txtAdminPW.KeyName = "BI_ADMIN_PASS";
                // Masks typed characters in the admin password box.
                this.txtAdminPW.SetPasswordInputMode();

                // DHCP未取得端末に対する設定のイベント
                this.btnExec.Click += new EventHandler(btnExec_Click);
                // DHCP要求後の再探索のイベント
                this.btnReExec.Click += new EventHandler(btnReExec_Click);
                // 解除ボタンのイベント
                this.btnRelease.Click += new EventHandler(btnRelease_Click);
                //ラジオボタンのイベント
                this.rbTerMac.CheckedChanged += new EventHandler(rbTerMac_CheckedChanged);
                //ID/PW指定チェックボタンのイベント
                this.chkIdPassword.CheckedChanged += new EventHandler(chkIdPassword_CheckedChanged);
                // 再探索ボタンのイベント
                this.btnSearch.Click += new EventHandler(btnSearch_Click);

                // ペアリン画面の一覧が押されたときのイベント
                this.gdAssociationList.CellChecked += new RowColEventHandler(gdAssociationList.BaseGrid_CellChecked);
                // ペアリン画面の一覧が選択されたときのイベント
                this.gdAssociationList.Click += new EventHandler(gdAssociationList.BaseGrid_SelectClick);

                // Extra key filtering on the MAC box, in addition to the regular-expression input
                // mask set above.
                this.txtMacAddress.KeyPress += new KeyPressEventHandler(txtMacAddress_KeyPress);

                // Initial mode: network search is selected, so manual MAC entry stays disabled.
                // The ID/PW boxes stay disabled while the checkbox that controls them is usable.
                this.rbTerNet.Checked = true;
                this.txtMacAddress.Enabled = false;
                // Only the checkbox is enabled; the ID and password boxes below start disabled.
                this.chkIdPassword.Enabled = true;
                this.txtAdminID.Enabled = false;
                this.txtAdminPW.Enabled = false;

                // Both filterable grids get handlers that run after a filter is applied.
                this.gdSettingList.AfterFilter += new EventHandler(gdSettingList_AfterFilter);
                this.gdTerList.AfterFilter += new EventHandler(gdTerList_AfterFilter);

                // MouseUp is routed to handlers named ...MouseClick, so they run when the button
                // is released rather than on a Click event.
                this.gdSettingList.MouseUp += new MouseEventHandler(gdSettingList_MouseClick);
                this.gdAssociationList.MouseUp += new MouseEventHandler(gdAssociationList_MouseClick);
                // Keyboard handling on the terminal grid.
                this.gdTerList.KeyDown += new KeyEventHandler(gdTerList_KeyDown);

                // Work that needs the form to be visible is deferred to the Shown event.
                this.Shown += new EventHandler(TerminalSearch_Shown);

                // システム名追加 #734380
                this.Text = Commons.SSConstLanguage.LanguageData.TitleFailTerminal + "] - [" + Commons.SSConstLanguage.LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;

                // Clears grid contents only after InitializeGrid has laid out rows and columns.
                ClearGridData();

                // The another-network option is hidden on this screen.
                this.chkAnotherNet.Visible = false;
                // Called last so the form's Name-based text setup is applied after the explicit
                // Text assignment above.
                SSCommon.SetControlText(Controls, Name);

            }
            catch (Exception e)
            {
                // The method name is obtained by reflection, so the log line names the constructor
                // without a hard-coded string.
                SSCommon.WriteLog("Exception::ListSettingAssociation::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + e);
                // A bare throw keeps the original stack trace.
                throw;
            }
        }
        #endregion

        #region ========== スレッド処理 ==========
        /// <summary>
        /// 関連付け一覧の状況表示更新（スレッドから呼ぶ）
        /// </summary>
        private void _UpdateAssociationInvoke(string macAddress, string status, string subnetMask)
        {
            // Invoke blocks the worker until _UpdateAssociation finishes on the UI thread, so grid
            // updates happen in call order.
            this.Invoke(new UpdateAssociationDelegate(_UpdateAssociation), macAddress, status, subnetMask);
        }

        /// <summary>
        /// MACアドレスが一致する関連付け一覧の行に状況とサブネットマスクを表示する
        /// </summary>
        private void _UpdateAssociation(string macAddress, string status, string subnetMask)
        {
            // Starts after the fixed header rows. Every row whose MAC matches is updated, so
            // duplicate MAC rows all receive the same status.
            for (int i = gdAssociationList.Rows.Fixed; i < gdAssociationList.Rows.Count; i++)
            {
                // The comparison ignores case, so "0a:1b:..." matches a cell holding "0A:1B:...".
                if (string.Equals(macAddress, SSCommon.TryParseString(gdAssociationList.GetData(i, COL_RE_MAC)), StringComparison.OrdinalIgnoreCase))
                {
                    // Status is written before the optional subnet, so a status-only call still
                    // changes the row.
                    gdAssociationList.SetData(i, COL_RE_ASSO, status);
                    // A null or empty mask leaves the existing subnet cell as it was; callers pass
                    // an empty string to update only the status.
                    if (!string.IsNullOrEmpty(subnetMask))
                    {
                        // Overwrites the subnet copied from the settings grid when the row was
                        // added.
                        gdAssociationList.SetData(i, COL_RE_SUBNET, subnetMask);
                    }
                }
            }
        }

        /// <summary>
        /// 関連付け実行 for Thread
        /// </summary>
        /// <remarks>
        /// 選択した設定行と端末（またはMACアドレス）を連携実行リストと関連付け一覧に加え、
        /// ReAssociationExecThreadでネットワーク設定を送る。反映できたら連携実行リストを反映済みにする。
        /// </remarks>
        private void AssociationExecThread(object args)
        {
            // Takes a copy of the device number at thread start; the same value is used for both
            // WriteAssociationList calls.
            string strTermNo = m_StrDevice;
            // Row 0 is the fixed header, so a value above zero means a real terminal row is
            // selected. Its MAC is read from column 9 (EMAC, the same index as COL_TER_MAC);
            // otherwise the text box is used. Uppercasing turns "0a:1b" into "0A:1B".
            string strMac = (m_IntTerSelectRow > 0 ? SSCommon.TryParseString(gdTerList.GetData(m_IntTerSelectRow, (int)C2IpTermList.EMAC)) : txtMacAddress.Text).ToUpper();
            // Stays -1 only if the Invoke below fails, in which case the catch block returns
            // before the row is used.
            int row = -1;
            try
            {
                // Records the pairing as state "0" before any transfer; it becomes "1" only after
                // a confirmed reflection.
                SSCommon.WriteAssociationList(strTermNo, strMac, "0");
                // Grid edits are marshalled to the UI thread, and Invoke waits, so the row index
                // is set before the send step.
                this.Invoke((MethodInvoker)delegate
                {
                    // Unchecks every existing row so only the new pairing row is checked.
                    for (int i = gdAssociationList.Rows.Fixed; i < gdAssociationList.Rows.Count; i++)
                    {
                        gdAssociationList.SetData(i, COL_RE_SELECT, false);
                    }
                    // The new row's index is the old row count. For example, with one header and
                    // two data rows, Count is 3 and the new row becomes row 3.
                    row = gdAssociationList.Rows.Count;
                    gdAssociationList.Rows.Add();
                    gdAssociationList.SetData(row, COL_RE_SELECT, true);
                    // Columns 1 to 6 (building, room, device number, name, location, kind) have
                    // the same indexes in both grids, so they are copied one-to-one.
                    for (int c = COL_RE_TOU; c <= COL_RE_KIND; c++)
                    {
                        gdAssociationList.SetData(row, c, gdSettingList.GetData(m_IntSettingSelectRow, c));
                    }
                    // The IP comes from the m_StrIPAddress field, not from the settings grid.
                    gdAssociationList.SetData(row, COL_RE_IP, m_StrIPAddress);
                    // The subnet sits in column 9 of the settings grid but column 8 of the
                    // association grid, so it is copied explicitly.
                    gdAssociationList.SetData(row, COL_RE_SUBNET, gdSettingList.GetData(m_IntSettingSelectRow, COL_SETTING_SUBNET));
                    gdAssociationList.SetData(row, COL_RE_MAC, strMac);
                    // Starts in the language-specific not-executed state.
                    gdAssociationList.SetData(row, COL_RE_ASSO, SSConstLanguage.LanguageData.StGridNotExec);
                });
            }
            catch (Exception ex)
            {
                // Logs the failure with this method's name.
                SSCommon.WriteLog("Exception::ListSettingAssociation::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + ex);
                // Raises the DB-registration error flag.
                m_MsgErrTransResultAssociation = true;
                // Closes the thread dialog, then returns without sending settings; the "0" record
                // may remain.
                this.Invoke(new SSCommon.ThreadDialogEndDelegate(SSCommon.ThreadDialogEnd), new object[] { m_Thread });
                return;
            }
            // Runs on the same worker thread with the same arguments, after the row exists.
            ReAssociationExecThread(args);
            // The status cell is compared with the localized reflected-complete text; any other
            // text leaves the record at "0".
            if (SSCommon.TryParseString(gdAssociationList.GetData(row, COL_RE_ASSO)).Equals(SSConstLanguage.LanguageData.StGridRefrectComp))
            {
                // Marks the pairing as reflected.
                SSCommon.WriteAssociationList(strTermNo, strMac, "1");
            }
        }

        /// <summary>
        /// 関連付け解除 for Thread
        /// </summary>
        /// <param name="args">[0] SQLite接続, [1]以降 関連付け一覧の行番号（下の行から）</param>
        private void ReleaseAssociationThread(object args)
        {
            // Argument layout: [0] is the open SQLite connection; the remaining entries are
            // association-grid row numbers as strings.
            object[] aryArgs = (object[])args;
            // Connection used for the setting-file MAC writes below.
            System.Data.SQLite.SQLiteConnection sqlConn = (System.Data.SQLite.SQLiteConnection)aryArgs[0];
            // Cleared first, so it reads true only when every listed row was processed without an
            // exception.
            m_ReleaseAssociationThread = false;
            try
            {
                // Starts at 1 to skip the connection entry.
                for (int i = 1; i < aryArgs.Length; i++)
                {
                    // A non-numeric entry makes int.Parse throw; the loop then stops, the error is
                    // logged and the flag stays false. Passing rows bottom-up keeps the remaining
                    // indexes valid if rows are removed as they are processed.
                    int row = int.Parse((string)aryArgs[i]);
                    // The device number is read before the row is cleared, because it keys both
                    // deletions.
                    string strTermNo = SSCommon.TryParseString(gdAssociationList.GetData(row, COL_RE_NUM));
                    // Writing an empty MAC for the device clears its pairing in the setting data.
                    SSCommon.WriteSettingFileMac(sqlConn, strTermNo, string.Empty);
                    // Removes the device's association record.
                    SSCommon.DeleteAssociationList(strTermNo);
                    // Clears the grid row on the UI thread, one row at a time.
                    this.Invoke(new CLAssList(ClearAssList), row);
                }
                // Set only after the full loop completes.
                m_ReleaseAssociationThread = true;
            }
            catch (Exception ex)
            {
                // Rows handled before the failure stay released; later rows are left unchanged.
                SSCommon.WriteLog("Exception::ListSettingAssociation::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + ex);
            }
            finally
            {
                // Runs on success and on failure, so the thread dialog always closes.
                this.Invoke(new SSCommon.ThreadDialogEndDelegate(SSCommon.ThreadDialogEnd), new object[] { m_Thread });
            }
        }
        #endregion
    }
    #endregion
}
