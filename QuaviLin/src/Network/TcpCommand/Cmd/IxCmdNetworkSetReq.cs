using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;
using System.Net;
using System.Net.NetworkInformation;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// ネットワーク設定要求コマンドデータクラス
    /// </summary>
    [IxCmdMulticast()]
    public class IxCmdNetworkSetReq : IxCmdBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 2;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_NETWORKSET";

        /// <summary>
        /// IPバージョン
        /// </summary>
        [CmdParamEnum(1)]
        [Description("IPバージョン")]
        public EIpVersion IpVersion { get; set; }

        /// <summary>
        /// 接続受付ポート番号
        /// </summary>
        [CmdParamInt(2)]
        [Description("接続受付ポート番号")]
        public int ListenPortNo { get; set; }

        /// <summary>
        /// MACアドレス
        /// </summary>
        [CmdParamPhysicalAddress()]
        [Description("MACアドレス")]
        public PhysicalAddress MacAddress { get; set; } = PhysicalAddress.None;

        /// <summary>
        /// IPアドレス(IPv4 or IPv6)
        /// </summary>
        [IxCmdParamIpAddress()]
        [Description("IPアドレス(IPv4/IPv6)")]
        public IPAddress IpAddress { get; set; } = IPAddress.None;

        /// <summary>
        /// サブネットマスク(IPv4)
        /// </summary>
        [CmdParamIpv4Address()]
        [Description("サブネットマスク(IPv4)")]
        public IPAddress SubNetMask { get; set; } = IPAddress.None;

        /// <summary>
        /// ゲートウェイ IPアドレス
        /// </summary>
        [IxCmdParamIpAddress()]
        [Description("デフォルトゲートウェイ")]
        public IPAddress GatewayIpAddress { get; set; } = IPAddress.None;

        /// <summary>
        /// 端末名称
        /// </summary>
        [CmdParamFixedString(73)]
        [Description("端末名称")]
        public string TermName { get; set; } = string.Empty;
    }
}
