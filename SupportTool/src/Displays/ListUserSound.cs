/*
 * Shows user sound slots for many terminals in a paged grid: one row per terminal, 100 slots per
 * page, and four columns per slot (name, full path, file button, delete flag). InitializeGrid
 * builds the grid and fills it through UserSoundsDataRead. ColPrev, ColNext and ColDisp change the
 * page through DisplayMemory, which saves pending edits, renumbers the headers and reloads. The
 * file button, the delete checkboxes and the Delete key mark rows in the hidden EDIT_ROW column
 * and set SSCommon.g_EditFlag. IsSaveSound checks duplicates and total play time, then
 * DisplayAreaSave writes the edited rows back.
 */
using C1.Win.C1FlexGrid;
using QuaviLin.Commons;
using SupportTool.Commons;
using SupportTool.Controls;
using SupportTool.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace SupportTool.Displays
{
    /// <summary>
    /// ユーザーサウンド一括表示設定画面クラス
    /// </summary>
    public class ListUserSound : ChildDisplay, IChildDisplayColPaging
    {
        #region 定数定義

        /// <summary>
        /// グリッド固定列数
        /// </summary>
        private const int ROWS_FIEXD = 4;

        /// <summary>
        /// グリッド固定行数
        /// </summary>
        private const int ROWS_FROZEN = 0;

        /// <summary>
        /// グリッド固定列数
        /// </summary>
        private const int COLS_FIEXD = 0;

        /// <summary>
        /// グリッド固定行数
        /// </summary>
        private const int COLS_FROZEN = 9;

        /// <summary>
        /// グリッド合計行数
        /// </summary>
        private const int ROWS_COUNT = ROWS_FIEXD + ROWS_FROZEN;

        /// <summary>
        /// グリッド合計列数
        /// </summary>
        private const int COLS_COUNT = 5;

        /// <summary>
        /// 物理ファイルフルパスキー
        /// </summary>
        private const string KEY_FULL_PATH = "FullPath";

        /// <summary>
        /// 画面キー
        /// </summary>
        private enum DisplayList { SI_USR_SOUND_SET, SI_USR_SOUND_SET_NO }

        /// <summary>
        /// グリッド項目キー
        /// </summary>
        private enum WholeItem { BI_NODE_NO, SI_USR_SOUND_SET_NAME, SI_USR_SOUND_SET_FNAME, SI_USR_SOUND_SET_FNAME_BTN, SI_USR_SOUND_SET_DELFLG }

        /// <summary>
        /// 現在端末数ユーザーサウンド表示開始位置
        /// </summary>
        private int m_Start_Position;

        /// <summary>
        /// 現在端末数ユーザーサウンド表示終了位置
        /// </summary>
        private int m_End_Position;

        /// <summary>
        /// JaveFrame表示スレッド
        /// </summary>
        private Thread m_Thread;

        #endregion 定数定義

        #region 変数定義

        /// <summary>
        /// 物理ファイルフルパス名キー
        /// </summary>
        private List<string> m_aryFullPathKey;

        /// <summary>
        /// ファイルボタン幅調整
        /// </summary>
        private const int OFFSET_FP_SOUND_NAME = -1;

        /// <summary>
        /// ３点リーダボタン幅調整
        /// </summary>
        private const int OFFSET_FP_SOUND_BTN = 1;

        /// <summary>
        /// 削除フラグ幅調整
        /// </summary>
        private const int OFFSET_FP_SOUND_DELETE = 2;

        /// <summary>
        /// ファイル名称幅調整
        /// </summary>
        private const int OFFSET_SOUND_NAME = 0;

        /// <summary>
        /// フルパス名称幅調整
        /// </summary>
        private const int OFFSET_SOUND_FNAME = 1;

        /// <summary>
        /// ファイルボタン幅調整
        /// </summary>
        private const int OFFSET_SOUND_BTN = 2;

        /// <summary>
        /// 削除フラグ幅調整
        /// </summary>
        private const int OFFSET_SOUND_DELETE = 3;

        /// <summary>
        /// サウンド項目表示数
        /// </summary>
        private const int MAX_SOUND_ITEM = 4;

        /// <summary>
        /// 現在端末数用グリッド項目設定数
        /// </summary>
        private const int MAX_SET_COL_CNT = 100;

        /// <summary>
        /// 現在端末数用グリッド項目表示数
        /// </summary>
        private const int MAX_DSP_COL_CNT = 100;

        /// <summary>
        /// ユーザーサウンド表示用グリッド項目設定数
        /// </summary>
        private const int MAX_GRID_COL_CNT = MAX_SET_COL_CNT;

        /// <summary>
        /// 重複フラグ
        /// </summary>
        private bool m_Duplication_Flg;

        /// <summary>
        /// ファイルサイズ制限（byte)
        /// </summary>
        private const int MAX_FILE_SIZE = 127;

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// ユーザーサウンド一括表示グリッド
        /// </summary>
        public BaseGrid gdBase;

        #endregion 変数定義

        #region プロパティー

        /// <summary>
        /// 開始位置プロパティー(int)
        /// </summary>
        public int StartPosition
        {
            // Returns the absolute number of the first slot on the page. A column suffix n maps to
            // slot n + StartPosition - 1. Setting it from outside changes how every later read and
            // save maps columns, but it does not redraw the grid.
            get
            {
                return m_Start_Position;
            }
            set
            {
                m_Start_Position = value;
            }
        }

        /// <summary>
        /// Exposes m_End_Position, the absolute 1-based number of the last slot on the current
        /// page. InitializeGrid sets it to 100, and DisplayMemory sets it to the page start plus
        /// 99.
        /// </summary>
        public int EndPosition
        {
            get
            {
                return m_End_Position;
            }
            set
            {
                m_End_Position = value;
            }
        }

        #endregion プロパティー

        #region デリゲート

        /// <summary>
        /// EndMsgFormデリゲート(メッセージウインドウ終了)
        /// </summary>
        private delegate void EndMsgFormDelegate();

        #endregion デリゲート

        #region 画面初期化

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="SqlConn">SQLiteConnection</param>
        public ListUserSound(SQLiteConnection SqlConn)
        {
            // The grid is built and filled from the database through SqlConn before the event
            // handlers are attached, so nothing the initial fill does reaches them. Any exception
            // is shown through SSCommon.MessageError and not rethrown, so the screen object is
            // still created even if the grid is only partly built.
            try
            {
                SSCommon.WriteLog("Debug::ListUserSound::" + MethodBase.GetCurrentMethod().Name + "::START:");

                // コントロールの初期化を行う
                InitializeComponent();

                // グリッドの初期化を行う
                InitializeGrid(SqlConn);

                this.gdBase.Styles[0].Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);

                this.gdBase.MouseClick += new MouseEventHandler(this.gdBase_MouseClick);
                // Click, KeyDownEdit and ValidateEdit go to handlers on the grid itself, while
                // MouseClick, CellChecked, KeyDown and SelChange go to this screen's handlers
                // below.
                this.gdBase.Click += new EventHandler(this.gdBase.BaseGrid_Click);
                this.gdBase.CellChecked += new RowColEventHandler(this.gdBase_CellChecked);

                this.gdBase.KeyDown += new KeyEventHandler(this.gdBase_KeyDown);
                this.gdBase.KeyDownEdit += new KeyEditEventHandler(this.gdBase.BaseGrid_KeyDownEdit);
                this.gdBase.ValidateEdit += new ValidateEditEventHandler(this.gdBase.BaseGrid_ValidateEdit);
                this.gdBase.SelChange += new EventHandler(this.gdBase_SelChange);

                // フォームタイトルにシステム名称を表示する
                this.Text = ConfigFiles.MainDataList.TreeMenuNodes[nameof(DisplayList.SI_USR_SOUND_SET_NO)].NodeText + "] - [" + SSConstLanguage.LanguageData.SysLblSysName + ConfigFiles.MainDataList.SystemData.SystemName;

                // 文字（カラム）が見切れる場合、ツールチップが表示されるようにする（③課題処理記録No.161対応）
                this.gdBase.SetColsTextAlign();

                // 言語に一致するラベルの内容を設定する
                SSCommon.SetControlText(Controls, Name);

                // メモリ使用量を取得する
                long bw = Environment.WorkingSet;

                // ParentForm is used only from Load onward, once the screen sits inside its Parent
                // form. The constructor therefore defers the parent setup to this handler.
                this.Load += new EventHandler(ListUserSound_Load);
                SSCommon.WriteLog("Debug::ListUserSound::" + MethodBase.GetCurrentMethod().Name + "::END  :");
            }
            catch (Exception e)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, e);
            }
        }

        /// <summary>
        /// 表示項目初期表示を行う
        /// </summary>
        /// <param name="sender">イベントを発生したオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void ListUserSound_Load(object sender, EventArgs e)
        {
            // Disables the previous-page button, because the first page starts at slot 1. It then
            // passes the page range set by InitializeGrid (1 to 100) to the parent form. The cast
            // to Parent throws if another form type hosts the screen, and the exception is
            // rethrown.
            try
            {
                Parent frm = (Parent)ParentForm;
                frm.m_SelLinkPanel.m_BasePanel.btnButtonColsPrev.Enabled = false;
                frm.m_StartPosition = m_Start_Position;
                frm.m_EndPosition = m_End_Position;
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// グリッド初期化を行う
        /// </summary>
        /// <param name="SqlConn">SQLiteConnection</param>
        private void InitializeGrid(SQLiteConnection SqlConn)
        {
            // Builds the grid in a fixed order: header rows and base columns, then four columns
            // per page position, then one row per target terminal, then the stored data, and last
            // the hidden EDIT_ROW column. EDIT_ROW is added after UserSoundsDataRead, so it sits
            // after every slot column. BeginUpdate here pairs with EndUpdate in finally, so
            // drawing resumes even when the exception is rethrown.
            try
            {
                this.gdBase.BeginUpdate();

                // 縦横のスクロールバーを表示する
                this.gdBase.ScrollBars = ScrollBars.Both;

                // 動きなしの設定 ( 動きなしにしないと大きい列のときに動きます )
                this.gdBase.ScrollOptions = ScrollFlags.DelayedScroll;

                // グリッドに結合を行う
                this.gdBase.AllowMergingFixed = AllowMergingEnum.Spill;

                // グリッドの行列情報を初期化する
                gdBase.Rows.Count = ROWS_FIEXD;
                // Four fixed rows hold the header. AddCustomSoundDataFromString fills rows 0, 1
                // and 3 with configured captions and row 2 with the position number, which
                // DisplayMemory later overwrites with the absolute slot number.
                gdBase.Rows.Fixed = ROWS_FIEXD;
                gdBase.Rows.Frozen = ROWS_FROZEN;

                // グリッドの列数を地点数 + 列見出しに変更する
                gdBase.Cols.Count = COLS_COUNT;
                gdBase.Cols.Fixed = COLS_FIEXD;
                // Nine columns are frozen, keeping the leading columns in view while slot columns
                // scroll. DisplayMemory, DisplayAreaSave and DuplicationCheck all take index 9
                // (COLS_FROZEN) as the first slot's name column.
                gdBase.Cols.Frozen = COLS_FROZEN;

                // ヘッドの作成を行う
                gdBase.MakeHeader();

                // strKeyName is the Code2 caption group of the user sound screen entry. Only
                // header entries in the same group are considered in the loop below.
                string strKeyName = ConfigFiles.MainDataList.HeaderCaptions[DisplayList.SI_USR_SOUND_SET.ToString()].Code2;
                // m_aryFullPathKey collects the full path column name of each page position, in
                // order. Later checks step through it and reach the name column at index - 1
                // (OFFSET_FP_SOUND_NAME), the button at + 1 and the delete flag at + 2.
                m_aryFullPathKey = new List<string>();

                // ベースのxmlファイルからヘッダー文字列を取得する
                string strGridKeyName = null;
                string strConnectName = null;
                string strStationType = null;

                // 入力桁数取得
                int intDisplayDigits = SSCommon.GetMaximumNumberOfDisplayDigits(ConfigFiles.MainDataList.InputStyle[nameof(DisplayList.SI_USR_SOUND_SET_NO)].MaxInput);

                // Itemの生成
                m_Start_Position = 1;
                // The first page covers slots 1 to 100. DisplayAreaSettingClear and
                // UserSoundsDataRead read this range below, so it must be set before the rows are
                // filled.
                m_End_Position = MAX_DSP_COL_CNT;

                // A header entry builds slot columns only if it is visible, belongs to the user
                // sound caption group, and has a KeyName equal to SI_USR_SOUND_SET_DELFLG; the
                // other KeyName tests exclude names that already differ from it. Each matching
                // entry appends 400 columns (100 positions × 4). The index arithmetic in the other
                // methods matches one such entry.
                foreach (string strHeaderKey in ConfigFiles.MainDataList.HeaderCaptions.Keys)
                {
                    // ユーザーサウンドの見出しを対象にカラムを作成する
                    if (strKeyName.Equals(ConfigFiles.MainDataList.HeaderCaptions[strHeaderKey].Code2) &&
                        ConfigFiles.MainDataList.HeaderStyles[strHeaderKey].Visible &&
                        !ConfigFiles.MainDataList.HeaderCaptions[strHeaderKey].KeyName.Equals(DisplayList.SI_USR_SOUND_SET.ToString()) &&
                        !ConfigFiles.MainDataList.HeaderCaptions[strHeaderKey].KeyName.Equals(nameof(DisplayList.SI_USR_SOUND_SET_NO)) &&
                        !ConfigFiles.MainDataList.HeaderCaptions[strHeaderKey].KeyName.Equals(WholeItem.SI_USR_SOUND_SET_NAME.ToString()) &&
                        !ConfigFiles.MainDataList.HeaderCaptions[strHeaderKey].KeyName.Equals(WholeItem.SI_USR_SOUND_SET_FNAME.ToString()) &&
                        !ConfigFiles.MainDataList.HeaderCaptions[strHeaderKey].KeyName.Equals(WholeItem.SI_USR_SOUND_SET_FNAME_BTN.ToString()) &&
                        ConfigFiles.MainDataList.HeaderCaptions[strHeaderKey].KeyName.Equals(WholeItem.SI_USR_SOUND_SET_DELFLG.ToString()))
                    {
                        // MAX_GRID_COL_CNT and MAX_DSP_COL_CNT are both 100, so every intIndex <=
                        // MAX_DSP_COL_CNT test below is true, and every column gets its caption
                        // and name.
                        for (int intIndex = 1; intIndex <= MAX_GRID_COL_CNT; intIndex++)
                        {
                            // The suffix is the page position (1 to 100), not the absolute slot.
                            // Columns keep these names on every page; DisplayMemory only changes
                            // header row 2 to show absolute numbers.
                            strConnectName = "_" + SSCommon.ZeroFillFormat(intIndex, intDisplayDigits);

                            // ファイル名称
                            strGridKeyName = WholeItem.SI_USR_SOUND_SET_NAME.ToString() + strConnectName;
                            // Cols.Add appends the column first, and AddCustomSoundDataFromString
                            // then fills the last column (Count - 1). The add must therefore come
                            // before each call.
                            gdBase.Cols.Add();
                            if (intIndex <= MAX_DSP_COL_CNT)
                            {
                                AddCustomSoundDataFromString(strGridKeyName, WholeItem.SI_USR_SOUND_SET_NAME.ToString(), SSCommon.ZeroFillFormat(intIndex, intDisplayDigits));
                                gdBase.Cols[strGridKeyName].AllowEditing = false;
                            }

                            // フルパス名称
                            strGridKeyName = WholeItem.SI_USR_SOUND_SET_FNAME.ToString() + strConnectName;
                            gdBase.Cols.Add();
                            if (intIndex <= MAX_DSP_COL_CNT)
                            {
                                AddCustomSoundDataFromString(strGridKeyName, WholeItem.SI_USR_SOUND_SET_FNAME.ToString(), SSCommon.ZeroFillFormat(intIndex, intDisplayDigits));
                                gdBase.Cols[strGridKeyName].AllowEditing = false;
                            }
                            // Only the full path column names are recorded. Every per-slot check
                            // derives the other three columns from them by offset.
                            m_aryFullPathKey.Add(strGridKeyName);

                            // ファイルボタン
                            strGridKeyName = WholeItem.SI_USR_SOUND_SET_FNAME_BTN.ToString() + strConnectName;
                            gdBase.Cols.Add();
                            if (intIndex <= MAX_DSP_COL_CNT)
                            {
                                // The button column allows no editing, sorting or filtering. A
                                // click on it is handled in gdBase_MouseClick, which opens the
                                // file dialog.
                                AddCustomSoundDataFromString(strGridKeyName, WholeItem.SI_USR_SOUND_SET_FNAME_BTN.ToString(), SSCommon.ZeroFillFormat(intIndex, intDisplayDigits));
                                gdBase.Cols[strGridKeyName].AllowEditing = false;
                                gdBase.Cols[strGridKeyName].AllowSorting = false;
                                gdBase.Cols[strGridKeyName].AllowFiltering = AllowFiltering.None;
                            }

                            // 削除フラグ
                            strGridKeyName = WholeItem.SI_USR_SOUND_SET_DELFLG.ToString() + strConnectName;
                            gdBase.Cols.Add();
                            if (intIndex <= MAX_DSP_COL_CNT)
                            {
                                // The delete flag column stays editable.
                                // AddCustomSoundDataFromString makes it a bool column when its
                                // configured control is CHECKBOX, and toggling it raises
                                // gdBase_CellChecked.
                                AddCustomSoundDataFromString(strGridKeyName, WholeItem.SI_USR_SOUND_SET_DELFLG.ToString(), SSCommon.ZeroFillFormat(intIndex, intDisplayDigits));
                            }
                        }
                    }
                }

                // 見出し行の結合を許可する
                for (int intRow = 0; intRow < ROWS_FIEXD; intRow++)
                {
                    // Merging is allowed on the four header rows so that equal captions across
                    // neighbouring slot columns can join, in line with AllowMergingFixed = Spill
                    // above.
                    gdBase.Rows[intRow].AllowMerging = true;
                }

                // 列の結合を許可する
                for (int intCol = gdBase.Cols.Fixed; intCol < gdBase.Cols.Count; intCol++)
                {
                    gdBase.Cols[intCol].AllowMerging = true;
                }

                // 表示数を超える列を非表示にする
                for (int intCol = gdBase.Cols.Frozen + MAX_SOUND_ITEM * MAX_DSP_COL_CNT; intCol < gdBase.Cols.Count; intCol++)
                {
                    // Columns from index Frozen + 4 × 100 = 409 onward are hidden. This covers any
                    // slot columns appended beyond the 100 displayed positions.
                    gdBase.Cols[intCol].Visible = false;
                }

                ConfigFiles.TerminalBaseDataList tbData = null;
                int intTotalRow = gdBase.Rows.Count;
                bool blnHead = false;
                int MaximumDispIndex = 0;
                int MinimumDispIndex = 0;
                // dispTargetTermItems lists the terminals that pass the current display filter.
                // GetTermDispRowsIndex narrows it to the range from MinimumDispIndex up to but not
                // including MaximumDispIndex, and only those terminals get a row.
                Ixg.ConfigFiles.SystemDataList.TermTouRoom[] dispTargetTermItems = DisplayTermFilter.TargetRowsGet(SqlConn, SSCommon.g_NextSelectName);
                SSCommon.GetTermDispRowsIndex(ref MinimumDispIndex, ref MaximumDispIndex, dispTargetTermItems.Length);
                for (int i = MinimumDispIndex; i < MaximumDispIndex; i++)
                {
                    string terminalNumber = dispTargetTermItems[i].TERM_NO_CD;
                    tbData = ConfigFiles.MainDataList.TerminalBaseList[terminalNumber];
                    // The device type key name decides, in DisplayAreaSettingClear, how many of
                    // this terminal's slots are editable.
                    strStationType = ConfigFiles.MainDataList.DeviceTypes[tbData.TerminalData["BI_DEVICE_TYPE"]].KeyName;

                    // グリッドに行を追加する
                    gdBase.Rows.Add();
                    // The new row is the last one, so its index is Count - 1. The intTotalRow++ at
                    // the end of each pass is overwritten here on the next pass.
                    intTotalRow = gdBase.Rows.Count - 1;

                    // 行見出しを設定する
                    gdBase.MakeHeaderData(SqlConn, intTotalRow, tbData, SSCommon.TryParseInt32(tbData.TerminalData["CONS_NUMBER"]));

                    // 表示対象のエリアのセル色を変更する
                    DisplayAreaSettingClear(strStationType, intTotalRow);

                    // 表示すべきものがひとつでもあるか確認する
                    if (gdBase.Rows[intTotalRow].Visible) blnHead = true;
                    intTotalRow++;
                }
                // The warning is shown only when no added row is visible and SSCommon.g_Opening is
                // false.
                if (!blnHead && !SSCommon.g_Opening)
                {
                    SSCommon.MessageComplete(MessageCommon.MsgComWarTerminalNotFound);
                }

                // 表示領域(先頭行ではなくタイトル行＋アモサポ登録No行）を指定して呼び出す
                UserSoundsDataRead(SqlConn, ROWS_COUNT);

                // 編集行判別用行を追加
                gdBase.Cols.Add();
                // EDIT_ROW holds true for rows with unsaved changes. IsSaveSound, DisplayAreaSave,
                // UserSoundTotalPlayTimeCheck and DuplicationCheck process only rows where it is
                // true.
                gdBase.Cols[gdBase.Cols.Count - 1].Name = "EDIT_ROW";
                gdBase.Cols[gdBase.Cols.Count - 1].Visible = false; // 画面上は見えないカラムに設定
            }
            catch (Exception ex)
            {
                // The error is shown here and rethrown, and the constructor's catch then reports
                // it as well.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
            finally
            {
                this.gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// 指定カラムへのスクロール移動
        /// </summary>
        /// <param name="strColName"></param>
        public void LinkMove(string strColName)
        {
            // 表示カラムが指定されていない場合、先頭列とする
            if (string.IsNullOrEmpty(strColName))
            {
                // With no column name given, the first visible column after the frozen ones is
                // used. The loop stops before the last column, which is EDIT_ROW.
                for (int i = gdBase.Cols.Frozen; i < gdBase.Cols.Count - 1; i++)
                {
                    if (gdBase.Cols[i].Visible)
                    {
                        strColName = gdBase.Cols[i].Name;
                        break;
                    }
                }
            }

            // 表示カラムを移動する
            gdBase.LeftCol = gdBase.Cols[strColName].Index;
            SSCommon.WriteLog("Debug::ListUserSound::" + MethodBase.GetCurrentMethod().Name + "::strColName:this.gdBase.LeftCol=[" + strColName + ":" + gdBase.LeftCol + "]");
        }

        /// <summary>
        /// メモリ上のユーザーサウンドと表示を一致させる
        /// </summary>
        public void DisplayMemory(SQLiteConnection SqlConn)
        {
            try
            {
                // Redraws the current page with the start position unchanged and the overlay
                // message shown.
                DisplayMemory(SqlConn, m_Start_Position, true);
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// 表示をメモリ上のユーザーサウンドと一致させる
        /// </summary>
        /// <param name="soundintvalue">先頭表示位置</param>
        /// <param name="blnMsg">オーバーレイを表示する場合、TRUE</param>
        public void DisplayMemory(SQLiteConnection SqlConn, int soundintvalue, bool blnMsg = true)
        {
            // Moves the page so it starts at soundintvalue, clamped so that 100 slots fit under
            // the maximum slot number. Order matters: pending edits are saved with DisplayAreaSave
            // while m_Start_Position still holds the old start, because the save maps column
            // suffixes to slots through it. Only then is the new range stored, the grid cleared
            // and the data reloaded.
            try
            {
                // 表示対象地点を取得する
                int MinimumDispIndex = 0;
                int MaximumDispIndex = 0;
                Ixg.ConfigFiles.SystemDataList.TermTouRoom[] dispTargetTermItems = DisplayTermFilter.TargetRowsGet(SqlConn, SSCommon.g_NextSelectName);
                SSCommon.GetTermDispRowsIndex(ref MinimumDispIndex, ref MaximumDispIndex, dispTargetTermItems.Length);
                // The row count is reset to the number of target terminals plus the four header
                // rows. This drops rows left from an earlier filter or adds rows for new
                // terminals.
                gdBase.Rows.Count = (MaximumDispIndex - MinimumDispIndex) + ROWS_FIEXD;

                // 列位置を入れる変数
                int intColIndex = MinimumDispIndex;
                int intEndIndex = MaximumDispIndex;

                // 行位置を入れる変数
                int intRowIndex = MinimumDispIndex;
                int intRowEndIndex = MaximumDispIndex;

                // intCountSoundMaxNumber is the largest slot number a user can enter. It bounds
                // both the requested start and the last page.
                int intCountSoundMaxNumber = ConfigFiles.MainDataList.InputStyle[nameof(DisplayList.SI_USR_SOUND_SET_NO)].MaxInput;
                int intDisplayDigits = SSCommon.GetMaximumNumberOfDisplayDigits(intCountSoundMaxNumber);

                // A request outside 1 to the maximum slot number only shows a warning; nothing is
                // saved or redrawn.
                if (soundintvalue < 1 || intCountSoundMaxNumber < soundintvalue)
                {
                    // 移動先の列が存在しない旨のメッセージを表示
                    SSCommon.MessageWarning(MessageCommon.MsgComWarColsNotfound);
                    return;
                }

                // 重複フラグのクリア
                m_Duplication_Flg = false;

                // 設定行位置を取得する
                int intSetColStartNo = gdBase.Rows.Fixed + gdBase.Rows.Frozen;

                // 表示スキップ設定を取得する
                intColIndex = soundintvalue;

                // 画面内に収まらない時、先頭位置を調整する
                if (soundintvalue + MAX_DSP_COL_CNT - 1 > intCountSoundMaxNumber)
                {
                    // The start is clamped so a full page of 100 fits. With a maximum of 300 and a
                    // request of 250, 250 + 99 = 349 > 300, so the page starts at 201 and ends at
                    // 300.
                    intColIndex = intCountSoundMaxNumber - MAX_DSP_COL_CNT + 1;
                }
                intEndIndex = intColIndex + MAX_DSP_COL_CNT - 1;

                Parent parent = (Parent)ParentForm;
                // Previous is disabled only on the first page, and Next only when the page ends at
                // the maximum slot. In the example above, Previous is enabled and Next is
                // disabled.
                if (intColIndex == 1)
                {
                    parent.m_SelLinkPanel.m_BasePanel.btnButtonColsPrev.Enabled = false;
                }
                else
                {
                    parent.m_SelLinkPanel.m_BasePanel.btnButtonColsPrev.Enabled = true;
                }

                if (intEndIndex == intCountSoundMaxNumber)
                {
                    parent.m_SelLinkPanel.m_BasePanel.btnButtonColsNext.Enabled = false;
                }
                else
                {
                    parent.m_SelLinkPanel.m_BasePanel.btnButtonColsNext.Enabled = true;
                }

                // グリッドの地点名称をクリアする
                int intOfset5 = gdBase.Cols.Fixed + gdBase.Cols.Frozen;
                // intSetCol walks the slot columns four at a time, starting at index 9 (Cols.Fixed
                // 0 + Cols.Frozen 9).
                int intSetCol = intOfset5;

                // Unsaved edits belong to the old page. Saving them before m_Start_Position
                // changes keeps them mapped to their own slots instead of losing them when the
                // grid is cleared below.
                if (SSCommon.g_EditFlag)
                {
                    DisplayAreaSave(SqlConn);
                }

                // From here on, all suffix-to-slot mapping in the other methods uses the new page
                // range, and the parent form receives the same range.
                m_Start_Position = intColIndex;
                m_End_Position = intEndIndex;
                // 表示対象のidIndexを配置する
                parent.m_StartPosition = intColIndex;
                parent.m_EndPosition = intEndIndex;
                if (blnMsg)
                {
                    // オーバーレイ表示
                    parent.CreateDispChangeMessage();
                }

                // グリッドを動かなくする
                gdBase.BeginUpdate();

                // 全行を表示にする
                for (int intTotalRow = ROWS_COUNT; intTotalRow < gdBase.Rows.Count; intTotalRow++)
                {
                    gdBase.Rows[intTotalRow].Visible = true;
                }

                // For each page position, the loop writes the absolute slot number into header row
                // 2 of the slot's four columns and clears those columns in every data row.
                // ROWS_FIEXD (4) serves here as the column count of a slot. For example, on a page
                // starting at 201, position 1 (columns 9 to 12) is labelled with 201, zero filled.
                for (int id = m_Start_Position; id <= m_Start_Position + MAX_DSP_COL_CNT - 1; id++)
                {
                    string strConnectName = SSCommon.ZeroFillFormat(id, intDisplayDigits);

                    // Connct Noを表示する
                    for (int iRow = 0; iRow < ROWS_FIEXD; iRow++)
                    {
                        // 見出しに番号を設定する
                        gdBase.SetData(2, intSetCol + iRow, strConnectName);

                        // グリッドの対象地点の設定値をクリアする
                        for (int id2 = ROWS_COUNT; id2 < gdBase.Rows.Count; id2++)
                        {
                            gdBase.SetData(id2, intSetCol + iRow, null);
                        }
                    }

                    intSetCol += ROWS_FIEXD;
                }

                ConfigFiles.TerminalBaseDataList tbData = null;
                string strStationType = null;
                int intSetRow = 0;

                // テーブルから地点情報を取得する
                // 表示領域対象の地点のみ処理（レコードセットによる（限定）絞り込みを行う）
                SSCommon.GetTermDispRowsIndex(ref intRowIndex, ref intRowEndIndex, dispTargetTermItems.Length);
                // Rows are refilled from the first data row. Each target terminal gets its header
                // data and slot colours again, since the filtered terminal list may differ from
                // the last draw.
                intSetRow = ROWS_COUNT;
                for (int intIndex = intRowIndex; intIndex < intRowEndIndex; intIndex++)
                {
                    string stationNo = dispTargetTermItems[intIndex].TERM_NO_CD;
                    tbData = ConfigFiles.MainDataList.TerminalBaseList[stationNo];
                    strStationType = ConfigFiles.MainDataList.DeviceTypes[tbData.TerminalData["BI_DEVICE_TYPE"]].KeyName;

                    // 行見出しを設定する
                    gdBase.MakeHeaderData(SqlConn, intSetRow, tbData, SSCommon.TryParseInt32(tbData.TerminalData["CONS_NUMBER"]));

                    // 表示対象のエリアのセル色を変更する
                    DisplayAreaSettingClear(strStationType, intSetRow);
                    intSetRow++;
                }
                // それ以外の行を非表示にする
                for (; intSetRow < gdBase.Rows.Count; intSetRow++)
                {
                    // Rows left over after the last target terminal are hidden.
                    gdBase.Rows[intSetRow].Visible = false;
                }

                // 表示領域を指定して呼び出す
                UserSoundsDataRead(SqlConn, intSetColStartNo);

                // オーバーレイ非表示
                parent.EndDispChangeMessage();

                string strHeader;
                if (!m_Start_Position.Equals(1))
                {
                    // The column to scroll to is named by page position: request minus page start
                    // plus 1. A request of 250 on a page starting at 201 gives position 50; on the
                    // first page the position equals the request. A clamped start still lands on
                    // the requested slot: a request of 290 with a maximum of 300 starts the page
                    // at 201 and scrolls to position 90.
                    strHeader = "SI_USR_SOUND_SET_NAME_" + SSCommon.ZeroFillFormat(soundintvalue - m_Start_Position + 1, intDisplayDigits);
                }
                else
                {
                    strHeader = "SI_USR_SOUND_SET_NAME_" + SSCommon.ZeroFillFormat(soundintvalue, intDisplayDigits);
                }
                gdBase.LeftCol = gdBase.Cols[strHeader].Index;
            }
            catch (Exception) { throw; }
            finally
            {
                this.gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// ユーザーサウンドの入力チェックを行い、問題なければ保存する
        /// </summary>
        /// <param name="SqlConn">SQLiteConnection</param>
        /// <param name="strMsg">エラーメッセージ</param>
        /// <returns>保存した場合、TRUE</returns>
        public bool IsSaveSound(SQLiteConnection SqlConn, ref string strMsg)
        {
            // Returns true only after the duplicate check, the play time check and the save all
            // pass. On a failure, strMsg holds the message to show and nothing is saved.
            bool blnRet = false;
            try
            {
                SSCommon.WriteLog("Debug::ListUserSound::" + MethodBase.GetCurrentMethod().Name + "::START ");

                // ファイルの重複確認を行う
                DuplicationCheck();
                // DuplicationCheck first compares names within each edited row; if it found a
                // repeat, this loop is skipped. Otherwise, each non-empty slot name of each edited
                // row is checked against that row's other page names and its stored off-page
                // slots, stopping at the first duplicate.
                for (int intRow = ROWS_COUNT; intRow < gdBase.Rows.Count && !m_Duplication_Flg; intRow++)
                {
                    if (!SSCommon.TryParseBoolean(gdBase.GetData(intRow, "EDIT_ROW"))) continue;
                    foreach (string strFullPathKey in m_aryFullPathKey)
                    {
                        // The name column is one to the left of the full path column
                        // (OFFSET_FP_SOUND_NAME = -1).
                        string strNameKey = gdBase.Cols[gdBase.Cols[strFullPathKey].Index + OFFSET_FP_SOUND_NAME].Name;
                        string strName = SSCommon.TryParseString(gdBase.GetData(intRow, strNameKey));
                        if (!string.IsNullOrEmpty(strName) && !DuplicationCheck_BTN(SqlConn, intRow, strName, strNameKey))
                        {
                            m_Duplication_Flg = true;
                            break;
                        }
                    }
                }
                // The flag has just been recomputed from the grid and the stored slots off the
                // page, so a value set earlier by the button or column checks is not what is
                // tested here.
                if (m_Duplication_Flg.Equals(true))
                {
                    strMsg = MessageCommon.MsgWarUserSoundSelect;
                    return false;
                }

                // 総再生時間の確認を行う
                if (!UserSoundTotalPlayTimeCheck(ref strMsg))
                {
                    // UserSoundTotalPlayTimeCheck has already set strMsg and coloured the failing
                    // cells.
                    return false;
                }

                // 保存する
                DisplayAreaSave(SqlConn);
                // After saving, the selection returns to the first data row and first slot column
                // (row 4, column 9).
                gdBase.Select(ROWS_COUNT, COLS_FROZEN, true);
                gdBase.Refresh();
                blnRet = true;
            }
            catch (Exception e)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
            return blnRet;
        }

        /// <summary>
        /// メッセージウインドウを終了する
        /// </summary>
        private void EndMsgForm()
        {
            // Closes the message dialog, then aborts m_Thread if it is still alive. A
            // ThreadStateException is logged without being rethrown, and m_Thread is cleared in
            // that case too. Any other exception is logged and rethrown.
            try
            {
                SSCommon.MsgDialogEnd();
                if (m_Thread != null)
                {
                    if (m_Thread.IsAlive)
                    {
                        m_Thread.IsBackground = true;
                        m_Thread.Abort();
                    }
                    m_Thread = null;
                }
            }
            catch (ThreadStateException ex)
            {
                m_Thread = null;
                SSCommon.WriteLog("ThreadStateException::ListUserSound::" + MethodBase.GetCurrentMethod().Name + "::NoThrow::" + ex);
            }
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::ListUserSound::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// グリッドにマスターデータを設定する
        /// </summary>
        /// <param name="SqlConn">SQLiteConnection</param>
        /// <param name="iRow">グリッドの７行目（以降にデータを設定する為の行）</param>
        private void UserSoundsDataRead(SQLiteConnection SqlConn, int iRow)
        {
            // Fills slot cells from the database for each row from iRow on, stopping at the first
            // row with an empty terminal number. Only stored slots whose number lies between
            // m_Start_Position and m_End_Position are placed, each in the column whose suffix is
            // its page position. Errors are shown and not rethrown.
            try
            {
                this.gdBase.BeginUpdate();

                // ユーザーサウンドの地点毎のマスターデータを格納する変数
                int[] userSoundKey = null;
                int i = 0;

                // テーブルから取得したデータ
                string terminalNumber = string.Empty;
                string strKey = string.Empty;
                string strValue = string.Empty;
                string strFullPath = string.Empty;
                string strDel = string.Empty;
                Dictionary<int, List<string>> htData = null;

                int intMaximumNumberOfDisplayDigits = SSCommon.GetMaximumNumberOfDisplayDigits(ConfigFiles.MainDataList.InputStyle[nameof(DisplayList.SI_USR_SOUND_SET_NO)].MaxInput);

                for (int intIndex = iRow; intIndex < gdBase.Rows.Count; intIndex++)
                {
                    // 地点毎にbaseXml情報をミックスして、Xmlファイルへ記録する
                    terminalNumber = SSCommon.TryParseString(gdBase.GetData(intIndex, "BI_NODE_NO"));
                    if (string.IsNullOrEmpty(terminalNumber))
                    {
                        break;
                    }

                    // Each stored slot is a list: index 0 is the slot number, 1 the sound name, 2
                    // the full path key and 3 the delete flag. OFFSET_SOUND_NAME, _FNAME, _BTN and
                    // _DELETE (0 to 3) are reused as these indexes, matching the layout
                    // DisplayAreaSave writes.
                    htData = new Dictionary<int, List<string>>();
                    SSCommon.DBUserSoundDataRead(SqlConn, terminalNumber, ref htData);

                    // テーブルから取得したカスタム情報を設定値に設定
                    userSoundKey = htData.Keys.ToArray();
                    for (i = 0; i < userSoundKey.Length; i++)
                    {
                        strValue = SSCommon.GetArrayItem(htData[userSoundKey[i]], OFFSET_SOUND_NAME, false);

                        // カスタム情報キーを元に、グリッドに設定
                        if (m_Start_Position <= SSCommon.TryParseInt32(strValue) && SSCommon.TryParseInt32(strValue) <= m_End_Position)
                        {
                            strKey = SSCommon.GetArrayItem(htData[userSoundKey[i]], OFFSET_SOUND_FNAME, false);
                            strFullPath = SSCommon.GetArrayItem(htData[userSoundKey[i]], OFFSET_SOUND_BTN, false);
                            strDel = SSCommon.GetArrayItem(htData[userSoundKey[i]], OFFSET_SOUND_DELETE, false);
                            if (!string.IsNullOrEmpty(strValue))
                            {
                                if (!m_Start_Position.Equals(1))
                                {
                                    // This converts an absolute slot to a page position. With the
                                    // page at 201, slot 250 becomes _050 (250 - 201 + 1). On the
                                    // first page the formula would give the slot itself, which the
                                    // else branch uses directly.
                                    strValue = "_" + SSCommon.ZeroFillFormat(SSCommon.TryParseInt32(strValue) - m_Start_Position + 1, intMaximumNumberOfDisplayDigits);
                                }
                                else
                                {
                                    strValue = "_" + SSCommon.ZeroFillFormat(SSCommon.TryParseInt32(strValue), intMaximumNumberOfDisplayDigits);
                                }

                                // The name goes into the name column. The full path cell's text is
                                // left empty, and the stored path is kept as its UserData.
                                // DisplayAreaSave depends on this: an empty full path text means
                                // the sound is already stored, and its UserData is written back
                                // unchanged.
                                gdBase.SetData(intIndex, WholeItem.SI_USR_SOUND_SET_NAME.ToString() + strValue, strKey);
                                gdBase.SetData(intIndex, WholeItem.SI_USR_SOUND_SET_FNAME.ToString() + strValue, string.Empty);
                                gdBase.SetUserData(intIndex, WholeItem.SI_USR_SOUND_SET_FNAME.ToString() + strValue, strFullPath);
                                // Only the stored value "0" leaves the delete box unchecked; any
                                // other value, including an empty one, checks it.
                                if (strDel.Equals("0"))
                                {
                                    gdBase.SetData(intIndex, WholeItem.SI_USR_SOUND_SET_DELFLG.ToString() + strValue, false);
                                }
                                else
                                {
                                    gdBase.SetData(intIndex, WholeItem.SI_USR_SOUND_SET_DELFLG.ToString() + strValue, true);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                this.gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// グリッドに設定する情報を設定行に追加する（サウンド追加版）
        /// </summary>
        /// <param name="strGridKeyName">グリッド項目の列の名称</param>
        /// <param name="strBaseXmlKeyName">ベースXMLの列の名称</param>
        /// <param name="strConnectName">表示文字列</param>
        public void AddCustomSoundDataFromString(string strGridKeyName, string strBaseXmlKeyName, string strConnectName)
        {
            // Fills the grid's last column, so the caller must add the column first. Header rows
            // 0, 1 and 3 take Code1, Code2 and Code4 of the configured caption for
            // strBaseXmlKeyName, and row 2 takes strConnectName. Width and data type come from the
            // configured header style.
            try
            {
                int intCols = 0;

                // カスタム列を追加する
                intCols = gdBase.Cols.Count - 1;
                gdBase.SetData(0, intCols, ConfigFiles.MainDataList.HeaderCaptions[strBaseXmlKeyName].Code1);
                gdBase.SetData(1, intCols, ConfigFiles.MainDataList.HeaderCaptions[strBaseXmlKeyName].Code2);
                gdBase.SetData(2, intCols, strConnectName);
                gdBase.SetData(3, intCols, ConfigFiles.MainDataList.HeaderCaptions[strBaseXmlKeyName].Code4);

                // XMLよりカスタム列のスタイルを設定する
                gdBase.Cols[intCols].Name = strGridKeyName;
                gdBase.Cols[intCols].Width = ConfigFiles.MainDataList.HeaderStyles[strBaseXmlKeyName].Width;
                string strSetControl = ConfigFiles.MainDataList.HeaderStyles[strBaseXmlKeyName].SetControl;
                // A CHECKBOX control makes a bool column, drawn as a centred check box. Any other
                // value makes a text column with a left-aligned header.
                if (strSetControl == "CHECKBOX")
                {
                    gdBase.Cols[intCols].DataType = typeof(bool);
                    gdBase.Cols[intCols].ImageAlign = ImageAlignEnum.CenterCenter;
                }
                else
                {
                    gdBase.Cols[intCols].DataType = typeof(string);
                    gdBase.Cols[intCols].TextAlignFixed = TextAlignEnum.LeftCenter;
                }
            }
            catch (Exception) { throw; }
        }

        #endregion 画面初期化

        #region 画面終了

        /// <summary>
        /// ユーザーサウンドの編集データをDBと物理ファイルに対して保存する
        /// </summary>
        public void DisplayAreaSave(SQLiteConnection SqlConn)
        {
            // Writes every row marked in EDIT_ROW back to the terminal's settings, using the
            // current m_Start_Position to turn page positions into slot numbers. It must therefore
            // run before the page changes. In each written row, slots with an empty name are
            // skipped and keep their stored values, while filled slots replace the stored entry
            // for that slot. A progress message is sent through Invoke for every row, edited or
            // not.
            try
            {
                string terminalNumber = string.Empty;
                string strValue = string.Empty;
                string strFullPath = string.Empty;
                string strKey = string.Empty;

                // マスターデータを格納する変数
                ConfigFiles.TerminalDataList cluster = new ConfigFiles.TerminalDataList();
                ConfigFiles.TerminalBaseDataList tbData = null;

                // 処理中の行
                int iFixedRaw = gdBase.Rows.Fixed;

                // 表示を行う実際の場所
                int iDisplay = 0;

                // 幅と高さを取得する
                int intHeight = m_Start_Position - 1;
                // intHeight, set just above, is the page offset: slot = page position + intHeight.
                // For example, position 5 on a page starting at 101 is slot 105.
                int intWidth = 0;

                // 削除フラグ
                string strDel = string.Empty;

                // ファイルと結びつけをする文字列
                string strFileKey = string.Empty;

                // 設定値
                List<string> hData = null;

                // iFixedRaw starts at the first data row and steps with i, so both index the same
                // row.
                iFixedRaw = gdBase.Rows.Fixed;
                List<string> hProgress = new List<string> { "SI" };

                List<string> xmlLogData = new List<string>() { DisplayList.SI_USR_SOUND_SET.ToString() };

                // 編集行判定
                for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
                {
                    // The progress text shows the row's number and the data row count, both zero
                    // filled to four digits, e.g. 0003/0012 on the third of twelve rows.
                    string suprotValue = SSCommon.ZeroFillFormat(i - gdBase.Rows.Fixed + 1, 4) + "/" + SSCommon.ZeroFillFormat(gdBase.Rows.Count - gdBase.Rows.Fixed, 4);
                    string message = MessageCommon.MsgComDataWrite.Replace("[ReplaceString]", suprotValue);

                    // 進捗ダイアログの表示をする
                    this.Invoke(new SSCommon.CountDialogDelegate(SSCommon.FormChg), new object[] { message });
                    // 編集行が付いているかを判定する
                    if (SSCommon.TryParseBoolean(this.gdBase.GetData(i, "EDIT_ROW")))
                    {
                        // ユーザーサウンドのスタート位置を入れる変数
                        iDisplay = 9;
                        // iDisplay restarts at 9, the first slot's name column, for each edited
                        // row. It advances by 4 per position whether or not the slot is written.
                        // An empty terminal number ends the whole loop, not just this row.
                        terminalNumber = SSCommon.TryParseString(this.gdBase.GetData(iFixedRaw, "BI_NODE_NO"));
                        if (string.IsNullOrEmpty(terminalNumber))
                        {
                            break;
                        }

                        // メモリ上の変数にグリッドの内容を格納していく
                        SSCommon.SettingDataInit(ref cluster);
                        // With configuration file output on, all of the terminal's settings are
                        // read so the whole settings file can be rewritten. Otherwise, only its
                        // user sounds are loaded into cluster.
                        if (ConfigFiles.MainDataList.SupportData.bConfigFileOutput)
                        {
                            SSCommon.IsDBDataAllRead(SqlConn, terminalNumber, ref cluster, false);
                        }
                        else
                        {
                            Dictionary<int, List<string>> htData = new Dictionary<int, List<string>>();
                            SSCommon.DBUserSoundDataRead(SqlConn, terminalNumber, ref htData);
                            cluster.UserSounds = htData;
                        }

                        tbData = ConfigFiles.MainDataList.TerminalBaseList[terminalNumber];

                        // 対象地点のタイプ取得
                        string strDeviceType = SSCommon.TBDataListRead(tbData, "BI_DEVICE_TYPE");
                        // The slot key is zero filled to the digit count of this device type's
                        // custom sound number. This count can differ from the digit count used in
                        // column names.
                        int intMaximumNumberOfDisplayCustomSoundDigits = SSCommon.GetMaximumNumberOfDisplayDigits(Device.CustomSoundNum(ConfigFiles.MainDataList.DeviceTypes[strDeviceType].KeyName));

                        for (int intIndex = 1; intIndex <= MAX_DSP_COL_CNT; intIndex++)
                        {
                            // 設定位置を算出する
                            intWidth = intIndex + intHeight;
                            strValue = SSCommon.TryParseString(gdBase.GetData(iFixedRaw, iDisplay));
                            if (string.IsNullOrEmpty(strValue))
                            {
                                iDisplay = iDisplay + MAX_SOUND_ITEM;
                                continue;
                            }
                            else
                            {
                                strKey = SSCommon.ZeroFillFormat(intWidth, intMaximumNumberOfDisplayCustomSoundDigits);

                                // 選択音源のフルパスを取得する
                                strFileKey = SSCommon.TryParseString(gdBase.GetData(iFixedRaw, iDisplay + 1));
                                // A full path cell whose text names an existing file holds a newly
                                // picked sound, and only its file name is stored. Otherwise, the
                                // UserData path set by UserSoundsDataRead or by an earlier save is
                                // kept.
                                if (string.IsNullOrEmpty(strFileKey) || !File.Exists(strFileKey))
                                {
                                    strFullPath = SSCommon.TryParseString(gdBase.GetUserData(iFixedRaw, iDisplay + 1));
                                }
                                else
                                {
                                    strFullPath = Path.GetFileName(strFileKey);
                                }
                                // A checked delete box (name column + 3) stores "1", otherwise
                                // "0", which is how UserSoundsDataRead reads it back.
                                if (gdBase.GetCellCheck(iFixedRaw, iDisplay + 3) == CheckEnum.Checked)
                                {
                                    strDel = "1";
                                }
                                else
                                {
                                    strDel = "0";
                                }

                                // テーブルから取得したカスタム情報を設定値に設定
                                hData = new List<string>();
                                hData.Add(strKey);
                                hData.Add(strValue);
                                hData.Add(strFullPath);
                                hData.Add(strDel);

                                // 地点別の情報に対して、ハッシュを追加
                                if (!cluster.UserSounds.ContainsKey(intWidth))
                                {
                                    // Adding or replacing by slot number keeps one entry per slot
                                    // in cluster.UserSounds.
                                    cluster.UserSounds.Add(intWidth, hData);
                                }
                                else
                                {
                                    cluster.UserSounds[intWidth] = hData;
                                }

                                // グリッドの値をクリアを実施、保有しているフルパスキーに入れ替えを行う
                                gdBase.SetData(iFixedRaw, iDisplay + 1, string.Empty);
                                // After saving, the cell looks like a loaded one (empty text, file
                                // name in UserData). A later save of this row then takes the
                                // UserData path instead of copying the file again.
                                gdBase.SetUserData(iFixedRaw, iDisplay + 1, strFullPath);

                                // Only slots whose full path cell had text get a copy. The Setting
                                // folder under the system directory is put into cluster as
                                // SoundDirectory before SSCommon.CopySoundFile runs.
                                if (!string.IsNullOrEmpty(strFileKey))
                                {
                                    // 音源をセッティングフォルダにコピー
                                    SSCommon.TDataAdd(ref cluster, "SoundDirectory", SSCommon.g_LoadSystemDirectry + "\\Setting");
                                    SSCommon.CopySoundFile(cluster, tbData, strFileKey);
                                }

                                iDisplay = iDisplay + MAX_SOUND_ITEM;
                            }
                        }

                        // The two ReadWriteSettingFile calls differ only in xmlLogData, which is
                        // passed when configuration file output is off.
                        if (ConfigFiles.MainDataList.SupportData.bConfigFileOutput)
                        {
                            // 変数に格納された情報をXmlに設定して、Xmlファイルへ記録する
                            SSCommon.ReadWriteSettingFile(SqlConn, terminalNumber, cluster, tbData, hProgress,
                                ConfigFiles.MainDataList.SupportData.bConfigFileOutput);
                        }
                        else
                        {
                            // 変数に格納された情報をXmlに設定して、Xmlファイルへ記録する
                            SSCommon.ReadWriteSettingFile(SqlConn, terminalNumber, cluster, tbData, hProgress, xmlLogData, ConfigFiles.MainDataList.SupportData.bConfigFileOutput);
                        }
                    }
                    iFixedRaw++;
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// ユーザーサウンド一括表示設定画面を描画している範囲を設定値クリア状態にする
        /// </summary>
        /// <param name="strStationType">地点のタイプ</param>
        /// <param name="intRowCnt">表示中の行番号</param>
        public void DisplayAreaSettingClear(string strStationType, int intRowCnt)
        {
            // Sets the colours of one row across the 100 page positions. A slot's button and
            // delete cells are editable only if its absolute number is within the device's custom
            // sound count, and the name and full path cells always get the title colour. With 50
            // custom sounds, positions 1 to 50 on the first page are editable and 51 to 100 are
            // not; on a page starting at 101, none are. gdBase_MouseClick and gdBase_KeyDown read
            // these colours back.
            try
            {
                // グリッドから情報を取得する為の文字列を格納する変数
                string strConnectName = null;
                string strValue = null;

                // グリッドに表示する列の判定
                int intCnt = m_Start_Position;

                // 列を移動する
                int LeftCol = 0;
                int intMaximumNumberOfDisplayDigits = SSCommon.GetMaximumNumberOfDisplayDigits(ConfigFiles.MainDataList.InputStyle[nameof(DisplayList.SI_USR_SOUND_SET_NO)].MaxInput);

                for (int intAccCnt = 1; intAccCnt <= MAX_DSP_COL_CNT; intAccCnt++)
                {
                    strConnectName = "_" + SSCommon.ZeroFillFormat(intAccCnt, intMaximumNumberOfDisplayDigits);

                    // 表示列の位置を算出する
                    strValue = WholeItem.SI_USR_SOUND_SET_NAME.ToString() + strConnectName;
                    // The slot's columns are found from its name column by index: full path at +1,
                    // button at +2, delete flag at +3.
                    LeftCol = gdBase.Cols[strValue].Index;

                    // ファイルボタン
                    gdBase.ColumnSetToReferenceButton(gdBase.Cols[LeftCol + OFFSET_SOUND_BTN].Name);

                    // カスタム数をこえているか
                    if (intCnt <= Device.CustomSoundNum(strStationType))
                    {
                        gdBase.GetCellRange(intRowCnt, LeftCol + OFFSET_SOUND_BTN).StyleNew.BackColor = SSConst.m_ColorEditable;
                        gdBase.GetCellRange(intRowCnt, LeftCol + OFFSET_SOUND_DELETE).StyleNew.BackColor = SSConst.m_ColorEditable;
                    }
                    else
                    {
                        gdBase.GetCellRange(intRowCnt, LeftCol + OFFSET_SOUND_BTN).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        gdBase.GetCellRange(intRowCnt, LeftCol + OFFSET_SOUND_DELETE).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }

                    // ファイル名領域の振り分けを行う
                    gdBase.GetCellRange(intRowCnt, LeftCol + OFFSET_SOUND_NAME).StyleNew.BackColor = SSConst.m_TitleGridColor;
                    gdBase.GetCellRange(intRowCnt, LeftCol + OFFSET_SOUND_FNAME).StyleNew.BackColor = SSConst.m_TitleGridColor;

                    intCnt++;
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// 物理ファイルの重複確認を行う
        /// </summary>
        /// <param name="SqlConn"></param>
        /// <param name="intRow"></param>
        /// <param name="strSearchName"></param>
        /// <param name="strFileKey"></param>
        /// <returns></returns>
        public bool DuplicationCheck_BTN(SQLiteConnection SqlConn, int iRow, string strSearchName, string strFileKey)
        {
            // Returns false when strSearchName already appears in the same row, either as a stored
            // slot off the current page that has a full path, or in another name column on the
            // page. The column named strFileKey is left out so a slot does not match itself. For
            // example, if slot 150 stores "Chime" while slots 1 to 100 are shown, choosing "Chime"
            // for any slot in that row returns false.
            bool blnRet = true;
            try
            {
                List<string> aryFile = new List<string>();
                string strnaBanRow = string.Empty;
                string strValue = string.Empty;
                string strKey = string.Empty;
                Dictionary<int, List<string>> hData = new Dictionary<int, List<string>>();

                aryFile.Clear();

                strnaBanRow = SSCommon.TryParseString(gdBase.GetData(iRow, WholeItem.BI_NODE_NO.ToString()));
                SSCommon.DBUserSoundDataRead(SqlConn, strnaBanRow, ref hData);

                foreach (int id in hData.Keys)
                {
                    // 表示範囲外のサウンドのみ重複確認を行う
                    strKey = SSCommon.GetArrayItem(hData[id], OFFSET_SOUND_NAME, false);
                    // Stored slots on the current page are skipped here, because the grid cells,
                    // possibly edited, are compared below instead.
                    if (m_Start_Position <= SSCommon.TryParseInt32(strKey) && SSCommon.TryParseInt32(strKey) <= m_End_Position) { continue; }

                    strValue = SSCommon.GetArrayItem(hData[id], OFFSET_SOUND_FNAME, false);

                    // ファイルが設定されているものは重複確認を行う
                    if (!string.IsNullOrEmpty(SSCommon.GetArrayItem(hData[id], OFFSET_SOUND_BTN, false)))
                    {
                        // Only stored slots with a non-empty full path (index 2) count, and each
                        // of their names (index 1) is added once.
                        if (!aryFile.Contains(strValue))
                        {
                            aryFile.Add(strValue);
                        }
                    }
                }

                // グリッドのデータを格納する
                for (int i = 0; i < m_aryFullPathKey.Count; i++)
                {
                    // The column being checked is skipped. All other page name columns in this row
                    // are compared, including positions beyond the device's custom sound count.
                    if (strFileKey == gdBase.Cols[gdBase.Cols[m_aryFullPathKey[i]].Index + OFFSET_FP_SOUND_NAME].Name) { continue; }

                    strValue = SSCommon.TryParseString(gdBase.GetData(iRow, gdBase.Cols[m_aryFullPathKey[i]].Index + OFFSET_FP_SOUND_NAME));
                    if (!string.IsNullOrEmpty(strValue))
                    {
                        aryFile.Add(strValue);
                    }
                }

                if (aryFile.Contains(strSearchName))
                {
                    // 重複は登録不可
                    blnRet = false;
                }
            }
            catch (Exception) { throw; }
            return blnRet;
        }

        /// <summary>
        /// ユーザーサウンド全体の総再生時間が上限値を超えているかチェックする
        /// </summary>
        /// <returns></returns>
        private bool UserSoundTotalPlayTimeCheck(ref string strMsg)
        {
            // For each edited row whose device type requires it, checks the combined play time of
            // the non-deleted sounds on the current page. Newly picked files are read from their
            // full path, stored ones from the Setting folder under the terminal number, and
            // missing stored files are left out. All failing rows are coloured, but only the first
            // failure sets the selection and strMsg, and strMsg only if it was empty.
            bool result = true;

            try
            {
                for (int i = ROWS_COUNT; i < gdBase.Rows.Count; i++)
                {
                    if (SSCommon.TryParseBoolean(gdBase.GetData(i, "EDIT_ROW")))
                    {
                        string stationNo = SSCommon.TryParseString(gdBase.GetData(i, WholeItem.BI_NODE_NO.ToString()));
                        string deviceType = SSCommon.TBDataListRead(ConfigFiles.MainDataList.TerminalBaseList[stationNo], "BI_DEVICE_TYPE");
                        if (Device.IsCheckCustomSoundTotalPlayTime(ConfigFiles.MainDataList.DeviceTypes[deviceType].KeyName))
                        {
                            // soundDir ends with a backslash, so appending stationNo directly
                            // gives the terminal's own folder.
                            string soundDir = SSCommon.g_LoadSystemDirectry + "\\Setting\\";
                            List<string> wavList = new List<string>();
                            List<string> fileKeyList = new List<string>();
                            bool soundFlag = true;
                            for (int j = 0; j < m_aryFullPathKey.Count; j++)
                            {
                                // index is the slot's name column; index + 1 is its full path and
                                // index + OFFSET_SOUND_DELETE (3) its delete flag.
                                int index = gdBase.Cols[m_aryFullPathKey[j]].Index + OFFSET_FP_SOUND_NAME;
                                string strValue = SSCommon.TryParseString(gdBase.GetData(i, index));
                                if (string.IsNullOrEmpty(strValue))
                                {
                                    continue;
                                }
                                else if (gdBase.GetCellCheck(i, index + OFFSET_SOUND_DELETE) == CheckEnum.Checked)
                                {
                                    continue;
                                }
                                else
                                {
                                    // Text in the full path cell means a newly chosen file that
                                    // has not been copied yet. An empty cell means the sound is
                                    // taken from the copy in the Setting folder.
                                    string filePath = SSCommon.TryParseString(gdBase.GetData(i, index + 1));
                                    if (string.IsNullOrEmpty(filePath))
                                    {
                                        string sndPath = Path.Combine(soundDir + stationNo, strValue + ".wav");
                                        if (!File.Exists(sndPath))
                                        {
                                            continue;
                                        }
                                        filePath = sndPath;
                                    }
                                    wavList.Add(filePath);
                                    fileKeyList.Add(m_aryFullPathKey[j]);
                                }
                            }

                            int totalPlayTime = 0;
                            // With no files to measure, the check passes and totalPlayTime stays
                            // 0.
                            if (wavList.Any())
                            {
                                soundFlag = Ixg.Models.UserSoundFileCheck.WavFileTotalPlayTimeCheck(wavList, ref totalPlayTime);
                            }

                            if (!soundFlag)
                            {
                                foreach (string fileKey in fileKeyList)
                                {
                                    int rc = gdBase.Cols[fileKey].Index + OFFSET_FP_SOUND_NAME;
                                    gdBase.GetCellRange(i, rc).StyleNew.BackColor = SSConst.m_ColorErr;
                                    gdBase.GetCellRange(i, rc + OFFSET_SOUND_FNAME).StyleNew.BackColor = SSConst.m_ColorErr;
                                }

                                if (string.IsNullOrEmpty(strMsg))
                                {
                                    // The template's [ReplaceString] is replaced with the total
                                    // play time reported by WavFileTotalPlayTimeCheck.
                                    strMsg = SSConstLanguage.LanguageData.Get("MSG_WAR_USER_SOUND_TOTAL_PLAY_TIME_OVER").Replace("[ReplaceString]", totalPlayTime.ToString());
                                    gdBase.Select(i, COLS_FROZEN, true);
                                }
                                result = false;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, e);
                throw;
            }
            return result;
        }

        #endregion 画面終了

        #region グリッドイベント

        /// <summary>
        /// 開始位置移動ボタン(＜) をクリック
        /// </summary>
        public void ColPrev(SQLiteConnection SqlConn)
        {
            try
            {
                // PrepareChgDsp on the parent decides whether the page may change; when it returns
                // false, nothing happens. The new start is 100 lower but not below 1: start 250
                // goes to 150, and start 101 or 50 goes to 1.
                if (((Parent)ParentForm).PrepareChgDsp(SqlConn))
                {
                    if (m_Start_Position > MAX_DSP_COL_CNT)
                    {
                        DisplayMemory(SqlConn, m_Start_Position - MAX_DSP_COL_CNT, true);
                    }
                    else
                    {
                        DisplayMemory(SqlConn, 1, true);
                    }
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// 開始位置ボタン(＞) をクリック
        /// </summary>
        public void ColNext(SQLiteConnection SqlConn)
        {
            // The new start is 100 higher, limited so the page ends at the maximum slot. With a
            // maximum of 300, start 101 goes to 201, and start 201 stays at 201 because 201 + 100
            // > 300.
            try
            {
                if (((Parent)ParentForm).PrepareChgDsp(SqlConn))
                {
                    int iMaxIndex = ConfigFiles.MainDataList.InputStyle[nameof(DisplayList.SI_USR_SOUND_SET_NO)].MaxInput;
                    if (m_Start_Position + MAX_DSP_COL_CNT > iMaxIndex)
                    {
                        DisplayMemory(SqlConn, iMaxIndex - MAX_DSP_COL_CNT + 1, true);
                    }
                    else
                    {
                        DisplayMemory(SqlConn, m_Start_Position + MAX_DSP_COL_CNT, true);
                    }
                }
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// 開始位置コントロールの内容が変更された時の処理
        /// </summary>
        /// <param name="no"></param>
        public void ColDisp(SQLiteConnection SqlConn, string no)
        {
            Parent parent = (Parent)ParentForm;

            try
            {
                // no is the slot number typed by the user. Within the current page, the grid only
                // scrolls to it. Outside the page, the page changes through DisplayMemory once
                // PrepareChgDsp allows it. Errors are shown and not rethrown.
                int noIndex = SSCommon.TryParseInt32(no);
                int intMaxIndex = ConfigFiles.MainDataList.InputStyle[nameof(DisplayList.SI_USR_SOUND_SET_NO)].MaxInput;

                if (noIndex < 1 || intMaxIndex < noIndex)
                {
                    // 移動先の列が存在しない旨のメッセージを表示
                    SSCommon.MessageWarning(MessageCommon.MsgComWarColsNotfound);
                    return;
                }

                if (m_Start_Position <= noIndex && noIndex <= m_End_Position)
                {
                    int intMaximumNumberOfDisplayDigits = SSCommon.GetMaximumNumberOfDisplayDigits(ConfigFiles.MainDataList.InputStyle[nameof(DisplayList.SI_USR_SOUND_SET_NO)].MaxInput);

                    // 対象領域内であれば、対象カラムを表示位置へ移動する
                    string strConnectName = SSCommon.ZeroFillFormat(noIndex - m_Start_Position + 1, intMaximumNumberOfDisplayDigits);
                    // Page position = slot - page start + 1. Slot 150 on a page starting at 101
                    // scrolls to the name column with position 50.
                    string strHeader = "SI_USR_SOUND_SET_NAME_" + strConnectName;
                    gdBase.LeftCol = gdBase.Cols[strHeader].Index;
                }
                else
                {
                    // 表示対象でなければ、表示域を変更する
                    if (parent.PrepareChgDsp(SqlConn))
                    {
                        // 指定のユーザーサウンドが地点表示領域内に収められるか
                        if (noIndex + MAX_DSP_COL_CNT > intMaxIndex)
                        {
                            // When a page starting at no would pass the maximum, the last full
                            // page is shown, and DisplayMemory scrolls to that page's first slot
                            // rather than to no. For example, no 250 with a maximum of 300 shows
                            // slots 201 to 300 scrolled to 201. Otherwise, the page starts at no
                            // itself.
                            DisplayMemory(SqlConn, intMaxIndex - MAX_DSP_COL_CNT + 1, true);
                        }
                        else
                        {
                            DisplayMemory(SqlConn, noIndex, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 指定列のユーザーサウンドの重複確認を行う
        /// </summary>
        public void IsInputCheck(List<int> aryRows, string strLeftKey)
        {
            // Checks one name column, strLeftKey, for each row in aryRows against that row's other
            // page names and its stored off-page slots, and colours the name and full path cells
            // of every duplicate. It opens its own database connection and closes it in finally.
            // When no duplicate is found, m_Duplication_Flg keeps its previous value.
            SQLiteConnection SqlConn = null;
            try
            {
                SqlConn = Sql.SQLCommon.ROpenDataBese();

                bool rCheck = false;

                // 左列
                gdBase.LeftCol = gdBase.Cols[strLeftKey].Index;

                for (int i = 0; i < aryRows.Count; i++)
                {
                    // 重複チェック
                    if (!DuplicationCheck_BTN(SqlConn, aryRows[i], SSCommon.TryParseString(gdBase.GetData(aryRows[i], strLeftKey)), strLeftKey))
                    {
                        gdBase.GetCellRange(aryRows[i], gdBase.Cols[strLeftKey].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                        gdBase.GetCellRange(aryRows[i], gdBase.Cols[strLeftKey].Index + OFFSET_SOUND_FNAME).StyleNew.BackColor = SSConst.m_ColorErr;
                        rCheck = true;
                    }
                }

                if (rCheck)
                {
                    // 重複工程の為、登録不可
                    SSCommon.MessageWarning(MessageCommon.MsgWarUserSoundSelect);
                    m_Duplication_Flg = true;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                Sql.SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        /// <summary>
        /// 自身が持つファイル情報内で重複項目があるかを確認する
        /// </summary>
        public void DuplicationCheck()
        {
            // Compares names within each edited row: every non-empty cell at columns 9, 13, 17 and
            // so on (the name columns, four apart) is compared with each later one. The first
            // repeat sets m_Duplication_Flg and returns; if none is found, the flag is cleared.
            // Stored off-page slots are not considered here, because DuplicationCheck_BTN covers
            // them. On an exception, the error is shown and the flag keeps its previous value.
            try
            {
                int intColumn;
                int intRow;

                for (intRow = ROWS_COUNT; intRow < gdBase.Rows.Count; intRow++)
                {
                    // 編集行判定
                    if (SSCommon.TryParseBoolean(gdBase.GetData(intRow, "EDIT_ROW")))
                    {
                        for (intColumn = COLS_FROZEN; intColumn < gdBase.Cols.Count - MAX_SOUND_ITEM; intColumn = intColumn + MAX_SOUND_ITEM)
                        {
                            // サウンドが入っているか
                            string strSearchKey = SSCommon.TryParseString(gdBase.GetData(intRow, intColumn));
                            if (!string.IsNullOrEmpty(strSearchKey))
                            {
                                for (int inti = intColumn + MAX_SOUND_ITEM; inti < gdBase.Cols.Count; inti = inti + MAX_SOUND_ITEM)
                                {
                                    // サウンドを保有していれば、重複確認する
                                    string strTerminalCompareValue = SSCommon.TryParseString(gdBase.GetData(intRow, inti));

                                    if (strSearchKey.Equals(strTerminalCompareValue))
                                    {
                                        // 重複あり
                                        m_Duplication_Flg = true;
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }

                // 重複なし
                m_Duplication_Flg = false;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// グリッドの表示内容をチェックした時に発生するイベント
        /// </summary>
        /// <param name="sender">イベントを発生したオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void gdBase_CellChecked(object sender, RowColEventArgs e)
        {
            // Runs when a delete box is toggled. The cell turns to the editing colour, the row is
            // marked in EDIT_ROW for the next save, and both global edit flags are set. The
            // editing colour also keeps the row marked when gdBase_KeyDown later rechecks it.
            try
            {
                int iRow = e.Row;
                int iCol = e.Col;

                // 対象ボタンを押下した背景色を変更する
                this.gdBase.GetCellRange(iRow, iCol).StyleNew.BackColor = SSConst.m_ColorEditing;

                // 対象行を編集中行に設定する
                this.gdBase.SetData(iRow, "EDIT_ROW", true);

                // ユーザーサウンドの状態(チェック変更)を重複なし状態(データベース設定値)ではない状態に設定
                SSCommon.g_CheckClick = true;
                SSCommon.g_EditFlag = true;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// グリッドの３点リーダーをクリックした時のイベント
        /// </summary>
        /// <param name="sender">イベントを発生したオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void gdBase_MouseClick(object sender, MouseEventArgs e)
        {
            // Opens the sound file dialog when a left click hits a slot's file button in a data
            // row whose button is not in the uneditable colour. The chosen file must pass name,
            // size, format and length checks. It is then written into the slot's name and full
            // path cells in both outcomes of the duplicate test, coloured as editing or as error.
            // A database connection is opened only after the button test and closed in finally.
            SQLiteConnection SqlConn = null;
            try
            {
                string strKey = SSCommon.TryParseString(gdBase.GetData(gdBase.Row, "BI_NODE_NO"));

                // 何処を押下したのかを取得する
                HitTestInfo HTI = gdBase.HitTest(e.X, e.Y);

                if (HTI.Column.Equals(-1) || HTI.Row.Equals(-1))
                {
                    // 他のエリアが押されたら終了する
                    return;
                }

                // 左ボタン以外なら終了する
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }

                // 変更するので動きをなくす
                int iOfsetIndex = 1;
                int intMaximumNumberOfDisplayDigits = SSCommon.GetMaximumNumberOfDisplayDigits(ConfigFiles.MainDataList.InputStyle[nameof(DisplayList.SI_USR_SOUND_SET_NO)].MaxInput);
                bool blnState = false;

                // サウンドボタン押下チェック
                for (int i = gdBase.Cols.Frozen; i < gdBase.Cols.Count; i++)
                {
                    CellRange OBJ1 = gdBase.GetCellRange(HTI.Row, HTI.Column);
                    CellStyle OBJ2 = OBJ1.StyleDisplay;

                    // The loop counts page positions in iOfsetIndex until the clicked column's
                    // name equals that position's button column. On a hit in a data row it breaks,
                    // leaving iOfsetIndex as the clicked slot's page position; for example, a
                    // button column with suffix 7 stops at 7. An uneditable button leaves blnState
                    // false, and the handler returns below.
                    if (gdBase.Cols[HTI.Column].Name.Equals(WholeItem.SI_USR_SOUND_SET_FNAME_BTN.ToString() + "_" + SSCommon.ZeroFillFormat(iOfsetIndex, intMaximumNumberOfDisplayDigits)))
                    {
                        // サウンドボタンが押された時
                        // 地点一括表示では、表示地点に含まれるものは編集ボックスの背景色は変更不可でビジー色
                        if (OBJ2.BackColor == SSConst.m_ColorUnEditable)
                        {
                            blnState = false;
                        }
                        else if (HTI.Row >= ROWS_COUNT)
                        {
                            blnState = true;
                            break;
                        }
                    }
                    iOfsetIndex++;
                }

                if (!blnState)
                {
                    return;
                }

                gdBase.Select(HTI.Row, HTI.Column);

                // データベースを開く
                SqlConn = Sql.SQLCommon.ROpenDataBese();
                string strTitle = SSConstLanguage.LanguageData.DlgTitleSoundSelect;
                string strtFilter = SSConstLanguage.LanguageData.DlgFilterWavSelectDialog;
                string strFileName = string.Empty;

                // 開く・保存ダイアログ選択
                string dlgInitDirectory = ConfigFiles.MainDataList.SupportData.BefSoundDirectory;
                bool dlgCheckFileExists = true;
                string dlgDefaultExt = ".wav";

                if (SSCommon.DispOpenFileDialog(strTitle, strtFilter, dlgInitDirectory, ref strFileName, dlgCheckFileExists, dlgDefaultExt) == DialogResult.OK)
                {
                    // 選択したフォルダを保持する
                    ConfigFiles.MainDataList.SupportData.BefSoundDirectory = Path.GetDirectoryName(strFileName);
                    // The chosen folder is kept in the support settings and written out, so the
                    // next dialog opens there.
                    SSCommon.WriteSupportSoftSettingFile();

                    // 指定した地点のユーザーサウンド名
                    string intgSetNo = SSCommon.ZeroFillFormat(iOfsetIndex, intMaximumNumberOfDisplayDigits);
                    string strPath = strFileName;

                    // サウンド名
                    string strSoundName = WholeItem.SI_USR_SOUND_SET_NAME.ToString() + "_" + intgSetNo;

                    // サウンドファイル名称
                    string strSoundFile = WholeItem.SI_USR_SOUND_SET_FNAME.ToString() + "_" + intgSetNo;

                    // 入力値チェッククラスのインスタンス生成
                    ErrChkCommon chk = new ErrChkCommon();

                    // 保存するファイル名の、拡張子以外を格納する
                    strPath = Path.GetFileNameWithoutExtension(strPath);
                    // The sound name is the file name without its extension. IsUnjustString
                    // returns a message for names it rejects, and that message is shown as it is.
                    string chkMsg = chk.IsUnjustString(strPath);
                    if (!string.IsNullOrEmpty(chkMsg))
                    {
                        // エラーメッセージの表示をする
                        SSCommon.MessageWarning(chkMsg);
                        return;
                    }

                    FileInfo fiBase = new FileInfo(strFileName);
                    // A zero-length file is refused before the format check reads it.
                    if (0 >= fiBase.Length)
                    {
                        SSCommon.MessageWarning(MessageCommon.MsgWarCanNotSizeSoundFile);
                        return;
                    }

                    // サウンドファイルの確認をする
                    if (Ixg.Models.UserSoundFileCheck.WavFileCheck(strFileName) == false)
                    {
                        SSCommon.MessageWarning(MessageCommon.MsgWarUserSoundFormatNg);
                        return;
                    }

                    // ファイル名称とフルパスの入力値チェックをする
                    if (chk.IsInputItem(WholeItem.SI_USR_SOUND_SET_NAME.ToString(), strPath, false, null))
                    {
                        // Clearing both cells first means the slot's previous choice is gone,
                        // whichever branch follows.
                        gdBase.SetData(gdBase.Row, strSoundName, null);
                        gdBase.SetData(gdBase.Row, strSoundFile, null);
                        // True means no duplicate was found. DuplicationCheck then rechecks the
                        // whole page, which can still set m_Duplication_Flg for repeats among
                        // other slots of edited rows.
                        if (DuplicationCheck_BTN(SqlConn, gdBase.Row, strPath, strSoundName).Equals(true))
                        {
                            // 対象ボタンを押下した背景色を変更する
                            this.gdBase.GetCellRange(gdBase.Row, gdBase.Cols[strSoundName].Index).StyleNew.BackColor = SSConst.m_ColorEditing;
                            this.gdBase.GetCellRange(gdBase.Row, gdBase.Cols[strSoundFile].Index).StyleNew.BackColor = SSConst.m_ColorEditing;

                            // 値を設定する
                            gdBase.SetData(gdBase.Row, strSoundName, strPath);
                            gdBase.SetData(gdBase.Row, strSoundFile, strFileName);

                            // ファイルが被ってないか
                            DuplicationCheck();
                        }
                        else
                        {
                            // 重複有りのため、登録できません。
                            this.gdBase.GetCellRange(gdBase.Row, gdBase.Cols[strSoundName].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                            // A duplicate is still written into the cells, in the error colour.
                            // IsSaveSound will find it again and refuse to save until it is
                            // replaced or cleared.
                            this.gdBase.GetCellRange(gdBase.Row, gdBase.Cols[strSoundFile].Index).StyleNew.BackColor = SSConst.m_ColorErr;

                            // 値を設定する
                            gdBase.SetData(gdBase.Row, strSoundName, strPath);
                            gdBase.SetData(gdBase.Row, strSoundFile, strFileName);

                            // 警告メッセージを表示
                            SSCommon.MessageWarning(MessageCommon.MsgWarUserSoundSelect);
                            m_Duplication_Flg = true;
                        }

                        // Both branches mark the row as edited, so the choice stays pending until
                        // it is saved, replaced or cleared with Delete.
                        gdBase.SetData(gdBase.Row, "EDIT_ROW", true);
                        SSCommon.g_EditFlag = true;
                    }
                    else
                    {
                        // When IsInputItem rejects the name, the length message is shown and the
                        // grid is left unchanged.
                        SSCommon.MessageWarning(MessageCommon.MsgComWarFileLengthOver);
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                Sql.SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        /// <summary>
        /// ユーザーサウンド一括設定画面においてEditキー押下時の動作
        /// </summary>
        /// <param name="sender">イベントを発生したオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void gdBase_KeyDown(object sender, KeyEventArgs e)
        {
            SQLiteConnection SqlConn = null;

            try
            {
                // Delete clears newly picked sounds in the selected cells and restores the stored
                // names from the database; other keys do nothing here. The selection corners are
                // sorted first, because a selection made upward or leftward has Row below RowSel
                // or Col right of ColSel.
                int intRow = gdBase.Row;
                int intColDown = gdBase.Col;
                int intRowEnd = gdBase.RowSel;
                int intColEnd = gdBase.ColSel;

                if (intRow > intRowEnd)
                {
                    int tmpRow = intRow;
                    intRow = intRowEnd;
                    intRowEnd = tmpRow;
                }

                if (intColDown > intColEnd)
                {
                    int tmpCol = intColDown;
                    intColDown = intColEnd;
                    intColEnd = tmpCol;
                }

                if (e.KeyCode == Keys.Delete)
                {
                    // キー操作が行われたので編集していると判定する
                    e.Handled = true;
                    SSCommon.g_EditFlag = true;

                    // 選択軸にKEY再生数を持つ列名を配置する
                    string keyName = string.Empty;
                    int offset = 0;
                    bool blnEditFlag = false;

                    // 行の位置 : 上から下
                    for (int iSelRow = intRow; iSelRow <= intRowEnd; iSelRow++)
                    {
                        // 列の位置 : 左から右
                        for (int iSelCol = intColDown; iSelCol <= intColEnd; iSelCol++)
                        {
                            // 対象セルの列名の「_」位置を確認 + 比較対象のみ処理を行う
                            offset = gdBase.Cols[iSelCol].Name.LastIndexOf("_");
                            // The prefix before the last underscore identifies the column kind;
                            // for example, SI_USR_SOUND_SET_NAME_012 gives SI_USR_SOUND_SET_NAME.
                            // Names with no underscore, or one only at the start, are ignored.
                            if (offset > 0)
                            {
                                keyName = gdBase.Cols[iSelCol].Name.Substring(0, offset);
                                switch (keyName)
                                {
                                    case "SI_USR_SOUND_SET_NAME":
                                        // Cells in the uneditable colour or still in the title
                                        // colour hold nothing newly picked, so they are skipped.
                                        // This continue belongs to the column loop, so it moves on
                                        // to the next column.
                                        if (gdBase.GetCellRange(iSelRow, iSelCol).StyleNew.BackColor == SSConst.m_ColorUnEditable) continue;
                                        if (gdBase.GetCellRange(iSelRow, iSelCol).StyleNew.BackColor == SSConst.m_TitleGridColor) continue;
                                        // 単一の選択エリア内の値を削除する--
                                        gdBase.SetData(iSelRow, iSelCol, string.Empty);
                                        // Name and full path are cleared as a pair, with the full
                                        // path one column to the right of the name, and both
                                        // return to the title colour.
                                        gdBase.SetData(iSelRow, iSelCol + 1, string.Empty);
                                        gdBase.GetCellRange(iSelRow, iSelCol).StyleNew.BackColor = SSConst.m_TitleGridColor;
                                        gdBase.GetCellRange(iSelRow, iSelCol + 1).StyleNew.BackColor = SSConst.m_TitleGridColor;

                                        blnEditFlag = true;
                                        break;

                                    case "SI_USR_SOUND_SET_FNAME":
                                        if (gdBase.GetCellRange(iSelRow, iSelCol).StyleNew.BackColor == SSConst.m_ColorUnEditable) continue;
                                        if (gdBase.GetCellRange(iSelRow, iSelCol).StyleNew.BackColor == SSConst.m_TitleGridColor) continue;
                                        // フルパスとファイル名称の値を削除する
                                        gdBase.SetData(iSelRow, iSelCol, string.Empty);
                                        // From a full path cell, the partner name cell is one
                                        // column to the left.
                                        gdBase.SetData(iSelRow, iSelCol - 1, string.Empty);
                                        gdBase.GetCellRange(iSelRow, iSelCol).StyleNew.BackColor = SSConst.m_TitleGridColor;
                                        gdBase.GetCellRange(iSelRow, iSelCol - 1).StyleNew.BackColor = SSConst.m_TitleGridColor;
                                        blnEditFlag = true;
                                        break;

                                    default:
                                        break;
                                }
                            }
                        }
                    }

                    // Only when something was cleared is the database opened to refill the names
                    // and recompute the edit flags.
                    if (blnEditFlag)
                    {
                        // 設定値の地点を画面表示へ反映する
                        string stationNo = string.Empty;

                        // データベースを開く
                        SqlConn = Sql.SQLCommon.ROpenDataBese();
                        // ユーザーサウンドのマスターデータを格納する変数
                        string strTmp = string.Empty;
                        string strValuef = string.Empty;
                        int intNo = 0;
                        bool breakFlg = false;
                        Dictionary<int, List<string>> htUserSound = null;

                        for (int i = intRow; i <= intRowEnd; i++)
                        {
                            stationNo = SSCommon.TryParseString(gdBase.GetData(i, WholeItem.BI_NODE_NO.ToString()));
                            htUserSound = new Dictionary<int, List<string>>();
                            SSCommon.DBUserSoundDataRead(SqlConn, stationNo, ref htUserSound);
                            // Rows whose terminal has no stored sounds are skipped here, so their
                            // EDIT_ROW value stays as it was.
                            if (htUserSound.Count > 0)
                            {
                                // 選択対象内の表示情報を書き換えして、フォームに取得した値を反映する
                                for (int inti = intColDown; inti <= intColEnd; inti++)
                                {
                                    offset = gdBase.Cols[inti].Name.LastIndexOf("_");
                                    if (offset > 0)
                                    {
                                        keyName = gdBase.Cols[inti].Name.Substring(0, offset);

                                        SSCommon.IsSameKeyCheck(gdBase.Cols[inti].Name, keyName + "_", ref strTmp);
                                        // intNo is the absolute slot number, from the column name
                                        // suffix and the page start.
                                        intNo = SSCommon.TryParseInt32(strTmp) + m_Start_Position - 1;

                                        if (keyName.Equals(WholeItem.SI_USR_SOUND_SET_NAME.ToString()) || keyName.Equals(WholeItem.SI_USR_SOUND_SET_FNAME.ToString()))
                                        {
                                            // If the slot is stored, its saved name (list index 1)
                                            // is written back into the name column, and the full
                                            // path cell stays empty, as after a load. A slot that
                                            // was never stored stays blank.
                                            if (htUserSound.ContainsKey(intNo))
                                            {
                                                strValuef = SSCommon.GetArrayItem(htUserSound[intNo], 1, false);
                                                gdBase.SetData(i, WholeItem.SI_USR_SOUND_SET_NAME.ToString() + "_" + strTmp, strValuef);
                                            }
                                        }
                                    }
                                }

                                // The row stays marked as edited while any of its name, full path
                                // or delete cells still shows the editing or error colour.
                                // Otherwise, EDIT_ROW is cleared.
                                breakFlg = false;

                                for (int j = gdBase.Cols.Frozen; j < gdBase.Cols.Count; j++)
                                {
                                    offset = gdBase.Cols[j].Name.LastIndexOf("_");
                                    if (offset > 0)
                                    {
                                        keyName = gdBase.Cols[j].Name.Substring(0, offset);
                                        if (keyName.Equals(WholeItem.SI_USR_SOUND_SET_NAME.ToString()) || keyName.Equals(WholeItem.SI_USR_SOUND_SET_FNAME.ToString()) || keyName.Equals(WholeItem.SI_USR_SOUND_SET_DELFLG.ToString()))
                                        {
                                            if (gdBase.GetCellRange(i, j).StyleNew.BackColor == SSConst.m_ColorEditing ||
                                                gdBase.GetCellRange(i, j).StyleNew.BackColor == SSConst.m_ColorErr)
                                            {
                                                breakFlg = true;
                                            }
                                        }
                                        if (breakFlg) break;
                                    }
                                }

                                if (!breakFlg)
                                {
                                    // ユーザーサウンドリストの編集行のフラグを落す
                                    gdBase.SetData(i, "EDIT_ROW", false);
                                }
                            }
                        }

                        // 編集中のフラグを落とす
                        SSCommon.g_EditFlag = false;

                        // それ以外の編集中のフラグを探す
                        for (int iG1 = gdBase.Rows.Frozen; iG1 < gdBase.Rows.Count; iG1++)
                        {
                            // g_EditFlag is recomputed from all visible rows, so it stays set
                            // while any other row still has unsaved edits.
                            if (gdBase.Rows[iG1].Visible && SSCommon.TryParseBoolean(gdBase.GetData(iG1, "EDIT_ROW")))
                            {
                                SSCommon.g_EditFlag = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                Sql.SQLCommon.CloseDataBese(ref SqlConn);
            }
        }

        /// <summary>
        /// ユーザーサウンドが所属している設定ファイルの表示用のラベルを画面上部へ表示する（ユーザーサウンド一括）
        /// </summary>
        /// <param name="sender">イベントを発生したオブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void gdBase_SelChange(object sender, EventArgs e)
        {
            try
            {
                // Only data rows (index 4 or more) carry a terminal number. For header rows, the
                // global terminal number is cleared before the parent's label is updated.
                if (gdBase.Row >= gdBase.Rows.Fixed + gdBase.Rows.Frozen)
                {
                    SSCommon.g_TerminalNumber = SSCommon.TryParseString(gdBase.GetData(gdBase.Row, WholeItem.BI_NODE_NO.ToString()));
                }
                else
                {
                    SSCommon.g_TerminalNumber = string.Empty;
                }

                // 親フォームのデバイスタイプラベルを検索する事で、親フォームに対してデバイスタイプ＋端末番号の文字列を設定する
                ((Parent)ParentForm).SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #endregion グリッドイベント

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.gdBase = new SupportTool.Controls.BaseGrid();
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // gdBase
            // 
            this.gdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gdBase.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly;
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
            this.gdBase.TabIndex = 4;
            // 
            // ListUserSound
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(1029, 670);
            this.Controls.Add(this.gdBase);
            this.Name = "ListUserSound";
            this.Text = "ListUserSound";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
