/*
 * Builds an editable grid listing dwelling-unit rows, loaded from SQLite room and terminal tables.
 * The constructor first runs _DataLoad, which fills DispItemList with one ListItem per room plus
 * empty padding rows. It then runs _GridSetup, which creates one column per _EField value,
 * attaches combo data maps, fills the per-room-kind device dictionaries and colours columns by
 * operation mode. Last, it hands DispItemList and _Grid_RowCellsStatusUpdate to
 * _GridSetupComplete. _Grid_RowCellsStatusUpdate enables fixed column ranges of a row according to
 * its room kind, and _Grid_CellComboBoxSet swaps a cell's choices.
 */
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin;
using QuaviLin.Commons;
using QuaviLin.Controls;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Ixg.Commons;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using static QuaviLin.IxgConsts;
using static SupportTool.ConfigFiles.MainDataList;
using static SupportTool.ConfigFiles.SupportSoftData;
using static SupportTool.Ixg.ConfigFiles.SystemDataList;

namespace SupportTool.Ixg.Displays
{
    /// <summary>
    /// 住戸一覧表示画面
    /// </summary>
    public partial class ListRoom : IxgListBase
    {
        /// <summary>
        /// 作成部使用不可番号最大値
        /// </summary>
        private const long ROOM_NO_MAX = 9999999999L;

        /// <summary>
        /// 単住戸数番最大値
        /// </summary>
        private const int SYSTEMTYPE_SINGLE_ROOM_NO_MAX_LENGTH = 4;

        /// <summary>
        /// 連番・子機・モバイル子機枝番のの桁数
        /// </summary>
        private const int SERIAL_NO_DIGIT = 1;

        /// <summary>
        /// 連番
        /// </summary>
        private const int MOBILE_SERIAL_NO_DIGIT = 3;

        /// <summary>
        /// 使用不可番号のチェック項目
        /// </summary>
        #region

        private const string NOT_USE_NO_FOUR = "4";
        private const string NOT_USE_NO_NINE = "9";
        private const string NOT_USE_NO_THIRTEEN = "13";
        #endregion

        /// <summary>
        /// 「棟番号が変わると機器情報がクリアされます。」 (棟・部屋・端末)
        /// </summary>
        private const string MSG_CONF_TOU_CHANGE = "MSG_CONF_TOU_CHANGE";

        /// <summary>
        /// 「はい」「いいえ」（棟・部屋・端末）
        /// </summary>
        private const string GENERIC_SELECTOR_BUTTON_DIALOG_TOU_CHANGE = "GENERIC_SELECTOR_BUTTON_DIALOG_TOU_CHANGE";

        /// <summary>
        /// 「部屋番号が変わると機器情報がクリアされます。」 (棟・部屋・端末)
        /// </summary>
        private const string MSG_CONF_ROOM_CHANGE = "MSG_CONF_ROOM_CHANGE";

        /// <summary>
        /// 「端末削除する」(部屋・端末)
        /// </summary>
        private const string DEVICE_TYPE_SELECT_DIALOG_TERM_DEL = "DEVICE_TYPE_SELECT_DIALOG_TERM_DEL";

        /// <summary>
        /// 「端末情報が変わると機器情報がクリアされます。」(部屋・端末)
        /// </summary>
        private const string MSG_CONF_TERM_CHANGE = "MSG_CONF_TERM_CHANGE";

        /// <summary>
        /// 「端末変更する」(部屋・端末)
        /// </summary>
        private const string DEVICE_TYPE_SELECT_DIALOG_TERM_CHANGE = "DEVICE_TYPE_SELECT_DIALOG_TERM_CHANGE";

        /// <summary>
        /// 複数選択
        /// </summary>
        private const string PANEL_GRP_REFINE = "PANEL_GRP_REFINE";

        /// <summary>
        /// 棟名
        /// </summary>
        private const string PANEL_LBL_TOU_NO_NAME = "PANEL_LBL_TOU_NO_NAME";

        /// <summary>
        /// 住戸区分
        /// </summary>
        private const string PANEL_LBL_ROOM_TYPE = "PANEL_LBL_ROOM_TYPE";

        /// <summary>
        /// すべて
        /// </summary>
        private const string PANEL_CMB_ITEM_ALL = "PANEL_CMB_ITEM_ALL";

        /// <summary>
        /// 不使用番号群
        /// </summary>
        private const string PANEL_GRP_NOT_USE_NO = "PANEL_GRP_NOT_USE_NO";
        private const string PANEL_CHK_FOUR = "PANEL_CHK_FOUR";
        private const string PANEL_CHK_NINE = "PANEL_CHK_NINE";
        private const string PANEL_CHK_THIRTEEN = "PANEL_CHK_THIRTEEN";

        /// <summary>
        /// 表示項目群
        /// </summary>
        private const string PANEL_GRP_SETTING_ITEM_VISIBLE = "PANEL_GRP_SETTING_ITEM_VISIBLE";

        /// <summary>
        /// 住人名
        /// </summary>
        private const string PANEL_CHK_RESIDENCE_NAME = "PANEL_CHK_RESIDENCE_NAME";

        /// <summary>
        /// Master
        /// </summary>
        private const string PANEL_LBL_MASTER_DISPLAY_NO = "PANEL_LBL_MASTER_DISPLAY_NO";

        /// <summary>
        /// 玄関
        /// </summary>
        private const string PANEL_LBL_DOORPHONE_OR_SG_DISPLAY_NO = "PANEL_LBL_DOORPHONE_OR_SG_DISPLAY_NO";

        /// <summary>
        /// 表示
        /// </summary>
        private const string PANEL_BTN_DISPLAY = "PANEL_BTN_DISPLAY";

        private const string PANEL_LBL_DEFAULT_CALL_SETTING = "PANEL_LBL_DEFAULT_CALL_SETTING";

        /// <summary>
        /// グループリンク
        /// </summary>
        private const string PANEL_BTN_GROUP_SETTING = "PANEL_BTN_GROUP_SETTING";

        /// <summary>
        /// 玄関着信設定
        /// </summary>
        private const string PANEL_BTN_DOORPHONE_CALL_SETTING = "PANEL_BTN_DOORPHONE_CALL_SETTING";

        private const string MSG_WAR_ROOM_NUMBER_CANNOT_CHANGE = "MSG_WAR_ROOM_NUMBER_CANNOT_CHANGE";

        private const string MSG_CONF_DEFAULT_CALL_SETTING = "MSG_CONF_DEFAULT_CALL_SETTING";
        public const string MSG_ERR_ROOM_NO_NO_GOOD = "MSG_ERR_ROOM_NO_NO_GOOD";

        /// <summary>
        /// 上書きする
        /// </summary>
        public const string OVERWRITE_VALUE_GROUP_SETTING = "OVERWRITE_VALUE_GROUP_SETTING";

        /// <summary>
        /// 上書きする
        /// </summary>
        public const string OVERWRITE_VALUE_DOORPHONE_CALL_SETTING = "OVERWRITE_VALUE_DOORPHONE_CALL_SETTING";

        /// <summary>
        /// 初期データ取得
        /// </summary>
        private IReadOnlyList<M_ROOM> _oldRoomList;
        /// <summary>
        /// Terminal rows as loaded, limited to ROOM_ID other than 0; _DataLoad groups them by
        /// ROOM_ID to attach them to their rooms.
        /// </summary>
        private IReadOnlyList<M_TERM> _oldTermList;

        /// <summary>
        /// Designer container for the form's components.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblInputRequired;
        /// <summary>
        /// The grid every method here works on; column indices in this class come from the _EField
        /// order set up in _GridSetup.
        /// </summary>
        public IxgC1FlexGrid gdBase;

        /// <summary>
        /// テーブルデータリストをもとに生成した画面表示用データリスト
        /// </summary>
        public List<ListItem> DispItemList { get; private set; }

        /// <summary>
        /// 親機ガイダンス用端末識別区分Combobox作成用Dicリスト
        /// </summary>
        private readonly Dictionary<ERoomKbn, Dictionary<int, string>> _masterTermItemsDic = new Dictionary<ERoomKbn, Dictionary<int, string>>();
        /// <summary>
        /// Child device combo sources keyed by room kind, filled in _GridSetup from
        /// ChildDeviceAvailableDic; each maps a device value to its type name and starts with a
        /// blank 0 entry.
        /// </summary>
        private readonly Dictionary<ERoomKbn, Dictionary<int, string>> _childTermItemsDic = new Dictionary<ERoomKbn, Dictionary<int, string>>();

        /// <summary>
        /// Eight master and ten door-or-SG device-type columns; the constructor passes their names
        /// to the grid as CopyKeyNameTargetCol_Ixg.
        /// </summary>
        private readonly IReadOnlyCollection<_EField> _deviceTypeCols = new[]
        {
            _EField.BK_ROOM_MASTER1_DEVICE_TYPE,
            _EField.BK_ROOM_MASTER2_DEVICE_TYPE,
            _EField.BK_ROOM_MASTER3_DEVICE_TYPE,
            _EField.BK_ROOM_MASTER4_DEVICE_TYPE,
            _EField.BK_ROOM_MASTER5_DEVICE_TYPE,
            _EField.BK_ROOM_MASTER6_DEVICE_TYPE,
            _EField.BK_ROOM_MASTER7_DEVICE_TYPE,
            _EField.BK_ROOM_MASTER8_DEVICE_TYPE,
            _EField.BK_ROOM_DOORPHONE_OR_SG1_DEVICE_TYPE,
            _EField.BK_ROOM_DOORPHONE_OR_SG2_DEVICE_TYPE,
            _EField.BK_ROOM_DOORPHONE_OR_SG3_DEVICE_TYPE,
            _EField.BK_ROOM_DOORPHONE_OR_SG4_DEVICE_TYPE,
            _EField.BK_ROOM_DOORPHONE_OR_SG5_DEVICE_TYPE,
            _EField.BK_ROOM_DOORPHONE_OR_SG6_DEVICE_TYPE,
            _EField.BK_ROOM_DOORPHONE_OR_SG7_DEVICE_TYPE,
            _EField.BK_ROOM_DOORPHONE_OR_SG8_DEVICE_TYPE,
            _EField.BK_ROOM_DOORPHONE_OR_SG9_DEVICE_TYPE,
            _EField.BK_ROOM_DOORPHONE_OR_SG10_DEVICE_TYPE,
        };
        public ListRoom(SQLiteConnection sqlConn)
        {
            // Any exception during setup is logged and shown to the user but not rethrown, so the
            // screen can still open with setup only partly done.
            try
            {
                InitializeComponent();
                this.FontInit();
                // Must run before _GridSetupComplete, which receives the DispItemList built here.
                this._DataLoad(sqlConn);
                // IxgC1FlexGrid.RowsItemDeleteAndInsertメソッドの引数には『IxgC1FlexGrid.CopyKeyNameTargetCol_Ixg』の中にkeyが存在する列を渡してもらう必要がある。（親機用端末識別区分、子機用端末識別区分
                this.gdBase.CopyKeyNameTargetCol_Ixg = _deviceTypeCols.Select(x => x.ToString()).ToArray();
                // Redraw is suspended for the whole setup; the finally block ends it on both
                // success and failure.
                gdBase.BeginUpdate();
                this._GridSetup(this.gdBase);
                // _Grid_RowCellsStatusUpdate is passed here as the per-row callback, together with
                // handlers keyed by number.
                this._GridSetupComplete(this.gdBase, DispItemList, new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate>
                {
                    { 0, _OnRoomUseChanged },
                    { 1, _OnRoomUseChanged },
                    { 2, _OnRoomTypeChanged },
                    { 4, _OnRoomNmChanged },
                },
                               this._Grid_RowCellsStatusUpdate);

                this.gdBase.OnCellRangeCutPasteBefore += OnCellRangeCutPasteBefore;

                this._SelectPanelParamInit();
                this._TouRoomTypeRowVisibleSet((IxgSelectPanelPartsRoom)SelectPanelPartsList[0]);
                this._SettingItemsColVisibleSet((IxgSelectPanelPartsRoom)SelectPanelPartsList[0]);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                // Runs whether or not setup threw, pairing with BeginUpdate above.
                gdBase.EndUpdate();
            }
        }
        /// <summary>
        /// データロード
        /// </summary>
        private void _DataLoad(SQLiteConnection sqlConn)
        {
            // 処理効率化
            // 住戸マスター初期データ取得
            _oldRoomList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_ROOM>(sqlConn).ToList();

            // 端末マスター初期データ取得
            _oldTermList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, $"{nameof(M_TERM.ROOM_ID)}<>0").ToList();

            // DispItemList用のListにデータ格納処理
            // 処理効率化のため一時変数に退避
            var groupTermArray = _oldTermList.GroupBy(x => x.ROOM_ID).ToArray();
            // Sorts by TouNo, then by BK_ROOM_ROOM_NO_CD read as an integer; codes that do not
            // parse sort last. For example, "12", "101" and "A1" come out as 12, 101, then A1.
            var dataList = _oldRoomList.Select(x =>
            {
                // 一旦マスタ変更しない前提でクローン作る
                var room = NorveviaDbEntityLight.Clone(x);
                // Finds the room's terminal group by linear search; a room with no terminals gets
                // null rather than an empty array, through FirstOrDefault and ?. .
                var terms = groupTermArray.FirstOrDefault(y => y.Key == x.ROOM_ID)?.ToArray();
                return new ListItem(room, terms);
            }).OrderBy(x => x.TouNo).ThenBy(x => int.TryParse(x.BK_ROOM_ROOM_NO_CD, out int roomNo) ? roomNo : int.MaxValue).ToList();

            // 表示処理効率化のために足りない分ダミーデータ作成
            for (int i = dataList.Count + 1; i <= 9999; i++)
            {
                // Pads the list to exactly 9999 rows with empty rooms and null terminals; with 120
                // rooms, 9879 padding rows are added. With 9999 or more rooms, nothing is added.
                dataList.Add(new ListItem(new M_ROOM(), null));
            }
            // Set only after sorting and padding, so the grid receives the final row order.
            DispItemList = dataList;
        }
        /// <summary>
        /// グリッド設定
        /// </summary>
        /// <param name="grid"></param>

        private void _GridSetup(IxgC1FlexGrid grid)
        {
            // The constructor mode uses no fixed rows; any other mode reserves 4.
            var fixedRows = (SupportData.OperationMode == EOperationMode.Constructor) ? 0 : 4;
            // One column per _EField name in enum order, which is why (int)_EField casts serve as
            // column indices elsewhere.
            grid.RowsColsSetup(System.Enum.GetNames(typeof(_EField)), fixedRows);
            if (SupportData.OperationMode == EOperationMode.Constructor)
            {
                // Required-header marks for tou, room number and room kind are only set in
                // constructor mode.
                grid.ColHeaderRequireStyleSet((int)_EField.BK_ROOM_TOU_NO_CD_CMB, true);
                grid.ColHeaderRequireStyleSet((int)_EField.BK_ROOM_ROOM_NO_CD, true);
                grid.ColHeaderRequireStyleSet((int)_EField.BK_ROOM_ROOM_KBN, true);
            }

            // カタカナ住戸名表示設定
            grid.Cols[(int)_EField.BK_ROOM_ROOM_KANA_NM].Visible = IxgConsts.LanguageDic[SupportTool.Commons.LanguageCommon.Ixg_DisplayLanguage].NeedKana;

            // 英語住戸名表示設定
            if (SupportData.Language.Equals("1"))
            {
                // The other-language name columns are shown only when SupportData.Language is
                // exactly "1".
                grid.Cols[(int)_EField.BK_ROOM_FIRST_NM_OTHER_LANGUAGES].Visible = true;
                grid.Cols[(int)_EField.BK_ROOM_LAST_NM_OTHER_LANGUAGES].Visible = true;
            }
            else
            {
                grid.Cols[(int)_EField.BK_ROOM_FIRST_NM_OTHER_LANGUAGES].Visible = false;
                grid.Cols[(int)_EField.BK_ROOM_LAST_NM_OTHER_LANGUAGES].Visible = false;
            }

            // Every field whose name contains "_BTN" gets the BTN_SELECT text as its editor text.
            foreach (var selectButtonField in Enum.GetValues(typeof(_EField)).Cast<_EField>().Where(x => x.ToString().Contains("_BTN")).ToArray())
            {
                // ボタンを編集可能にした場合、編集モードの文字が消えるのできちんと指定する
                gdBase.Cols[(int)selectButtonField].Editor.Text = SSConstLanguage.LanguageData.Get("BTN_SELECT");
            }

            // Starts with 0 mapped to an empty string, so a blank room kind can be shown.
            var roomTypeDic = new Dictionary<int, string> { { 0, "" } };
            foreach (var pair in ComboBoxItems.Get("CMB_ROOM_TYPE"))
            {
                // int.Parse throws on a non-numeric key, and Add throws on a duplicate key or a
                // key of 0.
                roomTypeDic.Add(int.Parse(pair.Key), pair.Value);
            }
            grid.ColumnDataMapSet(grid.Cols[nameof(_EField.BK_ROOM_ROOM_KBN)], roomTypeDic);

            // Prepends a blank tou and maps each TOU_NO_CD to itself, so the code is what is
            // displayed; a duplicate code in TouList would make ToDictionary throw.
            grid.ColumnDataMapSet(grid.Cols[(int)_EField.BK_ROOM_TOU_NO_CD_CMB], new[] { new M_TOU { TOU_NO_CD = string.Empty, TOU_NM = string.Empty } }.Concat(SystemDataList.TouList).ToDictionary(x => x.TOU_NO_CD, y => y.TOU_NO_CD));
            grid.ColumnDataMapSet(grid.Cols[nameof(_EField.BK_ROOM_PHONE_USE_KBN)], ComboBoxItems.Get("CMB_ROOM_PHONE_USE_KBN").ToDictionary(x => int.Parse(x.Key), y => y.Value));

            grid.Cols[(int)_EField.BK_ROOM_PHONE_USE_KBN].Style.DisplayStyleSet(false);

            // 親機ガイダンス用端末情報初期化
            foreach (var pair in IxgConsts.RoomMasterDeviceAvailableDic)
            {
                // One master device source per room kind, built from that kind's available
                // devices.
                _masterTermItemsDic.Add(pair.Key, _DeviceComboboxSourceCreate(RoomMasterDeviceAvailableDic[pair.Key]));

            }

            // 子機ガイダンス用端末情報初期化
            foreach (var pair in IxgConsts.ChildDeviceAvailableDic)
            {
                // Same build for child devices; a room kind already present in the dictionary
                // would make Add throw.
                _childTermItemsDic.Add(pair.Key, _DeviceComboboxSourceCreate(ChildDeviceAvailableDic[pair.Key]));
            }

            // The mobile app count combo offers 0 to 8.
            grid.ColumnDataMapSet(grid.Cols[(int)_EField.BK_ROOM_MOBILE_DEVICE_TYPE_COUNT], Enumerable.Range(0, 9).ToDictionary(k => k, y => y.ToString()));
            grid.Cols[(int)_EField.BK_ROOM_MOBILE_DEVICE_TYPE_COUNT].Style.DisplayStyleSet(false);
            // Right-aligns the count, which the map shows as a digit string.
            grid.Cols[(int)_EField.BK_ROOM_MOBILE_DEVICE_TYPE_COUNT].TextAlign = TextAlignEnum.RightCenter;

            // Eventハンドラ
            this.gdBase.ButtonCellClick += this._Grid_OnButtonCellClick;
            ((Control)gdBase).KeyPress += this._Grid_OnKeyPress;
            // Handlers are attached on every call, so running _GridSetup again would attach them
            // twice.
            this.gdBase.ValidateEdit += this.Grid_ValidateEdit;

            // Frozen
            gdBase.Cols.Frozen = 4;

            // 操作モード毎の編集可能表現
            if (SupportData.OperationMode == EOperationMode.Constructor)
            {
                // In constructor mode, only the tou and room number columns get the editable
                // colour.
                foreach (var field in new[] {
                    _EField.BK_ROOM_TOU_NO_CD_CMB,
                    _EField.BK_ROOM_ROOM_NO_CD
                })
                {
                    gdBase.Cols[(int)field].StyleNew.BackColor = SSConst.m_ColorEditable;
                }

                // All other columns lose any column back colour, leaving the colour to row
                // styling.
                foreach (var field in Enum.GetValues(typeof(_EField)).Cast<_EField>().Except(new[] {
                    _EField.BK_ROOM_TOU_NO_CD_CMB,
                    _EField.BK_ROOM_ROOM_NO_CD 
                }))
                {
                    gdBase.Cols[(int)field].Style?.Clear(StyleElementFlags.BackColor);
                }
            }
            else
            {
                // In other modes, fixed plus frozen columns get the title colour; this relies on
                // Frozen being set to 4 just above.
                for (var i = 0; i < gdBase.Cols.Fixed + gdBase.Cols.Frozen; i++)
                {
                    gdBase.Cols[i].StyleNew.BackColor = SSConst.m_TitleGridColor;
                }
                // Columns after the frozen block lose their column back colour.
                for (var i = (gdBase.Cols.Fixed + gdBase.Cols.Frozen); i < gdBase.Cols.Count; i++)
                {
                    gdBase.Cols[i].Style?.Clear(StyleElementFlags.BackColor);
                }
            }
        }

        /// <summary>
        /// 親機ガイダンス用端末情報、子機ガイダンス用関ソースリスト作成
        /// </summary>
        /// <param name="devices"></param>
        /// <returns></returns>
        private Dictionary<int, string> _DeviceComboboxSourceCreate(IEnumerable<EDeviceKbn> devices)
        {
            // The blank 0 entry gives every device combo an empty choice.
            var sourceItems = new Dictionary<int, string> { { 0, "" } };

            foreach (var device in devices)
            {
                // DeviceTypes and DeviceSubTypes are keyed by the enum's decimal value as a
                // string.
                var devicekbn = ((int)device).ToString();

                // 基本機器情報取得
                if (MainDataList.DeviceTypes.ContainsKey(devicekbn))
                {
                    // A device missing from DeviceTypes is skipped, together with its
                    // emergency-button variant.
                    sourceItems.Add((int)device, MainDataList.DeviceTypes[devicekbn].TypeName);

                    // 非常ボタン設置可能の機器情報取得
                    if (Device.CanEmergencyButtonSetting(device))
                    {
                        var emergencyButtonKbn = Device.DeviceKbnToEmergencyButtonDeviceSubKbn(device);
                        // A null sub kind becomes the key "", which is only used if DeviceSubTypes
                        // has that key.
                        var emergencyButtonIntKbn = emergencyButtonKbn != null ? ((int)emergencyButtonKbn).ToString() : "";

                        if (MainDataList.DeviceSubTypes.ContainsKey(emergencyButtonIntKbn))
                        {
                            // Emergency variants share the dictionary with device values, so a sub
                            // kind equal to an existing key, or a repeated device, makes Add
                            // throw.
                            sourceItems.Add((int)emergencyButtonKbn, MainDataList.DeviceSubTypes[emergencyButtonIntKbn].TypeName);
                        }
                    }
                }
            }

            // Keys are int device or sub-kind values; values are display names.
            return sourceItems;
        }

        /// <summary>
        /// Grid行制御
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="startColIndex"></param>
        private void _Grid_RowCellsStatusUpdate(int rowIndex, int startColIndex)
        {
            // Each grid row is bound to its ListItem from DispItemList.
            var row = (ListItem)gdBase.Rows[rowIndex].DataSource;
            var depEditEnabled = row.IsEnabled;
            // Clears the row style first so colouring from an earlier state does not linger.
            gdBase.Rows[rowIndex].Style?.Clear();
            // 行の編集不可設定
            if (!depEditEnabled)
            {
                // For a disabled row, cell colours from column 2 onward are cleared so the row's
                // uneditable colour shows, and the method returns without touching the enable
                // flags.
                for (var cIdx = 2; cIdx < gdBase.Cols.Count; cIdx++)
                {
                    gdBase.GetCellRange(rowIndex, cIdx).Style?.Clear(StyleElementFlags.BackColor);
                }
                gdBase.Rows[rowIndex].StyleNew.BackColor = SSConst.m_ColorUnEditable;
                return;
            }

            // From here on the row is enabled, so depEditEnabled below is always true.
            gdBase.Rows[rowIndex].StyleNew.BackColor = SSConst.m_ColorEditable;

            // 棟・部屋情報の編集可能設定
            var idx = Math.Max(startColIndex, 2);
            // All the loops share idx, so a later startColIndex skips the earlier ranges. With
            // startColIndex 8, columns 2 to 7 are skipped and the loop over 8 and 9 comes first.
            for (; idx <= 5; idx++)
            {
                gdBase.CellsIsEnabledSet(rowIndex, idx, depEditEnabled);
            }

            // Room kind 0 uses a default RoomAvailableField; any other kind missing from
            // RoomAvailableFieldDic throws KeyNotFoundException.
            var fieldInfo = (depEditEnabled && row.BK_ROOM_ROOM_KBN != 0) ? RoomAvailableFieldDic[(ERoomKbn)row.BK_ROOM_ROOM_KBN] : new RoomAvailableField();

            // 住人名関連の入力設定
            for (; idx <= 7; idx++)
            {
                // Columns 6 and 7 are enabled and styled by whether the current language allows
                // editing the resident name.
                gdBase.CellsIsEnabledSet(rowIndex, idx, fieldInfo.CanEditResidenceName(LanguageUtil.StringToEnum(SupportData.Language)));
                gdBase.GetCellRange(rowIndex, idx).StyleNew.DisplayStyleSet(fieldInfo.CanEditResidenceName(LanguageUtil.StringToEnum(SupportData.Language)));
            }

            // 英語住人名関連の入力設定
            for (; idx <= 9; idx++)
            {
                // Columns 8 and 9 follow the same resident-name rule.
                gdBase.CellsIsEnabledSet(rowIndex, idx, fieldInfo.CanEditResidenceName(LanguageUtil.StringToEnum(SupportData.Language)));
                gdBase.GetCellRange(rowIndex, idx).StyleNew.DisplayStyleSet(fieldInfo.CanEditResidenceName(LanguageUtil.StringToEnum(SupportData.Language)));
            }

            // 電話接続先
            if (idx == 10)
            {
                // The phone column 10 is only handled when idx lands exactly on 10, so a
                // startColIndex above 10 leaves it untouched.
                gdBase.CellsIsEnabledSet(rowIndex, idx, fieldInfo.Phone);
                gdBase.GetCellRange(rowIndex, idx).StyleNew.DisplayStyleSet(fieldInfo.Phone);
                idx++;
            }

            // In manager mode, columns up to 46 are disabled whatever the room kind.
            if (SupportData.OperationMode == EOperationMode.Manager)
            {
                // 親機・子機は編集不可
                for (; idx <= 46; idx++)
                {
                    gdBase.CellsIsEnabledSet(rowIndex, idx, false);
                }
            }
            else
            {
                // マスター親機
                for (; idx <= 26; idx++)
                {
                    // Columns 11 to 26 follow the room kind's Master flag.
                    gdBase.CellsIsEnabledSet(rowIndex, idx, fieldInfo.Master);
                }

                // Two columns per door-or-SG unit starting at 27: with DoorPhoneOrSgNum 3 the end
                // is 27+6-1=32, so 27 to 32 are enabled and 33 to 46 are not; with 0 the end is 26
                // and none are enabled.
                var doorphoneItemEnd = 27 + fieldInfo.DoorPhoneOrSgNum * 2 - 1;
                //子機1～10
                for (; idx <= 46; idx++)
                {
                    gdBase.CellsIsEnabledSet(rowIndex, idx, idx <= doorphoneItemEnd);
                }
            }

            // モバイル子機枝番
            if (idx == 47)
            {
                // Column 47, the last one handled here, follows the Mobile flag and is only
                // reached when idx ends at 47.
                gdBase.CellsIsEnabledSet(rowIndex, idx, fieldInfo.Mobile);
                gdBase.GetCellRange(rowIndex, idx).StyleNew.DisplayStyleSet(fieldInfo.Mobile);
            }
        }

        /// <summary>
        /// ComboBox表示内容設定
        /// </summary>
        /// <param name="selectItems">コンボボックスデータソース</param>
        /// <param name="isRoomTypeChanged">住戸区分が変更されたか</param>
        private void _Grid_CellComboBoxSet(int rowIndex, int colIndex, Dictionary<int, string> selectItems, bool isRoomTypeChanged)
        {
            // The current value is cleared only when it is an int and the room kind changed;
            // otherwise it is kept even if the new choices lack it.
            if (gdBase.GetData(rowIndex, colIndex) is int value && isRoomTypeChanged)
            {
                gdBase.SetData(rowIndex, colIndex, null);
            }
            // The cell's choices are always replaced, so each cell can have its own list apart
            // from the column map.
            gdBase.CellDataMapSet(gdBase.GetCellRange(rowIndex, colIndex), selectItems);
        }
    }
}
