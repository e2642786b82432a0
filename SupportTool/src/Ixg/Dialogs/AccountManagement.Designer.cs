namespace SupportTool.Ixg.Dialogs {
    partial class AccountManagement {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountManagement));
            this.gdBase = new SupportTool.Ixg.Controls.IxgC1FlexGrid();
            this.lblACCOUNT_MANAGEMENT_LBL_DISPLAY_TITLE = new QuaviLin.Controls.BorderLabel();
            this.btnACCOUNT_ADD_BTN = new QuaviLin.Controls.IxButton();
            this.btnDlgCommonBtnClose = new QuaviLin.Controls.IxButton();
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // gdBase
            // 
            this.gdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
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
            this.gdBase.Location = new System.Drawing.Point(19, 126);
            this.gdBase.Name = "gdBase";
            this.gdBase.NullEmptyString = ";";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.gdBase.Size = new System.Drawing.Size(539, 255);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 1;
            // 
            // lblACCOUNT_MANAGEMENT_LBL_DISPLAY_TITLE
            // 
            this.lblACCOUNT_MANAGEMENT_LBL_DISPLAY_TITLE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblACCOUNT_MANAGEMENT_LBL_DISPLAY_TITLE.BorderThickness = 2F;
            this.lblACCOUNT_MANAGEMENT_LBL_DISPLAY_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblACCOUNT_MANAGEMENT_LBL_DISPLAY_TITLE.Location = new System.Drawing.Point(17, 9);
            this.lblACCOUNT_MANAGEMENT_LBL_DISPLAY_TITLE.Name = "lblACCOUNT_MANAGEMENT_LBL_DISPLAY_TITLE";
            this.lblACCOUNT_MANAGEMENT_LBL_DISPLAY_TITLE.Size = new System.Drawing.Size(538, 50);
            this.lblACCOUNT_MANAGEMENT_LBL_DISPLAY_TITLE.TabIndex = 3;
            this.lblACCOUNT_MANAGEMENT_LBL_DISPLAY_TITLE.Text = "システム支援ソフトアカウント管理";
            this.lblACCOUNT_MANAGEMENT_LBL_DISPLAY_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnACCOUNT_ADD_BTN
            // 
            this.btnACCOUNT_ADD_BTN.Location = new System.Drawing.Point(21, 75);
            this.btnACCOUNT_ADD_BTN.Name = "btnACCOUNT_ADD_BTN";
            this.btnACCOUNT_ADD_BTN.Size = new System.Drawing.Size(98, 35);
            this.btnACCOUNT_ADD_BTN.TabIndex = 0;
            this.btnACCOUNT_ADD_BTN.Text = "アカウント追加";
            this.btnACCOUNT_ADD_BTN.UseVisualStyleBackColor = true;
            // 
            // btnDlgCommonBtnClose
            // 
            this.btnDlgCommonBtnClose.Location = new System.Drawing.Point(457, 399);
            this.btnDlgCommonBtnClose.Name = "btnDlgCommonBtnClose";
            this.btnDlgCommonBtnClose.Size = new System.Drawing.Size(98, 35);
            this.btnDlgCommonBtnClose.TabIndex = 2;
            this.btnDlgCommonBtnClose.Text = "閉じる";
            this.btnDlgCommonBtnClose.UseVisualStyleBackColor = true;
            // 
            // AccountManagement
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(571, 446);
            this.Controls.Add(this.btnDlgCommonBtnClose);
            this.Controls.Add(this.btnACCOUNT_ADD_BTN);
            this.Controls.Add(this.lblACCOUNT_MANAGEMENT_LBL_DISPLAY_TITLE);
            this.Controls.Add(this.gdBase);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AccountManagement";
            this.Text = "AccountManagementDialog";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public SupportTool.Ixg.Controls.IxgC1FlexGrid gdBase;
        private QuaviLin.Controls.BorderLabel lblACCOUNT_MANAGEMENT_LBL_DISPLAY_TITLE;
        private QuaviLin.Controls.IxButton btnACCOUNT_ADD_BTN;
        private QuaviLin.Controls.IxButton btnDlgCommonBtnClose;
    }
}
