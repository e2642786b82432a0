/*
 * Converts station records between the M_TERM entity rows and the per-station key/value tables,
 * and keeps the in-memory MainDataList and the setting files on disk aligned with them.
 * ConvertIxgToNewix compares the stored and edited M_TERM lists and works in a fixed order. It
 * runs the delete step first, then registers new IP phones, then runs the add-or-update step,
 * which calls the single-station add routine for each new station before it rebuilds the others.
 * Long loops report progress through the Updating event as a phase, a total and a running count,
 * and several methods share static state in MainDataList, SystemDataList and SSCommon, including
 * the cancel flag g_isProcessCancel that the IOException handlers set. The static DS_ and CA_
 * helpers append "&&&"-separated fields to a setting value. The TermBasicInfo helpers load station
 * basics from the tables, add IP phones read from a text file and switch stations to extend mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using DravoDex.Net.System.Exceptions;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using static QuaviLin.SettingData.NewixDb;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.Commons.Extension;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Sql;

namespace SupportTool.Ixg.Models
{
    /// <summary>
    /// Moves station data between the M_TERM tables and the per-station key/value tables ("Tbl" +
    /// number). It also keeps MainDataList and the setting files in step with those tables.
    /// </summary>
    public class NewixDataConverter
    {
        /// <summary>
        /// Passed unchanged to NodeInformationClear and UpdateConfigDataIpPhone in the delete step.
        /// No other code in this class reads it.
        /// </summary>
        private readonly bool _isMultipleRelationDeleteIxgTable;

        /// <summary>
        /// The flag is passed on to the relation-clearing calls made during deletion.
        /// </summary>
        public NewixDataConverter(bool isMultipleRelationDeleteIxgTable = true)
        {
            _isMultipleRelationDeleteIxgTable = isMultipleRelationDeleteIxgTable;
        }

        /// <summary>
        /// Rename request used by ConvertNewixToIxg_UserNameSetting. The row whose TERM_NO_CD
        /// equals OldTermNo receives NewTermNo, Name and KanaName.
        /// </summary>
        public class NewIxToIxgTermInfo
        {
            public string OldTermNo { get; }
            public string NewTermNo { get; }
            public string Name { get; }
            public string KanaName { get; }

            public NewIxToIxgTermInfo(string oldTermNo, string newTermNo, string name, string kanaName)
            {
                OldTermNo = oldTermNo;
                NewTermNo = newTermNo;
                Name = name;
                KanaName = kanaName;
            }
        }

        /// <summary>
        /// Renames stored M_TERM rows in place. Each info is matched by its old number against the
        /// rows fetched at the start, the matched row's number, name and kana are overwritten, and
        /// the row is written back through one shared update command. Matching looks at the
        /// in-memory rows, which change as the loop runs, so a later info sees a number that an
        /// earlier info has already assigned. Infos are applied in the order they are given.
        /// </summary>
        public void ConvertNewixToIxg_UserNameSetting(SQLiteConnection sqlConn,
                                                      IEnumerable<NewIxToIxgTermInfo> termInfos)
        {
            // With no M_TERM rows there is nothing to rename. The first row is only used to
            // prepare one update command, which is reused for every term.
            var oldTerms = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, null, null, null).ToList();
            if (!oldTerms.Any())
                return;

            // The using block disposes the command once, after the last term has been written.
            using (var cmd = oldTerms.First().UpdatePrepare(sqlConn))
            {
                foreach (var termInfo in termInfos)
                {
                    var oldTerm = oldTerms.FirstOrDefault(x => x.TERM_NO_CD == termInfo.OldTermNo);
                    oldTerm.TERM_NO_CD = termInfo.NewTermNo;
                    oldTerm.TERM_NM = termInfo.Name;
                    oldTerm.TERM_KANA_NM = termInfo.KanaName;
                    oldTerm.UpdateExecute(cmd);
                }
            }
        }

        /// <summary>
        /// Holds the before/after values of one station as strings, with "" for any missing side.
        /// Property names match the setting keys so they can be read by name.
        /// </summary>
        private class _ToNewixConvertTerm
        {
            public string BEFORE_EDIT_NODE { get; }
            public string BI_NODE_NO { get; }
            public string BI_DEVICE_TYPE { get; }
            public string BI_DEVICE_NAME { get; }
            public string BI_DEVICE_PRONUNCIATION_NAME { get; }

            public _ToNewixConvertTerm(M_TERM oldTerm,
                                       M_TERM newTerm)
            {
                // A missing side becomes "" rather than null. This lets later code read any of
                // these properties as a string without a null check, and the add step reads an
                // empty BEFORE_EDIT_NODE as a new station.
                BEFORE_EDIT_NODE = oldTerm?.TERM_NO_CD ?? "";
                BI_NODE_NO = newTerm?.TERM_NO_CD ?? "";
                // TERM_KBN is stored as its numeric text. The add step normalises it and passes it
                // on as the device type number that selects MainDataList.DeviceTypes and the
                // template.
                BI_DEVICE_TYPE = newTerm?.TERM_KBN.ToString() ?? "";
                BI_DEVICE_NAME = newTerm?.TERM_NM ?? "";
                BI_DEVICE_PRONUNCIATION_NAME = newTerm?.TERM_KANA_NM ?? "";
            }

            /// <summary>
            /// GetProperty returns null for a name that is not a property of this class, so the
            /// GetValue call would then throw. Callers pass only names taken from nameof or from
            /// GetProperties on this type.
            /// </summary>
            public string PropertyValueGet(string propertyName)
            {
                // Reads a property by name through reflection. The result is null when the
                // property value is null.
                return GetType().GetProperty(propertyName).GetValue(this, null)?.ToString();
            }
        }

        /// <summary>
        /// Invoked directly on the calling thread with the phase, a total and a 1-based current
        /// count. It is skipped when no handler is attached.
        /// </summary>
        public event UpdatingDelegate Updating;

        /// <summary>
        /// DataMaking is raised only by the loop that registers new stations. Every other loop
        /// here, including the tou and room deletions, reports DataWriting.
        /// </summary>
        public enum EUpdatingMethod
        {
            DataWriting,
            DataMaking
        }

        public delegate void UpdatingDelegate(object sender, EUpdatingMethod updatingMethod, int total, int now);

        /// <summary>
        /// oldTerms is the stored state and newTerms the edited state. Their difference decides
        /// what is deleted, updated and added.
        /// </summary>
        public void ConvertIxgToNewix(SQLiteConnection sqlConn,
                                      IReadOnlyList<M_TERM> oldTerms,
                                      IReadOnlyList<M_TERM> newTerms)
        {
            // Both station lists use the same filter, Device.IsHaveNewixFormatData on TERM_KBN,
            // and only these two lists decide which stations are deleted, renamed or added. ASP
            // stations and IP phones are collected into their own lists below.
            var oldTermsWithIxgDataOnly = oldTerms.Where(x => Device.IsHaveNewixFormatData(x.TERM_KBN)).ToArray();
            var newTermsWithoutIxgDataOnly = newTerms.Where(x => Device.IsHaveNewixFormatData(x.TERM_KBN)).ToArray();
            // ASP stations are only checked for deletion. Their numbers join the relation-clearing
            // list in the delete step, but that step removes only deleteTermNoList through
            // DeleteNodeNo.
            var oldAspTerms = oldTerms.Where(x => x.TERM_KBN == (int)EDeviceKbn.IxgAsp).ToArray();
            var newAspTerms = newTerms.Where(x => x.TERM_KBN == (int)EDeviceKbn.IxgAsp).ToArray();
            // A station counts as deleted when its TERM_ID no longer appears in the new list. The
            // IP phone lists below are split into added and deleted in the same way.
            var deleteTermsAsp = oldAspTerms.Where(x => newAspTerms.All(y => y.TERM_ID != x.TERM_ID)).ToArray();
            // IP phones are compared by TERM_ID only. A phone that keeps its TERM_ID is neither
            // added nor deleted here, even if its other fields were edited.
            var oldIpPhones = oldTerms.Where(x => x.TERM_KBN == (int) EDeviceKbn.IpPhone).ToArray();
            // From these lists the code below builds four sets: added phones, deleted phones,
            // deleted stations, and update pairs of edited and stored term with the same non-zero
            // TERM_ID. A TERM_ID of 0 marks a station not yet stored, and such stations become the
            // adds. The join pairs every matching id whether or not any field differs; name
            // changes are detected later, inside the add-or-update step.
            var updIpPhones = newTerms.Where(x => x.TERM_KBN == (int) EDeviceKbn.IpPhone).ToArray();

            // 追加
            var newIpPhones = updIpPhones.Where(x => oldIpPhones.All(y => y.TERM_ID != x.TERM_ID)).ToList();

            // 削除
            var deleteIpPhones = oldIpPhones.Where(x => updIpPhones.All(y => y.TERM_ID != x.TERM_ID)).ToArray();

            // 削除対象を紐づく情報と共に抽出
            var deleteTerms = oldTermsWithIxgDataOnly.Where(x => newTermsWithoutIxgDataOnly.All(y => y.TERM_ID != x.TERM_ID)).ToArray();

            // 既存端末で更新があった(TERM_IDがあり、かつ、項目が変わっていた)ものを抽出
            var updateTerms = from o in newTermsWithoutIxgDataOnly.Where(x => x.TERM_ID != 0)
                              join x in oldTermsWithIxgDataOnly on o.TERM_ID equals x.TERM_ID
                              select new KeyValuePair<M_TERM, M_TERM>(o, x);

            // NewIX上での削除対象のId一覧を作成
            _ConvertToNewix_Delete(sqlConn,
                                   deleteTerms.Select(x => x.TERM_NO_CD).ToList(),
                                   deleteTermsAsp.Select(x => x.TERM_NO_CD).ToList(),
                                   deleteIpPhones.Select(x => x.TERM_NO_CD).ToList());
            // Added phones are registered before the add step, which uses newIpPhones to rebuild
            // SI/CA and the address books.
            IpPhoneManager.AddIpPhoneList(newIpPhones, false);

            // IXからNewIXへ移行する新規登録
            var afterUpdateTermList =
                newTermsWithoutIxgDataOnly.Where(x => x.TERM_ID == 0)
                                          .Select(x => new _ToNewixConvertTerm(null, x))
                                          .Concat(updateTerms.Select(x => new _ToNewixConvertTerm(x.Value, x.Key)))
                                          .ToList();

            // IXで端末・警報選択ボタンに登録してた内部呼出ボタン・警報待受での次端子接続のサブ区分。TouRoomInfoTableで参照
            var termSubKbnDic = newTermsWithoutIxgDataOnly.Aggregate(new Dictionary<string, int>(), (dictionery, x) =>
            {
                // Dictionary.Add throws ArgumentException if two new terms share a TERM_NO_CD.
                dictionery.Add(x.TERM_NO_CD, x.TERM_DETAIL_KBN);
                // The seed dictionary is passed through each step and returned, so it ends up
                // mapping station number to TERM_DETAIL_KBN for every filtered new-list station,
                // stored or not. ContactInput6Add reads it for each added station.
                return dictionery;
            });
            // On a normal return from the delete step, deleted numbers are gone from MainDataList
            // and the system files have been reloaded. The add-or-update step takes its snapshot
            // of station keys from that state.
            _ConvertToNewix_AddOrUpdate(sqlConn, afterUpdateTermList, newIpPhones, termSubKbnDic);
        }

        /// <summary>
        /// Clears references to the deleted stations and phones from all others, removes the
        /// deleted numbers, and then rewrites the system setting file.
        /// </summary>
        private void _ConvertToNewix_Delete(SQLiteConnection sqlConn,
                                            List<string> deleteTermNoList,
                                            List<string> deleteTermsAsp,
                                            List<string> deleteIpPhoneList)
        {
            // All three flags start true and can only be lowered while deleted stations are
            // walked. Afterwards, the scan of the remaining stations raises bExistIxStation and
            // bExistNewIxStation again wherever a station of that kind is left.
            bool bExistIxStation = true;
            bool bExistNewIxStation = true;
            bool bExistTimbreIpAddress = true;

            try
            {
                //DBに存在している端末一覧
                List<string> dbTerminalList = MainDataList.TerminalBaseList.Keys.ToList();

                //削除用の端末リスト作成
                dbTerminalList = dbTerminalList.Except(deleteTermNoList).ToList();

                // 削除対象のないテーブルをDeleteする際に拾ってしまわないよう最新を取得
                var m_terms = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, null, null, null).ToList();
                // Both lists are read once, before the loop, and the same instances go to every
                // NodeInformationClear and UpdateConfigDataIpPhone call. They therefore reflect
                // the database before any relation was cleared here.
                var t_mobile_calls = NorveviaDbEntityLight.SelectFetchToNewInstances<T_MOBILE_CALL>(sqlConn, null, null, null).ToList();

                // 削除対象の端末情報読み出し
                for (int i = 0; i < dbTerminalList.Count; i++)
                {
                    // Progress counts the stations being kept. With 5 kept stations it reports 1/5
                    // up to 5/5.
                    Updating?.Invoke(this, EUpdatingMethod.DataWriting, dbTerminalList.Count, i + 1);

                    // Each kept station has its references to the deleted station numbers and
                    // deleted ASP numbers cleared. The deleted stations themselves were removed
                    // from this list by the Except above, so they are not visited.
                    SSCommon.NodeInformationClear(sqlConn, dbTerminalList[i], deleteTermNoList.Concat(deleteTermsAsp).ToList(), true, false, m_terms, t_mobile_calls, _isMultipleRelationDeleteIxgTable);
                    if (deleteIpPhoneList.Any())
                    {
                        // The dictionary maps each deleted phone number to string.Empty.
                        // ToDictionary throws ArgumentException if the same number appears twice
                        // in deleteIpPhoneList.
                        IpPhoneManager.UpdateConfigDataIpPhone(sqlConn, dbTerminalList[i], deleteIpPhoneList.ToDictionary(x => x, x => string.Empty), m_terms, t_mobile_calls, _isMultipleRelationDeleteIxgTable);
                    }
                }
                
                //全ての親機・増設一体型親機が削除される場合は簡易登録ファイルに情報コンを保存しない
                if(MainDataList.SystemData.IxStationExist != MainDataList.SystemData.NewIxStationExist)
                {
                    // When exactly one of the two station kinds exists, the flag is cleared at
                    // once. The loop below then marks no kind absent and leaves the system flags
                    // alone, and the rescan after it stops on its first entry because both local
                    // flags are still true.
                    bExistTimbreIpAddress = false;
                }
                SSCommon.DeleteCertificateSetting(deleteTermNoList); //削除対象端末が保持している証明書の管理情報を削除

                //番号削除+設定ファイル情報削除
                for (int i = 0; i < deleteTermNoList.Count; i++)
                {
                    String strTermNo = deleteTermNoList[i];

                    // The event is raised again with the deleted count as total, so the counter
                    // restarts at 1 for this loop.
                    Updating?.Invoke(this, EUpdatingMethod.DataWriting, deleteTermNoList.Count, i + 1);

                    // While the flag is still set, each deleted station marks its kind (IX or
                    // NewIX) as absent. The flag drops once both kinds have been marked absent.
                    if (bExistTimbreIpAddress == true)
                    {
                        //IXのみの場合の古いタイプのタイムブレ番号
                        String releaseType = SSCommon.ChkReleaseType(MainDataList.TerminalBaseList[strTermNo]);
                        // A release type other than "IX" or "NewIX" leaves every flag unchanged.
                        if ("IX" == releaseType)
                        {
                            //以降IXの親機無し
                            bExistIxStation = false;
                            MainDataList.SystemData.IxStationExist = false;
                            // Example: deleting an IX station and then a NewIX station clears both
                            // system flags. At the second station bExistTimbreIpAddress also
                            // drops, so any later deleted stations are no longer classified.
                            if (bExistNewIxStation == false)
                            {
                                bExistTimbreIpAddress = false;
                            }
                        }
                        else if ("NewIX" == releaseType)
                        {
                            //以降NewIXの親機無し
                            bExistNewIxStation = false;
                            MainDataList.SystemData.NewIxStationExist = false;
                            if (bExistIxStation == false)
                            {
                                bExistTimbreIpAddress = false;
                            }
                        }
                    }

                    //出力用ファイル作成用・Setting出力用の設定ファイルを削除
                    SSCommon.WriteLogTermInfo(strTermNo, "NewixDataConverter", "_ConvertToNewix_Delete", "Delete");
                    // The release type above is read from this station's TerminalBaseList entry
                    // before this call runs.
                    SSCommon.DeleteNodeNo(sqlConn, strTermNo, false);
                }

                //情報コン更新
                SSCommon.RefreshConsNumber();

                // Phones are removed from the IP phone list only after every kept station's
                // references to them were cleared in the first loop.
                IpPhoneManager.DeleteIpPhoneList(deleteIpPhoneList);

                //残っている端末から親機の有無を再設定
                foreach (var terminalBase in MainDataList.TerminalBaseList)
                {
                    // The scan stops once both kinds are known to exist. A kind that was marked
                    // absent stays false unless a remaining station of that kind is found, and
                    // finding one sets both the local and the system flag back to true.
                    if (bExistIxStation & bExistNewIxStation)
                    {
                        break;
                    }

                    String releaseType = SSCommon.ChkReleaseType(terminalBase.Value);
                    if ("IX" == releaseType)
                    {
                        MainDataList.SystemData.IxStationExist = true;
                        bExistIxStation = true;
                    }
                    else if ("NewIX" == releaseType)
                    {
                        MainDataList.SystemData.NewIxStationExist = true;
                        bExistNewIxStation = true;
                    }
                }

                //新増設で運用したのでシステム設定ファイルを更新
                SSCommon.WriteSystemSettingXML(SSCommon.g_LoadSystemDirectry);
                // The system and file-list data are reloaded from what was just written, so that
                // later steps read the updated state.
                SSCommon.IsLoadFileSystemData();
                SSCommon.IsLoadTerminalFileList(SSCommon.g_LoadSystemDirectry + "\\CommonData\\SettingFileList.txt");
            }
            catch (IOException e)
            {
                // An IOException is logged, reported with the capacity message and recorded in the
                // shared cancel flag. It is not rethrown, so the caller returns normally.
                AppCommon.Logger.Error(e);
                SSCommon.MessageError(MessageCommon.MsgErrCapacity);
                SSCommon.g_isProcessCancel = true;
            }
            catch (Exception e)
            {
                // Any other exception is logged and rethrown unchanged. This method undoes none of
                // the database or file changes it has already made.
                AppCommon.Logger.Error(e);
                throw;
            }
        }

        /// <summary>
        /// Renames existing stations, registers new ones from templates, rebuilds the affected
        /// stations' settings, and finally assigns multicast addresses to the new stations.
        /// </summary>
        private void _ConvertToNewix_AddOrUpdate(SQLiteConnection sqlConn,
                                                 IList<_ToNewixConvertTerm> afterUpdateTermList,
                                                 List<M_TERM> newIpPhoneList,
                                                 Dictionary<string, int> termSubKbnDic)
        {
            // Snapshot of the station numbers taken before any station is added. The rebuild loop
            // below visits only these stations; stations added by _ConvertToNewix_Add are handled
            // by the separate loop at the end.
            var dbTerminalList = MainDataList.TerminalBaseList.Keys.ToArray();

            // strNymRecord103 collects the numbers of stations to add. strNewymRecord103 collects
            // existing numbers whose name or kana changed, keyed by the number as stored before
            // the edit.
            var strNymRecord103 = new List<string>();
            var strNewymRecord103 = new List<string>();
            foreach (var t in afterUpdateTermList)
            {
                // IndexOf gives the 0-based position, plus 1. Each element is a distinct object
                // with reference equality, so it finds the current one.
                Updating?.Invoke(this, EUpdatingMethod.DataWriting, afterUpdateTermList.Count, afterUpdateTermList.IndexOf(t) + 1);

                var beforeEditNode = t.BEFORE_EDIT_NODE;

                var node = t.BI_NODE_NO;
                // A new station is built with a null old term, so BEFORE_EDIT_NODE is "". Such
                // nodes are queued for registration and are not compared for renames.
                if (!beforeEditNode.Any())
                {
                    strNymRecord103.Add(node);
                    continue;
                }

                // An existing station must still be in TerminalBaseList under its old number.
                // Otherwise the whole step stops with KeyNotFoundException before any station is
                // registered.
                if (!MainDataList.TerminalBaseList.ContainsKey(beforeEditNode))
                    throw new KeyNotFoundException("TerminalBaseList[" + beforeEditNode + "]");
                var terminalBaseData = MainDataList.TerminalBaseList[beforeEditNode];

                // Only the two name properties are compared. A station whose name and kana both
                // changed is added twice to strNewymRecord103; later code only calls Contains on
                // that list, so the duplicate is harmless.
                foreach (var key in t.GetType().GetProperties().Select(x => x.Name))
                {
                    if (key != "BI_DEVICE_NAME"
                        && key != "BI_DEVICE_PRONUNCIATION_NAME")
                        continue;
                    // Keys absent from the stored station data are skipped, so a station without a
                    // kana entry never gets one added here.
                    if (!terminalBaseData.TerminalData.ContainsKey(key))
                        continue;

                    // The new value is normalised with TryParseString and compared as a string
                    // with the stored value. Only a difference writes it back.
                    var value = SSCommon.TryParseString(t.PropertyValueGet(key));
                    if (value == SSCommon.TBDataListRead(terminalBaseData, key))
                        continue;
                    // The write goes into the station data taken from TerminalBaseList, and the
                    // old number, not BI_NODE_NO, is queued for a rebuild.
                    SSCommon.TBDataListWrite(ref terminalBaseData, key, value);
                    strNewymRecord103.Add(beforeEditNode);
                }
            }

            // The first M_THING row supplies the system ID and the password cipher text used for
            // every added station. First throws InvalidOperationException if the table is empty.
            var dbAdmin = NorveviaDbEntityLight.SelectFetchToNewInstances<M_THING>(sqlConn, null, null, null).First();

            // 登録処理
            {
                var index = 1;
                for (var i = 0; i < afterUpdateTermList.Count; i++)
                {
                    // The progress total counts only added nodes, and index advances only when a
                    // node is actually registered.
                    Updating?.Invoke(this, EUpdatingMethod.DataMaking, strNymRecord103.Count, index);

                    var term = afterUpdateTermList[i];
                    // BI_NODE_NO is normalised the same way as when it was queued, so the
                    // membership test compares like with like.
                    var node = SSCommon.TryParseString(term.BI_NODE_NO);
                    // Existing stations are skipped here. Queued nodes are registered in the order
                    // of afterUpdateTermList.
                    if (!strNymRecord103.Contains(node))
                        continue;

                    // Location is passed as "", so a template that has BI_LOCATION gets it
                    // blanked. The password is decrypted with DecryptDPAPIUtil before the call,
                    // and _ConvertToNewix_Add stores the result in BI_ADMIN_PASS. That method
                    // handles IOException and OutOfMemoryException itself, so the loop carries on
                    // to the next node after either one.
                    _ConvertToNewix_Add(sqlConn,
                        node,
                        term.PropertyValueGet(nameof(term.BI_DEVICE_NAME)),
                        term.PropertyValueGet(nameof(term.BI_DEVICE_PRONUNCIATION_NAME)),
                        "",
                        SSCommon.TryParseString(term.BI_DEVICE_TYPE),
                        dbAdmin.SYSTEM_ID,
                        DecryptDPAPIUtil.Decrypt(dbAdmin.SYSTEM_PASSWORD_CIPHER_TEXT));

                    index++;
                }
            }

            // Taken after registration, so it includes the stations just added. It is handed to
            // AddressBookAdd for each new station.
            var termBaseList = MainDataList.TerminalBaseList.Keys.ToArray();

            // These two lists collect multicast addresses already used by rebuilt existing
            // stations, IPv4 in strMcastAddress and IPv6 in strUnlockKeys. GetFreeMcastAddress
            // reads them to pick unused addresses.
            var strMcastAddress = new List<string>();
            var strUnlockKeys = new List<string>();
            var index2 = 1;
            // TouRoomInfoGet is read after the adds, so both dictionaries, keyed by station
            // number, cover the new stations. termDic keeps only the Term of each entry.
            // ToDictionary throws if a number repeats.
            var termNameDic = SystemDataList.TouRoomInfoGet(sqlConn).ToDictionary(k => k.TERM_NO_CD, v => v);
            var termDic = termNameDic.ToDictionary(k => k.Key, v => v.Value.Term);
            for (int i = 0; i < dbTerminalList.Length; i++)
            {
                // The total is existing plus added stations. index2 advances only for stations
                // that are actually rebuilt, and it carries over into the last loop.
                Updating?.Invoke(this, EUpdatingMethod.DataWriting, dbTerminalList.Length + strNymRecord103.Count, index2);

                string strId = dbTerminalList[i];
                // When any station or IP phone is added, every existing station is rebuilt.
                // Otherwise only stations whose names changed are rebuilt.
                if (strNymRecord103.Any()
                    || newIpPhoneList.Any()
                    || strNewymRecord103.Contains(strId))
                {
                    // Each rebuilt station gets a fresh TerminalDataList loaded from its table.
                    // oldTerminalBaseData is the current entry from TerminalBaseList, including
                    // any name written back above.
                    var oldTerminalBaseData = MainDataList.TerminalBaseList[strId];
                    var terminalData = new TerminalDataList();
                    var settingList = new List<string>();

                    SSCommon.SettingDataInit(ref terminalData);
                    SSCommon.IsDBDataAllRead(sqlConn, strId, ref terminalData, false, null);

                    // ノード番号に変更があったものについてはBI/SI/CA/DB/CC(FU)/KE/KS/SD/MEは強制更新対象
                    if (strNymRecord103.Any())
                    {
                        // With any add, every key group in SSConst.KEY_NODE_ALL is forced for
                        // every existing station. The Contains check keeps the list free of
                        // duplicates.
                        foreach (var key in SSConst.KEY_NODE_ALL)
                        {
                            var setKey = key;
                            if (settingList.Contains(setKey))
                                continue;
                            settingList.Add(setKey);
                        }
                    }

                    // 名前情報に変更があったものについてはBIを強制更新対象
                    if (strNewymRecord103.Contains(strId)
                        && !settingList.Contains("BI"))
                    {
                        // A rename on its own adds only BI. Other groups are added only by the
                        // station-add or phone-add rules.
                        settingList.Add("BI");
                    }

                    // A new IP phone forces SI and CA on every rebuilt station, and it also
                    // triggers the address book update below.
                    if (newIpPhoneList.Any())
                    {
                        if (!settingList.Contains("SI"))
                        {
                            settingList.Add("SI");
                        }

                        if (!settingList.Contains("CA"))
                        {
                            settingList.Add("CA");
                        }
                    }

                    if (strNymRecord103.Any() || newIpPhoneList.Any())
                    {
                        // Added stations and added phones are adjusted together. For example, an
                        // added station "0101" and an added phone "2001" give the list ["0101",
                        // "2001"].
                        var adjustTermNoList = strNymRecord103.Concat(newIpPhoneList.Select(x => x.TERM_NO_CD)).ToList();
                        SSCommon.AddressBookUpdate(sqlConn, ref terminalData, oldTerminalBaseData, adjustTermNoList, termDic);
                        if (strNymRecord103.Any())
                        {
                            // Unlock settings are adjusted only when stations were added, not for
                            // phones alone.
                            SSCommon.UnlockSetUpdate(sqlConn, ref terminalData, oldTerminalBaseData, strNymRecord103, termNameDic);

                            // マルチキャストアドレス使用の端末列挙 (自動採番用)
                            if (terminalData.TerminalData.TryGetValue("NE_MCAST_IPV4_ADDR", out var strMultiCast4) && !string.IsNullOrEmpty(strMultiCast4))
                            {
                                strMcastAddress.Add(strMultiCast4);
                            }

                            // マルチキャストアドレス使用の端末列挙 (自動採番用)
                            if (terminalData.TerminalData.TryGetValue("NE_MCAST_IPV6_ADDR", out var strMultiCast6) && !string.IsNullOrEmpty(strMultiCast6))
                            {
                                strUnlockKeys.Add(strMultiCast6);
                            }
                        }
                    }

                    if (settingList.Any())
                    {
                        // The final argument here is false, while the tou and room deletions pass
                        // MainDataList.SupportData.bConfigFileOutput.
                        SSCommon.ReadWriteSettingFile(sqlConn, strId, terminalData, oldTerminalBaseData, settingList, false);
                    }

                    index2++;
                }
            }

            // Free multicast addresses are worked out from the addresses collected from existing
            // stations in the loop above. New stations are only given addresses after that loop
            // has finished.
            AutoSettingIpAddress.GetFreeMcastAddress(strNymRecord103, termDic, strMcastAddress, strUnlockKeys, out var freeMcastIpAddress4, out var freeMcastIpAddress6);
            for (var i = 0; i < strNymRecord103.Count; i++)
            {
                // Progress carries on from the count reached in the rebuild loop, so the total
                // covers both loops.
                Updating?.Invoke(this, EUpdatingMethod.DataWriting, dbTerminalList.Length + strNymRecord103.Count, index2 + 1);

                string strId = strNymRecord103[i];

                var terminalBaseData = MainDataList.TerminalBaseList[strId];
                var terminalData = new TerminalDataList();
                SSCommon.SettingDataInit(ref terminalData);
                SSCommon.IsDBDataAllRead(sqlConn, strId, ref terminalData, false, null);

                // The free addresses computed once above go to every new station.
                // AutoSettingMcastAddress decides how each station uses them.
                AutoSettingIpAddress.AutoSettingMcastAddress(terminalData, terminalBaseData, freeMcastIpAddress4, freeMcastIpAddress6);
                // AddressBookAdd receives termBaseList, the station list taken after registration,
                // so the new station's address book can list the other new stations too.
                SSCommon.AddressBookAdd(sqlConn, ref terminalData, terminalBaseData, termDic, termBaseList);
                SSCommon.UnlockSetAdd(sqlConn, ref terminalData, terminalBaseData, termDic, termNameDic);
                // Throws KeyNotFoundException if a new node has no sub-kind entry. The dictionary
                // is built from the same new-term list, so every added node should have one.
                SSCommon.ContactInput6Add(ref terminalData, termSubKbnDic[strId]);
                //サウンドディレクトリ
                SSCommon.TDataAdd(ref terminalData, "SoundDirectory", SSCommon.g_LoadSystemDirectry + "\\Sound");
                // This overload is called without a key list, unlike the rebuild loop above.
                SSCommon.ReadWriteSettingFile(sqlConn, strId, terminalData, terminalBaseData);
                index2++;
            }

            // Keeps only file-list entries that some station's LoadDirectory ends with. An entry
            // equal to the last folder name of a station's LoadDirectory is kept, and entries with
            // no matching station are left out of SettingFileList.txt.
            var tempWriteList = MainDataList.TerminalFileList.Where(x => MainDataList.TerminalBaseList.Values.Any(y => SSCommon.TBDataListRead(y, "LoadDirectory").EndsWith(x))).ToList();

            var tempExportPath = SSCommon.g_LoadSystemDirectry + "\\CommonData\\SettingFileList.txt";
            SSCommon.WriteTerminalList(tempWriteList, tempExportPath);
        }

        /// <summary>
        /// Creates one station from its device template. It sets names, admin credentials, unlock
        /// key and schedules, creates its key/value table and row in TermNoList, and writes its
        /// setting files.
        /// </summary>
        private void _ConvertToNewix_Add(SQLiteConnection sqlConn,
                                         string termNo,
                                         string termName,
                                         string termNameKana,
                                         string location,
                                         string deviceTypeNo,
                                         string systemId,
                                         string systemPassword)
        {
            string strLoadDirectry = SSCommon.g_LoadSystemDirectry;

            try
            {
                DateTime dtNow = DateTime.Now;
                // Table names are read once, before anything changes, and the free-name search
                // below works only against this list.
                var tableNameList = SQLCommon.ListSingleRead(sqlConn, "SELECT TABLENAME FROM TermNoList");
                // KeyName of the device type drives both the template choice and the model checks
                // below.
                string strTermType = MainDataList.DeviceTypes[deviceTypeNo].KeyName;

                //テンプレート取得
                String strTemplate = SSCommon.GetTemplateSettingFile(strTermType);

                //読込ディレクトリ作成
                //番号+西暦時分秒ミリ秒でディレクトリ名を作成  NOD-番号-yyyyMMdd_hhmmssms
                string strDisectory = SSCommon.CreateSaveFileName(termNo, dtNow);
                // Only strDisectory is added to SettingFileList.txt. The full path under Setting
                // is stored in LoadDirectory.
                String strFullPathDisectory = strLoadDirectry + "\\Setting\\" + strDisectory;

                //基本情報
                var terminalBaseData = new TerminalBaseDataList();

                // レコードの初期化
                terminalBaseData.TerminalData.Clear();

                //テンプレートファイルから基本情報の取得
                var strData = new string[0];
                // BaseDataRead fills the base data and also returns strData, which DataRead and
                // WriteSettingFile reuse later.
                TemplateSetting.BaseDataRead(strTemplate, ref terminalBaseData, ref strData, true);

                // TermNoリスト: 追加
                terminalBaseData.TerminalData["BI_NODE_NO"] = termNo;

                // TermNoリスト: 変更
                terminalBaseData.TerminalData["BI_DEVICE_NAME"] = termName;
                // The name is always assigned. The kana and location keys are set only when the
                // template already has them.
                if (terminalBaseData.TerminalData.ContainsKey("BI_DEVICE_PRONUNCIATION_NAME"))
                {
                    terminalBaseData.TerminalData["BI_DEVICE_PRONUNCIATION_NAME"] = termNameKana;
                }

                //Newixでは設置場所レコードの仕様が変わったので有無で分岐
                if (terminalBaseData.TerminalData.ContainsKey("BI_LOCATION"))
                {
                    terminalBaseData.TerminalData["BI_LOCATION"] = location;
                }

                //極薄・小型15兄弟をサポートする場合はここに型番をいれる
                if (strTermType == "IX-MV7"
                    || strTermType == "IX-RS"
                    || strTermType == "IXW-MA"
                    || strTermType == "IX-SPMIC"
                    || strTermType == "IX-DV"
                    || strTermType == "IX-SS"
                    || strTermType == "IX-SS-2G"
                    || strTermType == "IX-EA"
                    || strTermType == "IX-DVM"
                    || strTermType == "IX-FA")
                {
                    //極薄・小型15兄弟
                    if (SSCommon.IsExistExtendMode())
                    {
                        //推奨端末は拡張モードを標準でON
                        terminalBaseData.TerminalData["BI_SYSTEM_EXTEND_MODE"] = "1";
                    }
                    // Any of the listed models marks NewIX stations present, and every other model
                    // marks IX stations present. The delete step lowers these system flags and
                    // then rescans to restore them.
                    MainDataList.SystemData.NewIxStationExist = true;
                }
                else
                {
                    MainDataList.SystemData.IxStationExist = true;
                }

                // 機種情報: 業務機能区分
                terminalBaseData.TerminalData["BI_DEVICE_TYPE"] = deviceTypeNo;

                //設定ファイルの出力先ディレクトリを基本情報に追加する。
                terminalBaseData.TerminalData["LoadDirectory"] = strFullPathDisectory;

                //通信時メモA/Bで現在の通信IDとパスワードを保存しておく
                terminalBaseData.TerminalData["BI_COMMUNICATION_MEMO_A"] = terminalBaseData.TerminalData["BI_ADMIN_ID"];
                // The template's own admin ID and password are copied into the two memo keys
                // before they are overwritten with the system values.
                terminalBaseData.TerminalData["BI_COMMUNICATION_MEMO_B"] = terminalBaseData.TerminalData["BI_ADMIN_PASS"];
                //管理者情報: ID/パスワードに親機の値をコピー
                terminalBaseData.TerminalData["BI_ADMIN_ID"] = systemId;
                terminalBaseData.TerminalData["BI_ADMIN_PASS"] = systemPassword;

                var terminalData = new TerminalDataList();

                //テンプレートファイルから基本情報以外の設定情報を取得
                TemplateSetting.DataRead(strTemplate, ref terminalData, ref strData);

                //IPバージョン
                SSCommon.TDataListWrite(ref terminalData, "NE_IP_VERSION", MainDataList.SystemData.Transmission.Equals("IPv4") ? "1" : "2");

                //本体解除の初期値ランダム作成
                string key = RandomNumberGeneratorExtensions.GetNumber(RandomNumberGenerator.Create(), 20);
                // The value returned by GetNumber with a new RandomNumberGenerator becomes the
                // unlock key. ChkReleaseType reads the base data just built from the template, so
                // NewIX stations store the key under the contact output key and others under
                // FU_UNLOCK_KEY.
                if (SSCommon.ChkReleaseType(terminalBaseData) == "NewIX")
                {
                    SSCommon.TDataListWrite(ref terminalData, "CU_CONTACT_OUTPUT_1_UNLOCK_KEY", key);
                }
                else
                {
                    SSCommon.TDataListWrite(ref terminalData, "FU_UNLOCK_KEY", key);
                }

                //自動解除=ONの場合の初期値を変更
                if (MainDataList.SystemData.AutoUnlockSet)
                {
                    //NewIX
                    if (SSCommon.ChkReleaseType(terminalBaseData) == "NewIX")
                    {
                        //SPMIC以外
                        if (!strTermType.Equals("IX-SPMIC"))
                        {
                            // 商品名非解除対象機種(4200E)以外は、1(解除)、4200Eは、4(呼出)
                            terminalData.TerminalData["CU_CONTACT_OUTPUT_1_USAGE_VER3"] = Device.IsNotUnlockFunction(strTermType) ? "1" : "4";
                        }
                    }
                    //IX
                    else
                    {
                        // For IX stations both contact output keys are written through
                        // TDataListWrite. For NewIX stations only the usage key is set through the
                        // indexer, and IX-SPMIC keeps its template value.
                        SSCommon.TDataListWrite(ref terminalData, "CU_CONTACT_OUTPUT_1_USAGE_VER3", "1");
                        SSCommon.TDataListWrite(ref terminalData, "FU_CONTACT_OUTPUT_1_USE", "1");
                    }
                }

                //ここで基本情報OKなのでTerminalBaseListに追加しておく。
                MainDataList.TerminalBaseList.Add(termNo, terminalBaseData);

                //スケジュールタイプ毎の設定ーー出力端子・送出背景音楽・放送放音・チャイム鳴動・内線受付時間
                SSCommon.WriteScheduleDataContactOutput(termNo, terminalData);
                // These writers follow the contact-output writer and take the same termNo and
                // terminalData. Only the transfer writer also needs the connection, and all of
                // them run after the station was added to TerminalBaseList.
                SSCommon.WriteScheduleDataCallSend(termNo, terminalData);
                SSCommon.WriteScheduleDataRecording(termNo, terminalData);
                SSCommon.WriteScheduleDataChime(termNo, terminalData);
                SSCommon.WriteScheduleDataTransfer(sqlConn, termNo, terminalData);

                //インポートファイルリストを書き出す
                var tempWriteList = MainDataList.TerminalFileList.Select(Path.GetFileName)
                                                .ToList();
                // Existing entries are reduced to file names and the new folder name is appended,
                // so SettingFileList.txt lists folder names only.
                tempWriteList.Add(strDisectory);

                String strInportFileList = strLoadDirectry + "\\CommonData\\SettingFileList.txt";
                SSCommon.WriteTerminalList(tempWriteList, strInportFileList);

                //NewIXのテーブルも作成する
                //	重複防止の為に、空いている（存在しない）IDを探す *SD本体で登録されていない場合を考慮する。
                string newTableId = termNo;
                // The table name defaults to the station number. When that name is taken, the
                // number is raised by one until a free "Tbl" name is found. The TermNoList row
                // still maps the original termNo to whatever table name was chosen.
                if (tableNameList.Contains("Tbl" + newTableId))
                {
                    int iNewId = SSCommon.TryParseInt32(newTableId);
                    while (tableNameList.Contains("Tbl" + newTableId))
                    {
                        iNewId += 1;
                        newTableId = SSCommon.TryParseString(iNewId);
                        if (newTableId.Length < termNo.Length)
                        {
                            // Keeps the width of the station number. With termNo "0012" and
                            // Tbl0012 taken, iNewId becomes 13 and "13" is shorter than 4, so it
                            // is padded to "0013" and the name tried is Tbl0013.
                            newTableId = SSCommon.ZeroFillFormat(iNewId, termNo.Length);
                        }
                    }
                }

                // IF NOT EXISTS keeps this from failing when a table with the chosen name already
                // exists.
                var createTableCommand = "CREATE TABLE IF NOT EXISTS " + "Tbl" + newTableId + " (KEYNAME TEXT NOT NULL," + "VALUE TEXT);";
                // Table and index share the chosen id, for example Tbl0013 and Idx0013.
                var createIndexCommand = "CREATE INDEX IF NOT EXISTS Idx" + newTableId + " ON " + "Tbl" + newTableId +
                                        "(KEYNAME)";

                SQLCommon.InitTable(sqlConn, createTableCommand, createIndexCommand, new List<string>());
                // Single quotes are doubled so that a quote inside the number or table name stays
                // inside the SQL string literal.
                SQLCommon.Transaction(sqlConn, "INSERT INTO TermNoList (TERMNO, TABLENAME) VALUES ('" + termNo?.Replace("'", "''") + "','Tbl" + newTableId?.Replace("'", "''") + "')");
                // The two maps are kept as inverses: number to table name, and table name to
                // number. The TermNoList row written just above holds the same pair.
                MainDataList.TermNoList.Add(termNo, "Tbl" + newTableId);
                MainDataList.TableList.Add("Tbl" + newTableId, termNo);

                // A failed write raises HandledException, which the last catch logs and rethrows.
                // By then the table, the TermNoList row and both maps already hold the station.
                if (!SSCommon.WriteSettingFile(sqlConn, termNo, terminalData, terminalBaseData, strData))
                {
                    throw new HandledException(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_SETTING"));
                }

                //ノード設定で追加する機種によっては機種Noの読み出しが遅れるのでここで設定
                MainDataList.TerminalBaseList.Remove(termNo);
                // Remove and then Add re-register the same terminalBaseData object under termNo
                // after WriteSettingFile has run.
                MainDataList.TerminalBaseList.Add(termNo, terminalBaseData);
                // The node folder is created by number only after the station has been registered.
                SSCommon.CreateNodeFolder(termNo);

                // A cancel raised during the steps above is turned into an IOException. The
                // IOException handler then shows the capacity message, and the system file is not
                // written.
                if (SSCommon.g_isProcessCancel)
                {
                    throw new IOException();
                }

                SSCommon.RefreshConsNumber();

                //新増設で運用したのでシステム設定ファイルを記録する。
                SSCommon.WriteSystemSettingXML(strLoadDirectry);
                SSCommon.IsLoadFileSystemData();
                SSCommon.IsLoadTerminalFileList(strInportFileList);
            }
            catch (OutOfMemoryException e)
            {
                // An out-of-memory error shows the busy warning, sets the cancel flag and returns
                // normally, so the calling loop moves on to its next node.
                AppCommon.Logger.Error(e);
                SSCommon.MessageWarning(MessageCommon.MsgWarSystemIsBusy);
                SSCommon.g_isProcessCancel = true;
            }
            catch (IOException e)
            {
                AppCommon.Logger.Error(e);
                SSCommon.MessageError(MessageCommon.MsgErrCapacity);
                SSCommon.g_isProcessCancel = true;
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error(e);
                throw;
            }
        }

        /// <summary>
        /// Rewrites the DS settings of stations whose speed-dial buttons refer to deleted tou
        /// entries. Every station is read from its table, but only a NewIX station whose update
        /// reports a change gets its DS group written back.
        /// </summary>
        public void ConvertToNewix_TouDelete(SQLiteConnection SqlConn, IReadOnlyList<M_TOU> deleteTouList)
        {
            try
            {
                // An empty list returns before any station is read.
                if (0 >= deleteTouList.Count)
                {
                    return;
                }

                //DBに存在している端末一覧を再度取得
                List<string> dbTerminalList = MainDataList.TerminalBaseList.Keys.ToList();

                for (int i = 0; i < dbTerminalList.Count; i++)
                {
                    // The total passed is the number of deleted tou entries, while the count runs
                    // over the stations.
                    Updating?.Invoke(this, EUpdatingMethod.DataWriting, deleteTouList.Count, i + 1);

                    var termBaseData = MainDataList.TerminalBaseList[dbTerminalList[i]];
                    var termData = new TerminalDataList();
                    var outKeyList = new List<string>();
                    var deviceKind = string.Empty;
                    // readOutFlag stays false for stations that are not NewIX, so they are read
                    // but never written.
                    var readOutFlag = false;

                    SSCommon.SettingDataInit(ref termData);
                    SSCommon.IsDBDataAllRead(SqlConn, dbTerminalList[i], ref termData);

                    deviceKind = SSCommon.ChkReleaseType(termBaseData);
                    //NewIX
                    if ("NewIX" == deviceKind)
                    {
                        readOutFlag = SSCommon.UpdateSpeeddialBtnTouDataNewIX(SqlConn, dbTerminalList[i], ref termData, deleteTouList);
                    }
                    if (readOutFlag)
                    {
                        if (!outKeyList.Contains("DS"))
                        {
                            outKeyList.Add("DS");
                        }
                    }

                    //書き込み処理
                    if (outKeyList.Count > 0)
                    {
                        // The support data's bConfigFileOutput flag is passed on as the last
                        // argument.
                        SSCommon.ReadWriteSettingFile(SqlConn, dbTerminalList[i], termData, termBaseData, outKeyList, MainDataList.SupportData.bConfigFileOutput);
                    }
                }
            }
            catch (IOException e)
            {
                AppCommon.Logger.Error(e);
                SSCommon.MessageError(MessageCommon.MsgErrCapacity);
                SSCommon.g_isProcessCancel = true;
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error(e);
                throw;
            }
        }

        /// <summary>
        /// Works like the tou pass, but for deleted room IDs. The device check uses the model from
        /// the station's M_TERM row through CanSpeedDialCallRoom instead of the release type.
        /// </summary>
        public void ConvertToNewix_RoomDelete(SQLiteConnection SqlConn, HashSet<long> deleteRoomIdList)
        {
            try
            {
                // An empty set returns before any station is read.
                if (0 >= deleteRoomIdList.Count)
                {
                    return;
                }

                //DBに存在している端末一覧を再度取得
                List<string> dbTerminalList = MainDataList.TerminalBaseList.Keys.ToList();

                for (int i = 0; i < dbTerminalList.Count; i++)
                {
                    Updating?.Invoke(this, EUpdatingMethod.DataWriting, deleteRoomIdList.Count, i + 1);

                    var termBaseData = MainDataList.TerminalBaseList[dbTerminalList[i]];
                    var termData = new TerminalDataList();
                    var outKeyList = new List<string>();
                    var readOutFlag = false;

                    // First throws if no M_TERM row matches this station number.
                    M_TERM oldTerm = M_TERM.SelectFetchByTermNo(SqlConn, dbTerminalList[i]).First();

                    SSCommon.SettingDataInit(ref termData);
                    SSCommon.IsDBDataAllRead(SqlConn, dbTerminalList[i], ref termData);

                    // 内部呼出ボタンで発呼を許可している機種の場合に削除処理実施
                    if (Device.CanSpeedDialCallRoom(Device.EnumToTypeName((EDeviceKbn) oldTerm.TERM_KBN)))
                    {
                        // The button update is matched by the station's TERM_ID from M_TERM, while
                        // the station's settings are read by its number.
                        readOutFlag = SSCommon.UpdateSpeeddialBtnRoomDataNewIX(SqlConn, oldTerm.TERM_ID, ref termData, deleteRoomIdList);
                    }
                    if (readOutFlag)
                    {
                        if (!outKeyList.Contains("DS"))
                        {
                            outKeyList.Add("DS");
                        }
                    }

                    //書き込み処理
                    if (outKeyList.Count > 0)
                    {
                        SSCommon.ReadWriteSettingFile(SqlConn, dbTerminalList[i], termData, termBaseData, outKeyList, MainDataList.SupportData.bConfigFileOutput);
                    }
                }
            }
            catch (IOException e)
            {
                AppCommon.Logger.Error(e);
                SSCommon.MessageError(MessageCommon.MsgErrCapacity);
                SSCommon.g_isProcessCancel = true;
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error(e);
                throw;
            }
        }

        /// <summary>
        /// Appends the tou and room of the call-send destination as two "&amp;&amp;&amp;" fields.
        /// When there is no call-send row, two empty fields are appended instead. A missing room or
        /// tou is logged and nothing is appended.
        /// </summary>
        public static void CA_CONTACT_INPUTnn_DST_GRUP(SQLiteConnection sqlConn,
                                                       ref string setValue,
                                                       string termNo,
                                                       string deviceTyepName,
                                                       int contactInputNo,
                                                       bool outputFlg)
        {
            // With output off, or a model that cannot call rooms from contact inputs, setValue is
            // left unchanged. The DS helpers instead pad empty fields when output is off.
            if (!outputFlg)
            {
                return;
            }

            if (!Device.CanContactInputCallSendRoom(deviceTyepName))
            {
                return;
            }

            // The station number is bound as a parameter, not concatenated into the SQL.
            var term = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, "TERM_NO_CD=@termNo", null, null, new SQLiteParameter("@termNo", termNo)).FirstOrDefault();
            // A missing station is only logged at debug level, and setValue stays as it was.
            if (term is null)
            {
                AppCommon.Logger.Debug(string.Format("TermNo[{0}]: {1} NOT FOUND.", termNo, nameof(M_TERM)));
                return;
            }

            // TERM_ID and contactInputNo are formatted into the filter text, and only the first
            // matching row is used.
            var callSend = NorveviaDbEntityLight.SelectFetchToNewInstances<T_CALL_SEND>(
                                          sqlConn,
                                          $"{nameof(T_CALL_SEND.TERM_ID)}={term.TERM_ID} AND {nameof(T_CALL_SEND.CONTACT_INPUT_NO)}={contactInputNo}",
                                          null,
                                          null)
                                      .FirstOrDefault();
            if (callSend != null)
            {
                var room = SystemDataList.RoomList.FirstOrDefault(x => x.ROOM_ID == callSend.CALL_ROOM_ID);
                if (room is null)
                {
                    AppCommon.Logger.Debug(string.Format("RoomId[{0}]: {1} NOT FOUND.", callSend.CALL_ROOM_ID, nameof(M_ROOM)));
                    return;
                }

                var tou = SystemDataList.TouList.FirstOrDefault(x => x.TOU_ID == room.TOU_ID);
                if (tou is null)
                {
                    AppCommon.Logger.Debug(string.Format("TouId[{0}]: {1} NOT FOUND.", room.TOU_ID, nameof(M_TOU)));
                    return;
                }

                // Example: tou "01" and room "101" append "&&&01&&&101".
                setValue += "&&&" + tou.TOU_NO_CD + "&&&" + room.ROOM_NO_CD;
            }
            else
            {
                // Two empty fields: "&&&" twice, which is six ampersands.
                setValue += "&&&&&&";
            }
        }

        /// <summary>
        /// Appends ten "&amp;&amp;&amp;" fields for one speed-dial button: 3 for the room call, 2
        /// for paging and 5 for message paging (3 + 2 + 5 = 10). If output is off or there is no
        /// button row, ten empty fields are appended.
        /// </summary>
        public static void DS_SPEEDDIAL_BTN_nn_VER4(SQLiteConnection sqlConn,
                                                    ref string setValue,
                                                    string termNo,
                                                    int speeddialBtnNo,
                                                    bool outputFlg)
        {
            // Output off pads ten empty fields so that later fields keep their positions. A
            // missing station returns with nothing appended, whereas a missing button row gets the
            // ten empty fields.
            if (!outputFlg)
            {
                for (int i = 0; i < 10; i++)
                    setValue += "&&&";
                return;
            }

            var term = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, "TERM_NO_CD=@termNo", null, null, new SQLiteParameter("@termNo", termNo)).FirstOrDefault();
            if (term is null)
            {
                AppCommon.Logger.Debug(string.Format("TermNo[{0}]: {1} NOT FOUND.", termNo, nameof(M_TERM)));
                return;
            }

            var speeddialBtn = NorveviaDbEntityLight.SelectFetchToNewInstances<T_SPEEDDIAL_BTN>(
                                                  sqlConn,
                                                  $"{nameof(T_SPEEDDIAL_BTN.TERM_ID)}={term.TERM_ID} AND {nameof(T_SPEEDDIAL_BTN.SPEEDDIAL_BTN_NO)}={speeddialBtnNo}",
                                                  null,
                                                  null)
                                              .FirstOrDefault();
            if (speeddialBtn != null)
            {
                //内部呼出ボタンアシストリストが存在する場合
                if (0 < speeddialBtn.CALL_ROOM_ID)
                {
                    // A CALL_ROOM_ID of 0 or less means no call room and gives three empty fields.
                    var callRoom = SystemDataList.RoomList.FirstOrDefault(x => x.ROOM_ID == speeddialBtn.CALL_ROOM_ID);
                    if (callRoom is null)
                    {
                        AppCommon.Logger.Debug(string.Format("RoomId[{0}]: {1} NOT FOUND.", speeddialBtn.CALL_ROOM_ID, nameof(M_ROOM)));
                        return;
                    }

                    var tou = SystemDataList.TouList.FirstOrDefault(x => x.TOU_ID == callRoom.TOU_ID);
                    if (tou is null)
                    {
                        AppCommon.Logger.Debug(string.Format("TouId[{0}]: {1} NOT FOUND.", callRoom.TOU_ID, nameof(M_TOU)));
                        return;
                    }

                    // Example: tou "01", room "101" and priority 2 append "&&&01&&&101&&&2".
                    setValue += "&&&" + tou.TOU_NO_CD;
                    setValue += "&&&" + callRoom.ROOM_NO_CD;
                    setValue += "&&&" + speeddialBtn.CALL_ROOM_PRIORITY;
                }
                else
                {
                    setValue += "&&&";
                    setValue += "&&&";
                    setValue += "&&&";
                }

                //アシステスト放送先アシストリストが存在する場合
                if (0 < speeddialBtn.TOU_PAGING_TOU_ID)
                {
                    var tou = SystemDataList.TouList.FirstOrDefault(x => x.TOU_ID == speeddialBtn.TOU_PAGING_TOU_ID);
                    if (tou is null)
                    {
                        AppCommon.Logger.Debug(string.Format("TouId[{0}]: {1} NOT FOUND.", speeddialBtn.TOU_PAGING_TOU_ID, nameof(M_TOU)));
                        // Returning here keeps the three call-room fields already appended and
                        // adds no more, so the value ends with fewer than ten fields.
                        return;
                    }

                    setValue += "&&&" + tou.TOU_NO_CD;
                    setValue += "&&&" + speeddialBtn.TOU_PAGING_PRIORITY;
                }
                else
                {
                    setValue += "&&&";
                    setValue += "&&&";
                }

                //伝言放送先アシストリストが存在する場合
                if (0 < speeddialBtn.TOU_MESSAGE_PAGING_TOU_ID)
                {
                    var tou = SystemDataList.TouList.FirstOrDefault(x => x.TOU_ID == speeddialBtn.TOU_MESSAGE_PAGING_TOU_ID);
                    if (tou is null)
                    {
                        AppCommon.Logger.Debug(string.Format("TouId[{0}]: {1} NOT FOUND.", speeddialBtn.TOU_MESSAGE_PAGING_TOU_ID, nameof(M_TOU)));
                        return;
                    }

                    setValue += "&&&" + tou.TOU_NO_CD;
                    // Message paging appends tou, sound number, custom number, priority and ring
                    // count, in that order.
                    setValue += "&&&" + speeddialBtn.TOU_MESSAGE_PAGING_SOUND_NO;
                    setValue += "&&&" + speeddialBtn.TOU_MESSAGE_PAGING_CUSTOM_NO;
                    setValue += "&&&" + speeddialBtn.TOU_MESSAGE_PAGING_PRIORITY;
                    setValue += "&&&" + speeddialBtn.TOU_MESSAGE_PAGING_RING_COUNT;
                }
                else
                {
                    setValue += "&&&";
                    setValue += "&&&";
                    setValue += "&&&";
                    setValue += "&&&";
                    setValue += "&&&";
                }
            }
            else
            {
                for (int i = 0; i < 10; i++)
                    setValue += "&&&";
            }
        }

        /// <summary>
        /// Works like VER4 but appends 12 fields: the same 10, plus the all-paging kind and the
        /// paging kind.
        /// </summary>
        public static void DS_SPEEDDIAL_BTN_nn_VER5(SQLiteConnection sqlConn,
                                                    ref string setValue,
                                                    string termNo,
                                                    int speeddialBtnNo,
                                                    bool outputFlg)
        {
            if (!outputFlg)
            {
                // Output off pads twelve empty fields here, two more than VER4.
                for (int i = 0; i < 12; i++)
                    setValue += "&&&";
                return;
            }

            var term = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, "TERM_NO_CD=@termNo", null, null, new SQLiteParameter("@termNo", termNo)).FirstOrDefault();
            if (term is null)
            {
                AppCommon.Logger.Debug(string.Format("TermNo[{0}]: {1} NOT FOUND.", termNo, nameof(M_TERM)));
                return;
            }

            var speeddialBtn = NorveviaDbEntityLight.SelectFetchToNewInstances<T_SPEEDDIAL_BTN>(
                                                  sqlConn,
                                                  $"{nameof(T_SPEEDDIAL_BTN.TERM_ID)}={term.TERM_ID} AND {nameof(T_SPEEDDIAL_BTN.SPEEDDIAL_BTN_NO)}={speeddialBtnNo}",
                                                  null,
                                                  null)
                                              .FirstOrDefault();
            if (speeddialBtn != null)
            {
                //内部呼出ボタンアシストリストが存在する場合
                if (0 < speeddialBtn.CALL_ROOM_ID)
                {
                    var callRoom = SystemDataList.RoomList.FirstOrDefault(x => x.ROOM_ID == speeddialBtn.CALL_ROOM_ID);
                    if (callRoom is null)
                    {
                        AppCommon.Logger.Debug(string.Format("RoomId[{0}]: {1} NOT FOUND.", speeddialBtn.CALL_ROOM_ID, nameof(M_ROOM)));
                        return;
                    }

                    var tou = SystemDataList.TouList.FirstOrDefault(x => x.TOU_ID == callRoom.TOU_ID);
                    if (tou is null)
                    {
                        AppCommon.Logger.Debug(string.Format("TouId[{0}]: {1} NOT FOUND.", callRoom.TOU_ID, nameof(M_TOU)));
                        return;
                    }

                    setValue += "&&&" + tou.TOU_NO_CD;
                    setValue += "&&&" + callRoom.ROOM_NO_CD;
                    setValue += "&&&" + speeddialBtn.CALL_ROOM_PRIORITY;
                }
                else
                {
                    setValue += "&&&";
                    setValue += "&&&";
                    setValue += "&&&";
                }

                //アシストリストが存在する場合
                if (0 < speeddialBtn.TOU_PAGING_TOU_ID)
                {
                    var tou = SystemDataList.TouList.FirstOrDefault(x => x.TOU_ID == speeddialBtn.TOU_PAGING_TOU_ID);
                    if (tou is null)
                    {
                        AppCommon.Logger.Debug(string.Format("TouId[{0}]: {1} NOT FOUND.", speeddialBtn.TOU_PAGING_TOU_ID, nameof(M_TOU)));
                        return;
                    }

                    setValue += "&&&" + tou.TOU_NO_CD;
                    setValue += "&&&" + speeddialBtn.TOU_PAGING_PRIORITY;
                }
                else
                {
                    setValue += "&&&";
                    setValue += "&&&";
                }

                //伝言放送先アシストリストが存在する場合
                if (0 < speeddialBtn.TOU_MESSAGE_PAGING_TOU_ID)
                {
                    var tou = SystemDataList.TouList.FirstOrDefault(x => x.TOU_ID == speeddialBtn.TOU_MESSAGE_PAGING_TOU_ID);
                    if (tou is null)
                    {
                        AppCommon.Logger.Debug(string.Format("TouId[{0}]: {1} NOT FOUND.", speeddialBtn.TOU_MESSAGE_PAGING_TOU_ID, nameof(M_TOU)));
                        return;
                    }

                    setValue += "&&&" + tou.TOU_NO_CD;
                    setValue += "&&&" + speeddialBtn.TOU_MESSAGE_PAGING_SOUND_NO;
                    setValue += "&&&" + speeddialBtn.TOU_MESSAGE_PAGING_CUSTOM_NO;
                    setValue += "&&&" + speeddialBtn.TOU_MESSAGE_PAGING_PRIORITY;
                    setValue += "&&&" + speeddialBtn.TOU_MESSAGE_PAGING_RING_COUNT;
                }
                else
                {
                    setValue += "&&&";
                    setValue += "&&&";
                    setValue += "&&&";
                    setValue += "&&&";
                    setValue += "&&&";
                }

                //全放送区分が存在する場合
                if (0 < speeddialBtn.ALL_PAGING_KBN)
                {
                    // An ALL_PAGING_KBN of 0 or less is written as an empty field.
                    setValue += "&&&" + speeddialBtn.ALL_PAGING_KBN;
                }
                else
                {
                    setValue += "&&&";
                }

                //放送先アシストリストが存在する場合
                if (0 < speeddialBtn.TOU_PAGING_TOU_ID)
                {
                    // The paging kind is written only when TOU_PAGING_TOU_ID is positive, the same
                    // test as for the paging fields. A button without a paging tou gets an empty
                    // twelfth field whatever its TOU_PAGING_KBN holds.
                    setValue += "&&&" + speeddialBtn.TOU_PAGING_KBN;
                }
                else
                {
                    setValue += "&&&";
                }
            }
            else
            {
                // The full order for a button with all parts set is: call tou, room, priority;
                // paging tou, priority; message tou, sound, custom, priority, ring count;
                // all-paging kind; paging kind.
                for (int i = 0; i < 12; i++)
                    setValue += "&&&";
            }
        }

        /// <summary>
        /// Yields each stored KEYNAME/VALUE row whose key is in keyNames, sorted by key and then
        /// value. Key names are bound as parameters, and the table name comes from
        /// SSCommon.DBGetTable. Nothing runs until the caller enumerates, and the command and
        /// reader stay open until enumeration ends.
        /// </summary>
        private static IEnumerable<DBTerminalData> _NewixDbLoad(SQLiteConnection sqlConn,
                                                                string termNo,
                                                                params string[] keyNames)
        {
            using (var cmd = sqlConn.CreateCommand())
            {
                // Example: keys "A" and "B" give the placeholders "@key0,@key1", and the loop
                // below binds @key0 to "A" and @key1 to "B".
                var keyNameParams = string.Join(",", keyNames.Select((x, i) => "@key" + i));
                for (var i = 0; i < keyNames.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@key" + i, keyNames[i]);
                }
                cmd.CommandText = "SELECT KEYNAME, VALUE FROM " + SSCommon.DBGetTable(sqlConn, termNo) + " WHERE KEYNAME IN (" + keyNameParams +
                                  ") ORDER BY 1,2";
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The indexer returns DBNull for an SQL NULL, and DBNull.ToString gives
                        // "", so a NULL column comes back as an empty string.
                        yield return new DBTerminalData()
                                     {
                                         Keyname = reader[0]?.ToString(),
                                         Value = reader[1]?.ToString()
                                     };
                    }
                }
            }
        }

        public static IEnumerable<string> NewixValueSplit(string value)
        {
            // StringSplitOptions.None keeps empty fields so that positions stay aligned:
            // "a&&&&&&b" splits into "a", "" and "b".
            return value.Split(new[] { "&&&" }, StringSplitOptions.None);
        }

        /// <summary>
        /// Resolves one stored address book entry to an M_TERM, using the entry's first
        /// "&amp;&amp;&amp;" field as the station number.
        /// </summary>
        public class SI_ADDRESS_BOOK_VER3
        {
            public M_TERM Term { get; set; }

            public SI_ADDRESS_BOOK_VER3(M_TERM term)
            {
                Term = term;
            }

            public static SI_ADDRESS_BOOK_VER3 CreateFromNewixData(DBTerminalData dbData,
                                                                   IEnumerable<M_TERM> terms)
            {
                var splitValue = NewixValueSplit(dbData.Value);
                // An empty value still yields one field, "", because Split always returns at least
                // one element.
                var termNo = splitValue.First();
                // Term is null when no stored station has the first field as its number.
                return new SI_ADDRESS_BOOK_VER3(terms.FirstOrDefault(x => x.TERM_NO_CD == termNo));
            }
        }

        /// <summary>
        /// Reads the address book keys of every stored station and maps each M_TERM to its resolved
        /// entries, all resolved against the same M_TERM array. ToArray runs each station's reader
        /// to the end before the next station is read.
        /// </summary>
        public IDictionary<M_TERM, IEnumerable<SI_ADDRESS_BOOK_VER3>> LoadNewixAddressBook(SQLiteConnection sqlConn)
        {
            var alls = new Dictionary<M_TERM, IEnumerable<SI_ADDRESS_BOOK_VER3>>();
            var terms = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, null, null, null).ToArray();
            foreach (var term in terms)
            {
                var addresses = _NewixDbLoad(sqlConn,
                                             term.TERM_NO_CD,
                                             SQLConst.LIST_KEY_RELATION__OTHER_PRODUCT_BOOK
                                                     .ToArray())
                               .Select(x => SI_ADDRESS_BOOK_VER3.CreateFromNewixData(x, terms)).ToArray();
                alls.Add(term, addresses);
            }

            return alls;
        }

        /// <summary>
        /// Basic data of one station for ToSystemExtendOn, built either from a station's key/value
        /// table or from an IP phone record, in which case TermTableName is empty.
        /// </summary>
        public class TermBasicInfo
        {
            public string TermNo { get; }
            public string TermTableName { get; }
            public EDeviceKbn DeviceKbn { get; }
            public string DeviceTypeName { get; }
            public bool SystemExtend { get; }
            public string TermName { get; }
            public string TermNameKana { get; }
            public string Location { get; }

            public TermBasicInfo(SQLiteConnection sqlConn,
                                 string termNo,
                                 string termTableName)
            {
                var termTable = NewixTermTable.SelectFetchByKeyName(sqlConn,
                                                                    termTableName,
                                                                    new[]
                                                                    {
                                                                        "BI_DEVICE_NAME",
                                                                        "BI_DEVICE_TYPE",
                                                                        "BI_DEVICE_PRONUNCIATION_NAME",
                                                                        "BI_SYSTEM_EXTEND_MODE",
                                                                        "BI_LOCATION"
                                                                    });
                TermNo = termNo;
                TermTableName = termTableName;
                // First throws if BI_DEVICE_NAME or BI_DEVICE_TYPE is missing, and int.Parse
                // throws if the type is not numeric. The other keys fall back to an empty string.
                TermName = termTable.First(x => x.KEYNAME == "BI_DEVICE_NAME").VALUE;
                TermNameKana = termTable.FirstOrDefault(x => x.KEYNAME == "BI_DEVICE_PRONUNCIATION_NAME")?.VALUE ??
                               string.Empty;
                Location = termTable.FirstOrDefault(x => x.KEYNAME == "BI_LOCATION")?.VALUE ??
                               string.Empty;
                var device = termTable.First(x => x.KEYNAME == "BI_DEVICE_TYPE").VALUE;
                // Any integer converts to the enum. For example, "12" becomes (EDeviceKbn)12 even
                // when no member has that value.
                DeviceKbn = (EDeviceKbn) int.Parse(device);
                DeviceTypeName = Device.EnumToTypeName(DeviceKbn);
                var systemExtend = termTable.FirstOrDefault(x => x.KEYNAME == "BI_SYSTEM_EXTEND_MODE")?.VALUE;
                // Only the value "1" counts as extend mode on.
                SystemExtend = systemExtend == 1.ToString();
            }

            public TermBasicInfo(TerminalBaseDataList ipTBDataList)
            {
                // Number and name are used exactly as TBDataListRead returns them. Only kana and
                // location fall back to "" on null.
                TermNo = SSCommon.TBDataListRead(ipTBDataList, "SI_IP_TERMINAL_NO");
                TermTableName = string.Empty;
                TermName = SSCommon.TBDataListRead(ipTBDataList, "SI_IP_TERMINAL_NAME");
                TermNameKana = SSCommon.TBDataListRead(ipTBDataList, "SI_IP_TERMINAL_KANA") ?? string.Empty;
                Location = SSCommon.TBDataListRead(ipTBDataList, "SI_IP_TERMINAL_LOC") ?? string.Empty;
                DeviceKbn = EDeviceKbn.IpPhone;
                DeviceTypeName = Device.EnumToTypeName(DeviceKbn);
                // IP phones have no table and are treated as extend mode on, so ToSystemExtendOn
                // passes over them.
                SystemExtend = true;
            }
        }

        /// <summary>
        /// For each station not yet in extend mode, writes BI_SYSTEM_EXTEND_MODE as "1". For master
        /// models it also rebuilds PA_ALL_PAGING_SELECT from the station's address book.
        /// termBasicInfoDic holds only stations with table data, keyed by table name, and is used
        /// to look up the target of each address book entry.
        /// </summary>
        public static void ToSystemExtendOn(SQLiteConnection sqlConn,
                                            IReadOnlyCollection<NewixDataConverter.TermBasicInfo> termBasicInfos)
        {
            // Keyed by table name. ToDictionary throws if two stations share a table name.
            var termBasicInfoDic = termBasicInfos.Where(x => Device.IsHaveNewixFormatData((int) x.DeviceKbn))
                                                 .ToDictionary(k => k.TermTableName, v => v);
            foreach (var termBasicInfo in termBasicInfos.Where(x => !x.SystemExtend))
            {
                // The old row is deleted and then a new one inserted, so the key ends up with
                // exactly one row.
                NewixTermTable.DeleteByKeyName(sqlConn, termBasicInfo.TermTableName, "BI_SYSTEM_EXTEND_MODE");
                using (var insertCmd = NewixTermTable.InsertPrepare(sqlConn, termBasicInfo.TermTableName))
                {
                    NewixTermTable.InsertExecute(insertCmd, "BI_SYSTEM_EXTEND_MODE", 1.ToString());
                }

                // Only master models get the all-paging list rebuilt. Other models only have the
                // flag written.
                if (Device.IsMasterStation(termBasicInfo.DeviceTypeName))
                {
                    // 拡張モードON & マスター端末の場合は全割当一斉放送先の除外処理を実施
                    var tableSiBooks = new List<QuaviLin.SettingData.NewixDb.SI_ADDRESS_BOOK_VER3>();
                    // All SI_ADDRESS_BOOK_VER3 rows of this station are read. The Select is lazy
                    // and runs when the loop below enumerates it.
                    var addresses = NewixTermTable.SelectFetchByKeyName(sqlConn,
                                                                        termBasicInfo.TermTableName,
                                                                        "SI_ADDRESS_BOOK_VER3")
                                                  .Select(x => x.VALUE);
                    foreach (var address in addresses)
                    {
                        // Address book entries with two fields or fewer are skipped.
                        if (SSCommon.SubStringData(address).Count > 2)
                        {
                            // Each kept entry is parsed into the QuaviLin SI_ADDRESS_BOOK_VER3
                            // type, not into the nested class of the same name in this file.
                            tableSiBooks.Add(SettingFile.SettingValueToData<QuaviLin.SettingData.NewixDb.SI_ADDRESS_BOOK_VER3>(address));
                        }
                    }

                    // Keeps entries that are not SIP, whose table is a known station, and that are
                    // not adapters. Their table names become the station's all-paging list.
                    var selectAllDbTermNos = tableSiBooks.Where(x =>
                                                               {
                                                                   // 除外対象：SIP以外へのリレー接続先
                                                                   return x.SipSetting != "1" && termBasicInfoDic.TryGetValue(x.TermTableName, out var tTermBasicInfo) && !Device.IsAdapter(tTermBasicInfo?.DeviceKbn);
                                                               })
                                                         .Select(x => x.TermTableName).ToArray();
                    // Delete and then insert leave exactly one PA_ALL_PAGING_SELECT row. An empty
                    // selection is still written, encoded by ValueEncode.
                    NewixTermTable.DeleteByKeyName(sqlConn, termBasicInfo.TermTableName, "PA_ALL_PAGING_SELECT");
                    using (var insertCmd = NewixTermTable.InsertPrepare(sqlConn, termBasicInfo.TermTableName))
                    {
                        NewixTermTable.InsertExecute(insertCmd,
                                                     "PA_ALL_PAGING_SELECT",
                                                     SettingFile.ValueEncode(selectAllDbTermNos));
                    }
                }
            }
        }

        /// <summary>
        /// Builds a TermBasicInfo for every TermNoList row, and each one reads its own table. An
        /// exception for one station, including cancellation, aborts the whole call and returns no
        /// partial array.
        /// </summary>
        public static TermBasicInfo[] TermBasicInfoGet(SQLiteConnection sqlConn, CancellationToken cancellationToken)
        {
            // Ordered by TERMNO. Cancellation is checked for each row, and ToArray runs the query
            // right away.
            return TermNoList.SelectFetchAll(sqlConn)
                             .OrderBy(x => x.TERMNO)
                             .Select(x =>
                                     {
                                         cancellationToken.ThrowIfCancellationRequested();
                                         return new TermBasicInfo(sqlConn,
                                                                  x.TERMNO,
                                                                  x.TABLENAME);
                                     })
                             .ToArray();
        }

        /// <summary>
        /// Appends one TermBasicInfo per line of the IP phone text file to the given stations and
        /// returns the combined array. The file is read with SSCommon.g_FileFormatEncoding.
        /// </summary>
        public static TermBasicInfo[] IpPhoneTermBasicInfoAdd(string ipPhoneTextFilePath,
                                                              TermBasicInfo[] termBasicInfos,
                                                              CancellationToken cancellationToken)
        {
            // SIP情報の基本情報
            var ipPhoneList = new List<TerminalBaseDataList>();
            // Each line is one IP phone record, with number, name, kana and location in fields 0
            // to 3.
            foreach (var val in File.ReadAllLines(ipPhoneTextFilePath, SSCommon.g_FileFormatEncoding))
            {
                var data = SSCommon.SubStringData(val);
                // Each line gets its own base data holding only the four SI_IP_TERMINAL keys that
                // the IP phone constructor of TermBasicInfo reads.
                var dat = new TerminalBaseDataList();
                dat.TerminalData.Add("SI_IP_TERMINAL_NO", SSCommon.GetArrayItem(data, 0, false)); // 電話番号
                dat.TerminalData.Add("SI_IP_TERMINAL_NAME", SSCommon.GetArrayItem(data, 1, false)); // 名前
                dat.TerminalData.Add("SI_IP_TERMINAL_KANA", SSCommon.GetArrayItem(data, 2, false)); // ふりがな
                dat.TerminalData.Add("SI_IP_TERMINAL_LOC", SSCommon.GetArrayItem(data, 3, false)); // 設置場所

                ipPhoneList.Add(dat);
            }

            // An empty file returns the given array unchanged.
            if (ipPhoneList.Any())
            {
                // Cancellation is checked for each phone while ToArray builds the infos. By then
                // the whole file has already been read.
                var ipTermBasicInfos = ipPhoneList.Select(x =>
                                                  {
                                                      cancellationToken.ThrowIfCancellationRequested();
                                                      return new TermBasicInfo(x);
                                                  })
                                              .ToArray();
                // Phones are appended after the stations, so the stations keep their TERMNO order
                // at the front of the array.
                termBasicInfos = termBasicInfos.Concat(ipTermBasicInfos).ToArray();
            }

            return termBasicInfos;
        }
    }
}
