/*
 * Builds a terminal's SCHED_TRANSFER.txt settings file from database rows and in-memory schedule
 * data. It also defines two record types that encode and decode a single weekly or dated transfer
 * setting value. WriteFile checks the terminal's release type and model, deletes the old file,
 * then writes in order: one call-report line, lines for seven weekly keys, and the
 * individual-schedule lines. It calls a private builder once per schedule range; the builder
 * returns an empty string when a line should be left out. If no schedule line got content, the
 * call-report value is rewritten to "2" before the file is written.
 */
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using static QuaviLin.Commons.SettingFile;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using SupportTool.Commons;
using SupportTool.Ixg.Models;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
namespace SupportTool.ConfigFiles
{
    public class SchedTransferFile
    {


        /// <summary>
        /// KeyName設定 TS_WEEKLY_SCHED_TRANSFER
        /// </summary>
        public class TS_WEEKLY_SCHED_TRANSFER : ISettingData
        {
            #region Property
            public int No { get; set; }
            public string StartTime { get; set; }
            public string EndTime { get; set; }
            /// <summary>
            /// Fixed at ten slots, and the private setter means only the elements change, never the
            /// array. FromSettingValue consumes exactly ten fields here and ToSettingValue writes
            /// all ten, empty ones included, so the positions of later fields stay fixed.
            /// </summary>
            public string[] TransNodeList { get; private set; } = new string[10];
            public string ReTransNode { get; set; }
            public string TouNo { get; set; }
            public string RoomNo { get; set; }
            public string ReTouNo { get; set; }
            public string ReRoomNo { get; set; }
            #endregion

            #region ISettingData Members
            public void FromSettingValue(string value)
            {
                // Decoded field order is No, StartTime, EndTime, ten transfer nodes, ReTransNode,
                // then optionally TouNo, RoomNo, ReTouNo and ReRoomNo. The required part is
                // fourteen fields; with fewer, indexing past the array end throws.
                string[] paras = ValueDecode(value).ToArray();

                int paramsCnt = 0;
                // paramsCnt is post-incremented on each read, so it always points at the next
                // unread field. int.Parse throws FormatException for a non-numeric first field,
                // before any property is assigned.
                this.No = int.Parse(paras[paramsCnt++]);
                this.StartTime = paras[paramsCnt++];
                this.EndTime = paras[paramsCnt++];
                // Clears first; the loop below then overwrites all ten slots from decoded indexes
                // 3 through 12.
                this.TransNodeListClear();
                for (int a = 0; a < this.TransNodeList.Count(); a++)
                {
                    this.TransNodeList[a] = paras[paramsCnt++];
                }
                this.ReTransNode = paras[paramsCnt++];

                // After the required fields paramsCnt is 14, so any further field means the four
                // building and room numbers were written, and they are read as a group. When they
                // are absent, those four properties keep whatever values they held before this
                // call.
                if (paras.Length > paramsCnt)
                {
                    //追加内容読み込み
                    this.TouNo = paras[paramsCnt++];
                    this.RoomNo = paras[paramsCnt++];
                    this.ReTouNo = paras[paramsCnt++];
                    this.ReRoomNo = paras[paramsCnt++];
                }
            }

            /// <summary>
            /// Writes fields in the same order FromSettingValue reads them: 14 fields when TouNo is
            /// null, 18 otherwise. Example: No 1, two times, ten nodes, ReTransNode and a set TouNo
            /// give 18 entries passed to ValueEncode.
            /// </summary>
            public string ToSettingValue()
            {
                var paras = new List<string>();
                paras.Add(this.No.ToString());
                paras.Add(this.StartTime);
                paras.Add(this.EndTime);
                paras.AddRange(TransNodeList.Select(x => x));
                paras.Add(this.ReTransNode);

                // TouNo alone decides whether all four extension fields are written. When TouNo is
                // set, a null RoomNo, ReTouNo or ReRoomNo is still added, and an empty TouNo
                // counts as set.
                if (this.TouNo != null)
                {
                    //棟番号がNullでない場合は棟・室番号を追加する
                    paras.Add(this.TouNo);
                    paras.Add(this.RoomNo);
                    paras.Add(this.ReTouNo);
                    paras.Add(this.ReRoomNo);
                }

                return ValueEncode(paras);
            }

            /// <summary>
            /// Sets every slot to an empty string rather than null, so ToSettingValue emits empty
            /// fields for unused nodes.
            /// </summary>
            public void TransNodeListClear()
            {
                for (int a = 0; a < this.TransNodeList.Count(); a++)
                {
                    this.TransNodeList[a] = string.Empty;
                }
            }
            #endregion
        }

        /// <summary>
        /// KeyName設定 TS_INDIVIDUAL_SCHED_TRANSFER
        /// </summary>
        public class TS_INDIVIDUAL_SCHED_TRANSFER : ISettingData
        {
            public DateTime Date { get; set; }
            public int No { get; set; }
            public string StartTime { get; set; }
            public string EndTime { get; set; }
            public string[] TransNodeList { get; private set; } = new string[10];
            public string ReTransNode { get; set; }
            public string TouNo { get; set; }
            public string RoomNo { get; set; }
            public string ReTouNo { get; set; }
            public string ReRoomNo { get; set; }

            #region ISettingData Members
            /// <summary>
            /// Same layout as the weekly record with a leading date field, so the required part is
            /// fifteen fields and the optional four start at decoded index 15.
            /// </summary>
            public void FromSettingValue(string value)
            {
                string[] paras = ValueDecode(value).ToArray();

                int paramsCnt = 0;
                // DateTime.Parse reads the text with the current culture and throws
                // FormatException on text it cannot read.
                this.Date = DateTime.Parse(paras[paramsCnt++]);
                this.No = int.Parse(paras[paramsCnt++]);
                this.StartTime = paras[paramsCnt++];
                this.EndTime = paras[paramsCnt++];
                this.TransNodeListClear();
                for (int a = 0; a < this.TransNodeList.Count(); a++)
                {
                    this.TransNodeList[a] = paras[paramsCnt++];
                }
                this.ReTransNode = paras[paramsCnt++];

                if (paras.Length > paramsCnt)
                {
                    //追加内容読み込み
                    this.TouNo = paras[paramsCnt++];
                    this.RoomNo = paras[paramsCnt++];
                    this.ReTouNo = paras[paramsCnt++];
                    this.ReRoomNo = paras[paramsCnt++];
                }
            }

            public string ToSettingValue()
            {
                var paras = new List<string>();
                // In a .NET custom format string the '/' is replaced by the current culture's date
                // separator, so the text matches the yyyy/MM/dd shape only where that separator is
                // a slash.
                paras.Add(this.Date.ToString("yyyy/MM/dd"));
                paras.Add(this.No.ToString());
                paras.Add(this.StartTime);
                paras.Add(this.EndTime);
                paras.AddRange(TransNodeList);
                paras.Add(this.ReTransNode);

                if (this.TouNo != null)
                {
                    //棟番号がNullでない場合は棟・室番号を追加する
                    paras.Add(this.TouNo);
                    paras.Add(this.RoomNo);
                    paras.Add(this.ReTouNo);
                    paras.Add(this.ReRoomNo);
                }

                return ValueEncode(paras);
            }

            public void TransNodeListClear()
            {
                for (int a = 0; a < this.TransNodeList.Count(); a++)
                {
                    this.TransNodeList[a] = string.Empty;
                }
            }
            #endregion
        }


        /// <summary>
        /// Schedule設定ファイルの書き込み処理
        /// </summary>
        /// <param name="sqlConn">SQLコネクション</param>
        /// <param name="termNo">端末番号</param>
        public static bool WriteFile(SQLiteConnection sqlConn, string termNo, TerminalDataList termDataList)
        {
            // Stays false only on the unknown-model exit. The release-type exit, the capability
            // exit and a completed write all return true, and any exception propagates instead of
            // returning.
            bool retVal = false;

            try
            {
                TerminalBaseDataList tbData = MainDataList.TerminalBaseList[termNo];
                // Terminals whose release type is "IX" need no file. The method returns true
                // without creating the folder or touching an existing SCHED_TRANSFER.txt.
                if (SSCommon.ChkReleaseType(tbData) == "IX")
                {
                    retVal = true;
                    return retVal;
                }

                string bi_device_type = SSCommon.TBDataListRead(tbData, SSConst.BI_DEVICE_TYPE);
                // A device type missing from MainDataList.DeviceTypes returns false, also before
                // any file is deleted or written.
                if (!MainDataList.DeviceTypes.ContainsKey(bi_device_type)) { return retVal; }
                string keyname = MainDataList.DeviceTypes[bi_device_type].KeyName;

                //スケジュール転送を行えない機種は処理終了
                if (!Device.CanScheduledTransferToDisplay(keyname))
                {
                    // Models without scheduled transfer exit as success; as with the IX case,
                    // nothing on disk changes.
                    retVal = true;
                    return retVal;
                }

                //置き場ファイルの作成
                string setPath = SSCommon.g_ProgramDataPath + "\\SystemData\\" +
                                 MainDataList.SystemData.SystemName + "\\Setting\\" + termNo;

                // The folder path is the program data path, then SystemData, the system name,
                // Setting and the terminal number. The folder must exist before the old file is
                // deleted and the new one is written there.
                SSCommon.NormalCreateFolder(setPath);

                //スケジュール転送の置き場ファイル
                string wkFilePath = setPath + "\\SCHED_TRANSFER.txt";

                //既存の置き場ファイルを削除
                MethodCommon.DeleteFile(wkFilePath);

                // Collects every file line in order. The call-report line is added first, so it
                // sits at index 0 when the later rewrite searches for it.
                List<string> outputs = new List<string>();
                string keyName = string.Empty;
                string keyValue = string.Empty;

                int loop = 0;
                bool loopBreak = false;

                // Only the first M_THING row is used, and LINQ First throws
                // InvalidOperationException on an empty table. This row, the M_TOU list and the
                // terminal and room rows are read once here and passed to every builder call.
                M_THING _MTHing = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_THING>(sqlConn, null).First();
                var _MTouList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_TOU>(sqlConn, null).ToList();

                // Chooses the weekly key-name array and the builders' output shape. With this flag
                // set, each builder always returns a line and appends four extra fields.
                bool DeviceMk = Device.CanWeeklyScheduledTransferKeyNameVer4(keyname);

                // Set when any weekly or individual line with content is added; it decides the
                // call-report rewrite near the end.
                bool intentRetSendFlg = false;

                #region CALL REPORT TRANS

                // Written first with the value stored in termDataList under the call-report key;
                // it may be replaced by "2" later.
                keyName = SSConst.KeyName_TS_CALL_REPORT_TRANSFER;
                keyValue = SSCommon.TDataListRead(termDataList, keyName);
                outputs.Add(SSCommon.CreateFileFormatLine(keyName, keyValue));

                #endregion

                //端末,室マスタ参照
                var _MTerm = M_TERM.SelectFetchByTermNo(sqlConn, termNo).First();
                // FirstOrDefault yields null when no room has the terminal's ROOM_ID. Because of
                // the short-circuit test in the builders, myRoom.GWA_ID is read only when deviceMk
                // is false.
                var _MRoom = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_ROOM>(sqlConn, string.Format("{0} = {1}", nameof(M_ROOM.ROOM_ID), _MTerm.ROOM_ID), null).FirstOrDefault();

                #region TS_WEEKLY_SCHED_TRANSFER
                // Seven passes, one per day index 0 to 6, each with its own key name from the
                // chosen array. Every day produces at least one line: one per non-empty builder
                // result, or a single empty-valued line.
                for (loop = 0; loop < 7; loop++)
                {
                    //KeyName
                    keyName = DeviceMk ? SSConst.aryWeeklyScheduleKeyNameVer4_Transfer[loop] : SSConst.aryWeeklyScheduleKeyName_Transfer[loop];
                    if (termDataList.TransferWeeklySched.ContainsKey(loop))
                    {
                        if (0 < termDataList.TransferWeeklySched[loop].Count)
                        {
                            var keys = termDataList.TransferWeeklySched[loop].Keys;

                            bool addOut = false;
                            foreach (int keynum in keys)
                            {
                                // The builder gets the range number and the stored text joined by
                                // SSConst.KeyValueSplit. Example: range 2 with stored text T gives
                                // "2", the separator, then T. The builder splits this back into
                                // the range and the destination slots.
                                string wkData = _WriteFile_MobileCallSetWeekly(sqlConn, keynum, loop, keynum.TryParseString() + SSConst.KeyValueSplit + termDataList.TransferWeeklySched[loop][keynum], DeviceMk, _MTerm, _MRoom, _MTHing, _MTouList);
                                if (!wkData.Equals(string.Empty))
                                {
                                    outputs.Add(SSCommon.CreateFileFormatLine(keyName, wkData));
                                    addOut = true;
                                    intentRetSendFlg = true;
                                }
                            }

                            // Every range for the day returned empty, so the day's key is still
                            // written once with an empty value.
                            if (!addOut) { outputs.Add(SSCommon.CreateFileFormatLine(keyName, string.Empty)); }
                        }
                        else
                        {
                            outputs.Add(SSCommon.CreateFileFormatLine(keyName, string.Empty));
                        }
                    }
                    else
                    {
                        outputs.Add(SSCommon.CreateFileFormatLine(keyName, string.Empty));
                    }
                }
                #endregion

                #region TS_INDIVIDUAL_SCHED_TRANSFER
                // All dated entries share one key name, so the file can hold several lines under
                // it, one per date and range with content. loopBreak is reused here as the "any
                // line written" flag.
                keyName = SSConst.KeyName_TS_INDIVIDUAL_SCHED_TRANSFER;
                loopBreak = false;

                //入力有無
                if (0 < termDataList.TransferIndividualSched.Count)
                {
                    foreach (var key in termDataList.TransferIndividualSched.Keys)
                    {
                        foreach (var keynum in termDataList.TransferIndividualSched[key].Keys)
                        {
                            // For dated entries the text passed is date, range and stored value,
                            // each joined by SSConst.KeyValueSplit. The builder reads the range
                            // back out and prefixes its output with the date argument.
                            string wkData = _WriteFile_MobileCallSetIndividual(sqlConn, keynum, key, key + SSConst.KeyValueSplit +
                                keynum.TryParseString() + SSConst.KeyValueSplit + termDataList.TransferIndividualSched[key][keynum], DeviceMk, _MTerm, _MRoom, _MTHing, _MTouList);

                            if (!wkData.Equals(string.Empty))
                            {
                                outputs.Add(SSCommon.CreateFileFormatLine(keyName, wkData));
                                loopBreak = true;
                                intentRetSendFlg = true;
                            }
                        }
                    }
                }

                // With no dated entries, or only empty results, one empty-valued individual line
                // is written so the key is always present.
                if (!loopBreak)
                {
                    outputs.Add(SSCommon.CreateFileFormatLine(keyName, string.Empty));
                }
                #endregion

                // 自動送信設定
                if (!intentRetSendFlg)
                {
                    // When no schedule line carried any content, the call-report line is rewritten
                    // with value "2". The search takes the first line whose text contains the key
                    // name, which is the line added first, and stops after one replacement.
                    for (int i = 0; i < outputs.Count; i++)
                    {
                        if (outputs[i].Contains(SSConst.KeyName_TS_CALL_REPORT_TRANSFER))
                        {
                            outputs[i] = SSCommon.CreateFileFormatLine(SSConst.KeyName_TS_CALL_REPORT_TRANSFER, "2");
                            break;
                        }
                    }
                }

                //置き場出力
                System.IO.File.WriteAllLines(wkFilePath, outputs, SSCommon.g_FileFormatEncoding);
                // Reached only after WriteAllLines returns, so true here means the new file is on
                // disk.
                retVal = true;
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace, so callers see database, parse and IO
                // exceptions directly; a failure never turns into a false return.
                throw;
            }

            return retVal;
        }
        /// <summary>
        /// スケジ⇒週転送TBを書く
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="range"></param>
        /// <param name="dayOfWeek"></param>
        /// <param name="data"></param>
        /// <param name="deviceMk"></param>
        /// <returns></returns>
        private static string _WriteFile_MobileCallSetWeekly(SQLiteConnection sqlConn,
            int range, int dayOfWeek, string data, bool deviceMk, M_TERM term, M_ROOM myRoom, M_THING thing, List<M_TOU> touList)
        {
            // Reads the weekly transfer rows for this terminal, day and range. All three values
            // are integers formatted straight into the condition text.
            var _MTransferWeeklies = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<T_WEEKLY_TRANSFER>(sqlConn, string.Format("{0}  =  {1} and {2} = {3} and {4} = {5}",
              nameof(T_WEEKLY_TRANSFER.TERM_ID), term.TERM_ID, nameof(T_WEEKLY_TRANSFER.DAY_KBN), dayOfWeek, nameof(T_WEEKLY_TRANSFER.RANGE_KBN), range), null).ToList();

            string[] OutSideData = null;
            string[] OutClockData = null;
            foreach (var _MTW in _MTransferWeeklies)
            {
                // TRANSFER_KBN 1 sets the outside-line target and 2 sets the time-signal target,
                // each as building and room number codes. Other values are ignored, and when
                // several rows share a kind, the last row read wins.
                switch (_MTW.TRANSFER_KBN)
                {
                    case 1:
                        // Targets are looked up only when the flag is set or the terminal's room
                        // has a positive GWA_ID. Otherwise both stay null and no slot is filled
                        // from these rows.
                        if (deviceMk || myRoom.GWA_ID > 0)
                        {
                            M_TOU _MTou;
                            M_ROOM _MRoomL;
                            DicToFileData.TouRoomGet(out _MTou, out _MRoomL, sqlConn, _MTW.ROOM_ID);
                            OutSideData = new string[] { _MTou.TOU_NO_CD, _MRoomL.ROOM_NO_CD };
                        }
                        break;
                    case 2:
                        if (deviceMk || myRoom.GWA_ID > 0)
                        {

                            M_TOU _MTou;
                            M_ROOM _MRoomL;
                            DicToFileData.TouRoomGet(out _MTou, out _MRoomL, sqlConn, _MTW.ROOM_ID);
                            OutClockData = new string[] { _MTou.TOU_NO_CD, _MRoomL.ROOM_NO_CD };
                        }
                        break;
                }
            }

            int OutLoop = 0;
            string OutSiteOfUse = string.Empty;
            // Splits data back into the range number and the destination text. SubStringData then
            // turns that text into the list of destination slots; slots 0 and 1 go to the output
            // unchanged.
            SSCommon.SeparateKeyValue(data, ref OutLoop, ref OutSiteOfUse);
            List<string> OutTermNo = SSCommon.SubStringData(OutSiteOfUse);
            // Fills at most one slot: the first empty one from index 2 up to, but not including,
            // the last. Example: slots [a, b, X, "", "", ""] put the outside-line terminal number
            // in index 3 and leave 4 and 5 empty. With no outside-line target, the scan stops at
            // the first empty slot and changes nothing.
            for(int OutTermLoop = 2; OutTermLoop < OutTermNo.Count; OutTermLoop++)
            {
                if (string.IsNullOrEmpty(OutTermNo[OutTermLoop]) && OutTermLoop < OutTermNo.Count - 1)
                {
                    if (OutSideData == null) { break; }
                    OutTermNo[OutTermLoop] = DicToFileData.MobileCallTermNoGet(thing, touList, (EDeviceKbn)term.TERM_KBN, OutSideData[0], OutSideData[1]);
                    break; //転送時は宛先は一個だけ設定
                }
            }

            //最終の宛先が未設定の場合は時報の宛先を設定
            if (OutTermNo[OutTermNo.Count - 1] == string.Empty && OutClockData != null)
            {
                // The last slot takes the time-signal destination only when it holds exactly the
                // empty string; a null there is left as it is.
                OutTermNo[OutTermNo.Count - 1] = DicToFileData.MobileCallTermNoGet(thing, touList, (EDeviceKbn)term.TERM_KBN, OutClockData[0], OutClockData[1]);
            }

            // Output order is the range number, slots 0 and 1 through GetArrayItem, then every
            // slot from index 2 on, all joined by SSConst.KeyValueSplit.
            string OutPutData = OutLoop.ToString() + SSConst.KeyValueSplit + SSCommon.GetArrayItem(OutTermNo, 0, false) + SSConst.KeyValueSplit + SSCommon.GetArrayItem(OutTermNo, 1, false);

            for (int Loop = 2; Loop < OutTermNo.Count; Loop++) { OutPutData += SSConst.KeyValueSplit + OutTermNo[Loop]; }

            // With the flag set, four more fields are always added: two empty ones, then the
            // time-signal building and room codes, or two more empty fields. This branch returns
            // even when no destination is set, so such devices get a line for every range.
            if (deviceMk)
            {
                //機種によっては追加で4つほど必要なため入力
                OutPutData += SSConst.KeyValueSplit + string.Empty + SSConst.KeyValueSplit + string.Empty;
                if (OutClockData != null)
                {
                    OutPutData += SSConst.KeyValueSplit + OutClockData[0] + SSConst.KeyValueSplit + OutClockData[1];
                }
                else
                {
                    OutPutData += SSConst.KeyValueSplit + string.Empty + SSConst.KeyValueSplit + string.Empty;
                }

                return OutPutData;
            }

            // Without the flag, a line is kept only if some slot from index 2 onward holds a
            // value. Otherwise the empty string tells WriteFile to write nothing for this range.
            bool checkRet = false;
            for (int a = 2; a < OutTermNo.Count; a++)
            {

                //目的端末番号の場所2以降のどれかに入力があればOKとする
                if (!string.IsNullOrEmpty(OutTermNo[a])) { checkRet = true; break; }
            }

            //目的端末 未入力なら置き場ファイル未作成とする
            if (!checkRet) { OutPutData = string.Empty; }


            return OutPutData;
        }

        /// <summary>
        /// スケジ⇒個別転送TBを書く
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="range"></param>
        /// <param name="date"></param>
        /// <param name="data"></param>
        /// <param name="deviceMk"></param>
        /// <returns></returns>
        private static string _WriteFile_MobileCallSetIndividual(SQLiteConnection sqlConn,
           int range, string date, string data, bool deviceMk, M_TERM term, M_ROOM myRoom, M_THING thing, List<M_TOU> touList)
        {
            //ヒットした設定値
            var _MTransferIndis = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<T_INDIVIDUAL_TRANSFER>(sqlConn, string.Format("{0}  =  {1} and {2} = @date and {3} = {4}", 
                nameof(T_INDIVIDUAL_TRANSFER.TERM_ID), term.TERM_ID, nameof(T_INDIVIDUAL_TRANSFER.DATE_TEXT), nameof(T_INDIVIDUAL_TRANSFER.RANGE_KBN), range), null, null, new SQLiteParameter("@date", date)).ToList();

            //外線
            string[] OutSideData = null;
            //時報
            string[] OutClockData = null;
            // Same target selection as the weekly builder, but over dated rows matched by
            // DATE_TEXT. The date is bound as the @date parameter instead of being formatted into
            // the condition text.
            foreach (var _MTI in _MTransferIndis)
            {
                switch (_MTI.TRANSFER_KBN)
                {
                    case 1:
                        if (deviceMk || myRoom.GWA_ID > 0)
                        {
                            M_TOU _MTou;
                            M_ROOM _MRoomL;
                            DicToFileData.TouRoomGet(out _MTou, out _MRoomL, sqlConn, _MTI.ROOM_ID);
                            OutSideData = new string[] { _MTou.TOU_NO_CD, _MRoomL.ROOM_NO_CD };
                        }
                        break;
                    case 2:
                        if (deviceMk || myRoom.GWA_ID > 0)
                        {

                            M_TOU _MTou;
                            M_ROOM _MRoomL;
                            DicToFileData.TouRoomGet(out _MTou, out _MRoomL, sqlConn, _MTI.ROOM_ID);
                            OutClockData = new string[] { _MTou.TOU_NO_CD, _MRoomL.ROOM_NO_CD };
                        }
                        break;
                }
            }

            int OutLoop = 0;
            string OutDateText = string.Empty;
            string OutSiteOfUse = string.Empty;
            // Splits out the date, the range and the destination text. The output line below is
            // prefixed with the date argument, not with OutDateText.
            SSCommon.SeparateDateKeyValue(data, ref OutDateText, ref OutLoop, ref OutSiteOfUse);
            List<string> OutTermNo = SSCommon.SubStringData(OutSiteOfUse);
            // Like the weekly builder this starts at slot 2, so the first two fields never take
            // the outside-line target.
            for (int OutTermLoop = 2; OutTermLoop < OutTermNo.Count; OutTermLoop++)
            {
                if (string.IsNullOrEmpty(OutTermNo[OutTermLoop]) && OutTermLoop < OutTermNo.Count - 1)
                {
                    if (OutSideData == null) { break; }
                    OutTermNo[OutTermLoop] = DicToFileData.MobileCallTermNoGet(thing, touList, (EDeviceKbn)term.TERM_KBN, OutSideData[0], OutSideData[1]);
                    break; //転送時は宛先は一個だけ設定
                }
            }

            //最終の宛先が未設定の場合は時報の宛先を設定
            if (OutTermNo[OutTermNo.Count - 1] == string.Empty && OutClockData != null)
            {
                OutTermNo[OutTermNo.Count - 1] = DicToFileData.MobileCallTermNoGet(thing, touList, (EDeviceKbn)term.TERM_KBN, OutClockData[0], OutClockData[1]);
            }

            // Same layout as the weekly line with the date in front. With the flag set, the line
            // holds the date, the range, all slots and the four extra fields.
            string OutPutData = date + SSConst.KeyValueSplit + OutLoop.ToString() + SSConst.KeyValueSplit + SSCommon.GetArrayItem(OutTermNo, 0, false) + SSConst.KeyValueSplit + SSCommon.GetArrayItem(OutTermNo, 1, false);

            for (int Loop = 2; Loop < OutTermNo.Count; Loop++) { OutPutData += SSConst.KeyValueSplit + OutTermNo[Loop]; }

            if (deviceMk)
            {
                //機種によっては追加で4つほど必要なため入力
                OutPutData += SSConst.KeyValueSplit + string.Empty + SSConst.KeyValueSplit + string.Empty;
                if (OutClockData != null)
                {
                    OutPutData += SSConst.KeyValueSplit + OutClockData[0] + SSConst.KeyValueSplit + OutClockData[1];
                }
                else
                {
                    OutPutData += SSConst.KeyValueSplit + string.Empty + SSConst.KeyValueSplit + string.Empty;
                }

                return OutPutData;
            }

            // As in the weekly builder, if every slot from index 2 on is empty, the line is
            // dropped for this date and range.
            bool checkRet = false;
            for (int a = 2; a < OutTermNo.Count; a++)
            {

                //目的端末番号の場所2以降のどれかに入力があればOKとする
                if (!string.IsNullOrEmpty(OutTermNo[a])) { checkRet = true; break; }
            }

            //目的端末 未入力なら置き場ファイル未作成とする
            if (!checkRet) { OutPutData = string.Empty; }

            return OutPutData;
        }
    }
}
