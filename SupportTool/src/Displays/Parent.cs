/*
 * Runs the main MDI window of the support tool, which hosts one settings screen at a time beside a
 * tree menu and a mode switch. The constructor builds the controls, sets fonts, wires the tree,
 * switch, form and button events, and loads the input-style and combo-box files.
 * InitializeListAndSwitchDefaultForm then loads the system data through SystemLoad and selects the
 * first child node. TreeMenuSwitchChildForm turns the selected node's Name into a child screen:
 * first through the _ixgDisplayList table, then through a switch over setting-file keys, and
 * otherwise through _SwitchShowChildForm_ListSetting. _ChildFormReload reopens a screen after a
 * reload, using m_NodeClickCancel to hold back tree-selection handling, and the SSCommon globals
 * g_ControlUpdateValue, g_TerminalNumber, g_NodeKey and g_EditFlag carry state between these
 * steps.
 */
#define DEBUGOFF

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Dialogs;
using SupportTool.Forms;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Dialogs;
using SupportTool.Ixg.Displays;
using SupportTool.Ixg.Models;
using C1.Win.C1FlexGrid.Util;
using DravoDex.Net.Application;
using SupportTool.Ixg.Commons;
using System.Drawing.Printing;
using C1.Win.C1FlexGrid;
using System.Collections.Concurrent;

namespace SupportTool.Displays
{
    public partial class Parent : ParentDisplay
    {
        #region 定数

        //------------------------------------------------------------------
        // TreeMenu 行フォントサイズ
        //------------------------------------------------------------------
        private const float _TREEMENU_LABEL_FONT_SIZE = 11.0f;

        #endregion 定数

        #region フィールド

        /// <summary>
        /// Backing field for PersonalForm. _ChildFormReload passes it to
        /// _ChildFormReload_SwitchChildFormMenuBar, which uses its runtime type to decide which
        /// screen to build anew.
        /// </summary>
        private ChildDisplay m_PersonalForm; // 個別フォーム

        private SSConst.MainPanel _selPanel;
        private CloseMode m_CloseMode;

        //------------------------------------------------------------------
        // スレッドオブジェクト（CSV設定ファイル入出力処理停止制御判定用）
        //------------------------------------------------------------------
        private Thread m_Thread;

        //------------------------------------------------------------------
        // OnBeforeSelectネスト数カウント用
        //------------------------------------------------------------------
        private int _sysConfTreeMenuOnBeforeSelectNestCnt = 0;

        #endregion フィールド

        #region 定数

        //------------------------------------------------------------------
        // MainPanel 右余白
        //------------------------------------------------------------------
        private const int _RIGHT_SPACE = 20;

        /// <summary>
        /// Table of tree-menu keys, display types and main panel ids read by
        /// TreeMenuSwitchChildForm. The lookup uses FirstOrDefault on MenuKey, so if a key were
        /// repeated the earlier entry would win. Each DisplayType is built by
        /// Activator.CreateInstance with SqlConn as its only argument and then cast to
        /// IxgChildDisplayBase, so each type needs a constructor that accepts that one argument and
        /// must derive from that base, or creation throws. For example, selecting node "TOU" builds
        /// ListTou(SqlConn) and shows it with panel id ListTou.
        /// </summary>
        private static readonly IReadOnlyList<_IxgDisplayInfo> _ixgDisplayList = new[] {
            new _IxgDisplayInfo("LOG_DOWNLOAD", typeof(LogDownLoad), SSConst.MainPanel.LogDownLoad),
            new _IxgDisplayInfo("ACCESS_CONTROL_LOG_DOWNLOAD", typeof(AccessControlLogDownload), SSConst.MainPanel.AccessControlLogDownload),
            new _IxgDisplayInfo("THING", typeof(Thing), SSConst.MainPanel.Thing),
            new _IxgDisplayInfo("TOU", typeof(ListTou), SSConst.MainPanel.ListTou),
            new _IxgDisplayInfo("ROOM", typeof(ListRoom), SSConst.MainPanel.ListRoom),
            new _IxgDisplayInfo("ROOM_DELETE", typeof(ListRoomDelete), SSConst.MainPanel.ListRoomDelete),
            new _IxgDisplayInfo("RESIDENCE_MASTER_TERM_SETTING", typeof(ListResidenceMasterTermSetting), SSConst.MainPanel.ListResidenceMasterTermSetting),
            new _IxgDisplayInfo("MA", typeof(ListMa), SSConst.MainPanel.ListMa),
            new _IxgDisplayInfo("FULLKEY", typeof(ListFullkey), SSConst.MainPanel.ListFullkey),
            new _IxgDisplayInfo("QUICK_SELECTION", typeof(ListQuickSelection), SSConst.MainPanel.ListQuickSelection),
            new _IxgDisplayInfo("DISP", typeof(ListDisp), SSConst.MainPanel.ListDisp),
            new _IxgDisplayInfo("THUMBNAIL", typeof(ListThumbnail), SSConst.MainPanel.ListThumbnail),
            new _IxgDisplayInfo("MISC", typeof(ListMisc), SSConst.MainPanel.ListMisc),
            new _IxgDisplayInfo("GUARD_BTN_LIST", typeof(ListGuardBtnList), SSConst.MainPanel.ListGuardBtnList),
            new _IxgDisplayInfo("TOU_PAGING", typeof(ListTouPaging), SSConst.MainPanel.ListTouPaging),
            new _IxgDisplayInfo("MOBILE_CALL", typeof(ListMobileCall), SSConst.MainPanel.ListMobileCall),
            new _IxgDisplayInfo("CALL_RESTRICTION", typeof(ListCallRestriction), SSConst.MainPanel.ListCallRestriction),
            new _IxgDisplayInfo("RECEPTION_CALL", typeof(ListReceptionCall), SSConst.MainPanel.ListReceptionCall),
            new _IxgDisplayInfo("RECEPTION_MODE_NOTIFICATION", typeof(ListReceptionModeNotification), SSConst.MainPanel.ListReceptionModeNotification),
            new _IxgDisplayInfo("LCA", typeof(ListLca), SSConst.MainPanel.ListLca),
            new _IxgDisplayInfo("LCA_FLOOR", typeof(ListLcaFloor), SSConst.MainPanel.ListLcaFloor),
            new _IxgDisplayInfo("LCA_OUT", typeof(ListLcaOut), SSConst.MainPanel.ListLcaOut),
            new _IxgDisplayInfo("LCA_WELCOME", typeof(ListLcaWelcome), SSConst.MainPanel.ListLcaWelcome),
            new _IxgDisplayInfo("TEN_KEY_UNLOCK", typeof(ListTenKeyUnlock), SSConst.MainPanel.ListTenKeyUnlock),
            new _IxgDisplayInfo("UNLOCK_CARD_SETTING", typeof(ListUnlockCardSetting), SSConst.MainPanel.ListUnlockCardSetting),
            new _IxgDisplayInfo("UNLOCK_CARD_BULK_SETTING", typeof(ListUnlockCardBulkSetting), SSConst.MainPanel.ListUnlockCardBulkSetting),
            new _IxgDisplayInfo("CARD_UNLOCK_SCHEDULE", typeof(ListCardUnlockSchedule), SSConst.MainPanel.ListCardUnlockSchedule),
            new _IxgDisplayInfo("QR_UNLOCK_AREA", typeof(ListQRUnlockArea), SSConst.MainPanel.ListQRUnlockArea),
            new _IxgDisplayInfo("AUTOMATIC_OPEN_CONTACT_OUTPUT", typeof(ListAutomaticOpenContactOutput), SSConst.MainPanel.ListAutomaticOpenContactOutput),
            new _IxgDisplayInfo("ACCESS_CONTROLLER_COOPERATION", typeof(ListAccessControllerCooperation), SSConst.MainPanel.ListAccessControllerCooperation),
            new _IxgDisplayInfo("GATEWAY_INFO", typeof(ListGatewayInfo), SSConst.MainPanel.ListGatewayInfo),
            new _IxgDisplayInfo("GATEWAY_ADAPTER", typeof(ListGatewayAdapter), SSConst.MainPanel.ListGatewayAdapter),
            new _IxgDisplayInfo("PHONE_INFO_CONFIRMATION", typeof(ListPhoneInfoConfirmation), SSConst.MainPanel.ListPhoneInfoConfirmation),
            new _IxgDisplayInfo("SIGNATURE_REQUEST", typeof(ListSignatureRequest), SSConst.MainPanel.ListSignatureRequest),
            new _IxgDisplayInfo("LEAVE", typeof(ListLeave), SSConst.MainPanel.ListLeave),
            new _IxgDisplayInfo("SIM_PIN_CODE_CHANGE", typeof(ListSimPinCodeChange), SSConst.MainPanel.ListSimPinCodeChange),
            new _IxgDisplayInfo("SERVER_GATEWAY_SYNC", typeof(ListServerGatewaySync), SSConst.MainPanel.None),
        };

        /// <summary>
        /// This maps VIEW menu keys to switch-button menu types. A key not in the table has no
        /// matching switch position, and a duplicate key would throw when the class is first
        /// initialized.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, SwicthButton.EMenuType> _menu2MenuTypeDic = new Dictionary<string, SwicthButton.EMenuType> {
            { "VIEW_ADVANCED", SwicthButton.EMenuType.IxgAdvanced },
            { "VIEW_BASIC", SwicthButton.EMenuType.IxgBasic },
            { "VIEW_MANAGEMENT", SwicthButton.EMenuType.IxgManagement },
            { "VIEW_USER_MODE", SwicthButton.EMenuType.IxgUserMode },
            { "VIEW_ADMIN_MODE", SwicthButton.EMenuType.IxgAdminMode },
        };

        #endregion 定数

        #region コントロール

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel TopPanel;
        private System.Windows.Forms.Panel ShowTreePanel;
        /// <summary>
        /// Public tree of setting screens. InitializeForm attaches its BeforeSelect, AfterSelect
        /// and NodeMouseClick handlers, and its SelectedNode's Name and Tag drive
        /// TreeMenuSwitchChildForm.
        /// </summary>
        public System.Windows.Forms.TreeView SysConfTreeMenu;
        /// <summary>
        /// InitializeForm sets its first selection from the operation mode (Manager gives
        /// IxgUserMode, any other mode gives IxgAdminMode) and then attaches the OnMenuTypeChanged
        /// handler.
        /// </summary>
        private SwicthButton SwitchDisplay;
        private System.Windows.Forms.Panel ShowTerminalPanel;
        private System.Windows.Forms.PictureBox TopPicture;
        private System.Windows.Forms.PictureBox TopPictureR;
        /// <summary>
        /// InitializeForm hides these four unit-type labels and their titles, and
        /// SetDeviceTypeLabel is later called with a terminal number or an empty string.
        /// </summary>
        private System.Windows.Forms.Label lblUnitTypeName;
        private System.Windows.Forms.Label lblUnitTypeNameTitle;
        private System.Windows.Forms.Label lblUnitType;
        private System.Windows.Forms.Label lblUnitTypeTitle;
        private System.Windows.Forms.MenuStrip msMenu;
        /// <summary>
        /// InitializeForm applies the Ixg font setup to this button and to the caution-list button
        /// before wiring their Click handlers.
        /// </summary>
        private DravoDex.WinForms.Controls.GradientButton lblUpdateButton;
        private DravoDex.WinForms.Controls.GradientButton lblCautionListButton;
        private System.Windows.Forms.Label ToplblName;

        #endregion コントロール

        /// <summary>
        /// 個別FormのプロパティPersonalForm
        /// </summary>
        public ChildDisplay PersonalForm
        {
            get
            {
                return m_PersonalForm;
            }
            set
            {
                m_PersonalForm = value;
            }
        }

        /// <summary>
        /// 選択リンクの切替に使用する直前のコンボボックスのインデックス
        /// </summary>
        public int m_SelLinkPanelComboPrevIndex { get; set; } = -1;

        /// <summary>
        /// 選択リンクの切替に使用する直前のコンボボックスの設定終了時点の値
        /// </summary>
        public string m_SelLinkPanelComboPrevItem { get; set; } = string.Empty;

        /// <summary>
        /// 選択リストパネルを取得・設定
        /// </summary>
        public SupportTool.Controls.SelectLinkPanel m_SelLinkPanel { get; set; }

        /// <summary>
        /// グリッドパネルを取得・設定
        /// </summary>
        public SupportTool.Controls.SelectListPanel m_SelListPanel { get; set; }

        /// <summary>
        /// 選択開始位置を取得・設定
        /// </summary>
        public int m_StartPosition { get; set; }

        /// <summary>
        /// 選択終了位置を取得・設定
        /// </summary>
        public int m_EndPosition { get; set; }

        /// <summary>
        /// Suppression flag for tree-menu selection. InitializeForm sets it to true.
        /// InitializeListAndSwitchDefaultForm clears it just before selecting the first node.
        /// _ChildFormReload keeps it true while it rebuilds a screen and clears it in its finally
        /// block, so it never stays true after an exception.
        /// </summary>
        private bool m_NodeClickCancel = true;

        /*------------------------------------------------------------------------------
        　機　　能： 本クラスのコンストラクタ
        　パラメータ： なし
        　戻　り　値： なし
        ------------------------------------------------------------------------------*/

        /// <summary>
        /// ・ Parent クラスのデフォルトコンストラクタ。
        /// ・ 変数領域の初期化／情報ファイルの読込処理を行う。
        /// ・ ここで初期読込を行うので、コンストラクタ起動である程度の時間がかかる。
        /// </summary>
        public Parent()
        {
            // The order matters: InitializeComponent must create the controls before
            // InitializeForm touches the labels, switch and tree, and SetControlText runs last so
            // it sees every control. Any exception is shown through MessageError and then
            // rethrown, so the caller never gets a half-built form.
            try
            {
                //----------------------
                // 初期化
                //----------------------
                // 初期値設定のメソッドを実行する
                InitializeComponent();

                // フォント初期化
                this.FontInit();

                // 初期化処理
                InitializeForm();

                //----------------------
                // 言語切替
                //----------------------
                // コントロール
                SSCommon.SetControlText(this.Controls, this.Name);

                return;
            }
            catch (Exception exception)
            {
                //----------------------
                // メッセージ表示
                //----------------------
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, exception);

                //----------------------
                // 例外
                //----------------------
                throw;
            }
        }

        /*------------------------------------------------------------------------------
        　機　　能： 初期化処理
        　パラメータ： なし
        　戻　り　値： なし
        ------------------------------------------------------------------------------*/
        private void InitializeForm()
        {
            //------------------------------------------------------------------
            // ツリーメニューのキャンセルフラグを初期化
            //------------------------------------------------------------------
            this.m_NodeClickCancel = true;

            //------------------------------------------------------------------
            // 機種
            //------------------------------------------------------------------
            //　なんらかの画面を開くまで不可視とする（その他の設定拡張）
            this.lblUnitTypeNameTitle.Visible = false;
            this.lblUnitTypeName.Visible = false;
            this.lblUnitTypeTitle.Visible = false;
            this.lblUnitType.Visible = false;

            //------------------------------------------------------------------
            // 動作モード選択スイッチ
            //------------------------------------------------------------------
            // 動作モードに応じて初期選択を設定
            SwitchDisplay.MenuTypeSelected = SupportTool.ConfigFiles.MainDataList.SupportData.OperationMode == SupportSoftData.EOperationMode.Manager ? SwicthButton.EMenuType.IxgUserMode : SwicthButton.EMenuType.IxgAdminMode;

            // 動作モード切替時処理（スイッチを押した）
            this.SwitchDisplay.OnMenuTypeChanged += new EventHandler<SwicthButton.ChangedEventArgs>(this.SwitchDisplay_OnMenuTypeChanged);

            //------------------------------------------------------------------
            // SysConf ツリービューのイベントを追加
            //------------------------------------------------------------------
            // ツリービュー要素がクリックされる直前
            this.SysConfTreeMenu.BeforeSelect += new TreeViewCancelEventHandler(this.SysConfTreeMenu_BeforeSelect);

            // ツリービュー要素がクリックされた
            this.SysConfTreeMenu.AfterSelect += new TreeViewEventHandler(this.SysConfTreeMenu_AfterSelect);

            //ツリービューのノードのクリックイベント
            SysConfTreeMenu.NodeMouseClick += SysConfTreeMenu_NodeMouseClick;

            //------------------------------------------------------------------
            // フォーム クローズ前イベント追加
            //------------------------------------------------------------------
            this.FormClosing += new FormClosingEventHandler(Parent_FormClosing);
            //------------------------------------------------------------------
            // フォーム クローズ後イベント追加
            //------------------------------------------------------------------
            this.FormClosed += new FormClosedEventHandler(Parent_FormClosed);
            //------------------------------------------------------------------
            // フォーム 表示イベント追加
            //------------------------------------------------------------------
            this.Shown += new EventHandler(Parent_Shown);

            //------------------------------------------------------------------
            // End Drag(サイズ変更終了)イベント追加
            //------------------------------------------------------------------
            this.ResizeEnd += new EventHandler(Parent_ResizeEnd);

            //------------------------------------------------------------------
            // 親フォームのプロパティ設定
            //------------------------------------------------------------------
            this.TopLevel = true;

            //このフォームをMDIコンテナに設定する
            this.IsMdiContainer = true;

            //------------------------------------------------------------------
            // 入力項目スタイルファイル読み込み
            //------------------------------------------------------------------
            if (!InputItemStyleFileLoad())
            {
                //エラーメッセージ表示
                SSCommon.MessageError(MessageCommon.MsgErrNotConfigFiles);
            }

            //------------------------------------------------------------------
            // ComboBoxリスト読み込み
            //------------------------------------------------------------------
            if (!SSCommon.ComboBoxItemsFileLoadJPN())
            {
                //エラーメッセージ表示
                SSCommon.MessageError(MessageCommon.MsgErrNotConfigFiles);
            }

            // 言語切替
            this._LanguageChange();

            //------------------------------------------------------------------
            //スクロールバー（垂直）消す
            //------------------------------------------------------------------
            this.VScroll = false;

            //------------------------------------------------------------------
            // 最上部の画像描画
            //------------------------------------------------------------------
            TopPicture.SizeMode = PictureBoxSizeMode.StretchImage;
            TopPictureR.SizeMode = PictureBoxSizeMode.StretchImage;

            //------------------------------------------------------------------
            // 最上部ボタン描画
            //------------------------------------------------------------------

            SupportTool.Ixg.Controls.ControlExtensions.FontInit(this.lblUpdateButton);
            this.lblUpdateButton.Click += new EventHandler(this.btnUpdate_Click);

            SupportTool.Ixg.Controls.ControlExtensions.FontInit(this.lblCautionListButton);
            this.lblCautionListButton.Click += new EventHandler(this._lblCautionListButton_OnClick);


        }

        /*------------------------------------------------------------------------------
        　機　　能： システム情報初期化／ツリーメニューを初期化する
        　パラメータ： SqlConn = SQLite 接続情報、tstrSysPath = 選択したシステムのパス
        　戻　り　値： なし
        ------------------------------------------------------------------------------*/
        /// <summary>
        /// ツリーメニューの初期化メソッドを呼出しツリーメニューを初期化する
        /// </summary>
        /// <param name="SqlConn">DBの接続情報</param> <param name="tstrSysPath">読込対象のCSVファイルが格納されているパス</param>
        public void InitializeListAndSwitchDefaultForm(SQLiteConnection SqlConn, string tstrSysPath, bool blnNewSystem, IWin32Window owner = null)
        {
            // Stays null when no MDI child has a control named gdSysConf. If several children have
            // one, the last one enumerated is the grid passed by ref to SystemLoad.
            SystemConfigGrid tstgdSysConf = null;               //システム情報格納クラス

            //番号割当Gridリセット
            foreach (ChildDisplay childDisplay in this.MdiChildren)
            {
                // The ControlCollection string indexer searches only the child's direct controls
                // by name and returns null when there is no match, so a grid nested inside a panel
                // is not found here.
                if (childDisplay.Controls["gdSysConf"] != null)
                {
                    tstgdSysConf = (SystemConfigGrid)childDisplay.Controls["gdSysConf"];
                    // Cuts the number-assignment grid down to five rows, fixed rows included, so
                    // rows from the previous system are dropped before the new load.
                    tstgdSysConf.Rows.Count = 5;
                }
            }

            //----------------------
            // システム情報初期化
            //----------------------
            if (this.SystemLoad(SqlConn, ref tstgdSysConf, tstrSysPath, blnNewSystem, owner))
            {
                //----------------------
                // DB接続に成功した場合
                //----------------------
                // 各注意事項リストを格納
                SSCommon.InitializeDispParam();

                //表示対象端末番号のデフォルトの設定
                SSCommon.g_TerminalNumber = MainDataList.TerminalBaseList.Count > 0 ? MainDataList.TerminalBaseList.Keys.ElementAt<string>(0) : string.Empty;

                //機種名ラベルの変更
                SetDeviceTypeLabel(string.Empty);
            }

            //ノードのデフォルト選択をする
            m_NodeClickCancel = false;
            // The flag is cleared first so that this selection is no longer held back. This step
            // runs whether or not SystemLoad succeeded, and when it fails the terminal number and
            // device label are left as they were.
            this._TreeMenuSelectFirstChildNode();

        }

        /*------------------------------------------------------------------------------
        　機　　能： 新規以外のシステム選択時の初期化とツリーメニューを初期化する
        　パラメータ： SqlConn = SQLite 接続情報、selectedNodeName = 選択するノード名
        　戻　り　値： なし
        ------------------------------------------------------------------------------*/
        private void _ChildFormReload(SQLiteConnection SqlConn, string selectedNodeName)
        {
            // Reopens a screen after a reload. It sets the suppression flag, stops control updates
            // by clearing g_ControlUpdateValue, refreshes the device label for g_TerminalNumber
            // and clears g_EditFlag, which grid change events may have set during the reload. It
            // then either rebuilds PersonalForm by type or selects the named node in the tree.
            try
            {
                //ツリーメニューがクリックされたときに、初期表示する機能を一時的にキャンセルする
                this.m_NodeClickCancel = true;

                //表示の再描画
                SSCommon.g_ControlUpdateValue = false;

                //----------------------
                // 表示の切替（Picture,Text）
                //----------------------

                //機種名ラベルの変更
                SetDeviceTypeLabel(SSCommon.g_TerminalNumber);

                //Gridのデータ変更のEvetで変更されているのでクリアする
                SSCommon.g_EditFlag = false;

                //サブメニューがある場合
                if (this._TreeMenuNodeFirstOrDefault(selectedNodeName) == null)
                {
                    // Reached only when selectedNodeName matches no tree node. The current
                    // PersonalForm is rebuilt by its type, and a false result (a null form, an
                    // unlisted type or a cancelled sign-in) falls through to TreeMenuSelect below.
                    if (this._ChildFormReload_SwitchChildFormMenuBar(null, selectedNodeName, SqlConn, PersonalForm))
                    {
                        this.m_NodeClickCancel = false;
                        this.SysConfTreeMenu.Focus();
                        return;
                    }
                }

                // On the tree path the flag is cleared before TreeMenuSelect, so that selection is
                // not held back, and the tree gets the focus afterwards.
                this.m_NodeClickCancel = false;

                //選択したメニューをツリーメニューで選択する
                this.TreeMenuSelect(selectedNodeName, true);
                this.SysConfTreeMenu.Focus();

                return;
            }
            catch (Exception exception)
            {
                //----------------------
                // メッセージ表示
                //----------------------
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, exception);

                //----------------------
                // 例外
                //----------------------
                throw;
            }
            finally
            {
                // Runs on every exit, including the early return and a rethrown exception, so tree
                // selection is never left suppressed.
                this.m_NodeClickCancel = false;
            }
        }

        /*------------------------------------------------------------------------------
        　機　　能： 子FormのMenuBar情報を更新する
        　パラメータ： SqlConn = SQLite 接続情報
        　戻　り　値： 画面を切り替えた場合 true
        ------------------------------------------------------------------------------*/
        private bool _ChildFormReload_SwitchChildFormMenuBar(string screenKeyTag, string screenKeyName, SQLiteConnection SqlConn, Control childForm)
        {
            //表示中の画面を取得する
            var dispform = childForm;

            // A null form gives false at once. Otherwise the switch matches the form's runtime
            // type and always builds a new instance of the same type rather than reusing the one
            // shown. The result is true only when a case actually switched screens.
            if (dispform != null)
            {
                //処理
                switch (dispform)
                {
                    //子画面固有処理
                    //設定ファイルのダウンロード
                    case ListSettingFileDownload _:
                        // Setting-file download, upload, association, failure-unit change and
                        // certificate upload take no connection in their constructors and use
                        // MainPanel.None. The connection still goes to _SwitchShowChildForm.
                        _SwitchShowChildForm(screenKeyTag, screenKeyName, new ListSettingFileDownload(), SSConst.MainPanel.None, SqlConn);
                        break;

                    //設定ファイルのアップロード
                    case ListSettingFileUpload _:
                        _SwitchShowChildForm(screenKeyTag, screenKeyName, new ListSettingFileUpload(), SSConst.MainPanel.None, SqlConn);
                        break;

                    //未設定アドレス検索
                    case TerminalSearch _:
                        // TerminalSearch and SuperVisionFileOutput, unlike their neighbours,
                        // receive SqlConn in their constructors.
                        _SwitchShowChildForm(screenKeyTag, screenKeyName, new TerminalSearch(SqlConn), SSConst.MainPanel.None, SqlConn);
                        break;

                    //設定ファイル結合
                    case ListSettingAssociation _:
                        _SwitchShowChildForm(screenKeyTag, screenKeyName, new ListSettingAssociation(), SSConst.MainPanel.None, SqlConn);
                        break;

                    //故障親機入替
                    case ListFailureTerminalChange _:
                        _SwitchShowChildForm(screenKeyTag, screenKeyName, new ListFailureTerminalChange(), SSConst.MainPanel.None, SqlConn);
                        break;

                    //証明書
                    case ListCertificateUpload _:
                        // The certificate screen is rebuilt in CertificateUpload mode whatever
                        // mode the old instance had.
                        _SwitchShowChildForm(screenKeyTag, screenKeyName, new ListCertificateUpload(CertificateSelectMode.CertificateUpload), SSConst.MainPanel.None, SqlConn);
                        break;

                    //スーパービジョンファイル出力
                    case SuperVisionFileOutput _:
                        _SwitchShowChildForm(screenKeyTag, screenKeyName, new SuperVisionFileOutput(SqlConn), SSConst.MainPanel.None, SqlConn);
                        break;

                    //QRコード送出
                    case ListSendQRCode _:
                        // EndDispChangeMessage runs before the sign-in dialog opens. If the dialog
                        // does not return OK, nothing is switched and the method returns false, so
                        // _ChildFormReload goes on to TreeMenuSelect.
                        EndDispChangeMessage();
                        {
                            // A new sign-in dialog is made for each rebuild from the current
                            // operation mode, and only after OK is its AWSClient handed to the new
                            // screen.
                            var awsLogin = new AWSLogin(ConfigFiles.MainDataList.SupportData.OperationMode);
                            if (awsLogin.ShowDialog() == DialogResult.OK)
                            {
                                // Unlike most cases here, this one uses its own panel id,
                                // ListSendQRCode, and passes false as the third constructor
                                // argument.
                                _SwitchShowChildForm(screenKeyTag, screenKeyName, new ListSendQRCode(SqlConn, awsLogin.AWSClient, false), SSConst.MainPanel.ListSendQRCode, SqlConn);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        break;

                    //QRコードダウンロード
                    case ListOutputQRCode _:
                        // Same sign-in flow as the QR send case: the message is ended first, and a
                        // dialog result other than OK returns false without switching.
                        EndDispChangeMessage();
                        {
                            var awsLogin = new AWSLogin(ConfigFiles.MainDataList.SupportData.OperationMode);
                            if (awsLogin.ShowDialog() == DialogResult.OK)
                            {
                                _SwitchShowChildForm(screenKeyTag, screenKeyName, new ListOutputQRCode(SqlConn, awsLogin.AWSClient), SSConst.MainPanel.ListOutputQRCode, SqlConn);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        break;
                    //サーバ通信設定同期
                    case ListServerGatewaySync _:
                        // Uses MainPanel.None, the same id the SERVER_GATEWAY_SYNC entry in
                        // _ixgDisplayList carries.
                        _SwitchShowChildForm(screenKeyTag, screenKeyName, new ListServerGatewaySync(SqlConn), SSConst.MainPanel.None, SqlConn);
                        break;

                    //システムログダウンロード
                    case LogDownLoad _:
                        // The two log-download screens keep the panel ids listed for them in
                        // _ixgDisplayList, so a reload shows the same panel as opening them from
                        // the tree.
                        _SwitchShowChildForm(screenKeyTag, screenKeyName, new LogDownLoad(SqlConn), SSConst.MainPanel.LogDownLoad, SqlConn);
                        break;

                    //アクセスコントロールログダウンロード
                    case AccessControlLogDownload _:
                        _SwitchShowChildForm(screenKeyTag, screenKeyName, new AccessControlLogDownload(SqlConn), SSConst.MainPanel.AccessControlLogDownload, SqlConn);
                        break;

                    // Any other screen type cannot be rebuilt here and gives false, which leads
                    // the caller to reselect by node name.
                    default:
                        return false;
                }
            }
            else
            {
                return false;
            }

            // Reached only after one of the cases has called _SwitchShowChildForm.
            return true;
        }

        /*------------------------------------------------------------------------------
        　機　　能：  ツリーメニューが選択されたときに呼び出され、選択された画面を表示する
        　パラメータ： SqlConn = SQLite 接続情報
        　戻　り　値： なし
        ------------------------------------------------------------------------------*/
        public void TreeMenuSwitchChildForm(SQLiteConnection SqlConn)
        {
            // Paired with the END message in the finally block, so each switch shows in the debug
            // log as a START/END pair even when it returns early or throws.
            AppCommon.Logger.Debug("TreeMenu: SwitchChild START");

            // The finally block sets g_ControlUpdateValue to true on every exit. This includes the
            // early return for a root node, which happens before the value is ever set to false.
            try
            {
                //メニューキー
                string tag = SysConfTreeMenu.SelectedNode.Tag?.ToString();
                // The node's Name is the menu key matched against _ixgDisplayList and the switch
                // below. The Tag is passed along as is and may be null because of the ?. operator.
                string screenKeyName = this.SysConfTreeMenu.SelectedNode.Name;

                // A root node (Level 0) opens no screen. Only its children lead to a child form.
                if (this.SysConfTreeMenu.SelectedNode.Level == 0)
                {
                    return;
                }

                // The node key is stored globally before any screen is built, so the new screen's
                // constructor can already read it.
                SSCommon.g_NodeKey = screenKeyName;

                // Control updates stay off while the new screen is being built, and the finally
                // block turns them back on.
                SSCommon.g_ControlUpdateValue = false;

                //端末番号が未設定の場合は先頭の端末番号を設定する
                if (string.IsNullOrEmpty(SupportTool.Commons.SSCommon.g_TerminalNumber)
                    || !SupportTool.ConfigFiles.MainDataList.TerminalBaseList.ContainsKey(SupportTool.Commons.SSCommon.g_TerminalNumber))
                {
                    // Falls back to the first terminal key in enumeration order. For example, if
                    // the stored number is "0009" and the keys are "0001" and "0002", it becomes
                    // "0001". With no terminals, the stored value is left unchanged.
                    var terminalNumbers = SupportTool.ConfigFiles.MainDataList.TerminalBaseList.Keys.ToArray();
                    if (terminalNumbers.Any())
                    {
                        SupportTool.Commons.SSCommon.g_TerminalNumber = terminalNumbers[0];
                    }
                }

                //選択リンクの切替に使用する直前のコンボボックスのインデックスを初期化
                this.m_SelLinkPanelComboPrevIndex = 0;

                //IX化対応
                var tstIxgDisplayInfo = _ixgDisplayList.FirstOrDefault(x => x.MenuKey == screenKeyName);
                // A table hit always goes through reflection, so keys in _ixgDisplayList never
                // reach the switch below.
                if (tstIxgDisplayInfo != null)
                {
                    // Passes SqlConn as the single constructor argument, so the chosen type must
                    // have a matching constructor and derive from IxgChildDisplayBase.
                    var initInfo = (IxgChildDisplayBase)Activator.CreateInstance(tstIxgDisplayInfo.DisplayType, new object[] { SqlConn });
                    // The title is built as the node text, then "] - [", then the system-name
                    // label, then the system name. This requires TreeMenuNodes to contain the
                    // table's MenuKey.
                    initInfo.Text = SupportTool.ConfigFiles.MainDataList.TreeMenuNodes[tstIxgDisplayInfo.MenuKey].NodeText + "] - [" + SSConstLanguage.LanguageData.SysLblSysName + SupportTool.ConfigFiles.MainDataList.SystemData.SystemName;
                    // The panel id comes from the table entry. For SERVER_GATEWAY_SYNC it is
                    // MainPanel.None.
                    _SwitchShowChildForm(tag, screenKeyName, initInfo, tstIxgDisplayInfo.MainPanelId, SqlConn);
                }
                else
                {
                    // Only the CA_DP_CALL_DST case uses this, to hold the message text.
                    string tstNodeText = string.Empty;

                    //-----------------------------
                    // 設定ファイルのメニューキー
                    //-----------------------------
                    switch (screenKeyName)
                    {
                        // 画像配送方式 -->  映像設定（通常撮影設定画面）
                        case "NE_PICTURE_DELIVERY_USE":
                            // Each case key is one setting-file item that stands for a whole
                            // screen. The case builds that screen with its matching panel id. For
                            // example, NE_PICTURE_DELIVERY_USE opens ListVideoSetting with panel
                            // ListVideo.
                            _SwitchShowChildForm(tag, screenKeyName, new ListVideoSetting(SqlConn), SSConst.MainPanel.ListVideo, SqlConn);
                            break;

                        // 音声エンコード方式 -->  音声設定
                        case "NE_AUDIO_ENCODER":
                            _SwitchShowChildForm(tag, screenKeyName, new ListAudioSetting(SqlConn), SSConst.MainPanel.ListAudio, SqlConn);
                            break;

                        //【基本データ】
                        //ロケーション番号 -->  位置登録
                        case "SI_NODE_LOCATION":
                            // LocationRegistration takes no connection and uses MainPanel.None, so
                            // it gets no main-panel layout of its own.
                            _SwitchShowChildForm(tag, screenKeyName, new LocationRegistration(), SSConst.MainPanel.None, SqlConn);
                            break;

                        // アドレス帳 -->  ドアホン発信設定（アドレス帳作成）
                        case "SI_ADDRESS_BOOK":
                            _SwitchShowChildForm(tag, screenKeyName, new ListAddressCreate(SqlConn), SSConst.MainPanel.IPTermAddressCreate, SqlConn);
                            break;

                        // 他社機器帳 -->  モニター発信設定（他社機器アドレス帳作成）
                        case "SI_OTHER_PRODUCT_BOOK":
                            _SwitchShowChildForm(tag, screenKeyName, new ListNetworkCameraAddressCreate(SqlConn), SSConst.MainPanel.Camera, SqlConn);
                            break;

                        // グループ帳 -->  グループ通話（グループ作成）
                        case "SI_CALL_GROUP_INFO":
                            _SwitchShowChildForm(tag, screenKeyName, new ListGroupCreate(SqlConn), SSConst.MainPanel.CallGroup, SqlConn);
                            break;

                        // ユーザー音設定
                        case "SI_USR_SOUND_SET_NO":
                            _SwitchShowChildForm(tag, screenKeyName, new ListUserSound(SqlConn), SSConst.MainPanel.ListUserSound, SqlConn);
                            break;

                        // 接点出力名称 --> 接点出力設定
                        case "CU_CONTACT_OUTPUT_1_NAME":
                            _SwitchShowChildForm(tag, screenKeyName, new ListContactOutput(SqlConn), SSConst.MainPanel.ListContactOutput, SqlConn);
                            break;

                        // 呼出先設定 --> メッセージ表示
                        case "CA_DP_CALL_DST":
                            tstNodeText = SSConstLanguage.LanguageData.CmnCallSettingMsg;
                            // Shows a text-only screen instead of a settings grid. It is built
                            // from the call-setting message, the CA_DP_CALL_DST node text and
                            // black text colour.
                            _SwitchShowChildForm(tag, screenKeyName, new ShowMessage(tstNodeText, SupportTool.ConfigFiles.MainDataList.TreeMenuNodes["CA_DP_CALL_DST"].NodeText, Color.Black), SSConst.MainPanel.None, SqlConn);
                            break;

                        case "CA_DP_CONTACT_GROUP01_VER3":
                            _SwitchShowChildForm(tag, screenKeyName, new ListDoorphoneContactGroup(SqlConn), SSConst.MainPanel.ListDoorphoneContactGroup, SqlConn);
                            break;

                        case "CA_AUTO_ANSWER":
                            _SwitchShowChildForm(tag, screenKeyName, new ListCallToneRegist(SqlConn), SSConst.MainPanel.ListCallToneRegist, SqlConn);
                            break;

                        case "PA_ALL_PAGING_DST":
                            _SwitchShowChildForm(tag, screenKeyName, new ListAllPaging(SqlConn), SSConst.MainPanel.ListAllPaging, SqlConn);
                            break;

                        // 解錠音 --> 電気錠設定
                        case "FU_UNLOCK_SOUND":
                            _SwitchShowChildForm(tag, screenKeyName, new ListElectricKeySetting(SqlConn), SSConst.MainPanel.ListElectricKeySetting, SqlConn);
                            break;

                        // Nw撮影 --> Nw撮影イベント設定
                        case "FU_NW_CAMERA_REPORT_TONE_COUNT":
                            _SwitchShowChildForm(tag, screenKeyName, new ListNwCameraEvent(SqlConn), SSConst.MainPanel.ListNwCameraEvent, SqlConn);
                            break;

                        // SIF使用 --> SIF設定
                        case "FU_USE_SIF":
                            _SwitchShowChildForm(tag, screenKeyName, new ListSIFSetting(SqlConn), SSConst.MainPanel.ListSIFSetting, SqlConn);
                            break;

                        // 録画モード --> 録音・録画設定
                        case "FU_REC_MODE":
                            _SwitchShowChildForm(tag, screenKeyName, new ListRecordingSetting(SqlConn), SSConst.MainPanel.ListRecordingSetting, SqlConn);
                            break;

                        // ファームアップ --> 設置時動作（ファームウェア更新）
                        case "ME_FIRMWARE_UPDATE":
                            // Firmware update, initialization and backup use screens built without
                            // a connection and with MainPanel.None.
                            _SwitchShowChildForm(tag, screenKeyName, new ListFirmwareVersionUp(), SSConst.MainPanel.None, SqlConn);
                            break;

                        // 初期化
                        case "ME_FORMAT":
                            _SwitchShowChildForm(tag, screenKeyName, new ListInitialize(), SSConst.MainPanel.None, SqlConn);
                            break;

                        // バックアップ --> 設定ファイルのダウンロード
                        case "ME_BACKUP":
                            // ME_BACKUP opens the same ListSettingFileDownload type that
                            // _ChildFormReload_SwitchChildFormMenuBar rebuilds after a reload.
                            _SwitchShowChildForm(tag, screenKeyName, new ListSettingFileDownload(), SSConst.MainPanel.None, SqlConn);
                            break;

                        // モニタ秒数 -->  モニタ・通話時間
                        case "DS_MAX_MONITOR_TIME":
                            _SwitchShowChildForm(tag, screenKeyName, new ListMonitoring(SqlConn), SSConst.MainPanel.ListMonitoring, SqlConn);
                            break;

                        // 解錠動作グループ１ -->  解錠設定
                        case "DS_UNLOCK_OPERATION_GROUP1":
                            _SwitchShowChildForm(tag, screenKeyName, new ListUnlockSetting(SqlConn), SSConst.MainPanel.ListUnlockSetting, SqlConn);
                            break;

                        // チャイム通電時間_日 -->  チャイム通電時間設定
                        case "FU_CHIME_WEEKLY_SCHED_SUN":
                            _SwitchShowChildForm(tag, screenKeyName, new ListChimeSetting(SqlConn), SSConst.MainPanel.ListChimeSetting, SqlConn);
                            break;

                        // 通話履歴転送 -->  通話履歴転送設定（お知らせ転送時間設定）
                        case "TS_CALL_REPORT_TRANSFER":
                            _SwitchShowChildForm(tag, screenKeyName, new ListScheduleTransfer(SqlConn), SSConst.MainPanel.ListScheduleTransfer, SqlConn);
                            break;

                        // 1ボタン目設定 --> 簡易ボタン
                        case "DS_SPEEDDIAL_BTN_1_MODE":
                            _SwitchShowChildForm(tag, screenKeyName, new ListSpeedDialBtn(SqlConn), SSConst.MainPanel.ListSpeedDialBtn, SqlConn);
                            break;

                        // 受話音声ボリューム -->  音声設定
                        case "DS_HS_SND_SOUND_VOLUME":
                            _SwitchShowChildForm(tag, screenKeyName, new ListSoundSetting(SqlConn), SSConst.MainPanel.ListSound, SqlConn);
                            break;

                        // 親着信音選択
                        case "CA_RING_CONF_TONE":
                            _SwitchShowChildForm(tag, screenKeyName, new ListCallSend(SqlConn), SSConst.MainPanel.ListCallSend, SqlConn);
                            break;

                        // Every key not matched above goes to the generic list-setting path. It
                        // receives the first MDI child cast with as, which is null when there are
                        // no children or the first one is not a ChildDisplay.
                        default:
                            _SwitchShowChildForm_ListSetting(tag, screenKeyName, SqlConn, this.MdiChildren.FirstOrDefault<Form>() as ChildDisplay);
                            break;
                    }
                }
            }
            finally
            {
                //表示の再描画
                SSCommon.g_ControlUpdateValue = true;
                // Logged in the finally block, so it appears on both normal and early exits and
                // when an exception is thrown.
                AppCommon.Logger.Debug("TreeMenu: SwitchChild END");
            }

        }


    }
}
