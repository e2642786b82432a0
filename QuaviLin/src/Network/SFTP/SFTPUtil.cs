/*
 * Uploads one local file to a directory on a remote host over SFTP using SSH.NET, with a key-based
 * path and a password-based path, each in a synchronous and an asynchronous form. The key-based
 * methods ask a caller-supplied callback for a private key and a user name, connect with a fixed
 * cipher and MAC, and then pass the outcome to an optional cleanup callback in a finally block.
 * The public methods catch exceptions from the transfer and record them in an SFTPUploadResult.
 * The connect, change-directory, upload and disconnect sequence is shared through UploadFile and
 * _UploadFile.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using Renci.SshNet;
using Renci.SshNet.Common;
using Renci.SshNet.Security.Cryptography;
using Renci.SshNet.Security.Cryptography.Ciphers;
using Renci.SshNet.Security.Cryptography.Ciphers.Modes;

namespace QuaviLin.Network.SFTP
{
    public static class SFTPUtil
    {
        /// <summary>
        /// Used both as the SSH connection timeout in the key-based path and as the per-request
        /// SFTP operation timeout on every client.
        /// </summary>
        private const int OPERATION_TIMEOUT_SECOND = 60; // SFTP通信操作のタイムアウト秒数

        /// <summary>
        /// Joined with the entry executable's folder by PrivateKeyFilePath.
        /// </summary>
        public const string SECRET_KEY_FILE_NAME = "id_rsa"; // 公開鍵認証暗号化に使用する秘密鍵のファイル名
        public const string SECRET_KEY_PASS_PHRASE = "<private-key-passphrase>"; // 公開鍵認証暗号化に使用する秘密鍵のパスフレーズ
        public const string REMOTE_TEMP_DIR_PATH = "/home/root/valbeto/tmp/supportsoft/";

        /// <summary>
        /// Contract as the key-based upload methods use it: the returned status decides whether the
        /// upload proceeds, privateKeyFile is the key used for the connection, successAdminId
        /// becomes the SSH user name, and both success values are passed on to the delete callback.
        /// The upload methods pass null for adminId and adminPassword.
        /// </summary>
        public delegate IxgConsts.EPublicKeyRegistrationStatus RegisterPublicKeyCallback(string hostName, string termNo, out PrivateKeyFile privateKeyFile, string adminId, string adminPassword, ref string successAdminId, ref string successAdminPassword);
        /// <summary>
        /// Called from a finally block after a key-based upload, including early returns and
        /// exceptions. It receives the status the register callback returned, or Failure if that
        /// callback threw before returning.
        /// </summary>
        public delegate void DeleteRsaKeyPairCallback(string hostName, string termNo, IxgConsts.EPublicKeyRegistrationStatus publicKeyRegistrationStatus, string adminId, string adminPassword);

        public static string PrivateKeyFilePath
        {
            get
            {
                // Resolves next to the running executable rather than the working directory, e.g.
                // an exe in folder X gives X\id_rsa.
                var entryAssembly = Assembly.GetEntryAssembly();
                var exeFilePath = entryAssembly.Location;
                return Path.Combine(Path.GetDirectoryName(exeFilePath), SFTPUtil.SECRET_KEY_FILE_NAME);
            }
        }

        /// <summary>
        /// 登録コールバックがない時の代わり: 端末に登録済みの公開鍵と対になる秘密鍵ファイルを、応答のユーザー名で使う
        /// </summary>
        public static RegisterPublicKeyCallback PrivateKeyFileCallback(string privateKeyFilePath, string user)
        {
            // The returned lambda ignores host, terminal number and admin credentials, and checks
            // for the key file only when it is invoked, so a file created after this method runs
            // is still found. successAdminId is set to user even when the file is missing, and
            // successAdminPassword is left unchanged.
            return (string hostName, string termNo, out PrivateKeyFile privateKeyFile, string adminId, string adminPassword, ref string successAdminId, ref string successAdminPassword) =>
            {
                privateKeyFile = File.Exists(privateKeyFilePath) ? new PrivateKeyFile(privateKeyFilePath) : null;
                successAdminId = user;
                return privateKeyFile == null ? IxgConsts.EPublicKeyRegistrationStatus.NoPrivateKeyFile : IxgConsts.EPublicKeyRegistrationStatus.Success;
            };
        }

        /// <summary>
        /// サーバ側と公開鍵認証情報をやり取りしてSFTPでファイル転送する
        /// </summary>
        public static async Task<SFTPUploadResult> UploadAsyncWithPrivateKey(IPAddress remoteHost, string uploadFilePath, string remotePath, string remoteFileName, string termNo, RegisterPublicKeyCallback registerPublicKeyCallback, DeleteRsaKeyPairCallback deleteRsaKeyPairCallback)
        {
            var result = new SFTPUploadResult();
            // Starts as Failure so that, if the callback throws, the finally block reports Failure
            // to the delete callback.
            var publicKeyRegistrationStatus = IxgConsts.EPublicKeyRegistrationStatus.Failure;
            string successAdminId = string.Empty;
            string successAdminPassword = string.Empty;
            try
            {
                // successAdminId and successAdminPassword go in empty and come back filled by the
                // callback.
                publicKeyRegistrationStatus = registerPublicKeyCallback(remoteHost.ToString(), termNo, out var privateKeyFile, null, null, ref successAdminId, ref successAdminPassword);
                // Only Failure and NoPrivateKeyFile stop here; Success and any other status fall
                // through to the connection. These returns still run the finally block, so cleanup
                // happens for them too.
                switch (publicKeyRegistrationStatus)
                {
                    case IxgConsts.EPublicKeyRegistrationStatus.Failure:
                        result.Status = UploadStatus.PublicKeyRegistrationFailed;
                        return result;
                    case IxgConsts.EPublicKeyRegistrationStatus.NoPrivateKeyFile:
                        result.Status = UploadStatus.NoPrivateKeyFile;
                        return result;
                }

                var connInfo = new PrivateKeyConnectionInfo(remoteHost.ToString(), SshPortNo, successAdminId, new PrivateKeyFile[] { privateKeyFile });
                // Clearing before adding limits negotiation to aes256-ctr and, below,
                // hmac-sha2-512. A server that supports neither makes Connect throw, which ends in
                // UploadStatus.Error.
                connInfo.Encryptions.Clear();
                connInfo.Encryptions.Add("aes256-ctr", new CipherInfo(256, (key, iv) => new AesCipher(key, iv, AesCipherMode.CTR, false)));
                connInfo.HmacAlgorithms.Clear();
                connInfo.HmacAlgorithms.Add("hmac-sha2-512", new HashInfo(512, key => new HMACSHA512(key)));
                // Connection timeout, separate from the per-request OperationTimeout set on the
                // client.
                connInfo.Timeout = new TimeSpan(0, 0, OPERATION_TIMEOUT_SECOND);

                await UploadFile(connInfo, uploadFilePath, remotePath, remoteFileName);
                result.Status = UploadStatus.Success;
            }
            catch (Exception ex)
            {
                result.Status = UploadStatus.Error;
                result.exception = ex;
            }
            finally
            {
                deleteRsaKeyPairCallback?.Invoke(remoteHost.ToString(), termNo, publicKeyRegistrationStatus, successAdminId, successAdminPassword);
            }
            return result;
        }

        /// <summary>
        /// サーバ側と公開鍵認証情報をやり取りしてSFTPでファイル転送する
        /// </summary>
        public static SFTPUploadResult UploadWithPrivateKey(IPAddress remoteHost, string uploadFilePath, string remotePath, string remoteFileName, string termNo, RegisterPublicKeyCallback registerPublicKeyCallback, DeleteRsaKeyPairCallback deleteRsaKeyPairCallback)
        {
            // Same sequence as UploadAsyncWithPrivateKey, but the transfer blocks the calling
            // thread through _UploadFile.
            var result = new SFTPUploadResult();
            var publicKeyRegistrationStatus = IxgConsts.EPublicKeyRegistrationStatus.Failure;
            string successAdminId = string.Empty;
            string successAdminPassword = string.Empty;
            try
            {
                publicKeyRegistrationStatus = registerPublicKeyCallback(remoteHost.ToString(), termNo, out var privateKeyFile, null, null, ref successAdminId, ref successAdminPassword);
                switch (publicKeyRegistrationStatus)
                {
                    case IxgConsts.EPublicKeyRegistrationStatus.Failure:
                        result.Status = UploadStatus.PublicKeyRegistrationFailed;
                        return result;
                    case IxgConsts.EPublicKeyRegistrationStatus.NoPrivateKeyFile:
                        result.Status = UploadStatus.NoPrivateKeyFile;
                        return result;
                }

                var connInfo = new PrivateKeyConnectionInfo(remoteHost.ToString(), SshPortNo, successAdminId, new PrivateKeyFile[] { privateKeyFile });
                connInfo.Encryptions.Clear();
                connInfo.Encryptions.Add("aes256-ctr", new CipherInfo(256, (key, iv) => new AesCipher(key, iv, AesCipherMode.CTR, false)));
                connInfo.HmacAlgorithms.Clear();
                connInfo.HmacAlgorithms.Add("hmac-sha2-512", new HashInfo(512, key => new HMACSHA512(key)));
                connInfo.Timeout = new TimeSpan(0, 0, OPERATION_TIMEOUT_SECOND);

                _UploadFile(connInfo, uploadFilePath, remotePath, remoteFileName);
                result.Status = UploadStatus.Success;
            }
            catch (Exception ex)
            {
                result.Status = UploadStatus.Error;
                result.exception = ex;
            }
            finally
            {
                deleteRsaKeyPairCallback?.Invoke(remoteHost.ToString(), termNo, publicKeyRegistrationStatus, successAdminId, successAdminPassword);
            }
            return result;
        }

        /// <summary>
        /// サーバ側とIDとパスワードをやり取りしてSFTPでファイル転送する。
        /// </summary>
        public static async Task<SFTPUploadResult> UploadAsyncWithIdAndPasswd(IPAddress remoteHost, string user, string password, string uploadFilePath, string remotePath, string remoteFileName)
        {
            // Status is never assigned on success. It keeps the enum default, which is Success
            // because that is the first member of UploadStatus.
            var result = new SFTPUploadResult();
            try
            {
                await UploadFile(new PasswordConnectionInfo(remoteHost.ToString(), SshPortNo, user, password), uploadFilePath, remotePath, remoteFileName);
            }
            catch (Exception ex)
            {
                result.Status = UploadStatus.Error;
                result.exception = ex;
            }
            return result;
        }

        /// <summary>
        /// サーバ側とIDとパスワードをやり取りしてSFTPでファイル転送する。
        /// </summary>
        public static SFTPUploadResult UploadWithIdAndPasswd(IPAddress remoteHost, string user, string password, string uploadFilePath, string remotePath, string remoteFileName)
        {
            // As in the async variant, success leaves the default Status and only failures set it.
            var result = new SFTPUploadResult();
            try
            {
                _UploadFile(new PasswordConnectionInfo(remoteHost.ToString(), SshPortNo, user, password), uploadFilePath, remotePath, remoteFileName);
            }
            catch (Exception ex)
            {
                result.Status = UploadStatus.Error;
                result.exception = ex;
            }
            return result;
        }

        /// <summary>
        /// SFTPでファイルを非同期アップロードする。
        /// </summary>
        private static async Task UploadFile(ConnectionInfo connectionInfo, string uploadFilePath, string remotePath, string remoteFileName)
        {
            using (var client = new SftpClient(connectionInfo))
            {
                // TimeSpan.Parse reads a bare integer as a number of days, so this value is ten
                // days.
                client.KeepAliveInterval = TimeSpan.Parse("10");
                client.OperationTimeout = TimeSpan.FromSeconds(OPERATION_TIMEOUT_SECOND);
                // Connect runs on a thread-pool task so the caller is not blocked. Its exception
                // is returned as a value rather than thrown inside the task, then rethrown below
                // on the awaiting side.
                var connectResult = await Task.Factory.StartNew(() =>
                {
                    try
                    {
                        client.Connect();
                        return null;
                    }
                    catch (Exception ex)
                    {
                        return ex;
                    }
                });
                if (connectResult == null)
                {
                    // Moving into remotePath first lets the upload use the bare remoteFileName as
                    // a path relative to it.
                    client.ChangeDirectory(remotePath);
                    // A missing local file makes OpenRead throw, which reaches the public method's
                    // catch and becomes UploadStatus.Error.
                    using (var uploadFileStream = File.OpenRead(uploadFilePath))
                    {
                        await client.UploadFileAsync(uploadFileStream, remoteFileName);
                    }
                    // Reached only after a successful upload; on any exception the using block
                    // still disposes the client.
                    client.Disconnect();
                }
                else
                {
                    throw connectResult;
                }
            }
        }

        /// <summary>
        /// SFTPでファイルをアップロードする。
        /// </summary>
        private static void _UploadFile(ConnectionInfo connectionInfo, string uploadFilePath, string remotePath, string remoteFileName)
        {
            using (var client = new SftpClient(connectionInfo))
            {
                client.KeepAliveInterval = TimeSpan.Parse("10");
                client.OperationTimeout = TimeSpan.FromSeconds(OPERATION_TIMEOUT_SECOND);
                // Here every failure, including one from Connect, propagates directly to the
                // calling public method.
                client.Connect();
                client.ChangeDirectory(remotePath);
                using (var uploadFileStream = File.OpenRead(uploadFilePath))
                {
                    client.UploadFile(uploadFileStream, remoteFileName);
                }
                client.Disconnect();
            }
        }

        /// <summary>
        /// Port used by every connection info built in this class.
        /// </summary>
        public static int SshPortNo { get; } = 22;

        public class SFTPUploadResult
        {
            public UploadStatus Status { get; set; }
            /// <summary>
            /// Set only together with Status Error, by the public methods' catch blocks.
            /// </summary>
            public Exception exception { get; set; }
        }

        public enum UploadStatus
        {
            /// <summary>
            /// Keep Success first: its value 0 is the default Status of a new SFTPUploadResult, and
            /// the password-based methods rely on that to report success.
            /// </summary>
            Success,
            Error,
            Canceled,
            PublicKeyRegistrationFailed,
            NoPrivateKeyFile,
        }
    }
}
