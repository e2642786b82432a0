namespace SupportTool.Ixg.Dialogs
{
    partial class AWSCreateConstructorAccount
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AWSCreateConstructorAccount));
            this.lblAWS_C_CREATE_ACNT_ID = new System.Windows.Forms.Label();
            this.txtAWS_C_CREATE_ACNT_ID = new System.Windows.Forms.TextBox();
            this.lblAWS_C_CREATE_ACNT_PASS1 = new System.Windows.Forms.Label();
            this.lblAWS_C_CREATE_ACNT_PASS2_DESC = new System.Windows.Forms.Label();
            this.txtAWS_C_CREATE_ACNT_PASS1 = new System.Windows.Forms.TextBox();
            this.txtAWS_C_CREATE_ACNT_PASS2 = new System.Windows.Forms.TextBox();
            this.txtAWS_C_CREATE_ACNT_MAIL = new System.Windows.Forms.TextBox();
            this.lblAWS_C_CREATE_ACNT_PASS2 = new System.Windows.Forms.Label();
            this.lblAWS_C_CREATE_ACNT_MAIL = new System.Windows.Forms.Label();
            this.btnAWS_C_CREATE_ACNT_CREATE = new QuaviLin.Controls.IxButton();
            this.btnAWS_C_CREATE_ACNT_CANCEL = new QuaviLin.Controls.IxButton();
            this.lblAWS_C_CREATE_ACNT_TITLE = new QuaviLin.Controls.BorderLabel();
            this.lblAWS_C_CREATE_ACNT_ACCOUNT_DESC = new System.Windows.Forms.Label();
            this.lblAWS_C_CREATE_ACNT_UNIQUE_DESC = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblAWS_C_CREATE_ACNT_ID
            // 
            this.lblAWS_C_CREATE_ACNT_ID.AutoSize = true;
            this.lblAWS_C_CREATE_ACNT_ID.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.lblAWS_C_CREATE_ACNT_ID.Location = new System.Drawing.Point(12, 78);
            this.lblAWS_C_CREATE_ACNT_ID.Name = "lblAWS_C_CREATE_ACNT_ID";
            this.lblAWS_C_CREATE_ACNT_ID.Size = new System.Drawing.Size(69, 15);
            this.lblAWS_C_CREATE_ACNT_ID.TabIndex = 1;
            this.lblAWS_C_CREATE_ACNT_ID.Text = "施工者ID★";
            // 
            // txtAWS_C_CREATE_ACNT_ID
            // 
            this.txtAWS_C_CREATE_ACNT_ID.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.txtAWS_C_CREATE_ACNT_ID.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtAWS_C_CREATE_ACNT_ID.Location = new System.Drawing.Point(12, 96);
            this.txtAWS_C_CREATE_ACNT_ID.Name = "txtAWS_C_CREATE_ACNT_ID";
            this.txtAWS_C_CREATE_ACNT_ID.Size = new System.Drawing.Size(353, 23);
            this.txtAWS_C_CREATE_ACNT_ID.TabIndex = 2;
            // 
            // lblAWS_C_CREATE_ACNT_PASS1
            // 
            this.lblAWS_C_CREATE_ACNT_PASS1.AutoSize = true;
            this.lblAWS_C_CREATE_ACNT_PASS1.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.lblAWS_C_CREATE_ACNT_PASS1.Location = new System.Drawing.Point(12, 130);
            this.lblAWS_C_CREATE_ACNT_PASS1.Name = "lblAWS_C_CREATE_ACNT_PASS1";
            this.lblAWS_C_CREATE_ACNT_PASS1.Size = new System.Drawing.Size(65, 15);
            this.lblAWS_C_CREATE_ACNT_PASS1.TabIndex = 3;
            this.lblAWS_C_CREATE_ACNT_PASS1.Text = "パスワード★";
            // 
            // lblAWS_C_CREATE_ACNT_PASS2_DESC
            // 
            this.lblAWS_C_CREATE_ACNT_PASS2_DESC.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.lblAWS_C_CREATE_ACNT_PASS2_DESC.Location = new System.Drawing.Point(12, 175);
            this.lblAWS_C_CREATE_ACNT_PASS2_DESC.Name = "lblAWS_C_CREATE_ACNT_PASS2_DESC";
            this.lblAWS_C_CREATE_ACNT_PASS2_DESC.Size = new System.Drawing.Size(337, 58);
            this.lblAWS_C_CREATE_ACNT_PASS2_DESC.TabIndex = 5;
            this.lblAWS_C_CREATE_ACNT_PASS2_DESC.Text = "8文字以上で大文字、小文字、数字を含むようにしてください。★";
            // 
            // txtAWS_C_CREATE_ACNT_PASS1
            // 
            this.txtAWS_C_CREATE_ACNT_PASS1.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.txtAWS_C_CREATE_ACNT_PASS1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtAWS_C_CREATE_ACNT_PASS1.Location = new System.Drawing.Point(12, 148);
            this.txtAWS_C_CREATE_ACNT_PASS1.MaxLength = 22;
            this.txtAWS_C_CREATE_ACNT_PASS1.Name = "txtAWS_C_CREATE_ACNT_PASS1";
            this.txtAWS_C_CREATE_ACNT_PASS1.Size = new System.Drawing.Size(353, 23);
            this.txtAWS_C_CREATE_ACNT_PASS1.TabIndex = 4;
            // 
            // txtAWS_C_CREATE_ACNT_PASS2
            // 
            this.txtAWS_C_CREATE_ACNT_PASS2.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.txtAWS_C_CREATE_ACNT_PASS2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtAWS_C_CREATE_ACNT_PASS2.Location = new System.Drawing.Point(12, 250);
            this.txtAWS_C_CREATE_ACNT_PASS2.MaxLength = 22;
            this.txtAWS_C_CREATE_ACNT_PASS2.Name = "txtAWS_C_CREATE_ACNT_PASS2";
            this.txtAWS_C_CREATE_ACNT_PASS2.Size = new System.Drawing.Size(353, 23);
            this.txtAWS_C_CREATE_ACNT_PASS2.TabIndex = 7;
            // 
            // txtAWS_C_CREATE_ACNT_MAIL
            // 
            this.txtAWS_C_CREATE_ACNT_MAIL.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.txtAWS_C_CREATE_ACNT_MAIL.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtAWS_C_CREATE_ACNT_MAIL.Location = new System.Drawing.Point(12, 304);
            this.txtAWS_C_CREATE_ACNT_MAIL.MaxLength = 255;
            this.txtAWS_C_CREATE_ACNT_MAIL.Name = "txtAWS_C_CREATE_ACNT_MAIL";
            this.txtAWS_C_CREATE_ACNT_MAIL.Size = new System.Drawing.Size(353, 23);
            this.txtAWS_C_CREATE_ACNT_MAIL.TabIndex = 9;
            // 
            // lblAWS_C_CREATE_ACNT_PASS2
            // 
            this.lblAWS_C_CREATE_ACNT_PASS2.AutoSize = true;
            this.lblAWS_C_CREATE_ACNT_PASS2.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.lblAWS_C_CREATE_ACNT_PASS2.Location = new System.Drawing.Point(12, 232);
            this.lblAWS_C_CREATE_ACNT_PASS2.Name = "lblAWS_C_CREATE_ACNT_PASS2";
            this.lblAWS_C_CREATE_ACNT_PASS2.Size = new System.Drawing.Size(111, 15);
            this.lblAWS_C_CREATE_ACNT_PASS2.TabIndex = 6;
            this.lblAWS_C_CREATE_ACNT_PASS2.Text = "パスワード(再入力)★";
            // 
            // lblAWS_C_CREATE_ACNT_MAIL
            // 
            this.lblAWS_C_CREATE_ACNT_MAIL.AutoSize = true;
            this.lblAWS_C_CREATE_ACNT_MAIL.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.lblAWS_C_CREATE_ACNT_MAIL.Location = new System.Drawing.Point(12, 286);
            this.lblAWS_C_CREATE_ACNT_MAIL.Name = "lblAWS_C_CREATE_ACNT_MAIL";
            this.lblAWS_C_CREATE_ACNT_MAIL.Size = new System.Drawing.Size(82, 15);
            this.lblAWS_C_CREATE_ACNT_MAIL.TabIndex = 8;
            this.lblAWS_C_CREATE_ACNT_MAIL.Text = "メールアドレス★";
            // 
            // btnAWS_C_CREATE_ACNT_CREATE
            // 
            this.btnAWS_C_CREATE_ACNT_CREATE.Location = new System.Drawing.Point(166, 415);
            this.btnAWS_C_CREATE_ACNT_CREATE.Name = "btnAWS_C_CREATE_ACNT_CREATE";
            this.btnAWS_C_CREATE_ACNT_CREATE.Size = new System.Drawing.Size(98, 35);
            this.btnAWS_C_CREATE_ACNT_CREATE.TabIndex = 12;
            this.btnAWS_C_CREATE_ACNT_CREATE.Text = "作成★";
            this.btnAWS_C_CREATE_ACNT_CREATE.UseVisualStyleBackColor = true;
            // 
            // btnAWS_C_CREATE_ACNT_CANCEL
            // 
            this.btnAWS_C_CREATE_ACNT_CANCEL.Location = new System.Drawing.Point(270, 415);
            this.btnAWS_C_CREATE_ACNT_CANCEL.Name = "btnAWS_C_CREATE_ACNT_CANCEL";
            this.btnAWS_C_CREATE_ACNT_CANCEL.Size = new System.Drawing.Size(98, 35);
            this.btnAWS_C_CREATE_ACNT_CANCEL.TabIndex = 13;
            this.btnAWS_C_CREATE_ACNT_CANCEL.Text = "キャンセル★";
            this.btnAWS_C_CREATE_ACNT_CANCEL.UseVisualStyleBackColor = true;
            // 
            // lblAWS_C_CREATE_ACNT_TITLE
            // 
            this.lblAWS_C_CREATE_ACNT_TITLE.BorderThickness = 2F;
            this.lblAWS_C_CREATE_ACNT_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAWS_C_CREATE_ACNT_TITLE.Location = new System.Drawing.Point(13, 15);
            this.lblAWS_C_CREATE_ACNT_TITLE.Name = "lblAWS_C_CREATE_ACNT_TITLE";
            this.lblAWS_C_CREATE_ACNT_TITLE.Size = new System.Drawing.Size(356, 50);
            this.lblAWS_C_CREATE_ACNT_TITLE.TabIndex = 0;
            this.lblAWS_C_CREATE_ACNT_TITLE.Text = "施工者アカウント新規作成★";
            this.lblAWS_C_CREATE_ACNT_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAWS_C_CREATE_ACNT_ACCOUNT_DESC
            // 
            this.lblAWS_C_CREATE_ACNT_ACCOUNT_DESC.AutoSize = true;
            this.lblAWS_C_CREATE_ACNT_ACCOUNT_DESC.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.lblAWS_C_CREATE_ACNT_ACCOUNT_DESC.Location = new System.Drawing.Point(12, 339);
            this.lblAWS_C_CREATE_ACNT_ACCOUNT_DESC.Name = "lblAWS_C_CREATE_ACNT_ACCOUNT_DESC";
            this.lblAWS_C_CREATE_ACNT_ACCOUNT_DESC.Size = new System.Drawing.Size(300, 15);
            this.lblAWS_C_CREATE_ACNT_ACCOUNT_DESC.TabIndex = 10;
            this.lblAWS_C_CREATE_ACNT_ACCOUNT_DESC.Text = "アカウントの情報はアカウント利用者以外に伝えないでください。";
            // 
            // lblAWS_C_CREATE_ACNT_UNIQUE_DESC
            // 
            this.lblAWS_C_CREATE_ACNT_UNIQUE_DESC.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.lblAWS_C_CREATE_ACNT_UNIQUE_DESC.Location = new System.Drawing.Point(12, 359);
            this.lblAWS_C_CREATE_ACNT_UNIQUE_DESC.Name = "lblAWS_C_CREATE_ACNT_UNIQUE_DESC";
            this.lblAWS_C_CREATE_ACNT_UNIQUE_DESC.Size = new System.Drawing.Size(366, 47);
            this.lblAWS_C_CREATE_ACNT_UNIQUE_DESC.TabIndex = 11;
            this.lblAWS_C_CREATE_ACNT_UNIQUE_DESC.Text = "他のアカウントで設定反映した物件に対して、設定反映できません。";
            // 
            // AWSCreateConstructorAccount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 464);
            this.Controls.Add(this.lblAWS_C_CREATE_ACNT_TITLE);
            this.Controls.Add(this.btnAWS_C_CREATE_ACNT_CANCEL);
            this.Controls.Add(this.btnAWS_C_CREATE_ACNT_CREATE);
            this.Controls.Add(this.txtAWS_C_CREATE_ACNT_MAIL);
            this.Controls.Add(this.txtAWS_C_CREATE_ACNT_PASS2);
            this.Controls.Add(this.txtAWS_C_CREATE_ACNT_PASS1);
            this.Controls.Add(this.txtAWS_C_CREATE_ACNT_ID);
            this.Controls.Add(this.lblAWS_C_CREATE_ACNT_MAIL);
            this.Controls.Add(this.lblAWS_C_CREATE_ACNT_PASS2);
            this.Controls.Add(this.lblAWS_C_CREATE_ACNT_PASS2_DESC);
            this.Controls.Add(this.lblAWS_C_CREATE_ACNT_UNIQUE_DESC);
            this.Controls.Add(this.lblAWS_C_CREATE_ACNT_ACCOUNT_DESC);
            this.Controls.Add(this.lblAWS_C_CREATE_ACNT_PASS1);
            this.Controls.Add(this.lblAWS_C_CREATE_ACNT_ID);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AWSCreateConstructorAccount";
            this.Text = "AWSCreateConstructorAccount";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblAWS_C_CREATE_ACNT_ID;
        private System.Windows.Forms.TextBox txtAWS_C_CREATE_ACNT_ID;
        private System.Windows.Forms.Label lblAWS_C_CREATE_ACNT_PASS1;
        private System.Windows.Forms.Label lblAWS_C_CREATE_ACNT_PASS2_DESC;
        private System.Windows.Forms.TextBox txtAWS_C_CREATE_ACNT_PASS1;
        private System.Windows.Forms.TextBox txtAWS_C_CREATE_ACNT_PASS2;
        private System.Windows.Forms.TextBox txtAWS_C_CREATE_ACNT_MAIL;
        private System.Windows.Forms.Label lblAWS_C_CREATE_ACNT_PASS2;
        private System.Windows.Forms.Label lblAWS_C_CREATE_ACNT_MAIL;
        private QuaviLin.Controls.IxButton btnAWS_C_CREATE_ACNT_CREATE;
        private QuaviLin.Controls.IxButton btnAWS_C_CREATE_ACNT_CANCEL;
        private QuaviLin.Controls.BorderLabel lblAWS_C_CREATE_ACNT_TITLE;
        private System.Windows.Forms.Label lblAWS_C_CREATE_ACNT_ACCOUNT_DESC;
        private System.Windows.Forms.Label lblAWS_C_CREATE_ACNT_UNIQUE_DESC;
    }
}
