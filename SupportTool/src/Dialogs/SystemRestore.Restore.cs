/*
 * Rebuilds a whole system from terminals picked in the gdSystemRestore grid. _InputCheck validates
 * the new system name and the checked rows first. isRestoreSystemThread then runs off the UI
 * thread: it creates a new system folder and database and calls Download, which stops any running
 * background thread and downloads each checked terminal through Restore, pushing status text into
 * the grid. It then loads every downloaded setting file into MainDataList and cross-checks the
 * terminals against each other and the database. Finally it writes terminals and settings in two
 * transactions. Results reach the dialog through isCompFlag, m_TermMaxErr and m_strErrorMessage,
 * and the thread always ends by invoking ThreadDialogEnd.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.Calendar;
using System.Data.SQLite;
using SupportTool.Commons;
using SupportTool.Controls;
using SupportTool.ConfigFiles;
using SupportTool.Forms;
using SupportTool.Sql;
using System.Threading;
using QuaviLin;
using QuaviLin.Commons;
using static QuaviLin.IxgConsts;
using NLog;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;

namespace SupportTool.Dialogs
{
    public partial class SystemRestore : SizableDialogDisplay
    {
        /// <summary>
        /// Gets the indexes of the checked rows of the terminal list
        /// </summary>
        /// <returns>Checked row indexes</returns>
        private List<int> _CheckedRowIndexListGet()
        {
            // Scanning starts at Rows.Fixed so header rows are skipped, and column 0 holds the
            // check box. Indexes come back in grid order, and the list is empty when nothing is
            // checked.
            var list = new List<int>();
            for (var i = gdSystemRestore.Rows.Fixed; i < gdSystemRestore.Rows.Count; i++)
            {
                if (gdSystemRestore.GetCellCheck(i, 0) == CheckEnum.Checked)
                {
                    list.Add(i);
                }
            }

            return list;
        }

        /// <summary>
        /// Input check
        /// </summary>
        /// <returns>Check result. Trueindicates correct, false has an error</returns>
        private bool _InputCheck()
        {
            // The trimmed name is written back into the box, so the name validated here is the
            // same one the restore thread reads and trims again.
            txtSysName.Text = txtSysName.Text.Trim();
            var msg = ErrChkCommon.CheckThingName(SSConstLanguage.LanguageData.SysLblSysName, txtSysName.Text);
            // The duplicate-name check runs only when the format check passed, so the user sees
            // one message at a time, format errors first.
            if (msg == null)
            {
                msg = ErrChkCommon.DupCheckThingName(txtSysName.Text);
            }

            if (msg != null)
            {
                // Focusing and selecting the whole name lets the user type a replacement straight
                // away.
                txtSysName.Focus();
                txtSysName.SelectAll();
                SSCommon.MessageWarning(msg);
                return false;
            }

            var selectedCount = 0;
            var isIxg = false;
            // desc maps each terminal number to the first row where it appeared, so a duplicate
            // can be logged with both rows. For example, with rows 3 and 5 both holding "0001",
            // row 5 logs "RowIndex[3][5]" and the check stops.
            var desc = new Dictionary<string, int>();
            // Rows are checked in grid order, and the first failing row ends the check with a
            // single warning, so later rows are not examined.
            foreach (var rowIndex in _CheckedRowIndexListGet())
            {
                // Terminal number
                var tNo = SSCommon.TryParseString(gdSystemRestore.GetData(rowIndex, 1));
                if (!errcom.IsInputItem("BI_NODE_NO", tNo))
                {
                    AppCommon.Logger.Error($"TermNo[{tNo}]: FORMAT ERROR.");
                    SSCommon.MessageWarning(MessageCommon.MsgWarSystemRestoreNullTermNum);
                    return false;
                }
                if (desc.ContainsKey(tNo))
                {
                    AppCommon.Logger.Error($"TermNo[{tNo}]: DUPLICATE(RowIndex[{desc[tNo]}][{rowIndex}])");
                    SSCommon.MessageWarning(MessageCommon.MsgWarSystemRestoreOverlapTermNum);
                    return false;
                }
                else
                {
                    desc.Add(tNo, rowIndex);
                }
                // ID
                var id = SSCommon.TryParseString(gdSystemRestore.GetData(rowIndex, 7));
                // Password
                var pw = SSCommon.TryParseString(gdSystemRestore.GetData(rowIndex, 8));
                // A missing ID or password gets its own message, before either value is
                // format-checked.
                if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(pw))
                {
                    SSCommon.MessageWarning(MessageCommon.MsgWarSystemRestoreNoIDPW);
                    return false;
                }

                if (!errcom.IsInputItem("BI_ADMIN_ID", id) ||
                    !errcom.IsInputItem("BI_ADMIN_PASS", pw))
                {
                    SSCommon.MessageWarning(MessageCommon.MsgWarSystemRestoreErrIDPW);
                    return false;
                }

                // Device model name
                if (QuaviLin.Commons.Device.ReleaseSeries(QuaviLin.Commons.Device.DeviceTypeNameToEnum(gdSystemRestore.GetUserData(rowIndex, 4)?.ToString())) >= QuaviLin.IxgConsts.EVersion.IxgPhase1)
                {
                    // The raw model string in column 4's user data, which UpdateSearchTerList
                    // stores, decides the series. One row at IxgPhase1 or later is enough to pass
                    // the check below.
                    isIxg = true;
                }

                // Selection flug
                selectedCount++;
            }

            // After the loop the checks run in this order: nothing selected, then no qualifying
            // model, then too many rows.
            if (selectedCount == 0)
            {
                SSCommon.MessageWarning(MessageCommon.MsgWarSystemRestoreNoSelect);
                return false;
            }

            if (!isIxg)
            {
                SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get("MSG_ERR_REQUIRE_IXG_TERMS"));
                return false;
            }

            // For example, with g_uiMaxProcessNumber at 10 and 11 rows checked, the warning shows
            // with its placeholder replaced by "10".
            if (selectedCount > SSCommon.g_uiMaxProcessNumber)
            {
                SSCommon.MessageWarning(MessageCommon.MsgWarSystemRestoreCnt.Replace(SSConstString.ReplaceString, SSCommon.g_uiMaxProcessNumber.ToString()));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fills one grid row from a reply already split into fields. Replies whose first field is
        /// not "0101" are ignored. Fields 1, 3, 5, 7, 9, 10 and 11 are read, and any absent field
        /// stays empty, so a short reply still fills what it can. NUL characters are stripped from
        /// every field.
        /// </summary>
        private void UpdateSearchTerList(string[] tstrMsg, int rowIndex)
        {
            string[] separator = new[] { "." };

            try
            {
                if (tstrMsg[0] != "0101")
                {
                    return;
                }

                string strTName = string.Empty;
                string strIP = string.Empty;
                string strModel = string.Empty;
                string strHardVersion = string.Empty;
                string strSoftVersion = string.Empty;
                string strMACAddress = string.Empty;
                string strNetwork = string.Empty;

                // For example, a six-field reply yields only the name, IP and model, and the
                // versions, MAC and network stay empty.
                if (tstrMsg.Length > 1)
                {
                    strTName = tstrMsg[1].Replace("\0", "");
                }
                if (tstrMsg.Length > 3)
                {
                    strIP = tstrMsg[3].Replace("\0", "");
                }
                if (tstrMsg.Length > 5)
                {
                    strModel = tstrMsg[5].Replace("\0", "");
                }
                if (tstrMsg.Length > 7)
                {
                    strHardVersion = tstrMsg[7].Replace("\0", "");
                }
                if (tstrMsg.Length > 9)
                {
                    strSoftVersion = tstrMsg[9].Replace("\0", "");
                }
                if (tstrMsg.Length > 10)
                {
                    strMACAddress = tstrMsg[10].Replace("\0", "");
                }
                if (tstrMsg.Length > 11)
                {
                    strNetwork = tstrMsg[11].Replace("\0", string.Empty);
                }

                gdSystemRestore.SetData(rowIndex, 1, strSoftVersion);
                gdSystemRestore.SetData(rowIndex, 2, strHardVersion);
                gdSystemRestore.SetData(rowIndex, 3, strMACAddress);
                // The display name in column 4 is set only when GetKeyNo finds a type code for the
                // model. The raw model is always stored as user data, and _InputCheck reads that
                // value.
                var typeCode = SSCommon.GetKeyNo(strModel);
                if (!string.IsNullOrEmpty(typeCode))
                {
                    gdSystemRestore.SetData(rowIndex, 4, MainDataList.DeviceTypes[typeCode].TypeName);
                }
                gdSystemRestore.SetUserData(rowIndex, 4, strModel);
                gdSystemRestore.SetData(rowIndex, 5, strIP);

                if (MainDataList.SystemData.Transmission.Equals("IPv4"))
                {
                    string[] ipArray = strIP.Split(separator, StringSplitOptions.None);
                    gdSystemRestore.SetData(rowIndex, 10, ipArray[0].PadLeft(3, '0') + ipArray[1].PadLeft(3, '0') + ipArray[2].PadLeft(3, '0') + ipArray[3].PadLeft(3, '0'));
                }
                gdSystemRestore.SetData(rowIndex, 6, strTName);
                // A freshly filled row always starts with the not-executed status.
                gdSystemRestore.SetData(rowIndex, 9, SSConstLanguage.LanguageData.StGridNotExec);
                gdSystemRestore.SetData(rowIndex, 11, strNetwork);
                gdSystemRestore.Select(rowIndex, 1);
                return;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the caller never learns that a row was
                // only partly filled.
                SSCommon.WriteLog("Exception::SystemRestore::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                Console.WriteLine(ex);
                return;
            }
        }

        /// <summary>
        /// Download's progress handler runs this on the UI thread through Invoke, writing the
        /// status into column 9 and selecting that cell. Errors are logged and rethrown to the
        /// handler.
        /// </summary>
        private void ChangeStatus(int row, string status)
        {
            try
            {
                gdSystemRestore.SetData(row, 9, status);
                CellRange rgCell = gdSystemRestore.GetCellRange(row, 9);
                gdSystemRestore.Select(rgCell, true);
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::SystemRestore::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// Finds the row by terminal number in column 1, starting at row 1, and takes the first
        /// match that is also checked. Unchecked rows with the same number are skipped. If no match
        /// is found, the loop ends at Rows.Count and nothing changes.
        /// </summary>
        private void ChangeStatus2(string strTNo, string status)
        {
            try
            {
                int iRow = 0;
                string wstrTNo = string.Empty;
                for (iRow = 1; iRow < gdSystemRestore.Rows.Count; iRow++)
                {
                    if (SSCommon.TryParseString(gdSystemRestore.GetData(iRow, 1)).Equals(strTNo))
                    {
                        if (gdSystemRestore.GetCellCheck(iRow, 0) == CheckEnum.Checked)
                        {
                            break;
                        }
                    }
                }

                if (iRow < gdSystemRestore.Rows.Count)
                {
                    gdSystemRestore.SetData(iRow, 9, status);
                    CellRange rgCell = gdSystemRestore.GetCellRange(iRow, 9);
                    gdSystemRestore.Select(rgCell, true);
                }
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::SystemRestore::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// Download
        /// </summary>
        /// <param name="checkedRowIndexList">Checked rows list of the terminal list</param>
        /// <returns>Result of Download】</returns>
        private bool Download(IReadOnlyList<int> checkedRowIndexList)
        {
            try
            {
                // Any running background thread is asked to close, and the loop then polls every
                // 100 ms until ThreadStatus reads STOP. This method blocks until something sets
                // that state.
                SSCommon.g_WorkFormTitle = "FILE_RESTORE";
                if (SSCommon.ThreadStatus == SSCommon.THREAD_STATUS.RUN)
                {
                    SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.CLOSE_REQUEST;
                }

                while (SSCommon.ThreadStatus != SSCommon.THREAD_STATUS.STOP)
                {
                    Thread.Sleep(100);
                }

                // Each checked row becomes one Restore.Term built from the displayed text of
                // columns 1, 5, 7, 8, 4 and 11. The row index travels with it so progress can be
                // mapped back to the grid.
                var terms = checkedRowIndexList.Select(x => new Restore.Term(x, gdSystemRestore.GetDataDisplay(x, 1), gdSystemRestore.GetDataDisplay(x, 5), gdSystemRestore.GetDataDisplay(x, 7), gdSystemRestore.GetDataDisplay(x, 8), gdSystemRestore.GetDataDisplay(x, 4), gdSystemRestore.GetDataDisplay(x, 11))).ToList();

                var cts = new CancellationTokenSource();

                var restore = new Restore(terms, m_SelectTrans);
                // Each progress event maps the term's status to display text. Downloading and
                // Restoring share the executing text, and an unknown status is logged and shown as
                // not executed. Invoke runs ChangeStatus on the form's thread and waits for it to
                // finish.
                restore.OnProgress += (_, term) =>
                {
                    try
                    {
                        string statusDisplay = SSConstLanguage.LanguageData.StGridNotExec;
                        switch (term.Status)
                        {
                            case Restore.Term.EStatus.Idle:
                                statusDisplay = SSConstLanguage.LanguageData.StGridNotExec;
                                break;

                            case Restore.Term.EStatus.Downloading:
                            case Restore.Term.EStatus.Restoring:
                                statusDisplay = SSConstLanguage.LanguageData.StGridExec;
                                break;

                            case Restore.Term.EStatus.Succeeded:
                                statusDisplay = SSConstLanguage.LanguageData.StGridComp;
                                break;

                            case Restore.Term.EStatus.Failed:
                                statusDisplay = SSConstLanguage.LanguageData.StGridFailure;
                                break;

                            default:
                                AppCommon.Logger.Error($"TermNo[{term.TermNo}]: Unknown status[{term.Status}]");
                                break;
                        }
                        Invoke(new ChangeStatusDelegate(ChangeStatus), term.RowIndex, statusDisplay);
                    }
                    catch (Exception ex)
                    {
                        AppCommon.Logger.Error(ex);
                        throw;
                    }

                    return;
                };
                // The result of Restore.Download becomes this method's result. The finally block
                // resets ThreadStatus to STOP and clears the title whether the download succeeds,
                // fails or throws.
                return restore.Download(cts.Token);
            }
            finally
            {
                SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.STOP;
                SSCommon.g_WorkFormTitle = string.Empty;
            }
        }

        /// <summary>
        /// 復元スレッド。新しいシステム(フォルダとDB)を作り、選択した端末の設定をダウンロードして読み込み、整合性を確認してDBと一覧に登録する
        /// </summary>
        private void isRestoreSystemThread()
        {
            SQLiteConnection sqlConn = null;
            try
            {
                // The result flags and inconsistency messages are reset so a previous run's
                // outcome cannot leak into this one.
                isCompFlag = false;
                m_TermMaxErr = false;
                m_InconsistencyMsgList.Clear();
                string systemName = null;
                List<int> checkedRowIndexList = null;
                // The controls are read through Invoke because this method runs off the UI thread.
                // Both values are captured before the new system replaces MainDataList.SystemData.
                Invoke(new Action(() => { systemName = txtSysName.Text.Trim(); checkedRowIndexList = _CheckedRowIndexListGet(); }));

                // 作成でシステム設定が新しくなるため、画面で選んだ伝送路と拡張モードを引き継ぐ
                var selectedSystemData = MainDataList.SystemData;
                // The new system is created under systemName, and the load directory then points
                // at its folder. Every later step reads that folder's Setting and CommonData
                // subfolders.
                new Ixg.Models.CreateData.CreateSystem().Create(new Ixg.Models.CreateData.CreateSystem.CreateParams { Thing = new QuaviLin.Entities.Setting.M_THING { THING_NM = systemName } });
                SSCommon.g_LoadSystemDirectry = SSCommon.g_ProgramDataPath + "\\SystemData\\" + systemName;
                MainDataList.SystemData.Transmission = selectedSystemData.Transmission;
                MainDataList.SystemData.SystemExtendMode = selectedSystemData.SystemExtendMode;
                // Both terminal lists start empty, so ExpandFileToMemory numbers CONS_NUMBER from
                // 1 and its Add calls cannot collide with the previous system's terminals.
                MainDataList.TerminalBaseList = new SortedDictionary<string, TerminalBaseDataList>();
                MainDataList.IPTerminalList = new SortedDictionary<string, TerminalBaseDataList>();
                // A failed or cancelled download ends the thread with isCompFlag still false. The
                // finally block still closes the database and ends the dialog.
                if (!Download(checkedRowIndexList) || SSCommon.g_isProcessCancel)
                {
                    return;
                }

                // This first masterData is built before any terminal is inserted, and it is used
                // only while the setting files are loaded.
                sqlConn = SQLCommon.OpenDataBese(true);
                var masterData = new SettingFileRead.MasterData(sqlConn);
                // Each file in the Setting folder is treated as one terminal. ExpandFileToMemory
                // adds it to TerminalBaseList, and the same BI_NODE_NO keys tempTDataList, so both
                // dictionaries end up with the same keys. A repeated node number throws, and the
                // outer catch records it.
                var settingFiles = System.IO.Directory.GetFiles(SSCommon.g_LoadSystemDirectry + "\\Setting");
                var tempTDataList = new SortedDictionary<string, TerminalDataList>();
                foreach (string settingFile in settingFiles)
                {
                    var TDataList = new TerminalDataList();
                    var TBDataList = new TerminalBaseDataList();
                    // One unreadable file aborts the whole restore. ExpandFileToMemory has already
                    // shown its own error.
                    if (!ExpandFileToMemory(settingFile, ref TDataList, ref TBDataList, out _, masterData))
                    {
                        return;
                    }
                    tempTDataList.Add(TBDataList.TerminalData["BI_NODE_NO"], TDataList);
                }
                // 登録できる端末数(500)を超える
                if (MainDataList.TerminalBaseList.Count > 500)
                {
                    // The limit is checked after every file is loaded and before anything is
                    // written to the database. For example, 501 files set m_TermMaxErr and insert
                    // nothing.
                    m_TermMaxErr = true;
                    return;
                }

                // 端末をDBに登録する(M_TERM, TermNoList, 端末テーブル)
                SQLCommon.Transaction(sqlConn, (_, trans) =>
                {
                    // For each terminal this inserts an M_TERM row whose kind comes from the
                    // device type's KeyName (0 when there is no mapping), then a TermNoList row
                    // naming its table "Tbl" plus the number, such as "Tbl0001" for "0001", and
                    // then creates that table. Commit is reached only after every terminal is
                    // done.
                    foreach (var term in MainDataList.TerminalBaseList)
                    {
                        var deviceKbn = Device.DeviceTypeNameToEnum(MainDataList.DeviceTypes[term.Value.TerminalData["BI_DEVICE_TYPE"]].KeyName) ?? 0;
                        new QuaviLin.Entities.Setting.M_TERM { TERM_NO_CD = term.Key, TERM_KBN = (int)deviceKbn, TERM_DETAIL_KBN = (int)deviceKbn, TERM_NM = SSCommon.TBDataListRead(term.Value, "BI_DEVICE_NAME") }.Insert(sqlConn);
                        new QuaviLin.Entities.Setting.TermNoList { TERMNO = term.Key, TABLENAME = "Tbl" + term.Key }.Insert(sqlConn);
                        SQLCommon.TermTableCreate(sqlConn, term.Key);
                    }
                    trans.Commit();
                });
                // masterData is rebuilt so it reflects the terminals just inserted before the
                // per-terminal checks use it.
                masterData = new SettingFileRead.MasterData(sqlConn);

                // These term, room and M_TOU snapshots are read once and shared by all the checks
                // in the loop below.
                var dbTermList = NorveviaDbEntityLight.SelectFetchToNewInstances<QuaviLin.Entities.Setting.M_TERM>(sqlConn);
                var dbRoomList = NorveviaDbEntityLight.SelectFetchToNewInstances<QuaviLin.Entities.Setting.M_ROOM>(sqlConn);
                var dbTouList = NorveviaDbEntityLight.SelectFetchToNewInstances<QuaviLin.Entities.Setting.M_TOU>(sqlConn);
                // These accumulators live across all terminals, so RestoreConfigFiles can compare
                // each terminal's cameras with those already accepted. Any master station can
                // raise blnLocClearFlg.
                bool blnLocClearFlg = false;
                var workWriteCamera = new Dictionary<int, List<string>>();
                var workWriteProfile = new List<string>();
                var dicWriteProfile = new Dictionary<string, List<string>>();
                var listUnregistMobileTermNo = new List<string>();
                // The keys are copied with ToList because the loop writes values back into
                // tempTDataList while iterating.
                foreach (string termNo in tempTDataList.Keys.ToList())
                {
                    var TDataList = tempTDataList[termNo];
                    var TBDataList = MainDataList.TerminalBaseList[termNo];
                    // RestoreConfigFiles must succeed before the checks below run. A cancellation
                    // or a failure ends the thread without completing.
                    if (SSCommon.g_isProcessCancel || !RestoreConfigFiles(ref TDataList, TBDataList, ref blnLocClearFlg, ref workWriteCamera, ref workWriteProfile, ref dicWriteProfile, tempTDataList))
                    {
                        return;
                    }
                    CheckMobile(dbTermList, dbRoomList, TDataList, ref listUnregistMobileTermNo);
                    int callRestrictionKbn = 0, callRestrictionThmUseKbn = 0;
                    var callRestrictionWeeklySched = new Dictionary<int, Dictionary<int, string>>();
                    // The call-restriction check runs only when a schedule could be read for this
                    // terminal.
                    if (SchedCallRestrictionFile.IsScheduleDataReadCallRestriction(termNo, ref callRestrictionKbn, ref callRestrictionThmUseKbn, ref callRestrictionWeeklySched))
                    {
                        CheckCallRestriction(dbTouList, dbRoomList, dbTermList, sqlConn, termNo, callRestrictionWeeklySched);
                    }
                    CheckAddressBook(sqlConn, ref TDataList, TBDataList);
                    CheckContactCallDoor(ref TDataList, TBDataList);
                    CheckContactGroup(ref TDataList, TBDataList, termNo, masterData);
                    CheckNetWorkCamera(ref TDataList, TBDataList);
                    CheckLocation(ref TBDataList);
                    // The result is stored back because the checks take the list by ref and may
                    // replace it.
                    tempTDataList[termNo] = TDataList;
                }
                // Locations are cleared once, after every terminal has had the chance to raise the
                // flag.
                if (blnLocClearFlg)
                {
                    MainDataList.Locations.Clear();
                }

                // 設定をDB(と設定ファイル)に書き、一覧ファイルを作る
                SQLCommon.Transaction(sqlConn, (_, trans) =>
                {
                    // Every terminal's settings are written in one transaction. Whether
                    // configuration files are also written follows SupportData.bConfigFileOutput.
                    foreach (var term in tempTDataList)
                    {
                        SSCommon.ReadWriteSettingFile(sqlConn, term.Key, term.Value, MainDataList.TerminalBaseList[term.Key], null, null, MainDataList.SupportData.bConfigFileOutput);
                    }
                    trans.Commit();
                });
                // The first terminal in key order becomes current. With keys "0001" and "0002",
                // "0001" is chosen, and with no terminals an empty list and number are used.
                MainDataList.TerminalList = tempTDataList.Values.FirstOrDefault() ?? new TerminalDataList();
                SSCommon.g_TerminalNumber = MainDataList.TerminalBaseList.Keys.FirstOrDefault() ?? string.Empty;
                // Only file names, not full paths, go into SettingFileList.txt.
                SSCommon.WriteTerminalList(settingFiles.Select(System.IO.Path.GetFileName).ToList(), SSCommon.g_LoadSystemDirectry + "\\CommonData\\SettingFileList.txt");
                SSCommon.WriteTerminalList(MainDataList.Locations, SSCommon.g_LoadSystemDirectry + "\\CommonData\\LocationList.txt");
                // Completion counts only if no cancellation was requested by the time all writing
                // finished.
                isCompFlag = !SSCommon.g_isProcessCancel;
            }
            catch (Exception ex)
            {
                // Any exception leaves isCompFlag false and stores its message for the dialog to
                // show.
                AppCommon.Logger.Error(ex);
                m_strErrorMessage = ex.Message;
            }
            finally
            {
                // On every path the database is closed and ThreadDialogEnd is invoked on the UI
                // thread with m_Thread.
                SQLCommon.CloseDataBese(ref sqlConn);
                Invoke(new SSCommon.ThreadDialogEndDelegate(SSCommon.ThreadDialogEnd), new object[] { m_Thread });
            }
        }

        /// <summary>
        /// expand the file in memory
        /// </summary>
        /// <param name="strLoadFiles">folder path</param>
        /// <param name="TDataList">TerminalDataList: setting parameters</param>
        /// <param name="TBDataList">TerminalBaseDataList: common-setting parameters</param>
        /// <param name="strReades">losed file</param>
        /// <param name="masterData">master data</param>
        /// <returns></returns>
        private bool ExpandFileToMemory(string strLoadFiles, ref TerminalDataList TDataList, ref TerminalBaseDataList TBDataList, out string[] strReades, SettingFileRead.MasterData masterData)
        {
            bool bResult = false;
            strReades = new string[0];
            try
            {
                // Base data and setting data are both read from the same file. A failed read
                // returns false without a message, and the caller stops the restore.
                bool bRet = SSCommon.IsSettingBaseDataRead(strLoadFiles, ref TBDataList, ref strReades, true);
                if (!bRet)
                {
                    return bRet;
                }
                bRet = SSCommon.IsSettingDataRead(strLoadFiles, ref TDataList, ref strReades, true, null, masterData);
                if (!bRet)
                {
                    return bRet;
                }

                // device name
                string strTmplDBPath = SSCommon.GetTemplateSettingFile(MainDataList.DeviceTypes[TBDataList.TerminalData["BI_DEVICE_TYPE"]].KeyName);
                string[] strTemplateReades = new string[0];
                TerminalDataList TTemplateDataList = new TerminalDataList();
                // The template is chosen by the device type's KeyName taken from the base data
                // just read.
                TemplateSetting.DataRead(strTmplDBPath, ref TTemplateDataList, ref strTemplateReades);

                // missing key check and add missing item
                foreach (string key in TTemplateDataList.TerminalData.Keys)
                {
                    // Only keys missing from the file are filled. Each is first added empty and
                    // then set to the template's value through TDataListWrite, and keys already
                    // present keep the file's value.
                    if (!TDataList.TerminalData.ContainsKey(key))
                    {
                        TDataList.TerminalData.Add(key, "");
                        SSCommon.TDataListWrite(ref TDataList, key, TTemplateDataList.TerminalData[key]);
                    }
                }

                // order of setup
                SSCommon.TBDataListWrite(ref TBDataList, "CONS_NUMBER", SSCommon.TryParseString(MainDataList.TerminalBaseList.Count + 1));
                // foldername setting
                SSCommon.TBDataListWrite(ref TBDataList, "LoadDirectory", strLoadFiles);

                // The association key is stored in upper case before RestoreConfigFiles tests and
                // writes it.
                TBDataList.TerminalData["BI_ASSOCIATION_KEY"] = TBDataList.TerminalData["BI_ASSOCIATION_KEY"].ToUpper();
                // A folder is created for each terminal number as it is loaded.
                SSCommon.CreateNodeFolder(TBDataList.TerminalData["BI_NODE_NO"]);

                // CONS_NUMBER was computed from Count + 1 before this Add, so files receive 1, 2,
                // 3 in load order. A repeated BI_NODE_NO throws here, and the catch reports it and
                // returns false.
                MainDataList.TerminalBaseList.Add(TBDataList.TerminalData["BI_NODE_NO"], TBDataList);
                bResult = true;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                SSCommon.WriteLog("Exception::SystemRestore::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                return false;
            }
            return bResult;
        }

        /// <summary>
        /// setting-data processing
        /// </summary>
        /// <param name="TDataList">Settings parameters</param>
        /// <param name="TBDataList">Common-setting parameters</param>
        /// <param name="blnLocClearFlg">Location clear flug</param>
        /// <param name="workWriteCamera">Work edit camera setting</param>
        /// <param name="workWriteProfile">Work edit profile setting</param>
        /// <param name="dicWriteProfile">Fixed profile setting</param>
        /// <param name="tempTDataList">Terminal data list</param>
        /// <returns>Processing result of RestoreConfigFiles】</returns>
        private bool RestoreConfigFiles(ref TerminalDataList TDataList, TerminalBaseDataList TBDataList, ref bool blnLocClearFlg, ref Dictionary<int, List<string>> workWriteCamera, ref List<string> workWriteProfile, ref Dictionary<string, List<string>> dicWriteProfile, SortedDictionary<string, TerminalDataList> tempTDataList)
        {
            try
            {
                // An unknown type code makes the DeviceTypes lookup throw, which the catch turns
                // into an error message and a false result.
                string typeCode = SSCommon.TBDataListRead(TBDataList, "BI_DEVICE_TYPE");
                // Device number
                string strDeviceTypeName = MainDataList.DeviceTypes[typeCode].KeyName;
                SSCommon.WriteLog("Debug::SystemRestore::" + MethodBase.GetCurrentMethod().Name + "::strDeviceTypeName=[" + strDeviceTypeName + "]");

                // Location interpretation
                if (QuaviLin.Commons.Device.IsMasterStation(strDeviceTypeName))
                {
                    // For master stations, SI_NODE_LOCATION is read and then emptied in the
                    // terminal data. The parsed list is compared with the common Locations.
                    string strData = SSCommon.TDataListRead(TDataList, "SI_NODE_LOCATION");
                    if (!string.IsNullOrEmpty(strData))
                    {
                        SSCommon.TDataListWrite(ref TDataList, "SI_NODE_LOCATION", string.Empty);
                    }
                    var strLocations = SSCommon.SubStringData(strData);

                    // Common location check
                    if (IsPresenceLocation(MainDataList.Locations, strLocations) == false)
                    {
                        // When the terminal's locations are not all in the common list, the flag
                        // is normally set. The one exception is a device that cannot use the
                        // expanded system and has 50 or more locations: then only the first 50
                        // common entries are compared, and the flag is set only if one of them is
                        // missing.
                        if (QuaviLin.Commons.Device.CanExpandedSystem(strDeviceTypeName) == false)
                        {
                            if (strLocations.Count >= 50)
                            {
                                string[] strDummyLocations = new string[50];
                                MainDataList.Locations.CopyTo(0, strDummyLocations, 0, 50);
                                for (int i = 0; i < 50; i++)
                                {
                                    if (strLocations.Contains(strDummyLocations[i]) == false)
                                    {
                                        // location data will be cleared
                                        blnLocClearFlg = true;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // location data will be cleared
                                blnLocClearFlg = true;
                            }
                        }
                        else
                        {
                            // location data will be cleared
                            blnLocClearFlg = true;
                        }
                    }
                }

                string strProductCountNum = string.Empty;
                // Processing interruptus check
                if (SSCommon.g_isProcessCancel)
                {
                    // A cancellation returns true so it is not reported as an error, and the
                    // caller's own cancel checks end the restore.
                    return true;
                }
                // Other terminal check
                if (QuaviLin.Commons.Device.IsMasterStation(strDeviceTypeName) && TDataList.NwCameraAddressBook.Count > 0)
                {
                    TerminalDataList tempTerminalDataList = null;

                    // Each non-empty camera entry is keyed by its first element. An entry already
                    // accepted in workWriteCamera with the same first element is skipped.
                    foreach (int mKey in TDataList.NwCameraAddressBook.Keys)
                    {
                        if (TDataList.NwCameraAddressBook[mKey].Count > 0)
                        {
                            List<string> stDataList = TDataList.NwCameraAddressBook[mKey];
                            // The third element of this terminal's video set for the same key is
                            // compared with other terminals' values below.
                            strProductCountNum = TDataList.NwCameraVideoSet[mKey][2].ToString();

                            string strBaseOtherProdectCountNum = SSCommon.GetArrayItem(stDataList, 0);
                            var orgCamCountNum = strBaseOtherProdectCountNum;
                            // Only a camera not yet in the workWriteCamera list is added
                            if (workWriteCamera.Count <= 0 || !workWriteCamera.Any(x => x.Value[0].Equals(orgCamCountNum)))
                            {
                                bool bWrite = true;
                                foreach (string tKey in MainDataList.TerminalBaseList.Keys)
                                {
                                    if (TBDataList.TerminalData["BI_NODE_NO"] != tKey)
                                    {
                                        // Every other terminal is looked up in tempTDataList by
                                        // the same key, which relies on both dictionaries having
                                        // been filled from the same files.
                                        tempTerminalDataList = tempTDataList[tKey];
                                        string strOutTypeName = MainDataList.TerminalBaseList[tKey].TerminalData["BI_DEVICE_TYPE"];
                                        if (MainDataList.DeviceTypes[strOutTypeName].ItemFlag.Equals("1"))
                                        {
                                            // Only terminals whose device type has ItemFlag "1"
                                            // are compared. Any failed comparison clears bWrite
                                            // and ends the search, and the camera is then not
                                            // recorded.
                                            if (!CheckNetworkCamIp(stDataList, tempTerminalDataList.NwCameraAddressBook))
                                            {
                                                bWrite = false;
                                                break;
                                            }

                                            // The same camera registered on the other terminal must match
                                            if (tempTerminalDataList.NwCameraAddressBook.Any(x => x.Value[0].Equals(orgCamCountNum)))
                                            {
                                                // When the other terminal has the same camera, its
                                                // entry must pass IsPresenceOtherProduct. It must
                                                // also have a matching video set whose third element
                                                // equals this one. A missing video set rejects the
                                                // camera.
                                                List<string> stMasterDataList = tempTerminalDataList.NwCameraAddressBook.First(x => x.Value[0].Equals(orgCamCountNum)).Value;
                                                if (!IsPresenceOtherProduct(stDataList, stMasterDataList))
                                                {
                                                    bWrite = false;
                                                    break;
                                                }

                                                // select country networkcamera exist
                                                if (tempTerminalDataList.NwCameraVideoSet.Any(x => x.Value[0].Equals(orgCamCountNum)))
                                                {
                                                    List<string> stMasterDataList3 = tempTerminalDataList.NwCameraVideoSet.First(x => x.Value[0].Equals(orgCamCountNum)).Value;
                                                    if (strProductCountNum == stMasterDataList3[2].ToString())
                                                    {
                                                        // A fully matching terminal moves the search on to
                                                        // the next terminal.
                                                        continue;
                                                    }
                                                    else
                                                    {
                                                        bWrite = false;
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    bWrite = false;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }

                                if (bWrite)
                                {
                                    // An accepted camera is stored under the next integer key, 0,
                                    // 1, 2 and so on. Its profile key joins the first element and
                                    // the video value, so "5" with "2" gives "5&&&2". The key is
                                    // always added to workWriteProfile, but added to this type
                                    // code's dicWriteProfile list only once.
                                    List<string> intData = SSCommon.ChgNwCameraAddressBook(stDataList);
                                    workWriteCamera.Add(workWriteCamera.Count, intData);

                                    string strVideoSetKey = stDataList[0].ToString() + "&&&" + strProductCountNum;
                                    workWriteProfile.Add(strVideoSetKey);
                                    List<string> lstTemp = null;
                                    if (dicWriteProfile.ContainsKey(typeCode))
                                    {
                                        lstTemp = dicWriteProfile[typeCode];
                                    }
                                    else
                                    {
                                        lstTemp = new List<string>();
                                        dicWriteProfile.Add(typeCode, lstTemp);
                                    }
                                    if (!lstTemp.Contains(strVideoSetKey))
                                    {
                                        lstTemp.Add(strVideoSetKey);
                                    }
                                    dicWriteProfile[typeCode] = lstTemp;
                                }
                            }
                        }
                    }
                }

                // A terminal with an association key but no IPv4 or IPv6 source address has its
                // key cleared and returns without writing the association list. Otherwise the node
                // is written to the list with "1".
                if (!string.IsNullOrEmpty(TBDataList.TerminalData["BI_ASSOCIATION_KEY"]))
                {
                    // IP address 0.0.0.0 check
                    if (string.IsNullOrEmpty(SSCommon.TDataListRead(TDataList, "NE_IPV4_SRC_ADDR")) &&
                        string.IsNullOrEmpty(SSCommon.TDataListRead(TDataList, "NE_IPV6_SRC_ADDR")))
                    {
                        TBDataList.TerminalData["BI_ASSOCIATION_KEY"] = string.Empty;
                        return true;
                    }

                    // call association management file
                    SSCommon.WriteAssociationList(TBDataList.TerminalData["BI_NODE_NO"], TBDataList.TerminalData["BI_ASSOCIATION_KEY"], "1");
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                SSCommon.WriteLog("Exception::SystemRestore::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                return false;
            }

            return true;
        }
    }
}
