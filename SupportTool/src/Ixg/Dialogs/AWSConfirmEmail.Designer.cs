namespace SupportTool.Ixg.Dialogs
{
    partial class AWSConfirmEmail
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
            this.txtAWS_EMAIL_CONF_CODE = new System.Windows.Forms.TextBox();
            this.lblAWS_EMAIL_CONF_DESC = new System.Windows.Forms.Label();
            this.btnAWS_EMAIL_CONF_CANCEL = new QuaviLin.Controls.IxButton();
            this.btnAWS_EMAIL_CONF_ACTIVATE = new QuaviLin.Controls.IxButton();
            this.lblAWS_EMAIL_CONF_TITLE = new QuaviLin.Controls.BorderLabel();
            this.lblAWS_EMAIL_CONF_CODE = new System.Windows.Forms.Label();
            this.btnAWS_EMAIL_CONF_RESEND = new QuaviLin.Controls.IxButton();
            this.SuspendLayout();
            // 
            // txtAWS_EMAIL_CONF_CODE
            // 
            this.txtAWS_EMAIL_CONF_CODE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAWS_EMAIL_CONF_CODE.Location = new System.Drawing.Point(11, 126);
            this.txtAWS_EMAIL_CONF_CODE.Name = "txtAWS_EMAIL_CONF_CODE";
            this.txtAWS_EMAIL_CONF_CODE.Size = new System.Drawing.Size(435, 19);
            this.txtAWS_EMAIL_CONF_CODE.TabIndex = 0;
            // 
            // lblAWS_EMAIL_CONF_DESC
            // 
            this.lblAWS_EMAIL_CONF_DESC.AutoSize = true;
            this.lblAWS_EMAIL_CONF_DESC.Location = new System.Drawing.Point(12, 78);
            this.lblAWS_EMAIL_CONF_DESC.Name = "lblAWS_EMAIL_CONF_DESC";
            this.lblAWS_EMAIL_CONF_DESC.Size = new System.Drawing.Size(140, 12);
            this.lblAWS_EMAIL_CONF_DESC.TabIndex = 2;
            this.lblAWS_EMAIL_CONF_DESC.Text = "検証コードを入力してください";
            // 
            // btnAWS_EMAIL_CONF_CANCEL
            // 
            this.btnAWS_EMAIL_CONF_CANCEL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAWS_EMAIL_CONF_CANCEL.Location = new System.Drawing.Point(348, 159);
            this.btnAWS_EMAIL_CONF_CANCEL.Name = "btnAWS_EMAIL_CONF_CANCEL";
            this.btnAWS_EMAIL_CONF_CANCEL.Size = new System.Drawing.Size(98, 35);
            this.btnAWS_EMAIL_CONF_CANCEL.TabIndex = 3;
            this.btnAWS_EMAIL_CONF_CANCEL.Text = "キャンセル★";
            this.btnAWS_EMAIL_CONF_CANCEL.UseVisualStyleBackColor = true;
            // 
            // btnAWS_EMAIL_CONF_ACTIVATE
            // 
            this.btnAWS_EMAIL_CONF_ACTIVATE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAWS_EMAIL_CONF_ACTIVATE.Location = new System.Drawing.Point(244, 159);
            this.btnAWS_EMAIL_CONF_ACTIVATE.Name = "btnAWS_EMAIL_CONF_ACTIVATE";
            this.btnAWS_EMAIL_CONF_ACTIVATE.Size = new System.Drawing.Size(98, 35);
            this.btnAWS_EMAIL_CONF_ACTIVATE.TabIndex = 2;
            this.btnAWS_EMAIL_CONF_ACTIVATE.Text = "認証★";
            this.btnAWS_EMAIL_CONF_ACTIVATE.UseVisualStyleBackColor = true;
            // 
            // lblAWS_EMAIL_CONF_TITLE
            // 
            this.lblAWS_EMAIL_CONF_TITLE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAWS_EMAIL_CONF_TITLE.BorderThickness = 2F;
            this.lblAWS_EMAIL_CONF_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAWS_EMAIL_CONF_TITLE.Location = new System.Drawing.Point(16, 15);
            this.lblAWS_EMAIL_CONF_TITLE.Name = "lblAWS_EMAIL_CONF_TITLE";
            this.lblAWS_EMAIL_CONF_TITLE.Size = new System.Drawing.Size(422, 50);
            this.lblAWS_EMAIL_CONF_TITLE.TabIndex = 13;
            this.lblAWS_EMAIL_CONF_TITLE.Text = "メール認証";
            this.lblAWS_EMAIL_CONF_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAWS_EMAIL_CONF_CODE
            // 
            this.lblAWS_EMAIL_CONF_CODE.AutoSize = true;
            this.lblAWS_EMAIL_CONF_CODE.Location = new System.Drawing.Point(12, 108);
            this.lblAWS_EMAIL_CONF_CODE.Name = "lblAWS_EMAIL_CONF_CODE";
            this.lblAWS_EMAIL_CONF_CODE.Size = new System.Drawing.Size(56, 12);
            this.lblAWS_EMAIL_CONF_CODE.TabIndex = 14;
            this.lblAWS_EMAIL_CONF_CODE.Text = "検証コード";
            // 
            // btnAWS_EMAIL_CONF_RESEND
            // 
            this.btnAWS_EMAIL_CONF_RESEND.Location = new System.Drawing.Point(30, 159);
            this.btnAWS_EMAIL_CONF_RESEND.Name = "btnAWS_EMAIL_CONF_RESEND";
            this.btnAWS_EMAIL_CONF_RESEND.Size = new System.Drawing.Size(208, 35);
            this.btnAWS_EMAIL_CONF_RESEND.TabIndex = 1;
            this.btnAWS_EMAIL_CONF_RESEND.Text = "再送★";
            this.btnAWS_EMAIL_CONF_RESEND.UseVisualStyleBackColor = true;
            // 
            // AWSConfirmEmail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(455, 209);
            this.Controls.Add(this.btnAWS_EMAIL_CONF_RESEND);
            this.Controls.Add(this.lblAWS_EMAIL_CONF_CODE);
            this.Controls.Add(this.lblAWS_EMAIL_CONF_TITLE);
            this.Controls.Add(this.btnAWS_EMAIL_CONF_CANCEL);
            this.Controls.Add(this.btnAWS_EMAIL_CONF_ACTIVATE);
            this.Controls.Add(this.lblAWS_EMAIL_CONF_DESC);
            this.Controls.Add(this.txtAWS_EMAIL_CONF_CODE);
            this.Name = "AWSConfirmEmail";
            this.Text = "AWSConfirmEmail";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox txtAWS_EMAIL_CONF_CODE;
        private System.Windows.Forms.Label lblAWS_EMAIL_CONF_DESC;
        private QuaviLin.Controls.IxButton btnAWS_EMAIL_CONF_CANCEL;
        private QuaviLin.Controls.IxButton btnAWS_EMAIL_CONF_ACTIVATE;
        private QuaviLin.Controls.BorderLabel lblAWS_EMAIL_CONF_TITLE;
        private System.Windows.Forms.Label lblAWS_EMAIL_CONF_CODE;
        private QuaviLin.Controls.IxButton btnAWS_EMAIL_CONF_RESEND;
    }
}
