using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// IPバージョン
    /// </summary>
    /// <remarks>IPv4とIPv6のどちらであるかを切り替えるのに使用</remarks>
    public enum EIpVersion
    {
        /// <summary>IPv4</summary>
        [Description("IpV4")]
        Ipv4,
        /// <summary>IPv6</summary>
        [Description("IPv6")]
        Ipv6
    }
}
