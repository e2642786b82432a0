namespace SupportTool.Ixg.Dialogs
{
    partial class NotificationHistoryDetails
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotificationHistoryDetails));
            this.lblSEND_HISTORY_MESSAGE_LBL_DISPLAY_TITLE = new QuaviLin.Controls.BorderLabel();
            this.btnDlgCommonBtnClose = new QuaviLin.Controls.IxButton();
            this.gdList = new SupportTool.Ixg.Controls.IxgC1FlexGrid();
            this.btnDlgCommonBtnDelete = new QuaviLin.Controls.IxButton();
            this.lblSEND_MESSAGE_LBL_SEND_DATETIME = new System.Windows.Forms.Label();
            this.txtSEND_MESSAGE_LBL_TEXTBOX_IMAGE = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblSEND_MESSAGE_LBL_IMAGE = new System.Windows.Forms.Label();
            this.lblSEND_MESSAGE_TEXT = new System.Windows.Forms.Label();
            this.txtSEND_MESSAGE_TEXTBOX_TEXT = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblSEND_MESSAGE_SUBJECT = new System.Windows.Forms.Label();
            this.txtSEND_MESSAGE_SUBJECT = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.cmbSEND_MESSAGE_LANGUAGE_KBN = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.lblSEND_MESSAGE_LANGUAGE_KBN = new System.Windows.Forms.Label();
            this.NOTIFICATION_LBL_STATUS_SEND_COMP = new System.Windows.Forms.Label();
            this.NOTIFICATION_LBL_STATUS_READ = new System.Windows.Forms.Label();
            this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE = new QuaviLin.Controls.IxButton();
            this.btnSEND_HISTORY_LBL_BTN_REUSE = new QuaviLin.Controls.IxButton();
            this.btnSEND_HISTORY_LBL_BTN_RESEND = new QuaviLin.Controls.IxButton();
            this.lblSEND_HISTORY_LBL_SEND_STATUS = new System.Windows.Forms.Label();
            this.lblSEND_HISTORY_LBL_READ_STATUS = new System.Windows.Forms.Label();
            this.imgSendCompIcon = new SupportTool.Ixg.Controls.IxgImageBox();
            this.imgReadIcon = new SupportTool.Ixg.Controls.IxgImageBox();
            this.pnlSpacer = new System.Windows.Forms.Panel();
            this.btnDLG_CMN_BTN_PREVIEW = new QuaviLin.Controls.IxButton();
            this.imgSendFailureIcon = new SupportTool.Ixg.Controls.IxgImageBox();
            this.NOTIFICATION_LBL_STATUS_SEND_FAILURE = new System.Windows.Forms.Label();
            this.NOTIFICATION_LBL_STATUS_PARTIALLY_UNREAD = new System.Windows.Forms.Label();
            this.imgPartiallyUnreadIcon = new SupportTool.Ixg.Controls.IxgImageBox();
            this.imgSendPartiallyFailedIcon = new SupportTool.Ixg.Controls.IxgImageBox();
            this.NOTIFICATION_LBL_STATUS_SEND_PARTIALLY_FAILED = new System.Windows.Forms.Label();
            this.flowPnlReadStatus = new System.Windows.Forms.FlowLayoutPanel();
            this.flowPnlSendStatus = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.gdList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSendCompIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgReadIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSendFailureIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPartiallyUnreadIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSendPartiallyFailedIcon)).BeginInit();
            this.flowPnlReadStatus.SuspendLayout();
            this.flowPnlSendStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSEND_HISTORY_MESSAGE_LBL_DISPLAY_TITLE
            // 
            this.lblSEND_HISTORY_MESSAGE_LBL_DISPLAY_TITLE.BorderThickness = 2F;
            this.lblSEND_HISTORY_MESSAGE_LBL_DISPLAY_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSEND_HISTORY_MESSAGE_LBL_DISPLAY_TITLE.Location = new System.Drawing.Point(15, 17);
            this.lblSEND_HISTORY_MESSAGE_LBL_DISPLAY_TITLE.Name = "lblSEND_HISTORY_MESSAGE_LBL_DISPLAY_TITLE";
            this.lblSEND_HISTORY_MESSAGE_LBL_DISPLAY_TITLE.Size = new System.Drawing.Size(937, 43);
            this.lblSEND_HISTORY_MESSAGE_LBL_DISPLAY_TITLE.TabIndex = 0;
            this.lblSEND_HISTORY_MESSAGE_LBL_DISPLAY_TITLE.Text = "lblSEND_HISTORY_MESSAGE_LBL_DISPLAY_TITLE";
            this.lblSEND_HISTORY_MESSAGE_LBL_DISPLAY_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDlgCommonBtnClose
            // 
            this.btnDlgCommonBtnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnDlgCommonBtnClose.Location = new System.Drawing.Point(817, 658);
            this.btnDlgCommonBtnClose.Name = "btnDlgCommonBtnClose";
            this.btnDlgCommonBtnClose.Size = new System.Drawing.Size(130, 40);
            this.btnDlgCommonBtnClose.TabIndex = 20;
            this.btnDlgCommonBtnClose.Text = "btnDLG_CMN_BTN_CLOSE";
            this.btnDlgCommonBtnClose.UseVisualStyleBackColor = true;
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
            this.gdList.Location = new System.Drawing.Point(19, 378);
            this.gdList.Name = "gdList";
            this.gdList.NullEmptyString = ";";
            this.gdList.Rows.DefaultSize = 25;
            this.gdList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdList.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.gdList.Size = new System.Drawing.Size(928, 267);
            this.gdList.StyleInfo = resources.GetString("gdList.StyleInfo");
            this.gdList.TabIndex = 16;
            this.gdList.UseCompatibleTextRendering = true;
            // 
            // btnDlgCommonBtnDelete
            // 
            this.btnDlgCommonBtnDelete.BackColor = System.Drawing.Color.Transparent;
            this.btnDlgCommonBtnDelete.Location = new System.Drawing.Point(676, 658);
            this.btnDlgCommonBtnDelete.Name = "btnDlgCommonBtnDelete";
            this.btnDlgCommonBtnDelete.Size = new System.Drawing.Size(130, 40);
            this.btnDlgCommonBtnDelete.TabIndex = 19;
            this.btnDlgCommonBtnDelete.Text = "btnDLG_CMN_BTN_DELETE";
            this.btnDlgCommonBtnDelete.UseVisualStyleBackColor = true;
            // 
            // lblSEND_MESSAGE_LBL_SEND_DATETIME
            // 
            this.lblSEND_MESSAGE_LBL_SEND_DATETIME.AutoSize = true;
            this.lblSEND_MESSAGE_LBL_SEND_DATETIME.BackColor = System.Drawing.Color.LightYellow;
            this.lblSEND_MESSAGE_LBL_SEND_DATETIME.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSEND_MESSAGE_LBL_SEND_DATETIME.Location = new System.Drawing.Point(18, 73);
            this.lblSEND_MESSAGE_LBL_SEND_DATETIME.Name = "lblSEND_MESSAGE_LBL_SEND_DATETIME";
            this.lblSEND_MESSAGE_LBL_SEND_DATETIME.Size = new System.Drawing.Size(254, 15);
            this.lblSEND_MESSAGE_LBL_SEND_DATETIME.TabIndex = 1;
            this.lblSEND_MESSAGE_LBL_SEND_DATETIME.Text = "lblSEND_MESSAGE_LBL_SEND_DATETIME";
            this.lblSEND_MESSAGE_LBL_SEND_DATETIME.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSEND_MESSAGE_LBL_TEXTBOX_IMAGE
            // 
            this.txtSEND_MESSAGE_LBL_TEXTBOX_IMAGE.InputMask = "";
            this.txtSEND_MESSAGE_LBL_TEXTBOX_IMAGE.KeyName = "SEND_MESSAGE_LBL_TEXTBOX_IMAGE";
            this.txtSEND_MESSAGE_LBL_TEXTBOX_IMAGE.Language = null;
            this.txtSEND_MESSAGE_LBL_TEXTBOX_IMAGE.Location = new System.Drawing.Point(21, 299);
            this.txtSEND_MESSAGE_LBL_TEXTBOX_IMAGE.Name = "txtSEND_MESSAGE_LBL_TEXTBOX_IMAGE";
            this.txtSEND_MESSAGE_LBL_TEXTBOX_IMAGE.ReadOnly = true;
            this.txtSEND_MESSAGE_LBL_TEXTBOX_IMAGE.Size = new System.Drawing.Size(776, 19);
            this.txtSEND_MESSAGE_LBL_TEXTBOX_IMAGE.TabIndex = 9;
            // 
            // lblSEND_MESSAGE_LBL_IMAGE
            // 
            this.lblSEND_MESSAGE_LBL_IMAGE.AutoSize = true;
            this.lblSEND_MESSAGE_LBL_IMAGE.BackColor = System.Drawing.Color.LightYellow;
            this.lblSEND_MESSAGE_LBL_IMAGE.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSEND_MESSAGE_LBL_IMAGE.Location = new System.Drawing.Point(18, 281);
            this.lblSEND_MESSAGE_LBL_IMAGE.Name = "lblSEND_MESSAGE_LBL_IMAGE";
            this.lblSEND_MESSAGE_LBL_IMAGE.Size = new System.Drawing.Size(192, 15);
            this.lblSEND_MESSAGE_LBL_IMAGE.TabIndex = 8;
            this.lblSEND_MESSAGE_LBL_IMAGE.Text = "lblSEND_MESSAGE_LBL_IMAGE";
            this.lblSEND_MESSAGE_LBL_IMAGE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSEND_MESSAGE_TEXT
            // 
            this.lblSEND_MESSAGE_TEXT.AutoSize = true;
            this.lblSEND_MESSAGE_TEXT.BackColor = System.Drawing.Color.LightYellow;
            this.lblSEND_MESSAGE_TEXT.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSEND_MESSAGE_TEXT.Location = new System.Drawing.Point(18, 186);
            this.lblSEND_MESSAGE_TEXT.Name = "lblSEND_MESSAGE_TEXT";
            this.lblSEND_MESSAGE_TEXT.Size = new System.Drawing.Size(155, 15);
            this.lblSEND_MESSAGE_TEXT.TabIndex = 6;
            this.lblSEND_MESSAGE_TEXT.Text = "lblSEND_MESSAGE_TEXT";
            this.lblSEND_MESSAGE_TEXT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSEND_MESSAGE_TEXTBOX_TEXT
            // 
            this.txtSEND_MESSAGE_TEXTBOX_TEXT.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtSEND_MESSAGE_TEXTBOX_TEXT.InputMask = "";
            this.txtSEND_MESSAGE_TEXTBOX_TEXT.KeyName = "SEND_MESSAGE_TEXTBOX_TEXT";
            this.txtSEND_MESSAGE_TEXTBOX_TEXT.Language = null;
            this.txtSEND_MESSAGE_TEXTBOX_TEXT.Location = new System.Drawing.Point(21, 204);
            this.txtSEND_MESSAGE_TEXTBOX_TEXT.Multiline = true;
            this.txtSEND_MESSAGE_TEXTBOX_TEXT.Name = "txtSEND_MESSAGE_TEXTBOX_TEXT";
            this.txtSEND_MESSAGE_TEXTBOX_TEXT.ReadOnly = true;
            this.txtSEND_MESSAGE_TEXTBOX_TEXT.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSEND_MESSAGE_TEXTBOX_TEXT.Size = new System.Drawing.Size(926, 71);
            this.txtSEND_MESSAGE_TEXTBOX_TEXT.TabIndex = 7;
            // 
            // lblSEND_MESSAGE_SUBJECT
            // 
            this.lblSEND_MESSAGE_SUBJECT.AutoSize = true;
            this.lblSEND_MESSAGE_SUBJECT.BackColor = System.Drawing.Color.LightYellow;
            this.lblSEND_MESSAGE_SUBJECT.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSEND_MESSAGE_SUBJECT.Location = new System.Drawing.Point(18, 140);
            this.lblSEND_MESSAGE_SUBJECT.Name = "lblSEND_MESSAGE_SUBJECT";
            this.lblSEND_MESSAGE_SUBJECT.Size = new System.Drawing.Size(177, 15);
            this.lblSEND_MESSAGE_SUBJECT.TabIndex = 4;
            this.lblSEND_MESSAGE_SUBJECT.Text = "lblSEND_MESSAGE_SUBJECT";
            this.lblSEND_MESSAGE_SUBJECT.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSEND_MESSAGE_SUBJECT
            // 
            this.txtSEND_MESSAGE_SUBJECT.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtSEND_MESSAGE_SUBJECT.InputMask = "";
            this.txtSEND_MESSAGE_SUBJECT.KeyName = "SEND_MESSAGE_SUBJECT";
            this.txtSEND_MESSAGE_SUBJECT.Language = null;
            this.txtSEND_MESSAGE_SUBJECT.Location = new System.Drawing.Point(21, 158);
            this.txtSEND_MESSAGE_SUBJECT.Name = "txtSEND_MESSAGE_SUBJECT";
            this.txtSEND_MESSAGE_SUBJECT.ReadOnly = true;
            this.txtSEND_MESSAGE_SUBJECT.Size = new System.Drawing.Size(926, 19);
            this.txtSEND_MESSAGE_SUBJECT.TabIndex = 5;
            // 
            // cmbSEND_MESSAGE_LANGUAGE_KBN
            // 
            this.cmbSEND_MESSAGE_LANGUAGE_KBN.BackColor = System.Drawing.Color.White;
            this.cmbSEND_MESSAGE_LANGUAGE_KBN.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSEND_MESSAGE_LANGUAGE_KBN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSEND_MESSAGE_LANGUAGE_KBN.Enabled = false;
            this.cmbSEND_MESSAGE_LANGUAGE_KBN.FormattingEnabled = true;
            this.cmbSEND_MESSAGE_LANGUAGE_KBN.KeyName = "";
            this.cmbSEND_MESSAGE_LANGUAGE_KBN.Location = new System.Drawing.Point(21, 112);
            this.cmbSEND_MESSAGE_LANGUAGE_KBN.Name = "cmbSEND_MESSAGE_LANGUAGE_KBN";
            this.cmbSEND_MESSAGE_LANGUAGE_KBN.Size = new System.Drawing.Size(216, 20);
            this.cmbSEND_MESSAGE_LANGUAGE_KBN.TabIndex = 3;
            // 
            // lblSEND_MESSAGE_LANGUAGE_KBN
            // 
            this.lblSEND_MESSAGE_LANGUAGE_KBN.AutoSize = true;
            this.lblSEND_MESSAGE_LANGUAGE_KBN.BackColor = System.Drawing.Color.LightYellow;
            this.lblSEND_MESSAGE_LANGUAGE_KBN.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSEND_MESSAGE_LANGUAGE_KBN.Location = new System.Drawing.Point(18, 93);
            this.lblSEND_MESSAGE_LANGUAGE_KBN.Name = "lblSEND_MESSAGE_LANGUAGE_KBN";
            this.lblSEND_MESSAGE_LANGUAGE_KBN.Size = new System.Drawing.Size(222, 15);
            this.lblSEND_MESSAGE_LANGUAGE_KBN.TabIndex = 2;
            this.lblSEND_MESSAGE_LANGUAGE_KBN.Text = "lblSEND_MESSAGE_LANGUAGE_KBN";
            this.lblSEND_MESSAGE_LANGUAGE_KBN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            // btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE
            // 
            this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE.BackColor = System.Drawing.Color.Transparent;
            this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE.Location = new System.Drawing.Point(817, 329);
            this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE.Name = "btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE";
            this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE.Size = new System.Drawing.Size(130, 40);
            this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE.TabIndex = 15;
            this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE.Text = "btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE";
            this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE.UseVisualStyleBackColor = true;
            // 
            // btnSEND_HISTORY_LBL_BTN_REUSE
            // 
            this.btnSEND_HISTORY_LBL_BTN_REUSE.BackColor = System.Drawing.Color.Transparent;
            this.btnSEND_HISTORY_LBL_BTN_REUSE.Location = new System.Drawing.Point(19, 658);
            this.btnSEND_HISTORY_LBL_BTN_REUSE.Name = "btnSEND_HISTORY_LBL_BTN_REUSE";
            this.btnSEND_HISTORY_LBL_BTN_REUSE.Size = new System.Drawing.Size(130, 40);
            this.btnSEND_HISTORY_LBL_BTN_REUSE.TabIndex = 17;
            this.btnSEND_HISTORY_LBL_BTN_REUSE.Text = "btnSEND_HISTORY_LBL_BTN_REUSE";
            this.btnSEND_HISTORY_LBL_BTN_REUSE.UseVisualStyleBackColor = true;
            // 
            // btnSEND_HISTORY_LBL_BTN_RESEND
            // 
            this.btnSEND_HISTORY_LBL_BTN_RESEND.BackColor = System.Drawing.Color.Transparent;
            this.btnSEND_HISTORY_LBL_BTN_RESEND.Location = new System.Drawing.Point(395, 658);
            this.btnSEND_HISTORY_LBL_BTN_RESEND.Name = "btnSEND_HISTORY_LBL_BTN_RESEND";
            this.btnSEND_HISTORY_LBL_BTN_RESEND.Size = new System.Drawing.Size(231, 40);
            this.btnSEND_HISTORY_LBL_BTN_RESEND.TabIndex = 18;
            this.btnSEND_HISTORY_LBL_BTN_RESEND.Text = "btnSEND_HISTORY_LBL_BTN_RESEND";
            this.btnSEND_HISTORY_LBL_BTN_RESEND.UseVisualStyleBackColor = true;
            // 
            // lblSEND_HISTORY_LBL_SEND_STATUS
            // 
            this.lblSEND_HISTORY_LBL_SEND_STATUS.AutoSize = true;
            this.lblSEND_HISTORY_LBL_SEND_STATUS.BackColor = System.Drawing.Color.LightYellow;
            this.lblSEND_HISTORY_LBL_SEND_STATUS.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSEND_HISTORY_LBL_SEND_STATUS.Location = new System.Drawing.Point(18, 329);
            this.lblSEND_HISTORY_LBL_SEND_STATUS.Name = "lblSEND_HISTORY_LBL_SEND_STATUS";
            this.lblSEND_HISTORY_LBL_SEND_STATUS.Size = new System.Drawing.Size(225, 15);
            this.lblSEND_HISTORY_LBL_SEND_STATUS.TabIndex = 11;
            this.lblSEND_HISTORY_LBL_SEND_STATUS.Text = "SEND_HISTORY_LBL_SEND_STATUS";
            this.lblSEND_HISTORY_LBL_SEND_STATUS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSEND_HISTORY_LBL_READ_STATUS
            // 
            this.lblSEND_HISTORY_LBL_READ_STATUS.AutoSize = true;
            this.lblSEND_HISTORY_LBL_READ_STATUS.BackColor = System.Drawing.Color.LightYellow;
            this.lblSEND_HISTORY_LBL_READ_STATUS.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSEND_HISTORY_LBL_READ_STATUS.Location = new System.Drawing.Point(18, 349);
            this.lblSEND_HISTORY_LBL_READ_STATUS.Name = "lblSEND_HISTORY_LBL_READ_STATUS";
            this.lblSEND_HISTORY_LBL_READ_STATUS.Size = new System.Drawing.Size(224, 15);
            this.lblSEND_HISTORY_LBL_READ_STATUS.TabIndex = 13;
            this.lblSEND_HISTORY_LBL_READ_STATUS.Text = "SEND_HISTORY_LBL_READ_STATUS";
            this.lblSEND_HISTORY_LBL_READ_STATUS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imgSendCompIcon
            // 
            this.imgSendCompIcon.Interpolation = System.Drawing.Drawing2D.InterpolationMode.Default;
            this.imgSendCompIcon.Location = new System.Drawing.Point(0, 0);
            this.imgSendCompIcon.Margin = new System.Windows.Forms.Padding(0);
            this.imgSendCompIcon.Name = "imgSendCompIcon";
            this.imgSendCompIcon.Size = new System.Drawing.Size(16, 16);
            this.imgSendCompIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgSendCompIcon.TabIndex = 20;
            this.imgSendCompIcon.TabStop = false;
            // 
            // imgReadIcon
            // 
            this.imgReadIcon.Interpolation = System.Drawing.Drawing2D.InterpolationMode.Default;
            this.imgReadIcon.Location = new System.Drawing.Point(0, 0);
            this.imgReadIcon.Margin = new System.Windows.Forms.Padding(0);
            this.imgReadIcon.Name = "imgReadIcon";
            this.imgReadIcon.Size = new System.Drawing.Size(16, 16);
            this.imgReadIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgReadIcon.TabIndex = 21;
            this.imgReadIcon.TabStop = false;
            // 
            // pnlSpacer
            // 
            this.pnlSpacer.Location = new System.Drawing.Point(3, 692);
            this.pnlSpacer.Name = "pnlSpacer";
            this.pnlSpacer.Size = new System.Drawing.Size(192, 16);
            this.pnlSpacer.TabIndex = 260;
            // 
            // btnDLG_CMN_BTN_PREVIEW
            // 
            this.btnDLG_CMN_BTN_PREVIEW.BackColor = System.Drawing.Color.Transparent;
            this.btnDLG_CMN_BTN_PREVIEW.Location = new System.Drawing.Point(797, 298);
            this.btnDLG_CMN_BTN_PREVIEW.Name = "btnDLG_CMN_BTN_PREVIEW";
            this.btnDLG_CMN_BTN_PREVIEW.Size = new System.Drawing.Size(115, 25);
            this.btnDLG_CMN_BTN_PREVIEW.TabIndex = 10;
            this.btnDLG_CMN_BTN_PREVIEW.Text = "btnDLG_CMN_BTN_PREVIEW";
            this.btnDLG_CMN_BTN_PREVIEW.UseVisualStyleBackColor = true;
            // 
            // imgSendFailureIcon
            // 
            this.imgSendFailureIcon.Interpolation = System.Drawing.Drawing2D.InterpolationMode.Default;
            this.imgSendFailureIcon.Location = new System.Drawing.Point(146, 0);
            this.imgSendFailureIcon.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.imgSendFailureIcon.Name = "imgSendFailureIcon";
            this.imgSendFailureIcon.Size = new System.Drawing.Size(16, 16);
            this.imgSendFailureIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgSendFailureIcon.TabIndex = 266;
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
            this.imgPartiallyUnreadIcon.TabIndex = 263;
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
            this.imgSendPartiallyFailedIcon.TabIndex = 265;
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
            // flowPnlReadStatus
            // 
            this.flowPnlReadStatus.AutoSize = true;
            this.flowPnlReadStatus.Controls.Add(this.imgReadIcon);
            this.flowPnlReadStatus.Controls.Add(this.NOTIFICATION_LBL_STATUS_READ);
            this.flowPnlReadStatus.Controls.Add(this.imgPartiallyUnreadIcon);
            this.flowPnlReadStatus.Controls.Add(this.NOTIFICATION_LBL_STATUS_PARTIALLY_UNREAD);
            this.flowPnlReadStatus.Location = new System.Drawing.Point(249, 349);
            this.flowPnlReadStatus.Name = "flowPnlReadStatus";
            this.flowPnlReadStatus.Size = new System.Drawing.Size(214, 19);
            this.flowPnlReadStatus.TabIndex = 14;
            this.flowPnlReadStatus.WrapContents = false;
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
            this.flowPnlSendStatus.Location = new System.Drawing.Point(249, 329);
            this.flowPnlSendStatus.Name = "flowPnlSendStatus";
            this.flowPnlSendStatus.Size = new System.Drawing.Size(214, 19);
            this.flowPnlSendStatus.TabIndex = 12;
            this.flowPnlSendStatus.WrapContents = false;
            // 
            // NotificationHistoryDetails
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1007, 661);
            this.Controls.Add(this.flowPnlReadStatus);
            this.Controls.Add(this.flowPnlSendStatus);
            this.Controls.Add(this.btnDLG_CMN_BTN_PREVIEW);
            this.Controls.Add(this.lblSEND_HISTORY_LBL_READ_STATUS);
            this.Controls.Add(this.lblSEND_HISTORY_LBL_SEND_STATUS);
            this.Controls.Add(this.btnSEND_HISTORY_LBL_BTN_RESEND);
            this.Controls.Add(this.btnSEND_HISTORY_LBL_BTN_REUSE);
            this.Controls.Add(this.btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE);
            this.Controls.Add(this.txtSEND_MESSAGE_LBL_TEXTBOX_IMAGE);
            this.Controls.Add(this.lblSEND_MESSAGE_LBL_IMAGE);
            this.Controls.Add(this.lblSEND_MESSAGE_TEXT);
            this.Controls.Add(this.txtSEND_MESSAGE_TEXTBOX_TEXT);
            this.Controls.Add(this.lblSEND_MESSAGE_SUBJECT);
            this.Controls.Add(this.txtSEND_MESSAGE_SUBJECT);
            this.Controls.Add(this.cmbSEND_MESSAGE_LANGUAGE_KBN);
            this.Controls.Add(this.lblSEND_MESSAGE_LANGUAGE_KBN);
            this.Controls.Add(this.lblSEND_MESSAGE_LBL_SEND_DATETIME);
            this.Controls.Add(this.btnDlgCommonBtnDelete);
            this.Controls.Add(this.btnDlgCommonBtnClose);
            this.Controls.Add(this.lblSEND_HISTORY_MESSAGE_LBL_DISPLAY_TITLE);
            this.Controls.Add(this.gdList);
            this.Controls.Add(this.pnlSpacer);
            this.MaximumSize = new System.Drawing.Size(0, 0);
            this.Name = "NotificationHistoryDetails";
            this.Text = "NotificationHistoryDetails";
            this.Shown += new System.EventHandler(this.NotificationHistoryDetails_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.gdList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSendCompIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgReadIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSendFailureIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgPartiallyUnreadIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSendPartiallyFailedIcon)).EndInit();
            this.flowPnlReadStatus.ResumeLayout(false);
            this.flowPnlReadStatus.PerformLayout();
            this.flowPnlSendStatus.ResumeLayout(false);
            this.flowPnlSendStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private QuaviLin.Controls.BorderLabel lblSEND_HISTORY_MESSAGE_LBL_DISPLAY_TITLE;
        private QuaviLin.Controls.IxButton btnDlgCommonBtnClose;
        private SupportTool.Ixg.Controls.IxgC1FlexGrid gdList;
        private QuaviLin.Controls.IxButton btnDlgCommonBtnDelete;
        public System.Windows.Forms.Label lblSEND_MESSAGE_LBL_SEND_DATETIME;
        private SupportTool.Controls.BaseTextBoxNoEdit txtSEND_MESSAGE_LBL_TEXTBOX_IMAGE;
        public System.Windows.Forms.Label lblSEND_MESSAGE_LBL_IMAGE;
        public System.Windows.Forms.Label lblSEND_MESSAGE_TEXT;
        public SupportTool.Controls.BaseTextBoxNoEdit txtSEND_MESSAGE_TEXTBOX_TEXT;
        public System.Windows.Forms.Label lblSEND_MESSAGE_SUBJECT;
        public SupportTool.Controls.BaseTextBoxNoEdit txtSEND_MESSAGE_SUBJECT;
        private SupportTool.Controls.BaseComboBoxNoEdit cmbSEND_MESSAGE_LANGUAGE_KBN;
        public System.Windows.Forms.Label lblSEND_MESSAGE_LANGUAGE_KBN;
        public System.Windows.Forms.Label NOTIFICATION_LBL_STATUS_SEND_COMP;
        public System.Windows.Forms.Label NOTIFICATION_LBL_STATUS_READ;
        private QuaviLin.Controls.IxButton btnNOTIFICATION_MANAGEMENT_LBL_BTN_UPDATE;
        private QuaviLin.Controls.IxButton btnSEND_HISTORY_LBL_BTN_REUSE;
        private QuaviLin.Controls.IxButton btnSEND_HISTORY_LBL_BTN_RESEND;
        public System.Windows.Forms.Label lblSEND_HISTORY_LBL_SEND_STATUS;
        public System.Windows.Forms.Label lblSEND_HISTORY_LBL_READ_STATUS;
        private SupportTool.Ixg.Controls.IxgImageBox imgSendCompIcon;
        private SupportTool.Ixg.Controls.IxgImageBox imgReadIcon;
        private System.Windows.Forms.Panel pnlSpacer;
        private QuaviLin.Controls.IxButton btnDLG_CMN_BTN_PREVIEW;
        private SupportTool.Ixg.Controls.IxgImageBox imgSendFailureIcon;
        public System.Windows.Forms.Label NOTIFICATION_LBL_STATUS_SEND_FAILURE;
        public System.Windows.Forms.Label NOTIFICATION_LBL_STATUS_PARTIALLY_UNREAD;
        private SupportTool.Ixg.Controls.IxgImageBox imgPartiallyUnreadIcon;
        private SupportTool.Ixg.Controls.IxgImageBox imgSendPartiallyFailedIcon;
        public System.Windows.Forms.Label NOTIFICATION_LBL_STATUS_SEND_PARTIALLY_FAILED;
        private System.Windows.Forms.FlowLayoutPanel flowPnlReadStatus;
        private System.Windows.Forms.FlowLayoutPanel flowPnlSendStatus;
    }
}
