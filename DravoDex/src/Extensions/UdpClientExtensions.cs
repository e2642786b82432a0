/*
 * Formats UDP log lines keyed by the socket's local end point and adds Receive overloads that take
 * a per-call timeout. The one-argument Receive picks the wildcard address that matches the
 * socket's family and passes it to the two-argument overload. That overload swaps the socket's
 * ReceiveTimeout in for the one call and restores the old value afterwards.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace DravoDex.Extensions
{
    public static class UdpClientExtensions
    {
        /// <summary>
        /// ログ出力用のヘッダを取得する
        /// </summary>
        static public string LogMessageHeader(this UdpClient udpClient)
        {
            // Client?. lets a client without a socket still produce a header, showing an empty
            // Local[].
            return $"Udp: Local[{udpClient.Client?.LocalEndPoint}]";
        }

        /// <summary>
        /// 受信開始のログメッセージを取得する
        /// </summary>
        static public string LogMessageListen(this UdpClient udpClient)
        {
            return udpClient.LogMessageHeader() + ": Listen";
        }

        /// <summary>
        /// 終了のログメッセージ
        /// </summary>
        static public string LogMessageClose(this UdpClient udpClient)
        {
            return udpClient.LogMessageHeader() + ": Close";
        }

        /// <summary>
        /// 送信データのログメッセージを取得する
        /// </summary>
        static public string LogMessageSend(this UdpClient udpClient, IPEndPoint remoteEndPoint, byte[] data)
        {
            return $"{udpClient.LogMessageHeader()}: Send: Remote[{remoteEndPoint}], Data[{LogMessagePacket(data)}]";
        }

        /// <summary>
        /// 受信データのログメッセージを取得する
        /// </summary>
        static public string LogMessageReceive(this UdpClient udpClient, IPEndPoint remoteEndPoint, byte[] data)
        {
            return $"{udpClient.LogMessageHeader()}: Recv: Remote[{remoteEndPoint}], Data[{LogMessagePacket(data)}]";
        }

        /// <summary>
        /// ログ出力用にパケットを整形する
        /// </summary>
        static public string LogMessagePacket(byte[] data)
        {
            return $"#{data.Length:#,0}:{BitConverter.ToString(data)}";
        }

        /// <summary>
        /// ホストに関わらず、受信待ちして、受信データを返す
        /// </summary>
        static public byte[] Receive(this UdpClient udpClient, int receiveTimeoutMilliseconds)
        {
            // An IPv4 socket gets IPAddress.Any and any other family gets IPv6Any, both with port
            // 0. The end point only fills the parameter, because UdpClient.Receive replaces it
            // with the sender's address.
            return udpClient.Receive(new IPEndPoint(udpClient.Client.LocalEndPoint.AddressFamily == AddressFamily.InterNetwork ? IPAddress.Any : IPAddress.IPv6Any, 0), receiveTimeoutMilliseconds);
        }

        /// <summary>
        /// 指定ホストからの受信待ちして、受信データを返す
        /// </summary>
        static public byte[] Receive(this UdpClient udpClient, IPEndPoint remoteEndPoint, int receiveTimeoutMilliseconds)
        {
            int existingReceiveTimeout = udpClient.Client.ReceiveTimeout;
            try
            {
                // ReceiveTimeout applies to every later receive on this socket, hence the restore
                // in finally. For example, an old value of 0 with an argument of 500 waits up to
                // 500 ms and then leaves 0 behind, even when the wait ends in a SocketException.
                udpClient.Client.ReceiveTimeout = receiveTimeoutMilliseconds;

                return udpClient.Receive(ref remoteEndPoint);
            }
            finally
            {
                udpClient.Client.ReceiveTimeout = existingReceiveTimeout;
            }
        }
    }
}
