/*
 * Lets the user set a new password for one account item, typed as ASCII letters and digits up to
 * 32 characters. The constructor must run InitializeComponent before any control is touched; it
 * then installs a per-keystroke filter and the button handlers. On OK, _HasInputErr checks both
 * fields, and _DoSave stores the hash of the new password in the in-memory support data and writes
 * the settings file. If that write does not return OK, RollBackAccount puts back the password
 * value the account item held when the dialog was opened.
 */
using System;
using System.Windows.Forms;
using DravoDex.Net.Application;
using QuaviLin.Commons;
using QuaviLin.Controls;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using static SupportTool.ConfigFiles.SupportSoftData;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.Controls;

namespace SupportTool.Ixg.Dialogs
{
    /// <summary>
    /// #3269 [3次元]IXG-3P-LA追加対応セキュリティご提案強化のご要望_アカウントパスワード変更対応
    /// </summary>
    public partial class PassChange : DialogDisplay
    {
        /// <summary>
        /// Account being edited: KEY_NAME and ACCOUNT_ID pick the record to update, and
        /// ACCOUNT_PASS is the value restored after a failed save.
        /// </summary>
        AccountItem _accountItem;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PassChange(AccountItem accountItem)
        {
            try
            {
                _accountItem = accountItem;
                // The designer creates the controls here, so every control access below depends on
                // this call running first.
                InitializeComponent();
                this._InitializeFontAndLabelText();

                // Clears the design-time sample text so both fields start empty.
                txtLOGIN_PASS_CHANGE_PASSWORD_INPUT_FIELD.Text = string.Empty;
                txtLOGIN_PASS_CHANGE_PASSWORD_CONFIRM_INPUT_FIELD.Text = string.Empty;

                // The pattern is applied to one typed character at a time by
                // txtLettersAndNumber_KeyPress, so "a" or "7" passes while "!" is blocked.
                txtLOGIN_PASS_CHANGE_PASSWORD_INPUT_FIELD.InputMask = "^[0-9A-Za-z]+$";
                txtLOGIN_PASS_CHANGE_PASSWORD_CONFIRM_INPUT_FIELD.InputMask = "^[0-9A-Za-z]+$";

                txtLOGIN_PASS_CHANGE_PASSWORD_INPUT_FIELD.KeyPress += txtLettersAndNumber_KeyPress;
                // Matches the 1-32 character hint shown in the dialog.
                txtLOGIN_PASS_CHANGE_PASSWORD_INPUT_FIELD.MaxLength = 32;
                txtLOGIN_PASS_CHANGE_PASSWORD_INPUT_FIELD.SetPasswordInputMode();

                txtLOGIN_PASS_CHANGE_PASSWORD_CONFIRM_INPUT_FIELD.KeyPress += txtLettersAndNumber_KeyPress;
                txtLOGIN_PASS_CHANGE_PASSWORD_CONFIRM_INPUT_FIELD.MaxLength = 32;
                txtLOGIN_PASS_CHANGE_PASSWORD_CONFIRM_INPUT_FIELD.SetPasswordInputMode();

                txtLOGIN_PASS_CHANGE_PASSWORD_INPUT_FIELD.Focus();

                btnDlgCommonBtnOK.Click += this._OnOkButtonClick;
                btnDlgCommonBtnCancel.Click += this._OnCancelButtonClick;

            }
            catch (Exception e)
            {
                // Setup errors are logged and reported, but the dialog object is still created.
                AppCommon.Logger.Error(e);
                SSCommon.MessageError(MessageCommon.MsgErrFileLoadFaile);
            }
        }

        private void _InitializeFontAndLabelText()
        {
            this.FontInit();

            this.InitializeControlsLabel();
            // The caption joins the main caption and the localized title, giving the form "Main -
            // [Title]".
            this.Text = SSConstLanguage.LanguageData.CmnMainCaption + " - [" + SSConstLanguage.LanguageData.Get("LOGIN_PASS_CHANGE_LBL_DISPLAY_TITLE") + "]";
        }

        private void txtLettersAndNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                var str = e.KeyChar.ToString();
                // Backspace is let through because it would fail the pattern; setting Handled
                // drops any other key that does not match.
                if (e.KeyChar != (int)Keys.Back && !System.Text.RegularExpressions.Regex.IsMatch(str, ((BaseTextBoxNoEdit)sender).InputMask))
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
            }
        }

        private void _OnCancelButtonClick(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_CANCEL"));
            }
        }

        private void _OnOkButtonClick(object sender, EventArgs e)
        {
            try
            {
                string errMsg = string.Empty;
                // errMsg is filled only when this returns true, and the field at fault has already
                // received focus.
                if (this._HasInputErr(ref errMsg))
                {
                    SSCommon.MessageWarning(errMsg);
                    return;
                }

                if (_DoSave())
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    // After a failed write, the in-memory record is restored and the dialog stays
                    // open for another try.
                    RollBackAccount();
                    return;
                }

            }
            catch (Exception ex)
            {
                DravoDex.Net.Application.AppCommon.Logger.Error(ex, ex.Message);
                // Rethrows after logging, so the caller sees the failure.
                throw;
            }
        }

        private bool _HasInputErr(ref string errMsg)
        {
            bool result = true;

            // Both entries are hashed, so the checks below compare hashes, including the one
            // against the stored preinstall password.
            var passwordInput = QuaviLin.Commons.SHA256Util.GetHash(txtLOGIN_PASS_CHANGE_PASSWORD_INPUT_FIELD.Text);
            var passwordConfirm = QuaviLin.Commons.SHA256Util.GetHash(txtLOGIN_PASS_CHANGE_PASSWORD_CONFIRM_INPUT_FIELD.Text);

            //! Check Empty
            if (string.IsNullOrEmpty(passwordInput))
            {
                //! Error message
                txtLOGIN_PASS_CHANGE_PASSWORD_INPUT_FIELD.Focus();
                errMsg = string.Format(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_INPUT"), SSConstLanguage.LanguageData.Get("LOGIN_PASS_CHANGE_LBL_PASSWORD"));
                return result;
            }

            //! Check Empty
            if (string.IsNullOrEmpty(passwordConfirm))
            {
                //! Error message
                txtLOGIN_PASS_CHANGE_PASSWORD_CONFIRM_INPUT_FIELD.Focus();
                errMsg = string.Format(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_INPUT"), SSConstLanguage.LanguageData.Get("LOGIN_PASS_CHANGE_LBL_PASSWORD_CONFIRM"));
                return result;
            }

            // Refuses a new password whose hash equals the preinstall password.
            if (passwordInput.Equals(MainDataList.SupportData.PreinstallPass))
            {
                //! Error message
                txtLOGIN_PASS_CHANGE_PASSWORD_INPUT_FIELD.Focus();
                errMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_NEW_PASS_NO_USE");
                return result;
            }

            // Identical text gives identical hashes, so unequal hashes mean the two entries
            // differ.
            if (!passwordInput.Equals(passwordConfirm))
            {
                //! Error message
                txtLOGIN_PASS_CHANGE_PASSWORD_CONFIRM_INPUT_FIELD.Focus();
                errMsg = SSConstLanguage.LanguageData.Get("SYS_SETTING_PASSWORD_MISSMATCH");
                return result;
            }

            // Reaching here means every check passed, so false signals no error.
            result = false;
            return result;
        }

        private bool _DoSave()
        {
            bool result = false;

            // Raw text is read here, and only its hash is written into the account record.
            var strAccountPass = txtLOGIN_PASS_CHANGE_PASSWORD_INPUT_FIELD.Text;

            //! update data use memory cache
            MainDataList.SupportData.SetAccountInfo(_accountItem.KEY_NAME, _accountItem.ACCOUNT_ID, QuaviLin.Commons.SHA256Util.GetHash(strAccountPass));

            //! write contents memory cache to settings file
            if (SSCommon.WriteSupportSoftSettingFile() == DialogResult.OK)
            {
                // Only an OK result from the file write counts as success; any other result makes
                // the caller roll back.
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Writes the account's original ACCOUNT_PASS back into the in-memory data so memory
        /// matches the unchanged file.
        /// </summary>
        private void RollBackAccount()
        {
            //! update data use memory cache
            MainDataList.SupportData.SetAccountInfo(_accountItem.KEY_NAME, _accountItem.ACCOUNT_ID, _accountItem.ACCOUNT_PASS);
        }

    } //! end of class PassChage
}
