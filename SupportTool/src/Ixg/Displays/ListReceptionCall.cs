/*
 * Shows a grid with one row for each terminal that allows reception-call setting, and for each
 * callee room of a chosen tou and room-number range it holds the reception room set for that
 * terminal. Choosing a tou in the select panel splits that tou's eligible rooms into ranges. The
 * Display button then appends four columns per room in the chosen range, fills them from the
 * stored T_RECEPTION_CALL records and greys select buttons that fail the address-book and
 * mobile-call checks. Clicking a select button opens a room dialog and marks the row as edited.
 * DoSave turns each non-empty callee group into a record and writes the displayed rooms' records
 * in one transaction, with _oldReceptionCallList as the shared snapshot that filling, saving and
 * comparison read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using QuaviLin;
using QuaviLin.Controls;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using SupportTool.Commons;
using SupportTool.Displays;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Dialogs;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Sql;
using DravoDex.Net.Application;
using DravoDex.Net.System;
using DravoDex.Net.System.Collections;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using static SupportTool.Commons.SSConstLanguage;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;

namespace SupportTool.Ixg.Displays
{
    /// <summary>
    /// 電話機呼出部屋設定
    /// </summary>
    public class ListReceptionCall : IxgListBase, ICautionList
    {
        /// <summary>
        /// Language keys for the select panel texts, passed to LabelSet as indexes 0 to 4 in
        /// SelectPanelParamInit.
        /// </summary>
        private const string PANEL_LBL_RECEPTION_CALL_DISPLAY = "PANEL_LBL_RECEPTION_CALL_DISPLAY";
        private const string PANEL_LBL_TOU_NO_NAME = "PANEL_LBL_TOU_NO_NAME";
        private const string PANEL_LBL_ROOM_NO = "PANEL_LBL_ROOM_NO";
        private const string PANEL_BTN_DISPLAY = "PANEL_BTN_DISPLAY";
        private const string PANEL_BTN_RECEPTION_CALL_ALL_SETTING = "PANEL_BTN_RECEPTION_CALL_ALL_SETTING";

        /// <summary>
        /// 状態比較用成退避リスト
        /// </summary>
        private List<T_RECEPTION_CALL> _oldReceptionCallList;

        /// <summary>
        /// 局線一覧
        /// </summary>
        private List<ListItem> _dispAllTermList { get; set; } = new List<ListItem>();

        /// <summary>
        /// 呼出先部屋リスト
        /// </summary>
        private List<M_ROOM> _calleeRoomList = new List<M_ROOM>();

        /// <summary>
        /// 局線フィルター入力情報
        /// </summary>
        private Dictionary<string, List<M_ROOM>> _selectPanelRoomDic = new Dictionary<string, List<M_ROOM>>();

        /// <summary>
        /// 通知モード通知先リスト整合チェック状態フラグ
        /// </summary>
        private bool _notificationNotConsistencyFlg;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sqlConn">DB</param>
        public ListReceptionCall( SQLiteConnection sqlConn )
        {
            // Setup errors are logged and shown to the user rather than thrown, so the control is
            // still created; the finally block calls EndUpdate whether or not setup failed.
            try
            {
                this.InitializeComponent();
                this.FontInit();
                // Data must load before rows are built, because _GridReceptionCallerSetup adds one
                // row per entry in _dispAllTermList.
                this._DataLoad(sqlConn);
                this.SelectPanelParamInit();
                // BeginUpdate suspends grid redraw while rows are added; the matching EndUpdate is
                // in the finally block.
                this.gdBase.BeginUpdate();
                this._GridSetup();
                this._GridReceptionCallerSetup();
                this._GridSetupComplete(this.gdBase, null, null, null);
                // Clicks on the select-button cells created in _AddRoomCol come here and open the
                // room dialog.
                this.gdBase.ButtonCellClick += this._Grid_OnButtonCellClick;
                this._CautionListSet(new[] { LanguageData.Get("TS_LBL_RECEPTION_CALL_ROOM_ANNOTATION") });
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error(e, e.Message);
                SSCommon.MessageError(e.Message);
            }
            finally
            {
                this.gdBase.EndUpdate();
            }
        }
        #region private methods

        /// <summary>
        /// データ読み込み
        /// </summary>
        /// <param name="sqlConn">DB</param>
        private void _DataLoad( System.Data.Common.DbConnection sqlConn )
        {
            try
            {
                // Snapshot of every stored reception-call record; later filtered to the displayed
                // callee rooms for filling and saving.
                this._oldReceptionCallList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_RECEPTION_CALL>(sqlConn);
                // Keeps only terminals whose kind allows reception-call setting. Sorts by tou
                // code, then by room code as a number with non-numeric codes last, then by
                // terminal code. For example, room codes 2, 10 and A sort as 2, 10, A, where a
                // plain string sort would give 10, 2, A.
                this._dispAllTermList = (from x in NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>( sqlConn )
                                         where Device.CanReceptionCallSetting( (EDeviceKbn)x.TERM_KBN )
                                         select new ListItem(NorveviaDbEntityLight.Clone(x))).OrderBy( x => x.TouRoomTerm.TOU_NO_CD ).ThenBy( x => int.TryParse( x.TouRoomTerm.ROOM_NO_CD, out var y ) ? y : int.MaxValue ).ThenBy( x => x.TouRoomTerm.Data.TERM_NO_CD ).ToList();
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error(e, e.Message);
                // Rethrown so that the constructor's handler logs and shows the message.
                throw;
            }
        }

        /// <summary>
        /// グリッド初期化
        /// </summary>
        private void _GridSetup()
        {
            // The first five _EField names describe the fixed terminal columns 0 to 4; callee room
            // columns are added only when a range is displayed.
            this.gdBase.RowsColsSetup( Enum.GetNames( typeof( _EField ) ).Take( 5 ).ToArray(), 5 );
        }

        /// <summary>
        /// 表示対象行の作成
        /// </summary>
        private void _GridReceptionCallerSetup()
        {
            // Row order follows the sorted _dispAllTermList. Columns 0 to 4 match the first five
            // _EField values, and later code reads cells by casting those values to indexes.
            foreach (var item in this._dispAllTermList.Select(x => x.TouRoomTerm))
            {
                var row = this.gdBase.Rows.Add();
                row[0] = item.TOU_NO_CD;
                row[1] = item.ROOM_NO_CD;
                row[2] = item.Data.TERM_NM;
                row[3] = item.Data.TERM_ID;
                row[4] = item.Data.TERM_NO_CD;
            }
        }

        #region グリッドメソッド

        /// <summary>
        /// 局線フィルタ情報初期化
        /// </summary>
        private void SelectPanelParamInit()
        {
            // Builds one select panel with two combo boxes (tou and room range) and two buttons
            // (Display and bulk setting); the index enums below must match this layout. The
            // room-range list starts empty and is filled when a tou is chosen.
            var selectPanelParts = new IxgSelectPanelPartsTwoComboBoxWithTwoActionButton();
            selectPanelParts.LabelSet( 0, LanguageData.Get( PANEL_LBL_RECEPTION_CALL_DISPLAY ) );
            selectPanelParts.LabelSet( 1, LanguageData.Get( PANEL_LBL_TOU_NO_NAME ) );
            selectPanelParts.LabelSet( 2, LanguageData.Get( PANEL_LBL_ROOM_NO ) );
            selectPanelParts.LabelSet( 3, LanguageData.Get( PANEL_BTN_DISPLAY ) );
            selectPanelParts.LabelSet( 4, LanguageData.Get( PANEL_BTN_RECEPTION_CALL_ALL_SETTING ) );
            // Combo values are TOU_ID strings, and the changing handler compares room TOU_ID
            // against them.
            selectPanelParts.ComboBoxDataSourceSet((int)_ETouRoomPartsComboBoxIndex.TouNo, SystemDataList.TouList.ToDictionary(x => x.TOU_ID.ToString(), x => x.FullText()));
            selectPanelParts.ComboBoxDataSourceSet((int)_ETouRoomPartsComboBoxIndex.RoomNo, new Dictionary<string, string>());
            selectPanelParts.ComboBoxSelectedValueChanging += this._TouRoomFilter_OnComboBoxSelectedValueChanging;
            selectPanelParts.ButtonClick += this._TouRoomFilter_OnButtonClick;
            this.SelectPanelPartsList = new List<IxgSelectPanelPartsBase> { selectPanelParts };
        }

        /// <summary>
        /// 局線フィルタ異動前処理
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="index">コンボボックスインデックス</param>
        private void _TouRoomFilter_OnComboBoxSelectedValueChanging(object sender, int index, ref bool cancel, string oldValue, string newValue)
        {
            // Only a change of the tou combo is handled. It rebuilds _selectPanelRoomDic and the
            // room-range combo from the new tou's rooms that allow reception calls.
            var selectPanelParts = ( IxgSelectPanelPartsTwoComboBoxWithTwoActionButton ) sender;
            if (index == (int)_ETouRoomPartsComboBoxIndex.TouNo)
            {
                this._selectPanelRoomDic.Clear();
                var selectPanelRoomList = new List<M_ROOM>();
                foreach (var room in SystemDataList.RoomList.Where(x => Room.CanReceptionCallRoom((ERoomKbn)x.ROOM_KBN) && x.TOU_ID.ToString() == newValue))
                {
                    selectPanelRoomList.Add(room);
                    // Rooms are cut into chunks of the configured size; for example, seven rooms
                    // with size 3 give chunks of 3, 3 and 1. If the parsed size is zero or below,
                    // Count never equals it and every room ends up in one chunk.
                    if(selectPanelRoomList.Count == SSCommon.TryParseInt32(MainDataList.SupportData.iCols_interval_Reception_Call))
                    {
                        this._selectPanelRoomDic.Add(this.GetSelectPanelRoomDic_KeyValuePair(selectPanelRoomList));
                        selectPanelRoomList.Clear();
                    }
                }
                // Adds the last, shorter chunk left after the loop; with no matching rooms the
                // dictionary stays empty.
                if (selectPanelRoomList.Any())
                {
                    this._selectPanelRoomDic.Add(this.GetSelectPanelRoomDic_KeyValuePair(selectPanelRoomList));
                }
                // Keys serve as both display text and value, so the selected value passed to
                // _DisplayGridLoad is the dictionary key itself.
                selectPanelParts.ComboBoxDataSourceSet((int)_ETouRoomPartsComboBoxIndex.RoomNo, this._selectPanelRoomDic.ToDictionary(x => x.Key, x => x.Key));
                selectPanelParts.ReArrange();
            }
        }

        /// <summary>
        /// キー値を取得
        /// </summary>
        /// <param name="roomList">部屋リスト</param>
        /// <returns>KeyValuePair</returns>
        private KeyValuePair<string, List<M_ROOM>> GetSelectPanelRoomDic_KeyValuePair(List<M_ROOM> roomList)
        {
            // Min and Max compare ROOM_NO_CD as strings, so the key spans the lowest and highest
            // codes in string order; for example, rooms 101, 102 and 103 give "101 - 103". This
            // key is what the room combo shows and what _InitializeCalleeRoomCol looks up.
            var rootNoMin = roomList.Min(x => x.ROOM_NO_CD);
            var rootNoMax = roomList.Max(x => x.ROOM_NO_CD);
            return new KeyValuePair<string, List<M_ROOM>>(rootNoMin + " - " + rootNoMax, roomList.Select(x => NorveviaDbEntityLight.Clone(x)).ToList());
        }

        /// <summary>
        /// 局線フィルター処理
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="index">ボタンインデックス</param>
        private void _TouRoomFilter_OnButtonClick(object sender, int index)
        {
            // Opens a connection for each click and closes it in finally, whatever the button or
            // outcome; the index follows the panel's button order as given by
            // _ETouRoomPartsButtonIndex.
            SQLiteConnection sqlConn = null;
            var panel = (IxgSelectPanelPartsTwoComboBoxWithTwoActionButton) sender;
            var touNo = panel.ComboBoxValueGet((int)_ETouRoomPartsComboBoxIndex.TouNo);
            var roomNo = panel.ComboBoxValueGet((int)_ETouRoomPartsComboBoxIndex.RoomNo);
            try
            {
                sqlConn = SQLCommon.ROpenDataBese();
                switch (index)
                {
                    case (int)_ETouRoomPartsButtonIndex.Display:
                        this._DisplayGridLoad(sqlConn, touNo, roomNo);
                        break;
                    case (int)_ETouRoomPartsButtonIndex.ReceptionCallAllSetting:
                        this._ReceptionCallAllSettingDialogShow(sqlConn, touNo, roomNo);
                        break;
                }
            }
            catch ( Exception ex )
            {
                AppCommon.Logger.Error( ex, ex.Message );
                SSCommon.MessageError( ex.Message );
            }
            finally
            {
                SQLCommon.CloseDataBese(ref sqlConn);
            }
        }

        /// <summary>
        /// 表示ボタン処理
        /// </summary>
        /// <param name="sqlConn">DB</param>
        /// <param name="touId">局番号</param>
        /// <param name="roomNoRange">部屋番号</param>
        private void _DisplayGridLoad(SQLiteConnection sqlConn, string touId, string roomNoRange )
        {
            //選択されていない場合
            if (string.IsNullOrEmpty(touId))
            {
                SSCommon.MessageWarning(LanguageData.Get("MSG_WAR_TOU_NO_NOT_SELECT"));
                return;
            }
            if (string.IsNullOrEmpty(roomNoRange))
            {
                SSCommon.MessageWarning(LanguageData.Get("MSG_WAR_ROOM_NO_NOT_SELECT"));
                return;
            }

            // The grid is rebuilt only when the parent form's PrepareChgDsp returns true;
            // CreateDispChangeMessage and EndDispChangeMessage bracket the rebuild.
            var parent = (Parent)this.ParentForm;
            if (parent.PrepareChgDsp(sqlConn))
            {
                parent.CreateDispChangeMessage();
                this._InitializeCalleeRoomCol(sqlConn, roomNoRange);
                parent.EndDispChangeMessage();
            }
        }

        /// <summary>
        /// 一括設定ダイアログを表示
        /// </summary>
        /// <param name="sqlConn">DB</param>
        /// <param name="touId">局番号</param>
        /// <param name="roomNoRange">部屋番号</param>
        private void _ReceptionCallAllSettingDialogShow(SQLiteConnection sqlConn, string touId, string roomNoRange)
        {
            // The edit flag is read before IsFinishSave so that, when the user answers No, a flag
            // that was set beforehand is put back; Cancel returns without opening the dialog.
            var parent = (Parent)this.ParentForm;
            //編集有無
            var editFlag = SSCommon.g_EditFlag;
            var result = parent.IsFinishSave(sqlConn);
            if (result == DialogResult.Cancel)
            {
                return;
            }

            if (result == DialogResult.No)
            {
                //編集ありの場合のみ、編集フラグはtrueを戻す
                if (editFlag)
                {
                    SSCommon.g_EditFlag = editFlag;
                }
            }

            // Once the bulk dialog returns OK, the stored records have changed, so the snapshot is
            // refetched before the grid is rebuilt from it.
            using (var setting = new ReceptionCallAllSetting())
            {
                this._GuideHelpClose();
                if (setting.ShowDialog() == DialogResult.OK)
                {
                    this._oldReceptionCallList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_RECEPTION_CALL>(sqlConn);
                    this.gdBase.BeginUpdate();
                    //表示ボタンを押していない場合(未選択)
                    if (string.IsNullOrEmpty(touId) || string.IsNullOrEmpty(roomNoRange))
                    {
                        // With no tou or range chosen there are no room columns to refresh. The
                        // grid is cut back to the five terminal columns and the callee list is
                        // emptied, so a later save has no old records to compare.
                        this.gdBase.Cols.Count = 5;
                        this._calleeRoomList.Clear();
                    }
                    else
                    {
                        this._InitializeCalleeRoomCol(sqlConn, roomNoRange);
                    }
                    this.gdBase.EndUpdate();
                    // The grid now matches the database, so the edit flag is cleared.
                    SSCommon.g_EditFlag = false;
                    // The dialog reports its own notification-consistency result, shown here with
                    // the same message DisplayMessageSaveAfter uses after a save.
                    if (setting.notificationNotConsistencyFlg)
                    {
                        SSCommon.MessageComplete(LanguageData.Get("MSG_RECEPTION_MODE_NOTIFICATION_NOT_SET"));
                    }
                }
            }
        }

        /// <summary>
        /// 呼出先部屋を初期化
        /// </summary>
        /// <param name="sqlConn">DB</param>
        /// <param name="roomNoRange">部屋番号</param>
        private void _InitializeCalleeRoomCol(SQLiteConnection sqlConn, string roomNoRange)
        {
            //呼出先部屋列削除
            this.gdBase.Cols.Count = 5;

            //画面設定用の列を追加
            var editRow = this.gdBase.Cols.Add();
            // EDIT_ROW is added first at index 5, and every room column is then inserted at index
            // 5 or later in front of it, so it ends up last, after all room groups. DoSave skips
            // it by name, and _DispSelectRoom sets it to true for an edited row.
            editRow.Name = "EDIT_ROW";
            editRow.Visible = false;

            //呼出先部屋情報を取得
            this._calleeRoomList = this._selectPanelRoomDic[roomNoRange];

            //呼出先部屋列作成
            this._CreateCalleeRoomCol();
            // Order matters: columns must exist and be named before _GridDataSetup writes by
            // column name, and _Grid_SetUnable walks the finished button columns. The room list
            // comes from _selectPanelRoomDic, so roomNoRange must be one of its keys or the lookup
            // throws KeyNotFoundException.
            this._GridDataSetup();
            this._Grid_SetUnable(sqlConn);
            this._GridSetupComplete(this.gdBase, null, null, null);
        }

        /// <summary>
        /// 呼出先部屋列作成
        /// </summary>
        private void _CreateCalleeRoomCol()
        {
            // Room groups start right after the five terminal columns, so room k occupies columns
            // 5+4k to 8+4k. For the first room these are the _EField values 5 to 8, which other
            // methods rely on.
            var calleeRoomAddColIndex = 5;
            foreach (var room in this._calleeRoomList)
            {
                // TouDic must contain the room's TOU_ID; its TOU_NO_CD becomes part of the header
                // text.
                var touNoCd = SystemDataList.TouDic[room.TOU_ID].TOU_NO_CD;
                this._CopyCalleeRoomCol(touNoCd, room.ROOM_NO_CD, room.ROOM_NM, room.ROOM_ID, ref calleeRoomAddColIndex);
            }

        }
        /// <summary>
        /// 呼出先部屋列作成
        /// </summary>
        private void _CopyCalleeRoomCol( string touNoCd, string roomNoCd, string roomNm, long roomId, ref int calleeRoomAddColIndex )
        {
            // Walks the four callee fields in _EField declaration order, giving each room its
            // tou-code, room-code, room-name and select-button columns in that order. The index is
            // passed by ref so that the next room continues after them.
            foreach (var orgFieldKey in Enum.GetValues(typeof(_EField)).Cast<_EField>().Where(x => x == _EField.TS_RECEPTION_CALL_TOU_NO_CD || x == _EField.TS_RECEPTION_CALL_ROOM_NO_CD || x == _EField.TS_RECEPTION_CALL_ROOM_NM || x == _EField.TS_RECEPTION_CALL_ROOM_SELECT_BTN).ToArray())
            {
                var addColKey = Enum.GetName(typeof( _EField ), orgFieldKey);
                var gridButton = false;
                var titleGridColor = true;
                // The select column gets a button and no title colour; the three data columns get
                // the title colour.
                if (orgFieldKey == _EField.TS_RECEPTION_CALL_ROOM_SELECT_BTN)
                {
                    gridButton = true;
                    titleGridColor = false;
                }

                this._AddRoomCol(touNoCd, roomNoCd, roomNm, roomId, calleeRoomAddColIndex, addColKey, titleGridColor, gridButton);
                calleeRoomAddColIndex++;
            }

        }
        /// <summary>
        /// 呼出先部屋列追加
        /// </summary>
        /// <param name="touNoCd">局番号</param>
        /// <param name="roomNoCd">部屋番号</param>
        /// <param name="roomNm">部屋名</param>
        /// <param name="roomId">部屋ID</param>
        /// <param name="addColIndex">追加対象列</param>
        /// <param name="addColKey">追加対象フィールドキー</param>
        /// <param name="titleGridColor">ヘッダー色の有無</param>
        /// <param name="gridButton">ボタン有無</param>
        private void _AddRoomCol( string touNoCd, string roomNoCd, string roomNm, long roomId, int addColIndex, string addColKey, bool titleGridColor, bool gridButton )
        {
            // Inserting shifts every later column, including EDIT_ROW, one place to the right.
            var addCol = this.gdBase.Cols.Insert( addColIndex );
            this.gdBase.IxColumnInit( addCol, addColKey, false );
            // _GetColName and _GetColRoomId expect the resulting name to be the field name, an
            // underscore and the room ID, such as TS_RECEPTION_CALL_ROOM_NM_42 for room 42.
            this._ChangeColName( addCol.Index, roomId );
            if (titleGridColor)
            {
                addCol.StyleNew.BackColor = SSConst.m_TitleGridColor;
            }

            if (gridButton)
            {
                // Button columns cannot be edited, sorted or filtered; their GridButton editor
                // shows the localized select text.
                addCol.AllowEditing = false;
                addCol.AllowSorting = false;
                addCol.AllowFiltering = AllowFiltering.None;
                addCol.Editor = new GridButton { Text = LanguageData.Get("BTN_SELECT") };
            }
            // Header rows 2 and 3, within the five fixed rows, show the tou caption with its code
            // and the room code with its name.
            this.gdBase.SetData(2, addCol.Index, MainDataList.HeaderCaptions["XX_TOU_NO"].Code1 + touNoCd);
            this.gdBase.SetData(3, addCol.Index, roomNoCd + " / " + roomNm);
        }

        /// <summary>
        /// 呼出元情報のみを表示されている場合、列名に部屋IDを追加してネームを変更する
        /// </summary>
        /// <param name="colIndex">列名をを変更したい列のINDEX</param>
        /// <param name="roomId">列名に追加する部屋ID</param>
        private void _ChangeColName(Int32 colIndex, long roomId)
        {
            Column col = this.gdBase.Cols[colIndex];
            // Appends an underscore and the room ID to the current name; for example, a name X
            // becomes X_42 for room 42.
            col.Name = col.Name + "_" + roomId.ToString();
        }

        /// <summary>
        /// 初期データ表示
        /// </summary>
        private void _GridDataSetup()
        {
            try
            {
                // Keeps only stored records whose calling room is one of the displayed rooms, so
                // every record written below has matching columns.
                var settingList = this._oldReceptionCallList.Where(x => this._calleeRoomList.Any(y => y.ROOM_ID == x.CALL_ROOM_ID)).ToList();
                for (int row = this.gdBase.Rows.Fixed; row < this.gdBase.Rows.Count; row++)
                {
                    // The terminal ID in column 3 ties the row to its records; a terminal can have
                    // one record per displayed calling room.
                    long termId = SSCommon.TryParseInt64(this.gdBase.GetData(row, (int)_EField.TS_RECEPTION_TERM_ID));
                    foreach (var receptionSetting in settingList.Where(x => x.TERM_ID == termId))
                    {
                        // The reception room's tou code, room code and name are resolved from
                        // RECEPTION_ROOM_ID without a term. They are written, by column name, into
                        // the three data columns of the calling room's group.
                        var receptionCallRoom = new TouRoomJoinInfo<M_TERM>(null, receptionSetting.RECEPTION_ROOM_ID);
                        this.gdBase.SetData(row, this._GetColName(_EField.TS_RECEPTION_CALL_TOU_NO_CD, receptionSetting.CALL_ROOM_ID), receptionCallRoom.TOU_NO_CD);
                        this.gdBase.SetData(row, this._GetColName(_EField.TS_RECEPTION_CALL_ROOM_NO_CD, receptionSetting.CALL_ROOM_ID), receptionCallRoom.ROOM_NO_CD);
                        this.gdBase.SetData(row, this._GetColName(_EField.TS_RECEPTION_CALL_ROOM_NM, receptionSetting.CALL_ROOM_ID), receptionCallRoom.Room.ROOM_NM);
                    }
                }
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error(e, e.Message);
                throw;
            }
        }

        /// <summary>
        /// グリッドデータを無効にするかどうかのチェク
        /// </summary>
        /// <param name="sqlConn">DBコネクション</param>
        private void _Grid_SetUnable(SQLiteConnection sqlConn)
        {
            try
            {
                // The scan starts at the first select-button column, index 8, and steps four
                // columns to each next room's button, so only button cells are greyed. It stops
                // before EDIT_ROW, which sits one column after the last button.
                const int firstLoopColIndex = (int)_EField.TS_RECEPTION_CALL_ROOM_SELECT_BTN;
                const int fieldInterval = 4;

                //選択できる対象の端末
                var termTouRoomList = SystemDataList.TouRoomInfoGet(sqlConn).Where(x => Device.HasRoomSetting((EDeviceKbn)x.Term.TERM_KBN)).ToList();
                // Mobile call records are read once and matched per row below by TERM_ID and
                // BOOK_ROOM_ID.
                var mobileCallList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_MOBILE_CALL>(sqlConn);

                //グリッドループ
                for (int rowIndex = this.gdBase.Rows.Fixed; rowIndex < this.gdBase.Rows.Count; rowIndex++)
                {
                    bool enableTermFlag = true;
                    var termNoCd = this.gdBase.GetData(rowIndex, (int)_EField.TS_RECEPTION_TERM_NO_CD).ToString();
                    long termId = SSCommon.TryParseInt64(this.gdBase.GetData(rowIndex, (int)_EField.TS_RECEPTION_TERM_ID));
                    // Each row reads the address book for its own terminal number, keyed by
                    // terminal number; below, an entry counts only when its second value is not
                    // "1".
                    Dictionary<string, List<string>> addressBook = new Dictionary<string, List<string>>();
                    SSCommon.DBAddressBookDataRead(sqlConn, termNoCd, ref addressBook);
                    // Every button in the row is greyed when no terminal that passes
                    // CanReceptionTerm for its kind and room kind has a counting entry in that
                    // address book.
                    if (!termTouRoomList.Any(x => Device.CanReceptionTerm((EDeviceKbn)x.Term.TERM_KBN, (ERoomKbn)x.Room.ROOM_KBN) && addressBook.ContainsKey(x.TERM_NO_CD) && addressBook[x.TERM_NO_CD][1] != "1"))
                    {
                        enableTermFlag = false;
                    }
                    // A room's button keeps its colour when some room-setting terminal in that
                    // room has a counting entry, or when a mobile call record links this row's
                    // terminal to the room; Union joins both lists.
                    var code1SettingRoomList = this._calleeRoomList.Where(x => termTouRoomList.Any(y => x.ROOM_ID == y.Room.ROOM_ID && addressBook.ContainsKey(y.TERM_NO_CD) && addressBook[y.TERM_NO_CD][1] != "1")).ToList();
                    var mobileUsedList = this._calleeRoomList.Where(x => mobileCallList.Any(y => y.TERM_ID == termId && y.BOOK_ROOM_ID == x.ROOM_ID)).ToList();
                    var roomSettingList = code1SettingRoomList.Union(mobileUsedList);

                    var colCount = firstLoopColIndex;
                    while (colCount < this.gdBase.Cols.Count)
                    {
                        var colEnable = true;
                        // The room ID is parsed from the button column's name. All returns true,
                        // and the cell is greyed, when no room in the union has that ID, including
                        // when the union is empty.
                        if (roomSettingList.All(x => x.ROOM_ID != this._GetColRoomId(_EField.TS_RECEPTION_CALL_ROOM_SELECT_BTN, colCount)))
                        {
                            colEnable = false;
                        }

                        if (!enableTermFlag || !colEnable)
                        {
                            // Only the button cell's back colour is set; the group's three data
                            // cells keep their style.
                            this.gdBase.GetCellRange(rowIndex, colCount).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        }
                        colCount += fieldInterval;
                    }
                }
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error(e, e.Message);
                throw;
            }
        }

        /// <summary>
        /// 指定したフィールドから部屋IDを除いた列名を返す
        /// </summary>
        /// <param name="field">フィールド</param>
        /// <param name="roomId">部屋ID</param>
        private string _GetColName(_EField field, long roomId)
        {
            // Builds a column name from a field and a room ID; for example,
            // TS_RECEPTION_CALL_ROOM_NM and 42 give TS_RECEPTION_CALL_ROOM_NM_42, the same pattern
            // _ChangeColName appends.
            return Enum.GetName(typeof(_EField), field) + "_" + roomId.ToString();
        }

        /// <summary>
        /// 列名から指定したフィールド名を除いた部屋IDを返す
        /// </summary>
        /// <param name="field">フィールド</param>
        /// <param name="colIndex">列</param>
        private long _GetColRoomId(_EField field, int colIndex)
        {
            // Reverses _GetColName by removing the field name and underscore and parsing what is
            // left. The field must be the column's own field; otherwise the remaining text is not
            // a number and Convert.ToInt64 throws.
            var colName = this.gdBase.Cols[colIndex].Name;
            return Convert.ToInt64(colName.Replace(field.ToString() + "_", ""));
        }

        /// <summary>
        /// 呼出先グリッドのボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベント送信者</param>
        /// <param name="e">イベント引数</param>
        private void _Grid_OnButtonCellClick( object sender, RowColEventArgs e )
        {
            // Errors from the dialog path are logged and shown instead of escaping the grid event.
            try
            {
                this._DispSelectRoom(e.Row, e.Col);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// 部屋選択画面を表示する
        /// </summary>
        /// <param name="rowIndex">対象行</param>
        /// <param name="colIndex">対象列</param>
        private void _DispSelectRoom(int rowIndex, int colIndex)
        {
            // The clicked button column's name gives the room ID, and from it the three sibling
            // data columns of the same group are found by name.
            var colRoomId = _GetColRoomId(_EField.TS_RECEPTION_CALL_ROOM_SELECT_BTN, colIndex);
            var colNameTouNoCd = _GetColName(_EField.TS_RECEPTION_CALL_TOU_NO_CD, colRoomId);
            var colNameRoomNoCd = _GetColName(_EField.TS_RECEPTION_CALL_ROOM_NO_CD, colRoomId);
            var colNameRoomNm = _GetColName(_EField.TS_RECEPTION_CALL_ROOM_NM, colRoomId);

            // The group's current tou and room codes are passed as the preselection, along with
            // the row's terminal number.
            var setList = new List<ManagementSelectDialog.RoomItem> { new ManagementSelectDialog.RoomItem((string)this.gdBase.GetData(rowIndex, colNameTouNoCd), (string)this.gdBase.GetData(rowIndex, colNameRoomNoCd)) };
            string termNoCd = this.gdBase.GetData(rowIndex, (int)_EField.TS_RECEPTION_TERM_NO_CD).ToString();

            using (var setting = new ManagementSelectDialog(ManagementSelectRoomType.RECEPTION_CALL_ROOM, setList, termNoCd))
            {
                this._GuideHelpClose();
                if (setting.ShowDialog() == DialogResult.OK)
                {
                    // On OK the group is cleared first, so a dialog that returns no item leaves
                    // the cells empty, which DoSave treats as no record for this room; otherwise
                    // only the first selected item is used.
                    this.gdBase.SetData(rowIndex, colNameTouNoCd, string.Empty);
                    this.gdBase.SetData(rowIndex, colNameRoomNoCd, string.Empty);
                    this.gdBase.SetData(rowIndex, colNameRoomNm, string.Empty);
                    if (setting.SelectItemList.Count > 0)
                    {
                        this.gdBase.SetData(rowIndex, colNameTouNoCd, setting.SelectItemList[0].DS_MANAGEMENT_SELECT_TOU_NO_CD);
                        this.gdBase.SetData(rowIndex, colNameRoomNoCd, setting.SelectItemList[0].DS_MANAGEMENT_SELECT_ROOM_NO_CD);
                        this.gdBase.SetData(rowIndex, colNameRoomNm, setting.SelectItemList[0].DS_MANAGEMENT_SELECT_ROOM_NM);
                    }
                    // Marks the row in the hidden EDIT_ROW column and sets the global edit flag
                    // that _ReceptionCallAllSettingDialogShow also reads and clears.
                    this.gdBase.SetData(rowIndex, "EDIT_ROW", true);
                    SSCommon.g_EditFlag = true;
                    this.Refresh();
                }
            }
        }

        #endregion

        /// <summary>
        /// Grid列挙型
        /// </summary>
        private enum _EField
        {
            //表示対象局線
            TS_RECEPTION_TOU_NO_CD,
            /// <summary>
            /// Values 0 to 4 are the fixed terminal columns and 5 to 8 are the first room's group.
            /// The code casts these values to column indexes and offsets, so their order and count
            /// must stay as declared.
            /// </summary>
            TS_RECEPTION_ROOM_NO_CD,
            TS_RECEPTION_TERM_NM,
            TS_RECEPTION_TERM_ID,
            TS_RECEPTION_TERM_NO_CD,
            //呼出先部屋の情報
            TS_RECEPTION_CALL_TOU_NO_CD,
            /// <summary>
            /// TS_RECEPTION_CALL_ROOM_NO_CD minus TS_RECEPTION_CALL_TOU_NO_CD is 1, the offset
            /// DoSave uses to read the room code beside a tou code.
            /// </summary>
            TS_RECEPTION_CALL_ROOM_NO_CD,
            TS_RECEPTION_CALL_ROOM_NM,
            //ボタン
            TS_RECEPTION_CALL_ROOM_SELECT_BTN,
        }

        /// <summary>
        /// _TouRoomPartsComboBox列挙子
        /// </summary>
        private enum _ETouRoomPartsComboBoxIndex
        {
            /// <summary>
            /// Indexes of the select panel's two combo boxes, in the order SelectPanelParamInit
            /// fills them.
            /// </summary>
            TouNo,
            RoomNo,
        }

        /// <summary>
        /// _TouRoomPartsButton列挙子
        /// </summary>
        private enum _ETouRoomPartsButtonIndex
        {
            /// <summary>
            /// Button indexes received by _TouRoomFilter_OnButtonClick; 0 shows the chosen range
            /// and 1 opens the bulk setting dialog.
            /// </summary>
            Display,
            ReceptionCallAllSetting,
        }

        /// <summary>
        /// 局線一覧
        /// </summary>
        private class ListItem : ListItemBase
        {
            /// <summary>
            /// Joins a terminal with its room through ROOM_ID. It supplies the tou, room and
            /// terminal values of one grid row and the sort keys used in _DataLoad.
            /// </summary>
            public TouRoomJoinInfo<M_TERM> TouRoomTerm { get; }

            public ListItem(M_TERM term)
            {
                TouRoomTerm = new TouRoomJoinInfo<M_TERM>(term, term.ROOM_ID);
            }
        }


        #endregion

        /// <summary>
        /// Rebuilds the displayed rooms' reception-call records from the grid and writes them in
        /// one transaction. Returns true on success; failures are logged and rethrown to the
        /// caller.
        /// </summary>
        public override bool DoSave(SQLiteConnection sqlConn, ref string errMsg)
        {
            try
            {
                SQLCommon.Transaction(sqlConn, (_, trans) =>
                {
                    var receptionCallList = new List<T_RECEPTION_CALL>();

                    // The same four-column group width used in _Grid_SetUnable.
                    const int fieldInterval = 4;
                    for (var rowIndex = this.gdBase.Rows.Fixed; rowIndex < this.gdBase.Rows.Count; rowIndex++)
                    {
                        //表示対象点線切替の列名(右カラム)分回す
                        var colIndex = this.gdBase.Cols.Frozen;
                        // The scan starts at Cols.Frozen and steps by four, so it expects Frozen
                        // to be the first callee tou-code column, which puts every step on a
                        // group's tou-code cell. EDIT_ROW, the last column, is skipped by name.
                        while (colIndex < this.gdBase.Cols.Count)
                        {
                            if (this.gdBase.Cols[colIndex].Name.Equals("EDIT_ROW"))
                            {
                                colIndex += fieldInterval;
                                continue;
                            }

                            // An empty tou-code cell means no reception room is set for this
                            // calling room, so no record is added to the new list.
                            if (string.IsNullOrEmpty(this.gdBase.GetData(rowIndex, colIndex)?.ToString() ?? string.Empty))
                            {
                                colIndex += fieldInterval;
                                continue;
                            }
                            // Resolves the reception room ID from the tou code in this cell and
                            // the room code one column to the right; First throws if either code
                            // has no match in TouRoomDic.
                            var recptionRoomId = SystemDataList.TouRoomDic.First(x => x.Key.TOU_NO_CD == this.gdBase.GetData(rowIndex, colIndex).ToString()).First(x => x.ROOM_NO_CD == this.gdBase.GetData(rowIndex, colIndex + ((int)_EField.TS_RECEPTION_CALL_ROOM_NO_CD - (int)_EField.TS_RECEPTION_CALL_TOU_NO_CD)).ToString()).ROOM_ID;

                            // TERM_ID comes from the row and CALL_ROOM_ID from this tou-code
                            // column's name, giving at most one record per terminal and calling
                            // room.
                            receptionCallList.Add(new T_RECEPTION_CALL
                            {
                                TERM_ID = SSCommon.TryParseInt64( this.gdBase.GetData( rowIndex, (int)_EField.TS_RECEPTION_TERM_ID ) ),//行情報を取得
                                CALL_ROOM_ID = this._GetColRoomId( _EField.TS_RECEPTION_CALL_TOU_NO_CD, colIndex ),
                                RECEPTION_ROOM_ID = recptionRoomId,
                            });
                            colIndex += fieldInterval;
                        }
                    }

                    try
                    {
                        // Old records are limited to the displayed rooms, so records for rooms
                        // outside the current range take no part in the comparison with the new
                        // list.
                        NorveviaDbEntityLight.OldNewUpdate(sqlConn, this._oldReceptionCallList.Where(x => this._calleeRoomList.Any(y => y.ROOM_ID == x.CALL_ROOM_ID)).ToList(), receptionCallList);
                        trans.Commit();
                        var receptionModeNotificationList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_RECEPTION_MODE_NOTIFICATION>(sqlConn);
                        // New records that differ from every old record in term, calling room or
                        // reception room are checked for a matching T_RECEPTION_MODE_NOTIFICATION
                        // entry. The query reads _oldReceptionCallList lazily, and Any on the next
                        // line runs it before the snapshot is refetched below.
                        var notRealizedSettingList = receptionCallList.Where(x => !this._oldReceptionCallList.Any(y => x.TERM_ID == y.TERM_ID && x.CALL_ROOM_ID == y.CALL_ROOM_ID && x.RECEPTION_ROOM_ID == y.RECEPTION_ROOM_ID));
                        this._notificationNotConsistencyFlg = notRealizedSettingList.Any(x => !receptionModeNotificationList.Any(y => y.ROOM_ID == x.RECEPTION_ROOM_ID && y.NOTIFICATION_TERM_ID == x.TERM_ID));
                    }
                    catch
                    {
                        // Any failure after the writes rolls the transaction back and rethrows.
                        trans.Rollback();
                        throw;
                    }
                });
                
                // The snapshot is refetched so that later fills and saves compare against what was
                // just stored.
                this._oldReceptionCallList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_RECEPTION_CALL>(sqlConn);
                //グリッドの更新セル(編集行の渡された内容)をクリア
                this.gdBase.CellsEditClear();
                return true;
            }
            catch ( Exception ex )
            {
                AppCommon.Logger.Error( ex, ex.Message );
                throw;
            }
        }

        /// <summary>
        /// 保存終了后処理
        /// </summary>
        public override void DisplayMessageSaveAfter()
        {
            // Reads the flag set during the last DoSave; this method does not reset it.
            if ( this._notificationNotConsistencyFlg )
            {
                SSCommon.MessageComplete(LanguageData.Get("MSG_RECEPTION_MODE_NOTIFICATION_NOT_SET"));
            }
        }

        private IContainer components;

        /// <summary>
        /// The grid: five fixed header rows, terminal data in columns 0 to 4, then one four-column
        /// group per displayed room and the hidden EDIT_ROW column.
        /// </summary>
        public IxgC1FlexGrid gdBase;

        /// <summary>
        /// Disposes the components container when disposing and one exists, then defers to the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets Rows.Fixed to 5, so the loops that start at Rows.Fixed skip the header rows; the
        /// five AliceBlue columns in ColumnInfo are the terminal columns.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ListReceptionCall));
            this.gdBase = new IxgC1FlexGrid();
            ((ISupportInitialize)this.gdBase).BeginInit();
            this.SuspendLayout();
            this.gdBase.AllowDragging = AllowDraggingEnum.None;
            this.gdBase.AllowEditFlagUpdate = true;
            this.gdBase.AllowFiltering = true;
            this.gdBase.AllowMerging = AllowMergingEnum.Custom;
            this.gdBase.AllowSorting = AllowSortingEnum.None;
            this.gdBase.AutoClipboard = true;
            this.gdBase.ClipboardCopyWithHide = false;
            this.gdBase.ClipboardCopyWithZeroWidth = true;
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:\"BackColor:AliceBlue;\";}\t";
            this.gdBase.Dock = DockStyle.Fill;
            this.gdBase.DrawMode = DrawModeEnum.OwnerDraw;
            this.gdBase.HelpEnabled = true;
            this.gdBase.KeyActionTab = KeyActionEnum.MoveAcrossOut;
            this.gdBase.Location = new System.Drawing.Point(0, 0);
            this.gdBase.Name = "gdBase";
            this.gdBase.NullEmptyString = ";";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdBase.ScrollOptions = ScrollFlags.DelayedScroll;
            this.gdBase.Size = new System.Drawing.Size(300, 300);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 4;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.gdBase);
            this.Name = "ListReceptionCall";
            this.Text = "ListElectricKeySetting";
            ((ISupportInitialize)this.gdBase).EndInit();
            this.ResumeLayout(false);
        }
    }
}
