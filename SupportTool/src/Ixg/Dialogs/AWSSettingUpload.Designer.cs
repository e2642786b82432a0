namespace SupportTool.Ixg.Dialogs
{
    partial class AWSSettingUpload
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblAWS_UPLOAD_TITLE = new QuaviLin.Controls.BorderLabel();
            this.lblAWS_UPLOAD_PROP_DESC = new System.Windows.Forms.Label();
            this.btnAWS_UPLOAD_CANCEL = new QuaviLin.Controls.IxButton();
            this.btnAWS_UPLOAD_EXEC = new QuaviLin.Controls.IxButton();
            this.txtPropertyName = new SupportTool.Ixg.Controls.IxgTextBox();
            this.grpAWS_UPLOAD_CHARGE = new System.Windows.Forms.GroupBox();
            this.rdoAWS_UPLOAD_CHARGE_MANAGER = new System.Windows.Forms.RadioButton();
            this.rdoAWS_UPLOAD_CHARGE_CONSTRUCTOR = new System.Windows.Forms.RadioButton();
            this.lblAWS_UPLOAD_THING_ID = new System.Windows.Forms.Label();
            this.txtPropertyId = new SupportTool.Ixg.Controls.IxgTextBox();
            this.lblAWS_UPLOAD_THING_NAME = new System.Windows.Forms.Label();
            this.lblAWS_UPLOAD_ACCOUNT_DESC = new System.Windows.Forms.Label();
            this.grpAWS_UPLOAD_CHARGE.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblAWS_UPLOAD_TITLE
            // 
            this.lblAWS_UPLOAD_TITLE.BorderThickness = 2F;
            this.lblAWS_UPLOAD_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAWS_UPLOAD_TITLE.Location = new System.Drawing.Point(15, 14);
            this.lblAWS_UPLOAD_TITLE.Name = "lblAWS_UPLOAD_TITLE";
            this.lblAWS_UPLOAD_TITLE.Size = new System.Drawing.Size(432, 50);
            this.lblAWS_UPLOAD_TITLE.TabIndex = 17;
            this.lblAWS_UPLOAD_TITLE.Text = "モバイル連携サーバーへ反映する";
            this.lblAWS_UPLOAD_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAWS_UPLOAD_PROP_DESC
            // 
            this.lblAWS_UPLOAD_PROP_DESC.AutoSize = true;
            this.lblAWS_UPLOAD_PROP_DESC.Location = new System.Drawing.Point(28, 74);
            this.lblAWS_UPLOAD_PROP_DESC.Name = "lblAWS_UPLOAD_PROP_DESC";
            this.lblAWS_UPLOAD_PROP_DESC.Size = new System.Drawing.Size(156, 12);
            this.lblAWS_UPLOAD_PROP_DESC.TabIndex = 10;
            this.lblAWS_UPLOAD_PROP_DESC.Text = "以下の物件情報を反映します。";
            // 
            // btnAWS_UPLOAD_CANCEL
            // 
            this.btnAWS_UPLOAD_CANCEL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAWS_UPLOAD_CANCEL.BackColor = System.Drawing.Color.Transparent;
            this.btnAWS_UPLOAD_CANCEL.Location = new System.Drawing.Point(342, 349);
            this.btnAWS_UPLOAD_CANCEL.Name = "btnAWS_UPLOAD_CANCEL";
            this.btnAWS_UPLOAD_CANCEL.Size = new System.Drawing.Size(97, 40);
            this.btnAWS_UPLOAD_CANCEL.TabIndex = 14;
            this.btnAWS_UPLOAD_CANCEL.Text = "キャンセル";
            this.btnAWS_UPLOAD_CANCEL.UseVisualStyleBackColor = true;
            // 
            // btnAWS_UPLOAD_EXEC
            // 
            this.btnAWS_UPLOAD_EXEC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAWS_UPLOAD_EXEC.BackColor = System.Drawing.Color.Transparent;
            this.btnAWS_UPLOAD_EXEC.Location = new System.Drawing.Point(27, 349);
            this.btnAWS_UPLOAD_EXEC.Name = "btnAWS_UPLOAD_EXEC";
            this.btnAWS_UPLOAD_EXEC.Size = new System.Drawing.Size(97, 40);
            this.btnAWS_UPLOAD_EXEC.TabIndex = 13;
            this.btnAWS_UPLOAD_EXEC.Text = "実行";
            this.btnAWS_UPLOAD_EXEC.UseVisualStyleBackColor = true;
            // 
            // txtPropertyName
            // 
            this.txtPropertyName.InputMask = "";
            this.txtPropertyName.KeyName = "";
            this.txtPropertyName.Language = null;
            this.txtPropertyName.Location = new System.Drawing.Point(24, 221);
            this.txtPropertyName.Name = "txtPropertyName";
            this.txtPropertyName.ReadOnly = true;
            this.txtPropertyName.Size = new System.Drawing.Size(409, 19);
            this.txtPropertyName.TabIndex = 21;
            // 
            // grpAWS_UPLOAD_CHARGE
            // 
            this.grpAWS_UPLOAD_CHARGE.Controls.Add(this.rdoAWS_UPLOAD_CHARGE_MANAGER);
            this.grpAWS_UPLOAD_CHARGE.Controls.Add(this.rdoAWS_UPLOAD_CHARGE_CONSTRUCTOR);
            this.grpAWS_UPLOAD_CHARGE.Location = new System.Drawing.Point(24, 259);
            this.grpAWS_UPLOAD_CHARGE.Name = "grpAWS_UPLOAD_CHARGE";
            this.grpAWS_UPLOAD_CHARGE.Size = new System.Drawing.Size(416, 73);
            this.grpAWS_UPLOAD_CHARGE.TabIndex = 22;
            this.grpAWS_UPLOAD_CHARGE.TabStop = false;
            this.grpAWS_UPLOAD_CHARGE.Text = "モバイル利用料の請求先を選択してください。";
            this.grpAWS_UPLOAD_CHARGE.Visible = false;
            // 
            // rdoAWS_UPLOAD_CHARGE_MANAGER
            // 
            this.rdoAWS_UPLOAD_CHARGE_MANAGER.AutoSize = true;
            this.rdoAWS_UPLOAD_CHARGE_MANAGER.Location = new System.Drawing.Point(173, 35);
            this.rdoAWS_UPLOAD_CHARGE_MANAGER.Name = "rdoAWS_UPLOAD_CHARGE_MANAGER";
            this.rdoAWS_UPLOAD_CHARGE_MANAGER.Size = new System.Drawing.Size(59, 16);
            this.rdoAWS_UPLOAD_CHARGE_MANAGER.TabIndex = 23;
            this.rdoAWS_UPLOAD_CHARGE_MANAGER.Text = "管理者";
            this.rdoAWS_UPLOAD_CHARGE_MANAGER.UseVisualStyleBackColor = true;
            // 
            // rdoAWS_UPLOAD_CHARGE_CONSTRUCTOR
            // 
            this.rdoAWS_UPLOAD_CHARGE_CONSTRUCTOR.AutoSize = true;
            this.rdoAWS_UPLOAD_CHARGE_CONSTRUCTOR.Checked = true;
            this.rdoAWS_UPLOAD_CHARGE_CONSTRUCTOR.Location = new System.Drawing.Point(16, 35);
            this.rdoAWS_UPLOAD_CHARGE_CONSTRUCTOR.Name = "rdoAWS_UPLOAD_CHARGE_CONSTRUCTOR";
            this.rdoAWS_UPLOAD_CHARGE_CONSTRUCTOR.Size = new System.Drawing.Size(59, 16);
            this.rdoAWS_UPLOAD_CHARGE_CONSTRUCTOR.TabIndex = 22;
            this.rdoAWS_UPLOAD_CHARGE_CONSTRUCTOR.TabStop = true;
            this.rdoAWS_UPLOAD_CHARGE_CONSTRUCTOR.Text = "施工者";
            this.rdoAWS_UPLOAD_CHARGE_CONSTRUCTOR.UseVisualStyleBackColor = true;
            // 
            // lblAWS_UPLOAD_THING_ID
            // 
            this.lblAWS_UPLOAD_THING_ID.AutoSize = true;
            this.lblAWS_UPLOAD_THING_ID.Location = new System.Drawing.Point(28, 155);
            this.lblAWS_UPLOAD_THING_ID.Name = "lblAWS_UPLOAD_THING_ID";
            this.lblAWS_UPLOAD_THING_ID.Size = new System.Drawing.Size(40, 12);
            this.lblAWS_UPLOAD_THING_ID.TabIndex = 18;
            this.lblAWS_UPLOAD_THING_ID.Text = "物件ID";
            // 
            // txtPropertyId
            // 
            this.txtPropertyId.InputMask = "";
            this.txtPropertyId.KeyName = "";
            this.txtPropertyId.Language = null;
            this.txtPropertyId.Location = new System.Drawing.Point(24, 170);
            this.txtPropertyId.Name = "txtPropertyId";
            this.txtPropertyId.ReadOnly = true;
            this.txtPropertyId.Size = new System.Drawing.Size(409, 19);
            this.txtPropertyId.TabIndex = 19;
            // 
            // lblAWS_UPLOAD_THING_NAME
            // 
            this.lblAWS_UPLOAD_THING_NAME.AutoSize = true;
            this.lblAWS_UPLOAD_THING_NAME.Location = new System.Drawing.Point(28, 206);
            this.lblAWS_UPLOAD_THING_NAME.Name = "lblAWS_UPLOAD_THING_NAME";
            this.lblAWS_UPLOAD_THING_NAME.Size = new System.Drawing.Size(53, 12);
            this.lblAWS_UPLOAD_THING_NAME.TabIndex = 20;
            this.lblAWS_UPLOAD_THING_NAME.Text = "物件名称";
            // 
            // lblAWS_UPLOAD_ACCOUNT_DESC
            // 
            this.lblAWS_UPLOAD_ACCOUNT_DESC.Location = new System.Drawing.Point(28, 97);
            this.lblAWS_UPLOAD_ACCOUNT_DESC.Name = "lblAWS_UPLOAD_ACCOUNT_DESC";
            this.lblAWS_UPLOAD_ACCOUNT_DESC.Size = new System.Drawing.Size(429, 50);
            this.lblAWS_UPLOAD_ACCOUNT_DESC.TabIndex = 10;
            this.lblAWS_UPLOAD_ACCOUNT_DESC.Text = "ログインしている施工者アカウント、この物件に紐づく管理者アカウントでのみ設定反映できます。";
            // 
            // AWSSettingUpload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 406);
            this.Controls.Add(this.lblAWS_UPLOAD_THING_NAME);
            this.Controls.Add(this.txtPropertyId);
            this.Controls.Add(this.lblAWS_UPLOAD_THING_ID);
            this.Controls.Add(this.grpAWS_UPLOAD_CHARGE);
            this.Controls.Add(this.txtPropertyName);
            this.Controls.Add(this.lblAWS_UPLOAD_TITLE);
            this.Controls.Add(this.lblAWS_UPLOAD_ACCOUNT_DESC);
            this.Controls.Add(this.lblAWS_UPLOAD_PROP_DESC);
            this.Controls.Add(this.btnAWS_UPLOAD_CANCEL);
            this.Controls.Add(this.btnAWS_UPLOAD_EXEC);
            this.Name = "AWSSettingUpload";
            this.Text = "AWSSettingUpload";
            this.Load += new System.EventHandler(this.AWSSettingUpload_Load);
            this.grpAWS_UPLOAD_CHARGE.ResumeLayout(false);
            this.grpAWS_UPLOAD_CHARGE.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblAWS_UPLOAD_PROP_DESC;
        private QuaviLin.Controls.IxButton btnAWS_UPLOAD_CANCEL;
        private QuaviLin.Controls.IxButton btnAWS_UPLOAD_EXEC;
        private QuaviLin.Controls.BorderLabel lblAWS_UPLOAD_TITLE;
        private SupportTool.Ixg.Controls.IxgTextBox txtPropertyName;
        private System.Windows.Forms.GroupBox grpAWS_UPLOAD_CHARGE;
        private System.Windows.Forms.RadioButton rdoAWS_UPLOAD_CHARGE_MANAGER;
        private System.Windows.Forms.RadioButton rdoAWS_UPLOAD_CHARGE_CONSTRUCTOR;
        private System.Windows.Forms.Label lblAWS_UPLOAD_THING_ID;
        private SupportTool.Ixg.Controls.IxgTextBox txtPropertyId;
        private System.Windows.Forms.Label lblAWS_UPLOAD_THING_NAME;
        private System.Windows.Forms.Label lblAWS_UPLOAD_ACCOUNT_DESC;
    }
}
