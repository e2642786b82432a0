namespace SupportTool.Ixg.Dialogs
{
    partial class AWSCreateManagerAccount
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
            this.lblAWS_CREATE_MGR_ID = new System.Windows.Forms.Label();
            this.lblAWS_CREATE_MGR_MAIL = new System.Windows.Forms.Label();
            this.txtAWS_CREATE_MGR_MAIL = new System.Windows.Forms.TextBox();
            this.txtAWS_CREATE_MGR_ID = new System.Windows.Forms.TextBox();
            this.btnAWS_CREATE_MGR_CANCEL = new QuaviLin.Controls.IxButton();
            this.btnAWS_CREATE_MGR_ADD = new QuaviLin.Controls.IxButton();
            this.lblAWS_CREATE_MGR_TITLE = new QuaviLin.Controls.BorderLabel();
            this.lblAWS_CREATE_MGR_ACCOUNT_DESC = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblAWS_CREATE_MGR_ID
            // 
            this.lblAWS_CREATE_MGR_ID.AutoSize = true;
            this.lblAWS_CREATE_MGR_ID.Location = new System.Drawing.Point(11, 84);
            this.lblAWS_CREATE_MGR_ID.Name = "lblAWS_CREATE_MGR_ID";
            this.lblAWS_CREATE_MGR_ID.Size = new System.Drawing.Size(52, 12);
            this.lblAWS_CREATE_MGR_ID.TabIndex = 1;
            this.lblAWS_CREATE_MGR_ID.Text = "管理者ID";
            // 
            // lblAWS_CREATE_MGR_MAIL
            // 
            this.lblAWS_CREATE_MGR_MAIL.AutoSize = true;
            this.lblAWS_CREATE_MGR_MAIL.Location = new System.Drawing.Point(10, 139);
            this.lblAWS_CREATE_MGR_MAIL.Name = "lblAWS_CREATE_MGR_MAIL";
            this.lblAWS_CREATE_MGR_MAIL.Size = new System.Drawing.Size(69, 12);
            this.lblAWS_CREATE_MGR_MAIL.TabIndex = 3;
            this.lblAWS_CREATE_MGR_MAIL.Text = "メールアドレス";
            // 
            // txtAWS_CREATE_MGR_MAIL
            // 
            this.txtAWS_CREATE_MGR_MAIL.Location = new System.Drawing.Point(12, 154);
            this.txtAWS_CREATE_MGR_MAIL.Name = "txtAWS_CREATE_MGR_MAIL";
            this.txtAWS_CREATE_MGR_MAIL.Size = new System.Drawing.Size(399, 19);
            this.txtAWS_CREATE_MGR_MAIL.TabIndex = 4;
            // 
            // txtAWS_CREATE_MGR_ID
            // 
            this.txtAWS_CREATE_MGR_ID.Location = new System.Drawing.Point(12, 99);
            this.txtAWS_CREATE_MGR_ID.Name = "txtAWS_CREATE_MGR_ID";
            this.txtAWS_CREATE_MGR_ID.Size = new System.Drawing.Size(399, 19);
            this.txtAWS_CREATE_MGR_ID.TabIndex = 2;
            // 
            // btnAWS_CREATE_MGR_CANCEL
            // 
            this.btnAWS_CREATE_MGR_CANCEL.Location = new System.Drawing.Point(313, 214);
            this.btnAWS_CREATE_MGR_CANCEL.Name = "btnAWS_CREATE_MGR_CANCEL";
            this.btnAWS_CREATE_MGR_CANCEL.Size = new System.Drawing.Size(98, 35);
            this.btnAWS_CREATE_MGR_CANCEL.TabIndex = 7;
            this.btnAWS_CREATE_MGR_CANCEL.Text = "キャンセル★";
            this.btnAWS_CREATE_MGR_CANCEL.UseVisualStyleBackColor = true;
            // 
            // btnAWS_CREATE_MGR_ADD
            // 
            this.btnAWS_CREATE_MGR_ADD.Location = new System.Drawing.Point(170, 214);
            this.btnAWS_CREATE_MGR_ADD.Name = "btnAWS_CREATE_MGR_ADD";
            this.btnAWS_CREATE_MGR_ADD.Size = new System.Drawing.Size(137, 35);
            this.btnAWS_CREATE_MGR_ADD.TabIndex = 6;
            this.btnAWS_CREATE_MGR_ADD.Text = "作成・追加";
            this.btnAWS_CREATE_MGR_ADD.UseVisualStyleBackColor = true;
            // 
            // lblAWS_CREATE_MGR_TITLE
            // 
            this.lblAWS_CREATE_MGR_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
            this.lblAWS_CREATE_MGR_TITLE.Location = new System.Drawing.Point(13, 15);
            this.lblAWS_CREATE_MGR_TITLE.Name = "lblAWS_CREATE_MGR_TITLE";
            this.lblAWS_CREATE_MGR_TITLE.Size = new System.Drawing.Size(398, 50);
            this.lblAWS_CREATE_MGR_TITLE.TabIndex = 0;
            this.lblAWS_CREATE_MGR_TITLE.Text = "モバイル連携サーバー 管理者アカウント設定";
            this.lblAWS_CREATE_MGR_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAWS_CREATE_MGR_ACCOUNT_DESC
            // 
            this.lblAWS_CREATE_MGR_ACCOUNT_DESC.AutoSize = true;
            this.lblAWS_CREATE_MGR_ACCOUNT_DESC.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.lblAWS_CREATE_MGR_ACCOUNT_DESC.Location = new System.Drawing.Point(10, 185);
            this.lblAWS_CREATE_MGR_ACCOUNT_DESC.Name = "lblAWS_CREATE_MGR_ACCOUNT_DESC";
            this.lblAWS_CREATE_MGR_ACCOUNT_DESC.Size = new System.Drawing.Size(300, 15);
            this.lblAWS_CREATE_MGR_ACCOUNT_DESC.TabIndex = 5;
            this.lblAWS_CREATE_MGR_ACCOUNT_DESC.Text = "アカウントの情報はアカウント利用者以外に伝えないでください。";
            // 
            // AWSCreateManagerAccount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(423, 266);
            this.Controls.Add(this.lblAWS_CREATE_MGR_ACCOUNT_DESC);
            this.Controls.Add(this.lblAWS_CREATE_MGR_TITLE);
            this.Controls.Add(this.btnAWS_CREATE_MGR_CANCEL);
            this.Controls.Add(this.btnAWS_CREATE_MGR_ADD);
            this.Controls.Add(this.txtAWS_CREATE_MGR_ID);
            this.Controls.Add(this.txtAWS_CREATE_MGR_MAIL);
            this.Controls.Add(this.lblAWS_CREATE_MGR_MAIL);
            this.Controls.Add(this.lblAWS_CREATE_MGR_ID);
            this.Name = "AWSCreateManagerAccount";
            this.Text = "AWSCreateManagerAccount";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblAWS_CREATE_MGR_ID;
        private System.Windows.Forms.Label lblAWS_CREATE_MGR_MAIL;
        private System.Windows.Forms.TextBox txtAWS_CREATE_MGR_MAIL;
        private System.Windows.Forms.TextBox txtAWS_CREATE_MGR_ID;
        private QuaviLin.Controls.IxButton btnAWS_CREATE_MGR_CANCEL;
        private QuaviLin.Controls.IxButton btnAWS_CREATE_MGR_ADD;
        private QuaviLin.Controls.BorderLabel lblAWS_CREATE_MGR_TITLE;
        private System.Windows.Forms.Label lblAWS_CREATE_MGR_ACCOUNT_DESC;
    }
}
