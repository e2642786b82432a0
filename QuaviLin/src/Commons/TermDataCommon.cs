/*
 * Carries one terminal's number, device kind, names, IPv4 and IPv6 addresses, host name and table
 * name as plain settable properties. The constructor fills eight of them. TouNo and RoomNo have no
 * constructor parameter, so they stay null until a caller assigns them. Nothing is validated or
 * parsed, so addresses and names stay exactly as passed.
 */
namespace QuaviLin.Commons
{
    public class TermDataCommon
    {
        /// <summary>端末番号</summary>
        public string TermNo { get; set; }

        /// <summary>端末種別</summary>
        public IxgConsts.EDeviceKbn DeviceKbn { get; set; }

        /// <summary>端末名</summary>
        public string TermName { get; set; }

        /// <summary>端末カナ名</summary>
        public string TermKanaName { get; set; }

        /// <summary>IPｖ４アドレス</summary>
        public string Ipv4 { get; set; }

        /// <summary>IPｖ６アドレス</summary>
        public string Ipv6 { get; set; }

        /// <summary>ホスト名</summary>
        public string HostName { get; set; }

        /// <summary>NEWIXテーブル名</summary>
        public string NewixTableName { get; set; }

        /// <summary>棟番号</summary>
        public string TouNo { get; set; }

        /// <summary>部屋番号</summary>
        public string RoomNo { get; set; }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="termNo">端末番号</param>
        /// <param name="deviceKbn">端末種別</param>
        /// <param name="termName">端末名</param>
        /// <param name="termKanaName">端末カナ名</param>
        /// <param name="ipv4">IPｖ４アドレス</param>
        /// <param name="ipv6">IPｖ６アドレス</param>
        /// <param name="hostName">ホスト名</param>
        /// <param name="newixTableName">NEWIXテーブル名</param>
        public TermDataCommon(string termNo, IxgConsts.EDeviceKbn deviceKbn, string termName, string termKanaName, string ipv4, string ipv6, string hostName,
                              string newixTableName)
        {
            // Each argument is copied straight into its property and null is accepted. Every
            // setter is public, so any value can be overwritten after construction.
            this.TermNo = termNo;
            this.DeviceKbn = deviceKbn;
            this.TermName = termName;
            this.TermKanaName = termKanaName;
            // Both addresses are kept as strings, and nothing here requires either one to be
            // filled or to agree with HostName.
            this.Ipv4 = ipv4;
            this.Ipv6 = ipv6;
            this.HostName = hostName;
            this.NewixTableName = newixTableName;
        }
    }
}
