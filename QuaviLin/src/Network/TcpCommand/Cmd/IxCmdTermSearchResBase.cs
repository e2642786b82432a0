using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;
using System.Net;
using System.Net.NetworkInformation;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// IXゲートウェイ端末検索応答コマンドデータクラス(路線IC端末除く)
    /// </summary>
    [IxCmdMulticast()]
    public abstract class IxCmdTermSearchResBase : IxCmdBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 257;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => string.Empty;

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
        [IxCmdParamIpAddress]
        [Description("IPアドレス")]
        public IPAddress IpAddress { get; set; } = IPAddress.None;

        /// <summary>
        /// サブネットマスク(IPv4)
        /// </summary>
        [CmdParamIpv4Address]
        [Description("サブネットマスク(IPv4)")]
        public IPAddress SubNetMask { get; set; } = IPAddress.None;

        /// <summary>
        /// 機器種別
        /// </summary>
        [CmdParamFixedString(25)]
        [Description("機器種別")]
        public string DeviceType { get; set; } = string.Empty;        

        /// <summary>
        /// 端末名称
        /// </summary>
        [CmdParamFixedString(73)]
        [Description("端末名称")]
        public string TermName { get; set; } = string.Empty;        

        /// <summary>
        /// ゲートウェイ IPアドレス
        /// </summary>
        [IxCmdParamIpAddress()]
        [Description("ゲートウェイ IPアドレス")]
        public IPAddress GatewayIpAddress { get; set; } = IPAddress.None;

    }
}
