/*
 * Runs the dialog for setting a new password on first sign-in. The caller supplies an
 * AWSServerClient plus an id and a session id, and the user types the new password twice. Create
 * validates both fields, then passes the id, the session id and the first password to
 * RespondToNewPasswordRequiredRequestAsync. On success the dialog ends with OK; on any failure it
 * shows the error and stays open so the user can retry. Cancel ends it with Cancel without calling
 * the client.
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
using SupportTool.Controls;

namespace SupportTool.Ixg.Dialogs
{
    public partial class AWSChangePassword : DialogDisplay
    {
        private AWSServerClient _client;
        /// <summary>
        /// Session value handed over by the caller and passed back unchanged with the new password;
        /// this dialog never changes it.
        /// </summary>
        private string _sessionId;
        private string _id;

        #region Constructor

        /// <summary>
        /// The fields are assigned after the handlers are attached, which is harmless because
        /// btnCreate_Click reads them only once the user clicks.
        /// </summary>
        public AWSChangePassword(AWSServerClient client, string id, string sessionId)
        {
            InitializeComponent();
            InitializeControls();
            SetEventHandlers();
            _id = id;
            _sessionId = sessionId;
            this._client = client;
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
            Text = LanguageData.CmnMainCaption + " - [" + LanguageData.Get("AWS_FIRST_CHG_PASS_WIN_TITLE") + "]";
            txtAWS_FIRST_CHG_PASS_PASS1.SetPasswordInputMode();
            txtAWS_FIRST_CHG_PASS_PASS2.SetPasswordInputMode();
        }

        /// <summary>
        /// Sets the event handlers.
        /// </summary>
        private void SetEventHandlers()
        {
            btnAWS_FIRST_CHG_PASS_CANCEL.Click += btnCancel_Click;
            btnAWS_FIRST_CHG_PASS_CHANGE.Click += btnCreate_Click;
        }

        #endregion Constructor

        #region Event handler

        private async void btnCreate_Click(object sender, EventArgs e)
        {
            try
            {
                // check inputs
                var errorMsg = "";
                // Validation failures show a message and return before the loading form opens, so
                // there is nothing to close.
                if (!IsInputValid(ref errorMsg))
                {
                    SSCommon.MessageError(errorMsg);
                    return;
                }

                ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);
                await _client.RespondToNewPasswordRequiredRequestAsync(_id, _sessionId, txtAWS_FIRST_CHG_PASS_PASS1.Text);
                await CloseLoadingForm();
                // Only reached when the client call completed without throwing; setting
                // DialogResult closes the modal dialog.
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                // The loading form is closed here too, so a failed call does not leave it on
                // screen; DialogResult stays unset and the dialog remains open.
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
                { lblAWS_FIRST_CHG_PASS_PASS1, txtAWS_FIRST_CHG_PASS_PASS1 },
                { lblAWS_FIRST_CHG_PASS_PASS2, txtAWS_FIRST_CHG_PASS_PASS2 }
            };
            // A null result from ControlsInputCheck and an empty sequence both count as no field
            // error; otherwise only the first failing item is reported and focused.
            var auto_chekced = this.ControlsInputCheck(inputCheckItems)?.FirstOrDefault();
            if (auto_chekced != null)
            {
                auto_chekced.InputControl.Focus();
                errorMsg = auto_chekced.ErrorMessage;
                return false;
            }

            // This is an ordinal, case-sensitive comparison, so Abc12345 and abc12345 fail with
            // the mismatch message, and unlike the field check no control is focused.
            bool result = txtAWS_FIRST_CHG_PASS_PASS1.Text == txtAWS_FIRST_CHG_PASS_PASS2.Text;
            if (!result)
            {
                errorMsg = LanguageData.Get("MSG_AWS_PASSWORD_MISSMATCH");
                return false;
            }
            return true;
        }

        #endregion Event handler
    }
}
