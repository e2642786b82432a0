/*
 * Edits the site-wide unlock card settings: one card format row (M_CARD_FORMAT_BASE, with an
 * encrypted facility code) and M_CARD_BASE rows holding up to ten card numbers per room or per
 * numbered group. The constructor loads both tables into the _old snapshot fields, builds a grid
 * with ten card-number columns, fills one row per room and ten group rows, and shows the format in
 * the select panel. The panel's registration button copies the snapshot onto the selected
 * terminals' M_SG and T_CARD rows, and its read button copies one terminal's settings back. DoSave
 * validates the panel and grid and writes the edited rows in a transaction. After read and save
 * the snapshots are refetched and the screen redrawn, because the snapshots feed every
 * OldNewUpdate call.
 */
using DravoDex.Net.System.Data.Common;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Dialogs;
using SupportTool.Ixg.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace SupportTool.Ixg.Displays
{
    /// <summary>
    /// Screen hosted by a SupportTool.Displays.Parent form; DoSave overrides the base save hook and
    /// returns false with errMsg set when validation fails, leaving the database untouched.
    /// </summary>
    public class ListUnlockCardBulkSetting : IxgListBase, Forms.ICautionList
    {
        #region 変数初期化

        /// <summary>各データグリッド列定義</summary>
        private enum EField
        {
            /// <summary>
            /// Values are also used as raw grid column indexes. SG_UNLOCK_CARD_BULK_NO (4) is only
            /// a template: CreateCardNoCol replaces it with ten columns, so the ten card-number
            /// columns must be looked up by name through GetColName, not by this value.
            /// </summary>
            SG_UNLOCK_CARD_BULK_TOU_NO = 0,
            SG_UNLOCK_CARD_BULK_ROOM_NO = 1,
            SG_UNLOCK_CARD_BULK_ID = 2,
            SG_UNLOCK_CARD_BULK_USER_NM = 3,
            SG_UNLOCK_CARD_BULK_NO = 4,
        }

        /// <summary>
        /// 表示順最小値
        /// </summary>
        private const int _DISP_NO_MIN_INDEX = 1;

        /// <summary>
        /// 読込み時の カードフォーマット情報
        /// </summary>
        private QuaviLin.Entities.Setting.M_CARD_FORMAT_BASE _oldCardFormatBase;

        /// <summary>
        /// 読込み時の 一括登録解錠カード種別情報
        /// </summary>
        private List<QuaviLin.Entities.Setting.M_CARD_BASE> _oldCardBulkList;

        #endregion

        /// <summary>
        /// Combo index 0 is the card format, text box 0 the facility code, and button indexes 0 and
        /// 1 are card registration and card read (see SelectPanel_OnButtonClick).
        /// </summary>
        private IxgSelectPanelPartsUnlockCardBulkSetting _selectPanel = new IxgSelectPanelPartsUnlockCardBulkSetting();

        /// <summary>
        /// Order matters: DataLoad fills the snapshots that GridDataSetup and SelectPanelDataSetup
        /// read, and SelectPanelParamInit loads the combo items before SelectPanelDataSetup selects
        /// one.
        /// </summary>
        public ListUnlockCardBulkSetting(System.Data.SQLite.SQLiteConnection sqlConn)
        {
            // Any exception is logged and shown but not rethrown, so the screen can still open
            // partly filled. The finally block ends the grid update that was started before the
            // grid was built.
            try
            {
                InitializeComponent();
                Ixg.Controls.ControlExtensions.FontInit(this);

                this.Text = SupportTool.Commons.SSConstLanguage.LanguageData.Get("SG_UNLOCK_CARD_BULK_TITLE")
                        + "] - ["
                        + SupportTool.Commons.SSConstLanguage.LanguageData.SysLblSysName
                        + SupportTool.ConfigFiles.MainDataList.SystemData.SystemName;

                // @@@ DB内容を取得
                DataLoad(sqlConn);

                // 入力タブ
                SelectPanelParamInit();

                // @@@ FlexGrid処理開始
                gdBase.BeginUpdate();

                // グリッド設定
                GridSetup();

                // グリッド表示
                GridDataSetup();

                // 以下はスクリーンオープン時のみ実行
                _GridSetupComplete(gdBase, null, new Dictionary<int, Ixg.Controls.IxgC1FlexGrid.CellUpdateDelegate>(), null);

                // 注意リストの設定
                _CautionListSet(
                    new[]
                    {
                        SupportTool.Commons.SSConstLanguage.LanguageData.Get("SG_LBL_UNLOCK_CARD_FORMAT_ANNOTATION") + System.Environment.NewLine
                        , SupportTool.Commons.SSConstLanguage.LanguageData.Get("SG_LBL_UNLOCK_CARD_FACILITY_CD_ANNOTATION"),
                    });

                // SG情報
                SelectPanelDataSetup();
            }
            catch (Exception ex)
            {
                DravoDex.Net.Application.AppCommon.Logger.Error(ex, ex.Message);
                SupportTool.Commons.SSCommon.MessageError(ex.Message);
            }
            finally
            {
                // FlexGrid処理終了
                gdBase.EndUpdate();
            }
        }

        // ====================================================================================================
        // ==============================     Event      ==============================
        // ====================================================================================================
        #region Event

        #endregion Event

        // ====================================================================================================
        // ====================================================================================================
        // 以下の順番を変えないでください
        #region プライベートメソッド

        /// <summary>
        /// データベース内のパラメータ情報を取得
        /// </summary>
        /// <param name="sqlConn">DB接続</param>
        private void DataLoad(System.Data.SQLite.SQLiteConnection sqlConn)
        {
            // Only the first row of the format table is used.
            this._oldCardFormatBase = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<QuaviLin.Entities.Setting.M_CARD_FORMAT_BASE>(sqlConn).FirstOrDefault()
                    ?? new QuaviLin.Entities.Setting.M_CARD_FORMAT_BASE();

            // An empty list is valid; the grid then shows blank card numbers and an ID of 0 on
            // every row.
            this._oldCardBulkList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<QuaviLin.Entities.Setting.M_CARD_BASE>(sqlConn);
        }

        /// <summary>
        /// グリッド初期化処理
        /// </summary>
        private void GridSetup()
        {
            // 列と行の初期化
            Ixg.Controls.IxgC1FlexGridExtensions.RowsColsSetup(gdBase, Enum.GetNames(typeof(EField)), (int)EField.SG_UNLOCK_CARD_BULK_ID);

            // 「一括登録解錠カード番号」列の作成
            CreateCardNoCol();
        }

        /// <summary>
        /// 一括登録解錠カード番号
        /// </summary>
        private void CreateCardNoCol()
        {
            // Inserts at 5..14, each new column just after the previous one and after the template
            // at 4. Removing the template afterwards shifts them to 4..13, e.g.
            // SG_UNLOCK_CARD_BULK_NO_1 ends at index 4.
            for (int i = 1; i <= 10; i++)
            {
                C1.Win.C1FlexGrid.Column col = gdBase.Cols.Insert((int)EField.SG_UNLOCK_CARD_BULK_NO + i);
                // Initialised from the template's settings under the template name, then renamed
                // by ChangeColName to SG_UNLOCK_CARD_BULK_NO_1 … _10, the same names GetColName
                // builds for lookups.
                SupportTool.Controls.IxC1FlexGridExtensions.IxColumnInit(gdBase, col, EField.SG_UNLOCK_CARD_BULK_NO.ToString(), false);
                ChangeColName(col, i);
                // Rows 3 and 4 are header cells (the grid has five fixed rows), so the range
                // number is appended to the header text to tell the ten columns apart.
                col[3] += i.ToString();
                col[4] += i.ToString();

                // InputStyle is shared configuration keyed by column name. Each numbered column
                // reuses the template's style, and the ContainsKey check keeps a second screen
                // opening from adding the same key twice. If the template key is missing,
                // TryGetValue leaves the default value, and that is what gets stored.
                if (!SupportTool.ConfigFiles.MainDataList.InputStyle.ContainsKey(col.Name))
                {
                    SupportTool.ConfigFiles.MainDataList.InputStyle.TryGetValue(Enum.GetName(typeof(EField), (int)EField.SG_UNLOCK_CARD_BULK_NO), out var inputStyle);
                    SupportTool.ConfigFiles.MainDataList.InputStyle.Add(col.Name, inputStyle);
                }
            }

            // Removed only after all ten copies have been initialised from it.
            gdBase.Cols.Remove((int)EField.SG_UNLOCK_CARD_BULK_NO);
        }

        /// <summary>
        /// グリッドにデータ設定
        /// </summary>
        private void GridDataSetup()
        {
            // Room rows come first, one per room in RoomList, followed by ten group rows. DoSave
            // tells the two kinds apart by whether the row's building and room numbers match a
            // room.
            foreach (var room in ConfigFiles.SystemDataList.RoomList)
            {
                C1.Win.C1FlexGrid.Row gridRow = gdBase.Rows.Add();
                // The ID column is filled by CardDataSetup; the name cell is shaded as a title.
                gridRow[(int)EField.SG_UNLOCK_CARD_BULK_TOU_NO] = ConfigFiles.SystemDataList.TouDic[room.TOU_ID].TOU_NO_CD;
                gridRow[(int)EField.SG_UNLOCK_CARD_BULK_ROOM_NO] = room.ROOM_NO_CD;
                gridRow[(int)EField.SG_UNLOCK_CARD_BULK_USER_NM] = room.ROOM_NM;

                // タイトル列の色変更
                gdBase.GetCellRange(gridRow.Index, (int)EField.SG_UNLOCK_CARD_BULK_USER_NM).StyleNew.BackColor = SupportTool.Commons.SSConst.m_TitleGridColor;

                // A room's entry is found by CARD_BASE_ROOM_ID. Without one, an empty entity gives
                // ID 0 and blank card numbers.
                var cardBulkRoom = this._oldCardBulkList.FirstOrDefault(x => x.CARD_BASE_ROOM_ID == room.ROOM_ID) // 室の一括登録解錠カード情報を取得(なければnull)
                        ?? new QuaviLin.Entities.Setting.M_CARD_BASE();

                // カード番号データを設定
                CardDataSetup(gridRow, cardBulkRoom);
            }

            // Group numbers are 1 to 10. The room-number cell holds the default group name. DoSave
            // strips the DEFAULT_CARD_GROUP_NAME text from this cell and parses the remainder as
            // the group number, so the two must stay consistent.
            for (int i = 1; i <= 10; i++)
            {
                C1.Win.C1FlexGrid.Row gridRow = gdBase.Rows.Add();

                var defaultCardGroupName = UnlockCardCommon.GetDefaultCardGroupName(i.ToString());
                gridRow[(int)EField.SG_UNLOCK_CARD_BULK_ROOM_NO] = defaultCardGroupName;

                // Without a stored entry for group i, the default name is used as the group name.
                var cardBulkGroup = this._oldCardBulkList.FirstOrDefault(x => x.CARD_BASE_GROUP_NO == i) // グループの一括登録解錠カード情報を取得(なければnull)
                                ?? new QuaviLin.Entities.Setting.M_CARD_BASE { CARD_BASE_GROUP_NM = defaultCardGroupName };

                // For group rows the name column holds the group name that the user edits and
                // DoSave stores in CARD_BASE_GROUP_NM.
                gridRow[(int)EField.SG_UNLOCK_CARD_BULK_USER_NM] = cardBulkGroup.CARD_BASE_GROUP_NM;

                // カード番号データを設定
                CardDataSetup(gridRow, cardBulkGroup);
            }
        }

        /// <summary>
        /// カード番号データを設定
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="cardBulk">解錠カード番号(表示対象)</param>
        private void CardDataSetup(C1.Win.C1FlexGrid.Row row, QuaviLin.Entities.Setting.M_CARD_BASE cardBulk)
        {
            // Carries the DB key so DoSave can match an edited row to its loaded M_CARD_BASE; 0
            // marks a row with no stored entry.
            row[(int)EField.SG_UNLOCK_CARD_BULK_ID] = cardBulk.CARD_BASE_ID;

            // The i-th card number of the entity (property prefix CARD_BASE_NO) is written to the
            // column named SG_UNLOCK_CARD_BULK_NO_i.
            for (int i = 1; i <= 10; i++)
            {
                row[GetColName((int)EField.SG_UNLOCK_CARD_BULK_NO, i)] = UnlockCardCommon.GetPlainCardNo(cardBulk, "CARD_BASE_NO", i);
            }
        }

        #endregion プライベートメソッド

        // ====================================================================================================

        #region ISpaceSelectPanel

        private void SelectPanelParamInit()
        {
            // The Leave handler normalises the facility code whenever text box 0 loses focus.
            _selectPanel.ComboBoxDataSourceSet(0, SupportTool.ConfigFiles.ComboBoxItems.Get("CMB_UNLOCK_CARD_FORMAT").ToDictionary(x => x.Key, y => y.Value));
            _selectPanel._textBoxList[0].Leave += ConversionFacilityCdToNum;

            // Handlers are attached here, before SelectPanelDataSetup assigns the loaded values.
            _selectPanel.ComboBoxSelectedValueChanging += SelectPanel_OnComboBoxSelectedValueChanging;
            _selectPanel.ButtonClick += SelectPanel_OnButtonClick;

            SelectPanelPartsList = new List<IxgSelectPanelPartsBase>()
            {
                _selectPanel,
            };
        }

        /// <summary>
        /// Pushes the snapshot's format and decrypted facility code into the panel. It runs again
        /// after registration, read and save so the panel matches the refreshed data.
        /// </summary>
        private void SelectPanelDataSetup()
        {
            _selectPanel.ComboBoxValueSet(0, _oldCardFormatBase.BASE_UNLCOK_CARD_FORMAT_KBN.ToString());
            _selectPanel._textBoxList[0].Text = Models.DecryptDPAPIUtil.Decrypt(_oldCardFormatBase.BASE_UNLOCK_CARD_FACILITY_CD_CIPHER_TEXT);
        }

        /// <summary>
        /// [ComboBox] SelectedValueChanging
        /// </summary>
        private void SelectPanel_OnComboBoxSelectedValueChanging(object sender, int index, ref bool cancel, string oldValue, string newValue)
        {
            // Errors, including int.Parse of a non-numeric value, are logged and shown instead of
            // being propagated to the panel.
            try
            {
                var panel = (Ixg.Controls.IxgSelectPanelPartsUnlockCardBulkSetting)sender;

                // Index 0 is the format combo. The TAKO format disables the facility code box. The
                // global edit flag is set only when the new value differs from the loaded format
                // and is never cleared here.
                if (index == 0)
                {
                    int intVal = int.Parse(newValue);
                    panel._textBoxList[0].Enabled = intVal != (int)UnlockCardCommon.EUnlockCardFormat.TAKO;

                    if (!SupportTool.Commons.SSCommon.g_EditFlag && this._oldCardFormatBase.BASE_UNLCOK_CARD_FORMAT_KBN != intVal)
                    {
                        SupportTool.Commons.SSCommon.g_EditFlag = true;
                    }
                }
            }
            catch (Exception ex)
            {
                DravoDex.Net.Application.AppCommon.Logger.Error(ex, ex.Message);
                SupportTool.Commons.SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// [Button] Click
        /// </summary>
        private void SelectPanel_OnButtonClick(object sender, int index)
        {
            // Each click opens its own connection, and the finally block closes it even when the
            // dialog code throws.
            System.Data.SQLite.SQLiteConnection sqlConn = null;
            try
            {
                // DBオープン
                sqlConn = Sql.SQLCommon.ROpenDataBese();

                // Only indexes 0 and 1 do anything; any other index just opens and closes the
                // connection.
                switch (index)
                {
                    case 0: // カード登録
                        {
                            CardRegistrationDialogShow(sqlConn);
                            break;
                        }
                    case 1:// カードリード
                        {
                            CardReadDialogShow(sqlConn);
                            break;
                        }
                } // switch end
            }
            catch (Exception ex)
            {
                DravoDex.Net.Application.AppCommon.Logger.Error(ex, ex.Message);
                SupportTool.Commons.SSCommon.MessageError(ex.Message);
            }
            finally
            {
                // DBクローズ
                Sql.SQLCommon.CloseDataBese(ref sqlConn);
            }
        }

        /// <summary>
        /// 施設カード番号を、数値に変換する
        /// </summary>
        private void ConversionFacilityCdToNum(object sender, EventArgs e)
        {
            try
            {
                // Keeps only text that parses as an int, e.g. "007" becomes "7", while "12a" or a
                // value beyond the int range becomes empty. The edit flag is set when the result
                // differs from the decrypted stored code.
                var textBox = _selectPanel._textBoxList[0];
                textBox.Text = int.TryParse(textBox.Text, out var intFacilityCardNum) ? intFacilityCardNum.ToString() : string.Empty;

                if (!SupportTool.Commons.SSCommon.g_EditFlag && Models.DecryptDPAPIUtil.Decrypt(this._oldCardFormatBase.BASE_UNLOCK_CARD_FACILITY_CD_CIPHER_TEXT) != textBox.Text)
                {
                    SupportTool.Commons.SSCommon.g_EditFlag = true;
                }
            }
            catch (Exception exception)
            {
                DravoDex.Net.Application.AppCommon.Logger.Error(exception, exception.Message);
                SupportTool.Commons.SSCommon.MessageError(exception.Message);
            }
        }
        #endregion

        // ====================================================================================================
        #region ボタンクリック処理

        /// <summary>
        /// カード登録 ボタン クリック処理
        /// 選択した子機に一括登録解錠カード情報を登録
        /// </summary>
        /// <param name="sqlConn">DB接続</param>
        private void CardRegistrationDialogShow(System.Data.SQLite.SQLiteConnection sqlConn)
        {
            // Registration works from the _old snapshots, not from unsaved screen edits. A Cancel
            // from the parent's IsFinishSave aborts before any dialog is shown.
            if(((SupportTool.Displays.Parent)this.ParentForm).IsFinishSave(sqlConn) == DialogResult.Cancel)
            {
                return;
            }

            // The dialog starts with an empty terminal list; help guides are closed before it
            // appears modally.
            using (var dialog = new ManagementSelectDialog(ManagementSelectTermType.UNLOCK_CARD_REGISTRATION, new List<ManagementSelectDialog.TerminalItem>()))
            {
                _GuideHelpClose();
                // On any result other than OK, nothing is written, but the panel and grid are
                // still redrawn below.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // An empty selection returns at once and also skips the redraw.
                    if (!dialog.SelectItemList.Any())
                    {
                        return;
                    }

                    // 子機リスト
                    var oldSgList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<QuaviLin.Entities.Setting.M_SG>(sqlConn, "TERM_ID IN (" + string.Join(", ", dialog.SelectItemList.Select(x => x.Term.TERM_ID)) + ")").ToList();
                    // カードリスト
                    var oldCardList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<QuaviLin.Entities.Setting.T_CARD>(sqlConn, "TERM_ID IN (" + string.Join(", ", dialog.SelectItemList.Select(x => x.Term.TERM_ID)) + ")").ToList();

                    // アップデート用リスト
                    var updSgList = oldSgList.Select(x =>
                    {
                        // Every selected terminal gets the snapshot's format and facility cipher
                        // text as is; the cipher text is copied, not re-encrypted.
                        var upd = x.Clone();
                        upd.UNLOCK_CARD_FORMAT_KBN = _oldCardFormatBase.BASE_UNLCOK_CARD_FORMAT_KBN;
                        upd.UNLOCK_CARD_FACILITY_CD_CIPHER_TEXT = _oldCardFormatBase.BASE_UNLOCK_CARD_FACILITY_CD_CIPHER_TEXT;
                        return upd;
                    }).ToList();

                    // インサートxp用リスト
                    var newCardList = oldCardList.Select(x =>
                    {
                        // Each existing card row of the selected terminals is cloned and matched
                        // to a bulk entry by both room ID and group number. Without a match, the
                        // group name defaults and the card numbers are copied from an empty
                        // entity.
                        var newCard = x.Clone();

                        var cardBulk = this._oldCardBulkList.FirstOrDefault(y => y.CARD_BASE_ROOM_ID == newCard.CARD_ROOM_ID && y.CARD_BASE_GROUP_NO == newCard.CARD_GROUP_NO) // オクリドで登録済みの場所の一括登録解錠カード情報を取得(なければnull)
                                ?? new QuaviLin.Entities.Setting.M_CARD_BASE { CARD_BASE_GROUP_NM = UnlockCardCommon.GetDefaultCardGroupName(newCard.CARD_GROUP_NO.ToString()) };

                        // Only group cards take the bulk group name; room cards keep their own.
                        if (!UnlockCardCommon.IsCardRoom(newCard))
                        {
                            newCard.CARD_GROUP_NM = cardBulk.CARD_BASE_GROUP_NM;
                        }

                        UnlockCardCommon.CopyCardNo(newCard, cardBulk, "CARD_NO", "CARD_BASE_NO");

                        return newCard;
                    }).ToList();

                    // For each terminal, only bulk entries with no existing card row on that
                    // terminal (same room ID and group number) are added. Example: if terminal 7
                    // already has a card for room 12, the bulk entry for room 12 updated that row
                    // above and is not added again.
                    foreach (var sg in dialog.SelectItemList.Select(x => x.Term))
                    {
                        // 該当子機が既に登録済みの場所の一括カード情報を以外をnew本格登録リストに意することで、重複を防ぐように
                        var regCardBulkList = this._oldCardBulkList
                                                .Where(x => !oldCardList.Any(y => y.TERM_ID == sg.TERM_ID && x.CARD_BASE_ROOM_ID == y.CARD_ROOM_ID && x.CARD_BASE_GROUP_NO == y.CARD_GROUP_NO) // インサートするものが登録済みでは無いこと
                                                            ).ToList();

                        // isVer3 is true only when the terminal's CU_CONTACT_OUTPUT_1_USAGE_VER3
                        // setting equals "4"; a missing key gives false.
                        List<SupportTool.ConfigFiles.DBTerminalData> terminalSettingList = null;
                        SupportTool.Commons.SSCommon.DBContactOuntputUsageRead(sqlConn, sg.TERM_NO_CD, ref terminalSettingList);
                        var isVer3 = terminalSettingList.FirstOrDefault(x => x.Keyname == "CU_CONTACT_OUTPUT_1_USAGE_VER3")?.Value.Equals("4") ?? false;

                        foreach (var cardBulk in regCardBulkList)
                        {
                            // A new T_CARD carries only the terminal ID here; room or group and
                            // the card numbers are set below.
                            var regCard = new QuaviLin.Entities.Setting.T_CARD() { TERM_ID = sg.TERM_ID, };

                            if (UnlockCardCommon.IsCardBulkRoom(cardBulk))
                            {
                                // Room cards store only the room ID; group cards store group
                                // number and name instead.
                                regCard.CARD_ROOM_ID = cardBulk.CARD_BASE_ROOM_ID; // idも入るが、リードではidを参照して画面表示するので見える値には支障なし
                            }
                            else
                            {
                                regCard.CARD_GROUP_NO = cardBulk.CARD_BASE_GROUP_NO;
                                regCard.CARD_GROUP_NM = cardBulk.CARD_BASE_GROUP_NM;
                            }

                            UnlockCardCommon.CopyCardNo(regCard, cardBulk, "CARD_NO", "CARD_BASE_NO");

                            // Without the ver3 usage, contact output 1 is set to 2; otherwise it
                            // keeps the entity's default.
                            if (!isVer3)
                            {
                                // 接点出力時間
                                regCard.CONTACT_OUTPUT1 = 2;
                            }

                            newCardList.Add(regCard);
                        }
                    }

                    // DB更新
                    // 登録リストのクラス型を統一したいので、new本格登録リストではなく、古い登録リストにnew本格登録リストを被せて更新する
                    Sql.SQLCommon.Transaction(sqlConn, (_, trans) =>
                    {
                        // Terminal rows and card rows are written in the same transaction, so both
                        // are committed together by the explicit Commit.
                        DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.OldNewUpdate(sqlConn, oldSgList, updSgList);
                        DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.OldNewUpdate(sqlConn, oldCardList, newCardList);

                        trans.Commit();
                    });

                    // 処理完了メッセージ
                    SupportTool.Commons.SSCommon.MessageComplete(SupportTool.Commons.MessageCommon.MsgCompUpdate);
                }

                // Runs after OK or Cancel but not after the empty-selection return; the snapshots
                // are not refetched, since registration writes only terminal tables.
                SelectPanelDataSetup();
                GridReload();

            } // using end
        }

        /// <summary>
        /// カードリード ボタン クリック処理
        /// </summary>
        /// <param name="sqlConn">DB接続</param>
        private void CardReadDialogShow(System.Data.SQLite.SQLiteConnection sqlConn)
        {
            // Mirrors registration in the other direction: the selected terminal's stored settings
            // replace the bulk settings.
            if (((SupportTool.Displays.Parent)this.ParentForm).IsFinishSave(sqlConn) == DialogResult.Cancel)
            {
                return;
            }

            using (var dialog = new ManagementSelectDialog(ManagementSelectTermType.UNLOCK_CARD_READ, new List<ManagementSelectDialog.TerminalItem>()))
            {
                _GuideHelpClose();
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (!dialog.SelectItemList.Any())
                    {
                        return;
                    }

                    // 選択した子機
                    var sg = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<QuaviLin.Entities.Setting.M_SG>(sqlConn, "TERM_ID IN (" + string.Join(", ", dialog.SelectItemList.Select(x => x.Term.TERM_ID)) + ")").First();
                    // 選択したカードリスト
                    var newCardList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<QuaviLin.Entities.Setting.T_CARD>(sqlConn, "TERM_ID IN (" + string.Join(", ", dialog.SelectItemList.Select(x => x.Term.TERM_ID)) + ")").ToList();

                    // 登録リスを生成
                    var newCardFormatBase = this._oldCardFormatBase.Clone();
                    // Only the first fetched M_SG row supplies the format and facility cipher
                    // text, while newCardList holds the cards of every selected terminal.
                    newCardFormatBase.BASE_UNLCOK_CARD_FORMAT_KBN = sg.UNLOCK_CARD_FORMAT_KBN;
                    newCardFormatBase.BASE_UNLOCK_CARD_FACILITY_CD_CIPHER_TEXT = sg.UNLOCK_CARD_FACILITY_CD_CIPHER_TEXT;

                    // 一括解錠カードのインサート前
                    var newCardBulkList = new List<QuaviLin.Entities.Setting.M_CARD_BASE>();

                    // Each card becomes a new M_CARD_BASE with no ID. The argument order of
                    // CopyCardNo is the reverse of registration: CARD_NO values go into
                    // CARD_BASE_NO.
                    foreach (var card in newCardList)
                    {
                        var newCardBulk = new QuaviLin.Entities.Setting.M_CARD_BASE();

                        if (UnlockCardCommon.IsCardRoom(card))
                        {
                            newCardBulk.CARD_BASE_ROOM_ID = card.CARD_ROOM_ID;
                        }
                        else
                        {
                            newCardBulk.CARD_BASE_GROUP_NO = card.CARD_GROUP_NO;
                            newCardBulk.CARD_BASE_GROUP_NM = card.CARD_GROUP_NM;
                        }

                        UnlockCardCommon.CopyCardNo(newCardBulk, card, "CARD_BASE_NO", "CARD_NO");

                        newCardBulkList.Add(newCardBulk);
                    }

                    // 確認
                    if (SupportTool.Commons.SSCommon.MessageQuestion(SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_CONF_UNLOCK_CARD_READ")) != DialogResult.Yes)
                    {
                        // Declining the confirmation returns inside the using block, so the
                        // snapshot refetch and redraw below are skipped.
                        return;
                    }

                    // The format row is inserted when no row was loaded (ID 0) and updated
                    // otherwise. The whole loaded bulk list is the old side here, unlike DoSave,
                    // which passes only loaded rows whose IDs match edited rows.
                    Sql.SQLCommon.Transaction(sqlConn, (_, trans) =>
                    {
                        // 解錠カードフォーマット
                        if (newCardFormatBase.BASE_UNLCOK_CARD_FORMAT_ID == 0)
                        {
                            newCardFormatBase.Insert(sqlConn, true);
                        }
                        else
                        {
                            newCardFormatBase.Update(sqlConn);
                        }

                        // 一括登録解錠番号
                        DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.OldNewUpdate(sqlConn, this._oldCardBulkList, newCardBulkList);

                        trans.Commit();
                    });

                    // 処理完了メッセージ
                    SupportTool.Commons.SSCommon.MessageComplete(SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_COM_COMP_READING"));
                } // if end

                // ----------------------------
                // データ最新化
                // ----------------------------
                this._oldCardFormatBase = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<QuaviLin.Entities.Setting.M_CARD_FORMAT_BASE>(sqlConn).FirstOrDefault()
                        ?? new QuaviLin.Entities.Setting.M_CARD_FORMAT_BASE();

                // The refetch and redraw run after a cancelled dialog too, so the screen always
                // reflects the database afterwards.
                this._oldCardBulkList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<QuaviLin.Entities.Setting.M_CARD_BASE>(sqlConn);

                // ----------------------------
                // 画面 再表示
                // ----------------------------
                SelectPanelDataSetup();
                GridReload();
            } // using end
        }
        #endregion

        // ====================================================================================================

        #region 「保存」処理

        /// <summary>
        /// 保存処理
        /// </summary>
        /// <param name="sqlConn">DB接続</param>
        public override bool DoSave(System.Data.SQLite.SQLiteConnection sqlConn, ref string errMsg)
        {
            // The panel is checked before the grid; the grid check clears and re-marks cell
            // errors, so its marks always reflect the latest attempt.
            if (SelectPanelHasInputErr(ref errMsg))
            {
                return false;
            }

            if(GridHasInputErr(ref errMsg))
            {
                return false;
            }

            // 登録リスを生成
            int cardFormat = int.Parse(_selectPanel.ComboBoxValueGet(0));

            // The TAKO format stores an empty cipher text. Any other format encrypts the text box
            // value, which the Leave handler has already reduced to an int string or empty.
            var newCardFormatBase = this._oldCardFormatBase.Clone();
            newCardFormatBase.BASE_UNLCOK_CARD_FORMAT_KBN = cardFormat;
            newCardFormatBase.BASE_UNLOCK_CARD_FACILITY_CD_CIPHER_TEXT =
                    (cardFormat == (int)UnlockCardCommon.EUnlockCardFormat.TAKO)
                            ? string.Empty // 子機台ならそのまま空
                            : QuaviLin.Commons.DPAPIUtil.Encrypt(_selectPanel._textBoxList[0].Text);

            // グリッドから現在値を生成
            var newCardBulkList = new List<QuaviLin.Entities.Setting.M_CARD_BASE>();

            // Data rows start after the five fixed header rows; only rows whose EDIT_ROW value
            // parses as true are saved.
            for (int r = gdBase.Rows.Fixed; r < gdBase.Rows.Count; r++)
            {
                if (SupportTool.Commons.SSCommon.TryParseBoolean(gdBase.GetData(r, "EDIT_ROW")))
                {
                    // グリッドのIDが存在するならそれを取る
                    var newCardBulk = _oldCardBulkList.FirstOrDefault(x => x.CARD_BASE_ID == SupportTool.Commons.SSCommon.TryParseInt64(gdBase.GetData(r, (int)EField.SG_UNLOCK_CARD_BULK_ID)))
                            ?? new QuaviLin.Entities.Setting.M_CARD_BASE();

                    // 室が存在するか
                    var room = ConfigFiles.SystemDataList.RoomList.FirstOrDefault(x => x.ROOM_NO_CD == SupportTool.Commons.SSCommon.TryParseString(gdBase.GetData(r, (int)EField.SG_UNLOCK_CARD_BULK_ROOM_NO)) && ConfigFiles.SystemDataList.TouDic[x.TOU_ID].TOU_NO_CD == SupportTool.Commons.SSCommon.TryParseString(gdBase.GetData(r, (int)EField.SG_UNLOCK_CARD_BULK_TOU_NO)));
                    // A row is a room row only when both its room number and building number match
                    // a room. Group rows have no building number and hold the default group name,
                    // so they fall through to the group branch.
                    if (room == null)
                    {
                        // 室が存在しなければ、それはグループ
                        // ※室が存在しない場合はグループ

                        // グループ番号//室番の文字列は削除
                        newCardBulk.CARD_BASE_GROUP_NO = SupportTool.Commons.SSCommon.TryParseInt32(gdBase.GetData(r, (int)EField.SG_UNLOCK_CARD_BULK_ROOM_NO).ToString().Replace(SupportTool.Commons.SSConstLanguage.LanguageData.Get("DEFAULT_CARD_GROUP_NAME"), string.Empty));
                        newCardBulk.CARD_BASE_GROUP_NM = SupportTool.Commons.SSCommon.TryParseString(gdBase.GetData(r, (int)EField.SG_UNLOCK_CARD_BULK_USER_NM));
                    }
                    else
                    {
                        // 室ID
                        newCardBulk.CARD_BASE_ROOM_ID = room.ROOM_ID;
                    }

                    // Each of the ten columns is read by name. A value that parses as a long is
                    // stored in its normalised form ("0123" becomes "123"); anything else is
                    // stored as an empty string.
                    for (int i = 1; i <= 10; i++)
                    {
                        var cardNoStr = SupportTool.Commons.SSCommon.TryParseString(gdBase.GetData(r, gdBase.Cols[GetColName((int)EField.SG_UNLOCK_CARD_BULK_NO, i)].Index));
                        UnlockCardCommon.SetCipherCardNo(ref newCardBulk, "CARD_BASE_NO", i, long.TryParse(cardNoStr, out long newCardNo) ? newCardNo.ToString() : string.Empty);
                    }

                    newCardBulkList.Add(newCardBulk);
                }
            }

            // DB更新
            Sql.SQLCommon.Transaction(sqlConn, (_, trans) =>
            {
                // 解錠カードフォーマット
                if (newCardFormatBase.BASE_UNLCOK_CARD_FORMAT_ID == 0)
                {
                    // Same insert-or-update choice as card read: ID 0 means no format row was
                    // loaded.
                    newCardFormatBase.Insert(sqlConn, true);
                }
                else
                {
                    newCardFormatBase.Update(sqlConn);
                }

                // 一括登録解錠番号
                DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.OldNewUpdate(
                        sqlConn,
                        this._oldCardBulkList.Where(x => newCardBulkList.Any(y => y.CARD_BASE_ID == x.CARD_BASE_ID)),
                        newCardBulkList);

                // Before this commit, OldNewUpdate gets as old only the loaded rows whose
                // CARD_BASE_ID matches an edited row; unedited rows appear on neither side. Rows
                // new to the screen carry CARD_BASE_ID 0.
                trans.Commit();
            });

            // ----------------------------
            // データ最新化
            // ----------------------------
            this._oldCardFormatBase = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<QuaviLin.Entities.Setting.M_CARD_FORMAT_BASE>(sqlConn).FirstOrDefault()
                    ?? new QuaviLin.Entities.Setting.M_CARD_FORMAT_BASE();

            this._oldCardBulkList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<QuaviLin.Entities.Setting.M_CARD_BASE>(sqlConn);

            // ----------------------------
            // 画面 再表示
            // ----------------------------
            SelectPanelDataSetup();

            // The grid is rebuilt only when some row was edited; otherwise its rows stay as they
            // are.
            if (newCardBulkList.Any())
            {
                GridReload();
            }

            return true;
        } // DoSave(sqlConn) end


        /// <summary>
        /// SelectPanel エラーメッセージ取得
        /// </summary>
        private bool SelectPanelHasInputErr(ref string errMsg)
        {
            // CheckFacilityCd returns true on error and fills errMsg; focus then goes to the
            // facility code box.
            var cardFormat = (UnlockCardCommon.EUnlockCardFormat)int.Parse(_selectPanel.ComboBoxValueGet(0));
            var facilityCardNo = _selectPanel._textBoxList[0].Text;

            if (UnlockCardCommon.CheckFacilityCd(ref errMsg, cardFormat, facilityCardNo))
            {
                _selectPanel._textBoxList[0].Focus();
                return true;
            }

            return false;
        }

        /// <summary>
        /// グリッド エラーメッセージ取得
        /// ※処理内でセルのエラー状態をクリアしているので、エラー展開順に注意
        /// </summary>
        private bool GridHasInputErr(ref string errMsg)
        {
            bool hasErr = false;

            // Cleared first so marks from a previous save attempt do not remain; later checks only
            // add marks.
            gdBase.ClearCellErrorState();

            // カード番号の重複チェック用リスト
            var cardInfoList = new List<UnlockCardCommon.CardInfoList>();
            // 施設カード番号
            var cardFormat = (UnlockCardCommon.EUnlockCardFormat)int.Parse(_selectPanel.ComboBoxValueGet(0));

            // Every numeric card cell on every row is range-checked and collected for the
            // duplicate check, edited or not. Blank or non-numeric cells are skipped.
            for (int r = gdBase.Rows.Fixed; r < gdBase.Rows.Count; r++)
            {
                // カード番号の範囲指定されているとこ
                for (int c = 1; c <= 10; c++)
                {
                    int colNum = gdBase.Cols[GetColName((int)EField.SG_UNLOCK_CARD_BULK_NO, c)].Index;

                    // カード番号
                    if ((long.TryParse(SupportTool.Commons.SSCommon.TryParseString(gdBase.GetData(r, colNum)), out long cardNo)) // 代入は見にくいが、TryParseString を再びかけることもないので
                            )
                    {
                        cardInfoList.Add(new UnlockCardCommon.CardInfoList(r, colNum, cardNo));
                        // カードフォーマットの可能範囲内のチェック
                        if (UnlockCardCommon.CheckCardNum(cardFormat, cardNo))
                        {
                            gdBase.SetCellErrorState(r, colNum);
                            // errMsg is overwritten by each later error, so the last error found
                            // is the one reported.
                            errMsg = SupportTool.Commons.MessageCommon.MsgWarListUpdate;
                            hasErr = true;
                        }

                    }
                }

                // The name check applies only to edited rows.
                if (Convert.ToBoolean(gdBase.GetData(r, "EDIT_ROW")))
                {
                    // [空文字列チェック]
                    StandardCheck(r, EField.SG_UNLOCK_CARD_BULK_USER_NM, ref errMsg, ref hasErr);
                }

            }

            // 重複チェック
            foreach (var card in cardInfoList.Where(x => cardInfoList.Count(y => x.CardNo == y.CardNo) > 1)) // 重複しているカードの行列をエラー状態にする（重複以外の場所が色塗ってあるかは、チェックしない。理由はダイアログ側と表示を合わせたいから）
            {
                // Every occurrence of a repeated number is reported, e.g. 500 in room 101 column 1
                // and in group 2 column 3 marks both cells. Cells already marked by the range
                // check are left as they are, and the duplicate message replaces any earlier
                // errMsg.
                if (gdBase.GetCellRange(card.RowIndex, card.ColIndex).StyleDisplay.BackColor != SupportTool.Commons.SSConst.m_ColorErr) // 入力チェックで引っかかっていた場合は色を変えないようにする
                {
                    gdBase.SetCellErrorState(card.RowIndex, card.ColIndex);
                }

                errMsg = SupportTool.Commons.SSConstLanguage.LanguageData.Get("MSG_ERR_DUPLICATE_CARD_NUM");
                hasErr = true;
            }

            return hasErr;
        }


        /// <summary>
        /// [グリッド SetCellCheck] 標準入力チェック
        /// </summary>
        private void StandardCheck(int rowIndex, EField colField, ref string errMsg, ref bool hasErr)
        {
            // 入力値
            string inputVal = SupportTool.Commons.SSCommon.TryParseString(gdBase.GetData(rowIndex, (int)colField));

            // Only the name column has a standard check; _CheckInputItemColumn returns null when
            // the value passes and a message otherwise.
            if (colField == EField.SG_UNLOCK_CARD_BULK_USER_NM)
            {
                string rVal = _CheckInputItemColumn(gdBase, gdBase.Cols[(int)colField].Name, inputVal);
                if (rVal != null)
                {
                    gdBase.SetCellErrorState(rowIndex, (int)colField);
                    errMsg = rVal;
                    hasErr = true;
                }
            }
        }

        /// <summary>
        /// 列に追加した数字に入力チェック用の文字列を追加
        /// </summary>
        /// <param name="col">列</param>
        /// <param name="cardRangeNo">カード範囲No</param>
        private void ChangeColName(C1.Win.C1FlexGrid.Column col, int cardRangeNo)
        {
            // Example: SG_UNLOCK_CARD_BULK_NO with range 3 becomes SG_UNLOCK_CARD_BULK_NO_3.
            col.Name = col.Name + "_" + cardRangeNo.ToString();
        }

        /// <summary>
        /// 列に追加した数字に入力チェック用の文字列を追加
        /// </summary>
        /// <param name="colIndex">flexGridColIndex, colNo, colIndex</param>
        /// <param name="cardRangeNo">カード範囲No</param>
        private string GetColName(int colIndex, int cardRangeNo)
        {
            // Takes an EField value, not a current column position. GetColName(4, 3) gives
            // SG_UNLOCK_CARD_BULK_NO_3 even though index 4 now holds range 1.
            return Enum.GetName(typeof(EField), colIndex) + "_" + cardRangeNo.ToString();
        }

        /// <summary>
        /// グリッドの行をすべて消して、最新状態で再表示
        /// </summary>
        private void GridReload()
        {
            // Truncates to the fixed header rows and rebuilds from the snapshots while keeping the
            // columns, so callers refetch the snapshots first to show database state.
            try
            {
                gdBase.BeginUpdate();

                gdBase.Rows.Count = gdBase.Rows.Fixed;

                GridDataSetup();
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }

        #endregion 「保存」処理

        #region コンポーネント消せ
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListUnlockCardBulkSetting));
            this.gdBase = new Ixg.Controls.IxgC1FlexGrid();
            this.lblInputRequired = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // gdBase
            // 
            this.gdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gdBase.AllowEditFlagUpdate = true;
            this.gdBase.AllowFiltering = true;
            this.gdBase.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.FixedOnly;
            this.gdBase.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.gdBase.AutoClipboard = true;
            this.gdBase.ClipboardCopyWithHide = false;
            this.gdBase.ClipboardCopyWithZeroWidth = true;
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBl" +
    "ue;\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style" +
    ":\"BackColor:AliceBlue;\";}\t";
            this.gdBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gdBase.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.gdBase.HelpEnabled = true;
            this.gdBase.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcross;
            this.gdBase.Location = new System.Drawing.Point(0, 0);
            this.gdBase.Name = "gdBase";
            this.gdBase.NullEmptyString = ";";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.ShowScrollTips;
            this.gdBase.Size = new System.Drawing.Size(300, 300);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 4;
            // 
            // lblInputRequired
            // 
            this.lblInputRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInputRequired.AutoSize = true;
            this.lblInputRequired.BackColor = System.Drawing.Color.Transparent;
            this.lblInputRequired.ForeColor = System.Drawing.Color.Red;
            this.lblInputRequired.Location = new System.Drawing.Point(229, 9);
            this.lblInputRequired.Name = "lblInputRequired";
            this.lblInputRequired.Size = new System.Drawing.Size(35, 12);
            this.lblInputRequired.TabIndex = 7;
            this.lblInputRequired.Text = "label1";
            // 
            // ListUnlockCardBulkSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.lblInputRequired);
            this.Controls.Add(this.gdBase);
            this.Name = "ListUnlockCardBulkSetting";
            this.Text = "ListUnlockCardBulkSetting";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblInputRequired;
        /// <summary>
        /// Rows from index 5 on are the data rows built by GridDataSetup; the first five are
        /// headers.
        /// </summary>
        public IxgC1FlexGrid gdBase;
        #endregion
        #endregion
    } // class end
} // namespace end
