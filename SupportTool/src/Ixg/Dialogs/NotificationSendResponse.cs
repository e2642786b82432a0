using Newtonsoft.Json;

namespace SupportTool.Ixg.Dialogs
{
    /// <summary>
    /// notification send response
    /// </summary>
    [JsonObject]
    public class NotificationSendResponse
    {
        /// <summary>
        /// room id
        /// </summary>
        [JsonProperty]
        public long RoomID { get; set; }

        /// <summary>
        /// exist room
        /// </summary>
        [JsonProperty]
        public bool ExistRoom { get; set; }

        /// <summary>
        /// status
        /// </summary>
        [JsonProperty]
        public int Status { get; set; }
    }
}
