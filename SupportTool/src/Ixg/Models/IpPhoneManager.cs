/*
 * Keeps the shared in-memory list of IP phone terminals in MainDataList, and carries a renumbering
 * or removal of IP phones into one terminal's stored settings. The add and delete methods edit a
 * sorted dictionary keyed by terminal number, and IsIpPhone only looks up that key.
 * UpdateConfigDataIpPhone does nothing unless the terminal has a primary SIP address for the
 * current transmission mode. When it does, it loads all of the terminal's settings and, for each
 * old number, rewrites the address book, group call, extension phone book, ring tone, transfer,
 * scheduled transfer and speed dial entries. It collects the codes of the setting files it touched
 * and then writes them all in one call at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Linq.Expressions;
using System.Data.SQLite;

using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;

namespace SupportTool.Ixg.Models
{
    /// <summary>
    /// IpPhoneManagerクラス
    /// </summary>
    public class IpPhoneManager
    {
        /// <summary>
        /// IP電話端末か確認
        /// </summary>
        /// <param name="termNo">IP電話端末番号</param>
        /// <returns>ture：IP電話端末、false：IP電話端末以外</returns>
        public static bool IsIpPhone(string termNo)
        {
            // Only an in-memory key lookup with no database read, so the result depends on
            // AddIpPhoneList having filled the list beforehand.
            return MainDataList.IPTerminalList.ContainsKey(termNo);
        }

        /// <summary>
        /// IP電話端末をデータへ追加
        /// </summary>
        /// <param name="addIpPhoneList">追加するIP電話端末情報</param>
        public static void AddIpPhoneList(List<M_TERM> addIpPhoneList, bool isInit = false)
        {
            // With isInit set, the dictionary is replaced by an empty one and every earlier entry
            // is dropped. Without it, new entries are added to whatever is already there.
            if(isInit)
            {
                MainDataList.IPTerminalList = new SortedDictionary<string, TerminalBaseDataList>();
            }

            foreach(var termInfo in addIpPhoneList)
            {
                // Numbers already present, or repeated inside the input, are skipped, so the first
                // entry wins and its name and kana are never refreshed; the check also keeps Add
                // from throwing on a duplicate key.
                if(!MainDataList.IPTerminalList.ContainsKey(termInfo.TERM_NO_CD))
                {
                    var ipPhoneInfo = new TerminalBaseDataList();
                    SSCommon.TBDataAdd(ref ipPhoneInfo, "SI_IP_TERMINAL_NO", termInfo.TERM_NO_CD);
                    SSCommon.TBDataAdd(ref ipPhoneInfo, "SI_IP_TERMINAL_NAME", termInfo.TERM_NM);
                    SSCommon.TBDataAdd(ref ipPhoneInfo, "SI_IP_TERMINAL_KANA", termInfo.TERM_KANA_NM);
                    // The location has no source in M_TERM and starts as an empty string.
                    SSCommon.TBDataAdd(ref ipPhoneInfo, "SI_IP_TERMINAL_LOC", string.Empty);
                    MainDataList.IPTerminalList.Add(termInfo.TERM_NO_CD, ipPhoneInfo);
                }
            }
        }

        /// <summary>
        /// IP電話端末をデータから削除
        /// </summary>
        /// <param name="deleteIpPhoneNoList">削除するIP電話端末番号</param>
        public static void DeleteIpPhoneList(List<string> deleteIpPhoneNoList)
        {
            foreach(var termNo in deleteIpPhoneNoList)
            {
                // Remove returns false for a number that is not present, so unknown numbers are
                // ignored rather than raising an error.
                MainDataList.IPTerminalList.Remove(termNo);
            }
        }

        /// <summary>
        /// 指定端末のSIPサーバが設定されているか判別する ※グローバルIPアドレスは対象外
        /// </summary>
        /// <param name="sqlConn">SQLコネクション</param>
        /// <param name="termNo">対象となる端末番号</param>
        /// <returns>SIPサーバが設定されているか（ture：設定あり、false：設定なし）</returns>
        public static bool IsSipServerConfigured(SQLiteConnection sqlConn, string termNo)
        {
            // The comparison with "IPv4" is exact and case-sensitive, so any other value, null
            // included, selects the IPv6 key.
            var settingKey = "IPv4" == MainDataList.SystemData.Transmission ?
                                "NE_IPV4_PRIMARY_SIP_ADDR" :
                                "NE_IPV6_PRIMARY_SIP_ADDR";

            return IsSipServerConfigured(sqlConn, termNo, settingKey);
        }

        /// <summary>
        /// 指定端末のSIPサーバが設定されているか判別する ※グローバルIPアドレスは対象外
        /// </summary>
        /// <param name="sqlConn">SQLコネクション</param>
        /// <param name="termNo">対象となる端末番号</param>
        /// <param name="settingKey">SIPサーバアドレスを取得するためのkey</param>
        /// <returns>ture：SIPサーバが設定されている、false：SIPサーバが設定されていない</returns>
        public static bool IsSipServerConfigured(SQLiteConnection sqlConn, string termNo, string settingKey)
        {
            // Only presence is tested: null or empty means not configured, and any other text
            // counts as configured without being parsed as an address.
            if (string.IsNullOrEmpty(SSCommon.DBDataRead(sqlConn, termNo, settingKey)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// IP電話端末の内部データの変更処理（データの変更、ファイルへの書き込み）
        /// </summary>
        /// <param name="sqlConn">SQLコネクション</param>
        /// <param name="termNo">変更を行う端末番号</param>
        /// <param name="dicUpdateIpPhoneTermNo">旧端末番号と変更後の端末番号（削除の場合は空）</param>
        /// <param name="termList">端末情報</param>
        /// <param name="mobileCallList">ローカルサーバ携帯転送リスト</param>
        /// <param name="isMultipleRelationDeleteIxgTable">IXG連携テーブルの削除を行うか</param>
        public static void UpdateConfigDataIpPhone(SQLiteConnection sqlConn, string termNo, Dictionary<string, string> dicUpdateIpPhoneTermNo, List<M_TERM> termList, IReadOnlyList<T_MOBILE_CALL> mobileCallList, bool isMultipleRelationDeleteIxgTable = true)
        {
            try
            {
                var oldKeySetttingValue = string.Empty;
                var oldKeyArray = new List<string>();
                var updateScheduleFlg = false;
                var fileOutput = new List<string>();

                // A terminal without a SIP server is left untouched, with nothing read or written
                // and no IXG relation cleanup.
                if (!IsSipServerConfigured(sqlConn, termNo))
                {
                    return;
                }

                var terminalData = new TerminalDataList();
                // The indexer throws KeyNotFoundException when termNo is missing from
                // TerminalBaseList; the catch below logs it and rethrows.
                var terminalBaseData = MainDataList.TerminalBaseList[termNo];
                SSCommon.SettingDataInit(ref terminalData);
                // 端末データの読み込み
                SSCommon.IsDBDataAllRead(sqlConn, termNo, ref terminalData);
                var isIx = SSCommon.ChkReleaseType(terminalBaseData) == "IX";

                foreach (var oldTermNo in dicUpdateIpPhoneTermNo.Keys)
                {
                    // An empty or null new number means deletion. For example, {"101":"205"} moves
                    // 101's entries to 205, while {"101":""} only removes 101's entries.
                    var isModifyUpateNo = !string.IsNullOrEmpty(dicUpdateIpPhoneTermNo[oldTermNo]);

                    // ①アドレス帳更新
                    // 旧端末番号が存在する場合
                    if (terminalData.AddressBook.ContainsKey(oldTermNo))
                    {
                        // 変更の場合
                        if (isModifyUpateNo)
                        {
                            // 収集端末の順番取得
                            oldKeyArray = terminalData.AddressBook[oldTermNo];

                            // 変更後の管理番号が存在する場合は消さない
                            if (terminalData.AddressBook.ContainsKey(dicUpdateIpPhoneTermNo[oldTermNo]))
                            {
                                // When the new number already has an entry, it is overwritten with
                                // the old number's order list rather than merged with it.
                                terminalData.AddressBook[dicUpdateIpPhoneTermNo[oldTermNo]] = oldKeyArray;
                            }
                            else
                            {
                                terminalData.AddressBook.Add(dicUpdateIpPhoneTermNo[oldTermNo], oldKeyArray);
                            }
                        }
                        // The old key is removed both for a change and for a deletion, so after
                        // this step only the new number, if any, remains.
                        terminalData.AddressBook.Remove(oldTermNo);

                        // fileOutput works as a set of file codes; checking before each Add keeps
                        // every code once, so each file is written a single time at the end.
                        if (!fileOutput.Contains("SI"))
                        {
                            fileOutput.Add("SI");
                        }
                    }

                    // ②グループ通話（IP）更新（個別）
                    //   グループ通話（IP）更新（集合）
                    if (SSCommon.UpdateGroupComMode(ref terminalData, oldTermNo, dicUpdateIpPhoneTermNo[oldTermNo], isModifyUpateNo))
                    {
                        if (!fileOutput.Contains("SI"))
                        {
                            fileOutput.Add("SI");
                        }
                    }

                    // ③内線電話帳更新
                    for (var i = 1; i <= 10; i++)
                    {
                        // Device type and key name do not depend on i; they index TerminalData and
                        // DeviceTypes and throw if the key is absent.
                        var deviceType = terminalBaseData.TerminalData["BI_DEVICE_TYPE"];
                        var noKeyName = MainDataList.DeviceTypes[deviceType].KeyName;
                        var localExtensionPhoneBook = SSCommon.GetDpContactGroup(terminalData, i.ToString(), noKeyName);

                        // 旧端末番号が存在する場合
                        if (localExtensionPhoneBook.ContainsKey(oldTermNo))
                        {
                            // 変更の場合
                            if (isModifyUpateNo)
                            {
                                // 収集端末の順番取得
                                oldKeyArray = localExtensionPhoneBook[oldTermNo];

                                // 変更後の管理番号が存在する場合は消さない
                                if (localExtensionPhoneBook.ContainsKey(dicUpdateIpPhoneTermNo[oldTermNo]))
                                {
                                    localExtensionPhoneBook[dicUpdateIpPhoneTermNo[oldTermNo]] = oldKeyArray;
                                }
                                else
                                {
                                    localExtensionPhoneBook.Add(dicUpdateIpPhoneTermNo[oldTermNo], oldKeyArray);
                                }
                            }
                            // This uses the same move-then-remove pattern as the address book,
                            // applied to the group's dictionary returned by GetDpContactGroup.
                            localExtensionPhoneBook.Remove(oldTermNo);
                            if (!fileOutput.Contains("CA"))
                            {
                                fileOutput.Add("CA");
                            }
                            // IXの場合かつ外線関連は除外のため外線キータブ以外であればファイル更新の再指定を行う
                            if (isIx && i != 9 && !fileOutput.Contains("FU"))
                            {
                                fileOutput.Add("FU");
                            }
                        }
                    }

                    // ④特定着信先呼出種別名定義更新
                    if (terminalData.RingToneKind.ContainsKey(oldTermNo))
                    {
                        // Ring tone entries hold a single string instead of an order list, but
                        // they are moved or deleted with the same rule.
                        if (isModifyUpateNo)
                        {
                            oldKeySetttingValue = terminalData.RingToneKind[oldTermNo];
                            if (terminalData.RingToneKind.ContainsKey(dicUpdateIpPhoneTermNo[oldTermNo]))
                            {
                                terminalData.RingToneKind[dicUpdateIpPhoneTermNo[oldTermNo]] = oldKeySetttingValue;
                            }
                            else
                            {
                                terminalData.RingToneKind.Add(dicUpdateIpPhoneTermNo[oldTermNo], oldKeySetttingValue);
                            }
                        }
                        terminalData.RingToneKind.Remove(oldTermNo);
                        if (!fileOutput.Contains("CA"))
                        {
                            fileOutput.Add("CA");
                        }
                    }

                    // ⑤転送・集合・SSコード更新
                    if (SSCommon.UpdateTransferTermNoDataNewIX(sqlConn, termNo, ref terminalData, oldTermNo, dicUpdateIpPhoneTermNo[oldTermNo], isModifyUpateNo, true))
                    {
                        if (!fileOutput.Contains("TS"))
                        {
                            fileOutput.Add("TS");
                        }
                    }
                    if (SSCommon.UpdateTransferTermNoDataNewIX(sqlConn, termNo, ref terminalData, oldTermNo, dicUpdateIpPhoneTermNo[oldTermNo], isModifyUpateNo, false))
                    {
                        if (!fileOutput.Contains("TS"))
                        {
                            fileOutput.Add("TS");
                        }
                    }

                    // ⑥予約転送設定更新
                    if (SSCommon.UpdateScheduleTransferTermNoDataNewIX(sqlConn, termNo, ref terminalData, oldTermNo, dicUpdateIpPhoneTermNo[oldTermNo], isModifyUpateNo))
                    {
                        // Scheduled transfers are not tracked in fileOutput; the flag makes the
                        // loop write them once after every old number has been processed.
                        updateScheduleFlg = true;
                    }

                    // ⑦短縮ボタン更新
                    if (SSCommon.UpdateSpeeddialBtnTermNoDataNewIX(ref terminalData, oldTermNo, dicUpdateIpPhoneTermNo[oldTermNo], isModifyUpateNo, false))
                    {
                        if (!fileOutput.Contains("DS"))
                        {
                            fileOutput.Add("DS");
                        }
                    }
                }

                // ⑥-2　予約転送設定ファイル更新
                if (updateScheduleFlg)
                {
                    // This is written before the IXG relation cleanup and the final settings
                    // write, using the terminalData as updated by the loop.
                    SSCommon.WriteScheduleDataTransfer(sqlConn, termNo, terminalData);
                }

                // IXG連携テーブル削除
                if (isMultipleRelationDeleteIxgTable)
                {
                    // fileOutput is passed by ref so that the relation cleanup can add its own
                    // file codes before the final write below.
                    IxgMultipleRelationDbDataChange.RelationDelete(sqlConn, termNo, terminalData, ref fileOutput, termList, mobileCallList, false);
                }

                // When no step reported a change, no setting file is read or written.
                if (fileOutput.Any())
                {
                    // データの反映を行う
                    SSCommon.ReadWriteSettingFile(sqlConn, termNo, terminalData, terminalBaseData, fileOutput, MainDataList.SupportData.bConfigFileOutput);
                }
            }
            catch (Exception ex)
            {
                // The error is logged with the class and method name, and a bare throw rethrows it
                // with its original stack trace so the caller can decide how to handle the
                // failure.
                SSCommon.WriteLog("Exception::" + nameof(IpPhoneManager) + "::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }
    }
}
