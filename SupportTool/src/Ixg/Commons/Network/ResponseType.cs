/*
 * JSON response shapes for admin requests: the email duplicate result, the management API
 * information with its billing contract flag, a billing contract acceptance status, and the
 * gateway billing target status.
 */
namespace SupportTool.Ixg.Commons.Network.ResponseType.Admin
{
    using Newtonsoft.Json;

    /// <summary>
    /// メールアドレス重複確認結果
    /// </summary>
    [JsonObject]
    public class CheckEmailDuplicationResponse
    {
        [JsonProperty]
        public bool IsDuplicated { get; set; }
    }

    /// <summary>
    /// 管理API情報
    /// </summary>
    [JsonObject]
    public class GetManageApiInformationResponse
    {
        [JsonProperty]
        public bool RequireAcceptBillingContactDoc { get; set; }
    }

    /// <summary>
    /// 課金契約書の同意状況
    /// </summary>
    public enum EAcceptedStatus
    {
        NotAccepted = 0,
        Accepted = 1,
    }

    /// <summary>
    /// GWの課金対象確認結果
    /// </summary>
    [JsonObject]
    public class IsPayingTargetGwResponse
    {
        /// <summary>
        /// Json.NET reads an enum from its number or its name by default, so Billing 0 gives
        /// NotTarget and 1 gives Target.
        /// </summary>
        public enum EBillingStatus
        {
            NotTarget = 0,
            Target = 1,
        }

        [JsonProperty]
        public EBillingStatus Billing { get; set; }
    }
}
