/*
 * Lists the system's terminals in a check-box grid, lets the user choose one firmware file per
 * device kind, and sends those files to the ticked terminals. The grid is the working model. Each
 * row's hidden node number, individual type text and display name are read back to find the
 * terminal, its kind and the path box to use. Clicking update runs the selection and file checks,
 * then takes one of two paths. The older path queues one pool work item per row and writes status
 * through Invoke. The FWUpdater path estimates minutes, asks for confirmation, multicasts per kind
 * and retries the rest by SFTP, reporting through UpdateTaskStatusChanged.
 */
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using DravoDex.Net.System.Net;
using QuaviLin.Commons;
using QuaviLin.Controls;
using static QuaviLin.IxgConsts;
using QuaviLin.Network.FWUpdate;
using QuaviLin.Network.TcpCommand;
using Microsoft.VisualBasic.PowerPacks;
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SupportTool.Commons;
using SupportTool.Sql;
using static SupportTool.Ixg.ConfigFiles.SystemDataList;
using SupportTool.Ixg.Displays;
using SupportTool.Ixg.Dialogs;
using SupportTool.Ixg.Commons.Extension;
using SupportTool.Dialogs;
using SupportTool.Controls;
using SupportTool.ConfigFiles;
using SupportTool.Transmissions;
using CpuType = QuaviLin.Network.TcpCommand.TcpCommandClient.CpuType;

namespace SupportTool.Displays
{
    /// <summary>
    /// Rows, kinds and file paths are not stored apart from the controls. Most methods go back to
    /// gdBase and the txtReference boxes each time they need them. A change to the column layout,
    /// the type text or the name suffix therefore affects selection, file choice and status writing
    /// all at once.
    /// </summary>
    public class ListFirmwareVersionUp : Forms.ChildDisplay
    {
        /// <summary>
        /// One firmware file selector each. The DM7 type has two, one for the main CPU and one for
        /// the sub CPU, and each has its own file.
        /// </summary>
        private enum SelectKind
        {
            /// <summary>
            /// IXG_2C7 is the single kind whose estimate in btnUpload_Click uses
            /// CalcMCastFWUpdateMinute. Every other kind is costed with the unicast formula,
            /// whether or not its terminals can receive multicast.
            /// </summary>
            IXG_2C7,
            IXG_DM7M,
            /// <summary>
            /// IXG_DM7S is the single kind sent with CpuType.Sub in both phases of UpdateFW. It is
            /// also the single kind GetRowIndex matches for a SUB status, and the kind
            /// ConvertDeviceTypeName answers with a fixed firmware name instead of a lookup.
            /// </summary>
            IXG_DM7S,
            IXG_MK,
            IXG_GW,
            IXG_LC,
            MV7,
            DV,
            DVM,
            SS,
            EA,
            FA,
            DA,
            BA,
            RS,
            SS2G,
            SPMIC,
            WMA,
            /// <summary>
            /// DB and BB have no named click handlers. The constructor wires their buttons to
            /// btnReferenceXXX_Click through a lambda.
            /// </summary>
            DB,
            BB,
        }

        /// <summary>
        /// Used with Invoke, so that pool threads can write status into the UI-owned grid.
        /// </summary>
        public delegate void ChangeStatusDelegate(int row, string status);

        /// <summary>
        /// InitializeGrid writes its row, column and fixed counts as literal numbers, not through
        /// these four constants. A change here therefore has to be repeated there by hand.
        /// </summary>
        private const int ROWS_COUNT = 1;
        private const int COLS_COUNT = 9;
        private const int ROWS_FIEXD = 1;
        private const int COLS_FIEXD = 0;
        /// <summary>
        /// These indexes must follow the column order set in InitializeGrid. GetRowIndex and
        /// UpdateTaskStatusChanged address cells by them.
        /// </summary>
        private const int COL_SELECT = 0;
        private const int COL_NUMBER = 1;
        private const int COL_NAME = 2;
        private const int COL_LOCATION = 3;
        private const int COL_TOU = 4;
        private const int COL_ROOM = 5;
        private const int COL_TERM = 6;
        private const int COL_KIND = 7;
        /// <summary>
        /// UpdateTaskStatusChanged writes by this index. ChangeStatus, m_Grid_CellChanged and the
        /// reset loops in btnUpload_Click address the same cell by the column name FWMOD_STATUS, so
        /// the index and the name must keep pointing at the last column.
        /// </summary>
        private const int COL_STATUS = 8;

        /// <summary>
        /// This is static, so it is shared by every instance. It holds the numbers of the terminals
        /// whose older-mode transfer is still in flight.
        /// </summary>
        private static System.Collections.Generic.List<string> m_ThreadCntList = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Created anew for each older-mode run in btnUpload_Click. VersionUpThread hands it to
        /// ThreadDialogEnd when it finishes.
        /// </summary>
        private Thread m_Thread;
        /// <summary>
        /// Set to true at the start of VersionUpThread. A pool callback clears it when it fails,
        /// skips or throws. btnUpload_Click reads it after the modal dialog returns and uses it to
        /// choose between the complete message and the partial-failure message.
        /// </summary>
        private bool m_Complete;
        /// <summary>
        /// Holds the progress dialog only while UpdateFW runs, and the finally of UpdateFW sets it
        /// back to null. UpdateTaskStatusChanged advances the dialog's counters through this field
        /// as status events arrive.
        /// </summary>
        private SupportTool.Dialogs.FirmwareUpdateStatusDialog _progressForm;
        /// <summary>
        /// Incremented once for each SFTP status that ended in neither success nor cancellation.
        /// This field and the megabyte total below are only ever added to, so they accumulate
        /// across every run on the same instance.
        /// </summary>
        private int _unicastUpdateTermsCount;
        private int _unicastUpdateTotalFileSizeMB;
        /// <summary>
        /// This lock object is static, like the list it guards, so every instance of this display
        /// serialises on the same object.
        /// </summary>
        private static object m_lockThreadCntObject = new object();
        /// <summary>
        /// The lock here covers only fetching the list reference. The Add in VersionUpThread and
        /// the Remove in FirmwareExecCallback each take m_lockThreadCntObject around the change
        /// itself.
        /// </summary>
        private static List<string> eThreadCntList
        {
            get { lock (m_lockThreadCntObject) { return m_ThreadCntList; } }
        }
        /// <summary>
        /// Filled in the constructor from MainDataList.DeviceTypes. The key is the type key, and
        /// the value is the individual name that InitializeGrid writes into the type column and
        /// that later reads map back.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, string> _DeviceTypeIndividualDic = new System.Collections.Generic.Dictionary<string, string>();
        /// <summary>
        /// Holds one entry per grid data row, in grid order. InitializeGrid rebuilds it, so grid
        /// row i corresponds to entry i minus the fixed row count.
        /// </summary>
        private System.Collections.Generic.List<ListItem> DispTermList { get; set; } = new System.Collections.Generic.List<ListItem>();

        /// <summary>
        /// Created by InitializeComponent and disposed in Dispose together with the components it
        /// holds.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private RectangleShape rctTitle;
        private ShapeContainer shcTitle;
        private Label lblMainTitle;
        private Label lblUpdateSelect;
        private IxButton btnUpload;
        private Label lblTerList;
        private BaseComboBoxNoEdit cmbDeviceType;
        private Label lblKindSelect;
        private IxButton btnAllSelect;
        private IxButton btnAllRelease;
        private Label lblFileSelect;
        /// <summary>
        /// The terminal grid. InitializeGrid overwrites the designer's row and fixed-row settings,
        /// so data rows start directly after a single header row.
        /// </summary>
        private BaseGrid gdBase;
        private Label lblFirmVersionNotes;
        private Label lblFirmVersionUpdateNotes;
        private GroupBox grpFileList;
        private Panel pnlFileList;
        private IxButton btnReferenceBB;
        private BaseTextBoxNoEdit txtReferenceBB;
        private Label lblKindBB;
        private IxButton btnReferenceDB;
        private BaseTextBoxNoEdit txtReferenceDB;
        private Label lblKindDB;
        private Label lblKindDVM;
        private BaseTextBoxNoEdit txtReferenceDVM;
        private IxButton btnReferenceDVM;
        private IxButton btnReferenceWMA;
        private BaseTextBoxNoEdit txtReferenceWMA;
        private Label lblKindWMA;
        private IxButton btnReferenceSPMIC;
        private BaseTextBoxNoEdit txtReferenceSPMIC;
        private Label lblKindSPMIC;
        private IxButton btnReferenceSS2G;
        private BaseTextBoxNoEdit txtReferenceSS2G;
        private Label lblKindSS2G;
        private IxButton btnReferenceRS;
        private BaseTextBoxNoEdit txtReferenceRS;
        private Label lblKindRS;
        private IxButton btnReferenceLC;
        private BaseTextBoxNoEdit txtReferenceLC;
        private Label lblKindLC;
        private IxButton btnReferenceGW;
        private BaseTextBoxNoEdit txtReferenceGW;
        private Label lblKindGW;
        private IxButton btnReferenceMK;
        private BaseTextBoxNoEdit txtReferenceMK;
        private Label lblKindMK;
        private IxButton btnReferenceDM7S;
        private BaseTextBoxNoEdit txtReferenceDM7S;
        private Label lblKindDM7S;
        private IxButton btnReferenceDM7M;
        private BaseTextBoxNoEdit txtReferenceDM7M;
        private Label lblKindDM7M;
        private IxButton btnReference2C7;
        private BaseTextBoxNoEdit txtReference2C7;
        private Label lblKind2C7;
        private Label lblKindFA;
        private BaseTextBoxNoEdit txtReferenceFA;
        private IxButton btnReferenceFA;
        private Label lblKindEA;
        private BaseTextBoxNoEdit txtReferenceEA;
        private IxButton btnReferenceEA;
        private Label lblKindDV;
        private Label lblKindSS;
        private BaseTextBoxNoEdit txtReferenceSS;
        private IxButton btnReferenceSS;
        private BaseTextBoxNoEdit txtReferenceDV;
        private IxButton btnReferenceDV;
        private Label lblKindMV7;
        private BaseTextBoxNoEdit txtReferenceMV7;
        private IxButton btnReferenceMV7;
        private Label lblKindDA;
        private Label lblKindBA;
        private BaseTextBoxNoEdit txtReferenceBA;
        private IxButton btnReferenceBA;
        private BaseTextBoxNoEdit txtReferenceDA;
        private IxButton btnReferenceDA;

        /// <summary>
        /// The order is: build the controls, set fonts and labels, fill the grid from the database,
        /// and only then attach the event handlers. As a result, no CellChanged or SelChange
        /// handler runs while the grid is being filled.
        /// </summary>
        public ListFirmwareVersionUp()
        {
            try
            {
                SSCommon.WriteLog("Debug::ListFirmwareVersionUp::" + MethodBase.GetCurrentMethod().Name + "::START:");

                // This must run first. Every later step touches controls that exist only once this
                // call has created them.
                InitializeComponent();

                // A failure inside this call is reported in a message box and not rethrown. The
                // constructor then carries on, and any control the call did not reach keeps its
                // designer text.
                InitializeFontAndLabelText();
                // Unlike the call above, a failure here is rethrown. The catch at the end of the
                // constructor logs it and rethrows again, so the display is not created.
                InitializeGrid();

                // This maps each device type key to its individual display name. GetDicsStringKey
                // turns the grid text back into the key through this map, so the names must stay
                // unique.
                _DeviceTypeIndividualDic = MainDataList.DeviceTypes.ToDictionary(x => x.Key, x => x.Value.TypeNameIndividual);
                SSCommon.g_CheckClick = false;

                // The default style font was already set in InitializeFontAndLabelText. This later
                // assignment is the one that stays in effect.
                gdBase.Styles[0].Font = new Font(SSCommon.g_DefaultFont, 9);

                // Handlers are attached here in code, not in InitializeComponent. A button added
                // to the file list needs its own line in this block.
                btnAllSelect.Click += new EventHandler(btnAllSelect_Click);
                btnAllRelease.Click += new EventHandler(btnAllRelease_Click);
                btnUpload.Click += new EventHandler(btnUpload_Click);

                // CellChanged is attached only after InitializeGrid has run. The not-executed
                // texts written while filling the grid therefore do not pass through
                // m_Grid_CellChanged.
                gdBase.CellChanged += new RowColEventHandler(this.m_Grid_CellChanged);
                // SelChange keeps SSCommon.g_TerminalNumber and the parent's device type label in
                // step with the selected row.
                gdBase.SelChange += new EventHandler(this.m_Grid_SelChange);
                btnReference2C7.Click += new EventHandler(btnReference2C7_Click);
                btnReferenceDM7M.Click += new EventHandler(btnReferenceDM7M_Click);
                btnReferenceDM7S.Click += new EventHandler(btnReferenceDM7S_Click);
                btnReferenceMK.Click += new EventHandler(btnReferenceMK_Click);
                btnReferenceGW.Click += new EventHandler(btnReferenceGW_Click);
                btnReferenceLC.Click += new EventHandler(btnReferenceLC_Click);
                btnReferenceMV7.Click += new EventHandler(btnReferenceMV7_Click);
                btnReferenceDV.Click += new EventHandler(btnReferenceDV_Click);
                btnReferenceDVM.Click += new EventHandler(btnReferenceDVM_Click);
                btnReferenceSS.Click += new EventHandler(btnReferenceSS_Click);
                btnReferenceDA.Click += new EventHandler(btnReferenceDA_Click);
                btnReferenceBA.Click += new EventHandler(btnReferenceBA_Click);
                btnReferenceEA.Click += new EventHandler(btnReferenceEA_Click);
                btnReferenceFA.Click += new EventHandler(btnReferenceFA_Click);
                btnReferenceRS.Click += new EventHandler(btnReferenceRS_Click);
                btnReferenceSS2G.Click += new EventHandler(btnReferenceSS2G_Click);
                btnReferenceSPMIC.Click += new EventHandler(btnReferenceSPMIC_Click);
                btnReferenceWMA.Click += new EventHandler(btnReferenceWMA_Click);
                // DB and BB share one handler. That handler logs through NLog and shows only the
                // exception text.
                btnReferenceDB.Click += new EventHandler((_, __) => btnReferenceXXX_Click(SelectKind.DB));
                btnReferenceBB.Click += new EventHandler((_, __) => btnReferenceXXX_Click(SelectKind.BB));

                // The grid's own check and click handlers are attached last. What they do is
                // decided in BaseGrid.
                gdBase.CellChecked += gdBase.BaseGrid_CellChecked;
                gdBase.Click += gdBase.BaseGrid_SelectClick;

                // The window text joins the menu node text, a literal separator, the system-name
                // label and the system name. No outer brackets are added here.
                this.Text = MainDataList.TreeMenuNodes["ME_FIRMWARE_UPDATE"].NodeText + "] - [" + SSConstLanguage.LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;
                // The bulk-select combo lists only the device types that Device.CanFirmwareUpdate
                // allows.
                cmbDeviceType.SetUpIndividual(x => Device.CanFirmwareUpdate(x));
                SSCommon.SetControlText(this.Controls, this.Name);
                gdBase.SetColsTextAlign();
                SSCommon.WriteLog("Debug::ListFirmwareVersionUp::" + MethodBase.GetCurrentMethod().Name + "::END  :");
            }
            catch (Exception ex)
            {
                // Construction failures are logged with the method name and rethrown, so the code
                // that creates the display receives the exception.
                SSCommon.WriteLog("Exception::ListFirmwareVersionUp::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// InitializeGrid
        /// </summary>
        private void InitializeGrid()
        {
            // The connection is closed in the finally, whether loading the rows succeeds or
            // throws.
            SQLiteConnection Con = null;

            // Any failure is logged and rethrown, such as a missing caption key, style key or
            // terminal number. The finally still closes the connection.
            try
            {
                //Termのリストを取得
                gdBase.Rows.Count = 1;

                // The count and fixed settings must agree with the COL_ and ROWS_ constants. Code
                // elsewhere addresses the cells by those indexes.
                gdBase.Cols.Count = 9;
                // InitializeComponent left two fixed rows and a row count of two. These settings
                // replace them with one header row, so every loop that starts at Rows.Fixed begins
                // at row index 1.
                gdBase.Rows.Fixed = 1;
                gdBase.Cols.Fixed = 0;

                // The designer allowed only a vertical scrollbar. Both scrollbars are enabled
                // here.
                gdBase.ScrollBars = ScrollBars.Both;

                // 見出し
                gdBase.SetData(0, ListFirmwareVersionUp.COL_SELECT, MainDataList.HeaderCaptions["CONS_SELECT"].Code5);

                // チェックボックスで見出しを作る
                gdBase.Cols[ListFirmwareVersionUp.COL_SELECT].DataType = typeof(System.Boolean);

                // Each header comes from Code5 of its caption entry. Only the status header comes
                // from the language data instead.
                gdBase.SetData(0, ListFirmwareVersionUp.COL_NUMBER, MainDataList.HeaderCaptions["BI_NODE_NO"].Code5);
                gdBase.SetData(0, ListFirmwareVersionUp.COL_NAME, MainDataList.HeaderCaptions["BI_DEVICE_NAME"].Code5);
                gdBase.SetData(0, ListFirmwareVersionUp.COL_LOCATION, MainDataList.HeaderCaptions["BI_LOCATION"].Code5);
                gdBase.SetData(0, ListFirmwareVersionUp.COL_TOU, MainDataList.HeaderCaptions["XX_TOU_NO"].Code5);
                gdBase.SetData(0, ListFirmwareVersionUp.COL_ROOM, MainDataList.HeaderCaptions["XX_ROOM_NO"].Code5);
                gdBase.SetData(0, ListFirmwareVersionUp.COL_TERM, MainDataList.HeaderCaptions["XX_TERM_NM"].Code5);
                gdBase.SetData(0, ListFirmwareVersionUp.COL_KIND, MainDataList.HeaderCaptions["BI_DEVICE_TYPE"].Code5);
                gdBase.SetData(0, ListFirmwareVersionUp.COL_STATUS, SSConstLanguage.LanguageData.DlgGridStatus);

                // Column names are set so that later code can address columns by string. These
                // names must match the HeaderStyles keys used for the widths below and every
                // SetData call that uses a column name.
                gdBase.Cols[ListFirmwareVersionUp.COL_SELECT].Name = "CONS_SELECT";
                gdBase.Cols[ListFirmwareVersionUp.COL_NUMBER].Name = "BI_NODE_NO";
                gdBase.Cols[ListFirmwareVersionUp.COL_NAME].Name = "BI_DEVICE_NAME";
                gdBase.Cols[ListFirmwareVersionUp.COL_LOCATION].Name = "BI_LOCATION";
                gdBase.Cols[ListFirmwareVersionUp.COL_TOU].Name = "XX_TOU_NO";
                gdBase.Cols[ListFirmwareVersionUp.COL_ROOM].Name = "XX_ROOM_NO";
                gdBase.Cols[ListFirmwareVersionUp.COL_TERM].Name = "XX_TERM_NM";
                gdBase.Cols[ListFirmwareVersionUp.COL_KIND].Name = "BI_DEVICE_TYPE";
                gdBase.Cols[ListFirmwareVersionUp.COL_STATUS].Name = "FWMOD_STATUS";

                // The visible widths come from HeaderStyles under the same key as the column name.
                gdBase.Cols["CONS_SELECT"].Width = MainDataList.HeaderStyles["CONS_SELECT"].Width;
                // A width of 0 hides these columns while keeping their data. The node number
                // column is still read to find the terminal behind each row.
                gdBase.Cols["BI_NODE_NO"].Width = 0;
                gdBase.Cols["BI_DEVICE_NAME"].Width = 0;
                gdBase.Cols["BI_LOCATION"].Width = 0;
                gdBase.Cols["XX_TOU_NO"].Width = MainDataList.HeaderStyles["XX_TOU_NO"].Width;
                gdBase.Cols["XX_ROOM_NO"].Width = MainDataList.HeaderStyles["XX_ROOM_NO"].Width;
                gdBase.Cols["XX_TERM_NM"].Width = MainDataList.HeaderStyles["XX_TERM_NM"].Width;
                gdBase.Cols["BI_DEVICE_TYPE"].Width = MainDataList.HeaderStyles["BI_DEVICE_TYPE"].Width;
                gdBase.Cols["FWMOD_STATUS"].Width = MainDataList.HeaderStyles["FWMOD_STATUS"].Width;

                //選択列以外は編集不可にする
                for (int i = 0; i < gdBase.Cols.Count; i++)
                {
                    // Only the select column stays editable. All other columns are read-only and
                    // tinted.
                    if (gdBase.Cols[i].Name != "CONS_SELECT")
                    {
                        // Each read-only column also gets the title grid colour as its background,
                        // through its own column style.
                        gdBase.Cols[i].AllowEditing = false;
                        gdBase.Cols[i].StyleNew.BackColor = SSConst.m_TitleGridColor;
                    }

                }

                // The caption bar and the grid are sized to the title width so that all three line
                // up.
                lblTerList.Width = this.lblMainTitle.Width;
                lblTerList.BackColor = SSConst.m_TitleGridColor;
                gdBase.Width = this.lblMainTitle.Width;

                // 端末情報を取得
                var termNos = MainDataList.TerminalBaseList.Keys.ToArray();
                // The connection is used only for the filter query below. The grid values
                // themselves come from MainDataList.
                Con = SQLCommon.ROpenDataBese();
                // The filtered rows are limited to terminals that exist in TerminalBaseList. The
                // lookup at TerminalBaseList below needs this.
                var fetchedRecord = Commons.DisplayTermFilter.TargetRowsGet(Con, this.GetType()).Where(x => termNos.Contains(x.Term.TERM_NO_CD));

                // The list is replaced on each call instead of appended to, so it holds exactly
                // the rows that are about to be written.
                DispTermList = new List<ListItem>();
                foreach (var termTouRoom in fetchedRecord)
                {
                    // A terminal with TERM_KBN IxgDm7 gets two rows, with the main and the sub suffix
                    // added to its name. ConvertSelectKind and GetRowIndex rely on these suffixes
                    // to tell the two CPUs apart.
                    if (termTouRoom.Term.TERM_KBN == (int)EDeviceKbn.IxgDm7)
                    {
                        // Both items share TERM_NO_CD and differ only in the appended suffix. The
                        // main item is added first, so its row sits directly above the sub row.
                        DispTermList.Add(new ListItem(termTouRoom, SSConstLanguage.LanguageData.Get("DTL_CMN_DEVICE_TYPE_NAME_PREFIX_MAIN")));
                        DispTermList.Add(new ListItem(termTouRoom, SSConstLanguage.LanguageData.Get("DTL_CMN_DEVICE_TYPE_NAME_PREFIX_SUB")));
                    }
                    else
                    {
                        DispTermList.Add(new ListItem(termTouRoom));
                    }
                }

                // One row is appended per DispTermList entry, in a single call. The loop below
                // fills them in the same order, starting at row Rows.Fixed.
                gdBase.Rows.Add(DispTermList.Count);

                TerminalBaseDataList TermInfo = null;
                // lBaseRow starts at the first data row and moves down one row per list entry.
                int lBaseRow = gdBase.Rows.Fixed;
                string ipv = String.Empty;
                // NE_IP_VERSION is compared as text: "1" when the system transmission is IPv4, "2"
                // for anything else.
                if (MainDataList.SystemData.Transmission == "IPv4")
                {
                    ipv = "1";
                }
                else
                {
                    ipv = "2";
                }

                //端末Listをｸﾞﾘｯﾄに表示
                foreach (var item in DispTermList)
                {
                    // The indexer would throw for an unknown number. The Where filter on termNos
                    // above keeps such records out of DispTermList.
                    TermInfo = MainDataList.TerminalBaseList[item.TERM_NO_CD];
                    // This value is read straight through the TerminalData indexer. An empty or
                    // null value marks the row as unselectable below.
                    string _BI_ASSOCIATION_KEY = TermInfo.TerminalData["BI_ASSOCIATION_KEY"];
                    // Only the select cell gets the unselectable colour. The range is taken once
                    // here and reused by both checks below.
                    CellRange setRange = gdBase.GetCellRange(lBaseRow, gdBase.Cols["CONS_SELECT"].Index);

                    // 現在の設定一覧では使われていない裏番号の端末は表示しない
                    var deviceType = SSCommon.TBDataListRead(TermInfo, "BI_DEVICE_TYPE");
                    // The IX-SOFT test below compares against the KeyName of the device type, not
                    // its display name.
                    var deviceCode = MainDataList.DeviceTypes[deviceType].KeyName;
                    // Terminals without an association key, and the IX-SOFT type, are listed but
                    // made unselectable.
                    if (string.IsNullOrEmpty(_BI_ASSOCIATION_KEY) || deviceCode.Equals("IX-SOFT"))
                    {
                        // Turning off editing for the whole row is how the row is made
                        // unselectable. Both checks can set this, with the same result.
                        gdBase.Rows[lBaseRow].AllowEditing = false;
                        setRange.StyleNew.BackColor = SSConst.m_ColorUnSelect;
                    }

                    // IP-Versionが現在の設定のものと異なる場合は表示はするが選択不可
                    var ipVersion = SSCommon.TBDataListRead(TermInfo, "NE_IP_VERSION");
                    // A terminal whose IP version differs from the system setting is shown but
                    // cannot be ticked.
                    if (ipVersion != ipv)
                    {
                        gdBase.Rows[lBaseRow].AllowEditing = false;
                        setRange.StyleNew.BackColor = SSConst.m_ColorUnSelect;
                    }

                    // The node number goes into the hidden column. GetRowIndex, GetUpdateTerms,
                    // the bulk buttons and SelChange all read it back from there.
                    gdBase.SetData(lBaseRow, "BI_NODE_NO", item.TERM_NO_CD);
                    gdBase.SetData(lBaseRow, "BI_DEVICE_NAME", TermInfo.TerminalData["BI_DEVICE_NAME"]);
                    gdBase.SetData(lBaseRow, "BI_LOCATION", SSCommon.TBDataListRead(TermInfo, "BI_LOCATION"));
                    gdBase.SetData(lBaseRow, "XX_TOU_NO", item.TOU_NO_CD);
                    gdBase.SetData(lBaseRow, "XX_ROOM_NO", item.ROOM_NO_CD);
                    // For a two-row terminal, this is the base name plus the main or sub suffix,
                    // which ConvertSelectKind later inspects.
                    gdBase.SetData(lBaseRow, "XX_TERM_NM", item.DISP_TERM_NM);
                    // The type column must hold TypeNameIndividual. _DeviceTypeIndividualDic maps
                    // that text back to the type key when rows are read.
                    gdBase.SetData(lBaseRow, "BI_DEVICE_TYPE", MainDataList.DeviceTypes[Convert.ToString(item.DEVICE_TYPE_KB)].TypeNameIndividual);
                    // Every row starts as not executed. ChangeStatus is allowed to overwrite a row
                    // only while it shows this text or the executing text.
                    gdBase.SetData(lBaseRow, "FWMOD_STATUS", SSConstLanguage.LanguageData.StGridNotExec);
                    lBaseRow++;
                }
                // The name column is sized after all rows are in, so the widest display name,
                // suffix included, fits.
                gdBase.AutoSizeCol(gdBase.Cols["XX_TERM_NM"].Index);

            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::ListFirmwareVersionUp::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
            finally
            {
                // SQLCommon.CloseDataBese is called with Con still null if opening the database
                // threw before it was assigned.
                SQLCommon.CloseDataBese(ref Con);
            }
        }
        /// <summary>
        /// InitializeFontAndLabelText
        /// </summary>
        private void InitializeFontAndLabelText()
        {
            // Each kind label is looked up in DeviceTypes through GetKeyNo. If one key is absent,
            // the exception skips every later assignment in this block, and those controls keep
            // their designer font and text.
            try
            {
                //タイトル
                lblMainTitle.Font = new Font(SSCommon.g_DefaultFont, 14.25f, FontStyle.Bold);
                lblFileSelect.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKind2C7.Font = new Font(SSCommon.g_DefaultFont, 9);
                // The label texts set here are also what _FirmwareDeviceTypeNameGet returns. They
                // are therefore the names shown in the wrong-file error.
                lblKind2C7.Text = MainDataList.DeviceTypes[SSCommon.GetKeyNo("IXG-2C7")].TypeName;
                txtReference2C7.Font = new Font(SSCommon.g_DefaultFont, 9);
                btnReference2C7.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindDM7M.Font = new Font(SSCommon.g_DefaultFont, 9);
                // The DM7 main and sub labels use the same suffixes as the grid rows.
                // IsFirmwareFile error text names the kind through these labels.
                lblKindDM7M.Text = MainDataList.DeviceTypes[SSCommon.GetKeyNo("IXG-DM7")].TypeName + SSConstLanguage.LanguageData.Get("DTL_CMN_DEVICE_TYPE_NAME_PREFIX_MAIN");
                txtReferenceDM7M.Font = new Font(SSCommon.g_DefaultFont, 9);
                btnReferenceDM7M.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindDM7S.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindDM7S.Text = MainDataList.DeviceTypes[SSCommon.GetKeyNo("IXG-DM7")].TypeName + SSConstLanguage.LanguageData.Get("DTL_CMN_DEVICE_TYPE_NAME_PREFIX_SUB");
                txtReferenceDM7S.Font = new Font(SSCommon.g_DefaultFont, 9);
                btnReferenceDM7S.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindMK.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindMK.Text = MainDataList.DeviceTypes[SSCommon.GetKeyNo("IXG-MK")].TypeName;
                txtReferenceMK.Font = new Font(SSCommon.g_DefaultFont, 9);
                btnReferenceMK.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindGW.Font = new Font(SSCommon.g_DefaultFont, 9);
                // The gateway and lift-control labels use the IXGW- keys. These are the same keys
                // that ConvertSelectKind and ConvertDeviceTypeName use for IXG_GW and IXG_LC.
                lblKindGW.Text = MainDataList.DeviceTypes[SSCommon.GetKeyNo("IXGW-GW")].TypeName;
                txtReferenceGW.Font = new Font(SSCommon.g_DefaultFont, 9);
                btnReferenceGW.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindLC.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindLC.Text = MainDataList.DeviceTypes[SSCommon.GetKeyNo("IXGW-LC")].TypeName;
                txtReferenceLC.Font = new Font(SSCommon.g_DefaultFont, 9);
                btnReferenceLC.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindMV7.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindMV7.Text = MainDataList.DeviceTypes[SSCommon.GetKeyNo("IX-MV7")].TypeName;
                txtReferenceMV7.Font = new Font(SSCommon.g_DefaultFont, 9);
                btnReferenceMV7.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindDV.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindDV.Text = MainDataList.DeviceTypes[SSCommon.GetKeyNo("IX-DV")].TypeName;
                txtReferenceDV.Font = new Font(SSCommon.g_DefaultFont, 9);
                btnReferenceDV.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindDVM.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindDVM.Text = MainDataList.DeviceTypes[SSCommon.GetKeyNo("IX-DVM")].TypeName;
                txtReferenceDVM.Font = new Font(SSCommon.g_DefaultFont, 9);
                btnReferenceDVM.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindSS.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindSS.Text = MainDataList.DeviceTypes[SSCommon.GetKeyNo("IX-SS")].TypeName;
                txtReferenceSS.Font = new Font(SSCommon.g_DefaultFont, 9);
                btnReferenceSS.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindEA.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindEA.Text = MainDataList.DeviceTypes[SSCommon.GetKeyNo("IX-EA")].TypeName;
                txtReferenceEA.Font = new Font(SSCommon.g_DefaultFont, 9);
                btnReferenceEA.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindFA.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindFA.Text = MainDataList.DeviceTypes[SSCommon.GetKeyNo("IX-FA")].TypeName;
                txtReferenceFA.Font = new Font(SSCommon.g_DefaultFont, 9);
                btnReferenceFA.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindDA.Font = new Font(SSCommon.g_DefaultFont, 9);
                // DA, BA, DB and BB show the individual type name. The other kinds show the
                // general name.
                lblKindDA.Text = MainDataList.DeviceTypes[SSCommon.GetKeyNo("IX-DA")].TypeNameIndividual;
                txtReferenceDA.Font = new Font(SSCommon.g_DefaultFont, 9);
                btnReferenceDA.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindBA.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindBA.Text = MainDataList.DeviceTypes[SSCommon.GetKeyNo("IX-BA")].TypeNameIndividual;
                txtReferenceBA.Font = new Font(SSCommon.g_DefaultFont, 9);
                btnReferenceBA.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindRS.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindRS.Text = MainDataList.DeviceTypes[SSCommon.GetKeyNo("IX-RS")].TypeName;
                txtReferenceRS.Font = new Font(SSCommon.g_DefaultFont, 9);
                btnReferenceRS.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindSS2G.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindSS2G.Text = MainDataList.DeviceTypes[SSCommon.GetKeyNo("IX-SS-2G")].TypeName;
                txtReferenceSS2G.Font = new Font(SSCommon.g_DefaultFont, 9);
                btnReferenceSS2G.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindSPMIC.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindSPMIC.Text = MainDataList.DeviceTypes[SSCommon.GetKeyNo("IX-SPMIC")].TypeName;
                txtReferenceSPMIC.Font = new Font(SSCommon.g_DefaultFont, 9);
                btnReferenceSPMIC.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindWMA.Font = new Font(SSCommon.g_DefaultFont, 9);
                // The WMA kind is looked up under the IXW-MA key, which is also the key name
                // ConvertSelectKind maps to SelectKind.WMA.
                lblKindWMA.Text = MainDataList.DeviceTypes[SSCommon.GetKeyNo("IXW-MA")].TypeName;
                txtReferenceWMA.Font = new Font(SSCommon.g_DefaultFont, 9);
                btnReferenceWMA.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindDB.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindDB.Text = MainDataList.DeviceTypes[SSCommon.GetKeyNo("IX-DB")].TypeNameIndividual;
                txtReferenceDB.Font = new Font(SSCommon.g_DefaultFont, 9);
                btnReferenceDB.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindBB.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindBB.Text = MainDataList.DeviceTypes[SSCommon.GetKeyNo("IX-BB")].TypeNameIndividual;
                txtReferenceBB.Font = new Font(SSCommon.g_DefaultFont, 9);
                btnReferenceBB.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblUpdateSelect.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblFirmVersionUpdateNotes.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblFirmVersionNotes.Font = new Font(SSCommon.g_DefaultFont, 9);
                lblTerList.Font = new Font(SSCommon.g_DefaultFont, 11.25f, FontStyle.Bold);
                gdBase.Styles[0].Font = new Font(SSCommon.g_DefaultFont, 9);
                lblKindSelect.Font = new Font(SSCommon.g_DefaultFont, 9);
                cmbDeviceType.Font = new Font(SSCommon.g_DefaultFont, 9);
                btnAllSelect.Font = new Font(SSCommon.g_DefaultFont, 9);
                btnAllRelease.Font = new Font(SSCommon.g_DefaultFont, 9);
                btnUpload.Font = new Font(SSCommon.g_DefaultFont, 9);

                // Every visible text is replaced from the language data here. The designer
                // defaults show only if this block throws before reaching them.
                lblMainTitle.Text = SSConstLanguage.LanguageData.FwVerUpLblDisplayTitle;
                lblFileSelect.Text = SSConstLanguage.LanguageData.FwVerUpLblText_1;
                btnReference2C7.Text = SSConstLanguage.LanguageData.FwVerUpBtnRefer;
                btnReferenceDM7M.Text = SSConstLanguage.LanguageData.FwVerUpBtnRefer;
                btnReferenceDM7S.Text = SSConstLanguage.LanguageData.FwVerUpBtnRefer;
                btnReferenceMK.Text = SSConstLanguage.LanguageData.FwVerUpBtnRefer;
                btnReferenceGW.Text = SSConstLanguage.LanguageData.FwVerUpBtnRefer;
                btnReferenceLC.Text = SSConstLanguage.LanguageData.FwVerUpBtnRefer;
                btnReferenceMV7.Text = SSConstLanguage.LanguageData.FwVerUpBtnRefer;
                btnReferenceDV.Text = SSConstLanguage.LanguageData.FwVerUpBtnRefer;
                btnReferenceDVM.Text = SSConstLanguage.LanguageData.FwVerUpBtnRefer;
                btnReferenceSS.Text = SSConstLanguage.LanguageData.FwVerUpBtnRefer;
                btnReferenceEA.Text = SSConstLanguage.LanguageData.FwVerUpBtnRefer;
                btnReferenceFA.Text = SSConstLanguage.LanguageData.FwVerUpBtnRefer;
                btnReferenceDA.Text = SSConstLanguage.LanguageData.FwVerUpBtnRefer;
                btnReferenceBA.Text = SSConstLanguage.LanguageData.FwVerUpBtnRefer;
                btnReferenceRS.Text = SSConstLanguage.LanguageData.FwVerUpBtnRefer;
                btnReferenceSS2G.Text = SSConstLanguage.LanguageData.FwVerUpBtnRefer;
                btnReferenceSPMIC.Text = SSConstLanguage.LanguageData.FwVerUpBtnRefer;
                btnReferenceWMA.Text = SSConstLanguage.LanguageData.FwVerUpBtnRefer;
                btnReferenceDB.Text = SSConstLanguage.LanguageData.FwVerUpBtnRefer;
                btnReferenceBB.Text = SSConstLanguage.LanguageData.FwVerUpBtnRefer;
                lblUpdateSelect.Text = SSConstLanguage.LanguageData.FwVerUpLblText_2;
                lblFirmVersionUpdateNotes.Text = SSConstLanguage.LanguageData.FwVerUpLblFirmVersionUpdateNotes;
                lblFirmVersionNotes.Text = SSConstLanguage.LanguageData.FwVerUpLblFirmVersionNotes;
                lblTerList.Text = SSConstLanguage.LanguageData.DlgCommonLblTermList;
                lblKindSelect.Text = SSConstLanguage.LanguageData.IpAutoLblText_3;
                btnAllSelect.Text = SSConstLanguage.LanguageData.DlgCommonBtnBulkSelect;
                btnAllRelease.Text = SSConstLanguage.LanguageData.DlgCommonBtnBulkRelease;
                btnUpload.Text = SSConstLanguage.LanguageData.DlgCmnBtnUpdate;

            }
            catch (Exception ex)
            {
                // Errors are shown and not rethrown, so the constructor carries on with whatever
                // fonts and texts were set.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }

        }

        /// <summary>
        /// m_Grid_CellChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_Grid_CellChanged(object sender, RowColEventArgs e)
        {
            try
            {
                CellRange cr;
                string res = string.Empty;
                // Colors the status cell by comparing its text with the localized strings. Status
                // must be written with exactly these strings to be colored.
                string cName = gdBase.Cols[e.Col].Name;
                // CellChanged fires for writes to any cell, including the select column. All
                // columns other than the status column are ignored.
                if (cName == "FWMOD_STATUS")
                {
                    res = SSCommon.TryParseString(gdBase.GetData(e.Row, "FWMOD_STATUS"));
                    if (res.Equals(SSConstLanguage.LanguageData.StGridFin))
                    {
                        cr = gdBase.GetCellRange(e.Row, e.Col);
                        cr.StyleNew.ForeColor = StatusCommon.ColorFin;
                    }
                    else if (res.Equals(SSConstLanguage.LanguageData.StGridFailure))
                    {
                        cr = gdBase.GetCellRange(e.Row, e.Col);
                        cr.StyleNew.ForeColor = StatusCommon.ColorFailure;
                    }
                    else
                    {
                        // Any other text, including the executing and not-executed texts, gets the
                        // default colour.
                        cr = gdBase.GetCellRange(e.Row, e.Col);
                        cr.StyleNew.ForeColor = StatusCommon.ColorDefault;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown but not rethrown, so a failure while colouring does not
                // interrupt the write that raised the event.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// m_Grid_SelChange
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_Grid_SelChange(object sender, EventArgs e)
        {
            // The comparison counts frozen rows as well as fixed ones. The shown code sets no
            // frozen rows, so only the header row is excluded.
            try
            {
                // Only rows below the fixed and frozen rows are data rows. Selecting a header
                // clears the shared terminal number.
                if (gdBase.Row >= (gdBase.Rows.Fixed + gdBase.Rows.Frozen))
                {
                    //端末番号を変数に入れて
                    SSCommon.g_TerminalNumber = SSCommon.TryParseString(gdBase.GetData(gdBase.Row, "BI_NODE_NO"));
                }
                else
                {
                    // The empty string is also passed to SetDeviceTypeLabel below. This is how the
                    // label is refreshed when the header is clicked.
                    SSCommon.g_TerminalNumber = String.Empty;
                }

                //デバイスタイプ表示(左上のラベル)
                ((Parent)ParentForm).SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// DirectryRefrence writes its own log line before rethrowing. A failure here is therefore
        /// recorded twice, once through SSCommon.WriteLog and once through this NLog call.
        /// </summary>
        private void btnReferenceXXX_Click(SelectKind deviceKind)
        {
            try
            {
                DirectryRefrence(deviceKind);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// Each per-kind reference handler has the same shape. It calls DirectryRefrence with its
        /// kind and reports any rethrown failure through MessageError with the class and method
        /// names.
        /// </summary>
        private void btnReference2C7_Click(object sender, EventArgs e)
        {
            try
            {
                DirectryRefrence(SelectKind.IXG_2C7);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void btnReferenceDM7M_Click(object sender, EventArgs e)
        {
            try
            {
                DirectryRefrence(SelectKind.IXG_DM7M);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// The sub-CPU file has its own box and is independent of the main-CPU path. When both rows
        /// of a two-row terminal are ticked, both boxes must hold files.
        /// </summary>
        private void btnReferenceDM7S_Click(object sender, EventArgs e)
        {
            try
            {
                DirectryRefrence(SelectKind.IXG_DM7S);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void btnReferenceMK_Click(object sender, EventArgs e)
        {
            try
            {
                DirectryRefrence(SelectKind.IXG_MK);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void btnReferenceGW_Click(object sender, EventArgs e)
        {
            try
            {
                DirectryRefrence(SelectKind.IXG_GW);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void btnReferenceLC_Click(object sender, EventArgs e)
        {
            try
            {
                DirectryRefrence(SelectKind.IXG_LC);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void btnReferenceMV7_Click(object sender, EventArgs e)
        {
            try
            {
                DirectryRefrence(SelectKind.MV7);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void btnReferenceDV_Click(object sender, EventArgs e)
        {
            try
            {
                DirectryRefrence(SelectKind.DV);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void btnReferenceDVM_Click(object sender, EventArgs e)
        {
            try
            {
                DirectryRefrence(SelectKind.DVM);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void btnReferenceSS_Click(object sender, EventArgs e)
        {
            try
            {
                DirectryRefrence(SelectKind.SS);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void btnReferenceDA_Click(object sender, EventArgs e)
        {
            try
            {
                DirectryRefrence(SelectKind.DA);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void btnReferenceBA_Click(object sender, EventArgs e)
        {
            try
            {
                DirectryRefrence(SelectKind.BA);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void btnReferenceEA_Click(object sender, EventArgs e)
        {
            try
            {
                DirectryRefrence(SelectKind.EA);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void btnReferenceFA_Click(object sender, EventArgs e)
        {
            try
            {
                DirectryRefrence(SelectKind.FA);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void btnReferenceRS_Click(object sender, EventArgs e)
        {
            try
            {
                DirectryRefrence(SelectKind.RS);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void btnReferenceSS2G_Click(object sender, EventArgs e)
        {
            try
            {
                DirectryRefrence(SelectKind.SS2G);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void btnReferenceSPMIC_Click(object sender, EventArgs e)
        {
            try
            {
                DirectryRefrence(SelectKind.SPMIC);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Adding a kind needs a SelectKind member and a handler like this one or a lambda. It also
        /// needs a case in DirectryRefrence and in the switch methods near the end of the class.
        /// </summary>
        private void btnReferenceWMA_Click(object sender, EventArgs e)
        {
            try
            {
                DirectryRefrence(SelectKind.WMA);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// btnAllSelect_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAllSelect_Click(object sender, EventArgs e)
        {
            // Both bulk buttons pass the combo text and the select, node number and type column
            // indexes to btnAllSetAsso. Only the flag differs between them.
            try
            {
                string cmbString = SSCommon.TryParseString(cmbDeviceType.SelectedItem);
                // true asks btnAllSetAsso to tick the rows it matches.
                bool _bSel = true;
                SSCommon.btnAllSetAsso(gdBase, cmbString, _bSel,
                    gdBase.Cols["CONS_SELECT"].Index, gdBase.Cols["BI_NODE_NO"].Index, gdBase.Cols["BI_DEVICE_TYPE"].Index);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// btnAllRelease_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAllRelease_Click(object sender, EventArgs e)
        {
            try
            {
                string cmbString = SSCommon.TryParseString(cmbDeviceType.SelectedItem);
                // false asks btnAllSetAsso to clear the ticks on the rows it matches.
                bool _bSel = false;
                SSCommon.btnAllSetAsso(gdBase, cmbString, _bSel,
                    gdBase.Cols["CONS_SELECT"].Index, gdBase.Cols["BI_NODE_NO"].Index, gdBase.Cols["BI_DEVICE_TYPE"].Index);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// btnUpload_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void btnUpload_Click(object sender, EventArgs e)
        {
            // Two paths follow: the older threaded mode when FWUseOldMode is set, otherwise the
            // estimate, confirmation and UpdateFW. The three checks below run before either path
            // and stop at the first failure.
            try
            {
                // The shared id and password table is cleared both before and after the run, so no
                // entries outlive this update.
                SSCommon.g_TcpMsgIdPw.Clear();
                // Each check below stops the click at its first failure. No status is reset and
                // nothing is sent until all three have passed.
                bool bRes = false;

                // チェックされている「端末」の存在巻出
                bRes = IsTerminalListCheck();
                // IsTerminalListCheck shows nothing itself, so the not-selected warning comes from
                // here.
                if (!bRes)
                {
                    SSCommon.MessageWarning(MessageCommon.MsgWarFWVerUpNotSelect);
                    return;
                }

                // ファイル指定のチェック
                List<SelectKind> ListChkType = new List<SelectKind>();
                // This fills ListChkType with each distinct kind among the checked rows.
                // IsFirmwareFile then needs it.
                bRes = IsFirmwareVersionUp(ref ListChkType);
                // No message of its own is shown here. Any message comes from IsFirmwareVersionUp
                // or from the check it calls.
                if (!bRes)
                {
                    return;
                }

                // 指定したファイルに間違いはないか
                bRes = IsFirmwareFile(ListChkType);
                // IsFirmwareFile has already shown the wrong-file error, naming the kind.
                if (!bRes)
                {
                    return;
                }

                // The setting is read on each click, so a change to it takes effect on the next
                // update.
                if (MainDataList.SupportData.FWUseOldMode.Value)
                {
                    // In the older mode there is no time estimate, only a plain confirmation.
                    if (bRes && SSCommon.MessageConfirm(MessageCommon.MsgConfFWVerUp) == DialogResult.Cancel)
                    {
                        // Cancelling leaves the statuses from the previous run in place and
                        // returns focus to the grid.
                        gdBase.Focus();
                        return;
                    }

                    // ステータスを未実行に戻す
                    for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
                    {
                        // Every row is reset to not executed. ChangeStatus only overwrites a row
                        // showing that text or the executing text, so a result from an earlier run
                        // would otherwise stay.
                        gdBase.SetData(i, "FWMOD_STATUS", SSConstLanguage.LanguageData.StGridNotExec);
                    }

                    //ﾌｧｰﾑｳｪｱ送信中Formを表示する
                    SSCommon.g_MsgForm = SSCommon.CreateShowDialog(MessageCommon.MsgTransFirmwareVerUp, MessageCommon.MsgTrans);

                    //ﾌｧｰﾑｳｪｱ転送
                    m_Thread = new System.Threading.Thread(new System.Threading.ThreadStart(VersionUpThread));
                    // The worker starts before the modal dialog is shown. ShowDialog blocks here
                    // until the worker ends the dialog.
                    m_Thread.Start();

                    SSCommon.g_MsgForm.ShowDialog();

                    // m_Complete is read only after ShowDialog returns, when the worker has
                    // stopped.
                    if (m_Complete)
                    {
                        // VersionUpThread reset m_Complete to true at its start. A run in which no
                        // callback failed, skipped or threw therefore shows the complete message.
                        SSCommon.MessageComplete(MessageCommon.MsgCompFWVerUp);
                    }
                    else
                    {
                        SSCommon.MessageComplete(MessageCommon.MsgCompErrFWVerUp);
                    }
                }
                else
                {
                    // Unlike the older path, this reset happens before the confirmation.
                    // Cancelling the dialog below still leaves every row at not executed.
                    for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
                    {
                        gdBase.SetData(i, "FWMOD_STATUS", SSConstLanguage.LanguageData.StGridNotExec);
                    }

                    AddressFamily communicationMethod;
                    // Any transmission text other than IPv6 selects IPv4 here. The older path
                    // instead fails each row when the text is neither IPv4 nor IPv6.
                    if (MainDataList.SystemData.Transmission == "IPv6")
                    {
                        communicationMethod = AddressFamily.InterNetworkV6;
                    }
                    else
                    {
                        communicationMethod = AddressFamily.InterNetwork;
                    }

                    // Only rows that are fully Checked become update targets.
                    List<UpdateTerm> updateTerms = GetUpdateTerms(communicationMethod);

                    // This value is used here only for the estimates. UpdateFW reads the same
                    // setting again for updater.Concurrency.
                    int mcastConcurrency = MainDataList.SupportData.FWUpdateConcurrency.Value;

                    // Both maps are keyed by kind, so a two-row terminal counts once under
                    // IXG_DM7M and once under IXG_DM7S.
                    Dictionary<SelectKind, long> fwFileSize = new Dictionary<SelectKind, long>();
                    Dictionary<SelectKind, int> termCount = new Dictionary<SelectKind, int>();
                    // Example: three ticked MV7 rows and one DV row give termCount MV7 = 3 and DV
                    // = 1. fwFileSize then holds the length of each of the two chosen files.
                    foreach (var updateTerm in updateTerms)
                    {
                        if (!fwFileSize.ContainsKey(updateTerm.SelectedKind))
                        {
                            // The file size is read once per kind. A path that has become missing
                            // or unreadable throws here and ends in the unexpected-error message.
                            fwFileSize[updateTerm.SelectedKind] = new FileInfo(_DeviceTextBox(updateTerm.SelectedKind).Text).Length;
                        }

                        if (!termCount.ContainsKey(updateTerm.SelectedKind))
                        {
                            termCount[updateTerm.SelectedKind] = 1;
                        }
                        else
                        {
                            termCount[updateTerm.SelectedKind] += 1;
                        }
                    }

                    //2C7のファームウェアをMulticastで更新するのにかかる時間
                    double mcastMinuteFor2Firmware = 0;
                    // IXG_2C7 is the only kind whose time is estimated with the multicast formula.
                    var mcast2FirmwareTermList = updateTerms.Where(x => x.SelectedKind == SelectKind.IXG_2C7).ToList();
                    // With no IXG_2C7 rows, the multicast estimate stays 0.
                    if (mcast2FirmwareTermList.Count > 0)
                    {
                        // The 2C7 size is present in fwFileSize because the loop above added every
                        // kind found in updateTerms.
                        mcastMinuteFor2Firmware = CalcMCastFWUpdateMinute(fwFileSize[SelectKind.IXG_2C7], mcast2FirmwareTermList.Count, mcastConcurrency);
                    }

                    //2C7以外のファームウェアを更新するのにかかる時間
                    double mcastMinuteForOtherFirmware = 0;
                    // All kinds other than IXG_2C7 are estimated with the unicast formula, even
                    // when their terminals support multicast.
                    var orgTermCountMCastSupported = termCount.Where(x => x.Key != SelectKind.IXG_2C7)
                                                              .ToDictionary(x => x.Key, x => x.Value);
                    // When IXG_2C7 is the only kind, this dictionary is empty and the non-2C7
                    // estimate stays 0.
                    if (orgTermCountMCastSupported.Count > 0)
                    {
                        mcastMinuteForOtherFirmware = CalcUCastFWUpdateMinute(fwFileSize, orgTermCountMCastSupported, mcastConcurrency);
                    }

                    // ucastMinuteTotal covers every selected kind as if all of them went by SFTP.
                    // This includes IXG_2C7.
                    double ucastMinuteTotal = CalcUCastFWUpdateMinute(fwFileSize, termCount, mcastConcurrency);

                    // The minutes are truncated to int here and in the UpdateFW call. The same
                    // three values are shown in the confirmation and passed on.
                    if (SSCommon.MessageConfirm(CreateUpdateConfirmMessage((int)mcastMinuteForOtherFirmware,
                                                                           (int)mcastMinuteFor2Firmware,
                                                                           (int)ucastMinuteTotal)) == DialogResult.Cancel)
                    {
                        // Cancelling here returns before any transfer, and the finally still
                        // clears the id and password table.
                        gdBase.Focus();
                        return;
                    }

                    // The multicast NIC is the one named in the settings. UpdateFW handles its own
                    // errors, so the catch below sees only failures from before this call.
                    await UpdateFW(updateTerms,
                                   NetworkInterfaceUtil.EthernetNicGet(MainDataList.SupportData.BroadcastNicName),
                                   communicationMethod,
                                   (int)mcastMinuteForOtherFirmware,
                                   (int)mcastMinuteFor2Firmware,
                                   (int)ucastMinuteTotal);
                }
            }
            catch (Exception ex)
            {
                // The full exception goes to the log only. The user sees a generic message.
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_UNEXPECTED"));
            }
            finally
            {
                // g_MsgForm is set only on the older path. It is disposed here so that no dialog
                // instance is left over from an exception.
                SSCommon.g_TcpMsgIdPw.Clear();
                if (SSCommon.g_MsgForm != null)
                {
                    SSCommon.g_MsgForm.Dispose();
                    SSCommon.g_MsgForm = null;
                }
            }
        }

        /// <summary>
        /// The callers pass the non-2C7 estimate as ucastMinute, the 2C7 multicast estimate as
        /// mcastMinute and the all-unicast estimate as the last argument. These values are only
        /// forwarded to the progress dialog. The update runs in two phases: multicast for the
        /// terminals whose device type supports it, then SFTP for every terminal still left in
        /// ucastUpdateTerms.
        /// </summary>
        private async Task UpdateFW(List<UpdateTerm> updateTerms, NetworkInterface nic, AddressFamily communicationMethod, int ucastMinute, int mcastMinute, int ucastMinuteWhenMCastNotSupported)
        {
            // Assigned once the dialog is shown. It is awaited both after the normal Close and in
            // the finally.
            Task progressFormTask = null;
            // The source is passed to the progress dialog, and its token to every updater call.
            // The final message checks the token to tell a cancelled run from a finished one.
            CancellationTokenSource cts = new CancellationTokenSource();
            // This is counted per entry. A two-row terminal of a multicast-capable type counts
            // twice, matching the two entries GetMCastUpdateTermList makes for it under the two
            // kinds.
            var mcastSupportedTermCount = updateTerms.Count(t => Device.IsMulticastFWUpdateSupportedDevice(t.DeviceType));
            try
            {
                // The returned dictionary is empty when no entry can use multicast. In that case
                // the multicast block below is skipped, because mcastSupportedTermCount is then
                // zero.
                var mcastTermList = GetMCastUpdateTermList(updateTerms);
                // The SFTP list starts as a copy of all terminals. Terminals that do not support
                // multicast are never removed from it, and multicast terminals are removed only on
                // the statuses checked below. Any other multicast outcome therefore gets a second
                // attempt by SFTP.
                var ucastUpdateTerms = new List<UpdateTerm>(updateTerms);

                // The dialog receives, in order: the total entry count, the multicast-capable
                // count, the remaining count and the three minute figures.
                _progressForm = new FirmwareUpdateStatusDialog(cts, updateTerms.Count, mcastSupportedTermCount, updateTerms.Count - mcastSupportedTermCount, ucastMinute, mcastMinute, ucastMinuteWhenMCastNotSupported);
                // The dialog is shown without blocking this method. Its task is kept so that it
                // can be awaited after Close.
                progressFormTask = _progressForm.ShowDialogAsync();

                // One updater serves both phases. It is subscribed before any call, so status
                // changes from the first multicast onward reach UpdateTaskStatusChanged.
                FWUpdater updater = new FWUpdater(communicationMethod, nic);
                updater.UpdateTaskStatusChanged += UpdateTaskStatusChanged;
                // Port, delay list, loss tolerance and concurrency are copied from the support
                // settings before any transfer starts.
                updater.UDPMulticastPort = MainDataList.SupportData.UDPMulticastPortNumber.Value;
                updater.MulticastDelay = MainDataList.SupportData.FWUpdateMulticastDelayList;
                updater.MCastLostToleranceRatePercent = MainDataList.SupportData.FWUpdateLostToleranceRatePercent.Value;
                updater.Concurrency = MainDataList.SupportData.FWUpdateConcurrency.Value;
                // The send interval is passed with each multicast call instead of being set on the
                // updater.
                var mcastSendInterval = MainDataList.SupportData.FWMulticastSendInterval.Value;
                var mcastTaskResult = new List<FWUpdater.UpdateTaskStatus>();

                //マルチキャスト実行
                if (mcastSupportedTermCount > 0)
                {
                    AppCommon.Logger.Info("----------------------------------------------------------");
                    AppCommon.Logger.Info("Start firmware update by multicast.");
                    AppCommon.Logger.Info("----------------------------------------------------------");
                    // The multicast phase is marked as running and the SFTP phase as waiting
                    // before the first kind is sent.
                    _progressForm.ShowMCastExecutingIcon();
                    _progressForm.ShowUCastWaitIcon();
                    // Counts entries, across all kinds, whose multicast result was anything but
                    // success.
                    int failedCount = 0;
                    int mcastBlockSize = MainDataList.SupportData.FWUpdateBlockSize.Value;
                    // One multicast run per kind, each awaited before the next starts, and all of
                    // them share one cancellation token.
                    foreach (var kind in mcastTermList.Keys)
                    {
                        IReadOnlyCollection<FWUpdater.UpdateTaskStatus> result;
                        // The sub-CPU rows of a terminal are sent the IXG_DM7S file with
                        // CpuType.Sub. Every other kind goes to the MAIN CPU.
                        if (kind == SelectKind.IXG_DM7S)
                        {
                            // Each kind's call gets the path from that kind's box, together with
                            // the block size, send interval and token shared by all calls.
                            result = await updater.UpdateFWWithMCastAsync(mcastTermList[kind], _DeviceTextBox(kind).Text, mcastBlockSize, CpuType.Sub, cts.Token, mcastSendInterval);
                        }
                        else
                        {
                            result = await updater.UpdateFWWithMCastAsync(mcastTermList[kind], _DeviceTextBox(kind).Text, mcastBlockSize, CpuType.Main, cts.Token, mcastSendInterval);
                        }

                        // Every multicast result is kept for the final success count, whatever its
                        // status.
                        mcastTaskResult.AddRange(result);
                        foreach (var i in result)
                        {
                            // A terminal leaves the SFTP list when multicast succeeded, when its
                            // firmware type did not match, or when the run was cancelled. Matching
                            // on both TermNo and kind keeps the other CPU's entry of a two-row
                            // terminal in the list.
                            if (i.Status == FWUpdater.FWUpdateStatus.FWTypeNotMatched || i.Status == FWUpdater.FWUpdateStatus.UpdateSuccessful || i.Status == FWUpdater.FWUpdateStatus.Canceled)
                            {
                                ucastUpdateTerms.RemoveAll(x => x.TermNo == i.TermInfo.TermNo && x.SelectedKind == kind);
                            }
                            // Every status other than UpdateSuccessful counts as failed for the multicast
                            // icon, including FWTypeNotMatched and Canceled.
                            if (i.Status != FWUpdater.FWUpdateStatus.UpdateSuccessful)
                            {
                                failedCount++;
                            }
                        }
                    }

                    // Example: 12 multicast terminals with 3 not succeeded shows 9 of 12.
                    _progressForm.ShowMCastIconWhenTaskFinished(mcastSupportedTermCount - failedCount, mcastSupportedTermCount);
                    AppCommon.Logger.Info("----------------------------------------------------------");
                    AppCommon.Logger.Info("Firmware update by multicast is finished.");
                    AppCommon.Logger.Info("----------------------------------------------------------");
                }

                var ucastTaskResult = new List<FWUpdater.UpdateTaskStatus>();

                //ユニキャスト実行
                if (ucastUpdateTerms.Count > 0)
                {
                    // This icon is shown whenever any entry is left for SFTP, whether or not the
                    // multicast phase ran.
                    _progressForm.ShowUCastExecutingIcon();

                    // The SFTP private key is read from a file named id_rsa in the application's
                    // base directory. Transfers that need it fail if that file is absent.
                    updater.SftpPrivateKeyFilePath = AppDomain.CurrentDomain.BaseDirectory + "\\" + "id_rsa";

                    // Both lists are built on every SFTP run, and either may stay empty.
                    List<FWUpdater.SftpUpdateTerm> sftpUpdateTermsMain = new List<FWUpdater.SftpUpdateTerm>();
                    List<FWUpdater.SftpUpdateTerm> sftpUpdateTermsSub = new List<FWUpdater.SftpUpdateTerm>();

                    // Each remaining terminal is split by CPU, so that each UpdateFWWithSFTPAsync
                    // call receives a single CpuType.
                    foreach (var term in ucastUpdateTerms)
                    {
                        // The sub-CPU entry carries the IXG_DM7S file and is the only kind placed
                        // in the Sub list.
                        if (term.SelectedKind == SelectKind.IXG_DM7S)
                        {
                            sftpUpdateTermsSub.Add(new FWUpdater.SftpUpdateTerm(term.TermNo, term.RemoteHost, term.Id, term.Password,
                                                                               term.Id2, term.Password2,
                                                                               term.DeviceType, 
                                                                               _DeviceTextBox(term.SelectedKind).Text,
                                                                               CpuType.Sub));
                        }
                        else
                        {
                            // Every other kind, IXG_DM7M included, goes to the Main list with its
                            // own kind's file.
                            sftpUpdateTermsMain.Add(new FWUpdater.SftpUpdateTerm(term.TermNo, term.RemoteHost, term.Id, term.Password,
                                                                               term.Id2, term.Password2,
                                                                               term.DeviceType,
                                                                               _DeviceTextBox(term.SelectedKind).Text,
                                                                               CpuType.Main));
                        }
                    }

                    AppCommon.Logger.Info("----------------------------------------------------------");
                    AppCommon.Logger.Info("Start firmware update(SUB CPU) by Unicast");
                    AppCommon.Logger.Info("----------------------------------------------------------");
                    // All sub-CPU transfers are awaited before any main-CPU transfer starts. An
                    // empty list is still passed through to the updater.
                    var sftpUpdateTaskResult = await updater.UpdateFWWithSFTPAsync(sftpUpdateTermsSub, CpuType.Sub, cts.Token);
                    // The results of both SFTP calls are gathered into one list for the success
                    // count.
                    ucastTaskResult.AddRange(sftpUpdateTaskResult);
                    AppCommon.Logger.Info("----------------------------------------------------------");
                    AppCommon.Logger.Info("Firmware update(SUB CPU) by Unicast is finished.");
                    AppCommon.Logger.Info("----------------------------------------------------------");

                    AppCommon.Logger.Info("----------------------------------------------------------");
                    AppCommon.Logger.Info("Start firmware update(MAIN CPU) by Unicast");
                    AppCommon.Logger.Info("----------------------------------------------------------");
                    sftpUpdateTaskResult = await updater.UpdateFWWithSFTPAsync(sftpUpdateTermsMain, CpuType.Main, cts.Token);
                    ucastTaskResult.AddRange(sftpUpdateTaskResult);
                    AppCommon.Logger.Info("----------------------------------------------------------");
                    AppCommon.Logger.Info("Firmware update(MAIN CPU) by Unicast is finished.");
                    AppCommon.Logger.Info("----------------------------------------------------------");
                }

                // The dialog is closed before the result message is shown. The finally closes and
                // awaits it a second time on this path.
                _progressForm.Close();
                await progressFormTask;

                // A terminal that failed by multicast and then succeeded by SFTP is counted once,
                // from the unicast results only. This is because the failed multicast entry is not
                // UpdateSuccessful.
                var successCount = mcastTaskResult.Count(t => t.Status == FWUpdater.FWUpdateStatus.UpdateSuccessful);
                successCount += ucastTaskResult.Count(t => t.Status == FWUpdater.FWUpdateStatus.UpdateSuccessful);

                // A cancellation shows the cancel warning instead of the success or
                // partial-failure message, whatever the counts are.
                if (cts.Token.IsCancellationRequested)
                {
                    SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get("MSG_WAR_FW_UPDATE_CANCEL"));
                }
                else
                {
                    // Success is reported only when every selected terminal succeeded in one of
                    // the two phases.
                    if (updateTerms.Count == successCount)
                    {
                        // Example: 5 entries, 3 succeeding by multicast and 2 by SFTP, give
                        // successCount 5 and the complete message. With 4 successes, the
                        // partial-failure message is shown instead.
                        SSCommon.MessageComplete(MessageCommon.MsgCompFWVerUp);
                    }
                    else
                    {
                        SSCommon.MessageComplete(MessageCommon.MsgCompErrFWVerUp);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged only. The async void caller is never rethrown to, so the user
                // sees no error dialog from this method.
                AppCommon.Logger.Error(e);
            }
            finally
            {
                // The progress dialog is closed and awaited on every path, so the await in
                // btnUpload_Click always completes and no dialog stays open.
                _progressForm.Close();
                await progressFormTask;
                // Cleared so that the field holds a dialog only while a run is in progress.
                _progressForm = null;
            }
        }

        /// <summary>
        /// Raised by FWUpdater for each status change of a terminal. It writes the status text into
        /// that terminal's grid row and advances the progress dialog counters.
        /// </summary>
        private void UpdateTaskStatusChanged(FWUpdater.UpdateTaskStatus termInfo)
        {
            // Each event is logged with its terminal number, CPU, mode and status before the grid
            // is touched. The log therefore shows events even for terminals with no grid row.
            AppCommon.Logger.Info("------------------------------------------");
            AppCommon.Logger.Info("FW Update Task Status Changed. Log START");
            AppCommon.Logger.Info(string.Format("TermNo={0}, CpuType={1}, Mode={2}, Status={3}",
                        termInfo.TermInfo.TermNo, termInfo.Cpu.ToString(), termInfo.Mode.ToString(), termInfo.Status.ToString()));

            // The inner exception of an Error status is written at Info level, not Error.
            if (termInfo.Status == FWUpdater.FWUpdateStatus.Error)
            {
                AppCommon.Logger.Info(termInfo.InnerException, "Task has Exception.");
            }

            try
            {
                // The row is found from the terminal number and CPU type, because a two-row
                // terminal shares one number across its main and sub rows. A status for a terminal
                // with no matching row is logged and then ignored.
                int taskIndex = GetRowIndex(termInfo.TermInfo.TermNo, termInfo.Cpu);
                if (taskIndex == -1)
                {
                    return;
                }

                // Only Executing and UpdateSuccessful have their own text. Every other status, Waiting and
                // Canceled included, writes the failure text into the row.
                switch (termInfo.Status)
                {
                    // The executing text written here gets the default colour in
                    // m_Grid_CellChanged.
                    case FWUpdater.FWUpdateStatus.Executing:
                        gdBase.SetData(taskIndex, ListFirmwareVersionUp.COL_STATUS, SSConstLanguage.LanguageData.StGridExec);
                        break;
                    case FWUpdater.FWUpdateStatus.UpdateSuccessful:
                        gdBase.SetData(taskIndex, ListFirmwareVersionUp.COL_STATUS, SSConstLanguage.LanguageData.StGridFin);
                        break;
                    default:
                        gdBase.SetData(taskIndex, ListFirmwareVersionUp.COL_STATUS, SSConstLanguage.LanguageData.StGridFailure);
                        break;
                }
                // The completed counter advances on any success, and also on any finished
                // multicast status that is not Waiting or Executing. A multicast failure is
                // therefore counted as done for the multicast phase.
                if (termInfo.Status == FWUpdater.FWUpdateStatus.UpdateSuccessful ||
                    ((termInfo.Mode == FWUpdater.FWUpdateMode.MCast) &&
                     (termInfo.Status != FWUpdater.FWUpdateStatus.Waiting && termInfo.Status != FWUpdater.FWUpdateStatus.Executing)))
                {
                    // Example: a multicast entry ending in Error advances the counter once. Error
                    // does not remove it from the SFTP list, so a later SFTP success advances the
                    // counter again.
                    _progressForm.CompleatedCount++;
                }

                // Only an SFTP result that ended in a state other than UpdateSuccessful or Canceled is
                // counted here.
                if (termInfo.Status != FWUpdater.FWUpdateStatus.Executing &&
                    termInfo.Status != FWUpdater.FWUpdateStatus.Waiting &&
                    termInfo.Status != FWUpdater.FWUpdateStatus.UpdateSuccessful &&
                    termInfo.Status != FWUpdater.FWUpdateStatus.Canceled &&
                    termInfo.Mode == FWUpdater.FWUpdateMode.UCast)
                {
                    // Multicast results carry the MCast mode and never reach this block. A
                    // terminal that fails by both methods is therefore counted here once, for its
                    // SFTP result.
                    _unicastUpdateTermsCount++;

                    // The row is looked up a second time to get its kind, which selects the box
                    // whose file size is added.
                    SelectKind selectedKind = GetSelectKindFromGridIndex(GetRowIndex(termInfo.TermInfo.TermNo, termInfo.Cpu));
                    // The size is taken in whole megabytes of 1000 * 1000 bytes, truncated.
                    // Example: 25,600,000 bytes adds 25.
                    _unicastUpdateTotalFileSizeMB += (int)(new FileInfo(_DeviceTextBox(selectedKind).Text).Length / 1000 / 1000);
                    _progressForm.UnicastTermCount++;
                }
            }
            catch (Exception e)
            {
                // Errors here are logged and not rethrown to FWUpdater.
                AppCommon.Logger.Error(e);
            }
            finally
            {
                // The end marker is logged on every path, including the early return for a missing
                // row.
                AppCommon.Logger.Info("FW Update Task Status Changed. Log END");
                AppCommon.Logger.Info("------------------------------------------");
            }
        }

        /// <summary>
        /// Returns the grid row for a terminal number and CPU, or -1 when there is none. MAIN
        /// matches the first row of that number whose kind is not IXG_DM7S. SUB matches only an
        /// IXG_DM7S row.
        /// </summary>
        private int GetRowIndex(string termNo, CpuType cpuType)
        {
            // Every data row is scanned on each call, so the cost grows with the grid.
            // UpdateTaskStatusChanged calls this once or twice per event.
            for (int row = gdBase.Rows.Fixed; row < gdBase.Rows.Count; row++)
            {
                string termNoInGrid = SSCommon.TryParseString(gdBase.GetData(row, ListFirmwareVersionUp.COL_NUMBER));
                // The kind is resolved for each row before the number is compared. A row whose
                // type text or key cannot be resolved therefore makes the lookup throw, even when
                // another terminal is being searched for.
                SelectKind kind = GetSelectKindFromGridIndex(row);
                if (termNo == termNoInGrid)
                {
                    // This relies on a two-row terminal having its sub row resolve to IXG_DM7S
                    // through the name suffix. ConvertSelectKind decides this from the display
                    // name.
                    if (cpuType == CpuType.Main && kind != SelectKind.IXG_DM7S)
                    {
                        return row;
                    }
                    else if (cpuType == CpuType.Sub && kind == SelectKind.IXG_DM7S)
                    {
                        return row;
                    }
                }
            }

            // Returned when no row carries that number for that CPU, for example a SUB status for
            // a terminal shown with a single row.
            return -1;
        }

        /// <summary>
        /// Each minute count is split with integer division and remainder. The first pair adds
        /// mcastMinute and ucastMinute only, not the all-unicast figure. Example: 7 and 4 give a
        /// first pair of 0 and 11.
        /// </summary>
        private string CreateUpdateConfirmMessage(int ucastMinute, int mcastMinute, int ucastMinuteWhenMCastNotSupported)
        {
            // The localized text takes eight placeholders as hours and minutes pairs: the total of
            // the multicast and non-2C7 times, the multicast time, the non-2C7 time, and the
            // all-unicast time. Example: 125 minutes gives 2 and 5. The text holds literal
            // backslash-n sequences, which are turned into real line breaks.
            return string.Format(SSConstLanguage.LanguageData.Get("MSG_CONF_FW_UPDATE"), (mcastMinute + ucastMinute) / 60, (mcastMinute + ucastMinute) % 60,
                                                                                         mcastMinute / 60, mcastMinute % 60,
                                                                                         ucastMinute / 60, ucastMinute % 60,
                                                                                         ucastMinuteWhenMCastNotSupported / 60, ucastMinuteWhenMCastNotSupported % 60).Replace("\\n", Environment.NewLine);
        }

        /// <summary>
        /// Groups the multicast-capable terminals by kind, so that one multicast run is made per
        /// firmware file. Terminals that cannot use multicast are left out and go only to SFTP.
        /// </summary>
        private Dictionary<SelectKind, List<FWUpdater.MCastUpdateTerm>> GetMCastUpdateTermList(List<UpdateTerm> updateTerms)
        {
            // Keyed by kind, so one multicast run is made per file path.
            Dictionary<SelectKind, List<FWUpdater.MCastUpdateTerm>> results = new Dictionary<SelectKind, List<FWUpdater.MCastUpdateTerm>>();

            foreach (var term in updateTerms)
            {
                // This is the same test UpdateFW uses for mcastSupportedTermCount, so that count
                // is zero exactly when this dictionary ends up empty.
                if (Device.IsMulticastFWUpdateSupportedDevice(term.DeviceType))
                {
                    if (!results.ContainsKey(term.SelectedKind))
                    {
                        results[term.SelectedKind] = new List<FWUpdater.MCastUpdateTerm>();
                    }

                    // Both id and password pairs are copied into the multicast entry. The kind
                    // travels as the dictionary key, not inside the entry.
                    results[term.SelectedKind].Add(new FWUpdater.MCastUpdateTerm(term.TermNo, term.DeviceType, term.RemoteHost, term.Id, term.Password, term.Id2, term.Password2));
                }
            }

            return results;
        }

        /// <summary>
        /// DirectryRefrence
        /// </summary>
        /// <param name="select"></param>
        private void DirectryRefrence(SelectKind select)
        {
            // A new ToolTip is created on each call. It shows the full path, which may be wider
            // than the read-only text box.
            ToolTip tip = new ToolTip();
            // Any failure is logged and rethrown to the button handler, which shows the message.
            try
            {
                // Title and filter come from the language data. The start folder is the one
                // remembered from the last accepted choice.
                string str_Title = SSConstLanguage.LanguageData.DlgTitleFwSelect;
                string str_Filter = SSConstLanguage.LanguageData.DlgFilterAllSelectDialog;
                //前回の選択ﾌｫﾙﾀﾞを初期選択ﾌｫﾙﾀﾞにする
                string ialDir = MainDataList.SupportData.BefFirmwareDirectory;
                string selectPass = string.Empty;
                bool bChk = false;

                //ﾌｧｲﾙ選択ﾀﾞｲｱﾛｸﾞを表示する
                DialogResult result = SSCommon.DispOpenFileDialog(str_Title, str_Filter, ialDir, ref selectPass, bChk);
                // On cancel nothing changes, and neither the text box nor the remembered folder is
                // touched.
                if (result == DialogResult.OK)
                {
                     // ﾌｧｲﾙのﾊﾟｽのﾁｪｯｸ
                    if (!NetworkCommon.CheckFileNameSize(selectPass, true))
                    {
                        // A path that fails the length check leaves the box, its tooltip and the
                        // remembered folder as they were.
                        return;
                    }
                    // パス名をコントロールフィールドにセットする
                    switch (select)
                    {
                        // Each case sets both the path and the tooltip of the kind's own box. This
                        // is the same box that _DeviceTextBox returns for that kind.
                        case SelectKind.IXG_2C7:
                            txtReference2C7.Text = selectPass;
                            tip.SetToolTip(txtReference2C7, selectPass);
                            break;
                        case SelectKind.IXG_DM7M:
                            txtReferenceDM7M.Text = selectPass;
                            tip.SetToolTip(txtReferenceDM7M, selectPass);
                            break;
                        case SelectKind.IXG_DM7S:
                            txtReferenceDM7S.Text = selectPass;
                            tip.SetToolTip(txtReferenceDM7S, selectPass);
                            break;
                        case SelectKind.IXG_MK:
                            txtReferenceMK.Text = selectPass;
                            tip.SetToolTip(txtReferenceMK, selectPass);
                            break;
                        case SelectKind.IXG_GW:
                            txtReferenceGW.Text = selectPass;
                            tip.SetToolTip(txtReferenceGW, selectPass);
                            break;
                        case SelectKind.IXG_LC:
                            txtReferenceLC.Text = selectPass;
                            tip.SetToolTip(txtReferenceLC, selectPass);
                            break;
                        case SelectKind.MV7:
                            txtReferenceMV7.Text = selectPass;
                            tip.SetToolTip(txtReferenceMV7, selectPass);
                            break;
                        case SelectKind.DV:
                            txtReferenceDV.Text = selectPass;
                            tip.SetToolTip(txtReferenceDV, selectPass);
                            break;
                        case SelectKind.DVM:
                            txtReferenceDVM.Text = selectPass;
                            tip.SetToolTip(txtReferenceDVM, selectPass);
                            break;
                        case SelectKind.SS:
                            txtReferenceSS.Text = selectPass;
                            tip.SetToolTip(txtReferenceSS, selectPass);
                            break;
                        case SelectKind.DA:
                            txtReferenceDA.Text = selectPass;
                            tip.SetToolTip(txtReferenceDA, selectPass);
                            break;
                        case SelectKind.BA:
                            txtReferenceBA.Text = selectPass;
                            tip.SetToolTip(txtReferenceBA, selectPass);
                            break;
                        case SelectKind.DB:
                            txtReferenceDB.Text = selectPass;
                            tip.SetToolTip(txtReferenceDB, selectPass);
                            break;
                        case SelectKind.BB:
                            txtReferenceBB.Text = selectPass;
                            tip.SetToolTip(txtReferenceBB, selectPass);
                            break;
                        case SelectKind.EA:
                            txtReferenceEA.Text = selectPass;
                            tip.SetToolTip(txtReferenceEA, selectPass);
                            break;
                        case SelectKind.FA:
                            txtReferenceFA.Text = selectPass;
                            tip.SetToolTip(txtReferenceFA, selectPass);
                            break;
                        case SelectKind.RS:
                            txtReferenceRS.Text = selectPass;
                            tip.SetToolTip(txtReferenceRS, selectPass);
                            break;
                        case SelectKind.SS2G:
                            txtReferenceSS2G.Text = selectPass;
                            tip.SetToolTip(txtReferenceSS2G, selectPass);
                            break;
                        case SelectKind.SPMIC:
                            txtReferenceSPMIC.Text = selectPass;
                            tip.SetToolTip(txtReferenceSPMIC, selectPass);
                            break;
                        case SelectKind.WMA:
                            txtReferenceWMA.Text = selectPass;
                            tip.SetToolTip(txtReferenceWMA, selectPass);
                            break;
                        // Kinds without a case are only logged, and their folder is still
                        // remembered.
                        default:
                            // Every current SelectKind member has a case above, so this branch is
                            // reached only by a member added without one.
                            SSCommon.WriteLog("Error::ListFirmwareVersionUp::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::select=[" + select + "] Nothing");
                            break;
                    }
                    //選択したフォルダを設定ファイルに記憶する
                    MainDataList.SupportData.BefFirmwareDirectory = Path.GetDirectoryName(selectPass);
                    // The folder is saved to the settings file only after a path that passed the
                    // size check.
                    SSCommon.WriteSupportSoftSettingFile();
                }
            }
            catch (Exception ex)
            {
                // The log line is written here, and the caller then shows the rethrown exception.
                SSCommon.WriteLog("Exception::ListFirmwareVersionUp::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// IsFirmwareVersionUp
        /// </summary>
        /// <param name="ListChkType"></param>
        /// <returns></returns>
        private bool IsFirmwareVersionUp(ref System.Collections.Generic.List<SelectKind> ListChkType)
        {
            // Returns true when at least one ticked row exists and each ticked row's file passes
            // IsFirmwareFileCheck. The first failing row ends the scan with false.
            bool bRes = false;
            // Exceptions from lookups or from the kind conversion pass up unchanged to
            // btnUpload_Click, which shows the generic error.
            try
            {
                //端末ﾘｽﾄをチェック
                string _type = string.Empty;
                for (int row = gdBase.Rows.Fixed; row < gdBase.Rows.Count; row++)
                {
                    CheckEnum cellChk = gdBase.GetCellCheck(row, gdBase.Cols["CONS_SELECT"].Index);
                    // Both Checked and TSUnchecked count as ticked here.
                    if (cellChk == CheckEnum.Checked || cellChk == CheckEnum.TSUnchecked)
                    {
                        // The type column holds the individual name. It is mapped back to the type
                        // key and then to its KeyName before ConvertSelectKind is called.
                        _type = (string)gdBase.GetData(row, gdBase.Cols["BI_DEVICE_TYPE"].Index);
                        string deviceType = SSCommon.GetDicsStringKey(_DeviceTypeIndividualDic, _type);
                        _type = MainDataList.DeviceTypes[deviceType].KeyName;
                        SelectKind selectKind = ConvertSelectKind(_type, SSCommon.TryParseString(gdBase.GetData(row, gdBase.Cols["XX_TERM_NM"].Index)));
                        // Each kind enters the list once, however many rows share it. The list
                        // order follows the first row of each kind.
                        if (!ListChkType.Contains(selectKind))
                        {
                            ListChkType.Add(selectKind);
                        }

                        bRes = true;

                        // The check uses the row's key name and the path in the kind's box. A
                        // ticked row whose kind box is empty is checked with an empty path.
                        if (!MethodCommon.IsFirmwareFileCheck(_type, _DeviceTextBox(selectKind).Text))
                        {
                            // Returning here leaves ListChkType holding only the kinds seen so
                            // far. btnUpload_Click then stops without using it.
                            return false;
                        }
                    }
                }

                // The not-selected warning is shown here only when no ticked row was found.
                if (!bRes)
                {
                    SSCommon.MessageWarning(MessageCommon.MsgWarFWVerUpNotSelect);
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged, so the generic handler in btnUpload_Click reports the error.
                throw;
            }
            return bRes;
        }

        /// <summary>
        /// IsFirmwareFile
        /// </summary>
        /// <param name="ListChkType"></param>
        /// <returns></returns>
        private bool IsFirmwareFile(System.Collections.Generic.List<SelectKind> ListChkType)
        {
            try
            {
                // Each distinct kind is checked once, against the firmware name from
                // ConvertDeviceTypeName. The first mismatch stops the check and names the kind by
                // its label.
                foreach (SelectKind select in ListChkType)
                {
                    if (!MethodCommon.IsFirmwareFile(_DeviceTextBox(select).Text, ConvertDeviceTypeName(select)))
                    {
                        // The same message template is used for every kind, with [ReplaceString]
                        // replaced by the kind's label text.
                        SSCommon.MessageError(MessageCommon.MsgErrFWVerUpErrFileIX_MV.Replace("[ReplaceString]", _FirmwareDeviceTypeNameGet(select)));
                        return false;
                    }
                }

                // An empty list passes. btnUpload_Click reaches this call only after at least one
                // ticked row has been found.
                return true;
            }
            catch (Exception ex)
            {
                // Unexpected errors are both logged and shown, and count as a failed check.
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                return false;
            }
        }

        /// <summary>
        /// IsTerminalListCheck
        /// 端末ﾘｽﾄのﾁｪｯｸ
        /// </summary>
        /// <returns></returns>
        private bool IsTerminalListCheck()
        {
            // Returns false when the grid has no data rows.
            bool bRes = false;
            try
            {
                //端末ﾘｽﾄをチェック
                for (int row = gdBase.Rows.Fixed; row < gdBase.Rows.Count; row++)
                {
                    CheckEnum cellChk = gdBase.GetCellCheck(row, gdBase.Cols["CONS_SELECT"].Index);
                    // Same ticked test as IsFirmwareVersionUp. The loop stops at the first match.
                    if (cellChk == CheckEnum.Checked || cellChk == CheckEnum.TSUnchecked)
                    {
                        bRes = true;
                    }

                    if (bRes)
                    {
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // Rethrown unchanged to btnUpload_Click, which shows the generic error.
                throw;
            }
            return bRes;
        }

        /// <summary>
        /// ステータス表示を更新する
        /// </summary>
        /// <param name="row"></param>
        /// <param name="status"></param>
        public void ChangeStatus(int row, string status)
        {
            // Runs on the UI thread, called through Invoke from VersionUpThread and
            // FirmwareExecCallback.
            try
            {
                // A row is overwritten only while it shows the executing or not-executed text, so
                // a finished or failed result is kept. Selecting the cell scrolls the grid to the
                // row being updated.
                if (SSCommon.TryParseString(gdBase.GetData(row, gdBase.Cols["FWMOD_STATUS"].Index)) == SSConstLanguage.LanguageData.StGridExec ||
                    SSCommon.TryParseString(gdBase.GetData(row, gdBase.Cols["FWMOD_STATUS"].Index)) == SSConstLanguage.LanguageData.StGridNotExec)
                {
                    // Writing the cell raises CellChanged, which recolours the cell from the new
                    // text.
                    gdBase.SetData(row, gdBase.Cols["FWMOD_STATUS"].Index, status);
                    CellRange cellRange = gdBase.GetCellRange(row, gdBase.Cols["FWMOD_STATUS"].Index);
                    gdBase.Select(cellRange, true);
                }
            }
            catch (Exception ex)
            {
                // The rethrown exception travels back through Invoke to the calling worker, whose
                // own catch then handles it.
                SSCommon.WriteLog("Exception::ListFirmwareVersionUp::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// VersionUpThread
        /// ﾌｧｰﾑｳｪｱのﾊﾞｰｼﾞｮﾝｱｯﾌﾟの送信
        /// </summary>
        private void VersionUpThread()
        {
            // Runs on its own thread in the older mode. It queues one pool work item per checked
            // row and blocks until every queued terminal number has been removed from
            // eThreadCntList.
            try
            {
                // These locals are reused across iterations. Each queued row gets its own
                // FwUpInfo, so later iterations do not change the values of an item already
                // queued.
                string strType = string.Empty;
                string strTermNo = string.Empty;
                string strFilePath = string.Empty;
                TerminalBaseDataList TermInfo = null;
                string strIPadd = string.Empty;
                // Starts as true. Any failed or skipped terminal sets it to false, and
                // btnUpload_Click picks the final message from it.
                m_Complete = true;

                //スレッドプールはアプリケーション全体で共有して利用するため、他のスレッドへの影響によりスレッド数が変化する可能性があるので、
                //元のスレッド数を保存しておいて、後で元に戻す必要があります。
                int iBakMaxWorkerThreads;
                int iBakMaxPortThreads;
                int iBakMinWorkerThreads;
                int iBakMinPortThreads;

                // The pool limits are read before they are changed, so that they can be put back
                // at the end of the run.
                ThreadPool.GetMaxThreads(out iBakMaxWorkerThreads, out iBakMaxPortThreads);
                ThreadPool.GetMinThreads(out iBakMinWorkerThreads, out iBakMinPortThreads);

                //スレッドの作成は重い処理のため中断要求されたらスレッドが停止するまで待つようにする
                if (SSCommon.ThreadStatus == SSCommon.THREAD_STATUS.RUN)
                {
                    // Any other loop still marked RUN is asked to close. The wait below ends only
                    // once it reports STOP, and only then is RUN set for this run.
                    SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.CLOSE_REQUEST;
                }
                // Polls every 100 ms until the shared status reads STOP, which the finally of a
                // finished run sets.
                while (SSCommon.ThreadStatus != SSCommon.THREAD_STATUS.STOP)
                {
                    Thread.Sleep(100);
                }

                // The list is cleared only after the previous run has stopped. Clearing it earlier
                // would drop entries of transfers that are still in flight.
                eThreadCntList.Clear();
                SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.RUN;

                if (iBakMinWorkerThreads > MainDataList.SupportData.iFirmwareUdThreadMax)
                {
                    // The minimum is lowered only when it is above the configured maximum, because
                    // the pool minimum cannot exceed the maximum set on the next line.
                    ThreadPool.SetMinThreads(MainDataList.SupportData.iFirmwareUdThreadMax, iBakMaxPortThreads);
                }

                // Example: iFirmwareUdThreadMax of 10 allows up to 20 worker threads while the run
                // lasts.
                ThreadPool.SetMaxThreads(MainDataList.SupportData.iFirmwareUdThreadMax * 2, iBakMaxPortThreads);
                //端末Listをﾁｪｯｸ
                for (int row = gdBase.Rows.Fixed; row < gdBase.Rows.Count; row++)
                {
                    // This uses the same ticked test as the validation checks, so TSUnchecked rows
                    // are sent in this mode as well.
                    CheckEnum cellChk = gdBase.GetCellCheck(row, gdBase.Cols["CONS_SELECT"].Index);
                    if (cellChk == CheckEnum.Checked || cellChk == CheckEnum.TSUnchecked)
                    {
                        strTermNo = SSCommon.TryParseString(gdBase.GetData(row, gdBase.Cols["BI_NODE_NO"].Index));

                        //端末情報ﾃｰﾌﾞﾙを検索しIP-Adrsを求める
                        TermInfo = MainDataList.TerminalBaseList[strTermNo];

                        // Any transmission setting other than IPv4 or IPv6 marks the row as failed
                        // and skips it, without changing m_Complete.
                        if (MainDataList.SystemData.Transmission.Equals("IPv4"))
                        {
                            // The address is taken from the terminal data for the current
                            // transmission mode and carried in FwUpInfo.
                            strIPadd = TermInfo.TerminalData["NE_IPV4_SRC_ADDR"];
                        }
                        else if (MainDataList.SystemData.Transmission.Equals("IPv6"))
                        {
                            strIPadd = TermInfo.TerminalData["NE_IPV6_SRC_ADDR"];
                        }
                        else
                        {
                            // The grid belongs to the UI thread, so every status change from this
                            // worker goes through Invoke.
                            Invoke(new ChangeStatusDelegate(ChangeStatus), new object[] { row, SSConstLanguage.LanguageData.StGridFailure });
                            // The reason is logged. m_Complete is not changed, so this row alone
                            // does not switch the final message to partial failure.
                            SSCommon.WriteLog("Error::ListFirmwareVersionUp::" + MethodBase.GetCurrentMethod().Name + ":: Transmission=[" + MainDataList.SystemData.Transmission + "] NG");
                            continue;
                        }

                        //現在送信中に切り替え
                        Invoke(new ChangeStatusDelegate(ChangeStatus), new object[] { row, SSConstLanguage.LanguageData.StGridExec });

                        //端末Listから端末種別を取得
                        strType = (string)gdBase.GetData(row, gdBase.Cols["BI_DEVICE_TYPE"].Index);
                        // The type text is mapped back to its key. strType is then reused to hold
                        // the display name.
                        string _type = SSCommon.GetDicsStringKey(_DeviceTypeIndividualDic, strType);
                        // The display name is what separates the main and sub rows of a two-row
                        // terminal when the file is picked.
                        strType = SSCommon.TryParseString(gdBase.GetData(row, gdBase.Cols["XX_TERM_NM"].Index));
                        // The kind is resolved from the key name and display name, and that kind's
                        // path is taken. An empty box gives FwUpInfo an empty path.
                        strFilePath = _DeviceTextBox(ConvertSelectKind(MainDataList.DeviceTypes[_type].KeyName, strType)).Text;

                        // The row index travels with the work item so that the callback writes its
                        // result to this row.
                        FwUpInfo fwInfo = new FwUpInfo(strTermNo, strFilePath, strIPadd, row);

                        // This throttles the queue. Example: with iFirmwareUdThreadMax of 10, the
                        // loop waits while more than 8 are in flight, so at most 9 term numbers
                        // are listed at once.
                        while (eThreadCntList.Count > MainDataList.SupportData.iFirmwareUdThreadMax - 2)
                        {
                            System.Threading.Thread.Sleep(10);
                        }
                        // A terminal number is listed once per queued row, so it leaves the list
                        // only after each of its rows has finished.
                        lock (m_lockThreadCntObject)
                        {
                            eThreadCntList.Add(strTermNo);
                        }

                        //別のｽﾚｯﾄﾞでﾌｧｰﾑｳｪｱのﾊﾞｰｼﾞｮﾝｱｯﾌﾟ処理を起動
                        ThreadPool.QueueUserWorkItem(new WaitCallback(FirmwareExecCallback), fwInfo);

                    }
                }

                //全ﾀｽｸの終了待ち
                while (eThreadCntList.Count > 0)
                {
                    // Waits for the callbacks, which remove their numbers in their finally blocks.
                    System.Threading.Thread.Sleep(100);
                }

                // The pool limits are restored only when the loop above ends without an exception.
                ThreadPool.SetMaxThreads(iBakMaxWorkerThreads, iBakMaxPortThreads);
                // The minimum and maximum are put back to the values saved before the run.
                ThreadPool.SetMinThreads(iBakMinWorkerThreads, iBakMinPortThreads);

            }
            catch (Exception ex)
            {
                // An exception here is shown from this worker thread. The finally still sets STOP
                // and ends the dialog.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // STOP lets a later run pass its wait loop. ThreadDialogEnd is invoked on the UI
                // thread, and the ShowDialog call in btnUpload_Click returns after the dialog
                // closes.
                SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.STOP;
                Invoke(new SSCommon.ThreadDialogEndDelegate(SSCommon.ThreadDialogEnd), new object[] { m_Thread });
            }
        }
        /// <summary>
        /// Holds one queued transfer for a pool work item. The row is kept so that the status can
        /// be written back to the same grid line.
        /// </summary>
        private class FwUpInfo
        {
            /// <summary>
            /// The terminal number. It is also the entry removed from eThreadCntList when the work
            /// item ends.
            /// </summary>
            public string m_strTermNo;
            /// <summary>
            /// The path copied from the kind's box when the item was queued.
            /// </summary>
            public string m_strFilePath;
            public string m_strIPadd;
            /// <summary>
            /// The grid row that receives this item's status through ChangeStatus.
            /// </summary>
            public int m_Row;

            public FwUpInfo(string strTermNo, string strFilePath, string strIPadd, int iRow)
            {
                m_strTermNo = strTermNo;
                m_strFilePath = strFilePath;
                m_strIPadd = strIPadd;
                m_Row = iRow;
            }
        }
        /// <summary>
        /// FirmwareExecCallback
        /// ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝｱｯﾌﾟ実行
        /// </summary>
        /// <param name="fwparam">Object</param>
        private void FirmwareExecCallback(object fwparam)
        {
            // Runs on a pool thread. When a close has been requested, it skips the transfer but
            // still counts the terminal as incomplete.
            FwUpInfo fwInfo = (FwUpInfo)fwparam;
            // The cast expects the FwUpInfo that VersionUpThread queued.
            try
            {
                if (SSCommon.ThreadStatus != SSCommon.THREAD_STATUS.CLOSE_REQUEST)
                {
                    //指定IPｱﾄﾞﾚｽにﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝｱｯﾌﾟﾌｧｲﾙを送信
                    if (MethodCommon.IsFirmwareExec(fwInfo.m_strTermNo, fwInfo.m_strFilePath, fwInfo.m_strIPadd))
                    {
                        //表示用ﾃｰﾌﾞﾙを送信済に更新
                        Invoke(new ChangeStatusDelegate(ChangeStatus), new object[] { fwInfo.m_Row, SSConstLanguage.LanguageData.StGridFin });
                    }
                    else
                    {
                        //表示用ﾃｰﾌﾞﾙを送信異常に更新
                        Invoke(new ChangeStatusDelegate(ChangeStatus), new object[] { fwInfo.m_Row, SSConstLanguage.LanguageData.StGridFailure });
                        // A failed send writes the failure text to the row and makes the run end
                        // with the partial-failure message.
                        m_Complete = false;
                    }
                }
                else
                {
                    // No status text is written for a skipped terminal, so its row keeps the
                    // executing text set when it was queued.
                    m_Complete = false;
                }
            }
            catch (Exception ex)
            {
                // An exception counts as a failure for the final message and is shown from this
                // pool thread. The row status is left as it was.
                m_Complete = false;
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // The finally always removes the terminal number. The waits in VersionUpThread
                // depend on this to finish.
                lock (m_lockThreadCntObject)
                {
                    if (eThreadCntList.Count > 0 && eThreadCntList.Contains(fwInfo.m_strTermNo))
                    {
                        eThreadCntList.Remove(fwInfo.m_strTermNo);
                    }
                }
            }
        }

        /// <summary>
        /// フォームの表示スクロール位置を0に設定する
        /// </summary>
        public void SetScrollPosition()
        {
            // Public, for the containing form to call. Errors are shown and then rethrown.
            try
            {
                // The form is scrolled back to the top, and the title takes focus so that no grid
                // cell stays selected.
                AutoScrollPosition = new System.Drawing.Point(0, 0);
                lblMainTitle.Focus();
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// デバイスタイプ名から<see cref="SelectKind"/>を取得する。
        /// </summary>
        /// <param name="deviceTypeName"></param>
        /// <param name="termName"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentOutOfRangeException"></exception>
        private SelectKind ConvertSelectKind(string deviceTypeName, string termName)
        {
            // Maps a type key name to a firmware selector. IXG-DM7 is split by whether the display
            // name contains the main suffix, and any other name goes to the sub kind. Unlisted
            // names throw ArgumentOutOfRangeException.
            switch (deviceTypeName)
            {
                // The case labels are KeyName values of the device types, the same strings
                // ConvertDeviceTypeName maps each kind back to.
                case "IXG-2C7":
                    return SelectKind.IXG_2C7;

                case "IXG-DM7":
                    return termName.Contains(SSConstLanguage.LanguageData.Get("DTL_CMN_DEVICE_TYPE_NAME_PREFIX_MAIN")) ? SelectKind.IXG_DM7M : SelectKind.IXG_DM7S;

                case "IXG-MK":
                    return SelectKind.IXG_MK;

                case "IXGW-GW":
                    return SelectKind.IXG_GW;

                case "IXGW-LC":
                    return SelectKind.IXG_LC;

                case "IX-MV7":
                    return SelectKind.MV7;

                case "IX-DV":
                    return SelectKind.DV;

                case "IX-DVM":
                    return SelectKind.DVM;

                case "IX-SS":
                    return SelectKind.SS;

                case "IX-DA":
                    return SelectKind.DA;

                case "IX-DB":
                    return SelectKind.DB;

                case "IX-BA":
                    return SelectKind.BA;

                case "IX-BB":
                    return SelectKind.BB;

                case "IX-EA":
                    return SelectKind.EA;

                case "IX-FA":
                    return SelectKind.FA;

                case "IX-RS":
                    return SelectKind.RS;

                case "IX-SS-2G":
                    return SelectKind.SS2G;

                case "IX-SPMIC":
                    return SelectKind.SPMIC;

                case "IXW-MA":
                    return SelectKind.WMA;

                default:
                    throw new ArgumentOutOfRangeException(nameof(deviceTypeName), deviceTypeName);
            }
        }

        /// <summary>
        /// Returns the firmware name that IsFirmwareFile checks the chosen file against. IXG_DM7S
        /// uses a fixed name. The other kinds are looked up through their type key.
        /// </summary>
        private string ConvertDeviceTypeName(SelectKind selectKind)
        {
            if (selectKind == SelectKind.IXG_DM7S)
            {
                //ファームウェアファイルは"IXG-DM7S"ではなく"IXG-DMS"
                return "IXG-DMS";
            }
            string deviceTypeName;
            switch (selectKind)
            {
                case SelectKind.IXG_2C7:
                    deviceTypeName = "IXG-2C7";
                    break;
                case SelectKind.IXG_DM7M:
                    deviceTypeName = "IXG-DM7";
                    break;
                case SelectKind.IXG_MK:
                    deviceTypeName = "IXG-MK";
                    break;
                case SelectKind.IXG_GW:
                    deviceTypeName = "IXGW-GW";
                    break;
                case SelectKind.IXG_LC:
                    deviceTypeName = "IXGW-LC";
                    break;
                case SelectKind.MV7:
                    deviceTypeName = "IX-MV7";
                    break;
                case SelectKind.DV:
                    deviceTypeName = "IX-DV";
                    break;
                case SelectKind.DVM:
                    deviceTypeName = "IX-DVM";
                    break;
                case SelectKind.SS:
                    deviceTypeName = "IX-SS";
                    break;
                case SelectKind.DA:
                    deviceTypeName = "IX-DA";
                    break;
                case SelectKind.DB:
                    deviceTypeName = "IX-DB";
                    break;
                case SelectKind.BA:
                    deviceTypeName = "IX-BA";
                    break;
                case SelectKind.BB:
                    deviceTypeName = "IX-BB";
                    break;
                case SelectKind.EA:
                    deviceTypeName = "IX-EA";
                    break;
                case SelectKind.FA:
                    deviceTypeName = "IX-FA";
                    break;
                case SelectKind.RS:
                    deviceTypeName = "IX-RS";
                    break;
                case SelectKind.SS2G:
                    deviceTypeName = "IX-SS-2G";
                    break;
                case SelectKind.SPMIC:
                    deviceTypeName = "IX-SPMIC";
                    break;
                case SelectKind.WMA:
                    deviceTypeName = "IXW-MA";
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(selectKind), Convert.ToString(selectKind));
            }
            // The key name is turned into the DeviceTypes key, and that entry's FirmWareName is
            // returned. For IXG_DM7M this is the IXG-DM7 entry's name.
            string typeString = SSCommon.GetKeyNo(deviceTypeName);
            return MainDataList.DeviceTypes[typeString].FirmWareName;
        }

        /// <summary>
        /// Returns the path text box for a kind. An unlisted kind throws, so a new SelectKind needs
        /// a case here, in _FirmwareDeviceTypeNameGet and in ConvertDeviceTypeName.
        /// </summary>
        private System.Windows.Forms.TextBox _DeviceTextBox(SelectKind selectKind)
        {
            // Returns the control, not its text, so each caller reads the path at the moment of
            // the call.
            switch (selectKind)
            {
                case SelectKind.IXG_2C7:
                    return txtReference2C7;
                case SelectKind.IXG_DM7M:
                    return txtReferenceDM7M;
                case SelectKind.IXG_DM7S:
                    return txtReferenceDM7S;
                case SelectKind.IXG_MK:
                    return txtReferenceMK;
                case SelectKind.IXG_GW:
                    return txtReferenceGW;
                case SelectKind.IXG_LC:
                    return txtReferenceLC;
                case SelectKind.MV7:
                    return txtReferenceMV7;
                case SelectKind.DV:
                    return txtReferenceDV;
                case SelectKind.DVM:
                    return txtReferenceDVM;
                case SelectKind.SS:
                    return txtReferenceSS;
                case SelectKind.DA:
                    return txtReferenceDA;
                case SelectKind.BA:
                    return txtReferenceBA;
                case SelectKind.DB:
                    return txtReferenceDB;
                case SelectKind.BB:
                    return txtReferenceBB;
                case SelectKind.EA:
                    return txtReferenceEA;
                case SelectKind.FA:
                    return txtReferenceFA;
                case SelectKind.RS:
                    return txtReferenceRS;
                case SelectKind.SS2G:
                    return txtReferenceSS2G;
                case SelectKind.SPMIC:
                    return txtReferenceSPMIC;
                case SelectKind.WMA:
                    return txtReferenceWMA;
                default:
                    throw new ArgumentOutOfRangeException(nameof(selectKind), Convert.ToString(selectKind));
            }
        }

        /// <summary>
        /// Returns the kind label's current text. The two DM7 entries therefore include the main or
        /// sub suffix set in InitializeFontAndLabelText.
        /// </summary>
        private string _FirmwareDeviceTypeNameGet(SelectKind selectKind)
        {
            switch (selectKind)
            {
                case SelectKind.IXG_2C7:
                    return lblKind2C7.Text;
                case SelectKind.IXG_DM7M:
                    return lblKindDM7M.Text;
                case SelectKind.IXG_DM7S:
                    return lblKindDM7S.Text;
                case SelectKind.IXG_MK:
                    return lblKindMK.Text;
                case SelectKind.IXG_GW:
                    return lblKindGW.Text;
                case SelectKind.IXG_LC:
                    return lblKindLC.Text;
                case SelectKind.MV7:
                    return lblKindMV7.Text;
                case SelectKind.DV:
                    return lblKindDV.Text;
                case SelectKind.DVM:
                    return lblKindDVM.Text;
                case SelectKind.SS:
                    return lblKindSS.Text;
                case SelectKind.DA:
                    return lblKindDA.Text;
                case SelectKind.BA:
                    return lblKindBA.Text;
                case SelectKind.DB:
                    return lblKindDB.Text;
                case SelectKind.BB:
                    return lblKindBB.Text;
                case SelectKind.EA:
                    return lblKindEA.Text;
                case SelectKind.FA:
                    return lblKindFA.Text;
                case SelectKind.RS:
                    return lblKindRS.Text;
                case SelectKind.SS2G:
                    return lblKindSS2G.Text;
                case SelectKind.SPMIC:
                    return lblKindSPMIC.Text;
                case SelectKind.WMA:
                    return lblKindWMA.Text;
                default:
                    throw new ArgumentOutOfRangeException(nameof(selectKind), Convert.ToString(selectKind));
            }
        }

        /// <summary>
        /// Builds one UpdateTerm per Checked row, in grid order. The remote address is parsed from
        /// the IPv4 or IPv6 source address, depending on communicationMethod.
        /// </summary>
        private List<UpdateTerm> GetUpdateTerms(AddressFamily communicationMethod)
        {
            string selectedDeviceType;
            // Stays empty when no row is fully Checked.
            List<UpdateTerm> results = new List<UpdateTerm> { };
            for (int row = gdBase.Rows.Fixed; row < gdBase.Rows.Count; row++)
            {
                CheckEnum cellChk = gdBase.GetCellCheck(row, gdBase.Cols["CONS_SELECT"].Index);
                // Unlike the validation checks and the older mode, TSUnchecked rows are not taken
                // here.
                if (cellChk == CheckEnum.Checked)
                {
                    string termNo = SSCommon.TryParseString(gdBase.GetData(row, gdBase.Cols["BI_NODE_NO"].Index));
                    // The terminal is found by its number in TerminalBaseList. The indexer throws
                    // for a number that is absent.
                    var termData = MainDataList.TerminalBaseList[termNo].TerminalData;
                    selectedDeviceType = MainDataList.DeviceTypes[termData["BI_DEVICE_TYPE"]].KeyName;
                    // BI_DEVICE_TYPE must be an integer string, otherwise int.Parse throws.
                    var deviceType = (EDeviceKbn)int.Parse(termData["BI_DEVICE_TYPE"]);
                    IPAddress remoteHost;
                    if (communicationMethod == AddressFamily.InterNetwork)
                    {
                        // IPAddress.Parse throws on an empty or malformed address. That ends in
                        // the generic error of btnUpload_Click.
                        remoteHost = IPAddress.Parse(termData["NE_IPV4_SRC_ADDR"]);
                    }
                    else
                    {
                        remoteHost = IPAddress.Parse(termData["NE_IPV6_SRC_ADDR"]);
                    }
                    // Two id and password pairs are taken for each terminal and passed on to both
                    // the multicast and the SFTP update.
                    MainDataList.TerminalBaseList[termNo].GetCommunicationIdPassword(out string id,
                                                                                     out string password,
                                                                                     out string id2,
                                                                                     out string password2);

                    // The kind is taken from the row, not the terminal, so the two rows of one
                    // terminal yield separate entries for the main and sub files.
                    SelectKind kind = GetSelectKindFromGridIndex(row);
                    // Entries follow grid order, so a two-row terminal yields its main entry
                    // before its sub entry.
                    results.Add(new UpdateTerm(termNo, remoteHost, id, password, id2, password2, deviceType, kind));
                }
            }

            return results;
        }

        /// <summary>
        /// Resolves a row's kind from its individual type text and display name. It throws if the
        /// text is not in _DeviceTypeIndividualDic or the type is unlisted.
        /// </summary>
        private SelectKind GetSelectKindFromGridIndex(int index)
        {
            // The cast expects string content in the type cell. InitializeGrid writes the
            // individual name there.
            string _type = (string)gdBase.GetData(index, gdBase.Cols["BI_DEVICE_TYPE"].Index);
            string deviceType = SSCommon.GetDicsStringKey(_DeviceTypeIndividualDic, _type);
            _type = MainDataList.DeviceTypes[deviceType].KeyName;
            // The display name is passed as well, because only it separates the two kinds of a
            // two-row terminal.
            SelectKind selectKind = ConvertSelectKind(_type, SSCommon.TryParseString(gdBase.GetData(index, gdBase.Cols["XX_TERM_NM"].Index)));
            return selectKind;
        }

        /// <summary>
        /// One grid row from a database record. A two-row terminal has two of these with the same
        /// TERM_NO_CD.
        /// </summary>
        private class ListItem
        {
            public string TOU_NO_CD { get; }
            public string ROOM_NO_CD { get; }
            public string DISP_TERM_NM { get; }
            public int DEVICE_TYPE_KB { get; }
            public string TERM_NO_CD { get; }

            /// <summary>
            /// The default empty suffix leaves the name unchanged for a single-row terminal.
            /// </summary>
            public ListItem(TermTouRoom termTouRoom, string addTermNm = "")
            {
                TOU_NO_CD = termTouRoom.TOU_NO_CD;
                ROOM_NO_CD = termTouRoom.ROOM_NO_CD;
                // The suffix is appended to the displayed name, and the kind of the row is later
                // derived from that name.
                DISP_TERM_NM = termTouRoom.Term.TERM_NM + addTermNm;
                // The device type is kept as an int. InitializeGrid converts it to a string to
                // look up DeviceTypes.
                DEVICE_TYPE_KB = termTouRoom.Term.TERM_KBN;
                TERM_NO_CD = termTouRoom.Term.TERM_NO_CD;
            }
        }

        /// <summary>
        /// One selected row's update target. The second id and password pair is carried alongside
        /// the first.
        /// </summary>
        private class UpdateTerm
        {
            /// <summary>
            /// All values are fixed at construction, and the class exposes getters only.
            /// </summary>
            public UpdateTerm(string termNo, IPAddress ipAddress, string id, string password, string id2, string password2, EDeviceKbn deviceType, SelectKind kind)
            {
                TermNo = termNo;
                RemoteHost = ipAddress;
                Id = id;
                Password = password;
                Id2 = id2;
                Password2 = password2;
                DeviceType = deviceType;
                SelectedKind = kind;
            }

            public string TermNo { get; }
            public IPAddress RemoteHost { get; }
            public string Id { get; }
            public string Password { get; }
            public string Id2 { get; }
            public string Password2 { get; }
            public EDeviceKbn DeviceType { get; }
            /// <summary>
            /// This is the kind of the grid row, not of the terminal. It is what tells the main and
            /// sub entries of one terminal apart.
            /// </summary>
            public SelectKind SelectedKind { get; }
        }

        /// <summary>
        /// Estimates the minutes for sending one file by multicast to termCount terminals in groups
        /// of concurrency. The result is rounded up to whole minutes.
        /// </summary>
        private double CalcMCastFWUpdateMinute(long fwFileSize, int termCount, int concurrency)
        {
            // fwFileSize * 8 / 1000 / 1000 is evaluated in long arithmetic and truncates before
            // the division by 3.37. Example: 1,234,567 bytes gives 9,876,536 / 1000 / 1000 = 9.
            // Example with 50,000,000 bytes, 10 terminals and concurrency 4: 400 / 3.37 = 118.69,
            // plus Math.Ceiling(10 / 4.0) * 100 = 300, gives 418.69, / 60 = 6.98, rounded up to 7.
            return Math.Ceiling((fwFileSize * 8 / 1000 / 1000 / 3.37 + Math.Ceiling((double)termCount / concurrency) * 100) / 60);
        }

        /// <summary>
        /// Estimates the minutes for transferring each selected kind's file to its terminals one by
        /// one. The result is rounded up to whole minutes. termCount and fwFileSize must hold the
        /// same keys, because every kind in termCount is looked up in fwFileSize.
        /// </summary>
        private double CalcUCastFWUpdateMinute(Dictionary<SelectKind, long> fwFileSize, Dictionary<SelectKind, int> termCount, int concurrency)
        {
            // Sums bytes and terminals over every kind except an IXG_DM7S that is costed on its
            // own.
            long totalFileSize = 0;
            long totalTermCount = 0;
            double dm7sMinute = 0;

            // Example: a single two-row terminal gives termCount IXG_DM7M = 1 and IXG_DM7S = 1.
            // Count is 2, so the sub CPU takes the separate branch and the main CPU the shared
            // average.
            foreach (var termNumber in termCount)
            {
                // If IXG_DM7S is the only kind in termCount, this branch is skipped and its
                // terminals go into the shared average like any other kind.
                if (termNumber.Key == SelectKind.IXG_DM7S && termCount.Count > 1)
                {
                    // When IXG_DM7S is selected together with at least one other kind, its time is
                    // computed on its own and added to the result. The divisor here is always
                    // 1.71, and the Math.Ceiling(1f / concurrency) term is 1 for any concurrency
                    // of 1 or more, so it always adds 100. Example: 2 terminals with an 8,000,000
                    // byte file give 2 * 8,000,000 * 8 / 1000 / 1000 = 128 in long arithmetic, 128
                    // / 1.71 = 74.85, plus 100 = 174.85, / 60 = 2.91, rounded up to 3 minutes.
                    dm7sMinute = Math.Ceiling((termNumber.Value * fwFileSize[termNumber.Key] * 8 / 1000 / 1000 / Math.Min(1.71, 60) + Math.Ceiling(1f / concurrency) * 100) / 60);
                }
                else
                {
                    // Adds count times file size in long arithmetic. Example: 3 MV7 terminals with
                    // 20,000,000 bytes add 60,000,000.
                    totalFileSize += termNumber.Value * fwFileSize[termNumber.Key];
                    // The terminal count also feeds the Math.Min divisor and the concurrency
                    // rounds below.
                    totalTermCount += termNumber.Value;
                }
            }

            // The average is weighted by terminal count, because each kind adds count times file
            // size. Example: MV7 with 3 terminals and 20,000,000 bytes plus DV with 1 terminal and
            // 10,000,000 bytes gives 70,000,000 / 4 = 17,500,000 bytes.
            double avgFileSize = (double)totalFileSize / totalTermCount;
            // The file size is converted from bytes to bits over 1000 * 1000. This is double
            // arithmetic, so nothing is truncated here, unlike the long arithmetic in
            // CalcMCastFWUpdateMinute. Example: 17,500,000 bytes gives 140.
            avgFileSize = avgFileSize * 8 / 1000 / 1000;
            // The divisor is 1.71 up to 35 terminals. From 36 terminals on, 60 / totalTermCount is
            // smaller (60 / 36 = 1.667), so the estimate grows faster. Continuing the example with
            // concurrency 4: 140 / 1.71 = 81.87, plus Math.Ceiling(4 / 4) * 100 = 100, gives
            // 181.87, / 60 = 3.03, rounded up to 4 minutes.
            return dm7sMinute + Math.Ceiling((avgFileSize / Math.Min(1.71, 60d / totalTermCount) + Math.Ceiling((double)totalTermCount / concurrency) * 100) / 60);
        }

        /// <summary>
        /// Disposes the designer container when disposing is true. The base class then releases the
        /// form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. InitializeFontAndLabelText and InitializeGrid overwrite most of its
        /// fonts and texts, and the grid's two fixed rows become one.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListFirmwareVersionUp));
            rctTitle = new RectangleShape();
            shcTitle = new ShapeContainer();
            lblMainTitle = new Label();
            lblUpdateSelect = new Label();
            lblTerList = new Label();
            btnUpload = new IxButton();
            cmbDeviceType = new BaseComboBoxNoEdit();
            lblKindSelect = new Label();
            btnAllSelect = new IxButton();
            btnAllRelease = new IxButton();
            lblFileSelect = new Label();
            gdBase = new BaseGrid();
            lblFirmVersionNotes = new Label();
            lblFirmVersionUpdateNotes = new Label();
            grpFileList = new GroupBox();
            pnlFileList = new Panel();
            btnReferenceBB = new IxButton();
            txtReferenceBB = new BaseTextBoxNoEdit();
            lblKindBB = new Label();
            btnReferenceDB = new IxButton();
            txtReferenceDB = new BaseTextBoxNoEdit();
            lblKindDB = new Label();
            lblKindDVM = new Label();
            txtReferenceDVM = new BaseTextBoxNoEdit();
            btnReferenceDVM = new IxButton();
            btnReferenceWMA = new IxButton();
            txtReferenceWMA = new BaseTextBoxNoEdit();
            lblKindWMA = new Label();
            btnReferenceSPMIC = new IxButton();
            txtReferenceSPMIC = new BaseTextBoxNoEdit();
            lblKindSPMIC = new Label();
            btnReferenceSS2G = new IxButton();
            txtReferenceSS2G = new BaseTextBoxNoEdit();
            lblKindSS2G = new Label();
            btnReferenceRS = new IxButton();
            txtReferenceRS = new BaseTextBoxNoEdit();
            lblKindRS = new Label();
            btnReferenceLC = new IxButton();
            txtReferenceLC = new BaseTextBoxNoEdit();
            lblKindLC = new Label();
            btnReferenceGW = new IxButton();
            txtReferenceGW = new BaseTextBoxNoEdit();
            lblKindGW = new Label();
            btnReferenceMK = new IxButton();
            txtReferenceMK = new BaseTextBoxNoEdit();
            lblKindMK = new Label();
            btnReferenceDM7S = new IxButton();
            txtReferenceDM7S = new BaseTextBoxNoEdit();
            lblKindDM7S = new Label();
            btnReferenceDM7M = new IxButton();
            txtReferenceDM7M = new BaseTextBoxNoEdit();
            lblKindDM7M = new Label();
            btnReference2C7 = new IxButton();
            txtReference2C7 = new BaseTextBoxNoEdit();
            lblKind2C7 = new Label();
            lblKindFA = new Label();
            txtReferenceFA = new BaseTextBoxNoEdit();
            btnReferenceFA = new IxButton();
            lblKindEA = new Label();
            txtReferenceEA = new BaseTextBoxNoEdit();
            btnReferenceEA = new IxButton();
            lblKindDV = new Label();
            lblKindSS = new Label();
            txtReferenceSS = new BaseTextBoxNoEdit();
            btnReferenceSS = new IxButton();
            txtReferenceDV = new BaseTextBoxNoEdit();
            btnReferenceDV = new IxButton();
            lblKindMV7 = new Label();
            txtReferenceMV7 = new BaseTextBoxNoEdit();
            btnReferenceMV7 = new IxButton();
            lblKindDA = new Label();
            lblKindBA = new Label();
            txtReferenceBA = new BaseTextBoxNoEdit();
            btnReferenceBA = new IxButton();
            txtReferenceDA = new BaseTextBoxNoEdit();
            btnReferenceDA = new IxButton();
            ((System.ComponentModel.ISupportInitialize)gdBase).BeginInit();
            grpFileList.SuspendLayout();
            pnlFileList.SuspendLayout();
            this.SuspendLayout();
            // 
            // rctTitle
            // 
            rctTitle.BorderColor = Color.DarkOrange;
            rctTitle.BorderWidth = 2;
            rctTitle.Location = new Point(14, 16);
            rctTitle.Name = "Rect2";
            rctTitle.Size = new Size(902, 45);
            // 
            // shcTitle
            // 
            shcTitle.Location = new Point(0, 0);
            shcTitle.Margin = new Padding(0);
            shcTitle.Name = "shcTitle";
            shcTitle.Shapes.AddRange(new Shape[] { rctTitle });
            shcTitle.Size = new Size(950, 884);
            shcTitle.TabIndex = 0;
            shcTitle.TabStop = false;
            // 
            // lblMainTitle
            // 
            lblMainTitle.Font = new Font("MS UI Gothic", 14.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)128);
            lblMainTitle.Location = new Point(15, 17);
            lblMainTitle.Name = "lblMainTitle";
            lblMainTitle.Size = new Size(898, 43);
            lblMainTitle.TabIndex = 1;
            lblMainTitle.Text = "ﾌｧｰﾑｳｪｱのﾊﾞｰｼﾞｮﾝｱｯﾌﾟ";
            lblMainTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblUpdateSelect
            // 
            lblUpdateSelect.AutoSize = true;
            lblUpdateSelect.Font = new Font("MS UI Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)128);
            lblUpdateSelect.Location = new Point(12, 546);
            lblUpdateSelect.Name = "lblUpdateSelect";
            lblUpdateSelect.Size = new Size(196, 12);
            lblUpdateSelect.TabIndex = 59;
            lblUpdateSelect.Text = "以下の全端末のﾌｧｰﾑｳｪｱを更新します";
            // 
            // lblTerList
            // 
            lblTerList.BackColor = Color.AliceBlue;
            lblTerList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lblTerList.Font = new Font("MS UI Gothic", 11.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)128);
            lblTerList.Location = new Point(12, 568);
            lblTerList.Name = "lblTerList";
            lblTerList.Size = new Size(892, 20);
            lblTerList.TabIndex = 60;
            lblTerList.Text = "端末List";
            lblTerList.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnUpload
            // 
            btnUpload.BackColor = Color.Transparent;
            btnUpload.Location = new Point(761, 841);
            btnUpload.Name = "btnUpload";
            btnUpload.Size = new Size(156, 40);
            btnUpload.TabIndex = 67;
            btnUpload.Text = "更新";
            btnUpload.UseVisualStyleBackColor = false;
            // 
            // cmbDeviceType
            // 
            cmbDeviceType.DrawMode = DrawMode.OwnerDrawFixed;
            cmbDeviceType.FormattingEnabled = true;
            cmbDeviceType.KeyName = "";
            cmbDeviceType.Location = new Point(11, 808);
            cmbDeviceType.Name = "cmbDeviceType";
            cmbDeviceType.Size = new Size(216, 20);
            cmbDeviceType.TabIndex = 64;
            // 
            // lblKindSelect
            // 
            lblKindSelect.AutoSize = true;
            lblKindSelect.Location = new Point(12, 788);
            lblKindSelect.Name = "lblKindSelect";
            lblKindSelect.Size = new Size(180, 12);
            lblKindSelect.TabIndex = 63;
            lblKindSelect.Text = "一括選択する機種を選択してください";
            // 
            // btnAllSelect
            // 
            btnAllSelect.BackColor = Color.Transparent;
            btnAllSelect.Location = new Point(228, 807);
            btnAllSelect.Name = "btnAllSelect";
            btnAllSelect.Size = new Size(163, 25);
            btnAllSelect.TabIndex = 65;
            btnAllSelect.Text = "一括選択";
            btnAllSelect.UseVisualStyleBackColor = false;
            // 
            // btnAllRelease
            // 
            btnAllRelease.BackColor = Color.Transparent;
            btnAllRelease.Location = new Point(391, 807);
            btnAllRelease.Name = "btnAllRelease";
            btnAllRelease.Size = new Size(163, 25);
            btnAllRelease.TabIndex = 66;
            btnAllRelease.Text = "一括解除";
            btnAllRelease.UseVisualStyleBackColor = false;
            // 
            // lblFileSelect
            // 
            lblFileSelect.AutoSize = true;
            lblFileSelect.Font = new Font("MS UI Gothic", 9f);
            lblFileSelect.Location = new Point(11, 161);
            lblFileSelect.Name = "lblFileSelect";
            lblFileSelect.Size = new Size(181, 12);
            lblFileSelect.TabIndex = 4;
            lblFileSelect.Text = "ﾊﾞｰｼﾞｮﾝｱｯﾌﾟﾌｧｲﾙを選択してください";
            // 
            // gdBase
            // 
            gdBase.AllowDragging = AllowDraggingEnum.None;
            gdBase.AllowFiltering = true;
            gdBase.AllowMerging = AllowMergingEnum.Custom;
            gdBase.AutoClipboard = true;
            gdBase.ClipboardCopyWithHide = false;
            gdBase.ClipboardCopyWithZeroWidth = true;
            gdBase.ColumnInfo = "0,0,0,0,0,90,Columns:";
            gdBase.DrawMode = DrawModeEnum.OwnerDraw;
            gdBase.ExcelLikeCursorJump = true;
            gdBase.Font = new Font("MS UI Gothic", 9f);
            gdBase.KeyActionTab = KeyActionEnum.MoveAcrossOut;
            gdBase.Location = new Point(12, 588);
            gdBase.Name = "gdBase";
            gdBase.NullEmptyString = ";";
            gdBase.Rows.Count = 2;
            gdBase.Rows.DefaultSize = 18;
            gdBase.Rows.Fixed = 2;
            gdBase.ScrollBars = ScrollBars.Vertical;
            gdBase.ScrollOptions = ScrollFlags.DelayedScroll;
            gdBase.Size = new Size(912, 186);
            gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            gdBase.TabIndex = 62;
            // 
            // lblFirmVersionNotes
            // 
            lblFirmVersionNotes.AutoSize = true;
            lblFirmVersionNotes.Location = new Point(11, 116);
            lblFirmVersionNotes.Name = "lblFirmVersionNotes";
            lblFirmVersionNotes.Size = new Size(425, 12);
            lblFirmVersionNotes.TabIndex = 3;
            lblFirmVersionNotes.Text = "端末のﾌｧｰﾑｳｪｱのﾊﾞｰｼﾞｮﾝは、ﾂｰﾙ(T)-端末検索を実行すると表示することができます。";
            // 
            // lblFirmVersionUpdateNotes
            // 
            lblFirmVersionUpdateNotes.Location = new Point(11, 74);
            lblFirmVersionUpdateNotes.Name = "lblFirmVersionUpdateNotes";
            lblFirmVersionUpdateNotes.Size = new Size(906, 32);
            lblFirmVersionUpdateNotes.TabIndex = 2;
            lblFirmVersionUpdateNotes.Text = "ファームウェアのバージョンが1.02以前のIXG-2C7(-*)、IXG-DM7(-*)、およびIXGW-(T)GWのファームウェアを更新する前に、端末からログを取得してください。ログは「設定取得・反映(S)」-「端末からログを取得する」にて取得することができます。";
            // 
            // grpFileList
            // 
            grpFileList.Controls.Add(pnlFileList);
            grpFileList.Location = new Point(12, 176);
            grpFileList.Name = "grpFileList";
            grpFileList.Size = new Size(912, 357);
            grpFileList.TabIndex = 74;
            grpFileList.TabStop = false;
            // 
            // pnlFileList
            // 
            pnlFileList.AutoScroll = true;
            pnlFileList.Controls.Add(btnReferenceBB);
            pnlFileList.Controls.Add(txtReferenceBB);
            pnlFileList.Controls.Add(lblKindBB);
            pnlFileList.Controls.Add(btnReferenceDB);
            pnlFileList.Controls.Add(txtReferenceDB);
            pnlFileList.Controls.Add(lblKindDB);
            pnlFileList.Controls.Add(lblKindDVM);
            pnlFileList.Controls.Add(txtReferenceDVM);
            pnlFileList.Controls.Add(btnReferenceDVM);
            pnlFileList.Controls.Add(btnReferenceWMA);
            pnlFileList.Controls.Add(txtReferenceWMA);
            pnlFileList.Controls.Add(lblKindWMA);
            pnlFileList.Controls.Add(btnReferenceSPMIC);
            pnlFileList.Controls.Add(txtReferenceSPMIC);
            pnlFileList.Controls.Add(lblKindSPMIC);
            pnlFileList.Controls.Add(btnReferenceSS2G);
            pnlFileList.Controls.Add(txtReferenceSS2G);
            pnlFileList.Controls.Add(lblKindSS2G);
            pnlFileList.Controls.Add(btnReferenceRS);
            pnlFileList.Controls.Add(txtReferenceRS);
            pnlFileList.Controls.Add(lblKindRS);
            pnlFileList.Controls.Add(btnReferenceLC);
            pnlFileList.Controls.Add(txtReferenceLC);
            pnlFileList.Controls.Add(lblKindLC);
            pnlFileList.Controls.Add(btnReferenceGW);
            pnlFileList.Controls.Add(txtReferenceGW);
            pnlFileList.Controls.Add(lblKindGW);
            pnlFileList.Controls.Add(btnReferenceMK);
            pnlFileList.Controls.Add(txtReferenceMK);
            pnlFileList.Controls.Add(lblKindMK);
            pnlFileList.Controls.Add(btnReferenceDM7S);
            pnlFileList.Controls.Add(txtReferenceDM7S);
            pnlFileList.Controls.Add(lblKindDM7S);
            pnlFileList.Controls.Add(btnReferenceDM7M);
            pnlFileList.Controls.Add(txtReferenceDM7M);
            pnlFileList.Controls.Add(lblKindDM7M);
            pnlFileList.Controls.Add(btnReference2C7);
            pnlFileList.Controls.Add(txtReference2C7);
            pnlFileList.Controls.Add(lblKind2C7);
            pnlFileList.Controls.Add(lblKindFA);
            pnlFileList.Controls.Add(txtReferenceFA);
            pnlFileList.Controls.Add(btnReferenceFA);
            pnlFileList.Controls.Add(lblKindEA);
            pnlFileList.Controls.Add(txtReferenceEA);
            pnlFileList.Controls.Add(btnReferenceEA);
            pnlFileList.Controls.Add(lblKindDV);
            pnlFileList.Controls.Add(lblKindSS);
            pnlFileList.Controls.Add(txtReferenceSS);
            pnlFileList.Controls.Add(btnReferenceSS);
            pnlFileList.Controls.Add(txtReferenceDV);
            pnlFileList.Controls.Add(btnReferenceDV);
            pnlFileList.Controls.Add(lblKindMV7);
            pnlFileList.Controls.Add(txtReferenceMV7);
            pnlFileList.Controls.Add(btnReferenceMV7);
            pnlFileList.Controls.Add(lblKindDA);
            pnlFileList.Controls.Add(lblKindBA);
            pnlFileList.Controls.Add(txtReferenceBA);
            pnlFileList.Controls.Add(btnReferenceBA);
            pnlFileList.Controls.Add(txtReferenceDA);
            pnlFileList.Controls.Add(btnReferenceDA);
            pnlFileList.Location = new Point(6, 10);
            pnlFileList.Name = "pnlFileList";
            pnlFileList.Size = new Size(900, 341);
            pnlFileList.TabIndex = 1;
            // 
            // btnReferenceBB
            // 
            btnReferenceBB.BackColor = Color.Transparent;
            btnReferenceBB.Location = new Point(791, 542);
            btnReferenceBB.Name = "btnReferenceBB";
            btnReferenceBB.Size = new Size(75, 23);
            btnReferenceBB.TabIndex = 133;
            btnReferenceBB.Tag = "";
            btnReferenceBB.Text = "参照";
            btnReferenceBB.UseVisualStyleBackColor = false;
            // 
            // txtReferenceBB
            // 
            txtReferenceBB.InputMask = "";
            txtReferenceBB.KeyName = "";
            txtReferenceBB.Language = null;
            txtReferenceBB.Location = new Point(185, 542);
            txtReferenceBB.Name = "txtReferenceBB";
            txtReferenceBB.ReadOnly = true;
            txtReferenceBB.Size = new Size(598, 19);
            txtReferenceBB.TabIndex = 132;
            // 
            // lblKindBB
            // 
            lblKindBB.AutoSize = true;
            lblKindBB.Location = new Point(19, 542);
            lblKindBB.Name = "lblKindBB";
            lblKindBB.Size = new Size(37, 12);
            lblKindBB.TabIndex = 131;
            lblKindBB.Text = "IX-BB";
            // 
            // btnReferenceDB
            // 
            btnReferenceDB.BackColor = Color.Transparent;
            btnReferenceDB.Location = new Point(791, 514);
            btnReferenceDB.Name = "btnReferenceDB";
            btnReferenceDB.Size = new Size(75, 23);
            btnReferenceDB.TabIndex = 130;
            btnReferenceDB.Tag = "";
            btnReferenceDB.Text = "参照";
            btnReferenceDB.UseVisualStyleBackColor = false;
            // 
            // txtReferenceDB
            // 
            txtReferenceDB.InputMask = "";
            txtReferenceDB.KeyName = "";
            txtReferenceDB.Language = null;
            txtReferenceDB.Location = new Point(185, 514);
            txtReferenceDB.Name = "txtReferenceDB";
            txtReferenceDB.ReadOnly = true;
            txtReferenceDB.Size = new Size(598, 19);
            txtReferenceDB.TabIndex = 129;
            // 
            // lblKindDB
            // 
            lblKindDB.AutoSize = true;
            lblKindDB.Location = new Point(19, 514);
            lblKindDB.Name = "lblKindDB";
            lblKindDB.Size = new Size(37, 12);
            lblKindDB.TabIndex = 128;
            lblKindDB.Text = "IX-DB";
            // 
            // lblKindDVM
            // 
            lblKindDVM.AutoSize = true;
            lblKindDVM.Location = new Point(19, 236);
            lblKindDVM.Name = "lblKindDVM";
            lblKindDVM.Size = new Size(46, 12);
            lblKindDVM.TabIndex = 98;
            lblKindDVM.Text = "IX-DVM";
            // 
            // txtReferenceDVM
            // 
            txtReferenceDVM.InputMask = "";
            txtReferenceDVM.KeyName = "";
            txtReferenceDVM.Language = null;
            txtReferenceDVM.Location = new Point(185, 236);
            txtReferenceDVM.Name = "txtReferenceDVM";
            txtReferenceDVM.ReadOnly = true;
            txtReferenceDVM.Size = new Size(598, 19);
            txtReferenceDVM.TabIndex = 99;
            // 
            // btnReferenceDVM
            // 
            btnReferenceDVM.BackColor = Color.Transparent;
            btnReferenceDVM.Location = new Point(792, 236);
            btnReferenceDVM.Name = "btnReferenceDVM";
            btnReferenceDVM.Size = new Size(75, 23);
            btnReferenceDVM.TabIndex = 100;
            btnReferenceDVM.Text = "参照";
            btnReferenceDVM.UseVisualStyleBackColor = false;
            // 
            // btnReferenceWMA
            // 
            btnReferenceWMA.BackColor = Color.Transparent;
            btnReferenceWMA.Location = new Point(792, 486);
            btnReferenceWMA.Name = "btnReferenceWMA";
            btnReferenceWMA.Size = new Size(75, 23);
            btnReferenceWMA.TabIndex = 127;
            btnReferenceWMA.Tag = "";
            btnReferenceWMA.Text = "参照";
            btnReferenceWMA.UseVisualStyleBackColor = false;
            // 
            // txtReferenceWMA
            // 
            txtReferenceWMA.InputMask = "";
            txtReferenceWMA.KeyName = "";
            txtReferenceWMA.Language = null;
            txtReferenceWMA.Location = new Point(185, 486);
            txtReferenceWMA.Name = "txtReferenceWMA";
            txtReferenceWMA.ReadOnly = true;
            txtReferenceWMA.Size = new Size(598, 19);
            txtReferenceWMA.TabIndex = 126;
            // 
            // lblKindWMA
            // 
            lblKindWMA.AutoSize = true;
            lblKindWMA.Location = new Point(19, 486);
            lblKindWMA.Name = "lblKindWMA";
            lblKindWMA.Size = new Size(86, 12);
            lblKindWMA.TabIndex = 125;
            lblKindWMA.Text = "多目的アダプター";
            // 
            // btnReferenceSPMIC
            // 
            btnReferenceSPMIC.BackColor = Color.Transparent;
            btnReferenceSPMIC.Location = new Point(792, 458);
            btnReferenceSPMIC.Name = "btnReferenceSPMIC";
            btnReferenceSPMIC.Size = new Size(75, 23);
            btnReferenceSPMIC.TabIndex = 124;
            btnReferenceSPMIC.Tag = "";
            btnReferenceSPMIC.Text = "参照";
            btnReferenceSPMIC.UseVisualStyleBackColor = false;
            // 
            // txtReferenceSPMIC
            // 
            txtReferenceSPMIC.InputMask = "";
            txtReferenceSPMIC.KeyName = "";
            txtReferenceSPMIC.Language = null;
            txtReferenceSPMIC.Location = new Point(185, 458);
            txtReferenceSPMIC.Name = "txtReferenceSPMIC";
            txtReferenceSPMIC.ReadOnly = true;
            txtReferenceSPMIC.Size = new Size(598, 19);
            txtReferenceSPMIC.TabIndex = 123;
            // 
            // lblKindSPMIC
            // 
            lblKindSPMIC.AutoSize = true;
            lblKindSPMIC.Location = new Point(19, 458);
            lblKindSPMIC.Name = "lblKindSPMIC";
            lblKindSPMIC.Size = new Size(110, 12);
            lblKindSPMIC.TabIndex = 122;
            lblKindSPMIC.Text = "多目的アダプター端末";
            // 
            // btnReferenceSS2G
            // 
            btnReferenceSS2G.BackColor = Color.Transparent;
            btnReferenceSS2G.Location = new Point(792, 430);
            btnReferenceSS2G.Name = "btnReferenceSS2G";
            btnReferenceSS2G.Size = new Size(75, 23);
            btnReferenceSS2G.TabIndex = 121;
            btnReferenceSS2G.Tag = "";
            btnReferenceSS2G.Text = "参照";
            btnReferenceSS2G.UseVisualStyleBackColor = false;
            // 
            // txtReferenceSS2G
            // 
            txtReferenceSS2G.InputMask = "";
            txtReferenceSS2G.KeyName = "";
            txtReferenceSS2G.Language = null;
            txtReferenceSS2G.Location = new Point(185, 430);
            txtReferenceSS2G.Name = "txtReferenceSS2G";
            txtReferenceSS2G.ReadOnly = true;
            txtReferenceSS2G.Size = new Size(598, 19);
            txtReferenceSS2G.TabIndex = 120;
            // 
            // lblKindSS2G
            // 
            lblKindSS2G.AutoSize = true;
            lblKindSS2G.Location = new Point(19, 430);
            lblKindSS2G.Name = "lblKindSS2G";
            lblKindSS2G.Size = new Size(71, 12);
            lblKindSS2G.TabIndex = 119;
            lblKindSS2G.Text = "2個用埋込型";
            // 
            // btnReferenceRS
            // 
            btnReferenceRS.BackColor = Color.Transparent;
            btnReferenceRS.Location = new Point(792, 402);
            btnReferenceRS.Name = "btnReferenceRS";
            btnReferenceRS.Size = new Size(75, 23);
            btnReferenceRS.TabIndex = 118;
            btnReferenceRS.Tag = "";
            btnReferenceRS.Text = "参照";
            btnReferenceRS.UseVisualStyleBackColor = false;
            // 
            // txtReferenceRS
            // 
            txtReferenceRS.InputMask = "";
            txtReferenceRS.KeyName = "";
            txtReferenceRS.Language = null;
            txtReferenceRS.Location = new Point(185, 402);
            txtReferenceRS.Name = "txtReferenceRS";
            txtReferenceRS.ReadOnly = true;
            txtReferenceRS.Size = new Size(598, 19);
            txtReferenceRS.TabIndex = 117;
            // 
            // lblKindRS
            // 
            lblKindRS.AutoSize = true;
            lblKindRS.Location = new Point(19, 402);
            lblKindRS.Name = "lblKindRS";
            lblKindRS.Size = new Size(65, 12);
            lblKindRS.TabIndex = 116;
            lblKindRS.Text = "受話器端末";
            // 
            // btnReferenceLC
            // 
            btnReferenceLC.BackColor = Color.Transparent;
            btnReferenceLC.Location = new Point(792, 152);
            btnReferenceLC.Name = "btnReferenceLC";
            btnReferenceLC.Size = new Size(75, 23);
            btnReferenceLC.TabIndex = 91;
            btnReferenceLC.Text = "参照";
            btnReferenceLC.UseVisualStyleBackColor = false;
            // 
            // txtReferenceLC
            // 
            txtReferenceLC.InputMask = "";
            txtReferenceLC.KeyName = "";
            txtReferenceLC.Language = null;
            txtReferenceLC.Location = new Point(185, 152);
            txtReferenceLC.Name = "txtReferenceLC";
            txtReferenceLC.ReadOnly = true;
            txtReferenceLC.Size = new Size(598, 19);
            txtReferenceLC.TabIndex = 90;
            // 
            // lblKindLC
            // 
            lblKindLC.AutoSize = true;
            lblKindLC.Location = new Point(19, 152);
            lblKindLC.Name = "lblKindLC";
            lblKindLC.Size = new Size(127, 12);
            lblKindLC.TabIndex = 89;
            lblKindLC.Text = "リフトコントロールアダプター";
            // 
            // btnReferenceGW
            // 
            btnReferenceGW.BackColor = Color.Transparent;
            btnReferenceGW.Location = new Point(792, 124);
            btnReferenceGW.Name = "btnReferenceGW";
            btnReferenceGW.Size = new Size(75, 23);
            btnReferenceGW.TabIndex = 88;
            btnReferenceGW.Text = "参照";
            btnReferenceGW.UseVisualStyleBackColor = false;
            // 
            // txtReferenceGW
            // 
            txtReferenceGW.InputMask = "";
            txtReferenceGW.KeyName = "";
            txtReferenceGW.Language = null;
            txtReferenceGW.Location = new Point(185, 124);
            txtReferenceGW.Name = "txtReferenceGW";
            txtReferenceGW.ReadOnly = true;
            txtReferenceGW.Size = new Size(598, 19);
            txtReferenceGW.TabIndex = 87;
            // 
            // lblKindGW
            // 
            lblKindGW.AutoSize = true;
            lblKindGW.Location = new Point(19, 124);
            lblKindGW.Name = "lblKindGW";
            lblKindGW.Size = new Size(103, 12);
            lblKindGW.TabIndex = 86;
            lblKindGW.Text = "ゲートウェイアダプター";
            // 
            // btnReferenceMK
            // 
            btnReferenceMK.BackColor = Color.Transparent;
            btnReferenceMK.Location = new Point(792, 96);
            btnReferenceMK.Name = "btnReferenceMK";
            btnReferenceMK.Size = new Size(75, 23);
            btnReferenceMK.TabIndex = 85;
            btnReferenceMK.Text = "参照";
            btnReferenceMK.UseVisualStyleBackColor = false;
            // 
            // txtReferenceMK
            // 
            txtReferenceMK.InputMask = "";
            txtReferenceMK.KeyName = "";
            txtReferenceMK.Language = null;
            txtReferenceMK.Location = new Point(185, 96);
            txtReferenceMK.Name = "txtReferenceMK";
            txtReferenceMK.ReadOnly = true;
            txtReferenceMK.Size = new Size(598, 19);
            txtReferenceMK.TabIndex = 84;
            // 
            // lblKindMK
            // 
            lblKindMK.AutoSize = true;
            lblKindMK.Location = new Point(19, 96);
            lblKindMK.Name = "lblKindMK";
            lblKindMK.Size = new Size(65, 12);
            lblKindMK.TabIndex = 83;
            lblKindMK.Text = "管理室親機";
            // 
            // btnReferenceDM7S
            // 
            btnReferenceDM7S.BackColor = Color.Transparent;
            btnReferenceDM7S.Location = new Point(792, 68);
            btnReferenceDM7S.Name = "btnReferenceDM7S";
            btnReferenceDM7S.Size = new Size(75, 23);
            btnReferenceDM7S.TabIndex = 82;
            btnReferenceDM7S.Text = "参照";
            btnReferenceDM7S.UseVisualStyleBackColor = false;
            // 
            // txtReferenceDM7S
            // 
            txtReferenceDM7S.InputMask = "";
            txtReferenceDM7S.KeyName = "";
            txtReferenceDM7S.Language = null;
            txtReferenceDM7S.Location = new Point(185, 68);
            txtReferenceDM7S.Name = "txtReferenceDM7S";
            txtReferenceDM7S.ReadOnly = true;
            txtReferenceDM7S.Size = new Size(598, 19);
            txtReferenceDM7S.TabIndex = 81;
            // 
            // lblKindDM7S
            // 
            lblKindDM7S.AutoSize = true;
            lblKindDM7S.Location = new Point(19, 68);
            lblKindDM7S.Name = "lblKindDM7S";
            lblKindDM7S.Size = new Size(96, 12);
            lblKindDM7S.TabIndex = 80;
            lblKindDM7S.Text = "集合玄関機（サブ）";
            // 
            // btnReferenceDM7M
            // 
            btnReferenceDM7M.BackColor = Color.Transparent;
            btnReferenceDM7M.Location = new Point(792, 40);
            btnReferenceDM7M.Name = "btnReferenceDM7M";
            btnReferenceDM7M.Size = new Size(75, 23);
            btnReferenceDM7M.TabIndex = 79;
            btnReferenceDM7M.Text = "参照";
            btnReferenceDM7M.UseVisualStyleBackColor = false;
            // 
            // txtReferenceDM7M
            // 
            txtReferenceDM7M.InputMask = "";
            txtReferenceDM7M.KeyName = "";
            txtReferenceDM7M.Language = null;
            txtReferenceDM7M.Location = new Point(185, 40);
            txtReferenceDM7M.Name = "txtReferenceDM7M";
            txtReferenceDM7M.ReadOnly = true;
            txtReferenceDM7M.Size = new Size(598, 19);
            txtReferenceDM7M.TabIndex = 78;
            // 
            // lblKindDM7M
            // 
            lblKindDM7M.AutoSize = true;
            lblKindDM7M.Location = new Point(19, 40);
            lblKindDM7M.Name = "lblKindDM7M";
            lblKindDM7M.Size = new Size(103, 12);
            lblKindDM7M.TabIndex = 77;
            lblKindDM7M.Text = "集合玄関機（メイン）";
            // 
            // btnReference2C7
            // 
            btnReference2C7.BackColor = Color.Transparent;
            btnReference2C7.Location = new Point(792, 12);
            btnReference2C7.Name = "btnReference2C7";
            btnReference2C7.Size = new Size(75, 23);
            btnReference2C7.TabIndex = 76;
            btnReference2C7.Text = "参照";
            btnReference2C7.UseVisualStyleBackColor = false;
            // 
            // txtReference2C7
            // 
            txtReference2C7.InputMask = "";
            txtReference2C7.KeyName = "";
            txtReference2C7.Language = null;
            txtReference2C7.Location = new Point(185, 12);
            txtReference2C7.Name = "txtReference2C7";
            txtReference2C7.ReadOnly = true;
            txtReference2C7.Size = new Size(598, 19);
            txtReference2C7.TabIndex = 75;
            // 
            // lblKind2C7
            // 
            lblKind2C7.AutoSize = true;
            lblKind2C7.Location = new Point(19, 12);
            lblKind2C7.Name = "lblKind2C7";
            lblKind2C7.Size = new Size(53, 12);
            lblKind2C7.TabIndex = 74;
            lblKind2C7.Text = "居室親機";
            // 
            // lblKindFA
            // 
            lblKindFA.AutoSize = true;
            lblKindFA.Location = new Point(19, 318);
            lblKindFA.Name = "lblKindFA";
            lblKindFA.Size = new Size(77, 12);
            lblKindFA.TabIndex = 107;
            lblKindFA.Text = "薄型音声端末";
            // 
            // txtReferenceFA
            // 
            txtReferenceFA.InputMask = "";
            txtReferenceFA.KeyName = "";
            txtReferenceFA.Language = null;
            txtReferenceFA.Location = new Point(185, 318);
            txtReferenceFA.Name = "txtReferenceFA";
            txtReferenceFA.ReadOnly = true;
            txtReferenceFA.Size = new Size(598, 19);
            txtReferenceFA.TabIndex = 108;
            // 
            // btnReferenceFA
            // 
            btnReferenceFA.BackColor = Color.Transparent;
            btnReferenceFA.Location = new Point(792, 318);
            btnReferenceFA.Name = "btnReferenceFA";
            btnReferenceFA.Size = new Size(75, 23);
            btnReferenceFA.TabIndex = 109;
            btnReferenceFA.Text = "参照";
            btnReferenceFA.UseVisualStyleBackColor = false;
            // 
            // lblKindEA
            // 
            lblKindEA.AutoSize = true;
            lblKindEA.Location = new Point(19, 290);
            lblKindEA.Name = "lblKindEA";
            lblKindEA.Size = new Size(85, 12);
            lblKindEA.TabIndex = 104;
            lblKindEA.Text = "薄型ｶﾒﾗ付端末";
            // 
            // txtReferenceEA
            // 
            txtReferenceEA.InputMask = "";
            txtReferenceEA.KeyName = "";
            txtReferenceEA.Language = null;
            txtReferenceEA.Location = new Point(185, 290);
            txtReferenceEA.Name = "txtReferenceEA";
            txtReferenceEA.ReadOnly = true;
            txtReferenceEA.Size = new Size(598, 19);
            txtReferenceEA.TabIndex = 105;
            // 
            // btnReferenceEA
            // 
            btnReferenceEA.BackColor = Color.Transparent;
            btnReferenceEA.Location = new Point(792, 290);
            btnReferenceEA.Name = "btnReferenceEA";
            btnReferenceEA.Size = new Size(75, 23);
            btnReferenceEA.TabIndex = 106;
            btnReferenceEA.Text = "参照";
            btnReferenceEA.UseVisualStyleBackColor = false;
            // 
            // lblKindDV
            // 
            lblKindDV.AutoSize = true;
            lblKindDV.Location = new Point(19, 208);
            lblKindDV.Name = "lblKindDV";
            lblKindDV.Size = new Size(120, 12);
            lblKindDV.TabIndex = 95;
            lblKindDV.Text = "ﾊﾞﾝﾀﾞﾙ対応ｶﾒﾗ付端末";
            // 
            // lblKindSS
            // 
            lblKindSS.AutoSize = true;
            lblKindSS.Location = new Point(19, 263);
            lblKindSS.Name = "lblKindSS";
            lblKindSS.Size = new Size(112, 12);
            lblKindSS.TabIndex = 101;
            lblKindSS.Text = "ﾊﾞﾝﾀﾞﾙ対応音声端末";
            // 
            // txtReferenceSS
            // 
            txtReferenceSS.InputMask = "";
            txtReferenceSS.KeyName = "";
            txtReferenceSS.Language = null;
            txtReferenceSS.Location = new Point(185, 263);
            txtReferenceSS.Name = "txtReferenceSS";
            txtReferenceSS.ReadOnly = true;
            txtReferenceSS.Size = new Size(598, 19);
            txtReferenceSS.TabIndex = 102;
            // 
            // btnReferenceSS
            // 
            btnReferenceSS.BackColor = Color.Transparent;
            btnReferenceSS.Location = new Point(792, 263);
            btnReferenceSS.Name = "btnReferenceSS";
            btnReferenceSS.Size = new Size(75, 23);
            btnReferenceSS.TabIndex = 103;
            btnReferenceSS.Text = "参照";
            btnReferenceSS.UseVisualStyleBackColor = false;
            // 
            // txtReferenceDV
            // 
            txtReferenceDV.InputMask = "";
            txtReferenceDV.KeyName = "";
            txtReferenceDV.Language = null;
            txtReferenceDV.Location = new Point(185, 208);
            txtReferenceDV.Name = "txtReferenceDV";
            txtReferenceDV.ReadOnly = true;
            txtReferenceDV.Size = new Size(598, 19);
            txtReferenceDV.TabIndex = 96;
            // 
            // btnReferenceDV
            // 
            btnReferenceDV.BackColor = Color.Transparent;
            btnReferenceDV.Location = new Point(792, 208);
            btnReferenceDV.Name = "btnReferenceDV";
            btnReferenceDV.Size = new Size(75, 23);
            btnReferenceDV.TabIndex = 97;
            btnReferenceDV.Text = "参照";
            btnReferenceDV.UseVisualStyleBackColor = false;
            // 
            // lblKindMV7
            // 
            lblKindMV7.AutoSize = true;
            lblKindMV7.Location = new Point(19, 180);
            lblKindMV7.Name = "lblKindMV7";
            lblKindMV7.Size = new Size(47, 12);
            lblKindMV7.TabIndex = 92;
            lblKindMV7.Text = "7型端末";
            // 
            // txtReferenceMV7
            // 
            txtReferenceMV7.InputMask = "";
            txtReferenceMV7.KeyName = "";
            txtReferenceMV7.Language = null;
            txtReferenceMV7.Location = new Point(185, 180);
            txtReferenceMV7.Name = "txtReferenceMV7";
            txtReferenceMV7.ReadOnly = true;
            txtReferenceMV7.Size = new Size(598, 19);
            txtReferenceMV7.TabIndex = 93;
            // 
            // btnReferenceMV7
            // 
            btnReferenceMV7.BackColor = Color.Transparent;
            btnReferenceMV7.Location = new Point(792, 180);
            btnReferenceMV7.Name = "btnReferenceMV7";
            btnReferenceMV7.Size = new Size(75, 23);
            btnReferenceMV7.TabIndex = 94;
            btnReferenceMV7.Text = "参照";
            btnReferenceMV7.UseVisualStyleBackColor = false;
            // 
            // lblKindDA
            // 
            lblKindDA.AutoSize = true;
            lblKindDA.Location = new Point(19, 346);
            lblKindDA.Name = "lblKindDA";
            lblKindDA.Size = new Size(92, 12);
            lblKindDA.TabIndex = 110;
            lblKindDA.Text = "ｶﾒﾗ付ﾄﾞｱﾎﾝ端末";
            // 
            // lblKindBA
            // 
            lblKindBA.AutoSize = true;
            lblKindBA.Location = new Point(19, 374);
            lblKindBA.Name = "lblKindBA";
            lblKindBA.Size = new Size(60, 12);
            lblKindBA.TabIndex = 113;
            lblKindBA.Text = "ﾄﾞｱﾎﾝ端末";
            // 
            // txtReferenceBA
            // 
            txtReferenceBA.InputMask = "";
            txtReferenceBA.KeyName = "";
            txtReferenceBA.Language = null;
            txtReferenceBA.Location = new Point(185, 374);
            txtReferenceBA.Name = "txtReferenceBA";
            txtReferenceBA.ReadOnly = true;
            txtReferenceBA.Size = new Size(598, 19);
            txtReferenceBA.TabIndex = 114;
            // 
            // btnReferenceBA
            // 
            btnReferenceBA.BackColor = Color.Transparent;
            btnReferenceBA.Location = new Point(792, 374);
            btnReferenceBA.Name = "btnReferenceBA";
            btnReferenceBA.Size = new Size(75, 23);
            btnReferenceBA.TabIndex = 115;
            btnReferenceBA.Tag = "";
            btnReferenceBA.Text = "参照";
            btnReferenceBA.UseVisualStyleBackColor = false;
            // 
            // txtReferenceDA
            // 
            txtReferenceDA.InputMask = "";
            txtReferenceDA.KeyName = "";
            txtReferenceDA.Language = null;
            txtReferenceDA.Location = new Point(185, 346);
            txtReferenceDA.Name = "txtReferenceDA";
            txtReferenceDA.ReadOnly = true;
            txtReferenceDA.Size = new Size(598, 19);
            txtReferenceDA.TabIndex = 111;
            // 
            // btnReferenceDA
            // 
            btnReferenceDA.BackColor = Color.Transparent;
            btnReferenceDA.Location = new Point(792, 346);
            btnReferenceDA.Name = "btnReferenceDA";
            btnReferenceDA.Size = new Size(75, 23);
            btnReferenceDA.TabIndex = 112;
            btnReferenceDA.Text = "参照";
            btnReferenceDA.UseVisualStyleBackColor = false;
            // 
            // ListFirmwareVersionUp
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(950, 884);
            this.Controls.Add(lblFirmVersionUpdateNotes);
            this.Controls.Add(lblFirmVersionNotes);
            this.Controls.Add(lblFileSelect);
            this.Controls.Add(btnAllRelease);
            this.Controls.Add(btnAllSelect);
            this.Controls.Add(lblKindSelect);
            this.Controls.Add(cmbDeviceType);
            this.Controls.Add(btnUpload);
            this.Controls.Add(lblUpdateSelect);
            this.Controls.Add(lblMainTitle);
            this.Controls.Add(lblTerList);
            this.Controls.Add(gdBase);
            this.Controls.Add(grpFileList);
            this.Controls.Add(shcTitle);
            this.Name = "ListFirmwareVersionUp";
            this.Text = "ListFirmwareVersionUp";
            ((System.ComponentModel.ISupportInitialize)gdBase).EndInit();
            grpFileList.ResumeLayout(false);
            pnlFileList.ResumeLayout(false);
            pnlFileList.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
