/*
 * Builds a strip above the current MDI child screen, and its contents depend on the screen mode
 * given to the constructor. It can show the base panel's row and column paging groups, a list of
 * caution lines and, in some modes, link buttons or a combo box of setting captions. Paging clicks
 * open a SQLite connection when needed, ask the parent form to page its child's grid, and then
 * reset Prev and Next from the offsets shared in SSCommon. Link buttons first run a save prompt
 * and then switch child forms or open dialogs. The combo's items and m_CmbKeyName are kept
 * index-aligned, because the jump handler looks keys up by selected index.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using QuaviLin.Commons;
using DravoDex.Net.Application;
using static QuaviLin.IxgConsts;
using Newtonsoft.Json;
using SupportTool.Commons;
using static SupportTool.Commons.SSConstLanguage;
using SupportTool.ConfigFiles;
using SupportTool.Displays;
using SupportTool.Dialogs;
using SupportTool.Controls;
using SupportTool.Sql;
using SupportTool.Ixg.ConfigFiles;

namespace SupportTool.Controls
{
    /// <summary>
    /// 選択リスト用パネルユーザーコントロール
    /// </summary>
    public class SelectListPanel : BaseSelectPanel
    {

        #region メンバー変数

        #region  コントロール

        /// <summary>
        /// Main link button. Each mode that shows it sets its text, turns on AutoSize and attaches
        /// one Click handler in the constructor. SetLocation then fixes its position. In Base and
        /// Mail modes its final width also decides where the next control goes.
        /// </summary>
        private QuaviLin.Controls.IxButton btnButton1;
        /// <summary>
        /// Second button. In the constructor only RegistCamera makes it visible, as the delete
        /// button. SetLocation places it right after btnButton1 in RegistCamera and Base modes.
        /// </summary>
        private QuaviLin.Controls.IxButton btnButton2;
        /// <summary>
        /// SetLocation positions this button only in Base mode. There its width, compared with
        /// label1's, decides how far right btnButton1 starts.
        /// </summary>
        private QuaviLin.Controls.IxButton btnButton3;
        /// <summary>
        /// Combo box of setting captions for the jump and change modes. Its DropDownList style, set
        /// in InitializeComponent, means only listed items can be chosen, so SelectedIndex is a
        /// list position or -1.
        /// </summary>
        private BaseComboBoxNoEdit cmbBox1;
        /// <summary>
        /// Caption above the button or combo box. Its text comes from LanguageData for each mode.
        /// With AutoSize on, its width follows the text, and SetLocation reads that width in Base
        /// and Mail modes.
        /// </summary>
        private Label label1;
        /// <summary>
        /// Second caption. Only Mail mode shows it, above the combo box, and SetLocation places it
        /// to the right of the trigger button group.
        /// </summary>
        private Label label2;
        #endregion

        /// <summary>選択リストモード</summary>
        private SSConst.MainPanel m_SelMode;
        /// <summary>ボタンスペース文字</summary>
        private const Int32 MARGIN_BUTTON = 10;
        /// <summary>コンボボックスの矢印幅</summary>
        private const Int32 ARROW_WIDTH = 65;
        /// <summary>パネルの高さ</summary>
        private const Int32 VERTICAL_LONG_SIZE = 120;
        /// <summary>コンボボックスの初期幅</summary>
        private const Int32 VERTICAL_NORMAL_SIZE = 80;

        /// <summary>動画FPS注意文言のキー</summary>
        public const string KEY_NE_LBL_VIDEO_FPS_NOTES = "NE_LBL_VIDEO_FPS_NOTES";

        /// <summary>
        /// Setting keys in the same order as cmbBox1's items. Each mode with a jump combo replaces
        /// this list with a new one instead of clearing it, and modes without a combo leave it
        /// empty. PagingSetting fills the combo but not this list, because its handler works on the
        /// item text.
        /// </summary>
        private List<String> m_CmbKeyName = new List<String>();

        /// <summary>
        /// Re-entry flag for SelectListPanel_ComboItemChanged. It is true only from the moment a
        /// rejected selection is about to be put back until the event raised by putting it back.
        /// That next call clears the flag and returns.
        /// </summary>
        private Boolean m_ComboBackStatus = false;
        #endregion

        /// <summary>
        /// Builds the panel for one screen mode. SqlConn is read only in the Base and
        /// IPTermAddressCreate branches, which count mobile-app rooms through TouRoomInfoGet, so
        /// other modes may pass null. The caution-change handler goes to the base class.
        /// </summary>
        public SelectListPanel(SSConst.MainPanel tselMode, OnCautionListChangedDelegate onCautionListChangedHandler, System.Data.SQLite.SQLiteConnection SqlConn = null)
            : base(onCautionListChangedHandler)
        {
            // Any failure while building is shown through MessageError and then rethrown, so
            // whoever creates the panel also learns that construction failed.
            try
            {
                // The mode is stored first because SetPanelDispAndEvent and SetLocation, both
                // called from the switch below, branch on m_SelMode.
                m_SelMode = tselMode;

                // InitializeComponent creates all six controls hidden. Each mode below decides
                // which of them to show.
                InitializeComponent();

                // Fonts are set before the mode switch because AutoComboBoxWidth measures items in
                // cmbBox1.Font, and AutoSize buttons and labels size themselves from their font.
                // SetLocation therefore sees widths for the default font at 9 points.
                btnButton1.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                btnButton2.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                btnButton3.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                cmbBox1.Font = new Font(SSCommon.g_DefaultFont, 9f);
                label1.Font = new Font(SSCommon.g_DefaultFont, 9F);
                label2.Font = new Font(SSCommon.g_DefaultFont, 9F);

                // イベント割当
                m_BasePanel.txtBoxTermRowsNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumeric_KeyPress);
                // Both boxes share one handler. It casts sender to TextBox, so it acts on
                // whichever box raised the key press. The column box gets the filter even in modes
                // where its group stays hidden.
                m_BasePanel.txtBoxTermColsNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumeric_KeyPress);

                // The row, column and caution groups belong to the base panel but are placed on
                // this control, so they share its layout and visibility.
                this.Controls.Add(this.m_BasePanel.gpDispRows);
                this.Controls.Add(this.m_BasePanel.gpDispCols);
                this.Controls.Add(this.m_BasePanel.lblCaution);

                // When the row box is empty it shows a greyed prompt instead. The digit filter
                // clears that prompt on the first key press.
                if (String.IsNullOrEmpty(m_BasePanel.txtBoxTermRowsNo.Text))
                {
                    // The thin colour, not the text, marks the prompt state. txtNumeric_KeyPress
                    // compares ForeColor with m_ColorThin to decide whether to empty the box
                    // before the first digit.
                    m_BasePanel.txtBoxTermRowsNo.ForeColor = SSConst.m_ColorThin;
                    // The prompt is the input message with [ReplaceString] replaced by the
                    // terminal-number label. SetTermRowsNo builds the same string to recognise and
                    // restore the prompt.
                    m_BasePanel.txtBoxTermRowsNo.Text = LanguageData.DtlCmnTxtInputmsg.Replace("[ReplaceString]", LanguageData.DtlCommonLblTermNo);
                }

                // Every branch reuses this one list. A branch clears it, adds its lines and passes
                // it to CautionListSet. Modes that never call CautionListSet set no cautions from
                // this constructor.
                List<string> cautionList = new List<string>();

                // 選択リスト用ボタンの設定
                switch (m_SelMode)
                {
                    // Base screen: only the row group, with the SystemConfigGrid paging handlers,
                    // and no link button is made visible. The row total includes IP terminals and
                    // mobile-app rooms, the same total RefreshTerminalRowsDisp uses for the
                    // terminal-number view.
                    case SSConst.MainPanel.Base:
                        // 基本パターンの登録
                        Int32 roomCount = SystemDataList.TouRoomInfoGet(SqlConn).Where(x => QuaviLin.Commons.Device.IsMobileApp((EDeviceKbn)x.Term.TERM_KBN)).Count();
                        // For example, 40 base terminals, 5 IP terminals and 3 mobile-app rooms
                        // give 48. With a page size of 50 and offset 0, the Next row button starts
                        // disabled because 0 + 50 >= 48.
                        Int32 dispNumber = MainDataList.TerminalBaseList.Count + MainDataList.IPTerminalList.Count + roomCount;
                        this.SetPanelDispAndEvent(true, false, false, dispNumber, 0);

                        cautionList.Clear();
                        // The caution names the device-name column by its Code5 caption, which
                        // replaces [ReplaceString].
                        cautionList.Add(LanguageData.Get("DTL_LBL_CAUTION_NOT_DISP_CORRECT").Replace(@"[ReplaceString]", MainDataList.HeaderCaptions["BI_DEVICE_NAME"].Code5));
                        this.CautionListSet(cautionList);
                        break;
                    // Date setting: row paging plus one link button that leads, through the
                    // parent's save prompt, to the date and time screen.
                    case SSConst.MainPanel.DateSetting:
                        // 時刻・日時設定
                        this.SetPanelDispAndEvent(true, false, false, MainDataList.TerminalBaseList.Count, 0);

                        // The y of MARGIN_BUTTON (10) lasts only until SetLocation, called at the
                        // end of this branch, moves the button to (384, 20) under label1.
                        this.btnButton1.Location = new Point(384, SelectListPanel.MARGIN_BUTTON);
                        this.btnButton1.Text = LanguageData.SelListDateSetting_1;
                        this.btnButton1.Visible = true;
                        // The Click handler is attached only here. Each mode gives btnButton1 a
                        // different handler, so the button's action stays the same for the life of
                        // the panel.
                        btnButton1.Click += new EventHandler(this.DateSettingButton_Click);
                        // AutoSize lets the button widen to fit the translated caption instead of
                        // keeping the 100 px designer width.
                        this.btnButton1.AutoSize = true;

                        label1.Text = LanguageData.SelLinkFunction;
                        label1.Visible = true;

                        // SetLocation must run after the texts and AutoSize are set, because in
                        // some modes it reads the resulting widths.
                        this.SetLocation();
                        break;
                    // IP address screen: row paging, a bulk-assignment button, and one caution
                    // that lists the IP fields.
                    case SSConst.MainPanel.IP:
                        // IPアドレス設定の本体一括設定
                        this.SetPanelDispAndEvent(true, false, false, MainDataList.TerminalBaseList.Count, 0);

                        this.btnButton1.Location = new Point(384, SelectListPanel.MARGIN_BUTTON);
                        this.btnButton1.Text = LanguageData.SelListIP_1;
                        this.btnButton1.Visible = true;
                        // AutoSetIpButton_Click opens the allocation dialog and, on OK, reloads
                        // the system configuration grid.
                        btnButton1.Click += new EventHandler(this.AutoSetIpButton_Click);
                        this.btnButton1.AutoSize = true;

                        cautionList.Clear();
                        // Four captions replace [ReplaceString] in one caution line. Each caption
                        // is wrapped in the opening and closing bracket strings, and they are
                        // joined by commas.
                        cautionList.Add(LanguageData.SelListCautionUnassociate.Replace(@"[ReplaceString]", LanguageData.CmnBracketsOpen + LanguageData.NeLblIpIp4Address + LanguageData.CmnBracketsClose
                                                                                                    + "," + LanguageData.CmnBracketsOpen + LanguageData.NeLblIpIp4Subnetmask + LanguageData.CmnBracketsClose
                                                                                                    + "," + LanguageData.CmnBracketsOpen + LanguageData.NeLblIpVersion + LanguageData.CmnBracketsClose
                                                                                                    + "," + LanguageData.CmnBracketsOpen + LanguageData.NeLblIpAddressSetting + LanguageData.CmnBracketsClose));
                        this.CautionListSet(cautionList);

                        label1.Text = LanguageData.SelLinkFunction;
                        label1.Visible = true;

                        this.SetLocation();
                        break;
                    // Multicast screen: the same layout as the IP screen, but its button opens the
                    // multicast allocation dialog and it shows two fixed cautions.
                    case SSConst.MainPanel.Multi:
                        // マルチキャストアドレス設定の本体一括設定
                        this.SetPanelDispAndEvent(true, false, false, MainDataList.TerminalBaseList.Count, 0);

                        this.btnButton1.Location = new Point(384, SelectListPanel.MARGIN_BUTTON);
                        this.btnButton1.Text = LanguageData.SelListMulti_1;
                        this.btnButton1.Visible = true;
                        btnButton1.Click += new EventHandler(this.AutoSetMultiButton_Click);
                        this.btnButton1.AutoSize = true;

                        cautionList.Clear();
                        cautionList.Add(LanguageData.NeLblMultiRangeWarning);
                        cautionList.Add(LanguageData.Get("NE_LBL_MULTI_USE_CASE"));
                        this.CautionListSet(cautionList);

                        label1.Text = LanguageData.SelLinkFunction;
                        label1.Visible = true;

                        this.SetLocation();
                        break;
                    // Address setup screen: both paging groups with the BaseGrid handlers, and
                    // label1 hidden. No link button is made visible in this branch.
                    case SSConst.MainPanel.IPTermAddressCreate:
                        // アドレス設定

                        // 画面固有の初期設定
                        if (String.IsNullOrEmpty(m_BasePanel.txtBoxTermColsNo.Text))
                        {
                            // The column box gets the same grey terminal-number prompt as the row
                            // box, so in both boxes the first digit typed replaces the prompt.
                            m_BasePanel.txtBoxTermColsNo.ForeColor = SSConst.m_ColorThin;
                            m_BasePanel.txtBoxTermColsNo.Text = LanguageData.DtlCmnTxtInputmsg.Replace("[ReplaceString]", LanguageData.DtlCommonLblTermNo);
                        }

                        Int32 roomCountMobile = SystemDataList.TouRoomInfoGet(SqlConn).Where(x => QuaviLin.Commons.Device.IsMobileApp((EDeviceKbn)x.Term.TERM_KBN)).Count();
                        // Address setup counts rows as base terminals plus mobile-app rooms, and
                        // columns as base terminals plus IP terminals. Both figures set the
                        // initial state of the paging buttons.
                        Int32 rowCount = MainDataList.TerminalBaseList.Count + roomCountMobile;

                        Int32 colCount = MainDataList.TerminalBaseList.Keys.Count + MainDataList.IPTerminalList.Keys.Count;

                        // A non-zero column total is passed here, so CheckColsDispButton also sets
                        // the Next column button from the start.
                        this.SetPanelDispAndEvent(true, true, true, rowCount, colCount);

                        cautionList.Clear();
                        cautionList.Add(LanguageData.SelListIPTermAnnotation);
                        this.CautionListSet(cautionList);

                        label1.Text = LanguageData.SelLinkFunction;
                        // label1 gets its text but stays hidden. SetLocation places nothing for
                        // IPTermAddressCreate, so the controls keep their designer positions.
                        label1.Visible = false;

                        this.SetLocation();
                        break;

                    // Network camera link screen: both paging groups with BaseGrid handlers, plus
                    // one button to the camera registration list.
                    case SSConst.MainPanel.Camera:
                        // ネットワークカメラとの連携 

                        // 画面固有の初期設定
                        if (String.IsNullOrEmpty(m_BasePanel.txtBoxTermColsNo.Text))
                        {
                            m_BasePanel.txtBoxTermColsNo.ForeColor = SSConst.m_ColorThin;
                            // The column prompt uses the camera-number label instead of the
                            // terminal-number label, because in this mode the column box takes a
                            // camera number.
                            m_BasePanel.txtBoxTermColsNo.Text = LanguageData.DtlCmnTxtInputmsg.Replace("[ReplaceString]", LanguageData.SelLinkNwCamNo);
                        }

                        // Camera passes 0 columns because the child form controls its own column
                        // buttons.
                        this.SetPanelDispAndEvent(true, true, true, MainDataList.TerminalBaseList.Count, 0);
                        // No Location is set here. SetLocation puts both label1 and this button at
                        // x 764.
                        this.btnButton1.Text = LanguageData.SelListCamera_1;
                        this.btnButton1.Visible = true;
                        btnButton1.Click += new EventHandler(this.NetworkCameraButton_Click);
                        this.btnButton1.AutoSize = true;
                     
                        label1.Text = LanguageData.SelLinkFunction;
                        label1.Visible = true;

                        this.SetLocation();
                        break;
                    // Camera registration screen: add and delete buttons and three cautions.
                    // SetLocation lays the buttons out from the left edge.
                    case SSConst.MainPanel.RegistCamera:

                        // The camera registration screen has no row or column paging, so both
                        // groups are hidden and SetPanelDispAndEvent is not called.
                        m_BasePanel.gpDispRows.Visible = false;
                        m_BasePanel.gpDispCols.Visible = false;

                        btnButton1.Text = LanguageData.SelListRegistCamera_1;
                        btnButton1.Visible = true;
                        // NetworkCameraAddButton_Click checks the terminal association keys, runs
                        // the child's save prompt and opens the search dialog.
                        btnButton1.Click += new EventHandler(this.NetworkCameraAddButton_Click);
                        btnButton1.AutoSize = true;

                        btnButton2.Text = LanguageData.SelListRegistCamera_2;
                        btnButton2.Visible = true;
                        // NetworkCameraDeleteButton_Click removes checked, visible rows from the
                        // registration grid after a confirmation.
                        btnButton2.Click += new EventHandler(this.NetworkCameraDeleteButton_Click);
                        btnButton2.AutoSize = true;

                        cautionList.Clear();
                        cautionList.Add(LanguageData.SelListNetworkCameraNotes);
                        // Here the not-displayed-correctly caution names the camera-name grid
                        // column instead of the device name used in Base mode.
                        cautionList.Add(LanguageData.Get("DTL_LBL_CAUTION_NOT_DISP_CORRECT").Replace(@"[ReplaceString]", LanguageData.DlgGridNwCamName));
                        cautionList.Add(LanguageData.SelListNetworkCameraResolutionNotes);

                        this.CautionListSet(cautionList);

                        label1.Text = LanguageData.SelLinkFunction;
                        label1.Visible = true;
                        this.SetLocation();
                        break;
                    // HTTPS screen: row paging and a button whose caption is the upload text with
                    // the certificate name substituted.
                    case SSConst.MainPanel.HTTPS:
                        this.SetPanelDispAndEvent(true, false, false, MainDataList.TerminalBaseList.Count, 0);

                        this.btnButton1.Text = LanguageData.SelListFileUploadBtn.Replace(@"[ReplaceString]", LanguageData.SecurityHTTPSCertificate);
                        this.btnButton1.Visible = true;
                        // Both certificate buttons lead to SwitchShowCertificateUpload. Only the
                        // mode value passed differs.
                        btnButton1.Click += new EventHandler(this.HTTPSCertificateUploadButton_Click);
                        this.btnButton1.AutoSize = true;

                        cautionList.Clear();
                        cautionList.Add(LanguageData.SelListCommonMinute.Replace(@"[ReplaceString]", LanguageData.FuLblHttps));
                        this.CautionListSet(cautionList);

                        label1.Text = LanguageData.SelLinkFunction;
                        label1.Visible = true;

                        this.SetLocation();
                        break;
                    // IEEE 802.1X screen: the same layout as HTTPS, with the upload-and-delete
                    // caption and one extra caution line.
                    case SSConst.MainPanel.IEEE802:
                        this.SetPanelDispAndEvent(true, false, false, MainDataList.TerminalBaseList.Count, 0);

                        this.btnButton1.Text = LanguageData.SelListFileUploadDeleteBtn.Replace(@"[ReplaceString]", LanguageData.SecurityIEEE802Certificate);
                        this.btnButton1.Visible = true;
                        btnButton1.Click += new EventHandler(this.IEEE802CertificateUploadButton_Click);
                        this.btnButton1.AutoSize = true;

                        cautionList.Clear();
                        cautionList.Add(LanguageData.FuLblIeee802Attention);
                        cautionList.Add(LanguageData.SelListCommonMinute.Replace(@"[ReplaceString]", LanguageData.FuLblIeee802Setting));
                        this.CautionListSet(cautionList);

                        label1.Text = LanguageData.SelLinkFunction;
                        label1.Visible = true;

                        this.SetLocation();
                        break;
                    // All-paging list: both paging groups with BaseGrid handlers but no link
                    // control. SetLocation is not called, so label1 stays hidden.
                    case SSConst.MainPanel.ListAllPaging:
                        if (String.IsNullOrEmpty(m_BasePanel.txtBoxTermColsNo.Text))
                        {
                            m_BasePanel.txtBoxTermColsNo.ForeColor = SSConst.m_ColorThin;
                            m_BasePanel.txtBoxTermColsNo.Text = LanguageData.DtlCmnTxtInputmsg.Replace("[ReplaceString]", LanguageData.DtlCommonLblTermNo);
                        }

                        // A column total of 0 makes CheckColsDispButton update only the Prev
                        // column button and leave Next as it was.
                        this.SetPanelDispAndEvent(true, true, true, MainDataList.TerminalBaseList.Count, 0);


                        cautionList.Clear();
                        cautionList.Add(LanguageData.SelListPagingInterphone);
                        cautionList.Add(LanguageData.SelListPaging_1);
                        this.CautionListSet(cautionList);
                        break;
                    // Paging settings screen: a combo of four contact-input targets. Choosing one
                    // switches screens through SelectListPanel_ComboItemChanged, which works on
                    // item text, so m_CmbKeyName is not filled.
                    case SSConst.MainPanel.PagingSetting:
                        this.SetPanelDispAndEvent(true, false, false, MainDataList.TerminalBaseList.Count, 0);

                        cmbBox1.Items.Clear();
                        // The items are the Code3 captions of four setting keys. The item text
                        // itself is what DispChangeChildForm later receives.
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["PA_CONTACT_INPUT1_DST_TARGET"].Code3);
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["PA_CONTACT_INPUT2_DST_TARGET"].Code3); ;
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["PA_CONTACT_INPUT3_DST_TARGET"].Code3); ;
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["PA_CONTACT_INPUT4_DST_TARGET"].Code3); ;
                        // Which contact input is selected first depends on the caption text of
                        // CU_CONTACT_INPUT_1_NAME matching one of the four items added above. If
                        // it does not match, nothing is selected.
                        cmbBox1.SelectedItem = MainDataList.HeaderCaptions["CU_CONTACT_INPUT_1_NAME"].Code3;
                        // The width is measured only after all items are added, so it fits the
                        // widest caption. The height of 20 is fixed.
                        cmbBox1.Size = new Size(this.AutoComboBoxWidth(cmbBox1), 20);
                        cmbBox1.Visible = true;
                        // This mode uses the item-changed handler, which can put the previous item
                        // back, rather than the index handler used by the list screens.
                        cmbBox1.SelectedIndexChanged += new System.EventHandler(this.SelectListPanel_ComboItemChanged);
                        label1.Text = LanguageData.SelLinkChange;
                        label1.Visible = true;

                        cautionList.Clear();
                        cautionList.Add(LanguageData.SelListPagingInterphone);
                        cautionList.Add(LanguageData.PaLblPageSendAttentionMsg);
                        this.CautionListSet(cautionList);

                        this.SetLocation();
                        break;
                    // Paging screen: row paging and one caution, with no link control and no
                    // SetLocation call.
                    case SSConst.MainPanel.Paging:
                        this.SetPanelDispAndEvent(true, false, false, MainDataList.TerminalBaseList.Count, 0);

                        cautionList.Clear();
                        cautionList.Add(LanguageData.SelListPagingExceptInterphone);                    
                        this.CautionListSet(cautionList);

                        break;
                    case SSConst.MainPanel.IdPass:

                        // IdPass: row paging only. The cautions come from the scan of every
                        // terminal in UpdateWarningMsg.
                        this.SetPanelDispAndEvent(true, false, false, MainDataList.TerminalBaseList.Count, 0);
                        cautionList.Clear();
                        // UpdateWarningMsg always adds at least its two detail lines, so in
                        // practice the caution list is set for this screen.
                        UpdateWarningMsg(ref cautionList);
                        if (cautionList.Count != 0)
                        {
                            this.CautionListSet(cautionList);
                        }
                        break;
                    // Sound list screen: rows only, but with the BaseGrid handlers (third argument
                    // true), because this screen pages its own gdBase grid.
                    case SSConst.MainPanel.ListSound:
                        this.SetPanelDispAndEvent(true, false, true, MainDataList.TerminalBaseList.Count, 0);

                        cmbBox1.Items.Clear();
                        // Each entry in m_CmbKeyName is a setting key whose caption becomes the
                        // combo item at the same index. Both lists must be changed together.
                        m_CmbKeyName = new List<string>();

                        // Six keys. SelectListPanel_ComboIndexChanged reads each one back and
                        // passes it, with the ListSoundSetting type name, to LinkMoveChildForm.
                        m_CmbKeyName.Add("DS_HS_SND_SOUND_VOLUME");
                        m_CmbKeyName.Add("DS_TIMEOUT_TONE_KIND_NO");
                        m_CmbKeyName.Add("DS_SND_SOUND_MIC");
                        m_CmbKeyName.Add("DS_PINJACK_CONNECT_MACHINE");
                        m_CmbKeyName.Add("DS_AUDIO_OUTPUT");
                        m_CmbKeyName.Add("DS_RCV_SOUND_OUTPUT");
                      
                        for (int i = 0; i < m_CmbKeyName.Count; i++)
                        {
                            cmbBox1.Items.Add(MainDataList.HeaderCaptions[m_CmbKeyName[i]].Code3);
                        }
                        // Selecting index 0 happens before the handler is attached, so building
                        // the panel does not start a screen move.
                        cmbBox1.SelectedIndex = 0;
                        // The combo is sized after the loop, so the widest of the six captions
                        // fits: AutoComboBoxWidth's text width plus ARROW_WIDTH.
                        cmbBox1.Size = new Size(this.AutoComboBoxWidth(cmbBox1), 20);
                        cmbBox1.Visible = true;
                        cmbBox1.SelectedIndexChanged += new System.EventHandler(this.SelectListPanel_ComboIndexChanged);

                        cautionList.Clear();
                        cautionList.Add(LanguageData.SelListRcvSoundVolume);
                        cautionList.Add(LanguageData.SelListRcvSoundVolumePaging);

                        this.CautionListSet(cautionList);

                        label1.Text = LanguageData.SelLinkJump;
                        label1.Visible = true;
                        this.SetLocation();
                        break;
                    // Mail screen: a trigger-select button and a jump combo. label1 titles the
                    // button and label2 titles the combo, and SetLocation places the combo to the
                    // right of the button.
                    case SSConst.MainPanel.Mail:
                        this.SetPanelDispAndEvent(true, false, false, MainDataList.TerminalBaseList.Count, 0);

                        cmbBox1.Items.Clear();
                        m_CmbKeyName = new List<string>();

                        // Key and caption are added as pairs, so index i of cmbBox1 always maps to
                        // m_CmbKeyName[i]. SIFTriggerSelectButton_Click rebuilds this same
                        // sequence, and the two must stay identical.
                        m_CmbKeyName.Add("FU_SMTP_SERVER_NAME");
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_SMTP_SERVER_NAME"].Code3);

                        m_CmbKeyName.Add("FU_SMTP_AUTHENTICATION");
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_SMTP_AUTHENTICATION"].Code3);

                        m_CmbKeyName.Add("FU_DST_EMAIL_ADDR_1");
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_DST_EMAIL_ADDR_1"].Code3);

                        // The normal-call trigger entries are listed only while triggers are
                        // displayed. SIFTriggerSelectButton_Click rebuilds this list when that
                        // state changes.
                        if (SSCommon.IsTriggerDisp())
                        {
                            m_CmbKeyName.Add("FU_NORMAL_CALL_1");
                            // Trigger entries use their Code4 captions, while the fixed mail
                            // entries use Code3.
                            cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_NORMAL_CALL_1"].Code4);

                            m_CmbKeyName.Add("FU_NORMAL_CALL_2");
                            cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_NORMAL_CALL_2"].Code4);

                            m_CmbKeyName.Add("FU_NORMAL_CALL_3");
                            cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_NORMAL_CALL_3"].Code4);

                            m_CmbKeyName.Add("FU_NORMAL_CALL_4");
                            cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_NORMAL_CALL_4"].Code4);

                            m_CmbKeyName.Add("FU_NORMAL_CALL_5");
                            cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_NORMAL_CALL_5"].Code4);

                            m_CmbKeyName.Add("FU_NORMAL_CALL_6");
                            cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_NORMAL_CALL_6"].Code4);

                            m_CmbKeyName.Add("FU_NORMAL_CALL_7");
                            cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_NORMAL_CALL_7"].Code4);

                            m_CmbKeyName.Add("FU_NORMAL_CALL_8");
                            cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_NORMAL_CALL_8"].Code4);

                            m_CmbKeyName.Add("FU_NORMAL_CALL_9");
                            cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_NORMAL_CALL_9"].Code4);

                            m_CmbKeyName.Add("FU_NORMAL_CALL_10");
                            cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_NORMAL_CALL_10"].Code4);

                            m_CmbKeyName.Add("FU_NORMAL_CALL_SUBJECT");
                            cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_NORMAL_CALL_SUBJECT"].Code4);
                        }

                        // Without trigger entries the list has 6 items. With them it has 17, and
                        // these last three move from indexes 3 to 5 to indexes 14 to 16.
                        m_CmbKeyName.Add("FU_PERIODIC_SEND_LOG_1");
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_PERIODIC_SEND_LOG_1"].Code3);

                        m_CmbKeyName.Add("FU_EMAIL_SEND_TEST");
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_EMAIL_SEND_TEST"].Code3);

                        m_CmbKeyName.Add("FU_EMAIL_FILE_ATTACH");
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_EMAIL_FILE_ATTACH"].Code3);

                        // Index 0 is selected before the handler is attached, so this causes no
                        // screen move. SIFTriggerSelectButton_Click selects index 0 again later,
                        // with the handler already attached.
                        cmbBox1.SelectedIndex = 0;
                        cmbBox1.Size = new Size(this.AutoComboBoxWidth(cmbBox1), 20);
                        cmbBox1.Visible = true;
                        cmbBox1.SelectedIndexChanged += new System.EventHandler(this.SelectListPanel_ComboIndexChanged);

                        // SetLocation places the trigger button at x 384, and its AutoSize width
                        // decides where label2 and the combo go.
                        btnButton1.Text = LanguageData.SelLinkTriggerSelect;
                        btnButton1.Visible = true;
                        btnButton1.Click += new EventHandler(SIFTriggerSelectButton_Click);
                        btnButton1.AutoSize = true;

                        label1.Text = LanguageData.SelLinkChange;
                        label1.Visible = true;

                        label2.Text = LanguageData.SelLinkJump;
                        label2.Visible = true;
                        this.SetLocation();

                        cautionList.Clear();
                        cautionList.Add(LanguageData.FuLblMailSendComment1);
                        cautionList.Add(LanguageData.FuLblMailSendCommentSoft1);
                        this.CautionListSet(cautionList);

                        break;
                    // SIP screen: a jump combo of five SIP keys. Jumps go to the general
                    // ListSetting form through the default branch of the index handler.
                    case SSConst.MainPanel.Sip:
                        this.SetPanelDispAndEvent(true, false, false, MainDataList.TerminalBaseList.Count, 0);

                        cmbBox1.Items.Clear();
                        m_CmbKeyName = new List<string>();

                        m_CmbKeyName.Add("NE_SIP_SIGNALING_PORT");
                        m_CmbKeyName.Add("NE_PRIMARY_SIP_USER_ID");
                        m_CmbKeyName.Add("NE_SECONDARY_SIP_USER_ID");
                        m_CmbKeyName.Add("NE_TERTIARY_SIP_USER_ID");
                        m_CmbKeyName.Add("NE_SIP_REGIST_SEND_INTERVAL");

                        for (int i = 0; i < m_CmbKeyName.Count; i++)
                        {
                            cmbBox1.Items.Add(MainDataList.HeaderCaptions[m_CmbKeyName[i]].Code3);
                        }

                        cmbBox1.SelectedIndex = 0;
                        cmbBox1.Size = new Size(this.AutoComboBoxWidth(cmbBox1), 20);
                        cmbBox1.Visible = true;
                        cmbBox1.SelectedIndexChanged += new System.EventHandler(this.SelectListPanel_ComboIndexChanged);

                        cautionList.Clear();
                        cautionList.Add(LanguageData.SelListSipCall);
                        cautionList.Add(LanguageData.SelListSipReception);
                        this.CautionListSet(cautionList);

                        label1.Text = LanguageData.SelLinkJump;
                        label1.Visible = true;
                        this.SetLocation();
                        break;
                    // Video list screen: BaseGrid row handlers and a jump combo of three keys
                    // whose jumps target ListVideoSetting.
                    case SSConst.MainPanel.ListVideo:
                        this.SetPanelDispAndEvent(true, false, true, MainDataList.TerminalBaseList.Count, 0);

                        cmbBox1.Items.Clear();
                        m_CmbKeyName = new List<string>();

                        m_CmbKeyName.Add("NE_PICTURE_DELIVERY_USE");

                        m_CmbKeyName.Add("NE_PICTURE_DELIVERY_ONVIF_USE");
                        m_CmbKeyName.Add("NE_VIDEO_RTP_START_PORT_2");

                        for (int i = 0; i < m_CmbKeyName.Count; i++)
                        {
                            cmbBox1.Items.Add(MainDataList.HeaderCaptions[m_CmbKeyName[i]].Code3);
                        }

                        cmbBox1.SelectedIndex = 0;
                        cmbBox1.Size = new Size(this.AutoComboBoxWidth(cmbBox1), 20);
                        cmbBox1.Visible = true;
                        cmbBox1.SelectedIndexChanged += new System.EventHandler(this.SelectListPanel_ComboIndexChanged);

                        cautionList.Clear();
                        cautionList.Add(LanguageData.SelListVideoEncoder);
                        cautionList.Add(LanguageData.NeLblVideoRtp1Notes);
                        cautionList.Add(LanguageData.NeLblVideoRtp2Notes);
                        cautionList.Add(LanguageData.NeLblVideoRtpOnvifNotes);
                        // This caution is fetched through LanguageData.Get with the public key
                        // constant, not through a typed LanguageData property.
                        cautionList.Add(LanguageData.Get(SelectListPanel.KEY_NE_LBL_VIDEO_FPS_NOTES));
                        this.CautionListSet(cautionList);

                        label1.Text = LanguageData.SelLinkJump;
                        label1.Visible = true;
                        this.SetLocation();
                        break;
                    // Audio list screen: like the video screen, with six audio keys and four RTP
                    // cautions. Jumps target ListAudioSetting.
                    case SSConst.MainPanel.ListAudio:
                        this.SetPanelDispAndEvent(true, false, true, MainDataList.TerminalBaseList.Count, 0);

                        cmbBox1.Items.Clear();
                        m_CmbKeyName = new List<string>();

                        m_CmbKeyName.Add("NE_AUDIO_ENCODER");
                        m_CmbKeyName.Add("NE_RTP_IDLE_NOTICE_TIMER");
                        m_CmbKeyName.Add("NE_AUDIO_RTP_START_PORT_1");
                        m_CmbKeyName.Add("NE_AUDIO_RTP_START_PORT_ONVIF");
                        m_CmbKeyName.Add("NE_AUDIO_RTP_START_PORT_2");
                        m_CmbKeyName.Add("NE_MAX_ACCUMELATION_PKT");

                        for (int i = 0; i < m_CmbKeyName.Count; i++)
                        {
                            cmbBox1.Items.Add(MainDataList.HeaderCaptions[m_CmbKeyName[i]].Code3);
                        }

                        cmbBox1.SelectedIndex = 0;
                        cmbBox1.Size = new Size(this.AutoComboBoxWidth(cmbBox1), 20);
                        cmbBox1.Visible = true;
                        cmbBox1.SelectedIndexChanged += new System.EventHandler(this.SelectListPanel_ComboIndexChanged);

                        cautionList.Clear();
                        cautionList.Add(LanguageData.NeLblVoiceRtp1Notes);
                        cautionList.Add(LanguageData.NeLblVoiceRtp2Notes);
                        cautionList.Add(LanguageData.NeLblVoiceRtp5Notes);
                        cautionList.Add(LanguageData.NeLblVoiceRtp4Notes);
                        this.CautionListSet(cautionList);

                        label1.Text = LanguageData.SelLinkJump;
                        label1.Visible = true;
                        this.SetLocation();
                        break;
                    // Packet screen: rows only and one caution with the VLAN label substituted.
                    // There is no link control.
                    case SSConst.MainPanel.Packet:
                        this.SetPanelDispAndEvent(true, false, false, MainDataList.TerminalBaseList.Count, 0);

                        cautionList.Clear();
                        cautionList.Add(LanguageData.SelListCommonMinute.Replace(@"[ReplaceString]", LanguageData.NeLblPacketVlan));
                        this.CautionListSet(cautionList);
                        break;
                    // Basic settings screen: rows only and two paging-related cautions.
                    case SSConst.MainPanel.BasicSetting:
                        this.SetPanelDispAndEvent(true, false, false, MainDataList.TerminalBaseList.Count, 0);
                        cautionList.Clear();
                        cautionList.Add(LanguageData.SelListPagingInterphone);
                        cautionList.Add(LanguageData.SelListPagingNotice);
                        this.CautionListSet(cautionList);

                        break;
                    // Screen settings: a jump combo of twelve keys, handled by the default
                    // ListSetting branch of the index handler.
                    case SSConst.MainPanel.Screen:
                        this.SetPanelDispAndEvent(true, false, false, MainDataList.TerminalBaseList.Count, 0);

                        cmbBox1.Items.Clear();
                        m_CmbKeyName = new List<string>();

                        m_CmbKeyName.Add("FU_SCREEN_MODE");
                        // Only the first entry uses its Code3 caption. The other eleven use Code4.
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_SCREEN_MODE"].Code3);

                        m_CmbKeyName.Add("FU_SCREEN_MODE_TOP");
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_SCREEN_MODE_TOP"].Code4);

                        m_CmbKeyName.Add("FU_DISPLAY_AUTOMATIC_OPEN_BUTTON");
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_DISPLAY_AUTOMATIC_OPEN_BUTTON"].Code4);

                        m_CmbKeyName.Add("FU_DISPLAY_RECEPTION_BUTTON");
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_DISPLAY_RECEPTION_BUTTON"].Code4);

                        m_CmbKeyName.Add("FU_RECEIPT_SCREEN_COLOR");
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_RECEIPT_SCREEN_COLOR"].Code4);

                        m_CmbKeyName.Add("FU_RECEIPT_SCREEN_LAYOUT");
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_RECEIPT_SCREEN_LAYOUT"].Code4);

                        m_CmbKeyName.Add("FU_RECEIPT_COMPANYNAME_SPACE_TEXT");
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_RECEIPT_COMPANYNAME_SPACE_TEXT"].Code4);

                        m_CmbKeyName.Add("FU_RECEIPT_GREETING_SPACE_TEXT");
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_RECEIPT_GREETING_SPACE_TEXT"].Code4);

                        m_CmbKeyName.Add("FU_RECEIPT_IMAGE1");
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_RECEIPT_IMAGE1"].Code4);

                        m_CmbKeyName.Add("FU_RECEIPT_BUTTON_FUNC1");
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_RECEIPT_BUTTON_FUNC1"].Code4);

                        m_CmbKeyName.Add("FU_RECEIPT_GENERAL_GUIDE_GROUP");
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_RECEIPT_GENERAL_GUIDE_GROUP"].Code4);

                        m_CmbKeyName.Add("FU_RECEIPT_ANSWER_REFUSE_SET");
                        cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_RECEIPT_ANSWER_REFUSE_SET"].Code4);

                        cmbBox1.SelectedIndex = 0;
                        cmbBox1.Size = new Size(this.AutoComboBoxWidth(cmbBox1), 20);
                        cmbBox1.Visible = true;
                        cmbBox1.SelectedIndexChanged += new System.EventHandler(this.SelectListPanel_ComboIndexChanged);

                        label1.Text = LanguageData.SelLinkJump;
                        label1.Visible = true;
                        this.SetLocation();

                        cautionList.Clear();
                        cautionList.Add(LanguageData.SelListCommonMinute.Replace(@"[ReplaceString]", LanguageData.FuLblScreenMode));
                        cautionList.Add(LanguageData.SelLinkUploadImage);
                        cautionList.Add(LanguageData.FuLblReceiptImageDeleteNotes);
                        // Six captions are chained with a closing bracket, the separator and an
                        // opening bracket between each pair. The result has no bracket before the
                        // first caption or after the last, and it replaces [ReplaceString] in one
                        // caution line.
                        cautionList.Add(LanguageData.Get("DTL_LBL_CAUTION_NOT_DISP_CORRECT").Replace(@"[ReplaceString]",
                                                                                                            MainDataList.HeaderCaptions["FU_RECEIPT_COMPANYNAME_SPACE_TEXT"].Code4
                                                                                                                + LanguageData.CmnBracketsClose
                                                                                                                + LanguageData.CmnSeparator
                                                                                                                + LanguageData.CmnBracketsOpen
                                                                                                                + MainDataList.HeaderCaptions["FU_RECEIPT_GREETING_SPACE_TEXT"].Code4
                                                                                                                + LanguageData.CmnBracketsClose
                                                                                                                + LanguageData.CmnSeparator
                                                                                                                + LanguageData.CmnBracketsOpen
                                                                                                                + MainDataList.HeaderCaptions["FU_RECEIPT_GENERAL_GUIDE_NAME"].Code5
                                                                                                                + LanguageData.CmnBracketsClose
                                                                                                                + LanguageData.CmnSeparator
                                                                                                                + LanguageData.CmnBracketsOpen
                                                                                                                + MainDataList.HeaderCaptions["FU_RECEIPT_NAME_SELECT_NAME"].Code5
                                                                                                                + LanguageData.CmnBracketsClose
                                                                                                                + LanguageData.CmnSeparator
                                                                                                                + LanguageData.CmnBracketsOpen
                                                                                                                + MainDataList.HeaderCaptions["FU_RECEIPT_LIST_SELECT_NAME"].Code5
                                                                                                                + LanguageData.CmnBracketsClose
                                                                                                                + LanguageData.CmnSeparator
                                                                                                                + LanguageData.CmnBracketsOpen
                                                                                                                + MainDataList.HeaderCaptions["FU_RECEIPT_NUMBER_NAME"].Code5)
                                                                                                                );
                        this.CautionListSet(cautionList);

                        break;
                    // Absence and Dely share one branch: rows only and the same transfer-setting
                    // caution.
                    case SSConst.MainPanel.Absence:
                    case SSConst.MainPanel.Dely:
                        this.SetPanelDispAndEvent(true, false, false, MainDataList.TerminalBaseList.Count, 0);

                        cautionList.Clear();
                        cautionList.Add(LanguageData.SelListTransSettingNewIX);
                        this.CautionListSet(cautionList);
                        break;
                    // Privacy: rows only, with one caution.
                    case SSConst.MainPanel.Privacy:
                        this.SetPanelDispAndEvent(true, false, false, MainDataList.TerminalBaseList.Count, 0);

                        cautionList.Clear();
                        cautionList.Add(LanguageData.DsLblPrivacySettingNotes);
                        this.CautionListSet(cautionList);
                        break;
                    // These twelve modes get the row group only. They set no cautions, no link
                    // control and no SetLocation call.
                    case SSConst.MainPanel.Ntp:
                    case SSConst.MainPanel.Cgi:
                    case SSConst.MainPanel.LocationMsg:
                    case SSConst.MainPanel.System:
                    case SSConst.MainPanel.Permission:
                    case SSConst.MainPanel.CallSetting:
                    case SSConst.MainPanel.Intercom:
                    case SSConst.MainPanel.CameraSetting:
                    case SSConst.MainPanel.MonitorSetting:
                    case SSConst.MainPanel.Syslog:
                    case SSConst.MainPanel.CallBasic:
                    case SSConst.MainPanel.TofSensor:
                        // 行表示のみ設定
                        this.SetPanelDispAndEvent(true, false, false, MainDataList.TerminalBaseList.Count, 0);

                        break;
                    default:
                        // An unhandled mode hides the whole panel and logs it. Construction still
                        // completes.
                        this.Visible = false;
                        // The log line holds the class name, the method name and the unhandled
                        // mode value.
                        SSCommon.WriteLog("Error::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::" + "m_SelMode=[" + m_SelMode + "] Nothing");
                        break;
                }
                // The height is fixed after the switch, whatever the individual mode set.
                this.Height = 120;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Row Disp for screens that page the shared SystemConfigGrid. A read-only connection is
        /// opened only when the row box has text, and that text goes to RefreshTerminalRowsDisp
        /// with the Disp kind.
        /// </summary>
        private void TerminalRowsDisp_Click(object sender, EventArgs e)
        {
            SQLiteConnection SqlConn = null;
            try
            {
                // An empty box skips the request entirely and no connection is opened. finally
                // then receives a SqlConn that is still null.
                if (!string.IsNullOrEmpty(m_BasePanel.txtBoxTermRowsNo.Text))
                {
                    SqlConn = SQLCommon.ROpenDataBese();
                    this.RefreshTerminalRowsDisp(SqlConn, SSCommon.SelectButton.Disp);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown but not rethrown, so a failing click does not propagate out of
                // the event handler.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        /// <summary>
        /// Same as TerminalRowsDisp_Click, but for screens with their own gdBase grid.
        /// RefreshTerminalBaseGridRowsDisp finds that grid by the child form's type.
        /// </summary>
        private void TerminalBaseGridRowsDisp_Click(object sender, EventArgs e)
        {
            SQLiteConnection SqlConn = null;
            try
            {
                if (!string.IsNullOrEmpty(m_BasePanel.txtBoxTermRowsNo.Text))
                {
                    SqlConn = SQLCommon.ROpenDataBese();
                    this.RefreshTerminalBaseGridRowsDisp(SqlConn, SSCommon.SelectButton.Disp);
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        /// <summary>
        /// Column Disp for BaseGrid screens. The column box text goes to the parent's
        /// DisplayMemoryChildForm, and the column buttons are then reset according to the mode.
        /// </summary>
        private void TerminalBaseGridColsDisp_Click(object sender, EventArgs e)
        {
            SQLiteConnection SqlConn = null;
            try
            {
                if (!string.IsNullOrEmpty(m_BasePanel.txtBoxTermColsNo.Text))
                {
                    // The parent form does the column paging itself. This panel then only updates
                    // the enabled state of the buttons.
                    Parent pform = (Parent)this.FindForm();
                    SqlConn = SQLCommon.ROpenDataBese();

                    pform.DisplayMemoryChildForm(SqlConn, m_BasePanel.txtBoxTermColsNo.Text);

                    // アドレス設定画面の場合
                    if (m_SelMode == SSConst.MainPanel.IPTermAddressCreate)
                    {
                        // In address setup, the column total is the number of terminals plus IP
                        // terminals, the same figure as in the constructor.
                        this.CheckColsDispButton(MainDataList.TerminalBaseList.Keys.Count + MainDataList.IPTerminalList.Keys.Count);
                    }
                    // ネットワークカメラとの連携画面起動の場合
                    else if (m_SelMode == SSConst.MainPanel.Camera)
                    {
                        // The first MDI child is taken to be the current screen, and in Camera
                        // mode it must be the network-camera address list. Any other child would
                        // make this cast throw.
                        ListNetworkCameraAddressCreate childForm = (ListNetworkCameraAddressCreate)pform.MdiChildren[0];
                        childForm.CheckColsDispButton();
                    }
                    // 端末一括更新の場合
                    else
                    {
                        this.CheckColsDispButton(0);
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        /// <summary>
        /// Previous row page on SystemConfigGrid screens. Unlike Disp, Prev needs no box text, so
        /// the connection is always opened.
        /// </summary>
        private void TerminalRowsPrev_Click(object sender, EventArgs e)
        {
            SQLiteConnection SqlConn = null;
            try
            {
                SqlConn = SQLCommon.ROpenDataBese();
                // The parent does the paging itself. RefreshTerminalRowsDisp then resets the Prev
                // and Next row buttons from the updated offset.
                this.RefreshTerminalRowsDisp(SqlConn, SSCommon.SelectButton.Prev);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        /// <summary>
        /// Previous row page on BaseGrid screens, through RefreshTerminalBaseGridRowsDisp.
        /// </summary>
        private void TerminalBaseGridRowsPrev_Click(object sender, EventArgs e)
        {
            SQLiteConnection SqlConn = null;
            try
            {
                SqlConn = SQLCommon.ROpenDataBese();
                this.RefreshTerminalBaseGridRowsDisp(SqlConn, SSCommon.SelectButton.Prev);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        /// <summary>
        /// Gridの表示列を前に戻す 
        /// </summary>
        /// <param name="sender;"></param>
        /// <param name="e"></param>
        private void TerminalBaseGridColsPrev_Click(object sender, EventArgs e)
        {
            // No box text is checked here, because Prev only steps back from the current column
            // page.
            SQLiteConnection SqlConn = null;
            try
            {
                Parent pform = (Parent)this.FindForm();
                SqlConn = SQLCommon.ROpenDataBese();

                // The parent pages the child's columns back. The buttons below are then reset from
                // g_TerminalDispColsOffset.
                pform.ColPrevChildForm(SqlConn);

                // アドレス設定画面の場合
                if (m_SelMode == SSConst.MainPanel.IPTermAddressCreate)
                {
                    this.CheckColsDispButton(MainDataList.TerminalBaseList.Keys.Count + MainDataList.IPTerminalList.Keys.Count);
                }
                // ネットワークカメラとの連携画面起動の場合
                else if (m_SelMode == SSConst.MainPanel.Camera)
                {
                    ListNetworkCameraAddressCreate childForm = (ListNetworkCameraAddressCreate)pform.MdiChildren[0];
                    childForm.CheckColsDispButton();
                }
                // 端末一括更新の場合
                else
                {
                    this.CheckColsDispButton(0);
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        /// <summary>
        /// Next row page on SystemConfigGrid screens. A debug log line is written before paging.
        /// </summary>
        private void TerminalRowsNext_Click(object sender, EventArgs e)
        {
            SQLiteConnection SqlConn = null;
            try
            {
                SSCommon.WriteLog("Debug::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::");

                SqlConn = SQLCommon.ROpenDataBese();
                this.RefreshTerminalRowsDisp(SqlConn, SSCommon.SelectButton.Next);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        /// <summary>
        /// Next row page on BaseGrid screens. Its only difference from the SystemConfigGrid version
        /// is the refresh method it calls.
        /// </summary>
        private void TerminalBaseGridRowsNext_Click(object sender, EventArgs e)
        {
            SQLiteConnection SqlConn = null;
            try
            {
                SSCommon.WriteLog("Debug::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::");

                SqlConn = SQLCommon.ROpenDataBese();
                this.RefreshTerminalBaseGridRowsDisp(SqlConn, SSCommon.SelectButton.Next);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        /// <summary>
        /// Next column page. The three mode branches below match those in the column Disp and Prev
        /// handlers, and all three must be changed together.
        /// </summary>
        private void TerminalBaseGridColsNext_Click(object sender, EventArgs e)
        {
            SQLiteConnection SqlConn = null;
            try
            {
                // The parent is looked up before the debug log, so a host that is not a Parent
                // form fails before anything is written.
                Parent pform = (Parent)this.FindForm();

                SSCommon.WriteLog("Debug::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::");

                SqlConn = SQLCommon.ROpenDataBese();

                pform.ColNextChildForm(SqlConn);

                // アドレス設定画面の場合
                if (m_SelMode == SSConst.MainPanel.IPTermAddressCreate)
                {
                    this.CheckColsDispButton(MainDataList.TerminalBaseList.Keys.Count + MainDataList.IPTerminalList.Keys.Count);
                }
                // ネットワークカメラとの連携画面起動の場合
                else if (m_SelMode == SSConst.MainPanel.Camera)
                {
                    ListNetworkCameraAddressCreate childForm = (ListNetworkCameraAddressCreate)pform.MdiChildren[0];
                    childForm.CheckColsDispButton();
                }
                // 端末一括更新の場合
                else
                {
                    this.CheckColsDispButton(0);
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        /// <summary>
        /// テキストボックスの入力制限(数値のみ) 
        /// </summary>
        /// <param name="sender;"></param>
        /// <param name="e"></param>
        private void txtNumeric_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digit-only filter for the row and column boxes. It also removes the grey prompt when
            // the first digit is typed.
            try
            {
                // Each key is tested on its own. Pasted text does not pass through KeyPress, so
                // this only restricts typed input.
                string strKey = e.KeyChar.ToString();
                // A key press is a single character, so the pattern accepts exactly one ASCII
                // digit from 0 to 9. Any other character, including other digit scripts, is
                // rejected.
                string strPtn = @"^[0-9]+$";

                // Character code 8 is Backspace. It bypasses the digit check so the user can still
                // delete characters.
                if (e.KeyChar != 8)
                {
                    // Setting Handled stops the character from reaching the box, and the return
                    // skips the prompt handling.
                    if (System.Text.RegularExpressions.Regex.IsMatch(strKey, strPtn) == false)
                    {
                        //数値・BackSpace以外は、入力させない
                        e.Handled = true;
                        return;
                    }
                    else if (((TextBox)sender).ForeColor == SSConst.m_ColorThin)
                    {
                        // The prompt is emptied before the typed digit is inserted, because
                        // Handled stays false. The first digit therefore replaces the prompt
                        // instead of being appended to it. Backspace never reaches this branch, so
                        // it leaves the prompt and its colour as they are.
                        if (!String.IsNullOrEmpty(((TextBox)sender).Text))
                        {
                            ((TextBox)sender).Text = String.Empty;
                        }

                        ((TextBox)sender).ForeColor = SSConst.m_ColorDefault;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown but not rethrown, so a failure here does not escape the key
                // event.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// コンボボックスの選択項目が変化した場合の処理
        /// </summary>
        private void SelectListPanel_ComboIndexChanged(object sender, EventArgs e)
        {
            SQLiteConnection SqlConn = null;
            // pform is looked up outside the try, so a failed cast here is not caught by this
            // handler's catch.
            Parent pform = (Parent)this.FindForm();

            try
            {
                SSCommon.WriteLog("Debug::SelectListPanel::" + MethodBase.GetCurrentMethod().Name + "::START ");

                // The selected index is used directly on m_CmbKeyName, so the two lists must be
                // filled in the same order. An index of -1 would throw and be shown through the
                // catch.
                int comboindx = ((ComboBox)sender).SelectedIndex;

                // The mode chooses the child form type name, and the key at the selected index
                // chooses where to move. For example, in ListSound mode, index 2 sends
                // ListSoundSetting with DS_SND_SOUND_MIC.
                switch (m_SelMode)
                {
                    case SSConst.MainPanel.ListVideo:
                        pform.LinkMoveChildForm(typeof(ListVideoSetting).ToString(), m_CmbKeyName[comboindx]);
                        break;
                    case SSConst.MainPanel.ListAudio:
                        pform.LinkMoveChildForm(typeof(ListAudioSetting).ToString(), m_CmbKeyName[comboindx]);
                        break;
                    case SSConst.MainPanel.ListSound:
                        pform.LinkMoveChildForm(typeof(ListSoundSetting).ToString(), m_CmbKeyName[comboindx]);
                        break;
                    // Every mode other than the three list screens moves within the general
                    // ListSetting child form.
                    default:
                        pform.LinkMoveChildForm(typeof(ListSetting).ToString(), m_CmbKeyName[comboindx]);
                        break;
                }

                SSCommon.WriteLog("Debug::SelectLinkPanel::" + MethodBase.GetCurrentMethod().Name + "::END   ");
            }
            catch (Exception ex)
            {
                // The error goes to the application logger and is shown only by its message. It is
                // not rethrown.
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        /// <summary>
        /// 位置登録設定ボタン用処理 
        /// </summary>
        /// <param name="sender;"></param>
        /// <param name="e"></param>
        private void LocationRegist_Click(object sender, EventArgs e)
        {
            // Runs the same save-prompt-then-switch flow as DateSettingButton_Click, but targets
            // the location registration screen, with MainPanel.None as its mode.
            Parent pform = (Parent)this.FindForm();
            SQLiteConnection SqlConn = null;

            try
            {
                // The connection is opened before the prompt because IsFinishSave takes it as an
                // argument.
                SqlConn = SQLCommon.OpenDataBese(true);

                // A Cancel answer to the save prompt keeps the current screen. Yes and No both go
                // on to the switch.
                if (DialogResult.Cancel != pform.IsFinishSave(SqlConn))
                {
                    pform.SwitchShowChildForm(null, "LocationRegistration", new LocationRegistration(), SSConst.MainPanel.None, SqlConn);
                    // Display paging state is reset after the switch, so the new screen starts
                    // from its first page.
                    SSCommon.InitializeDispParam();
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                // The error is shown and then rethrown out of the Click handler.
                throw;
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        /// <summary>
        /// 時刻、日時設定ボタン用処理 
        /// </summary>
        /// <param name="sender;"></param>
        /// <param name="e"></param>
        private void DateSettingButton_Click(object sender, EventArgs e)
        {
            // Link to the date and time screen. The new screen is shown with MainPanel.None as its
            // mode.
            SQLiteConnection SqlConn = null;
            Parent pform = (Parent)this.FindForm();
            try
            {
                SqlConn = SQLCommon.OpenDataBese(true);

                if (DialogResult.Cancel != pform.IsFinishSave(SqlConn))
                {
                    pform.SwitchShowChildForm(null, "DateTimeSetting", new DateTimeSetting(), SSConst.MainPanel.None, SqlConn);
                    SSCommon.InitializeDispParam();
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        /// <summary>
        /// IPアドレス一括設定ボタン用処理 
        /// </summary>
        /// <param name="sender;"></param>
        /// <param name="e"></param>
        private void AutoSetIpButton_Click(object sender, EventArgs e)
        {
            // Bulk IP assignment. On OK, the NE section of the system configuration grid is
            // reloaded and the cells from BI_NODE_NO to BI_LOCATION are coloured. Any other result
            // ends the handler.
            SQLiteConnection SqlConn = null;
            try
            {
                // The dialog is disposed before the grid is touched. Cancelling returns before the
                // database is opened, so finally has only a null connection to close.
                using (IPAddressAutoAllocation dlg = new IPAddressAutoAllocation(false))
                {
                    // The help window is closed before any modal dialog, so it does not remain
                    // over or behind the dialog.
                    if (SSCommon.frmHelp != null)
                    {
                        SSCommon.frmHelp.Close();
                    }

                    // ShowDialog is modal, so the code below runs only after the dialog closes.
                    DialogResult rc = dlg.ShowDialog();

                    // An OK result means the dialog has already applied the addresses, so there
                    // are no unsaved grid edits and the flag is cleared.
                    if (DialogResult.OK == rc)
                    {
                        // 入力状態フラグ
                        SSCommon.g_EditFlag = false;
                    }
                    else
                    {
                        return;
                    }
                }

                // The parent form is looked up only after the dialog has returned OK.
                Parent pform = (Parent)this.FindForm();

                SqlConn = SQLCommon.OpenDataBese(true);
                // The first MDI child is expected to hold a SystemConfigGrid named gdSysConf. Its
                // row count is logged, and then it is reloaded.
                SystemConfigGrid dgSystemConfig = (SystemConfigGrid)pform.MdiChildren[0].Controls["gdSysConf"];

                SSCommon.WriteLog("Debug::SelectListPanel::" + MethodBase.GetCurrentMethod().Name + "::" + "grid.Rows.Count=[" + dgSystemConfig.Rows.Count + "]");

                // The grid is reloaded from the database so that it shows the addresses the dialog
                // just wrote.
                dgSystemConfig.IsSetGridData(SqlConn, "NE", null);
                dgSystemConfig.SwitchRowVisible(false, "NE", "NE_ADDRESS_SET_METHOD");

                // The highlighted range runs from the first non-fixed row to the last row, across
                // the columns from BI_NODE_NO to BI_LOCATION. It assumes the grid has at least one
                // data row.
                Int32 fixedRowsIndex = dgSystemConfig.Rows.Fixed;
                // Rows.Count includes the fixed rows, so the last row index is Count - 1. For
                // example, with 1 fixed row and 21 rows in total, rows 1 to 20 are coloured.
                Int32 selectedCount = dgSystemConfig.Rows.Count;
                Int32 fixedColsIndex = dgSystemConfig.Cols["BI_NODE_NO"].Index;
                Int32 selectedColsIndex = dgSystemConfig.Cols["BI_LOCATION"].Index;

                //対象となる選択したセルの色を変更する
                dgSystemConfig.GetCellRange(fixedRowsIndex, fixedColsIndex, selectedCount - 1, selectedColsIndex).StyleNew.BackColor = SSConst.m_TitleGridColor;

                try
                {
                    // BeginUpdate is paired with EndUpdate in finally, so the grid resumes drawing
                    // even if the selection throws.
                    dgSystemConfig.BeginUpdate();
                    // The selection is set on row 0 in the column named by g_NodeKey, inside the
                    // BeginUpdate block.
                    dgSystemConfig.Select(dgSystemConfig.GetCellRange(0, dgSystemConfig.Cols[SSCommon.g_NodeKey].Index), true);
                }
                catch (Exception)
                {

                    // The rethrow lets the outer catch report the error after finally has called
                    // EndUpdate.
                    throw;
                }
                finally
                {
                    dgSystemConfig.EndUpdate();
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        /// <summary>
        /// マルチキャストアドレス一括設定ボタン用処理 
        /// </summary>
        /// <param name="sender;"></param>
        /// <param name="e"></param>
        private void AutoSetMultiButton_Click(object sender, EventArgs e)
        {
            // Bulk multicast assignment. After OK it refreshes the grid as the IP handler does,
            // but switches rows around NE_MCAST_IPV4_ADDR_1.
            SQLiteConnection SqlConn = null;
            try
            {
                // The multicast dialog takes the connection in its constructor, so the connection
                // is opened before the dialog, unlike the IP handler.
                SqlConn = SQLCommon.OpenDataBese(true);

                using (MulticastAddressAutoAllocation dlg = new MulticastAddressAutoAllocation(SqlConn))
                {
                    if (SSCommon.frmHelp != null)
                    {
                        SSCommon.frmHelp.Close();
                    }

                    DialogResult rc = dlg.ShowDialog();

                    if (DialogResult.OK == rc)
                    {
                        // 入力状態フラグ
                        SSCommon.g_EditFlag = false;
                    }
                    else
                    {
                        // Returning inside the using block disposes the dialog, and the outer
                        // finally still closes the connection already opened.
                        return;
                    }
                }

                Parent pform = (Parent)this.FindForm();

                SystemConfigGrid dgSystemConfig = (SystemConfigGrid)pform.MdiChildren[0].Controls["gdSysConf"];

                SSCommon.WriteLog("Debug::SelectListPanel::" + MethodBase.GetCurrentMethod().Name + "::" + "grid.Rows.Count=[" + dgSystemConfig.Rows.Count + "]");

                dgSystemConfig.IsSetGridData(SqlConn, "NE", null);
                dgSystemConfig.SwitchRowVisible(false, "NE", "NE_MCAST_IPV4_ADDR_1");

                Int32 fixedRowsIndex = dgSystemConfig.Rows.Fixed;
                Int32 selectedCount = dgSystemConfig.Rows.Count;
                Int32 fixedColsIndex = dgSystemConfig.Cols["BI_NODE_NO"].Index;
                Int32 selectedColsIndex = dgSystemConfig.Cols["BI_LOCATION"].Index;

                //対象となる選択したセルの色を変更する
                dgSystemConfig.GetCellRange(fixedRowsIndex, fixedColsIndex, selectedCount - 1, selectedColsIndex).StyleNew.BackColor = SSConst.m_TitleGridColor;

                try
                {
                    dgSystemConfig.BeginUpdate();
                    dgSystemConfig.Select(dgSystemConfig.GetCellRange(0, dgSystemConfig.Cols[SSCommon.g_NodeKey].Index), true);

                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    dgSystemConfig.EndUpdate();
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        /// <summary>
        /// ネットワークカメラとの連携画面に切り替える為の処理  
        /// </summary>
        /// <param name="sender;"></param>
        /// <param name="e"></param>
        private void NetworkCameraButton_Click(object sender, EventArgs e)
        {

            // Link from the camera association screen to the registered-camera list. The new
            // screen receives the RegistCamera mode, which in this panel's constructor is the
            // add-and-delete layout.
            Parent pform = (Parent)this.FindForm();
            SQLiteConnection SqlConn = null;

            try
            {
                SqlConn = SQLCommon.OpenDataBese(true);

                if (DialogResult.Cancel != pform.IsFinishSave(SqlConn))
                {
                    pform.SwitchShowChildForm(null, "ListRegisteredNetworkCamera", new ListRegisteredNetworkCamera(), SSConst.MainPanel.RegistCamera, SqlConn);
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        /// <summary>
        /// ネットワークカメラ登録画面で【カメラ情報追加】ボタンが押された場合の処理
        /// </summary>
        /// <param name="sender;"></param>
        /// <param name="e"></param>
        private void NetworkCameraAddButton_Click(object sender, EventArgs e)
        {
            // Adds cameras. It first requires at least one terminal that has an association key
            // and ItemFlag "1". It then runs the registration child's save prompt, collects one
            // profile number per camera destination, opens the search dialog, and on OK saves and
            // reloads the camera association screen.
            SQLiteConnection SqlConn = null;

            try
            {

                Parent pform = (Parent)this.FindForm();
                bool blnTermAssoKey = false; // 関連キー入力状態
                string strDevType = string.Empty; // デバイス種別
                string strTermKanri = string.Empty; // 端末管理項目

                // The scan stops at the first terminal that qualifies. With no terminals at all,
                // the warning below is shown.
                foreach (var item in MainDataList.TerminalBaseList.Keys)
                {
                    TerminalBaseDataList terminalBase = MainDataList.TerminalBaseList[item];
                    strDevType = terminalBase.TerminalData["BI_DEVICE_TYPE"];
                    // This lookup requires every terminal's BI_DEVICE_TYPE to exist in
                    // DeviceTypes. A missing type throws and is reported by the catch below.
                    strTermKanri = MainDataList.DeviceTypes[strDevType].ItemFlag;

                    // 関連キーが入力済みかつ、1:本体側の場合のみ処理を抜ける
                    if (!String.IsNullOrEmpty(terminalBase.TerminalData["BI_ASSOCIATION_KEY"])
                        && strTermKanri == "1")
                    {
                        blnTermAssoKey = true;
                        break;
                    }
                }

                // 端末側の関連キーが未入力の場合処理を抜ける
                if ( !blnTermAssoKey)
                {
                    SSCommon.MessageWarning(MessageCommon.MsgWarNwCamRegNoTerm);
                    return;
                }


                // The connection is opened only after the terminal check passes, so the early
                // return above has nothing to close.
                SqlConn = SQLCommon.OpenDataBese(true);

                // The search dialog is created before the child form check. If the first child is
                // not the registration list, the using block ends and the dialog is disposed
                // without being shown.
                using (NetworkCameraSearchRegistration dlg = new NetworkCameraSearchRegistration())
                {
                    if (SSCommon.frmHelp != null)
                    {
                        SSCommon.frmHelp.Close();
                    }

                    // NWカメラ登録画面用チャイルドフォーム
                    Form subForm = pform.MdiChildren[0];

                    //チャイルドの有無
                    if (subForm.GetType().Equals(typeof(ListRegisteredNetworkCamera)))
                    {
                        //保存処理
                        ListRegisteredNetworkCamera childForm = (ListRegisteredNetworkCamera)subForm;
                        // This is the child form's own save prompt, not the parent's IsFinishSave.
                        DialogResult rcPop = childForm.IsFinishSave();
                        string errCheckMsg = string.Empty;

                        // Yes saves the pending camera edits and aborts on any validation message.
                        // No discards the edits. Cancel leaves without opening the search dialog.
                        // In every path that continues, the edit flag is cleared.
                        switch (rcPop)
                        {
                            case DialogResult.Yes:
                                childForm.IsSaveNetworkCamera(SqlConn, ref errCheckMsg, false);

                                if (!string.IsNullOrEmpty(errCheckMsg))
                                {
                                    SSCommon.MessageWarning(errCheckMsg);
                                    return;
                                }

                                SSCommon.g_EditFlag = false;
                                break;
                            case DialogResult.No:
                                childForm.ClearCameraData();
                                SSCommon.g_EditFlag = false;
                                break;
                            case DialogResult.Cancel:
                                return;
                        }

                        string strKey = string.Empty;
                        string strIP = string.Empty;
                        IPAddress ipAddress;
                        Dictionary<string, int> profileDict = new Dictionary<string, int>();
                        int intProf = 0;

                        // Only visible data rows are read, starting at the first non-fixed row.
                        for (int i = childForm.gdBase.Rows.Fixed; i < childForm.gdBase.Rows.Count; i++)
                        {
                            if (childForm.gdBase.Rows[i].Visible)
                            {
                                // Column 1 holds the key text, which is parsed below as the
                                // profile number.
                                strKey = SSCommon.TryParseString(childForm.gdBase.GetData(i, 1));

                                strIP = string.Empty;
                                // The Transmission setting chooses where the address comes from.
                                // For IPv4, the four octet columns 5 to 8 are joined with dots.
                                // Otherwise, column 9 holds the whole address.
                                if (MainDataList.SystemData.Transmission.Equals("IPv4"))
                                {
                                    strIP += SSCommon.TryParseString(childForm.gdBase.GetData(i, 5));
                                    strIP += ".";
                                    strIP += SSCommon.TryParseString(childForm.gdBase.GetData(i, 6));
                                    strIP += ".";
                                    strIP += SSCommon.TryParseString(childForm.gdBase.GetData(i, 7));
                                    strIP += ".";
                                    strIP += SSCommon.TryParseString(childForm.gdBase.GetData(i, 8));
                                }
                                else
                                {
                                    strIP = SSCommon.TryParseString(childForm.gdBase.GetData(i, 9));
                                }

                                // IPアドレスとして解釈できない場合はホスト名を使用する
                                if (!(IPAddress.TryParse(strIP, out ipAddress)))
                                {
                                    // If the built text is not a valid address, the host-name
                                    // column 4 is used as the destination key instead.
                                    strIP = SSCommon.TryParseString(childForm.gdBase.GetData(i, 4));
                                }

                                // 同じ登録先のプロファイル番号を取得
                                if (!profileDict.ContainsKey(strIP))
                                {
                                    // Only the first visible row for each destination sets its
                                    // profile number. For example, two rows with the same host
                                    // name and keys 3 and 7 give one entry, with profile 3.
                                    intProf = SSCommon.TryParseInt32(strKey);
                                    profileDict.Add(strIP, intProf);
                                }
                            }
                        }

                        // 登録先ごとのプロファイル一覧を取得
                        Dictionary<String, List<String>> profileList = SSCommon.ReadIPProfileList(profileDict);
                        Dictionary<String, Dictionary<string, List<string>>> internalProfileList = SSCommon.ReadIPInternalProfileList(profileDict);

                        dlg.ProfileList = profileList;
                        dlg.InternalProfileList = internalProfileList;

                        // rcPop is reused to hold the search dialog's result.
                        rcPop = dlg.ShowDialog();

                        if (DialogResult.OK == rcPop)
                        {
                            //追加処理
                            childForm.RefRegistedData(dlg.AddCameraList, dlg.ProfileList, dlg.InternalProfileList, dlg.HostNameList);

                            //保存処理
                            childForm.IsSaveNetworkCamera(SqlConn, ref errCheckMsg, true);

                            if (!string.IsNullOrEmpty(errCheckMsg))
                            {
                                SSCommon.MessageWarning(errCheckMsg);
                                return;
                            }

                            // Once the new cameras are saved with no messages, the flag is cleared
                            // and the camera association screen is rebuilt as a new form, with the
                            // SI tag and the Camera mode.
                            SSCommon.g_EditFlag = false;

                            //画面リロード
                            pform.SwitchShowChildForm("SI", "SI_OTHER_PRODUCT_BOOK", new ListNetworkCameraAddressCreate(SqlConn), SSConst.MainPanel.Camera, SqlConn);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        /// <summary>
        /// ネットワークカメラ登録画面で【カメラ情報削除】ボタンが押された場合の処理
        /// </summary>
        /// <param name="sender;"></param>
        /// <param name="e"></param>
        private void NetworkCameraDeleteButton_Click(object sender, EventArgs e)
        {
            // Deletes checked rows from the registration list after a confirmation. No connection
            // is opened, and nothing happens if the first MDI child is another form type.
            try
            {

                Parent pform = (Parent)this.FindForm(); //親フォーム 
                ListRegisteredNetworkCamera ChildForm = null;
                List<Int32> listRow = new List<int>(); //delete対象の行を取得

                // NWカメラ登録画面用チャイルドフォーム
                Form subForm = pform.MdiChildren[0];
                //チャイルドの有無
                if (subForm.GetType().Equals(typeof(ListRegisteredNetworkCamera)))
                {
                    ChildForm = (ListRegisteredNetworkCamera)subForm;
                    // Rows whose check box in column 0 is ticked are collected, but only if they
                    // are visible, so rows filtered out of view are never deleted.
                    for (int i = ChildForm.gdBase.Rows.Fixed; i < ChildForm.gdBase.Rows.Count; i++)
                    {
                        if (SSCommon.TryParseBoolean(ChildForm.gdBase.GetData(i, 0)) && ChildForm.gdBase.Rows[i].Visible)
                        {
                            listRow.Add(i);
                        }
                    }
                    // 削除対象がある場合
                    if (listRow.Count != 0)
                    {
                        // Only an OK answer deletes. Any other answer leaves the grid and the edit
                        // flag as they were.
                        if (SSCommon.MessageConfirm(MessageCommon.MsgConfNWCamDelete) == DialogResult.OK)
                        {
                            // Row indexes are passed in ascending order, as collected above.
                            ChildForm.DeleteRegistData(listRow);
                            // A deletion only changes the grid, so the edit flag is set. The user
                            // is then asked to save before leaving the screen.
                            SSCommon.g_EditFlag = true;
                        }
                    }
                    else
                    {
                        SSCommon.MessageWarning(MessageCommon.MsgWarNWCamNotSelect);
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// HTTPSアップロードボタン用処理 
        /// </summary>
        /// <param name="sender;"></param>
        /// <param name="e"></param>
        private void HTTPSCertificateUploadButton_Click(object sender, EventArgs e)
        {
            // Opens the certificate upload screen in HTTPS mode. Errors are shown, not rethrown.
            try
            {
                this.SwitchShowCertificateUpload(CertificateSelectMode.HTTPS);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// IEEE802.1X証明書アップロード・削除ボタン用処理 
        /// </summary>
        /// <param name="sender;"></param>
        /// <param name="e"></param>
        private void IEEE802CertificateUploadButton_Click(object sender, EventArgs e)
        {
            // Same as the HTTPS handler, but passes the IEEE802 mode.
            try
            {
                this.SwitchShowCertificateUpload(CertificateSelectMode.IEEE802);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// アドレス設定ボタン用処理 
        /// </summary>
        /// <param name="sender;"></param>
        /// <param name="e"></param>
        private void IPTermAddressCreateButton_Click(object sender, EventArgs e)
        {
            // Opens the address creation dialog after the parent's save prompt. On OK it switches
            // to the address list screen with the IPTermAddressCreate mode.
            SQLiteConnection SqlConn = null;

            Parent pform = (Parent)this.FindForm();
            // The flag is captured before IsFinishSave, because choosing No there may change it.
            // If the following dialog is then cancelled, the original flag is restored, so the
            // unsaved edits still count as pending.
            bool blnTmpFlg = SSCommon.g_EditFlag;
            try
            {
                SqlConn = SQLCommon.OpenDataBese(true);

                DialogResult rcSave = pform.IsFinishSave(SqlConn);
                if (DialogResult.Cancel != rcSave)
                {
                    using (IPTermAddressCreate dlg = new IPTermAddressCreate())
                    {
                        if (SSCommon.frmHelp != null)
                        {
                            SSCommon.frmHelp.Close();
                        }

                        DialogResult rc = dlg.ShowDialog();

                        if (DialogResult.OK == rc)
                        {
                            // ListAddressCreate is built with the connection opened above, before
                            // finally closes it.
                            pform.SwitchShowChildForm(null, "ListAddressCreate", new ListAddressCreate(SqlConn), SSConst.MainPanel.IPTermAddressCreate, SqlConn);
                        }
                        else if (DialogResult.No == rcSave)
                        {
                            // 保存しなかった場合は入力状態フラグを戻す
                            SSCommon.g_EditFlag = blnTmpFlg;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        #region SIF トリガー情報通知

        /// <summary>
        /// SIF トリガー情報通知情報通知ボタン用処理 
        /// </summary>
        /// <param name="sender;"></param>
        /// <param name="e"></param>
        private void SIFTriggerSelectButton_Click(object sender, EventArgs e)
        {
            // Opens the trigger selection dialog after the save prompt. On OK it rebuilds the mail
            // combo if trigger visibility changed, selects the first entry and refreshes the
            // system configuration grid.
            SQLiteConnection SqlConn = null;

            try
            {
                Parent pform = (Parent)this.FindForm();

                // The edit flag is captured here for the same reason as in the address setup
                // handler: so a No answer followed by a cancelled dialog can restore it.
                bool blnTmpFlg = SSCommon.g_EditFlag;
                SqlConn = SQLCommon.OpenDataBese(true);

                // IsFinishSave runs before the dialog is shown, and a Cancel answer ends the
                // handler with nothing changed.
                DialogResult rcSave = pform.IsFinishSave(SqlConn);
                if (DialogResult.Cancel != rcSave)
                {
                    // Whether trigger items are shown is read before the dialog and again after
                    // it. The mail combo is rebuilt only when that visibility actually changed.
                    bool firstTriggerDisp = SSCommon.IsTriggerDisp();

                    using (TriggerSelect dlg = new TriggerSelect(false))
                    {
                        if (SSCommon.frmHelp != null)
                        {
                            SSCommon.frmHelp.Close();
                        }

                        DialogResult rc = dlg.ShowDialog();

                        if (DialogResult.OK == rc)
                        {
                            // トリガ情報通知選択有りで画面表示状態切替時
                            // リスト項目取り直し
                            bool afterTriggerDisp = SSCommon.IsTriggerDisp();
                            if (firstTriggerDisp != afterTriggerDisp)
                            {
                                // The key list and the combo items are rebuilt together, so that
                                // index i of one always matches index i of the other.
                                // SelectListPanel_ComboIndexChanged depends on that match.
                                m_CmbKeyName = new List<string>();
                                cmbBox1.Items.Clear();

                                m_CmbKeyName.Add("FU_SMTP_SERVER_NAME");
                                cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_SMTP_SERVER_NAME"].Code3);

                                m_CmbKeyName.Add("FU_SMTP_AUTHENTICATION");
                                cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_SMTP_AUTHENTICATION"].Code3);

                                m_CmbKeyName.Add("FU_DST_EMAIL_ADDR_1");
                                cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_DST_EMAIL_ADDR_1"].Code3);

                                if (afterTriggerDisp)
                                {
                                    m_CmbKeyName.Add("FU_NORMAL_CALL_1");
                                    cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_NORMAL_CALL_1"].Code4);

                                    m_CmbKeyName.Add("FU_NORMAL_CALL_2");
                                    cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_NORMAL_CALL_2"].Code4);

                                    m_CmbKeyName.Add("FU_NORMAL_CALL_3");
                                    cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_NORMAL_CALL_3"].Code4);

                                    m_CmbKeyName.Add("FU_NORMAL_CALL_4");
                                    cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_NORMAL_CALL_4"].Code4);

                                    m_CmbKeyName.Add("FU_NORMAL_CALL_5");
                                    cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_NORMAL_CALL_5"].Code4);

                                    m_CmbKeyName.Add("FU_NORMAL_CALL_6");
                                    cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_NORMAL_CALL_6"].Code4);

                                    m_CmbKeyName.Add("FU_NORMAL_CALL_7");
                                    cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_NORMAL_CALL_7"].Code4);

                                    m_CmbKeyName.Add("FU_NORMAL_CALL_8");
                                    cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_NORMAL_CALL_8"].Code4);

                                    m_CmbKeyName.Add("FU_NORMAL_CALL_9");
                                    cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_NORMAL_CALL_9"].Code4);

                                    m_CmbKeyName.Add("FU_NORMAL_CALL_10");
                                    cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_NORMAL_CALL_10"].Code4);

                                    m_CmbKeyName.Add("FU_NORMAL_CALL_SUBJECT");
                                    cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_NORMAL_CALL_SUBJECT"].Code4);
                                }

                                m_CmbKeyName.Add("FU_PERIODIC_SEND_LOG_1");
                                cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_PERIODIC_SEND_LOG_1"].Code3);

                                m_CmbKeyName.Add("FU_EMAIL_SEND_TEST");
                                cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_EMAIL_SEND_TEST"].Code3);

                                m_CmbKeyName.Add("FU_EMAIL_FILE_ATTACH");
                                cmbBox1.Items.Add(MainDataList.HeaderCaptions["FU_EMAIL_FILE_ATTACH"].Code3);
                            }

                            // Setting the index raises SelectedIndexChanged, which can already
                            // move to the first mail setting before the grid is refreshed below.
                            cmbBox1.SelectedIndex = 0;

                            SystemConfigGrid dgSystemConfig = (SystemConfigGrid)pform.MdiChildren[0].Controls["gdSysConf"];

                            // If the active child has no gdSysConf control there is no grid to
                            // refresh, so the method stops here. The database connection is still
                            // closed in finally.
                            if (dgSystemConfig == null)
                            {
                                return;
                            }

                            // The reload uses the tag and name in SSCommon.g_NextSelectTag and
                            // g_NextSelectName. RefreshTerminalRowsDisp reads g_NextSelectName
                            // from the same shared state to choose its row total.
                            dgSystemConfig.IsSetGridData(SqlConn, SSCommon.g_NextSelectTag, SSCommon.g_NextSelectName);

                            string strTmp = string.Empty;
                            dgSystemConfig.SwitchColVisible(SSCommon.g_NextSelectName, ref strTmp);
                            dgSystemConfig.SwitchRowVisible(false, SSCommon.g_NextSelectTag, SSCommon.g_NextSelectName);
                            dgSystemConfig.UserNameRegistEnabled(SqlConn, false);

                        }
                        else if (DialogResult.No == rcSave)
                        {
                            // 保存しなかった場合は入力状態フラグを戻す
                            SSCommon.g_EditFlag = blnTmpFlg;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                // The error is shown and then rethrown out of the Click handler.
                throw;
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        /// <summary>
        /// 選択リストパネルの選択項目が変化した場合の処理
        /// </summary>
        private void SelectListPanel_ComboItemChanged(object sender, EventArgs e)
        {
            // Change handler for the PagingSetting combo. It asks the parent to switch screens to
            // the selected item. If the parent refuses, it selects the previous item again under
            // the m_ComboBackStatus guard.
            SQLiteConnection SqlConn = null;
            Parent pform = (Parent)this.FindForm();

            try
            {
                ComboBox cmb = (ComboBox)sender;

                // The parent form keeps the last accepted item. When nothing has been stored yet,
                // the first combo entry counts as the previous one, because the constructor lists
                // that entry first.
                string prevCombo = pform.m_SelLinkPanelComboPrevItem;
                if (string.IsNullOrEmpty(prevCombo))
                {
                    // Items[0] is the first contact-input caption that the constructor added.
                    prevCombo = SSCommon.TryParseString(cmb.Items[0]);
                }

                // The selected item becomes its caption string, and that string, not an index, is
                // what the parent receives.
                string strItem = SSCommon.TryParseString(((ComboBox)sender).SelectedItem);

                // Putting the previous item back below raises SelectedIndexChanged again. This
                // flag makes that one re-entrant call return at once. Without it, the reverted
                // selection would be treated as a new user choice and would try to switch screens
                // again.
                if (m_ComboBackStatus)
                {
                    m_ComboBackStatus = false;
                    return;
                }

                // プルダウンを同じ項目に変更した場合
                if (prevCombo == strItem)
                {
                    return;
                }

                // A read-only connection is opened only when the selection has actually changed.
                SqlConn = SQLCommon.ROpenDataBese();

                // The parent returns false when the screen was not changed, for example when the
                // user declines to leave unsaved edits. In that case the combo must show the
                // previous item again.
                if (!pform.DispChangeChildForm(SqlConn, m_SelMode, strItem, true))
                {
                    if (strItem != prevCombo)
                    {
                        // 前の入力状態をセット
                        m_ComboBackStatus = true;

                        // Only PagingSetting uses this handler, so only that mode reverts the
                        // selection. A new mode wired to this handler would need its own case
                        // here.
                        switch (m_SelMode)
                        {
                            // 画面を切り替えなかった場合は前の項目に戻す
                            case SSConst.MainPanel.PagingSetting: {
                                    if(string.IsNullOrEmpty(prevCombo))
                                    {
                                        cmb.SelectedIndex = 0;
                                    }
                                    else
                                    {
                                        // Assigning SelectedItem selects the matching caption, and
                                        // the event this raises consumes m_ComboBackStatus.
                                        cmb.SelectedItem = prevCombo;

                                    }
                                    break;
                                }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The exception is rethrown without being shown, and finally still closes the
                // connection.
                throw;
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        #endregion
        #region メンバー関数

        #region パネル固有関数

        /// <summary>
        /// ラベルの位置を設定する 
        /// </summary>
        private void SetLocation()
        {
            // Places label1 and the mode's controls. Label text sits at y 0 and controls at y
            // MARGIN_BUTTON + 10 = 20, just below it. Most modes start at x 384.
            try
            {
                Int32 addPoint = 0;

                switch (m_SelMode)
                {
                    case SSConst.MainPanel.Base:
                        label1.Location = new Point(384, 0);
                        this.btnButton3.Location = new Point(384, SelectListPanel.MARGIN_BUTTON + 10);
                        // The width is read after AutoSize has taken effect, so the position
                        // follows the translated text.
                        addPoint = System.Math.Max(label1.Width, this.btnButton3.Size.Width);

                        // In Base mode, btnButton1 starts 10 px to the right of whichever is
                        // wider, label1 or btnButton3, and btnButton2 follows after a gap of
                        // MARGIN_BUTTON. For example, a width of 90 puts btnButton1 at 484.
                        addPoint = 384 + 10 + addPoint;
                        this.btnButton1.Location = new Point(addPoint, SelectListPanel.MARGIN_BUTTON + 10);
                        // Continuing the example, a btnButton1 width of 120 puts btnButton2 at 484
                        // + 120 + 10 = 614.
                        addPoint = addPoint + this.btnButton1.Size.Width + SelectListPanel.MARGIN_BUTTON;
                        this.btnButton2.Location = new Point(addPoint, SelectListPanel.MARGIN_BUTTON + 10);
                        break;
                    case SSConst.MainPanel.RegistCamera:
                        label1.Location = new Point(4, 0);
                        this.btnButton1.Location = new Point(4, SelectListPanel.MARGIN_BUTTON + 10);

                        // For example, an add button 100 px wide puts the delete button at 4 + 100
                        // + 10 = 114.
                        addPoint = 4 + this.btnButton1.Size.Width + SelectListPanel.MARGIN_BUTTON;
                        this.btnButton2.Location = new Point(addPoint, SelectListPanel.MARGIN_BUTTON + 10);

                        break;
                    case SSConst.MainPanel.Camera:
                        // Camera mode places its label and button at x 764, further right than any
                        // other mode.
                        label1.Location = new Point(764, 0);
                        this.btnButton1.Location = new Point(764, SelectListPanel.MARGIN_BUTTON + 10);
                        break;
                    case SSConst.MainPanel.DateSetting:
                    case SSConst.MainPanel.IP:
                    case SSConst.MainPanel.Multi:
                    case SSConst.MainPanel.HTTPS:
                    case SSConst.MainPanel.IEEE802:
                        label1.Location = new Point(384, 0);
                        this.btnButton1.Location = new Point(384, SelectListPanel.MARGIN_BUTTON + 10);
                        break;
                    case SSConst.MainPanel.Sip:
                    case SSConst.MainPanel.ListVideo:
                    case SSConst.MainPanel.ListAudio:
                    case SSConst.MainPanel.PagingSetting:
                    case SSConst.MainPanel.Screen:
                    case SSConst.MainPanel.ListSound:
                        // Combo modes place cmbBox1 where the button modes put btnButton1.
                        label1.Location = new Point(384, 0);
                        this.cmbBox1.Location = new Point(384, SelectListPanel.MARGIN_BUTTON + 10);
                        break;
                    case SSConst.MainPanel.Mail:
                        label1.Location = new Point(384, 0);
                        this.btnButton1.Location = new Point(384, SelectListPanel.MARGIN_BUTTON + 10);
                        addPoint = System.Math.Max(label1.Width, this.btnButton1.Size.Width);

                        // In Mail mode, the jump label and the combo box are placed 10 px past the
                        // wider of label1 and the trigger button, so the two link groups do not
                        // overlap.
                        addPoint = 384 + 10 + addPoint;
                        // For example, a label1 60 px wide and a trigger button 110 px wide give
                        // 384 + 10 + 110 = 504 for label2 and the combo.
                        label2.Location = new Point(addPoint, 0);
                        this.cmbBox1.Location = new Point(addPoint, SelectListPanel.MARGIN_BUTTON + 10);
                        break;
                    case SSConst.MainPanel.IdPass:
                    case SSConst.MainPanel.Packet:
                    case SSConst.MainPanel.Ntp:
                    case SSConst.MainPanel.BasicSetting:
                    case SSConst.MainPanel.Paging:
                    case SSConst.MainPanel.CallSetting:
                    case SSConst.MainPanel.Intercom:
                    case SSConst.MainPanel.CameraSetting:
                    case SSConst.MainPanel.MonitorSetting:
                    case SSConst.MainPanel.Syslog:
                    case SSConst.MainPanel.CertificateUpload:
                    case SSConst.MainPanel.IPTermAddressCreate:
                    case SSConst.MainPanel.CallGroup:
                    // The listed modes, and any mode not named above, are not placed and keep the
                    // designer positions from InitializeComponent.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        #region イベントハンドラ関数

        /// <summary>
        /// '表示'ボタン押下時の対応 
        /// </summary>
        private void RefreshTerminalRowsDisp(SQLiteConnection SqlConn, SSCommon.SelectButton kind)
        {
            // Row paging on the shared SystemConfigGrid. It freezes drawing, works out the row
            // total for the current view, lets the parent page and then resets the row buttons.
            SystemConfigGrid grid = null;
            try
            {
                Parent pform = (Parent)this.FindForm();

                // The grid is taken from the first MDI child by the control name gdSysConf.
                grid = (SystemConfigGrid)pform.MdiChildren[0].Controls["gdSysConf"];

                if (grid == null)
                {
                    return;
                }

                //描画の停止
                grid.BeginUpdate();

                int dispNumber = 0;
                // Only the terminal-number view also counts IP terminals and mobile-app rooms.
                // Other views count base terminals only, so Next is enabled against the right
                // total.
                if (SSCommon.g_NextSelectName == "BI_NODE_NO")
                {
                    // 端末番号の場合は、IP端末とモバイルアプリの件数も加算
                    Int32 roomCount = SystemDataList.TouRoomInfoGet(SqlConn).Where(x => QuaviLin.Commons.Device.IsMobileApp((EDeviceKbn)x.Term.TERM_KBN)).Count();
                    // For example, 30 base terminals, 4 IP terminals and 2 mobile-app rooms give a
                    // total of 36.
                    dispNumber = MainDataList.TerminalBaseList.Count + MainDataList.IPTerminalList.Count + roomCount;
                }
                else
                {
                    // それ以外は端末情報のみ
                    dispNumber = MainDataList.TerminalBaseList.Count;
                }
                // The parent receives the paging kind, the row box text, the mode and the total.
                // The last argument is passed as null.
                pform.RefreshTerminalRowsDisp(SqlConn, kind, m_BasePanel.txtBoxTermRowsNo.Text, m_SelMode, dispNumber, null);
                // The buttons are reset with the same total that the parent paged against, so Next
                // agrees with the new offset.
                this.CheckRowsDispButton(dispNumber);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
            finally
            {
                //描画再開
                if (grid != null)
                {
                    grid.EndUpdate();
                }
            }
        }

        /// <summary>
        /// '表示'ボタン押下時の対応 BaseGrid専用
        /// </summary>
        private void RefreshTerminalBaseGridRowsDisp(SQLiteConnection SqlConn, SSCommon.SelectButton kind)
        {
            // Row paging for screens that have their own gdBase grid. The exact type of the first
            // MDI child chooses both the grid and the row total.
            BaseGrid grid = null;

            try
            {
                Parent pform = (Parent)this.FindForm();
                // Types are compared with Equals, so a subclass of these forms would not match any
                // branch and would reach the final return.
                Form subForm = pform.MdiChildren[0];
                int i = 0;

                // The row total depends on the child form type. Address setup adds mobile-app
                // rooms, and the others use the base terminal count.
                if (subForm.GetType().Equals(typeof(ListVideoSetting)))
                {
                    ListVideoSetting childForm = (ListVideoSetting)subForm;
                    i = MainDataList.TerminalBaseList.Count;
                    grid = childForm.gdBase;
                }
                else if (subForm.GetType().Equals(typeof(ListAudioSetting)))
                {
                    ListAudioSetting childForm = (ListAudioSetting)subForm;
                    i = MainDataList.TerminalBaseList.Count;
                    grid = childForm.gdBase;
                }
                // アドレス設定画面用　
                else if (subForm.GetType().Equals(typeof(ListAddressCreate)))
                {
                    ListAddressCreate childForm = (ListAddressCreate)subForm;

                    // TouroomIDのカウントを加算
                    Int32 roomCount = SystemDataList.TouRoomInfoGet(SqlConn).Where(x => QuaviLin.Commons.Device.IsMobileApp((EDeviceKbn)x.Term.TERM_KBN)).Count();

                    i = MainDataList.TerminalBaseList.Count + roomCount;
                    grid = childForm.gdBase;
                }
                // ネットワークカメラとの連携画面用
                else if (subForm.GetType().Equals(typeof(ListNetworkCameraAddressCreate)))
                {
                    ListNetworkCameraAddressCreate childForm = (ListNetworkCameraAddressCreate)subForm;

                    i = MainDataList.TerminalBaseList.Count;
                    grid = childForm.gdBase;
                }
                // ネットワークカメラ登録画面用
                else if (subForm.GetType().Equals(typeof(ListRegisteredNetworkCamera)))
                {
                    ListRegisteredNetworkCamera childForm = (ListRegisteredNetworkCamera)subForm;

                    i = MainDataList.TerminalBaseList.Count;
                    grid = childForm.gdBase;
                }
                else if (subForm.GetType().Equals(typeof(ListAllPaging)))
                {
                    ListAllPaging childForm = (ListAllPaging)subForm;

                    i = MainDataList.TerminalBaseList.Count;
                    grid = childForm.gdBase;
                }
                else if (subForm.GetType().Equals(typeof(ListSoundSetting)))
                {
                    ListSoundSetting childForm = (ListSoundSetting)subForm;

                    i = MainDataList.TerminalBaseList.Count;
                    grid = childForm.gdBase;
                }
                else
                {
                    // With an unrecognised child form no grid is set, so the method returns
                    // without paging and finally skips EndUpdate.
                    return;
                }

                //描画の停止
                grid.BeginUpdate();
                // This parent overload takes the grid itself instead of the mode.
                pform.RefreshTerminalRowsDisp(SqlConn, grid, kind, m_BasePanel.txtBoxTermRowsNo.Text, i);
                this.CheckRowsDispButton(i);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
            finally
            {
                //描画再開
                if (grid != null)
                {
                    grid.EndUpdate();
                }
            }
        }

        /// <summary>
        /// 行・列表示パネルの表示とボタンイベントを設定する
        /// </summary>
        /// <param name="blnRowsFlg">行表示パネルを表示するか</param>
        /// <param name="blnColsFlg">列表示パネルを表示するか</param>
        /// <param name="blnBaseGridFlg">BaseGrid用のイベントを割り当てるか</param>
        /// <param name="iMaxRow">最大行数</param>
        /// <param name="iMaxCol">最大列数</param>
        private void SetPanelDispAndEvent(bool blnRowsFlg, bool blnColsFlg, bool blnBaseGridFlg, int iMaxRow, int iMaxCol)
        {
            // Shows the requested row and column groups, attaches their Prev, Next and Disp
            // handlers, and then sets the starting Prev and Next states from the current offsets.
            try
            {
                // Handlers are added with +=. Calling this method twice for the same panel would
                // attach each Click handler twice, so it is called once, from the constructor.
                if (blnRowsFlg)
                {
                    m_BasePanel.gpDispRows.Visible = true;

                    // BaseGrid screens page their own gdBase grid. Other screens page the shared
                    // SystemConfigGrid. The two handler sets must not be mixed.
                    if (blnBaseGridFlg)
                    {
                        m_BasePanel.btnButtonRowsPrev.Click += new EventHandler(this.TerminalBaseGridRowsPrev_Click);
                        m_BasePanel.btnButtonRowsNext.Click += new EventHandler(this.TerminalBaseGridRowsNext_Click);
                        m_BasePanel.btnButtonRowsDisp.Click += new EventHandler(this.TerminalBaseGridRowsDisp_Click);
                    }
                    else
                    {
                        m_BasePanel.btnButtonRowsPrev.Click += new EventHandler(this.TerminalRowsPrev_Click);
                        m_BasePanel.btnButtonRowsNext.Click += new EventHandler(this.TerminalRowsNext_Click);
                        m_BasePanel.btnButtonRowsDisp.Click += new EventHandler(this.TerminalRowsDisp_Click);
                    }
                }

                if (blnColsFlg)
                {
                    // When blnColsFlg is true but blnBaseGridFlg is false, the group is shown with
                    // no column handlers. The constructor passes blnColsFlg as true only together
                    // with blnBaseGridFlg as true.
                    m_BasePanel.gpDispCols.Visible = true;

                    if (blnBaseGridFlg)
                    {
                        m_BasePanel.btnButtonColsPrev.Click += new EventHandler(this.TerminalBaseGridColsPrev_Click);
                        m_BasePanel.btnButtonColsNext.Click += new EventHandler(this.TerminalBaseGridColsNext_Click);
                        m_BasePanel.btnButtonColsDisp.Click += new EventHandler(this.TerminalBaseGridColsDisp_Click);
                    }

                    // In Camera mode, the column box takes a camera number, so its length limit
                    // comes from the input style of that setting. Other modes allow 24 characters.
                    if (m_SelMode == SSConst.MainPanel.Camera)
                    {
                        // The limit comes from the input style of SI_ADDRESS_ASSO_IPCAMERA.
                        m_BasePanel.txtBoxTermColsNo.MaxLength = MainDataList.InputStyle["SI_ADDRESS_ASSO_IPCAMERA"].MaxLength;
                    }
                    else
                    {
                        m_BasePanel.txtBoxTermColsNo.MaxLength = 24;
                    }
                }

                // The second column group is never used by this panel and is always hidden.
                m_BasePanel.gpDispCols2.Visible = false;

                // The buttons are set at once, so a panel built while an offset is non-zero starts
                // with Prev enabled.
                this.CheckRowsDispButton(iMaxRow);

                // For Camera, the child form manages the column buttons itself (see the Cols
                // handlers). This panel would have no correct column total to pass.
                if (m_SelMode != SSConst.MainPanel.Camera)
                {
                    this.CheckColsDispButton(iMaxCol);
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// 表示対象データのボタン制御 
        /// </summary>
        /// <param name="iMax">最大行数</param>
        private void CheckRowsDispButton(int iMax)
        {

            try
            {
                // The page size is read from the support data on every call, so each check uses
                // the current setting.
                Int32 iTerminal_Disp_interval = MainDataList.SupportData.iTerminal_Disp_interval;

                // An offset of 0 means the first page is shown, so there is nothing before it and
                // Prev is disabled.
                if (SSCommon.g_TerminalDispRowsOffset == 0)
                {
                    this.m_BasePanel.btnButtonRowsPrev.Enabled = false;
                }
                else
                {
                    m_BasePanel.btnButtonRowsPrev.Enabled = true;
                }

                // Next is disabled once the current page reaches the last row. For example, with
                // offset 100, an interval of 50 and 150 rows, 100 + 50 >= 150, so Next is
                // disabled. With 151 rows it stays enabled.
                if (SSCommon.g_TerminalDispRowsOffset + iTerminal_Disp_interval >= iMax)
                {
                    m_BasePanel.btnButtonRowsNext.Enabled = false;
                }
                else
                {
                    m_BasePanel.btnButtonRowsNext.Enabled = true;
                }

            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }
        /// <summary>
        /// 列の表示ボタン制御 
        /// </summary>
        private void CheckColsDispButton(int iMax)
        {
            try
            {
                // Columns use their own page size, iCols_interval_Address_Create, which is
                // independent of the row interval.
                Int32 iCols_interval_Address_Create = MainDataList.SupportData.iCols_interval_Address_Create;

                if (SSCommon.g_TerminalDispColsOffset == 0)
                {
                    this.m_BasePanel.btnButtonColsPrev.Enabled = false;
                }
                else
                {
                    m_BasePanel.btnButtonColsPrev.Enabled = true;
                }

                // When iMax is 0, the Next column button keeps whatever state it already had, and
                // only Prev is updated. Callers pass 0 for screens with no column total.
                if (iMax != 0)
                {

                    // This works like the row check but uses the column page size. For example,
                    // with offset 20, an interval of 10 and 30 columns, Next is disabled.
                    if (SSCommon.g_TerminalDispColsOffset + iCols_interval_Address_Create >= iMax)
                    {
                        m_BasePanel.btnButtonColsNext.Enabled = false;
                    }
                    else
                    {
                        m_BasePanel.btnButtonColsNext.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

        }

        #endregion

        #endregion

        /// <summary>
        /// 証明書アップロード画面に切り替える為の処理 
        /// </summary>
        /// <param name="mode;">指定するモード</param>
        private void SwitchShowCertificateUpload(CertificateSelectMode mode)
        {
            // Shared by both certificate buttons. After the parent's save prompt it shows
            // ListCertificateUpload for the given mode and resets the paging state. Errors are
            // shown but not rethrown.
            SQLiteConnection SqlConn = null;
            Parent pform = (Parent)this.FindForm();

            try
            {
                SqlConn = SQLCommon.OpenDataBese(true);

                if (DialogResult.Cancel != pform.IsFinishSave(SqlConn))
                {
                    pform.SwitchShowChildForm(null, "ListCertificateUpload", new ListCertificateUpload(mode), SSConst.MainPanel.None, SqlConn);
                    SSCommon.InitializeDispParam();
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        /// <summary>
        /// Builds the ID and password cautions for the IdPass screen. It appends to the caller's
        /// list and does not clear it, so the caller must clear the list first if it wants only
        /// these lines.
        /// </summary>
        public void UpdateWarningMsg(ref List<string> aryCaution)
        {
            try
            {
                // The keys are copied to an array so that the loop can index them and stop early.
                string[] TerminalKeys = MainDataList.TerminalBaseList.Keys.ToArray();
                int dispFlag = 0;
                string strShow = string.Empty;

                for (int tIndex = 0; tIndex < TerminalKeys.Length; tIndex++)
                {
                    // SSCommon.CheckVisibleWarningMsg returns each terminal's warning bits, and 0
                    // means that terminal has nothing to report.
                    int dispFlagTmp = SSCommon.CheckVisibleWarningMsg(TerminalKeys[tIndex]);
                    if (dispFlagTmp != 0)
                    {
                        // The flags are OR-ed so that each warning is reported once, whichever
                        // terminal raised it. For example, 0x01 from one terminal and 0x05 from
                        // another give 0x05.
                        dispFlag |= dispFlagTmp;

                        // Six warning bits are possible (1, 2, 4, 8, 16, 32), and together they
                        // sum to 63. Once every bit has been seen, further terminals cannot add
                        // anything, so the scan stops early. For example, if the first terminal
                        // returns 0x3F, the loop ends after one iteration.
                        if (dispFlag == (1 + 2 + 4 + 8 + 16 + 32)) // 全部表示されたら以降判定止める
                            break;
                    }
                }

                if ((0x01 & dispFlag) != 0)
                {
                    strShow = LanguageData.CmnBracketsOpen + LanguageData.BiLblIdPassAdminId + LanguageData.CmnBracketsClose
                        + LanguageData.CmnOr + LanguageData.CmnBracketsOpen + LanguageData.BiLblIdPassAdminPass + LanguageData.CmnBracketsClose;
                    // For bit 0x01, the inserted text is the admin ID label and the admin password
                    // label, each in brackets and joined by the "or" word.
                    aryCaution.Add(LanguageData.BiLblIdPassWarning.Replace("[ReplaceString]", strShow));
                }

                if ((0x02 & dispFlag) != 0)
                {
                    strShow = LanguageData.CmnBracketsOpen + LanguageData.BiLblIdPassGeneralId + LanguageData.CmnBracketsClose
                        + LanguageData.CmnOr + LanguageData.CmnBracketsOpen + LanguageData.BiLblIdPassGeneralPass + LanguageData.CmnBracketsClose;
                    aryCaution.Add(LanguageData.BiLblIdPassWarning.Replace("[ReplaceString]", strShow));
                }

                if ((0x04 & dispFlag) != 0)
                {
                    strShow = LanguageData.CmnBracketsOpen + LanguageData.BiLblIdPassOnvifId + LanguageData.CmnBracketsClose
                        + LanguageData.CmnOr + LanguageData.CmnBracketsOpen + LanguageData.BiLblIdPassOnvifPass + LanguageData.CmnBracketsClose;
                    aryCaution.Add(LanguageData.BiLblIdPassWarning.Replace("[ReplaceString]", strShow));
                }

                if ((0x10 & dispFlag) != 0)
                {
                    // The ONVIF and RTSP not-set lines are added as whole messages, with no
                    // placeholder substitution.
                    strShow = LanguageData.BiLblIdPassWarningONVIFNotSet;
                    aryCaution.Add(strShow);
                }

                // The order of these checks sets the order of the cautions on screen. The ONVIF
                // "not set" line (0x10) comes before the RTSP ID/password line (0x08), so the
                // order does not follow the bit values.
                if ((0x08 & dispFlag) != 0)
                {
                    strShow = LanguageData.CmnBracketsOpen + LanguageData.BiLblIdPassRtspId + LanguageData.CmnBracketsClose
                        + LanguageData.CmnOr + LanguageData.CmnBracketsOpen + LanguageData.BiLblIdPassRtspPass + LanguageData.CmnBracketsClose;
                    aryCaution.Add(LanguageData.BiLblIdPassWarning.Replace("[ReplaceString]", strShow));
                }

                if ((0x20 & dispFlag) != 0)
                {
                    strShow = LanguageData.BiLblIdPassWarningRTSPNotSet;
                    aryCaution.Add(strShow);
                }

                // These two detail lines are appended whatever the flags are. Even with no flagged
                // terminal, the caller gets at least two entries.
                aryCaution.Add(LanguageData.BiLblIdPassWarningDetail);
                aryCaution.Add(LanguageData.BiLblIdPassWarningDetailPASSNoDupulication);
            }
            catch (Exception ex)
            {
                // The error is logged with its full text and rethrown, so the constructor's catch
                // shows it.
                SSCommon.WriteLog("Exception::SelectListPanel::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// コンボボックス幅を自動調整します
        /// </summary>
        private Int32 AutoComboBoxWidth(ComboBox cmb)
        {
            // Returns a width that fits the widest item text plus room for the drop-down arrow.
            Int32 width = 0;

            try {
                // The foreach casts each item to String, so any item of another type would throw
                // here and be reported by the catch.
                foreach (String item in cmb.Items)
                {
                    // The widest item in pixels, measured in the combo box's font, plus
                    // ARROW_WIDTH for the drop-down button. For example, 120 px of text gives a
                    // width of 185. With no items the width is just 65.
                    width = (int)System.Math.Max(width, cmb.CreateGraphics().MeasureString(item, cmb.Font).Width);

                }

                width = width + ARROW_WIDTH;
            }
            catch (Exception ex) {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
            return width;
        }

        /// <summary>
        /// 端末番号入力欄の内容を返す。
        /// </summary>
        public String GetTermRowsNo() {
            // Returns the box text as it stands. While the box is in its grey state, that text is
            // the prompt.
            String result = String.Empty;
            try {
                result = this.m_BasePanel.txtBoxTermRowsNo.Text;
            } catch (Exception ex) {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
            return result;
        }

        /// <summary>
        /// 端末番号入力欄に値を設定する
        /// </summary>
        public void SetTermRowsNo(string strTermNo) {
            try {
                // The prompt is built exactly as in the constructor, so the equality check below
                // recognises it.
                String strDefault = LanguageData.DtlCmnTxtInputmsg.Replace("[ReplaceString]", LanguageData.DtlCommonLblTermNo);

                // Passing the prompt text puts the box back into placeholder mode with the thin
                // colour. A parse result of zero or more is shown in black. Anything else empties
                // the box.
                if (strTermNo == strDefault)
                {
                    // The thin colour is set again so that the next digit typed clears the prompt
                    // through txtNumeric_KeyPress.
                    m_BasePanel.txtBoxTermRowsNo.ForeColor = SSConst.m_ColorThin;
                    m_BasePanel.txtBoxTermRowsNo.Text = strDefault;
                }
                else if (SSCommon.TryParseInt32(strTermNo) >= 0)
                {
                    m_BasePanel.txtBoxTermRowsNo.Text = strTermNo;
                    m_BasePanel.txtBoxTermRowsNo.ForeColor = Color.Black;
                }
                else
                {
                    m_BasePanel.txtBoxTermRowsNo.Text = string.Empty;
                }
            }
            catch (Exception ex) {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        #endregion

        /// <summary>
        /// ボタン生成
        /// </summary>
        private void InitializeComponent()
        {
            this.btnButton1 = new QuaviLin.Controls.IxButton();
            this.btnButton2 = new QuaviLin.Controls.IxButton();
            this.btnButton3 = new QuaviLin.Controls.IxButton();
            this.cmbBox1 = new BaseComboBoxNoEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnButton1
            // 
            this.btnButton1.BackColor = System.Drawing.SystemColors.Control;
            this.btnButton1.Location = new System.Drawing.Point(10, 10);
            this.btnButton1.Name = "btnButton1";
            this.btnButton1.Size = new System.Drawing.Size(100, 25);
            this.btnButton1.TabIndex = 7;
            this.btnButton1.UseVisualStyleBackColor = false;
            this.btnButton1.Visible = false;
            // 
            // btnButton2
            // 
            this.btnButton2.BackColor = System.Drawing.SystemColors.Control;
            this.btnButton2.Location = new System.Drawing.Point(140, 10);
            this.btnButton2.Name = "btnButton2";
            this.btnButton2.Size = new System.Drawing.Size(100, 25);
            this.btnButton2.TabIndex = 8;
            this.btnButton2.UseVisualStyleBackColor = false;
            this.btnButton2.Visible = false;
            // 
            // btnButton3
            // 
            this.btnButton3.BackColor = System.Drawing.SystemColors.Control;
            this.btnButton3.Name = "btnButton3";
            this.btnButton3.Size = new System.Drawing.Size(100, 25);
            this.btnButton3.TabIndex = 6;
            this.btnButton3.UseVisualStyleBackColor = false;
            this.btnButton3.Visible = false;
            this.btnButton3.Font = new Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9F);
            // 
            // cmbBox1
            // 
            this.cmbBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBox1.FormattingEnabled = true;
            this.cmbBox1.Location = new System.Drawing.Point(10, 35);
            this.cmbBox1.Name = "cmbBox1";
            this.cmbBox1.Size = new System.Drawing.Size(80, 20);
            this.cmbBox1.TabIndex = 5;
            this.cmbBox1.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 12);
            this.label1.TabIndex = 3;
            this.label1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(100, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 12);
            this.label2.TabIndex = 4;
            this.label2.Visible = false;
            // 
            // SelectListPanel
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.btnButton1);
            this.Controls.Add(this.btnButton2);
            this.Controls.Add(this.btnButton3);
            this.Controls.Add(this.cmbBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
