/*
 * Shows a grid of either terminals or rooms, lets the user tick entries, and hands the ticked rows
 * back through SelectItemList when the register button closes the dialog with OK. Each constructor
 * fixes the display mode and a sub-mode, then Init builds the controls, fills _dispItemList from
 * the SQLite database and the shared SystemDataList room list, and binds that list to gdBase. A
 * row starts ticked when its terminal number, or its building and room code pair, is in the list
 * the caller passed in. On register, _HasInputErr applies per-mode limits on how many rows are
 * ticked, or defers to a caller-supplied check delegate, before the ticked rows are copied out in
 * sorted order. Optional delegates let a room-mode caller replace both the row loading and the
 * validation.
 */
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Controls;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using SupportTool.Commons;
using static SupportTool.Commons.MethodCommon;
using SupportTool.Forms;
using SupportTool.Ixg;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Displays;
using SupportTool.Sql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;

namespace SupportTool.Ixg.Dialogs
{
    /// <summary>
    /// 管理親機・親機設定ダイアログ
    /// </summary>
    public partial class ManagementSelectDialog : SizableDialogDisplay
    {
        #region 列挙型

        /// <summary>
        /// Grid columns in order. Each name matches a ListItem property, and the (int) cast of a
        /// member is used as its column index, so the order of these members decides which column
        /// each field and each hide call lands on.
        /// </summary>
        private enum _EField
        {
            DS_MANAGEMENT_SELECT_SELECT,
            DS_MANAGEMENT_SELECT_TOU_NO_CD,
            DS_MANAGEMENT_SELECT_ROOM_NO_CD,
            DS_MANAGEMENT_SELECT_TERM_NM,
            DS_MANAGEMENT_SELECT_ROOM_NM
        }

        /// <summary>
        /// TERM is set by the terminal constructor and ROOM by both room constructors. It decides
        /// whether the rest of the class reads _termMode or _roomMode.
        /// </summary>
        private enum _EDisplayMode
        {
            TERM,
            ROOM
        }

        #endregion 列挙型

        #region 内部クラス

        /// <summary>
        /// Key of a terminal the caller already has selected; the terminal ListItem constructor
        /// compares TERM_NO_CD against it to pre-tick a row.
        /// </summary>
        public class TerminalItem
        {
            public string TERM_NO_CD { get; set; }

            public TerminalItem(string termNoCd)
            {
                TERM_NO_CD = termNoCd;
            }
        }

        /// <summary>
        /// Key of an already selected room; a room row is pre-ticked only when both the building
        /// code and the room code match.
        /// </summary>
        public class RoomItem
        {
            public string TOU_NO_CD { get; set; }
            public string ROOM_NO_CD { get; set; }

            public RoomItem(string touNoCd, string roomNoCd)
            {
                TOU_NO_CD = touNoCd;
                ROOM_NO_CD = roomNoCd;
            }
        }

        /// <summary>
        /// One grid row. Which properties are filled depends on the constructor: terminal rows
        /// carry Term and TERM_NM, room rows carry ROOM_NM, and the last two constructors add
        /// mobile-call data and a list of callable terminals.
        /// </summary>
        public class ListItem : SupportTool.Ixg.Displays.IxgListBase.ListItemBase
        {
            /// <summary>
            /// Tick state shown in the first column. It has a setter, and both
            /// OnRegisterButtonClick and _HasInputErr read it back from these bound objects.
            /// </summary>
            public bool DS_MANAGEMENT_SELECT_SELECT { get; set; }
            public string DS_MANAGEMENT_SELECT_TOU_NO_CD { get; }
            public string DS_MANAGEMENT_SELECT_ROOM_NO_CD { get; }
            public string DS_MANAGEMENT_SELECT_TERM_NM { get; }
            public string DS_MANAGEMENT_SELECT_ROOM_NM { get; }
            public M_TERM Term { get; }
            public List<M_TERM> CanCallTermList { get; }

            /// <summary>
            /// Set only by the constructor taking isCanMobileCall and transferTermList; every other
            /// constructor leaves it false, so the three CallMobileRoom properties return empty
            /// strings for those rows.
            /// </summary>
            private bool IsCanCallMobile { get; }
            /// <summary>
            /// Returns the building code only for rows flagged as mobile-callable and string.Empty
            /// otherwise; CallMobileRoomNoCd and CallMobileRoomNm follow the same rule.
            /// </summary>
            public string CallMobileRoomTouNoCd
            {
                get
                {
                    if (IsCanCallMobile)
                    {
                        return DS_MANAGEMENT_SELECT_TOU_NO_CD;
                    }

                    return string.Empty;
                }
            }
            public string CallMobileRoomNoCd
            {
                get
                {
                    if (IsCanCallMobile)
                    {
                        return DS_MANAGEMENT_SELECT_ROOM_NO_CD;
                    }

                    return string.Empty;
                }
            }
            public string CallMobileRoomNm
            {
                get
                {
                    if (IsCanCallMobile)
                    {
                        return DS_MANAGEMENT_SELECT_ROOM_NM;
                    }

                    return string.Empty;
                }
            }
            /// <summary>
            /// Filled only by the last constructor, and only when isCanMobileCall is true; it is
            /// null on every other row.
            /// </summary>
            public M_ROOM CanMobileCallRoom { get; }

            /// <summary>
            /// Terminal row. The building and room codes come from joining the terminal with its
            /// ROOM_ID, and the row starts ticked when terminalList holds the same TERM_NO_CD.
            /// terminalList must not be null, since Any is called on it.
            /// </summary>
            public ListItem(M_TERM term, List<TerminalItem> terminalList) : base()
            {
                var jTouRoom = new TouRoomJoinInfo<M_TERM>(term, term.ROOM_ID);
                Term = term;
                DS_MANAGEMENT_SELECT_SELECT = terminalList.Any(x => x.TERM_NO_CD == term.TERM_NO_CD);
                DS_MANAGEMENT_SELECT_TOU_NO_CD = jTouRoom.TOU_NO_CD;
                DS_MANAGEMENT_SELECT_ROOM_NO_CD = jTouRoom.ROOM_NO_CD;
                DS_MANAGEMENT_SELECT_TERM_NM = term.TERM_NM;
            }

            /// <summary>
            /// Room row used by most room modes. It is pre-ticked when roomList has an entry with
            /// the same building code and room code, so an entry of building "1", room "101" ticks
            /// only that pair and not room "101" in building "2". Term stays null on these rows.
            /// </summary>
            public ListItem(M_ROOM room, List<RoomItem> roomList) : base()
            {
                var touRoom = new TouRoomJoinInfo<M_ROOM>(room, room.ROOM_ID);
                DS_MANAGEMENT_SELECT_SELECT = roomList.Any(x => x.TOU_NO_CD == touRoom.TOU_NO_CD && x.ROOM_NO_CD == touRoom.ROOM_NO_CD);
                DS_MANAGEMENT_SELECT_TOU_NO_CD = touRoom.TOU_NO_CD;
                DS_MANAGEMENT_SELECT_ROOM_NO_CD = touRoom.ROOM_NO_CD;
                DS_MANAGEMENT_SELECT_ROOM_NM = touRoom.Room.ROOM_NM;
            }

            /// <summary>
            /// Room row used by ROOM_TRANSFER_CONTACT. Besides the pre-tick check it records
            /// whether the room is reachable by mobile call and keeps the room's transfer-capable
            /// terminals in CanCallTermList.
            /// </summary>
            public ListItem(M_ROOM room, List<RoomItem> roomList, bool isCanMobileCall, List<M_TERM> transferTermList)
            {
                var touRoom = new TouRoomJoinInfo<M_ROOM>(room, room.ROOM_ID);
                DS_MANAGEMENT_SELECT_SELECT = roomList.Any(x => x.TOU_NO_CD == touRoom.TOU_NO_CD && x.ROOM_NO_CD == touRoom.ROOM_NO_CD);
                DS_MANAGEMENT_SELECT_TOU_NO_CD = touRoom.TOU_NO_CD;
                DS_MANAGEMENT_SELECT_ROOM_NO_CD = touRoom.ROOM_NO_CD;
                DS_MANAGEMENT_SELECT_ROOM_NM = touRoom.Room.ROOM_NM;
                IsCanCallMobile = isCanMobileCall;
                CanCallTermList = transferTermList;
            }

            /// <summary>
            /// Room row that never pre-ticks, since the flag keeps its default false. It stores the
            /// given terminal and the callable terminals, and exposes the room through
            /// CanMobileCallRoom only when isCanMobileCall is true.
            /// </summary>
            public ListItem(M_ROOM room, bool isCanMobileCall, List<M_TERM> callTermList, M_TERM term)
            {
                var jTouRoom = new TouRoomJoinInfo<M_ROOM>(room, room.ROOM_ID);
                Term = term;
                DS_MANAGEMENT_SELECT_TOU_NO_CD = jTouRoom.TOU_NO_CD;
                DS_MANAGEMENT_SELECT_ROOM_NO_CD = jTouRoom.ROOM_NO_CD;
                DS_MANAGEMENT_SELECT_ROOM_NM = jTouRoom.Room.ROOM_NM;
                CanMobileCallRoom = isCanMobileCall ? jTouRoom.Room : null;
                CanCallTermList = callTermList;
            }
        }

        #endregion 内部クラス

        #region コンスタント

        /// <summary>
        /// Maximum ticked terminals in GUARD_BTN mode: nine ticks fail the check, eight pass.
        /// </summary>
        private const int _LIMIT_TERM_NUM = 8;                                  //選択端末数制限

        /// <summary>
        /// Maximum ticked rooms in every room mode except QUICK_CALL_ROOM and
        /// RECEPTION_CALL_ALL_SETTING_CALLEE_ROOM; zero ticks are still accepted.
        /// </summary>
        private const int _LIMIT_ROOM_NUM = 1;                                  //選択部屋数制限

        /// <summary>
        /// Exact count UNLOCK_CARD_READ requires: zero ticks give the not-selected warning and two
        /// or more give the count-over error.
        /// </summary>
        private const int _NOT_MULTIPLE_SELECT = 1;                             //1選択端末数

        #endregion コンスタント

        #region プロパティ

        /// <summary>
        /// All rows loaded for the current mode and bound to the grid; register and validation read
        /// the tick flags back from these same objects.
        /// </summary>
        private List<ListItem> _dispItemList
        {
            get;
            set;
        }

        /// <summary>
        /// Ticked rows handed to the caller. It is assigned only after validation passes on
        /// register, so it stays null after cancel or a failed check.
        /// </summary>
        public List<ListItem> SelectItemList { get; private set; }

        #endregion プロパティ

        #region フィールド

        /// <summary>
        /// Chosen by the constructor; initialisation, grid setup, validation and register all
        /// branch on it first.
        /// </summary>
        private _EDisplayMode _displayMode;
        /// <summary>
        /// Only read when _displayMode is ROOM; in terminal mode it keeps its default value.
        /// </summary>
        private ManagementSelectRoomType _roomMode;
        /// <summary>
        /// Only read when _displayMode is TERM; in room mode it keeps its default value.
        /// </summary>
        private ManagementSelectTermType _termMode;
        /// <summary>
        /// Pre-selection keys from the terminal constructor; it is null in room mode.
        /// </summary>
        private List<TerminalItem> _selectedTerminalList;
        /// <summary>
        /// Pre-selection keys from the room constructors, passed to every room ListItem built in
        /// _DataLoad.
        /// </summary>
        private List<RoomItem> _selectedRoomList;
        /// <summary>
        /// Terminal number set only by the second room constructor, default "". The load queries
        /// use it to find the terminal whose address book and mobile-call entries decide the rows,
        /// and it is passed to both delegates.
        /// </summary>
        private readonly string _termNo;
        /// <summary>
        /// Set only by the third constructor; the two RECEPTION_CALL_ALL_SETTING room modes loop
        /// over it to merge several terminals' address books.
        /// </summary>
        private List<string> _termNoList;
        /// <summary>
        /// Caller's room, needed by GUARD_BTN loading to decide whether the callee list must be
        /// narrowed; it defaults to null, so GUARD_BTN callers have to pass it.
        /// </summary>
        private M_ROOM _callerRoom ;
        /// <summary>
        /// When set, replaces the whole mode switch in _DataLoad; it receives the open connection
        /// and _termNo and returns the rows.
        /// </summary>
        private ManegementDataReadDelegate _manegementDataRead;
        /// <summary>
        /// When set, replaces the built-in count rules in _HasInputErr; it fills the message by ref
        /// and returns whether there is an error.
        /// </summary>
        private ManegementInputCheckDelegate _manegementInputCheck;

        #endregion フィールド

        #region コンストラクタ

        // 主に管理親機にて使用されるコンストラクタ
        public ManagementSelectDialog(ManagementSelectTermType mode, List<TerminalItem> terminalList, M_ROOM callerRoom = null)
        {
            // Any failure during setup, including a terminal missing during loading, is logged and
            // reported with the file-load error message instead of being thrown to the caller; the
            // other two constructors do the same.
            try
            {
                _displayMode = _EDisplayMode.TERM;
                _termMode = mode;
                _selectedTerminalList = terminalList;
                _callerRoom = callerRoom;
                Init();
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error(e);
                SSCommon.MessageError(MessageCommon.MsgErrFileLoadFaile);
            }
        }

        // 主に室内親機にて使用されるコンストラクタ
        public ManagementSelectDialog(ManagementSelectRoomType mode, List<RoomItem> roomList, string termNo = "",ManegementDataReadDelegate manegementDataRead = null, ManegementInputCheckDelegate manegementInputCheck = null)
        {
            // The delegates are stored before Init because _DataLoad checks the reader during
            // construction and _HasInputErr checks the validator later.
            try
            {
                _displayMode = _EDisplayMode.ROOM;
                _roomMode = mode;
                _selectedRoomList = roomList;
                _termNo = termNo;
                _manegementDataRead = manegementDataRead;
                _manegementInputCheck = manegementInputCheck;
                Init();
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error(e);
                SSCommon.MessageError(MessageCommon.MsgErrFileLoadFaile);
            }
        }

        // 主に在宅リセットにて使用されるコンストラクタ
        public ManagementSelectDialog(ManagementSelectRoomType mode, List<RoomItem> roomList, List<string> termNoList)
        {
            // _termNo is not set here; the RECEPTION_CALL_ALL_SETTING modes read the terminal
            // numbers from _termNoList instead.
            try
            {
                _displayMode = _EDisplayMode.ROOM;
                _roomMode = mode;
                _selectedRoomList = roomList;
                _termNoList = termNoList;
                Init();
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error(e);
                SSCommon.MessageError(MessageCommon.MsgErrFileLoadFaile);
            }
        }
        #endregion コンストラクタ

        #region 初期化

        /// <summary>
        /// Order matters: controls must exist before labels are changed, rows must be loaded before
        /// SetupComplete binds them, and grid setup sits between BeginUpdate and EndUpdate.
        /// EndUpdate is in finally so drawing resumes even when a step throws.
        /// </summary>
        private void Init()
        {
            try
            {
                InitializeComponent();

                //フォント、ラベル名変更
                InitializeFontAndLabelText();

                //データ取得
                _DataLoad();

                //レイアウト設定前
                gdBase.AllowEditFlagUpdate = false;
                // Grid redrawing is suspended from here until the finally block.
                gdBase.BeginUpdate();

                //グリッド設定
                _GridSetup(gdBase);

                //バインド
                gdBase.SetupComplete(_dispItemList, new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate>(), null);

                //各種イベント定義
                btnDlgCommonBtnRegister.Click += OnRegisterButtonClick;
                btnDlgCommonBtnCancel.Click += _OnCancelButtonClick;
            }
            finally
            {
                //レイアウト設定後
                gdBase.EndUpdate();
            }
        }

        #region フォント、ラベル名変更

        /// <summary>
        /// Every instruction label sits at roughly the same spot in the layout, so all are hidden
        /// first and at most one is shown for the current mode; the title is also chosen per mode.
        /// </summary>
        private void InitializeFontAndLabelText()
        {
            this.FontInit();

            this.InitializeControlsLabel();

            //ラベル非表示化
            lblMANAGEMENT_SELECT_CALL_ROOM_SELECT.Hide();
            lblMANAGEMENT_SELECT_CALL_MANAGEMENT_ROOM_SELECT.Hide();
            lblMANAGEMENT_SELECT_CALL_ROOM_DOORPHONE_SELECT.Hide();
            lblMANAGEMENT_SELECT_CALL_TERM_SELECT.Hide();
            lblMANAGEMENT_SELECT_COPY_DESTINATION_TERM_SELECT.Hide();
            lblMANAGEMENT_SELECT_CALLER_TERM_SELECT.Hide();
            lblMANAGEMENT_SELECT_UNLOCK_CARD_REGISTRATION_TERM_SELECT.Hide();
            lblMANAGEMENT_SELECT_UNLOCK_CARD_READ_TERM_SELECT.Hide();

            // MANAGEMENT_ONLY gets its own title; the other listed room modes share the room title
            // and differ only in which instruction label appears. A room mode not listed keeps
            // every instruction label hidden and the title label's layout text.
            if (_displayMode == _EDisplayMode.ROOM)
            {
                switch (_roomMode)
                {
                    case ManagementSelectRoomType.MANAGEMENT_ONLY:
                        this.TitleSet(SSConstLanguage.LanguageData.Get("MANAGEMENT_SELECT_MANAGEMENT_ROOM_DIALOG_TITLE"));
                        lblMANAGEMENT_SELECT_TERM_DIALOG_TITLE.Text = SSConstLanguage.LanguageData.Get("MANAGEMENT_SELECT_MANAGEMENT_ROOM_DIALOG_TITLE");
                        lblMANAGEMENT_SELECT_CALL_MANAGEMENT_ROOM_SELECT.Show();
                        break;

                    case ManagementSelectRoomType.OTHER_THAN_ENTRANCE_SAME_TOU:
                    case ManagementSelectRoomType.MOBILE_ROOM_DOORPHONE_CONTACT:
                    case ManagementSelectRoomType.MOBILE_ROOM_GROUP_CONTACT:
                    case ManagementSelectRoomType.MOBILE_ROOM_TRANSFER_CONTACT:
                    case ManagementSelectRoomType.ROOM_TRANSFER_CONTACT:
                    case ManagementSelectRoomType.CALL_SEND_ROOM:
                    case ManagementSelectRoomType.FULLKEY_CALL_ROOM:
                    case ManagementSelectRoomType.SPEEDDIAL_BTN_CALL_ROOM:
                    case ManagementSelectRoomType.QUICK_CALL_ROOM:
                    case ManagementSelectRoomType.CALL_RESTRICTION_CALL_ROOM:
                    case ManagementSelectRoomType.RECEPTION_CALL_ROOM:
                    case ManagementSelectRoomType.RECEPTION_CALL_ALL_SETTING_CALLEE_ROOM:
                    case ManagementSelectRoomType.RECEPTION_CALL_ALL_SETTING_RECEPTION_ROOM:
                        this.TitleSet(SSConstLanguage.LanguageData.Get("MANAGEMENT_SELECT_ROOM_DIALOG_TITLE"));
                        lblMANAGEMENT_SELECT_TERM_DIALOG_TITLE.Text = SSConstLanguage.LanguageData.Get("MANAGEMENT_SELECT_ROOM_DIALOG_TITLE");
                        lblMANAGEMENT_SELECT_CALL_ROOM_SELECT.Show();
                        break;

                    case ManagementSelectRoomType.ROOM_DOORPHONE_CONTACT:
                        this.TitleSet(SSConstLanguage.LanguageData.Get("MANAGEMENT_SELECT_ROOM_DIALOG_TITLE"));
                        lblMANAGEMENT_SELECT_TERM_DIALOG_TITLE.Text = SSConstLanguage.LanguageData.Get("MANAGEMENT_SELECT_ROOM_DIALOG_TITLE");
                        lblMANAGEMENT_SELECT_CALL_ROOM_DOORPHONE_SELECT.Show();
                        break;
                }
            }
            else
            {
                // In terminal mode the title is the same for all sub-modes; only the instruction
                // label varies.
                this.TitleSet(SSConstLanguage.LanguageData.Get("MANAGEMENT_SELECT_TERM_DIALOG_TITLE"));
                lblMANAGEMENT_SELECT_TERM_DIALOG_TITLE.Text = SSConstLanguage.LanguageData.Get("MANAGEMENT_SELECT_TERM_DIALOG_TITLE");

                switch (_termMode)
                {
                    case ManagementSelectTermType.GUARD_BTN:
                        lblMANAGEMENT_SELECT_CALL_TERM_SELECT.Show();
                        break;

                    case ManagementSelectTermType.CARD_INFO_COPY:
                    case ManagementSelectTermType.FULLKEY_COPY:
                    case ManagementSelectTermType.QUICK_SELECTION_COPY:
                        lblMANAGEMENT_SELECT_COPY_DESTINATION_TERM_SELECT.Show();
                        break;

                    case ManagementSelectTermType.RECEPTION_CALL_ALL_SETTING:
                        lblMANAGEMENT_SELECT_CALLER_TERM_SELECT.Show();
                        break;

                    case ManagementSelectTermType.UNLOCK_CARD_REGISTRATION:
                        lblMANAGEMENT_SELECT_UNLOCK_CARD_REGISTRATION_TERM_SELECT.Show();
                        break;

                    case ManagementSelectTermType.UNLOCK_CARD_READ:
                        lblMANAGEMENT_SELECT_UNLOCK_CARD_READ_TERM_SELECT.Show();
                        break;
                }
            }
        }

        #endregion フォント、ラベル名変更

        #region データ取得
        /// <summary>
        /// Fills _dispItemList for the current mode from a connection opened for reading, combining
        /// M_TERM, T_MOBILE_CALL and address-book reads with SystemDataList.RoomList. Each row
        /// wraps a Clone of the entity, and every branch sorts by building code, then by room code
        /// read as a number: rooms "9", "10" and "B1" come out as 9, 10, B1, because "B1" fails to
        /// parse and sorts as int.MaxValue. The connection is closed in finally on every path.
        /// </summary>
        private void _DataLoad()
        {
            SQLiteConnection con = null;
            List<M_TERM> termList = null;
            M_TERM term = null;
            M_ROOM room = null;
            try
            {
                //読み取りの場合
                con = SQLCommon.OpenDataBese(true);

               // A caller-supplied reader takes precedence over every mode; returning here still
               // runs the finally that closes the connection.
               if(_manegementDataRead != null)
                {
                    _dispItemList = _manegementDataRead(con, _termNo);
                    return;
                }
                // Room modes without a case here, ROOM_DOORPHONE_CONTACT among them, get rows only
                // from _manegementDataRead; otherwise _dispItemList is left unset.
                if (_displayMode == _EDisplayMode.ROOM)
                {
                    switch (_roomMode)
                    {
                        case ManagementSelectRoomType.MANAGEMENT_ONLY:
                            // Rooms that ListGuardBtnList reports as selectable, with no further
                            // filtering.
                            _dispItemList = ListGuardBtnList.SelectableRoomsGet(con).Select(x => new ListItem(x.Clone(),_selectedRoomList)).OrderBy(x => x.DS_MANAGEMENT_SELECT_TOU_NO_CD).ThenBy(x => int.TryParse(x.DS_MANAGEMENT_SELECT_ROOM_NO_CD, out int j) ? j : int.MaxValue).ToList();
                            break;

                        //同棟の呼び出し対象親機側
                        case ManagementSelectRoomType.OTHER_THAN_ENTRANCE_SAME_TOU:
                            // Find returns null when _termNo matches no terminal, and the next
                            // line then throws; the constructor catches and reports that.
                            termList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(con);
                            term = termList.Find(x => x.TERM_NO_CD == _termNo);
                            room = SystemDataList.RoomList.First(x => x.ROOM_ID == term.ROOM_ID);
                            // Rooms in the same building as the terminal's room that have at least
                            // one terminal, excluding entrance rooms.
                            var touRoomList = SystemDataList.RoomList.Where(x => termList.Any(y => y.ROOM_ID == x.ROOM_ID) && x.TOU_ID == room.TOU_ID && x.ROOM_KBN != (int)ERoomKbn.Entrance).ToList();
                            _dispItemList = touRoomList.Select(x => new ListItem(x.Clone(), _selectedRoomList)).OrderBy(x => x.DS_MANAGEMENT_SELECT_TOU_NO_CD).ThenBy(x => int.TryParse(x.DS_MANAGEMENT_SELECT_ROOM_NO_CD, out int j) ? j : int.MaxValue).ToList();
                            break;

                        case ManagementSelectRoomType.MOBILE_ROOM_DOORPHONE_CONTACT:
                            //指定された親機情報を取得
                            termList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(con);
                            // First throws if _termNo is not a known terminal; the failure ends up
                            // in the constructor's catch.
                            term = termList.First(x => x.TERM_NO_CD == _termNo);
                            // Candidates are rooms holding an IP phone terminal or flagged for
                            // phone use. The next filter keeps a phone-use room when
                            // AutomaticRegistration allows calling it as a phone room, and any
                            // candidate whose ROOM_ID it allows for mobile calls.
                            var touRoomQuery = SystemDataList.RoomList.Where(x => termList.Any(y => y.ROOM_ID == x.ROOM_ID && y.TERM_KBN == (int)EDeviceKbn.IpPhone) || x.PHONE_USE_KBN == (int)EPhoneUseKbn.Use);

                            var automaticRegistration = new AutomaticRegistration(con,term.TERM_NO_CD);
                            _dispItemList = touRoomQuery.Where(x =>( x.PHONE_USE_KBN == (int)EPhoneUseKbn.Use && automaticRegistration.CanCallPhoneRoom(x)) || automaticRegistration.CanCallMobileRoom(x.ROOM_ID)).Select(x => new ListItem(x.Clone(), _selectedRoomList)).OrderBy(x => x.DS_MANAGEMENT_SELECT_TOU_NO_CD).ThenBy(x => int.TryParse(x.DS_MANAGEMENT_SELECT_ROOM_NO_CD, out int j) ? j : int.MaxValue).ToList();
                            break;

                        case ManagementSelectRoomType.MOBILE_ROOM_GROUP_CONTACT:
                        case ManagementSelectRoomType.MOBILE_ROOM_TRANSFER_CONTACT:
                            termList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(con);
                            term = termList.Find(x => x.TERM_NO_CD == _termNo);
                            var displayRoomList = new List<M_ROOM>();
                            // The rooms shown are exactly the BOOK_ROOM_ID targets of this
                            // terminal's T_MOBILE_CALL rows.
                            var mobileCallList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_MOBILE_CALL>(con).Where(x => x.TERM_ID == term.TERM_ID).ToList();
                            displayRoomList = SystemDataList.RoomList.Where(x => mobileCallList.Any(y => y.BOOK_ROOM_ID == x.ROOM_ID)).ToList();
                            _dispItemList = displayRoomList.Select(x => new ListItem(x.Clone(), _selectedRoomList)).OrderBy(x => x.DS_MANAGEMENT_SELECT_TOU_NO_CD).ThenBy(x => int.TryParse(x.DS_MANAGEMENT_SELECT_ROOM_NO_CD, out int j) ? j : int.MaxValue).ToList();
                            break;

                        case ManagementSelectRoomType.ROOM_TRANSFER_CONTACT:
                            termList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(con);
                            term = termList.Find(x => x.TERM_NO_CD == _termNo);
                            // Mobile-call targets of this terminal; they both add rooms to the
                            // list and set each row's mobile flag.
                            var targetMobileCallList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_MOBILE_CALL>(con).Where(x => x.TERM_ID == term.TERM_ID).ToList();
                            var addressBook = new Dictionary<string, List<string>>();                          //宛先機器リスト
                            SSCommon.DBAddressBookDataRead(con, this._termNo, ref addressBook);
                            // Terminals that are keys in _termNo's address book and whose device
                            // type can be called by room transfer.
                            var targetTermList = termList.Where(x => addressBook.ContainsKey(x.TERM_NO_CD) && Device.CanCalledByRoomTransfer(Device.EnumToTypeName((EDeviceKbn)x.TERM_KBN)));
                            // A room qualifies through a qualifying terminal in it or a
                            // mobile-call entry pointing at it; its room kind must then pass
                            // CanCalledByRoomTransferSetting.
                            var targetRoomQuery = SystemDataList.RoomList.Where(x => targetTermList.Any(y => y.ROOM_ID == x.ROOM_ID) || targetMobileCallList.Any(z => z.BOOK_ROOM_ID == x.ROOM_ID));
                            // Uses the mobile-aware constructor so each row tells the caller
                            // whether the room is mobile-callable and which of its terminals are
                            // transfer targets.
                            _dispItemList = targetRoomQuery.Where(x => Room.CanCalledByRoomTransferSetting((ERoomKbn)x.ROOM_KBN)).Select(x => new ListItem(x.Clone(), _selectedRoomList, targetMobileCallList.Any(y => y.BOOK_ROOM_ID == x.ROOM_ID), targetTermList.Where(z => z.ROOM_ID == x.ROOM_ID).ToList())).OrderBy(x => x.DS_MANAGEMENT_SELECT_TOU_NO_CD).ThenBy(x => int.TryParse(x.DS_MANAGEMENT_SELECT_ROOM_NO_CD, out int j) ? j : int.MaxValue).ToList();
                            break;

                        case ManagementSelectRoomType.CALL_SEND_ROOM:
                            termList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(con);
                            var dicAddressBook = new Dictionary<string, List<string>>();
                            SSCommon.DBAddressBookDataRead(con, _termNo, ref dicAddressBook);
                            // Rooms containing an address-book terminal whose device type accepts
                            // call-send.
                            var displayRoom = SystemDataList.RoomList.Where(x => termList.Any(y => (x.ROOM_ID == y.ROOM_ID && dicAddressBook.ContainsKey(y.TERM_NO_CD)) && Device.CanCalledByRoomCallSend(Device.EnumToTypeName((EDeviceKbn)y.TERM_KBN)))).ToList();
                            // FirstOrDefault is used here, so a missing terminal does not throw,
                            // and term?.TERM_ID below avoids a null dereference.
                            term = termList.FirstOrDefault(x => x.TERM_NO_CD == _termNo);
                            mobileCallList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_MOBILE_CALL>(con).Where(x => x.TERM_ID == term?.TERM_ID).ToList();
                            var mobileCallRoomList = SystemDataList.RoomList.Where(x => mobileCallList.Any(y => x.ROOM_ID == y.BOOK_ROOM_ID));
                            // Mobile-call rooms are appended only if their ROOM_ID is not already
                            // present, so a room reachable both ways appears once.
                            displayRoom.AddRange(mobileCallRoomList.Where(x => displayRoom.All(y => x.ROOM_ID != y.ROOM_ID)));
                            _dispItemList = displayRoom.Select(x => new ListItem(x.Clone(), _selectedRoomList)).OrderBy(x => x.DS_MANAGEMENT_SELECT_TOU_NO_CD).ThenBy(x => int.TryParse(x.DS_MANAGEMENT_SELECT_ROOM_NO_CD, out int j) ? j : int.MaxValue).ToList();
                            break;

                        case ManagementSelectRoomType.FULLKEY_CALL_ROOM:
                            // Every room except entrances and outdoor common areas; this mode
                            // reads nothing from the database.
                            var displayRoom2 = SystemDataList.RoomList.Where(x => x.ROOM_KBN != (int)ERoomKbn.Entrance && x.ROOM_KBN != (int)ERoomKbn.OutdoorCommonArea).ToList();
                            _dispItemList = displayRoom2.Select(x => new ListItem(x.Clone(), _selectedRoomList)).OrderBy(x => x.DS_MANAGEMENT_SELECT_TOU_NO_CD).ThenBy(x => int.TryParse(x.DS_MANAGEMENT_SELECT_ROOM_NO_CD, out int j) ? j : int.MaxValue).ToList();
                            break;

                        case ManagementSelectRoomType.SPEEDDIAL_BTN_CALL_ROOM:
                            termList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(con);
                            var rAddressBook = new Dictionary<string, List<string>>();
                            SSCommon.DBAddressBookDataRead(con, _termNo, ref rAddressBook);
                            // Same pattern as CALL_SEND_ROOM with the speed-dial device check;
                            // mobile-call rooms are then added without duplicates.
                            var displayRoom3 = SystemDataList.RoomList.Where(x => termList.Any(y => x.ROOM_ID == y.ROOM_ID && rAddressBook.ContainsKey(y.TERM_NO_CD) && Device.CanCalledByRoomSpeedDialBtn(Device.EnumToTypeName((EDeviceKbn)y.TERM_KBN)))).ToList();
                            term = termList.FirstOrDefault(x => x.TERM_NO_CD == _termNo);
                            mobileCallList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_MOBILE_CALL>(con).Where(x => x.TERM_ID == term?.TERM_ID).ToList();
                            mobileCallRoomList = SystemDataList.RoomList.Where(x => mobileCallList.Any(y => x.ROOM_ID == y.BOOK_ROOM_ID));
                            foreach (var mobileCallRoom in mobileCallRoomList.Where(x => displayRoom3.All(y => x.ROOM_ID != y.ROOM_ID)))
                            {
                                displayRoom3.Add(mobileCallRoom);
                            }
                            _dispItemList = displayRoom3.Select(x => new ListItem(x.Clone(), _selectedRoomList)).OrderBy(x => x.DS_MANAGEMENT_SELECT_TOU_NO_CD).ThenBy(x => int.TryParse(x.DS_MANAGEMENT_SELECT_ROOM_NO_CD, out int j) ? j : int.MaxValue).ToList();
                            break;

                        case ManagementSelectRoomType.QUICK_CALL_ROOM:
                            termList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(con);
                            // Only MasterRoom, Residence, Tenant and IndoorCommonArea rooms are
                            // candidates. Mobile-call rooms below are added regardless of kind.
                            var displayRoom4 = SystemDataList.RoomList.Where(x => x.ROOM_KBN == (int)ERoomKbn.MasterRoom || x.ROOM_KBN == (int)ERoomKbn.Residence || x.ROOM_KBN == (int)ERoomKbn.Tenant || x.ROOM_KBN == (int)ERoomKbn.IndoorCommonArea).ToList();
                            var rAddressBook3 = new Dictionary<string, List<string>>();
                            SSCommon.DBAddressBookDataRead(con, _termNo, ref rAddressBook3);
                            // Among those room kinds, keep rooms holding an address-book terminal
                            // whose device kind can be a quick-selection callee.
                            var displayRoomList3 = displayRoom4.Where(x => termList.Any(y => x.ROOM_ID == y.ROOM_ID && rAddressBook3.ContainsKey(y.TERM_NO_CD) && Device.IsCalleeMasterStationsQuickSelection((EDeviceKbn)y.TERM_KBN))).ToList();
                            term = termList.FirstOrDefault(x => x.TERM_NO_CD == _termNo);
                            mobileCallList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_MOBILE_CALL>(con).Where(x => x.TERM_ID == term?.TERM_ID).ToList();
                            mobileCallRoomList = SystemDataList.RoomList.Where(x => mobileCallList.Any(y => x.ROOM_ID == y.BOOK_ROOM_ID));
                            foreach (var mobileCallRoom in mobileCallRoomList.Where(x => displayRoomList3.All(y => x.ROOM_ID != y.ROOM_ID)))
                            {
                                displayRoomList3.Add(mobileCallRoom);
                            }
                            _dispItemList = displayRoomList3.Select(x => new ListItem(x.Clone(), _selectedRoomList)).OrderBy(x => x.DS_MANAGEMENT_SELECT_TOU_NO_CD).ThenBy(x => int.TryParse(x.DS_MANAGEMENT_SELECT_ROOM_NO_CD, out int j) ? j : int.MaxValue).ToList();
                            break;

                        case ManagementSelectRoomType.CALL_RESTRICTION_CALL_ROOM:
                            termList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(con);
                            // Same room-kind restriction as QUICK_CALL_ROOM, followed by the
                            // call-restriction device check; mobile-call rooms are again added
                            // without duplicates regardless of kind.
                            var displayRoom5 = SystemDataList.RoomList.Where(x => x.ROOM_KBN == (int)ERoomKbn.MasterRoom || x.ROOM_KBN == (int)ERoomKbn.Residence || x.ROOM_KBN == (int)ERoomKbn.Tenant || x.ROOM_KBN == (int)ERoomKbn.IndoorCommonArea).ToList();
                            var rAddressBook4 = new Dictionary<string, List<string>>();
                            SSCommon.DBAddressBookDataRead(con, _termNo, ref rAddressBook4);
                            var displayRoomList4 = displayRoom5.Where(x => termList.Any(y => x.ROOM_ID == y.ROOM_ID && rAddressBook4.ContainsKey(y.TERM_NO_CD) && Device.CanCalledByCallRestriction(Device.EnumToTypeName((EDeviceKbn)y.TERM_KBN)))).ToList();
                            term = termList.FirstOrDefault(x => x.TERM_NO_CD == _termNo);
                            mobileCallList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_MOBILE_CALL>(con).Where(x => x.TERM_ID == term?.TERM_ID).ToList();
                            mobileCallRoomList = SystemDataList.RoomList.Where(x => mobileCallList.Any(y => x.ROOM_ID == y.BOOK_ROOM_ID));
                            foreach (var mobileCallRoom in mobileCallRoomList.Where(x => displayRoomList4.All(y => x.ROOM_ID != y.ROOM_ID)))
                            {
                                displayRoomList4.Add(mobileCallRoom);
                            }
                            _dispItemList = displayRoomList4.Select(x => new ListItem(x.Clone(), _selectedRoomList)).OrderBy(x => x.DS_MANAGEMENT_SELECT_TOU_NO_CD).ThenBy(x => int.TryParse(x.DS_MANAGEMENT_SELECT_ROOM_NO_CD, out int j) ? j : int.MaxValue).ToList();
                            break;

                        case ManagementSelectRoomType.RECEPTION_CALL_ROOM:
                            // Building, room and terminal join entries, limited to terminals whose
                            // device kind has a room setting.
                            var touRoomReceptionCallRoomList = SystemDataList.TouRoomInfoGet(con).Where(x => Device.HasRoomSetting((EDeviceKbn)x.Term.TERM_KBN)).ToList();
                            var rAddressBook5 = new Dictionary<string, List<string>>();
                            SSCommon.DBAddressBookDataRead(con, _termNo, ref rAddressBook5);
                            // An entry qualifies when its terminal kind can receive for that room
                            // kind, its TERM_NO_CD is in _termNo's address book, and the second
                            // value of that book entry is not "1"; indexing [1] needs each book
                            // entry to hold at least two values. Distinct then drops repeated
                            // rooms as M_ROOM equality defines them, since a room with several
                            // terminals yields one entry per terminal.
                            var displayRoom6 = touRoomReceptionCallRoomList.Where(x => Device.CanReceptionTerm((EDeviceKbn)x.Term.TERM_KBN, (ERoomKbn)x.Room.ROOM_KBN) && rAddressBook5.ContainsKey(x.TERM_NO_CD) && rAddressBook5[x.TERM_NO_CD][1] != "1").Select(x => x.Room).Distinct().ToList();
                            _dispItemList = displayRoom6.Select(x => new ListItem(x.Clone(), _selectedRoomList)).OrderBy(x => x.DS_MANAGEMENT_SELECT_TOU_NO_CD).ThenBy(x => int.TryParse(x.DS_MANAGEMENT_SELECT_ROOM_NO_CD, out int j) ? j : int.MaxValue).ToList();
                            break;

                        case ManagementSelectRoomType.RECEPTION_CALL_ALL_SETTING_CALLEE_ROOM:
                            // Only room kinds that can be reception-call rooms are candidates.
                            var calleeRoomAllRoom = SystemDataList.RoomList.Where(x => Room.CanReceptionCallRoom((ERoomKbn)x.ROOM_KBN));
                            var calleeRoomAllAddressBook = new Dictionary<string, List<string>>();
                            var calleeRoomAllMobileCallRoomIdList = new List<long>();
                            termList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(con);
                            mobileCallList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_MOBILE_CALL>(con);

                            // _termNoList comes from the third constructor; with the other
                            // constructors it is null and this loop throws.
                            foreach (string termNo in _termNoList)
                            {
                                var rAllAddressBook = new Dictionary<string, List<string>>();
                                SSCommon.DBAddressBookDataRead(con, termNo, ref rAllAddressBook);

                                // Books are merged first-come: a key already taken is skipped, and
                                // entries whose second value is "1" are never added. If terminal
                                // A's book has T1 with "1" and B's has T1 with "0", A's entry is
                                // skipped and B's is added, so T1 still counts.
                                foreach (KeyValuePair<string, List<string>> list in rAllAddressBook.Where(x => !calleeRoomAllAddressBook.ContainsKey(x.Key) && x.Value[1] != "1"))
                                {
                                    calleeRoomAllAddressBook.Add(list.Key, list.Value);
                                }

                                // First throws when a listed terminal number is missing from
                                // M_TERM.
                                term = termList.First(x => x.TERM_NO_CD == termNo);
                                // Collects each mobile-call target room once across all listed
                                // terminals.
                                foreach (T_MOBILE_CALL mobile in mobileCallList.Where(x => x.TERM_ID == term?.TERM_ID && !calleeRoomAllMobileCallRoomIdList.Contains(x.BOOK_ROOM_ID)))
                                {
                                    calleeRoomAllMobileCallRoomIdList.Add(mobile.BOOK_ROOM_ID);
                                }
                            }

                            // A candidate room is shown if it holds a terminal in the merged book
                            // or is a mobile-call target of any listed terminal.
                            var displayRoom7 = calleeRoomAllRoom.Where(x => termList.Any(y => y.ROOM_ID == x.ROOM_ID && calleeRoomAllAddressBook.ContainsKey(y.TERM_NO_CD)) || calleeRoomAllMobileCallRoomIdList.Contains(x.ROOM_ID)).Distinct().ToList();
                            _dispItemList = displayRoom7.Select(x => new ListItem(x.Clone(), _selectedRoomList)).OrderBy(x => x.DS_MANAGEMENT_SELECT_TOU_NO_CD).ThenBy(x => int.TryParse(x.DS_MANAGEMENT_SELECT_ROOM_NO_CD, out int j) ? j : int.MaxValue).ToList();
                            break;

                        case ManagementSelectRoomType.RECEPTION_CALL_ALL_SETTING_RECEPTION_ROOM:
                            var touRoomReceptionCallAllSettingReceptionRoomList = SystemDataList.TouRoomInfoGet(con).Where(x => Device.HasRoomSetting((EDeviceKbn)x.Term.TERM_KBN)).ToList();
                            var receptionRoomAllAddressBook = new Dictionary<string, List<string>>();

                            foreach (string termNo in _termNoList)
                            {
                                var rAllAddressBook = new Dictionary<string, List<string>>();
                                SSCommon.DBAddressBookDataRead(con, termNo, ref rAllAddressBook);

                                // Same merge rule as the callee mode, so the "1" check happens
                                // here instead of in the room query below.
                                foreach (KeyValuePair<string, List<string>> list in rAllAddressBook.Where(x => !receptionRoomAllAddressBook.ContainsKey(x.Key) && x.Value[1] != "1"))
                                {
                                    receptionRoomAllAddressBook.Add(list.Key, list.Value);
                                }
                            }
                            // Like RECEPTION_CALL_ROOM, but checked against the merged book of all
                            // listed terminals.
                            var displayRoom8 = touRoomReceptionCallAllSettingReceptionRoomList.Where(x => Device.CanReceptionTerm((EDeviceKbn)x.Term.TERM_KBN, (ERoomKbn)x.Room.ROOM_KBN) && receptionRoomAllAddressBook.ContainsKey(x.TERM_NO_CD)).Select(x => x.Room).Distinct().ToList();
                            _dispItemList = displayRoom8.Select(x => new ListItem(x.Clone(), _selectedRoomList)).OrderBy(x => x.DS_MANAGEMENT_SELECT_TOU_NO_CD).ThenBy(x => int.TryParse(x.DS_MANAGEMENT_SELECT_ROOM_NO_CD, out int j) ? j : int.MaxValue).ToList();
                            break;
                    }
                }
                else
                {
                    switch (_termMode)
                    {
                        //警備押釦
                        case ManagementSelectTermType.GUARD_BTN:
                            // Terminals that ListGuardBtnList reports as selectable. This mode
                            // needs _callerRoom; a null caller room throws on the next line.
                            _dispItemList = ListGuardBtnList.SelectableTermsGet(con).Select(x => new ListItem(x.Clone(),_selectedTerminalList)).OrderBy(x => x.DS_MANAGEMENT_SELECT_TOU_NO_CD).ThenBy(x => int.TryParse(x.DS_MANAGEMENT_SELECT_ROOM_NO_CD, out int j) ? j : int.MaxValue).ToList();
                            // When the caller's room kind cannot guard-call IP phones, the rows
                            // are narrowed to terminals whose device kind may be a guard callee.
                            if (!Room.CanGuardCalleeIpPhone((ERoomKbn)_callerRoom.ROOM_KBN))
                            {
                                this._dispItemList = this._dispItemList.Where(x => Device.CanGuardCalleeTerm((EDeviceKbn)x.Term.TERM_KBN)).ToList();
                            }
                            break;

                        case ManagementSelectTermType.CARD_INFO_COPY:
                        case ManagementSelectTermType.FULLKEY_COPY:
                        case ManagementSelectTermType.QUICK_SELECTION_COPY:
                        case ManagementSelectTermType.RECEPTION_CALL_ALL_SETTING:
                        case ManagementSelectTermType.UNLOCK_CARD_REGISTRATION:
                        case ManagementSelectTermType.UNLOCK_CARD_READ:
                            // All other terminal modes list only IxgDm7 terminals, filtered in the
                            // SQL where clause built from the enum's integer value.
                            _dispItemList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(con, $"{nameof(M_TERM.TERM_KBN)} IN ({(int)EDeviceKbn.IxgDm7})").Select(x => new ListItem(x.Clone(), _selectedTerminalList)).OrderBy(x => x.DS_MANAGEMENT_SELECT_TOU_NO_CD).ThenBy(x => int.TryParse(x.DS_MANAGEMENT_SELECT_ROOM_NO_CD, out int j) ? j : int.MaxValue).ToList();
                            break;
                    }
                }
            }
            finally
            {
                SQLCommon.CloseDataBese(ref con);
            }
        }
        #endregion

        #region グリッド設定
        /// <summary>
        /// グリッド設定
        /// </summary>
        /// <param name="grid">設定対象グリッド</param>
        private void _GridSetup(IxgC1FlexGrid grid)
        {
            #region ・マルチヘッダ、固定列、列非表示の指定

            // Columns are laid out from index 0, one per _EField name, so column N holds the field
            // whose enum value is N.
            int col = 0;

            //①ヘッダ
            gdBase.RowsColsSetup(Enum.GetNames(typeof(_EField)), col, new List<string>
            {
                "DS_MANAGEMENT_SELECT_TOU_NO_CD", "DS_MANAGEMENT_SELECT_ROOM_NO_CD", "DS_MANAGEMENT_SELECT_TERM_NM", "DS_MANAGEMENT_SELECT_ROOM_NM"
            });

            // TERM_NM is empty on room rows and ROOM_NM on terminal rows, so the column that does
            // not apply to the mode is hidden.
            if (_displayMode == _EDisplayMode.ROOM)
            {
                //非表示カラム設定
                grid.Cols[(int)_EField.DS_MANAGEMENT_SELECT_TERM_NM].Visible = false;
            }
            else
            {
                //非表示カラム設定
                grid.Cols[(int)_EField.DS_MANAGEMENT_SELECT_ROOM_NM].Visible = false;
            }

            #endregion
        }
        #endregion

        #region ボタンイベント
        /// <summary>
        /// Cancel closes with DialogResult.No, not DialogResult.Cancel, and leaves SelectItemList
        /// null. Errors are logged and shown with their own message.
        /// </summary>
        private void _OnCancelButtonClick(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.No;
                Close();
            }
            catch (Exception exception)
            {
                AppCommon.Logger.Error(exception, exception.Message);
                SSCommon.MessageError(exception.Message);
            }
        }

        /// <summary>
        /// 登録ボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRegisterButtonClick(object sender, EventArgs e)
        {
            try
            {
                // On a validation failure the warning has already been shown and the dialog stays
                // open.
                if (_HasInputErr()) return;

                SelectItemList = new List<ListItem>();

                // Terminal rows are returned in terminal-number order; in terminal mode every row
                // comes from the terminal constructor, so Term is set.
                if (_displayMode == _EDisplayMode.TERM)
                {
                    foreach (var item in _dispItemList.Where(x => x.DS_MANAGEMENT_SELECT_SELECT).OrderBy(x => x.Term.TERM_NO_CD))
                    {
                        SelectItemList.Add(item);
                    }
                }
                else
                {
                    // Room rows use the same building-then-numeric-room order as loading.
                    foreach (var item in _dispItemList.Where(x => x.DS_MANAGEMENT_SELECT_SELECT).OrderBy(x => x.DS_MANAGEMENT_SELECT_TOU_NO_CD).ThenBy(x => int.TryParse(x.DS_MANAGEMENT_SELECT_ROOM_NO_CD, out int i) ? i : int.MaxValue))
                    {
                        SelectItemList.Add(item);
                    }
                }
                DialogResult = DialogResult.OK;
                this.Close();

            }
            catch (Exception exception)
            {
                // A failure while collecting or closing is logged and shown as the update error.
                AppCommon.Logger.Error(exception);
                SSCommon.MessageError(MessageCommon.MsgErrUpdate);
            }
        }
        #endregion

        #region 入力チェック
        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns>入力エラーフラグ</returns>
        private bool _HasInputErr()
        {
            var hasError = false;
            string errMsg = "";

            // A caller-supplied check replaces all built-in rules; it receives the message by ref
            // together with _termNo and every row, ticked or not.
            if(_manegementInputCheck != null)
            {
                hasError = this._manegementInputCheck(ref errMsg, this._termNo, this._dispItemList);
            }
            else
            {
                if (this._displayMode == _EDisplayMode.TERM)
                {
                    switch (this._termMode)
                    {
                        // Zero ticks are accepted here; only more than _LIMIT_TERM_NUM fails.
                        case ManagementSelectTermType.GUARD_BTN:
                            //端末選択数＞制限数 　Error
                            if (this._dispItemList.Count(x => x.DS_MANAGEMENT_SELECT_SELECT) > _LIMIT_TERM_NUM)
                            {
                                hasError = true;
                                errMsg = SSConstLanguage.LanguageData.Get("MSG_WAR_MANAGEMENT_SELECT_TERM_CNT_OVER");
                            }

                            break;

                        // The copy and reception-call modes accept any number of ticks, including
                        // none.
                        case ManagementSelectTermType.CARD_INFO_COPY:
                        case ManagementSelectTermType.FULLKEY_COPY:
                        case ManagementSelectTermType.QUICK_SELECTION_COPY:
                        case ManagementSelectTermType.RECEPTION_CALL_ALL_SETTING:
                            break;

                        // Registration needs at least one tick but has no upper limit.
                        case ManagementSelectTermType.UNLOCK_CARD_REGISTRATION:
                            if (!this._dispItemList.Any(x => x.DS_MANAGEMENT_SELECT_SELECT))
                            {
                                hasError = true;
                                errMsg = MessageCommon.MsgWarSelectTerNotSelect;
                            }

                            break;

                        // Read requires exactly one terminal; the not-selected check runs first,
                        // so zero ticks give that message rather than the count error.
                        case ManagementSelectTermType.UNLOCK_CARD_READ:
                            if (!this._dispItemList.Any(x => x.DS_MANAGEMENT_SELECT_SELECT))
                            {
                                hasError = true;
                                errMsg = MessageCommon.MsgWarSelectTerNotSelect;
                            }
                            else if (this._dispItemList.Count(x => x.DS_MANAGEMENT_SELECT_SELECT) > _NOT_MULTIPLE_SELECT)
                            {
                                hasError = true;
                                errMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_READ_TERM_CNT_OVER");
                            }

                            break;
                    }
                }
                else
                {
                    switch (this._roomMode)
                    {
                        // These two room modes accept any number of rooms.
                        case ManagementSelectRoomType.QUICK_CALL_ROOM:
                        case ManagementSelectRoomType.RECEPTION_CALL_ALL_SETTING_CALLEE_ROOM:
                            break;
                        //部屋選択数＞制限数 　Error
                        default:
                            // Two ticked rooms already exceed _LIMIT_ROOM_NUM of 1; zero ticks
                            // pass.
                            if (this._dispItemList.Count(x => x.DS_MANAGEMENT_SELECT_SELECT) > _LIMIT_ROOM_NUM)
                            {
                                hasError = true;
                                errMsg = SSConstLanguage.LanguageData.Get("MSG_WAR_MANAGEMENT_SELECT_ROOM_CNT_OVER");
                            }
                            break;
                    }
                }
            }

            
            //エラー発生時処理
            if (hasError == false)
            {
                return false;
            }

            // Only errors reach here. The warning shows the text the delegate or the matching rule
            // set, and true tells the register handler to stop.
            SSCommon.MessageWarning(errMsg);
            return true;
        }
        #endregion
    }
    #endregion

}
