/*
 * Date editor that only accepts dates from the first day of the current month through the last
 * moment of the same month one year later. When a value falls outside that window, it puts back
 * the last accepted date. On focus entry it records the current in-range value, or today, in
 * _oldValue. On leave, and whenever the typed text reaches the full display length,
 * ConvertPossibleValue either adopts the value as the new _oldValue or writes _oldValue back.
 * Empty text makes the value DB null. When the control is embedded as a grid editor,
 * C1EditorGetValue applies the same window, and every event override logs and shows exceptions
 * instead of letting them escape.
 */
using DravoDex.Net.Application;
using System;
using C1.Win.C1FlexGrid;
using Diagnostics = System.Diagnostics;
using C1.Win.C1Input;
using SupportTool.Commons;
using static SupportTool.Commons.SSConstLanguage;

namespace SupportTool.Ixg.Controls
{
    /// <summary>
    /// 子握持機器管理用日付コントロール
    /// </summary>
    public sealed class IxgC1DateEdit : C1.Win.Calendar.C1DateEdit, IC1EmbeddedEditor
    {
        #region Fields
        /// <summary>
        /// Last accepted in-range date; it is restored whenever the value leaves the allowed
        /// window, and starts as today.
        /// </summary>
        private DateTime _oldValue = DateTime.Today;
        private readonly int _displayTextLength;
        #endregion Fields


        #region Constructors
        public IxgC1DateEdit()
        {
            //Purpose: DateEditのプロパティを子握持機器管理の仕様に設定する
            //Comments: Designerからはプロパティの値を設定できないのでCodeで直接記述する。
            //          コントロールメンバの初期化処理を行っているのでこの位置に記述するのが望ましい。

            // C1DateEdit 
            this.CalendarType = CalendarType.WesternCalendar;
            // Display and edit formats both use the culture's short date pattern, so typed text
            // and displayed text have the same shape.
            this.DataType = typeof(DateTime);
            this.CustomFormat = this.CultureInfo.DateTimeFormat.ShortDatePattern;
            this.FormatType = FormatTypeEnum.CustomFormat;
            this.EditFormat.CustomFormat = this.CultureInfo.DateTimeFormat.ShortDatePattern;
            this.EditFormat.FormatType = FormatTypeEnum.CustomFormat;

            // カレンダーコントロール
            this.Calendar.ShowToday = true;
            this.Calendar.ShowTodayCircle = true;
            this.Calendar.ShowTodayButton = false;
            this.Calendar.ShowClearButton = false;
            this.Calendar.ShowWeekNumbers = false;
            this.Calendar.TodayText = LanguageData.DtlCommonTxtToday;

            // ユーザ入力コントロールの使用設定
            this.ShowCustomButton = false;
            this.ShowModalButton = false;
            this.ShowUpDownButtons = false;

            DateTime now = DateTime.Today;

            // 当月の初日を取得　※31日でNextMonthを実行すると来月の3日になってしまう為
            this.Calendar.MinDate = new DateTime(now.Year, now.Month, 1,
                0, 0, 0);
            // One year plus one month minus one tick gives the last instant of the same month a
            // year later. For a day in March, MinDate is 1 March and MaxDate is the final tick of
            // 31 March the next year.
            this.Calendar.MaxDate = this.Calendar.MinDate.AddYears(1).AddMonths(1).AddTicks(-1);
            // Length of today's date in the short pattern; OnValueChanged treats text of exactly
            // this length as a finished entry. For example, "yyyy/MM/dd" gives 10.
            _displayTextLength = now.ToString(this.CustomFormat).Length;
        }
        #endregion Constructors


        #region Protected method
        /// <summary>
        /// ドロップダウン展開時のイベント処理
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnDropDownOpened(EventArgs e)
        {
            try
            {
                base.OnDropDownOpened(e);

                // With an empty control the calendar opens on today rather than on whatever date
                // it last held.
                if (string.IsNullOrEmpty(this.Text))
                {
                    this.Calendar.SelectedDate = DateTime.Today;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown to the user, so the event does not throw back into
                // the control's caller.
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// フォーカス取得時のイベント処理
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnEnter(System.EventArgs e)
        {
            try
            {
                base.OnEnter(e);

                // フォーカスを得た時に値を保持しておく
                if (_CanValueParseDateTime(out DateTime value) &&
                    this.IsInRange(value))
                {
                    // Only a DateTime inside MinDate..MaxDate becomes the fallback value.
                    _oldValue = value;
                }
                else
                {
                    // DB null, a non-date value or an out-of-range date all leave today as the
                    // fallback.
                    _oldValue = DateTime.Today;
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// フォーカス消去時のイベント処理
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLeave(EventArgs e)
        {
            try
            {
                // Validation runs before base.OnLeave, so an out-of-range date is already replaced
                // by _oldValue when leave handlers run.
                this.ConvertPossibleValue();

                base.OnLeave(e);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// 値変更時のイベント処理
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnValueChanged(EventArgs e)
        {
            try
            {
                // Empty text clears to DB null, and text of full display length is validated. Any
                // partial input is left untouched until it is complete or focus leaves.
                if (string.IsNullOrEmpty(this.Text))
                {
                    this._ValueClear();
                }
                else if (this.Text.Length == this._displayTextLength)
                {
                    this.ConvertPossibleValue();
                }

                base.OnValueChanged(e);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }
        #endregion Protected method


        #region IC1EmbeddedEditor メンバー
        /// <summary>
        /// 編集モード終了時の値を取得
        /// </summary>
        /// <returns>対象コントロールの入力値</returns>
        public override object C1EditorGetValue()
        {
            // Anything that is not a DateTime, for example DB null after clearing, reaches the
            // grid as DBNull.
            if (!this._CanValueParseDateTime(out DateTime value))
            {
                return DBNull.Value;
            }

            // The grid never receives an out-of-range date; it gets the last accepted one instead.
            return this.IsInRange(value) ? value : this._oldValue;
        }
        #endregion IC1EmbeddedEditor メンバー


        #region Private method
        /// <summary>
        /// 値をクリアして、IsNull を可とする
        /// </summary>
        private void _ValueClear()
        {
            // Both the editor value and the dropdown calendar are marked empty, so neither keeps
            // showing the previous date.
            this.ValueIsDbNull = true;
            this.Calendar.DateIsNull = true;
        }
        #endregion Private method


        #region Public method
        /// <summary>
        /// 可能な場合に値を DateTime に変換する。
        /// </summary>
        public void ConvertPossibleValue()
        {
            // A non-DateTime value such as DB null is left as it is, and _oldValue is not touched.
            if (!this._CanValueParseDateTime(out DateTime value))
            {
                return;
            }

            if (this.IsInRange(value))
            {
                this._oldValue = value;
            }
            else
            {
                // An out-of-range date is overwritten through base.Value with the last accepted
                // date.
                base.Value = this._oldValue;
            }

            return;
        }

        /// <summary>
        /// 与えられた値がこのコントロールで許可する範囲内にあるかを判定する。
        /// </summary>
        /// <param name="value">判定する値</param>
        /// <returns>ture:許可する範囲内</returns>
        public bool IsInRange(DateTime value)
        {
            // Both bounds are inclusive, so MinDate itself and the final tick of MaxDate pass.
            if ((this.Calendar.MinDate <= value) &&
                (value <= this.Calendar.MaxDate)) return true;


            return false;
        }

        /// <summary>
        /// 値が DateTime のインスタンスに変換できるかを判定する。
        /// </summary>
        /// <param name="value">判定する値</param>
        /// <returns>ture:変換できる</returns>
        private bool _CanValueParseDateTime(out DateTime value)
        {
            // Type pattern: null, DBNull or any other non-DateTime value yields false, with
            // DateTime.MinValue as the out value.
            switch (this.Value)
            {
                case DateTime dateTime:
                    value = dateTime;
                    break;

                default:
                    value = DateTime.MinValue;
                    return false;
            }

            return true;
        }
        #endregion Public method
    }
}
