/*
 * Handles the grid's edit, resize, context menu, key press and dispose events, and opens the
 * selection dialogs that fill cells of the current row. Edit validation turns the editor text back
 * into a stored value, either through a sound lookup for combo cells or through a column or cell
 * data map, and passes it to CellEditable, which the dialog helpers also call to mark a cell as
 * changed. Each dialog helper closes the shared help window SSCommon.frmHelp if it is open, shows
 * a modal dialog and, on OK, writes the chosen values into the current Row with SetData. Several
 * helpers then set the "EDIT_ROW" column and SSCommon.g_EditFlag so the row counts as edited.
 * Column resizing writes widths back into MainDataList.HeaderStyles, and the context menu handler
 * cancels the menu over header, title and button cells.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using QuaviLin.Entities;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Dialogs;
using SupportTool.Ixg.Dialogs;
using SupportTool.Sql;

namespace SupportTool.Controls
{
	/// <summary>
	/// 汎用Grid
	/// </summary>
	public partial class BaseGrid : IxC1FlexGridBase
	{
		#region イベント
		/// <summary>
		/// ValidateEdit
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void BaseGrid_ValidateEdit(object sender, ValidateEditEventArgs e)
		{
			// A shared connection in SQLConst.g_SqlConn is used when present; bChkOpen records
			// that none was shared, so the finally block closes only a connection this method
			// opened itself.
			SQLiteConnection SqlConn = SQLConst.g_SqlConn;
			bool bChkOpen = false;
			if (SqlConn == null)
			{
				bChkOpen = true;
			}
			try
			{
				//-----------------------------
				//列、列名を取得
				//-----------------------------
				int intCol		= e.Col;
				int intRow		= e.Row;
				// The column Name is the key for the sound lookup, the terminal data and the log
				// lines; a column with no name ends validation without marking anything.
				string strKey	= Cols[intCol].Name;

				//-----------------------------
				//編集結果の値
				//-----------------------------
				string strRetData	= string.Empty;
				string strMessage	= string.Empty;
				bool bRet			= false;

                //-----------------------------
				//キー情報がない場合は終了
				//-----------------------------
				if (string.IsNullOrEmpty(strKey))
				{
					return;
				}

				//--------------------------------
				//セルのスタイルを取得
				//--------------------------------
				if (Cols[intCol].DataType != null && Cols[intCol].DataType.Equals(typeof(bool)))
				{
					// Boolean columns are check boxes: the cell is marked edited with the text
					// "CHECKBOX" unless its background is the uneditable color, and either way
					// validation stops here so no data map lookup runs.
					var bkColor = GetCellRange(intRow, intCol).StyleNew.BackColor;
					if (bkColor != SSConst.m_ColorUnEditable)
					{
						strRetData = "CHECKBOX";
						CellEditable(intRow, intCol, strRetData);
					}
					return;
				}

				//--------------------------------
				//セルのスタイルを取得
				//--------------------------------
				CellRange objCellRange = GetCellRange(intRow, Cols[strKey].Index);

				// 音選択画面へ
				if (objCellRange.StyleNew.Editor != null && objCellRange.StyleNew.Editor.GetType().Equals(typeof(ComboBox) ))
				{
					//MainForm使用時のみ表示する処理
					string strNodeNo = SSCommon.TryParseString(GetData(Row, "BI_NODE_NO"));
					// For a combo editor, the node number in the "BI_NODE_NO" column picks the
					// path: a node in TerminalBaseList gets its sound value resolved, a node in
					// IPTerminalList keeps the editor text, and any other node falls through to
					// the data map handling below.
					if (!string.IsNullOrEmpty(strNodeNo))
					{
						if (MainDataList.TerminalBaseList.ContainsKey(strNodeNo))
						{
							TerminalBaseDataList TerminalBaseList = MainDataList.TerminalBaseList[strNodeNo];
							// A connection is opened only when none was shared; bChkOpen is
							// already true in that case, so the finally block closes it.
							if (SqlConn == null)
							{
								SqlConn		= SQLCommon.ROpenDataBese();
							}
							TerminalDataList TerminalList		= new TerminalDataList();
							SSCommon.SettingDataInit(ref TerminalList);
							// Terminal data for the node is read into a freshly initialised list,
							// and the sound lookup runs only when the column key is one of its
							// TerminalData keys.
							SSCommon.IsDBDataMinimumRead(SqlConn, strNodeNo, ref TerminalList, SSCommon.g_NextSelectName);
							if (TerminalList.TerminalData.ContainsKey(strKey))
							{
								string strSoftWare = SSCommon.ChkReleaseType(TerminalBaseList);
								string strSendDevice = SSCommon.TBDataListRead(TerminalBaseList, "BI_DEVICE_TYPE");
								string strItemFlag = MainDataList.DeviceTypes[strSendDevice].ItemFlag;
								string strKeyName = MainDataList.DeviceTypes[strSendDevice].KeyName;
								// GetComboValue takes the user sounds, the column key, the editor
								// text, the release type and the device type's ItemFlag and
								// KeyName. It reports through bRet whether it produced a value and
								// returns a message in strMessage. When bRet is false, the code
								// does not return and drops to the generic handling below.
								strRetData = SSCommon.GetComboValue(TerminalList.UserSounds, strKey, Editor.Text, strSoftWare, strItemFlag, strKeyName, ref strMessage, ref bRet);

								if (bRet)
								{
									// CellEditableSound also gets the terminal list and the
									// message, then validation ends without reaching the plain
									// CellEditable call at the bottom.
									CellEditableSound(TerminalList,intRow,intCol,strRetData,strMessage);
									return;
								}
							}
						}
						else if (MainDataList.IPTerminalList.ContainsKey(strNodeNo))
						{
							strMessage = string.Empty;
							// IP terminals store the editor text unchanged, with no sound lookup.
							strRetData = Editor.Text;
							CellEditable(intRow, intCol, strRetData);
							return;
						}
					}
				}

				// When no editor is active, strRetData stays empty and the empty string is what
				// reaches CellEditable below.
				if (Editor != null)
				{
					string strChkValue = string.Empty;
					if (Cols[intCol].DataMap != null)
					{
						// The map is searched by value: the displayed text is compared with each
						// entry, and the key whose value equals it becomes the stored result. For
						// example, a map {1:"On", 0:"Off"} with editor text "Off" stores "0". With
						// no match, strRetData stays empty. Each value is cast to string, so a map
						// with non-string values throws InvalidCastException.
						foreach (object objKey in Cols[intCol].DataMap.Keys)
						{
							strChkValue = (string)Cols[intCol].DataMap[objKey];
							if (Editor.Text.Equals(strChkValue))
							{
								strRetData = SSCommon.TryParseString(objKey);
								SSCommon.WriteLog("Debug::BaseGrid::"+MethodBase.GetCurrentMethod().Name + "::strKeyName=["+strKey+"] strValue:strChkValue:objKey=["+strChkValue+":"+strRetData+":"+objKey+"] DataMap");
								break;
							}
						}
					}
					else if (objCellRange.StyleNew.DataMap != null)
					{
						// The cell style's map is used only when the column has no DataMap, so a
						// column map always takes precedence.
						foreach (object objKey in objCellRange.StyleNew.DataMap.Keys)
						{
							strChkValue = (string)objCellRange.StyleNew.DataMap[objKey];
							if (Editor.Text.Equals(strChkValue))
							{
								strRetData = SSCommon.TryParseString(objKey);
								SSCommon.WriteLog("Debug::BaseGrid::" + MethodBase.GetCurrentMethod().Name + "::strKeyName=["+strKey+"] strValue:strChkValue:objKey=["+strChkValue+":"+strRetData+":"+objKey+"] StyleNew");
								break;
							}
						}
					}
                    else
                    {
                        // With no map at all, the raw editor text is stored.
                        strRetData = Editor.Text;
                    }
				}
				// Every path that gets here, including an empty result, marks the cell through
				// CellEditable.
				CellEditable(intRow, intCol, strRetData);
			}
			catch(Exception ex)
			{
				// The exception is logged with the method name and rethrown, so the grid's caller
				// still sees the failure; the finally block runs either way.
				SSCommon.WriteLog("Exception::BaseGrid::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
				throw;
			}
			finally
			{
				if (bChkOpen)
				{
					// The connection is closed by ref, so the local SqlConn is handed to
					// CloseDataBese rather than a copy of the shared one.
					SQLCommon.CloseDataBese(ref SqlConn);
				}
			}
		}

		/// <summary>
		/// Saves a resized column's width into MainDataList.HeaderStyles, so the header
		/// configuration keeps the new width.
		/// </summary>
		private void BaseGrid_AfterResizeColumn(object sender, RowColEventArgs e)
		{
			try
			{
				// strColKey may be shortened to a base key below, while strGrpColKey keeps the
				// full column name so the actual width is read from the real column.
				string strColKey		= base.Cols[e.Col].Name;
				string strGrpColKey		= base.Cols[e.Col].Name;
				//---固定番号時の処理を追加
				if (!MainDataList.HeaderStyles.ContainsKey(strColKey))
				{
					//---LastIndexOf＝最後に出現する位置インデックスを返す
					int intLastIndex	= strColKey.LastIndexOf("_");
					//---位置インデックスが存在する場合は最後の"_"までをキーへ格納
					if(intLastIndex > 0)
					{
						// A numbered column with no style of its own is matched by its prefix; for
						// example "ABC_3" becomes "ABC". An underscore at position 0 is not
						// trimmed because intLastIndex must be above zero.
						strColKey		= strColKey.Substring(0,intLastIndex);
					}
				}
				if (MainDataList.HeaderStyles.ContainsKey(strColKey))
				{
					MainDataList.HeaderStyles[strColKey].Width	= base.Cols[strGrpColKey].Width;
				}
				else
				{
					// Fallback: every visible header style whose key is a substring of the
					// possibly trimmed column name gets the width, so more than one entry can be
					// updated by a single resize.
					string[] keyArray = MainDataList.HeaderStyles.Keys.ToArray<string>();
					for(int intColNum=0;intColNum<keyArray.Length;intColNum++)
					{
						if (strColKey.Contains(keyArray[intColNum]) && MainDataList.HeaderStyles[keyArray[intColNum]].Visible)
						{
							MainDataList.HeaderStyles[keyArray[intColNum]].Width	= base.Cols[strGrpColKey].Width;
						}
					}
				}
			}
			catch(Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// コンテキストメニュー表示前処理
		/// カーソル行列位置を現在の行・列にしている
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void BaseGrid_ContextMenuStrip_Opening(object sender, CancelEventArgs e)
		{
			try
			{
				int intRow = Row;
				int intCol = Col;

				int intRowSel = RowSel;
				int intColSel = ColSel;

				// Example: a drag from row 5 up to row 2 gives Row 5 and RowSel 2, which this swap
				// turns into the range 2..5 so the bounds test below works.
				if (intRow > intRowSel) //☆選択時の開始位置と終了位置が上下逆のことが多いので、最終的にRow<=RowSelになるように調整する
				{
					int intTemp = intRow;
					intRow = intRowSel;
					intRowSel = intTemp;
				}
				if (intCol > intColSel) //☆選択時の開始位置と終了位置が上下逆のことが多いので、最終的にCol<=ColSelになるように調整する
				{
					int intTemp = intCol;
					intCol = intColSel;
					intColSel = intTemp;
				}

				//------------------------------------------------------------
				//------------複数選択状態の場合の処理------------->
				//------------------------------------------------------------
				//コンテキストメニューの表示は選択しているセルのみが対象、右クリックの選択している場所はマウス位置と違う
				if ((intRow != intRowSel) || (intCol != intColSel))
				{
					//マウスのある位置が選択している行と列の間にあるかチェック
					if (MouseRow >= intRow && MouseRow <= intRowSel && MouseCol >= intCol && MouseCol <= intColSel)
					{
						// When a range is selected and the mouse is inside it, the handler returns
						// without cancelling and without moving the selection, so the menu acts on
						// the whole range.
						return;
					}
				}

				//------------------------------------------------------------
				//-----ここからマウスのクリック位置によるメニューのコントロールに移行-----
				//------------------------------------------------------------
				intRow = MouseRow;
				// Otherwise the menu follows the cell under the mouse; MouseRow and MouseCol are
				// negative when the click is outside the cells.
				intCol = MouseCol;

				if (intRow < 0 || intCol < 0)//マウスが列見出し・行見出し・領域外でボタンが押された時
				{
					// No menu is shown for clicks on headers or outside the grid's cells.
					e.Cancel = true;
					return;
				}
				else if (intRow < Rows.Fixed)//マウスが固定エリアでボタンが押された時
				{
					e.Cancel = true;
					return;
				}
				else
				{
					CellRange objCellRange = GetCellRange(intRow,intCol);
					// Title cells are recognised only by their background color, and it is checked
					// on both the assigned style and the displayed style.
					if(objCellRange.StyleNew.BackColor==SSConst.m_TitleGridColor)
					{
						e.Cancel = true;
						return;
					}
					else if(objCellRange.StyleDisplay.BackColor==SSConst.m_TitleGridColor)
					{
						e.Cancel = true;
						return;
					}
					else if (CellIsButtonColumn(intRow,intCol))
					{
						// Cells that CellIsButtonColumn reports as button cells get no context
						// menu.
						e.Cancel = true;
						return;
					}
					else
					{
						// The selection is moved to the clicked cell and the grid takes focus, so
						// menu commands act on the cell that was right-clicked.
						Select(intRow,intCol);
						Focus();
						return;
					}
				}
			}
			catch(Exception ex)
			{
				// Errors are shown through MessageError and not rethrown; e.Cancel is left as it
				// was when the error occurred.
				SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
		}

		private void BaseGrid_Disposed(object sender, EventArgs e)
		{
			try
			{
				if (SSCommon.frmHelp != null)
				{
					// SSCommon.frmHelp is one shared help window; before it is closed it is given
					// this grid's Parent and passed this grid through SetHelpText.
					HelpDisplay frm		= SSCommon.frmHelp;
					frm.m_Parent		= Parent;
					frm.SetHelpText(this);
					frm.Close();
				}
			}
			catch(Exception)
			{
				throw;
			}
		}
		#endregion

		/// <summary>
		/// Terminalセルの数値チェック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void textTermNumeric_KeyPress(object sender, KeyPressEventArgs e)
		{
			try
			{
				// Only digits and backspace (character code 8) get through; the regex is applied
				// to the single typed character.
				string strString = e.KeyChar.ToString();//文字列チェックを実行する文字列
				string strPattern = @"^[0-9]+$";//正しい場合にマッチする数値の正規表現
				bool bKeyExpression = (e.KeyChar == 8);
				// 数値以外バックスペース以外チェック
				if (!bKeyExpression)
				{
					if (!Regex.IsMatch(strString, strPattern))
					{
						// Setting Handled stops the character from reaching the text box.
						e.Handled = true;
					}
                    else if (((TextBox)sender).ForeColor == SSConst.m_ColorThin)
                    {
                        // Text in the m_ColorThin color is treated as a placeholder: the first
                        // accepted digit clears it and restores the default color, and because
                        // Handled stays false the digit is then inserted into the emptied box.
                        if (!string.IsNullOrEmpty(((TextBox)sender).Text))
                        {
                            ((TextBox)sender).Text = string.Empty;
                        }
                        ((TextBox)sender).ForeColor = SSConst.m_ColorDefault;
                    }
                }
            }
			catch(Exception ex)
			{
				SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
		}
		#region ボタンイベント
		/// <summary>
		/// ボタン表示
		/// </summary>
		/// <param name="intSetRow"></param>
		/// <param name="strDispKey"></param>
		/// <param name="imgBtn"></param>
		private void AddButton(int intSetRow, string strDispKey, Image imgBtn)
		{
			//--セル位置設定
			int intCol				= Cols[strDispKey].Index;
			//--セル情報取得
			CellStyle csDispSetting = GetCellRange(intSetRow, intCol).StyleNew;

			//--表示位置スタイル設定
			if(csDispSetting.BackColor != SSConst.m_TitleGridColor && csDispSetting.BackColor != SSConst.m_ColorUnEditable) 
			{
				// The image is placed only on cells that are neither title cells nor uneditable
				// cells; the image alignment is set on the whole column's style, not only on this
				// cell.
				Cols[strDispKey].StyleNew.ImageAlign	= ImageAlignEnum.CenterCenter;
				//---セル位置に設定
				SetCellImage(intSetRow,intCol, imgBtn);
			}
		}

		/// <summary>
		/// 「×」（ボタン）削除
		/// </summary>
		/// <param name="intSetRow"></param>
		/// <param name="strDispKey">キー情報</param>
		/// <param name="imgBtn">ボタン情報</param>
		private void DelButton(int intSetRow, string strDispKey, Image imgBtn)
		{
			// Unlike AddButton, no background color check is made, so the image is set on the cell
			// whatever its style.
			try
			{
				//--表示位置スタイル設定
				Cols[strDispKey].StyleNew.ImageAlign	= ImageAlignEnum.CenterCenter;

				//---セル位置に設定
				SetCellImage(intSetRow,Cols[strDispKey].Index,imgBtn);
			}
			catch(Exception)
			{
				throw;
			}
		}
		#region 端末フィルター画面
		/// <summary>
		/// 端末呼出ダイアログ
		/// </summary>
		/// <param name="SqlConn"></param>
		/// <param name="strKey"></param>
		private void DispTerminalSelect(SQLiteConnection SqlConn, string strKey)
		{
			try
			{
				// The dialog is preloaded with the current cell value as its selected device; the
				// using block disposes the form after the modal call.
				using (TerminalSelect childForm = new TerminalSelect(SqlConn))
				{
					//ヘルプが表示していたら消す
					if (SSCommon.frmHelp != null)
					{
						SSCommon.frmHelp.Close();
					}
					childForm.SelectDevice		= SSCommon.TryParseString(GetData(Row, strKey));
					DialogResult result			= childForm.ShowDialog();
					if (DialogResult.OK == result)
					{
						//変更後セットすることで保存される
						if (!SSCommon.TryParseString(GetData(Row, strKey)).Equals(childForm.SelectDevice))
						{
							// The cell is written only on OK and only when the choice differs from
							// the stored value. CellEditable marks the cell first, then SetData
							// stores the new value.
							CellEditable(Row, Cols[strKey].Index,childForm.SelectDevice);
							SetData(Row, strKey, childForm.SelectDevice);
						}
					}
				}
			}
			catch(Exception)
			{
				throw;
			}
		}


		/// <summary>
		/// 端末呼出ダイアログ
		/// </summary>
		/// <param name="SqlConn"></param>
		/// <param name="strKey"></param>
		/// <param name="mode"></param>
		private void DispTerminalSelect(SQLiteConnection SqlConn, string strKey, TerminalSelectMode mode)
		{
			try
			{
				// Same flow as the overload above, but the mode is passed to the TerminalSelect
				// constructor.
				using (var childForm = new TerminalSelect(SqlConn,mode))
				{
					// ヘルプが表示していたら消す
					if (SSCommon.frmHelp != null)
					{
						SSCommon.frmHelp.Close();
					}
					childForm.SelectDevice		= SSCommon.TryParseString(GetData(Row, strKey));
					DialogResult result			= childForm.ShowDialog();
					if (DialogResult.OK == result)
					{
						// 変更後セットすることで保存される
						if (!SSCommon.TryParseString(GetData(Row, strKey)).Equals(childForm.SelectDevice))
						{
							CellEditable(Row, Cols[strKey].Index,childForm.SelectDevice);
							SetData(Row, strKey, childForm.SelectDevice);
						}
					}
				}
			}
			catch(Exception)
			{
				throw;
			}
		}
		/// <summary>
		/// 端末呼出ダイアログ（転送時間帯（時間有り））
		/// </summary>
		/// <param name="SqlConn"></param>
		/// <param name="strSchedMode"></param>
		/// <param name="intWeek"></param>
		/// <param name="intPos"></param>
		/// <param name="strKeyName_Date"></param>
		/// <param name="aryColKey"></param>
		/// <param name="mode"></param>
		private void DispTerminalSelect(SQLiteConnection SqlConn, string strSchedMode,int intWeek,int intPos,string strKeyName_Date,List<string> aryColKey, TerminalSelectMode mode)
		{
			try
			{
				using (var dialog = new TerminalSelect(SqlConn,mode))
				{
					// The nonempty values from the columns in aryColKey are gathered in column
					// order as the preselection. NumSelectDevices is set to the number of columns,
					// including empty ones.
					var conectionDevices = new List<string>();
					string aryColName = string.Empty;
					string aryFlagName = string.Empty;
					for (int num = 0; num < aryColKey.Count; num++)
					{
						aryColName		= SSCommon.GetArrayItem(aryColKey,num);
						aryFlagName		= SSCommon.TryParseString(GetData(Row, aryColName));

						if (!string.IsNullOrEmpty(aryFlagName))
						{ 
							conectionDevices.Add(aryFlagName);
						}
					}

					// ヘルプが表示していたら消す
					if (SSCommon.frmHelp != null)
					{
						SSCommon.frmHelp.Close();
					}
					dialog.SelectDevices			= conectionDevices;
					dialog.NumSelectDevices			= aryColKey.Count;
					DialogResult result				= dialog.ShowDialog();
					if (DialogResult.OK == result)
					{
						List<string> aryOldData		= null;
						List<string> oldConnDevices	= new List<string>();
						string strOldFlagName		= string.Empty;
						//------------------
						//デフォルト値関連
						//------------------
						TerminalDataList TerminalList		= null;
						// The saved schedule for SSCommon.g_TerminalNumber is read again from the
						// database to learn which devices were connected before this edit;
						// TerminalList starts as null and is filled through the ref calls.
						SSCommon.SettingDataInit(ref TerminalList);
						SSCommon.IsScheduleDataReadTrandfer(SqlConn, SSCommon.g_TerminalNumber, ref TerminalList);
						//週間スケジュールデータ設定
						switch (strSchedMode)
						{
							case "TS_WEEKLY_SCHED_TRANSFER_SUN":
								//スケジュールがない場合処理しない
								if (!TerminalList.TransferWeeklySched[intWeek].ContainsKey(intPos))
								{
									break;
								}
								//編集前に接続情報の格納
								aryOldData = SSCommon.SubStringData(TerminalList.TransferWeeklySched[intWeek][intPos]);
								// The saved entry at intWeek and intPos is split by SubStringData,
								// and items 2 through 11 (ten slots) are taken as the previously
								// connected devices.
								for (int num = 2; num < 12; num++)
								{
									strOldFlagName		= SSCommon.GetArrayItem(aryOldData,num);

									if (!string.IsNullOrEmpty(strOldFlagName))
									{ 
										oldConnDevices.Add(strOldFlagName);
									}
								}
								break;
							//個別日時間帯スケジュールデータ設定
							case "TS_INDIVIDUAL_SCHED_TRANSFER":
								//スケジュールがない場合処理しない
								if (!TerminalList.TransferIndividualSched.ContainsKey(strKeyName_Date)
									|| !TerminalList.TransferIndividualSched[strKeyName_Date].ContainsKey(intPos))
								{
									// When the date or position has no saved entry, oldConnDevices
									// stays empty and every selected device counts as new.
									break;
								}
								//編集前に接続情報の格納
								aryOldData = SSCommon.SubStringData(TerminalList.TransferIndividualSched[strKeyName_Date][intPos]);
								for (int num = 2; num < 12; num++)
								{
									strOldFlagName		= SSCommon.GetArrayItem(aryOldData,num);

									if (!string.IsNullOrEmpty(strOldFlagName))
									{ 
										oldConnDevices.Add(strOldFlagName);
									}
								}
								break;
							default:
								break;
						}
						//転送先情報の格納
						for (int num = 0; num < aryColKey.Count; num++)
						{
							aryColName		= SSCommon.GetArrayItem(aryColKey,num);
							//------------------------------------------
							//端末フィルター画面の「OK」ボタンが押下されたとき
							//端末フィルター画面で表示していた接続先端末一をGridに格納
							if (num + 1 <= dialog.SelectDevices.Count)
							{
								//前情報にあった場合は編集色にしない
								if (oldConnDevices.Contains(dialog.SelectDevices[num]))
								{
									// Slots are filled in order from dialog.SelectDevices. A
									// device that was already saved, at any position, only gets
									// the editable color, while a new one is marked through
									// CellEditable. Example: old devices A,B; selection B,C; four
									// columns. B is recolored, C is marked, and the last two slots
									// are emptied.
									GetCellRange(Row, Cols[aryColName].Index).StyleNew.BackColor	= SSConst.m_ColorEditable;
								}
								else
								{
									CellEditable(Row, Cols[aryColName].Index,SSCommon.TryParseString(dialog.SelectDevices[num]));
								}
								//内部データの設定
								SetData(Row, aryColName, dialog.SelectDevices[num]);
							}
							else
							{
								//選択した最大数を超えている場合、前情報が残らないようにする
								if (num + 1 <= oldConnDevices.Count)
								{
									// A slot past the selection is marked changed only when its
									// index is below the count of old devices, so clearing a slot
									// that held a saved device still shows as an edit.
									CellEditable(Row, Cols[aryColName].Index,string.Empty);
								}
								else
								{
									GetCellRange(Row, Cols[aryColName].Index).StyleNew.BackColor	= SSConst.m_ColorEditable;
								}
								SetData(Row, aryColName, string.Empty);
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				// Errors here are shown through MessageError and not rethrown.
				SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
			}
		}

        /// <summary>
        /// 室外ダイアログ表示
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="touKey"></param>
        /// <param name="roomNoKey"></param>
        /// <param name="roomNmKey"></param>
        private void DispRoomSelect(ManagementSelectRoomType mode, string touKey, string roomNoKey, string roomNmKey)
        {
            try
            {
                // The current row's tou and room values are passed as a single preselected
                // RoomItem; both are cast with (string), so a non-string cell value throws
                // InvalidCastException.
                List<ManagementSelectDialog.RoomItem> MasterRoomItem = new List<ManagementSelectDialog.RoomItem>() { new ManagementSelectDialog.RoomItem((string)this.GetData(this.Row, touKey), (string)this.GetData(this.Row, roomNoKey)) };
                //  選択済みルーム情報
                string strNodeNo = SSCommon.TryParseString(this.GetData(Row, "BI_NODE_NO"));
                using (ManagementSelectDialog dialog = new ManagementSelectDialog(mode, MasterRoomItem, strNodeNo, null, null))
                {
                    //  ヘルプ表示時は閉じる
                    if (SSCommon.frmHelp != null)
                    {
                        SSCommon.frmHelp.Close();
                    }

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // On OK, the three columns are cleared first, so a dialog that returns no
                        // selection leaves them empty; only the first selected item is used.
                        this.SetData(this.Row, touKey, string.Empty);
                        this.SetData(this.Row, roomNoKey, string.Empty);
                        this.SetData(this.Row, roomNmKey, string.Empty);

                        if (dialog.SelectItemList.Count > 0)
                        {
                            this.SetData(this.Row, touKey, dialog.SelectItemList[0].DS_MANAGEMENT_SELECT_TOU_NO_CD);
                            this.SetData(this.Row, roomNoKey, dialog.SelectItemList[0].DS_MANAGEMENT_SELECT_ROOM_NO_CD);
                            this.SetData(this.Row, roomNmKey, dialog.SelectItemList[0].DS_MANAGEMENT_SELECT_ROOM_NM);
                        }

                        // These fields are written with SetData and not CellEditable, so the row
                        // is marked through EDIT_ROW and the global g_EditFlag. Refresh then
                        // repaints the grid.
                        this.SetData(this.Row, "EDIT_ROW", true);
                        SSCommon.g_EditFlag = true;
                        this.Refresh();


                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::BaseGrid::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// 連携拠点ダイアログ表示
        /// </summary>
        /// <param name="aryTransferTermColKey"></param>
        /// <param name="mobileTouNoKey"></param>
        /// <param name="mobileRoomNoKey"></param>
        /// <param name="mobileRoomNmKey"></param>
        private void DispTransferRoomSelect(List<string> aryTransferTermColKey, string mobileTouNoKey, string mobileRoomNoKey, string mobileRoomNmKey)
        {
            try
            {
                //  選択済みルーム情報
                string strNodeNo = SSCommon.TryParseString(this.GetData(Row, "BI_NODE_NO"));

                // The transfer contact dialog starts with an empty preselection, so the rows'
                // current values are not shown in it.
                using (ManagementSelectDialog dialog = new ManagementSelectDialog(ManagementSelectRoomType.ROOM_TRANSFER_CONTACT, new List<ManagementSelectDialog.RoomItem>(), strNodeNo, null, null))
                {
                    //  ヘルプ表示時は閉じる
                    if (SSCommon.frmHelp != null)
                    {
                        SSCommon.frmHelp.Close();
                    }

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        //  転送先端末情報を設定
                        foreach (string strColKey in aryTransferTermColKey)
                        {
                            // On OK, every transfer terminal column is reset to the editable color
                            // and emptied before the new values are applied.
                            this.GetCellRange(this.Row, this.Cols[strColKey].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                            this.SetData(this.Row, strColKey, string.Empty);
                        }
                        this.SetData(this.Row, mobileTouNoKey, string.Empty);
                        this.SetData(this.Row, mobileRoomNoKey, string.Empty);
                        this.SetData(this.Row, mobileRoomNmKey, string.Empty);

                        //  モバイル拠点情報が設定されていたら
                        if (dialog.SelectItemList.Any())
                        {
                            ManagementSelectDialog.ListItem mobileRoom = dialog.SelectItemList[0];

                            int iIndex = 0;
                            //  転送先端末コンボボックス設定
                            foreach (M_TERM term in mobileRoom.CanCallTermList.OrderBy(x => x.TERM_NO_CD))
                            {
                                // The terminals the chosen room can call are sorted by TERM_NO_CD
                                // and fill the columns in order. Any beyond the column count are
                                // dropped; for example, five terminals and three columns keep the
                                // three lowest codes.
                                if (aryTransferTermColKey.Count < iIndex + 1)
                                {
                                    break;
                                }
                                CellEditable(this.Row, Cols[aryTransferTermColKey[iIndex]].Index, term.TERM_NO_CD);
                                this.SetData(this.Row, aryTransferTermColKey[iIndex], term.TERM_NO_CD);
                                iIndex++;
                            }

                            //  モバイル拠点設定
                            this.SetData(this.Row, mobileTouNoKey, mobileRoom.CallMobileRoomTouNoCd);
                            this.SetData(this.Row, mobileRoomNoKey, mobileRoom.CallMobileRoomNoCd);
                            this.SetData(this.Row, mobileRoomNmKey, mobileRoom.CallMobileRoomNm);
                        }

                        this.SetData(this.Row, "EDIT_ROW", true);
                        SSCommon.g_EditFlag = true;
                        this.Refresh();
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::BaseGrid::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        #endregion
        #region 複数拠点選択画面
        /// <summary>
        /// 端末呼出ダイアログ
        /// </summary>
        /// <param name="SqlConn"></param>
        /// <param name="aryData"></param>
        private void DispTerminalSelect(SQLiteConnection SqlConn,ref List<string> aryData,BaseGrid.SelectKind kind)
		{
			try
			{
                // The kind picks the TerminalSelectMode flags; the default case uses the same
                // flags as SelectDevice. Option relays use a mode derived from the devices that
                // can use the contact output option relay, and they also exclude SIP settings.
                TerminalSelectMode tsm;
                switch (kind)
                {
                    case SelectKind.SelectDevice:
                        tsm = TerminalSelectMode.DA | TerminalSelectMode.BA | TerminalSelectMode.MV | TerminalSelectMode.MV7 | TerminalSelectMode.RS
                            | TerminalSelectMode.W_MA | TerminalSelectMode.SPMIC | TerminalSelectMode.DV
                            | TerminalSelectMode.SS | TerminalSelectMode.EA | TerminalSelectMode.FA | TerminalSelectMode.SS_2G | TerminalSelectMode.G2C7 | TerminalSelectMode.MK | TerminalSelectMode.DM7 | TerminalSelectMode.SOFT | TerminalSelectMode.DVM | TerminalSelectMode.DB | TerminalSelectMode.BB | TerminalSelectMode.AllowMultipleSelect | TerminalSelectMode.AllowSelectNone;
                        break;
                    case SelectKind.SelectAdapter:
                        tsm = TerminalSelectMode.W_MA | TerminalSelectMode.AllowMultipleSelect | TerminalSelectMode.AllowSelectNone;
                        break;
                    //  オプションリレー情報
                    case SelectKind.SelectOptionRelay:
                        tsm = TerminalSelect.DeviceToTerminalSelectMode(QuaviLin.Commons.Device.CanUseContactOutputOptionRelay) | TerminalSelectMode.AllowMultipleSelect | TerminalSelectMode.AllowSelectNone | TerminalSelectMode.ExceptSipSetting;
                        break;
                    default:
                        tsm = TerminalSelectMode.DA | TerminalSelectMode.BA | TerminalSelectMode.MV | TerminalSelectMode.MV7 | TerminalSelectMode.RS
                            | TerminalSelectMode.W_MA | TerminalSelectMode.SPMIC | TerminalSelectMode.DV
                            | TerminalSelectMode.SS | TerminalSelectMode.EA | TerminalSelectMode.FA | TerminalSelectMode.SS_2G | TerminalSelectMode.G2C7 | TerminalSelectMode.MK | TerminalSelectMode.DM7 | TerminalSelectMode.SOFT | TerminalSelectMode.DVM | TerminalSelectMode.DB | TerminalSelectMode.BB | TerminalSelectMode.AllowMultipleSelect | TerminalSelectMode.AllowSelectNone;
                        break;
                }
                using (var dialog = new TerminalSelect(SqlConn, tsm))
                {
					// ヘルプが表示していたら消す
					if (SSCommon.frmHelp != null)
					{
						SSCommon.frmHelp.Close();
					}
					// The caller's list is the preselection, and the selection limit is raised to
					// 500 terminals.
					dialog.SelectDevices				= aryData;
					//------------------
					//上限端末台数を変更
					//------------------
					dialog.SelectMaxTerm				= 500;
					DialogResult result = dialog.ShowDialog();
					if (DialogResult.OK == result)
					{
						if (!aryData.Equals(dialog.SelectDevices))
						{
							GetCellRange(Row,Col - 1).StyleNew.BackColor	= SSConst.m_TitleGridColor;
							// aryData is a ref parameter, so the caller gets the dialog's list
							// back. The selection count goes into the column left of Col, whose
							// cell is given the title color.
							aryData = dialog.SelectDevices;
							SetData(Row, Col - 1, aryData.Count);
                            SetData(this.Row, "EDIT_ROW", true);
                            SSCommon.g_EditFlag = true;
                        }
					}
                }
            }
			catch(Exception)
			{
				throw;
			}
		}
		/// <summary>
		/// ネットワークカメラ選択ダイアログ
		/// </summary>
		/// <param name="SqlConn"></param>
		/// <param name="strKey"></param>
		private void DispNwCameraSelect(SQLiteConnection SqlConn, string strKey)
		{
			try
			{
				// The camera dialog is opened for the terminal in SSCommon.g_TerminalNumber and
				// preloaded with the current cell value.
				using (NetworkCameraSelect childForm = new NetworkCameraSelect(SqlConn,SSCommon.g_TerminalNumber))
				{
					//ヘルプが表示していたら消す
					if (SSCommon.frmHelp != null)
					{
						SSCommon.frmHelp.Close();
					}
					childForm.SelectCamera		= SSCommon.TryParseString(GetData(Row, strKey));
					DialogResult result			= childForm.ShowDialog();
					if (DialogResult.OK == result)
					{
						//---変更後セットすることで保存される
						if (!SSCommon.TryParseString(GetData(Row, strKey)).Equals(childForm.SelectCamera))
						{
							// Only a changed choice is written: the cell is marked, the value is
							// stored, and then EDIT_ROW and g_EditFlag flag the row as edited.
							CellEditable(Row, Cols[strKey].Index,childForm.SelectCamera);
							SetData(Row, strKey, childForm.SelectCamera);
                            //編集行へ	EDIT_ROW行を追加
                            SetData(this.Row, "EDIT_ROW", true);
							SSCommon.g_EditFlag = true;
                        }
					}
				}
			}
			catch(Exception)
			{
				throw;
			}
		}
		#endregion
		#endregion
	}
}
