/*
 * Loads a saved system into the parent MDI form and runs the system-creation wizard around it.
 * SystemLoad rebuilds the shared MainDataList terminal maps from TerminalFileList and the SQLite
 * TermNoList table. It then starts ConvertTermDataThread on a worker thread while a modal count
 * dialog blocks the UI thread; the worker posts progress with BeginInvoke and calls
 * ThreadDialogEnd through Invoke when it finishes. WizardMenu loops over the dialogs named by
 * strNextTargetForm, reloading the new or last session and refreshing the grid.
 * SaveAbsenceCallData rewrites one terminal's absence-transfer rows inside a transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SupportTool.ConfigFiles;
using SupportTool.Commons;
using SupportTool.Sql;
using SupportTool.Controls;
using SupportTool.Displays;
using SupportTool.Dialogs;
using SupportTool.Ixg.Displays;
using SupportTool.Ixg.Dialogs;
using SupportTool.Ixg.Models;
using SupportTool.Ixg.Commons;
using SupportTool.Ixg.Controls;
using ChildDisplay = SupportTool.Forms.ChildDisplay;
using NewSystemCreate = SupportTool.Ixg.Dialogs.NewSystemCreate;
using SystemConfigOutputDialog = SupportTool.Dialogs.SystemConfigOutputDialog;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;

namespace SupportTool.Displays
{
	public partial class Parent : SupportTool.Forms.ParentDisplay
	{

		/// <summary>
		/// Either returns true or rethrows. When blnNewSystem is true, only the grid row count is
		/// set and nothing is loaded.
		/// </summary>
		private bool SystemLoad(SQLiteConnection SqlConn, ref SystemConfigGrid rGrid, string strLoadPath, bool blnNewSystem, IWin32Window owner = null)
		{
			bool flag = default(bool);
			try
			{
				
				if (rGrid != null)
				{
					// Sizes the grid from the terminal count before the list is cleared and
					// refilled below; for example, 10 terminals and 1 fixed row give 11 rows.
					rGrid.Rows.Count = ((ConfigFiles.MainDataList.TerminalBaseList.Count + rGrid.Rows.Fixed));
				}
				if (!blnNewSystem)
				{
					
					// All three maps are cleared so that, after the load, they hold only terminals
					// named in TerminalFileList for this directory.
					ConfigFiles.MainDataList.TerminalBaseList.Clear();
					ConfigFiles.MainDataList.TermNoList.Clear();
					ConfigFiles.MainDataList.TableList.Clear();
					SSCommon.g_LoadSystemDirectry = strLoadPath;

					
					string strPath = string.Empty;
					SSCommon.GCCollect();
					List<string> List = new List<string>();
					string strTableQuery = string.Empty;
					string strIndexQuery = string.Empty;
					string strSqlQuery = string.Empty;
					string strFileMask = string.Empty;
					string strDestinationName = string.Empty;
					string strSrcName = string.Empty;
					string strTableName = string.Empty;
					int indexInt = 0;
					TerminalBaseDataList TBList = null;
					string strLoadDir = string.Empty;
					string strReleaseType = string.Empty;

					// Table names are read from sqlite_master so that TermNoList is created only
					// when it is missing.
					List<string> tbList = SQLCommon.ListSingleRead(SqlConn, "select name from sqlite_master where type='table';");

					if (tbList.Contains("TermNoList") == false)
					{
						strTableQuery = "CREATE TABLE IF NOT EXISTS TermNoList (TERMNO TEXT NOT NULL, TABLENAME TEXT);";
						strIndexQuery = "CREATE INDEX IF NOT EXISTS IdxTermNoList ON TermNoList(TERMNO)";
						SQLCommon.InitTable(SqlConn, strTableQuery, strIndexQuery, List);
					}
					tbList.Clear();

					// Term numbers already in TermNoList are collected so the loop inserts a row
					// only for terms not yet registered.
					List<string> strPreTerms = SQLCommon.ListSingleRead(SqlConn, "SELECT TERMNO FROM TermNoList");
					bool bIsFoundFirstIxStation = false;
					// The search for IX/NewIX stations runs only when neither flag is already set.
					// It stops once both flags are true.
					if (!ConfigFiles.MainDataList.SystemData.IxStationExist && !ConfigFiles.MainDataList.SystemData.NewIxStationExist) bIsFoundFirstIxStation = true;
					Ixg.Models.IpPhoneManager.AddIpPhoneList(NorveviaDbEntityLight.SelectFetchToNewInstances<QuaviLin.Entities.Setting.M_TERM>(SqlConn, "TERM_KBN=13").ToList(), true);
					for (int index = 0; index < ConfigFiles.MainDataList.TerminalFileList.Count; index++)
					{
						strFileMask = Path.GetFileName(ConfigFiles.MainDataList.TerminalFileList[index]);

						// The term number is the text between the first and second '-' of the file
						// name. For "A-0012-X.txt", indexInt is 1, strSrcName becomes
						// "0012-X.txt", the second hyphen is at 4, and the result is "0012". A
						// name with no second hyphen makes Substring throw.
						indexInt = strFileMask.IndexOf("-");
						strSrcName = strFileMask.Remove(0, (indexInt + 1));
						indexInt = strSrcName.IndexOf("-");

						strDestinationName = strSrcName.Substring(0, indexInt);
						TBList = new TerminalBaseDataList();

						if (!strPreTerms.Contains(strDestinationName))
						{
							// Each new term is inserted and committed in its own transaction. Its
							// table name is "Tbl" plus the term number.
							SQLCommon.Transaction(SqlConn, (_, trans) =>
							{
								using (SQLiteCommand cmd = new SQLiteCommand("INSERT INTO TermNoList (TERMNO, TABLENAME) VALUES (@TermNo, @TableName)", SqlConn, trans))
								{
									cmd.Parameters.AddWithValue("@TermNo", strDestinationName);
									cmd.Parameters.AddWithValue("@TableName", "Tbl" + strDestinationName);
									cmd.ExecuteNonQuery();
								}
								trans.Commit();
							});
						}

						// Fills TBList with this terminal's base data from the database before the
						// two extra keys are added.
						SSCommon.IsDBBaseDataAllRead(SqlConn, strDestinationName, ref TBList, false);

						// CONS_NUMBER
						SSCommon.TBDataAdd(ref TBList, "CONS_NUMBER", SSCommon.TryParseString(index + 1));

						// LoadDirectory
						strLoadDir = SSCommon.g_LoadSystemDirectry + "\\Setting\\" + ConfigFiles.MainDataList.TerminalFileList[index];
						// Uses the list entry as stored, not the file name extracted above.
						SSCommon.TBDataAdd(ref TBList, "LoadDirectory", strLoadDir);

						// TermNo別の設定データに変更
						ConfigFiles.MainDataList.TerminalBaseList.Add(strDestinationName, TBList);

						// The table name is read back from the database rather than assumed to be
						// "Tbl"+term. It then feeds two inverse maps: term→table and table→term.
						strTableName = SSCommon.DBGetTable(SqlConn, strDestinationName);
						
						// The indexer overwrites an existing key, so a term or table seen twice
						// replaces the old entry instead of throwing on Add.
						if (MainDataList.TermNoList.ContainsKey(strDestinationName))
						{
							MainDataList.TermNoList[strDestinationName] = strTableName;
						}
						else
						{
							MainDataList.TermNoList.Add(strDestinationName, strTableName);
						}

						if (MainDataList.TableList.ContainsKey(strTableName))
						{
							MainDataList.TableList[strTableName] = strDestinationName;
						}
						else
						{
							MainDataList.TableList.Add(strTableName, strDestinationName);
						}

						#region First Ixg station or Newix station in sql read order
						// Sets IxStationExist or NewIxStationExist from the first terminal of each
						// release type, in file-list order. A type that has not yet been found is
						// checked again on later terminals.
						if (bIsFoundFirstIxStation)
						{
							strReleaseType = SSCommon.ChkReleaseType(TBList);
							if (strReleaseType == "IX")
							{
								ConfigFiles.MainDataList.SystemData.IxStationExist = true;
								if (ConfigFiles.MainDataList.SystemData.NewIxStationExist) bIsFoundFirstIxStation = false;	// Newix station setting already exist, not need found anymore
							}
							else if (strReleaseType == "NewIX")
							{
								ConfigFiles.MainDataList.SystemData.NewIxStationExist = true;
								if (ConfigFiles.MainDataList.SystemData.IxStationExist) bIsFoundFirstIxStation = false; // Ixg station setting already exist, not need found anymore
							}
						}
						#endregion
					}

					strPreTerms.Clear();
					strPreTerms = null;
					// Runs once after every terminal has been added, because the CONS_NUMBER
					// values above were assigned by list position.
					SSCommon.RefreshConsNumber();

					SuspendLayout();
					// メッセージフォームオブジェクトを生成
					int ModelCnt = 0;
					int AllCnt = 0;
					string strTitleMsg = Commons.MessageCommon.MsgExec;
					string strMessage = Commons.MessageCommon.MsgComReading;
					string strCnt = Commons.SSCommon.ZeroFillFormat(ModelCnt,4) + "/" + Commons.SSCommon.ZeroFillFormat(AllCnt,4);
					string strCntMessage = Commons.MessageCommon.MsgComDataMake.Replace("[ReplaceString]", strCnt);
					// The count dialog is created before the worker starts because the worker
					// posts count updates to it while it runs.
					SSCommon.g_MsgForm = SSCommon.CreateCountDialog(strTitleMsg, strMessage, strCntMessage);

					// The connection is passed as element 0 of an object array, which is what
					// ConvertTermDataThread unpacks.
					object[] args = { SqlConn };
					m_Thread = new System.Threading.Thread(this.ConvertTermDataThread);
					m_Thread.Start(args);

					// ShowDialog blocks here while the worker converts terminal data. The code
					// after it runs only once the dialog has closed.
					SSCommon.g_MsgForm.ShowDialog(owner);
					PerformLayout();
					ResumeLayout(false);

					// The running product version is recorded and written to the system settings
					// XML of the loaded directory.
					ConfigFiles.MainDataList.SystemData.KeepDataVersion = Application.ProductVersion;
					// データバージョンを情報をファイルに保持
					Commons.SSCommon.WriteSystemSettingXML(Commons.SSCommon.g_LoadSystemDirectry);
					strPath = string.Empty;

					// One-time conversion step. If InternalProfileList.txt exists, an empty
					// TermProfileList_<key>.txt is created for each device type with ItemFlag "1",
					// and then the file is deleted, so later loads skip this block.
					if (File.Exists(SSCommon.g_LoadSystemDirectry + @"\CommonData\InternalProfileList.txt") == true)
					{
						// TermProfileList_デバイス区分キー名.txtを作成する
						foreach (string strKey in MainDataList.DeviceTypes.Keys)
						{
							if (MainDataList.DeviceTypes[strKey].ItemFlag == "1")
							{
								// TermProfileList_デバイス区分キー.txt
								MethodCommon.CreateFile(SSCommon.g_LoadSystemDirectry + @"\CommonData" + string.Format(@"\TermProfileList_{0}.txt", strKey));
							}
						}

						// InternalProfileList.txtファイルを削除
						MethodCommon.DeleteFile(SSCommon.g_LoadSystemDirectry + @"\CommonData\InternalProfileList.txt");
					}

					// The Ixg system data is reloaded last, after the worker has updated terminal
					// data in the database.
					SupportTool.Ixg.ConfigFiles.SystemDataList.Reload(SqlConn, SupportTool.Ixg.ConfigFiles.SystemDataList.EReloadData.All);
				}
				flag = true;
			}
			catch (Exception)
			{
				// Rethrows unchanged, so flag is only set to true when every step succeeded.
				throw;
			}
			return flag;
		}

		/// <summary>
		/// Runs on the worker thread. The first pass picks terminals whose BI_DEVICE_TYPE is a
		/// known device type that IsUpdateTerm accepts. The second pass loads each device type's
		/// template once and applies it to each selected terminal.
		/// </summary>
		private void ConvertTermDataThread(object args)
		{
			try
			{
				object[] argsList = (object[])args;
				SQLiteConnection connection = (SQLiteConnection)argsList[0];

				TemplateFileCommon common = new TemplateFileCommon();
				List<string> updateTermList = new List<string>();
				foreach (string termNo in ConfigFiles.MainDataList.TerminalBaseList.Keys)
				{
					string deviceKbn = SSCommon.TBDataListRead(ConfigFiles.MainDataList.TerminalBaseList[termNo], "BI_DEVICE_TYPE");
					// The && short-circuits, so int.Parse only runs for device keys present in
					// DeviceTypes.
					if (ConfigFiles.MainDataList.DeviceTypes.ContainsKey(deviceKbn) && common.IsUpdateTerm((QuaviLin.IxgConsts.EDeviceKbn)(int.Parse(deviceKbn))))
					{
						updateTermList.Add(termNo);
					}
				}
				Dictionary<string, TemplateData> TemplateFileDict = new Dictionary<string, TemplateData>();

				int index = 0;
				foreach (string termNo in updateTermList)
				{
					string deviceKbn = SSCommon.TBDataListRead(ConfigFiles.MainDataList.TerminalBaseList[termNo], "BI_DEVICE_TYPE");
					if (ConfigFiles.MainDataList.DeviceTypes.ContainsKey(deviceKbn))
					{
						// index counts processed terminals against the total selected; with 3
						// selected terminals, the second reports index 2 of 3.
						index++;
						string strCnt = Commons.SSCommon.ZeroFillFormat(index, 4) + "/" + Commons.SSCommon.ZeroFillFormat(updateTermList.Count, 4);
						string strCntMessage = Commons.MessageCommon.MsgComDataWrite.Replace("[ReplaceString]", strCnt);
						// BeginInvoke posts the update to the UI thread without waiting, so the
						// worker is not held up by the dialog.
						this.BeginInvoke(new SSCommon.CountDialogDelegate(Commons.SSCommon.FormChg), strCntMessage);
						// データベース読込及び端末ファイル設定に置き換えます
						// ひな形ファイル読み込み
						if (!TemplateFileDict.ContainsKey(deviceKbn))
						{
							string strTemplateFile = SSCommon.GetTemplateSettingFile(ConfigFiles.MainDataList.DeviceTypes[deviceKbn].KeyName);
							string[] strComItemList = null;
							TerminalBaseDataList TBList = new TerminalBaseDataList();
							TerminalDataList DList = new TerminalDataList();
							TemplateSetting.BaseDataRead(strTemplateFile, ref TBList, ref strComItemList, true);
							TemplateSetting.DataRead(strTemplateFile, ref DList, ref strComItemList);
							TemplateData TD = new TemplateData(TBList, DList);
							TemplateFileDict.Add(deviceKbn, TD);
						}

						// Update Data
						SSCommon.UpdateTerminalData(connection, termNo, TemplateFileDict[deviceKbn].BaseDataList, TemplateFileDict[deviceKbn].DataList);
					}

				}
				// The template version is updated only after every terminal succeeded; an
				// exception skips it.
				common.UpdateTemplateVersion();
			}
			catch (Exception err)
			{
				// Errors are logged and shown here rather than rethrown, because nothing on this
				// worker thread's call stack would catch them.
				AppCommon.Logger.Error(err);
				SSCommon.MessageError(err.Message);
			}
			finally
			{
				// Placed in finally so ThreadDialogEnd runs on the UI thread whether the
				// conversion succeeded or failed.
				this.Invoke(new SSCommon.ThreadDialogEndDelegate(SSCommon.ThreadDialogEnd), m_Thread);
			}
		}
		
		/// <summary>
		/// ダイアログからの表示指示で次の表示先の判断
		/// </summary>
		/// <param name="strNextTargetForm">ダイアログから指示された表示先のフォーム名</param>
		/// <param name="blnSystemCreate">System新規作成か(ダイアログ表示終了時に本MDIを閉じる/閉じないを判定するためのもの)</param>
		private bool WizardMenu(string strNextTargetForm, bool blnSystemCreate)
		{

			bool flg = false;
			SQLiteConnection SqlConn = null;
			string path = string.Empty;
			SystemConfigGrid grid = null;

			try
			{
				// フォームが開いているかを確認する
				foreach (ChildDisplay childForm in this.MdiChildren)
				{
					// If several MDI children hold a gdSysConf control, the last one found is
					// used. BeginUpdate is paired with _SystemConfigGridEndUpdate in the finally
					// block.
					if (childForm.Controls["gdSysConf"] != null)
					{
						grid = (SystemConfigGrid)childForm.Controls["gdSysConf"];
					}
				}
				if (grid != null)
				{
					grid?.BeginUpdate();
				}

				bool allClear = false;
				bool fRedo = true;
				path = string.Empty;
				// Each handled case sets strNextTargetForm to empty, so the next pass reaches the
				// else branch and breaks. A break inside the switch only leaves the switch, not
				// the loop.
				while (true)
				{
					if (strNextTargetForm.Equals("SupportTool.Dialogs.NewSystemCreate"))
					{
						allClear = false;
						using (NewSystemCreate nscForm = new NewSystemCreate(this, fRedo))
						{
							path = string.Empty;
							nscForm.ShowDialog();

							switch (nscForm.ClosedMode)
							{
								case NewSystemCreate.CloseMode.Cancel:
									// On cancel, a working directory other than the last session
									// is deleted, and the global directory reverts to the last
									// session.
									if (SSCommon.g_LoadSystemDirectry != MainDataList.SupportData.LastSessionPath)
									{
										SSCommon.DBDeleteDirectory(SSCommon.g_LoadSystemDirectry);
										SSCommon.g_LoadSystemDirectry = MainDataList.SupportData.LastSessionPath;
									}
									if (string.IsNullOrEmpty(MainDataList.SupportData.LastSessionPath) == false)
									{
										if (fRedo == false)
										{
											// SystemName is the last path segment; "C:\Data\SysA"
											// gives "SysA".
											MainDataList.SystemData.SystemName = MainDataList.SupportData.LastSessionPath.Substring(MainDataList.SupportData.LastSessionPath.LastIndexOf(@"\") + 1);
											SSCommon.IsLoadTerminalFileList(MainDataList.SupportData.LastSessionPath + @"\CommonData\SettingFileList.txt");
											SSCommon.IsLoadLocationListFile(MainDataList.SupportData.LastSessionPath + @"\CommonData\LocationList.txt");
											if (SqlConn == null) SqlConn = SQLCommon.OpenDataBese(true);
											InitializeListAndSwitchDefaultForm(SqlConn, MainDataList.SupportData.LastSessionPath, false);
											flg = true;
										}
										else if (SqlConn == null) SqlConn = SQLCommon.OpenDataBese(true);

										// MulticastIPAddress加工
										SSCommon.IsLoadFileSystemData();
									}
									if (SqlConn != null) SQLCommon.CloseDataBese(ref SqlConn);
									// ダイアログ表示遷移抜ける
									strNextTargetForm = String.Empty;
									// When the wizard was not opened for system creation,
									// cancelling closes this MDI form with the Kill close mode.
									if (blnSystemCreate == false)
									{
										// blnSystemCreateがFalseなら本MDIを閉じる
										m_CloseMode = CloseMode.Kill;
										this.Close();
									}
									break;
								case NewSystemCreate.CloseMode.Complete:
									MainDataList.SupportData.LastSessionPath = SSCommon.g_LoadSystemDirectry;
									strNextTargetForm = String.Empty;
									// The connection is opened only when SQLConst.g_SqlConn is
									// null. Otherwise SqlConn stays null and null is passed to
									// InitializeListAndSwitchDefaultForm.
									if (SQLConst.g_SqlConn == null) SqlConn = Sql.SQLCommon.OpenDataBese(true);
									SSCommon.InitializeDispParam();
									InitializeListAndSwitchDefaultForm(SqlConn, MainDataList.SupportData.LastSessionPath, false);
									// MulticastIPAddress設定
									SSCommon.IsLoadFileSystemData();
									if (SqlConn != null) SQLCommon.CloseDataBese(ref SqlConn);
									flg = true;
									break;

								// Input leaves the loop without reloading anything.
								case NewSystemCreate.CloseMode.Input:
									// ダイアログ表示遷移抜ける
									strNextTargetForm = String.Empty;
									flg = true;

									break;
								// Any other close mode behaves like cancel, but it always reloads
								// the last session when one exists and clears the edit flag.
								default:
									if (SSCommon.g_LoadSystemDirectry != MainDataList.SupportData.LastSessionPath)
									{
										SSCommon.DBDeleteDirectory(SSCommon.g_LoadSystemDirectry);
										SSCommon.g_LoadSystemDirectry = MainDataList.SupportData.LastSessionPath;
									}
									if (string.IsNullOrEmpty(MainDataList.SupportData.LastSessionPath) == false)
									{
										MainDataList.SystemData.SystemName = MainDataList.SupportData.LastSessionPath.Substring(MainDataList.SupportData.LastSessionPath.LastIndexOf(@"\") + 1);
										SSCommon.WriteLog("Debug::Parent::" + MethodBase.GetCurrentMethod().Name + "::System Reload SystemName=[" + MainDataList.SystemData.SystemName + "]strNextTargetForm=[" + strNextTargetForm + "]nscForm.ClosedMode=[" + nscForm.ClosedMode + "]");
										SSCommon.IsLoadTerminalFileList(MainDataList.SupportData.LastSessionPath + @"\CommonData\SettingFileList.txt");
										SSCommon.IsLoadLocationListFile(MainDataList.SupportData.LastSessionPath + @"\CommonData\LocationList.txt");
										SSCommon.g_EditFlag = false;
										if (SqlConn == null) SqlConn = SQLCommon.OpenDataBese(true);
										InitializeListAndSwitchDefaultForm(SqlConn, MainDataList.SupportData.LastSessionPath, false);
										// MulticastIPAddress設定
										SSCommon.IsLoadFileSystemData();
										flg = true;
										if (SqlConn != null) SQLCommon.CloseDataBese(ref SqlConn);
									}
									// ダイアログ表示遷移抜ける
									strNextTargetForm = String.Empty;
									// blnSystemCreateがFalseなら本MDIを閉じる
									if (blnSystemCreate == false)
									{
										m_CloseMode = CloseMode.Kill;
										Close();
									}
									break;
							}
						}
					}
					else if(strNextTargetForm.Equals("SupportTool.Dialogs.SystemConfigOutputDialog")){
						using (SystemConfigOutputDialog ssDialog = new SystemConfigOutputDialog(true, allClear))
						{
							ssDialog.ShowDialog();
							// Only OK breaks out of the while loop. Closing any other way leaves
							// strNextTargetForm unchanged, so the output dialog is shown again.
							if (ssDialog.ClosedMode == SystemConfigOutputDialog.CloseMode.OK)
							{
								MainDataList.SupportData.LastSessionPath = SSCommon.g_LoadSystemDirectry;
								strNextTargetForm = String.Empty;
								SSCommon.g_EditFlag = false;
								if (SQLConst.g_SqlConn == null) SqlConn = Sql.SQLCommon.OpenDataBese(true);
								InitializeListAndSwitchDefaultForm(SqlConn, MainDataList.SupportData.LastSessionPath, false);
								// MulticastIPAddress設定
								SSCommon.IsLoadFileSystemData();
								flg = true;
								break;
							}
						}
					}
					else
					{

						break;
					}
					SSCommon.WriteLog("Debug::Parent::" + MethodBase.GetCurrentMethod().Name + "::strNextTargetForm=[" + strNextTargetForm + "]");
				}
				
				// After the wizard, unless the form is closing, pending edits trigger a data
				// refresh. The refresh goes to the system-config grid if there is one, otherwise
				// to the first MDI child if it is an IxgChildDisplayBase.
				if (this.m_CloseMode != CloseMode.Kill && SSCommon.g_EditFlag == true)
				{
					if (SQLConst.g_SqlConn == null) SqlConn = Sql.SQLCommon.OpenDataBese(true);
					grid = this._MdiChildSystemConfigGrid;
					if(grid != null)
					{
						this._MdiChildSystemConfigGrid?.IsSetGridData(SqlConn, "BI", null);
					}
					else
					{
						(MdiChildren[0] as IxgChildDisplayBase)?.DataLoad(SqlConn);
					}
					SSCommon.g_EditFlag = false;
					flg = true;
				}
				return flg;
			}
			catch (Exception err)
			{
				SSCommon.WriteLog("Exception::Parent::" + MethodBase.GetCurrentMethod().Name + "::" + err.ToString());
				throw;
			}
			finally
			{
				// Runs on every exit: the message form is ended on the UI thread, any open
				// connection is closed, and the grid update started above is ended.
				this.Invoke(new EndMsgFormDelegate(EndMsgForm));
				SQLCommon.CloseDataBese(ref SqlConn);
				this._SystemConfigGridEndUpdate();
			}
		}

		/// <summary>
		/// Loads every M_TERM and T_ABSENCE_TRANSFER row and filters them in memory. strTermNo must
		/// match an M_TERM row, because term is dereferenced without a null check.
		/// </summary>
		private void SaveAbsenceCallData(SQLiteConnection SqlConn, string touNo, string roomNo, string strTermNo, int transferKbn)
		{
			try
			{
				var termList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<QuaviLin.Entities.Setting.M_TERM>(SqlConn);
				var term = termList.FirstOrDefault(x => x.TERM_NO_CD == strTermNo);
				var absenceList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<QuaviLin.Entities.Setting.T_ABSENCE_TRANSFER>(SqlConn);
				// The old rows are this terminal's rows for the given transferKbn only; other
				// transfer kinds are left out of the update.
				var oldCallList = absenceList.Where(x => x.TERM_ID == term.TERM_ID && x.TRANSFER_KBN == transferKbn).ToList();
				var updCallList = new List<QuaviLin.Entities.Setting.T_ABSENCE_TRANSFER>();

				// No building and no existing rows means there is nothing to write. An empty touNo
				// with existing rows still continues, with an empty new list.
				if (string.IsNullOrEmpty(touNo) && !oldCallList.Any())
				{
					return;
				}

				if (!string.IsNullOrEmpty(touNo))
				{
					// First throws when touNo, or roomNo within that building, is not in the
					// loaded lists. The new list then holds exactly one row.
					var tou = Ixg.ConfigFiles.SystemDataList.TouList.First(x => x.TOU_NO_CD == touNo);
					var room = Ixg.ConfigFiles.SystemDataList.RoomList.First(x => x.ROOM_NO_CD == roomNo && x.TOU_ID == tou.TOU_ID);
					updCallList.Add(new QuaviLin.Entities.Setting.T_ABSENCE_TRANSFER() { TERM_ID = term.TERM_ID, TRANSFER_KBN = transferKbn, ROOM_ID = room.ROOM_ID });
				}

				// The old rows and the new list (zero or one row) are passed to OldNewUpdate and
				// committed together in one transaction.
				SQLCommon.Transaction(SqlConn, (_, trans) =>
				{
					NorveviaDbEntityLight.OldNewUpdate(SqlConn, oldCallList, updCallList);
					trans.Commit();
				});
			}
			catch (Exception ex)
			{
				// The error is logged with its message, then rethrown to the caller.
				AppCommon.Logger.Error(ex, ex.Message);
				throw;
			}
		}
	}
}
