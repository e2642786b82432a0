/*
 * Builds a form that lists every gateway with its terminal name and SIM code fields, reads each
 * gateway's SIM card state over TCP when the form is shown or on reload, and sends PIN change
 * requests for the checked rows on execute. The constructor loads gateway, terminal and SIM rows
 * into DispItemList, fills the grid, and locks rows whose terminal is not associated or uses a
 * different IP version. Both network runs fan out with Parallel.ForEach on pool threads; each
 * worker writes its outcome into its ListItem and then marshals grid updates to the UI thread
 * under _lockObject. The status text, its colour and whether the row stays selectable come from
 * matching a ListItem's request mode, command result, certification result and SIM status against
 * a fixed pattern table. A PIN change that the gateway accepts is written back to the SIM record
 * and becomes the row's current code.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.Commons.Extension;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Models;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Controls;
using QuaviLin.Entities.Setting;
using QuaviLin.Network.TcpCommand.Cmd;
using System.Data.SQLite;
using static SupportTool.Commons.SSConstLanguage;
using SupportTool.Sql;
using SupportTool.Transmissions;

namespace SupportTool.Ixg.Displays
{
    /// <summary>
    /// Grid rows and DispItemList entries are paired by gateway number, not by position;
    /// GetRowListItem finds the item that belongs to a grid row.
    /// </summary>
    public class ListSimPinCodeChange : IxgListBase
    {
        /// <summary>
        /// Each of these constants is a key handed to LanguageData.Get to fetch display text, so
        /// its value must match an entry in the language data.
        /// </summary>
        private const string SIM_PIN_CODE_CHANGE_TITLE = "SIM_PIN_CODE_CHANGE_TITLE";
        private const string ST_NORMAL = "ST_NORMAL";
        private const string ST_GW_UNAVAILABLE = "ST_GW_UNAVAILABLE";
        private const string ST_FAILURE_DETAILS = "ST_FAILURE_DETAILS";
        private const string ST_INPUT_PIN_CODE = "ST_INPUT_PIN_CODE";
        private const string ST_INPUT_PUK_CODE = "ST_INPUT_PUK_CODE";
        private const string ST_BUSINESS_PERSON_CONTACT = "ST_BUSINESS_PERSON_CONTACT";
        private const string MSG_WAR_PIN_CODE_CHANGE_SELECT = "MSG_WAR_PIN_CODE_CHANGE_SELECT";
        private const string MSG_ERR_PIN_CODE_UPDATE = "MSG_ERR_PIN_CODE_UPDATE";
        private const string MSG_ERR_SIM_INACCESSIBLE_INPUT_PUK_CODE = "MSG_ERR_SIM_INACCESSIBLE_INPUT_PUK_CODE";
        private const string MSG_ERR_SIM_INACCESSIBLE_BUSINESS_PERSON_CONTACT = "MSG_ERR_SIM_INACCESSIBLE_BUSINESS_PERSON_CONTACT";
        private const string MSG_GET_SIM_CARD_STATUS = "MSG_GET_SIM_CARD_STATUS";
        private const string MSG_COMP_GET_SIM_CARD_STATUS = "MSG_COMP_GET_SIM_CARD_STATUS";
        private const string MSG_CHANGING_SIM_PIN_CODE = "MSG_CHANGING_SIM_PIN_CODE";
        private const string MSG_COMP_CHANGING_SIM_PIN_CODE = "MSG_COMP_CHANGING_SIM_PIN_CODE";
        /// <summary>
        /// Declaration order is the grid's column order: each member's ordinal is the column index
        /// used in the (int) casts, and Enum.GetNames supplies the column names in the same order.
        /// Reordering members shifts every column, including the literal indexes 0, 3 and 4 in
        /// SwitchRowEditable.
        /// </summary>
        private enum _EField
        {
            SIM_PIN_CODE_CHANGE_SELECT,
            SIM_PIN_CODE_CHANGE_GWA_NO,
            SIM_PIN_CODE_CHANGE_TERM_NM,
            SIM_PIN_CODE_CHANGE_CURRENT_PIN_PUK_CODE,
            SIM_PIN_CODE_CHANGE_NEW_PIN_CODE,
            SIM_PIN_CODE_CHANGE_STATUS
        }

        private System.ComponentModel.IContainer components;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rctTitle;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private Label lblSIM_PIN_CODE_CHANGE_TITLE;
        private IxButton btnDTL_CMN_BTN_EXE;
        private Label lblSIM_PIN_CODE_CHANGE_TERM_LIST;
        /// <summary>
        /// Holds one row per DispItemList entry below the fixed header rows; for validation and for
        /// the codes that get sent, the cell values are read rather than the ListItem fields.
        /// </summary>
        private IxgC1FlexGrid gdTerminalList;
        private IxButton btnSIM_PIN_CODE_CHANGE_BTN_RELOAD;
        private Label lblSIM_PIN_CODE_CHANGE_ANNOTATION;

        /// <summary>
        /// Shared by the workers of both Parallel.ForEach runs so that they post their results to
        /// the UI, and save to the database, one at a time.
        /// </summary>
        private readonly object _lockObject = new object();
        /// <summary>
        /// Replaced as a whole by _DataLoad. The workers then change the ListItem objects in place,
        /// so the same instance carries a row's latest outcome from a status read into the next PIN
        /// change.
        /// </summary>
        public List<ListItem> DispItemList { get; private set; } = new List<ListItem>();


        //
        // NOTE: The current statuses in this table must not be changed.
        //
        private sealed class StatusPatternItem
        {
            /// <summary>
            /// The first four properties form the lookup key matched by ListItem.StatusPattern; the
            /// last three are what the row shows for that key.
            /// </summary>
            public EReqMode ReqMode { get; }
            public ECmdResult CmdResult { get; }
            public ETypeCertificationResult CertificationResult { get; }
            public ETypeSimCardStatus SimCardStatus { get; }
            /// <summary>
            /// Held as a delegate, so the text is fetched from LanguageData each time DisplayStatus
            /// is read rather than once when the static table is built.
            /// </summary>
            private readonly Func<string> _getMessageFunc;
            public string DisplayStatus => _getMessageFunc.Invoke();
            public Color FontColor { get; }
            /// <summary>
            /// False makes ResultsDisplay grey out the select and code cells and uncheck the row.
            /// </summary>
            public bool SelectColEditable { get; }

            public StatusPatternItem(
                EReqMode reqMode,
                ECmdResult cmdResult,
                ETypeCertificationResult certificationResult,
                ETypeSimCardStatus simCardStatus,
                Func<string> getMessageFunc,
                Color fontColor,
                bool selectColEditable)
            {
                ReqMode = reqMode;
                CmdResult = cmdResult;
                CertificationResult = certificationResult;
                SimCardStatus = simCardStatus;
                _getMessageFunc = getMessageFunc;
                FontColor = fontColor;
                SelectColEditable = selectColEditable;
            }
        }

        /// <summary>
        /// Searched for an exact match on all four keys, and the first match wins. A combination
        /// that is not listed falls back to the single EReqMode.Error entry, which shows the
        /// gateway-unavailable text. For example, a status read that returns Success with Lock
        /// shows the PUK prompt in failure colour and keeps the row selectable, while FullLock
        /// shows the contact text and greys the row. Communication and command failures are listed
        /// only with Unlocked, the status the workers set when a send fails. The status-read
        /// entries all expect Failed, the certification value a ListItem starts with.
        /// </summary>
        private static readonly IReadOnlyList<StatusPatternItem> _statusPatternList = new List<StatusPatternItem>
        {
            new StatusPatternItem(
                EReqMode.SimStatusReq,
                ECmdResult.Success,
                ETypeCertificationResult.Failed,
                ETypeSimCardStatus.Unlocked,
                () => LanguageData.Get(ST_NORMAL),
                StatusCommon.ColorDefault,
                true
            ),

            new StatusPatternItem(
                EReqMode.SimStatusReq,
                ECmdResult.Success,
                ETypeCertificationResult.Failed,
                ETypeSimCardStatus.Lock,
                () => LanguageData.Get(ST_INPUT_PUK_CODE),
                StatusCommon.ColorFailure,
                true
            ),

            new StatusPatternItem(
                EReqMode.SimStatusReq,
                ECmdResult.Success,
                ETypeCertificationResult.Failed,
                ETypeSimCardStatus.FullLock,
                () => LanguageData.Get(ST_BUSINESS_PERSON_CONTACT),
                StatusCommon.ColorFailure,
                false
            ),

            new StatusPatternItem(
                EReqMode.SimStatusReq,
                ECmdResult.CommunicationError,
                ETypeCertificationResult.Failed,
                ETypeSimCardStatus.Unlocked,
                () => LanguageData.Get(ST_GW_UNAVAILABLE),
                StatusCommon.ColorFailure,
                false
            ),

            new StatusPatternItem(
                EReqMode.SimStatusReq,
                ECmdResult.Failed,
                ETypeCertificationResult.Failed,
                ETypeSimCardStatus.Unlocked,
                () => LanguageData.Get(ST_GW_UNAVAILABLE),
                StatusCommon.ColorFailure,
                false
            ),

            new StatusPatternItem(
                EReqMode.PinUpdateReq,
                ECmdResult.Success,
                ETypeCertificationResult.Success,
                ETypeSimCardStatus.Unlocked,
                () => LanguageData.StGridFin,
                StatusCommon.ColorFin,
                true
            ),

            new StatusPatternItem(
                EReqMode.PinUpdateReq,
                ECmdResult.Success,
                ETypeCertificationResult.Failed,
                ETypeSimCardStatus.Unlocked,
                () => AddTextStatusAuthFailure(ST_INPUT_PIN_CODE),
                StatusCommon.ColorFailure,
                true
            ),

            new StatusPatternItem(
                EReqMode.PinUpdateReq,
                ECmdResult.Success,
                ETypeCertificationResult.Failed,
                ETypeSimCardStatus.Lock,
                () => AddTextStatusAuthFailure(ST_INPUT_PUK_CODE),
                StatusCommon.ColorFailure,
                true
            ),

            new StatusPatternItem(
                EReqMode.PinUpdateReq,
                ECmdResult.Success,
                ETypeCertificationResult.Failed,
                ETypeSimCardStatus.FullLock,
                () => AddTextStatusAuthFailure(ST_BUSINESS_PERSON_CONTACT),
                StatusCommon.ColorFailure,
                false
            ),

            new StatusPatternItem(
                EReqMode.PinUpdateReq,
                ECmdResult.CommunicationError,
                ETypeCertificationResult.Failed,
                ETypeSimCardStatus.Unlocked,
                () => LanguageData.Get(ST_GW_UNAVAILABLE),
                StatusCommon.ColorFailure,
                false
            ),

            new StatusPatternItem(
                EReqMode.PinUpdateReq,
                ECmdResult.Failed,
                ETypeCertificationResult.Failed,
                ETypeSimCardStatus.Unlocked,
                () => LanguageData.Get(ST_GW_UNAVAILABLE),
                StatusCommon.ColorFailure,
                false
            ),

            new StatusPatternItem(
                EReqMode.Error,
                ECmdResult.CommunicationError,
                ETypeCertificationResult.Failed,
                ETypeSimCardStatus.Unlocked,
                () => LanguageData.Get(ST_GW_UNAVAILABLE),
                StatusCommon.ColorFailure,
                false
            ),
        };

        /// <summary>
        /// Places a status text inside the ST_FAILURE_DETAILS template through the two-argument
        /// LanguageData.Get, which builds the authentication-failure texts of the PIN update
        /// entries.
        /// </summary>
        private static string AddTextStatusAuthFailure(string languageDataKeyName) =>
            LanguageData.Get(ST_FAILURE_DETAILS, LanguageData.Get(languageDataKeyName));

        /// <summary>
        /// Records which request last produced a ListItem's outcome. Error is never assigned in
        /// this form and serves only as the fallback key in the pattern table.
        /// </summary>
        public enum EReqMode
        {
            SimStatusReq,
            PinUpdateReq,
            Error
        }

        /// <summary>
        /// Holds one gateway row's data and last request outcome. Built in _DataLoad and looked up
        /// again from a grid row by GWA_NO.
        /// </summary>
        public class ListItem : ListItemBase
        {
            /// <summary>
            /// GetRowListItem matches on this value, so if two items shared a number, every such
            /// row would resolve to the first of them.
            /// </summary>
            public int GWA_NO { get; set; }
            public long TERM_ID { get; set; }
            public string TERM_NO { get; set; }
            public string TERM_NM { get; set; }
            /// <summary>
            /// Current code in plain text, decrypted from the SIM record at load. It is overwritten
            /// from the grid on execute, cleared for lock states, and replaced by the new code
            /// after an accepted change.
            /// </summary>
            public string PIN_PUK_CODE { get; set; }
            /// <summary>
            /// Has no backing field. Setting it encrypts into GwaSim.PIN_CD_CIPHER_TEXT and reading
            /// it decrypts that value, so the in-memory SIM record changes as soon as a value is
            /// assigned, before any request is sent; DoSaveNewPINCode later writes that same cipher
            /// text.
            /// </summary>
            public string NEW_PIN_CODE
            {
                get => DecryptDPAPIUtil.Decrypt(GwaSim.PIN_CD_CIPHER_TEXT);
                set => GwaSim.PIN_CD_CIPHER_TEXT = DPAPIUtil.Encrypt(value);
            }
            public string DISPLAY_STATUS => StatusPattern.DisplayStatus;
            public int ROW_INDEX { get; set; }
            public ECmdResult CommandResult { get; set; }
            public ETypeCertificationResult CertificationResult { get; set; }
            public ETypeSimCardStatus Status { get; set; }
            public EReqMode RequestMode { get; set; }
            public M_GWA_SIM GwaSim  { get; }

            public Color DisplayStatusFontColor => StatusPattern.FontColor;

            public bool SelectColEditable => StatusPattern.SelectColEditable;

            /// <summary>
            /// Evaluated again on every read: it scans the table for an exact match of the four
            /// current values and otherwise takes the first EReqMode.Error entry. The second First
            /// throws only if that entry is removed from the table.
            /// </summary>
            private StatusPatternItem StatusPattern =>
                _statusPatternList.FirstOrDefault(x =>
                    x.ReqMode == RequestMode &&
                    x.CmdResult == CommandResult &&
                    x.CertificationResult == CertificationResult &&
                    x.SimCardStatus == Status) ??

                _statusPatternList.First(x => x.ReqMode == EReqMode.Error);

            /// <summary>
            /// The starting values SimStatusReq, CommunicationError, Failed and Unlocked resolve to
            /// the gateway-unavailable pattern until a status read replaces them. When no SIM row
            /// existed, sim is a new record that carries only its GWA_ID.
            /// </summary>
            public ListItem(
                int gwaNo,
                M_TERM term,
                M_GWA_SIM sim)
            {
                GWA_NO = gwaNo;
                TERM_ID = term.TERM_ID;
                TERM_NO = term.TERM_NO_CD;
                TERM_NM = term.TERM_NM;
                PIN_PUK_CODE = DecryptDPAPIUtil.Decrypt(sim.PIN_CD_CIPHER_TEXT);
                GwaSim = sim;
                Status = ETypeSimCardStatus.Unlocked;
                RequestMode = EReqMode.SimStatusReq;
                CommandResult = ECmdResult.CommunicationError;
                CertificationResult = ETypeCertificationResult.Failed;
            }
        }
        /// <summary>
        /// The steps run in a fixed order: data is loaded before the grid is set up and filled.
        /// BeginUpdate is paired with EndUpdate in finally, so the grid resumes drawing even when a
        /// step throws. An exception is logged and shown, and the form opens with whatever was
        /// built up to that point. The Shown handler wired in InitializeComponent then starts the
        /// first SIM status read.
        /// </summary>
        public ListSimPinCodeChange(SQLiteConnection sqlConn)
        {
            try
            {
                InitializeComponent();

                InitializeFontAndLabelText();

                _DataLoad(sqlConn);

                gdTerminalList.BeginUpdate();

                _GridSetup();

                _GridDataSetup();

                _GridSetupComplete(gdTerminalList, null, null, null);

                // OwnerDraw のイベントハンドラを追加
                gdTerminalList.OwnerDrawCell += Grid_OwnerDrawCell;
                // Owner draw is what routes painting through Grid_OwnerDrawCell, which masks the
                // code columns.
                gdTerminalList.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;

                // Button handlers are attached only after the grid has been filled.
                EventSet();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                gdTerminalList.EndUpdate();
            }
        }

        private void InitializeFontAndLabelText()
        {
            this.FontInit();
            this.InitializeControlsLabel();
            // The caption joins the localized title and the system name with literal bracket
            // separators.
            Text = LanguageData.Get(SIM_PIN_CODE_CHANGE_TITLE) + "] - [" + LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;
            lblSIM_PIN_CODE_CHANGE_TERM_LIST.BackColor = SSConst.m_TitleGridColor;
        }
        #region Event

        /// <summary>
        /// データを取得します。
        /// </summary>
        private void _DataLoad(SQLiteConnection sqlConn)
        {
            // 予めクエリを実行しておき、ループ内でのクエリ実行回数を削減
            var termList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn,
                $"{nameof(M_TERM.TERM_KBN)}={18}");

            // All SIM rows are read in one query and matched to gateways in memory by GWA_ID.
            var gwaSimSettingList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_GWA_SIM>(sqlConn);

            // Builds one ListItem per gateway, ordered by ascending GWA_NO; the grid rows later
            // follow this order. The terminal is the one whose TERM_ID equals the gateway's GWA_ID
            // among terminals of the filtered TERM_KBN, and First throws when none matches, which
            // stops the constructor's setup.
            DispItemList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_GWA>(sqlConn)
                .OrderBy(x => x.GWA_NO)
                .Select(
                    x =>
                    {
                        // Despite its name, this holds the gateway number and becomes
                        // ListItem.GWA_NO; it is not a grid position.
                        int rowIndex = x.GWA_NO;
                        var term = termList.First(y => y.TERM_ID == x.GWA_ID);
                        // A gateway with no SIM row gets a new record that carries only its
                        // GWA_ID, so its SIM_ID keeps the default 0.
                        var sim = gwaSimSettingList.FirstOrDefault(z => z.GWA_ID == x.GWA_ID) ??
                                  new M_GWA_SIM { GWA_ID = x.GWA_ID };

                        return new ListItem(rowIndex, term, sim);
                    })
                .ToList();
        }
        /// <summary>
        /// グリッドのセットアップを行います。
        /// ヘッダー行の内容も設定します。
        /// </summary>
        private void _GridSetup()
        {
            // Creates the columns from the _EField names in declaration order, which makes each
            // column's Name equal its enum member name.
            gdTerminalList.RowsColsSetup(
                Enum.GetNames(typeof(_EField)),
                0,
                new[]{
                    nameof(_EField.SIM_PIN_CODE_CHANGE_GWA_NO),
                    nameof(_EField.SIM_PIN_CODE_CHANGE_TERM_NM),
                    nameof(_EField.SIM_PIN_CODE_CHANGE_STATUS),
                }
            );
        }

        /// <summary>
        /// グリッドにデータを表示します。
        /// </summary>
        private void _GridDataSetup()
        {
            // Appends the rows in DispItemList order, below the fixed header rows.
            foreach (ListItem item in DispItemList)
            {
                var row = gdTerminalList.Rows.Add();
                row[(int)_EField.SIM_PIN_CODE_CHANGE_SELECT] = false;
                row[(int)_EField.SIM_PIN_CODE_CHANGE_GWA_NO] = item.GWA_NO;
                row[(int)_EField.SIM_PIN_CODE_CHANGE_TERM_NM] = item.TERM_NM;
                row[(int)_EField.SIM_PIN_CODE_CHANGE_CURRENT_PIN_PUK_CODE] = item.PIN_PUK_CODE;
                // The new code cell starts as a copy of the current code, so a checked row left
                // unchanged sends its current code as the new one.
                row[(int)_EField.SIM_PIN_CODE_CHANGE_NEW_PIN_CODE] = item.PIN_PUK_CODE;
                row[(int)_EField.SIM_PIN_CODE_CHANGE_STATUS] = LanguageData.StGridNotExec;

                // row.Index already includes the fixed-row offset, so it is the real grid row
                // passed to SwitchRowEditable.
                _SetEditable(row.Index, item.TERM_NO);
            }
        }

        /// <summary>
        /// 特定の条件を満たしていた場合、編集状態と背景色を変更します。
        /// </summary>
        /// <param name="rowIndex">行</param>
        public void _SetEditable(int rowIndex, string termNo)
        {
            // Looks up the terminal's base data by terminal number. The row is locked when the
            // terminal is not associated, or when its NE_IP_VERSION differs from the system
            // transmission setting mapped to "1" for "IPv4" and "2" for anything else; for
            // example, a system set to "IPv6" compares against "2". This method only ever disables
            // rows.
            TerminalBaseDataList tb = MainDataList.TerminalBaseList[termNo];
            var transmissionIP = MainDataList.SystemData.Transmission == "IPv4" ? "1" : "2";
            if (!tb.IsAssociated() ||
                SSCommon.TBDataListRead(tb, "NE_IP_VERSION") != transmissionIP)
            {
                SwitchRowEditable(rowIndex, false);
                // With AllowEditing false the row is also skipped by every status read.
                gdTerminalList.Rows[rowIndex].AllowEditing = false;
            }
        }

        /// <summary>
        /// 行の背景色を切り替えます。
        /// </summary>
        /// <param name="rowIndex">行</param>
        /// <param name="editable">true:操作可とする false:操作不可とする</param>
        private void SwitchRowEditable(int rowIndex, bool editable)
        {
            // Columns 0, 3 and 4 are the select, current code and new code columns; the select
            // cell uses its own unselected colour. Only colours and the check mark change here;
            // the row's AllowEditing is left as it was.
            gdTerminalList.GetCellRange(rowIndex, 0).StyleNew.BackColor = editable ? SSConst.m_ColorEditable : SSConst.m_ColorUnSelect;
            gdTerminalList.GetCellRange(rowIndex, 3).StyleNew.BackColor = editable ? SSConst.m_ColorEditable : SSConst.m_ColorUnEditable;
            gdTerminalList.GetCellRange(rowIndex, 4).StyleNew.BackColor = editable ? SSConst.m_ColorEditable : SSConst.m_ColorUnEditable;
            if (!editable)
            {
                // 選択不可となるセルがあれば、チェックを外す
                gdTerminalList.SetCellCheck(rowIndex, (int)_EField.SIM_PIN_CODE_CHANGE_SELECT, C1.Win.C1FlexGrid.CheckEnum.Unchecked);
            }
        }
        #endregion

        #region Control
        //-------------------------------------------------------------------
        // コントロールイベント
        //-------------------------------------------------------------------
        /// <summary>
        /// イベントハンドラを登録します
        /// </summary>
        private void EventSet()
        {
            btnDTL_CMN_BTN_EXE.Click += new EventHandler(btnDTL_CMN_BTN_EXE_Click);
            btnSIM_PIN_CODE_CHANGE_BTN_RELOAD.Click += new EventHandler(btnSIM_PIN_CODE_CHANGE_BTN_RELOAD_Click);
        }

        /// <summary>
        /// Exceptions from the awaited read are caught here, because nothing awaits this handler.
        /// </summary>
        private async void ListSimPinChange_Shown(object sender, EventArgs e)
        {
            try
            {
                // グリッドに表示後、カード状態取得処理を行う。
                await _GetSimCardStatusAsync();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// [リロード]ボタン押下時の動作を記述します。
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void btnSIM_PIN_CODE_CHANGE_BTN_RELOAD_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs the same read as the Shown handler over every row whose AllowEditing is
                // true. Entered codes stay as they are, but rows greyed by the new results are
                // unchecked.
                _GetSimCardStatusAsync();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// [実行]ボタン押下時の動作を記述します。
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private async void btnDTL_CMN_BTN_EXE_Click(object sender, EventArgs e)
        {
            try
            {
                string errMsg = string.Empty;
                // Returns true with a message both for field errors and when no row is checked, so
                // termList below always has at least one entry.
                if (_HasInputErr(ref errMsg))
                {
                    SSCommon.MessageError(errMsg);
                    return;
                }

                // 選択した端末の列に何も反映されないため、この箇所は必要
                GridStatusClear();

                // Collects the checked rows. The codes come from the grid cells because that is
                // where the user edits them.
                var termList = new List<ListItem>();
                for (int rowIndex = gdTerminalList.Rows.Fixed; rowIndex < gdTerminalList.Rows.Count; rowIndex++)
                {
                    if (gdTerminalList.GetCellCheck(rowIndex, (int)_EField.SIM_PIN_CODE_CHANGE_SELECT) != C1.Win.C1FlexGrid.CheckEnum.Checked) continue;

                    var term = GetRowListItem(rowIndex);

                    term.PIN_PUK_CODE = gdTerminalList.GetData(rowIndex, (int)_EField.SIM_PIN_CODE_CHANGE_CURRENT_PIN_PUK_CODE).ToString();
                    term.NEW_PIN_CODE = gdTerminalList.GetData(rowIndex, (int)_EField.SIM_PIN_CODE_CHANGE_NEW_PIN_CODE).ToString();

                    // ROW_INDEX lets the worker threads address this grid row when they post
                    // results.
                    term.ROW_INDEX = rowIndex;
                    termList.Add(term);
                }

                SQLiteConnection sqlConn = null;
                try
                {
                    // A single connection serves the whole run and is shared by all workers;
                    // finally closes it after both the run and the dialog task have been awaited.
                    sqlConn = SQLCommon.ROpenDataBese();

                    using (var connectingDialog = SSCommon.CreateShowDialog(LanguageData.Get(MSG_CHANGING_SIM_PIN_CODE), MessageCommon.MsgTrans))
                    {
                        // The dialog task is started without awaiting so that the run can proceed.
                        // _RunChangePinCodeAsync disposes the dialog on both its success and
                        // failure paths before this task is awaited.
                        var connectingDialogTask = connectingDialog.ShowDialogAsync();

                        await _RunChangePinCodeAsync(sqlConn, connectingDialog, termList);

                        await connectingDialogTask;
                    }
                }
                finally
                {
                    SQLCommon.CloseDataBese(ref sqlConn);
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// グリッドを OwnerDraw で描画する
        /// 各 Grid のセルに格納されている値はグリッド表示時に置き換え、
        /// 実際の値はそのまま格納しておく
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">DrawCellEventArgs</param>
        public void Grid_OwnerDrawCell(object sender, C1.Win.C1FlexGrid.OwnerDrawCellEventArgs e)
        {
            try
            {
                // Header rows are left alone so that column captions stay readable.
                if (e.Row < gdTerminalList.Rows.Fixed) return;
                string colName = gdTerminalList.Cols[e.Col].Name;

                //表示内容編集列
                if (colName == nameof(_EField.SIM_PIN_CODE_CHANGE_CURRENT_PIN_PUK_CODE) ||
                    colName == nameof(_EField.SIM_PIN_CODE_CHANGE_NEW_PIN_CODE))
                {
                    // テキストボックスの中身を「*」に置き換え
                    e.Text = new string('*', e.Text.Length);
                }
            }
            catch (Exception exc)
            {
                AppCommon.Logger.Error(exc, exc.Message);
                SSCommon.MessageError(exc.Message);
            }
        }
        #endregion

        #region Grid SIM情報
        /// <summary>
        /// Targets every row whose AllowEditing is still true, checked or not, so rows locked by
        /// _SetEditable are never queried. Returns without opening a dialog when no row qualifies.
        /// </summary>
        private async Task _GetSimCardStatusAsync()
        {
            var termList = new List<ListItem>();
            for (int rowIndex = gdTerminalList.Rows.Fixed; rowIndex < gdTerminalList.Rows.Count; rowIndex++)
            {
                if (!gdTerminalList.Rows[rowIndex].AllowEditing) continue;

                var term = GetRowListItem(rowIndex);
                term.ROW_INDEX = rowIndex;
                termList.Add(term);
            }

            if (!termList.Any()) return;

            using (var connectingDialog = SSCommon.CreateShowDialog(LanguageData.Get(MSG_GET_SIM_CARD_STATUS), MessageCommon.MsgTrans))
            {
                // As in the execute handler, the run method disposes the dialog on every path
                // before this task is awaited.
                var connectingDialogTask = connectingDialog.ShowDialogAsync();

                await _RunGetSimCardStatusAsync(connectingDialog, termList);

                await connectingDialogTask;
            }
        }

        /// <summary>
        /// SIMカード情報取得を別スレッドで稼働させます。
        /// </summary>
        /// <param name="termList">対象端末リスト</param>
        private async Task _RunGetSimCardStatusAsync(Form connectingDialog, List<ListItem> termList)
        {
            try
            {
                // Parallel.ForEach blocks until all items are done, so it is wrapped in Task.Run
                // to keep the UI thread free; the workers reach the UI only through Invoke. A
                // worker that rethrows makes the run fault, and its error lands in the catch below
                // once the running iterations have stopped.
                var execute = Task.Run(() => Parallel.ForEach(termList, term => _GetSimCardStatus(term)));
                await Task.WhenAll(execute);
                //終了が確認出来たら進捗ダイアログを閉じる
                _DisposeConnectingDialog(connectingDialog);
                // Under Mono a message box shown in the dispose's turn closes at once and the dialog's loop runs on
                await Task.Yield();

                // 正常終了メッセージ
                SSCommon.MessageComplete(LanguageData.Get(MSG_COMP_GET_SIM_CARD_STATUS));
            }
            catch (Exception e)
            {
                // Disposes the dialog here as well, because the dispose in the try is skipped when
                // the run throws.
                _DisposeConnectingDialog(connectingDialog);
                AppCommon.Logger.Error(e, e.Message);
                SSCommon.MessageError(e.Message);
            }
        }

        /// <summary>
        /// Runs on a pool thread, once per row, and creates its own NetworkCommon. When the send
        /// fails, the item is set to CommunicationError with Unlocked, which the pattern table maps
        /// to gateway unavailable. A status read leaves CertificationResult as it was.
        /// </summary>
        private void _GetSimCardStatus(ListItem term)
        {
            try
            {
                var networkCommon = new NetworkCommon();
                // The address comes from the terminal base data keyed by TERM_NO.
                var ip = MainDataList.TerminalBaseList[term.TERM_NO].Ipv4AddressOrIpv6AddressOrHostNameGet();

                var txData = new IxCmdTypeSimStatusReq();
                var isSucceeded = networkCommon.TcpCmdSendAndReceiveRetry(
                    out IxCmdTypeSimStatusRes rxData,
                    term.TERM_NO,
                    ip,
                    txData);

                term.RequestMode = EReqMode.SimStatusReq;
                if (isSucceeded)
                {
                    term.CommandResult = rxData.Result;
                    term.Status = rxData.Status;
                }
                else
                {
                    term.CommandResult = ECmdResult.CommunicationError;
                    term.Status = ETypeSimCardStatus.Unlocked;
                }

                // Invoke blocks this worker until ResultsDisplay has finished on the UI thread,
                // and the lock keeps workers posting one at a time.
                lock (_lockObject)
                {
                    this.Invoke(new MethodInvoker(() => ResultsDisplay(term)));
                }
            }
            catch
            {
                // Marks the row as failed on the UI thread, then rethrows so that the error
                // reaches the run's catch through Parallel.ForEach.
                AppCommon.Logger.Error($"Certification PINCode error. GWA NO: {term.GWA_NO}");
                this.Invoke(new MethodInvoker(() => SetFailureStatusRow(term.ROW_INDEX)));
                throw;
            }
        }
        #endregion

        # region Grid Pinコード変更
        /// <summary>
        /// PINコード変更を別スレッドで稼働させます。
        /// </summary>
        /// <param name="sqlConn">Sqlite connectin</param>
        /// <param name="termList">対象端末リスト</param>
        public async Task _RunChangePinCodeAsync(SQLiteConnection sqlConn, Form connectingDialog, List<ListItem> termList)
        {
            try
            {
                // Same fan-out as the status read. The whole loop is one task, so the summary
                // below starts only after every worker has returned.
                var execute = Task.Run(() => Parallel.ForEach(termList, term => _CertificationPinCode(sqlConn, term)));
                await Task.WhenAll(execute);
                //終了が確認出来たら進捗ダイアログを閉じる
                _DisposeConnectingDialog(connectingDialog);
                await Task.Yield();

                // 完了メッセージ表示
                string errMsg = string.Empty;
                // Unlocked is the only status that the final check counts as a clean finish.
                const ETypeSimCardStatus noCheckStatus = ETypeSimCardStatus.Unlocked;
                // True when some gateway could not be reached or refused the code. Only those rows
                // choose the message below; for example, a single refused gateway that reports
                // FullLock produces the contact message.
                var anyCertPass = termList.Any(x => x.CommandResult == ECmdResult.CommunicationError
                                                || (x.RequestMode == EReqMode.PinUpdateReq
                                                    && x.CertificationResult == ETypeCertificationResult.Failed));
                if (anyCertPass)
                {
                    // Max relies on the numeric order of ETypeSimCardStatus. The largest status
                    // among the failed gateways picks one message for the whole run, so a mix of
                    // FullLock and Lock reports whichever has the higher value.
                    var maxStatus = termList
                        .Where(x => x.CommandResult == ECmdResult.CommunicationError
                                    || (x.RequestMode == EReqMode.PinUpdateReq
                                        && x.CertificationResult == ETypeCertificationResult.Failed))
                        .Max(x => x.Status);
                    // A status other than these three leaves errMsg empty, so the checks below
                    // still run.
                    switch (maxStatus)
                    {
                        case ETypeSimCardStatus.FullLock:
                            errMsg = LanguageData.Get(MSG_ERR_SIM_INACCESSIBLE_BUSINESS_PERSON_CONTACT);
                            break;
                        case ETypeSimCardStatus.Lock:
                            errMsg = LanguageData.Get(MSG_ERR_SIM_INACCESSIBLE_INPUT_PUK_CODE);
                            break;
                        case ETypeSimCardStatus.Unlocked:
                            errMsg = LanguageData.Get(MSG_ERR_PIN_CODE_UPDATE);
                            break;
                    }
                }

                // Reached when nothing was refused. A data error or any SIM left in a non-Unlocked
                // state still turns the run into a general update error. Max needs a non-empty
                // list, which holds because the Execute handler stops earlier when no row is
                // checked.
                if (errMsg == string.Empty)
                {
                    // Any gateway whose command result is Failed produces the general update error
                    // here, even if its certification passed. The status test compares only the
                    // maximum with Unlocked, so it relies on the same numeric order as the switch
                    // above.
                    if (termList.Any(x => x.CommandResult == ECmdResult.Failed)
                        || termList.Max(x => x.Status) != noCheckStatus)
                    {
                        errMsg = LanguageData.Get(MSG_ERR_PIN_CODE_UPDATE);
                    }
                }

                // Each run shows exactly one message box: either the completion message or the
                // chosen error.
                if (errMsg == string.Empty)
                {
                    SSCommon.MessageComplete(LanguageData.Get(MSG_COMP_CHANGING_SIM_PIN_CODE));
                }
                else
                {
                    SSCommon.MessageError(errMsg);
                }
            }
            catch (Exception e)
            {
                // Reached when a worker rethrew. That row is already marked as failed in the grid,
                // and the summary above is skipped.
                _DisposeConnectingDialog(connectingDialog);
                AppCommon.Logger.Error(e, e.Message);
                SSCommon.MessageError(e.Message);
            }
        }

        /// <summary>
        /// Sends one PIN update for a row on a pool thread. The status from the last status read
        /// chooses the operation: Lock sends the current code as a PUK, and any other status sends
        /// it as a PIN. The reply overwrites all three outcome fields; when the send fails they
        /// become CommunicationError, Failed and Unlocked.
        /// </summary>
        private void _CertificationPinCode(SQLiteConnection sqlConn, ListItem term)
        {
            try
            {
                var networkCommon = new NetworkCommon();
                var ip = MainDataList.TerminalBaseList[term.TERM_NO].Ipv4AddressOrIpv6AddressOrHostNameGet();

                var txData = new IxCmdTypePinUpdateReq
                {
                    OperationClassification = term.Status == ETypeSimCardStatus.Lock
                        ? EOperationClassification.PukCode
                        : EOperationClassification.PinCode,
                    CurrentPinPukCode = term.PIN_PUK_CODE,
                    NewPinCode = term.NEW_PIN_CODE
                };

                bool result;
                IxCmdTypePinUpdateRes rxData;
                result = networkCommon.TcpCmdSendAndReceiveRetry(
                    out rxData,
                    term.TERM_NO,
                    ip,
                    txData);

                term.RequestMode = EReqMode.PinUpdateReq;
                if (result)
                {
                    term.CommandResult = rxData.Result;
                    term.CertificationResult = rxData.CertificationResult;
                    term.Status = rxData.Status;
                }
                else
                {
                    term.CommandResult = ECmdResult.CommunicationError;
                    term.CertificationResult = ETypeCertificationResult.Failed;
                    term.Status = ETypeSimCardStatus.Unlocked;
                }

                // Parallel.ForEach runs workers on pool threads. The lock lets only one at a time
                // update the grid and write through the shared sqlConn.
                lock (_lockObject)
                {
                    this.Invoke(new MethodInvoker(() => ResultsDisplay(term)));
                    // Only a delivered reply with certification Success saves the code.
                    // ResultsDisplay has already shown the status by then, and a save that throws
                    // sends the row into the catch below, which marks it as failed.
                    if (result)
                    {
                        if (term.CertificationResult == ETypeCertificationResult.Success)
                        {
                            DoSaveNewPINCode(sqlConn, term);
                            this.Invoke(new MethodInvoker(() => SettingNewPINCodeDisplay(term)));
                        }
                    }
                }
            }
            catch
            {
                // Logs the gateway number, paints the row as failed, and rethrows so that the
                // run's catch reports the error once Parallel.ForEach stops.
                AppCommon.Logger.Error($"Certification PINCode error. GWA NO: {term.GWA_NO}");
                this.Invoke(new MethodInvoker(() => SetFailureStatusRow(term.ROW_INDEX)));
                throw;
            }
        }

        /// <summary>
        /// Writes the SIM record whose cipher text already holds the new code, because the
        /// NEW_PIN_CODE setter placed it there.
        /// </summary>
        private void DoSaveNewPINCode(SQLiteConnection sqlConn, ListItem term)
        {
            var sim = term.GwaSim;
            // PIN_SETTING_KBN becomes 2 when the cipher text is the empty string and 1 otherwise;
            // _HasInputErr requires a current code for rows that carry 1.
            sim.PIN_SETTING_KBN =
                sim.PIN_CD_CIPHER_TEXT == string.Empty
                    ? 2
                    : 1;
            // SIM_ID 0 marks a record created in _DataLoad for a gateway without a SIM row. The
            // first accepted PIN inserts it and takes its new SIM_ID, so later ones update it.
            if (sim.SIM_ID == 0)
            {
                // The insert and the key read-back both use the shared sqlConn inside the caller's
                // lock, so no other worker's insert can fall between them.
                NorveviaDbEntityLight.Insert(sim, sqlConn, true);
                sim.SIM_ID = sim.InsertedSerialNoGet(sqlConn);
            }
            else
            {
                NorveviaDbEntityLight.Update(sim, sqlConn);
            }
        }

        /// <summary>
        /// Runs on the UI thread after a save. The new code becomes the current code in both the
        /// ListItem and the grid, and unchecking the row leaves it out of the next execute unless
        /// the user checks it again.
        /// </summary>
        private void SettingNewPINCodeDisplay(ListItem term)
        {
            term.PIN_PUK_CODE = term.NEW_PIN_CODE;
            gdTerminalList.SetCellCheck(term.ROW_INDEX, (int)_EField.SIM_PIN_CODE_CHANGE_SELECT,
                C1.Win.C1FlexGrid.CheckEnum.Unchecked);
            gdTerminalList.SetData(term.ROW_INDEX, (int)_EField.SIM_PIN_CODE_CHANGE_CURRENT_PIN_PUK_CODE, term.PIN_PUK_CODE);
        }
        #endregion

        #region 入力チェック
        //-------------------------------------------------------------------
        // 入力チェック
        //-------------------------------------------------------------------
        /// <summary>
        /// エラーチェックを行います
        /// </summary>
        /// <param name="errMsg">メッセージ内容</param>
        /// <returns>true:エラー有</returns>
        private bool _HasInputErr(ref string errMsg)
        {
            // Only checked rows are validated. Each one gets the standard column check on both
            // codes. A row whose last status was Lock, or whose SIM record has PIN_SETTING_KBN 1,
            // must also have a non-empty current code. Each failing check overwrites errMsg, so
            // the message shown belongs to the last failure, while every failing cell stays
            // marked.
            var hasErr = false;
            bool hasSelectedData = false;

            // Error marks from the previous execute are cleared first.
            gdTerminalList.ClearCellErrorState();

            for (int rowIndex = gdTerminalList.Rows.Fixed; rowIndex < gdTerminalList.Rows.Count; rowIndex++)
            {
                // チェックが入っていない場合は次の行へ
                if (gdTerminalList.GetCellCheck(rowIndex, (int)_EField.SIM_PIN_CODE_CHANGE_SELECT) != C1.Win.C1FlexGrid.CheckEnum.Checked) continue;

                _StandardCheck(rowIndex, _EField.SIM_PIN_CODE_CHANGE_CURRENT_PIN_PUK_CODE, ref errMsg, ref hasErr);
                _StandardCheck(rowIndex, _EField.SIM_PIN_CODE_CHANGE_NEW_PIN_CODE, ref errMsg, ref hasErr);

                var displayItem = GetRowListItem(rowIndex);
                if (displayItem.Status == ETypeSimCardStatus.Lock ||
                    displayItem.GwaSim.PIN_SETTING_KBN == 1)
                {
                    if (string.IsNullOrEmpty(gdTerminalList.GetData(rowIndex, (int)_EField.SIM_PIN_CODE_CHANGE_CURRENT_PIN_PUK_CODE).TryParseString()))
                    {
                        gdTerminalList.SetCellErrorState(rowIndex, (int)_EField.SIM_PIN_CODE_CHANGE_CURRENT_PIN_PUK_CODE);

                        // The field name is read from header row 0 of that column and replaces
                        // [ReplaceString] in the message.
                        string fieldName = gdTerminalList.GetData(0, (int)_EField.SIM_PIN_CODE_CHANGE_CURRENT_PIN_PUK_CODE)?.ToString() ?? string.Empty;
                        errMsg = LanguageData.Get("MSG_ERR_FIELD_EMPTY").Replace("[ReplaceString]", fieldName);
                        hasErr = true;
                    }
                }
                hasSelectedData = true;
            }

            // With no checked row nothing was validated, so the selection warning is returned.
            if (!hasSelectedData)
            {
                errMsg = LanguageData.Get(MSG_WAR_PIN_CODE_CHANGE_SELECT);
                return true;
            }

            if (!hasErr) return false;

            // Fallback for an error that was flagged without any message text.
            if (string.IsNullOrEmpty(errMsg)) errMsg = MessageCommon.MsgWarListUpdate;

            return true;
        }

        /// <summary>
        /// 標準チェックを実施し、エラーハンドリングをします。
        /// </summary>
        /// <param name="rowIndex">行</param>
        /// <param name="colfield">列</param>
        /// <param name="errMsg">エラーメッセージ</param>
        /// <param name="hasErr">エラー有無</param>
        private void _StandardCheck(int rowIndex, _EField colfield, ref string errMsg, ref bool hasErr)
        {
            // _CheckInputItemColumn returns null when the text passes and a message otherwise. The
            // column is identified by its grid name, which equals its _EField name.
            string text = gdTerminalList.GetData(rowIndex, (int)colfield).TryParseString();

            string checkResult = _CheckInputItemColumn(gdTerminalList, gdTerminalList.Cols[(int)colfield].Name, text);
            if (checkResult != null)
            {
                errMsg = checkResult;
                hasErr = true;
                gdTerminalList.SetCellErrorState(rowIndex, (int)colfield);
            }
        }
        #endregion

        /// <summary>
        /// Called from the worker catch blocks through Invoke. It shows the failure text in failure
        /// colour, then greys and unchecks the row without consulting the pattern table.
        /// </summary>
        private void SetFailureStatusRow(int rowIndex)
        {
            const int statusField = (int)_EField.SIM_PIN_CODE_CHANGE_STATUS;
            gdTerminalList.GetCellRange(rowIndex, statusField).StyleNew.ForeColor = StatusCommon.ColorFailure;
            gdTerminalList.SetData(rowIndex, statusField, LanguageData.StGridFailure);

            SwitchRowEditable(rowIndex, false);
        }

        /// <summary>
        /// Runs on the UI thread for each worker result. Colour, status text and editability all
        /// come from the item's current StatusPattern, and then the code cells are cleared where
        /// the outcome calls for it.
        /// </summary>
        private void ResultsDisplay(ListItem term)
        {
            SwitchRowEditable(term.ROW_INDEX, term.SelectColEditable);
            gdTerminalList.GetCellRange(term.ROW_INDEX, (int)_EField.SIM_PIN_CODE_CHANGE_STATUS).StyleNew.ForeColor = term.DisplayStatusFontColor;
            gdTerminalList.SetData(term.ROW_INDEX, (int)_EField.SIM_PIN_CODE_CHANGE_STATUS, term.DISPLAY_STATUS);
            DisplayValueSwitchingByCondition(term);
        }

        /// <summary>
        /// 表示内容を条件により切替処理
        /// </summary>
        private void DisplayValueSwitchingByCondition(ListItem term)
        {
            // After a status read, Lock clears the current code to match the PUK prompt, and
            // FullLock clears both codes. After a delivered PIN update that was refused, Unlocked
            // and Lock clear the current code and FullLock clears both. Clearing NEW_PIN_CODE also
            // overwrites the SIM record's cipher text through its setter.
            if (term.RequestMode == EReqMode.SimStatusReq)
            {
                switch (term.Status)
                {
                    case ETypeSimCardStatus.Lock:
                        term.PIN_PUK_CODE = string.Empty;
                        gdTerminalList.SetData(term.ROW_INDEX, (int)_EField.SIM_PIN_CODE_CHANGE_CURRENT_PIN_PUK_CODE, term.PIN_PUK_CODE);
                        break;
                    case ETypeSimCardStatus.FullLock:
                        term.PIN_PUK_CODE = string.Empty;
                        gdTerminalList.SetData(term.ROW_INDEX, (int)_EField.SIM_PIN_CODE_CHANGE_CURRENT_PIN_PUK_CODE, term.PIN_PUK_CODE);
                        term.NEW_PIN_CODE = string.Empty;
                        gdTerminalList.SetData(term.ROW_INDEX, (int)_EField.SIM_PIN_CODE_CHANGE_NEW_PIN_CODE, term.NEW_PIN_CODE);
                        break;
                }
            }
            else if (term.CommandResult == ECmdResult.Success && term.CertificationResult == ETypeCertificationResult.Failed)
            {
                switch (term.Status)
                {
                    case ETypeSimCardStatus.Unlocked:
                    case ETypeSimCardStatus.Lock:
                        term.PIN_PUK_CODE = string.Empty;
                        gdTerminalList.SetData(term.ROW_INDEX, (int)_EField.SIM_PIN_CODE_CHANGE_CURRENT_PIN_PUK_CODE, term.PIN_PUK_CODE);
                        break;
                    case ETypeSimCardStatus.FullLock:
                        term.PIN_PUK_CODE = string.Empty;
                        gdTerminalList.SetData(term.ROW_INDEX, (int)_EField.SIM_PIN_CODE_CHANGE_CURRENT_PIN_PUK_CODE, term.PIN_PUK_CODE);
                        term.NEW_PIN_CODE = string.Empty;
                        gdTerminalList.SetData(term.ROW_INDEX, (int)_EField.SIM_PIN_CODE_CHANGE_NEW_PIN_CODE, term.NEW_PIN_CODE);
                        break;
                }
            }
        }

        /// <summary>
        /// connectingDialogを破棄
        /// </summary>
        /// <param name="connectingDialog">対象dialog</param>
        private void _DisposeConnectingDialog(Form connectingDialog)
        {
            //スレッドからUIの操作を行うため
            if (connectingDialog.InvokeRequired)
            {
                //連携する予定があるのでBeginInvokeは使用しない
                connectingDialog.Invoke((MethodInvoker)(() => { connectingDialog.Dispose(); }));
            }
            else
            {
                // This branch covers calls made on the UI thread, such as the continuations after
                // await in the run methods.
                connectingDialog.Dispose();
            }
        }

        /// <summary>
        /// Matches on the gateway number shown in the row, compared as strings, so the lookup does
        /// not depend on row positions; First throws when no item has that number.
        /// </summary>
        private ListItem GetRowListItem(int rowIndex)
        {
            var gwaNo = gdTerminalList.GetData(rowIndex, (int)_EField.SIM_PIN_CODE_CHANGE_GWA_NO).ToString();

            return DispItemList.First(x => x.GWA_NO.ToString() == gwaNo);
        }
        /// グリッドの内容をクリアします。
        private void GridStatusClear()
        {
            // Resets the status text on every row, checked or not; font colours set by earlier
            // results stay as they were.
            for (int row = gdTerminalList.Rows.Fixed; row < gdTerminalList.Rows.Count; row++)
            {
                gdTerminalList.SetData(row, (int)_EField.SIM_PIN_CODE_CHANGE_STATUS, LanguageData.StGridNotExec);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. Besides placing the controls, it wires the Shown handler that
        /// starts the first status read.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListSimPinCodeChange));
            this.rctTitle = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.lblSIM_PIN_CODE_CHANGE_TITLE = new System.Windows.Forms.Label();
            this.btnDTL_CMN_BTN_EXE = new QuaviLin.Controls.IxButton();
            this.lblSIM_PIN_CODE_CHANGE_TERM_LIST = new System.Windows.Forms.Label();
            this.gdTerminalList = new SupportTool.Ixg.Controls.IxgC1FlexGrid();
            this.btnSIM_PIN_CODE_CHANGE_BTN_RELOAD = new QuaviLin.Controls.IxButton();
            this.lblSIM_PIN_CODE_CHANGE_ANNOTATION = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gdTerminalList)).BeginInit();
            this.SuspendLayout();
            // 
            // rctTitle
            // 
            this.rctTitle.BorderColor = System.Drawing.Color.DarkOrange;
            this.rctTitle.BorderWidth = 2;
            this.rctTitle.Location = new System.Drawing.Point(14, 16);
            this.rctTitle.Name = "rctTitle";
            this.rctTitle.Size = new System.Drawing.Size(921, 45);
            // 
            // shapeContainer1
            // 
            this.shapeContainer1.Location = new System.Drawing.Point(0, 0);
            this.shapeContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.shapeContainer1.Name = "shapeContainer1";
            this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.rctTitle});
            this.shapeContainer1.Size = new System.Drawing.Size(950, 540);
            this.shapeContainer1.TabIndex = 23;
            this.shapeContainer1.TabStop = false;
            // 
            // lblSIM_PIN_CODE_CHANGE_TITLE
            // 
            this.lblSIM_PIN_CODE_CHANGE_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSIM_PIN_CODE_CHANGE_TITLE.Location = new System.Drawing.Point(15, 17);
            this.lblSIM_PIN_CODE_CHANGE_TITLE.Name = "lblSIM_PIN_CODE_CHANGE_TITLE";
            this.lblSIM_PIN_CODE_CHANGE_TITLE.Size = new System.Drawing.Size(917, 43);
            this.lblSIM_PIN_CODE_CHANGE_TITLE.TabIndex = 1;
            this.lblSIM_PIN_CODE_CHANGE_TITLE.Text = "lblSIM_PIN_CODE_CHANGE_TITLE";
            this.lblSIM_PIN_CODE_CHANGE_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDTL_CMN_BTN_EXE
            // 
            this.btnDTL_CMN_BTN_EXE.BackColor = System.Drawing.Color.Transparent;
            this.btnDTL_CMN_BTN_EXE.Location = new System.Drawing.Point(776, 446);
            this.btnDTL_CMN_BTN_EXE.Name = "btnDTL_CMN_BTN_EXE";
            this.btnDTL_CMN_BTN_EXE.Size = new System.Drawing.Size(130, 47);
            this.btnDTL_CMN_BTN_EXE.TabIndex = 6;
            this.btnDTL_CMN_BTN_EXE.Text = "btnDTL_CMN_BTN_EXE";
            this.btnDTL_CMN_BTN_EXE.UseVisualStyleBackColor = false;
            // 
            // lblSIM_PIN_CODE_CHANGE_TERM_LIST
            // 
            this.lblSIM_PIN_CODE_CHANGE_TERM_LIST.BackColor = System.Drawing.Color.AliceBlue;
            this.lblSIM_PIN_CODE_CHANGE_TERM_LIST.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSIM_PIN_CODE_CHANGE_TERM_LIST.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSIM_PIN_CODE_CHANGE_TERM_LIST.Location = new System.Drawing.Point(14, 124);
            this.lblSIM_PIN_CODE_CHANGE_TERM_LIST.Name = "lblSIM_PIN_CODE_CHANGE_TERM_LIST";
            this.lblSIM_PIN_CODE_CHANGE_TERM_LIST.Size = new System.Drawing.Size(892, 20);
            this.lblSIM_PIN_CODE_CHANGE_TERM_LIST.TabIndex = 3;
            this.lblSIM_PIN_CODE_CHANGE_TERM_LIST.Text = "lblSIM_PIN_CODE_CHANGE_TERM_LIST";
            this.lblSIM_PIN_CODE_CHANGE_TERM_LIST.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gdTerminalList
            // 
            this.gdTerminalList.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gdTerminalList.AllowEditCellBackColorChangeFlag = false;
            this.gdTerminalList.AllowEditFlagUpdate = false;
            this.gdTerminalList.AllowFiltering = true;
            this.gdTerminalList.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            this.gdTerminalList.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.gdTerminalList.AutoClipboard = true;
            this.gdTerminalList.ClipboardCopyWithHide = false;
            this.gdTerminalList.ClipboardCopyWithZeroWidth = true;
            this.gdTerminalList.ColumnInfo = "0,0,0,0,0,90,Columns:";
            this.gdTerminalList.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.gdTerminalList.ExcelLikeCursorJump = true;
            this.gdTerminalList.HelpEnabled = true;
            this.gdTerminalList.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.gdTerminalList.Location = new System.Drawing.Point(14, 143);
            this.gdTerminalList.Name = "gdTerminalList";
            this.gdTerminalList.NullEmptyString = ";";
            this.gdTerminalList.Rows.DefaultSize = 25;
            this.gdTerminalList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdTerminalList.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.AlwaysVisible;
            this.gdTerminalList.Size = new System.Drawing.Size(912, 286);
            this.gdTerminalList.StyleInfo = resources.GetString("gdTerminalList.StyleInfo");
            this.gdTerminalList.TabIndex = 4;
            this.gdTerminalList.UseCompatibleTextRendering = true;
            // 
            // btnSIM_PIN_CODE_CHANGE_BTN_RELOAD
            // 
            this.btnSIM_PIN_CODE_CHANGE_BTN_RELOAD.BackColor = System.Drawing.Color.Transparent;
            this.btnSIM_PIN_CODE_CHANGE_BTN_RELOAD.Location = new System.Drawing.Point(621, 446);
            this.btnSIM_PIN_CODE_CHANGE_BTN_RELOAD.Name = "btnSIM_PIN_CODE_CHANGE_BTN_RELOAD";
            this.btnSIM_PIN_CODE_CHANGE_BTN_RELOAD.Size = new System.Drawing.Size(130, 47);
            this.btnSIM_PIN_CODE_CHANGE_BTN_RELOAD.TabIndex = 5;
            this.btnSIM_PIN_CODE_CHANGE_BTN_RELOAD.Text = "btnSIM_PIN_CODE_CHANGE_BTN_RELOAD";
            this.btnSIM_PIN_CODE_CHANGE_BTN_RELOAD.UseVisualStyleBackColor = false;
            // 
            // lblSIM_PIN_CODE_CHANGE_ANNOTATION
            // 
            this.lblSIM_PIN_CODE_CHANGE_ANNOTATION.AutoSize = true;
            this.lblSIM_PIN_CODE_CHANGE_ANNOTATION.BackColor = System.Drawing.Color.LightYellow;
            this.lblSIM_PIN_CODE_CHANGE_ANNOTATION.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblSIM_PIN_CODE_CHANGE_ANNOTATION.Location = new System.Drawing.Point(12, 85);
            this.lblSIM_PIN_CODE_CHANGE_ANNOTATION.Name = "lblSIM_PIN_CODE_CHANGE_ANNOTATION";
            this.lblSIM_PIN_CODE_CHANGE_ANNOTATION.Size = new System.Drawing.Size(255, 15);
            this.lblSIM_PIN_CODE_CHANGE_ANNOTATION.TabIndex = 2;
            this.lblSIM_PIN_CODE_CHANGE_ANNOTATION.Text = "lblSIM_PIN_CODE_CHANGE_ANNOTATION";
            this.lblSIM_PIN_CODE_CHANGE_ANNOTATION.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ListSimPinCodeChange
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(950, 540);
            this.Controls.Add(this.lblSIM_PIN_CODE_CHANGE_ANNOTATION);
            this.Controls.Add(this.gdTerminalList);
            this.Controls.Add(this.btnSIM_PIN_CODE_CHANGE_BTN_RELOAD);
            this.Controls.Add(this.btnDTL_CMN_BTN_EXE);
            this.Controls.Add(this.lblSIM_PIN_CODE_CHANGE_TERM_LIST);
            this.Controls.Add(this.lblSIM_PIN_CODE_CHANGE_TITLE);
            this.Controls.Add(this.shapeContainer1);
            this.Name = "ListSimPinCodeChange";
            this.Text = "ListSimPinCodeChange";
            this.Shown += new System.EventHandler(this.ListSimPinChange_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.gdTerminalList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
