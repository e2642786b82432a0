/*
 * Checks the edited rows of the schedule transfer grid gdBase before they are saved. It goes one
 * terminal row at a time and stops at the first problem. For each visible row flagged EDIT_ROW, it
 * loads that terminal's stored transfer schedules and address book through SqlConn. It then checks
 * the transfer-type column and walks the destination columns in groups of ten, driven by the
 * m_aryMidListSch column-name arrays. Each destination number is checked against the MainDataList
 * terminal lists, the Device capability tests, the registered IP addresses and the terminal's own
 * address book. On the first failure it puts the message in strMsg, scrolls to the cell, paints it
 * with the error colour and returns false; otherwise it returns true.
 */
#region using

using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using QuaviLin.Commons;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Forms;
using SupportTool.Ixg.Models;

#endregion

namespace SupportTool.Displays
{
    // スケジュール転送先一覧画面クラス
    public partial class ListScheduleTransfer : ChildDisplay
    {
        // ﾀｰﾐﾅﾙ･PC･ｽﾏｰﾄﾌｫﾝのｽｹｼﾞｭｰﾙ転送ｴﾗｰﾁｪｯｸ
        private bool ErrCheckScheduleTransfer(SQLiteConnection SqlConn, ref string strMsg)
        {
            // Stays false until the whole row loop has finished. Every early return hands back
            // this false value, so only the assignment after the loop makes the result true.
            var loRetc = false;

            // The catch only logs. Any exception raised during the checks is reported through
            // SSCommon.MessageError and then rethrown, so the caller never sees it as a false
            // return.
            try
            {
                // Used as a "something acceptable was found" flag in two phases. First it records
                // whether a row has any schedule at all; then, for each destination group, whether
                // the required-field rule is met. It is reset before each use.
                var lbSameTime = false;
                var strNo = string.Empty;
                var strDvType = string.Empty;
                var strDevTypeName = string.Empty;
                // A fresh dictionary is created for every row before being filled from the
                // database, so one terminal's address book never carries over to the next row.
                Dictionary<string, List<string>> dicAddressBook = null;
                var iLoop = 0;
                var strUpdateDestination = string.Empty;
                var strTransMobileNodeNo = string.Empty;
                var strTransReNodeNo = string.Empty;
                var strTransReTouNo = string.Empty;
                var strWeeklySH = string.Empty;
                var strWeeklySM = string.Empty;
                var strWeeklyEH = string.Empty;
                var strWeeklyEM = string.Empty;
                var iDt = 0;
                var iIndex = 0;
                var strKeyName = string.Empty;
                // Supplies IsInputItem and IsRegisteredIpAddress for the destination checks; one
                // instance serves every row.
                var errChkCommon = new ErrChkCommon();
                // Holds the node-column numbers of the current group that passed every check. It
                // serves as the duplicate list, and its count feeds the ten-target check and the
                // required-field rule. It is cleared for each group.
                var dtIpList = new List<string>();
                // Pass flag for the value being checked. A failing check sets it false along with
                // strMsg, and the later checks are skipped while it is false, so the first failing
                // check decides the message.
                var loIpTerminal = true;
                // Counts IP-type destinations within one group of ten node columns; the second
                // counted destination is rejected. The counter is reset for each group.
                var liIpCount = 0;
                var strData = string.Empty;
                var strTransferType = string.Empty;

                // データチェック
                for (int iRow = 5; iRow < gdBase.Rows.Count; iRow++)
                {
                    // Scanning starts at grid row 5, so rows above it are never checked. Only rows
                    // that are visible and whose EDIT_ROW cell parses to true are validated;
                    // hidden or unedited rows pass without any check.
                    if (gdBase.Rows[iRow].Visible &&
                        SSCommon.TryParseBoolean(gdBase.GetData(iRow, "EDIT_ROW")))
                    {
                        // ﾀｰﾐﾅﾙ番号取得
                        strNo = SSCommon.TryParseString(gdBase.GetData(iRow, "BI_NODE_NO"));

                        // 機器種別、機種を求める
                        strDvType = MainDataList.TerminalBaseList[strNo].TerminalData["BI_DEVICE_TYPE"];
                        // The row terminal's device type is mapped to its KeyName. That name
                        // drives every Device capability test below and the IX-MV7/IX-SOFT test
                        // near the end.
                        strKeyName = MainDataList.DeviceTypes[strDvType].KeyName;

                        // ﾀｰﾐﾅﾙ毎の情報取得
                        ConfigFiles.TerminalDataList dataTer = null;
                        // dataTer is initialised and then loaded from SqlConn for this terminal.
                        // Its TransferWeeklySched and TransferIndividualSched are read in the
                        // schedule-presence check, and its AddressBook in the destination checks.
                        SSCommon.SettingDataInit(ref dataTer);
                        SSCommon.IsDBDataMinimumRead(SqlConn, strNo, ref dataTer, "TS_CALL_REPORT_TRANSFER");
                        dicAddressBook = new Dictionary<string, List<string>>();
                        // The address book is read separately and attached to dataTer. Its keys
                        // are the destination numbers looked up in the address-book checks, and
                        // element 1 of each value list is compared with "1" in the IP count check.
                        SSCommon.DBAddressBookDataRead(SqlConn, strNo, ref dicAddressBook);
                        dataTer.AddressBook = dicAddressBook;

                        // 転送先種類取得
                        strTransferType = SSCommon.TryParseString(gdBase.GetData(iRow, "TS_CALL_REPORT_TRANSFER"));

                        // 複数転送先表示(クォートスイッチ型番等)以外で個別転送がONの時
                        if (Device.CanMultipleTransferTargetsToDisplay(strKeyName) == false)
                        {
                            // For a single-target device, transfer type "1" needs a destination in
                            // grid column 11. strTransferType is overwritten with that cell's
                            // value only so it can be tested for emptiness.
                            if (strTransferType == "1")
                            {
                                // ﾓﾊﾞｲﾙ端末列より転送先が設定していなかったらｼﾞｬﾝﾌﾟ
                                strTransferType = SSCommon.TryParseString(gdBase.GetData(iRow, 11));
                                if (string.IsNullOrEmpty(strTransferType) == true)
                                {
                                    // With column 11 empty, the grid scrolls so that column 11 is
                                    // the left column and that cell gets the error colour before
                                    // false is returned.
                                    strMsg = MessageCommon.MsgWarListUpdate_Relation;
                                    gdBase.LeftCol = gdBase.Cols[11].Index;
                                    gdBase.GetCellRange(iRow, 11).StyleNew.BackColor = SSConst.m_ColorErr;

                                    return loRetc;
                                }
                            }
                        }
                        // 複数転送先表示(クォートスイッチ型番等)の時
                        else if(Device.CanMultipleTransferTargetsToDisplay(strKeyName) == true)
                        {
                            // Builds today's key from the calendar date: the year, the month
                            // padded to two digits and the day padded to two digits, joined by
                            // slashes. For example, month 3 and day 7 end in "/03/07". The key is
                            // compared with the date keys of TransferIndividualSched.
                            string toDay = SSCommon.g_dtCalendarDate.Year + "/" + SSCommon.ZeroFillFormat(SSCommon.g_dtCalendarDate.Month, 2) + "/" + SSCommon.ZeroFillFormat(SSCommon.g_dtCalendarDate.Day, 2);

                            // Reset so that a hit from an earlier row cannot make this row look
                            // scheduled.
                            lbSameTime = false;

                            // 転送先種類が個別転送の時の時間エラーチェック
                            if (strTransferType == "1")
                            {
                                // 週間ｽｹｼﾞｭｰﾙ
                                for (iLoop = 0; iLoop < 7; iLoop++)
                                {
                                    // In each of the 7 weekday slots, a stored schedule number
                                    // outside TransWeeklyStart..TransWeeklyEnd counts as an
                                    // existing schedule. For example, with a range of 1 to 10, a
                                    // stored number 12 sets the flag while numbers 1 to 10 do not.
                                    if (dataTer.TransferWeeklySched[iLoop].Count > 0)
                                    {
                                        foreach (int iSchedNo in dataTer.TransferWeeklySched[iLoop].Keys)
                                        {
                                            if ( (iSchedNo < MainDataList.SchedData.TransWeeklyStart) || (iSchedNo > MainDataList.SchedData.TransWeeklyEnd) )
                                            {
                                                lbSameTime = true;
                                                // This break only leaves the key loop; the test
                                                // after it then leaves the weekday loop, so the
                                                // first hit ends the weekly scan.
                                                break;
                                            }
                                        }
                                    }
                                    if (lbSameTime)
                                    {
                                        break;
                                    }
                                }

                                // 個別ｽｹｼﾞｭｰﾙ
                                foreach (string stDateKey in dataTer.TransferIndividualSched.Keys)
                                {
                                    // For the calendar date, only numbers outside
                                    // TransIndiStart..TransIndiEnd count. Any non-empty entry
                                    // under another date counts at once, whatever its numbers.
                                    if (stDateKey == toDay)
                                    {
                                        foreach (int iSchedNo in dataTer.TransferIndividualSched[stDateKey].Keys)
                                        {
                                            if ((iSchedNo < MainDataList.SchedData.TransIndiStart) || (iSchedNo > MainDataList.SchedData.TransIndiEnd) )
                                            {
                                                lbSameTime = true;
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (dataTer.TransferIndividualSched[stDateKey].Count > 0)
                                        {
                                            lbSameTime = true;
                                            break;
                                        }
                                    }
                                    // Stops at the first hit, so the remaining date keys are not
                                    // read.
                                    if (lbSameTime)
                                    {
                                        break;
                                    }
                                }

                                // When no stored schedule counted, the row's own cells are scanned
                                // from column 11 up to the second-to-last column, so the last
                                // column is never read. For example, with 40 columns, columns 11
                                // through 38 are checked.
                                if (!lbSameTime)
                                {
                                    for (int iCol = 11; iCol < gdBase.Cols.Count - 1; iCol++)
                                    {
                                        string skejulResultCheckData = SSCommon.TryParseString(gdBase.GetData(iRow, iCol));

                                        if (!string.IsNullOrEmpty(skejulResultCheckData))
                                        {
                                            lbSameTime = true;
                                            break;
                                        }
                                    }

                                    if(!lbSameTime)
                                    {
                                        // With nothing stored and nothing entered, the
                                        // transfer-type cell is marked and the row fails with
                                        // MsgComErrNoSchedule.
                                        strMsg = MessageCommon.MsgComErrNoSchedule;
                                        gdBase.LeftCol = gdBase.Cols["TS_CALL_REPORT_TRANSFER"].Index;
                                        gdBase.GetCellRange(iRow, gdBase.Cols["TS_CALL_REPORT_TRANSFER"].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                                        return loRetc;
                                    }
                                }
                            }
                        }

                        // チェックと一覧反映
                        for (iLoop = 0; iLoop < m_aryMidListSchNode.Count; iLoop += 10)
                        {
                            // Each pass handles one group of ten node columns in
                            // m_aryMidListSchNode, and iIndex selects the matching entry in the
                            // per-group column arrays. For example, iLoop 20 gives iIndex 2 and
                            // node columns 20 to 29. The flags, the list and the counter are reset
                            // so no result leaks from one group into the next.
                            lbSameTime = false;
                            iIndex = iLoop / 10;
                            dtIpList.Clear();
                            loIpTerminal = true;
                            liIpCount = 0;

                            // ﾓﾊﾞｲﾙ端末
                            strTransMobileNodeNo = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchMobileTouNo[iIndex]));
                            // 制御対象端末
                            strTransReNodeNo = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchReNode[iIndex]));
                            // 制御対象外部線番号
                            strTransReTouNo = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchReTouNo[iIndex]));
                            // 各曜日開始時間
                            strWeeklySH = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchSH[iIndex]));
                            // 各曜日開始分
                            strWeeklySM = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchSM[iIndex]));
                            // 各曜日終了時刻
                            strWeeklyEH = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchEH[iIndex]));
                            // 各曜日終了分
                            strWeeklyEM = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchEM[iIndex]));

                            // 複数転送先表示(クォートスイッチ型番等)以外の時
                            if (Device.CanMultipleTransferTargetsToDisplay(strKeyName) == false)
                            {
                                // A single-target device has one destination, always read from
                                // column 11 whatever the group. Every group repeats the same
                                // destination checks, and only its time fields differ.
                                strData = SSCommon.TryParseString(gdBase.GetData(iRow, 11));
                                if (string.IsNullOrEmpty(strData) == false)
                                {
                                    // The caption key is the first node column name with the
                                    // underbar and the number suffix cut off. For example, if
                                    // UNDERBAR were one character and
                                    // GetMaximumNumberOfDisplayDigits(12) returned 2, a
                                    // 30-character name would keep its first 27 characters. The
                                    // key selects the header captions used in the messages.
                                    iDt = m_aryMidListSchNode[0].Length - SSConst.UNDERBAR.Length - SSCommon.GetMaximumNumberOfDisplayDigits(12);
                                    strUpdateDestination = m_aryMidListSchNode[0].Substring(0, iDt);

                                    // 「未登録の端末Noです。入力してください。」
                                    strMsg = MessageCommon.MsgComNotRegisteredInputNo.Replace("[ReplaceString]",
                                        MainDataList.HeaderCaptions[strUpdateDestination].Code5);
                                    // 端末存在チェック
                                    if (MainDataList.TerminalBaseList.ContainsKey(strData) == false)
                                    {
                                        // Note: ｺｰﾄﾞ勢で仕様統一して強制的にＩＰﾀｰﾐﾅﾙに変更する機能がある。その機能で整理したIPﾀｰﾐﾅﾙの存在チェックする様に
                                        if (MainDataList.IPTerminalList.ContainsKey(strData))
                                        {
                                            // A number missing from TerminalBaseList but present
                                            // in IPTerminalList gets its own message; either way
                                            // the value fails.
                                            strMsg = MessageCommon.MsgWarTermNotEntryIP;
                                        }
                                        else
                                        {
                                            strMsg = MessageCommon.MsgComWarTermNotFound;
                                        }
                                        loIpTerminal = false;
                                    }
                                    // 入力番号が自身の番号だった場合
                                    else if (strData == strNo)
                                    {
                                        // 自端末番号が入力されています。
                                        strMsg = MessageCommon.MsgWarTermOwnTerm;
                                        loIpTerminal = false;
                                    }
                                    else
                                    {
                                        if (MainDataList.TerminalBaseList.ContainsKey(strData))
                                        {
                                            // 転送先種類チェック
                                            strDvType = MainDataList.TerminalBaseList[strData].TerminalData["BI_DEVICE_TYPE"];
                                            strDevTypeName = MainDataList.DeviceTypes[strDvType].KeyName;
                                            // The target's own device type must allow it to be a
                                            // call transfer target. Only when it does is its IP
                                            // address checked.
                                            if (Device.CanCallTransferTarget(strDevTypeName) == false)
                                            {
                                                strMsg = MessageCommon.MsgWarTermNotSupportType;
                                                loIpTerminal = false;
                                            }
                                            // IP端末存在チェック
                                            else if (errChkCommon.IsRegisteredIpAddress(strData) == false)
                                            {
                                                //「対象IPｱﾄﾞﾚｽは登録されていません (000.000.000.000)」
                                                strMsg = MessageCommon.MsgComWarIpAddressUnregist.Replace("[ReplaceString]", strData);

                                                // グリッドを入力状態にして、エラー色をセットする
                                                gdBase.LeftCol = 11;
                                                // An unregistered IP address returns at once with
                                                // column 11 marked, without going through the shared
                                                // error block below.
                                                gdBase.GetCellRange(iRow, 11).StyleNew.BackColor = SSConst.m_ColorErr;
                                                return loRetc;
                                            }
                                        }
                                        else if (IpPhoneManager.IsIpPhone(strData))
                                        {
                                            strDevTypeName = "IP-PHONE";
                                        }
                                        // スマートフォンは識別する機種でElseIfしないように
                                        if (loIpTerminal && Device.CanScheduledTransferRoom(strKeyName))
                                        {
                                            // When the row's own device allows scheduled room
                                            // transfer, the target's device type must also be
                                            // callable by room transfer. This runs only if the
                                            // earlier checks left the flag true.
                                            if (Device.CanCalledByRoomTransfer(strDevTypeName) == false)
                                            {
                                                strMsg = MessageCommon.MsgWarTermNotSupportType;
                                                loIpTerminal = false;
                                            }
                                        }

                                        // アドレス帳マスタ存在チェック
                                        if (loIpTerminal && dataTer.AddressBook.ContainsKey(strData) == false)
                                        {
                                            // A target missing from this terminal's address book
                                            // fails. The first part of the message wraps the Code4
                                            // and Code5 captions of the destination column in the
                                            // language's bracket strings. That text and the
                                            // address-book caption then fill the two placeholders
                                            // of MsgComNotRegistered.
                                            loIpTerminal = false;
                                            strMsg = SSConstLanguage.LanguageData.CmnBracketsOpen + MainDataList.HeaderCaptions[strUpdateDestination].Code4 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                            strMsg = strMsg + SSConstLanguage.LanguageData.CmnBracketsHyphenOpen + MainDataList.HeaderCaptions[strUpdateDestination].Code5 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                            strMsg = MessageCommon.MsgComNotRegistered.Replace("[strReplace1]", strMsg);
                                            strMsg = strMsg.Replace("[strReplace2]", MainDataList.HeaderCaptions["SI_ADDRESS_BOOK"].Code2);
                                        }
                                    }

                                    // エラー発生の場合
                                    if (loIpTerminal == false)
                                    {
                                        // グリッドを入力状態にして、エラー色をセットする
                                        gdBase.LeftCol = 11;
                                        // Shared error exit for this branch: column 11 is shown
                                        // and coloured, whichever check failed.
                                        gdBase.GetCellRange(iRow, 11).StyleNew.BackColor = SSConst.m_ColorErr;
                                        return loRetc;
                                    }

                                    // 必須チェック
                                    if (!string.IsNullOrEmpty(strWeeklySH) && !string.IsNullOrEmpty(strWeeklySM) && !string.IsNullOrEmpty(strWeeklyEH) && !string.IsNullOrEmpty(strWeeklyEM))
                                    {
                                        // The time fields must be all four filled or all four
                                        // empty. For example, a filled start hour and minute with
                                        // a blank end minute leaves lbSameTime false, and the
                                        // group then fails at the lbSameTime test below. An empty
                                        // column 11 also leaves the flag false.
                                        lbSameTime = true;
                                    }
                                    else if (string.IsNullOrEmpty(strWeeklySH) && string.IsNullOrEmpty(strWeeklySM) && string.IsNullOrEmpty(strWeeklyEH) && string.IsNullOrEmpty(strWeeklyEM))
                                    {
                                        lbSameTime = true;
                                    }
                                }
                            }
                            else
                            {
                                // For multi-target devices, each of the ten node columns of the
                                // group is validated in turn, and the first failing column is
                                // scrolled to and coloured.
                                for(var i = 0; i < 10; i++)
                                {
                                    strData = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchNode[iLoop + i]));
                                    // Each column gets its own caption key, cut from its own name
                                    // in the same way as for the single-target case.
                                    iDt = m_aryMidListSchNode[iLoop + i].Length - SSConst.UNDERBAR.Length - SSCommon.GetMaximumNumberOfDisplayDigits(12);
                                    strUpdateDestination = m_aryMidListSchNode[iLoop + i].Substring(0, iDt);

                                    // 「未登録の端末Noです。入力してください。」
                                    strMsg = MessageCommon.MsgComNotRegisteredInputNo.Replace("[ReplaceString]",
                                        MainDataList.HeaderCaptions[strUpdateDestination].Code5);
                                    // 端末存在チェック
                                    if (errChkCommon.IsInputItem(strUpdateDestination, strData, false) == false)
                                    {
                                        // strMsg is not passed to IsInputItem, so the message set
                                        // just above is the one returned when that check fails.
                                        gdBase.LeftCol = gdBase.Cols[m_aryMidListSchNode[iLoop + i]].Index;
                                        gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchNode[iLoop + i]].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                                        return loRetc;
                                    }

                                    if (string.IsNullOrEmpty(strData))
                                    {
                                        // Empty node columns are skipped, so gaps between filled
                                        // columns are allowed and only filled columns can reach
                                        // dtIpList.
                                        continue;
                                    }

                                    // 端末存在チェック
                                    if ( (MainDataList.TerminalBaseList.ContainsKey(strData) == false) && (IpPhoneManager.IsIpPhone(strData) == false) )
                                    {
                                        // A number is accepted here if it is in TerminalBaseList
                                        // or IpPhoneManager reports it as an IP phone.
                                        strMsg = MessageCommon.MsgComWarTermNotFound;
                                        loIpTerminal = false;
                                    }
                                    // 番号の重複チェック
                                    else if (dtIpList.Contains(strData) == true)
                                    {
                                        // dtIpList holds only numbers that already passed every
                                        // check in this group, so repeating a number in two
                                        // columns fails on the second one.
                                        strMsg = MessageCommon.MsgWarSettingDuplicate.Replace("[ReplaceString]", strData); ;
                                        loIpTerminal = false;
                                    }
                                    // 入力番号が自身の番号だった場合
                                    else if (strData == strNo)
                                    {
                                        // 自端末番号が入力されています。
                                        strMsg = MessageCommon.MsgWarTermOwnTerm;
                                        loIpTerminal = false;
                                    }
                                    else
                                    {
                                        if (MainDataList.TerminalBaseList.ContainsKey(strData))
                                        {
                                            // 転送先種類チェック
                                            strDvType = MainDataList.TerminalBaseList[strData].TerminalData["BI_DEVICE_TYPE"];
                                            strDevTypeName = MainDataList.DeviceTypes[strDvType].KeyName;
                                            if (Device.CanCallTransferTarget(strDevTypeName) == false)
                                            {
                                                strMsg = MessageCommon.MsgWarTermNotSupportType;
                                                loIpTerminal = false;
                                            }
                                            // IP端末存在チェック
                                            else if (errChkCommon.IsRegisteredIpAddress(strData) == false)
                                            {
                                                //「対象IPｱﾄﾞﾚｽは登録されていません (000.000.000.000)」
                                                strMsg = MessageCommon.MsgComWarIpAddressUnregist.Replace("[ReplaceString]", strData);

                                                // グリッドを入力状態にして、エラー色をセットする
                                                gdBase.LeftCol = gdBase.Cols[m_aryMidListSchNode[iLoop + i]].Index;
                                                gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchNode[iLoop + i]].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                                                return loRetc;
                                            }
                                            // When the address-book entry has "1" in element 1, it
                                            // counts toward the IP limit. A number also listed in
                                            // IPTerminalList is left to the check below, so it is
                                            // counted only once.
                                            if (dataTer.AddressBook.ContainsKey(strData) && dataTer.AddressBook[strData][1] == "1" && MainDataList.IPTerminalList.ContainsKey(strData) == false)
                                            {
                                                // IP端末チェック
                                                liIpCount += 1;
                                                // For example, with two such address-book entries in
                                                // one group, the first makes liIpCount 1 and the
                                                // second makes it 2 and fails on its own column. The
                                                // counter is shared with the IPTerminalList check
                                                // below, so one of each kind also fails.
                                                if (liIpCount >= 2)
                                                {
                                                    strMsg = MessageCommon.MsgWarSelectTerNotIpMultiple;
                                                    loIpTerminal = false;
                                                }
                                            }
                                        }
                                        else if (IpPhoneManager.IsIpPhone(strData))
                                        {
                                            // A number known only as an IP phone has no
                                            // device-type entry, so the fixed name "IP-PHONE" is
                                            // what the room-transfer check sees.
                                            strDevTypeName = "IP-PHONE";
                                        }
                                        // スマートフォンは識別する機種でElseIfしないように
                                        if (loIpTerminal && Device.CanScheduledTransferRoom(strKeyName))
                                        {
                                            if (Device.CanCalledByRoomTransfer(strDevTypeName) == false)
                                            {
                                                strMsg = MessageCommon.MsgWarTermNotSupportType;
                                                loIpTerminal = false;
                                            }
                                        }

                                        // アドレス帳マスタ存在チェック
                                        if (loIpTerminal && dataTer.AddressBook.ContainsKey(strData) == false)
                                        {
                                            loIpTerminal = false;
                                            strMsg = SSConstLanguage.LanguageData.CmnBracketsOpen + MainDataList.HeaderCaptions[strUpdateDestination].Code4 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                            strMsg = strMsg + SSConstLanguage.LanguageData.CmnBracketsHyphenOpen + MainDataList.HeaderCaptions[strUpdateDestination].Code5 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                            strMsg = MessageCommon.MsgComNotRegistered.Replace("[strReplace1]", strMsg);
                                            strMsg = strMsg.Replace("[strReplace2]", MainDataList.HeaderCaptions["SI_ADDRESS_BOOK"].Code2);
                                        }

                                        // IP端末チェック
                                        if (loIpTerminal)
                                        {
                                            // Numbers listed in IPTerminalList add to liIpCount
                                            // here. Together with the address-book count above,
                                            // the second counted destination in a group is
                                            // rejected.
                                            if (MainDataList.IPTerminalList.ContainsKey(strData))
                                            {
                                                liIpCount += 1;
                                                if (liIpCount >= 2)
                                                {
                                                    // 複数のIP-TELは転送先に指定できません。指定できるIP-TELは1つです。
                                                    strMsg = MessageCommon.MsgWarSelectTerNotIpMultiple;
                                                    loIpTerminal = false;
                                                }
                                            }

                                            // 登録を続行するか
                                            if (loIpTerminal)
                                            {
                                                // Only a number that passed every check joins
                                                // dtIpList, which then holds it for the duplicate
                                                // test and the later counts.
                                                dtIpList.Add(strData);
                                            }
                                        }
                                    }

                                    // エラー発生の場合
                                    if (loIpTerminal == false)
                                    {
                                        // グリッドを入力状態にして、エラー色をセットする
                                        gdBase.LeftCol = gdBase.Cols[m_aryMidListSchNode[iLoop + i]].Index;
                                        // Shared error exit for the node columns: the column that
                                        // failed is scrolled to and coloured.
                                        gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchNode[iLoop + i]].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                                        return loRetc;
                                    }
                                }
                                // 	制御対象外部線入力ﾁｪｯｸ
                                if (string.IsNullOrEmpty(strTransReNodeNo) == false)
                                {
                                    // 制御対象端末番号が入力されていません。
                                    strMsg = MessageCommon.MsgComNotRegisteredInputNo.Replace("[ReplaceString]", MainDataList.HeaderCaptions["TS_WEEKLY_SCHED_TRANSFER_SUN_RE_DST_NODE_NO"].Code5);

                                    // 端末存在チェック
                                    if ((MainDataList.TerminalBaseList.ContainsKey(strTransReNodeNo) == false) && (IpPhoneManager.IsIpPhone(strTransReNodeNo) == false))
                                    {
                                        // The group's control-target terminal goes through the
                                        // same existence, own-number, device-type, IP-address,
                                        // room-transfer and address-book checks as a node column.
                                        // It skips the duplicate and IP-count checks. Its messages
                                        // always use the captions of
                                        // TS_WEEKLY_SCHED_TRANSFER_SUN_RE_DST_NODE_NO, whatever
                                        // the group.
                                        strMsg = MessageCommon.MsgComWarTermNotFound;
                                        loIpTerminal = false;
                                    }
                                    // 入力番号が自身の番号だった場合
                                    else if (strTransReNodeNo == strNo)
                                    {
                                        // 自端末番号が入力されています。
                                        strMsg = MessageCommon.MsgWarTermOwnTerm;
                                        loIpTerminal = false;
                                    }
                                    else
                                    {
                                        if (MainDataList.TerminalBaseList.ContainsKey(strTransReNodeNo))
                                        {
                                            // 転送先種類チェック
                                            strDvType = MainDataList.TerminalBaseList[strTransReNodeNo].TerminalData["BI_DEVICE_TYPE"];
                                            strDevTypeName = MainDataList.DeviceTypes[strDvType].KeyName;
                                            if (Device.CanCallTransferTarget(strDevTypeName) == false)
                                            {
                                                strMsg = MessageCommon.MsgWarTermNotSupportType;
                                                loIpTerminal = false;
                                            }
                                            // IP端末存在チェック
                                            else if (errChkCommon.IsRegisteredIpAddress(strTransReNodeNo) == false)
                                            {
                                                //「対象IPｱﾄﾞﾚｽは登録されていません (000.000.000.000)」
                                                strMsg = MessageCommon.MsgComWarIpAddressUnregist.Replace("[ReplaceString]", strTransReNodeNo);
                                                // グリッドを入力状態にして、エラー色をセットする
                                                gdBase.LeftCol = gdBase.Cols[m_aryMidListSchReNode[iIndex]].Index;
                                                gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchReNode[iIndex]].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                                                // An unregistered IP address returns at once,
                                                // coloured on this group's control-target column.
                                                return loRetc;
                                            }
                                        }
                                        else if (IpPhoneManager.IsIpPhone(strTransReNodeNo))
                                        {
                                            strDevTypeName = "IP-PHONE";
                                        }
                                        // スマートフォンは識別する機種でElseIfしないように
                                        if (loIpTerminal && Device.CanScheduledTransferRoom(strKeyName))
                                        {
                                            if (Device.CanCalledByRoomTransfer(strDevTypeName) == false)
                                            {
                                                strMsg = MessageCommon.MsgWarTermNotSupportType;
                                                loIpTerminal = false;
                                            }
                                        }

                                        // アドレス帳マスタ存在チェック
                                        if (loIpTerminal && dataTer.AddressBook.ContainsKey(strTransReNodeNo) == false)
                                        {
                                            loIpTerminal = false;
                                            // Unlike the node columns, this message uses only the
                                            // bracketed Code4 caption, with no hyphenated Code5
                                            // part.
                                            strMsg = SSConstLanguage.LanguageData.CmnBracketsOpen + MainDataList.HeaderCaptions["TS_WEEKLY_SCHED_TRANSFER_SUN_RE_DST_NODE_NO"].Code4 + SSConstLanguage.LanguageData.CmnBracketsClose;
                                            strMsg = MessageCommon.MsgComNotRegistered.Replace("[strReplace1]", strMsg);
                                            strMsg = strMsg.Replace("[strReplace2]", MainDataList.HeaderCaptions["SI_ADDRESS_BOOK"].Code2);
                                        }
                                    }

                                    // エラー発生の場合
                                    if (loIpTerminal == false)
                                    {
                                        // グリッドを入力状態にして、エラー色をセットする
                                        gdBase.LeftCol = gdBase.Cols[m_aryMidListSchReNode[iIndex]].Index;
                                        // Shared error exit for the control-target terminal: its
                                        // column in this group is scrolled to and coloured.
                                        gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchReNode[iIndex]].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                                        return loRetc;
                                    }
                                }
                                // 必須チェック
                                if (dtIpList.Any() && !string.IsNullOrEmpty(strWeeklySH) && !string.IsNullOrEmpty(strWeeklySM) && !string.IsNullOrEmpty(strWeeklyEH) && !string.IsNullOrEmpty(strWeeklyEM))
                                {
                                    // The chain accepts a group when at least one destination is
                                    // set and all four time fields are filled. A destination is an
                                    // accepted node column, the control-target terminal, the
                                    // mobile terminal or the external line number. It also accepts
                                    // a group where all destinations and all four time fields are
                                    // empty. For example, a mobile terminal with all times filled
                                    // passes, but a mobile terminal with a blank end hour does
                                    // not.
                                    lbSameTime = true;
                                }
                                else if(!dtIpList.Any() && !string.IsNullOrEmpty(strTransReNodeNo) && !string.IsNullOrEmpty(strWeeklySH) && !string.IsNullOrEmpty(strWeeklySM) && !string.IsNullOrEmpty(strWeeklyEH) && !string.IsNullOrEmpty(strWeeklyEM))
                                {
                                    lbSameTime = true;
                                }
                                else if (!dtIpList.Any() && string.IsNullOrEmpty(strTransReNodeNo) && !string.IsNullOrEmpty(strTransMobileNodeNo) && !string.IsNullOrEmpty(strWeeklySH) && !string.IsNullOrEmpty(strWeeklySM) && !string.IsNullOrEmpty(strWeeklyEH) && !string.IsNullOrEmpty(strWeeklyEM))
                                {
                                    lbSameTime = true;
                                }
                                else if (!dtIpList.Any() && string.IsNullOrEmpty(strTransReNodeNo) && string.IsNullOrEmpty(strTransMobileNodeNo) && !string.IsNullOrEmpty(strTransReTouNo) && !string.IsNullOrEmpty(strWeeklySH) && !string.IsNullOrEmpty(strWeeklySM) && !string.IsNullOrEmpty(strWeeklyEH) && !string.IsNullOrEmpty(strWeeklyEM))
                                {
                                    lbSameTime = true;
                                }
                                else if (!dtIpList.Any() && string.IsNullOrEmpty(strTransReNodeNo) && string.IsNullOrEmpty(strTransMobileNodeNo) && string.IsNullOrEmpty(strTransReTouNo) && string.IsNullOrEmpty(strWeeklySH) && string.IsNullOrEmpty(strWeeklySM) && string.IsNullOrEmpty(strWeeklyEH) && string.IsNullOrEmpty(strWeeklyEM))
                                {
                                    lbSameTime = true;
                                }
                            }

                            // 数値を設定してエラー時に入力するようにする
                            if (dtIpList.Count == 10 && !string.IsNullOrEmpty(strTransMobileNodeNo))
                            {
                                // Ten accepted node targets plus a mobile terminal fail together:
                                // all ten node columns of the group are coloured and the view
                                // scrolls to the first. In the single-target branch dtIpList stays
                                // empty, so this case never applies there.
                                strMsg = MessageCommon.MsgWarTransferNumOver;
                                gdBase.LeftCol = gdBase.Cols[m_aryMidListSchNode[iLoop]].Index;
                                for (var j = 0; j < 10; j++)
                                {
                                    gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchNode[iLoop + j]].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                                }
                                return loRetc;
                            }
                            else if (!string.IsNullOrEmpty(strTransReNodeNo) && !string.IsNullOrEmpty(strTransReTouNo))
                            {
                                // A control-target terminal and an external line number cannot
                                // both be set in one group. This test comes before the lbSameTime
                                // test, so its message wins even when the time fields are
                                // incomplete.
                                strMsg = MessageCommon.MsgWarTransferReNumOver;
                                gdBase.LeftCol = gdBase.Cols[m_aryMidListSchReNode[iIndex]].Index;
                                gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchReNode[iIndex]].Index).StyleNew.BackColor = SSConst.m_ColorErr;

                                return loRetc;
                            }
                            else if (lbSameTime == false)
                            {
                                // Set before the device test so both exits below return the same
                                // message.
                                strMsg = MessageCommon.MsgWarListUpdate_Relation;
                                
                                // IX-MV7かIX-SOFTは転送先未入力かつ各曜日条件が入力されていなかったらｼﾞｬﾝﾌﾟ
                                if (strKeyName.Equals("IX-MV7") || strKeyName.Equals("IX-SOFT"))
                                {
                                    // For the IX-MV7 and IX-SOFT key names with no destination at
                                    // all, the first node column is marked instead of the time
                                    // fields. For example, a group with no targets and only a
                                    // start hour filled lands here.
                                    if (!dtIpList.Any() && string.IsNullOrEmpty(strTransReNodeNo) && string.IsNullOrEmpty(strTransMobileNodeNo) && string.IsNullOrEmpty(strTransReTouNo))
                                    {
                                        gdBase.LeftCol = gdBase.Cols[m_aryMidListSchNode[iLoop]].Index;
                                        gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchNode[iLoop]].Index).StyleNew.BackColor = SSConst.m_ColorErr;

                                        return loRetc;
                                    }
                                }

                                // 各曜日条件が入力されていなかったらｼﾞｬﾝﾌﾟ
                                gdBase.LeftCol = gdBase.Cols[m_aryMidListSchSH[iIndex]].Index;
                                // Otherwise all four time cells of the group are coloured and the
                                // view scrolls to the start hour.
                                gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchSH[iIndex]].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                                gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchSM[iIndex]].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                                gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchEH[iIndex]].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                                gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchEM[iIndex]].Index).StyleNew.BackColor = SSConst.m_ColorErr;

                                return loRetc;
                            }
                            else
                            {
                                // A group that passes has leftover error colours removed from its
                                // cells; only cells currently in the error colour change. The
                                // first node column, the control-target cell and the time cells go
                                // back to the editing colour. The TouNo, RoomNo and RoomNm cells
                                // go back to the title colour. Only the first of the ten node
                                // columns is reset.
                                if (gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchNode[iLoop]].Index).StyleNew.BackColor == SSConst.m_ColorErr)
                                {
                                    gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchNode[iLoop]].Index).StyleNew.BackColor = SSConst.m_ColorEditing;
                                }
                                if (gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchReNode[iIndex]].Index).StyleNew.BackColor == SSConst.m_ColorErr)
                                {
                                    gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchReNode[iIndex]].Index).StyleNew.BackColor = SSConst.m_ColorEditing;
                                }
                                if (gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchTouNo[iIndex]].Index).StyleNew.BackColor == SSConst.m_ColorErr)
                                {
                                    gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchTouNo[iIndex]].Index).StyleNew.BackColor = SSConst.m_TitleGridColor;
                                }
                                if (gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchRoomNo[iIndex]].Index).StyleNew.BackColor == SSConst.m_ColorErr)
                                {
                                    gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchRoomNo[iIndex]].Index).StyleNew.BackColor = SSConst.m_TitleGridColor;
                                }
                                if (gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchRoomNm[iIndex]].Index).StyleNew.BackColor == SSConst.m_ColorErr)
                                {
                                    gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchRoomNm[iIndex]].Index).StyleNew.BackColor = SSConst.m_TitleGridColor;
                                }
                                if (gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchSH[iIndex]].Index).StyleNew.BackColor == SSConst.m_ColorErr)
                                {
                                    gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchSH[iIndex]].Index).StyleNew.BackColor = SSConst.m_ColorEditing;
                                }
                                if (gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchSM[iIndex]].Index).StyleNew.BackColor == SSConst.m_ColorErr)
                                {
                                    gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchSM[iIndex]].Index).StyleNew.BackColor = SSConst.m_ColorEditing;
                                }
                                if (gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchEH[iIndex]].Index).StyleNew.BackColor == SSConst.m_ColorErr)
                                {
                                    gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchEH[iIndex]].Index).StyleNew.BackColor = SSConst.m_ColorEditing;
                                }
                                if (gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchEM[iIndex]].Index).StyleNew.BackColor == SSConst.m_ColorErr)
                                {
                                    gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchEM[iIndex]].Index).StyleNew.BackColor = SSConst.m_ColorEditing;
                                }
                            }
                        }
                    }
                }

                // 正常終了
                loRetc = true;
            }
            catch (Exception ex)
            {
                // Logs the exception with the class and method name; the bare throw keeps the
                // original stack trace.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

            // Reached only when the try block completes, by which point loRetc has been set to
            // true; every failure leaves earlier through its own return.
            return loRetc;

        }

    }
}
