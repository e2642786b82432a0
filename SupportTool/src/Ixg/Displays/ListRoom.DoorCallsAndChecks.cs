/*
 * Rebuilds the default call entries that door-type stations use to reach a room, and checks the
 * room-list grid before saving. DoSaveCallDoorAsp gathers the ASP master stations and asks
 * GetYoungestMasterRoomDic for the lowest numeric room of each building. It passes both to
 * DoDoorPhoneDefalutMobileCallSetting, which reads the stored contact rows and lets
 * SetUpdateContactData pick at most one room for each eligible door station. The stored and new
 * lists then go together to OldNewUpdate on the same connection. _HasInputErr walks the data cells
 * of gdBase, marks failing cells with the error color, then applies the term-count limits; it
 * returns true when any check failed.
 */
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using SupportTool.Ixg;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Commons;
using static SupportTool.Commons.MethodCommon;
using static DravoDex.Net.System.Data.Common.NorveviaDbEntityLight;
using SupportTool.ConfigFiles;
using static SupportTool.Commons.SSConstLanguage;

namespace SupportTool.Ixg.Displays
{
    /// <summary>部屋情報一覧の画面。</summary>
    public partial class ListRoom : IxgListBase
    {
        //=============
        //== 登録後 ==
        //=============

        /// <summary>
        /// 玄関呼出設定の設定を更新
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="termListAdded"></param>
        /// <param name="termTouRoomDic"></param>
        /// <param name="termDic"></param>
        /// <param name="existAspTermList">既に登録されていて、今のセッションで操作をしてないものリスト</param>
        private void DoSaveCallDoorAsp(SQLiteConnection sqlConn, List<M_TERM> termListAdded, List<M_TERM> existAspTermList, IReadOnlyDictionary<string, SystemDataList.TermTouRoom> termTouRoomDic, IReadOnlyDictionary<string, M_TERM> termDic)
        {
            // ホーム機能付きの親機が、登録している部屋
            List<M_TERM> allAspTermList = new List<M_TERM>();
            // Newly added stations count only if they are of kind IxgAsp, while
            // existAspTermList is taken as given.
            allAspTermList.AddRange(termListAdded.Where(x => x.TERM_KBN == (int)EDeviceKbn.IxgAsp));
            // Entries from existAspTermList are added without the kind filter, and a station
            // present in both lists appears twice; the later grouping by ROOM_ID keeps only the
            // first term of each room, so duplicates collapse there.
            allAspTermList.AddRange(existAspTermList);

            //最年少の部屋IDを作成する
            Dictionary<long, int> youngestMasterRoomDic = GetYoungestMasterRoomDic(termTouRoomDic);
            // The youngest-room map is built once from all of termTouRoomDic, not just the ASP
            // stations, and is shared by every door station handled in the callee.
            DoDoorPhoneDefalutMobileCallSetting(sqlConn, allAspTermList, termTouRoomDic, termDic, youngestMasterRoomDic);
        }

        /// <summary>
        /// 既定のスマホアプリ呼出設定を更新
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="allAspTermList">ホーム機能付きの親機が、登録している部屋のリスト</param>
        /// <param name="termTouRoomDic"></param>
        /// <param name="termDic"></param>
        /// <param name="youngestMasterRoomDic">棟別に最年少の部屋を格納したDictionary</param>
        private void DoDoorPhoneDefalutMobileCallSetting(SQLiteConnection sqlConn, List<M_TERM> allAspTermList, IReadOnlyDictionary<string, SystemDataList.TermTouRoom> termTouRoomDic, IReadOnlyDictionary<string, M_TERM> termDic, IReadOnlyDictionary<long, int> youngestMasterRoomDic)
        {
            //DBの呼出設定情報
            List<T_DP_CONTACT> oldInfo = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<T_DP_CONTACT>(sqlConn);

            //ローカルの呼出設定情報
            List<T_DP_CONTACT> updList = new List<T_DP_CONTACT>();

            //ASP親機が、登録している部屋IDをキーにして単一で取得する
            Dictionary<long, M_TERM> aspTermDic = allAspTermList.GroupBy(x => x.ROOM_ID).ToDictionary(k => k.Key, v => v.First());
            // A room is a call candidate when it uses a phone (PHONE_USE_KBN 1) or holds an ASP
            // master. That same condition guarantees that SetUpdateContactData finds every
            // non-phone candidate in aspTermDic. The list keeps SystemDataList.RoomList order,
            // which decides which room wins when several qualify.
            List<M_ROOM> callRoomList = SystemDataList.RoomList
                .Where(x => x.PHONE_USE_KBN == 1 || aspTermDic.ContainsKey(x.ROOM_ID)).ToList();

            // One TerminalDataList is passed by ref to SettingDataInit at the top of each
            // iteration and then filled with that station's contact group from the database.
            TerminalDataList terminalData = null;

            foreach (var doorTerm in termTouRoomDic.Values
                .Where(x => Device.CanCallSettingNotInterPhoneDevice(Device.EnumToTypeName((EDeviceKbn?)x.Term.TERM_KBN))))
            {
                //親機,カラー玄関子機,カラーマルチ玄関子機
                SSCommon.SettingDataInit(ref terminalData);

                //呼出設定を取得する。
                SSCommon.IsDBDataMinimumRead(sqlConn, doorTerm.TERM_NO_CD, ref terminalData, "CA_DP_CONTACT_GROUP01_VER3", false, null);

                int groupNo;
                int currentContactCount;

                //呼出設定の数が登録できる数なら処理を飛ばす。
                if (Device.IsDefaultCallDoorSubStationsIx(MainDataList.DeviceTypes[doorTerm.Term.TERM_KBN.ToString()].KeyName))
                {
                    // Stations of the IX default-call kind keep door contacts in group 10
                    // (ContactCallDoor_NewIX2), all others in group 1 (DpContactGroup1). The
                    // chosen group number is also written into the new T_DP_CONTACT row.
                    groupNo = 10;
                    currentContactCount = terminalData.ContactCallDoor_NewIX2.Count;
                }
                else
                {
                    groupNo = 1;
                    currentContactCount = terminalData.DpContactGroup1.Count;
                }

                // Only a count of exactly 20 skips the station; for example, a station with 19
                // stored contacts still gets one more entry chosen for it.
                if (currentContactCount != 20)
                {
                    //登録対象の情報を設定する。
                    SetUpdateContactData(sqlConn, groupNo, ref updList, doorTerm, aspTermDic, youngestMasterRoomDic, termDic, callRoomList);
                }
            }

            //呼出設定情報を更新し、ローカルに保持する。
            sqlConn.OldNewUpdate(oldInfo, updList);
        }

        /// <summary>
        /// Maps each building (TOU_ID) to the lowest numeric room number among its ROOM_KBN 1 rooms
        /// that either use a phone or hold a station that door sub stations can call directly or a
        /// mobile app. Example: qualifying rooms "102", "101" and "A3" in building 5 give 5 → 101.
        /// A building whose qualifying numbers are all non-numeric maps to int.MaxValue, and a
        /// building with no qualifying room gets no key.
        /// </summary>
        private Dictionary<long, int> GetYoungestMasterRoomDic(IReadOnlyDictionary<string, SystemDataList.TermTouRoom> termTouRoomDic)
        {
            //5Ixまたは、アプリ子機を含む ⇒ 携帯・アプリに直接呼出し可
            var canCallMobileRoom = termTouRoomDic
                .Where(x => Device.IsDefaultCalleeByDoorSubStations(Device.EnumToTypeName((EDeviceKbn?)x.Value.Term.TERM_KBN))
                || Device.IsMobileApp((EDeviceKbn)x.Value.Term.TERM_KBN))
                .Select(x => x.Value.Room.ROOM_ID).ToList();

            return SystemDataList.RoomList
                .Where(x => x.ROOM_KBN == 1
                    && (canCallMobileRoom.Contains(x.ROOM_ID) || x.PHONE_USE_KBN == 1))
                .GroupBy(x => x.TOU_ID)
                .ToDictionary(k => k.Key,
                               v => v.Min(y =>
                               {
                                   int roomNo;
                                   return int.TryParse(y.ROOM_NO_CD, out roomNo) ? roomNo : int.MaxValue;
                               }));
        }

        /// <summary>
        /// 登録対象の情報を設定する。
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="groupNo"></param>
        /// <param name="updList"></param>
        /// <param name="doorTerm"></param>
        /// <param name="callAspTermDic">部屋IDをキーにしたASP親機</param>
        /// <param name="youngestMasterRoomDic">棟別に最年少の部屋</param>
        /// <param name="termDic"></param>
        /// <param name="callRoomList"></param>
        private void SetUpdateContactData(SQLiteConnection sqlConn, int groupNo, ref List<T_DP_CONTACT> updList, SystemDataList.TermTouRoom doorTerm, IReadOnlyDictionary<long, M_TERM> callAspTermDic, IReadOnlyDictionary<long, int> youngestMasterRoomDic, IReadOnlyDictionary<string, M_TERM> termDic, IReadOnlyList<M_ROOM> callRoomList)
        {
            // The helper is built for this door station's number and termDic, and it is consulted
            // for every candidate room below.
            var autoRegistration = new AutomaticRegistration(sqlConn, doorTerm.TERM_NO_CD, termDic);

            int youngestMasterRoomNo;
            // When the station's building has no entry, youngestMasterRoomNo stays 0. A ROOM_KBN 6
            // station can then only match a same-building room whose number parses to 0.
            youngestMasterRoomDic.TryGetValue(doorTerm.TOU_ID, out youngestMasterRoomNo);

            //登録する部屋を絞り込む。
            foreach (var room in callRoomList)
            {
                // Phone-using rooms are judged by the phone rule. Every other room in callRoomList
                // got there through an ASP master, so it is judged by the mobile-app rule.
                if (room.PHONE_USE_KBN == 1)
                {
                    if (!autoRegistration.CanAutoRegistCallPhoneRoom(room))
                    {
                        continue;
                    }
                }
                else
                {
                    // The key is always present because callRoomList admits a non-phone room only
                    // when its ROOM_ID is in this dictionary. Only the first ASP master of the
                    // room is used in the check.
                    var aspTerm = callAspTermDic[room.ROOM_ID];

                    if (autoRegistration.CanAutoRegistCallMobileRoom(room.TOU_ID,
                        new List<M_TERM>() { aspTerm })) //親機(termTouRoom.Room)から自動登録先の部屋が携帯アプリ設定としてアクセスできるか確認
                    {
                    }
                    else
                    {
                        continue;
                    }
                }

                // For ROOM_KBN 6 the room number is parsed as in GetYoungestMasterRoomDic, with a
                // non-numeric number taken as int.MaxValue.
                if (doorTerm.Room.ROOM_KBN == 6)
                {
                    // Example: the youngest number in the station's building is 101. Room "0101"
                    // parses to 101 and matches, while room "102", or any room in another
                    // building, is skipped.
                    int roomNo;
                    //アプリ子機の場合は、同じ棟の最小の部屋だけを登録する
                    if (doorTerm.TOU_ID == room.TOU_ID
                        && youngestMasterRoomNo == (int.TryParse(room.ROOM_NO_CD, out roomNo) ? roomNo : int.MaxValue))
                    {
                    }
                    else
                    {
                        continue;
                    }
                }

                // Only TERM_ID, GROUP_NO and BOOK_ROOM_ID are set; the row joins updList, which is
                // later handed to OldNewUpdate together with the stored rows.
                T_DP_CONTACT targetData = new T_DP_CONTACT()
                {
                    TERM_ID = doorTerm.Term.TERM_ID,
                    GROUP_NO = groupNo,
                    BOOK_ROOM_ID = room.ROOM_ID
                };

                // The break limits the result to one contact per door station per call: the first
                // room in RoomList order that passes every check. If no room passes, nothing is
                // added for that station.
                updList.Add(targetData);
                break;
            }
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        private bool _HasInputErr(SQLiteConnection sqlConn, ref string errMsg)
        {
            // blnResult turns true on any failed check and is the return value, so true means the
            // grid holds an error.
            bool blnResult = false;
            string strMsg = null;

            int startRowIndex = gdBase.Rows.Fixed;            // 行見出し、固定制御列、固定行、固定列を除外するための制御変数。

            // The lookups built next use only enabled rows with a nonzero BK_ROOM_ROOM_KBN.
            // designatedTouRoomList holds the new room numbers per new building and
            // beforeTouRoomList the old numbers per old building. beforeAllTerm holds the
            // extension numbers of those rows' stations plus every adapter. currentTermList holds
            // building code plus room number, and currentTargetTerm the bare room number.
            int startColIndex = gdBase.Cols.Fixed;

            //変更箇所を取得
            List<ListRoom.ListItem> currentItemList = DispItemList.Where(x => x.IsEnabled && x.BK_ROOM_ROOM_KBN != 0).ToList();

            //同じ棟の情報
            Dictionary<long, List<string>> designatedTouRoomList
                = currentItemList.GroupBy(x => x.Room.TOU_ID).ToDictionary(k => k.Key, v => v.Select(y => y.BK_ROOM_ROOM_NO_CD).ToList());

            //変更前の同じ棟の元情報
            Dictionary<long, List<string>> beforeTouRoomList
                = currentItemList.GroupBy(x => x.BeforeTouId).ToDictionary(k => k.Key, v => v.Select(y => y.BeforeRoom.ROOM_NO_CD).ToList());

            //変更前の内線番号の元情報
            List<string> beforeTermList = currentItemList.SelectMany(x => x.MasterTermArray.Concat(x.DoorphoneOrSgTermArray).Concat(x.MobileTermArray)).Select(x => x.TERM_NO_CD).ToList();

            //変更前の内線番号の元情報:アダプタも含めた全端末
            List<string> beforeAllTerm = beforeTermList.Concat(MainDataList.TerminalBaseList
                .Where(x => Device.IsAdapter(x.Value.GetDeviceTypeName()))
                .Select(x => x.Key)).ToList();

            //変更後の内線番号の情報
            List<string> currentTermList = currentItemList
                .Select(x => x.BK_ROOM_TOU_NO_CD_CMB + x.BK_ROOM_ROOM_NO_CD)
                .ToList();

            //変更後の内線番号の情報:登録対象内線番号
            List<string> currentTargetTerm = currentItemList
                .Select(x => x.BK_ROOM_ROOM_NO_CD)
                .ToList();

            //行
            for (int rowIndex = startRowIndex; rowIndex < gdBase.Rows.Count; ++rowIndex)      // カレント行を先頭から最終登録行まで操作する。
            {
                ListItem currentData = (ListItem)gdBase.Rows[rowIndex].DataSource;

                // A row with neither a building nor a room number is treated as a blank new record
                // and is not validated at all.
                if (string.IsNullOrEmpty(currentData.TouNo)
                    && string.IsNullOrEmpty(currentData.BK_ROOM_ROOM_NO_CD)) //新規レコードは除外
                {
                    continue;
                }

                //列
                for (int colIndex = startColIndex; colIndex < gdBase.Cols.Count; ++colIndex)    // カレント列を先頭から最終列まで操作する。
                {
                    C1.Win.C1FlexGrid.Column col = gdBase.Cols[colIndex];
                    int currentFieldKind = col.Index;

                    // A continue inside this switch skips the remaining checks of this column and
                    // moves the for loop to the next column. A break falls through to the checks
                    // below.
                    switch (currentFieldKind)
                    {
                        case 0:
                        case 1:
                        case 2:
                            {
                                // 空欄だったら必読項目エラー
                                if (gdBase.GetDataDisplay(rowIndex, colIndex) == string.Empty)
                                {
                                    _EField EField = (_EField)col.Index;

                                    AppCommon.Logger.Error(string.Format("Grid[{0},{1}:{2}]: IS EMPTY.", rowIndex, (int)EField, EField));
                                    C1.Win.C1FlexGrid.CellRange crRange = gdBase.GetCellRange(rowIndex, (int)EField);
                                    crRange.StyleNew.BackColor = SSConst.m_ColorErr;

                                    // The ?? keeps any message already in errMsg, including one
                                    // passed in by the caller, so the earlier message wins over
                                    // this one.
                                    errMsg = errMsg ?? LanguageData.Get("MSG_ERR_FIELD_EMPTY").Replace("[ReplaceString]", MainDataList.HeaderCaptions[EField.ToString()].Code5);

                                    blnResult = true;
                                    // Setting colIndex to Cols.Count makes the following continue
                                    // end the column loop. After the first empty required cell,
                                    // the rest of that row is therefore not checked.
                                    colIndex = gdBase.Cols.Count;
                                    continue;   // continue to next column
                                }
                                break;
                            }
                        case 6:
                        case 7:
                            {
                                var cellRange = gdBase.GetCellRange(rowIndex, col.Index);
                                // In columns 6 and 7, cells shown in the uneditable color are
                                // skipped entirely.
                                if (cellRange.StyleDisplay.BackColor == SSConst.m_ColorUnEditable)
                                {
                                    continue;
                                }
                                break;
                            }
                        case 8:
                        case 9:
                            {
                                // Columns 8 and 9 are validated only when the language setting is
                                // "1"; otherwise they are skipped.
                                if (MainDataList.SupportData.Language.Equals("1"))
                                {
                                    break;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                        case 5:
                            break;
                        default:
                            // Any other column is checked only when visible, while column 5 is
                            // always checked.
                            if (!col.Visible)
                            {
                                continue;     // continue for
                            }
                            break;
                    }
                    C1.Win.C1FlexGrid.CellRange cr = gdBase.GetCellRange(rowIndex, col.Index);
                    CellStyle csCell = cr.StyleNew;
                    string szHeadName = col.Name;
                    // szValue is the raw cell data converted to a string, whereas the
                    // required-field check above used the displayed text.
                    string szValue = SSCommon.TryParseString(gdBase.GetData(rowIndex, colIndex));
                    strMsg = null;

                    //部屋番号のチェックだけ
                    if (col.Index == 1)
                    {
                        // A room number longer than four characters is rejected only when
                        // MULTI_TOU_KBN is 0. Otherwise the duplicate checks run in order, and the
                        // first one that matches sets the message.
                        if (SystemDataList.Thing.MULTI_TOU_KBN == 0 && currentData.BK_ROOM_ROOM_NO_CD.Length > 4)
                        {
                            strMsg = string.Format(LanguageData.Get("MSG_COM_ERR_INPUT"), gdBase.ColumnFullNameGet(szHeadName));
                        }
                        else
                        {
                            //同じ棟で指定した文字で部屋番号が2つある場合はNG。
                            if (designatedTouRoomList.ContainsKey(currentData.Room.TOU_ID)
                                && designatedTouRoomList[currentData.Room.TOU_ID].Count(x => x == currentData.BK_ROOM_ROOM_NO_CD) > 1)
                            {
                                // Example: two enabled rows both set to room "101" in the same new
                                // building give a count of 2 here.
                                strMsg = LanguageData.Get("MSG_ERR_ROOM_NO_DUPLICATE");
                            }
                            //同じ棟にした時に部屋番号が、使用している内線番号と同じならNG
                            else if (beforeAllTerm.Contains(currentData.BK_ROOM_ROOM_NO_CD))
                            {
                                strMsg = LanguageData.Get("MSG_ERR_ROOM_NO_TERM_NO_DUPLICATE");
                            }
                            else if (currentTermList.Contains(currentData.BK_ROOM_ROOM_NO_CD))
                            {
                                // Example: with building code "1" and room "01", another row whose
                                // bare room number is "101" is rejected here, because "101" is in
                                // currentTermList.
                                strMsg = LanguageData.Get(MSG_ERR_ROOM_NO_NO_GOOD);
                            }
                            else if (currentTargetTerm.Contains(currentData.BK_ROOM_TOU_NO_CD_CMB + currentData.BK_ROOM_ROOM_NO_CD))
                            {
                                // The reverse case: this row's combined number, such as "1" + "01"
                                // = "101", equals some row's bare room number.
                                strMsg = LanguageData.Get(MSG_ERR_ROOM_NO_NO_GOOD);
                            }
                            //この行ごと移動させたらエラー
                            else if (beforeAllTerm.Contains(currentData.BK_ROOM_TOU_NO_CD_CMB + currentData.BK_ROOM_ROOM_NO_CD))
                            {
                                // A combined number already used as an extension number by a
                                // station or adapter of the checked rows is also rejected.
                                strMsg = LanguageData.Get(MSG_ERR_ROOM_NO_NO_GOOD);
                            }
                        }

                        //監視部屋とか親機ID、部屋番号変更したら警告 ⇒ 部屋番号の確認
                        if ((currentData.BeforeRoom.ROOM_NO_CD != string.Empty && currentData.BK_ROOM_ROOM_NO_CD != currentData.BeforeRoom.ROOM_NO_CD)
                            || (currentData.BeforeTouId != 0 && currentData.BeforeTouId != currentData.Room.TOU_ID))
                        {
                            // This check runs after the checks above and replaces any message they
                            // set. A room whose number or building changed, and whose new number
                            // was an old number in the target building, therefore reports the
                            // cannot-change warning instead.
                            if (beforeTouRoomList.ContainsKey(currentData.Room.TOU_ID) //変更予定の棟の部屋番号
                                && beforeTouRoomList[currentData.Room.TOU_ID].Contains(currentData.BK_ROOM_ROOM_NO_CD))
                            {
                                strMsg = LanguageData.Get(MSG_WAR_ROOM_NUMBER_CANNOT_CHANGE);
                            }
                        }

                        if (strMsg != null)
                        {
                            // Unlike the required-field case, errMsg is overwritten here, so the
                            // message from the last failing cell is the one returned.
                            errMsg = strMsg;
                            blnResult = true;
                            csCell.BackColor = SSConst.m_ColorErr;
                        }
                        else
                        {
                            // Only a cell still showing the error color is reset, so colors set by
                            // other code are left alone.
                            if (csCell.BackColor == SSConst.m_ColorErr)
                            {
                                // 背景色が前回のエラー色なら、編集色に戻す。
                                csCell.BackColor = SSConst.m_ColorEditing;
                            }
                        }
                    }

                    // 同一宅番内にIX電話(13)の子機が２つ以上かの確認
                    if (col.Index >= 11
                        && col.Index <= 25
                        && !col.Name.EndsWith("_BTN"))      // ボタン領域
                    {
                        // The cell text is compared with the IpPhone kind as a number string, so
                        // only cells holding that device kind code trigger the count check.
                        if (szValue.Equals(((int)EDeviceKbn.IpPhone).ToString()))
                        {
                            // This counts the row's MasterTermArray rather than the grid cells, so
                            // the limit of one IpPhone is judged on the item's device data.
                            if (currentData.MasterTermArray.Count(x => x.TERM_KBN == (int)EDeviceKbn.IpPhone) >= 2)
                            {
                                errMsg = LanguageData.Get("MSG_ERR_IPPHONE_COUNT_OVER");
                                blnResult = true;
                                csCell.BackColor = SSConst.m_ColorErr;
                            }
                            else
                            {
                                if (csCell.BackColor == SSConst.m_ColorErr)
                                {
                                    // 背景色が前回のエラー色なら、編集色に戻す。
                                    csCell.BackColor = SSConst.m_ColorEditing;
                                }
                            }
                        }
                    }

                    switch (col.Index)
                    {
                        case 1:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                            {
                                // Column 1 also passes through here after the room-number checks,
                                // so a format error from _CheckInputItemColumn can overwrite the
                                // room message. This path never resets the error color.
                                strMsg = _CheckInputItemColumn(gdBase, szHeadName, szValue);

                                if (strMsg != null)
                                {
                                    errMsg = strMsg;
                                    blnResult = true;
                                    csCell.BackColor = SSConst.m_ColorErr;
                                }
                                break;
                            }
                        default:            // 上記以外は検査不要
                            break;
                    }

                }
            }

            // 登録可能個数チェック
            string strMsg2 = ErrChkCommon.UpperLimitCheckTermCount(sqlConn, DispItemList.SelectMany(x => x.MasterTermArray.Concat(x.DoorphoneOrSgTermArray)).Count(x => x.TERM_KBN != 0),
                Enum.GetValues(typeof(EDeviceKbn)).Cast<EDeviceKbn>().Where(x => !Device.IsLc(x) && !Device.IsGw(x)).ToArray()
                );
            // The count passed above covers master and doorphone or SG terms of every DispItemList
            // row, not only enabled ones. It leaves out TERM_KBN 0 and is checked against all
            // device kinds except the LC and GW kinds.
            if (strMsg2 != null)
            {
                errMsg = strMsg2;
                blnResult = true;
            }

            //携帯アプリ登録可能個数チェック
            string strMsg3 = ErrChkCommon.UpperLimitCheckMobileTermCount(DispItemList.Sum(x => x.BK_ROOM_MOBILE_DEVICE_TYPE_COUNT));

            // Mobile devices are limited separately, on the total BK_ROOM_MOBILE_DEVICE_TYPE_COUNT
            // of all rows.
            if (strMsg3 != null)
            {
                errMsg = strMsg3;
                blnResult = true;
            }

            // With no failure, errMsg is left as it came in and false is returned.
            if (!blnResult) { return false; }

            // When a check failed but errMsg is still empty, the generic list-update warning is
            // used, so a true result always comes with text.
            if (String.IsNullOrEmpty(errMsg))
            {
                errMsg = MessageCommon.MsgWarListUpdate;
            }

            return true;
        }
    }
}
