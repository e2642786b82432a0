using System;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace SupportTool.Ixg.Commons.Network
{
    /// <summary>
    /// Wraps a cloud sign-in failure as a code string, so the message shown to the user is chosen
    /// by code rather than by the text of the inner exception.
    /// </summary>
    [Serializable]
    public class AWSServerException : Exception
    {
        /// <summary>
        /// NORVEVIA のデフォルトのエラー
        /// </summary>
        public const string CODE_NORVEVIA_DEFAULT_EXCEPTION = "NorveviaDefaultException";

        /// <summary>
        /// NORVEVIA のネットワーク エラー
        /// </summary>
        public const string CODE_NORVEVIA_NETWORK_EXCEPTION = "NorveviaNetworkException";

        /// <summary>
        /// AWS のメールアドレスエラー
        /// </summary>
        public const string CODE_AWS_INVALID_EMAIL_ROLE_ACCESS_POLICY_EXCEPTION = "InvalidEmailRoleAccessPolicyException";

        /// <summary>
        /// AWS のパスワードエラー
        /// </summary>
        public const string CODE_AWS_INVALID_PASSWORD_EXCEPTION = "InvalidPasswordException";

        /// <summary>
        /// ユーザ名が存在している単語。
        /// </summary>
        public const string CODE_AWS_USERNAME_EXISTS_EXCEPTION = "UsernameExistsException";

        /// <summary>
        /// ユーザ名とパスワードが一致しないことを示す単語。
        /// </summary>
        public const string CODE_AWS_NOT_AUTHORIZED_EXCEPTION = "NotAuthorizedException";

        /// <summary>
        /// ユーザ名が存在しない場合の単語。
        /// </summary>
        public const string CODE_AWS_USER_NOT_FOUND_EXCEPTION = "UserNotFoundException";

        /// <summary>
        /// 検証コードが一致しないことを示す単語。
        /// </summary>
        public const string CODE_AWS_CODE_MISMATCH_EXCEPTION = "CodeMismatchException";

        /// <summary>
        /// メッセージに詳細情報の付加が必要か判定する。
        /// </summary>
        /// <param name="code">エラーコード。</param>
        /// <returns>詳細情報が必要な場合は<c>true</c>。</returns>
        public static bool IsDetailRequires(string code)
        {
            // A null or empty code has no fixed message, so it never gets the extra error-code
            // lines appended.
            if (string.IsNullOrEmpty(code))
            {
                return false;
            }

            // Codes listed here already have a dedicated message; any other non-empty code gets
            // the service error code and text appended.
            switch (code)
            {
                case CODE_AWS_USERNAME_EXISTS_EXCEPTION:
                case CODE_AWS_INVALID_EMAIL_ROLE_ACCESS_POLICY_EXCEPTION:
                case CODE_AWS_INVALID_PASSWORD_EXCEPTION:
                case CODE_AWS_NOT_AUTHORIZED_EXCEPTION:
                case CODE_AWS_USER_NOT_FOUND_EXCEPTION:
                case CODE_AWS_CODE_MISMATCH_EXCEPTION:
                case CODE_NORVEVIA_DEFAULT_EXCEPTION:
                case CODE_NORVEVIA_NETWORK_EXCEPTION:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// エラーコード。
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// The base message is empty because Message is overridden and built from Code on every
        /// read.
        /// </summary>
        public AWSServerException(string code, Exception inner) : base("", inner)
        {
            Code = code;
        }

        public AWSServerException(string code) : base("")
        {
            Code = code;
        }

        /// <summary>
        /// メッセージ。
        /// </summary>
        public override string Message
        {
            get
            {
                // The extra detail comes only from an AmazonServiceException; any other inner
                // exception yields the plain message.
                var innerException = InnerException as Amazon.Runtime.AmazonServiceException;

                if (IsDetailRequires(Code) && innerException != null)
                {
                    return GetMessage(Code) +
                        "\n" + SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_AWS_ERR_CODE") + innerException.ErrorCode +
                        "\n" + SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_AWS_ERR_MSG") + innerException.Message + "\n";
                }
                else
                {
                    return GetMessage(Code);
                }
            }
        }

        /// <summary>
        /// エラーメッセージを返す。
        /// </summary>
        /// <param name="code">エラーコード。</param>
        /// <returns>エラーコードに該当するメッセージ。</returns>
        public string GetMessage(string code)
        {
            // With no code, a WebException two levels down (inside a service exception) is
            // reported as a connection failure, and anything else falls back to the default
            // message.
            if (string.IsNullOrEmpty(code))
            {
                if (InnerException != null && InnerException is Amazon.Runtime.AmazonServiceException && InnerException.InnerException != null)
                {
                    var innerException = InnerException.InnerException;

                    if (innerException is System.Net.WebException)
                    {
                        return SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_AWS_CONNECT_FAILED");
                    }
                }

                return SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_AWS_DEFAULT_ERROR");
            }

            switch (code)
            {
                // ユーザ名が存在しています。
                case CODE_AWS_USERNAME_EXISTS_EXCEPTION:
                    return SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_AWS_USERNAME_EXISTS_EXCEPTION");

                // ユーザ名が有効な E メールアドレスではありません。
                case CODE_AWS_INVALID_EMAIL_ROLE_ACCESS_POLICY_EXCEPTION:
                    return SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_AWS_INVALID_EMAIL_ROLE_ACCESS_POLICY_EXCEPTION");

                // パスワードが許可規定に準拠していません。
                case CODE_AWS_INVALID_PASSWORD_EXCEPTION:
                    return SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_AWS_INVALID_PASSWORD_EXCEPTION");

                // ユーザー名とパスワードが一致しない。ユーザーが存在しません。
                case CODE_AWS_NOT_AUTHORIZED_EXCEPTION:
                // Wrong password and unknown user share one message, so the screen does not reveal
                // which of the two was wrong.
                case CODE_AWS_USER_NOT_FOUND_EXCEPTION:
                    return SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_AWS_ID_PASS_MISMATCH");

                // 検証コードが一致しません。
                case CODE_AWS_CODE_MISMATCH_EXCEPTION:
                    return SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_AWS_CODE_MISMATCH");

                // NORVEVIA のネットワークエラー
                case CODE_NORVEVIA_NETWORK_EXCEPTION:
                    return SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_AWS_CONNECT_FAILED");

                default:
                    return SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_AWS_DEFAULT_ERROR");
            }
        }
    }

    /// <summary>
    /// Caches the first client that signs in, so later calls reuse that session without showing the
    /// login dialog again.
    /// </summary>
    public class AwsSessionInfo
    {
        private AWSServerClient _client;

        public AWSServerClient ClientGet(System.Windows.Forms.Form owner, ConfigFiles.SupportSoftData.EOperationMode operationMode)
        {
            if (_client != null)
            {
                return _client;
            }

            using (var loginDialog = new SupportTool.Ixg.Dialogs.AWSLogin(operationMode))
            {
                // Cancelling leaves the cache empty, so the next call shows the login dialog
                // again.
                if (loginDialog.ShowDialog(owner) != System.Windows.Forms.DialogResult.OK)
                {
                    // ユーザーによる中止を意味するため失敗扱いにしない
                    return null;
                }

                _client = loginDialog.AWSClient;

                return _client;
            }
        }
    }
}
