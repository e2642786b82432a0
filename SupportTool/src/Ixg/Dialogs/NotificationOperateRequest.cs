namespace SupportTool.Ixg.Dialogs
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// notification operate request
    /// </summary>
    [JsonObject]
    public class NotificationOperateRequest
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
        public string Func { get; set; } = "OperateMessage";

        /// <summary>
        /// notification operate detail request
        /// </summary>
        [JsonProperty]
        public NotificationOperateDetailRequest Data { get; set; } = new NotificationOperateDetailRequest();
    }

    /// <summary>
    /// notification operate detail request
    /// </summary>
    [JsonObject]
    public class NotificationOperateDetailRequest
    {
        /// <summary>
        /// message kind
        /// </summary>
        [JsonProperty]
        public int MessageKind { get; set; }

        /// <summary>
        /// operation kind
        /// </summary>
        [JsonProperty]
        public int OperationKind { get; set; }

        /// <summary>
        /// room id
        /// </summary>
        [JsonProperty]
        public List<long> RoomIDList { get; set; } = new List<long>();

        /// <summary>
        /// message id
        /// </summary>
        [JsonProperty]
        public int MessageID { get; set; }
    }
}
