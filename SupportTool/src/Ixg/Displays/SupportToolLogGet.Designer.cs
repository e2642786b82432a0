namespace SupportTool.Ixg.Displays
{
	partial class SupportToolLogGet
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SupportToolLogGet));
			this.lblSUPPORT_TOOL_LOG_GET_TITLE = new System.Windows.Forms.Label();
			this.rctTitle = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
			this.shcTitle = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
			this.btnDTL_CMN_BTN_GET = new QuaviLin.Controls.IxButton();
			this.lblSUPPORT_TOOL_LOG_GET_FOLDER_SELECT_DESCRIPTION = new System.Windows.Forms.Label();
			this.btnDtlCommonBtnRefer = new QuaviLin.Controls.IxButton();
			this.txtFile = new SupportTool.Controls.BaseTextBoxNoEdit();
			this.SuspendLayout();
			// 
			// lblSUPPORT_TOOL_LOG_GET_TITLE
			// 
			this.lblSUPPORT_TOOL_LOG_GET_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.lblSUPPORT_TOOL_LOG_GET_TITLE.Location = new System.Drawing.Point(14, 11);
			this.lblSUPPORT_TOOL_LOG_GET_TITLE.Name = "lblSUPPORT_TOOL_LOG_GET_TITLE";
			this.lblSUPPORT_TOOL_LOG_GET_TITLE.Size = new System.Drawing.Size(917, 43);
			this.lblSUPPORT_TOOL_LOG_GET_TITLE.TabIndex = 1;
			this.lblSUPPORT_TOOL_LOG_GET_TITLE.Text = "システム支援ソフトのログを取得する";
			this.lblSUPPORT_TOOL_LOG_GET_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// rctTitle
			// 
			this.rctTitle.BorderColor = System.Drawing.Color.DarkOrange;
			this.rctTitle.BorderWidth = 2;
			this.rctTitle.Location = new System.Drawing.Point(13, 10);
			this.rctTitle.Name = "Rect2";
			this.rctTitle.Size = new System.Drawing.Size(921, 45);
			// 
			// shcTitle
			// 
			this.shcTitle.Location = new System.Drawing.Point(0, 0);
			this.shcTitle.Margin = new System.Windows.Forms.Padding(0);
			this.shcTitle.Name = "shcTitle";
			this.shcTitle.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
			this.rctTitle});
			this.shcTitle.Size = new System.Drawing.Size(950, 337);
			this.shcTitle.TabIndex = 0;
			this.shcTitle.TabStop = false;
			// 
			// btnDTL_CMN_BTN_GET
			// 
			this.btnDTL_CMN_BTN_GET.BackColor = System.Drawing.Color.Transparent;
			this.btnDTL_CMN_BTN_GET.Location = new System.Drawing.Point(835, 261);
			this.btnDTL_CMN_BTN_GET.Name = "btnDTL_CMN_BTN_GET";
			this.btnDTL_CMN_BTN_GET.Size = new System.Drawing.Size(100, 40);
			this.btnDTL_CMN_BTN_GET.TabIndex = 5;
			this.btnDTL_CMN_BTN_GET.Text = "取得";
			this.btnDTL_CMN_BTN_GET.UseVisualStyleBackColor = false;
			// 
			// lblSUPPORT_TOOL_LOG_GET_FOLDER_SELECT_DESCRIPTION
			// 
			this.lblSUPPORT_TOOL_LOG_GET_FOLDER_SELECT_DESCRIPTION.AutoSize = true;
			this.lblSUPPORT_TOOL_LOG_GET_FOLDER_SELECT_DESCRIPTION.Font = new System.Drawing.Font("Meiryo UI", 9F);
			this.lblSUPPORT_TOOL_LOG_GET_FOLDER_SELECT_DESCRIPTION.Location = new System.Drawing.Point(33, 95);
			this.lblSUPPORT_TOOL_LOG_GET_FOLDER_SELECT_DESCRIPTION.Name = "lblSUPPORT_TOOL_LOG_GET_FOLDER_SELECT_DESCRIPTION";
			this.lblSUPPORT_TOOL_LOG_GET_FOLDER_SELECT_DESCRIPTION.Size = new System.Drawing.Size(191, 30);
			this.lblSUPPORT_TOOL_LOG_GET_FOLDER_SELECT_DESCRIPTION.TabIndex = 2;
			this.lblSUPPORT_TOOL_LOG_GET_FOLDER_SELECT_DESCRIPTION.Text = "システム支援ソフトのログを取得します。\r\n保存先のフォルダーを設定してください。";
			// 
			// btnDtlCommonBtnRefer
			// 
			this.btnDtlCommonBtnRefer.BackColor = System.Drawing.Color.Transparent;
			this.btnDtlCommonBtnRefer.Location = new System.Drawing.Point(764, 163);
			this.btnDtlCommonBtnRefer.Name = "btnDtlCommonBtnRefer";
			this.btnDtlCommonBtnRefer.Size = new System.Drawing.Size(121, 30);
			this.btnDtlCommonBtnRefer.TabIndex = 4;
			this.btnDtlCommonBtnRefer.Text = "参照";
			this.btnDtlCommonBtnRefer.UseVisualStyleBackColor = false;
			// 
			// txtFile
			// 
			this.txtFile.InputMask = "";
			this.txtFile.KeyName = "";
			this.txtFile.Language = null;
			this.txtFile.Location = new System.Drawing.Point(36, 168);
			this.txtFile.Name = "txtFile";
			this.txtFile.ReadOnly = true;
			this.txtFile.Size = new System.Drawing.Size(713, 19);
			this.txtFile.TabIndex = 3;
			// 
			// SupportToolLogGet
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(950, 337);
			this.Controls.Add(this.txtFile);
			this.Controls.Add(this.btnDtlCommonBtnRefer);
			this.Controls.Add(this.lblSUPPORT_TOOL_LOG_GET_FOLDER_SELECT_DESCRIPTION);
			this.Controls.Add(this.btnDTL_CMN_BTN_GET);
			this.Controls.Add(this.lblSUPPORT_TOOL_LOG_GET_TITLE);
			this.Controls.Add(this.shcTitle);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "SupportToolLogGet";
			this.Text = "GetLog";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblSUPPORT_TOOL_LOG_GET_TITLE;
		private Microsoft.VisualBasic.PowerPacks.RectangleShape rctTitle;
		private Microsoft.VisualBasic.PowerPacks.ShapeContainer shcTitle;
		private QuaviLin.Controls.IxButton btnDTL_CMN_BTN_GET;
		private System.Windows.Forms.Label lblSUPPORT_TOOL_LOG_GET_FOLDER_SELECT_DESCRIPTION;
		private QuaviLin.Controls.IxButton btnDtlCommonBtnRefer;
		private SupportTool.Controls.BaseTextBoxNoEdit txtFile;
	}
}
