/*
 * Sends sign-in and data requests to a cloud server and turns their failures into coded exceptions
 * that pick a localized message. AWSServerClient posts each request to a path under the configured
 * server URL. Sign-in calls keep the latest access token the server returns, and every later
 * request sends it as a Bearer header. A rejected HTTP request or a network failure becomes an
 * AWSServerException whose Code selects the text through GetMessage. An error code in an otherwise
 * successful API response is raised the same way. AwsSessionInfo shows the login dialog once and
 * then hands out the client that signed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Threading.Tasks;
using System.Windows.Forms;
using Amazon.CognitoIdentityProvider.Model;
using Amazon.Extensions.CognitoAuthentication;
using Amazon.Runtime;
using DravoDex.Net.Web.Cgi.Serializer;
using Newtonsoft.Json;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.Commons.Extension;
using SupportTool.Ixg.Dialogs;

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

            // Any other non-empty code returns true here, including codes the server makes up that
            // have no dedicated message.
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
            // Code can be null or empty; GetMessage then looks at InnerException to choose between
            // the connection-failure and default texts.
            Code = code;
        }

        /// <summary>
        /// PostAsync uses this constructor for an error code found in a response body; with no
        /// inner exception, Message never gets the detail lines.
        /// </summary>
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

                // Example: Code "SomeOtherCode" with an inner AmazonServiceException gives the
                // default message, then the error-code line, then the error-text line. Code
                // "NotAuthorizedException" gives only the ID/password mismatch text, because
                // IsDetailRequires returns false for it.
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
                // _SendAsync builds this shape for rejected requests, an AmazonServiceException
                // wrapping the original WebException. A bare WebException inner with an empty code
                // skips this branch.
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
        /// <summary>
        /// Held per AwsSessionInfo instance; nothing here ever clears it, so a signed-in client
        /// stays cached for the life of the instance.
        /// </summary>
        private AWSServerClient _client;

        public AWSServerClient ClientGet(System.Windows.Forms.Form owner, SupportTool.ConfigFiles.SupportSoftData.EOperationMode operationMode)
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

                // AWSClient is read before the using block disposes the dialog.
                _client = loginDialog.AWSClient;

                return _client;
            }
        }
    }

    /// <summary>
    /// Client of the mobile-linking cloud server at SupportSoftData.CloudServerUrl. Sign-in requests
    /// go to "auth/{action}" as JSON, data requests to "api" through AwsCgiSerializerJsonEncryption;
    /// after sign-in every request carries the user's access token.
    /// </summary>
    public class AWSServerClient
    {
        /// <summary>
        /// Null until a sign-in action returns a token; while null, _SendAsync sends no
        /// Authorization header.
        /// </summary>
        private string _accessToken;

        #region サインイン
        public async Task<AuthFlowResponse> LoginAsync(string userId, string password)
        {
            var result = await _AuthAsync("Login", new _AuthRequest { UserID = userId, Password = password });
            // A null ChallengeName from the server stays null rather than being wrapped in
            // ChallengeNameType. SessionID is passed through unchanged for the follow-up challenge
            // call.
            return new AuthFlowResponse { SessionID = result.SessionID, ChallengeName = result.ChallengeName == null ? null : new ChallengeNameType(result.ChallengeName) };
        }

        public Task RespondToNewPasswordRequiredRequestAsync(string userId, string sessionId, string newPassword)
        {
            return _AuthAsync("RespondToNewPasswordRequired", new _AuthRequest { UserID = userId, Session = sessionId, NewPassword = newPassword });
        }

        public Task<GetUserResponse> GetUserDetailAsync()
        {
            // Goes straight to _SendAsync rather than _AuthAsync, so the reply never changes the
            // stored token. The empty request body means the stored token is the only thing that
            // identifies the user.
            return _SendAsync<GetUserResponse>("auth/GetUser", new CgiSerializerJson(), new _AuthRequest());
        }

        public Task ConfirmEmailAsync(string code)
        {
            return _AuthAsync("VerifyEmail", new _AuthRequest { Code = code });
        }

        public Task ChangePasswordAsync(string oldPassword, string newPassword)
        {
            return _AuthAsync("ChangePassword", new _AuthRequest { Password = oldPassword, NewPassword = newPassword });
        }

        public Task ChangeMailAsync(string mailAddress)
        {
            return _AuthAsync("ChangeEmail", new _AuthRequest { Email = mailAddress });
        }

        public Task ResendChangeMailVerificationCodeAsync()
        {
            // Sends an empty body; the server can only know the user from the stored access token.
            return _AuthAsync("ResendEmailCode", new _AuthRequest());
        }

        public Task SignupAsync(string userId, string password, string mailAddress, string language)
        {
            return _AuthAsync("SignUp", new _AuthRequest { UserID = userId, Password = password, Email = mailAddress, Language = language });
        }

        public Task ActivateAsync(string userId, string code)
        {
            return _AuthAsync("ConfirmSignUp", new _AuthRequest { UserID = userId, Code = code });
        }

        public Task ForgetPasswordAsync(string userId)
        {
            return _AuthAsync("ForgotPassword", new _AuthRequest { UserID = userId });
        }

        public Task ConfirmForgotPasswordAsync(string userId, string code, string newPassword)
        {
            return _AuthAsync("ConfirmForgotPassword", new _AuthRequest { UserID = userId, Code = code, NewPassword = newPassword });
        }
        #endregion

        #region API
        /// <summary>
        /// リクエストを送信する。サーバーが例外を返した場合はAWSServerExceptionとする。
        /// </summary>
        public async Task<T> PostAsync<T>(object request)
        {
            // Data calls use the encrypting serializer, while sign-in calls use plain
            // CgiSerializerJson.
            var response = await _SendAsync<T>("api", new AwsCgiSerializerJsonEncryption(), request);
            // Only response types that implement IAWSResponse are checked. Any other T is returned
            // as is, even when the server reported a problem inside it.
            if (response is IAWSResponse awsResponse && awsResponse.AWSException != null)
            {
                throw new AWSServerException(awsResponse.AWSException.code);
            }
            return response;
        }

        public Task<ResponseCommonParams<TRes>> RequestAsync<TReq, TRes>(TReq request)
        {
            // Property ID 0 is sent for requests not tied to a property.
            return RequestAsync<TReq, TRes>(0, request);
        }

        /// <summary>
        /// リクエストクラス名をFuncとして送信する。
        /// </summary>
        public Task<ResponseCommonParams<TRes>> RequestAsync<TReq, TRes>(int propertyId, TReq request)
        {
            // Func is Type.Name of TReq, the simple name without namespace. A generic type yields
            // its arity form, for example List`1.
            return PostAsync<ResponseCommonParams<TRes>>(new RequestCommonParams<TReq> { PropertyID = propertyId, Func = typeof(TReq).Name, Data = request });
        }

        public Task<GetPropertyListResponse> GetPropertyListAsync()
        {
            return PostAsync<GetPropertyListResponse>(new AwsApiParam { Func = "GetPropertyList" });
        }

        public async Task<int> GetNextPropertyIDAsync()
        {
            // The Data text must be a plain integer; int.Parse throws FormatException otherwise
            // and OverflowException when it is out of Int32 range.
            return int.Parse((await PostAsync<AWSResponse>(new AwsApiParam { Func = "GetNextPropertyID" })).Data);
        }

        /// <summary>
        /// 室認証コードを取得する。サーバーは発行を受け付けた後に作成するので、進捗が0(作成中)の間は待つ。
        /// </summary>
        public async Task<GetRoomAuthCodeResponse> GetRoomAuthCodeAsync(int propertyId, List<long> roomIds)
        {
            // The first post only starts creation; its response is discarded apart from the error
            // check in PostAsync.
            await PostAsync<AwsGetRoomAuthCodeResponse>(new AwsGetRoomAuthCodeParam { PropertyID = propertyId, Func = "GetRoomAuthCode", Data = roomIds });
            GetRoomAuthCodeProgressResponse progress;
            // Polls once a second while Progress equals 0. A null Data makes the comparison false,
            // which ends the loop, and the result then carries a null Data.
            while ((progress = await PostAsync<GetRoomAuthCodeProgressResponse>(new AwsGetRoomAuthCodeProgressParam { PropertyID = propertyId, Func = "GetRoomAuthCodeProgress" })).Data?.Progress == 0)
            {
                await Task.Delay(1000);
            }
            return new GetRoomAuthCodeResponse
            {
                StatusCode = progress.StatusCode,
                Data = progress.Data?.RoomIDList.Zip(progress.Data.RoomAuthCodeList, (id, code) => new RoomIdAuthCodePair { RoomID = id, RoomAuthCode = code }).ToList(),
            };
        }

        public Task<AWSResponseWithDetail> UploadSettingFileAsync(int propertyId, RequestMobileData data)
        {
            return PostAsync<AWSResponseWithDetail>(new RequestCommonParams<RequestMobileData> { PropertyID = propertyId, Func = "UploadSettingFile", Data = data });
        }

        public Task<AWSResponseWithDetail> GetUploadProgressAsync(int propertyId)
        {
            return PostAsync<AWSResponseWithDetail>(new AwsApiParam { PropertyID = propertyId, Func = "GetUploadProgress" });
        }

        public Task<AWSResponse> CreateManageAccountAsync(string userId, string mailAddress, int language, bool confirm, string propertyId)
        {
            // The Data = { ... } initializer sets members on the object Data already holds rather
            // than creating a new one. propertyId is a string here and int.Parse throws if it is
            // not an integer.
            return PostAsync<AWSResponse>(new CreateManagerAccountParam { PropertyID = int.Parse(propertyId), Func = "CreateManageAccount", Data = { UserID = userId, MailAddress = mailAddress, Language = language, Confirm = confirm } });
        }

        public Task<AWSResponse> DeleteManageAccountAsync(string propertyId, string userId)
        {
            // Same pattern as CreateManageAccountAsync: a string property ID parsed with
            // int.Parse, and UserID set on the existing Data object.
            return PostAsync<AWSResponse>(new DeleteManageAccountParam { PropertyID = int.Parse(propertyId), Func = "DeleteManageAccount", Data = { UserID = userId } });
        }

        public Task<AWSResponse> GetLatestConsentDocForManagerAsync(int language)
        {
            return PostAsync<AWSResponse>(new AwsGetLatestConsentDocForManagerParam { Func = "GetLatestConsentDocForManager", Data = new AwsGetLatestConsentDocForManagerParamDetail { Language = language } });
        }

        /// <summary>
        /// 解約する。部屋ごとに新しい室認証コードが返る。
        /// </summary>
        public Task<AwsLeaveResponse> LeaveAsync(int propertyId, List<long> roomIds)
        {
            return PostAsync<AwsLeaveResponse>(new AwsLeaveParam { PropertyID = propertyId, Func = "Leave", Data = roomIds });
        }

        /// <summary>
        /// 室認証コードの後ろに付ける乱数の数字列を作成する。
        /// </summary>
        public static string CreateTrailingCode(int length)
        {
            // A fresh generator is created for each call and disposed once the string is made.
            using (var random = RandomNumberGenerator.Create())
            {
                return random.GetNumber(length);
            }
        }
        #endregion

        #region 送信
        private async Task<_AuthResult> _AuthAsync(string action, _AuthRequest request)
        {
            var result = await _SendAsync<_AuthResult>("auth/" + action, new CgiSerializerJson(), request);
            // Actions whose reply has no AccessToken keep the previous token. For example,
            // VerifyEmail after Login still sends the token from Login.
            _accessToken = result.AccessToken ?? _accessToken;
            return result;
        }

        private async Task<T> _SendAsync<T>(string path, ICgiSerializer serializer, object body)
        {
            var data = MainDataList.SupportData;
            // Relative URI resolution applies. If CloudServerUrl ends in a slash, "auth/Login" is
            // appended after its last segment; without the slash, that last segment is replaced.
            var request = WebRequest.CreateHttp(new Uri(new Uri(data.CloudServerUrl), path));
            request.Method = "POST";
            request.ContentType = serializer.ContentType;
            if (_accessToken != null)
            {
                // Sent on every path, including the auth actions, once any token is held.
                request.Headers[HttpRequestHeader.Authorization] = "Bearer " + _accessToken;
            }
            // UseProxy is compared with true, so a null setting means no proxy.
            if (data.UseProxy == true)
            {
                // A null ProxyPort is passed as 0.
                request.Proxy = new WebProxy(data.ProxyHost, data.ProxyPort ?? 0) { Credentials = new NetworkCredential(data.ProxyID, data.ProxyPassword) };
            }
            try
            {
                // The request body is fully written and the stream closed before the response is
                // requested.
                using (var stream = await request.GetRequestStreamAsync())
                {
                    await serializer.RequestToStreamAsync(stream, body);
                }
                using (var response = await request.GetResponseAsync())
                using (var stream = response.GetResponseStream())
                {
                    // Only WebException is caught below; exceptions from the serializers or from
                    // URI construction reach the caller unwrapped.
                    return await serializer.StreamToResponseAsync<T>(stream);
                }
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse response)
            {
                // 拒否された場合、サーバーは {"__type": エラーコード, "message": 内容} を返す
                var error = new CgiSerializerJson().StreamToResponse<_Error>(response.GetResponseStream());
                // The server's "__type" becomes both the AWSServerException Code and the
                // AmazonServiceException ErrorCode, and the HTTP status is kept on the inner
                // exception. Message can therefore add the server's code and text when the code
                // has no dedicated message.
                throw new AWSServerException(error.Type, new AmazonServiceException(error.Message, ex, ErrorType.Sender, error.Type, null, response.StatusCode));
            }
            catch (WebException ex)
            {
                // A WebException without an HTTP response (for example a refused connection or a
                // name-lookup failure) is reported with the network code, which maps to the
                // connection-failed text.
                throw new AWSServerException(AWSServerException.CODE_NORVEVIA_NETWORK_EXCEPTION, ex);
            }
        }

        /// <summary>
        /// Serialized as JSON; properties left null are still part of the object sent with each
        /// auth action.
        /// </summary>
        [JsonObject]
        private class _AuthRequest
        {
            public string UserID { get; set; }
            public string Password { get; set; }
            public string NewPassword { get; set; }
            public string Email { get; set; }
            public string Code { get; set; }
            public string Session { get; set; }
            public string Language { get; set; }
        }

        /// <summary>
        /// Filled from each auth reply; only Login reads ChallengeName and SessionID.
        /// </summary>
        private class _AuthResult
        {
            public string AccessToken { get; set; }
            public string ChallengeName { get; set; }
            public string SessionID { get; set; }
        }

        private class _Error
        {
            /// <summary>
            /// The JsonProperty names map the server's lower-case and underscore-prefixed keys onto
            /// these properties.
            /// </summary>
            [JsonProperty("__type")]
            public string Type { get; set; }

            [JsonProperty("message")]
            public string Message { get; set; }
        }
        #endregion
    }
}
