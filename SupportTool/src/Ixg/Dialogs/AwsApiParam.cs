namespace SupportTool.Ixg.Dialogs
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Json Aws API postデータ
    /// </summary>
    [JsonObject]
    public class AwsApiParam
    {
        /// <summary>
        /// 物件ID
        /// </summary>
        [JsonProperty]
        public int PropertyID { get; set; }

        /// <summary>
        /// リクエスト名
        /// </summary>
        [JsonProperty]
        public string Func { get; set; }

        /// <summary>
        /// データ
        /// </summary>
        [JsonProperty]
        public Dictionary<string, string> Data { get; set; }
    }

    /// <summary>
    /// Json Aws API postデータ
    /// </summary>
    [JsonObject]
    public class AwsGetRoomAuthCodeParam
    {
        /// <summary>
        /// 物件ID
        /// </summary>
        [JsonProperty]
        public int PropertyID { get; set; }

        /// <summary>
        /// リクエスト名
        /// </summary>
        [JsonProperty]
        public string Func { get; set; }

        /// <summary>
        /// データ
        /// </summary>
        [JsonProperty]
        public List<long> Data { get; set; }
    }

    /// <summary>
    /// Json Aws API postデータ
    /// </summary>
    [JsonObject]
    public class AwsGetRoomAuthCodeProgressParam
    {
        /// <summary>
        /// 物件ID
        /// </summary>
        [JsonProperty]
        public int PropertyID { get; set; }

        /// <summary>
        /// リクエスト名
        /// </summary>
        [JsonProperty]
        public string Func { get; set; }
    }

    /// <summary>
    /// Json Aws API postデータ
    /// </summary>
    [JsonObject]
    public class AwsLeaveParam : AwsGetRoomAuthCodeParam
    {
    }

    /// <summary>
    /// Json Aws API postデータ
    /// </summary>
    [JsonObject]
    public class AwsGetLatestConsentDocForManagerParam
    {
        /// <summary>
        /// 物件ID
        /// </summary>
        [JsonProperty]
        public int PropertyID { get; set; }

        /// <summary>
        /// リクエスト名
        /// </summary>
        [JsonProperty]
        public string Func { get; set; }

        /// <summary>
        /// データ
        /// </summary>
        [JsonProperty]
        public AwsGetLatestConsentDocForManagerParamDetail Data { get; set; }
    }

    /// <summary>
    /// Json Aws API postデータ
    /// </summary>
    [JsonObject]
    public class AwsGetLatestConsentDocForManagerParamDetail
    {
        /// <summary>
        /// 言語
        /// </summary>
        [JsonProperty]
        public int Language { get; set; }
    }

    /// <summary>
    /// Each pair links one room to its authorization code. It is deserialized from the Data list of
    /// GetRoomAuthCodeResponse.
    /// </summary>
    [JsonObject()]
    public class RoomIdAuthCodePair
    {
        /// <summary>
        /// This is an int, while the room IDs sent in AwsGetRoomAuthCodeParam.Data are long. An ID
        /// above int.MaxValue in a reply makes deserialization throw.
        /// </summary>
        [JsonProperty()]
        public int RoomID { get; set; }

        /// <summary>
        /// This is kept as a string, so any formatting or leading zeros in the code come through
        /// unchanged.
        /// </summary>
        [JsonProperty()]
        public string RoomAuthCode { get; set; }
    }


    /// <summary>
    /// GetRoomAuthCodeAWS返却Json
    /// </summary>
    [JsonObject()]
    public class AwsGetRoomAuthCodeResponse:IAWSResponse
    {
        /// <summary>
        /// Status Code
        /// </summary>
        [JsonProperty()]
        public int StatusCode { get; set; }

        /// <summary>
        /// AWS SDK exception
        /// </summary>
        [JsonProperty()]
        public AWSManageSiteException AWSException { get; set; }

    }
}
