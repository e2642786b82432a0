using Newtonsoft.Json;

namespace SupportTool.Ixg.Dialogs
{
    /// <summary>
    /// notification check read room response
    /// </summary>
    [JsonObject]
    public class NotificationCheckReadRoomResponse
    {
        /// <summary>
        /// room id
        /// </summary>
        [JsonProperty]
        public long RoomID { get; set; }

        /// <summary>
        /// exist room check result
        /// </summary>
        [JsonProperty]
        public bool ExistRoom { get; set; }

        /// <summary>
        /// exist message check result
        /// </summary>
        [JsonProperty]
        public bool ExistMessage { get; set; }

        /// <summary>
        /// read date
        /// </summary>
        [JsonProperty]
        public long ReadDate { get; set; }

        /// <summary>
        /// read flag
        /// </summary>
        [JsonProperty]
        public int ReadFlag { get; set; }
    }
}
