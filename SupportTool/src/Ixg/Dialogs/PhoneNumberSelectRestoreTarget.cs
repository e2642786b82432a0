/*
 * Shows a dialog that lists every phone number backup date stored in T_PHONE_NUMBER_BACKUP and
 * lets the user pick one of them to restore. The constructor loads all backup rows and groups them
 * by BACKUP_DT, which is converted from a Julian day to a DateTime. It then adds one grid row per
 * date and pre-checks the first row. Clicking a data cell moves the single check to that row. The
 * restore button validates the selection and asks for confirmation. It then parses the checked
 * row's date text back into the dictionary key, sets RestoreTargetPhoneNumberBackupList and closes
 * with OK; cancel closes without setting a result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using DravoDex.Net.System.Data.SQLite;
using QuaviLin.Controls;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using static SupportTool.Commons.SSConstLanguage;
using SupportTool.Forms;
using SupportTool.Ixg.Controls;

namespace SupportTool.Ixg.Dialogs
{
    using Commons = SupportTool.Commons;
    /// <summary>
    /// 電話番号復元時の復元対象選択ダイアログ。
    /// </summary>
    public class PhoneNumberSelectRestoreTarget : DialogDisplay
    {
        private IContainer components;
        public IxgC1FlexGrid gdBase;
        private BorderLabel lblPHONE_NUMBER_SELECT_RESTORE_TARGET_LBL_DISPLAY_TITLE;
        private IxButton btnDlgCommonBtnCancel;
        private IxButton btnPHONE_NUMBER_SELECT_RESTORE_TARGET_BTN_RESTORE;

        /// <summary>
        /// Gridヘッダー情報
        /// </summary>
        private enum _EField
        {
            /// <summary>
            /// Member order sets the grid column order, so SELECT is column 0 and DATETIME is
            /// column 1; the restore handler reads column 1 by number.
            /// </summary>
            PHONE_NUMBER_SELECT_RESTORE_TARGET_SELECT,
            PHONE_NUMBER_SELECT_RESTORE_TARGET_DATETIME
        }

        /// <summary>
        /// DBから取得してきた、バックアップ対象のためのリスト。
        /// Keyはバックアップ日時、Valueはそのバックアップ日時に対する、すべてDBの電話番号情報
        /// </summary>
        private Dictionary<DateTime, List<T_PHONE_NUMBER_BACKUP>> _PhoneNumberBackupDic { get; set; }

        /// <summary>
        /// ユーザーが選択した、電話番号の復元対象を表すリスト。
        /// </summary>
        public List<T_PHONE_NUMBER_BACKUP> RestoreTargetPhoneNumberBackupList { get; private set; }


        /// <summary>
        /// デフォルトコンストラクタ。
        /// バックアップ対象、及び電話番号情報のダンプをDBから読み取る。
        /// </summary>
        public PhoneNumberSelectRestoreTarget(SQLiteConnection sqlConn)
        {
            // The catch does not rethrow, so the caller still gets a dialog after a load failure,
            // possibly with an empty grid.
            try
            {
                // Must run first because every later step, including the finally block, uses
                // gdBase.
                InitializeComponent();

                // 画面の表示言語をUS・JP切り替えさせてる。
                InitializeFontAndLabelText();

                // Must run before _GridDataSetup, which builds one row per loaded backup date.
                _DataLoad(sqlConn);

                // チェックボックス編集ONは各グリッドでEventをセットアップする。
                gdBase.AllowEditFlagUpdate = false;

                // Suspends grid redrawing while columns and rows are built; the matching EndUpdate
                // is in the finally block.
                gdBase.BeginUpdate();

                // ラッパーメソッド
                _GridSetup();
                // ラッパーメソッド
                _GridDataSetup();

                gdBase.SetupComplete();

                // グリッド行選択Event。
                gdBase.Click += _BaseGrid_Click;
            }
            catch (Exception exc)
            {
                // Any failure in the steps above, whether in the query, the date conversion or the
                // grid setup, gets the same file-load error message.
                AppCommon.Logger.Error(exc);
                SSCommon.MessageError(Commons.MessageCommon.MsgErrFileLoadFaile);
            }
            finally
            {
                // In finally so the grid resumes redrawing even when loading fails and the error
                // message has been shown.
                gdBase.EndUpdate();
            }
        }


        /// <summary>
        /// 表示言語切替（US⇔JP）
        /// </summary>
        private void InitializeFontAndLabelText()
        {
            // Fonts and control labels are applied before the window caption is built from the
            // main caption and the localized dialog title.
            this.FontInit();
            this.InitializeControlsLabel();
            // ヘッダ部表示
            this.Text = SSConstLanguage.LanguageData.CmnMainCaption
                        + " - [" + SSConstLanguage.LanguageData.Get("PHONE_NUMBER_SELECT_RESTORE_TARGET_LBL_DISPLAY_TITLE") + "]";
        }

        /// <summary>
        /// DBから取得してきたものを登録する。
        /// </summary>
        private void _DataLoad(SQLiteConnection sqlConn)
        {
            /*
             * T_PHONE_NUMBER_BACKUP.BACKUP_DT を利用して
             *
             * Key: データベース上にある、すべてのバックアップ日時。
             * Value: Keyの日時にバックアップされたT_PHONE_NUMBER_BACKUPの一覧。
             */
            _PhoneNumberBackupDic = sqlConn.SelectFetchToNewInstances<T_PHONE_NUMBER_BACKUP>()
                .GroupBy(x => x.BACKUP_DT)
                .ToDictionary(k => sqlConn.JulianDayToDateTime(k.Key), v => v.ToList());
        }

        /// <summary>
        /// Gridの行と列のセットアップ。
        /// </summary>
        private void _GridSetup()
        {
            // Columns are created from the _EField names, so each enum cast used elsewhere is also
            // a column index.
            gdBase.RowsColsSetup(Enum.GetNames(typeof(_EField)), 0, new[] { "PHONE_NUMBER_SELECT_RESTORE_TARGET_DATETIME" });
        }

        /// <summary>
        /// Gridにデータをセットアップする。
        /// </summary>
        private void _GridDataSetup()
        {
            // Tracks whether the default check has been placed, so that only the first added row
            // receives it.
            bool isFirstAdded = false;

            // Rows are added in the dictionary's key order and no sort is applied, so the
            // pre-checked row is whichever date comes first. If there are no backups, no rows are
            // added, nothing is checked and the restore button shows the not-selected warning.
            foreach (var item in _PhoneNumberBackupDic.Keys)
            {
                var row = gdBase.Rows.Add();
                // Written with the "G" pattern of SSCommon.g_CultureInfo. The restore handler
                // parses this text with the same pattern and culture to rebuild the dictionary
                // key, so the two must stay in sync.
                row[(int)_EField.PHONE_NUMBER_SELECT_RESTORE_TARGET_DATETIME] = item.ToString("G", SSCommon.g_CultureInfo);

                // 1行目にだけチェックを入れる。
                if (!isFirstAdded)
                {
                    row[(int)_EField.PHONE_NUMBER_SELECT_RESTORE_TARGET_SELECT] = CheckEnum.Checked;
                    isFirstAdded = true;
                }
            }
        }

        /// <summary>
        /// Gridのクリックイベント。
        /// グリッドの行を選択したら選択した行にしかチェックが入らない処理。
        /// </summary>
        private void _BaseGrid_Click(object sender, EventArgs e)
        {
            try
            {
                var iRow = gdBase.MouseRow;
                var iCol = gdBase.MouseCol;
                // MouseRow and MouseCol are negative when the click is not on a cell.
                if (iRow < 0 || iCol < 0) { return; }

                // Does nothing when the grid has only fixed rows, that is, when Count equals Fixed
                // and there is no backup row to select.
                if (gdBase.Rows.Count > gdBase.Rows.Fixed)
                {
                    // Clicks on header rows, fixed columns or a radio-button column leave the
                    // selection unchanged.
                    if (iRow < gdBase.Rows.Fixed
                     || iCol < gdBase.Cols.Fixed
                     || gdBase.IsRadioButtonColumn(iCol))
                    {
                        return;
                    }
                    // Clearing every check first keeps at most one row checked, which is the
                    // single backup the restore handler looks up.
                    gdBase._RadioButtonUncheckAll((int)_EField.PHONE_NUMBER_SELECT_RESTORE_TARGET_SELECT);
                    // The check is always written to the select column of the clicked row, even
                    // when the click landed on the date column.
                    gdBase.SetData(iRow, (int)_EField.PHONE_NUMBER_SELECT_RESTORE_TARGET_SELECT, CheckEnum.Checked);
                }
            }
            catch (Exception exc)
            {
                // Click errors are logged and their raw message is shown; the existing checks are
                // left as they were at the point of failure.
                AppCommon.Logger.Error(exc, exc.Message);
                SSCommon.MessageError(exc.Message);
            }
        }

        /// <summary>
        /// 「復元」ボタン押下。</summary>
        private void btnPHONE_NUMBER_SELECT_RESTORE_TARGET_BTN_RESTORE_Click(object sender, EventArgs e)
        {
            try
            {
                // IsInputValid supplies the localized warning text when no row is checked.
                if (!IsInputValid(out string errorMsg))
                {
                    SSCommon.MessageError(errorMsg);
                    return;
                }

                // Any answer other than Yes leaves the dialog open with no result set.
                if (SSCommon.MessageQuestion(LanguageData.Get("MSG_CONF_PHONE_NUM_RESTORE")) != DialogResult.Yes)
                {
                    return;
                }

                // Stops at the first checked row, so only one backup date is ever returned.
                for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
                {
                    // Rows are scanned from the first non-fixed row, skipping the header rows.
                    if (gdBase.GetCellCheck(i, (int)_EField.PHONE_NUMBER_SELECT_RESTORE_TARGET_SELECT) == CheckEnum.Checked)
                    {
                        // Literal column 1 is the DATETIME column. If the text does not parse back
                        // or the date is not a key, the exception goes to the catch below, and the
                        // dialog stays open with no OK result.
                        RestoreTargetPhoneNumberBackupList =
                            _PhoneNumberBackupDic[DateTime.ParseExact(gdBase.GetData(i, 1).ToString(), "G", SSCommon.g_CultureInfo)];
                        break;
                    }
                }

                // Set only after RestoreTargetPhoneNumberBackupList is assigned, so the caller can
                // read the list whenever the result is OK.
                DialogResult = DialogResult.OK;
                // Closes only after the result and DialogResult are both set.
                Close();
            }
            catch (Exception exc)
            {
                // Reached before DialogResult is assigned, so an error here never yields an OK
                // result.
                AppCommon.Logger.Error(exc);
                SSCommon.MessageError(exc.Message);
            }
        }

        /// <summary>
        /// 「キャンセル」ボタン押下。</summary>
        private void btnDlgCommonBtnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Neither DialogResult nor RestoreTargetPhoneNumberBackupList is set here, so the
                // caller gets no restore target.
                Close();
            }
            catch (Exception exc)
            {
                AppCommon.Logger.Error(exc);
                // Only a failure of Close lands here, and it shows the localized cancel error
                // rather than the exception text.
                SSCommon.MessageError(LanguageData.Get("MSG_COM_ERR_CANCEL"));
            }
        }

        /// <summary>
        /// Gridのチェックで選択されている項目データはあるかどうか。
        /// </summary>
        /// <param name="errorMsg"></param>
        private bool IsInputValid(out string errorMsg)
        {
            // Stays empty when a checked row is found.
            errorMsg = string.Empty;

            // Gridで選択されている項目データはあるかどうか
            for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
            {
                // Returns on the first checked row; it does not count how many rows are checked.
                if (gdBase.GetCellCheck(i, (int)_EField.PHONE_NUMBER_SELECT_RESTORE_TARGET_SELECT) == CheckEnum.Checked)
                {
                    return true;
                }
            }

            // Set only when no data row is checked, which includes a grid with no data rows.
            errorMsg = LanguageData.Get("MSG_WAR_RESTORE_TARGET_NOT_SELECT");
            return false;
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not from a finalizer,
            // following the standard dispose pattern.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls with fixed positions and sizes, styles the grid and wires both
        /// button Click handlers. The constructor later turns AllowEditFlagUpdate back off and
        /// builds the grid's columns and rows on top of these designer values.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PhoneNumberSelectRestoreTarget));
            this.gdBase = new IxgC1FlexGrid();
            this.lblPHONE_NUMBER_SELECT_RESTORE_TARGET_LBL_DISPLAY_TITLE = new BorderLabel();
            this.btnDlgCommonBtnCancel = new IxButton();
            this.btnPHONE_NUMBER_SELECT_RESTORE_TARGET_BTN_RESTORE = new IxButton();
            ((ISupportInitialize)this.gdBase).BeginInit();
            this.SuspendLayout();
            //
            // gdBase
            //
            this.gdBase.AllowDragging = AllowDraggingEnum.None;
            this.gdBase.AllowEditCellBackColorChangeFlag = false;
            this.gdBase.AllowEditFlagUpdate = true;
            this.gdBase.AllowFiltering = true;
            this.gdBase.AllowMerging = AllowMergingEnum.Custom;
            this.gdBase.AllowSorting = AllowSortingEnum.None;
            this.gdBase.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gdBase.AutoClipboard = true;
            this.gdBase.ClipboardCopyWithHide = false;
            this.gdBase.ClipboardCopyWithZeroWidth = true;
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:\"BackColor:AliceBlue;\";}\t";
            this.gdBase.DrawMode = DrawModeEnum.OwnerDraw;
            this.gdBase.ExcelLikeCursorJump = true;
            this.gdBase.HelpEnabled = true;
            this.gdBase.KeyActionTab = KeyActionEnum.MoveAcrossOut;
            this.gdBase.Location = new Point(16, 88);
            this.gdBase.Name = "gdBase";
            this.gdBase.NullEmptyString = ";";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = ScrollBars.Vertical;
            this.gdBase.ScrollOptions = ScrollFlags.DelayedScroll;
            this.gdBase.Size = new Size(367, 260);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 1;
            //
            // lblPHONE_NUMBER_SELECT_RESTORE_TARGET_LBL_DISPLAY_TITLE
            //
            this.lblPHONE_NUMBER_SELECT_RESTORE_TARGET_LBL_DISPLAY_TITLE.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblPHONE_NUMBER_SELECT_RESTORE_TARGET_LBL_DISPLAY_TITLE.BorderThickness = 2F;
            this.lblPHONE_NUMBER_SELECT_RESTORE_TARGET_LBL_DISPLAY_TITLE.Font = new Font("MS UI Gothic", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblPHONE_NUMBER_SELECT_RESTORE_TARGET_LBL_DISPLAY_TITLE.Location = new Point(17, 9);
            this.lblPHONE_NUMBER_SELECT_RESTORE_TARGET_LBL_DISPLAY_TITLE.Name = "lblPHONE_NUMBER_SELECT_RESTORE_TARGET_LBL_DISPLAY_TITLE";
            this.lblPHONE_NUMBER_SELECT_RESTORE_TARGET_LBL_DISPLAY_TITLE.Size = new Size(366, 50);
            this.lblPHONE_NUMBER_SELECT_RESTORE_TARGET_LBL_DISPLAY_TITLE.TabIndex = 0;
            this.lblPHONE_NUMBER_SELECT_RESTORE_TARGET_LBL_DISPLAY_TITLE.Text = "lblPHONE_NUMBER_SELECT_RESTORE_TARGET_LBL_DISPLAY_TITLE";
            this.lblPHONE_NUMBER_SELECT_RESTORE_TARGET_LBL_DISPLAY_TITLE.TextAlign = ContentAlignment.MiddleCenter;
            //
            // btnDlgCommonBtnCancel
            //
            this.btnDlgCommonBtnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnDlgCommonBtnCancel.BackColor = Color.Transparent;
            this.btnDlgCommonBtnCancel.Location = new Point(286, 366);
            this.btnDlgCommonBtnCancel.Name = "btnDlgCommonBtnCancel";
            this.btnDlgCommonBtnCancel.Size = new Size(97, 40);
            this.btnDlgCommonBtnCancel.TabIndex = 3;
            this.btnDlgCommonBtnCancel.Text = "btnDlgCommonBtnCancel";
            this.btnDlgCommonBtnCancel.UseVisualStyleBackColor = false;
            this.btnDlgCommonBtnCancel.Click += new EventHandler(this.btnDlgCommonBtnCancel_Click);
            //
            // btnPHONE_NUMBER_SELECT_RESTORE_TARGET_BTN_RESTORE
            //
            this.btnPHONE_NUMBER_SELECT_RESTORE_TARGET_BTN_RESTORE.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnPHONE_NUMBER_SELECT_RESTORE_TARGET_BTN_RESTORE.BackColor = Color.Transparent;
            this.btnPHONE_NUMBER_SELECT_RESTORE_TARGET_BTN_RESTORE.Location = new Point(120, 366);
            this.btnPHONE_NUMBER_SELECT_RESTORE_TARGET_BTN_RESTORE.Name = "btnPHONE_NUMBER_SELECT_RESTORE_TARGET_BTN_RESTORE";
            this.btnPHONE_NUMBER_SELECT_RESTORE_TARGET_BTN_RESTORE.Size = new Size(160, 40);
            this.btnPHONE_NUMBER_SELECT_RESTORE_TARGET_BTN_RESTORE.TabIndex = 2;
            this.btnPHONE_NUMBER_SELECT_RESTORE_TARGET_BTN_RESTORE.Text = "btnPHONE_NUMBER_SELECT_RESTORE_TARGET_BTN_RESTORE";
            this.btnPHONE_NUMBER_SELECT_RESTORE_TARGET_BTN_RESTORE.UseVisualStyleBackColor = false;
            this.btnPHONE_NUMBER_SELECT_RESTORE_TARGET_BTN_RESTORE.Click += new EventHandler(this.btnPHONE_NUMBER_SELECT_RESTORE_TARGET_BTN_RESTORE_Click);
            //
            // PhoneNumberSelectRestoreTarget
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.LightYellow;
            this.ClientSize = new Size(399, 418);
            this.Controls.Add(this.btnDlgCommonBtnCancel);
            this.Controls.Add(this.btnPHONE_NUMBER_SELECT_RESTORE_TARGET_BTN_RESTORE);
            this.Controls.Add(this.lblPHONE_NUMBER_SELECT_RESTORE_TARGET_LBL_DISPLAY_TITLE);
            this.Controls.Add(this.gdBase);
            this.Font = new Font("Meiryo UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PhoneNumberSelectRestoreTarget";
            this.Text = "PhoneNumberSelectRestoreTarget";
            ((ISupportInitialize)this.gdBase).EndInit();
            this.ResumeLayout(false);
        }
    }
}
