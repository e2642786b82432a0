/*
 * Removes and rebuilds room-dependent settings held in the SQLite database for the partial
 * ListRoom class. The delete helpers fetch whole tables (guard button, paging link, floor call,
 * door contact) and drop rows whose room or terminal falls outside a given ID set. The QR code
 * pair adds unlock-area rows pairing terminals with rooms and inserts only pairs not already
 * stored. The default-setting methods rebuild per-terminal call group and door phone settings from
 * the cached SystemDataList and MainDataList and write them back, and DoDeleteGuardBtn reloads the
 * room cache after editing rooms.
 */
using DravoDex.Net.System.Data.Common;
using QuaviLin;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Sql;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace SupportTool.Ixg.Displays
{
	/// <summary>室情報</summary>
	public partial class ListRoom : IxgListBase
	{
		/// <summary>
		/// Room IDs in targetRoomIdList are the ones kept: guard rows for any other room go to
		/// OldNewUpdate as the old list against an empty new list, and other rooms with a nonzero
		/// GUARD_MOBILE_ROOM_ID are reset to 0. Example: target {5} with guard rows for rooms 5 and
		/// 7 passes only the room 7 row.
		/// </summary>
		private void DoDeleteGuardBtn(SQLiteConnection sqlConn, List<M_TERM> deleteTermList, IReadOnlyDictionary<string, SystemDataList.TermTouRoom> termTouRoomDic)
		{
			// 警備ボタン移報機がない場合は対象外

			if (deleteTermList.Any(x => Device.CanGuardBtn((IxgConsts.EDeviceKbn)x.TERM_KBN)) == false)
			{
				// Nothing is read or written unless at least one terminal in deleteTermList can
				// carry a guard button.
				return;
			}

			// 削除対象外室一覧取得 ( 室一覧と結合機能を設定されている端末一覧を取得)

			var guardBtnRooms = termTouRoomDic.Where(x => Device.CanGuardBtn((IxgConsts.EDeviceKbn)x.Value.Term.TERM_KBN)).Select(y => y.Value.Room);

			// 警備ボタン移報機、警備ボタン操作器が設定を許可している部屋を取得する
			var targetRoomIdList = guardBtnRooms.Where(x => Room.CanGuardBtnRoom((IxgConsts.ERoomKbn)x.ROOM_KBN)).Select(x => x.ROOM_ID).Distinct().ToList();

			// 削除対象部屋IDが対象外室一覧と同じ警備ボタン設定情報を抽出する(削除対象ではないもの)

			var sameList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_GUARD>(sqlConn).Where(x => !(targetRoomIdList.Contains(x.ROOM_ID)));

			// sameList holds the rows whose room is not in the kept set; with none, OldNewUpdate
			// is skipped.
			if (sameList.Any())	// 削除対象室の警備ボタン情報が存在する場合削除
			{
				// 警備ボタン情報を削除
				NorveviaDbEntityLight.OldNewUpdate<T_GUARD>(sqlConn, sameList, new List<T_GUARD>());
			}

			// 警備ボタン操作器・警備ボタン移報器の室情報削除

			// 警備ボタンの設定情報を元に、室DBをした作る

			var roomList = SystemDataList.RoomList.Where(x => Room.CanGuardBtnRoom((IxgConsts.ERoomKbn)x.ROOM_KBN));

			// 削除対象ではない部屋一覧を取得する(新規追加、警備ボタン情報あり)
			var updateRoomList = roomList.Where(x => !(targetRoomIdList.Contains(x.ROOM_ID)) && x.GUARD_MOBILE_ROOM_ID != 0);

			// 削除対象でない室が存在するか
			if (updateRoomList.Any())
			{
				// 室の警備ボタン情報をクリア
				SQLCommon.Transaction(sqlConn, (_, trans) =>
				{
					// updateRoomList is evaluated lazily over the cached SystemDataList.RoomList,
					// so the objects changed here are the cached rooms themselves.
					foreach (var updateRoom in updateRoomList)
					{
						// Zeroing the cached object before Update makes the written row carry the
						// cleared value; the Reload after the transaction refreshes the cache from
						// the database.
						updateRoom.GUARD_MOBILE_ROOM_ID = 0;
						updateRoom.Update(sqlConn);
					}

					// Commit is reached only when every room Update in the loop has run without
					// throwing.
					trans.Commit();
				});

				// 室一覧再読み込み
				SystemDataList.Reload(sqlConn, SystemDataList.EReloadData.Room);
			}
		}

		/// <summary>
		/// Collects TERM_IDs of updateTermList entries whose ROOM_ID is in targetRoomIdList and
		/// deletes each T_TOU_PAGING row whose PAGING_TERM_ID is one of them. Example: terms 11
		/// (room 2) and 12 (room 3) with targets {2} delete only rows paging term 11.
		/// </summary>
		private void DoDeleteTouPaging(SQLiteConnection sqlConn,
			IReadOnlyList<long> targetRoomIdList,
			IReadOnlyList<M_TERM> updateTermList)
		{
			// 機器側で操作した端末と紐つく部屋に割り当てている端末情報取得
			var targetTermIdList = updateTermList
				.Where(x => targetRoomIdList.Contains(x.ROOM_ID))
				.Select(x => x.TERM_ID)
				.ToList();

			// With no matching terminal the paging table is not fetched at all.
			if (!targetTermIdList.Any())
			{
				return;
			}

			// 削除する結合情報を削除
			foreach (var del in NorveviaDbEntityLight
				.SelectFetchToNewInstances<T_TOU_PAGING>(sqlConn)
				.Where(x => targetTermIdList.Contains(x.PAGING_TERM_ID)))
			{
				del.Delete(sqlConn);
			}
		}

		/// <summary>
		/// Deletes every T_LCA_FLOOR row whose ROOM_ID is in the given list, one row at a time.
		/// </summary>
		private void DoDeleteLcaFloor(SQLiteConnection sqlConn,
			IReadOnlyList<long> touNoChangeRoomIdList)
		{
			if (!touNoChangeRoomIdList.Any())
			{
				return;
			}

			// 削除する室の床発呼情報を削除
			foreach (var del in NorveviaDbEntityLight
				.SelectFetchToNewInstances<T_LCA_FLOOR>(sqlConn)
				.Where(x => touNoChangeRoomIdList.Contains(x.ROOM_ID)))
			{
				del.Delete(sqlConn);
			}
		}

		/// <summary>
		/// QRコード解除範囲設定情報の更新
		/// </summary>
		/// <param name="sqlConn">SQLiteConnectionオブジェクト</param>
		/// <param name="termListAdded">室に割り当てられている端末一覧(新規追加)</param>
		/// <param name="roomListAdded">室一覧(新規追加)</param>
		/// <param name="newTermIdList">新たに追加された端末Idリスト</param>
		/// <param name="termTouRoomDic">[Key]端末機器番号 / [Value]室情報</param>
		/// <param name="termDic">端末情報[Key]端末機器番号 / [Value]端末情報</param>
		private void DoSaveQrCodeUnlockArea(SQLiteConnection sqlConn,
			IReadOnlyList<M_TERM> termListAdded,
			IReadOnlyList<ListItem> roomListAdded,
			Dictionary<string, long> newTermIdList,
			IReadOnlyDictionary<string, SystemDataList.TermTouRoom> termTouRoomDic,
			IReadOnlyDictionary<string, M_TERM> termDic)
		{
			// Work continues if either new terminals or new rooms exist; only both being empty
			// returns.
			if (!newTermIdList.Any()
				&& !roomListAdded.Any())
			{
				// 端末情報、室情報が新規追加なければ何もしない
				return;
			}

			// 更新前の取得
			var updList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_QR_CODE_UNLOCK_AREA>(sqlConn);
			// Built before updList grows, so it reflects only rows already in the database and
			// later decides which pairs are new.
			var oldQrCodeUnlockAreaDic = updList
				.GroupBy(x => x.ROOM_ID)
				.ToDictionary(
					k => k.Key,
					v => v.Select(x => x.SCAN_TERM_ID).ToList());

			// 新規追加端末
			var addTermList = termListAdded
				.Where(x => x.TERM_KBN == (int)IxgConsts.EDeviceKbn.IxgDm7)
				.ToList();

			// ■新規追加端末 × 新規追加機能ありの室

			var targetRoomList = SystemDataList.RoomList.Where(x => Room.CanQrCodeUnlockAreaSettingRoom((IxgConsts.ERoomKbn)x.ROOM_KBN)).ToList();

			// 更新データ設定
			SetUpdateQrCodeUnlockAreaData(ref updList, addTermList, targetRoomList, termTouRoomDic);

			// ■既存端末 × 新規追加室・今回作成した新規室

			// 既存端末
			var existTermList = termDic.Values
				.Where(x => x.TERM_KBN == (int)IxgConsts.EDeviceKbn.IxgDm7
					&& !newTermIdList.ContainsKey(x.TERM_NO_CD))
				.ToList();

			// The renumbered UpdateRoomId is set on a clone, leaving x.Room with its original ID.
			var addRoomList = roomListAdded
				.Where(x => Room.CanQrCodeUnlockAreaSettingRoom((IxgConsts.ERoomKbn)x.Room.ROOM_KBN))
				.Select(x =>
				{
					// 再採番してclone
					var room = x.Room.Clone();
					room.ROOM_ID = x.UpdateRoomId;
					return room;
				})
				.ToList();

			// 更新データ設定
			SetUpdateQrCodeUnlockAreaData(ref updList, existTermList, addRoomList, termTouRoomDic);

			// updList still contains the fetched rows, which always match the old dictionary and
			// are skipped. Example: stored (room 3, term 10) plus generated (3,10) and (4,10)
			// inserts only (4,10).
			foreach (var updData in updList)
			{
				// DBになければインサートする
				if (oldQrCodeUnlockAreaDic.ContainsKey(updData.ROOM_ID)
					&& oldQrCodeUnlockAreaDic[updData.ROOM_ID].Contains(updData.SCAN_TERM_ID))
				{
					continue;
				}

				updData.Insert(sqlConn, true);
			}
		}

		/// <summary>
		/// QRコード解除範囲設定情報の更新データリスト設定
		/// </summary>
		/// <param name="updList">更新データリスト</param>
		/// <param name="termList">端末情報</param>
		/// <param name="roomList">室情報</param>
		/// <param name="termTouRoomDic">[Key]端末機器番号 / [Value]室情報</param>
		private void SetUpdateQrCodeUnlockAreaData(ref List<T_QR_CODE_UNLOCK_AREA> updList,
			IReadOnlyList<M_TERM> termList,
			IReadOnlyList<M_ROOM> roomList,
			IReadOnlyDictionary<string, SystemDataList.TermTouRoom> termTouRoomDic)
		{
			// An empty terminal or room list adds nothing, so a pass with no new side is a no-op.
			if (!termList.Any() || !roomList.Any())
			{
				return;
			}

			foreach (var termRow in termList)
			{
				// 結合後の室と機器情報を引っ張ってくる
				foreach (var roomRow in roomList)
				{
					// Residence and tenant rooms pair only with terminals in the same TOU_ID;
					// other room kinds pair with every terminal. The indexer throws if a
					// terminal's TERM_NO_CD is missing from termTouRoomDic.
					if ((roomRow.ROOM_KBN == (int)IxgConsts.ERoomKbn.Residence
						 || roomRow.ROOM_KBN == (int)IxgConsts.ERoomKbn.Tenant)
						&& termTouRoomDic[termRow.TERM_NO_CD].TOU_ID != roomRow.TOU_ID)
					{
						// 住戸・居室であれば同じ棟に割り当てられていない場合はスルーする・そうでなければ追加
						continue;
					}

					// SCAN_TERM_ID comes from the dictionary's Term entry rather than from
					// termRow.
					updList.Add(new T_QR_CODE_UNLOCK_AREA
					{
						ROOM_ID = roomRow.ROOM_ID,
						SCAN_TERM_ID = termTouRoomDic[termRow.TERM_NO_CD].Term.TERM_ID
					});
				}
			}
		}

		/// <summary>
		/// 配呼先グループ初期設定更新
		/// </summary>
		private void DoGroupDefaultSetting(SQLiteConnection sqlConn)
		{
			// param is reused and cleared per terminal, so each written file sees only that
			// terminal's entries.
			List<string> param = new List<string>();

			var groupKeys = new List<string>(SSCommon.GetSQLListKey("SI_CALL_GROUP_INFO"));
			// Holds every M_TERM row; the loop keeps only kinds allowed a group list.
			var groups = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn);
			var touRooms = SystemDataList.TouRoomInfoGet(sqlConn).ToDictionary(k => k.TERM_NO_CD, v => v);

			// 修正対象は端末のみ
			foreach (var defGroup in groups.Where(x => Device.CanGroupList(Device.EnumToTypeName((IxgConsts.EDeviceKbn)x.TERM_KBN))))
			{
				param.Clear();
				TerminalDataList mideal = new TerminalDataList();
				SSCommon.SettingDataInit(ref mideal);
				SSCommon.IsDBDataMinimumRead(sqlConn, defGroup.TERM_NO_CD, ref mideal, "SI_CALL_GROUP_INFO", false);

				// The indexer throws if the terminal has no entry in
				// MainDataList.TerminalBaseList.
				var bas = MainDataList.TerminalBaseList[defGroup.TERM_NO_CD];

				// Steps run in order: initialise, read the SI_CALL_GROUP_INFO data, rebuild
				// groups, then write with groupKeys.
				SSCommon.GroupRemake(sqlConn, ref mideal, bas, ref param, touRooms);

				SSCommon.ReadWriteSettingFile(sqlConn, defGroup.TERM_NO_CD, mideal, bas, param, groupKeys, false);
			}
		}

		/// <summary>
		/// ドアホン基本データ更新
		/// </summary>
		private void DoDoorPhoneDefalutCallSetting(SQLiteConnection sqlConn)
		{
			var groupKeys = new List<string>(SSCommon.GetSQLListKey("CA_DP_CONTACT_GROUP01_VER3"));

			var touRoomList = SystemDataList.TouRoomInfoGet(sqlConn).ToList();
			// ToDictionary throws if two entries share a TERM_NO_CD.
			var touRooms = touRoomList.ToDictionary(k => k.TERM_NO_CD, v => v);
			var terms = touRoomList.ToDictionary(k => k.TERM_NO_CD, v => v.Term);

			// Only terminals with a base entry go to the rebuild calls; the unfiltered touRooms
			// goes to the mobile step.
			var ttouRooms = touRooms.Where(x => MainDataList.TerminalBaseList.ContainsKey(x.Key)).ToDictionary(k => k.Key, v => v.Value);
			var masterRooms = GetYoungestMasterRoomDic(touRooms);

			// 修正対象はドアホン親機のみ
			var phonelist = terms.Values.Where(x => Device.CanCallSettingNotInterPhoneDevice(Device.EnumToTypeName((IxgConsts.EDeviceKbn)x.TERM_KBN))).Select(x => x.TERM_NO_CD);

			foreach (var TermNo in phonelist)
			{
				TerminalDataList mideal = new TerminalDataList();
				SSCommon.SettingDataInit(ref mideal);
				SSCommon.IsDBDataMinimumRead(sqlConn, TermNo, ref mideal, "CA_DP_CONTACT_GROUP01_VER3", false);

				var bas = MainDataList.TerminalBaseList[TermNo];

				// The three rebuild passes edit the same mideal in this order before a single
				// write.
				SSCommon.CallDoorRemake(sqlConn, ref mideal, bas, terms, ttouRooms, masterRooms);
				SSCommon.CallDoorGroupRemake(sqlConn, ref mideal, bas, "1", terms, ttouRooms, masterRooms);
				SSCommon.CallDoorRemake_RS(sqlConn, ref mideal, bas, terms);

				SSCommon.ReadWriteSettingFile(sqlConn, TermNo, mideal, bas, null, groupKeys, false);
			}

			// 携帯電話緊発ボタン変換テーブルの修正
			var phonelistnew = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, $"{nameof(M_TERM.TERM_KBN)} = {(int)IxgConsts.EDeviceKbn.IxgAsp}");
			DoDoorPhoneDefalutMobileCallSetting(sqlConn, phonelistnew, touRooms, terms, masterRooms);
		}

		/// <summary>
		/// Deletes every T_DP_CONTACT row whose BOOK_ROOM_ID is not in the set; an empty set
		/// removes all rows.
		/// </summary>
		private void DoDeleteCallDoorAspAndPhone(SQLiteConnection sqlConn, HashSet<long> mobileOrPhoneExistRoomIdList)
		{
			// 携帯電話・ドア親機のない室のドア付属親機呼出先設定情報を削除する

			foreach (var del in NorveviaDbEntityLight.SelectFetchToNewInstances<T_DP_CONTACT>(sqlConn)
				.Where(x => !mobileOrPhoneExistRoomIdList.Contains(x.BOOK_ROOM_ID)))
			{
				del.Delete(sqlConn);
			}
		}
	}
}
