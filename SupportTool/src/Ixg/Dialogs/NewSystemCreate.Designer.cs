namespace SupportTool.Ixg.Dialogs
{
    partial class NewSystemCreate
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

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
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewSystemCreate));
            this.lblGCM_NEWSYS_ID_CONFIGURABLE_CHARACTERS_TEXT = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_PASS_CONFIGURABLE_CHARACTERS_TEXT = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_MOBILE_LINKAGE_WARN = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_TITLE = new QuaviLin.Controls.BorderLabel();
            this.lblGCM_NEWSYS_MUST_INPUT_MARK5 = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_MUST_INPUT_MARK4 = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_SYSTEM_PASSWORD = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.txtGCM_NEWSYS_SYSTEM_ID = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblGCM_NEWSYS_SYSTEM_PASSWORD = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_SYSTEM_ID = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_MUST_INPUT_MARK3 = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_MUST_INPUT_MARK2 = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_MUST_INPUT_MARK1 = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_MUST_INPUT_DESC = new System.Windows.Forms.Label();
            this.btnGCM_NEWSYS_CREATE_FILEREAD = new QuaviLin.Controls.IxButton();
            this.btnGCM_NEWSYS_CREATE_RESTORE = new QuaviLin.Controls.IxButton();
            this.lblGCM_NEWSYS_DATA_LOST_WARN = new System.Windows.Forms.Label();
            this.pnlSpacer = new System.Windows.Forms.Panel();
            this.btnGCM_NEWSYS_CREATE_CANCEL = new QuaviLin.Controls.IxButton();
            this.btnGCM_NEWSYS_CREATE_NEW = new QuaviLin.Controls.IxButton();
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO = new System.Windows.Forms.GroupBox();
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_CONSTRUCTOR_EMAIL = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_CONSTRUCTOR_PIC = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_CONSTRUCTOR_COMPANY = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY = new System.Windows.Forms.Label();
            this.grpGCM_NEWSYS_PROPRIETARY_INFO = new System.Windows.Forms.GroupBox();
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_PROPRIETARY_EMAIL = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_PROPRIETARY_PIC = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblGCM_NEWSYS_PROPRIETARY_PIC = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_PROPRIETARY_COMPANY = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY = new System.Windows.Forms.Label();
            this.grpGCM_NEWSYS_THING_INFO = new System.Windows.Forms.GroupBox();
            this.lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK = new System.Windows.Forms.Label();
            this.btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE = new QuaviLin.Controls.IxButton();
            this.cmbGCM_NEWSYS_THING_ADDRESS_6 = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.cmbGCM_NEWSYS_THING_ADDRESS_5 = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.cmbGCM_NEWSYS_THING_ADDRESS_1 = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.cmbGCM_NEWSYS_THING_ADDRESS_2 = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.cmbGCM_NEWSYS_THING_ADDRESS_4 = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.cmbGCM_NEWSYS_THING_ADDRESS_3 = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.txtGCM_NEWSYS_THING_PHONE_NO_2 = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblGCM_NEWSYS_THING_PHONE_NO_2 = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_THING_PHONE_NO_1 = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblGCM_NEWSYS_THING_PHONE_NO_1 = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_THING_ADDRESS_6 = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblGCM_NEWSYS_THING_ADDRESS_6 = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_THING_ADDRESS_5 = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblGCM_NEWSYS_THING_ADDRESS_5 = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_THING_ADDRESS_4 = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblGCM_NEWSYS_THING_ADDRESS_4 = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_THING_ADDRESS_3 = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblGCM_NEWSYS_THING_ADDRESS_3 = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_THING_ADDRESS_2 = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblGCM_NEWSYS_THING_ADDRESS_2 = new System.Windows.Forms.Label();
            this.cmbGCM_NEWSYS_THING_COUNTRY = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.lblGCM_NEWSYS_THING_COUNTRY = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_THING_NOTE = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblGCM_NEWSYS_THING_NOTE = new System.Windows.Forms.Label();
            this.txtGCM_NEWSYS_THING_ADDRESS_1 = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblGCM_NEWSYS_THING_ADDRESS_1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdoGCM_NEWSYS_SYSTEM_TYPE__SINGLE = new SupportTool.Controls.BaseRadioButton();
            this.rdoGCM_NEWSYS_SYSTEM_TYPE__MULTI = new SupportTool.Controls.BaseRadioButton();
            this.lblGCM_NEWSYS_TOU_NUM_WARN = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_SYSTEM_TYPE_WARN = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_TOU_NUM_UNIT = new System.Windows.Forms.Label();
            this.cmbGCM_NEWSYS_TOU_NUM = new SupportTool.Controls.BaseComboBox();
            this.txtGCM_NEWSYS_THING = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblGCM_NEWSYS_TOU_NUM = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_SYSTEM_TYPE = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_THING = new System.Windows.Forms.Label();
            this.lblGCM_NEWSYS_DESCRIPTION = new System.Windows.Forms.Label();
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.SuspendLayout();
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.SuspendLayout();
            this.grpGCM_NEWSYS_THING_INFO.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblGCM_NEWSYS_ID_CONFIGURABLE_CHARACTERS_TEXT
            // 
            this.lblGCM_NEWSYS_ID_CONFIGURABLE_CHARACTERS_TEXT.AutoSize = true;
            this.lblGCM_NEWSYS_ID_CONFIGURABLE_CHARACTERS_TEXT.Location = new System.Drawing.Point(19, 300);
            this.lblGCM_NEWSYS_ID_CONFIGURABLE_CHARACTERS_TEXT.Name = "lblGCM_NEWSYS_ID_CONFIGURABLE_CHARACTERS_TEXT";
            this.lblGCM_NEWSYS_ID_CONFIGURABLE_CHARACTERS_TEXT.Size = new System.Drawing.Size(113, 15);
            this.lblGCM_NEWSYS_ID_CONFIGURABLE_CHARACTERS_TEXT.TabIndex = 272;
            this.lblGCM_NEWSYS_ID_CONFIGURABLE_CHARACTERS_TEXT.Text = "半角英数 1-20 文字";
            // 
            // lblGCM_NEWSYS_PASS_CONFIGURABLE_CHARACTERS_TEXT
            // 
            this.lblGCM_NEWSYS_PASS_CONFIGURABLE_CHARACTERS_TEXT.AutoSize = true;
            this.lblGCM_NEWSYS_PASS_CONFIGURABLE_CHARACTERS_TEXT.Location = new System.Drawing.Point(19, 371);
            this.lblGCM_NEWSYS_PASS_CONFIGURABLE_CHARACTERS_TEXT.Name = "lblGCM_NEWSYS_PASS_CONFIGURABLE_CHARACTERS_TEXT";
            this.lblGCM_NEWSYS_PASS_CONFIGURABLE_CHARACTERS_TEXT.Size = new System.Drawing.Size(113, 15);
            this.lblGCM_NEWSYS_PASS_CONFIGURABLE_CHARACTERS_TEXT.TabIndex = 273;
            this.lblGCM_NEWSYS_PASS_CONFIGURABLE_CHARACTERS_TEXT.Text = "半角英数 1-20 文字";
            // 
            // lblGCM_NEWSYS_MOBILE_LINKAGE_WARN
            // 
            this.lblGCM_NEWSYS_MOBILE_LINKAGE_WARN.AutoSize = true;
            this.lblGCM_NEWSYS_MOBILE_LINKAGE_WARN.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_MOBILE_LINKAGE_WARN.Location = new System.Drawing.Point(16, 484);
            this.lblGCM_NEWSYS_MOBILE_LINKAGE_WARN.Name = "lblGCM_NEWSYS_MOBILE_LINKAGE_WARN";
            this.lblGCM_NEWSYS_MOBILE_LINKAGE_WARN.Size = new System.Drawing.Size(320, 15);
            this.lblGCM_NEWSYS_MOBILE_LINKAGE_WARN.TabIndex = 271;
            this.lblGCM_NEWSYS_MOBILE_LINKAGE_WARN.Text = "* モバイル連携サーバーへ設定を反映する場合の、入力必須項目";
            // 
            // lblGCM_NEWSYS_TITLE
            // 
            this.lblGCM_NEWSYS_TITLE.BorderThickness = 2F;
            this.lblGCM_NEWSYS_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_TITLE.Location = new System.Drawing.Point(18, 17);
            this.lblGCM_NEWSYS_TITLE.Name = "lblGCM_NEWSYS_TITLE";
            this.lblGCM_NEWSYS_TITLE.Size = new System.Drawing.Size(744, 43);
            this.lblGCM_NEWSYS_TITLE.TabIndex = 270;
            this.lblGCM_NEWSYS_TITLE.Text = "新規システム作成";
            this.lblGCM_NEWSYS_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblGCM_NEWSYS_MUST_INPUT_MARK5
            // 
            this.lblGCM_NEWSYS_MUST_INPUT_MARK5.AutoSize = true;
            this.lblGCM_NEWSYS_MUST_INPUT_MARK5.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_MUST_INPUT_MARK5.Location = new System.Drawing.Point(157, 327);
            this.lblGCM_NEWSYS_MUST_INPUT_MARK5.Name = "lblGCM_NEWSYS_MUST_INPUT_MARK5";
            this.lblGCM_NEWSYS_MUST_INPUT_MARK5.Size = new System.Drawing.Size(19, 15);
            this.lblGCM_NEWSYS_MUST_INPUT_MARK5.TabIndex = 268;
            this.lblGCM_NEWSYS_MUST_INPUT_MARK5.Text = "※";
            // 
            // lblGCM_NEWSYS_MUST_INPUT_MARK4
            // 
            this.lblGCM_NEWSYS_MUST_INPUT_MARK4.AutoSize = true;
            this.lblGCM_NEWSYS_MUST_INPUT_MARK4.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_MUST_INPUT_MARK4.Location = new System.Drawing.Point(157, 256);
            this.lblGCM_NEWSYS_MUST_INPUT_MARK4.Name = "lblGCM_NEWSYS_MUST_INPUT_MARK4";
            this.lblGCM_NEWSYS_MUST_INPUT_MARK4.Size = new System.Drawing.Size(19, 15);
            this.lblGCM_NEWSYS_MUST_INPUT_MARK4.TabIndex = 267;
            this.lblGCM_NEWSYS_MUST_INPUT_MARK4.Text = "※";
            // 
            // txtGCM_NEWSYS_SYSTEM_PASSWORD
            // 
            this.txtGCM_NEWSYS_SYSTEM_PASSWORD.InputMask = "";
            this.txtGCM_NEWSYS_SYSTEM_PASSWORD.KeyName = "GCM_NEWSYS_SYSTEM_PASSWORD";
            this.txtGCM_NEWSYS_SYSTEM_PASSWORD.Language = null;
            this.txtGCM_NEWSYS_SYSTEM_PASSWORD.Location = new System.Drawing.Point(19, 345);
            this.txtGCM_NEWSYS_SYSTEM_PASSWORD.Name = "txtGCM_NEWSYS_SYSTEM_PASSWORD";
            this.txtGCM_NEWSYS_SYSTEM_PASSWORD.Size = new System.Drawing.Size(200, 23);
            this.txtGCM_NEWSYS_SYSTEM_PASSWORD.TabIndex = 3;
            // 
            // txtGCM_NEWSYS_SYSTEM_ID
            // 
            this.txtGCM_NEWSYS_SYSTEM_ID.InputMask = "";
            this.txtGCM_NEWSYS_SYSTEM_ID.KeyName = "GCM_NEWSYS_SYSTEM_ID";
            this.txtGCM_NEWSYS_SYSTEM_ID.Language = null;
            this.txtGCM_NEWSYS_SYSTEM_ID.Location = new System.Drawing.Point(19, 274);
            this.txtGCM_NEWSYS_SYSTEM_ID.Name = "txtGCM_NEWSYS_SYSTEM_ID";
            this.txtGCM_NEWSYS_SYSTEM_ID.Size = new System.Drawing.Size(200, 23);
            this.txtGCM_NEWSYS_SYSTEM_ID.TabIndex = 2;
            // 
            // lblGCM_NEWSYS_SYSTEM_PASSWORD
            // 
            this.lblGCM_NEWSYS_SYSTEM_PASSWORD.AutoSize = true;
            this.lblGCM_NEWSYS_SYSTEM_PASSWORD.Location = new System.Drawing.Point(16, 329);
            this.lblGCM_NEWSYS_SYSTEM_PASSWORD.Name = "lblGCM_NEWSYS_SYSTEM_PASSWORD";
            this.lblGCM_NEWSYS_SYSTEM_PASSWORD.Size = new System.Drawing.Size(91, 15);
            this.lblGCM_NEWSYS_SYSTEM_PASSWORD.TabIndex = 264;
            this.lblGCM_NEWSYS_SYSTEM_PASSWORD.Text = "システムパスワード";
            // 
            // lblGCM_NEWSYS_SYSTEM_ID
            // 
            this.lblGCM_NEWSYS_SYSTEM_ID.AutoSize = true;
            this.lblGCM_NEWSYS_SYSTEM_ID.Location = new System.Drawing.Point(16, 258);
            this.lblGCM_NEWSYS_SYSTEM_ID.Name = "lblGCM_NEWSYS_SYSTEM_ID";
            this.lblGCM_NEWSYS_SYSTEM_ID.Size = new System.Drawing.Size(59, 15);
            this.lblGCM_NEWSYS_SYSTEM_ID.TabIndex = 263;
            this.lblGCM_NEWSYS_SYSTEM_ID.Text = "システムID";
            // 
            // lblGCM_NEWSYS_MUST_INPUT_MARK3
            // 
            this.lblGCM_NEWSYS_MUST_INPUT_MARK3.AutoSize = true;
            this.lblGCM_NEWSYS_MUST_INPUT_MARK3.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_MUST_INPUT_MARK3.Location = new System.Drawing.Point(157, 208);
            this.lblGCM_NEWSYS_MUST_INPUT_MARK3.Name = "lblGCM_NEWSYS_MUST_INPUT_MARK3";
            this.lblGCM_NEWSYS_MUST_INPUT_MARK3.Size = new System.Drawing.Size(19, 15);
            this.lblGCM_NEWSYS_MUST_INPUT_MARK3.TabIndex = 262;
            this.lblGCM_NEWSYS_MUST_INPUT_MARK3.Text = "※";
            // 
            // lblGCM_NEWSYS_MUST_INPUT_MARK2
            // 
            this.lblGCM_NEWSYS_MUST_INPUT_MARK2.AutoSize = true;
            this.lblGCM_NEWSYS_MUST_INPUT_MARK2.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_MUST_INPUT_MARK2.Location = new System.Drawing.Point(157, 157);
            this.lblGCM_NEWSYS_MUST_INPUT_MARK2.Name = "lblGCM_NEWSYS_MUST_INPUT_MARK2";
            this.lblGCM_NEWSYS_MUST_INPUT_MARK2.Size = new System.Drawing.Size(19, 15);
            this.lblGCM_NEWSYS_MUST_INPUT_MARK2.TabIndex = 262;
            this.lblGCM_NEWSYS_MUST_INPUT_MARK2.Text = "※";
            // 
            // lblGCM_NEWSYS_MUST_INPUT_MARK1
            // 
            this.lblGCM_NEWSYS_MUST_INPUT_MARK1.AutoSize = true;
            this.lblGCM_NEWSYS_MUST_INPUT_MARK1.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_MUST_INPUT_MARK1.Location = new System.Drawing.Point(157, 107);
            this.lblGCM_NEWSYS_MUST_INPUT_MARK1.Name = "lblGCM_NEWSYS_MUST_INPUT_MARK1";
            this.lblGCM_NEWSYS_MUST_INPUT_MARK1.Size = new System.Drawing.Size(19, 15);
            this.lblGCM_NEWSYS_MUST_INPUT_MARK1.TabIndex = 262;
            this.lblGCM_NEWSYS_MUST_INPUT_MARK1.Text = "※";
            // 
            // lblGCM_NEWSYS_MUST_INPUT_DESC
            // 
            this.lblGCM_NEWSYS_MUST_INPUT_DESC.AutoSize = true;
            this.lblGCM_NEWSYS_MUST_INPUT_DESC.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_MUST_INPUT_DESC.Location = new System.Drawing.Point(413, 76);
            this.lblGCM_NEWSYS_MUST_INPUT_DESC.Name = "lblGCM_NEWSYS_MUST_INPUT_DESC";
            this.lblGCM_NEWSYS_MUST_INPUT_DESC.Size = new System.Drawing.Size(91, 15);
            this.lblGCM_NEWSYS_MUST_INPUT_DESC.TabIndex = 261;
            this.lblGCM_NEWSYS_MUST_INPUT_DESC.Text = "※入力必須項目";
            // 
            // btnGCM_NEWSYS_CREATE_FILEREAD
            // 
            this.btnGCM_NEWSYS_CREATE_FILEREAD.BackColor = System.Drawing.Color.Transparent;
            this.btnGCM_NEWSYS_CREATE_FILEREAD.Location = new System.Drawing.Point(275, 1631);
            this.btnGCM_NEWSYS_CREATE_FILEREAD.Name = "btnGCM_NEWSYS_CREATE_FILEREAD";
            this.btnGCM_NEWSYS_CREATE_FILEREAD.Size = new System.Drawing.Size(235, 36);
            this.btnGCM_NEWSYS_CREATE_FILEREAD.TabIndex = 8;
            this.btnGCM_NEWSYS_CREATE_FILEREAD.Text = "btnGCM_NEWSYS_CREATE_FILEREAD";
            this.btnGCM_NEWSYS_CREATE_FILEREAD.UseVisualStyleBackColor = true;
            // 
            // btnGCM_NEWSYS_CREATE_RESTORE
            // 
            this.btnGCM_NEWSYS_CREATE_RESTORE.BackColor = System.Drawing.Color.Transparent;
            this.btnGCM_NEWSYS_CREATE_RESTORE.Location = new System.Drawing.Point(16, 1631);
            this.btnGCM_NEWSYS_CREATE_RESTORE.Name = "btnGCM_NEWSYS_CREATE_RESTORE";
            this.btnGCM_NEWSYS_CREATE_RESTORE.Size = new System.Drawing.Size(253, 36);
            this.btnGCM_NEWSYS_CREATE_RESTORE.TabIndex = 7;
            this.btnGCM_NEWSYS_CREATE_RESTORE.Text = "btnGCM_NEWSYS_CREATE_RESTORE";
            this.btnGCM_NEWSYS_CREATE_RESTORE.UseVisualStyleBackColor = true;
            // 
            // lblGCM_NEWSYS_DATA_LOST_WARN
            // 
            this.lblGCM_NEWSYS_DATA_LOST_WARN.AutoSize = true;
            this.lblGCM_NEWSYS_DATA_LOST_WARN.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_DATA_LOST_WARN.Location = new System.Drawing.Point(16, 415);
            this.lblGCM_NEWSYS_DATA_LOST_WARN.Name = "lblGCM_NEWSYS_DATA_LOST_WARN";
            this.lblGCM_NEWSYS_DATA_LOST_WARN.Size = new System.Drawing.Size(364, 30);
            this.lblGCM_NEWSYS_DATA_LOST_WARN.TabIndex = 260;
            this.lblGCM_NEWSYS_DATA_LOST_WARN.Text = "本データは、設定データを紛失した際の物件情報検索として使用するため\r\n設定データを紛失した際、弊社のサポートが受けられない可能性があります。";
            // 
            // pnlSpacer
            // 
            this.pnlSpacer.Location = new System.Drawing.Point(128, 1657);
            this.pnlSpacer.Name = "pnlSpacer";
            this.pnlSpacer.Size = new System.Drawing.Size(192, 16);
            this.pnlSpacer.TabIndex = 259;
            // 
            // btnGCM_NEWSYS_CREATE_CANCEL
            // 
            this.btnGCM_NEWSYS_CREATE_CANCEL.BackColor = System.Drawing.Color.Transparent;
            this.btnGCM_NEWSYS_CREATE_CANCEL.Location = new System.Drawing.Point(667, 1631);
            this.btnGCM_NEWSYS_CREATE_CANCEL.Name = "btnGCM_NEWSYS_CREATE_CANCEL";
            this.btnGCM_NEWSYS_CREATE_CANCEL.Size = new System.Drawing.Size(100, 36);
            this.btnGCM_NEWSYS_CREATE_CANCEL.TabIndex = 10;
            this.btnGCM_NEWSYS_CREATE_CANCEL.Text = "btnGCM_NEWSYS_CREATE_CANCEL";
            this.btnGCM_NEWSYS_CREATE_CANCEL.UseVisualStyleBackColor = true;
            // 
            // btnGCM_NEWSYS_CREATE_NEW
            // 
            this.btnGCM_NEWSYS_CREATE_NEW.BackColor = System.Drawing.Color.Transparent;
            this.btnGCM_NEWSYS_CREATE_NEW.Location = new System.Drawing.Point(557, 1631);
            this.btnGCM_NEWSYS_CREATE_NEW.Name = "btnGCM_NEWSYS_CREATE_NEW";
            this.btnGCM_NEWSYS_CREATE_NEW.Size = new System.Drawing.Size(100, 36);
            this.btnGCM_NEWSYS_CREATE_NEW.TabIndex = 9;
            this.btnGCM_NEWSYS_CREATE_NEW.Text = "btnGCM_NEWSYS_CREATE_NEW";
            this.btnGCM_NEWSYS_CREATE_NEW.UseVisualStyleBackColor = true;
            // 
            // grpGCM_NEWSYS_CONSTRUCTOR_INFO
            // 
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Controls.Add(this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Controls.Add(this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Controls.Add(this.lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Controls.Add(this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Controls.Add(this.txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Controls.Add(this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Controls.Add(this.txtGCM_NEWSYS_CONSTRUCTOR_EMAIL);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Controls.Add(this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Controls.Add(this.txtGCM_NEWSYS_CONSTRUCTOR_PIC);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Controls.Add(this.lblGCM_NEWSYS_CONSTRUCTOR_PIC);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Controls.Add(this.txtGCM_NEWSYS_CONSTRUCTOR_COMPANY);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Controls.Add(this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Location = new System.Drawing.Point(16, 1150);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Name = "grpGCM_NEWSYS_CONSTRUCTOR_INFO";
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Size = new System.Drawing.Size(750, 232);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.TabIndex = 5;
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.TabStop = false;
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.Text = "施工会社情報";
            // 
            // lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK
            // 
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK.AutoSize = true;
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK.Location = new System.Drawing.Point(90, 186);
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK.Name = "lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK";
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK.Size = new System.Drawing.Size(19, 15);
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK.TabIndex = 101;
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK.Text = "※";
            // 
            // lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK
            // 
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK.AutoSize = true;
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK.Location = new System.Drawing.Point(105, 144);
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK.Name = "lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK";
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK.Size = new System.Drawing.Size(19, 15);
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK.TabIndex = 100;
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK.Text = "※";
            // 
            // lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK
            // 
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK.AutoSize = true;
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK.Location = new System.Drawing.Point(99, 82);
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK.Name = "lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK";
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK.Size = new System.Drawing.Size(19, 15);
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK.TabIndex = 99;
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK.Text = "※";
            // 
            // lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK
            // 
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK.AutoSize = true;
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK.Location = new System.Drawing.Point(99, 20);
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK.Name = "lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK";
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK.Size = new System.Drawing.Size(19, 15);
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK.TabIndex = 98;
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK.Text = "※";
            // 
            // txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER
            // 
            this.txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.InputMask = "";
            this.txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.KeyName = "GCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER";
            this.txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.Language = null;
            this.txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.Location = new System.Drawing.Point(32, 202);
            this.txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.Name = "txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER";
            this.txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.Size = new System.Drawing.Size(448, 23);
            this.txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.TabIndex = 13;
            // 
            // lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER
            // 
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.AutoSize = true;
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.Location = new System.Drawing.Point(29, 186);
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.Name = "lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER";
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.Size = new System.Drawing.Size(55, 15);
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.TabIndex = 97;
            this.lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER.Text = "電話番号";
            // 
            // txtGCM_NEWSYS_CONSTRUCTOR_EMAIL
            // 
            this.txtGCM_NEWSYS_CONSTRUCTOR_EMAIL.InputMask = "";
            this.txtGCM_NEWSYS_CONSTRUCTOR_EMAIL.KeyName = "GCM_NEWSYS_CONSTRUCTOR_EMAIL";
            this.txtGCM_NEWSYS_CONSTRUCTOR_EMAIL.Language = null;
            this.txtGCM_NEWSYS_CONSTRUCTOR_EMAIL.Location = new System.Drawing.Point(32, 160);
            this.txtGCM_NEWSYS_CONSTRUCTOR_EMAIL.Name = "txtGCM_NEWSYS_CONSTRUCTOR_EMAIL";
            this.txtGCM_NEWSYS_CONSTRUCTOR_EMAIL.Size = new System.Drawing.Size(448, 23);
            this.txtGCM_NEWSYS_CONSTRUCTOR_EMAIL.TabIndex = 12;
            // 
            // lblGCM_NEWSYS_CONSTRUCTOR_EMAIL
            // 
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL.AutoSize = true;
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL.Location = new System.Drawing.Point(29, 144);
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL.Name = "lblGCM_NEWSYS_CONSTRUCTOR_EMAIL";
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL.Size = new System.Drawing.Size(70, 15);
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL.TabIndex = 95;
            this.lblGCM_NEWSYS_CONSTRUCTOR_EMAIL.Text = "メールアドレス";
            // 
            // txtGCM_NEWSYS_CONSTRUCTOR_PIC
            // 
            this.txtGCM_NEWSYS_CONSTRUCTOR_PIC.InputMask = "";
            this.txtGCM_NEWSYS_CONSTRUCTOR_PIC.KeyName = "GCM_NEWSYS_CONSTRUCTOR_PIC";
            this.txtGCM_NEWSYS_CONSTRUCTOR_PIC.Language = null;
            this.txtGCM_NEWSYS_CONSTRUCTOR_PIC.Location = new System.Drawing.Point(32, 98);
            this.txtGCM_NEWSYS_CONSTRUCTOR_PIC.Multiline = true;
            this.txtGCM_NEWSYS_CONSTRUCTOR_PIC.Name = "txtGCM_NEWSYS_CONSTRUCTOR_PIC";
            this.txtGCM_NEWSYS_CONSTRUCTOR_PIC.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCM_NEWSYS_CONSTRUCTOR_PIC.Size = new System.Drawing.Size(448, 43);
            this.txtGCM_NEWSYS_CONSTRUCTOR_PIC.TabIndex = 11;
            // 
            // lblGCM_NEWSYS_CONSTRUCTOR_PIC
            // 
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC.AutoSize = true;
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC.Location = new System.Drawing.Point(29, 82);
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC.Name = "lblGCM_NEWSYS_CONSTRUCTOR_PIC";
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC.Size = new System.Drawing.Size(67, 15);
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC.TabIndex = 93;
            this.lblGCM_NEWSYS_CONSTRUCTOR_PIC.Text = "担当者名称";
            // 
            // txtGCM_NEWSYS_CONSTRUCTOR_COMPANY
            // 
            this.txtGCM_NEWSYS_CONSTRUCTOR_COMPANY.InputMask = "";
            this.txtGCM_NEWSYS_CONSTRUCTOR_COMPANY.KeyName = "GCM_NEWSYS_CONSTRUCTOR_COMPANY";
            this.txtGCM_NEWSYS_CONSTRUCTOR_COMPANY.Language = null;
            this.txtGCM_NEWSYS_CONSTRUCTOR_COMPANY.Location = new System.Drawing.Point(32, 36);
            this.txtGCM_NEWSYS_CONSTRUCTOR_COMPANY.Multiline = true;
            this.txtGCM_NEWSYS_CONSTRUCTOR_COMPANY.Name = "txtGCM_NEWSYS_CONSTRUCTOR_COMPANY";
            this.txtGCM_NEWSYS_CONSTRUCTOR_COMPANY.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCM_NEWSYS_CONSTRUCTOR_COMPANY.Size = new System.Drawing.Size(448, 43);
            this.txtGCM_NEWSYS_CONSTRUCTOR_COMPANY.TabIndex = 10;
            // 
            // lblGCM_NEWSYS_CONSTRUCTOR_COMPANY
            // 
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY.AutoSize = true;
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY.Location = new System.Drawing.Point(29, 20);
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY.Name = "lblGCM_NEWSYS_CONSTRUCTOR_COMPANY";
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY.Size = new System.Drawing.Size(55, 15);
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY.TabIndex = 91;
            this.lblGCM_NEWSYS_CONSTRUCTOR_COMPANY.Text = "会社名称";
            // 
            // grpGCM_NEWSYS_PROPRIETARY_INFO
            // 
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Controls.Add(this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Controls.Add(this.lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Controls.Add(this.lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Controls.Add(this.lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Controls.Add(this.txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Controls.Add(this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Controls.Add(this.txtGCM_NEWSYS_PROPRIETARY_EMAIL);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Controls.Add(this.lblGCM_NEWSYS_PROPRIETARY_EMAIL);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Controls.Add(this.txtGCM_NEWSYS_PROPRIETARY_PIC);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Controls.Add(this.lblGCM_NEWSYS_PROPRIETARY_PIC);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Controls.Add(this.txtGCM_NEWSYS_PROPRIETARY_COMPANY);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Controls.Add(this.lblGCM_NEWSYS_PROPRIETARY_COMPANY);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Location = new System.Drawing.Point(16, 1391);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Name = "grpGCM_NEWSYS_PROPRIETARY_INFO";
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Size = new System.Drawing.Size(750, 232);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.TabIndex = 6;
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.TabStop = false;
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.Text = "管理会社情報";
            // 
            // lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK
            // 
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK.AutoSize = true;
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK.Location = new System.Drawing.Point(109, 187);
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK.Name = "lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK";
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK.Size = new System.Drawing.Size(19, 15);
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK.TabIndex = 101;
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK.Text = "※";
            // 
            // lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK
            // 
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK.AutoSize = true;
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK.Location = new System.Drawing.Point(109, 143);
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK.Name = "lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK";
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK.Size = new System.Drawing.Size(19, 15);
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK.TabIndex = 100;
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK.Text = "※";
            // 
            // lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK
            // 
            this.lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK.AutoSize = true;
            this.lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK.Location = new System.Drawing.Point(105, 81);
            this.lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK.Name = "lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK";
            this.lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK.Size = new System.Drawing.Size(19, 15);
            this.lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK.TabIndex = 99;
            this.lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK.Text = "※";
            // 
            // lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK
            // 
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK.AutoSize = true;
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK.Location = new System.Drawing.Point(90, 21);
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK.Name = "lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK";
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK.Size = new System.Drawing.Size(19, 15);
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK.TabIndex = 98;
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK.Text = "※";
            // 
            // txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER
            // 
            this.txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.InputMask = "";
            this.txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.KeyName = "GCM_NEWSYS_PROPRIETARY_PHONE_NUMBER";
            this.txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.Language = null;
            this.txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.Location = new System.Drawing.Point(32, 203);
            this.txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.Name = "txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER";
            this.txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.Size = new System.Drawing.Size(448, 23);
            this.txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.TabIndex = 18;
            // 
            // lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER
            // 
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.AutoSize = true;
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.Location = new System.Drawing.Point(29, 187);
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.Name = "lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER";
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.Size = new System.Drawing.Size(55, 15);
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.TabIndex = 97;
            this.lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER.Text = "電話番号";
            // 
            // txtGCM_NEWSYS_PROPRIETARY_EMAIL
            // 
            this.txtGCM_NEWSYS_PROPRIETARY_EMAIL.InputMask = "";
            this.txtGCM_NEWSYS_PROPRIETARY_EMAIL.KeyName = "GCM_NEWSYS_PROPRIETARY_EMAIL";
            this.txtGCM_NEWSYS_PROPRIETARY_EMAIL.Language = null;
            this.txtGCM_NEWSYS_PROPRIETARY_EMAIL.Location = new System.Drawing.Point(32, 161);
            this.txtGCM_NEWSYS_PROPRIETARY_EMAIL.Name = "txtGCM_NEWSYS_PROPRIETARY_EMAIL";
            this.txtGCM_NEWSYS_PROPRIETARY_EMAIL.Size = new System.Drawing.Size(448, 23);
            this.txtGCM_NEWSYS_PROPRIETARY_EMAIL.TabIndex = 17;
            // 
            // lblGCM_NEWSYS_PROPRIETARY_EMAIL
            // 
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL.AutoSize = true;
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL.Location = new System.Drawing.Point(29, 145);
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL.Name = "lblGCM_NEWSYS_PROPRIETARY_EMAIL";
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL.Size = new System.Drawing.Size(70, 15);
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL.TabIndex = 95;
            this.lblGCM_NEWSYS_PROPRIETARY_EMAIL.Text = "メールアドレス";
            // 
            // txtGCM_NEWSYS_PROPRIETARY_PIC
            // 
            this.txtGCM_NEWSYS_PROPRIETARY_PIC.InputMask = "";
            this.txtGCM_NEWSYS_PROPRIETARY_PIC.KeyName = "GCM_NEWSYS_PROPRIETARY_PIC";
            this.txtGCM_NEWSYS_PROPRIETARY_PIC.Language = null;
            this.txtGCM_NEWSYS_PROPRIETARY_PIC.Location = new System.Drawing.Point(32, 99);
            this.txtGCM_NEWSYS_PROPRIETARY_PIC.Multiline = true;
            this.txtGCM_NEWSYS_PROPRIETARY_PIC.Name = "txtGCM_NEWSYS_PROPRIETARY_PIC";
            this.txtGCM_NEWSYS_PROPRIETARY_PIC.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCM_NEWSYS_PROPRIETARY_PIC.Size = new System.Drawing.Size(448, 43);
            this.txtGCM_NEWSYS_PROPRIETARY_PIC.TabIndex = 16;
            // 
            // lblGCM_NEWSYS_PROPRIETARY_PIC
            // 
            this.lblGCM_NEWSYS_PROPRIETARY_PIC.AutoSize = true;
            this.lblGCM_NEWSYS_PROPRIETARY_PIC.Location = new System.Drawing.Point(29, 83);
            this.lblGCM_NEWSYS_PROPRIETARY_PIC.Name = "lblGCM_NEWSYS_PROPRIETARY_PIC";
            this.lblGCM_NEWSYS_PROPRIETARY_PIC.Size = new System.Drawing.Size(67, 15);
            this.lblGCM_NEWSYS_PROPRIETARY_PIC.TabIndex = 93;
            this.lblGCM_NEWSYS_PROPRIETARY_PIC.Text = "担当者名称";
            // 
            // txtGCM_NEWSYS_PROPRIETARY_COMPANY
            // 
            this.txtGCM_NEWSYS_PROPRIETARY_COMPANY.InputMask = "";
            this.txtGCM_NEWSYS_PROPRIETARY_COMPANY.KeyName = "GCM_NEWSYS_PROPRIETARY_COMPANY";
            this.txtGCM_NEWSYS_PROPRIETARY_COMPANY.Language = null;
            this.txtGCM_NEWSYS_PROPRIETARY_COMPANY.Location = new System.Drawing.Point(32, 37);
            this.txtGCM_NEWSYS_PROPRIETARY_COMPANY.Multiline = true;
            this.txtGCM_NEWSYS_PROPRIETARY_COMPANY.Name = "txtGCM_NEWSYS_PROPRIETARY_COMPANY";
            this.txtGCM_NEWSYS_PROPRIETARY_COMPANY.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCM_NEWSYS_PROPRIETARY_COMPANY.Size = new System.Drawing.Size(448, 43);
            this.txtGCM_NEWSYS_PROPRIETARY_COMPANY.TabIndex = 15;
            // 
            // lblGCM_NEWSYS_PROPRIETARY_COMPANY
            // 
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY.AutoSize = true;
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY.Location = new System.Drawing.Point(29, 21);
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY.Name = "lblGCM_NEWSYS_PROPRIETARY_COMPANY";
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY.Size = new System.Drawing.Size(55, 15);
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY.TabIndex = 91;
            this.lblGCM_NEWSYS_PROPRIETARY_COMPANY.Text = "会社名称";
            // 
            // grpGCM_NEWSYS_THING_INFO
            // 
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.cmbGCM_NEWSYS_THING_ADDRESS_6);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.cmbGCM_NEWSYS_THING_ADDRESS_5);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.cmbGCM_NEWSYS_THING_ADDRESS_1);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.cmbGCM_NEWSYS_THING_ADDRESS_2);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.cmbGCM_NEWSYS_THING_ADDRESS_4);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.cmbGCM_NEWSYS_THING_ADDRESS_3);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.txtGCM_NEWSYS_THING_PHONE_NO_2);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.lblGCM_NEWSYS_THING_PHONE_NO_2);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.txtGCM_NEWSYS_THING_PHONE_NO_1);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.lblGCM_NEWSYS_THING_PHONE_NO_1);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.txtGCM_NEWSYS_THING_ADDRESS_6);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.lblGCM_NEWSYS_THING_ADDRESS_6);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.txtGCM_NEWSYS_THING_ADDRESS_5);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.lblGCM_NEWSYS_THING_ADDRESS_5);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.txtGCM_NEWSYS_THING_ADDRESS_4);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.lblGCM_NEWSYS_THING_ADDRESS_4);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.txtGCM_NEWSYS_THING_ADDRESS_3);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.lblGCM_NEWSYS_THING_ADDRESS_3);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.txtGCM_NEWSYS_THING_ADDRESS_2);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.lblGCM_NEWSYS_THING_ADDRESS_2);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.cmbGCM_NEWSYS_THING_COUNTRY);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.lblGCM_NEWSYS_THING_COUNTRY);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.txtGCM_NEWSYS_THING_NOTE);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.lblGCM_NEWSYS_THING_NOTE);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.txtGCM_NEWSYS_THING_ADDRESS_1);
            this.grpGCM_NEWSYS_THING_INFO.Controls.Add(this.lblGCM_NEWSYS_THING_ADDRESS_1);
            this.grpGCM_NEWSYS_THING_INFO.Location = new System.Drawing.Point(16, 515);
            this.grpGCM_NEWSYS_THING_INFO.Name = "grpGCM_NEWSYS_THING_INFO";
            this.grpGCM_NEWSYS_THING_INFO.Size = new System.Drawing.Size(750, 626);
            this.grpGCM_NEWSYS_THING_INFO.TabIndex = 4;
            this.grpGCM_NEWSYS_THING_INFO.TabStop = false;
            this.grpGCM_NEWSYS_THING_INFO.Text = "物件情報";
            // 
            // lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK
            // 
            this.lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK.AutoSize = true;
            this.lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK.ForeColor = System.Drawing.Color.Red;
            this.lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK.Location = new System.Drawing.Point(254, 20);
            this.lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK.Name = "lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK";
            this.lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK.Size = new System.Drawing.Size(19, 15);
            this.lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK.TabIndex = 269;
            this.lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK.Text = "※";
            // 
            // btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE
            // 
            this.btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE.BackColor = System.Drawing.Color.Transparent;
            this.btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE.Location = new System.Drawing.Point(486, 352);
            this.btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE.Name = "btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE";
            this.btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE.Size = new System.Drawing.Size(253, 36);
            this.btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE.TabIndex = 11;
            this.btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE.Text = "btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE";
            this.btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE.UseVisualStyleBackColor = true;
            // 
            // cmbGCM_NEWSYS_THING_ADDRESS_6
            // 
            this.cmbGCM_NEWSYS_THING_ADDRESS_6.BackColor = System.Drawing.Color.White;
            this.cmbGCM_NEWSYS_THING_ADDRESS_6.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbGCM_NEWSYS_THING_ADDRESS_6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGCM_NEWSYS_THING_ADDRESS_6.FormattingEnabled = true;
            this.cmbGCM_NEWSYS_THING_ADDRESS_6.KeyName = "";
            this.cmbGCM_NEWSYS_THING_ADDRESS_6.Location = new System.Drawing.Point(32, 419);
            this.cmbGCM_NEWSYS_THING_ADDRESS_6.Name = "cmbGCM_NEWSYS_THING_ADDRESS_6";
            this.cmbGCM_NEWSYS_THING_ADDRESS_6.Size = new System.Drawing.Size(448, 24);
            this.cmbGCM_NEWSYS_THING_ADDRESS_6.TabIndex = 12;
            this.cmbGCM_NEWSYS_THING_ADDRESS_6.Visible = false;
            // 
            // cmbGCM_NEWSYS_THING_ADDRESS_5
            // 
            this.cmbGCM_NEWSYS_THING_ADDRESS_5.BackColor = System.Drawing.Color.White;
            this.cmbGCM_NEWSYS_THING_ADDRESS_5.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbGCM_NEWSYS_THING_ADDRESS_5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGCM_NEWSYS_THING_ADDRESS_5.FormattingEnabled = true;
            this.cmbGCM_NEWSYS_THING_ADDRESS_5.KeyName = "";
            this.cmbGCM_NEWSYS_THING_ADDRESS_5.Location = new System.Drawing.Point(32, 352);
            this.cmbGCM_NEWSYS_THING_ADDRESS_5.Name = "cmbGCM_NEWSYS_THING_ADDRESS_5";
            this.cmbGCM_NEWSYS_THING_ADDRESS_5.Size = new System.Drawing.Size(448, 24);
            this.cmbGCM_NEWSYS_THING_ADDRESS_5.TabIndex = 9;
            this.cmbGCM_NEWSYS_THING_ADDRESS_5.Visible = false;
            // 
            // cmbGCM_NEWSYS_THING_ADDRESS_1
            // 
            this.cmbGCM_NEWSYS_THING_ADDRESS_1.BackColor = System.Drawing.Color.White;
            this.cmbGCM_NEWSYS_THING_ADDRESS_1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbGCM_NEWSYS_THING_ADDRESS_1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGCM_NEWSYS_THING_ADDRESS_1.FormattingEnabled = true;
            this.cmbGCM_NEWSYS_THING_ADDRESS_1.KeyName = "";
            this.cmbGCM_NEWSYS_THING_ADDRESS_1.Location = new System.Drawing.Point(32, 84);
            this.cmbGCM_NEWSYS_THING_ADDRESS_1.Name = "cmbGCM_NEWSYS_THING_ADDRESS_1";
            this.cmbGCM_NEWSYS_THING_ADDRESS_1.Size = new System.Drawing.Size(448, 24);
            this.cmbGCM_NEWSYS_THING_ADDRESS_1.TabIndex = 1;
            this.cmbGCM_NEWSYS_THING_ADDRESS_1.Visible = false;
            // 
            // cmbGCM_NEWSYS_THING_ADDRESS_2
            // 
            this.cmbGCM_NEWSYS_THING_ADDRESS_2.BackColor = System.Drawing.Color.White;
            this.cmbGCM_NEWSYS_THING_ADDRESS_2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbGCM_NEWSYS_THING_ADDRESS_2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGCM_NEWSYS_THING_ADDRESS_2.FormattingEnabled = true;
            this.cmbGCM_NEWSYS_THING_ADDRESS_2.KeyName = "";
            this.cmbGCM_NEWSYS_THING_ADDRESS_2.Location = new System.Drawing.Point(32, 151);
            this.cmbGCM_NEWSYS_THING_ADDRESS_2.Name = "cmbGCM_NEWSYS_THING_ADDRESS_2";
            this.cmbGCM_NEWSYS_THING_ADDRESS_2.Size = new System.Drawing.Size(448, 24);
            this.cmbGCM_NEWSYS_THING_ADDRESS_2.TabIndex = 3;
            this.cmbGCM_NEWSYS_THING_ADDRESS_2.Visible = false;
            // 
            // cmbGCM_NEWSYS_THING_ADDRESS_4
            // 
            this.cmbGCM_NEWSYS_THING_ADDRESS_4.BackColor = System.Drawing.Color.White;
            this.cmbGCM_NEWSYS_THING_ADDRESS_4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbGCM_NEWSYS_THING_ADDRESS_4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGCM_NEWSYS_THING_ADDRESS_4.FormattingEnabled = true;
            this.cmbGCM_NEWSYS_THING_ADDRESS_4.KeyName = "";
            this.cmbGCM_NEWSYS_THING_ADDRESS_4.Location = new System.Drawing.Point(32, 285);
            this.cmbGCM_NEWSYS_THING_ADDRESS_4.Name = "cmbGCM_NEWSYS_THING_ADDRESS_4";
            this.cmbGCM_NEWSYS_THING_ADDRESS_4.Size = new System.Drawing.Size(448, 24);
            this.cmbGCM_NEWSYS_THING_ADDRESS_4.TabIndex = 7;
            this.cmbGCM_NEWSYS_THING_ADDRESS_4.Visible = false;
            // 
            // cmbGCM_NEWSYS_THING_ADDRESS_3
            // 
            this.cmbGCM_NEWSYS_THING_ADDRESS_3.BackColor = System.Drawing.Color.White;
            this.cmbGCM_NEWSYS_THING_ADDRESS_3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbGCM_NEWSYS_THING_ADDRESS_3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGCM_NEWSYS_THING_ADDRESS_3.FormattingEnabled = true;
            this.cmbGCM_NEWSYS_THING_ADDRESS_3.KeyName = "";
            this.cmbGCM_NEWSYS_THING_ADDRESS_3.Location = new System.Drawing.Point(32, 218);
            this.cmbGCM_NEWSYS_THING_ADDRESS_3.Name = "cmbGCM_NEWSYS_THING_ADDRESS_3";
            this.cmbGCM_NEWSYS_THING_ADDRESS_3.Size = new System.Drawing.Size(448, 24);
            this.cmbGCM_NEWSYS_THING_ADDRESS_3.TabIndex = 5;
            this.cmbGCM_NEWSYS_THING_ADDRESS_3.Visible = false;
            // 
            // txtGCM_NEWSYS_THING_PHONE_NO_2
            // 
            this.txtGCM_NEWSYS_THING_PHONE_NO_2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_THING_PHONE_NO_2.InputMask = "";
            this.txtGCM_NEWSYS_THING_PHONE_NO_2.KeyName = "GCM_NEWSYS_THING_PHONE_NUMBER";
            this.txtGCM_NEWSYS_THING_PHONE_NO_2.Language = null;
            this.txtGCM_NEWSYS_THING_PHONE_NO_2.Location = new System.Drawing.Point(32, 529);
            this.txtGCM_NEWSYS_THING_PHONE_NO_2.Name = "txtGCM_NEWSYS_THING_PHONE_NO_2";
            this.txtGCM_NEWSYS_THING_PHONE_NO_2.Size = new System.Drawing.Size(448, 19);
            this.txtGCM_NEWSYS_THING_PHONE_NO_2.TabIndex = 15;
            // 
            // lblGCM_NEWSYS_THING_PHONE_NO_2
            // 
            this.lblGCM_NEWSYS_THING_PHONE_NO_2.AutoSize = true;
            this.lblGCM_NEWSYS_THING_PHONE_NO_2.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_THING_PHONE_NO_2.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_THING_PHONE_NO_2.Location = new System.Drawing.Point(29, 511);
            this.lblGCM_NEWSYS_THING_PHONE_NO_2.Name = "lblGCM_NEWSYS_THING_PHONE_NO_2";
            this.lblGCM_NEWSYS_THING_PHONE_NO_2.Size = new System.Drawing.Size(226, 15);
            this.lblGCM_NEWSYS_THING_PHONE_NO_2.TabIndex = 117;
            this.lblGCM_NEWSYS_THING_PHONE_NO_2.Text = "lblGCM_NEWSYS_THING_PHONE_NO";
            this.lblGCM_NEWSYS_THING_PHONE_NO_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtGCM_NEWSYS_THING_PHONE_NO_1
            // 
            this.txtGCM_NEWSYS_THING_PHONE_NO_1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_THING_PHONE_NO_1.InputMask = "";
            this.txtGCM_NEWSYS_THING_PHONE_NO_1.KeyName = "GCM_NEWSYS_THING_PHONE_NUMBER";
            this.txtGCM_NEWSYS_THING_PHONE_NO_1.Language = null;
            this.txtGCM_NEWSYS_THING_PHONE_NO_1.Location = new System.Drawing.Point(32, 486);
            this.txtGCM_NEWSYS_THING_PHONE_NO_1.Name = "txtGCM_NEWSYS_THING_PHONE_NO_1";
            this.txtGCM_NEWSYS_THING_PHONE_NO_1.Size = new System.Drawing.Size(448, 19);
            this.txtGCM_NEWSYS_THING_PHONE_NO_1.TabIndex = 14;
            // 
            // lblGCM_NEWSYS_THING_PHONE_NO_1
            // 
            this.lblGCM_NEWSYS_THING_PHONE_NO_1.AutoSize = true;
            this.lblGCM_NEWSYS_THING_PHONE_NO_1.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_THING_PHONE_NO_1.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_THING_PHONE_NO_1.Location = new System.Drawing.Point(29, 468);
            this.lblGCM_NEWSYS_THING_PHONE_NO_1.Name = "lblGCM_NEWSYS_THING_PHONE_NO_1";
            this.lblGCM_NEWSYS_THING_PHONE_NO_1.Size = new System.Drawing.Size(226, 15);
            this.lblGCM_NEWSYS_THING_PHONE_NO_1.TabIndex = 115;
            this.lblGCM_NEWSYS_THING_PHONE_NO_1.Text = "lblGCM_NEWSYS_THING_PHONE_NO";
            this.lblGCM_NEWSYS_THING_PHONE_NO_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtGCM_NEWSYS_THING_ADDRESS_6
            // 
            this.txtGCM_NEWSYS_THING_ADDRESS_6.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_THING_ADDRESS_6.InputMask = "";
            this.txtGCM_NEWSYS_THING_ADDRESS_6.KeyName = "GCM_NEWSYS_THING_ADDRESS";
            this.txtGCM_NEWSYS_THING_ADDRESS_6.Language = null;
            this.txtGCM_NEWSYS_THING_ADDRESS_6.Location = new System.Drawing.Point(32, 419);
            this.txtGCM_NEWSYS_THING_ADDRESS_6.Multiline = true;
            this.txtGCM_NEWSYS_THING_ADDRESS_6.Name = "txtGCM_NEWSYS_THING_ADDRESS_6";
            this.txtGCM_NEWSYS_THING_ADDRESS_6.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCM_NEWSYS_THING_ADDRESS_6.Size = new System.Drawing.Size(448, 43);
            this.txtGCM_NEWSYS_THING_ADDRESS_6.TabIndex = 13;
            // 
            // lblGCM_NEWSYS_THING_ADDRESS_6
            // 
            this.lblGCM_NEWSYS_THING_ADDRESS_6.AutoSize = true;
            this.lblGCM_NEWSYS_THING_ADDRESS_6.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_THING_ADDRESS_6.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_THING_ADDRESS_6.Location = new System.Drawing.Point(29, 401);
            this.lblGCM_NEWSYS_THING_ADDRESS_6.Name = "lblGCM_NEWSYS_THING_ADDRESS_6";
            this.lblGCM_NEWSYS_THING_ADDRESS_6.Size = new System.Drawing.Size(217, 15);
            this.lblGCM_NEWSYS_THING_ADDRESS_6.TabIndex = 111;
            this.lblGCM_NEWSYS_THING_ADDRESS_6.Text = "lblGCM_NEWSYS_THING_ADDRESS";
            this.lblGCM_NEWSYS_THING_ADDRESS_6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtGCM_NEWSYS_THING_ADDRESS_5
            // 
            this.txtGCM_NEWSYS_THING_ADDRESS_5.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_THING_ADDRESS_5.InputMask = "";
            this.txtGCM_NEWSYS_THING_ADDRESS_5.KeyName = "GCM_NEWSYS_THING_ADDRESS";
            this.txtGCM_NEWSYS_THING_ADDRESS_5.Language = null;
            this.txtGCM_NEWSYS_THING_ADDRESS_5.Location = new System.Drawing.Point(32, 352);
            this.txtGCM_NEWSYS_THING_ADDRESS_5.Multiline = true;
            this.txtGCM_NEWSYS_THING_ADDRESS_5.Name = "txtGCM_NEWSYS_THING_ADDRESS_5";
            this.txtGCM_NEWSYS_THING_ADDRESS_5.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCM_NEWSYS_THING_ADDRESS_5.Size = new System.Drawing.Size(448, 43);
            this.txtGCM_NEWSYS_THING_ADDRESS_5.TabIndex = 10;
            // 
            // lblGCM_NEWSYS_THING_ADDRESS_5
            // 
            this.lblGCM_NEWSYS_THING_ADDRESS_5.AutoSize = true;
            this.lblGCM_NEWSYS_THING_ADDRESS_5.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_THING_ADDRESS_5.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_THING_ADDRESS_5.Location = new System.Drawing.Point(29, 334);
            this.lblGCM_NEWSYS_THING_ADDRESS_5.Name = "lblGCM_NEWSYS_THING_ADDRESS_5";
            this.lblGCM_NEWSYS_THING_ADDRESS_5.Size = new System.Drawing.Size(217, 15);
            this.lblGCM_NEWSYS_THING_ADDRESS_5.TabIndex = 109;
            this.lblGCM_NEWSYS_THING_ADDRESS_5.Text = "lblGCM_NEWSYS_THING_ADDRESS";
            this.lblGCM_NEWSYS_THING_ADDRESS_5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtGCM_NEWSYS_THING_ADDRESS_4
            // 
            this.txtGCM_NEWSYS_THING_ADDRESS_4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_THING_ADDRESS_4.InputMask = "";
            this.txtGCM_NEWSYS_THING_ADDRESS_4.KeyName = "GCM_NEWSYS_THING_ADDRESS";
            this.txtGCM_NEWSYS_THING_ADDRESS_4.Language = null;
            this.txtGCM_NEWSYS_THING_ADDRESS_4.Location = new System.Drawing.Point(32, 285);
            this.txtGCM_NEWSYS_THING_ADDRESS_4.Multiline = true;
            this.txtGCM_NEWSYS_THING_ADDRESS_4.Name = "txtGCM_NEWSYS_THING_ADDRESS_4";
            this.txtGCM_NEWSYS_THING_ADDRESS_4.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCM_NEWSYS_THING_ADDRESS_4.Size = new System.Drawing.Size(448, 43);
            this.txtGCM_NEWSYS_THING_ADDRESS_4.TabIndex = 8;
            // 
            // lblGCM_NEWSYS_THING_ADDRESS_4
            // 
            this.lblGCM_NEWSYS_THING_ADDRESS_4.AutoSize = true;
            this.lblGCM_NEWSYS_THING_ADDRESS_4.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_THING_ADDRESS_4.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_THING_ADDRESS_4.Location = new System.Drawing.Point(29, 267);
            this.lblGCM_NEWSYS_THING_ADDRESS_4.Name = "lblGCM_NEWSYS_THING_ADDRESS_4";
            this.lblGCM_NEWSYS_THING_ADDRESS_4.Size = new System.Drawing.Size(217, 15);
            this.lblGCM_NEWSYS_THING_ADDRESS_4.TabIndex = 107;
            this.lblGCM_NEWSYS_THING_ADDRESS_4.Text = "lblGCM_NEWSYS_THING_ADDRESS";
            this.lblGCM_NEWSYS_THING_ADDRESS_4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtGCM_NEWSYS_THING_ADDRESS_3
            // 
            this.txtGCM_NEWSYS_THING_ADDRESS_3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_THING_ADDRESS_3.InputMask = "";
            this.txtGCM_NEWSYS_THING_ADDRESS_3.KeyName = "GCM_NEWSYS_THING_ADDRESS";
            this.txtGCM_NEWSYS_THING_ADDRESS_3.Language = null;
            this.txtGCM_NEWSYS_THING_ADDRESS_3.Location = new System.Drawing.Point(32, 218);
            this.txtGCM_NEWSYS_THING_ADDRESS_3.Multiline = true;
            this.txtGCM_NEWSYS_THING_ADDRESS_3.Name = "txtGCM_NEWSYS_THING_ADDRESS_3";
            this.txtGCM_NEWSYS_THING_ADDRESS_3.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCM_NEWSYS_THING_ADDRESS_3.Size = new System.Drawing.Size(448, 43);
            this.txtGCM_NEWSYS_THING_ADDRESS_3.TabIndex = 6;
            // 
            // lblGCM_NEWSYS_THING_ADDRESS_3
            // 
            this.lblGCM_NEWSYS_THING_ADDRESS_3.AutoSize = true;
            this.lblGCM_NEWSYS_THING_ADDRESS_3.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_THING_ADDRESS_3.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_THING_ADDRESS_3.Location = new System.Drawing.Point(29, 200);
            this.lblGCM_NEWSYS_THING_ADDRESS_3.Name = "lblGCM_NEWSYS_THING_ADDRESS_3";
            this.lblGCM_NEWSYS_THING_ADDRESS_3.Size = new System.Drawing.Size(217, 15);
            this.lblGCM_NEWSYS_THING_ADDRESS_3.TabIndex = 105;
            this.lblGCM_NEWSYS_THING_ADDRESS_3.Text = "lblGCM_NEWSYS_THING_ADDRESS";
            this.lblGCM_NEWSYS_THING_ADDRESS_3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtGCM_NEWSYS_THING_ADDRESS_2
            // 
            this.txtGCM_NEWSYS_THING_ADDRESS_2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtGCM_NEWSYS_THING_ADDRESS_2.InputMask = "";
            this.txtGCM_NEWSYS_THING_ADDRESS_2.KeyName = "GCM_NEWSYS_THING_ADDRESS";
            this.txtGCM_NEWSYS_THING_ADDRESS_2.Language = null;
            this.txtGCM_NEWSYS_THING_ADDRESS_2.Location = new System.Drawing.Point(32, 151);
            this.txtGCM_NEWSYS_THING_ADDRESS_2.Multiline = true;
            this.txtGCM_NEWSYS_THING_ADDRESS_2.Name = "txtGCM_NEWSYS_THING_ADDRESS_2";
            this.txtGCM_NEWSYS_THING_ADDRESS_2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCM_NEWSYS_THING_ADDRESS_2.Size = new System.Drawing.Size(448, 43);
            this.txtGCM_NEWSYS_THING_ADDRESS_2.TabIndex = 4;
            // 
            // lblGCM_NEWSYS_THING_ADDRESS_2
            // 
            this.lblGCM_NEWSYS_THING_ADDRESS_2.AutoSize = true;
            this.lblGCM_NEWSYS_THING_ADDRESS_2.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_THING_ADDRESS_2.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_THING_ADDRESS_2.Location = new System.Drawing.Point(29, 133);
            this.lblGCM_NEWSYS_THING_ADDRESS_2.Name = "lblGCM_NEWSYS_THING_ADDRESS_2";
            this.lblGCM_NEWSYS_THING_ADDRESS_2.Size = new System.Drawing.Size(217, 15);
            this.lblGCM_NEWSYS_THING_ADDRESS_2.TabIndex = 103;
            this.lblGCM_NEWSYS_THING_ADDRESS_2.Text = "lblGCM_NEWSYS_THING_ADDRESS";
            this.lblGCM_NEWSYS_THING_ADDRESS_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbGCM_NEWSYS_THING_COUNTRY
            // 
            this.cmbGCM_NEWSYS_THING_COUNTRY.BackColor = System.Drawing.Color.White;
            this.cmbGCM_NEWSYS_THING_COUNTRY.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbGCM_NEWSYS_THING_COUNTRY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGCM_NEWSYS_THING_COUNTRY.FormattingEnabled = true;
            this.cmbGCM_NEWSYS_THING_COUNTRY.KeyName = "";
            this.cmbGCM_NEWSYS_THING_COUNTRY.Location = new System.Drawing.Point(32, 38);
            this.cmbGCM_NEWSYS_THING_COUNTRY.Name = "cmbGCM_NEWSYS_THING_COUNTRY";
            this.cmbGCM_NEWSYS_THING_COUNTRY.Size = new System.Drawing.Size(448, 24);
            this.cmbGCM_NEWSYS_THING_COUNTRY.TabIndex = 0;
            // 
            // lblGCM_NEWSYS_THING_COUNTRY
            // 
            this.lblGCM_NEWSYS_THING_COUNTRY.AutoSize = true;
            this.lblGCM_NEWSYS_THING_COUNTRY.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_THING_COUNTRY.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGCM_NEWSYS_THING_COUNTRY.Location = new System.Drawing.Point(29, 20);
            this.lblGCM_NEWSYS_THING_COUNTRY.Name = "lblGCM_NEWSYS_THING_COUNTRY";
            this.lblGCM_NEWSYS_THING_COUNTRY.Size = new System.Drawing.Size(219, 15);
            this.lblGCM_NEWSYS_THING_COUNTRY.TabIndex = 94;
            this.lblGCM_NEWSYS_THING_COUNTRY.Text = "lblGCM_NEWSYS_THING_COUNTRY";
            this.lblGCM_NEWSYS_THING_COUNTRY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtGCM_NEWSYS_THING_NOTE
            // 
            this.txtGCM_NEWSYS_THING_NOTE.InputMask = "";
            this.txtGCM_NEWSYS_THING_NOTE.KeyName = "GCM_NEWSYS_THING_NOTE";
            this.txtGCM_NEWSYS_THING_NOTE.Language = null;
            this.txtGCM_NEWSYS_THING_NOTE.Location = new System.Drawing.Point(32, 572);
            this.txtGCM_NEWSYS_THING_NOTE.Multiline = true;
            this.txtGCM_NEWSYS_THING_NOTE.Name = "txtGCM_NEWSYS_THING_NOTE";
            this.txtGCM_NEWSYS_THING_NOTE.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCM_NEWSYS_THING_NOTE.Size = new System.Drawing.Size(448, 43);
            this.txtGCM_NEWSYS_THING_NOTE.TabIndex = 16;
            // 
            // lblGCM_NEWSYS_THING_NOTE
            // 
            this.lblGCM_NEWSYS_THING_NOTE.AutoSize = true;
            this.lblGCM_NEWSYS_THING_NOTE.Location = new System.Drawing.Point(29, 554);
            this.lblGCM_NEWSYS_THING_NOTE.Name = "lblGCM_NEWSYS_THING_NOTE";
            this.lblGCM_NEWSYS_THING_NOTE.Size = new System.Drawing.Size(31, 15);
            this.lblGCM_NEWSYS_THING_NOTE.TabIndex = 93;
            this.lblGCM_NEWSYS_THING_NOTE.Text = "備考";
            // 
            // txtGCM_NEWSYS_THING_ADDRESS_1
            // 
            this.txtGCM_NEWSYS_THING_ADDRESS_1.InputMask = "";
            this.txtGCM_NEWSYS_THING_ADDRESS_1.KeyName = "GCM_NEWSYS_THING_ADDRESS";
            this.txtGCM_NEWSYS_THING_ADDRESS_1.Language = null;
            this.txtGCM_NEWSYS_THING_ADDRESS_1.Location = new System.Drawing.Point(32, 84);
            this.txtGCM_NEWSYS_THING_ADDRESS_1.Multiline = true;
            this.txtGCM_NEWSYS_THING_ADDRESS_1.Name = "txtGCM_NEWSYS_THING_ADDRESS_1";
            this.txtGCM_NEWSYS_THING_ADDRESS_1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtGCM_NEWSYS_THING_ADDRESS_1.Size = new System.Drawing.Size(448, 43);
            this.txtGCM_NEWSYS_THING_ADDRESS_1.TabIndex = 2;
            // 
            // lblGCM_NEWSYS_THING_ADDRESS_1
            // 
            this.lblGCM_NEWSYS_THING_ADDRESS_1.AutoSize = true;
            this.lblGCM_NEWSYS_THING_ADDRESS_1.Location = new System.Drawing.Point(29, 66);
            this.lblGCM_NEWSYS_THING_ADDRESS_1.Name = "lblGCM_NEWSYS_THING_ADDRESS_1";
            this.lblGCM_NEWSYS_THING_ADDRESS_1.Size = new System.Drawing.Size(31, 15);
            this.lblGCM_NEWSYS_THING_ADDRESS_1.TabIndex = 91;
            this.lblGCM_NEWSYS_THING_ADDRESS_1.Text = "住所";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdoGCM_NEWSYS_SYSTEM_TYPE__SINGLE);
            this.panel1.Controls.Add(this.rdoGCM_NEWSYS_SYSTEM_TYPE__MULTI);
            this.panel1.Location = new System.Drawing.Point(19, 175);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(383, 24);
            this.panel1.TabIndex = 1;
            // 
            // rdoGCM_NEWSYS_SYSTEM_TYPE__SINGLE
            // 
            this.rdoGCM_NEWSYS_SYSTEM_TYPE__SINGLE.BackColor = System.Drawing.Color.Transparent;
            this.rdoGCM_NEWSYS_SYSTEM_TYPE__SINGLE.Checked = true;
            this.rdoGCM_NEWSYS_SYSTEM_TYPE__SINGLE.KeyName = "";
            this.rdoGCM_NEWSYS_SYSTEM_TYPE__SINGLE.Location = new System.Drawing.Point(0, 0);
            this.rdoGCM_NEWSYS_SYSTEM_TYPE__SINGLE.Name = "rdoGCM_NEWSYS_SYSTEM_TYPE__SINGLE";
            this.rdoGCM_NEWSYS_SYSTEM_TYPE__SINGLE.Size = new System.Drawing.Size(140, 24);
            this.rdoGCM_NEWSYS_SYSTEM_TYPE__SINGLE.TabIndex = 0;
            this.rdoGCM_NEWSYS_SYSTEM_TYPE__SINGLE.TabStop = true;
            this.rdoGCM_NEWSYS_SYSTEM_TYPE__SINGLE.Text = "単棟";
            this.rdoGCM_NEWSYS_SYSTEM_TYPE__SINGLE.UseVisualStyleBackColor = false;
            this.rdoGCM_NEWSYS_SYSTEM_TYPE__SINGLE.Value = null;
            // 
            // rdoGCM_NEWSYS_SYSTEM_TYPE__MULTI
            // 
            this.rdoGCM_NEWSYS_SYSTEM_TYPE__MULTI.BackColor = System.Drawing.Color.Transparent;
            this.rdoGCM_NEWSYS_SYSTEM_TYPE__MULTI.KeyName = "";
            this.rdoGCM_NEWSYS_SYSTEM_TYPE__MULTI.Location = new System.Drawing.Point(187, 0);
            this.rdoGCM_NEWSYS_SYSTEM_TYPE__MULTI.Name = "rdoGCM_NEWSYS_SYSTEM_TYPE__MULTI";
            this.rdoGCM_NEWSYS_SYSTEM_TYPE__MULTI.Size = new System.Drawing.Size(140, 24);
            this.rdoGCM_NEWSYS_SYSTEM_TYPE__MULTI.TabIndex = 1;
            this.rdoGCM_NEWSYS_SYSTEM_TYPE__MULTI.Text = "多棟";
            this.rdoGCM_NEWSYS_SYSTEM_TYPE__MULTI.UseVisualStyleBackColor = false;
            this.rdoGCM_NEWSYS_SYSTEM_TYPE__MULTI.Value = null;
            // 
            // lblGCM_NEWSYS_TOU_NUM_WARN
            // 
            this.lblGCM_NEWSYS_TOU_NUM_WARN.AutoSize = true;
            this.lblGCM_NEWSYS_TOU_NUM_WARN.Location = new System.Drawing.Point(136, 232);
            this.lblGCM_NEWSYS_TOU_NUM_WARN.Name = "lblGCM_NEWSYS_TOU_NUM_WARN";
            this.lblGCM_NEWSYS_TOU_NUM_WARN.Size = new System.Drawing.Size(47, 15);
            this.lblGCM_NEWSYS_TOU_NUM_WARN.TabIndex = 240;
            this.lblGCM_NEWSYS_TOU_NUM_WARN.Text = "*1～99";
            // 
            // lblGCM_NEWSYS_SYSTEM_TYPE_WARN
            // 
            this.lblGCM_NEWSYS_SYSTEM_TYPE_WARN.AutoSize = true;
            this.lblGCM_NEWSYS_SYSTEM_TYPE_WARN.Location = new System.Drawing.Point(408, 183);
            this.lblGCM_NEWSYS_SYSTEM_TYPE_WARN.Name = "lblGCM_NEWSYS_SYSTEM_TYPE_WARN";
            this.lblGCM_NEWSYS_SYSTEM_TYPE_WARN.Size = new System.Drawing.Size(168, 15);
            this.lblGCM_NEWSYS_SYSTEM_TYPE_WARN.TabIndex = 239;
            this.lblGCM_NEWSYS_SYSTEM_TYPE_WARN.Text = "* 新規作成後は変更できません。";
            // 
            // lblGCM_NEWSYS_TOU_NUM_UNIT
            // 
            this.lblGCM_NEWSYS_TOU_NUM_UNIT.AutoSize = true;
            this.lblGCM_NEWSYS_TOU_NUM_UNIT.Location = new System.Drawing.Point(83, 232);
            this.lblGCM_NEWSYS_TOU_NUM_UNIT.Name = "lblGCM_NEWSYS_TOU_NUM_UNIT";
            this.lblGCM_NEWSYS_TOU_NUM_UNIT.Size = new System.Drawing.Size(19, 15);
            this.lblGCM_NEWSYS_TOU_NUM_UNIT.TabIndex = 227;
            this.lblGCM_NEWSYS_TOU_NUM_UNIT.Text = "棟";
            // 
            // cmbGCM_NEWSYS_TOU_NUM
            // 
            this.cmbGCM_NEWSYS_TOU_NUM.BackColor = System.Drawing.Color.White;
            this.cmbGCM_NEWSYS_TOU_NUM.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbGCM_NEWSYS_TOU_NUM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGCM_NEWSYS_TOU_NUM.FormattingEnabled = true;
            this.cmbGCM_NEWSYS_TOU_NUM.KeyName = "";
            this.cmbGCM_NEWSYS_TOU_NUM.Location = new System.Drawing.Point(19, 224);
            this.cmbGCM_NEWSYS_TOU_NUM.Name = "cmbGCM_NEWSYS_TOU_NUM";
            this.cmbGCM_NEWSYS_TOU_NUM.Size = new System.Drawing.Size(64, 24);
            this.cmbGCM_NEWSYS_TOU_NUM.TabIndex = 1;
            // 
            // txtGCM_NEWSYS_THING
            // 
            this.txtGCM_NEWSYS_THING.InputMask = "";
            this.txtGCM_NEWSYS_THING.KeyName = "GCM_NEWSYS_THING";
            this.txtGCM_NEWSYS_THING.Language = null;
            this.txtGCM_NEWSYS_THING.Location = new System.Drawing.Point(19, 124);
            this.txtGCM_NEWSYS_THING.Name = "txtGCM_NEWSYS_THING";
            this.txtGCM_NEWSYS_THING.Size = new System.Drawing.Size(208, 23);
            this.txtGCM_NEWSYS_THING.TabIndex = 0;
            // 
            // lblGCM_NEWSYS_TOU_NUM
            // 
            this.lblGCM_NEWSYS_TOU_NUM.AutoSize = true;
            this.lblGCM_NEWSYS_TOU_NUM.Location = new System.Drawing.Point(16, 208);
            this.lblGCM_NEWSYS_TOU_NUM.Name = "lblGCM_NEWSYS_TOU_NUM";
            this.lblGCM_NEWSYS_TOU_NUM.Size = new System.Drawing.Size(31, 15);
            this.lblGCM_NEWSYS_TOU_NUM.TabIndex = 221;
            this.lblGCM_NEWSYS_TOU_NUM.Text = "棟数";
            // 
            // lblGCM_NEWSYS_SYSTEM_TYPE
            // 
            this.lblGCM_NEWSYS_SYSTEM_TYPE.AutoSize = true;
            this.lblGCM_NEWSYS_SYSTEM_TYPE.Location = new System.Drawing.Point(16, 157);
            this.lblGCM_NEWSYS_SYSTEM_TYPE.Name = "lblGCM_NEWSYS_SYSTEM_TYPE";
            this.lblGCM_NEWSYS_SYSTEM_TYPE.Size = new System.Drawing.Size(69, 15);
            this.lblGCM_NEWSYS_SYSTEM_TYPE.TabIndex = 1;
            this.lblGCM_NEWSYS_SYSTEM_TYPE.Text = "システム種別";
            // 
            // lblGCM_NEWSYS_THING
            // 
            this.lblGCM_NEWSYS_THING.AutoSize = true;
            this.lblGCM_NEWSYS_THING.Location = new System.Drawing.Point(16, 107);
            this.lblGCM_NEWSYS_THING.Name = "lblGCM_NEWSYS_THING";
            this.lblGCM_NEWSYS_THING.Size = new System.Drawing.Size(55, 15);
            this.lblGCM_NEWSYS_THING.TabIndex = 198;
            this.lblGCM_NEWSYS_THING.Text = "物件名称";
            // 
            // lblGCM_NEWSYS_DESCRIPTION
            // 
            this.lblGCM_NEWSYS_DESCRIPTION.AutoSize = true;
            this.lblGCM_NEWSYS_DESCRIPTION.BackColor = System.Drawing.Color.LightYellow;
            this.lblGCM_NEWSYS_DESCRIPTION.Location = new System.Drawing.Point(16, 76);
            this.lblGCM_NEWSYS_DESCRIPTION.Name = "lblGCM_NEWSYS_DESCRIPTION";
            this.lblGCM_NEWSYS_DESCRIPTION.Size = new System.Drawing.Size(138, 15);
            this.lblGCM_NEWSYS_DESCRIPTION.TabIndex = 197;
            this.lblGCM_NEWSYS_DESCRIPTION.Text = "新規システムを作成します。";
            // 
            // NewSystemCreate
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(865, 661);
            this.Controls.Add(this.lblGCM_NEWSYS_ID_CONFIGURABLE_CHARACTERS_TEXT);
            this.Controls.Add(this.lblGCM_NEWSYS_PASS_CONFIGURABLE_CHARACTERS_TEXT);
            this.Controls.Add(this.lblGCM_NEWSYS_MOBILE_LINKAGE_WARN);
            this.Controls.Add(this.lblGCM_NEWSYS_TITLE);
            this.Controls.Add(this.lblGCM_NEWSYS_MUST_INPUT_MARK5);
            this.Controls.Add(this.lblGCM_NEWSYS_MUST_INPUT_MARK4);
            this.Controls.Add(this.txtGCM_NEWSYS_SYSTEM_PASSWORD);
            this.Controls.Add(this.txtGCM_NEWSYS_SYSTEM_ID);
            this.Controls.Add(this.lblGCM_NEWSYS_SYSTEM_PASSWORD);
            this.Controls.Add(this.lblGCM_NEWSYS_SYSTEM_ID);
            this.Controls.Add(this.lblGCM_NEWSYS_MUST_INPUT_MARK3);
            this.Controls.Add(this.lblGCM_NEWSYS_MUST_INPUT_MARK2);
            this.Controls.Add(this.lblGCM_NEWSYS_MUST_INPUT_MARK1);
            this.Controls.Add(this.lblGCM_NEWSYS_MUST_INPUT_DESC);
            this.Controls.Add(this.btnGCM_NEWSYS_CREATE_FILEREAD);
            this.Controls.Add(this.btnGCM_NEWSYS_CREATE_RESTORE);
            this.Controls.Add(this.lblGCM_NEWSYS_DATA_LOST_WARN);
            this.Controls.Add(this.pnlSpacer);
            this.Controls.Add(this.btnGCM_NEWSYS_CREATE_CANCEL);
            this.Controls.Add(this.btnGCM_NEWSYS_CREATE_NEW);
            this.Controls.Add(this.grpGCM_NEWSYS_CONSTRUCTOR_INFO);
            this.Controls.Add(this.grpGCM_NEWSYS_PROPRIETARY_INFO);
            this.Controls.Add(this.grpGCM_NEWSYS_THING_INFO);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblGCM_NEWSYS_TOU_NUM_WARN);
            this.Controls.Add(this.lblGCM_NEWSYS_SYSTEM_TYPE_WARN);
            this.Controls.Add(this.lblGCM_NEWSYS_TOU_NUM_UNIT);
            this.Controls.Add(this.cmbGCM_NEWSYS_TOU_NUM);
            this.Controls.Add(this.txtGCM_NEWSYS_THING);
            this.Controls.Add(this.lblGCM_NEWSYS_TOU_NUM);
            this.Controls.Add(this.lblGCM_NEWSYS_SYSTEM_TYPE);
            this.Controls.Add(this.lblGCM_NEWSYS_THING);
            this.Controls.Add(this.lblGCM_NEWSYS_DESCRIPTION);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "NewSystemCreate";
            this.Text = "NewSystemCreate";
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.ResumeLayout(false);
            this.grpGCM_NEWSYS_CONSTRUCTOR_INFO.PerformLayout();
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.ResumeLayout(false);
            this.grpGCM_NEWSYS_PROPRIETARY_INFO.PerformLayout();
            this.grpGCM_NEWSYS_THING_INFO.ResumeLayout(false);
            this.grpGCM_NEWSYS_THING_INFO.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        public SupportTool.Controls.BaseRadioButton rdoGCM_NEWSYS_SYSTEM_TYPE__SINGLE;
        public SupportTool.Controls.BaseRadioButton rdoGCM_NEWSYS_SYSTEM_TYPE__MULTI;
        private System.Windows.Forms.Label lblGCM_NEWSYS_TOU_NUM_WARN;
        private System.Windows.Forms.Label lblGCM_NEWSYS_SYSTEM_TYPE_WARN;
        private System.Windows.Forms.Label lblGCM_NEWSYS_TOU_NUM_UNIT;
        private SupportTool.Controls.BaseComboBox cmbGCM_NEWSYS_TOU_NUM;
        private SupportTool.Controls.BaseTextBoxNoEdit txtGCM_NEWSYS_THING;
        private System.Windows.Forms.Label lblGCM_NEWSYS_TOU_NUM;
        private System.Windows.Forms.Label lblGCM_NEWSYS_SYSTEM_TYPE;
        private System.Windows.Forms.Label lblGCM_NEWSYS_THING;
        private System.Windows.Forms.Label lblGCM_NEWSYS_DESCRIPTION;
        private System.Windows.Forms.GroupBox grpGCM_NEWSYS_CONSTRUCTOR_INFO;
        private SupportTool.Controls.BaseTextBoxNoEdit txtGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER;
        private System.Windows.Forms.Label lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER;
        private SupportTool.Controls.BaseTextBoxNoEdit txtGCM_NEWSYS_CONSTRUCTOR_EMAIL;
        private System.Windows.Forms.Label lblGCM_NEWSYS_CONSTRUCTOR_EMAIL;
        private SupportTool.Controls.BaseTextBoxNoEdit txtGCM_NEWSYS_CONSTRUCTOR_PIC;
        private System.Windows.Forms.Label lblGCM_NEWSYS_CONSTRUCTOR_PIC;
        private SupportTool.Controls.BaseTextBoxNoEdit txtGCM_NEWSYS_CONSTRUCTOR_COMPANY;
        private System.Windows.Forms.Label lblGCM_NEWSYS_CONSTRUCTOR_COMPANY;
        private System.Windows.Forms.GroupBox grpGCM_NEWSYS_PROPRIETARY_INFO;
        private SupportTool.Controls.BaseTextBoxNoEdit txtGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER;
        private System.Windows.Forms.Label lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER;
        private SupportTool.Controls.BaseTextBoxNoEdit txtGCM_NEWSYS_PROPRIETARY_EMAIL;
        private System.Windows.Forms.Label lblGCM_NEWSYS_PROPRIETARY_EMAIL;
        private SupportTool.Controls.BaseTextBoxNoEdit txtGCM_NEWSYS_PROPRIETARY_PIC;
        private System.Windows.Forms.Label lblGCM_NEWSYS_PROPRIETARY_PIC;
        private SupportTool.Controls.BaseTextBoxNoEdit txtGCM_NEWSYS_PROPRIETARY_COMPANY;
        private System.Windows.Forms.Label lblGCM_NEWSYS_PROPRIETARY_COMPANY;
        private System.Windows.Forms.GroupBox grpGCM_NEWSYS_THING_INFO;
        private SupportTool.Controls.BaseTextBoxNoEdit txtGCM_NEWSYS_THING_NOTE;
        private System.Windows.Forms.Label lblGCM_NEWSYS_THING_NOTE;
        private SupportTool.Controls.BaseTextBoxNoEdit txtGCM_NEWSYS_THING_ADDRESS_1;
        private System.Windows.Forms.Label lblGCM_NEWSYS_THING_ADDRESS_1;
        private QuaviLin.Controls.IxButton btnGCM_NEWSYS_CREATE_NEW;
        private QuaviLin.Controls.IxButton btnGCM_NEWSYS_CREATE_CANCEL;
        private System.Windows.Forms.Panel pnlSpacer;
        private System.Windows.Forms.Label lblGCM_NEWSYS_DATA_LOST_WARN;
        private QuaviLin.Controls.IxButton btnGCM_NEWSYS_CREATE_RESTORE;
        private QuaviLin.Controls.IxButton btnGCM_NEWSYS_CREATE_FILEREAD;
        private System.Windows.Forms.Label lblGCM_NEWSYS_MUST_INPUT_DESC;
        private System.Windows.Forms.Label lblGCM_NEWSYS_MUST_INPUT_MARK1;
        private System.Windows.Forms.Label lblGCM_NEWSYS_MUST_INPUT_MARK2;
        private System.Windows.Forms.Label lblGCM_NEWSYS_MUST_INPUT_MARK3;
        private System.Windows.Forms.Label lblGCM_NEWSYS_SYSTEM_ID;
        private System.Windows.Forms.Label lblGCM_NEWSYS_SYSTEM_PASSWORD;
        private SupportTool.Controls.BaseTextBoxNoEdit txtGCM_NEWSYS_SYSTEM_ID;
        private SupportTool.Controls.BaseTextBoxNoEdit txtGCM_NEWSYS_SYSTEM_PASSWORD;
        private System.Windows.Forms.Label lblGCM_NEWSYS_MUST_INPUT_MARK4;
        private System.Windows.Forms.Label lblGCM_NEWSYS_MUST_INPUT_MARK5;
        private QuaviLin.Controls.BorderLabel lblGCM_NEWSYS_TITLE;
        private SupportTool.Controls.BaseComboBoxNoEdit cmbGCM_NEWSYS_THING_COUNTRY;
        public System.Windows.Forms.Label lblGCM_NEWSYS_THING_COUNTRY;
        public SupportTool.Controls.BaseTextBoxNoEdit txtGCM_NEWSYS_THING_PHONE_NO_2;
        public System.Windows.Forms.Label lblGCM_NEWSYS_THING_PHONE_NO_2;
        public SupportTool.Controls.BaseTextBoxNoEdit txtGCM_NEWSYS_THING_PHONE_NO_1;
        public System.Windows.Forms.Label lblGCM_NEWSYS_THING_PHONE_NO_1;
        public SupportTool.Controls.BaseTextBoxNoEdit txtGCM_NEWSYS_THING_ADDRESS_6;
        public System.Windows.Forms.Label lblGCM_NEWSYS_THING_ADDRESS_6;
        public SupportTool.Controls.BaseTextBoxNoEdit txtGCM_NEWSYS_THING_ADDRESS_5;
        public System.Windows.Forms.Label lblGCM_NEWSYS_THING_ADDRESS_5;
        public SupportTool.Controls.BaseTextBoxNoEdit txtGCM_NEWSYS_THING_ADDRESS_4;
        public System.Windows.Forms.Label lblGCM_NEWSYS_THING_ADDRESS_4;
        public SupportTool.Controls.BaseTextBoxNoEdit txtGCM_NEWSYS_THING_ADDRESS_3;
        public System.Windows.Forms.Label lblGCM_NEWSYS_THING_ADDRESS_3;
        public SupportTool.Controls.BaseTextBoxNoEdit txtGCM_NEWSYS_THING_ADDRESS_2;
        public System.Windows.Forms.Label lblGCM_NEWSYS_THING_ADDRESS_2;
        private System.Windows.Forms.Label lblGCM_NEWSYS_MOBILE_LINKAGE_WARN;
        private SupportTool.Controls.BaseComboBoxNoEdit cmbGCM_NEWSYS_THING_ADDRESS_3;
        private SupportTool.Controls.BaseComboBoxNoEdit cmbGCM_NEWSYS_THING_ADDRESS_6;
        private SupportTool.Controls.BaseComboBoxNoEdit cmbGCM_NEWSYS_THING_ADDRESS_5;
        private SupportTool.Controls.BaseComboBoxNoEdit cmbGCM_NEWSYS_THING_ADDRESS_1;
        private SupportTool.Controls.BaseComboBoxNoEdit cmbGCM_NEWSYS_THING_ADDRESS_2;
        private SupportTool.Controls.BaseComboBoxNoEdit cmbGCM_NEWSYS_THING_ADDRESS_4;
        private QuaviLin.Controls.IxButton btnGCM_NEWSYS_THING_SEARCH_BY_POSTAL_CODE;
        private System.Windows.Forms.Label lblGCM_NEWSYS_THING_COUNTRY_MUST_INPUT_MARK;
        private System.Windows.Forms.Label lblGCM_NEWSYS_CONSTRUCTOR_PHONE_NUMBER_MUST_INPUT_MARK;
        private System.Windows.Forms.Label lblGCM_NEWSYS_CONSTRUCTOR_EMAIL_MUST_INPUT_MARK;
        private System.Windows.Forms.Label lblGCM_NEWSYS_CONSTRUCTOR_PIC_MUST_INPUT_MARK;
        private System.Windows.Forms.Label lblGCM_NEWSYS_CONSTRUCTOR_COMPANY_MUST_INPUT_MARK;
        private System.Windows.Forms.Label lblGCM_NEWSYS_PROPRIETARY_PHONE_NUMBER_MUST_INPUT_MARK;
        private System.Windows.Forms.Label lblGCM_NEWSYS_PROPRIETARY_EMAIL_MUST_INPUT_MARK;
        private System.Windows.Forms.Label lblGCM_NEWSYS_PROPRIETARY_PIC_MUST_INPUT_MARK;
        private System.Windows.Forms.Label lblGCM_NEWSYS_PROPRIETARY_COMPANY_MUST_INPUT_MARK;
        private System.Windows.Forms.Label lblGCM_NEWSYS_ID_CONFIGURABLE_CHARACTERS_TEXT;
        private System.Windows.Forms.Label lblGCM_NEWSYS_PASS_CONFIGURABLE_CHARACTERS_TEXT;
    }
}
