/*
 * Sends a QR code image to terminals, or deletes it from them, concurrently, and reports each
 * terminal's progress through a status object. UpdateQrImageAsync clears and recreates a scratch
 * "qrcode" folder under TempDirectory. It wraps each term in a SendTaskStatus whose changes reach
 * the QrImageSendTaskStatusChanged handlers, then runs one command sequence per term through
 * ForEachAsync with the caller's concurrency value. In Update mode it asks the terminal for SFTP
 * credentials, renders the code to a PNG, uploads it by password or by key, then tells the
 * terminal to apply it; in Delete mode it only sends the delete command. Command results are
 * turned into statuses by CommonExecutionResultToTaskStatus, and the scratch folder is removed
 * again when the run ends.
 */
using DravoDex.Net.Application;
using QuaviLin;
using QuaviLin.Commons;
using QuaviLin.Network;
using QuaviLin.Network.Common;
using QuaviLin.Network.SFTP;
using QuaviLin.Network.TcpCommand;
using TcpCommandResponseDTO = QuaviLin.Network.TcpCommand.TcpCommandResponseDTO;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace QuaviLin.Network.QrCode
{
    /// <summary>
    /// QRコード送信クラス
    /// </summary>
    public class QrCodeSender
    {
        /// <summary>
        /// Task status change event handler type.
        /// </summary>
        /// <param name="termInfo">Terminal information.</param>
        public delegate void QrImageSendTaskStatusChangedAEventHandler(SendTaskStatus termInfo);

        /// <summary>
        /// Task status change event.
        /// </summary>
        public event QrImageSendTaskStatusChangedAEventHandler QrImageSendTaskStatusChanged;

        /// <summary>
        /// SFTP時のアップロード先ディレクトリを取得、設定します。
        /// </summary>
        public string SftpUploadDirectory { get; set; } = "/home/root/valbeto/tmp/supportsoft/";

        /// <summary>
        /// 公開鍵登録コールバックがない時に使う秘密鍵ファイルのパス
        /// </summary>
        public string SftpPrivateKeyFilePath { get; set; }

        /// <summary>
        /// 作業用の一時フォルダを取得、設定します。
        /// </summary>
        public string TempDirectory { get; set; } = "";

        /// <summary>
        /// QrCodeSenderクラスを初期化します。
        /// </summary>
        public QrCodeSender()
        {
        }

        /// <summary>
        /// QRコード画像更新。
        /// </summary>
        /// <param name="terms">送信端末リスト</param>
        /// <param name="concurrency">最大同時実行数</param>
        /// <param name="registerPublicKeyCallback">SFTP用、公開鍵をデバイスへ登録する処理(ユーザIDとパスワード使用時はnull)</param>
        /// <param name="deleteRsaKeyPairCallback">SFTP用、RSAキーペアを削除する処理</param>
        /// <returns>送信タスクステータスリストを返すタスク。</returns>
        public async Task<List<SendTaskStatus>> UpdateQrImageAsync(List<QrCodeSendTerm> terms, int concurrency, SFTPUtil.RegisterPublicKeyCallback registerPublicKeyCallback = null, SFTPUtil.DeleteRsaKeyPairCallback deleteRsaKeyPairCallback = null)
        {
            // TempDirectory defaults to an empty string, so the caller must set it first. This
            // check sits outside the try, so nothing is created and the finally cleanup does not
            // run when it throws.
            if (string.IsNullOrEmpty(TempDirectory))
            {
                throw new Exception("Temporary folder has not been specified.");
            }

            string tempDir = Path.Combine(TempDirectory, "qrcode");

            try
            {
                // Clearing first removes PNGs left by an earlier run. _TempDirDelete logs and
                // swallows failures, so CreateDirectory may then run against a folder that still
                // exists.
                _TempDirDelete(tempDir);
                Directory.CreateDirectory(tempDir);

                List<SendTaskStatus> status = new List<SendTaskStatus>();

                foreach (var term in terms)
                {
                    // Each status starts as Waiting through its constructor, which sets the field
                    // directly, so no change event fires for that first value.
                    status.Add(new SendTaskStatus(term));
                    // This attaches the handlers the sender's event holds at this moment, because
                    // delegates are immutable. Handlers added to the sender later are not seen by
                    // these status objects, and nothing is attached if the event is null.
                    status.Last().QrImageSendTaskStatusChanged += QrImageSendTaskStatusChanged;
                }

                // Every per-terminal failure is caught inside this lambda and recorded with
                // SetError, so an exception for one terminal does not escape into this await.
                await status.ForEachAsync(async termInfo =>
                {
                    try
                    {
                        // The command port is fixed at 8715, and the client authenticates with the
                        // term's Id and Password.
                        TcpCommandClient client = new TcpCommandClient(termInfo.TermInfo.RemoteHost, 8715, termInfo.TermInfo.Id, termInfo.TermInfo.Password);

                        switch (termInfo.TermInfo.Mode)
                        {
                            case TcpCommandClient.PngUploadMode.Update:
                                {
                                    TcpCommandResponseDTO.IFtpGetCommandResponse ftp;

                                    try
                                    {
                                        ftp = await client.SendFtpGetVer1CommandNonLockAsync().ConfigureAwait(false);
                                    }
                                    catch (Exception ex)
                                    {
                                        AppCommon.Logger.Error(ex);

                                        // A failed first attempt is logged. When
                                        // IdPassword2SetActive returns true, the exception goes to
                                        // the outer catch and the terminal ends as Error.
                                        // Otherwise a new client is built from the term's
                                        // properties as read now, and the command is tried exactly
                                        // once more; a second failure also reaches the outer
                                        // catch.
                                        if (termInfo.TermInfo.IdPassword2SetActive())
                                        {
                                            throw;
                                        }

                                        //再接続
                                        client = new TcpCommandClient(termInfo.TermInfo.RemoteHost, 8715, termInfo.TermInfo.Id, termInfo.TermInfo.Password);
                                        ftp = await client.SendFtpGetVer1CommandNonLockAsync().ConfigureAwait(false);
                                    }

                                    // Success maps to Executing, so only a successful credential
                                    // query continues to the upload. Any other result leaves the
                                    // mapped status as the terminal's final state.
                                    termInfo.Status = CommonExecutionResultToTaskStatus(ftp.ExecutionResult);

                                    if (termInfo.Status == QrImageSendStatus.Executing)
                                    {
                                        Image image;
                                        string imagePath;
                                        image = QrCodeUtil.GetQRCodeImage(termInfo.TermInfo.RoomAuthCode, 199, 199, 24);
                                        // Each terminal gets its own local file named after
                                        // TermNo. For example, TermNo "0012" writes
                                        // "<TempDirectory>\qrcode\0012.png".
                                        imagePath = tempDir + @"\" + termInfo.TermInfo.TermNo + ".png";

                                        // The save runs on a thread-pool task, and it is awaited
                                        // so the PNG is fully written before the upload reads it.
                                        await Task.Run(async () =>
                                        {
                                            await Task.Yield();
                                            image.Save(imagePath, ImageFormat.Png);
                                        }).ConfigureAwait(false);

                                        //SFTPパスワードなしの場合は公開鍵認証
                                        SFTPUtil.SFTPUploadResult upload;

                                        // An empty FTP password from the terminal selects key
                                        // authentication. When the caller passes no register
                                        // callback, one is built from SftpPrivateKeyFilePath and
                                        // the terminal's FtpUser.
                                        if (ftp.FtpPassword == "")
                                        {
                                            upload = SFTPUtil.UploadWithPrivateKey(termInfo.TermInfo.RemoteHost, imagePath, SftpUploadDirectory, "qrcode.png", termInfo.TermInfo.TermNo, registerPublicKeyCallback ?? SFTPUtil.PrivateKeyFileCallback(SftpPrivateKeyFilePath, ftp.FtpUser), deleteRsaKeyPairCallback);
                                        }
                                        else
                                        {
                                            // Both upload paths store the file remotely as
                                            // "qrcode.png" in SftpUploadDirectory, whatever the
                                            // local file name.
                                            upload = SFTPUtil.UploadWithIdAndPasswd(termInfo.TermInfo.RemoteHost, ftp.FtpUser, ftp.FtpPassword, imagePath, SftpUploadDirectory, "qrcode.png");
                                        }

                                        // The two key-related failures get their own statuses.
                                        // Each of the three branches returns before the PNG
                                        // command, so the terminal is never told to apply an
                                        // upload that did not succeed.
                                        if (upload.Status == SFTPUtil.UploadStatus.PublicKeyRegistrationFailed)
                                        {
                                            termInfo.Status = QrImageSendStatus.PublicKeyRegistrationFailed;
                                            return;
                                        }
                                        else if (upload.Status == SFTPUtil.UploadStatus.NoPrivateKeyFile)
                                        {
                                            termInfo.Status = QrImageSendStatus.NoPrivateKeyFile;
                                            return;
                                        }
                                        else if (upload.Status != SFTPUtil.UploadStatus.Success)
                                        {
                                            // Any other non-success stores the upload's exception
                                            // and sets the status to Error.
                                            termInfo.SetError(upload.exception);
                                            return;
                                        }

                                        // This command has no reconnect retry, so an exception
                                        // here goes straight to the outer catch.
                                        var update = await client.SendPngUploadCommandAsync("qrcode.png", TcpCommandClient.PngUploadMode.Update, TcpCommandClient.PngUploadFileType.QRCode).ConfigureAwait(false);
                                        termInfo.Status = CommonExecutionResultToTaskStatus(update.ExecutionResult);

                                        // Executing is promoted to UpdateSuccessful, which is the
                                        // final success value in both modes.
                                        if (termInfo.Status == QrImageSendStatus.Executing)
                                        {
                                            termInfo.Status = QrImageSendStatus.UpdateSuccessful;
                                        }
                                    }
                                }
                                break;

                            case TcpCommandClient.PngUploadMode.Delete:
                                {
                                    TcpCommandResponseDTO.PngUploadCommandResponse delete;

                                    try
                                    {
                                        // Delete mode touches neither SFTP nor the temp folder. It
                                        // uses the same single reconnect retry as the credential
                                        // query.
                                        delete = await client.SendPngUploadCommandAsync("qrcode.png", TcpCommandClient.PngUploadMode.Delete, TcpCommandClient.PngUploadFileType.QRCode).ConfigureAwait(false);
                                    }
                                    catch (Exception ex)
                                    {
                                        AppCommon.Logger.Error(ex);

                                        if (termInfo.TermInfo.IdPassword2SetActive())
                                        {
                                            throw;
                                        }

                                        //再接続
                                        client = new TcpCommandClient(termInfo.TermInfo.RemoteHost, 8715, termInfo.TermInfo.Id, termInfo.TermInfo.Password);
                                        delete = await client.SendPngUploadCommandAsync("qrcode.png", TcpCommandClient.PngUploadMode.Delete, TcpCommandClient.PngUploadFileType.QRCode).ConfigureAwait(false);
                                    }

                                    termInfo.Status = CommonExecutionResultToTaskStatus(delete.ExecutionResult);

                                    if (termInfo.Status == QrImageSendStatus.Executing)
                                    {
                                        // A successful delete is also reported as
                                        // UpdateSuccessful, because the enum has no separate
                                        // delete-done value.
                                        termInfo.Status = QrImageSendStatus.UpdateSuccessful;
                                    }
                                }
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The log entry carries TermNo so failures can be matched to terminals.
                        // SetError keeps the exception on the status object instead of throwing
                        // it.
                        AppCommon.Logger.Error(ex, $"TermNo[{termInfo.TermInfo.TermNo}]: END[Error]");
                        termInfo.SetError(ex);
                    }
                }, concurrency);

                // This one-second pause runs after every terminal has finished, before the result
                // is returned and before finally deletes the folder.
                await Task.Delay(1000);

                AppCommon.Logger.Debug("Send QR: END");
                return status;
            }
            catch (Exception ex)
            {
                // Exceptions reaching this catch, such as from folder creation, are logged and
                // rethrown. Cleanup in finally still runs first.
                AppCommon.Logger.Error(ex, "Send QR: END[Error]");
                throw;
            }
            finally
            {
                // Runs on both success and failure, so the rendered PNGs do not outlive the call.
                _TempDirDelete(tempDir);
            }
        }

        /// <summary>
        /// 指定フォルダを削除する
        /// </summary>
        /// <param name="dirPath">削除するフォルダパス</param>
        private static void _TempDirDelete(string dirPath)
        {
            // Any error, such as a file still in use, is logged with an IGNORE prefix and
            // swallowed. This keeps both the start-of-run clear and the finally cleanup from
            // throwing.
            try
            {
                if (Directory.Exists(dirPath))
                {
                    Directory.Delete(dirPath, true);
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, $"IGNORE: Folder[{dirPath}]");
            }
        }

        /// <summary>
        /// Converts <see cref="TcpCommandResponseDTO.CommonExecutionResult"/> to <see cref="QrImageSendStatus"/>.
        /// </summary>
        /// <param name="result">TcpCommandResponseDTO.CommonExecutionResult</param>
        /// <returns>QrImageSendStatus.</returns>
        private QrImageSendStatus CommonExecutionResultToTaskStatus(TcpCommandResponseDTO.CommonExecutionResult result)
        {
            // Only three results are mapped; any other value falls through to Error rather than
            // throwing.
            switch (result)
            {
                case TcpCommandResponseDTO.CommonExecutionResult.Success:
                    // Success becomes Executing, not a final state, because the caller still has
                    // steps to run and promotes it to UpdateSuccessful itself.
                    return QrImageSendStatus.Executing;
                case TcpCommandResponseDTO.CommonExecutionResult.Failure:
                    return QrImageSendStatus.CommandFailure;
                case TcpCommandResponseDTO.CommonExecutionResult.IdPwMismatch:
                    return QrImageSendStatus.IdPwMismatch;
            }

            return QrImageSendStatus.Error;
        }

        /// <summary>
        /// Represents a communication term for QR code sending.
        /// </summary>
        public class QrCodeSendTerm : CommunicationTermBasicInfo
        {
            /// <summary>
            /// Initializes a new instance of the QrCodeSendTerm class.
            /// </summary>
            /// <param name="termType">Terminal type.</param>
            /// <param name="ipAddress">IP address of the terminal.</param>
            /// <param name="id1">ID 1.</param>
            /// <param name="password1">Password 1.</param>
            /// <param name="id2">ID 2.</param>
            /// <param name="password2">Password 2.</param>
            /// <param name="roomAuthCode">Room authentication code.</param>
            /// <param name="mode">PNG upload mode for QR code sending.</param>
            public QrCodeSendTerm(string termNo, IxgConsts.EDeviceKbn deviceType, System.Net.IPAddress ipAddress, string id1, string password1, string id2, string password2, string roomAuthCode, TcpCommandClient.PngUploadMode mode)
                : base(termNo, deviceType, ipAddress, id1, password1, id2, password2)
            {
                // RoomAuthCode is the text encoded in the QR image. Mode picks which branch of
                // UpdateQrImageAsync runs for this terminal, and a value matching neither case
                // leaves the status at Waiting.
                RoomAuthCode = roomAuthCode;
                Mode = mode;
            }

            /// <summary>
            /// Room authentication code.
            /// </summary>
            public string RoomAuthCode { set; get; }

            /// <summary>
            /// PNG upload mode for QR code sending.
            /// </summary>
            public TcpCommandClient.PngUploadMode Mode { set; get; }
        }

        /// <summary>
        /// QR code Image Transfer Task Status
        /// </summary>
        public enum QrImageSendStatus
        {
            /// <summary>
            /// An error has occurred.
            /// </summary>
            Error = 0,

            /// <summary>
            /// Waiting for confirmation.
            /// </summary>
            Waiting = 1,

            /// <summary>
            /// Transfer in progress.
            /// </summary>
            Executing = 2,

            /// <summary>
            /// Update successful.
            /// </summary>
            UpdateSuccessful = 3,

            /// <summary>
            /// Connection failed.
            /// </summary>
            ConnectionFailure = 4,

            /// <summary>
            /// Command execution failure.
            /// </summary>
            CommandFailure = 5,

            /// <summary>
            /// ID and password mismatch.
            /// </summary>
            IdPwMismatch = 6,

            /// <summary>
            /// IP version mismatch.
            /// </summary>
            IPVersionMismatch = 7,

            /// <summary>
            /// Canceled.
            /// </summary>
            Canceled = 8,

            /// <summary>
            /// 公開鍵登録失敗
            /// </summary>
            PublicKeyRegistrationFailed = 9,

            /// <summary>
            /// 秘密鍵ファイルなし
            /// </summary>
            NoPrivateKeyFile = 10,
        }

        /// <summary>
        /// Status of sending task. 
        /// </summary>
        public class SendTaskStatus
        {
            /// <summary>
            /// Task status change event.
            /// </summary>
            public event QrImageSendTaskStatusChangedAEventHandler QrImageSendTaskStatusChanged;

            /// <summary>
            /// Gets the information of terminal.
            /// </summary>
            public QrCodeSendTerm TermInfo { get; }

            /// <summary>
            /// Gets or sets the status of the task.
            /// </summary>
            public QrImageSendStatus Status
            {
                get { return _status; }
                set
                {
                    bool flag = false;
                    // The event fires only when the value actually changes. For example, setting
                    // Executing twice in a row notifies once.
                    if (_status != value)
                    {
                        flag = true;
                    }
                    _status = value;

                    if (flag)
                    {
                        // Handlers run synchronously on the thread that sets Status. After the
                        // ConfigureAwait(false) awaits in the sender, that may be a thread-pool
                        // thread.
                        if (QrImageSendTaskStatusChanged != null) QrImageSendTaskStatusChanged.Invoke(this);
                    }
                }
            }
            /// <summary>
            /// This field is written directly by the constructor so the initial value raises no
            /// event.
            /// </summary>
            private QrImageSendStatus _status;

            /// <summary>
            /// Gets or sets the inner exception information that occurred during processing.
            /// </summary>
            public Exception InnerException { get; set; }

            /// <summary>
            /// Initializes a new instance of the SendTaskStatus class.
            /// </summary>
            /// <param name="termInfo">Terminal information.</param>
            public SendTaskStatus(QrCodeSendTerm termInfo)
            {
                TermInfo = termInfo;
                // Waiting is the state a terminal shows until its command sequence sets a result.
                _status = QrImageSendStatus.Waiting;
            }

            /// <summary>
            /// Sets the error information.
            /// </summary>
            /// <param name="ex">The exception information to set.</param>
            /// <remarks>Also set <see cref="Status"/> to <see cref="QrImageSendStatus.Error"/>.</remarks>
            public void SetError(System.Exception ex)
            {
                // The exception is stored before the status changes, so a handler reacting to
                // Error can already read InnerException.
                InnerException = ex;
                Status = QrImageSendStatus.Error;
            }
        }
    }
}
