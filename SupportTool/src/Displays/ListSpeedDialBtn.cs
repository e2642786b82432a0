/*
 * Builds the speed-dial button list display: a C1FlexGrid-based grid whose header and button rows
 * are set up from a SQLite connection at construction. The constructor first creates per-button
 * dictionaries, then builds the form, grid and context menu in that order, then applies fonts,
 * wires grid events and sets the window title and the required-input label. InitializeGrid wraps
 * header creation and SettingGrid in BeginUpdate/EndUpdate and rethrows failures to the
 * constructor, whose catch reports them without rethrowing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;

namespace SupportTool.Displays
{
    public partial class ListSpeedDialBtn : ChildDisplay
    {
        private int m_BtnNo;
        private int m_Rows_Start_Offset;
        private int m_Rows_End_Offset;

        /// <summary>
        /// ROW_COUNT equals ROW_FIXED, so the grid starts with five rows that are all fixed header
        /// rows and no scrollable data rows.
        /// </summary>
        private const int ROW_COUNT = 5;
        private const int ROW_FIXED = 5;
        private const int ROW_FROZEN = 0;

        private const int COL_FROZEN = 9;

        private const int BTN_COUNT = 50;

        /// <summary>
        /// String codes for the function choices, numbered "0" to "13".
        /// </summary>
        private const string FUNC_NO_USE = "0";
        private const string FUNC_GROUPCALL = "1";
        private const string FUNC_INDIVIDUALCALL = "2";
        private const string FUNC_GROUPPAGING = "3";
        private const string FUNC_ALLPAGING = "4";
        private const string FUNC_MESSAGEPAGING = "5";
        private const string FUNC_ALLMESSAGEPAGING = "6";
        private const string FUNC_MONITORING = "7";
        private const string FUNC_NWCAMERAMONITORING = "8";
        private const string FUNC_SCANMONITORING = "9";
        private const string FUNC_OPTIONRELAY = "10";
        private const string FUNC_BUILDINGPAGING = "11";
        private const string FUNC_BUILDINGMESSAGEPAGING = "12";
        private const string FUNC_ROOMCALL = "13";

        private const string BASE_NO = "1";

        private const string OPTIONRELAY_NO_TERM = "0";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblInputRequired;
        public SupportTool.Controls.BaseGrid gdBase;

        /// <summary>
        /// Each array holds one dictionary per button, BTN_COUNT (50) in all, indexed from 0 to 49.
        /// </summary>
        Dictionary<string, bool>[] m_1st_gmp_file = new Dictionary<string, bool>[BTN_COUNT];
        Dictionary<string, bool>[] m_1st_tmp_file = new Dictionary<string, bool>[BTN_COUNT];
        Dictionary<string, bool>[] m_1st_amp_file = new Dictionary<string, bool>[BTN_COUNT];
        Dictionary<string, bool>[] m_1st_opt_cnt = new Dictionary<string, bool>[BTN_COUNT];
        Dictionary<string, bool>[] m_1st_opt_unit = new Dictionary<string, bool>[BTN_COUNT];
        Dictionary<string, bool>[] m_1st_opt_time = new Dictionary<string, bool>[BTN_COUNT];
        Dictionary<string, bool>[] m_1st_opt_seq = new Dictionary<string, bool>[BTN_COUNT];

        List<string> m_FuncSelect = new List<string>();
        Dictionary<int, List<string>> m_dicDeviceList = new Dictionary<int, List<string>>();

        List<M_TERM> m_termList = new List<M_TERM>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ListSpeedDialBtn(SQLiteConnection SqlConn)
        {
            try
            {
                SSCommon.WriteLog("Debug::ListSpeedDialBtn::" + MethodBase.GetCurrentMethod().Name + "::" + "START:");

                // Every slot is filled with an empty dictionary before InitializeGrid runs, so
                // grid setup starts with no null entries in these arrays.
                for (int i = 0; i < BTN_COUNT; i++)
                {
                    this.m_1st_gmp_file[i] = new Dictionary<string, bool>();
                    this.m_1st_tmp_file[i] = new Dictionary<string, bool>();
                    this.m_1st_amp_file[i] = new Dictionary<string, bool>();
                    this.m_1st_opt_cnt[i] = new Dictionary<string, bool>();
                    this.m_1st_opt_unit[i] = new Dictionary<string, bool>();
                    this.m_1st_opt_time[i] = new Dictionary<string, bool>();
                    this.m_1st_opt_seq[i] = new Dictionary<string, bool>();
                }

                // InitializeGrid and the font and event setup below all use gdBase, so they come
                // after InitializeComponent. InitializeContextMenu also runs before the handler is
                // attached to gdBase.ContextMenuStrip.Opening.
                InitializeComponent();
                InitializeGrid(SqlConn);
                InitializeContextMenu();

                //----------------------------
                // フォント
                //----------------------------
                gdBase.Styles[CellStyleEnum.Normal].Font = new Font(SSCommon.g_DefaultFont, 9f);
                lblInputRequired.Font = new Font(SSCommon.g_DefaultFont, 9f);

                //------------------------------
                // イベント登録
                //------------------------------
                // グリッドスクロール
                gdBase.ScrollBars = ScrollBars.Both;
                // With DelayedScroll, the grid scrolls only when the scroll thumb is released, not
                // while it is dragged.
                gdBase.ScrollOptions = ScrollFlags.DelayedScroll;

                //Grid::表示内容編集Event
                gdBase.AfterEdit += new RowColEventHandler(this.gdBase_AfterEdit);
                gdBase.KeyDown += new KeyEventHandler(this.gdBase_KeyDown);
                gdBase.SelChange += this.gdBase_SelChange;
                gdBase.KeyDownEdit += gdBase_KeyDownEdit;
                // Handlers run in the order they are added, so the BaseGrid click handler runs
                // before this display's own handler on every click.
                gdBase.MouseClick += gdBase.BaseGrid_MouseClick;
                gdBase.MouseClick += gdBase_MouseClick;
                gdBase.ValidateEdit += gdBase.BaseGrid_ValidateEdit;
                gdBase.ContextMenuStrip.Opening += gdBase.BaseGrid_ContextMenuStrip_Opening;
                gdBase.SetupEditor += gdBase_SetupEditor;

                //----------------------------
                // 起動テキスト表示
                //----------------------------
                this.Text = ConfigFiles.MainDataList.TreeMenuNodes["DS_SPEEDDIAL_BTN_" + BASE_NO + "_MODE"].NodeText + "] - [" + SSConstLanguage.LanguageData.SysLblSysName + SupportTool.ConfigFiles.MainDataList.SystemData.SystemName;
                lblInputRequired.BackColor = SSConst.m_TitleGridColor;
                lblInputRequired.Text = SSConstLanguage.LanguageData.DlgGridInputRequired;
                // This right-aligns the label inside the grid, 24 pixels from its right edge and 5
                // pixels below its top. For example, a grid 800 wide and a label 120 wide give x =
                // 800 - 120 - 24 = 656.
                lblInputRequired.Location = new Point(gdBase.Width - lblInputRequired.Width - 24, gdBase.Location.Y + 5);

                // Runs last, after the header has been built in InitializeGrid.
                gdBase.SetColsTextAlign();

                SSCommon.WriteLog("Debug::ListSpeedDialBtn::" + MethodBase.GetCurrentMethod().Name + "::" + "END  :");
            }
            catch (Exception e)
            {
                // Errors are reported and swallowed here, so the display is still created even if
                // grid setup failed partway.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, e);
            }


        }

        private void InitializeGrid(SQLiteConnection SqlConn)
        {
            try
            {
                // Suspends repainting while the layout changes. EndUpdate in the finally block
                // resumes it even when setup throws.
                gdBase.BeginUpdate();

                // Spill lets text in a fixed header cell extend into empty neighbouring cells.
                gdBase.AllowMergingFixed = AllowMergingEnum.Spill;

                //---------------------------------------------------
                // Rows:Defines the Logical number of rows.
                //---------------------------------------------------
                gdBase.Rows.Count = ROW_COUNT;

                //---------------------------------------------------
                // Rows.Fixed:Defines the number of fixed rows.
                //---------------------------------------------------
                gdBase.Rows.Fixed = ROW_FIXED;

                //---------------------------------------------------
                // Rows.Frozen:Defines the number of scrolled rows that can never move.
                //---------------------------------------------------
                gdBase.Rows.Frozen = ROW_FROZEN;

                //---------------------------------------------------
                // ヘッダ作成
                //---------------------------------------------------
                gdBase.MakeHeader();

                //---------------------------------------------------
                // DSボタン1～50設定
                //---------------------------------------------------
                SettingGrid(SqlConn, m_BtnNo);
            }
            catch (Exception e)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, e);
                // Rethrows so the constructor's catch also sees the failure. The finally block
                // still runs EndUpdate first.
                throw;
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }
    }
}
