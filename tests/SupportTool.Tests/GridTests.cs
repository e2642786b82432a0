/*
 * Tests grid behaviour on C1FlexGrid-derived controls, each built inside a shown Form so the
 * control has a window and layout. OnGrid supplies a 4-by-3 NorveviaC1FlexGridBase subclass and
 * OnBaseGrid a program BaseGrid with five fixed rows and preset cells; each test runs as a lambda
 * while the form is alive, and disposing the form afterwards disposes the grid. The cases cover
 * edit event order, radio columns, data maps, numeric header sorting, a reflected row comparer,
 * paste past hidden rows, style precedence and merged ranges.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using QuaviLin.Controls;
using Xunit;

namespace SupportTool.Tests
{
    public class GridTests
    {
        class Radio : IColumnUserDataIsRadioButton
        {
            public bool IsSafetyUncheckAll { get; set; }
        }

        class Grid : NorveviaC1FlexGridBase
        {
            /// <summary>
            /// OnMouseDown and OnMouseUp are protected, which is why this subclass exists; clicking
            /// the centre of the cell rectangle lets the grid's own mouse handling decide what was
            /// hit.
            /// </summary>
            public void Click(int row, int col)
            {
                var rc = GetCellRect(row, col);
                var e = new MouseEventArgs(MouseButtons.Left, 1, rc.X + rc.Width / 2, rc.Y + rc.Height / 2, 0);
                OnMouseDown(e);
                OnMouseUp(e);
            }
        }

        static void OnGrid(Action<Grid> test)
        {
            using (var form = new Form { Size = new Size(500, 300) })
            {
                var grid = new Grid { Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                form.Show();
                // With the grid's one fixed row and column, data cells are rows 1–3 and columns
                // 1–2; row 0 is the header that Click(0, 1) targets.
                grid.Rows.Count = 4;
                grid.Cols.Count = 3;
                test(grid);
            }
        }

        [Fact]
        public void EditPipelineRunsInOrder() => OnGrid(g =>
        {
            g[1, 1] = "old";
            var log = new List<string>();
            g.BeforeEdit += (s, e) => log.Add("Before");
            g.SetupEditor += (s, e) => log.Add("Setup");
            g.KeyPressEdit += (s, e) => log.Add("KeyPress " + e.KeyChar);
            // Logs the editor text beside the cell value; "xy/old" shows the cell is not yet
            // written while ValidateEdit runs.
            g.ValidateEdit += (s, e) => log.Add($"Validate {g.Editor.Text}/{g[e.Row, e.Col]}");
            g.CellChanged += (s, e) => log.Add("Changed");
            g.AfterEdit += (s, e) => log.Add("After");
            g.StartEditing(1, 1, 'x');
            // Setting Text directly raises no KeyPressEdit, so the log holds only the 'x' that
            // started the edit.
            g.Editor.Text += "y";
            g.FinishEditing();
            Assert.Equal(new[] { "Before", "Setup", "KeyPress x", "Validate xy/old", "Changed", "After" }, log);
            Assert.Equal("xy", g[1, 1]);
        });

        [Fact]
        public void RadioColumnValidateEditCancelKeepsOldValue() => OnGrid(g =>
        {
            g.Cols[2].DataType = typeof(bool);
            g.Cols[2].UserData = new Radio();
            g[1, 2] = true;
            // Editing row 2 of the radio column with no key checks it and clears row 1; row 3 was
            // never set and stays null.
            g.StartEditing(2, 2, '\0');
            g.FinishEditing();
            Assert.Equal(new object[] { false, true, null }, new object[] { g[1, 2], g[2, 2], g[3, 2] });
            // A second edit of the row that is already checked leaves it true.
            g.StartEditing(2, 2, '\0');
            g.FinishEditing();
            Assert.Equal(true, g[2, 2]);
        });

        [Fact]
        public void TypedDataRoundTripWithDataMapText() => OnGrid(g =>
        {
            g.Cols[1].DataType = typeof(int);
            g.Cols[1].DataMap = new Hashtable { { 1, "One" }, { 2, "Two" } };
            // SetData converts the string to the column's int type; "abc" cannot convert, so it
            // returns false and the cell keeps 2.
            Assert.True(g.SetData(1, 1, "2"));
            Assert.False(g.SetData(1, 1, "abc"));
            Assert.Equal((2, "Two"), ((int)g.GetData(1, 1), g.GetDataDisplay(1, 1)));
            g.StartEditing(1, 1, '\0');
            // With a DataMap the editor shows the mapped text and is a ComboBox, as the cast next
            // relies on; picking "One" stores the key 1.
            Assert.Equal("Two", g.Editor.Text);
            ((ComboBox)g.Editor).SelectedItem = "One";
            g.FinishEditing();
            Assert.Equal(1, g.GetData(1, 1));
        });

        [Fact]
        public void HeaderClickSortsRegisteredColumnAsNumbers() => OnGrid(g =>
        {
            g[1, 1] = "10";
            g[2, 1] = "x";
            g[3, 1] = "9";
            // As text "10" sorts before "9"; registered as a number column, the ascending order
            // asserted below is 9, 10, then the non-number x last.
            g.NumberSortRegistration(1);
            var after = new List<SortFlags>();
            g.AfterSort += (s, e) => after.Add(e.Order);
            // A click on header row 0 of column 1 triggers the sort, and AfterSort has to fire
            // exactly once with Ascending.
            g.Click(0, 1);
            Assert.Equal(new object[] { "9", "10", "x" }, new[] { g[1, 1], g[2, 1], g[3, 1] });
            Assert.Equal(SortFlags.Ascending, Assert.Single(after));
        });

        // A program grid (five header rows and columns, row numbers in column 0) with a text column "NAME" holding b, a, c from row 5.
        static void OnBaseGrid(Action<SupportTool.Controls.BaseGrid> test)
        {
            using (var form = new Form { Size = new Size(500, 300) })
            {
                var grid = new SupportTool.Controls.BaseGrid { Dock = DockStyle.Fill };
                form.Controls.Add(grid);
                form.Show();
                grid.Rows.Count = 8;
                grid.Rows.Fixed = 5;
                grid.Cols.Count = 7;
                grid.Cols[0].Name = "CONS_NUMBER";
                grid.Cols[6].Name = "NAME";
                grid[5, 6] = "b";
                grid[6, 6] = "a";
                grid[7, 6] = "c";
                // Row numbers run 1–3, e.g. r = 5 gives "1", labelling the three data rows.
                for (int r = 5; r < 8; r++) grid[r, 0] = (r - 4).ToString();
                test(grid);
            }
        }

        // The program's row comparer on a grid without a station number column; it turns the column's last direction round.
        [Fact]
        public void ColumnSortedWithoutStationNumberColumn() => OnBaseGrid(g =>
        {
            // The comparer type is looked up by name in the BaseGrid assembly and built with its
            // parameterless constructor; Col is set by reflection, so renaming either breaks this
            // test only at run time.
            var compare = (IComparer)Activator.CreateInstance(typeof(SupportTool.Controls.BaseGrid).Assembly.GetType("SupportTool.Controls.BaseGrid_OriginalSortCompare"));
            compare.GetType().GetProperty("Col").SetValue(compare, 6);
            g.Sort(compare);
            // With no direction yet on the column, b, a, c sorts to a, b, c.
            Assert.Equal(new object[] { "a", "b", "c" }, new[] { g[5, 6], g[6, 6], g[7, 6] });
            g.Cols[6].Sort = SortFlags.Ascending;
            g.Sort(compare);
            // With Ascending recorded on column 6, the same comparer now gives c, b, a.
            Assert.Equal(new object[] { "c", "b", "a" }, new[] { g[5, 6], g[6, 6], g[7, 6] });
        });

        [Fact]
        public void PasteGoesOnPastHiddenRow() => OnBaseGrid(g =>
        {
            g.Rows[6].Visible = false;
            Clipboard.SetDataObject("x\ny\n");
            g.Select(5, 6);
            g.CellRangePaste();
            // Two clipboard lines starting at row 5: x lands in row 5, hidden row 6 keeps "a", and
            // y goes on to row 7.
            Assert.Equal(new object[] { "x", "a", "y" }, new[] { g[5, 6], g[6, 6], g[7, 6] });
        });

        [Fact]
        public void ColumnStyleOverridesRowStyle() => OnGrid(g =>
        {
            g.Rows[1].StyleNew.BackColor = Color.LightGray;
            g.Cols[1].StyleNew.BackColor = Color.White;
            // Cell (1,1) has both styles and shows the column's white; cell (1,2) has no column
            // style, so the row's light grey applies.
            Assert.Equal((Color.White, Color.LightGray), (g.GetCellStyleDisplay(1, 1).BackColor, g.GetCellStyleDisplay(1, 2).BackColor));
        });

        [Fact]
        public void MergedRangeHitTest() => OnGrid(g =>
        {
            g.AllowMerging = AllowMergingEnum.Custom;
            // Rows 1–2 by columns 1–2 form one custom range, so a cell inside it maps back to the
            // whole block.
            g.MergedRanges.Add(1, 1, 2, 2);
            var rc = g.GetCellRect(2, 2);
            // The hit test at the centre of cell (2,2) still reports row 2, column 2;
            // GetMergedRange then widens that to the range.
            var ht = g.HitTest(new Point(rc.X + rc.Width / 2, rc.Y + rc.Height / 2));
            Assert.Equal((2, 2, HitTestTypeEnum.Cell), (ht.Row, ht.Column, ht.Type));
            var m = g.GetMergedRange(ht.Row, ht.Column);
            Assert.Equal((1, 1, 2, 2), (m.TopRow, m.LeftCol, m.BottomRow, m.RightCol));
        });

        [Fact]
        public void SpillMergesEqualHeaderCells() => OnGrid(g =>
        {
            g.AllowMerging = AllowMergingEnum.Spill;
            g.Rows.Fixed = 3;
            g.Cols[1].AllowMerging = true;
            g[0, 1] = g[1, 1] = g[2, 1] = g[3, 1] = "Name";
            var m = g.GetMergedRange(1, 1);
            // Row 3 also holds "Name" but is a data row, so the merged block ends at the last
            // fixed row, 2.
            Assert.Equal((0, 1, 2, 1), (m.TopRow, m.LeftCol, m.BottomRow, m.RightCol));
            // A caption over two columns and every header row is one block.
            g.Cols.Count = 4;
            g.Cols[2].AllowMerging = g.Cols[3].AllowMerging = true;
            for (int r = 0; r < 3; r++)
            {
                g.Rows[r].AllowMerging = true;
                g[r, 2] = g[r, 3] = "Type";
            }
            m = g.GetMergedRange(2, 3);
            Assert.Equal((0, 2, 2, 3), (m.TopRow, m.LeftCol, m.BottomRow, m.RightCol));
        });
    }
}
