/*
 * Wraps one SSH.NET SftpClient together with the ConnectionInfo it was built from. Callers build
 * the connection info from a password or a private key, pass it to
 * ConnectionInfoSetAndSftpClientCreate to create the client, then call Connect; Dispose
 * disconnects and disposes the client and then the connection info. Because setting a connection
 * info throws while a client exists, an instance takes only one until Dispose clears the client.
 * DownloadFile runs this whole sequence for a single file.
 */
using Renci.SshNet;
using Renci.SshNet.Security.Cryptography.Ciphers;
using Renci.SshNet.Security.Cryptography.Ciphers.Modes;
using System;
using System.Security.Cryptography;

namespace DravoDex.Net.System.Net
{
    public class SftpConnection : IDisposable
    {
        /// <summary>
        /// The client must be nulled before _ConnectionInfoClose, which throws while a client is
        /// set.
        /// </summary>
        public void Dispose()
        {
            if (SftpClient != null)
            {
                SftpClient.Disconnect();
                SftpClient.Dispose();
                SftpClient = null;
            }

            _ConnectionInfoClose();
        }

        public ConnectionInfo ConnectionInfo { get; private set; }

        public static PasswordConnectionInfo PasswordConnectionInfoCreate(
            string remoteIpOrHostName, int remotePortNo,
            string user, string password)
        {
            var connectoinInfo = new PasswordConnectionInfo(remoteIpOrHostName, remotePortNo, user, password);

            return connectoinInfo;
        }

        public static PrivateKeyConnectionInfo PrivateKeyConnectionInfoCreate(
            string remoteIpOrHostName, int remotePortNo,
            string user, string privateKeyFilePath, string privateKeyPassPhrase)
        {
            using (var file = new PrivateKeyFile(privateKeyFilePath, privateKeyPassPhrase))
            {
                var connectoinInfo = new PrivateKeyConnectionInfo(remoteIpOrHostName, remotePortNo, user, file);
                // The default cipher list is cleared, so negotiation can only use aes256-ctr; a
                // server without it cannot agree on a cipher.
                connectoinInfo.Encryptions.Clear();
                connectoinInfo.Encryptions.Add("aes256-ctr", new CipherInfo(256, (key, iv) =>
                    new AesCipher(key, iv, AesCipherMode.CTR, false)));

                // HMACアルゴリズムがDNPと競合するので
                connectoinInfo.HmacAlgorithms.Clear();
                // Likewise the only MAC offered is hmac-sha2-512.
                connectoinInfo.HmacAlgorithms.Add("hmac-sha2-512", new HashInfo(512, key =>
                    new HMACSHA512(key)));

                return connectoinInfo;
            }
        }


        public PasswordConnectionInfo ConnectionInfoPasswordSet(
            string remoteIpOrHostName, int remotePortNo,
            string user, string password)
        {
            // The cast cannot fail: ConnectionInfoSetAndSftpClientCreate returns the object it was
            // given.
            return (PasswordConnectionInfo)ConnectionInfoSetAndSftpClientCreate(
                PasswordConnectionInfoCreate(remoteIpOrHostName, remotePortNo, user, password));
        }

        public PrivateKeyConnectionInfo ConnectionInfoPrivateKeySet(string remoteIpOrHostName, int remotePortNo,
            string user, string privateKeyFilePath, string privateKeyPassPhrase)
        {
            return (PrivateKeyConnectionInfo)ConnectionInfoSetAndSftpClientCreate(PrivateKeyConnectionInfoCreate(
                remoteIpOrHostName, remotePortNo,
                user,
                privateKeyFilePath, privateKeyPassPhrase
                ));
        }

        public ConnectionInfo ConnectionInfoSetAndSftpClientCreate(ConnectionInfo connectionInfo)
        {
            // Throws InvalidOperationException if a client already exists, so a second call on the
            // same instance fails before anything is replaced.
            _ConnectionInfoClose();

            ConnectionInfo = connectionInfo;
            SftpClient = new SftpClient(ConnectionInfo);
            return connectionInfo;
        }

        private void _ConnectionInfoClose()
        {
            if (SftpClient != null)
            {
                throw new InvalidOperationException();
            }
            // Disposes the previous connection info if its type implements IDisposable.
            if (ConnectionInfo is IDisposable dispo)
            {
                dispo.Dispose();
            }

            ConnectionInfo = null;
        }
        public SftpClient SftpClient { get; private set; }


        public SftpClient Connect()
        {
            // Both checks fail only when ConnectionInfoSetAndSftpClientCreate has not been called,
            // or after Dispose.
            if (ConnectionInfo == null)
            {
                throw new InvalidOperationException("ConnectionInfo is null.");
            }
            if (SftpClient == null)
            {
                throw new InvalidOperationException("SftpClient is null.");
            }

            SftpClient.Connect();

            return SftpClient;
        }

        public void Disconnect()
        {
            // Only disconnects; the client and connection info are kept.
            SftpClient?.Disconnect();
        }

        public static void DownloadFile(
            Func<ConnectionInfo> connectionInfoFunc, string remoteFilePath, string localFilePath)
        {
            // The using block disposes the connection, which disconnects, even when the download
            // throws.
            using (var sftpConnection = new SftpConnection())
            {
                sftpConnection.ConnectionInfoSetAndSftpClientCreate(connectionInfoFunc());
                // The client is opened before the download.
                sftpConnection.Connect();
                sftpConnection.SftpClient.DownloadFile(remoteFilePath, localFilePath);
            }
        }
    }
}
