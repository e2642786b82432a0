namespace SupportTool.Dialogs
{
	partial class UserSoundSettingDialog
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserSoundSettingDialog));
			this.rctTitle = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
			this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
			this.lblTitle = new System.Windows.Forms.Label();
			this.btnExe = new QuaviLin.Controls.IxButton();
			this.btnCancel = new QuaviLin.Controls.IxButton();
			this.lblFileSelect = new System.Windows.Forms.Label();
			this.txtFile = new SupportTool.Controls.BaseTextBoxNoEdit();
			this.btnSelect = new QuaviLin.Controls.IxButton();
			this.gdBase = new SupportTool.Controls.BaseGrid();
			this.lblTerList = new System.Windows.Forms.Label();
			this.btnAllRelease = new QuaviLin.Controls.IxButton();
			this.btnAllSelect = new QuaviLin.Controls.IxButton();
			this.lblSelectKind = new System.Windows.Forms.Label();
			this.cmbDeviceType = new SupportTool.Controls.BaseComboBoxNoEdit();
			this.lblTermSelect = new System.Windows.Forms.Label();
			this.txtIndexNumber = new SupportTool.Controls.BaseTextBoxNoEdit();
			this.lblIndexRange = new System.Windows.Forms.Label();
			this.lblIndexNumber = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
			this.SuspendLayout();
			// 
			// rctTitle
			// 
			this.rctTitle.BorderColor = System.Drawing.Color.DarkOrange;
			this.rctTitle.BorderWidth = 2;
			this.rctTitle.Location = new System.Drawing.Point(17, 16);
			this.rctTitle.Name = "rctTitle";
			this.rctTitle.Size = new System.Drawing.Size(935, 45);
			// 
			// shapeContainer1
			// 
			this.shapeContainer1.Location = new System.Drawing.Point(0, 0);
			this.shapeContainer1.Margin = new System.Windows.Forms.Padding(0);
			this.shapeContainer1.Name = "shapeContainer1";
			this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
			this.rctTitle});
			this.shapeContainer1.Size = new System.Drawing.Size(969, 606);
			this.shapeContainer1.TabIndex = 0;
			this.shapeContainer1.TabStop = false;
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblTitle.Location = new System.Drawing.Point(18, 17);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(927, 43);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "ｶｽﾀﾑ音一括登録";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnExe
			// 
			this.btnExe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnExe.BackColor = System.Drawing.Color.Transparent;
			this.btnExe.Location = new System.Drawing.Point(749, 554);
			this.btnExe.Name = "btnExe";
			this.btnExe.Size = new System.Drawing.Size(95, 40);
			this.btnExe.TabIndex = 16;
			this.btnExe.Text = "更新";
			this.btnExe.UseVisualStyleBackColor = false;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BackColor = System.Drawing.Color.Transparent;
			this.btnCancel.Location = new System.Drawing.Point(850, 554);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(95, 40);
			this.btnCancel.TabIndex = 17;
			this.btnCancel.Text = "ｷｬﾝｾﾙ";
			this.btnCancel.UseVisualStyleBackColor = false;
			// 
			// lblFileSelect
			// 
			this.lblFileSelect.AutoSize = true;
			this.lblFileSelect.Location = new System.Drawing.Point(12, 84);
			this.lblFileSelect.Name = "lblFileSelect";
			this.lblFileSelect.Size = new System.Drawing.Size(168, 12);
			this.lblFileSelect.TabIndex = 2;
			this.lblFileSelect.Text = "登録するﾌｧｲﾙを選択してください。";
			// 
			// txtFile
			// 
			this.txtFile.InputMask = "";
			this.txtFile.KeyName = "";
			this.txtFile.Location = new System.Drawing.Point(17, 103);
			this.txtFile.Name = "txtFile";
			this.txtFile.ReadOnly = true;
			this.txtFile.Size = new System.Drawing.Size(464, 19);
			this.txtFile.TabIndex = 3;
			this.txtFile.TabStop = false;
			// 
			// btnSelect
			// 
			this.btnSelect.BackColor = System.Drawing.Color.Transparent;
			this.btnSelect.Location = new System.Drawing.Point(487, 103);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(86, 23);
			this.btnSelect.TabIndex = 4;
			this.btnSelect.Text = "参照";
			this.btnSelect.UseVisualStyleBackColor = false;
			// 
			// gdBase
			// 
			this.gdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.gdBase.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
			this.gdBase.AutoClipboard = true;
			this.gdBase.ColumnInfo = "0,0,0,0,0,90,Columns:";
			this.gdBase.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.gdBase.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
			this.gdBase.Location = new System.Drawing.Point(14, 234);
			this.gdBase.Name = "gdBase";
			this.gdBase.Rows.Count = 2;
			this.gdBase.Rows.DefaultSize = 18;
			this.gdBase.Rows.Fixed = 2;
			this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
			this.gdBase.Size = new System.Drawing.Size(927, 256);
			this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
			this.gdBase.TabIndex = 11;
			// 
			// lblTerList
			// 
			this.lblTerList.BackColor = System.Drawing.Color.AliceBlue;
			this.lblTerList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblTerList.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblTerList.Location = new System.Drawing.Point(14, 215);
			this.lblTerList.Name = "lblTerList";
			this.lblTerList.Size = new System.Drawing.Size(910, 20);
			this.lblTerList.TabIndex = 9;
			this.lblTerList.Text = "端末List";
			this.lblTerList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnAllRelease
			// 
			this.btnAllRelease.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAllRelease.BackColor = System.Drawing.Color.Transparent;
			this.btnAllRelease.Location = new System.Drawing.Point(374, 527);
			this.btnAllRelease.Name = "btnAllRelease";
			this.btnAllRelease.Size = new System.Drawing.Size(165, 23);
			this.btnAllRelease.TabIndex = 15;
			this.btnAllRelease.Text = "一括解除";
			this.btnAllRelease.UseVisualStyleBackColor = false;
			// 
			// btnAllSelect
			// 
			this.btnAllSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnAllSelect.BackColor = System.Drawing.Color.Transparent;
			this.btnAllSelect.Location = new System.Drawing.Point(206, 527);
			this.btnAllSelect.Name = "btnAllSelect";
			this.btnAllSelect.Size = new System.Drawing.Size(162, 23);
			this.btnAllSelect.TabIndex = 14;
			this.btnAllSelect.Text = "一括選択";
			this.btnAllSelect.UseVisualStyleBackColor = false;
			// 
			// lblSelectKind
			// 
			this.lblSelectKind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblSelectKind.AutoSize = true;
			this.lblSelectKind.Location = new System.Drawing.Point(12, 510);
			this.lblSelectKind.Name = "lblSelectKind";
			this.lblSelectKind.Size = new System.Drawing.Size(188, 12);
			this.lblSelectKind.TabIndex = 12;
			this.lblSelectKind.Text = "一括選択する品番を選択してください。";
			// 
			// cmbDeviceType
			// 
			this.cmbDeviceType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cmbDeviceType.BackColor = System.Drawing.Color.White;
			this.cmbDeviceType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDeviceType.FormattingEnabled = true;
			this.cmbDeviceType.KeyName = "";
			this.cmbDeviceType.Location = new System.Drawing.Point(14, 527);
			this.cmbDeviceType.Name = "cmbDeviceType";
			this.cmbDeviceType.Size = new System.Drawing.Size(186, 20);
			this.cmbDeviceType.TabIndex = 13;
			// 
			// lblTermSelect
			// 
			this.lblTermSelect.AutoSize = true;
			this.lblTermSelect.Location = new System.Drawing.Point(12, 190);
			this.lblTermSelect.Name = "lblTermSelect";
			this.lblTermSelect.Size = new System.Drawing.Size(214, 12);
			this.lblTermSelect.TabIndex = 8;
			this.lblTermSelect.Text = "ｶｽﾀﾑ音を登録する端末を選択してください。";
			// 
			// txtIndexNumber
			// 
			this.txtIndexNumber.InputMask = "";
			this.txtIndexNumber.KeyName = "";
			this.txtIndexNumber.Location = new System.Drawing.Point(14, 159);
			this.txtIndexNumber.Name = "txtIndexNumber";
			this.txtIndexNumber.Size = new System.Drawing.Size(80, 19);
			this.txtIndexNumber.TabIndex = 6;
			// 
			// lblIndexRange
			// 
			this.lblIndexRange.AutoSize = true;
			this.lblIndexRange.BackColor = System.Drawing.Color.Transparent;
			this.lblIndexRange.Location = new System.Drawing.Point(100, 162);
			this.lblIndexRange.Name = "lblIndexRange";
			this.lblIndexRange.Size = new System.Drawing.Size(59, 12);
			this.lblIndexRange.TabIndex = 7;
			this.lblIndexRange.Text = "0001-0100";
			// 
			// lblIndexNumber
			// 
			this.lblIndexNumber.AutoSize = true;
			this.lblIndexNumber.Location = new System.Drawing.Point(12, 134);
			this.lblIndexNumber.Name = "lblIndexNumber";
			this.lblIndexNumber.Size = new System.Drawing.Size(205, 12);
			this.lblIndexNumber.TabIndex = 5;
			this.lblIndexNumber.Text = "登録するｶｽﾀﾑ音番号を入力してください。";
			// 
			// UserSoundSettingDialog
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(969, 606);
			this.Controls.Add(this.lblIndexNumber);
			this.Controls.Add(this.lblIndexRange);
			this.Controls.Add(this.txtIndexNumber);
			this.Controls.Add(this.lblTermSelect);
			this.Controls.Add(this.btnAllRelease);
			this.Controls.Add(this.btnAllSelect);
			this.Controls.Add(this.lblSelectKind);
			this.Controls.Add(this.cmbDeviceType);
			this.Controls.Add(this.lblTerList);
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.txtFile);
			this.Controls.Add(this.lblFileSelect);
			this.Controls.Add(this.btnExe);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.gdBase);
			this.Controls.Add(this.shapeContainer1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "UserSoundSettingDialog";
			this.Text = "UserSoundSettingDialog";
			((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private Microsoft.VisualBasic.PowerPacks.RectangleShape rctTitle;
		private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
		private System.Windows.Forms.Label lblTitle;
		private QuaviLin.Controls.IxButton btnExe;
		private QuaviLin.Controls.IxButton btnCancel;
		private System.Windows.Forms.Label lblFileSelect;
		private SupportTool.Controls.BaseTextBoxNoEdit txtFile;
		private QuaviLin.Controls.IxButton btnSelect;
		private SupportTool.Controls.BaseGrid gdBase;
		private System.Windows.Forms.Label lblTerList;
		private QuaviLin.Controls.IxButton btnAllRelease;
		private QuaviLin.Controls.IxButton btnAllSelect;
		private System.Windows.Forms.Label lblSelectKind;
		private SupportTool.Controls.BaseComboBoxNoEdit cmbDeviceType;
		private System.Windows.Forms.Label lblTermSelect;
		private SupportTool.Controls.BaseTextBoxNoEdit txtIndexNumber;
		private System.Windows.Forms.Label lblIndexRange;
		private System.Windows.Forms.Label lblIndexNumber;
	}
}
