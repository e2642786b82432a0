namespace SupportTool.Displays
{
    partial class Login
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

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Login));
            this.btnLogin = new QuaviLin.Controls.IxButton();
            this.txtPass = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblId = new System.Windows.Forms.Label();
            this.txtId = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.btnExit = new QuaviLin.Controls.IxButton();
            this.lblTitle = new SupportTool.Controls.ShadowLabel();
            this.shcTitle = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.rctTitle = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.lblOperationMode = new System.Windows.Forms.Label();
            this.rdoOperationMode_Constructor = new System.Windows.Forms.RadioButton();
            this.rdoOperationMode_Manager = new System.Windows.Forms.RadioButton();
            this.pnlTitleBackground = new System.Windows.Forms.Panel();
            this.lblSystem = new SupportTool.Controls.ShadowLabel();
            this.pnlTitleBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnLogin
            // 
            this.btnLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLogin.BackColor = System.Drawing.Color.Transparent;
            this.btnLogin.Location = new System.Drawing.Point(16, 182);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(110, 31);
            this.btnLogin.TabIndex = 2;
            this.btnLogin.Text = "ﾛｸﾞｲﾝ";
            this.btnLogin.UseVisualStyleBackColor = false;
            // 
            // txtPass
            // 
            this.txtPass.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPass.InputMask = "";
            this.txtPass.KeyName = "";
            this.txtPass.Location = new System.Drawing.Point(104, 137);
            this.txtPass.Name = "txtPass";
            this.txtPass.Size = new System.Drawing.Size(282, 23);
            this.txtPass.TabIndex = 1;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(17, 140);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(49, 15);
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "ﾊﾟｽﾜｰﾄﾞ";
            // 
            // lblId
            // 
            this.lblId.AutoSize = true;
            this.lblId.Location = new System.Drawing.Point(17, 115);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(21, 15);
            this.lblId.TabIndex = 3;
            this.lblId.Text = "ID";
            // 
            // txtId
            // 
            this.txtId.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtId.InputMask = "";
            this.txtId.KeyName = "";
            this.txtId.Location = new System.Drawing.Point(104, 112);
            this.txtId.Name = "txtId";
            this.txtId.Size = new System.Drawing.Size(282, 23);
            this.txtId.TabIndex = 0;
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.BackColor = System.Drawing.Color.Transparent;
            this.btnExit.Location = new System.Drawing.Point(278, 182);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(110, 31);
            this.btnExit.TabIndex = 3;
            this.btnExit.Text = "終了";
            this.btnExit.UseVisualStyleBackColor = false;
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.BackColorGradientAngle = 0F;
            this.lblTitle.Font = new System.Drawing.Font("Meiryo UI", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(8, 24);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(397, 48);
            this.lblTitle.TabIndex = 6;
            this.lblTitle.Text = "システム支援ソフト";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // shcTitle
            // 
            this.shcTitle.Location = new System.Drawing.Point(0, 0);
            this.shcTitle.Margin = new System.Windows.Forms.Padding(0);
            this.shcTitle.Name = "shcTitle";
            this.shcTitle.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.rctTitle});
            this.shcTitle.Size = new System.Drawing.Size(406, 223);
            this.shcTitle.TabIndex = 8;
            this.shcTitle.TabStop = false;
            // 
            // rctTitle
            // 
            this.rctTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.rctTitle.BackColor = System.Drawing.Color.Black;
            this.rctTitle.BackStyle = Microsoft.VisualBasic.PowerPacks.BackStyle.Opaque;
            this.rctTitle.BorderColor = System.Drawing.Color.Black;
            this.rctTitle.BorderWidth = 2;
            this.rctTitle.Location = new System.Drawing.Point(-5, 72);
            this.rctTitle.Name = "Rect1";
            this.rctTitle.Size = new System.Drawing.Size(414, 4);
            // 
            // lblOperationMode
            // 
            this.lblOperationMode.AutoSize = true;
            this.lblOperationMode.Location = new System.Drawing.Point(16, 88);
            this.lblOperationMode.Name = "lblOperationMode";
            this.lblOperationMode.Size = new System.Drawing.Size(58, 15);
            this.lblOperationMode.TabIndex = 9;
            this.lblOperationMode.Text = "操作モード";
            // 
            // rdoOperationMode_Constructor
            // 
            this.rdoOperationMode_Constructor.AutoSize = true;
            this.rdoOperationMode_Constructor.Location = new System.Drawing.Point(104, 88);
            this.rdoOperationMode_Constructor.Name = "rdoOperationMode_Constructor";
            this.rdoOperationMode_Constructor.Size = new System.Drawing.Size(61, 19);
            this.rdoOperationMode_Constructor.TabIndex = 10;
            this.rdoOperationMode_Constructor.Text = "施工者";
            this.rdoOperationMode_Constructor.UseVisualStyleBackColor = true;
            // 
            // rdoOperationMode_Manager
            // 
            this.rdoOperationMode_Manager.AutoSize = true;
            this.rdoOperationMode_Manager.Checked = true;
            this.rdoOperationMode_Manager.Location = new System.Drawing.Point(235, 88);
            this.rdoOperationMode_Manager.Name = "rdoOperationMode_Manager";
            this.rdoOperationMode_Manager.Size = new System.Drawing.Size(61, 19);
            this.rdoOperationMode_Manager.TabIndex = 11;
            this.rdoOperationMode_Manager.TabStop = true;
            this.rdoOperationMode_Manager.Text = "管理人";
            this.rdoOperationMode_Manager.UseVisualStyleBackColor = true;
            // 
            // pnlTitleBackground
            // 
            this.pnlTitleBackground.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTitleBackground.BackColor = System.Drawing.Color.Silver;
            this.pnlTitleBackground.Controls.Add(this.lblTitle);
            this.pnlTitleBackground.Controls.Add(this.lblSystem);
            this.pnlTitleBackground.Location = new System.Drawing.Point(0, 0);
            this.pnlTitleBackground.Name = "pnlTitleBackground";
            this.pnlTitleBackground.Size = new System.Drawing.Size(408, 72);
            this.pnlTitleBackground.TabIndex = 12;
            // 
            // lblSystem
            // 
            this.lblSystem.BackColorGradientAngle = 0F;
            this.lblSystem.Font = new System.Drawing.Font("Meiryo UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSystem.ForeColor = System.Drawing.Color.White;
            this.lblSystem.Location = new System.Drawing.Point(8, 0);
            this.lblSystem.Name = "lblSystem";
            this.lblSystem.Size = new System.Drawing.Size(360, 32);
            this.lblSystem.TabIndex = 7;
            this.lblSystem.Text = "IXG";
            this.lblSystem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Login
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(406, 223);
            this.Controls.Add(this.rdoOperationMode_Manager);
            this.Controls.Add(this.rdoOperationMode_Constructor);
            this.Controls.Add(this.lblOperationMode);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.txtId);
            this.Controls.Add(this.lblId);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPass);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.pnlTitleBackground);
            this.Controls.Add(this.shcTitle);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Login";
            this.Text = "LoginForm";
            this.pnlTitleBackground.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private QuaviLin.Controls.IxButton btnLogin;
        private SupportTool.Controls.BaseTextBoxNoEdit txtPass;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblId;
        private SupportTool.Controls.BaseTextBoxNoEdit txtId;
        private QuaviLin.Controls.IxButton btnExit;
        private SupportTool.Controls.ShadowLabel lblTitle;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shcTitle;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rctTitle;
        private System.Windows.Forms.Label lblOperationMode;
        private System.Windows.Forms.RadioButton rdoOperationMode_Constructor;
        private System.Windows.Forms.RadioButton rdoOperationMode_Manager;
        private System.Windows.Forms.Panel pnlTitleBackground;
        private SupportTool.Controls.ShadowLabel lblSystem;
    }
}
