/*
 * Shows a dialog that copies one terminal's callee-list rows, and optionally its thumbnail
 * settings, onto a set of destination terminals. The constructor loads the terminals with TERM_KBN
 * 15 and fills the building combo. Choosing a building fills the source-terminal combo through
 * GetTermItem, and the select button stores the destination codes returned by
 * ManagementSelectDialog. Execute runs HasInputErr, asks for confirmation, then calls DoSave,
 * which runs the thumbnail copy and FullkeyDataCopy in one transaction. _sgTermList,
 * _copyDestinationTermList and the two check boxes are shared state read by validation and by the
 * save path.
 */
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Controls;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Sql;
using SupportTool.Ixg.Models;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SupportTool.Ixg.Dialogs
{

    /// <summary>
    ///  呼出先リストコピーダイアログを表すクラス。
    /// </summary>
    public class FullkeyCopy : SupportTool.Forms.DialogDisplay
    {

        #region フィールド

        /// <summary>
        /// [M_TERMリスト]
        /// </summary>
        private List<M_TERM> _sgTermList;

        /// <summary>
        /// 端末リスト
        /// </summary>
        List<ManagementSelectDialog.TerminalItem> _copyDestinationTermList = new List<ManagementSelectDialog.TerminalItem>();

        #endregion

        #region コントロール

        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private BorderLabel lblFULLKEY_COPY_LBL_DISPLAY_TITLE;
        private IxButton btnDlgCommonBtnCancel;
        private IxButton btnDLG_CMN_BTN_EXE;
        private GroupBox grpFULLKEY_COPY_LBL_FORMER_TERM;
        private Label lblFULLKEY_COPY_LBL_THUMBNAIL_ANNOTATION;
        /// <summary>
        /// Its keys are TERM_ID strings built by GetTermItem, read back with TryParseInt64 in
        /// DoSave and HasInputErr.
        /// </summary>
        private SupportTool.Controls.BaseComboBoxNoEdit cmbFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME;
        /// <summary>
        /// Its keys are TOU_ID strings plus a leading blank entry with key "0".
        /// </summary>
        private SupportTool.Controls.BaseComboBoxNoEdit cmbFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME;
        private Label lblFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME;
        private Label lblFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME;
        private GroupBox grpFULLKEY_COPY_LBL_COPY_ITEM;
        private GroupBox grpFULLKEY_COPY_LBL_DESTINATION_TERM;
        /// <summary>
        /// When checked, DISP_POS_NO is copied and source rooms missing on a destination are added;
        /// when unchecked, only rooms the destination already has are touched.
        /// </summary>
        private CheckBox chkFULLKEY_COPY_LBL_CALLEE_ROOM;
        /// <summary>
        /// When checked, DoSave runs ThumbnailDataCopy, and FullkeyDataCopy copies THUMBNAIL_NO and
        /// each destination's THUMBNAIL_USE_KBN.
        /// </summary>
        private CheckBox chkFULLKEY_COPY_LBL_THUMBNAIL;
        /// <summary>
        /// Shows only the selected or unselected state, never the terminal codes themselves.
        /// </summary>
        private SupportTool.Controls.BaseTextBoxNoEdit txtFULLKEY_COPY_LBL_DESTINATION_TERM_SELECT;
        /// <summary>
        /// Opens ManagementSelectDialog to choose destination terminals.
        /// </summary>
        private IxButton btnDlgCommonBtnSelect;

        #endregion

        #region コンストラクタ・デストラクタ

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public FullkeyCopy()
        {
            // 既定のフォームデザイナの初期化を行います。
            InitializeComponent();

            //データのロード
            DataLoad();

            //フォント設定とラベルの読込
            InitializeFontAndLabelText();

            // コンボボックスイベント
            cmbFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME.SelectionChangeCommitted += FormerTouNoChange;

            // ボタンイベント
            btnDlgCommonBtnSelect.Click += DestinationTermSelectBtnClick;
            // Handlers are attached only after DataLoad, so _sgTermList is already filled when any
            // of them reads it.
            btnDLG_CMN_BTN_EXE.Click += ExecutionBtnClick;
            btnDlgCommonBtnCancel.Click += CancelBtnClick;
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // Only components owned by the designer container are disposed here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base form is disposed whatever the disposing flag is.
            base.Dispose(disposing);
        }

        #endregion

        #region データのロード

        /// <summary>
        /// TERM情報をロードします。
        /// </summary>
        private void DataLoad()
        {
            // DBからロードした場合
            using (var cn = SQLCommon.ROpenDataBese())
            {
                // Only TERM_KBN 15 terminals are loaded. This list feeds the terminal combo, the
                // destination mapping and the duplicate check.
                _sgTermList = cn.SelectFetchToNewInstances<M_TERM>($"{nameof(M_TERM.TERM_KBN)} IN (15)");
            }
        }

        #endregion

        #region 画面初期化

        /// <summary>
        /// フォント設定とラベル名称を初期化します。
        /// </summary>
        private void InitializeFontAndLabelText()
        {
            // フォント
            this.FontInit();
            // ラベル名称
            this.InitializeControlsLabel();

            // フォームテキストの設定
            this.Text = $"{SSConstLanguage.LanguageData.CmnMainCaption} - [{SSConstLanguage.LanguageData.Get("FULLKEY_COPY_LBL_DISPLAY_TITLE")}]";

            // 備考
            this.txtFULLKEY_COPY_LBL_DESTINATION_TERM_SELECT.Text = SSConstLanguage.LanguageData.Get(nameof(SSConstLanguage.DLG_CMN_LBL_UNSELECTED));

            //<-- アイテムロード -->//
            var touItems = new Dictionary<string, string> { { "0", string.Empty } };
            // Dictionary.Add throws on a repeated key, so two buildings with the same TOU_ID, or a
            // TOU_ID of 0 next to the blank entry, would fail here.
            foreach (var tou in SupportTool.Ixg.ConfigFiles.SystemDataList.TouList)
            {
                // The key is TOU_ID as a string. The blank "0" entry parses to 0 in
                // FormerTouNoChange.
                touItems.Add(tou.TOU_ID.ToString(), tou.FullText());
            }
            // The blank entry lets the combo start with no building chosen.
            this.cmbFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME.SetItems(touItems);
        }

        #endregion

        #region コンボボックスイベント

        /// <summary>
        /// 変更前の棟番号が変更されたとき
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">このイベントに関連付けられているデータを含むオブジェクト</param>
        private void FormerTouNoChange(object sender, EventArgs e)
        {
            // Selecting the blank entry passes 0 to GetTermItem, which then keeps only terminals
            // whose joined building id is 0. The source-terminal combo is rebuilt on every
            // committed change.
            try
            {
                // アイテムロード
                this.cmbFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME.SetItems(GetTermItem(cmbFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME.SelectedValue.TryParseInt64()));
            }
            catch (Exception ex)
            {
                // Errors are logged and shown, and the dialog stays open.
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        // 棟に対応する部屋リストを取得する
        private Dictionary<string, string> GetTermItem(long touId)
        {
            // リストを取得
            return _sgTermList.Aggregate(new List<TouRoomJoinInfo<M_TERM>>(), (list, x) =>
            {
                // Each terminal's building is found through its ROOM_ID. ToDictionary throws on a
                // repeated TERM_ID. Example: TERM_NO_CD "0101" and TERM_NM "Lobby" are shown as
                // "0101/Lobby".
                list.Add(new TouRoomJoinInfo<M_TERM>(x, x.ROOM_ID));
                // Every terminal is wrapped first; the building filter runs afterwards on the
                // joined Tou of each wrapper.
                return list;
            }).Where(x => x.Tou.TOU_ID == touId)
              .OrderBy(x => x.Data.TERM_NO_CD)
              .ToDictionary(x => x.Data.TERM_ID.ToString(), x => x.Data.TERM_NO_CD + "/" + x.Data.TERM_NM);
        }

        #endregion

        #region ボタンイベント

        /// <summary>
        ///  コピー先の端末の選択ボタンをクリックした時の処理です。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">このイベントに関連付けられているデータを含むオブジェクト</param>
        private void DestinationTermSelectBtnClick(object sender, EventArgs e)
        {
            // Any exception from the selection dialog is logged and reported below without
            // changing the stored list.
            try
            {
                // A result other than OK leaves _copyDestinationTermList and the label as they
                // were; using disposes the dialog either way.
                using (var dlg = new ManagementSelectDialog(ManagementSelectTermType.FULLKEY_COPY, _copyDestinationTermList, null))
                {
                    // ヘルプダイアログが開いているかチェックして、開いていたらクローズする
                    if (SSCommon.frmHelp != null)
                    {
                        // The help window is closed before the modal selection dialog opens.
                        SSCommon.frmHelp.Close();
                    }

                    // ダイアログを開く
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // Only TERM_NO_CD is kept. This list is passed back to the selection
                        // dialog as the preselection on the next open.
                        _copyDestinationTermList = dlg.SelectItemList.Select(x => new ManagementSelectDialog.TerminalItem(x.Term.TERM_NO_CD)).ToList();

                        // The label reflects only whether the list is empty, since an OK with
                        // nothing selected clears it.
                        this.txtFULLKEY_COPY_LBL_DESTINATION_TERM_SELECT.Text = _copyDestinationTermList.Any() ?
                            SSConstLanguage.LanguageData.Get(nameof(SSConstLanguage.DLG_CMN_LBL_SELECTED)) : SSConstLanguage.LanguageData.Get(nameof(SSConstLanguage.DLG_CMN_LBL_UNSELECTED));
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged with the exception text, which is also shown to the user.
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        ///  キャンセルボタンをクリックした時の処理です。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">このイベントに関連付けられているデータを含むオブジェクト</param>
        private void CancelBtnClick(object sender, EventArgs e)
        {
            // Close is wrapped so a failure shows the cancel error text instead of the raw
            // exception message.
            try
            {
                //画面を閉じる
                this.Close();
            }
            catch (Exception ex)
            {
                // The raw exception goes only to the log.
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(SSConstLanguage.LanguageData.Get(nameof(SSConstLanguage.MSG_COM_ERR_CANCEL)));
            }
        }

        /// <summary>
        /// 実行ボタンをクリックした時の処理です。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">このイベントに関連付けられているデータを含むオブジェクト</param>
        private void ExecutionBtnClick(object sender, EventArgs e)
        {
            // Steps run in order: validate, confirm, save; an exception from DoSave skips the
            // completion message and lands in the catch below.
            try
            {
                // 検証
                if (this.HasInputErr(out var errMsg))
                {
                    // HasInputErr has already moved focus to the offending control before this
                    // warning.
                    SSCommon.MessageWarning(errMsg);
                    // Nothing is written to the database on a validation failure.
                    return;
                }

                // 登録確認
                if (SSCommon.MessageConfirm(SSConstLanguage.LanguageData.Get(nameof(SSConstLanguage.MSG_CONF_FULLKEY_COPY))) != DialogResult.OK)
                    return;

                // 登録・更新処理を実行する。
                this.DoSave();

                // This is reached only when DoSave threw nothing.
                SSCommon.MessageComplete(MessageCommon.MsgCompUpdate);
            }
            catch (Exception ex)
            {
                // The full exception is logged, while the user sees only the generic update-error
                // text.
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(MessageCommon.MsgErrUpdate);
            }
        }

        #endregion

        #region データ登録処理

        /// <summary>
        /// 登録処理
        /// </summary>
        private void DoSave()
        {
            // The write connection is disposed when the block ends, whether or not the transaction
            // committed.
            using (var sqlConn = SQLCommon.OpenDataBese(true))
            {
                // The source id is read before the transaction opens, and validation has already
                // required it to be set.
                var sourceTermId = cmbFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME.SelectedValue.TryParseInt64();

                // Commit is the last step, so an exception from either copy leaves the transaction
                // uncommitted.
                SQLCommon.Transaction(sqlConn, (_, trans) => {
                    // The selection dialog returns only TERM_NO_CD, so it is mapped back to
                    // TERM_ID here. Codes not in _sgTermList are dropped.
                    var destinationTermIdList = _sgTermList.Where(x => _copyDestinationTermList.Any(y => y.TERM_NO_CD == x.TERM_NO_CD))
                                                           .Select(x => x.TERM_ID)
                                                           .ToList();
                    // サムネイルデータ
                    if (chkFULLKEY_COPY_LBL_THUMBNAIL.Checked)
                    {
                        // This runs before FullkeyDataCopy, on the same connection inside the same
                        // transaction.
                        ThumbnailDataCommon.ThumbnailDataCopy(sqlConn, sourceTermId, destinationTermIdList);
                    }

                    // 呼出先リストデータ
                    FullkeyDataCopy(sqlConn, sourceTermId, destinationTermIdList);

                    trans.Commit();
                });
            }
        }

        /// <summary>
        /// Copies the source terminal's T_FULLKEY_CALL rows to each destination. Rows are matched
        /// by destination TERM_ID and ROOM_ID. The callee-room box decides whether rooms are
        /// replaced or only already-present rooms are touched.
        /// </summary>
        private void FullkeyDataCopy(SQLiteConnection sqlConn, long sourceTermId, IReadOnlyCollection<long> destinationTermIdList)
        {
            // Collects the new side of OldNewUpdate: one row per destination and qualifying source
            // room.
            var updateList = new List<T_FULLKEY_CALL>();
            // Both tables are read whole and filtered in memory.
            var sgTerminalList = sqlConn.SelectFetchToNewInstances<M_SG>();
            // These rows form the old side; matched rows are cloned before editing, so these
            // objects keep their loaded values.
            var fullkeyCallList = sqlConn.SelectFetchToNewInstances<T_FULLKEY_CALL>();

            // First throws if the source has no M_SG row. The exception is caught by
            // ExecutionBtnClick before Commit.
            int thumbnailuseKbn = sgTerminalList.First(x => x.TERM_ID == sourceTermId).THUMBNAIL_USE_KBN;

            // If the source has no rows, updateList stays empty, and the old side then keeps all
            // destination rows when rooms are checked and none when unchecked.
            var sourceFullkeyCallList = fullkeyCallList.Where(x => x.TERM_ID == sourceTermId).ToList();
            // Holds the current rows of every destination, used both for matching and as the old
            // side of the update.
            var existingFullkeyCallList = fullkeyCallList.Where(x => destinationTermIdList.Any(y => y == x.TERM_ID)).ToList();

            //変更先の各端末に対して
            foreach (var destinationTermId in destinationTermIdList)
            {
                // 変更元が存在するフルキーの呼出先を登録する
                foreach (var sourceFullkeyCall in sourceFullkeyCallList)
                {
                    //コピー設定が「呼出先の部屋」を変更する場合、元の設定が存在するなば変更する。
                    //コピー設定が「呼出先の部屋」を変更しない場合、変更先に元の部屋設定が存在するなば変更する。
                    if (chkFULLKEY_COPY_LBL_CALLEE_ROOM.Checked
                        || existingFullkeyCallList.Any(x => x.TERM_ID == destinationTermId
                                                        && x.ROOM_ID == sourceFullkeyCall.ROOM_ID))
                    {
                        // The existing row is cloned so existingFullkeyCallList keeps the old
                        // values as the old side of OldNewUpdate. If no row exists, a new one is
                        // made. Example with rooms unchecked and thumbnail checked: source rooms
                        // 10 and 20, destination rooms 20 and 30. Only room 20 gets the source
                        // THUMBNAIL_NO, and its DISP_POS_NO stays as it was.
                        var fullkeyCall = existingFullkeyCallList
                                         .FirstOrDefault(x => x.TERM_ID == destinationTermId
                                                           && x.ROOM_ID == sourceFullkeyCall.ROOM_ID)
                                         ?.Clone()
                                         ?? new T_FULLKEY_CALL { TERM_ID = destinationTermId, ROOM_ID = sourceFullkeyCall.ROOM_ID };
                        // Only a checked callee-room box overwrites the display position.
                        // Otherwise the cloned destination value is kept.
                        if (chkFULLKEY_COPY_LBL_CALLEE_ROOM.Checked)
                        {
                            // Rows created new get DISP_POS_NO from the source; with rooms
                            // unchecked no new rows are created, so this line is only skipped for
                            // clones.
                            fullkeyCall.DISP_POS_NO = sourceFullkeyCall.DISP_POS_NO;
                        }

                        // With thumbnails unchecked, a cloned row keeps the destination's
                        // THUMBNAIL_NO and a new row keeps the default value of T_FULLKEY_CALL.
                        if (chkFULLKEY_COPY_LBL_THUMBNAIL.Checked)
                        {
                            // Copied from the matching source room, one row at a time.
                            fullkeyCall.THUMBNAIL_NO = sourceFullkeyCall.THUMBNAIL_NO;
                        }

                        // Example with rooms checked: 2 destinations and 3 source rooms give 6
                        // rows here.
                        updateList.Add(fullkeyCall);
                    }
                }

                // サムネイル画像内包データの使用区分をコピー
                if (chkFULLKEY_COPY_LBL_THUMBNAIL.Checked)
                {
                    //コピー先の端末情報を更新
                    var tarminal = sgTerminalList.First(x => x.TERM_ID == destinationTermId);
                    // With thumbnails checked, each destination gets the source's
                    // THUMBNAIL_USE_KBN. First throws if a destination has no M_SG row.
                    tarminal.THUMBNAIL_USE_KBN = thumbnailuseKbn;
                    // Each destination's M_SG row is written immediately inside the loop, before
                    // the call rows are written by OldNewUpdate.
                    tarminal.Update(sqlConn);
                }
            }

            // With rooms unchecked, destination rows whose ROOM_ID matches no source room leave
            // the old list. Room 30 in the example is then on neither side of OldNewUpdate. With
            // rooms checked, such rows stay on the old side only.
            if (!chkFULLKEY_COPY_LBL_CALLEE_ROOM.Checked)
            {
                // 変更しない場合、新IDが旧IDに無い部屋は削除する。
                existingFullkeyCallList.RemoveAll(x => !sourceFullkeyCallList.Any(y => y.ROOM_ID == x.ROOM_ID));
            }

            // 更新
            sqlConn.OldNewUpdate(existingFullkeyCallList, updateList);
        }

        #endregion

        #region 入力チェック

        /// <summary>
        /// 入力値が正しいか確認します。
        /// </summary>
        /// <param name="errMsg">エラーメッセージ</param>
        /// <returns>検証結果。 エラーありの場合はtrue 無しはfalse。</returns>
        private bool HasInputErr(out string errMsg)
        {
            // Stays empty when false is returned.
            errMsg = string.Empty;

            // コピー元の端末が未入力
            if (string.IsNullOrEmpty(cmbFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME.SelectedValue.TryParseString()))
            {
                // Focus goes to the building combo, since the terminal combo is only filled after
                // a building is chosen.
                cmbFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME.Focus();
                // The checks run in order and the first failure returns; this message names the
                // source terminal field.
                errMsg = string.Format(SSConstLanguage.LanguageData.Get(nameof(SSConstLanguage.MSG_COM_ERR_INPUT)), SSConstLanguage.LanguageData.Get("FULLKEY_COPY_LBL_FORMER_TERM"));
                // True means an error; errMsg holds the text to show.
                return true;
            }

            // コピー先の端末が未入力
            if (!_copyDestinationTermList.Any())
            {
                // Focus moves to the select button, the only way to fill the destination list.
                btnDlgCommonBtnSelect.Focus();
                // The input-error template is filled with the destination field name.
                errMsg = string.Format(SSConstLanguage.LanguageData.Get(nameof(SSConstLanguage.MSG_COM_ERR_INPUT)), SSConstLanguage.LanguageData.Get("FULLKEY_COPY_LBL_DESTINATION_TERM"));
                // Reached when no destination has been chosen, or the last OK selection was empty.
                return true;
            }

            // 部屋もサムネイルも選択されていない場合
            if(!chkFULLKEY_COPY_LBL_CALLEE_ROOM.Checked && !chkFULLKEY_COPY_LBL_THUMBNAIL.Checked)
            {
                // At least one of the two copy items must be checked, or there would be nothing to
                // copy.
                chkFULLKEY_COPY_LBL_CALLEE_ROOM.Focus();
                // The template is filled with the copy-item group name.
                errMsg = string.Format(SSConstLanguage.LanguageData.Get(nameof(SSConstLanguage.MSG_COM_ERR_INPUT)), SSConstLanguage.LanguageData.Get("FULLKEY_COPY_LBL_COPY_ITEM"));
                // Returns before the duplicate check, which is the only one here that can throw.
                return true;
            }

            // コピー先の端末にコピー元の端末が存在する場合
            if (_copyDestinationTermList.Any(x => _sgTermList.First(y => y.TERM_NO_CD == x.TERM_NO_CD).TERM_ID == cmbFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME.SelectedValue.TryParseInt64()))
            {
                // First throws if a stored destination code is missing from _sgTermList; that
                // exception goes to the catch in ExecutionBtnClick.
                btnDlgCommonBtnSelect.Focus();
                // This message is used as is, without a format argument.
                errMsg = SSConstLanguage.LanguageData.Get(nameof(SSConstLanguage.MSG_ERR_FULLKEY_DUPLICATE_COPY_SUBJECT_TERM));
                // Rejects copying a terminal onto itself, which would make the source also a
                // destination.
                return true;
            }

            // 入力チェックに引っかからなかった場合は「false」を返す
            return false;
        }
        #endregion

        #region フォームデザイナ

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FullkeyCopy));
            this.lblFULLKEY_COPY_LBL_DISPLAY_TITLE = new BorderLabel();
            this.btnDlgCommonBtnCancel = new IxButton();
            this.btnDLG_CMN_BTN_EXE = new IxButton();
            this.grpFULLKEY_COPY_LBL_FORMER_TERM = new GroupBox();
            this.cmbFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.cmbFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME = new SupportTool.Controls.BaseComboBoxNoEdit();
            this.lblFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME = new Label();
            this.lblFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME = new Label();
            this.lblFULLKEY_COPY_LBL_THUMBNAIL_ANNOTATION = new Label();
            this.grpFULLKEY_COPY_LBL_COPY_ITEM = new GroupBox();
            this.chkFULLKEY_COPY_LBL_THUMBNAIL = new CheckBox();
            this.chkFULLKEY_COPY_LBL_CALLEE_ROOM = new CheckBox();
            this.grpFULLKEY_COPY_LBL_DESTINATION_TERM = new GroupBox();
            this.txtFULLKEY_COPY_LBL_DESTINATION_TERM_SELECT = new SupportTool.Controls.BaseTextBoxNoEdit();
            this.btnDlgCommonBtnSelect = new IxButton();
            this.grpFULLKEY_COPY_LBL_FORMER_TERM.SuspendLayout();
            this.grpFULLKEY_COPY_LBL_COPY_ITEM.SuspendLayout();
            this.grpFULLKEY_COPY_LBL_DESTINATION_TERM.SuspendLayout();
            this.SuspendLayout();
            //
            // lblFULLKEY_COPY_LBL_DISPLAY_TITLE
            //
            this.lblFULLKEY_COPY_LBL_DISPLAY_TITLE.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblFULLKEY_COPY_LBL_DISPLAY_TITLE.BorderThickness = 2F;
            this.lblFULLKEY_COPY_LBL_DISPLAY_TITLE.Font = new Font("MS UI Gothic", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblFULLKEY_COPY_LBL_DISPLAY_TITLE.Location = new Point(17, 17);
            this.lblFULLKEY_COPY_LBL_DISPLAY_TITLE.Name = "lblFULLKEY_COPY_LBL_DISPLAY_TITLE";
            this.lblFULLKEY_COPY_LBL_DISPLAY_TITLE.Size = new Size(442, 44);
            this.lblFULLKEY_COPY_LBL_DISPLAY_TITLE.TabIndex = 0;
            this.lblFULLKEY_COPY_LBL_DISPLAY_TITLE.Text = "呼出先リストのコピー";
            this.lblFULLKEY_COPY_LBL_DISPLAY_TITLE.TextAlign = ContentAlignment.MiddleCenter;
            //
            // btnDlgCommonBtnCancel
            //
            this.btnDlgCommonBtnCancel.BackColor = Color.Transparent;
            this.btnDlgCommonBtnCancel.Location = new Point(361, 447);
            this.btnDlgCommonBtnCancel.Name = "btnDlgCommonBtnCancel";
            this.btnDlgCommonBtnCancel.Size = new Size(98, 35);
            this.btnDlgCommonBtnCancel.TabIndex = 6;
            this.btnDlgCommonBtnCancel.Text = "キャンセル";
            this.btnDlgCommonBtnCancel.UseVisualStyleBackColor = true;
            //
            // btnDLG_CMN_BTN_EXE
            //
            this.btnDLG_CMN_BTN_EXE.BackColor = Color.Transparent;
            this.btnDLG_CMN_BTN_EXE.Location = new Point(240, 447);
            this.btnDLG_CMN_BTN_EXE.Name = "btnDLG_CMN_BTN_EXE";
            this.btnDLG_CMN_BTN_EXE.Size = new Size(115, 35);
            this.btnDLG_CMN_BTN_EXE.TabIndex = 5;
            this.btnDLG_CMN_BTN_EXE.Text = "実行";
            this.btnDLG_CMN_BTN_EXE.UseVisualStyleBackColor = true;
            //
            // grpFULLKEY_COPY_LBL_FORMER_TERM
            //
            this.grpFULLKEY_COPY_LBL_FORMER_TERM.Controls.Add(this.cmbFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME);
            this.grpFULLKEY_COPY_LBL_FORMER_TERM.Controls.Add(this.cmbFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME);
            this.grpFULLKEY_COPY_LBL_FORMER_TERM.Controls.Add(this.lblFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME);
            this.grpFULLKEY_COPY_LBL_FORMER_TERM.Controls.Add(this.lblFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME);
            this.grpFULLKEY_COPY_LBL_FORMER_TERM.Location = new Point(21, 116);
            this.grpFULLKEY_COPY_LBL_FORMER_TERM.Name = "grpFULLKEY_COPY_LBL_FORMER_TERM";
            this.grpFULLKEY_COPY_LBL_FORMER_TERM.Size = new Size(438, 130);
            this.grpFULLKEY_COPY_LBL_FORMER_TERM.TabIndex = 2;
            this.grpFULLKEY_COPY_LBL_FORMER_TERM.TabStop = false;
            this.grpFULLKEY_COPY_LBL_FORMER_TERM.Text = "コピー元の端末";
            //
            // cmbFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME
            //
            this.cmbFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME.BackColor = Color.White;
            this.cmbFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME.FormattingEnabled = true;
            this.cmbFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME.KeyName = "";
            this.cmbFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME.Location = new Point(19, 98);
            this.cmbFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME.Name = "cmbFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME";
            this.cmbFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME.Size = new Size(315, 24);
            this.cmbFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME.TabIndex = 3;
            //
            // cmbFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME
            //
            this.cmbFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME.BackColor = Color.White;
            this.cmbFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME.FormattingEnabled = true;
            this.cmbFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME.KeyName = "";
            this.cmbFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME.Location = new Point(19, 47);
            this.cmbFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME.Name = "cmbFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME";
            this.cmbFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME.Size = new Size(315, 24);
            this.cmbFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME.TabIndex = 1;
            //
            // lblFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME
            //
            this.lblFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME.AutoSize = true;
            this.lblFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME.Location = new Point(17, 80);
            this.lblFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME.Name = "lblFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME";
            this.lblFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME.Size = new Size(108, 15);
            this.lblFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME.TabIndex = 2;
            this.lblFULLKEY_COPY_LBL_FORMER_TERM_NO_NAME.Text = "端末番号/端末名称";
            //
            // lblFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME
            //
            this.lblFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME.AutoSize = true;
            this.lblFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME.Location = new Point(16, 27);
            this.lblFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME.Name = "lblFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME";
            this.lblFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME.Size = new Size(84, 15);
            this.lblFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME.TabIndex = 0;
            this.lblFULLKEY_COPY_LBL_FORMER_TOU_NO_NAME.Text = "棟番号/棟名称";
            //
            // lblFULLKEY_COPY_LBL_THUMBNAIL_ANNOTATION
            //
            this.lblFULLKEY_COPY_LBL_THUMBNAIL_ANNOTATION.Location = new Point(18, 77);
            this.lblFULLKEY_COPY_LBL_THUMBNAIL_ANNOTATION.Name = "lblFULLKEY_COPY_LBL_THUMBNAIL_ANNOTATION";
            this.lblFULLKEY_COPY_LBL_THUMBNAIL_ANNOTATION.Size = new Size(441, 34);
            this.lblFULLKEY_COPY_LBL_THUMBNAIL_ANNOTATION.TabIndex = 1;
            this.lblFULLKEY_COPY_LBL_THUMBNAIL_ANNOTATION.Text = "サムネイル画像をコピーする場合は、[サムネイル画像設定]-[画像]もコピーされます。";
            //
            // grpFULLKEY_COPY_LBL_COPY_ITEM
            //
            this.grpFULLKEY_COPY_LBL_COPY_ITEM.Controls.Add(this.chkFULLKEY_COPY_LBL_THUMBNAIL);
            this.grpFULLKEY_COPY_LBL_COPY_ITEM.Controls.Add(this.chkFULLKEY_COPY_LBL_CALLEE_ROOM);
            this.grpFULLKEY_COPY_LBL_COPY_ITEM.Location = new Point(21, 262);
            this.grpFULLKEY_COPY_LBL_COPY_ITEM.Name = "grpFULLKEY_COPY_LBL_COPY_ITEM";
            this.grpFULLKEY_COPY_LBL_COPY_ITEM.Size = new Size(438, 93);
            this.grpFULLKEY_COPY_LBL_COPY_ITEM.TabIndex = 3;
            this.grpFULLKEY_COPY_LBL_COPY_ITEM.TabStop = false;
            this.grpFULLKEY_COPY_LBL_COPY_ITEM.Text = "コピーする項目を選択してください。";
            //
            // chkFULLKEY_COPY_LBL_THUMBNAIL
            //
            this.chkFULLKEY_COPY_LBL_THUMBNAIL.AutoSize = true;
            this.chkFULLKEY_COPY_LBL_THUMBNAIL.BackColor = Color.Transparent;
            this.chkFULLKEY_COPY_LBL_THUMBNAIL.Location = new Point(19, 61);
            this.chkFULLKEY_COPY_LBL_THUMBNAIL.Name = "chkFULLKEY_COPY_LBL_THUMBNAIL";
            this.chkFULLKEY_COPY_LBL_THUMBNAIL.Size = new Size(202, 19);
            this.chkFULLKEY_COPY_LBL_THUMBNAIL.TabIndex = 1;
            this.chkFULLKEY_COPY_LBL_THUMBNAIL.Text = "サムネイル画像表示・サムネイル画像";
            this.chkFULLKEY_COPY_LBL_THUMBNAIL.UseVisualStyleBackColor = false;
            //
            // chkFULLKEY_COPY_LBL_CALLEE_ROOM
            //
            this.chkFULLKEY_COPY_LBL_CALLEE_ROOM.AutoSize = true;
            this.chkFULLKEY_COPY_LBL_CALLEE_ROOM.BackColor = Color.Transparent;
            this.chkFULLKEY_COPY_LBL_CALLEE_ROOM.Location = new Point(19, 28);
            this.chkFULLKEY_COPY_LBL_CALLEE_ROOM.Name = "chkFULLKEY_COPY_LBL_CALLEE_ROOM";
            this.chkFULLKEY_COPY_LBL_CALLEE_ROOM.Size = new Size(133, 19);
            this.chkFULLKEY_COPY_LBL_CALLEE_ROOM.TabIndex = 0;
            this.chkFULLKEY_COPY_LBL_CALLEE_ROOM.Text = "呼出先の部屋／エリア";
            this.chkFULLKEY_COPY_LBL_CALLEE_ROOM.UseVisualStyleBackColor = false;
            //
            // grpFULLKEY_COPY_LBL_DESTINATION_TERM
            //
            this.grpFULLKEY_COPY_LBL_DESTINATION_TERM.Controls.Add(this.txtFULLKEY_COPY_LBL_DESTINATION_TERM_SELECT);
            this.grpFULLKEY_COPY_LBL_DESTINATION_TERM.Controls.Add(this.btnDlgCommonBtnSelect);
            this.grpFULLKEY_COPY_LBL_DESTINATION_TERM.Location = new Point(21, 370);
            this.grpFULLKEY_COPY_LBL_DESTINATION_TERM.Name = "grpFULLKEY_COPY_LBL_DESTINATION_TERM";
            this.grpFULLKEY_COPY_LBL_DESTINATION_TERM.Size = new Size(438, 69);
            this.grpFULLKEY_COPY_LBL_DESTINATION_TERM.TabIndex = 4;
            this.grpFULLKEY_COPY_LBL_DESTINATION_TERM.TabStop = false;
            this.grpFULLKEY_COPY_LBL_DESTINATION_TERM.Text = "コピー先の端末";
            //
            // txtFULLKEY_COPY_LBL_DESTINATION_TERM_SELECT
            //
            this.txtFULLKEY_COPY_LBL_DESTINATION_TERM_SELECT.InputMask = "";
            this.txtFULLKEY_COPY_LBL_DESTINATION_TERM_SELECT.KeyName = "FULLKEY_COPY_LBL_DESTINATION_TERM_SELECT";
            this.txtFULLKEY_COPY_LBL_DESTINATION_TERM_SELECT.Language = null;
            this.txtFULLKEY_COPY_LBL_DESTINATION_TERM_SELECT.Location = new Point(125, 30);
            this.txtFULLKEY_COPY_LBL_DESTINATION_TERM_SELECT.Name = "txtFULLKEY_COPY_LBL_DESTINATION_TERM_SELECT";
            this.txtFULLKEY_COPY_LBL_DESTINATION_TERM_SELECT.ReadOnly = true;
            this.txtFULLKEY_COPY_LBL_DESTINATION_TERM_SELECT.Size = new Size(125, 23);
            this.txtFULLKEY_COPY_LBL_DESTINATION_TERM_SELECT.TabIndex = 1;
            //
            // btnDlgCommonBtnSelect
            //
            this.btnDlgCommonBtnSelect.BackColor = Color.Transparent;
            this.btnDlgCommonBtnSelect.Location = new Point(11, 29);
            this.btnDlgCommonBtnSelect.Name = "btnDlgCommonBtnSelect";
            this.btnDlgCommonBtnSelect.Size = new Size(114, 25);
            this.btnDlgCommonBtnSelect.TabIndex = 0;
            this.btnDlgCommonBtnSelect.Text = "選択";
            this.btnDlgCommonBtnSelect.UseVisualStyleBackColor = true;
            //
            // FullkeyCopy
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.LightYellow;
            this.ClientSize = new Size(475, 494);
            this.Controls.Add(this.grpFULLKEY_COPY_LBL_DESTINATION_TERM);
            this.Controls.Add(this.grpFULLKEY_COPY_LBL_COPY_ITEM);
            this.Controls.Add(this.lblFULLKEY_COPY_LBL_THUMBNAIL_ANNOTATION);
            this.Controls.Add(this.grpFULLKEY_COPY_LBL_FORMER_TERM);
            this.Controls.Add(this.btnDLG_CMN_BTN_EXE);
            this.Controls.Add(this.btnDlgCommonBtnCancel);
            this.Controls.Add(this.lblFULLKEY_COPY_LBL_DISPLAY_TITLE);
            this.Font = new Font("Meiryo UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FullkeyCopy";
            this.Text = "FullkeyCopy";
            this.grpFULLKEY_COPY_LBL_FORMER_TERM.ResumeLayout(false);
            this.grpFULLKEY_COPY_LBL_FORMER_TERM.PerformLayout();
            this.grpFULLKEY_COPY_LBL_COPY_ITEM.ResumeLayout(false);
            this.grpFULLKEY_COPY_LBL_COPY_ITEM.PerformLayout();
            this.grpFULLKEY_COPY_LBL_DESTINATION_TERM.ResumeLayout(false);
            this.grpFULLKEY_COPY_LBL_DESTINATION_TERM.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
