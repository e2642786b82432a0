namespace SupportTool.Ixg.Controls
{
    partial class IxgSelectPanelPhoneInfoConfirmation
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnPHONE_INFO_BTN_GET_DATA = new QuaviLin.Controls.IxButton();
            this.btnPHONE_INFO_BTN_PDF_OUTPUT = new QuaviLin.Controls.IxButton();
            this.btnPHONE_INFO_BTN_PHONE_NUM_BACKUP = new QuaviLin.Controls.IxButton();
            this.btnPHONE_INFO_BTN_PHONE_NUM_RESTORATION = new QuaviLin.Controls.IxButton();
            this.lblPHONE_INFO_LBL_PHONE_UNLOCK_KEY = new System.Windows.Forms.Label();
            this.lblPHONE_INFO_LBL_CONTACT_OUTPUT1 = new System.Windows.Forms.Label();
            this.lblPHONE_INFO_LBL_CONTACT_OUTPUT2 = new System.Windows.Forms.Label();
            this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT1 = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT2 = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.SuspendLayout();
            // 
            // btnPHONE_INFO_BTN_GET_DATA
            // 
            this.btnPHONE_INFO_BTN_GET_DATA.Location = new System.Drawing.Point(26, 15);
            this.btnPHONE_INFO_BTN_GET_DATA.Name = "btnPHONE_INFO_BTN_GET_DATA";
            this.btnPHONE_INFO_BTN_GET_DATA.Size = new System.Drawing.Size(207, 23);
            this.btnPHONE_INFO_BTN_GET_DATA.TabIndex = 0;
            this.btnPHONE_INFO_BTN_GET_DATA.Text = "button1";
            this.btnPHONE_INFO_BTN_GET_DATA.UseVisualStyleBackColor = true;
            // 
            // btnPHONE_INFO_BTN_PDF_OUTPUT
            // 
            this.btnPHONE_INFO_BTN_PDF_OUTPUT.Location = new System.Drawing.Point(239, 15);
            this.btnPHONE_INFO_BTN_PDF_OUTPUT.Name = "btnPHONE_INFO_BTN_PDF_OUTPUT";
            this.btnPHONE_INFO_BTN_PDF_OUTPUT.Size = new System.Drawing.Size(207, 23);
            this.btnPHONE_INFO_BTN_PDF_OUTPUT.TabIndex = 1;
            this.btnPHONE_INFO_BTN_PDF_OUTPUT.Text = "button2";
            this.btnPHONE_INFO_BTN_PDF_OUTPUT.UseVisualStyleBackColor = true;
            // 
            // btnPHONE_INFO_BTN_PHONE_NUM_BACKUP
            // 
            this.btnPHONE_INFO_BTN_PHONE_NUM_BACKUP.Location = new System.Drawing.Point(452, 15);
            this.btnPHONE_INFO_BTN_PHONE_NUM_BACKUP.Name = "btnPHONE_INFO_BTN_PHONE_NUM_BACKUP";
            this.btnPHONE_INFO_BTN_PHONE_NUM_BACKUP.Size = new System.Drawing.Size(207, 23);
            this.btnPHONE_INFO_BTN_PHONE_NUM_BACKUP.TabIndex = 2;
            this.btnPHONE_INFO_BTN_PHONE_NUM_BACKUP.Text = "button3";
            this.btnPHONE_INFO_BTN_PHONE_NUM_BACKUP.UseVisualStyleBackColor = true;
            // 
            // btnPHONE_INFO_BTN_PHONE_NUM_RESTORATION
            // 
            this.btnPHONE_INFO_BTN_PHONE_NUM_RESTORATION.Location = new System.Drawing.Point(452, 44);
            this.btnPHONE_INFO_BTN_PHONE_NUM_RESTORATION.Name = "btnPHONE_INFO_BTN_PHONE_NUM_RESTORATION";
            this.btnPHONE_INFO_BTN_PHONE_NUM_RESTORATION.Size = new System.Drawing.Size(207, 23);
            this.btnPHONE_INFO_BTN_PHONE_NUM_RESTORATION.TabIndex = 3;
            this.btnPHONE_INFO_BTN_PHONE_NUM_RESTORATION.Text = "button4";
            this.btnPHONE_INFO_BTN_PHONE_NUM_RESTORATION.UseVisualStyleBackColor = true;
            // 
            // lblPHONE_INFO_LBL_PHONE_UNLOCK_KEY
            // 
            this.lblPHONE_INFO_LBL_PHONE_UNLOCK_KEY.AutoSize = true;
            this.lblPHONE_INFO_LBL_PHONE_UNLOCK_KEY.Location = new System.Drawing.Point(682, 2);
            this.lblPHONE_INFO_LBL_PHONE_UNLOCK_KEY.Name = "lblPHONE_INFO_LBL_PHONE_UNLOCK_KEY";
            this.lblPHONE_INFO_LBL_PHONE_UNLOCK_KEY.Size = new System.Drawing.Size(113, 12);
            this.lblPHONE_INFO_LBL_PHONE_UNLOCK_KEY.TabIndex = 9;
            this.lblPHONE_INFO_LBL_PHONE_UNLOCK_KEY.Text = "電話機からの解錠キー";
            // 
            // lblPHONE_INFO_LBL_CONTACT_OUTPUT1
            // 
            this.lblPHONE_INFO_LBL_CONTACT_OUTPUT1.AutoSize = true;
            this.lblPHONE_INFO_LBL_CONTACT_OUTPUT1.Location = new System.Drawing.Point(682, 20);
            this.lblPHONE_INFO_LBL_CONTACT_OUTPUT1.Name = "lblPHONE_INFO_LBL_CONTACT_OUTPUT1";
            this.lblPHONE_INFO_LBL_CONTACT_OUTPUT1.Size = new System.Drawing.Size(59, 12);
            this.lblPHONE_INFO_LBL_CONTACT_OUTPUT1.TabIndex = 10;
            this.lblPHONE_INFO_LBL_CONTACT_OUTPUT1.Text = "接点出力1";
            // 
            // lblPHONE_INFO_LBL_CONTACT_OUTPUT2
            // 
            this.lblPHONE_INFO_LBL_CONTACT_OUTPUT2.AutoSize = true;
            this.lblPHONE_INFO_LBL_CONTACT_OUTPUT2.Location = new System.Drawing.Point(682, 49);
            this.lblPHONE_INFO_LBL_CONTACT_OUTPUT2.Name = "lblPHONE_INFO_LBL_CONTACT_OUTPUT2";
            this.lblPHONE_INFO_LBL_CONTACT_OUTPUT2.Size = new System.Drawing.Size(59, 12);
            this.lblPHONE_INFO_LBL_CONTACT_OUTPUT2.TabIndex = 11;
            this.lblPHONE_INFO_LBL_CONTACT_OUTPUT2.Text = "接点出力2";
            // 
            // txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT1
            // 
            this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT1.InputMask = "";
            this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT1.KeyName = "GWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT1";
            this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT1.Language = null;
            this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT1.Location = new System.Drawing.Point(747, 17);
            this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT1.MaxLength = 20;
            this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT1.Name = "txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT1";
            this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT1.Size = new System.Drawing.Size(131, 19);
            this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT1.TabIndex = 12;
            // 
            // txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT2
            // 
            this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT2.InputMask = "";
            this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT2.KeyName = "GWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT2";
            this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT2.Language = null;
            this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT2.Location = new System.Drawing.Point(747, 46);
            this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT2.MaxLength = 20;
            this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT2.Name = "txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT2";
            this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT2.Size = new System.Drawing.Size(131, 19);
            this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT2.TabIndex = 13;
            // 
            // IxgSelectPanelPhoneInfoConfirmation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT2);
            this.Controls.Add(this.txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT1);
            this.Controls.Add(this.lblPHONE_INFO_LBL_CONTACT_OUTPUT2);
            this.Controls.Add(this.lblPHONE_INFO_LBL_CONTACT_OUTPUT1);
            this.Controls.Add(this.lblPHONE_INFO_LBL_PHONE_UNLOCK_KEY);
            this.Controls.Add(this.btnPHONE_INFO_BTN_PHONE_NUM_RESTORATION);
            this.Controls.Add(this.btnPHONE_INFO_BTN_PHONE_NUM_BACKUP);
            this.Controls.Add(this.btnPHONE_INFO_BTN_PDF_OUTPUT);
            this.Controls.Add(this.btnPHONE_INFO_BTN_GET_DATA);
            this.Name = "IxgSelectPanelPhoneInfoConfirmation";
            this.Size = new System.Drawing.Size(917, 88);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private QuaviLin.Controls.IxButton btnPHONE_INFO_BTN_GET_DATA;
        private QuaviLin.Controls.IxButton btnPHONE_INFO_BTN_PDF_OUTPUT;
        private QuaviLin.Controls.IxButton btnPHONE_INFO_BTN_PHONE_NUM_BACKUP;
        private QuaviLin.Controls.IxButton btnPHONE_INFO_BTN_PHONE_NUM_RESTORATION;
        private System.Windows.Forms.Label lblPHONE_INFO_LBL_PHONE_UNLOCK_KEY;
        private System.Windows.Forms.Label lblPHONE_INFO_LBL_CONTACT_OUTPUT1;
        private System.Windows.Forms.Label lblPHONE_INFO_LBL_CONTACT_OUTPUT2;
        private SupportTool.Controls.BaseTextBoxNoEdit txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT1;
        private SupportTool.Controls.BaseTextBoxNoEdit txtGWA_TEXTBOX_PHONE_UNLOCK_KEY_CONTACT_OUTPUT2;
    }
}
