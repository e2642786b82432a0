namespace SupportTool.Ixg.Dialogs
{
    partial class AWSForgotPassword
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
            this.btnAWS_FORGPT_PASS_SEND_CANCEL = new QuaviLin.Controls.IxButton();
            this.btnAWS_FORGPT_PASS_SEND_MAIL = new QuaviLin.Controls.IxButton();
            this.txtAWS_FORGPT_PASS_ID = new System.Windows.Forms.TextBox();
            this.lblAWS_FORGPT_PASS_ID = new System.Windows.Forms.Label();
            this.lblAWS_FORGPT_PASS_TITLE = new QuaviLin.Controls.BorderLabel();
            this.SuspendLayout();
            // 
            // btnAWS_FORGPT_PASS_SEND_CANCEL
            // 
            this.btnAWS_FORGPT_PASS_SEND_CANCEL.Location = new System.Drawing.Point(269, 148);
            this.btnAWS_FORGPT_PASS_SEND_CANCEL.Name = "btnAWS_FORGPT_PASS_SEND_CANCEL";
            this.btnAWS_FORGPT_PASS_SEND_CANCEL.Size = new System.Drawing.Size(98, 35);
            this.btnAWS_FORGPT_PASS_SEND_CANCEL.TabIndex = 3;
            this.btnAWS_FORGPT_PASS_SEND_CANCEL.Text = "キャンセル★";
            this.btnAWS_FORGPT_PASS_SEND_CANCEL.UseVisualStyleBackColor = true;
            // 
            // btnAWS_FORGPT_PASS_SEND_MAIL
            // 
            this.btnAWS_FORGPT_PASS_SEND_MAIL.Location = new System.Drawing.Point(69, 148);
            this.btnAWS_FORGPT_PASS_SEND_MAIL.Name = "btnAWS_FORGPT_PASS_SEND_MAIL";
            this.btnAWS_FORGPT_PASS_SEND_MAIL.Size = new System.Drawing.Size(194, 35);
            this.btnAWS_FORGPT_PASS_SEND_MAIL.TabIndex = 2;
            this.btnAWS_FORGPT_PASS_SEND_MAIL.Text = "メール送信★";
            this.btnAWS_FORGPT_PASS_SEND_MAIL.UseVisualStyleBackColor = true;
            // 
            // txtAWS_FORGPT_PASS_ID
            // 
            this.txtAWS_FORGPT_PASS_ID.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.txtAWS_FORGPT_PASS_ID.Location = new System.Drawing.Point(12, 100);
            this.txtAWS_FORGPT_PASS_ID.MaxLength = 128;
            this.txtAWS_FORGPT_PASS_ID.Name = "txtAWS_FORGPT_PASS_ID";
            this.txtAWS_FORGPT_PASS_ID.Size = new System.Drawing.Size(355, 23);
            this.txtAWS_FORGPT_PASS_ID.TabIndex = 1;
            // 
            // lblAWS_FORGPT_PASS_ID
            // 
            this.lblAWS_FORGPT_PASS_ID.AutoSize = true;
            this.lblAWS_FORGPT_PASS_ID.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.lblAWS_FORGPT_PASS_ID.Location = new System.Drawing.Point(12, 82);
            this.lblAWS_FORGPT_PASS_ID.Name = "lblAWS_FORGPT_PASS_ID";
            this.lblAWS_FORGPT_PASS_ID.Size = new System.Drawing.Size(156, 15);
            this.lblAWS_FORGPT_PASS_ID.TabIndex = 0;
            this.lblAWS_FORGPT_PASS_ID.Text = "ユーザーID or メールアドレス★";
            // 
            // lblAWS_FORGPT_PASS_TITLE
            // 
            this.lblAWS_FORGPT_PASS_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
            this.lblAWS_FORGPT_PASS_TITLE.Location = new System.Drawing.Point(22, 16);
            this.lblAWS_FORGPT_PASS_TITLE.Name = "lblAWS_FORGPT_PASS_TITLE";
            this.lblAWS_FORGPT_PASS_TITLE.Size = new System.Drawing.Size(340, 50);
            this.lblAWS_FORGPT_PASS_TITLE.TabIndex = 11;
            this.lblAWS_FORGPT_PASS_TITLE.Text = "パスワードを忘れた★";
            this.lblAWS_FORGPT_PASS_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AWSForgotPassword
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(379, 205);
            this.Controls.Add(this.lblAWS_FORGPT_PASS_TITLE);
            this.Controls.Add(this.btnAWS_FORGPT_PASS_SEND_CANCEL);
            this.Controls.Add(this.btnAWS_FORGPT_PASS_SEND_MAIL);
            this.Controls.Add(this.txtAWS_FORGPT_PASS_ID);
            this.Controls.Add(this.lblAWS_FORGPT_PASS_ID);
            this.Name = "AWSForgotPassword";
            this.Text = "AWSForgotPassword";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblAWS_FORGPT_PASS_ID;
        private System.Windows.Forms.TextBox txtAWS_FORGPT_PASS_ID;
        private QuaviLin.Controls.IxButton btnAWS_FORGPT_PASS_SEND_CANCEL;
        private QuaviLin.Controls.IxButton btnAWS_FORGPT_PASS_SEND_MAIL;
        private QuaviLin.Controls.BorderLabel lblAWS_FORGPT_PASS_TITLE;
    }
}
