// Stand-in for the ComponentOne grid assembly (C1.Win.C1FlexGrid): the enums, event arguments
// and delegates its callers use.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public enum AllowMergingEnum { None, Free, RestrictRows, RestrictCols, RestrictAll, FixedOnly, Spill, Nodes, Custom, ColumnHeaders, Fixed }
    public enum AllowDraggingEnum { None, Columns }
    public enum AllowSortingEnum { None, SingleColumn }
    public enum AllowFiltering { Default, None }
    public enum DrawModeEnum { Normal, OwnerDraw }
    public enum KeyActionEnum { None, MoveDown, MoveAcross, MoveAcrossOut, Ender }
    [Flags] public enum ScrollFlags { None = 0, AlwaysVisible = 1, DelayedScroll = 2, KeyboardCoarse = 4, ShowFocusCell = 8, ShowScrollBars = 16, ShowScrollLimitsOnOwnerDraw = 32, ShowScrollTips = 64 }
    /// <summary>
    /// The library's CheckEnum also has grayed states (Grayed, TSGrayed), so a check box here can
    /// show only checked or unchecked.
    /// </summary>
    public enum CheckEnum { None, Checked, Unchecked, TSChecked, TSUnchecked }
    [Flags] public enum SortFlags { None = 0, Ascending = 1, Descending = 2 }
    [Flags] public enum StyleElementFlags { None = 0, BackColor = 1, ForeColor = 2, Font = 4, DataMap = 8, DataType = 16, Editor = 32, Display = 64, TextAlign = 128, ImageAlign = 256, Format = 512, All = 1023 }
    /// <summary>
    /// Only three middle-row alignments exist here; the library's TextAlignEnum also has top,
    /// bottom and general alignments.
    /// </summary>
    public enum TextAlignEnum { LeftCenter, CenterCenter, RightCenter }
    public enum ImageAlignEnum { LeftCenter, CenterCenter, RightCenter }
    public enum DisplayEnum { Stack, None, ImageOnly }
    public enum ShowThemedHeadersEnum { None, Rows }
    /// <summary>
    /// CellStyleEnum has only Normal here, while the library's enum names every built-in style such
    /// as Fixed, Highlight and Focus.
    /// </summary>
    public enum CellStyleEnum { Normal }
    [Flags] public enum ClearFlags { Content = 1, UserData = 2, Style = 4, All = 7 }
    public enum DragModeEnum { Automatic, Manual }
    public enum HitTestTypeEnum { None, Cell, Checkbox, FilterIcon }

    /// <summary>A control that edits grid cells and hands its value back to the grid.</summary>
    public interface IC1EmbeddedEditor
    {
        object C1EditorGetValue();
    }

    public class RowColEventArgs : EventArgs
    {
        public RowColEventArgs(int row, int col) { Row = row; Col = col; }
        public int Row { get; }
        public int Col { get; }
        public bool Cancel { get; set; }
    }
    public delegate void RowColEventHandler(object sender, RowColEventArgs e);

    public class ValidateEditEventArgs : EventArgs
    {
        public ValidateEditEventArgs(int row, int col) { Row = row; Col = col; }
        public int Row { get; }
        public int Col { get; }
        public bool Cancel { get; set; }
    }
    public delegate void ValidateEditEventHandler(object sender, ValidateEditEventArgs e);

    public class KeyEditEventArgs : EventArgs
    {
        public KeyEditEventArgs(int row, int col, Keys keyData) { Row = row; Col = col; KeyData = keyData; }
        public int Row { get; }
        public int Col { get; }
        public Keys KeyData { get; }
        public Keys KeyCode => KeyData & Keys.KeyCode;
        public bool Handled { get; set; }
    }
    public delegate void KeyEditEventHandler(object sender, KeyEditEventArgs e);

    public class KeyPressEditEventArgs : EventArgs
    {
        public KeyPressEditEventArgs(int row, int col, char keyChar) { Row = row; Col = col; KeyChar = keyChar; }
        public int Row { get; }
        public int Col { get; }
        public char KeyChar { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void KeyPressEditEventHandler(object sender, KeyPressEditEventArgs e);

    public class OwnerDrawCellEventArgs : EventArgs
    {
        public OwnerDrawCellEventArgs(Graphics g, int row, int col, CellStyle style, Rectangle bounds, string text)
        {
            Graphics = g; Row = row; Col = col; Style = style; Bounds = bounds; Text = text;
        }
        public Graphics Graphics { get; }
        public int Row { get; }
        public int Col { get; }
        public Rectangle Bounds { get; }
        public CellStyle Style { get; set; }
        public string Text { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void OwnerDrawCellEventHandler(object sender, OwnerDrawCellEventArgs e);

    public class SortColEventArgs : EventArgs
    {
        public SortColEventArgs(int col, SortFlags order) { Col = col; Order = order; }
        public int Col { get; }
        public SortFlags Order { get; }
        public bool Handled { get; set; }
    }
    public delegate void SortColEventHandler(object sender, SortColEventArgs e);

    public class BeforeMouseDownEventArgs : EventArgs
    {
        public BeforeMouseDownEventArgs(MouseButtons button, int x, int y) { Button = button; X = x; Y = y; }
        public MouseButtons Button { get; }
        public int X { get; }
        public int Y { get; }
        public bool Cancel { get; set; }
    }
    public delegate void BeforeMouseDownEventHandler(object sender, BeforeMouseDownEventArgs e);

    public class HitTestInfo
    {
        internal HitTestInfo(int row, int col, HitTestTypeEnum type) { Row = row; Column = col; Type = type; }
        public int Row { get; }
        public int Column { get; }
        public HitTestTypeEnum Type { get; }
    }
}
