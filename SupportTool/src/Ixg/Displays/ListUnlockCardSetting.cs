/*
 * Shows and saves the unlock card settings of one selected terminal in a flex grid. Each room in
 * SystemDataList.RoomList gets a row, followed by ten card-group rows. Columns hold the card ID,
 * mode, ten card numbers, two contact outputs, seven weekday schedules of three time ranges each,
 * and sixteen dated schedule entries. The constructor loads every table into the list fields once,
 * expands template columns into numbered copies, and wires the select panel events. Choosing a
 * building fills the terminal combo, and the display button sets _dispTermId, which the data
 * setup, row update and save methods all filter by. Schedule columns are filled from the schedule
 * tables whenever a row is built or its mode changes, and DoSave never reads them. DoSave
 * validates, writes M_SG and the edited cards in one transaction, then reloads those two lists and
 * redraws.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using DravoDex.Net.System.Data.Common;
using DravoDex.Net.Application;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using SupportTool.Sql;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Dialogs;
using C1.Win.C1FlexGrid;
using SupportTool.Ixg.Models;

namespace SupportTool.Ixg.Displays
{
    /// <summary>
    /// The list fields hold whole tables and are filtered by TERM_ID at each use, so they go stale
    /// after any write; DoSave and the copy button reload them for that reason.
    /// </summary>
    public class ListUnlockCardSetting : IxgListBase, ICautionList
    {
        /// <summary>ソートされた表示順列番号の最小値</summary>
        private const int _DISP_NO_MIN_INDEX = 1;

        /// <summary>ソートされた表示順列番号の最大値</summary>
        private const int _DISP_NO_MAX_INDEX = 3;

        /// <summary>スケジュール解錠時の日時別解錠指定の列数</summary>
        private const int _INDIVIDUAL_SCHEDULE_COL_NUM = 6;

        /// <summary>日時別解錠スケジュールの最大表示数</summary>
        private const int _INDIVIDUAL_SCHEDULE_MAX_NUM = 16;

        /// <summary>スケジュール解錠日時の列数</summary>
        private const int _SCHEDULE_TIME_COL_NUM = 4;

        /// <summary>対象端末リスト</summary>
        private List<ListItem> _sgTermList;

        /// <summary>SG情報</summary>
        private List<M_SG> _sgList;

        /// <summary>カード用表テーブル</summary>
        private List<T_CARD> _cardList;

        /// <summary>解錠番号スケジュール表テーブル</summary>
        private List<T_UNLOCK_CARD> _unlockCardList;

        /// <summary>曜日別セット表テーブル</summary>
        private List<T_WEEKLY_SET_TIME_UNLOCK_CARD> _weeklySetTimeUnlockCardList;

        /// <summary>日時毎別設定テーブル</summary>
        private List<T_INDIVIDUAL_UNLOCK_CARD> _individualUnlockCardList;

        /// <summary>
        /// セレクトパネルのDB上の物件ID
        /// </summary>
        private long _dispTermId;

        /// <summary>
        /// 曜日情報
        /// </summary>
        private enum _EDayOfTheWeek
        {
            /// <summary>日曜</summary>
            SUN,
            /// <summary>月曜</summary>
            MON,
            /// <summary>火曜</summary>
            TUE,
            /// <summary>水曜</summary>
            WED,
            /// <summary>木曜</summary>
            THR,
            /// <summary>金曜</summary>
            FRI,
            /// <summary>土曜</summary>
            SAT,
        }

        /// <summary>
        /// フィールド列挙型
        /// </summary>
        private enum _EField : int
        {
            /// <summary>棟番号</summary>
            SG_UNLOCK_CARD_TOU_NO,
            /// <summary>部屋番号</summary>
            SG_UNLOCK_CARD_ROOM_NO,
            /// <summary>カードID</summary>
            SG_UNLOCK_CARD_ID,
            /// <summary>NAME</summary>
            SG_UNLOCK_CARD_USER_NM,
            /// <summary>モード種別</summary>
            SG_UNLOCK_CARD_MODE_KBN,
            /// <summary>カード番号</summary>
            SG_UNLOCK_CARD_NO,
            /// <summary>接点出力1</summary>
            SG_UNLOCK_CARD_CONTACT_OUTPUT1,
            /// <summary>接点出力2</summary>
            SG_UNLOCK_CARD_CONTACT_OUTPUT2,
            /// <summary>日曜日種別</summary>
            SG_UNLOCK_CARD_SCHED_SUN_KBN,
            /// <summary>日曜日時間(開始時)</summary>
            SG_UNLOCK_CARD_SCHED_SUN_START_H,
            /// <summary>日曜日時間(開始分)</summary>
            SG_UNLOCK_CARD_SCHED_SUN_START_M,
            /// <summary>日曜日時間(終了時)</summary>
            SG_UNLOCK_CARD_SCHED_SUN_END_H,
            /// <summary>日曜日時間(終了分)</summary>
            SG_UNLOCK_CARD_SCHED_SUN_END_M,
            /// <summary>月曜日種別</summary>
            SG_UNLOCK_CARD_SCHED_MON_KBN,
            /// <summary>月曜日時間(開始時)</summary>
            SG_UNLOCK_CARD_SCHED_MON_START_H,
            /// <summary>月曜日時間(開始分)</summary>
            SG_UNLOCK_CARD_SCHED_MON_START_M,
            /// <summary>月曜日時間(終了時)</summary>
            SG_UNLOCK_CARD_SCHED_MON_END_H,
            /// <summary>月曜日時間(終了分)</summary>
            SG_UNLOCK_CARD_SCHED_MON_END_M,
            /// <summary>火曜日種別</summary>
            SG_UNLOCK_CARD_SCHED_TUE_KBN,
            /// <summary>火曜日時間(開始時)</summary>
            SG_UNLOCK_CARD_SCHED_TUE_START_H,
            /// <summary>火曜日時間(開始分)</summary>
            SG_UNLOCK_CARD_SCHED_TUE_START_M,
            /// <summary>火曜日時間(終了時)</summary>
            SG_UNLOCK_CARD_SCHED_TUE_END_H,
            /// <summary>火曜日時間(終了分)</summary>
            SG_UNLOCK_CARD_SCHED_TUE_END_M,
            /// <summary>水曜日種別</summary>
            SG_UNLOCK_CARD_SCHED_WED_KBN,
            /// <summary>水曜日時間(開始時)</summary>
            SG_UNLOCK_CARD_SCHED_WED_START_H,
            /// <summary>水曜日時間(開始分)</summary>
            SG_UNLOCK_CARD_SCHED_WED_START_M,
            /// <summary>水曜日時間(終了時)</summary>
            SG_UNLOCK_CARD_SCHED_WED_END_H,
            /// <summary>水曜日時間(終了分)</summary>
            SG_UNLOCK_CARD_SCHED_WED_END_M,
            /// <summary>木曜日種別</summary>
            SG_UNLOCK_CARD_SCHED_THR_KBN,
            /// <summary>木曜日時間(開始時)</summary>
            SG_UNLOCK_CARD_SCHED_THR_START_H,
            /// <summary>木曜日時間(開始分)</summary>
            SG_UNLOCK_CARD_SCHED_THR_START_M,
            /// <summary>木曜日時間(終了時)</summary>
            SG_UNLOCK_CARD_SCHED_THR_END_H,
            /// <summary>木曜日時間(終了分)</summary>
            SG_UNLOCK_CARD_SCHED_THR_END_M,
            /// <summary>金曜日種別</summary>
            SG_UNLOCK_CARD_SCHED_FRI_KBN,
            /// <summary>金曜日時間(開始時)</summary>
            SG_UNLOCK_CARD_SCHED_FRI_START_H,
            /// <summary>金曜日時間(開始分)</summary>
            SG_UNLOCK_CARD_SCHED_FRI_START_M,
            /// <summary>金曜日時間(終了時)</summary>
            SG_UNLOCK_CARD_SCHED_FRI_END_H,
            /// <summary>金曜日時間(終了分)</summary>
            SG_UNLOCK_CARD_SCHED_FRI_END_M,
            /// <summary>土曜日種別</summary>
            SG_UNLOCK_CARD_SCHED_SAT_KBN,
            /// <summary>土曜日時間(開始時)</summary>
            SG_UNLOCK_CARD_SCHED_SAT_START_H,
            /// <summary>土曜日時間(開始分)</summary>
            SG_UNLOCK_CARD_SCHED_SAT_START_M,
            /// <summary>土曜日時間(終了時)</summary>
            SG_UNLOCK_CARD_SCHED_SAT_END_H,
            /// <summary>土曜日時間(終了分)</summary>
            SG_UNLOCK_CARD_SCHED_SAT_END_M,
            /// <summary>日時別種別</summary>
            SG_UNLOCK_CARD_INDIVIDUAL_SCHED_KBN,
            /// <summary>日時別年月日</summary>
            SG_UNLOCK_CARD_INDIVIDUAL_SCHED_DATE,
            /// <summary>日時別時間(開始時)</summary>
            SG_UNLOCK_CARD_INDIVIDUAL_SCHED_START_H,
            /// <summary>日時別時間(開始分)</summary>
            SG_UNLOCK_CARD_INDIVIDUAL_SCHED_START_M,
            /// <summary>日時別時間(終了時)</summary>
            SG_UNLOCK_CARD_INDIVIDUAL_SCHED_END_H,
            /// <summary>日時別時間(終了分)</summary>
            SG_UNLOCK_CARD_INDIVIDUAL_SCHED_END_M,
        }

        /// <summary>
        /// 解錠モード区分
        /// </summary>
        private enum _EUnlockCardMode
        {
            /// <summary>常時解錠</summary>
            AlwayUnlock = 1,
            /// <summary>常時解錠なし</summary>
            NotAlwayUnlock = 2,
            /// <summary>スケジュール解錠</summary>
            ScheduleUnlock = 3,
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sqlConn">SQLiteオブジェクト(参照渡し)</param>
        public ListUnlockCardSetting(SQLiteConnection sqlConn)
        {
            try
            {
                // InitializeComponent has to run first because it creates gdBase, which every
                // later step and the finally block use.
                InitializeComponent();
                this.FontInit();
                // The data is loaded before any grid or panel setup; from then on the handlers and
                // setup methods filter these in-memory lists instead of querying again.
                _DataLoad(sqlConn);
                // This only configures the panel. No term is displayed until the display button is
                // pressed, so _dispTermId keeps its default of 0, and the edit-flag checks are
                // guarded by _dispTermId > 0.
                _SelectPanelParamInit();

                // BeginUpdate suspends redraw while many columns are inserted and removed. The
                // matching EndUpdate sits in finally so that painting resumes even when setup
                // throws.
                gdBase.BeginUpdate();
                _GridSetup();
                // The mode column is passed by its ordinal 4. This works because the columns
                // before the card-number block keep their positions after the expansion steps.
                _GridSetupComplete(gdBase, null, new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate>
                {
                    { (int)_EField.SG_UNLOCK_CARD_MODE_KBN, _OnUnlockCardModeKbnChanged }
                }, _Grid_RowCellsUpdate);

                // Two localized notes go to the caution list, and the first has a newline appended
                // after it.
                _CautionListSet(new[]
                {
                SSConstLanguage.LanguageData.Get("SG_LBL_UNLOCK_CARD_FORMAT_ANNOTATION") + Environment.NewLine
                , SSConstLanguage.LanguageData.Get("SG_LBL_UNLOCK_CARD_FACILITY_CD_ANNOTATION")
                });
            }
            catch (Exception ex)
            {
                // Failures are logged and shown but not rethrown, so the constructor returns even
                // when setup stopped partway.
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }

        #region 画面初期表示時の設定処理

        /// <summary>
        /// データ取得
        /// </summary>
        /// <param name="sqlConn">SQLiteオブジェクト(参照渡し)</param>
        private void _DataLoad(SQLiteConnection sqlConn)
        {
            //対象端末区分の物件を抽出
            _sgTermList = sqlConn
                .SelectFetchToNewInstances<M_TERM>(string.Format("{0} IN ({1})", "TERM_KBN", 15))
                .Select(x => new ListItem(sqlConn, x)).ToList();

            // These five lists are reloaded by the copy button, and the first two also by DoSave.
            // _sgTermList is built only above, so its per-term output flags keep the values read
            // at construction.
            _sgList = sqlConn.SelectFetchToNewInstances<M_SG>();
            _cardList = sqlConn.SelectFetchToNewInstances<T_CARD>();
            _unlockCardList = sqlConn.SelectFetchToNewInstances<T_UNLOCK_CARD>();
            _weeklySetTimeUnlockCardList = sqlConn.SelectFetchToNewInstances<T_WEEKLY_SET_TIME_UNLOCK_CARD>();
            _individualUnlockCardList = sqlConn.SelectFetchToNewInstances<T_INDIVIDUAL_UNLOCK_CARD>();
        }

        /// <summary>
        /// Gridの初期化処理
        /// </summary>
        private void _GridSetup()
        {
            // The enum names are passed as the column set. The rest of the class indexes columns
            // by (int)_EField, which assumes a column index equals its ordinal until the expansion
            // steps below shift the later columns.
            gdBase.RowsColsSetup(Enum.GetNames(typeof(_EField)), 2);
            // Both contact output maps are set here, before _CreateCardNoCol, because they are
            // addressed by ordinal (6 and 7). Once ten card-number columns replace one template,
            // these columns sit at 15 and 16 and have to be found by name, as _CardDataSetup does.
            // Combo keys are parsed with int.Parse, so they must be numeric.
            gdBase.ColumnDataMapSet(gdBase.Cols[(int)_EField.SG_UNLOCK_CARD_CONTACT_OUTPUT1], ComboBoxItems.Get("CMB_UNLOCK_CARD_CONTACT_OUTPUT").ToDictionary(x => int.Parse(x.Key), y => y.Value), true);
            gdBase.ColumnDataMapSet(gdBase.Cols[(int)_EField.SG_UNLOCK_CARD_CONTACT_OUTPUT2], ComboBoxItems.Get("CMB_UNLOCK_CARD_CONTACT_OUTPUT").ToDictionary(x => int.Parse(x.Key), y => y.Value), true);
            _CreateCardNoCol();
            _CreateWeekScheduleCol();
            _CreateIndividualScheduleCol();
        }

        /// <summary>
        /// カード番号の列生成
        /// </summary>
        private void _CreateCardNoCol()
        {
            // Inserting at 5 + n puts group n right after group n-1. The template sits at 5, so
            // group 1 lands at 6 and group 10 at 15. Removing the template afterwards shifts them
            // to 5–14 and moves every later column right by nine.
            for (int cardGroupNo = 1; cardGroupNo <= 10; cardGroupNo++)
            {
                Column gridCodeCol = gdBase.Cols.Insert((int)_EField.SG_UNLOCK_CARD_NO + cardGroupNo);
                //内部名を変更する前の時点で初期化しないと正しく初期化されない
                gdBase.IxColumnInit(gridCodeCol, Enum.GetName(typeof(_EField), (int)_EField.SG_UNLOCK_CARD_NO), false);
                // Renaming gives SG_UNLOCK_CARD_NO_1 through _10, the form GetColName builds for
                // every later lookup of these cells.
                ChangeColName(cardGroupNo, gridCodeCol.Index);
                // Title rows 3 and 4 each get the group number appended to the text they already
                // hold.
                ChangeColTitle(cardGroupNo.ToString(), 3, gridCodeCol.Index);
                ChangeColTitle(cardGroupNo.ToString(), 4, gridCodeCol.Index);
                // The renamed column needs its own InputStyle entry and reuses the template's. The
                // guard keeps Dictionary.Add from throwing when the key is already present.
                if (!MainDataList.InputStyle.ContainsKey(gridCodeCol.Name))
                {
                    InputStyleList inputStyleItem;
                    // If the template key is missing, TryGetValue leaves inputStyleItem null and
                    // null is what gets added.
                    MainDataList.InputStyle.TryGetValue(Enum.GetName(typeof(_EField), (int)_EField.SG_UNLOCK_CARD_NO), out inputStyleItem);
                    MainDataList.InputStyle.Add(gridCodeCol.Name, inputStyleItem);
                }
            }
            // Removing the template by ordinal 5 is correct only because nothing before it was
            // inserted or removed.
            gdBase.Cols.Remove((int)_EField.SG_UNLOCK_CARD_NO);
        }

        /// <summary>
        /// 曜日別スケジュールの列生成
        /// </summary>
        private void _CreateWeekScheduleCol()
        {
            // For each day from SUN to SAT, the four time templates are expanded into three
            // numbered ranges and the unsuffixed templates are then removed. For MON the result is
            // SG_UNLOCK_CARD_SCHED_MON_KBN, then MON_START_H_1, MON_START_M_1, MON_END_H_1,
            // MON_END_M_1, and the same four again with _2 and _3.
            foreach (string dayOfWeek in Enum.GetNames(typeof(_EDayOfTheWeek)))
            {
                // GetKeyName replaces SUN in the Sunday field name with the current day. Lookups
                // are by name because _CreateCardNoCol has already shifted these columns.
                Column gridCodeCol = gdBase.Cols[GetKeyName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_KBN, dayOfWeek)];
                gridCodeCol.StyleSetFixed();
                // Each day's kind column gets the same CMB_UNLOCK_CARD_KBN map as the dated
                // entries' kind columns.
                gdBase.ColumnDataMapSet(gridCodeCol, ComboBoxItems.Get("CMB_UNLOCK_CARD_KBN").ToDictionary(x => int.Parse(x.Key), y => y.Value), true);
                for (int rangeIndex = _DISP_NO_MIN_INDEX; rangeIndex <= _DISP_NO_MAX_INDEX; rangeIndex++)
                {
                    // Range 1 goes right after the template END_M, and each later range goes after
                    // the previous range's last column, so the ranges stay in order 1, 2, 3.
                    int addColIndex = GetAddColIndex(dayOfWeek, rangeIndex);
                    // colIndex walks the Sunday ordinals 9 to 12 only to produce field names. It
                    // is not a grid position.
                    for (int colIndex = (int)_EField.SG_UNLOCK_CARD_SCHED_SUN_START_H; colIndex <= (int)_EField.SG_UNLOCK_CARD_SCHED_SUN_END_M; colIndex++)
                    {
                        Column gridScheduleTimeCol = gdBase.Cols.Insert(addColIndex);
                        // As with the card-number columns, the column is initialized under its
                        // day-specific template name before the range suffix is appended.
                        gdBase.IxColumnInit(gridScheduleTimeCol, GetKeyName(colIndex, dayOfWeek), true);
                        ChangeColName(rangeIndex, gridScheduleTimeCol.Index);
                        ChangeColTitle(rangeIndex.ToString("00"), 3, gridScheduleTimeCol.Index);
                        // Advancing by one places the next of the four columns right after this
                        // one, which keeps the order START_H, START_M, END_H, END_M.
                        addColIndex += 1;
                    }
                }
                //テンプレート列を削除
                gdBase.Cols.RemoveRange(gdBase.Cols[GetKeyName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_START_H, dayOfWeek)].Index
                    , _SCHEDULE_TIME_COL_NUM);
            }
        }

        /// <summary>
        /// 日時別スケジュールの列生成
        /// </summary>
        private void _CreateIndividualScheduleCol()
        {
            // Insertion starts at the template KBN column, and each insert uses the current
            // position before the post-increment, so the new columns push the six templates right.
            // After 16 × 6 = 96 inserts, the templates are the last six columns of the block.
            // RemoveRange, looking up the template's new index by name, deletes exactly those six
            // (_INDIVIDUAL_SCHEDULE_COL_NUM).
            int addColIndex = gdBase.Cols[Enum.GetName(typeof(_EField), _EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_KBN)].Index;
            for (int individualKbn = 1; individualKbn <= _INDIVIDUAL_SCHEDULE_MAX_NUM; individualKbn++)
            {
                for (int colIndex = (int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_KBN; colIndex <= (int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_END_M; colIndex++)
                {
                    Column gridScheduleTimeCol = gdBase.Cols.Insert(addColIndex++);
                    gdBase.IxColumnInit(gridScheduleTimeCol, Enum.GetName(typeof(_EField), colIndex), true);
                    // This produces names such as SG_UNLOCK_CARD_INDIVIDUAL_SCHED_DATE_3, which
                    // GetColName rebuilds from an ordinal and a RANGE_KBN.
                    ChangeColName(individualKbn, gridScheduleTimeCol.Index);
                    // The "00" format pads titles, so entry 3 is shown as 03.
                    ChangeColTitle(individualKbn.ToString("00"), 3, gridScheduleTimeCol.Index);
                }
                // The kind map is attached once this entry's six columns exist, to the KBN column
                // found by its suffixed name.
                gdBase.ColumnDataMapSet(gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_KBN, individualKbn)], ComboBoxItems.Get("CMB_UNLOCK_CARD_KBN").ToDictionary(x => int.Parse(x.Key), y => y.Value), true);
            }
            gdBase.Cols.RemoveRange(gdBase.Cols[Enum.GetName(typeof(_EField), _EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_KBN)].Index, _INDIVIDUAL_SCHEDULE_COL_NUM);
        }

        //曜日別スケジュールの列を追加する列番号の取得
        private int GetAddColIndex(string dayOfTheWeek, int dispNoIndex)
        {
            // For MON and range 1, the anchor is SG_UNLOCK_CARD_SCHED_MON_END_M, the template's
            // last column. For range 3 it is SG_UNLOCK_CARD_SCHED_MON_END_M_2, the end of range 2.
            // The result is one past the anchor, so the previous range must already exist for its
            // name to be found.
            string colName = GetKeyName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_END_M, dayOfTheWeek);
            if (dispNoIndex > _DISP_NO_MIN_INDEX)
            {
                colName += "_" + (dispNoIndex - 1).ToString();
            }
            return gdBase.Cols[colName].Index + 1;
        }

        /// <summary>
        /// 列番号を含んだ列キー名の生成
        /// </summary>
        /// <param name="colIndex">列番号</param>
        /// <param name="dayOfTheWeek">変更後の曜日</param>
        /// <returns>キー名</returns>
        private string GetKeyName(int colIndex, string dayOfTheWeek)
        {
            // Takes the field name for an ordinal and replaces SUN with the given day: ordinal 10
            // with MON gives SG_UNLOCK_CARD_SCHED_MON_START_M. Only the Sunday field names contain
            // SUN, so other names pass through unchanged.
            return Enum.GetName(typeof(_EField), colIndex).Replace(Enum.GetName(typeof(_EDayOfTheWeek), _EDayOfTheWeek.SUN), dayOfTheWeek);
        }

        /// <summary>
        /// 新規追加した列の名称を変更
        /// </summary>
        /// <param name="dispNoIndex">並び順番号</param>
        /// <param name="colIndex">変更対象の列番号</param>
        private void ChangeColName(int dispNoIndex, int colIndex)
        {
            Column changeCol = gdBase.Cols[colIndex];
            // Appends _N to the current name. Every lookup expects exactly one suffix, so this
            // runs once per new column, right after IxColumnInit.
            changeCol.Name = changeCol.Name + "_" + dispNoIndex.ToString();
        }

        /// <summary>
        /// 新規追加した列の表示タイトルを変更
        /// </summary>
        /// <param name="dispNoIndex">並び順番号</param>
        /// <param name="titleRow">タイトル行</param>
        /// <param name="colIndex">変更対象の列番号</param>
        private void ChangeColTitle(string dispNoIndex, int titleRow, int colIndex)
        {
            Column changeCol = gdBase.Cols[colIndex];
            // Concatenates onto the existing title cell value. C# string concatenation treats a
            // null cell as empty, so a blank title becomes just the suffix.
            gdBase.SetData(titleRow, changeCol.Index, gdBase.GetData(titleRow, changeCol.Index) + dispNoIndex);
        }

        /// <summary>
        /// 曜日別スケジュールの列キー名を作成
        /// </summary>
        /// <param name="baseColName">元の列キー名</param>
        /// <param name="dayOfTheWeek">変更後の曜日</param>
        /// <param name="rangeKbn">範囲区分</param>
        /// <returns>列キー名</returns>
        private string CreateColName(string baseColName, string dayOfTheWeek, int rangeKbn)
        {
            // For example, SG_UNLOCK_CARD_SCHED_SUN_END_H with FRI and 2 gives
            // SG_UNLOCK_CARD_SCHED_FRI_END_H_2, matching the names built by
            // _CreateWeekScheduleCol.
            return baseColName.Replace(Enum.GetName(typeof(_EDayOfTheWeek), _EDayOfTheWeek.SUN), dayOfTheWeek) + "_" + rangeKbn.ToString();
        }

        /// <summary>
        /// 個別スケジュールの列キー名を作成
        /// </summary>
        /// <param name="colIndex">列番号</param>
        /// <param name="rangeKbn">範囲区分</param>
        /// <returns>列キー名</returns>
        private string GetColName(int colIndex, int rangeKbn)
        {
            // The ordinal of SG_UNLOCK_CARD_NO with 7 gives SG_UNLOCK_CARD_NO_7. This is used for
            // the card-number and dated-schedule columns, whose names carry no day.
            return Enum.GetName(typeof(_EField), colIndex) + "_" + rangeKbn.ToString();
        }

        /// <summary>
        /// セレクトパネルのプロパティ設定
        /// </summary>
        private void _SelectPanelParamInit()
        {
            //プロパティセット
            _selectPanel.ComboBoxDataSourceSet(0, SystemDataList.TouList.ToDictionary(x => x.TOU_ID.ToString(), x => x.FullText()));
            // The terminal combo starts empty and is filled only when a building is chosen, in the
            // changing handler's case 0.
            _selectPanel.ComboBoxDataSourceSet(1, new Dictionary<string, string>());
            // Format keys stay strings here. DoSave, the validators and the changing handler parse
            // them with int.Parse, so they must be numeric.
            _selectPanel.ComboBoxDataSourceSet(2, ComboBoxItems.Get("CMB_UNLOCK_CARD_FORMAT").ToDictionary(x => x.Key, y => y.Value));
            //施設ＣＤのイベント登録
            _selectPanel._textBoxList[0].Leave += new EventHandler(ConversionFacilityCdToNum);
            // The changing handler fills the terminal combo and tracks format edits, and the
            // button handler drives display, bulk setting and card copy.
            _selectPanel.ComboBoxSelectedValueChanging += _SelectPanel_OnComboBoxSelectedValueChanging;
            _selectPanel.ButtonClick += _SelectPanel_OnButtonClick;
            SelectPanelPartsList = new List<IxgSelectPanelPartsBase> { _selectPanel };
        }
        #endregion

        #region 画面イベント

        /// <summary>
        /// コンボボックス変更イベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="index">選択したコンポーネントのインデックス</param>
        /// <param name="cancel">コンポーネント値をキャンセルするかどうか</param>
        /// <param name="oldValue">変更前データ</param>
        /// <param name="newValue">変更後データ</param>
        private void _SelectPanel_OnComboBoxSelectedValueChanging(object sender, int index, ref bool cancel, string oldValue, string newValue)
        {
            try
            {
                // Only the unlock card panel type is expected; any exception, including a failed
                // cast, is caught below, logged and shown.
                IxgSelectPanelPartsUnlockCardSetting selectPanel = (IxgSelectPanelPartsUnlockCardSetting)sender;
                switch (index)
                {
                    case 0:
                        // Aggregate here simply maps each ListItem to a TouRoomJoinInfo built from
                        // its term and ROOM_ID. The Tou side used in the filter below comes from
                        // that type.
                        List<TouRoomJoinInfo<M_TERM>> termExistsTou = _sgTermList.Aggregate(new List<TouRoomJoinInfo<M_TERM>>(), (list, x) =>
                        {
                            list.Add(new TouRoomJoinInfo<M_TERM>(x.Term, x.Term.ROOM_ID));
                            return list;
                        }).ToList();

                        // Keeps the terms whose building ID text equals the chosen value, orders
                        // them by TERM_NO_CD, and keys the entries by TERM_ID with
                        // "TERM_NO_CD/TERM_NM" as the text. The button handler later reads this
                        // key as termId.
                        selectPanel.ComboBoxDataSourceSet(1, termExistsTou.Where(x => x.Tou.TOU_ID.ToString() == newValue).OrderBy(x => x.Data.TERM_NO_CD).ToDictionary(x => x.Data.TERM_ID.ToString(), x => x.Data.TERM_NO_CD + "/" + x.Data.TERM_NM));
                        selectPanel.ReArrange();
                        break;
                    case 2:
                        // Format 1 disables the facility code box. This matches DoSave, which
                        // stores an empty facility cipher text for format 1.
                        int unlockCardFormatKbn = int.Parse(newValue);
                        selectPanel._textBoxList[0].Enabled = !(unlockCardFormatKbn == 1);
                        // The screen is marked edited only when a term is displayed and the new
                        // format differs from the stored M_SG value. _dispTermId > 0 keeps First
                        // from running before anything is shown. This handler only sets the flag
                        // and never clears it, and cancel is never set.
                        if (!SSCommon.g_EditFlag && _dispTermId > 0 && _sgList.First(x => x.TERM_ID == _dispTermId).UNLOCK_CARD_FORMAT_KBN != unlockCardFormatKbn)
                        {
                            SSCommon.g_EditFlag = true;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// ボタンクリック時の処理。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="index">ボタンのインデックス</param>
        private void _SelectPanel_OnButtonClick(object sender, int index)
        {
            try
            {
                IxgSelectPanelPartsUnlockCardSetting selectPanel = (IxgSelectPanelPartsUnlockCardSetting)sender;
                string touId = selectPanel.ComboBoxValueGet(0);
                // Both values are combo keys as strings and may be empty when nothing is selected,
                // which _DisplayGridLoad checks before doing anything.
                string termId = selectPanel.ComboBoxValueGet(1);

                switch (index)
                {
                    case 0:
                        _DisplayGridLoad(touId, termId);
                        break;

                    case 1:
                        SQLiteConnection sqlConn = null;
                        try
                        {
                            // Each case opens its own connection, and finally closes it even when
                            // the save prompt, the dialog or a reload throws.
                            sqlConn = SQLCommon.ROpenDataBese();
                            SupportTool.Displays.Parent activeForm = (SupportTool.Displays.Parent)ParentForm;
                            // IsFinishSave is asked first. On any result other than Cancel, the
                            // bulk setting screen is built with the same connection and shown in
                            // this screen's place.
                            if (activeForm.IsFinishSave(sqlConn) != DialogResult.Cancel)
                            {
                                //保存確認後、解錠番号一括設定へ遷移
                                activeForm.SwitchShowChildForm(null, nameof(ListUnlockCardBulkSetting), new ListUnlockCardBulkSetting(sqlConn), SSConst.MainPanel.ListUnlockCardBulkSetting, sqlConn);
                            }
                        }
                        finally
                        {
                            SQLCommon.CloseDataBese(ref sqlConn);
                        }
                        break;

                    case 2:
                        sqlConn = null;
                        try
                        {
                            sqlConn = SQLCommon.ROpenDataBese();
                            // Cancel aborts the copy. break leaves the switch while finally still
                            // closes the connection.
                            if (((SupportTool.Displays.Parent)ParentForm).IsFinishSave(sqlConn) == DialogResult.Cancel)
                            {
                                break;
                            }
                            using (CardInfoCopy frm = new CardInfoCopy())
                            {
                                // The dialog result is not checked, so all five data lists are
                                // reloaded whether or not anything was copied.
                                frm.ShowDialog();
                                _sgList = sqlConn.SelectFetchToNewInstances<M_SG>();
                                _cardList = sqlConn.SelectFetchToNewInstances<T_CARD>();
                                _unlockCardList = sqlConn.SelectFetchToNewInstances<T_UNLOCK_CARD>();
                                _weeklySetTimeUnlockCardList = sqlConn.SelectFetchToNewInstances<T_WEEKLY_SET_TIME_UNLOCK_CARD>();
                                _individualUnlockCardList = sqlConn.SelectFetchToNewInstances<T_INDIVIDUAL_UNLOCK_CARD>();

                                // Panel and grid are refreshed only when a term is displayed.
                                // Cutting Rows to the fixed count drops every data row before
                                // _GridDataSetup adds them again.
                                if (0 < _dispTermId)
                                {
                                    _SelectPanelDataSetup();
                                    gdBase.Rows.Count = gdBase.Rows.Fixed;
                                    _GridDataSetup();
                                }
                            }
                        }
                        finally
                        {
                            SQLCommon.CloseDataBese(ref sqlConn);
                        }
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// グリッド再表示
        /// </summary>
        /// <param name="touId">棟ID</param>
        /// <param name="termId">物件ID</param>
        private void _DisplayGridLoad(string touId, string termId)
        {
            // Both checks return before any connection is opened, so nothing on screen changes
            // when the building or the terminal is missing.
            if (string.IsNullOrEmpty(touId))
            {
                SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get("MSG_WAR_TOU_NO_NOT_SELECT"));
                return;
            }

            if (string.IsNullOrEmpty(termId))
            {
                SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get("MSG_WAR_TERM_NO_NOT_SELECT"));
                return;
            }

            SQLiteConnection sqlConn = null;
            try
            {
                sqlConn = SQLCommon.ROpenDataBese();
                // The callback ignores the argument it is given and works only on the cached lists
                // and _dispTermId.
                _IxgGridDisplaySwitching(sqlConn, (_) =>
                {
                    gdBase.Rows.Count = gdBase.Rows.Fixed;
                    // _dispTermId must be set before the two setup calls, because both filter by
                    // it. The value is the TERM_ID key that the building handler put into combo 1.
                    _dispTermId = SSCommon.TryParseInt64(termId);
                    _SelectPanelDataSetup();
                    _GridDataSetup();
                });
            }
            finally
            {
                SQLCommon.CloseDataBese(ref sqlConn);
            }
        }

        /// <summary>
        /// SelectPanelの設定
        /// </summary>
        private void _SelectPanelDataSetup()
        {
            // First throws when no M_SG row matches the displayed term; the button handlers catch
            // and show that.
            M_SG sg = _sgList.First(x => x.TERM_ID == _dispTermId);
            _selectPanel.ComboBoxValueSet(2, sg.UNLOCK_CARD_FORMAT_KBN.ToString());
            // The box shows the stored code as returned by DecryptDPAPIUtil.Decrypt, and
            // ConversionFacilityCdToNum compares against that same decrypted value.
            _selectPanel._textBoxList[0].Text = DecryptDPAPIUtil.Decrypt(sg.UNLOCK_CARD_FACILITY_CD_CIPHER_TEXT);
        }

        /// <summary>
        /// グリッドの設定
        /// </summary>
        private void _GridDataSetup()
        {
            //カード情報
            Dictionary<int, string> unlockCardModeList = ComboBoxItems.Get("CMB_UNLOCK_CARD_MODE_KBN").ToDictionary(x => int.Parse(x.Key), y => y.Value);
            // The mode combo joins the fixed modes with this term's schedules. Schedule keys start
            // above the largest _EUnlockCardMode value, so two schedules for the term get keys 4
            // and 5. Any key above 3 therefore means a schedule, which _Grid_RowCellsUpdate and
            // DoSave both test before resolving it back by its display name.
            int maxEntityItemId = Enum.GetValues(typeof(_EUnlockCardMode)).Cast<int>().Max();
            foreach (T_UNLOCK_CARD item in _unlockCardList.Where(x => x.TERM_ID == _dispTermId))
            {
                maxEntityItemId++;
                unlockCardModeList.Add(maxEntityItemId, item.UNLOCK_CARD_SCHED_NM);
            }
            // The map is rebuilt on every display because each term has its own schedules.
            gdBase.ColumnDataMapSet(gdBase.Cols[(int)_EField.SG_UNLOCK_CARD_MODE_KBN], unlockCardModeList, true);
            var cardListByTerm = _cardList.Where(x => x.TERM_ID == _dispTermId);
            // This is read once for the default of missing cards. _CardDataSetup reads both output
            // flags again for each row.
            bool unlockOutput1 = _sgTermList.First(x => x.Term.TERM_ID == _dispTermId).UnlockOutput1;
            //部屋ごとに行を追加する
            foreach (M_ROOM room in SystemDataList.RoomList)
            {
                // One row is added per room in SystemDataList.RoomList, with no building filter in
                // this loop. The term's card is matched by CARD_ROOM_ID.
                Row gridRow = gdBase.Rows.Add();
                gridRow[(int)_EField.SG_UNLOCK_CARD_TOU_NO] = SystemDataList.TouDic[room.TOU_ID].TOU_NO_CD;
                gridRow[(int)_EField.SG_UNLOCK_CARD_ROOM_NO] = room.ROOM_NO_CD;
                gridRow[(int)_EField.SG_UNLOCK_CARD_USER_NM] = room.ROOM_NM;
                // For room rows the user name cell shows the room name in the title color. DoSave
                // writes that column into CARD_GROUP_NM for group rows only.
                gdBase.GetCellRange(gridRow.Index, (int)_EField.SG_UNLOCK_CARD_USER_NM).StyleNew.BackColor = SSConst.m_TitleGridColor;
                T_CARD card = cardListByTerm.FirstOrDefault(x => x.CARD_ROOM_ID == room.ROOM_ID);
                // A room with no stored card gets a blank T_CARD. If that row is edited, DoSave
                // finds no CARD_ID match and saves it as a new card.
                if (card == null)
                {
                    card = new T_CARD();
                    if (!unlockOutput1)
                    {
                        // Output 1 defaults to 2 when the term's output 1 is not flagged by
                        // ListItem; output 2 keeps the T_CARD default.
                        card.CONTACT_OUTPUT1 = 2;
                    }
                }
                _CardDataSetup(gridRow, card, unlockCardModeList);
            }
            // Ten card-group rows follow the room rows. Their room cell holds the default group
            // name and the building cell stays empty. DoSave relies on this: no room matches such
            // a row, so it parses the group number out of that text.
            for (int cardGroupNo = 1; cardGroupNo <= 10; cardGroupNo++)
            {
                Row gridRow = gdBase.Rows.Add();
                string rowCardGroupName = UnlockCardCommon.GetDefaultCardGroupName(cardGroupNo.ToString());
                gridRow[(int)_EField.SG_UNLOCK_CARD_ROOM_NO] = rowCardGroupName;
                T_CARD card = cardListByTerm.FirstOrDefault(x => x.CARD_GROUP_NO == cardGroupNo);
                if (card == null)
                {
                    // A missing group card takes the default name as its group name, so the user
                    // name column shows that name.
                    card = new T_CARD { CARD_GROUP_NM = rowCardGroupName };
                    if (!unlockOutput1)
                    {
                        card.CONTACT_OUTPUT1 = 2;
                    }
                }
                gridRow[(int)_EField.SG_UNLOCK_CARD_USER_NM] = card.CARD_GROUP_NM;
                _CardDataSetup(gridRow, card, unlockCardModeList);
            }
        }

        /// <summary>
        /// グリッドのカード情報を表示する
        /// </summary>
        /// <param name="row">ターゲット行</param>
        /// <param name="card">カード情報</param>
        /// <param name="dic">解錠モード一覧</param>
        private void _CardDataSetup(Row row, T_CARD card, Dictionary<int, string> dic)
        {
            //カードID
            row[(int)_EField.SG_UNLOCK_CARD_ID] = card.CARD_ID;
            //モード種別
            if (card.UNLOCK_CARD_MODE_KBN == (int)_EUnlockCardMode.ScheduleUnlock)
            {
                // In schedule mode the stored schedule ID is turned into its name, and the name
                // into its combo key, the reverse of what DoSave does. First throws if the
                // schedule row or the name is missing. When two entries share a name, the first
                // key wins.
                string schedNm = _unlockCardList.First(x => x.UNLOCK_CARD_SCHED_ID == card.UNLOCK_CARD_SCHED_ID).UNLOCK_CARD_SCHED_NM;
                row[(int)_EField.SG_UNLOCK_CARD_MODE_KBN] = dic.First(x => x.Value == schedNm).Key;
            }
            else
            {
                // Other modes use the stored value as the combo key unchanged.
                row[(int)_EField.SG_UNLOCK_CARD_MODE_KBN] = card.UNLOCK_CARD_MODE_KBN;
            }
            //カード番号
            for (int cardGroupNo = 1; cardGroupNo <= 10; cardGroupNo++)
            {
                // Fills SG_UNLOCK_CARD_NO_1 through _10 from UnlockCardCommon.GetPlainCardNo.
                // DoSave writes them back through SetCipherCardNo with the same "CARD_NO" prefix
                // and number.
                row[gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_NO, cardGroupNo)].Index] = UnlockCardCommon.GetPlainCardNo(card, "CARD_NO", cardGroupNo);
            }
            //接点出力番号
            int unlockUmn1 = gdBase.Cols[nameof(_EField.SG_UNLOCK_CARD_CONTACT_OUTPUT1)].Index;
            // These columns are looked up by name because the expansion moved them off their
            // ordinals.
            int unlockUmn2 = gdBase.Cols[nameof(_EField.SG_UNLOCK_CARD_CONTACT_OUTPUT2)].Index;
            row[unlockUmn1] = card.CONTACT_OUTPUT1;
            row[unlockUmn2] = card.CONTACT_OUTPUT2;
            ListItem sgByTerm = _sgTermList.First(x => x.Term.TERM_ID == _dispTermId);
            // An output whose term flag is false gets the uneditable color. Its value is still
            // written here and saved by DoSave.
            if (!sgByTerm.UnlockOutput1)
            {
                gdBase.GetCellRange(row.Index, unlockUmn1).StyleNew.BackColor = SSConst.m_ColorUnEditable;
            }
            if (!sgByTerm.UnlockOutput2)
            {
                gdBase.GetCellRange(row.Index, unlockUmn2).StyleNew.BackColor = SSConst.m_ColorUnEditable;
            }
            // The row's schedule columns are then cleared and, in schedule mode, filled from the
            // schedule tables.
            _Grid_RowCellsUpdate(row.Index);
        }

        /// <summary>
        /// グリッドのスケジュール解錠情報を表示する
        /// </summary>
        /// <param name="rowIndex">ターゲット行</param>
        /// <param name="unlockCardSchedId">解錠番号スケジュールID</param>
        private void _RowScheduleUnlockDataSetup(int rowIndex, long unlockCardSchedId)
        {
            //曜日別解錠情報
            T_UNLOCK_CARD unlockCard = _unlockCardList.FirstOrDefault(x => x.UNLOCK_CARD_SCHED_ID == unlockCardSchedId);
            // Writes the seven day kinds from T_UNLOCK_CARD into the unsuffixed KBN columns. When
            // the schedule row is missing, they stay empty as _Grid_RowCellsUpdate left them.
            if (unlockCard != null)
            {
                gdBase.SetData(rowIndex, gdBase.Cols[Enum.GetName(typeof(_EField), _EField.SG_UNLOCK_CARD_SCHED_SUN_KBN)].Index, unlockCard.UNLOCK_CARD_SUN_KBN);
                gdBase.SetData(rowIndex, gdBase.Cols[Enum.GetName(typeof(_EField), _EField.SG_UNLOCK_CARD_SCHED_MON_KBN)].Index, unlockCard.UNLOCK_CARD_MON_KBN);
                gdBase.SetData(rowIndex, gdBase.Cols[Enum.GetName(typeof(_EField), _EField.SG_UNLOCK_CARD_SCHED_TUE_KBN)].Index, unlockCard.UNLOCK_CARD_TUE_KBN);
                gdBase.SetData(rowIndex, gdBase.Cols[Enum.GetName(typeof(_EField), _EField.SG_UNLOCK_CARD_SCHED_WED_KBN)].Index, unlockCard.UNLOCK_CARD_WED_KBN);
                gdBase.SetData(rowIndex, gdBase.Cols[Enum.GetName(typeof(_EField), _EField.SG_UNLOCK_CARD_SCHED_THR_KBN)].Index, unlockCard.UNLOCK_CARD_THR_KBN);
                gdBase.SetData(rowIndex, gdBase.Cols[Enum.GetName(typeof(_EField), _EField.SG_UNLOCK_CARD_SCHED_FRI_KBN)].Index, unlockCard.UNLOCK_CARD_FRI_KBN);
                gdBase.SetData(rowIndex, gdBase.Cols[Enum.GetName(typeof(_EField), _EField.SG_UNLOCK_CARD_SCHED_SAT_KBN)].Index, unlockCard.UNLOCK_CARD_SAT_KBN);
            }
            //曜日別解錠時間
            foreach (T_WEEKLY_SET_TIME_UNLOCK_CARD weeklySetTime in _weeklySetTimeUnlockCardList.Where(x => x.UNLOCK_CARD_SCHED_ID == unlockCardSchedId))
            {
                // DAY_KBN is mapped to a name through _EDayOfTheWeek, whose order puts SUN at 0
                // and SAT at 6, and RANGE_KBN picks the suffix. For example, DAY_KBN 1, RANGE_KBN
                // 2 and START_TIME "08:30" write "08" to SG_UNLOCK_CARD_SCHED_MON_START_H_2 and
                // "30" to its START_M_2.
                string dayOfTheWeek = Enum.GetName(typeof(_EDayOfTheWeek), weeklySetTime.DAY_KBN);
                gdBase.SetData(rowIndex, gdBase.Cols[CreateColName(Enum.GetName(typeof(_EField), (int)_EField.SG_UNLOCK_CARD_SCHED_SUN_START_H), dayOfTheWeek, weeklySetTime.RANGE_KBN)].Index, _TimeDivide(weeklySetTime.START_TIME, 0));
                gdBase.SetData(rowIndex, gdBase.Cols[CreateColName(Enum.GetName(typeof(_EField), (int)_EField.SG_UNLOCK_CARD_SCHED_SUN_START_M), dayOfTheWeek, weeklySetTime.RANGE_KBN)].Index, _TimeDivide(weeklySetTime.START_TIME, 1));
                gdBase.SetData(rowIndex, gdBase.Cols[CreateColName(Enum.GetName(typeof(_EField), (int)_EField.SG_UNLOCK_CARD_SCHED_SUN_END_H), dayOfTheWeek, weeklySetTime.RANGE_KBN)].Index, _TimeDivide(weeklySetTime.END_TIME, 0));
                gdBase.SetData(rowIndex, gdBase.Cols[CreateColName(Enum.GetName(typeof(_EField), (int)_EField.SG_UNLOCK_CARD_SCHED_SUN_END_M), dayOfTheWeek, weeklySetTime.RANGE_KBN)].Index, _TimeDivide(weeklySetTime.END_TIME, 1));
            }
            //日時別解錠情報
            foreach (T_INDIVIDUAL_UNLOCK_CARD individualSchedule in _individualUnlockCardList.Where(x => x.UNLOCK_CARD_SCHED_ID == unlockCardSchedId))
            {
                // RANGE_KBN selects dated entry 1 to 16, and DATE_TEXT is written as stored.
                gdBase.SetData(rowIndex, gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_KBN, individualSchedule.RANGE_KBN)].Index, individualSchedule.UNLOCK_CARD_KBN);
                gdBase.SetData(rowIndex, gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_DATE, individualSchedule.RANGE_KBN)].Index, individualSchedule.DATE_TEXT);
                gdBase.SetData(rowIndex, gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_START_H, individualSchedule.RANGE_KBN)].Index, _TimeDivide(individualSchedule.START_TIME, 0));
                gdBase.SetData(rowIndex, gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_START_M, individualSchedule.RANGE_KBN)].Index, _TimeDivide(individualSchedule.START_TIME, 1));
                gdBase.SetData(rowIndex, gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_END_H, individualSchedule.RANGE_KBN)].Index, _TimeDivide(individualSchedule.END_TIME, 0));
                gdBase.SetData(rowIndex, gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_END_M, individualSchedule.RANGE_KBN)].Index, _TimeDivide(individualSchedule.END_TIME, 1));
            }
        }

        /// <summary>
        /// 時間文字列を分割する
        /// </summary>
        /// <param name="time">対象の時間文字列</param>
        /// <param name="count">設定したい部分のインデックス</param>
        /// <returns></returns>
        private string _TimeDivide(string time, int count)
        {
            if (!string.IsNullOrEmpty(time))
            {
                // Splits on ':' and returns the requested part, so "17:05" gives "17" for 0 and
                // "05" for 1. Null or empty input yields an empty string.
                return time.Split(Convert.ToChar(":"))[count];
            }
            return string.Empty;
        }

        /// <summary>
        /// 施設ＣＤ入力値を変換する
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント</param>
        private void ConversionFacilityCdToNum(object sender, EventArgs e)
        {
            try
            {
                BaseTextBoxNoEdit textBox = _selectPanel._textBoxList[0];

                string txt = textBox.Text;

                // Normalizes the code to its int form, so "0012" becomes "12". Text that is not a
                // whole number within int range, such as "12a" or "99999999999", clears the box.
                if (!string.IsNullOrEmpty(txt) && int.TryParse(txt, out int val))
                {
                    textBox.Text = val.ToString();
                }
                else
                {
                    textBox.Text = string.Empty;
                }

                // As in the format handler, an edit is flagged only when a term is displayed and
                // the normalized text differs from the decrypted stored code.
                if (!SSCommon.g_EditFlag && _dispTermId > 0 && DecryptDPAPIUtil.Decrypt(_sgList.First(x => x.TERM_ID == _dispTermId).UNLOCK_CARD_FACILITY_CD_CIPHER_TEXT) != textBox.Text)
                {
                    SSCommon.g_EditFlag = true;
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// 解錠番号モード変更時
        /// </summary>
        /// <param name="rowIndex">対象行</param>
        /// <param name="cellStatusUpdate">セルのステータスを更新するフラグ</param>
        private void _OnUnlockCardModeKbnChanged(int rowIndex, bool cellStatusUpdate = true)
        {
            try
            {
                // Refreshes the row's cell state from column 5, which after expansion is
                // SG_UNLOCK_CARD_NO_1. Exceptions here are only logged, not shown.
                if (cellStatusUpdate)
                {
                    gdBase.RowCellsStatusUpdate(rowIndex, (int)_EField.SG_UNLOCK_CARD_NO);
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// デリゲート先で外部から行数更新後のセルステータス更新要求が来たときに処理すべき
        /// </summary>
        /// <param name="rowIndex">対象の行番号</param>
        private void _Grid_RowCellsUpdate(int rowIndex, int startcolIndex = 0)
        {
            try
            {
                // Clears content from the Sunday kind column through
                // SG_UNLOCK_CARD_INDIVIDUAL_SCHED_END_M_16, the last generated column, so a row
                // switched away from a schedule shows no old days or times.
                gdBase.Clear(ClearFlags.Content, rowIndex, gdBase.Cols[Enum.GetName(typeof(_EField), _EField.SG_UNLOCK_CARD_SCHED_SUN_KBN)].Index, rowIndex, gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_END_M, _INDIVIDUAL_SCHEDULE_MAX_NUM)].Index);
                // The cell holds the combo key. Any key above 3 is a schedule entry added by
                // _GridDataSetup, found here by its display name within this term and copied into
                // the row.
                if ((int)gdBase.GetData(rowIndex, (int)_EField.SG_UNLOCK_CARD_MODE_KBN) > Enum.GetValues(typeof(_EUnlockCardMode)).Cast<int>().Max())
                {
                    string schedNm = gdBase.GetDataDisplay(rowIndex, (int)_EField.SG_UNLOCK_CARD_MODE_KBN);
                    T_UNLOCK_CARD unlockCard = _unlockCardList.FirstOrDefault(x => x.UNLOCK_CARD_SCHED_NM == schedNm && x.TERM_ID == _dispTermId);
                    if (unlockCard != null)
                    {
                        _RowScheduleUnlockDataSetup(rowIndex, unlockCard.UNLOCK_CARD_SCHED_ID);
                    }
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// セレクトパネルの物件に表示用と編集用のカスケード機能を持たせるためのモデルクラス
        /// </summary>
        private sealed class ListItem
        {
            /// <summary>物件</summary>
            public M_TERM Term { get; }

            /// <summary>接点出力1</summary>
            public bool UnlockOutput1 { get; }

            /// <summary>接点出力2</summary>
            public bool UnlockOutput2 { get; }

            /// <summary>
            /// コンストラクタ
            /// クエリを発行して接点出力1、2の用途区分を「ドアロック解除」で使用している端末を持つ物件かを判定する
            /// </summary>
            /// <param name="sqlConn">SQLiteオブジェクト(参照渡し)</param>
            /// <param name="term">対象の物件</param>
            public ListItem(SQLiteConnection sqlConn, M_TERM term)
            {
                Term = term;
                List<DBTerminalData> dbContactOuntputUsageData = null;
                // Reads the contact output usage for the term's TERM_NO_CD. Each flag becomes true
                // only when its usage key has the value "4", and a flag whose key is absent stays
                // false. The constructor runs one such read per term.
                SSCommon.DBContactOuntputUsageRead(sqlConn, term.TERM_NO_CD, ref dbContactOuntputUsageData);

                foreach (var item in dbContactOuntputUsageData)
                {
                    switch (item.Keyname)
                    {
                        case "CU_CONTACT_OUTPUT_1_USAGE_VER3":
                            UnlockOutput1 = item.Value.Equals("4");
                            break;

                        case "CU_CONTACT_OUTPUT_2_USAGE_VER3":
                            UnlockOutput2 = item.Value.Equals("4");
                            break;

                        default:
                            break;
                    }
                }
            }
        }

        #region 保存処理

        /// <summary>
        /// 保存処理
        /// </summary>
        /// <param name="sqlConn">SQLiteオブジェクト(参照渡し)</param>
        /// <param name="errMsg">エラー内容</param>
        /// <returns></returns>
        public override bool DoSave(SQLiteConnection sqlConn, ref string errMsg)
        {
            // The panel and then the grid must pass validation before anything is written. Either
            // failure returns false with errMsg set and no database call made.
            M_SG sgData;

            //入力チェック
            if (_SelectPanelHasInputErr(ref errMsg))
            {
                return false;
            }
            if (_GridHasInputErr(ref errMsg))
            {
                return false;
            }

            // Changes go into the result of Clone() on the displayed term's M_SG row; First throws
            // when the term has none.
            sgData = _sgList.First(x => x.TERM_ID == _dispTermId).Clone();
            int unlockCardFormatKbn = int.Parse(_selectPanel.ComboBoxValueGet(2));
            sgData.UNLOCK_CARD_FORMAT_KBN = unlockCardFormatKbn;
            // Format 1 stores an empty facility cipher text, and other formats store the box text
            // passed through DPAPIUtil.Encrypt.
            sgData.UNLOCK_CARD_FACILITY_CD_CIPHER_TEXT = (unlockCardFormatKbn == 1
            ? string.Empty : DPAPIUtil.Encrypt(_selectPanel._textBoxList[0].Text));
            List<T_CARD> newCardList = new List<T_CARD>();
            for (int rowIndex = gdBase.Rows.Fixed; rowIndex < gdBase.Rows.Count; rowIndex++)
            {
                // Only rows whose EDIT_ROW cell parses as true are saved; all other rows are
                // skipped.
                if (SSCommon.TryParseBoolean(gdBase.GetData(rowIndex, "EDIT_ROW")))
                {
                    // Starts from Clone() of the stored card whose CARD_ID equals the row's card
                    // ID cell, or from a new T_CARD when none matches. Term, room or group, mode,
                    // numbers and outputs are then overwritten.
                    T_CARD newCard = _cardList.FirstOrDefault(x => x.CARD_ID == SSCommon.TryParseInt64(gdBase.GetData(rowIndex, (int)_EField.SG_UNLOCK_CARD_ID)))?.Clone() ?? new T_CARD();
                    newCard.TERM_ID = _dispTermId;

                    // A row counts as a room row when some room matches both its room number text
                    // and its building number text. Group rows carry a group name and an empty
                    // building cell, so no room matches them.
                    M_ROOM roomData = SystemDataList.RoomList.FirstOrDefault(x => x.ROOM_NO_CD == SSCommon.TryParseString(gdBase.GetData(rowIndex, (int)_EField.SG_UNLOCK_CARD_ROOM_NO))
                    && SystemDataList.TouDic[x.TOU_ID].TOU_NO_CD == SSCommon.TryParseString(gdBase.GetData(rowIndex, (int)_EField.SG_UNLOCK_CARD_TOU_NO)));
                    // For group rows, the localized DEFAULT_CARD_GROUP_NAME text is removed from
                    // the room cell and the rest is parsed. If the cell holds that text followed
                    // by 3, the group number is 3.
                    if (roomData == null)
                    {
                        //カードグループ指定
                        newCard.CARD_GROUP_NO = SSCommon.TryParseInt32(gdBase.GetData(rowIndex, (int)_EField.SG_UNLOCK_CARD_ROOM_NO).ToString().Replace(SSConstLanguage.LanguageData.Get("DEFAULT_CARD_GROUP_NAME"), ""));
                        newCard.CARD_GROUP_NM = SSCommon.TryParseString(gdBase.GetData(rowIndex, (int)_EField.SG_UNLOCK_CARD_USER_NM));
                    }
                    else
                    {
                        //ルーム指定
                        newCard.CARD_ROOM_ID = roomData.ROOM_ID;
                    }
                    //解錠スケジュール指定
                    int unlockCardKbn = SSCommon.TryParseInt32(gdBase.GetData(rowIndex, (int)_EField.SG_UNLOCK_CARD_MODE_KBN));
                    // Keys above 3 are schedule entries. The card is saved in schedule mode with
                    // the ID of this term's schedule whose name equals the cell's display text,
                    // and First throws if none matches.
                    if (unlockCardKbn > Enum.GetValues(typeof(_EUnlockCardMode)).Cast<int>().Max())
                    {
                        newCard.UNLOCK_CARD_MODE_KBN = (int)_EUnlockCardMode.ScheduleUnlock;
                        newCard.UNLOCK_CARD_SCHED_ID = _unlockCardList.First(x => x.TERM_ID == newCard.TERM_ID && x.UNLOCK_CARD_SCHED_NM == gdBase.GetDataDisplay(rowIndex, (int)_EField.SG_UNLOCK_CARD_MODE_KBN)).UNLOCK_CARD_SCHED_ID;
                    }
                    else
                    {
                        // Fixed modes are saved as they are, with the schedule ID reset to 0.
                        newCard.UNLOCK_CARD_MODE_KBN = unlockCardKbn;
                        newCard.UNLOCK_CARD_SCHED_ID = 0;
                    }

                    //カード番号指定
                    for (int cardGroupNo = 1; cardGroupNo <= 10; cardGroupNo++)
                    {
                        string cardNo = SSCommon.TryParseString(gdBase.GetData(rowIndex, gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_NO, cardGroupNo)].Index));
                        // Card numbers are normalized through long.TryParse before SetCipherCardNo
                        // writes slot N, so "0042" is stored as "42" and non-numeric text as
                        // empty.
                        UnlockCardCommon.SetCipherCardNo(ref newCard, "CARD_NO", cardGroupNo, ((!string.IsNullOrEmpty(cardNo)) && long.TryParse(cardNo, out long val)) ? val.ToString() : string.Empty);
                    }
                    // Both outputs are read by name, since the expansion moved their columns.
                    newCard.CONTACT_OUTPUT1 = SSCommon.TryParseInt32(gdBase.GetData(rowIndex, gdBase.Cols[Enum.GetName(typeof(_EField), _EField.SG_UNLOCK_CARD_CONTACT_OUTPUT1)].Index));
                    newCard.CONTACT_OUTPUT2 = SSCommon.TryParseInt32(gdBase.GetData(rowIndex, gdBase.Cols[Enum.GetName(typeof(_EField), _EField.SG_UNLOCK_CARD_CONTACT_OUTPUT2)].Index));
                    newCardList.Add(newCard);
                }
            }
            // Both writes run in one transaction: the M_SG update, then OldNewUpdate with the
            // stored cards whose IDs appear in newCardList as the old set and the edited cards as
            // the new set.
            SQLCommon.Transaction(sqlConn, (c, trans) =>
            {
                sgData.Update(sqlConn);
                sqlConn.OldNewUpdate(_cardList
                    .Where(x => newCardList.Any(y => y.CARD_ID == x.CARD_ID)), newCardList);
                trans.Commit();
            });
            //参照用に取得し直す
            _sgList = sqlConn.SelectFetchToNewInstances<M_SG>();
            // Only M_SG and T_CARD are reloaded, because only they were written; the schedule
            // lists keep their loaded contents.
            _cardList = sqlConn.SelectFetchToNewInstances<T_CARD>();
            _SelectPanelDataSetup();

            // The grid is rebuilt only when some row was saved. A save that changed only the panel
            // keeps the current rows.
            if (newCardList.Any())
            {
                gdBase.Rows.Count = gdBase.Rows.Fixed;
                _GridDataSetup();
            }

            return true;
        }

        /// <summary>
        /// SelectPanel入力チェック
        /// </summary>
        /// <param name="errMsg">エラーメッセージ</param>
        /// <returns>入力エラーフラグ</returns>
        private bool _SelectPanelHasInputErr(ref string errMsg)
        {
            // UnlockCardCommon.CheckFacilityCd returns true on an error and fills errMsg, and
            // focus then moves to the facility box.
            UnlockCardCommon.EUnlockCardFormat unlockCardFormat = (UnlockCardCommon.EUnlockCardFormat)int.Parse(_selectPanel.ComboBoxValueGet(2));
            string facilityCd = _selectPanel._textBoxList[0].Text;
            if (UnlockCardCommon.CheckFacilityCd(ref errMsg, unlockCardFormat, facilityCd))
            {
                _selectPanel._textBoxList[0].Focus();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Grid入力チェック
        /// </summary>
        /// <param name="errMsg">エラーメッセージ</param>
        /// <returns>入力エラーフラグ</returns>
        private bool _GridHasInputErr(ref string errMsg)
        {
            bool hasErr = false;
            // Error marks from an earlier attempt are cleared first, so only the current problems
            // stay highlighted.
            gdBase.ClearCellErrorState();
            List<UnlockCardCommon.CardInfoList> cardInfoList = new List<UnlockCardCommon.CardInfoList>();
            UnlockCardCommon.EUnlockCardFormat unlockCardFormat = (UnlockCardCommon.EUnlockCardFormat)int.Parse(_selectPanel.ComboBoxValueGet(2));
            // Card numbers are checked on every data row, edited or not, because duplicates are
            // judged across the whole grid.
            for (int rowIndex = gdBase.Rows.Fixed; rowIndex < gdBase.Rows.Count; rowIndex++)
            {
                for (int cardGroupNo = 1; cardGroupNo <= 10; cardGroupNo++)
                {
                    int col = gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_NO, cardGroupNo)].Index;
                    string cardNo = SSCommon.TryParseString(gdBase.GetData(rowIndex, col));
                    // Only cells that parse as long are collected. Empty or non-numeric cells are
                    // skipped here and stored as empty by DoSave.
                    if (!string.IsNullOrEmpty(cardNo) && long.TryParse(cardNo, out long cardNum))
                    {
                        cardInfoList.Add(new UnlockCardCommon.CardInfoList(rowIndex, col, cardNum));
                        // CheckCardNum returning true means the number fails for the chosen
                        // format; the cell is marked and the list warning is set.
                        if (UnlockCardCommon.CheckCardNum(unlockCardFormat, cardNum))
                        {
                            gdBase.SetCellErrorState(rowIndex, col);
                            errMsg = MessageCommon.MsgWarListUpdate;
                            hasErr = true;
                        }
                    }
                }

                //備考欄は文字数以外未チェック
                if (Convert.ToBoolean(gdBase.GetData(rowIndex, "EDIT_ROW")))
                {
                    // On edited rows the user name column gets only the check done in
                    // _StandardCheck.
                    _StandardCheck(rowIndex, _EField.SG_UNLOCK_CARD_USER_NM, ref errMsg, ref hasErr);
                }
            }

            //別の行に同じカード番号が存在した場合はエラー
            foreach (UnlockCardCommon.CardInfoList item in cardInfoList.Where(x => cardInfoList.Count(y => x.CardNo == y.CardNo) > 1))
            {
                // Any number found more than once among all collected cells, in the same row or in
                // different rows, marks every occurrence. For example, 123 in group 1 of one row
                // and group 4 of another marks both cells. Cells already in the error color are
                // skipped, and the duplicate message replaces any earlier warning in errMsg.
                if (gdBase.GetCellRange(item.RowIndex, item.ColIndex).StyleDisplay.BackColor != SSConst.m_ColorErr)
                {
                    gdBase.SetCellErrorState(item.RowIndex, item.ColIndex);
                }
                errMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_DUPLICATE_CARD_NUM");
                hasErr = true;
            }
            return hasErr;
        }

        /// <summary>
        /// 規定のエラーチェック
        /// </summary>
        /// <param name="rowIndex">行</param>
        /// <param name="colfield">列</param>
        /// <param name="errMsg">エラーメッセージ</param>
        /// <param name="hasErr">エラー有効</param>
        private void _StandardCheck(int rowIndex, _EField colfield, ref string errMsg, ref bool hasErr)
        {
            // Only SG_UNLOCK_CARD_USER_NM is handled; other fields pass unchecked.
            // _CheckInputItemColumn returns null when the value is valid, and otherwise a message,
            // which marks the cell and sets hasErr.
            string value = SSCommon.TryParseString(gdBase.GetData(rowIndex, (int)colfield));
            if (colfield == _EField.SG_UNLOCK_CARD_USER_NM)
            {
                //備考欄は文字数以外未チェック
                string str = _CheckInputItemColumn(gdBase, gdBase.Cols[(int)colfield].Name, value);
                if (str != null)
                {
                    gdBase.SetCellErrorState(rowIndex, (int)colfield);
                    errMsg = str;
                    hasErr = true;
                }
            }
        }
        #endregion

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, and base.Dispose always runs
            // after it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListUnlockCardSetting));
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
    "\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:\"Ba" +
    "ckColor:AliceBlue;\";}\t";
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
            // ListUnlockCardSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.lblInputRequired);
            this.Controls.Add(this.gdBase);
            this.Name = "ListUnlockCardSetting";
            this.Text = "ListUnlockCardSetting";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private Label lblInputRequired;
        #endregion

        /// <summary>グリッドコントロール</summary>
        public IxgC1FlexGrid gdBase;

        /// <summary>選択パネル</summary>
        private IxgSelectPanelPartsUnlockCardSetting _selectPanel = new IxgSelectPanelPartsUnlockCardSetting();
    }
}
