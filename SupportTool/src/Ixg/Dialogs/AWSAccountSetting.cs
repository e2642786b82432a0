/*
 * Shows a server account's user name, email address and verification state, and lets the user
 * change the password or the address through _client. On Load, SetEmailStatus fetches the user,
 * fills the labels, stores the address in _currentMailAddress and sets the Activate button. The
 * Activate button's Enabled state then serves as the verification flag. The password and mail
 * buttons each validate their group box before calling the server. A mail change checks for
 * duplicates, changes the address, opens AWSConfirmEmail and then reloads the status. _FormClosing
 * reads the Activate button to decide whether to ask before closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using Amazon.CognitoIdentityProvider.Model;

using SupportTool.Commons;
using SupportTool.Forms;
using SupportTool.Ixg.Commons;
using SupportTool.Ixg.Commons.Network;
using SupportTool.Ixg.Commons.Network.RequestType.Admin;
using SupportTool.Ixg.Commons.Network.ResponseType.Admin;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Models;

using DravoDex.Net.Application;


using static SupportTool.Commons.SSConstLanguage;
using SupportTool.ConfigFiles;
using SupportTool.Controls;

namespace SupportTool.Ixg.Dialogs
{
    using ConfigFiles = SupportTool.ConfigFiles;

    /// <summary>
    /// This dialog shows the mobile-link server account and changes its mail address and password
    /// through _client.
    /// </summary>
    public class AWSAccountSetting : DialogDisplay
    {
        #region private member varirables

        /// <summary>
        /// AWSサーバクライアント
        /// </summary>
        private AWSServerClient _client;
        /// <summary>現在のメールアドレスを保持する変数</summary>
        private string _currentMailAddress;

        #endregion
        /// <summary>
        /// このクラスのインスタンスを初期化します。
        /// </summary>
        public AWSAccountSetting(AWSServerClient client)
        {
            // Only stored here, and the first request through it is made in Form_Load.
            _client = client;

            //　このコード呼び出しは、デザイナーで必要です。
            InitializeComponent();

            // These calls must come after InitializeComponent, because they touch controls it
            // creates.
            this.InitializeControls();
            this.SetEventHandlers();
        }

        #region private methods

        /// <summary>
        /// コントロールの初期化を行います。
        /// </summary>
        private void InitializeControls()
        {
            // 基本フォーム設定
            this.AutoScaleMode = AutoScaleMode.None;
            // CenterParent takes effect when the dialog is opened with ShowDialog(owner).
            this.StartPosition = FormStartPosition.CenterParent;
            // Replaces the inherited font with the shared default face at 9 points before FontInit
            // runs.
            this.Font = new Font(SSCommon.g_DefaultFont, 9); // フォント
            this.FontInit();
            this.InitializeControlsLabel(lblAWS_ACT_MNG_USER_ID_VALUE, lblAWS_ACT_MNG_CURRENT_MAIL_VALUE);
            // The InputStyle key is the control name without its "txt" prefix:
            // "txtAWS_ACT_MNG_NEW_MAIL" looks up "AWS_ACT_MNG_NEW_MAIL". Renaming the control
            // changes the key.
            txtAWS_ACT_MNG_NEW_MAIL.MaxLength = ConfigFiles.MainDataList.InputStyle[nameof(txtAWS_ACT_MNG_NEW_MAIL).Substring("txt".Length)].MaxLength;

            // Only non-default operation modes replace the title label, and they use the manager
            // title for the window caption too.
            if (ConfigFiles.MainDataList.SupportData.OperationMode == SupportSoftData.EOperationMode.Constructor) {

                // Caption is the main caption, " - ", then the title in brackets: with "Tool" and
                // "Account" it reads "Tool - [Account]". In this mode the title label keeps its
                // designer text.
                this.Text = LanguageData.CmnMainCaption + " - " + $"[{LanguageData.Get("AWS_ACT_MNG_TITLE")}]";

            } else {

                // The bordered title label and the caption both take the manager title text.
                lblAWS_ACT_MNG_TITLE.Text = LanguageData.Get("AWS_ACT_MNG_MANAGER_TITLE");
                this.Text = LanguageData.CmnMainCaption + " - " + $"[{LanguageData.Get("AWS_ACT_MNG_MANAGER_TITLE")}]";
            }


            ///// ***** ここから追加コントロール初期化処理 *****

            this.lblAWS_ACT_MNG_USER_ID_VALUE.Text = string.Empty;
            // Clear the designer's sample texts so nothing shows until Load fills in the real
            // account data.
            this.lblAWS_ACT_MNG_CURRENT_MAIL_VALUE.Text = string.Empty;

            this.txtAWS_ACT_MNG_NEW_PASS1.SetPasswordInputMode();
            this.txtAWS_ACT_MNG_NEW_PASS2.SetPasswordInputMode();
            this.txtAWS_ACT_MNG_OLD_PASS.SetPasswordInputMode();

            // IME入力不可
            txtAWS_ACT_MNG_NEW_MAIL.ImeMode = ImeMode.Disable;
            // With the IME disabled, keystrokes go straight into the mail and password boxes
            // without composition.
            txtAWS_ACT_MNG_NEW_PASS1.ImeMode = ImeMode.Disable;
            txtAWS_ACT_MNG_NEW_PASS2.ImeMode = ImeMode.Disable;
            txtAWS_ACT_MNG_OLD_PASS.ImeMode = ImeMode.Disable;
        }

        /// <summary>
        /// イベントハンドラーを登録します。
        /// </summary>
        private void SetEventHandlers()
        {
            // Handlers are attached once, from the constructor, so each click runs its handler a
            // single time.
            this.btnAWS_ACT_MNG_CHG_PASS.Click += btnChangePassword_Click;
            this.btnAWS_ACT_MNG_CHG_MAIL.Click += btnChangeEmail_Click;
            this.btnAWS_ACT_MNG_ACTIVATE.Click += btnMailVerify_Click;
            this.btnAWS_ACT_MNG_CLOSE.Click += btnClose_Click;

            // 画面ロード
            this.Load += Form_Load;
            // 画面クローズ時
            this.FormClosing += _FormClosing;
        }

        /// <summary>メール認証状態を表示する処理。</summary>
        private async Task SetEmailStatus()
        {
            // ユーザ情報の取得
            var user = await this._client.GetUserDetailAsync();
            // Emailアドレスを取得
            this._currentMailAddress = user.UserAttributesEmail();
            // 変数に設定
            this.lblAWS_ACT_MNG_USER_ID_VALUE.Text = user.Username;
            // This field is what the new-address check compares against, so it must be reloaded
            // after every address change.
            this.lblAWS_ACT_MNG_CURRENT_MAIL_VALUE.Text = this._currentMailAddress;
            // 設定
            var hitemAttributeType = user.UserAttributes.Where(x => x.Name == "email_verified").ToList();
            // The code requires an email_verified attribute to be present: an empty match list
            // makes [0] throw, and Load's catch then logs and shows that error.
            var flag = false;
            // Only the exact lowercase string "true" counts as verified. Any other value leaves
            // the address unverified and the Activate button enabled.
            if (hitemAttributeType[0].Value == "true")
                flag = true;
            // Both branches set the button and the status label together, so the label text always
            // matches the button state that _FormClosing reads.
            if (flag == true)
            {
                // 認証ボタン非活性
                this.btnAWS_ACT_MNG_ACTIVATE.Enabled = false;
                // Eメールアドレス状況
                this.lblAWS_ACT_MNG_MAIL_STAT.Text = LanguageData.Get("AWS_ACT_MNG_MAIL_STAT") + LanguageData.Get("AWS_ACT_MNG_VERIFIED");
            }
            else
            {
                // 認証ボタン活性
                this.btnAWS_ACT_MNG_ACTIVATE.Enabled = true;
                // Eメールアドレス状況
                this.lblAWS_ACT_MNG_MAIL_STAT.Text = LanguageData.Get("AWS_ACT_MNG_MAIL_STAT") + LanguageData.Get("AWS_ACT_MNG_NOT_VERIFIED");
            }
        }

        /// <summary>
        /// パスワード変更ボタン押下
        /// </summary>
        private async void btnChangePassword_Click(object sender, EventArgs e)
        {
            // Any exception from the validation, the server call or the loading form ends in the
            // catch below.
            try
            {
                // The name aside, this holds the error message and is filled only when validation
                // fails.
                var isValid = string.Empty;
                if (!this.IsPasswordInputValid(ref isValid))
                {
                    SSCommon.MessageError(isValid);
                    return;
                }

                // The loading form appears only after validation passes, so an input error shows
                // no loading form.
                this.ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);

                // The old password and the first new entry are sent. The re-entry box served only
                // for the match check.
                await this._client.ChangePasswordAsync(this.txtAWS_ACT_MNG_OLD_PASS.Text, this.txtAWS_ACT_MNG_NEW_PASS1.Text);

                // The loading form is closed before the completion message so the message is not
                // hidden behind it.
                await this.CloseLoadingForm();

                SSCommon.MessageComplete(LanguageData.Get("MSG_AWS_PASS_CHGD"));

                // テキスト初期化
                this.txtAWS_ACT_MNG_OLD_PASS.Text = "";
                // The boxes are cleared only after success. When the call throws, the typed values
                // stay for another try.
                this.txtAWS_ACT_MNG_NEW_PASS1.Text = "";
                this.txtAWS_ACT_MNG_NEW_PASS2.Text = "";
            }
            catch (Exception ex)
            {
                await this.CloseLoadingForm();

                // Logs the full exception, while the user sees only its Message text.
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// メールアドレス変更ボタン押下
        /// </summary>
        private async void btnChangeEmail_Click(object sender, EventArgs e)
        {
            // The finally clears the new-address box on every path, including the
            // validation-failure and duplicate-warning returns.
            try
            {
                var isValid = string.Empty;
                if (!this.IsMailInputValid(ref isValid))
                {
                    SSCommon.MessageError(isValid);
                    return;
                }

                this.ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);

                // Emailが重複しているかチェックする。
                var request = new CheckEmailDuplication() { Email = this.txtAWS_ACT_MNG_NEW_MAIL.Text };
                // The duplicate check is a separate server request. Its response's
                // Data.IsDuplicated alone decides whether the change goes ahead.
                var result = await this._client.RequestAsync<CheckEmailDuplication, CheckEmailDuplicationResponse>(request);
                // The loading form is closed before the warning so the message is not hidden
                // behind it. The address is not changed when it is already in use.
                if (result.Data.IsDuplicated) {
                    await this.CloseLoadingForm();
                    SSCommon.MessageWarning(LanguageData.Get("MSG_AWS_MAIL_DUPLICATED"));
                    return;
                }

                // The duplicate check must come first, because this call changes the account's
                // address on the server.
                await this._client.ChangeMailAsync(this.txtAWS_ACT_MNG_NEW_MAIL.Text);

                await this.CloseLoadingForm();

                // 認証画面
                var dialog = new AWSConfirmEmail(_client);
                // The completion message is shown before the confirm dialog opens, so the user
                // reads it first.
                SSCommon.MessageComplete(LanguageData.Get("MSG_AWS_MAIL_ACTIVATE"));
                // ShowDialog blocks until the confirm dialog closes. The status is then reloaded
                // so the label, the button and _currentMailAddress match the server.
                dialog.ShowDialog(this);

                // The status is reloaded however the confirm dialog closed, which also puts the
                // new address into _currentMailAddress for the next same-address check.
                await this.SetEmailStatus();
            }
            catch (Exception ex)
            {
                // A failure in the duplicate check, the change or the reload lands here. The
                // new-address box is still cleared by the finally.
                await this.CloseLoadingForm();

                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(ex.Message);
            }
            finally {
                // テキスト初期化
                this.txtAWS_ACT_MNG_NEW_MAIL.Text = "";
            }
        }

        /// <summary>
        /// メールアドレス認証ボタン押下
        /// </summary>
        private async void btnMailVerify_Click(object sender, EventArgs e)
        {
            // Opens the same confirm dialog that a mail change opens, without changing the address
            // first.
            var dialog = new AWSConfirmEmail(_client);
            dialog.ShowDialog(this);

            // The status is refreshed after the confirm dialog closes, so a successful
            // verification disables the button and the closing prompt.
            await this.SetEmailStatus();
        }

        /// <summary>
        /// 閉じるボタン押下
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, which raises FormClosing and its
            // verification prompt.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 画面ロード
        /// </summary>
        private async void Form_Load(object sender, EventArgs e)
        {
            // Runs after the form is created, so the window appears with empty value labels until
            // SetEmailStatus fills them.
            try
            {
                // 読込中ダイアログ表示
                this.ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);

                await this.SetEmailStatus();

                // 読込中ダイアログ非表示
                await this.CloseLoadingForm();
            }
            catch (Exception ex)
            {
                // On failure the labels stay empty and the Activate button keeps its designer
                // state, enabled, so closing will still prompt.
                await this.CloseLoadingForm();

                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// 画面クローズ時
        /// </summary>
        private void _FormClosing(object sender, FormClosingEventArgs e)
        {
            // The Activate button's Enabled state is the only record of verification here. It is
            // disabled only when email_verified was "true", so a verified account closes without a
            // prompt.
            if (this.btnAWS_ACT_MNG_ACTIVATE.Enabled == false) {
                // A verified account closes with no question asked.
                return;
            }

            // The message asks about the unverified address, and only a Yes answer reaches the
            // cancel below.
            if (SSCommon.MessageQuestion(LanguageData.Get("MSG_CONF_AWS_MAIL_ADDRESS_NOT_VERIFIED")) != DialogResult.Yes) {
                return;
            }

            // Answering Yes keeps the dialog open so the address can still be verified. Any other
            // answer lets it close. This also runs for the Close button, since setting
            // DialogResult closes a modal form.
            e.Cancel = true;
        }

        /// <summary>
        /// パスワード変更時入力チェック
        /// </summary>
        private bool IsPasswordInputValid(ref string errorMsg)
        {
            // 入力されたPWに未入力が無いか確認
            var itemsList = new List<InputCheckItem>();
            // The three boxes are passed to ControlsInputCheck in this order: current, new,
            // re-entry.
            itemsList.Add(this.lblAWS_ACT_MNG_OLD_PASS, this.txtAWS_ACT_MNG_OLD_PASS, false, false);
            itemsList.Add(this.lblAWS_ACT_MNG_NEW_PASS1, this.txtAWS_ACT_MNG_NEW_PASS1, false, false);
            itemsList.Add(this.lblAWS_ACT_MNG_NEW_PASS2, this.txtAWS_ACT_MNG_NEW_PASS2, false, false);

            // Only the first failing item is reported, and focus moves to its box.
            var checkItem = this.grpAWS_ACT_MNG_CHG_PASS.ControlsInputCheck(itemsList)?.FirstOrDefault();
            // The result is null both when ControlsInputCheck returns null and when it returns no
            // items, and both count as passing.
            if (checkItem != null)
            {
                checkItem.InputControl.Focus();
                // The message comes from the failing item, so each box can report its own text.
                errorMsg = checkItem.ErrorMessage;
                return false;
            }

            // The emptiness check runs first, so this compare only sees filled boxes. The two new
            // entries must match exactly, including case.
            if (this.txtAWS_ACT_MNG_NEW_PASS1.Text != this.txtAWS_ACT_MNG_NEW_PASS2.Text)
            {
                // Example: "Abc12345" and "abc12345" differ only in case, yet they fail here with
                // the mismatch message.
                errorMsg = LanguageData.Get("MSG_AWS_PASSWORD_MISSMATCH");
                return false;
            }

            return true;
        }

        /// <summary>
        /// メールアドレス変更時入力チェック
        /// </summary>
        private bool IsMailInputValid(ref string errorMsg)
        {
            // 入力されたEmailに未入力が無いか確認
            var itemsList = new List<InputCheckItem>();
            // Only the new-address box is checked for input. The same-address rule is applied
            // separately below.
            itemsList.Add(this.lblAWS_ACT_MNG_NEW_MAIL, this.txtAWS_ACT_MNG_NEW_MAIL, false, false);

            // Scoped to the mail group box, so password boxes never affect this check.
            var checkItem = this.grpAWS_ACT_MNG_CHG_MAIL.ControlsInputCheck(itemsList)?.FirstOrDefault();
            if (checkItem != null)
            {
                checkItem.InputControl.Focus();
                errorMsg = checkItem.ErrorMessage;
                return false;
            }

            // The compare is ordinal and case-sensitive, so a change in letter case alone counts
            // as a new address.
            if (this.txtAWS_ACT_MNG_NEW_MAIL.Text == this._currentMailAddress) {
                // Focus returns to the box so the address can be retyped at once.
                this.txtAWS_ACT_MNG_NEW_MAIL.Focus();
                errorMsg = LanguageData.Get("MSG_AWS_MAIL_NOT_CHANGE");
                return false;
            }

            return true;
        }
        #endregion

        #region Designer

        /// <summary>
        /// InitializeComponent does not assign this, so Dispose only disposes it when something
        /// else has set it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// The two group boxes are the scopes passed to ControlsInputCheck by the password and mail
        /// validators.
        /// </summary>
        private GroupBox grpAWS_ACT_MNG_CHG_MAIL;
        private TextBox txtAWS_ACT_MNG_NEW_MAIL;
        private Label lblAWS_ACT_MNG_NEW_MAIL;
        private GroupBox grpAWS_ACT_MNG_CHG_PASS;
        private QuaviLin.Controls.IxButton btnAWS_ACT_MNG_CHG_MAIL;
        private QuaviLin.Controls.IxButton btnAWS_ACT_MNG_CHG_PASS;
        private Label lblAWS_ACT_MNG_NEW_PASS2;
        private TextBox txtAWS_ACT_MNG_NEW_PASS2;
        private Label lblAWS_ACT_MNG_NEW_PASS1;
        private TextBox txtAWS_ACT_MNG_NEW_PASS1;
        private Label lblAWS_ACT_MNG_OLD_PASS;
        private TextBox txtAWS_ACT_MNG_OLD_PASS;
        private QuaviLin.Controls.IxButton btnAWS_ACT_MNG_CLOSE;
        /// <summary>
        /// Its Enabled state is what SetEmailStatus sets and _FormClosing reads as the verification
        /// flag.
        /// </summary>
        private QuaviLin.Controls.IxButton btnAWS_ACT_MNG_ACTIVATE;
        private Label lblAWS_ACT_MNG_MAIL_STAT;
        private Label lblAWS_ACT_MNG_PASS_DESC;
        /// <summary>
        /// Keeps its designer text in Constructor mode and takes the manager title otherwise.
        /// </summary>
        private QuaviLin.Controls.BorderLabel lblAWS_ACT_MNG_TITLE;
        /// <summary>
        /// The designer gives this label sample text. InitializeControls clears it, and
        /// SetEmailStatus writes the real address.
        /// </summary>
        private Label lblAWS_ACT_MNG_CURRENT_MAIL_VALUE;
        private Label lblAWS_ACT_MNG_CURRENT_MAIL;
        private Label lblAWS_ACT_MNG_USER_ID_VALUE;
        private Label lblAWS_ACT_MNG_USER_ID;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true for an explicit Dispose call and false from a finalizer. Managed
            // components are disposed only in the first case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form then releases its window and its child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAWS_ACT_MNG_CLOSE = new QuaviLin.Controls.IxButton();
            this.grpAWS_ACT_MNG_CHG_PASS = new GroupBox();
            this.lblAWS_ACT_MNG_PASS_DESC = new Label();
            this.btnAWS_ACT_MNG_CHG_PASS = new QuaviLin.Controls.IxButton();
            this.lblAWS_ACT_MNG_NEW_PASS2 = new Label();
            this.txtAWS_ACT_MNG_NEW_PASS2 = new TextBox();
            this.lblAWS_ACT_MNG_NEW_PASS1 = new Label();
            this.txtAWS_ACT_MNG_NEW_PASS1 = new TextBox();
            this.lblAWS_ACT_MNG_OLD_PASS = new Label();
            this.txtAWS_ACT_MNG_OLD_PASS = new TextBox();
            this.grpAWS_ACT_MNG_CHG_MAIL = new GroupBox();
            this.lblAWS_ACT_MNG_CURRENT_MAIL_VALUE = new Label();
            this.lblAWS_ACT_MNG_CURRENT_MAIL = new Label();
            this.lblAWS_ACT_MNG_USER_ID_VALUE = new Label();
            this.lblAWS_ACT_MNG_USER_ID = new Label();
            this.btnAWS_ACT_MNG_ACTIVATE = new QuaviLin.Controls.IxButton();
            this.btnAWS_ACT_MNG_CHG_MAIL = new QuaviLin.Controls.IxButton();
            this.txtAWS_ACT_MNG_NEW_MAIL = new TextBox();
            this.lblAWS_ACT_MNG_MAIL_STAT = new Label();
            this.lblAWS_ACT_MNG_NEW_MAIL = new Label();
            this.lblAWS_ACT_MNG_TITLE = new QuaviLin.Controls.BorderLabel();
            this.grpAWS_ACT_MNG_CHG_PASS.SuspendLayout();
            this.grpAWS_ACT_MNG_CHG_MAIL.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAWS_ACT_MNG_CLOSE
            // 
            this.btnAWS_ACT_MNG_CLOSE.Location = new Point(627, 395);
            this.btnAWS_ACT_MNG_CLOSE.Name = "btnAWS_ACT_MNG_CLOSE";
            this.btnAWS_ACT_MNG_CLOSE.Size = new Size(98, 35);
            this.btnAWS_ACT_MNG_CLOSE.TabIndex = 7;
            this.btnAWS_ACT_MNG_CLOSE.Text = "閉じる★";
            this.btnAWS_ACT_MNG_CLOSE.UseVisualStyleBackColor = true;
            // 
            // grpAWS_ACT_MNG_CHG_PASS
            // 
            this.grpAWS_ACT_MNG_CHG_PASS.Controls.Add(this.lblAWS_ACT_MNG_PASS_DESC);
            this.grpAWS_ACT_MNG_CHG_PASS.Controls.Add(this.btnAWS_ACT_MNG_CHG_PASS);
            this.grpAWS_ACT_MNG_CHG_PASS.Controls.Add(this.lblAWS_ACT_MNG_NEW_PASS2);
            this.grpAWS_ACT_MNG_CHG_PASS.Controls.Add(this.txtAWS_ACT_MNG_NEW_PASS2);
            this.grpAWS_ACT_MNG_CHG_PASS.Controls.Add(this.lblAWS_ACT_MNG_NEW_PASS1);
            this.grpAWS_ACT_MNG_CHG_PASS.Controls.Add(this.txtAWS_ACT_MNG_NEW_PASS1);
            this.grpAWS_ACT_MNG_CHG_PASS.Controls.Add(this.lblAWS_ACT_MNG_OLD_PASS);
            this.grpAWS_ACT_MNG_CHG_PASS.Controls.Add(this.txtAWS_ACT_MNG_OLD_PASS);
            this.grpAWS_ACT_MNG_CHG_PASS.Font = new Font("Meiryo UI", 9F);
            this.grpAWS_ACT_MNG_CHG_PASS.Location = new Point(376, 87);
            this.grpAWS_ACT_MNG_CHG_PASS.Name = "grpAWS_ACT_MNG_CHG_PASS";
            this.grpAWS_ACT_MNG_CHG_PASS.Size = new Size(348, 302);
            this.grpAWS_ACT_MNG_CHG_PASS.TabIndex = 2;
            this.grpAWS_ACT_MNG_CHG_PASS.TabStop = false;
            this.grpAWS_ACT_MNG_CHG_PASS.Text = "パスワード変更★";
            // 
            // lblAWS_ACT_MNG_PASS_DESC
            // 
            this.lblAWS_ACT_MNG_PASS_DESC.Font = new Font("Meiryo UI", 9F);
            this.lblAWS_ACT_MNG_PASS_DESC.Location = new Point(16, 130);
            this.lblAWS_ACT_MNG_PASS_DESC.Name = "lblAWS_ACT_MNG_PASS_DESC";
            this.lblAWS_ACT_MNG_PASS_DESC.Size = new Size(312, 58);
            this.lblAWS_ACT_MNG_PASS_DESC.TabIndex = 13;
            this.lblAWS_ACT_MNG_PASS_DESC.Text = "8文字以上で大文字、小文字、数字を含むようにしてください。★";
            // 
            // btnAWS_ACT_MNG_CHG_PASS
            // 
            this.btnAWS_ACT_MNG_CHG_PASS.Location = new Point(156, 249);
            this.btnAWS_ACT_MNG_CHG_PASS.Name = "btnAWS_ACT_MNG_CHG_PASS";
            this.btnAWS_ACT_MNG_CHG_PASS.Size = new Size(172, 38);
            this.btnAWS_ACT_MNG_CHG_PASS.TabIndex = 6;
            this.btnAWS_ACT_MNG_CHG_PASS.Text = "パスワード変更★";
            this.btnAWS_ACT_MNG_CHG_PASS.UseVisualStyleBackColor = true;
            // 
            // lblAWS_ACT_MNG_NEW_PASS2
            // 
            this.lblAWS_ACT_MNG_NEW_PASS2.AutoSize = true;
            this.lblAWS_ACT_MNG_NEW_PASS2.Location = new Point(16, 190);
            this.lblAWS_ACT_MNG_NEW_PASS2.Name = "lblAWS_ACT_MNG_NEW_PASS2";
            this.lblAWS_ACT_MNG_NEW_PASS2.Size = new Size(130, 15);
            this.lblAWS_ACT_MNG_NEW_PASS2.TabIndex = 0;
            this.lblAWS_ACT_MNG_NEW_PASS2.Text = "新しいパスワード(再入力)";
            // 
            // txtAWS_ACT_MNG_NEW_PASS2
            // 
            this.txtAWS_ACT_MNG_NEW_PASS2.Location = new Point(19, 209);
            this.txtAWS_ACT_MNG_NEW_PASS2.Name = "txtAWS_ACT_MNG_NEW_PASS2";
            this.txtAWS_ACT_MNG_NEW_PASS2.Size = new Size(309, 23);
            this.txtAWS_ACT_MNG_NEW_PASS2.TabIndex = 5;
            // 
            // lblAWS_ACT_MNG_NEW_PASS1
            // 
            this.lblAWS_ACT_MNG_NEW_PASS1.AutoSize = true;
            this.lblAWS_ACT_MNG_NEW_PASS1.Location = new Point(16, 85);
            this.lblAWS_ACT_MNG_NEW_PASS1.Name = "lblAWS_ACT_MNG_NEW_PASS1";
            this.lblAWS_ACT_MNG_NEW_PASS1.Size = new Size(96, 15);
            this.lblAWS_ACT_MNG_NEW_PASS1.TabIndex = 0;
            this.lblAWS_ACT_MNG_NEW_PASS1.Text = "新しいパスワード★";
            // 
            // txtAWS_ACT_MNG_NEW_PASS1
            // 
            this.txtAWS_ACT_MNG_NEW_PASS1.Location = new Point(19, 104);
            this.txtAWS_ACT_MNG_NEW_PASS1.Name = "txtAWS_ACT_MNG_NEW_PASS1";
            this.txtAWS_ACT_MNG_NEW_PASS1.Size = new Size(309, 23);
            this.txtAWS_ACT_MNG_NEW_PASS1.TabIndex = 4;
            // 
            // lblAWS_ACT_MNG_OLD_PASS
            // 
            this.lblAWS_ACT_MNG_OLD_PASS.AutoSize = true;
            this.lblAWS_ACT_MNG_OLD_PASS.Location = new Point(16, 28);
            this.lblAWS_ACT_MNG_OLD_PASS.Name = "lblAWS_ACT_MNG_OLD_PASS";
            this.lblAWS_ACT_MNG_OLD_PASS.Size = new Size(99, 15);
            this.lblAWS_ACT_MNG_OLD_PASS.TabIndex = 0;
            this.lblAWS_ACT_MNG_OLD_PASS.Text = "現在のパスワード★";
            // 
            // txtAWS_ACT_MNG_OLD_PASS
            // 
            this.txtAWS_ACT_MNG_OLD_PASS.Location = new Point(19, 47);
            this.txtAWS_ACT_MNG_OLD_PASS.Name = "txtAWS_ACT_MNG_OLD_PASS";
            this.txtAWS_ACT_MNG_OLD_PASS.Size = new Size(309, 23);
            this.txtAWS_ACT_MNG_OLD_PASS.TabIndex = 3;
            // 
            // grpAWS_ACT_MNG_CHG_MAIL
            // 
            this.grpAWS_ACT_MNG_CHG_MAIL.Controls.Add(this.lblAWS_ACT_MNG_CURRENT_MAIL_VALUE);
            this.grpAWS_ACT_MNG_CHG_MAIL.Controls.Add(this.lblAWS_ACT_MNG_CURRENT_MAIL);
            this.grpAWS_ACT_MNG_CHG_MAIL.Controls.Add(this.lblAWS_ACT_MNG_USER_ID_VALUE);
            this.grpAWS_ACT_MNG_CHG_MAIL.Controls.Add(this.lblAWS_ACT_MNG_USER_ID);
            this.grpAWS_ACT_MNG_CHG_MAIL.Controls.Add(this.btnAWS_ACT_MNG_ACTIVATE);
            this.grpAWS_ACT_MNG_CHG_MAIL.Controls.Add(this.btnAWS_ACT_MNG_CHG_MAIL);
            this.grpAWS_ACT_MNG_CHG_MAIL.Controls.Add(this.txtAWS_ACT_MNG_NEW_MAIL);
            this.grpAWS_ACT_MNG_CHG_MAIL.Controls.Add(this.lblAWS_ACT_MNG_MAIL_STAT);
            this.grpAWS_ACT_MNG_CHG_MAIL.Controls.Add(this.lblAWS_ACT_MNG_NEW_MAIL);
            this.grpAWS_ACT_MNG_CHG_MAIL.Font = new Font("Meiryo UI", 9F);
            this.grpAWS_ACT_MNG_CHG_MAIL.Location = new Point(12, 87);
            this.grpAWS_ACT_MNG_CHG_MAIL.Name = "grpAWS_ACT_MNG_CHG_MAIL";
            this.grpAWS_ACT_MNG_CHG_MAIL.Size = new Size(348, 302);
            this.grpAWS_ACT_MNG_CHG_MAIL.TabIndex = 1;
            this.grpAWS_ACT_MNG_CHG_MAIL.TabStop = false;
            this.grpAWS_ACT_MNG_CHG_MAIL.Text = "メールアドレス変更★";
            // 
            // lblAWS_ACT_MNG_CURRENT_MAIL_VALUE
            // 
            this.lblAWS_ACT_MNG_CURRENT_MAIL_VALUE.AutoSize = true;
            this.lblAWS_ACT_MNG_CURRENT_MAIL_VALUE.Location = new Point(16, 104);
            this.lblAWS_ACT_MNG_CURRENT_MAIL_VALUE.Name = "lblAWS_ACT_MNG_CURRENT_MAIL_VALUE";
            this.lblAWS_ACT_MNG_CURRENT_MAIL_VALUE.Size = new Size(113, 15);
            this.lblAWS_ACT_MNG_CURRENT_MAIL_VALUE.TabIndex = 6;
            this.lblAWS_ACT_MNG_CURRENT_MAIL_VALUE.Text = "user@mail.example";
            // 
            // lblAWS_ACT_MNG_CURRENT_MAIL
            // 
            this.lblAWS_ACT_MNG_CURRENT_MAIL.AutoSize = true;
            this.lblAWS_ACT_MNG_CURRENT_MAIL.Location = new Point(16, 85);
            this.lblAWS_ACT_MNG_CURRENT_MAIL.Name = "lblAWS_ACT_MNG_CURRENT_MAIL";
            this.lblAWS_ACT_MNG_CURRENT_MAIL.Size = new Size(116, 15);
            this.lblAWS_ACT_MNG_CURRENT_MAIL.TabIndex = 5;
            this.lblAWS_ACT_MNG_CURRENT_MAIL.Text = "現在のメールアドレス★";
            // 
            // lblAWS_ACT_MNG_USER_ID_VALUE
            // 
            this.lblAWS_ACT_MNG_USER_ID_VALUE.AutoSize = true;
            this.lblAWS_ACT_MNG_USER_ID_VALUE.Location = new Point(16, 47);
            this.lblAWS_ACT_MNG_USER_ID_VALUE.Name = "lblAWS_ACT_MNG_USER_ID_VALUE";
            this.lblAWS_ACT_MNG_USER_ID_VALUE.Size = new Size(52, 15);
            this.lblAWS_ACT_MNG_USER_ID_VALUE.TabIndex = 4;
            this.lblAWS_ACT_MNG_USER_ID_VALUE.Text = "sampleuser";
            // 
            // lblAWS_ACT_MNG_USER_ID
            // 
            this.lblAWS_ACT_MNG_USER_ID.AutoSize = true;
            this.lblAWS_ACT_MNG_USER_ID.Location = new Point(16, 28);
            this.lblAWS_ACT_MNG_USER_ID.Name = "lblAWS_ACT_MNG_USER_ID";
            this.lblAWS_ACT_MNG_USER_ID.Size = new Size(135, 15);
            this.lblAWS_ACT_MNG_USER_ID.TabIndex = 3;
            this.lblAWS_ACT_MNG_USER_ID.Text = "モバイル連携サーバーID★";
            // 
            // btnAWS_ACT_MNG_ACTIVATE
            // 
            this.btnAWS_ACT_MNG_ACTIVATE.Location = new Point(156, 249);
            this.btnAWS_ACT_MNG_ACTIVATE.Name = "btnAWS_ACT_MNG_ACTIVATE";
            this.btnAWS_ACT_MNG_ACTIVATE.Size = new Size(172, 38);
            this.btnAWS_ACT_MNG_ACTIVATE.TabIndex = 2;
            this.btnAWS_ACT_MNG_ACTIVATE.Text = "認証★";
            this.btnAWS_ACT_MNG_ACTIVATE.UseVisualStyleBackColor = true;
            // 
            // btnAWS_ACT_MNG_CHG_MAIL
            // 
            this.btnAWS_ACT_MNG_CHG_MAIL.Location = new Point(156, 178);
            this.btnAWS_ACT_MNG_CHG_MAIL.Name = "btnAWS_ACT_MNG_CHG_MAIL";
            this.btnAWS_ACT_MNG_CHG_MAIL.Size = new Size(172, 38);
            this.btnAWS_ACT_MNG_CHG_MAIL.TabIndex = 2;
            this.btnAWS_ACT_MNG_CHG_MAIL.Text = "メールアドレス変更★";
            this.btnAWS_ACT_MNG_CHG_MAIL.UseVisualStyleBackColor = true;
            // 
            // txtAWS_ACT_MNG_NEW_MAIL
            // 
            this.txtAWS_ACT_MNG_NEW_MAIL.Location = new Point(19, 149);
            this.txtAWS_ACT_MNG_NEW_MAIL.Name = "txtAWS_ACT_MNG_NEW_MAIL";
            this.txtAWS_ACT_MNG_NEW_MAIL.Size = new Size(309, 23);
            this.txtAWS_ACT_MNG_NEW_MAIL.TabIndex = 1;
            // 
            // lblAWS_ACT_MNG_MAIL_STAT
            // 
            this.lblAWS_ACT_MNG_MAIL_STAT.AutoSize = true;
            this.lblAWS_ACT_MNG_MAIL_STAT.Location = new Point(16, 231);
            this.lblAWS_ACT_MNG_MAIL_STAT.Name = "lblAWS_ACT_MNG_MAIL_STAT";
            this.lblAWS_ACT_MNG_MAIL_STAT.Size = new Size(142, 15);
            this.lblAWS_ACT_MNG_MAIL_STAT.TabIndex = 0;
            this.lblAWS_ACT_MNG_MAIL_STAT.Text = "メールアドレス状況：認証済";
            // 
            // lblAWS_ACT_MNG_NEW_MAIL
            // 
            this.lblAWS_ACT_MNG_NEW_MAIL.AutoSize = true;
            this.lblAWS_ACT_MNG_NEW_MAIL.Location = new Point(16, 130);
            this.lblAWS_ACT_MNG_NEW_MAIL.Name = "lblAWS_ACT_MNG_NEW_MAIL";
            this.lblAWS_ACT_MNG_NEW_MAIL.Size = new Size(113, 15);
            this.lblAWS_ACT_MNG_NEW_MAIL.TabIndex = 0;
            this.lblAWS_ACT_MNG_NEW_MAIL.Text = "新しいメールアドレス★";
            // 
            // lblAWS_ACT_MNG_TITLE
            // 
            this.lblAWS_ACT_MNG_TITLE.BorderThickness = 2F;
            this.lblAWS_ACT_MNG_TITLE.Font = new Font("MS UI Gothic", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblAWS_ACT_MNG_TITLE.Location = new Point(16, 15);
            this.lblAWS_ACT_MNG_TITLE.Name = "lblAWS_ACT_MNG_TITLE";
            this.lblAWS_ACT_MNG_TITLE.Size = new Size(700, 50);
            this.lblAWS_ACT_MNG_TITLE.TabIndex = 12;
            this.lblAWS_ACT_MNG_TITLE.Text = "モバイル連携サーバー\u3000アカウント設定";
            this.lblAWS_ACT_MNG_TITLE.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // AWSAccountSetting
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(737, 445);
            this.Controls.Add(this.lblAWS_ACT_MNG_TITLE);
            this.Controls.Add(this.btnAWS_ACT_MNG_CLOSE);
            this.Controls.Add(this.grpAWS_ACT_MNG_CHG_PASS);
            this.Controls.Add(this.grpAWS_ACT_MNG_CHG_MAIL);
            this.Name = "AWSAccountSetting";
            this.Text = "AWSAccountSetting";
            this.grpAWS_ACT_MNG_CHG_PASS.ResumeLayout(false);
            this.grpAWS_ACT_MNG_CHG_PASS.PerformLayout();
            this.grpAWS_ACT_MNG_CHG_MAIL.ResumeLayout(false);
            this.grpAWS_ACT_MNG_CHG_MAIL.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
