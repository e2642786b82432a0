using QuaviLin.Controls;

namespace SupportTool.Dialogs
{
  partial class ScheduleFileUpload
  {
    /// <summary>
    /// 必要なデザイナー変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows フォーム デザイナーで生成された コード

    /// <summary>
    /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディターで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleFileUpload));
      this.rctTitle = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
      this.shcTitle = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
      this.lblTitle = new System.Windows.Forms.Label();
      this.lblSelect = new System.Windows.Forms.Label();
      this.lblTerList = new System.Windows.Forms.Label();
      this.btnScheduleFileUpload = new IxButton();
      this.cmbDeviceType = new SupportTool.Controls.BaseComboBoxNoEdit();
      this.lblSelectKind = new System.Windows.Forms.Label();
      this.btnAllSelect = new IxButton();
      this.btnAllRelease = new IxButton();
      this.gdUpload = new SupportTool.Controls.BaseGrid();
      this.btnReturn = new IxButton();
      this.btnAllScheduleRelease = new IxButton();
      this.btnAllScheduleSelect = new IxButton();
      this.lblScheduleSelectKind = new System.Windows.Forms.Label();
      this.cmbScheduleType = new SupportTool.Controls.BaseComboBoxNoEdit();

      ((System.ComponentModel.ISupportInitialize)(this.gdUpload)).BeginInit();
      this.SuspendLayout();
      // 
      // rctTitle
      // 
      this.rctTitle.BorderColor = System.Drawing.Color.DarkOrange;
      this.rctTitle.BorderWidth = 2;
      this.rctTitle.Location = new System.Drawing.Point(14, 16);
      this.rctTitle.Name = "Rect2";
      this.rctTitle.Size = new System.Drawing.Size(1157, 45);
      // 
      // shcTitle
      // 
      this.shcTitle.Location = new System.Drawing.Point(0, 0);
      this.shcTitle.Margin = new System.Windows.Forms.Padding(0);
      this.shcTitle.Name = "shcTitle";
      this.shcTitle.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.rctTitle});
      this.shcTitle.Size = new System.Drawing.Size(1194, 515);
      this.shcTitle.TabIndex = 0;
      this.shcTitle.TabStop = false;
      // 
      // lblTitle
      // 
      this.lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.lblTitle.Location = new System.Drawing.Point(15, 17);
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.Size = new System.Drawing.Size(1155, 43);
      this.lblTitle.TabIndex = 8;
      this.lblTitle.Text = "設定ﾌｧｲﾙのｱｯﾌﾟﾛｰﾄﾞ";
      this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblSelect
      // 
      this.lblSelect.AutoSize = true;
      this.lblSelect.Location = new System.Drawing.Point(12, 85);
      this.lblSelect.Name = "lblSelect";
      this.lblSelect.Size = new System.Drawing.Size(124, 12);
      this.lblSelect.TabIndex = 9;
      this.lblSelect.Text = "ｱｯﾌﾟﾛｰﾄﾞ対象機器選択";
      // 
      // lblTerList
      // 
      this.lblTerList.BackColor = System.Drawing.Color.AliceBlue;
      this.lblTerList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lblTerList.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
      this.lblTerList.Location = new System.Drawing.Point(14, 106);
      this.lblTerList.Name = "lblTerList";
      this.lblTerList.Size = new System.Drawing.Size(1142, 20);
      this.lblTerList.TabIndex = 12;
      this.lblTerList.Text = "端末List";
      this.lblTerList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // btnScheduleFileUpload
      // 
      this.btnScheduleFileUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnScheduleFileUpload.BackColor = System.Drawing.Color.Transparent;
      this.btnScheduleFileUpload.Location = new System.Drawing.Point(844, 491);
      this.btnScheduleFileUpload.Name = "btnScheduleFileUpload";
      this.btnScheduleFileUpload.Size = new System.Drawing.Size(160, 40);
      this.btnScheduleFileUpload.TabIndex = 21;
      this.btnScheduleFileUpload.Text = "ｽｹｼﾞｭｰﾙ設定ﾌｧｲﾙ\nｱｯﾌﾟﾛｰﾄﾞ開始";
      this.btnScheduleFileUpload.UseVisualStyleBackColor = false;
      // 
      // cmbDeviceType
      // 
      this.cmbDeviceType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.cmbDeviceType.BackColor = System.Drawing.Color.White;
      this.cmbDeviceType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbDeviceType.FormattingEnabled = true;
      this.cmbDeviceType.KeyName = "";
      this.cmbDeviceType.Location = new System.Drawing.Point(14, 413);
      this.cmbDeviceType.Name = "cmbDeviceType";
      this.cmbDeviceType.Size = new System.Drawing.Size(216, 20);
      this.cmbDeviceType.TabIndex = 13;
      // 
      // lblSelectKind
      // 
      this.lblSelectKind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.lblSelectKind.AutoSize = true;
      this.lblSelectKind.Location = new System.Drawing.Point(12, 396);
      this.lblSelectKind.Name = "lblSelectKind";
      this.lblSelectKind.Size = new System.Drawing.Size(180, 12);
      this.lblSelectKind.TabIndex = 14;
      this.lblSelectKind.Text = "一括選択する機種を選択してください";
      // 
      // btnAllSelect
      // 
      this.btnAllSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnAllSelect.BackColor = System.Drawing.Color.Transparent;
      this.btnAllSelect.Location = new System.Drawing.Point(231, 411);
      this.btnAllSelect.Name = "btnAllSelect";
      this.btnAllSelect.Size = new System.Drawing.Size(163, 23);
      this.btnAllSelect.TabIndex = 15;
      this.btnAllSelect.Text = "一括選択";
      this.btnAllSelect.UseVisualStyleBackColor = false;
      // 
      // btnAllRelease
      // 
      this.btnAllRelease.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnAllRelease.BackColor = System.Drawing.Color.Transparent;
      this.btnAllRelease.Location = new System.Drawing.Point(394, 411);
      this.btnAllRelease.Name = "btnAllRelease";
      this.btnAllRelease.Size = new System.Drawing.Size(165, 23);
      this.btnAllRelease.TabIndex = 16;
      this.btnAllRelease.Text = "一括解除";
      this.btnAllRelease.UseVisualStyleBackColor = false;
      // 
      // gdUpload
      // 
      this.gdUpload.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
      ((C1.Win.C1FlexGrid.C1FlexGrid)(this.gdUpload)).AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
      this.gdUpload.AutoClipboard = true;
      this.gdUpload.ColumnInfo = "0,0,0,0,0,90,Columns:";
      this.gdUpload.Font = new System.Drawing.Font("MS UI Gothic", 9F);
      this.gdUpload.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
      this.gdUpload.Location = new System.Drawing.Point(14, 125);
      this.gdUpload.Name = "gdUpload";
      this.gdUpload.Rows.Count = 2;
      this.gdUpload.Rows.DefaultSize = 18;
      this.gdUpload.Rows.Fixed = 2;
      this.gdUpload.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.gdUpload.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
      this.gdUpload.Size = new System.Drawing.Size(1162, 256);
      this.gdUpload.StyleInfo = resources.GetString("gdUpload.StyleInfo");
      this.gdUpload.TabIndex = 4;
      // 
      // btnReturn
      // 
      this.btnReturn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnReturn.BackColor = System.Drawing.Color.Transparent;
      this.btnReturn.Location = new System.Drawing.Point(1010, 491);
      this.btnReturn.Name = "btnReturn";
      this.btnReturn.Size = new System.Drawing.Size(160, 40);
      this.btnReturn.TabIndex = 22;
      this.btnReturn.Text = "戻る";
      this.btnReturn.UseVisualStyleBackColor = false;
      // 
      // btnAllScheduleRelease
      //
      this.btnAllScheduleRelease.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnAllScheduleRelease.BackColor = System.Drawing.Color.Transparent;
      this.btnAllScheduleRelease.Location = new System.Drawing.Point(394, 463);
      this.btnAllScheduleRelease.Name = "btnAllScheduleRelease";
      this.btnAllScheduleRelease.Size = new System.Drawing.Size(165, 23);
      this.btnAllScheduleRelease.TabIndex = 20;
      this.btnAllScheduleRelease.Text = "一括解除";
      this.btnAllScheduleRelease.UseVisualStyleBackColor = false;
      this.btnAllScheduleRelease.Click += new System.EventHandler(this.btnAllScheduleRelease_Click);

      // 
      // btnAllScheduleSelect
      //
      this.btnAllScheduleSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnAllScheduleSelect.BackColor = System.Drawing.Color.Transparent;
      this.btnAllScheduleSelect.Location = new System.Drawing.Point(231, 463);
      this.btnAllScheduleSelect.Name = "btnAllScheduleSelect";
      this.btnAllScheduleSelect.Size = new System.Drawing.Size(163, 23);
      this.btnAllScheduleSelect.TabIndex = 19;
      this.btnAllScheduleSelect.Text = "一括選択";
      this.btnAllScheduleSelect.UseVisualStyleBackColor = false;
      this.btnAllScheduleSelect.Click += new System.EventHandler(this.btnAllScheduleSelect_Click);

      // 
      // lblScheduleSelectKind
      // 
      this.lblScheduleSelectKind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.lblScheduleSelectKind.AutoSize = true;
      this.lblScheduleSelectKind.Location = new System.Drawing.Point(12, 448);
      this.lblScheduleSelectKind.Name = "lblScheduleSelectKind";
      this.lblScheduleSelectKind.Size = new System.Drawing.Size(244, 12);
      this.lblScheduleSelectKind.TabIndex = 18;
      this.lblScheduleSelectKind.Text = "一括選択するスケジュール種別を選択してください。";
      // 
      // cmbScheduleType
      //
      this.cmbScheduleType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.cmbScheduleType.BackColor = System.Drawing.Color.White;
      this.cmbScheduleType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbScheduleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbScheduleType.FormattingEnabled = true;
      this.cmbScheduleType.KeyName = "";
      this.cmbScheduleType.Location = new System.Drawing.Point(14, 465);
      this.cmbScheduleType.Name = "cmbScheduleType";
      this.cmbScheduleType.Size = new System.Drawing.Size(216, 20);
      this.cmbScheduleType.TabIndex = 17;

      //
      // ScheduleFileUpload
      //
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(1194, 543);
      this.Controls.Add(this.btnAllScheduleRelease);
      this.Controls.Add(this.btnAllScheduleSelect);
      this.Controls.Add(this.lblScheduleSelectKind);
      this.Controls.Add(this.cmbScheduleType);
      this.Controls.Add(this.btnReturn);
      this.Controls.Add(this.btnAllRelease);
      this.Controls.Add(this.btnAllSelect);
      this.Controls.Add(this.lblSelectKind);
      this.Controls.Add(this.cmbDeviceType);
      this.Controls.Add(this.btnScheduleFileUpload);
      this.Controls.Add(this.lblSelect);
      this.Controls.Add(this.lblTitle);
      this.Controls.Add(this.lblTerList);
      this.Controls.Add(this.gdUpload);
      this.Controls.Add(this.shcTitle);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "ScheduleFileUpload";
      this.Text = "ScheduleFileUploadDisplay";
      ((System.ComponentModel.ISupportInitialize)(this.gdUpload)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    #region コントロール定義
    private Microsoft.VisualBasic.PowerPacks.RectangleShape rctTitle;
    private Microsoft.VisualBasic.PowerPacks.ShapeContainer shcTitle;
    private System.Windows.Forms.Label lblTitle;
    private System.Windows.Forms.Label lblSelect;
    private IxButton btnScheduleFileUpload;
    private System.Windows.Forms.Label lblTerList;
    private SupportTool.Controls.BaseComboBoxNoEdit cmbDeviceType;
    private System.Windows.Forms.Label lblSelectKind;
    private IxButton btnAllSelect;
    private IxButton btnAllRelease;
    private SupportTool.Controls.BaseGrid gdUpload;
    private IxButton btnReturn;
    //全スケジュール一括ボタン系
    private IxButton btnAllScheduleRelease;
    private IxButton btnAllScheduleSelect;
    private System.Windows.Forms.Label lblScheduleSelectKind;
    private SupportTool.Controls.BaseComboBoxNoEdit cmbScheduleType;
    #endregion
  }
}
