/*
 * Attaches a Copy and Paste context menu to the text editor of the short-dial button grid, gdBase.
 * Copy saves the device lists held as cell user data for the selected rows into m_dicDeviceList,
 * then copies the cell range. Paste runs the grid paste, then runs the mode and output-time checks
 * on every pasted mode and option-select cell against the database. Both handlers are closures
 * that share SqlConn and strTermNo with the setup method. They run later, on menu clicks, after
 * setup has already closed its own connection.
 */
using SupportTool.Commons;
using SupportTool.Forms;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace SupportTool.Displays
{
	/// <summary>
	/// 一覧登録:短縮ボタン情報
	/// </summary>
	public partial class ListSpeedDialBtn : ChildDisplay
	{
		/// <summary>
		/// コンテキストメニュー追加イベント
		/// </summary>
		public void gdBase_SetupEditor(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
		{
			// Opened per editor setup and closed when setup returns; the paste handler reopens it
			// for the address book read and the mode and output-time checks, then closes it.
			System.Data.SQLite.SQLiteConnection SqlConn = null;
			// Only exceptions raised while the menu is being built reach this catch. The click
			// handlers run after this method has returned, so their exceptions are not handled
			// here.
			try
			{
				// The menu is built only for a TextBox editor. Any other editor type gets no menu
				// from this method.
				if (this.gdBase.Editor is TextBox)
				{
					// A new menu is created each time an editor is set up, and it replaces the
					// editor's menu at the end of this block.
					var cmsBase = new ContextMenuStrip();

					// strTermNo and aryTerminal are captured by both handlers, so the two handlers
					// write to the same variables rather than to private copies.
					string strTermNo = string.Empty;
					List<string> aryTerminal = null;
					SqlConn = Sql.SQLCommon.ROpenDataBese();
					// Item order matters: the Click wiring below finds Copy at index 0 and Paste
					// at index 1 by position.
					cmsBase.Items.Add(Commons.SSConstLanguage.LanguageData.ContextCopy, SSCommon.g_ImgCopy);
					cmsBase.Items.Add(Commons.SSConstLanguage.LanguageData.ContextPaste, SSCommon.g_ImgPaste);

					cmsBase.Items[0].Click += (object c, EventArgs d) =>
					 {
						 // Each copy throws away the previous capture, so only the most recently
						 // copied range is kept.
						 m_dicDeviceList = new Dictionary<int, List<string>>();
						 // Row and Col are the cell where the selection started, and RowSel and
						 // ColSel are where it ended. A selection dragged upward or leftward has
						 // the start larger than the end.
						 int intRow = this.gdBase.Row;
						 int intCol = this.gdBase.Col;
						 int intRowSel = this.gdBase.RowSel;
						 int intColSel = this.gdBase.ColSel;
						 //コピー範囲の取得
						 if (intRow > intRowSel)
						 {
							 // Example: dragging from row 5 up to row 2 gives Row=5 and RowSel=2,
							 // which are swapped so the loop runs over rows 2 to 5.
							 int intCopyBufferSave = intRow;
							 intRow = intRowSel;
							 intRowSel = intCopyBufferSave;
						 }
						 if (intCol > intColSel)
						 {
							 int intCopyBufferSave = intCol;
							 intCol = intColSel;
							 intColSel = intCopyBufferSave;
						 }

						 // intCnt is the row's offset within the copied range, so the top row is 0
						 // and not its grid row number.
						 int intCnt = 0;
						 for (int i = intRow; i <= intRowSel; i++)
						 {
							 strTermNo = SSCommon.TryParseString(this.gdBase.GetData(i, "BI_NODE_NO"));
							 // Every row gets an entry even when no device-list column is
							 // selected, so the keys run without gaps from 0 to the row count
							 // minus 1.
							 m_dicDeviceList.Add(intCnt, new List<string>());
							 for (int k = intCol; k <= intColSel; k++)
							 {
								 // Columns are matched by name, so a device list is captured only
								 // when its DEVICE_LIST column lies inside the selected column
								 // span.
								 string strColName = this.gdBase.Cols[k].Name;
								 switch (strColName)
								 {
									 case "DS_SPEEDDIAL_BTN_1_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_2_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_3_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_4_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_5_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_6_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_7_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_8_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_9_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_10_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_11_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_12_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_13_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_14_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_15_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_16_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_17_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_18_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_19_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_20_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_21_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_22_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_23_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_24_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_25_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_26_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_27_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_28_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_29_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_30_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_31_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_32_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_33_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_34_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_35_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_36_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_37_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_38_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_39_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_40_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_41_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_42_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_43_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_44_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_45_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_46_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_47_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_48_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_49_DEVICE_LIST":
									 case "DS_SPEEDDIAL_BTN_50_DEVICE_LIST":
										 {
											// The list is copied, so later changes to the cell's
											// own list do not change the capture. If the user data
											// is not a List<string>, the as cast yields null and
											// the List constructor throws. When several
											// device-list columns are selected, each one
											// overwrites the row's entry, so the rightmost one is
											// kept.
											aryTerminal = new List<string>(this.gdBase.GetUserData(i, k) as List<string>);
											 m_dicDeviceList[intCnt] = aryTerminal;
										 }
										 break;

								 }
							 }
							 intCnt++;
						 }
						 // The grid's own range copy runs only after the device lists are
						 // captured, so both reflect the same selection.
						 this.gdBase.CellRangeCopy();
					 };
					cmsBase.Items[1].Click += (object c, EventArgs d) =>
					 {
						 // This assigns the variable shared with the setup closure, opening a new
						 // connection for this paste only.
						 SqlConn = Sql.SQLCommon.ROpenDataBese();
						 try
						 {
						 // Any in-progress edit is committed before the paste and before the
						 // selection is read.
						 this.gdBase.FinishEditing();
						 // The grid paste is skipped when the current column is one of five
						 // columns of the button numbered m_BtnNo+1. Example: m_BtnNo=2 gives the
						 // names DS_SPEEDDIAL_BTN_3_DEVICE_LIST, _ROOM_CALL_TOU, _ROOM_CALL_NO,
						 // _ROOM_CALL_NM and _ROOM_CALL_BTN. The checks below still run either
						 // way.
						 if (this.gdBase.Cols[this.gdBase.Col].Name != "DS_SPEEDDIAL_BTN_1_DEVICE_LIST".Replace("1", SSCommon.TryParseString(m_BtnNo + 1)) && this.gdBase.Cols[this.gdBase.Col].Name != "DS_SPEEDDIAL_BTN_1_ROOM_CALL_TOU".Replace("1", SSCommon.TryParseString(m_BtnNo + 1)) && this.gdBase.Cols[this.gdBase.Col].Name != "DS_SPEEDDIAL_BTN_1_ROOM_CALL_NO".Replace("1", SSCommon.TryParseString(m_BtnNo + 1)) && this.gdBase.Cols[this.gdBase.Col].Name != "DS_SPEEDDIAL_BTN_1_ROOM_CALL_NM".Replace("1", SSCommon.TryParseString(m_BtnNo + 1)) && this.gdBase.Cols[this.gdBase.Col].Name != "DS_SPEEDDIAL_BTN_1_ROOM_CALL_BTN".Replace("1", SSCommon.TryParseString(m_BtnNo + 1)))
						 {
							 this.gdBase.CellRangePaste();
						 }
						 // The selection is read after the paste, so the checks cover the range as
						 // the grid leaves it.
						 int intRow = this.gdBase.Row;
						 int intCol = this.gdBase.Col;
						 int intRowSel = this.gdBase.RowSel;
						 int intColSel = this.gdBase.ColSel;
						 //貼り付け範囲の取得
						 if (intRow > intRowSel)
						 {
							 int intCopyBufferSave = intRow;
							 intRow = intRowSel;
							 intRowSel = intCopyBufferSave;
						 }
						 if (intCol > intColSel)
						 {
							 int intCopyBufferSave = intCol;
							 intCol = intColSel;
							 intColSel = intCopyBufferSave;
						 }

						 int intCnt = 0;
						 // The selection is normalised the same way as in Copy, so rows and
						 // columns are always walked top to bottom and left to right.
						 for (int i = intRow; i <= intRowSel; i++)
						 {
							 // Each row's node number selects the address book that is read for
							 // that row.
							 strTermNo = SSCommon.TryParseString(this.gdBase.GetData(i, "BI_NODE_NO"));
							 var dicAddressBookData = new Dictionary<string, List<string>>();
							 // The address book is read once per row, before that row's columns
							 // are walked, using the connection opened for this paste.
							 SSCommon.DBAddressBookDataRead(SqlConn, strTermNo, ref dicAddressBookData);
							 for (int k = intCol; k <= intColSel; k++)
							 {
								 string strColName = this.gdBase.Cols[k].Name;
								 switch (strColName)
								 {
									 // Any pasted mode cell, for any of the 50 buttons, is checked
									 // so that a short-dial type that cannot be used there is not
									 // left selected.
									 case "DS_SPEEDDIAL_BTN_1_MODE":
									 case "DS_SPEEDDIAL_BTN_2_MODE":
									 case "DS_SPEEDDIAL_BTN_3_MODE":
									 case "DS_SPEEDDIAL_BTN_4_MODE":
									 case "DS_SPEEDDIAL_BTN_5_MODE":
									 case "DS_SPEEDDIAL_BTN_6_MODE":
									 case "DS_SPEEDDIAL_BTN_7_MODE":
									 case "DS_SPEEDDIAL_BTN_8_MODE":
									 case "DS_SPEEDDIAL_BTN_9_MODE":
									 case "DS_SPEEDDIAL_BTN_10_MODE":
									 case "DS_SPEEDDIAL_BTN_11_MODE":
									 case "DS_SPEEDDIAL_BTN_12_MODE":
									 case "DS_SPEEDDIAL_BTN_13_MODE":
									 case "DS_SPEEDDIAL_BTN_14_MODE":
									 case "DS_SPEEDDIAL_BTN_15_MODE":
									 case "DS_SPEEDDIAL_BTN_16_MODE":
									 case "DS_SPEEDDIAL_BTN_17_MODE":
									 case "DS_SPEEDDIAL_BTN_18_MODE":
									 case "DS_SPEEDDIAL_BTN_19_MODE":
									 case "DS_SPEEDDIAL_BTN_20_MODE":
									 case "DS_SPEEDDIAL_BTN_21_MODE":
									 case "DS_SPEEDDIAL_BTN_22_MODE":
									 case "DS_SPEEDDIAL_BTN_23_MODE":
									 case "DS_SPEEDDIAL_BTN_24_MODE":
									 case "DS_SPEEDDIAL_BTN_25_MODE":
									 case "DS_SPEEDDIAL_BTN_26_MODE":
									 case "DS_SPEEDDIAL_BTN_27_MODE":
									 case "DS_SPEEDDIAL_BTN_28_MODE":
									 case "DS_SPEEDDIAL_BTN_29_MODE":
									 case "DS_SPEEDDIAL_BTN_30_MODE":
									 case "DS_SPEEDDIAL_BTN_31_MODE":
									 case "DS_SPEEDDIAL_BTN_32_MODE":
									 case "DS_SPEEDDIAL_BTN_33_MODE":
									 case "DS_SPEEDDIAL_BTN_34_MODE":
									 case "DS_SPEEDDIAL_BTN_35_MODE":
									 case "DS_SPEEDDIAL_BTN_36_MODE":
									 case "DS_SPEEDDIAL_BTN_37_MODE":
									 case "DS_SPEEDDIAL_BTN_38_MODE":
									 case "DS_SPEEDDIAL_BTN_39_MODE":
									 case "DS_SPEEDDIAL_BTN_40_MODE":
									 case "DS_SPEEDDIAL_BTN_41_MODE":
									 case "DS_SPEEDDIAL_BTN_42_MODE":
									 case "DS_SPEEDDIAL_BTN_43_MODE":
									 case "DS_SPEEDDIAL_BTN_44_MODE":
									 case "DS_SPEEDDIAL_BTN_45_MODE":
									 case "DS_SPEEDDIAL_BTN_46_MODE":
									 case "DS_SPEEDDIAL_BTN_47_MODE":
									 case "DS_SPEEDDIAL_BTN_48_MODE":
									 case "DS_SPEEDDIAL_BTN_49_MODE":
									 case "DS_SPEEDDIAL_BTN_50_MODE":
										 //短縮タイプが使用できない番号を選択出来なくする
										 CheckModeSelect(SqlConn, i, k);
										 // Columns other than mode and option-select, including
										 // device lists, get no check here.
										 break;
									 case "DS_SPEEDDIAL_BTN_1_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_2_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_3_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_4_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_5_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_6_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_7_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_8_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_9_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_10_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_11_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_12_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_13_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_14_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_15_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_16_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_17_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_18_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_19_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_20_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_21_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_22_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_23_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_24_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_25_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_26_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_27_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_28_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_29_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_30_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_31_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_32_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_33_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_34_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_35_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_36_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_37_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_38_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_39_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_40_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_41_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_42_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_43_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_44_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_45_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_46_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_47_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_48_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_49_OPT_SEL":
									 case "DS_SPEEDDIAL_BTN_50_OPT_SEL":
										 //発信鳴動の場合
										 string strOutColName = string.Empty;
										 // This maps the option-select column to the OPT_TIME
										 // column of the same button.
										 switch (strColName)
										 {
											 // Buttons 1 to 8 are mapped one by one, and 9 to 50
											 // are derived from the name; both give the same
											 // DS_SPEEDDIAL_BTN_n_OPT_TIME form.
											 case "DS_SPEEDDIAL_BTN_1_OPT_SEL":
												 strOutColName = "DS_SPEEDDIAL_BTN_1_OPT_TIME";
												 break;
											 case "DS_SPEEDDIAL_BTN_2_OPT_SEL":
												 strOutColName = "DS_SPEEDDIAL_BTN_2_OPT_TIME";
												 break;
											 case "DS_SPEEDDIAL_BTN_3_OPT_SEL":
												 strOutColName = "DS_SPEEDDIAL_BTN_3_OPT_TIME";
												 break;
											 case "DS_SPEEDDIAL_BTN_4_OPT_SEL":
												 strOutColName = "DS_SPEEDDIAL_BTN_4_OPT_TIME";
												 break;
											 case "DS_SPEEDDIAL_BTN_5_OPT_SEL":
												 strOutColName = "DS_SPEEDDIAL_BTN_5_OPT_TIME";
												 break;
											 case "DS_SPEEDDIAL_BTN_6_OPT_SEL":
												 strOutColName = "DS_SPEEDDIAL_BTN_6_OPT_TIME";
												 break;
											 case "DS_SPEEDDIAL_BTN_7_OPT_SEL":
												 strOutColName = "DS_SPEEDDIAL_BTN_7_OPT_TIME";
												 break;
											 case "DS_SPEEDDIAL_BTN_8_OPT_SEL":
												 strOutColName = "DS_SPEEDDIAL_BTN_8_OPT_TIME";
												 break;
											 case "DS_SPEEDDIAL_BTN_9_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_10_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_11_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_12_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_13_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_14_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_15_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_16_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_17_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_18_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_19_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_20_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_21_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_22_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_23_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_24_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_25_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_26_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_27_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_28_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_29_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_30_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_31_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_32_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_33_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_34_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_35_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_36_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_37_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_38_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_39_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_40_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_41_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_42_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_43_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_44_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_45_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_46_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_47_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_48_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_49_OPT_SEL":
											 case "DS_SPEEDDIAL_BTN_50_OPT_SEL":
												 {
													// Example: "DS_SPEEDDIAL_BTN_12_OPT_SEL" splits on
													// underscores into DS, SPEEDDIAL, BTN, 12, OPT, SEL,
													// so index 3 is "12" and the result is
													// DS_SPEEDDIAL_BTN_12_OPT_TIME.
													string[] aryColName = this.gdBase.Cols[k].Name.Split('_');
													strOutColName = "DS_SPEEDDIAL_BTN_" + aryColName[3] + "_OPT_TIME";
												 }
												 break;
										 }
										 // This is true when the matching OPT_TIME column sits at
										 // or left of the selection's right edge, that is, when
										 // the pasted span reaches that column.
										 bool blOutColFlg = this.gdBase.Cols[strOutColName].Index <= intColSel;
										 // The output-time check runs for each pasted
										 // option-select cell, row by row, on the same paste
										 // connection.
										 this.CheckOutputTimeModeSelect(SqlConn, i, k);
										 break;
								 }

							 }
							 // The row offset is kept in step with the rows walked, matching the
							 // keys that Copy used in m_dicDeviceList.
							 intCnt++;
						 }


						 }
						 finally
						 {
							 // This closes the paste connection even when a check throws. Because
							 // SqlConn is shared, it is the connection opened at the start of this
							 // handler.
							 Sql.SQLCommon.CloseDataBese(ref SqlConn);
						 }

						// Nothing is returned to the menu; the grid itself holds the pasted and
						// checked values.
						return;
					 };

					// The menu is attached to the editor only, not the grid, so it appears only
					// while a cell is being edited as text.
					this.gdBase.Editor.ContextMenuStrip = cmsBase;
				}
			}
			catch (Exception ex)
			{
				// The error is reported with the class and method name, and setup then ends
				// without attaching a menu.
				Commons.SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
			finally
			{
				// This runs whether or not the menu was built; SqlConn is still null here when the
				// editor is not a TextBox.
				Sql.SQLCommon.CloseDataBese(ref SqlConn);
			}
		}
	}
}
