/*
 * Builds a child display that shows call-destination settings in a grid built from a SQLite
 * connection. The class keeps a read-only table of column names keyed 0 through 8, each a list of
 * sixteen names in the same slot order. Index 3 holds the text form of the ring time, so the ring
 * count sits at index 4 and the timer-switch column at index 15. Key 0 has nulls in slots 5
 * through 11. Construction runs in a fixed order: designer controls, then the grid, then its
 * context menu, styling and event handlers, then the window title, the required-input label and
 * the caution text. An exception at any step is caught and passed to the shared error reporter, so
 * the constructor does not rethrow it.
 */
using C1.Win.Calendar;
using C1.Win.C1FlexGrid;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;
using System;
using System.Data.SQLite;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace SupportTool.Displays
{
    /// <summary>
    /// CA 呼出 - 発信先
    /// </summary>
    public partial class ListCallSend : ChildDisplay, ICautionList
    {
        #region 定数
        /// <summary>
        /// グリッドの行合計数
        /// </summary>
        private const int ROWS_COUNT = 5;

        /// <summary>
        /// グリッドの行の先頭項目数
        /// </summary>
        private const int ROWS_FIXED = 5;

        /// <summary>
        /// グリッドの行の固定数
        /// </summary>
        private const int ROWS_FROZEN = 0;
        #endregion

        #region メンバー変数
        /// <summary>
        /// 別スレッド
        /// </summary>
        private Thread m_Thread;

        /// <summary>
        /// 一括共通入力項目
        /// </summary>
        private int m_KindCallSend;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Label set up in the constructor: the default font at size 9, the grid title colour and
        /// the required-input text, placed near the grid's top-right corner.
        /// </summary>
        private System.Windows.Forms.Label lblInputRequired;

        /// <summary>
        /// Public, so code outside the display can reach the grid. The constructor routes its edit,
        /// selection, key and setup-editor events to this display and its mouse-click and
        /// context-menu events to the grid's own handlers. Validation goes to both.
        /// </summary>
        public BaseGrid gdBase;

        /// <summary>
        /// 個別スケジュールNo
        /// </summary>
        private System.Collections.Generic.Dictionary<int, int> m_IndividualSchedule = new System.Collections.Generic.Dictionary<int, int>();

        /// <summary>
        /// 宛先情報
        /// </summary>
        private System.Collections.Generic.List<string> m_aryMidList = new System.Collections.Generic.List<string>();

        /// <summary>
        /// 一括共通入力項目情報
        /// </summary>
        private System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> m_dicMidListSchSH = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>>();

        /// <summary>
        /// 一括共通入力項目情報
        /// </summary>
        private System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> m_dicMidListSchSM = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>>();

        /// <summary>
        /// 一括共通入力項目情報
        /// </summary>
        private System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> m_dicMidListSchEH = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>>();

        /// <summary>
        /// 一括共通入力項目情報
        /// </summary>
        private System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> m_dicMidListSchEM = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>>();

        /// <summary>
        /// 一括共通入力項目情報
        /// </summary>
        private System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> m_dicMidListSchGroupGRP = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>>();

        /// <summary>
        /// 一括共通入力項目情報
        /// </summary>
        private System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> m_dicMidListSchGroupPRI = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>>();

        /// <summary>
        /// 一括共通入力項目情報
        /// </summary>
        private System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> m_dicTimerChgGrp = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>>();

        /// <summary>
        /// 一括共通入力項目情報
        /// </summary>
        private System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> m_dicTimerChgPri = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>>();


        /// <summary>
        /// 文字列3差分処理用
        /// </summary>
        private System.Collections.Generic.Dictionary<string, int> m_dicCode3Name = new System.Collections.Generic.Dictionary<string, int>();

        /// <summary>
        /// 編集行管理
        /// </summary>
        private System.Collections.Generic.List<int> m_aryEditRows = new System.Collections.Generic.List<int>();

        /// <summary>
        /// 一括入力情報
        /// </summary>
        private readonly System.Collections.Generic.IReadOnlyDictionary<int, System.Collections.Generic.IReadOnlyList<string>>
            _colNameListDic = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IReadOnlyList<string>>
            {
                #region
                {0, new System.Collections.Generic.List<string>{
                    "CA_CALL_MODE",                 //0-モード
                    "CA_RING_CONF_TONE_VER3_NO",    //1-呼出トーン種類
                    "CA_RING_TIME",                 //2-呼出時間
                    "CA_RING_TIME_TEXT",
                    "CA_RING_COUNT",                //3-呼出回数
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    null,
                    "CA_CALL_GROUP",                //12-宛先_グループ
                    "CA_CALL_GROUP_GRP",            //12-宛先_グループ_GRP
                    "CA_CALL_GROUP_PRI",            //12-宛先_グループ_PRI
                    "CA_CALL_TIMER_CHGTIME",        //13-タイマー切替指定時刻
                }
                },
                {1, new System.Collections.Generic.List<string>{
                    "CA_CONTACT_INPUT1_MODE",                   //0-モード
                    "CA_CONTACT_INPUT1_CALL_TONE_KIND_NO",      //1-呼出トーン種類
                    "CA_CONTACT_INPUT1_CALL_RING_TIME",         //2-呼出時間
                    "CA_CONTACT_INPUT1_CALL_RING_TIME_TEXT",
                    "CA_CONTACT_INPUT1_CALL_RING_COUNT",        //3-呼出回数
                    "CA_CONTACT_INPUT1_GROUP",                  //4-宛先_グループ
                    "CA_CONTACT_INPUT1_GROUP_BUTTON",           //5-宛先_グループ_ボタン番号
                    "CA_CONTACT_INPUT1_PRIORITY",               //6-宛先_グループ_優先
                    "CA_CONTACT_INPUT1_TOU_NO_CD",              //7-宛先_個人_棟番号体コード
                    "CA_CONTACT_INPUT1_ROOM_NO_CD",             //8-宛先_個人_部屋番号体コード
                    "CA_CONTACT_INPUT1_ROOM_NM",                //9-宛先_個人_部屋名
                    "CA_CONTACT_INPUT1_ROOM_NM_BTN",            //10-宛先_個人_部屋名_ボタン
                    "CA_CONTACT_INPUT1_DST_GRUP",               //11-宛先_グループ
                    "CA_CONTACT_INPUT1_DST_GRUP_GRP",           //11-宛先_グループ_GRP
                    "CA_CONTACT_INPUT1_DST_GRUP_PRI",           //11-宛先_グループ_PRI
                    "CA_CONTACT_INPUT1_TIMER_CHGTIME",          //12-タイマー切替指定時刻
                }
                },
                {2, new System.Collections.Generic.List<string>{
                    "CA_CONTACT_INPUT2_MODE",                   //0-モード
                    "CA_CONTACT_INPUT2_CALL_TONE_KIND_NO",      //1-呼出トーン種類
                    "CA_CONTACT_INPUT2_CALL_RING_TIME",         //2-呼出時間
                    "CA_CONTACT_INPUT2_CALL_RING_TIME_TEXT",
                    "CA_CONTACT_INPUT2_CALL_RING_COUNT",        //3-呼出回数
                    "CA_CONTACT_INPUT2_GROUP",                  //4-宛先_グループ
                    "CA_CONTACT_INPUT2_GROUP_BUTTON",           //5-宛先_グループ_ボタン番号
                    "CA_CONTACT_INPUT2_PRIORITY",               //6-宛先_グループ_優先
                    "CA_CONTACT_INPUT2_TOU_NO_CD",              //7-宛先_個人_棟番号体コード
                    "CA_CONTACT_INPUT2_ROOM_NO_CD",             //8-宛先_個人_部屋番号体コード
                    "CA_CONTACT_INPUT2_ROOM_NM",                //9-宛先_個人_部屋名
                    "CA_CONTACT_INPUT2_ROOM_NM_BTN",            //10-宛先_個人_部屋名_ボタン
                    "CA_CONTACT_INPUT2_DST_GRUP",               //11-宛先_グループ
                    "CA_CONTACT_INPUT2_DST_GRUP_GRP",           //11-宛先_グループ_GRP
                    "CA_CONTACT_INPUT2_DST_GRUP_PRI",           //11-宛先_グループ_PRI
                    "CA_CONTACT_INPUT2_TIMER_CHGTIME",          //12-タイマー切替指定時刻
                }
                },
                {3, new System.Collections.Generic.List<string>{
                    "CA_CONTACT_INPUT3_MODE",                   //0-モード
                    "CA_CONTACT_INPUT3_CALL_TONE_KIND_NO",      //1-呼出トーン種類
                    "CA_CONTACT_INPUT3_CALL_RING_TIME",         //2-呼出時間
                    "CA_CONTACT_INPUT3_CALL_RING_TIME_TEXT",
                    "CA_CONTACT_INPUT3_CALL_RING_COUNT",        //3-呼出回数
                    "CA_CONTACT_INPUT3_GROUP",                  //4-宛先_グループ
                    "CA_CONTACT_INPUT3_GROUP_BUTTON",           //5-宛先_グループ_ボタン番号
                    "CA_CONTACT_INPUT3_PRIORITY",               //6-宛先_グループ_優先
                    "CA_CONTACT_INPUT3_TOU_NO_CD",              //7-宛先_個人_棟番号体コード
                    "CA_CONTACT_INPUT3_ROOM_NO_CD",             //8-宛先_個人_部屋番号体コード
                    "CA_CONTACT_INPUT3_ROOM_NM",                //9-宛先_個人_部屋名
                    "CA_CONTACT_INPUT3_ROOM_NM_BTN",            //10-宛先_個人_部屋名_ボタン
                    "CA_CONTACT_INPUT3_DST_GRUP",               //11-宛先_グループ
                    "CA_CONTACT_INPUT3_DST_GRUP_GRP",           //11-宛先_グループ_GRP
                    "CA_CONTACT_INPUT3_DST_GRUP_PRI",           //11-宛先_グループ_PRI
                    "CA_CONTACT_INPUT3_TIMER_CHGTIME",          //12-タイマー切替指定時刻
                }
                },
                {4, new System.Collections.Generic.List<string>{
                    "CA_CONTACT_INPUT4_MODE",                   //0-モード
                    "CA_CONTACT_INPUT4_CALL_TONE_KIND_NO",      //1-呼出トーン種類
                    "CA_CONTACT_INPUT4_CALL_RING_TIME",         //2-呼出時間
                    "CA_CONTACT_INPUT4_CALL_RING_TIME_TEXT",
                    "CA_CONTACT_INPUT4_CALL_RING_COUNT",        //3-呼出回数
                    "CA_CONTACT_INPUT4_GROUP",                  //4-宛先_グループ
                    "CA_CONTACT_INPUT4_GROUP_BUTTON",           //5-宛先_グループ_ボタン番号
                    "CA_CONTACT_INPUT4_PRIORITY",               //6-宛先_グループ_優先
                    "CA_CONTACT_INPUT4_TOU_NO_CD",              //7-宛先_個人_棟番号体コード
                    "CA_CONTACT_INPUT4_ROOM_NO_CD",             //8-宛先_個人_部屋番号体コード
                    "CA_CONTACT_INPUT4_ROOM_NM",                //9-宛先_個人_部屋名
                    "CA_CONTACT_INPUT4_ROOM_NM_BTN",            //10-宛先_個人_部屋名_ボタン
                    "CA_CONTACT_INPUT4_DST_GRUP",               //11-宛先_グループ
                    "CA_CONTACT_INPUT4_DST_GRUP_GRP",           //11-宛先_グループ_GRP
                    "CA_CONTACT_INPUT4_DST_GRUP_PRI",           //11-宛先_グループ_PRI
                    "CA_CONTACT_INPUT4_TIMER_CHGTIME",          //12-タイマー切替指定時刻
                }
                },
                {5, new System.Collections.Generic.List<string>
                {
                    "CA_CONTACT_INPUT5_MODE",                   //0-モード
                    "CA_CONTACT_INPUT5_CALL_TONE_KIND_NO",      //1-呼出トーン種類
                    "CA_CONTACT_INPUT5_CALL_RING_TIME",         //2-呼出時間
                    "CA_CONTACT_INPUT5_CALL_RING_TIME_TEXT",
                    "CA_CONTACT_INPUT5_CALL_RING_COUNT",        //3-呼出回数
                    "CA_CONTACT_INPUT5_GROUP",                  //4-宛先_グループ
                    "CA_CONTACT_INPUT5_GROUP_BUTTON",           //5-宛先_グループ_ボタン番号
                    "CA_CONTACT_INPUT5_PRIORITY",               //6-宛先_グループ_優先
                    "CA_CONTACT_INPUT5_TOU_NO_CD",              //7-宛先_個人_棟番号体コード
                    "CA_CONTACT_INPUT5_ROOM_NO_CD",             //8-宛先_個人_部屋番号体コード
                    "CA_CONTACT_INPUT5_ROOM_NM",                //9-宛先_個人_部屋名
                    "CA_CONTACT_INPUT5_ROOM_NM_BTN",            //10-宛先_個人_部屋名_ボタン
                    "CA_CONTACT_INPUT5_DST_GRUP",               //11-宛先_グループ
                    "CA_CONTACT_INPUT5_DST_GRUP_GRP",           //11-宛先_グループ_GRP
                    "CA_CONTACT_INPUT5_DST_GRUP_PRI",           //11-宛先_グループ_PRI
                    "CA_CONTACT_INPUT5_TIMER_CHGTIME",          //12-タイマー切替指定時刻
                }
                },
                {6, new System.Collections.Generic.List<string>
                {
                    "CA_CONTACT_INPUT6_MODE",                   //0-モード
                    "CA_CONTACT_INPUT6_CALL_TONE_KIND_NO",      //1-呼出トーン種類
                    "CA_CONTACT_INPUT6_CALL_RING_TIME",         //2-呼出時間
                    "CA_CONTACT_INPUT6_CALL_RING_TIME_TEXT",
                    "CA_CONTACT_INPUT6_CALL_RING_COUNT",        //3-呼出回数
                    "CA_CONTACT_INPUT6_GROUP",                  //4-宛先_グループ
                    "CA_CONTACT_INPUT6_GROUP_BUTTON",           //5-宛先_グループ_ボタン番号
                    "CA_CONTACT_INPUT6_PRIORITY",               //6-宛先_グループ_優先
                    "CA_CONTACT_INPUT6_TOU_NO_CD",              //7-宛先_個人_棟番号体コード
                    "CA_CONTACT_INPUT6_ROOM_NO_CD",             //8-宛先_個人_部屋番号体コード
                    "CA_CONTACT_INPUT6_ROOM_NM",                //9-宛先_個人_部屋名
                    "CA_CONTACT_INPUT6_ROOM_NM_BTN",            //10-宛先_個人_部屋名_ボタン
                    "CA_CONTACT_INPUT6_DST_GRUP",               //11-宛先_グループ
                    "CA_CONTACT_INPUT6_DST_GRUP_GRP",           //11-宛先_グループ_GRP
                    "CA_CONTACT_INPUT6_DST_GRUP_PRI",           //11-宛先_グループ_PRI
                    "CA_CONTACT_INPUT6_TIMER_CHGTIME",          //12-タイマー切替指定時刻
                }
                },
                {7, new System.Collections.Generic.List<string>
                {
                    "CA_CONTACT_INPUT7_MODE",                   //0-モード
                    "CA_CONTACT_INPUT7_CALL_TONE_KIND_NO",      //1-呼出トーン種類
                    "CA_CONTACT_INPUT7_CALL_RING_TIME",         //2-呼出時間
                    "CA_CONTACT_INPUT7_CALL_RING_TIME_TEXT",
                    "CA_CONTACT_INPUT7_CALL_RING_COUNT",        //3-呼出回数
                    "CA_CONTACT_INPUT7_GROUP",                  //4-宛先_グループ
                    "CA_CONTACT_INPUT7_GROUP_BUTTON",           //5-宛先_グループ_ボタン番号
                    "CA_CONTACT_INPUT7_PRIORITY",               //6-宛先_グループ_優先
                    "CA_CONTACT_INPUT7_TOU_NO_CD",              //7-宛先_個人_棟番号体コード
                    "CA_CONTACT_INPUT7_ROOM_NO_CD",             //8-宛先_個人_部屋番号体コード
                    "CA_CONTACT_INPUT7_ROOM_NM",                //9-宛先_個人_部屋名
                    "CA_CONTACT_INPUT7_ROOM_NM_BTN",            //10-宛先_個人_部屋名_ボタン
                    "CA_CONTACT_INPUT7_DST_GRUP",               //11-宛先_グループ
                    "CA_CONTACT_INPUT7_DST_GRUP_GRP",           //11-宛先_グループ_GRP
                    "CA_CONTACT_INPUT7_DST_GRUP_PRI",           //11-宛先_グループ_PRI
                    "CA_CONTACT_INPUT7_TIMER_CHGTIME",          //12-タイマー切替指定時刻
                }
                },
                {8, new System.Collections.Generic.List<string>
                {
                    "CA_CONTACT_INPUT8_MODE",                   //0-モード
                    "CA_CONTACT_INPUT8_CALL_TONE_KIND_NO",      //1-呼出トーン種類
                    "CA_CONTACT_INPUT8_CALL_RING_TIME",         //2-呼出時間
                    "CA_CONTACT_INPUT8_CALL_RING_TIME_TEXT",
                    "CA_CONTACT_INPUT8_CALL_RING_COUNT",        //3-呼出回数
                    "CA_CONTACT_INPUT8_GROUP",                  //4-宛先_グループ
                    "CA_CONTACT_INPUT8_GROUP_BUTTON",           //5-宛先_グループ_ボタン番号
                    "CA_CONTACT_INPUT8_PRIORITY",               //6-宛先_グループ_優先
                    "CA_CONTACT_INPUT8_TOU_NO_CD",              //7-宛先_個人_棟番号体コード
                    "CA_CONTACT_INPUT8_ROOM_NO_CD",             //8-宛先_個人_部屋番号体コード
                    "CA_CONTACT_INPUT8_ROOM_NM",                //9-宛先_個人_部屋名
                    "CA_CONTACT_INPUT8_ROOM_NM_BTN",            //10-宛先_個人_部屋名_ボタン
                    "CA_CONTACT_INPUT8_DST_GRUP",               //11-宛先_グループ
                    "CA_CONTACT_INPUT8_DST_GRUP_GRP",           //11-宛先_グループ_GRP
                    "CA_CONTACT_INPUT8_DST_GRUP_PRI",           //11-宛先_グループ_PRI
                    "CA_CONTACT_INPUT8_TIMER_CHGTIME",          //12-タイマー切替指定時刻
                }
                },
                #endregion
            };
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Creates the display against the given open SQLite connection. The constructor passes the
        /// connection straight to InitializeGrid and keeps no reference to it itself. The grid is
        /// initialised with 0 and today's date, so the content depends on the day the display is
        /// opened.
        /// </summary>
        public ListCallSend(SQLiteConnection SqlConn)
        {
            // Every setup step sits inside one try. A failure part way through skips all later
            // steps and leaves a partly initialised display on screen, with an error report
            // instead of a thrown exception.
            try
            {
                // START and END log lines bracket construction. A START with no matching END in
                // the log points to a step that threw.
                SSCommon.WriteLog("Debug::ListCallSend::" + MethodBase.GetCurrentMethod().Name + "::START:");
                // Must come first, because gdBase and lblInputRequired are used below. If they
                // were touched before this call, the resulting NullReferenceException would land
                // in the catch and skip the rest of the setup.
                InitializeComponent();

                // Runs before the style, scroll and handler lines below, which all act on gdBase
                // after the grid has been initialised from the connection.
                this.InitializeGrid(SqlConn, 0, DateTime.Today);
                // Called before the Opening subscription further down, which dereferences
                // gdBase.ContextMenuStrip. If that property were still null there, the
                // subscription would throw and the remaining setup would be skipped.
                InitializeContextMenu();
                // Styles[0] is the first entry in the grid's style collection. It gets the shared
                // default font family at size 9, the same size the label uses below.
                gdBase.Styles[0].Font = new Font(SSCommon.g_DefaultFont, 9);
                // Both scroll bars are enabled, since the sixteen-column layout per input block
                // can exceed the visible width as well as the height.
                gdBase.ScrollBars = ScrollBars.Both;
                // Delayed scrolling redraws the grid when the scroll action ends rather than
                // continuously while the thumb is dragged, which keeps large grids responsive.
                gdBase.ScrollOptions = ScrollFlags.DelayedScroll;

                // Each handler is subscribed once here. Running this constructor code a second
                // time on the same grid would add duplicate subscriptions and make every handler
                // fire twice.
                gdBase.AfterEdit += gdBase_AfterEdit;
                gdBase.SelChange += gdBase_SelChange;
                gdBase.KeyDown += gdBase_KeyDown;
                gdBase.KeyDownEdit += gdBase_KeyDownEdit;
                // Mouse clicks are handled by the grid's own BaseGrid_MouseClick method, not by
                // this display.
                gdBase.MouseClick += new System.Windows.Forms.MouseEventHandler(gdBase.BaseGrid_MouseClick);
                // Two ValidateEdit handlers are attached, and multicast events invoke them in
                // subscription order: this display's check runs first, then the grid's own
                // BaseGrid_ValidateEdit. Both run on every validation, and the second one sees any
                // Cancel flag the first one set on the shared event arguments.
                gdBase.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(this.gdBase_ValidateEdit);
                gdBase.ValidateEdit += new C1.Win.C1FlexGrid.ValidateEditEventHandler(gdBase.BaseGrid_ValidateEdit);
                // The grid's own handler processes the context menu's Opening event. This line
                // depends on InitializeContextMenu having run above.
                gdBase.ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(gdBase.BaseGrid_ContextMenuStrip_Opening);
                // SetupEditor fires when the grid prepares an editor for a cell, so this handler
                // can adjust the editor before the user types.
                gdBase.SetupEditor += gdBase_SetupEditor;

                // The title is joined from three pieces: the CA_RING_CONF_TONE menu node's text,
                // the literal "] - [", and the system label followed by the system name. For
                // example, node text "Tone", label "Sys:" and name "Main" give "Tone] -
                // [Sys:Main". The lookup by key "CA_RING_CONF_TONE" must succeed, or the exception
                // ends construction at this step.
                this.Text = ConfigFiles.MainDataList.TreeMenuNodes["CA_RING_CONF_TONE"].NodeText + "] - [" +
                            SSConstLanguage.LanguageData.SysLblSysName + ConfigFiles.MainDataList.SystemData.SystemName;

                // A new Font object is created here rather than reusing the grid's, with the same
                // default family and size 9.
                lblInputRequired.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9);
                // The label takes the shared title-grid colour, so it blends with the grid's
                // header area.
                lblInputRequired.BackColor = SSConst.m_TitleGridColor;
                lblInputRequired.Text = SSConstLanguage.LanguageData.DlgGridInputRequired;
                // Right-aligns the label 24 pixels inside the grid's right edge and 5 pixels below
                // the grid's top. For example, with a grid 800 wide at Y=40 and a label 120 wide,
                // the label lands at (656, 45). The position uses the sizes at construction time
                // and is not recalculated in this constructor.
                lblInputRequired.Location = new Point(gdBase.Width - lblInputRequired.Width - 24, gdBase.Location.Y + 5);

                // Column alignment is applied only after InitializeGrid has created the columns,
                // so that every column it defined is covered.
                gdBase.SetColsTextAlign();

                // Applies display-specific text to the child controls, looked up by this display's
                // Name. It runs after the grid and label are configured.
                SSCommon.SetControlText(Controls, this.Name);

                // Passes a one-element array holding the call-group annotation text from the
                // language data to the caution list this class provides through ICautionList.
                _CautionListSet(new string[] { SSConstLanguage.LanguageData.Get("CA_LBL_CALL_GROUP_ANNOTATION") });

                // Reached only when every step above succeeded. An exception skips this END entry.
                SSCommon.WriteLog("Debug::ListCallSend::" + MethodBase.GetCurrentMethod().Name + "::END  :");
            }
            catch (Exception Exp)
            {
                // Reports the class name, the method name and the exception. Inside a constructor,
                // MethodBase.GetCurrentMethod().Name yields ".ctor", so that is the name the
                // report shows.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, Exp);
            }
        }
        #endregion
    }
}
