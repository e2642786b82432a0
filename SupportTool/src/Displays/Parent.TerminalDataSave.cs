/*
 * Saves terminal settings and refreshes the list screens for the Parent display. SaveDelayCallData
 * writes delay-transfer rows to SQLite inside a transaction by handing the old and new rows to
 * OldNewUpdate. The other save helpers rewrite entries in the TerminalDataList passed by ref:
 * contact-group dictionaries, call-target lists that are filled call by call from 1 to 8, and
 * paging-type keys. CreateMessageThread and CreateMessageCntThread close any open popup and
 * replace the worker thread kept in m_Thread. RefreshTerminalRowsDisp shows a different group of
 * rows: it calls PrepareChgDsp, which may save, discard or cancel pending edits, then rebuilds the
 * grid and reselects the terminal that was current when it was called.
 */
namespace SupportTool.Displays
{
    using System;
    using System.Collections.Generic;
    using System.Data.SQLite;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using C1.Win.C1FlexGrid;
    using DravoDex.Net.System.Data.Common;
    using QuaviLin.Entities.Setting;
    using SupportTool.Commons;
    using SupportTool.ConfigFiles;
    using SupportTool.Controls;
    using SupportTool.Dialogs;
    using SupportTool.Forms;
    using SupportTool.Ixg.ConfigFiles;
    using SupportTool.Ixg.Models;
    using SupportTool.Sql;
    using static DravoDex.Net.Application.AppCommon;

    public partial class Parent : ParentDisplay
    {
        /// <summary>
        /// 遅延通話データ保存
        /// </summary>
        /// <param name="SqlConn">DB接続インスタンス</param>
        /// <param name="touNo">棟No</param>
        /// <param name="roomNo">住戸No</param>
        /// <param name="strTermNo">端末No</param>
        /// <param name="transferKbn">転送区分</param>
        private void SaveDelayCallData(SQLiteConnection SqlConn, string touNo, string roomNo, string strTermNo, int transferKbn)
        {
            try
            {
                // All M_TERM rows are loaded and filtered in memory; FirstOrDefault gives null
                // when no row has this terminal number.
                List<M_TERM> terms = SqlConn.SelectFetchToNewInstances<M_TERM>();
                M_TERM term = terms.FirstOrDefault(x => x.TERM_NO_CD == strTermNo);

                // Every delay-transfer row is read, and only those for this terminal and this
                // transfer kind are kept as the old side passed to OldNewUpdate.
                List<T_DELAY_TRANSFER> oldTransferList = SqlConn.SelectFetchToNewInstances<T_DELAY_TRANSFER>();
                var oldCallList = oldTransferList.Where(x => x.TERM_ID == term.TERM_ID && x.TRANSFER_KBN == transferKbn).ToList();
                // The new side holds at most one row, so a terminal keeps at most one room per
                // transfer kind.
                var updCallList = new List<T_DELAY_TRANSFER>();
                // The database is touched only when there is a row to write (a building number was
                // given) or rows to replace. An empty touNo with, say, two old rows sends those
                // two rows and an empty new list to OldNewUpdate.
                if (!string.IsNullOrEmpty(touNo) || oldCallList.Any())
                {
                    if (!string.IsNullOrEmpty(touNo))
                    {
                        // First throws when no building or room matches. The room is matched on
                        // both its number and the building's TOU_ID, so the same room number under
                        // another building is never picked.
                        var tou = SystemDataList.TouList.First(x => x.TOU_NO_CD == touNo);
                        var room = SystemDataList.RoomList.First(x => x.ROOM_NO_CD == roomNo && x.TOU_ID == tou.TOU_ID);
                        updCallList.Add(new T_DELAY_TRANSFER { TERM_ID = term.TERM_ID, TRANSFER_KBN = transferKbn, ROOM_ID = room.ROOM_ID });
                    }

                    // The diff and the commit run inside the transaction callback. If OldNewUpdate
                    // throws, Commit is never reached.
                    SQLCommon.Transaction(
                        SqlConn,
                        (_, trans) =>
                        {
                            SqlConn.OldNewUpdate(
                            oldCallList,
                            updCallList);
                            trans.Commit();
                        });
                }
            }
            catch (Exception ex)
            {
                // The exception is logged, then rethrown with the original stack trace.
                Logger.Error(ex, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// DpContactGroup保存処理
        /// </summary>
        /// <param name="strSameKeyName">キー名</param>
        /// <param name="strAddWord">連呼連番</param>
        /// <param name="strValue">値</param>
        /// <param name="strReleaseType">解錠種別</param>
        /// <param name="TDataList">端末設定対象配列</param>
        private void saveDpContactGroup(string strSameKeyName, string strAddWord, string strValue, string strReleaseType, ref TerminalDataList TDataList)
        {
            try
            {
                List<string> dataList;
                // The key name selects one of the contact-group dictionaries. Any key not listed
                // here leaves TDataList unchanged.
                switch (strSameKeyName)
                {
                    case "CA_DP_CONTACT_GROUP01_VER3":
                        // Any entry already stored for this call number is removed first. An empty
                        // value therefore clears the slot, and a non-empty value replaces the old
                        // entry.
                        if (TDataList.DpContactGroup1.ContainsKey(strAddWord))
                        {
                            TDataList.DpContactGroup1.Remove(strAddWord);
                        }

                        if (!string.IsNullOrEmpty(strValue))
                        {
                            dataList = new List<string>();
                            // Each entry is a two-item list. Value "3" is stored as ["1","1"], and
                            // any other value v as [v, ""], so "2" becomes ["2",""].
                            if (strValue == "3")
                            {
                                dataList.Add("1");
                                dataList.Add("1");
                            }
                            else
                            {
                                dataList.Add(strValue);
                                dataList.Add(string.Empty);
                            }

                            TDataList.DpContactGroup1.Add(strAddWord, dataList);
                        }

                        break;
                    // Groups 02 to 09 follow the same remove-then-add steps and the same "3"
                    // encoding, each on its own dictionary.
                    case "CA_DP_CONTACT_GROUP02_VER3":
                        if (TDataList.DpContactGroup2.ContainsKey(strAddWord))
                        {
                            TDataList.DpContactGroup2.Remove(strAddWord);
                        }

                        if (!string.IsNullOrEmpty(strValue))
                        {
                            dataList = new List<string>();
                            if (strValue == "3")
                            {
                                dataList.Add("1");
                                dataList.Add("1");
                            }
                            else
                            {
                                dataList.Add(strValue);
                                dataList.Add(string.Empty);
                            }

                            TDataList.DpContactGroup2.Add(strAddWord, dataList);
                        }

                        break;
                    case "CA_DP_CONTACT_GROUP03_VER3":
                        if (TDataList.DpContactGroup3.ContainsKey(strAddWord))
                        {
                            TDataList.DpContactGroup3.Remove(strAddWord);
                        }

                        if (!string.IsNullOrEmpty(strValue))
                        {
                            dataList = new List<string>();
                            if (strValue == "3")
                            {
                                dataList.Add("1");
                                dataList.Add("1");
                            }
                            else
                            {
                                dataList.Add(strValue);
                                dataList.Add(string.Empty);
                            }

                            TDataList.DpContactGroup3.Add(strAddWord, dataList);
                        }

                        break;
                    case "CA_DP_CONTACT_GROUP04_VER3":
                        if (TDataList.DpContactGroup4.ContainsKey(strAddWord))
                        {
                            TDataList.DpContactGroup4.Remove(strAddWord);
                        }

                        if (!string.IsNullOrEmpty(strValue))
                        {
                            dataList = new List<string>();
                            if (strValue == "3")
                            {
                                dataList.Add("1");
                                dataList.Add("1");
                            }
                            else
                            {
                                dataList.Add(strValue);
                                dataList.Add(string.Empty);
                            }

                            TDataList.DpContactGroup4.Add(strAddWord, dataList);
                        }

                        break;
                    case "CA_DP_CONTACT_GROUP05_VER3":
                        if (TDataList.DpContactGroup5.ContainsKey(strAddWord))
                        {
                            TDataList.DpContactGroup5.Remove(strAddWord);
                        }

                        if (!string.IsNullOrEmpty(strValue))
                        {
                            dataList = new List<string>();
                            if (strValue == "3")
                            {
                                dataList.Add("1");
                                dataList.Add("1");
                            }
                            else
                            {
                                dataList.Add(strValue);
                                dataList.Add(string.Empty);
                            }

                            TDataList.DpContactGroup5.Add(strAddWord, dataList);
                        }

                        break;
                    case "CA_DP_CONTACT_GROUP06_VER3":
                        if (TDataList.DpContactGroup6.ContainsKey(strAddWord))
                        {
                            TDataList.DpContactGroup6.Remove(strAddWord);
                        }

                        if (!string.IsNullOrEmpty(strValue))
                        {
                            dataList = new List<string>();
                            if (strValue == "3")
                            {
                                dataList.Add("1");
                                dataList.Add("1");
                            }
                            else
                            {
                                dataList.Add(strValue);
                                dataList.Add(string.Empty);
                            }

                            TDataList.DpContactGroup6.Add(strAddWord, dataList);
                        }

                        break;
                    case "CA_DP_CONTACT_GROUP07_VER3":
                        if (TDataList.DpContactGroup7.ContainsKey(strAddWord))
                        {
                            TDataList.DpContactGroup7.Remove(strAddWord);
                        }

                        if (!string.IsNullOrEmpty(strValue))
                        {
                            dataList = new List<string>();
                            if (strValue == "3")
                            {
                                dataList.Add("1");
                                dataList.Add("1");
                            }
                            else
                            {
                                dataList.Add(strValue);
                                dataList.Add(string.Empty);
                            }

                            TDataList.DpContactGroup7.Add(strAddWord, dataList);
                        }

                        break;
                    case "CA_DP_CONTACT_GROUP08_VER3":
                        if (TDataList.DpContactGroup8.ContainsKey(strAddWord))
                        {
                            TDataList.DpContactGroup8.Remove(strAddWord);
                        }

                        if (!string.IsNullOrEmpty(strValue))
                        {
                            dataList = new List<string>();
                            if (strValue == "3")
                            {
                                dataList.Add("1");
                                dataList.Add("1");
                            }
                            else
                            {
                                dataList.Add(strValue);
                                dataList.Add(string.Empty);
                            }

                            TDataList.DpContactGroup8.Add(strAddWord, dataList);
                        }

                        break;
                    case "CA_DP_CONTACT_GROUP09_VER3":
                        if (TDataList.DpContactGroup9.ContainsKey(strAddWord))
                        {
                            TDataList.DpContactGroup9.Remove(strAddWord);
                        }

                        if (!string.IsNullOrEmpty(strValue))
                        {
                            dataList = new List<string>();
                            if (strValue == "3")
                            {
                                dataList.Add("1");
                                dataList.Add("1");
                            }
                            else
                            {
                                dataList.Add(strValue);
                                dataList.Add(string.Empty);
                            }

                            TDataList.DpContactGroup9.Add(strAddWord, dataList);
                        }

                        break;
                    case "CA_DP_CONTACT_GROUP10_VER3":
                        // For group 10 the release type chooses the target. "IX" writes to
                        // ContactCallDoor_NewIX2, any other type writes to DpContactGroup10, and
                        // both use the same value encoding.
                        if ("IX" == strReleaseType)
                        {
                            if (TDataList.ContactCallDoor_NewIX2.ContainsKey(strAddWord))
                            {
                                TDataList.ContactCallDoor_NewIX2.Remove(strAddWord);
                            }

                            if (!string.IsNullOrEmpty(strValue))
                            {
                                dataList = new List<string>();
                                if (strValue == "3")
                                {
                                    dataList.Add("1");
                                    dataList.Add("1");
                                }
                                else
                                {
                                    dataList.Add(strValue);
                                    dataList.Add(string.Empty);
                                }

                                TDataList.ContactCallDoor_NewIX2.Add(strAddWord, dataList);
                            }
                        }
                        else
                        {
                            if (TDataList.DpContactGroup10.ContainsKey(strAddWord))
                            {
                                TDataList.DpContactGroup10.Remove(strAddWord);
                            }

                            if (!string.IsNullOrEmpty(strValue))
                            {
                                dataList = new List<string>();
                                if (strValue == "3")
                                {
                                    dataList.Add("1");
                                    dataList.Add("1");
                                }
                                else
                                {
                                    dataList.Add(strValue);
                                    dataList.Add(string.Empty);
                                }

                                TDataList.DpContactGroup10.Add(strAddWord, dataList);
                            }
                        }

                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
                // Exceptions pass to the caller unchanged.
                throw;
            }
        }

        /// <summary>
        /// コール先変更時間保存処理
        /// </summary>
        /// <param name="strAddWord">連呼連番</param>
        /// <param name="strGroupNo">コール先No</param>
        /// <param name="strPriority">優先順位</param>
        /// <param name="TDataList">端末設定対象配列</param>
        private void SaveCallTimerChg(string strAddWord, string strGroupNo, string strPriority, ref TerminalDataList TDataList)
        {
            try
            {
                // The call number has its underscores removed before parsing, so "_3" becomes 3.
                int intAddWord = 0;
                if (!string.IsNullOrEmpty(strAddWord))
                {
                    intAddWord = SSCommon.TryParseInt32(strAddWord.Replace("_", string.Empty));
                    // Only call numbers 1 to 8 go on. An empty string or any parsed result outside
                    // that range returns without touching CallTimerChg.
                    if (1 <= intAddWord && 8 >= intAddWord)
                    {
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }

                // Call 1 empties the list, so calls are expected in order 1 to 8 to build a fresh
                // list of up to eight entries.
                if (intAddWord == 1)
                {
                    TDataList.CallTimerChg.Clear();
                }

                // An empty group number adds nothing, so the list can be shorter than the current
                // call number.
                if (!string.IsNullOrEmpty(strGroupNo))
                {
                    string priority = strPriority;
                    // A priority of "0" is stored as an empty priority.
                    if ("0" == priority)
                    {
                        priority = string.Empty;
                    }

                    // Entries are stored as group + "&&&" + priority; group "12" with priority "2"
                    // gives "12&&&2".
                    TDataList.CallTimerChg.Add(strGroupNo + "&&&" + priority);
                }

                // At call 8 the list is padded to eight entries with "&&&1". Five entries get
                // three pads, and a list that already has eight or more is left as it is.
                if (intAddWord == 8)
                {
                    for (int i = TDataList.CallTimerChg.Count; i < 8; i++)
                    {
                        TDataList.CallTimerChg.Add("&&&1");
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 接点入力コール先変更時間保存処理
        /// </summary>
        /// <param name="strContactInputNo">接点入力番号</param>
        /// <param name="strAddWord">連呼連番</param>
        /// <param name="strGroupNo">コール先No</param>
        /// <param name="strPriority">優先順位</param>
        /// <param name="TDataList">端末設定対象配列</param>
        private void SaveContactInputTimerChgData(string strContactInputNo, string strAddWord, string strGroupNo, string strPriority, ref TerminalDataList TDataList)
        {
            try
            {
                int intContactInputNo = 0;
                int intAddWord = 0;

                // 接点入力番号変換
                intContactInputNo = SSCommon.TryParseInt32(strContactInputNo);
                // Contact input numbers outside 1 to CALL_SEND_CONTACT_INPUT_MAX return without
                // changes, which also keeps the index below within that range.
                if (1 > intContactInputNo || SSConst.CALL_SEND_CONTACT_INPUT_MAX < intContactInputNo)
                {
                    return;
                }

                if (!string.IsNullOrEmpty(strAddWord))
                {
                    // The call number is parsed and range-checked the same way as in
                    // SaveCallTimerChg: underscores are removed and only 1 to 8 is accepted.
                    intAddWord = SSCommon.TryParseInt32(strAddWord.Replace("_", string.Empty));
                    if (1 <= intAddWord && 8 >= intAddWord)
                    {
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }

                // 送信用配列
                List<string> listContactInputTimerChg = TDataList.ContactInputTimerChg[intContactInputNo];

                // コール1の場合、配列をクリアにする。
                if (intAddWord == 1)
                {
                    // The list is taken from TDataList by reference, so clearing and adding here
                    // change the stored list for this contact input.
                    listContactInputTimerChg.Clear();
                }

                // An empty group number adds nothing. Priority "0" becomes an empty priority
                // before the "group&&&priority" string is built.
                if (!string.IsNullOrEmpty(strGroupNo))
                {
                    string priority = strPriority;
                    if ("0" == priority)
                    {
                        priority = string.Empty;
                    }

                    listContactInputTimerChg.Add(strGroupNo + "&&&" + priority);
                }

                // コール8の場合、配列の要素数が8になるまで繰り返す。
                if (intAddWord == 8)
                {
                    // Padding runs only at call 8. Contact input 6 is filled with "&&&3" and every
                    // other input with "&&&1"; input 6 with six entries gets two "&&&3" pads.
                    for (int i = listContactInputTimerChg.Count; i < 8; i++)
                    {
                        if (intContactInputNo == 6)
                        {
                            listContactInputTimerChg.Add("&&&3");
                        }
                        else
                        {
                            listContactInputTimerChg.Add("&&&1");
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 外部接点入力種別更新処理
        /// </summary>
        /// <param name="SqlConn">DB接続インスタンス</param>
        /// <param name="strTermNo">端末No</param>
        /// <param name="strKeyName">キー名</param>
        /// <param name="strValue">値</param>
        /// <param name="TDataList">端末設定対象配列</param>
        [SuppressMessage("Usage", "CA2200:スタック トレースを保持して再属", Justification = "<保留中>")]
        private void UpdatePaPagingTypeData(SQLiteConnection SqlConn, string strTermNo, string strKeyName, string strValue, ref TerminalDataList TDataList)
        {
            try
            {
                // Only usage values "4", "5" and "6" affect the paging type. Any other value
                // returns at once.
                if (!strValue.Equals("4") && !strValue.Equals("5") && !strValue.Equals("6"))
                {
                    return;
                }

                string strTarget = "";
                string strPagingType = "";
                string strPagingTou = "";
                // The contact-input key picks the matching PA_CONTACT_INPUTn entries. The target
                // and building are read as values, while strPagingType holds the key name that is
                // written below. Unlisted keys leave all three as empty strings.
                switch (strKeyName)
                {
                    case "CU_CONTACT_INPUT_1_USAGE_VER3":
                        strTarget = SSCommon.TDataListRead(TDataList, "PA_CONTACT_INPUT1_DST_TARGET");
                        strPagingType = "PA_CONTACT_INPUT1_DST_PAGING_TYPE";
                        strPagingTou = SSCommon.TDataListRead(TDataList, "PA_CONTACT_INPUT1_DST_TOU");
                        break;
                    case "CU_CONTACT_INPUT_2_USAGE_VER3":
                        strTarget = SSCommon.TDataListRead(TDataList, "PA_CONTACT_INPUT2_DST_TARGET");
                        strPagingType = "PA_CONTACT_INPUT2_DST_PAGING_TYPE";
                        strPagingTou = SSCommon.TDataListRead(TDataList, "PA_CONTACT_INPUT2_DST_TOU");
                        break;
                    case "CU_CONTACT_INPUT_3_USAGE_VER3":
                        strTarget = SSCommon.TDataListRead(TDataList, "PA_CONTACT_INPUT3_DST_TARGET");
                        strPagingType = "PA_CONTACT_INPUT3_DST_PAGING_TYPE";
                        strPagingTou = SSCommon.TDataListRead(TDataList, "PA_CONTACT_INPUT3_DST_TOU");
                        break;
                    case "CU_CONTACT_INPUT_4_USAGE_VER3":
                        strTarget = SSCommon.TDataListRead(TDataList, "PA_CONTACT_INPUT4_DST_TARGET");
                        strPagingType = "PA_CONTACT_INPUT4_DST_PAGING_TYPE";
                        strPagingTou = SSCommon.TDataListRead(TDataList, "PA_CONTACT_INPUT4_DST_TOU");
                        break;
                    default:
                        break;
                }

                switch (strValue)
                {
                    case "4":
                        // Value "4" looks up the terminal with a parameterized query; First throws
                        // if no terminal has this number. The paging type is changed to
                        // TryParseString(2) only when PagingCommon reports the paging count is
                        // over its maximum, and otherwise stays as it is.
                        var term = SqlConn.SelectFetchToNewInstances<M_TERM>("TERM_NO_CD=@TermNoCd", null, null, new SQLiteParameter("@TermNoCd", strTermNo))
                            .First();
                        bool bflg = PagingCommon.IsOverMaxExternalInputPagingCnt(SqlConn, term, strTarget, strPagingTou);
                        if (bflg == true)
                        {
                            SSCommon.TDataListWrite(ref TDataList, strPagingType, SSCommon.TryParseString(2));
                        }

                        break;
                    case "5":
                        // Values "5" and "6" always set the paging type to TryParseString(1),
                        // without a database check.
                        SSCommon.TDataListWrite(ref TDataList, strPagingType, SSCommon.TryParseString(1));
                        break;
                    case "6":
                        SSCommon.TDataListWrite(ref TDataList, strPagingType, SSCommon.TryParseString(1));
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged, then rethrown as is.
                Logger.Error(ex, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// 端末更新中ポップアップメッセージ表示
        /// </summary>
        /// <param name="objMsg">表示メッセージ</param>
        private void CreateMessageThread(object[] objMsg)
        {
            try
            {
                // A null message is only logged and is still passed on to the new thread.
                if (objMsg == null)
                {
                    SSCommon.WriteLog("Debug::Parent::" + MethodBase.GetCurrentMethod().Name + "::objMsg = null");
                }

                // 【注意】単体、複数チェック処理、リストが同時に起動した場合にスレッドが1つしか作成できないので、
                // 10タブの6以降の表示が不安定です。
                // デリゲートで親スレッドを Invoke して、子スレットの処理を止めれば、表示してくれます。
                if (SSCommon.g_MsgForm != null)
                {
                    // When the open popup belongs to another thread, g_EndFormFlag is set and
                    // EndMsgForm runs through this form's Invoke, which waits until EndMsgForm
                    // returns. Otherwise EndMsgForm is called directly.
                    if (SSCommon.g_MsgForm.InvokeRequired)
                    {
                        SSCommon.g_EndFormFlag = true;
                        Invoke(new EndMsgFormDelegate(EndMsgForm));
                    }
                    else
                    {
                        EndMsgForm();
                    }
                }

                try
                {
                    // A previous message thread that is still running is made a background thread
                    // and aborted, and the reference is dropped in either case, so m_Thread tracks
                    // only one message thread.
                    if (m_Thread != null)
                    {
                        if (m_Thread.IsAlive)
                        {
                            // 強制終了
                            m_Thread.IsBackground = true;
                            m_Thread.Abort();
                        }

                        m_Thread = null;
                    }
                }
                catch (ThreadStateException ex)
                {
                    // Any failure while stopping the old thread is logged and not rethrown, so a
                    // new popup thread is still started.
                    m_Thread = null;
                    SSCommon.WriteLog("ThreadStateException::Parent::" + MethodBase.GetCurrentMethod().Name + "::NoThrow::" + ex);
                }
                catch (Exception ex)
                {
                    SSCommon.WriteLog("Exception::Parent::" + MethodBase.GetCurrentMethod().Name + "::NoThrow::" + ex);
                }

                /* スレッド起動 */
                m_Thread = new Thread(SSCommon.MsgForm);
                m_Thread.Start(objMsg);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 端末更新中ポップアップメッセージ表示
        /// </summary>
        /// <param name="objMsg">表示メッセージ</param>
        private void CreateMessageCntThread(object[] objMsg)
        {
            try
            {
                if (objMsg == null)
                {
                    SSCommon.WriteLog("Debug::Parent::" + MethodBase.GetCurrentMethod().Name + "::objMsg = null");
                }

                // 【注意】単体、複数チェック処理、リストが同時に起動した場合にスレッドが1つしか作成できないので、
                // 10タブの6以降の表示が不安定です。
                // デリゲートで親スレッドを Invoke して、子スレットの処理を止めれば、表示してくれます。
                if (SSCommon.g_MsgForm != null)
                {
                    // The open popup is closed the same way as in CreateMessageThread, through
                    // Invoke when it belongs to another thread and directly otherwise.
                    if (SSCommon.g_MsgForm.InvokeRequired)
                    {
                        SSCommon.g_EndFormFlag = true;
                        Invoke(new EndMsgFormDelegate(EndMsgForm));
                    }
                    else
                    {
                        EndMsgForm();
                    }
                }

                try
                {
                    // The old thread is stopped as in CreateMessageThread. Only
                    // ThreadStateException is caught here, so any other exception from this step
                    // reaches the outer catch and is rethrown, and no new thread starts.
                    if (m_Thread != null)
                    {
                        if (m_Thread.IsAlive)
                        {
                            // 強制終了
                            m_Thread.IsBackground = true;
                            m_Thread.Abort();
                        }

                        m_Thread = null;
                    }
                }
                catch (ThreadStateException ex)
                {
                    m_Thread = null;
                    SSCommon.WriteLog("ThreadStateException::Parent::" + MethodBase.GetCurrentMethod().Name + "::NoThrow::" + ex);
                }

                /* スレッド起動 */
                m_Thread = new Thread(SSCommon.MsgFormCnt);
                m_Thread.Start(objMsg);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 開いているリストを更新します。
        /// </summary>
        /// <param name="SqlConn">DB接続インスタンス</param>
        public void RefreshTerminalBaseGridRowsDisp(SQLiteConnection SqlConn)
        {
            try
            {
                // Only the first MDI child is refreshed. With no child open, indexing MdiChildren
                // throws.
                Form cForm = MdiChildren[0];

                // Types are compared for exact equality, so a subclass of any listed form would
                // not match and would reach the log branch at the end.
                if (cForm.GetType().Equals(typeof(ListVideoSetting)))
                {
                    // video 表示数変更
                    ((ListVideoSetting)cForm).DispChange(SqlConn);
                }
                else if (cForm.GetType().Equals(typeof(ListAudioSetting)))
                {
                    // 音声設定表示数変更
                    ((ListAudioSetting)cForm).DispChange(SqlConn);
                }
                else if (cForm.GetType().Equals(typeof(ListUserSound)))
                {
                    // ユーザー音声設定表示数変更
                    ((ListUserSound)cForm).DisplayMemory(SqlConn);
                }
                else if (cForm.GetType().Equals(typeof(ListContactOutput)))
                {
                    // 接点出力設定表示数変更
                    ((ListContactOutput)cForm).DispChange(SqlConn);
                }
                else if (cForm.GetType().Equals(typeof(ListDoorphoneContactGroup)))
                {
                    // ドアホン宛先設定メイン表示数変更
                    ((ListDoorphoneContactGroup)cForm).DispChange(SqlConn);
                }
                else if (cForm.GetType().Equals(typeof(ListCallSend)))
                {
                    // 外部接点コール送信設定表示数変更
                    ((ListCallSend)cForm).DispChange(SqlConn);
                }
                else if (cForm.GetType().Equals(typeof(ListCallToneRegist)))
                {
                    // コール音登録表示数変更
                    ((ListCallToneRegist)cForm).RefreshTerminalRowsDisp(SqlConn);
                }
                else if (cForm.GetType().Equals(typeof(ListNwCameraEvent)))
                {
                    ((ListNwCameraEvent)cForm).RefreshTerminalRowsDisp(SqlConn);
                }
                else if (cForm.GetType().Equals(typeof(ListRecordingSetting)))
                {
                    ((ListRecordingSetting)cForm).DispChange(SqlConn);
                }
                else if (cForm.GetType().Equals(typeof(ListMonitoring)))
                {
                    ((ListMonitoring)cForm).RefreshTerminalRowsDisp(SqlConn);
                }
                else if (cForm.GetType().Equals(typeof(ListUnlockSetting)))
                {
                    ((ListUnlockSetting)cForm).DispChange(SqlConn);
                }
                else if (cForm.GetType().Equals(typeof(ListChimeSetting)))
                {
                    ((ListChimeSetting)cForm).DispChange(SqlConn);
                }
                else if (cForm.GetType().Equals(typeof(ListScheduleTransfer)))
                {
                    ((ListScheduleTransfer)cForm).DispChange(SqlConn);
                }
                else if (cForm.GetType().Equals(typeof(ListSpeedDialBtn)))
                {
                    ((ListSpeedDialBtn)cForm).DispChange(SqlConn);
                }
                else if (cForm.GetType().Equals(typeof(ListSoundSetting)))
                {
                    ((ListSoundSetting)cForm).DispChange(SqlConn);
                }
                else if (cForm.GetType().Equals(typeof(ListAddressCreate)))
                {
                    ((ListAddressCreate)cForm).RefreshTerminalRowsDisp(SqlConn);
                }
                else if (cForm.GetType().Equals(typeof(ListNetworkCameraAddressCreate)))
                {
                    ((ListNetworkCameraAddressCreate)cForm).RefreshTerminalRowsDisp(SqlConn);
                }
                else if (cForm.GetType().Equals(typeof(ListGroupCreate)))
                {
                    ((ListGroupCreate)cForm).DispChange(SqlConn);
                }
                else if (cForm.GetType().Equals(typeof(ListAllPaging)))
                {
                    ((ListAllPaging)cForm).RefreshTerminalRowsDisp(SqlConn);
                }
                else if (cForm.GetType().Equals(typeof(ListSIFSetting)))
                {
                    ((ListSIFSetting)cForm).DispChange(SqlConn);
                }
                else
                {
                    // A form type with no refresh handler is only logged, and the method returns
                    // normally.
                    SSCommon.WriteLog("Error::Parent::" + MethodBase.GetCurrentMethod().Name + "::cForm.GetType()=[" + cForm.GetType() + "] Button Event Nothing");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 前処理（▲▼表示切替時等）
        /// </summary>
        /// <param name="SqlConn">DB接続インスタンス</param>
        /// <returns>True:正常終了、False:異常終了（編集中の場合に、他のタブに切り替えようとして中止を選択したとき等）</returns>
        public bool PrepareChgDsp(SQLiteConnection SqlConn)
        {
            try
            {
                // The result stays true unless the user cancels or the save fails.
                bool bExecComplateFlag = true;

                /* 共通ヘルプ画面起動中なら、閉じる */
                if (SSCommon.frmHelp != null)
                {
                    // An open common help window is closed before pending edits are checked.
                    SSCommon.frmHelp.Close();
                }

                /* 編集チェック */
                if (SSCommon.g_EditFlag)
                {
                    // The prompt appears only when g_EditFlag is set; otherwise the method returns
                    // true at once.
                    string message = MessageCommon.MsgEdit;
                    MessageBoxButtons buttons = MessageBoxButtons.YesNoCancel;

                    switch (SSCommon.MessageQuestion(message, true, buttons))
                    {
                        // Yes saves, and the result of IsSaveExec becomes the return value, so a
                        // failed save also stops the caller.
                        case DialogResult.Yes:
                            {
                                /* 編集中なら保存実行 */
                                bExecComplateFlag = IsSaveExec(SqlConn);
                                break;
                            }

                        // No discards the edits by clearing the flag, and the caller continues.
                        case DialogResult.No:
                            {
                                /* 編集クリア後、処理を継続 */
                                SSCommon.g_EditFlag = false;
                                break;
                            }

                        // Cancel returns false so the caller stops without switching.
                        case DialogResult.Cancel:
                            {
                                /* 処理を抜ける */
                                bExecComplateFlag = false;
                                break;
                            }

                        // Any other dialog result keeps the true result.
                        default:
                            {
                                break;
                            }
                    }
                }

                return bExecComplateFlag;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// ▲▼、上下スクロールにより、表示をグループごとに切り替える.
        /// </summary>
        /// <param name="SqlConn">DB接続インスタンス</param>
        /// <param name="kind">表示切替イベント区分</param>
        /// <param name="TermRowsNo">小画面▲▼チェック結果、切替先端末No</param>
        /// <param name="tsSelect">SS共通関数、リストメイン画面区分</param>
        /// <param name="maxTerms">リストが扱える最大表示数</param>
        /// <param name="strItem">特殊な表示切替がある画面で使用する表示切替項目</param>
        public void RefreshTerminalRowsDisp(SQLiteConnection SqlConn, SSCommon.SelectButton kind, string TermRowsNo, SSConst.MainPanel tsSelect, int maxTerms, string strItem = null)
        {
            try
            {
                bool bMaxFlag = false;

                // 呼出し元
                string sSaveTermName = string.Empty;
                // The grid is found by its control name on the first MDI child. A form without a
                // "gdSysConf" control gives null, and the method returns without doing anything.
                SystemConfigGrid gdSysConf = (SystemConfigGrid)MdiChildren[0].Controls["gdSysConf"];

                if (gdSysConf == null)
                {
                    return;
                }

                /* リストイベントで使用する変数を初期化 */
                SSCommon.SetDefaultNode();

                /* 単体画面から戻るボタンが押された時 */
                if (kind == SSCommon.SelectButton.Disp)
                {
                    /* 単体画面から戻る処理 */
                    if (!gdSysConf.ChangeRowVisible(SqlConn, TermRowsNo))
                    {
                        // 何もせずに終了
                        return;
                    }
                }

                /* 編集中かチェック */
                if (!PrepareChgDsp(SqlConn))
                {
                    // 何もせずに終了
                    return;
                }

                //表示切替の際フィルタ解除
                _ChildDisplayGridClearFilter(MdiChildren[0] as ChildDisplay);

                // The steps above run in a fixed order: when returning from the single screen,
                // ChangeRowVisible must succeed, then PrepareChgDsp must allow the switch, and
                // only then is the grid filter cleared. Prev and Next then move the visible group
                // of rows within maxTerms.
                switch (kind)
                {
                    case SSCommon.SelectButton.Prev:
                        bMaxFlag = SSCommon.ChangeRowsVisible(SqlConn, false, maxTerms);
                        break;
                    case SSCommon.SelectButton.Next:
                        bMaxFlag = SSCommon.ChangeRowsVisible(SqlConn, true, maxTerms);
                        break;
                    // Any other kind, including Disp, leaves bMaxFlag false, so the grid is still
                    // redrawn below.
                    default:
                        break;
                }

                // A true result from ChangeRowsVisible skips the whole redraw, including the
                // switching message.
                if (!bMaxFlag)
                {
                    /* 設定対象が超え -> メッセージ表示 */
                    CreateDispChangeMessage();

                    /* 端末NoＩＤ取得 */
                    sSaveTermName = SSCommon.g_TerminalNumber;

                    /* RowsNo正常変更の場合、表示切替 -> IsSetGridData関数 移動 */
                    gdSysConf.IsSetGridData(SqlConn, SSCommon.g_NextSelectTag, SSCommon.g_NextSelectName);

                    // The current terminal number is saved before IsSetGridData rebuilds the grid
                    // and written back afterwards. The row search below therefore looks for the
                    // terminal that was current on entry.
                    string sName = string.Empty;
                    // Only the paging, contact-input and toilet-notice panels pass strItem on to
                    // SwitchColVisible.
                    if (tsSelect == SSConst.MainPanel.PagingSetting
                        || tsSelect == SSConst.MainPanel.ListContactInput
                        || tsSelect == SSConst.MainPanel.ListToiletNotice)
                    {
                        gdSysConf.SwitchColVisible(SSCommon.g_NextSelectName, ref sName, strItem);
                    }
                    else
                    {
                        gdSysConf.SwitchColVisible(SSCommon.g_NextSelectName, ref sName);
                    }

                    // 最終行が非表示になるので、表示
                    gdSysConf.SwitchRowVisible(false, SSCommon.g_NextSelectTag, SSCommon.g_NextSelectName);

                    // 子機HB端末No入力欄使用可否
                    if ((SSCommon.g_NextSelectTag == "BI") && (SSCommon.g_NextSelectName == "BI_NODE_NO"))
                    {
                        // The user name entry is enabled only when the next selection is tag "BI"
                        // with column "BI_NODE_NO", and disabled for every other column.
                        gdSysConf.UserNameRegistEnabled(SqlConn, true);
                    }
                    else
                    {
                        gdSysConf.UserNameRegistEnabled(SqlConn, false);
                    }

                    string strTermName = string.Empty;

                    // 端末NoＩＤ復旧
                    SSCommon.g_TerminalNumber = sSaveTermName;

                    // The device type label is set from the restored terminal number before the
                    // row is selected.
                    SetDeviceTypeLabel(SSCommon.g_TerminalNumber);

                    // カーソル移動
                    for (int intRowsCntn = gdSysConf.Rows.Fixed; intRowsCntn < gdSysConf.Rows.Count; intRowsCntn++)
                    {
                        // Rows are scanned from the first non-fixed row, comparing each row's
                        // BI_NODE_NO text with the terminal number.
                        strTermName = SSCommon.TryParseString(gdSysConf.GetData(intRowsCntn, "BI_NODE_NO"));

                        /* 位置情報のある行を表示 */
                        if (SSCommon.g_TerminalNumber == strTermName)
                        {
                            // The first matching row is selected at column 1 and scrolled into
                            // view. If no row matches, the selection is left as it was.
                            gdSysConf.Select(intRowsCntn, 1, show: true);
                            break;
                        }
                    }

                    // The switching message opened by CreateDispChangeMessage is closed once the
                    // grid has been redrawn.
                    EndDispChangeMessage();
                }
            }
            catch (Exception ex)
            {
                /* SS共通：障害エラーメッセージ表示 */
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                // An error message naming this type and method is shown first, then the exception
                // is rethrown.
                throw;
            }
        }
    }
}
