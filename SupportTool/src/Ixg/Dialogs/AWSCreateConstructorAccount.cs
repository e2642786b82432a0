/*
 * A modal dialog that collects an ID, a password entered twice and an email address, validates
 * them, and then registers the account through AWSServerClient. Clicking create runs a fixed
 * sequence: local input checks, a server query for a duplicate email, the signup request, and
 * finally setting DialogResult to OK. The caller can read the entered ID through GetUserID once
 * the dialog has returned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DravoDex.Net.Application;
using QuaviLin.Controls;
using static QuaviLin.IxgConsts;
using SupportTool.Commons;
using static SupportTool.Commons.SSConstLanguage;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.Commons.Network;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Commons.Network.RequestType.Admin;
using SupportTool.Ixg.Commons.Network.ResponseType.Admin;

namespace SupportTool.Ixg.Dialogs
{
    public partial class AWSCreateConstructorAccount : DialogDisplay
    {
        #region 初期化

        public AWSCreateConstructorAccount()
        {
            this.InitializeComponent();

            // Must run after InitializeComponent, because it reconfigures controls that the
            // designer code creates.
            this.InitializeControls();
            this.SetEventHandlers();
        }

        #endregion

        #region パブリック関数

        /// <summary>
        /// Returns the ID text box contents exactly as typed, without trimming.
        /// </summary>
        public string GetUserID()
        {
            return txtAWS_C_CREATE_ACNT_ID.Text;
        }

        #endregion

        #region コントロールのイベント
        private void InitializeControls()
        {
            AutoScaleMode = AutoScaleMode.None;
            StartPosition = FormStartPosition.CenterParent;
            Font = new Font(SSCommon.g_DefaultFont, 9);
            this.FontInit();

            this.InitializeControlsLabel();

            // Replaces the designer's MaxLength of 255 with a configured value. The key drops the
            // "txt" prefix, so "txtAWS_C_CREATE_ACNT_MAIL" becomes "AWS_C_CREATE_ACNT_MAIL".
            txtAWS_C_CREATE_ACNT_MAIL.MaxLength = MainDataList.InputStyle["txtAWS_C_CREATE_ACNT_MAIL".Substring("txt".Length)].MaxLength;
            this.Text = SSConstLanguage.LanguageData.CmnMainCaption + " - [" + SSConstLanguage.LanguageData.Get("AWS_C_CREATE_ACNT_WIN_TITLE") + "]";
            // Both password boxes get the same masking, so the user confirms the password without
            // ever seeing it.
            txtAWS_C_CREATE_ACNT_PASS1.SetPasswordInputMode();
            txtAWS_C_CREATE_ACNT_PASS2.SetPasswordInputMode();
        }

        private void SetEventHandlers()
        {
            btnAWS_C_CREATE_ACNT_CREATE.Click += btnCreate_Click;
            btnAWS_C_CREATE_ACNT_CANCEL.Click += btnCancel_Click;
        }

        /// <summary>
        /// Any exception from the requests is caught here. The catch closes the loading form and
        /// shows the message, so a failure never leaves the loading form on screen.
        /// </summary>
        private async void btnCreate_Click(object sender, EventArgs e)
        {
            try
            {
                string errorMsg = "";
                // 入力チェック
                if (!IsInputValid(ref errorMsg))
                {
                    SSCommon.MessageError(errorMsg);
                    return;
                }
                // ローディング表示
                ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);
                
                // AWSサーバーに業者登録を問い合わせ
                // 存在確認処理
                var serverClient = new AWSServerClient();
                CheckEmailDuplication checkEmailDuplication = new CheckEmailDuplication
                {
                    Email = txtAWS_C_CREATE_ACNT_MAIL.Text
                };
                var checkEmailData = await serverClient.RequestAsync<CheckEmailDuplication, CheckEmailDuplicationResponse>(checkEmailDuplication);
                // A duplicated email returns before SignupAsync. The loading form is closed on
                // this early exit too.
                if (checkEmailData.Data.IsDuplicated)
                {
                    await CloseLoadingForm();
                    SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get("MSG_AWS_MAIL_DUPLICATED"));
                    return;
                }
                // Only the first password box is sent; the second one is used solely for the match
                // check in IsInputValid.
                await serverClient.SignupAsync(txtAWS_C_CREATE_ACNT_ID.Text, txtAWS_C_CREATE_ACNT_PASS1.Text, 
                    txtAWS_C_CREATE_ACNT_MAIL.Text, MainDataList.SupportData.Language);
                await CloseLoadingForm();

                // 完了メッセージ
                SSCommon.MessageComplete(SSConstLanguage.LanguageData.Get("MSG_AWS_SEND_MAIL"));
                // DialogResult is set only after signup succeeds, so on any failure the dialog
                // stays open and the user can retry.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                await CloseLoadingForm();
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private bool IsInputValid(ref string errorMsg)
        {
            var checkItems = new List<InputCheckItem>
            {
                { this.lblAWS_C_CREATE_ACNT_ID, this.txtAWS_C_CREATE_ACNT_ID, false, false },
                { this.lblAWS_C_CREATE_ACNT_PASS1, this.txtAWS_C_CREATE_ACNT_PASS1, false, false },
                { this.lblAWS_C_CREATE_ACNT_PASS2, this.txtAWS_C_CREATE_ACNT_PASS2, false, false },
                { this.lblAWS_C_CREATE_ACNT_MAIL, this.txtAWS_C_CREATE_ACNT_MAIL, false, false }
            };

            // Only the first reported problem is shown, and its input control gets focus. The ?.
            // treats a null result as "no problems".
            var inputCheck = this.ControlsInputCheck(checkItems)?.FirstOrDefault();
            if (inputCheck != null)
            {
                inputCheck.InputControl.Focus();
                errorMsg = inputCheck.ErrorMessage;
                return false;
            }

            // The match check runs only after every field has passed the required checks. String
            // != is ordinal and case-sensitive, so "Abc12345" and "abc12345" count as a mismatch.
            if (this.txtAWS_C_CREATE_ACNT_PASS1.Text != this.txtAWS_C_CREATE_ACNT_PASS2.Text)
            {
                errorMsg = SSConstLanguage.LanguageData.Get("MSG_AWS_PASSWORD_MISSMATCH");
                return false;
            }

            return true;
        }

        #endregion
    }
}
