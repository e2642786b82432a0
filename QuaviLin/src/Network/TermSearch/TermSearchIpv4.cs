/*
 * Search over IPv4: the parameterless form targets the limited broadcast address on PORT_NO.
 * Sockets come from the library's broadcast helper, with nicName passed through unchanged.
 */
using System.Net;
using System.Net.Sockets;
using DravoDex.Net.System.Net.Sockets;

#nullable disable
namespace QuaviLin.Network.TermSearch
{
    public class TermSearchIpv4 : TermSearchBase
    {
        public TermSearchIpv4(IPEndPoint remoteEndPoint, string nicName)
            : base(remoteEndPoint, nicName)
        {
        }

        public TermSearchIpv4(string nicName = null)
            : this(new IPEndPoint(IPAddress.Broadcast, PORT_NO), nicName)
        {
        }

        protected override UdpClient _UdpServerCreate(IPEndPoint remoteEndPoint, string nicName)
            => UdpClientUtil.CreateBroadCastUdpClient(remoteEndPoint, nicName);
    }
}
