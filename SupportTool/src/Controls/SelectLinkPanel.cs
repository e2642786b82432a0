/*
 * Builds a scrolling, fill-docked selection panel. Its labels, link labels, buttons, drop-down
 * lists, text boxes and date picker are all created hidden in InitializeComponent and added to the
 * panel in one pass. Pixel constants set the rows and spacing, while m_SelMode and the two combo
 * status flags hold the panel's state. Only cmbBox1 and c1DateEdit1 are exposed, as properties
 * with private setters.
 */
using C1.Win.Calendar;
using QuaviLin.Controls;
using SupportTool.Commons;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SupportTool.Controls
{
    public partial class SelectLinkPanel : BaseSelectPanel
    {
        /// <summary>
        /// Layout constants are in pixels; every control is created hidden at (0, 0) or (10, 35)
        /// and gets its real place from these values.
        /// </summary>
        private const int MARGIN_INTERVAL = 10;
        /// <summary>
        /// Buttons at 15 sit between the top label row at 0 and the middle row at 20.
        /// </summary>
        private const int BTN_Y_POSITION = 15;
        /// <summary>
        /// The three label rows are 20 pixels apart: 0, 20 and 40.
        /// </summary>
        private const int TOP_LABEL_Y_POSITION = 0;
        private const int MID_LABEL_Y_POSITION = 20;
        private const int LOW_LABEL_Y_POSITION = 40;
        /// <summary>
        /// Text boxes sit at 38, two pixels above the lower label row at 40.
        /// </summary>
        private const int TEXTBOX_Y_POSITION = 38;
        /// <summary>
        /// The selection mode this panel is laid out for.
        /// </summary>
        private SSConst.MainPanel m_SelMode;
        private const string BASE_INDEX_KEY = "1";
        private bool m_ComboBackStatus;
        /// <summary>
        /// The long vertical size is 40 pixels more than the normal one (120 against 80).
        /// </summary>
        private const int VERTICAL_LONG_SIZE = 120;
        private const int VERTICAL_NORMAL_SIZE = 80;
        /// <summary>
        /// The two label margins differ by 10, the same as MARGIN_INTERVAL.
        /// </summary>
        private const int MARGIN_LABEL_EXIST_LIST = 60;
        private const int MARGIN_LABEL_NOT_EXIST_LIST = 50;
        private const int MARGIN_INTERVAL_LINK = 100;
        private const int ARROW_WIDTH = 65;
        private const int DATEPICKER_ICON_WIDTH = 45;
        /// <summary>
        /// Paired with m_ComboBackStatus as state flags for the drop-down lists.
        /// </summary>
        private bool m_ComboListChangeStatus;

        /// <summary>
        /// Each of these fields is null until InitializeComponent assigns it.
        /// </summary>
        private IxButton btnButton1;
        private IxButton btnButton2;
        /// <summary>
        /// Only lblCondition_T1 starts at (10, 5); every other label and link label starts at (0,
        /// 0).
        /// </summary>
        private Label lblCondition_T1;
        private Label lblCondition_T2;
        private Label lblCondition_T3;
        private LinkLabel linkLabel_L1;
        private Label lblCondition_M1;
        private LinkLabel linkLabel_L2;
        private Label lblCondition_L1;
        /// <summary>
        /// Both text boxes are created 100 by 19, so at TEXTBOX_Y_POSITION they span from 38 to 57.
        /// </summary>
        private BaseTextBoxNoEdit txtBox1;
        private LinkLabel linkLabel_L3;
        private BaseComboBoxNoEdit cmbBox2;
        private BaseComboBoxNoEdit cmbBox3;
        private Label lblCondition_M2;
        private LinkLabel linkLabel_L9;
        private QuaviLin.Controls.IxButton btnButton3;
        private LinkLabel linkLabel_L10;
        private Label lblCondition_L2;
        private BaseTextBoxNoEdit txtBox2;
        private LinkLabel linkLabel_L11;
        private BaseComboBoxNoEdit cmbBox4;
        private Label lblCondition_M3;
        private Label lblSLP_TOU_NO;
        /// <summary>
        /// Unlike cmbBox1 to cmbBox4, this list and cmbSLP_ROOM_TYPE set no DropDownStyle and are
        /// 121 wide instead of 80.
        /// </summary>
        private BaseComboBoxNoEdit cmbSLP_TOU_NO;
        private Label lblSLP_ROOM_TYPE;
        private BaseComboBoxNoEdit cmbSLP_ROOM_TYPE;
        /// <summary>
        /// This button keeps the visual-style back colour and sets no font, unlike btnButton1 to
        /// btnButton3.
        /// </summary>
        private IxButton btnSLP_TOU_ROOM_TYPE_DISP;

        /// <summary>
        /// Holds a date separate from the picker's own value.
        /// </summary>
        private DateTime dtCalendarDate;
        /// <summary>
        /// Matches the 20-pixel height every combo box is created with.
        /// </summary>
        private const int COMBO_Y_SIZE = 20;
        private const int BUTTON_SPACE = 20;

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnButton1 = new QuaviLin.Controls.IxButton();
            this.btnButton2 = new QuaviLin.Controls.IxButton();
            this.lblCondition_T1 = new System.Windows.Forms.Label();
            this.cmbBox1 = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.cmbBox2 = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.cmbBox3 = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.linkLabel_L1 = new System.Windows.Forms.LinkLabel();
            this.lblCondition_M1 = new System.Windows.Forms.Label();
            this.linkLabel_L2 = new System.Windows.Forms.LinkLabel();
            this.lblCondition_L1 = new System.Windows.Forms.Label();
            this.txtBox1 = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.linkLabel_L3 = new System.Windows.Forms.LinkLabel();
            this.lblCondition_M2 = new System.Windows.Forms.Label();
            this.c1DateEdit1 = new C1.Win.Calendar.C1DateEdit();
            this.linkLabel_L9 = new System.Windows.Forms.LinkLabel();
            this.btnButton3 = new QuaviLin.Controls.IxButton();
            this.linkLabel_L10 = new System.Windows.Forms.LinkLabel();
            this.lblCondition_L2 = new System.Windows.Forms.Label();
            this.txtBox2 = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.linkLabel_L11 = new System.Windows.Forms.LinkLabel();
            this.lblCondition_T2 = new System.Windows.Forms.Label();
            this.lblCondition_T3 = new System.Windows.Forms.Label();
            this.cmbBox4 = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.lblCondition_M3 = new System.Windows.Forms.Label();
            this.lblSLP_TOU_NO = new System.Windows.Forms.Label();
            this.cmbSLP_TOU_NO = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.lblSLP_ROOM_TYPE = new System.Windows.Forms.Label();
            this.cmbSLP_ROOM_TYPE = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.btnSLP_TOU_ROOM_TYPE_DISP = new QuaviLin.Controls.IxButton();
            this.SuspendLayout();
            // 
            // btnButton1
            // 
            this.btnButton1.AutoSize = false;
            this.btnButton1.Font = new System.Drawing.Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9F);
            this.btnButton1.BackColor = System.Drawing.SystemColors.Control;
            this.btnButton1.Location = new System.Drawing.Point(0, 0);
            this.btnButton1.Name = "btnButton1";
            this.btnButton1.Size = new System.Drawing.Size(100, 23);
            this.btnButton1.TabIndex = 0;
            this.btnButton1.UseVisualStyleBackColor = false;
            this.btnButton1.Visible = false;
            // 
            // btnButton2
            // 
            this.btnButton2.AutoSize = false;
            this.btnButton2.Font = new System.Drawing.Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9F);
            this.btnButton2.BackColor = System.Drawing.SystemColors.Control;
            this.btnButton2.Location = new System.Drawing.Point(0, 0);
            this.btnButton2.Name = "btnButton2";
            this.btnButton2.Size = new System.Drawing.Size(100, 23);
            this.btnButton2.TabIndex = 1;
            this.btnButton2.UseVisualStyleBackColor = false;
            this.btnButton2.Visible = false;
            // 
            // lblCondition_T1
            // 
            this.lblCondition_T1.AutoSize = true;
            this.lblCondition_T1.Location = new System.Drawing.Point(10, 5);
            this.lblCondition_T1.Name = "lblCondition_T1";
            this.lblCondition_T1.Size = new System.Drawing.Size(0, 12);
            this.lblCondition_T1.TabIndex = 0;
            this.lblCondition_T1.Visible = false;
            // 
            // cmbBox1
            // 
            this.cmbBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBox1.FormattingEnabled = true;
            this.cmbBox1.KeyName = "";
            this.cmbBox1.Location = new System.Drawing.Point(10, 35);
            this.cmbBox1.Name = "cmbBox1";
            this.cmbBox1.Size = new System.Drawing.Size(80, 20);
            this.cmbBox1.TabIndex = 0;
            this.cmbBox1.Visible = false;
            // 
            // cmbBox2
            // 
            this.cmbBox2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBox2.FormattingEnabled = true;
            this.cmbBox2.KeyName = "";
            this.cmbBox2.Location = new System.Drawing.Point(10, 35);
            this.cmbBox2.Name = "cmbBox2";
            this.cmbBox2.Size = new System.Drawing.Size(80, 20);
            this.cmbBox2.TabIndex = 0;
            this.cmbBox2.Visible = false;
            // 
            // cmbBox3
            // 
            this.cmbBox3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBox3.FormattingEnabled = true;
            this.cmbBox3.KeyName = "";
            this.cmbBox3.Location = new System.Drawing.Point(10, 35);
            this.cmbBox3.Name = "cmbBox3";
            this.cmbBox3.Size = new System.Drawing.Size(80, 20);
            this.cmbBox3.TabIndex = 0;
            this.cmbBox3.Visible = false;
            // 
            // linkLabel_L1
            // 
            this.linkLabel_L1.Location = new System.Drawing.Point(0, 0);
            this.linkLabel_L1.Name = "linkLabel_L1";
            this.linkLabel_L1.Size = new System.Drawing.Size(100, 23);
            this.linkLabel_L1.TabIndex = 2;
            this.linkLabel_L1.Visible = false;
            // 
            // lblCondition_M1
            // 
            this.lblCondition_M1.Location = new System.Drawing.Point(0, 0);
            this.lblCondition_M1.Name = "lblCondition_M1";
            this.lblCondition_M1.Size = new System.Drawing.Size(100, 23);
            this.lblCondition_M1.TabIndex = 3;
            this.lblCondition_M1.Visible = false;
            // 
            // linkLabel_L2
            // 
            this.linkLabel_L2.Location = new System.Drawing.Point(0, 0);
            this.linkLabel_L2.Name = "linkLabel_L2";
            this.linkLabel_L2.Size = new System.Drawing.Size(100, 23);
            this.linkLabel_L2.TabIndex = 4;
            this.linkLabel_L2.Visible = false;
            // 
            // lblCondition_L1
            // 
            this.lblCondition_L1.Location = new System.Drawing.Point(0, 0);
            this.lblCondition_L1.Name = "lblCondition_L1";
            this.lblCondition_L1.Size = new System.Drawing.Size(100, 23);
            this.lblCondition_L1.TabIndex = 5;
            this.lblCondition_L1.Visible = false;
            // 
            // txtBox1
            // 
            this.txtBox1.InputMask = "";
            this.txtBox1.KeyName = "";
            this.txtBox1.Location = new System.Drawing.Point(0, 0);
            this.txtBox1.Name = "txtBox1";
            this.txtBox1.Size = new System.Drawing.Size(100, 19);
            this.txtBox1.TabIndex = 0;
            this.txtBox1.Visible = false;
            // 
            // linkLabel_L3
            // 
            this.linkLabel_L3.Location = new System.Drawing.Point(0, 0);
            this.linkLabel_L3.Name = "linkLabel_L3";
            this.linkLabel_L3.Size = new System.Drawing.Size(100, 23);
            this.linkLabel_L3.TabIndex = 6;
            this.linkLabel_L3.Visible = false;
            // 
            // lblCondition_M2
            // 
            this.lblCondition_M2.Location = new System.Drawing.Point(0, 0);
            this.lblCondition_M2.Name = "lblCondition_M2";
            this.lblCondition_M2.Size = new System.Drawing.Size(100, 23);
            this.lblCondition_M2.TabIndex = 12;
            this.lblCondition_M2.Visible = false;
            // 
            // c1DateEdit1
            // 
            this.c1DateEdit1.Location = new System.Drawing.Point(0, 0);
            this.c1DateEdit1.Name = "c1DateEdit1";
            this.c1DateEdit1.Font = new System.Drawing.Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9F);
            this.c1DateEdit1.Size = new System.Drawing.Size(105, 19);
            this.c1DateEdit1.TabIndex = 0;
            this.c1DateEdit1.Visible = false;
            this.c1DateEdit1.Calendar.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
            this.c1DateEdit1.ImagePadding = new System.Windows.Forms.Padding(0);
            // 
            // linkLabel_L9
            // 
            this.linkLabel_L9.Location = new System.Drawing.Point(0, 0);
            this.linkLabel_L9.Name = "linkLabel_L9";
            this.linkLabel_L9.Size = new System.Drawing.Size(100, 23);
            this.linkLabel_L9.TabIndex = 13;
            this.linkLabel_L9.Visible = false;
            // 
            // btnButton3
            // 
            this.btnButton3.BackColor = System.Drawing.SystemColors.Control;
            this.btnButton3.Font = new System.Drawing.Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9F);
            this.btnButton3.Location = new System.Drawing.Point(0, 0);
            this.btnButton3.Name = "btnButton3";
            this.btnButton3.Size = new System.Drawing.Size(75, 23);
            this.btnButton3.TabIndex = 14;
            this.btnButton3.UseVisualStyleBackColor = false;
            this.btnButton3.Visible = false;
            // 
            // linkLabel_L10
            // 
            this.linkLabel_L10.Location = new System.Drawing.Point(0, 0);
            this.linkLabel_L10.Name = "linkLabel_L10";
            this.linkLabel_L10.Size = new System.Drawing.Size(100, 23);
            this.linkLabel_L10.TabIndex = 15;
            this.linkLabel_L10.Visible = false;
            // 
            // lblCondition_L2
            // 
            this.lblCondition_L2.Location = new System.Drawing.Point(0, 0);
            this.lblCondition_L2.Name = "lblCondition_L2";
            this.lblCondition_L2.Size = new System.Drawing.Size(100, 23);
            this.lblCondition_L2.TabIndex = 16;
            this.lblCondition_L2.Visible = false;
            // 
            // txtBox2
            // 
            this.txtBox2.InputMask = "";
            this.txtBox2.KeyName = "";
            this.txtBox2.Location = new System.Drawing.Point(0, 0);
            this.txtBox2.Name = "txtBox2";
            this.txtBox2.Size = new System.Drawing.Size(100, 19);
            this.txtBox2.TabIndex = 0;
            this.txtBox2.Visible = false;
            // 
            // linkLabel_L11
            // 
            this.linkLabel_L11.Location = new System.Drawing.Point(0, 0);
            this.linkLabel_L11.Name = "linkLabel_L11";
            this.linkLabel_L11.Size = new System.Drawing.Size(100, 23);
            this.linkLabel_L11.TabIndex = 17;
            this.linkLabel_L11.Visible = false;
            // 
            // lblCondition_T2
            // 
            this.lblCondition_T2.AutoSize = true;
            this.lblCondition_T2.Location = new System.Drawing.Point(0, 0);
            this.lblCondition_T2.Name = "lblCondition_T2";
            this.lblCondition_T2.Size = new System.Drawing.Size(0, 12);
            this.lblCondition_T2.TabIndex = 16;
            this.lblCondition_T2.Visible = false;
            // 
            // lblCondition_T3
            // 
            this.lblCondition_T3.AutoSize = true;
            this.lblCondition_T3.Location = new System.Drawing.Point(0, 0);
            this.lblCondition_T3.Name = "lblCondition_T3";
            this.lblCondition_T3.Size = new System.Drawing.Size(0, 12);
            this.lblCondition_T3.TabIndex = 22;
            this.lblCondition_T3.Visible = false;
            // 
            // cmbBox4
            // 
            this.cmbBox4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBox4.FormattingEnabled = true;
            this.cmbBox4.KeyName = "";
            this.cmbBox4.Location = new System.Drawing.Point(10, 35);
            this.cmbBox4.Name = "cmbBox4";
            this.cmbBox4.Size = new System.Drawing.Size(80, 20);
            this.cmbBox4.TabIndex = 0;
            this.cmbBox4.Visible = false;
            // 
            // lblCondition_M3
            // 
            this.lblCondition_M3.Location = new System.Drawing.Point(0, 0);
            this.lblCondition_M3.Name = "lblCondition_M3";
            this.lblCondition_M3.Size = new System.Drawing.Size(100, 23);
            this.lblCondition_M3.TabIndex = 12;
            this.lblCondition_M3.Visible = false;
            this.lblCondition_M3.Font = new System.Drawing.Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9F);
            // 
            // lblSLP_TOU_NO
            // 
            this.lblSLP_TOU_NO.AutoSize = true;
            this.lblSLP_TOU_NO.Location = new System.Drawing.Point(0, 0);
            this.lblSLP_TOU_NO.Name = "lblSLP_TOU_NO";
            this.lblSLP_TOU_NO.Size = new System.Drawing.Size(35, 12);
            this.lblSLP_TOU_NO.TabIndex = 0;
            this.lblSLP_TOU_NO.Text = "label1";
            this.lblSLP_TOU_NO.Visible = false;
            // 
            // cmbSLP_TOU_NO
            // 
            this.cmbSLP_TOU_NO.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSLP_TOU_NO.FormattingEnabled = true;
            this.cmbSLP_TOU_NO.KeyName = "";
            this.cmbSLP_TOU_NO.Location = new System.Drawing.Point(0, 0);
            this.cmbSLP_TOU_NO.Name = "cmbSLP_TOU_NO";
            this.cmbSLP_TOU_NO.Size = new System.Drawing.Size(121, 20);
            this.cmbSLP_TOU_NO.TabIndex = 0;
            this.cmbSLP_TOU_NO.Visible = false;
            // 
            // lblSLP_ROOM_TYPE
            // 
            this.lblSLP_ROOM_TYPE.AutoSize = true;
            this.lblSLP_ROOM_TYPE.Location = new System.Drawing.Point(0, 0);
            this.lblSLP_ROOM_TYPE.Name = "lblSLP_ROOM_TYPE";
            this.lblSLP_ROOM_TYPE.Size = new System.Drawing.Size(35, 12);
            this.lblSLP_ROOM_TYPE.TabIndex = 0;
            this.lblSLP_ROOM_TYPE.Text = "label1";
            this.lblSLP_ROOM_TYPE.Visible = false;
            // 
            // cmbSLP_ROOM_TYPE
            // 
            this.cmbSLP_ROOM_TYPE.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSLP_ROOM_TYPE.FormattingEnabled = true;
            this.cmbSLP_ROOM_TYPE.KeyName = "";
            this.cmbSLP_ROOM_TYPE.Location = new System.Drawing.Point(0, 0);
            this.cmbSLP_ROOM_TYPE.Name = "cmbSLP_ROOM_TYPE";
            this.cmbSLP_ROOM_TYPE.Size = new System.Drawing.Size(121, 20);
            this.cmbSLP_ROOM_TYPE.TabIndex = 0;
            this.cmbSLP_ROOM_TYPE.Visible = false;
            // 
            // btnSLP_TOU_ROOM_TYPE_DISP
            // 
            this.btnSLP_TOU_ROOM_TYPE_DISP.Location = new System.Drawing.Point(0, 0);
            this.btnSLP_TOU_ROOM_TYPE_DISP.Name = "btnSLP_TOU_ROOM_TYPE_DISP";
            this.btnSLP_TOU_ROOM_TYPE_DISP.Size = new System.Drawing.Size(75, 23);
            this.btnSLP_TOU_ROOM_TYPE_DISP.TabIndex = 0;
            this.btnSLP_TOU_ROOM_TYPE_DISP.Text = "button1";
            this.btnSLP_TOU_ROOM_TYPE_DISP.UseVisualStyleBackColor = true;
            this.btnSLP_TOU_ROOM_TYPE_DISP.Visible = false;
            // 
            // SelectLinkPanel
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.lblSLP_TOU_NO);
            this.Controls.Add(this.cmbSLP_TOU_NO);
            this.Controls.Add(this.lblSLP_ROOM_TYPE);
            this.Controls.Add(this.cmbSLP_ROOM_TYPE);
            this.Controls.Add(this.btnSLP_TOU_ROOM_TYPE_DISP);
            this.Controls.Add(this.btnButton1);
            this.Controls.Add(this.btnButton2);
            this.Controls.Add(this.lblCondition_T1);
            this.Controls.Add(this.lblCondition_T2);
            this.Controls.Add(this.cmbBox1);
            this.Controls.Add(this.cmbBox2);
            this.Controls.Add(this.cmbBox3);
            this.Controls.Add(this.linkLabel_L1);
            this.Controls.Add(this.lblCondition_M1);
            this.Controls.Add(this.linkLabel_L2);
            this.Controls.Add(this.lblCondition_L1);
            this.Controls.Add(this.txtBox1);
            this.Controls.Add(this.linkLabel_L3);
            this.Controls.Add(this.lblCondition_M2);
            this.Controls.Add(this.c1DateEdit1);
            this.Controls.Add(this.linkLabel_L9);
            this.Controls.Add(this.btnButton3);
            this.Controls.Add(this.linkLabel_L10);
            this.Controls.Add(this.lblCondition_L2);
            this.Controls.Add(this.txtBox2);
            this.Controls.Add(this.linkLabel_L11);
            this.Controls.Add(this.lblCondition_T3);
            this.Controls.Add(this.cmbBox4);
            this.Controls.Add(this.lblCondition_M3);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Assigned inside InitializeComponent, so the setter stays private; callers read this box
        /// but cannot replace it, and it starts hidden at (10, 35).
        /// </summary>
        public BaseComboBoxNoEdit cmbBox1 { get; private set; }
        /// <summary>
        /// The date picker is reachable from outside the panel for the same reason; its padding is
        /// zeroed and its font is set from SSCommon.g_DefaultFont at 9 points.
        /// </summary>
        public C1.Win.Calendar.C1DateEdit c1DateEdit1 { get; private set; }
        /// <summary>
        /// Three alternative horizontal offsets, rising from 80 to 120 to 180 pixels.
        /// </summary>
        private const int COLUMN_BUTTON_OFFSET_X = 80;
        private const int COLUMN_BUTTON_OFFSET_X_NW = 120;
        private const int COLUMN_BUTTON_OFFSET_X_MONI = 180;
    }
}
