/*
 * Edits the building list (M_TOU) in a grid. Existing database rows are loaded and spread over
 * numbered slots, either 1 or 99 depending on a system setting, with one ListItem bound per slot.
 * Checking a building's use box enables its name cells and fills in default names. Unchecking a
 * building that exists in the database asks for confirmation once per mouse or key action. DoSave
 * validates the visible name cells of used rows, then runs one transaction: it passes removed
 * buildings and terms to NewixDataConverter, applies an old/new diff of M_TOU, and commits. After
 * that it reloads system data and the grid. _oldTouList is the database snapshot that both
 * deletion detection and the diff compare against.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using QuaviLin.Entities.Setting;
using SupportTool.Ixg.Dialogs;
using QuaviLin.Entities;
using SupportTool.Ixg.Models;
using SupportTool.Sql;

namespace SupportTool.Ixg.Displays
{
    public partial class ListTou : IxgListBase
    {
        /// <summary>
        /// Language-data key for the delete confirmation text; the next constant is the key for its
        /// title.
        /// </summary>
        private const string MSG_CONF_TOU_USE_GHANGE = "MSG_CONF_TOU_USE_GHANGE";
        private const string MSG_CONF_TOU_USE_GHANGE_TITLE = "MSG_CONF_TOU_USE_GHANGE_TITLE";
        /// <summary>
        /// 変更前棟リスト
        /// </summary>
        private List<M_TOU> _oldTouList;

        /// <summary>
        /// 棟削除警告メッセージボックス押下ステータス
        /// </summary>
        private TouDelStatus _TouDelStatus = TouDelStatus.MsgDisp;

        /// <summary>
        /// 管理画面表示リスト
        /// </summary>
        public List<ListItem> DispItemList { get; private set; } = new List<ListItem>();

        /// <summary>
        /// 列名称が名称マスタのオブジェクト名と対応しない項目
        /// </summary>
        private enum _EField
        {
            /// <summary>
            /// Column indexes are these enum values (NO_CD 0, USE 1, NM 2, KANA_NM 3,
            /// OTHER_LANGUAGES 4), and the names match ListItem properties. Reordering them shifts
            /// the columns and breaks the NM..OTHER_LANGUAGES range that _Grid_RowCellStatusUpdate
            /// relies on.
            /// </summary>
            BK_TOU_TOU_NO_CD,
            BK_TOU_TOU_USE,
            BK_TOU_TOU_NM,
            BK_TOU_TOU_KANA_NM,
            BK_TOU_TOU_NM_OTHER_LANGUAGES
        }

        // GHI-226　M_TOU_IN(棟マスタ)が廃止(Del 2015.1.20)に伴い棟削除警告メッセージ仕様変更
        private enum TouDelStatus
        {
            // メッセージBOX表示
            MsgDisp = 0,
            // OK
            OK,
            // キャンセル
            Cancel
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sqlConn">データベースコネクションオブジェクト</param>
        public ListTou(System.Data.SQLite.SQLiteConnection sqlConn)
        {
            try
            {
                InitializeComponent();
                ControlExtensions.FontInit(this);
                // Data is loaded first because DispItemList is the data source passed to
                // _GridSetupComplete below.
                _DataLoad(sqlConn);

                // Paired with EndUpdate in finally, so painting resumes even if setup throws.
                gdBase.BeginUpdate();
                _GridSetup(gdBase);
                // Only the use column gets a cell-update handler; the row handler keeps the name
                // cells' enabled state in step with the use flag.
                _GridSetupComplete(
                    gdBase,
                    DispItemList,
                    new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate>
                    {
                        { (int)_EField.BK_TOU_TOU_USE, _OnTouUseChanged }
                    },
                    _Grid_RowCellStatusUpdate);

                // GHI-226　M_TOU_IN(棟マスタ)が廃止(Del 2015.1.20)に伴い棟削除警告メッセージ仕様変更
                gdBase.MouseDown += gdBase_MouseDown;
                // Both mouse and key input reset the confirmation state, so each new user action
                // may prompt again.
                gdBase.PreviewKeyDown += gdBase_PreviewKeyDown;
            }
            catch (Exception err)
            {
                AppCommon.Logger.Error(err, err.Message);
                // Construction errors are logged and shown rather than rethrown, so the display
                // can exist partly set up.
                SSCommon.MessageError(err.Message);
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// 読込
        /// </summary>
        private void _DataLoad(System.Data.Common.DbConnection sqlConn)
        {
            // Snapshot of the database rows. It is kept for the deletion check in _OnTouUseChanged
            // and for the diff in DoSave, and it is replaced on every load.
            _oldTouList = sqlConn.SelectFetchToNewInstances<M_TOU>();
            // MULTI_TOU_KBN equal to 0 gives a single slot; any other value gives 99.
            var maxTime = ConfigFiles.SystemDataList.Thing.MULTI_TOU_KBN == 0 ? 1 : 99;
            // Slot codes are two-digit, zero-padded strings, for example 1 -> "01" and 99 -> "99",
            // matched against TOU_NO_CD.
            DispItemList = Enumerable.Range(1, maxTime).Select(x => x.ToString("D2")).
                Select(x =>
                {
                    // Only the first row with a matching code is used, and a database row whose
                    // code is not one of the generated strings gets no slot in the list.
                    var oldM_TOU = _oldTouList.FirstOrDefault(y => y.TOU_NO_CD == x);
                    // Empty slots get a new M_TOU with only the code set and use unchecked;
                    // existing rows start checked, with the before-edit flag also true.
                    if (oldM_TOU == null)
                    {
                        // 新エンティティを追加
                        return new ListItem(new M_TOU() { TOU_NO_CD = x });
                    }
                    else
                    {
                        // 旧エンティティを追加
                        return new ListItem(oldM_TOU)
                        {
                            BK_TOU_TOU_USE = true,
                            BK_TOU_TOU_USE_BEFORE_EDIT = true
                        };
                    }
                }).ToList();
        }

        /// <summary>
        /// グリッドセットアップ
        /// </summary>
        private void _GridSetup(IxgC1FlexGrid grid)
        {
            // Columns are created from the _EField names, so their order and binding names follow
            // the enum.
            grid.RowsColsSetup(Enum.GetNames(typeof(_EField)), 1);

            // The kana column is visible only when the display language needs kana; the
            // other-language column is visible only when SupportData.Language is "1".
            grid.Cols[(int)_EField.BK_TOU_TOU_KANA_NM].Visible = IxgConsts.LanguageDic[LanguageCommon.Ixg_DisplayLanguage].NeedKana;
            grid.Cols[(int)_EField.BK_TOU_TOU_NM_OTHER_LANGUAGES].Visible = MainDataList.SupportData.Language.Equals("1");

            // コントローラーモードの場合はグレーアウト
            if (MainDataList.SupportData.OperationMode == SupportSoftData.EOperationMode.Manager)
                grid.Cols[(int)_EField.BK_TOU_TOU_USE].StyleNew.BackColor = SSConst.m_ColorUnSelect;
        }


        /// <summary>
        /// Registered as the grid's row status handler. It enables or disables a row's name cells
        /// according to its use flag, starting from the given column.
        /// </summary>
        private void _Grid_RowCellStatusUpdate(int rowIndex, int startColIndex)
        {
            int i = startColIndex;
            // The row's data source is the bound ListItem.
            var tou = (ListItem)gdBase.Rows[rowIndex].DataSource;

            bool cellEditable = tou.BK_TOU_TOU_USE;

            // Clamps the start to the first name column. For example, a start of 0 becomes 2 and
            // the loop covers columns 2, 3 and 4; a start above 4 updates nothing.
            i = Math.Max(i, (int)_EField.BK_TOU_TOU_NM);
            for (; (int)_EField.BK_TOU_TOU_NM <= i && i <= (int)_EField.BK_TOU_TOU_NM_OTHER_LANGUAGES; i++)
                gdBase.CellsIsEnabledSet(rowIndex, i, cellEditable);
        }

        /// <summary>
        /// 棟使用チェック時のイベント処理
        /// </summary>
        /// <param name="rowIndex">行番号</param>
        /// <param name="cellStatusUpdate">セル状態を更新するかどうか</param>
        private void _OnTouUseChanged(int rowIndex, bool cellStatusUpdate = true)
        {
            try
            {
                // With cellStatusUpdate false, the handler does nothing.
                if (cellStatusUpdate)
                {
                    // Grid rows include the fixed header rows, so Rows.Fixed is subtracted; with F
                    // fixed rows, grid row F maps to item 0.
                    var tou = DispItemList[rowIndex - gdBase.Rows.Fixed];

                    // GHI-1025　棟を削除する場合、OK/Cancel選択
                    if (tou.BK_TOU_TOU_USE_BEFORE_EDIT && !tou.BK_TOU_TOU_USE && _oldTouList.Any(x => x.TOU_ID == tou.Tou.TOU_ID))
                    {
                        // The dialog appears only while the status is MsgDisp. The answer is kept
                        // until the next mouse down or key press resets it, so further unchecks
                        // within the same action reuse the first answer.
                        if (_TouDelStatus == TouDelStatus.MsgDisp)
                        {
                            _TouDelStatus = MessageBox.Show(
                                                            this,
                                                            SSConstLanguage.LanguageData.Get(MSG_CONF_TOU_USE_GHANGE),
                                                            SSConstLanguage.LanguageData.Get(MSG_CONF_TOU_USE_GHANGE_TITLE),
                                                            MessageBoxButtons.OKCancel,
                                                            MessageBoxIcon.Question) == DialogResult.OK ?
                                      TouDelStatus.OK : TouDelStatus.Cancel;
                        }
                        // OK/Cancelのどちらが選ばれたかを判定する
                        // OKなら削除した事と判断し、Cancelなら削除していないと判断している
                        if (TouDelStatus.Cancel == _TouDelStatus)
                        {
                            // Cancel re-checks the row, so the building stays in use and is not
                            // dropped at save.
                            tou.BK_TOU_TOU_USE = true;
                        }
                    }
                    // 棟使用編集前フラグの情報を更新
                    tou.BK_TOU_TOU_USE_BEFORE_EDIT = tou.BK_TOU_TOU_USE;
                    // Refreshes the name cells' enabled state from the flag, which Cancel may have
                    // just restored.
                    _Grid_RowCellStatusUpdate(rowIndex, (int)_EField.BK_TOU_TOU_NM);

                    // Reads the grid cell rather than the item and compares the boxed value with
                    // true.
                    if (gdBase[rowIndex, (int)_EField.BK_TOU_TOU_USE].Equals(true))
                    {
                        // Defaults use the row's position in the list. For example, the third data
                        // row gets the default text followed by 3.
                        if (gdBase[rowIndex, (int)_EField.BK_TOU_TOU_NM].ToString() == "")
                        {
                            // ビル名
                            gdBase[rowIndex, (int)_EField.BK_TOU_TOU_NM] = SSConstLanguage.LanguageData.Get("BK_DEFAULT_BUILDING_TEXT") + (rowIndex - gdBase.Rows.Fixed + 1);

                            // The kana default is filled only when the name was empty as well and
                            // the language needs kana.
                            if (IxgConsts.LanguageDic[LanguageCommon.Ixg_DisplayLanguage].NeedKana)
                            {
                                // ビル名カナ
                                if (gdBase[rowIndex, (int)_EField.BK_TOU_TOU_KANA_NM].ToString() == "")
                                    gdBase[rowIndex, (int)_EField.BK_TOU_TOU_KANA_NM] = SSConstLanguage.LanguageData.Get("BK_DEFAULT_BUILDING_KANA_TEXT") + (rowIndex - gdBase.Rows.Fixed + 1);
                            }
                        }

                        // The other-language default does not depend on whether the name was
                        // empty.
                        if (MainDataList.SupportData.Language.Equals("1"))
                        {
                            // ビル名その他言語
                            if (gdBase[rowIndex, (int)_EField.BK_TOU_TOU_NM_OTHER_LANGUAGES].ToString() == "")
                                gdBase[rowIndex, (int)_EField.BK_TOU_TOU_NM_OTHER_LANGUAGES] = SSConstLanguage.LanguageData.Get("BK_DEFAULT_BUILDING_OTHER_LANGUAGES_TEXT") + (rowIndex - gdBase.Rows.Fixed + 1);
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Errors here are logged only; no message is shown to the user.
                AppCommon.Logger.Error(err, err.Message);
            }

        }

        // GHI-226　M_TOU_IN(棟マスタ)が廃止(Del 2015.1.20)に伴い棟削除警告メッセージ仕様変更
        // マウスダウン時の棟削除警告メッセージボックス押下ステータス初期化処理
        private void gdBase_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Resets the state, so the next uncheck of an existing building asks again.
                _TouDelStatus = TouDelStatus.MsgDisp;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        // GHI-226　M_TOU_IN(棟マスタ)が廃止(Del 2015.1.20)に伴い棟削除警告メッセージ仕様変更
        // キー操作時の棟削除警告メッセージボックス押下ステータス初期化処理
        private void gdBase_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            try
            {
                _TouDelStatus = TouDelStatus.MsgDisp;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// Returns false with errMsg set when validation fails, and true after commit and reload.
        /// Any other exception is logged and rethrown.
        /// </summary>
        public override bool DoSave(System.Data.SQLite.SQLiteConnection sqlConn, ref string errMsg)
        {
            try
            {
                // Validation runs before any database work, so a failure changes nothing.
                if (_HasInputErr(ref errMsg))
                {
                    //必須項目未入力エラー
                    return false;
                }

                // All database writes run inside one transaction whose commit is the last step of
                // the lambda.
                SQLCommon.Transaction(sqlConn, (_, trans) =>
                {
                    // 更新対象となる棟リストの作成
                    var updateTouList = DispItemList.Where(x => x.BK_TOU_TOU_USE).Select(x => x.Tou).ToList();

                    // When the other-language name cannot be edited (Language is not "1"), saved
                    // buildings with a blank other-language name get a default.
                    if (!MainDataList.SupportData.Language.Equals("1"))
                    {
                        // その他言語を設定できない場合はビル名その他言語を補完
                        updateTouList.ForEach(x => {
                            // The default is the text plus the code without leading zeros; for
                            // example, code "07" becomes the default text followed by "7".
                            if (string.IsNullOrEmpty(x.TOU_NM_OTHER_LANGUAGES))
                                // ビル名既定文字列 + 棟番号
                                x.TOU_NM_OTHER_LANGUAGES = SSConstLanguage.LanguageData.Get("BK_DEFAULT_BUILDING_OTHER_LANGUAGES_TEXT") + x.TOU_NO_CD.TrimStart('0');
                        });
                    }

                    #region リレーション

                    // target 更新前の期間
                    M_TERM[] targetEntities = sqlConn.SelectFetchToNewInstances<M_TERM>().ToArray();

                    NewixDataConverter converter = new NewixDataConverter(true);
                    // Snapshot buildings whose TOU_ID is missing from updateTouList (unchecked
                    // rows) count as deleted and are passed to the converter before M_TOU changes.
                    converter.ConvertToNewix_TouDelete(sqlConn, _oldTouList.Where(x => !updateTouList.Any(y => y.TOU_ID == x.TOU_ID)).ToList());

                    // Applies the difference between the snapshot and the kept list; the callback
                    // runs RelationDelete on the entity it receives.
                    sqlConn.OldNewUpdate<M_TOU>(_oldTouList, updateTouList, (conn, tou) =>
                    {
                        // リレーション削除
                        tou.RelationDelete(sqlConn);
                    });

                    // 更新後の期間ID

                    long[] termIdsNew = sqlConn.SelectFetchToNewInstances<M_TERM>().Select(x => x.TERM_ID).ToArray();

                    //削除された期間情報(NewIX対象)
                    List<M_TERM> reqEntitiesForNewix = targetEntities.Where(x => !termIdsNew.Contains(x.TERM_ID)).ToList();

                    // Terms that existed before the update but whose TERM_ID is gone afterwards
                    // are passed on, with an empty second list.
                    converter.ConvertIxgToNewix(sqlConn, reqEntitiesForNewix, new List<M_TERM>());

                    #endregion
                    // Commit happens inside the lambda, so the reloads below run only after the
                    // transaction work returns.
                    trans.Commit();
                });

                // Cached building and room data are reloaded because the building rows changed.
                SystemDataList.Reload(sqlConn, SystemDataList.EReloadData.Tou);
                SystemDataList.Reload(sqlConn, SystemDataList.EReloadData.Room);
                // Rebuilds the snapshot and list from the database, so new IDs and removed
                // buildings show in the grid.
                _DisplayReLoad(sqlConn);
                return true;
            }
            catch (Exception err)
            {
                AppCommon.Logger.Error(err, err.Message);
                // Rethrown for the caller to handle; errMsg is not set on this path.
                throw;
            }
        }

        /// <summary>
        /// Paints every failing visible name cell in used rows with the error color and returns
        /// true. errMsg ends up holding the last failing cell's message, or the generic warning if
        /// that message is empty. With no failures, errMsg is left unchanged and the method returns
        /// false.
        /// </summary>
        private bool _HasInputErr(ref string errMsg)
        {
            var hasErr = false;

            // Starts after the fixed and frozen rows, so only data rows are checked.
            for (var rowIndex = gdBase.Rows.Fixed + gdBase.Rows.Frozen; rowIndex < gdBase.Rows.Count; rowIndex++)
            {
                // Rows whose building is unused are skipped entirely.
                if (!((ListItem)gdBase.Rows[rowIndex].DataSource).BK_TOU_TOU_USE) continue;

                for (var colIndex = gdBase.Cols.Fixed + gdBase.Cols.Frozen; colIndex < gdBase.Cols.Count; colIndex++)
                {
                    var col = gdBase.Cols[colIndex];
                    if (!col.Visible) continue; //非表示列は除く

                    // StyleNew gives this cell its own style, so the error color affects only this
                    // cell.
                    var cellStyle = gdBase.GetCellRange(rowIndex, colIndex).StyleNew;

                    var keyName = col.Name;
                    var value = SSCommon.TryParseString(gdBase.GetData(rowIndex, colIndex));
                    // Only the three name columns are validated; the code and use columns are
                    // skipped.
                    switch (col.Index)
                    {
                        case (int)_EField.BK_TOU_TOU_NM:
                        case (int)_EField.BK_TOU_TOU_KANA_NM:
                        case (int)_EField.BK_TOU_TOU_NM_OTHER_LANGUAGES:
                            // Returns null when the value passes the check.
                            var errMess = _CheckInputItemColumn(gdBase, keyName, value);
                            if (errMess != null)
                            {
                                errMsg = errMess;
                                hasErr = true;
                                cellStyle.BackColor = SSConst.m_ColorErr;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            if (hasErr == false) return false;
            if (string.IsNullOrEmpty(errMsg)) errMsg = MessageCommon.MsgWarListUpdate;
            return true;
        }

        private void _DisplayReLoad(System.Data.SQLite.SQLiteConnection sqlConn)
        {
            // _DataLoad replaces DispItemList with a new list, so the grid must be rebound to it.
            _DataLoad(sqlConn);
            gdBase.BeginUpdate();
            this.gdBase.SetDataBinding(this.DispItemList, "", true);

            // Starting from column 0 makes the handler clamp to the first name column and refresh
            // all name cells of every data row.
            for (var rowIdx = gdBase.Rows.Fixed + gdBase.Rows.Frozen; rowIdx < gdBase.Rows.Count; rowIdx++)
                gdBase.RowCellsStatusUpdate(rowIdx, (int)_EField.BK_TOU_TOU_NO_CD);

            gdBase.EndUpdate();
        }

        #region 固有クラス
        /// <summary>
        /// リスト項目
        /// </summary>
        public class ListItem : ListItemBase
        {
            /// <summary>
            /// TOU_NO_CD
            /// </summary>
            public string BK_TOU_TOU_NO_CD { get => this.Tou.TOU_NO_CD; set => this.Tou.TOU_NO_CD = value; }

            /// <summary>
            /// 棟使用編集前フラグ
            /// 編集前は有効だが編集後は無効になった場合、削除対象とする
            /// 編集後は無効になったが編集前は有効だった棟を判定するために使用する
            /// </summary>
            public bool BK_TOU_TOU_USE_BEFORE_EDIT { get; set; }

            /// <summary>
            /// TOU_USE
            /// </summary>
            public bool BK_TOU_TOU_USE { get; set; }

            /// <summary>
            /// TOU_NM
            /// </summary>
            public string BK_TOU_TOU_NM { get => this.Tou.TOU_NM; set => this.Tou.TOU_NM = value; }

            /// <summary>
            /// TOU_KANA_NM
            /// </summary>
            public string BK_TOU_TOU_KANA_NM { get => this.Tou.TOU_KANA_NM; set => this.Tou.TOU_KANA_NM = value; }

            /// <summary>
            /// TOU_NM_OTHER_LANGUAGES
            /// </summary>
            public string BK_TOU_TOU_NM_OTHER_LANGUAGES { get => this.Tou.TOU_NM_OTHER_LANGUAGES; set => this.Tou.TOU_NM_OTHER_LANGUAGES = value; }

            /// <summary>
            /// The code and name properties read and write this entity directly, so DoSave saves
            /// the same M_TOU objects edited in the grid. The use flags exist only on ListItem.
            /// </summary>
            public M_TOU Tou { get; private set; }

            public ListItem(M_TOU tou)
            {
                Tou = tou;
            }
        }
        #endregion
    }
}
