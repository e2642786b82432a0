/*
 * Writes and prunes the T_MOBILE_CALL rows that pair a calling terminal (TERM_ID) with a room it
 * can call (BOOK_ROOM_ID) when ListRoom saves. There are two save paths: one for terminals that
 * can hold a mobile address book and one for terminals that can hold a phone address book. Each
 * reads the current rows into a TERM_ID-to-room-ID map and passes that map to per-terminal
 * helpers. The helpers ask AutomaticRegistration which rooms qualify and queue only pairs not yet
 * in the map. Terminals not yet saved carry TERM_ID 0 and take their ID from newTermIdList keyed
 * by TERM_NO_CD. Cleanup methods delete rows for rooms outside a given room-ID set, clear relation
 * data for terminal kinds that need it, and reset GUARD_MOBILE_ROOM_ID values that point outside
 * that set before reloading the cached room list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using DravoDex.Net.System.Data.Common;
using QuaviLin;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using static SupportTool.Commons.MethodCommon;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Models;
using SupportTool.Sql;

namespace SupportTool.Ixg.Displays
{
    public partial class ListRoom : IxgListBase
    {
        /// <summary>
        /// 親子で関連付くことができる機器（管理ガードのみ）をDBに登録する
        /// ※管理ガードの場合、親端末も追加対象となっているので、親子リストに含める。
        /// </summary>
        /// <param name="sqlConn">SQLライトDB接続インスタンス</param>
        /// <param name="termListAdded">登録対象端末（新規登録分）</param>
        /// <param name="existTermList">登録対象端末（既存済み）</param>
        /// <param name="newTermIdList">新規登録端末IDリスト</param>
        /// <param name="termDic">端末辞書</param>
        private void DoSaveCallMasterStationOrEntranceAsp(SQLiteConnection sqlConn, List<M_TERM> termListAdded, List<M_TERM> existTermList, Dictionary<string, long> newTermIdList, IReadOnlyDictionary<string, M_TERM> termDic)
        {
            // 新規登録した端末分の情報を登録
            if (newTermIdList.Any())
            {
                // Collects the rows queued by both loops below; nothing is written until all of
                // them have run.
                List<T_MOBILE_CALL> updList = new List<T_MOBILE_CALL>(); // 更新対象リスト

                // 重複チェック用の辞書作成
                Dictionary<long, List<long>> duplicateCheckDic = sqlConn
                    .SelectFetchToNewInstances<T_MOBILE_CALL>()
                    .GroupBy(x => x.TERM_ID)
                    .ToDictionary(k => k.Key, v => v.Select(x => x.BOOK_ROOM_ID).ToList());

                // 管理ガード、玄関モニタの親端末のみの部屋を抽出（具体的には、モバイル不可）
                Dictionary<long, M_TERM[]> aspRoomDic = termDic.Values.Where(x => x.TERM_KBN == (int)IxgConsts.EDeviceKbn.IxgAsp)
                    .GroupBy(x => x.ROOM_ID)
                    .ToDictionary(k => k.Key, v => v.ToArray());
                // Holds only rooms that have at least one IxgAsp terminal. SetUpdateMobileCallData
                // indexes aspRoomDic by each room's ROOM_ID, so the room list must hold only keys
                // of the dictionary passed with it.
                List<M_ROOM> roomList = SystemDataList.RoomList
                    .Where(x => aspRoomDic.ContainsKey(x.ROOM_ID))
                    .ToList();

                // 管理ガードをループ
                foreach (M_TERM term in termListAdded)
                {
                    // 管理ガード or 玄関モニタのみなら処理
                    if (!Device.CanMobileAddressBook(MainDataList.DeviceTypes[term.TERM_KBN.ToString()].KeyName))
                    {
                        continue;
                    }

                    // duplicateCheckDic is shared with the loop over existing terminals, so a pair
                    // queued here is not queued again there.
                    SetUpdateMobileCallData(
                        sqlConn,
                        updList,
                        duplicateCheckDic,
                        term,
                        newTermIdList,
                        termDic,
                        aspRoomDic,
                        roomList);
                }

                // 既に登録済みの管理ガードが囲繞できるのか確認
                List<M_TERM> oldTermsAsp = existTermList
                    .Where(x => x.TERM_KBN == (int)IxgConsts.EDeviceKbn.IxgAsp)
                    .ToList();

                // モバイル不可端末が登録対象だった場合もあるので、他のモバイル不可端末を登録していた場合はスルー、旧室に管理ガードが登録されている場合はスルー
                List<M_ROOM> oldPhoneUseRoomList = SystemDataList.RoomList
                    .Where(x => x.PHONE_USE_KBN == 1 &&
                                _oldRoomList.Any(y => (y.ROOM_ID == x.ROOM_ID) && (y.PHONE_USE_KBN == 1)))
                    .ToList();
                // Narrows the rooms offered to existing terminals. It drops rooms that already
                // hold an existing IxgAsp terminal and rooms that are phone-use both now and in
                // _oldRoomList. Because oldPhoneUseRoomList holds only PHONE_USE_KBN 1 rooms, the
                // second test just means the room is absent from it. Example: keys {10,11,12}, an
                // existing IxgAsp terminal in room 10, room 11 phone-use in both lists, gives
                // {12}.
                Dictionary<long, M_TERM[]> newAspRoomDic = aspRoomDic
                    .Where(x => oldTermsAsp.All(z => z.ROOM_ID != x.Key)
                                && oldPhoneUseRoomList.All(w => (w.ROOM_ID != x.Key) || (w.PHONE_USE_KBN != 1)))
                    .ToDictionary(k => k.Key, v => v.Value);
                // Rebuilt from newAspRoomDic so that every room passed below is a key of the
                // dictionary passed with it.
                roomList = SystemDataList.RoomList
                    .Where(x => newAspRoomDic.ContainsKey(x.ROOM_ID))
                    .ToList();

                // Existing mobile-capable terminals are offered only the narrowed rooms, while new
                // terminals were offered every IxgAsp room.
                foreach (M_TERM term in existTermList)
                {
                    if (!Device.CanMobileAddressBook(MainDataList.DeviceTypes[term.TERM_KBN.ToString()].KeyName))
                    {
                        continue;
                    }

                    SetUpdateMobileCallData(
                        sqlConn,
                        updList,
                        duplicateCheckDic,
                        term,
                        newTermIdList,
                        termDic,
                        newAspRoomDic,
                        roomList);
                }

                // One Insert per queued row, after both loops, so duplicates removed by the shared
                // map never reach the table.
                updList.ForEach(x => x.Insert(sqlConn));
            }
        }

        /// <summary>
        /// Queues rows for one terminal. A room is taken when AutomaticRegistration accepts its
        /// TOU_ID together with that room's IxgAsp terminals. Both updList and duplicateCheckDic
        /// are changed in place.
        /// </summary>
        private void SetUpdateMobileCallData(
            SQLiteConnection sqlConn,
            List<T_MOBILE_CALL> updList,
            Dictionary<long, List<long>> duplicateCheckDic,
            M_TERM canMobileCallTerm,
            Dictionary<string, long> newTermIdList,
            IReadOnlyDictionary<string, M_TERM> termDic,
            IReadOnlyDictionary<long, M_TERM[]> aspRoomDic,
            IReadOnlyList<M_ROOM> roomList)
        {
            AutomaticRegistration automaticRegistration = new AutomaticRegistration(
                sqlConn,
                canMobileCallTerm.TERM_NO_CD,
                termDic);

            foreach (M_ROOM room in roomList.Where(room => automaticRegistration.CanAutoRegistCallMobileRoom(room.TOU_ID, aspRoomDic[room.ROOM_ID])))
            {
                // TERM_ID 0 marks a terminal that has not been saved yet. Its new ID is read from
                // newTermIdList by TERM_NO_CD, which throws KeyNotFoundException if the code is
                // missing.
                T_MOBILE_CALL tMobileCall = new T_MOBILE_CALL()
                {
                    TERM_ID = canMobileCallTerm.TERM_ID == 0
                        ? newTermIdList[canMobileCallTerm.TERM_NO_CD]
                        : canMobileCallTerm.TERM_ID,
                    BOOK_ROOM_ID = room.ROOM_ID,
                };

                // The first row for a terminal creates its list so that the lookup below can index
                // it.
                if (!duplicateCheckDic.ContainsKey(tMobileCall.TERM_ID))
                {
                    duplicateCheckDic.Add(tMobileCall.TERM_ID, new List<long>());
                }

                if (!duplicateCheckDic[tMobileCall.TERM_ID].Contains(tMobileCall.BOOK_ROOM_ID))
                {
                    updList.Add(tMobileCall);
                    // Recording the pair stops a later room or a later call from queuing it again.
                    // Example: with DB row (5,10), room 10 for terminal 5 is skipped, and room 11
                    // is queued and recorded.
                    duplicateCheckDic[tMobileCall.TERM_ID].Add(tMobileCall.BOOK_ROOM_ID);
                }
            }
        }

        /// <summary>
        /// モバイル不可端末と配信可能な住戸のT_MOBILE_CALLテーブルのデータ登録を行う
        /// </summary>
        /// <param name="sqlConn">SQLライトDB接続インスタンス</param>
        /// <param name="newTermList">登録対象端末(新規登録)</param>
        /// <param name="existTermList">登録対象端末(既存済み)</param>
        /// <param name="newTermIdList">新規登録端末IDリスト</param>
        /// <param name="allTermDic">全端末辞書</param>
        /// <param name="changeToUsePhoneFlg">モバイル端末がモバイル不可端末に切り替った場合true、切り替ってない場合falseを引き渡す</param>
        private void DoSaveCallPhone(SQLiteConnection sqlConn, List<M_TERM> newTermList, List<M_TERM> existTermList, Dictionary<string, long> newTermIdList, IReadOnlyDictionary<string, M_TERM> allTermDic, bool changeToUsePhoneFlg)
        {
            // モバイル端末がモバイル不可端末に切り替った場合の処理が走るのでchangeToUsePhoneFlgを条件追加
            if (!newTermIdList.Any() && !changeToUsePhoneFlg)
            {
                // Nothing is read or written unless there are new terminals or a mobile terminal
                // switched to mobile-disabled.
                return;
            }

            List<T_MOBILE_CALL> dbList = sqlConn.SelectFetchToNewInstances<T_MOBILE_CALL>();

            List<M_ROOM> phoneUseRoomList = SystemDataList.RoomList
                .Where(x => x.PHONE_USE_KBN == 1)
                .ToList();

            Dictionary<long, List<long>> duplicateCheckDic = dbList
                .GroupBy(x => x.TERM_ID)
                .ToDictionary(k => k.Key, v => v.Select(x => x.BOOK_ROOM_ID).ToList());

            // Each inner list is copied, so this snapshot keeps only the pairs already in the DB
            // while the helpers add to duplicateCheckDic.
            Dictionary<long, List<long>> dbTermIdRoomIdDic = duplicateCheckDic
                .ToDictionary(k => k.Key, v => v.Value.ToList());

            foreach (M_TERM newTerm in newTermList.Where(x => Device.CanPhoneAddressBook((IxgConsts.EDeviceKbn)x.TERM_KBN)))
            {
                // dbList is passed as the queue, so new rows are appended to the fetched DB rows
                // instead of to a separate list.
                SetUpdatePhoneCallData(
                    sqlConn,
                    dbList,
                    duplicateCheckDic,
                    newTerm,
                    newTermIdList,
                    allTermDic,
                    phoneUseRoomList);
            }

            // Lazy sequence, evaluated again for each room tested in the next query.
            IEnumerable<M_TERM> oldMobileList = existTermList
                .Where(x => x.TERM_KBN == (int)IxgConsts.EDeviceKbn.IxgAsp);

            // Keeps phone-use rooms that have no existing IxgAsp terminal and were not phone-use
            // in _oldRoomList, that is, rooms that became phone-use in this edit.
            List<M_ROOM> mobileNotRoomList = phoneUseRoomList
                .Where(x => !oldMobileList.Any(y => y.ROOM_ID == x.ROOM_ID)
                            && _oldRoomList.All(z => (z.ROOM_ID != x.ROOM_ID) || (z.PHONE_USE_KBN != 1)))
                .ToList();
            foreach (M_TERM term in existTermList.Where(x => Device.CanPhoneAddressBook((IxgConsts.EDeviceKbn)x.TERM_KBN)))
            {
                SetUpdatePhoneCallData(
                    sqlConn,
                    dbList,
                    duplicateCheckDic,
                    term,
                    newTermIdList,
                    allTermDic,
                    mobileNotRoomList);
            }

            // dbList now holds the fetched rows plus the queued ones, and the snapshot tells them
            // apart. Example: with snapshot {5:[10]}, the queued rows (7,10) and (7,11) are
            // inserted and the fetched row (5,10) is skipped.
            foreach (T_MOBILE_CALL mobileCall in dbList)
            {
                if (dbTermIdRoomIdDic.ContainsKey(mobileCall.TERM_ID)
                    && dbTermIdRoomIdDic[mobileCall.TERM_ID].Contains(mobileCall.BOOK_ROOM_ID))
                {
                    continue;
                }

                mobileCall.Insert(sqlConn);
            }
        }

        /// <summary>
        /// Same queuing rules as the mobile helper, but a room qualifies through
        /// CanAutoRegistCallPhoneRoom on the room alone, and rows are added to the list the caller
        /// passes, which is dbList.
        /// </summary>
        private void SetUpdatePhoneCallData(
            SQLiteConnection sqlConn,
            List<T_MOBILE_CALL> updList,
            Dictionary<long, List<long>> duplicateCheckDic,
            M_TERM phoneCallTerm,
            Dictionary<string, long> newTermIdList,
            IReadOnlyDictionary<string, M_TERM> allTermDic,
            List<M_ROOM> phoneUseRoomList)
        {
            AutomaticRegistration automaticRegistration = new AutomaticRegistration(
                sqlConn,
                phoneCallTerm.TERM_NO_CD,
                allTermDic);
            foreach (M_ROOM phoneUseRoom in phoneUseRoomList)
            {
                if (!automaticRegistration.CanAutoRegistCallPhoneRoom(phoneUseRoom))
                {
                    continue;
                }

                T_MOBILE_CALL tMobileCall = new T_MOBILE_CALL()
                {
                    TERM_ID = phoneCallTerm.TERM_ID == 0
                        ? newTermIdList[phoneCallTerm.TERM_NO_CD]
                        : phoneCallTerm.TERM_ID,
                    BOOK_ROOM_ID = phoneUseRoom.ROOM_ID,
                };

                if (!duplicateCheckDic.ContainsKey(tMobileCall.TERM_ID))
                {
                    duplicateCheckDic.Add(tMobileCall.TERM_ID, new List<long>());
                }

                if (!duplicateCheckDic[tMobileCall.TERM_ID].Contains(tMobileCall.BOOK_ROOM_ID))
                {
                    updList.Add(tMobileCall);
                    duplicateCheckDic[tMobileCall.TERM_ID].Add(tMobileCall.BOOK_ROOM_ID);
                }
            }
        }
        /// <summary>
        /// モバイルもしくは携帯端末のデータが変化しない可能性のある場合に出力するT_MOBILE_CALLテーブルのデータを削除
        /// </summary>
        /// <param name="sqlConn">SQLライトDB接続インスタンス</param>
        /// <param name="mobileOrPhoneExistRoomIdList">部屋リスト(モバイルもしくは携帯端末が登録対象の部屋)</param>
        private void DoDeleteCallPhone(SQLiteConnection sqlConn, HashSet<long> mobileOrPhoneExistRoomIdList)
        {
            // Lazy filter that selects every row whose booked room is not in the given set.
            IEnumerable<T_MOBILE_CALL> updList = sqlConn.SelectFetchToNewInstances<T_MOBILE_CALL>().Where(x => !mobileOrPhoneExistRoomIdList.Contains(x.BOOK_ROOM_ID));

            // Passes those rows as the old side against an empty new list, and each deletion goes
            // through RelationDelete with false.
            sqlConn.OldNewUpdate(updList, new List<T_MOBILE_CALL>(), deleteHandler: (_, mobileCall) => mobileCall.RelationDelete(sqlConn, false));

        }

        /// <summary>
        /// 引数で与えられた端末データに親または子として紐づく配線情報を削除をする
        /// </summary>
        /// <param name="sqlConn">SQLライトDB接続インスタンス</param>
        /// <param name="deleteTermList">登録対象端末リスト</param>
        /// <param name="termDic">親端末設置情報／端末設置情報</param>
        private void DoDeleteRelationIxgData(SQLiteConnection sqlConn, IReadOnlyList<M_TERM> deleteTermList, IReadOnlyDictionary<string, M_TERM> termDic)
        {
            // Returns without reading or writing the database when the list is empty.
            if (!deleteTermList.Any())
            {
                return;
            }

            // Shared across iterations and reset by SettingDataInit at the start of each one, so
            // one terminal's loaded data does not carry into the next.
            TerminalDataList ts = null;

            // Only terminals whose kind passes IsMultipleRelationDeleteIxgTable are processed, and
            // each termDic key is used as the terminal key for loading and deleting.
            IEnumerable<KeyValuePair<string, M_TERM>> addTermParentDic = termDic.Where(x => Device.IsMultipleRelationDeleteIxgTable((IxgConsts.EDeviceKbn)x.Value.TERM_KBN));

            List<M_TERM> dbTermList = termDic
                .Select(x => x.Value).ToList();
            // Read once and given to every iteration instead of being queried per terminal.
            List<T_MOBILE_CALL> mobileCallList =
                sqlConn.SelectFetchToNewInstances<T_MOBILE_CALL>();

            foreach (KeyValuePair<string, M_TERM> term in addTermParentDic)
            {
                SSCommon.SettingDataInit(ref ts);
                // Loads the data for this terminal key into ts, which the relation delete below
                // receives.
                SSCommon.IsDBDataAllRead(sqlConn, term.Key, ref ts, false, null);

                // A new list is created for each terminal and passed by ref.
                List<string> deleteTerms = new List<string>();

                IxgMultipleRelationDbDataChange.RelationDelete_LeftoverTerm(
                    sqlConn,
                    term.Key,
                    ts,
                    ref deleteTerms,
                    dbTermList,
                    mobileCallList,
                    true);
            }
        }
        /// <summary>
        /// 環境ガードと玄関モニタまたは環境ガードと携帯端末とモバイル端末とLIVERA操作端末の呼出先部屋情報が登録されているかどうか確認し、
        /// 登録されてた場合、部屋テーブルの同時通話情報のガード無線機部屋IDを0に置換
        /// </summary>
        /// <param name="sqlConn">SQLライトDB接続インスタンス</param>
        /// <param name="mobileOrPhoneExistRoomIdList">部屋リスト(モバイルもしくは携帯端末が登録対象の部屋)</param>
        private void DoDeleteGuardCallMobileAndPhoneRoom(SQLiteConnection sqlConn, HashSet<long> mobileOrPhoneExistRoomIdList)
        {
            // 部屋リストで、同時通話情報のガード無線機部屋IDに記載されている部屋が呼出先端末で存在しなければ、0をセット
            IEnumerable<M_ROOM> updateRoomList =
                SystemDataList.RoomList.Where(x => x.GUARD_MOBILE_ROOM_ID != 0 && !mobileOrPhoneExistRoomIdList.Contains(x.GUARD_MOBILE_ROOM_ID));

            // Any() runs the filter once, and the foreach inside the transaction runs it again
            // over the same cached room list.
            if (updateRoomList.Any()) // 置換処理対象が存在する場合に処理
            {
                SQLCommon.Transaction(sqlConn, (_, trans) =>
                {
                    foreach (M_ROOM room in updateRoomList)
                    {
                        // 0 is the value the filter skips, so a room that has been reset no longer
                        // matches.
                        room.GUARD_MOBILE_ROOM_ID = 0;
                        room.Update(sqlConn);
                    }

                    // Committed inside the callback after every room has been updated.
                    trans.Commit();
                });

                // 最新データを再取得
                SystemDataList.Reload(sqlConn,
                    SystemDataList.EReloadData.Room);
            }
        }
    }
}
