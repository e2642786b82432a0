/*
 * Drives the schedule-transfer grid `gdBase` through its events: it sets up the cell editor when
 * editing starts, handles cell edits, tracks the selected row's node number, and routes delete,
 * cut, copy and paste keys. Columns 0 to 4 are skipped by the edit and clear handlers. Columns
 * whose names contain the destination or re-transfer room suffixes are not cleared by Delete or
 * Ctrl+X. Paste is refused when the leftmost selected column is one of those. The selection
 * handler writes `SSCommon.g_TerminalNumber` and pushes it to the parent form's device-type label.
 */
namespace SupportTool.Displays
{
    using C1.Win.C1FlexGrid;
    using SupportTool.Commons;
    using SupportTool.Forms;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;

    public partial class ListScheduleTransfer : ChildDisplay
    {
        /// <summary>
        /// Runs as the editor opens: the column name up to its last underscore is looked up in the
        /// InputStyle table, e.g. "TS_ROOM_NM_1" gives key "TS_ROOM_NM". A name with no underscore
        /// makes Substring throw, and the error is shown by MessageError. A table MaxLength of -1
        /// leaves the editor's length unlimited.
        /// </summary>
        public void gdBase_SetupEditor_Context(object sender, RowColEventArgs e)
        {
            try
            {
                string keyName = this.gdBase.Cols[e.Col].Name;
                string key = keyName.Substring(0, keyName.LastIndexOf("_"));
                if (SupportTool.ConfigFiles.MainDataList.InputStyle.ContainsKey(key))
                {
                    SupportTool.ConfigFiles.InputStyleList list = SupportTool.ConfigFiles.MainDataList.InputStyle[key];
                    if (list.MaxLength > -1)
                    {
                        TextBox editor = this.gdBase.Editor as TextBox;
                        if (editor != null)
                        {
                            editor.MaxLength = list.MaxLength;
                        }
                    }
                }
                if (this.gdBase.Editor is TextBox)
                {
                    // Each text-box editor gets its own menu: item 0 copies and item 1 pastes.
                    ContextMenuStrip menu = new ContextMenuStrip();
                    menu.Items.Add(SSConstLanguage.LanguageData.ContextCopy, SSCommon.g_ImgCopy);
                    menu.Items.Add(SSConstLanguage.LanguageData.ContextPaste, SSCommon.g_ImgPaste);
                    menu.Items[0].Click += new EventHandler(
                        (c, d) =>
                        {
                            // The open edit is committed first, so the copy or paste works on the
                            // grid's cell values rather than the editor text.
                            this.gdBase.FinishEditing(); 
                            this.gdBase.CellRangeCopy();
                        }
                    );
                    menu.Items[1].Click += new EventHandler(
                        (c, d) =>
                        {
                            this.gdBase.FinishEditing(); 
                            this.gdBase.CellRangePaste();
                        }
                    );
                    this.gdBase.Editor.ContextMenuStrip = menu;
                    return;
                }
            }
            catch (Exception exception)
            {
                SSCommon.MessageError(base.GetType().Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        private void gdBase_AfterEdit(object sender, RowColEventArgs e)
        {
            try
            {
                int col = e.Col;
                int row = e.Row;
                switch (col)
                {
                    // Columns 0 to 4 are the AliceBlue columns set in InitializeComponent, and
                    // edits there are left alone.
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        break;

                    default:
                        // Cells coloured as uneditable are skipped; every other edited cell goes
                        // through CellEditable with an empty string.
                        if (this.gdBase.GetCellRange(row, col).StyleDisplay.BackColor != SSConst.m_ColorUnEditable)
                        {
                            this.gdBase.CellEditable(row, col, string.Empty);
                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                SSCommon.MessageError(base.GetType().Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        private void gdBase_SelChange(object sender, EventArgs e)
        {
            try
            {
                // Only rows below the fixed and frozen header rows carry a node number; selecting
                // a header row clears the global terminal number instead.
                if (this.gdBase.Row >= (this.gdBase.Rows.Fixed + this.gdBase.Rows.Frozen))
                {
                    SSCommon.g_TerminalNumber = SSCommon.TryParseString(this.gdBase.GetData(this.gdBase.Row, "BI_NODE_NO"));
                }
                else
                {
                    SSCommon.g_TerminalNumber = string.Empty;
                }
                ((Parent)base.ParentForm).SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
            }
            catch (Exception exception)
            {
                SSCommon.MessageError(base.GetType().Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        private void gdBase_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                int row = this.gdBase.Row;
                int col = this.gdBase.Col;
                int rowSel = this.gdBase.RowSel;
                int colSel = this.gdBase.ColSel;
                // The selection is normalized so row..rowSel and col..colSel ascend whatever the drag
                // direction, e.g. Row 9 with RowSel 6 gives rows 6 to 9.
                if (row > rowSel)
                {
                    int swap = row;
                    row = rowSel;
                    rowSel = swap;
                }
                if (col > colSel)
                {
                    int swap = col;
                    col = colSel;
                    colSel = swap;
                }
                // Delete and Ctrl+X share one path that walks the selected columns left to right.
                if ((e.KeyCode == Keys.Delete) || (e.KeyData == (Keys.X | Keys.Control)))
                {
                    for (int i = col; i <= colSel; i++)
                    {
                        switch (i)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                                break;

                            default:
                                {
                                    string name = this.gdBase.Cols[i].Name;
                                    // A TS_CALL_REPORT_TRANSFER column in the selection stops the
                                    // walk at once. Columns to its left have already been cleared,
                                    // while it and later columns keep their values.
                                    if (name == "TS_CALL_REPORT_TRANSFER")
                                    {
                                        e.Handled = true;
                                        return;
                                    }
                                    // The destination and re-transfer room columns are skipped and
                                    // the key is marked handled, so the grid does not clear them.
                                    // Later columns are still cleared.
                                    if (this.gdBase.Cols[i].Name.Contains("_DST_MOBILE_TOU_NO_CD") || this.gdBase.Cols[i].Name.Contains("_DST_MOBILE_ROOM_NO_CD") || this.gdBase.Cols[i].Name.Contains("_DST_MOBILE_ROOM_NM") || this.gdBase.Cols[i].Name.Contains("_DST_TOU_NO_CD") || this.gdBase.Cols[i].Name.Contains("_DST_ROOM_NO_CD") || this.gdBase.Cols[i].Name.Contains("_DST_ROOM_NM") || this.gdBase.Cols[i].Name.Contains("_RE_TOU_NO_CD") || this.gdBase.Cols[i].Name.Contains("_RE_ROOM_NO_CD") || this.gdBase.Cols[i].Name.Contains("_RE_ROOM_NM"))
                                    {
                                        e.Handled = true;
                                        continue;
                                    }
                                    // Every selected row of an allowed column is passed to
                                    // CellEditable with an empty string.
                                    for (int j = row; j <= rowSel; j++)
                                    {
                                        this.gdBase.CellEditable(j, i, string.Empty);
                                    }
                                    break;
                                }
                        }
                    }
                }
                else if ((e.KeyData == (Keys.V | Keys.Control)) || (e.KeyData == (Keys.Shift | Keys.Insert)))
                {
                    // The key is always marked handled, so the grid's own clipboard paste never
                    // runs. Only the leftmost selected column is checked against the protected
                    // room suffixes.
                    e.Handled = true;
                    if (!(this.gdBase.Cols[col].Name.Contains("_DST_MOBILE_TOU_NO_CD") || this.gdBase.Cols[col].Name.Contains("_DST_MOBILE_ROOM_NO_CD") || this.gdBase.Cols[col].Name.Contains("_DST_MOBILE_ROOM_NM") || this.gdBase.Cols[col].Name.Contains("_DST_TOU_NO_CD") || this.gdBase.Cols[col].Name.Contains("_DST_ROOM_NO_CD") || this.gdBase.Cols[col].Name.Contains("_DST_ROOM_NM") || this.gdBase.Cols[col].Name.Contains("_RE_TOU_NO_CD") || this.gdBase.Cols[col].Name.Contains("_RE_ROOM_NO_CD") || this.gdBase.Cols[col].Name.Contains("_RE_ROOM_NM")))
                    {
                        this.gdBase.CellRangePaste();
                    }
                }
                else if (e.KeyData == (Keys.C | Keys.Control))
                {
                    e.Handled = true;
                    this.gdBase.CellRangeCopy();
                }
            }
            catch (Exception exception)
            {
                SSCommon.MessageError(base.GetType().Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds an empty grid that has five fixed header rows and no data rows yet. It is docked
        /// to fill the display, with merging left to custom logic and dragging turned off.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ListScheduleTransfer));
            this.gdBase = new SupportTool.Controls.BaseGrid();
            ((ISupportInitialize)this.gdBase).BeginInit();
            base.SuspendLayout();
            this.gdBase.AllowDragging = AllowDraggingEnum.None;
            this.gdBase.AllowMerging = AllowMergingEnum.Custom;
            this.gdBase.AutoClipboard = true;
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:\"BackColor:AliceBlue;\";}\t";
            this.gdBase.Dock = DockStyle.Fill;
            this.gdBase.KeyActionTab = KeyActionEnum.MoveAcrossOut;
            this.gdBase.Location = new Point(0, 0);
            this.gdBase.Name = "gdBase";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 0x12;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = ScrollBars.Vertical;
            this.gdBase.ScrollOptions = ScrollFlags.DelayedScroll;
            this.gdBase.Size = new Size(0x405, 670);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 4;
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = SystemColors.Info;
            base.ClientSize = new Size(0x405, 670);
            base.Controls.Add(this.gdBase);
            base.Name = "ListScheduleTransfer";
            this.Text = "ListScheduleTransfer";
            ((ISupportInitialize)this.gdBase).EndInit();
            base.ResumeLayout(false);
        }
        /// <summary>
        /// Holds one value split on "&amp;&amp;&amp;", e.g. "A&amp;&amp;&amp;B" gives Transfer "A"
        /// and ReTransfer "B". Any parts after the second are dropped. A value with no separator
        /// throws IndexOutOfRangeException when index 1 is read.
        /// </summary>
        private class MobileCallAndSelectRoom
        {
            public MobileCallAndSelectRoom(string value)
            {
                string[] strArray = value.Split(new string[] { "&&&" }, StringSplitOptions.None).ToArray<string>();
                this.Transfer = strArray[0];
                this.ReTransfer = strArray[1];
            }

            public string ReTransfer { get; set; }

            public string Transfer { get; set; }
        }
        /// <summary>
        /// Pairs the two constructor arguments as Key and Value.
        /// </summary>
        private class test
        {
            public test(string Name2, string 所属2)
            {
                this.Key = Name2;
                this.Value = 所属2;
            }

            public string Key { get; set; }

            public string Value { get; set; }
        }
    }
}
