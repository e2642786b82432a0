namespace SupportTool.Ixg.Commons.Network.RequestType.Admin
{
    using Newtonsoft.Json;
    using SupportTool.Ixg.Dialogs;

    // AWSServerClient.RequestAsync sends each of these as Data, with the class name as Func.

    /// <summary>
    /// メールアドレス重複確認
    /// </summary>
    [JsonObject]
    public class CheckEmailDuplication
    {
        [JsonProperty]
        public string Email { get; set; }
    }

    /// <summary>
    /// 管理API情報取得
    /// </summary>
    [JsonObject]
    public class GetManageApiInformation
    {
    }

    /// <summary>
    /// 課金契約書の同意状況取得
    /// </summary>
    [JsonObject]
    public class IsAcceptedBillingContractDoc
    {
    }

    /// <summary>
    /// 最新の課金契約書取得
    /// </summary>
    [JsonObject]
    public class GetLatestBillingContractDocForManager
    {
        [JsonProperty]
        public int Language { get; set; }

        [JsonProperty]
        public EPayer Payer { get; set; }
    }

    /// <summary>
    /// 課金契約書への同意
    /// </summary>
    [JsonObject]
    public class AcceptBillingContractDoc
    {
        [JsonProperty]
        public PropertyInfoDetail PropertyInfo { get; set; }
    }

    /// <summary>
    /// GWの課金対象確認
    /// </summary>
    [JsonObject]
    public class IsPayingTargetGw
    {
        [JsonProperty]
        public string MacAddress { get; set; }

        [JsonProperty]
        public string SerialNo { get; set; }
    }
}
