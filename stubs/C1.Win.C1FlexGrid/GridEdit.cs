// Stand-in for the ComponentOne grid assembly (C1.Win.C1FlexGrid): the cell edit pipeline
// (BeforeEdit, SetupEditor, KeyDownEdit/KeyPressEdit, ValidateEdit, commit, AfterEdit).
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public partial class C1FlexGridBase
    {
        TextBox _tb;
        ComboBox _cb;
        Control _ed;
        int _er = -1, _ec = -1;
        bool _edBool, _finishing;
        readonly HashSet<Control> _hooked = new HashSet<Control>();

        /// <summary>The control editing the current cell, or null when no cell is being edited.</summary>
        public Control Editor => _ed;

        bool CanEdit(int r, int c) => AllowEditing && r >= Rows.Fixed && c >= Cols.Fixed && r < Rows.Count && c < Cols.Count
            && Cols[c].AllowEditing && Rows[r].AllowEditing;

        /// <summary>
        /// Opens the cell's editor: the column's or style's own control, a ComboBox for DataMap
        /// cells, else a TextBox. A bool cell has no editor and toggles when the edit finishes.
        /// </summary>
        public void StartEditing(int row, int col, char key)
        {
            FinishEditing();
            if (!CanEdit(row, col))
            {
                return;
            }
            if (row != _row || col != _col)
            {
                Select(row, col, true);
            }
            var before = new RowColEventArgs(row, col);
            BeforeEdit?.Invoke(this, before);
            if (before.Cancel)
            {
                return;
            }
            var st = GetCellStyleDisplay(row, col);
            _er = row;
            _ec = col;
            _edBool = st.DataType == typeof(bool) && st.Editor == null;
            if (_edBool)
            {
                SetupEditor?.Invoke(this, new RowColEventArgs(row, col));
                return;
            }
            if (st.Editor != null)
            {
                _ed = st.Editor;
                _ed.Text = DisplayText(row, col, st);
            }
            else if (st.DataMap != null)
            {
                _cb = _cb ?? new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                _cb.Items.Clear();
                foreach (DictionaryEntry d in st.DataMap)
                {
                    _cb.Items.Add(System.Convert.ToString(d.Value));
                }
                _cb.SelectedIndex = _cb.Items.IndexOf(DisplayText(row, col, st));
                _ed = _cb;
            }
            else
            {
                _tb = _tb ?? new TextBox { BorderStyle = BorderStyle.None, AutoSize = false };
                _tb.Multiline = false;
                _tb.MaxLength = 32767;
                _tb.Text = System.Convert.ToString(GetData(row, col));
                _tb.BackColor = st.BackColor;
                _tb.ForeColor = st.ForeColor;
                _ed = _tb;
            }
            if (_hooked.Add(_ed))
            {
                _ed.KeyDown += EditorKeyDown;
                _ed.KeyPress += EditorKeyPress;
                _ed.Leave += (s, e) => { if (s == _ed) FinishEditing(); };
            }
            if (_ed.Parent != this)
            {
                Controls.Add(_ed);
            }
            _ed.Font = st.Font;
            var rc = RangeRect(GetMergedRange(row, col));
            _ed.Bounds = rc;
            SetupEditor?.Invoke(this, new RowColEventArgs(row, col));
            if (_ed == null)
            {
                return;
            }
            // Mono keeps a one-line TextBox at its font height: centre it over the cell's text.
            _ed.Top = rc.Y + (rc.Height - _ed.Height) / 2;
            _ed.Visible = true;
            _ed.BringToFront();
            _ed.Focus();
            if (_ed is TextBox tb)
            {
                if (key != '\0')
                {
                    var kp = new KeyPressEditEventArgs(row, col, key);
                    KeyPressEdit?.Invoke(this, kp);
                    if (!kp.Handled)
                    {
                        tb.Text = kp.KeyChar.ToString();
                    }
                }
                tb.SelectionStart = tb.Text.Length;
            }
            else if (_ed is ComboBox cb && key != '\0')
            {
                int i = cb.FindString(key.ToString());
                if (i >= 0)
                {
                    cb.SelectedIndex = i;
                }
            }
        }

        void EditorKeyDown(object sender, KeyEventArgs e)
        {
            if (sender != _ed)
            {
                return;
            }
            var a = new KeyEditEventArgs(_er, _ec, e.KeyData);
            KeyDownEdit?.Invoke(this, a);
            if (a.Handled)
            {
                e.Handled = e.SuppressKeyPress = true;
                return;
            }
            if (_ed is TextBox tb && !tb.Multiline && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && e.Modifiers == Keys.None)
            {
                int r = Next(true, _row, e.KeyCode == Keys.Up ? -1 : 1);
                FinishEditing();
                Select(r, _col, true);
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        void EditorKeyPress(object sender, KeyPressEventArgs e)
        {
            if (sender != _ed)
            {
                return;
            }
            var a = new KeyPressEditEventArgs(_er, _ec, e.KeyChar);
            KeyPressEdit?.Invoke(this, a);
            e.KeyChar = a.KeyChar;
            e.Handled = a.Handled;
        }

        public bool FinishEditing() => FinishEditing(false);

        /// <summary>
        /// ValidateEdit sees the new text in Editor and the old value in GetData; Cancel keeps the
        /// old value. Then the value is stored (CellChanged) and AfterEdit follows.
        /// </summary>
        internal bool FinishEditing(bool cancel)
        {
            if (_er < 0 || _finishing)
            {
                return true;
            }
            _finishing = true;
            int r = _er, c = _ec;
            var ed = _ed;
            bool isBool = _edBool, ok = false;
            object value = null;
            try
            {
                if (!cancel)
                {
                    var v = new ValidateEditEventArgs(r, c);
                    OnValidateEdit(v);
                    ok = !v.Cancel;
                    if (ok)
                    {
                        value = isBool ? !(GetData(r, c) is bool b && b)
                            : ed is IC1EmbeddedEditor emb ? emb.C1EditorGetValue()
                            : EditorValue(ed.Text, r, c);
                    }
                }
            }
            finally
            {
                _er = _ec = -1;
                _ed = null;
                _edBool = false;
                if (ed != null)
                {
                    bool focused = ed.ContainsFocus;
                    ed.Visible = false;
                    if (focused)
                    {
                        Focus();
                    }
                }
                _finishing = false;
                Repaint();
            }
            if (!ok)
            {
                return cancel;
            }
            if (SetData(r, c, value))
            {
                AfterEdit?.Invoke(this, new RowColEventArgs(r, c));
                if (isBool)
                {
                    CellChecked?.Invoke(this, new RowColEventArgs(r, c));
                }
            }
            return true;
        }

        /// <summary>The editor's text mapped back to its DataMap key, or the text itself.</summary>
        object EditorValue(string text, int r, int c)
        {
            var map = GetCellStyleDisplay(r, c).DataMap;
            if (map == null)
            {
                return text;
            }
            foreach (DictionaryEntry d in map)
            {
                if (System.Convert.ToString(d.Value) == text)
                {
                    return d.Key;
                }
            }
            return null;
        }

        /// <summary>A click on a check glyph: ValidateEdit, store, AfterEdit and CellChecked, without BeforeEdit.</summary>
        void ToggleCheck(int r, int c)
        {
            if (!CanEdit(r, c))
            {
                return;
            }
            if (IsBoolCell(r, c))
            {
                _er = r;
                _ec = c;
                _edBool = true;
                FinishEditing();
                return;
            }
            SetCellCheck(r, c, GetCellCheck(r, c) == CheckEnum.Checked ? CheckEnum.Unchecked : CheckEnum.Checked);
            CellChecked?.Invoke(this, new RowColEventArgs(r, c));
        }
    }
}
