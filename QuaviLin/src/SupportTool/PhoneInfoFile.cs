/*
 * Maps the phone-information JSON file from the terminal onto PhoneInfo, which holds a top-level
 * status, a registration number and one PhoneRoomInfo per room, and loads it in one call through
 * Json.NET.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;

namespace QuaviLin.SupportTool
{
    /// <summary>
    /// 端末から取得した電話情報(JSON)
    /// </summary>
    public class PhoneInfo
    {
        /// <summary>部屋ごとの電話情報</summary>
        public class PhoneRoomInfo
        {
            /// <summary>
            /// String defaults keep fields that are absent from the JSON as empty strings rather
            /// than null.
            /// </summary>
            public string BuildingNo { get; set; } = string.Empty;
            public string RoomNo { get; set; } = string.Empty;
            /// <summary>電話番号(端末の暗号化文字列)</summary>
            public string PhoneNumber { get; set; } = string.Empty;
            /// <summary>
            /// False when the JSON omits it.
            /// </summary>
            public bool CanInstallPhone { get; set; }
            public string IvrPassword { get; set; } = string.Empty;
            public string IvrOnetimePassword { get; set; } = string.Empty;
        }

        /// <summary>
        /// Stays Unknown when the JSON has no Status.
        /// </summary>
        public EPhoneInfoStatus Status { get; set; } = EPhoneInfoStatus.Unknown;

        /// <summary>登録電話番号(端末の暗号化文字列)</summary>
        public string RegistrationPhoneNumber { get; set; }

        /// <summary>
        /// Starts empty, so a file without RoomInfo gives an empty list rather than null.
        /// </summary>
        public List<PhoneRoomInfo> RoomInfo { get; set; } = new List<PhoneRoomInfo>();
    }

    /// <summary>
    /// 電話情報ファイル
    /// </summary>
    public static class PhoneInfoFile
    {
        public static PhoneInfo CreateFromFile(string filePath)
        {
            // Reads the whole file as text. A missing file or malformed JSON surfaces as the
            // exception thrown by File.ReadAllText or JsonConvert.
            return JsonConvert.DeserializeObject<PhoneInfo>(File.ReadAllText(filePath));
        }
    }
}
