/*
 * Gives a request/response TCP client a connect with a bounded wait, command and raw-byte sends,
 * and a receive that waits for one command type. Subclasses supply Receive(int), which returns the
 * next decoded command. Receive(Type) calls it repeatedly under one overall deadline and drops
 * every other command type. Each timeout argument passes through a TimeoutValue, so 0 or any
 * out-of-range value falls back to that value's default.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using DravoDex.Extensions;

namespace DravoDex.Net.System.Net.Cmd
{
    /// <summary>
    /// pairのあるCmdクラスで実装
    /// </summary>
    public abstract class CmdTcpClientBase
    {
        #region 指定

        #region タイムアウト既定値

        /// <summary>
        /// 接続タイムアウト既定値
        /// </summary>
        public const int CONNECTION_TIMEOUT_MILLISECONDS = 20000;

        /// <summary>
        /// <para>送受信完了タイムアウトの既定値</para>
        /// </summary>
        public const int TRANSMISSION_TIMEOUT_MILLISECONDS = 60000;

        /// <summary>
        /// 接続タイムアウト統一値
        /// </summary>
        public static TimeoutValue ConnectionTimeoutMillisecondsDefault { get; } = new TimeoutValue(1, CONNECTION_TIMEOUT_MILLISECONDS, CONNECTION_TIMEOUT_MILLISECONDS);

        /// <summary>
        /// 送信タイムアウト統一値
        /// </summary>
        public static TimeoutValue SendTimeoutMillisecondsDefault { get; } = new TimeoutValue(1, TRANSMISSION_TIMEOUT_MILLISECONDS, TRANSMISSION_TIMEOUT_MILLISECONDS);

        /// <summary>
        /// 受信タイムアウト統一値
        /// </summary>
        public static TimeoutValue ReceiveTimeoutMillisecondsDefault { get; } = new TimeoutValue(1, 10 * 60 * 1000, TRANSMISSION_TIMEOUT_MILLISECONDS);

        #endregion

        #endregion

        #region メソッド

        /// <summary>
        /// 受信(Timeout糖分有)
        /// </summary>
        /// <param name="receiveTimeoutMilliseconds">受信タイムアウト[ms]</param>
        public abstract ICmd Receive(int receiveTimeoutMilliseconds = 0);

        /// <summary>
        /// ログメッセージに付けるヘッダー
        /// </summary>
        public string LogHeader()
        {
            return TcpClient.LogMessageHeaderServer();
        }

        /// <summary>
        /// ログメッセージに付けるヘッダー(クライアント情報)
        /// </summary>
        /// <param name="ipAddress">IPアドレス</param>
        /// <param name="portNo">ポート番号</param>
        public static string LogHeader(IPAddress ipAddress, int portNo)
        {
            // Static, so it needs only an address and a port rather than a connected client.
            return $"Host[{new IPEndPoint(ipAddress, portNo)}]";
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// <see cref="TcpClient"/>
        /// </summary>
        public TcpClient TcpClient { get; }

        /// <summary>
        /// Cmdのエンコーダー
        /// </summary>
        public CmdEncoder CmdEncoder { get; }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="tcpClient"><see cref="TcpClient.ConnectAsync(string, int)"/>実行後、データを利用する前に生成</param>
        /// <param name="cmdEncoder">Cmdのエンコーダー</param>
        protected CmdTcpClientBase(TcpClient tcpClient, CmdEncoder cmdEncoder)
        {
            // The client is stored as given, neither connected nor disposed here; Connect uses it,
            // and each Send writes to its stream.
            TcpClient = tcpClient;
            CmdEncoder = cmdEncoder;
        }
        #endregion

        #region 提供する処理

        /// <summary>
        /// <para>接続開始を試みる</para>
        /// </summary>
        /// <param name="ipAddress">接続するIPアドレス</param>
        /// <param name="portNo">接続するポート番号</param>
        /// <param name="timeoutMilliseconds">接続完了に思い待つ時間 指定なしは<see cref="CONNECTION_TIMEOUT_MILLISECONDS"/>[ms] =<see cref="ConnectionTimeoutMillisecondsDefault"/></param>
        public void Connect(IPAddress ipAddress, int portNo, int timeoutMilliseconds = 0)
        {
            // With the connect range of 1 to 20000 ms, both 0 and 30000 become 20000, while 5000
            // is kept.
            timeoutMilliseconds = ConnectionTimeoutMillisecondsDefault.NormalizeValue(timeoutMilliseconds);
            NetShared.Logger.Debug(TcpClientExtensions.LogMessageConnect(new IPEndPoint(ipAddress, portNo)));
            var iar = TcpClient.BeginConnect(ipAddress, portNo, null, null);
            // Waiting on BeginConnect's handle is what gives the connect its time limit; a timeout
            // throws before EndConnect is reached.
            if (!iar.AsyncWaitHandle.WaitOne(TimeSpan.FromMilliseconds(timeoutMilliseconds)))
            {
                throw new TimeoutException(@"Connect");
            }

            // EndConnect rethrows a failed connection attempt, such as a refused connection, as a
            // SocketException.
            TcpClient.EndConnect(iar);
        }

        /// <summary>
        /// 送信(正しい値の場合)
        /// </summary>
        /// <param name="cmdReq">送信するCmd</param>
        /// <param name="sendTimeoutMilliseconds">送信タイムアウト[ms]</param>
        public void Send(ICmd cmdReq, int sendTimeoutMilliseconds = 0)
        {
            NetShared.Logger.Trace($"{TcpClient.LogMessageHeader()}: Send: Cmd[{cmdReq}]");
            // The command is encoded by this client's CmdEncoder and then sent through the
            // raw-byte overload.
            Send(CmdEncoder.CmdToBinary(cmdReq), sendTimeoutMilliseconds);
        }

        /// <summary>
        /// 送信(直接バイトを渡すとき)
        /// </summary>
        /// <param name="bytes">送信するバイト配列</param>
        /// <param name="sendTimeoutMilliseconds">利用者指定分(範囲外の場合は既定値)</param>
        public void Send(byte[] bytes, int sendTimeoutMilliseconds = 0)
        {
            // The timeout is set on the client on every call, so each send gets its own normalized
            // limit; for example, 0 becomes 60000 ms.
            TcpClient.SendTimeout = SendTimeoutMillisecondsDefault.NormalizeValue(sendTimeoutMilliseconds);
            // Writes the whole array in one blocking call.
            TcpClient.GetStream().Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// <para>受信(特定の種類のみが一致するまで待つ)</para>
        /// <para>タイムアウト時は例外発生、対象外のCMDは破棄する</para>
        /// </summary>
        /// <param name="recvCmdType">待つCmdの型</param>
        /// <param name="receiveTimeoutMilliseconds">受信タイムアウト[ms] 範囲外の場合は既定値</param>
        public ICmd Receive(Type recvCmdType, int receiveTimeoutMilliseconds = 0)
        {
            var logHeader = TcpClient.LogMessageHeader();
            // The receive range allows up to 10 minutes (600000 ms); 0 or anything above that
            // falls back to 60000.
            receiveTimeoutMilliseconds = ReceiveTimeoutMillisecondsDefault.NormalizeValue(receiveTimeoutMilliseconds);
            var sw = new Stopwatch();
            sw.Start();
            for (; ; )
            {
                // The check runs before each attempt, so time spent on dropped commands counts
                // against the same deadline.
                if (sw.ElapsedMilliseconds > receiveTimeoutMilliseconds)
                {
                    throw new IOException("Receive timeout");
                }

                // Passes only the time left, at least 1 ms; with 60000 ms allowed and 45000 ms
                // elapsed, the next call gets 15000 ms.
                var cmd = Receive((int)Math.Max(1, receiveTimeoutMilliseconds - sw.ElapsedMilliseconds));
                // The type must match exactly; an instance of a subclass of recvCmdType does not
                // count and is dropped.
                if (cmd.GetType() == recvCmdType)
                {
                    return cmd;
                }

                // Dropped commands are only logged; they are not kept for a later Receive.
                NetShared.Logger.Trace($"{logHeader}: Drop(Cmd[{cmd}])");
            }
        }

        #endregion
    }
}
