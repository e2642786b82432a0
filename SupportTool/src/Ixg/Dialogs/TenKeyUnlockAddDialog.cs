/*
 * Lets the user enter one unlock code and store it against a chosen building and room on each
 * station ticked in a grid. The constructor turns the station list into sorted ListItem rows,
 * binds them to the grid, widens the dialog to fit the columns and fills the building combo. The
 * Add click first runs _HasInputErr, which tests the inputs in a fixed order and shows at most one
 * warning. Only when every test passes does the handler encrypt the code into each matching entry
 * of the caller's list, mark it edited and close with OK. Cancel closes with No and writes
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using QuaviLin.Entities.Setting;
using QuaviLin.Controls;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Displays;
using SupportTool.Commons;
using Ixg=SupportTool.Ixg;
using static SupportTool.Ixg.Dialogs.TenKeyUnlockAddDialog;
using DravoDex.Net.Application;
using WDist = System.UInt32;
using C1.Win.C1FlexGrid;
using QuaviLin.Commons;
using DravoDex.Net.System.Data.Common;
using static SupportTool.Ixg.Displays.ListTenKeyUnlock;
using static SupportTool.Ixg.Displays.IxgListBase;

namespace SupportTool.Ixg.Dialogs
{
#pragma warning disable CS1591
    /// <summary>
    /// 解錠用暗証番号追加ダイアログ
    /// </summary>
    public class TenKeyUnlockAddDialog : SizableDialogDisplay
    {

        #region 内部クラス

        /// <summary>
        /// One grid row per station. Property names match the _EField names the columns are built
        /// from.
        /// </summary>
        public class ListItem : ListItemBase
        {
            /// <summary>
            /// Display values are fixed at construction. Only the select flag can change
            /// afterwards.
            /// </summary>
            public ListItem(M_TERM term) : base()
            {
                // Looks up the building and room codes from the station's ROOM_ID, so the row
                // shows codes from info rather than raw ids from term.
                var info = new TouRoomJoinInfo<M_TERM>(term, term.ROOM_ID);

                // The station is kept so that Add and the cap check can match list entries by its
                // TERM_ID.
                Term = term;
                SG_TENKEY_UNLOCK_ADD_TOU_NO_CD = info.TOU_NO_CD;
                SG_TENKEY_UNLOCK_ADD_ROOM_NO_CD = info.ROOM_NO_CD;
                SG_TENKEY_UNLOCK_ADD_TERM_NM = term.TERM_NM;
                // This is the value the digit check in _HasInputErr compares with the length of
                // the typed code.
                SG_TENKEY_UNLOCK_ADD_TENKEY_UNLOCK_DIGIT_NUM = term.TENKEY_UNLOCK_DIGIT_NUM;
            }

            /// <summary>選択チェックボックス</summary>
            public bool SG_TENKEY_UNLOCK_ADD_SELECT { get; set; } = false;
            /// <summary>棟番号</summary>
            public string SG_TENKEY_UNLOCK_ADD_TOU_NO_CD { get; }
            /// <summary>部屋番号</summary>
            public string SG_TENKEY_UNLOCK_ADD_ROOM_NO_CD { get; }
            /// <summary>集合玄関機名称</summary>
            public string SG_TENKEY_UNLOCK_ADD_TERM_NM { get; }
            /// <summary>解錠コード桁数</summary>
            public int SG_TENKEY_UNLOCK_ADD_TENKEY_UNLOCK_DIGIT_NUM { get; }

            /// <summary>集合玄関機</summary>
            public M_TERM Term { get; }
        }

        /// <summary>グリッド列</summary>
        private enum _EField
        {
            /// <summary>
            /// Member order is the grid column order. The value of SG_TENKEY_UNLOCK_ADD_SELECT is
            /// also used as a column index when marking errors.
            /// </summary>
            SG_TENKEY_UNLOCK_ADD_SELECT,//チェックボックス
            /// <summary>
            /// Each of these names is also a ListItem property name, which is how grid columns find
            /// their values.
            /// </summary>
            SG_TENKEY_UNLOCK_ADD_TOU_NO_CD,//棟番号
            SG_TENKEY_UNLOCK_ADD_ROOM_NO_CD,//部屋番号
            SG_TENKEY_UNLOCK_ADD_TERM_NM,//集合玄関機名称
            SG_TENKEY_UNLOCK_ADD_TENKEY_UNLOCK_DIGIT_NUM,//解錠コード桁数
        }

        #endregion

        #region プロパティ

        /// <summary>設定ファイル表示物リスト</summary>
        public List<ListItem> DispItemList { get; private set; }

        /// <summary>解錠用テンキー暗証整備データリスト</summary>
        public List<EditUnlockTenkey> _unlockTenkeyList { get; private set; }

        /// <summary>
        /// 追加によって作る1つの表示物から割り付けられる解錠コードから作られるMN-E00290追加指示の上限値
        /// </summary>
        private const int UNLOCK_CODE_NUM_MAX_PER_TERMSG = 9999;

        #endregion

        #region メソッド

        /// <summary>
        /// termList supplies the grid rows and unlockTenkeyList is the list Add writes into; a null
        /// termList makes _DataLoad throw, which ends in the catch below.
        /// </summary>
        public TenKeyUnlockAddDialog(List<M_TERM> termList, List<EditUnlockTenkey> unlockTenkeyList)
        {
            // Any setup failure is logged and reported as a load error. The dialog object is still
            // created.
            try
            {
                // The controls must exist before fonts, labels or the grid are touched, so this
                // runs first.
                InitializeComponent();
                InitializeFontAndLabelText();

                // DispItemList must be filled before _GridSetup and SetupComplete bind it to the
                // grid.
                _DataLoad(termList, unlockTenkeyList);

                gdBase.AllowEditFlagUpdate = false;

                // EndUpdate sits in finally, so grid painting resumes even if setup throws.
                gdBase.BeginUpdate();
                // Columns are defined from _EField before any data is bound to them.
                _GridSetup();

                // The map is left empty, so no column gets a cell-update delegate.
                var updatds = new Dictionary<int, Controls.IxgC1FlexGrid.CellUpdateDelegate>();
                gdBase.SetupComplete(
                    DispItemList, updatds
                    );

                // グリッドの幅をコンテンツサイズの幅に押し広げる
                var gdBaseWidth = 0;
                // Adds one pixel per visible column for its grid line. Example: four visible
                // columns 90 wide give 4 × 91 = 364.
                for (int i = 0; i < gdBase.Cols.Count; i++)
                {
                    if (gdBase.Cols[i].Visible)
                    {
                        gdBaseWidth += gdBase.Cols[i].Width + 1; //罫線分も含める
                    }
                }
                // Part of the grid's width that the cells cannot use.
                var gdWidth_frame = gdBase.Width - gdBase.DisplayRectangle.Width;
                // Space below the grid, kept for the buttons when the grid is resized.
                var gdHeight_frame = Bottom - gdBase.Bottom;
                // The grid scrolls only vertically, so it must be this wide to show every visible
                // column in full.
                var dialogWidth = gdBaseWidth + gdWidth_frame;

                //ダイアログの横幅は、グリッドの左端からの距離 + 右パディング + グリッドの横幅 + グリッド後ろの空白枠の幅に等しい。
                Size = new Size(dialogWidth + 40 + gdBase.Location.X, Height);
                // Reverses the width formula above so the grid gets exactly the column width.
                // Example: X 19, columns 355 wide, frame 20 gives a dialog width of 375 + 40 + 19
                // = 434 and a grid width of 434 - 19 - 40 - 20 = 355.
                gdBase.SetGridSize(Width - gdBase.Location.X - 40 - gdWidth_frame, Height - gdBase.Location.Y - gdHeight_frame); // グリッドのみの調整

                //ディスプレイの表示領域を超えたら、ディスプレイの表示領域に収まる大きさに戻す
                var screen = System.Windows.Forms.Screen.FromControl(this);
                // Keeps the right edge on the screen that shows the dialog. Example: on a screen
                // 1920 wide starting at 0, a dialog at X 1000 is capped at width 920.
                if (Width > screen.Bounds.Width - (Location.X - screen.Bounds.Left))
                {
                    // The grid is anchored on all four sides, so it narrows together with the
                    // dialog here; the height is not capped.
                    Width = screen.Bounds.Width - (Location.X - screen.Bounds.Left);
                }

                // Keys are TOU_ID as text and the shown text is TOU_NO_CD, which is why lookups
                // compare TOU_ID.ToString() with SelectedValue.
                cmbTENKEY_UNLOCK_DIALOG_TOU_NO.SetItems(SystemDataList.TouList.ToDictionary(x => x.TOU_ID.ToString(), x => x.TOU_NO_CD));
                // Starts with no building chosen. _HasInputErr treats a null SelectedValue as not
                // selected.
                cmbTENKEY_UNLOCK_DIALOG_TOU_NO.SelectedIndex = -1;

                // The handlers are attached only after every step above succeeds, so after a setup
                // exception the buttons have no handlers.
                btnDLG_CMN_BTN_ADD.Click += _OnAddButtonClick;
                btnDlgCommonBtnCancel.Click += _OnCancelButtonClick;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(MessageCommon.MsgErrFileLoadFaile);
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// フォントの初期設定
        /// </summary>
        private void InitializeFontAndLabelText()
        {
            // Fonts are set up before the label and title texts are applied.
            this.FontInit();
            this.InitializeControlsLabel();

            this.TitleSet(SSConstLanguage.LanguageData.Get("TENKEY_UNLOCK_ADD_DIALOG_TITLE"));
        }

        /// <summary>
        /// 表示データの読込
        /// </summary>
        private void _DataLoad(List<M_TERM> termList, List<EditUnlockTenkey> unlockTenkeyList)
        {
            // The caller's list object is kept, not copied, so entries changed on Add are the
            // caller's own. Below, room numbers sort as integers where they parse, and non-numeric
            // ones go last: "1001", "101", "A1" sort as 101, 1001, A1.
            _unlockTenkeyList = unlockTenkeyList;

            //表示物リストの生成
            DispItemList = termList
                .Select(x => new ListItem(NorveviaDbEntityLight.Clone(x)))
                .OrderBy(x => x.SG_TENKEY_UNLOCK_ADD_TOU_NO_CD)
                .ThenBy(x => int.TryParse(x.SG_TENKEY_UNLOCK_ADD_ROOM_NO_CD, out var ret) ? ret : int.MaxValue) //数値としてParseできたら100の桁以上を0埋めする必要が無い関係で辞書順でよいが、そうでない場合で辞書順だと順序がおかしくなるため数値に倒す
                .ThenBy(x => x.Term.TERM_NO_CD)
                .ToList();
        }

        /// <summary>
        /// グリッドコントロール初期化設定
        /// </summary>
        private void _GridSetup()
        {
            #region 行、列設定

            // The array names every column except SG_TENKEY_UNLOCK_ADD_SELECT, which is the only
            // ListItem property with a setter.
            gdBase.RowsColsSetup(Enum.GetNames(typeof(_EField)), 0, new[]
            {
                nameof(ListItem.SG_TENKEY_UNLOCK_ADD_TOU_NO_CD),
                nameof(ListItem.SG_TENKEY_UNLOCK_ADD_ROOM_NO_CD),
                nameof(ListItem.SG_TENKEY_UNLOCK_ADD_TERM_NM),
                nameof(ListItem.SG_TENKEY_UNLOCK_ADD_TENKEY_UNLOCK_DIGIT_NUM),
            });

            #endregion
        }

        /// <summary>
        /// [キャンセルボタンクリック]イベント
        /// </summary>
        private void _OnCancelButtonClick(object sender, EventArgs e)
        {
            // Cancel sets No, not Cancel. Only OK means entries were changed.
            try
            {
                //ダイアログ終了(キャンセル)
                DialogResult = DialogResult.No;
                // DialogResult is set before Close so that the caller reads No.
                Close();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_CANCEL"));
            }
        }

        /// <summary>
        /// 登録ボタンをクリックしたとき
        /// </summary>
        private void _OnAddButtonClick(object sender, EventArgs e)
        {
            try
            {
                // On an input error the dialog stays open with all input kept.
                if (_HasInputErr())
                {
                    // エラーあれば終了。
                    return;
                }

                // _HasInputErr has just checked both values, so touId is non-null and roomNo is
                // non-empty here.
                var touId = cmbTENKEY_UNLOCK_DIALOG_TOU_NO.SelectedValue;
                var roomNo = txtTENKEY_UNLOCK_DIALOG_ROOM_NO.Text;

                // The combo values are TOU_ID strings, hence the ToString comparison. _HasInputErr
                // has already confirmed this room exists, so room is not null here.
                var room = SystemDataList.RoomList.FirstOrDefault(x => x.TOU_ID.ToString() == touId.ToString() && x.ROOM_NO_CD == roomNo);

                // Every ticked station gets the same code. Example: with stations A and C ticked
                // and room 101 chosen, the entries for (A, 101) and (C, 101) both receive the new
                // cipher text.
                foreach (var dispItem in DispItemList.Where(x => x.SG_TENKEY_UNLOCK_ADD_SELECT))
                {
                    //暗証番号追加対象解錠用テンキー暗証番号整備データを見つける
                    EditUnlockTenkey unlockTenkey = _unlockTenkeyList.Find(x => x.UnlockTenkey.TERM_ID == dispItem.Term.TERM_ID && x.UnlockTenkey.ROOM_ID == room.ROOM_ID);
                    // Only the DPAPI-encrypted form is stored, and it replaces any cipher text the
                    // entry held before.
                    unlockTenkey.UnlockTenkey.ELOCK_KEY_CIPHER_TEXT = DPAPIUtil.Encrypt(txtTENKEY_UNLOCK_DIALOG_UNLOCK_CODE.Text);
                    // The entry is the same object the caller holds in its list, so the caller
                    // sees this flag directly.
                    unlockTenkey.IsEdit = true;
                }

                //ダイアログ終了
                DialogResult = DialogResult.OK;
                // OK is set only after the loop has updated every ticked station.
                Close();
            }
            catch (Exception ex)
            {
                // If an exception stops the loop, entries already written stay changed and the
                // dialog stays open.
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(MessageCommon.MsgErrUpdate);
            }
        }

        /// <summary>
        /// 入力エラーチェック
        /// </summary>
        /// <returns>入力エラーの有無　T:エラーあり</returns>
        private bool _HasInputErr()
        {
            // Checks run in order and stop at the first failure, so only one message is shown.
            // Later checks rely on earlier ones, e.g. touId is known to be non-null before
            // ToString is called on it.
            bool hasErr = false;
            // Holds the message of the one check that fails; it is shown once at the end.
            string errMsgText = "";

            // Below, only whether the code is empty and how long it is are checked; its characters
            // are not checked.
            var unlockCode = txtTENKEY_UNLOCK_DIALOG_UNLOCK_CODE.Text;
            var touId = cmbTENKEY_UNLOCK_DIALOG_TOU_NO.SelectedValue;
            var roomNo = txtTENKEY_UNLOCK_DIALOG_ROOM_NO.Text;

            //解錠コードが未入力
            if (String.IsNullOrEmpty(unlockCode))
            {
                errMsgText = SSConstLanguage.LanguageData.Get("MSG_WAR_TENKEY_UNLOCK_NOT_INPUT");
                hasErr = true;
            }
            //棟番号が未選択
            else if (touId is null)
            {
                errMsgText = SSConstLanguage.LanguageData.Get("MSG_WAR_TOU_NO_NOT_SELECT");
                hasErr = true;
            }
            //部屋番号が未入力
            else if (String.IsNullOrEmpty(roomNo))
            {
                errMsgText = SSConstLanguage.LanguageData.Get("MSG_WAR_ROOM_NO_NOT_INPUT");
                hasErr = true;
            }
            //入力した部屋番号が保存されている部屋番号に存在しない
            else if (SystemDataList.RoomList.FirstOrDefault(x => x.TOU_ID.ToString() == touId.ToString() && x.ROOM_NO_CD == roomNo) == null)
            {
                // The lookup must match both the building and the room number, so the same room
                // number in a different building does not count.
                errMsgText = SSConstLanguage.LanguageData.Get("MSG_WAR_ROOM_NO_UNREGIST");
                hasErr = true;
            }
            //入力した部屋番号が入口部屋の部屋番号というエラー
            else if (SystemDataList.RoomList.Where(x => x.ROOM_KBN == 2).FirstOrDefault(x => x.TOU_ID.ToString() == touId.ToString() && x.ROOM_NO_CD == roomNo) != null)
            {
                // A room that exists is still refused when its ROOM_KBN is 2.
                errMsgText = SSConstLanguage.LanguageData.Get("MSG_WAR_ROOM_NO_NOT_ENTRANCE");
                hasErr = true;
            }
            //集合玄関器が未選択
            else if (DispItemList.Where(x => x.SG_TENKEY_UNLOCK_ADD_SELECT).Count() == 0)
            {
                // Reached only when the code, building and room have all passed, so this message
                // appears only once those are valid.
                errMsgText = SSConstLanguage.LanguageData.Get("MSG_WAR_TENKEY_UNLOCK_NOT_SELECT");
                hasErr = true;
            }
            //選択された集合玄関器に割り付けられている解錠コード桁数がそれらに入力された解錠コードと違う
            else if (DispItemList.Where(x => x.SG_TENKEY_UNLOCK_ADD_SELECT).Any(x => x.SG_TENKEY_UNLOCK_ADD_TENKEY_UNLOCK_DIGIT_NUM != unlockCode.Length))
            {
                // Every selected station must take exactly as many digits as the code has.
                // Example: a 4-character code fails if one selected station is set to 6 digits,
                // even if the others take 4.
                errMsgText = SSConstLanguage.LanguageData.Get("MSG_WAR_TENKEY_UNLOCK_DIGIT_NUM_NOT_MATCH");
                hasErr = true;
            }
            //既に割り付けられている解錠コード割付数が上限に達している
            else if (false == hasErr)
            {
                //逐次アクセス
                foreach (var listItem in DispItemList.Where(x => x.SG_TENKEY_UNLOCK_ADD_SELECT))
                {
                    // Counts every entry for this station across all rooms, so the cap of
                    // UNLOCK_CODE_NUM_MAX_PER_TERMSG applies per station, not per room. The loop
                    // does not stop at the first hit, so every full station gets its checkbox cell
                    // colored.
                    if (_unlockTenkeyList.Where(x => x.UnlockTenkey.TERM_ID == listItem.Term.TERM_ID).Count() == UNLOCK_CODE_NUM_MAX_PER_TERMSG)
                    {
                        // Grid rows follow DispItemList order after the fixed and frozen rows, and
                        // sorting is off in the designer. With Rows.Fixed at 5 and no frozen rows,
                        // item 0 sits on row 5.
                        var rowIndex = DispItemList.IndexOf(listItem) + gdBase.Rows.Fixed + gdBase.Rows.Frozen;
                        // StyleNew gives this cell its own style, so only this checkbox cell turns
                        // red, not the whole column.
                        var style = gdBase.GetCellRange(rowIndex, (int)_EField.SG_TENKEY_UNLOCK_ADD_SELECT).StyleNew;

                        // Set only when a station already holds exactly
                        // UNLOCK_CODE_NUM_MAX_PER_TERMSG entries. Example: 9999 entries for a
                        // station's TERM_ID trips this, 9998 does not.
                        errMsgText = SSConstLanguage.LanguageData.Get("MSG_WAR_TENKEY_UNLOCK_OVER_ADD");
                        hasErr = true;
                        // Every full station gets its checkbox cell colored, but the message is
                        // the same whichever station trips it.
                        style.BackColor = SSConst.m_ColorErr;
                    }
                }
            }

            // On any failure one warning is shown and true is returned, which makes the Add
            // handler return with the dialog still open.
            if (hasErr)
            {
                SSCommon.MessageWarning(errMsgText);
            }
            else
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// Holds the components created by InitializeComponent; Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private QuaviLin.Controls.IxButton btnDlgCommonBtnCancel;
        private QuaviLin.Controls.IxButton btnDLG_CMN_BTN_ADD;
        public System.Windows.Forms.Label lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_ROOM;
        public System.Windows.Forms.Label lblTENKEY_UNLOCK_DIALOG_ROOM_NO;
        public System.Windows.Forms.Label lblTENKEY_UNLOCK_DIALOG_TOU_NO;
        public System.Windows.Forms.Label lblTENKEY_UNLOCK_DIALOG_UNLOCK_CODE;
        public System.Windows.Forms.Label lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_TERM;
        /// <summary>
        /// The row-index and width code above depends on these designer settings: five fixed rows,
        /// sorting off and vertical scrolling only.
        /// </summary>
        public SupportTool.Ixg.Controls.IxgC1FlexGrid gdBase;
        /// <summary>
        /// Its values are TOU_ID strings set in the constructor, and the shown texts are building
        /// codes.
        /// </summary>
        private SupportTool.Controls.BaseComboBoxNoEdit cmbTENKEY_UNLOCK_DIALOG_TOU_NO;
        /// <summary>
        /// Its text is read twice: once by _HasInputErr and again by Add for encryption.
        /// </summary>
        private SupportTool.Controls.BaseTextBoxNoEdit txtTENKEY_UNLOCK_DIALOG_UNLOCK_CODE;
        /// <summary>
        /// Its text must equal a stored ROOM_NO_CD exactly, because the lookups use ordinal string
        /// equality.
        /// </summary>
        private SupportTool.Controls.BaseTextBoxNoEdit txtTENKEY_UNLOCK_DIALOG_ROOM_NO;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rctTitle;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private System.Windows.Forms.Label lblTENKEY_UNLOCK_ADD_DIALOG_TITLE;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null if InitializeComponent never ran, hence this check.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The locations and sizes set here are only the starting layout; the constructor then
        /// resizes the dialog and grid to fit the grid's columns.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TenKeyUnlockAddDialog));
            this.btnDlgCommonBtnCancel = new QuaviLin.Controls.IxButton();
            this.btnDLG_CMN_BTN_ADD = new QuaviLin.Controls.IxButton();
            this.lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_ROOM = new System.Windows.Forms.Label();
            this.lblTENKEY_UNLOCK_DIALOG_ROOM_NO = new System.Windows.Forms.Label();
            this.lblTENKEY_UNLOCK_DIALOG_TOU_NO = new System.Windows.Forms.Label();
            this.lblTENKEY_UNLOCK_DIALOG_UNLOCK_CODE = new System.Windows.Forms.Label();
            this.lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_TERM = new System.Windows.Forms.Label();
            this.gdBase = new SupportTool.Ixg.Controls.IxgC1FlexGrid();
            this.cmbTENKEY_UNLOCK_DIALOG_TOU_NO = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.txtTENKEY_UNLOCK_DIALOG_UNLOCK_CODE = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.txtTENKEY_UNLOCK_DIALOG_ROOM_NO = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.rctTitle = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.lblTENKEY_UNLOCK_ADD_DIALOG_TITLE = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDlgCommonBtnCancel
            // 
            this.btnDlgCommonBtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDlgCommonBtnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnDlgCommonBtnCancel.Location = new System.Drawing.Point(407, 552);
            this.btnDlgCommonBtnCancel.Name = "btnDlgCommonBtnCancel";
            this.btnDlgCommonBtnCancel.Size = new System.Drawing.Size(97, 40);
            this.btnDlgCommonBtnCancel.TabIndex = 11;
            this.btnDlgCommonBtnCancel.Text = "btnDlgCommonBtnCancel";
            this.btnDlgCommonBtnCancel.UseVisualStyleBackColor = false;
            // 
            // btnDLG_CMN_BTN_ADD
            // 
            this.btnDLG_CMN_BTN_ADD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDLG_CMN_BTN_ADD.BackColor = System.Drawing.Color.Transparent;
            this.btnDLG_CMN_BTN_ADD.Location = new System.Drawing.Point(16, 552);
            this.btnDLG_CMN_BTN_ADD.Name = "btnDLG_CMN_BTN_ADD";
            this.btnDLG_CMN_BTN_ADD.Size = new System.Drawing.Size(97, 40);
            this.btnDLG_CMN_BTN_ADD.TabIndex = 10;
            this.btnDLG_CMN_BTN_ADD.Text = "btnDLG_CMN_BTN_ADD";
            this.btnDLG_CMN_BTN_ADD.UseVisualStyleBackColor = false;
            // 
            // lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_ROOM
            // 
            this.lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_ROOM.AutoSize = true;
            this.lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_ROOM.BackColor = System.Drawing.Color.LightYellow;
            this.lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_ROOM.Location = new System.Drawing.Point(16, 114);
            this.lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_ROOM.Name = "lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_ROOM";
            this.lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_ROOM.Size = new System.Drawing.Size(233, 15);
            this.lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_ROOM.TabIndex = 2;
            this.lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_ROOM.Text = "解錠コードを割り付ける部屋を選択してください。";
            this.lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_ROOM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTENKEY_UNLOCK_DIALOG_ROOM_NO
            // 
            this.lblTENKEY_UNLOCK_DIALOG_ROOM_NO.AutoSize = true;
            this.lblTENKEY_UNLOCK_DIALOG_ROOM_NO.BackColor = System.Drawing.Color.LightYellow;
            this.lblTENKEY_UNLOCK_DIALOG_ROOM_NO.Location = new System.Drawing.Point(16, 174);
            this.lblTENKEY_UNLOCK_DIALOG_ROOM_NO.Name = "lblTENKEY_UNLOCK_DIALOG_ROOM_NO";
            this.lblTENKEY_UNLOCK_DIALOG_ROOM_NO.Size = new System.Drawing.Size(55, 15);
            this.lblTENKEY_UNLOCK_DIALOG_ROOM_NO.TabIndex = 5;
            this.lblTENKEY_UNLOCK_DIALOG_ROOM_NO.Text = "部屋番号";
            this.lblTENKEY_UNLOCK_DIALOG_ROOM_NO.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTENKEY_UNLOCK_DIALOG_TOU_NO
            // 
            this.lblTENKEY_UNLOCK_DIALOG_TOU_NO.AutoSize = true;
            this.lblTENKEY_UNLOCK_DIALOG_TOU_NO.BackColor = System.Drawing.Color.LightYellow;
            this.lblTENKEY_UNLOCK_DIALOG_TOU_NO.Location = new System.Drawing.Point(16, 144);
            this.lblTENKEY_UNLOCK_DIALOG_TOU_NO.Name = "lblTENKEY_UNLOCK_DIALOG_TOU_NO";
            this.lblTENKEY_UNLOCK_DIALOG_TOU_NO.Size = new System.Drawing.Size(43, 15);
            this.lblTENKEY_UNLOCK_DIALOG_TOU_NO.TabIndex = 3;
            this.lblTENKEY_UNLOCK_DIALOG_TOU_NO.Text = "棟番号";
            this.lblTENKEY_UNLOCK_DIALOG_TOU_NO.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTENKEY_UNLOCK_DIALOG_UNLOCK_CODE
            // 
            this.lblTENKEY_UNLOCK_DIALOG_UNLOCK_CODE.AutoSize = true;
            this.lblTENKEY_UNLOCK_DIALOG_UNLOCK_CODE.BackColor = System.Drawing.Color.LightYellow;
            this.lblTENKEY_UNLOCK_DIALOG_UNLOCK_CODE.Location = new System.Drawing.Point(16, 77);
            this.lblTENKEY_UNLOCK_DIALOG_UNLOCK_CODE.Name = "lblTENKEY_UNLOCK_DIALOG_UNLOCK_CODE";
            this.lblTENKEY_UNLOCK_DIALOG_UNLOCK_CODE.Size = new System.Drawing.Size(57, 15);
            this.lblTENKEY_UNLOCK_DIALOG_UNLOCK_CODE.TabIndex = 0;
            this.lblTENKEY_UNLOCK_DIALOG_UNLOCK_CODE.Text = "解錠コード";
            this.lblTENKEY_UNLOCK_DIALOG_UNLOCK_CODE.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_TERM
            // 
            this.lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_TERM.AutoSize = true;
            this.lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_TERM.BackColor = System.Drawing.Color.LightYellow;
            this.lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_TERM.Location = new System.Drawing.Point(16, 215);
            this.lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_TERM.Name = "lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_TERM";
            this.lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_TERM.Size = new System.Drawing.Size(261, 15);
            this.lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_TERM.TabIndex = 7;
            this.lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_TERM.Text = "解錠コードを追加する集合玄関機を選択してください。";
            this.lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_TERM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gdBase
            // 
            this.gdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gdBase.AllowEditFlagUpdate = true;
            this.gdBase.AllowFiltering = true;
            this.gdBase.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            this.gdBase.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.gdBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gdBase.AutoClipboard = true;
            this.gdBase.ClipboardCopyWithHide = false;
            this.gdBase.ClipboardCopyWithZeroWidth = true;
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:\"BackColor:AliceBlue;\";}\t";
            this.gdBase.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.gdBase.HelpEnabled = true;
            this.gdBase.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.gdBase.Location = new System.Drawing.Point(19, 233);
            this.gdBase.Name = "gdBase";
            this.gdBase.NullEmptyString = ";";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.gdBase.Size = new System.Drawing.Size(485, 301);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 9;
            // 
            // cmbTENKEY_UNLOCK_DIALOG_TOU_NO
            // 
            this.cmbTENKEY_UNLOCK_DIALOG_TOU_NO.BackColor = System.Drawing.Color.White;
            this.cmbTENKEY_UNLOCK_DIALOG_TOU_NO.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTENKEY_UNLOCK_DIALOG_TOU_NO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTENKEY_UNLOCK_DIALOG_TOU_NO.FormattingEnabled = true;
            this.cmbTENKEY_UNLOCK_DIALOG_TOU_NO.KeyName = "";
            this.cmbTENKEY_UNLOCK_DIALOG_TOU_NO.Location = new System.Drawing.Point(140, 141);
            this.cmbTENKEY_UNLOCK_DIALOG_TOU_NO.Name = "cmbTENKEY_UNLOCK_DIALOG_TOU_NO";
            this.cmbTENKEY_UNLOCK_DIALOG_TOU_NO.Size = new System.Drawing.Size(130, 24);
            this.cmbTENKEY_UNLOCK_DIALOG_TOU_NO.TabIndex = 4;
            // 
            // txtTENKEY_UNLOCK_DIALOG_UNLOCK_CODE
            // 
            this.txtTENKEY_UNLOCK_DIALOG_UNLOCK_CODE.InputMask = "";
            this.txtTENKEY_UNLOCK_DIALOG_UNLOCK_CODE.KeyName = "";
            this.txtTENKEY_UNLOCK_DIALOG_UNLOCK_CODE.Location = new System.Drawing.Point(140, 74);
            this.txtTENKEY_UNLOCK_DIALOG_UNLOCK_CODE.Name = "txtTENKEY_UNLOCK_DIALOG_UNLOCK_CODE";
            this.txtTENKEY_UNLOCK_DIALOG_UNLOCK_CODE.Size = new System.Drawing.Size(130, 23);
            this.txtTENKEY_UNLOCK_DIALOG_UNLOCK_CODE.TabIndex = 1;
            // 
            // txtTENKEY_UNLOCK_DIALOG_ROOM_NO
            // 
            this.txtTENKEY_UNLOCK_DIALOG_ROOM_NO.InputMask = "";
            this.txtTENKEY_UNLOCK_DIALOG_ROOM_NO.KeyName = "";
            this.txtTENKEY_UNLOCK_DIALOG_ROOM_NO.Location = new System.Drawing.Point(140, 171);
            this.txtTENKEY_UNLOCK_DIALOG_ROOM_NO.Name = "txtTENKEY_UNLOCK_DIALOG_ROOM_NO";
            this.txtTENKEY_UNLOCK_DIALOG_ROOM_NO.Size = new System.Drawing.Size(130, 23);
            this.txtTENKEY_UNLOCK_DIALOG_ROOM_NO.TabIndex = 6;
            // 
            // rctTitle
            // 
            this.rctTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rctTitle.BorderColor = System.Drawing.Color.DarkOrange;
            this.rctTitle.BorderWidth = 2;
            this.rctTitle.Location = new System.Drawing.Point(16, 16);
            this.rctTitle.Name = "rctTitle";
            this.rctTitle.Size = new System.Drawing.Size(486, 42);
            // 
            // shapeContainer1
            // 
            this.shapeContainer1.Location = new System.Drawing.Point(0, 0);
            this.shapeContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.shapeContainer1.Name = "shapeContainer1";
            this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.rctTitle});
            this.shapeContainer1.Size = new System.Drawing.Size(517, 601);
            this.shapeContainer1.TabIndex = 12;
            this.shapeContainer1.TabStop = false;
            // 
            // lblTENKEY_UNLOCK_ADD_DIALOG_TITLE
            // 
            this.lblTENKEY_UNLOCK_ADD_DIALOG_TITLE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTENKEY_UNLOCK_ADD_DIALOG_TITLE.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTENKEY_UNLOCK_ADD_DIALOG_TITLE.Location = new System.Drawing.Point(17, 20);
            this.lblTENKEY_UNLOCK_ADD_DIALOG_TITLE.Name = "lblTENKEY_UNLOCK_ADD_DIALOG_TITLE";
            this.lblTENKEY_UNLOCK_ADD_DIALOG_TITLE.Size = new System.Drawing.Size(484, 34);
            this.lblTENKEY_UNLOCK_ADD_DIALOG_TITLE.TabIndex = 26;
            this.lblTENKEY_UNLOCK_ADD_DIALOG_TITLE.Text = "解錠用暗証番号の追加";
            this.lblTENKEY_UNLOCK_ADD_DIALOG_TITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TenKeyUnlockAddDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightYellow;
            this.ClientSize = new System.Drawing.Size(517, 601);
            this.Controls.Add(this.lblTENKEY_UNLOCK_ADD_DIALOG_TITLE);
            this.Controls.Add(this.txtTENKEY_UNLOCK_DIALOG_ROOM_NO);
            this.Controls.Add(this.txtTENKEY_UNLOCK_DIALOG_UNLOCK_CODE);
            this.Controls.Add(this.cmbTENKEY_UNLOCK_DIALOG_TOU_NO);
            this.Controls.Add(this.gdBase);
            this.Controls.Add(this.lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_TERM);
            this.Controls.Add(this.lblTENKEY_UNLOCK_DIALOG_UNLOCK_CODE);
            this.Controls.Add(this.lblTENKEY_UNLOCK_ADD_DIALOG_SELECT_ROOM);
            this.Controls.Add(this.lblTENKEY_UNLOCK_DIALOG_ROOM_NO);
            this.Controls.Add(this.lblTENKEY_UNLOCK_DIALOG_TOU_NO);
            this.Controls.Add(this.btnDlgCommonBtnCancel);
            this.Controls.Add(this.btnDLG_CMN_BTN_ADD);
            this.Controls.Add(this.shapeContainer1);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TenKeyUnlockAddDialog";
            this.Text = "TenKeyUnlockAddDialog";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
