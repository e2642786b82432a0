/*
 * Builds and drives an editable grid of recording settings with one row per terminal, loading each
 * row's values from the SQLite database and colouring cells editable or uneditable according to
 * the terminal's device type and recording mode. The constructor builds the columns from the
 * header captions, expanding each enabled weekday into four hour/minute columns per schedule slot,
 * and then fills the rows. DispChange refills the rows later without touching the columns. Edits,
 * pastes and deletes mark cells through the AfterEdit path, where a cell's background colour
 * doubles as its editability flag. Saving the weekly schedule takes two calls in order:
 * IsCheckSched validates the edited rows and records them in m_aryEditRows, and SchedSave then
 * writes only those rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Sql;

namespace SupportTool.Displays
{
    /// <summary>
    /// [設定:録音] ＞ [録音設定一覧]
    /// </summary>
    public class ListRecordingSetting : ChildDisplay
    {
        #region -----< Constant >-----
        /// <summary>
        /// 表示：行数
        /// </summary>
        private const int ROWS_COUNT = 5;
        /// <summary>
        /// 表示：固定行
        /// </summary>
        private const int ROWS_FIXED = 5;
        /// <summary>
        /// 表示：固定非表示行
        /// </summary>
        private const int ROWS_FROZEN = 0;
        /// <summary>
        /// 表示：固定列
        /// </summary>
        private const int COLS_FIXED = 5;
        /// <summary>
        /// 状態分割しているデータ数
        /// </summary>
        private const int COLS_COND = 14;
        /// <summary>
        /// 曜日数
        /// </summary>
        private const int WEEK_DAY = 7;
        /// <summary>
        /// 時刻情報数
        /// </summary>
        private const int COLS_SCH = 4;
        /// <summary>
        /// スケジュールデータ情報数
        /// </summary>
        private const int COLS_DAY = 48;

        /// <summary>
        /// Prefix passed to SSCommon.GetWeekIndex together with a schedule column name, so the
        /// weekday index can be taken from the part of the name after this prefix. Loading and
        /// saving both use it, so column names and this prefix must stay in step.
        /// </summary>
        private const string WEEKLY_SCHED_BEFORE = "FU_REC_WEEKLY_SCHED_";
        #endregion -----</ Constant ---->

        #region -----< Varible >-----
        /// <summary>
        /// Designer container released in Dispose. InitializeComponent never assigns it, so the
        /// null check in Dispose normally skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 基本GRID
        /// </summary>
        public BaseGrid gdBase;

        /// <summary>
        /// Names of the ordinary (non-schedule) columns, in the order they were created by
        /// InitializeGrid. MakeGridRowsData passes this list to MakeListData so those cells are
        /// filled from the terminal's stored data.
        /// </summary>
        private List<string> m_aryMidList = new List<string>();
        /// <summary>
        /// Four parallel lists of schedule column names: start hour, start minute, end hour and end
        /// minute. InitializeGrid appends to all four in lockstep, so index i in each list refers
        /// to the same weekday and slot. Every loop that walks m_aryMidListSchSH's count indexes
        /// the other three with the same value and relies on this.
        /// </summary>
        private List<string> m_aryMidListSchSH = new List<string>();
        private List<string> m_aryMidListSchSM = new List<string>();
        private List<string> m_aryMidListSchEH = new List<string>();
        private List<string> m_aryMidListSchEM = new List<string>();

        /// <summary>
        /// Grid row indexes that passed through the schedule check. IsCheckSched clears and fills
        /// it, and SchedSave writes only the rows listed here, so SchedSave saves nothing unless a
        /// successful IsCheckSched ran first.
        /// </summary>
        private List<int> m_aryEditRows = new List<int>();
        #endregion -----</ Varible ---->

        #region -----< Constructor / Destructor >----

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ListRecordingSetting(System.Data.SQLite.SQLiteConnection SqlConn)
        {
            // Any exception during construction is shown to the user through MessageError and
            // swallowed, so the form object is still created even if the grid is only partly
            // built.
            try
            {
                // The steps below must run in this order. InitializeComponent creates gdBase,
                // InitializeGrid needs it to build the columns and rows, and InitializeContextMenu
                // assigns the ContextMenuStrip whose Opening event is subscribed further down.
                SSCommon.WriteLog("Debug::ListRecordingSetting::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::START:");

                //フォームを作る
                this.InitializeComponent();

                //グリッドを作る
                this.InitializeGrid(SqlConn);

                //コンテキストメニュー
                this.InitializeContextMenu();

                //フォントを変更
                gdBase.Styles[0].Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);


                //グリッドのスクロール制御を行う
                gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Both;
                // The designer sets vertical scroll bars only. Both are enabled here because the
                // schedule columns make the grid much wider than the window.
                gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;

                //イベントの登録を行う
                gdBase.AfterEdit += this.gdBase_AfterEdit;
                // SelChange keeps the shared terminal number in sync with the selected row, and
                // KeyDown handles delete, cut, paste and copy so that the affected cells get
                // marked as edited.
                gdBase.SelChange += this.gdBase_SelChange;
                gdBase.KeyDown += this.gdBase_KeyDown;
                // These three handlers are BaseGrid's own methods, wired here rather than inside
                // BaseGrid, so each display chooses which of them it uses.
                gdBase.KeyDownEdit += gdBase.BaseGrid_KeyDownEdit;
                gdBase.MouseClick += gdBase.BaseGrid_MouseClick;
                gdBase.ValidateEdit += gdBase.BaseGrid_ValidateEdit;

                // This line needs gdBase.ContextMenuStrip to be non-null, which
                // InitializeContextMenu guarantees by running earlier in the constructor.
                gdBase.ContextMenuStrip.Opening += gdBase.BaseGrid_ContextMenuStrip_Opening;

                // The window title is the mode node's text followed by the system-name label and
                // the system name from MainDataList.
                this.Text = MainDataList.TreeMenuNodes["FU_REC_MODE"].NodeText + "] - [" +
                    SSConstLanguage.LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;

                // Runs after InitializeGrid, so the column alignment covers all of the generated
                // columns, including the schedule columns.
                gdBase.SetColsTextAlign();

                //Viewにある文字を言語リソースから読み込む
                SSCommon.SetControlText(this.Controls, this.Name);
                // Language-resource texts are applied last so they replace the designer's default
                // captions on the controls.
                SSCommon.WriteLog("Debug::ListRecordingSetting::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::END  :");
            }
            catch (Exception ex)
            {
                // Reports the failure under this class and method name. The exception does not
                // propagate to whoever opened the display.
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// グリッド初期化
        /// </summary>
        private void InitializeGrid(System.Data.SQLite.SQLiteConnection SqlConn)
        {
            // BeginUpdate suspends repainting while the header and every row are built. The
            // finally block calls EndUpdate even when building fails and the exception is rethrown
            // to the constructor.
            try
            {
                // The grid gets five fixed header rows and no fixed columns. The first five
                // columns are frozen instead, so they stay in view during horizontal scrolling but
                // remain ordinary cells.
                gdBase.BeginUpdate();
                // With FixedOnly, only cells in the fixed header rows take part in merging, even
                // though the loops below allow merging on every column.
                gdBase.AllowMergingFixed = AllowMergingEnum.FixedOnly;
                gdBase.Rows.Count = ROWS_FIXED;
                gdBase.Rows.Fixed = ROWS_FIXED;
                gdBase.Rows.Frozen = ROWS_FROZEN;
                gdBase.Cols.Count = COLS_FIXED;
                gdBase.Cols.Fixed = 0;
                gdBase.Cols.Frozen = COLS_FIXED;

                // MakeHeader runs before the caption loop so the five key columns exist before any
                // setting columns are appended to their right.
                gdBase.MakeHeader();

                #region 録音設定一覧画面に表示する項目の設定。
                // Only captions whose Code2 group equals the group of the FU_REC_MODE caption
                // belong on this screen. Together with the Visible check below, this decides which
                // columns are created, and the creation order follows the key order of
                // HeaderCaptions.
                string strFlag = MainDataList.HeaderCaptions["FU_REC_MODE"].Code2;
                int iSchedCnt = 0;
                string strSchedAdd = null;

                // Shared by all seven weekday cases. It holds the current slot number from 1 to 12
                // while the four columns of that slot are created.
                int iHour = 0;
                
                foreach (string strItemName in MainDataList.HeaderCaptions.Keys)
                {
                    if (strFlag.Equals(MainDataList.HeaderCaptions[strItemName].Code2) &&
                        MainDataList.HeaderStyles[strItemName].Visible
                        )
                    {
                        // Each weekday has a START and an END caption. The START cases do nothing,
                        // and the END case creates all four columns of every slot for that day. A
                        // day therefore gets schedule columns only when its END caption is visible
                        // and in the group, whatever the START caption says.
                        switch (strItemName)
                        {
                            case "FU_REC_WEEKLY_SCHED_SUN_START":
                            case "FU_REC_WEEKLY_SCHED_MON_START":
                            case "FU_REC_WEEKLY_SCHED_TUE_START":
                            case "FU_REC_WEEKLY_SCHED_WED_START":
                            case "FU_REC_WEEKLY_SCHED_THR_START":
                            case "FU_REC_WEEKLY_SCHED_FRI_START":
                            case "FU_REC_WEEKLY_SCHED_SAT_START":
                            {
                                //開始列は終了列の処理でまとめて作成する
                                break;
                            }
                            // Sunday uses RecWeekly[0]. The cases that follow repeat this block
                            // for Monday to Saturday with RecWeekly[1] to RecWeekly[6], changing
                            // only the day part of the names.
                            case "FU_REC_WEEKLY_SCHED_SUN_END":
                            {
                                if (MainDataList.SchedData.RecWeekly[0])
                                {
                                    // Width of the slot suffix for the highest slot number, 12. If
                                    // it returns 2, slot 3 becomes "03", giving names such as
                                    // FU_REC_WEEKLY_SCHED_SUN_START_H_03. Loading and saving later
                                    // cut exactly this many characters from the end of a name to
                                    // recover the slot number.
                                    iSchedCnt = SSCommon.GetMaximumNumberOfDisplayDigits(12);

                                    for (iHour = 1; iHour <= 12; iHour++)
                                    {
                                        // Slots outside the inclusive range
                                        // RecWeeklyStart..RecWeeklyEnd get no columns. For
                                        // example, with a start of 1 and an end of 4, Sunday gets
                                        // 4 slots × 4 columns = 16 columns.
                                        if (iHour >= MainDataList.SchedData.RecWeeklyStart &&
                                            iHour <= MainDataList.SchedData.RecWeeklyEnd)
                                        {
                                            strSchedAdd = SSCommon.ZeroFillFormat(iHour, iSchedCnt);

                                            // The second argument groups the column under its
                                            // day's START or END caption. The same zero-filled
                                            // suffix is passed so all four columns of one slot
                                            // share a label.
                                            string strMid = "FU_REC_WEEKLY_SCHED_SUN_START_H_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_SUN_START",
                                                strSchedAdd
                                            );
                                            // Each name is appended to its list in the same pass,
                                            // which keeps the four lists index-aligned.
                                            m_aryMidListSchSH.Add(strMid);

                                            strMid = "FU_REC_WEEKLY_SCHED_SUN_START_M_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_SUN_START",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchSM.Add(strMid);

                                            strMid = "FU_REC_WEEKLY_SCHED_SUN_END_H_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_SUN_END",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchEH.Add(strMid);

                                            strMid = "FU_REC_WEEKLY_SCHED_SUN_END_M_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_SUN_END",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchEM.Add(strMid);
                                        }
                                    }
                                }
                                break;
                            }
                            // Same construction as the Sunday case, gated on RecWeekly[1].
                            case "FU_REC_WEEKLY_SCHED_MON_END":
                            {
                                if (MainDataList.SchedData.RecWeekly[1])
                                {
                                    iSchedCnt = SSCommon.GetMaximumNumberOfDisplayDigits(12);

                                    for (iHour = 1; iHour <= 12; iHour++)
                                    {
                                        if (iHour >= MainDataList.SchedData.RecWeeklyStart &&
                                            iHour <= MainDataList.SchedData.RecWeeklyEnd)
                                        {
                                            strSchedAdd = SSCommon.ZeroFillFormat(iHour, iSchedCnt);

                                            string strMid = "FU_REC_WEEKLY_SCHED_MON_START_H_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_MON_START",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchSH.Add(strMid);

                                            strMid = "FU_REC_WEEKLY_SCHED_MON_START_M_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_MON_START",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchSM.Add(strMid);

                                            strMid = "FU_REC_WEEKLY_SCHED_MON_END_H_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_MON_END",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchEH.Add(strMid);

                                            strMid = "FU_REC_WEEKLY_SCHED_MON_END_M_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_MON_END",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchEM.Add(strMid);
                                        }
                                    }
                                }
                                break;
                            }
                            // Same construction, gated on RecWeekly[2].
                            case "FU_REC_WEEKLY_SCHED_TUE_END":
                            {
                                if (MainDataList.SchedData.RecWeekly[2])
                                {
                                    iSchedCnt = SSCommon.GetMaximumNumberOfDisplayDigits(12);

                                    for (iHour = 1; iHour <= 12; iHour++)
                                    {
                                        if (iHour >= MainDataList.SchedData.RecWeeklyStart &&
                                            iHour <= MainDataList.SchedData.RecWeeklyEnd)
                                        {
                                            strSchedAdd = SSCommon.ZeroFillFormat(iHour, iSchedCnt);

                                            string strMid = "FU_REC_WEEKLY_SCHED_TUE_START_H_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_TUE_START",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchSH.Add(strMid);

                                            strMid = "FU_REC_WEEKLY_SCHED_TUE_START_M_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_TUE_START",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchSM.Add(strMid);

                                            strMid = "FU_REC_WEEKLY_SCHED_TUE_END_H_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_TUE_END",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchEH.Add(strMid);

                                            strMid = "FU_REC_WEEKLY_SCHED_TUE_END_M_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_TUE_END",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchEM.Add(strMid);
                                        }
                                    }
                                }
                                break;
                            }
                            // Same construction, gated on RecWeekly[3].
                            case "FU_REC_WEEKLY_SCHED_WED_END":
                            {
                                if (MainDataList.SchedData.RecWeekly[3])
                                {
                                    iSchedCnt = SSCommon.GetMaximumNumberOfDisplayDigits(12);

                                    for (iHour = 1; iHour <= 12; iHour++)
                                    {
                                        if (iHour >= MainDataList.SchedData.RecWeeklyStart &&
                                            iHour <= MainDataList.SchedData.RecWeeklyEnd)
                                        {
                                            strSchedAdd = SSCommon.ZeroFillFormat(iHour, iSchedCnt);

                                            string strMid = "FU_REC_WEEKLY_SCHED_WED_START_H_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_WED_START",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchSH.Add(strMid);

                                            strMid = "FU_REC_WEEKLY_SCHED_WED_START_M_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_WED_START",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchSM.Add(strMid);

                                            strMid = "FU_REC_WEEKLY_SCHED_WED_END_H_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_WED_END",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchEH.Add(strMid);

                                            strMid = "FU_REC_WEEKLY_SCHED_WED_END_M_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_WED_END",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchEM.Add(strMid);
                                        }
                                    }
                                }
                                break;
                            }
                            // Same construction, gated on RecWeekly[4].
                            case "FU_REC_WEEKLY_SCHED_THR_END":
                            {
                                if (MainDataList.SchedData.RecWeekly[4])
                                {
                                    iSchedCnt = SSCommon.GetMaximumNumberOfDisplayDigits(12);

                                    for (iHour = 1; iHour <= 12; iHour++)
                                    {
                                        if (iHour >= MainDataList.SchedData.RecWeeklyStart &&
                                            iHour <= MainDataList.SchedData.RecWeeklyEnd)
                                        {
                                            strSchedAdd = SSCommon.ZeroFillFormat(iHour, iSchedCnt);

                                            string strMid = "FU_REC_WEEKLY_SCHED_THR_START_H_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_THR_START",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchSH.Add(strMid);

                                            strMid = "FU_REC_WEEKLY_SCHED_THR_START_M_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_THR_START",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchSM.Add(strMid);

                                            strMid = "FU_REC_WEEKLY_SCHED_THR_END_H_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_THR_END",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchEH.Add(strMid);

                                            strMid = "FU_REC_WEEKLY_SCHED_THR_END_M_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_THR_END",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchEM.Add(strMid);
                                        }
                                    }
                                }
                                break;
                            }
                            // Same construction, gated on RecWeekly[5].
                            case "FU_REC_WEEKLY_SCHED_FRI_END":
                            {
                                if (MainDataList.SchedData.RecWeekly[5])
                                {
                                    iSchedCnt = SSCommon.GetMaximumNumberOfDisplayDigits(12);

                                    for (iHour = 1; iHour <= 12; iHour++)
                                    {
                                        if (iHour >= MainDataList.SchedData.RecWeeklyStart &&
                                            iHour <= MainDataList.SchedData.RecWeeklyEnd)
                                        {
                                            strSchedAdd = SSCommon.ZeroFillFormat(iHour, iSchedCnt);

                                            string strMid = "FU_REC_WEEKLY_SCHED_FRI_START_H_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_FRI_START",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchSH.Add(strMid);

                                            strMid = "FU_REC_WEEKLY_SCHED_FRI_START_M_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_FRI_START",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchSM.Add(strMid);

                                            strMid = "FU_REC_WEEKLY_SCHED_FRI_END_H_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_FRI_END",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchEH.Add(strMid);

                                            strMid = "FU_REC_WEEKLY_SCHED_FRI_END_M_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_FRI_END",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchEM.Add(strMid);
                                        }
                                    }
                                }
                                break;
                            }
                            // Same construction, gated on RecWeekly[6].
                            case "FU_REC_WEEKLY_SCHED_SAT_END":
                            {
                                if (MainDataList.SchedData.RecWeekly[6])
                                {
                                    iSchedCnt = SSCommon.GetMaximumNumberOfDisplayDigits(12);

                                    for (iHour = 1; iHour <= 12; iHour++)
                                    {
                                        if (iHour >= MainDataList.SchedData.RecWeeklyStart &&
                                            iHour <= MainDataList.SchedData.RecWeeklyEnd)
                                        {
                                            strSchedAdd = SSCommon.ZeroFillFormat(iHour, iSchedCnt);

                                            string strMid = "FU_REC_WEEKLY_SCHED_SAT_START_H_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_SAT_START",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchSH.Add(strMid);

                                            strMid = "FU_REC_WEEKLY_SCHED_SAT_START_M_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_SAT_START",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchSM.Add(strMid);

                                            strMid = "FU_REC_WEEKLY_SCHED_SAT_END_H_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_SAT_END",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchEH.Add(strMid);

                                            strMid = "FU_REC_WEEKLY_SCHED_SAT_END_M_" + strSchedAdd;
                                            gdBase.AddScheduleData(strMid,
                                                "FU_REC_WEEKLY_SCHED_SAT_END",
                                                strSchedAdd
                                            );
                                            m_aryMidListSchEM.Add(strMid);
                                        }
                                    }
                                }
                                break;
                            }
                            default:
                            {
                                // Any caption not handled above becomes one column named after its
                                // key. The key is also remembered so MakeGridRowsData can fill the
                                // column from terminal data.
                                gdBase.MakeListHeaderCode5(strItemName, null);
                                m_aryMidList.Add(strItemName);
                                break;
                            }
                        }
                    }
                }
                #endregion 録音設定一覧画面に表示する項目の設定。

                //CellMerage対象設定
                for (int iRow = 0; iRow < ROWS_FIXED; iRow++)
                {
                    // Only header rows are opened for merging. Equal adjacent captions in those
                    // rows, such as the shared day captions of schedule columns, can then merge
                    // into one header cell.
                    gdBase.Rows[iRow].AllowMerging = true;
                }
                for (int iCol = gdBase.Cols.Fixed; iCol < gdBase.Cols.Count; iCol++)
                {
                    gdBase.Cols[iCol].AllowMerging = true;
                }

                // dropdown list
                gdBase.SetCellDataMap(ComboBoxItems.YesOrNo, "FU_REC_SUPERVISION_TRIGGER_CALLRECEIVE");
                gdBase.SetCellDataMap(ComboBoxItems.YesOrNo, "FU_REC_SUPERVISION_TRIGGER_CALLING");
                gdBase.SetCellDataMap(ComboBoxItems.YesOrNo, "FU_REC_SUPERVISION_TRIGGER_MONITOR");
                gdBase.SetCellDataMap(ComboBoxItems.YesOrNo, "FU_REC_SUPERVISION_TRIGGER_CALLSEND");
                gdBase.SetCellDataMap(ComboBoxItems.YesOrNo, "FU_REC_SUPERVISION_TRIGGER_TALKING");
                gdBase.SetCellDataMap(ComboBoxItems.YesOrNo, "FU_REC_SUPERVISION_TRIGGER_MONITORED");
                gdBase.SetCellDataMap(ComboBoxItems.YesOrNo, "FU_REC_SUPERVISION_TRIGGER_SCHED");
                gdBase.SetCellDataMap(ComboBoxItems.RecChannel, "FU_REC_CHANNEL");
                gdBase.SetCellDataMap(ComboBoxItems.RecOverWrite, "FU_REC_OVERWRITTEN_FUNC");
                gdBase.SetCellDataMap(ComboBoxItems.RecFileDivideTime, "FU_REC_DIVIDETIME");
                gdBase.SetCellDataMap(ComboBoxItems.RecAutoStopTime, "FU_REC_AUTOSTOP_TIME");
                gdBase.SetCellDataMap(ComboBoxItems.RecLeave, "FU_REC_MANUAL_CONTROL_FUNC");
                gdBase.SetCellDataMap(ComboBoxItems.RecUse, "FU_REC_ADD_FUNC");

                //共通
                this.MakeGridRowsData(SqlConn);
            }
            catch
            {
                throw;
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }
        /// <summary>
        /// コンテキストメニュー
        /// </summary>
        private void InitializeContextMenu()
        {
            try
            {
                // The menu has two items: item 0 is copy and item 1 is paste. The handlers below
                // refer to them by these indexes.
                ContextMenuStrip Ctr = new ContextMenuStrip();
                Ctr.Items.Add(SSConstLanguage.LanguageData.ContextCopy, SSCommon.g_ImgCopy);
                Ctr.Items.Add(SSConstLanguage.LanguageData.ContextPaste, SSCommon.g_ImgPaste);

                //---------------------------------------------

                Ctr.Items[0].Click += (sender, e) =>
                {
                    //コピー
                    gdBase.CellRangeCopy();
                };

                // Pasting itself only places values. The loop that follows replays the AfterEdit
                // logic on every pasted cell, so each cell is marked for update and FU_REC_MODE
                // changes recolour their rows.
                Ctr.Items[1].Click += (sender, e) =>
                {
                    //貼り付け
                    //  AfterEditイベントでエディットした端末は「更新対象」に入る
                    gdBase.CellRangePaste();

                    // Row/Col is where the selection started and RowSel/ColSel is where it ended,
                    // so either pair can be the smaller one. Swapping normalizes the bounds: Row 8
                    // with RowSel 6 gives a loop from 6 to 8.
                    int IniRow = gdBase.Row;
                    int IniCol = gdBase.Col;
                    int EndRow = gdBase.RowSel;
                    int EndCol = gdBase.ColSel;
                    if (IniRow > EndRow)
                    {
                        int work = IniRow;
                        IniRow = EndRow;
                        EndRow = work;
                    }
                    if (IniCol > EndCol)
                    {
                        int work = IniCol;
                        IniCol = EndCol;
                        EndCol = work;
                    }
                    for (int i = IniRow; i <= EndRow; i++)
                    {
                        for(int j = IniCol; j <= EndCol; j++)
                        {
                            // Columns whose DataType is Boolean are not replayed through
                            // AfterEdit. Every other pasted cell, including cells in key columns,
                            // is passed on, and AfterEdit itself ignores the first five columns.
                            if (!(gdBase.Cols[j].DataType != null && gdBase.Cols[j].DataType.Equals(typeof(System.Boolean))))
                            {
                                gdBase_AfterEdit(gdBase, new RowColEventArgs(i, j));
                            }
                        }
                    }
                };
                //---------------------------------------------

                gdBase.ContextMenuStrip = Ctr;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Standard designer disposal: components is released only when disposing managed
            // resources, then the base class disposes the form and its controls, including gdBase.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion -----</ Constructor / Destructor ---->

        #region -----< Event Method >-----

        /// <summary>
        /// グリッド エディットイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gdBase_AfterEdit(object sender, RowColEventArgs e)
        {
            // Raised by the grid after a user edit, and also called directly by the paste replays
            // with a synthetic RowColEventArgs for each pasted cell. Errors are reported and
            // swallowed.
            try
            {
                int iCol = e.Col;
                int iRow = e.Row;

                //---------------------------------------------
                //固定列以外でエディットがあった場合
                if (iCol > (ROWS_FIXED - 1))
                {
                    // Reached only for columns at index 5 or higher, so editing the frozen key
                    // columns marks nothing.
                    CellStyle Stylen;

                    // The loops run from the edited cell to RowSel/ColSel. When the selection end
                    // lies above or to the left of e.Row/e.Col, only the edited cell is marked. The
                    // paste replay calls this once per cell, so cells toward the selection end are
                    // marked more than once.
                    int EndRow = Math.Max(gdBase.RowSel, iRow);
                    int EndCol = Math.Max(gdBase.ColSel, iCol);

                    for (int ii = iRow; ii <= EndRow; ii++)
                    {
                        for (int jj = iCol; jj <= EndCol; jj++)
                        {
                            Stylen = gdBase.GetCellRange(ii, jj).StyleDisplay;
                            // Background colour acts as the editability flag here: title-coloured
                            // and uneditable-coloured cells are skipped, and every other cell in
                            // the range is passed to CellEditable. Code that greys out a cell must
                            // use m_ColorUnEditable, or the cell will still be marked for update.
                            if ((Stylen.BackColor != SSConst.m_TitleGridColor && Stylen.BackColor != SSConst.m_ColorUnEditable))
                            {
                                //更新対象
                                gdBase.CellEditable(ii, jj, string.Empty);
                            }
                        }                    
                    }

                    // A change to the recording mode alters which trigger columns may be edited in
                    // that row, so their colours are recomputed at once.
                    string strColName = gdBase.Cols[iCol].Name;
                    switch (strColName)
                    {
                        case "FU_REC_MODE":
                        {
                            this.RecModeChange(iRow, iCol);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// グリッド 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gdBase_SelChange(object sender, EventArgs e)
        {
            // Keeps SSCommon.g_TerminalNumber equal to the terminal of the current row, so other
            // screens and the parent form's device-type label follow the selection.
            try
            {
                SSCommon.WriteLog("Debug::ListRecordingSetting::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::START");

                // Rows below Fixed + Frozen (5 + 0 here) are terminal rows. Selecting a header row
                // clears the shared terminal number instead of reading BI_NODE_NO from a header
                // cell.
                if (gdBase.Row >= (gdBase.Rows.Fixed + gdBase.Rows.Frozen))
                {
                    //編集行の場合はgrid上の端末番号を共通変数に入れる
                    SSCommon.g_TerminalNumber = SSCommon.TryParseString(gdBase.GetData(gdBase.Row, "BI_NODE_NO"));
                }
                else {
                    SSCommon.g_TerminalNumber = string.Empty;
                }
                ((Parent)this.ParentForm).SetDeviceTypeLabel(SSCommon.g_TerminalNumber);

                SSCommon.WriteLog("Debug::ListRecordingSetting::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::END");
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// グリッド KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gdBase_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete and Ctrl+X mark the selected cells for update. Ctrl+V and Shift+Insert paste
            // and replay AfterEdit over the pasted cells. Ctrl+C copies. Other keys pass through
            // untouched.
            try
            {
                CellRange sel = gdBase.Selection;

                //CellエディットKeyコントロール
                if (e.KeyCode == Keys.Delete || e.KeyData == (Keys.X | Keys.Control))
                {
                    //---------------------------------------------
                    for (int iCol = sel.c1; iCol <= sel.c2; iCol++)
                    {
                        // Columns are scanned left to right. Meeting any dropdown-backed column
                        // ends the whole handler with the key suppressed, so columns to its left
                        // have already been marked but columns to its right are not visited.
                        if (iCol > (ROWS_FIXED - 1))
                        {
                            switch (gdBase.Cols[iCol].Name)
                            {
                                case "FU_REC_MODE":
                                case "FU_REC_SUPERVISION_TRIGGER_CALLRECEIVE":
                                case "FU_REC_SUPERVISION_TRIGGER_CALLING":
                                case "FU_REC_SUPERVISION_TRIGGER_MONITOR":
                                case "FU_REC_SUPERVISION_TRIGGER_CALLSEND":
                                case "FU_REC_SUPERVISION_TRIGGER_TALKING":
                                case "FU_REC_SUPERVISION_TRIGGER_MONITORED":
                                case "FU_REC_SUPERVISION_TRIGGER_SCHED":
                                case "FU_REC_CHANNEL":
                                case "FU_REC_OVERWRITTEN_FUNC":
                                case "FU_REC_DIVIDETIME":
                                case "FU_REC_AUTOSTOP_TIME":
                                case "FU_REC_MANUAL_CONTROL_FUNC":
                                case "FU_REC_ADD_FUNC":
                                {
                                    // Setting Handled stops the grid from clearing these dropdown
                                    // cells, so Delete and Ctrl+X never empty them.
                                    e.Handled = true;
                                    return;
                                }
                                default:
                                {
                                    CellStyle Stylen;
                                    // Uses the same colour test as AfterEdit over every selected
                                    // row in this column, so greyed-out and header cells stay
                                    // unmarked.
                                    for (int iRow = sel.r1; iRow <= sel.r2; iRow++)
                                    {
                                        Stylen = gdBase.GetCellRange(iRow, iCol).StyleDisplay;
                                        if ((Stylen.BackColor != SSConst.m_TitleGridColor && Stylen.BackColor != SSConst.m_ColorUnEditable))
                                        {
                                            //更新対象
                                            gdBase.CellEditable(iRow, iCol, string.Empty);
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    //---------------------------------------------
                }
                else if (e.KeyData == (Keys.V | Keys.Control) || 
                    e.KeyData == (Keys.Shift | Keys.Insert))
                {
                    //貼り付け
                    e.Handled = true;
                    //  AfterEditイベントでエディットした端末は「更新対象」に入る
                    gdBase.CellRangePaste();

                    // Same normalize-and-replay sequence as the context-menu paste item. Handled
                    // is set first so the grid does not run its own paste on top of
                    // CellRangePaste.
                    int IniRow = gdBase.Row;
                    int IniCol = gdBase.Col;
                    int EndRow = gdBase.RowSel;
                    int EndCol = gdBase.ColSel;
                    if (IniRow > EndRow)
                    {
                        int work = IniRow;
                        IniRow = EndRow;
                        EndRow = work;
                    }
                    if (IniCol > EndCol)
                    {
                        int work = IniCol;
                        IniCol = EndCol;
                        EndCol = work;
                    }
                    for (int i = IniRow; i <= EndRow; i++)
                    {
                        for (int j = IniCol; j <= EndCol; j++)
                        {
                            if (!(gdBase.Cols[j].DataType != null && gdBase.Cols[j].DataType.Equals(typeof(System.Boolean))))
                            {
                                gdBase_AfterEdit(gdBase, new RowColEventArgs(i, j));
                            }
                        }
                    }
                }
                else if (e.KeyData == (Keys.C | Keys.Control))
                {
                    //コピー
                    e.Handled = true;
                    // Copy changes no cell, so nothing is marked.
                    gdBase.CellRangeCopy();
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion -----</ Event Method ---->

        #region -----< Method >-----

        /// <summary>
        /// データ保持と設定
        /// </summary>
        private void MakeGridRowsData(System.Data.SQLite.SQLiteConnection SqlConn)
        {
            // Adds one grid row per terminal in the filtered window and sets that row's values,
            // dropdown lists and cell colours. It assumes the columns and schedule name lists from
            // InitializeGrid already exist, and it appends the hidden EDIT_ROW column the first
            // time it runs.
            string strDeviceType = null;

            int iDigit = 0;

            //端末情報
            TerminalDataList aTerminalData = new TerminalDataList();
            TerminalBaseDataList TerminalBase = null;
            string strDT = string.Empty;
            bool blRow = false;

            // Must equal the suffix width used when the schedule column names were built, or the
            // slot numbers parsed below will be wrong.
            iDigit = SSCommon.GetMaximumNumberOfDisplayDigits(12);

            int iValue = 0;
            System.Collections.Generic.List<string> Data = null ;

            int iIni = 0;
            int iEnd = 0;

            // Terminals matching the filter named by SSCommon.g_NextSelectName.
            // GetTermDispRowsIndex then narrows them to the half-open range [iIni, iEnd) of that
            // array, and only those terminals get rows.
            SupportTool.Ixg.ConfigFiles.SystemDataList.TermTouRoom[] TermTouRoomName = DisplayTermFilter.TargetRowsGet(
                SqlConn, SSCommon.g_NextSelectName
            );

            SSCommon.GetTermDispRowsIndex(ref iIni, ref iEnd, TermTouRoomName.Length);
            for (int ii = iIni; ii < iEnd; ii++)
            {
                // TERM_NO_CD is the key into MainDataList.TerminalBaseList. The device type read
                // from that entry selects the key used for every capability check below.
                string strTermKey = TermTouRoomName[ii].TERM_NO_CD;

                //------------------------------------------

                TerminalBase = MainDataList.TerminalBaseList[strTermKey];

                //機器区分
                strDT = TerminalBase.TerminalData["BI_DEVICE_TYPE"];

                //機器区分キー
                strDeviceType = MainDataList.DeviceTypes[strDT].KeyName;

                //------------------------------------------
                SSCommon.SettingDataInit(ref aTerminalData);
                // aTerminalData is reset and reloaded for each terminal, so no values carry over
                // from the previous row.
                SSCommon.IsDBDataMinimumRead(
                    SqlConn, strTermKey, ref aTerminalData, "FU_REC_MODE", false, null
                );
                //新規行登録
                gdBase.Rows.Add();
                // Rows.Add appends at the end, so the new row's index is the last index.
                int Row = gdBase.Rows.Count - 1;
                
                //初期表示の設定
                gdBase.MakeHeaderData(SqlConn, Row, TerminalBase, 
                    SSCommon.TryParseInt32(TerminalBase.TerminalData["CONS_NUMBER"]));

                // Each row gets its own mode list, with choices filtered by device type in
                // CreateContactRecModeUseComboList.
                gdBase.SetCellDataMap(
                    CreateContactRecModeUseComboList(strDeviceType),
                    Row, "FU_REC_MODE"
                );

                // Fills only the columns listed in m_aryMidList. Schedule cells are filled further
                // down from RecordingWeeklySched.
                gdBase.MakeListData(Row, aTerminalData, m_aryMidList, SSCommon.ChkReleaseType(TerminalBase));

                //グリッド書き込み許可項目
                if (!QuaviLin.Commons.Device.CanEditRecSupervisionTriggerCallreceive(strDeviceType))
                {
                    // Each check greys one column for devices that cannot edit it. Because later
                    // statements also set colours, the last assignment to a cell decides how it
                    // appears.
                    gdBase.GetCellRange(Row,
                        gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_CALLRECEIVE"].Index)
                        .StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }
                if (!QuaviLin.Commons.Device.CanEditRecSupervisionTriggerCalling(strDeviceType))
                {
                    gdBase.GetCellRange(Row,
                        gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_CALLING"].Index)
                        .StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }
                if (!QuaviLin.Commons.Device.CanEditRecSupervisionTriggerMonitor(strDeviceType))
                {
                    gdBase.GetCellRange(Row,
                        gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_MONITOR"].Index)
                        .StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }
                if (!QuaviLin.Commons.Device.CanEditRecOverwrittenFunc(strDeviceType))
                {
                    gdBase.GetCellRange(Row,
                        gdBase.Cols["FU_REC_OVERWRITTEN_FUNC"].Index)
                        .StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }
                if (!QuaviLin.Commons.Device.CanEditRecDividetime(strDeviceType))
                {
                    gdBase.GetCellRange(Row,
                        gdBase.Cols["FU_REC_DIVIDETIME"].Index)
                        .StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }
                if (!QuaviLin.Commons.Device.CanEditRecAutostopTime(strDeviceType))
                {
                    gdBase.GetCellRange(Row,
                        gdBase.Cols["FU_REC_AUTOSTOP_TIME"].Index)
                        .StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }
                if (!QuaviLin.Commons.Device.CanEditRecManualControlFunc(strDeviceType))
                {
                    gdBase.GetCellRange(Row,
                        gdBase.Cols["FU_REC_MANUAL_CONTROL_FUNC"].Index)
                        .StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }

                // The stored mode value chooses how the four trigger columns are coloured, and
                // only for devices that can switch recording mode. A value of "2" makes them
                // editable. A value of "1" greys them and FU_REC_ADD_FUNC. Any other value, or a
                // device that cannot switch, greys the four triggers only.
                if (SSCommon.TryParseString(gdBase.GetData(Row,
                        gdBase.Cols["FU_REC_MODE"].Index))
                    .Equals("2") &&
                    QuaviLin.Commons.Device.CanModeSwitchRecording(strDeviceType))
                {
                    gdBase.GetCellRange(Row,
                        gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_CALLSEND"].Index)
                        .StyleNew.BackColor = SSConst.m_ColorEditable;

                    gdBase.GetCellRange(Row,
                        gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_TALKING"].Index)
                        .StyleNew.BackColor = SSConst.m_ColorEditable;

                    gdBase.GetCellRange(Row,
                        gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_MONITORED"].Index)
                        .StyleNew.BackColor = SSConst.m_ColorEditable;

                    gdBase.GetCellRange(Row,
                        gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_SCHED"].Index)
                        .StyleNew.BackColor = SSConst.m_ColorEditable;
                }
                else if (SSCommon.TryParseString(gdBase.GetData(Row,
                            gdBase.Cols["FU_REC_MODE"].Index))
                         .Equals("1") &&
                         QuaviLin.Commons.Device.CanModeSwitchRecording(strDeviceType))
                {
                    gdBase.GetCellRange(Row,
                        gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_CALLSEND"].Index)
                        .StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    gdBase.GetCellRange(Row,
                        gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_TALKING"].Index)
                        .StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    gdBase.GetCellRange(Row,
                        gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_MONITORED"].Index)
                        .StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    gdBase.GetCellRange(Row,
                        gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_SCHED"].Index)
                        .StyleNew.BackColor = SSConst.m_ColorUnEditable;

                    gdBase.GetCellRange(Row,
                        gdBase.Cols["FU_REC_ADD_FUNC"].Index)
                        .StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }
                else
                {
                    gdBase.GetCellRange(Row, 
                        gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_CALLSEND"].Index)
                        .StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    gdBase.GetCellRange(Row, 
                        gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_TALKING"].Index)
                        .StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    gdBase.GetCellRange(Row, 
                        gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_MONITORED"].Index)
                        .StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    gdBase.GetCellRange(Row, 
                        gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_SCHED"].Index)
                        .StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }

                // For this one device key the overwrite column is greyed regardless of the earlier
                // capability result.
                if(strDeviceType.Equals("IX-SOFT"))
                {
                    gdBase.GetCellRange(Row, 
                        gdBase.Cols["FU_REC_OVERWRITTEN_FUNC"].Index)
                        .StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }

                // Without scheduled recording, every schedule cell in the row is greyed and left
                // without time lists or values.
                if (!QuaviLin.Commons.Device.CanScheduledRecording(strDeviceType))
                {
                    for (int iMid = 0; iMid < m_aryMidListSchSH.Count; iMid++)
                    {
                        gdBase.GetCellRange(Row,
                            gdBase.Cols[m_aryMidListSchSH[iMid]].Index
                            ).StyleNew.BackColor = SSConst.m_ColorUnEditable;

                        gdBase.GetCellRange(Row,
                            gdBase.Cols[m_aryMidListSchSM[iMid]].Index
                            ).StyleNew.BackColor = SSConst.m_ColorUnEditable;

                        gdBase.GetCellRange(Row,
                            gdBase.Cols[m_aryMidListSchEH[iMid]].Index
                            ).StyleNew.BackColor = SSConst.m_ColorUnEditable;

                        gdBase.GetCellRange(Row,
                            gdBase.Cols[m_aryMidListSchEM[iMid]].Index
                            ).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                }
                else {
                    //時刻コンボボックス設定
                    for (int iMid = 0; iMid < m_aryMidListSchSH.Count; iMid++)
                    {
                        // Start and end hours share the hour list, and start and end minutes share
                        // the minute list. The lists are set per cell, so rows greyed above never
                        // receive them.
                        gdBase.SetCellCmbData(ComboBoxItems.HourPeriod,
                            Row, gdBase.Cols[m_aryMidListSchSH[iMid]].Index);
                        gdBase.SetCellCmbData(ComboBoxItems.MinutePeriod,
                            Row, gdBase.Cols[m_aryMidListSchSM[iMid]].Index);

                        gdBase.SetCellCmbData(ComboBoxItems.HourPeriod,
                            Row, gdBase.Cols[m_aryMidListSchEH[iMid]].Index);
                        gdBase.SetCellCmbData(ComboBoxItems.MinutePeriod,
                            Row, gdBase.Cols[m_aryMidListSchEM[iMid]].Index);
                    }

                    //週間スケジュールコンボボックス設定
                    for (int iMid = 0; iMid < m_aryMidListSchSH.Count; iMid++)
                    {
                        // The slot number is taken from the last iDigit characters of the
                        // start-hour column name. For example, "..._SUN_START_H_03" gives "03",
                        // which becomes 3, and that number is the key looked up in the day's
                        // schedule dictionary.
                        iValue = SSCommon.TryParseInt32(
                            m_aryMidListSchSH[iMid].Remove(0, m_aryMidListSchSH[iMid].Length - iDigit));

                        int iWeek = SSCommon.GetWeekIndex(m_aryMidListSchSH[iMid], WEEKLY_SCHED_BEFORE);

                        // A slot with no stored entry keeps its four cells empty. The stored
                        // string is split into a start half (item 0) and an end half (item 1), and
                        // each half is split on ':' into hour and minute. The halves are the two
                        // parts that WeeklySchedSave joins with "&&&".
                        if (aTerminalData.RecordingWeeklySched[iWeek].ContainsKey(iValue))
                        {
                            Data = SSCommon.SubStringData(
                                aTerminalData.RecordingWeeklySched[iWeek][iValue]);

                            List<string> workData = SSCommon.SubStringData(
                                SSCommon.GetArrayItem(Data, 0, false), ":");

                            gdBase.SetData(Row, m_aryMidListSchSH[iMid], SSCommon.GetArrayItem(workData, 0, false));
                            gdBase.SetData(Row, m_aryMidListSchSM[iMid], SSCommon.GetArrayItem(workData, 1, false));

                            workData = SSCommon.SubStringData(SSCommon.GetArrayItem(Data, 1, false), ":");

                            gdBase.SetData(Row, m_aryMidListSchEH[iMid], SSCommon.GetArrayItem(workData, 0, false));
                            gdBase.SetData(Row, m_aryMidListSchEM[iMid], SSCommon.GetArrayItem(workData, 1, false));
                        }
                    }
                }

                // Runs after the mode branches, so it can grey FU_REC_ADD_FUNC even where a mode
                // branch left it editable.
                if (!QuaviLin.Commons.Device.CanEditRecAddFunc(strDeviceType))
                {
                    gdBase.GetCellRange(Row,
                        gdBase.Cols["FU_REC_ADD_FUNC"].Index
                        ).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }

                //編集行判定
                if (gdBase.Rows[Row].Visible)
                {
                    // blRow records whether at least one added row is visible. If none is, and the
                    // display is not in its opening phase, the user is told that no terminal was
                    // found.
                    blRow = true;
                }
            }

            if (!blRow && !SSCommon.g_Opening)
            {
                //nodataの場合、メッセージを出力
                SSCommon.MessageComplete(MessageCommon.MsgComWarTerminalNotFound);
            }

            //Finishボタンタップ判定用列
            if (gdBase.Cols[gdBase.Cols.Count - 1].Name != "EDIT_ROW")
            {
                // EDIT_ROW is added only when it is not already the last column. Later calls
                // through DispChange then reuse it instead of appending duplicates.
                // ErrCheckScheduleRecording reads it to find edited rows.
                gdBase.Cols.Add();
                gdBase.Cols[gdBase.Cols.Count - 1].Name = "EDIT_ROW";
                gdBase.Cols[gdBase.Cols.Count - 1].Visible = false;
            }
        }
        /// <summary>
        /// Recolours the mode-dependent columns of one row after its FU_REC_MODE cell changes.
        /// intCol must be the FU_REC_MODE column, because its value chooses the branch. Mode values
        /// other than "1", "2" and "3" change nothing.
        /// </summary>
        public void RecModeChange(int intRow, int intCol)
        {
            try
            {
                System.Data.SQLite.SQLiteConnection SqlConn = null;
                TerminalDataList aTerminalData = new TerminalDataList();

                string strData = string.Empty;

                //呼出先をOpenすると先に開いているAdapterのOpenが重なるのでここで開いて閉じる
                string strTNo = SSCommon.TryParseString(gdBase.GetData(intRow, "BI_NODE_NO"));
                // The connection is opened only for this one read and closed right after.
                // Everything below uses the loaded aTerminalData and the grid.
                SqlConn = SQLCommon.ROpenDataBese();
                SSCommon.SettingDataInit(ref aTerminalData);
                SSCommon.IsDBDataMinimumRead(
                    SqlConn, strTNo, ref aTerminalData, "FU_REC_MODE", false, null
                );
                SQLCommon.CloseDataBese(ref SqlConn);

                //機器区分
                string strDT = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[strTNo], "BI_DEVICE_TYPE");

                //機器区分キー
                string strDeviceType = MainDataList.DeviceTypes[strDT].KeyName;

                //------------------------------------------

                if ("2".Equals(SSCommon.TryParseString(gdBase.GetData(intRow, intCol))))
                {
                    // For devices that can switch mode, each trigger cell compares its stored
                    // value with the current grid value. Equal values give the editable colour and
                    // differing values give the editing colour, so unsaved differences stay
                    // visible after the switch.
                    if (QuaviLin.Commons.Device.CanModeSwitchRecording(strDeviceType))
                    {
                        string strTDL = SSCommon.TDataListRead(aTerminalData, "FU_REC_SUPERVISION_TRIGGER_CALLSEND");
                        strData = SSCommon.TryParseString(gdBase.GetData(intRow, "FU_REC_SUPERVISION_TRIGGER_CALLSEND"));
                        if (strTDL == strData)
                        {
                            gdBase.GetCellRange(intRow,
                                gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_CALLSEND"].Index
                                ).StyleNew.BackColor = SSConst.m_ColorEditable;
                        }
                        else
                        {
                            gdBase.GetCellRange(intRow,
                                gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_CALLSEND"].Index
                                ).StyleNew.BackColor = SSConst.m_ColorEditing;
                        }

                        string strTDLT = SSCommon.TDataListRead(aTerminalData, "FU_REC_SUPERVISION_TRIGGER_TALKING");
                        strData = SSCommon.TryParseString(gdBase.GetData(intRow, "FU_REC_SUPERVISION_TRIGGER_TALKING"));
                        if (strTDLT == strData)
                        {
                            gdBase.GetCellRange(intRow,
                                gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_TALKING"].Index
                                ).StyleNew.BackColor = SSConst.m_ColorEditable;
                        }
                        else
                        {
                            gdBase.GetCellRange(intRow,
                                gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_TALKING"].Index
                                ).StyleNew.BackColor = SSConst.m_ColorEditing;
                        }

                        string strTDLD = SSCommon.TDataListRead(aTerminalData, "FU_REC_SUPERVISION_TRIGGER_MONITORED");
                        strData = SSCommon.TryParseString(gdBase.GetData(intRow, "FU_REC_SUPERVISION_TRIGGER_MONITORED"));
                        if (strTDLD == strData)
                        {
                            gdBase.GetCellRange(intRow,
                                gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_MONITORED"].Index
                                ).StyleNew.BackColor = SSConst.m_ColorEditable;
                        }
                        else
                        {
                            gdBase.GetCellRange(intRow,
                                gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_MONITORED"].Index
                                ).StyleNew.BackColor = SSConst.m_ColorEditing;
                        }

                        string strTDLS = SSCommon.TDataListRead(aTerminalData, "FU_REC_SUPERVISION_TRIGGER_SCHED");
                        strData = SSCommon.TryParseString(gdBase.GetData(intRow, "FU_REC_SUPERVISION_TRIGGER_SCHED"));
                        if (strTDLS == strData)
                        {
                            gdBase.GetCellRange(intRow,
                                gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_SCHED"].Index
                                ).StyleNew.BackColor = SSConst.m_ColorEditable;
                        }
                        else
                        {
                            gdBase.GetCellRange(intRow,
                                gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_SCHED"].Index
                                ).StyleNew.BackColor = SSConst.m_ColorEditing;
                        }

                        // Under mode "2", FU_REC_ADD_FUNC is greyed for the two device keys listed
                        // here and editable for every other device that can switch mode.
                        if (strDeviceType == "IX-SS" || strDeviceType == "IX-FA")
                        {
                            gdBase.GetCellRange(intRow,
                            gdBase.Cols["FU_REC_ADD_FUNC"].Index
                            ).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        }
                        else
                        {
                            gdBase.GetCellRange(intRow,
                            gdBase.Cols["FU_REC_ADD_FUNC"].Index
                            ).StyleNew.BackColor = SSConst.m_ColorEditable;
                        }
                    }
                    else
                    {
                        // Devices that cannot switch mode get all four triggers greyed.
                        // FU_REC_ADD_FUNC is then greyed only for the one device key checked
                        // below.
                        gdBase.GetCellRange(intRow,
                            gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_CALLSEND"].Index
                            ).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        gdBase.GetCellRange(intRow,
                            gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_TALKING"].Index
                            ).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        gdBase.GetCellRange(intRow,
                            gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_MONITORED"].Index
                            ).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        gdBase.GetCellRange(intRow,
                            gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_SCHED"].Index
                            ).StyleNew.BackColor = SSConst.m_ColorUnEditable;

                        if (strDeviceType == "IXG-2C7")
                        {
                            gdBase.GetCellRange(intRow,
                                gdBase.Cols["FU_REC_ADD_FUNC"].Index
                                ).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        }
                        else
                        {
                            gdBase.GetCellRange(intRow,
                                gdBase.Cols["FU_REC_ADD_FUNC"].Index
                                ).StyleNew.BackColor = SSConst.m_ColorEditable;
                        }
                    }

                }
                else if ("3".Equals(SSCommon.TryParseString(gdBase.GetData(intRow, intCol))))
                {
                    // Under mode "3", only devices that can switch mode are recoloured.
                    // FU_REC_ADD_FUNC is made editable for the three listed device keys and
                    // otherwise keeps its current colour.
                    if (QuaviLin.Commons.Device.CanModeSwitchRecording(strDeviceType))
                    {
                        gdBase.GetCellRange(intRow,
                            gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_CALLSEND"].Index
                            ).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        gdBase.GetCellRange(intRow,
                            gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_TALKING"].Index
                            ).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        gdBase.GetCellRange(intRow,
                            gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_MONITORED"].Index
                            ).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        gdBase.GetCellRange(intRow,
                            gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_SCHED"].Index
                            ).StyleNew.BackColor = SSConst.m_ColorUnEditable;

                        if (strDeviceType == "IX-DV" || strDeviceType == "IX-EA" || strDeviceType == "IXG-DM7")
                        {
                        gdBase.GetCellRange(intRow,
                        gdBase.Cols["FU_REC_ADD_FUNC"].Index
                        ).StyleNew.BackColor = SSConst.m_ColorEditable;
                        }
                    }
                }
                else if ("1".Equals(SSCommon.TryParseString(gdBase.GetData(intRow, intCol))))
                {
                    // Mode "1" greys all five dependent columns whatever the device type.
                    gdBase.GetCellRange(intRow,
                        gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_CALLSEND"].Index
                        ).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    gdBase.GetCellRange(intRow,
                        gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_TALKING"].Index
                        ).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    gdBase.GetCellRange(intRow,
                        gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_MONITORED"].Index
                        ).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    gdBase.GetCellRange(intRow,
                        gdBase.Cols["FU_REC_SUPERVISION_TRIGGER_SCHED"].Index
                        ).StyleNew.BackColor = SSConst.m_ColorUnEditable;

                    gdBase.GetCellRange(intRow,
                        gdBase.Cols["FU_REC_ADD_FUNC"].Index
                        ).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }
            }
            catch 
            {
                throw;
            }
        }

        /// <summary>
        /// 外部設定用BaseGridリンク移動
        /// </summary>
        /// <param name="strColName">列名(NULLで先頭)</param>
        public void LinkMove(string strColName)
        {
            // A null or empty name falls back to the first Sunday slot column.
            if (string.IsNullOrEmpty(strColName))
            {
                strColName = "FU_REC_WEEKLY_SCHED_SUN_START_H_01";
            }

            // That column name sets a fixed LeftCol of 19 instead of looking up its index. Every
            // other name scrolls to its own column index.
            if (strColName == "FU_REC_WEEKLY_SCHED_SUN_START_H_01")
            {
                //日曜０１時オン時間用
                gdBase.LeftCol = 19;
            }
            else {
                gdBase.LeftCol = gdBase.Cols[strColName].Index;
            }
        }
        /// <summary>
        /// 表示が変更された時の処理
        /// </summary>
        public void DispChange(System.Data.SQLite.SQLiteConnection SqlConn)
        {
            // Reloads the data rows when the filter or display changes. ParentForm must be a
            // Parent, and PrepareChgDsp decides whether the reload may go ahead.
            Parent obj = (Parent)this.ParentForm;

            try
            {
                //画面にあるエディットがあったらチェックしない
                if (obj.PrepareChgDsp(SqlConn))
                {
                    // Resetting the count to the header rows drops every terminal row but keeps
                    // all columns, so the schedule name lists stay valid for the refill.
                    gdBase.BeginUpdate();
                    //表示行数リセット
                    gdBase.Rows.Count = ROWS_FIXED;

                    // Rebuilds rows with the same logic as the first load. The existing EDIT_ROW
                    // column is reused.
                    this.MakeGridRowsData(SqlConn);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }

        /// <summary>
        ///  録音設定一覧画面 入力データエラーチェック
        /// </summary>
        public bool ErrCheckScheduleRecording(ref string strMsg)
        {
            // Returns false if any slot in any checked row is partly filled. Every row is still
            // checked, so all faulty slots get the error colour in a single pass.
            bool bResult = true;

            try
            {
                bool bCheckResult = false;
                string strTermKey = string.Empty;
                string strDeviceType = string.Empty;

                int iValue = 0;

                string strConStartTimeH = string.Empty;
                string strConStartTimeM = string.Empty;
                string strConEndTimeH = string.Empty;
                string strConEndTimeM = string.Empty;

                //入力済みデータの確認
                for (int iRow = ROWS_FIXED; iRow < gdBase.Rows.Count; iRow++)
                {
                    // Only rows whose hidden EDIT_ROW cell parses as true are checked, and only
                    // for devices that can record on a schedule. Every row checked here is added
                    // to m_aryEditRows, even if it fails.
                    if (SSCommon.TryParseBoolean(gdBase.GetData(iRow, "EDIT_ROW")))
                    {
                        strTermKey = SSCommon.TryParseString(gdBase.GetData(iRow, "BI_NODE_NO"));
                        strDeviceType = MainDataList.TerminalBaseList[strTermKey].TerminalData["BI_DEVICE_TYPE"];

                        //スケジュール録音対象の場合
                        if (QuaviLin.Commons.Device.CanScheduledRecording(MainDataList.DeviceTypes[strDeviceType].KeyName))
                        {
                            // Reset for each row. The view scrolls to the first slot of that row
                            // that has any value, so when several rows contain values, the last
                            // row checked decides where the view ends up.
                            bool bFlag = false;

                            for (iValue = 0; iValue < m_aryMidListSchSH.Count; iValue++)
                            {
                                //入力チェック
                                bCheckResult = false;
                                // A slot is valid only if all four cells are filled or all four
                                // are empty. For example, a start of 9:00 with an empty end minute
                                // is an error.
                                strConStartTimeH = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchSH[iValue]));
                                strConStartTimeM = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchSM[iValue]));
                                strConEndTimeH = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchEH[iValue]));
                                strConEndTimeM = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchEM[iValue]));

                                //オン・オフ時間がそれぞれセットされている
                                if (!string.IsNullOrEmpty(strConStartTimeH) &&
                                    !string.IsNullOrEmpty(strConStartTimeM) &&
                                    !string.IsNullOrEmpty(strConEndTimeH) &&
                                    !string.IsNullOrEmpty(strConEndTimeM))
                                {
                                    bCheckResult = true;
                                }

                                //オン・オフ時間が未設定
                                if (string.IsNullOrEmpty(strConStartTimeH) &&
                                    string.IsNullOrEmpty(strConStartTimeM) &&
                                    string.IsNullOrEmpty(strConEndTimeH) &&
                                    string.IsNullOrEmpty(strConEndTimeM))
                                {
                                    // A fully filled slot also reaches the else branch, because
                                    // only a fully empty slot counts as not entered for the scroll
                                    // target.
                                    bCheckResult = true;
                                }
                                else
                                {
                                    if (!bFlag)
                                    {
                                        // 最初の入力列へ移動
                                        gdBase.LeftCol = gdBase.Cols[m_aryMidListSchSH[iValue]].Index;
                                        bFlag = true;
                                    }
                                }

                                //設定不正
                                if (bCheckResult.Equals(false))
                                {
                                    // All four cells of the bad slot get the error colour. The
                                    // shared message is overwritten with the same text for each
                                    // error found.
                                    gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchSH[iValue]].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                                    gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchSM[iValue]].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                                    gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchEH[iValue]].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                                    gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchEM[iValue]].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                                    strMsg = MessageCommon.MsgWarListUpdate_Relation;
                                    bResult = false;
                                }
                                else
                                {
                                    //設定正常(背景色が変更済みの場合は、編集中に戻します)
                                    if (gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchSH[iValue]].Index).StyleNew.BackColor == SSConst.m_ColorErr)
                                        gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchSH[iValue]].Index).StyleNew.BackColor = SSConst.m_ColorEditing;
                                    // A slot that is now valid but was coloured as an error in an
                                    // earlier check goes back to the editing colour. Other colours
                                    // are left alone.
                                    if (gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchSM[iValue]].Index).StyleNew.BackColor == SSConst.m_ColorErr)
                                        gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchSM[iValue]].Index).StyleNew.BackColor = SSConst.m_ColorEditing;
                                    if (gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchEH[iValue]].Index).StyleNew.BackColor == SSConst.m_ColorErr)
                                        gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchEH[iValue]].Index).StyleNew.BackColor = SSConst.m_ColorEditing;
                                    if (gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchEM[iValue]].Index).StyleNew.BackColor == SSConst.m_ColorErr)
                                        gdBase.GetCellRange(iRow, gdBase.Cols[m_aryMidListSchEM[iValue]].Index).StyleNew.BackColor = SSConst.m_ColorEditing;
                                }
                            }
                            // 編集対象行をリストに格納
                            if (!m_aryEditRows.Contains(iRow))
                            {
                                // Contains prevents duplicates, although each row index is visited
                                // only once per call.
                                m_aryEditRows.Add(iRow);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is reported here and then rethrown, so the caller sees the exception
                // as well.
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

            return bResult;
        }

        /// <summary>
        ///  入力データチェック
        /// </summary>
        public bool IsCheckSched(ref string strMsg)
        {
            // Must run before SchedSave. It starts from an empty m_aryEditRows, and on failure
            // empties it again, so a save attempted after a failed check writes nothing.
            bool bResult = true;

            try
            {
                //リストをクリア
                m_aryEditRows.Clear();  

                // On success m_aryEditRows keeps every edited schedule-capable row for SchedSave.
                bResult = this.ErrCheckScheduleRecording(ref strMsg);
                if (!bResult)
                {
                    //リストをクリア
                    m_aryEditRows.Clear();
                    return bResult;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }

            return bResult;
        }
        /// <summary>
        /// 設定保存処理
        /// </summary>
        public void SchedSave(System.Data.SQLite.SQLiteConnection SqlConn)
        {
            // Writes the weekly schedule of every row collected by the last successful
            // IsCheckSched. Each terminal is re-read from the database, the grid's slots are
            // merged in, and the result is written to the terminal's schedule file.
            try
            {
                string strTermKey = string.Empty;
                TerminalDataList aTerminalData = new TerminalDataList();
                string strDeviceType = string.Empty;

                for (int iRow = ROWS_FIXED; iRow < gdBase.Rows.Count; iRow++)
                {
                    // Row indexes stored by the check are used as they are, so the grid's rows
                    // must not be rebuilt between the check and the save.
                    if (m_aryEditRows.Contains(iRow))
                    {
                        strTermKey = SSCommon.TryParseString(gdBase.GetData(iRow, "BI_NODE_NO"));
                        strDeviceType = MainDataList.TerminalBaseList[strTermKey].TerminalData["BI_DEVICE_TYPE"];
                        //スケジュール録音対象の場合
                        if (QuaviLin.Commons.Device.CanScheduledRecording(MainDataList.DeviceTypes[strDeviceType].KeyName))
                        {
                            // Starting from freshly read data means slots not shown as columns
                            // keep their stored entries. Only shown slots are added, replaced or
                            // removed.
                            SSCommon.SettingDataInit(ref aTerminalData);
                            SSCommon.IsDBDataMinimumRead(
                                SqlConn, strTermKey, ref aTerminalData, "FU_REC_MODE", false, null
                            );

                            //週間スケジュール保存処理
                            this.WeeklySchedSave(ref aTerminalData, iRow);

                            // ファイル保存
                            if (!SSCommon.WriteScheduleDataRecording(strTermKey, aTerminalData))
                            {
                                // A failed file write is only logged. The loop continues, and the
                                // colours below are reset for this row anyway.
                                SSCommon.WriteLog("Error::ListRecordingSetting::" + System.Reflection.MethodBase.GetCurrentMethod().Name
                                    + "::strTermKey=[" + strTermKey + "] Not-SaveFile");
                            }

                            //Grid背景色をもとに戻す
                            for (int iMid = 0; iMid < m_aryMidListSchSH.Count; iMid++)
                            {
                                // After saving, every schedule cell of the row returns to the
                                // editable colour, which clears earlier editing and error colours.
                                gdBase.GetCellRange(iRow,
                                    gdBase.Cols[m_aryMidListSchSH[iMid]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                                gdBase.GetCellRange(iRow,
                                    gdBase.Cols[m_aryMidListSchSM[iMid]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                                gdBase.GetCellRange(iRow,
                                    gdBase.Cols[m_aryMidListSchEH[iMid]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                                gdBase.GetCellRange(iRow,
                                    gdBase.Cols[m_aryMidListSchEM[iMid]].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }
        /// <summary>
        /// 週間スケジュール保存処理
        /// </summary>
        /// <param name="TDataList"></param>
        /// <param name="iRow"></param>
        public void WeeklySchedSave(ref TerminalDataList TDataList, int iRow)
        {
            // Merges one grid row's schedule cells into TDataList.RecordingWeeklySched and then
            // renumbers each day's entries from 1. Weekday and slot are recovered from each
            // start-hour column name, the same way as in MakeGridRowsData.
            try
            {
                string strConStartTimeH = string.Empty;
                string strConStartTimeM = string.Empty;
                string strConEndTimeH = string.Empty;
                string strConEndTimeM = string.Empty;

                int iValue = 0;
                // Must equal the suffix width used when naming the columns, so that the slot key
                // parsed below matches the loaded data.
                int iSchedCnt = SSCommon.GetMaximumNumberOfDisplayDigits(12);
                string strValue = string.Empty;

                int iWeek = -1;

                for (int iMid = 0; iMid < m_aryMidListSchSH.Count; iMid++)
                {
                    iValue = SSCommon.TryParseInt32(
                        m_aryMidListSchSH[iMid].Remove(0, m_aryMidListSchSH[iMid].Length - iSchedCnt));

                    iWeek = SSCommon.GetWeekIndex(m_aryMidListSchSH[iMid],WEEKLY_SCHED_BEFORE);

                    strConStartTimeH = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchSH[iMid]));
                    strConStartTimeM = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchSM[iMid]));
                    strConEndTimeH = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchEH[iMid]));
                    strConEndTimeM = SSCommon.TryParseString(gdBase.GetData(iRow, m_aryMidListSchEM[iMid]));

                    //オン・オフ時間が未設定
                    if (string.IsNullOrEmpty(strConStartTimeH) &&
                        string.IsNullOrEmpty(strConStartTimeM) &&
                        string.IsNullOrEmpty(strConEndTimeH) &&
                        string.IsNullOrEmpty(strConEndTimeM))
                    {
                        strValue = string.Empty;
                    }
                    else
                    {
                        // The stored format is "SH:SM&&&EH:EM", for example "9:00&&&10:30" if the
                        // cells hold 9, 00, 10 and 30. A slot with all four cells empty becomes an
                        // empty string, which means delete.
                        strValue = (strConStartTimeH + ":" + strConStartTimeM + "&&&") + (strConEndTimeH + ":" + strConEndTimeM);
                    }

                    // An existing key is removed when the slot is now empty and replaced
                    // otherwise. A missing key is added only when the slot has a value, so empty
                    // slots never create entries.
                    if (TDataList.RecordingWeeklySched[iWeek].ContainsKey(iValue))
                    {
                        if (string.IsNullOrEmpty(strValue))
                        {
                            TDataList.RecordingWeeklySched[iWeek].Remove(iValue);
                        }
                        else {
                            TDataList.RecordingWeeklySched[iWeek][iValue] = strValue;
                        }
                    }
                    else if(!string.IsNullOrEmpty(strValue))
                    {
                        TDataList.RecordingWeeklySched[iWeek].Add(iValue, strValue);
                    }
                }

                //先頭から１からにする
                System.Collections.Generic.List<string> List = new  System.Collections.Generic.List<string>();
                // Each non-empty day is rebuilt with keys 1..n in sorted value order. For example,
                // entries at keys 5 and 2 holding "9:00&&&10:00" and "8:00&&&9:00" become key 1
                // for "8:00&&&9:00" and key 2 for "9:00&&&10:00". On the next load those entries
                // appear in slots 01 and 02, not in the slots they were typed into.
                for (int iMid = 0; iMid < TDataList.RecordingWeeklySched.Count; iMid++)
                {
                    if (0 < TDataList.RecordingWeeklySched[iMid].Count)
                    {
                        List.Clear();
                        foreach(int key in TDataList.RecordingWeeklySched[iMid].Keys)
                        {
                            List.Add(TDataList.RecordingWeeklySched[iMid][key]);
                        }

                        // The sort compares whole strings, so the order follows the text of the
                        // start time and not its numeric value.
                        List.Sort();

                        // A new dictionary is assigned so the old keys are dropped before
                        // renumbering.
                        TDataList.RecordingWeeklySched[iMid] = new System.Collections.Generic.Dictionary<int, string>();
                        for (int iLoop = 0; iLoop < List.Count; iLoop++)
                        {
                            TDataList.RecordingWeeklySched[iMid].Add(iLoop + 1, List[iLoop]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// 機器に応じた録音モードのコンボボックスリストを作成
        /// </summary>
        /// <param name="strKeyName"></param>
        /// <returns></returns>
        public Dictionary<string, string> CreateContactRecModeUseComboList(string strKeyName)
        {
            // Starts from a copy of every RecMode entry and removes the modes the device cannot
            // use. The shared ComboBoxItems.RecMode dictionary is left unchanged.
            Dictionary<string, string> CtlList = new Dictionary<string, string>();

            try
            {
                foreach (string key in ComboBoxItems.RecMode.Keys)
                {
                    CtlList.Add(key,ComboBoxItems.RecMode[key]);
                }

                switch (strKeyName)
                {
                    // This device key loses modes "2" and "3". The six keys below lose mode "4"
                    // instead.
                    case "IXG-2C7":
                        CtlList.Remove("2");
                        CtlList.Remove("3");
                        break;
                    case "IXG-DM7":
                    case "IX-DV":
                    case "IX-SS":
                    case "IX-EA":
                    case "IX-DVM":
                    case "IX-FA":
                        CtlList.Remove("4");
                        break;
                    default:
                        // An unknown device key is logged, and the full mode list is returned
                        // unchanged.
                        SSCommon.WriteLog("Error::SSCommon::" + System.Reflection.MethodBase.GetCurrentMethod().Name
                            + "::strKeyName=[" + strKeyName + "] Nothing");
                        break;
                }
            }
            catch 
            {
                throw;
            }

            return CtlList;
        }
        #endregion -----</ Method ---->

        #region -----< Designer >-----

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListRecordingSetting));
            this.gdBase = new SupportTool.Controls.BaseGrid();
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // gdBase
            // 
            this.gdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gdBase.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            this.gdBase.AutoClipboard = true;
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:\"BackColor:AliceBlue;\";}\t";
            this.gdBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gdBase.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.gdBase.Location = new System.Drawing.Point(0, 0);
            this.gdBase.Name = "gdBase";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.gdBase.Size = new System.Drawing.Size(1029, 670);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 4;
            // 
            // ListRecordingSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(1029, 670);
            this.Controls.Add(this.gdBase);
            this.Name = "ListRecordingSetting";
            this.Text = "ListRecordingSetting";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion -----</ Designer ---->

    }
}
