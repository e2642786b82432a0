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
using SupportTool.SQLite;
using System.Security.Cryptography;
using System.Net.Sockets;
using SupportTool.Transmissions;
using CtrlProj = SupportTool.Controls.Project;
using TransConst = SupportTool.Transmissions.TransConst;
using TransMng = SupportTool.Transmissions.TransMng;
using DravoDex.Lw;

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
        /// Message keys: each constant's value is the key text itself, used to look up the
        /// displayed message.
        /// </summary>
        private const string MSG_WAR_ASSOC_UPGRADE_FIRMWARE = "MSG_WAR_ASSOC_UPGRADE_FIRMWARE";

        private const string MSG_WAR_ASSOC_UPGRADE_FIRMWARE_IXG = "MSG_WAR_ASSOC_UPGRADE_FIRMWARE_IXG";

        private const string MSG_CONF_ASSOC_DIFF_TOU_ROOM = "MSG_CONF_ASSOC_DIFF_TOU_ROOM";

        /// <summary>
        /// Worker thread for device operations, kept as a field so it outlives the method that
        /// starts it.
        /// </summary>
        private System.Threading.Thread m_Thread;
        
        /// <summary>
        /// Fomr
        /// </summary>
        private Form m_Form;

        /// <summary>
        /// Width allowance for the vertical scroll bar of a grid.
        /// </summary>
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

        #endregion

        #region ========== コントロール ==========
        /// <summary>
        /// Designer-created controls; their layout and properties are set in InitializeComponent.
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
        /// Grid of configured devices, using the COL_SETTING_* column indexes; COL_SETTING_SORT is
        /// the last of COLS_SET_COUNT (12) columns.
        /// </summary>
        private SupportTool.Controls.BaseGrid gdSettingList;
        /// <summary>
        /// Grid of devices found on the network, using the COL_TER_* indexes;
        /// COL_TER_FIRMWAREVERSION is the last of COLS_TER_COUNT (13) columns.
        /// </summary>
        private SupportTool.Controls.BaseGrid gdTerList;
        /// <summary>
        /// Grid that shows pairing results, laid out with the COL_RE_* column indexes.
        /// </summary>
        private SupportTool.Controls.BaseGrid gdAssociationList;
        private System.Windows.Forms.CheckBox chkAnotherNet;
        private SupportTool.Controls.BaseTextBoxNoEdit txtAdminPW;
        private System.Windows.Forms.Label lblAdminPW;
        private SupportTool.Controls.BaseTextBoxNoEdit txtAdminID;
        private System.Windows.Forms.Label lblAdminID;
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
            // The constructor runs the whole screen setup inside one try so that any failure is
            // written to the log with this method's name and then rethrown; the form is never
            // handed back half built.
            try
            {
                InitializeComponent();

                // グリッド設定
                InitializeGrid();

                //フォント/テキスト設定
                InitializeFontAndLabelText();

                // The shared click-check flag is reset here, before any handler is wired, so a
                // value left over from another screen cannot affect this one.
                SSCommon.g_CheckClick = false;

                //入力文字制限
                this.txtMacAddress.InputMask = "^[0-9A-Fa-f:]+$";

                // (Reference)ID/PW情報(のちに機器設定情報管理機能にかかわるデータとなります)
                this.txtAdminID.KeyName = "BI_ADMIN_ID";
                // The key names tie these two boxes to the admin ID and password entries; the
                // password box is then put into password input mode so typed characters are
                // masked.
                this.txtAdminPW.KeyName = "BI_ADMIN_PASS";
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

                // KeyPress on the MAC box works alongside the input mask set above; the mask only
                // admits hex digits and colons, e.g. "00:1A:2B:3C:4D:5E".
                this.txtMacAddress.KeyPress += new KeyPressEventHandler(txtMacAddress_KeyPress);

                // Starting state: network search is selected, so the MAC address box stays
                // disabled; the ID/password check box is usable but the ID and password boxes stay
                // disabled until it is ticked, through chkIdPassword_CheckedChanged.
                this.rbTerNet.Checked = true;
                this.txtMacAddress.Enabled = false;
                this.chkIdPassword.Enabled = true;
                this.txtAdminID.Enabled = false;
                this.txtAdminPW.Enabled = false;

                // Both grids report AfterFilter so the screen can react after a column filter
                // changes which rows are visible.
                this.gdSettingList.AfterFilter += new EventHandler(gdSettingList_AfterFilter);
                this.gdTerList.AfterFilter += new EventHandler(gdTerList_AfterFilter);

                // MouseUp is used instead of Click here, so the handlers run once the mouse button
                // is released on these grids.
                this.gdSettingList.MouseUp += new MouseEventHandler(gdSettingList_MouseClick);
                this.gdAssociationList.MouseUp += new MouseEventHandler(gdAssociationList_MouseClick);
                this.gdTerList.KeyDown += new KeyEventHandler(gdTerList_KeyDown);

                // Work that needs the window on screen is left to the Shown event rather than done
                // here in the constructor.
                this.Shown += new EventHandler(TerminalSearch_Shown);

                // システム名追加 #734380
                this.Text = Commons.SSConstLanguage.LanguageData.TitleFailTerminal + "] - [" + Commons.SSConstLanguage.LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;

                // The grids are emptied only after InitializeGrid has set their rows and columns,
                // so the clear works on the layout defined above rather than on the designer
                // defaults.
                ClearGridData();

                // The another-network check box is always hidden on this screen; SetControlText
                // then applies the texts for this form's controls by form name.
                this.chkAnotherNet.Visible = false;
                SSCommon.SetControlText(Controls, Name);

            }
            catch (Exception e)
            {
                // The log line has the form
                // "Exception::ListSettingAssociation::<method>::<exception>", so entries can be
                // searched by screen and method.
                SSCommon.WriteLog("Exception::ListSettingAssociation::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + e);
                throw;
            }
        }
        #endregion
    }
    #endregion
}
