/*
 * Runs the e-mail verification dialog. The user enters a code, and Activate checks that field
 * through ControlsInputCheck before passing the code to ConfirmEmailAsync; Resend calls
 * ResendChangeMailVerificationCodeAsync. Both calls show a loading form around the await and
 * report errors through a logged message box. Only a successful Activate ends the dialog with OK,
 * Cancel ends it with Cancel, and Resend never closes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SupportTool.Commons;
using SupportTool.Forms;
using SupportTool.Ixg.Commons.Network;
using SupportTool.Ixg.Controls;
using static SupportTool.Commons.SSConstLanguage;
using Amazon.CognitoIdentityProvider;
using DravoDex.Net.Application;
using QuaviLin;

#pragma warning disable IDE0060 // 未使用のパラメーターを削除します

namespace SupportTool.Ixg.Dialogs
{
    public partial class AWSConfirmEmail : DialogDisplay
    {
        private AWSServerClient _client;

        #region Constructor
        /// <summary>
        /// The client is stored before InitializeComponent, so it is set before any handler can be
        /// attached or run.
        /// </summary>
        public AWSConfirmEmail(AWSServerClient client)
        {
            this._client = client;

            InitializeComponent();

            InitializeControls();

            SetEventHandlers();
        }

        /// <summary>
        /// Sets the event handlers.
        /// </summary>
        private void SetEventHandlers()
        {
            this.btnAWS_EMAIL_CONF_RESEND.Click += btnAWS_EMAIL_CONF_RESEND_Click;
            this.btnAWS_EMAIL_CONF_ACTIVATE.Click += btnActivate_Click;
            this.btnAWS_EMAIL_CONF_CANCEL.Click += btnCancel_Click;
        }

        /// <summary>
        /// Initializes the controls.
        /// </summary>
        private void InitializeControls()
        {
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            StartPosition = FormStartPosition.CenterParent;
            Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9f);
            this.FontInit();
            this.InitializeControlsLabel();
            Text = LanguageData.CmnMainCaption + " - [" + LanguageData.Get("AWS_EMAIL_CONF_WIN_TITLE") + "]";
        }

        #endregion Constructor

        #region Event handler

        /// <summary>
        /// Shows a completion message but leaves DialogResult unset, so the user stays in the
        /// dialog to enter a code; failures are logged and shown without closing it.
        /// </summary>
        private async void btnAWS_EMAIL_CONF_RESEND_Click(object sender, EventArgs e)
        {
            try
            {
                // call api
                ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);
                await _client.ResendChangeMailVerificationCodeAsync();
                await CloseLoadingForm();
                SSCommon.MessageComplete(LanguageData.Get("MSG_AWS_MAIL_ACTIVATE"));
            }
            catch (Exception ex)
            {
                await CloseLoadingForm();
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(ex.Message);
            }

        }

        private async void btnActivate_Click(object sender, EventArgs e)
        {
            try
            {
                // check inputs
                var errorMsg = "";
                // Only the code field is checked; on failure no API call is made and no loading
                // form is opened.
                if (!IsInputValid(ref errorMsg))
                {
                    SSCommon.MessageError(errorMsg);
                    return;
                }

                // call api
                ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);
                await _client.ConfirmEmailAsync(txtAWS_EMAIL_CONF_CODE.Text);
                await CloseLoadingForm();
                SSCommon.MessageComplete(LanguageData.Get("MSG_AWS_MAIL_CHGD"));
                // Reached only when ConfirmEmailAsync did not throw, and set after the completion
                // message; setting DialogResult closes the modal dialog with OK.
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Closing here as well keeps the loading form from staying on screen when either
                // the API call or the message after it throws.
                await CloseLoadingForm();
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(ex.Message);
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Determines whether [is input valid] [the specified error MSG].
        /// </summary>
        /// <param name="errorMsg">The error MSG.</param>
        /// <returns>
        ///   <c>true</c> if [is input valid] [the specified error MSG]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsInputValid(ref string errorMsg)
        {
            IEnumerable<InputCheckItem> inputCheckItems = new List<InputCheckItem>()
            {
                { lblAWS_EMAIL_CONF_CODE, txtAWS_EMAIL_CONF_CODE }
            };
            // A null from ControlsInputCheck or no items means the code passes; otherwise the
            // first item's control is focused and its message is returned through errorMsg, which
            // stays empty on success.
            var auto_chekced = this.ControlsInputCheck(inputCheckItems)?.FirstOrDefault();
            if (auto_chekced != null)
            {
                auto_chekced.InputControl.Focus();
                errorMsg = auto_chekced.ErrorMessage;
                return false;
            }
            return true;
        }

        #endregion Event handler

    }
}
