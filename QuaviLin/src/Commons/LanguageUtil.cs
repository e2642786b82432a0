/*
 * Converts a numeric string to ELanguage only when the number is a defined member, so "1" gives
 * member 1 if the enum defines it. Any other number throws ArgumentOutOfRangeException, and text
 * that is not an integer fails earlier in int.Parse.
 */
using static QuaviLin.IxgConsts;
using System;
using System.Linq;

namespace QuaviLin.Commons
{
    /// <summary>
    /// Language型のユーティリティです
    /// </summary>
    public static class LanguageUtil
    {
        #region|=== Business

        /// <summary>
        /// string型をLanguage型に変換します
        /// </summary>
        /// <param name="value">string型の値</param>
        /// <returns>Language型値</returns>
        /// <exception cref="ArgumentOutOfRangeException">指定した値がLanguage型の範囲外の場合</exception>
        public static ELanguage StringToEnum(string value)
        {
            if (Enum.GetValues(typeof(ELanguage)).Cast<int>().Contains(int.Parse(value)))
            {
                return (ELanguage)int.Parse(value);
            }

            throw new ArgumentOutOfRangeException(string.Format("value[{0}] was out of ELanguage range.", value));
        }

        #endregion
    }
}
