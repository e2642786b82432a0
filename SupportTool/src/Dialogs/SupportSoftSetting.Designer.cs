namespace SupportTool.Dialogs
{
    partial class SupportSoftSetting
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SupportSoftSetting));
            this.grpSYS_SETTING_PROXY_SETTING = new System.Windows.Forms.GroupBox();
            this.chkSYS_SETTING_USE_PROXY = new System.Windows.Forms.CheckBox();
            this.lblSYS_SETTING_PROXY_PASS = new System.Windows.Forms.Label();
            this.lblSYS_SETTING_PROXY_ID = new System.Windows.Forms.Label();
            this.lblSYS_SETTING_PROXY_PORT = new System.Windows.Forms.Label();
            this.txtSYS_SETTING_PROXY_PASS = new SupportTool.Controls.BaseTextBox();
            this.lblSYS_SETTING_PROXY_HOST = new System.Windows.Forms.Label();
            this.txtSYS_SETTING_PROXY_ID = new SupportTool.Controls.BaseTextBox();
            this.txtSYS_SETTING_PROXY_PORT = new SupportTool.Controls.BaseTextBox();
            this.txtSYS_SETTING_PROXY_HOST = new SupportTool.Controls.BaseTextBox();
            this.lblSYS_SETTING_MUST_INPUT_DESC = new System.Windows.Forms.Label();
            this.grpSYS_SETTING_SYS_SETTING = new System.Windows.Forms.GroupBox();
            this.cmbTrans = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.lblSYS_SETTING_TRANS = new System.Windows.Forms.Label();
            this.grpSYS_SETTING_TITLE = new System.Windows.Forms.GroupBox();
            this.lblDLG_CMN_LBL_ID_CONFIGURABLE_CHARACTERS_TEXT = new System.Windows.Forms.Label();
            this.txtSYS_SETTING_LOGIN_PASS_CONFIRM = new SupportTool.Controls.BaseTextBox();
            this.lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT = new System.Windows.Forms.Label();
            this.lblSYS_SETTING_ID_PASS_TEXT = new System.Windows.Forms.Label();
            this.lblSYS_SETTING_LOGIN_PASS_CONFIRM = new System.Windows.Forms.Label();
            this.cmbSYS_BROADCAST_NIC = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.lblSYS_SETTING_NIC = new System.Windows.Forms.Label();
            this.lblSYS_SETTING_ID_REQUIRE = new System.Windows.Forms.Label();
            this.lblSYS_SETTING_ID_PASS_DESC = new System.Windows.Forms.Label();
            this.lblSYS_SETTING_LOGIN_ID = new System.Windows.Forms.Label();
            this.txtSYS_SETTING_LOGIN_PASS = new SupportTool.Controls.BaseTextBox();
            this.txtSYS_SETTING_LOGIN_ID = new SupportTool.Controls.BaseTextBox();
            this.lblSYS_SETTING_LOGIN_PASS = new System.Windows.Forms.Label();
            this.btnSYS_SETTING_REGIST = new QuaviLin.Controls.IxButton();
            this.btnSYS_SETTING_CANCEL = new QuaviLin.Controls.IxButton();
            this.lblSYS_SETTING_TITLE = new System.Windows.Forms.Label();
            this.shcTitle = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.rctTitle = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.grpSYS_SETTING_PROXY_SETTING.SuspendLayout();
            this.grpSYS_SETTING_SYS_SETTING.SuspendLayout();
            this.grpSYS_SETTING_TITLE.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpSYS_SETTING_PROXY_SETTING
            // 
            this.grpSYS_SETTING_PROXY_SETTING.Controls.Add(this.chkSYS_SETTING_USE_PROXY);
            this.grpSYS_SETTING_PROXY_SETTING.Controls.Add(this.lblSYS_SETTING_PROXY_PASS);
            this.grpSYS_SETTING_PROXY_SETTING.Controls.Add(this.lblSYS_SETTING_PROXY_ID);
            this.grpSYS_SETTING_PROXY_SETTING.Controls.Add(this.lblSYS_SETTING_PROXY_PORT);
            this.grpSYS_SETTING_PROXY_SETTING.Controls.Add(this.txtSYS_SETTING_PROXY_PASS);
            this.grpSYS_SETTING_PROXY_SETTING.Controls.Add(this.lblSYS_SETTING_PROXY_HOST);
            this.grpSYS_SETTING_PROXY_SETTING.Controls.Add(this.txtSYS_SETTING_PROXY_ID);
            this.grpSYS_SETTING_PROXY_SETTING.Controls.Add(this.txtSYS_SETTING_PROXY_PORT);
            this.grpSYS_SETTING_PROXY_SETTING.Controls.Add(this.txtSYS_SETTING_PROXY_HOST);
            this.grpSYS_SETTING_PROXY_SETTING.Location = new System.Drawing.Point(399, 80);
            this.grpSYS_SETTING_PROXY_SETTING.Name = "grpSYS_SETTING_PROXY_SETTING";
            this.grpSYS_SETTING_PROXY_SETTING.Size = new System.Drawing.Size(292, 437);
            this.grpSYS_SETTING_PROXY_SETTING.TabIndex = 2;
            this.grpSYS_SETTING_PROXY_SETTING.TabStop = false;
            this.grpSYS_SETTING_PROXY_SETTING.Text = "プロキシ設定";
            // 
            // chkSYS_SETTING_USE_PROXY
            // 
            this.chkSYS_SETTING_USE_PROXY.AutoSize = true;
            this.chkSYS_SETTING_USE_PROXY.Location = new System.Drawing.Point(29, 34);
            this.chkSYS_SETTING_USE_PROXY.Name = "chkSYS_SETTING_USE_PROXY";
            this.chkSYS_SETTING_USE_PROXY.Size = new System.Drawing.Size(154, 16);
            this.chkSYS_SETTING_USE_PROXY.TabIndex = 8;
            this.chkSYS_SETTING_USE_PROXY.Text = "プロキシサーバーを利用する";
            this.chkSYS_SETTING_USE_PROXY.UseVisualStyleBackColor = true;
            // 
            // lblSYS_SETTING_PROXY_PASS
            // 
            this.lblSYS_SETTING_PROXY_PASS.AutoSize = true;
            this.lblSYS_SETTING_PROXY_PASS.Location = new System.Drawing.Point(27, 187);
            this.lblSYS_SETTING_PROXY_PASS.Name = "lblSYS_SETTING_PROXY_PASS";
            this.lblSYS_SETTING_PROXY_PASS.Size = new System.Drawing.Size(52, 12);
            this.lblSYS_SETTING_PROXY_PASS.TabIndex = 14;
            this.lblSYS_SETTING_PROXY_PASS.Text = "パスワード";
            // 
            // lblSYS_SETTING_PROXY_ID
            // 
            this.lblSYS_SETTING_PROXY_ID.AutoSize = true;
            this.lblSYS_SETTING_PROXY_ID.Location = new System.Drawing.Point(27, 147);
            this.lblSYS_SETTING_PROXY_ID.Name = "lblSYS_SETTING_PROXY_ID";
            this.lblSYS_SETTING_PROXY_ID.Size = new System.Drawing.Size(56, 12);
            this.lblSYS_SETTING_PROXY_ID.TabIndex = 14;
            this.lblSYS_SETTING_PROXY_ID.Text = "ユーザーID";
            // 
            // lblSYS_SETTING_PROXY_PORT
            // 
            this.lblSYS_SETTING_PROXY_PORT.AutoSize = true;
            this.lblSYS_SETTING_PROXY_PORT.Location = new System.Drawing.Point(27, 107);
            this.lblSYS_SETTING_PROXY_PORT.Name = "lblSYS_SETTING_PROXY_PORT";
            this.lblSYS_SETTING_PROXY_PORT.Size = new System.Drawing.Size(71, 12);
            this.lblSYS_SETTING_PROXY_PORT.TabIndex = 14;
            this.lblSYS_SETTING_PROXY_PORT.Text = "プロキシポート";
            // 
            // txtSYS_SETTING_PROXY_PASS
            // 
            this.txtSYS_SETTING_PROXY_PASS.InputMask = "";
            this.txtSYS_SETTING_PROXY_PASS.KeyName = "";
            this.txtSYS_SETTING_PROXY_PASS.Location = new System.Drawing.Point(116, 203);
            this.txtSYS_SETTING_PROXY_PASS.Name = "txtSYS_SETTING_PROXY_PASS";
            this.txtSYS_SETTING_PROXY_PASS.Size = new System.Drawing.Size(160, 19);
            this.txtSYS_SETTING_PROXY_PASS.TabIndex = 12;
            // 
            // lblSYS_SETTING_PROXY_HOST
            // 
            this.lblSYS_SETTING_PROXY_HOST.AutoSize = true;
            this.lblSYS_SETTING_PROXY_HOST.Location = new System.Drawing.Point(27, 67);
            this.lblSYS_SETTING_PROXY_HOST.Name = "lblSYS_SETTING_PROXY_HOST";
            this.lblSYS_SETTING_PROXY_HOST.Size = new System.Drawing.Size(41, 12);
            this.lblSYS_SETTING_PROXY_HOST.TabIndex = 14;
            this.lblSYS_SETTING_PROXY_HOST.Text = "アドレス";
            // 
            // txtSYS_SETTING_PROXY_ID
            // 
            this.txtSYS_SETTING_PROXY_ID.InputMask = "";
            this.txtSYS_SETTING_PROXY_ID.KeyName = "";
            this.txtSYS_SETTING_PROXY_ID.Location = new System.Drawing.Point(116, 163);
            this.txtSYS_SETTING_PROXY_ID.Name = "txtSYS_SETTING_PROXY_ID";
            this.txtSYS_SETTING_PROXY_ID.Size = new System.Drawing.Size(160, 19);
            this.txtSYS_SETTING_PROXY_ID.TabIndex = 11;
            // 
            // txtSYS_SETTING_PROXY_PORT
            // 
            this.txtSYS_SETTING_PROXY_PORT.InputMask = "";
            this.txtSYS_SETTING_PROXY_PORT.KeyName = "";
            this.txtSYS_SETTING_PROXY_PORT.Location = new System.Drawing.Point(116, 123);
            this.txtSYS_SETTING_PROXY_PORT.Name = "txtSYS_SETTING_PROXY_PORT";
            this.txtSYS_SETTING_PROXY_PORT.Size = new System.Drawing.Size(160, 19);
            this.txtSYS_SETTING_PROXY_PORT.TabIndex = 10;
            // 
            // txtSYS_SETTING_PROXY_HOST
            // 
            this.txtSYS_SETTING_PROXY_HOST.InputMask = "";
            this.txtSYS_SETTING_PROXY_HOST.KeyName = "";
            this.txtSYS_SETTING_PROXY_HOST.Location = new System.Drawing.Point(116, 83);
            this.txtSYS_SETTING_PROXY_HOST.Name = "txtSYS_SETTING_PROXY_HOST";
            this.txtSYS_SETTING_PROXY_HOST.Size = new System.Drawing.Size(160, 19);
            this.txtSYS_SETTING_PROXY_HOST.TabIndex = 9;
            // 
            // lblSYS_SETTING_MUST_INPUT_DESC
            // 
            this.lblSYS_SETTING_MUST_INPUT_DESC.AutoSize = true;
            this.lblSYS_SETTING_MUST_INPUT_DESC.ForeColor = System.Drawing.Color.Red;
            this.lblSYS_SETTING_MUST_INPUT_DESC.Location = new System.Drawing.Point(596, 65);
            this.lblSYS_SETTING_MUST_INPUT_DESC.Name = "lblSYS_SETTING_MUST_INPUT_DESC";
            this.lblSYS_SETTING_MUST_INPUT_DESC.Size = new System.Drawing.Size(89, 12);
            this.lblSYS_SETTING_MUST_INPUT_DESC.TabIndex = 74;
            this.lblSYS_SETTING_MUST_INPUT_DESC.Text = "※入力必須項目";
            // 
            // grpSYS_SETTING_SYS_SETTING
            // 
            this.grpSYS_SETTING_SYS_SETTING.Controls.Add(this.cmbTrans);
            this.grpSYS_SETTING_SYS_SETTING.Controls.Add(this.lblSYS_SETTING_TRANS);
            this.grpSYS_SETTING_SYS_SETTING.Location = new System.Drawing.Point(16, 418);
            this.grpSYS_SETTING_SYS_SETTING.Name = "grpSYS_SETTING_SYS_SETTING";
            this.grpSYS_SETTING_SYS_SETTING.Size = new System.Drawing.Size(377, 99);
            this.grpSYS_SETTING_SYS_SETTING.TabIndex = 1;
            this.grpSYS_SETTING_SYS_SETTING.TabStop = false;
            this.grpSYS_SETTING_SYS_SETTING.Text = "ｼｽﾃﾑの設定";
            // 
            // cmbTrans
            // 
            this.cmbTrans.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTrans.FormattingEnabled = true;
            this.cmbTrans.KeyName = "";
            this.cmbTrans.Location = new System.Drawing.Point(175, 52);
            this.cmbTrans.Name = "cmbTrans";
            this.cmbTrans.Size = new System.Drawing.Size(144, 20);
            this.cmbTrans.TabIndex = 7;
            // 
            // lblSYS_SETTING_TRANS
            // 
            this.lblSYS_SETTING_TRANS.AutoSize = true;
            this.lblSYS_SETTING_TRANS.Location = new System.Drawing.Point(25, 36);
            this.lblSYS_SETTING_TRANS.Name = "lblSYS_SETTING_TRANS";
            this.lblSYS_SETTING_TRANS.Size = new System.Drawing.Size(53, 12);
            this.lblSYS_SETTING_TRANS.TabIndex = 56;
            this.lblSYS_SETTING_TRANS.Text = "通信方式";
            // 
            // grpSYS_SETTING_TITLE
            // 
            this.grpSYS_SETTING_TITLE.Controls.Add(this.lblDLG_CMN_LBL_ID_CONFIGURABLE_CHARACTERS_TEXT);
            this.grpSYS_SETTING_TITLE.Controls.Add(this.txtSYS_SETTING_LOGIN_PASS_CONFIRM);
            this.grpSYS_SETTING_TITLE.Controls.Add(this.lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT);
            this.grpSYS_SETTING_TITLE.Controls.Add(this.lblSYS_SETTING_ID_PASS_TEXT);
            this.grpSYS_SETTING_TITLE.Controls.Add(this.lblSYS_SETTING_LOGIN_PASS_CONFIRM);
            this.grpSYS_SETTING_TITLE.Controls.Add(this.cmbSYS_BROADCAST_NIC);
            this.grpSYS_SETTING_TITLE.Controls.Add(this.lblSYS_SETTING_NIC);
            this.grpSYS_SETTING_TITLE.Controls.Add(this.lblSYS_SETTING_ID_REQUIRE);
            this.grpSYS_SETTING_TITLE.Controls.Add(this.lblSYS_SETTING_ID_PASS_DESC);
            this.grpSYS_SETTING_TITLE.Controls.Add(this.lblSYS_SETTING_LOGIN_ID);
            this.grpSYS_SETTING_TITLE.Controls.Add(this.txtSYS_SETTING_LOGIN_PASS);
            this.grpSYS_SETTING_TITLE.Controls.Add(this.txtSYS_SETTING_LOGIN_ID);
            this.grpSYS_SETTING_TITLE.Controls.Add(this.lblSYS_SETTING_LOGIN_PASS);
            this.grpSYS_SETTING_TITLE.Location = new System.Drawing.Point(16, 80);
            this.grpSYS_SETTING_TITLE.Name = "grpSYS_SETTING_TITLE";
            this.grpSYS_SETTING_TITLE.Size = new System.Drawing.Size(377, 332);
            this.grpSYS_SETTING_TITLE.TabIndex = 0;
            this.grpSYS_SETTING_TITLE.TabStop = false;
            this.grpSYS_SETTING_TITLE.Text = "ｼｽﾃﾑ支援ｿﾌﾄの設定";
            // 
            // lblDLG_CMN_LBL_ID_CONFIGURABLE_CHARACTERS_TEXT
            // 
            this.lblDLG_CMN_LBL_ID_CONFIGURABLE_CHARACTERS_TEXT.AutoSize = true;
            this.lblDLG_CMN_LBL_ID_CONFIGURABLE_CHARACTERS_TEXT.Location = new System.Drawing.Point(174, 129);
            this.lblDLG_CMN_LBL_ID_CONFIGURABLE_CHARACTERS_TEXT.Name = "lblDLG_CMN_LBL_ID_CONFIGURABLE_CHARACTERS_TEXT";
            this.lblDLG_CMN_LBL_ID_CONFIGURABLE_CHARACTERS_TEXT.Size = new System.Drawing.Size(109, 12);
            this.lblDLG_CMN_LBL_ID_CONFIGURABLE_CHARACTERS_TEXT.TabIndex = 276;
            this.lblDLG_CMN_LBL_ID_CONFIGURABLE_CHARACTERS_TEXT.Text = "半角英数 1-32 文字";
            // 
            // txtSYS_SETTING_LOGIN_PASS_CONFIRM
            // 
            this.txtSYS_SETTING_LOGIN_PASS_CONFIRM.InputMask = "";
            this.txtSYS_SETTING_LOGIN_PASS_CONFIRM.KeyName = "";
            this.txtSYS_SETTING_LOGIN_PASS_CONFIRM.Location = new System.Drawing.Point(175, 236);
            this.txtSYS_SETTING_LOGIN_PASS_CONFIRM.MaxLength = 32;
            this.txtSYS_SETTING_LOGIN_PASS_CONFIRM.Name = "txtSYS_SETTING_LOGIN_PASS_CONFIRM";
            this.txtSYS_SETTING_LOGIN_PASS_CONFIRM.Size = new System.Drawing.Size(160, 19);
            this.txtSYS_SETTING_LOGIN_PASS_CONFIRM.TabIndex = 9;
            // 
            // lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT
            // 
            this.lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT.AutoSize = true;
            this.lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT.Location = new System.Drawing.Point(174, 187);
            this.lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT.Name = "lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT";
            this.lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT.Size = new System.Drawing.Size(109, 12);
            this.lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT.TabIndex = 277;
            this.lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT.Text = "半角英数 1-32 文字";
            // 
            // lblSYS_SETTING_ID_PASS_TEXT
            // 
            this.lblSYS_SETTING_ID_PASS_TEXT.AutoSize = true;
            this.lblSYS_SETTING_ID_PASS_TEXT.Location = new System.Drawing.Point(25, 45);
            this.lblSYS_SETTING_ID_PASS_TEXT.Name = "lblSYS_SETTING_ID_PASS_TEXT";
            this.lblSYS_SETTING_ID_PASS_TEXT.Size = new System.Drawing.Size(344, 24);
            this.lblSYS_SETTING_ID_PASS_TEXT.TabIndex = 74;
            this.lblSYS_SETTING_ID_PASS_TEXT.Text = "ログインID、ログインパスワードは推測されにくいものを使用してください\r\nログインパスワードを変更する場合は、新しいパスワードを入力してください";
            // 
            // lblSYS_SETTING_LOGIN_PASS_CONFIRM
            // 
            this.lblSYS_SETTING_LOGIN_PASS_CONFIRM.AutoSize = true;
            this.lblSYS_SETTING_LOGIN_PASS_CONFIRM.Location = new System.Drawing.Point(25, 213);
            this.lblSYS_SETTING_LOGIN_PASS_CONFIRM.Name = "lblSYS_SETTING_LOGIN_PASS_CONFIRM";
            this.lblSYS_SETTING_LOGIN_PASS_CONFIRM.Size = new System.Drawing.Size(167, 12);
            this.lblSYS_SETTING_LOGIN_PASS_CONFIRM.TabIndex = 7;
            this.lblSYS_SETTING_LOGIN_PASS_CONFIRM.Text = "新しいログインパスワード（確認用）";
            // 
            // cmbSYS_BROADCAST_NIC
            // 
            this.cmbSYS_BROADCAST_NIC.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSYS_BROADCAST_NIC.FormattingEnabled = true;
            this.cmbSYS_BROADCAST_NIC.KeyName = "";
            this.cmbSYS_BROADCAST_NIC.Location = new System.Drawing.Point(175, 280);
            this.cmbSYS_BROADCAST_NIC.Name = "cmbSYS_BROADCAST_NIC";
            this.cmbSYS_BROADCAST_NIC.Size = new System.Drawing.Size(160, 20);
            this.cmbSYS_BROADCAST_NIC.TabIndex = 29;
            // 
            // lblSYS_SETTING_NIC
            // 
            this.lblSYS_SETTING_NIC.AutoSize = true;
            this.lblSYS_SETTING_NIC.Location = new System.Drawing.Point(25, 264);
            this.lblSYS_SETTING_NIC.Name = "lblSYS_SETTING_NIC";
            this.lblSYS_SETTING_NIC.Size = new System.Drawing.Size(105, 12);
            this.lblSYS_SETTING_NIC.TabIndex = 28;
            this.lblSYS_SETTING_NIC.Text = "端末検索ネットワーク";
            // 
            // lblSYS_SETTING_ID_REQUIRE
            // 
            this.lblSYS_SETTING_ID_REQUIRE.AutoSize = true;
            this.lblSYS_SETTING_ID_REQUIRE.ForeColor = System.Drawing.Color.Red;
            this.lblSYS_SETTING_ID_REQUIRE.Location = new System.Drawing.Point(86, 88);
            this.lblSYS_SETTING_ID_REQUIRE.Name = "lblSYS_SETTING_ID_REQUIRE";
            this.lblSYS_SETTING_ID_REQUIRE.Size = new System.Drawing.Size(17, 12);
            this.lblSYS_SETTING_ID_REQUIRE.TabIndex = 2;
            this.lblSYS_SETTING_ID_REQUIRE.Text = "※";
            // 
            // lblSYS_SETTING_ID_PASS_DESC
            // 
            this.lblSYS_SETTING_ID_PASS_DESC.AutoSize = true;
            this.lblSYS_SETTING_ID_PASS_DESC.Location = new System.Drawing.Point(16, 20);
            this.lblSYS_SETTING_ID_PASS_DESC.Name = "lblSYS_SETTING_ID_PASS_DESC";
            this.lblSYS_SETTING_ID_PASS_DESC.Size = new System.Drawing.Size(91, 12);
            this.lblSYS_SETTING_ID_PASS_DESC.TabIndex = 0;
            this.lblSYS_SETTING_ID_PASS_DESC.Text = "ID、ﾊﾟｽﾜｰﾄﾞ設定";
            // 
            // lblSYS_SETTING_LOGIN_ID
            // 
            this.lblSYS_SETTING_LOGIN_ID.AutoSize = true;
            this.lblSYS_SETTING_LOGIN_ID.Location = new System.Drawing.Point(25, 88);
            this.lblSYS_SETTING_LOGIN_ID.Name = "lblSYS_SETTING_LOGIN_ID";
            this.lblSYS_SETTING_LOGIN_ID.Size = new System.Drawing.Size(52, 12);
            this.lblSYS_SETTING_LOGIN_ID.TabIndex = 1;
            this.lblSYS_SETTING_LOGIN_ID.Text = "ログインID";
            // 
            // txtSYS_SETTING_LOGIN_PASS
            // 
            this.txtSYS_SETTING_LOGIN_PASS.InputMask = "";
            this.txtSYS_SETTING_LOGIN_PASS.KeyName = "";
            this.txtSYS_SETTING_LOGIN_PASS.Location = new System.Drawing.Point(175, 162);
            this.txtSYS_SETTING_LOGIN_PASS.MaxLength = 32;
            this.txtSYS_SETTING_LOGIN_PASS.Name = "txtSYS_SETTING_LOGIN_PASS";
            this.txtSYS_SETTING_LOGIN_PASS.Size = new System.Drawing.Size(160, 19);
            this.txtSYS_SETTING_LOGIN_PASS.TabIndex = 6;
            // 
            // txtSYS_SETTING_LOGIN_ID
            // 
            this.txtSYS_SETTING_LOGIN_ID.InputMask = "";
            this.txtSYS_SETTING_LOGIN_ID.KeyName = "";
            this.txtSYS_SETTING_LOGIN_ID.Location = new System.Drawing.Point(175, 104);
            this.txtSYS_SETTING_LOGIN_ID.MaxLength = 32;
            this.txtSYS_SETTING_LOGIN_ID.Name = "txtSYS_SETTING_LOGIN_ID";
            this.txtSYS_SETTING_LOGIN_ID.Size = new System.Drawing.Size(160, 19);
            this.txtSYS_SETTING_LOGIN_ID.TabIndex = 3;
            // 
            // lblSYS_SETTING_LOGIN_PASS
            // 
            this.lblSYS_SETTING_LOGIN_PASS.AutoSize = true;
            this.lblSYS_SETTING_LOGIN_PASS.Location = new System.Drawing.Point(25, 146);
            this.lblSYS_SETTING_LOGIN_PASS.Name = "lblSYS_SETTING_LOGIN_PASS";
            this.lblSYS_SETTING_LOGIN_PASS.Size = new System.Drawing.Size(119, 12);
            this.lblSYS_SETTING_LOGIN_PASS.TabIndex = 4;
            this.lblSYS_SETTING_LOGIN_PASS.Text = "新しいログインパスワード";
            // 
            // btnSYS_SETTING_REGIST
            // 
            this.btnSYS_SETTING_REGIST.BackColor = System.Drawing.Color.Transparent;
            this.btnSYS_SETTING_REGIST.Location = new System.Drawing.Point(485, 523);
            this.btnSYS_SETTING_REGIST.Name = "btnSYS_SETTING_REGIST";
            this.btnSYS_SETTING_REGIST.Size = new System.Drawing.Size(100, 40);
            this.btnSYS_SETTING_REGIST.TabIndex = 13;
            this.btnSYS_SETTING_REGIST.Text = "登録";
            this.btnSYS_SETTING_REGIST.UseVisualStyleBackColor = false;
            // 
            // btnSYS_SETTING_CANCEL
            // 
            this.btnSYS_SETTING_CANCEL.BackColor = System.Drawing.Color.Transparent;
            this.btnSYS_SETTING_CANCEL.Location = new System.Drawing.Point(591, 523);
            this.btnSYS_SETTING_CANCEL.Name = "btnSYS_SETTING_CANCEL";
            this.btnSYS_SETTING_CANCEL.Size = new System.Drawing.Size(100, 40);
            this.btnSYS_SETTING_CANCEL.TabIndex = 14;
            this.btnSYS_SETTING_CANCEL.Text = "ｷｬﾝｾﾙ";
            this.btnSYS_SETTING_CANCEL.UseVisualStyleBackColor = false;
            // 
            // lblSYS_SETTING_TITLE
            // 
            this.lblSYS_SETTING_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSYS_SETTING_TITLE.Location = new System.Drawing.Point(14, 11);
            this.lblSYS_SETTING_TITLE.Name = "lblSYS_SETTING_TITLE";
            this.lblSYS_SETTING_TITLE.Size = new System.Drawing.Size(677, 43);
            this.lblSYS_SETTING_TITLE.TabIndex = 7;
            this.lblSYS_SETTING_TITLE.Text = "ｼｽﾃﾑ支援ｿﾌﾄの設定";
            this.lblSYS_SETTING_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // shcTitle
            // 
            this.shcTitle.Location = new System.Drawing.Point(0, 0);
            this.shcTitle.Margin = new System.Windows.Forms.Padding(0);
            this.shcTitle.Name = "shcTitle";
            this.shcTitle.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.rctTitle});
            this.shcTitle.Size = new System.Drawing.Size(703, 575);
            this.shcTitle.TabIndex = 8;
            this.shcTitle.TabStop = false;
            // 
            // rctTitle
            // 
            this.rctTitle.BorderColor = System.Drawing.Color.DarkOrange;
            this.rctTitle.BorderWidth = 2;
            this.rctTitle.Location = new System.Drawing.Point(13, 10);
            this.rctTitle.Name = "Rect2";
            this.rctTitle.Size = new System.Drawing.Size(680, 45);
            // 
            // SupportSoftSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(703, 575);
            this.Controls.Add(this.grpSYS_SETTING_PROXY_SETTING);
            this.Controls.Add(this.lblSYS_SETTING_MUST_INPUT_DESC);
            this.Controls.Add(this.grpSYS_SETTING_SYS_SETTING);
            this.Controls.Add(this.grpSYS_SETTING_TITLE);
            this.Controls.Add(this.btnSYS_SETTING_REGIST);
            this.Controls.Add(this.btnSYS_SETTING_CANCEL);
            this.Controls.Add(this.lblSYS_SETTING_TITLE);
            this.Controls.Add(this.shcTitle);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(0, 0);
            this.Name = "SupportSoftSetting";
            this.Text = "SupportSoftSetting";
            this.grpSYS_SETTING_PROXY_SETTING.ResumeLayout(false);
            this.grpSYS_SETTING_PROXY_SETTING.PerformLayout();
            this.grpSYS_SETTING_SYS_SETTING.ResumeLayout(false);
            this.grpSYS_SETTING_SYS_SETTING.PerformLayout();
            this.grpSYS_SETTING_TITLE.ResumeLayout(false);
            this.grpSYS_SETTING_TITLE.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSYS_SETTING_TITLE;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rctTitle;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shcTitle;
        private QuaviLin.Controls.IxButton btnSYS_SETTING_CANCEL;
        private QuaviLin.Controls.IxButton btnSYS_SETTING_REGIST;
        private System.Windows.Forms.GroupBox grpSYS_SETTING_TITLE;
        private System.Windows.Forms.Label lblSYS_SETTING_LOGIN_PASS;
        private System.Windows.Forms.Label lblSYS_SETTING_ID_PASS_DESC;
        private System.Windows.Forms.Label lblSYS_SETTING_LOGIN_ID;
        private System.Windows.Forms.GroupBox grpSYS_SETTING_SYS_SETTING;
        private SupportTool.Controls.BaseComboBoxNoEdit cmbTrans;
        private System.Windows.Forms.Label lblSYS_SETTING_TRANS;
        private System.Windows.Forms.Label lblSYS_SETTING_ID_REQUIRE;
        private SupportTool.Controls.BaseTextBox txtSYS_SETTING_LOGIN_PASS;
        private SupportTool.Controls.BaseTextBox txtSYS_SETTING_LOGIN_ID;
        private System.Windows.Forms.Label lblSYS_SETTING_MUST_INPUT_DESC;
        private System.Windows.Forms.GroupBox grpSYS_SETTING_PROXY_SETTING;
        private System.Windows.Forms.CheckBox chkSYS_SETTING_USE_PROXY;
        private System.Windows.Forms.Label lblSYS_SETTING_PROXY_PASS;
        private System.Windows.Forms.Label lblSYS_SETTING_PROXY_ID;
        private System.Windows.Forms.Label lblSYS_SETTING_PROXY_PORT;
        private System.Windows.Forms.Label lblSYS_SETTING_PROXY_HOST;
        private SupportTool.Controls.BaseTextBox txtSYS_SETTING_PROXY_ID;
        private SupportTool.Controls.BaseTextBox txtSYS_SETTING_PROXY_PORT;
        private SupportTool.Controls.BaseTextBox txtSYS_SETTING_PROXY_HOST;
        private SupportTool.Controls.BaseTextBox txtSYS_SETTING_PROXY_PASS;
        private SupportTool.Controls.BaseTextBox txtSYS_SETTING_LOGIN_PASS_CONFIRM;
        private System.Windows.Forms.Label lblSYS_SETTING_LOGIN_PASS_CONFIRM;
        private SupportTool.Controls.BaseComboBoxNoEdit cmbSYS_BROADCAST_NIC;
        private System.Windows.Forms.Label lblSYS_SETTING_NIC;
        private System.Windows.Forms.Label lblSYS_SETTING_ID_PASS_TEXT;
        private System.Windows.Forms.Label lblDLG_CMN_LBL_ID_CONFIGURABLE_CHARACTERS_TEXT;
        private System.Windows.Forms.Label lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT;
    }
}
