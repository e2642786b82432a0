/*
 * Accepts TCP connections on a background worker and hands each new client to a caller-supplied
 * handler on a worker of its own. Start creates the listener and launches the accept loop. Stop
 * only stops the listener; this makes the blocking accept throw and ends the loop, and the
 * completion handler then clears the listener and the stopping flag. IsListening stays true from
 * Start until that completion runs, so a new Start is refused until the previous loop has
 * finished.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace DravoDex.Net.System.Net.Sockets
{
    /// <summary>
    /// TCP でのサーバープログラムを行なう。
    /// </summary>
    public class TcpServer
    {
        /// <summary>
        /// Invoked on a worker thread for each accepted client; the handler receives the client,
        /// and the server does not close it afterwards.
        /// </summary>
        public delegate void AcceptHandler(TcpServer sender, TcpClient client);

        private TcpListener _tcpListener;

        public bool IsListening => (_tcpListener != null);

        public bool IsStopping { get; private set; }

        /// <summary>
        /// One worker runs the accept loop and is reused across Start/Stop cycles, which is why
        /// Start refuses to run while a previous loop is still active.
        /// </summary>
        private BackgroundWorker _acceptBGWorker = new BackgroundWorker();

        private AcceptHandler _acceptHandler;

        public TcpServer()
        {
            IsStopping = false;
            _acceptBGWorker.DoWork += _ListnerThread;
            _acceptBGWorker.RunWorkerCompleted += _ListnerThreadCompleted;
        }

        /// <summary>
        /// リッスン開始
        /// </summary>
        /// <param name="localEndPoint">使用する LocalEndPoint</param>
        /// <param name="acceptHandler">accept handler</param>
        public void Start(IPEndPoint localEndPoint, AcceptHandler acceptHandler)
        {
            if (localEndPoint == null)
            {
                throw new ArgumentNullException(nameof(localEndPoint));
            }

            if (acceptHandler == null)
            {
                throw new ArgumentNullException(nameof(acceptHandler));
            }

            if (IsListening)
            {
                throw new Exception(@"Already");
            }

            _acceptHandler = acceptHandler;
            _tcpListener = new TcpListener(localEndPoint);
            _tcpListener.Start();
            _LogOut("Listen start");

            // 新しいクライアントを受付する BackgroundWorker を開始
            _acceptBGWorker.RunWorkerAsync();
        }

        /// <summary>
        /// リッスン開始
        /// </summary>
        /// <param name="portNo">ポート番号</param>
        /// <param name="acceptHandler">accept handler</param>
        public void Start(int portNo, AcceptHandler acceptHandler)
        {
            Start(new IPEndPoint(IPAddress.Any, portNo), acceptHandler);
        }

        /// <summary>
        /// リッスン停止
        /// </summary>
        public void Stop()
        {
            if (!IsListening)
            {
                return;
            }

            // A second Stop during shutdown is ignored; the flag clears only after the accept loop
            // has finished.
            if (IsStopping)
            {
                return;
            }

            _LogOut("Request stop");
            IsStopping = true;
            // Stopping the listener breaks the blocked AcceptTcpClient with an exception, which is
            // the loop's only way out.
            _tcpListener.Stop();
        }

        /// <summary>
        /// リスナー スレッド
        /// </summary>
        /// <param name="param"></param>
        /// <param name="e"></param>
        private void _ListnerThread(object param, DoWorkEventArgs e)
        {
            while (true)
            {
                TcpClient client = null;
                try
                {
                    client = _tcpListener.AcceptTcpClient();
                    _LogOut("Accept new client: " + client.Client.RemoteEndPoint);
                }
                catch (Exception ex)
                {
                    _LogOut(ex.ToString());
                    // Any accept failure, including the one Stop causes, is logged and ends the
                    // loop.
                    break;
                }

                // A fresh worker per client keeps a slow handler from holding up further accepts;
                // handler exceptions are logged, not propagated.
                var bgWorker = new BackgroundWorker();
                bgWorker.DoWork += (sender, ev) =>
                {
                    try
                    {
                        _acceptHandler.Invoke(this, client);
                    }
                    catch (Exception ex)
                    {
                        _LogOut(ex.ToString());
                    }
                };
                bgWorker.RunWorkerAsync(client);
            }
        }

        /// <summary>
        /// リスナー スレッド完了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _ListnerThreadCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after the accept loop returns; clearing the listener makes IsListening false,
            // so Start can be called again.
            _tcpListener = null;
            IsStopping = false;
        }

        /// <summary>
        /// Log output
        /// </summary>
        /// <param name="msg"></param>
        private void _LogOut(string msg)
        {
            var sb = new StringBuilder();
            sb.Append(DateTime.Now.ToLongTimeString());
            sb.Append(": ");
            // Prints *** in place of the endpoint once the listener has been cleared.
            if (_tcpListener == null)
            {
                sb.Append(@"***");
            }
            else
            {
                sb.Append(_tcpListener.LocalEndpoint.ToString());
            }
            sb.Append(": ");
            sb.Append(msg);
            Console.WriteLine(sb.ToString());
        }
    }
}
