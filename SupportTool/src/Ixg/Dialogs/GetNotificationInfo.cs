/*
 * Defines the JSON shapes for a notification-info exchange: the request carries a function name
 * plus a language code and tool version, and the response carries a status code, a message with
 * its kind, and an exception object under the IAWSResponse contract.
 */
namespace SupportTool.Ixg.Dialogs
{
    using System;
    using Newtonsoft.Json;

    #region パラメータ

    [JsonObject]
    public class GetNotificationInfoParam
    {
        [JsonProperty]
        public string Func { get; set; }

        [JsonProperty]
        public GetNotificationInfoParamDetail Data { get; set; }
    }

    [JsonObject]
    public class GetNotificationInfoParamDetail
    {
        [JsonProperty]
        public int Language { get; set; }

        [JsonProperty]
        public string SupportToolVersion { get; set; }
    }

    #endregion

    #region レスポンス

    [JsonObject]
    public class GetNotificationInfoResponse : IAWSResponse
    {
        [JsonProperty]
        public int StatusCode { get; set; }

        [JsonProperty]
        public GetNotificationInfoResponseDetail Data { get; set; }

        [JsonProperty]
        public AWSManageSiteException AWSException { get; set; }
    }

    [JsonObject]
    public class GetNotificationInfoResponseDetail
    {
        /// <summary>
        /// Numbering starts at zero, so None is the value a response keeps when MessageKind is
        /// absent from the JSON.
        /// </summary>
        public enum EMessageKind
        {
            None,
            Information,
            Warning,
        }

        [JsonProperty]
        public EMessageKind MessageKind { get; set; }

        [JsonProperty]
        public string Message { get; set; }
    }

    #endregion
}
