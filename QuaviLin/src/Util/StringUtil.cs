/*
 * Holds a string helper that re-formats date text from one exact format to another.
 */
using System.Globalization;

namespace QuaviLin.Util
{
    public static class StringUtil
    {
        /// <summary>
        /// 日付文字列の書式を変換します。空、または fromFormat に合わない値は空文字を返します。
        /// </summary>
        public static string GetConvertStringDateFormat(string value, string fromFormat, string toFormat)
        {
            // Parsing uses the invariant culture, but ToString uses the current culture, so output
            // with "/" or month names can differ by locale. Null, empty or non-matching input
            // fails TryParseExact and gives an empty string.
            return System.DateTime.TryParseExact(value, fromFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)
                ? date.ToString(toFormat)
                : string.Empty;
        }
    }
}
