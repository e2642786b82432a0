namespace SupportTool.Ixg.Dialogs
{
    partial class NotificationDestinationSelect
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationDestinationSelect));
            this.lblDESTINATION_SELECT_LBL_DISPLAY_TITLE = new QuaviLin.Controls.BorderLabel();
            this.btnDlgCommonBtnClose = new QuaviLin.Controls.IxButton();
            this.gdList = new SupportTool.Ixg.Controls.IxgC1FlexGrid();
            this.btnDlgCommonBtnOK = new QuaviLin.Controls.IxButton();
            this.rdoDESTINATION_SELECT_LBL_RDO_TEXT_2 = new System.Windows.Forms.RadioButton();
            this.rdoDESTINATION_SELECT_LBL_RDO_TEXT_3 = new System.Windows.Forms.RadioButton();
            this.btnDlgCommonBtnBulkRelease = new QuaviLin.Controls.IxButton();
            this.btnDlgCommonBtnBulkSelect = new QuaviLin.Controls.IxButton();
            ((System.ComponentModel.ISupportInitialize)(this.gdList)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDESTINATION_SELECT_LBL_DISPLAY_TITLE
            // 
            this.lblDESTINATION_SELECT_LBL_DISPLAY_TITLE.BorderThickness = 2F;
            this.lblDESTINATION_SELECT_LBL_DISPLAY_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDESTINATION_SELECT_LBL_DISPLAY_TITLE.Location = new System.Drawing.Point(15, 17);
            this.lblDESTINATION_SELECT_LBL_DISPLAY_TITLE.Name = "lblDESTINATION_SELECT_LBL_DISPLAY_TITLE";
            this.lblDESTINATION_SELECT_LBL_DISPLAY_TITLE.Size = new System.Drawing.Size(655, 43);
            this.lblDESTINATION_SELECT_LBL_DISPLAY_TITLE.TabIndex = 0;
            this.lblDESTINATION_SELECT_LBL_DISPLAY_TITLE.Text = "lblDESTINATION_SELECT_LBL_DISPLAY_TITLE";
            this.lblDESTINATION_SELECT_LBL_DISPLAY_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDlgCommonBtnClose
            // 
            this.btnDlgCommonBtnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnDlgCommonBtnClose.Location = new System.Drawing.Point(540, 488);
            this.btnDlgCommonBtnClose.Name = "btnDlgCommonBtnClose";
            this.btnDlgCommonBtnClose.Size = new System.Drawing.Size(130, 40);
            this.btnDlgCommonBtnClose.TabIndex = 7;
            this.btnDlgCommonBtnClose.Text = "btnDLG_CMN_BTN_CLOSE";
            this.btnDlgCommonBtnClose.UseVisualStyleBackColor = false;
            // 
            // gdList
            // 
            this.gdList.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gdList.AllowEditCellBackColorChangeFlag = false;
            this.gdList.AllowEditFlagUpdate = false;
            this.gdList.AllowFiltering = true;
            this.gdList.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            this.gdList.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.gdList.AutoClipboard = true;
            this.gdList.ClipboardCopyWithHide = false;
            this.gdList.ClipboardCopyWithZeroWidth = true;
            this.gdList.ColumnInfo = "0,0,0,0,0,90,Columns:";
            this.gdList.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.gdList.ExcelLikeCursorJump = true;
            this.gdList.HelpEnabled = true;
            this.gdList.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.gdList.Location = new System.Drawing.Point(19, 144);
            this.gdList.Name = "gdList";
            this.gdList.NullEmptyString = ";";
            this.gdList.Rows.DefaultSize = 25;
            this.gdList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdList.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.gdList.Size = new System.Drawing.Size(651, 276);
            this.gdList.StyleInfo = resources.GetString("gdList.StyleInfo");
            this.gdList.TabIndex = 3;
            this.gdList.UseCompatibleTextRendering = true;
            // 
            // btnDlgCommonBtnOK
            // 
            this.btnDlgCommonBtnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnDlgCommonBtnOK.Location = new System.Drawing.Point(389, 488);
            this.btnDlgCommonBtnOK.Name = "btnDlgCommonBtnOK";
            this.btnDlgCommonBtnOK.Size = new System.Drawing.Size(130, 40);
            this.btnDlgCommonBtnOK.TabIndex = 6;
            this.btnDlgCommonBtnOK.Text = "btnDLG_CMN_BTN_OK";
            this.btnDlgCommonBtnOK.UseVisualStyleBackColor = false;
            // 
            // rdoDESTINATION_SELECT_LBL_RDO_TEXT_2
            // 
            this.rdoDESTINATION_SELECT_LBL_RDO_TEXT_2.AutoSize = true;
            this.rdoDESTINATION_SELECT_LBL_RDO_TEXT_2.BackColor = System.Drawing.Color.Transparent;
            this.rdoDESTINATION_SELECT_LBL_RDO_TEXT_2.Checked = true;
            this.rdoDESTINATION_SELECT_LBL_RDO_TEXT_2.Location = new System.Drawing.Point(19, 83);
            this.rdoDESTINATION_SELECT_LBL_RDO_TEXT_2.Name = "rdoDESTINATION_SELECT_LBL_RDO_TEXT_2";
            this.rdoDESTINATION_SELECT_LBL_RDO_TEXT_2.Size = new System.Drawing.Size(253, 16);
            this.rdoDESTINATION_SELECT_LBL_RDO_TEXT_2.TabIndex = 1;
            this.rdoDESTINATION_SELECT_LBL_RDO_TEXT_2.TabStop = true;
            this.rdoDESTINATION_SELECT_LBL_RDO_TEXT_2.Text = "rdoDESTINATION_SELECT_LBL_RDO_TEXT_2";
            this.rdoDESTINATION_SELECT_LBL_RDO_TEXT_2.UseVisualStyleBackColor = false;
            // 
            // rdoDESTINATION_SELECT_LBL_RDO_TEXT_3
            // 
            this.rdoDESTINATION_SELECT_LBL_RDO_TEXT_3.AutoSize = true;
            this.rdoDESTINATION_SELECT_LBL_RDO_TEXT_3.BackColor = System.Drawing.Color.Transparent;
            this.rdoDESTINATION_SELECT_LBL_RDO_TEXT_3.Location = new System.Drawing.Point(19, 105);
            this.rdoDESTINATION_SELECT_LBL_RDO_TEXT_3.Name = "rdoDESTINATION_SELECT_LBL_RDO_TEXT_3";
            this.rdoDESTINATION_SELECT_LBL_RDO_TEXT_3.Size = new System.Drawing.Size(253, 16);
            this.rdoDESTINATION_SELECT_LBL_RDO_TEXT_3.TabIndex = 2;
            this.rdoDESTINATION_SELECT_LBL_RDO_TEXT_3.Text = "rdoDESTINATION_SELECT_LBL_RDO_TEXT_3";
            this.rdoDESTINATION_SELECT_LBL_RDO_TEXT_3.UseVisualStyleBackColor = false;
            // 
            // btnDlgCommonBtnBulkRelease
            // 
            this.btnDlgCommonBtnBulkRelease.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDlgCommonBtnBulkRelease.BackColor = System.Drawing.Color.Transparent;
            this.btnDlgCommonBtnBulkRelease.Location = new System.Drawing.Point(172, 441);
            this.btnDlgCommonBtnBulkRelease.Name = "btnDlgCommonBtnBulkRelease";
            this.btnDlgCommonBtnBulkRelease.Size = new System.Drawing.Size(134, 24);
            this.btnDlgCommonBtnBulkRelease.TabIndex = 5;
            this.btnDlgCommonBtnBulkRelease.Text = "btnDLG_CMN_BTN_BULK_RELEASE";
            this.btnDlgCommonBtnBulkRelease.UseVisualStyleBackColor = false;
            // 
            // btnDlgCommonBtnBulkSelect
            // 
            this.btnDlgCommonBtnBulkSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDlgCommonBtnBulkSelect.BackColor = System.Drawing.Color.Transparent;
            this.btnDlgCommonBtnBulkSelect.Location = new System.Drawing.Point(19, 441);
            this.btnDlgCommonBtnBulkSelect.Name = "btnDlgCommonBtnBulkSelect";
            this.btnDlgCommonBtnBulkSelect.Size = new System.Drawing.Size(134, 24);
            this.btnDlgCommonBtnBulkSelect.TabIndex = 4;
            this.btnDlgCommonBtnBulkSelect.Text = "btnDLG_CMN_BTN_BULK_SELECT";
            this.btnDlgCommonBtnBulkSelect.UseVisualStyleBackColor = false;
            // 
            // NotificationDestinationSelect
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(682, 540);
            this.Controls.Add(this.btnDlgCommonBtnBulkRelease);
            this.Controls.Add(this.btnDlgCommonBtnBulkSelect);
            this.Controls.Add(this.rdoDESTINATION_SELECT_LBL_RDO_TEXT_3);
            this.Controls.Add(this.rdoDESTINATION_SELECT_LBL_RDO_TEXT_2);
            this.Controls.Add(this.btnDlgCommonBtnOK);
            this.Controls.Add(this.gdList);
            this.Controls.Add(this.btnDlgCommonBtnClose);
            this.Controls.Add(this.lblDESTINATION_SELECT_LBL_DISPLAY_TITLE);
            this.Name = "NotificationDestinationSelect";
            this.Text = "DestinationSelect";
            ((System.ComponentModel.ISupportInitialize)(this.gdList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private QuaviLin.Controls.BorderLabel lblDESTINATION_SELECT_LBL_DISPLAY_TITLE;
        private QuaviLin.Controls.IxButton btnDlgCommonBtnClose;
        private SupportTool.Ixg.Controls.IxgC1FlexGrid gdList;
        private QuaviLin.Controls.IxButton btnDlgCommonBtnOK;
        private System.Windows.Forms.RadioButton rdoDESTINATION_SELECT_LBL_RDO_TEXT_2;
        private System.Windows.Forms.RadioButton rdoDESTINATION_SELECT_LBL_RDO_TEXT_3;
        private QuaviLin.Controls.IxButton btnDlgCommonBtnBulkRelease;
        private QuaviLin.Controls.IxButton btnDlgCommonBtnBulkSelect;
    }
}
