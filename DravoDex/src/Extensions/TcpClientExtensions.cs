/*
 * Builds one-line log texts for TCP traffic: client-side messages name the remote end point,
 * server-side ones name the local end point, and data messages append the length-and-hex rendering
 * from LogMessagePacket. Each method only formats text and does no I/O.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace DravoDex.Extensions
{
    public static class TcpClientExtensions
    {
        /// <summary>
        /// Not an extension method: it takes the end point directly, so it can be used before any
        /// TcpClient has a remote end point.
        /// </summary>
        static public string LogMessageConnect(IPEndPoint remoteEndPoint)
        {
            return $"Tcp: Remote[{remoteEndPoint}]: Connect";
        }

        /// <summary>
        /// Reads RemoteEndPoint from the live socket, so the Close, Send and Receive messages that
        /// build on this header must be made before the client is closed.
        /// </summary>
        static public string LogMessageHeader(this TcpClient tcpClient)
        {
            return $"Tcp: Remote[{tcpClient.Client.RemoteEndPoint}]";
        }

        static public string LogMessageConnected(this TcpClient tcpClient)
        {
            return $"{tcpClient.LogMessageHeader()}: Connected: Local[{tcpClient.Client?.LocalEndPoint}] -> Remote";
        }

        static public string LogMessageClose(this TcpClient tcpClient)
        {
            return tcpClient.LogMessageHeader() + ": Close";
        }

        static public string LogMessageSend(this TcpClient tcpClient, byte[] data)
        {
            return tcpClient.LogMessageHeader() + ": Send: Data[" + LogMessagePacket(data) + "]";
        }

        static public string LogMessageReceive(this TcpClient tcpClient, IPEndPoint remoteEndPoint, byte[] data)
        {
            return tcpClient.LogMessageHeader() + ": Recv: Data[" + LogMessagePacket(data) + "]";
        }

        static public string LogMessageCloseServer(this TcpClient tcpClient)
        {
            return $"Tcp: Local[{tcpClient.Client?.LocalEndPoint}]: Close";
        }

        static public string LogMessageHeaderServer(this TcpClient tcpClient)
        {
            return $"Tcp: Local[{tcpClient.Client.LocalEndPoint}]";
        }

        static public string LogMessageSendServer(this TcpClient tcpClient, IPEndPoint remoteEndPoint, byte[] data)
        {
            return $"{tcpClient.LogMessageHeaderServer()}: Send: Remote[{remoteEndPoint}], Data[{LogMessagePacket(data)}]";
        }

        static public string LogMessageReceiveServer(this TcpClient tcpClient, IPEndPoint remoteEndPoint, byte[] data)
        {
            return $"{tcpClient.LogMessageHeaderServer()}: Recv: Remote[{remoteEndPoint}], Data[{LogMessagePacket(data)}]";
        }

        /// <summary>
        /// Example: bytes 0x01, 0xAB give "#2:01-AB", and an empty array gives "#0:". The length
        /// uses the current culture's group separator, so 1234 bytes show as "#1,234:".
        /// </summary>
        static public string LogMessagePacket(byte[] data)
        {
            return $"#{data.Length:#,0}:{BitConverter.ToString(data)}";
        }
    }
}
