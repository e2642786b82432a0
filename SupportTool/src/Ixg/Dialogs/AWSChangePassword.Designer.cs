namespace SupportTool.Ixg.Dialogs
{
    partial class AWSChangePassword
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
            this.btnAWS_FIRST_CHG_PASS_CANCEL = new QuaviLin.Controls.IxButton();
            this.btnAWS_FIRST_CHG_PASS_CHANGE = new QuaviLin.Controls.IxButton();
            this.lblAWS_FIRST_CHG_PASS_PASS2 = new System.Windows.Forms.Label();
            this.txtAWS_FIRST_CHG_PASS_PASS2 = new System.Windows.Forms.TextBox();
            this.lblAWS_FIRST_CHG_PASS_DESC = new System.Windows.Forms.Label();
            this.lblAWS_FIRST_CHG_PASS_PASS1 = new System.Windows.Forms.Label();
            this.txtAWS_FIRST_CHG_PASS_PASS1 = new System.Windows.Forms.TextBox();
            this.lblAWS_FIRST_CHG_PASS_PASS_DESC = new System.Windows.Forms.Label();
            this.lblAWS_FIRST_CHG_PASS_TITLE = new QuaviLin.Controls.BorderLabel();
            this.SuspendLayout();
            // 
            // btnAWS_FIRST_CHG_PASS_CANCEL
            // 
            this.btnAWS_FIRST_CHG_PASS_CANCEL.Location = new System.Drawing.Point(324, 272);
            this.btnAWS_FIRST_CHG_PASS_CANCEL.Name = "btnAWS_FIRST_CHG_PASS_CANCEL";
            this.btnAWS_FIRST_CHG_PASS_CANCEL.Size = new System.Drawing.Size(98, 35);
            this.btnAWS_FIRST_CHG_PASS_CANCEL.TabIndex = 4;
            this.btnAWS_FIRST_CHG_PASS_CANCEL.Text = "キャンセル★";
            this.btnAWS_FIRST_CHG_PASS_CANCEL.UseVisualStyleBackColor = true;
            // 
            // btnAWS_FIRST_CHG_PASS_CHANGE
            // 
            this.btnAWS_FIRST_CHG_PASS_CHANGE.Location = new System.Drawing.Point(220, 272);
            this.btnAWS_FIRST_CHG_PASS_CHANGE.Name = "btnAWS_FIRST_CHG_PASS_CHANGE";
            this.btnAWS_FIRST_CHG_PASS_CHANGE.Size = new System.Drawing.Size(98, 35);
            this.btnAWS_FIRST_CHG_PASS_CHANGE.TabIndex = 3;
            this.btnAWS_FIRST_CHG_PASS_CHANGE.Text = "作成★";
            this.btnAWS_FIRST_CHG_PASS_CHANGE.UseVisualStyleBackColor = true;
            // 
            // lblAWS_FIRST_CHG_PASS_PASS2
            // 
            this.lblAWS_FIRST_CHG_PASS_PASS2.AutoSize = true;
            this.lblAWS_FIRST_CHG_PASS_PASS2.Location = new System.Drawing.Point(11, 222);
            this.lblAWS_FIRST_CHG_PASS_PASS2.Name = "lblAWS_FIRST_CHG_PASS_PASS2";
            this.lblAWS_FIRST_CHG_PASS_PASS2.Size = new System.Drawing.Size(139, 12);
            this.lblAWS_FIRST_CHG_PASS_PASS2.TabIndex = 2;
            this.lblAWS_FIRST_CHG_PASS_PASS2.Text = "新しいパスワード(再入力)★";
            // 
            // txtAWS_FIRST_CHG_PASS_PASS2
            // 
            this.txtAWS_FIRST_CHG_PASS_PASS2.Location = new System.Drawing.Point(14, 241);
            this.txtAWS_FIRST_CHG_PASS_PASS2.Name = "txtAWS_FIRST_CHG_PASS_PASS2";
            this.txtAWS_FIRST_CHG_PASS_PASS2.Size = new System.Drawing.Size(408, 19);
            this.txtAWS_FIRST_CHG_PASS_PASS2.TabIndex = 2;
            // 
            // lblAWS_FIRST_CHG_PASS_DESC
            // 
            this.lblAWS_FIRST_CHG_PASS_DESC.AutoSize = true;
            this.lblAWS_FIRST_CHG_PASS_DESC.Location = new System.Drawing.Point(10, 82);
            this.lblAWS_FIRST_CHG_PASS_DESC.Name = "lblAWS_FIRST_CHG_PASS_DESC";
            this.lblAWS_FIRST_CHG_PASS_DESC.Size = new System.Drawing.Size(179, 12);
            this.lblAWS_FIRST_CHG_PASS_DESC.TabIndex = 3;
            this.lblAWS_FIRST_CHG_PASS_DESC.Text = "新しいパスワードを設定してください★";
            // 
            // lblAWS_FIRST_CHG_PASS_PASS1
            // 
            this.lblAWS_FIRST_CHG_PASS_PASS1.AutoSize = true;
            this.lblAWS_FIRST_CHG_PASS_PASS1.Location = new System.Drawing.Point(10, 111);
            this.lblAWS_FIRST_CHG_PASS_PASS1.Name = "lblAWS_FIRST_CHG_PASS_PASS1";
            this.lblAWS_FIRST_CHG_PASS_PASS1.Size = new System.Drawing.Size(95, 12);
            this.lblAWS_FIRST_CHG_PASS_PASS1.TabIndex = 3;
            this.lblAWS_FIRST_CHG_PASS_PASS1.Text = "新しいパスワード★";
            // 
            // txtAWS_FIRST_CHG_PASS_PASS1
            // 
            this.txtAWS_FIRST_CHG_PASS_PASS1.Location = new System.Drawing.Point(13, 130);
            this.txtAWS_FIRST_CHG_PASS_PASS1.Name = "txtAWS_FIRST_CHG_PASS_PASS1";
            this.txtAWS_FIRST_CHG_PASS_PASS1.Size = new System.Drawing.Size(409, 19);
            this.txtAWS_FIRST_CHG_PASS_PASS1.TabIndex = 1;
            // 
            // lblAWS_FIRST_CHG_PASS_PASS_DESC
            // 
            this.lblAWS_FIRST_CHG_PASS_PASS_DESC.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.lblAWS_FIRST_CHG_PASS_PASS_DESC.Location = new System.Drawing.Point(10, 154);
            this.lblAWS_FIRST_CHG_PASS_PASS_DESC.Name = "lblAWS_FIRST_CHG_PASS_PASS_DESC";
            this.lblAWS_FIRST_CHG_PASS_PASS_DESC.Size = new System.Drawing.Size(312, 58);
            this.lblAWS_FIRST_CHG_PASS_PASS_DESC.TabIndex = 13;
            this.lblAWS_FIRST_CHG_PASS_PASS_DESC.Text = "8文字以上で大文字、小文字、数字を含むようにしてください。★";
            // 
            // lblAWS_FIRST_CHG_PASS_TITLE
            // 
            this.lblAWS_FIRST_CHG_PASS_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAWS_FIRST_CHG_PASS_TITLE.Location = new System.Drawing.Point(14, 15);
            this.lblAWS_FIRST_CHG_PASS_TITLE.Name = "lblAWS_FIRST_CHG_PASS_TITLE";
            this.lblAWS_FIRST_CHG_PASS_TITLE.Size = new System.Drawing.Size(405, 50);
            this.lblAWS_FIRST_CHG_PASS_TITLE.TabIndex = 15;
            this.lblAWS_FIRST_CHG_PASS_TITLE.Text = "初回パスワード変更";
            this.lblAWS_FIRST_CHG_PASS_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AWSChangePassword
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 322);
            this.Controls.Add(this.lblAWS_FIRST_CHG_PASS_TITLE);
            this.Controls.Add(this.lblAWS_FIRST_CHG_PASS_PASS_DESC);
            this.Controls.Add(this.btnAWS_FIRST_CHG_PASS_CANCEL);
            this.Controls.Add(this.btnAWS_FIRST_CHG_PASS_CHANGE);
            this.Controls.Add(this.lblAWS_FIRST_CHG_PASS_PASS2);
            this.Controls.Add(this.txtAWS_FIRST_CHG_PASS_PASS2);
            this.Controls.Add(this.lblAWS_FIRST_CHG_PASS_DESC);
            this.Controls.Add(this.lblAWS_FIRST_CHG_PASS_PASS1);
            this.Controls.Add(this.txtAWS_FIRST_CHG_PASS_PASS1);
            this.Name = "AWSChangePassword";
            this.Text = "AWSChangePassword";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblAWS_FIRST_CHG_PASS_PASS2;
        private System.Windows.Forms.TextBox txtAWS_FIRST_CHG_PASS_PASS2;
        private System.Windows.Forms.Label lblAWS_FIRST_CHG_PASS_PASS1;
        private System.Windows.Forms.TextBox txtAWS_FIRST_CHG_PASS_PASS1;
        private System.Windows.Forms.Label lblAWS_FIRST_CHG_PASS_DESC;
        private QuaviLin.Controls.IxButton btnAWS_FIRST_CHG_PASS_CANCEL;
        private QuaviLin.Controls.IxButton btnAWS_FIRST_CHG_PASS_CHANGE;
        private System.Windows.Forms.Label lblAWS_FIRST_CHG_PASS_PASS_DESC;
        private QuaviLin.Controls.BorderLabel lblAWS_FIRST_CHG_PASS_TITLE;
    }
}
