/*
 * Splits a stored millisecond time into a unit code and a value for display.
 */
namespace SupportTool.Ixg.Models
{
    /// <summary>
    /// NewIX データベースの端末データ値を画面項目へ変換する
    /// </summary>
    public static class NewixDbTerminalDataListConverter
    {
        /// <summary>ミリ秒単位で設定できる最大時間（これを超える値は秒単位）</summary>
        private const int _MILLISECOND_MAX = 2000;

        /// <summary>
        /// ミリ秒で保存された時間から単位を取得する（"1":ミリ秒 "2":秒、空は空）
        /// </summary>
        public static string TimeValueToUnit(string timeValue)
        {
            if (!int.TryParse(timeValue, out var ms)) return string.Empty;
            // Up to 2000 stays in milliseconds: "1500" gives "1" and "1500", while "2500" gives
            // "2" and "2" because integer division drops the remainder; non-numbers give empty.
            return ms <= _MILLISECOND_MAX ? "1" : "2";
        }

        /// <summary>
        /// ミリ秒で保存された時間から単位に合わせた値を取得する
        /// </summary>
        public static string TimeValueToValue(string timeValue)
        {
            if (!int.TryParse(timeValue, out var ms)) return string.Empty;
            return (ms <= _MILLISECOND_MAX ? ms : ms / 1000).ToString();
        }
    }
}
