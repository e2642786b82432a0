/*
 * Lets the user pick one 80×60 PNG image and a thumbnail number, tick terminals in a grid, and
 * store that image as the thumbnail of every ticked terminal. The constructor loads terminals
 * whose TERM_KBN is 15 into _termList and fills one grid row per terminal. The reference button
 * validates the chosen file, keeps its bytes in _imageBin and only then shows the path, so the
 * path textbox being filled is what marks a usable image. The execute button runs HasInputErr,
 * asks for confirmation, then DoSave inserts or updates one M_THUMBNAIL row per ticked terminal
 * inside one transaction.
 */
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;

using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;

using QuaviLin.Controls;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;

using Newtonsoft.Json;

using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.Commons;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Models;
using SupportTool.Sql;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using static C1.Win.C1FlexGrid.C1FlexGridBase;
using static SupportTool.Commons.SSConst;
using static SupportTool.Commons.SSConstLanguage;
using static SupportTool.Commons.SSCommon;
using static System.Windows.Forms.DialogResult;
using static SupportTool.ConfigFiles.MainDataList;
using static SupportTool.Commons.SSConst;
using QuaviLin.Commons;

namespace SupportTool.Ixg.Dialogs
{
    public partial class ThumbnailBulkRegister : DialogDisplay
    {
        #region Method

        #region Field

        /// <summary>
        /// Member order equals grid column order: each value cast to int is used as a column index,
        /// so TARGET_SELECT is column 0, the check-box column read and written by GetCellCheck and
        /// SetCellCheck.
        /// </summary>
        private enum _EField
        {
            /// <summary>選択</summary>
            THUMBNAIL_BULK_REGISTER_TARGET_SELECT,
            /// <summary>棟番号</summary>
            THUMBNAIL_BULK_REGISTER_TOU_NO_CD,
            /// <summary>室番号</summary>
            THUMBNAIL_BULK_REGISTER_ROOM_NO_CD,
            /// <summary>端末ID</summary>
            THUMBNAIL_BULK_REGISTER_TERM_ID,
            /// <summary>端末名</summary>
            THUMBNAIL_BULK_REGISTER_TERM_NM,
            /// <summary>端末形式</summary>
            THUMBNAIL_BULK_REGISTER_DEVICE_TYPE,
        }

        #endregion

        #region Variable

        /// <summary>端末マスタ</summary>
        private List<M_TERM> _termList = new List<M_TERM>();

        /// <summary>サムネイル画像</summary>
        private byte[] _imageBin;

        #endregion

        #region Constructor

        /// <summary>
        /// コンストラクター
        /// </summary>
        public ThumbnailBulkRegister()
        {
            // There is no catch here, so a setup failure propagates to whoever creates the dialog;
            // the finally only resumes grid redraw.
            try
            {
                // Must run first because every later step touches controls that this call creates.
                InitializeComponent();

                // Font・Label設定
                InitializeFontAndLabelText();

                //インデックス番号に受け入れる最大の数値
                txtTHUMBNAIL_BULK_REGISTER_THUMBNAIL_NO.MaxLength = SSCommon.GetMaximumNumberOfDisplayDigits(500);

                //インデックス番号に受け入れるフォーマットを設定
                txtTHUMBNAIL_BULK_REGISTER_THUMBNAIL_NO.InputMask = "^[0-9]+$";

                // データロード
                DataLoad();

                // 編集フラグ制御：Falseはセル単位の背景色変更をしない
                gdBase.AllowEditFlagUpdate = false;

                // グリッドの更新通知を一時的に停止します
                gdBase.BeginUpdate();

                // グリッドの基本設定
                GridSetup();

                // グリッド初期データ設定
                GridDataSetup();

                // セットアップ処理を終了のコードを未使用で渡す(セットアップ部分はほぼ必要)
                gdBase.SetupComplete(null, null, null);

                // イベント
                btnDtlCommonBtnRefer.Click += ReferenceBtnClick;

                //番号入力テキストのキーイベント
                txtTHUMBNAIL_BULK_REGISTER_THUMBNAIL_NO.KeyPress += ThumbnailNumKeyPress;

                // 番号入力テキストのフォーカスが抜けたときのイベント
                txtTHUMBNAIL_BULK_REGISTER_THUMBNAIL_NO.LostFocus += ConversionThumbnailNoToNum;

                // 一括選択ボタンイベント
                btnDlgCommonBtnBulkSelect.Click += BulkSelectBtnClick;

                // 一括解除ボタンイベント
                btnDlgCommonBtnBulkRelease.Click += BulkReleaseBtnClick;

                // 実行ボタンイベント
                btnDLG_CMN_BTN_EXE.Click += ExecutionBtnClick;

                // キャンセルボタンイベント
                btnDlgCommonBtnCancel.Click += CancelBtnClick;
            }
            finally
            {
                // グリッドの更新通知を終了します
                gdBase.EndUpdate();
            }
        }

        #endregion

        #region Function

        /// <summary>
        /// フォントとラベルテキスト情報の初期化
        /// </summary>
        private void InitializeFontAndLabelText()
        {
            // 子コントロールの同型フォントを一括設定
            ControlExtensions.FontInit(this);

            // グリッドヘッダーの背景色をアイキャッチカラーに設定
            lblDlgCommonLblTermList.BackColor = m_TitleGridColor;

            // 各コントロールのテキストを初期化
            ControlExtensions.InitializeControlsLabel(this);
            // Builds the caption as "<main caption> - [<localized title>]".
            Text = LanguageData.CmnMainCaption + " - [" + LanguageData.Get("THUMBNAIL_BULK_REGISTER_LBL_DISPLAY_TITLE") + "]";
            // Fills both placeholders of the localized template; for example a template
            // "[strReplace1]-[strReplace2]" becomes "1-500", replacing the designer's fixed text.
            lblTHUMBNAIL_BULK_REGISTER_LBL_NUMBER_RANGE.Text = LanguageData.Get("THUMBNAIL_BULK_REGISTER_LBL_NUMBER_RANGE").Replace("[strReplace1]", "1").Replace("[strReplace2]", 500.ToString());
        }

        /// <summary>
        /// DBデータの読込メソッド
        /// </summary>
        private void DataLoad()
        {
            // A read-only connection is enough here; it is disposed as soon as the fetch ends.
            using (var conn = SQLCommon.ROpenDataBese())
            {
                // The filter string becomes "TERM_KBN=15", and the result replaces the list; only
                // these terminals reach the grid, and DoSave looks up ticked rows in this same
                // list.
                _termList = conn
                    .SelectFetchToNewInstances<M_TERM>(sqlWhere: $"{nameof(M_TERM.TERM_KBN)}={15}")
                    ;
            }
        }

        /// <summary>
        /// グリッドの基本設定
        /// </summary>
        private void GridSetup()
        {
            // 行と列の最大数、ヘッダーの設定
            gdBase.RowsColsSetup(
                Enum.GetNames(typeof(_EField)),
                0,
                new string[]
                {
                    nameof(_EField.THUMBNAIL_BULK_REGISTER_TOU_NO_CD),
                    nameof(_EField.THUMBNAIL_BULK_REGISTER_ROOM_NO_CD),
                    nameof(_EField.THUMBNAIL_BULK_REGISTER_TERM_ID),
                    nameof(_EField.THUMBNAIL_BULK_REGISTER_TERM_NM),
                    nameof(_EField.THUMBNAIL_BULK_REGISTER_DEVICE_TYPE),
                });
        }

        /// <summary>
        /// データ列に表示するデータを設定
        /// </summary>
        private void GridDataSetup()
        {
            // 選択・棟番号・室番号・端末ID・端末形式・端末名
            foreach (M_TERM term in _termList)
            {
                // The grid keeps 2 fixed header rows, so the first added terminal lands at row
                // index 2.
                Row setRow = gdBase.Rows.Add();

                // Resolves the building and room number codes for the terminal from its ROOM_ID.
                TouRoomJoinInfo<M_TERM> touRoomInfo = new TouRoomJoinInfo<M_TERM>(term, term.ROOM_ID);

                setRow[(int)_EField.THUMBNAIL_BULK_REGISTER_TOU_NO_CD] = touRoomInfo.TOU_NO_CD;
                setRow[(int)_EField.THUMBNAIL_BULK_REGISTER_ROOM_NO_CD] = touRoomInfo.ROOM_NO_CD;
                setRow[(int)_EField.THUMBNAIL_BULK_REGISTER_TERM_ID] = term.TERM_ID;
                setRow[(int)_EField.THUMBNAIL_BULK_REGISTER_TERM_NM] = term.TERM_NM;
                // Shows the device type name looked up by the terminal's TERM_KBN as a string key.
                setRow[(int)_EField.THUMBNAIL_BULK_REGISTER_DEVICE_TYPE] = MainDataList.DeviceTypes[term.TERM_KBN.ToString()].TypeName;
            }
        }

        /// <summary>
        /// 参照ボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReferenceBtnClick(object sender, EventArgs e)
        {
            // Any unexpected failure is logged and its raw message shown; the previous image and
            // path then stay as they were.
            try
            {
                // ファイル参照
                string setPath = string.Empty;
                // setPath is filled through ref only when the dialog returns OK; anything else
                // ends the handler with no change.
                if (SSCommon.DispOpenFileDialog(LanguageData.DlgTitlePictureSelect, LanguageData.DlgFilterPngSelectDialog, SupportData.BefPictureDirectory, ref setPath, true, ".png") != OK)
                {
                    return;
                }
                // Remembers the folder for the next dialog even if the checks below reject this
                // file.
                SupportData.BefPictureDirectory = Path.GetDirectoryName(setPath);

                //ファイル選択の結果、ファイル名が57バイトを超えるなら警告
                if (Encoding.UTF8.GetByteCount(Path.GetFileName(setPath)) > 57)
                {
                    // Length is counted in UTF-8 bytes of the name with extension, so 20 Japanese
                    // characters at 3 bytes each (60 bytes) are rejected though only 20 characters
                    // long.
                    SSCommon.MessageWarning(MessageCommon.MsgComWarFileLengthOver);
                    return;
                }

                // 妥当性検証
                ErrChkCommon errCheck = new ErrChkCommon();
                // Validates the name without extension under the path textbox's key; a non-null
                // result is a message to show.
                string inputChkMsg = errCheck.CheckInputItem(txtTHUMBNAIL_BULK_FILE_NAME_PATH.KeyName, Path.GetFileNameWithoutExtension(setPath), lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_FILE.Text);
                if (inputChkMsg != null)
                {
                    SSCommon.MessageWarning(inputChkMsg);
                    return;
                }

                //画像サイズチェック
                bool isImageSizeErr = false;
                // Image.FromFile throws OutOfMemoryException for a file that is not a valid image,
                // which is caught below and treated as a size error; other exceptions fall to the
                // outer catch.
                try
                {
                    // The using block releases the file before ReadAllBytes opens it again.
                    using (Image img = Image.FromFile(setPath))
                    {
                        // Only exactly 80 pixels wide by 60 high passes; a 60×80 image fails.
                        isImageSizeErr = img.Height != 60 || img.Width != 80;
                    }
                }
                catch (OutOfMemoryException ex)
                {
                    //不正な画像の場合サイズチェックは不可。Exceptionをキャッチしてエラー扱いにする。
                    AppCommon.Logger.Error(ex, ex.Message);
                    isImageSizeErr = true;
                }

                if (isImageSizeErr)
                {
                    // The message names the file by its base name through the [ReplaceString]
                    // placeholder.
                    SSCommon.MessageWarning(LanguageData.Get("MSG_ERR_THUMBNAIL_IMAGE_SIZE").Replace("[ReplaceString]", Path.GetFileNameWithoutExtension(setPath)));
                    return;
                }
                // The bytes are stored before the path is shown, so the textbox never shows a file
                // whose bytes were not read; a rejected file keeps the earlier selection.
                _imageBin = File.ReadAllBytes(setPath);

                //画面表示
                txtTHUMBNAIL_BULK_FILE_NAME_PATH.Text = setPath;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// 一括選択ボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BulkSelectBtnClick(object sender, EventArgs e)
        {
            // Ticks every data row; the release button below uses the same helper with Unchecked.
            try
            {
                // すべて選択
                AllSelect(CheckEnum.Checked);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// 一括解除ボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BulkReleaseBtnClick(object sender, EventArgs e)
        {
            try
            {
                // すべて解除
                AllSelect(CheckEnum.Unchecked);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// 実行ボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExecutionBtnClick(object sender, EventArgs e)
        {
            // Order matters: validation, then confirmation, then save; the completion message
            // appears only when DoSave returns without throwing.
            try
            {
                // 妥当性チェック
                if (HasInputErr(out string errMsg))
                {
                    SSCommon.MessageWarning(errMsg);
                    return;
                }

                // 処理実行確認メッセージの表示。[いいえ]なら終了
                if (SSCommon.MessageConfirm(LanguageData.Get("MSG_CONF_THUMBNAIL_BULK_REGISTER")) != OK)
                {
                    // Anything other than OK from the confirmation leaves the database untouched.
                    return;
                }

                // データの保存
                DoSave();

                // 正常終了メッセージの表示
                SSCommon.MessageComplete(MessageCommon.MsgCompUpdate);
            }
            catch (Exception ex)
            {
                // Failures during validation or saving both end up here and show the generic
                // update error rather than the exception text.
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(MessageCommon.MsgErrUpdate);
            }
        }

        /// <summary>
        /// キャンセルボタンイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelBtnClick(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// サムネイル番号変換時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConversionThumbnailNoToNum(object sender, EventArgs e)
        {
            // Normalizes the number when focus leaves: "007" becomes "7", while text that does not
            // parse as an int, such as a value above Int32.MaxValue, clears the box.
            try
            {
                //インデックス番号を0埋め無しにする
                txtTHUMBNAIL_BULK_REGISTER_THUMBNAIL_NO.Text = int.TryParse(txtTHUMBNAIL_BULK_REGISTER_THUMBNAIL_NO.Text, out int num) ? num.ToString() : string.Empty;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// サムネイル番号キーイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ThumbnailNumKeyPress(object sender, KeyPressEventArgs e)
        {
            // Filters typed characters only; Backspace is let through so the user can still
            // delete.
            try
            {
                //押下キーが[BackSpace]キーでない場合
                if (e.KeyChar != (int)Keys.Back)
                {
                    //数値でなければ、キーイベントをキャンセルしてそのキーを画面表示しない。
                    if (!Regex.IsMatch(e.KeyChar.ToString(), @"^[0-9]+$"))
                    {
                        // Marking the event handled stops the non-digit character from reaching
                        // the textbox.
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// 全端末の選択/解除を行う
        /// </summary>
        /// <param name="value"></param>
        private void AllSelect(CheckEnum value)
        {
            // Starts at Rows.Fixed so the two header rows are never ticked.
            for (int loopCount = gdBase.Rows.Fixed; loopCount < gdBase.Rows.Count; loopCount++)
            {
                // Column 0 is the TARGET_SELECT check-box column.
                gdBase.SetCellCheck(loopCount, 0, value);
            }
        }

        /// <summary>
        /// 妥当性検証
        /// </summary>
        /// <param name="errMsg">エラーメッセージ</param>
        /// <returns>True:エラーあり,False:エラーなし</returns>
        private bool HasInputErr(out string errMsg)
        {
            // errMsg stays empty whenever the method returns false.
            errMsg = string.Empty;

            //端末にチェックが入っているかのフラグ
            bool isChecked = false;

            // 選択ファイルパスの妥当性検証
            if (string.IsNullOrEmpty(txtTHUMBNAIL_BULK_FILE_NAME_PATH.Text))
            {
                txtTHUMBNAIL_BULK_FILE_NAME_PATH.Focus();
                // Fails first when no image has been accepted, because the path is only shown
                // after a successful reference.
                errMsg = string.Format(LanguageData.Get("MSG_COM_ERR_INPUT"), LanguageData.Get("THUMBNAIL_BULK_REGISTER_LBL_SELECT_FILE"));
                return true;
            }

            // 各テキストの入力チェック
            var inputCheckList = new List<InputCheckItem>();
            // Registers the thumbnail number textbox, with its label, as the one item for the
            // generic input check.
            inputCheckList
                .Add(lblTHUMBNAIL_BULK_REGISTER_LBL_SELECT_INDEX, txtTHUMBNAIL_BULK_REGISTER_THUMBNAIL_NO, false, false);
            // Takes the first failing item, or null when the check finds nothing or returns null.
            InputCheckItem nullInputControl = ControlExtensions.ControlsInputCheck(this, inputCheckList)?.FirstOrDefault();
            if (nullInputControl != null)
            {
                nullInputControl.InputControl.Focus();
                // An empty box gets the generic check's message; a non-empty but rejected number
                // gets the thumbnail number error instead.
                errMsg = string.IsNullOrEmpty(txtTHUMBNAIL_BULK_REGISTER_THUMBNAIL_NO.Text) ? nullInputControl.ErrorMessage : LanguageData.Get("MSG_ERR_THUMBNAIL_NO");
                return true;
            }

            // 重複チェック
            using (var conn = SQLCommon.ROpenDataBese())
            {
                //DBからサムネイル情報読み込み
                List<ThumbnailDataCommon.ThumbnailInfo> dbDataList = conn.SelectFetchToNewInstances<ThumbnailDataCommon.ThumbnailInfo>();

                // All thumbnail records are loaded once and compared in memory for every ticked
                // row.
                for (int loopCount = gdBase.Rows.Fixed; loopCount < gdBase.Rows.Count; loopCount++)
                {
                    // 端末を正しくチェックしているか
                    if (gdBase.GetCellCheck(loopCount, 0) == CheckEnum.Checked)
                    {
                        // Set for any ticked row, so the "no terminal selected" check later only
                        // fails when nothing is ticked.
                        isChecked = true;

                        string setFileName = Path.GetFileNameWithoutExtension(txtTHUMBNAIL_BULK_FILE_NAME_PATH.Text);
                        // A duplicate is the same TERM_ID with the same stored base file name; the
                        // thumbnail number is not compared, so the same file under another number
                        // is still rejected.
                        if (dbDataList.Any(x => x.TERM_ID == TryParseInt64(gdBase.GetData(loopCount, (int)_EField.THUMBNAIL_BULK_REGISTER_TERM_ID)) && x.THUMBNAIL_FILE_NAME_PATH == setFileName))
                        {
                            //サムネイル情報の重複エラー
                            gdBase.GetCellRange(loopCount, (int)_EField.THUMBNAIL_BULK_REGISTER_TARGET_SELECT).StyleNew.BackColor = m_ColorErr;
                            // Only the first conflicting row is highlighted, and checking stops
                            // there.
                            errMsg = LanguageData.Get("MSG_ERR_DUPLICATE_THUMBNAIL_FILE_NAME");
                            return true;
                        }
                    }
                    // Rows reached without a conflict get their select cell reset to the editable
                    // color, clearing a highlight left by an earlier attempt.
                    gdBase.GetCellRange(loopCount, (int)_EField.THUMBNAIL_BULK_REGISTER_TARGET_SELECT).StyleNew.BackColor = m_ColorEditable;
                }
            }

            // 端末未選択
            if (!isChecked)
            {
                // Reached only after the file, number and duplicate checks all pass.
                errMsg = LanguageData.Get("MSG_ERR_TERM_NOT_SELECTED");
                return true;
            }

            return false;
        }

        /// <summary>
        /// データの保存
        /// </summary>
        private void DoSave()
        {
            //DBオープン
            using (var sqlConn = SQLCommon.OpenDataBese(true))
            {
                // All inserts and updates for the ticked terminals run inside this one transaction
                // and are committed together at the end.
                SQLCommon.Transaction(sqlConn, (_, trans) =>
                {

                    // Walks data rows only, skipping the fixed headers, in grid order.
                    for (int loopCount = gdBase.Rows.Fixed; loopCount < gdBase.Rows.Count; loopCount++)
                    {
                        // 端末を正しくチェックしているか
                        if (gdBase.GetCellCheck(loopCount, 0) == CheckEnum.Checked)
                        {
                            //端末マスター生成
                            M_TERM term = _termList.First(x => x.TERM_ID == TryParseInt64(gdBase.GetData(loopCount, (int)_EField.THUMBNAIL_BULK_REGISTER_TERM_ID)));

                            //変換したサムネイルNO
                            int setThumbnailNo = TryParseInt32(txtTHUMBNAIL_BULK_REGISTER_THUMBNAIL_NO.Text);

                            //ファイルを取得する検索条件反映
                            M_THUMBNAIL thumbnail = sqlConn
                                .SelectFetchToNewInstances<M_THUMBNAIL>(sqlWhere: $"{nameof(M_THUMBNAIL.TERM_ID)}={term.TERM_ID}" + $" AND {nameof(M_THUMBNAIL.THUMBNAIL_NO)}={setThumbnailNo}")
                                .FirstOrDefault() ?? new M_THUMBNAIL();

                            //サムネイル画像関係
                            thumbnail.THUMBNAIL_FILE_NAME_PATH = Path.GetFileNameWithoutExtension(txtTHUMBNAIL_BULK_FILE_NAME_PATH.Text);
                            // Every ticked terminal receives the same byte array read when the
                            // file was chosen.
                            thumbnail.THUMBNAIL_BIN = _imageBin;

                            // A zero number marks the freshly constructed record used when no row
                            // matched TERM_ID and number, so it is filled with both keys and
                            // inserted; a fetched row is updated in place.
                            if (thumbnail.THUMBNAIL_NO == 0)
                            {
                                //端末ID設定
                                thumbnail.TERM_ID = term.TERM_ID;

                                //サムネイルNO設定
                                thumbnail.THUMBNAIL_NO = setThumbnailNo;

                                //サムネイル画像追加
                                thumbnail.Insert(sqlConn, true);

                            }
                            else
                            {
                                //サムネイル画像上書き
                                thumbnail.Update(sqlConn);
                            }
                        }
                    }
                    // Reached only after every ticked row has been written; an exception in the
                    // loop skips the commit.
                    trans.Commit();
                });
            }
        }
        #endregion
        #endregion
    }
}
