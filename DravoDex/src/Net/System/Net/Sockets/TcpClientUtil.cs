/*
 * Reports a TcpClient's connection state by finding the system's active TCP connection whose local
 * and remote endpoints match the client's socket; it returns Unknown when there is no client, no
 * socket or no match.
 */
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace DravoDex.Net.System.Net.Sockets
{
    public static class TcpClientUtil
    {
        public static TcpState GetState(this TcpClient tcpClient)
        {
            if ((tcpClient == null) || (tcpClient.Client == null))
            {
                return TcpState.Unknown;
            }

            var tcpConnectionInformation = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections()
                .SingleOrDefault(x => x.LocalEndPoint.Equals(tcpClient.Client.LocalEndPoint) &&
                                      x.RemoteEndPoint.Equals(tcpClient.Client.RemoteEndPoint));
            return tcpConnectionInformation?.State ?? TcpState.Unknown;
        }
    }
}
