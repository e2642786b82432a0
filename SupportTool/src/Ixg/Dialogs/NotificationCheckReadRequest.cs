/*
 * Request body for the read-check call, serialized by Json.NET. It carries the property ID, a
 * preset function name, and a data part holding the message and room IDs.
 */
namespace SupportTool.Ixg.Dialogs
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    /// <summary>
    /// 既読確認要求
    /// </summary>
    [JsonObject]
    public class NotificationCheckReadRequest
    {
        [JsonProperty]
        public int PropertyID { get; set; }

        /// <summary>
        /// Preset so a new request names its cloud function without the caller setting it.
        /// </summary>
        [JsonProperty]
        public string Func { get; set; } = "CheckReadMessage";

        [JsonProperty]
        public NotificationCheckReadDetailRequest Data { get; set; } = new NotificationCheckReadDetailRequest();
    }

    [JsonObject]
    public class NotificationCheckReadDetailRequest
    {
        [JsonProperty]
        public int MessageIDList { get; set; }

        [JsonProperty]
        public List<long> RoomIDList { get; set; } = new List<long>();
    }
}
