/*
 * Builds a panel that fills its parent and holds three group boxes: one for a row count and two
 * for column counts. Each group box has previous and next buttons, a confirm button, a
 * 24-character text box and a label, with captions taken from the shared language data.
 * InitializeComponent must run first: it creates every child control, sets captions and label
 * positions, and puts each set of controls into its group box. The constructor then sets sizes,
 * positions, tab order, fonts and visibility, leaving all three group boxes and the caution label
 * hidden. Any failure during construction is reported and rethrown.
 */
using SupportTool.Commons;
using System;
using System.Windows.Forms;

namespace SupportTool.Controls
{
    /// <summary>
    /// パネルコントロール
    /// </summary>
    public class BasePanel : Panel
    {
        /// <summary>
        /// 表示左の開始位置
        /// </summary>
        public const int ROW_DISP_LOCATION = 4;
        /// <summary>
        /// 表示のサイズ
        /// </summary>
        public const int ROW_DISP_SIZE = 360;
        /// <summary>
        /// 行表示コントロールのサイズNW
        /// </summary>
        public const int COL_DISP_SIZE_NW = 440;
        /// <summary>
        /// 行表示コントロールのサイズMONI
        /// </summary>
        public const int COL_DISP_SIZE_MONI = 500;
        /// <summary>
        /// 行表示コントロールに対するマージンサイズ
        /// </summary>
        public const int ROW_COLS_MARGIN_SIZE = 20;
        /// <summary>
        /// ボタンに対するマージンサイズ
        /// </summary>
        public const int BUTTON_MARGIN_SIZE = 10;
        /// <summary>
        /// ボタン開始位置パターン STD_ROW
        /// </summary>
        public const int BUTTON_LOCATIN_PTN1 = 384;
        /// <summary>
        /// ボタン開始位置パターン STD_COL
        /// </summary>
        public const int BUTTON_LOCATIN_PTN2 = 764;
        /// <summary>
        /// 904 is BUTTON_LOCATIN_PTN1 (384) plus COL_DISP_SIZE_MONI (500) plus ROW_COLS_MARGIN_SIZE
        /// (20). It is the same sum BUTTON_LOCATIN_PTN2 makes with 384 + 360 + 20 = 764. Both are
        /// literals, so changing a size constant does not move them.
        /// </summary>
        public const int BUTTON_LOCATIN_PTN2_MONI = 904;

        /// <summary>
        /// ボタン開始位置パターン EX_COL
        /// </summary>
        public const int BUTTON_LOCATIN_PTN3 = 1144;
        
        /// <summary>
        /// 端末数増減ボタン
        /// </summary>
        public QuaviLin.Controls.IxButton btnButtonRowsPrev { get; private set; }
        ///// <summary>
        ///// 端末数増減ボタン
        ///// </summary>
        public QuaviLin.Controls.IxButton btnButtonRowsNext { get; private set; }
        ///// <summary>
        ///// 表示数確定ボタン
        ///// </summary>
        public QuaviLin.Controls.IxButton btnButtonRowsDisp { get; private set; }
        ///// <summary>
        ///// 端末数表示欄
        ///// </summary>
        public TextBox txtBoxTermRowsNo { get; private set; }
        ///// <summary>
        ///// 端末数表示文言
        ///// </summary>
        public Label lblDispRows { get; private set; }
        /// <summary>
        /// 行を表示管理
        /// </summary>
        public GroupBox gpDispRows { get; private set; }

        // --------------------------------------------------------
        /// <summary>
        /// 列数増減ボタン
        /// </summary>
        public QuaviLin.Controls.IxButton btnButtonColsPrev { get; private set; }
        ///// <summary>
        ///// 列数増減ボタン
        ///// </summary>
        public QuaviLin.Controls.IxButton btnButtonColsNext { get; private set; }
        ///// <summary>
        ///// 列数表示確定ボタン
        ///// </summary>
        public QuaviLin.Controls.IxButton btnButtonColsDisp { get; private set; }
        ///// <summary>
        ///// 列数表示欄
        ///// </summary>
        public TextBox txtBoxTermColsNo { get; private set; }
        ///// <summary>
        ///// 列数表示文言
        ///// </summary>
        public Label lblDispCols { get; private set; }
        /// <summary>
        /// 行を表示管理
        /// </summary>
        public GroupBox gpDispCols { get; private set; }

        // --------------------------------------------------------
        /// <summary>
        /// 列数増減ボタン
        /// </summary>
        public QuaviLin.Controls.IxButton btnButtonColsPrev2 { get; private set; }
        ///// <summary>
        ///// 列数増減ボタン
        ///// </summary>
        public QuaviLin.Controls.IxButton btnButtonColsNext2 { get; private set; }
        ///// <summary>
        ///// 列数表示確定ボタン
        ///// </summary>
        public QuaviLin.Controls.IxButton btnButtonColsDisp2 { get; private set; }
        ///// <summary>
        ///// 列数表示欄
        ///// </summary>
        public TextBox txtBoxTermColsNo2 { get; private set; }
        ///// <summary>
        ///// 列数表示文言
        ///// </summary>
        public Label lblDispCols2 { get; private set; }
        /// <summary>
        /// 行を表示管理
        /// </summary>
        public GroupBox gpDispCols2 { get; private set; }

        /// <summary>
        /// Caution label created with the other controls but never added to any control collection
        /// in this class, unlike the group boxes' children. The three group boxes are not added to
        /// the panel's own Controls here either.
        /// </summary>
        public Label lblCaution { get; private set; }

        /// <summary>
        /// マージン用横幅
        /// </summary>
        private const int MARGIN_CAUTION_WIDE = 20;

        /// <summary>
        /// 注意書きライン
        /// </summary>
        private const int CAUTION_Y_POSITION = MID_LABEL_Y_POSITION + 45;

        /// <summary>
        /// 注意書きライン
        /// </summary>
        private const int CAUTION_X_SIZE = 817;

        /// <summary>
        /// 文字列の上位置
        /// </summary>
        public const int TOP_LABEL_Y_POSITION = 0;
        /// <summary>
        /// 文字列の中位置
        /// </summary>
        public const int MID_LABEL_Y_POSITION = TOP_LABEL_Y_POSITION + 20;
        /// <summary>
        /// 文字列の下位置
        /// </summary>
        public const int LOW_LABEL_Y_POSITION = MID_LABEL_Y_POSITION + 20;
        /// <summary>
        /// コントロール間のマージン
        /// </summary>
        public const int MARGIN_INTERVAL = 10;
        /// <summary>
        /// コントロールの設定
        /// </summary>
        private void InitializeComponent()
        {
            btnButtonRowsPrev = new QuaviLin.Controls.IxButton();
            btnButtonRowsNext = new QuaviLin.Controls.IxButton();
            btnButtonRowsDisp = new QuaviLin.Controls.IxButton();
            txtBoxTermRowsNo = new TextBox();
            lblDispRows = new Label();
            gpDispRows = new GroupBox();
            gpDispRows.SuspendLayout();

            btnButtonColsPrev = new QuaviLin.Controls.IxButton();
            btnButtonColsNext = new QuaviLin.Controls.IxButton();
            btnButtonColsDisp = new QuaviLin.Controls.IxButton();
            txtBoxTermColsNo = new TextBox();
            lblDispCols = new Label();
            gpDispCols = new GroupBox();
            gpDispCols.SuspendLayout();

            btnButtonColsPrev2 = new QuaviLin.Controls.IxButton();
            btnButtonColsNext2 = new QuaviLin.Controls.IxButton();
            btnButtonColsDisp2 = new QuaviLin.Controls.IxButton();
            txtBoxTermColsNo2 = new TextBox();
            lblDispCols2 = new Label();
            gpDispCols2 = new GroupBox();
            gpDispCols2.SuspendLayout();

            lblCaution = new Label();
            btnButtonRowsPrev.BackColor = DefaultBackColor;
            btnButtonRowsNext.BackColor = DefaultBackColor;
            btnButtonRowsDisp.BackColor = DefaultBackColor;

            btnButtonColsPrev.BackColor = DefaultBackColor;
            btnButtonColsNext.BackColor = DefaultBackColor;
            btnButtonColsDisp.BackColor = DefaultBackColor;

            btnButtonColsPrev2.BackColor = DefaultBackColor;
            btnButtonColsNext2.BackColor = DefaultBackColor;
            btnButtonColsDisp2.BackColor = DefaultBackColor;

            btnButtonRowsPrev.Text = SupportTool.Commons.SSConstLanguage.LanguageData.DlgCommonBtnPrevDisp;
            btnButtonRowsPrev.AutoSize = true;
            btnButtonRowsNext.Text = SupportTool.Commons.SSConstLanguage.LanguageData.DlgCommonBtnNextDisp;
            btnButtonRowsNext.AutoSize = true;
            btnButtonRowsDisp.Text = SupportTool.Commons.SSConstLanguage.LanguageData.DlgCommonBtnTermDisp;// "表示確定";
            btnButtonRowsDisp.AutoSize = true;

            btnButtonColsPrev.Text = SupportTool.Commons.SSConstLanguage.LanguageData.DlgCommonBtnPrevDisp;
            btnButtonColsPrev.AutoSize = true;
            btnButtonColsNext.Text = SupportTool.Commons.SSConstLanguage.LanguageData.DlgCommonBtnNextDisp;
            btnButtonColsNext.AutoSize = true;
            btnButtonColsDisp.Text = SupportTool.Commons.SSConstLanguage.LanguageData.DlgCommonBtnTermDisp;// "表示確定";
            btnButtonColsDisp.AutoSize = true;

            btnButtonColsPrev2.Text = SupportTool.Commons.SSConstLanguage.LanguageData.DlgCommonBtnPrevDisp;
            btnButtonColsPrev2.AutoSize = true;
            btnButtonColsNext2.Text = SupportTool.Commons.SSConstLanguage.LanguageData.DlgCommonBtnNextDisp;
            btnButtonColsNext2.AutoSize = true;
            btnButtonColsDisp2.Text = SupportTool.Commons.SSConstLanguage.LanguageData.DlgCommonBtnTermDisp;// "表示確定";
            btnButtonColsDisp2.AutoSize = true;

            lblDispRows.Text = SupportTool.Commons.SSConstLanguage.LanguageData.DlgCommonLblDispRows;// "指定の行数";
            lblDispRows.Location = new System.Drawing.Point(MARGIN_INTERVAL * 2, MARGIN_INTERVAL);
            lblDispRows.FlatStyle = FlatStyle.Standard;

            lblDispCols.Text = SupportTool.Commons.SSConstLanguage.LanguageData.DlgCommonLblDispCols;// "列";
            lblDispCols.Location = new System.Drawing.Point(MARGIN_INTERVAL * 2, MARGIN_INTERVAL);
            lblDispCols.FlatStyle = FlatStyle.Standard;

            lblDispCols2.Text = SupportTool.Commons.SSConstLanguage.LanguageData.DlgCommonLblDispCols;// "列";
            lblDispCols2.Location = new System.Drawing.Point(MARGIN_INTERVAL * 2, MARGIN_INTERVAL);
            lblDispCols2.FlatStyle = FlatStyle.Standard;

            // --------------------------------------------------------
            // GroupBoxにコントロールを追加する
            gpDispRows.Controls.Add(btnButtonRowsPrev);
            gpDispRows.Controls.Add(btnButtonRowsNext);
            gpDispRows.Controls.Add(btnButtonRowsDisp);
            gpDispRows.Controls.Add(txtBoxTermRowsNo);
            gpDispRows.Controls.Add(lblDispRows);

            gpDispCols.Controls.Add(btnButtonColsPrev);
            gpDispCols.Controls.Add(btnButtonColsNext);
            gpDispCols.Controls.Add(btnButtonColsDisp);
            gpDispCols.Controls.Add(txtBoxTermColsNo);
            gpDispCols.Controls.Add(lblDispCols);

            gpDispCols2.Controls.Add(btnButtonColsPrev2);
            gpDispCols2.Controls.Add(btnButtonColsNext2);
            gpDispCols2.Controls.Add(btnButtonColsDisp2);
            gpDispCols2.Controls.Add(txtBoxTermColsNo2);
            gpDispCols2.Controls.Add(lblDispCols2);

            // --------------------------------------------------------
            // DockプロパティをFillにして親コントロールいっぱいに広げる
            Dock = DockStyle.Fill;
            gpDispRows.ResumeLayout(false);
            gpDispCols.ResumeLayout(false);
            gpDispCols2.ResumeLayout(false);
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BasePanel()
        {
            // --------------------------------------------------------
            // コントロールの設定
            try
            {
                // Every control is created inside InitializeComponent, so the sizing and placing
                // below only work after it. A control left unset would throw
                // NullReferenceException, which the catch reports and rethrows.
                InitializeComponent();

                // --------------------------------------------------------

                btnButtonRowsPrev.Size = new System.Drawing.Size(LOW_LABEL_Y_POSITION, 20);
                // Button width reuses LOW_LABEL_Y_POSITION (0 + 20 + 20 = 40) for all nine
                // buttons, so changing the label row constants also changes the button width.
                btnButtonRowsNext.Size = new System.Drawing.Size(LOW_LABEL_Y_POSITION, 20);
                btnButtonRowsDisp.Size = new System.Drawing.Size(LOW_LABEL_Y_POSITION, 20);
                // Text box starts at X 10 and is 230 wide, so it ends at 240. That is exactly
                // where the confirm button is placed below.
                txtBoxTermRowsNo.Size = new System.Drawing.Size(230, 20);
                // Group box is ROW_DISP_SIZE (360) by 64. The lowest child, the confirm button at
                // Y 36 and 20 high, ends at 56, inside that height.
                gpDispRows.Size = new System.Drawing.Size(ROW_DISP_SIZE, 64);

                btnButtonColsPrev.Size = new System.Drawing.Size(LOW_LABEL_Y_POSITION, 20);
                btnButtonColsNext.Size = new System.Drawing.Size(LOW_LABEL_Y_POSITION, 20);
                btnButtonColsDisp.Size = new System.Drawing.Size(LOW_LABEL_Y_POSITION, 20);
                txtBoxTermColsNo.Size = new System.Drawing.Size(230, 20);
                gpDispCols.Size = new System.Drawing.Size(ROW_DISP_SIZE, 64);

                btnButtonColsPrev2.Size = new System.Drawing.Size(LOW_LABEL_Y_POSITION, 20);
                btnButtonColsNext2.Size = new System.Drawing.Size(LOW_LABEL_Y_POSITION, 20);
                btnButtonColsDisp2.Size = new System.Drawing.Size(LOW_LABEL_Y_POSITION, 20);
                txtBoxTermColsNo2.Size = new System.Drawing.Size(230, 20);
                gpDispCols2.Size = new System.Drawing.Size(ROW_DISP_SIZE, 64);

                // --------------------------------------------------------
                // コントロール位置
                btnButtonRowsPrev.Location = new System.Drawing.Point(MARGIN_INTERVAL + 120, MARGIN_INTERVAL);
                // Next is placed from Prev's current position and width, so it must follow the
                // size assignment. Prev X is 10 + 120 = 130 and its width is 40, so Next X is 130
                // + 40 + 10 = 180.
                btnButtonRowsNext.Location = new System.Drawing.Point(btnButtonRowsPrev.Location.X + btnButtonRowsPrev.Width + MARGIN_INTERVAL, MARGIN_INTERVAL);
                // Confirm button and text box share Y 36, which is LOW_LABEL_Y_POSITION 40 minus
                // 4. This puts them on one row beneath the label at Y 10.
                btnButtonRowsDisp.Location = new System.Drawing.Point(240, LOW_LABEL_Y_POSITION - 4);
                txtBoxTermRowsNo.Location = new System.Drawing.Point(MARGIN_INTERVAL, LOW_LABEL_Y_POSITION - 4);
                // Tab order is Prev, Next, text box, confirm, which differs from the order the
                // controls were added to the group box.
                btnButtonRowsPrev.TabIndex = 0;
                btnButtonRowsNext.TabIndex = 1;
                txtBoxTermRowsNo.TabIndex = 2;
                btnButtonRowsDisp.TabIndex = 3;

                // Rows group sits at X 4. Each columns group starts 360 + 20 further right: 4 +
                // 380 = 384, then 384 + 380 = 764.
                gpDispRows.Location = new System.Drawing.Point(ROW_DISP_LOCATION, 0);
                gpDispRows.TabIndex = 0;
                gpDispRows.TabStop = false;

                // First columns group repeats the rows group's inner layout exactly, so the same
                // coordinates and tab order apply.
                btnButtonColsPrev.Location = new System.Drawing.Point(MARGIN_INTERVAL + 120, MARGIN_INTERVAL);
                btnButtonColsNext.Location = new System.Drawing.Point(btnButtonColsPrev.Location.X + btnButtonColsPrev.Width + MARGIN_INTERVAL, MARGIN_INTERVAL);
                btnButtonColsDisp.Location = new System.Drawing.Point(240, LOW_LABEL_Y_POSITION - 4);
                txtBoxTermColsNo.Location = new System.Drawing.Point(MARGIN_INTERVAL, LOW_LABEL_Y_POSITION - 4);
                btnButtonColsPrev.TabIndex = 0;
                btnButtonColsNext.TabIndex = 1;
                txtBoxTermColsNo.TabIndex = 2;
                btnButtonColsDisp.TabIndex = 3;

                // BUTTON_LOCATIN_PTN1 (384) equals ROW_DISP_LOCATION 4 + ROW_DISP_SIZE 360 +
                // ROW_COLS_MARGIN_SIZE 20, leaving a 20-pixel gap after the rows group.
                gpDispCols.Location = new System.Drawing.Point(BUTTON_LOCATIN_PTN1, 0);
                gpDispCols.TabIndex = 0;
                gpDispCols.TabStop = false;

                // Second columns group uses the same inner layout as the other two.
                btnButtonColsPrev2.Location = new System.Drawing.Point(MARGIN_INTERVAL + 120, MARGIN_INTERVAL);
                btnButtonColsNext2.Location = new System.Drawing.Point(btnButtonColsPrev2.Location.X + btnButtonColsPrev2.Width + MARGIN_INTERVAL, MARGIN_INTERVAL);
                btnButtonColsDisp2.Location = new System.Drawing.Point(240, LOW_LABEL_Y_POSITION - 4);
                txtBoxTermColsNo2.Location = new System.Drawing.Point(MARGIN_INTERVAL, LOW_LABEL_Y_POSITION - 4);
                btnButtonColsPrev2.TabIndex = 0;
                btnButtonColsNext2.TabIndex = 1;
                txtBoxTermColsNo2.TabIndex = 2;
                btnButtonColsDisp2.TabIndex = 3;

                // BUTTON_LOCATIN_PTN2 is used here rather than the MONI value, so this group sits
                // at 764, a 20-pixel gap after the first columns group.
                gpDispCols2.Location = new System.Drawing.Point(BUTTON_LOCATIN_PTN2, 0);
                gpDispCols2.TabIndex = 0;
                gpDispCols2.TabStop = false;

                // Caution label sits at (10, 65), because CAUTION_Y_POSITION is
                // MID_LABEL_Y_POSITION 20 plus 45. Its text is not set here.
                lblCaution.Location = new System.Drawing.Point(MARGIN_INTERVAL, CAUTION_Y_POSITION);
                // --------------------------------------------------------
                // フォントサイズ

                btnButtonRowsPrev.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                // Buttons and text boxes use 9 point while the group labels use 12 point. Each
                // assignment creates a separate Font object.
                btnButtonRowsNext.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                btnButtonRowsDisp.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                txtBoxTermRowsNo.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                lblDispRows.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 12F);

                // Column group fonts follow the same 9 and 12 point split as the rows group.
                btnButtonColsPrev.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                btnButtonColsNext.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                btnButtonColsDisp.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                txtBoxTermColsNo.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                lblDispCols.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 12F);

                btnButtonColsPrev2.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                btnButtonColsNext2.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                btnButtonColsDisp2.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                txtBoxTermColsNo2.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                lblDispCols2.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 12F);

                // Caution label uses 9 point, matching the buttons rather than the 12 point group
                // labels.
                lblCaution.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                // --------------------------------------------------------

                txtBoxTermRowsNo.MaxLength = 24;

                // MaxLength limits typed input to 24 characters in each count box. Text set from
                // code is not limited by it.
                txtBoxTermColsNo.MaxLength = 24;

                txtBoxTermColsNo2.MaxLength = 24;

                // --------------------------------------------------------
                // 行と表示
                btnButtonRowsPrev.Visible = true;
                // Children are marked visible, but they only appear once their group box is shown.
                btnButtonRowsNext.Visible = true;
                btnButtonRowsDisp.Visible = true;
                txtBoxTermRowsNo.Visible = true;
                lblDispRows.Visible = true;
                lblDispRows.AutoSize = true;
                // Rows group starts hidden, so code using the panel must set Visible on the group
                // boxes it needs.
                gpDispRows.Visible = false;
                // --------------------------------------------------------

                btnButtonColsPrev.Visible = true;
                btnButtonColsNext.Visible = true;
                btnButtonColsDisp.Visible = true;
                txtBoxTermColsNo.Visible = true;
                lblDispCols.Visible = true;
                lblDispCols.AutoSize = true;
                // First columns group also starts hidden.
                gpDispCols.Visible = false;

                // --------------------------------------------------------

                btnButtonColsPrev2.Visible = true;
                btnButtonColsNext2.Visible = true;
                btnButtonColsDisp2.Visible = true;
                txtBoxTermColsNo2.Visible = true;
                lblDispCols2.Visible = true;
                lblDispCols2.AutoSize = true;
                // Second columns group starts hidden like the others.
                gpDispCols2.Visible = false;

                // Caution label starts hidden. AutoSize lets it grow to fit whatever text is given
                // later.
                lblCaution.Visible = false;
                lblCaution.AutoSize = true;
            }
            catch (Exception except)
            {
                // In a constructor, GetCurrentMethod().Name is ".ctor", so the message carries the
                // class name and that name.
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, except);
                // Rethrowing with throw keeps the original stack trace, and the constructor fails
                // instead of returning a half-built panel.
                throw;
            }
        }
    }
}
