namespace SupportTool.Dialogs
{
    partial class AppVersion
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppVersion));
            this.btnClose = new QuaviLin.Controls.IxButton();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblVersionTitle = new System.Windows.Forms.Label();
            this.rctTitle = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.shcTitle = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblVER_CONSTRUCTION_COMPANY_INFO = new System.Windows.Forms.Label();
            this.txtConstructionInfo = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.txtManagementInfo = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblVER_MANAGEMENT_COMPANY_INFO = new System.Windows.Forms.Label();
            this.lblVER_QR_CODE_COMPANY_INFO = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnClose.Location = new System.Drawing.Point(368, 550);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(95, 40);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "閉じる";
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // lblCopyright
            // 
            this.lblCopyright.Location = new System.Drawing.Point(104, 120);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(275, 64);
            this.lblCopyright.TabIndex = 2;
            this.lblCopyright.Text = "Copyright© XXXX-XXXX Valbeto Co.,Ltd. All Rights reserved.";
            this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVersionTitle
            // 
            this.lblVersionTitle.Location = new System.Drawing.Point(12, 88);
            this.lblVersionTitle.Name = "lblVersionTitle";
            this.lblVersionTitle.Size = new System.Drawing.Size(460, 24);
            this.lblVersionTitle.TabIndex = 4;
            this.lblVersionTitle.Text = "ﾊﾞｰｼﾞｮﾝ";
            this.lblVersionTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rctTitle
            // 
            this.rctTitle.BorderColor = System.Drawing.Color.DarkOrange;
            this.rctTitle.BorderWidth = 2;
            this.rctTitle.Location = new System.Drawing.Point(15, 17);
            this.rctTitle.Name = "Rect2";
            this.rctTitle.Size = new System.Drawing.Size(451, 45);
            // 
            // shcTitle
            // 
            this.shcTitle.Location = new System.Drawing.Point(0, 0);
            this.shcTitle.Margin = new System.Windows.Forms.Padding(0);
            this.shcTitle.Name = "shcTitle";
            this.shcTitle.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.rctTitle});
            this.shcTitle.Size = new System.Drawing.Size(484, 606);
            this.shcTitle.TabIndex = 5;
            this.shcTitle.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.Location = new System.Drawing.Point(16, 18);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(448, 43);
            this.lblTitle.TabIndex = 7;
            this.lblTitle.Text = "ﾊﾞｰｼﾞｮﾝ情報";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblVER_CONSTRUCTION_COMPANY_INFO
            // 
            this.lblVER_CONSTRUCTION_COMPANY_INFO.AutoSize = true;
            this.lblVER_CONSTRUCTION_COMPANY_INFO.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblVER_CONSTRUCTION_COMPANY_INFO.Location = new System.Drawing.Point(12, 187);
            this.lblVER_CONSTRUCTION_COMPANY_INFO.Name = "lblVER_CONSTRUCTION_COMPANY_INFO";
            this.lblVER_CONSTRUCTION_COMPANY_INFO.Size = new System.Drawing.Size(112, 15);
            this.lblVER_CONSTRUCTION_COMPANY_INFO.TabIndex = 8;
            this.lblVER_CONSTRUCTION_COMPANY_INFO.Text = "●施工会社情報";
            // 
            // txtConstructionInfo
            // 
            this.txtConstructionInfo.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtConstructionInfo.InputMask = "";
            this.txtConstructionInfo.KeyName = "";
            this.txtConstructionInfo.Location = new System.Drawing.Point(15, 212);
            this.txtConstructionInfo.Multiline = true;
            this.txtConstructionInfo.Name = "txtConstructionInfo";
            this.txtConstructionInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtConstructionInfo.ShortcutsEnabled = false;
            this.txtConstructionInfo.Size = new System.Drawing.Size(449, 136);
            this.txtConstructionInfo.TabIndex = 11;
            this.txtConstructionInfo.Text = "";
            this.txtConstructionInfo.WordWrap = false;
            // 
            // txtManagementInfo
            // 
            this.txtManagementInfo.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtManagementInfo.InputMask = "";
            this.txtManagementInfo.KeyName = "";
            this.txtManagementInfo.Location = new System.Drawing.Point(16, 384);
            this.txtManagementInfo.Multiline = true;
            this.txtManagementInfo.Name = "txtManagementInfo";
            this.txtManagementInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtManagementInfo.ShortcutsEnabled = false;
            this.txtManagementInfo.Size = new System.Drawing.Size(448, 136);
            this.txtManagementInfo.TabIndex = 13;
            this.txtManagementInfo.Text = "";
            this.txtManagementInfo.WordWrap = false;
            // 
            // lblVER_MANAGEMENT_COMPANY_INFO
            // 
            this.lblVER_MANAGEMENT_COMPANY_INFO.AutoSize = true;
            this.lblVER_MANAGEMENT_COMPANY_INFO.Font = new System.Drawing.Font("MS UI Gothic", 11.25F);
            this.lblVER_MANAGEMENT_COMPANY_INFO.Location = new System.Drawing.Point(13, 359);
            this.lblVER_MANAGEMENT_COMPANY_INFO.Name = "lblVER_MANAGEMENT_COMPANY_INFO";
            this.lblVER_MANAGEMENT_COMPANY_INFO.Size = new System.Drawing.Size(112, 15);
            this.lblVER_MANAGEMENT_COMPANY_INFO.TabIndex = 12;
            this.lblVER_MANAGEMENT_COMPANY_INFO.Text = "●管理会社情報";
            // 
            // lblVER_QR_CODE_COMPANY_INFO
            // 
            this.lblVER_QR_CODE_COMPANY_INFO.AutoSize = true;
            this.lblVER_QR_CODE_COMPANY_INFO.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.lblVER_QR_CODE_COMPANY_INFO.Location = new System.Drawing.Point(18, 527);
            this.lblVER_QR_CODE_COMPANY_INFO.Name = "lblVER_QR_CODE_COMPANY_INFO";
            this.lblVER_QR_CODE_COMPANY_INFO.Size = new System.Drawing.Size(277, 12);
            this.lblVER_QR_CODE_COMPANY_INFO.TabIndex = 14;
            this.lblVER_QR_CODE_COMPANY_INFO.Text = "※QRコードは株式会社デンソーウェーブの登録商標です。";
            // 
            // AppVersion
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(484, 606);
            this.Controls.Add(this.lblVER_QR_CODE_COMPANY_INFO);
            this.Controls.Add(this.txtManagementInfo);
            this.Controls.Add(this.lblVER_MANAGEMENT_COMPANY_INFO);
            this.Controls.Add(this.txtConstructionInfo);
            this.Controls.Add(this.lblVER_CONSTRUCTION_COMPANY_INFO);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblVersionTitle);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.shcTitle);
            this.Font = new System.Drawing.Font("MS UI Gothic", 11.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(1500, 700);
            this.Name = "AppVersion";
            this.Text = "AppVersion";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private QuaviLin.Controls.IxButton btnClose;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.Label lblVersionTitle;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rctTitle;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shcTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblVER_CONSTRUCTION_COMPANY_INFO;
        private SupportTool.Controls.BaseTextBoxNoEdit txtConstructionInfo;
        private SupportTool.Controls.BaseTextBoxNoEdit txtManagementInfo;
        private System.Windows.Forms.Label lblVER_MANAGEMENT_COMPANY_INFO;
        private System.Windows.Forms.Label lblVER_QR_CODE_COMPANY_INFO;
    }
}
