namespace SupportTool.Ixg.Dialogs
{
	partial class NotificationStatusDetails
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationStatusDetails));
			this.lblSEND_SITUATION_LBL_DISPLAY_TITLE = new QuaviLin.Controls.BorderLabel();
			this.btnDlgCommonBtnClose = new QuaviLin.Controls.IxButton();
			this.gdList = new SupportTool.Ixg.Controls.IxgC1FlexGrid();
			this.imgSendFailureIcon = new SupportTool.Ixg.Controls.IxgImageBox();
			this.NOTIFICATION_LBL_STATUS_SEND_FAILURE = new System.Windows.Forms.Label();
			this.imgDeleteIcon = new SupportTool.Ixg.Controls.IxgImageBox();
			this.imgSendCompIcon = new SupportTool.Ixg.Controls.IxgImageBox();
			this.lblSEND_SITUATION_LBL_DELETE_STATUS = new System.Windows.Forms.Label();
			this.lblSEND_SITUATION_LBL_SEND_STATUS = new System.Windows.Forms.Label();
			this.NOTIFICATION_LBL_STATUS_DELETE = new System.Windows.Forms.Label();
			this.NOTIFICATION_LBL_STATUS_SEND_COMP = new System.Windows.Forms.Label();
			this.flowPnlSendStatus = new System.Windows.Forms.FlowLayoutPanel();
			this.flowPnlDeleteStatus = new System.Windows.Forms.FlowLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.gdList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgSendFailureIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgDeleteIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgSendCompIcon)).BeginInit();
			this.flowPnlSendStatus.SuspendLayout();
			this.flowPnlDeleteStatus.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblSEND_SITUATION_LBL_DISPLAY_TITLE
			// 
			this.lblSEND_SITUATION_LBL_DISPLAY_TITLE.BorderThickness = 2F;
			this.lblSEND_SITUATION_LBL_DISPLAY_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblSEND_SITUATION_LBL_DISPLAY_TITLE.Location = new System.Drawing.Point(15, 18);
			this.lblSEND_SITUATION_LBL_DISPLAY_TITLE.Name = "lblSEND_SITUATION_LBL_DISPLAY_TITLE";
			this.lblSEND_SITUATION_LBL_DISPLAY_TITLE.Size = new System.Drawing.Size(857, 43);
			this.lblSEND_SITUATION_LBL_DISPLAY_TITLE.TabIndex = 0;
			this.lblSEND_SITUATION_LBL_DISPLAY_TITLE.Text = "lblSEND_SITUATION_LBL_DISPLAY_TITLE";
			this.lblSEND_SITUATION_LBL_DISPLAY_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnDlgCommonBtnClose
			// 
			this.btnDlgCommonBtnClose.BackColor = System.Drawing.Color.Transparent;
			this.btnDlgCommonBtnClose.Location = new System.Drawing.Point(742, 378);
			this.btnDlgCommonBtnClose.Name = "btnDlgCommonBtnClose";
			this.btnDlgCommonBtnClose.Size = new System.Drawing.Size(130, 40);
			this.btnDlgCommonBtnClose.TabIndex = 6;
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
			this.gdList.Location = new System.Drawing.Point(14, 85);
			this.gdList.Name = "gdList";
			this.gdList.NullEmptyString = ";";
			this.gdList.Rows.DefaultSize = 25;
			this.gdList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.gdList.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
			this.gdList.Size = new System.Drawing.Size(858, 276);
			this.gdList.StyleInfo = resources.GetString("gdList.StyleInfo");
			this.gdList.TabIndex = 1;
			this.gdList.UseCompatibleTextRendering = true;
			// 
			// imgSendFailureIcon
			// 
			this.imgSendFailureIcon.Interpolation = System.Drawing.Drawing2D.InterpolationMode.Default;
			this.imgSendFailureIcon.Location = new System.Drawing.Point(61, 0);
			this.imgSendFailureIcon.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
			this.imgSendFailureIcon.Name = "imgSendFailureIcon";
			this.imgSendFailureIcon.Size = new System.Drawing.Size(16, 16);
			this.imgSendFailureIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.imgSendFailureIcon.TabIndex = 273;
			this.imgSendFailureIcon.TabStop = false;
			// 
			// NOTIFICATION_LBL_STATUS_SEND_FAILURE
			// 
			this.NOTIFICATION_LBL_STATUS_SEND_FAILURE.AutoSize = true;
			this.NOTIFICATION_LBL_STATUS_SEND_FAILURE.BackColor = System.Drawing.Color.LightYellow;
			this.NOTIFICATION_LBL_STATUS_SEND_FAILURE.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.NOTIFICATION_LBL_STATUS_SEND_FAILURE.Location = new System.Drawing.Point(80, 0);
			this.NOTIFICATION_LBL_STATUS_SEND_FAILURE.Name = "NOTIFICATION_LBL_STATUS_SEND_FAILURE";
			this.NOTIFICATION_LBL_STATUS_SEND_FAILURE.Size = new System.Drawing.Size(31, 15);
			this.NOTIFICATION_LBL_STATUS_SEND_FAILURE.TabIndex = 1;
			this.NOTIFICATION_LBL_STATUS_SEND_FAILURE.Text = "失敗";
			this.NOTIFICATION_LBL_STATUS_SEND_FAILURE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// imgDeleteIcon
			// 
			this.imgDeleteIcon.Interpolation = System.Drawing.Drawing2D.InterpolationMode.Default;
			this.imgDeleteIcon.Location = new System.Drawing.Point(0, 0);
			this.imgDeleteIcon.Margin = new System.Windows.Forms.Padding(0);
			this.imgDeleteIcon.Name = "imgDeleteIcon";
			this.imgDeleteIcon.Size = new System.Drawing.Size(16, 16);
			this.imgDeleteIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.imgDeleteIcon.TabIndex = 272;
			this.imgDeleteIcon.TabStop = false;
			// 
			// imgSendCompIcon
			// 
			this.imgSendCompIcon.Interpolation = System.Drawing.Drawing2D.InterpolationMode.Default;
			this.imgSendCompIcon.Location = new System.Drawing.Point(0, 0);
			this.imgSendCompIcon.Margin = new System.Windows.Forms.Padding(0);
			this.imgSendCompIcon.Name = "imgSendCompIcon";
			this.imgSendCompIcon.Size = new System.Drawing.Size(16, 16);
			this.imgSendCompIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.imgSendCompIcon.TabIndex = 271;
			this.imgSendCompIcon.TabStop = false;
			// 
			// lblSEND_SITUATION_LBL_DELETE_STATUS
			// 
			this.lblSEND_SITUATION_LBL_DELETE_STATUS.AutoSize = true;
			this.lblSEND_SITUATION_LBL_DELETE_STATUS.BackColor = System.Drawing.Color.LightYellow;
			this.lblSEND_SITUATION_LBL_DELETE_STATUS.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblSEND_SITUATION_LBL_DELETE_STATUS.Location = new System.Drawing.Point(16, 398);
			this.lblSEND_SITUATION_LBL_DELETE_STATUS.Name = "lblSEND_SITUATION_LBL_DELETE_STATUS";
			this.lblSEND_SITUATION_LBL_DELETE_STATUS.Size = new System.Drawing.Size(250, 15);
			this.lblSEND_SITUATION_LBL_DELETE_STATUS.TabIndex = 4;
			this.lblSEND_SITUATION_LBL_DELETE_STATUS.Text = "SEND_SITUATION_LBL_DELETE_STATUS";
			this.lblSEND_SITUATION_LBL_DELETE_STATUS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSEND_SITUATION_LBL_SEND_STATUS
			// 
			this.lblSEND_SITUATION_LBL_SEND_STATUS.AutoSize = true;
			this.lblSEND_SITUATION_LBL_SEND_STATUS.BackColor = System.Drawing.Color.LightYellow;
			this.lblSEND_SITUATION_LBL_SEND_STATUS.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblSEND_SITUATION_LBL_SEND_STATUS.Location = new System.Drawing.Point(16, 378);
			this.lblSEND_SITUATION_LBL_SEND_STATUS.Name = "lblSEND_SITUATION_LBL_SEND_STATUS";
			this.lblSEND_SITUATION_LBL_SEND_STATUS.Size = new System.Drawing.Size(238, 15);
			this.lblSEND_SITUATION_LBL_SEND_STATUS.TabIndex = 2;
			this.lblSEND_SITUATION_LBL_SEND_STATUS.Text = "SEND_SITUATION_LBL_SEND_STATUS";
			this.lblSEND_SITUATION_LBL_SEND_STATUS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// NOTIFICATION_LBL_STATUS_DELETE
			// 
			this.NOTIFICATION_LBL_STATUS_DELETE.AutoSize = true;
			this.NOTIFICATION_LBL_STATUS_DELETE.BackColor = System.Drawing.Color.LightYellow;
			this.NOTIFICATION_LBL_STATUS_DELETE.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.NOTIFICATION_LBL_STATUS_DELETE.Location = new System.Drawing.Point(19, 0);
			this.NOTIFICATION_LBL_STATUS_DELETE.Name = "NOTIFICATION_LBL_STATUS_DELETE";
			this.NOTIFICATION_LBL_STATUS_DELETE.Size = new System.Drawing.Size(54, 15);
			this.NOTIFICATION_LBL_STATUS_DELETE.TabIndex = 0;
			this.NOTIFICATION_LBL_STATUS_DELETE.Text = "削除済み";
			this.NOTIFICATION_LBL_STATUS_DELETE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// NOTIFICATION_LBL_STATUS_SEND_COMP
			// 
			this.NOTIFICATION_LBL_STATUS_SEND_COMP.AutoSize = true;
			this.NOTIFICATION_LBL_STATUS_SEND_COMP.BackColor = System.Drawing.Color.LightYellow;
			this.NOTIFICATION_LBL_STATUS_SEND_COMP.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.NOTIFICATION_LBL_STATUS_SEND_COMP.Location = new System.Drawing.Point(19, 0);
			this.NOTIFICATION_LBL_STATUS_SEND_COMP.Name = "NOTIFICATION_LBL_STATUS_SEND_COMP";
			this.NOTIFICATION_LBL_STATUS_SEND_COMP.Size = new System.Drawing.Size(31, 15);
			this.NOTIFICATION_LBL_STATUS_SEND_COMP.TabIndex = 0;
			this.NOTIFICATION_LBL_STATUS_SEND_COMP.Text = "成功";
			this.NOTIFICATION_LBL_STATUS_SEND_COMP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// flowPnlSendStatus
			// 
			this.flowPnlSendStatus.AutoSize = true;
			this.flowPnlSendStatus.Controls.Add(this.imgSendCompIcon);
			this.flowPnlSendStatus.Controls.Add(this.NOTIFICATION_LBL_STATUS_SEND_COMP);
			this.flowPnlSendStatus.Controls.Add(this.imgSendFailureIcon);
			this.flowPnlSendStatus.Controls.Add(this.NOTIFICATION_LBL_STATUS_SEND_FAILURE);
			this.flowPnlSendStatus.Location = new System.Drawing.Point(272, 378);
			this.flowPnlSendStatus.Name = "flowPnlSendStatus";
			this.flowPnlSendStatus.Size = new System.Drawing.Size(214, 19);
			this.flowPnlSendStatus.TabIndex = 3;
			this.flowPnlSendStatus.WrapContents = false;
			// 
			// flowPnlDeleteStatus
			// 
			this.flowPnlDeleteStatus.AutoSize = true;
			this.flowPnlDeleteStatus.Controls.Add(this.imgDeleteIcon);
			this.flowPnlDeleteStatus.Controls.Add(this.NOTIFICATION_LBL_STATUS_DELETE);
			this.flowPnlDeleteStatus.Location = new System.Drawing.Point(272, 398);
			this.flowPnlDeleteStatus.Name = "flowPnlDeleteStatus";
			this.flowPnlDeleteStatus.Size = new System.Drawing.Size(214, 19);
			this.flowPnlDeleteStatus.TabIndex = 5;
			this.flowPnlDeleteStatus.WrapContents = false;
			// 
			// NotificationStatusDetails
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(884, 430);
			this.Controls.Add(this.flowPnlDeleteStatus);
			this.Controls.Add(this.flowPnlSendStatus);
			this.Controls.Add(this.lblSEND_SITUATION_LBL_DELETE_STATUS);
			this.Controls.Add(this.lblSEND_SITUATION_LBL_SEND_STATUS);
			this.Controls.Add(this.gdList);
			this.Controls.Add(this.btnDlgCommonBtnClose);
			this.Controls.Add(this.lblSEND_SITUATION_LBL_DISPLAY_TITLE);
			this.Name = "NotificationStatusDetails";
			this.Text = "NotificationStatusDetails";
			this.Shown += new System.EventHandler(this.NotificationStatusDetails_Shown);
			((System.ComponentModel.ISupportInitialize)(this.gdList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgSendFailureIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgDeleteIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgSendCompIcon)).EndInit();
			this.flowPnlSendStatus.ResumeLayout(false);
			this.flowPnlSendStatus.PerformLayout();
			this.flowPnlDeleteStatus.ResumeLayout(false);
			this.flowPnlDeleteStatus.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private QuaviLin.Controls.BorderLabel lblSEND_SITUATION_LBL_DISPLAY_TITLE;
		private QuaviLin.Controls.IxButton btnDlgCommonBtnClose;
		private SupportTool.Ixg.Controls.IxgC1FlexGrid gdList;
		private SupportTool.Ixg.Controls.IxgImageBox imgSendFailureIcon;
		public System.Windows.Forms.Label NOTIFICATION_LBL_STATUS_SEND_FAILURE;
		private SupportTool.Ixg.Controls.IxgImageBox imgDeleteIcon;
		private SupportTool.Ixg.Controls.IxgImageBox imgSendCompIcon;
		public System.Windows.Forms.Label lblSEND_SITUATION_LBL_DELETE_STATUS;
		public System.Windows.Forms.Label lblSEND_SITUATION_LBL_SEND_STATUS;
		public System.Windows.Forms.Label NOTIFICATION_LBL_STATUS_DELETE;
		public System.Windows.Forms.Label NOTIFICATION_LBL_STATUS_SEND_COMP;
		private System.Windows.Forms.FlowLayoutPanel flowPnlSendStatus;
		private System.Windows.Forms.FlowLayoutPanel flowPnlDeleteStatus;
	}
}
