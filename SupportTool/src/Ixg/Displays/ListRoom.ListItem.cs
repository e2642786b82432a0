/*
 * Wraps one room record and its terminal records as a grid row, and adds list-level helpers used
 * when saving and reloading. The BK_ properties read and write straight through to the room entity
 * or to Term slots, and the constructor fills those slots from the room's terminal records,
 * padding with empty ones. It also records the room's building id, room type and a Clone result at
 * construction, and BeforeMobile snapshots let mobile slots be restored by index.
 * _DoSave_UnallocatedTermNoGet and _DoSave_UnallocatedTermNameGet pick a free terminal number and
 * a free default name, and _DisplayReLoad reloads data, rebinds the grid and reapplies row and
 * column display.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using DravoDex.Net.System.Data.Common;
using QuaviLin;
using QuaviLin.Entities.Setting;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;

namespace SupportTool.Ixg.Displays
{
    /// <summary>
    /// 器具部屋登録 一覧
    /// </summary>
    public partial class ListRoom : IxgListBase
    {
        /// <summary>
        /// 器具部屋登録 一覧 行データ
        /// </summary>
        public class ListItem : ListItemBase
        {
            #region BK

            /// <summary>
            /// The setter maps a building number code to its TOU_ID, and a code not in TouList
            /// stores 0, which makes IsEnabled false. The getter goes through TouNo, so it returns
            /// null when TOU_ID matches no building.
            /// </summary>
            public string BK_ROOM_TOU_NO_CD_CMB { get => TouNo; set => Room.TOU_ID = SystemDataList.TouList.FirstOrDefault(x => x.TOU_NO_CD == value)?.TOU_ID ?? 0; }
            public string BK_ROOM_ROOM_NO_CD { get => Room.ROOM_NO_CD; set => Room.ROOM_NO_CD = value; }
            public int BK_ROOM_ROOM_KBN { get => Room.ROOM_KBN; set => Room.ROOM_KBN = value; }
            public string BK_ROOM_ROOM_NM { get => Room.ROOM_NM; set => Room.ROOM_NM = value; }
            public string BK_ROOM_ROOM_KANA_NM { get => Room.ROOM_KANA_NM; set => Room.ROOM_KANA_NM = value; }
            public string BK_ROOM_FIRST_NM { get => Room.FIRST_NM; set => Room.FIRST_NM = value; }
            public string BK_ROOM_LAST_NM { get => Room.LAST_NM; set => Room.LAST_NM = value; }
            public string BK_ROOM_FIRST_NM_OTHER_LANGUAGES { get => Room.FIRST_NM_OTHER_LANGUAGES; set => Room.FIRST_NM_OTHER_LANGUAGES = value; }
            public string BK_ROOM_LAST_NM_OTHER_LANGUAGES { get => Room.LAST_NM_OTHER_LANGUAGES; set => Room.LAST_NM_OTHER_LANGUAGES = value; }
            public int BK_ROOM_PHONE_USE_KBN { get => Room.PHONE_USE_KBN; set => Room.PHONE_USE_KBN = value; }
            public string BK_ROOM_MOBILE_EMAIL_TEXT { get => Room.MOBILE_EMAIL_TEXT; set => Room.MOBILE_EMAIL_TEXT = value; }
            public int BK_ROOM_MOBILE_LANGUAGE_ID { get => Room.MOBILE_LANGUAGE_ID; set => Room.MOBILE_LANGUAGE_ID = value; }

            //--------------下層端末(主装置)--------------//
            public int BK_ROOM_MASTER1_DEVICE_TYPE { get => MasterTermArray[0].TERM_SUB_KBN; set => MasterTermArray[0].TERM_SUB_KBN = value; }
            /// <summary>
            /// Each MASTERn property uses slot n-1, and the constructor pads MasterTermArray to at
            /// least 8 entries, so indexes 0 to 7 always exist. Writing goes through
            /// Term.TERM_SUB_KBN, which also recomputes TERM_KBN and clears TERM_ID.
            /// </summary>
            public int BK_ROOM_MASTER2_DEVICE_TYPE { get => MasterTermArray[1].TERM_SUB_KBN; set => MasterTermArray[1].TERM_SUB_KBN = value; }
            public int BK_ROOM_MASTER3_DEVICE_TYPE { get => MasterTermArray[2].TERM_SUB_KBN; set => MasterTermArray[2].TERM_SUB_KBN = value; }
            public int BK_ROOM_MASTER4_DEVICE_TYPE { get => MasterTermArray[3].TERM_SUB_KBN; set => MasterTermArray[3].TERM_SUB_KBN = value; }
            public int BK_ROOM_MASTER5_DEVICE_TYPE { get => MasterTermArray[4].TERM_SUB_KBN; set => MasterTermArray[4].TERM_SUB_KBN = value; }
            public int BK_ROOM_MASTER6_DEVICE_TYPE { get => MasterTermArray[5].TERM_SUB_KBN; set => MasterTermArray[5].TERM_SUB_KBN = value; }
            public int BK_ROOM_MASTER7_DEVICE_TYPE { get => MasterTermArray[6].TERM_SUB_KBN; set => MasterTermArray[6].TERM_SUB_KBN = value; }
            public int BK_ROOM_MASTER8_DEVICE_TYPE { get => MasterTermArray[7].TERM_SUB_KBN; set => MasterTermArray[7].TERM_SUB_KBN = value; }

            //--------------下層端末(玄関子機/屋外ホン/防犯カメラ/以下予備)--------------//
            public int BK_ROOM_DOORPHONE_OR_SG1_DEVICE_TYPE { get => DoorphoneOrSgTermArray[0].TERM_SUB_KBN; set => DoorphoneOrSgTermArray[0].TERM_SUB_KBN = value; }
            /// <summary>
            /// DoorphoneOrSgTermArray is padded to at least 10 entries. Whether these slots hold SG
            /// or door phone records was fixed by ROOM_KBN when the row was built.
            /// </summary>
            public int BK_ROOM_DOORPHONE_OR_SG2_DEVICE_TYPE { get => DoorphoneOrSgTermArray[1].TERM_SUB_KBN; set => DoorphoneOrSgTermArray[1].TERM_SUB_KBN = value; }
            public int BK_ROOM_DOORPHONE_OR_SG3_DEVICE_TYPE { get => DoorphoneOrSgTermArray[2].TERM_SUB_KBN; set => DoorphoneOrSgTermArray[2].TERM_SUB_KBN = value; }
            public int BK_ROOM_DOORPHONE_OR_SG4_DEVICE_TYPE { get => DoorphoneOrSgTermArray[3].TERM_SUB_KBN; set => DoorphoneOrSgTermArray[3].TERM_SUB_KBN = value; }
            public int BK_ROOM_DOORPHONE_OR_SG5_DEVICE_TYPE { get => DoorphoneOrSgTermArray[4].TERM_SUB_KBN; set => DoorphoneOrSgTermArray[4].TERM_SUB_KBN = value; }
            public int BK_ROOM_DOORPHONE_OR_SG6_DEVICE_TYPE { get => DoorphoneOrSgTermArray[5].TERM_SUB_KBN; set => DoorphoneOrSgTermArray[5].TERM_SUB_KBN = value; }
            public int BK_ROOM_DOORPHONE_OR_SG7_DEVICE_TYPE { get => DoorphoneOrSgTermArray[6].TERM_SUB_KBN; set => DoorphoneOrSgTermArray[6].TERM_SUB_KBN = value; }
            public int BK_ROOM_DOORPHONE_OR_SG8_DEVICE_TYPE { get => DoorphoneOrSgTermArray[7].TERM_SUB_KBN; set => DoorphoneOrSgTermArray[7].TERM_SUB_KBN = value; }
            public int BK_ROOM_DOORPHONE_OR_SG9_DEVICE_TYPE { get => DoorphoneOrSgTermArray[8].TERM_SUB_KBN; set => DoorphoneOrSgTermArray[8].TERM_SUB_KBN = value; }
            public int BK_ROOM_DOORPHONE_OR_SG10_DEVICE_TYPE { get => DoorphoneOrSgTermArray[9].TERM_SUB_KBN; set => DoorphoneOrSgTermArray[9].TERM_SUB_KBN = value; }
            /// <summary>
            /// The constructor sets this count once. Later edits to MobileTermArray do not update
            /// it.
            /// </summary>
            public int BK_ROOM_MOBILE_DEVICE_TYPE_COUNT { get; set; } // 端末使用数(モバイル部屋限定)

            #endregion

            /// <summary>
            /// この部屋情報が登録されているかどうか
            /// </summary>
            public bool IsEnabled => Room.TOU_ID != 0 && !string.IsNullOrEmpty(Room.ROOM_NO_CD);


            //--------------エンティティ--------------//
            public M_ROOM Room { get; }
            /// <summary>
            /// The arrays cannot be replaced, but their Term elements change whenever the BK_
            /// setters or RollbackMobileTermArray write to them.
            /// </summary>
            public Term[] MasterTermArray { get; }
            public Term[] DoorphoneOrSgTermArray { get; }
            public Term[] MobileTermArray { get; }

            /// <summary>
            /// 棟番号
            /// </summary>
            public string TouNo
            {
                get
                {
                    // The lookup is by the room's current TOU_ID, so it follows any change made
                    // through BK_ROOM_TOU_NO_CD_CMB.
                    return SystemDataList.TouList.FirstOrDefault(x => x.TOU_ID == Room.TOU_ID)?.TOU_NO_CD;
                }
            }

            //--------------参照（DB損失）に備えてのバックアップ（エンティティ、共通項目以外）--------------//
            public long BeforeTouId { get; private set; }
            /// <summary>
            /// BeforeRoom holds the result of NorveviaDbEntityLight.Clone on the constructor's
            /// room. BeforeTouId and OldRoomKbn record that room's values at construction.
            /// </summary>
            public M_ROOM BeforeRoom { get; private set; }
            public long UpdateRoomId { get; set; }
            /// <summary>
            /// An OldRoomKbn of 0 makes IsRoomTypeChanged false whatever ROOM_KBN now holds.
            /// </summary>
            public IxgConsts.ERoomKbn OldRoomKbn { get; set; }


            /// <summary>
            /// The list starts empty, so RollbackMobileTermArray does nothing until snapshots are
            /// added.
            /// </summary>
            public List<BeforeMobile> BeforeMobileList { get; set; } = new List<BeforeMobile>();

            /// <summary>
            /// 部屋区分が変更されたかどうかの判定
            /// </summary>
            public bool IsRoomTypeChanged => OldRoomKbn != 0 && Room.ROOM_KBN != (int)OldRoomKbn;

            public ListItem(M_ROOM room, M_TERM[] deviceArray)
            {
                // The lambda keeps records of one relation kind, sorts them by TERM_NO_CD and
                // numbers them from 0, then appends empty Terms up to maxNum. For example, 3
                // master records with maxNum 8 give slots 0 to 2 from records and 3 to 7 empty.
                // More records than maxNum are all kept, so the array can be longer.
                Func<M_TERM[], IxgConsts.ERoomDeviceKbn, int, Term[]> createTermData = (devices, roomDeviceKbn, maxNum) =>
                {
                    var termArray = devices.Where(x => x.RELATION_DEVICE_TYPE_KBN == (int)roomDeviceKbn)
                        .OrderBy(x => x.TERM_NO_CD)
                        .Select((x, index) => new Term(index, room, x)).ToList();
                    // Starting at Count keeps the Index values of the padding slots continuous
                    // after the loaded records.
                    for (var i = termArray.Count; i < maxNum; i++) termArray.Add(new Term(i, room));
                    return termArray.ToArray();
                };

                // A null device array is treated as empty, so every array becomes empty slots
                // only.
                if (deviceArray == null) deviceArray = new M_TERM[] { };

                //--------------エンティティ展開------------//
                Room = room;
                // Below, Entrance rooms fill the second array from SG records and all other rooms
                // from DoorPhone records, so the DOORPHONE_OR_SG properties refer to different
                // devices depending on the room type.
                UpdateRoomId = Room.ROOM_ID;

                // 主装置 上限8端末
                MasterTermArray = createTermData(deviceArray, IxgConsts.ERoomDeviceKbn.Master, 8);

                // 玄関子機 上限10端末
                DoorphoneOrSgTermArray = room.ROOM_KBN == (int)IxgConsts.ERoomKbn.Entrance
                                               ? createTermData(deviceArray, IxgConsts.ERoomDeviceKbn.SG, 10)
                                               : createTermData(deviceArray, IxgConsts.ERoomDeviceKbn.DoorPhone, 10);


                //--------------モバイル設定------------//
                // 端末使用数(モバイル部屋限定)
                MobileTermArray = createTermData(deviceArray, IxgConsts.ERoomDeviceKbn.Mobile, 8);
                // The count covers mobile slots whose record had a nonzero TERM_ID. For example, 2
                // such mobile records give 2, and padding slots are never counted.
                BK_ROOM_MOBILE_DEVICE_TYPE_COUNT = MobileTermArray.Count(x => x.TERM_ID != 0);

                //--------------参照用でバックアップ------------//
                BeforeTouId = room.TOU_ID;
                // These backups are taken after the arrays are built, from the constructor's room
                // argument.
                BeforeRoom = NorveviaDbEntityLight.Clone(room);
                OldRoomKbn = (IxgConsts.ERoomKbn)room.ROOM_KBN;
            }

            /// <summary>
            /// モバイル端末情報バックアップ用で復元
            /// </summary>
            public void RollbackMobileTermArray()
            {
                // Each snapshot's Index must fall inside MobileTermArray. Restoring runs in list
                // order, so if two snapshots share an index, the later one wins.
                BeforeMobileList.ForEach(x =>
                {
                    MobileTermArray[x.Index].RollbackMobile(x);
                });
            }

            /// <summary>
            /// 端末ごとのバインディングデータ
            /// </summary>
            public class Term
            {
                /// <summary>
                /// Backing field, so the setter below can derive TERM_KBN and reset TERM_ID on
                /// every write.
                /// </summary>
                private int _termSubKbn;

                public M_ROOM Room { get; }
                public int Index { get; }
                public int TERM_KBN { get; private set; }
                public int TERM_SUB_KBN
                {
                    get => _termSubKbn;
                    set
                    {
                        int termKbn = 0;
                        // Sub types are looked up by their decimal string. Those with a parent are
                        // mapped to the parent's main kind through DeviceSubTypes and DeviceTypes.
                        if (MainDataList.DeviceSubTypes.ContainsKey(value.ToString()))
                        {
                            // 親がいる端末の場合、対応するメイン端末区分に変換(TERM_KBNに登録するため)
                            string mainTermKeyName = MainDataList.DeviceSubTypes[value.ToString()].MainTermKeyName;
                            // The parent's kind number is parsed from the SettingData of the
                            // device type whose KeyName matches.
                            termKbn = int.Parse(MainDataList.DeviceTypes.Values.FirstOrDefault(x => x.KeyName == mainTermKeyName).SettingData);
                        }
                        else
                        {
                            // 親がいない端末の場合、番号がそのままメイン端末区分
                            termKbn = value;
                        }
                        _termSubKbn = value;
                        // A sub kind of 0 means an empty slot, so TERM_KBN is forced to 0 whatever
                        // the mapping gave.
                        TERM_KBN = value == 0 ? 0 : termKbn;
                        // Every write detaches the slot from its stored record. With a nonzero
                        // TERM_KBN it then counts as IsNew.
                        TERM_ID = 0;
                    }
                }
                public long TERM_ID { get; private set; }
                public string TERM_NO_CD { get; private set; }
                public int RELATION_DEVICE_TYPE_KBN { get; set; }

                public Term(int index, M_ROOM room)
                {
                    Index = index;
                    Room = room;
                    // Setting 0 here already yields TERM_KBN 0 and TERM_ID 0, so the next two
                    // assignments restate those values.
                    TERM_SUB_KBN = 0;
                    TERM_KBN = 0;
                    TERM_ID = 0;
                    TERM_NO_CD = "";
                    RELATION_DEVICE_TYPE_KBN = 0;
                }

                public Term(int index, M_ROOM room, M_TERM term)
                {
                    Index = index;
                    Room = room;
                    // The TERM_SUB_KBN setter overwrites TERM_KBN and zeroes TERM_ID, so the
                    // stored TERM_KBN and TERM_ID must be assigned after it. Reversing the order
                    // would lose the record id.
                    TERM_SUB_KBN = term.TERM_DETAIL_KBN;
                    TERM_KBN = term.TERM_KBN;
                    TERM_ID = term.TERM_ID;
                    TERM_NO_CD = term.TERM_NO_CD;
                    RELATION_DEVICE_TYPE_KBN = term.RELATION_DEVICE_TYPE_KBN;
                }

                /// <summary>
                /// 新規追加用端末情報が入力されているかどうか
                /// </summary>
                public bool IsNew => TERM_ID == 0L && TERM_KBN != 0;

                /// <summary>
                /// DB損失時の参照用バックアップ機能のために保持しておいたデータから復元するかどうか
                /// </summary>
                public bool IsExistAndUnchanged => TERM_ID != 0L;

                /// <summary>
                /// モバイル端末の情報を元に戻す
                /// </summary>
                public void RollbackMobile(BeforeMobile beforeMobile)
                {
                    // The same ordering applies here: TERM_ID is restored after the sub kind
                    // because the setter clears it.
                    TERM_SUB_KBN = beforeMobile.TERM_SUB_KBN;
                    TERM_ID = beforeMobile.TERM_ID;
                }
            }

            /// <summary>
            /// モバイル端末用:参照用でバックアップ
            /// </summary>
            public class BeforeMobile
            {
                public int Index { get; set; }
                public int TERM_SUB_KBN { get; set; }
                public long TERM_ID { get; set; }

                /// <summary>
                /// Copies the slot's index, id and sub kind as they are at this moment, so later
                /// edits to the Term do not change the snapshot.
                /// </summary>
                public BeforeMobile(Term term)
                {
                    Index = term.Index;
                    TERM_ID = term.TERM_ID;
                    TERM_SUB_KBN = term.TERM_SUB_KBN;
                }
            }
        }

        #region リスト固有メソッド

        /// <summary>
        /// 親端末を除いた現在の棟と部屋に紐づいた端末番号を元に、未使用番号を発番
        /// </summary>
        /// <param name="termListItem">対象の行データ</param>
        /// <param name="termNosAndRoomNosAndTouNoRoomNos">現在保存されている端末番号と、部屋番号の一覧</param>
        private string _DoSave_UnallocatedTermNoGet(ListItem.Term termListItem, ICollection<string> termNosAndRoomNosAndTouNoRoomNos)
        {
            // 複数棟でない場合は棟コードを付けない
            var touNoCode = SystemDataList.Thing.MULTI_TOU_KBN == 0 ? "" : SystemDataList.TouList.First(x => x.TOU_ID == termListItem.Room.TOU_ID).TOU_NO_CD;

            // 指定端末情報から、登録可能な端末番号の長さと、最大個数を特定
            int serialNoDigit;
            // touNoCode is empty for a single-building system. Otherwise it is the code of the
            // room's building, and First needs that TOU_ID to be present in TouList.
            int maxHitCount;
            // Mobile apps (IxgAsp) use a three-digit serial with 8 candidates, from "000" to
            // "007". Other devices use one digit, with 8 candidates for a room with a master plus
            // its door phone or camera count. For example, a master room with 2 door phones gives
            // 0 to 9.
            if (termListItem.TERM_KBN == (int)IxgConsts.EDeviceKbn.IxgAsp)
            {
                serialNoDigit = 3; // 方向指示版は行先3桁でユニークキー化
                maxHitCount = 8;   // 方向指示版は個数制限8個
            }
            else
            {
                // 部屋区分ごとの登録可能数
                var roomKbn = (IxgConsts.ERoomKbn)termListItem.Room.ROOM_KBN;
                serialNoDigit = 1; // 連番は1桁
                maxHitCount = IxgConsts.RoomAvailableFieldDic[roomKbn].Master ? 8 : 0; // 主装置ありの場合は8個
                maxHitCount += IxgConsts.RoomAvailableFieldDic[roomKbn].DoorPhoneOrSgNum; // 玄関子機 or 防犯カメラの個数を加算
            }

            // 現在の棟部屋に紐づいた端末番号を取得
            var touRoomNo = touNoCode + termListItem.Room.ROOM_NO_CD;
            // An existing number is kept only when everything except its last serialNoDigit
            // characters equals the building and room prefix. For example, with prefix "101" and
            // one digit, "1013" matches but "10213" does not.
            var typeStrTargetNo = termNosAndRoomNosAndTouNoRoomNos.Where(x => touRoomNo.Equals(x.Substring(0, x.Length - serialNoDigit))).ToList();

            // 未使用番号生成
            var nextSerialNoStr = Enumerable.Range(0, maxHitCount).FirstOrDefault(x => !typeStrTargetNo.Select(y => y.Substring(touRoomNo.Length)).Any(y => int.Parse(y) == x)).ToString("D" + serialNoDigit);
            // The line above picks the lowest serial in 0 to maxHitCount-1 that no matching number
            // uses, zero-padded to serialNoDigit. If none is free or maxHitCount is 0,
            // FirstOrDefault gives 0. Example: prefix "101" with "1010" and "1011" used gives the
            // candidate "1012", which is then passed to TermNoGetFreeNo with the full collection.
            return QuaviLin.Commons.Device.TermNoGetFreeNo(touRoomNo + nextSerialNoStr, termNosAndRoomNosAndTouNoRoomNos);
        }

        /// <summary>
        /// 端末名称を登録するときに、同部屋に登録された同種の名称を元に、未登録時、未使用の配番に使用する
        /// </summary>
        private string _DoSave_UnallocatedTermNameGet(ListItem.Term termListItem, IReadOnlyCollection<M_TERM> sameRoomTerms, bool getTermNameKanaMode)
        {
            // The room type is converted so RoomAvailableFieldDic can supply the door phone limit
            // below.
            if (!Enum.TryParse((termListItem.Room.ROOM_KBN.ToString()), false, out IxgConsts.ERoomKbn roomKbn)) return string.Empty;

            var maxCount = 0;
            // The relation kind sets how many serials are tried. Kinds not listed return an empty
            // name.
            switch ((IxgConsts.ERoomDeviceKbn)termListItem.RELATION_DEVICE_TYPE_KBN)
            {
                case IxgConsts.ERoomDeviceKbn.Master:
                    maxCount = 8;
                    break;
                case IxgConsts.ERoomDeviceKbn.DoorPhone:
                    maxCount = IxgConsts.RoomAvailableFieldDic[roomKbn].DoorPhoneOrSgNum;
                    break;
                case IxgConsts.ERoomDeviceKbn.Mobile:
                    maxCount = 8;
                    break;
                case IxgConsts.ERoomDeviceKbn.SG:
                    maxCount = 10;  // 防犯カメラ
                    break;
                default:
                    return string.Empty;
            }

            var initialName = string.Empty;
            var name = string.Empty;

            // 使用済みの番号リスト
            var usedSerialNoList = new List<int>();

            // 同じ種類の名称から使用済みの番号リストを抽出
            var serial = 0;
            foreach (var term in sameRoomTerms)
            {
                initialName = MainDataList.DeviceTypes[term.TERM_KBN.ToString()].InitialName;
                name = term.TERM_NM;
                // A name counts as used only when it is the initial name of that term's own kind
                // followed by exactly one character that parses as a number. With an initial name
                // "M", "M3" marks 3 as used, while "M12" is ignored.
                if (name.StartsWith(initialName) && name.Length == (initialName.Length + 1) && int.TryParse(name.Substring(initialName.Length), out serial))
                {
                    usedSerialNoList.Add(int.Parse(name.Substring(initialName.Length)));
                }
            }

            // 未使用番号生成
            int firstGap = Enumerable.Range(1, maxCount).Where(x => !usedSerialNoList.Contains(x)).Min();

            // 設定区分によってかな名称か号名称か
            if (getTermNameKanaMode) return MainDataList.DeviceTypes[termListItem.TERM_KBN.ToString()].InitialNameKana + firstGap;
            // firstGap is the smallest serial in 1 to maxCount not yet used. For example, used 1
            // and 3 with maxCount 8 give 2, appended to the target kind's kana or plain initial
            // name.
            return MainDataList.DeviceTypes[termListItem.TERM_KBN.ToString()].InitialName + firstGap;
        }

        /// <summary>
        /// 選択送信モードのパネル表示が入れ替わったときに呼び出し、器具部屋登録のみ必要な処理を呼び出し
        /// </summary>
        /// <param name="sqlConn"></param>
        private void _DisplayReLoad(SQLiteConnection sqlConn)
        {
            // Data is loaded first so DispItemList is current before the grid is rebound.
            _DataLoad(sqlConn);

            // BeginUpdate here and EndUpdate at the end hold back repainting until every row and
            // column change is done.
            gdBase.BeginUpdate();
            // リストの再読み込み
            if (DispItemList != null) gdBase.SetDataBinding(DispItemList, "", true);

            // The loop starts after the fixed and frozen rows, so only data rows get labels and
            // visibility set.
            for (var row = gdBase.Rows.Fixed + gdBase.Rows.Frozen; row < gdBase.Rows.Count; row++)
            {
                // それぞれのデータに合わせて、表示ラベル、表示非表示処理
                _OnRoomUseChanged(row, false);        // 使用モード別表示
                // The use mode display is applied before the room type display, and the row's cell
                // status is refreshed last.
                _OnRoomTypeChanged(row, false);
                // Every cell of the row is refreshed after its display is set.
                gdBase.RowCellsStatusUpdate(row, 0);// 初期状態はAdmin未使用として扱う
            }

            // パネルが軒毎/棟毎切り替わった場合には通常選択モードの処理を流用できないのでエラーとならない範囲で呼び出しておく
            var selectedPanel = (IxgSelectPanelPartsRoom)SelectPanelPartsList[0];
            // The first select panel is treated as a room panel. Its settings then drive row
            // visibility and the building column display.
            _TouRoomTypeRowVisibleSet(selectedPanel);

            // 棟列表示処理
            _SettingItemsColVisibleSet(selectedPanel);

            gdBase.EndUpdate();
        }

        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, and base.Dispose always runs
            // afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListRoom));
            this.gdBase = new SupportTool.Ixg.Controls.IxgC1FlexGrid();
            this.lblInputRequired = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // gdBase
            // 
            this.gdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gdBase.AllowEditFlagUpdate = true;
            this.gdBase.AllowFiltering = true;
            this.gdBase.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            this.gdBase.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.gdBase.AutoClipboard = true;
            this.gdBase.ClipboardCopyWithHide = false;
            this.gdBase.ClipboardCopyWithZeroWidth = true;
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;" +
    "\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:" +
    "\"BackColor:AliceBlue;\";}\t";
            this.gdBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gdBase.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.gdBase.HelpEnabled = true;
            this.gdBase.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.gdBase.Location = new System.Drawing.Point(0, 0);
            this.gdBase.Name = "gdBase";
            this.gdBase.NullEmptyString = ";";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.gdBase.Size = new System.Drawing.Size(300, 300);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 4;
            // 
            // lblInputRequired
            // 
            this.lblInputRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInputRequired.AutoSize = true;
            this.lblInputRequired.BackColor = System.Drawing.Color.Transparent;
            this.lblInputRequired.ForeColor = System.Drawing.Color.Red;
            this.lblInputRequired.Location = new System.Drawing.Point(229, 9);
            this.lblInputRequired.Name = "lblInputRequired";
            this.lblInputRequired.Size = new System.Drawing.Size(35, 12);
            this.lblInputRequired.TabIndex = 7;
            this.lblInputRequired.Text = "label1";
            // 
            // ListRoom
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.lblInputRequired);
            this.Controls.Add(this.gdBase);
            this.Name = "ListRoom";
            this.Text = "ListElectricKeySetting";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
