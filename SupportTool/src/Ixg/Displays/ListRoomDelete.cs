/*
 * Lists the rooms whose kind allows a name reset in a grid with a select check box, lets the user
 * reset the checked rooms to default names, and saves the result. The constructor loads the data,
 * builds the bottom button panel and sets up the grid in that order. The button handler edits
 * cloned rooms held in DispItemList and raises EditFlg. DoSave refuses to run without edits,
 * writes the originals against the edited clones in one transaction, reloads the shared room cache
 * and rebuilds the list from it.
 */
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.Commons;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Sql;

namespace SupportTool.Ixg.Displays
{
    public partial class ListRoomDelete : IxgListBase
    {

        #region フィールド

        /// <summary>
        /// Raised only by the delete button handler and cleared on each load; while false, DoSave
        /// returns false with a no-edit message.
        /// </summary>
        private bool EditFlg = false;

        /// <summary>
        /// Rooms from the shared room list, left unmodified so the save can compare them against
        /// the edited clones.
        /// </summary>
        private List<M_ROOM> _oldRoomList;

        /// <summary>
        /// Emptied on each load; the button handler appends every room whose name it resets.
        /// </summary>
        private List<M_ROOM> _InitializeRoomList;

        #endregion

        public List<ListItem> DispItemList { get; private set; }

        #region EField

        /// <summary>
        /// Passed to the grid by name in declaration order: the select column first, then building
        /// number, room number and room name.
        /// </summary>
        private enum _EField
        {
            LS_ROOM_DELETE_SELECT,
            LS_ROOM_DELETE_TOU_NO_CD,
            LS_ROOM_DELETE_ROOM_NO_CD,
            LS_ROOM_DELETE_ROOM_NAME
        }

        #endregion

        #region ListItem

        public class ListItem : IxgListBase.ListItemBase
        {
            public bool LS_ROOM_DELETE_SELECT { get; set; }

            public string LS_ROOM_DELETE_TOU_NO_CD { get; }

            /// <summary>
            /// Read live from the wrapped room, so it always follows the clone held by this item.
            /// </summary>
            public string LS_ROOM_DELETE_ROOM_NO_CD => Room.ROOM_NO_CD;

            public string LS_ROOM_DELETE_ROOM_NAME { get; set; }

            public M_ROOM Room { get; }

            public ListItem(M_ROOM room)
            {
                // The building number comes from joining the room with building data by ROOM_ID.
                var roomJoinTouCommon = new TouRoomJoinInfo<M_ROOM>(room, room.ROOM_ID);
                Room = room;
                LS_ROOM_DELETE_TOU_NO_CD = roomJoinTouCommon.TOU_NO_CD;
                LS_ROOM_DELETE_ROOM_NAME = room.ROOM_NM;
            }
        }

        #endregion

        //---------------------------------------------------end of private

        #region コンストラクタ

        /// <summary>
        /// 部屋情報削除一覧表示処理
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <exception cref="SystemException"></exception>
        public ListRoomDelete(SQLiteConnection sqlConn)
        {
            try
            {
                InitializeComponent();
                ControlExtensions.FontInit(this);

                //データの取得
                _DataLoad();
                //セレクトリンクパネルの初期化
                _SelectLinkPanelParamInit();

                //編集読情報を非更新対象にする
                gdBase.AllowEditFlagUpdate = false;

                // Paired with EndUpdate in the finally block, so redrawing resumes even when
                // loading fails.
                gdBase.BeginUpdate();

                //グリッド表示設定
                _GridSetup();

                //グリッド入力設定
                _GridSetupComplete(gdBase, DispItemList, new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate>(), null);

            }
            catch (Exception e)
            {
                // Errors are logged and shown but not rethrown, so the display is still created
                // even if setup stopped partway.
                AppCommon.Logger.Error(e, e.Message);
                SSCommon.MessageError(e.Message);
            }
            finally
            {
                //コントロール更新終了
                gdBase.EndUpdate();
            }
        }

        #endregion

        #region データロード

        private void _DataLoad()
        {
            // Only rooms whose ROOM_KBN passes Room.CanRoomNmInitialize are listed.
            _oldRoomList = SystemDataList.RoomList.Where(x => Room.CanRoomNmInitialize((ERoomKbn)x.ROOM_KBN)).ToList();
            _InitializeRoomList = new List<M_ROOM>();

            // Each item wraps a clone, so edits leave _oldRoomList untouched. Rows sort by
            // building number as text, then by room number as an integer, with non-numeric numbers
            // last via int.MaxValue; for example "10", "2" and "A1" sort as 2, 10, A1.
            DispItemList =
                _oldRoomList.Select(x => new ListItem(x.Clone()))
                    .OrderBy(x => x.LS_ROOM_DELETE_TOU_NO_CD)
                    .ThenBy(x => int.TryParse(x.LS_ROOM_DELETE_ROOM_NO_CD, out var roomNo) ? roomNo : int.MaxValue)
                    .ToList();

            EditFlg = false;
        }

        #endregion

        #region グリッド表示設定

        private void _GridSetup()
        {
            gdBase.RowsColsSetup(Enum.GetNames(typeof(_EField)), 0, new[]
            {
                nameof(ListItem.LS_ROOM_DELETE_TOU_NO_CD),
                nameof(ListItem.LS_ROOM_DELETE_ROOM_NO_CD),
                nameof(ListItem.LS_ROOM_DELETE_ROOM_NAME)
            });
        }

        #endregion

        #region 下段パネルボタン用イベント

        /// <summary>
        /// セレクトリンクパネルの初期化
        /// </summary>
        private void _SelectLinkPanelParamInit()
        {
            var selPanel01 = new IxgSelectPanelPartsOneActionButtonWithAnnotation();

            selPanel01.LabelSet(0, string.Empty);
            selPanel01.LabelSet(1, SSConstLanguage.LanguageData.Get("PANEL_BTN_ROOM_INFO_DEL"));
            selPanel01.LabelSet(2, SSConstLanguage.LanguageData.Get("PANEL_LBL_ROOM_INFO_DEL"));

            selPanel01.ButtonClick += _RoomDel_OnButtonClick;

            SelectPanelPartsList = new List<IxgSelectPanelPartsBase>()
            {
                selPanel01
            };
        }

        /// <summary>
        /// 情報削除ボタンをクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="buttonNo"></param>
        private void _RoomDel_OnButtonClick(object sender, int buttonNo)
        {
            var panel = (IxgSelectPanelPartsOneActionButtonWithAnnotation)sender;

            // With nothing checked, a warning is shown and no room changes.
            if (DispItemList.Count(x => x.LS_ROOM_DELETE_SELECT) == 0)
            {
                SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get("MSG_ERR_ROOM_DELETE_SELECT_EMPTY"));
                return;
            }

            foreach (var item in DispItemList.Where(x => x.LS_ROOM_DELETE_SELECT))
            {
                // The check is cleared so the room is not picked up again by a later click.
                item.LS_ROOM_DELETE_SELECT = false;
                // The new name is the default name for the room's kind followed by its room
                // number; a default of "Room" and number "101" give "Room101".
                var roomName = SSConstLanguage.RoomNameDefaultGet((ERoomKbn)item.Room.ROOM_KBN) + item.Room.ROOM_NO_CD;
                item.Room.ROOM_NM = roomName;
                item.LS_ROOM_DELETE_ROOM_NAME = roomName;
                // The kana name is rebuilt the same way only when the support language setting is
                // "1"; otherwise it is cleared.
                item.Room.ROOM_KANA_NM = MainDataList.SupportData.Language.Equals("1") ? SSConstLanguage.RoomKanaNameDefaultGet((ERoomKbn)item.Room.ROOM_KBN) + item.Room.ROOM_NO_CD : string.Empty;
                _InitializeRoomList.Add(item.Room);
                EditFlg = true;
                // The global edit flag is raised too, alongside this display's own flag.
                SSCommon.g_EditFlag = true;
            }

            gdBase.CellsEditClear();
            // Rebinding makes the grid show the new names after the edit marks are cleared.
            gdBase.SetDataBinding(DispItemList, "", true);
        }

        #endregion

        #region 保存ロジック

        /// <summary>
        /// 更新処理
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="errMsg"></param>
        /// <returns>true:正常 false:エラーあり</returns>
        public override bool DoSave(SQLiteConnection sqlConn, ref string errMsg)
        {
            try
            {
                if (_HasInputErr(ref errMsg)) return false;

                SQLCommon.Transaction(sqlConn, (_, trans) =>
                {
                    // The originals and edited clones go to OldNewUpdate together, and the commit
                    // runs inside the same transaction callback.
                    NorveviaDbEntityLight.OldNewUpdate(sqlConn, _oldRoomList, DispItemList.Select(x => x.Room));
                    trans.Commit();
                });
                // The shared cache is reloaded before _DataLoad, so the new originals match what
                // was just written and the next save compares against them.
                SystemDataList.Reload(sqlConn, SystemDataList.EReloadData.Room);
                _DataLoad();
                gdBase.SetDataBinding(DispItemList, "", true);
                gdBase.CellsEditClear();
                return true;
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error(e, e.Message);
                // Unlike the constructor, save errors are rethrown after logging.
                throw;
            }
        }

        /// <summary>
        /// 入力エラーチェック
        /// </summary>
        /// <returns></returns>
        private bool _HasInputErr(ref string errMsg)
        {
            var hasErr = false;

            var fixedRow = gdBase.Rows.Fixed;
            var fixedRowFrozen = gdBase.Rows.Frozen;
            var fixedCol = gdBase.Cols.Fixed;
            var fixedColFrozen = gdBase.Cols.Frozen;

            /*--- 共通入力エラー ---*/
            if (!EditFlg)
            {
                errMsg = MessageCommon.MsgEditNoSave;
                hasErr = true;
            }

            if (!hasErr) return false;

            // A message already set above is kept; the generic list-update warning is used only
            // when none was set.
            if (string.IsNullOrEmpty(errMsg)) errMsg = MessageCommon.MsgWarListUpdate;

            return true;
        }

        #endregion
    }
}
