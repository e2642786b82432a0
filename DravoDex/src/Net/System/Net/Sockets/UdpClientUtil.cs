/*
 * Builds UdpClient sockets for multicast, or for IPv4 broadcast, on the port of the given
 * endpoint. Each socket binds either to any local address or to one named network interface that
 * is up. Each builder sets ReuseAddress before binding so several sockets can share the port. If
 * any step fails, the half-built client is disposed and the exception rethrown, so the caller gets
 * either a bound client or an exception.
 */
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

// ReSharper disable once CheckNamespace
namespace DravoDex.Net.System.Net.Sockets
{
    /// <summary>
    /// UdpClient のユーティリティ
    /// </summary>
    public static class UdpClientUtil
    {
        /// <summary>
        /// マルチキャスト用 UdpClient の作成
        /// </summary>
        /// <param name="remoteEndPoint">データ送信先</param>
        /// <param name="nicName">NIC名。null の時は、自動的に優先な値を選択。</param>
        /// <returns></returns>
        public static UdpClient CreateMultiCastUdpClient(IPEndPoint remoteEndPoint, string nicName = null)
        {
            UdpClient udpClient = null;
            try
            {
                // Null when no interface that is up has this name, as when nicName is null; null
                // selects the any-address branch.
                var nic = EnabledNetworkInterface(nicName);
                if (nic == null)
                {
                    // nic 指定が無い時は、自動的な値を使用する
                    udpClient = new UdpClient(remoteEndPoint.AddressFamily);
                    udpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    // Binds to the wildcard address of the endpoint's family on the group's port,
                    // so datagrams for that port arrive through any interface.
                    udpClient.Client.Bind(new IPEndPoint(
                        remoteEndPoint.AddressFamily == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any,
                        remoteEndPoint.Port));
                    // Stops this socket from receiving its own multicast sends.
                    udpClient.MulticastLoopback = false;
                    // Group membership without a chosen interface leaves the interface choice to
                    // the operating system.
                    udpClient.JoinMulticastGroup(remoteEndPoint.Address);
                }
                else
                {
                    // 指定の NIC を使用する
                    udpClient = new UdpClient(remoteEndPoint.AddressFamily);
                    udpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    udpClient.MulticastLoopback = false;
                    if (remoteEndPoint.AddressFamily == AddressFamily.InterNetwork)
                    {
                        // Uses the NIC's first IPv4 unicast address; First throws if the NIC has
                        // none, and the catch then disposes the client.
                        var nicAddress = nic.GetIPProperties().UnicastAddresses
                            .First(x => x.Address.AddressFamily == AddressFamily.InterNetwork)
                            .Address;
                        udpClient.Client.Bind(new IPEndPoint(nicAddress, remoteEndPoint.Port));
                        udpClient.JoinMulticastGroup(remoteEndPoint.Address);
                    }
                    else
                    {
                        // For IPv6 the socket binds to the NIC's link-local address, then joins
                        // the group through IPv6MulticastOption with the interface index, which
                        // ties the membership to this NIC.
                        var nicAddress = nic.GetIPProperties().UnicastAddresses
                            .First(x => x.Address.IsIPv6LinkLocal)
                            .Address;
                        udpClient.Client.Bind(new IPEndPoint(nicAddress, remoteEndPoint.Port));
                        udpClient.Client.SetSocketOption(
                            SocketOptionLevel.IPv6,
                            SocketOptionName.AddMembership,
                            new IPv6MulticastOption(remoteEndPoint.Address, nic.GetIPProperties().GetIPv6Properties().Index));
                    }
                }
                return udpClient;
            }
            catch
            {
                // Releases a socket that was created, and perhaps bound, before the failure.
                udpClient?.Dispose();
                throw;
            }
        }

        /// <summary>
        /// BroadCast 用 UdpClient 作成
        /// </summary>
        /// <param name="remoteEndPoint">受信で使用する EndPoint</param>
        /// <param name="nicName">NIC 名</param>
        /// <returns></returns>
        public static UdpClient CreateBroadCastUdpClient(IPEndPoint remoteEndPoint, string nicName = null)
        {
            // Broadcast exists only in IPv4, so other families are refused before any socket is
            // created.
            if (remoteEndPoint.AddressFamily != AddressFamily.InterNetwork)
            {
                throw new global::System.NotSupportedException();
            }

            UdpClient udpClient = null;
            try
            {
                var nic = EnabledNetworkInterface(nicName);
                if (nic == null)
                {
                    // NIC が指定されていないときは、自動的な値を使用
                    udpClient = new UdpClient(remoteEndPoint.AddressFamily);
                    udpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    udpClient.Client.Bind(new IPEndPoint(IPAddress.Any, remoteEndPoint.Port));
                    // Allows sending to broadcast addresses.
                    udpClient.EnableBroadcast = true;
                }
                else
                {
                    // NIC が指定されているときは、指定の NIC を使用
                    udpClient = new UdpClient(remoteEndPoint.AddressFamily);
                    udpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                    udpClient.EnableBroadcast = true;
                    var nicAddress = nic.GetIPProperties().UnicastAddresses
                        .First(x => x.Address.AddressFamily == AddressFamily.InterNetwork)
                        .Address;
                    // Binds to the NIC's first IPv4 address on the given port, so the socket's
                    // local address belongs to that interface.
                    udpClient.Client.Bind(new IPEndPoint(nicAddress, remoteEndPoint.Port));
                }
                return udpClient;
            }
            catch
            {
                udpClient?.Dispose();
                throw;
            }
        }

        /// <summary>
        /// 名前で指定した NIC で有効であれば返す。
        /// 無効な時は NULL を返す。
        /// </summary>
        /// <param name="nicName"></param>
        /// <returns></returns>
        public static NetworkInterface EnabledNetworkInterface(string nicName)
        {
            // Matches the exact interface name and requires OperationalStatus.Up; the first match
            // wins.
            return NetworkInterface.GetAllNetworkInterfaces().
                FirstOrDefault(x => x.Name == nicName && x.OperationalStatus == OperationalStatus.Up);
        }
    }
}
