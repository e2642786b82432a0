/*
 * Collects a user ID or mail address and asks the AWS server to start a password reset for it. A
 * click on the send button checks the input, then calls ForgetPasswordAsync on a new
 * AWSServerClient while a loading form is shown. It then reports completion, copies the entered
 * text into UserID, and closes with OK. Any exception closes the loading form, is logged and
 * shown, and leaves the dialog open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SupportTool.Commons;
using SupportTool.Ixg.Controls;
using Ixg = SupportTool.Ixg.Controls.ControlExtensions;
using IxgI = SupportTool.Ixg.Controls.InputCheckItemExtensions;
using SSConstLanguage = SupportTool.Commons.SSConstLanguage;
using DravoDex.Net.Application;

namespace SupportTool.Ixg.Dialogs
{
    public partial class AWSForgotPassword : SupportTool.Forms.DialogDisplay
    {
        /// <summary>
        /// The entered text is stored here only after a successful send; until then it keeps its
        /// initial empty string, so callers should read it only after an OK result.
        /// </summary>
        public string UserID { get; set; } = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AWSForgotPassword()
        {
            // The same order as the other dialogs is used: controls are built first, then
            // restyled, then wired.
            InitializeComponent();
            InitializeControls();
            SetEventHandlers();
        }

        /// <summary>
        /// コントロール初期化
        /// </summary>
        private void InitializeControls()
        {
            this.AutoScaleMode = AutoScaleMode.None;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Font = new Font(SSCommon.g_DefaultFont, 9.0f);
            this.FontInit();

            // 各項目名の初期設定
            this.InitializeControlsLabel();

            // 最大長設定
            txtAWS_FORGPT_PASS_ID.MaxLength = SupportTool.ConfigFiles.MainDataList.InputStyle[nameof(txtAWS_FORGPT_PASS_ID).Substring("txt".Length)].MaxLength;

            // 画面タイトル
            this.Text = SSConstLanguage.LanguageData.CmnMainCaption + " - [" + SSConstLanguage.LanguageData.Get("AWS_FORGPT_PASS_WIN_TITLE") + "]";
            // IME input is turned off because the box takes an ID or mail address, which are typed
            // as direct characters.
            txtAWS_FORGPT_PASS_ID.ImeMode = ImeMode.Disable;
        }

        /// <summary>
        /// イベント登録
        /// </summary>
        private void SetEventHandlers()
        {
            // Each button gets exactly one handler; nothing else in this class reacts to clicks.
            btnAWS_FORGPT_PASS_SEND_MAIL.Click += new EventHandler(this.btnSend_Click);
            btnAWS_FORGPT_PASS_SEND_CANCEL.Click += new EventHandler(this.btnCancel_Click);
        }

        /// <summary>
        /// 送信ボタンクリックイベント
        /// </summary>
        private async void btnSend_Click(object sender, EventArgs e)
        {
            // This catch covers the client construction, the request and the message boxes, so a
            // failure leaves UserID and DialogResult unchanged.
            try
            {
                // 入力チェック
                var errorMsg = "";
                if (this.IsInputValid(ref errorMsg) == false)
                {
                    SSCommon.MessageError(errorMsg);
                    return;
                }

                // A fresh client is created on each click rather than reused between attempts.
                var client = new SupportTool.Ixg.Commons.Network.AWSServerClient();

                // 処理中ダイアログ表示
                ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);

                // パスワード忘れへの対応
                await client.ForgetPasswordAsync(txtAWS_FORGPT_PASS_ID.Text);

                // The loading form is closed before the completion notice so it does not cover the
                // box.
                await this.CloseLoadingForm();

                // 処理完了ダイアログ表示
                SSCommon.MessageComplete(SSConstLanguage.LanguageData.Get("MSG_AWS_FORGOT_PASS_SEND"));

                // UserID is set before DialogResult because assigning DialogResult closes the
                // modal dialog.
                UserID = txtAWS_FORGPT_PASS_ID.Text;
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                await this.CloseLoadingForm();
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// キャンセルボタンクリックイベント
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the dialog without sending a request; UserID keeps its last value.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 画面入力チェック
        /// </summary>
        /// <param name="errorMsg">エラーメッセージ</param>
        private bool IsInputValid(ref string errorMsg)
        {
            // ラベル＝入力欄をリストに設定してください
            List<InputCheckItem> checkItems = new List<InputCheckItem>();
            // Only the single ID/mail box is checked; the label is paired with it for the error
            // text.
            checkItems.Add(lblAWS_FORGPT_PASS_ID, txtAWS_FORGPT_PASS_ID, false, false);

            // 画面上の入力チェック
            var result = this.ControlsInputCheck(checkItems)?.FirstOrDefault();
            // Any first failure moves focus to its box so the user can correct it right away.
            if (result != null)
            {
                result.InputControl.Focus();
                errorMsg = result.ErrorMessage;
                return false;
            }

            return true;
        }
    }
}
