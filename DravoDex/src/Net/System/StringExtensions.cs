/*
 * String helpers written as extension methods: character and regex replacement, quoting, word
 * capitalizing, wildcard-to-regex conversion, byte-limited truncation, and conversion between
 * half-width and full-width katakana from one shared pair table. KanaToWide, KanaToHalf and
 * CompareIgnoreHalfWideKana all go through ReplaceByTable, which applies the table rows in order,
 * so row order decides the result. SjisEncoding is a shared Shift_JIS instance that can be passed
 * to the helpers that take an encoding, such as SubstringByte and CanEncode.
 */
using System;
using System.Linq;
using System.Web;
using System.Text;
using System.Text.RegularExpressions;

namespace DravoDex.Net.System
{
    public static class StringExtensions
    {
        // SJISエンコーディング（プロジェクト全体で使えます）
        public static readonly Encoding SjisEncoding = Encoding.GetEncoding("Shift_JIS");

        #region(Replace)

        /// <summary>
        /// 指定した char の配列から一つを任意の char に置換します
        /// </summary>
        /// <param name="value">Target string</param>
        /// <param name="oldChars">置換対象の文字群</param>
        /// <param name="newChar">置換する文字</param>
        /// <returns></returns>
        public static string Replace(this string value, char[] oldChars, char newChar)
        {
            // Each listed char is replaced in turn across the whole string, so every occurrence of
            // any of them ends up as newChar; an empty oldChars returns value unchanged.
            string result = value;
            foreach (var c in oldChars)
            {
                result = result.Replace(c, newChar);
            }

            return result;
        }

        /// <summary>
        /// 正規表現に一致した箇所を変換します
        /// </summary>
        public static string ReplaceRegex(this string value, Regex regex, Func<Match, string> replaceFunc)
        {
            // Rebuilds the string from the unmatched gaps and the callback output. Example:
            // "a1b22" with \d+ and a callback returning "#". Match "1" at index 1 appends "a" and
            // "#" (lastIndex 2), and match "22" at index 3 appends "b" and "#" (lastIndex 5).
            // Since 5 is not less than the length 5, no tail is added and the result is "a#b#".
            var result = new StringBuilder();
            int lastIndex = 0;

            foreach (Match m in regex.Matches(value))
            {
                // 正規表現に一致しなかった箇所を（そのまま）追加
                result.Append(value.Substring(lastIndex, m.Index - lastIndex));
                // 正規表現に一致した箇所を追加
                result.Append(replaceFunc(m) ?? string.Empty); // nullはemptyに変換
                lastIndex = m.Index + m.Length;
            }
            // 余りがあれば追加
            if (value.Length > lastIndex)
            {
                result.Append(value.Substring(lastIndex));
            }
            return result.ToString();
        }

        /// <summary>
        /// 指定の文字を取り除いた新しい文字列を返します
        /// </summary>
        public static string RemoveChars(this string value, params char[] removeChars)
        {
            // Keeps, in order, every char not found in removeChars; called with no chars it
            // returns the same text.
            return new string(value
                .Where(x => !removeChars.Contains(x))
                .ToArray());
        }

        /// <summary>
        /// 任意の文字列を指定の文字列で括ります
        /// </summary>
        /// <param name="value">任意の文字列</param>
        /// <param name="quatationMark">括る文字列</param>
        /// <returns></returns>
        public static string Quote(this string value, string quatationMark)
        {
            // The same mark goes on both sides, so "abc".Quote("'") gives "'abc'"; nothing inside
            // value is escaped.
            return quatationMark + value + quatationMark;
        }

        /// <summary>
        /// 指定の文字ごとに 先頭大文字＋残りを小文字 にした文字列を返します
        /// </summary>
        public static string Capitalize(this string val, char separator = '_')
        {
            var sb = new StringBuilder();
            // Segments are joined without the separator, and empty ones from leading, trailing or
            // doubled separators are dropped. So "HELLO_world__x" gives "Hello" + "World" + "X" =
            // "HelloWorldX". Case changes use the current culture.
            foreach (var word in val.Split(separator))
            {
                switch (word.Length)
                {
                    case 0:
                        continue;
                    case 1:
                        sb.Append(word.ToUpper());
                        break;
                    default:
                        var lowerStr = word.ToLower();
                        sb.Append(lowerStr.Substring(0, 1).ToUpper() + lowerStr.Substring(1));
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// ワイルドカードを正規表現文字列に変換する
        /// </summary>
        public static string WildcardToRegex(this string wildcard)
        {
            // Regex.Escape turns * and ? into \* and \?, which are then swapped for a lazy .*? and
            // a single dot. Other characters stay escaped and no ^ or $ is added, so "a*.txt"
            // becomes "a.*?\.txt" and matches anywhere in a string unless the caller anchors it.
            return Regex.Escape(wildcard).Replace(@"\*", ".*?").Replace(@"\?", ".");
        }

        /// <summary>
        /// バイト数で部分文字列を返す（文字単位で考慮）
        /// </summary>
        public static string SubstringByte(this string val, Encoding encoding, int length)
        {
            // Encodes one char at a time and stops at the first char whose bytes would push the
            // total past length, which returns the longest fitting prefix. With Shift_JIS and
            // length 2, "aあb" takes "a" (1 byte); "あ" would make 3 bytes, so the result is "a". A
            // zero or negative length gives an empty string.
            var valByteLength = 0;
            var valLength = 0;
            for (int i = 0; i < val.Length; i++)
            {
                var chStr = val.Substring(i, 1);
                var chBytes = encoding.GetBytes(chStr);
                if (valByteLength + chBytes.Length > length)
                    break;
                valByteLength += chBytes.Length;
                valLength++;
            }
            return val.Substring(0, valLength);
        }

        #endregion

        #region (Kana)

        /// <summary>
        /// 半角カナ→全角カナへの変換テーブル
        ///    - 配列に文字の羅列で指定してください
        ///    - [0]が変換元、[1]が変換先です（逆変換する場合もあり)
        /// </summary>
        private static readonly string[][] _kanaConvertTable = new string[][] {
            new string[] { "ｳﾞ", "ヴ" }, new string[] { "ｶﾞ", "ガ" }, new string[] { "ｷﾞ", "ギ" }, new string[] { "ｸﾞ", "グ" }, new string[] { "ｹﾞ", "ゲ" }, new string[] { "ｺﾞ", "ゴ" },
                new string[] { "ｻﾞ", "ザ" }, new string[] { "ｼﾞ", "ジ" }, new string[] { "ｽﾞ", "ズ" }, new string[] { "ｾﾞ", "ゼ" }, new string[] { "ｿﾞ", "ゾ" }, new string[] { "ﾀﾞ", "ダ" },
                new string[] { "ﾁﾞ", "ヂ" }, new string[] { "ﾂﾞ", "ヅ" }, new string[] { "ﾃﾞ", "デ" }, new string[] { "ﾄﾞ", "ド" }, new string[] { "ﾊﾞ", "バ" }, new string[] { "ﾊﾟ", "パ" },
                new string[] { "ﾋﾞ", "ビ" }, new string[] { "ﾋﾟ", "ピ" }, new string[] { "ﾌﾞ", "ブ" }, new string[] { "ﾌﾟ", "プ" }, new string[] { "ﾍﾞ", "ベ" }, new string[] { "ﾍﾟ", "ペ" },
                new string[] { "ﾎﾞ", "ボ" }, new string[] { "ﾎﾟ", "ポ" }, new string[] { "ｱ", "ア" }, new string[] { "ｧ", "ァ" }, new string[] { "ｲ", "イ" }, new string[] { "ｨ", "ィ" },
                new string[] { "ｳ", "ウ" }, new string[] { "ｩ", "ゥ" }, new string[] { "ｴ", "エ" }, new string[] { "ｪ", "ェ" }, new string[] { "ｵ", "オ" }, new string[] { "ｫ", "ォ" },
                new string[] { "ｶ", "カ" }, new string[] { "ｷ", "キ" }, new string[] { "ｸ", "ク" }, new string[] { "ｹ", "ケ" }, new string[] { "ｺ", "コ" }, new string[] { "ｻ", "サ" },
                new string[] { "ｼ", "シ" }, new string[] { "ｽ", "ス" }, new string[] { "ｾ", "セ" }, new string[] { "ｿ", "ソ" }, new string[] { "ﾀ", "タ" }, new string[] { "ﾁ", "チ" },
                new string[] { "ﾂ", "ツ" }, new string[] { "ｯ", "ッ" }, new string[] { "ﾃ", "テ" }, new string[] { "ﾄ", "ト" }, new string[] { "ﾅ", "ナ" }, new string[] { "ﾆ", "ニ" },
                new string[] { "ﾇ", "ヌ" }, new string[] { "ﾈ", "ネ" }, new string[] { "ﾉ", "ノ" }, new string[] { "ﾊ", "ハ" }, new string[] { "ﾋ", "ヒ" }, new string[] { "ﾌ", "フ" },
                new string[] { "ﾍ", "ヘ" }, new string[] { "ﾎ", "ホ" }, new string[] { "ﾏ", "マ" }, new string[] { "ﾐ", "ミ" }, new string[] { "ﾑ", "ム" }, new string[] { "ﾒ", "メ" },
                new string[] { "ﾓ", "モ" }, new string[] { "ﾔ", "ヤ" }, new string[] { "ｬ", "ャ" }, new string[] { "ﾕ", "ユ" }, new string[] { "ｭ", "ュ" }, new string[] { "ﾖ", "ヨ" },
                new string[] { "ｮ", "ョ" }, new string[] { "ﾗ", "ラ" }, new string[] { "ﾘ", "リ" }, new string[] { "ﾙ", "ル" }, new string[] { "ﾚ", "レ" }, new string[] { "ﾛ", "ロ" },
                new string[] { "ﾜ", "ワ" }, new string[] { "ｦ", "ヲ" }, new string[] { "ﾝ", "ン" }, new string[] { "ｰ", "ー" }, new string[] { "ﾞ", "゛" }, new string[] { "ﾟ", "゜" },
                new string[] { "､", "、" }, new string[] { "｡", "。" }, new string[] { "･", "・" }, new string[] { "｢", "「" }, new string[] { "｣", "」" }
            };

        #region StringExtensionsの中

        /// <summary>
        /// 文字列中の半角カタカナを全角カタカナに変換する
        /// </summary>
        public static string KanaToWide(this string value)
        {
            // Rows run top to bottom, and pairs with sound marks such as "ｶﾞ" come before the
            // plain kana. So "ｶﾞｷ" becomes "ガキ" and not "カ" with a separate mark; a lone "ﾞ" that
            // remains becomes "゛".
            return ReplaceByTable(value, _kanaConvertTable, 0, 1);
        }

        /// <summary>
        /// 文字列の全角カタカナを半角カタカナに変換します
        /// </summary>
        public static string KanaToHalf(this string value)
        {
            // Swapping the indexes runs the same table in reverse: "ガ" becomes the two-char "ｶﾞ",
            // so the result can be longer than the input.
            return ReplaceByTable(value, _kanaConvertTable, 1, 0);
        }

        #endregion

        /// <summary>
        /// 文字列を指定した変換テーブルで変換します
        /// </summary>
        public static string ReplaceByTable(this string value, string[][] convertTable, int srcIndex, int dstIndex)
        {
            // Each row's Replace runs on the output of the rows before it, so a later row can
            // rewrite what an earlier one produced; every row must have entries at srcIndex and
            // dstIndex.
            return convertTable.Aggregate(value, (current, convertItem) => current.Replace(convertItem[srcIndex], convertItem[dstIndex]));
        }

        /// <summary>
        ///  半角カタカナ・全角カタカナを区別せずに大小比較を行う
        /// </summary>
        public static int CompareIgnoreHalfWideKana(this string strA, string strB)
        {
            // Both sides are widened first, so "ｶ" and "カ" compare as equal; the comparison itself
            // is string.Compare with the current culture.
            return string.Compare(strA.KanaToWide(), strB.KanaToWide());
        }

        #endregion

        /// <summary>
        /// 指定した文字コードでエンコード可能ならtrueを返す
        /// </summary>
        public static bool CanEncode(this string val, Encoding encoding)
        {
            // Characters the encoding cannot represent come back as a fallback character after the
            // round trip, so the decoded text differs and the result is false.
            return val == encoding.GetString(encoding.GetBytes(val));
        }
    }
}
