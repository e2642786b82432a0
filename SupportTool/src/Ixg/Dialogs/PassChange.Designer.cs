namespace SupportTool.Ixg.Dialogs
{
    partial class PassChange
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PassChange));
            this.txtLOGIN_PASS_CHANGE_PASSWORD_CONFIRM_INPUT_FIELD = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblLOGIN_PASS_CHANGE_LBL_PASSWORD_CONFIRM = new System.Windows.Forms.Label();
            this.txtLOGIN_PASS_CHANGE_PASSWORD_INPUT_FIELD = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblLOGIN_PASS_CHANGE_LBL_PASSWORD = new System.Windows.Forms.Label();
            this.btnDlgCommonBtnCancel = new QuaviLin.Controls.IxButton();
            this.btnDlgCommonBtnOK = new QuaviLin.Controls.IxButton();
            this.lblLOGIN_PASS_CHANGE_LBL_DISPLAY_TITLE = new QuaviLin.Controls.BorderLabel();
            this.lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtLOGIN_PASS_CHANGE_PASSWORD_CONFIRM_INPUT_FIELD
            // 
            this.txtLOGIN_PASS_CHANGE_PASSWORD_CONFIRM_INPUT_FIELD.InputMask = "";
            this.txtLOGIN_PASS_CHANGE_PASSWORD_CONFIRM_INPUT_FIELD.KeyName = "LOGIN_PASS_CHANGE_PASSWORD_CONFIRM_INPUT_FIELD";
            this.txtLOGIN_PASS_CHANGE_PASSWORD_CONFIRM_INPUT_FIELD.Location = new System.Drawing.Point(21, 188);
            this.txtLOGIN_PASS_CHANGE_PASSWORD_CONFIRM_INPUT_FIELD.Name = "txtLOGIN_PASS_CHANGE_PASSWORD_CONFIRM_INPUT_FIELD";
            this.txtLOGIN_PASS_CHANGE_PASSWORD_CONFIRM_INPUT_FIELD.Size = new System.Drawing.Size(258, 23);
            this.txtLOGIN_PASS_CHANGE_PASSWORD_CONFIRM_INPUT_FIELD.TabIndex = 2;
            // 
            // lblLOGIN_PASS_CHANGE_LBL_PASSWORD_CONFIRM
            // 
            this.lblLOGIN_PASS_CHANGE_LBL_PASSWORD_CONFIRM.AutoSize = true;
            this.lblLOGIN_PASS_CHANGE_LBL_PASSWORD_CONFIRM.Location = new System.Drawing.Point(18, 171);
            this.lblLOGIN_PASS_CHANGE_LBL_PASSWORD_CONFIRM.Name = "lblLOGIN_PASS_CHANGE_LBL_PASSWORD_CONFIRM";
            this.lblLOGIN_PASS_CHANGE_LBL_PASSWORD_CONFIRM.Size = new System.Drawing.Size(97, 15);
            this.lblLOGIN_PASS_CHANGE_LBL_PASSWORD_CONFIRM.TabIndex = 266;
            this.lblLOGIN_PASS_CHANGE_LBL_PASSWORD_CONFIRM.Text = "[パスワード(確認)]";
            // 
            // txtLOGIN_PASS_CHANGE_PASSWORD_INPUT_FIELD
            // 
            this.txtLOGIN_PASS_CHANGE_PASSWORD_INPUT_FIELD.InputMask = "";
            this.txtLOGIN_PASS_CHANGE_PASSWORD_INPUT_FIELD.KeyName = "LOGIN_PASS_CHANGE_PASSWORD_INPUT_FIELD";
            this.txtLOGIN_PASS_CHANGE_PASSWORD_INPUT_FIELD.Location = new System.Drawing.Point(21, 111);
            this.txtLOGIN_PASS_CHANGE_PASSWORD_INPUT_FIELD.Name = "txtLOGIN_PASS_CHANGE_PASSWORD_INPUT_FIELD";
            this.txtLOGIN_PASS_CHANGE_PASSWORD_INPUT_FIELD.Size = new System.Drawing.Size(258, 23);
            this.txtLOGIN_PASS_CHANGE_PASSWORD_INPUT_FIELD.TabIndex = 1;
            this.txtLOGIN_PASS_CHANGE_PASSWORD_INPUT_FIELD.Text = "12345678901234567890123456789012";
            // 
            // lblLOGIN_PASS_CHANGE_LBL_PASSWORD
            // 
            this.lblLOGIN_PASS_CHANGE_LBL_PASSWORD.AutoSize = true;
            this.lblLOGIN_PASS_CHANGE_LBL_PASSWORD.Location = new System.Drawing.Point(18, 94);
            this.lblLOGIN_PASS_CHANGE_LBL_PASSWORD.Name = "lblLOGIN_PASS_CHANGE_LBL_PASSWORD";
            this.lblLOGIN_PASS_CHANGE_LBL_PASSWORD.Size = new System.Drawing.Size(63, 15);
            this.lblLOGIN_PASS_CHANGE_LBL_PASSWORD.TabIndex = 264;
            this.lblLOGIN_PASS_CHANGE_LBL_PASSWORD.Text = "[パスワード]";
            // 
            // btnDlgCommonBtnCancel
            // 
            this.btnDlgCommonBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnDlgCommonBtnCancel.Location = new System.Drawing.Point(242, 232);
            this.btnDlgCommonBtnCancel.Name = "btnDlgCommonBtnCancel";
            this.btnDlgCommonBtnCancel.Size = new System.Drawing.Size(98, 35);
            this.btnDlgCommonBtnCancel.TabIndex = 4;
            this.btnDlgCommonBtnCancel.Text = "[キャンセル]";
            this.btnDlgCommonBtnCancel.UseVisualStyleBackColor = true;
            // 
            // btnDlgCommonBtnOK
            // 
            this.btnDlgCommonBtnOK.Location = new System.Drawing.Point(121, 232);
            this.btnDlgCommonBtnOK.Name = "btnDlgCommonBtnOK";
            this.btnDlgCommonBtnOK.Size = new System.Drawing.Size(98, 35);
            this.btnDlgCommonBtnOK.TabIndex = 3;
            this.btnDlgCommonBtnOK.Text = "[OK]";
            this.btnDlgCommonBtnOK.UseVisualStyleBackColor = true;
            // 
            // lblLOGIN_PASS_CHANGE_LBL_DISPLAY_TITLE
            // 
            this.lblLOGIN_PASS_CHANGE_LBL_DISPLAY_TITLE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLOGIN_PASS_CHANGE_LBL_DISPLAY_TITLE.BorderThickness = 2F;
            this.lblLOGIN_PASS_CHANGE_LBL_DISPLAY_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblLOGIN_PASS_CHANGE_LBL_DISPLAY_TITLE.Location = new System.Drawing.Point(17, 9);
            this.lblLOGIN_PASS_CHANGE_LBL_DISPLAY_TITLE.Name = "lblLOGIN_PASS_CHANGE_LBL_DISPLAY_TITLE";
            this.lblLOGIN_PASS_CHANGE_LBL_DISPLAY_TITLE.Size = new System.Drawing.Size(322, 50);
            this.lblLOGIN_PASS_CHANGE_LBL_DISPLAY_TITLE.TabIndex = 26;
            this.lblLOGIN_PASS_CHANGE_LBL_DISPLAY_TITLE.Text = "[パスワード変更]";
            this.lblLOGIN_PASS_CHANGE_LBL_DISPLAY_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT
            // 
            this.lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT.AutoSize = true;
            this.lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT.Location = new System.Drawing.Point(18, 137);
            this.lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT.Name = "lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT";
            this.lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT.Size = new System.Drawing.Size(113, 15);
            this.lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT.TabIndex = 265;
            this.lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT.Text = "半角英数 1-32 文字";
            // 
            // PassChange
            // 
            this.AcceptButton = this.btnDlgCommonBtnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.CancelButton = this.btnDlgCommonBtnCancel;
            this.ClientSize = new System.Drawing.Size(355, 279);
            this.Controls.Add(this.lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT);
            this.Controls.Add(this.txtLOGIN_PASS_CHANGE_PASSWORD_CONFIRM_INPUT_FIELD);
            this.Controls.Add(this.lblLOGIN_PASS_CHANGE_LBL_PASSWORD_CONFIRM);
            this.Controls.Add(this.txtLOGIN_PASS_CHANGE_PASSWORD_INPUT_FIELD);
            this.Controls.Add(this.lblLOGIN_PASS_CHANGE_LBL_PASSWORD);
            this.Controls.Add(this.btnDlgCommonBtnCancel);
            this.Controls.Add(this.btnDlgCommonBtnOK);
            this.Controls.Add(this.lblLOGIN_PASS_CHANGE_LBL_DISPLAY_TITLE);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PassChange";
            this.Text = "PassChange";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private QuaviLin.Controls.BorderLabel lblLOGIN_PASS_CHANGE_LBL_DISPLAY_TITLE;
        private QuaviLin.Controls.IxButton btnDlgCommonBtnOK;
        private QuaviLin.Controls.IxButton btnDlgCommonBtnCancel;
        private SupportTool.Controls.BaseTextBoxNoEdit txtLOGIN_PASS_CHANGE_PASSWORD_INPUT_FIELD;
        private System.Windows.Forms.Label lblLOGIN_PASS_CHANGE_LBL_PASSWORD;
        private SupportTool.Controls.BaseTextBoxNoEdit txtLOGIN_PASS_CHANGE_PASSWORD_CONFIRM_INPUT_FIELD;
        private System.Windows.Forms.Label lblLOGIN_PASS_CHANGE_LBL_PASSWORD_CONFIRM;
        private System.Windows.Forms.Label lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT;
    }
}
