namespace SupportTool.Ixg.Dialogs
{
    using Newtonsoft.Json;

    /// <summary>
    /// クラウドAPI返却Jsonの共通項目
    /// </summary>
    public interface IAWSResponse
    {
        /// <summary>
        /// Status Code
        /// </summary>
        int StatusCode { get; set; }

        /// <summary>
        /// AWS SDK exception (set when the server failed the request)
        /// </summary>
        AWSManageSiteException AWSException { get; set; }
    }

    /// <summary>
    /// Json Aws API postデータ (Funcはリクエストクラス名)
    /// </summary>
    [JsonObject]
    public class RequestCommonParams<T>
    {
        [JsonProperty]
        public int PropertyID { get; set; }

        [JsonProperty]
        public string Func { get; set; }

        [JsonProperty]
        public T Data { get; set; }
    }

    /// <summary>
    /// AWS返却Json
    /// </summary>
    [JsonObject]
    public class ResponseCommonParams<T> : IAWSResponse
    {
        [JsonProperty]
        public int StatusCode { get; set; }

        [JsonProperty]
        public T Data { get; set; }

        [JsonProperty]
        public AWSManageSiteException AWSException { get; set; }
    }

    /// <summary>
    /// 課金対象者
    /// </summary>
    public enum EPayer
    {
        NotSet = 0,
        Constructor = 1,
        Manager = 2,
    }

    /// <summary>
    /// 費用の要否
    /// </summary>
    public enum ERequireCost
    {
        NotNeedPayment = 0,
        NeedPayment = 1,
    }

    /// <summary>
    /// 契約書の変更有無
    /// </summary>
    public enum EContractChangeStatus
    {
        NotChanged = 0,
        Changed = 1,
    }

    /// <summary>
    /// アップロードデータのフォーマットバージョン
    /// </summary>
    public enum ERequestMobileDataVersion
    {
        Phase1A = 1,
    }

    /// <summary>
    /// モバイルからの部屋呼出可否
    /// </summary>
    public enum ERoomCallFlag
    {
        CanNotCall = 0,
        CanCall = 1,
    }
}
