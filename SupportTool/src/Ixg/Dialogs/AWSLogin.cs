/*
 * Shows a modal sign-in dialog that logs in through AWSServerClient with the entered ID and
 * password, then checks the account's custom:Authority attribute against the operation mode passed
 * to the constructor. A NEW_PASSWORD_REQUIRED challenge sends the user through AWSChangePassword,
 * and an unverified email address can be fixed in AWSAccountSetting before the check is repeated.
 * On success the dialog closes with OK and the signed-in client is exposed through AWSClient. Any
 * exception is logged, the loading form is closed and the message is shown, and the dialog stays
 * open so the user can retry.
 */
using Amazon.CognitoIdentityProvider.Model;
using Amazon.Extensions.CognitoAuthentication;
using DravoDex.Net.Application;
using QuaviLin.Controls;
using static SupportTool.ConfigFiles.MainDataList;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.Commons.Extension;
using SupportTool.Ixg.Commons.Network;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static SupportTool.ConfigFiles.SupportSoftData;

namespace SupportTool.Ixg.Dialogs
{
    public class AWSLogin : DialogDisplay
    {
        #region private member
        /// <summary>
        /// Mode given at construction; it alone decides which authority value the login accepts,
        /// while the window title is chosen from SupportData.OperationMode instead.
        /// </summary>
        private EOperationMode _mode;
        #endregion

        #region public Property        
        /// <summary>
        /// Assigned right after LoginAsync returns, before the password challenge and authority
        /// checks, so it holds a fully authorised client only when the dialog has returned OK.
        /// </summary>
        public AWSServerClient AWSClient { get; set; }
        /// <summary>
        /// Becomes true once AWSAccountSetting has been shown during email verification, whatever
        /// that dialog returned, and never resets for this instance.
        /// </summary>
        public bool ShowAwsAccountSetting { get; private set; } = false;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AWSLogin(EOperationMode mode)
        {
            _mode = mode;

            // 画面部品の初期化
            InitializeComponent();

            // 画面コントロールの初期化
            InitializeControls();

            // イベントハンドラ定義
            SetEventHandlers();

        }
        #endregion

        #region 初期化処理
        /// <summary>
        /// 画面コントロールの初期化
        /// </summary>
        private void InitializeControls()
        {
            // AutoScaleModeにDpiスケールの設定を行うと、
            // 拡張プロパティのフォントやコントロールサイズが値が自動調整されてしまい、
            // デザイナーが期待する画面表示にならないので
            // 一番最初に設定しておく
            AutoScaleMode = AutoScaleMode.None;
            StartPosition = FormStartPosition.CenterParent;

            // フォント
            this.Font = new Font(SupportTool.Commons.SSCommon.g_DefaultFont, 9);
            this.FontInit();

            this.InitializeControlsLabel();

            // In Constructor mode the title label keeps its designer text; any other mode replaces
            // both the label and the caption with the manager title.
            if (SupportData.OperationMode == EOperationMode.Constructor)
            {
                this.Text = SupportTool.Commons.SSConstLanguage.LanguageData.CmnMainCaption + " - [" + SupportTool.Commons.SSConstLanguage.LanguageData.Get("AWS_LOGIN_TITLE") + "]";
            }
            else
            {
                this.lblAWS_LOGIN_TITLE.Text = SupportTool.Commons.SSConstLanguage.LanguageData.Get("AWS_LOGIN_MANAGER_TITLE");
                this.Text = SupportTool.Commons.SSConstLanguage.LanguageData.CmnMainCaption + " - [" + SupportTool.Commons.SSConstLanguage.LanguageData.Get("AWS_LOGIN_MANAGER_TITLE") + "]";
            }
            txtAWS_LOGIN_PASS.SetPasswordInputMode();
        }

        /// <summary>
        /// イベントハンドラを設定する
        /// </summary>
        private void SetEventHandlers()
        {
            // Runs after InitializeComponent because the controls exist only from then on;
            // AcceptButton also routes the Enter key to btnLogin_Click.
            this.btnAWS_LOGIN_LOGIN.Click += new EventHandler(this.btnLogin_Click);
            this.btnAWS_LOGIN_CANCEL.Click += new EventHandler(this.btnCancel_Click);
            this.lblAWS_LOGIN_PASS_FORGOT.Click += new EventHandler(this.linkForgotPassword_Click);
        }
        #endregion

        #region イベント
        /// <summary>
        /// キャンセルボタンイベント
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, so ShowDialog returns Cancel to the
            // caller.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// パスワードを忘れた場合
        /// </summary>
        private void linkForgotPassword_Click(object sender, EventArgs e)
        {
            // Two-step reset: the confirmation dialog opens only when the first dialog returns OK,
            // and it receives the UserID entered there; the login dialog stays open either way.
            using (AWSForgotPassword f = new AWSForgotPassword())
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    using (AWSConfirmForgotPassword fcf = new AWSConfirmForgotPassword(f.UserID))
                    {
                        fcf.ShowDialog(this);
                    }
                }
            }
        }
        /// <summary>
        /// ログイン クリックイベント
        /// </summary>
        private async void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                // 入力チェック
                string errorMsg = string.Empty;
                // Validation stops at the first failing field, which gets focus, and no network
                // call is made.
                if (!IsInputValid(ref errorMsg))
                {
                    SupportTool.Commons.SSCommon.MessageError(errorMsg);
                    return;
                }

                // The catch block also closes this loading form, so it is hidden even when a later
                // step throws.
                ShowLoadingForm(SupportTool.Commons.MessageCommon.MsgTrans, SupportTool.Commons.MessageCommon.MsgTrans);

                var client = new AWSServerClient();
                var result = await client.LoginAsync(this.txtAWS_LOGIN_ID.Text, this.txtAWS_LOGIN_PASS.Text);

                await CloseLoadingForm();

                AWSClient = client;

                // The session ID from the challenge is handed to AWSChangePassword; if that dialog
                // is not OK, its result is copied here, but the method still goes on to read the
                // user details.
                if (result.ChallengeName != null && result.ChallengeName.Value == ChallengeNameType.NEW_PASSWORD_REQUIRED)
                {
                    SupportTool.Commons.SSCommon.MessageComplete(SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_AWS_REQ_CHG_PASS"));
                    using (AWSChangePassword f = new AWSChangePassword(client, this.txtAWS_LOGIN_ID.Text, result.SessionID))
                    {
                        if (f.ShowDialog(this) == DialogResult.OK)
                        {
                            SupportTool.Commons.SSCommon.MessageComplete(SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_AWS_PASS_CHGD"));
                        }
                        else
                        {
                            this.DialogResult = f.DialogResult;
                        }
                    }
                }
                var response = await client.GetUserDetailAsync();
                // Takes the first attribute named custom:Authority; when none exists, indexing the
                // empty list throws and the catch block reports the error.
                var authority = response.UserAttributes.Where(x => x.Name == "custom:Authority").ToList()[0].Value;

                // Constructor mode accepts only "5" and every other mode only "6"; for example, an
                // account holding "6" in Constructor mode gets MSG_AWS_REQ_CNS_ID and the dialog
                // stays open.
                if (_mode == EOperationMode.Constructor)
                {
                    if (authority != "5")
                    {
                        throw new Exception(SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_AWS_REQ_CNS_ID"));
                    }
                }
                else
                {
                    if (authority != "6")
                    {
                        throw new Exception(SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_AWS_REQ_MNG_ID"));
                    }
                }
                // False means the user declined to verify, or the email is still unverified after
                // the settings dialog, so the login ends with Cancel.
                if (!await _EmailChangeVerificationAsync(client, response))
                {
                    this.DialogResult = DialogResult.Cancel;
                    return;
                }
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // DialogResult is not touched here, so the form stays open for another attempt.
                AppCommon.Logger.Error(ex, ex.Message);
                await this.CloseLoadingForm();
                SupportTool.Commons.SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// Returns true at once unless the verified flag is exactly false; a null from the
        /// extension, if it returns a nullable value, also counts as verified in both comparisons.
        /// </summary>
        private async Task<bool> _EmailChangeVerificationAsync(AWSServerClient client, GetUserResponse response)
        {
            if (response.UserAttributesEmailVerified() == false)
            {
                if (SupportTool.Commons.SSCommon.MessageQuestion(SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_CONF_AWS_MAIL_ADDRESS_NOT_VERIFIED")) != DialogResult.Yes) return false;

                using (AWSAccountSetting form = new AWSAccountSetting(client))
                {
                    // The flag is set after the settings dialog closes, whatever its result.
                    await form.ShowDialogAsync(this);
                    ShowAwsAccountSetting = true;
                }

                // User details are fetched again because the settings dialog may have changed the
                // verification state; the finally block hides the loading form even when the call
                // throws, and the exception then reaches btnLogin_Click's catch.
                ShowLoadingForm(SupportTool.Commons.MessageCommon.MsgTrans, SupportTool.Commons.MessageCommon.MsgTrans);
                try
                {
                    var newResponse = await client.GetUserDetailAsync();
                    return newResponse.UserAttributesEmailVerified() != false;
                }
                finally
                {
                    await CloseLoadingForm();
                }
            }
            return true;
        }

        /// <summary>
        /// Registers both fields for the shared input check and reports only the first failure in
        /// errorMsg.
        /// </summary>
        private bool IsInputValid(ref string errorMsg)
        {
            var checkItems = new List<InputCheckItem>();
            checkItems.Add(this.lblAWS_LOGIN_ID, txtAWS_LOGIN_ID, false);
            checkItems.Add(this.lblAWS_LOGIN_PASS, txtAWS_LOGIN_PASS, false);

            // A null result from ControlsInputCheck is treated like an empty one, so the input
            // counts as valid.
            if (this.ControlsInputCheck(checkItems)?.FirstOrDefault() is InputCheckItem checkItem)
            {
                checkItem.InputControl.Focus();
                errorMsg = checkItem.ErrorMessage;
                return false;
            }
            return true;
        }
        #endregion

        #region Windows フォーム デザイナーで生成されたコード
        /// <summary>
        ///  使用されているリソースに対するクリーンアップを実行します。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
            this.lblAWS_LOGIN_ID = new System.Windows.Forms.Label();
            this.lblAWS_LOGIN_PASS = new System.Windows.Forms.Label();
            this.txtAWS_LOGIN_ID = new System.Windows.Forms.TextBox();
            this.txtAWS_LOGIN_PASS = new System.Windows.Forms.TextBox();
            this.btnAWS_LOGIN_CANCEL = new QuaviLin.Controls.IxButton();
            this.btnAWS_LOGIN_LOGIN = new QuaviLin.Controls.IxButton();
            this.lblAWS_LOGIN_PASS_FORGOT = new System.Windows.Forms.LinkLabel();
            this.lblAWS_LOGIN_TITLE = new QuaviLin.Controls.BorderLabel();
            this.SuspendLayout();
            // 
            // lblAWS_LOGIN_ID
            // 
            this.lblAWS_LOGIN_ID.AutoSize = true;
            this.lblAWS_LOGIN_ID.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.lblAWS_LOGIN_ID.Location = new System.Drawing.Point(24, 83);
            this.lblAWS_LOGIN_ID.Name = "lblAWS_LOGIN_ID";
            this.lblAWS_LOGIN_ID.Size = new System.Drawing.Size(139, 15);
            this.lblAWS_LOGIN_ID.TabIndex = 0;
            this.lblAWS_LOGIN_ID.Text = "施工者ID or 管理者ID★";
            // 
            // lblAWS_LOGIN_PASS
            // 
            this.lblAWS_LOGIN_PASS.AutoSize = true;
            this.lblAWS_LOGIN_PASS.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.lblAWS_LOGIN_PASS.Location = new System.Drawing.Point(24, 137);
            this.lblAWS_LOGIN_PASS.Name = "lblAWS_LOGIN_PASS";
            this.lblAWS_LOGIN_PASS.Size = new System.Drawing.Size(65, 15);
            this.lblAWS_LOGIN_PASS.TabIndex = 1;
            this.lblAWS_LOGIN_PASS.Text = "パスワード★";
            // 
            // txtAWS_LOGIN_ID
            // 
            this.txtAWS_LOGIN_ID.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.txtAWS_LOGIN_ID.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtAWS_LOGIN_ID.Location = new System.Drawing.Point(27, 101);
            this.txtAWS_LOGIN_ID.Name = "txtAWS_LOGIN_ID";
            this.txtAWS_LOGIN_ID.Size = new System.Drawing.Size(435, 23);
            this.txtAWS_LOGIN_ID.TabIndex = 1;
            // 
            // txtAWS_LOGIN_PASS
            // 
            this.txtAWS_LOGIN_PASS.Font = new System.Drawing.Font("Meiryo UI", 9F);
            this.txtAWS_LOGIN_PASS.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtAWS_LOGIN_PASS.Location = new System.Drawing.Point(27, 155);
            this.txtAWS_LOGIN_PASS.Name = "txtAWS_LOGIN_PASS";
            this.txtAWS_LOGIN_PASS.Size = new System.Drawing.Size(435, 23);
            this.txtAWS_LOGIN_PASS.TabIndex = 2;
            // 
            // btnAWS_LOGIN_CANCEL
            // 
            this.btnAWS_LOGIN_CANCEL.Location = new System.Drawing.Point(344, 236);
            this.btnAWS_LOGIN_CANCEL.Name = "btnAWS_LOGIN_CANCEL";
            this.btnAWS_LOGIN_CANCEL.Size = new System.Drawing.Size(118, 35);
            this.btnAWS_LOGIN_CANCEL.TabIndex = 5;
            this.btnAWS_LOGIN_CANCEL.Text = "キャンセル★";
            this.btnAWS_LOGIN_CANCEL.UseVisualStyleBackColor = true;
            // 
            // btnAWS_LOGIN_LOGIN
            // 
            this.btnAWS_LOGIN_LOGIN.Location = new System.Drawing.Point(220, 236);
            this.btnAWS_LOGIN_LOGIN.Name = "btnAWS_LOGIN_LOGIN";
            this.btnAWS_LOGIN_LOGIN.Size = new System.Drawing.Size(118, 35);
            this.btnAWS_LOGIN_LOGIN.TabIndex = 4;
            this.btnAWS_LOGIN_LOGIN.Text = "ログイン★";
            this.btnAWS_LOGIN_LOGIN.UseVisualStyleBackColor = true;
            // 
            // lblAWS_LOGIN_PASS_FORGOT
            // 
            this.lblAWS_LOGIN_PASS_FORGOT.Location = new System.Drawing.Point(25, 193);
            this.lblAWS_LOGIN_PASS_FORGOT.Name = "lblAWS_LOGIN_PASS_FORGOT";
            this.lblAWS_LOGIN_PASS_FORGOT.Size = new System.Drawing.Size(437, 40);
            this.lblAWS_LOGIN_PASS_FORGOT.TabIndex = 3;
            this.lblAWS_LOGIN_PASS_FORGOT.TabStop = true;
            this.lblAWS_LOGIN_PASS_FORGOT.Text = "*パスワードを忘れた場合は、こちらをクリックしてください。★";
            // 
            // lblAWS_LOGIN_TITLE
            // 
            this.lblAWS_LOGIN_TITLE.BorderThickness = 2F;
            this.lblAWS_LOGIN_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAWS_LOGIN_TITLE.Location = new System.Drawing.Point(12, 15);
            this.lblAWS_LOGIN_TITLE.Name = "lblAWS_LOGIN_TITLE";
            this.lblAWS_LOGIN_TITLE.Size = new System.Drawing.Size(465, 50);
            this.lblAWS_LOGIN_TITLE.TabIndex = 11;
            this.lblAWS_LOGIN_TITLE.Text = "モバイル連携サーバーログイン★";
            this.lblAWS_LOGIN_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AWSLogin
            // 
            this.AcceptButton = this.btnAWS_LOGIN_LOGIN;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(489, 289);
            this.Controls.Add(this.lblAWS_LOGIN_TITLE);
            this.Controls.Add(this.lblAWS_LOGIN_PASS_FORGOT);
            this.Controls.Add(this.btnAWS_LOGIN_CANCEL);
            this.Controls.Add(this.btnAWS_LOGIN_LOGIN);
            this.Controls.Add(this.txtAWS_LOGIN_PASS);
            this.Controls.Add(this.txtAWS_LOGIN_ID);
            this.Controls.Add(this.lblAWS_LOGIN_PASS);
            this.Controls.Add(this.lblAWS_LOGIN_ID);
            this.Name = "AWSLogin";
            this.Text = "システム支援ソフト - モバイル連携サーバーログイン";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private IContainer components;
        private Label lblAWS_LOGIN_ID;
        private Label lblAWS_LOGIN_PASS;
        private TextBox txtAWS_LOGIN_ID;
        private TextBox txtAWS_LOGIN_PASS;
        private IxButton btnAWS_LOGIN_CANCEL;
        private IxButton btnAWS_LOGIN_LOGIN;
        private LinkLabel lblAWS_LOGIN_PASS_FORGOT;
        private BorderLabel lblAWS_LOGIN_TITLE;
        #endregion
    }
}
