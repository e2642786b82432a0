/*
 * Handles the room list screen's filter panel, device-type cell edits, and saving. It also builds
 * the mobile address book. The panel's button handler filters rows and columns when index is 0.
 * Other indices ask for confirmation and run a default call setting through SaveStart. DoSave
 * clears the per-row BeforeMobileList snapshots and validates input. It then marks changed mobile
 * terminals and saves inside one transaction. If anything throws, it rolls the mobile terminals
 * back from those snapshots. DoSaveAspAddress adds address book rows for ASP terminals after
 * terminals are saved, using the new-ID map that saving fills.
 */
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util.BaseControls;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin;
using QuaviLin.Entities.Setting;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using SupportTool.Commons;
using SupportTool.Ixg.ConfigFiles;
using System.Collections;
using SupportTool.Ixg.Controls;
using System.Windows.Forms;
using SupportTool.Ixg.Dialogs;
using SupportTool.Sql;
using QuaviLin.Commons;
using static QuaviLin.IxgConsts;
using SupportTool.ConfigFiles;
using static SupportTool.Commons.MethodCommon;
using static SupportTool.Commons.SSConstLanguage;

namespace SupportTool.Ixg.Displays
{
    /// <summary>室番画面の操作処理を行うクラスです。</summary>
    public partial class ListRoom : IxgListBase
    {
        /// <summary>機器種類別選択イベントに対する処理を行います。</summary>
        private void _DeviceTypeSelect(int rowIndex, int colIndex)
        {
            // The caller's column index is one past the cell being edited, so the cell value and
            // its data map are read from the preceding column.
            colIndex--;
            ListItem itemRow = (ListItem)gdBase.Rows[rowIndex].DataSource;
            object itemCell = gdBase[rowIndex, colIndex];
            Dictionary<object, string> typeList;
            IDictionary dataMap = gdBase.GetCellRange(rowIndex, colIndex).StyleDisplay.DataMap;
            // Keys whose text parses to 0 are dropped, so the explicit 0 entry added below cannot
            // collide. Non-numeric keys parse to -1 and are kept. Each remaining key is converted
            // by DeviceTypeConvertAKM, and Distinct runs before ToDictionary because two keys
            // converting to the same type would otherwise make ToDictionary throw.
            typeList = dataMap.Keys
                              .Cast<object>()
                              .Where(x =>
                              {
                                  string keyString = x?.ToString() ?? string.Empty;
                                  return (int.TryParse(keyString, out int n) ? n : -1) != 0;
                              })
                              .Select(y => (object)(int)Device.DeviceTypeConvertAKM((EDeviceKbn)y))
                              .Distinct()
                              .ToDictionary(deviceKbn => deviceKbn, deviceKbn => (string)dataMap[deviceKbn]);
            // Key 0 is added last with the delete wording, giving the dialog an entry that clears
            // the device type.
            typeList.Add(0, LanguageData.Get(DEVICE_TYPE_SELECT_DIALOG_TERM_DEL));

            // The dialog receives the building number, the room number and the text in row 4 of
            // this column, plus the type list and the current cell value.
            using (DeviceTypeSelectDialog dialog =
                new DeviceTypeSelectDialog(new string[] { itemRow.TouNo, itemRow.BK_ROOM_ROOM_NO_CD, (string)gdBase[4, colIndex] }, typeList, itemCell))
            {
                _GuideHelpClose();
                // A cancelled dialog yields null, which is handled the same way as choosing the
                // current value.
                object selectKey = dialog.ShowDialog() == DialogResult.OK ? dialog.SelectKey : null;
                if (selectKey == null || itemCell.Equals(selectKey))
                {
                    return;
                }
                // The list holds converted types, so a raw cell value that converts to the chosen
                // type counts as unchanged and is not marked edited.
                if (Device.DeviceTypeConvertAKM((EDeviceKbn)itemCell).Equals((EDeviceKbn)selectKey))
                {
                    return;
                }

                // The row is marked as edited through the cell colour, the row's EDIT_ROW flag and
                // the global edit flag.
                gdBase[rowIndex, colIndex] = Convert.ToInt32(selectKey);
                gdBase.GetCellRange(rowIndex, colIndex).StyleNew.BackColor = SSConst.m_ColorEditing;
                itemRow.EDIT_ROW = true;
                SSCommon.g_EditFlag = true;
            }
        }

        /// <summary>選択条件のパネル初期化を行います。</summary>
        private void _SelectPanelParamInit()
        {
            var PartsRoom = new IxgSelectPanelPartsRoom();

            PartsRoom.LabelSet(0, LanguageData.Get(PANEL_GRP_REFINE));
            PartsRoom.LabelSet(1, LanguageData.Get(PANEL_LBL_TOU_NO_NAME));
            PartsRoom.LabelSet(2, LanguageData.Get(PANEL_LBL_ROOM_TYPE));

            // Every combo starts with key "0" meaning all. Tou codes are added with Add, so a
            // duplicate TOU_NO_CD would throw.
            var dic = new Dictionary<string, string> { { "0", LanguageData.Get(PANEL_CMB_ITEM_ALL) } };
            foreach (M_TOU tou in SystemDataList.TouList)
            {
                dic.Add(tou.TOU_NO_CD, tou.FullText());
            }
            PartsRoom.ComboBoxDataSourceSet(0, dic);

            dic = new Dictionary<string, string> { { "0", LanguageData.Get(PANEL_CMB_ITEM_ALL) } };
            Dictionary<string, string> roomType = ComboBoxItems.Get("CMB_ROOM_TYPE");
            foreach (KeyValuePair<string, string> pair in roomType)
            {
                dic.Add(pair.Key, pair.Value);
            }
            PartsRoom.ComboBoxDataSourceSet(1, dic);

            PartsRoom.GrpBorder2Enabled = false;
            PartsRoom.LabelSet(7, LanguageData.Get(PANEL_GRP_SETTING_ITEM_VISIBLE));
            PartsRoom.LabelSet(8, LanguageData.Get(PANEL_CHK_RESIDENCE_NAME));
            PartsRoom.LabelSet(9, LanguageData.Get(PANEL_LBL_MASTER_DISPLAY_NO));
            PartsRoom.LabelSet(10, LanguageData.Get(PANEL_LBL_DOORPHONE_OR_SG_DISPLAY_NO));
            // Keys are the last master column index to show: x = 1 gives "12" and x = 8 gives
            // "26". _SettingItemsColVisibleSet shows columns 11 up to that number, two columns per
            // master.
            PartsRoom.ComboBoxDataSourceSet(2, Enumerable.Aggregate(Enumerable.Range(1,8),
                                                                    new Dictionary<string, string>(), 
                                                                    (dictionery, x) =>
                                                                    {
                                                                        dictionery.Add((10 + x * 2).ToString(), x.ToString());
                                                                        return dictionery;
                                                                    }));
            // Same scheme for doorphone or SG columns starting at 27. The count runs to the
            // largest DoorPhoneOrSgNum among the room field definitions. For example, a maximum of
            // 3 gives keys "28", "30" and "32".
            PartsRoom.ComboBoxDataSourceSet(3, Enumerable.Aggregate(Enumerable.Range(1, RoomAvailableFieldDic.Values.Max(x => x.DoorPhoneOrSgNum)),
                                                                    new Dictionary<string, string>(),
                                                                    (dictionery, x) =>
                                                                    {
                                                                        dictionery.Add((26 + x * 2).ToString(), x.ToString());
                                                                        return dictionery;
                                                                    }));
            PartsRoom.LabelSet(11, LanguageData.Get(PANEL_BTN_DISPLAY));
            PartsRoom.ButtonClick += _TouRoomTypeFilter_OnButtonClick;
            PartsRoom.LabelSet(12, LanguageData.Get(PANEL_LBL_DEFAULT_CALL_SETTING));
            PartsRoom.LabelSet(13, LanguageData.Get(PANEL_BTN_GROUP_SETTING));
            PartsRoom.LabelSet(14, LanguageData.Get(PANEL_BTN_DOORPHONE_CALL_SETTING));
            // Group border 4 holds the default call setting buttons and is hidden only in Manager
            // operation mode.
            PartsRoom.GrpBorder4Visible = !(MainDataList.SupportData.OperationMode == SupportTool.ConfigFiles.SupportSoftData.EOperationMode.Manager);
            SelectPanelPartsList = new List<IxgSelectPanelPartsBase> { PartsRoom };
            // The list must be assigned before defaults are applied so the panel parts list is in
            // place.
            _SelectPanelInit(PartsRoom);
        }

        /// <summary>
        /// 選択条件を初期化します。
        /// </summary>
        /// <param name="filter">選択条件のパーツ</param>
        private void _SelectPanelInit(IxgSelectPanelPartsRoom filter)
        {
            filter.ComboBoxValueSet(0, "0");
            filter.ComboBoxValueSet(1, "0");
            filter.CheckBoxCheckedSet(0, false);
            filter.CheckBoxCheckedSet(1, false);
            filter.CheckBoxCheckedSet(2, false);
            filter.CheckBoxCheckedSet(3, true);
            // Picks the widest master count with IsExistAndUnchanged terminals among all rows. If
            // a row has 3, the value is 10 + 3 * 2 = 16, which shows columns 11 to 16. The floor
            // of 12 keeps at least one master visible. Max throws when DispItemList is empty.
            var max = 10 + DispItemList
                                .Max(x => x.MasterTermArray.Count(y => y.IsExistAndUnchanged)) * 2;
            filter.ComboBoxValueSet(2, Math.Max(max, 12).ToString());
            // Same calculation for doorphone or SG terminals from base 26, with a floor of 28.
            max = 26 + DispItemList
                                .Max(x => x.DoorphoneOrSgTermArray.Count(y => y.IsExistAndUnchanged)) * 2;
            filter.ComboBoxValueSet(3, Math.Max(max, 28).ToString());
        }

        /// <summary>フィルター条件に応じて行の表示/非表示を設定します。</summary>
        private void _TouRoomTypeRowVisibleSet(IxgSelectPanelPartsRoom filter)
        {
            // Fixed and frozen header rows are skipped so they never get hidden.
            int fix = gdBase.Rows.Fixed + gdBase.Rows.Frozen;
            //フィルター条件値を取得
            string selectTou = filter.ComboBoxValueGet(0);
            string selectRoomType = filter.ComboBoxValueGet(1);
            //ビジュアルスタイル(棟選択)
            gdBase.BeginUpdate();
            for (int r = fix; r < gdBase.Rows.Count; r++)
            {
                // Column 0 holds the building code and column 2 the room type, each compared as
                // text. "0" in either combo matches every row, so a row is visible only when both
                // conditions pass.
                if (selectTou == "0"
                    || selectTou == SSCommon.TryParseString(gdBase.GetData(r, 0)))
                {
                    if (selectRoomType == "0"
                            || selectRoomType == SSCommon.TryParseString(gdBase.GetData(r, 2)))
                    {
                        gdBase.Rows[r].Visible = true;
                    }
                    else
                    {
                        gdBase.Rows[r].Visible = false;
                    }
                }
                else
                {
                    gdBase.Rows[r].Visible = false;
                }
            }
            gdBase.EndUpdate();
        }

        /// <summary>設定項目可視列表示設定</summary>
        private void _SettingItemsColVisibleSet(IxgSelectPanelPartsRoom filter)
        {
            // The visibility checkbox only changes columns 6 and 7 and, under conditions, 8–9 and
            // 5. Columns not covered by a condition keep their current visibility.
            bool localVisible = filter._checkBoxList[3].Checked;
            bool aspVisible;
            string aspCount;

            for (int i = 6; i <= 7; i++)
            {
                gdBase.Cols[i].Visible = localVisible;
            }

            // Columns 8 and 9 are toggled only when the support data language is "1".
            if (MainDataList.SupportData.Language.Equals("1"))
            {
                for (int i = 8; i <= 9; i++)
                {
                    gdBase.Cols[i].Visible = localVisible;
                }
            }
            if (LanguageDic[SupportTool.Commons.LanguageCommon.Ixg_DisplayLanguage].NeedKana)
            {
                gdBase.Cols[5].Visible = localVisible;
            }

            aspCount = filter.ComboBoxValueGet(2);                              //マスター表示番号
            // With the combo set to "14", columns 11 to 14 are shown and 15 to 26 hidden.
            for (int i = 11; i <= 26; i++)
            {
                aspVisible = i <= int.Parse(aspCount) ? true : false;
                gdBase.Cols[i].Visible = aspVisible;
            }

            aspCount = filter.ComboBoxValueGet(3);                              //「ドアホン又は拡張機」表示番号
            // Doorphone or SG columns follow the same rule. A value of "30" shows columns 27 to
            // 30.
            for (int i = 27; i <= 46; i++)
            {
                aspVisible = i <= int.Parse(aspCount) ? true : false;
                gdBase.Cols[i].Visible = aspVisible;
            }
        }

        /// <summary>選択条件パネルのボタンが押された際に実行するメソッド。</summary>
        private void _TouRoomTypeFilter_OnButtonClick(object sender, int index)
        {
            SQLiteConnection sqlConn = null;
            try
            {
                if (index == 0)//表示（フィルター）
                {
                    IxgSelectPanelPartsRoom filter = (IxgSelectPanelPartsRoom)sender;

                    // The filter work is passed to FilterStart as a callback and marshalled onto
                    // the UI thread with Invoke because it touches the grid. Nothing happens if no
                    // handler is attached.
                    FilterStart?.Invoke(this, () =>
                    {
                        this.Invoke(new Action(() =>
                        {
                            //フィルター条件を適応
                            _TouRoomTypeRowVisibleSet(filter);

                            //設定項目の列表示設定
                            _SettingItemsColVisibleSet(filter);
                        }));
                    });
                }
                else
                {
                    // The confirmation text fills its placeholder with the group wording for index
                    // 1 and the doorphone call wording otherwise. Anything but Yes aborts before a
                    // connection is opened.
                    if (SSCommon.MessageQuestion(LanguageData.Get(MSG_CONF_DEFAULT_CALL_SETTING).Replace("[ReplaceString]", index == 1 ? LanguageData.Get(OVERWRITE_VALUE_GROUP_SETTING) : LanguageData.Get(OVERWRITE_VALUE_DOORPHONE_CALL_SETTING)), true) != DialogResult.Yes)
                    {
                        return;
                    }
                    sqlConn = SQLCommon.ROpenDataBese();


                    // The connection is captured by the callback, so SaveStart must run it before
                    // returning; the finally block closes the connection afterwards.
                    SaveStart?.Invoke(this, () =>
                    {
                        this.Invoke(new Action(() =>
                        {
                            switch (index)
                            {
                                case 1:
                                    DoGroupDefaultSetting(sqlConn);
                                    break;
                                case 2:
                                    DoDoorPhoneDefalutCallSetting(sqlConn);
                                    break;
                            }
                        }));
                    });

                    // The completion message is shown once SaveStart returns, whether or not a
                    // handler ran.
                    SSCommon.MessageComplete(MessageCommon.MsgCompUpdate);
                }
            }
            catch (Exception err)
            {
                AppCommon.Logger.Error(err, err.Message);
                SSCommon.MessageError(err.Message);
            }
            finally
            {
                // The close runs on every path, including the early return, when sqlConn is still
                // null.
                SQLCommon.CloseDataBese(ref sqlConn);
            }
        }
        

        /// <summary>一覧編集内容をDBに保存します。</summary>
        public override bool DoSave(SQLiteConnection sqlConn, ref string errMsg)
        {
            try
            {
                // Snapshots from an earlier attempt are cleared first, so a rollback restores only
                // what this attempt changes.
                _ClearBeforeMobileList();
                var newTermIdList = new Dictionary<string, long>();

                //入力チェック エラーあり：false
                if (_HasInputErr(sqlConn, ref errMsg))
                {
                    // Validation fails before any mobile terminal is touched, so this path needs
                    // no rollback.
                    return false;
                }

                _SetMobileTermArray();

                SQLCommon.Transaction(sqlConn, (conn, sqlTran) =>
                {
                    // SaveRooms saves rooms, then terminals (filling newTermIdList), then the
                    // linked settings, and commits.
                    new SaveScope { listRoom = this, sqlConn = sqlConn, newTermIdList = newTermIdList }.SaveRooms(conn, sqlTran);
                });

                //画面再読込
                _DisplayReLoad(sqlConn);

                return true;
            }
            catch (Exception err)
            {
                // The in-memory mobile terminal changes made by _SetMobileTermArray are undone
                // before the exception is rethrown to the caller.
                _RollbackMobileTermArray();
                AppCommon.Logger.Error(err, err.Message);
                throw;
            }
        }

        /// <summary>携帯アドレス帳用の機器情報を生成します。</summary>
        private void _SetMobileTermArray()
        {            
            foreach (ListItem item in DispItemList.Where(x => x.EDIT_ROW))
            {
                // Only entries with a non-zero TERM_ID count as present mobile terminals. This
                // count is compared with the count saved when the row was loaded.
                int mobileTermCount = item.MobileTermArray.Where(x => x.TERM_ID != 0).Count();

                int beforeTermMobileCount = item.BK_ROOM_MOBILE_DEVICE_TYPE_COUNT;

                if (mobileTermCount != beforeTermMobileCount)
                {
                    // Indices between the two counts are the ones added or removed. For example, a
                    // count going from 2 to 4 snapshots and sets entries 2 and 3 to sub kind 0.
                    // Going from 4 to 2 sets them to 19. MobileTermArray must hold at least the
                    // larger count.
                    int TermSubKbn = mobileTermCount > beforeTermMobileCount ? 0 : 19;
                    for (int j = Math.Min(mobileTermCount, beforeTermMobileCount); j < Math.Max(mobileTermCount, beforeTermMobileCount); j++)
                    {
                        item.BeforeMobileList.Add(new ListItem.BeforeMobile(item.MobileTermArray[j]));
                        item.MobileTermArray[j].TERM_SUB_KBN = TermSubKbn;
                    }
                }
            }
        }

        /// <summary>携帯アドレス帳機器情報を設定前の状態へ戻します。</summary>
        private void _RollbackMobileTermArray()
        {
            foreach (ListItem item in DispItemList.Where(x => x.EDIT_ROW))
            {
                item.RollbackMobileTermArray();
            }
        }

        /// <summary>設定前携帯アドレス帳機器情報のリストをクリアします。</summary>
        private void _ClearBeforeMobileList()
        {
            // The shared snapshots are read by RollbackMobileTermArray.
            DispItemList.ForEach(x => x.BeforeMobileList.Clear());
        }

        /// <summary>アドレス帳を追加変更します。</summary>
        private void DoSaveAspAddress(SQLiteConnection sqlConn, IReadOnlyList<M_TERM> termListAdded, IReadOnlyList<M_TERM> existAspTermList, Dictionary<string, long> newTermIdList, IReadOnlyDictionary<string, SystemDataList.TermTouRoom> termTouRoomDic, IReadOnlyDictionary<string, M_TERM> termDic) {
            // Without newly created terminals, no new address entries are needed.
            if (newTermIdList.Any() == false) {
                return;
            }
            var addedAspTermList = termListAdded.Where(x => x.TERM_KBN == (int)EDeviceKbn.IxgAsp).ToArray();


            // The whole address book table is loaded into a list that SetUpdateAddressData appends
            // to. aspBookDic is built from copies first, so it keeps only the rows that already
            // existed.
            var selectAspBooklist = NorveviaDbEntityLight.SelectFetchToNewInstances<T_ADDRESS_BOOK>(sqlConn);
            var aspBookDic = selectAspBooklist.GroupBy(x => x.TERM_ID).ToDictionary(k => k.Key, v => v.ToList());

            // 増設親機アドレス帳に登録する対象の機器リストを作る
            var termNolist = termTouRoomDic.Keys.ToArray();
            // Newly added ASP terminals get every terminal in termTouRoomDic as a candidate.
            // Existing ASP terminals get only the newly added non-ASP terminals.
            foreach (var term in addedAspTermList)
            {
                SetUpdateAddressData(sqlConn, selectAspBooklist, term, termNolist, termTouRoomDic, newTermIdList, termDic);
            }

            var newTermNolist = termListAdded.Where(x => x.TERM_KBN != (int)EDeviceKbn.IxgAsp).Select(x => x.TERM_NO_CD).ToArray();
            foreach (var term in existAspTermList)
            {
                SetUpdateAddressData(sqlConn, selectAspBooklist, term, newTermNolist, termTouRoomDic, newTermIdList, termDic);
            }

            foreach (var item in selectAspBooklist)
            {
                // Rows whose TERM_ID, BOOK_ROOM_ID and BOOK_TERM_ID triple was not in the
                // pre-existing snapshot are inserted. Rows already stored are skipped.
                if (!aspBookDic.ContainsKey(item.TERM_ID) || aspBookDic[item.TERM_ID].Any(y => y.BOOK_ROOM_ID == item.BOOK_ROOM_ID && y.BOOK_TERM_ID == item.BOOK_TERM_ID) == false)
                {
                    item.Insert(sqlConn, true);
                }
            }
        }

        /// <summary>アドレス帳の追加リストに保存するデータを作成します。</summary>
        /// <param name="updList"> 追加リスト </param>
        /// <param name="aspTerm"> 登録するアドレス帳親機情報 </param>
        /// <param name="calleeTermNoList"> アドレス帳登録対象機器の機器番号リスト </param>
        /// <param name="terms"> (機器、棟、室)情報リスト </param>
        /// <param name="newTermIdList"> 新規機器番号ID変換リスト </param>
        /// <param name="termDic"> 機器情報リスト </param>
        private void SetUpdateAddressData(SQLiteConnection sqlConn, List<T_ADDRESS_BOOK> updList, M_TERM aspTerm, IReadOnlyCollection<string> calleeTermNoList, IReadOnlyDictionary<string, SystemDataList.TermTouRoom> terms, IReadOnlyDictionary<string, long> newTermIdList, IReadOnlyDictionary<string, M_TERM> termDic)
        {
            AutomaticRegistration registration = new AutomaticRegistration(sqlConn, aspTerm.TERM_NO_CD, termDic);
            AutoRegistPriority registListOwn = new AutoRegistPriority(aspTerm.TERM_NO_CD, termDic);
            // Candidates are reordered by the ASP terminal's priority rules, and entries are added
            // in that order.
            var calleeTermNoSel = registListOwn.GrantPriorityAddressBookAutoRegist(calleeTermNoList);
            // A terminal inserted in this save still has TERM_ID 0, so its new ID is taken from
            // newTermIdList by terminal number.
            long myTermId = aspTerm.TERM_ID != 0 ? aspTerm.TERM_ID : newTermIdList[aspTerm.TERM_NO_CD];
            var mainTerm = terms[aspTerm.TERM_NO_CD];
            // Existing rows and rows already added for this terminal count toward the cap of 500
            // entries per terminal.
            int numOfEntries = updList.Count(x => x.TERM_ID == myTermId);
            // Each selected terminal number must be in terms, or the lookup throws
            // KeyNotFoundException.
            foreach (var target in calleeTermNoSel.Keys.Select(x => terms[x]))
            {
                if (numOfEntries >= 500)
                {
                    break;
                }

                // 自動登録アドレス帳の登録条件確認
                if (MobileAddressRegistCheck(registration, mainTerm, target))
                {
                    var insert = new T_ADDRESS_BOOK
                    {
                        TERM_ID = myTermId,
                        BOOK_ROOM_ID = target.Room.ROOM_ID,
                        BOOK_TERM_ID = target.Term.TERM_ID,
                        //通信方式（0:連絡不可 1:ローカル通信 2:ネット通信） 携帯アドレス帳は「ローカル通信」を初期値とする
                        COMM_METHOD_KBN = 1
                    };
                    //解錠機能を持たない機器は、解錠「回数」を０で登録する
                    if (Device.IsNotUnlockFunction(Device.EnumToTypeName((EDeviceKbn)target.Term.TERM_KBN)))
                    {
                        insert.MOBILE_UNLOCK_USE_KBN = 0;
                    }
                    updList.Add(insert);
                    numOfEntries++;
                }
            }
        }

        /// <summary>携帯アドレス帳登録可能な機器か判定する。true:登録可能 false:登録不可</summary>
        /// <param name="editLevel"> 親機の編集レベル判定クラス </param>
        /// <param name="mainTerm"> 親機情報 </param>
        /// <param name="targetTerm"> 検査する子機情報 </param>
        private bool MobileAddressRegistCheck(AutomaticRegistration editLevel, SystemDataList.TermTouRoom mainTerm, SystemDataList.TermTouRoom targetTerm) {
            // A target in a different building is refused when it has no room or when either
            // room's kind disallows cross-building auto setting. Targets in the same building skip
            // this check.
            if (mainTerm.TOU_ID != targetTerm.TOU_ID &&
                (targetTerm.Room == null
                 || Room.CanAutoSettingOtherBuildingTermRoom((ERoomKbn)mainTerm.Room.ROOM_KBN) == false
                 || Room.CanAutoSettingOtherBuildingTermRoom((ERoomKbn)targetTerm.Room.ROOM_KBN) == false
                )) {
                return false;
            }

            // The target's terminal kind must support the mobile address book.
            if (Device.CanMobileAddressBookSettingTerminal(targetTerm.Term.TERM_KBN) == false) {
                return false;
            }
            // The parent's edit level for the target must be Auto. Any other level leaves the
            // entry to manual setting.
            if (editLevel.JudgeColAutoLevel(targetTerm.TERM_NO_CD) != EnmColAutoLevel.Auto) {
                return false;
            }
            return true;
        }
    }
}
