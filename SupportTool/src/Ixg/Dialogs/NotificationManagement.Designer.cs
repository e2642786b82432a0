namespace SupportTool.Ixg.Dialogs
{
    partial class NotificationManagement
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationManagement));
            this.lblNOTIFICATION_MANAGEMENT_LBL_HISTORY = new System.Windows.Forms.Label();
            this.lblNOTIFICATION_MANAGEMENT_LBL_DISPLAY_TITLE = new QuaviLin.Controls.BorderLabel();
            this.btnDlgCommonBtnClose = new QuaviLin.Controls.IxButton();
            this.gdList = new SupportTool.Ixg.Controls.IxgC1FlexGrid();
            this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_NEWDATA = new QuaviLin.Controls.IxButton();
            this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE = new QuaviLin.Controls.IxButton();
            this.lblNOTIFICATION_MANAGEMENT_LBL_DISP_NUM = new System.Windows.Forms.Label();
            this.btnDlgCommonBtnPrevDisp = new QuaviLin.Controls.IxButton();
            this.btnDlgCommonBtnNextDisp = new QuaviLin.Controls.IxButton();
            this.txtNOTIFICATION_MANAGEMENT_DISPLAY_RANGE = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblNOTIFICATION_MANAGEMENT_LBL_PAGE_NUM = new System.Windows.Forms.Label();
            this.txtNOTIFICATION_MANAGEMENT_PAGE_NUM = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.btnDLG_CMN_BTN_DISP = new QuaviLin.Controls.IxButton();
            this.NOTIFICATION_MANAGEMENT_LBL_MAX_PAGE_NUM = new System.Windows.Forms.Label();
            this.lblNOTIFICATION_MANAGEMENT_LBL_SEND_STATUS = new System.Windows.Forms.Label();
            this.imgSendCompIcon = new SupportTool.Ixg.Controls.IxgImageBox();
            this.lblNOTIFICATION_MANAGEMENT_LBL_READ_STATUS = new System.Windows.Forms.Label();
            this.imgReadIcon = new SupportTool.Ixg.Controls.IxgImageBox();
            this.NOTIFICATION_LBL_STATUS_SEND_COMP = new System.Windows.Forms.Label();
            this.NOTIFICATION_LBL_STATUS_READ = new System.Windows.Forms.Label();
            this.NOTIFICATION_LBL_STATUS_PARTIALLY_UNREAD = new System.Windows.Forms.Label();
            this.imgPartiallyUnreadIcon = new SupportTool.Ixg.Controls.IxgImageBox();
            this.imgSendPartiallyFailedIcon = new SupportTool.Ixg.Controls.IxgImageBox();
            this.NOTIFICATION_LBL_STATUS_SEND_PARTIALLY_FAILED = new System.Windows.Forms.Label();
            this.imgSendFailureIcon = new SupportTool.Ixg.Controls.IxgImageBox();
            this.NOTIFICATION_LBL_STATUS_SEND_FAILURE = new System.Windows.Forms.Label();
            this.flowPnlSendStatus = new System.Windows.Forms.FlowLayoutPanel();
            this.flowPnlReadStatus = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.gdList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSendCompIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgReadIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPartiallyUnreadIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSendPartiallyFailedIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSendFailureIcon)).BeginInit();
            this.flowPnlSendStatus.SuspendLayout();
            this.flowPnlReadStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNOTIFICATION_MANAGEMENT_LBL_HISTORY
            // 
            this.lblNOTIFICATION_MANAGEMENT_LBL_HISTORY.AutoSize = true;
            this.lblNOTIFICATION_MANAGEMENT_LBL_HISTORY.BackColor = System.Drawing.Color.LightYellow;
            this.lblNOTIFICATION_MANAGEMENT_LBL_HISTORY.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblNOTIFICATION_MANAGEMENT_LBL_HISTORY.Location = new System.Drawing.Point(12, 153);
            this.lblNOTIFICATION_MANAGEMENT_LBL_HISTORY.Name = "lblNOTIFICATION_MANAGEMENT_LBL_HISTORY";
            this.lblNOTIFICATION_MANAGEMENT_LBL_HISTORY.Size = new System.Drawing.Size(292, 15);
            this.lblNOTIFICATION_MANAGEMENT_LBL_HISTORY.TabIndex = 1;
            this.lblNOTIFICATION_MANAGEMENT_LBL_HISTORY.Text = "lblNOTIFICATION_MANAGEMENT_LBL_HISTORY";
            this.lblNOTIFICATION_MANAGEMENT_LBL_HISTORY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNOTIFICATION_MANAGEMENT_LBL_DISPLAY_TITLE
            // 
            this.lblNOTIFICATION_MANAGEMENT_LBL_DISPLAY_TITLE.BorderThickness = 2F;
            this.lblNOTIFICATION_MANAGEMENT_LBL_DISPLAY_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblNOTIFICATION_MANAGEMENT_LBL_DISPLAY_TITLE.Location = new System.Drawing.Point(15, 17);
            this.lblNOTIFICATION_MANAGEMENT_LBL_DISPLAY_TITLE.Name = "lblNOTIFICATION_MANAGEMENT_LBL_DISPLAY_TITLE";
            this.lblNOTIFICATION_MANAGEMENT_LBL_DISPLAY_TITLE.Size = new System.Drawing.Size(917, 43);
            this.lblNOTIFICATION_MANAGEMENT_LBL_DISPLAY_TITLE.TabIndex = 0;
            this.lblNOTIFICATION_MANAGEMENT_LBL_DISPLAY_TITLE.Text = "lblNOTIFICATION_MANAGEMENT_LBL_DISPLAY_TITLE";
            this.lblNOTIFICATION_MANAGEMENT_LBL_DISPLAY_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDlgCommonBtnClose
            // 
            this.btnDlgCommonBtnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnDlgCommonBtnClose.Location = new System.Drawing.Point(796, 505);
            this.btnDlgCommonBtnClose.Name = "btnDlgCommonBtnClose";
            this.btnDlgCommonBtnClose.Size = new System.Drawing.Size(130, 40);
            this.btnDlgCommonBtnClose.TabIndex = 16;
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
            this.gdList.Location = new System.Drawing.Point(14, 184);
            this.gdList.Name = "gdList";
            this.gdList.NullEmptyString = ";";
            this.gdList.Rows.DefaultSize = 25;
            this.gdList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdList.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.gdList.Size = new System.Drawing.Size(912, 307);
            this.gdList.StyleInfo = resources.GetString("gdList.StyleInfo");
            this.gdList.TabIndex = 10;
            this.gdList.UseCompatibleTextRendering = true;
            // 
            // btnNOTIFICATION_MANAGEMENT_LBL_BTN_NEWDATA
            // 
            this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_NEWDATA.Location = new System.Drawing.Point(14, 86);
            this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_NEWDATA.Name = "btnNOTIFICATION_MANAGEMENT_LBL_BTN_NEWDATA";
            this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_NEWDATA.Size = new System.Drawing.Size(162, 25);
            this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_NEWDATA.TabIndex = 0;
            this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_NEWDATA.Text = "btnNOTIFICATION_MANAGEMENT_LBL_BTN_NEWDATA";
            this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_NEWDATA.UseVisualStyleBackColor = true;
            // 
            // btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE
            // 
            this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE.BackColor = System.Drawing.Color.Transparent;
            this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE.Location = new System.Drawing.Point(642, 505);
            this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE.Name = "btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE";
            this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE.Size = new System.Drawing.Size(130, 40);
            this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE.TabIndex = 15;
            this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE.Text = "btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE";
            this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE.UseVisualStyleBackColor = false;
            // 
            // lblNOTIFICATION_MANAGEMENT_LBL_DISP_NUM
            // 
            this.lblNOTIFICATION_MANAGEMENT_LBL_DISP_NUM.AutoSize = true;
            this.lblNOTIFICATION_MANAGEMENT_LBL_DISP_NUM.BackColor = System.Drawing.Color.LightYellow;
            this.lblNOTIFICATION_MANAGEMENT_LBL_DISP_NUM.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblNOTIFICATION_MANAGEMENT_LBL_DISP_NUM.Location = new System.Drawing.Point(602, 131);
            this.lblNOTIFICATION_MANAGEMENT_LBL_DISP_NUM.Name = "lblNOTIFICATION_MANAGEMENT_LBL_DISP_NUM";
            this.lblNOTIFICATION_MANAGEMENT_LBL_DISP_NUM.Size = new System.Drawing.Size(288, 15);
            this.lblNOTIFICATION_MANAGEMENT_LBL_DISP_NUM.TabIndex = 6;
            this.lblNOTIFICATION_MANAGEMENT_LBL_DISP_NUM.Text = "NOTIFICATION_MANAGEMENT_LBL_DISP_NUM";
            this.lblNOTIFICATION_MANAGEMENT_LBL_DISP_NUM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnDlgCommonBtnPrevDisp
            // 
            this.btnDlgCommonBtnPrevDisp.Location = new System.Drawing.Point(796, 150);
            this.btnDlgCommonBtnPrevDisp.Name = "btnDlgCommonBtnPrevDisp";
            this.btnDlgCommonBtnPrevDisp.Size = new System.Drawing.Size(56, 25);
            this.btnDlgCommonBtnPrevDisp.TabIndex = 8;
            this.btnDlgCommonBtnPrevDisp.Text = "btnDLG_CMN_BTN_PREV_DISP";
            this.btnDlgCommonBtnPrevDisp.UseVisualStyleBackColor = true;
            // 
            // btnDlgCommonBtnNextDisp
            // 
            this.btnDlgCommonBtnNextDisp.Location = new System.Drawing.Point(870, 150);
            this.btnDlgCommonBtnNextDisp.Name = "btnDlgCommonBtnNextDisp";
            this.btnDlgCommonBtnNextDisp.Size = new System.Drawing.Size(56, 25);
            this.btnDlgCommonBtnNextDisp.TabIndex = 9;
            this.btnDlgCommonBtnNextDisp.Text = "btnDLG_CMN_BTN_NEXT_DISP";
            this.btnDlgCommonBtnNextDisp.UseVisualStyleBackColor = true;
            // 
            // txtNOTIFICATION_MANAGEMENT_DISPLAY_RANGE
            // 
            this.txtNOTIFICATION_MANAGEMENT_DISPLAY_RANGE.Enabled = false;
            this.txtNOTIFICATION_MANAGEMENT_DISPLAY_RANGE.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtNOTIFICATION_MANAGEMENT_DISPLAY_RANGE.InputMask = "";
            this.txtNOTIFICATION_MANAGEMENT_DISPLAY_RANGE.KeyName = "NOTIFICATION_MANAGEMENT_DISPLAY_RANGE";
            this.txtNOTIFICATION_MANAGEMENT_DISPLAY_RANGE.Language = null;
            this.txtNOTIFICATION_MANAGEMENT_DISPLAY_RANGE.Location = new System.Drawing.Point(605, 152);
            this.txtNOTIFICATION_MANAGEMENT_DISPLAY_RANGE.Name = "txtNOTIFICATION_MANAGEMENT_DISPLAY_RANGE";
            this.txtNOTIFICATION_MANAGEMENT_DISPLAY_RANGE.Size = new System.Drawing.Size(167, 19);
            this.txtNOTIFICATION_MANAGEMENT_DISPLAY_RANGE.TabIndex = 7;
            this.txtNOTIFICATION_MANAGEMENT_DISPLAY_RANGE.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblNOTIFICATION_MANAGEMENT_LBL_PAGE_NUM
            // 
            this.lblNOTIFICATION_MANAGEMENT_LBL_PAGE_NUM.AutoSize = true;
            this.lblNOTIFICATION_MANAGEMENT_LBL_PAGE_NUM.BackColor = System.Drawing.Color.LightYellow;
            this.lblNOTIFICATION_MANAGEMENT_LBL_PAGE_NUM.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblNOTIFICATION_MANAGEMENT_LBL_PAGE_NUM.Location = new System.Drawing.Point(602, 76);
            this.lblNOTIFICATION_MANAGEMENT_LBL_PAGE_NUM.Name = "lblNOTIFICATION_MANAGEMENT_LBL_PAGE_NUM";
            this.lblNOTIFICATION_MANAGEMENT_LBL_PAGE_NUM.Size = new System.Drawing.Size(303, 15);
            this.lblNOTIFICATION_MANAGEMENT_LBL_PAGE_NUM.TabIndex = 2;
            this.lblNOTIFICATION_MANAGEMENT_LBL_PAGE_NUM.Text = "lblNOTIFICATION_MANAGEMENT_LBL_PAGE_NUM";
            this.lblNOTIFICATION_MANAGEMENT_LBL_PAGE_NUM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtNOTIFICATION_MANAGEMENT_PAGE_NUM
            // 
            this.txtNOTIFICATION_MANAGEMENT_PAGE_NUM.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtNOTIFICATION_MANAGEMENT_PAGE_NUM.InputMask = "";
            this.txtNOTIFICATION_MANAGEMENT_PAGE_NUM.KeyName = "NOTIFICATION_MANAGEMENT_PAGE_NUM";
            this.txtNOTIFICATION_MANAGEMENT_PAGE_NUM.Language = null;
            this.txtNOTIFICATION_MANAGEMENT_PAGE_NUM.Location = new System.Drawing.Point(604, 97);
            this.txtNOTIFICATION_MANAGEMENT_PAGE_NUM.Name = "txtNOTIFICATION_MANAGEMENT_PAGE_NUM";
            this.txtNOTIFICATION_MANAGEMENT_PAGE_NUM.Size = new System.Drawing.Size(41, 19);
            this.txtNOTIFICATION_MANAGEMENT_PAGE_NUM.TabIndex = 3;
            this.txtNOTIFICATION_MANAGEMENT_PAGE_NUM.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnDLG_CMN_BTN_DISP
            // 
            this.btnDLG_CMN_BTN_DISP.BackColor = System.Drawing.Color.Transparent;
            this.btnDLG_CMN_BTN_DISP.Location = new System.Drawing.Point(688, 96);
            this.btnDLG_CMN_BTN_DISP.Name = "btnDLG_CMN_BTN_DISP";
            this.btnDLG_CMN_BTN_DISP.Size = new System.Drawing.Size(56, 25);
            this.btnDLG_CMN_BTN_DISP.TabIndex = 5;
            this.btnDLG_CMN_BTN_DISP.Text = "btnDLG_CMN_BTN_DISP";
            this.btnDLG_CMN_BTN_DISP.UseVisualStyleBackColor = false;
            // 
            // NOTIFICATION_MANAGEMENT_LBL_MAX_PAGE_NUM
            // 
            this.NOTIFICATION_MANAGEMENT_LBL_MAX_PAGE_NUM.AutoSize = true;
            this.NOTIFICATION_MANAGEMENT_LBL_MAX_PAGE_NUM.BackColor = System.Drawing.Color.LightYellow;
            this.NOTIFICATION_MANAGEMENT_LBL_MAX_PAGE_NUM.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.NOTIFICATION_MANAGEMENT_LBL_MAX_PAGE_NUM.Location = new System.Drawing.Point(649, 100);
            this.NOTIFICATION_MANAGEMENT_LBL_MAX_PAGE_NUM.Name = "NOTIFICATION_MANAGEMENT_LBL_MAX_PAGE_NUM";
            this.NOTIFICATION_MANAGEMENT_LBL_MAX_PAGE_NUM.Size = new System.Drawing.Size(19, 15);
            this.NOTIFICATION_MANAGEMENT_LBL_MAX_PAGE_NUM.TabIndex = 4;
            this.NOTIFICATION_MANAGEMENT_LBL_MAX_PAGE_NUM.Text = "/0";
            this.NOTIFICATION_MANAGEMENT_LBL_MAX_PAGE_NUM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNOTIFICATION_MANAGEMENT_LBL_SEND_STATUS
            // 
            this.lblNOTIFICATION_MANAGEMENT_LBL_SEND_STATUS.AutoSize = true;
            this.lblNOTIFICATION_MANAGEMENT_LBL_SEND_STATUS.BackColor = System.Drawing.Color.LightYellow;
            this.lblNOTIFICATION_MANAGEMENT_LBL_SEND_STATUS.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblNOTIFICATION_MANAGEMENT_LBL_SEND_STATUS.Location = new System.Drawing.Point(12, 505);
            this.lblNOTIFICATION_MANAGEMENT_LBL_SEND_STATUS.Name = "lblNOTIFICATION_MANAGEMENT_LBL_SEND_STATUS";
            this.lblNOTIFICATION_MANAGEMENT_LBL_SEND_STATUS.Size = new System.Drawing.Size(311, 15);
            this.lblNOTIFICATION_MANAGEMENT_LBL_SEND_STATUS.TabIndex = 11;
            this.lblNOTIFICATION_MANAGEMENT_LBL_SEND_STATUS.Text = "NOTIFICATION_MANAGEMENT_LBL_SEND_STATUS";
            this.lblNOTIFICATION_MANAGEMENT_LBL_SEND_STATUS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imgSendCompIcon
            // 
            this.imgSendCompIcon.Interpolation = System.Drawing.Drawing2D.InterpolationMode.Default;
            this.imgSendCompIcon.Location = new System.Drawing.Point(0, 0);
            this.imgSendCompIcon.Margin = new System.Windows.Forms.Padding(0);
            this.imgSendCompIcon.Name = "imgSendCompIcon";
            this.imgSendCompIcon.Size = new System.Drawing.Size(16, 16);
            this.imgSendCompIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgSendCompIcon.TabIndex = 13;
            this.imgSendCompIcon.TabStop = false;
            // 
            // lblNOTIFICATION_MANAGEMENT_LBL_READ_STATUS
            // 
            this.lblNOTIFICATION_MANAGEMENT_LBL_READ_STATUS.AutoSize = true;
            this.lblNOTIFICATION_MANAGEMENT_LBL_READ_STATUS.BackColor = System.Drawing.Color.LightYellow;
            this.lblNOTIFICATION_MANAGEMENT_LBL_READ_STATUS.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblNOTIFICATION_MANAGEMENT_LBL_READ_STATUS.Location = new System.Drawing.Point(12, 525);
            this.lblNOTIFICATION_MANAGEMENT_LBL_READ_STATUS.Name = "lblNOTIFICATION_MANAGEMENT_LBL_READ_STATUS";
            this.lblNOTIFICATION_MANAGEMENT_LBL_READ_STATUS.Size = new System.Drawing.Size(310, 15);
            this.lblNOTIFICATION_MANAGEMENT_LBL_READ_STATUS.TabIndex = 13;
            this.lblNOTIFICATION_MANAGEMENT_LBL_READ_STATUS.Text = "NOTIFICATION_MANAGEMENT_LBL_READ_STATUS";
            this.lblNOTIFICATION_MANAGEMENT_LBL_READ_STATUS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imgReadIcon
            // 
            this.imgReadIcon.Interpolation = System.Drawing.Drawing2D.InterpolationMode.Default;
            this.imgReadIcon.Location = new System.Drawing.Point(0, 0);
            this.imgReadIcon.Margin = new System.Windows.Forms.Padding(0);
            this.imgReadIcon.Name = "imgReadIcon";
            this.imgReadIcon.Size = new System.Drawing.Size(16, 16);
            this.imgReadIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgReadIcon.TabIndex = 13;
            this.imgReadIcon.TabStop = false;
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
            // NOTIFICATION_LBL_STATUS_READ
            // 
            this.NOTIFICATION_LBL_STATUS_READ.AutoSize = true;
            this.NOTIFICATION_LBL_STATUS_READ.BackColor = System.Drawing.Color.LightYellow;
            this.NOTIFICATION_LBL_STATUS_READ.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.NOTIFICATION_LBL_STATUS_READ.Location = new System.Drawing.Point(19, 0);
            this.NOTIFICATION_LBL_STATUS_READ.Name = "NOTIFICATION_LBL_STATUS_READ";
            this.NOTIFICATION_LBL_STATUS_READ.Size = new System.Drawing.Size(31, 15);
            this.NOTIFICATION_LBL_STATUS_READ.TabIndex = 0;
            this.NOTIFICATION_LBL_STATUS_READ.Text = "既読";
            this.NOTIFICATION_LBL_STATUS_READ.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // NOTIFICATION_LBL_STATUS_PARTIALLY_UNREAD
            // 
            this.NOTIFICATION_LBL_STATUS_PARTIALLY_UNREAD.AutoSize = true;
            this.NOTIFICATION_LBL_STATUS_PARTIALLY_UNREAD.BackColor = System.Drawing.Color.LightYellow;
            this.NOTIFICATION_LBL_STATUS_PARTIALLY_UNREAD.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.NOTIFICATION_LBL_STATUS_PARTIALLY_UNREAD.Location = new System.Drawing.Point(80, 0);
            this.NOTIFICATION_LBL_STATUS_PARTIALLY_UNREAD.Name = "NOTIFICATION_LBL_STATUS_PARTIALLY_UNREAD";
            this.NOTIFICATION_LBL_STATUS_PARTIALLY_UNREAD.Size = new System.Drawing.Size(55, 15);
            this.NOTIFICATION_LBL_STATUS_PARTIALLY_UNREAD.TabIndex = 1;
            this.NOTIFICATION_LBL_STATUS_PARTIALLY_UNREAD.Text = "一部未読";
            this.NOTIFICATION_LBL_STATUS_PARTIALLY_UNREAD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imgPartiallyUnreadIcon
            // 
            this.imgPartiallyUnreadIcon.Interpolation = System.Drawing.Drawing2D.InterpolationMode.Default;
            this.imgPartiallyUnreadIcon.Location = new System.Drawing.Point(61, 0);
            this.imgPartiallyUnreadIcon.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.imgPartiallyUnreadIcon.Name = "imgPartiallyUnreadIcon";
            this.imgPartiallyUnreadIcon.Size = new System.Drawing.Size(16, 16);
            this.imgPartiallyUnreadIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgPartiallyUnreadIcon.TabIndex = 16;
            this.imgPartiallyUnreadIcon.TabStop = false;
            // 
            // imgSendPartiallyFailedIcon
            // 
            this.imgSendPartiallyFailedIcon.Interpolation = System.Drawing.Drawing2D.InterpolationMode.Default;
            this.imgSendPartiallyFailedIcon.Location = new System.Drawing.Point(61, 0);
            this.imgSendPartiallyFailedIcon.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.imgSendPartiallyFailedIcon.Name = "imgSendPartiallyFailedIcon";
            this.imgSendPartiallyFailedIcon.Size = new System.Drawing.Size(16, 16);
            this.imgSendPartiallyFailedIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgSendPartiallyFailedIcon.TabIndex = 17;
            this.imgSendPartiallyFailedIcon.TabStop = false;
            // 
            // NOTIFICATION_LBL_STATUS_SEND_PARTIALLY_FAILED
            // 
            this.NOTIFICATION_LBL_STATUS_SEND_PARTIALLY_FAILED.AutoSize = true;
            this.NOTIFICATION_LBL_STATUS_SEND_PARTIALLY_FAILED.BackColor = System.Drawing.Color.LightYellow;
            this.NOTIFICATION_LBL_STATUS_SEND_PARTIALLY_FAILED.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.NOTIFICATION_LBL_STATUS_SEND_PARTIALLY_FAILED.Location = new System.Drawing.Point(80, 0);
            this.NOTIFICATION_LBL_STATUS_SEND_PARTIALLY_FAILED.Name = "NOTIFICATION_LBL_STATUS_SEND_PARTIALLY_FAILED";
            this.NOTIFICATION_LBL_STATUS_SEND_PARTIALLY_FAILED.Size = new System.Drawing.Size(55, 15);
            this.NOTIFICATION_LBL_STATUS_SEND_PARTIALLY_FAILED.TabIndex = 1;
            this.NOTIFICATION_LBL_STATUS_SEND_PARTIALLY_FAILED.Text = "一部失敗";
            this.NOTIFICATION_LBL_STATUS_SEND_PARTIALLY_FAILED.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imgSendFailureIcon
            // 
            this.imgSendFailureIcon.Interpolation = System.Drawing.Drawing2D.InterpolationMode.Default;
            this.imgSendFailureIcon.Location = new System.Drawing.Point(146, 0);
            this.imgSendFailureIcon.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.imgSendFailureIcon.Name = "imgSendFailureIcon";
            this.imgSendFailureIcon.Size = new System.Drawing.Size(16, 16);
            this.imgSendFailureIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgSendFailureIcon.TabIndex = 20;
            this.imgSendFailureIcon.TabStop = false;
            // 
            // NOTIFICATION_LBL_STATUS_SEND_FAILURE
            // 
            this.NOTIFICATION_LBL_STATUS_SEND_FAILURE.AutoSize = true;
            this.NOTIFICATION_LBL_STATUS_SEND_FAILURE.BackColor = System.Drawing.Color.LightYellow;
            this.NOTIFICATION_LBL_STATUS_SEND_FAILURE.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.NOTIFICATION_LBL_STATUS_SEND_FAILURE.Location = new System.Drawing.Point(165, 0);
            this.NOTIFICATION_LBL_STATUS_SEND_FAILURE.Name = "NOTIFICATION_LBL_STATUS_SEND_FAILURE";
            this.NOTIFICATION_LBL_STATUS_SEND_FAILURE.Size = new System.Drawing.Size(31, 15);
            this.NOTIFICATION_LBL_STATUS_SEND_FAILURE.TabIndex = 2;
            this.NOTIFICATION_LBL_STATUS_SEND_FAILURE.Text = "失敗";
            this.NOTIFICATION_LBL_STATUS_SEND_FAILURE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // flowPnlSendStatus
            // 
            this.flowPnlSendStatus.AutoSize = true;
            this.flowPnlSendStatus.Controls.Add(this.imgSendCompIcon);
            this.flowPnlSendStatus.Controls.Add(this.NOTIFICATION_LBL_STATUS_SEND_COMP);
            this.flowPnlSendStatus.Controls.Add(this.imgSendPartiallyFailedIcon);
            this.flowPnlSendStatus.Controls.Add(this.NOTIFICATION_LBL_STATUS_SEND_PARTIALLY_FAILED);
            this.flowPnlSendStatus.Controls.Add(this.imgSendFailureIcon);
            this.flowPnlSendStatus.Controls.Add(this.NOTIFICATION_LBL_STATUS_SEND_FAILURE);
            this.flowPnlSendStatus.Location = new System.Drawing.Point(328, 505);
            this.flowPnlSendStatus.Name = "flowPnlSendStatus";
            this.flowPnlSendStatus.Size = new System.Drawing.Size(214, 19);
            this.flowPnlSendStatus.TabIndex = 12;
            this.flowPnlSendStatus.WrapContents = false;
            // 
            // flowPnlReadStatus
            // 
            this.flowPnlReadStatus.AutoSize = true;
            this.flowPnlReadStatus.Controls.Add(this.imgReadIcon);
            this.flowPnlReadStatus.Controls.Add(this.NOTIFICATION_LBL_STATUS_READ);
            this.flowPnlReadStatus.Controls.Add(this.imgPartiallyUnreadIcon);
            this.flowPnlReadStatus.Controls.Add(this.NOTIFICATION_LBL_STATUS_PARTIALLY_UNREAD);
            this.flowPnlReadStatus.Location = new System.Drawing.Point(327, 525);
            this.flowPnlReadStatus.Name = "flowPnlReadStatus";
            this.flowPnlReadStatus.Size = new System.Drawing.Size(142, 19);
            this.flowPnlReadStatus.TabIndex = 14;
            this.flowPnlReadStatus.WrapContents = false;
            // 
            // NotificationManagement
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(950, 560);
            this.Controls.Add(this.flowPnlReadStatus);
            this.Controls.Add(this.flowPnlSendStatus);
            this.Controls.Add(this.lblNOTIFICATION_MANAGEMENT_LBL_READ_STATUS);
            this.Controls.Add(this.lblNOTIFICATION_MANAGEMENT_LBL_SEND_STATUS);
            this.Controls.Add(this.btnDLG_CMN_BTN_DISP);
            this.Controls.Add(this.NOTIFICATION_MANAGEMENT_LBL_MAX_PAGE_NUM);
            this.Controls.Add(this.txtNOTIFICATION_MANAGEMENT_PAGE_NUM);
            this.Controls.Add(this.lblNOTIFICATION_MANAGEMENT_LBL_PAGE_NUM);
            this.Controls.Add(this.txtNOTIFICATION_MANAGEMENT_DISPLAY_RANGE);
            this.Controls.Add(this.btnDlgCommonBtnNextDisp);
            this.Controls.Add(this.btnDlgCommonBtnPrevDisp);
            this.Controls.Add(this.lblNOTIFICATION_MANAGEMENT_LBL_DISP_NUM);
            this.Controls.Add(this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE);
            this.Controls.Add(this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_NEWDATA);
            this.Controls.Add(this.gdList);
            this.Controls.Add(this.btnDlgCommonBtnClose);
            this.Controls.Add(this.lblNOTIFICATION_MANAGEMENT_LBL_HISTORY);
            this.Controls.Add(this.lblNOTIFICATION_MANAGEMENT_LBL_DISPLAY_TITLE);
            this.Name = "NotificationManagement";
            this.Text = "NotificationManagement";
            this.Shown += new System.EventHandler(this.NotificationManagement_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.gdList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSendCompIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgReadIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPartiallyUnreadIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSendPartiallyFailedIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSendFailureIcon)).EndInit();
            this.flowPnlSendStatus.ResumeLayout(false);
            this.flowPnlSendStatus.PerformLayout();
            this.flowPnlReadStatus.ResumeLayout(false);
            this.flowPnlReadStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Label lblNOTIFICATION_MANAGEMENT_LBL_HISTORY;
        private QuaviLin.Controls.BorderLabel lblNOTIFICATION_MANAGEMENT_LBL_DISPLAY_TITLE;
        private QuaviLin.Controls.IxButton btnDlgCommonBtnClose;
        private SupportTool.Ixg.Controls.IxgC1FlexGrid gdList;
        private QuaviLin.Controls.IxButton btnNOTIFICATION_MANAGEMENT_LBL_BTN_NEWDATA;
        private QuaviLin.Controls.IxButton btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE;
        public System.Windows.Forms.Label lblNOTIFICATION_MANAGEMENT_LBL_DISP_NUM;
        private QuaviLin.Controls.IxButton btnDlgCommonBtnPrevDisp;
        private QuaviLin.Controls.IxButton btnDlgCommonBtnNextDisp;
        public SupportTool.Controls.BaseTextBoxNoEdit txtNOTIFICATION_MANAGEMENT_DISPLAY_RANGE;
        public System.Windows.Forms.Label lblNOTIFICATION_MANAGEMENT_LBL_PAGE_NUM;
        public SupportTool.Controls.BaseTextBoxNoEdit txtNOTIFICATION_MANAGEMENT_PAGE_NUM;
        private QuaviLin.Controls.IxButton btnDLG_CMN_BTN_DISP;
        public System.Windows.Forms.Label NOTIFICATION_MANAGEMENT_LBL_MAX_PAGE_NUM;
        public System.Windows.Forms.Label lblNOTIFICATION_MANAGEMENT_LBL_SEND_STATUS;
        private SupportTool.Ixg.Controls.IxgImageBox imgSendCompIcon;
        public System.Windows.Forms.Label lblNOTIFICATION_MANAGEMENT_LBL_READ_STATUS;
        private SupportTool.Ixg.Controls.IxgImageBox imgReadIcon;
        public System.Windows.Forms.Label NOTIFICATION_LBL_STATUS_SEND_COMP;
        public System.Windows.Forms.Label NOTIFICATION_LBL_STATUS_READ;
        public System.Windows.Forms.Label NOTIFICATION_LBL_STATUS_PARTIALLY_UNREAD;
        private SupportTool.Ixg.Controls.IxgImageBox imgPartiallyUnreadIcon;
        private SupportTool.Ixg.Controls.IxgImageBox imgSendPartiallyFailedIcon;
        public System.Windows.Forms.Label NOTIFICATION_LBL_STATUS_SEND_PARTIALLY_FAILED;
        private SupportTool.Ixg.Controls.IxgImageBox imgSendFailureIcon;
        public System.Windows.Forms.Label NOTIFICATION_LBL_STATUS_SEND_FAILURE;
        private System.Windows.Forms.FlowLayoutPanel flowPnlSendStatus;
        private System.Windows.Forms.FlowLayoutPanel flowPnlReadStatus;
    }
}
