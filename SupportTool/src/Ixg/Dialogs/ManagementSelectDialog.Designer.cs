namespace SupportTool.Ixg.Dialogs
{
    partial class ManagementSelectDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManagementSelectDialog));
            this.btnDlgCommonBtnCancel = new QuaviLin.Controls.IxButton();
            this.btnDlgCommonBtnRegister = new QuaviLin.Controls.IxButton();
            this.lblMANAGEMENT_SELECT_CALL_TERM_SELECT = new System.Windows.Forms.Label();
            this.gdBase = new SupportTool.Ixg.Controls.IxgC1FlexGrid();
            this.lblMANAGEMENT_SELECT_CALL_ROOM_SELECT = new System.Windows.Forms.Label();
            this.lblMANAGEMENT_SELECT_CALL_MANAGEMENT_ROOM_SELECT = new System.Windows.Forms.Label();
            this.rctTitle = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.lblMANAGEMENT_SELECT_TERM_DIALOG_TITLE = new System.Windows.Forms.Label();
            this.lblMANAGEMENT_SELECT_COPY_DESTINATION_TERM_SELECT = new System.Windows.Forms.Label();
            this.lblMANAGEMENT_SELECT_CALLER_TERM_SELECT = new System.Windows.Forms.Label();
            this.lblMANAGEMENT_SELECT_UNLOCK_CARD_REGISTRATION_TERM_SELECT = new System.Windows.Forms.Label();
            this.lblMANAGEMENT_SELECT_UNLOCK_CARD_READ_TERM_SELECT = new System.Windows.Forms.Label();
            this.lblMANAGEMENT_SELECT_CALL_ROOM_DOORPHONE_SELECT = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDlgCommonBtnCancel
            // 
            this.btnDlgCommonBtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDlgCommonBtnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnDlgCommonBtnCancel.Location = new System.Drawing.Point(407, 373);
            this.btnDlgCommonBtnCancel.Name = "btnDlgCommonBtnCancel";
            this.btnDlgCommonBtnCancel.Size = new System.Drawing.Size(97, 40);
            this.btnDlgCommonBtnCancel.TabIndex = 9;
            this.btnDlgCommonBtnCancel.Text = "btnDlgCommonBtnCancel";
            this.btnDlgCommonBtnCancel.UseVisualStyleBackColor = false;
            // 
            // btnDlgCommonBtnRegister
            // 
            this.btnDlgCommonBtnRegister.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDlgCommonBtnRegister.BackColor = System.Drawing.Color.Transparent;
            this.btnDlgCommonBtnRegister.Location = new System.Drawing.Point(16, 373);
            this.btnDlgCommonBtnRegister.Name = "btnDlgCommonBtnRegister";
            this.btnDlgCommonBtnRegister.Size = new System.Drawing.Size(97, 40);
            this.btnDlgCommonBtnRegister.TabIndex = 8;
            this.btnDlgCommonBtnRegister.Text = "btnDLG_CMN_BTN_REGISTER";
            this.btnDlgCommonBtnRegister.UseVisualStyleBackColor = false;
            // 
            // lblMANAGEMENT_SELECT_CALL_TERM_SELECT
            // 
            this.lblMANAGEMENT_SELECT_CALL_TERM_SELECT.AutoSize = true;
            this.lblMANAGEMENT_SELECT_CALL_TERM_SELECT.Location = new System.Drawing.Point(17, 82);
            this.lblMANAGEMENT_SELECT_CALL_TERM_SELECT.Name = "lblMANAGEMENT_SELECT_CALL_TERM_SELECT";
            this.lblMANAGEMENT_SELECT_CALL_TERM_SELECT.Size = new System.Drawing.Size(205, 15);
            this.lblMANAGEMENT_SELECT_CALL_TERM_SELECT.TabIndex = 4;
            this.lblMANAGEMENT_SELECT_CALL_TERM_SELECT.Text = "呼出先の管理室親機を選択してください。";
            // 
            // gdBase
            // 
            this.gdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gdBase.AllowEditCellBackColorChangeFlag = false;
            this.gdBase.AllowEditFlagUpdate = true;
            this.gdBase.AllowFiltering = true;
            this.gdBase.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            this.gdBase.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.gdBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gdBase.AutoClipboard = true;
            this.gdBase.ClipboardCopyWithHide = false;
            this.gdBase.ClipboardCopyWithZeroWidth = true;
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:\"BackColor:AliceBlue;\";}\t";
            this.gdBase.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.gdBase.ExcelLikeCursorJump = true;
            this.gdBase.HelpEnabled = true;
            this.gdBase.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.gdBase.Location = new System.Drawing.Point(19, 134);
            this.gdBase.Name = "gdBase";
            this.gdBase.NullEmptyString = ";";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.gdBase.Size = new System.Drawing.Size(478, 224);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 7;
            // 
            // lblMANAGEMENT_SELECT_CALL_ROOM_SELECT
            // 
            this.lblMANAGEMENT_SELECT_CALL_ROOM_SELECT.AutoSize = true;
            this.lblMANAGEMENT_SELECT_CALL_ROOM_SELECT.Location = new System.Drawing.Point(17, 82);
            this.lblMANAGEMENT_SELECT_CALL_ROOM_SELECT.Name = "lblMANAGEMENT_SELECT_CALL_ROOM_SELECT";
            this.lblMANAGEMENT_SELECT_CALL_ROOM_SELECT.Size = new System.Drawing.Size(169, 15);
            this.lblMANAGEMENT_SELECT_CALL_ROOM_SELECT.TabIndex = 3;
            this.lblMANAGEMENT_SELECT_CALL_ROOM_SELECT.Text = "呼出先の部屋を選択してください。";
            // 
            // lblMANAGEMENT_SELECT_CALL_MANAGEMENT_ROOM_SELECT
            // 
            this.lblMANAGEMENT_SELECT_CALL_MANAGEMENT_ROOM_SELECT.Location = new System.Drawing.Point(17, 79);
            this.lblMANAGEMENT_SELECT_CALL_MANAGEMENT_ROOM_SELECT.Name = "lblMANAGEMENT_SELECT_CALL_MANAGEMENT_ROOM_SELECT";
            this.lblMANAGEMENT_SELECT_CALL_MANAGEMENT_ROOM_SELECT.Size = new System.Drawing.Size(480, 49);
            this.lblMANAGEMENT_SELECT_CALL_MANAGEMENT_ROOM_SELECT.TabIndex = 2;
            this.lblMANAGEMENT_SELECT_CALL_MANAGEMENT_ROOM_SELECT.Text = "呼出先の管理室を選択してください。";
            // 
            // rctTitle
            // 
            this.rctTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rctTitle.BorderColor = System.Drawing.Color.DarkOrange;
            this.rctTitle.BorderWidth = 2;
            this.rctTitle.Location = new System.Drawing.Point(16, 16);
            this.rctTitle.Name = "rctTitle";
            this.rctTitle.Size = new System.Drawing.Size(486, 42);
            // 
            // shapeContainer1
            // 
            this.shapeContainer1.Location = new System.Drawing.Point(0, 0);
            this.shapeContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.shapeContainer1.Name = "shapeContainer1";
            this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.rctTitle});
            this.shapeContainer1.Size = new System.Drawing.Size(517, 422);
            this.shapeContainer1.TabIndex = 0;
            this.shapeContainer1.TabStop = false;
            // 
            // lblMANAGEMENT_SELECT_TERM_DIALOG_TITLE
            // 
            this.lblMANAGEMENT_SELECT_TERM_DIALOG_TITLE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMANAGEMENT_SELECT_TERM_DIALOG_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMANAGEMENT_SELECT_TERM_DIALOG_TITLE.Location = new System.Drawing.Point(19, 19);
            this.lblMANAGEMENT_SELECT_TERM_DIALOG_TITLE.Name = "lblMANAGEMENT_SELECT_TERM_DIALOG_TITLE";
            this.lblMANAGEMENT_SELECT_TERM_DIALOG_TITLE.Size = new System.Drawing.Size(480, 36);
            this.lblMANAGEMENT_SELECT_TERM_DIALOG_TITLE.TabIndex = 1;
            this.lblMANAGEMENT_SELECT_TERM_DIALOG_TITLE.Text = "lblMANAGEMENT_SELECT_TERM_DIALOG_TITLE";
            this.lblMANAGEMENT_SELECT_TERM_DIALOG_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMANAGEMENT_SELECT_COPY_DESTINATION_TERM_SELECT
            // 
            this.lblMANAGEMENT_SELECT_COPY_DESTINATION_TERM_SELECT.AutoSize = true;
            this.lblMANAGEMENT_SELECT_COPY_DESTINATION_TERM_SELECT.Location = new System.Drawing.Point(20, 86);
            this.lblMANAGEMENT_SELECT_COPY_DESTINATION_TERM_SELECT.Name = "lblMANAGEMENT_SELECT_COPY_DESTINATION_TERM_SELECT";
            this.lblMANAGEMENT_SELECT_COPY_DESTINATION_TERM_SELECT.Size = new System.Drawing.Size(172, 15);
            this.lblMANAGEMENT_SELECT_COPY_DESTINATION_TERM_SELECT.TabIndex = 5;
            this.lblMANAGEMENT_SELECT_COPY_DESTINATION_TERM_SELECT.Text = "コピー先の端末を選択してください。";
            // 
            // lblMANAGEMENT_SELECT_CALLER_TERM_SELECT
            // 
            this.lblMANAGEMENT_SELECT_CALLER_TERM_SELECT.AutoSize = true;
            this.lblMANAGEMENT_SELECT_CALLER_TERM_SELECT.Location = new System.Drawing.Point(20, 82);
            this.lblMANAGEMENT_SELECT_CALLER_TERM_SELECT.Name = "lblMANAGEMENT_SELECT_CALLER_TERM_SELECT";
            this.lblMANAGEMENT_SELECT_CALLER_TERM_SELECT.Size = new System.Drawing.Size(169, 15);
            this.lblMANAGEMENT_SELECT_CALLER_TERM_SELECT.TabIndex = 10;
            this.lblMANAGEMENT_SELECT_CALLER_TERM_SELECT.Text = "呼出元の端末を選択してください。";
            // 
            // lblMANAGEMENT_SELECT_UNLOCK_CARD_REGISTRATION_TERM_SELECT
            // 
            this.lblMANAGEMENT_SELECT_UNLOCK_CARD_REGISTRATION_TERM_SELECT.AutoSize = true;
            this.lblMANAGEMENT_SELECT_UNLOCK_CARD_REGISTRATION_TERM_SELECT.Location = new System.Drawing.Point(23, 82);
            this.lblMANAGEMENT_SELECT_UNLOCK_CARD_REGISTRATION_TERM_SELECT.Name = "lblMANAGEMENT_SELECT_UNLOCK_CARD_REGISTRATION_TERM_SELECT";
            this.lblMANAGEMENT_SELECT_UNLOCK_CARD_REGISTRATION_TERM_SELECT.Size = new System.Drawing.Size(274, 15);
            this.lblMANAGEMENT_SELECT_UNLOCK_CARD_REGISTRATION_TERM_SELECT.TabIndex = 11;
            this.lblMANAGEMENT_SELECT_UNLOCK_CARD_REGISTRATION_TERM_SELECT.Text = "カード一括設定情報を反映する端末を選択してください。";
            // 
            // lblMANAGEMENT_SELECT_UNLOCK_CARD_READ_TERM_SELECT
            // 
            this.lblMANAGEMENT_SELECT_UNLOCK_CARD_READ_TERM_SELECT.AutoSize = true;
            this.lblMANAGEMENT_SELECT_UNLOCK_CARD_READ_TERM_SELECT.Location = new System.Drawing.Point(23, 82);
            this.lblMANAGEMENT_SELECT_UNLOCK_CARD_READ_TERM_SELECT.Name = "lblMANAGEMENT_SELECT_UNLOCK_CARD_READ_TERM_SELECT";
            this.lblMANAGEMENT_SELECT_UNLOCK_CARD_READ_TERM_SELECT.Size = new System.Drawing.Size(217, 15);
            this.lblMANAGEMENT_SELECT_UNLOCK_CARD_READ_TERM_SELECT.TabIndex = 12;
            this.lblMANAGEMENT_SELECT_UNLOCK_CARD_READ_TERM_SELECT.Text = "カード情報を読込む端末を選択してください。";
            // 
            // lblMANAGEMENT_SELECT_CALL_ROOM_DOORPHONE_SELECT
            // 
            this.lblMANAGEMENT_SELECT_CALL_ROOM_DOORPHONE_SELECT.Location = new System.Drawing.Point(18, 73);
            this.lblMANAGEMENT_SELECT_CALL_ROOM_DOORPHONE_SELECT.Name = "lblMANAGEMENT_SELECT_CALL_ROOM_DOORPHONE_SELECT";
            this.lblMANAGEMENT_SELECT_CALL_ROOM_DOORPHONE_SELECT.Size = new System.Drawing.Size(468, 55);
            this.lblMANAGEMENT_SELECT_CALL_ROOM_DOORPHONE_SELECT.TabIndex = 13;
            this.lblMANAGEMENT_SELECT_CALL_ROOM_DOORPHONE_SELECT.Text = "呼出先の部屋／エリアを選択してください。\r\nグループ内に登録されている設定は削除し、選択した部屋／エリアに所属する端末をユニキャストでグループに保存します。";
            // 
            // ManagementSelectDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(517, 422);
            this.Controls.Add(this.lblMANAGEMENT_SELECT_CALL_ROOM_DOORPHONE_SELECT);
            this.Controls.Add(this.lblMANAGEMENT_SELECT_UNLOCK_CARD_READ_TERM_SELECT);
            this.Controls.Add(this.lblMANAGEMENT_SELECT_UNLOCK_CARD_REGISTRATION_TERM_SELECT);
            this.Controls.Add(this.lblMANAGEMENT_SELECT_CALLER_TERM_SELECT);
            this.Controls.Add(this.lblMANAGEMENT_SELECT_COPY_DESTINATION_TERM_SELECT);
            this.Controls.Add(this.lblMANAGEMENT_SELECT_TERM_DIALOG_TITLE);
            this.Controls.Add(this.lblMANAGEMENT_SELECT_CALL_ROOM_SELECT);
            this.Controls.Add(this.gdBase);
            this.Controls.Add(this.btnDlgCommonBtnCancel);
            this.Controls.Add(this.btnDlgCommonBtnRegister);
            this.Controls.Add(this.lblMANAGEMENT_SELECT_CALL_MANAGEMENT_ROOM_SELECT);
            this.Controls.Add(this.lblMANAGEMENT_SELECT_CALL_TERM_SELECT);
            this.Controls.Add(this.shapeContainer1);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ManagementSelectDialog";
            this.Text = "ManagementSelectDialog";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private QuaviLin.Controls.IxButton btnDlgCommonBtnCancel;
        private QuaviLin.Controls.IxButton btnDlgCommonBtnRegister;
        private System.Windows.Forms.Label lblMANAGEMENT_SELECT_CALL_TERM_SELECT;
        public SupportTool.Ixg.Controls.IxgC1FlexGrid gdBase;
        private System.Windows.Forms.Label lblMANAGEMENT_SELECT_CALL_ROOM_SELECT;
        private System.Windows.Forms.Label lblMANAGEMENT_SELECT_CALL_MANAGEMENT_ROOM_SELECT;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rctTitle;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private System.Windows.Forms.Label lblMANAGEMENT_SELECT_TERM_DIALOG_TITLE;
        private System.Windows.Forms.Label lblMANAGEMENT_SELECT_COPY_DESTINATION_TERM_SELECT;
        private System.Windows.Forms.Label lblMANAGEMENT_SELECT_CALLER_TERM_SELECT;
        private System.Windows.Forms.Label lblMANAGEMENT_SELECT_UNLOCK_CARD_REGISTRATION_TERM_SELECT;
        private System.Windows.Forms.Label lblMANAGEMENT_SELECT_UNLOCK_CARD_READ_TERM_SELECT;
        private System.Windows.Forms.Label lblMANAGEMENT_SELECT_CALL_ROOM_DOORPHONE_SELECT;
    }
}
