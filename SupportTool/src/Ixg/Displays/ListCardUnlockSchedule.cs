/*
 * Shows and edits card unlock schedules for one chosen term in a grid with one row per schedule
 * number from 1 to 64: a name, then for each enabled weekday an unlock kind plus three numbered
 * copies of a start/end time range, then 16 numbered individual dated entries. The grid starts
 * from the _EField names; _GridSetup clones the SUN time template into three copies for each
 * enabled weekday and the individual template into 16 copies, then deletes the templates, so later
 * code finds cells by built names such as SG_UNLOCK_CARD_SCHED_MON_START_H_2 rather than by fixed
 * index. Data comes from four SQLite tables loaded into lists. The filter panel picks a Tou and a
 * term to fill the rows, and kind changes recolor a row by comparing its cells with the loaded
 * records. DoSave first runs _HasInputErr (required cells, complete time ranges, overlaps,
 * duplicate names), then turns the edited rows back into records, writes them in one transaction
 * and reloads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.ConfigFiles;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using C1.Win.C1FlexGrid;
using DravoDex.Net.System.Data.Common;
using System.Data.SQLite;

namespace SupportTool.Ixg.Displays
{
    public partial class ListCardUnlockSchedule : IxgListBase, SupportTool.Forms.ICautionList
    {

	#region 【定数定義】

	/// <summary>カードアンロックスケジュール番号最大数
	/// </summary>
	private const int _UNLOCK_CARD_SCHED_NO_MAX = 64;

	/// <summary>
	/// 表示順最小値
	/// </summary>
	private const int _DISP_NO_MIN_INDEX = 1;

	/// <summary>
	/// 個別スケジュール列数
	/// (個別スケジュール区分、個別スケジュール日付、開始時刻時間、開始時刻分、終了時刻時間、終了時刻分)
	/// </summary>
	private const int _INDIVIDUAL_SCHED_COL_NUM = 6;
	/// <summary>
	/// スケジュール時刻列数
	/// (開始時刻時間、開始時刻分、終了時刻時間、終了時刻分)
	/// </summary>
	private const int _SCHED_TIME_COL_NUM = 4;

	/// <summary>
	/// 時刻設定用の最小時刻
	/// </summary>
	private const string _MIN_TIME = "00:00";

	/// <summary>
	/// 時刻設定用の最大時刻
	/// </summary>
	private const string _MAX_TIME = "23:59";

	#endregion

	#region 【列挙型】

	// 曜日
	private enum _EDayOfTheWeek
	{
	    /// <summary>
	    /// Ordinals 0 (SUN) to 6 (SAT) are the day keys compared with DAY_KBN and with the keys of
	    /// MainDataList.SchedData.CardUnlockWeekly, and in _HasInputErr they become a day offset;
	    /// the member names are the text that replaces SUN in column and property names.
	    /// </summary>
	    SUN,
	    MON,
	    TUE,
	    WED,
	    THR,
	    FRI,
	    SAT
	}

	/// <summary>
	/// The member names are passed to RowsColsSetup to create the starting columns, and ordinal
	/// arithmetic depends on their order: each weekday block and the individual block must keep the
	/// kind first and the four time fields in start hour, start minute, end hour, end minute order.
	/// </summary>
	private enum _EField
	{
		/// <summary>
		/// These first three members are cast straight to column indexes in GetData calls; every
		/// column insert and removal in this class happens at or after the weekday KBN columns, so
		/// that work does not shift these three.
		/// </summary>
		SG_UNLOCK_CARD_SCHED_NO,							//No
		SG_UNLOCK_CARD_SCHED_ID,                            //カードスケジュールID
		SG_UNLOCK_CARD_SCHED_NM,							//カードスケジュール名称

		/// <summary>
		/// Code uses only the SUN members by ordinal; GetKeyName swaps SUN for another day's name
		/// to reach the MON to SAT columns, which therefore must exist under the names listed
		/// below.
		/// </summary>
		SG_UNLOCK_CARD_SCHED_SUN_KBN,						//アンロック区分
		SG_UNLOCK_CARD_SCHED_SUN_START_H,					//開始時刻(時)
		SG_UNLOCK_CARD_SCHED_SUN_START_M,					//開始時刻(分)
		SG_UNLOCK_CARD_SCHED_SUN_END_H,						//終了時刻(時)
		SG_UNLOCK_CARD_SCHED_SUN_END_M,						//終了時刻(分)

		SG_UNLOCK_CARD_SCHED_MON_KBN,						//アンロック区分
		SG_UNLOCK_CARD_SCHED_MON_START_H,					//開始時刻(時)
		SG_UNLOCK_CARD_SCHED_MON_START_M,					//開始時刻(分)
		SG_UNLOCK_CARD_SCHED_MON_END_H,						//終了時刻(時)
		SG_UNLOCK_CARD_SCHED_MON_END_M,						//終了時刻(分)

		SG_UNLOCK_CARD_SCHED_TUE_KBN,						//アンロック区分
		SG_UNLOCK_CARD_SCHED_TUE_START_H,					//開始時刻(時)
		SG_UNLOCK_CARD_SCHED_TUE_START_M,					//開始時刻(分)
		SG_UNLOCK_CARD_SCHED_TUE_END_H,						//終了時刻(時)
		SG_UNLOCK_CARD_SCHED_TUE_END_M,						//終了時刻(分)

		SG_UNLOCK_CARD_SCHED_WED_KBN,						//アンロック区分
		SG_UNLOCK_CARD_SCHED_WED_START_H,					//開始時刻(時)
		SG_UNLOCK_CARD_SCHED_WED_START_M,					//開始時刻(分)
		SG_UNLOCK_CARD_SCHED_WED_END_H,						//終了時刻(時)
		SG_UNLOCK_CARD_SCHED_WED_END_M,						//終了時刻(分)

		SG_UNLOCK_CARD_SCHED_THR_KBN,						//アンロック区分
		SG_UNLOCK_CARD_SCHED_THR_START_H,					//開始時刻(時)
		SG_UNLOCK_CARD_SCHED_THR_START_M,					//開始時刻(分)
		SG_UNLOCK_CARD_SCHED_THR_END_H,						//終了時刻(時)
		SG_UNLOCK_CARD_SCHED_THR_END_M,						//終了時刻(分)

		SG_UNLOCK_CARD_SCHED_FRI_KBN,						//アンロック区分
		SG_UNLOCK_CARD_SCHED_FRI_START_H,					//開始時刻(時)
		SG_UNLOCK_CARD_SCHED_FRI_START_M,					//開始時刻(分)
		SG_UNLOCK_CARD_SCHED_FRI_END_H,						//終了時刻(時)
		SG_UNLOCK_CARD_SCHED_FRI_END_M,						//終了時刻(分)

		SG_UNLOCK_CARD_SCHED_SAT_KBN,						//アンロック区分
		SG_UNLOCK_CARD_SCHED_SAT_START_H,					//開始時刻(時)
		SG_UNLOCK_CARD_SCHED_SAT_START_M,					//開始時刻(分)
		SG_UNLOCK_CARD_SCHED_SAT_END_H,						//終了時刻(時)
		SG_UNLOCK_CARD_SCHED_SAT_END_M,						//終了時刻(分)

		/// <summary>
		/// Template for the 16 individual entries; CreateIndividualSchedCol uses offsets from this
		/// kind member (+1 date, +2 and +4 hours, +3 and +5 minutes) and removes these six template
		/// columns once the copies exist.
		/// </summary>
		SG_UNLOCK_CARD_INDIVIDUAL_SCHED_KBN,				//アンロック区分
		SG_UNLOCK_CARD_INDIVIDUAL_SCHED_DATE,				//日付
		SG_UNLOCK_CARD_INDIVIDUAL_SCHED_START_H,			//開始時刻(時)
		SG_UNLOCK_CARD_INDIVIDUAL_SCHED_START_M,			//開始時刻(分)
		SG_UNLOCK_CARD_INDIVIDUAL_SCHED_END_H,				//終了時刻(時)
		SG_UNLOCK_CARD_INDIVIDUAL_SCHED_END_M,				//終了時刻(分)
	}

		/// <summary>フィルタパネル部名前
		/// </summary>
		private enum _ETouTermPartsComboBoxIndex
		{
			/// <summary>棟名Index
			/// </summary>
			TouNo = 0,

			/// <summary>学期名
			/// </summary>
			TermId,

			/// <summary>スケジュール表示期間開始
			/// </summary>
			SchStart,

			/// <summary>スケジュール表示期間終了
			/// </summary>
			SchEnd,

			/// <summary>飛び先
			/// </summary>
			Jump
		}


	// アンロック設定区分
	private enum _EUnlockCardSchedKbn
	{
	    /// <summary>
	    /// NoSetting is dropped from the weekday kind lists in CreateWeekSchedCol, so only
	    /// individual kind cells can hold 0; DoSave and _HasInputErr skip individual entries whose
	    /// kind is 0.
	    /// </summary>
	    NoSetting = 0,                  // 設定なし
	    AlwayUnlock = 1,                // 常時アンロック
	    NotAlwayUnlock = 2,             // 非アンロック
	    /// <summary>
	    /// Only this kind makes time cells meaningful: for every other kind the time cells are
	    /// colored uneditable, are not saved from the grid, and the entry counts as the whole day
	    /// in overlap checks.
	    /// </summary>
	    UnlockTimeDesignation = 3       // 時刻指定アンロック
	}


    #endregion

    #region private変数

    /// <summary>
    /// Terms filtered on TERM_KBN in _DataLoad; the Tou combobox handler builds the term choices
    /// from this list.
    /// </summary>
    private List<M_TERM> _sgList = null;                                            	// 学期リスト
		/// <summary>
		/// Cards of every term; _GridDataSetup picks the displayed term by TERM_ID, while
		/// _OnUnlockCardKbnChanged and DoSave look records up by UNLOCK_CARD_SCHED_ID as the stored
		/// state to compare against or clone.
		/// </summary>
		private List<T_UNLOCK_CARD> _unlockCardList = null;								// カードアンロックスケジュール
        /// <summary>
        /// Weekly time ranges of every card, matched by card ID, DAY_KBN and RANGE_KBN 1 to 3;
        /// DoSave reloads this after writing.
        /// </summary>
        private List<T_WEEKLY_SET_TIME_UNLOCK_CARD> _weeklySetTimeUnlockCardList = null; // カードアンロックスケジュール-曜日毎時刻設定
        /// <summary>
        /// Individual entries of every card, matched by card ID and RANGE_KBN 1 to 16; also
        /// reloaded after a save.
        /// </summary>
        private List<T_INDIVIDUAL_UNLOCK_CARD> _individualUnlockCardList = null;        // カードアンロックスケジュール-個別スケジュール
		/// <summary>
		/// Stays 0 until a term is applied through _ChangeTerm; _GridReSetup refills rows only when
		/// it is above 0.
		/// </summary>
		private long _dispTermId;														// 表示学期id

        // 曜日時刻設定帳票列表示に使用する表示順インデックス
        private int _weeklyDispNoFromIndex;                             // 表示順初期値
        /// <summary>
        /// Copy numbers outside From to To get width 0 in CreateWeekSchedCol, so the columns exist
        /// but are hidden; e.g. From 1 and To 2 hides every _3 time column.
        /// </summary>
        private int _weeklyDispNoToIndex = 0;                           // 表示順終了値

        // 個別スケジュール帳票列表示に使用する表示順インデックス
        private int _individualDispNoFromIndex;                             // 表示順初期値
        /// <summary>
        /// Same hiding rule for the 16 individual copies; the values come from
        /// MainDataList.SchedData, which filter button 2 changes.
        /// </summary>
        private int _individualDispNoToIndex = 0;                           // 表示順終了値

        /// <summary>
        /// Maps a day name such as "MON" to its ordinal for each day flagged true in
        /// CardUnlockWeekly; rebuilt on every _GridSetup, and the loops that read, check or save
        /// day cells iterate it, so disabled days are left alone.
        /// </summary>
        private Dictionary<string, int> _dayOfTheWeekDic = null;                        // 曜日リスト

		/// <summary>
		/// Created in _SelectPanelParamInit; its combobox and button events drive term loading,
		/// column jumping, schedule dialog and range changes.
		/// </summary>
		private SupportTool.Ixg.Controls.IxgSelectPanelPartsCardUnlockSchedule _filter;	// フィルタパネル

		// フィルタパネル飛び先項目セレクトボックス
		private Dictionary<int, string> _cmbJumpKeyName = null;
		// フィルタパネル飛び先項目セレクトボックスデフォルトインデックス
		private int _cmbBoxJumpDefaulutSelectedIndex = 0;

		#endregion


		#region 【●●】


		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ListCardUnlockSchedule(SQLiteConnection sqlConn) : base()
		{
			// Any failure during setup is logged and shown in a message box, so the constructor
			// returns normally even when setup failed part way.
			try
			{
				//初期化
				InitializeComponent();
				this.FontInit();

				// The four lists are loaded before the grid and filter panel are built, so term
				// handling and later row filling have data to work from.
				_DataLoad(sqlConn);

				// Suspends grid redraw for the whole column rebuild; the finally block ends it.
				this.gdBase.BeginUpdate();

				//グリッドのセットアップ
				this._GridSetup();

				// 情報パネルセットアップ
				this._SelectPanelParamInit();

				// グリッド用データソースセットアップ完了処理
				Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate> _cellUpdateDic = new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate>();
				// Column indexes are looked up by name only after _GridSetup has finished
				// inserting and removing columns, since those changes shift indexes.
				foreach (var keyValue in _dayOfTheWeekDic)
				{
				    // Each enabled weekday KBN column is wired to _OnUnlockCardKbnChanged, which
				    // recolors the whole row after its kind changes.
				    _cellUpdateDic.Add(this.gdBase.Cols[this.GetKeyName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_KBN, keyValue.Key)].Index, new IxgC1FlexGrid.CellUpdateDelegate(this._OnUnlockCardKbnChanged));
				}

				// The bound 16 matches the number of individual copies made in
				// CreateIndividualSchedCol; the same 16 appears in _GridDataSetup,
				// _OnUnlockCardKbnChanged, DoSave and _HasInputErr, so all must change together.
				for (int keyIndex = _DISP_NO_MIN_INDEX; keyIndex <= 16; keyIndex++)
				{
				    _cellUpdateDic.Add(this.gdBase.Cols[this.GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_KBN, keyIndex)].Index, new IxgC1FlexGrid.CellUpdateDelegate(this._OnUnlockCardKbnChanged));
				}

			    // Hands the column-index-to-handler map over with the grid; _GridReSetup builds
			    // the map again after a rebuild because the stored indexes would no longer match
			    // the columns.
			    this._GridSetupComplete(this.gdBase, null, _cellUpdateDic);

                // 編集要確認アイコン１
                this._CautionListSet(new string[] { SupportTool.Commons.SSConstLanguage.LanguageData.Get("SG_LBL_UNLOCK_SCHEDULE_REFLECT_SETTING"),
                                                    SupportTool.Commons.SSConstLanguage.LanguageData.Get("SG_LBL_CARD_SCHEDULE_PRIORITY") });
                }
            catch (Exception ex)
			{
				// The error is written to the log and also shown to the user; nothing is rethrown.
				DravoDex.Net.Application.AppCommon.Logger.Error(ex, ex.Message);
				SSCommon.MessageError(ex.Message);
			}
			finally
			{
				// Runs even after a failure so the BeginUpdate above is balanced.
				this.gdBase.EndUpdate();
			}
		}

		/// <summary>
		/// データ抽出
		/// </summary>
		/// <param name="sqlConn">SQLiteコネクション</param>
		private void _DataLoad(SQLiteConnection sqlConn)
		{
			// 学期情報データ取得
			this._sgList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, string.Format("{0} IN ({1})",nameof(M_TERM.TERM_KBN), (int)QuaviLin.IxgConsts.EDeviceKbn.IxgDm7));

            // カードアンロックスケジュールデータ取得
            this._unlockCardList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_UNLOCK_CARD>(sqlConn);

            // カードアンロックスケジュール-曜日毎時刻設定データ取得
		    this._weeklySetTimeUnlockCardList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_WEEKLY_SET_TIME_UNLOCK_CARD>(sqlConn);

            // カードアンロックスケジュール-個別スケジュールデータ取得
		    this._individualUnlockCardList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_INDIVIDUAL_UNLOCK_CARD>(sqlConn);
		}

		/// <summary>
		///  グリッドのセットアップ
		/// </summary>
		private void _GridSetup()
		{
			// 行列constで作った定数からグリッド作成
			this.gdBase.RowsColsSetup(Enum.GetNames(typeof(_EField)));
			// 共通コンボボックス選択項目
			Dictionary<string, string> _hourPeriod = new Dictionary<string, string>();
			// Both key and text are the same string, so hour and minute cells hold the displayed
			// text, which DoSave later joins with ':' into a time.
			foreach (var time in ComboBoxItems.HourPeriod)
			{
				_hourPeriod.Add(time.ToString(), time.ToString());
			}

			Dictionary<string, string> _minutePeriod = new Dictionary<string, string>();
			foreach (var time in ComboBoxItems.MinutePeriod)
			{
				_minutePeriod.Add(time.ToString(), time.ToString());
			}
			// 表示順を取得
		    _weeklyDispNoFromIndex = MainDataList.SchedData.CardUnlockWeeklyStart;
		    // These ranges come from shared MainDataList.SchedData, so a range changed by filter
		    // button 2 takes effect the next time this method runs.
		    _weeklyDispNoToIndex = MainDataList.SchedData.CardUnlockWeeklyEnd;

            _individualDispNoFromIndex = MainDataList.SchedData.CardUnlockIndiStart;
		    _individualDispNoToIndex = MainDataList.SchedData.CardUnlockIndiEnd;

            // 設定値チェックで存在データリスト
            _dayOfTheWeekDic = new Dictionary<string, int>();
			// Days with a false flag are left out; e.g. flags 0 false and 1 true give "MON" mapped
			// to 1 and no "SUN" entry.
			foreach (var kvp in MainDataList.SchedData.CardUnlockWeekly)
			{
				if (kvp.Value)
				{
					// Enum.GetName turns the day key into its name; a key outside 0 to 6 would
					// give null, and Dictionary.Add throws on a null key.
					_dayOfTheWeekDic.Add(Enum.GetName(typeof(_EDayOfTheWeek), kvp.Key), kvp.Key);
				}
			}
			
			// 列追加作成
			CreateWeekSchedCol(_hourPeriod, _minutePeriod);
			CreateIndividualSchedCol(_hourPeriod, _minutePeriod);
		}


		/// <summary>
		/// 【カードアンロックスケジュール】曜日時刻設定フィールド作成処理
		/// </summary>
		private void CreateWeekSchedCol(Dictionary<string, string> _hourPeriod, Dictionary<string, string> _minutePeriod)
		{
		    // Runs only for enabled days; the loop at the end of the method removes what disabled
		    // days leave behind.
		    foreach (var keyValue in _dayOfTheWeekDic)
		    {
				#region アンロック区分作成

				// The day's KBN column, e.g. SG_UNLOCK_CARD_SCHED_TUE_KBN, keeps its template name
				// without a number suffix.
				Column unlockCardKbnCol = this.gdBase.Cols[GetKeyName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_KBN, keyValue.Key)];

				// Kind list from CMB_UNLOCK_CARD_KBN with keys parsed to int and NoSetting (0)
				// dropped, so a weekday kind cannot be chosen as 0 in the grid; a non-numeric key
				// would make int.Parse throw.
				this.gdBase.ColumnDataMapSet(unlockCardKbnCol, ComboBoxItems.Get("CMB_UNLOCK_CARD_KBN").Where(x => int.Parse(x.Key) != (int)_EUnlockCardSchedKbn.NoSetting).ToDictionary(x => int.Parse(x.Key), y => y.Value), true);

				#endregion

				#region 時刻設定作成

				// Three numbered copies of the four time columns; the 3 here matches the 1 to 3
				// loops in _OnUnlockCardKbnChanged, DoSave and _HasInputErr and the
				// _SCHED_TIME_COL_NUM * 3 span used there.
				for (int keyIndex = _DISP_NO_MIN_INDEX; keyIndex <= 3; keyIndex++)
                {

                    // Copy n goes right after the END_M column of copy n-1, or of the template for
                    // n = 1, so the copies end up in order 1, 2, 3 after the template.
                    int colIndex = GetAddColIndex(keyValue.Key, keyIndex);

                    for (int fieldIndex = (int)_EField.SG_UNLOCK_CARD_SCHED_SUN_START_H; fieldIndex <= (int)_EField.SG_UNLOCK_CARD_SCHED_SUN_END_M; fieldIndex++)
                    {
                        // Inserting at colIndex and then moving colIndex one right places the four
                        // new columns in enum order: START_H, START_M, END_H, END_M.
                        Column newColumn = this.gdBase.Cols.Insert(colIndex);

						// The new column first takes the template's day name, e.g.
						// SG_UNLOCK_CARD_SCHED_MON_START_H, and ChangeColName below adds the
						// suffix; until then two columns carry the same name.
						SupportTool.Controls.IxC1FlexGridExtensions.IxColumnInit(this.gdBase, newColumn, this.GetKeyName(fieldIndex, keyValue.Key), false);

                        // Hour fields get the hour list and minute fields the minute list;
                        // fieldIndex only runs over the four SUN time ordinals, so every value
                        // hits one of the cases.
                        switch (fieldIndex)
                        {
                            case (int)_EField.SG_UNLOCK_CARD_SCHED_SUN_START_H:
                            case (int)_EField.SG_UNLOCK_CARD_SCHED_SUN_END_H:
                                this.gdBase.ColumnDataMapSet(newColumn, _hourPeriod, true);
                                break;
                            case (int)_EField.SG_UNLOCK_CARD_SCHED_SUN_START_M:
                            case (int)_EField.SG_UNLOCK_CARD_SCHED_SUN_END_M:
                                this.gdBase.ColumnDataMapSet(newColumn, _minutePeriod, true);
                                break;

                        }

                        // e.g. SG_UNLOCK_CARD_SCHED_WED_END_M becomes
                        // SG_UNLOCK_CARD_SCHED_WED_END_M_2 for copy 2, the exact name that
                        // GetAddColIndex and GetColName build later.
                        this.ChangeColName(keyIndex, newColumn.Index);

                        // Appends "01" to "03" to the header text in title row 3, so the three
                        // copies are told apart in the header.
                        this.ChangeColTitle(keyIndex.ToString("00"), 3, newColumn.Index);
                        // Hidden rather than removed, so name lookups for every copy keep working
                        // whatever range is shown.
                        if (keyIndex < _weeklyDispNoFromIndex || keyIndex > _weeklyDispNoToIndex)
                        {
                            newColumn.Width = 0;
                        }

                        colIndex = colIndex + 1;
                    }
                }

				#endregion
			}


			// Runs over all seven names: each day loses its four unnumbered template time columns,
			// and a disabled day also loses its KBN column, so an enabled day ends as its KBN
			// column followed by twelve adjacent time columns.
			foreach (var dayName in Enum.GetNames(typeof(_EDayOfTheWeek)))
			{
				if (!_dayOfTheWeekDic.ContainsKey(dayName))
				{
					// 存在しない曜日のアンロック設定を削除
					this.gdBase.Cols.Remove(this.gdBase.Cols[this.GetKeyName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_KBN, dayName)].Index);
				}
				// 曜日時刻設定を削除
				this.gdBase.Cols.RemoveRange(this.gdBase.Cols[this.GetKeyName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_START_H, dayName)].Index, _SCHED_TIME_COL_NUM);
			}
		}

        /// <summary>
        /// 【カードアンロックスケジュール】個別スケジュールフィールド作成処理
        /// </summary>
        private void CreateIndividualSchedCol(Dictionary<string, string> _hourPeriod, Dictionary<string, string> _minutePeriod)
        {
            // 個別スケジュール最初列
            int firstIndividualindex = this.gdBase.Cols[System.Enum.GetName(typeof(_EField), _EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_KBN)].Index;

            // Sixteen copies of the six template columns are inserted in front of the template,
            // which keeps moving right; e.g. with the template kind at index t, copy 1 takes t to
            // t+5 and copy 2 takes t+6 to t+11.
            for (int keyIndex = _DISP_NO_MIN_INDEX; keyIndex <= 16; keyIndex++)
            {
                for (int fieldIndex = (int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_KBN; fieldIndex <= (int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_END_M; fieldIndex++)
                {
                    // Post-increment inserts at the current slot and moves the slot one right, so
                    // the six fields keep enum order within each copy.
                    Column newColumn = this.gdBase.Cols.Insert(firstIndividualindex++);
                    // Named after the template field and then given the copy number, e.g.
                    // SG_UNLOCK_CARD_INDIVIDUAL_SCHED_DATE_7.
                    SupportTool.Controls.IxC1FlexGridExtensions.IxColumnInit(this.gdBase, newColumn, System.Enum.GetName(typeof(_EField), fieldIndex), false);
                    ChangeColName(keyIndex, newColumn.Index);

                    // Header text in title row 3 gets the two-digit copy number appended, as for
                    // the weekday copies.
                    ChangeColTitle(keyIndex.ToString("00"), 3, newColumn.Index);  // No行表示
                    switch (fieldIndex)
                    {
                        // Unlike weekday kinds, individual kinds keep NoSetting (0), which marks
                        // an unused entry.
                        case (int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_KBN:
                            this.gdBase.ColumnDataMapSet(newColumn, ComboBoxItems.Get("CMB_UNLOCK_CARD_KBN").ToDictionary(x => int.Parse(x.Key), y => y.Value), true);

                            //■アンロック区分
                            if (!MainDataList.InputStyle.ContainsKey(newColumn.Name))
                            {
                                // Each copy's kind column gets the template kind column's
                                // InputStyle entry under its own name, added only when missing,
                                // since MainDataList.InputStyle is shared and this method runs on
                                // every rebuild.
                                InputStyleList iPermitUseLimitList;
                                MainDataList.InputStyle.TryGetValue(System.Enum.GetName(typeof(_EField), (int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_KBN), out iPermitUseLimitList);
                                MainDataList.InputStyle.Add(newColumn.Name, iPermitUseLimitList);
                            }

                            break;
                        // Offsets +2 and +4 from the kind ordinal are START_H and END_H; the date
                        // column (+1) gets no list.
                        case (int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_KBN + 2:
                        case (int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_KBN + 4:
                            this.gdBase.ColumnDataMapSet(newColumn, _hourPeriod, true);

                            break;
                        // Offsets +3 and +5 are START_M and END_M, which get the minute list.
                        case (int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_KBN + 3:
                        case (int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_KBN + 5:
                            this.gdBase.ColumnDataMapSet(newColumn, _minutePeriod, true);

                            break;
                    }

                    // Copies outside the individual display range are hidden by zero width but
                    // stay addressable by name.
                    if (keyIndex < _individualDispNoFromIndex || keyIndex > _individualDispNoToIndex)
                    {
                        newColumn.Width = 0;
                    }
                }
            }

            //個別スケジュールの雛形を削除する
            this.gdBase.Cols.RemoveRange(this.gdBase.Cols[System.Enum.GetName(typeof(_EField), _EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_KBN)].Index, _INDIVIDUAL_SCHED_COL_NUM);
        }

        /// <summary>
        /// 【曜日設定スケジュール】列挿入位置取得処理
        /// </summary>
        /// <param name="dayOfTheWeek">曜日</param>
        /// <param name="dispNoIndex">表示順</param>
        /// <returns></returns>
        private int GetAddColIndex(string dayOfTheWeek, int dispNoIndex)
        {
            // Names the END_M column just before copy dispNoIndex: the unsuffixed template for 1,
            // otherwise the previous copy; e.g. ("MON", 3) looks up
            // SG_UNLOCK_CARD_SCHED_MON_END_M_2.
            string strColName = GetKeyName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_END_M, dayOfTheWeek);

            if (dispNoIndex > _DISP_NO_MIN_INDEX)
            {
                strColName = strColName + '_' + (dispNoIndex -1).ToString();
            }

            // The insert position is one past that column, so the copy it names must already
            // exist; copies have to be built in ascending order.
            return (this.gdBase.Cols[strColName].Index + 1);
        }

		/// <summary>
		/// 列名称作成
		/// </summary>
		/// <param name="colIndex">列Index(_EField)</param>
		/// <param name="dayOfTheWeek">曜日</param>
		/// <returns>作成した列名称</returns>
		private string GetKeyName(int colIndex, string dayOfTheWeek)
		{
			// Replaces SUN in the member name with the given day name, e.g.
			// (SG_UNLOCK_CARD_SCHED_SUN_KBN, "FRI") gives SG_UNLOCK_CARD_SCHED_FRI_KBN; names
			// without SUN come back unchanged.
			return Enum.GetName(typeof(_EField), colIndex).Replace(Enum.GetName(typeof(_EDayOfTheWeek), _EDayOfTheWeek.SUN), dayOfTheWeek);
		}

        /// <summary>
        /// 列名称変更(列名 + '_' + 表示順)
        /// </summary>
        /// <param name="dispNoIndex">表示順</param>
        /// <param name="colIndex">列Index</param>
        private void ChangeColName(int dispNoIndex, int colIndex)
        {
            Column col = this.gdBase.Cols[colIndex];

            // e.g. copy 2 turns X into X_2; called once per column, since a second call would add
            // another suffix.
            col.Name = col.Name + '_' + dispNoIndex.ToString();
        }

        /// <summary>
        /// 【曜日設定スケジュール】列タイトル変更
        /// </summary>
        /// <param name="dispNoIndex">表示順</param>
        /// <param name="titleRow">タイトル行数</param>
        /// <param name="colIndex">列Index</param>
        private void ChangeColTitle(string dispNoIndex, int titleRow, int colIndex)
        {
            Column col = this.gdBase.Cols[colIndex];
            // Appends to the existing header text instead of replacing it, so the template title
            // stays as the prefix.
            this.gdBase.SetData(titleRow, col.Index, this.gdBase.GetData(titleRow, col.Index) + dispNoIndex);
        }

        /// <summary>
        /// 列名称作成
        /// </summary>
        /// <param name="colIndex">列Index</param>
        /// <param name="dayOfTheWeek">曜日</param>
        /// <param name="rangeKbn">時刻設定区分</param>
        /// <returns>作成した列名称(列名 + '_' + 曜日 + '_' + 時刻区分)</returns>
        private string GetColName(int colIndex, string dayOfTheWeek, int rangeKbn)
		{
			// e.g. (SG_UNLOCK_CARD_SCHED_SUN_START_M, "SAT", 3) gives
			// SG_UNLOCK_CARD_SCHED_SAT_START_M_3.
			return GetKeyName(colIndex, dayOfTheWeek) + '_' + rangeKbn;
		}

		/// <summary>
		/// 列名称作成
		/// </summary>
		/// <param name="colIndex">列Index</param>
		/// <param name="rangeKbn">表示順</param>
		/// <returns>作成した列名称(列名 + '_' + 表示順)</returns>
		private string GetColName(int colIndex, int rangeKbn)
		{
			// e.g. (SG_UNLOCK_CARD_INDIVIDUAL_SCHED_END_H, 12) gives
			// SG_UNLOCK_CARD_INDIVIDUAL_SCHED_END_H_12; no day replacement is done.
			return Enum.GetName(typeof(_EField), colIndex) + '_' + rangeKbn;
		}

		/// <summary>
		/// 情報パネルセットアップ
		/// </summary>
		private void _SelectPanelParamInit()
		{
			// The jump list is filled before the event handlers are attached, so setting its
			// default value here does not reach _Filter_OnComboBoxSelectedValueChanging.
			this._filter = new IxgSelectPanelPartsCardUnlockSchedule();

			// フィルタパネル飛び先コンボボックスセットアップ処理
			_SetCmbBoxJump();

			// 値変更時アクション
			this._filter.ComboBoxSelectedValueChanging += new IxgSelectPanelPartsBase.ComboBoxSelectedValueChangingDelegate(this._Filter_OnComboBoxSelectedValueChanging);
			// ボタンアクション
			this._filter.ButtonClick += new IxgSelectPanelPartsBase.ButtonClickDelegate(this._Filter_OnButtonClick);

			// フィルタパネル追加
			this.SelectPanelPartsList = new List<IxgSelectPanelPartsBase> { this._filter };
		}

        /// <summary>
        /// フィルタパネル飛び先コンボボックスセットアップ処理
        /// </summary>
        private void _SetCmbBoxJump()
        {
            // 作成リスト初期化
            _cmbJumpKeyName = new Dictionary<int, string>();

            // Key numbers run from 0: the name column, then each enabled day in DayOfTheWeek2
            // order, then individual entry 1; e.g. with only MON and WED enabled, 0 is the name, 1
            // MON, 2 WED and 3 the first individual kind.
            Dictionary<string, string> jumpList = new Dictionary<string, string>();
            int cmbKeyNum = 0;
            //カードアンロックスケジュール名称を挿入
            _cmbJumpKeyName.Add(cmbKeyNum, "SG_UNLOCK_CARD_SCHED_NM");
            // The item text is the header text in row 2 of the target column; reading by the NM
            // ordinal relies on that column's fixed position.
            jumpList.Add(cmbKeyNum.ToString(), this.gdBase.GetData(2, (int)_EField.SG_UNLOCK_CARD_SCHED_NM).ToString());

            //曜日項目の飛び先コンボボックス作成
            foreach (var k in ComboBoxItems.DayOfTheWeek2.Keys)
            {
                // Days are checked against CardUnlockWeekly directly rather than _dayOfTheWeekDic;
                // a day missing from that map or set false gets no item.
                int dayOfTheWeek = SSCommon.TryParseInt32(k);
                if (MainDataList.SchedData.CardUnlockWeekly.ContainsKey(dayOfTheWeek) && MainDataList.SchedData.CardUnlockWeekly[dayOfTheWeek])
                {
                    cmbKeyNum++;
                    // Stores the day's KBN column name, so a jump lands on the first column of
                    // that day's block.
                    _cmbJumpKeyName.Add(cmbKeyNum, GetKeyName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_KBN, Enum.GetName(typeof(_EDayOfTheWeek), dayOfTheWeek)));
                    jumpList.Add(cmbKeyNum.ToString(), ComboBoxItems.DayOfTheWeek2[k]);
                }
            }

            ++cmbKeyNum;
            // SG_UNLOCK_CARD_INDIVIDUAL_SCHED_KBN_1, the first column of the individual copies.
            string individualFirstColName = GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_KBN, _DISP_NO_MIN_INDEX);
            // 個別スケジュール飛び先コンボボックス作成
            _cmbJumpKeyName.Add(cmbKeyNum, individualFirstColName);
            // Its text is again read from header row 2 of that column, by name this time.
            jumpList.Add(cmbKeyNum.ToString(), this.gdBase.GetData(2, individualFirstColName).ToString());

            // コンボボックス追加
            this._filter.ComboBoxDataSourceSet((int)_ETouTermPartsComboBoxIndex.Jump, jumpList);
            // Selects key 0, the name column, as the default jump target.
            this._filter.ComboBoxValueSet((int)_ETouTermPartsComboBoxIndex.Jump, _cmbBoxJumpDefaulutSelectedIndex.ToString());
        }

        /// <summary>
        /// フィルタパネル値変更処理
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="index">フィルタパネル上のコンボボックスIndex</param>
        /// <param name="cancel">キャンセルフラグ</param>
        /// <param name="oldValue">変更前の値</param>
        /// <param name="newValue">変更後の値</param>
        private void _Filter_OnComboBoxSelectedValueChanging(object sender, int index, ref bool cancel, string oldValue, string newValue)
		{
			// Errors are logged and shown; cancel is never assigned, so the change goes through in
			// every case.
			try
			{
				switch (index)
				{
					// 棟選択
					case (int)_ETouTermPartsComboBoxIndex.TouNo:
						// Wraps each term with its ROOM_ID; the term combobox then lists terms
						// whose Tou.TOU_ID text equals the new value, sorted by TERM_NO_CD, keyed
						// by TERM_ID with text TERM_NO_CD and TERM_NM joined by '/', and a
						// repeated TERM_ID would make ToDictionary throw into the catch.
						List<TouRoomJoinInfo<M_TERM>> touRoomList = this._sgList.Aggregate(new List<TouRoomJoinInfo<M_TERM>>(), (list, x) =>
						{
							list.Add(new TouRoomJoinInfo<M_TERM>(x, x.ROOM_ID));
							return list;
						}).ToList();

						// 学期選択
						this._filter.ComboBoxDataSourceSet((int)_ETouTermPartsComboBoxIndex.TermId, touRoomList.Where(x => x.Tou.TOU_ID.ToString() == newValue).OrderBy(x => x.Data.TERM_NO_CD).ToDictionary(x => x.Data.TERM_ID.ToString(), x => x.Data.TERM_NO_CD + "/" + x.Data.TERM_NM));
						this._filter.ReArrange();

						break;
					// 自動飛先コンボボックス選択
					case (int)_ETouTermPartsComboBoxIndex.Jump:
						// Reads the selected key from the panel and maps it to a column name; an
						// unknown key just returns without scrolling.
						int selectIndex = SSCommon.TryParseInt32(this._filter.ComboBoxValueGet(index));
						if (!_cmbJumpKeyName.ContainsKey(selectIndex)) return;
						string key = _cmbJumpKeyName[selectIndex];
						// Scrolls horizontally so the target column becomes the leftmost visible
						// one.
						gdBase.LeftCol = gdBase.Cols[key].Index;
						break;

					default:
						break;
				}
			}
			catch (Exception ex)
			{
				DravoDex.Net.Application.AppCommon.Logger.Error(ex, ex.Message);
				SSCommon.MessageError(ex.Message);
				return;
			}
		}
		/// <summary>
		/// フィルパネルボタン押下処理
		/// </summary>
		/// <param name="sender">イベント発行者</param>
		/// <param name="index">フィルタパネル上のボタンIndex</param>
		private void _Filter_OnButtonClick(object sender, int index)
		{
			// The connection opened here serves whichever button path runs and is closed in
			// finally, including after the early returns.
			SQLiteConnection sqlConn = null;
			try
			{
				sqlConn = SupportTool.Sql.SQLCommon.ROpenDataBese();

				// ボタンインデックス
				switch (index)
				{
					// フィルタ確定ボタン押下イベント
					case 0:
						// 棟選択コンボボックス選択チェック
						string touValue = this._filter.ComboBoxValueGet((int)_ETouTermPartsComboBoxIndex.TouNo);
						// Both a Tou and a term must be chosen; otherwise a warning is shown and
						// no rows are loaded.
						if (String.IsNullOrEmpty(touValue))
						{
							SSCommon.MessageWarning(SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_WAR_TOU_NO_NOT_SELECT"));
							return;
						}
						// 学期選択コンボボックス選択チェック
						string termValue = this._filter.ComboBoxValueGet((int)_ETouTermPartsComboBoxIndex.TermId);
						if (String.IsNullOrEmpty(termValue))
						{
							SSCommon.MessageWarning(SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_WAR_TERM_NO_NOT_SELECT"));
							return;
						}

						// termValue is the TERM_ID key set by the Tou handler's term list.
						this._ChangeTerm(sqlConn, termValue);
						break;
					// スケジュール選択ボタン押下処理
					case 1:
						// Detaching the changing handler keeps combobox updates made on the dialog
						// path, such as _SetCmbBoxJump resetting the jump selection, from reaching
						// the handler; it is attached again afterwards.
						this._filter.ComboBoxSelectedValueChanging -= new IxgSelectPanelPartsBase.ComboBoxSelectedValueChangingDelegate(this._Filter_OnComboBoxSelectedValueChanging);
						this._ScheduleSelectDialogShow(sqlConn);
						this._filter.ComboBoxSelectedValueChanging += new IxgSelectPanelPartsBase.ComboBoxSelectedValueChangingDelegate(this._Filter_OnComboBoxSelectedValueChanging);
						break;
					// スケジュール表示期間変更ボタン押下処理
					case 2:
						// Reads the combobox texts, not values, as numbers; e.g. start 3 and end 8
						// shows individual copies 3 to 8 and hides the rest.
						int scheduleStart = SSCommon.TryParseInt32(this._filter.ComboBoxTextGet((int)_ETouTermPartsComboBoxIndex.SchStart));
						int scheduleEnd = SSCommon.TryParseInt32(this._filter.ComboBoxTextGet((int)_ETouTermPartsComboBoxIndex.SchEnd));

						// start above end is refused with a range warning; equal values show a
						// single copy.
						if (scheduleStart > scheduleEnd)
						{
							SSCommon.MessageWarning(MessageCommon.MsgComErrRange);
							return;
						}

					    // Stored in shared MainDataList.SchedData, which _GridSetup reads during
					    // the rebuild below.
					    MainDataList.SchedData.CardUnlockIndiStart = scheduleStart;
					    MainDataList.SchedData.CardUnlockIndiEnd = scheduleEnd;
					    // Rebuilds columns and refills rows through _GridReSetup so the new widths
					    // apply; the lambda uses the outer connection, not its own parameter.
					    _IxgGridDisplaySwitching(sqlConn, sql =>
					    {
					        this._GridReSetup(sqlConn);

					    });
						break;
					default:
						break;
				}
			}
			catch (Exception ex)
			{
				DravoDex.Net.Application.AppCommon.Logger.Error(ex, ex.Message);
				SSCommon.MessageError(ex.Message);
				return;
			}
			finally
			{
				SupportTool.Sql.SQLCommon.CloseDataBese(ref sqlConn);
			}
		}

        /// <summary>
        /// グリッドデータ表示作成
        /// </summary>
        private void _GridDataSetup()
        {
            Row editRow;
            // 選択学期の情報
            var unlockCard = this._unlockCardList.Where(x => x.TERM_ID == this._dispTermId);

            #region データ入力

            // Adds 64 rows, one per schedule number, and expects a card record for every number in
            // the displayed term, since the record's fields are read directly below.
            for (var cardSchedNo = 1; cardSchedNo <= _UNLOCK_CARD_SCHED_NO_MAX; cardSchedNo++)
            {
                editRow = this.gdBase.Rows.Add();
                editRow[(int)_EField.SG_UNLOCK_CARD_SCHED_NO] = cardSchedNo;

                // カード時間指定情報(表示用)を取得
                var unlockCardData = unlockCard.FirstOrDefault(x => x.UNLOCK_CARD_SCHED_NO == cardSchedNo);

                editRow[(int)_EField.SG_UNLOCK_CARD_SCHED_ID]   = unlockCardData.UNLOCK_CARD_SCHED_ID;
                editRow[(int)_EField.SG_UNLOCK_CARD_SCHED_NM]   = unlockCardData.UNLOCK_CARD_SCHED_NM;

                #region 曜日カード表示
                // One kind cell per enabled day, read by reflection; "UNLOCK_CARD_SUN_KBN" with
                // SUN replaced by WED names the UNLOCK_CARD_WED_KBN property.
                foreach (KeyValuePair<string, int> keyValue in this._dayOfTheWeekDic)
                {
		            this.gdBase.SetData(editRow.Index, this.gdBase.Cols[GetKeyName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_KBN, keyValue.Key)].Index, typeof(T_UNLOCK_CARD).GetProperty("UNLOCK_CARD_SUN_KBN".Replace(Enum.GetName(typeof(_EDayOfTheWeek), _EDayOfTheWeek.SUN), keyValue.Key)).GetValue(unlockCardData));
		        }

                // 該当カード時間設定を取得
                List<T_WEEKLY_SET_TIME_UNLOCK_CARD> weeklySetTime = this._weeklySetTimeUnlockCardList.Where(x => x.UNLOCK_CARD_SCHED_ID == unlockCardData.UNLOCK_CARD_SCHED_ID && _dayOfTheWeekDic.ContainsValue(x.DAY_KBN)).ToList();
		        // Only this card's ranges on enabled days are placed; each goes into the copy
		        // numbered by its RANGE_KBN, so that value must be 1 to 3 for the column lookup to
		        // find a column.
		        foreach (T_WEEKLY_SET_TIME_UNLOCK_CARD weeklySetTimeData in weeklySetTime)
		        {
		            // 設定カード時間設定情報を曜日、先頭から表示
		            string keyName = Enum.GetName(typeof(_EDayOfTheWeek), weeklySetTimeData.DAY_KBN);

		            // TimeDivide splits the stored time text at ':'; part 0 goes to the hour cell
		            // and part 1 to the minute cell.
		            this.gdBase.SetData(editRow.Index, this.gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_START_H, keyName, weeklySetTimeData.RANGE_KBN)].Index, TimeDivide(weeklySetTimeData.START_TIME, 0));
		            this.gdBase.SetData(editRow.Index, this.gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_START_M, keyName, weeklySetTimeData.RANGE_KBN)].Index, TimeDivide(weeklySetTimeData.START_TIME, 1));
		            this.gdBase.SetData(editRow.Index, this.gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_END_H, keyName, weeklySetTimeData.RANGE_KBN)].Index, TimeDivide(weeklySetTimeData.END_TIME, 0));
		            this.gdBase.SetData(editRow.Index, this.gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_END_M, keyName, weeklySetTimeData.RANGE_KBN)].Index, TimeDivide(weeklySetTimeData.END_TIME, 1));
                }
		        #endregion

                #region 個別スケジュール表示
                // キーの個別情報を全走査, カードスケジュールidで絞る
                for (var dispNoIndex = _DISP_NO_MIN_INDEX; dispNoIndex <= 16; dispNoIndex++)
                {

                    // 表示順でデータの個別設定を取得
                    T_INDIVIDUAL_UNLOCK_CARD individualUnlockCard = this._individualUnlockCardList.FirstOrDefault(x => x.UNLOCK_CARD_SCHED_ID == unlockCardData.UNLOCK_CARD_SCHED_ID && x.RANGE_KBN == dispNoIndex)
                                                                    ?? new T_INDIVIDUAL_UNLOCK_CARD();

                    // A number without a stored entry uses an empty record, so its cells get that
                    // record's values and empty times.
                    this.gdBase.SetData(editRow.Index, this.gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_KBN, dispNoIndex)].Index, individualUnlockCard.UNLOCK_CARD_KBN);
                    this.gdBase.SetData(editRow.Index, this.gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_DATE, dispNoIndex)].Index, individualUnlockCard.DATE_TEXT);

                    this.gdBase.SetData(editRow.Index, this.gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_START_H, dispNoIndex)].Index, TimeDivide(individualUnlockCard.START_TIME, 0));
                    this.gdBase.SetData(editRow.Index, this.gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_START_M, dispNoIndex)].Index, TimeDivide(individualUnlockCard.START_TIME, 1));

                    this.gdBase.SetData(editRow.Index, this.gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_END_H, dispNoIndex)].Index, TimeDivide(individualUnlockCard.END_TIME, 0));
                    this.gdBase.SetData(editRow.Index, this.gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_END_M, dispNoIndex)].Index, TimeDivide(individualUnlockCard.END_TIME, 1));
                }

                // アンロック設定により値の修正あり
                _OnUnlockCardKbnChanged(editRow.Index);
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// 時刻設定分割処理
        /// </summary>
        /// <param name="time">時:分</param>
        /// <param name="count">0:時間 1:分</param>
        /// <returns></returns>
        private string TimeDivide(string time, int count)
        {
            // e.g. ("08:30", 1) gives "30" and ("08:30", 0) gives "08"; null or empty input gives
            // an empty string.
            string retVal = string.Empty;

            // データ時刻設定の表示を分割
            if (!string.IsNullOrEmpty(time))
            {
                retVal = time.Split(':')[count];
            }

            return retVal;
        }


        /// <summary>
        /// 学期変更処理
        /// </summary>
        /// <param name="sqlConn">SQLiteコネクション</param>
        /// <param name="termId">学期ID</param>
        private void _ChangeTerm(SQLiteConnection sqlConn, string termId)
		{
			// There is no catch here; an exception reaches the handler in _Filter_OnButtonClick
			// after finally has ended the update.
			try
			{
		        this.gdBase.BeginUpdate();

				this._IxgGridDisplaySwitching(sqlConn, sql =>
				{
					// 一旦初期化
					this.gdBase.Rows.Count = this.gdBase.Rows.Fixed;

					// Rows were cut back to the fixed header rows just above, so the 64 rows
					// filled next replace the old ones.
					this._dispTermId = SSCommon.TryParseInt64(termId);

					this._GridDataSetup();
				});
			}
			finally
			{
				this.gdBase.EndUpdate();
			}
		}



        /// <summary>
        /// スケジュール選択ダイアログ表示処理
        /// </summary>
        /// <param name="sqlConn">SQLiteコネクション</param>
        private void _ScheduleSelectDialogShow(SQLiteConnection sqlConn)
        {
            // 親画面を取得
            var formParent = (SupportTool.Displays.Parent)this.ParentForm;

            // 編集フラグ
            bool editFlag = SSCommon.g_EditFlag;

            // 保存済み
            switch (formParent.IsFinishSave(sqlConn))
            {
                // Cancel from the unsaved-changes check stops before the dialog opens.
                case DialogResult.Cancel:
                    return;

                // On No, g_EditFlag is set back to true when it was true before the check; any
                // other result goes straight on to the dialog.
                case DialogResult.No:
                    // 編集フラグの状態を元に戻す
                    if (editFlag)
                    {
                        SSCommon.g_EditFlag = editFlag;
                    }
                    break;
            }

            // The dialog is disposed by using; only an OK result leads to any rebuild.
            using (var form = new SupportTool.Dialogs.ScheduleSelect(SSConst.MainPanel.ListCardUnlockSchedule))
            {
                // ヘルプは閉じる
                if (SSCommon.frmHelp != null) SSCommon.frmHelp.Close();

                var iResult = form.ShowDialog();
                if (DialogResult.OK == iResult)
                {
                    // After OK the jump items and the grid are rebuilt from current settings and
                    // data, and the edit flag is cleared.
                    this._SetCmbBoxJump();
                    this._GridReSetup(sqlConn);
                    SSCommon.g_EditFlag = false;
                }
            }
        }

		/// <summary>
		/// グリッド再セットアップ
		/// </summary>
		/// <param name="sqlConn">SQLiteコネクション</param>
		public void _GridReSetup(SQLiteConnection sqlConn)
		{
			// Repeats the constructor's setup on a live form: reload lists, rebuild columns,
			// register handlers with the new indexes, then refill rows if a term is shown.
			try
			{
				this.gdBase.BeginUpdate();

				this._DataLoad(sqlConn);

				#region グリッド生成
				//グリッドのセットアップ
				this._GridSetup();

				// グリッド用データソースセットアップ完了処理
				Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate> _cellUpdateDic = new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate>();
				// Column indexes changed with the rebuild, so the handler map is built afresh
				// rather than reused.
				foreach (var keyValue in _dayOfTheWeekDic)
				{
					_cellUpdateDic.Add(this.gdBase.Cols[this.GetKeyName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_KBN, keyValue.Key)].Index, new IxgC1FlexGrid.CellUpdateDelegate(this._OnUnlockCardKbnChanged));
				}

				for (int keyIndex = _DISP_NO_MIN_INDEX; keyIndex <= 16; keyIndex++)
				{
					_cellUpdateDic.Add(this.gdBase.Cols[this.GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_KBN, keyIndex)].Index, new IxgC1FlexGrid.CellUpdateDelegate(this._OnUnlockCardKbnChanged));
				}


				this._GridSetupComplete(this.gdBase, null, _cellUpdateDic);
				#endregion

				// 設定する学期が選択されている場合はグリッド再生成
				if (this._dispTermId > 0)
				{
					// While _dispTermId is still 0 no data rows are filled.
					this._GridDataSetup();
				}
			}
			finally
			{
				this.gdBase.EndUpdate();
			}
		}

        /// <summary>
        /// カードアンロック設定値変更時アクション
        /// </summary>
        /// <param name="rowIndex">行INDEX</param>
        /// <param name="cellStatusUpdate">セル状態更新フラグ</param>
        private void _OnUnlockCardKbnChanged(int rowIndex, bool cellStatusUpdate = true)
        {
            // Only colors change here; cell values stay as they are. A cell is colored editing
            // when it differs from the loaded record, editable when equal, and uneditable where
            // its kind makes it unused.
            try
            {
                //開始と終了時刻活性・非活性と値の復元切り替え
                if (!cellStatusUpdate) return;
                // strChangeData carries the stored value for the cell being compared and is reused
                // for each cell.
                string strChangeData = "";     //最初データ
                int cIndex = 0;     //最初データの列インデックス
                // The row's card ID, read by ordinal, selects the stored records the cells are
                // compared against.
                int schedId = SSCommon.TryParseInt32(gdBase.GetData(rowIndex, (int)_EField.SG_UNLOCK_CARD_SCHED_ID)); //カードスケジュールID

                #region 通常スケジュール

                // 曜日でループさせ先頭から表示
                foreach (var dayOfTheWeek in _dayOfTheWeekDic)
                {
                    // rIndex here is the index of the day's KBN column.
                    int rIndex = this.gdBase.Cols[GetKeyName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_KBN, dayOfTheWeek.Key)].Index;
                    // Unboxed straight to the enum, so the cell must hold a boxed integer or enum;
                    // anything else throws and is only logged by the catch below.
                    _EUnlockCardSchedKbn unlockCardKbn = (_EUnlockCardSchedKbn)gdBase.GetData(rowIndex, rIndex);
                    // 該当データ情報
                    var unlockCardData = this._unlockCardList.FirstOrDefault(x => x.UNLOCK_CARD_SCHED_ID == schedId);
                    // Stored kind for the same day, read by reflection; both kinds are compared by
                    // enum name, e.g. stored AlwayUnlock against UnlockTimeDesignation in the grid
                    // colors the kind cell as editing.
                    _EUnlockCardSchedKbn unlockOld = (_EUnlockCardSchedKbn)typeof(T_UNLOCK_CARD).GetProperty("UNLOCK_CARD_SUN_KBN".Replace(Enum.GetName(typeof(_EDayOfTheWeek), _EDayOfTheWeek.SUN), dayOfTheWeek.Key)).GetValue(unlockCardData);

                    //---------縦列色設定
                    gdBase.GetCellRange(rowIndex, rIndex).StyleNew.BackColor = _getCellBackColor(unlockOld.ToString(), unlockCardKbn.ToString());

                    // 表示順でデータの曜日設定を取得
                    T_WEEKLY_SET_TIME_UNLOCK_CARD weeklySetTime = null;
                    // For each copy, takes the stored range with the same card, day and number, or
                    // an empty record whose times split to empty strings.
                    for (int dispNoIndex = 1; dispNoIndex <= 3; dispNoIndex++)
                    {
                        weeklySetTime = this._weeklySetTimeUnlockCardList.FirstOrDefault(x => x.UNLOCK_CARD_SCHED_ID == schedId && x.DAY_KBN == (int)Enum.Parse(typeof(_EDayOfTheWeek), dayOfTheWeek.Key) && x.RANGE_KBN == dispNoIndex)
                                     ?? new T_WEEKLY_SET_TIME_UNLOCK_CARD();

                        // 開始時刻項目の処理
                        for (int fieldIndex = (int)_EField.SG_UNLOCK_CARD_SCHED_SUN_START_H; fieldIndex <= (int)_EField.SG_UNLOCK_CARD_SCHED_SUN_END_M; fieldIndex++)
                        {
                            // Cell of copy dispNoIndex for this field, e.g.
                            // SG_UNLOCK_CARD_SCHED_MON_END_H_2.
                            cIndex = this.gdBase.Cols[GetColName(fieldIndex, dayOfTheWeek.Key, dispNoIndex)].Index;
                            // 時刻項目
                            if (unlockCardKbn != _EUnlockCardSchedKbn.UnlockTimeDesignation)
                            {
                                //---------開始と終了時刻は編集不可色にする
                                gdBase.GetCellRange(rowIndex, cIndex).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            }
                            else
                            {
                                // Picks the hour or minute part of the stored start or end time;
                                // e.g. stored START_TIME 08:30 against grid start hour 09 compares
                                // 08 with 09 and colors the cell as editing.
                                switch (fieldIndex)
                                {
                                    //---------データを列、時刻名を返す
                                    case (int)_EField.SG_UNLOCK_CARD_SCHED_SUN_START_H:
                                        strChangeData = TimeDivide(weeklySetTime.START_TIME, 0);
                                        break;
                                    case (int)_EField.SG_UNLOCK_CARD_SCHED_SUN_START_M:
                                        strChangeData = TimeDivide(weeklySetTime.START_TIME, 1);
                                        break;
                                    case (int)_EField.SG_UNLOCK_CARD_SCHED_SUN_END_H:
                                        strChangeData = TimeDivide(weeklySetTime.END_TIME, 0);
                                        break;
                                    case (int)_EField.SG_UNLOCK_CARD_SCHED_SUN_END_M:
                                        strChangeData = TimeDivide(weeklySetTime.END_TIME, 1);
                                        break;
                                }
                                //---------列色設定
                                gdBase.GetCellRange(rowIndex, cIndex).StyleNew.BackColor = _getCellBackColor(strChangeData, SSCommon.TryParseString(gdBase.GetData(rowIndex, cIndex)));
                            }
                        }
                    }
                }
                #endregion

                #region 個別スケジュール

                // Every individual copy is checked, hidden or not.
                for (int dispNoIndex = 1; dispNoIndex <= 16; dispNoIndex++)
                {
                    // Same direct unboxing as for the weekday kinds.
                    _EUnlockCardSchedKbn unlockCardKbn = (_EUnlockCardSchedKbn)gdBase.GetData(rowIndex, gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_KBN, dispNoIndex)].Index);

                    // 該当データ情報
                    var individualUnlockCard = this._individualUnlockCardList.FirstOrDefault(x => x.UNLOCK_CARD_SCHED_ID == schedId && x.RANGE_KBN == dispNoIndex) ?? new T_INDIVIDUAL_UNLOCK_CARD();

                    // Only NoSetting (0) makes the date unused; every other kind, including
                    // AlwayUnlock, needs a date.
                    cIndex = this.gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_DATE, dispNoIndex)].Index;

                    // 日付の処理
                    //---------編集不可色にする
                    if (unlockCardKbn == 0)
                    {
                        gdBase.GetCellRange(rowIndex, cIndex).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    else
                    {
                        // The grid date is normalized to yyyy/MM/dd before it is compared with
                        // DATE_TEXT; DoSave writes DATE_TEXT through the same _getDateData, so an
                        // unchanged date compares equal.
                        strChangeData = individualUnlockCard.DATE_TEXT;
                        string strDayData = SSCommon.TryParseString(gdBase.GetData(rowIndex, cIndex));
                        if (!string.IsNullOrEmpty(strDayData))
                        {
                            strDayData = _getDateData(strDayData);
                        }
                        gdBase.GetCellRange(rowIndex, cIndex).StyleNew.BackColor = _getCellBackColor(strChangeData, strDayData);
                    }

                    // 開始時刻項目の処理
                    for (int fieldIndex = (int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_START_H; fieldIndex <= (int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_END_M; fieldIndex++)
                    {
                        // Time cells of this copy are handled as for weekday ranges: uneditable
                        // unless time-designated, else compared with the stored time parts.
                        cIndex = this.gdBase.Cols[GetColName(fieldIndex, dispNoIndex)].Index;
                        // 時刻項目
                        if (unlockCardKbn != _EUnlockCardSchedKbn.UnlockTimeDesignation)
                        {
                            //---------編集不可色にする
                            gdBase.GetCellRange(rowIndex, cIndex).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        }
                        else
                        {
                            //---------データを列、時刻名を返す
                            switch (fieldIndex)
                            {
                                case (int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_START_H:
                                    strChangeData = TimeDivide(individualUnlockCard.START_TIME, 0);
                                    break;
                                case (int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_START_M:
                                    strChangeData = TimeDivide(individualUnlockCard.START_TIME, 1);
                                    break;
                                case (int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_END_H:
                                    strChangeData = TimeDivide(individualUnlockCard.END_TIME, 0);
                                    break;
                                case (int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_END_M:
                                    strChangeData = TimeDivide(individualUnlockCard.END_TIME, 1);
                                    break;
                            }
                            //---------列色設定
                            gdBase.GetCellRange(rowIndex, cIndex).StyleNew.BackColor = _getCellBackColor(strChangeData, SSCommon.TryParseString(gdBase.GetData(rowIndex, cIndex)));
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Errors are only logged, with no message box, as this runs on cell changes and
                // inside _HasInputErr.
                DravoDex.Net.Application.AppCommon.Logger.Error(ex, ex.Message);
            }
        }

	    private Color _getCellBackColor(string oldData , string dispData)
	    {
	        // Plain string comparison: e.g. "08" against "09" gives the editing color and "08"
	        // against "08" the editable one; null and "" count as different.
	        return (oldData != dispData) ? SSConst.m_ColorEditing : SSConst.m_ColorEditable;
	    }

        /// <summary>
        /// 日付のフォーマット修正
        /// </summary>
        /// <param name="dateData">表示データ：日付</param>
        private string _getDateData(string dateData)
	    {
	        // Parses with the current culture and rewrites as year, month, day; the '/' in the
	        // pattern becomes the culture's date separator, and text that does not parse throws
	        // FormatException.
	        return DateTime.Parse(dateData).ToString("yyyy/MM/dd");
	    }


        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sqlConn">SQLiteコネクション</param>
        /// <param name="errMsg">エラーメッセージ</param>
        /// <returns>true:成功 false:失敗</returns>
        public override bool DoSave(SQLiteConnection sqlConn, ref string errMsg)
		{
			// 必須項目入力チェック
		    if (this._HasInputErr(ref errMsg))
		    {
		        // errMsg already holds the first error from _HasInputErr and the faulty cells are
		        // colored; nothing is written.
		        return false;
		    }
            //まとめて更新
            List<T_UNLOCK_CARD> newUnlockCardList = new List<T_UNLOCK_CARD>();
            List<T_WEEKLY_SET_TIME_UNLOCK_CARD> newWeeklyCardList = new List<T_WEEKLY_SET_TIME_UNLOCK_CARD>();
            List<T_INDIVIDUAL_UNLOCK_CARD> newIndividualCardList = new List<T_INDIVIDUAL_UNLOCK_CARD>();

            // Only rows with EDIT_ROW true are converted, each starting from a clone of the loaded
            // card with the same ID, or a new card with the displayed term and the row's number
            // when none matches.
            for (int rowIndex = this.gdBase.Rows.Fixed; rowIndex < this.gdBase.Rows.Count; rowIndex++)
            {
                // 行の編集フラグが「編集」の時のみ登録する。
                if (SSCommon.TryParseBoolean(this.gdBase.GetData(rowIndex, "EDIT_ROW")))
                {
                    //最新のカードスケジュールIDを取得する
                    var newUnlockCard = this._unlockCardList.FirstOrDefault(x => x.UNLOCK_CARD_SCHED_ID == SSCommon.TryParseInt32(this.gdBase.GetData(rowIndex, (int)_EField.SG_UNLOCK_CARD_SCHED_ID)))?.Clone() ?? new T_UNLOCK_CARD
                    {
                        TERM_ID = this._dispTermId,
                        UNLOCK_CARD_SCHED_NO = SSCommon.TryParseInt32(this.gdBase.GetData(rowIndex, (int)_EField.SG_UNLOCK_CARD_SCHED_NO))
                    };

                    //---------既にあったら、データだけを更新する　そうではなかったら、データを新規で作る
                    //■カードスケジュール名称
                    newUnlockCard.UNLOCK_CARD_SCHED_NM = SSCommon.TryParseString(gdBase.GetData(rowIndex, (int)_EField.SG_UNLOCK_CARD_SCHED_NM));

                    #region 該当カードスケジュールの曜日毎アンロック設定の更新

                        foreach (var keyValue in this._dayOfTheWeekDic)
                        {
                            // Writes each enabled day's kind from the grid into the matching
                            // UNLOCK_CARD_MON_KBN style property by reflection; disabled days keep
                            // the cloned value.
                            typeof(T_UNLOCK_CARD).GetProperty("UNLOCK_CARD_SUN_KBN".Replace(Enum.GetName(typeof(_EDayOfTheWeek), _EDayOfTheWeek.SUN), keyValue.Key)).SetValue(newUnlockCard, SSCommon.TryParseInt32(this.gdBase.GetData(rowIndex, this.gdBase.Cols[GetKeyName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_KBN, keyValue.Key)].Index)));
                        }
                        // Added before its ranges are built; the ranges below take this card's
                        // UNLOCK_CARD_SCHED_ID.
                        newUnlockCardList.Add(newUnlockCard);

                        #region 曜日設定作成

                        // 表示順でデータの曜日設定を取得
                        //---------曜日毎でループさせ先頭から表示
                        foreach (var dayOfTheWeek in _dayOfTheWeekDic)
                        {
                            // Reads back the kind just written, so only days set to
                            // UnlockTimeDesignation produce weekly rows; for other days no new
                            // rows are built while their loaded rows are still in the old set
                            // given to OldNewUpdate.
                            switch ((_EUnlockCardSchedKbn)typeof(T_UNLOCK_CARD).GetProperty("UNLOCK_CARD_SUN_KBN".Replace(Enum.GetName(typeof(_EDayOfTheWeek), _EDayOfTheWeek.SUN), dayOfTheWeek.Key)).GetValue(newUnlockCard))
                            {
                                case _EUnlockCardSchedKbn.NoSetting:
                                case _EUnlockCardSchedKbn.AlwayUnlock:
                                case _EUnlockCardSchedKbn.NotAlwayUnlock:
                                    // カードに全情報がある設定で終了
                                    break;
                                case _EUnlockCardSchedKbn.UnlockTimeDesignation:
                                    List<T_WEEKLY_SET_TIME_UNLOCK_CARD> cardWeeklySchedList = new List<T_WEEKLY_SET_TIME_UNLOCK_CARD>();
                                    //---------表示順でデータの全情報を走査
                                    for (int dispNoIndex = 1; dispNoIndex <= 3; dispNoIndex++)
                                    {
                                        // 入力された値があったら入力する。
                                        if (!string.IsNullOrEmpty(SSCommon.TryParseString(gdBase.GetData(rowIndex, this.GetColName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_START_H, dayOfTheWeek.Key, dispNoIndex)))))
                                        {
                                            // Reuses a clone of the stored range with the same
                                            // card, day and number, or creates one carrying the
                                            // card ID and the day ordinal.
                                            T_WEEKLY_SET_TIME_UNLOCK_CARD newWeeklyCard = this._weeklySetTimeUnlockCardList.FirstOrDefault(x => x.UNLOCK_CARD_SCHED_ID == newUnlockCard.UNLOCK_CARD_SCHED_ID && Enum.GetName(typeof(_EDayOfTheWeek), x.DAY_KBN) == dayOfTheWeek.Key && x.RANGE_KBN == dispNoIndex)?.Clone() ?? new T_WEEKLY_SET_TIME_UNLOCK_CARD
                                                                                          {
                                                                                              UNLOCK_CARD_SCHED_ID = newUnlockCard.UNLOCK_CARD_SCHED_ID,
                                                                                              DAY_KBN = (int)Enum.Parse(typeof(_EDayOfTheWeek), dayOfTheWeek.Key)
                                                                                          };

                                            // Times are stored as hour text, ':', minute text,
                                            // taken straight from the cells.
                                            newWeeklyCard.START_TIME = this.gdBase.GetData(rowIndex, this.GetColName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_START_H, dayOfTheWeek.Key, dispNoIndex)) + ":" +
                                                                       this.gdBase.GetData(rowIndex, this.GetColName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_START_M, dayOfTheWeek.Key, dispNoIndex));

                                            newWeeklyCard.END_TIME = this.gdBase.GetData(rowIndex, this.GetColName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_END_H, dayOfTheWeek.Key, dispNoIndex)) + ":" +
                                                                     this.gdBase.GetData(rowIndex, this.GetColName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_END_M, dayOfTheWeek.Key, dispNoIndex));
                                            cardWeeklySchedList.Add(newWeeklyCard);
                                        }
                                    }

                                    // 開始時刻順に並び変え
                                    int seatDispCount = 1;
                                    // Numbers the kept ranges from 1 by START_TIME compared as
                                    // strings; e.g. copy 1 at 13:00 and copy 3 at 08:00 are saved
                                    // as 2 and 1, and an empty copy 2 leaves no gap.
                                    foreach (var m in cardWeeklySchedList.OrderBy(x => x.START_TIME))
                                    {
                                        m.RANGE_KBN = seatDispCount++;
                                    }

                                    newWeeklyCardList.AddRange(cardWeeklySchedList);

                                    break;
                            }


                        }

                        #endregion

                        #region 個別スケジュール作成
                        //---------表示順でデータの全情報を走査
                            List<T_INDIVIDUAL_UNLOCK_CARD> cardIndividualSchedList = new List<T_INDIVIDUAL_UNLOCK_CARD>();

                            // キーの個別情報を全走査
                            for (int dispNoIndex = 1; dispNoIndex <= 16; dispNoIndex++)
                            {
                                // Unboxed straight to the enum, as in _OnUnlockCardKbnChanged.
                                _EUnlockCardSchedKbn unlockCardSchedKbn = (_EUnlockCardSchedKbn)this.gdBase.GetData(rowIndex, this.gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_KBN, dispNoIndex)].Index);

                                // 「設定なし」の個別設定は、SQLの更新対象としない。
                                if (unlockCardSchedKbn != _EUnlockCardSchedKbn.NoSetting)
                                {
                                    //---------既にあったら、データを更新する　そうではなったら、データを新規作る
                                    //■個別設定
                                    T_INDIVIDUAL_UNLOCK_CARD newIndividualCard = this._individualUnlockCardList.FirstOrDefault(x => x.UNLOCK_CARD_SCHED_ID == newUnlockCard.UNLOCK_CARD_SCHED_ID && x.RANGE_KBN == dispNoIndex)?.Clone() ?? new T_INDIVIDUAL_UNLOCK_CARD
                                    {
                                        UNLOCK_CARD_SCHED_ID = newUnlockCard.UNLOCK_CARD_SCHED_ID,
                                    };


                                    //---------列を入力して値を修正して戻す
                                    //■日付
                                    newIndividualCard.DATE_TEXT = this._getDateData(SSCommon.TryParseString(this.gdBase.GetData(rowIndex, this.GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_DATE, dispNoIndex))));
                                    //■アンロック区分
                                    newIndividualCard.UNLOCK_CARD_KBN = (int)unlockCardSchedKbn;

                                    // Only time-designated entries take times from the cells;
                                    // other kinds keep whatever the clone or new record already
                                    // holds.
                                    if (unlockCardSchedKbn == _EUnlockCardSchedKbn.UnlockTimeDesignation)
                                    {
                                        //■開始時刻
                                        newIndividualCard.START_TIME = this.gdBase.GetData(rowIndex, this.GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_START_H, dispNoIndex)) + ":" + this.gdBase.GetData(rowIndex, this.GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_START_M, dispNoIndex));
                                    //■終了時刻
                                        newIndividualCard.END_TIME = this.gdBase.GetData(rowIndex, this.GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_END_H, dispNoIndex)) + ":" + this.gdBase.GetData(rowIndex, this.GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_END_M, dispNoIndex));
                                    }

                                    cardIndividualSchedList.Add(newIndividualCard);
                                }
                            }

                            // 表示順を振り直し
                            int individualDispCount = 1;
                            // Renumbers in grid order to close gaps, e.g. entries in copies 2 and
                            // 5 are saved as 1 and 2.
                            foreach (var j in cardIndividualSchedList)
                            {
                                j.RANGE_KBN = individualDispCount++;
                            }

                            newIndividualCardList.AddRange(cardIndividualSchedList);

                        #endregion
                    #endregion
                }
            }

            // One transaction for all three tables; OldNewUpdate gets as old the loaded rows of
            // the edited cards (weekly rows only for enabled days) and as new the lists built
            // above.
            SupportTool.Sql.SQLCommon.Transaction(sqlConn, (c, trans) =>
            {
                NorveviaDbEntityLight.OldNewUpdate(sqlConn, this._unlockCardList.Where(x => newUnlockCardList.Any(y => y.UNLOCK_CARD_SCHED_ID == x.UNLOCK_CARD_SCHED_ID)), newUnlockCardList);
                NorveviaDbEntityLight.OldNewUpdate(sqlConn, this._weeklySetTimeUnlockCardList.Where(x => newUnlockCardList.Any(y => y.UNLOCK_CARD_SCHED_ID == x.UNLOCK_CARD_SCHED_ID) && _dayOfTheWeekDic.ContainsValue(x.DAY_KBN)), newWeeklyCardList);
                NorveviaDbEntityLight.OldNewUpdate(sqlConn, this._individualUnlockCardList.Where(x => newUnlockCardList.Any(y => y.UNLOCK_CARD_SCHED_ID == x.UNLOCK_CARD_SCHED_ID)), newIndividualCardList);
                trans.Commit();
            });

            //---------データを再取得
            this._unlockCardList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_UNLOCK_CARD>(sqlConn);
            // Reloads the card tables so later comparisons and saves use what was just stored; the
            // term list is not reloaded.
            this._weeklySetTimeUnlockCardList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_WEEKLY_SET_TIME_UNLOCK_CARD>(sqlConn);
            this._individualUnlockCardList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_INDIVIDUAL_UNLOCK_CARD>(sqlConn);

            // Drops the data rows and refills them for the same term; _GridDataSetup recolors each
            // row as it goes.
            this.gdBase.Rows.Count = this.gdBase.Rows.Fixed;
            this._GridDataSetup();
            return true;
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns>true:エラーあり false:エラーなし</returns>
        private bool _HasInputErr(ref string errMsg)
        {
            // Each row is recolored first by _OnUnlockCardKbnChanged, so error colors set
            // afterwards are the ones left; hasErr marks that any error was found, and errMsg
            // keeps only the first message while every faulty cell is still colored.
            bool hasErr = false;
            // 名称重複チェック用リスト
            List<CardSchedNmList> cardSchedNmList = new List<CardSchedNmList>();
            // 全行ループ
            for (int rowIndex = this.gdBase.Rows.Fixed; rowIndex < this.gdBase.Rows.Count; rowIndex++)
            {
                // アンロック設定により値の修正
                _OnUnlockCardKbnChanged(rowIndex);

                // カードスケジュール名称を収集
                string rowCardSchedNm = SSCommon.TryParseString(this.gdBase.GetData(rowIndex, (int)_EField.SG_UNLOCK_CARD_SCHED_NM));
                if (!string.IsNullOrEmpty(rowCardSchedNm))
                {
                    // Names are collected from every row, edited or not, so a name clashing with
                    // an untouched row is also reported.
                    cardSchedNmList.Add(new CardSchedNmList(rowIndex, (int)_EField.SG_UNLOCK_CARD_SCHED_NM, rowCardSchedNm));
                }

                // 編集行のみチェックを行います
                if (Convert.ToBoolean(this.gdBase.GetData(rowIndex, "EDIT_ROW")))
                {
                    #region 通常スケジュール

                    // カードスケジュール名称
                    this._StandardCheck(rowIndex, _EField.SG_UNLOCK_CARD_SCHED_NM, ref errMsg, ref hasErr);

                    // 開始時刻フィールド時間(必須チェック有)
                    int scheduleHourCol1 = 0;
                    // 開始時刻フィールド分
                    int scheduleMinuteCol1 = 0;
                    // 終了時刻フィールド時間(必須チェック有)
                    int scheduleHourCol2 = 0;
                    // 終了時刻フィールド分
                    int scheduleMinuteCol2 = 0;

                    string scheduleHour1 = "";
                    string scheduleMinute1 = "";
                    string scheduleHour2 = "";
                    string scheduleMinute2 = "";

                    // Holds one interval per whole-day kind or per complete time range, placed on
                    // a shared timeline where each day is shifted by its ordinal; any two that
                    // overlap are errors.
                    List<SchedCheckList> schedCheckList = new List<SchedCheckList>();
                    // 曜日毎でループさせ先頭から表示
                    foreach (var dayOfTheWeek in this._dayOfTheWeekDic)
                    {
                        // 曜日KBN
                        int dayKbnCol = this.gdBase.Cols[GetKeyName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_KBN, dayOfTheWeek.Key)].Index;
                        int dayKbn = SSCommon.TryParseInt32(this.gdBase.GetData(rowIndex, dayKbnCol));

                        DateTime startTimeBase;
                        DateTime endTimeBase;

                        // A day not time-designated covers its whole day, e.g. MON (1) spans
                        // today+1 00:00 to today+1 23:59, tagged with the KBN column.
                        if (dayKbn != (int)_EUnlockCardSchedKbn.UnlockTimeDesignation)
                        {
                            startTimeBase = System.DateTime.Parse(_MIN_TIME);
                            startTimeBase = startTimeBase.AddDays((int)Enum.Parse(typeof(_EDayOfTheWeek), dayOfTheWeek.Key));
                            // 設定順が曜日順でないのでAdd
                            endTimeBase = System.DateTime.Parse(_MAX_TIME);
                            endTimeBase = endTimeBase.AddDays((int)Enum.Parse(typeof(_EDayOfTheWeek), dayOfTheWeek.Key));

                            schedCheckList.Add(new SchedCheckList(dayKbnCol, dayKbn, startTimeBase, endTimeBase));
                            continue;
                        }

                        // Set once any of the three copies has any input; a time-designated day
                        // with no input at all is an error.
                        bool timeInputFlg = false;
                        for (int keyIndex = 1; keyIndex <= 3; keyIndex++)
                        {
                            // 列取得
                            scheduleHourCol1 = this.gdBase.Cols[this.GetColName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_START_H, dayOfTheWeek.Key, keyIndex)].Index;
                            scheduleMinuteCol1 = this.gdBase.Cols[this.GetColName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_START_M, dayOfTheWeek.Key, keyIndex)].Index;

                            scheduleHourCol2 = this.gdBase.Cols[this.GetColName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_END_H, dayOfTheWeek.Key, keyIndex)].Index;
                            scheduleMinuteCol2 = this.gdBase.Cols[this.GetColName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_END_M, dayOfTheWeek.Key, keyIndex)].Index;

                            scheduleHour1 = SSCommon.TryParseString(this.gdBase.GetData(rowIndex, scheduleHourCol1));
                            scheduleMinute1 = SSCommon.TryParseString(this.gdBase.GetData(rowIndex, scheduleMinuteCol1));
                            scheduleHour2 = SSCommon.TryParseString(this.gdBase.GetData(rowIndex, scheduleHourCol2));
                            scheduleMinute2 = SSCommon.TryParseString(this.gdBase.GetData(rowIndex, scheduleMinuteCol2));

                            // A copy counts as used if any of its four cells is filled, and then
                            // all four are required.
                            if (string.IsNullOrEmpty(scheduleHour1) == false || string.IsNullOrEmpty(scheduleMinute1) == false ||
                                string.IsNullOrEmpty(scheduleHour2) == false || string.IsNullOrEmpty(scheduleMinute2) == false)
                            {
                                timeInputFlg = true;
                                #region 入力チェック

                                if (string.IsNullOrEmpty(scheduleHour1) || string.IsNullOrEmpty(scheduleMinute1) ||
                                    string.IsNullOrEmpty(scheduleHour2) || string.IsNullOrEmpty(scheduleMinute2))
                                {
                                    this._SetColErr(rowIndex, scheduleHourCol1);
                                    this._SetColErr(rowIndex, scheduleMinuteCol1);
                                    this._SetColErr(rowIndex, scheduleHourCol2);
                                    this._SetColErr(rowIndex, scheduleMinuteCol2);

                                    if (!hasErr)
                                    {
                                        errMsg = MessageCommon.MsgWarListUpdate_Relation;
                                        hasErr = true;
                                    }
                                    // An incomplete copy adds no interval, so it is left out of
                                    // the overlap check.
                                    continue;
                                }

                                // Start and end are shifted by the day ordinal so ranges on
                                // different days compare on one timeline.
                                startTimeBase = System.DateTime.Parse(scheduleHour1 + ":" + scheduleMinute1);
                                startTimeBase = startTimeBase.AddDays((int)Enum.Parse(typeof(_EDayOfTheWeek), dayOfTheWeek.Key));

                                // 設定順が曜日順でないのでAdd
                                endTimeBase = System.DateTime.Parse(scheduleHour2 + ":" + scheduleMinute2);
                                endTimeBase = endTimeBase.AddDays((int)Enum.Parse(typeof(_EDayOfTheWeek), dayOfTheWeek.Key));

                                // Start after end means the range runs past midnight, so end moves
                                // one day on; e.g. FRI 22:00 to 02:00 becomes today+5 22:00 to
                                // today+6 02:00 and can clash with SAT entries.
                                if (startTimeBase > endTimeBase)
                                {
                                    // 土曜の日跨ぎ設定は日曜側の終了時刻までを対象とする
                                    if (dayOfTheWeek.Key == Enum.GetName(typeof(_EDayOfTheWeek), _EDayOfTheWeek.SAT))
                                    {
                                        // SAT has no next day on this timeline, so the part after
                                        // midnight is also added as SUN 00:00 to the end time; it
                                        // carries the same start-hour column as the SAT range, so
                                        // the two are never compared with each other.
                                        schedCheckList.Add(new SchedCheckList(scheduleHourCol1, dayKbn, System.DateTime.Parse("00:00").AddDays((int)_EDayOfTheWeek.SUN), System.DateTime.Parse(scheduleHour2 + ":" + scheduleMinute2).AddDays((int)_EDayOfTheWeek.SUN)));
                                    }

                                    endTimeBase = endTimeBase.AddDays(1);
                                }

                                // Tagged with this copy's start-hour column, which the overlap
                                // loop uses both as identity and as the first cell to color.
                                schedCheckList.Add(new SchedCheckList(scheduleHourCol1, dayKbn, startTimeBase, endTimeBase));
                                #endregion
                            }
                        }

                        // 時間未入力の場合は、エラー設定
                        if (!timeInputFlg)
                        {
                            // キー先頭列取得
                            int firstColumn = this.gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_SCHED_SUN_START_H, dayOfTheWeek.Key, 1)].Index;
                            // エラー設定
                            for (int columnIndex = firstColumn; columnIndex < (firstColumn + (_SCHED_TIME_COL_NUM * 3)); columnIndex++)
                            {
                                // Twelve columns from copy 1's start hour cover all three copies,
                                // which CreateWeekSchedCol placed side by side.
                                this._SetColErr(rowIndex, columnIndex);

                                if (!hasErr)
                                {
                                    errMsg = MessageCommon.MsgWarListUpdate_Relation;
                                    hasErr = true;
                                }
                            }
                            continue;
                        }
                    }

                    // Compares every pair with different columns as closed intervals, so touching
                    // ranges such as 08:00 to 12:00 and 12:00 to 13:00 count as overlapping; both
                    // sides of a pair get colored as each takes its turn, and each entry stops at
                    // its first clash.
                    foreach (var schedCheck in schedCheckList)
                    {
                        foreach (var otherSchedCheck in from x in schedCheckList where x.ColIndex != schedCheck.ColIndex select x)
                        {
                            // 曜日
                            if (!(schedCheck.StartTime <= otherSchedCheck.EndTime && schedCheck.EndTime >= otherSchedCheck.StartTime)) continue;

                            if (!hasErr)
                            {
                                errMsg = SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_ERR_DUPLICATE_CARD_SCHED_DATE");
                                hasErr = true;
                            }

                            // 「時刻指定アンロック」以外は区分列のみエラー表示とする
                            if (schedCheck.UnlockCardKbn != (int)_EUnlockCardSchedKbn.UnlockTimeDesignation)
                            {
                                // 重複している時刻のカラム色を図る
                                this._SetColErr(rowIndex, schedCheck.ColIndex);
                                // Whole-day kinds color only their KBN column.
                                break;
                            }
                            
                            //---------「時刻指定アンロック」のときは、列を超えて表示する
                            for (int columnIndex = schedCheck.ColIndex; columnIndex < schedCheck.ColIndex + _SCHED_TIME_COL_NUM; columnIndex++)
                            {
                                // Time ranges color the four cells of their own copy.
                                this._SetColErr(rowIndex, columnIndex);
                            }

                            break;
                        }
                    }

                    #endregion

                    #region 個別スケジュール

                    // Individual entries are checked the same way, but on their real dates and
                    // tagged with their date column.
                    var _individualSchedCheck = new List<SchedCheckList>();

                    // キーの個別情報を全走査
                    for (int keyIndex = 1; keyIndex <= 16; keyIndex++)
                    {
                        // 区分
                        int individualKbnCol = this.gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_KBN, keyIndex)].Index;
                        int individualKbn = SSCommon.TryParseInt32(this.gdBase.GetData(rowIndex, individualKbnCol));

                        // 区分が「設定なし」の場合は処理がない。
                        if (individualKbn == (int)_EUnlockCardSchedKbn.NoSetting) continue;

                        // 該当列取得
                        int individualDateCol = this.gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_DATE, keyIndex)].Index;
                        int startHourCol = this.gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_START_H, keyIndex)].Index;
                        int startMinuteCol = this.gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_START_M, keyIndex)].Index;
                        int endHourCol = this.gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_END_H, keyIndex)].Index;
                        int endMinuteCol = this.gdBase.Cols[GetColName((int)_EField.SG_UNLOCK_CARD_INDIVIDUAL_SCHED_END_M, keyIndex)].Index;

                        // 日付(必須チェック有)
                        var schedDate = SSCommon.TryParseString(this.gdBase.GetData(rowIndex, individualDateCol));

                        // 日付未入力
                        if (string.IsNullOrEmpty(schedDate))
                        {
                            // Missing date: the date cell is colored, plus the four time cells
                            // when the kind is time-designated.
                            _SetColErr(rowIndex, individualDateCol);

                            // 時刻設定時は列色設定
                            if (individualKbn == (int)_EUnlockCardSchedKbn.UnlockTimeDesignation)
                            {
                                _SetColErr(rowIndex, startHourCol);
                                _SetColErr(rowIndex, startMinuteCol);
                                _SetColErr(rowIndex, endHourCol);
                                _SetColErr(rowIndex, endMinuteCol);
                            }

                            if (!hasErr)
                            {
                                errMsg = MessageCommon.MsgWarListUpdate_Relation;
                                hasErr = true;
                            }
                            continue;
                        }

                        // Normalizes the date text to yyyy/MM/dd before times are built on it.
                        schedDate = this._getDateData(schedDate);

                        // 時刻指定以外は終日
                        if (individualKbn != (int)_EUnlockCardSchedKbn.UnlockTimeDesignation)
                        {
                            // Whole-day entries span 00:00 to 23:59 on their date.
                            var _start = System.DateTime.Parse(schedDate);
                            var _end = System.DateTime.Parse(schedDate + " 23:59");
                            _individualSchedCheck.Add(new SchedCheckList(individualDateCol, individualKbn, _start, _end));
                        }
                        else
                        {
                            // 開始時刻
                            var permitUseStartTimeHour = SSCommon.TryParseString(this.gdBase.GetData(rowIndex, startHourCol));
                            var permitUseStartTimeMinute = SSCommon.TryParseString(this.gdBase.GetData(rowIndex, startMinuteCol));
                            // 終了時刻
                            var permitUseEndTimeHour = SSCommon.TryParseString(this.gdBase.GetData(rowIndex, endHourCol));
                            var permitUseEndTimeMinute = SSCommon.TryParseString(this.gdBase.GetData(rowIndex, endMinuteCol));

                            // 入力チェック
                            if (string.IsNullOrEmpty(permitUseStartTimeHour) || string.IsNullOrEmpty(permitUseStartTimeMinute) ||
                                string.IsNullOrEmpty(permitUseEndTimeHour) || string.IsNullOrEmpty(permitUseEndTimeMinute))
                            {
                                this._SetColErr(rowIndex, startHourCol);
                                this._SetColErr(rowIndex, startMinuteCol);
                                this._SetColErr(rowIndex, endHourCol);
                                this._SetColErr(rowIndex, endMinuteCol);

                                if (!hasErr)
                                {
                                    errMsg = MessageCommon.MsgWarListUpdate_Relation;
                                    hasErr = true;
                                }
                                continue;
                            }
                            else
                            {
                                DateTime start = System.DateTime.Parse(schedDate + " " + permitUseStartTimeHour + ":" + permitUseStartTimeMinute);
                                var end = System.DateTime.Parse(schedDate + " " + permitUseEndTimeHour + ":" + permitUseEndTimeMinute);
                                // An end before the start rolls over to the next day, e.g. 22:00
                                // to 02:00 ends at 02:00 of the day after the date.
                                _individualSchedCheck.Add(new SchedCheckList(individualDateCol, individualKbn, start, start > end ? end.AddDays(1) : end));
                            }
                        }
                    }

                    foreach (var individualSchedCheck in _individualSchedCheck)
                    {
                        foreach (var otherIndividualSchedCheck in from x in _individualSchedCheck where x.ColIndex != individualSchedCheck.ColIndex select x)
                        {
                            // 日付
                            if (!(individualSchedCheck.StartTime <= otherIndividualSchedCheck.EndTime && individualSchedCheck.EndTime >= otherIndividualSchedCheck.StartTime)) continue;

                            // Starting at the date column, a time-designated entry colors five
                            // cells (date and four times); any other kind stops after the date
                            // cell.
                            for (int columnIndex = individualSchedCheck.ColIndex; columnIndex <= individualSchedCheck.ColIndex + _SCHED_TIME_COL_NUM; columnIndex++)
                            {
                                // 重複している時刻のカラム色を図る
                                this._SetColErr(rowIndex, columnIndex);

                                if (!hasErr)
                                {
                                    errMsg = SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_ERR_DUPLICATE_CARD_INDIVIDUAL_SCHED_DATE");
                                    hasErr = true;
                                }

                                // 「時刻指定アンロック」のときは、列を超えて表示する
                                if (individualSchedCheck.UnlockCardKbn != (int)_EUnlockCardSchedKbn.UnlockTimeDesignation) break;
                            }
                            break;
                        }
                    }

                    #endregion
                }
            }

            // 重複しているカードスケジュール名称を検索
            foreach (var cardSchedNm in from x in cardSchedNmList where cardSchedNmList.Count(y => x.CardSchedNm == y.CardSchedNm) > 1 select x)
            {
                // Every row sharing a name is colored, e.g. two rows with the same name both get
                // the error color and one message is kept.
                this._SetColErr(cardSchedNm.RowIndex, cardSchedNm.ColIndex);
                if (!hasErr)
                {
                    errMsg = SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_ERR_DUPLICATE_CARD_SCHED_NM");
                    hasErr = true;
                }
            }

            return hasErr;
        }

		/// <summary>
		/// 標準設定フィールド入力チェック
		/// </summary>
		/// <param name="rowIndex">行</param>
		/// <param name="colfield">列の項目名</param>
		/// <param name="errMsg">エラーメッセージ</param>
		/// <param name="hasErr">エラー部存在</param>
		private void _StandardCheck(int rowIndex,
									_EField colfield,
									ref string errMsg,
									ref bool hasErr)
		{
			// 値
			string value = SSCommon.TryParseString(this.gdBase.GetData(rowIndex, (int)colfield));

		    // Only the name column is checked here; _CheckInputItemColumn gets the column name and
		    // the value, and a non-null result is taken as the error message.
		    switch (colfield)
		    {
		        //---------必須チェック追加
		        case _EField.SG_UNLOCK_CARD_SCHED_NM:
		            string cmsg = _CheckInputItemColumn(this.gdBase, this.gdBase.Cols[(int)colfield].Name, value);
		            if (cmsg != null)
		            {
		                // エラー色
		                _SetColErr(rowIndex, (int)colfield);
		                if (!hasErr)
		                {
		                    errMsg = cmsg;
		                    hasErr = true;
		                }
		            }
		            break;
		    }
		}

        /// <summary>
		/// 列に色を付けます
		/// </summary>
		/// <param name="rowIndex">行</param>
		/// <param name="colIndex">列</param>
		private void _SetColErr(int rowIndex,
                                int colIndex)
        {
            // エラー色
            this.gdBase.GetCellRange(rowIndex, colIndex).StyleNew.BackColor = SSConst.m_ColorErr;
        }

        /// <summary>
        /// Position and text of one non-empty schedule name, gathered for the duplicate-name check.
        /// </summary>
        private class CardSchedNmList
        {
            public int RowIndex { get; }
            public int ColIndex { get; }
            public string CardSchedNm { get; }

            public CardSchedNmList(int rowIndex, int colIndex, string cardSchedNm)
            {
                this.RowIndex = rowIndex;
                this.ColIndex = colIndex;
                this.CardSchedNm = cardSchedNm;
            }
        }

        /// <summary>
        /// スケジュールの設定情報
        /// </summary>
        private class SchedCheckList
        {
            /// <summary>
            /// ColIndex identifies an entry in the overlap loops, so entries with the same ColIndex
            /// are never compared; StartTime and EndTime form a closed interval.
            /// </summary>
            public int ColIndex { get; }
            public int UnlockCardKbn { get; }
            public DateTime StartTime { get; }
            public DateTime EndTime { get; set; }

            public SchedCheckList(int colIndex, int unlockCardKbn, DateTime startTime, DateTime endTime)
            {
                this.ColIndex = colIndex;
                this.UnlockCardKbn = unlockCardKbn;
                this.StartTime = startTime;
                this.EndTime = endTime;
            }
        }


		#endregion
	}
}
