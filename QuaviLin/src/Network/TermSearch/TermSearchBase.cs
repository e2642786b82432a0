/*
 * Sends one terminal-search request over UDP and raises OnReceive for each reply whose length
 * matches a known response command. Start closes any earlier socket and gets a new one from the
 * subclass. It then arms an asynchronous receive and sends the request to RemoteEndPoint. Each
 * receive callback decodes one datagram, raises the event and re-arms itself, until disposal of
 * the socket ends the loop. Start, Stop and IsListening share _statusLock. Stop runs the subclass
 * hook before closing the socket.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using DravoDex.Extensions;
using DravoDex.Net.Application;
using QuaviLin.Network.TcpCommand.Cmd;
using NLog;

namespace QuaviLin.Network.TermSearch
{
    public abstract class TermSearchBase : IDisposable
    {
        public const int PORT_NO = 8700;

        private readonly object _statusLock = new object();
        private bool _isListening = false;
        private UdpClient _udpServer = null;

        /// <summary>
        /// Responses are told apart only by datagram length: each response type is keyed by its
        /// encoded binary length. ToDictionary throws at construction if two of these types encode
        /// to the same length. A datagram of any other length is logged as an unknown command.
        /// </summary>
        private readonly IReadOnlyDictionary<int, Type> _resCmdDic = new[]
                {
                    typeof(IxCmdTermSearchIxRes), 
                    typeof(IxCmdTermSearchNewixRes), 
                    typeof(IxCmdTermSearchIxgDm7Res),
                    typeof(IxCmdTermSearchIxgPhase1ARes)
                }
                .ToDictionary(k => IxCmdEncoder.Instance.CmdBinaryLengthGet(k), v => v);

        public bool IsListening
        {
            get
            {
                lock (_statusLock)
                {
                    return _isListening;
                }
            }
        }

        public IPEndPoint RemoteEndPoint { get; }
        public string NicName { get; }

        protected TermSearchBase(IPEndPoint remoteEndPoint, string nicName)
        {
            RemoteEndPoint = remoteEndPoint;
            NicName = nicName;
        }

        /// <summary>
        /// Stopping first means a second Start replaces the open socket instead of leaking it. Both
        /// steps run under the lock, so IsListening cannot observe the state between them.
        /// </summary>
        public void Start()
        {
            lock (_statusLock)
            {
                _StopImplement();
                _StartImplement();
            }
        }

        private void _StartImplement()
        {
            // The receive is armed before the request is sent, so the first reply already has a
            // pending receive to complete.
            _udpServer = _UdpServerCreate(RemoteEndPoint, NicName);
            AppCommon.Logger.Info(_udpServer.LogMessageListen());
            _ReceiveBegin(_udpServer);

            // 送信する
            var cmd = new IxCmdTermSearchReq();
            var sendData = IxCmdEncoder.Instance.CmdToBinary(cmd);
            AppCommon.Logger.Trace(_udpServer.LogMessageHeader() + ": Send: DefinitionName[" + cmd.DefinitionName + "]");
            _udpServer?.Send(sendData, sendData.Length, RemoteEndPoint);

            // 終了
            _isListening = true;
        }

        /// <summary>
        /// Failures to arm the receive end the loop quietly. Disposal and socket errors are logged
        /// at Debug because they occur when Stop closes the socket; anything else is logged at
        /// Error.
        /// </summary>
        private void _ReceiveBegin(UdpClient udpServer)
        {
            try
            {
                udpServer.BeginReceive(_udpServer_RequestCallback, udpServer);
            }
            catch (ObjectDisposedException e)
            {
                AppCommon.Logger.Debug(e, "IGNORED: Socket disposed normally.");
            }
            catch (SocketException e)
            {
                AppCommon.Logger.Debug(e, "IGNORED: Socket was closed.");
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error(e);
            }
        }

        /// <summary>
        /// The socket is taken from AsyncState rather than the field, so a late callback works on
        /// the client it was begun on even if Stop or Start has since replaced _udpServer.
        /// </summary>
        private void _udpServer_RequestCallback(IAsyncResult ar)
        {
            if (!(ar.AsyncState is UdpClient udpServer)) return;

            try
            {
                IPEndPoint remoteIpEndPoint = null;
                var receiveData = udpServer.EndReceive(ar, ref remoteIpEndPoint);
                if (receiveData == null || remoteIpEndPoint == null) return;

                if (!_resCmdDic.ContainsKey(receiveData.Length))
                {
                    AppCommon.Logger.Error(
                        $"{udpServer.LogMessageHeader()}: Unknown command: Remote[{remoteIpEndPoint}]");
                }
                else
                {
                    // 受信コマンドを作成
                    var responseCmdType = _resCmdDic[receiveData.Length];
                    // Decoding uses the type picked by length. The result is cast to the common
                    // response base that the event args carry.
                    var cmd = (IxCmdTermSearchResBase) IxCmdEncoder.Instance.CmdFromBinary(
                        responseCmdType,
                        receiveData);

                    // 受信処理を実行
                    try
                    {
                        // A failing subscriber is caught here, so the receive is still re-armed
                        // below.
                        OnReceive?.Invoke(this, new TermSearchReceiveEventArgs(remoteIpEndPoint, cmd));
                    }
                    catch (Exception e)
                    {
                        AppCommon.Logger.Error(e);
                    }
                }
            }
            catch (ObjectDisposedException e)
            {
                // Returning without re-arming is how the loop ends once Stop has disposed the
                // socket. Other errors fall through and the loop continues.
                AppCommon.Logger.Debug(e, "IGNORED: Socket disposed normally.");
                return;
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error(e);
            }

            _ReceiveBegin(udpServer);
        }

        public void Stop()
        {
            lock (_statusLock)
            {
                _StopImplement();
            }
        }

        private void _StopImplement()
        {
            // Stop is a no-op when no socket is open, which keeps Stop and Dispose idempotent; a
            // socket left by a Start whose send failed is closed too.
            if (_udpServer == null) return;

            AppCommon.Logger.Info(_udpServer?.LogMessageClose());

            // The hook runs while the socket is still open, so a subclass can still act on it, for
            // example by leaving a multicast group.
            _StopPreprocess(_udpServer);

            _udpServer?.Close();
            _udpServer?.Dispose();
            _udpServer = null;

            _isListening = false;
        }

        public event EventHandler<TermSearchReceiveEventArgs> OnReceive;

          #region Dispose
        private bool _disposed = false;

        /// <summary>
        /// With disposing false nothing is released. The socket is closed only through Stop, and
        /// repeated calls return at the flag.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                this.Stop();
            }
            _disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// Default hook does nothing. It is called only when a socket exists.
        /// </summary>
        protected virtual void _StopPreprocess(UdpClient udpServer)
        {
        }

        /// <summary>
        /// Called under the status lock on every Start. The returned client is owned and later
        /// closed by this class.
        /// </summary>
        protected abstract UdpClient _UdpServerCreate(IPEndPoint remoteEndPoint, string nicName);
    }
}
