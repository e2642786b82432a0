/*
 * Builds an editable grid in which each row is a room holding at least one device that can
 * auto-open, and each pair of columns is one unlock terminal, covering its contact outputs 1 and
 * 2. The constructor loads the stored settings, all terms and the room list, then sets up the
 * fixed columns and adds two columns per unlock term, naming each column after the term ID. It
 * then fills the cells from the stored settings. A cell gets the editable colour only when the
 * room's address books contain the term and that term's output usage value is "4". DoSave walks
 * the same column pairs, builds one record for each room and term pair that has a selection,
 * writes the records against the previously loaded list in one transaction, and then reloads that
 * list.
 */
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using SupportTool.Commons;
using SupportTool.Controls;
using SupportTool.Displays;
using SupportTool.Forms;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Sql;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SupportTool.Ixg.Displays
{
    /// <summary>開錠連動接点出力設定リスト画面
    /// </summary>
    public class ListAutomaticOpenContactOutput : IxgListBase, ICautionList
    {
        /// <summary>表示する行
        /// </summary>
        private List<ListItem> _rowRoomList { get; set; } = new List<ListItem>();

        /// <summary>表示する列
        /// </summary>
        private List<UnlockTermItem> _colTermList { get; set; } = new List<UnlockTermItem>();

        /// <summary>全端末リスト
        /// </summary>
        private List<M_TERM> _allTermList { get; set; } = new List<M_TERM>();

        /// <summary>DB上の開錠連動接点出力設定リスト
        /// </summary>
        private List<T_AUTOMATIC_OPEN_CONTACT_OUTPUT> _oldAutomaticOpenContactOutputList;

        /// <summary>必要なデザイナー変数です。
        /// </summary>
        private IContainer components = null;

        /// <summary>一覧グリッド
        /// </summary>
        public IxgC1FlexGrid gdBase;

        /// <summary>画面表示情報
        /// </summary>
        private enum _EField
        {
            /// <summary>
            /// The ordinals of the first three members are the grid indexes of the fixed room
            /// columns. FU_AUTOMATIC_OPEN_CONTACT_OUTPUT_1 equals 3, and _GridSetup passes it with
            /// those three names to RowsColsSetup. Both output members also prefix the per-term
            /// column names.
            /// </summary>
            XX_TOU_NO,                              //棟番号
            XX_ROOM_NO,                             //室番号
            XX_ROOM_NM,                             //室名称
            FU_AUTOMATIC_OPEN_CONTACT_OUTPUT_1,     //接点出力1
            FU_AUTOMATIC_OPEN_CONTACT_OUTPUT_2,     //接点出力2
        }

        /// <summary>列ごとの識別に付加して使用するテキスト.
        /// </summary>
        private const string COL_NAME_SEPARATE_TEXT = "_";

        /// <summary>可変列情報
        /// </summary>
        private enum _EVariableCol
        {
            /// <summary>
            /// Only the member count is used: DoSave advances through the term columns by this
            /// length, two per term, matching the two columns CreateTermCol adds for each term.
            /// </summary>
            CONTACT_OUTPUT_1,   //接点出力1
            CONTACT_OUTPUT_2,   //接点出力2
        }

        /// <summary>画面内表示に使用する情報.
        /// </summary>
        private class ListItem
        {
            public TouRoomJoinInfo<M_TERM> TouRoom { get; }

            public ListItem(M_ROOM room)
            {
                // The join info is built from the room ID alone, with a null first argument. Its
                // building code and room code set the row order, fill the displayed cells and
                // drive the room lookup in DoSave.
                TouRoom = new TouRoomJoinInfo<M_TERM>(null, room.ROOM_ID);
            }
        }

        /// <summary>表示する文言と対応するデータ.
        /// </summary>
        private class UnlockTermItem
        {
            public M_TERM Term { get; }
            public string ContactOutput1 { get; }
            public string ContactOutput2 { get; }

            /// <summary>
            /// Reads the per-term settings table for this term number and keeps both contact-output
            /// usage values for later use in colouring the grid cells.
            /// </summary>
            public UnlockTermItem(SQLiteConnection sqlConn, M_TERM term)
            {
                Term = term;

                var tableName = SSCommon.DBGetTable(sqlConn, term.TERM_NO_CD);
                // Both key names are fetched in one query; the results are then split by KEYNAME
                // below.
                var contactOutputInfoList = NewixTermTable.SelectFetchByKeyName(sqlConn, tableName, $"CU_CONTACT_OUTPUT_1_USAGE_VER3", $"CU_CONTACT_OUTPUT_2_USAGE_VER3");
                // First throws if the term's table has no row for this key, so a missing setting
                // stops the constructor and is reported by its catch block.
                ContactOutput1 = contactOutputInfoList.First(x => x.KEYNAME == $"CU_CONTACT_OUTPUT_1_USAGE_VER3").VALUE;
                ContactOutput2 = contactOutputInfoList.First(x => x.KEYNAME == $"CU_CONTACT_OUTPUT_2_USAGE_VER3").VALUE;
            }
        }

        /// <summary>コンストラクタ.
        /// </summary>
        public ListAutomaticOpenContactOutput(SQLiteConnection sqlConn)
        {
            // The finally block ends the grid update even when a setup step throws, so the grid
            // never stays with redrawing suppressed.
            try
            {
                // 画面項目定義自動生成部 コールメソッド
                InitializeComponent();

                // フォント初期化処理
                this.FontInit();

                // Sets a shared static marker string. The combo items, the loaded cell values and
                // the save comparisons all match against it, so it must be set before _DataLoad
                // and the grid setup run.
                MethodCommon.ADDRESSCREATE_SELECTED = SSConstLanguage.LanguageData.AddLblGrid_2;

                // データロード
                _DataLoad(sqlConn);

                // リンクパネルオブジェクトパラメータ設定
                _SelectLinkPanelParamInit();

                // 処理中は再描画を抑止する
                gdBase.BeginUpdate();

                // 各グリッドの初期化処理
                _GridSetup(gdBase, sqlConn);

                // 各グリッドの明細表示処理
                _GridDataSetup(sqlConn);

                // 初期設定処理(画面描画後処理)
                _GridSetupComplete(gdBase);

                // 明示的な警告メッセージを表示
                _CautionListSet(new[] { SSConstLanguage.LanguageData.Get("FU_LBL_DISPLAY_AUTOMATIC_OPEN_BUTTON_ANNOTATION") });
            }
            catch (Exception ex)
            {
                // Exceptionログ
                AppCommon.Logger.Error(ex, ex.Message);

                // エラーメッセージ表示
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                // 再描画を再開する
                gdBase.EndUpdate();
            }
        }

        /// <summary>開錠連動接点出力設定と端末情報を読み込みます.
        /// </summary>
        /// <param name="connection"></param>
        private void _DataLoad(SQLiteConnection connection)
        {
            // This snapshot is the baseline that DoSave passes to OldNewUpdate, and it is
            // refreshed after each save.
            _oldAutomaticOpenContactOutputList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_AUTOMATIC_OPEN_CONTACT_OUTPUT>(connection);

            //全室端末
            _allTermList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(connection);

            //_rowRoomList
            var pickUpRoomTable = SystemDataList.RoomList
                .Where(x => _allTermList.Any(y => Device.CanAutomaticOpen((EDeviceKbn)y.TERM_KBN) && y.ROOM_ID == x.ROOM_ID))
                .ToList();
            // The sort goes by building code first, then by room code as a number. Codes that
            // don't parse go last through int.MaxValue. For example, "2", "10" and "A" sort as 2,
            // 10, A, while a plain string sort would put "10" before "2".
            _rowRoomList = pickUpRoomTable.Select(x => new ListItem(NorveviaDbEntityLight.Clone(x)))
                .OrderBy(x => x.TouRoom.TOU_NO_CD)
                .ThenBy(x => int.TryParse(x.TouRoom.ROOM_NO_CD, out var num) ? num : int.MaxValue)
                .ToList();

            //_colTermList
            _colTermList = _allTermList
                .Where(x => Device.CanAutomaticOpenUnlockTerm((EDeviceKbn)x.TERM_KBN))
                .Select(y => new UnlockTermItem(connection, NorveviaDbEntityLight.Clone(y)))
                .OrderBy(z => z.Term.TERM_NO_CD)
                .ToList();
        }

        #region グリッド関係

        /// <summary>
        /// 各グリッドの初期化処理
        /// </summary>
        /// <param name="grid">出力グリッド</param>
        /// <param name="SqlConn">システムSQL情報</param>
        private void _GridSetup(IxgC1FlexGrid grid, SQLiteConnection SqlConn)
        {
            // 行列数の設定
            grid.RowsColsSetup(Enum.GetNames(typeof(_EField)).Take(3), (int)_EField.FU_AUTOMATIC_OPEN_CONTACT_OUTPUT_1);

            // 端末の項目(複数列)を追加
            CreateTermCol(SqlConn);
        }

        /// <summary>端末を列に追加する.
        /// </summary>
        /// <param name="SqlConn"></param>
        private void CreateTermCol(SQLiteConnection SqlConn)
        {
            // 端末番号から棟・室情報を取得する辞書を作成
            var termTouRoomDict = SystemDataList.TouRoomInfoGet(SqlConn).ToDictionary(k => k.Term.TERM_NO_CD, v => v);

            // 個数分処理を繰り返し
            for (int i = 0; i < _colTermList.Count; i++)
            {
                // Builds the header text "building / room / term number / term name", with null
                // codes turned into empty parts. The indexer throws if a term has no entry in the
                // dictionary, and ToDictionary throws if two entries share a term number.
                var text = string.Join(" / ",
                    termTouRoomDict[_colTermList[i].Term.TERM_NO_CD].TOU_NO_CD ?? string.Empty,
                    termTouRoomDict[_colTermList[i].Term.TERM_NO_CD].ROOM_NO_CD ?? string.Empty,
                    _colTermList[i].Term.TERM_NO_CD,
                    _colTermList[i].Term.TERM_NM);

                // Each term gets two adjacent columns, output 1 and then output 2. DoSave relies
                // on this adjacency when it reads colindex1 and colindex1 + 1.
                var columnAdd = gdBase.Cols.Add();
                gdBase.IxColumnInit(columnAdd, _EField.FU_AUTOMATIC_OPEN_CONTACT_OUTPUT_1.ToString(), false);
                // The column name encodes the term ID, for example
                // "FU_AUTOMATIC_OPEN_CONTACT_OUTPUT_1_15" for term 15. _GridDataSetup finds
                // columns by this name, and GetColTermId reverses it.
                columnAdd.Name = GetTermColName(_EField.FU_AUTOMATIC_OPEN_CONTACT_OUTPUT_1, _colTermList[i].Term.TERM_ID);
                // Writes the header text into fixed row 3, one of the five fixed rows set up in
                // InitializeComponent.
                gdBase.SetData(3, columnAdd.Index, text);

                var columnAdd2 = gdBase.Cols.Add();
                gdBase.IxColumnInit(columnAdd2, _EField.FU_AUTOMATIC_OPEN_CONTACT_OUTPUT_2.ToString(), false);
                columnAdd2.Name = GetTermColName(_EField.FU_AUTOMATIC_OPEN_CONTACT_OUTPUT_2, _colTermList[i].Term.TERM_ID);
                // The second column of the pair gets the same header text as the first.
                gdBase.SetData(3, columnAdd2.Index, text);
            }
        }

        /// <summary>
        /// 各グリッドの任意データ内容設定処理
        /// </summary>
        /// <param name="sqlConn"></param>
        private void _GridDataSetup(SQLiteConnection sqlConn)
        {
            // 選択用コンボボックスを作成
            ComboBox ocb = new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, Font = new Font(SSCommon.g_DefaultFont, 9) };
            // A single combo instance serves as the editor for every term cell. Its only choices
            // are blank and the shared selected marker.
            ocb.Items.Add(string.Empty);
            ocb.Items.Add(MethodCommon.ADDRESSCREATE_SELECTED);

            //表示部屋分処理
            foreach (var dispRoom in _rowRoomList)
            {
                // This dictionary collects entries from the address books of every auto-open
                // device in this room. Its keys are then checked against each column's term
                // number.
                var addressBookDictionary = new Dictionary<string, List<string>>();

                //表示デバイス分処理
                var roomDeviceTermNoList = _allTermList.Where(x => Device.CanAutomaticOpen((EDeviceKbn)x.TERM_KBN) && x.ROOM_ID == dispRoom.TouRoom.Room.ROOM_ID);
                // Only devices that can auto-open and belong to this room contribute address-book
                // entries.
                foreach (var item in roomDeviceTermNoList.ToList())
                {
                    //アドレス帳読込
                    SSCommon.DBAddressBookDataRead(sqlConn, item.TERM_NO_CD, ref addressBookDictionary);
                }
                // Each room adds a row below the fixed rows, in the order of _rowRoomList. DoSave
                // later maps rows back to rooms through the building and room cells written here.
                var row = gdBase.Rows.Add();
                row[(int)_EField.XX_TOU_NO] = dispRoom.TouRoom.TOU_NO_CD;
                row[(int)_EField.XX_ROOM_NO] = dispRoom.TouRoom.ROOM_NO_CD;
                row[(int)_EField.XX_ROOM_NM] = dispRoom.TouRoom.Room.ROOM_NM;

                //表示端末分処理
                foreach (var dispTerm in _colTermList)
                {
                    var cell1Name = GetTermColName(_EField.FU_AUTOMATIC_OPEN_CONTACT_OUTPUT_1, dispTerm.Term.TERM_ID);
                    // Looks up the column by the name CreateTermCol assigned, so it does not
                    // depend on column positions.
                    int colIndex1 = gdBase.Cols[cell1Name].Index;
                    var cellRange1 = gdBase.GetCellRange(row.Index, colIndex1);
                    cellRange1.StyleNew.Editor = ocb;

                    var cell2Name = GetTermColName(_EField.FU_AUTOMATIC_OPEN_CONTACT_OUTPUT_2, dispTerm.Term.TERM_ID);
                    int colIndex2 = gdBase.Cols[cell2Name].Index;
                    var cellRange2 = gdBase.GetCellRange(row.Index, colIndex2);
                    cellRange2.StyleNew.Editor = ocb;

                    //アドレス帳に該当の端末が存在しない場合※表示名等の処理に必要なのでこの位置で判定
                    if (!addressBookDictionary.ContainsKey(dispTerm.Term.TERM_NO_CD))
                    {
                        // When the term is not in this room's address books, both cells keep the
                        // uneditable colour, and any stored setting for the pair is not shown.
                        cellRange1.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        cellRange2.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    else
                    {
                        // Each output is coloured separately: only a usage value of exactly "4"
                        // gives the editable colour, and any other value, including null, leaves
                        // the cell uneditable.
                        cellRange1.StyleNew.BackColor = dispTerm.ContactOutput1 != "4" ? SSConst.m_ColorUnEditable : SSConst.m_ColorEditable;
                        cellRange2.StyleNew.BackColor = dispTerm.ContactOutput2 != "4" ? SSConst.m_ColorUnEditable : SSConst.m_ColorEditable;

                        // At most one stored record is used per room and term pair; FirstOrDefault
                        // takes the first match, and no match leaves both cells at their default.
                        var setting = _oldAutomaticOpenContactOutputList.FirstOrDefault(x => x.ROOM_ID == dispRoom.TouRoom.Room.ROOM_ID && x.OPEN_TERM_ID == dispTerm.Term.TERM_ID);
                        if (setting != null)
                        {
                            // A stored value of 1 shows the marker, and any other value, such as
                            // the 2 that DoSave writes, shows blank.
                            gdBase.SetData(row.Index, colIndex1, setting.CONTACT_OUTPUT1 == 1 ? MethodCommon.ADDRESSCREATE_SELECTED : "");
                            gdBase.SetData(row.Index, colIndex2, setting.CONTACT_OUTPUT2 == 1 ? MethodCommon.ADDRESSCREATE_SELECTED : "");
                        }
                    }
                }
            }
        }

        /// <summary>各端末列名を取得する.
        /// </summary>
        private string GetTermColName(_EField colNum, long termId)
        {
            // Any value other than OUTPUT_1 falls back to the OUTPUT_2 name.
            string baseName = colNum == _EField.FU_AUTOMATIC_OPEN_CONTACT_OUTPUT_1 ? _EField.FU_AUTOMATIC_OPEN_CONTACT_OUTPUT_1.ToString() : _EField.FU_AUTOMATIC_OPEN_CONTACT_OUTPUT_2.ToString();
            return baseName + COL_NAME_SEPARATE_TEXT + termId;
        }

        /// <summary>列から使用した端末IDを返す.
        /// </summary>
        /// <param name="colIndex"></param>
        private long GetColTermId(int colIndex)
        {
            var colName = gdBase.Cols[colIndex].Name;
            // Strips the name prefix and parses the rest. For example,
            // "FU_AUTOMATIC_OPEN_CONTACT_OUTPUT_2_15" becomes 15. Convert.ToInt64 throws on a name
            // that does not have this form.
            return Convert.ToInt64(colName
                .Contains(_EField.FU_AUTOMATIC_OPEN_CONTACT_OUTPUT_1.ToString())
                ? colName.Replace(_EField.FU_AUTOMATIC_OPEN_CONTACT_OUTPUT_1.ToString() + COL_NAME_SEPARATE_TEXT, "")
                : colName.Replace(_EField.FU_AUTOMATIC_OPEN_CONTACT_OUTPUT_2.ToString() + COL_NAME_SEPARATE_TEXT, ""));
        }

        #endregion グリッド関係

        #region リンクパネル

        /// <summary>リンクパネルオブジェクトパラメータ設定
        /// </summary>
        private void _SelectLinkPanelParamInit()
        {
            // One button panel is set up: label 0 holds the link-function caption, label 1 the
            // button text, and label 2 is left empty.
            IxgSelectPanelPartsOneActionButtonWithAnnotation LinkPanelOneButtonPartsParam = new IxgSelectPanelPartsOneActionButtonWithAnnotation();
            LinkPanelOneButtonPartsParam.LabelSet(0, SSConstLanguage.LanguageData.SelLinkFunction);
            LinkPanelOneButtonPartsParam.LabelSet(1, SSConstLanguage.LanguageData.Get("FU_BTN_DISPLAY_AUTOMATIC_OPEN_BUTTON"));
            LinkPanelOneButtonPartsParam.LabelSet(2, string.Empty);
            // Clicking the button jumps the tree menu to the screen-mode node.
            LinkPanelOneButtonPartsParam.ButtonClick += _JumpScreenMode_OnButtonClick;

            // 本画面でパネル表示する際に参照するパーツをリストに指定（参照順は左→右）
            // これを出さないと、標準でセレクトリンク機能を使用してしまう
            SelectPanelPartsList = new List<IxgSelectPanelPartsBase>() {
                LinkPanelOneButtonPartsParam,
            };
        }

        /// <summary>作動パターン設定に対して画面遷移する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="buttonNo"></param>
        private void _JumpScreenMode_OnButtonClick(object sender, int buttonNo)
        {
            // Reaches the hosting form two parent levels up and casts it to the type that exposes
            // the tree menu. The cast throws if the form is of a different type.
            var mainForm = (Parent)Parent.Parent.FindForm();

            // 一覧メニューの選択
            var selectNode = mainForm.TreeMenuSelect("FU_SCREEN_MODE", false);

            // ノードが見つかった場合
            if (selectNode != null)
            {
                // Focuses the tree only when the node was found; otherwise the error line below
                // logs the missing node.
                mainForm.SysConfTreeMenu.Focus();
            }
            else
            {
                AppCommon.Logger.Error("SysConfTreeMenu[FU_SCREEN_MODE] NOT FOUND.");
            }
        }

        #endregion リンクパネル

        /// <summary>
        /// DB登録処理実行実体
        /// </summary>
        /// <param name="errMsg">エラーメッセージ用</param>
        /// <returns>True=OK False=NG</returns>
        public override bool DoSave(SQLiteConnection sqlConn, ref string errMsg)
        {
            //更新対象リスト
            var updateList = new List<T_AUTOMATIC_OPEN_CONTACT_OUTPUT>();

            // グリッドの行数分処理を繰り返し
            for (int rowIndex = gdBase.Rows.Fixed; rowIndex < gdBase.Rows.Count; ++rowIndex)
            {
                //表示端末分処理
                for (int termCellIndex = gdBase.Cols.Frozen + 1; termCellIndex < gdBase.Cols.Count; termCellIndex += Enum.GetNames(typeof(_EVariableCol)).Length)
                {
                    // Each term is handled as a pair: this column holds output 1 and the next one
                    // holds output 2.
                    int colindex1 = termCellIndex;
                    int colindex2 = 1 + termCellIndex;

                    // A pair is skipped only when both of its cells are uneditable; one editable
                    // cell is enough to let a selection be saved.
                    if (gdBase.IsCellEditable(rowIndex, colindex1) || gdBase.IsCellEditable(rowIndex, colindex2))
                    {
                        // A record is created only when at least one output shows the marker. A
                        // pair with both cells blank adds nothing to updateList.
                        if (SSCommon.TryParseString(gdBase.GetData(rowIndex, colindex1)).Equals(MethodCommon.ADDRESSCREATE_SELECTED)
                        || SSCommon.TryParseString(gdBase.GetData(rowIndex, colindex2)).Equals(MethodCommon.ADDRESSCREATE_SELECTED))
                        {
                            //対象の行からRoomIdを取得
                            var roomId = _rowRoomList.First(x => x.TouRoom.TOU_NO_CD == gdBase.GetData(rowIndex, (int)_EField.XX_TOU_NO).ToString() && x.TouRoom.ROOM_NO_CD == gdBase.GetData(rowIndex, (int)_EField.XX_ROOM_NO).ToString()).TouRoom.Room.ROOM_ID;

                            // A selected output is written as 1 and an unselected one as 2. For
                            // example, marker and blank give CONTACT_OUTPUT1 = 1 and
                            // CONTACT_OUTPUT2 = 2. The term ID is taken from the output-1 column
                            // name, which is the same term as its pair.
                            var updateRec = new T_AUTOMATIC_OPEN_CONTACT_OUTPUT()
                            {
                                ROOM_ID = roomId,
                                OPEN_TERM_ID = GetColTermId(colindex1),
                                CONTACT_OUTPUT1 = SSCommon.TryParseString(gdBase.GetData(rowIndex, colindex1)).Equals(MethodCommon.ADDRESSCREATE_SELECTED) ? 1 : 2,
                                CONTACT_OUTPUT2 = SSCommon.TryParseString(gdBase.GetData(rowIndex, colindex2)).Equals(MethodCommon.ADDRESSCREATE_SELECTED) ? 1 : 2
                            };

                            // updateList ends up holding only the pairs with a selection, and it
                            // is passed to OldNewUpdate together with the baseline loaded earlier.
                            updateList.Add(updateRec);
                        }
                    }
                }
            }
            // DB更新
            SQLCommon.Transaction(sqlConn, (conn, trans) =>
            {
                //DB更新
                NorveviaDbEntityLight.OldNewUpdate(sqlConn,
                        _oldAutomaticOpenContactOutputList,
                        updateList,
                        null, null, null);
                // The commit happens inside the transaction callback, after OldNewUpdate has
                // returned.
                trans.Commit();
            });
            // 最新情報に更新
            _oldAutomaticOpenContactOutputList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_AUTOMATIC_OPEN_CONTACT_OUTPUT>(sqlConn);
            // 編集情報クリア
            gdBase.CellsEditClear();

            // Always reports success; an exception from the update propagates to the caller
            // instead of returning false.
            return true;
        }

        /// <summary>使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Only components are disposed here; the grid is released through the control
            // collection by the base Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListAutomaticOpenContactOutput));
            this.gdBase = new SupportTool.Ixg.Controls.IxgC1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // gdBase
            // 
            this.gdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gdBase.AllowEditFlagUpdate = true;
            this.gdBase.AllowFiltering = true;
            this.gdBase.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            this.gdBase.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.gdBase.AutoClipboard = true;
            this.gdBase.ClipboardCopyWithHide = false;
            this.gdBase.ClipboardCopyWithZeroWidth = true;
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:\"BackColor:AliceBlue;\";}\t";
            this.gdBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gdBase.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.gdBase.HelpEnabled = true;
            this.gdBase.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.gdBase.Location = new System.Drawing.Point(0, 0);
            this.gdBase.Name = "gdBase";
            this.gdBase.NullEmptyString = ";";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.gdBase.Size = new System.Drawing.Size(300, 300);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 4;
            // 
            // ListAutomaticOpenContactOutput
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.gdBase);
            this.Name = "ListAutomaticOpenContactOutput";
            this.Text = "ListElectricKeySetting";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
