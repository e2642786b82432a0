/*
 * Replaces the process-wide ServicePointManager certificate check with a callback that accepts a
 * server certificate only when SslPolicyErrors reports none, and turns on Expect: 100-continue for
 * later requests.
 */
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace DravoDex.Net.System.Security
{
    public class SSLValidatorIgnore
    {
        public static void OverrideValidation()
        {
            // 証明書の妥当性を確認するコールバックを置き換える
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(_OnValidateCertificate);

            // HTTP の 100-Continue 動作を有効にする
            ServicePointManager.Expect100Continue = true;
        }

        /// <summary>
        /// Certificate and chain are not inspected; any policy error, such as a name mismatch or an
        /// untrusted root, returns false and the connection is refused.
        /// </summary>
        private static bool _OnValidateCertificate(
            object sender,
            X509Certificate certificate,
            X509Chain chain,
            SslPolicyErrors sslPolicyErrors)
        {
            // ポリシーエラーがない場合のみ有効と判定する
            return sslPolicyErrors == SslPolicyErrors.None;
        }
    }
}
