/*
 * Edits the ten-key unlock codes of IxgDm7 terminals, one terminal at a time. _DataLoad reads the
 * terminals and unlock rows into "old" snapshots and cloned "edit" lists, adds a blank row for
 * each terminal and non-entrance room pair that has none, and records which contact outputs each
 * terminal uses for unlocking. The panel's tou combo fills the term combo, and Display binds that
 * terminal's rows to the grid and loads its digit count into the text box. The add and delete
 * dialogs work on copies and replace the edit list on OK. DoSave validates, diffs old against
 * edited lists inside one transaction, then reloads so the snapshots match the database again.
 */
namespace SupportTool.Ixg.Displays
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SQLite;
    using System.Linq;
    using System.Windows.Forms;
    using C1.Win.C1FlexGrid;
    using C1.Win.C1FlexGrid.Util;
    using DravoDex.Net.Application;
    using DravoDex.Net.System.Data.Common;
    using QuaviLin.Commons;
    using QuaviLin.Entities.Setting;
    using static QuaviLin.IxgConsts;
    using SupportTool.Commons;
    using SupportTool.ConfigFiles;
    using SupportTool.Controls;
    using SupportTool.Ixg.ConfigFiles;
    using SupportTool.Ixg.Controls;
    using SupportTool.Ixg.Dialogs;
    using SupportTool.Ixg.Models;
    using SupportTool.Sql;
    using SystemDataList = SupportTool.Ixg.ConfigFiles.SystemDataList;
    #endregion
    /// <summary>
    /// _dispTouId and _dispTermId stay null until a terminal has been displayed; the input check,
    /// the digit-count write-back and the dialog refreshes all test them first.
    /// </summary>
    public class ListTenKeyUnlock : IxgListBase
    {
        #region 列挙型
        /// <summary>
        /// Values are the panel's button indexes as passed to the ButtonClick handler, in the same
        /// order as the Button1 to Button3 labels set in _SelectPanelParamInit.
        /// </summary>
        private enum _ETouTermTypePartsButtonIndex
        {
            Display = 0,
            TenKeyUnlockAdd,
            TenKeyUnlockDelete,
        }

        /// <summary>
        /// TouNo matches the ComboBox1 label and TermNo matches ComboBox2; the values are the index
        /// argument of ComboBoxSelectedValueChanging and ComboBoxValueGet.
        /// </summary>
        private enum _ETouTermTypePartsComboBoxIndex
        {
            TouNo = 0,
            TermNo,
        }

        /// <summary>
        /// The panel has a single text box, so its index is 0.
        /// </summary>
        private enum _ETouTermTypePartsTextBoxIndex
        {
            UnlockDigitNum = 0,
        }

        /// <summary>
        /// Declaration order sets the column order, because _GridSetup passes Enum.GetNames to
        /// RowsColsSetup and the cast values are used as column indexes. Each name equals a
        /// ListItem property name, so reordering or renaming here changes both the layout and which
        /// property fills each column.
        /// </summary>
        private enum _EField
        {
            SG_TENKEY_UNLOCK_TOU_NO_CD,
            SG_TENKEY_UNLOCK_UNLOCK_ROOM_NO_CD,
            SG_TENKEY_UNLOCK_UNLOCK_ROOM_NM,
            SG_TENKEY_UNLOCK_UNLOCK_ELOCK_KEY_TEXT,
            SG_TENKEY_UNLOCK_CONTACT_OUTPUT_1,
            SG_TENKEY_UNLOCK_CONTACT_OUTPUT_2,
            SG_TENKEY_UNIT_UNLOCK_CONTACT_OUTPUT_1,
            SG_TENKEY_UNIT_UNLOCK_CONTACT_OUTPUT_2,
        }
        #endregion

        #region 定数
        /// <summary>
        /// Prefixes for the contact output columns: a key "1234" on a terminal using output 1 shows
        /// "A1234" in the touch panel column and "#11234" in the ten-key unit column.
        /// </summary>
        private const string _TOUCH_PANEL_PRINT_CONTACT1 = "A";

        private const string _TOUCH_PANEL_PRINT_CONTACT2 = "B";

        private const string _TENKEY_UNIT_PRINT_CONTACT1 = "#1";

        private const string _TENKEY_UNIT_PRINT_CONTACT2 = "#2";
        #endregion

        #region 変数
        /// <summary>
        /// The same string is the text box KeyName and the item key given to _errChk.CheckInputItem
        /// in _HasInputErr, so both refer to one input rule.
        /// </summary>
        private const string SG_TENKEY_UNLOCK_DIGIT_TENKEY_UNLOCK_DIGIT_NUM = "SG_TENKEY_UNLOCK_DIGIT_TENKEY_UNLOCK_DIGIT_NUM";

        /// <summary>編集前のM_TERM一覧</summary>
        private List<M_TERM> _oldTermList;

        /// <summary>編集前のT_UNLOCK_TENKEY一覧</summary>
        private List<T_UNLOCK_TENKEY> _oldUnlockTenkeyList;

        /// <summary>編集後のM_TERM一覧</summary>
        private List<M_TERM> _editTermList;

        /// <summary>編集後のT_UNLOCK_TENKEY一覧</summary>
        private List<EditUnlockTenkey> _editUnlockTenkeyList;

        /// <summary>解錠キー桁数TextBox</summary>
        private BaseTextBoxNoEdit _txtUnlockDigitNum;

        /// <summary>表示中のTOUNO</summary>
        private string _dispTouId;

        /// <summary>表示中のTERMNO</summary>
        private string _dispTermId;

        /// <summary>電気錠出力情報一覧</summary>
        private List<ElectricUnlockInfoDm7> _electricUnlockInfoList;
        #endregion

        #region プロパティ
        /// <summary>表示項目一覧</summary>
        public List<ListItem> DispItemList { get; private set; }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sqlConn">DBコネクション</param>
        public ListTenKeyUnlock(SQLiteConnection sqlConn)
        {
            // Any failure is logged and shown as an error message instead of thrown, so the
            // control is still created; EndUpdate in finally pairs with the BeginUpdate below.
            try
            {
                InitializeComponent();
                this.FontInit();
                // Fills the old and edit lists before the panel handlers are wired, since every
                // handler reads them.
                _DataLoad(sqlConn);
                _SelectPanelParamInit();
                gdBase.BeginUpdate();
                _GridSetup();
                // An empty delegate dictionary means no per-cell update callbacks are registered
                // for this grid.
                _GridSetupComplete(gdBase, DispItemList, new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate>(), null);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }
        #endregion

        #region データロード
        /// <summary>
        /// データ読込
        /// </summary>
        /// <param name="sqlConn">DBコネクション</param>
        private void _DataLoad(SQLiteConnection sqlConn)
        {
            // Only IxgDm7 terminals are loaded; every other list in this
            // screen is built from this set.
            _oldTermList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, string.Format("{0} IN ({1})", "TERM_KBN", (int)EDeviceKbn.IxgDm7)).ToList();
            // All unlock rows are read without a terminal filter, so rows for terminals outside
            // the loaded set are kept in the edit list as well.
            _oldUnlockTenkeyList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_UNLOCK_TENKEY>(sqlConn).ToList();

            // One entry per loaded terminal, so SetGridData can find the flags by TERM_ID.
            _electricUnlockInfoList = new List<ElectricUnlockInfoDm7>();
            foreach (var _ in _oldTermList)
            {
                // Starts as null and is filled through the ref argument for this terminal's
                // TERM_NO_CD.
                List<DBTerminalData> usageDataList = null;
                SSCommon.DBContactOuntputUsageRead(sqlConn, _.TERM_NO_CD, ref usageDataList);

                var outputData = new ElectricUnlockInfoDm7(_.TERM_ID);

                // Only the two usage keys below are examined and any other key is ignored; a flag
                // becomes true only when its value is the string "4", otherwise it keeps the false
                // set by the constructor.
                foreach (var usage in usageDataList)
                {
                    switch (usage.Keyname)
                    {
                        case "CU_CONTACT_OUTPUT_1_USAGE_VER3":
                            if (usage.Value.Equals("4"))
                            {
                                outputData.UNLOCK_OUTPUT_1 = true;
                            }

                            break;
                        case "CU_CONTACT_OUTPUT_2_USAGE_VER3":
                            if (usage.Value.Equals("4"))
                            {
                                outputData.UNLOCK_OUTPUT_2 = true;
                            }

                            break;
                    }
                }

                _electricUnlockInfoList.Add(outputData);
            }

            // The edit lists hold clones, so grid edits never reach the snapshots that
            // OldNewUpdate later compares against.
            _editTermList = _oldTermList.Select(x => x.Clone()).ToList();
            _editUnlockTenkeyList = new List<EditUnlockTenkey>();
            // Rows read from the database start with IsEdit false, so they are not colored as
            // edited.
            foreach (var unlockTenkey in _oldUnlockTenkeyList.Select(x => x.Clone()).ToList())
            {
                _editUnlockTenkeyList.Add(new EditUnlockTenkey(unlockTenkey));
            }

            // Adds a blank row for each missing terminal and room pair, skipping entrance rooms.
            // Example: 2 terminals, 3 non-entrance rooms and 1 stored row give 5 added rows, 6 in
            // total. Blank rows carry only TERM_ID and ROOM_ID; DoSave keeps only rows whose
            // cipher text is non-empty.
            foreach (var termDm7 in _editTermList)
            {
                foreach (var room in SystemDataList.RoomList.Where(x => x.ROOM_KBN != (int)ERoomKbn.Entrance).ToList())
                {
                    if (!_editUnlockTenkeyList.Any(x => x.UnlockTenkey.ROOM_ID == room.ROOM_ID && x.UnlockTenkey.TERM_ID == termDm7.TERM_ID))
                    {
                        var unlockTenkey = new T_UNLOCK_TENKEY
                        {
                            TERM_ID = termDm7.TERM_ID,
                            ROOM_ID = room.ROOM_ID,
                        };
                        _editUnlockTenkeyList.Add(new EditUnlockTenkey(unlockTenkey));
                    }
                }
            }
        }
        #endregion

        #region グリッド参照設定
        /// <summary>
        /// グリッド参照設定
        /// </summary>
        private void _GridSetup()
        {
            // Creates the columns from the _EField names in declaration order.
            gdBase.RowsColsSetup(Enum.GetNames(typeof(_EField)), 3);

            // The key text column is left-aligned.
            gdBase.Cols[(int)_EField.SG_TENKEY_UNLOCK_UNLOCK_ELOCK_KEY_TEXT].TextAlign = TextAlignEnum.LeftCenter;
            // 印刷列は項目名の色を変更する
            gdBase.Cols[(int)_EField.SG_TENKEY_UNLOCK_CONTACT_OUTPUT_1].StyleNew.BackColor = SSConst.m_TitleGridColor;
            gdBase.Cols[(int)_EField.SG_TENKEY_UNLOCK_CONTACT_OUTPUT_2].StyleNew.BackColor = SSConst.m_TitleGridColor;
            gdBase.Cols[(int)_EField.SG_TENKEY_UNIT_UNLOCK_CONTACT_OUTPUT_1].StyleNew.BackColor = SSConst.m_TitleGridColor;
            gdBase.Cols[(int)_EField.SG_TENKEY_UNIT_UNLOCK_CONTACT_OUTPUT_2].StyleNew.BackColor = SSConst.m_TitleGridColor;
        }
        #endregion

        #region パネル設定
        /// <summary>
        /// パネル設定
        /// </summary>
        private void _SelectPanelParamInit()
        {
            // A single parts object holds both combos, the digit text box and the three buttons;
            // the _ETouTermTypeParts enums give the indexes used for each.
            var parts = new IxgSelectPanelPartsTwoComboBoxOneTextBoxWithThreeActionButton();
            parts.LabelSet((int)IxgSelectPanelPartsTwoComboBoxOneTextBoxWithThreeActionButton.ELabelIndexTwoComboBoxOneTextBoxWithThreeActionButton.Group, SSConstLanguage.LanguageData.Get("PANEL_GRP_SETTING_TARGET_TERM_DISPLAY"));
            parts.LabelSet((int)IxgSelectPanelPartsTwoComboBoxOneTextBoxWithThreeActionButton.ELabelIndexTwoComboBoxOneTextBoxWithThreeActionButton.ComboBox1, SSConstLanguage.LanguageData.Get("PANEL_LBL_TOU_NO_NAME"));
            parts.LabelSet((int)IxgSelectPanelPartsTwoComboBoxOneTextBoxWithThreeActionButton.ELabelIndexTwoComboBoxOneTextBoxWithThreeActionButton.ComboBox2, SSConstLanguage.LanguageData.Get("PANEL_LBL_TERM_NO_NAME"));
            parts.LabelSet((int)IxgSelectPanelPartsTwoComboBoxOneTextBoxWithThreeActionButton.ELabelIndexTwoComboBoxOneTextBoxWithThreeActionButton.Button1, SSConstLanguage.LanguageData.Get("PANEL_BTN_DISPLAY"));
            parts.LabelSet((int)IxgSelectPanelPartsTwoComboBoxOneTextBoxWithThreeActionButton.ELabelIndexTwoComboBoxOneTextBoxWithThreeActionButton.TextBox1, SSConstLanguage.LanguageData.Get("PANEL_LBL_UNLOCK_DIGIT_NUM"));
            // 解錠キー桁数初期化
            _txtUnlockDigitNum = parts._textBoxList[(int)_ETouTermTypePartsTextBoxIndex.UnlockDigitNum];
            _txtUnlockDigitNum.KeyName = SG_TENKEY_UNLOCK_DIGIT_TENKEY_UNLOCK_DIGIT_NUM;
            // Stays disabled until _DisplayGridLoad enables it in constructor mode.
            _txtUnlockDigitNum.Enabled = false;
            _txtUnlockDigitNum.TextAlign = HorizontalAlignment.Right;
            parts.AddNumericStyleTextBox(0);
            // TextChanged sets the global edit flag, and Leave strips leading zeros, so "04"
            // becomes "4" and "00" becomes an empty string.
            _txtUnlockDigitNum.TextChanged += _UnlockKeyDigitNumTextBoxTextChanged;
            _txtUnlockDigitNum.Leave += _UnlockKeyDigitNumTextBoxLeave;
            parts.LabelSet((int)IxgSelectPanelPartsTwoComboBoxOneTextBoxWithThreeActionButton.ELabelIndexTwoComboBoxOneTextBoxWithThreeActionButton.Button2, SSConstLanguage.LanguageData.Get("PANEL_BTN_UNLOCK_KEY_ADD"));
            parts.LabelSet((int)IxgSelectPanelPartsTwoComboBoxOneTextBoxWithThreeActionButton.ELabelIndexTwoComboBoxOneTextBoxWithThreeActionButton.Button3, SSConstLanguage.LanguageData.Get("PANEL_BTN_UNLOCK_KEY_DEL"));
            // 各種データソースの登録
            parts.ComboBoxDataSourceSet((int)_ETouTermTypePartsComboBoxIndex.TouNo, SystemDataList.TouList.ToDictionary(x => x.TOU_ID.ToString(), x => x.FullText()));
            // The term combo starts empty and is filled only after a tou is chosen.
            parts.ComboBoxDataSourceSet((int)_ETouTermTypePartsComboBoxIndex.TermNo, new Dictionary<string, string>());

            // イベントの登録
            parts.ComboBoxSelectedValueChanging += _TouTermTypeFilter_OnComboBoxSelectedValueChanging;
            // One handler serves all three buttons and switches on the button index.
            parts.ButtonClick += _TouRoomTypeFilter_OnButtonClick;

            SelectPanelPartsList = new List<IxgSelectPanelPartsBase>() { parts };
        }
        #endregion

        #region _TouTermTypeFilter_OnComboBoxSelectedValueChanging
        /// <summary>
        /// 号機検索条件 号機選択変更ハンドラー
        /// </summary>
        private void _TouTermTypeFilter_OnComboBoxSelectedValueChanging(object sender, int index, ref bool cancel, string oldValue, string newValue)
        {
            // Only a change of the tou combo rebuilds anything; changing the term combo does
            // nothing until Display is pressed.
            var parts = (IxgSelectPanelPartsTwoComboBoxOneTextBoxWithThreeActionButton)sender;
            // 検索対象ルーム一覧を最新にする
            if (index == (int)_ETouTermTypePartsComboBoxIndex.TouNo)
            {
                // Wraps each loaded terminal in a TouRoomJoinInfo keyed by its ROOM_ID, so its tou
                // can be read through .Tou below. The choices come from _oldTermList, the snapshot
                // from the last load.
                var touRoomData = _oldTermList
                    .Aggregate(
                        new List<TouRoomJoinInfo<M_TERM>>(),
                        (list, x) =>
                        {
                            list.Add(new TouRoomJoinInfo<M_TERM>(x, x.ROOM_ID));
                            return list;
                        }).ToList();

                // Lists the terminals of the chosen tou, ordered by TERM_NO_CD as strings. Keys
                // are TERM_ID strings, which _DisplayGridLoad and SetGridData match; a terminal
                // with TERM_NO_CD "0101" and TERM_NM "Panel" shows as "0101/Panel".
                parts.ComboBoxDataSourceSet(
                    (int)_ETouTermTypePartsComboBoxIndex.TermNo,
                    touRoomData
                    .Where(x => x.Tou.TOU_ID.ToString() == newValue)
                    .OrderBy(x => x.Data.TERM_NO_CD)
                    .ToDictionary(x => x.Data.TERM_ID.ToString(), x => x.Data.TERM_NO_CD + "/" + x.Data.TERM_NM));
                // Relays out the panel after the term combo's data source has been replaced.
                parts.ReArrange();
            }
        }
        #endregion

        #region _TouRoomTypeFilter_OnButtonClick
        /// <summary>
        /// 号機ルーム検索条件 ボタンクリックハンドラー
        /// </summary>
        private void _TouRoomTypeFilter_OnButtonClick(object sender, int index)
        {
            // Both combo values are read on every click but are used only by Display.
            var parts = (IxgSelectPanelPartsTwoComboBoxOneTextBoxWithThreeActionButton)sender;
            var touId = parts.ComboBoxValueGet((int)_ETouTermTypePartsComboBoxIndex.TouNo);
            var termId = parts.ComboBoxValueGet((int)_ETouTermTypePartsComboBoxIndex.TermNo);
            var errMsg = string.Empty;

            switch (index)
            {
                case (int)_ETouTermTypePartsButtonIndex.Display:
                    {
                        // Validates the grid shown now before switching, so a bad key or digit
                        // count blocks loading another terminal; before the first display the
                        // check returns false.
                        if (_HasInputErr(ref errMsg))
                        {
                            SSCommon.MessageWarning(errMsg);
                            return;
                        }

                        _DisplayGridLoad(touId, termId);
                        break;
                    }

                case (int)_ETouTermTypePartsButtonIndex.TenKeyUnlockAdd:
                    {
                        // Both dialogs receive copies and change the screen's data only on OK.
                        _TenKeyUnlockAddDialogShow();
                        break;
                    }

                case (int)_ETouTermTypePartsButtonIndex.TenKeyUnlockDelete:
                    {
                        _TenKeyUnlockDeleteDialogShow();
                        break;
                    }
                default:
                    break;
            }
        }
        #endregion

        /// <summary>
        /// 表示グリッドデータ読込
        /// </summary>
        /// <param name="touId">TOU_ID</param>
        /// <param name="termId">TERM_ID</param>
        private void _DisplayGridLoad(string touId, string termId)
        {
            // Both a tou and a term must be chosen; otherwise a warning is shown and nothing
            // changes.
            if (string.IsNullOrEmpty(touId))
            {
                SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get("MSG_WAR_TOU_NO_NOT_SELECT"));
                return;
            }

            if (string.IsNullOrEmpty(termId))
            {
                SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get("MSG_WAR_TERM_NO_NOT_SELECT"));
                return;
            }

            // Writes the text box value back to the terminal shown so far before switching, since
            // the text box is about to be reused for the new terminal; DoSave does the same for
            // the terminal shown last.
            if (_dispTermId != null)
            {
                _editTermList.Find(x => x.TERM_ID.ToString() == _dispTermId).TENKEY_UNLOCK_DIGIT_NUM = Convert.ToInt32(_txtUnlockDigitNum.Text);
            }

            // The TextChanged handler is detached while the stored digit count is loaded, so
            // merely displaying a terminal does not set g_EditFlag.
            SetGridData(termId);
            _txtUnlockDigitNum.TextChanged -= _UnlockKeyDigitNumTextBoxTextChanged;
            _txtUnlockDigitNum.Text = _editTermList.Find(x => x.TERM_ID.ToString() == termId).TENKEY_UNLOCK_DIGIT_NUM.ToString();
            _txtUnlockDigitNum.TextChanged += _UnlockKeyDigitNumTextBoxTextChanged;

            // The warning is informational; the terminal still becomes the displayed one below.
            if (DispItemList.Count() == 0)
            {
                SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get("MSG_WAR_TENKEY_NOT_FOUND"));
            }

            // The digit count becomes editable only in the constructor mode. Nothing in this screen
            // disables it again.
            if (MainDataList.SupportData.OperationMode == SupportSoftData.EOperationMode.Constructor)
            {
                _txtUnlockDigitNum.Enabled = true;
            }

            // Recorded only after the checks above pass, so a rejected selection leaves the
            // previous terminal as the one written back and saved.
            _dispTouId = touId;
            _dispTermId = termId;
        }

        /// <summary>
        /// Gridにデータをセットする
        /// </summary>
        /// <param name="termId">TERM_ID</param>
        private void SetGridData(string termId)
        {
            // One flag set serves every row of this terminal.
            var electricUnlockInfo = _electricUnlockInfoList.Find(x => x.TERM_ID.ToString() == termId);
            // Sorts by tou number code, then by room number as an integer; room numbers that do
            // not parse go last through int.MaxValue. Example: "10", "2", "A1" sort as 2, 10, A1,
            // whereas string order would put "10" before "2".
            DispItemList = _editUnlockTenkeyList
                .Where(x => x.UnlockTenkey.TERM_ID.ToString() == termId)
                .Select(x => new ListItem(x, electricUnlockInfo))
                .OrderBy(x => x.SG_TENKEY_UNLOCK_TOU_NO_CD)
                .ThenBy(x => int.TryParse(x.SG_TENKEY_UNLOCK_UNLOCK_ROOM_NO_CD, out var value) ? value : int.MaxValue)
                .ToList();

            // Binding to the list makes grid edits of the key column go through ListItem's setter,
            // which updates the underlying row.
            gdBase.SetDataBinding(DispItemList, string.Empty, true);

            // Data rows start after the fixed and frozen rows, so subtracting this offset gives
            // the list index: with an offset of 3, grid row 3 is DispItemList[0].
            var gridFixedCellCount = gdBase.Rows.Fixed + gdBase.Rows.Frozen;
            for (int rowIndex = gridFixedCellCount; rowIndex < gdBase.Rows.Count; rowIndex++)
            {
                // 編集を行っていた場合は背景色を編集中の色に設定する
                if (DispItemList[rowIndex - gridFixedCellCount].EditUnlockTenkey.IsEdit)
                {
                    // Only the key text cell is colored; the other columns are read-only views of
                    // it.
                    gdBase.GetCellRange(rowIndex, (int)_EField.SG_TENKEY_UNLOCK_UNLOCK_ELOCK_KEY_TEXT).StyleNew.BackColor = SSConst.m_ColorEditing;
                }
            }
        }

        /// <summary>
        /// 解錠キー登録ダイアログ表示
        /// </summary>
        private void _TenKeyUnlockAddDialogShow()
        {
            // Deep copies of the terms and rows, keeping each IsEdit flag, so a cancelled dialog
            // leaves the screen's lists untouched.
            var editTermList = _editTermList.Select(x => x.Clone()).ToList();
            var unlockTenkeyList = _editUnlockTenkeyList
                .Select(x => new EditUnlockTenkey(x.UnlockTenkey.Clone(), x.IsEdit))
                .ToList();
            using var dialog = new TenKeyUnlockAddDialog(editTermList, unlockTenkeyList);
            _GuideHelpClose();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // On OK the dialog's rows replace the whole edit list, copied again; the term
                // copies given to the dialog are not read back.
                _editUnlockTenkeyList = dialog._unlockTenkeyList.Select(x => new EditUnlockTenkey(x.UnlockTenkey.Clone(), x.IsEdit)).ToList();
                // Set on OK whether or not the dialog actually changed anything.
                SSCommon.g_EditFlag = true;
                // The grid is refreshed only when a terminal is shown; the digit text box is not
                // reloaded.
                if (_dispTermId != null)
                {
                    SetGridData(_dispTermId);
                }
            }
        }

        /// <summary>
        /// 解錠キー削除ダイアログ表示
        /// </summary>
        private void _TenKeyUnlockDeleteDialogShow()
        {
            // The delete dialog receives only the unlock rows, copied with their IsEdit flags.
            var unlockTenkeyList = _editUnlockTenkeyList
                .Select(x => new EditUnlockTenkey(x.UnlockTenkey.Clone(), x.IsEdit))
                .ToList();

            using var dialog = new TenKeyUnlockDeleteDialog(unlockTenkeyList);
            _GuideHelpClose();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                _editUnlockTenkeyList = dialog._unlockTenkeyList.Select(x => new EditUnlockTenkey(x.UnlockTenkey.Clone(), x.IsEdit)).ToList();
                SSCommon.g_EditFlag = true;
                if (_dispTermId != null)
                {
                    SetGridData(_dispTermId);
                }
            }
        }

        #region テキストボックスイベントハンドル
        /// <summary>
        /// 解錠キー桁数TextChanged
        /// </summary>
        private void _UnlockKeyDigitNumTextBoxTextChanged(object sender, EventArgs e)
        {
            // Any change to the digit count, other than the reload in _DisplayGridLoad, marks the
            // whole screen as edited.
            SSCommon.g_EditFlag = true;
        }

        /// <summary>
        /// 解錠キー桁数Leave
        /// </summary>
        private void _UnlockKeyDigitNumTextBoxLeave(object sender, EventArgs e)
        {
            // Stripping zeros keeps the text equal to the length string compared in _HasInputErr,
            // where "04" would never match a key of 4 digits.
            var txt = (TextBox)sender;
            txt.Text = txt.Text.TrimStart('0');
        }
        #endregion

        /// <summary>
        /// データベース保存
        /// </summary>
        /// <param name="sqlConn">DBコネクション</param>
        /// <param name="errMsg">出力メッセージ</param>
        /// <returns>true:成功 false:失敗</returns>
        public override bool DoSave(SQLiteConnection sqlConn, ref string errMsg)
        {
            // Validation errors return false with errMsg set; exceptions are logged and rethrown
            // to the caller.
            try
            {
                if (_HasInputErr(ref errMsg))
                {
                    return false;
                }

                // Both updates and the commit run in one transaction: unlock rows first, then the
                // terminals with their digit counts.
                SQLCommon.Transaction(sqlConn, (_, trans) =>
                {
                    // DBに保存するT_UNLOCK_TENKEYリストを作成するため、暗証キーが入力されていないデータを省く
                    var unlockTenkeyList = _editUnlockTenkeyList
                        .Where(x => x.UnlockTenkey.ELOCK_KEY_CIPHER_TEXT.Length > 0)
                        .Select(x => x.UnlockTenkey).ToList();

                    // Compares the snapshot read at load time with the filtered edited rows, so
                    // blank rows never reach the database.
                    NorveviaDbEntityLight.OldNewUpdate(sqlConn, _oldUnlockTenkeyList, unlockTenkeyList);
                    // The digit count of the terminal on display is written back here because
                    // _DisplayGridLoad does this only when switching terminals.
                    if (_dispTermId != null)
                    {
                        _editTermList.Find(x => x.TERM_ID.ToString() == _dispTermId).TENKEY_UNLOCK_DIGIT_NUM = Convert.ToInt32(_txtUnlockDigitNum.Text);
                    }

                    NorveviaDbEntityLight.OldNewUpdate(sqlConn, _oldTermList, _editTermList);
                    trans.Commit();
                });

                // 再読込み
                _DataLoad(sqlConn);

                // _DataLoad has replaced the snapshots and rewrapped every row with IsEdit false,
                // so after clearing edit marks the rebuilt grid shows no edited-cell colors.
                gdBase.CellsEditClear();
                if (_dispTermId != null)
                {
                    SetGridData(_dispTermId);
                }

                return true;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                throw;
            }
        }
        #region _HasInputErr
        /// <summary>
        /// データベース保存前の入力値チェック
        /// </summary>
        private bool _HasInputErr(ref string errMsg)
        {
            // Collects errors across all cells instead of stopping at the first, so every bad cell
            // gets the error color; errMsg keeps the last message found.
            var isError = false;
            var gridFixedCellCount = gdBase.Rows.Fixed + gdBase.Rows.Frozen;

            var gridFixedCellColCount = gdBase.Cols.Fixed + gdBase.Cols.Frozen;
            // With no terminal displayed there is nothing to check, so Display's first press and a
            // save before any display both pass.
            if (_dispTouId == null || _dispTermId == null)
            {
                return false;
            }

            // The digit count is checked first and returns at once, since the key lengths below
            // are compared against it.
            var cnt = _errChk.CheckInputItem(SG_TENKEY_UNLOCK_DIGIT_TENKEY_UNLOCK_DIGIT_NUM, _txtUnlockDigitNum.Text, SSConstLanguage.LanguageData.Get("PANEL_LBL_UNLOCK_DIGIT_NUM"));
            if (cnt != null)
            {
                errMsg = cnt;
                return true;
            }

            // Scans every visible data cell, but only the key text column has a rule.
            for (int rowIndex = gridFixedCellCount; rowIndex < gdBase.Rows.Count; rowIndex++)
            {
                for (int colIndex = gridFixedCellColCount; colIndex < gdBase.Cols.Count; colIndex++)
                {
                    var column = gdBase.Cols[colIndex];
                    if (!column.Visible)
                    {
                        continue;
                    }

                    var cellStyle = gdBase.GetCellRange(rowIndex, colIndex).StyleNew;
                    var editKey = column.Name;
                    var cellText = gdBase.GetData(rowIndex, colIndex).TryParseString();
                    switch (column.Index)
                    {
                        case (int)_EField.SG_TENKEY_UNLOCK_UNLOCK_ELOCK_KEY_TEXT:
                            {
                                // If the column rule passes, a non-empty key must have exactly as
                                // many characters as the digit count: with "4" in the text box,
                                // key "123" has length "3" and is an error. The comparison is
                                // between strings; empty keys are allowed.
                                cnt = _CheckInputItemColumn(gdBase, editKey, cellText);
                                if (cnt != null)
                                {
                                    errMsg = cnt;
                                    isError = true;
                                    cellStyle.BackColor = SSConst.m_ColorErr;
                                }
                                else if (cellText.Length > 0)
                                {
                                    var length = cellText.Length;
                                    if (length.ToString() != _txtUnlockDigitNum.Text)
                                    {
                                        errMsg = SSConstLanguage.LanguageData.Get("MSG_WAR_TENKEY_UNLOCK_DIGIT_NUM_NOT_MATCH");
                                        isError = true;
                                        cellStyle.BackColor = SSConst.m_ColorErr;
                                    }
                                }

                                break;
                            }
                        default:
                            break;
                    }
                }
            }

            if (!isError)
            {
                return false;
            }

            // A generic list-update warning is used when errors were flagged without a message.
            if (string.IsNullOrEmpty(errMsg))
            {
                errMsg = MessageCommon.MsgWarListUpdate;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// リソースの解放
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合はtrue、破棄しない場合はfalse。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container; the grid is disposed through the base class with
            // the other controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ListTenKeyUnlock));
            this.gdBase = new IxgC1FlexGrid();
            ((ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // gdBase
            // 
            this.gdBase.AllowDragging = AllowDraggingEnum.None;
            this.gdBase.AllowEditFlagUpdate = true;
            this.gdBase.AllowFiltering = true;
            this.gdBase.AllowMerging = AllowMergingEnum.Custom;
            this.gdBase.AllowSorting = AllowSortingEnum.None;
            this.gdBase.AutoClipboard = true;
            this.gdBase.ClipboardCopyWithHide = false;
            this.gdBase.ClipboardCopyWithZeroWidth = true;
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:\"BackColor:AliceBlue;\";}\t";
            this.gdBase.Dock = DockStyle.Fill;
            this.gdBase.DrawMode = DrawModeEnum.OwnerDraw;
            this.gdBase.HelpEnabled = true;
            this.gdBase.KeyActionTab = KeyActionEnum.MoveAcrossOut;
            this.gdBase.Location = new System.Drawing.Point(0, 0);
            this.gdBase.Name = "gdBase";
            this.gdBase.NullEmptyString = ";";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = ScrollBars.Vertical;
            this.gdBase.ScrollOptions = ScrollFlags.AlwaysVisible;
            this.gdBase.Size = new System.Drawing.Size(300, 300);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 4;
            // 
            // ListTenKeyUnlock
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.gdBase);
            this.Name = "ListTenKeyUnlock";
            this.Text = "ListElectricKeySetting";
            ((ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>必要なデザイナー変数です。</summary>
        private IContainer components;

        /// <summary>一覧グリッド</summary>
        public IxgC1FlexGrid gdBase;

        #endregion

        /// <summary>
        /// A grid row over one EditUnlockTenkey: tou and room fields are fixed at construction, the
        /// key text is cached in plain form and written through to the row, and the four contact
        /// columns are derived from the key and the terminal's output flags.
        /// </summary>
        public class ListItem : ListItemBase
        {

            #region プロパティ
            /// <summary>号機番号コード</summary>
            public string SG_TENKEY_UNLOCK_TOU_NO_CD { get; }

            /// <summary>解錠ルームNO</summary>
            public string SG_TENKEY_UNLOCK_UNLOCK_ROOM_NO_CD { get; }

            /// <summary>解錠ルーム名</summary>
            public string SG_TENKEY_UNLOCK_UNLOCK_ROOM_NM { get; }

            /// <summary>電気錠鍵テキスト(暗証キー)</summary>
            public string SG_TENKEY_UNLOCK_UNLOCK_ELOCK_KEY_TEXT
            {
                get
                {
                    return _elockKeyText;
                }

                set
                {
                    // Marks the row edited only when the new text differs from the stored text
                    // after DecryptDPAPIUtil.Decrypt, so retyping the same key leaves IsEdit
                    // unchanged; the stored cipher text is replaced from DPAPIUtil.Encrypt(value)
                    // either way.
                    if (DecryptDPAPIUtil.Decrypt(EditUnlockTenkey.UnlockTenkey.ELOCK_KEY_CIPHER_TEXT) != value)
                    {
                        EditUnlockTenkey.IsEdit = true;
                    }

                    _elockKeyText = value;
                    EditUnlockTenkey.UnlockTenkey.ELOCK_KEY_CIPHER_TEXT = DPAPIUtil.Encrypt(value);
                }
            }

            /// <summary>接点出力1</summary>
            public string SG_TENKEY_UNLOCK_CONTACT_OUTPUT_1
            {
                get
                {
                    // Empty unless output 1 is used for unlocking and a key is set. Output 1
                    // drives both this column and the ten-key unit output 1 column, and likewise
                    // for output 2.
                    if (ElectricUnlockInfo.UNLOCK_OUTPUT_1 && !string.IsNullOrEmpty(_elockKeyText))
                    {
                        return _TOUCH_PANEL_PRINT_CONTACT1 + _elockKeyText;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }

            /// <summary>接点出力2</summary>
            public string SG_TENKEY_UNLOCK_CONTACT_OUTPUT_2
            {
                get
                {
                    if (ElectricUnlockInfo.UNLOCK_OUTPUT_2 && !string.IsNullOrEmpty(_elockKeyText))
                    {
                        return _TOUCH_PANEL_PRINT_CONTACT2 + _elockKeyText;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }

            /// <summary>テンキーユニット接点出力1</summary>
            public string SG_TENKEY_UNIT_UNLOCK_CONTACT_OUTPUT_1
            {
                get
                {
                    if (ElectricUnlockInfo.UNLOCK_OUTPUT_1 && !string.IsNullOrEmpty(_elockKeyText))
                    {
                        return _TENKEY_UNIT_PRINT_CONTACT1 + _elockKeyText;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }

            /// <summary>テンキーユニット接点出力2</summary>
            public string SG_TENKEY_UNIT_UNLOCK_CONTACT_OUTPUT_2
            {
                get
                {
                    if (ElectricUnlockInfo.UNLOCK_OUTPUT_2 && !string.IsNullOrEmpty(_elockKeyText))
                    {
                        return _TENKEY_UNIT_PRINT_CONTACT2 + _elockKeyText;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }

            /// <summary>テンキー解錠編集情報</summary>
            public EditUnlockTenkey EditUnlockTenkey { get; set; }

            /// <summary>電気錠出力情報</summary>
            public ElectricUnlockInfoDm7 ElectricUnlockInfo { get; }

            /// <summary>電気錠鍵テキスト(暗証キー)</summary>
            private string _elockKeyText { get; set; }
            #endregion

            #region コンストラクタ
            public ListItem(EditUnlockTenkey editUnlockTenkey, ElectricUnlockInfoDm7 electricUnlockInfo)
            {
                // Resolves the tou number, room number and room name from the row's ROOM_ID.
                var unlockTenkey = new TouRoomJoinInfo<T_UNLOCK_TENKEY>(editUnlockTenkey.UnlockTenkey, editUnlockTenkey.UnlockTenkey.ROOM_ID);
                EditUnlockTenkey = editUnlockTenkey;
                SG_TENKEY_UNLOCK_TOU_NO_CD = unlockTenkey.TOU_NO_CD;
                SG_TENKEY_UNLOCK_UNLOCK_ROOM_NO_CD = unlockTenkey.ROOM_NO_CD;
                SG_TENKEY_UNLOCK_UNLOCK_ROOM_NM = unlockTenkey.Room.ROOM_NM;
                // The stored cipher text is decrypted once here; later reads return the cached
                // text.
                _elockKeyText = DecryptDPAPIUtil.Decrypt(editUnlockTenkey.UnlockTenkey.ELOCK_KEY_CIPHER_TEXT);
                ElectricUnlockInfo = electricUnlockInfo;
            }
            #endregion
        }

        #region クラス
        /// <summary>
        /// Pairs a row with the flag that colors its key cell; every copy made for the dialogs
        /// carries the flag.
        /// </summary>
        public class EditUnlockTenkey
        {
            /// <summary>解錠テンキー</summary>
            public T_UNLOCK_TENKEY UnlockTenkey { get; set; }

            /// <summary>編集済みフラグ</summary>
            public bool IsEdit { get; set; }

            /// <summary>
            /// Defaults to not edited for rows loaded from the database and for the blank rows made
            /// by _DataLoad.
            /// </summary>
            public EditUnlockTenkey(T_UNLOCK_TENKEY unlockTenkey, bool isEdit = false)
            {
                UnlockTenkey = unlockTenkey;
                IsEdit = isEdit;
            }
        }

        /// <summary>
        /// 電気錠出力情報
        /// </summary>
        public class ElectricUnlockInfoDm7
        {
            /// <summary>端末ID</summary>
            public long TERM_ID { get; }

            /// <summary>解錠接点出力1使用</summary>
            public bool UNLOCK_OUTPUT_1 { get; set; }

            /// <summary>解錠接点出力2使用</summary>
            public bool UNLOCK_OUTPUT_2 { get; set; }

            /// <summary>
            /// Both flags start false; _DataLoad sets them from the terminal's contact output usage
            /// values.
            /// </summary>
            public ElectricUnlockInfoDm7(long termId)
            {
                TERM_ID = termId;
                UNLOCK_OUTPUT_1 = false;
                UNLOCK_OUTPUT_2 = false;
            }
        }
        #endregion
    }
}
