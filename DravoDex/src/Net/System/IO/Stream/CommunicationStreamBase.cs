/*
 * Manages one byte-stream connection whose transport a subclass creates, and brings it back after
 * drops. Open stores the two handlers and calls Reopen, which runs the subclass's _CreateAndOpen
 * and then _OpenComplete. On success _OpenComplete fetches the read and write streams through
 * _StreamGet and starts a BeginRead loop that reports each chunk from the shared _readBuff. A
 * zero-byte read or a read error while Established closes everything and arms a one-shot timer
 * that calls Reopen again, so retries repeat until AutoReopenWaitMsec is negative or the object is
 * disposed. OpenStatus is the shared state that read callbacks, Close and RecvBuffResize all
 * check.
 */
using System;
using System.Timers;
using System.IO;
using DravoDex.Net.Application;
using DravoDex.Net.Models;

namespace DravoDex.Net.System.IO.Stream
{
    public abstract class CommunicationStreamBase : DisposableModel
    {
        /// <summary>
        /// オープン状態
        /// </summary>
        public enum EOpenState
        {
            /// <summary>
            /// 閉じている
            /// </summary>
            Closed = 0,

            /// <summary>
            /// 開く途中
            /// </summary>
            Opening = 1,

            /// <summary>
            /// オープン済み
            /// </summary>
            Established = 2,

            /// <summary>
            /// 閉める途中
            /// </summary>
            Closing = 3,
        }

        // メンバー変数

        /// <summary>
        /// オープン状態変化時のイベントハンドラ
        /// </summary>
        public delegate void OpenStateChangeEventHandler(CommunicationStreamBase sender, EOpenState state);

        /// <summary>
        /// データ受信時のイベントハンドラ
        /// </summary>
        public delegate void ReadEventHandler(CommunicationStreamBase sender, byte[] buffer, int count);

        /// <summary>
        /// オープン状態
        /// </summary>
        public EOpenState OpenStatus { get; private set; }

        /// <summary>
        /// AutoReopenで開くまでの待機時間[msec] -1:自動復帰しない
        /// </summary>
        public int AutoReopenWaitMsec { get; private set; }

        /// <summary>
        /// Set by Open and cleared on dispose; Reopen refuses to run while it is null, so it also
        /// marks whether Open has been called.
        /// </summary>
        private OpenStateChangeEventHandler _onOpen = null;
        private void _OnOpenRaise(EOpenState status)
        {
            if (_onOpen != null)
            {
                // A throwing handler is logged and swallowed, so a bad subscriber cannot abort
                // Reopen or _Close halfway through a state change.
                try
                {
                    _onOpen(this, status);
                }
                catch (Exception dummyException)
                {
                    AppCommon.Logger.Error(dummyException, "_OnOpenRaise");
                }
            }
        }

        private ReadEventHandler _onRead = null;
        /// <summary>
        /// 受信データを通知する
        /// </summary>
        /// <param name="readSize">受信したバイト数</param>
        protected void _OnReadRaise(int readSize)
        {
            if (_onRead != null)
            {
                try
                {
                    // The handler gets the shared receive buffer, valid only for the first count
                    // bytes. _ReadCallback starts the next read only after this returns, so the
                    // contents stay put during the call but must be copied if kept.
                    _onRead(this, _readBuff, readSize);
                }
                catch (Exception dummyException)
                {
                    AppCommon.Logger.Error(dummyException, "_OnReadRaise");
                }
            }
        }

        private global::System.IO.Stream _readStream { get; set; }

        private global::System.IO.Stream _writeStream { get; set; }

        /// <summary>
        /// One-shot retry timer, since AutoReset is turned off. It is set to null on dispose, and
        /// AutoReopenStart and AutoReopenStop then do nothing.
        /// </summary>
        private Timer _autoReopenTimer = new Timer();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="autoReopenWaitMsec">AutoReopenで開くまでの待機時間[msec]</param>
        public CommunicationStreamBase(int autoReopenWaitMsec)
        {
            AutoReopenWaitMsec = autoReopenWaitMsec;
            _readStream = null;
            _writeStream = null;
            // Works here because OpenStatus still holds its default, Closed (0), which the resize
            // check requires; it creates the default 10240-byte buffer.
            RecvBuffResize();  // 受信バッファ二サイズ
            OpenStatus = EOpenState.Closed;
            _autoReopenTimer.AutoReset = false;
            // Elapsed is raised on a thread-pool thread, not on the thread that called Open.
            _autoReopenTimer.Elapsed += _autoReopenTimer_Elapsed;
        }

        /// <summary>
        /// サブクラス個別のオープン処理
        /// </summary>
        protected abstract void _CreateAndOpen();

        /// <summary>
        /// サブクラス個別のクローズ・破棄処理
        /// </summary>
        protected abstract void _CloseAndDispose();

        /// <summary>
        /// サブクラスから読み込み・書き込み用のStreamを取得する
        /// </summary>
        /// <param name="readStream">読み込み用Stream</param>
        /// <param name="writeStream">書き込み用Stream</param>
        protected abstract void _StreamGet(out global::System.IO.Stream readStream, out global::System.IO.Stream writeStream);

        protected override void _DisposeManagedResources()
        {
            if (_autoReopenTimer != null)
            {
                // The timer is stopped and nulled before _Close, so AutoReopenStart returns early
                // and no timer-driven Reopen can follow the close.
                _autoReopenTimer.Stop();
                _autoReopenTimer.Dispose();
                _autoReopenTimer = null;
            }
            // _Close runs whatever the current state, so disposing an already closed instance
            // still calls the subclass's _CloseAndDispose and raises Closed to any handler still
            // set.
            _Close();
        }

        protected override void _DisposeUnmanagedResources()
        {
            // Once the handlers are cleared, Reopen throws InvalidOperationException, so a
            // disposed instance cannot be opened again.
            _onOpen = null;
            _onRead = null;
        }

        /// <summary>
        /// オープン
        /// </summary>
        /// <param name="openEventHandler">オープン状態変化時のイベントハンドラ</param>
        /// <param name="readEventHandler">データ受信時のイベントハンドラ</param>
        /// <returns>オープン要求を受け付けた場合はtrue</returns>
        public bool Open(OpenStateChangeEventHandler openEventHandler, ReadEventHandler readEventHandler)
        {
            // Only a Closed instance accepts Open; Opening, Established and Closing return false
            // and keep the existing handlers.
            if (OpenStatus != EOpenState.Closed)
            {
                return false;
            }

            // ユーザ定義にもとづき開いたとき
            _onOpen = openEventHandler;
            _onRead = readEventHandler;
            Reopen();
            return true;
        }

        /// <summary>
        /// 再オープン
        /// </summary>
        public void Reopen()
        {
            try
            {
                // Cancels any pending retry before this attempt starts.
                AutoReopenStop();
                if (_onOpen == null || _onRead == null)
                {
                    throw new InvalidOperationException("Open() したことがある場合にのみ Reopen()可能です。");
                }

                // Listeners are told Opening before the subclass starts its work, but OpenStatus
                // itself is not set to Opening here.
                _OnOpenRaise(EOpenState.Opening);
                _CreateAndOpen(); // サブクラス個別の処理
                _OpenComplete(true);
            }
            catch (Exception)
            {
                // On failure, _OpenComplete(false) sets Closed and arms the timer, and _Close
                // releases whatever the subclass built. AutoReopenStart then restarts the
                // countdown from zero, and the exception goes back to the caller; the timer path
                // swallows it.
                _OpenComplete(false);
                _Close();
                AutoReopenStart();
                throw;
            }
        }

        /// <summary>
        /// サブクラス個別の処理が完了したときにコール
        /// </summary>
        /// <param name="established">確立</param>
        protected void _OpenComplete(bool established)
        {
            // Established is set before _ReadStart, so the first read callback, which reacts to
            // disconnects only while Established, sees the right state.
            OpenStatus = established ? EOpenState.Established : EOpenState.Closed;
            if (established)
            {
                // Streamを取得する
                _StreamGet(out var rs, out var ws);
                _readStream = rs;
                _writeStream = ws;

                _ReadStart();
                _OnOpenRaise(OpenStatus);
            }
            else
            {
                AutoReopenStart();
            }
        }

        // ---------------------------------------------------------------------

        /// <summary>
        /// クローズ
        /// </summary>
        /// <returns>クローズ要求に成功した場合はtrue</returns>
        public bool Close()
        {
            // Close acts only on an Established connection; in any other state it returns false
            // without touching the streams.
            if (OpenStatus != EOpenState.Established)
            {
                return false;
            }
            return _Close();
        }

        private bool _Close()
        {
            if (OpenStatus == EOpenState.Closing)
            {
                return false;
            }
            // Setting Closing before the streams close means the pending BeginRead fails or
            // returns zero while the state is no longer Established. _ReadCallback then does not
            // treat the shutdown as a drop and start an auto-reopen. The check above makes a
            // second _Close during Closing return false.
            OpenStatus = EOpenState.Closing; // _StreamCloseAndDispose の前にEOpenState.Closedにしないこと
            _StreamCloseAndDispose();
            _CloseAndDispose();
            OpenStatus = EOpenState.Closed;
            _OnOpenRaise(OpenStatus);
            return true;
        }

        /// <summary>
        /// Streamを閉じて破棄する
        /// </summary>
        protected void _StreamCloseAndDispose()
        {
            // When read and write are the same object, the write branch is skipped and the read
            // branch disposes it once. Errors from Close are swallowed so Dispose still runs.
            if (_readStream != _writeStream)
            {
                try
                {
                    _writeStream.Close();
                }
                catch
                {
                }

                _writeStream.Dispose();
            }
            _writeStream = null;

            if (_readStream != null)
            {
                try
                {
                    _readStream.Close();
                }
                catch
                {
                }

                _readStream.Dispose();
                _readStream = null;
            }
        }

        /// <summary>
        /// クローズして自動再オープンを開始する
        /// </summary>
        protected void _CloseAndReopen()
        {
            // Close returns false unless Established, but the timer is armed either way.
            Close();
            AutoReopenStart();
        }

        /// <summary>
        /// 自動再オープンを開始する
        /// </summary>
        public void AutoReopenStart()
        {
            // A negative wait turns retries off; for example, 5000 gives one Reopen attempt 5 s
            // after each failure or drop.
            if (_autoReopenTimer == null || AutoReopenWaitMsec < 0)
            {
                // 自動開放しない
                return;
            }
            _autoReopenTimer.Interval = AutoReopenWaitMsec;
            // Stop before Start restarts the countdown, so repeated calls push the retry back
            // instead of stacking several.
            _autoReopenTimer.Stop();
            _autoReopenTimer.Start();
        }

        private void _autoReopenTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            _autoReopenTimer.Stop();
            // Reopen failures are swallowed here because Reopen has already re-armed the timer,
            // giving one retry every AutoReopenWaitMsec until a connect succeeds.
            try
            {
                Reopen();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 自動再オープンを停止する
        /// </summary>
        public void AutoReopenStop()
        {
            if (_autoReopenTimer != null)
            {
                _autoReopenTimer.Stop();
            }
        }

        /// <summary>
        /// 受信バッファのサイズを変更する
        /// </summary>
        public void RecvBuffResize(int newSize = 10240)
        {
            // While open, a pending BeginRead and the read handlers use the buffer, so it may only
            // be replaced when Closed.
            if (OpenStatus != EOpenState.Closed)
            {
                throw new InvalidOperationException("Closeした状態でのみ実行可能です");
            }
            _readBuff = new byte[newSize];
        }
        /// <summary>
        /// 受信バッファ
        /// </summary>
        protected byte[] _readBuff;
        /// <summary>
        /// 受信開始する
        /// </summary>
        protected virtual void _ReadStart()
        {
            //非同期受信を開始する
            _readStream.BeginRead(_readBuff, 0, _readBuff.Length, _ReadCallback, null);
        }

        /// <summary>
        /// 非同期受信の完了
        /// </summary>
        private void _ReadCallback(IAsyncResult asyncResult)
        {
            try
            {
                //受信したデータのサイズを取得する
                // If the remote host shuts down the Socket connection and all
                // available data has been received, the EndReceive method will
                // complete immediately and return zero bytes.
                var readSize = _readStream.EndRead(asyncResult);
                // Zero bytes means the peer closed. Only an Established connection triggers
                // close-and-reopen, so a read that ends during _Close (state Closing) is ignored.
                if (readSize == 0)
                {
                    // 切れている
                    if (OpenStatus == EOpenState.Established)
                    {
                        _CloseAndReopen();
                    }
                }
                else
                {
                    _OnReadRaise(readSize);
                    // The next read starts only after the handlers return, so chunks are handled
                    // one at a time in arrival order.
                    _ReadStart();
                }
            }
            catch (Exception)
            {
                // 切れている
                if (OpenStatus == EOpenState.Established)
                {
                    // Any error is treated like a disconnect, again only while Established.
                    _CloseAndReopen();
                }
            }
        }

        /// <summary>
        /// 書き込み
        /// </summary>
        /// <param name="buffer">書き込むデータ</param>
        /// <param name="offset">開始位置</param>
        public void Write(byte[] buffer, int offset)
        {
            // Writes the rest of the buffer; a 10-byte buffer with offset 3 sends bytes 3 to 9, a
            // count of 7.
            Write(buffer, offset, buffer.Length - offset);
        }

        /// <summary>
        /// オーバーライド用
        /// </summary>
        /// <param name="buffer">書き込むデータ</param>
        /// <param name="offset">開始位置</param>
        /// <param name="count">バイト数</param>
        public virtual void Write(byte[] buffer, int offset, int count)
        {
            // The base version writes synchronously to the write stream captured in _OpenComplete.
            _writeStream.Write(buffer, offset, count);
        }
    }
}
