/*
 * Validates unlock card facility codes and card numbers per card format. It reads, writes and
 * copies the encrypted card number slots 1 to 10 through reflection, using built property names
 * such as "CARD_NO1_CIPHER_TEXT". Felica cards take numbers 0 to 16777215 with no facility code.
 * ISO14443A takes facility codes 0 to 255 and numbers 0 to 65535. Both check methods return true
 * on error.
 */
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;

namespace SupportTool.Ixg.Models
{
    /// <summary>
    /// 解錠カード番号（CARD_NO1～10 / CARD_BASE_NO1～10 と、その暗号文 *_CIPHER_TEXT）の共通処理
    /// </summary>
    public static class UnlockCardCommon
    {
        /// <summary>カード番号の枠数</summary>
        private const int _CARD_NO_COUNT = 10;

        /// <summary>解錠カード形式 (CMB_UNLOCK_CARD_FORMAT、M_SG.UNLOCK_CARD_FORMAT_KBN)</summary>
        public enum EUnlockCardFormat
        {
            /// <summary>1：Felica (施設コードなし、カード番号 24bit)</summary>
            TAKO = 1,
            /// <summary>2：ISO14443A (26bit Wiegand：施設コード 8bit + カード番号 16bit)</summary>
            ISO14443A = 2,
        }

        /// <summary>施設コードが形式に合わなければ true (errMsg にメッセージ)。TAKO は施設コードなし。</summary>
        public static bool CheckFacilityCd(ref string errMsg, EUnlockCardFormat format, string facilityCd)
        {
            // Felica passes whatever facilityCd holds; for ISO14443A, "255" passes while "256",
            // "-1" or empty text fail.
            if (format == EUnlockCardFormat.TAKO || (int.TryParse(facilityCd, out var cd) && cd >= 0 && cd <= 0xFF))
            {
                return false;
            }
            // errMsg is written only on failure, so on success the caller's previous value stays.
            errMsg = MessageCommon.MsgComWarInputErr.Replace("[ReplaceString]", SSConstLanguage.LanguageData.Get("SG_TEXTBOX_UNLOCK_CARD_FACILITY_CD"));
            return true;
        }

        /// <summary>カード番号が形式の範囲外なら true</summary>
        public static bool CheckCardNum(EUnlockCardFormat format, long cardNo) => cardNo < 0 || cardNo > (format == EUnlockCardFormat.TAKO ? 0xFFFFFF : 0xFFFF);

        /// <summary>カード番号の暗号文の列名（例 "CARD_NO" と 1 → "CARD_NO1_CIPHER_TEXT"）</summary>
        public static string GetCardNoCipherTextSettingKey(string cardNoKeyName, int cardNo) => cardNoKeyName + cardNo + "_CIPHER_TEXT";

        /// <summary>カード番号を暗号化して暗号文の列に設定します。</summary>
        public static void SetCipherCardNo<T>(ref T cardInfo, string cardNoKeyName, int cardNo, string plainCardNo)
        {
            // The property must exist on T under the built name, or GetProperty returns null and
            // the call throws; the stored value is the DPAPI cipher text, not the plain number.
            typeof(T).GetProperty(GetCardNoCipherTextSettingKey(cardNoKeyName, cardNo)).SetValue(cardInfo, DPAPIUtil.Encrypt(plainCardNo));
        }

        /// <summary>暗号文の列からカード番号を復号して返します。</summary>
        public static string GetPlainCardNo<T>(T cardInfo, string cardNoKeyName, int cardNo)
        {
            // The property must hold a string, since the value is cast before decrypting.
            return DecryptDPAPIUtil.Decrypt((string)typeof(T).GetProperty(GetCardNoCipherTextSettingKey(cardNoKeyName, cardNo)).GetValue(cardInfo));
        }

        /// <summary>カード番号（暗号文）1～10を複写します。</summary>
        public static void CopyCardNo<TDst, TSrc>(TDst dst, TSrc src, string dstCardNoKeyName, string srcCardNoKeyName)
        {
            for (var i = 1; i <= _CARD_NO_COUNT; i++)
            {
                // Copies the cipher text as-is without decrypting it; both types need all ten slot
                // properties under the built names.
                typeof(TDst).GetProperty(GetCardNoCipherTextSettingKey(dstCardNoKeyName, i))
                    .SetValue(dst, typeof(TSrc).GetProperty(GetCardNoCipherTextSettingKey(srcCardNoKeyName, i)).GetValue(src));
            }
        }

        /// <summary>カード番号の位置 (重複チェック用)</summary>
        public class CardInfoList
        {
            public int RowIndex { get; }
            public int ColIndex { get; }
            public long CardNo { get; }
            public CardInfoList(int rowIndex, int colIndex, long cardNo) { RowIndex = rowIndex; ColIndex = colIndex; CardNo = cardNo; }
        }

        /// <summary>カードグループの既定の名前 (DEFAULT_CARD_GROUP_NAME + グループ番号)</summary>
        public static string GetDefaultCardGroupName(string groupNo) => SSConstLanguage.LanguageData.Get("DEFAULT_CARD_GROUP_NAME") + groupNo;

        /// <summary>部屋のカードか (部屋が無ければカードグループ)</summary>
        public static bool IsCardRoom(T_CARD card) => card.CARD_ROOM_ID != 0;

        /// <summary>一括登録の部屋のカードか (部屋が無ければカードグループ)</summary>
        public static bool IsCardBulkRoom(M_CARD_BASE cardBase) => cardBase.CARD_BASE_ROOM_ID != 0;
    }
}
