using Newtonsoft.Json;

namespace SupportTool.Ixg.Dialogs
{
    /// <summary>
    /// notification operate response
    /// </summary>
    [JsonObject]
    public class NotificationOperationResponse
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
        /// exist message
        /// </summary>
        public bool ExistMessage { get; set; }

        /// <summary>
        /// status
        /// </summary>
        [JsonProperty]
        public int Status { get; set; }
    }
}
