/*
 * Saves the edited rooms of a ListRoom to the SQLite database within one transaction. SaveRooms
 * sorts the edited rows into added, updated and removed rooms and writes the room rows first. It
 * then writes the station rows: kept stations are updated from their old rows, new ones get free
 * numbers and names and are inserted, and stations of touched rooms that are not kept are deleted
 * with their relations. After reloading the room data, it runs the ListRoom helpers that rebuild
 * or remove call, phone, address, guard, paging, floor and unlock-area data. If that last stage
 * fails, it rolls back, reloads and rethrows; otherwise it commits and clears the before-mobile
 * list.
 */
using QuaviLin;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using DravoDex.Net.System.Data.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Models;
using static SupportTool.Ixg.ConfigFiles.SystemDataList;
namespace SupportTool.Ixg.Displays
{
    public partial class ListRoom : IxgListBase
    {
        private sealed partial class SaveScope
        {
            /// <summary>
            /// Source of DispItemList, _oldRoomList and _oldTermList, which drive every save
            /// decision, and owner of the DoSave and DoDelete helpers run in the follow-up stage.
            /// </summary>
            internal ListRoom listRoom;
            /// <summary>
            /// Every insert, update, delete and reload in SaveRooms goes through this connection.
            /// </summary>
            internal SQLiteConnection sqlConn;
            /// <summary>
            /// Built on the first SaveRooms call and reused afterwards. It maps a kept station item
            /// to the old M_TERM with the same TERM_ID, and First throws if _oldTermList holds no
            /// match.
            /// </summary>
            internal Func<ListItem.Term, M_TERM> oldTermSelector;
            /// <summary>
            /// Maps the TERM_NO_CD of each inserted station to its new ID. SaveRooms only calls Add
            /// on it, so it must be created beforehand, and Add throws if a number repeats.
            /// </summary>
            internal Dictionary<string, long> newTermIdList;
            /// <summary>
            /// Returns this same instance, so outerScope.x and x reach the same field.
            /// </summary>
            private SaveScope outerScope => this;

            internal void SaveRooms(SQLiteConnection c, SQLiteTransaction trans)
            {
                // Only rows flagged EDIT_ROW are saved, but kept stations of unedited rows still
                // reserve their numbers further down.
                ListItem[] _saveRoomListItemArray = outerScope.listRoom.DispItemList.Where((ListItem x) => x.EDIT_ROW).ToArray();
                // ROOM_ID 0 marks a room not yet stored. A disabled row with ID 0 is neither
                // added, updated nor deleted under its own ID.
                ListItem[] _addRoomArray = (from x in _saveRoomListItemArray
                                            where x.Room.ROOM_ID == 0 && x.IsEnabled
                                            select x).ToArray();
                ListItem[] _updateRoomArray = (from x in _saveRoomListItemArray
                                               where x.Room.ROOM_ID != 0 && x.IsEnabled
                                               select x).ToArray();
                ListItem[] _saveRoomArray = _addRoomArray.Concat(_updateRoomArray).ToArray();
                // A row whose ID differs from its BeforeRoom ID replaced a stored room, so the
                // earlier ID is queued for deletion. For example, BeforeRoom.ROOM_ID 12 with
                // Room.ROOM_ID 0 puts 12 into the delete IDs while the row itself is inserted.
                ListItem[] _saveRoomArray_RoomNoChanged = (from x in _saveRoomListItemArray
                                                           where x.BeforeRoom.ROOM_ID != x.Room.ROOM_ID
                                                           select x).ToArray();
                long[] _deleteRoomIDArray = (from x in _saveRoomListItemArray
                                             where x.Room.ROOM_ID != 0 && !x.IsEnabled
                                             select x.Room.ROOM_ID).Concat(_saveRoomArray_RoomNoChanged.Select((ListItem x) => x.BeforeRoom.ROOM_ID)).ToArray();
                // Old rooms that will be either overwritten or removed; the loop below tells these
                // apart by whether the ID is still being saved.
                IEnumerable<M_ROOM> _deleteRoomList = outerScope.listRoom._oldRoomList.Where((M_ROOM x) => _updateRoomArray.Any((ListItem y) => y.Room.ROOM_ID == x.ROOM_ID) || _deleteRoomIDArray.Any((long y) => y == x.ROOM_ID));
                List<M_ROOM> _saveRoomList = _saveRoomArray.Select((ListItem x) => x.Room).ToList();
                // Runs before any room row is touched, using every removed ID; duplicates collapse
                // in the HashSet.
                new NewixDataConverter(true).ConvertToNewix_RoomDelete(outerScope.sqlConn, new HashSet<long>(_deleteRoomIDArray));
                List<long> _deleteRoomIdList = _deleteRoomList.Select((M_ROOM x) => x.ROOM_ID).ToList();
                List<long> _saveRoomIdList = _saveRoomList.Select((M_ROOM x) => x.ROOM_ID).ToList();
                // Only rooms missing from the save list lose their relations. An updated room is
                // in both lists and is kept.
                foreach (M_ROOM item in _deleteRoomList)
                {
                    if (!_saveRoomIdList.Contains(item.ROOM_ID))
                    {
                        item.RelationDelete(outerScope.sqlConn, false);
                    }
                }
                // An ID found among the old rows means the room is updated. Any other room is
                // inserted, and its new serial goes into UpdateRoomId of the add row holding the
                // same Room object; new stations later take that value as their ROOM_ID.
                foreach (M_ROOM room in _saveRoomList)
                {
                    if (_deleteRoomIdList.Contains(room.ROOM_ID))
                    {
                        room.Update(outerScope.sqlConn);
                        continue;
                    }
                    room.Insert(outerScope.sqlConn, true);
                    _addRoomArray.First((ListItem x) => x.Room == room).UpdateRoomId = room.InsertedSerialNoGet(outerScope.sqlConn);
                }
                // Old stations of updated or removed rooms; only these stored stations can be
                // updated or deleted below.
                IEnumerable<M_TERM> _oldTermList_target = outerScope.listRoom._oldTermList.Where((M_TERM x) => _updateRoomArray.Any((ListItem y) => y.Room.ROOM_ID == x.ROOM_ID) || _deleteRoomIDArray.Any((long y) => y == x.ROOM_ID));
                // Existing, unchanged stations in saved rooms. They are written back from their
                // old M_TERM rows, not from the list items.
                IEnumerable<ListItem.Term> _saveTermListItemArray = _saveRoomArray.SelectMany((ListItem x) => x.MasterTermArray.Where((ListItem.Term y) => y.IsExistAndUnchanged).Concat(x.DoorphoneOrSgTermArray.Where((ListItem.Term y) => y.IsExistAndUnchanged)).Concat(x.MobileTermArray.Where((ListItem.Term y) => y.IsExistAndUnchanged)));
                Func<ListItem.Term, M_TERM> oldTermSelector;
                if ((oldTermSelector = outerScope.oldTermSelector) == null)
                {
                    oldTermSelector = (outerScope.oldTermSelector = ((ListItem.Term x) => outerScope.listRoom._oldTermList.First((M_TERM y) => y.TERM_ID == x.TERM_ID)));
                }
                List<M_TERM> _updateTermList = _saveTermListItemArray.Select(oldTermSelector).ToList();
                // Room numbers in use after the save: surviving old rooms plus added and updated
                // ones. The repeats that updated rooms cause do no harm, because the numbers end
                // up in a set.
                string[] usedRoomNoArray = outerScope.listRoom._oldRoomList.Where((M_ROOM x) => !_deleteRoomIDArray.Any((long y) => y == x.ROOM_ID))
                    .Concat(_addRoomArray.Select((ListItem x) => x.Room))
                    .Concat(_updateRoomArray.Select((ListItem y) => y.Room))
                    .Select((M_ROOM x) => x.ROOM_NO_CD)
                    .ToArray();
                // The same rooms with their TOU_NO_CD put in front. A missing TOU yields null,
                // which string concatenation treats as empty. For example, TOU_NO_CD "2" and
                // ROOM_NO_CD "105" give "2105".
                string[] usedNoList = (from x in outerScope.listRoom._oldRoomList.Where((M_ROOM r) => !_deleteRoomIDArray.Any((long y) => y == r.ROOM_ID)).Concat(_addRoomArray.Select((ListItem r) => r.Room)).Concat(_updateRoomArray.Select((ListItem r) => r.Room))
                                       select SystemDataList.TouList.FirstOrDefault((M_TOU y) => y.TOU_ID == x.TOU_ID)?.TOU_NO_CD + x.ROOM_NO_CD).ToArray();
                List<M_TERM> _addTermList = new List<M_TERM>();
                {
                    // Kept stations from every displayed row, edited or not, so their numbers and
                    // rows count as taken.
                    List<long> _saveTermIdList = outerScope.listRoom.DispItemList.SelectMany((ListItem x) => x.MasterTermArray.Where((ListItem.Term y) => y.IsExistAndUnchanged).Concat(x.DoorphoneOrSgTermArray.Where((ListItem.Term y) => y.IsExistAndUnchanged)).Concat(x.MobileTermArray.Where((ListItem.Term y) => y.IsExistAndUnchanged))).Select((ListItem.Term x) => x.TERM_ID).ToList();
                    M_TERM[] _savetargetTermList = outerScope.listRoom._oldTermList.Where((M_TERM x) => _saveTermIdList.Contains(x.TERM_ID)).ToArray();
                    // Stations grouped by room ID. The cache starts with kept stations and grows
                    // with each new station, so later new stations in the same room see the
                    // earlier ones.
                    Dictionary<long, List<M_TERM>> _unallocatedTermCacheDic = (from x in _savetargetTermList
                                                                               group x by x.ROOM_ID into k
                                                                               select k).ToDictionary((IGrouping<long, M_TERM> k) => k.Key, (IGrouping<long, M_TERM> v) => v.ToList());
                    // Every number a new station must avoid: kept station numbers, room numbers
                    // and TOU-plus-room numbers.
                    HashSet<string> _usedTermNoSet = new HashSet<string>(_savetargetTermList.Select((M_TERM x) => x.TERM_NO_CD).Concat(usedRoomNoArray).Concat(usedNoList));
                    using (IEnumerator<ListItem.Term> newTermEnumerator = _saveRoomArray.SelectMany((ListItem x) => x.MasterTermArray.Where((ListItem.Term y) => y.IsNew).Concat(x.DoorphoneOrSgTermArray.Where((ListItem.Term y) => y.IsNew)).Concat(x.MobileTermArray.Where((ListItem.Term y) => y.IsNew))).GetEnumerator())
                    {
                        while (newTermEnumerator.MoveNext())
                        {
                            ListItem.Term termListItem = newTermEnumerator.Current;
                            // The room key is the UpdateRoomId of the edited row that owns the
                            // same Room object, matched by reference.
                            long key = _saveRoomListItemArray.First((ListItem x) => x.Room == termListItem.Room).UpdateRoomId;
                            if (!_unallocatedTermCacheDic.TryGetValue(key, out var _targetUnallocatedTermCacheList))
                            {
                                _targetUnallocatedTermCacheList = new List<M_TERM>();
                                _unallocatedTermCacheDic.Add(key, _targetUnallocatedTermCacheList);
                            }
                            // Stations of the same device type already in this room are passed to
                            // the name generator.
                            M_TERM[] sameTypeTerms = _targetUnallocatedTermCacheList.Where((M_TERM x) => x.RELATION_DEVICE_TYPE_KBN == termListItem.RELATION_DEVICE_TYPE_KBN).ToArray();
                            M_TERM saveTerm = new M_TERM
                            {
                                TERM_KBN = termListItem.TERM_KBN,
                                TERM_DETAIL_KBN = termListItem.TERM_SUB_KBN,
                                ROOM_ID = key,
                                RELATION_DEVICE_TYPE_KBN = termListItem.RELATION_DEVICE_TYPE_KBN,
                                TERM_NO_CD = outerScope.listRoom._DoSave_UnallocatedTermNoGet(termListItem, _usedTermNoSet),
                                TERM_NM = outerScope.listRoom._DoSave_UnallocatedTermNameGet(termListItem, sameTypeTerms, false),
                                TERM_KANA_NM = (IxgConsts.LanguageDic[LanguageCommon.Ixg_DisplayLanguage].NeedKana ? outerScope.listRoom._DoSave_UnallocatedTermNameGet(termListItem, sameTypeTerms, true) : string.Empty)
                            };
                            // Adding the new station to the room cache and the used-number set at
                            // once means two new stations of one type in one room get different
                            // numbers, and each sees the other when named.
                            _addTermList.Add(saveTerm);
                            _targetUnallocatedTermCacheList.Add(saveTerm);
                            _usedTermNoSet.Add(saveTerm.TERM_NO_CD);
                        }
                    }
                }
                // Kept stations come first, then new ones. This is a lazy sequence over both lists
                // and is enumerated again by later calls.
                IEnumerable<M_TERM> _saveTermList = _updateTermList.Concat(_addTermList);
                List<long> _deleteTermIdList = _oldTermList_target.Select((M_TERM x) => x.TERM_ID).ToList();
                List<long> _saveTermIdList2 = _saveTermList.Select((M_TERM x) => x.TERM_ID).ToList();
                // Old stations of touched rooms that are not saved again are deleted together with
                // their relations.
                foreach (M_TERM term in _oldTermList_target)
                {
                    if (!_saveTermIdList2.Contains(term.TERM_ID))
                    {
                        term.RelationDelete(outerScope.sqlConn, true);
                    }
                }
                // A station whose ID is among the old target stations is updated. Others are
                // inserted, and only inserted stations are recorded in newTermIdList.
                foreach (M_TERM term2 in _saveTermList)
                {
                    if (_deleteTermIdList.Contains(term2.TERM_ID))
                    {
                        term2.Update(outerScope.sqlConn);
                        continue;
                    }
                    term2.Insert(outerScope.sqlConn, true);
                    long newTermId = term2.InsertedSerialNoGet(outerScope.sqlConn);
                    // Stations of kind IxgDm7 also get an M_SG row and a card unlock schedule keyed by
                    // the new station ID.
                    if (term2.TERM_KBN == (int)IxgConsts.EDeviceKbn.IxgDm7)
                    {
                        M_SG ssg = new M_SG
                        {
                            TERM_ID = newTermId
                        };
                        ssg.PIN_26BIT_WIEGAND_CD_CIPHER_TEXT = DPAPIUtil.Encrypt(ssg.PIN_26BIT_WIEGAND_CD);
                        ssg.Insert(outerScope.sqlConn, true);
                        SchedUnlockCardFile.AddCardUnlockScheduleData(outerScope.sqlConn, newTermId);
                    }
                    // Later helpers find new stations here by TERM_NO_CD. The numbers are distinct
                    // because of _usedTermNoSet.
                    newTermIdList.Add(term2.TERM_NO_CD, newTermId);
                }
                // Only failures in this follow-up stage roll the transaction back here.
                try
                {
                    // Reloaded first, so RoomList and TouRoomInfoGet below read the rows just
                    // written.
                    SystemDataList.Reload(outerScope.sqlConn, SystemDataList.EReloadData.Room);
                    // Stations this save removes, and the stored stations that survive it.
                    // _remainTermList holds old stations only; new ones come in through
                    // _addTermList.
                    List<M_TERM> _removeTermList = _oldTermList_target.Where((M_TERM x) => !_saveTermList.Any((M_TERM y) => y.TERM_ID == x.TERM_ID)).ToList();
                    List<M_TERM> _remainTermList = outerScope.listRoom._oldTermList.Where((M_TERM x) => !_removeTermList.Any((M_TERM y) => y.TERM_ID == x.TERM_ID)).ToList();
                    List<M_TERM> _remainAspTermList = _remainTermList.Where((M_TERM x) => x.TERM_KBN == (int)IxgConsts.EDeviceKbn.IxgAsp).ToList();
                    // Keyed by TERM_NO_CD from the reloaded data; ToDictionary throws if a number
                    // occurs twice.
                    Dictionary<string, TermTouRoom> _remainTermTouRoomDic = SystemDataList.TouRoomInfoGet(outerScope.sqlConn).ToDictionary((TermTouRoom k) => k.TERM_NO_CD, (TermTouRoom v) => v);
                    Dictionary<string, M_TERM> _remainTermDic = _remainTermTouRoomDic.Values.ToDictionary((TermTouRoom k) => k.Term.TERM_NO_CD, (TermTouRoom v) => v.Term);
                    // Call and phone cleanup covers rooms with PHONE_USE_KBN 1 and rooms that
                    // still hold an IxgAsp station.
                    HashSet<long> roomIdSet_callPhoneDelete = new HashSet<long>((from x in SystemDataList.RoomList
                                                                                 where x.PHONE_USE_KBN == 1
                                                                                 select x.ROOM_ID).Concat(_remainTermDic.Values.Where((M_TERM x) => x.TERM_KBN == (int)IxgConsts.EDeviceKbn.IxgAsp).Select((M_TERM y) => y.ROOM_ID)));
                    outerScope.listRoom.DoSaveCallMasterStationOrEntranceAsp(outerScope.sqlConn, _addTermList, _remainTermList, newTermIdList, _remainTermDic);
                    // True when any edited row has phone use switched on now but off in its before
                    // state.
                    bool isNewCallDoor = _saveRoomListItemArray.Any((ListItem x) => x.BK_ROOM_PHONE_USE_KBN == 1 && x.BeforeRoom.PHONE_USE_KBN == 0);
                    outerScope.listRoom.DoSaveCallPhone(outerScope.sqlConn, _addTermList, _remainTermList, newTermIdList, _remainTermDic, isNewCallDoor);
                    // Passes the old target stations and the saved stations, both as lists, for
                    // conversion.
                    new NewixDataConverter(false).ConvertIxgToNewix(outerScope.sqlConn, _oldTermList_target.ToList(), _saveTermList.ToList());
                    outerScope.listRoom.DoSaveAspAddress(outerScope.sqlConn, _addTermList, _remainAspTermList, newTermIdList, _remainTermTouRoomDic, _remainTermDic);
                    outerScope.listRoom.DoDeleteCallPhone(outerScope.sqlConn, roomIdSet_callPhoneDelete);
                    outerScope.listRoom.DoDeleteRelationIxgData(outerScope.sqlConn, _removeTermList, _remainTermDic);
                    outerScope.listRoom.DoDeleteGuardCallMobileAndPhoneRoom(outerScope.sqlConn, roomIdSet_callPhoneDelete);
                    outerScope.listRoom.DoDeleteGuardBtn(outerScope.sqlConn, _removeTermList, _remainTermTouRoomDic);
                    // Updated rooms whose TOU changed; their paging and LCA floor data is removed.
                    List<long> _changedTouRoomIdList = (from x in _updateRoomArray
                                                        where x.BeforeTouId != x.Room.TOU_ID
                                                        select x.Room.ROOM_ID).ToList();
                    outerScope.listRoom.DoDeleteTouPaging(outerScope.sqlConn, _changedTouRoomIdList, _saveTermList.ToList());
                    outerScope.listRoom.DoDeleteLcaFloor(outerScope.sqlConn, _changedTouRoomIdList);
                    outerScope.listRoom.DoSaveQrCodeUnlockArea(outerScope.sqlConn, _addTermList, _addRoomArray, newTermIdList, _remainTermTouRoomDic, _remainTermDic);
                    // Manager mode rebuilds door call data for IxgAsp stations. Other modes delete
                    // door call and phone data for the cleanup room set instead.
                    if (MainDataList.SupportData.OperationMode == SupportSoftData.EOperationMode.Manager)
                    {
                        outerScope.listRoom.DoSaveCallDoorAsp(outerScope.sqlConn, _addTermList, _remainAspTermList, _remainTermTouRoomDic, _remainTermDic);
                    }
                    else
                    {
                        outerScope.listRoom.DoDeleteCallDoorAspAndPhone(outerScope.sqlConn, roomIdSet_callPhoneDelete);
                    }
                }
                catch
                {
                    // Rolls back, then reloads so the cached room data matches the restored
                    // database, then rethrows the original exception.
                    trans.Rollback();
                    SystemDataList.Reload(outerScope.sqlConn, SystemDataList.EReloadData.Room);
                    throw;
                }
                trans.Commit();
                // Runs only after a successful commit.
                outerScope.listRoom._ClearBeforeMobileList();
            }
        }
    }
}
