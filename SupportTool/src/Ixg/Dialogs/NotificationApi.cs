/*
 * Response shapes that Newtonsoft.Json reads from the AWS calls. Each holds an int StatusCode and
 * a Data payload, typed as either a plain string or a string dictionary. AWSResponse and
 * AWSResponseWithDetail implement IAWSResponse and add AWSException, which receives the SDK error
 * object when the reply includes one. ParamRes carries only status and data.
 */
using Newtonsoft.Json;
using SupportTool.Ixg.Commons;
using System;
using System.Collections.Generic;

namespace SupportTool.Ixg.Dialogs
{
    /// <summary>
    /// AWSの返却値を格納するクラス
    /// </summary>
    [JsonObject()]
    public class ParamRes
    {
        /// <summary>
        /// ステータスコード
        /// </summary>
        [JsonProperty()]
        public int StatusCode { get; set; }
        /// <summary>
        /// データ
        /// </summary>
        [JsonProperty()]
        public string Data { get; set; }
    }

    /// <summary>
    /// AWSの返却値を格納するクラス
    /// </summary>
    [JsonObject()]
    public class AWSResponse : IAWSResponse
    {
        /// <summary>
        /// ステータスコード
        /// </summary>
        [JsonProperty()]
        public int StatusCode { get; set; }
        /// <summary>
        /// データ
        /// </summary>
        [JsonProperty()]
        public string Data { get; set; }

        /// <summary>
        /// AWS SDK exception
        /// </summary>
        [JsonProperty()]
        public AWSManageSiteException AWSException { get; set; }
    }

    /// <summary>
    /// AWSの返却値を格納するクラス
    /// </summary>
    [JsonObject()]
    public class AWSManageSiteException
    {
        /// <summary>
        /// JsonProperty without a name keeps the property name, so serializing this class writes
        /// these lower-case keys as they stand.
        /// </summary>
        [JsonProperty()]
        public string message { get; set; }

        [JsonProperty()]
        public string code { get; set; }

        /// <summary>
        /// Newtonsoft converts the JSON time string into this DateTime.
        /// </summary>
        [JsonProperty()]
        public DateTime time { get; set; }

        [JsonProperty()]
        public string requestId { get; set; }

        [JsonProperty()]
        public int statusCode { get; set; }

        [JsonProperty()]
        public bool retryable { get; set; }

        [JsonProperty()]
        public double retryDelay { get; set; }
    }

    /// <summary>
    /// Like AWSResponse, but Data is read as a key-value object, so a reply whose Data is a plain
    /// string fails to deserialize into this type.
    /// </summary>
    [JsonObject()]
    public class AWSResponseWithDetail : IAWSResponse
    {
        /// <summary>
        /// ステータスコード
        /// </summary>
        [JsonProperty()]
        public int StatusCode { get; set; }
        /// <summary>
        /// ダイアログデータ
        /// </summary>
        [JsonProperty()]
        public Dictionary<string, string> Data { get; set; }
        /// <summary>
        /// AWS SDK exception
        /// </summary>
        [JsonProperty()]
        public AWSManageSiteException AWSException { get; set; }
    }
}
