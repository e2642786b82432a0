using System;
using System.Security.Cryptography;
using System.Text;

namespace QuaviLin.Commons
{
    /// <summary> DPAPI 文字列暗号化・復号化クラス。 </summary>
    /// <remarks>
    /// Windows が持つDataProtection API（DPAPI）による文字列の暗号化及び復号化を行います。<br/>
    /// マシン単位でパスワードを共有してくれるので、マシンを再起動してもパスワードを維持可能。<br/>
    /// コンポーネント側からのentropy指定も可能とし、他プログラムと秘話情報を共有しないことが可能。
    /// </remarks>
    public static class DPAPIUtil
    {
        /// <summary> 秘話情報をDPAPIメソッドへの引数として渡しておきます。 </summary>
        /// <remarks>
        /// ※秘話情報へ秘密鍵などを含むと漏洩しますので、外部から読めないようにして下さい。<br/>
        /// ※ログを仕込むときは秘話情報を出力しないように。
        /// </remarks>
        private static byte[] _optionalEntropy;

        #region PublicMethod
        /// <summary> 秘話情報を設定します。設定済みの場合は変更しません。 </summary>
        /// <param name="optionalEntropy"> Encrypt() / Decrypt() 用 オプション追加情報 </param>
        public static void SetOptionalEntropy(byte[] optionalEntropy) { if (_optionalEntropy == null) { _optionalEntropy = optionalEntropy; } }
        /// <summary> 文字列を暗号化いたします。 </summary>
        /// <param name="plainText"> 暗号化する文字列 </param>
        /// <returns> base64化した暗号化済みデータ </returns>
        public static string Encrypt(string plainText) { return string.IsNullOrEmpty(plainText) ? string.Empty : Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(plainText), _optionalEntropy, DataProtectionScope.LocalMachine)); }
        /// <summary> 数字を暗号化いたします。 </summary>
        /// <param name="plainNum"> 暗号化する数字 </param>
        /// <returns> base64化した暗号化済みデータ </returns>
        public static string Encrypt(int plainNum) { return Encrypt(plainNum.ToString()); }

        /// <summary> 暗号化済みデータを復号化して返却します。 </summary>
        /// <param name="cipherText"> base64化した暗号化済みデータ </param>
        /// <returns> 復号化済みの文字列 </returns>
        public static string Decrypt(string cipherText) { if (string.IsNullOrEmpty(cipherText)) { return string.Empty; } byte[] uRes = ProtectedData.Unprotect(Convert.FromBase64String(cipherText), _optionalEntropy, DataProtectionScope.LocalMachine); return Encoding.UTF8.GetString(uRes); }
        #endregion
    }
}
