/*
 * Search over IPv6 through a multicast socket; the default target is the link-local all-routers
 * group ff02::2 on PORT_NO.
 */
using System.Net;
using System.Net.Sockets;
using DravoDex.Net.System.Net.Sockets;

#nullable disable
namespace QuaviLin.Network.TermSearch
{
    public class TermSearchIpv6 : TermSearchBase
    {
        public TermSearchIpv6(IPEndPoint remoteEndPoint, string nicName)
            : base(remoteEndPoint, nicName)
        {
        }

        public TermSearchIpv6(string nicName = null)
            : this(new IPEndPoint(IPAddress.Parse(@"ff02::2"), PORT_NO), nicName)
        {
        }

        protected override UdpClient _UdpServerCreate(IPEndPoint remoteEndPoint, string nicName)
            => UdpClientUtil.CreateMultiCastUdpClient(remoteEndPoint, nicName);

        protected override void _StopPreprocess(UdpClient udpServer)
        {
            // Leaves the group named by RemoteEndPoint, the same address the socket was created
            // for, before the base class closes it.
            udpServer?.DropMulticastGroup(RemoteEndPoint.Address);
        }
    }
}
