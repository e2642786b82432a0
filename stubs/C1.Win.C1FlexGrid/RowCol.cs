// Stand-in for the ComponentOne grid assembly (C1.Win.C1FlexGrid): rows, columns, their
// collections, the tree nodes and the column filter.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    /// <summary>
    /// In this stub, rows and columns keep their index, visibility and styles themselves, and each
    /// collection renumbers its items and notifies the grid after every insert or removal; a tree
    /// node is a row with an outline level, and its parent and children are found by scanning the
    /// rows in order.
    /// </summary>
    public class RowCol
    {
        internal readonly C1FlexGridBase _grid;
        internal readonly CellStyle _own;
        internal int _index;
        internal bool _visible = true, _filtered;
        CellStyle _style;

        internal RowCol(C1FlexGridBase grid)
        {
            _grid = grid;
            _own = new CellStyle(null, null, null);
        }

        public int Index => _index;
        public bool Visible { get => _visible && !_filtered; set { _visible = value; _grid.Relayout(); } }
        public bool IsVisible => Visible;
        public bool AllowEditing { get; set; } = true;
        public bool AllowMerging { get; set; }
        public object UserData { get; set; }
        public Type DataType { get => _own.DataType; set { _own.DataType = value; _grid.Repaint(); } }
        public IDictionary DataMap { get => _own.DataMap; set { _own.DataMap = value; _grid.Repaint(); } }
        public string Format { get => _own.Format; set { _own.Format = value; _grid.Repaint(); } }
        public TextAlignEnum TextAlign { get => _own.TextAlign; set { _own.TextAlign = value; _grid.Repaint(); } }

        /// <summary>The style assigned to this row or column, or null when none was.</summary>
        public CellStyle Style { get => _style; set { _style = value; _grid.Repaint(); } }
        public CellStyle StyleNew => _style ?? (_style = new CellStyle(_grid, null, _grid.Styles.Normal));

        public CellStyle StyleDisplay
        {
            get
            {
                var s = new CellStyle(_grid, null, null);
                s.MergeFrom(_grid.Styles.Normal);
                s.MergeFrom(_own);
                s.MergeFrom(_style);
                return s;
            }
        }
    }

    /// <summary>Per-cell storage of an unbound value and the cell's style, image, check and user data.</summary>
    internal class Cell
    {
        public object Data;
        public CellStyle Style;
        public Image Image;
        public object UserData;
        public CheckEnum Check;
    }

    public class Row : RowCol
    {
        internal readonly Dictionary<Column, Cell> _cells = new Dictionary<Column, Cell>();
        internal int _height = -1, _level = -1;
        internal Image _nodeImage;

        internal Row(C1FlexGridBase grid) : base(grid)
        {
        }

        public C1FlexGridBase Grid => _grid;
        public object DataSource { get; internal set; }
        public Node Node => _level < 0 ? null : new Node(this);
        public int Height { get => _height; set { _height = value; _grid.Relayout(); } }
        public int HeightDisplay => _height < 0 ? _grid.Rows.DefaultSize : _height;
        public object this[int col] { get => _grid.GetData(_index, col); set => _grid.SetData(_index, col, value); }
        public object this[string colName] { get => _grid.GetData(_index, colName); set => _grid.SetData(_index, colName, value); }
    }

    public class Column : RowCol
    {
        internal int _width = -1;
        string _name = "";
        internal Type _bindType;
        internal string _bindName;
        internal System.ComponentModel.PropertyDescriptor _bindProp;
        internal TextAlignEnum? _textAlignFixed;

        internal Column(C1FlexGridBase grid) : base(grid)
        {
            Filter = new ColumnFilter(this);
        }

        public string Name { get => _name; set { _name = value; _grid.Cols._names = null; } }
        public int Width { get => _width; set { _width = value; _grid.Relayout(); } }
        public int WidthDisplay => _width < 0 ? _grid.Cols.DefaultSize : _width;
        public Control Editor { get => _own.Editor; set { _own.Editor = value; _grid.Repaint(); } }
        public ImageAlignEnum ImageAlign { get => _own.ImageAlign; set => _own.ImageAlign = value; }
        public TextAlignEnum TextAlignFixed { get => _textAlignFixed ?? TextAlign; set => _textAlignFixed = value; }
        public bool AllowSorting { get; set; } = true;
        public AllowFiltering AllowFiltering { get; set; }
        public SortFlags Sort { get; set; }
        public ColumnFilter Filter { get; }
        public string Caption => _grid.Rows.Count > 0 ? Convert.ToString(_grid.GetData(0, _index)) : _name;
        public object this[int row] { get => _grid.GetData(row, _index); set => _grid.SetData(row, _index, value); }
    }

    /// <summary>A value-list filter: only rows whose display text is in Values stay visible.</summary>
    public class ColumnFilter
    {
        readonly Column _col;
        internal HashSet<string> Values;

        internal ColumnFilter(Column col)
        {
            _col = col;
        }

        public void Reset()
        {
            Values = null;
            _col._grid.ApplyFilter();
        }
    }

    public class RowColCollection
    {
        internal readonly C1FlexGridBase _grid;
        internal readonly List<RowCol> _list = new List<RowCol>();
        int _fixed, _frozen;

        internal RowColCollection(C1FlexGridBase grid)
        {
            _grid = grid;
        }

        internal bool IsRows => this is RowCollection;

        public int Count
        {
            get => _list.Count;
            set
            {
                if (value > _list.Count)
                {
                    InsertRange(_list.Count, value - _list.Count);
                }
                else if (value < _list.Count)
                {
                    RemoveRange(value, _list.Count - value);
                }
            }
        }

        public int Fixed
        {
            get => _fixed;
            set
            {
                if (value > Count)
                {
                    Count = value;
                }
                _fixed = value;
                _grid.Relayout();
            }
        }

        public int Frozen { get => _frozen; set { _frozen = value; _grid.Relayout(); } }

        internal RowCol NewItem() => IsRows ? (RowCol)new Row(_grid) : new Column(_grid);

        internal void InsertRange(int index, int n)
        {
            for (int i = 0; i < n; i++)
            {
                _list.Insert(index + i, NewItem());
            }
            Changed(index, n);
        }

        public void RemoveRange(int index, int n)
        {
            if (n <= 0)
            {
                return;
            }
            _grid.FinishEditing(true);
            _list.RemoveRange(index, n);
            if (_fixed > _list.Count)
            {
                _fixed = _list.Count;
            }
            Changed(index, -n);
        }

        public void Remove(int index) => RemoveRange(index, 1);

        internal void Changed(int index, int delta)
        {
            for (int i = 0; i < _list.Count; i++)
            {
                _list[i]._index = i;
            }
            if (!IsRows)
            {
                ((ColumnCollection)this)._names = null;
            }
            _grid.MergedRanges.Shift(IsRows, index, delta);
            _grid.StructureChanged(IsRows, index, delta);
        }
    }

    public class RowCollection : RowColCollection, IEnumerable
    {
        internal RowCollection(C1FlexGridBase grid) : base(grid)
        {
        }

        public Row this[int index] => (Row)_list[index];
        public int DefaultSize { get; set; } = 20;
        /// <summary>
        /// In this stub, Selected returns the whole row collection, not only the selected rows as
        /// in the ComponentOne grid.
        /// </summary>
        public RowCollection Selected => this;
        public C1FlexGridBase Grid => _grid;
        public IEnumerator GetEnumerator() => _list.GetEnumerator();

        public Row Add()
        {
            InsertRange(Count, 1);
            return this[Count - 1];
        }

        public void Add(int n) => InsertRange(Count, n);

        public Row Insert(int index)
        {
            InsertRange(index, 1);
            return this[index];
        }

        /// <summary>Inserts a row that is a tree node at the given outline level.</summary>
        public Node InsertNode(int index, int level)
        {
            var row = Insert(index);
            row._level = level;
            return row.Node;
        }
    }

    public class ColumnCollection : RowColCollection, IEnumerable
    {
        internal Dictionary<string, Column> _names;

        internal ColumnCollection(C1FlexGridBase grid) : base(grid)
        {
        }

        internal int DefaultSize { get; set; } = 90;
        public Column this[int index] => (Column)_list[index];

        public Column this[string name]
        {
            get
            {
                if (_names == null)
                {
                    _names = new Dictionary<string, Column>();
                    foreach (Column c in _list)
                    {
                        if (!string.IsNullOrEmpty(c.Name) && !_names.ContainsKey(c.Name))
                        {
                            _names.Add(c.Name, c);
                        }
                    }
                }
                return name != null && _names.TryGetValue(name, out var col) ? col : null;
            }
        }

        public IEnumerator GetEnumerator() => _list.GetEnumerator();
        public bool Contains(string name) => this[name] != null;
        public int IndexOf(string name) => this[name]?.Index ?? -1;

        public Column Add()
        {
            InsertRange(Count, 1);
            return this[Count - 1];
        }

        public void Add(int n) => InsertRange(Count, n);

        public Column Insert(int index)
        {
            InsertRange(index, 1);
            return this[index];
        }

        public void Remove(string name) => Remove(IndexOf(name));
    }

    /// <summary>A tree node: a row with an outline level; parents and children follow from row order.</summary>
    public class Node
    {
        internal Node(Row row)
        {
            Row = row;
        }

        public Row Row { get; }

        public Image Image { get => Row._nodeImage; set { Row._nodeImage = value; Row._grid.Repaint(); } }

        public Node Parent
        {
            get
            {
                var rows = Row._grid.Rows;
                for (int i = Row.Index - 1; i >= 0; i--)
                {
                    if (rows[i]._level >= 0 && rows[i]._level < Row._level)
                    {
                        return rows[i].Node;
                    }
                }
                return null;
            }
        }

        public Node[] Nodes
        {
            get
            {
                var rows = Row._grid.Rows;
                var list = new List<Node>();
                for (int i = Row.Index + 1; i < rows.Count && rows[i]._level > Row._level; i++)
                {
                    if (rows[i]._level == Row._level + 1)
                    {
                        list.Add(rows[i].Node);
                    }
                }
                return list.ToArray();
            }
        }
    }

    public class GridTree
    {
        internal GridTree(C1FlexGridBase grid)
        {
            _grid = grid;
        }

        readonly C1FlexGridBase _grid;
        int _column = -1;

        public int Column { get => _column; set { _column = value; _grid.Repaint(); } }
    }
}
