using QuaviLin.Commons;

namespace SupportTool.Ixg.Models
{
    /// <summary>
    /// DPAPIで暗号化された値の復号。別のPCで暗号化された値は CryptographicException になります。
    /// </summary>
    public static class DecryptDPAPIUtil
    {
        /// <summary>暗号化済みの値を復号します。空なら空文字を返します。</summary>
        public static string Decrypt(string cipherText) => DPAPIUtil.Decrypt(cipherText);

        /// <summary>
        /// システム読込時に、システムパスワードを復号してこのPCで暗号化されたシステムかを確かめます。
        /// </summary>
        public static string DecryptAtSystemLoading(string systemPasswordCipherText) => Decrypt(systemPasswordCipherText);
    }
}
