/*
 * Shows a dialog that adds a new account or edits an existing one, chosen by whether the
 * constructor receives an account item. On OK, the selected account type decides which account
 * lists are gathered, IsInputValid checks the three text fields against them, and the ID and
 * hashed password are written into the shared support data under the entry's key name before the
 * settings file is saved. If the save does not return OK, that entry's ID and hash and any changed
 * login ID are set back from _beforeAccountItem. Keystrokes in the three text boxes are filtered
 * to ASCII letters and digits.
 */
using DravoDex.Net.Application;
using QuaviLin.Commons;
using QuaviLin.Controls;
using static QuaviLin.IxgConsts;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SupportTool.Ixg.Dialogs
{
    using ConfigFiles = SupportTool.ConfigFiles;
    /// <summary>
    /// アカウント追加編集画面
    /// </summary>
    public class AccountSetting : DialogDisplay
    {
        /// <summary>
        /// The mode is fixed in the constructor by whether an account is passed in.
        /// </summary>
        private enum _EField
        {
            /// <summary>アカウント追加</summary>
            ACCOUNT_ADD,

            /// <summary>アカウント編集</summary>
            ACCOUNT_EDIT
        }

        /// <summary>
        /// Every constructor path overwrites this default. The label setup, the OK handler and
        /// IsInputValid all branch on it, so it must be set before InitializeFontAndLabelText runs.
        /// </summary>
        private _EField _dispMode = _EField.ACCOUNT_ADD;

        /// <summary>
        /// In edit mode this is the account being edited. In add mode it becomes the free slot
        /// chosen on save. Its ID and hash are the values restored if saving fails.
        /// </summary>
        private ConfigFiles.SupportSoftData.AccountItem _beforeAccountItem;

        /// <summary>
        /// Designer container for non-visual components, released in Dispose.
        /// </summary>
        private IContainer components;
        public Label lblACCOUNT_ADD_LBL_PASS;
        public Label lblACCOUNT_MANAGEMENT_LBL_ID;
        public Label lblACCOUNT_MANAGEMENT_LBL_TEXT1;
        public Label lblACCOUNT_EDIT_LBL_ID_PASS_DESC;
        private BaseComboBoxNoEdit cmbACCOUNT_TYPE;
        private BaseTextBoxNoEdit txtACCOUNT_PASS_INPUT_FIELD;
        private BaseTextBoxNoEdit txtACCOUNT_ID_INPUT_FIELD;
        private BorderLabel lblACCOUNT_ADD_LBL_DISPLAY_TITLE;
        public Label lblACCOUNT_ADD_LBL_PASS_CONFIRM;
        private BaseTextBoxNoEdit txtACCOUNT_PASS_CONFIRM_INPUT_FIELD;
        private IxButton btnDlgCommonBtnCancel;
        private IxButton btnDlgCommonBtnOK;
        private Label lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT;
        private Label lblDLG_CMN_LBL_ID_CONFIGURABLE_CHARACTERS_TEXT;

        /// <summary>
        /// Order matters here: InitializeComponent creates every control the later lines use, and
        /// InitializeFontAndLabelText reads _dispMode, so it runs only after the mode branch. The
        /// button handlers are attached last, once the dialog is fully set up.
        /// </summary>
        public AccountSetting(ConfigFiles.SupportSoftData.AccountItem accountItem = null)
        {
            InitializeComponent();

            // 32 matches the "1-32" length shown in the on-screen hint.
            txtACCOUNT_PASS_INPUT_FIELD.MaxLength = 32;
            txtACCOUNT_PASS_CONFIRM_INPUT_FIELD.MaxLength = 32;

            // The same KeyPress filter is shared by the ID and both password boxes. Only the two
            // password boxes are switched to password input mode.
            txtACCOUNT_ID_INPUT_FIELD.KeyPress += TxtLettersAndNumber_KeyPress;
            txtACCOUNT_PASS_INPUT_FIELD.KeyPress += TxtLettersAndNumber_KeyPress;
            txtACCOUNT_PASS_INPUT_FIELD.SetPasswordInputMode();

            txtACCOUNT_PASS_CONFIRM_INPUT_FIELD.KeyPress += TxtLettersAndNumber_KeyPress;
            txtACCOUNT_PASS_CONFIRM_INPUT_FIELD.SetPasswordInputMode();

            if (accountItem == null)
            {
                // _beforeAccountItem stays null in add mode until OK picks a free slot.
                // IsInputValid reads it only in edit mode, so validation never touches the null
                // value.
                _dispMode = _EField.ACCOUNT_ADD;

                // Type 2 cannot be chosen when adding. It appears only when editing an existing
                // account, where the combo is locked.
                cmbACCOUNT_TYPE.SetItems(ConfigFiles.ComboBoxItems.Get("CMB_ACCOUNT_TYPE_KBN")
                    .Where(z => int.Parse(z.Key) != 2)
                    .ToDictionary(x => int.Parse(x.Key), y => y.Value));
                cmbACCOUNT_TYPE.Enabled = true;
            }
            else
            {
                _dispMode = _EField.ACCOUNT_EDIT;

                cmbACCOUNT_TYPE.SetItems(ConfigFiles.ComboBoxItems.Get("CMB_ACCOUNT_TYPE_KBN")
                    .ToDictionary(x => int.Parse(x.Key), y => y.Value));
                // The full item list is used here, so the stored type maps straight to its combo
                // position.
                cmbACCOUNT_TYPE.SelectedIndex = (int)accountItem.ACCOUNT_TYPE;
                // Locking the combo keeps the stored type selected. That stored type then drives
                // the list choice on OK and the position-2 check in IsInputValid.
                cmbACCOUNT_TYPE.Enabled = false;

                // Only the ID is prefilled. The stored password is a hash and is never shown, so
                // both password boxes start empty.
                txtACCOUNT_ID_INPUT_FIELD.Text = accountItem.ACCOUNT_ID;

                // This holds the caller's reference. Its KEY_NAME later tells SetAccountInfo which
                // entry to overwrite.
                _beforeAccountItem = accountItem;
            }


            InitializeFontAndLabelText();


            this.btnDlgCommonBtnOK.Click += _OnOkButtonClick;
            this.btnDlgCommonBtnCancel.Click += _OnCancelButtonClick;
        }

        /// <summary>フォントとラベルテキストを初期化する</summary>
        private void InitializeFontAndLabelText()
        {
            // 画面のフォント共通設定
            this.FontInit();
            // 画面のラベルのテキストを返る言語に設定
            this.InitializeControlsLabel();

            // InitializeControlsLabel has already run, so in edit mode the title and both password
            // labels are overwritten afterwards with edit-specific language strings. In add mode
            // the description label is hidden instead.
            if (_dispMode == _EField.ACCOUNT_ADD)
            {
                // タイトルバー設定
                this.Text = SSConstLanguage.LanguageData.CmnMainCaption
                      + " - [" + SSConstLanguage.LanguageData.Get("ACCOUNT_ADD_LBL_DISPLAY_TITLE") + "]";
                // アカウント編集画面固有の説明を非表示にする
                lblACCOUNT_EDIT_LBL_ID_PASS_DESC.Visible = false;
            }
            else
            {
                // タイトルバー設定
                this.Text = SSConstLanguage.LanguageData.CmnMainCaption
                      + " - [" + SSConstLanguage.LanguageData.Get("ACCOUNT_EDIT_LBL_DISPLAY_TITLE") + "]";
                // タイトルテキストを上書き
                lblACCOUNT_ADD_LBL_DISPLAY_TITLE.Text = SSConstLanguage.LanguageData.Get("ACCOUNT_EDIT_LBL_DISPLAY_TITLE");
                // タイトルテキストを上書き
                lblACCOUNT_ADD_LBL_PASS.Text = SSConstLanguage.LanguageData.Get("ACCOUNT_EDIT_LBL_PASS");
                // タイトルテキストを上書き
                lblACCOUNT_ADD_LBL_PASS_CONFIRM.Text = SSConstLanguage.LanguageData.Get("ACCOUNT_EDIT_LBL_PASS_CONFIRM");
            }
        }

        /// <summary>キャンセルボタンをクリック時</summary>
        private void _OnCancelButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Cancel reports No rather than Cancel, so callers should test for OK.
                DialogResult = DialogResult.No;

                Close();
            }
            catch (Exception exp)
            {
                AppCommon.Logger.Error(exp);
                SSCommon.MessageError(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_CANCEL"));
            }
        }

        /// <summary>OKボタンをクリック時</summary>
        private void _OnOkButtonClick(object sender, EventArgs e)
        {
            // Any exception in validation, saving or rollback is logged and reported with the
            // shared update-error message.
            try
            {
                string errorMsg = string.Empty;

                // One list serves both the duplicate-ID checks in IsInputValid and the free-slot
                // lookup in add mode.
                List<ConfigFiles.SupportSoftData.AccountItem> accountInfoList;

                // The cast assumes a combo position equals the EOperationMode value. Add mode
                // removes key 2 from the list, so positions stay aligned only while key 2 sorts
                // after the other keys.
                ConfigFiles.SupportSoftData.EOperationMode var = (ConfigFiles.SupportSoftData.EOperationMode)this.cmbACCOUNT_TYPE.SelectedIndex;

                // Each type gathers a different set of lists: Constructor uses admin then Valbeto,
                // Manager uses user then Valbeto, and any other type uses user, admin, then
                // Valbeto. Because later lists are appended, First takes a free slot from an
                // earlier list before a later one. For example, Manager takes an empty user entry
                // before an empty Valbeto entry.
                if (var == ConfigFiles.SupportSoftData.EOperationMode.Constructor)    // 追加するアカウントがユーザーの場合
                {
                    accountInfoList = ConfigFiles.MainDataList.SupportData.GetAdminAccountList;
                    accountInfoList.AddRange(ConfigFiles.MainDataList.SupportData.GetValbetoAccountList);
                }
                else if (var == ConfigFiles.SupportSoftData.EOperationMode.Manager)    // 追加するアカウントが管理者の場合
                {
                    accountInfoList = ConfigFiles.MainDataList.SupportData.GetUserAccountList;
                    accountInfoList.AddRange(ConfigFiles.MainDataList.SupportData.GetValbetoAccountList);
                }
                else
                {
                    accountInfoList = ConfigFiles.MainDataList.SupportData.GetUserAccountList;
                    accountInfoList.AddRange(ConfigFiles.MainDataList.SupportData.GetAdminAccountList);
                    accountInfoList.AddRange(ConfigFiles.MainDataList.SupportData.GetValbetoAccountList);
                }

                // Validation must run before the slot lookup and the password hashing below, which
                // both rely on its checks.
                if (IsInputValid(ref errorMsg, accountInfoList) == false)
                {
                    SSCommon.MessageError(errorMsg);
                    return;
                }

                // These are the same texts IsInputValid just accepted.
                var accountId = txtACCOUNT_ID_INPUT_FIELD.Text;
                var accountPass = txtACCOUNT_PASS_INPUT_FIELD.Text;
                // Set only when the remembered login ID is changed below, so the rollback restores
                // it only in that case.
                bool isUpdateLoginId = false;

                if (_dispMode == _EField.ACCOUNT_ADD)
                {
                    // In add mode the first entry with an empty ID is taken as the new account's
                    // slot. IsInputValid has already failed when no such entry exists, so First
                    // cannot throw here.
                    _beforeAccountItem = accountInfoList.First(x => string.IsNullOrEmpty(x.ACCOUNT_ID));
                }
                else
                {
                    // The remembered login ID follows the edit only when the edited account is the
                    // current login and its type is the current mode or Privilege. isUpdateLoginId
                    // records this so the rollback can undo it.
                    if (ConfigFiles.MainDataList.SupportData.LoginId == _beforeAccountItem.ACCOUNT_ID)
                    {
                        // 現在ログインしているアカウントのログインIDを更新しようとした場合
                        if (var == ConfigFiles.MainDataList.SupportData.OperationMode ||
                            var == ConfigFiles.SupportSoftData.EOperationMode.Privilege)
                        {
                            // 次回起動時まで、ログインIDを新しい値で記憶しておく
                            ConfigFiles.MainDataList.SupportData.LoginId = accountId;
                            isUpdateLoginId = true;
                        }
                    }
                }

                // An empty password is accepted only in edit mode, and it keeps the stored hash.
                // Add mode rejects an empty password earlier, so a new account always gets a fresh
                // hash.
                var setPass = string.IsNullOrEmpty(accountPass) ? _beforeAccountItem.ACCOUNT_PASS : SHA256Util.GetHash(accountPass);
                // The entry is addressed by KEY_NAME, so an edit that changes the ID still writes
                // to the same entry instead of creating a new one.
                ConfigFiles.MainDataList.SupportData.SetAccountInfo(_beforeAccountItem.KEY_NAME, accountId, setPass);

                // XMLファイル出力
                if (SSCommon.WriteSupportSoftSettingFile() == DialogResult.OK)
                {
                    // OK is returned only after the file is written. On a failed write the dialog
                    // stays open with the old values restored.
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    // ファイルの書き出しに失敗した場合は設定を復帰
                    ConfigFiles.MainDataList.SupportData.SetAccountInfo(_beforeAccountItem.KEY_NAME, _beforeAccountItem.ACCOUNT_ID, _beforeAccountItem.ACCOUNT_PASS);
                    // Restores the login ID only if this save changed it.
                    if (isUpdateLoginId)
                    {
                        // 現在ログインしているアカウントのログインIDを複合
                        ConfigFiles.MainDataList.SupportData.LoginId = _beforeAccountItem.ACCOUNT_ID;
                    }
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);

                SSCommon.MessageError(MessageCommon.MsgErrUpdate);
            }
        }

        /// <summary>アカウント追加・編集画面のテキストボックスにおける入力情報のバリデートチェックを行う</summary>
        private void TxtLettersAndNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Worked example: typing '-' gives the string "-", which fails the pattern, so
                // Handled becomes true and the character never reaches the box. Typing 'a' or '7'
                // passes. A full-width letter also fails, because the character class covers ASCII
                // only.
                string tenKey = e.KeyChar.ToString();
                // 文字列チェック用の正規表現
                string pattern = @"^[0-9A-Za-z]+$";

                // The regex sees one character at a time. Only ASCII letters, digits and backspace
                // (0x08) get through; everything else is swallowed.
                if ((e.KeyChar != 0x08) && System.Text.RegularExpressions.Regex.IsMatch(tenKey, pattern) == false)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }


        /// <summary>画面の入力チェック</summary>
        /// <returns>入力チェック結果(入力情報が正常の場合はTrue)</returns>
        private bool IsInputValid(ref string errorMsg, List<ConfigFiles.SupportSoftData.AccountItem> accountInfoList)
        {
            // 入力チェック事前情報
            var inputCheckList = new List<InputCheckItem>
            {
                { lblACCOUNT_MANAGEMENT_LBL_ID, txtACCOUNT_ID_INPUT_FIELD },
                { lblACCOUNT_ADD_LBL_PASS, txtACCOUNT_PASS_INPUT_FIELD },
                { lblACCOUNT_ADD_LBL_PASS_CONFIRM, txtACCOUNT_PASS_CONFIRM_INPUT_FIELD },
            };

            // Only the first failing control is reported and focused. A null or empty result falls
            // through to the checks below.
            var inputCheckResult = this.ControlsInputCheck(inputCheckList);

            // A null result and an empty list both mean that no control failed.
            if (inputCheckResult != null)
            {
                // チェックNG制御が存在した場合は入力エラーメッセージを返す
                var checkResultOne = inputCheckResult.FirstOrDefault();
                if (checkResultOne != null)
                {
                    checkResultOne.InputControl.Focus();
                    errorMsg = checkResultOne.ErrorMessage;
                    return false;
                }
            }

            // 文字列チェック
            string idText = txtACCOUNT_ID_INPUT_FIELD.Text;
            string passText = txtACCOUNT_PASS_INPUT_FIELD.Text;
            string passConfirmText = txtACCOUNT_PASS_CONFIRM_INPUT_FIELD.Text;

            // In add mode the checks run in a fixed order: the account limit first, then a
            // duplicate ID, then an empty password, then an empty confirmation. The first failure
            // is returned.
            if (_dispMode == _EField.ACCOUNT_ADD)
            {
                // The count limit is met when every listed entry already holds an ID. Free slots
                // are entries with an empty ID.
                if (accountInfoList.Any(x => string.IsNullOrEmpty(x.ACCOUNT_ID)) == false)
                {
                    // アカウント数が上限に達している場合はエラーメッセージを返す
                    txtACCOUNT_ID_INPUT_FIELD.Focus();
                    errorMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_NEW_ACCOUNT_OVER");
                    return false;
                }

                if (accountInfoList.Any(x => x.ACCOUNT_ID == idText) == true)
                {
                    // ID重複エラーメッセージを返す
                    txtACCOUNT_ID_INPUT_FIELD.Focus();
                    errorMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_NEW_ID_NO_USE");
                    return false;
                }

                // The message is built from the label's current text, so it follows the language
                // set in InitializeFontAndLabelText. No control is focused for either
                // empty-password error.
                if (string.IsNullOrEmpty(passText))
                {
                    errorMsg = string.Format(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_INPUT"), lblACCOUNT_ADD_LBL_PASS.Text);
                    return false;
                }

                if (string.IsNullOrEmpty(passConfirmText))
                {
                    errorMsg = string.Format(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_INPUT"), lblACCOUNT_ADD_LBL_PASS_CONFIRM.Text);
                    return false;
                }
            }
            else
            {
                // Keeping the account's own ID is not a duplicate. The lookup runs only when the
                // ID changes.
                if (_beforeAccountItem.ACCOUNT_ID != idText && accountInfoList.Any(x => x.ACCOUNT_ID == idText) == true)
                {
                    // ID重複エラーメッセージを返す
                    txtACCOUNT_ID_INPUT_FIELD.Focus();
                    errorMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_NEW_ID_NO_USE");
                    return false;
                }

                // プリインストールアカウントと同じID・パスワードは設定できない
                if (this.cmbACCOUNT_TYPE.SelectedIndex == 2 &&
                    ConfigFiles.MainDataList.SupportData.PreinstallValbetoId == idText &&
                    ConfigFiles.MainDataList.SupportData.PreinstallValbetoPass == SHA256Util.GetHash(passText))
                {
                    txtACCOUNT_PASS_CONFIRM_INPUT_FIELD.Focus();
                    errorMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_VALBETO_ID_PASS_NO_USE");
                    return false;
                }
            }

            // The comparison is ordinal and case-sensitive. In edit mode two empty fields pass,
            // which means the password is left unchanged.
            if (passText.Equals(passConfirmText) == false)
            {
                txtACCOUNT_PASS_INPUT_FIELD.Focus();
                errorMsg = SSConstLanguage.LanguageData.Get("SYS_SETTING_PASSWORD_MISSMATCH");
                return false;
            }

            // プリインストールのパスワードは設定できないようにする
            if (SHA256Util.GetHash(passText).Equals(ConfigFiles.MainDataList.SupportData.PreinstallPass))
            {
                txtACCOUNT_PASS_INPUT_FIELD.Focus();
                errorMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_NEW_PASS_NO_USE");
                return false;
            }

            // Reached only when every check for the current mode has passed, and errorMsg is left
            // unchanged.
            return true;
        }

        /// <summary>
        /// Releases the designer container when disposing explicitly, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. MaxLength 32 is also set here on all three text boxes, and the tab
        /// order runs combo, ID, password, confirmation, OK, Cancel (TabIndex 0 to 5). The form
        /// Text set at the end is replaced by InitializeFontAndLabelText, which the constructor
        /// calls afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountSetting));
            this.lblACCOUNT_ADD_LBL_PASS = new System.Windows.Forms.Label();
            this.lblACCOUNT_MANAGEMENT_LBL_ID = new System.Windows.Forms.Label();
            this.lblACCOUNT_MANAGEMENT_LBL_TEXT1 = new System.Windows.Forms.Label();
            this.lblACCOUNT_EDIT_LBL_ID_PASS_DESC = new System.Windows.Forms.Label();
            this.cmbACCOUNT_TYPE = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.txtACCOUNT_PASS_INPUT_FIELD = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.txtACCOUNT_ID_INPUT_FIELD = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.lblACCOUNT_ADD_LBL_DISPLAY_TITLE = new QuaviLin.Controls.BorderLabel();
            this.lblACCOUNT_ADD_LBL_PASS_CONFIRM = new System.Windows.Forms.Label();
            this.txtACCOUNT_PASS_CONFIRM_INPUT_FIELD = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.btnDlgCommonBtnCancel = new QuaviLin.Controls.IxButton();
            this.btnDlgCommonBtnOK = new QuaviLin.Controls.IxButton();
            this.lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT = new System.Windows.Forms.Label();
            this.lblDLG_CMN_LBL_ID_CONFIGURABLE_CHARACTERS_TEXT = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblACCOUNT_ADD_LBL_PASS
            // 
            this.lblACCOUNT_ADD_LBL_PASS.AutoSize = true;
            this.lblACCOUNT_ADD_LBL_PASS.BackColor = System.Drawing.Color.LightYellow;
            this.lblACCOUNT_ADD_LBL_PASS.Location = new System.Drawing.Point(18, 243);
            this.lblACCOUNT_ADD_LBL_PASS.Name = "lblACCOUNT_ADD_LBL_PASS";
            this.lblACCOUNT_ADD_LBL_PASS.Size = new System.Drawing.Size(89, 15);
            this.lblACCOUNT_ADD_LBL_PASS.TabIndex = 11;
            this.lblACCOUNT_ADD_LBL_PASS.Text = "ログインパスワード";
            this.lblACCOUNT_ADD_LBL_PASS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblACCOUNT_MANAGEMENT_LBL_ID
            // 
            this.lblACCOUNT_MANAGEMENT_LBL_ID.AutoSize = true;
            this.lblACCOUNT_MANAGEMENT_LBL_ID.BackColor = System.Drawing.Color.LightYellow;
            this.lblACCOUNT_MANAGEMENT_LBL_ID.Location = new System.Drawing.Point(18, 168);
            this.lblACCOUNT_MANAGEMENT_LBL_ID.Name = "lblACCOUNT_MANAGEMENT_LBL_ID";
            this.lblACCOUNT_MANAGEMENT_LBL_ID.Size = new System.Drawing.Size(57, 15);
            this.lblACCOUNT_MANAGEMENT_LBL_ID.TabIndex = 10;
            this.lblACCOUNT_MANAGEMENT_LBL_ID.Text = "ログインID";
            this.lblACCOUNT_MANAGEMENT_LBL_ID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblACCOUNT_MANAGEMENT_LBL_TEXT1
            // 
            this.lblACCOUNT_MANAGEMENT_LBL_TEXT1.AutoSize = true;
            this.lblACCOUNT_MANAGEMENT_LBL_TEXT1.BackColor = System.Drawing.Color.LightYellow;
            this.lblACCOUNT_MANAGEMENT_LBL_TEXT1.Location = new System.Drawing.Point(16, 77);
            this.lblACCOUNT_MANAGEMENT_LBL_TEXT1.Name = "lblACCOUNT_MANAGEMENT_LBL_TEXT1";
            this.lblACCOUNT_MANAGEMENT_LBL_TEXT1.Size = new System.Drawing.Size(75, 15);
            this.lblACCOUNT_MANAGEMENT_LBL_TEXT1.TabIndex = 8;
            this.lblACCOUNT_MANAGEMENT_LBL_TEXT1.Text = "アカウント種別";
            this.lblACCOUNT_MANAGEMENT_LBL_TEXT1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblACCOUNT_EDIT_LBL_ID_PASS_DESC
            // 
            this.lblACCOUNT_EDIT_LBL_ID_PASS_DESC.AutoSize = true;
            this.lblACCOUNT_EDIT_LBL_ID_PASS_DESC.BackColor = System.Drawing.Color.LightYellow;
            this.lblACCOUNT_EDIT_LBL_ID_PASS_DESC.Location = new System.Drawing.Point(18, 137);
            this.lblACCOUNT_EDIT_LBL_ID_PASS_DESC.Name = "lblACCOUNT_EDIT_LBL_ID_PASS_DESC";
            this.lblACCOUNT_EDIT_LBL_ID_PASS_DESC.Size = new System.Drawing.Size(344, 15);
            this.lblACCOUNT_EDIT_LBL_ID_PASS_DESC.TabIndex = 9;
            this.lblACCOUNT_EDIT_LBL_ID_PASS_DESC.Text = "ログインパスワードを変更する場合は、新しいパスワードを入力してください";
            this.lblACCOUNT_EDIT_LBL_ID_PASS_DESC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbACCOUNT_TYPE
            // 
            this.cmbACCOUNT_TYPE.BackColor = System.Drawing.Color.White;
            this.cmbACCOUNT_TYPE.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbACCOUNT_TYPE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbACCOUNT_TYPE.FormattingEnabled = true;
            this.cmbACCOUNT_TYPE.KeyName = "";
            this.cmbACCOUNT_TYPE.Location = new System.Drawing.Point(19, 95);
            this.cmbACCOUNT_TYPE.Name = "cmbACCOUNT_TYPE";
            this.cmbACCOUNT_TYPE.Size = new System.Drawing.Size(130, 24);
            this.cmbACCOUNT_TYPE.TabIndex = 0;
            // 
            // txtACCOUNT_PASS_INPUT_FIELD
            // 
            this.txtACCOUNT_PASS_INPUT_FIELD.InputMask = "";
            this.txtACCOUNT_PASS_INPUT_FIELD.KeyName = "";
            this.txtACCOUNT_PASS_INPUT_FIELD.Language = null;
            this.txtACCOUNT_PASS_INPUT_FIELD.Location = new System.Drawing.Point(19, 261);
            this.txtACCOUNT_PASS_INPUT_FIELD.MaxLength = 32;
            this.txtACCOUNT_PASS_INPUT_FIELD.Name = "txtACCOUNT_PASS_INPUT_FIELD";
            this.txtACCOUNT_PASS_INPUT_FIELD.Size = new System.Drawing.Size(351, 23);
            this.txtACCOUNT_PASS_INPUT_FIELD.TabIndex = 2;
            // 
            // txtACCOUNT_ID_INPUT_FIELD
            // 
            this.txtACCOUNT_ID_INPUT_FIELD.InputMask = "";
            this.txtACCOUNT_ID_INPUT_FIELD.KeyName = "";
            this.txtACCOUNT_ID_INPUT_FIELD.Language = null;
            this.txtACCOUNT_ID_INPUT_FIELD.Location = new System.Drawing.Point(19, 186);
            this.txtACCOUNT_ID_INPUT_FIELD.MaxLength = 32;
            this.txtACCOUNT_ID_INPUT_FIELD.Name = "txtACCOUNT_ID_INPUT_FIELD";
            this.txtACCOUNT_ID_INPUT_FIELD.Size = new System.Drawing.Size(351, 23);
            this.txtACCOUNT_ID_INPUT_FIELD.TabIndex = 1;
            // 
            // lblACCOUNT_ADD_LBL_DISPLAY_TITLE
            // 
            this.lblACCOUNT_ADD_LBL_DISPLAY_TITLE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblACCOUNT_ADD_LBL_DISPLAY_TITLE.BorderThickness = 2F;
            this.lblACCOUNT_ADD_LBL_DISPLAY_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblACCOUNT_ADD_LBL_DISPLAY_TITLE.Location = new System.Drawing.Point(17, 17);
            this.lblACCOUNT_ADD_LBL_DISPLAY_TITLE.Name = "lblACCOUNT_ADD_LBL_DISPLAY_TITLE";
            this.lblACCOUNT_ADD_LBL_DISPLAY_TITLE.Size = new System.Drawing.Size(353, 44);
            this.lblACCOUNT_ADD_LBL_DISPLAY_TITLE.TabIndex = 6;
            this.lblACCOUNT_ADD_LBL_DISPLAY_TITLE.Text = "アカウント追加";
            this.lblACCOUNT_ADD_LBL_DISPLAY_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblACCOUNT_ADD_LBL_PASS_CONFIRM
            // 
            this.lblACCOUNT_ADD_LBL_PASS_CONFIRM.AutoSize = true;
            this.lblACCOUNT_ADD_LBL_PASS_CONFIRM.BackColor = System.Drawing.Color.LightYellow;
            this.lblACCOUNT_ADD_LBL_PASS_CONFIRM.Location = new System.Drawing.Point(18, 322);
            this.lblACCOUNT_ADD_LBL_PASS_CONFIRM.Name = "lblACCOUNT_ADD_LBL_PASS_CONFIRM";
            this.lblACCOUNT_ADD_LBL_PASS_CONFIRM.Size = new System.Drawing.Size(123, 15);
            this.lblACCOUNT_ADD_LBL_PASS_CONFIRM.TabIndex = 12;
            this.lblACCOUNT_ADD_LBL_PASS_CONFIRM.Text = "ログインパスワード(確認)";
            this.lblACCOUNT_ADD_LBL_PASS_CONFIRM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtACCOUNT_PASS_CONFIRM_INPUT_FIELD
            // 
            this.txtACCOUNT_PASS_CONFIRM_INPUT_FIELD.InputMask = "";
            this.txtACCOUNT_PASS_CONFIRM_INPUT_FIELD.KeyName = "";
            this.txtACCOUNT_PASS_CONFIRM_INPUT_FIELD.Language = null;
            this.txtACCOUNT_PASS_CONFIRM_INPUT_FIELD.Location = new System.Drawing.Point(19, 340);
            this.txtACCOUNT_PASS_CONFIRM_INPUT_FIELD.MaxLength = 32;
            this.txtACCOUNT_PASS_CONFIRM_INPUT_FIELD.Name = "txtACCOUNT_PASS_CONFIRM_INPUT_FIELD";
            this.txtACCOUNT_PASS_CONFIRM_INPUT_FIELD.Size = new System.Drawing.Size(351, 23);
            this.txtACCOUNT_PASS_CONFIRM_INPUT_FIELD.TabIndex = 3;
            // 
            // btnDlgCommonBtnCancel
            // 
            this.btnDlgCommonBtnCancel.Location = new System.Drawing.Point(276, 391);
            this.btnDlgCommonBtnCancel.Name = "btnDlgCommonBtnCancel";
            this.btnDlgCommonBtnCancel.Size = new System.Drawing.Size(98, 35);
            this.btnDlgCommonBtnCancel.TabIndex = 5;
            this.btnDlgCommonBtnCancel.Text = "キャンセル";
            this.btnDlgCommonBtnCancel.UseVisualStyleBackColor = true;
            // 
            // btnDlgCommonBtnOK
            // 
            this.btnDlgCommonBtnOK.Location = new System.Drawing.Point(172, 391);
            this.btnDlgCommonBtnOK.Name = "btnDlgCommonBtnOK";
            this.btnDlgCommonBtnOK.Size = new System.Drawing.Size(98, 35);
            this.btnDlgCommonBtnOK.TabIndex = 4;
            this.btnDlgCommonBtnOK.Text = "OK";
            this.btnDlgCommonBtnOK.UseVisualStyleBackColor = true;
            // 
            // lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT
            // 
            this.lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT.AutoSize = true;
            this.lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT.Location = new System.Drawing.Point(18, 287);
            this.lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT.Name = "lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT";
            this.lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT.Size = new System.Drawing.Size(113, 15);
            this.lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT.TabIndex = 13;
            this.lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT.Text = "半角英数 1-32 文字";
            // 
            // lblDLG_CMN_LBL_ID_CONFIGURABLE_CHARACTERS_TEXT
            // 
            this.lblDLG_CMN_LBL_ID_CONFIGURABLE_CHARACTERS_TEXT.AutoSize = true;
            this.lblDLG_CMN_LBL_ID_CONFIGURABLE_CHARACTERS_TEXT.Location = new System.Drawing.Point(18, 212);
            this.lblDLG_CMN_LBL_ID_CONFIGURABLE_CHARACTERS_TEXT.Name = "lblDLG_CMN_LBL_ID_CONFIGURABLE_CHARACTERS_TEXT";
            this.lblDLG_CMN_LBL_ID_CONFIGURABLE_CHARACTERS_TEXT.Size = new System.Drawing.Size(113, 15);
            this.lblDLG_CMN_LBL_ID_CONFIGURABLE_CHARACTERS_TEXT.TabIndex = 14;
            this.lblDLG_CMN_LBL_ID_CONFIGURABLE_CHARACTERS_TEXT.Text = "半角英数 1-32 文字";
            // 
            // AccountSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(386, 438);
            this.Controls.Add(this.lblDLG_CMN_LBL_ID_CONFIGURABLE_CHARACTERS_TEXT);
            this.Controls.Add(this.lblDLG_CMN_LBL_PASS_CONFIGURABLE_CHARACTERS_TEXT);
            this.Controls.Add(this.btnDlgCommonBtnOK);
            this.Controls.Add(this.btnDlgCommonBtnCancel);
            this.Controls.Add(this.txtACCOUNT_PASS_CONFIRM_INPUT_FIELD);
            this.Controls.Add(this.lblACCOUNT_ADD_LBL_PASS_CONFIRM);
            this.Controls.Add(this.lblACCOUNT_ADD_LBL_DISPLAY_TITLE);
            this.Controls.Add(this.txtACCOUNT_ID_INPUT_FIELD);
            this.Controls.Add(this.txtACCOUNT_PASS_INPUT_FIELD);
            this.Controls.Add(this.cmbACCOUNT_TYPE);
            this.Controls.Add(this.lblACCOUNT_EDIT_LBL_ID_PASS_DESC);
            this.Controls.Add(this.lblACCOUNT_MANAGEMENT_LBL_TEXT1);
            this.Controls.Add(this.lblACCOUNT_ADD_LBL_PASS);
            this.Controls.Add(this.lblACCOUNT_MANAGEMENT_LBL_ID);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AccountSetting";
            this.Text = "AccountAddAndEdit";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
