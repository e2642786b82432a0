namespace SupportTool.Ixg.Dialogs
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// notification send request
    /// </summary>
    [JsonObject]
    public class NotificationSendRequest
    {
        /// <summary>
        /// property id
        /// </summary>
        [JsonProperty]
        public int PropertyID { get; set; }

        /// <summary>
        /// function
        /// </summary>
        [JsonProperty]
        public string Func { get; set; } = "SendMessage";

        /// <summary>
        /// notification send detail request
        /// </summary>
        [JsonProperty]
        public NotificationSendDetailRequest Data { get; set; } = new NotificationSendDetailRequest();
    }

    /// <summary>
    /// notification send detail request
    /// </summary>
    [JsonObject]
    public class NotificationSendDetailRequest
    {
        /// <summary>
        /// message kind
        /// </summary>
        [JsonProperty]
        public int MessageKind { get; set; }

        /// <summary>
        /// room id
        /// </summary>
        [JsonProperty]
        public List<long> RoomIDList { get; set; }

        /// <summary>
        /// message id
        /// </summary>
        [JsonProperty]
        public int MessageID { get; set; }

        /// <summary>
        /// subject
        /// </summary>
        [JsonProperty]
        public string Subject { get; set; }

        /// <summary>
        /// memo
        /// </summary>
        [JsonProperty]
        public string Memo { get; set; }

        /// <summary>
        /// image
        /// </summary>
        [JsonProperty]
        public string Image { get; set; }
    }
}
