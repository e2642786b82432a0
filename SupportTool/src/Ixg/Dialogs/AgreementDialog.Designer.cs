namespace SupportTool.Ixg.Dialogs
{
    partial class AgreementDialog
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgreementDialog));
            this.btnLICENSE_AGREEMENT_DISAGREE = new QuaviLin.Controls.IxButton();
            this.btnLICENSE_AGREEMENT_AGREE = new QuaviLin.Controls.IxButton();
            this.txtLicenseAgreement = new SupportTool.Ixg.Controls.IxgTextBox();
            this.lblLICENSE_AGREEMENT_TITLE = new QuaviLin.Controls.BorderLabel();
            this.SuspendLayout();
            // 
            // btnLICENSE_AGREEMENT_DISAGREE
            // 
            this.btnLICENSE_AGREEMENT_DISAGREE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLICENSE_AGREEMENT_DISAGREE.BackColor = System.Drawing.Color.Transparent;
            this.btnLICENSE_AGREEMENT_DISAGREE.Location = new System.Drawing.Point(441, 362);
            this.btnLICENSE_AGREEMENT_DISAGREE.Name = "btnLICENSE_AGREEMENT_DISAGREE";
            this.btnLICENSE_AGREEMENT_DISAGREE.Size = new System.Drawing.Size(114, 40);
            this.btnLICENSE_AGREEMENT_DISAGREE.TabIndex = 7;
            this.btnLICENSE_AGREEMENT_DISAGREE.Text = "btnLICENSE_AGREEMENT_DISAGREE";
            this.btnLICENSE_AGREEMENT_DISAGREE.UseVisualStyleBackColor = false;
            // 
            // btnLICENSE_AGREEMENT_AGREE
            // 
            this.btnLICENSE_AGREEMENT_AGREE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLICENSE_AGREEMENT_AGREE.BackColor = System.Drawing.Color.Transparent;
            this.btnLICENSE_AGREEMENT_AGREE.Location = new System.Drawing.Point(16, 362);
            this.btnLICENSE_AGREEMENT_AGREE.Name = "btnLICENSE_AGREEMENT_AGREE";
            this.btnLICENSE_AGREEMENT_AGREE.Size = new System.Drawing.Size(114, 40);
            this.btnLICENSE_AGREEMENT_AGREE.TabIndex = 6;
            this.btnLICENSE_AGREEMENT_AGREE.Text = "btnLICENSE_AGREEMENT_AGREE";
            this.btnLICENSE_AGREEMENT_AGREE.UseVisualStyleBackColor = false;
            // 
            // txtLicenseAgreement
            // 
            this.txtLicenseAgreement.BackColor = System.Drawing.SystemColors.Window;
            this.txtLicenseAgreement.InputMask = "";
            this.txtLicenseAgreement.KeyName = "";
            this.txtLicenseAgreement.Location = new System.Drawing.Point(16, 74);
            this.txtLicenseAgreement.Multiline = true;
            this.txtLicenseAgreement.Name = "txtLicenseAgreement";
            this.txtLicenseAgreement.ReadOnly = true;
            this.txtLicenseAgreement.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLicenseAgreement.Size = new System.Drawing.Size(539, 282);
            this.txtLicenseAgreement.TabIndex = 8;
            this.txtLicenseAgreement.Text = "aiueo\r\nかくきえこ\r\n";
            // 
            // lblLICENSE_AGREEMENT_TITLE
            // 
            this.lblLICENSE_AGREEMENT_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblLICENSE_AGREEMENT_TITLE.Location = new System.Drawing.Point(26, 20);
            this.lblLICENSE_AGREEMENT_TITLE.Name = "lblLICENSE_AGREEMENT_TITLE";
            this.lblLICENSE_AGREEMENT_TITLE.Size = new System.Drawing.Size(513, 34);
            this.lblLICENSE_AGREEMENT_TITLE.TabIndex = 25;
            this.lblLICENSE_AGREEMENT_TITLE.Text = "lblLICENSE_AGREEMENT_TITLE";
            this.lblLICENSE_AGREEMENT_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LicenseAgreement
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(568, 411);
            this.Controls.Add(this.lblLICENSE_AGREEMENT_TITLE);
            this.Controls.Add(this.txtLicenseAgreement);
            this.Controls.Add(this.btnLICENSE_AGREEMENT_DISAGREE);
            this.Controls.Add(this.btnLICENSE_AGREEMENT_AGREE);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LicenseAgreement";
            this.Text = "LicenseAgreementDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private QuaviLin.Controls.IxButton btnLICENSE_AGREEMENT_DISAGREE;
        private QuaviLin.Controls.IxButton btnLICENSE_AGREEMENT_AGREE;
        private Controls.IxgTextBox txtLicenseAgreement;
        private QuaviLin.Controls.BorderLabel lblLICENSE_AGREEMENT_TITLE;
    }
}
