using Newtonsoft.Json;
using System.Collections.Generic;

namespace SupportTool.Ixg.Dialogs
{
    /// <summary>
    /// GetRoomAuthCodel返却Json
    /// </summary>
    [JsonObject()]
    public class GetRoomAuthCodeResponse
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
        public List<RoomIdAuthCodePair> Data { get; set; }
    }

    /// <summary>
    /// Each entry reports the per-room result of a leave request, inside AwsLeaveResponse.Data.
    /// </summary>
    [JsonObject()]
    public class RoomIdStatusCodePair
    {
        /// <summary>
        /// This is a long here, unlike RoomIdAuthCodePair.RoomID, which is an int.
        /// </summary>
        [JsonProperty()]
        public long RoomID { get; set; }

        /// <summary>
        /// This is absent from the reply for some rooms, in which case it stays null.
        /// </summary>
        [JsonProperty()]
        public string RoomAuthCode { get; set; }

        /// <summary>
        /// This is a string, not the int used by the top-level StatusCode. Compare it as text.
        /// </summary>
        [JsonProperty()]
        public string StatusCode { get; set; }
    }

    /// <summary>
    /// AWS返却Json
    /// </summary>
    [JsonObject()]
    public class AwsLeaveResponse:IAWSResponse
    {
        /// <summary>
        /// Status Code
        /// </summary>
        [JsonProperty()]
        public int StatusCode { get; set; }

        /// <summary>
        /// RoomID-StatusCode pair
        /// </summary>
        [JsonProperty()]
        public List<RoomIdStatusCodePair> Data { get; set; }

        /// <summary>
        /// AWS SDK exception
        /// </summary>
        [JsonProperty()]
        public AWSManageSiteException AWSException { get; set; }
    }
}
