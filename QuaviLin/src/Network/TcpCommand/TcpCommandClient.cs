/*
 * Sends one command per TCP connection to a remote host and turns the binary reply into a response
 * object. Each public Send method opens a new TcpClient and has the nested helper build a request
 * frame. The frame holds a 2-byte code, the 44-byte ID and password fields prepared once in the
 * constructor, a 4-byte size slot at offset 90, then the command's own fields. The method writes
 * the frame under a timeout, reads the reply under a second timeout and closes the connection.
 * Every reader checks that reply bytes 0–1 are 0x01 followed by the low byte of the request code,
 * then decodes the execution result from bytes 2–3. Any failure is logged and rethrown as a
 * TcpCommandException with code CommandFailure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using System.Net;
using System.Threading.Tasks;
using System.Linq;

using DravoDex.Net.Application;
using QuaviLin.Commons;
using QuaviLin.Network.TcpCommand.TcpCommandResponseDTO;

namespace QuaviLin.Network.TcpCommand
{
    /// <summary> TCPコマンドクライアント </summary>
    public class TcpCommandClient
    {
        /// <summary> ファームウェア実行のモード </summary>
        public enum FWExecutingMode
        {
            /// <summary> 実行 </summary>
            Execute = 0,
            /// <summary> キャンセル </summary>
            Cancel,
        }
        ///<summary> 目的メモリ領域 </summary>
        public enum CpuType
        {
            /// <summary> メインCPU </summary>
            Main = 0,
            /// <summary> サブCPU </summary>
            Sub,
        }
        ///<summary> データ取得要求メッセージタイプ </summary>
        public enum GwSyncMode
        {
            // 更新要求
            UpdateRequest = 1,
            // 待機時間要求
            Waiting = 2,
        }
        ///<summary> 端末初期化タイプ </summary>
        public enum TerminalInitializeMode
        {
            // 工場出荷状態に戻す（データリセット）
            FactoryReset = 0,
            // デフォルトGW リセット（通信参考値リセット、デフォルトに戻す必要があるパラメータに限る)
            UserReset = 1,
        }

        /// <summary> PNGアップデート種別 </summary>
        public enum PngUploadFileType
        {
            // デフォルトPNG1ファイル更新要求メッセージ
            Image1 = 0x1,
            // デフォルトPNG2ファイル更新要求メッセージ
            Image2 = 0x2,
            // 可変エリアPNGファイル更新要求メッセージ
            VariableSpace = 0x4,
            // Welcomeメッセージ更新要求メッセージ
            Welcome = 0x8,
            // QRコード更新要求メッセージ
            QRCode = 0x10,
        }

        /// <summary> PNGアップデートモード </summary>
        public enum PngUploadMode
        {
            // PNGファイル更新
            Update = 1,
            // PNGファイル削除
            Delete = 2,
        }

        /// <summary> リモートホストIPアドレス </summary>
        private readonly IPAddress _remoteIP;
        /// <summary> ID </summary>
        private readonly string _id;
        /// <summary> パスワード </summary>
        private readonly string _password;
        /// <summary> 接続先のポート番号</summary>
        private readonly int _port;

        /// <summary>
        /// Login ID in its on-wire form: the UTF-8 bytes of the Base64 text of the ID's UTF-8
        /// bytes, always exactly 44 bytes long. Every request builder writes it directly after the
        /// 2-byte message code, so it fills bytes 2–45. Its fixed length is what places the
        /// message-size slot at offset 90, where SetMessageSizeToRequestMessage expects it.
        /// </summary>
        private readonly byte[] _encodedId;
        /// <summary>
        /// Password in the same 44-byte form as the ID. It fills bytes 46–89 of every request,
        /// directly before the 4-byte size slot that begins at offset 90.
        /// </summary>
        private readonly byte[] _encodedPassword;

        /// <summary>
        /// Prepares the credentials once, so every later command reuses the same encoded arrays;
        /// nothing connects until a Send method runs.
        /// </summary>
        public TcpCommandClient(IPAddress remoteHost, int port, string id, string password)
        {
            _id = id;
            _password = password;
            _remoteIP = remoteHost;
            _port = port;
            // The UTF8Encoding instance is used twice: first to turn the raw ID into bytes for
            // Base64, then to turn the Base64 text back into bytes. Base64 output is plain ASCII,
            // so each character becomes exactly one byte.
            var enc = new UTF8Encoding();
            // Example: an ID of "abc" gives the UTF-8 bytes 61 62 63, the Base64 text "YWJj" and
            // four bytes on the wire. A null ID or password makes Encoding.GetBytes throw
            // ArgumentNullException, so the constructor fails before any connection exists.
            _encodedId = enc.GetBytes(Convert.ToBase64String(enc.GetBytes(_id)));
            _encodedPassword = enc.GetBytes(Convert.ToBase64String(enc.GetBytes(_password)));
            // Array.Resize either pads with zero bytes or cuts off the tail, so the field is
            // always exactly 44 bytes; "YWJj" becomes 4 text bytes followed by 40 zeros. Base64 of
            // up to 33 source bytes fits whole, because 33 bytes encode to exactly 44 characters.
            // ReadFtpGetResponse reads FTP credentials stored in this same zero-padded form.
            Array.Resize(ref _encodedId, 44);
            Array.Resize(ref _encodedPassword, 44);
        }

        #region マルチキャスト関連

        /// <summary> ファームウェアファイルのマルチキャスト配信開始要求コマンド </summary>
        /// <param name="fwFileSize">ファームウェアファイルのサイズ</param>
        /// <param name="fwBlockSize">WebLVの最大送信バイト数</param>
        /// <param name="sha256">SHA-256 ハッシュ値</param>
        /// <param name="ipVersion">IPバージョン</param>
        /// <param name="MCastAddress">マルチキャストアドレス</param>
        /// <param name="fwFileName">ファームウェアファイル名</param>
        /// <param name="cpuType">ファームウェアファイルの目的メモリ領域</param>
        /// <returns>マルチキャスト配信開始要求コマンドレスポンス</returns>
        public async Task<TcpCommandResponseDTO.MCastFWSendCommandResponse> SendMCastFWSendCommandAsync(
            int fwFileSize,
            int fwBlockSize,
            byte[] sha256,
            AddressFamily ipVersion,
            IPAddress MCastAddress,
            string fwFileName,
            TcpCommandClient.CpuType cpuType)
        {
            // Starts a firmware multicast on the remote side. The argument checks (a 32-byte hash
            // and an IP version that matches the address) run inside the message builder within
            // the try block. A bad argument therefore reaches the caller as a TcpCommandException
            // whose inner exception is the ArgumentException.
            AppCommon.Logger.MethodStartLog();

            // The socket is created for the remote address's own family, so an IPv6 remote gets an
            // IPv6 client and the connect target and the socket always agree.
            var client = new TcpClient(_remoteIP.AddressFamily);
            try
            {
                // A connection carries exactly one request and one reply; no connection state
                // survives between commands, so commands can be issued in any order from the
                // client's side.
                await client.ConnectAsync(_remoteIP, _port);

                // メッセージ作成
                var reqMsg = TcpCommandMessageHelper.CreateMCastFWSendMessage(_encodedId, _encodedPassword, fwFileSize, fwBlockSize, sha256, ipVersion, MCastAddress, fwFileName, cpuType);
                // タイムアウトは適当
                var ns = client.GetStream();
                // Uses the default 60-second write limit. If the write does not finish in time,
                // the resulting OperationCanceledException is caught below and wrapped like any
                // other failure.
                await WriteWithTimeoutAsync(ns, reqMsg);

                // 応答を受けとる
                var res = await TcpCommandMessageHelper.ReadMCastFWSendCommandResponse(ns);
                // Closing before the return releases the socket as soon as the reply is parsed;
                // the finally block closes it again on every path, including exceptions.
                client.Close();

                AppCommon.Logger.MethodEndLog();
                return res;
            }
            catch (Exception ex)
            {
                // Exceptions from any step end up as the InnerException of one CommandFailure
                // exception. These include ArgumentException from a builder, ResponseTypeMismatch
                // from a reader and the timeout SocketException from the reply wait. A caller that
                // needs to tell them apart must inspect the inner exception.
                AppCommon.Logger.Error(ex);
                throw new TcpCommandException(TcpCommandExceptionCode.CommandFailure, ex);
            }
            finally
            {
                client.Close();
            }
        }

        /// <summary> ファームウェアファイル受信終了確認要求コマンド </summary>
        /// <param name="sendNoConfirmRangeStart">受信失敗とみなす配信間隔をWebLVで指定した場合に、確認開始ブロック番号を送信する</param>
        /// <param name="sendNoConfirmRangeEnd">受信失敗とみなす配信間隔をWebLVで指定した場合に、確認終了ブロック番号を送信する</param>
        /// <param name="lostAdmissibleNumber">終了ブロックの送信番号から逆算して、取りこぼしの許容数（0\~3を指定）</param>
        /// <returns>ファームウェアファイル受信終了確認要求コマンドレスポンス</returns>
        public async Task<TcpCommandResponseDTO.MCastFWSendConfirmCommandResponse> SendMCastFWSendConfirmCommandAsync(
            int sendNoConfirmRangeStart,
            int sendNoConfirmRangeEnd,
            int lostAdmissibleNumber)
        {
            // Asks the remote side which multicast blocks it failed to receive. The three integers
            // go straight into the frame as 4-byte fields; nothing here checks the 0–3 range for
            // lostAdmissibleNumber, so that range is the caller's responsibility.
            AppCommon.Logger.MethodStartLog();

            var client = new TcpClient(_remoteIP.AddressFamily);
            try
            {
                await client.ConnectAsync(_remoteIP, _port);

                // メッセージ作成
                var reqMsg = TcpCommandMessageHelper.CreateMCastFWSendConfirmMessage(_encodedId, _encodedPassword, sendNoConfirmRangeStart, sendNoConfirmRangeEnd, lostAdmissibleNumber);
                // タイムアウトは適当
                var ns = client.GetStream();
                // Same write path and 60-second limit as the other commands; the frame written
                // here is 106 bytes long.
                await WriteWithTimeoutAsync(ns, reqMsg);

                // 応答を受けとる
                var res = await TcpCommandMessageHelper.ReadMCastFWSendConfirmCommandResponse(ns);
                client.Close();

                AppCommon.Logger.MethodEndLog();
                return res;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                throw new TcpCommandException(TcpCommandExceptionCode.CommandFailure, ex);
            }
            finally
            {
                client.Close();
            }
        }

        /// <summary> ファームウェアファイルのマルチキャスト配信中止要求コマンド </summary>
        /// <returns>ファームウェアファイルのマルチキャスト配信中止要求コマンドレスポンス</returns>
        public async Task<TcpCommandResponseDTO.MCastFWSendCancelCommandResponse> SendMcastFwSendCancelCommandAsync()
        {
            // Asks the remote side to stop the multicast. The request has no fields after the size
            // slot, so the whole frame is 94 bytes.
            AppCommon.Logger.MethodStartLog();

            var client = new TcpClient(_remoteIP.AddressFamily);
            try
            {
                await client.ConnectAsync(_remoteIP, _port);

                // メッセージ作成
                var reqMsg = TcpCommandMessageHelper.CreateMCastFWSendCancelMessage(_encodedId, _encodedPassword);
                // タイムアウトは適当
                var ns = client.GetStream();
                await WriteWithTimeoutAsync(ns, reqMsg);

                // 応答を受けとる
                var res = await TcpCommandMessageHelper.ReadMCastFWSendCancelCommandResponse(ns);
                client.Close();

                AppCommon.Logger.MethodEndLog();
                return res;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                throw new TcpCommandException(TcpCommandExceptionCode.CommandFailure, ex);
            }
            finally
            {
                client.Close();
            }
        }
        #endregion マルチキャスト関連

        #region 復号・展開処理要求関連
        /// <summary> ファームウェア展開要求コマンド
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="cpuType">目的メモリ領域</param>
        /// <param name="mode">処理モード</param>
        /// <returns>ファームウェア展開要求コマンドレスポンス</returns>
        public async Task<TcpCommandResponseDTO.FWUnzipCommandResponse> SendFWUnzipCommandAsync(
            string fileName,
            CpuType cpuType,
            FWExecutingMode mode
            )
        {
            // Asks the remote side to decrypt and expand, or to cancel expanding, a named firmware
            // file. cpuType chooses the request code and also the reply code the reader accepts,
            // so the same value is passed to both.
            AppCommon.Logger.MethodStartLog();
            var client = new TcpClient(_remoteIP.AddressFamily);
            try
            {
                await client.ConnectAsync(_remoteIP, _port);
                var reqMsg = TcpCommandMessageHelper.CreateFWUnzipMessage(_encodedId, _encodedPassword, fileName, cpuType, mode);
                var ns = client.GetStream();
                await WriteWithTimeoutAsync(ns, reqMsg);
                // Passing the builder's cpuType is required: the reader rejects a reply carrying
                // the other CPU's code as ResponseTypeMismatch, which then surfaces as
                // CommandFailure.
                var res = await TcpCommandMessageHelper.ReadFWUnzipCommandResponse(ns, cpuType);
                client.Close();
                AppCommon.Logger.MethodEndLog();
                return res;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                throw new TcpCommandException(TcpCommandExceptionCode.CommandFailure, ex);
            }
            finally
            {
                client.Close();
            }
        }

        /// <summary> ファームウェア展開状態確認要求コマンド
        /// </summary>
        /// <param name="cpuType">目的メモリ領域</param>
        /// <param name="mode">処理モード</param>
        /// <returns>ファームウェア展開状態の確認要求コマンドレスポンス</returns>
        public async Task<TcpCommandResponseDTO.FWUnzipConfirmCommandResponse> SendFWUnzipConfirmCommandAsync(
            CpuType cpuType,
            FWExecutingMode mode
            )
        {
            // Polls the expansion state for one CPU. The mode byte is sent with the query as well.
            // The parsed status only carries a reply value when the execution result is zero;
            // otherwise it is set to None.
            AppCommon.Logger.MethodStartLog();
            var client = new TcpClient(_remoteIP.AddressFamily);
            try
            {
                await client.ConnectAsync(_remoteIP, _port);
                var reqMsg = TcpCommandMessageHelper.CreateFWUnzipConfirmMessage(_encodedId, _encodedPassword, cpuType, mode);
                var ns = client.GetStream();
                await WriteWithTimeoutAsync(ns, reqMsg);
                var res = await TcpCommandMessageHelper.ReadFWUnzipConfirmCommandResponse(ns, cpuType);
                client.Close();
                AppCommon.Logger.MethodEndLog();
                return res;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                throw new TcpCommandException(TcpCommandExceptionCode.CommandFailure, ex);
            }
            finally
            {
                client.Close();
            }
        }

        /// <summary> ファームウェア更新要求コマンド
        /// </summary>
        /// <param name="cpuType">目的メモリ領域</param>
        /// <returns>ファームウェア更新要求コマンドレスポンス</returns>
        public async Task<TcpCommandResponseDTO.FWUpdateCommandResponse> SendFWUpdateCommandAsync(
            CpuType cpuType
            )
        {
            // Starts the firmware update for the chosen memory area. The request carries no fields
            // after the size slot, and the reply yields only the execution result.
            AppCommon.Logger.MethodStartLog();
            var client = new TcpClient(_remoteIP.AddressFamily);
            try
            {
                await client.ConnectAsync(_remoteIP, _port);
                var reqMsg = TcpCommandMessageHelper.CreateFWUpdateMessage(_encodedId, _encodedPassword, cpuType);
                var ns = client.GetStream();
                await WriteWithTimeoutAsync(ns, reqMsg);
                var res = await TcpCommandMessageHelper.ReadFWUpdateResponse(ns, cpuType);
                client.Close();
                AppCommon.Logger.MethodEndLog();
                return res;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                throw new TcpCommandException(TcpCommandExceptionCode.CommandFailure, ex);
            }
            finally
            {
                client.Close();
            }
        }

        /// <summary> ファームウェア更新状態確認要求コマンド
        /// </summary>
        /// <param name="cpuType">目的メモリ領域</param>
        /// <param name="mode">処理モード</param>
        /// <returns>ファームウェア更新状態確認要求コマンドレスポンス</returns>
        public async Task<TcpCommandResponseDTO.FWUpdateConfirmCommandResponse> SendFWUpdateConfirmCommandAsync(
            CpuType cpuType,
            FWExecutingMode mode
            )
        {
            // Polls update progress for one CPU. The reader collapses the raw progress word into
            // Completed, Failure or Executing, or None when execution failed.
            AppCommon.Logger.MethodStartLog();
            var client = new TcpClient(_remoteIP.AddressFamily);
            try
            {
                await client.ConnectAsync(_remoteIP, _port);
                var reqMsg = TcpCommandMessageHelper.CreateFWUpdateConfirmMessage(_encodedId, _encodedPassword, cpuType, mode);
                var ns = client.GetStream();
                await WriteWithTimeoutAsync(ns, reqMsg);
                var res = await TcpCommandMessageHelper.ReadFWUpdateConfirmResponse(ns, cpuType);
                client.Close();
                AppCommon.Logger.MethodEndLog();
                return res;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                throw new TcpCommandException(TcpCommandExceptionCode.CommandFailure, ex);
            }
            finally
            {
                client.Close();
            }
        }
        #endregion 復号・展開処理要求関連

        #region FTP情報取得
        /// <summary> FTP情報取得コマンド </summary>
        /// <returns>FTP情報取得要求コマンドレスポンス</returns>
        public async Task<TcpCommandResponseDTO.FtpGetCommandResponse> SendFtpGetVer1CommandAsync()
        {
            // Fetches FTP connection details from the remote side. The reply's address is read as
            // 4 or 16 bytes according to the family of the remote host this client talks to, not
            // according to any flag in the reply.
            AppCommon.Logger.MethodStartLog();
            var client = new TcpClient(_remoteIP.AddressFamily);
            try
            {
                await client.ConnectAsync(_remoteIP, _port);
                var reqMsg = TcpCommandMessageHelper.CreateFtpGetMessage(_encodedId, _encodedPassword);
                var ns = client.GetStream();
                await WriteWithTimeoutAsync(ns, reqMsg);
                // _remoteIP.AddressFamily sets the address width for the reader: InterNetwork
                // reads 4 bytes, and any other family reads 16.
                var res = await TcpCommandMessageHelper.ReadFtpGetResponse(ns, _remoteIP.AddressFamily);
                client.Close();
                AppCommon.Logger.MethodEndLog();
                return res;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                throw new TcpCommandException(TcpCommandExceptionCode.CommandFailure, ex);
            }
            finally
            {
                client.Close();
            }
        }

        /// <summary> FTP情報取得コマンド </summary>
        /// <returns>FTP情報取得コマンドレスポンス</returns>
        public async Task<TcpCommandResponseDTO.FtpGetCommandResponse> SendFtpGetVer1CommandNonLockAsync()
        {
            // Same request and parsing as SendFtpGetVer1CommandAsync, but every await uses
            // ConfigureAwait(false), so continuations run on the thread pool rather than on the
            // caller's captured context. A caller that blocks on the returned task from a
            // single-threaded context then does not wait on a continuation that needs that same
            // context.
            AppCommon.Logger.MethodStartLog();
            var client = new TcpClient(_remoteIP.AddressFamily);
            try
            {
                // ConfigureAwait(false) is applied here and on every later await in this method; a
                // single await without it would resume on the captured context again.
                await client.ConnectAsync(_remoteIP, _port).ConfigureAwait(false);
                var reqMsg = TcpCommandMessageHelper.CreateFtpGetMessage(_encodedId, _encodedPassword);
                var ns = client.GetStream();
                // Uses the private underscore writer because it keeps the ConfigureAwait(false)
                // chain; the public WriteWithTimeoutAsync resumes on the captured context.
                await _WriteWithTimeoutAsync(ns, reqMsg).ConfigureAwait(false);
                // The NonLock reader has the same frame checks and field offsets as
                // ReadFtpGetResponse; only its awaits differ.
                var res = await TcpCommandMessageHelper.ReadFtpGetResponseNonLockAsync(ns, _remoteIP.AddressFamily).ConfigureAwait(false);
                client.Close();
                AppCommon.Logger.MethodEndLog();
                return res;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                throw new TcpCommandException(TcpCommandExceptionCode.CommandFailure, ex);
            }
            finally
            {
                client.Close();
            }
        }
        #endregion FTP情報取得

        #region データ取得要求
        /// <summary> データ取得要求コマンド
        /// </summary>
        /// <param name="mode">データ取得要求モード</param>
        /// <returns>データ取得要求コマンドレスポンス</returns>
        public async Task<TcpCommandResponseDTO.GwSyncCommandResponse> SendGatewaySyncCommandAsync(GwSyncMode mode)
        {
            // Sends a data-fetch request in the given mode (update request or waiting). The reader
            // decodes a sync status only when the execution result is zero and reports Nothing
            // otherwise.
            AppCommon.Logger.MethodStartLog();
            var client = new TcpClient(_remoteIP.AddressFamily);
            try
            {
                await client.ConnectAsync(_remoteIP, _port);
                var reqMsg = TcpCommandMessageHelper.CreateGwSyncMessage(_encodedId, _encodedPassword, mode);
                var ns = client.GetStream();
                await WriteWithTimeoutAsync(ns, reqMsg);
                var res = await TcpCommandMessageHelper.ReadGwSyncResponse(ns, _remoteIP.AddressFamily);
                client.Close();
                AppCommon.Logger.MethodEndLog();
                return res;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                throw new TcpCommandException(TcpCommandExceptionCode.CommandFailure, ex);
            }
            finally
            {
                client.Close();
            }
        }
        #endregion データ取得要求

        #region PNGアップデート
        /// <summary> PNGファイルアップデートコマンド
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <param name="mode">処理モード</param>
        /// <param name="type">PNGファイル種別</param>
        /// <returns>PNGファイルアップデートコマンドレスポンス</returns>
        public async Task<TcpCommandResponseDTO.PngUploadCommandResponse> SendPngUploadCommandAsync(string fileName, PngUploadMode mode, PngUploadFileType type)
        {
            // Updates or deletes one PNG slot on the remote side. Like the NonLock FTP method, it
            // writes and reads with ConfigureAwait(false) throughout.
            AppCommon.Logger.MethodStartLog();
            var client = new TcpClient(_remoteIP.AddressFamily);
            try
            {
                await client.ConnectAsync(_remoteIP, _port).ConfigureAwait(false);
                // Argument order differs from frame order: the builder takes mode before type, but
                // it writes the type byte first and the mode byte second.
                var reqMsg = TcpCommandMessageHelper.CreatePngUploadMessage(_encodedId, _encodedPassword, mode, type, fileName);
                var ns = client.GetStream();
                await _WriteWithTimeoutAsync(ns, reqMsg).ConfigureAwait(false);
                // The reply carries only the execution result; no PNG-specific fields are decoded.
                var res = await TcpCommandMessageHelper.ReadPngUploadResponseNonLockAsync(ns).ConfigureAwait(false);
                client.Close();
                return res;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                throw new TcpCommandException(TcpCommandExceptionCode.CommandFailure, ex);
            }
            finally
            {
                client.Close();
                // MethodEndLog sits in the finally block here. Unlike in the other Send methods,
                // the end log is therefore written on failure as well as on success.
                AppCommon.Logger.MethodEndLog();
            }
        }
        #endregion PNGアップデート

        #region 端末初期化要求
        /// <summary> 端末初期化要求コマンド
        /// </summary>
        /// <param name="mode">端末初期化モード</param>
        /// <param name="timeoutMilliseconds">端末初期化タイムアウト時間</param>
        /// <returns>端末初期化要求コマンドレスポンス</returns>
        public async Task<TcpCommandResponseDTO.TerminalInitializeCommandResponse> SendTerminalInitializeCommandAsync(TerminalInitializeMode mode, int timeoutMilliseconds)
        {
            // Resets the remote terminal to factory state or to default GW values.
            // timeoutMilliseconds bounds only the wait for the reply; the write still uses the
            // 60-second default.
            AppCommon.Logger.MethodStartLog();
            var client = new TcpClient(_remoteIP.AddressFamily);
            try
            {
                await client.ConnectAsync(_remoteIP, _port);
                var reqMsg = TcpCommandMessageHelper.CreateTerminalInitializeMessage(_encodedId, _encodedPassword, mode);
                var ns = client.GetStream();
                await WriteWithTimeoutAsync(ns, reqMsg);
                // The caller's limit is forwarded to ReadCommandResponseWithTimeout. If it expires
                // before the whole reply arrives, a SocketException is thrown and wrapped as
                // CommandFailure like any other error.
                var res = await TcpCommandMessageHelper.ReadTerminalInitializeResponse(ns, timeoutMilliseconds);
                client.Close();
                AppCommon.Logger.MethodEndLog();
                return res;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                throw new TcpCommandException(TcpCommandExceptionCode.CommandFailure, ex);
            }
            finally
            {
                client.Close();
            }
        }
        #endregion 端末初期化要求

		#region GW設定データ削除要求関連
        /// <summary> GW設定データ削除要求コマンド </summary>
        /// <returns>GW設定データ削除要求コマンドレスポンス</returns>
        public async Task<TcpCommandResponseDTO.GwDeleteCommandResponse> SendGwDeleteCommandAsync()
        {
            // Requests deletion of the GW setting data. The reply's delete status is decoded only
            // when the execution result is zero and is 0 otherwise.
            AppCommon.Logger.MethodStartLog();

            var client = new TcpClient(_remoteIP.AddressFamily);
            try
            {
                await client.ConnectAsync(_remoteIP, _port);

                // メッセージ作成
                var reqMsg = TcpCommandMessageHelper.CreateGwDeleteMessage(_encodedId, _encodedPassword);

                // 送信
                var ns = client.GetStream();
                // The 94-byte frame goes out with the default 60-second write limit.
                await WriteWithTimeoutAsync(ns, reqMsg);

                // 応答を受けとる
                var res = await TcpCommandMessageHelper.ReadGwDeleteResponse(ns);
                client.Close();

                AppCommon.Logger.MethodEndLog();
                return res;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                throw new TcpCommandException(TcpCommandExceptionCode.CommandFailure, ex);
            }
            finally
            {
                client.Close();
            }
        }
        #endregion GW設定データ削除要求関連

        /// <summary> ストリームに書き込みを行う (Timeout付き)</summary>
        /// <param name="os">出力先ストリーム</param>
        /// <param name="buf">書き込むデータが含まれるバッファ</param>
        /// <param name="timeoutMilliseconds">タイムアウト時間（デフォルト60秒）</param>
        /// <exception cref="OperationCanceledException">タイムアウトが発生した時にスローされる</exception>
        /// <returns>Task</returns>
        public async static Task WriteWithTimeoutAsync(Stream os, byte[] buf, int timeoutMilliseconds = 60000)
        {
            // Public and static, so it works with any writable stream, not only this client's
            // connections. The CancellationTokenSource starts counting when it is constructed, so
            // the limit covers the whole write. The default is 60000 ms.
            AppCommon.Logger.MethodStartLog();

            // A value of -1 means no limit, and a value below -1 makes the constructor throw
            // ArgumentOutOfRangeException. Otherwise the source cancels its token automatically
            // once the interval has passed.
            var cancel = new CancellationTokenSource(timeoutMilliseconds);
            // Logs the definition name derived from the outgoing frame before any bytes are sent,
            // so the log shows which command was attempted even if the write then fails.
            AppCommon.Logger.Debug("Send DefinitionName[" + TermCommunicationOutputLog.GetDefinitionName(buf) + "]");
            // The token goes both to WriteAsync and to a Delay(-1) task, which never finishes on
            // its own and only ends as canceled when the token fires. WhenAny returns whichever
            // finishes first, and awaiting that task rethrows its outcome. A timeout therefore
            // surfaces as TaskCanceledException and a failed write as its own exception. Example:
            // with 60000 ms and a stalled peer, the delay task wins after 60 s and the method
            // throws.
            var writeTask = os.WriteAsync(buf, 0, buf.Length, cancel.Token);
            // writeTaskが完了するか、キャンセルされるまで待つ
            await await Task.WhenAny(writeTask, Task.Delay(-1, cancel.Token));
            // Reached only when the write task finished first and without error.
            AppCommon.Logger.MethodEndLog();
        }

        /// <summary> ストリームに書き込みを行う (Timeout付き)</summary>
        /// <param name="os">出力先ストリーム</param>
        /// <param name="buf">書き込むデータが含まれるバッファ</param>
        /// <param name="timeoutMilliseconds">タイムアウト時間（デフォルト60秒）</param>
        /// <exception cref="OperationCanceledException">タイムアウトが発生した時にスローされる</exception>
        /// <returns>Task</returns>
        private async static Task _WriteWithTimeoutAsync(Stream os, byte[] buf, int timeoutMilliseconds = 60000)
        {
            // Private twin of WriteWithTimeoutAsync, called only by the FTP NonLock and PNG
            // commands. The timeout behaviour and thrown exceptions are the same.
            AppCommon.Logger.MethodStartLog();

            var cancel = new CancellationTokenSource(timeoutMilliseconds);
            AppCommon.Logger.Debug("Send DefinitionName[" + TermCommunicationOutputLog.GetDefinitionName(buf) + "]");
            // Both the inner and the outer await use ConfigureAwait(false), so neither the choice
            // of winner nor the rethrow resumes on the caller's captured context.
            var writeTask = os.WriteAsync(buf, 0, buf.Length, cancel.Token);
            // writeTaskが完了するか、キャンセルされるまで待つ
            await (await Task.WhenAny(writeTask, Task.Delay(-1, cancel.Token)).ConfigureAwait(false)).ConfigureAwait(false);
            AppCommon.Logger.MethodEndLog();
        }

        #region 機能送信クラス
        /// <summary> TCPコマンド送受信で必要なメッセージの作成と、レスポンスの受け取りを行うヘルパークラス </summary>
        static class TcpCommandMessageHelper
        {
            #region マルチキャスト関連
            /// <summary> ファームウェアファイルのマルチキャスト配信開始要求コマンドメッセージを作成する </summary>
            /// <param name="encodedId">ログイン ID (Base64エンコード済み)</param>
            /// <param name="encodedPassword">ログイン パスワード (Base64エンコード済み)</param>
            /// <param name="fwFileSize">ファームウェアファイルのサイズ</param>
            /// <param name="fwBlockSize">WebLVの最大送信バイト数</param>
            /// <param name="sha256">SHA-256 ハッシュ値</param>
            /// <param name="ipVersion">IPバージョン</param>
            /// <param name="MCastAddress">マルチキャストアドレス</param>
            /// <param name="fwFileName">ファームウェアファイル名</param>
            /// <param name="cpuType">ファームウェアファイルの目的メモリ領域</param>
            /// <returns>マルチキャスト配信開始要求コマンドメッセージ（バイト配列)</returns>
            public static byte[] CreateMCastFWSendMessage(
                byte[] encodedId,
                byte[] encodedPassword,
                int fwFileSize,
                int fwBlockSize,
                byte[] sha256,
                AddressFamily ipVersion,
                IPAddress MCastAddress,
                string fwFileName,
                CpuType cpuType)
            {
                // The hash field has a fixed width of 32 bytes and no padding step, so any other
                // length is rejected before anything is written.
                if (sha256.Length != 32)
                {
                    throw new ArgumentException("The length of SHA256 is incorrect");
                }
                // The family checks come first, so the version byte written below always describes
                // the address that follows it in the frame.
                if (ipVersion != MCastAddress.AddressFamily)
                {
                    throw new ArgumentException("The specified IP version does not match the IP version of the MCast address.");
                }
                // Frame layout built here: code (2), ID (44), password (44), size slot (4), file
                // size (4), block size (4), hash (32), version (1), address (16), file name (64)
                // and CPU (1), 216 bytes in all. The zero placeholder for the size lands at offset
                // 90 only while both credential arrays are 44 bytes long.
                var ms = new MemoryStream();
                //  メッセージ用コード 0x0034
                ms.Write(new byte[] { 0x00, 0x34 }, 0, 2);
                //  ID(Base64エンコード済み)
                ms.Write(encodedId, 0, encodedId.Length);
                //  パスワード(Base64エンコード済み)
                ms.Write(encodedPassword, 0, encodedPassword.Length);
                //  メッセージサイズ
                ms.Write(ByteUtil.GetBytes(0), 0, 4);
                //  ファームウェアファイルのファイルサイズ
                ms.Write(ByteUtil.GetBytes(fwFileSize), 0, 4);
                //  WebLVの最大送信バイト数
                ms.Write(ByteUtil.GetBytes(fwBlockSize), 0, 4);
                //  SHA-256 ハッシュ値
                ms.Write(sha256, 0, sha256.Length);
                //  マルチキャストアドレスのIPバージョン
                if (ipVersion == AddressFamily.InterNetwork)
                {
                    ms.WriteByte(0x00);
                }
                else if (ipVersion == AddressFamily.InterNetworkV6)
                {
                    ms.WriteByte(0x01);
                }
                else
                {
                    // Reached only when ipVersion matches the address's family but is neither IPv4
                    // nor IPv6, so an address of some other family never gets a version byte.
                    throw new ArgumentException("Specify IP version IPv4 or IPv6.", "IP version");
                }
                //  マルチキャストアドレス
                var mcastAddressBytes = MCastAddress.GetAddressBytes();
                // An IPv4 address gives 4 bytes, which are padded here with 12 zeros to fill the
                // fixed 16-byte field; an IPv6 address already has 16 bytes and is written
                // unchanged.
                Array.Resize(ref mcastAddressBytes, 16);
                ms.Write(mcastAddressBytes, 0, mcastAddressBytes.Length);
                //  ファームウェアファイル名
                var fileNameBytes = (new UTF8Encoding()).GetBytes(fwFileName);
                // The UTF-8 file name is cut or zero-padded to exactly 64 bytes. A name longer
                // than 64 bytes loses its tail, which can split a multi-byte character, and a
                // shorter name is followed by zeros.
                Array.Resize(ref fileNameBytes, 64);
                ms.Write(fileNameBytes, 0, fileNameBytes.Length);
                // 目的メモリ領域
                ms.WriteByte(Convert.ToByte(cpuType));
                // MemoryStream.ToArray still works after Close, so closing the stream before
                // copying it out does not lose the data.
                ms.Close();
                // SetMessageSizeToRequestMessage overwrites bytes 90–93 with the final length,
                // which is 216 for this command.
                return SetMessageSizeToRequestMessage(ms.ToArray());
            }
            /// <summary> ファームウェアファイルのマルチキャスト配信開始要求コマンドのレスポンスを非同期で読み取る </summary>
            /// <param name="ns">ネットワークストリーム</param>
            /// <returns>マルチキャスト配信開始要求コマンドレスポンス</returns>
            /// <exception cref="SocketException">タイムアウト発生時</exception>
            public static async Task<MCastFWSendCommandResponse> ReadMCastFWSendCommandResponse(NetworkStream ns)
            {
                // The buffer holds the 8-byte header plus the payload. Bytes 0–1 must be 0x01
                // 0x34, answering the request code 0x00 0x34; any other pair means the reply
                // belongs to a different command.
                var resp = await ReadCommandResponseWithTimeout(ns);
                if (resp[0] != 0x01 || resp[1] != 0x34)
                {
                    throw new TcpCommandException(TcpCommandExceptionCode.ResponseTypeMismatch);
                }
                // Only the execution result at bytes 2–3 is decoded; bytes 4–7 are the length
                // field that the reader has already used.
                var r = new MCastFWSendCommandResponse()
                {
                    ExecutionResult = (CommonExecutionResult)ByteUtil.BytesToShort(resp, 2)
                };
                return r;
            }

            /// <summary> ファームウェアファイルの受信終了確認要求コマンドメッセージを作成する </summary>
            /// <param name="encodedId">ログイン ID (Base64エンコード済み)</param>
            /// <param name="encodedPassword">ログイン パスワード (Base64エンコード済み)</param>
            /// <param name="sendNoConfirmRangeStart">受信失敗とみなす配信間隔をWebLVで指定した場合に、確認開始ブロック番号を送信する</param>
            /// <param name="sendNoConfirmRangeEnd">受信失敗とみなす配信間隔をWebLVで指定した場合に、確認終了ブロック番号を送信する</param>
            /// <param name="lostAdmissibleNumber">終了ブロックの送信番号から逆算して、取りこぼしの許容数（0\~3を指定）</param>
            /// <returns>ファームウェアファイルの受信終了確認要求コマンドメッセージ（バイト配列)</returns>
            public static byte[] CreateMCastFWSendConfirmMessage(
                byte[] encodedId,
                byte[] encodedPassword,
                int sendNoConfirmRangeStart,
                int sendNoConfirmRangeEnd,
                int lostAdmissibleNumber)
            {
                // Frame for the receive check: code 0x0036, credentials, size slot, then the start
                // block, end block and allowed-loss count as 4-byte integers, 106 bytes in total.
                var ms = new MemoryStream();
                //  メッセージ用コード 0x0036
                ms.Write(new byte[] { 0x00, 0x36 }, 0, 2);
                //  ID(Base64エンコード済み)
                ms.Write(encodedId, 0, encodedId.Length);
                //  パスワード(Base64エンコード済み)
                ms.Write(encodedPassword, 0, encodedPassword.Length);
                //  メッセージサイズ
                ms.Write(ByteUtil.GetBytes(0), 0, 4);
                //  取りこぼし情報取得開始ブロック番号
                ms.Write(ByteUtil.GetBytes(sendNoConfirmRangeStart), 0, 4);
                //  取りこぼし情報取得終了ブロック番号
                ms.Write(ByteUtil.GetBytes(sendNoConfirmRangeEnd), 0, 4);
                //  取りこぼし許容数
                ms.Write(ByteUtil.GetBytes(lostAdmissibleNumber), 0, 4);
                ms.Close();
                // Stamps 106 into the size slot.
                return SetMessageSizeToRequestMessage(ms.ToArray());
            }
            /// <summary> ファームウェアファイルの受信終了確認要求コマンドのレスポンスを非同期で読み取る </summary>
            /// <param name="ns">ネットワークストリーム</param>
            /// <returns>ファームウェアファイルの受信終了確認要求コマンドレスポンス</returns>
            /// <exception cref="SocketException">タイムアウト発生時</exception>
            public static async Task<MCastFWSendConfirmCommandResponse> ReadMCastFWSendConfirmCommandResponse(NetworkStream ns)
            {
                // The expected reply code is 0x01 0x36; the fields decoded below all lie after the
                // 8-byte header.
                var resp = await ReadCommandResponseWithTimeout(ns);
                if (resp[0] != 0x01 || resp[1] != 0x36)
                {
                    throw new TcpCommandException(TcpCommandExceptionCode.ResponseTypeMismatch);
                }
                var r = new MCastFWSendConfirmCommandResponse
                {
                    ExecutionResult = (CommonExecutionResult)ByteUtil.BytesToShort(resp, 2)
                };
                // ExecutionResult is compared with the literal 0, which C# converts to the enum's
                // zero value. Any non-zero result skips all reply fields and sets ConfirmResult to
                // None.
                if (r.ExecutionResult == 0)
                {
                    // Fields after the header: the confirm result at bytes 8–9, the loss count at
                    // bytes 10–13, and from offset 14 one 4-byte block number per lost block.
                    r.ConfirmResult = (MCastFWSendConfirmCommandResponse.MCastFWSendConfirmResult)ByteUtil.BytesToShort(resp, 8);
                    r.LossCount = ByteUtil.BytesToInt(resp, 10);
                    // The list is built only for DataPartialLoss; for any other confirm result
                    // this method leaves LossSendNumber unassigned.
                    if (r.ConfirmResult == MCastFWSendConfirmCommandResponse.MCastFWSendConfirmResult.DataPartialLoss)
                    {
                        r.LossSendNumber = new List<int>();
                        // Example: a LossCount of 3 reads offsets 14, 18 and 22, so the reply must
                        // be at least 26 bytes long. A LossCount of zero or below adds nothing and
                        // leaves the list empty.
                        for (int i = 0; i < r.LossCount; i++)
                        {
                            r.LossSendNumber.Add(ByteUtil.BytesToInt(resp, 14 + i * 4));
                        }
                    }
                }
                else
                {
                    r.ConfirmResult = MCastFWSendConfirmCommandResponse.MCastFWSendConfirmResult.None;
                }
                return r;
            }

            /// <summary> ファームウェアファイルのマルチキャスト配信中止要求コマンドメッセージを作成する </summary>
            /// <param name="encodedId">ログイン ID (Base64エンコード済み)</param>
            /// <param name="encodedPassword">ログイン パスワード (Base64エンコード済み)</param>
            /// <returns>ファームウェアファイルのマルチキャスト配信中止要求コマンドメッセージ（バイト配列)</returns>
            public static byte[] CreateMCastFWSendCancelMessage(byte[] encodedId, byte[] encodedPassword)
            {
                // Cancel frame: code 0x0037, credentials and size slot only, 94 bytes in total.
                var ms = new MemoryStream();
                //  メッセージ用コード 0x0037
                ms.Write(new byte[] { 0x00, 0x37 }, 0, 2);
                //  ID(Base64エンコード済み)
                ms.Write(encodedId, 0, encodedId.Length);
                //  パスワード(Base64エンコード済み)
                ms.Write(encodedPassword, 0, encodedPassword.Length);
                //  メッセージサイズ
                ms.Write(ByteUtil.GetBytes(0), 0, 4);
                ms.Close();
                return SetMessageSizeToRequestMessage(ms.ToArray());
            }
            /// <summary> ファームウェアファイルのマルチキャスト配信中止要求コマンドのレスポンスを非同期で読み取る </summary>
            /// <param name="ns">ネットワークストリーム</param>
            /// <returns>ファームウェアファイルのマルチキャスト配信中止要求コマンドレスポンス</returns>
            /// <exception cref="SocketException">タイムアウト発生時</exception>
            public static async Task<MCastFWSendCancelCommandResponse> ReadMCastFWSendCancelCommandResponse(NetworkStream ns)
            {
                // The expected reply code is 0x01 0x37; only the execution result follows.
                var resp = await ReadCommandResponseWithTimeout(ns);
                if (resp[0] != 0x01 || resp[1] != 0x37)
                {
                    throw new TcpCommandException(TcpCommandExceptionCode.ResponseTypeMismatch);
                }
                var r = new MCastFWSendCancelCommandResponse()
                {
                    ExecutionResult = (CommonExecutionResult)ByteUtil.BytesToShort(resp, 2)
                };
                return r;
            }
            #endregion マルチキャスト関連

            #region 復号・展開処理要求関連
            /// <summary> ファームウェア展開要求コマンドメッセージを作成する </summary>
            /// <param name="encodedId">ログイン ID (Base64エンコード済み)</param>
            /// <param name="encodedPassword">ログイン パスワード (Base64エンコード済み)</param>
            /// <param name="fileName">ファームウェアファイル名</param>
            /// <param name="cpuType">目的メモリ領域 0:main 1:sub</param>
            /// <param name="mode">処理モード 0:復号と展開 1:キャンセル</param>
            /// <returns>ファームウェア展開要求コマンドメッセージ（バイト配列)</returns>
            public static byte[] CreateFWUnzipMessage(
                byte[] encodedId,
                byte[] encodedPassword,
                string fileName,
                CpuType cpuType,
                FWExecutingMode mode)
            {
                // The CPU type selects the code: Main uses 0x0006, and every other value uses
                // 0x0023. The reader must receive the same cpuType to accept the matching reply.
                var ms = new MemoryStream();
                //  メッセージ用コード 0x0006
                if (CpuType.Main == cpuType)
                {
                    ms.Write(new byte[] { 0x00, 0x06 }, 0, 2);
                }
                else
                {
                    ms.Write(new byte[] { 0x00, 0x23 }, 0, 2);
                }
                //  ID(Base64エンコード済み)
                ms.Write(encodedId, 0, encodedId.Length);
                //  パスワード(Base64エンコード済み)
                ms.Write(encodedPassword, 0, encodedPassword.Length);
                //  メッセージサイズ
                ms.Write(ByteUtil.GetBytes(0), 0, 4);
                //  処理モード
                ms.WriteByte(Convert.ToByte(mode));
                //  ファームウェアファイル名
                byte[] fileNameBytes = (new UTF8Encoding()).GetBytes(fileName);
                // The name is cut or zero-padded to 64 bytes after the 1-byte mode, so the frame
                // is 94 + 1 + 64 = 159 bytes.
                Array.Resize(ref fileNameBytes, 64);
                ms.Write(fileNameBytes, 0, fileNameBytes.Length);
                ms.Close();
                return SetMessageSizeToRequestMessage(ms.ToArray());
            }
            /// <summary> ファームウェア展開要求コマンドのレスポンスを非同期で読み取る </summary>
            /// <param name="ns">ネットワークストリーム</param>
            /// <returns>ファームウェア展開要求コマンドレスポンス</returns>
            /// <exception cref="SocketException">タイムアウト発生時</exception>
            public static async Task<FWUnzipCommandResponse> ReadFWUnzipCommandResponse(NetworkStream ns, CpuType cpuType)
            {
                var resp = await ReadCommandResponseWithTimeout(ns);

                // The expected reply code mirrors the request: 0x01 0x06 for Main and 0x01 0x23
                // otherwise, so a reply for the other CPU counts as a mismatch.
                if (CpuType.Main == cpuType)
                {
                    if (resp[0] != 0x01 || resp[1] != 0x06)
                    {
                        throw new TcpCommandException(TcpCommandExceptionCode.ResponseTypeMismatch);
                    }
                }
                else
                {
                    if (resp[0] != 0x01 || resp[1] != 0x23)
                    {
                        throw new TcpCommandException(TcpCommandExceptionCode.ResponseTypeMismatch);
                    }
                }

                // Only the execution result is decoded; the expansion itself is tracked through
                // the separate confirm command.
                var r = new FWUnzipCommandResponse()
                {
                    ExecutionResult = (CommonExecutionResult)ByteUtil.BytesToShort(resp, 2)
                };
                return r;
            }

            /// <summary> ファームウェア展開状態の確認要求コマンドメッセージを作成する </summary>
            /// <param name="encodedId">ログイン ID (Base64エンコード済み)</param>
            /// <param name="encodedPassword">ログイン パスワード (Base64エンコード済み)</param>
            /// <param name="cpuType">目的メモリ領域 0:main 1:sub</param>
            /// <param name="mode">処理モード 0:復号と展開 1:キャンセル</param>
            /// <returns>ファームウェア展開状態の確認要求コマンドメッセージ（バイト配列)</returns>
            public static byte[] CreateFWUnzipConfirmMessage(
                byte[] encodedId,
                byte[] encodedPassword,
                CpuType cpuType,
                FWExecutingMode mode)
            {
                // Same code selection as the expand request, with 0x0007 for Main and 0x0024
                // otherwise. The frame is 94 bytes plus the mode byte, 95 in total.
                var ms = new MemoryStream();
                //  メッセージ用コード 0x0007
                if (CpuType.Main == cpuType)
                {
                    ms.Write(new byte[] { 0x00, 0x07 }, 0, 2);
                }
                else
                {
                    ms.Write(new byte[] { 0x00, 0x24 }, 0, 2);
                }
                //  ID(Base64エンコード済み)
                ms.Write(encodedId, 0, encodedId.Length);
                //  パスワード(Base64エンコード済み)
                ms.Write(encodedPassword, 0, encodedPassword.Length);
                //  メッセージサイズ
                ms.Write(ByteUtil.GetBytes(0), 0, 4);
                //  処理モード
                ms.WriteByte(Convert.ToByte(mode));
                ms.Close();
                return SetMessageSizeToRequestMessage(ms.ToArray());
            }
            /// <summary> ファームウェア展開状態の確認要求コマンドのレスポンスを非同期で読み取る </summary>
            /// <param name="ns">ネットワークストリーム</param>
            /// <returns>ファームウェア展開状態の確認要求コマンドレスポンス</returns>
            /// <exception cref="SocketException">タイムアウト発生時</exception>
            public static async Task<FWUnzipConfirmCommandResponse> ReadFWUnzipConfirmCommandResponse(NetworkStream ns, CpuType cpuType)
            {
                var resp = await ReadCommandResponseWithTimeout(ns);
                // The accepted reply code is 0x01 0x07 for Main and 0x01 0x24 otherwise, matching
                // the builder's choice.
                if (CpuType.Main == cpuType)
                {
                    if (resp[0] != 0x01 || resp[1] != 0x07)
                    {
                        throw new TcpCommandException(TcpCommandExceptionCode.ResponseTypeMismatch);
                    }
                }
                else
                {
                    if (resp[0] != 0x01 || resp[1] != 0x24)
                    {
                        throw new TcpCommandException(TcpCommandExceptionCode.ResponseTypeMismatch);
                    }
                }
                var r = new FWUnzipConfirmCommandResponse();
                r.ExecutionResult = (CommonExecutionResult)ByteUtil.BytesToShort(resp, 2);
                if (r.ExecutionResult == 0)
                {
                    // The status is a single byte at offset 9, not a 2-byte field at offset 8 as
                    // in most other replies. A non-zero execution result forces None instead.
                    r.UpdateStatus = (FWUnzipConfirmCommandResponse.ExpansionStatus)resp[9];
                }
                else
                {
                    r.UpdateStatus = FWUnzipConfirmCommandResponse.ExpansionStatus.None;
                }
                return r;
            }

            /// <summary> ファームウェア更新要求コマンドメッセージを作成する </summary>
            /// <param name="encodedId">ログイン ID (Base64エンコード済み)</param>
            /// <param name="encodedPassword">ログイン パスワード (Base64エンコード済み)</param>
            /// <param name="cpuType">目的メモリ領域 0:main 1:sub</param>
            /// <returns>ファームウェア更新要求コマンドメッセージ（バイト配列)</returns>
            public static byte[] CreateFWUpdateMessage(
                byte[] encodedId,
                byte[] encodedPassword,
                CpuType cpuType)
            {
                // Codes are 0x0008 for Main and 0x0025 otherwise. No fields follow the size slot,
                // so the frame is 94 bytes.
                var ms = new MemoryStream();
                //  メッセージ用コード 0x0008
                if (CpuType.Main == cpuType)
                {
                    ms.Write(new byte[] { 0x00, 0x08 }, 0, 2);
                }
                else
                {
                    ms.Write(new byte[] { 0x00, 0x25 }, 0, 2);
                }
                //  ID(Base64エンコード済み)
                ms.Write(encodedId, 0, encodedId.Length);
                //  パスワード(Base64エンコード済み)
                ms.Write(encodedPassword, 0, encodedPassword.Length);
                //  メッセージサイズ
                ms.Write(ByteUtil.GetBytes(0), 0, 4);
                ms.Close();
                return SetMessageSizeToRequestMessage(ms.ToArray());
            }
            /// <summary> ファームウェア更新要求コマンドのレスポンスを非同期で読み取る </summary>
            /// <param name="ns">ネットワークストリーム</param>
            /// <returns>ファームウェア更新要求コマンドレスポンス</returns>
            /// <exception cref="SocketException">タイムアウト発生時</exception>
            public static async Task<FWUpdateCommandResponse> ReadFWUpdateResponse(
                NetworkStream ns,
                CpuType cpuType
                )
            {
                var resp = await ReadCommandResponseWithTimeout(ns);
                // The accepted reply code is 0x01 0x08 for Main and 0x01 0x25 otherwise.
                if (CpuType.Main == cpuType)
                {
                    if (resp[0] != 0x01 || resp[1] != 0x08)
                    {
                        throw new TcpCommandException(TcpCommandExceptionCode.ResponseTypeMismatch);
                    }
                }
                else
                {
                    if (resp[0] != 0x01 || resp[1] != 0x25)
                    {
                        throw new TcpCommandException(TcpCommandExceptionCode.ResponseTypeMismatch);
                    }
                }
                var r = new FWUpdateCommandResponse()
                {
                    ExecutionResult = (CommonExecutionResult)ByteUtil.BytesToShort(resp, 2)
                };
                return r;
            }

            /// <summary> ファームウェア更新状態の確認要求コマンドメッセージを作成する </summary>
            /// <param name="encodedId">ログイン ID (Base64エンコード済み)</param>
            /// <param name="encodedPassword">ログイン パスワード (Base64エンコード済み)</param>
            /// <param name="cpuType">目的メモリ領域 0:main 1:sub</param>
            /// <param name="mode">処理モード 0:復号と展開 1:キャンセル</param>
            /// <returns>ファームウェア更新状態の確認要求コマンドメッセージ（バイト配列)</returns>
            public static byte[] CreateFWUpdateConfirmMessage(
                byte[] encodedId,
                byte[] encodedPassword,
                CpuType cpuType,
                FWExecutingMode mode
            )
            {
                // Codes are 0x0009 for Main and 0x0026 otherwise. The mode byte follows the size
                // slot, making a 95-byte frame.
                var ms = new MemoryStream();
                //  メッセージ用コード 0x0009
                if (CpuType.Main == cpuType)
                {
                    ms.Write(new byte[] { 0x00, 0x09 }, 0, 2);
                }
                else
                {
                    ms.Write(new byte[] { 0x00, 0x26 }, 0, 2);
                }
                //  ID(Base64エンコード済み)
                ms.Write(encodedId, 0, encodedId.Length);
                //  パスワード(Base64エンコード済み)
                ms.Write(encodedPassword, 0, encodedPassword.Length);
                //  メッセージサイズ
                ms.Write(ByteUtil.GetBytes(0), 0, 4);
                //  処理モード 0:復号と展開 1:キャンセル
                ms.WriteByte(Convert.ToByte(mode));
                ms.Close();
                return SetMessageSizeToRequestMessage(ms.ToArray());
            }
            /// <summary> ファームウェア更新状態確認要求コマンドのレスポンスを非同期で読み取る </summary>
            /// <param name="ns">ネットワークストリーム</param>
            /// <returns>ファームウェア更新状態確認要求コマンドレスポンス</returns>
            /// <exception cref="SocketException">タイムアウト発生時</exception>
            public static async Task<FWUpdateConfirmCommandResponse> ReadFWUpdateConfirmResponse(
                NetworkStream ns,
                CpuType cpuType
                )
            {
                var resp = await ReadCommandResponseWithTimeout(ns);
                // The accepted reply code is 0x01 0x09 for Main and 0x01 0x26 otherwise.
                if (CpuType.Main == cpuType)
                {
                    if (resp[0] != 0x01 || resp[1] != 0x09)
                    {
                        throw new TcpCommandException(TcpCommandExceptionCode.ResponseTypeMismatch);
                    }
                }
                else
                {
                    if (resp[0] != 0x01 || resp[1] != 0x26)
                    {
                        throw new TcpCommandException(TcpCommandExceptionCode.ResponseTypeMismatch);
                    }
                }
                var r = new FWUpdateConfirmCommandResponse()
                {
                    ExecutionResult = (CommonExecutionResult)ByteUtil.BytesToShort(resp, 2)
                };
                if(r.ExecutionResult == 0)
                {
                    // The progress word at bytes 8–9 is read in an explicit big-endian order,
                    // unlike the execution result, which uses ByteUtil's default order.
                    ushort progress = ByteUtil.BytesToUShort(resp, 8, ByteUtil.Endian.Big);
                    // Exact-match mapping: 0x64 gives Completed and 0xFFFF gives Failure. Any
                    // other value, 0x32 for example, gives Executing, so Executing is the default
                    // for every value not listed.
                    if(progress == 0x64)
                    {
                        r.Progress = FWUpdateConfirmCommandResponse.FWUpdateProgress.Completed;
                    }
                    else if (progress == 0xFFFF)
                    {
                        r.Progress = FWUpdateConfirmCommandResponse.FWUpdateProgress.Failure;
                    }
                    else
                    {
                        r.Progress = FWUpdateConfirmCommandResponse.FWUpdateProgress.Executing;
                    }
                }
                else
                {
                    // When execution failed, the progress word is not read at all and None is
                    // reported.
                    r.Progress = FWUpdateConfirmCommandResponse.FWUpdateProgress.None;
                }
                return r;
            }
            #endregion 復号・展開処理要求関連

            #region FTP情報取得
            /// <summary> FTP情報取得コマンドメッセージを作成する </summary>
            /// <param name="encodedId">ログイン ID (Base64エンコード済み)</param>
            /// <param name="encodedPassword">ログイン パスワード (Base64エンコード済み)</param>
            /// <returns>FTP情報取得コマンドメッセージ（バイト配列)</returns>
            public static byte[] CreateFtpGetMessage(byte[] encodedId, byte[] encodedPassword)
            {
                // Shortest frame form: code 0x0003, credentials and size slot, 94 bytes.
                var ms = new MemoryStream();
                //  メッセージ用コード 0x0003
                ms.Write(new byte[] { 0x00, 0x03 }, 0, 2);
                //  ID(Base64エンコード済み)
                ms.Write(encodedId, 0, encodedId.Length);
                //  パスワード(Base64エンコード済み)
                ms.Write(encodedPassword, 0, encodedPassword.Length);
                //  メッセージサイズ
                ms.Write(ByteUtil.GetBytes(0), 0, 4);
                ms.Close();
                return SetMessageSizeToRequestMessage(ms.ToArray());
            }
            /// <summary> FTP情報取得コマンドのレスポンスを非同期で読み取る </summary>
            /// <param name="ns">ネットワークストリーム</param>
            /// <param name="addressFamily">IPアドレスファミリー</param>
            /// <returns>FTP情報取得コマンドレスポンス</returns>
            /// <exception cref="SocketException">タイムアウト発生時</exception>
            public static async Task<FtpGetCommandResponse> ReadFtpGetResponse(NetworkStream ns, AddressFamily addressFamily)
            {
                var resp = await ReadCommandResponseWithTimeout(ns);
                // The expected reply code is 0x01 0x03; the fixed-offset fields below follow the
                // 8-byte header.
                if (resp[0] != 0x01 || resp[1] != 0x03)
                {
                    throw new TcpCommandException(TcpCommandExceptionCode.ResponseTypeMismatch);
                }

                // This reader passes Endian.Big explicitly for the execution result, while most
                // other readers rely on ByteUtil's default order for the same field.
                var r = new FtpGetCommandResponse()
                {
                    ExecutionResult = (CommonExecutionResult)ByteUtil.BytesToShort(resp, 2, ByteUtil.Endian.Big)
                };
                var encoding = new UTF8Encoding();
                // The FTP user and password sit in 44-byte fields at offsets 8 and 52, in the same
                // zero-padded Base64 form the constructor produces. For each, NULs are removed,
                // the Base64 text is decoded and the bytes are read as UTF-8. Both are parsed
                // whatever the execution result is.
                r.FtpUser = encoding.GetString(Convert.FromBase64String(ByteUtil.BytesToUTF8(resp, 8, 44).Replace("\0", "")));
                r.FtpPassword = encoding.GetString(Convert.FromBase64String(ByteUtil.BytesToUTF8(resp, 52, 44).Replace("\0", "")));
                byte[] ipAddr;
                // The address width comes from the caller, not from the reply: 4 bytes for
                // InterNetwork and 16 otherwise. The reply must therefore be at least 100 bytes
                // long for IPv4 and 112 for IPv6.
                if (addressFamily == AddressFamily.InterNetwork)
                {
                    ipAddr = new byte[4];
                }
                else
                {
                    ipAddr = new byte[16];
                }
                // The address starts at offset 96, right after the two 44-byte credential fields
                // that begin at offset 8.
                Array.Copy(resp, 96, ipAddr, 0, ipAddr.Length);
                r.Address = new IPAddress(ipAddr);
                return r;
            }
            /// <summary> FTP情報取得コマンドのレスポンスを非同期で読み取る </summary>
            /// <param name="ns">ネットワークストリーム</param>
            /// <param name="addressFamily">IPアドレスファミリー</param>
            /// <returns>FTP情報取得コマンドレスポンス</returns>
            /// <exception cref="SocketException">タイムアウト発生時</exception>
            public static async Task<FtpGetCommandResponse> ReadFtpGetResponseNonLockAsync(NetworkStream ns, AddressFamily addressFamily)
            {
                // Parsing is identical to ReadFtpGetResponse; only the read path differs, using
                // the ConfigureAwait(false) reader so no continuation resumes on a captured
                // context.
                var resp = await _ReadCommandResponseWithTimeoutNonLockAsync(ns).ConfigureAwait(false);
                if (resp[0] != 0x01 || resp[1] != 0x03)
                {
                    throw new TcpCommandException(TcpCommandExceptionCode.ResponseTypeMismatch);
                }

                var r = new FtpGetCommandResponse()
                {
                    ExecutionResult = (CommonExecutionResult)ByteUtil.BytesToShort(resp, 2, ByteUtil.Endian.Big)
                };
                var encoding = new UTF8Encoding();
                r.FtpUser = encoding.GetString(Convert.FromBase64String(ByteUtil.BytesToUTF8(resp, 8, 44).Replace("\0", "")));
                r.FtpPassword = encoding.GetString(Convert.FromBase64String(ByteUtil.BytesToUTF8(resp, 52, 44).Replace("\0", "")));
                byte[] ipAddr;
                if (addressFamily == AddressFamily.InterNetwork)
                {
                    ipAddr = new byte[4];
                }
                else
                {
                    ipAddr = new byte[16];
                }
                Array.Copy(resp, 96, ipAddr, 0, ipAddr.Length);
                r.Address = new IPAddress(ipAddr);
                return r;
            }
            #endregion FTP情報取得

            #region データ取得要求
            /// <summary> データ取得要求コマンドメッセージを作成する </summary>
            /// <param name="encodedId">ログイン ID (Base64エンコード済み)</param>
            /// <param name="encodedPassword">ログイン パスワード (Base64エンコード済み)</param>
            /// <param name="mode">処理モード 1：更新要求 2:待機要求</param>
            /// <returns>データ取得要求コマンドメッセージ（バイト配列)</returns>
            public static byte[] CreateGwSyncMessage(
                byte[] encodedId,
                byte[] encodedPassword,
                GwSyncMode mode)
            {
                // Code 0x0022 plus one mode byte, 95 bytes in total; GwSyncMode's values 1 and 2
                // are each written as a single byte.
                var ms = new MemoryStream();
                //  メッセージ用コード 0x0022
                ms.Write(new byte[] { 0x00, 0x22 }, 0, 2);
                //  ID(Base64エンコード済み)
                ms.Write(encodedId, 0, encodedId.Length);
                //  パスワード(Base64エンコード済み)
                ms.Write(encodedPassword, 0, encodedPassword.Length);
                //  メッセージサイズ
                ms.Write(ByteUtil.GetBytes(0), 0, 4);
                //  処理モード
                ms.WriteByte(Convert.ToByte(mode));
                ms.Close();
                return SetMessageSizeToRequestMessage(ms.ToArray());
            }
            /// <summary> データ取得要求コマンドのレスポンスを非同期で読み取る </summary>
            /// <param name="ns">ネットワークストリーム</param>
            /// <param name="addressFamily">IPアドレスファミリー</param>
            /// <returns>データ取得要求コマンドレスポンス</returns>
            /// <exception cref="SocketException">タイムアウト発生時</exception>
            public static async Task<GwSyncCommandResponse> ReadGwSyncResponse(NetworkStream ns, AddressFamily addressFamily)
            {
                var resp = await ReadCommandResponseWithTimeout(ns);
                // The expected reply code is 0x01 0x22.
                if (resp[0] != 0x01 || resp[1] != 0x22)
                {
                    throw new TcpCommandException(TcpCommandExceptionCode.ResponseTypeMismatch);
                }
                var r = new GwSyncCommandResponse()
                {
                    ExecutionResult = (CommonExecutionResult)ByteUtil.BytesToShort(resp, 2)
                };
                // The sync status is the 2-byte field right after the header; a non-zero execution
                // result skips it and reports Nothing.
                if (r.ExecutionResult == 0)
                {
                    r.SyncStatus = (GwSyncStatus)ByteUtil.BytesToShort(resp, 8);
                }
                else
                {
                    r.SyncStatus = GwSyncStatus.Nothing;
                }
                return r;
            }
            #endregion データ取得要求

            #region PNGアップデート
            /// <summary> PNGファイルアップデートコマンドメッセージを作成する </summary>
            /// <param name="encodedId">ログイン ID (Base64エンコード済み)</param>
            /// <param name="encodedPassword">ログイン パスワード (Base64エンコード済み)</param>
            /// <param name="mode">処理モード 1：更新要求 2:削除要求</param>
            /// <param name="type">PNGファイル更新タイプ 1:デフォルトPNG1ファイル更新要求メッセージ 2:デフォルトPNG2ファイル更新要求 4:可変エリアPNGファイル更新要求 8:Welcomeメッセージ更新要求 16:QRコード更新要求</param>
            /// <param name="fileName">ファイル名</param>
            /// <returns>PNGファイルアップデートコマンドメッセージ（バイト配列)</returns>
            public static byte[] CreatePngUploadMessage(
                byte[] encodedId,
                byte[] encodedPassword,
                PngUploadMode mode,
                PngUploadFileType type,
                string fileName)
            {
                // Code 0x001C. After the size slot come the type byte, the mode byte and a 64-byte
                // name, 160 bytes in total. Each PngUploadFileType value is a single bit between
                // 0x01 and 0x10, so it fits in one byte.
                var ms = new MemoryStream();
                //  メッセージ用コード 0x00001C
                ms.Write(new byte[] { 0x00, 0x1C }, 0, 2);
                //  ID(Base64エンコード済み)
                ms.Write(encodedId, 0, encodedId.Length);
                //  パスワード(Base64エンコード済み)
                ms.Write(encodedPassword, 0, encodedPassword.Length);
                //  メッセージサイズ
                ms.Write(ByteUtil.GetBytes(0), 0, 4);
                //  PNGファイル更新タイプ
                ms.WriteByte(Convert.ToByte(type));
                //  処理モード
                ms.WriteByte(Convert.ToByte(mode));
                //  ファイル名
                var fileNameBytes = (new UTF8Encoding()).GetBytes(fileName);
                // The name is cut or zero-padded to exactly 64 bytes, as in the firmware builders.
                Array.Resize(ref fileNameBytes, 64);
                ms.Write(fileNameBytes, 0, fileNameBytes.Length);
                ms.Close();
                return SetMessageSizeToRequestMessage(ms.ToArray());
            }
            /// <summary> PNGファイルアップデートコマンドのレスポンスを非同期で読み取る </summary>
            /// <param name="ns">ネットワークストリーム</param>
            /// <returns>PNGファイルアップデートコマンドレスポンス</returns>
            /// <exception cref="SocketException">タイムアウト発生時</exception>
            public static async Task<PngUploadCommandResponse> ReadPngUploadResponseNonLockAsync(NetworkStream ns)
            {
                // Reads through the ConfigureAwait(false) path. The expected reply code is 0x01
                // 0x1C, and only the execution result is decoded.
                var resp = await _ReadCommandResponseWithTimeoutNonLockAsync(ns).ConfigureAwait(false);
                if (resp[0] != 0x01 || resp[1] != 0x1C)
                {
                    throw new TcpCommandException(TcpCommandExceptionCode.ResponseTypeMismatch);
                }
                var r = new PngUploadCommandResponse()
                {
                    ExecutionResult = (CommonExecutionResult)ByteUtil.BytesToShort(resp, 2)
                };
                return r;
            }
            #endregion PNGアップデート

            #region 端末初期化要求
            /// <summary> 端末初期化要求コマンドメッセージを作成する </summary>
            /// <param name="encodedId">ログイン ID (Base64エンコード済み)</param>
            /// <param name="encodedPassword">ログイン パスワード (Base64エンコード済み)</param>
            /// <param name="mode">処理モード 0:工場出荷状態に戻す（データリセット) 1:デフォルトGW リセット（通信参考値リセット、デフォルトに戻す必要があるパラメータに限る）</param>
            /// <returns>端末初期化要求コマンドメッセージ（バイト配列)</returns>
            public static byte[] CreateTerminalInitializeMessage(
                byte[] encodedId,
                byte[] encodedPassword,
                TerminalInitializeMode mode)
            {
                // Code 0x000F plus one mode byte: FactoryReset is written as 0 and UserReset as 1,
                // giving a 95-byte frame.
                var ms = new MemoryStream();
                //  メッセージ用コード 0x000F
                ms.Write(new byte[] { 0x00, 0x0F }, 0, 2);
                //  ID(Base64エンコード済み)
                ms.Write(encodedId, 0, encodedId.Length);
                //  パスワード(Base64エンコード済み)
                ms.Write(encodedPassword, 0, encodedPassword.Length);
                //  メッセージサイズ
                ms.Write(ByteUtil.GetBytes(0), 0, 4);
                //  処理モード
                ms.WriteByte(Convert.ToByte(mode));
                ms.Close();
                return SetMessageSizeToRequestMessage(ms.ToArray());
            }
            /// <summary> 端末初期化要求コマンドのレスポンスを非同期で読み取る </summary>
            /// <param name="ns">ネットワークストリーム</param>
            /// <param name="timeoutMilliseconds">タイムアウト時間</param>
            /// <returns>端末初期化要求コマンドレスポンス</returns>
            /// <exception cref="SocketException">タイムアウト発生時</exception>
            public static async Task<TerminalInitializeCommandResponse> ReadTerminalInitializeResponse(NetworkStream ns, int timeoutMilliseconds)
            {
                // The only reader that passes a caller-chosen timeout instead of the 60-second
                // default.
                var resp = await ReadCommandResponseWithTimeout(ns, timeoutMilliseconds);
                if (resp[0] != 0x01 || resp[1] != 0x0F)
                {
                    throw new TcpCommandException(TcpCommandExceptionCode.ResponseTypeMismatch);
                }
                var r = new TerminalInitializeCommandResponse()
                {
                    ExecutionResult = (CommonExecutionResult)ByteUtil.BytesToShort(resp, 2)
                };
                return r;
            }
            #endregion 端末初期化要求

            #region GW設定データ削除要求関連
            /// <summary> GW設定データ削除要求コマンドメッセージを作成する </summary>
            /// <param name="encodedId">ログイン ID (Base64エンコード済み)</param>
            /// <param name="encodedPassword">ログイン パスワード (Base64エンコード済み)</param>
            /// <returns>GW設定データ削除要求コマンドメッセージ（バイト配列)</returns>
            public static byte[] CreateGwDeleteMessage(
                byte[] encodedId,
                byte[] encodedPassword)
            {
                // Code 0x0029 with no fields after the size slot, 94 bytes in total.
                var ms = new MemoryStream();
                // メッセージ用コード 0x0029
                ms.Write(new byte[] { 0x00, 0x29 }, 0, 2);
                // ID(Base64エンコード済み)
                ms.Write(encodedId, 0, encodedId.Length);
                // パスワード(Base64エンコード済み)
                ms.Write(encodedPassword, 0, encodedPassword.Length);
                //  メッセージサイズ
                ms.Write(ByteUtil.GetBytes(0), 0, 4);
                ms.Close();
                return SetMessageSizeToRequestMessage(ms.ToArray());
            }
            /// <summary> GW設定データ削除要求コマンドのレスポンスを非同期で読み取る </summary>
            /// <param name="ns">ネットワークストリーム</param>
            /// <returns>GW設定データ削除要求コマンドレスポンス</returns>
            public static async Task<GwDeleteCommandResponse> ReadGwDeleteResponse(
                NetworkStream ns
                )
            {
                var resp = await ReadCommandResponseWithTimeout(ns);
                // The expected reply code is 0x01 0x29; the delete status follows the header only
                // on success.
                if (resp[0] != 0x01 || resp[1] != 0x29)
                {
                    throw new TcpCommandException(TcpCommandExceptionCode.ResponseTypeMismatch);
                }
                // 処理結果
                var r = new GwDeleteCommandResponse()
                {
                    ExecutionResult = (CommonExecutionResult)ByteUtil.BytesToShort(resp, 2)
                };
                if (r.ExecutionResult == 0)
                {
                    // GW設定データ削除結果
                    r.DeleteStatus = ByteUtil.BytesToShort(resp, 8);
                }
                else
                {
                    // A failed execution reports a DeleteStatus of 0 instead of reading the reply
                    // body.
                    r.DeleteStatus = 0;
                }
                return r;
            }
            #endregion GW設定データ削除要求関連

            #region private共通メソッド
            /// <summary>
            /// ストリームからデータを読み込む
            /// </summary>
            /// <param name="stream">入力とするStream</param>
            /// <param name="length">読み取るバイト数</param>
            /// <returns>stream から読み取った length バイトのデータ</returns>
            /// <exception cref="Exception">処理に失敗した時</exception>
            private static async Task<byte[]> ReadStreamData(Stream stream, int length)
            {
                // Collects exactly length bytes, because a single ReadAsync on a network stream
                // may return fewer bytes than requested. Callers pass only positive lengths: 8 for
                // the header, or a payload length already checked to be above zero.
                var ms = new MemoryStream();

                var buff = new byte[2048];
                var buffSize = 0;
                var readBytes = -1;
                do
                {
                    // Each pass asks for at most 2048 bytes and never for more than are still
                    // missing, so the loop cannot consume bytes beyond the requested count.
                    // Example: a length of 5000 reads up to 2048, 2048, then 904 bytes.
                    buffSize = Math.Min(buff.Length, length - (int)ms.Length);
                    readBytes = await stream.ReadAsync(buff, 0, buffSize);
                    // Writing zero bytes changes nothing, so appending before the zero check loses
                    // no data.
                    ms.Write(buff, 0, readBytes);

                    // 読み取ったバイト数が0だったら
                    if (readBytes == 0)
                    {
                        // ReadAsync returns 0 when the peer has closed its side before length
                        // bytes arrived. A bare Exception is then thrown, and the Send method
                        // finally wraps it as CommandFailure.
                        throw new Exception();
                    }
                } while (length > ms.Length);
                ms.Close();

                // The result is always exactly length bytes, because the loop requests only the
                // missing remainder.
                return ms.ToArray();
            }

            /// <summary>
            /// ストリームからデータを読み込む
            /// </summary>
            /// <param name="stream">入力とするStream</param>
            /// <param name="length">読み取るバイト数</param>
            /// <returns>stream から読み取った length バイトのデータ</returns>
            /// <exception cref="Exception">処理に失敗した時</exception>
            private static async Task<byte[]> _ReadStreamDataNonLockAsync(Stream stream, int length)
            {
                // Same loop and end-of-stream rule as ReadStreamData, with ConfigureAwait(false)
                // on the read, for the NonLock reply path.
                var ms = new MemoryStream();

                var buff = new byte[2048];
                var buffSize = 0;
                var readBytes = -1;
                do
                {
                    buffSize = Math.Min(buff.Length, length - (int)ms.Length);
                    readBytes = await stream.ReadAsync(buff, 0, buffSize).ConfigureAwait(false);
                    ms.Write(buff, 0, readBytes);

                    // 読み取ったバイト数が0だったら
                    if (readBytes == 0)
                    {
                        throw new Exception();
                    }
                } while (length > ms.Length);
                ms.Close();

                return ms.ToArray();
            }
            /// <summary>
            /// メッセージをネットワークに送信する前の加工処理を行う
            /// メッセージのサイズを表す4バイトに実際のメッセージサイズを上書きする処理である
            /// </summary>
            /// <param name="message">処理対象のメッセージ</param>
            /// <returns>処理後のメッセージ</returns>
            private static byte[] SetMessageSizeToRequestMessage(byte[] message)
            {
                // Stamps the finished length into the size slot at offset 90, which every builder
                // fills with a zero placeholder after the 2 + 44 + 44 leading bytes. The count
                // covers the whole frame, including code and credentials; for example, the 94-byte
                // FTP request stores 94. The byte order is that of ByteUtil.GetBytes, the same
                // call that wrote the placeholder.
                byte[] context = ByteUtil.GetBytes(message.Length);
                for (int i = 0; i < 4; i ++)
                {
                    // Changes the given array in place and returns that same array. The message
                    // must be at least 94 bytes long for indexes 90–93 to exist.
                    message[i + 90] = context[i];
                }
                return message;
            }
            #endregion private共通メソッド

            #region private読取処理
            /// <summary> タイムアウト付きでコマンドのレスポンスを非同期で読み取る </summary>
            /// <param name="ns">ネットワークストリーム</param>
            /// <param name="timeoutMilliseconds">タイムアウト時間</param>
            /// <returns>コマンドのレスポンス</returns>
            /// <exception cref="SocketException">タイムアウト発生時</exception>
            private static async Task<byte[]> ReadCommandResponseWithTimeout(
                NetworkStream ns,
                int timeoutMilliseconds = 60000
                )
            {
                // Reads one reply frame: first the 8-byte header, then the rest of the frame
                // according to the total length stored in header bytes 4–7.
                AppCommon.Logger.MethodStartLog();

                var ms = new MemoryStream();
                // The read runs as a separate task so the method can race it against a delay. The
                // MemoryStream is filled inside that task and read here only after the task is
                // seen to finish.
                var receiveTask = Task.Run(async () =>
                {
                    var resp1 = await ReadStreamData(ns, 8);

                    ms.Write(resp1, 0, resp1.Length);
                    var payloadLengthBytes = new byte[4];
                    Array.Copy(resp1, 4, payloadLengthBytes, 0, 4);
                    // The length field counts the header as well, so 8 is subtracted. Example: a
                    // field of 100 leaves 92 payload bytes and a 100-byte result. A field of 8 or
                    // less reads nothing more, and the result is just the header.
                    int payloadLength = ByteUtil.BytesToInt(payloadLengthBytes) - 8;
                    if (payloadLength > 0)
                    {
                        var resp2 = await ReadStreamData(ns, payloadLength);
                        ms.Write(resp2, 0, resp2.Length);
                    }
                });

                // WhenAny returns whichever task ends first. If that is the delay, the full reply
                // did not arrive within timeoutMilliseconds and a SocketException is thrown
                // instead of returning partial data.
                if (receiveTask != await Task.WhenAny(receiveTask, Task.Delay(timeoutMilliseconds)))
                {
                    // タイムアウト発生時
                    // タイムアウトで10060
                    throw new SocketException(10060);
                }

                ms.Close();

                // The result holds the header followed by the payload, so callers index every
                // field from the start of the header: code at 0, execution result at 2 and command
                // fields from 8.
                var msB = ms.ToArray();
                AppCommon.Logger.MethodEndLog();
                return msB;
            }

            /// <summary> タイムアウト付きでコマンドのレスポンスを非同期で読み取る </summary>
            /// <param name="ns">ネットワークストリーム</param>
            /// <param name="timeoutMilliseconds">タイムアウト時間</param>
            /// <returns>コマンドのレスポンス</returns>
            /// <exception cref="SocketException">タイムアウト発生時</exception>
            private async static Task<byte[]> _ReadCommandResponseWithTimeoutNonLockAsync(
                NetworkStream ns,
                int timeoutMilliseconds = 60000
                )
            {
                // Same frame reading and timeout rule as ReadCommandResponseWithTimeout, with
                // ConfigureAwait(false) on every await inside and outside the receive task.
                AppCommon.Logger.MethodStartLog();

                var ms = new MemoryStream();
                var receiveTask = Task.Run(async () =>
                {
                    var resp1 = await _ReadStreamDataNonLockAsync(ns, 8).ConfigureAwait(false);

                    ms.Write(resp1, 0, resp1.Length);
                    var payloadLengthBytes = new byte[4];
                    Array.Copy(resp1, 4, payloadLengthBytes, 0, 4);
                    // As in the default reader, the header's length counts its own 8 bytes; a
                    // field of 112, for instance, leaves 104 payload bytes.
                    int payloadLength = ByteUtil.BytesToInt(payloadLengthBytes) - 8;
                    if (payloadLength > 0)
                    {
                        var resp2 = await _ReadStreamDataNonLockAsync(ns, payloadLength).ConfigureAwait(false);
                        ms.Write(resp2, 0, resp2.Length);
                    }
                });

                // A delay that finishes first means a timeout and throws SocketException.
                // Otherwise the header and payload collected by the task are returned.
                if (receiveTask != await Task.WhenAny(receiveTask, Task.Delay(timeoutMilliseconds)).ConfigureAwait(false))
                {
                    // タイムアウト発生時
                    // タイムアウトで10060
                    throw new SocketException(10060);
                }

                ms.Close();

                var msB = ms.ToArray();
                AppCommon.Logger.MethodEndLog();
                return msB;
            }
            #endregion private読取処理
        }
        #endregion 機能送信クラス
    }
}
