using Newtonsoft.Json;
using System.Collections.Generic;

namespace SupportTool.Ixg.Dialogs
{
    /// <summary>
    /// GetRoomAuthCodel返却Json
    /// </summary>
    [JsonObject()]
    public class GetRoomAuthCodeProgressResponse : IAWSResponse
    {
        /// <summary>
        /// Status Code
        /// </summary>
        [JsonProperty()]
        public int StatusCode { get; set; }

        /// <summary>
        /// RoomID-RoomAuthCode pair
        /// </summary>
        [JsonProperty()]
        public GetRoomAuthCodeProgressResponseDetail Data { get; set; }


        /// <summary>
        /// AWS SDK exception
        /// </summary>
        [JsonProperty()]
        public AWSManageSiteException AWSException { get; set; }
    }

    /// <summary>
    /// GetRoomAuthCodel返却Json
    /// </summary>
    [JsonObject()]
    public class GetRoomAuthCodeProgressResponseDetail
    {
        /// <summary>
        /// 進捗
        /// </summary>
        [JsonProperty()]
        public int Progress { get; set; }
        /// <summary>
        /// 部屋一覧
        /// </summary>
        [JsonProperty()]
        public List<int> RoomIDList { get; set; }
        /// <summary>
        /// 戸別認証コードリスト
        /// </summary>
        [JsonProperty()]
        public List<string> RoomAuthCodeList { get; set; }
    }
}
