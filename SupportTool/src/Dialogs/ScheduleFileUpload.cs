/*
 * Shows a resizable dialog that lists, in a grid, every terminal whose device kind can take
 * scheduled files, lets the user tick terminals and individual schedule columns, and uploads the
 * chosen schedule files to each ticked terminal. The constructor builds and sizes the grid from
 * database terminal data and greys out cells a device type cannot use; the click and check
 * handlers treat that grey colour as "not tickable". btnUpload_Click validates ticks and files on
 * the UI thread, opens a database connection, starts ScheduleUploadThread and then blocks on a
 * modal progress form. That thread builds one Sch_UpInfo per ticked row and queues
 * ScheduleUploadOneCallback on the thread pool, throttled through the static eThreadCntList. Each
 * callback does a TCP request, an FTP upload and an update request, reports to the status column
 * through Invoke and clears m_Complete on any failure, while the static SSCommon.ThreadStatus flag
 * stops a previous run before a new one starts.
 */
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using DravoDex.Net.System.Collections;
using QuaviLin;
using QuaviLin.Commons;
using QuaviLin.Controls;
using QuaviLin.Security;
using Microsoft.VisualBasic;
using Newtonsoft.Json.Linq;
using SupportTool;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Sql;
using SupportTool.Transmissions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace SupportTool.Dialogs
{
#region スケジュールアップロード画面
  /// <summary>
  /// スケジュールアップロード画面
  /// </summary>
  public partial class ScheduleFileUpload : SizableDialogDisplay
  {
    /// <summary>
    /// Result of the dialog, read by the caller through ClosedMode; m_CloseMode starts as Kill and
    /// btnReturn_Click sets Return, so closing the window in any other way leaves Kill.
    /// </summary>
    public enum CloseMode
    {
      OK,
      Return,
      Cancel,
      Kill,

    }

    /// <summary>
    /// Key into MainDataList.HeaderCaptions for the card unlock schedule column header, used when
    /// InitializeGrid writes the header row.
    /// </summary>
    private const string KEY_DATA_SG_UNLOCK_CARD_SCHED_NM = "SG_UNLOCK_CARD_SCHED_NM";

    //スレッドCNTリストロック用オブジェクト
    static private object m_lockThreadCntObject = new object();
    //スレッドCNTリスト
    static private List<string> m_ThreadCntList = new List<string>();
    /// <summary>
    /// Returns the shared list of node numbers whose upload callbacks are still running; the lock
    /// covers only fetching the reference, so code that checks and then changes the list takes
    /// m_lockThreadCntObject itself, as the queueing loop and the callback's finally block do.
    /// Being static, the list is shared by every instance of this dialog.
    /// </summary>
    static private List<string> eThreadCntList
    {
      get
      {
        lock (m_lockThreadCntObject)
        {
          return m_ThreadCntList;
        }
      }
    }

    //スレッド定義
    private Thread m_Thread;
    /// <summary>
    /// Signature of ChangeStatus, so the worker thread and pool callbacks can marshal status writes
    /// to the UI thread with Control.Invoke.
    /// </summary>
    private delegate void ChangeStatusDelegate(int row, string status);
    //グリッド更新完了状態フラグ
    private bool m_Complete = false;
    //スケジュールアップロード情報クラス
    private class Sch_UpInfo
    {
      /// <summary>
      /// Work item handed from ScheduleUploadThread to ScheduleUploadOneCallback; it carries the
      /// row's node number, address, device key name, gzip choice and file list so the callback
      /// never reads the grid itself.
      /// </summary>
      public string m_strNo;
      public string m_strIPadd;
      public string m_strKeyName;
      public bool m_bGZip;
      /// <summary>
      /// File names relative to the terminal's folder under Setting; never empty when queued,
      /// because rows that yield no files get no callback.
      /// </summary>
      public string[] m_strUpdateFile;
      /// <summary>
      /// Bit set of the ticked schedule kinds: 1 output, 2 call group, 4 recording, 8 chime, 16
      /// transfer, 32 call restriction, 64 card unlock; it is sent in the update request.
      /// </summary>
      public int m_iOptCnt;
      /// <summary>
      /// Grid row whose status cell the callback updates through ChangeStatus.
      /// </summary>
      public int m_iRow;
      public Sch_UpInfo(string strNo, string strIPadd, string strKeyName, bool bGZip, string[] strUpdateFile, int iOptCnt, int iRow)
      {
        this.m_strNo = strNo;
        this.m_strIPadd = strIPadd;
        this.m_strKeyName = strKeyName;
        this.m_bGZip = bGZip;
        this.m_strUpdateFile = strUpdateFile;
        this.m_iOptCnt = iOptCnt;
        this.m_iRow = iRow;
      }
    }
    //行数
    const int ROWS_COUNT = 1;
    //列数
    const int COLS_COUNT = 15;
    //固定行数
    const int ROWS_FIEXD = 1;
    //固定列数
    const int COLS_FIEXD = 0;

    //列見出し定義
    //　ﾁｪｯｸﾎﾞｯｸｽ
    const int COL_SELECT = 0;
    //　ﾈｯﾄ接続機器名称(部屋番号)
    const int COL_TOU_NO = 1;
    //　部屋番号
    const int COL_ROOM_NO = 2;
    //　機器番号
    const int COL_NUMBER = 3;
    //　機器名称
    const int COL_NAME = 4;
    //　設置場所
    const int COL_LOCATION = 5;
    //　機種
    const int COL_KIND = 6;
    //　コール振分スケジュール
    const int COL_CALLGROUPSWITCH = 7;
    //　出力端子スケジュール
    const int COL_OUTPUTTERMINAL = 8;
    //　録画設定スケジュール
    const int COL_RECORDSETTING = 9;
    //　チャイム設定スケジュール
    const int COL_CHIME = 10;
    //　転送スケジュール
    const int COL_TRANSFER = 11;
    //　通話制限スケジュール
    const int COL_CALLRESTRICTION = 12;
    //　ｶｰﾄﾞ開錠スケジュール
    const int COL_UNLOCKCARD = 13;
    //　ｽﾃｰﾀｽ
    const int COL_STATUS = 14;

    //　ダイアログ高さ
    private int m_Height = 0;
    //　ダイアログ幅
    private int m_Width = 0;
    //　スクロールバー幅
    private int m_ScrollBarWidth = 0;
    //　スクロールバー高さ
    private int m_ScrollBarHeight = 0;
    //　ボタン最下端処理分
    private int m_BottomDiff = 0;
    //　グリッド幅
    private int m_GRID_WIDTH = 0;

    //　タイトル幅調整値
    private const int TITLE_WIDTH_DIFF = 1;
    //　最低行数
    private const int GRID_MIN_ROWS = 1;
    //　全スケジュール時のセレクト番号
    private const int ALL_SCHEDULE_INDEX = 0;

    //　スケジュール種別コンボボックスの項目
    private Dictionary<int, string> _cmbScheduleTypeItemList;

    //　閉じる押下ステータス
    private CloseMode m_CloseMode = CloseMode.Kill;
    //　閉じる押下ステータスを取得する
    public CloseMode ClosedMode { get { return this.m_CloseMode; } }

    #region コンストラクタ
    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="ListTermNo">選択端末データリスト</param>
    public ScheduleFileUpload(List<string> ListTermNo)
    {
      // Any exception during construction is reported through SSCommon.MessageError and swallowed,
      // so the caller still gets a dialog object, possibly only partly set up.
      try
      {
        SSCommon.WriteLog("Debug::" + GetType().Name + "::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::START");
        //コントロールの初期化
        InitializeComponent();
        //フォント設定
        InitializeFontAndLabelText();
        //グリッドの初期化
        InitializeGrid(ListTermNo);

        //スクロールバー幅を求める
        this.m_ScrollBarWidth = this.gdUpload.Width - this.gdUpload.DisplayRectangle.Width;
        //スクロールバー高さを求める
        this.m_ScrollBarHeight = this.gdUpload.Height - this.gdUpload.DisplayRectangle.Height;
        //下端との座標の差
        this.m_BottomDiff = this.Bottom - this.gdUpload.Bottom;

        //   端末リスト幅
        int i = (int)lblTerList.CreateGraphics().MeasureString(lblTerList.Text, lblTerList.Font).Width + 10;
        //  グリッド総合幅
        int j = 0;
        // 各列の幅の和を算出する
        for (int i2 = 0; i2 < this.gdUpload.Cols.Count; i2++)
        {
          // Hidden columns are skipped, so with the two hidden ones only 13 of the 15 columns
          // count; each visible column adds TITLE_WIDTH_DIFF, one pixel, on top of its width.
          if (this.gdUpload.Cols[i2].Visible)
          {
            //現在の列のカラムスタイルを取得し、幅を取得
            j += (this.gdUpload.Cols[i2].Width + TITLE_WIDTH_DIFF);
          }
        }
        // Content width is the wider of the column total and the list label's text, plus the
        // vertical scroll bar; for example columns summing 1000 give 1013 with the 13 extra
        // pixels, and with a label of 90 and a 17-pixel bar the result is 1030.
        this.m_GRID_WIDTH = Math.Max(j, i) + this.m_ScrollBarWidth;

        //メッセージの長さが幅より大きかったら
        int iMessageLen = this.lblSelect.Width;
        // The form width is the content width plus a 40-pixel margin plus the grid's left offset;
        // a content width of 1030 and the designer's grid X of 14 give 1084. The select label's
        // width is used instead only when it exceeds the content width.
        if (iMessageLen > this.m_GRID_WIDTH)
        {
          //サイズの設定
          this.Size = new Size(iMessageLen + 40 + this.gdUpload.Location.X, this.Height);
        }
        else
        {
          //サイズの設定
          this.Size = new Size(this.m_GRID_WIDTH + 40 + this.gdUpload.Location.X, this.Height);
        }

        //画面が小さい場合
        var scr = Screen.FromControl(this);
        // Keeps the right edge on the current screen by capping the width at the distance from the
        // form's left edge to the screen's right edge.
        if (this.Width > scr.Bounds.Width - (this.Location.X - scr.Bounds.Left))
        {
          this.Width = scr.Bounds.Width - (this.Location.X - scr.Bounds.Left);
        }

        //タイトルバーを設定
        this.rctTitle.Size = new Size(this.Width - this.rctTitle.Location.X - 40, this.rctTitle.Size.Height);
        // Title rectangle and label are stretched to the new width minus the same 40-pixel margin,
        // the label one pixel narrower than the rectangle; the grid then gets the remaining width
        // and the height left above the buttons.
        this.lblTitle.Size = new Size(this.Width - this.lblTitle.Location.X - 40 - TITLE_WIDTH_DIFF, this.lblTitle.Size.Height);
        //グリッドのサイズを設定
        this.gdUpload.SetGridSize(this.Width - this.gdUpload.Location.X - 40 - this.m_ScrollBarWidth, this.Height - this.gdUpload.Location.Y - this.m_BottomDiff);
        // The list header label matches the grid width minus the scroll bar, so it spans the
        // columns and not the bar.
        this.lblTerList.Size = new Size((this.gdUpload.Width - this.m_ScrollBarWidth), this.lblTerList.Height);

        //ダイアログタイトルを設定
        this.Text = SSConstLanguage.LanguageData.CmnMainCaption + " - [" + SSConstLanguage.LanguageData.UpLoadLblDisplayTitleSch + "]";
        //グリッドのｸﾘｯｸ判定フラグ初期化
        SSCommon.g_CheckClick = false;
        // Handlers are attached only after InitializeGrid has filled the grid, so loading the rows
        // does not run gdGrid_CellChanged, gdGrid_CellChecked or gdUpload_Click.
        this.btnAllSelect.Click += new System.EventHandler(this.btnAllSelect_Click);
        this.btnAllRelease.Click += new System.EventHandler(this.btnAllRelease_Click);
        this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
        this.btnScheduleFileUpload.Click += new System.EventHandler(this.btnUpload_Click);
        this.gdUpload.CellChanged += new RowColEventHandler(this.gdGrid_CellChanged);
        this.gdUpload.CellChecked += new RowColEventHandler(this.gdGrid_CellChecked);
        this.ResizeBegin += new System.EventHandler(this.ScheduleFileUpload_ResizeBegin);
        this.ResizeEnd += new System.EventHandler(this.ScheduleFileUpload_ResizeEnd);
        // CellChecked now has two handlers, this form's gdGrid_CellChecked first and the grid's
        // own BaseGrid_CellChecked second, raised in that subscription order.
        this.gdUpload.CellChecked += this.gdUpload.BaseGrid_CellChecked;
        this.gdUpload.Click += this.gdUpload_Click;

        // コンボボックスの作成
        DeviceTypeSelectComboBoxUtil.SetUp(this.cmbDeviceType, QuaviLin.Commons.Device.CanUploadScheduledFile);

        cmbScheduleType.DropDownStyle = ComboBoxStyle.DropDownList;
        // Combo items: key 0 stands for all schedules and every other key is a schedule column
        // index labelled with that column's header text; SetCheckStatusScheduleTypeCol relies on
        // the keys being column indices.
        _cmbScheduleTypeItemList = new Dictionary<int, string>()
        {
          {ALL_SCHEDULE_INDEX, SSConstLanguage.LanguageData.Get("UL_ALL_SCHEDULE_TEXT")},
          GetColKeyValuePair(COL_CALLGROUPSWITCH),
          GetColKeyValuePair(COL_OUTPUTTERMINAL),
          GetColKeyValuePair(COL_RECORDSETTING),
          GetColKeyValuePair(COL_CHIME),
          GetColKeyValuePair(COL_TRANSFER),
          GetColKeyValuePair(COL_CALLRESTRICTION),
          GetColKeyValuePair(COL_UNLOCKCARD)
        };

        cmbScheduleType.SetItems(_cmbScheduleTypeItemList);
        // Index 0 preselects the all-schedules entry.
        cmbScheduleType.SelectedIndex = 0;
        //　品種毎利用に必要なコントロール言語変更
        SSCommon.SetControlText(Controls, Name);

        //この段階で列見出しを中央寄せ
        gdUpload.SetColsTextAlign();
        SSCommon.WriteLog("Debug::" + GetType().Name + "::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::END  ");
      }
      catch (Exception ex)
      {
        //共通エラーメッセージ
        SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
      }
    }

    /// <summary>
    /// Builds a combo entry for one schedule column, pairing the column index with the text in its
    /// header cell; the row argument ALL_SCHEDULE_INDEX is 0, which is also the fixed header row.
    /// It must run after InitializeGrid has written the headers, or the label comes from an empty
    /// cell.
    /// </summary>
    private KeyValuePair<int, string> GetColKeyValuePair(int colIndex)
    {
      return new KeyValuePair<int, string>(colIndex, SSCommon.TryParseString(this.gdUpload.GetData(ALL_SCHEDULE_INDEX, colIndex)));
    }
    #endregion

    #region グリッドの初期化
    /// <summary>
    /// グリッドの初期化
    /// </summary>
    private void InitializeGrid(List<string> ListTermNo)
    {
      // Exceptions are rethrown to the constructor, which reports them; the finally block ends the
      // BeginUpdate batch on every path.
      try
      {
        // Suspends grid redraw while the columns, rows and styles are built; paired with EndUpdate
        // in the finally block.
        gdUpload.BeginUpdate();
        //行数定義
        gdUpload.Rows.Count = GRID_MIN_ROWS;
        //列数定義
        gdUpload.Cols.Count = COLS_COUNT;

        //行の固定
        gdUpload.Rows.Fixed = ROWS_FIEXD;
        //列の固定
        gdUpload.Cols.Fixed = COLS_FIEXD;

        //列見出し定義
        //　ﾁｪｯｸﾎﾞｯｸｽ
        gdUpload.SetData(0, COL_SELECT, MainDataList.HeaderCaptions["CONS_SELECT"].Code5);
        //　ﾈｯﾄ接続機器名称(部屋番号)
        gdUpload.SetData(0, COL_TOU_NO, MainDataList.HeaderCaptions["XX_TOU_NO"].Code5);
        //　部屋番号
        gdUpload.SetData(0, COL_ROOM_NO, MainDataList.HeaderCaptions["XX_ROOM_NO"].Code5);
        //　機器番号
        gdUpload.SetData(0, COL_NUMBER, MainDataList.HeaderCaptions["BI_NODE_NO"].Code5);
        //　機器名称
        gdUpload.SetData(0, COL_NAME, MainDataList.HeaderCaptions["BI_DEVICE_NAME"].Code5);
        //　設置場所
        gdUpload.SetData(0, COL_LOCATION, MainDataList.HeaderCaptions["BI_LOCATION"].Code5);
        //　機種
        gdUpload.SetData(0, COL_KIND, MainDataList.HeaderCaptions["BI_DEVICE_TYPE"].Code5);
        //　出力端子スケジュール
        gdUpload.SetData(0, COL_OUTPUTTERMINAL, MainDataList.HeaderCaptions["CU_CONTACT_OUTPUT_1_NAME"].Code2);
        //　コール振分スケジュール
        gdUpload.SetData(0, COL_CALLGROUPSWITCH, MainDataList.HeaderCaptions["CA_RING_CONF_TONE"].Code2);
        //　録画設定スケジュール
        gdUpload.SetData(0, COL_RECORDSETTING, MainDataList.HeaderCaptions["FU_REC_MODE"].Code2);
        //　チャイム設定スケジュール
        gdUpload.SetData(0, COL_CHIME, MainDataList.HeaderCaptions["FU_CHIME_WEEKLY_SCHED_SUN"].Code2);
        //　転送スケジュール
        gdUpload.SetData(0, COL_TRANSFER, MainDataList.HeaderCaptions["TS_CALL_REPORT_TRANSFER"].Code2);
        //　通話制限スケジュール
        gdUpload.SetData(0, COL_CALLRESTRICTION, MainDataList.HeaderCaptions["SG_CALL_RESTRICTION"].Code2);
        //　ｶｰﾄﾞ開錠スケジュール
        gdUpload.SetData(0, COL_UNLOCKCARD, MainDataList.HeaderCaptions[KEY_DATA_SG_UNLOCK_CARD_SCHED_NM].Code2);
        //　ｽﾃｰﾀｽ
        gdUpload.SetData(0, COL_STATUS, SSConstLanguage.LanguageData.DlgGridStatus);

        //型の指定(ﾁｪｯｸﾎﾞｯｸｽのみ)
        gdUpload.Cols[COL_SELECT].DataType = typeof(bool);

        //列幅を設定
        gdUpload.Cols[COL_SELECT].Width = MainDataList.HeaderStyles["CONS_SELECT"].Width;
        // Widths come from MainDataList.HeaderStyles under the same keys used for the captions,
        // while the schedule columns below use their own SCH_..._CHK style keys.
        gdUpload.Cols[COL_TOU_NO].Width = MainDataList.HeaderStyles["XX_TOU_NO"].Width;
        gdUpload.Cols[COL_ROOM_NO].Width = MainDataList.HeaderStyles["XX_ROOM_NO"].Width;
        gdUpload.Cols[COL_NUMBER].Width = MainDataList.HeaderStyles["BI_NODE_NO"].Width;
        gdUpload.Cols[COL_NAME].Width = MainDataList.HeaderStyles["BI_DEVICE_NAME"].Width;
        gdUpload.Cols[COL_LOCATION].Width = MainDataList.HeaderStyles["BI_LOCATION"].Width;
        gdUpload.Cols[COL_KIND].Width = MainDataList.HeaderStyles["BI_DEVICE_TYPE"].Width;
        //　出力端子スケジュール
        gdUpload.Cols[COL_OUTPUTTERMINAL].DataType = typeof(bool);
        // Each schedule column is typed bool so the grid shows it as a check box, which
        // GetCellCheck and SetCellCheck then read and write and which SetData with a bool toggles.
        gdUpload.Cols[COL_OUTPUTTERMINAL].Width = MainDataList.HeaderStyles["SCH_OUTPUTTERMINAL_CHK"].Width;
        //  コール振分スケジュール
        gdUpload.Cols[COL_CALLGROUPSWITCH].DataType = typeof(bool);
        gdUpload.Cols[COL_CALLGROUPSWITCH].Width = MainDataList.HeaderStyles["SCH_CALLGROUPSWITCH_CHK"].Width;
        //　録画設定スケジュール
        gdUpload.Cols[COL_RECORDSETTING].DataType = typeof(bool);
        gdUpload.Cols[COL_RECORDSETTING].Width = MainDataList.HeaderStyles["SCH_RECORDSETTING_CHK"].Width;
        //　チャイム設定スケジュール
        gdUpload.Cols[COL_CHIME].DataType = typeof(bool);
        gdUpload.Cols[COL_CHIME].Width = MainDataList.HeaderStyles["SCH_CHIME_CHK"].Width;
        //　転送スケジュール
        gdUpload.Cols[COL_TRANSFER].DataType = typeof(bool);
        gdUpload.Cols[COL_TRANSFER].Width = MainDataList.HeaderStyles["SCH_TRANSFER_CHK"].Width;
        //　通話制限スケジュール
        gdUpload.Cols[COL_CALLRESTRICTION].DataType = typeof(bool);
        gdUpload.Cols[COL_CALLRESTRICTION].Width = MainDataList.HeaderStyles["SCH_CALL_RESTRICTION_CHK"].Width;
        //　ｶｰﾄﾞ開錠スケジュール
        gdUpload.Cols[COL_UNLOCKCARD].DataType = typeof(bool);
        gdUpload.Cols[COL_UNLOCKCARD].Width = MainDataList.HeaderStyles["SCH_UNLOCK_CARD_CHK"].Width;
        //　ｽﾃｰﾀｽ
        gdUpload.Cols[COL_STATUS].Width = MainDataList.HeaderStyles["UPLOAD_STATUS"].Width;

        //列名に列IDを設定
        gdUpload.Cols[COL_SELECT].Name = "CONS_SELECT";
        gdUpload.Cols[COL_TOU_NO].Name = "XX_TOU_NO";
        gdUpload.Cols[COL_ROOM_NO].Name = "XX_ROOM_NO";
        gdUpload.Cols[COL_NUMBER].Name = "BI_NODE_NO";
        gdUpload.Cols[COL_NAME].Name = "BI_DEVICE_NAME";
        gdUpload.Cols[COL_LOCATION].Name = "BI_LOCATION";
        gdUpload.Cols[COL_KIND].Name = "BI_DEVICE_TYPE";
        gdUpload.Cols[COL_OUTPUTTERMINAL].Name = "SCH_OUTPUTTERMINAL_CHK";
        gdUpload.Cols[COL_CALLGROUPSWITCH].Name = "SCH_CALLGROUPSWITCH_CHK";
        gdUpload.Cols[COL_RECORDSETTING].Name = "SCH_RECORDSETTING_CHK";
        gdUpload.Cols[COL_CHIME].Name = "SCH_CHIME_CHK";
        gdUpload.Cols[COL_TRANSFER].Name = "SCH_TRANSFER_CHK";
        gdUpload.Cols[COL_CALLRESTRICTION].Name = "SCH_CALL_RESTRICTION_CHK";
        gdUpload.Cols[COL_UNLOCKCARD].Name = "SCH_UNLOCK_CARD_CHK";
        gdUpload.Cols[COL_STATUS].Name = "UPLOAD_STATUS";

        //　非表示に設定
        gdUpload.Cols[COL_NUMBER].Visible = false;
        // Node number and location stay in the grid but hidden; the upload code still reads the
        // node number from COL_NUMBER as the terminal key and folder name.
        gdUpload.Cols[COL_LOCATION].Visible = false;

        // The list header label takes the same colour that the read-only columns get below.
        lblTerList.BackColor = SSConst.m_TitleGridColor;

        //スクロールバーを上下左右で設定
        gdUpload.ScrollBars = ScrollBars.Both;

        //　ﾁｪｯｸﾎﾞｯｸｽ,出力端子スケジュール,録画設定スケジュール,通話制限,の設定以外は編集不可
        for (int i = 0; i < gdUpload.Cols.Count; i++)
        {
          // Only the select column and the seven schedule columns stay editable; every other
          // column is locked and painted with the title colour.
          if (i != COL_SELECT && i != COL_OUTPUTTERMINAL && i != COL_CALLGROUPSWITCH
           && i != COL_CHIME && i != COL_TRANSFER && i != COL_RECORDSETTING
           && i != COL_CALLRESTRICTION && i != COL_UNLOCKCARD)
          {
            // Locked columns still react to gdUpload_Click, which toggles the row's select box for
            // clicks on them.
            gdUpload.Cols[i].AllowEditing = false;
            gdUpload.Cols[i].StyleNew.BackColor = SSConst.m_TitleGridColor;
          }
        }

        //データ行の開始位置
        int iRows = gdUpload.Rows.Fixed;
        // Terminal and room rows are fetched on a connection opened just for this query and
        // disposed by the using block before the grid is filled.
        List<SystemDataList.TermTouRoom> termList;
        using (var conn = SQLCommon.ROpenDataBese())
        {
          termList = SystemDataList.TouRoomInfoGet(conn).ToList();
        }

        //使用ﾈｯﾄにより、グリッド(行)に端末情報を格納
        foreach (var tiem in termList)
        {
          // Only terminals whose device kind passes CanUploadScheduledFile get a row; others are
          // skipped without advancing iRows, so iRows always points at the next new row.
          if (QuaviLin.Commons.Device.CanUploadScheduledFile(QuaviLin.Commons.Device.EnumToTypeName((QuaviLin.IxgConsts.EDeviceKbn)tiem.Term.TERM_KBN)))
          {
            // Terminal configuration is looked up by TERM_NO_CD, the same value that is compared
            // against the caller's ListTermNo.
            TerminalBaseDataList terConfigInfo = MainDataList.TerminalBaseList[tiem.TERM_NO_CD];

            string strDeviceType = terConfigInfo.TerminalData["BI_DEVICE_TYPE"];

            //1行追加
            gdUpload.Rows.Add(GRID_MIN_ROWS);
            // A terminal without an association key gets a locked row and a grey select cell; that
            // grey colour is the marker the click, check and upload-select logic tests to ignore
            // the row.
            string m_strAsso = terConfigInfo.TerminalData["BI_ASSOCIATION_KEY"];
            CellRange blankArea = gdUpload.GetCellRange(iRows, COL_SELECT);

            if (string.IsNullOrEmpty(m_strAsso))
            {
              // グレーアウト
              gdUpload.Rows[iRows].AllowEditing = false;
              blankArea.StyleNew.BackColor = SSConst.m_ColorUnSelect;
            }
            // A row is pre-ticked only when its select cell is not grey, its terminal was in the
            // caller's list and its release type is not "IX".
            if ((blankArea.StyleNew.BackColor != SSConst.m_ColorUnSelect) &&
                ListTermNo.Contains(tiem.TERM_NO_CD))
            {
              // 選択状態
              if (SSCommon.ChkReleaseType(terConfigInfo) != "IX")
              {
                gdUpload.SetCellCheck(iRows, COL_SELECT, CheckEnum.Checked);
              }
            }
            //　機器の種類(全機器で使用していないもの)
            if (blankArea.StyleNew.BackColor == SSConst.m_ColorUnSelect)
            {
              // グレーアウト
              gdUpload.GetCellRange(iRows, COL_OUTPUTTERMINAL).StyleNew.BackColor = SSConst.m_ColorUnSelect;
              gdUpload.GetCellRange(iRows, COL_CALLGROUPSWITCH).StyleNew.BackColor = SSConst.m_ColorUnSelect;
              gdUpload.GetCellRange(iRows, COL_RECORDSETTING).StyleNew.BackColor = SSConst.m_ColorUnSelect;
              gdUpload.GetCellRange(iRows, COL_CHIME).StyleNew.BackColor = SSConst.m_ColorUnSelect;
              gdUpload.GetCellRange(iRows, COL_TRANSFER).StyleNew.BackColor = SSConst.m_ColorUnSelect;
              gdUpload.GetCellRange(iRows, COL_CALLRESTRICTION).StyleNew.BackColor = SSConst.m_ColorUnSelect;
              gdUpload.GetCellRange(iRows, COL_UNLOCKCARD).StyleNew.BackColor = SSConst.m_ColorUnSelect;
            }
            else
            {
              // In a usable row, each device key name greys the schedule columns that model cannot
              // take; for example the first case greys call group, recording, call restriction and
              // card unlock but keeps output, chime and transfer. A key name not listed leaves all
              // seven columns usable. Greying only sets the back colour, which the click and check
              // handlers treat as not tickable.
              switch (MainDataList.DeviceTypes[strDeviceType].KeyName)
              {
                //機器の種類ごとにグレーアウト部分を決定する
                case "IX-MV7":
                  // グレーアウト
                  gdUpload.GetCellRange(iRows, COL_CALLGROUPSWITCH).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_RECORDSETTING).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_CALLRESTRICTION).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_UNLOCKCARD).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  break;
                case "IX-SOFT":
                  // グレーアウト
                  gdUpload.GetCellRange(iRows, COL_CALLGROUPSWITCH).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_OUTPUTTERMINAL).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_RECORDSETTING).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_CHIME).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_CALLRESTRICTION).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_UNLOCKCARD).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  break;
                case "IX-RS":
                case "IX-SS-2G":
                  // グレーアウト
                  gdUpload.GetCellRange(iRows, COL_RECORDSETTING).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_TRANSFER).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_CALLRESTRICTION).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_UNLOCKCARD).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  break;
                case "IX-SPMIC":
                  // グレーアウト
                  gdUpload.GetCellRange(iRows, COL_OUTPUTTERMINAL).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_RECORDSETTING).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_TRANSFER).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_CALLRESTRICTION).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_UNLOCKCARD).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  break;
                case "IX-DV":
                case "IX-EA":
                case "IX-DVM":
                case "IX-SS":
                case "IX-FA":
                  // グレーアウト
                  gdUpload.GetCellRange(iRows, COL_TRANSFER).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_CALLRESTRICTION).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_UNLOCKCARD).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  break;
                case "IXW-MA":
                  // グレーアウト
                  gdUpload.GetCellRange(iRows, COL_CALLGROUPSWITCH).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_RECORDSETTING).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_CHIME).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_TRANSFER).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_CALLRESTRICTION).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_UNLOCKCARD).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  break;
                case "IXG-DM7":
                  // グレーアウト
                  gdUpload.GetCellRange(iRows, COL_CALLGROUPSWITCH).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_OUTPUTTERMINAL).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_CHIME).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_TRANSFER).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  break;
                case "IXG-MK":
                  // グレーアウト
                  gdUpload.GetCellRange(iRows, COL_CALLGROUPSWITCH).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_RECORDSETTING).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_CHIME).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_CALLRESTRICTION).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  gdUpload.GetCellRange(iRows, COL_UNLOCKCARD).StyleNew.BackColor = SSConst.m_ColorUnSelect;
                  break;
              }
            }

            //グリッド(列)に各データを格納
            gdUpload.SetData(iRows, COL_TOU_NO, tiem.TOU_NO_CD);
            gdUpload.SetData(iRows, COL_ROOM_NO, tiem.ROOM_NO_CD);
            gdUpload.SetData(iRows, COL_NUMBER, terConfigInfo.TerminalData["BI_NODE_NO"]);
            gdUpload.SetData(iRows, COL_NAME, terConfigInfo.TerminalData["BI_DEVICE_NAME"]);
            gdUpload.SetData(iRows, COL_LOCATION, SSCommon.TBDataListRead(terConfigInfo, "BI_LOCATION"));
            gdUpload.SetData(iRows, COL_KIND, MainDataList.DeviceTypes[strDeviceType].TypeName);
            // Every new row starts with the not-executed status text.
            gdUpload.SetData(iRows, COL_STATUS, SSConstLanguage.LanguageData.StGridNotExec);
            iRows++;
          }
        }

        //列名を再設定
        gdUpload.Cols[COL_NUMBER].Name = "BI_NODE_NO";
        // These column names are set again after filling, with the same values assigned above.
        gdUpload.Cols[COL_NAME].Name = "BI_DEVICE_NAME";
        gdUpload.Cols[COL_LOCATION].Name = "BI_LOCATION";
        gdUpload.Cols[COL_KIND].Name = "BI_DEVICE_TYPE";
      }
      catch (Exception)
      {
        throw;
      }
      finally
      {
        gdUpload.EndUpdate();
      }
    }
      #endregion

    #region フォント設定
    /// <summary>
    /// フォント設定
    /// </summary>
    private void InitializeFontAndLabelText()
    {
      // Font and text errors are reported here and not rethrown, so construction continues with
      // whatever fonts and texts were already set.
      try
      {
        // Each control gets the application's default font family from SSCommon.g_DefaultFont at
        // the size the designer used, replacing the designer's fixed font face.
        lblTitle.Font = new Font(SSCommon.g_DefaultFont, 14.25F, FontStyle.Bold);
        lblSelect.Font = new Font(SSCommon.g_DefaultFont, 9F);
        lblTerList.Font = new Font(SSCommon.g_DefaultFont, 11.25F, FontStyle.Bold);
        gdUpload.Styles[0].Font = new Font(SSCommon.g_DefaultFont, 9F);
        lblSelectKind.Font = new Font(SSCommon.g_DefaultFont, 9F);
        cmbDeviceType.Font = new Font(SSCommon.g_DefaultFont, 9F);
        btnAllSelect.Font = new Font(SSCommon.g_DefaultFont, 9F);
        btnAllRelease.Font = new Font(SSCommon.g_DefaultFont, 9F);
        // 全スケジュール一括ボタン系
        lblScheduleSelectKind.Font = new Font(SSCommon.g_DefaultFont, 9F);
        cmbScheduleType.Font = new Font(SSCommon.g_DefaultFont, 9F);
        btnAllScheduleSelect.Font = new Font(SSCommon.g_DefaultFont, 9F);
        btnAllScheduleRelease.Font = new Font(SSCommon.g_DefaultFont, 9F);

        btnScheduleFileUpload.Font = new Font(SSCommon.g_DefaultFont, 9F);
        btnReturn.Font = new Font(SSCommon.g_DefaultFont, 9F);

        //ラベル表示
        this.lblTitle.Text = SSConstLanguage.LanguageData.UpLoadLblDisplayTitleSch;
        // Labels and buttons take their text from the current language data, replacing the
        // designer's fixed Japanese texts.
        this.lblSelect.Text = SSConstLanguage.LanguageData.UpLoadLblText_1;
        this.lblTerList.Text = SSConstLanguage.LanguageData.DlgCommonLblTermList;
        this.lblSelectKind.Text = SSConstLanguage.LanguageData.DownLoadLblText_2;
        this.btnAllSelect.Text = SSConstLanguage.LanguageData.DlgCommonBtnBulkSelect;
        this.btnAllRelease.Text = SSConstLanguage.LanguageData.DlgCommonBtnBulkRelease;
        // 全スケジュール一括ボタン系
        this.lblScheduleSelectKind.Text = SSConstLanguage.LanguageData.Get("UL_LBL_SCHEDULE_SELECT_KIND");
        btnAllScheduleSelect.Text = SSConstLanguage.LanguageData.DlgCommonBtnBulkSelect;
        btnAllScheduleRelease.Text = SSConstLanguage.LanguageData.DlgCommonBtnBulkRelease;

        this.btnReturn.Text = SSConstLanguage.LanguageData.DlgCommonBtnReturn;
        this.btnScheduleFileUpload.Text = SSConstLanguage.LanguageData.UpLoadBtnStart;
      }
      catch (Exception ex)
      {
        //共通エラーメッセージ
        SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
      }
    }
    #endregion

    #region gdGridユーザーイベント
    /// <summary>
    /// gdGridユーザーイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void gdUpload_Click(object sender, EventArgs e)
    {
      // Toggles one tick per mouse click: a click on an information column or the status column
      // toggles the row's select box, and a click on a schedule column toggles that cell's own
      // box.
      try
      {
        //セルチェンジが実行されていたら
        if (SSCommon.g_CheckClick)
        {
          // When SSCommon.g_CheckClick has been set elsewhere before this click, the flag is reset
          // and the click does nothing, so one user action is not handled twice.
          SSCommon.g_CheckClick = false;
          return;
        }

        BaseGrid grids = sender as BaseGrid;
        if (grids == null)
        {
          return;
        }
        // MouseRow and MouseCol give the cell under the pointer and are negative when the click
        // fell outside every cell, which the next check rejects.
        int iMouseRow = grids.MouseRow;
        int iMouseCol = grids.MouseCol;

        // Holds the new tick state: the current state is read into it and then inverted before
        // being written back.
        bool iConfMod = false;
        //マウスで選択されてなかったら
        if (iMouseRow < 0 || iMouseCol < 0)
        {
          return;
        }

        //グリッドのセル内をクリックしたのか判断する
        if (gdUpload.Rows.Count > gdUpload.Rows.Fixed)
        {
          //灰色部分はクリックしても何もしない
          if (gdUpload.GetCellRange(iMouseRow, COL_SELECT).StyleNew.BackColor == SSConst.m_ColorUnSelect)
          {
            // A grey select cell marks an unusable row, so no column of that row reacts to a
            // click.
            return;
          }

          // Clicks on the header row are ignored; with no fixed columns the column test never
          // rejects anything.
          if ((iMouseRow < grids.Rows.Fixed) ||
            (iMouseCol < grids.Cols.Fixed))
          {
            return;
          }

          switch (iMouseCol)
          {
            //ﾁｪｯｸﾎﾞｯｸｽ
            case COL_SELECT: //チェックボタン
            case COL_TOU_NO://ﾈｯﾄ接続機器名称(部屋番号)
            case COL_ROOM_NO://部屋番号
            case COL_NUMBER://機器番号
            case COL_NAME: //機器名称
            case COL_LOCATION://設置場所
            case COL_KIND://機種
            case COL_STATUS://ｽﾃｰﾀｽ
              if (this.gdUpload.GetCellCheck(iMouseRow, COL_SELECT) == CheckEnum.Checked)
              {
                iConfMod = true;
              }
              else
              {
                iConfMod = false;
              }
              // Inverts the state just read; for example a ticked box reads true and is written
              // back as false, which the bool-typed column shows as unticked.
              iConfMod = !iConfMod;
              this.gdUpload.SetData(iMouseRow, COL_SELECT, iConfMod);
              break;

            case COL_CALLGROUPSWITCH://コール振分スケジュール
            case COL_OUTPUTTERMINAL://出力端子スケジュール
            case COL_RECORDSETTING://録画設定スケジュール
            case COL_CHIME://チャイムスケジュール
            case COL_TRANSFER://転送スケジュール
            case COL_CALLRESTRICTION://通話制限スケジュール
            case COL_UNLOCKCARD://カード認証開扉スケジュール
              //灰色部分はクリックしても何もしない
              if (this.gdUpload.GetCellRange(iMouseRow, iMouseCol).StyleNew.BackColor == SSConst.m_ColorUnSelect)
              {
                // A grey schedule cell stays unticked even when its row is usable.
                return;
              }
              if (this.gdUpload.GetCellCheck(iMouseRow, iMouseCol) == CheckEnum.Checked)
              {
                iConfMod = true;
              }
              else
              {
                iConfMod = false;
              }
              iConfMod = !iConfMod;
              this.gdUpload.SetData(iMouseRow, iMouseCol, iConfMod);
              break;

            default:
              break;
          }
        }
      }
      catch (Exception ex)
      {
        //共通エラーメッセージ
        SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
      }
    }
    #endregion

    #region グリッドセルを変更した時
    //------------------------------------------
    //機 能 ： グリッドセルを変更した時、ここに入る
    //戻り値 ： なし
    //引 数 ： なし
    //備 考 ： なし
    //作 成 ： 2013/01/23
    //------------------------------------------
    /// <summary>
    /// グリッドセルを変更した時
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void gdGrid_CellChanged(object sender, RowColEventArgs e)
    {
      try
      {
        CellRange blankArea;
        string strTag = string.Empty;

        // 変更された列ごと
        int idx = e.Col;
        // Only status cell changes matter: the foreground turns to the finished or failure colour
        // when the text matches those language strings, and any other text gets the default
        // colour.
        switch (idx)
        {
          case COL_STATUS:
            // The comparison is against localized texts, so it only recognises status strings
            // written from SSConstLanguage, as ChangeStatus and btnUpload_Click do.
            strTag = SSCommon.TryParseString(this.gdUpload.GetData(e.Row, COL_STATUS));
            //セルの色変更
            if (strTag.Equals(SSConstLanguage.LanguageData.StGridFin))
            {
              blankArea = this.gdUpload.GetCellRange(e.Row, e.Col);
              //完了
              blankArea.StyleNew.ForeColor = StatusCommon.ColorFin;
            }
            else if (strTag.Equals(SSConstLanguage.LanguageData.StGridFailure))
            {
              blankArea = this.gdUpload.GetCellRange(e.Row, e.Col);
              blankArea.StyleNew.ForeColor = StatusCommon.ColorFailure;
            }
            else
            {
              blankArea = this.gdUpload.GetCellRange(e.Row, e.Col);
              blankArea.StyleNew.ForeColor = StatusCommon.ColorDefault;
            }
            break;
        }
      }
      catch (Exception ex)
      {
        //共通エラーメッセージ
       SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
      }
    }
    #endregion

    #region グリッドセルチェック
    /// <summary>
    /// グリッドセルチェック
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void gdGrid_CellChecked(object sender, RowColEventArgs e)
    {
      // Vetoes ticks on grey cells: the event is cancelled and the cell forced back to Unchecked;
      // BaseGrid_CellChecked, subscribed after this handler, still receives the same event.
      try
      {
        //グレー部分はセルチェック不可
        if (this.gdUpload.GetCellRange(e.Row, e.Col).StyleNew.BackColor == SSConst.m_ColorUnSelect)
        {
          // Cancelling alone may leave the box drawn as ticked, so the state is also reset
          // explicitly.
          e.Cancel = true;
          // 選択マーク描画前の状態(Uncheck)に戻す
          this.gdUpload.SetCellCheck(e.Row, e.Col, CheckEnum.Unchecked);
          return;
        }
        // Redraws the grid so the new check state shows at once.
        this.gdUpload.Refresh();
      }
      catch (Exception ex)
      {
        //共通エラーメッセージ
       SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
      }
    }
    #endregion

    #region アップロード実行
    /// <summary>
    /// アップロードボタン押下時の動作
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    ///ｱｯﾌﾟﾛｰﾄﾞ ﾎﾞﾀﾝ押下時の動作

    private void btnUpload_Click(object sender, EventArgs e)
    {
      // Declared outside the try so the finally block can close it on every path, including early
      // returns before it is opened.
      SQLiteConnection conn = null;

      try
      {
        //変数宣言
        SSCommon.g_TcpMsgIdPw.Clear();
        string strNo = string.Empty;
        // Schedule files are read from a Setting folder under the system directory, one subfolder
        // per node number; for node number 5 the output schedule is Setting\5\SCHED_OUTPUT.txt.
        string strWorkDir = SSCommon.g_LoadSystemDirectry + @"\Setting";
        string strFileName = string.Empty;
        // Becomes true as soon as any row is ticked.
        bool bCheckTer = false;
        // Becomes true when any ticked row has a ticked schedule whose file exists or, for call
        // restriction and card unlock, whose file is built later from the database.
        bool bCheckFileExist = false;

        //ターミナルリストより選択している行を順次見る
        for (int i = gdUpload.Rows.Fixed; i < gdUpload.Rows.Count; i++)
        {
          //　選択されていれば
          if (gdUpload.GetCellCheck(i, COL_SELECT) == CheckEnum.Checked)
          {
            // The hidden node number names the terminal's folder.
            strNo = SSCommon.TryParseString(gdUpload.GetData(i, COL_NUMBER));
            //出力端子
            if (gdUpload.GetCellCheck(i, COL_OUTPUTTERMINAL) == CheckEnum.Checked)
            {
              //ファイルの存在を確認
              strFileName = strWorkDir + "\\" + strNo + "\\SCHED_OUTPUT.txt";
              // The first ticked file that is missing stops the whole check: the path is logged, a
              // warning is shown, the offending cell is selected and nothing is uploaded.
              if (!File.Exists(strFileName))
              {
                SSCommon.WriteLog("Error::ScheduleFileUpload::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::FileNotFound=[" + strFileName + "]");
                SSCommon.MessageWarning(MessageCommon.MsgWarFileLoadNotExistFile);
                gdUpload.Select(i, COL_OUTPUTTERMINAL);
                gdUpload.Focus();
                return;
              }
              bCheckFileExist = true;
            }
            //コール振分
            if (gdUpload.GetCellCheck(i, COL_CALLGROUPSWITCH) == CheckEnum.Checked)
            {
              //ファイルの存在を確認
              strFileName = strWorkDir + "\\" + strNo + "\\SCHED_GROUP.txt";
              if (!File.Exists(strFileName))
              {
                SSCommon.WriteLog("Error::ScheduleFileUpload::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::FileNotFound=[" + strFileName + "]");
                SSCommon.MessageWarning(MessageCommon.MsgWarFileLoadNotExistFile);
                gdUpload.Select(i, COL_CALLGROUPSWITCH);
                gdUpload.Focus();
                return;
              }
              bCheckFileExist = true;
            }
            //録画設定
            if (gdUpload.GetCellCheck(i, COL_RECORDSETTING) == CheckEnum.Checked)
            {
              //ファイルの存在を確認
              strFileName = strWorkDir + "\\" + strNo + "\\SCHED_REC.txt";
              if (!File.Exists(strFileName))
              {
                SSCommon.WriteLog("Error::ScheduleFileUpload::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::FileNotFound=[" + strFileName + "]");
                SSCommon.MessageWarning(MessageCommon.MsgWarFileLoadNotExistFile);
                gdUpload.Select(i, COL_RECORDSETTING);
                gdUpload.Focus();
                return;
              }
              bCheckFileExist = true;
            }
            //チャイム
            if (gdUpload.GetCellCheck(i, COL_CHIME) == CheckEnum.Checked)
            {
              //ファイルの存在を確認
              strFileName = strWorkDir + "\\" + strNo + "\\SCHED_CHIME.txt";
              if (!File.Exists(strFileName))
              {
                SSCommon.WriteLog("Error::ScheduleFileUpload::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::FileNotFound=[" + strFileName + "]");
                SSCommon.MessageWarning(MessageCommon.MsgWarFileLoadNotExistFile);
                gdUpload.Select(i, COL_CHIME);
                gdUpload.Focus();
                return;
              }
              bCheckFileExist = true;
            }
            //転送
            if (gdUpload.GetCellCheck(i, COL_TRANSFER) == CheckEnum.Checked)
            {
              //ファイルの存在を確認
              strFileName = strWorkDir + "\\" + strNo + "\\SCHED_TRANSFER_DATA.txt";
              // Transfer accepts either file, checking SCHED_TRANSFER_DATA.txt first and then
              // SCHED_TRANSFER.txt; when both are missing the logged path is the second one.
              if (!File.Exists(strFileName))
              {
                strFileName = strWorkDir + "\\" + strNo + "\\SCHED_TRANSFER.txt";
                if (!File.Exists(strFileName))
                {
                  SSCommon.WriteLog("Error::ScheduleFileUpload::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::FileNotFound=[" + strFileName + "]");
                  SSCommon.MessageWarning(MessageCommon.MsgWarFileLoadNotExistFile);
                  gdUpload.Select(i, COL_TRANSFER);
                  gdUpload.Focus();
                  return;
                }
              }
              bCheckFileExist = true;
            }
            //通話制限
            if (gdUpload.GetCellCheck(i, COL_CALLRESTRICTION) == CheckEnum.Checked)
            {
              // Call restriction and card unlock need no existing file here because
              // ScheduleUploadThread writes them from the database before uploading.
              bCheckFileExist = true;
            }
            //ｶｰﾄﾞ開錠
            if (gdUpload.GetCellCheck(i, COL_UNLOCKCARD) == CheckEnum.Checked)
            {
              bCheckFileExist = true;
            }
            // Set for any ticked row, even one with no schedule ticked; such a row ends as not
            // executed in the worker.
            bCheckTer = true;
          }
        }
        //アップロード端末が一つも選択されていなければ
        if (!bCheckTer)
        {
          SSCommon.MessageWarning(MessageCommon.MsgWarUploadNotSelect);
          gdUpload.Focus();
          return;
        }

        //アップロード端末のアップロードﾌｧｲﾙが一つも見つからなければ
        if (!bCheckFileExist)
        {
          // Shown when rows are ticked but none has a usable schedule; the message is built by
          // putting the scheduling label into the [ReplaceString] placeholder.
          SSCommon.MessageWarning(SSConstLanguage.LanguageData.DlgCmnSelectFile.Replace("[ReplaceString]", SSConstLanguage.LanguageData.FuLblRecSupervisionTriggerChbScheduling));
          gdUpload.Focus();
          return;
        }

        //「スケジュールファイルのアップロードを開始しますか」
        if (SSCommon.MessageConfirm(MessageCommon.MsgConfUpload) == DialogResult.Cancel)
        {
          gdUpload.Focus();
          return;
        }

        //ｽﾃｰﾀｽの初期化
        for (int i = gdUpload.Rows.Fixed; i < gdUpload.Rows.Count; i++)
        {
          //未実行
          gdUpload.SetData(i, COL_STATUS, SSConstLanguage.LanguageData.StGridNotExec);
        }

        // Every status was just reset to not executed, since ChangeStatus only overwrites
        // not-executed or running text and finished or failed marks from an earlier run would
        // otherwise stick. The progress form is created before the thread starts, so it exists
        // before the worker can finish and call SSCommon.ThreadDialogEnd.
        SSCommon.g_MsgForm = SSCommon.CreateShowDialog(MessageCommon.MsgTransSettingFileUpload, MessageCommon.MsgTrans);
        // This connection is passed to the worker, which uses it to read transfer settings and
        // build the call restriction and card unlock files; it is closed in the finally block here
        // after the modal form returns.
        conn = SQLCommon.OpenDataBese(true);
        // Wrapped in an object array because ParameterizedThreadStart passes a single object.
        object[] args = new object[1] { conn };
        m_Thread = new Thread(new ParameterizedThreadStart(this.ScheduleUploadThread));
        m_Thread.Start(args);

        // ShowDialog keeps pumping messages on the UI thread, which the worker's Invoke calls for
        // status updates and for ThreadDialogEnd need in order to run.
        SSCommon.g_MsgForm.ShowDialog(this);

        // m_Complete starts true in the worker and any failed or skipped terminal sets it false,
        // so this chooses between the completion and the error message.
        if (m_Complete)
        {
          //「スケジュールファイルのアップロードが完了しました」
          SSCommon.MessageComplete(MessageCommon.MsgCompUpload);
        }
        else
        {
          //「スケジュールファイルのアップロードでエラーが発生しました」
          SSCommon.MessageComplete(MessageCommon.MsgCompErrUpload);
        }



      }
      catch (Exception ex)
      {
        //共通エラーメッセージ
        SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
      }
      finally
      {
        // SSCommon.g_TcpMsgIdPw is cleared both before and after a run, so each run starts from
        // and leaves an empty state.
        SSCommon.g_TcpMsgIdPw.Clear();
        SQLCommon.CloseDataBese(ref conn);
        // Disposes the progress form and clears the shared reference so a later run never sees a
        // disposed form.
        if (SSCommon.g_MsgForm != null)
        {
          SSCommon.g_MsgForm.Dispose();
          SSCommon.g_MsgForm = null;
        }


      }

    }

    #endregion

    #region 全選択ボタン押下時
    /// <summary>
    /// 全選択ボタン押下時
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnAllSelect_Click(object sender, EventArgs e)
    {
      try
      {
        // The selected device type text and the select, number and kind column indices go to
        // SSCommon.btnAllSetAsso with bUse true; btnAllRelease_Click makes the same call with
        // false.
        string strLang = SSCommon.TryParseString(cmbDeviceType.SelectedItem);
        bool bUse = true;
        SSCommon.btnAllSetAsso(gdUpload, strLang, bUse, COL_SELECT, COL_NUMBER, COL_KIND);

      }
      catch (Exception ex)
      {
        //共通エラーメッセージ
        SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
      }
    }
    #endregion

    #region 全解除ボタン押下時
    /// <summary>
    /// 全解除ボタン押下時
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnAllRelease_Click(object sender, EventArgs e)
    {
      try
      {
        string strLang = SSCommon.TryParseString(cmbDeviceType.SelectedItem);
        bool bUse = false;
        SSCommon.btnAllSetAsso(gdUpload, strLang, bUse, COL_SELECT, COL_NUMBER, COL_KIND);

      }
      catch (Exception ex)
      {
        //共通エラーメッセージ
        SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
      }
    }
    #endregion

    /// <summary>
    /// Ticks the schedule chosen in cmbScheduleType, or all seven schedule columns, on every data
    /// row; errors are logged and shown rather than rethrown.
    /// </summary>
    private void btnAllScheduleSelect_Click(object sender, EventArgs e)
    {
      try
      {
        this.SetCheckStatusScheduleTypeCol(CheckEnum.Checked);
      }
      catch (Exception ex)
      {
        AppCommon.Logger.Error(ex, ex.Message);
        SSCommon.MessageError(ex.Message);
      }
    }

    /// <summary>
    /// Same as btnAllScheduleSelect_Click but clears the ticks instead.
    /// </summary>
    private void btnAllScheduleRelease_Click(object sender, EventArgs e)
    {
      try
      {
        this.SetCheckStatusScheduleTypeCol(CheckEnum.Unchecked);
      }
      catch (Exception ex)
      {
        AppCommon.Logger.Error(ex, ex.Message);
        SSCommon.MessageError(ex.Message);
      }
    }

    /// <summary>
    /// Applies checkStatus to the schedule column picked in cmbScheduleType across all data rows,
    /// leaving cells whose displayed back colour is SSConst.m_ColorUnEditable untouched.
    /// </summary>
    private void SetCheckStatusScheduleTypeCol(CheckEnum checkStatus)
    {
      // The selected value is read as the key built in the constructor, so a nonzero value is
      // itself a column index, for example 8 for the output schedule column.
      int selectIndex = SSCommon.TryParseInt32(cmbScheduleType.SelectedValue);

      // 0には全スケジュールが入っている (固定値）
      if (selectIndex == 0)
      {
        for (int row = gdUpload.Rows.Fixed; row < gdUpload.Rows.Count; row++)
        {
          // Key 0 is the all-schedules entry, so filtering it out leaves exactly the seven
          // schedule column indices.
          foreach (var colIndex in _cmbScheduleTypeItemList.Keys.Where(x => x != 0))
          {
            // CellRange.StyleDisplay を使用して実際の描画時のセルの背景色を参照し、未編集色のセルは変更しない
            // GetCellRange...ではなくこちらを使用した方が、描画前のセルにも反映できる
            if (this.gdUpload.GetCellRange(row, colIndex).StyleDisplay.BackColor != SSConst.m_ColorUnEditable)
            {
              this.gdUpload.SetCellCheck(row, colIndex, checkStatus);
            }
          }
        }
      }
      else
      {
        for (int row = gdUpload.Rows.Fixed; row < gdUpload.Rows.Count; row++)
        {
          // StyleDisplay gives the colour the cell is drawn with, including styles inherited from
          // its column.
          if (this.gdUpload.GetCellRange(row, selectIndex).StyleDisplay.BackColor != SSConst.m_ColorUnEditable)
          {
            this.gdUpload.SetCellCheck(row, selectIndex, checkStatus);
          }
        }
      }
    }

    #region 戻るボタン押下時
    //------------------------------------------
    //機 能 ： 戻るボタン押下時、ここに入る
    //戻り値 ： なし
    //引 数 ： なし
    //備 考 ： なし
    //作 成 ： 2013/01/23
    //------------------------------------------
    /// <summary>
    /// 戻るボタン押下時
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnReturn_Click(object sender, EventArgs e)
    {
      try
      {
        // Records that the user chose to go back before closing, so the caller can tell this path
        // from any other way the window closed.
        this.m_CloseMode = CloseMode.Return;
        Close();
      }
      catch (Exception ex)
      {
        //共通エラーメッセージ
        SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
      }
    }
    #endregion

    #region ダイアログのUIリサイズ処理

    //ダイアログ画面スクロール前処理
    private void ScheduleFileUpload_ResizeBegin(object sender, EventArgs e)
    {
      try
      {
        // Layout stays suspended for the whole drag; ResizeEnd resumes it even when the size did
        // not change.
        this.SuspendLayout();
        // Size at drag start, compared in ResizeEnd to skip the relayout when the form was only
        // moved.
        m_Height = this.Height;
        m_Width = this.Width;
      }
      catch (Exception ex)
      {
        //共通エラーメッセージ
        SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
      }
    }

    //ダイアログ画面スクロール後処理
    private void ScheduleFileUpload_ResizeEnd(object sender, EventArgs e)
    {
      try
      {
        // ResizeBegin and ResizeEnd also fire when the form is just moved; comparing with the
        // stored size skips the recomputation in that case.
        if (m_Width != this.Width || m_Height != this.Height)
        {
          // 端末リスト幅
          int i = (int)lblTerList.CreateGraphics().MeasureString(lblTerList.Text, lblTerList.Font).Width + 10;
          //グリッド総合幅
          int gritWidth = 0;
          // 各列の幅の和を算出する
          for (int i2 = 0; i2 < this.gdUpload.Cols.Count; i2++)
          {
            if (this.gdUpload.Cols[i2].Visible)
            {
              //現在の列のカラムスタイルを取得し、幅を取得
              gritWidth += (this.gdUpload.Cols[i2].Width + TITLE_WIDTH_DIFF);
            }
          }
          // Same content width formula as in the constructor, recomputed in case the column widths
          // changed since then.
          this.m_GRID_WIDTH = Math.Max(gritWidth, i) + this.m_ScrollBarWidth;

          var scr = Screen.FromControl(this);
          //幅の設定
          if (this.Width < this.m_GRID_WIDTH + 40 + this.gdUpload.Location.X)
          {
            // The form cannot become narrower than the content width plus the 40-pixel margin and
            // the grid offset.
            this.Width = this.m_GRID_WIDTH + 40 + this.gdUpload.Location.X;
          }
          //画面が小さい場合
          if (this.Width > scr.Bounds.Width - (this.Location.X - scr.Bounds.Left))
          {
            // The screen edge cap is applied after the minimum width, so a small screen wins over
            // the minimum.
            this.Width = scr.Bounds.Width - (this.Location.X - scr.Bounds.Left);
          }

          // Minimum height is the grid top plus 80, the return button height, the scroll bar
          // height and 108; with the designer's grid top of 125, a 40-pixel button and a 17-pixel
          // bar that is 370.
          if (this.Height < this.gdUpload.Location.Y + 80 + this.btnReturn.Height + this.m_ScrollBarHeight + 108)
          {
            this.Height = this.gdUpload.Location.Y + 80 + this.btnReturn.Height + this.m_ScrollBarHeight + 108;

            //画面が小さい場合
            if (this.Height > scr.Bounds.Height - (this.Location.Y - scr.Bounds.Top))
            {
              // A minimum height that would pass the screen bottom is capped at it.
              this.Height = scr.Bounds.Height - (this.Location.Y - scr.Bounds.Top);
            }
          }

          //タイトルバーを設定
          this.rctTitle.Size = new Size(this.Width - this.rctTitle.Location.X - 40, this.rctTitle.Size.Height);
          this.lblTitle.Size = new Size(this.Width - this.lblTitle.Location.X - 40 - TITLE_WIDTH_DIFF, this.lblTitle.Size.Height);
          //グリッドのサイズを設定
          this.gdUpload.SetGridSize(this.Width - this.gdUpload.Location.X - 40 - this.m_ScrollBarWidth, this.Height - this.gdUpload.Location.Y - this.m_BottomDiff);
          this.lblTerList.Size = new Size((this.gdUpload.Width - this.m_ScrollBarWidth), this.lblTerList.Height);
        }
        // Resumes the layout suspended in ResizeBegin, then redraws the title shape and the form.
        this.ResumeLayout();
        this.rctTitle.Refresh();
        this.Invalidate();
        this.PerformLayout();
      }
      catch (Exception ex)
      {
        //共通エラーメッセージ
        SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
      }
    }
    #endregion

    #region ステータスの変更処理
    /// <summary>
    /// ステータスの変更処理
    /// </summary>
    /// <param name="row"></param>
    /// <param name="status"></param>
    [SuppressMessage("Microsoft.Globalization", "CA1303:ローカライズするパラメータとして文字列を渡さない必要があります")]
    private void ChangeStatus(int row, string status)
    {
      // Runs on the UI thread through Invoke; only rows currently showing running or not-executed
      // text change, so finished or failed is final for the run. For example, a row already marked
      // failed ignores a later running update.
      try
      {
        //「実行中」と「未実行」の時のみ変更が可能
        if (SSCommon.TryParseString(this.gdUpload.GetData(row, COL_STATUS)) == SSConstLanguage.LanguageData.StGridExec
          || SSCommon.TryParseString(this.gdUpload.GetData(row, COL_STATUS)) == SSConstLanguage.LanguageData.StGridNotExec)
        {
          this.gdUpload.SetData(row, COL_STATUS, status);
          CellRange oCell = this.gdUpload.GetCellRange(row, COL_STATUS);
          // Selecting the status cell with show set to true scrolls the grid to the row that just
          // changed.
          this.gdUpload.Select(oCell, true);
        }
      }
      catch (Exception ex)
      {
        AppCommon.Logger.Error(ex, ex.Message);
        // Rethrown after logging, so the exception passes back through Invoke to the calling
        // worker or callback.
        throw;
      }
    }
    #endregion

    #region スケジュールファイルアップロード（全端末）スレッド処理
    //------------------------------------------
    //機 能 ： スケジュールファイルアップロード（全端末）スレッド処理
    //戻り値 ： なし
    //引 数 ： なし
    //備 考 ： なし
    //作 成 ： 2013/01/23
    //改 訂 ： 2013/06/12  「スケジュール」強化：関数名変更対応
    //------------------------------------------
    /// <summary>
    /// スケジュールファイルアップロード（全端末）スレッド処理
    /// </summary>
    /// <param name="args"></param>
    private void ScheduleUploadThread(object args)
    {
      // Declared outside the try so the catch block can mark the last row being prepared as
      // failed.
      int iRow = 0;

      try
      {
        SSCommon.WriteLog("Debug::ScheduleFileUpload::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::START");
        //DBコネクタを引数で受け取る
        var conn = (SQLiteConnection)((object[])args)[0];
        string strNo = string.Empty;
        bool bGZip = false;
        string strIPadd = string.Empty;
        string strFileName = string.Empty;
        string strKeyName = string.Empty;
        string strDeviceType = string.Empty;
        TerminalBaseDataList terConfigInfo = null;
        int iOptCnt = 0;
        string[] strUpdateFile = null;
        List<string> fileList = new List<string>();
        string strWorkDir = SSCommon.g_LoadSystemDirectry + @"\Setting";

        // Starts as true; callbacks clear it on any failure or skip, and btnUpload_Click reads it
        // after the progress form closes.
        m_Complete = true;

        int minThd = 0;
        int maxThd = 0;
        int comThd1 = 0;
        int comThd2 = 0;
        // minThd receives the pool's maximum worker threads and maxThd its maximum completion-port
        // threads, while comThd1 and comThd2 receive the minimums; all four are put back after the
        // run.
        ThreadPool.GetMaxThreads(out minThd, out maxThd);
        ThreadPool.GetMinThreads(out comThd1, out comThd2);
        // A run still marked RUN is asked to close through the shared flag, and this thread polls
        // every 100 ms until the flag reads STOP; that run's callbacks seeing CLOSE_REQUEST skip
        // their terminals.
        if (SSCommon.ThreadStatus == SSCommon.THREAD_STATUS.RUN)
        {
          SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.CLOSE_REQUEST;
        }

        while (SSCommon.ThreadStatus != SSCommon.THREAD_STATUS.STOP)
        {
          Thread.Sleep(100);
        }

        // Leftover entries from an earlier run are dropped before this run marks itself RUN and
        // starts queueing.
        eThreadCntList.Clear();
        SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.RUN;

        // The minimum worker count is lowered to the configured limit when above it, because
        // SetMaxThreads rejects a maximum below the current minimum.
        if (comThd1 > MainDataList.SupportData.iSchfileUlThreadMax)
        {
          ThreadPool.SetMinThreads(MainDataList.SupportData.iSchfileUlThreadMax, maxThd);
        }

        // Caps pool workers at twice the configured limit; a limit of 10 allows 20 worker threads.
        ThreadPool.SetMaxThreads(MainDataList.SupportData.iSchfileUlThreadMax * 2, maxThd);

        //ターミナルリストより選択している行を順次見る
        for (int i = gdUpload.Rows.Fixed; i < gdUpload.Rows.Count; i++)
        {
          //　選択されていれば
          if (gdUpload.GetCellCheck(i, COL_SELECT) == CheckEnum.Checked)
          {
            //NOより1行のすべてのデータを取得し、変数に格納
            strNo = SSCommon.TryParseString(gdUpload.GetData(i, COL_NUMBER));
            // Tracks the row being prepared so the catch block can mark it failed.
            iRow = i;
            // Here the node number from the hidden column is the key into TerminalBaseList.
            terConfigInfo = MainDataList.TerminalBaseList[strNo];
            //  通常端末の場合
            if (SSCommon.ChkReleaseType(terConfigInfo).Equals("IX"))
            {
              //  通常端末
              bGZip = false;
            }
            //  Gzip転送対応端末の場合
            else
            {
              // Terminals whose release type is "IX" get a plain transfer; every other release
              // type gets gzip.
              bGZip = true;
            }
            //IPアドレス生成
            if (MainDataList.SystemData.Transmission.Equals("IPv4"))
            {
              // The address comes from the IPv4 or IPv6 source field depending on the system's
              // transmission setting.
              strIPadd = terConfigInfo.TerminalData["NE_IPV4_SRC_ADDR"];
            }
            //どちらのアドレスが送られてきた時
            else if (MainDataList.SystemData.Transmission.Equals("IPv6"))
            {
              strIPadd = terConfigInfo.TerminalData["NE_IPV6_SRC_ADDR"];
            }
            //アップロード端末の機種名
            strDeviceType = terConfigInfo.TerminalData["BI_DEVICE_TYPE"];
            // The device key name later selects the FTP file kind for the upload.
            strKeyName = MainDataList.DeviceTypes[strDeviceType].KeyName;

            // Reset per row so one terminal's bits and files do not carry into the next.
            iOptCnt = 0;
            fileList.Clear();

            //出力端子スケジュール
            if (gdUpload.GetCellCheck(i, COL_OUTPUTTERMINAL) == CheckEnum.Checked)
            {
              // Each ticked schedule adds its own bit whether or not its file exists; output and
              // chime ticked gives 1 + 8 = 9.
              iOptCnt = iOptCnt + 1;
              strFileName = "SCHED_OUTPUT.txt";
              if (File.Exists(strWorkDir + "\\" + strNo + "\\" + strFileName))
              {
                fileList.Add(strFileName);
              }
            }
            //コール振分スケジュール
            if (gdUpload.GetCellCheck(i, COL_CALLGROUPSWITCH) == CheckEnum.Checked)
            {
              iOptCnt = iOptCnt + 2;
              strFileName = "SCHED_GROUP.txt";
              if (File.Exists(strWorkDir + "\\" + strNo + "\\" + strFileName))
              {
                fileList.Add(strFileName);
              }
            }
            //録画設定スケジュール
            if (gdUpload.GetCellCheck(i, COL_RECORDSETTING) == CheckEnum.Checked)
            {
              iOptCnt = iOptCnt + 4;
              strFileName = "SCHED_REC.txt";
              if (File.Exists(strWorkDir + "\\" + strNo + "\\" + strFileName))
              {
                fileList.Add(strFileName);
              }
            }
            //チャイム設定スケジュール
            if (gdUpload.GetCellCheck(i, COL_CHIME) == CheckEnum.Checked)
            {
              iOptCnt = iOptCnt + 8;
              strFileName = "SCHED_CHIME.txt";
              if (File.Exists(strWorkDir + "\\" + strNo + "\\" + strFileName))
              {
                fileList.Add(strFileName);
              }
            }
            //転送スケジュール
            if (gdUpload.GetCellCheck(i, COL_TRANSFER) == CheckEnum.Checked)
            {
              iOptCnt = iOptCnt + 16;
              // データファイル転送
              strFileName = "SCHED_TRANSFER_DATA.txt";
              if (File.Exists(strWorkDir + "\\" + strNo + "\\" + strFileName))
              {
                // When the transfer data file exists, the transfer settings are read from the
                // database into a fresh list and written through SchedTransferFile before
                // SCHED_TRANSFER.txt is looked for.
                TerminalDataList dt = new TerminalDataList();
                SSCommon.SettingDataInit(ref dt);
                SSCommon.IsDBDataMinimumRead(conn, strNo, ref dt, "TS_CALL_REPORT_TRANSFER", false, null);
                SchedTransferFile.WriteFile(conn, strNo, dt);
              }
              strFileName = "SCHED_TRANSFER.txt";
              if (File.Exists(strWorkDir + "\\" + strNo + "\\" + strFileName))
              {
                fileList.Add(strFileName);
              }
            }
            //通話制限スケジュール
            if (gdUpload.GetCellCheck(i, COL_CALLRESTRICTION) == CheckEnum.Checked)
            {
              // テーブルからファイル生成
              SchedCallRestrictionFile.WriteFile(conn, strNo);
              // The file is rebuilt from the database on every run and added to the list only if
              // it exists afterwards.
              iOptCnt = iOptCnt + 32;
              strFileName = "SCHED_RESTRICTION.txt";
              if (File.Exists(strWorkDir + "\\" + strNo + "\\" + strFileName))
              {
                fileList.Add(strFileName);
              }
            }
            //カード認証開扉スケジュール
            if (gdUpload.GetCellCheck(i, COL_UNLOCKCARD) == CheckEnum.Checked)
            {
              // テーブルからファイル生成
              SchedUnlockCardFile.WriteFile(conn, strNo);
              // Built the same way as the call restriction file, then added only if present.
              iOptCnt = iOptCnt + 64;
              strFileName = "SCHED_UNLOCK_CARD.txt";
              if (File.Exists(strWorkDir + "\\" + strNo + "\\" + strFileName))
              {
                fileList.Add(strFileName);
              }
            }

            strUpdateFile = fileList.ToArray();
            // A row whose ticked schedules yield no files goes back to not executed and gets no
            // callback.
            if (strUpdateFile.Length == 0)
            {
              //「未実行」
              this.Invoke(new ChangeStatusDelegate(this.ChangeStatus), new object[] { i, SSConstLanguage.LanguageData.StGridNotExec });
            }
            else
            {
              // Copies the row's values into a new object because the loop variables are reused
              // for the next row while the callback runs.
              Sch_UpInfo fileParam = new Sch_UpInfo(strNo, strIPadd, strKeyName, bGZip, strUpdateFile, iOptCnt, i);

              //wait for a thread to be handled.
              while (eThreadCntList.Count > MainDataList.SupportData.iSchfileUlThreadMax - 2)
              {
                System.Threading.Thread.Sleep(10);
              }
              //スレッドリスト追加
              lock (m_lockThreadCntObject)
              if (!eThreadCntList.Contains(strNo))
              {
                // Each node number is listed once; a duplicate node number is not added again.
                eThreadCntList.Add(strNo);
              }

              // Queued only after being listed, so the final wait cannot see an empty list before
              // this callback has finished.
              ThreadPool.QueueUserWorkItem(new WaitCallback(ScheduleUploadOneCallback), fileParam);
            }
          }
        }

        //スレッドリスト内が0件になったら閉じる
        while (eThreadCntList.Count > 0)
        {
          //0.1秒待つ
          System.Threading.Thread.Sleep(100);
        }

        //スレッド数を初期値に戻す
        ThreadPool.SetMaxThreads(minThd, maxThd);
        // Reached once every callback has removed its entry; the pool limits saved at the start
        // are restored, maximum first.
        ThreadPool.SetMinThreads(comThd1, comThd2);

        SSCommon.WriteLog("Debug::ScheduleFileUpload::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::END  ");
      }
      catch (Exception ex)
      {
        //「失敗」
        this.Invoke(new ChangeStatusDelegate(this.ChangeStatus), new object[] { iRow, SSConstLanguage.LanguageData.StGridFailure });

        SSCommon.WriteLog("Exception::ScheduleFileUpload::MethodBase.GetCurrentMethod().Name::" + ex);
      }
      finally
      {
        // Marks the run stopped for any later run's handshake, then calls SSCommon.ThreadDialogEnd
        // with m_Thread on the UI thread; Invoke blocks until that call has run.
        SSCommon.ThreadStatus = SSCommon.THREAD_STATUS.STOP;
        //スレッド終了
        this.Invoke(new SSCommon.ThreadDialogEndDelegate(SSCommon.ThreadDialogEnd), new object[] { this.m_Thread });

      }
    }
    #endregion

    #region スケジュールファイルアップロードスレッドコールバック
    //'==============================================================================
    /// <summary>
    /// スケジュールファイルアップロードスレッドコールバック
    /// </summary>
    /// <param name="schParam"></param>
    [SuppressMessage("Microsoft.Globalization", "CA1303:ローカライズするパラメータとして文字列を渡さない必要があります")]
    private void ScheduleUploadOneCallback(object schParam)
    {
      //FTPアップロード実行のためのクラスＩｎｓｔａｎｃｅ
      FTPCommon oFTP = new FTPCommon();

      //スケジュールアップロード情報
      Sch_UpInfo fileParam = (Sch_UpInfo)schParam;

      try
      {
        bool bRet = false;
        NetworkCommon netControl = new NetworkCommon();
        string cifsUser = string.Empty;
        string cifsPass = string.Empty;
        string cifsPath = string.Empty;
        string strNo = fileParam.m_strNo;
        string strKeyName = fileParam.m_strKeyName;
        string strIPadd = fileParam.m_strIPadd;
        bool bGZip = fileParam.m_bGZip;
        int iOptCnt = fileParam.m_iOptCnt;
        string[] strUpdateFile = fileParam.m_strUpdateFile;
        // Terminal data is looked up again by node number for the credential helpers below.
        TerminalBaseDataList terControl = MainDataList.TerminalBaseList[strNo];

        // Skips the terminal when a newer run has asked this one to close, counting it as not
        // completed.
        if (SSCommon.ThreadStatus != SSCommon.THREAD_STATUS.CLOSE_REQUEST)
        {
          //「実行中」
          this.Invoke(new ChangeStatusDelegate(this.ChangeStatus), new object[] { fileParam.m_iRow, SSConstLanguage.LanguageData.StGridExec });

          //他の機器のスケジュールファイルアップロードの場合はログイン情報を他のハードから取得する必要がある
          string[] keyData = null;
          byte[] sendMsg = null;

          // japan特番 adminID指定
          sendMsg = netControl.CreateFtpGetMsg(strNo, null, null);

          // First attempt; keyData receives the reply fields when it succeeds.
          bRet = netControl.IsSendRecieveTcpMsgRetry(strIPadd, sendMsg, TransConst.MessageType.FtpGet,
                                                      "0103", ref keyData, null);

          // japan特番 リトライ
          if (bRet)
          {
            // On success the credentials used are stored through SetTcpMsgIdPw; on failure
            // SetAdminIdPw may supply another login, and only when it returns true is the request
            // rebuilt and sent once more.
            SSCommon.SetTcpMsgIdPw(terControl);
          }
          else
          {
            // リトライ
            if (SSCommon.SetAdminIdPw(terControl, strNo, ref keyData))
            {
              // japan特番 adminID指定
              sendMsg = netControl.CreateFtpGetMsg(strNo, null, null);

              bRet = netControl.IsSendRecieveTcpMsgRetry(strIPadd, sendMsg, TransConst.MessageType.FtpGet,
                                                          "0103", ref keyData, null);
            }
          }

          // If both attempts fail the row is marked failed and the run incomplete, and no upload
          // happens.
          if (!bRet)
          {
            //「失敗」
            this.Invoke(new ChangeStatusDelegate(this.ChangeStatus), new object[] { fileParam.m_iRow, SSConstLanguage.LanguageData.StGridFailure });
            m_Complete = false;
          }
          else
          {
            //  応答データ分解
            cifsUser = SSCommon.Base64Decode(keyData[1]);
            // Reply fields 1 and 2 are Base64 and decoded into user and password; field 3 is used
            // unchanged as the remote path.
            cifsPass = SSCommon.Base64Decode(keyData[2]);
            cifsPath = keyData[3];

            //フォルダにあるファイルをアップロード実行
            if (strKeyName != "IX-SOFT")
            {
              // All listed files are sent from the terminal's Setting subfolder; one device key
              // name uses FileKind.SucheduleFile and every other model FileKind.None.
              bRet = oFTP.UploadFilesFTP(SSCommon.g_LoadSystemDirectry + @"\Setting\" + strNo, strUpdateFile, strNo,
                                         cifsUser, cifsPass, cifsPath, bGZip, IXFileTransfer.FileKind.None);
            }
            else
            {
              bRet = oFTP.UploadFilesFTP(SSCommon.g_LoadSystemDirectry + @"\Setting\" + strNo, strUpdateFile, strNo,
                                         cifsUser, cifsPass, cifsPath, bGZip, IXFileTransfer.FileKind.SucheduleFile);
            }
            if (!bRet)
            {
              //「失敗」
              this.Invoke(new ChangeStatusDelegate(this.ChangeStatus), new object[] { fileParam.m_iRow, SSConstLanguage.LanguageData.StGridFailure });
              m_Complete = false;
            }
            else
            {
              SSCommon.WriteLog("Debug::ScheduleFileUpload::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::iOptionCount=[" + iOptCnt + "]");
              //スケジュールアップロードﾒｯｾｰｼﾞ作成
              sendMsg = netControl.CreateScheduleUpdateMsg(strNo, (short)iOptCnt, null, null);
              keyData = null;
              // The update request carries the schedule bit set cast to short, at most 127, with
              // keyData cleared first; failure is retried through SetAdminIdPw just as the first
              // request is.
              bRet = netControl.IsSendRecieveTcpMsgRetry(strIPadd, sendMsg, TransConst.MessageType.ScheduleUpdate,
                                                         "011A", ref keyData, null);
              if (bRet)
              {
                SSCommon.SetTcpMsgIdPw(terControl);
              }
              else
              {
                // リトライ
                if (SSCommon.SetAdminIdPw(terControl, strNo, ref keyData))
                {
                  // japan特番 adminID指定
                  sendMsg = netControl.CreateScheduleUpdateMsg(strNo, (short)iOptCnt, null, null);

                  bRet = netControl.IsSendRecieveTcpMsgRetry(strIPadd, sendMsg, TransConst.MessageType.ScheduleUpdate,
                                                             "011A", ref keyData, null);
                }
              }

              // Only a successful update request marks the row finished; a failure here marks it
              // failed even though the files were uploaded.
              if (!bRet)
              {
                //「失敗」
                this.Invoke(new ChangeStatusDelegate(this.ChangeStatus), new object[] { fileParam.m_iRow, SSConstLanguage.LanguageData.StGridFailure });
                m_Complete = false;
              }
              else
              {
                //「完了」
                this.Invoke(new ChangeStatusDelegate(this.ChangeStatus), new object[] { fileParam.m_iRow, SSConstLanguage.LanguageData.StGridFin });
              }
            }
          }
        }
        else
        {
          m_Complete = false;
        }

        SSCommon.WriteLog("Debug::ScheduleFileUpload::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::START");
      }
      catch (Exception ex)
      {
        //「失敗」
        this.Invoke(new ChangeStatusDelegate(this.ChangeStatus), new object[] { fileParam.m_iRow, SSConstLanguage.LanguageData.StGridFailure });
        // Any exception marks this row failed and the run incomplete; the finally block still
        // releases the slot.
        m_Complete = false;

        SSCommon.WriteLog("Exception::ScheduleFileUpload::MethodBase.GetCurrentMethod().Name::" + ex);

      }
      finally
      {
        // Removing the node number under the lock frees a throttle slot and lets
        // ScheduleUploadThread's final wait end once every entry is gone.
        lock (m_lockThreadCntObject)
        if ((eThreadCntList.Count > 0) && eThreadCntList.Contains(fileParam.m_strNo))
        {
          eThreadCntList.Remove(fileParam.m_strNo);
        }
        //ＦＴＰ用ＴＣＰセッションクローズ
        if (oFTP != null)
        {
          // Closes the FTP session on every path, including failures and skipped terminals.
          oFTP.close();
          oFTP = null;
        }
      }
    }
    #endregion
  }
  #endregion

}
