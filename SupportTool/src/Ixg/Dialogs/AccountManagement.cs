/*
 * Shows the accounts kept in the support-software settings in a grid, with edit and delete button
 * columns, and keeps that grid in step with a list of account items. The constructor loads the
 * list and fills the grid one row per item in list order, so a data row's index minus the fixed
 * rows is its index in the list. The click handler relies on that mapping: edit opens the account
 * setting dialog and refreshes the ID cell, and delete blanks the account in the settings, writes
 * the file and removes both the list item and the row. Adding an account clears all data rows and
 * rebuilds them from a fresh load.
 */
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using QuaviLin.Controls;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using static SupportTool.ConfigFiles.SupportSoftData;
using SupportTool.Forms;
using SupportTool.Ixg.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SupportTool.Ixg.Dialogs {
    /// <summary>
    /// アカウント管理ダイアログ
    /// </summary>
    public partial class AccountManagement : DialogDisplay {

        #region 定数

        /// <summary>
        /// Minimum number of accounts that must remain for each account type; deleting is refused
        /// when the clicked account's type has this many or fewer.
        /// </summary>
        private const int NEED_ACCOUNT_COUNT = 1;

        #endregion

        #region メンバフィールド

        // 全アカウント
        List<AccountItem> _allAccountList = new List<AccountItem>();

        #endregion

        #region 列挙型

        /// <summary>
        /// Column positions: the click handler compares the clicked column with ACCOUNT_EDI (2) and
        /// ACCOUNT_DELETE (3), so the button columns must end up at those indices.
        /// </summary>
        private enum _EField {
            ACCOUNT_TYPE,
            ACCOUNT_ID,
            ACCOUNT_EDI,
            ACCOUNT_DELETE,
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AccountManagement() {
            // Any failure while building the dialog is logged and reported as a file load error
            // instead of being thrown to the caller.
            try {
                InitializeComponent();
                InitializeFontAndLabelText();

                // The list must be loaded before the grid is filled, because the rows are created
                // from it.
                this._DataLoad();

                // 表示項目設定
                this.gdBase.BeginUpdate();
                // Columns and button editors are created before the rows are added, and the click
                // handler is attached only once the grid is filled.
                this._GridSetup(this.gdBase);
                this._GridDataSetup();
                this.gdBase.SetupComplete();
                this.gdBase.ButtonCellClick += _Grid_OnButtonCellClick;

                // イベント登録
                this.btnACCOUNT_ADD_BTN.Click += _OnAccountAddButtonClick;
                this.btnDlgCommonBtnClose.Click += _OnCloseButtonClick;
            }
            catch (Exception ex) {
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(MessageCommon.MsgErrFileLoadFaile);
            }
            finally {
                // Runs even when setup fails, so the grid's update state is ended.
                this.gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// フォントとラベルの初期化
        /// </summary>
        private void InitializeFontAndLabelText() {
            this.FontInit();
            this.InitializeControlsLabel();

            // Window title is the main caption followed by the dialog title in brackets, for
            // example "Caption - [Title]".
            Text = SSConstLanguage.LanguageData.CmnMainCaption + " - [" + SSConstLanguage.LanguageData.Get("ACCOUNT_MANAGEMENT_LBL_DISPLAY_TITLE") + "]";
        }
        #endregion


        #region private method

        /// <summary>
        /// 初期データ読み込み
        /// </summary>
        private void _DataLoad() {
            // アカウント一覧データ保持
            // 設定ファイルに登録したすべてのアカウント 取得（空のデータ除く。）
            this._allAccountList
                = (from x in MainDataList.SupportData.GetAdminAccountList where !string.IsNullOrEmpty(x.ACCOUNT_ID) select x).ToList();
            // Admin accounts come first and user accounts follow; this order fixes the row order
            // in the grid. Entries with an empty ID are skipped in both lists.
            this._allAccountList.AddRange(from x in MainDataList.SupportData.GetUserAccountList where !string.IsNullOrEmpty(x.ACCOUNT_ID) select x);
            // ※ガイド一元の時のみ、メーカーIDを使用して良いのでチェックを行う
            if (MainDataList.SupportData.LoginValbetoIdPass) {
                // These accounts are added only when LoginValbetoIdPass is set, and without the
                // empty ID filter used above.
                this._allAccountList.AddRange(MainDataList.SupportData.GetValbetoAccountList);
            }
        }

        /// <summary>
        /// 行列数セットアップ
        /// グリッドセットアップ
        /// 
        /// 管理者のアカウント一覧の作成
        /// </summary>
        /// <param name="grid">アカウント一覧グリッド</param>
        private void _GridSetup(IxgC1FlexGrid grid) {
            // Only the first two field names, ACCOUNT_TYPE and ACCOUNT_ID, become data columns
            // here; the two button columns are inserted below.
            this.gdBase.RowsColsSetup(Enum.GetNames(typeof(_EField)).Take(2), 2);

            // コンボボックスの選択肢一覧作成
            // 【アカウント種別】のアカウント一覧
            grid.ColumnDataMapSet(grid.Cols[_EField.ACCOUNT_TYPE.ToString()], ComboBoxItems.Get("CMB_ACCOUNT_TYPE_KBN").ToDictionary(x => int.Parse(x.Key), y => y.Value), false);

            // 列追加（編集ボタン）
            Column colInsEdit = this.gdBase.Cols.Insert(this.gdBase.Cols.Count - 1);
            // Button columns are not editable, sortable or filterable, so clicks act only as
            // buttons.
            colInsEdit.AllowEditing = false;
            colInsEdit.AllowSorting = false;
            // フィルタなし
            colInsEdit.AllowFiltering = AllowFiltering.None;
            // Edit button label comes from the language data.
            colInsEdit.Editor = new GridButton {
                Text = SSConstLanguage.LanguageData.Get("DLG_CMN_BTN_EDIT")
            };
            // 列追加（削除ボタン）
            Column colDelEdit = this.gdBase.Cols.Insert(this.gdBase.Cols.Count - 1);
            colDelEdit.AllowEditing = false;
            colDelEdit.AllowSorting = false;
            // フィルタなし
            colDelEdit.AllowFiltering = AllowFiltering.None;
            colDelEdit.Editor = new GridButton {
                Text = SSConstLanguage.LanguageData.DlgCommonBtnDelete
            };
        }

        /// <summary>
        /// グリッド初期表示設定
        /// </summary>
        private void _GridDataSetup() {

            // One row is appended per list item, keeping grid row order the same as list order.
            foreach (var item in this._allAccountList) {

                var row = this.gdBase.Rows.Add();

                // The type is stored as its value; the data map built from CMB_ACCOUNT_TYPE_KBN,
                // with keys parsed to int, turns it into display text.
                row[(int)_EField.ACCOUNT_TYPE] = item.ACCOUNT_TYPE;
                row[(int)_EField.ACCOUNT_ID] = item.ACCOUNT_ID;

                // 権限セット：操作者と一覧内の名前が同じわつ種別も同じ。
                // or  特権ユーザの場合、非活性
                if ((item.ACCOUNT_ID == MainDataList.SupportData.LoginId
                    && item.ACCOUNT_TYPE == MainDataList.SupportData.OperationMode)
                    || item.ACCOUNT_TYPE == EOperationMode.Privilege
                ) {
                    // 変更不可
                    this.gdBase.GetCellRange(row.Index, (int)_EField.ACCOUNT_DELETE).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }
                else {
                    // Accounts that are not the signed-in account of the same type and are not
                    // Privilege accounts get the editable color on their delete cell.
                    this.gdBase.GetCellRange(row.Index, this.gdBase.Cols[(int)_EField.ACCOUNT_DELETE].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                }
            }
        }

        #endregion

        #region eventProcessing

        /// <summary>
        /// グリッドクリック
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント</param>
        private void _Grid_OnButtonCellClick(object sender, RowColEventArgs e) {
            try {
                // 選択行
                int rowIndex = e.Row - this.gdBase.Rows.Fixed;
                // Example: if there is one fixed row, clicking grid row 3 selects list item 2.
                AccountItem item = this._allAccountList[rowIndex];

                // Clicks on any other column fall through the switch and do nothing.
                switch (e.Col) {
                    case (int)_EField.ACCOUNT_EDI:    // 編集(専門者用パスワード編集 +コンボボックスチェンジ値反映)
                        using (var dlg = new AccountSetting(item)) {
                            if (dlg.ShowDialog(this) == DialogResult.OK) {
                                // After the dialog saves, the list is reloaded and only the ID
                                // cell of the clicked row is rewritten from the same list index.
                                this._DataLoad();
                                this.gdBase.SetData(e.Row, (int)_EField.ACCOUNT_ID, this._allAccountList[rowIndex].ACCOUNT_ID);
                            }
                        }
                        break;
                    case (int)_EField.ACCOUNT_DELETE: // 削除
                        // 削除前の人数チェック
                        if (this._allAccountList.Count(x => x.ACCOUNT_TYPE == item.ACCOUNT_TYPE) <= NEED_ACCOUNT_COUNT) {
                            // Example: with one user account left the count is 1, which is not
                            // above the minimum, so a warning is shown and nothing is deleted.
                            SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get("MSG_ERR_NOT_ACCOUNT_DELETE"));
                            break;
                        }
                        if (SSCommon.MessageConfirm(SSConstLanguage.LanguageData.Get("MSG_CONF_ACCOUNT_DELETE")) != DialogResult.OK) {
                            break;
                        }
                        // 画面->キー参照->空文字

                        MainDataList.SupportData.SetAccountInfo(item.KEY_NAME, string.Empty, string.Empty);
                        // If writing the settings file does not return OK, the account's ID and
                        // password are put back in memory so it matches the file; on success the
                        // list item and grid row are removed together to keep their indices
                        // aligned.
                        if (SSCommon.WriteSupportSoftSettingFile() != DialogResult.OK) {
                            MainDataList.SupportData.SetAccountInfo(item.KEY_NAME, item.ACCOUNT_ID, item.ACCOUNT_PASS);
                            break;
                        }

                        // リストから削除
                        this._allAccountList.RemoveAt(rowIndex);
                        // 行を削除
                        this.gdBase.Rows.Remove(e.Row);
                        break;
                }

            }
            catch (Exception ex) {
                // Errors from the dialogs or the settings write are logged and their message is
                // shown to the user.
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// ×ボタンクリック
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント</param>
        private void _OnCloseButtonClick(object sender, EventArgs e) {

            // Closing is wrapped so a failure is logged and reported as a cancel error.
            try {
                // 画面を閉じる
                this.Close();
            }
            catch (Exception ex) {
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_CANCEL"));
            }
        }

        /// <summary>
        /// 【追加】ボタンクリック
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント</param>
        private void _OnAccountAddButtonClick(object sender, EventArgs e) {
            try {
                // Passing null opens the setting dialog to create a new account.
                using (var dlg = new AccountSetting(null)) {
                    // 設定ファイル書込が行われたら、リスト作り
                    if (dlg.ShowDialog(this) == DialogResult.OK) {
                        // Removes as many rows as the old list holds, starting after the fixed
                        // rows, before the list is reloaded, then refills the grid from the new
                        // list.
                        try {
                            // 登録されているアカウント削除
                            this.gdBase.Rows.RemoveRange(this.gdBase.Rows.Fixed, this._allAccountList.Count);
                            // 全てのアカウント一覧
                            this._DataLoad();
                            this.gdBase.BeginUpdate();
                            this._GridDataSetup();
                        }
                        finally {
                            // Ends the grid update even if reloading or refilling throws.
                            this.gdBase.EndUpdate();
                        }
                    }
                }
            }
            catch (Exception ex) {
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(ex.Message);
            }
        }

        #endregion
    }
}
