// Stand-in for the ComponentOne grid assembly (C1.Win.C1FlexGrid): layout, scrolling, painting,
// hit testing, mouse and keyboard.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public partial class C1FlexGridBase
    {
        const int CheckSize = 13, IconWidth = 12, ResizeZone = 3;
        readonly VScrollBar _vs = new VScrollBar { Visible = false };
        readonly HScrollBar _hs = new HScrollBar { Visible = false };
        int _top, _left, _mouseRow = -1, _mouseCol = -1, _resizeCol = -1, _resizeX, _resizeW, _sortDown = -1;
        bool _syncing, _selecting, _doubleClick;

        void InitView()
        {
            Controls.Add(_vs);
            Controls.Add(_hs);
            _vs.ValueChanged += (s, e) => { if (!_syncing) TopRow = _vs.Value; };
            _hs.ValueChanged += (s, e) => { if (!_syncing) LeftCol = _hs.Value; };
        }

        internal void Relayout() => Repaint();

        int RowStart => Math.Min(Rows.Fixed + Rows.Frozen, Rows.Count);
        int ColStart => Math.Min(Cols.Fixed + Cols.Frozen, Cols.Count);
        int RH(int r) => Rows[r].Visible ? Math.Max(0, Rows[r].HeightDisplay) : 0;
        int CW(int c) => Cols[c].Visible ? Math.Max(0, Cols[c].WidthDisplay) : 0;

        int Sum(bool rows, int from, int to)
        {
            int s = 0;
            for (int i = from; i < to; i++)
            {
                s += rows ? RH(i) : CW(i);
            }
            return s;
        }

        Rectangle ViewRect => new Rectangle(0, 0, ClientSize.Width - (_vs.Visible ? _vs.Width : 0), ClientSize.Height - (_hs.Visible ? _hs.Height : 0));

        /// <summary>Top (rows) or left (columns) edge of a row or column in client coordinates.</summary>
        int Pos(bool rows, int i)
        {
            int start = rows ? RowStart : ColStart, first = rows ? _top : _left;
            if (i < start)
            {
                return Sum(rows, 0, i);
            }
            int p = Sum(rows, 0, start);
            return i >= first ? p + Sum(rows, first, i) : p - Sum(rows, i, first);
        }

        /// <summary>Index of the row or column under a client coordinate, or -1.</summary>
        int IndexAt(bool rows, int p)
        {
            int limit = rows ? ViewRect.Height : ViewRect.Width, count = rows ? Rows.Count : Cols.Count;
            if (p < 0 || p >= limit)
            {
                return -1;
            }
            int start = rows ? RowStart : ColStart, acc = 0;
            for (int i = 0; i < start; i++)
            {
                acc += rows ? RH(i) : CW(i);
                if (p < acc) return i;
            }
            for (int i = rows ? _top : _left; i < count && acc <= limit; i++)
            {
                acc += rows ? RH(i) : CW(i);
                if (p < acc) return i;
            }
            return -1;
        }

        /// <summary>The first row or column that may be scrolled to the top or left with the view still full.</summary>
        int MaxFirst(bool rows)
        {
            int count = rows ? Rows.Count : Cols.Count, start = rows ? RowStart : ColStart;
            int avail = (rows ? ViewRect.Height : ViewRect.Width) - Sum(rows, 0, start);
            if (avail <= 0)
            {
                return Math.Max(start, count - 1);
            }
            int i = count - 1;
            for (int acc = 0; i >= start; i--)
            {
                acc += rows ? RH(i) : CW(i);
                if (acc > avail) return Math.Min(i + 1, count - 1);
            }
            return start;
        }

        public Rectangle GetCellRect(int row, int col) => new Rectangle(Pos(false, col), Pos(true, row), CW(col), RH(row));

        Rectangle RangeRect(CellRange m)
        {
            int x = Pos(false, m.LeftCol), y = Pos(true, m.TopRow);
            return new Rectangle(x, y, Pos(false, m.RightCol) + CW(m.RightCol) - x, Pos(true, m.BottomRow) + RH(m.BottomRow) - y);
        }

        public int TopRow
        {
            get => _top;
            set
            {
                int v = Math.Max(RowStart, Math.Min(value, MaxFirst(true)));
                if (v != _top)
                {
                    FinishEditing();
                    _top = v;
                    SyncScrollBars();
                    Repaint();
                }
            }
        }

        public int LeftCol
        {
            get => _left;
            set
            {
                int v = Math.Max(ColStart, Math.Min(value, MaxFirst(false)));
                if (v != _left)
                {
                    FinishEditing();
                    _left = v;
                    SyncScrollBars();
                    Repaint();
                }
            }
        }

        public int MouseRow => _mouseRow;
        public int MouseCol => _mouseCol;

        public void ShowCell(int row, int col)
        {
            if (row >= RowStart && row < Rows.Count)
            {
                TopRow = FirstToShow(true, row, _top);
            }
            if (col >= ColStart && col < Cols.Count)
            {
                LeftCol = FirstToShow(false, col, _left);
            }
        }

        int FirstToShow(bool rows, int i, int first)
        {
            if (i < first)
            {
                return i;
            }
            int avail = (rows ? ViewRect.Height : ViewRect.Width) - Sum(rows, 0, rows ? RowStart : ColStart);
            int size = Sum(rows, first, i + 1);
            while (size > avail && first < i)
            {
                size -= rows ? RH(first) : CW(first);
                first++;
            }
            return first;
        }

        /// <summary>Shows the scroll bars the content needs and keeps them in step with TopRow and LeftCol.</summary>
        void SyncScrollBars()
        {
            if (_syncing)
            {
                return;
            }
            _syncing = true;
            try
            {
                var cs = ClientSize;
                int h = Sum(true, 0, Rows.Count), w = Sum(false, 0, Cols.Count);
                bool allowV = (ScrollBars & ScrollBars.Vertical) != 0, allowH = (ScrollBars & ScrollBars.Horizontal) != 0;
                bool needV = allowV && h > cs.Height;
                bool needH = allowH && w > cs.Width - (needV ? _vs.Width : 0);
                needV = allowV && h > cs.Height - (needH ? _hs.Height : 0);
                _vs.Visible = needV;
                _hs.Visible = needH;
                _top = Math.Max(RowStart, Math.Min(_top, MaxFirst(true)));
                _left = Math.Max(ColStart, Math.Min(_left, MaxFirst(false)));
                if (needV)
                {
                    _vs.Bounds = new Rectangle(cs.Width - _vs.Width, 0, _vs.Width, cs.Height - (needH ? _hs.Height : 0));
                    SetBar(_vs, RowStart, MaxFirst(true), _top);
                }
                if (needH)
                {
                    _hs.Bounds = new Rectangle(0, cs.Height - _hs.Height, cs.Width - (needV ? _vs.Width : 0), _hs.Height);
                    SetBar(_hs, ColStart, MaxFirst(false), _left);
                }
            }
            finally
            {
                _syncing = false;
            }
        }

        static void SetBar(ScrollBar bar, int min, int max, int value)
        {
            int page = Math.Max(1, Math.Min(10, max - min + 1));
            bar.Minimum = min;
            bar.Maximum = Math.Max(min, max) + page - 1;
            bar.LargeChange = page;
            bar.SmallChange = 1;
            bar.Value = Math.Max(min, Math.Min(value, max));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            SyncScrollBars();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            TopRow -= e.Delta / 40;
        }

        #region painting

        protected override void OnPaint(PaintEventArgs e)
        {
            SyncScrollBars();
            var g = e.Graphics;
            using (var b = new SolidBrush(Styles.EmptyArea.BackColor))
            {
                g.FillRectangle(b, ClientRectangle);
            }
            var view = ViewRect;
            int fh = Sum(true, 0, RowStart), fw = Sum(false, 0, ColStart);
            var rowsFixed = Shown(true, 0, RowStart, view.Height);
            var rowsScroll = Shown(true, _top, Rows.Count, view.Height - fh);
            var colsFixed = Shown(false, 0, ColStart, view.Width);
            var colsScroll = Shown(false, _left, Cols.Count, view.Width - fw);
            var done = new HashSet<long>();
            PaintArea(g, rowsScroll, colsScroll, new Rectangle(fw, fh, view.Width - fw, view.Height - fh), done);
            PaintArea(g, rowsScroll, colsFixed, new Rectangle(0, fh, fw, view.Height - fh), done);
            PaintArea(g, rowsFixed, colsScroll, new Rectangle(fw, 0, view.Width - fw, fh), done);
            PaintArea(g, rowsFixed, colsFixed, new Rectangle(0, 0, fw, fh), done);
            g.ResetClip();
            base.OnPaint(e);
        }

        List<int> Shown(bool rows, int from, int to, int room)
        {
            var list = new List<int>();
            for (int i = from, acc = 0; i < to && acc < room; i++)
            {
                int s = rows ? RH(i) : CW(i);
                if (s > 0)
                {
                    list.Add(i);
                    acc += s;
                }
            }
            return list;
        }

        void PaintArea(Graphics g, List<int> rows, List<int> cols, Rectangle clip, HashSet<long> done)
        {
            if (clip.Width <= 0 || clip.Height <= 0)
            {
                return;
            }
            g.SetClip(clip);
            foreach (int r in rows)
            {
                foreach (int c in cols)
                {
                    var m = MergeAt(r, c);
                    if (m == null)
                    {
                        DrawCell(g, r, c, GetCellRect(r, c));
                    }
                    else if (done.Add(((long)m.r1 << 32) | (uint)m.c1))
                    {
                        DrawCell(g, m.r1, m.c1, RangeRect(m));
                    }
                }
            }
        }

        void DrawCell(Graphics g, int r, int c, Rectangle rc)
        {
            if (rc.Width <= 0 || rc.Height <= 0)
            {
                return;
            }
            var st = GetCellStyleDisplay(r, c);
            bool isFixed = r < Rows.Fixed || c < Cols.Fixed;
            bool boolCell = !isFixed && st.DataType == typeof(bool);
            string text = DisplayText(r, c, st);
            Color back = st.BackColor, fore = st.ForeColor;
            if (!isFixed && InSelection(r, c))
            {
                if (r != _row || c != _col)
                {
                    back = Styles.Highlight.BackColor;
                    fore = Styles.Highlight.ForeColor;
                }
                else if (Styles.Focus.Has(StyleElementFlags.BackColor))
                {
                    back = Styles.Focus.BackColor;
                }
            }
            if (DrawMode == DrawModeEnum.OwnerDraw && OwnerDrawCell != null)
            {
                var e = new OwnerDrawCellEventArgs(g, r, c, st, rc, text);
                OwnerDrawCell(this, e);
                if (e.Handled)
                {
                    DrawLines(g, rc, isFixed);
                    return;
                }
                text = e.Text ?? string.Empty;
            }
            using (var b = new SolidBrush(back))
            {
                g.FillRectangle(b, rc);
            }
            var content = Rectangle.Inflate(rc, -2, 0);
            var row = Rows[r];
            if (Tree.Column == c && row._level >= 0)
            {
                // The tree indent is a fixed 12 pixels per node level here, whatever the grid's
                // Tree.Indent is set to; in the library that property sets the indent.
                int indent = row._level * 12;
                content = new Rectangle(content.X + indent, content.Y, content.Width - indent, content.Height);
                if (row._nodeImage != null)
                {
                    var ir = DrawImage(g, row._nodeImage, content, ImageAlignEnum.LeftCenter);
                    content = new Rectangle(ir.Right + 2, content.Y, content.Right - ir.Right - 2, content.Height);
                }
            }
            if (st.Display != DisplayEnum.None)
            {
                var cell = CellAt(r, c, false);
                if (cell?.Image != null)
                {
                    var ir = DrawImage(g, cell.Image, content, st.ImageAlign);
                    if (st.ImageAlign == ImageAlignEnum.LeftCenter)
                    {
                        content = new Rectangle(ir.Right + 2, content.Y, content.Right - ir.Right - 2, content.Height);
                    }
                }
                var check = boolCell ? GetCellCheck(r, c) : cell?.Check ?? CheckEnum.None;
                if (check != CheckEnum.None)
                {
                    var cr = CheckRect(rc, st, boolCell);
                    ControlPaint.DrawCheckBox(g, cr, ButtonState.Flat | (check == CheckEnum.Checked || check == CheckEnum.TSChecked ? ButtonState.Checked : ButtonState.Normal));
                    if (!boolCell)
                    {
                        content = new Rectangle(cr.Right + 2, content.Y, content.Right - cr.Right - 2, content.Height);
                    }
                }
                if (!boolCell && st.Display != DisplayEnum.ImageOnly && text.Length > 0)
                {
                    // Only RightCenter and CenterCenter change where the text sits across the
                    // cell. Every other alignment, including the top, bottom and General ones, is
                    // drawn left-aligned and vertically centred. The library places text by each
                    // of those alignments, with General right-aligning numbers.
                    var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis
                        | (text.IndexOf('\n') >= 0 ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine)
                        | (st.TextAlign == TextAlignEnum.RightCenter ? TextFormatFlags.Right : st.TextAlign == TextAlignEnum.CenterCenter ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
                    TextRenderer.DrawText(g, text, st.Font, content, fore, flags);
                }
            }
            if (r == Rows.Fixed - 1)
            {
                DrawHeaderMarks(g, c, rc);
            }
            DrawLines(g, rc, isFixed);
            if (Focused && !isFixed && _ed == null && r == _row && c == _col)
            {
                ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(rc, -1, -1));
            }
        }

        static Rectangle DrawImage(Graphics g, Image img, Rectangle area, ImageAlignEnum align)
        {
            var size = img.Size;
            if (size.Height > area.Height && area.Height > 0)
            {
                size = new Size(size.Width * area.Height / size.Height, area.Height);
            }
            // Only CenterCenter and RightCenter move the image here. Every other alignment,
            // including top, bottom, stretch, scale, tile and hide, draws it at the left and
            // vertically centred, shrunk only to fit the height. The library honours each of those
            // values.
            int x = align == ImageAlignEnum.CenterCenter ? area.X + (area.Width - size.Width) / 2 : align == ImageAlignEnum.RightCenter ? area.Right - size.Width : area.X;
            var ir = new Rectangle(x, area.Y + (area.Height - size.Height) / 2, size.Width, size.Height);
            g.DrawImage(img, ir);
            return ir;
        }

        static Rectangle CheckRect(Rectangle rc, CellStyle st, bool boolCell)
        {
            var align = boolCell ? st.ImageAlign : ImageAlignEnum.LeftCenter;
            int x = align == ImageAlignEnum.CenterCenter ? rc.X + (rc.Width - CheckSize) / 2 : align == ImageAlignEnum.RightCenter ? rc.Right - CheckSize - 3 : rc.X + 3;
            return new Rectangle(x, rc.Y + (rc.Height - CheckSize) / 2, CheckSize, CheckSize);
        }

        bool HasFilterIcon(int c) => AllowFiltering && Rows.Fixed > 0 && Cols[c].AllowFiltering != global::C1.Win.C1FlexGrid.AllowFiltering.None;

        void DrawHeaderMarks(Graphics g, int c, Rectangle rc)
        {
            int x = rc.Right - 8, y = rc.Y + rc.Height / 2;
            var col = Cols[c];
            if (HasFilterIcon(c) && (col.Filter.Values != null || _mouseCol == c))
            {
                g.FillPolygon(col.Filter.Values != null ? Brushes.Black : Brushes.Gray, new[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 3) });
                x -= IconWidth;
            }
            if (c == _sortCol && col.Sort != SortFlags.None)
            {
                bool up = col.Sort == SortFlags.Ascending;
                g.FillPolygon(Brushes.DimGray, new[] { new Point(x - 4, up ? y + 2 : y - 2), new Point(x + 4, up ? y + 2 : y - 2), new Point(x, up ? y - 3 : y + 3) });
            }
        }

        static void DrawLines(Graphics g, Rectangle rc, bool isFixed)
        {
            // Grid lines always use a silver pen for scrollable cells and ControlDark for fixed
            // ones, ignoring the cell style's Border settings, which set line style, colour and
            // width in the library.
            var pen = isFixed ? SystemPens.ControlDark : Pens.Silver;
            g.DrawLine(pen, rc.Right - 1, rc.Top, rc.Right - 1, rc.Bottom - 1);
            g.DrawLine(pen, rc.Left, rc.Bottom - 1, rc.Right - 1, rc.Bottom - 1);
        }

        #endregion

        #region hit testing and mouse

        public HitTestInfo HitTest(Point p) => HitTest(p.X, p.Y);

        public HitTestInfo HitTest(int x, int y)
        {
            int r = IndexAt(true, y), c = IndexAt(false, x);
            if (r < 0 || c < 0)
            {
                return new HitTestInfo(r, c, HitTestTypeEnum.None);
            }
            var rc = GetCellRect(r, c);
            if (r == Rows.Fixed - 1 && HasFilterIcon(c) && x >= rc.Right - IconWidth)
            {
                return new HitTestInfo(r, c, HitTestTypeEnum.FilterIcon);
            }
            if (r >= Rows.Fixed && c >= Cols.Fixed)
            {
                var st = GetCellStyleDisplay(r, c);
                bool boolCell = st.DataType == typeof(bool);
                if ((boolCell || CellAt(r, c, false)?.Check > CheckEnum.None) && CheckRect(rc, st, boolCell).Contains(x, y))
                {
                    return new HitTestInfo(r, c, HitTestTypeEnum.Checkbox);
                }
            }
            return new HitTestInfo(r, c, HitTestTypeEnum.Cell);
        }

        /// <summary>The column whose right edge in a header row is under the point, or -1.</summary>
        int ResizeColAt(int x, int y)
        {
            int r = IndexAt(true, y);
            if (r < 0 || r >= Rows.Fixed)
            {
                return -1;
            }
            int c = IndexAt(false, x);
            if (c < 0)
            {
                return -1;
            }
            var rc = GetCellRect(r, c);
            if (x >= rc.Right - ResizeZone)
            {
                return c;
            }
            if (x < rc.Left + ResizeZone)
            {
                for (int i = c - 1; i >= 0; i--)
                {
                    if (CW(i) > 0) return i;
                }
            }
            return -1;
        }

        protected virtual void OnMouseEnterCell(RowColEventArgs e)
        {
        }

        protected virtual void OnMouseLeaveCell(RowColEventArgs e)
        {
        }

        void SetMouseCell(int r, int c)
        {
            if (r == _mouseRow && c == _mouseCol)
            {
                return;
            }
            int oldRow = _mouseRow, oldCol = _mouseCol;
            _mouseRow = r;
            _mouseCol = c;
            if (oldRow >= 0 && oldCol >= 0)
            {
                OnMouseLeaveCell(new RowColEventArgs(oldRow, oldCol));
            }
            if (r >= 0 && c >= 0)
            {
                OnMouseEnterCell(new RowColEventArgs(r, c));
            }
            if (oldCol != c && (oldRow < Rows.Fixed || r < Rows.Fixed))
            {
                Repaint();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            var before = new BeforeMouseDownEventArgs(e.Button, e.X, e.Y);
            BeforeMouseDown?.Invoke(this, before);
            if (!before.Cancel)
            {
                GridMouseDown(e);
            }
            base.OnMouseDown(e);
        }

        void GridMouseDown(MouseEventArgs e)
        {
            if (CanFocus && !ContainsFocus)
            {
                Focus();
            }
            FinishEditing();
            _doubleClick = e.Clicks > 1;
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            _resizeCol = ResizeColAt(e.X, e.Y);
            if (_resizeCol >= 0)
            {
                _resizeX = e.X;
                _resizeW = CW(_resizeCol);
                return;
            }
            var ht = HitTest(e.X, e.Y);
            if (ht.Row < 0 || ht.Column < 0)
            {
                return;
            }
            if (ht.Type == HitTestTypeEnum.FilterIcon)
            {
                EditFilter(ht.Column);
                return;
            }
            if (ht.Row < Rows.Fixed)
            {
                _sortDown = ht.Column;
                return;
            }
            if ((ModifierKeys & Keys.Shift) != 0)
            {
                Select(_row, _col, ht.Row, ht.Column, false);
            }
            else
            {
                Select(ht.Row, ht.Column, false);
            }
            _selecting = true;
            if (ht.Type == HitTestTypeEnum.Checkbox && !_doubleClick)
            {
                ToggleCheck(ht.Row, ht.Column);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_resizeCol >= 0 && e.Button == MouseButtons.Left)
            {
                Cols[_resizeCol].Width = Math.Max(0, _resizeW + e.X - _resizeX);
            }
            else if (_selecting && e.Button == MouseButtons.Left)
            {
                var ht = HitTest(e.X, e.Y);
                if (ht.Row >= Rows.Fixed && ht.Column >= Cols.Fixed)
                {
                    Select(_row, _col, ht.Row, ht.Column, false);
                }
            }
            Cursor = _resizeCol >= 0 || ResizeColAt(e.X, e.Y) >= 0 ? Cursors.VSplit : Cursors.Default;
            var hit = HitTest(e.X, e.Y);
            SetMouseCell(hit.Row, hit.Column);
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            SetMouseCell(-1, -1);
            base.OnMouseLeave(e);
        }

        /// <summary>Ends a resize or header click; a double click is raised from here.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            int resized = _resizeCol, sortCol = _sortDown;
            _resizeCol = _sortDown = -1;
            _selecting = false;
            if (resized >= 0 && CW(resized) != _resizeW)
            {
                AfterResizeColumn?.Invoke(this, new RowColEventArgs(-1, resized));
            }
            else if (sortCol >= 0 && !_doubleClick)
            {
                var ht = HitTest(e.X, e.Y);
                if (ht.Column == sortCol && ht.Row >= 0 && ht.Row < Rows.Fixed && ht.Type != HitTestTypeEnum.FilterIcon)
                {
                    HeaderSort(sortCol);
                }
            }
            base.OnMouseUp(e);
            if (_doubleClick)
            {
                _doubleClick = false;
                OnDoubleClick(e);
                OnMouseDoubleClick(e);
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            var p = PointToClient(MousePosition);
            int rc = ResizeColAt(p.X, p.Y);
            if (rc >= 0)
            {
                AutoSizeCol(rc);
                return;
            }
            var ht = HitTest(p);
            if (ht.Row >= Rows.Fixed && ht.Column >= Cols.Fixed && ht.Type == HitTestTypeEnum.Cell && !IsBoolCell(ht.Row, ht.Column))
            {
                StartEditing(ht.Row, ht.Column, '\0');
            }
        }

        #endregion

        #region keyboard

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Home:
                case Keys.End:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>Next visible row or column in a direction, stopping at the fixed ones and the end.</summary>
        int Next(bool rows, int i, int dir)
        {
            RowColCollection list = rows ? (RowColCollection)Rows : Cols;
            for (int j = i + dir; j >= list.Fixed && j < list.Count; j += dir)
            {
                if ((rows ? RH(j) : CW(j)) > 0) return j;
            }
            return i;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || _ed != null)
            {
                return;
            }
            int r = e.Shift ? _rowSel : _row, c = e.Shift ? _colSel : _col;
            int page = Math.Max(1, Shown(true, _top, Rows.Count, ViewRect.Height - Sum(true, 0, RowStart)).Count - 1);
            switch (e.KeyCode)
            {
                case Keys.Up: r = Next(true, r, -1); break;
                case Keys.Down: r = Next(true, r, 1); break;
                case Keys.Left: c = Next(false, c, -1); break;
                case Keys.Right: c = Next(false, c, 1); break;
                case Keys.PageUp: for (int i = 0; i < page; i++) r = Next(true, r, -1); break;
                case Keys.PageDown: for (int i = 0; i < page; i++) r = Next(true, r, 1); break;
                case Keys.Home: c = Next(false, Cols.Fixed - 1, 1); if (e.Control) r = Next(true, Rows.Fixed - 1, 1); break;
                case Keys.End: c = Next(false, Cols.Count, -1); if (e.Control) r = Next(true, Rows.Count, -1); break;
                case Keys.F2:
                    StartEditing(_row, _col, '\0');
                    e.Handled = true;
                    return;
                case Keys.Space:
                    if (_row >= 0 && _col >= 0 && IsBoolCell(_row, _col))
                    {
                        StartEditing(_row, _col, ' ');
                        FinishEditing();
                        e.Handled = e.SuppressKeyPress = true;
                    }
                    return;
                default:
                    return;
            }
            e.Handled = true;
            if (e.Shift)
            {
                Select(_row, _col, r, c, false);
                ShowCell(r, c);
            }
            else
            {
                Select(r, c, true);
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || _ed != null || char.IsControl(e.KeyChar) || _row < 0 || _col < 0)
            {
                return;
            }
            StartEditing(_row, _col, e.KeyChar);
            e.Handled = true;
        }

        /// <summary>Enter, Escape and Tab while editing, and Tab moving across cells (KeyActionTab).</summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            var key = keyData & Keys.KeyCode;
            if (_ed != null && (key == Keys.Enter || key == Keys.Escape || key == Keys.Tab))
            {
                var a = new KeyEditEventArgs(_er, _ec, keyData);
                KeyDownEdit?.Invoke(this, a);
                if (a.Handled || _ed == null)
                {
                    return true;
                }
                FinishEditing(key == Keys.Escape);
                if (key != Keys.Tab)
                {
                    return true;
                }
            }
            if (key == Keys.Tab && (keyData & (Keys.Control | Keys.Alt)) == 0 && ContainsFocus
                && (KeyActionTab == KeyActionEnum.MoveAcross || KeyActionTab == KeyActionEnum.MoveAcrossOut) && TabMove((keyData & Keys.Shift) != 0 ? -1 : 1))
            {
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        bool TabMove(int dir)
        {
            int c = Next(false, _col, dir), r = _row;
            if (c == _col)
            {
                r = Next(true, _row, dir);
                if (r == _row)
                {
                    return KeyActionTab == KeyActionEnum.MoveAcross;
                }
                c = dir > 0 ? Next(false, Cols.Fixed - 1, 1) : Next(false, Cols.Count, -1);
            }
            Select(r, c, true);
            return true;
        }

        #endregion
    }
}
