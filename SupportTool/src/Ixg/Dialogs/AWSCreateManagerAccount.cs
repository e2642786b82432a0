/*
 * Registers a manager account on the AWS server for the property ID given to the constructor,
 * using the AWSServerClient passed in. Clicking the add button checks both text boxes, asks the
 * server whether the mail address is already taken, and only then calls CreateManageAccount. That
 * call sends the ID, mail, configured language, a confirmation flag and the property ID. The
 * server's Data string is mapped to a localized message, shown either as a logged error or as a
 * completion notice. One answer instead prompts yes/no and resends the request with the flag set.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DravoDex.Net.Application;
using SupportTool.Commons;
using SupportTool.Ixg.Controls;
using Ixg = SupportTool.Ixg.Controls.ControlExtensions;
using IxgI = SupportTool.Ixg.Controls.InputCheckItemExtensions;
using SSConstLanguage = SupportTool.Commons.SSConstLanguage;

namespace SupportTool.Ixg.Dialogs
{
    public partial class AWSCreateManagerAccount : SupportTool.Forms.DialogDisplay
    {
        /// <summary>
        /// AWSサーバ通信クライアント
        /// </summary>
        private SupportTool.Ixg.Commons.Network.AWSServerClient _client;
        /// <summary>
        /// 物件ID
        /// </summary>
        private string _propertyId;

        #region 管理アカウント登録レスポンスステータス
        /// <summary>
        /// 処理成功
        /// </summary>
        private const int STATUS_CODE_SUCCESS = 200;
        /// <summary>
        /// 管理アカウント登録失敗
        /// </summary>
        private const string CREATE_FAILURE = "0";
        /// <summary>
        /// 管理アカウント登録成功
        /// </summary>
        private const string CREATE_SUCCESS = "1";
        /// <summary>
        /// 管理アカウント重複確認
        /// </summary>
        private const string EXISTS_CONFIRM = "2";
        /// <summary>
        /// 管理アカウントにユーザープールの権限付与
        /// </summary>
        private const string GRANT_AUTHORITY = "3";
        /// <summary>
        /// 対応先重複
        /// </summary>
        private const string TARGET_EXISTS = "4";
        /// <summary>
        /// 管理アカウント登録エラー
        /// </summary>
        private const string CREATE_ERROR = "5";
        /// <summary>
        /// サーバエラー
        /// </summary>
        private const string SERVER_ERROR = "6";
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AWSCreateManagerAccount(SupportTool.Ixg.Commons.Network.AWSServerClient client, string propertyId)
        {
            // The designer build must run before InitializeControls, because that method sets
            // properties on the controls it creates.
            InitializeComponent();
            InitializeControls();
            SetEventHandlers();

            // Stored after the handlers are attached; the dialog's constructor has returned before
            // any click can reach btnCreate_Click and use them.
            _client = client;
            _propertyId = propertyId;
        }

        /// <summary>
        /// コントロール初期化
        /// </summary>
        private void InitializeControls()
        {
            // This overrides the designer's Font-based scaling, so the font set on the next lines
            // does not rescale the designer's pixel layout.
            this.AutoScaleMode = AutoScaleMode.None;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Font = new Font(SSCommon.g_DefaultFont, 9.0f);
            this.FontInit();

            // 各項目名の初期設定
            this.InitializeControlsLabel();

            // 最大長設定
            txtAWS_CREATE_MGR_MAIL.MaxLength = SupportTool.ConfigFiles.MainDataList.InputStyle[nameof(txtAWS_CREATE_MGR_MAIL).Substring("txt".Length)].MaxLength;

            // 画面タイトル
            this.Text = SSConstLanguage.LanguageData.CmnMainCaption + " - [" + SSConstLanguage.LanguageData.Get("AWS_CREATE_MGR_WIN_TITLE") + "]";
        }

        /// <summary>
        /// イベント登録
        /// </summary>
        private void SetEventHandlers()
        {
            // The add and cancel handlers are attached here rather than in the designer code, so
            // each is wired exactly once per dialog instance.
            btnAWS_CREATE_MGR_ADD.Click += new EventHandler(this.btnCreate_Click);
            btnAWS_CREATE_MGR_CANCEL.Click += new EventHandler(this.btnCancel_Click);
        }

        /// <summary>
        /// 登録ボタンクリックイベント
        /// </summary>
        private async void btnCreate_Click(object sender, EventArgs e)
        {
            // Any exception that CreateManageAccount does not catch ends up here, including a
            // failed int.Parse of the language setting. The handler then closes the loading form
            // and sets no DialogResult, so the dialog stays open.
            try
            {
                // 入力チェック
                var errorMsg = "";
                // On failure IsInputValid has already moved focus to the offending box; only the
                // message is shown and the handler stops.
                if (this.IsInputValid(ref errorMsg) == false)
                {
                    SSCommon.MessageError(errorMsg);
                    return;
                }

                // メール重複チェック
                var request = new SupportTool.Ixg.Commons.Network.RequestType.Admin.CheckEmailDuplication()
                {
                    Email = txtAWS_CREATE_MGR_MAIL.Text
                };
                // The duplicate-mail check runs before any loading form is shown; a network
                // failure here goes to the catch below.
                var response = await _client.RequestAsync<SupportTool.Ixg.Commons.Network.RequestType.Admin.CheckEmailDuplication, SupportTool.Ixg.Commons.Network.ResponseType.Admin.CheckEmailDuplicationResponse>(request);
                if (response.Data.IsDuplicated == true)
                {
                    // Closing is requested here even though this path has not shown a loading form
                    // yet.
                    await this.CloseLoadingForm();
                    SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get("MSG_AWS_MAIL_DUPLICATED"));
                    return;
                }
                // The flag starts as false; CreateManageAccount passes true only after the user
                // accepts the existing-account prompt.
                await this.CreateManageAccount(false);
                // Setting DialogResult closes the modal dialog. This runs after
                // CreateManageAccount returns normally, whether it showed success, a server error,
                // or the user answered No.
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
        ///管理アカウントの作成
        /// </summary>
        private async Task CreateManageAccount(bool isConfirm)
        {
            // 処理中ダイアログ表示
            ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);

            // 言語取得
            var language = int.Parse(SupportTool.ConfigFiles.MainDataList.SupportData.Language);

            // 管理者アカウント登録リクエスト送信
            try
            {
                // The server replies with an HTTP-like StatusCode and a Data string that the
                // switch below maps to a message. For example, StatusCode 200 with Data "4"
                // selects the target-exists text and marks it for logging.
                var result = await _client.CreateManageAccountAsync(txtAWS_CREATE_MGR_ID.Text, txtAWS_CREATE_MGR_MAIL.Text, language, isConfirm, _propertyId);
                var message = string.Empty;
                var isOutputErrorLog = false;

                // Only a 200 reply is read by Data; any other status code falls to the generic
                // create-error message.
                if (result.StatusCode == STATUS_CODE_SUCCESS)
                {
                    // If Data matches none of the cases, message stays empty and isOutputErrorLog
                    // stays false, so an empty completion notice is shown.
                    switch (result.Data)
                    {
                        case CREATE_FAILURE:
                            message = SSConstLanguage.LanguageData.Get("MSG_AWS_MANAGER_CREATE_FAILURE");
                            isOutputErrorLog = true;
                            break;
                        case CREATE_SUCCESS:
                            message = SSConstLanguage.LanguageData.Get("MSG_AWS_MANAGER_CREATE_SUCCESS");
                            break;
                        // Example: a first call returns "2", and the user answers Yes, so a second
                        // call is sent with isConfirm true. If that returns "1", the success
                        // notice appears, all inside the recursive call.
                        case EXISTS_CONFIRM:
                            // The loading form is closed before the question box so it does not
                            // cover the prompt; the recursive call shows its own.
                            await this.CloseLoadingForm();
                            // 処理継続確認（はい、いいえ）
                            if (SSCommon.MessageQuestion(SSConstLanguage.LanguageData.Get("MSG_AWS_MANAGER_EXISTS_CONFIRM")) == DialogResult.Yes)
                            {
                                await this.CreateManageAccount(true);
                            }
                            // It returns either way so that the outer call does not show a second
                            // message or close the loading form again.
                            return;
                        // A grant-authority answer leaves isOutputErrorLog false, so it is shown
                        // as a completion notice, not an error.
                        case GRANT_AUTHORITY:
                            message = SSConstLanguage.LanguageData.Get("MSG_AWS_MANAGER_GRANT_AUTHORITY");
                            break;
                        case TARGET_EXISTS:
                            message = SSConstLanguage.LanguageData.Get("MSG_AWS_MANAGER_TARGET_EXISTS");
                            isOutputErrorLog = true;
                            break;
                        case CREATE_ERROR:
                            message = SSConstLanguage.LanguageData.Get("MSG_AWS_MANAGER_CREATE_ERROR");
                            isOutputErrorLog = true;
                            break;
                        case SERVER_ERROR:
                            message = SSConstLanguage.LanguageData.Get("MSG_AWS_DEFAULT_ERROR");
                            isOutputErrorLog = true;
                            break;
                    }
                }
                else
                {
                    message = SSConstLanguage.LanguageData.Get("MSG_AWS_MANAGER_CREATE_ERROR");
                    isOutputErrorLog = true;
                }
                // This single close covers every branch except "2", which closed its form earlier
                // and returned.
                await this.CloseLoadingForm();

                // 処理完了ダイアログ表示
                if (isOutputErrorLog)
                {
                    SSCommon.MessageError(message);
                    // The log records the raw status and Data, so unexpected server answers can be
                    // traced.
                    AppCommon.Logger.Error($@"AWSCreateManegerAccount Result:StatusCode={result.StatusCode} Data={result.Data}");
                }
                else
                {
                    SSCommon.MessageComplete(message);
                }
            }
            catch (SupportTool.Ixg.Commons.Network.AWSServerException ex)
            {
                // Only AWSServerException is handled here; other exceptions propagate to
                // btnCreate_Click's catch.
                AppCommon.Logger.Error(ex, ex.Message);
                await this.CloseLoadingForm();
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// 画面入力チェック
        /// </summary>
        /// <param name="errorMsg">エラーメッセージ</param>
        private bool IsInputValid(ref string errorMsg)
        {
            // ラベル＝入力欄をリストに設定してください
            List<InputCheckItem> checkItems = new List<InputCheckItem>();
            // Each entry pairs a label with its input box, presumably so ControlsInputCheck can
            // build messages from the label text.
            checkItems.Add(lblAWS_CREATE_MGR_ID, txtAWS_CREATE_MGR_ID, false, false);
            checkItems.Add(lblAWS_CREATE_MGR_MAIL, txtAWS_CREATE_MGR_MAIL, false, false);

            // 画面上の入力チェック
            var result = this.ControlsInputCheck(checkItems)?.FirstOrDefault();
            // The ?. and FirstOrDefault treat a null list or an empty list as "no error"; only the
            // first failing item is reported.
            if (result != null)
            {
                result.InputControl.Focus();
                errorMsg = result.ErrorMessage;
                return false;
            }

            return true;
        }

        /// <summary>
        /// キャンセルボタンクリックイベント
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog with Cancel and sends no request.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
