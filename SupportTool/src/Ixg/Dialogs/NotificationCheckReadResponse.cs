/*
 * Response to the read-check call: whether the message exists, plus per-room read information.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SupportTool.Ixg.Dialogs
{
    /// <summary>
    /// 既読確認応答
    /// </summary>
    [JsonObject]
    public class NotificationCheckReadResponse
    {
        [JsonProperty]
        public bool ExistsMessage { get; set; }

        [JsonProperty]
        public List<NotificationCheckReadRoomResponse> NotificationDateInfo { get; set; }
    }
}
