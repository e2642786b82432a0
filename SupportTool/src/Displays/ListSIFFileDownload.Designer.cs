namespace SupportTool.Displays
{
    partial class ListSIFFileDownload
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
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListSIFFileDownload));
            this.lblSelect = new System.Windows.Forms.Label();
            this.lblTerList = new System.Windows.Forms.Label();
            this.btnSIFFileDownload = new QuaviLin.Controls.IxButton();
            this.cmbDeviceType = new SupportTool.Controls.BaseComboBox();
            this.lblSelectKind = new System.Windows.Forms.Label();
            this.btnAllSelect = new QuaviLin.Controls.IxButton();
            this.btnAllRelease = new QuaviLin.Controls.IxButton();
            this.gdBase = new SupportTool.Controls.BaseGrid();
            this.btnSelect = new QuaviLin.Controls.IxButton();
            this.txtFile = new SupportTool.Controls.BaseTextBox();
            this.lblFileSelect = new System.Windows.Forms.Label();
            this.rbSifConf = new SupportTool.Controls.BaseRadioButton();
            this.rbSif = new SupportTool.Controls.BaseRadioButton();
            this.lblTitle = new QuaviLin.Controls.BorderLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSelect
            // 
            this.lblSelect.AutoSize = true;
            this.lblSelect.Location = new System.Drawing.Point(12, 85);
            this.lblSelect.Name = "lblSelect";
            this.lblSelect.Size = new System.Drawing.Size(129, 12);
            this.lblSelect.TabIndex = 20;
            this.lblSelect.Text = "ﾀﾞｳﾝﾛｰﾄﾞ対象ﾌｧｲﾙ選択";
            // 
            // lblTerList
            // 
            this.lblTerList.BackColor = System.Drawing.Color.AliceBlue;
            this.lblTerList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTerList.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTerList.Location = new System.Drawing.Point(14, 243);
            this.lblTerList.Name = "lblTerList";
            this.lblTerList.Size = new System.Drawing.Size(892, 20);
            this.lblTerList.TabIndex = 21;
            this.lblTerList.Text = "端末List";
            this.lblTerList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSIFFileDownload
            // 
            this.btnSIFFileDownload.BackColor = System.Drawing.Color.Transparent;
            this.btnSIFFileDownload.Location = new System.Drawing.Point(780, 569);
            this.btnSIFFileDownload.Name = "btnSIFFileDownload";
            this.btnSIFFileDownload.Size = new System.Drawing.Size(156, 40);
            this.btnSIFFileDownload.TabIndex = 11;
            this.btnSIFFileDownload.Text = "SIF設定ﾌｧｲﾙ\nﾀﾞｳﾝﾛｰﾄﾞ開始";
            this.btnSIFFileDownload.UseVisualStyleBackColor = false;
            // 
            // cmbDeviceType
            // 
            this.cmbDeviceType.BackColor = System.Drawing.Color.White;
            this.cmbDeviceType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviceType.FormattingEnabled = true;
            this.cmbDeviceType.KeyName = "";
            this.cmbDeviceType.Location = new System.Drawing.Point(14, 550);
            this.cmbDeviceType.Name = "cmbDeviceType";
            this.cmbDeviceType.Size = new System.Drawing.Size(216, 20);
            this.cmbDeviceType.TabIndex = 2;
            // 
            // lblSelectKind
            // 
            this.lblSelectKind.AutoSize = true;
            this.lblSelectKind.Location = new System.Drawing.Point(12, 533);
            this.lblSelectKind.Name = "lblSelectKind";
            this.lblSelectKind.Size = new System.Drawing.Size(180, 12);
            this.lblSelectKind.TabIndex = 22;
            this.lblSelectKind.Text = "一括選択する機種を選択してください";
            // 
            // btnAllSelect
            // 
            this.btnAllSelect.BackColor = System.Drawing.Color.Transparent;
            this.btnAllSelect.Location = new System.Drawing.Point(234, 549);
            this.btnAllSelect.Name = "btnAllSelect";
            this.btnAllSelect.Size = new System.Drawing.Size(162, 23);
            this.btnAllSelect.TabIndex = 3;
            this.btnAllSelect.Text = "一括選択";
            this.btnAllSelect.UseVisualStyleBackColor = false;
            // 
            // btnAllRelease
            // 
            this.btnAllRelease.BackColor = System.Drawing.Color.Transparent;
            this.btnAllRelease.Location = new System.Drawing.Point(398, 549);
            this.btnAllRelease.Name = "btnAllRelease";
            this.btnAllRelease.Size = new System.Drawing.Size(165, 23);
            this.btnAllRelease.TabIndex = 4;
            this.btnAllRelease.Text = "一括解除";
            this.btnAllRelease.UseVisualStyleBackColor = false;
            // 
            // gdBase
            // 
            this.gdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gdBase.AllowFiltering = true;
            this.gdBase.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            this.gdBase.AutoClipboard = true;
            this.gdBase.ClipboardCopyWithHide = false;
            this.gdBase.ClipboardCopyWithZeroWidth = true;
            this.gdBase.ColumnInfo = "0,0,0,0,0,90,Columns:";
            this.gdBase.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.gdBase.ExcelLikeCursorJump = true;
            this.gdBase.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.gdBase.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.gdBase.Location = new System.Drawing.Point(14, 262);
            this.gdBase.Name = "gdBase";
            this.gdBase.NullEmptyString = ";";
            this.gdBase.Rows.Count = 2;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 2;
            this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.gdBase.Size = new System.Drawing.Size(912, 256);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 0;
            // 
            // btnSelect
            // 
            this.btnSelect.BackColor = System.Drawing.Color.Transparent;
            this.btnSelect.Location = new System.Drawing.Point(460, 213);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(52, 23);
            this.btnSelect.TabIndex = 28;
            this.btnSelect.Text = "参照";
            this.btnSelect.UseVisualStyleBackColor = false;
            // 
            // txtFile
            // 
            this.txtFile.InputMask = "";
            this.txtFile.KeyName = "";
            this.txtFile.Location = new System.Drawing.Point(37, 215);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(417, 19);
            this.txtFile.TabIndex = 27;
            // 
            // lblFileSelect
            // 
            this.lblFileSelect.AutoSize = true;
            this.lblFileSelect.Location = new System.Drawing.Point(12, 165);
            this.lblFileSelect.Name = "lblFileSelect";
            this.lblFileSelect.Size = new System.Drawing.Size(440, 36);
            this.lblFileSelect.TabIndex = 26;
            this.lblFileSelect.Text = "ダウンロードするディレクトリを指定してください。\n\n    (選択したディレクトリ配下に端末番号のフォルダーを作成し、ファイルをダウンロードします。)";
            // 
            // rbSifConf
            // 
            this.rbSifConf.AutoSize = true;
            this.rbSifConf.BackColor = System.Drawing.Color.Transparent;
            this.rbSifConf.KeyName = "";
            this.rbSifConf.Location = new System.Drawing.Point(37, 131);
            this.rbSifConf.Name = "rbSifConf";
            this.rbSifConf.Size = new System.Drawing.Size(171, 16);
            this.rbSifConf.TabIndex = 25;
            this.rbSifConf.Text = "SIFﾊﾟﾗﾒｰﾀｰ設定(sif_conf.ini)";
            this.rbSifConf.UseVisualStyleBackColor = false;
            this.rbSifConf.Value = null;
            // 
            // rbSif
            // 
            this.rbSif.AutoSize = true;
            this.rbSif.BackColor = System.Drawing.Color.Transparent;
            this.rbSif.Checked = true;
            this.rbSif.KeyName = "";
            this.rbSif.Location = new System.Drawing.Point(38, 109);
            this.rbSif.Name = "rbSif";
            this.rbSif.Size = new System.Drawing.Size(123, 16);
            this.rbSif.TabIndex = 24;
            this.rbSif.TabStop = true;
            this.rbSif.Text = "SIF通信設定(sif.ini)";
            this.rbSif.UseVisualStyleBackColor = false;
            this.rbSif.Value = null;
            // 
            // lblTitle
            // 
            this.lblTitle.BorderThickness = 2F;
            this.lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.Location = new System.Drawing.Point(12, 16);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(923, 45);
            this.lblTitle.TabIndex = 8;
            this.lblTitle.Text = "SIF設定ﾌｧｲﾙのﾀﾞｳﾝﾛｰﾄﾞ";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ListSIFFileDownload
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(950, 650);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.lblFileSelect);
            this.Controls.Add(this.rbSifConf);
            this.Controls.Add(this.rbSif);
            this.Controls.Add(this.btnAllRelease);
            this.Controls.Add(this.btnAllSelect);
            this.Controls.Add(this.lblSelectKind);
            this.Controls.Add(this.cmbDeviceType);
            this.Controls.Add(this.btnSIFFileDownload);
            this.Controls.Add(this.lblSelect);
            this.Controls.Add(this.lblTerList);
            this.Controls.Add(this.gdBase);
            this.Name = "ListSIFFileDownload";
            this.Text = "ListSIFFileDownload";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblSelect;
        private QuaviLin.Controls.IxButton btnSIFFileDownload;
        private System.Windows.Forms.Label lblTerList;
        private SupportTool.Controls.BaseComboBox cmbDeviceType;
        private System.Windows.Forms.Label lblSelectKind;
        private QuaviLin.Controls.IxButton btnAllSelect;
        private QuaviLin.Controls.IxButton btnAllRelease;
        private SupportTool.Controls.BaseGrid gdBase;
        private QuaviLin.Controls.IxButton btnSelect;
        private SupportTool.Controls.BaseTextBox txtFile;
        private System.Windows.Forms.Label lblFileSelect;
        private SupportTool.Controls.BaseRadioButton rbSifConf;
        private SupportTool.Controls.BaseRadioButton rbSif;
        private QuaviLin.Controls.BorderLabel lblTitle;
    }
}
