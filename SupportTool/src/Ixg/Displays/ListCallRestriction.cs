/*
 * Windows Forms list screen that edits, for each terminal able to take call restrictions, a
 * restriction kind, a thumbnail-use flag and a weekly schedule, all in one C1FlexGrid row. At
 * startup the screen reads the master, restriction header, restriction detail, thumbnail and
 * terminal tables into memory. It then expands each enabled weekday's template columns into three
 * time ranges, each holding six callee-room slots plus start and end hour and minute, and writes
 * one page of terminals into the grid. The filter panel pages through terminals, jumps to a
 * terminal number or weekday, and opens the schedule dialog, which rebuilds the columns when
 * confirmed. Grid buttons pick callee rooms and preview thumbnails. DoSave validates edited rows,
 * compacts and sorts their ranges, writes headers, then details, then master rows in one
 * transaction, and reloads the grid.
 */
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using DravoDex.Net.System.Collections;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Controls;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Displays;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Dialogs;
using static SupportTool.Ixg.Models.ThumbnailDataCommon;
using SupportTool.Sql;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SupportTool.Ixg.Displays
{
	/// <summary>
	/// The first six _EField members stay usable as column indexes because every weekday column
	/// after them is either inserted or removed. Weekday columns are always addressed by name
	/// instead; for example SG_CALL_RESTRICTION_WEEKLY_SCHED_MON_ROOM_NO_CD_2_3 is Monday, range 2,
	/// callee slot 3.
	/// </summary>
	public class ListCallRestriction : IxgListBase
	{
		/// <summary>
		/// One terminal row of the screen: the terminal record plus the TOU_NO_CD and ROOM_NO_CD
		/// join built from its ROOM_ID, which feed both the sort in _DataLoad and the first grid
		/// columns.
		/// </summary>
		private class ListItem : ListItemBase
		{
			public M_TERM Term { get; }
			public TouRoomJoinInfo<M_TERM> TouRoom { get; }
			public ListItem(M_TERM term)
			{
				TouRoom = new TouRoomJoinInfo<M_TERM>(term, term.ROOM_ID);
				Term = term;
			}

		}
		/// <summary>
		/// Snapshot of one callee slot. _HasInputErr uses it to spot missing or duplicate rooms
		/// within a range, and GridValueShaping uses it to hold one range's rooms while two ranges
		/// swap.
		/// </summary>
		private class CalleeRoomItem
		{
            public int CalleeRoomRange { get; set; }
			public string TouNoCd { get; set; }
			public string RoomNoCd { get; set; }
			public int ThumbnailNo { get; set; }
		}

		/// <summary>
		/// Pairs a restriction header with the detail rows DoSave builds for it, so the key
		/// assigned when the header is inserted can be carried into its details before they are
		/// written.
		/// </summary>
		private class CallRestrictionItem
		{
            public T_SG_CALL_RESTRICTION CallRestriction { get; set; }
			public List<T_SG_CALL_RESTRICTION_DET> CallRestrictionDetList { get; set; }

			public CallRestrictionItem()
			{
                CallRestriction = new T_SG_CALL_RESTRICTION();
                CallRestrictionDetList = new List<T_SG_CALL_RESTRICTION_DET>();
            }
		}

		/// <summary>
		/// Index of the single select panel part registered in SelectPanelParamInit.
		/// </summary>
		private enum _ESelectPanel
		{
			MAIN = 0,
		}

		/// <summary>
		/// Index 0 addresses both the jump combo and, in FilterOnButtonClick, the term-number text
		/// box.
		/// </summary>
		private enum _EFilterComboBoxIndex
		{
			Jump = 0,
		}

		/// <summary>
		/// Names are the day token placed into column names. Enum.GetName turns a day number 0..6
		/// (DAY_KBN or a schedule key) into one of them, so the member order must match those
		/// numbers.
		/// </summary>
		private enum _EDayOfTheWeek
		{
			SUN,
            MON,
			TUE,
			WED,
			THR,
			FRI,
			SAT
        }

		/// <summary>
		/// Read only by the switch in CreateCalleeRoomCol for values 0..4, so the first five
		/// members must keep the order in which a slot's five columns are inserted.
		/// </summary>
		private enum _EKeyNameChange
		{
			SG_CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_ROOM_NO_CD,
            SG_CALL_RESTRICTION_WEEKLY_SCHED_ROOM_NM_BTN,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_THUMBNAIL_FILE_NAME,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_THUMBNAIL_PREVIEW,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_START_H,
            SG_CALL_RESTRICTION_WEEKLY_SCHED_START_M,
            SG_CALL_RESTRICTION_WEEKLY_SCHED_END_H,
            SG_CALL_RESTRICTION_WEEKLY_SCHED_END_M
        }

        /// <summary>
        /// The names become the grid's initial columns in order, so each member's integer value is
        /// its starting column index. Each nine-member weekday group is a template that
        /// CreateCalleeRoom copies per range and slot and then removes.
        /// </summary>
        private enum _EField
		{
            SG_CALL_RESTRICTION_TOU_NO_CD,
            SG_CALL_RESTRICTION_ROOM_NO_CD,
            SG_CALL_RESTRICTION_TERM_NM,
            SG_CALL_RESTRICTION_TERM_NO_CD,
            SG_CALL_RESTRICTION,
            SG_CALL_RESTRICTION_THUMBNAIL_USE_KBN,

			SG_CALL_RESTRICTION_WEEKLY_SCHED_SUN_TOU_NO_CD,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_SUN_ROOM_NO_CD,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_SUN_ROOM_NM_BTN,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_SUN_THUMBNAIL_FILE_NAME,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_SUN_THUMBNAIL_PREVIEW,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_SUN_START_H,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_SUN_START_M,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_SUN_END_H,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_SUN_END_M,

			SG_CALL_RESTRICTION_WEEKLY_SCHED_MON_TOU_NO_CD,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_MON_ROOM_NO_CD,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_MON_ROOM_NM_BTN,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_MON_THUMBNAIL_FILE_NAME,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_MON_THUMBNAIL_PREVIEW,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_MON_START_H,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_MON_START_M,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_MON_END_H,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_MON_END_M,

			SG_CALL_RESTRICTION_WEEKLY_SCHED_TUE_TOU_NO_CD,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_TUE_ROOM_NO_CD,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_TUE_ROOM_NM_BTN,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_TUE_THUMBNAIL_FILE_NAME,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_TUE_THUMBNAIL_PREVIEW,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_TUE_START_H,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_TUE_START_M,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_TUE_END_H,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_TUE_END_M,

			SG_CALL_RESTRICTION_WEEKLY_SCHED_WED_TOU_NO_CD,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_WED_ROOM_NO_CD,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_WED_ROOM_NM_BTN,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_WED_THUMBNAIL_FILE_NAME,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_WED_THUMBNAIL_PREVIEW,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_WED_START_H,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_WED_START_M,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_WED_END_H,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_WED_END_M,

			SG_CALL_RESTRICTION_WEEKLY_SCHED_THR_TOU_NO_CD,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_THR_ROOM_NO_CD,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_THR_ROOM_NM_BTN,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_THR_THUMBNAIL_FILE_NAME,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_THR_THUMBNAIL_PREVIEW,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_THR_START_H,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_THR_START_M,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_THR_END_H,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_THR_END_M,

			SG_CALL_RESTRICTION_WEEKLY_SCHED_FRI_TOU_NO_CD,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_FRI_ROOM_NO_CD,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_FRI_ROOM_NM_BTN,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_FRI_THUMBNAIL_FILE_NAME,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_FRI_THUMBNAIL_PREVIEW,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_FRI_START_H,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_FRI_START_M,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_FRI_END_H,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_FRI_END_M,

			SG_CALL_RESTRICTION_WEEKLY_SCHED_SAT_TOU_NO_CD,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_SAT_ROOM_NO_CD,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_SAT_ROOM_NM_BTN,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_SAT_THUMBNAIL_FILE_NAME,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_SAT_THUMBNAIL_PREVIEW,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_SAT_START_H,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_SAT_START_M,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_SAT_END_H,
			SG_CALL_RESTRICTION_WEEKLY_SCHED_SAT_END_M
		}

		/// <summary>
		/// Placeholder replaced by an _EDayOfTheWeek name to turn a template below into a real
		/// column-name prefix.
		/// </summary>
		private const string DAY_OF_THE_WEEK_REPLACE = "[XXX]";

        /// <summary>
        /// Room templates get "_range_slot" appended and time templates "_range", e.g. START_H for
        /// Tuesday range 3 becomes SG_CALL_RESTRICTION_WEEKLY_SCHED_TUE_START_H_3.
        /// </summary>
        private const string CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD = "SG_CALL_RESTRICTION_WEEKLY_SCHED_[XXX]_TOU_NO_CD";
		private const string CALL_RESTRICTION_WEEKLY_SCHED_ROOM_NO_CD = "SG_CALL_RESTRICTION_WEEKLY_SCHED_[XXX]_ROOM_NO_CD";
		private const string CALL_RESTRICTION_WEEKLY_SCHED_ROOM_NM_BTN = "SG_CALL_RESTRICTION_WEEKLY_SCHED_[XXX]_ROOM_NM_BTN";
		private const string CALL_RESTRICTION_WEEKLY_SCHED_THUMBNAIL_FILE_NAME = "SG_CALL_RESTRICTION_WEEKLY_SCHED_[XXX]_THUMBNAIL_FILE_NAME";
		private const string CALL_RESTRICTION_WEEKLY_SCHED_THUMBNAIL_PREVIEW = "SG_CALL_RESTRICTION_WEEKLY_SCHED_[XXX]_THUMBNAIL_PREVIEW";
		private const string CALL_RESTRICTION_WEEKLY_SCHED_START_H = "SG_CALL_RESTRICTION_WEEKLY_SCHED_[XXX]_START_H";
		private const string CALL_RESTRICTION_WEEKLY_SCHED_START_M = "SG_CALL_RESTRICTION_WEEKLY_SCHED_[XXX]_START_M";
		private const string CALL_RESTRICTION_WEEKLY_SCHED_END_H = "SG_CALL_RESTRICTION_WEEKLY_SCHED_[XXX]_END_H";
		private const string CALL_RESTRICTION_WEEKLY_SCHED_END_M = "SG_CALL_RESTRICTION_WEEKLY_SCHED_[XXX]_END_M";

		/// <summary>
		/// Name fragments used with Contains and Replace to go from a clicked button column to its
		/// sibling columns in the same slot.
		/// </summary>
		private const string TOU_NO_CD = "TOU_NO_CD";
        private const string ROOM_NO_CD = "ROOM_NO_CD";
        private const string ROOM_NM_BTN = "ROOM_NM_BTN";
        private const string THUMBNAIL_FILE_NAME = "THUMBNAIL_FILE_NAME";
		private const string THUMBNAIL_PREVIEW = "THUMBNAIL_PREVIEW";

		/// <summary>
		/// A weekday has ranges 1..3 and each range has callee slots 1..6. A slot takes five
		/// columns and a range four time columns, so one enabled day adds 3 × (6 × 5 + 4) = 102
		/// columns.
		/// </summary>
		private const int _dispNoMinIndex = 1;
		private const int _dispNoMaxIndex = 3;
		private const int _calleeRoomMinIndex = 1;
		private const int _calleeRoomMaxIndex = 6;
		private const int _CALLEE_COl_NUM = 5;
		private const int _SCHEDULE_TIME_COl_NUM = 4;

		/// <summary>
		/// _dispTermList is the page shown in the grid. _allTermList holds every eligible terminal
		/// in display order, and paging slices it.
		/// </summary>
		private List<ListItem> _dispTermList { get; set; } = new List<ListItem>();
		private List<ListItem> _allTermList { get; set; } = new List<ListItem>();

		/// <summary>
		/// Tables as last read from the database. They are the old side of the save comparison and
		/// the reference for edit colouring.
		/// </summary>
		private List<M_SG> _oldSgList;
		private List<T_SG_CALL_RESTRICTION> _oldSgCallRestrictionList;
		private List<T_SG_CALL_RESTRICTION_DET> _oldSgCallRestrictionDetList;
		private IReadOnlyList<ThumbnailInfo> _comboBoxThumbnailList;
		/// <summary>
		/// Position in _allTermList of the first terminal on the current page.
		/// </summary>
		private int _displayRowStartIndex;
		/// <summary>
		/// Visible range numbers from the schedule settings. Ranges outside them keep zero-width
		/// columns that still hold loaded data.
		/// </summary>
		private int _dispNoFromIndex;
		private int _dispNoToIndex;
		/// <summary>
		/// Enabled weekday name to day number, filled by _GridSetup from the weekly schedule flags.
		/// </summary>
		private Dictionary<string, int> _dayOfTheWeekDic;
		private IxgSelectPanelPartsCallRestriction _filter;
		/// <summary>
		/// Jump combo value to the column name that FilterOnComboBoxSelectedValueChanging scrolls
		/// to.
		/// </summary>
		private Dictionary<int, string> _cmbJumpKeyName;
		/// <summary>
		/// Only read, so the jump combo is set to entry 0 whenever it is filled.
		/// </summary>
		private int _cmbBoxJumpDefaulutSelectedIndex;

		/// <summary>
		/// The steps must run in this order. Data must be loaded before rows can be written,
		/// columns must exist before the jump combo reads header text and builds column names, and
		/// the select panel must exist before button states are set.
		/// </summary>
		public ListCallRestriction(SQLiteConnection sqlConn)
		{
            try
            {
                InitializeComponent();

                SupportTool.Ixg.Controls.ControlExtensions.FontInit(this);

                _DataLoad(sqlConn);

                this.gdBase.BeginUpdate();

                _GridSetup(true);

                SelectPanelParamInit();

                _GridDataSetup();

                // Registers the thumbnail-use checkbox handler and the row status callback that
                // colours thumbnail cells.
                _GridSetupComplete(gdBase, null, new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate>
                {
                    { (int)_EField.SG_CALL_RESTRICTION_THUMBNAIL_USE_KBN, _OnThumbnailUseKbnChanged }
                }, _Grid_RowCellsStatusUpdate);

				ChangeRowPrevNextButtonEnabled();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                this.gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// Reads every table this screen needs in full. It keeps only terminals whose device kind
        /// allows call restriction details, then takes the first page of terminals.
        /// </summary>
        private void _DataLoad(DbConnection sqlConn)
		{
			_oldSgList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_SG>(sqlConn, null, null, null);
			_oldSgCallRestrictionList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_SG_CALL_RESTRICTION>(sqlConn, null, null, null);
			_oldSgCallRestrictionDetList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_SG_CALL_RESTRICTION_DET>(sqlConn, null, null, null);
			_comboBoxThumbnailList = NorveviaDbEntityLight.SelectFetchToNewInstances<ThumbnailInfo>(sqlConn, null, null, null);
			_allTermList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, null, null, null)
					.Where(x => Device.CanSgCallRestrictionDet((QuaviLin.IxgConsts.EDeviceKbn)x.TERM_KBN))
					.Select(x => new ListItem(x))
					.ToList();
            // Sorts by TOU_NO_CD, then by ROOM_NO_CD as a number, then by terminal number. Room
            // codes "2" and "10" sort as 2 before 10, and a code that does not parse sorts last
            // through int.MaxValue.
            _allTermList = _allTermList.OrderBy(x => x.TouRoom.TOU_NO_CD).ThenBy(x => int.TryParse(x.TouRoom.ROOM_NO_CD, out var i) ? i : int.MaxValue).ThenBy(x => x.Term.TERM_NO_CD).ToList();

			// Always returns to the first page, including after the schedule dialog reloads the
			// data.
			_displayRowStartIndex = 0;
			var dispIntervalNum = MainDataList.SupportData.iTerminal_Disp_interval;
			_dispTermList = _allTermList.Take(dispIntervalNum).ToList();
		}

		/// <summary>
		/// Builds all grid columns from the current schedule settings. isStartUp is true only for
		/// the first build, so the button-click handler is attached once even though the schedule
		/// dialog rebuilds the columns.
		/// </summary>
		private void _GridSetup(bool isStartUp)
		{
			gdBase.RowsColsSetup(Enum.GetNames(typeof(_EField)), 4);

            // Combo keys are parsed to int, so the restriction kind cell holds an int that DoSave
            // later parses back.
            gdBase.ColumnDataMapSet(gdBase.Cols[(int)_EField.SG_CALL_RESTRICTION], ComboBoxItems.Get("CMB_CALL_RESTRICTION").ToDictionary(x => int.Parse(x.Key), y => y.Value), true);

			// These values decide which ranges CreateCalleeRoom hides, and which ones validation,
			// colouring and slot compaction visit.
			_dispNoFromIndex = MainDataList.SchedData.CallRestrictionWeeklyStart;
			_dispNoToIndex = MainDataList.SchedData.CallRestrictionWeeklyEnd;
			_dayOfTheWeekDic = new Dictionary<string, int>();
			// Only days whose flag is true get columns. Each day number is stored under its enum
			// name so column names can be built from it.
			foreach (KeyValuePair<int, bool> dicWeek in MainDataList.SchedData.CallRestrictionWeekly)
			{
				if (dicWeek.Value)
				{
					_dayOfTheWeekDic.Add(Enum.GetName(typeof(_EDayOfTheWeek), dicWeek.Key), dicWeek.Key);
				}
			}

			CreateCalleeRoom();

			if (isStartUp)
			{
				gdBase.ButtonCellClick += _Grid_OnButtonCellClick;
			}
		}

		/// <summary>
		/// For each enabled day, inserts the three ranges' slot and time columns after that day's
		/// template block and appends the range number to header row 2. It then drops every
		/// template block and zero-widths ranges outside the visible span.
		/// </summary>
		private void CreateCalleeRoom()
		{
			foreach (KeyValuePair<string, int> dayOfTheWeek in this._dayOfTheWeekDic)
			{
				for (int dispNoIndex = _dispNoMinIndex; dispNoIndex <= _dispNoMaxIndex; dispNoIndex++)
				{
					// Range 1 is inserted after the template END_M column, and each later range
					// after the previous range's END_M, so ranges end up in order 1, 2, 3.
					int calleeRoomAddColIndex = GetCalleeRoomAddColIndex(dayOfTheWeek.Key, dispNoIndex);

					for (int j = _calleeRoomMinIndex; j <= _calleeRoomMaxIndex; j++)
					{
						// calleeRoomAddColIndex is advanced by reference, so the time columns land
						// right after slot 6.
						CreateCalleeRoomCol(dayOfTheWeek.Key, dispNoIndex, j, ref calleeRoomAddColIndex);
					}

					CreateTimeCol(dayOfTheWeek.Key, dispNoIndex, calleeRoomAddColIndex);

					// Covers the range from slot 1's TOU_NO_CD to its END_M, so every column of
					// range 2 gets "02" appended to its row-2 header.
					int start = gdBase.Cols[CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD.Replace(DAY_OF_THE_WEEK_REPLACE, dayOfTheWeek.Key) + "_" + dispNoIndex.ToString() + "_" + 1].Index;
					int end = gdBase.Cols[CALL_RESTRICTION_WEEKLY_SCHED_END_M.Replace(DAY_OF_THE_WEEK_REPLACE, dayOfTheWeek.Key) + "_" + dispNoIndex.ToString()].Index;
                    for (int i = start; i <= end; i++)
                    {
                        ChangeColTitle(dispNoIndex.ToString("00"), 2, i);
                    }
				}
			}

			// Runs for all seven days, not just enabled ones, so days without schedule flags end
			// up with no columns at all.
			foreach (string dayOfTheWeek in Enum.GetNames(typeof(_EDayOfTheWeek)))
			{
				RemoveBaseCol(dayOfTheWeek);
			}

			// Hidden ranges keep their columns at zero width, so data loading and saving by name
			// still find them.
			for (int dispNoIndex = _dispNoMinIndex; dispNoIndex <= _dispNoMaxIndex; dispNoIndex++)
			{
				if (dispNoIndex < _dispNoFromIndex || dispNoIndex > _dispNoToIndex)
				{
					foreach (KeyValuePair<string, int> dayOfTheWeek in this._dayOfTheWeekDic)
					{
                        for (int calleeRoomIndex = 1; calleeRoomIndex <= 6; calleeRoomIndex++)
                        {
							gdBase.Cols[CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD, dayOfTheWeek.Key, dispNoIndex, calleeRoomIndex)].Width = 0;
							gdBase.Cols[CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_ROOM_NO_CD, dayOfTheWeek.Key, dispNoIndex, calleeRoomIndex)].Width = 0;
							gdBase.Cols[CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_ROOM_NM_BTN, dayOfTheWeek.Key, dispNoIndex, calleeRoomIndex)].Width = 0;
							gdBase.Cols[CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_THUMBNAIL_FILE_NAME, dayOfTheWeek.Key, dispNoIndex, calleeRoomIndex)].Width = 0;
							gdBase.Cols[CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_THUMBNAIL_PREVIEW, dayOfTheWeek.Key, dispNoIndex, calleeRoomIndex)].Width = 0;
						}

						gdBase.Cols[CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_START_H, dayOfTheWeek.Key, dispNoIndex)].Width = 0;
						gdBase.Cols[CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_START_M, dayOfTheWeek.Key, dispNoIndex)].Width = 0;
						gdBase.Cols[CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_END_H, dayOfTheWeek.Key, dispNoIndex)].Width = 0;
						gdBase.Cols[CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_END_M, dayOfTheWeek.Key, dispNoIndex)].Width = 0;
					}
				}
			}
        }

		/// <summary>
		/// Returns the insert position for a range. For range 1 on MON it is the index of template
		/// SG_CALL_RESTRICTION_WEEKLY_SCHED_MON_END_M plus one; for range 2 it is the index of
		/// ..._MON_END_M_1 plus one.
		/// </summary>
		private int GetCalleeRoomAddColIndex(string dayOfTheWeek, int dispNoIndex)
		{
			string key = CALL_RESTRICTION_WEEKLY_SCHED_END_M.Replace(DAY_OF_THE_WEEK_REPLACE, dayOfTheWeek);
			if (dispNoIndex > _dispNoMinIndex)
			{
				key = key + "_" + (dispNoIndex - 1).ToString();
			}

			return gdBase.Cols[key].Index + 1;
		}

		/// <summary>
		/// Inserts one slot's five columns in _EKeyNameChange order: TOU_NO_CD, ROOM_NO_CD, the
		/// room select button, the thumbnail combo and the preview button. Only the two code
		/// columns get the title colour, and only the two buttons are made non-editable.
		/// </summary>
		private void CreateCalleeRoomCol(string dayOfTheWeek, int dispNoIndex, int calleeRoomIndex, ref int calleeRoomAddColIndex)
        {
            for (int i = 0; i <= _CALLEE_COl_NUM - 1; i++)
            {
				bool isGridButton = false;
				bool isColTitle = true;
                string addColKey = string.Empty;

				switch (i)
				{
					case (int)_EKeyNameChange.SG_CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD:
						addColKey = CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD.Replace(DAY_OF_THE_WEEK_REPLACE, dayOfTheWeek);
						break;
					case (int)_EKeyNameChange.SG_CALL_RESTRICTION_WEEKLY_SCHED_ROOM_NO_CD:
						addColKey = CALL_RESTRICTION_WEEKLY_SCHED_ROOM_NO_CD.Replace(DAY_OF_THE_WEEK_REPLACE, dayOfTheWeek);
                        break;
					case (int)_EKeyNameChange.SG_CALL_RESTRICTION_WEEKLY_SCHED_ROOM_NM_BTN:
						addColKey = CALL_RESTRICTION_WEEKLY_SCHED_ROOM_NM_BTN.Replace(DAY_OF_THE_WEEK_REPLACE, dayOfTheWeek);
						isColTitle = false;
						isGridButton = true;
						break;
					case (int)_EKeyNameChange.SG_CALL_RESTRICTION_WEEKLY_SCHED_THUMBNAIL_FILE_NAME:
						addColKey = CALL_RESTRICTION_WEEKLY_SCHED_THUMBNAIL_FILE_NAME.Replace(DAY_OF_THE_WEEK_REPLACE, dayOfTheWeek);
						isColTitle = false;
						break;
					case (int)_EKeyNameChange.SG_CALL_RESTRICTION_WEEKLY_SCHED_THUMBNAIL_PREVIEW:
						addColKey = CALL_RESTRICTION_WEEKLY_SCHED_THUMBNAIL_PREVIEW.Replace(DAY_OF_THE_WEEK_REPLACE, dayOfTheWeek);
						isColTitle = false;
						isGridButton = true;
						break;
				}

				// The thumbnail file column is neither titled nor a button, so it stays editable;
				// its combo list is set per cell in _GridDataSetup.
				AddRoomCol(dispNoIndex, calleeRoomIndex, calleeRoomAddColIndex, addColKey, isColTitle, isGridButton);

				calleeRoomAddColIndex++;
			}
		}

		/// <summary>
		/// Inserts start hour, start minute, end hour and end minute for one range, each with a
		/// combo whose keys equal their display text, taken from the shared hour and minute period
		/// lists.
		/// </summary>
		private void CreateTimeCol(string dayOfTheWeek, int dispNoIndex, int addColIndex)
		{
			var comboBoxItemsHourPeriodDic = new Dictionary<string, string>();
			foreach (object hour in ComboBoxItems.HourPeriod)
			{
				comboBoxItemsHourPeriodDic.Add(hour.ToString(), hour.ToString());
			}

			var comboBoxItemsMinutePeriodDic = new Dictionary<string, string>();
			foreach (object minute in ComboBoxItems.MinutePeriod)
			{
				comboBoxItemsMinutePeriodDic.Add(minute.ToString(), minute.ToString());
			}

			Dictionary <string, string> time = new Dictionary<string, string>();

			for (int i = 0; i <= _SCHEDULE_TIME_COl_NUM - 1; i++)
			{
				string addColKey = string.Empty;

				switch (i)
				{
					case 0:
						addColKey = CALL_RESTRICTION_WEEKLY_SCHED_START_H.Replace(DAY_OF_THE_WEEK_REPLACE, dayOfTheWeek);
						time = comboBoxItemsHourPeriodDic;
						break;
                    case 1:
						addColKey = CALL_RESTRICTION_WEEKLY_SCHED_START_M.Replace(DAY_OF_THE_WEEK_REPLACE, dayOfTheWeek);
						time = comboBoxItemsMinutePeriodDic;
						break;
					case 2:
						addColKey = CALL_RESTRICTION_WEEKLY_SCHED_END_H.Replace(DAY_OF_THE_WEEK_REPLACE, dayOfTheWeek);
						time = comboBoxItemsHourPeriodDic;
						break;
					case 3:
						addColKey = CALL_RESTRICTION_WEEKLY_SCHED_END_M.Replace(DAY_OF_THE_WEEK_REPLACE, dayOfTheWeek);
						time = comboBoxItemsMinutePeriodDic;
						break;
				}

				AddTimeCol(dispNoIndex, addColIndex, addColKey, time);

				addColIndex++;
			}
		}

		/// <summary>
		/// Inserts a column, initialises it under the day-specific template name, and then renames
		/// it with the range and slot suffix. Header row 3 gets the slot number appended. Button
		/// columns cannot be edited, sorted or filtered.
		/// </summary>
		private void AddRoomCol(int dispNoIndex, int calleeRoomIndex, int addColIndex, string addColKey, bool titleGridColor, bool gridButton)
		{
			Column addCol = gdBase.Cols.Insert(addColIndex);
			// Until ChangeColName runs, the new column carries the template name; the template
			// column itself is removed later by RemoveBaseCol.
			gdBase.IxColumnInit(addCol, addColKey);
			ChangeColName(dispNoIndex, addCol.Index, calleeRoomIndex);
			gdBase.SetData(3, addCol.Index, gdBase.GetData(3, addCol.Index) + calleeRoomIndex.ToString());

			if (titleGridColor)
			{
				addCol.StyleNew.BackColor = SSConst.m_TitleGridColor;
			}

			if (gridButton)
			{
				addCol.AllowEditing = false;
				addCol.AllowSorting = false;
				addCol.AllowFiltering = AllowFiltering.None;

				// The name test picks the button caption. Any other button column gets no editor
				// here.
				if (addColKey.Contains(ROOM_NM_BTN))
				{
					addCol.Editor = new GridButton()
					{
						Text = SSConstLanguage.LanguageData.Get("BTN_SELECT")
					};
				}
				else if (addColKey.Contains(THUMBNAIL_PREVIEW))
				{
					addCol.Editor = new GridButton()
					{
						Text = SSConstLanguage.LanguageData.DtlCommonBtnPreview
					};
				}
			}
		}

		/// <summary>
		/// Same as AddRoomCol for a time column, but the name gets only the range suffix and the
		/// column gets the hour or minute combo.
		/// </summary>
		private void AddTimeCol(int dispNoIndex, int addColIndex, string addColKey, Dictionary<string, string> time)
		{
			Column addCol = gdBase.Cols.Insert(addColIndex);
			gdBase.IxColumnInit(addCol, addColKey);
			ChangeColName(dispNoIndex, addCol.Index);
			gdBase.ColumnDataMapSet(gdBase.Cols[addCol.Index], time, true);
		}

		/// <summary>
		/// Appends "_range" to the column name, e.g. ..._START_H becomes ..._START_H_2.
		/// </summary>
		private void ChangeColName(int dispNoIndex, int colIndex)
		{
			Column col = gdBase.Cols[colIndex];
			col.Name = col.Name + "_" + dispNoIndex.ToString();
		}

		/// <summary>
		/// Appends "_range_slot", e.g. ..._TOU_NO_CD becomes ..._TOU_NO_CD_2_5.
		/// </summary>
		private void ChangeColName(int dispNoIndex, int colIndex, int calleeRoomIndex)
		{
			Column col = gdBase.Cols[colIndex];
			col.Name = col.Name + "_" + dispNoIndex.ToString() + "_" + calleeRoomIndex.ToString();
        }

		/// <summary>
		/// Appends text to the header cell in row titleRow; CreateCalleeRoom passes the two-digit
		/// range number for row 2.
		/// </summary>
		private void ChangeColTitle(string dispNoIndex, int titleRow, int colIndex)
		{
			Column col = gdBase.Cols[colIndex];
			gdBase.SetData(titleRow, col.Index, gdBase.GetData(titleRow, col.Index) + dispNoIndex);
		}

		/// <summary>
		/// Removes the nine template columns that start at the day's TOU_NO_CD. They are contiguous
		/// because every inserted column went after the template END_M.
		/// </summary>
		private void RemoveBaseCol(string dayOfTheWeek)
		{
			gdBase.Cols.RemoveRange(gdBase.Cols[CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD.Replace(DAY_OF_THE_WEEK_REPLACE, dayOfTheWeek)].Index, 9);
		}

		/// <summary>
		/// Appends one row per terminal on the current page. It fills the fixed fields, sets every
		/// thumbnail cell's list of that terminal's images, copies each stored header and detail
		/// into its range and slot cells, and finally compacts filled slots to the left.
		/// </summary>
		private void _GridDataSetup()
		{
			foreach (var dispTerm in _dispTermList)
			{
				var row = gdBase.Rows.Add();
                // Throws if a displayed terminal has no master row, and the constructor or caller
                // then reports the error.
                var sgData = _oldSgList.First(x => x.TERM_ID == dispTerm.Term.TERM_ID);
				row[(int)_EField.SG_CALL_RESTRICTION_TOU_NO_CD] = dispTerm.TouRoom.TOU_NO_CD;
                row[(int)_EField.SG_CALL_RESTRICTION_ROOM_NO_CD] = dispTerm.TouRoom.ROOM_NO_CD;
                row[(int)_EField.SG_CALL_RESTRICTION_TERM_NM] = dispTerm.Term.TERM_NM;
				row[(int)_EField.SG_CALL_RESTRICTION_TERM_NO_CD] = dispTerm.Term.TERM_NO_CD;
				row[(int)_EField.SG_CALL_RESTRICTION] = sgData.CALL_RESTRICTION_KBN;
				// The flag is checked only when the stored value reads "1"; DoSave writes 1 or 2.
				CheckEnum check = sgData.CALL_RESTRICTION_THUMBNAIL_USE_KBN.ToString() == "1" ? CheckEnum.Checked : CheckEnum.Unchecked;
				gdBase.SetCellCheck(row.Index, (int)_EField.SG_CALL_RESTRICTION_THUMBNAIL_USE_KBN, check);

				// Headers of days that are not enabled are left out, since those days have no
				// columns.
				var callRestrictionList = _oldSgCallRestrictionList.Where(x => x.TERM_ID == dispTerm.Term.TERM_ID && _dayOfTheWeekDic.Values.Contains(x.DAY_KBN)).OrderBy(x => x.DAY_KBN).ThenBy(x => x.RANGE_KBN).ToList();

				// After template removal the first enabled day's range 1 slot 1 TOU_NO_CD sits at
				// column 6, so its thumbnail column is 9, which equals this enum value. Stepping
				// +5 per slot and +4 per range gives 9, 14, … 34, then 43 for range 2 slot 1.
				int addFormColIndex = (int)_EField.SG_CALL_RESTRICTION_WEEKLY_SCHED_SUN_THUMBNAIL_FILE_NAME;
				// Key 0 with empty text means no thumbnail. The terminal's images are keyed by
				// THUMBNAIL_NO, and a repeated number for one terminal would make ToDictionary
				// throw.
				var comboBoxItemThumbnailFileDic = new Dictionary<int, string>() { { 0, string.Empty } };
				comboBoxItemThumbnailFileDic.AddRange(
                    this._comboBoxThumbnailList.Where(x => x.TERM_ID == dispTerm.Term.TERM_ID).OrderBy(x => x.THUMBNAIL_NO)
                        .ToDictionary(x => x.THUMBNAIL_NO, y => y.THUMBNAIL_FILE_NAME_PATH));
				foreach (var dayOfTheWeek in this._dayOfTheWeekDic)
				{
					for (int dispNoIndex = _dispNoMinIndex; dispNoIndex <= _dispNoMaxIndex; dispNoIndex++)
					{
						for (int calleeRoomIndex = _calleeRoomMinIndex; calleeRoomIndex <= _calleeRoomMaxIndex; calleeRoomIndex++)
						{
							gdBase.CellDataMapSet(
								gdBase.GetCellRange(row.Index, addFormColIndex),
								comboBoxItemThumbnailFileDic, true);

							addFormColIndex = addFormColIndex + _CALLEE_COl_NUM;
						}
						// Skips the four time columns between the last slot of one range and the
						// first slot of the next.
						addFormColIndex = addFormColIndex + 4;
					}
				}

				foreach (var callRestriction in callRestrictionList)
				{
					// Each detail row goes to the slot named by its own RANGE_KBN within the
					// header's range.
					var callRestrictionDetList = _oldSgCallRestrictionDetList
						.Where(x => x.RESTRICTION_ID == callRestriction.RESTRICTION_ID).OrderBy(x => x.ROOM_ID).ToList();

					string dayOfTheWeek = Enum.GetName(typeof(_EDayOfTheWeek), callRestriction.DAY_KBN);

					foreach (var calleeRoom in callRestrictionDetList)
					{
						// A join built from the room ID alone, with no terminal, supplies the
						// callee's TOU_NO_CD and ROOM_NO_CD.
						var calleeRoomFromDataBase = new TouRoomJoinInfo<M_TERM>(null, calleeRoom.ROOM_ID);
                        row[CreateColName(
								CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD, dayOfTheWeek, callRestriction.RANGE_KBN, calleeRoom.RANGE_KBN)]
							= calleeRoomFromDataBase.TOU_NO_CD;

                        row[CreateColName(
								CALL_RESTRICTION_WEEKLY_SCHED_ROOM_NO_CD, dayOfTheWeek, callRestriction.RANGE_KBN, calleeRoom.RANGE_KBN)]
							= calleeRoomFromDataBase.ROOM_NO_CD;

                        row[CreateColName(
								CALL_RESTRICTION_WEEKLY_SCHED_THUMBNAIL_FILE_NAME, dayOfTheWeek, callRestriction.RANGE_KBN, calleeRoom.RANGE_KBN)]
							= calleeRoom.THUMBNAIL_NO;
					}

					// Times are stored as "hour:minute" and split at the colon into the hour and
					// minute combos.
					row[CreateColName(
							CALL_RESTRICTION_WEEKLY_SCHED_START_H, dayOfTheWeek, callRestriction.RANGE_KBN)]
							= callRestriction.START_TIME.Split(':')[0];
                    row[CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_START_M, dayOfTheWeek, callRestriction.RANGE_KBN)]
							= callRestriction.START_TIME.Split(':')[1];
                    row[CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_END_H, dayOfTheWeek, callRestriction.RANGE_KBN)]
							= callRestriction.END_TIME.Split(':')[0];
                    row[CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_END_M, dayOfTheWeek, callRestriction.RANGE_KBN)]
							= callRestriction.END_TIME.Split(':')[1];
				}
			}

			// false compacts every row's visible slots but does not move or sort ranges; that is
			// left to saving.
			GridValueShaping(false);
		}
        /// <summary>
        /// Builds a time column name, e.g. (START_H template, "WED", 1) gives
        /// SG_CALL_RESTRICTION_WEEKLY_SCHED_WED_START_H_1.
        /// </summary>
        private string CreateColName(string baseColName, string dayOfTheWeek, int rangeKbn) =>
	        baseColName.Replace(DAY_OF_THE_WEEK_REPLACE, dayOfTheWeek) + "_" + rangeKbn.ToString();

        /// <summary>
        /// Builds a slot column name, e.g. (TOU_NO_CD template, "WED", 1, 4) gives
        /// SG_CALL_RESTRICTION_WEEKLY_SCHED_WED_TOU_NO_CD_1_4.
        /// </summary>
        private string CreateColName(string baseColName, string dayOfTheWeek, int rangeKbn1, int rangeKbn2) =>
	        baseColName.Replace(DAY_OF_THE_WEEK_REPLACE, dayOfTheWeek) + "_" + rangeKbn1.ToString() + "_" +
	        rangeKbn2.ToString();

        private int GetColIndex(string baseColName, string dayOfTheWeek, int rangeKbn) =>
	        gdBase.Cols[CreateColName(baseColName, dayOfTheWeek, rangeKbn)].Index;

        private int GetColIndex(string baseColName, string dayOfTheWeek, int rangeKbn1, int rangeKbn2) =>
	        gdBase.Cols[CreateColName(baseColName, dayOfTheWeek, rangeKbn1, rangeKbn2)].Index;

		/// <summary>
		/// Rebuilds the rows in place after a save without touching the column layout.
		/// </summary>
		private void GridReload()
		{
			try
			{
				this.gdBase.BeginUpdate();

				// Removes exactly as many rows as the page list holds, starting at the first
				// non-fixed row.
				gdBase.Rows.RemoveRange(gdBase.Rows.Fixed, this._dispTermList.Count);

				_GridDataSetup();

				_GridSetupComplete(gdBase, null, new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate>
				{
					{ (int)_EField.SG_CALL_RESTRICTION_THUMBNAIL_USE_KBN, _OnThumbnailUseKbnChanged }
				}, _Grid_RowCellsStatusUpdate);
			}
			finally
			{
				this.gdBase.EndUpdate();
			}
		}

        /// <summary>
        /// Builds the filter panel with a term-number text box showing a thin-coloured prompt, the
        /// jump combo, and the button and combo handlers. It then registers the panel as the
        /// screen's only select panel part.
        /// </summary>
        private void SelectPanelParamInit()
		{
			_filter = new IxgSelectPanelPartsCallRestriction();
			BaseTextBoxNoEdit textBoxTermNo = _filter._textBoxList[0];
			textBoxTermNo.KeyName = "BI_NODE_NO";
			textBoxTermNo.Text = SSConstLanguage.LanguageData.DtlCmnTxtInputmsg.Replace("[ReplaceString]", SSConstLanguage.LanguageData.DtlCommonLblTermNo);
			textBoxTermNo.ForeColor = SSConst.m_ColorThin;

			SetCmbBoxJump();

			_filter.ButtonClick += FilterOnButtonClick;
			_filter.ComboBoxSelectedValueChanging += FilterOnComboBoxSelectedValueChanging;

			SelectPanelPartsList = new List<IxgSelectPanelPartsBase>
            {
                _filter
            };
        }

		/// <summary>
		/// Rebuilds the jump combo. Entry 0 jumps to the restriction kind column, and each enabled
		/// weekday, in the order of the shared weekday list, gets the next number and jumps to its
		/// slot 1 TOU_NO_CD in the first visible range.
		/// </summary>
		private void SetCmbBoxJump()
		{
			_cmbJumpKeyName = new Dictionary<int, string>();

			var cmbJump = new Dictionary<string, string>();

			int num = 0;
			_cmbJumpKeyName.Add(num, "SG_CALL_RESTRICTION");
			// Header row 2 of the restriction kind column supplies entry 0's text, so the columns
			// must already exist.
			cmbJump.Add(num.ToString(), gdBase.GetData(2, (int)_EField.SG_CALL_RESTRICTION).ToString());

			foreach (var dayOfTheWeek in ComboBoxItems.DayOfTheWeek2.Keys)
			{
				int dc = SSCommon.TryParseInt32(dayOfTheWeek);
				if (MainDataList.SchedData.CallRestrictionWeekly.ContainsKey(dc) && MainDataList.SchedData.CallRestrictionWeekly[dc])
				{
					num++;
					_cmbJumpKeyName.Add(num, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD, Enum.GetName(typeof(_EDayOfTheWeek), dc), _dispNoFromIndex, 1));
					cmbJump.Add(num.ToString(), ComboBoxItems.DayOfTheWeek2[dc.ToString()]);
				}
			}

            _filter.ComboBoxDataSourceSet((int)_EFilterComboBoxIndex.Jump, cmbJump);
            _filter.ComboBoxValueSet((int)_EFilterComboBoxIndex.Jump, _cmbBoxJumpDefaulutSelectedIndex.ToString());
		}

        /// <summary>
		/// 条件欄のボタン押下
		/// </summary>
		/// <param name="index">選択されたボタンのインデックス</param>
		private void FilterOnButtonClick(object sender, int index)
		{
			// Opens a read connection per click, and the finally block closes it whatever the
			// branch does.
			SQLiteConnection sqlConn = null;
			try
			{
				string searchTermNo = _filter.TextBoxTextGet((int)_EFilterComboBoxIndex.Jump);
				sqlConn = SQLCommon.ROpenDataBese();

				switch (index) {
					//前ボタン
					case (int)SSCommon.SelectButton.Prev:
						{
                            ChangeRow(sqlConn, SSCommon.SelectButton.Prev);
						}
						break;
					//次ボタン
					case (int)SSCommon.SelectButton.Next:
						{
							ChangeRow(sqlConn, SSCommon.SelectButton.Next);
						}
						break;
					case (int)SSCommon.SelectButton.Disp:
						{
							ChangeRow(sqlConn, SSCommon.SelectButton.Disp, searchTermNo);
						}
						break;
					case (int)SSCommon.SelectButton.Schedule:
						{
							// The jump handler is detached while the dialog runs and SetCmbBoxJump
							// may refill the combo, then reattached.
							_filter.ComboBoxSelectedValueChanging -= FilterOnComboBoxSelectedValueChanging;
							_ScheduleSelectDialogShow();
							_filter.ComboBoxSelectedValueChanging += FilterOnComboBoxSelectedValueChanging;
						}
						break;
				}
			}
			catch (Exception exp)
			{
				AppCommon.Logger.Error(exp);
				SSCommon.MessageError(exp.Message);
			}
			finally
			{
				SQLCommon.CloseDataBese(ref sqlConn);
			}
		}

		/// <summary>
		/// Moves the page for Prev, Next or a term-number search. When the page changes, the grid
		/// rows are rebuilt and each row's thumbnail cell status is refreshed, because this path
		/// does not call _GridSetupComplete.
		/// </summary>
		private void ChangeRow(SQLiteConnection sqlConn, SSCommon.SelectButton kind, string searchTermNo = "")
		{
			bool isRowChange = false;
			var pForm = (Parent)this.ParentForm;

			//前ボタン、次ボタン
			if ((int)SSCommon.SelectButton.Prev <= (int)kind && (int)kind <= (int)SSCommon.SelectButton.Next)
			{
				// The range test relies on Prev and Next being adjacent, with Prev the lower
				// value, in SelectButton.
				isRowChange = ChangeRowPrevNext(sqlConn, pForm, kind);
			}
			else if (kind == SSCommon.SelectButton.Disp)
			{
				isRowChange = ChangeRowDisp(sqlConn, pForm, searchTermNo);
            }

            if (isRowChange)
            {
                pForm.CreateDispChangeMessage();

                this.gdBase.BeginUpdate();
                this.gdBase.ResetAllColFilter();
                // Setting the count to the fixed row count drops every data row before they are
                // rebuilt.
                this.gdBase.Rows.Count = this.gdBase.Rows.Fixed;
                _GridDataSetup();
                for (var i = this.gdBase.Rows.Fixed; i < this.gdBase.Rows.Count; i++)
                {
                    _OnThumbnailUseKbnChanged(i, true);
                }

                ChangeRowPrevNextButtonEnabled();

                this.gdBase.EndUpdate();
                pForm.EndDispChangeMessage();
            }
        }

        /// <summary>
        /// Returns false without moving when the user cancels the save prompt. Prev clamps at 0,
        /// e.g. start 5 with interval 20 gives 0. Next is not clamped here; the button state keeps
        /// it from passing the end.
        /// </summary>
        private bool ChangeRowPrevNext(SQLiteConnection sqlConn, Parent pForm, SSCommon.SelectButton kind)
        {
            if (pForm.IsFinishSave(sqlConn) == DialogResult.Cancel)
            {
                return false;
            }

            var dispIntervalNum = MainDataList.SupportData.iTerminal_Disp_interval;
            if (kind == SSCommon.SelectButton.Prev)
            {
                _displayRowStartIndex = _displayRowStartIndex - dispIntervalNum < 0 ? 0 : _displayRowStartIndex - dispIntervalNum;
            }
            else
            {
                _displayRowStartIndex += dispIntervalNum;
            }

            _dispTermList.Clear();
            _dispTermList.AddRange(_allTermList.Skip(_displayRowStartIndex).Take(dispIntervalNum));
            return true;
        }

		/// <summary>
		/// Returns false when no reload is needed. That happens when the term is already on screen
		/// (it is selected and scrolled to), when it does not exist, when it is not in the eligible
		/// list, or when the save prompt is cancelled. Otherwise the new page starts at the
		/// searched terminal.
		/// </summary>
		private bool ChangeRowDisp(SQLiteConnection sqlConn, Parent pForm, string searchTermNo)
		{
			//指定された端末番号が、今画面に表示されている場合には、その行にｶｰｿﾙを合わせて、処理を終了
			for (int i = this.gdBase.Rows.Fixed; i < this.gdBase.Rows.Count; i++)
			{
				if (searchTermNo == SSCommon.TryParseString(this.gdBase.GetData(i, _EField.SG_CALL_RESTRICTION_TERM_NO_CD.ToString())) && this.gdBase.Rows[i].Visible)
				{
					this.gdBase.Select(i, (int)_EField.SG_CALL_RESTRICTION_TERM_NM, true);
					this.gdBase.TopRow = i;
					return false;
				}
			}

            // The database lookup tells a nonexistent term apart from one that exists but is not
            // eligible for this screen.
            var term = M_TERM.SelectFetchByTermNo(sqlConn, searchTermNo).FirstOrDefault();
            if (term == null)
			{
                SSCommon.MessageWarning(MessageCommon.MsgComWarTermNotFound);
                return false;
            }

            int index = this._allTermList.FindIndex(x => x.Term.TERM_NO_CD == searchTermNo);
			if (index >= 0)
			{
				//保存確認
				if (pForm.IsFinishSave(sqlConn) == DialogResult.Cancel)
				{
					return false;
				}

				//部屋情報の切り替え
				this._displayRowStartIndex = index;
				var dispIntervalNum = MainDataList.SupportData.iTerminal_Disp_interval;
				_dispTermList.Clear();
				_dispTermList.AddRange(_allTermList.Skip(index).Take(dispIntervalNum));
			}
			else
			{
				//許可されていない場合
				SSCommon.MessageWarning(MessageCommon.MsgComWarTermNotPermit);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Next is enabled only when a terminal lies beyond the current page. With 45 terminals and
		/// interval 20, start 20 gives 40 ≤ 44 (enabled) and start 40 gives 60 &gt; 44 (disabled).
		/// </summary>
		private void ChangeRowPrevNextButtonEnabled()
		{
			var filter = this.SelectPanelPartsList[(int)_ESelectPanel.MAIN];
			var prevButton = filter._buttonList[(int)SSCommon.SelectButton.Prev];
			var nextButton = filter._buttonList[(int)SSCommon.SelectButton.Next];
			int dispIntervalNum = MainDataList.SupportData.iTerminal_Disp_interval;
			prevButton.Enabled = _displayRowStartIndex > 0;
			nextButton.Enabled = _displayRowStartIndex + dispIntervalNum <= _allTermList.Count - 1;
		}

		/// <summary>
		/// Opens the schedule dialog after the save prompt. On OK it reloads the data and rebuilds
		/// columns, combo and rows from scratch, because the enabled days and visible ranges may
		/// have changed.
		/// </summary>
		private void _ScheduleSelectDialogShow()
		{
			SQLiteConnection sqlConn = null;

			try
			{
				sqlConn = SQLCommon.ROpenDataBese();
				var pForm = (Parent)this.ParentForm;

				// ｘボタンで閉じれるように編集済状態をキャッシュする
				var cache = SSCommon.g_EditFlag;

				// 保存を通知する
				var ret = pForm.IsFinishSave(sqlConn);
				if (ret == DialogResult.Cancel)
				{
					return;
				}
				// When the user declines saving but edits existed, the cached true is written back
				// so unsaved edits stay flagged.
				if (ret == DialogResult.No)
				{
					if (cache)
					{
						SSCommon.g_EditFlag = cache;  // 保存しないでスケジュールを開くことを伝える
					}
				}

				using (var frmSchedule = new SupportTool.Dialogs.ScheduleSelect(SSConst.MainPanel.ListCallRestriction))
				{
					//ヘルプが起動中だったら終了させる
					if (SSCommon.frmHelp != null)
					{
						SSCommon.frmHelp.Close();
					}

					DialogResult dialogResult = frmSchedule.ShowDialog();

					if (DialogResult.OK == dialogResult)
					{
						_DataLoad(sqlConn);

						this.gdBase.BeginUpdate();

						// Clearing all rows and columns lets _GridSetup lay the grid out again for
						// the new day and range settings.
						this.gdBase.Rows.Count = 0;
						this.gdBase.Cols.Count = 0;

						_GridSetup(false);

						this.gdBase.EndUpdate();

						// Runs after the columns are rebuilt, since it reads header text and
						// column names.
						SetCmbBoxJump();

                        _GridDataSetup();

                        _GridSetupComplete(gdBase, null, new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate>
                        {
                            { (int)_EField.SG_CALL_RESTRICTION_THUMBNAIL_USE_KBN, _OnThumbnailUseKbnChanged }
                        }, _Grid_RowCellsStatusUpdate);

						// Clears the edit flag only after a confirmed schedule change has rebuilt
						// the grid.
						SSCommon.g_EditFlag = false;	// スケジュールが保存できていれば info を保存済にしてよい
					}
				}
			}
			catch (Exception ex)
			{
				AppCommon.Logger.Error(ex, ex.Message);
				SSCommon.MessageError(ex.Message);
			}
			finally
			{
				SQLCommon.CloseDataBese(ref sqlConn);
			}
		}

		/// <summary>
		/// Scrolls the grid horizontally so the column mapped to the jump combo's value becomes the
		/// leftmost one; unknown values do nothing.
		/// </summary>
		private void FilterOnComboBoxSelectedValueChanging(object sender, int index, ref bool cancel, string oldValue, string newValue)
		{
			try
			{
				var val = SSCommon.TryParseInt32(_filter.ComboBoxValueGet((int)_EFilterComboBoxIndex.Jump));
				if (!_cmbJumpKeyName.ContainsKey(val))
				{
					return;
				}

				var keyName = _cmbJumpKeyName[val];

				gdBase.LeftCol = gdBase.Cols[keyName].Index;
			}
			catch (Exception ex)
			{
				AppCommon.Logger.Error(ex, ex.Message);
				SSCommon.MessageError(ex.Message);
			}
		}

		/// <summary>
		/// Colours one row's thumbnail cells for visible ranges. An unchecked thumbnail flag gives
		/// the uneditable colour and disabled preview buttons. A checked flag gives the editable
		/// colour when the cell matches the stored thumbnail number and the editing colour when it
		/// differs, e.g. stored 2 against grid 0.
		/// </summary>
		private void _Grid_RowCellsStatusUpdate(int rowIndex, int startcolIndex/*ignore*/)
		{
            try
			{
				bool editFlag = gdBase.GetCellCheck(rowIndex, (int)_EField.SG_CALL_RESTRICTION_THUMBNAIL_USE_KBN) == CheckEnum.Checked;
				// The row is matched to its terminal through the terminal number column.
				var termId = this._dispTermList.Find(x => x.Term.TERM_NO_CD == gdBase.GetData(rowIndex, (int)_EField.SG_CALL_RESTRICTION_TERM_NO_CD).ToString()).Term.TERM_ID;

				foreach (var dayOfTheWeek in _dayOfTheWeekDic)
				{
					for (int dispNoIndex = _dispNoFromIndex; dispNoIndex <= _dispNoToIndex; dispNoIndex++)
					{
						// The stored header for this terminal, day and range; the detail lookup
						// below uses it with the slot number to find the stored thumbnail.
						var oldSgCallRestriction = _oldSgCallRestrictionList
								.Where(x => x.TERM_ID == termId && x.DAY_KBN == dayOfTheWeek.Value && x.RANGE_KBN == dispNoIndex);
						for (int calleeRoomIndex = _calleeRoomMinIndex; calleeRoomIndex <= _calleeRoomMaxIndex; calleeRoomIndex++)
						{
							var oldSgCallRestrictionDet = _oldSgCallRestrictionDetList
									.Where(x => oldSgCallRestriction.Any(y => y.RESTRICTION_ID == x.RESTRICTION_ID) && x.RANGE_KBN == calleeRoomIndex)
									.FirstOrDefault();
							int thumbnailNoDB = oldSgCallRestrictionDet != null ? oldSgCallRestrictionDet.THUMBNAIL_NO : 0;
							var thumbnailNoGrid = gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_THUMBNAIL_FILE_NAME, dayOfTheWeek.Key, dispNoIndex, calleeRoomIndex));
							// An empty cell counts as 0, the same as "no thumbnail" in the combo
							// and as a missing stored detail.
							thumbnailNoGrid = thumbnailNoGrid != null ? thumbnailNoGrid : 0;

							var backColor = thumbnailNoDB == (int)thumbnailNoGrid ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
							gdBase.GetCellRange(rowIndex, GetColIndex(CALL_RESTRICTION_WEEKLY_SCHED_THUMBNAIL_FILE_NAME, dayOfTheWeek.Key, dispNoIndex, calleeRoomIndex)).StyleDisplay.BackColor = editFlag ? backColor : SSConst.m_ColorUnEditable;
							gdBase.CellsIsEnabledSet(rowIndex, GetColIndex(CALL_RESTRICTION_WEEKLY_SCHED_THUMBNAIL_PREVIEW, dayOfTheWeek.Key, dispNoIndex, calleeRoomIndex), editFlag);
						}
					}
				}
			}
			catch (Exception ex)
			{
				AppCommon.Logger.Error(ex, ex.Message);
				SSCommon.MessageError(ex.Message);
			}
		}

		/// <summary>
		/// Called when the thumbnail-use checkbox changes and from ChangeRow. It asks the grid to
		/// rerun the row status update, which is registered as _Grid_RowCellsStatusUpdate in
		/// _GridSetupComplete. Errors are only logged.
		/// </summary>
		private void _OnThumbnailUseKbnChanged(int rowIndex, bool cellStatusUpdate = true)
		{
			try
			{
				if (cellStatusUpdate)
				{
					// The start index is the first slot column; the status callback ignores it.
					gdBase.RowCellsStatusUpdate(rowIndex, (int)_EField.SG_CALL_RESTRICTION_WEEKLY_SCHED_SUN_TOU_NO_CD);
				}
			}
			catch (Exception ex)
			{
				AppCommon.Logger.Error(ex, ex.Message);
			}
		}

        /// <summary>
        /// Dispatches grid button clicks by column name: room select buttons open the room picker,
        /// and preview buttons show the slot's selected thumbnail.
        /// </summary>
        private void _Grid_OnButtonCellClick(object sender, RowColEventArgs e)
        {
            try
            {
                var colName = gdBase.Cols[e.Col].Name;

                // 部屋選択
                if (colName.Contains(ROOM_NM_BTN))
                {
                    DispSelectRoom(e.Row, e.Col);
                }
				else if (colName.Contains(THUMBNAIL_PREVIEW))
				{
                    // Swapping the name fragment finds the same slot's thumbnail combo, e.g.
                    // ..._MON_THUMBNAIL_PREVIEW_1_2 to ..._MON_THUMBNAIL_FILE_NAME_1_2.
                    var thumbnailFileColName = gdBase.Cols[e.Col].Name.Replace(THUMBNAIL_PREVIEW, THUMBNAIL_FILE_NAME);
					var thumbnailNo = gdBase.GetData(e.Row, thumbnailFileColName);
                    var termId = _dispTermList
                        .First(x => x.Term.TERM_NO_CD == gdBase.GetData(e.Row, 3).ToString()).Term.TERM_ID;
                    // Nothing opens when no thumbnail is chosen (null or 0).
                    if (thumbnailNo == null || (int)thumbnailNo <= 0)
                    {
                        return;
                    }

					using (var imagePreviewWindow = new Dialogs.ImagePreview(termId, (int)thumbnailNo))
					{
                        imagePreviewWindow.ShowDialog();
					}
				}
            }
            catch (Exception ex)
            {
	            AppCommon.Logger.Error(ex, ex.Message);
	            SSCommon.MessageError(ex.Message);
            }
        }

		/// <summary>
		/// Opens the room picker preloaded with the slot's current room and writes the choice back
		/// to the slot's TOU_NO_CD and ROOM_NO_CD cells. The row and the global edit flag are then
		/// marked as changed.
		/// </summary>
		private void DispSelectRoom(int rowIndex, int colIndex)
		{
            var colTouNoCd = gdBase.Cols[colIndex].Name.Replace(ROOM_NM_BTN, TOU_NO_CD);
            var colRoomNoCd = gdBase.Cols[colIndex].Name.Replace(ROOM_NM_BTN, ROOM_NO_CD);

			List<ManagementSelectDialog.RoomItem> roomItem = new List<ManagementSelectDialog.RoomItem>();
            roomItem.Add(new ManagementSelectDialog.RoomItem((string)gdBase.GetData(rowIndex, colTouNoCd), (string)gdBase.GetData(rowIndex, colRoomNoCd)));

            var termNoCd = gdBase.GetData(rowIndex, 3).ToString();
			using (var f = new ManagementSelectDialog(
				Dialogs.ManagementSelectRoomType.CALL_RESTRICTION_CALL_ROOM,
				roomItem, termNoCd, null, null))
			{
				_GuideHelpClose();
				if (f.ShowDialog() == DialogResult.OK)
				{
					// Both codes are cleared first, so confirming with no room selected empties
					// the slot. The slot's thumbnail cell is left as it was.
					gdBase.SetData(rowIndex, colTouNoCd, string.Empty);
					gdBase.SetData(rowIndex, colRoomNoCd, string.Empty);
					if (f.SelectItemList.Count > 0)
					{
						// 部屋情報セット
						gdBase.SetData(
                            rowIndex, colTouNoCd, f.SelectItemList[0].DS_MANAGEMENT_SELECT_TOU_NO_CD);
						gdBase.SetData(
                            rowIndex, colRoomNoCd, f.SelectItemList[0].DS_MANAGEMENT_SELECT_ROOM_NO_CD);
					}

					// 行変更セット
					gdBase.SetData(rowIndex, "EDIT_ROW", true);

					// 更新フラグ
					SSCommon.g_EditFlag = true;
					this.Refresh();
				}
			}
		}

		/// <summary>
		/// Returns false with errMsg set when validation fails. Otherwise it compacts and sorts the
		/// edited rows, writes everything in one transaction, re-reads the restriction tables and
		/// rebuilds the rows. Database errors are logged and rethrown.
		/// </summary>
		public override bool DoSave(SQLiteConnection sqlConn, ref string errMsg)
		{
			try
			{
				if (_HasInputErr(ref errMsg))
				{
					return false;
				}

				// Shaping runs before any values are read, so saved range and slot numbers follow
				// the compacted, sorted layout.
				GridValueShaping(true);

				SQLCommon.Transaction(sqlConn, (c, trans) =>
				{
					// The old side covers only terminals on the current page and enabled days, so
					// headers for other terminals or days stay out of both lists.
					var oldList = _oldSgCallRestrictionList.Where(x => _dispTermList.Any(y => y.Term.TERM_ID == x.TERM_ID) && _dayOfTheWeekDic.Values.Contains(x.DAY_KBN)).ToList();

					var oldGridList = _oldSgCallRestrictionDetList.Where(x => oldList.Any(y => y.RESTRICTION_ID == x.RESTRICTION_ID)).ToList();

					var oldSgList = _oldSgList.Where(x => _dispTermList.Any(y => y.Term.TERM_ID == x.TERM_ID)).ToList();

					var newList = new List<T_SG_CALL_RESTRICTION>();

					var callRestrictionList = new List<CallRestrictionItem>();

                    // The new master list starts from the same page's master records, whose
                    // restriction kind and thumbnail flag are overwritten per row below.
                    List<M_SG> m_sgList = new List<M_SG>(oldSgList);

					// Every displayed row is written here, not only rows marked EDIT_ROW.
					for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
					{
						var termId = _dispTermList.Find(x => x.Term.TERM_NO_CD == gdBase.GetData(i, (int)_EField.SG_CALL_RESTRICTION_TERM_NO_CD).ToString()).Term.TERM_ID;
						m_sgList.Find(x => x.TERM_ID == termId).CALL_RESTRICTION_KBN = SSCommon.TryParseInt32(gdBase.GetData(i, (int)_EField.SG_CALL_RESTRICTION).ToString());
                        var comboBoxBool = gdBase.GetCellCheck(i, (int)_EField.SG_CALL_RESTRICTION_THUMBNAIL_USE_KBN) == CheckEnum.Checked;
						m_sgList.Find(x => x.TERM_ID == termId).CALL_RESTRICTION_THUMBNAIL_USE_KBN = comboBoxBool ? 1 : 2;

						foreach (var dayOfTheWeek in this._dayOfTheWeekDic)
						{
                            // All three ranges are visited, hidden ones included; their columns
                            // still hold what was loaded, so hidden schedules are written back
                            // too.
                            for (int dispNoIndex = _dispNoMinIndex; dispNoIndex <= _dispNoMaxIndex; dispNoIndex++)
							{
								// A range is saved only when its start hour is set. Validation has
								// already required all four time fields whenever any of them is
								// filled.
								if (!string.IsNullOrEmpty(gdBase.GetData(i, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_START_H, dayOfTheWeek.Key, dispNoIndex))?.ToString() ?? string.Empty))
								{
									// Reusing the stored header for the same terminal, day and
									// range keeps its RESTRICTION_ID, so its details stay linked
									// to it.
									var sgCallRestriction = oldList
                                        .FirstOrDefault(x => x.TERM_ID == termId && x.DAY_KBN == dayOfTheWeek.Value && x.RANGE_KBN == dispNoIndex) ?? new T_SG_CALL_RESTRICTION();
									sgCallRestriction.TERM_ID = termId;
									sgCallRestriction.DAY_KBN = dayOfTheWeek.Value;
									sgCallRestriction.RANGE_KBN = dispNoIndex;
                                    sgCallRestriction.START_TIME = gdBase.GetData(i, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_START_H, dayOfTheWeek.Key, dispNoIndex)) + ":" + gdBase.GetData(i, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_START_M, dayOfTheWeek.Key, dispNoIndex));
									sgCallRestriction.END_TIME = gdBase.GetData(i, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_END_H, dayOfTheWeek.Key, dispNoIndex)) + ":" + gdBase.GetData(i, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_END_M, dayOfTheWeek.Key, dispNoIndex));

									newList.Add(sgCallRestriction);

									var calRestItem = new CallRestrictionItem
									{
                                        CallRestriction = sgCallRestriction,
                                    };

                                    for (int calleeRoomIndex = _calleeRoomMinIndex; calleeRoomIndex <= _calleeRoomMaxIndex; calleeRoomIndex++)
                                    {
                                        // A slot is saved only when its TOU_NO_CD is filled. The
                                        // room ID is found by TOU_NO_CD and then ROOM_NO_CD in the
                                        // shared room table, and First throws if the pair is
                                        // missing.
                                        if (!string.IsNullOrEmpty(gdBase.GetData(i, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD, dayOfTheWeek.Key, dispNoIndex, calleeRoomIndex))?.ToString() ?? string.Empty))
										{
											var roomId = SystemDataList.TouRoomDic.First(x => x.Key.TOU_NO_CD == gdBase.GetData(i, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD, dayOfTheWeek.Key, dispNoIndex, calleeRoomIndex)).ToString()).First(x => x.ROOM_NO_CD == gdBase.GetData(i, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_ROOM_NO_CD, dayOfTheWeek.Key, dispNoIndex, calleeRoomIndex)).ToString()).ROOM_ID;
											var thumbnailNo = gdBase.GetData(i, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_THUMBNAIL_FILE_NAME, dayOfTheWeek.Key, dispNoIndex, calleeRoomIndex));
											calRestItem.CallRestrictionDetList.Add(new T_SG_CALL_RESTRICTION_DET
											{
                                                RESTRICTION_ID = sgCallRestriction.RESTRICTION_ID,
												ROOM_ID = roomId,
												RANGE_KBN = calleeRoomIndex,
												THUMBNAIL_NO = thumbnailNo != null ? (int)thumbnailNo : 0
											});
										}
									}

                                    callRestrictionList.Add(calRestItem);
                                }
							}
						}
					}

					try
					{
						// Headers are written before details so newly inserted headers have keys
						// the details can refer to. The callback reads the key issued for the
						// entity it receives, rereads that header, and copies the key into the
						// item with the same terminal, day and range.
						NorveviaDbEntityLight.OldNewUpdate<T_SG_CALL_RESTRICTION>(sqlConn, oldList, newList, null, null, (conn, term) =>
						{
							var restrictionId = NorveviaDbEntityLight.InsertedSerialNoGet(term, sqlConn);
							var keyCallRestriction = NorveviaDbEntityLight.SelectFetchToNewInstances<T_SG_CALL_RESTRICTION>(sqlConn, null, null, null).First(x => x.RESTRICTION_ID == restrictionId);
							var index = callRestrictionList.FindIndex(x => x.CallRestriction.TERM_ID == keyCallRestriction.TERM_ID
                                && x.CallRestriction.DAY_KBN == keyCallRestriction.DAY_KBN && x.CallRestriction.RANGE_KBN == keyCallRestriction.RANGE_KBN);
							callRestrictionList[index].CallRestriction.RESTRICTION_ID = restrictionId;
						});

                        // Each detail's RESTRICTION_ID is refreshed from its owning item just
                        // before writing, which picks up keys assigned in the header callback.
                        NorveviaDbEntityLight.OldNewUpdate<T_SG_CALL_RESTRICTION_DET>(sqlConn, oldGridList, callRestrictionList.SelectMany(x => x.CallRestrictionDetList).Select(y =>
						{
							y.RESTRICTION_ID = callRestrictionList.Find(z => z.CallRestrictionDetList.Contains(y)).CallRestriction.RESTRICTION_ID;
							return y;
						}).ToList(), null, null, null);

						NorveviaDbEntityLight.OldNewUpdate<M_SG>(sqlConn, oldSgList, m_sgList, null, null, null);

						trans.Commit();
					}
					catch
					{
						// Any failure in the three writes rolls back all of them, and the
						// exception is rethrown to the caller.
						trans.Rollback();
						throw;
					}
				});

				// The restriction tables are re-read so colouring and the next save compare
				// against what was just written.
				_oldSgCallRestrictionList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_SG_CALL_RESTRICTION>(sqlConn, null, null, null);
				_oldSgCallRestrictionDetList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_SG_CALL_RESTRICTION_DET>(sqlConn, null, null, null);
				GridReload();

				return true;
			}
			catch (Exception ex)
			{
				AppCommon.Logger.Error(ex, ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Validates edited rows in the visible ranges, colours offending cells and returns true on
		/// any error. errMsg holds the message of the last error found. A first pass resets colours
		/// left by a previous run.
		/// </summary>
		private bool _HasInputErr(ref string errMsg)
		{
			try
			{
				var errFlag = false;

				//エラー表示のリセット
				for (int rowIndex = gdBase.Rows.Fixed; rowIndex < gdBase.Rows.Count; rowIndex++)
				{
					// Time cells go back to the editable colour unless they show the editing
					// colour, and slot code cells still in the error colour go back to the title
					// colour.
					if (Convert.ToBoolean(gdBase.GetData(rowIndex, "EDIT_ROW")))
					{
						foreach (var dayOfTheWeek in this._dayOfTheWeekDic)
						{
							for (int dispNoIndex = _dispNoFromIndex; dispNoIndex <= _dispNoToIndex; dispNoIndex++)
							{
								SetCellColorlEditable(rowIndex, GetColIndex(CALL_RESTRICTION_WEEKLY_SCHED_START_H, dayOfTheWeek.Key, dispNoIndex));
								SetCellColorlEditable(rowIndex, GetColIndex(CALL_RESTRICTION_WEEKLY_SCHED_START_M, dayOfTheWeek.Key, dispNoIndex));
								SetCellColorlEditable(rowIndex, GetColIndex(CALL_RESTRICTION_WEEKLY_SCHED_END_H, dayOfTheWeek.Key, dispNoIndex));
								SetCellColorlEditable(rowIndex, GetColIndex(CALL_RESTRICTION_WEEKLY_SCHED_END_M, dayOfTheWeek.Key, dispNoIndex));
								for (int calleeRoomIndex = _calleeRoomMinIndex; calleeRoomIndex <= _calleeRoomMaxIndex; calleeRoomIndex++)
								{
									var range = gdBase.GetCellRange(rowIndex, GetColIndex(CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD, dayOfTheWeek.Key, dispNoIndex, calleeRoomIndex));
									if (range.StyleDisplay.BackColor == SSConst.m_ColorErr)
									{
										range = gdBase.GetCellRange(rowIndex, GetColIndex(CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD, dayOfTheWeek.Key, dispNoIndex, calleeRoomIndex));
										range.StyleNew.BackColor = SSConst.m_TitleGridColor;
										range = gdBase.GetCellRange(rowIndex, GetColIndex(CALL_RESTRICTION_WEEKLY_SCHED_ROOM_NO_CD, dayOfTheWeek.Key, dispNoIndex, calleeRoomIndex));
										range.StyleNew.BackColor = SSConst.m_TitleGridColor;
									}
								}
							}
						}
					}
				}

                //個別チェック
                for (int rowIndex = gdBase.Rows.Fixed; rowIndex < gdBase.Rows.Count; rowIndex++)
                {
	                if (Convert.ToBoolean(gdBase.GetData(rowIndex, "EDIT_ROW")))
	                {
		                var exeCheck = false;
		                // With the thumbnail flag set, a slot that has a thumbnail but no room is
		                // an error.
		                bool tbnSelCheck = gdBase.GetCellCheck(rowIndex, (int)_EField.SG_CALL_RESTRICTION_THUMBNAIL_USE_KBN) == CheckEnum.Checked;
		                foreach (var dayOfTheWeek in this._dayOfTheWeekDic)
		                {
			                for (int dispNoIndex = _dispNoFromIndex;
			                     dispNoIndex <= _dispNoToIndex;
			                     dispNoIndex++)
			                {
				                bool hasCalleeRoom = false;

				                var calleeRoomList = new List<CalleeRoomItem>();
				                for (int calleeRoomIndex = _calleeRoomMinIndex;
				                     calleeRoomIndex <= _calleeRoomMaxIndex;
				                     calleeRoomIndex++)
				                {
					                // A slot counts as filled by its TOU_NO_CD alone. The list
					                // gets the current slot before the thumbnail test below, so
					                // that test sees it.
					                if (!string.IsNullOrEmpty(gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD, dayOfTheWeek.Key, dispNoIndex, calleeRoomIndex))?.ToString() ?? string.Empty))
					                {
						                calleeRoomList.Add(new CalleeRoomItem
						                {
							                CalleeRoomRange = calleeRoomIndex,
							                TouNoCd = gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD, dayOfTheWeek.Key, dispNoIndex, calleeRoomIndex)).ToString(),
							                RoomNoCd = gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_ROOM_NO_CD, dayOfTheWeek.Key, dispNoIndex, calleeRoomIndex)).ToString(),
						                });

						                hasCalleeRoom = true;
					                }

					                var getData = gdBase.GetData(
						                rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_THUMBNAIL_FILE_NAME, dayOfTheWeek.Key, dispNoIndex, calleeRoomIndex));

					                if (tbnSelCheck && !(getData == null || (int)getData == 0) &&
                                        !calleeRoomList.Any(x => x.CalleeRoomRange == calleeRoomIndex))
					                {
						                errMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_SG_CALL_RESTRICTION_TOUORROOM_EMPTY");

						                errFlag = true;
                                        var range = gdBase.GetCellRange(rowIndex, GetColIndex(CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD, dayOfTheWeek.Key, dispNoIndex, calleeRoomIndex));
						                range.StyleNew.BackColor = SSConst.m_ColorErr;
						                range = gdBase.GetCellRange(rowIndex, GetColIndex(CALL_RESTRICTION_WEEKLY_SCHED_ROOM_NO_CD, dayOfTheWeek.Key, dispNoIndex, calleeRoomIndex));
						                range.StyleNew.BackColor = SSConst.m_ColorErr;
					                }
				                }

				                // Every slot sharing a TOU_NO_CD and ROOM_NO_CD pair with another
				                // slot in the same range is marked, e.g. slots 2 and 5 both naming
				                // the same room.
				                foreach (var dupelication in calleeRoomList.GroupBy(x => new { x.TouNoCd, x.RoomNoCd }).Where(x => x.Count() > 1).SelectMany(x => x).ToList())
				                {
					                errMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_FULLKEY_ROOM_OVERLAP");

					                errFlag = true;
					                var range = gdBase.GetCellRange(rowIndex, GetColIndex(CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD, dayOfTheWeek.Key, dispNoIndex, dupelication.CalleeRoomRange));
					                range.StyleNew.BackColor = SSConst.m_ColorErr;
					                range = gdBase.GetCellRange(rowIndex, GetColIndex(CALL_RESTRICTION_WEEKLY_SCHED_ROOM_NO_CD, dayOfTheWeek.Key, dispNoIndex, dupelication.CalleeRoomRange));
					                range.StyleNew.BackColor = SSConst.m_ColorErr;
				                }

				                // Filling any time field marks the terminal as having a schedule
				                // and requires all four; a partly filled range marks all four
				                // cells.
				                if (!string.IsNullOrEmpty(gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_START_H, dayOfTheWeek.Key, dispNoIndex))?.ToString() ?? string.Empty) ||
                                    !string.IsNullOrEmpty(gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_START_M, dayOfTheWeek.Key, dispNoIndex))?.ToString() ?? string.Empty) ||
                                    !string.IsNullOrEmpty(gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_END_H, dayOfTheWeek.Key, dispNoIndex))?.ToString() ?? string.Empty) ||
                                    !string.IsNullOrEmpty(gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_END_M, dayOfTheWeek.Key, dispNoIndex))?.ToString() ?? string.Empty))
				                {
					                exeCheck = true;

					                if (string.IsNullOrEmpty(gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_START_H, dayOfTheWeek.Key, dispNoIndex))?.ToString() ?? string.Empty) ||
                                        string.IsNullOrEmpty(gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_START_M, dayOfTheWeek.Key, dispNoIndex))?.ToString() ?? string.Empty) ||
                                        string.IsNullOrEmpty(gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_END_H, dayOfTheWeek.Key, dispNoIndex))?.ToString() ?? string.Empty) ||
                                        string.IsNullOrEmpty(gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_END_M, dayOfTheWeek.Key, dispNoIndex))?.ToString() ?? string.Empty))
					                {
						                errMsg = MessageCommon.MsgWarListUpdate_Relation;

                                        errFlag = true;
                                        var range = gdBase.GetCellRange(rowIndex, GetColIndex(CALL_RESTRICTION_WEEKLY_SCHED_START_H, dayOfTheWeek.Key, dispNoIndex));
						                range.StyleNew.BackColor = SSConst.m_ColorErr;
						                range = gdBase.GetCellRange(rowIndex, GetColIndex(CALL_RESTRICTION_WEEKLY_SCHED_START_M, dayOfTheWeek.Key, dispNoIndex));
						                range.StyleNew.BackColor = SSConst.m_ColorErr;
						                range = gdBase.GetCellRange(rowIndex, GetColIndex(CALL_RESTRICTION_WEEKLY_SCHED_END_H, dayOfTheWeek.Key, dispNoIndex));
						                range.StyleNew.BackColor = SSConst.m_ColorErr;
						                range = gdBase.GetCellRange(rowIndex, GetColIndex(CALL_RESTRICTION_WEEKLY_SCHED_END_M, dayOfTheWeek.Key, dispNoIndex));
						                range.StyleNew.BackColor = SSConst.m_ColorErr;
					                }
				                }

				                // Rooms without a start hour are an error, which covers a range
				                // that has rooms but no times at all.
				                if (hasCalleeRoom)
				                {
					                if (string.IsNullOrEmpty(gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_START_H, dayOfTheWeek.Key, dispNoIndex))?.ToString() ?? string.Empty))
					                {
						                errMsg = MessageCommon.MsgWarListUpdate_Relation;

                                        errFlag = true;
                                        var range = gdBase.GetCellRange(rowIndex, GetColIndex(CALL_RESTRICTION_WEEKLY_SCHED_START_H, dayOfTheWeek.Key, dispNoIndex));
						                range.StyleNew.BackColor = SSConst.m_ColorErr;
						                range = gdBase.GetCellRange(rowIndex, GetColIndex(CALL_RESTRICTION_WEEKLY_SCHED_START_M, dayOfTheWeek.Key, dispNoIndex));
						                range.StyleNew.BackColor = SSConst.m_ColorErr;
						                range = gdBase.GetCellRange(rowIndex, GetColIndex(CALL_RESTRICTION_WEEKLY_SCHED_END_H, dayOfTheWeek.Key, dispNoIndex));
						                range.StyleNew.BackColor = SSConst.m_ColorErr;
						                range = gdBase.GetCellRange(rowIndex, GetColIndex(CALL_RESTRICTION_WEEKLY_SCHED_END_M, dayOfTheWeek.Key, dispNoIndex));
						                range.StyleNew.BackColor = SSConst.m_ColorErr;
					                }
				                }
			                }
		                }

		                //規制種別
		                if (gdBase.GetData(rowIndex, (int)_EField.SG_CALL_RESTRICTION).ToString() == "1")
		                {
			                //規制スケジュール必須チェック
			                if (!exeCheck)
			                {
				                var termId = this._dispTermList.Find(x => x.Term.TERM_NO_CD == gdBase.GetData(rowIndex, (int)_EField.SG_CALL_RESTRICTION_TERM_NO_CD).ToString()).Term.TERM_ID;

				                var outOfRangeDispNo = new List<int>();
				                for (int dispNoIndex = _dispNoMinIndex; dispNoIndex <= _dispNoMaxIndex; dispNoIndex++)
				                {
					                if (dispNoIndex < _dispNoFromIndex || dispNoIndex > _dispNoToIndex)
					                {
						                outOfRangeDispNo.Add(dispNoIndex);
					                }
				                }

				                // A stored header counts only when its START_TIME is not empty.
				                if (!_oldSgCallRestrictionList.Any(x => x.TERM_ID == termId && !_dayOfTheWeekDic.Values.Contains(x.DAY_KBN) && !x.START_TIME.Equals(string.Empty))
					                && !_oldSgCallRestrictionList.Any(x => x.TERM_ID == termId && _dayOfTheWeekDic.Values.Contains(x.DAY_KBN) && outOfRangeDispNo.Contains(x.RANGE_KBN) && !x.START_TIME.Equals(string.Empty)))
				                {
					                errMsg = MessageCommon.MsgComErrNoSchedule;

					                errFlag = true;
				                }
			                }
		                }
	                }
                }

				return errFlag;
			}
			catch (Exception ex)
			{
				AppCommon.Logger.Error(ex, ex.Message);
				throw;
			}
		}

		/// <summary>
		/// Moves filled callee slots left inside each visible range for every row. With isSave true
		/// it handles only EDIT_ROW rows, and also moves filled ranges up across all three ranges
		/// and then sorts them by start time.
		/// </summary>
		private void GridValueShaping(bool isSave)
		{
			for (int rowIndex = gdBase.Rows.Fixed; rowIndex < gdBase.Rows.Count; rowIndex++)
			{
				if (isSave && !Convert.ToBoolean(gdBase.GetData(rowIndex, "EDIT_ROW")))
				{
					continue;
				}
				foreach (var dayOfTheWeek in this._dayOfTheWeekDic)
				{
                    for (int dispNoIndex = _dispNoFromIndex; dispNoIndex <= _dispNoToIndex; dispNoIndex++)
					{
						// Holds the first empty slot seen (0 for none). Slots [A, -, -, B, -, C]
						// become [A, B, C, -, -, -].
						int calleeRoomAheadIndex = 0;
						for (int calleeRoomIndex = _calleeRoomMinIndex; calleeRoomIndex <= _calleeRoomMaxIndex; calleeRoomIndex++)
						{
							if (!string.IsNullOrEmpty(gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD, dayOfTheWeek.Key, dispNoIndex, calleeRoomIndex))?.ToString() ?? string.Empty))
							{
								if (calleeRoomAheadIndex != 0)
								{
									ShiftCalleeRoomCellValue(CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD, rowIndex, dayOfTheWeek.Key, dispNoIndex, calleeRoomIndex, calleeRoomAheadIndex);
									ShiftCalleeRoomCellValue(CALL_RESTRICTION_WEEKLY_SCHED_ROOM_NO_CD, rowIndex, dayOfTheWeek.Key, dispNoIndex, calleeRoomIndex, calleeRoomAheadIndex);
									ShiftCalleeRoomCellValue(CALL_RESTRICTION_WEEKLY_SCHED_THUMBNAIL_FILE_NAME, rowIndex, dayOfTheWeek.Key, dispNoIndex, calleeRoomIndex, calleeRoomAheadIndex);

									// After a move the loop resumes just past the slot that was
									// filled, since the next increment lands on the slot after it;
									// the emptied source is met again later and can take the next
									// move.
									calleeRoomIndex = calleeRoomAheadIndex;
									calleeRoomAheadIndex = 0;
								}
							}
							else
							{
								if (calleeRoomAheadIndex == 0)
								{
									calleeRoomAheadIndex = calleeRoomIndex;
								}
							}
						}
					}

					if (isSave)
					{
						// Same compaction for whole ranges, keyed on the start hour. Each move
						// carries all six slots and all four time cells, so ranges filled as 1 and
						// 3 end up as 1 and 2.
						int dispNoAheadIndex = 0;
						for (int dispNoIndex = _dispNoMinIndex; dispNoIndex <= _dispNoMaxIndex; dispNoIndex++)
						{
							if (!string.IsNullOrEmpty(gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_START_H, dayOfTheWeek.Key, dispNoIndex))?.ToString() ?? string.Empty))
							{
								if (dispNoAheadIndex != 0)
								{
									for (int calleeRoomIndex = _calleeRoomMinIndex; calleeRoomIndex <= _calleeRoomMaxIndex; calleeRoomIndex++)
									{
										ShiftDispCellValue(CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD, rowIndex, dayOfTheWeek.Key, dispNoIndex, dispNoAheadIndex, calleeRoomIndex);
										ShiftDispCellValue(CALL_RESTRICTION_WEEKLY_SCHED_ROOM_NO_CD, rowIndex, dayOfTheWeek.Key, dispNoIndex, dispNoAheadIndex, calleeRoomIndex);
										ShiftDispCellValue(CALL_RESTRICTION_WEEKLY_SCHED_THUMBNAIL_FILE_NAME, rowIndex, dayOfTheWeek.Key, dispNoIndex, dispNoAheadIndex, calleeRoomIndex);
									}
									ShiftDispCellValue(CALL_RESTRICTION_WEEKLY_SCHED_START_H, rowIndex, dayOfTheWeek.Key, dispNoIndex, dispNoAheadIndex);
									ShiftDispCellValue(CALL_RESTRICTION_WEEKLY_SCHED_START_M, rowIndex, dayOfTheWeek.Key, dispNoIndex, dispNoAheadIndex);
									ShiftDispCellValue(CALL_RESTRICTION_WEEKLY_SCHED_END_H, rowIndex, dayOfTheWeek.Key, dispNoIndex, dispNoAheadIndex);
									ShiftDispCellValue(CALL_RESTRICTION_WEEKLY_SCHED_END_M, rowIndex, dayOfTheWeek.Key, dispNoIndex, dispNoAheadIndex);

									dispNoIndex = dispNoAheadIndex;
									dispNoAheadIndex = 0;
								}
							}
							else
							{
								if (dispNoAheadIndex == 0)
								{
									dispNoAheadIndex = dispNoIndex;
								}
							}
						}

						//開始、終了ソート
						for (int dispNoIndex1 = 1; dispNoIndex1 <= (_dispNoMaxIndex - 1); dispNoIndex1++)
						{
							// Two passes of adjacent compares over the three ranges sort them by
							// start time. Hour and minute text are joined and parsed; with
							// two-digit values 08:30 gives 830 and 07:45 gives 745, so those two
							// ranges swap.
							for (int dispNoIndex2 = 1; dispNoIndex2 <= (_dispNoMaxIndex - 1); dispNoIndex2++)
							{
								int baseDispNoIndex = dispNoIndex2 + 1;
								string baseStartH = gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_START_H, dayOfTheWeek.Key, dispNoIndex2))?.ToString() ?? string.Empty;
								string baseStartM = gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_START_M, dayOfTheWeek.Key, dispNoIndex2))?.ToString() ?? string.Empty;
								string aheadStartH = gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_START_H, dayOfTheWeek.Key, baseDispNoIndex))?.ToString() ?? string.Empty;
								string aheadStartM = gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_START_M, dayOfTheWeek.Key, baseDispNoIndex))?.ToString() ?? string.Empty;

								if (!string.IsNullOrEmpty(baseStartH) && !string.IsNullOrEmpty(aheadStartH)
                                    && SSCommon.TryParseInt32(baseStartH.ToString() + baseStartM.ToString()) > SSCommon.TryParseInt32(aheadStartH.ToString() + aheadStartM.ToString()))
								{
									// The lower-numbered range's times and, when needed, its rooms
									// are copied aside so the higher range can overwrite it before
									// the saved values go into the higher range.
									string formerStartH = baseStartH;
									string formerStartM = baseStartM;
									object formerEndH = gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_END_H, dayOfTheWeek.Key, dispNoIndex2));
									object formerEndM = gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_END_M, dayOfTheWeek.Key, dispNoIndex2));

									var calleeRoomLisDB = new List<CalleeRoomItem>();
									// After compaction an empty slot 1 means the range has no
									// rooms, so the rooms are swapped only when slot 1 of either
									// range is filled.
									bool hasCalleeRoom = !string.IsNullOrEmpty(gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD, dayOfTheWeek.Key, dispNoIndex2, 1))?.ToString() ?? string.Empty)
										|| !string.IsNullOrEmpty(gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD, dayOfTheWeek.Key, baseDispNoIndex, 1))?.ToString() ?? string.Empty);
									if (hasCalleeRoom)
									{
										for (int calleeRoomIndex = _calleeRoomMinIndex; calleeRoomIndex <= _calleeRoomMaxIndex; calleeRoomIndex++)
										{
											var thumbnailNo = gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_THUMBNAIL_FILE_NAME, dayOfTheWeek.Key, dispNoIndex2, calleeRoomIndex));
											calleeRoomLisDB.Add(new CalleeRoomItem
											{
												CalleeRoomRange = calleeRoomIndex,
												TouNoCd = gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD, dayOfTheWeek.Key, dispNoIndex2, calleeRoomIndex))?.ToString() ?? string.Empty,
												RoomNoCd = gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_ROOM_NO_CD, dayOfTheWeek.Key, dispNoIndex2, calleeRoomIndex))?.ToString() ?? string.Empty,
												ThumbnailNo = thumbnailNo != null ? (int)thumbnailNo : 0,
											});
										}
									}

									// SetCellValue copies from its fourth argument to its fifth,
									// so these lines move the higher range's times down into
									// dispNoIndex2.
									SetCellValue(CALL_RESTRICTION_WEEKLY_SCHED_START_H, rowIndex, dayOfTheWeek.Key, baseDispNoIndex, dispNoIndex2);
									SetCellValue(CALL_RESTRICTION_WEEKLY_SCHED_START_M, rowIndex, dayOfTheWeek.Key, baseDispNoIndex, dispNoIndex2);
									SetCellValue(CALL_RESTRICTION_WEEKLY_SCHED_END_H, rowIndex, dayOfTheWeek.Key, baseDispNoIndex, dispNoIndex2);
									SetCellValue(CALL_RESTRICTION_WEEKLY_SCHED_END_M, rowIndex, dayOfTheWeek.Key, baseDispNoIndex, dispNoIndex2);

									if (hasCalleeRoom)
									{
										for (int calleeRoomIndex = _calleeRoomMinIndex; calleeRoomIndex <= _calleeRoomMaxIndex; calleeRoomIndex++)
										{
											var thumbnailNo = gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_THUMBNAIL_FILE_NAME, dayOfTheWeek.Key, baseDispNoIndex, calleeRoomIndex));

											gdBase.SetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD, dayOfTheWeek.Key, dispNoIndex2, calleeRoomIndex), gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD, dayOfTheWeek.Key, baseDispNoIndex, calleeRoomIndex))?.ToString() ?? string.Empty);
											gdBase.SetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_ROOM_NO_CD, dayOfTheWeek.Key, dispNoIndex2, calleeRoomIndex), gdBase.GetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_ROOM_NO_CD, dayOfTheWeek.Key, baseDispNoIndex, calleeRoomIndex))?.ToString() ?? string.Empty);
											gdBase.SetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_THUMBNAIL_FILE_NAME, dayOfTheWeek.Key, dispNoIndex2, calleeRoomIndex), thumbnailNo != null ? (int)thumbnailNo : 0);
										}
									}

									gdBase.SetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_START_H, dayOfTheWeek.Key, baseDispNoIndex), formerStartH);
									gdBase.SetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_START_M, dayOfTheWeek.Key, baseDispNoIndex), formerStartM);
									gdBase.SetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_END_H, dayOfTheWeek.Key, baseDispNoIndex), formerEndH);
									gdBase.SetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_END_M, dayOfTheWeek.Key, baseDispNoIndex), formerEndM);

									// The saved slots, empty ones included, overwrite the higher
									// range, completing the swap.
									foreach (var calleeRoomDB in calleeRoomLisDB)
									{
										gdBase.SetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_TOU_NO_CD, dayOfTheWeek.Key, baseDispNoIndex, calleeRoomDB.CalleeRoomRange), calleeRoomDB.TouNoCd);
										gdBase.SetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_ROOM_NO_CD, dayOfTheWeek.Key, baseDispNoIndex, calleeRoomDB.CalleeRoomRange), calleeRoomDB.RoomNoCd);
										gdBase.SetData(rowIndex, CreateColName(CALL_RESTRICTION_WEEKLY_SCHED_THUMBNAIL_FILE_NAME, dayOfTheWeek.Key, baseDispNoIndex, calleeRoomDB.CalleeRoomRange), calleeRoomDB.ThumbnailNo);
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Leaves a cell showing the editing colour as it is; any other colour becomes the editable
		/// colour.
		/// </summary>
		private void SetCellColorlEditable(int rowIndex, int colIndex)
		{
			if (gdBase.GetCellRange(rowIndex, colIndex).StyleNew.BackColor == SSConst.m_ColorEditing)
			{
				return;
			}

			gdBase.GetCellRange(rowIndex, colIndex).StyleNew.BackColor = SSConst.m_ColorEditable;
		}

		/// <summary>
		/// Moves one slot cell from calleeRoomFormerIndex to calleeRoomAheadIndex in the same range
		/// and leaves the source holding an empty string.
		/// </summary>
		private void ShiftCalleeRoomCellValue(string baseColName, int rowIndex, string dayOfTheWeek, int dispNoIndex, int calleeRoomFormerIndex, int calleeRoomAheadIndex)
		{
			gdBase.SetData(
				rowIndex, CreateColName(baseColName, dayOfTheWeek, dispNoIndex, calleeRoomAheadIndex),
				gdBase.GetData(rowIndex, CreateColName(baseColName, dayOfTheWeek, dispNoIndex, calleeRoomFormerIndex)));
			gdBase.SetData(
				rowIndex, CreateColName(baseColName, dayOfTheWeek, dispNoIndex, calleeRoomFormerIndex), string.Empty);
		}

		/// <summary>
		/// Moves one time cell from range dispNoFormerIndex to range dispNoAheadIndex and empties
		/// the source.
		/// </summary>
		private void ShiftDispCellValue(string baseColName, int rowIndex, string dayOfTheWeek, int dispNoFormerIndex, int dispNoAheadIndex)
		{
			gdBase.SetData(
				rowIndex, CreateColName(baseColName, dayOfTheWeek, dispNoAheadIndex),
				gdBase.GetData(rowIndex, CreateColName(baseColName, dayOfTheWeek, dispNoFormerIndex)));

			gdBase.SetData(
				rowIndex, CreateColName(baseColName, dayOfTheWeek, dispNoFormerIndex), string.Empty);
		}

        /// <summary>
        /// Moves one slot cell between ranges while keeping its slot number, and empties the
        /// source.
        /// </summary>
        private void ShiftDispCellValue(string baseColName, int rowIndex, string dayOfTheWeek, int dispNoFormerIndex, int dispNoAheadIndex, int calleeRoomIndex)
        {
            gdBase.SetData(
				rowIndex, CreateColName(baseColName, dayOfTheWeek, dispNoAheadIndex, calleeRoomIndex),
                gdBase.GetData(rowIndex, CreateColName(baseColName, dayOfTheWeek, dispNoFormerIndex, calleeRoomIndex)));

            gdBase.SetData(
				rowIndex, CreateColName(baseColName, dayOfTheWeek, dispNoFormerIndex, calleeRoomIndex), string.Empty);
        }

		/// <summary>
		/// Copies a time cell from range dispNoFormerIndex to dispNoAheadIndex without clearing the
		/// source, since the swap overwrites it afterwards.
		/// </summary>
		private void SetCellValue(string baseColName, int rowIndex, string dayOfTheWeek, int dispNoFormerIndex, int dispNoAheadIndex)
		{
			gdBase.SetData(
				rowIndex, CreateColName(baseColName, dayOfTheWeek, dispNoAheadIndex),
				gdBase.GetData(rowIndex, CreateColName(baseColName, dayOfTheWeek, dispNoFormerIndex)));
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 使用されているリソースに対してクリーンアップを実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListCallRestriction));
			this.gdBase = new SupportTool.Ixg.Controls.IxgC1FlexGrid();
			((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
			this.SuspendLayout();
			// 
			// gdBase
			// 
			this.gdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.gdBase.AllowEditFlagUpdate = true;
			this.gdBase.AllowFiltering = true;
			this.gdBase.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
			this.gdBase.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this.gdBase.AutoClipboard = true;
			this.gdBase.ClipboardCopyWithHide = false;
			this.gdBase.ClipboardCopyWithZeroWidth = true;
			this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;" +
    "\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:" +
    "\"BackColor:AliceBlue;\";}\t";
			this.gdBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gdBase.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.gdBase.HelpEnabled = true;
			this.gdBase.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
			this.gdBase.Location = new System.Drawing.Point(0, 0);
			this.gdBase.Name = "gdBase";
			this.gdBase.NullEmptyString = ";";
			this.gdBase.Rows.Count = 5;
			this.gdBase.Rows.DefaultSize = 18;
			this.gdBase.Rows.Fixed = 5;
			this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.AlwaysVisible;
			this.gdBase.Size = new System.Drawing.Size(300, 300);
			this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
			this.gdBase.TabIndex = 4;
			// 
			// ListCallRestriction
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(300, 300);
			this.Controls.Add(this.gdBase);
			this.Name = "ListCallRestriction";
			this.Text = "ListElectricKeySetting";
			((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The grid that every method reads and writes. Data rows start at gdBase.Rows.Fixed, and
		/// column 3 holds the terminal number used to match rows to terminals.
		/// </summary>
		public IxgC1FlexGrid gdBase;

		#endregion
	}
}
