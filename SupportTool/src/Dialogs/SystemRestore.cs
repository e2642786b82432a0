/*
 * Builds and lays out the system restore dialog: it sets fonts and label texts, defines a
 * twelve-column terminal grid, sizes the window from the grid and title widths, sets the caption,
 * hooks event handlers, and fills the device type and transmission combo boxes. The constructor
 * runs InitializeFontAndLabelText before InitializeGrid, and both before the width calculation.
 * That calculation measures the text set by the first and sums the column widths and visibility
 * set by the second. Any exception during construction is reported through SSCommon.MessageError
 * rather than propagated to the caller.
 */
using C1.Win.C1FlexGrid;
using QuaviLin.Controls;
using Microsoft.VisualBasic.PowerPacks;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Displays;
using SupportTool.Forms;
using SupportTool.Ixg.Controls;

namespace SupportTool.Dialogs
{
    public partial class SystemRestore : SizableDialogDisplay
    {
        #region 定数
        #region 表示グリッド定数
        /// <summary>グリッド行数(ヘッダ行のみ)</summary>
        private const int ROWS_COUNT = 1;
        /// <summary>グリッド固定行数</summary>
        private const int ROWS_FIXED = 1;
        /// <summary>グリッド列数</summary>
        private const int COLS_COUNT = 12;
        /// <summary>グリッド固定列数</summary>
        private const int COLS_FIEXD = 0;
        #endregion
        #region 画面サイズ

        /// <summary>
        /// Lower bound on dialog width: when the computed grid width is below 880, the window is
        /// set to exactly 880 pixels wide.
        /// </summary>
        private const int WINDOW_MIN_WIDTH = 880;
        private const int GRID_MIN_ROWS = 2;

        #endregion
        #region 内部検索用
        private const int SEARCH_CNT = 2;
        #endregion
        #endregion
        #region フィールド
        private int m_Height = 0;
        private int m_Width = 0;
        /// <summary>
        /// Width the grid needs: either the sum of visible column widths or the title plus two
        /// required-mark labels, whichever is larger, plus the vertical scroll bar width.
        /// </summary>
        private int m_GRID_WIDTH = 0;
        /// <summary>
        /// Pixels the grid's scroll bar takes, found as the outer width minus the client display
        /// width, e.g. 400 - 383 = 17.
        /// </summary>
        private int m_ScrollBarWidth = 0;
        private int m_ScrollBarHeight = 0;
        /// <summary>
        /// Vertical gap from the grid's bottom edge to the form's bottom edge, kept so the grid
        /// height can follow the form height.
        /// </summary>
        private int m_BottomDiff = 0;
        /// <summary>
        /// Assigned once near the end of the constructor's try block from the language key
        /// "RESTORE_ITEM_MARK", so it stays null if an earlier setup step throws.
        /// </summary>
        private readonly string _ItemMark;
        #endregion

        #region 変数
        System.Threading.Thread m_Thread;
        /// <summary>
        /// Parent window passed to the constructor; it is stored only after layout and title setup
        /// succeed.
        /// </summary>
        private Parent m_MainForm;
        bool isCompFlag = false;
        /// <summary>検索比較条件</summary>
        private SortFlags m_SortFlag = SortFlags.Descending;//IXE-0088
        /// <summary>ErrChkCommonオブジェクト</summary>
        private ErrChkCommon errcom = new ErrChkCommon();
        private string m_SelectTrans = string.Empty; //IXG-0258
        //IXG-0258 Add Start
        private List<string> m_InconsistencyMsgList = new List<string>();
        private string m_strErrorMessage = string.Empty;
        /// <summary>固定TERMMAX以外の端末が選択された場合のエラーフラグ</summary>
        private bool m_TermMaxErr;
        //IXG-0258 Add End
        public static bool ExistGwInfoKeyNameVer5 { get; private set; } //IXG-0242
        #endregion

        #region コントロール
        private System.ComponentModel.IContainer components;
        private RectangleShape rctTitle;
        private ShapeContainer shcTitle;
        private Label lblVersion;
        private Label lblStartAddress;
        private IxButton btnAllSelect;
        private Label lblSelect;
        private Label lblTerList;
        private BaseTextBoxNoEdit txtSysName;
        private IxButton btnAllRelease;
        private BaseComboBoxNoEdit cmbDeviceType;
        private IxButton btnCancel;
        private IxButton btnSystemRestore;
        private Label lblKindSelect;
        private Label label1;
        private BaseComboBoxNoEdit cmbTransmission;
        private IxButton btnSearch;
        private BaseGrid gdSystemRestore;
        private Label lblComment2;
        private Label label4;
        private Label label3;
        private Label lblInputRequired;
        private Label lblNotes;
        private Label lblTERM_SEARCH_NIC_SELECT_GUIDE;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SystemRestore(Parent mainForm, bool blnWizardFlg)
        {

            // Exceptions are passed to SSCommon.MessageError and swallowed, so the dialog is still
            // returned; every step after the failing one, including setting DialogResult to
            // Cancel, is skipped.
            try
            {
                InitializeComponent();

                // Must precede the width measurement below, since it sets lblTerList's font and
                // text, which MeasureString reads.
                InitializeFontAndLabelText();

                // Sets the column widths and visibility that the summing loop below depends on.
                InitializeGrid();
                
                // Resets the shared static click flag each time this dialog is constructed.
                SSCommon.g_CheckClick = false;

                // The horizontal and vertical scroll bar sizes are both taken from the gap between
                // the control's outer size and its DisplayRectangle.
                m_ScrollBarWidth = gdSystemRestore.Width - gdSystemRestore.DisplayRectangle.Width;
                m_ScrollBarHeight = gdSystemRestore.Height - gdSystemRestore.DisplayRectangle.Height;
                m_BottomDiff = Bottom - gdSystemRestore.Bottom;

                // Title width is the measured pixel width of the terminal list caption plus 10
                // pixels of padding, e.g. 120 becomes 130.
                int RESTORE_GRID_WIDTH = (int)lblTerList.CreateGraphics().MeasureString(lblTerList.Text, lblTerList.Font).Width + 10;
                int restore_grid_width = 0;

                // Only visible columns count, so the hidden columns 3, 10 and 11 add nothing; each
                // visible column adds one extra pixel for its grid line.
                for (int i = 0; i < gdSystemRestore.Cols.Count; i++)
                {
                    if (gdSystemRestore.Cols[i].Visible)
                    {
                        restore_grid_width += gdSystemRestore.Cols[i].Width + 1;
                    }
                }

                // Example: visible columns total 700, title 130 and lblInputRequired 60 give
                // max(700, 130 + 120) = 700, plus a 17-pixel scroll bar = 717.
                m_GRID_WIDTH = Math.Max((restore_grid_width), RESTORE_GRID_WIDTH + lblInputRequired.Width * 2) + m_ScrollBarWidth;
                // With 717 the window becomes 880 wide; a grid width of 900 would give 900 + 40
                // margin + the grid's X position instead.
                if (WINDOW_MIN_WIDTH > m_GRID_WIDTH)
                {
                    Size = new System.Drawing.Size(WINDOW_MIN_WIDTH, Height);
                }
                else
                {
                    Size = new System.Drawing.Size(m_GRID_WIDTH + 40 + gdSystemRestore.Location.X, Height);
                }

                // Caps the width so the right edge stays on the screen holding the form, e.g.
                // screen left 0, width 1920 and form X 1200 allow at most 720 pixels.
                System.Windows.Forms.Screen giveScn = System.Windows.Forms.Screen.FromControl(this);
                if (Width > giveScn.Bounds.Width - (Location.X - giveScn.Bounds.Left))
                {
                    Width = giveScn.Bounds.Width - (Location.X - giveScn.Bounds.Left);
                }

                // タイトル図形サイズ設定
                rctTitle.Size = new System.Drawing.Size(Width - rctTitle.Location.X - 40, rctTitle.Size.Height);
                // The title shape and version label both stretch to the form width minus their
                // left position and a 40-pixel right margin; the label is one pixel shorter.
                lblVersion.Size = new System.Drawing.Size(Width - lblVersion.Location.X - 40 - 1, lblVersion.Size.Height);
                // The grid keeps the same right margin minus the scroll bar, and its height fills
                // the form down to the saved bottom gap.
                gdSystemRestore.SetGridSize(Width - gdSystemRestore.Location.X - 40 - m_ScrollBarWidth, Height - gdSystemRestore.Location.Y - m_BottomDiff);
                // The caption bar spans the grid's client width so it lines up with the columns,
                // not with the scroll bar.
                lblTerList.Size = new System.Drawing.Size(gdSystemRestore.Width - m_ScrollBarWidth, lblTerList.Height);
                lblInputRequired.BackColor = SSConst.m_TitleGridColor;
                // Places the required-input mark inside the right end of the caption bar, 1 pixel
                // from its edge and 3 pixels down, in the same colour as the bar.
                lblInputRequired.Location = new System.Drawing.Point(lblTerList.Location.X + lblTerList.Width - lblInputRequired.Width - 1, lblTerList.Location.Y + 3);
                // Right-aligns lblComment2 with the right edge of the version label.
                lblComment2.Location = new System.Drawing.Point(lblVersion.Location.X + lblVersion.Width - lblComment2.Width, lblComment2.Location.Y);//画面右に配置

                // タイトル設定
                if (blnWizardFlg)
                {//ウィザードから呼ばれた
                    // The caption includes the wizard title segment only when the dialog is opened
                    // from the wizard.
                    Text = $"{SSConstLanguage.LanguageData.CmnMainCaption} - [{SSConstLanguage.LanguageData.DlgTitleWizard} {SSConstLanguage.LanguageData.RestoreLblDisplayTitle}]";
                }
                else
                {//ウィザードを起動していない
                    Text = $"{SSConstLanguage.LanguageData.CmnMainCaption} - [{SSConstLanguage.LanguageData.RestoreLblDisplayTitle}]";
                }

                m_MainForm = mainForm;

                // Lets the user scroll to content when the width was capped to the screen.
                AutoScroll = true;
                // IXE-0027 Start
                this.txtSysName.InputMask = "[/\\\\:;*?\"<>|]";//Invalid physical character
                // IXE-0027 End

                #region ContextMenu

                this.InitializeContextMenu();
                #endregion

                #region イベントハンドラ登録
                // Input handlers for the property name box, the buttons and the grid follow; none
                // are attached if setup failed earlier.
                txtSysName.KeyPress += txtSysName_KeyPress;     // システム物件名のキー入力
                btnAllSelect.Click += btnAllSelect_Click;       // 全選択ボタン押下イベント
                btnAllRelease.Click += btnAllRelease_Click;     // 全解除ボタン押下イベント
                btnSystemRestore.Click += btnSystemRestore_Click;   //システエムリストアボタン押下
                btnCancel.Click += btnCancel_Click;             //キャンセルボタン押下
                btnSearch.Click += btnSearch_Click;             //検索開始ボタン押下
                // The grid click handler is attached to MouseUp, so it runs when the mouse button
                // is released.
                gdSystemRestore.MouseUp += gdSystemRestore_MouseClick;  //グリッドクリック

                gdSystemRestore.CellChanged += gdSystemRestore_CellChanged;
                //画面サイズ変更
                ResizeBegin += SystemRestore_ResizeBegin;
                ResizeEnd += SystemRestore_ResizeEnd;
                //全選択/全解除
                gdSystemRestore.Click += gdSystemRestore.BaseGrid_SelectClick;
                // Select-all and release-all behaviour for the grid comes from the grid's own
                // click and cell-checked handlers.
                gdSystemRestore.CellChecked += gdSystemRestore.BaseGrid_CellChecked;               

                //端末リスト
                gdSystemRestore.KeyDown += gdSystemRestore_KeyDown; //キーダウン

                gdSystemRestore.KeyDownEdit += gdSystemRestore_KeyDownEdit;
                gdSystemRestore.ValidateEdit += gdSystemRestore_ValidateEdit;
                // Requires the grid to have a ContextMenuStrip by now; a null strip would throw
                // here and end setup through the catch.
                gdSystemRestore.ContextMenuStrip.Opening += gdSystemRestore.BaseGrid_ContextMenuStrip_Opening;//2014.11.20

                // IXG-0242 Start
                gdSystemRestore.SetupEditor += gdSystemRestore_SetupEditor;
                // IXG-0242 End

                // セル書式
                gdSystemRestore.OwnerDrawCell += new C1.Win.C1FlexGrid.OwnerDrawCellEventHandler(gdSystemRestore.BaseGrid_OwnerDrawCell);
                // OwnerDraw mode makes the grid raise OwnerDrawCell, so the handler attached just
                // above formats the cells.
                gdSystemRestore.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;

                #endregion 
                #region IP書式
                // The device type combo is filled and configured by a shared utility, not here.
                DeviceTypeSelectComboBoxUtil.SetUp(cmbDeviceType);
                // 通信選択の書式を作成
                this.cmbTransmission.DropDownStyle = ComboBoxStyle.DropDownList;
                // The transmission choices come from the IPAddressVersion values in their stored
                // order, and index 0 preselects the first; an empty list would make that
                // assignment throw into the catch.
                var items = cmbTransmission.Items;
                {
                    var values = ComboBoxItems.IPAddressVersion.Values.ToArray();
                    items.AddRange(values);
                    this.cmbTransmission.SelectedIndex = 0;
                }
                #endregion
                #region 表示保持

                // Applies each column's default text alignment after the grid and handlers are in
                // place.
                gdSystemRestore.SetColsTextAlign();   //既定値を各列ごとに設定

                // Applies text to the form's child controls using the form's Name.
                SSCommon.SetControlText(this.Controls, Name);
                _ItemMark = SSConstLanguage.LanguageData.Get("RESTORE_ITEM_MARK");
                #endregion
                // Cancel is the default result, so closing without a confirming action reports
                // Cancel.
                DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                // Reports the class name and the current method name together with the exception.
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>
        /// Grid初期化
        /// </summary>
        private void InitializeGrid()
        {
            // The catch only rethrows, so grid setup failures reach the constructor's catch
            // unchanged.
            try
            {
                #region フレックスグリッドサイズ
                // Only the fixed header row exists at first; terminal rows are not added during
                // initialisation.
                gdSystemRestore.Rows.Count = ROWS_COUNT;
                gdSystemRestore.Rows.Fixed = ROWS_FIXED;
                // Twelve columns: 0 to 9 get headers, names and widths, while 10 and 11 are only
                // typed or hidden.
                gdSystemRestore.Cols.Count = COLS_COUNT;
                gdSystemRestore.Cols.Fixed = COLS_FIEXD;
                gdSystemRestore.Cols.Frozen = 0;
                #endregion

                #region グリッドヘッダデータ
                // Headers 0 to 4 come from the shared HeaderCaptions table and 5 to 9 from
                // language data; columns 10 and 11 have no header text.
                gdSystemRestore.SetData(0, 0, MainDataList.HeaderCaptions["CONS_SELECT"].Code5);
                gdSystemRestore.SetData(0, 1, MainDataList.HeaderCaptions["BI_NODE_NO"].Code5);
                gdSystemRestore.SetData(0, 2, MainDataList.HeaderCaptions["BI_DEVICE_NAME"].Code5);
                gdSystemRestore.SetData(0, 3, MainDataList.HeaderCaptions["BI_LOCATION"].Code5);
                gdSystemRestore.SetData(0, 4, MainDataList.HeaderCaptions["BI_DEVICE_TYPE"].Code5);
                gdSystemRestore.SetData(0, 5, SSConstLanguage.LanguageData.DlgGridIpAddress);
                gdSystemRestore.SetData(0, 6, SSConstLanguage.LanguageData.DlgGridMaxAdd);
                gdSystemRestore.SetData(0, 7, SSConstLanguage.LanguageData.RestoreGridId);
                gdSystemRestore.SetData(0, 8, SSConstLanguage.LanguageData.RestoreGridPassword);
                gdSystemRestore.SetData(0, 9, SSConstLanguage.LanguageData.DlgGridStatus);     

                // A Boolean type makes column 0 display check boxes for row selection; column 10
                // holds long values.
                gdSystemRestore.Cols[0].DataType = typeof(System.Boolean);
				gdSystemRestore.Cols[10].DataType = typeof(long);   //IXG-0242
                #endregion

                #region グリッド幅設定
                // Widths come from HeaderStyles entries; columns 10 and 11 keep their default
                // width but are hidden later.
                gdSystemRestore.Cols[0].Width = MainDataList.HeaderStyles["CONS_SELECT"].Width;
                gdSystemRestore.Cols[1].Width = MainDataList.HeaderStyles["BI_NODE_NO"].Width;
                gdSystemRestore.Cols[2].Width = MainDataList.HeaderStyles["BI_DEVICE_NAME"].Width;
                gdSystemRestore.Cols[3].Width = MainDataList.HeaderStyles["BI_LOCATION"].Width;
                gdSystemRestore.Cols[4].Width = MainDataList.HeaderStyles["BI_DEVICE_TYPE"].Width;
                gdSystemRestore.Cols[5].Width = MainDataList.HeaderStyles["RESTORE_IP_ADDR"].Width;
                gdSystemRestore.Cols[6].Width = MainDataList.HeaderStyles["RESTORE_MAC_ADDR"].Width;
                gdSystemRestore.Cols[7].Width = MainDataList.HeaderStyles["BI_ADMIN_ID"].Width;
                gdSystemRestore.Cols[8].Width = MainDataList.HeaderStyles["BI_ADMIN_PASS"].Width;
                gdSystemRestore.Cols[9].Width = MainDataList.HeaderStyles["RESTORE_STATUS"].Width;//status

                #endregion

                #region 項目名称設定
                // These names are the keys used by Cols["..."] lookups and by the required-colour
                // check below.
                gdSystemRestore.Cols[0].Name = "CONS_SELECT";   //選択
                gdSystemRestore.Cols[1].Name = "BI_NODE_NO";    //ノード番号
                gdSystemRestore.Cols[2].Name = "BI_DEVICE_NAME";//設置場所
                gdSystemRestore.Cols[3].Name = "BI_LOCATION";   //設置階層
                gdSystemRestore.Cols[4].Name = "BI_DEVICE_TYPE";//端末の種類
                gdSystemRestore.Cols[5].Name = "RESTORE_IP_ADDR";//IPアドレス
                gdSystemRestore.Cols[6].Name = "RESTORE_MAC_ADDR";//MACアドレス
                gdSystemRestore.Cols[7].Name = "BI_ADMIN_ID";   //管理者ID
                gdSystemRestore.Cols[8].Name = "BI_ADMIN_PASS"; //管理者パスワード
                gdSystemRestore.Cols[9].Name = "RESTORE_STATUS";//リストア状態
                #endregion
                #region 項目必須チェック
                gdSystemRestore.ScrollBars = ScrollBars.Both;

                string chk_col = "";
                // Cols.Fixed is 0, so every column is passed to RequiredChangeColor, with its name
                // given as both arguments.
                for (int i = gdSystemRestore.Cols.Fixed; i < gdSystemRestore.Cols.Count; i++)//0は選択行のため
                {
                    chk_col = gdSystemRestore.Cols[i].Name;
                    SSCommon.RequiredChangeColor(chk_col, chk_col, gdSystemRestore); //必須チェック
                }

                // ノード番号
                gdSystemRestore.GetCellRange(0, gdSystemRestore.Cols["BI_NODE_NO"].Index).StyleNew.ForeColor = SSConst.m_ColorDefault;
                // 設置場所
                gdSystemRestore.GetCellRange(0, gdSystemRestore.Cols["BI_DEVICE_NAME"].Index).StyleNew.ForeColor = SSConst.m_ColorDefault;
                lblTerList.BackColor = SSConst.m_TitleGridColor;
                int grid_width = 0; //グリッド名幅
                // Left-aligns every column and first marks all of them read-only; the next block
                // re-enables editing for selected columns.
                for (int i = 0; i < gdSystemRestore.Cols.Count; i++)
                {
                    grid_width += gdSystemRestore.Cols[i].Width;
                    gdSystemRestore.Cols[i].StyleNew.TextAlign = TextAlignEnum.LeftCenter;          //端末表セル左寄せ表示
                    gdSystemRestore.Cols[i].AllowEditing = false;        //編集不可の状態に設定
                }
                #endregion

                #region セル編集可否設定
                // Only the select check box, administrator ID and administrator password can be
                // edited; the rest are display-only.
                gdSystemRestore.Cols[0].AllowEditing = true;
                gdSystemRestore.Cols[1].AllowEditing = false;
                gdSystemRestore.Cols[2].AllowEditing = false;
                gdSystemRestore.Cols[3].AllowEditing = false;
                gdSystemRestore.Cols[4].AllowEditing = false;
                gdSystemRestore.Cols[5].AllowEditing = false;
                gdSystemRestore.Cols[6].AllowEditing = false;
                gdSystemRestore.Cols[7].AllowEditing = true;
                gdSystemRestore.Cols[8].AllowEditing = true;
                gdSystemRestore.Cols[9].AllowEditing = false;
                #endregion

                #region 色編集
                // The same three editable columns get the editable colour, and all other columns
                // get the title colour.
                gdSystemRestore.Cols[0].StyleNew.BackColor = SSConst.m_ColorEditable;        
                gdSystemRestore.Cols[1].StyleNew.BackColor = SSConst.m_TitleGridColor;
                gdSystemRestore.Cols[2].StyleNew.BackColor = SSConst.m_TitleGridColor;
                gdSystemRestore.Cols[3].StyleNew.BackColor = SSConst.m_TitleGridColor;
                gdSystemRestore.Cols[4].StyleNew.BackColor = SSConst.m_TitleGridColor;
                gdSystemRestore.Cols[5].StyleNew.BackColor = SSConst.m_TitleGridColor;   //IPアドレス
                gdSystemRestore.Cols[6].StyleNew.BackColor = SSConst.m_TitleGridColor;   //MACアドレス
                gdSystemRestore.Cols[7].StyleNew.BackColor = SSConst.m_ColorEditable;    //管理者ID
                gdSystemRestore.Cols[8].StyleNew.BackColor = SSConst.m_ColorEditable;    //管理者パスワード
                gdSystemRestore.Cols[9].StyleNew.BackColor = SSConst.m_TitleGridColor;   //リストア状態
                #endregion

                #region カラム非表示
                // Hides the location column and the two extra columns 10 and 11, which also
                // excludes them from the constructor's width sum.
                gdSystemRestore.Cols[3].Visible = false;//設置階層
                gdSystemRestore.Cols[10].Visible = false;
                gdSystemRestore.Cols[11].Visible = false;
                
                #endregion
                #region フィルタ・ソート
                // IXE-0088
                gdSystemRestore.Cols["BI_ADMIN_PASS"].AllowSorting = false;
                // The password column can be neither sorted nor filtered.
                gdSystemRestore.Cols["BI_ADMIN_PASS"].AllowFiltering = AllowFiltering.None;
                #endregion
            
            }
            catch (Exception)
            {
                // Rethrows the exception unchanged to the caller.
                throw;
            }
        }
        /// <summary>
        /// フォント初期化
        /// </summary>
        private void InitializeFontAndLabelText()
        {
            // The catch only rethrows, so errors surface in the constructor's catch.
            try
            {
                // フォント設定
                lblVersion.Font = new Font(SSCommon.g_DefaultFont, 14.25f, FontStyle.Bold);
                // Most controls use the default font family at 9 points; the version label uses
                // 14.25 bold and the terminal list caption 11.25 bold.
                lblStartAddress.Font = new Font(SSCommon.g_DefaultFont, 9f);
                txtSysName.Font = new Font(SSCommon.g_DefaultFont, 9f);
                label1.Font = new Font(SSCommon.g_DefaultFont, 9f);
                cmbTransmission.Font = new Font(SSCommon.g_DefaultFont, 9f);
                lblSelect.Font = new Font(SSCommon.g_DefaultFont, 9f);
                btnSearch.Font = new Font(SSCommon.g_DefaultFont, 9f);
                lblNotes.Font = new Font(SSCommon.g_DefaultFont, 9f);
                lblTerList.Font = new Font(SSCommon.g_DefaultFont, 11.25f, FontStyle.Bold);
                // Sets the font of the grid's first style, which covers the terminal list cells.
                gdSystemRestore.Styles[0].Font = new Font(SSCommon.g_DefaultFont, 9f);//端末リスト
                lblKindSelect.Font = new Font(SSCommon.g_DefaultFont, 9f);
                cmbDeviceType.Font = new Font(SSCommon.g_DefaultFont, 9f);
                btnAllSelect.Font = new Font(SSCommon.g_DefaultFont, 9f);
                btnAllRelease.Font = new Font(SSCommon.g_DefaultFont, 9f);
                btnSystemRestore.Font = new Font(SSCommon.g_DefaultFont, 9f);
                btnCancel.Font = new Font(SSCommon.g_DefaultFont, 9f);
                lblComment2.Font = new Font(SSCommon.g_DefaultFont, 9f);
                label4.Font = new Font(SSCommon.g_DefaultFont, 9f);
                lblInputRequired.Font = new Font(SSCommon.g_DefaultFont, 9f);
                lblTERM_SEARCH_NIC_SELECT_GUIDE.Font = new Font(SSCommon.g_DefaultFont, 9f);

                // ラベル値設定
                // UpdLblDisplayTitleはソフトウエア更新で使用しているため再定義
                lblVersion.Text = SSConstLanguage.LanguageData.RestoreLblDisplayTitle;     
                // Every label and button text is read from the current language data.
                lblStartAddress.Text = SSConstLanguage.LanguageData.RestoreLblText_1;//検索開始アドレス
                label1.Text = SSConstLanguage.LanguageData.RestoreLblCommunication;//UDP方式またはTCP方式を選択してください
                lblSelect.Text = SSConstLanguage.LanguageData.RestoreLblText_2;//リストア対象の端末を選択してください
                btnSearch.Text = SSConstLanguage.LanguageData.RestoreBtnSearch;//検索開始					
                lblTerList.Text = SSConstLanguage.LanguageData.DlgCommonLblTermList;//端末リスト
                lblKindSelect.Text = SSConstLanguage.LanguageData.IpAutoLblText_3; //端末の種類別に選択
                btnAllSelect.Text = SSConstLanguage.LanguageData.DlgCommonBtnBulkSelect;//全選択
                btnAllRelease.Text = SSConstLanguage.LanguageData.DlgCommonBtnBulkRelease;//全解除
                btnSystemRestore.Text = SSConstLanguage.LanguageData.RestoreBtnRestore; //システムリストア
                btnCancel.Text = SSConstLanguage.LanguageData.DlgCommonBtnCancel; //キャンセル
                lblComment2.Text = SSConstLanguage.LanguageData.DtlValidation_01;//入力項目
                label4.Text = SSConstLanguage.LanguageData.DtlCommonLblReqMark;  //必須
                lblInputRequired.Text = SSConstLanguage.LanguageData.DlgGridInputRequired;//入力必須

                #region 固定コメント文言
                // The fixed guide label's text and appearance are set by a shared helper.
                ControlExtensions.InitializeControlLabel(lblTERM_SEARCH_NIC_SELECT_GUIDE);
                #endregion

                // The required mark overlaps the right end of its label by 3 pixels, e.g. X 20 and
                // width 150 place label4 at 167.
                int textDiff = 3;
                int labelX = lblStartAddress.Location.X;
                int labelY = lblStartAddress.Location.Y;
                int labelWidth = lblStartAddress.Size.Width;
                int labelSamp = lblComment2.Size.Width;
                label4.Location = new System.Drawing.Point((labelX + labelWidth) - textDiff, labelY);
                labelX = label1.Location.X;
                labelY = label1.Location.Y;
                labelWidth = label1.Size.Width;
                // label3 is placed the same way at the right end of label1.
                label3.Location = new System.Drawing.Point((labelX + labelWidth) - textDiff, labelY);
                //物件名
                txtSysName.MaxLength = MainDataList.InputStyle["GCM_NEWSYS_THING"].MaxLength;
                // The notes label starts hidden.
                lblNotes.Visible = false;//注意宣言
            }

            #region Catch
            catch (Exception)
            {
                // Rethrows the exception unchanged so the constructor reports it.
                throw;
            }
            #endregion
        }

    }
}
