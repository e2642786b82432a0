/*
 * Decrypts an access-control log taken from the terminal with IxCmdEncryptor and writes the plain
 * bytes to a stream supplied by the caller.
 */
using QuaviLin.Security;
using System.IO;

namespace QuaviLin.SettingData
{
    /// <summary>
    /// 端末から取得したアクセス制御ログファイル
    /// </summary>
    public static class AccessControlLogFile
    {
        /// <summary>
        /// 暗号化されたログを復号して書き出す(端末の他のデータと同じ鍵)
        /// </summary>
        public static void Decrypt(Stream decrypted, Stream encrypted)
        {
            // The whole encrypted input is buffered because IxCmdEncryptor.Decrypt works on a
            // complete byte array.
            var ms = new MemoryStream();
            // Copying starts at the encrypted stream's current position and runs to its end.
            encrypted.CopyTo(ms);
            var plain = IxCmdEncryptor.Decrypt(ms.ToArray());
            // The result is written at the output stream's current position; the stream is neither
            // flushed nor rewound here.
            decrypted.Write(plain, 0, plain.Length);
        }
    }
}
