namespace SupportTool.Ixg.Dialogs
{
    partial class ReceptionCallAllSetting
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReceptionCallAllSetting));
            this.grpRECEPTION_CALL_ALL_LBL_RECEPTION = new System.Windows.Forms.GroupBox();
            this.gdBase = new SupportTool.Ixg.Controls.IxgC1FlexGrid();
            this.grpRECEPTION_CALL_ALL_LBL_CALLEE = new System.Windows.Forms.GroupBox();
            this.txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLEE_SELECT = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.btnRECEPTION_CALL_ALL_BTN_CALLEE_SELECT = new QuaviLin.Controls.IxButton();
            this.grpRECEPTION_CALL_ALL_LBL_CALLER = new System.Windows.Forms.GroupBox();
            this.txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLER_SELECT = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_ALL = new SupportTool.Controls.BaseRadioButton();
            this.btnRECEPTION_CALL_ALL_BTN_CALLER_SELECT = new QuaviLin.Controls.IxButton();
            this.rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_TERM = new SupportTool.Controls.BaseRadioButton();
            this.btnDlgCommonBtnCancel = new QuaviLin.Controls.IxButton();
            this.btnDLG_CMN_BTN_EXE = new QuaviLin.Controls.IxButton();
            this.lblRECEPTION_CALL_ALL_LBL_DISPLAY_TITLE = new QuaviLin.Controls.BorderLabel();
            this.grpRECEPTION_CALL_ALL_LBL_RECEPTION.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
            this.grpRECEPTION_CALL_ALL_LBL_CALLEE.SuspendLayout();
            this.grpRECEPTION_CALL_ALL_LBL_CALLER.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpRECEPTION_CALL_ALL_LBL_RECEPTION
            // 
            this.grpRECEPTION_CALL_ALL_LBL_RECEPTION.Controls.Add(this.gdBase);
            this.grpRECEPTION_CALL_ALL_LBL_RECEPTION.Location = new System.Drawing.Point(19, 273);
            this.grpRECEPTION_CALL_ALL_LBL_RECEPTION.Name = "grpRECEPTION_CALL_ALL_LBL_RECEPTION";
            this.grpRECEPTION_CALL_ALL_LBL_RECEPTION.Size = new System.Drawing.Size(536, 112);
            this.grpRECEPTION_CALL_ALL_LBL_RECEPTION.TabIndex = 3;
            this.grpRECEPTION_CALL_ALL_LBL_RECEPTION.TabStop = false;
            this.grpRECEPTION_CALL_ALL_LBL_RECEPTION.Text = "[レセプション対応先]";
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
            this.gdBase.Location = new System.Drawing.Point(15, 22);
            this.gdBase.Name = "gdBase";
            this.gdBase.NullEmptyString = ";";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.gdBase.Size = new System.Drawing.Size(386, 84);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 0;
            // 
            // grpRECEPTION_CALL_ALL_LBL_CALLEE
            // 
            this.grpRECEPTION_CALL_ALL_LBL_CALLEE.Controls.Add(this.txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLEE_SELECT);
            this.grpRECEPTION_CALL_ALL_LBL_CALLEE.Controls.Add(this.btnRECEPTION_CALL_ALL_BTN_CALLEE_SELECT);
            this.grpRECEPTION_CALL_ALL_LBL_CALLEE.Location = new System.Drawing.Point(19, 197);
            this.grpRECEPTION_CALL_ALL_LBL_CALLEE.Name = "grpRECEPTION_CALL_ALL_LBL_CALLEE";
            this.grpRECEPTION_CALL_ALL_LBL_CALLEE.Size = new System.Drawing.Size(536, 61);
            this.grpRECEPTION_CALL_ALL_LBL_CALLEE.TabIndex = 2;
            this.grpRECEPTION_CALL_ALL_LBL_CALLEE.TabStop = false;
            this.grpRECEPTION_CALL_ALL_LBL_CALLEE.Text = "[呼出先部屋（居室 / テナント）]";
            // 
            // txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLEE_SELECT
            // 
            this.txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLEE_SELECT.InputMask = "";
            this.txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLEE_SELECT.KeyName = "SEND_MESSAGE_LBL_TEXTBOX_DESTINATION";
            this.txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLEE_SELECT.Language = null;
            this.txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLEE_SELECT.Location = new System.Drawing.Point(130, 22);
            this.txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLEE_SELECT.Name = "txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLEE_SELECT";
            this.txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLEE_SELECT.ReadOnly = true;
            this.txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLEE_SELECT.Size = new System.Drawing.Size(125, 23);
            this.txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLEE_SELECT.TabIndex = 1;
            this.txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLEE_SELECT.TabStop = false;
            // 
            // btnRECEPTION_CALL_ALL_BTN_CALLEE_SELECT
            // 
            this.btnRECEPTION_CALL_ALL_BTN_CALLEE_SELECT.Location = new System.Drawing.Point(15, 22);
            this.btnRECEPTION_CALL_ALL_BTN_CALLEE_SELECT.Name = "btnRECEPTION_CALL_ALL_BTN_CALLEE_SELECT";
            this.btnRECEPTION_CALL_ALL_BTN_CALLEE_SELECT.Size = new System.Drawing.Size(114, 25);
            this.btnRECEPTION_CALL_ALL_BTN_CALLEE_SELECT.TabIndex = 0;
            this.btnRECEPTION_CALL_ALL_BTN_CALLEE_SELECT.Text = "選択";
            this.btnRECEPTION_CALL_ALL_BTN_CALLEE_SELECT.UseVisualStyleBackColor = true;
            // 
            // grpRECEPTION_CALL_ALL_LBL_CALLER
            // 
            this.grpRECEPTION_CALL_ALL_LBL_CALLER.Controls.Add(this.txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLER_SELECT);
            this.grpRECEPTION_CALL_ALL_LBL_CALLER.Controls.Add(this.rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_ALL);
            this.grpRECEPTION_CALL_ALL_LBL_CALLER.Controls.Add(this.btnRECEPTION_CALL_ALL_BTN_CALLER_SELECT);
            this.grpRECEPTION_CALL_ALL_LBL_CALLER.Controls.Add(this.rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_TERM);
            this.grpRECEPTION_CALL_ALL_LBL_CALLER.Location = new System.Drawing.Point(19, 73);
            this.grpRECEPTION_CALL_ALL_LBL_CALLER.Name = "grpRECEPTION_CALL_ALL_LBL_CALLER";
            this.grpRECEPTION_CALL_ALL_LBL_CALLER.Size = new System.Drawing.Size(536, 109);
            this.grpRECEPTION_CALL_ALL_LBL_CALLER.TabIndex = 1;
            this.grpRECEPTION_CALL_ALL_LBL_CALLER.TabStop = false;
            this.grpRECEPTION_CALL_ALL_LBL_CALLER.Text = "[呼出元のDM7]";
            // 
            // txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLER_SELECT
            // 
            this.txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLER_SELECT.InputMask = "";
            this.txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLER_SELECT.KeyName = "RECEPTION_CALL_ALL_LBL_TEXTBOX_CALLER_SELECT";
            this.txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLER_SELECT.Language = null;
            this.txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLER_SELECT.Location = new System.Drawing.Point(130, 78);
            this.txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLER_SELECT.Name = "txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLER_SELECT";
            this.txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLER_SELECT.ReadOnly = true;
            this.txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLER_SELECT.Size = new System.Drawing.Size(125, 23);
            this.txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLER_SELECT.TabIndex = 3;
            this.txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLER_SELECT.TabStop = false;
            // 
            // rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_ALL
            // 
            this.rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_ALL.BackColor = System.Drawing.Color.Transparent;
            this.rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_ALL.Checked = true;
            this.rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_ALL.KeyName = "";
            this.rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_ALL.Location = new System.Drawing.Point(15, 22);
            this.rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_ALL.Name = "rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_ALL";
            this.rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_ALL.Size = new System.Drawing.Size(140, 24);
            this.rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_ALL.TabIndex = 0;
            this.rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_ALL.TabStop = true;
            this.rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_ALL.Text = "[全て]";
            this.rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_ALL.UseVisualStyleBackColor = false;
            this.rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_ALL.Value = null;
            // 
            // btnRECEPTION_CALL_ALL_BTN_CALLER_SELECT
            // 
            this.btnRECEPTION_CALL_ALL_BTN_CALLER_SELECT.BackColor = System.Drawing.Color.Transparent;
            this.btnRECEPTION_CALL_ALL_BTN_CALLER_SELECT.Location = new System.Drawing.Point(15, 78);
            this.btnRECEPTION_CALL_ALL_BTN_CALLER_SELECT.Name = "btnRECEPTION_CALL_ALL_BTN_CALLER_SELECT";
            this.btnRECEPTION_CALL_ALL_BTN_CALLER_SELECT.Size = new System.Drawing.Size(114, 25);
            this.btnRECEPTION_CALL_ALL_BTN_CALLER_SELECT.TabIndex = 2;
            this.btnRECEPTION_CALL_ALL_BTN_CALLER_SELECT.Text = "選択";
            this.btnRECEPTION_CALL_ALL_BTN_CALLER_SELECT.UseVisualStyleBackColor = true;
            // 
            // rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_TERM
            // 
            this.rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_TERM.BackColor = System.Drawing.Color.Transparent;
            this.rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_TERM.KeyName = "";
            this.rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_TERM.Location = new System.Drawing.Point(15, 52);
            this.rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_TERM.Name = "rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_TERM";
            this.rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_TERM.Size = new System.Drawing.Size(240, 24);
            this.rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_TERM.TabIndex = 1;
            this.rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_TERM.Text = "[端末指定]";
            this.rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_TERM.UseVisualStyleBackColor = false;
            this.rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_TERM.Value = null;
            // 
            // btnDlgCommonBtnCancel
            // 
            this.btnDlgCommonBtnCancel.Location = new System.Drawing.Point(457, 400);
            this.btnDlgCommonBtnCancel.Name = "btnDlgCommonBtnCancel";
            this.btnDlgCommonBtnCancel.Size = new System.Drawing.Size(98, 35);
            this.btnDlgCommonBtnCancel.TabIndex = 5;
            this.btnDlgCommonBtnCancel.Text = "CANCEL";
            this.btnDlgCommonBtnCancel.UseVisualStyleBackColor = true;
            // 
            // btnDLG_CMN_BTN_EXE
            // 
            this.btnDLG_CMN_BTN_EXE.Location = new System.Drawing.Point(353, 400);
            this.btnDLG_CMN_BTN_EXE.Name = "btnDLG_CMN_BTN_EXE";
            this.btnDLG_CMN_BTN_EXE.Size = new System.Drawing.Size(98, 35);
            this.btnDLG_CMN_BTN_EXE.TabIndex = 4;
            this.btnDLG_CMN_BTN_EXE.Text = "EXE";
            this.btnDLG_CMN_BTN_EXE.UseVisualStyleBackColor = true;
            // 
            // lblRECEPTION_CALL_ALL_LBL_DISPLAY_TITLE
            // 
            this.lblRECEPTION_CALL_ALL_LBL_DISPLAY_TITLE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRECEPTION_CALL_ALL_LBL_DISPLAY_TITLE.BorderThickness = 2F;
            this.lblRECEPTION_CALL_ALL_LBL_DISPLAY_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRECEPTION_CALL_ALL_LBL_DISPLAY_TITLE.Location = new System.Drawing.Point(17, 9);
            this.lblRECEPTION_CALL_ALL_LBL_DISPLAY_TITLE.Name = "lblRECEPTION_CALL_ALL_LBL_DISPLAY_TITLE";
            this.lblRECEPTION_CALL_ALL_LBL_DISPLAY_TITLE.Size = new System.Drawing.Size(538, 50);
            this.lblRECEPTION_CALL_ALL_LBL_DISPLAY_TITLE.TabIndex = 0;
            this.lblRECEPTION_CALL_ALL_LBL_DISPLAY_TITLE.Text = "[レセプション呼出先の一括設定]";
            this.lblRECEPTION_CALL_ALL_LBL_DISPLAY_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ReceptionCallAllSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(571, 447);
            this.Controls.Add(this.grpRECEPTION_CALL_ALL_LBL_RECEPTION);
            this.Controls.Add(this.grpRECEPTION_CALL_ALL_LBL_CALLEE);
            this.Controls.Add(this.grpRECEPTION_CALL_ALL_LBL_CALLER);
            this.Controls.Add(this.btnDlgCommonBtnCancel);
            this.Controls.Add(this.btnDLG_CMN_BTN_EXE);
            this.Controls.Add(this.lblRECEPTION_CALL_ALL_LBL_DISPLAY_TITLE);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ReceptionCallAllSetting";
            this.Text = "ReceptionCallAllSetting";
            this.grpRECEPTION_CALL_ALL_LBL_RECEPTION.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.grpRECEPTION_CALL_ALL_LBL_CALLEE.ResumeLayout(false);
            this.grpRECEPTION_CALL_ALL_LBL_CALLEE.PerformLayout();
            this.grpRECEPTION_CALL_ALL_LBL_CALLER.ResumeLayout(false);
            this.grpRECEPTION_CALL_ALL_LBL_CALLER.PerformLayout();
            this.ResumeLayout(false);
        }

        private QuaviLin.Controls.BorderLabel lblRECEPTION_CALL_ALL_LBL_DISPLAY_TITLE;
        private QuaviLin.Controls.IxButton btnDLG_CMN_BTN_EXE;
        private QuaviLin.Controls.IxButton btnDlgCommonBtnCancel;
        private System.Windows.Forms.GroupBox grpRECEPTION_CALL_ALL_LBL_CALLER;
        public SupportTool.Controls.BaseRadioButton rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_ALL;
        public SupportTool.Controls.BaseRadioButton rdoRECEPTION_CALL_ALL_LBL_RDO_CALLER_TERM;
        private System.Windows.Forms.GroupBox grpRECEPTION_CALL_ALL_LBL_CALLEE;
        private System.Windows.Forms.GroupBox grpRECEPTION_CALL_ALL_LBL_RECEPTION;
        public SupportTool.Ixg.Controls.IxgC1FlexGrid gdBase;
        private SupportTool.Controls.BaseTextBoxNoEdit txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLEE_SELECT;
        private QuaviLin.Controls.IxButton btnRECEPTION_CALL_ALL_BTN_CALLEE_SELECT;
        private SupportTool.Controls.BaseTextBoxNoEdit txtRECEPTION_CALL_ALL_LBL_TEXTBOX_CALLER_SELECT;
        private QuaviLin.Controls.IxButton btnRECEPTION_CALL_ALL_BTN_CALLER_SELECT;
    }
}
