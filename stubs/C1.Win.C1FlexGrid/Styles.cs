// Stand-in for the ComponentOne grid assembly (C1.Win.C1FlexGrid): cell styles, cell ranges and
// the merged-range list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    /// <summary>
    /// A set of style elements. Elements not set here come from the parent style (Normal for
    /// user styles); a style made for a cell range passes every set on to each cell's style.
    /// </summary>
    public class CellStyle
    {
        readonly C1FlexGridBase _grid;
        /// <summary>
        /// Each style here keeps only ten elements; the library's CellStyle also has elements such
        /// as Border, Margins, WordWrap and Trimming, which this stub can neither store nor
        /// inherit.
        /// </summary>
        readonly object[] _v = new object[10];
        internal CellStyle _parent;
        internal List<CellStyle> _targets;
        int _set;

        internal CellStyle(C1FlexGridBase grid, string name, CellStyle parent)
        {
            _grid = grid;
            Name = name;
            _parent = parent;
        }

        public string Name { get; }

        T G<T>(int i) => (_set & 1 << i) != 0 ? (T)_v[i] : _parent != null ? _parent.G<T>(i) : default(T);

        void S(int i, object v)
        {
            _v[i] = v;
            _set |= 1 << i;
            if (_targets != null)
            {
                foreach (var t in _targets)
                {
                    t.S(i, v);
                }
            }
            _grid?.Repaint();
        }

        public Color BackColor { get => G<Color>(0); set => S(0, value); }
        public Color ForeColor { get => G<Color>(1); set => S(1, value); }
        public Font Font { get => G<Font>(2) ?? _grid?.Font ?? Control.DefaultFont; set => S(2, value); }
        public IDictionary DataMap { get => G<IDictionary>(3); set => S(3, value); }
        public Type DataType { get => G<Type>(4); set => S(4, value); }
        public Control Editor { get => G<Control>(5); set => S(5, value); }
        public DisplayEnum Display { get => G<DisplayEnum>(6); set => S(6, value); }
        public TextAlignEnum TextAlign { get => G<TextAlignEnum>(7); set => S(7, value); }
        public ImageAlignEnum ImageAlign { get => G<ImageAlignEnum>(8); set => S(8, value); }
        public string Format { get => G<string>(9); set => S(9, value); }

        internal bool Has(StyleElementFlags f) => (_set & (int)f) != 0;

        public void Clear(StyleElementFlags flags)
        {
            _set &= ~(int)flags;
            if (_targets != null)
            {
                foreach (var t in _targets)
                {
                    t.Clear(flags);
                }
            }
            _grid?.Repaint();
        }

        public void Clear() => Clear(StyleElementFlags.All);

        /// <summary>Copies the elements set in <paramref name="s"/> over this style's.</summary>
        internal void MergeFrom(CellStyle s)
        {
            if (s == null)
            {
                return;
            }
            for (int i = 0; i < _v.Length; i++)
            {
                if ((s._set & 1 << i) != 0)
                {
                    _v[i] = s._v[i];
                    _set |= 1 << i;
                }
            }
        }
    }

    public class CellStyleCollection
    {
        readonly List<CellStyle> _list = new List<CellStyle>();
        readonly C1FlexGridBase _grid;

        internal CellStyleCollection(C1FlexGridBase grid)
        {
            _grid = grid;
            // Only six built-in styles are made here, in this order; the library also defines
            // styles such as Alternate, Editor, Search, Frozen and NewRow, so looking one of those
            // up by name gives null in this stub.
            var normal = new CellStyle(grid, "Normal", null);
            normal.BackColor = SystemColors.Window;
            normal.ForeColor = SystemColors.WindowText;
            normal.TextAlign = TextAlignEnum.LeftCenter;
            _list.Add(normal);
            Add("Fixed").BackColor = SystemColors.Control;
            var hl = Add("Highlight");
            hl.BackColor = SystemColors.Highlight;
            hl.ForeColor = SystemColors.HighlightText;
            Add("Focus");
            Add("EmptyArea").BackColor = SystemColors.AppWorkspace;
            Add("FilterEditor");
        }

        public CellStyle this[int index] => _list[index];
        public CellStyle this[CellStyleEnum e] => _list[(int)e];
        public CellStyle this[string name] => _list.Find(s => s.Name == name);
        public CellStyle Normal => _list[0];
        public CellStyle Fixed => _list[1];
        /// <summary>
        /// Highlight is internal here, but the library's Styles.Highlight is public, so a caller
        /// outside this assembly cannot reach it in this stub.
        /// </summary>
        internal CellStyle Highlight => _list[2];
        public CellStyle Focus => _list[3];
        public CellStyle EmptyArea => _list[4];
        public CellStyle FilterEditor => _list[5];

        public CellStyle Add(string name)
        {
            var s = new CellStyle(_grid, name, _list.Count > 0 ? Normal : null);
            _list.Add(s);
            return s;
        }
    }

    /// <summary>A block of cells of a grid; reads and writes go straight to the grid.</summary>
    public class CellRange
    {
        /// <summary>
        /// CellRange is a class here, so a copy shares one object and a change to r1, c1, r2 or c2
        /// shows through every copy; the library's CellRange is a struct, copied on each
        /// assignment.
        /// </summary>
        internal C1FlexGridBase _grid;
        public int r1, c1, r2, c2;

        public CellRange() : this(null, -1, -1, -1, -1)
        {
        }

        internal CellRange(C1FlexGridBase grid, int row1, int col1, int row2, int col2)
        {
            _grid = grid;
            r1 = row1; c1 = col1; r2 = row2; c2 = col2;
        }

        public int TopRow => Math.Min(r1, r2);
        public int BottomRow => Math.Max(r1, r2);
        public int LeftCol => Math.Min(c1, c2);
        public int RightCol => Math.Max(c1, c2);
        internal bool IsSingleCell => r1 == r2 && c1 == c2;
        internal bool Contains(int r, int c) => r >= TopRow && r <= BottomRow && c >= LeftCol && c <= RightCol;

        public bool IsValid => _grid != null && TopRow >= 0 && LeftCol >= 0 && BottomRow < _grid.Rows.Count && RightCol < _grid.Cols.Count;

        public Column Column => _grid.Cols[c1];

        public object Data { get => _grid.GetData(r1, c1); set => _grid.SetData(this, value); }
        public string DataDisplay => _grid.GetDataDisplay(r1, c1);

        public Image Image
        {
            get => _grid.GetCellImage(r1, c1);
            set => Each((r, c) => _grid.SetCellImage(r, c, value));
        }

        public CellStyle Style
        {
            get => _grid.CellAt(r1, c1, false)?.Style;
            set => Each((r, c) => { _grid.CellAt(r, c, true).Style = value; _grid.Repaint(); });
        }

        public CellStyle StyleNew
        {
            get
            {
                if (IsSingleCell)
                {
                    return _grid.CellStyleNew(r1, c1);
                }
                var targets = new List<CellStyle>();
                Each((r, c) => targets.Add(_grid.CellStyleNew(r, c)));
                return new CellStyle(_grid, null, targets[0]) { _targets = targets };
            }
        }

        public CellStyle StyleDisplay => _grid.GetCellStyleDisplay(r1, c1);

        public void Clear(ClearFlags flags) => _grid.Clear(flags, r1, c1, r2, c2);

        internal void Each(Action<int, int> a)
        {
            for (int r = TopRow; r <= BottomRow; r++)
            {
                for (int c = LeftCol; c <= RightCol; c++)
                {
                    a(r, c);
                }
            }
        }
    }

    /// <summary>The ranges merged by hand when AllowMerging is Custom.</summary>
    public class CellRangeCollection : IEnumerable
    {
        /// <summary>
        /// Only Count, Add, Clear and enumeration are public here; the library's merged-range list
        /// also offers an indexer and removal of single ranges.
        /// </summary>
        readonly C1FlexGridBase _grid;
        internal readonly List<CellRange> _list = new List<CellRange>();

        internal CellRangeCollection(C1FlexGridBase grid)
        {
            _grid = grid;
        }

        public int Count => _list.Count;

        public void Add(CellRange range) => Add(range.r1, range.c1, range.r2, range.c2);

        public void Add(int r1, int c1, int r2, int c2)
        {
            _list.Add(new CellRange(_grid, Math.Min(r1, r2), Math.Min(c1, c2), Math.Max(r1, r2), Math.Max(c1, c2)));
            _grid.Repaint();
        }

        public void Clear()
        {
            _list.Clear();
            _grid.Repaint();
        }

        public IEnumerator GetEnumerator() => _list.GetEnumerator();

        internal CellRange Find(int r, int c) => _list.Find(x => x.Contains(r, c));

        /// <summary>Moves ranges after an insert (delta &gt; 0) or removal (delta &lt; 0) at index.</summary>
        internal void Shift(bool rows, int index, int delta)
        {
            foreach (var x in _list.ToArray())
            {
                int a = rows ? x.r1 : x.c1, b = rows ? x.r2 : x.c2;
                a = ShiftOne(a, index, delta, true);
                b = ShiftOne(b, index, delta, false);
                if (b < a)
                {
                    _list.Remove(x);
                    continue;
                }
                if (rows) { x.r1 = a; x.r2 = b; } else { x.c1 = a; x.c2 = b; }
            }
        }

        static int ShiftOne(int v, int index, int delta, bool start)
        {
            if (delta > 0)
            {
                return v >= index ? v + delta : v;
            }
            int end = index - delta;
            if (v >= end)
            {
                return v + delta;
            }
            if (v >= index)
            {
                return start ? index : index - 1;
            }
            return v;
        }
    }
}
