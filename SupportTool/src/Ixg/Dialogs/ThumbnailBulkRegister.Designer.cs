namespace SupportTool.Ixg.Dialogs
{
    partial class ThumbnailBulkRegister
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThumbnailBulkRegister));
            this.btnDLG_CMN_BTN_EXE = new QuaviLin.Controls.IxButton();
            this.btnDlgCommonBtnCancel = new QuaviLin.Controls.IxButton();
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_FILE = new System.Windows.Forms.Label();
            this.txtTHUMBNAIL_BULK_FILE_NAME_PATH = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.btnDtlCommonBtnRefer = new QuaviLin.Controls.IxButton();
            this.gdBase = new SupportTool.Ixg.Controls.IxgC1FlexGrid();
            this.lblDlgCommonLblTermList = new System.Windows.Forms.Label();
            this.btnDlgCommonBtnBulkRelease = new QuaviLin.Controls.IxButton();
            this.btnDlgCommonBtnBulkSelect = new QuaviLin.Controls.IxButton();
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_TERM = new System.Windows.Forms.Label();
            this.txtTHUMBNAIL_BULK_REGISTER_THUMBNAIL_NO = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_NUMBER_RANGE = new System.Windows.Forms.Label();
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_INDEX = new System.Windows.Forms.Label();
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_DISPLAY_TITLE = new QuaviLin.Controls.BorderLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDLG_CMN_BTN_EXE
            // 
            this.btnDLG_CMN_BTN_EXE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDLG_CMN_BTN_EXE.BackColor = System.Drawing.Color.Transparent;
            this.btnDLG_CMN_BTN_EXE.Location = new System.Drawing.Point(525, 576);
            this.btnDLG_CMN_BTN_EXE.Name = "btnDLG_CMN_BTN_EXE";
            this.btnDLG_CMN_BTN_EXE.Size = new System.Drawing.Size(95, 40);
            this.btnDLG_CMN_BTN_EXE.TabIndex = 12;
            this.btnDLG_CMN_BTN_EXE.Text = "btnDLG_CMN_BTN_EXE";
            this.btnDLG_CMN_BTN_EXE.UseVisualStyleBackColor = true;
            // 
            // btnDlgCommonBtnCancel
            // 
            this.btnDlgCommonBtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDlgCommonBtnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnDlgCommonBtnCancel.Location = new System.Drawing.Point(626, 576);
            this.btnDlgCommonBtnCancel.Name = "btnDlgCommonBtnCancel";
            this.btnDlgCommonBtnCancel.Size = new System.Drawing.Size(95, 40);
            this.btnDlgCommonBtnCancel.TabIndex = 13;
            this.btnDlgCommonBtnCancel.Text = "btnDLG_CMN_BTN_CANCEL";
            this.btnDlgCommonBtnCancel.UseVisualStyleBackColor = true;
            // 
            // lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_FILE
            // 
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_FILE.AutoSize = true;
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_FILE.Location = new System.Drawing.Point(12, 84);
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_FILE.Name = "lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_FILE";
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_FILE.Size = new System.Drawing.Size(271, 12);
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_FILE.TabIndex = 1;
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_FILE.Text = "lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_FILE";
            // 
            // txtTHUMBNAIL_BULK_FILE_NAME_PATH
            // 
            this.txtTHUMBNAIL_BULK_FILE_NAME_PATH.InputMask = "";
            this.txtTHUMBNAIL_BULK_FILE_NAME_PATH.KeyName = "THUMBNAIL_BULK_FILE_NAME_PATH";
            this.txtTHUMBNAIL_BULK_FILE_NAME_PATH.Language = null;
            this.txtTHUMBNAIL_BULK_FILE_NAME_PATH.Location = new System.Drawing.Point(17, 103);
            this.txtTHUMBNAIL_BULK_FILE_NAME_PATH.Name = "txtTHUMBNAIL_BULK_FILE_NAME_PATH";
            this.txtTHUMBNAIL_BULK_FILE_NAME_PATH.ReadOnly = true;
            this.txtTHUMBNAIL_BULK_FILE_NAME_PATH.Size = new System.Drawing.Size(602, 19);
            this.txtTHUMBNAIL_BULK_FILE_NAME_PATH.TabIndex = 2;
            this.txtTHUMBNAIL_BULK_FILE_NAME_PATH.TabStop = false;
            // 
            // btnDtlCommonBtnRefer
            // 
            this.btnDtlCommonBtnRefer.BackColor = System.Drawing.Color.Transparent;
            this.btnDtlCommonBtnRefer.Location = new System.Drawing.Point(638, 103);
            this.btnDtlCommonBtnRefer.Name = "btnDtlCommonBtnRefer";
            this.btnDtlCommonBtnRefer.Size = new System.Drawing.Size(75, 25);
            this.btnDtlCommonBtnRefer.TabIndex = 3;
            this.btnDtlCommonBtnRefer.Text = "btnDTL_CMN_BTN_REFER";
            this.btnDtlCommonBtnRefer.UseVisualStyleBackColor = true;
            // 
            // gdBase
            // 
            this.gdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gdBase.AllowEditCellBackColorChangeFlag = false;
            this.gdBase.AllowEditFlagUpdate = true;
            this.gdBase.AllowFiltering = true;
            this.gdBase.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            this.gdBase.AutoClipboard = true;
            this.gdBase.ClipboardCopyWithHide = false;
            this.gdBase.ClipboardCopyWithZeroWidth = true;
            this.gdBase.ColumnInfo = "0,0,0,0,0,90,Columns:";
            this.gdBase.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.gdBase.ExcelLikeCursorJump = true;
            this.gdBase.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.gdBase.HelpEnabled = true;
            this.gdBase.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.gdBase.Location = new System.Drawing.Point(14, 249);
            this.gdBase.Name = "gdBase";
            this.gdBase.NullEmptyString = ";";
            this.gdBase.Rows.Count = 2;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 2;
            this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.gdBase.Size = new System.Drawing.Size(699, 279);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 9;
            // 
            // lblDlgCommonLblTermList
            // 
            this.lblDlgCommonLblTermList.BackColor = System.Drawing.Color.AliceBlue;
            this.lblDlgCommonLblTermList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDlgCommonLblTermList.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDlgCommonLblTermList.Location = new System.Drawing.Point(14, 230);
            this.lblDlgCommonLblTermList.Name = "lblDlgCommonLblTermList";
            this.lblDlgCommonLblTermList.Size = new System.Drawing.Size(681, 20);
            this.lblDlgCommonLblTermList.TabIndex = 8;
            this.lblDlgCommonLblTermList.Text = "lblDLG_CMN_LBL_TERMLIST";
            this.lblDlgCommonLblTermList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDlgCommonBtnBulkRelease
            // 
            this.btnDlgCommonBtnBulkRelease.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDlgCommonBtnBulkRelease.BackColor = System.Drawing.Color.Transparent;
            this.btnDlgCommonBtnBulkRelease.Location = new System.Drawing.Point(185, 547);
            this.btnDlgCommonBtnBulkRelease.Name = "btnDlgCommonBtnBulkRelease";
            this.btnDlgCommonBtnBulkRelease.Size = new System.Drawing.Size(165, 23);
            this.btnDlgCommonBtnBulkRelease.TabIndex = 11;
            this.btnDlgCommonBtnBulkRelease.Text = "btnDLG_CMN_BTN_BULK_RELEASE";
            this.btnDlgCommonBtnBulkRelease.UseVisualStyleBackColor = true;
            // 
            // btnDlgCommonBtnBulkSelect
            // 
            this.btnDlgCommonBtnBulkSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDlgCommonBtnBulkSelect.BackColor = System.Drawing.Color.Transparent;
            this.btnDlgCommonBtnBulkSelect.Location = new System.Drawing.Point(17, 547);
            this.btnDlgCommonBtnBulkSelect.Name = "btnDlgCommonBtnBulkSelect";
            this.btnDlgCommonBtnBulkSelect.Size = new System.Drawing.Size(162, 23);
            this.btnDlgCommonBtnBulkSelect.TabIndex = 10;
            this.btnDlgCommonBtnBulkSelect.Text = "btnDLG_CMN_BTN_BULK_SELECT";
            this.btnDlgCommonBtnBulkSelect.UseVisualStyleBackColor = true;
            // 
            // lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_TERM
            // 
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_TERM.AutoSize = true;
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_TERM.Location = new System.Drawing.Point(12, 190);
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_TERM.Name = "lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_TERM";
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_TERM.Size = new System.Drawing.Size(279, 12);
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_TERM.TabIndex = 7;
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_TERM.Text = "lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_TERM";
            // 
            // txtTHUMBNAIL_BULK_REGISTER_THUMBNAIL_NO
            // 
            this.txtTHUMBNAIL_BULK_REGISTER_THUMBNAIL_NO.InputMask = "";
            this.txtTHUMBNAIL_BULK_REGISTER_THUMBNAIL_NO.KeyName = "txxtTHUMBNAIL_BULK_REGISTER_THUMBNAIL_NO";
            this.txtTHUMBNAIL_BULK_REGISTER_THUMBNAIL_NO.Language = null;
            this.txtTHUMBNAIL_BULK_REGISTER_THUMBNAIL_NO.Location = new System.Drawing.Point(14, 159);
            this.txtTHUMBNAIL_BULK_REGISTER_THUMBNAIL_NO.Name = "txtTHUMBNAIL_BULK_REGISTER_THUMBNAIL_NO";
            this.txtTHUMBNAIL_BULK_REGISTER_THUMBNAIL_NO.Size = new System.Drawing.Size(80, 19);
            this.txtTHUMBNAIL_BULK_REGISTER_THUMBNAIL_NO.TabIndex = 5;
            // 
            // lblTHUMBNAIL_BULK_REGISTER_LBL_NUMBER_RANGE
            // 
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_NUMBER_RANGE.AutoSize = true;
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_NUMBER_RANGE.BackColor = System.Drawing.Color.Transparent;
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_NUMBER_RANGE.Location = new System.Drawing.Point(100, 162);
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_NUMBER_RANGE.Name = "lblTHUMBNAIL_BULK_REGISTER_LBL_NUMBER_RANGE";
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_NUMBER_RANGE.Size = new System.Drawing.Size(35, 12);
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_NUMBER_RANGE.TabIndex = 6;
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_NUMBER_RANGE.Text = "1-500";
            // 
            // lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_INDEX
            // 
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_INDEX.AutoSize = true;
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_INDEX.Location = new System.Drawing.Point(12, 134);
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_INDEX.Name = "lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_INDEX";
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_INDEX.Size = new System.Drawing.Size(281, 12);
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_INDEX.TabIndex = 4;
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_INDEX.Text = "lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_INDEX";
            // 
            // lblTHUMBNAIL_BULK_REGISTER_LBL_DISPLAY_TITLE
            // 
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_DISPLAY_TITLE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_DISPLAY_TITLE.BorderThickness = 2F;
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_DISPLAY_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_DISPLAY_TITLE.Location = new System.Drawing.Point(17, 17);
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_DISPLAY_TITLE.Name = "lblTHUMBNAIL_BULK_REGISTER_LBL_DISPLAY_TITLE";
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_DISPLAY_TITLE.Size = new System.Drawing.Size(696, 44);
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_DISPLAY_TITLE.TabIndex = 0;
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_DISPLAY_TITLE.Text = "lblTHUMBNAIL_BULK_REGISTER_LBL_DISPLAY_TITLE";
            this.lblTHUMBNAIL_BULK_REGISTER_LBL_DISPLAY_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ThumbnailBulkRegister
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(737, 628);
            this.Controls.Add(this.lblTHUMBNAIL_BULK_REGISTER_LBL_DISPLAY_TITLE);
            this.Controls.Add(this.lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_INDEX);
            this.Controls.Add(this.lblTHUMBNAIL_BULK_REGISTER_LBL_NUMBER_RANGE);
            this.Controls.Add(this.txtTHUMBNAIL_BULK_REGISTER_THUMBNAIL_NO);
            this.Controls.Add(this.lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_TERM);
            this.Controls.Add(this.btnDlgCommonBtnBulkRelease);
            this.Controls.Add(this.btnDlgCommonBtnBulkSelect);
            this.Controls.Add(this.lblDlgCommonLblTermList);
            this.Controls.Add(this.btnDtlCommonBtnRefer);
            this.Controls.Add(this.txtTHUMBNAIL_BULK_FILE_NAME_PATH);
            this.Controls.Add(this.lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_FILE);
            this.Controls.Add(this.btnDLG_CMN_BTN_EXE);
            this.Controls.Add(this.btnDlgCommonBtnCancel);
            this.Controls.Add(this.gdBase);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(1500, 700);
            this.Name = "ThumbnailBulkRegister";
            this.Text = "ThumbnailBulkRegister";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private QuaviLin.Controls.IxButton btnDLG_CMN_BTN_EXE;
        private QuaviLin.Controls.IxButton btnDlgCommonBtnCancel;
        private System.Windows.Forms.Label lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_FILE;
        private SupportTool.Controls.BaseTextBoxNoEdit txtTHUMBNAIL_BULK_FILE_NAME_PATH;
        private QuaviLin.Controls.IxButton btnDtlCommonBtnRefer;
        private System.Windows.Forms.Label lblDlgCommonLblTermList;
        private QuaviLin.Controls.IxButton btnDlgCommonBtnBulkRelease;
        private QuaviLin.Controls.IxButton btnDlgCommonBtnBulkSelect;
        private System.Windows.Forms.Label lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_TERM;
        private SupportTool.Controls.BaseTextBoxNoEdit txtTHUMBNAIL_BULK_REGISTER_THUMBNAIL_NO;
        private System.Windows.Forms.Label lblTHUMBNAIL_BULK_REGISTER_LBL_NUMBER_RANGE;
        private System.Windows.Forms.Label lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_INDEX;
        private QuaviLin.Controls.BorderLabel lblTHUMBNAIL_BULK_REGISTER_LBL_DISPLAY_TITLE;
        private SupportTool.Ixg.Controls.IxgC1FlexGrid gdBase;
    }
}
