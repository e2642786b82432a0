using System;

namespace DravoDex.Net.System.Net.Cmd
{
    /// <summary>
    /// タイムアウト値の範囲と既定値
    /// </summary>
    public class TimeoutValue
    {
        #region プロパティ

        /// <summary>
        /// 最小値
        /// </summary>
        public int MinimumValue { get; }

        /// <summary>
        /// 最大値
        /// </summary>
        public int MaximumValue { get; }

        /// <summary>
        /// 既定値
        /// </summary>
        public int DefaultValue { get; private set; }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="minimumValue">最小値</param>
        /// <param name="maximumValue">最大値</param>
        /// <param name="defaultValue">既定値</param>
        public TimeoutValue(int minimumValue, int maximumValue, int defaultValue)
        {
            MinimumValue = minimumValue;
            MaximumValue = maximumValue;
            DefaultValueSet(defaultValue);
        }

        /// <summary>
        /// 既定値を設定する(範囲外は例外)
        /// </summary>
        /// <param name="defaultValue">既定値</param>
        public void DefaultValueSet(int defaultValue)
        {
            // Relies on MinimumValue and MaximumValue being set first, which the constructor does.
            if (defaultValue < MinimumValue || MaximumValue < defaultValue)
            {
                throw new ArgumentOutOfRangeException(nameof(defaultValue));
            }
            DefaultValue = defaultValue;
        }

        /// <summary>
        /// 範囲内の値はそのまま、範囲外の値は既定値にする
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>正規化した値</returns>
        public int NormalizeValue(int value)
        {
            // Zero and negative values fall outside a range starting at 1, so passing 0 selects
            // the default.
            return (value >= MinimumValue && MaximumValue >= value) ? value : DefaultValue;
        }
    }
}
