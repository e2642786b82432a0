// Stand-in for ComponentOne's C1.Win.Calendar.C1DateEdit: a date text box with a drop-down
// calendar limited to Calendar.MinDate..MaxDate, also used as a grid cell editor.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;

namespace C1.Win.Calendar
{
    /// <summary>The drop-down calendar; SelectedDate is the date shown as selected in it.</summary>
    public class DropDownCalendar : MonthCalendar
    {
        public bool ShowTodayButton { get; set; }
        public bool ShowClearButton { get; set; }
        public string TodayText { get; set; }
        public bool DateIsNull { get; set; }

        public DateTime SelectedDate
        {
            get => SelectionStart;
            set { SetDate(value < MinDate ? MinDate : value > MaxDate ? MaxDate : value); DateIsNull = false; }
        }

        public DropDownCalendar()
        {
            MaxSelectionCount = 1;
        }
    }

    public class FormatInfo
    {
        public FormatTypeEnum FormatType { get; set; }
        public string CustomFormat { get; set; }
    }

    /// <summary>
    /// Value is a DateTime or DBNull. Typed text that parses as a date, a date picked in the
    /// calendar, or an assignment changes Value and raises OnValueChanged. The text shows
    /// EditFormat while the box has focus and FormatType/CustomFormat otherwise.
    /// </summary>
    public class C1DateEdit : Control, IC1EmbeddedEditor
    {
        private readonly TextBox _box = new TextBox { Dock = DockStyle.Fill };
        private readonly Button _button = new Button { Dock = DockStyle.Right, Width = 18, TabStop = false };
        private readonly ToolStripDropDown _drop = new ToolStripDropDown { Padding = Padding.Empty };
        private readonly FormatInfo _format = new FormatInfo();
        private object _value = DBNull.Value;
        private bool _editing;
        private bool _showing;

        public C1DateEdit()
        {
            _button.Paint += (s, e) =>
            {
                int x = _button.Width / 2, y = _button.Height / 2;
                e.Graphics.FillPolygon(Enabled ? Brushes.Black : Brushes.Gray, new[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 2) });
            };
            _button.Click += (s, e) => DropDown();
            _box.TextChanged += (s, e) => ParseText();
            _box.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Down && e.Alt) DropDown(); else OnKeyDown(e);
            };
            _box.KeyPress += (s, e) => OnKeyPress(e);
            _box.KeyUp += (s, e) => OnKeyUp(e);
            Calendar.DateSelected += (s, e) =>
            {
                _drop.Close();
                Value = e.Start;
                _box.Focus();
            };
            _drop.Items.Add(new ToolStripControlHost(Calendar) { Padding = Padding.Empty, Margin = Padding.Empty });
            _drop.Opened += (s, e) => OnDropDownOpened(e);
            Controls.Add(_box);
            Controls.Add(_button);
        }

        public DropDownCalendar Calendar { get; } = new DropDownCalendar();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public CultureInfo CultureInfo { get; set; } = CultureInfo.CurrentCulture;
        public Type DataType { get; set; } = typeof(DateTime);
        /// <summary>
        /// These are only stored: this stub draws no up-down, custom or modal buttons and uses one
        /// calendar kind, whatever they hold, while the library's C1DateEdit acts on each of them.
        /// </summary>
        public CalendarType CalendarType { get; set; }
        public bool ShowCustomButton { get; set; }
        public bool ShowModalButton { get; set; }
        public bool ShowUpDownButtons { get; set; }
        public Padding ImagePadding { get; set; }

        public FormatTypeEnum FormatType
        {
            get => _format.FormatType;
            set { _format.FormatType = value; ShowValue(); }
        }

        public string CustomFormat
        {
            get => _format.CustomFormat;
            set { _format.CustomFormat = value; ShowValue(); }
        }

        public object Value
        {
            get => _value;
            set { SetValue(value ?? DBNull.Value, true); }
        }

        public bool ValueIsDbNull
        {
            get => _value is DBNull;
            set { if (value != ValueIsDbNull) Value = value ? (object)DBNull.Value : Calendar.SelectionStart; }
        }

        public override string Text
        {
            get => _box.Text;
            set => _box.Text = value;
        }

        public virtual object C1EditorGetValue()
        {
            return Value;
        }

        /// <summary>
        /// The body is empty, so no ValueChanged event is raised; only an override sees the change,
        /// whereas the library's C1DateEdit raises ValueChanged from here.
        /// </summary>
        protected virtual void OnValueChanged(EventArgs e)
        {
        }

        /// <summary>
        /// Empty as well, so no DropDownOpened event reaches handlers as it does in the library's
        /// control; only an override learns that the calendar opened.
        /// </summary>
        protected virtual void OnDropDownOpened(EventArgs e)
        {
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            _box.Focus();
        }

        protected override void OnEnter(EventArgs e)
        {
            _editing = true;
            ShowValue();
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            _editing = false;
            ShowValue();
            base.OnLeave(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _drop.Dispose();
            base.Dispose(disposing);
        }

        private string Pattern(FormatInfo format)
        {
            return format.FormatType == FormatTypeEnum.LongDate
                ? CultureInfo.DateTimeFormat.LongDatePattern
                : format.CustomFormat ?? CultureInfo.DateTimeFormat.ShortDatePattern;
        }

        private void SetValue(object value, bool show)
        {
            if (Equals(value, _value)) return;
            _value = value;
            if (show) ShowValue();
            OnValueChanged(EventArgs.Empty);
        }

        private void ShowValue()
        {
            _showing = true;
            _box.Text = _value is DateTime date ? date.ToString(Pattern(_editing ? EditFormat : _format), CultureInfo) : "";
            _showing = false;
        }

        private void ParseText()
        {
            if (_showing) return;
            string text = _box.Text.Trim();
            if (text.Length == 0)
            {
                SetValue(DBNull.Value, false);
            }
            else if (DateTime.TryParseExact(text, Pattern(_editing ? EditFormat : _format), CultureInfo, DateTimeStyles.None, out DateTime date)
                || DateTime.TryParse(text, CultureInfo, DateTimeStyles.None, out date))
            {
                SetValue(date, false);
            }
        }

        private void DropDown()
        {
            if (_value is DateTime date) Calendar.SelectedDate = date;
            _drop.Show(this, 0, Height);
        }
    }
}
