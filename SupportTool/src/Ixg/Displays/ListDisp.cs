/*
 * Shows one editable grid row per terminal that has an M_SG record, lets the user change which
 * screens and languages that terminal offers, and saves the changes to the SQLite database.
 * _DataLoad reads the records into _oldSgList and builds DispItemList from the terminal info, with
 * each item wrapping the Clone() of its record. The grid binds to these items. A change to any of
 * six screen columns calls a handler that rebuilds that row's priority-screen choices through
 * _Grid_CellComboBoxSet. DoSave checks the rows with _HasInputErr, writes old against current
 * records in one transaction, and then _DisplayReLoad repeats the load and binding so the saved
 * state becomes the new baseline. Column positions come from _EField, so the enum's order and the
 * grid's column indexes must stay aligned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Entities.Setting;

using C1.Win.C1FlexGrid;

using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Forms;
using SupportTool.Ixg.Controls;
using SupportTool.Sql;
using System.Data.SQLite;

namespace SupportTool.Ixg.Displays
{
    public partial class ListDisp : IxgListBase, ICautionList
    {
        /// <summary>
        /// Sets the grid's column layout. RowsColsSetup turns the member names into column names,
        /// and each member's value is also used as a column index, as in gdBase.Cols[(int)...] and
        /// the (_EField)col.Index switch in _HasInputErr. Inserting or reordering members shifts
        /// every index. Each name has a ListItem property of the same name.
        /// </summary>
        private enum _EField
        {
            SG_DISP_TOU_NO_CD,
            SG_DISP_ROOM_NO_CD,
            SG_DISP_TERM_NM,
            SG_DISP_SCREEN_TENKEY_UNLOCK_KBN,
            SG_DISP_SCREEN_QR_CODE_SCAN_KBN,
            SG_DISP_SCREEN_TENKEY_KBN,
            SG_DISP_SCREEN_FULLKEY_KBN,
            SG_DISP_SCREEN_NAME_SEARCH_KBN,
            SG_DISP_SCREEN_QUICK_KBN,
            SG_DISP_SCREEN_QUICK_THUMBNAIL_DISPLAY,
            SG_DISP_SCREEN_PRIORITY_KBN,
            SG_DISP_SCREEN_GUIDE_KBN,
            SG_DISP_SCREEN_TOU_SELECT_KBN,
            SG_DISP_HEARING_ICON_KUBUN,
            SG_VIDEO_DISPLAY,
            SG_DISP_SWITCH_LANGUAGE_KBN,
            SG_SWITCH_LANGUAGE_JPN_KBN,
            SG_SWITCH_LANGUAGE_ENG_KBN,
            SG_SWITCH_LANGUAGE_FRE_KBN,
            SG_SWITCH_LANGUAGE_SPA_KBN,
            SG_SWITCH_LANGUAGE_DUT_KBN,
            SG_SWITCH_LANGUAGE_ZHT_KBN,
            SG_SWITCH_LANGUAGE_ZHC_KBN,
            SG_SWITCH_LANGUAGE_GER_KBN,
            SG_SWITCH_LANGUAGE_ITA_KBN,
            SG_SWITCH_LANGUAGE_NOR_KBN,
            SG_SWITCH_LANGUAGE_FIN_KBN,
            SG_SWITCH_LANGUAGE_TUR_KBN,
        }

        /// <summary>
        /// Row model for one terminal. The three text properties are captured at construction.
        /// Every other property reads and writes straight through to SGDisp, so any setter call
        /// changes that record object, which DoSave later compares with _oldSgList.
        /// </summary>
        public class ListItem : IxgListBase.ListItemBase
        {
            public string SG_DISP_TOU_NO_CD { get; }
            public string SG_DISP_ROOM_NO_CD { get; }
            public string SG_DISP_TERM_NM { get; }
            public int SG_DISP_SCREEN_TENKEY_UNLOCK_KBN { get => SGDisp.SCREEN_TENKEY_UNLOCK_KBN; set => SGDisp.SCREEN_TENKEY_UNLOCK_KBN = value; }
            public int SG_DISP_SCREEN_TENKEY_KBN { get => SGDisp.SCREEN_TENKEY_KBN; set => SGDisp.SCREEN_TENKEY_KBN = value; }
            public int SG_DISP_SCREEN_FULLKEY_KBN { get => SGDisp.SCREEN_FULLKEY_KBN; set => SGDisp.SCREEN_FULLKEY_KBN = value; }
            public int SG_DISP_SCREEN_NAME_SEARCH_KBN { get => SGDisp.SCREEN_NAME_SEARCH_KBN; set => SGDisp.SCREEN_NAME_SEARCH_KBN = value; }
            public int SG_DISP_SCREEN_QUICK_KBN { get => SGDisp.SCREEN_QUICK_KBN; set => SGDisp.SCREEN_QUICK_KBN = value; }
            /// <summary>
            /// Here and on the next line the property name does not follow the M_SG field name
            /// (QUICK_THUMBNAIL_KBN, SCREEN_QR_CODE_KBN), so a search by field name will not find
            /// the column.
            /// </summary>
            public int SG_DISP_SCREEN_QUICK_THUMBNAIL_DISPLAY { get => SGDisp.QUICK_THUMBNAIL_KBN; set => SGDisp.QUICK_THUMBNAIL_KBN = value; }
            public int SG_DISP_SCREEN_QR_CODE_SCAN_KBN { get => SGDisp.SCREEN_QR_CODE_KBN; set => SGDisp.SCREEN_QR_CODE_KBN = value; }
            public int SG_DISP_SCREEN_PRIORITY_KBN { get => SGDisp.SCREEN_PRIORITY_KBN; set => SGDisp.SCREEN_PRIORITY_KBN = value; }
            public int SG_DISP_SCREEN_GUIDE_KBN { get => SGDisp.SCREEN_GUIDE_KBN; set => SGDisp.SCREEN_GUIDE_KBN = value; }
            public int SG_DISP_SCREEN_TOU_SELECT_KBN { get => SGDisp.SCREEN_TOU_SELECT_KBN; set => SGDisp.SCREEN_TOU_SELECT_KBN = value; }
            public int SG_DISP_HEARING_ICON_KUBUN { get => SGDisp.HEARING_ICON_KBN; set => SGDisp.HEARING_ICON_KBN = value; }
            public int SG_VIDEO_DISPLAY { get => SGDisp.VIDEO_DISPLAY_KBN; set => SGDisp.VIDEO_DISPLAY_KBN = value; }
            public int SG_DISP_SWITCH_LANGUAGE_KBN { get => SGDisp.SWITCH_LANGUAGE_KBN; set => SGDisp.SWITCH_LANGUAGE_KBN = value; }
            /// <summary>
            /// Language flags are stored as ints where 1 means on. The getter is true only for
            /// exactly 1, so 0, 2 or any other value reads as off. The setter writes 1 for true and
            /// 2 for false, so turning off a record that held 0 stores 2.
            /// </summary>
            public bool SG_SWITCH_LANGUAGE_JPN_KBN { get => SGDisp.SWITCH_LANGUAGE_JPN_KBN.ToString() == "1"; set => SGDisp.SWITCH_LANGUAGE_JPN_KBN = int.Parse(value ? "1" : "2"); }
            public bool SG_SWITCH_LANGUAGE_ENG_KBN { get => SGDisp.SWITCH_LANGUAGE_ENG_KBN.ToString() == "1"; set => SGDisp.SWITCH_LANGUAGE_ENG_KBN = int.Parse(value ? "1" : "2"); }
            public bool SG_SWITCH_LANGUAGE_FRE_KBN { get => SGDisp.SWITCH_LANGUAGE_FRE_KBN.ToString() == "1"; set => SGDisp.SWITCH_LANGUAGE_FRE_KBN = int.Parse(value ? "1" : "2"); }
            public bool SG_SWITCH_LANGUAGE_SPA_KBN { get => SGDisp.SWITCH_LANGUAGE_SPA_KBN.ToString() == "1"; set => SGDisp.SWITCH_LANGUAGE_SPA_KBN = int.Parse(value ? "1" : "2"); }
            public bool SG_SWITCH_LANGUAGE_DUT_KBN { get => SGDisp.SWITCH_LANGUAGE_DUT_KBN.ToString() == "1"; set => SGDisp.SWITCH_LANGUAGE_DUT_KBN = int.Parse(value ? "1" : "2"); }
            public bool SG_SWITCH_LANGUAGE_ZHT_KBN { get => SGDisp.SWITCH_LANGUAGE_ZHT_KBN.ToString() == "1"; set => SGDisp.SWITCH_LANGUAGE_ZHT_KBN = int.Parse(value ? "1" : "2"); }
            public bool SG_SWITCH_LANGUAGE_ZHC_KBN { get => SGDisp.SWITCH_LANGUAGE_ZHC_KBN.ToString() == "1"; set => SGDisp.SWITCH_LANGUAGE_ZHC_KBN = int.Parse(value ? "1" : "2"); }
            public bool SG_SWITCH_LANGUAGE_GER_KBN { get => SGDisp.SWITCH_LANGUAGE_GER_KBN.ToString() == "1"; set => SGDisp.SWITCH_LANGUAGE_GER_KBN = int.Parse(value ? "1" : "2"); }
            public bool SG_SWITCH_LANGUAGE_ITA_KBN { get => SGDisp.SWITCH_LANGUAGE_ITA_KBN.ToString() == "1"; set => SGDisp.SWITCH_LANGUAGE_ITA_KBN = int.Parse(value ? "1" : "2"); }
            public bool SG_SWITCH_LANGUAGE_NOR_KBN { get => SGDisp.SWITCH_LANGUAGE_NOR_KBN.ToString() == "1"; set => SGDisp.SWITCH_LANGUAGE_NOR_KBN = int.Parse(value ? "1" : "2"); }
            public bool SG_SWITCH_LANGUAGE_FIN_KBN { get => SGDisp.SWITCH_LANGUAGE_FIN_KBN.ToString() == "1"; set => SGDisp.SWITCH_LANGUAGE_FIN_KBN = int.Parse(value ? "1" : "2"); }
            public bool SG_SWITCH_LANGUAGE_TUR_KBN { get => SGDisp.SWITCH_LANGUAGE_TUR_KBN.ToString() == "1"; set => SGDisp.SWITCH_LANGUAGE_TUR_KBN = int.Parse(value ? "1" : "2"); }

            /// <summary>
            /// The record being edited; every int and bool setter above writes here.
            /// </summary>
            public M_SG SGDisp { get; }
            /// <summary>
            /// Terminal entry from the info list; its TERM_NO_CD selects the per-terminal table in
            /// _Grid_CellComboBoxSetAndStatusUpdate.
            /// </summary>
            public M_TERM Term { get; }

            public ListItem(SystemDataList.TermTouRoom termTouRoom, M_SG sgDisp)
            {
                this.SGDisp = sgDisp;
                this.Term = termTouRoom.Term;
                this.SG_DISP_TOU_NO_CD = termTouRoom.TOU_NO_CD;
                this.SG_DISP_ROOM_NO_CD = termTouRoom.ROOM_NO_CD;
                this.SG_DISP_TERM_NM = termTouRoom.Term.TERM_NM;
            }
        }
        /// <summary>
        /// Rows bound to the grid. Each _DataLoad replaces the whole list, so ListItem references
        /// taken before a save no longer belong to the grid afterwards.
        /// </summary>
        public List<ListItem> DispItemList { get; private set; }
        /// <summary>
        /// Records as fetched, used as the old side of NorveviaDbEntityLight.OldNewUpdate in
        /// DoSave; nothing in this class edits them.
        /// </summary>
        private List<M_SG> _oldSgList;


        /// <summary>
        /// Order matters here. Data must be loaded before _GridSetupComplete binds DispItemList,
        /// and the per-cell video maps and enabled states come last because they read each bound
        /// row's DataSource. Any failure is logged and shown as an error message rather than
        /// rethrown, so the form can open with a partly built grid.
        /// </summary>
        public ListDisp(SQLiteConnection sqlConn)
        {
            try
            {
                InitializeComponent();

                this.FontInit();
                this._DataLoad(sqlConn);

                // Between BeginUpdate and the EndUpdate in finally, the grid holds back repainting
                // while columns, maps and rows are set up.
                gdBase.BeginUpdate();
                _GridSetup(gdBase);
                // Only these six columns decide which priority-screen choices a row has, so only
                // they get a handler in this map.
                _GridSetupComplete(gdBase, DispItemList,
                    new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate>
                    {
                        [(int)_EField.SG_DISP_SCREEN_TENKEY_UNLOCK_KBN] = _OnTenKeyUnlockDispChanged,
                        [(int)_EField.SG_DISP_SCREEN_TENKEY_KBN] = _OnTenKeyDispChanged,
                        [(int)_EField.SG_DISP_SCREEN_FULLKEY_KBN] = _OnFullKeyDispChanged,
                        [(int)_EField.SG_DISP_SCREEN_NAME_SEARCH_KBN] = _OnNameSearchDispChanged,
                        [(int)_EField.SG_DISP_SCREEN_QUICK_KBN] = _OnQuickDispChanged,
                        [(int)_EField.SG_DISP_SCREEN_QR_CODE_SCAN_KBN] = _OnQRCodeDispChanged,
                    });
                _Grid_CellComboBoxSetAndStatusUpdate(sqlConn);

                //テキストボックス下の注釈文用意

                this._CautionListSet(new[]
                {
                    SSConstLanguage.LanguageData.Get("SG_VIDEO_DISPLAY_ANNOTATION"),
                });
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }
        /// <summary>
        /// Reads all M_SG records, then keeps only those terminals from TouRoomInfoGet that have a
        /// record with the same TERM_ID; a terminal without one gets no row. If several records
        /// share a TERM_ID, only the first is used. Each item receives the result of Clone() on
        /// that record, while _oldSgList keeps the fetched instance for DoSave's comparison.
        /// Example: records for terminals 10 and 20, with info for 10, 20 and 30, give two rows.
        /// </summary>
        private void _DataLoad(SQLiteConnection sqlConn)
        {
            //管理用にオリジナルを保存しとく
            this._oldSgList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_SG>(sqlConn).ToList();

            //選択肢をもとに表示するセットを作る
            var query = SystemDataList.TouRoomInfoGet(sqlConn)
                .Where(x => this._oldSgList.Any(y => y.TERM_ID == x.Term.TERM_ID))
                .Select(x => new ListItem(x, this._oldSgList.First(y => y.TERM_ID == x.Term.TERM_ID).Clone()));

            // ToList runs the deferred query once. Without it, every enumeration would repeat the
            // Any/First lookups and create new ListItem objects.
            this.DispItemList = query.ToList();
        }

        /// <summary>
        /// Builds the columns from the _EField names and attaches fixed drop-down maps to eleven
        /// columns. Each map comes from ComboBoxItems with its string keys parsed to int, so the
        /// keys match ListItem's int properties; a non-numeric key makes int.Parse throw. The
        /// priority and video columns get per-cell maps elsewhere instead. Only the constructor
        /// calls this, so _DisplayReLoad keeps these column maps as they are.
        /// </summary>
        private void _GridSetup(IxgC1FlexGrid grid)
        {
            gdBase.RowsColsSetup(Enum.GetNames(typeof(_EField)), 3);

            grid.ColumnDataMapSet(gdBase.Cols["SG_DISP_SCREEN_TENKEY_UNLOCK_KBN"],
                ComboBoxItems.Get("CMB_TENKEY_UNLOCK_DISPLAY")
                .ToDictionary(x => int.Parse(x.Key), x => x.Value), true);

            grid.ColumnDataMapSet(gdBase.Cols["SG_DISP_SCREEN_TENKEY_KBN"],
                ComboBoxItems.Get("CMB_TENKEY_DISPLAY")
                .ToDictionary(x => int.Parse(x.Key), x => x.Value), true);

            grid.ColumnDataMapSet(gdBase.Cols["SG_DISP_SCREEN_FULLKEY_KBN"],
                ComboBoxItems.Get("CMB_FULLKEY_DISPLAY")
                .ToDictionary(x => int.Parse(x.Key), x => x.Value), true);

            grid.ColumnDataMapSet(gdBase.Cols["SG_DISP_SCREEN_NAME_SEARCH_KBN"],
                ComboBoxItems.Get("CMB_NAMESEARCH_DISPLAY")
                .ToDictionary(x => int.Parse(x.Key), x => x.Value), true);

            grid.ColumnDataMapSet(gdBase.Cols["SG_DISP_SCREEN_QUICK_KBN"],
                ComboBoxItems.Get("CMB_QUICK_DISPLAY")
                .ToDictionary(x => int.Parse(x.Key), x => x.Value), true);

            grid.ColumnDataMapSet(gdBase.Cols["SG_DISP_SCREEN_QUICK_THUMBNAIL_DISPLAY"],
                ComboBoxItems.Get("CMB_QUICK_THUMBNAIL_DISPLAY")
                .ToDictionary(x => int.Parse(x.Key), x => x.Value), true);

            grid.ColumnDataMapSet(gdBase.Cols["SG_DISP_SCREEN_QR_CODE_SCAN_KBN"],
                ComboBoxItems.Get("CMB_QR_CODE_DISPLAY")
                .ToDictionary(x => int.Parse(x.Key), x => x.Value), true);

            grid.ColumnDataMapSet(gdBase.Cols["SG_DISP_SCREEN_GUIDE_KBN"],
                ComboBoxItems.Get("CMB_CONTROL_GUIDE_DISPLAY")
                .ToDictionary(x => int.Parse(x.Key), x => x.Value), true);

            grid.ColumnDataMapSet(gdBase.Cols["SG_DISP_SCREEN_TOU_SELECT_KBN"],
                ComboBoxItems.Get("CMB_BUILD_SETTING_DISPLAY")
                .ToDictionary(x => int.Parse(x.Key), x => x.Value), true);

            grid.ColumnDataMapSet(gdBase.Cols["SG_DISP_HEARING_ICON_KUBUN"],
                ComboBoxItems.Get("CMB_HEARINGMARK_DISPLAY")
                .ToDictionary(x => int.Parse(x.Key), x => x.Value), true);

            grid.ColumnDataMapSet(gdBase.Cols["SG_DISP_SWITCH_LANGUAGE_KBN"],
                ComboBoxItems.Get("CMB_SWITCH_LANGUAGEBTN")
                .ToDictionary(x => int.Parse(x.Key), x => x.Value), true);
        }

        /// <summary>
        /// For every data row, sets the video-display choices and the name-search enabled state.
        /// The terminal's own table is found from TERM_NO_CD, and its NE_VIDEO_2_ENCODER entry is
        /// read. When that entry equals "2" the map without key 3 is used; otherwise the full map
        /// is used. First() throws if the entry is missing, which stops the loop for all later
        /// rows.
        /// </summary>
        private void _Grid_CellComboBoxSetAndStatusUpdate(SQLiteConnection sqlConn)
        {
            //映像表示候補
            var dic = ComboBoxItems.Get("CMB_VIDEO_DISPLAY")
                .ToDictionary(x => int.Parse(x.Key), x => x.Value);

            //端末エンコーダ2の対象の端末は3番なしの候補を表示する
            var dictionary = dic.Where(x => x.Key != 3).ToDictionary(x => x.Key, y => y.Value);

            // Read once for all rows. When the current language has a phonetic reading,
            // name-search cells are disabled on every row; _Grid_CellComboBoxSet also drops
            // priority choice 3 in that case.
            bool isSubVoice = LanguageCommon.LanguageDetailDic[MainDataList.SupportData.Language].HasPhonetic;
            for (int rowIndex = gdBase.Rows.Fixed; rowIndex < gdBase.Rows.Count; rowIndex++)
            {
                var item = (ListItem)gdBase.Rows[rowIndex].DataSource;
                var term = item.Term;

                //そんな端末の映像表示と表示スタイル設定
                var tblName = SSCommon.DBGetTable(sqlConn, term.TERM_NO_CD);
                var Ne_video_2_encoder = NewixTermTable.SelectFetchByKeyName(sqlConn, tblName, "NE_VIDEO_2_ENCODER").First().VALUE;
                if (Ne_video_2_encoder == "2")
                {
                    gdBase.CellDataMapSet(gdBase.GetCellRange(rowIndex, gdBase.Cols[(int)_EField.SG_VIDEO_DISPLAY].Index), dictionary, true);
                }
                else
                {
                    gdBase.CellDataMapSet(gdBase.GetCellRange(rowIndex, gdBase.Cols[(int)_EField.SG_VIDEO_DISPLAY].Index), dic, true);
                }

                gdBase.CellsIsEnabledSet(rowIndex, (int)_EField.SG_DISP_SCREEN_NAME_SEARCH_KBN, !isSubVoice);
            }
        }

        /// <summary>テンキー解錠情報が変更された時にコンボボックスを更新する</summary>
        /// <param name="rowIndex"></param>
        private void _OnTenKeyUnlockDispChanged(int rowIndex, bool cellStatusUpdate = true)
        {
            // Errors are only logged, not shown to the user. Priority choice 0 depends on this
            // column. A row without a ListItem gives null here, and _Grid_CellComboBoxSet then
            // throws, which this catch logs.
            try
            {
                var item = gdBase.Rows[rowIndex].DataSource as ListItem;
                _Grid_CellComboBoxSet(rowIndex, item);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
            }
        }

        /// <summary>テンキー情報が変更された時にコンボボックスを更新する</summary>
        /// <param name="rowIndex"></param>
        /// <param name="cellStatusUpdate">「編集中」背景色を更新するか</param>
        private void _OnTenKeyDispChanged(int rowIndex, bool cellStatusUpdate = true)
        {
            // A change here can add or remove priority choice 1, and it also decides whether 1 is
            // the fallback value in _Grid_CellComboBoxSet.
            try
            {
                var item = gdBase.Rows[rowIndex].DataSource as ListItem;
                _Grid_CellComboBoxSet(rowIndex, item);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
            }
        }

        /// <summary>フルキー情報が変更された時にコンボボックスを更新する</summary>
        /// <param name="rowIndex"></param>
        /// <param name="cellStatusUpdate">「編集中」背景色を更新するか</param>
        private void _OnFullKeyDispChanged(int rowIndex, bool cellStatusUpdate = true)
        {
            // A change here can add or remove priority choice 2.
            try
            {
                var item = gdBase.Rows[rowIndex].DataSource as ListItem;
                _Grid_CellComboBoxSet(rowIndex, item);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
            }
        }

        /// <summary>名前サーチ情報が変更された時にコンボボックスを更新する</summary>
        /// <param name="rowIndex"></param>
        /// <param name="cellStatusUpdate">「編集中」背景色を更新するか</param>
        private void _OnNameSearchDispChanged(int rowIndex, bool cellStatusUpdate = true)
        {
            // A change here can add or remove priority choice 3, although a phonetic language
            // keeps choice 3 removed whatever this value is.
            try
            {
                var item = gdBase.Rows[rowIndex].DataSource as ListItem;
                _Grid_CellComboBoxSet(rowIndex, item);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
            }
        }

        /// <summary>クイックボタン情報が変更された時にコンボボックスを更新する</summary>
        /// <param name="rowIndex"></param>
        /// <param name="cellStatusUpdate">「編集中」背景色を更新するか</param>
        private void _OnQuickDispChanged(int rowIndex, bool cellStatusUpdate = true)
        {
            try
            {
                // A change here can add or remove priority choice 4.
                var item = gdBase.Rows[rowIndex].DataSource as ListItem;
                _Grid_CellComboBoxSet(rowIndex, item);

                // The thumbnail cell is editable only while the quick screen value is 1.
                bool isEnable = item.SG_DISP_SCREEN_QUICK_KBN == int.Parse("1");
                gdBase.CellsIsEnabledSet(rowIndex, (int)_EField.SG_DISP_SCREEN_QUICK_THUMBNAIL_DISPLAY, isEnable);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
            }
        }

        /// <summary>QR表示が更新された時（＝QRコード情報が変更された時）にコンボボックスを更新する</summary>
        /// <param name="rowIndex"></param>
        /// <param name="cellStatusUpdate">「編集中」背景色を更新するか</param>
        private void _OnQRCodeDispChanged(int rowIndex, bool cellStatusUpdate = true)
        {
            // A change here can add or remove priority choice 5.
            try
            {
                var item = gdBase.Rows[rowIndex].DataSource as ListItem;
                _Grid_CellComboBoxSet(rowIndex, item);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds one row's priority-screen choices from CMB_PRIORITY_DISPLAY. Key 0 is kept only
        /// when the tenkey-unlock column is 1, key 1 for tenkey, key 2 for full key, key 3 for name
        /// search (and only when the language is not phonetic), key 4 for quick, and key 5 for QR.
        /// Other keys in the map are left alone.
        /// </summary>
        private void _Grid_CellComboBoxSet(int rowIndex, ListItem data)
        {
            var dictionary = ComboBoxItems.Get("CMB_PRIORITY_DISPLAY")
                .ToDictionary(x => int.Parse(x.Key), x => x.Value);

            if (data.SG_DISP_SCREEN_TENKEY_UNLOCK_KBN != int.Parse("1")) dictionary.Remove(0);
            if (data.SG_DISP_SCREEN_TENKEY_KBN != int.Parse("1")) dictionary.Remove(1);
            if (data.SG_DISP_SCREEN_FULLKEY_KBN != int.Parse("1")) dictionary.Remove(2);
            if (data.SG_DISP_SCREEN_NAME_SEARCH_KBN != int.Parse("1") || LanguageCommon.LanguageDetailDic[MainDataList.SupportData.Language].HasPhonetic) dictionary.Remove(3);
            if (data.SG_DISP_SCREEN_QUICK_KBN != int.Parse("1")) dictionary.Remove(4);
            if (data.SG_DISP_SCREEN_QR_CODE_SCAN_KBN != int.Parse("1")) dictionary.Remove(5);

            // The count check means -1 is dropped only when at least one other key remains, so the
            // map is not emptied by this step alone.
            if (dictionary.Count >= 2)
            {
                dictionary.Remove(-1);//何故か検索による結果移動の設定項目が-1のままになってデフォルト画面の設定が出来ないことがあるので次善策
            }

            gdBase.GetCellRange(rowIndex, (int)_EField.SG_DISP_SCREEN_PRIORITY_KBN).StyleNew.DataMap = dictionary;

            // If the current priority is no longer offered, it is replaced and the cell gets the
            // editing colour. The replacement is 1 when the tenkey column is 1, and otherwise the
            // first remaining key. Example: tenkey 2, full key 1, all others 2, priority 1. Keys
            // 0, 1, 3, 4 and 5 go, 2 remains, and -1 is dropped if it was present. Since 1 is no
            // longer in the map, priority becomes 2. If the map is empty, First() throws and the
            // calling handler logs it.
            if (!dictionary.ContainsKey(data.SG_DISP_SCREEN_PRIORITY_KBN))
            {
                var supportKbn = data.SG_DISP_SCREEN_TENKEY_KBN == int.Parse("1") ? data.SG_DISP_SCREEN_TENKEY_KBN : dictionary.First().Key;
                gdBase.SetData(rowIndex, (int)_EField.SG_DISP_SCREEN_PRIORITY_KBN, supportKbn);
                gdBase.GetCellRange(rowIndex, (int)_EField.SG_DISP_SCREEN_PRIORITY_KBN).StyleNew.BackColor = SSConst.m_ColorEditing;
            }
        }


        /// <summary>
        /// Returns false with errMsg set when validation fails, and then writes nothing. Otherwise
        /// it writes, in one transaction, the difference between _oldSgList and the current
        /// records, then reloads. Exceptions are logged and rethrown, including those raised by the
        /// reload after the commit, so a thrown exception does not by itself mean the commit
        /// failed.
        /// </summary>
        public override bool DoSave(SQLiteConnection sqlConn, ref string errMsg)
        {
            try
            {
                if (_HasInputErr(ref errMsg))
                {
                    return false;
                }

                SQLCommon.Transaction(sqlConn, (conn, trans) =>
                {
                    // Edits exist only in the SGDisp objects of DispItemList, so these are the new
                    // side and _oldSgList is the old side.
                    NorveviaDbEntityLight.OldNewUpdate(sqlConn, _oldSgList, DispItemList.Select(x => x.SGDisp));
                    trans.Commit();
                });

                // Without this reload, _oldSgList would still hold the pre-save records and the
                // next save would compare against them.
                this._DisplayReLoad(sqlConn);

                return true;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);

                throw;
            }
        }


        /// <summary>
        /// Checks every visible, non-fixed, non-frozen cell of every data row, gives failing cells
        /// the error colour, and returns true if any failed. There are two rules: full key and
        /// quick may not both be 1, and priority may not be -1. errMsg ends up holding the message
        /// of the last failure found, and the generic list-update warning is used if that text is
        /// empty.
        /// </summary>
        private bool _HasInputErr(ref string errMsg)
        {
            bool hasError = false;

            int rowFixed = gdBase.Rows.Fixed + gdBase.Rows.Frozen;
            int colFixed = gdBase.Cols.Fixed + gdBase.Cols.Frozen;
            for (int nRow = rowFixed; nRow < gdBase.Rows.Count; nRow++)
            {
                var item = gdBase.Rows[nRow].DataSource as ListItem;

                for (int nCol = colFixed; nCol < gdBase.Cols.Count; nCol++)
                {
                    var col = gdBase.Cols[nCol];
                    if (!col.Visible) continue;

                    // Mapping a column index straight to _EField relies on the column index
                    // equalling the enum value.
                    switch ((_EField)col.Index)
                    {
                        // Both columns reach this check, so when both values are 1, both cells on
                        // the row get the error colour. Once the pair is valid again, a cell still
                        // showing the error colour from an earlier check goes back to the editing
                        // colour.
                        case _EField.SG_DISP_SCREEN_FULLKEY_KBN:
                        case _EField.SG_DISP_SCREEN_QUICK_KBN:
                            if (item.SG_DISP_SCREEN_FULLKEY_KBN == int.Parse("1") && item.SG_DISP_SCREEN_QUICK_KBN == int.Parse("1"))
                            {
                                errMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_NAME_DISPLAY_FULLKEY_AND_QUICK");//"フルキーとクイックボタン名前表示両方は同時に表示できません";
                                hasError = true;
                                gdBase.GetCellRange(nRow, nCol).StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                            else if (gdBase.GetCellRange(nRow, col.Index).StyleDisplay.BackColor == SSConst.m_ColorErr)
                            {
                                gdBase.GetCellRange(nRow, col.Index).StyleNew.BackColor = SSConst.m_ColorEditing;
                            }
                            break;

                        case _EField.SG_DISP_SCREEN_PRIORITY_KBN:
                            if (item.SG_DISP_SCREEN_PRIORITY_KBN == -1)
                            {
                                errMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_DISPLAY_REQUIRED_SCREEN_PRIORITY");//"画面優先情報が入力されていません";
                                hasError = true;
                                gdBase.GetCellRange(nRow, nCol).StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                            break;

                        default:
                            break;
                    }
                }
            }

            // On success, errMsg is left as the caller passed it.
            if (!hasError) return false;

            if (string.IsNullOrEmpty(errMsg))
            {
                errMsg = MessageCommon.MsgWarListUpdate;
            }

            return true;
        }
        /// <summary>
        /// Reloads the records and rebinds the rows, handlers and per-cell maps, but does not
        /// rebuild the columns or the column maps from _GridSetup. Exceptions are not caught here,
        /// so they reach DoSave's catch.
        /// </summary>
        private void _DisplayReLoad(SQLiteConnection sqlConn)
        {
            try
            {
                //SetDataList以降の処理は再読み込みしてからでないと駄目
                this._DataLoad(sqlConn);
                gdBase.BeginUpdate();

                _GridSetupComplete(gdBase, DispItemList,
                    new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate>
                    {
                        [(int)_EField.SG_DISP_SCREEN_TENKEY_UNLOCK_KBN] = _OnTenKeyUnlockDispChanged,
                        [(int)_EField.SG_DISP_SCREEN_TENKEY_KBN] = _OnTenKeyDispChanged,
                        [(int)_EField.SG_DISP_SCREEN_FULLKEY_KBN] = _OnFullKeyDispChanged,
                        [(int)_EField.SG_DISP_SCREEN_NAME_SEARCH_KBN] = _OnNameSearchDispChanged,
                        [(int)_EField.SG_DISP_SCREEN_QUICK_KBN] = _OnQuickDispChanged,
                        [(int)_EField.SG_DISP_SCREEN_QR_CODE_SCAN_KBN] = _OnQRCodeDispChanged,
                    });

                _Grid_CellComboBoxSetAndStatusUpdate(sqlConn);
            }
            finally
            {
                gdBase.EndUpdate();
            }

        }
    }


}
