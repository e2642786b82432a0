/*
 * Builds a Windows Forms child display around a grid for the schedule transfer list. The
 * constructor first runs InitializeComponent, then InitializeGrid, then sets up the context menu,
 * font, scrolling, event handlers and window title. InitializeGrid sizes the grid, stores the
 * target date in SSCommon.g_dtCalendarDate, builds the header and empties the per-column string
 * lists before SettingGrid fills the grid from the SQLite connection. Grid setup errors are logged
 * and rethrown to the constructor, which reports them through SSCommon.MessageError instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;

namespace SupportTool.Displays
{
    public partial class ListScheduleTransfer : ChildDisplay
    {
        private int m_IndividualSchedule;
        private const int ROWS_FIXED = 5;
        private const int ROWS_FROZEN = 0;
        private const int ROWS_COUNT = 5;
        private const int COLS_FIXED = 9;
        private const int COLS_COND = 2;
        private const int WEEK_DAY = 7;
        /// <summary>
        /// These lists are replaced with new empty instances on every InitializeGrid call before
        /// SettingGrid runs, so values left from an earlier call never carry over.
        /// </summary>
        private List<string> m_aryMidList;
        private List<string> m_aryMidListSchNode;
        private List<string> m_aryMidListSchNodeBtn;
        private List<string> m_aryMidListSchMobileTouNo;
        private List<string> m_aryMidListSchMobileRoomNo;
        private List<string> m_aryMidListSchMobileRoomNm;
        private List<string> m_aryMidListSchMobileRoomNmBtn;
        private List<string> m_aryMidListSchTouNo;
        private List<string> m_aryMidListSchRoomNo;
        private List<string> m_aryMidListSchRoomNm;
        private List<string> m_aryMidListSchRoomNmBtn;
        private List<string> m_aryMidListSchReNode;
        private List<string> m_aryMidListSchReNodeBtn;
        private List<string> m_aryMidListSchReTouNo;
        private List<string> m_aryMidListSchReRoomNo;
        private List<string> m_aryMidListSchReRoomNm;
        private List<string> m_aryMidListSchReRoomNmBtn;
        private List<string> m_aryMidListSchSH;
        private List<string> m_aryMidListSchSM;
        private List<string> m_aryMidListSchEH;
        private List<string> m_aryMidListSchEM;
        private Thread m_Thread;
        private List<T_WEEKLY_TRANSFER> _oldWeeklyTransList;
        private List<T_INDIVIDUAL_TRANSFER> _oldIndividualTransList;
        private System.ComponentModel.IContainer components;
        public BaseGrid gdBase;

        //------------------------------------------------------------------------------------------------------------
        //メソッド管理
        //------------------------------------------------------------------------------------------------------------
        #region グリット設定

        //------------------------------------------------------------------------------------------------------------
        //関数名:InitializeGrid
        //機　能:
        //戻り値:
        //引き数:SQLiteConnection SqlConn : 接続先
        //       DateTime         Date    : 対象日
        //------------------------------------------------------------------------------------------------------------
        private void InitializeGrid(SQLiteConnection SqlConn, DateTime Date) {
            // BeginUpdate is paired with EndUpdate in the finally block, so painting resumes even
            // when header building or SettingGrid throws.
            try {

                gdBase.BeginUpdate();
                //--------------------------------------------------
                // 行列設定
                //--------------------------------------------------
                gdBase.Rows.Count = ROWS_COUNT;
                gdBase.Rows.Fixed = ROWS_FIXED;
                gdBase.Rows.Frozen = ROWS_FROZEN;
                // The column settings reuse ROWS_COUNT, giving five columns, none fixed and all
                // five frozen.
                gdBase.Cols.Count = ROWS_COUNT;
                gdBase.Cols.Fixed = 0;
                gdBase.Cols.Frozen = ROWS_COUNT;
                // The date is stored before MakeHeader and SettingGrid run, so anything they read
                // from this field sees the target date; the constructor passes DateTime.Today.
                SSCommon.g_dtCalendarDate = Date;
                //--------------------------------------------------
                // ヘッダー作成
                //--------------------------------------------------
                gdBase.MakeHeader();

                //--------------------------------------------------
                // 行見出し戦闘の設定
                //--------------------------------------------------
                _ = MainDataList.HeaderCaptions["TS_CALL_REPORT_TRANSFER"].Code2;
                m_aryMidList = new List<string>();
                m_aryMidListSchNode = new List<string>();
                m_aryMidListSchNodeBtn = new List<string>();
                
                m_aryMidListSchMobileTouNo = new List<string>();
                m_aryMidListSchMobileRoomNo = new List<string>();
                m_aryMidListSchMobileRoomNm = new List<string>();
                m_aryMidListSchMobileRoomNmBtn = new List<string>();

                m_aryMidListSchTouNo = new List<string>();
                m_aryMidListSchRoomNo = new List<string>();
                m_aryMidListSchRoomNm = new List<string>();
                m_aryMidListSchRoomNmBtn = new List<string>();
                
                m_aryMidListSchReNode = new List<string>();
                m_aryMidListSchReNodeBtn = new List<string>();
                
                m_aryMidListSchReTouNo = new List<string>();
                m_aryMidListSchReRoomNo = new List<string>();
                m_aryMidListSchReRoomNm = new List<string>();
                m_aryMidListSchReRoomNmBtn = new List<string>();

                m_aryMidListSchSH = new List<string>();
                m_aryMidListSchSM = new List<string>();
                m_aryMidListSchEH = new List<string>();
                m_aryMidListSchEM = new List<string>();
                
                // SettingGrid gets the caller's open connection and starts with the freshly
                // emptied lists.
                SettingGrid(SqlConn);

                // Alignment is applied after SettingGrid has filled the grid, and the constructor
                // applies it again after changing the font.
                gdBase.SetColsTextAlign();
           
                return;
            } catch(Exception e) {
                // The log entry carries the class name, method name and full exception text; the
                // bare throw keeps the original stack trace for the constructor's handler.
                SSCommon.WriteLog("Exception::" + nameof(ListScheduleTransfer) + "::" + MethodBase.GetCurrentMethod().Name + "::" + e);
                throw;
            } finally {
                gdBase.EndUpdate();
            }
        }
        #endregion

        public ListScheduleTransfer(SQLiteConnection SqlConn){
            try {
                // The START and END debug lines bracket construction, so a log with START but no
                // END shows that setup failed partway.
                SSCommon.WriteLog("Debug::" + nameof(ListScheduleTransfer) + "::" +MethodBase.GetCurrentMethod().Name+"::START:");
                // Windows Form デザイナーで必要です。
                InitializeComponent();

                // InitializeGrid runs after InitializeComponent because every step in it goes
                // through gdBase.
                InitializeGrid(SqlConn,DateTime.Today);
                gdBase.InitializeContextMenu();

                // Only the size is fixed here; the font family comes from the shared
                // SSCommon.g_DefaultFont.
                gdBase.Styles[0].Font = new Font(SSCommon.g_DefaultFont, 9);

                gdBase.ScrollBars = ScrollBars.Both;
                // DelayedScroll makes the grid scroll its content only when the scroll thumb is
                // released, not while it is dragged.
                gdBase.ScrollOptions = ScrollFlags.DelayedScroll;

                // The first three handlers are methods of this display, while key-down during
                // editing, mouse click, edit validation and menu opening use BaseGrid's own
                // methods.
                gdBase.AfterEdit            += gdBase_AfterEdit;
                gdBase.SelChange            += gdBase_SelChange;
                gdBase.KeyDown              += gdBase_KeyDown;
                gdBase.KeyDownEdit          += gdBase.BaseGrid_KeyDownEdit;
                gdBase.MouseClick           += gdBase.BaseGrid_MouseClick;
                gdBase.ValidateEdit         += gdBase.BaseGrid_ValidateEdit;
                // InitializeContextMenu is called earlier, before this Opening handler is attached
                // to the grid's ContextMenuStrip.
                gdBase.ContextMenuStrip.Opening+= gdBase.BaseGrid_ContextMenuStrip_Opening;

                gdBase.SetupEditor += gdBase_SetupEditor_Context;
                // The title joins the menu node text for this screen, a system-name label from the
                // language data and the configured system name.
                Text = MainDataList.TreeMenuNodes["TS_CALL_REPORT_TRANSFER"].NodeText
                       + "] - ["
                       + SSConstLanguage.LanguageData.SysLblSysName
                       + MainDataList.SystemData.SystemName;
                
                gdBase.SetColsTextAlign();
                SSCommon.WriteLog("Debug::" + nameof(ListScheduleTransfer) + "::" +MethodBase.GetCurrentMethod().Name+"::END  :");
            } catch (Exception e) {
                // The exception is shown and not rethrown, so construction finishes even if grid
                // setup failed, and any handlers after the failing step stay unattached.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, e);
            }
        }
        
    }
}
