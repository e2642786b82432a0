/*
 * Lets the user pick notification destinations either by building or by room, and hands the picked
 * rooms back through SelectedRoomList when OK closes the dialog with DialogResult.OK. At
 * construction it reads terminals through the SQLite connection and keeps those that can receive
 * notifications and are associated where association applies. From those terminals it derives the
 * rooms and the buildings that can be targeted. The grid is rebuilt by _InitGrid for the current
 * SendKindKbn, with check marks restored from SelectedRoomList, and its row order follows the list
 * order, which the OK handler depends on.
 */
using DravoDex.Net.Application;
using SupportTool.ConfigFiles;
using QuaviLin.Controls;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using static SupportTool.Commons.SSConstLanguage;
using SupportTool.Forms;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using Environment = System.Environment;
using QuaviLin.Commons;
using static QuaviLin.IxgConsts;
using C1.Win.C1FlexGrid;
using DravoDex.Net.System.Data.Common;

namespace SupportTool.Ixg.Dialogs
{
    public partial class NotificationDestinationSelect : DialogDisplay
    {
        /// <summary>
        /// Starts as the kind passed to the constructor and is switched by the radio buttons; it
        /// decides which columns, which rows and which read-back path the grid uses.
        /// </summary>
        public ENotificationSendKindKbn SendKindKbn { get; private set; }
        /// <summary>
        /// Holds the caller's preselection on entry, used to pre-check rows; the OK handler
        /// replaces it with the checked rooms, so in building mode it receives every listed room of
        /// each checked building.
        /// </summary>
        public List<NotificationDestination> SelectedRoomList { get; private set; }

        /// <summary>
        /// 建屋レコードリスト
        /// </summary>
        private List<M_TOU> _touItemList = new List<M_TOU>();
        /// <summary>
        /// 部屋レコードリスト
        /// </summary>
        private List<NotificationDestination> _roomItemList = new List<NotificationDestination>();

        /// <summary>
        /// フィールド挿入表示部屋一覧
        /// </summary>
        private enum _EField_Room
        {
            /// <summary>選択</summary>
            DESTINATION_SELECT_CONS_SELECT,
            /// <summary>表示部屋建屋番号</summary>
            DESTINATION_SELECT_TOU_NO_CD,
            /// <summary>表示部屋番号</summary>
            DESTINATION_SELECT_ROOM_NO_CD,
            /// <summary>表示部屋名</summary>
            DESTINATION_SELECT_ROOM_NM,
            /// <summary>姓（部屋名一部）</summary>
            DESTINATION_SELECT_FIRST_NAME,
            /// <summary>名（部屋名一部）</summary>
            DESTINATION_SELECT_LAST_NAME
        }

        /// <summary>
        /// フィールド挿入表示建屋一覧
        /// </summary>
        private enum _EField_Tou
        {
            /// <summary>選択</summary>
            DESTINATION_SELECT_CONS_SELECT,
            /// <summary>建屋番号</summary>
            DESTINATION_SELECT_TOU_NO_CD,
            /// <summary>建屋名</summary>
            DESTINATION_SELECT_TOU_NM
        }

        /// <summary>
        /// sqlConn is used only during construction, for the terminal read in _DataLoad.
        /// </summary>
        public NotificationDestinationSelect(SQLiteConnection sqlConn,List<NotificationDestination> selectedRoomList, ENotificationSendKindKbn sendKindKbn)
        {
            try
            {
                // The kind and the preselection must be stored before the grid is built, since
                // _GridSetup and _GridDataSetup read both.
                SendKindKbn = sendKindKbn;
                SelectedRoomList = selectedRoomList;
                InitializeComponent();

                // フォントとラベル
                InitializeFontAndLabelText();
                // 「建屋」「部屋」を選択状態を切り替える
                rdoDESTINATION_SELECT_LBL_RDO_TEXT_2.Checked = SendKindKbn == ENotificationSendKindKbn.Tou;
                // No handlers are attached yet, so these assignments do not raise
                // rdoDESTINATION_SELECT_CheckedChanged and rebuild the grid before _DataLoad has
                // filled the lists; _EventSet must stay the last step.
                rdoDESTINATION_SELECT_LBL_RDO_TEXT_3.Checked = SendKindKbn == ENotificationSendKindKbn.Room;

                // データ読込
                _DataLoad(sqlConn);
                // グリッド初期化
                _InitGrid();
                // 各コントロールのイベント処理セット
                _EventSet();
            }
            catch (Exception err)
            {
                // Any setup failure is logged and shown, but the dialog object is still created,
                // possibly with an empty or partly built grid.
                AppCommon.Logger.Error(err, err.Message);
                SSCommon.MessageError(err.Message);
            }
        }

        /// <summary>
        /// フォントとラベル初期化。
        /// </summary>
        private void InitializeFontAndLabelText()
        {
            this.FontInit();
            this.InitializeControlsLabel();
            // The caption joins the main caption and the localized title in the form "<main> -
            // [<title>]".
            Text = LanguageData.CmnMainCaption + " - [" + LanguageData.Get("DESTINATION_SELECT_LBL_DISPLAY_TITLE") + "]";
        }

        /// <summary>
        /// 建屋、部屋データ読込
        /// </summary>
        /// <param name="sqlConn"></param>
        private void _DataLoad(SQLiteConnection sqlConn)
        {
            // 室内機の部屋IDの取得
            var termList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn).Where(x => Device.CanSendNotification((EDeviceKbn)x.TERM_KBN) && (!Device.CanSettingAssociation(x.TERM_KBN) || MainDataList.TerminalBaseList[x.TERM_NO_CD].IsAssociated())).ToList();
            // 呼出可能な部屋
            var roomList = SystemDataList.RoomList.Where(x => termList.Any(y => y.ROOM_ID == x.ROOM_ID) && Room.CanSendNotification((ERoomKbn)x.ROOM_KBN));
            // 呼出可能な建屋
            _touItemList = SystemDataList.TouList.Where(x => roomList.Any(y => y.TOU_ID == x.TOU_ID)).ToList();
            // 呼出可能な部屋
            _roomItemList = roomList.Select(x => new NotificationDestination(x.ROOM_ID,termList.Where(y => y.ROOM_ID == x.ROOM_ID).ToList())).ToList();
        }

        /// <summary>
        /// グリッド設定初期化
        /// </summary>
        /// <param name="grid"></param>
        private void _GridSetup(IxgC1FlexGrid grid)
        {
            // Column names come from the enum member names in declared order, so each enum value's
            // integer is its column index, which the row filling and the check handling rely on.
            string[] fieldList;
            string[] titleList;

            if (SendKindKbn == ENotificationSendKindKbn.Tou)
            {
                fieldList = Enum.GetNames(typeof(_EField_Tou));
                // Title keys cover only the columns after the selection column: two keys for the
                // three building fields, and five for the six room fields.
                titleList = new[] {
                    "DESTINATION_SELECT_TOU_NO_CD",
                    "DESTINATION_SELECT_TOU_NM"
                };
            }
            else
            {
                fieldList = Enum.GetNames(typeof(_EField_Room));
                titleList = new[] {
                    "DESTINATION_SELECT_TOU_NO_CD",
                    "DESTINATION_SELECT_ROOM_NO_CD",
                    "DESTINATION_SELECT_ROOM_NM",
                    "DESTINATION_SELECT_FIRST_NAME",
                    "DESTINATION_SELECT_LAST_NAME"
                };
            }
            // 列設定
            grid.RowsColsSetup(fieldList, 0, titleList);
        }

        /// <summary>
        /// グリッドデータ読込
        /// </summary>
        private void _GridDataSetup()
        {
            // Rows are added in list order, so in building mode row (Rows.Fixed + n) holds
            // _touItemList[n], as the OK handler assumes.
            if (SendKindKbn == ENotificationSendKindKbn.Tou)
            {
                foreach (M_TOU item in _touItemList)
                {
                    Row gridRow = gdList.Rows.Add();

                    gridRow[(int)_EField_Tou.DESTINATION_SELECT_TOU_NO_CD] = item.TOU_NO_CD;
                    gridRow[(int)_EField_Tou.DESTINATION_SELECT_TOU_NM] = item.TOU_NM;

                    // A building starts checked if any preselected destination lies in it, even
                    // when only some of its rooms were chosen.
                    if(SelectedRoomList.Any(x => x.Tou.TOU_ID == item.TOU_ID)) gdList.SetCellCheck(gridRow.Index, (int)_EField_Tou.DESTINATION_SELECT_CONS_SELECT, CheckEnum.Checked);
                }
            }
            else
            {
                foreach (NotificationDestination item in _roomItemList)
                {
                    Row gridRow = gdList.Rows.Add();

                    gridRow[(int)_EField_Room.DESTINATION_SELECT_TOU_NO_CD] = item.Tou.TOU_NO_CD;
                    gridRow[(int)_EField_Room.DESTINATION_SELECT_ROOM_NO_CD] = item.Room.ROOM_NO_CD;
                    gridRow[(int)_EField_Room.DESTINATION_SELECT_ROOM_NM] = item.Room.ROOM_NM;
                    gridRow[(int)_EField_Room.DESTINATION_SELECT_FIRST_NAME] = item.Room.FIRST_NM;
                    gridRow[(int)_EField_Room.DESTINATION_SELECT_LAST_NAME] = item.Room.LAST_NM;

                    // Rooms are matched to the preselection by ROOM_ID.
                    if (SelectedRoomList.Any(x => x.Room.ROOM_ID == item.Room.ROOM_ID)) gdList.SetCellCheck(gridRow.Index, (int)_EField_Room.DESTINATION_SELECT_CONS_SELECT, CheckEnum.Checked);
                }
            }
        }

        /// <summary>
        /// 各コントロールのイベント処理セット。
        /// </summary>
        private void _EventSet()
        {
            rdoDESTINATION_SELECT_LBL_RDO_TEXT_2.CheckedChanged += new System.EventHandler(this.rdoDESTINATION_SELECT_CheckedChanged);
            rdoDESTINATION_SELECT_LBL_RDO_TEXT_3.CheckedChanged += new System.EventHandler(this.rdoDESTINATION_SELECT_CheckedChanged);
            btnDlgCommonBtnBulkSelect.Click += new System.EventHandler(this.btnDlgCommonBtnBulkSelect_Click);
            btnDlgCommonBtnBulkRelease.Click += new System.EventHandler(this.btnDlgCommonBtnBulkRelease_Click);
            btnDlgCommonBtnOK.Click += new System.EventHandler(this.btnDlgCommonBtnOK_Click);
            btnDlgCommonBtnClose.Click += new System.EventHandler(this.btnDlgCommonBtnClose_Click);
        }

        /// <summary>
        /// ラジオボタン：建屋／部屋切替 イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void rdoDESTINATION_SELECT_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the first radio button's state is read, so the kind is Room whenever it is
                // unchecked. The grid is rebuilt with its checks restored from SelectedRoomList,
                // so checks changed since the last OK are lost on switching.
                SendKindKbn = rdoDESTINATION_SELECT_LBL_RDO_TEXT_2.Checked ? ENotificationSendKindKbn.Tou : ENotificationSendKindKbn.Room;
                _InitGrid();
            }
            catch (Exception err)
            {
                AppCommon.Logger.Error(err);
                SSCommon.MessageError(err.Message);
            }
        }

        /// <summary>
        /// ボタン：一斉指定 イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnDlgCommonBtnBulkSelect_Click(object sender, EventArgs e)
        {
            try
            {
                // Sets the selection column of every data row in the current mode.
                _AllSelect(CheckEnum.Checked);
            }
            catch (Exception err)
            {
                AppCommon.Logger.Error(err);
                SSCommon.MessageError(err.Message);
            }
        }

        /// <summary>
        /// ボタン：一斉解除 イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnDlgCommonBtnBulkRelease_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the selection column of every data row in the current mode.
                _AllSelect(CheckEnum.Unchecked);
            }
            catch (Exception err)
            {
                AppCommon.Logger.Error(err);
                SSCommon.MessageError(err.Message);
            }
        }

        /// <summary>
        /// ボタン：ＯＫ イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnDlgCommonBtnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The list is replaced before the grid is read; if nothing is checked, the warning
                // below returns with the list left empty while the dialog stays open.
                SelectedRoomList = new List<NotificationDestination>();
                // Despite its name, this holds the number of fixed header rows; data rows start at
                // this index.
                int fixedColIndex = gdList.Rows.Fixed;

                if (SendKindKbn == ENotificationSendKindKbn.Tou)
                {
                    for (int i = fixedColIndex; i < gdList.Rows.Count; i++)
                    {
                        if (gdList.GetCellCheck(i, (int)_EField_Tou.DESTINATION_SELECT_CONS_SELECT) == CheckEnum.Checked)
                        {
                            // Example: with one fixed row, a check on row 3 maps to
                            // _touItemList[2] and adds every room of that building from
                            // _roomItemList.
                            SelectedRoomList.AddRange(_roomItemList.Where(x => x.Tou.TOU_ID == _touItemList[i - fixedColIndex].TOU_ID));
                        }
                    }
                }
                else
                {
                    for (int i = fixedColIndex; i < gdList.Rows.Count; i++)
                    {
                        if (gdList.GetCellCheck(i, (int)_EField_Room.DESTINATION_SELECT_CONS_SELECT) == CheckEnum.Checked)
                        {
                            // The building is found by matching the number text shown in the row
                            // against TOU_NO_CD, taking the first match; First throws if nothing
                            // matches, and the catch below reports it.
                            long touId = _touItemList.First(x => x.TOU_NO_CD == gdList.GetData(i, (int)_EField_Room.DESTINATION_SELECT_TOU_NO_CD).ToString()).TOU_ID;
                            string roomNo = gdList.GetData(i, (int)_EField_Room.DESTINATION_SELECT_ROOM_NO_CD).ToString();
                            // The room is then picked by building ID plus room number, e.g. the
                            // building whose number is "1" and, within it, the room numbered
                            // "101".
                            SelectedRoomList.Add(_roomItemList.First(x => x.Tou.TOU_ID == touId && x.Room.ROOM_NO_CD == roomNo));
                        }
                    }
                }

                if (!SelectedRoomList.Any())
                {
                    SSCommon.MessageWarning(LanguageData.Get("MSG_ERR_NO_DESTINATION_SELECT"));
                    return;
                }

                // DialogResult.OK is set only here, after at least one destination has been
                // collected.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception err)
            {
                AppCommon.Logger.Error(err, err.Message);
                SSCommon.MessageError(err.Message);
            }
        }

        /// <summary>
        /// ボタン：閉じる イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnDlgCommonBtnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes without setting DialogResult, so the caller can tell this path from OK.
                Close();
            }
            catch (Exception err)
            {
                AppCommon.Logger.Error(err, err.Message);
                SSCommon.MessageError(err.Message);
            }
        }

        /// <summary>
        /// グリッド初期化。
        /// </summary>
        private void _InitGrid()
        {
            try
            {
                // Redraw is suspended while columns and rows are rebuilt; the finally block
                // resumes it even when setup throws, and the exception then goes on to the calling
                // handler's catch.
                gdList.BeginUpdate();
                _GridSetup(gdList);
                _GridDataSetup();
                gdList.SetupComplete(null, null, null);
            }
            finally
            {
                gdList.EndUpdate();
            }
        }

        /// <summary>
        /// 一括選択解除
        /// </summary>
        /// <param name="value"></param>
        private void _AllSelect(CheckEnum value)
        {
            // The room enum's selection index serves both modes, since
            // DESTINATION_SELECT_CONS_SELECT is the first member, value 0, of both enums.
            for (int i = gdList.Rows.Fixed; i < gdList.Rows.Count; i++)
            {
                gdList.SetCellCheck(i, (int)_EField_Room.DESTINATION_SELECT_CONS_SELECT, value);
            }
        }
    }
}
