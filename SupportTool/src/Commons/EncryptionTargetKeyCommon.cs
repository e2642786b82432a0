/*
 * Pairs each encrypted setting key with its plain counterpart, where the cipher key is the plain
 * key plus "_ENC". The list is built once, by reflection, from the names ending in "_ENC" in every
 * enum nested in SettingKeys, with duplicates across enums removed. The helpers convert names in
 * either direction and test whether a name is one of those cipher keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaviLin.Commons;

namespace SupportTool.Commons
{
    /// <summary>
    /// 暗号化して保存する設定キー (平文キーと、末尾 "_ENC" の暗号文キーの組)
    /// </summary>
    public static class EncryptionTargetKeyCommon
    {
        /// <summary>
        /// Suffix that marks a cipher-text key; both conversions below use it.
        /// </summary>
        private const string _ENC = "_ENC";

        public class EncryptionTargetKey
        {
            public string PlainTextKey { get; }
            public string CipherTextKey { get; }
            /// <summary>
            /// The plain key is derived from the cipher key, so "PASSWORD_ENC" yields "PASSWORD".
            /// </summary>
            public EncryptionTargetKey(string cipherTextKey)
            {
                CipherTextKey = cipherTextKey;
                PlainTextKey = GetPlainTextKey(cipherTextKey);
            }
        }

        /// <summary>SettingKeys の "_ENC" キーすべて</summary>
        public static IReadOnlyList<EncryptionTargetKey> EncryptionTargetKeyList { get; } = typeof(SettingKeys).GetNestedTypes()
            .Where(x => x.IsEnum).SelectMany(Enum.GetNames).Where(x => x.EndsWith(_ENC)).Distinct().Select(x => new EncryptionTargetKey(x)).ToList();

        public static bool IsCipherTextKey(string keyName)
        {
            // Uses an exact, case-sensitive comparison against the reflected list, so a name that
            // ends in "_ENC" but is not in SettingKeys returns false.
            return EncryptionTargetKeyList.Any(x => x.CipherTextKey == keyName);
        }

        public static string GetPlainTextKey(string cipherTextKey)
        {
            // Only one trailing suffix is removed, so "A_ENC_ENC" gives "A_ENC", and a name
            // without the suffix comes back unchanged.
            return cipherTextKey.EndsWith(_ENC) ? cipherTextKey.Substring(0, cipherTextKey.Length - _ENC.Length) : cipherTextKey;
        }

        public static string GetCipherTextKey(string plainTextKey)
        {
            // Appends the suffix every time, so a key that already ends in "_ENC" gets it twice.
            return plainTextKey + _ENC;
        }
    }
}
