/*
 * Dialog that collects a verification code and a new password entered twice. It sends them,
 * together with the user ID given to the constructor, through
 * AWSServerClient.ConfirmForgotPasswordAsync. The constructor builds the controls, sets fonts,
 * labels and caption, and attaches the two button handlers. The change handler validates input,
 * shows a loading form around the server call, and sets DialogResult to OK only after the call
 * succeeds. On failure the error is logged and shown, and the dialog stays open so the user can
 * retry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DravoDex.Net.Application;
using SupportTool.Commons;
using static SupportTool.Commons.SSConstLanguage;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.Commons.Network;
using SupportTool.Ixg.Controls;
using static SupportTool.Ixg.Controls.ControlExtensions;
using static SupportTool.Ixg.Controls.InputCheckItemExtensions;

namespace SupportTool.Ixg.Dialogs
{
    public partial class AWSConfirmForgotPassword : DialogDisplay
    {
        #region Variables
        /// <summary>
        /// コード確認に使用するユーザーID
        /// </summary>
        private string _userId;
        #endregion

        #region 初期化
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AWSConfirmForgotPassword(string userId)
        {
            // InitializeComponent must run first, because the next two calls use the controls it
            // creates.
            InitializeComponent();
            InitializeControls();
            SetEventHandlers();
            _userId = userId;
        }

        /// <summary>
        /// コントロール初期化
        /// </summary>
        private void InitializeControls()
        {
            AutoScaleMode = AutoScaleMode.None;
            StartPosition = FormStartPosition.CenterParent;

            this.FontInit();  // フォント初期化
            this.InitializeControlsLabel();  // コントロールにラベルを設定

            // キャプション設定
            Text = $"{LanguageData.CmnMainCaption} - [{LanguageData.Get("AWS_CHG_PASS_WIN_TITLE")}]";

            // Only the two new-password boxes get password input mode; the verification code box
            // keeps normal input.
            txtAWS_CHG_PASS_PASS1.SetPasswordInputMode();
            txtAWS_CHG_PASS_PASS2.SetPasswordInputMode();
        }

        /// <summary>
        /// イベント 設定
        /// </summary>
        private void SetEventHandlers()
        {
            // Handlers are attached once, here in the constructor, so each click runs each handler
            // one time.
            btnAWS_CHG_PASS_CHANGE.Click += new EventHandler(btnPasswordChange_Click);
            btnAWS_CHG_PASS_CANCEL.Click += new EventHandler(btnCancel_Click);
        }
        #endregion

        /// <summary>
        /// 「パスワード変更」ボタン
        /// </summary>
        private async void btnPasswordChange_Click(object sender, EventArgs e)
        {
            try
            {
                // 入力データ検証
                string errorMsg = "";
                // On failure, errorMsg holds the first problem found. The method returns before
                // the loading form is shown, so nothing needs closing.
                if (!IsInputValid(ref errorMsg))
                {
                    SSCommon.MessageError(errorMsg);
                    return;
                }
                // A new client is created for every click.
                AWSServerClient cAWS = new AWSServerClient();

                ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);
                await cAWS.ConfirmForgotPasswordAsync(_userId, txtAWS_CHG_PASS_CODE.Text, txtAWS_CHG_PASS_PASS1.Text);
                // The loading form is closed before the completion message, so it does not stay
                // behind the message box.
                await CloseLoadingForm();

                // パスワード変更に成功しました
                SSCommon.MessageComplete(LanguageData.Get("MSG_AWS_PASS_CHGD"));
                // Setting DialogResult closes the dialog when it is shown modally, and the caller
                // receives OK.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // The loading form is closed here too, so a failed request does not leave it open;
                // the dialog itself stays open for another attempt.
                await CloseLoadingForm();
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// 「キャンセル」ボタン
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 入力データ検証
        /// </summary>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        private bool IsInputValid(ref string errorMsg)
        {
            // 入力チェック
            var inputCheckItems = new List<InputCheckItem>
            {
                { lblAWS_CHG_PASS_CODE, txtAWS_CHG_PASS_CODE },
                { lblAWS_CHG_PASS_PASS1, txtAWS_CHG_PASS_PASS1 },
                { lblAWS_CHG_PASS_PASS2, txtAWS_CHG_PASS_PASS2 },
            };

            // Errors are taken in list order: code, new password, re-entered password. If both the
            // code and the re-entry are empty, the code box is reported and focused.
            var errInputControl = this.ControlsInputCheck(inputCheckItems)?.FirstOrDefault();

            if (errInputControl != null)
            {
                errInputControl.InputControl.Focus();
                errorMsg = errInputControl.ErrorMessage;
                return false;
            }

            // パスワード不一致
            if (txtAWS_CHG_PASS_PASS1.Text != txtAWS_CHG_PASS_PASS2.Text)
            {
                errorMsg = LanguageData.Get("MSG_AWS_PASSWORD_MISSMATCH");
                return false;
            }
            return true;
        }
    }
}
