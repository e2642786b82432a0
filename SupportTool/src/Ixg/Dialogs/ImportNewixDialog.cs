/*
 * Lets a user sort terminal devices into rooms before an import and then hands the result to a
 * caller-supplied callback. Three grids work together: the room grid (_AssignedList) holds
 * building and room keys, a room kind, and up to eight master and ten door phone or SG terminal
 * numbers per row; the unassigned grid (_TermList) lists terminals not yet placed; and a
 * display-only grid (_IxwMaList) lists the MA devices. The constructor splits the incoming
 * terminals into MA and non-MA sets, builds all grids, then puts each non-MA terminal into a room
 * of its own. The assign and free buttons move terminal numbers between the two editable grids,
 * removing them from one and adding them to the other. Import validates the rows, passes the
 * complete rows and the MA dictionary to the callback, and closes unless the callback cancels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DravoDex.Net.Application;
using QuaviLin;
using QuaviLin.Commons;
using QuaviLin.Controls;
using QuaviLin.Entities;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using static SupportTool.Commons.SSCommon;
using static SupportTool.Commons.SSConst;
using static SupportTool.Commons.SSConstLanguage;
using static SupportTool.Ixg.Controls.ControlExtensions;
using static SupportTool.Ixg.Controls.ControlHelper;
using static SupportTool.Ixg.Controls.FormUtil;
using static SupportTool.Ixg.Controls.IxgC1FlexGridExtensions;
using static SupportTool.Ixg.Models.NewixDataConverter;
using SupportTool.Commons;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Models;
using static SupportTool.Ixg.Models.ImportNewix;

namespace SupportTool.Ixg.Dialogs
{
	/// <summary>ＮＥＷＩＸシステム構成取込ダイアログ</summary>
	public class ImportNewixDialog : DialogDisplay
	{
		#region Nested Types

		/// <summary>
		/// Wraps the room grid, one row per room. Columns are created from _EField names in enum
		/// order, so an enum value is also a column index, and the code relies on that.
		/// </summary>
		private class _AssignedList
		{
			#region Nested Types

			/// <summary>
			/// Column order is fixed: 0–1 keys, 2–3 kind and its button, 4–5 room names, 6–7 first
			/// and last name, 8–15 master terminals, 16–25 door phone or SG terminals.
			/// _RowCellsStatusUpdate and _CreateRoomAssignTerm use these positions.
			/// </summary>
			private enum _EField
			{
				IMPORT_NIX_ASSIGNED_TOU_NO_CD_CMB,
				IMPORT_NIX_ASSIGNED_ROOM_NO_CD,
				IMPORT_NIX_ASSIGNED_ROOM_KBN,
				IMPORT_NIX_ASSIGNED_ROOM_KBN_BTN,
				IMPORT_NIX_ASSIGNED_ROOM_NM,
				IMPORT_NIX_ASSIGNED_ROOM_KANA_NM,
				IMPORT_NIX_ASSIGNED_FIRST_NM,
				IMPORT_NIX_ASSIGNED_LAST_NM,
				IMPORT_NIX_ASSIGNED_MASTER1_TERM_NO,
				IMPORT_NIX_ASSIGNED_MASTER2_TERM_NO,
				IMPORT_NIX_ASSIGNED_MASTER3_TERM_NO,
				IMPORT_NIX_ASSIGNED_MASTER4_TERM_NO,
				IMPORT_NIX_ASSIGNED_MASTER5_TERM_NO,
				IMPORT_NIX_ASSIGNED_MASTER6_TERM_NO,
				IMPORT_NIX_ASSIGNED_MASTER7_TERM_NO,
				IMPORT_NIX_ASSIGNED_MASTER8_TERM_NO,
				IMPORT_NIX_ASSIGNED_DOORPHONE_OR_SG1_TERM_NO,
				IMPORT_NIX_ASSIGNED_DOORPHONE_OR_SG2_TERM_NO,
				IMPORT_NIX_ASSIGNED_DOORPHONE_OR_SG3_TERM_NO,
				IMPORT_NIX_ASSIGNED_DOORPHONE_OR_SG4_TERM_NO,
				IMPORT_NIX_ASSIGNED_DOORPHONE_OR_SG5_TERM_NO,
				IMPORT_NIX_ASSIGNED_DOORPHONE_OR_SG6_TERM_NO,
				IMPORT_NIX_ASSIGNED_DOORPHONE_OR_SG7_TERM_NO,
				IMPORT_NIX_ASSIGNED_DOORPHONE_OR_SG8_TERM_NO,
				IMPORT_NIX_ASSIGNED_DOORPHONE_OR_SG9_TERM_NO,
				IMPORT_NIX_ASSIGNED_DOORPHONE_OR_SG10_TERM_NO,
			}

			#endregion

			#region Private Constants

			/// <summary>
			/// Columns whose names end with this suffix are button columns; Initialize gives each
			/// one the select caption.
			/// </summary>
			private const string _BTN_NAME_SUFFIX = "_BTN";

			#endregion

			#region Public Constants

			/// <summary>
			/// Count of master columns MASTER1..MASTER8. _TermsSet writes exactly this many cells
			/// and _TermsNumCheck uses it as the cap.
			/// </summary>
			public const int MASTER_NUM_MAX = 8;
			/// <summary>
			/// Count of door phone or SG columns, matched by _TermsSet.
			/// </summary>
			public const int DOORPHONE_NUM_MAX = 10;

			#endregion

			#region Private Fields

			/// <summary>
			/// Choices for the building column: one blank entry, then "01" to "99". The width comes
			/// from the digit count of 99, giving format "D2", so 7 becomes "07".
			/// </summary>
			private readonly IReadOnlyList<M_TOU> _touList = new[]
			{
				new M_TOU
				{
					TOU_NO_CD = string.Empty,
				},
			}.Concat(Enumerable.Range(1, 99).Select(x => new M_TOU
			{
				TOU_NO_CD = x.ToString("D" + 99.ToString().Length),
			})).ToList();

			private readonly IxgC1FlexGrid _grid;
			/// <summary>
			/// Non-MA terminals keyed by terminal number, shared with the dialog and _TermList.
			/// Used for tooltips, device kind lookups and the duplicate-number checks.
			/// </summary>
			private readonly IReadOnlyDictionary<string, TermBasicInfo> _termBasicInfoDic;

			/// <summary>
			/// One tooltip reused for every term cell; it is disposed when the grid is disposed.
			/// </summary>
			private readonly ToolTip _tooltip = new ToolTip
			{
				AutomaticDelay = 400,
			};

			#endregion

			#region Public Constructors

			/// <summary>
			/// Only stores references. Initialize must run before any other member, because it
			/// creates the columns and rows the other members read.
			/// </summary>
			public _AssignedList(IxgC1FlexGrid grid, IReadOnlyDictionary<string, TermBasicInfo> termBasicInfoDic)
			{
				_grid = grid;
				_termBasicInfoDic = termBasicInfoDic;
			}

			#endregion

			#region Public Methods

			/// <summary>
			/// Builds columns, styles, data maps and blank rows, then registers the cell-update
			/// callbacks and grid events. The rows must exist before SetupComplete runs.
			/// </summary>
			public void Initialize()
			{
				_grid.RowsColsSetup(Enum.GetNames(typeof(_EField)), 8);
				// Keeps the first eight columns (keys, kind and names) in view while the user
				// scrolls across the terminal columns.
				_grid.Cols.Frozen = 8;

				foreach (var name in Enum.GetNames(typeof(_EField)).Where(x => x.EndsWith(_BTN_NAME_SUFFIX)))
				{
					_grid.Cols[name].Editor.Text = LanguageData.Get("BTN_SELECT");
				}

				// Applies the required-header style to columns 0–3: building, room number, kind
				// and kind button.
				_grid.ColHeaderRequireStyleSet(0);
				_grid.ColHeaderRequireStyleSet(1);
				_grid.ColHeaderRequireStyleSet(2);
				_grid.ColHeaderRequireStyleSet(3);

				// 必須項目部の背景色設定
				var hissuClms = new[]
				{
					_EField.IMPORT_NIX_ASSIGNED_TOU_NO_CD_CMB,
					_EField.IMPORT_NIX_ASSIGNED_ROOM_NO_CD,
				};
				// Only the two key columns get the editable colour here. The others have their own
				// colour cleared, so the row colour set by _RowCellsStatusUpdate shows through.
				foreach (var hissuClm in hissuClms)
				{
					_grid.Cols[(int)hissuClm].StyleNew.BackColor = m_ColorEditable;
				}
				foreach (var hissuClm in Enum.GetValues(typeof(_EField)).Cast<_EField>().Except(hissuClms))
				{
					_grid.Cols[(int)hissuClm].Style?.Clear(C1.Win.C1FlexGrid.StyleElementFlags.BackColor);
				}

				// The building column shows and stores the same text, with a blank option from the
				// first _touList entry.
				_grid.ColumnDataMapSet(_grid.Cols[0], _touList.ToDictionary(x => x.TOU_NO_CD, y => y.TOU_NO_CD), true);

				// Room kind map: key 0 shows blank, and the rest come from the room type combo
				// items. int.Parse throws if any item key is not numeric.
				var roomKbnDic = new Dictionary<int, string>
				{
					{ 0, string.Empty },
				};
				foreach (var dicItem in ComboBoxItems.Get("CMB_ROOM_TYPE"))
				{
					roomKbnDic.Add(int.Parse(dicItem.Key), dicItem.Value);
				}
				_grid.ColumnDataMapSet(_grid.Cols["IMPORT_NIX_ASSIGNED_ROOM_KBN"], roomKbnDic, true);

				_DataInit();
				// Edits in the building or room number column go to _OnRoomUseChanged, and edits
				// in the kind column go to _OnRoomTypeChanged. _RowCellsStatusUpdate is passed as
				// the per-row state callback.
				_grid.SetupComplete(
					null,
					new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate>
					{
						{ 0, _OnRoomUseChanged },
						{ 1, _OnRoomUseChanged },
						{ 2, _OnRoomTypeChanged },
					},
					_RowCellsStatusUpdate
				);

				((Component)_grid).Disposed += _OnDisposed;
				_grid.ButtonCellClick += _OnButtonCellClick;
				_grid.KeyPress += _OnKeyPress;
				_grid.MouseMove += _OnMouseMove;
				// Paste is limited to the key columns; see _OnCellRangeCutPasteBefore.
				_grid.OnCellRangeCutPasteBefore += _OnCellRangeCutPasteBefore;
			}

			private void _DataInit()
			{
				// Cuts the grid back to header rows, then adds 9999 blank rows. Each blank row has
				// kind NoUse and empty text everywhere else, so KeyInputCheck reports NoKey.
				// RoomAdd and Enter autofill reuse these rows and never add new ones.
				_grid.Rows.Count = _grid.Rows.Fixed + _grid.Rows.Frozen;
				for (var rowCount = 0; rowCount < 9999; rowCount++)
				{
					var row = _grid.Rows.Add();
					for (var i = 0; i < _grid.Cols.Count; i++)
					{
						var field = (_EField)i;
						if (field == _EField.IMPORT_NIX_ASSIGNED_ROOM_KBN)
						{
							row[i] = (int)ERoomKbn.NoUse;
						}
						else
						{
							row[i] = string.Empty;
						}
					}
				}
			}

			private void _OnDisposed(object sender, EventArgs e)
			{
				_tooltip.Dispose();
			}

			/// <summary>
			/// Sets the row colour and the per-cell enabled state from the row's keys and room
			/// kind. Cells from startColIndex rightward are touched, and never columns 0–1.
			/// </summary>
			private void _RowCellsStatusUpdate(int rowIndex, int startColIndex)
			{
				var asInp = CreateRoomAssignTerm(rowIndex);
				var row = _grid.Rows[rowIndex];

				row.Style?.Clear();

				// Without both keys the whole row is shown as not editable, and only back colours
				// from column 2 onward are reset.
				if (string.IsNullOrEmpty(asInp.TouNo) || string.IsNullOrEmpty(asInp.RoomNo))
				{
					for (var i = 2; i < _grid.Cols.Count; i++)
					{
						_grid.GetCellRange(rowIndex, i).Style?.Clear(C1.Win.C1FlexGrid.StyleElementFlags.BackColor);
					}
					row.StyleNew.BackColor = m_ColorUnEditable;
					return;
				}
				row.StyleNew.BackColor = m_ColorEditable;

				// One colIndex runs through the four loops below, so each loop picks up where the
				// previous one stopped. For example, startColIndex 3 updates columns 3..25, while
				// 8 updates only the terminal columns.
				var colIndex = Math.Max(startColIndex, 2);
				for (; 2 <= colIndex && colIndex <= 5; colIndex++)
				{
					_grid.CellsIsEnabledSet(rowIndex, colIndex, true);
				}
				// An unknown kind falls back to a default RoomAvailableField.
				var roomAvailableField = RoomAvailableFieldDic.ContainsKey(asInp.RoomKbn)
					? RoomAvailableFieldDic[asInp.RoomKbn]
					: new RoomAvailableField();
				for (; 6 <= colIndex && colIndex <= 7; colIndex++)
				{
					// First and last name are editable only when the room kind allows a residence
					// name for the current UI language; the display style follows the same flag.
					var canEdit = roomAvailableField.CanEditResidenceName(LanguageUtil.StringToEnum(MainDataList.SupportData.Language));
					_grid.CellsIsEnabledSet(rowIndex, colIndex, canEdit);
					_grid.GetCellRange(rowIndex, colIndex).StyleNew.DisplayStyleSet(canEdit);
				}
				for (; 8 <= colIndex && colIndex <= 15; colIndex++)
				{
					_grid.CellsIsEnabledSet(rowIndex, colIndex, roomAvailableField.Master);
				}
				// Only the first DoorPhoneOrSgNum door phone columns are enabled. For example, 3
				// gives end 18, so columns 16–18 are enabled and 19–25 disabled; 0 gives 15, so
				// none are.
				var doorPhoneOrSgEnabledEnd = 16 + roomAvailableField.DoorPhoneOrSgNum - 1;
				for (; 16 <= colIndex && colIndex <= 25; colIndex++)
				{
					_grid.CellsIsEnabledSet(rowIndex, colIndex, colIndex <= doorPhoneOrSgEnabledEnd);
				}
			}

			/// <summary>
			/// Only the room kind button is handled; errors are logged and shown rather than
			/// thrown.
			/// </summary>
			private void _OnButtonCellClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
			{
				try
				{
					switch (e.Col)
					{
						case (int)_EField.IMPORT_NIX_ASSIGNED_ROOM_KBN_BTN:
							_RoomTypeSelect(e.Row);
							break;
					}
				}
				catch (Exception ex)
				{
					AppCommon.Logger.Error(ex);
					MessageError(ex.Message);
				}
			}

			private void _OnKeyPress(object sender, KeyPressEventArgs e)
			{
				// Autofill runs only for Enter in the room number column, on a row below the first
				// data row so that a previous row exists.
				if (e.KeyChar != (char)Keys.Enter
				    || _grid.Row <= _grid.Rows.Fixed + _grid.Rows.Frozen
				    || _grid.Col != (int)_EField.IMPORT_NIX_ASSIGNED_ROOM_NO_CD)
				{
					return;
				}
				// Autofill runs only while the current room number is empty.
				if (!string.IsNullOrWhiteSpace(_grid.GetData(_grid.Row, (int)_EField.IMPORT_NIX_ASSIGNED_ROOM_NO_CD)?.ToString()))
				{
					return;
				}
				// The previous row supplies the number to continue from, and optionally its
				// building and kind.
				var beforeRoom = CreateRoomAssignTerm(_grid.Row - 1);
				if (string.IsNullOrWhiteSpace(beforeRoom.RoomNo))
				{
					return;
				}

				var beforeRoomNo = beforeRoom.RoomNo;
				// The previous room number must be all digits, since long.Parse throws otherwise.
				var newRoomNo = _GetNextRoomNo(long.Parse(beforeRoomNo));
				if (newRoomNo < 0)
				{
					return;
				}

				var newRoomIndex = _grid.Row;
				var room = CreateRoomAssignTerm(newRoomIndex);
				var row = _grid.Rows[newRoomIndex];
				if (string.IsNullOrWhiteSpace(room.TouNo))
				{
					row[(int)_EField.IMPORT_NIX_ASSIGNED_TOU_NO_CD_CMB] = beforeRoom.TouNo;
				}
				// Keeps the previous width: "009" becomes 10, formatted "D3" as "010".
				row[(int)_EField.IMPORT_NIX_ASSIGNED_ROOM_NO_CD] = newRoomNo.ToString("D" + beforeRoomNo.Length);
				// Refreshes cell states from column 2, because the keys just changed.
				_RowCellsStatusUpdate(newRoomIndex, (int)_EField.IMPORT_NIX_ASSIGNED_ROOM_NO_CD + 1);
				// The previous row's kind is copied only when this row has none yet; an existing
				// kind is kept.
				if (room.RoomKbn == ERoomKbn.NoUse)
				{
					row[(int)_EField.IMPORT_NIX_ASSIGNED_ROOM_KBN] = beforeRoom.RoomKbn;
					_OnRoomTypeChanged(newRoomIndex, true);
				}

				// Moves down unless this is the last row. Handled stops the grid's own Enter
				// handling.
				if (newRoomIndex < _grid.Rows.Count - 1)
				{
					_grid.Row++;
				}
				e.Handled = true;
			}

			/// <summary>
			/// Returns the next number, or -1 when it would exceed the room number column's
			/// MaxLength. For example, with MaxLength 3, 999 gives 1000, four digits, so the result
			/// is -1.
			/// </summary>
			private long _GetNextRoomNo(long beforeRoomNo)
			{
				long retRoomNo = beforeRoomNo + 1;
				if (retRoomNo.ToString().Length > MainDataList.InputStyle[nameof(_EField.IMPORT_NIX_ASSIGNED_ROOM_NO_CD)].MaxLength)
				{
					return -1;
				}
				return retRoomNo;
			}

			private void _OnMouseMove(object sender, MouseEventArgs e)
			{
				var row = _grid.MouseRow;
				var col = _grid.MouseCol;

				// Hides the tip over header rows and over columns before MASTER1 (column 8).
				if (row < _grid.Rows.Fixed + _grid.Rows.Frozen
				    || col < (int)_EField.IMPORT_NIX_ASSIGNED_MASTER1_TERM_NO)
				{
					_tooltip.Hide(_grid);
					return;
				}

				var termNo = _grid.GetData(row, col)?.ToString()
				             ?? string.Empty;
				// A tip is shown only for numbers found in the non-MA dictionary; empty cells and
				// unknown text hide it.
				if (!_termBasicInfoDic.TryGetValue(termNo, out var info))
				{
					_tooltip.Hide(_grid);
					return;
				}
				// Gives two lines: the number, then the name with the device type in brackets and
				// the location in parentheses when it is set.
				var tooltipString = info.TermNo + Environment.NewLine + info.TermName + " [" + info.DeviceTypeName + "]";
				if (!string.IsNullOrWhiteSpace(info.Location))
				{
					tooltipString += " (" + info.Location + ")";
				}
				_tooltip.SetToolTip(_grid, tooltipString);
			}

			private void _OnCellRangeCutPasteBefore(object sender, IxgC1FlexGrid.ECutPasteAction cutPasteAction, IReadOnlyCollection<NorveviaC1FlexGridBase.PasteCell> cells, ref bool cancel)
			{
				// Cancels the whole paste if any target cell lies outside the building and room
				// number columns.
				if (cells.Any(x => x.Col != (int)_EField.IMPORT_NIX_ASSIGNED_TOU_NO_CD_CMB
				                   && x.Col != (int)_EField.IMPORT_NIX_ASSIGNED_ROOM_NO_CD))
				{
					cancel = true;
				}
			}

			/// <summary>
			/// Refreshes cell states from the kind column onward, unless the caller passes false.
			/// </summary>
			private void _OnRoomUseChanged(int rowIndex, bool cellStatusUpdate = true)
			{
				if (!cellStatusUpdate)
				{
					return;
				}
				_grid.RowCellsStatusUpdate(rowIndex, (int)_EField.IMPORT_NIX_ASSIGNED_ROOM_KBN);
			}

			/// <summary>
			/// Opens the generic selector for the row's room kind, validates the change against the
			/// terminals already assigned, and stores the chosen kind.
			/// </summary>
			private void _RoomTypeSelect(int rowIndex)
			{
				var iField = (int)_EField.IMPORT_NIX_ASSIGNED_ROOM_KBN;
				var row = _grid.Rows[rowIndex];
				var roomKbn = row[iField];

				var dataMap = _grid.Cols[iField].DataMap;
				// Lists every kind key except NoUse. Keys that do not parse as int count as -1 and
				// are kept.
				var selectorMap = ((IEnumerable)dataMap.Keys).Cast<object>()
				                  .Where(x =>
				                  {
					                  return (int.TryParse((x ?? string.Empty).ToString(), out var ret) ? ret : -1) != (int)ERoomKbn.NoUse;
				                  })
				                  .ToDictionary(kbn => kbn, kbn => (string)dataMap[kbn]);
				var room = CreateRoomAssignTerm(rowIndex);
				// NoUse is added back last with the delete label, so choosing it clears the room's
				// kind.
				selectorMap.Add((int)ERoomKbn.NoUse, LanguageData.Get("GENERIC_SELECTOR_BUTTON_DIALOG_ROOM_DEL"));

				// The header texts passed are the row's building, the room number and the kind
				// column caption from row 0.
				var roomTypeSelected = GenericSelectorDialogShow(
						new[]
						{
							room.TouNo,
							room.RoomNo,
							_grid[0, iField]?.ToString() ?? string.Empty
						},
						selectorMap,
						roomKbn,
						(selectorOldValue, selectorNewValue) =>
						{
							// The change is always allowed when coming from NoUse, on cancel
							// (null), or when the kind is unchanged. Otherwise the row's current
							// terminals must fit the new kind's limits.
							if ((int)selectorOldValue == (int)ERoomKbn.NoUse || selectorNewValue == null || (int)selectorOldValue == (int)selectorNewValue)
							{
								return true;
							}

							var termsAssignCheck = _TermsNumCheck((ERoomKbn)selectorNewValue, room.MasterTermNos, room.DoorPhoneTermNos);
							if (termsAssignCheck != ETermsAssignError.None)
							{
								MessageWarning(LanguageData.Get("MSG_ERR_EXCEEDS_THE_UPPER_LIMIT_FOR_EACH_MODEL_ROOM_TYPE_CHANGE"));
								return false;
							}

							return true;
						},
						_grid.Parent
					);
				// Nothing is written on cancel or when the same kind is chosen again.
				if (roomTypeSelected == null || roomKbn.Equals(roomTypeSelected))
				{
					return;
				}
				row[iField] = (int)roomTypeSelected;
				_OnRoomTypeChanged(rowIndex, true);
			}

			private void _OnRoomTypeChanged(int rowIndex, bool cellStatusUpdate = true)
			{
				// Refreshes from the button column, so the kind cell itself is not restyled.
				_grid.RowCellsStatusUpdate(rowIndex, (int)_EField.IMPORT_NIX_ASSIGNED_ROOM_KBN_BTN);
			}

			public void ColVisibleChangeMaster(int visibleNum)
			{
				_ColVisibleChange((int)_EField.IMPORT_NIX_ASSIGNED_MASTER1_TERM_NO, (int)_EField.IMPORT_NIX_ASSIGNED_MASTER8_TERM_NO, visibleNum);
			}

			public void ColVisibleChangeDoorPhone(int visibleNum)
			{
				_ColVisibleChange((int)_EField.IMPORT_NIX_ASSIGNED_DOORPHONE_OR_SG1_TERM_NO,
					(int)_EField.IMPORT_NIX_ASSIGNED_DOORPHONE_OR_SG10_TERM_NO, visibleNum);
			}

			/// <summary>
			/// Shows the first visibleNum columns of the range and hides the rest. For masters, 3
			/// makes columns 8–10 visible and hides 11–15; 0 hides all of them.
			/// </summary>
			private void _ColVisibleChange(int colIndexStart, int colIndexEnd, int visibleNum)
			{
				for (var i = colIndexStart; i <= colIndexEnd; i++)
				{
					_grid.Cols[i].Visible = visibleNum-- > 0;
				}
			}

			#region RoomAssignTerm

			/// <summary>
			/// Yields every data row except those with both keys filled and kind NoUse. Blank rows
			/// are included, so callers filter further; import keeps only Complete rows.
			/// </summary>
			public IEnumerable<RoomAssignTerm> CreateRoomAssignTermAll()
			{
				for (var rowIndex = _grid.Rows.Fixed + _grid.Rows.Frozen; rowIndex < _grid.Rows.Count; rowIndex++)
				{
					var model = CreateRoomAssignTerm(rowIndex);
					if (string.IsNullOrEmpty(model.TouNo) || string.IsNullOrEmpty(model.RoomNo) || model.RoomKbn != ERoomKbn.NoUse)
					{
						yield return model;
					}
				}
			}

			public RoomAssignTerm CreateRoomAssignTerm(int rowIndex)
			{
				// Uses the full column span, 0 to the highest _EField value (25), so every
				// terminal column is read.
				return _CreateRoomAssignTerm(rowIndex, 0, ((int[])Enum.GetValues(typeof(_EField))).Max());
			}

			/// <summary>
			/// Builds a room model from one row. Only terminal columns between colIndexStart and
			/// colIndexEnd are read; key, kind and names are always read.
			/// </summary>
			private RoomAssignTerm _CreateRoomAssignTerm(int rowIndex, int colIndexStart, int colIndexEnd)
			{
				var row = _grid.Rows[rowIndex];

				var roomNo = (row[(int)_EField.IMPORT_NIX_ASSIGNED_ROOM_NO_CD] ?? string.Empty).ToString();
				// The kind cell holds an int, which becomes digits that Enum.TryParse accepts. If
				// parsing fails, roomKbn keeps its default.
				Enum.TryParse((row[(int)_EField.IMPORT_NIX_ASSIGNED_ROOM_KBN] ?? string.Empty).ToString(), out ERoomKbn roomKbn);

				var roomName = RoomNameDefaultGet(roomKbn);

				var firstName = string.Empty;
				var lastName = string.Empty;
				// Management rooms get empty first and last names. Other kinds use the default
				// room name and the room number.
				if (roomKbn != ERoomKbn.Management)
				{
					firstName = roomName;
					lastName = roomNo;
				}

				return new RoomAssignTerm(
					(row[(int)_EField.IMPORT_NIX_ASSIGNED_TOU_NO_CD_CMB] ?? string.Empty).ToString(),
					roomNo, roomKbn,
					roomName + roomNo, RoomKanaNameDefaultGet(roomKbn) + roomNo,
					firstName, lastName,
					_SelectionTermNosGet(row, Math.Max((int)_EField.IMPORT_NIX_ASSIGNED_MASTER1_TERM_NO, colIndexStart), Math.Min((int)_EField.IMPORT_NIX_ASSIGNED_MASTER8_TERM_NO, colIndexEnd)).ToList(),
					_SelectionTermNosGet(row, Math.Max((int)_EField.IMPORT_NIX_ASSIGNED_DOORPHONE_OR_SG1_TERM_NO, colIndexStart), Math.Min((int)_EField.IMPORT_NIX_ASSIGNED_DOORPHONE_OR_SG10_TERM_NO, colIndexEnd)).ToList()
				);
			}

			/// <summary>
			/// Keyed by row index and clipped to the selected columns. Freeing uses this, so only
			/// terminals in the selected cells are released; for example, columns 9–17 give masters
			/// 2–8 and door phones 1–2.
			/// </summary>
			public IReadOnlyDictionary<int, RoomAssignTerm> CreateRoomAssignTermSelection()
			{
				var ret = new Dictionary<int, RoomAssignTerm>();
				for (var rowIndex = _grid.Selection.TopRow; rowIndex <= _grid.Selection.BottomRow; rowIndex++)
				{
					ret.Add(rowIndex, _CreateRoomAssignTerm(rowIndex, _grid.Selection.LeftCol, _grid.Selection.RightCol));
				}
				return ret;
			}

			/// <summary>
			/// Skips empty cells, so gaps between filled columns collapse in the result.
			/// </summary>
			private IEnumerable<string> _SelectionTermNosGet(C1.Win.C1FlexGrid.Row row, int colIndexStart, int colIndexEnd)
			{
				for (var colIndex = colIndexStart; colIndex <= colIndexEnd; colIndex++)
				{
					var getMasterTermNo = row[colIndex]?.ToString();
					if (!string.IsNullOrEmpty(getMasterTermNo))
					{
						yield return getMasterTermNo;
					}
				}
			}

			/// <summary>
			/// Flags can combine; None means the assignment is within limits.
			/// </summary>
			[Flags]
			public enum ETermsAssignError
			{
				None = 0,
				MasterNum = 1 << 0,
				MasterDeviceKbn = 1 << 1,
				DoorPhoneNum = 1 << 2,
				DoorPhoneDeviceKbn = 1 << 3,
				IpPhoneNum = 1 << 4,
			}

			/// <summary>
			/// Checks the row's current terminals plus the new ones against the row's room kind.
			/// </summary>
			public ETermsAssignError TermsAssignCheck(int rowIndex, IReadOnlyCollection<string> masterTermNos, IReadOnlyCollection<string> doorPhoneTermNos)
			{
				var model = CreateRoomAssignTerm(rowIndex);
				return _TermsNumCheck(
						model.RoomKbn,
						model.MasterTermNos.Concat(masterTermNos).ToArray(),
						model.DoorPhoneTermNos.Concat(doorPhoneTermNos).ToArray()
					);
			}

			/// <summary>
			/// Each terminal number must be a key of _termBasicInfoDic, because the indexer throws
			/// for a missing key. Device kinds are checked against the kind's allowed lists, and
			/// counts against its limits.
			/// </summary>
			private ETermsAssignError _TermsNumCheck(ERoomKbn roomKbn, IReadOnlyCollection<string> masterTermNos, IReadOnlyCollection<string> doorPhoneTermNos)
			{
				var roomAvailableField = RoomAvailableFieldDic.ContainsKey(roomKbn)
					? RoomAvailableFieldDic[roomKbn]
					: new RoomAvailableField();
				var errorFlags = ETermsAssignError.None;

				var roomMasterDeviceKbns = RoomMasterDeviceAvailableDic.ContainsKey(roomKbn)
					? RoomMasterDeviceAvailableDic[roomKbn]
					: Array.Empty<EDeviceKbn>();
				if (masterTermNos.Select(x => _termBasicInfoDic[x].DeviceKbn).Distinct().Any(x => !roomMasterDeviceKbns.Contains(x)))
				{
					errorFlags |= ETermsAssignError.MasterDeviceKbn;
				}
				// The master cap is MASTER_NUM_MAX when the room kind allows masters, and 0
				// otherwise. Any master on a room that disallows them therefore sets MasterNum.
				if (masterTermNos.Count > (roomAvailableField.Master
					    ? MASTER_NUM_MAX
					    : 0))
				{
					errorFlags |= ETermsAssignError.MasterNum;
				}

				var childDeviceKbns = ChildDeviceAvailableDic.ContainsKey(roomKbn)
					? ChildDeviceAvailableDic[roomKbn]
					: Array.Empty<EDeviceKbn>();
				if (doorPhoneTermNos.Select(x => _termBasicInfoDic[x].DeviceKbn).Distinct().Any(x => !childDeviceKbns.Contains(x)))
				{
					errorFlags |= ETermsAssignError.DoorPhoneDeviceKbn;
				}
				// The door phone cap is the kind's DoorPhoneOrSgNum, the same value that enables
				// columns in _RowCellsStatusUpdate.
				if (doorPhoneTermNos.Count > roomAvailableField.DoorPhoneOrSgNum)
				{
					errorFlags |= ETermsAssignError.DoorPhoneNum;
				}
				return errorFlags;
			}

			public ETermsAssignError IpPhonesAssignCheck(int rowIndex, IReadOnlyCollection<string> termNos, IReadOnlyDictionary<string, TermBasicInfo> termBasicInfoDic)
			{
				// Counts how many of the given numbers are IP phones in the passed dictionary;
				// unknown numbers are ignored.
				var ipPhoneCount = termBasicInfoDic
					.Where(x => termNos.Any(y => x.Key.Equals(y)))
					.ToDictionary(k => k.Key, v => v.Value)
					.Where(x => x.Value.DeviceKbn == EDeviceKbn.IpPhone)
					.Count();
				if (ipPhoneCount == 0)
				{
					return ETermsAssignError.None;
				}
				// Two or more IP phones in one request are rejected outright.
				if (ipPhoneCount >= 2)
				{
					return ETermsAssignError.IpPhoneNum;
				}

				// With exactly one IP phone, the request is rejected if the room already has an IP
				// phone among its masters.
				var model = CreateRoomAssignTerm(rowIndex);
				if (termBasicInfoDic
				    .Where(x => model.MasterTermNos.Any(y => x.Key.Equals(y)))
				    .ToDictionary(k => k.Key, v => v.Value)
				    .Any(x => x.Value.DeviceKbn == EDeviceKbn.IpPhone))
				{
					return ETermsAssignError.IpPhoneNum;
				}

				return ETermsAssignError.None;
			}

			/// <summary>
			/// Appends the new terminals to the row's existing ones; _TermsSet sorts and rewrites
			/// all terminal cells.
			/// </summary>
			public void TermsAssign(int rowIndex, IReadOnlyCollection<string> masterTermNos, IReadOnlyCollection<string> doorPhoneTermNos)
			{
				var model = CreateRoomAssignTerm(rowIndex);
				_TermsSet(rowIndex, model.MasterTermNos.Concat(masterTermNos), model.DoorPhoneTermNos.Concat(doorPhoneTermNos));
			}

			/// <summary>
			/// Except also drops duplicate numbers from what remains.
			/// </summary>
			public void TermsFree(int rowIndex, IReadOnlyCollection<string> masterTermNos, IReadOnlyCollection<string> doorPhoneTermNos)
			{
				var model = CreateRoomAssignTerm(rowIndex);
				_TermsSet(rowIndex, model.MasterTermNos.Except(masterTermNos), model.DoorPhoneTermNos.Except(doorPhoneTermNos));
			}

			/// <summary>
			/// Rewrites every master and door phone cell of a row from the given numbers, sorted
			/// and packed from the first column.
			/// </summary>
			private void _TermsSet(int rowIndex, IEnumerable<string> masterTermNos, IEnumerable<string> doorPhoneTermNos)
			{
				var row = _grid.Rows[rowIndex];

				void Set(int colIndexStart, int cntMax, IEnumerable<string> termNos)
				{
					var orderedTermNos = termNos.OrderBy(x => x).ToArray();
					for (var i = 0; i < cntMax; i++)
					{
						// Cells past the last number are cleared. For example, 3 masters fill
						// columns 8–10 and blank 11–15.
						row[colIndexStart + i] = orderedTermNos.Length > i ? orderedTermNos[i] : string.Empty;
					}
				}
				Set((int)_EField.IMPORT_NIX_ASSIGNED_MASTER1_TERM_NO, MASTER_NUM_MAX, masterTermNos);
				Set((int)_EField.IMPORT_NIX_ASSIGNED_DOORPHONE_OR_SG1_TERM_NO, DOORPHONE_NUM_MAX, doorPhoneTermNos);
			}

			/// <summary>
			/// Puts the room into the first blank (NoKey) row and makes it current. Returns that
			/// row, or null when no blank row is left.
			/// </summary>
			public C1.Win.C1FlexGrid.Row RoomAdd(RoomAssignTerm roomAssignTerm)
			{
				var append = -1;
				for (var i = _grid.Rows.Fixed + _grid.Rows.Frozen; i < _grid.Rows.Count; i++)
				{
					var room = CreateRoomAssignTerm(i);
					if (KeyInputCheck(room.TouNo, room.RoomNo, room.RoomKbn) == EKeyInput.NoKey)
					{
						append = i;
						break;
					}
				}
				if (append < 0)
				{
					return null;
				}

				_grid.Row = append;
				var row = _grid.Rows[append];
				row[(int)_EField.IMPORT_NIX_ASSIGNED_TOU_NO_CD_CMB] = roomAssignTerm.TouNo;
				row[(int)_EField.IMPORT_NIX_ASSIGNED_ROOM_NO_CD] = roomAssignTerm.RoomNo;
				// The keys are written and refreshed before the kind, so the kind change then
				// refreshes the rest of the row with both keys present.
				_OnRoomUseChanged(row.Index, true);
				row[(int)_EField.IMPORT_NIX_ASSIGNED_ROOM_KBN] = (int)roomAssignTerm.RoomKbn;
				_OnRoomTypeChanged(row.Index, true);
				return row;
			}

			public enum EKeyInput
			{
				NoKey,
				Complete,
				Incomplete,
			}

			/// <summary>
			/// Counts missing parts: empty building, empty room number, kind NoUse. For example, a
			/// building only with no room number and NoUse counts 2, giving Incomplete; 0 missing
			/// gives Complete, and 3 gives NoKey.
			/// </summary>
			public EKeyInput KeyInputCheck(string touNo, string roomNo, ERoomKbn roomKbn)
			{
				switch ((string.IsNullOrEmpty(touNo) ? 1 : 0)
				        + (string.IsNullOrEmpty(roomNo) ? 1 : 0)
				        + (roomKbn == ERoomKbn.NoUse ? 1 : 0))
				{
					case 0:
						return EKeyInput.Complete;
					case 3:
						return EKeyInput.NoKey;
					default:
						return EKeyInput.Incomplete;
				}
			}

			/// <summary>
			/// Runs the checks in order and returns the first failing message, or null. Later
			/// checks see only rows with complete keys, and grid redraw is resumed even on an
			/// exception.
			/// </summary>
			public string InputCheck()
			{
				try
				{
					_grid.BeginUpdate();

					// Resets error colours left by an earlier run before new ones are marked.
					_ErrorClear();

					string retError;

					retError = _InputCheck_IncompleteKey(out var completeKeyRowIndexList);
					if (retError != null)
					{
						return retError;
					}
					retError = _InputCheck_InputStyle_RoomNo(completeKeyRowIndexList);
					if (retError != null)
					{
						return retError;
					}
					retError = _InputCheck_DuplicateNo(completeKeyRowIndexList);
					if (retError != null)
					{
						return retError;
					}
					retError = _InputCheck_DuplicateFullNo(completeKeyRowIndexList);
					if (retError != null)
					{
						return retError;
					}
					retError = _InputCheck_DuplicateTouRoomNo(completeKeyRowIndexList);
					if (retError != null)
					{
						return retError;
					}
					return null; // return ok.
				}
				finally
				{
					_grid.EndUpdate();
				}
			}

			/// <summary>
			/// Collects rows with complete keys. For partly filled rows it logs the row, colours
			/// each missing key cell, and returns the common warning.
			/// </summary>
			private string _InputCheck_IncompleteKey(out List<int> completeKeyRowIndexList)
			{
				string retError = null;
				completeKeyRowIndexList = new List<int>();

				for (var rowIndex = _grid.Rows.Fixed + _grid.Rows.Frozen; rowIndex < _grid.Rows.Count; rowIndex++)
				{
					var row = _grid.Rows[rowIndex];
					var touNo = (row[(int)_EField.IMPORT_NIX_ASSIGNED_TOU_NO_CD_CMB] ?? string.Empty).ToString();
					var roomNo = (row[(int)_EField.IMPORT_NIX_ASSIGNED_ROOM_NO_CD] ?? string.Empty).ToString();
					// An unparsable kind counts as the enum default.
					var roomKbn = Enum.TryParse((row[(int)_EField.IMPORT_NIX_ASSIGNED_ROOM_KBN] ?? string.Empty).ToString(), out ERoomKbn getRoomKbn)
						? getRoomKbn
						: default;
					switch (KeyInputCheck(touNo, roomNo, roomKbn))
					{
						case EKeyInput.NoKey:
							continue;
						case EKeyInput.Complete:
							completeKeyRowIndexList.Add(rowIndex);
							continue;
					}

					AppCommon.Logger.Error($"Incomplete keys[TouNo[{touNo}], RoomNo[{roomNo}], RoomKbn[{roomKbn}]]");
					if (retError == null)
					{
						retError = MessageCommon.MsgWarListUpdate;
					}
					if (string.IsNullOrEmpty(touNo))
					{
						_grid.GetCellRange(rowIndex, (int)_EField.IMPORT_NIX_ASSIGNED_TOU_NO_CD_CMB).StyleNew.BackColor = m_ColorErr;
					}
					if (string.IsNullOrEmpty(roomNo))
					{
						_grid.GetCellRange(rowIndex, (int)_EField.IMPORT_NIX_ASSIGNED_ROOM_NO_CD).StyleNew.BackColor = m_ColorErr;
					}
					if (roomKbn == ERoomKbn.NoUse)
					{
						_grid.GetCellRange(rowIndex, (int)_EField.IMPORT_NIX_ASSIGNED_ROOM_KBN).StyleNew.BackColor = m_ColorErr;
					}
				}

				return retError;
			}

			/// <summary>
			/// Validates each complete room number against the column's input style. Every failing
			/// cell is coloured and the first failing row's message is returned.
			/// </summary>
			private string _InputCheck_InputStyle_RoomNo(IReadOnlyCollection<int> completeKeyRowIndexList)
			{
				var errChk = new ErrChkCommon();
				var roomNoColumnIndex = (int)_EField.IMPORT_NIX_ASSIGNED_ROOM_NO_CD;
				var col = _grid.Cols[roomNoColumnIndex];

				var errRows = completeKeyRowIndexList
				              .ToDictionary(k => k, v => _grid.GetData(v, col.Index)?.ToString() ?? string.Empty)
				              .Select(x => new KeyValuePair<int, string>(x.Key, errChk.CheckInputItem(col.Name, x.Value, col.Caption)))
				              .Where(x => x.Value != null)
				              .ToArray();
				foreach (var row in errRows)
				{
					AppCommon.Logger.Error($"Invalid RoomNo[{_grid.GetData(row.Key, col.Index) ?? string.Empty}], Row index[{row.Key}]");
					_grid.GetCellRange(row.Key, col.Index).StyleNew.BackColor = m_ColorErr;
				}
				if (!errRows.Any())
				{
					return null; // returnOK
				}

				return errRows.First().Value;
			}

			/// <summary>
			/// Rejects a room number equal to any terminal number.
			/// </summary>
			private string _InputCheck_DuplicateNo(IReadOnlyCollection<int> completeKeyRowIndexList)
			{
				var termNoColumnIndex = (int)_EField.IMPORT_NIX_ASSIGNED_ROOM_NO_CD;
				var dupRows = completeKeyRowIndexList
				              .ToDictionary(k => k, v => _grid.GetData(v, termNoColumnIndex).ToString())
				              .Where(x => _termBasicInfoDic.ContainsKey(x.Value))
				              .ToArray();
				foreach (var row in dupRows)
				{
					AppCommon.Logger.Error($"Duplicate no[{row.Value}], Row index[{row.Key}]");
					_grid.GetCellRange(row.Key, termNoColumnIndex).StyleNew.BackColor = m_ColorErr;
				}
				if (!dupRows.Any())
				{
					return null; // returnOK
				}

				return LanguageData.Get("MSG_ERR_ROOM_NO_TERM_NO_DUPLICATE");
			}

			/// <summary>
			/// Rejects building plus room number, joined without a separator, that equals a
			/// terminal number. For example, "01" and "005" give "01005".
			/// </summary>
			private string _InputCheck_DuplicateFullNo(IReadOnlyCollection<int> completeKeyRowIndexList)
			{
				var dupRows = completeKeyRowIndexList
				              .ToDictionary(
					              k => k,
					              v =>
					              {
						              return _TouRoomNoCombineForMobileCall(_grid.GetData(v, (int)_EField.IMPORT_NIX_ASSIGNED_TOU_NO_CD_CMB).ToString(),
							              _grid.GetData(v, (int)_EField.IMPORT_NIX_ASSIGNED_ROOM_NO_CD).ToString());
					              })
				              .Where(x => _termBasicInfoDic.ContainsKey(x.Value))
				              .ToArray();
				foreach (var row in dupRows)
				{
					AppCommon.Logger.Error($"Duplicate no[{row.Value}], Row index[{row.Key}]");
					_grid.GetCellRange(row.Key, (int)_EField.IMPORT_NIX_ASSIGNED_TOU_NO_CD_CMB).StyleNew.BackColor = m_ColorErr;
					_grid.GetCellRange(row.Key, (int)_EField.IMPORT_NIX_ASSIGNED_ROOM_NO_CD).StyleNew.BackColor = m_ColorErr;
				}
				if (!dupRows.Any())
				{
					return null; // returnOK
				}

				return LanguageData.Get("MSG_ERR_ROOM_NO_TERM_NO_DUPLICATE");
			}

			/// <summary>
			/// Groups complete rows by "building-room" text and colours every row in a group of two
			/// or more.
			/// </summary>
			private string _InputCheck_DuplicateTouRoomNo(IReadOnlyCollection<int> completeKeyRowIndexList)
			{
				var dupRows = completeKeyRowIndexList
				              .ToDictionary(
					              k => k,
					              v =>
					              {
						              var row = _grid.Rows[v];
						              return row[(int)_EField.IMPORT_NIX_ASSIGNED_TOU_NO_CD_CMB] + "-" + row[(int)_EField.IMPORT_NIX_ASSIGNED_ROOM_NO_CD];
					              })
				              .GroupBy(x => x.Value)
				              .Where(x => x.Count() > 1)
				              .ToArray();
				foreach (var dup in dupRows)
				{
					foreach (var row in dup)
					{
						var iRow = row.Key;
						AppCommon.Logger.Error($"Duplicate TouNo,RoomNo[{row.Value}], Row index[{iRow}]");
						_grid.GetCellRange(iRow, (int)_EField.IMPORT_NIX_ASSIGNED_TOU_NO_CD_CMB).StyleNew.BackColor = m_ColorErr;
						_grid.GetCellRange(iRow, (int)_EField.IMPORT_NIX_ASSIGNED_ROOM_NO_CD).StyleNew.BackColor = m_ColorErr;
					}
				}
				if (!dupRows.Any())
				{
					return null; // returnOK
				}

				return LanguageData.Get("MSG_ERR_ROOM_NO_DUPLICATE");
			}

			/// <summary>
			/// Only cells currently in the error colour in the three key columns are reset, and
			/// they go to the editable colour.
			/// </summary>
			private void _ErrorClear()
			{
				var clearCells = new[]
				{
					(int)_EField.IMPORT_NIX_ASSIGNED_TOU_NO_CD_CMB,
					(int)_EField.IMPORT_NIX_ASSIGNED_ROOM_NO_CD,
					(int)_EField.IMPORT_NIX_ASSIGNED_ROOM_KBN,
				};
				for (var rowIndex = _grid.Rows.Fixed + _grid.Rows.Frozen; rowIndex < _grid.Rows.Count; rowIndex++)
				{
					foreach (var cell in clearCells)
					{
						var cellStyle = _grid.GetCellRange(rowIndex, cell).Style;
						if (cellStyle != null && cellStyle.BackColor == m_ColorErr)
						{
							cellStyle.BackColor = m_ColorEditable;
						}
					}
				}
			}

			#endregion

			#endregion
		}

		/// <summary>
		/// Wraps the unassigned terminal grid, kept in ascending terminal number order. Paste into
		/// it is always cancelled.
		/// </summary>
		private class _TermList
		{
			#region Nested Types

			private enum _EField
			{
				IMPORT_NIX_TERM_TERM_NO,
				IMPORT_NIX_TERM_TERM_KBN,
				IMPORT_NIX_TERM_TERM_NAME,
				IMPORT_NIX_TERM_LOCATION,
			}

			#endregion

			#region Private Fields

			private readonly IxgC1FlexGrid _grid;
			private readonly IReadOnlyDictionary<string, TermBasicInfo> _termBasicInfoDic;

			#endregion

			#region Public Constructors

			public _TermList(IxgC1FlexGrid grid, IReadOnlyDictionary<string, TermBasicInfo> termBasicInfoDic)
			{
				_grid = grid;
				_termBasicInfoDic = termBasicInfoDic;
			}

			#endregion

			#region Public Methods

			public void Initialize()
			{
				_grid.RowsColsSetup(Enum.GetNames(typeof(_EField)));
				_grid.Cols.Frozen = 0;
				_grid.OnCellRangeCutPasteBefore += _OnCellRangeCutPasteBefore;
				_DataInit();
			}

			/// <summary>
			/// Starts with every non-MA terminal, sorted by number.
			/// </summary>
			private void _DataInit()
			{
				_grid.Rows.Count = _grid.Rows.Fixed + _grid.Rows.Frozen;
				foreach (var termBasicInfo in _termBasicInfoDic.Values.OrderBy(x => x.TermNo))
				{
					var row = _grid.Rows.Add();
					SetRowData(row, termBasicInfo);
				}
			}

			private void _OnCellRangeCutPasteBefore(object sender, IxgC1FlexGrid.ECutPasteAction cutPasteAction, IReadOnlyCollection<NorveviaC1FlexGridBase.PasteCell> cells, ref bool cancel)
			{
				cancel = true;
			}

			private void SetRowData(C1.Win.C1FlexGrid.Row row, TermBasicInfo termBasicInfo)
			{
				row[(int)_EField.IMPORT_NIX_TERM_TERM_NO] = termBasicInfo.TermNo;
				// The type column shows the device type name looked up by the device kind's int
				// value as a string.
				row[(int)_EField.IMPORT_NIX_TERM_TERM_KBN] = MainDataList.DeviceTypes[((int)termBasicInfo.DeviceKbn).ToString()].TypeName;
				row[(int)_EField.IMPORT_NIX_TERM_TERM_NAME] = termBasicInfo.TermName;
				row[(int)_EField.IMPORT_NIX_TERM_LOCATION] = termBasicInfo.Location;
			}

			/// <summary>
			/// Removes each given number at most once. The index does not advance after a removal,
			/// because the next row shifts into that slot.
			/// </summary>
			public void DeleteUnAssignedTerm(IEnumerable<string> termNos)
			{
				var targetTermNos = new HashSet<string>(termNos);
				var rowIndex = _grid.Rows.Fixed + _grid.Rows.Frozen;
				while (rowIndex < _grid.Rows.Count)
				{
					var termNo = _grid.GetData(rowIndex, (int)_EField.IMPORT_NIX_TERM_TERM_NO)?.ToString() ?? string.Empty;
					if (targetTermNos.Contains(termNo))
					{
						_grid.Rows.Remove(rowIndex);
						targetTermNos.Remove(termNo);
						continue;
					}
					rowIndex++;
				}
			}

			/// <summary>
			/// Inserts numbers in sorted position. Because the input is sorted ascending, the scan
			/// position carries over. For example, adding "003" and "007" to rows "002","005","009"
			/// inserts "003" before "005", then "007" before "009".
			/// </summary>
			public void AddUnAssignedTerm(IEnumerable<string> termNos)
			{
				termNos = termNos.OrderBy(x => x);

				var rowIndex = _grid.Rows.Fixed;
				foreach (var termNo in termNos)
				{
					for (; rowIndex < _grid.Rows.Count; rowIndex++)
					{
						if (termNo.CompareTo(_grid.GetData(rowIndex, (int)_EField.IMPORT_NIX_TERM_TERM_NO).ToString()) < 0)
						{
							break;
						}
					}
					var row = _grid.Rows.Insert(rowIndex);
					SetRowData(row, _termBasicInfoDic[termNo]);
				}
			}

			/// <summary>
			/// True while any row remains below the header rows, hidden by a filter or not. Import
			/// refuses while this is true.
			/// </summary>
			public bool TermsVisibleAny
			{
				get
				{
					return _grid.Rows.Count != _grid.Rows.Fixed;
				}
			}

			public IEnumerable<string> SelectionTermNos
			{
				get
				{
					for (var rowIndex = _grid.Selection.TopRow; rowIndex <= _grid.Selection.BottomRow; rowIndex++)
					{
						// Rows hidden by filtering are skipped even when they fall inside the
						// selection.
						if (!_grid.Rows[rowIndex].Visible)
						{
							continue;
						}
						var termNo = _grid.GetData(rowIndex, (int)_EField.IMPORT_NIX_TERM_TERM_NO)?.ToString();
						if (string.IsNullOrEmpty(termNo))
						{
							continue;
						}
						yield return termNo;
					}
				}
				// Setting null or empty clears the current row (-1). Otherwise the current row
				// moves to the first given number's row, or -1 if that number is not listed.
				set
				{
					if (value?.Any() != true)
					{
						_grid.Row = -1;
						return;
					}
					_grid.Row = _RowIndexByTermNo(value.First());
				}
			}

			private int _RowIndexByTermNo(string termNo)
			{
				for (var rowIndex = _grid.Rows.Fixed + _grid.Rows.Frozen; rowIndex < _grid.Rows.Count; rowIndex++)
				{
					if ((_grid.GetData(rowIndex, (int)_EField.IMPORT_NIX_TERM_TERM_NO)?.ToString()) == termNo)
					{
						return rowIndex;
					}
				}
				return -1;
			}

			#endregion
		}

		/// <summary>
		/// Lists the MA devices for display only; paste is always cancelled and nothing is edited
		/// here.
		/// </summary>
		private class _IxwMaList
		{
			#region Nested Types

			private enum _EField
			{
				IMPORT_NIX_IXW_MA_TERM_NO,
				IMPORT_NIX_IXW_MA_TERM_NAME,
			}

			#endregion

			#region Private Fields

			private readonly IxgC1FlexGrid _grid;
			/// <summary>
			/// Read directly by the import handler and passed to the callback unchanged.
			/// </summary>
			public readonly IReadOnlyDictionary<string, TermBasicInfo> _termBasicInfoDicMa;

			#endregion

			#region Public Constructors

			public _IxwMaList(IxgC1FlexGrid grid, IReadOnlyDictionary<string, TermBasicInfo> termBasicInfoDicMa)
			{
				_grid = grid;
				_termBasicInfoDicMa = termBasicInfoDicMa;
			}

			#endregion

			#region Public Methods

			public void Initialize()
			{
				_grid.RowsColsSetup(Enum.GetNames(typeof(_EField)));
				_grid.Cols.Frozen = 0;
				_grid.OnCellRangeCutPasteBefore += _OnCellRangeCutPasteBefore;
				_DataInit();
			}

			private void _DataInit()
			{
				_grid.Rows.Count = _grid.Rows.Fixed + _grid.Rows.Frozen;
				foreach (var termBasicInfo in _termBasicInfoDicMa.Values.OrderBy(x => x.TermNo))
				{
					var row = _grid.Rows.Add();
					row[(int)_EField.IMPORT_NIX_IXW_MA_TERM_NO] = termBasicInfo.TermNo;
					row[(int)_EField.IMPORT_NIX_IXW_MA_TERM_NAME] = termBasicInfo.TermName;
				}
			}

			private void _OnCellRangeCutPasteBefore(object sender, IxgC1FlexGrid.ECutPasteAction cutPasteAction, IReadOnlyCollection<NorveviaC1FlexGridBase.PasteCell> cells, ref bool cancel)
			{
				cancel = true;
			}

			#endregion
		}

		#endregion

		#region Private Constants

		/// <summary>モバイルコールは「内線番号」ではなく「号室番号」で設定する</summary>
		private const string _DEFAULT_TOU_NO_CD = "01";

		#endregion

		#region Private Fields

		private readonly IReadOnlyDictionary<string, TermBasicInfo> _termBasicInfoDic;
		private readonly _AssignedList _assignedList;
		private readonly _TermList _termList;
		private readonly _IxwMaList _ixwMaList;
		/// <summary>
		/// Called on import with the complete rooms and the MA devices; it may set cancel to keep
		/// the dialog open.
		/// </summary>
		private readonly OnImportDelegate _onImport;

		private System.ComponentModel.IContainer components;
		private QuaviLin.Controls.IxButton btnIMPORT_NIX_IMPORT;
		private System.Windows.Forms.Label lblIMPORT_NIX_ASSIGNED_LIST;
		private SupportTool.Ixg.Controls.IxgC1FlexGrid gridAssigned;
		private Microsoft.VisualBasic.PowerPacks.RectangleShape rctTitle;
		private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
		private System.Windows.Forms.Label lblIMPORT_NIX_TITLE;
		private QuaviLin.Controls.IxButton btnIMPORT_NIX_CANCEL;
		private SupportTool.Ixg.Controls.IxgC1FlexGrid gridTerm;
		private System.Windows.Forms.Label lblIMPORT_NIX_TERM_LIST;
		private QuaviLin.Controls.IxButton btnIMPORT_NIX_ASSIGN;
		private QuaviLin.Controls.IxButton btnIMPORT_NIX_FREE;
		private System.Windows.Forms.Label lblIMPORT_NIX_DISP_NUM_MASTER;
		private SupportTool.Controls.BaseComboBoxNoEdit cmbIMPORT_NIX_DISP_NUM_MASTER;
		private SupportTool.Controls.BaseComboBoxNoEdit cmbIMPORT_NIX_DISP_NUM_DOORPHONE;
		private System.Windows.Forms.Label lblIMPORT_NIX_DISP_NUM_DOORPHONE;
		private System.Windows.Forms.Label lblIMPORT_NIX_IXW_MA_LIST;
		private SupportTool.Ixg.Controls.IxgC1FlexGrid gridIxwMa;
		private System.Windows.Forms.Panel pnlSpacer;
		private System.Windows.Forms.Label lblIMPORT_NIX_INPUT_DESC;

		#endregion

		#region Public Constructors

		public ImportNewixDialog(IReadOnlyCollection<TermBasicInfo> termBasicInfos, OnImportDelegate onImport)
		{
			try
			{
				InitializeComponent();
				Text = LanguageData.CmnMainCaption + " - [" + LanguageData.DlgTitleWizard + " " + LanguageData.Get("IMPORT_NIX_TITLE") + "]";
				this.FontInit();
				this.InitializeControlsLabel();

				// Non-MA terminals only. ToDictionary throws if two terminals share a number, and
				// the catch below then shows the error.
				_termBasicInfoDic = termBasicInfos.Where(x => !x.DeviceKbn.IsMa())
				                                  .ToDictionary(k => k.TermNo, v => v);
				_onImport = onImport;

				_assignedList = new _AssignedList(gridAssigned, _termBasicInfoDic);
				_termList = new _TermList(gridTerm, _termBasicInfoDic);
				_ixwMaList = new _IxwMaList(gridIxwMa, termBasicInfos.Where(x => x.DeviceKbn.IsMa())
				                                                     .ToDictionary(k => k.TermNo, v => v));

				// Redraw is suspended before the grids are built and always resumed in the finally
				// block.
				gridAssigned.AllowEditFlagUpdate = false;
				gridTerm.AllowEditFlagUpdate = false;
				gridIxwMa.AllowEditFlagUpdate = false;
				gridAssigned.BeginUpdate();
				gridTerm.BeginUpdate();
				gridIxwMa.BeginUpdate();

				_assignedList.Initialize();
				_termList.Initialize();
				_ixwMaList.Initialize();

				// 端末表示数の初期化
				Action<BaseComboBoxNoEdit, int> cmbSetting = (cmb, numMax) =>
				{
					// Offers 0..numMax and starts at numMax, so all terminal columns are visible
					// at first, matching the grid.
					cmb.DataSource = Enumerable.Range(0, numMax + 1).ToArray();
					cmb.SelectedIndex = numMax;
					cmb.DropDownStyle = ComboBoxStyle.DropDownList;
				};
				cmbSetting(cmbIMPORT_NIX_DISP_NUM_MASTER, _AssignedList.MASTER_NUM_MAX);
				cmbSetting(cmbIMPORT_NIX_DISP_NUM_DOORPHONE, _AssignedList.DOORPHONE_NUM_MAX);
				lblIMPORT_NIX_DISP_NUM_MASTER.ReArrangeLabelAndEditor(cmbIMPORT_NIX_DISP_NUM_MASTER);
				lblIMPORT_NIX_DISP_NUM_DOORPHONE.Left = cmbIMPORT_NIX_DISP_NUM_MASTER.Right + 10;
				lblIMPORT_NIX_DISP_NUM_DOORPHONE.ReArrangeLabelAndEditor(cmbIMPORT_NIX_DISP_NUM_DOORPHONE);

				// Right-aligns the description label with the unassigned list.
				lblIMPORT_NIX_INPUT_DESC.Left = lblIMPORT_NIX_TERM_LIST.Right - lblIMPORT_NIX_INPUT_DESC.Width;

				// Runs last, because it needs both editable grids initialised.
				_DefaultAllocation();
			}
			catch (Exception ex)
			{
				AppCommon.Logger.Error(ex);
				MessageError(ex.Message);
			}
			finally
			{
				gridAssigned.EndUpdate();
				gridTerm.EndUpdate();
				gridIxwMa.EndUpdate();
			}
		}

		#endregion

		#region Private Methods

		private void cmbIMPORT_NIX_DISP_NUM_MASTER_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				// The selected count sets how many master columns are visible; hidden columns keep
				// their data.
				_assignedList.ColVisibleChangeMaster(int.Parse(cmbIMPORT_NIX_DISP_NUM_MASTER.Text));
			}
			catch (Exception ex)
			{
				AppCommon.Logger.Error(ex);
				MessageError(ex.Message);
			}
		}

		private void cmbIMPORT_NIX_DISP_NUM_DOORPHONE_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				_assignedList.ColVisibleChangeDoorPhone(int.Parse(cmbIMPORT_NIX_DISP_NUM_DOORPHONE.Text));
			}
			catch (Exception ex)
			{
				AppCommon.Logger.Error(ex);
				MessageError(ex.Message);
			}
		}

		private void btnIMPORT_NIX_ASSIGN_Click(object sender, EventArgs e)
		{
			try
			{
				// 行削除行挿入でのカーソルズレ見づらさ軽減のために動かす
				gridAssigned.BeginUpdate();
				gridTerm.BeginUpdate();
				// Assigns the terminals selected in the unassigned grid to the room grid's current
				// row.
				_AssignRoom(gridAssigned.Rows[gridAssigned.Row]);
			}
			catch (Exception ex)
			{
				AppCommon.Logger.Error(ex);
				MessageError(ex.Message);
			}
			finally
			{
				gridTerm.EndUpdate();
				gridAssigned.EndUpdate();
			}
		}

		/// <summary>
		/// A row without a kind, or an empty selection, changes nothing. Otherwise the selection is
		/// split into master and door phone terminals and both checks run before any cell is
		/// written.
		/// </summary>
		private void _AssignRoom(C1.Win.C1FlexGrid.Row roomRow)
		{
			var room = _assignedList.CreateRoomAssignTerm(roomRow.Index);
			if (room.RoomKbn == ERoomKbn.NoUse)
			{
				return;
			}

			var selectTermNos = _termList.SelectionTermNos.ToArray();
			if (!selectTermNos.Any())
			{
				return;
			}

			// Devices whose kind is in NotDoorPhoneDeviceKbns go to master columns; every other
			// selected device goes to door phone columns.
			var masterTermNos = selectTermNos.Where(x => NotDoorPhoneDeviceKbns.Contains(_termBasicInfoDic[x].DeviceKbn)).ToArray();
			var doorPhoneTermNos = selectTermNos.Except(masterTermNos).ToArray();

			var termsAssignCheck = _assignedList.TermsAssignCheck(roomRow.Index, masterTermNos, doorPhoneTermNos);
			if (termsAssignCheck != _AssignedList.ETermsAssignError.None)
			{
				MessageWarning(LanguageData.Get("MSG_ERR_EXCEEDS_THE_UPPER_LIMIT_FOR_EACH_MODEL_TERM_ASSIGN"));
				return;
			}
			var ipPhonesAssignCheck = _assignedList.IpPhonesAssignCheck(roomRow.Index, selectTermNos, _termBasicInfoDic);
			if (ipPhonesAssignCheck != _AssignedList.ETermsAssignError.None)
			{
				MessageWarning(LanguageData.Get("MSG_ERR_IPPHONE_COUNT_OVER"));
				return;
			}

			// The room cells are written first, then the same numbers are removed from the
			// unassigned grid.
			_assignedList.TermsAssign(roomRow.Index, masterTermNos, doorPhoneTermNos);
			_termList.DeleteUnAssignedTerm(selectTermNos);
		}

		private void btnIMPORT_NIX_FREE_Click(object sender, EventArgs e)
		{
			try
			{
				// Frees only terminals inside the selected cells of each selected row and returns
				// them to the unassigned grid in sorted position.
				foreach (var selectRoom in _assignedList.CreateRoomAssignTermSelection())
				{
					_assignedList.TermsFree(selectRoom.Key, selectRoom.Value.MasterTermNos, selectRoom.Value.DoorPhoneTermNos);
					_termList.AddUnAssignedTerm(selectRoom.Value.MasterTermNos.Concat(selectRoom.Value.DoorPhoneTermNos));
				}
			}
			catch (Exception ex)
			{
				AppCommon.Logger.Error(ex);
				MessageError(ex.Message);
			}
		}

		private void btnIMPORT_NIX_IMPORT_Click(object sender, EventArgs e)
		{
			try
			{
				// Any validation failure shows a warning and leaves the dialog open.
				if (_HasInputError(out var errorMessage))
				{
					MessageWarning(errorMessage);
					return;
				}

				// Only rows with all three keys set are passed on; blank rows are dropped.
				var retAssignList = _assignedList.CreateRoomAssignTermAll()
				                                 .Where(x => _assignedList.KeyInputCheck(x.TouNo, x.RoomNo, x.RoomKbn) == _AssignedList.EKeyInput.Complete)
				                                 .ToArray();
				var retIxwMaList = _ixwMaList._termBasicInfoDicMa;
				var cancel = false;

				// A handler that sets cancel keeps the dialog open; only a call that completes
				// without cancel closes it with OK.
				_onImport.Invoke(this, retAssignList, retIxwMaList, ref cancel);
				if (cancel)
				{
					AppCommon.Logger.Info("CANCELED");
					return;
				}
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				AppCommon.Logger.Error(ex);
				MessageError(ex.Message);
			}
		}

		public delegate void OnImportDelegate(object sender, IReadOnlyCollection<RoomAssignTerm> assignList, IReadOnlyDictionary<string, TermBasicInfo> ixwMaList, ref bool cancel);

		/// <summary>
		/// Unassigned terminals are checked first, then the room grid's input checks; the first
		/// message found is returned.
		/// </summary>
		private bool _HasInputError(out string errorMessage)
		{
			if (_termList.TermsVisibleAny)
			{
				errorMessage = LanguageData.Get("MSG_ERR_LEFT_UNASSIGNED_TERMS");
				return true;
			}
			errorMessage = _assignedList.InputCheck();
			if (errorMessage != null)
			{
				return true;
			}
			errorMessage = null;
			return false; // not has input error
		}

		/// <summary>
		/// Joins without a separator; the same join is used for pick-list exclusion and the
		/// full-number duplicate check.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static string _TouRoomNoCombineForMobileCall(string touNo, string roomNo)
		{
			return touNo + roomNo;
		}

		/// <summary>
		/// Gives every non-MA terminal its own room in building "01". The kind is Room or RoomSg
		/// for master-capable devices and IntercomSts otherwise.
		/// </summary>
		private void _DefaultAllocation()
		{
			var defaultAllocation = new List<RoomAssignTerm>();
			{
				var roomMasterDeviceKbns = RoomMasterDeviceAvailableDic[ERoomKbn.Room];
				var roomSgDeviceKbns = RoomMasterDeviceAvailableDic[ERoomKbn.RoomSg];
				var termNosAll = new HashSet<string>(_termBasicInfoDic.Keys);
				// Candidate room numbers are "001" up to twice the terminal count. A candidate is
				// skipped if it equals a terminal number or "01" plus itself. For example, 3
				// terminals give "001".."006" minus any such clashes.
				var defaultRoomNoPickList = Enumerable.Range(1, termNosAll.Count * 2)
				                                      .Select(x => x.ToString("#000"))
				                                      .Where(x => !termNosAll.Contains(x) && !termNosAll.Contains(_TouRoomNoCombineForMobileCall(_DEFAULT_TOU_NO_CD, x)))
				                                      .ToArray();
				foreach (var defaultAssign in _termBasicInfoDic.Keys.OrderBy(x => x).Select((x, index) => new
				         {
					         termNo = x,
					         index
				         }))
				{
					var defaultRoomNo = defaultRoomNoPickList[defaultAssign.index];
					var termBasicInfo = _termBasicInfoDic[defaultAssign.termNo];
					// Master-capable devices fill the master list, and all others fill the door
					// phone list.
					var isMaster = roomMasterDeviceKbns.Contains(termBasicInfo.DeviceKbn) || roomSgDeviceKbns.Contains(termBasicInfo.DeviceKbn);
					var termNo = termBasicInfo.TermNo;
					defaultAllocation.Add(new RoomAssignTerm(
						_DEFAULT_TOU_NO_CD, defaultRoomNo,
						roomMasterDeviceKbns.Contains(termBasicInfo.DeviceKbn) ? ERoomKbn.Room : roomSgDeviceKbns.Contains(termBasicInfo.DeviceKbn) ? ERoomKbn.RoomSg : ERoomKbn.IntercomSts,
						string.Empty, string.Empty,
						string.Empty, string.Empty,
						isMaster ? new[] { termNo } : new string[0],
						!isMaster ? new[] { termNo } : new string[0]
					));
				}
			}
			foreach (var roomAssignTerm in defaultAllocation)
			{
				// Selects the room's one terminal in the unassigned grid first, because
				// _AssignRoom reads that selection. RoomAdd then creates the row that _AssignRoom
				// fills.
				var isTargetKey = roomAssignTerm.MasterTermNos.Concat(roomAssignTerm.DoorPhoneTermNos).First();
				_termList.SelectionTermNos = new[] { isTargetKey };
				_AssignRoom(_assignedList.RoomAdd(roomAssignTerm));
			}
		}

		#endregion

		#region Designer

		/// <summary>
		/// Disposes designer components; the tooltip is disposed separately with the room grid.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out the dialog's controls and wires the button and combo events. The
		/// constructor relabels and resizes several controls afterwards.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportNewixDialog));
			this.gridAssigned = new SupportTool.Ixg.Controls.IxgC1FlexGrid();
			this.lblIMPORT_NIX_ASSIGNED_LIST = new System.Windows.Forms.Label();
			this.btnIMPORT_NIX_IMPORT = new QuaviLin.Controls.IxButton();
			this.rctTitle = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
			this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
			this.lblIMPORT_NIX_TITLE = new System.Windows.Forms.Label();
			this.btnIMPORT_NIX_CANCEL = new QuaviLin.Controls.IxButton();
			this.gridTerm = new SupportTool.Ixg.Controls.IxgC1FlexGrid();
			this.lblIMPORT_NIX_TERM_LIST = new System.Windows.Forms.Label();
			this.btnIMPORT_NIX_ASSIGN = new QuaviLin.Controls.IxButton();
			this.btnIMPORT_NIX_FREE = new QuaviLin.Controls.IxButton();
			this.lblIMPORT_NIX_DISP_NUM_MASTER = new System.Windows.Forms.Label();
			this.cmbIMPORT_NIX_DISP_NUM_MASTER = new SupportTool.Controls.BaseComboBoxNoEdit();
			this.cmbIMPORT_NIX_DISP_NUM_DOORPHONE = new SupportTool.Controls.BaseComboBoxNoEdit();
			this.lblIMPORT_NIX_DISP_NUM_DOORPHONE = new System.Windows.Forms.Label();
			this.lblIMPORT_NIX_IXW_MA_LIST = new System.Windows.Forms.Label();
			this.gridIxwMa = new SupportTool.Ixg.Controls.IxgC1FlexGrid();
			this.pnlSpacer = new System.Windows.Forms.Panel();
			this.lblIMPORT_NIX_INPUT_DESC = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.gridAssigned)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridTerm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridIxwMa)).BeginInit();
			this.SuspendLayout();
			// 
			// gridAssigned
			// 
			this.gridAssigned.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.gridAssigned.AllowEditFlagUpdate = false;
			this.gridAssigned.AllowFiltering = true;
			this.gridAssigned.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
			this.gridAssigned.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this.gridAssigned.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.gridAssigned.AutoClipboard = true;
			this.gridAssigned.BackColor = System.Drawing.Color.White;
			this.gridAssigned.ClipboardCopyWithHide = false;
			this.gridAssigned.ClipboardCopyWithZeroWidth = true;
			this.gridAssigned.ColumnInfo = "10,0,0,0,0,90,Columns:";
			this.gridAssigned.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.gridAssigned.ExcelLikeCursorJump = true;
			this.gridAssigned.HelpEnabled = true;
			this.gridAssigned.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
			this.gridAssigned.Location = new System.Drawing.Point(9, 152);
			this.gridAssigned.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gridAssigned.Name = "gridAssigned";
			this.gridAssigned.NullEmptyString = ";";
			this.gridAssigned.Rows.DefaultSize = 25;
			this.gridAssigned.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.gridAssigned.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
			this.gridAssigned.Size = new System.Drawing.Size(544, 352);
			this.gridAssigned.StyleInfo = resources.GetString("gridAssigned.StyleInfo");
			this.gridAssigned.TabIndex = 7;
			// 
			// lblIMPORT_NIX_ASSIGNED_LIST
			// 
			this.lblIMPORT_NIX_ASSIGNED_LIST.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblIMPORT_NIX_ASSIGNED_LIST.BackColor = System.Drawing.Color.AliceBlue;
			this.lblIMPORT_NIX_ASSIGNED_LIST.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblIMPORT_NIX_ASSIGNED_LIST.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblIMPORT_NIX_ASSIGNED_LIST.Location = new System.Drawing.Point(8, 120);
			this.lblIMPORT_NIX_ASSIGNED_LIST.Name = "lblIMPORT_NIX_ASSIGNED_LIST";
			this.lblIMPORT_NIX_ASSIGNED_LIST.Size = new System.Drawing.Size(544, 31);
			this.lblIMPORT_NIX_ASSIGNED_LIST.TabIndex = 6;
			this.lblIMPORT_NIX_ASSIGNED_LIST.Text = "割付済端末一覧";
			this.lblIMPORT_NIX_ASSIGNED_LIST.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnIMPORT_NIX_IMPORT
			// 
			this.btnIMPORT_NIX_IMPORT.Location = new System.Drawing.Point(904, 659);
			this.btnIMPORT_NIX_IMPORT.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnIMPORT_NIX_IMPORT.Name = "btnIMPORT_NIX_IMPORT";
			this.btnIMPORT_NIX_IMPORT.Size = new System.Drawing.Size(138, 44);
			this.btnIMPORT_NIX_IMPORT.TabIndex = 14;
			this.btnIMPORT_NIX_IMPORT.Text = "取込";
			this.btnIMPORT_NIX_IMPORT.UseVisualStyleBackColor = true;
			this.btnIMPORT_NIX_IMPORT.Click += new System.EventHandler(this.btnIMPORT_NIX_IMPORT_Click);
			// 
			// rctTitle
			// 
			this.rctTitle.BorderColor = System.Drawing.Color.DarkOrange;
			this.rctTitle.BorderWidth = 2;
			this.rctTitle.Location = new System.Drawing.Point(12, 12);
			this.rctTitle.Name = "rctTitle";
			this.rctTitle.Size = new System.Drawing.Size(1204, 55);
			// 
			// shapeContainer1
			// 
			this.shapeContainer1.Location = new System.Drawing.Point(0, 0);
			this.shapeContainer1.Margin = new System.Windows.Forms.Padding(0);
			this.shapeContainer1.Name = "shapeContainer1";
			this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
			this.rctTitle});
			this.shapeContainer1.Size = new System.Drawing.Size(1219, 712);
			this.shapeContainer1.TabIndex = 62;
			this.shapeContainer1.TabStop = false;
			// 
			// lblIMPORT_NIX_TITLE
			// 
			this.lblIMPORT_NIX_TITLE.Font = new System.Drawing.Font("Meiryo UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblIMPORT_NIX_TITLE.Location = new System.Drawing.Point(16, 16);
			this.lblIMPORT_NIX_TITLE.Name = "lblIMPORT_NIX_TITLE";
			this.lblIMPORT_NIX_TITLE.Size = new System.Drawing.Size(1192, 46);
			this.lblIMPORT_NIX_TITLE.TabIndex = 0;
			this.lblIMPORT_NIX_TITLE.Text = "NewIXシステム構成取込";
			this.lblIMPORT_NIX_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnIMPORT_NIX_CANCEL
			// 
			this.btnIMPORT_NIX_CANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnIMPORT_NIX_CANCEL.Location = new System.Drawing.Point(1080, 659);
			this.btnIMPORT_NIX_CANCEL.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnIMPORT_NIX_CANCEL.Name = "btnIMPORT_NIX_CANCEL";
			this.btnIMPORT_NIX_CANCEL.Size = new System.Drawing.Size(138, 44);
			this.btnIMPORT_NIX_CANCEL.TabIndex = 15;
			this.btnIMPORT_NIX_CANCEL.Text = "キャンセル";
			this.btnIMPORT_NIX_CANCEL.UseVisualStyleBackColor = true;
			// 
			// gridTerm
			// 
			this.gridTerm.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.gridTerm.AllowEditFlagUpdate = false;
			this.gridTerm.AllowFiltering = true;
			this.gridTerm.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
			this.gridTerm.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this.gridTerm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.gridTerm.AutoClipboard = true;
			this.gridTerm.BackColor = System.Drawing.Color.White;
			this.gridTerm.ClipboardCopyWithHide = false;
			this.gridTerm.ClipboardCopyWithZeroWidth = true;
			this.gridTerm.ColumnInfo = "10,0,0,0,0,90,Columns:";
			this.gridTerm.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.gridTerm.ExcelLikeCursorJump = true;
			this.gridTerm.HelpEnabled = true;
			this.gridTerm.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
			this.gridTerm.Location = new System.Drawing.Point(886, 152);
			this.gridTerm.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gridTerm.Name = "gridTerm";
			this.gridTerm.NullEmptyString = ";";
			this.gridTerm.Rows.DefaultSize = 25;
			this.gridTerm.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.gridTerm.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
			this.gridTerm.Size = new System.Drawing.Size(297, 352);
			this.gridTerm.StyleInfo = resources.GetString("gridTerm.StyleInfo");
			this.gridTerm.TabIndex = 11;
			// 
			// lblIMPORT_NIX_TERM_LIST
			// 
			this.lblIMPORT_NIX_TERM_LIST.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblIMPORT_NIX_TERM_LIST.BackColor = System.Drawing.Color.AliceBlue;
			this.lblIMPORT_NIX_TERM_LIST.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblIMPORT_NIX_TERM_LIST.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblIMPORT_NIX_TERM_LIST.Location = new System.Drawing.Point(886, 120);
			this.lblIMPORT_NIX_TERM_LIST.Name = "lblIMPORT_NIX_TERM_LIST";
			this.lblIMPORT_NIX_TERM_LIST.Size = new System.Drawing.Size(297, 31);
			this.lblIMPORT_NIX_TERM_LIST.TabIndex = 10;
			this.lblIMPORT_NIX_TERM_LIST.Text = "未割付端末一覧";
			this.lblIMPORT_NIX_TERM_LIST.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnIMPORT_NIX_ASSIGN
			// 
			this.btnIMPORT_NIX_ASSIGN.Location = new System.Drawing.Point(680, 248);
			this.btnIMPORT_NIX_ASSIGN.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnIMPORT_NIX_ASSIGN.Name = "btnIMPORT_NIX_ASSIGN";
			this.btnIMPORT_NIX_ASSIGN.Size = new System.Drawing.Size(114, 44);
			this.btnIMPORT_NIX_ASSIGN.TabIndex = 8;
			this.btnIMPORT_NIX_ASSIGN.Text = "← 割付";
			this.btnIMPORT_NIX_ASSIGN.UseVisualStyleBackColor = true;
			this.btnIMPORT_NIX_ASSIGN.Click += new System.EventHandler(this.btnIMPORT_NIX_ASSIGN_Click);
			// 
			// btnIMPORT_NIX_FREE
			// 
			this.btnIMPORT_NIX_FREE.Location = new System.Drawing.Point(680, 352);
			this.btnIMPORT_NIX_FREE.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnIMPORT_NIX_FREE.Name = "btnIMPORT_NIX_FREE";
			this.btnIMPORT_NIX_FREE.Size = new System.Drawing.Size(114, 44);
			this.btnIMPORT_NIX_FREE.TabIndex = 9;
			this.btnIMPORT_NIX_FREE.Text = "割付解除 →";
			this.btnIMPORT_NIX_FREE.UseVisualStyleBackColor = true;
			this.btnIMPORT_NIX_FREE.Click += new System.EventHandler(this.btnIMPORT_NIX_FREE_Click);
			// 
			// lblIMPORT_NIX_DISP_NUM_MASTER
			// 
			this.lblIMPORT_NIX_DISP_NUM_MASTER.AutoSize = true;
			this.lblIMPORT_NIX_DISP_NUM_MASTER.Location = new System.Drawing.Point(8, 88);
			this.lblIMPORT_NIX_DISP_NUM_MASTER.Name = "lblIMPORT_NIX_DISP_NUM_MASTER";
			this.lblIMPORT_NIX_DISP_NUM_MASTER.Size = new System.Drawing.Size(91, 15);
			this.lblIMPORT_NIX_DISP_NUM_MASTER.TabIndex = 1;
			this.lblIMPORT_NIX_DISP_NUM_MASTER.Text = "親機端末表示数";
			// 
			// cmbIMPORT_NIX_DISP_NUM_MASTER
			// 
			this.cmbIMPORT_NIX_DISP_NUM_MASTER.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbIMPORT_NIX_DISP_NUM_MASTER.FormattingEnabled = true;
			this.cmbIMPORT_NIX_DISP_NUM_MASTER.KeyName = "";
			this.cmbIMPORT_NIX_DISP_NUM_MASTER.Location = new System.Drawing.Point(144, 88);
			this.cmbIMPORT_NIX_DISP_NUM_MASTER.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cmbIMPORT_NIX_DISP_NUM_MASTER.Name = "cmbIMPORT_NIX_DISP_NUM_MASTER";
			this.cmbIMPORT_NIX_DISP_NUM_MASTER.Size = new System.Drawing.Size(65, 24);
			this.cmbIMPORT_NIX_DISP_NUM_MASTER.TabIndex = 2;
			this.cmbIMPORT_NIX_DISP_NUM_MASTER.SelectionChangeCommitted += new System.EventHandler(this.cmbIMPORT_NIX_DISP_NUM_MASTER_SelectionChangeCommitted);
			// 
			// cmbIMPORT_NIX_DISP_NUM_DOORPHONE
			// 
			this.cmbIMPORT_NIX_DISP_NUM_DOORPHONE.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbIMPORT_NIX_DISP_NUM_DOORPHONE.FormattingEnabled = true;
			this.cmbIMPORT_NIX_DISP_NUM_DOORPHONE.KeyName = "";
			this.cmbIMPORT_NIX_DISP_NUM_DOORPHONE.Location = new System.Drawing.Point(496, 88);
			this.cmbIMPORT_NIX_DISP_NUM_DOORPHONE.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.cmbIMPORT_NIX_DISP_NUM_DOORPHONE.Name = "cmbIMPORT_NIX_DISP_NUM_DOORPHONE";
			this.cmbIMPORT_NIX_DISP_NUM_DOORPHONE.Size = new System.Drawing.Size(65, 24);
			this.cmbIMPORT_NIX_DISP_NUM_DOORPHONE.TabIndex = 4;
			this.cmbIMPORT_NIX_DISP_NUM_DOORPHONE.SelectionChangeCommitted += new System.EventHandler(this.cmbIMPORT_NIX_DISP_NUM_DOORPHONE_SelectionChangeCommitted);
			// 
			// lblIMPORT_NIX_DISP_NUM_DOORPHONE
			// 
			this.lblIMPORT_NIX_DISP_NUM_DOORPHONE.AutoSize = true;
			this.lblIMPORT_NIX_DISP_NUM_DOORPHONE.Location = new System.Drawing.Point(312, 88);
			this.lblIMPORT_NIX_DISP_NUM_DOORPHONE.Name = "lblIMPORT_NIX_DISP_NUM_DOORPHONE";
			this.lblIMPORT_NIX_DISP_NUM_DOORPHONE.Size = new System.Drawing.Size(103, 15);
			this.lblIMPORT_NIX_DISP_NUM_DOORPHONE.TabIndex = 3;
			this.lblIMPORT_NIX_DISP_NUM_DOORPHONE.Text = "ドアホン端末表示数";
			// 
			// lblIMPORT_NIX_IXW_MA_LIST
			// 
			this.lblIMPORT_NIX_IXW_MA_LIST.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lblIMPORT_NIX_IXW_MA_LIST.BackColor = System.Drawing.Color.AliceBlue;
			this.lblIMPORT_NIX_IXW_MA_LIST.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblIMPORT_NIX_IXW_MA_LIST.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.lblIMPORT_NIX_IXW_MA_LIST.Location = new System.Drawing.Point(9, 525);
			this.lblIMPORT_NIX_IXW_MA_LIST.Name = "lblIMPORT_NIX_IXW_MA_LIST";
			this.lblIMPORT_NIX_IXW_MA_LIST.Size = new System.Drawing.Size(373, 31);
			this.lblIMPORT_NIX_IXW_MA_LIST.TabIndex = 12;
			this.lblIMPORT_NIX_IXW_MA_LIST.Text = "多目的アダプター割付(IXW-MA)";
			this.lblIMPORT_NIX_IXW_MA_LIST.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// gridIxwMa
			// 
			this.gridIxwMa.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
			this.gridIxwMa.AllowEditFlagUpdate = false;
			this.gridIxwMa.AllowFiltering = true;
			this.gridIxwMa.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
			this.gridIxwMa.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
			this.gridIxwMa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.gridIxwMa.AutoClipboard = true;
			this.gridIxwMa.BackColor = System.Drawing.Color.White;
			this.gridIxwMa.ClipboardCopyWithHide = false;
			this.gridIxwMa.ClipboardCopyWithZeroWidth = true;
			this.gridIxwMa.ColumnInfo = "10,0,0,0,0,90,Columns:";
			this.gridIxwMa.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
			this.gridIxwMa.ExcelLikeCursorJump = true;
			this.gridIxwMa.HelpEnabled = true;
			this.gridIxwMa.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
			this.gridIxwMa.Location = new System.Drawing.Point(9, 557);
			this.gridIxwMa.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gridIxwMa.Name = "gridIxwMa";
			this.gridIxwMa.NullEmptyString = ";";
			this.gridIxwMa.Rows.DefaultSize = 25;
			this.gridIxwMa.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.gridIxwMa.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
			this.gridIxwMa.Size = new System.Drawing.Size(373, 133);
			this.gridIxwMa.StyleInfo = resources.GetString("gridIxwMa.StyleInfo");
			this.gridIxwMa.TabIndex = 13;
			// 
			// pnlSpacer
			// 
			this.pnlSpacer.Location = new System.Drawing.Point(0, 696);
			this.pnlSpacer.Name = "pnlSpacer";
			this.pnlSpacer.Size = new System.Drawing.Size(192, 16);
			this.pnlSpacer.TabIndex = 260;
			// 
			// lblIMPORT_NIX_INPUT_DESC
			// 
			this.lblIMPORT_NIX_INPUT_DESC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblIMPORT_NIX_INPUT_DESC.AutoSize = true;
			this.lblIMPORT_NIX_INPUT_DESC.ForeColor = System.Drawing.Color.Red;
			this.lblIMPORT_NIX_INPUT_DESC.Location = new System.Drawing.Point(1036, 88);
			this.lblIMPORT_NIX_INPUT_DESC.Name = "lblIMPORT_NIX_INPUT_DESC";
			this.lblIMPORT_NIX_INPUT_DESC.Size = new System.Drawing.Size(113, 15);
			this.lblIMPORT_NIX_INPUT_DESC.TabIndex = 5;
			this.lblIMPORT_NIX_INPUT_DESC.Text = "赤字は入力必須項目";
			// 
			// ImportNewixDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(1236, 561);
			this.Controls.Add(this.lblIMPORT_NIX_INPUT_DESC);
			this.Controls.Add(this.pnlSpacer);
			this.Controls.Add(this.gridIxwMa);
			this.Controls.Add(this.lblIMPORT_NIX_IXW_MA_LIST);
			this.Controls.Add(this.cmbIMPORT_NIX_DISP_NUM_DOORPHONE);
			this.Controls.Add(this.lblIMPORT_NIX_DISP_NUM_DOORPHONE);
			this.Controls.Add(this.cmbIMPORT_NIX_DISP_NUM_MASTER);
			this.Controls.Add(this.lblIMPORT_NIX_DISP_NUM_MASTER);
			this.Controls.Add(this.btnIMPORT_NIX_FREE);
			this.Controls.Add(this.btnIMPORT_NIX_ASSIGN);
			this.Controls.Add(this.gridTerm);
			this.Controls.Add(this.lblIMPORT_NIX_TERM_LIST);
			this.Controls.Add(this.btnIMPORT_NIX_CANCEL);
			this.Controls.Add(this.lblIMPORT_NIX_TITLE);
			this.Controls.Add(this.gridAssigned);
			this.Controls.Add(this.lblIMPORT_NIX_ASSIGNED_LIST);
			this.Controls.Add(this.btnIMPORT_NIX_IMPORT);
			this.Controls.Add(this.shapeContainer1);
			this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MaximumSize = new System.Drawing.Size(0, 0);
			this.Name = "ImportNewixDialog";
			this.Text = "NewIXシステム構成取込";
			((System.ComponentModel.ISupportInitialize)(this.gridAssigned)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridTerm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridIxwMa)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
