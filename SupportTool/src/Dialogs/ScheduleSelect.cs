/*
 * Lets the user choose weekdays and a numeric display range for one of several schedule lists,
 * picked by the MainPanel mode given to the constructor. The constructor sets the range maximum
 * for that mode, applies localized fonts and texts, and builds a grid of seven weekday rows whose
 * checkboxes are seeded from the mode's weekly array in MainDataList.SchedData. It then sizes the
 * form to fit the grid, header and screen, fills both range combos with 1 to the maximum and
 * preselects the stored start and end. OK writes the checkboxes and range back into the same
 * shared SchedData fields and closes with DialogResult.OK; Cancel closes with DialogResult.No and
 * writes nothing. ResizeBegin and ResizeEnd redo the same layout math after the user drags the
 * frame.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using SupportTool.Forms;
using SupportTool.Controls;
using SupportTool.ConfigFiles;
using SupportTool.Commons;
using C1.Win.C1FlexGrid;

namespace SupportTool.Dialogs
{
    /// <summary>
    /// Resizable dialog form built on SizableDialogDisplay; every handler catches its own
    /// exceptions and reports them through SSCommon.MessageError instead of letting them escape.
    /// </summary>
    public class ScheduleSelect : SizableDialogDisplay
    {
        #region カスタム Grid Property
        const int ROWS_COUNT = 1;                   // Total Row
        const int ROWS_FIEXD = 1;                   // Fixed Row

        const int COLS_COUNT = 2;                   // Total Column
        const int COLS_FIEXD = 0;                   // Fixed Column
        const int ROW_TITLE = 0;

        const int COL_SELECT = 0;                   // Column Value "選択" (Select)
        const int COL_WEEK = 1;                     // Column Value "曜日" (Weekday)
        #endregion カスタム Grid Property

        /// <summary>
        /// Height and width recorded at ResizeBegin, compared at ResizeEnd to tell a real resize
        /// from a plain move of the form.
        /// </summary>
        private int m_Height;                       // Backup em m_Height for Resize
        private int m_Width;                        // Backup em m_Width for Resize
        /// <summary>
        /// Measured once in the constructor after the grid is filled, then reused for every later
        /// layout pass.
        /// </summary>
        private int m_ScrollBarWidth;               // V-Scroll wIdth
        private int m_ScrollBarHeight;              // H-Scroll wIdth
        private int m_BottomDiff;                   // Diff between form bottom and grid bottom

        const int TITLE_WIDTH_DIFF = 1;             // Size btwn Title and Rect

        const int GRID_MIN_ROWS = 2;                // Minimum grid rows

        // GRID_WIDTH = max ( "Grid" width,  "Title" width )  and estimated width of 曜日
        int m_GRID_WIDTH;                           // "form" will resize based on this

        /// <summary>
        /// List mode fixed at construction; every switch in the class uses it to pick which
        /// SchedData members to read and write.
        /// </summary>
        private SSConst.MainPanel m_SelMode;
        /// <summary>
        /// Highest value offered in both range combos, and the number substituted into the range
        /// label text.
        /// </summary>
        int m_ScheduleMax;

        /// <summary>
        /// Designer component container; released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Orange border rectangle drawn around the title label; it lies one pixel outside the
        /// title on the top and left edges.
        /// </summary>
        private Microsoft.VisualBasic.PowerPacks.RectangleShape Rect2;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private Label lblTitle;
        /// <summary>
        /// Two-column grid: a boolean select checkbox column and a read-only weekday column, one
        /// fixed header row plus seven day rows.
        /// </summary>
        private BaseGrid gdSchedule;
        private QuaviLin.Controls.IxButton btnCancel;
        private QuaviLin.Controls.IxButton btnExe;
        private Label lblgdTitle;
        private Label lblSelectWeek;
        private QuaviLin.Controls.IxButton btnAllRelease;
        private QuaviLin.Controls.IxButton btnAllSelect;
        private Label lblSelectRange;
        private BaseComboBoxNoEdit cmbStartRange;
        private BaseComboBoxNoEdit cmbEndRange;
        private Label lblRange;
        /// <summary>
        /// Header note placed flush right inside lblgdTitle; its width is doubled into the minimum
        /// grid width so the header text and this note both fit.
        /// </summary>
        private Label lblInputRequired;

        /// <summary>
        /// Sets up the whole dialog for one list mode. Any exception is caught and reported, so the
        /// form can still appear partly initialized.
        /// </summary>
        public ScheduleSelect(SSConst.MainPanel tselMode)
        {
            try
            {
                SSCommon.WriteLog("Debug::ScheduleSelect::" + MethodBase.GetCurrentMethod().Name + "::START");

                InitializeComponent();

                // Starts this dialog with the shared SSCommon.g_CheckClick flag cleared so its
                // grid clicks begin from a known state.
                SSCommon.g_CheckClick = false;
                m_SelMode = tselMode;

                // Chime allows 50, call restriction and card unlock allow 3, every other mode 12.
                // This must run before InitializeFontAndLabelText, which writes the value into the
                // range label.
                switch (m_SelMode)
                {
                    case SSConst.MainPanel.ListChimeSetting:
                        m_ScheduleMax = 50;
                        break;
                    case SSConst.MainPanel.ListCallRestriction:
                        m_ScheduleMax = 3;
                        break;
                    case SSConst.MainPanel.ListCardUnlockSchedule:
                        m_ScheduleMax = 3;
                        break;
                    default:
                        m_ScheduleMax = 12;
                        break;
                }

                // Change font and text panel for selected language
                InitializeFontAndLabelText();

                // Lets the user scroll to controls when the form is clamped smaller than its
                // content.
                AutoScroll = true;

                // Grid & header Initialize
                InitializeGrid();

                // Calc scroll bar size & bottom diff
                m_ScrollBarWidth = gdSchedule.Width - gdSchedule.DisplayRectangle.Width;
                // Each scroll bar size is the outer size minus the DisplayRectangle size; for
                // example a grid 545 wide whose display area is 528 gives 17. It is measured after
                // InitializeGrid because the added rows decide whether the vertical bar is shown.
                m_ScrollBarHeight = gdSchedule.Height - gdSchedule.DisplayRectangle.Height;
                // Keeps the gap below the grid constant, so later SetGridSize calls leave room for
                // the buttons and combos anchored to the bottom.
                m_BottomDiff = Bottom - gdSchedule.Bottom;

                // Calc width of the form needed
                {
                    int maxWidth;
                    // Example: select column 40 and weekday column 80 give 42 + 82 = 124; a 60 px
                    // header text gives 70, plus two 35 px notes makes 140; max(124, 140) plus a
                    // 17 px scroll bar makes m_GRID_WIDTH 157.
                    int gridCalcWidth;

                    // Measured text width of the localized header, plus 10 px of padding.
                    maxWidth = (int)lblgdTitle.CreateGraphics().MeasureString(lblgdTitle.Text, lblgdTitle.Font).Width + 10;
                    gridCalcWidth = 0;

                    for (int i = 0; i < gdSchedule.Cols.Count; i++)
                    {
                        if (gdSchedule.Cols[i].Visible)
                        {
                            // One extra pixel per visible column accounts for the grid line
                            // between columns.
                            gridCalcWidth += gdSchedule.Cols[i].Width + 1;
                        }
                    }

                    // Full Active Grid Width + Scroll Bar Width
                    m_GRID_WIDTH = Math.Max(gridCalcWidth, maxWidth + (lblInputRequired.Width * 2)) + m_ScrollBarWidth;
                }


                // Adjust form size - WIDTH
                {
                    int WdaysWidth;

                    // lblSelectWeek is AutoSize, so its width follows the localized instruction
                    // text set earlier; a long text can make the form wider than the grid needs.
                    WdaysWidth = lblSelectWeek.Width;

                    // Width of - 選択 曜日
                    if (WdaysWidth > m_GRID_WIDTH)
                    {
                        // Fit, Default Form Size + (Grid's StartPoint * 2 : Right & Left Margin)
                        this.Size = new Size(WdaysWidth + 40 + gdSchedule.Location.X, this.Height);
                    }
                    else
                    {
                        // Fit, Default Form Size + (Grid's StartPoint * 2 : Right & Left Margin)
                        this.Size = new Size(m_GRID_WIDTH + 40 + gdSchedule.Location.X, this.Height);
                    }

                    {
                        // Adjust form size - WIDTH +
                        Screen screenActual;

                        screenActual = Screen.FromControl(this);

                        // Width left on this screen is the screen width minus the form's offset
                        // from the screen's left edge. For example, a screen 1920 wide starting at
                        // 0 with the form at X 1500 caps the width at 420.
                        if (this.Width > screenActual.Bounds.Width - (this.Location.X - screenActual.Bounds.Left))
                        {
                            this.Width = screenActual.Bounds.Width - (this.Location.X - screenActual.Bounds.Left);
                        }
                    }
                }

                // X属性の設定 ### Set X properties
                {
                    // ------ rect_Box Depends on (win_Width) ------
                    {
                        // The rectangle and title both keep a 40 px right margin from the new form
                        // width; the title is TITLE_WIDTH_DIFF narrower so it stays inside the
                        // rectangle border.
                        Rect2.Size = new Size(this.Width - Rect2.Location.X - 40, Rect2.Size.Height);
                    }


                    // ------ Title Depends on (win_Width) ------
                    {
                        lblTitle.Size = new Size(this.Width - lblTitle.Location.X - 40 - TITLE_WIDTH_DIFF, lblTitle.Size.Height);

                    }


                    // ------ Grid_Width Depends on (win_Width) ------
                    {
                        // 40 is right margin
                        gdSchedule.SetGridSize((this.Width - gdSchedule.Location.X - 40) - m_ScrollBarWidth, this.Height - gdSchedule.Location.Y - m_BottomDiff);
                        // The header label spans the grid minus the scroll bar, so it lines up
                        // over the columns and not over the bar.
                        lblgdTitle.Size = new Size(gdSchedule.Width - m_ScrollBarWidth, lblgdTitle.Height);
                    }
                }

                lblInputRequired.BackColor = SSConst.m_TitleGridColor;
                // Places the note 1 px from the header label's right edge and 3 px below its top.
                // It must follow the header resize above, because it reads the header's new width.
                lblInputRequired.Location = new Point(
                    lblgdTitle.Location.X + lblgdTitle.Width - lblInputRequired.Width - 1,
                    lblgdTitle.Location.Y + 3
                );

                // Window caption is the common application caption followed by this dialog's
                // localized title.
                Text = SSConstLanguage.LanguageData.CmnMainCaption + SSConstLanguage.LanguageData.DlgTitleScheduleSelect;

                // Combobox Init
                cmbStartRange.DropDownStyle = ComboBoxStyle.DropDownList;
                // DropDownList only accepts values from the item list, which is why the items are
                // added before any stored value is preselected.
                cmbEndRange.DropDownStyle = ComboBoxStyle.DropDownList;

                // Items are the integers 1 to m_ScheduleMax; a maximum of 3 gives 1, 2, 3 in both
                // combos.
                for (int i = 0; i < m_ScheduleMax; i++)
                {
                    cmbStartRange.Items.Add(i + 1);
                    cmbEndRange.Items.Add(i + 1);
                }

                // Stored start and end are shown by setting Text to their string form, which picks
                // the matching item. Modes without a case leave both combos with no selection.
                switch (m_SelMode)
                {
                    case SSConst.MainPanel.ListCallSend:
                        cmbStartRange.Text = SSCommon.TryParseString(MainDataList.SchedData.CallSendWeeklyStart);
                        cmbEndRange.Text = SSCommon.TryParseString(MainDataList.SchedData.CallSendWeeklyEnd);
                        break;

                    case SSConst.MainPanel.ListContactOutput:
                        cmbStartRange.Text = SSCommon.TryParseString(MainDataList.SchedData.OutputWeeklyStart);
                        cmbEndRange.Text = SSCommon.TryParseString(MainDataList.SchedData.OutputWeeklyEnd);
                        break;

                    case SSConst.MainPanel.ListRecordingSetting:
                        cmbStartRange.Text = SSCommon.TryParseString(MainDataList.SchedData.RecWeeklyStart);
                        cmbEndRange.Text = SSCommon.TryParseString(MainDataList.SchedData.RecWeeklyEnd);
                        break;

                    case SSConst.MainPanel.ListChimeSetting:
                        cmbStartRange.Text = SSCommon.TryParseString(MainDataList.SchedData.ChimeWeeklyStart);
                        cmbEndRange.Text = SSCommon.TryParseString(MainDataList.SchedData.ChimeWeeklyEnd);
                        break;

                    case SSConst.MainPanel.ListScheduleTransfer:
                        cmbStartRange.Text = SSCommon.TryParseString(MainDataList.SchedData.TransWeeklyStart);
                        cmbEndRange.Text = SSCommon.TryParseString(MainDataList.SchedData.TransWeeklyEnd);
                        break;

                    case SSConst.MainPanel.ListCallRestriction:
                        cmbStartRange.Text = SSCommon.TryParseString(MainDataList.SchedData.CallRestrictionWeeklyStart);
                        cmbEndRange.Text = SSCommon.TryParseString(MainDataList.SchedData.CallRestrictionWeeklyEnd);
                        break;

                    case SSConst.MainPanel.ListCardUnlockSchedule:
                        cmbStartRange.Text = SSCommon.TryParseString(MainDataList.SchedData.CardUnlockWeeklyStart);
                        cmbEndRange.Text = SSCommon.TryParseString(MainDataList.SchedData.CardUnlockWeeklyEnd);
                        break;
                    default:
                        cmbStartRange.SelectedIndex = -1;
                        cmbEndRange.SelectedIndex = -1;
                        break;
                }

                // Button Init
                this.btnAllSelect.Click += new System.EventHandler(this.btnAllSelect_Click);
                // Handlers are attached only after the controls are filled, so the setup above
                // runs without them.
                this.btnAllRelease.Click += new System.EventHandler(this.btnAllRelease_Click);
                this.btnExe.Click += new System.EventHandler(this.btnExe_Click);
                this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

                // Resize Event
                this.ResizeBegin += new System.EventHandler(this.ScheduleSelect_ResizeBegin);
                // ResizeBegin and ResizeEnd fire once per drag, not on every intermediate size as
                // Resize does, so the layout is recomputed only when the drag finishes.
                this.ResizeEnd += new System.EventHandler(this.ScheduleSelect_ResizeEnd);

                // Grid Event
                this.gdSchedule.Click += new System.EventHandler(this.gdSchedule.BaseGrid_SelectClick);
                // Click and check handling of the grid comes from BaseGrid's own handlers.
                this.gdSchedule.CellChecked += new RowColEventHandler(this.gdSchedule.BaseGrid_CellChecked);

                // Grid Style - Process After Add Event - called when switch to later lang
                gdSchedule.SetColsTextAlign();

                // Control Text 変更
                SSCommon.SetControlText(Controls, Name);

                SSCommon.WriteLog("Debug::ScheduleSelect::" + MethodBase.GetCurrentMethod().Name + "::END  ");

            }
            catch (Exception excep)
            {
                // Errors in setup are reported with this class and method name; the constructor
                // then returns normally.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, excep);
            }
        }

        /// <summary>
        ///  InitializeGrid
        /// </summary>
        private void InitializeGrid()
        {
            try
            {
                // Header
                gdSchedule.Rows.Count = ROWS_COUNT;
                gdSchedule.Rows.Fixed = ROWS_FIEXD;
                gdSchedule.Cols.Count = COLS_COUNT;
                gdSchedule.Cols.Fixed = COLS_FIEXD;

                gdSchedule.Cols[COL_SELECT].Name = "CONS_SELECT";
                gdSchedule.Cols[COL_WEEK].Name = "DLG_SCHEDULE_WEEK";

                // Set Caption - use Code5
                gdSchedule.SetData(ROW_TITLE, COL_SELECT, MainDataList.HeaderCaptions["CONS_SELECT"].Code5);
                // Header captions come from the Code5 field of each header entry.
                gdSchedule.SetData(ROW_TITLE, COL_WEEK, MainDataList.HeaderCaptions["DLG_SCHEDULE_WEEK"].Code5);

                // Set Width - set per 1 column only ( width is based on header's width )
                gdSchedule.Cols[COL_SELECT].Width = MainDataList.HeaderStyles["CONS_SELECT"].Width;
                // Column widths come from the shared header styles; the constructor sums them to
                // size the form.
                gdSchedule.Cols[COL_WEEK].Width = MainDataList.HeaderStyles["DLG_SCHEDULE_WEEK"].Width;

                // Set Back Color of Headers
                gdSchedule.Rows[ROW_TITLE].StyleNew.BackColor = SSConst.m_TitleGridColor;
                // The select column gets the editable color, while the header row and weekday
                // column get the title color.
                gdSchedule.Cols[COL_SELECT].StyleNew.BackColor = SSConst.m_ColorEditable;
                gdSchedule.Cols[COL_WEEK].StyleNew.BackColor = SSConst.m_TitleGridColor;

                this.lblgdTitle.BackColor = SSConst.m_TitleGridColor;

                // Set Edit Anchor
                for (int i = 0; i < gdSchedule.Cols.Count; i++)
                {
                    // Every column except column 0 (COL_SELECT) is made read-only, so only the
                    // checkbox column can be edited.
                    if (i != 0)
                    {
                        gdSchedule.Cols[i].AllowEditing = false;
                    }
                }

                // A bool data type makes the select column draw as checkboxes, whose state
                // GetCellCheck reads in btnExe_Click.
                gdSchedule.Cols[COL_SELECT].DataType = typeof(bool);

                // Set Week Row (Contents)
                {
                    // Day i goes to row i + 1 (after the one fixed row), and its label is looked
                    // up in DayOfTheWeek2 by the string "0" to "6". btnExe_Click relies on this
                    // same row-to-index mapping when it writes back.
                    for (int i = 0; i < 7; i++)
                    {
                        gdSchedule.Rows.Add();
                        gdSchedule.SetData(gdSchedule.Rows.Count - 1, COL_WEEK, ComboBoxItems.DayOfTheWeek2[SSCommon.TryParseString(i)]);

                        // Modes without a case here leave every checkbox unset.
                        switch (m_SelMode)
                        {
                            case SSConst.MainPanel.ListCallSend:
                                gdSchedule.SetData(gdSchedule.Rows.Count - 1, COL_SELECT, MainDataList.SchedData.CallSendWeekly[i]);
                                break;

                            case SSConst.MainPanel.ListContactOutput:
                                gdSchedule.SetData(gdSchedule.Rows.Count - 1, COL_SELECT, MainDataList.SchedData.OutputWeekly[i]);
                                break;

                            case SSConst.MainPanel.ListRecordingSetting:
                                gdSchedule.SetData(gdSchedule.Rows.Count - 1, COL_SELECT, MainDataList.SchedData.RecWeekly[i]);
                                break;

                            case SSConst.MainPanel.ListChimeSetting:
                                gdSchedule.SetData(gdSchedule.Rows.Count - 1, COL_SELECT, MainDataList.SchedData.ChimeWeekly[i]);
                                break;

                            case SSConst.MainPanel.ListScheduleTransfer:
                                gdSchedule.SetData(gdSchedule.Rows.Count - 1, COL_SELECT, MainDataList.SchedData.TransWeekly[i]);
                                break;

                            case SSConst.MainPanel.ListCallRestriction:
                                gdSchedule.SetData(gdSchedule.Rows.Count - 1, COL_SELECT, MainDataList.SchedData.CallRestrictionWeekly[i]);
                                break;

                            case SSConst.MainPanel.ListCardUnlockSchedule:
                                gdSchedule.SetData(gdSchedule.Rows.Count - 1, COL_SELECT, MainDataList.SchedData.CardUnlockWeekly[i]);
                                break;
                        }
                    }
                }

            }
            catch (Exception excep)
            {
                // A failure partway through leaves the grid with whatever rows were already added.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, excep);
            }
        }

        /// <summary>
        ///  InitializeFontAndLabelText
        /// </summary>
        private void InitializeFontAndLabelText()
        {
            try
            {
                // ------ Font ------
                {
                    lblTitle.Font = new Font(SSCommon.g_DefaultFont, 14.25f, FontStyle.Bold);

                    lblSelectWeek.Font = new Font(SSCommon.g_DefaultFont, 9.0f);
                    lblgdTitle.Font = new Font(SSCommon.g_DefaultFont, 11.25f, FontStyle.Bold);
                    // Style 0 of the grid is the common style that other grid styles derive from.
                    gdSchedule.Styles[0].Font = new Font(SSCommon.g_DefaultFont, 9.0f);      // Common Font Style for Grids
                    lblSelectRange.Font = new Font(SSCommon.g_DefaultFont, 9.0f);
                    cmbStartRange.Font = new Font(SSCommon.g_DefaultFont, 9.0f);
                    cmbEndRange.Font = new Font(SSCommon.g_DefaultFont, 9.0f);
                    lblRange.Font = new Font(SSCommon.g_DefaultFont, 9.0f);

                    btnCancel.Font = new Font(SSCommon.g_DefaultFont, 9.0f);
                    btnExe.Font = new Font(SSCommon.g_DefaultFont, 9.0f);
                    btnAllSelect.Font = new Font(SSCommon.g_DefaultFont, 9.0f);
                    btnAllRelease.Font = new Font(SSCommon.g_DefaultFont, 9.0f);

                    lblInputRequired.Font = new Font(SSCommon.g_DefaultFont, 9.0f);
                }

                lblTitle.Text = SSConstLanguage.LanguageData.SelScheduleLblDisplayTitle;
                lblSelectWeek.Text = SSConstLanguage.LanguageData.SelScheduleLblText_1;
                lblgdTitle.Text = SSConstLanguage.LanguageData.SelScheduleLblList;
                // The "[ReplaceString]" placeholder becomes the range maximum, such as "3" in the
                // three-entry modes.
                lblSelectRange.Text = SSConstLanguage.LanguageData.SelScheduleLblText_2.Replace("[ReplaceString]", SSCommon.TryParseString(m_ScheduleMax));
                lblRange.Text = SSCommon.g_ADD_RANGE;
                btnCancel.Text = SSConstLanguage.LanguageData.DlgCommonBtnCancel;
                btnExe.Text = SSConstLanguage.LanguageData.DlgCommonBtnOK;
                btnAllSelect.Text = SSConstLanguage.LanguageData.DlgCommonBtnBulkSelect;
                btnAllRelease.Text = SSConstLanguage.LanguageData.DlgCommonBtnBulkRelease;
                lblInputRequired.Text = SSConstLanguage.LanguageData.DlgGridInputRequired;

                // Horizontal gap in pixels between the start combo, the separator and the end
                // combo.
                int metrics = 15;

                // 時間範囲
                int cmbStartEndX = cmbStartRange.Location.X + cmbStartRange.Width;
                int cmbStartEndY = lblRange.Location.Y;

                // With the designer layout, the start combo at X 23 and 40 wide ends at 63, so the
                // separator moves to X 78 and keeps its own Y.
                lblRange.Location = new Point(cmbStartEndX + metrics, cmbStartEndY);

                // 開始 - 終了
                int lblRangeX = lblRange.Location.X + lblRange.Width;
                int lblRangeY = cmbEndRange.Location.Y;

                // Must follow the separator move because it reads the separator's new X. With an
                // 11 px separator the end combo lands at 78 + 11 + 15 = 104.
                cmbEndRange.Location = new Point(lblRangeX + metrics, lblRangeY);

            }
            catch (Exception excep)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, excep);
            }
        }

        /// <summary>
        /// ScheduleSelect Resize Begin 変更開始時生成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScheduleSelect_ResizeBegin(object sender, EventArgs e)
        {
            try
            {
                //　表示制御を停止します
                SuspendLayout();

                // Form Size
                m_Height = Height;
                m_Width = Width;
            }
            catch (Exception excep)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, excep);
            }
        }

        /// <summary>
        /// ScheduleSelect_ResizeEnd 変更終了時生成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScheduleSelect_ResizeEnd(object sender, EventArgs e)
        {
            try
            {
                // Execute only change event for the first time be RESIZED
                if (m_Width != Width || m_Height != Height)
                {
                    // GRID_WIDTH = max ( "Grid" width,  "Title" width )
                    {
                        int maxWidth;
                        int gridCalcWidth;

                        maxWidth = (int)lblgdTitle.CreateGraphics().MeasureString(lblgdTitle.Text, lblgdTitle.Font).Width + 10;
                        gridCalcWidth = 0;

                        for (int i = 0; i < gdSchedule.Cols.Count; i++)
                        {
                            if (gdSchedule.Cols[i].Visible)
                            {
                                gridCalcWidth += gdSchedule.Cols[i].Width + 1;
                            }
                        }

                        // Full Grid Width + Scroll Bar Width
                        m_GRID_WIDTH = Math.Max(gridCalcWidth, maxWidth + (lblInputRequired.Width * 2)) + m_ScrollBarWidth;
                    }

                    {
                        // Adjust form size - WIDTH +
                        Screen screenActual;

                        screenActual = Screen.FromControl(this);

                        // Minimum width is m_GRID_WIDTH plus the 40 px margin plus the grid's X;
                        // with m_GRID_WIDTH 157 and X 19 that is 216.
                        if (Width < m_GRID_WIDTH + 40 + gdSchedule.Location.X)
                        {
                            Width = m_GRID_WIDTH + 40 + gdSchedule.Location.X;
                        }

                        // The screen clamp runs after the minimum, so when both cannot hold, the
                        // screen edge wins.
                        if (this.Width > screenActual.Bounds.Width - (this.Location.X - screenActual.Bounds.Left))
                        {
                            this.Width = screenActual.Bounds.Width - (this.Location.X - screenActual.Bounds.Left);
                        }

                        // Minimum height is grid Y + 80 + button height + horizontal scroll bar
                        // height + 100 + 8; with the designer values and no horizontal bar, 110 +
                        // 80 + 40 + 0 + 100 + 8 = 338.
                        if (this.Height < gdSchedule.Location.Y + 80 + btnExe.Height + m_ScrollBarHeight + 100 + 8)
                        {
                            this.Height = gdSchedule.Location.Y + 80 + btnExe.Height + m_ScrollBarHeight + 100 + 8;

                            // The bottom-of-screen clamp is applied only when the height was just
                            // raised to the minimum.
                            if (this.Height > screenActual.Bounds.Height - (this.Location.Y - screenActual.Bounds.Top))
                            {
                                this.Height = screenActual.Bounds.Height - (this.Location.Y - screenActual.Bounds.Top);
                            }
                        }
                    }

                    // X属性の設定 ### Set X properties
                    {
                        // ------ rect_Box Depends on (win_Width) ------
                        {
                            // Same right-margin rules as in the constructor, now applied to the
                            // width the user chose.
                            Rect2.Size = new Size(this.Width - Rect2.Location.X - 40, Rect2.Size.Height);
                        }

                        // ------ Title Depends on (win_Width) ------
                        {
                            lblTitle.Size = new Size(this.Width - lblTitle.Location.X - 40 - TITLE_WIDTH_DIFF, lblTitle.Size.Height);

                        }


                        // ------ Grid_Width Depends on (win_Width) ------
                        {
                            // 40 is right margin
                            gdSchedule.SetGridSize(this.Width - gdSchedule.Location.X - 40 - m_ScrollBarWidth, this.Height - gdSchedule.Location.Y - m_BottomDiff);
                            // The header label is resized after SetGridSize because it reads the
                            // grid's new width.
                            lblgdTitle.Size = new Size(gdSchedule.Width - m_ScrollBarWidth, lblgdTitle.Height);
                        }
                    }
                }
                //　表示制御を再開します
                ResumeLayout();
                //　表示を再描写します
                Rect2.Refresh();
                // 再表示
                Invalidate();
                //レイアウトを再開
                PerformLayout();
            }
            catch (Exception excep)
            {
                // If an exception skips ResumeLayout, layout stays suspended until the next
                // resize.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, excep);
            }
        }

        /// <summary>
        /// Grid クリック時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gdSchedule_Click(object sender, EventArgs e)
        {
            try
            {
                if (SSCommon.g_CheckClick == true)
                {
                    // If click Check Cell, do not check this row
                    SSCommon.g_CheckClick = false;
                    return;
                }

                int rowIdx;
                int colIdx;
                bool defaultFlag = false;

                rowIdx = gdSchedule.MouseRow;
                colIdx = gdSchedule.MouseCol;

                if (rowIdx < 0 || colIdx < 0)
                {
                    return;
                }

                if (gdSchedule.Rows.Count > gdSchedule.Rows.Fixed)
                {

                    if (gdSchedule.GetCellCheck(rowIdx, COL_SELECT) == C1.Win.C1FlexGrid.CheckEnum.Checked)
                    {
                        defaultFlag = true;
                    }
                    else
                    {
                        defaultFlag = false;
                    }

                    defaultFlag = (defaultFlag) ? false : true;
                    // check
                    gdSchedule.SetData(rowIdx, COL_SELECT, defaultFlag);
                }
            }
            catch (Exception excep)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, excep);
            }
        }

        /// <summary>
        /// Cancel 時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.No;

                this.Close();
            }
            catch (Exception excep)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, excep);
            }
        }

        /// <summary>
        /// OK 時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExe_Click(object sender, EventArgs e)
        {
            try
            {
                // Both values are parsed from the combos' displayed text.
                int startRange = SSCommon.TryParseInt32(cmbStartRange.Text);
                int endRange = SSCommon.TryParseInt32(cmbEndRange.Text);

                // For example, start 5 and end 3 show the range warning and return; start 3 and
                // end 3 is accepted.
                if (startRange > endRange)
                {
                    SSCommon.MessageWarning(MessageCommon.MsgComErrRange);
                    return;
                }

                SSCommon.ZeroFillFormat(1, 2);

                // Row index minus Rows.Fixed gives the day index: with one fixed row, rows 1 to 7
                // map to entries 0 to 6, matching how InitializeGrid filled them.
                for (int index = gdSchedule.Rows.Fixed; index < gdSchedule.Rows.Count; index++)
                {
                    bool boolSel = false;
                    // Check successful at first
                    if (gdSchedule.GetCellCheck(index, COL_SELECT) == C1.Win.C1FlexGrid.CheckEnum.Checked)
                    {
                        boolSel = true;
                    }
                    else
                    {
                        boolSel = false;
                    }

                    // Modes without a case store no weekday flags here.
                    switch (m_SelMode)
                    {
                        case SSConst.MainPanel.ListCallSend:
                            MainDataList.SchedData.CallSendWeekly[index - gdSchedule.Rows.Fixed] = boolSel;
                            break;

                        case SSConst.MainPanel.ListContactOutput:
                            MainDataList.SchedData.OutputWeekly[index - gdSchedule.Rows.Fixed] = boolSel;
                            break;

                        case SSConst.MainPanel.ListRecordingSetting:
                            MainDataList.SchedData.RecWeekly[index - gdSchedule.Rows.Fixed] = boolSel;
                            break;

                        case SSConst.MainPanel.ListChimeSetting:
                            MainDataList.SchedData.ChimeWeekly[index - gdSchedule.Rows.Fixed] = boolSel;
                            break;

                        case SSConst.MainPanel.ListScheduleTransfer:
                            MainDataList.SchedData.TransWeekly[index - gdSchedule.Rows.Fixed] = boolSel;
                            break;

                        case SSConst.MainPanel.ListCallRestriction:
                            MainDataList.SchedData.CallRestrictionWeekly[index - gdSchedule.Rows.Fixed] = boolSel;
                            break;

                        case SSConst.MainPanel.ListCardUnlockSchedule:
                            MainDataList.SchedData.CardUnlockWeekly[index - gdSchedule.Rows.Fixed] = boolSel;
                            break;
                    }
                }

                // Start and end are stored only after all weekday flags are written, for the same
                // modes.
                switch (m_SelMode)
                {
                    case SSConst.MainPanel.ListCallSend:
                        MainDataList.SchedData.CallSendWeeklyStart = startRange;
                        MainDataList.SchedData.CallSendWeeklyEnd = endRange;
                        break;

                    case SSConst.MainPanel.ListContactOutput:
                        MainDataList.SchedData.OutputWeeklyStart = startRange;
                        MainDataList.SchedData.OutputWeeklyEnd = endRange;
                        break;

                    case SSConst.MainPanel.ListRecordingSetting:
                        MainDataList.SchedData.RecWeeklyStart = startRange;
                        MainDataList.SchedData.RecWeeklyEnd = endRange;
                        break;

                    case SSConst.MainPanel.ListChimeSetting:
                        MainDataList.SchedData.ChimeWeeklyStart = startRange;
                        MainDataList.SchedData.ChimeWeeklyEnd = endRange;
                        break;

                    case SSConst.MainPanel.ListScheduleTransfer:
                        MainDataList.SchedData.TransWeeklyStart = startRange;
                        MainDataList.SchedData.TransWeeklyEnd = endRange;
                        break;

                    case SSConst.MainPanel.ListCallRestriction:
                        MainDataList.SchedData.CallRestrictionWeeklyStart = startRange;
                        MainDataList.SchedData.CallRestrictionWeeklyEnd = endRange;
                        break;

                    case SSConst.MainPanel.ListCardUnlockSchedule:
                        MainDataList.SchedData.CardUnlockWeeklyStart = startRange;
                        MainDataList.SchedData.CardUnlockWeeklyEnd = endRange;
                        break;
                }

                // Setting DialogResult to OK is what tells the caller the shared data was updated.
                this.DialogResult = DialogResult.OK;

                this.Close();
            }
            catch (Exception excep)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, excep);
            }
        }


        /// <summary>
        /// Enable All フラグ一括選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAllSelect_Click(object sender, EventArgs e)
        {
            try
            {
                for (int index = gdSchedule.Rows.Fixed; index < gdSchedule.Rows.Count; index++)
                {
                    gdSchedule.SetData(index, COL_SELECT, true);
                }
            }
            catch (Exception excep)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, excep);
            }
        }

        /// <summary>
        /// Disable All フラグ一括解除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAllRelease_Click(object sender, EventArgs e)
        {
            try
            {
                for (int index = gdSchedule.Rows.Fixed; index < gdSchedule.Rows.Count; index++)
                {
                    gdSchedule.SetData(index, COL_SELECT, false);
                }
            }
            catch (Exception excep)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, excep);
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleSelect));
            this.Rect2 = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.lblTitle = new Label();
            this.gdSchedule = new BaseGrid();
            this.btnCancel = new QuaviLin.Controls.IxButton();
            this.btnExe = new QuaviLin.Controls.IxButton();
            this.lblgdTitle = new Label();
            this.lblSelectWeek = new Label();
            this.btnAllRelease = new QuaviLin.Controls.IxButton();
            this.btnAllSelect = new QuaviLin.Controls.IxButton();
            this.lblSelectRange = new Label();
            this.cmbStartRange = new BaseComboBoxNoEdit();
            this.cmbEndRange = new BaseComboBoxNoEdit();
            this.lblRange = new Label();
            this.lblInputRequired = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.gdSchedule)).BeginInit();
            this.SuspendLayout();
            // 
            // Rect2
            // 
            this.Rect2.BorderColor = Color.DarkOrange;
            this.Rect2.BorderWidth = 2;
            this.Rect2.Location = new Point(18, 8);
            this.Rect2.Name = "Rect2";
            this.Rect2.Size = new Size(547, 48);
            // 
            // shapeContainer1
            // 
            this.shapeContainer1.Location = new Point(0, 0);
            this.shapeContainer1.Margin = new Padding(0);
            this.shapeContainer1.Name = "shapeContainer1";
            this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.Rect2});
            this.shapeContainer1.Size = new Size(584, 491);
            this.shapeContainer1.TabIndex = 0;
            this.shapeContainer1.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new Font("MS UI Gothic", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.Location = new Point(19, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(545, 46);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "週間ｽｹｼﾞｭｰﾙ表示設定";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // gdSchedule
            // 
            this.gdSchedule.AllowDragging = AllowDraggingEnum.None;
            this.gdSchedule.AllowFiltering = true;
            this.gdSchedule.AllowMerging = AllowMergingEnum.Custom;
            this.gdSchedule.AutoClipboard = true;
            this.gdSchedule.ClipboardCopyWithHide = false;
            this.gdSchedule.ClipboardCopyWithZeroWidth = true;
            this.gdSchedule.ColumnInfo = "0,0,0,0,0,90,Columns:";
            this.gdSchedule.DrawMode = DrawModeEnum.OwnerDraw;
            this.gdSchedule.Font = new Font("MS UI Gothic", 9F);
            this.gdSchedule.KeyActionTab = KeyActionEnum.MoveAcrossOut;
            this.gdSchedule.Location = new Point(19, 110);
            this.gdSchedule.Name = "gdSchedule";
            this.gdSchedule.NullEmptyString = ";";
            this.gdSchedule.Rows.Count = 0;
            this.gdSchedule.Rows.DefaultSize = 18;
            this.gdSchedule.Rows.Fixed = 0;
            this.gdSchedule.ScrollBars = ScrollBars.Vertical;
            this.gdSchedule.ScrollOptions = ScrollFlags.DelayedScroll;
            this.gdSchedule.Size = new Size(545, 221);
            this.gdSchedule.StyleInfo = resources.GetString("gdSchedule.StyleInfo");
            this.gdSchedule.TabIndex = 5;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.Location = new Point(465, 431);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(95, 40);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnExe
            // 
            this.btnExe.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnExe.BackColor = Color.Transparent;
            this.btnExe.Location = new Point(364, 431);
            this.btnExe.Name = "btnExe";
            this.btnExe.Size = new Size(95, 40);
            this.btnExe.TabIndex = 12;
            this.btnExe.Text = "OK";
            this.btnExe.UseVisualStyleBackColor = false;
            // 
            // lblgdTitle
            // 
            this.lblgdTitle.BackColor = Color.AliceBlue;
            this.lblgdTitle.BorderStyle = BorderStyle.FixedSingle;
            this.lblgdTitle.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblgdTitle.Location = new Point(19, 91);
            this.lblgdTitle.Margin = new Padding(0);
            this.lblgdTitle.Name = "lblgdTitle";
            this.lblgdTitle.Size = new Size(525, 20);
            this.lblgdTitle.TabIndex = 3;
            this.lblgdTitle.Text = "曜日ﾘｽﾄ";
            this.lblgdTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblSelectWeek
            // 
            this.lblSelectWeek.AutoSize = true;
            this.lblSelectWeek.Location = new Point(17, 69);
            this.lblSelectWeek.Name = "lblSelectWeek";
            this.lblSelectWeek.Size = new Size(208, 12);
            this.lblSelectWeek.TabIndex = 2;
            this.lblSelectWeek.Text = "1.表示する曜日を選択してください(複数可)";
            // 
            // btnAllRelease
            // 
            this.btnAllRelease.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnAllRelease.BackColor = Color.Transparent;
            this.btnAllRelease.Location = new Point(192, 337);
            this.btnAllRelease.Name = "btnAllRelease";
            this.btnAllRelease.Size = new Size(163, 23);
            this.btnAllRelease.TabIndex = 7;
            this.btnAllRelease.Text = "一括解除";
            this.btnAllRelease.UseVisualStyleBackColor = false;
            // 
            // btnAllSelect
            // 
            this.btnAllSelect.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnAllSelect.BackColor = Color.Transparent;
            this.btnAllSelect.Location = new Point(23, 337);
            this.btnAllSelect.Name = "btnAllSelect";
            this.btnAllSelect.Size = new Size(163, 23);
            this.btnAllSelect.TabIndex = 6;
            this.btnAllSelect.Text = "一括選択";
            this.btnAllSelect.UseVisualStyleBackColor = false;
            // 
            // lblSelectRange
            // 
            this.lblSelectRange.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lblSelectRange.AutoSize = true;
            this.lblSelectRange.Location = new Point(17, 378);
            this.lblSelectRange.Name = "lblSelectRange";
            this.lblSelectRange.Size = new Size(172, 12);
            this.lblSelectRange.TabIndex = 8;
            this.lblSelectRange.Text = "2.ｽｹｼﾞｭｰﾙの表示範囲(1-12の間)";
            // 
            // cmbStartRange
            // 
            this.cmbStartRange.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.cmbStartRange.BackColor = Color.White;
            this.cmbStartRange.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbStartRange.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbStartRange.FormattingEnabled = true;
            this.cmbStartRange.KeyName = "";
            this.cmbStartRange.Location = new Point(23, 405);
            this.cmbStartRange.Name = "cmbStartRange";
            this.cmbStartRange.Size = new Size(40, 20);
            this.cmbStartRange.TabIndex = 9;
            // 
            // cmbEndRange
            // 
            this.cmbEndRange.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.cmbEndRange.BackColor = Color.White;
            this.cmbEndRange.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbEndRange.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbEndRange.FormattingEnabled = true;
            this.cmbEndRange.KeyName = "";
            this.cmbEndRange.Location = new Point(106, 405);
            this.cmbEndRange.Name = "cmbEndRange";
            this.cmbEndRange.Size = new Size(40, 20);
            this.cmbEndRange.TabIndex = 11;
            // 
            // lblRange
            // 
            this.lblRange.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lblRange.AutoSize = true;
            this.lblRange.Location = new Point(79, 408);
            this.lblRange.Name = "lblRange";
            this.lblRange.Size = new Size(11, 12);
            this.lblRange.TabIndex = 10;
            this.lblRange.Text = "-";
            // 
            // lblInputRequired
            // 
            this.lblInputRequired.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblInputRequired.AutoSize = true;
            this.lblInputRequired.BackColor = Color.Transparent;
            this.lblInputRequired.ForeColor = Color.Red;
            this.lblInputRequired.Location = new Point(467, 97);
            this.lblInputRequired.Name = "lblInputRequired";
            this.lblInputRequired.Size = new Size(35, 12);
            this.lblInputRequired.TabIndex = 4;
            this.lblInputRequired.Text = "label1";
            this.lblInputRequired.Visible = false;
            // 
            // ScheduleSelect
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.LightYellow;
            this.ClientSize = new Size(584, 491);
            this.Controls.Add(this.lblInputRequired);
            this.Controls.Add(this.lblRange);
            this.Controls.Add(this.cmbEndRange);
            this.Controls.Add(this.cmbStartRange);
            this.Controls.Add(this.lblSelectRange);
            this.Controls.Add(this.btnAllRelease);
            this.Controls.Add(this.btnAllSelect);
            this.Controls.Add(this.lblSelectWeek);
            this.Controls.Add(this.lblgdTitle);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnExe);
            this.Controls.Add(this.gdSchedule);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.shapeContainer1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ScheduleSelect";
            this.Text = "ScheduleSelect";
            ((System.ComponentModel.ISupportInitialize)(this.gdSchedule)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
