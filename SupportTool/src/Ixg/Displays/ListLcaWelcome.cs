/*
 * Shows a grid for the terminals in one chosen building under one chosen LCA, where each row has
 * twenty contact-use check columns, and saves the edits. The constructor loads the lists from the
 * database, builds a select panel with two combo boxes and a display button, and lays out the grid
 * with the contact columns hidden. Picking a building fills the LCA combo. Pressing the button
 * reloads the data, joins each terminal with its welcome record for the chosen LCA (or a new
 * keys-only record), and binds the rows. DoSave later compares the loaded records with the bound
 * rows inside a transaction and then reloads the lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DravoDex.Net.System.Data.Common;
using DravoDex.Net.Application;
using QuaviLin.Entities.Setting;

using SupportTool.Commons;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Displays;
using SupportTool.Sql;
using System.Security.Cryptography;

namespace SupportTool.Ixg.Displays
{

    /**
     <summary>一覧子画面：ウェルカムボード表示</summary>
    */
    public class ListLcaWelcome : IxgListBase
    {
        // メンバ変数
        public IxgC1FlexGrid gdBase;

        private System.ComponentModel.IContainer components;

        /// <summary>初期表示の一覧一時保持エリア</summary>
        private List<M_TERM> _oldTermList;

        /// <summary>初期表示の一覧一時保持エリア</summary>
        private List<M_LCA> _oldLcaList;

        /// <summary>初期表示の一覧一時保持エリア</summary>
        private List<T_LCA_WELCOME> _oldLcaWelcomeList;

        /// <summary>端末一覧保持エリア</summary>
        private IReadOnlyList<M_TERM> _termList;

        /// <summary>画面表示用項目リスト</summary>
        public List<ListItem> DispItemList
        {
            // Stays null until the display button first builds the rows, and DoSave skips its
            // transaction while it is null.
            get;
            private set;
        }

        // コンストラクタ
        public ListLcaWelcome(System.Data.SQLite.SQLiteConnection sqlConn)
        {
            // Any exception during setup is logged and shown in a message box rather than thrown,
            // and the finally block still calls EndUpdate.
            try
            {
                // Windows フォーム デザイナーが必要とするメソッドです。
                InitializeComponent();

                // 言語対応
                this.FontInit();
                // The data is loaded before the panel is wired, because the combo-change handler
                // later reads _oldLcaList and _termList.
                _DataLoad(sqlConn);
                _SelectLinkPanelParamInit();
             
                // ローディング間の描画抑止
                gdBase.BeginUpdate();

                // 一覧初期化
                _GridSetup(gdBase);

                // エディットタイプコンボ初期設定
                _GridSetupComplete(
                    gdBase,
                    DispItemList,
                    new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate>
                    { },
                    null
                    );
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {  
                // ローディング間の描画抑止
                gdBase.EndUpdate();
            }
        }

        /// <summary>DBデータ取得</summary>
        /// <param name="sqlConn">SQLiteコネクション(DBからデータを取得するのに使用する)</param>
        private void _DataLoad(SQLiteConnection sqlConn)
        {
            // Grid rows come from the IxgDm7 terminals, and _termList from the IxgwLc ones; the
            // two kinds are kept apart.
            _oldTermList = SystemDataList.TouRoomInfoGet(sqlConn)
                            .Where(x => x.Term.TERM_KBN == (int)QuaviLin.IxgConsts.EDeviceKbn.IxgDm7)
                            .Select(x => x.Term).ToList();

            // All LCA and welcome rows are fetched with no filter; filtering by building and LCA
            // happens later in the handlers.
            _oldLcaList = sqlConn.SelectFetchToNewInstances<M_LCA>().ToList();
            _oldLcaWelcomeList = sqlConn.SelectFetchToNewInstances<T_LCA_WELCOME>().ToList();

            // 更新
            _termList = sqlConn.SelectFetchToNewInstances<M_TERM>("TERM_KBN" + "=" + "17");
        }

        /// <summary>一覧初期化</summary>
        /// <remarks>一覧の列定義、列固定などの初期設定を行っています。</remarks>
        /// <param name="grid">一覧コンポーネントのインスタンス</param>
        private void _GridSetup(IxgC1FlexGrid grid)
        {
            // 一覧行列一括設定
            gdBase.RowsColsSetup(
                Enum.GetNames(typeof(_EField)),
                3
                );

            // Hides the twenty contact columns until an LCA is chosen. The range relies on
            // CONTACT01 through CONTACT20 being contiguous in _EField, which makes them grid
            // columns 3 to 22, because the column names are passed to RowsColsSetup in enum order.
            for (int col = (int)_EField.LC_LCA_WELCOME_CONTACT01_USE_KBN; col <= ((int)_EField.LC_LCA_WELCOME_CONTACT20_USE_KBN); col++)
            {
                grid.Cols[col].Visible = false;
            }
        }

        /// <summary> 部品定義 </summary>
        /// <remarks>
        /// 部品を使用する場合は、ハンドラも接続してください。
        /// 接続するハンドラは、必要に応じて、部品クラスを継承したクラスやインターフェイスを実装したクラスを作って、
        /// そちらに定義してもいいのですが、簡単な場合は、直接下記に記述してOKです。
        /// </remarks>
        private void _SelectLinkPanelParamInit()
        {
            // A single select-panel part that holds two combo boxes and an action button. Its
            // events drive both the LCA list refresh and the grid display.
            var wig = new IxgSelectPanelPartsTwoComboBoxWithActionButton();

            // The label slots here are numbered 0 to 3, and the enum values are used only as plain
            // numbers: slot 0 gets the group title, 1 the building label, 2 the LCA label and 3
            // the button caption.
            wig.LabelSet((int)_ETouLcaTypePartsComboBoxIndex.TouNo, SSConstLanguage.LanguageData.Get("PANEL_GRP_LCA_DISPLAY"));
            wig.LabelSet((int)_ETouLcaTypePartsComboBoxIndex.LcaNo, SSConstLanguage.LanguageData.Get("PANEL_LBL_TOU_NO_NAME"));
            wig.LabelSet((int)_ETouLcaTypePartsComboBoxIndex.LcaNo + 1, SSConstLanguage.LanguageData.Get("PANEL_LBL_LCA"));
            wig.LabelSet(3, SSConstLanguage.LanguageData.Get("PANEL_BTN_DISPLAY"));

            // Building combo keys are TOU_ID converted to strings. The handlers match them against
            // TOU_ID.ToString(), so both sides must keep the same string form.
            wig.ComboBoxDataSourceSet((int)_ETouLcaTypePartsComboBoxIndex.TouNo,
                SystemDataList.TouList.ToDictionary(x => x.TOU_ID.ToString(), x => x.FullText()));
            // The LCA combo starts empty and is only filled once a building is chosen.
            wig.ComboBoxDataSourceSet((int)_ETouLcaTypePartsComboBoxIndex.LcaNo,
                new Dictionary<string, string>());

            wig.ComboBoxSelectedValueChanging += _TouLcaTypeFilter_OnComboBoxSelectedValueChanging;
            wig.ButtonClick += _TouLcaTypeFilter_OnButtonClick;

            // Registers this widget as the screen's only select-panel part.
            this.SelectPanelPartsList = new List<IxgSelectPanelPartsBase>() { wig };
        }

        /// <summary>コンボボックス選択変更</summary>
        private void _TouLcaTypeFilter_OnComboBoxSelectedValueChanging
            (object sender, int index, ref bool cancel, string oldValue, string newValue)
        {
            var me = (IxgSelectPanelPartsTwoComboBoxWithActionButton)sender;

            // Only a change of the building combo does any work; changes to the LCA combo fall
            // through to the default branch.
            switch (index)
            {
                case (int)_ETouLcaTypePartsComboBoxIndex.TouNo:
                    // newValue is used because this event fires while the selection is still
                    // changing. The LCA combo gets the LCAs of that building ordered by LCA_NO and
                    // keyed by LCA_ID text. Each caption comes from FullText with the M_TERM whose
                    // TERM_ID equals the LCA_ID, which is null when none matches. ToDictionary
                    // throws if two LCAs share an LCA_ID.
                    me.ComboBoxDataSourceSet((int)_ETouLcaTypePartsComboBoxIndex.LcaNo
                        , _oldLcaList.Where(x => x.TOU_ID.ToString() == newValue).OrderBy(x => x.LCA_NO).ToDictionary(
                            x => x.LCA_ID.ToString(),
                            x => x.FullText(_termList.FirstOrDefault(y => y.TERM_ID == x.LCA_ID))
                            )
                        );
                    me.ReArrange();
                    break;

                default:
                    // nop
                    break;
            }
        }

        /// <summary>ボタン押下</summary>
        private void _TouLcaTypeFilter_OnButtonClick(object sender, int index)
        {
            // Both ids come back as strings. The LCA combo's display text is kept so that it can
            // be written into the contact column headers.
            var me = (IxgSelectPanelPartsTwoComboBoxWithActionButton)sender;
            var touId = me.ComboBoxValueGet((int)_ETouLcaTypePartsComboBoxIndex.TouNo);
            var lcaId = me.ComboBoxValueGet((int)_ETouLcaTypePartsComboBoxIndex.LcaNo);
            var lcaFullName = me.ComboBoxTextGet((int)_ETouLcaTypePartsComboBoxIndex.LcaNo);

            // An invalid selection has already been warned about inside the check, so the handler
            // just returns.
            if(_HasSelecPanelInputErr(touId, lcaId))
            {
                return;
            }

            // 更新
            SQLiteConnection sqlConn = null;
            try
            {
                // Opens a connection only for this display, and the finally block closes it even
                // when loading or binding fails.
                sqlConn = SQLCommon.ROpenDataBese();

                // The lambda ignores its argument and uses the captured sqlConn.
                _IxgGridDisplaySwitching(sqlConn, __ =>
               {
                   // DBデータ取得
                   _DataLoad(sqlConn);

                   // 対象と棟部屋番号
                   var targetRoomList = SystemDataList.RoomList.Where(x => x.TOU_ID.ToString() == touId).ToList();

                   // 一覧データ作成
                   DispItemList = _oldTermList
                       .Where(x => targetRoomList.Any(y => y.ROOM_ID == x.ROOM_ID))
                       .Select(x =>
                       {
                           // Looks for an existing welcome record for this terminal and the chosen
                           // LCA, comparing the LCA_ID as text with the combo value.
                           var LcaWelcome = _oldLcaWelcomeList.FirstOrDefault(y => y.TERM_ID == x.TERM_ID && y.LCA_ID.ToString() == lcaId);
                           // With no stored record, a new one is built that carries only the
                           // terminal and LCA keys. long.Parse throws on non-numeric text, and
                           // that exception lands in the catch below.
                           if (LcaWelcome == null)
                           {
                               return new ListItem(
                               termSg: x.Clone(),
                               lca: _oldLcaList.FirstOrDefault(y => y.LCA_ID.ToString() == lcaId),
                               lcaWelcome: new T_LCA_WELCOME { TERM_ID = x.TERM_ID, LCA_ID = long.Parse(lcaId) }
                               );

                           }

                           else
                           {
                               return new ListItem(                           
                               termSg: x.Clone(),
                               lca: _oldLcaList.FirstOrDefault(y => y.LCA_ID.ToString() == lcaId),
                               lcaWelcome: LcaWelcome
                               );

                           }
                       }
                       )
                       .ToList();

                   // Writes the chosen LCA's caption into header row 2 of each contact column and
                   // shows the columns. For example, choosing an LCA captioned "A" puts "A" in row
                   // 2 of columns 3 to 22.
                   for (int col = (int)_EField.LC_LCA_WELCOME_CONTACT01_USE_KBN; col <= ((int)_EField.LC_LCA_WELCOME_CONTACT20_USE_KBN); col++)
                   {
                       gdBase.SetData(2, col, lcaFullName);
                       gdBase.Cols[col].Visible = true;
                   }

                   // 一覧に展開
                   gdBase.SetDataBinding(
                       DispItemList,
                       "",
                       true
                    );


               });
            }
            catch (Exception ex)
            {
                // Failures are logged and shown to the user, not rethrown; the grid keeps whatever
                // it showed before.
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref sqlConn);
            }
        }

        /// <summary>選択パネル入力チェック</summary>
        private bool _HasSelecPanelInputErr(string touId, string lcaId)
        {
            // Both empty gives the no-conditions message, and only an empty LCA gives the
            // LCA-missing message. A building left empty with an LCA chosen passes the check.
            var hasErr = false;
            var errMsg = "";
            if (string.IsNullOrEmpty(touId) && string.IsNullOrEmpty(lcaId))
            {
                errMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_LCA_NOT_CONDITIONS");
                hasErr = true;
            }
            else if (string.IsNullOrEmpty(lcaId))
            {
                errMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_LCA_LCA_NO_EMPTY");
                hasErr = true;
            }

            // Returns false at once when there is no error, so the warning box is shown only for a
            // failure.
            if (!hasErr) return false;

            // エラー表示
            SSCommon.MessageWarning(errMsg);

            return true;
        }

        /// <summary>保存</summary>
        /// <param name="errMsg">エラーメッセージ</param>
        /// <param name="sqlConn">SQLiteデータベースコネクション</param>
        /// <returns>true:画面を閉じてＯＫ, false:保存に失敗したので画面を閉じてない</returns>
        public override bool DoSave(SQLiteConnection sqlConn, ref string errMsg)
        {
            // Any exception is logged and rethrown, so the caller decides how to report it; errMsg
            // is not assigned here.
            try
            {
                // 削除分
                if (DispItemList != null)
                SQLCommon.Transaction(sqlConn, (_, trans) =>
                {
                    // 削除
                    var delList = _oldLcaWelcomeList.Where(x => DispItemList
                    .Any(y => y.TermSg.TERM_ID == x.TERM_ID && y.Lca.LCA_ID == x.LCA_ID)
                    ).ToList();
                    // The old list is limited to stored records whose (TERM_ID, LCA_ID) pair
                    // appears in the displayed rows. It is passed to OldNewUpdate along with every
                    // row's current record, so records for other buildings or LCAs are left out.
                    // Commit runs inside the Transaction callback.
                    sqlConn.OldNewUpdate(delList, DispItemList.Select(x => x.LcaWelcome));

                    trans.Commit();
                });

                // 初期表示の一覧一時より 一覧表示情報を再取得
                _DataLoad(sqlConn);

                // 一覧のデータ編集状態をクリア
                gdBase.CellsEditClear();

                // 終了
                return true;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                throw;
            }
        }

        /// <summary>使用中のリソースをすべてクリーンアップします。</summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing and non-null; the base class still runs
            // in every case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>デザイナー サポートに必要なメソッドです。</summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ListLcaWelcome));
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
            // ListLcaWelcome
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.gdBase);
            this.Name = "ListLcaWelcome";
            this.Text = "ListElectricKeySetting";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary> 棟部屋情報の列挙型項目 </summary>
        private enum _ETouLcaTypePartsComboBoxIndex
        {
            /// <summary>
            /// These values are the combo indices of the select panel: 0 for the building and 1 for
            /// the LCA.
            /// </summary>
            TouNo,
            LcaNo,
        }

        /// <summary> 一覧の列挙型項目 </summary>
        private enum _EField
        {
            /// <summary>
            /// The declaration order sets the grid column order, and each name matches a ListItem
            /// property of the same name.
            /// </summary>
            LC_LCA_WELCOME_TOU_NO_CD,
            LC_LCA_WELCOME_ROOM_NO_CD,
            LC_LCA_WELCOME_TERM_NM,
            /// <summary>
            /// Value 3 is the first contact column and the lower bound of both show/hide loops.
            /// </summary>
            LC_LCA_WELCOME_CONTACT01_USE_KBN,
            LC_LCA_WELCOME_CONTACT02_USE_KBN,
            LC_LCA_WELCOME_CONTACT03_USE_KBN,
            LC_LCA_WELCOME_CONTACT04_USE_KBN,
            LC_LCA_WELCOME_CONTACT05_USE_KBN,
            LC_LCA_WELCOME_CONTACT06_USE_KBN,
            LC_LCA_WELCOME_CONTACT07_USE_KBN,
            LC_LCA_WELCOME_CONTACT08_USE_KBN,
            LC_LCA_WELCOME_CONTACT09_USE_KBN,
            LC_LCA_WELCOME_CONTACT10_USE_KBN,
            LC_LCA_WELCOME_CONTACT11_USE_KBN,
            LC_LCA_WELCOME_CONTACT12_USE_KBN,
            LC_LCA_WELCOME_CONTACT13_USE_KBN,
            LC_LCA_WELCOME_CONTACT14_USE_KBN,
            LC_LCA_WELCOME_CONTACT15_USE_KBN,
            LC_LCA_WELCOME_CONTACT16_USE_KBN,
            LC_LCA_WELCOME_CONTACT17_USE_KBN,
            LC_LCA_WELCOME_CONTACT18_USE_KBN,
            LC_LCA_WELCOME_CONTACT19_USE_KBN,
            /// <summary>
            /// Value 22 is the last contact column and the upper bound of both show/hide loops.
            /// </summary>
            LC_LCA_WELCOME_CONTACT20_USE_KBN,
        }

        /// <summary>画面表示用項目です。</summary>
        public class ListItem : ListItemBase
        {
            /// <summary>
            /// The building code, room code and terminal name are fixed when the row is built and
            /// are read-only.
            /// </summary>
            public string LC_LCA_WELCOME_TOU_NO_CD { get; }
            public string LC_LCA_WELCOME_ROOM_NO_CD { get;  }
            public string LC_LCA_WELCOME_TERM_NM { get;  }
            /// <summary>
            /// Each of the twenty contact properties reads and writes the matching field of
            /// LcaWelcome. It is true only when the stored value's text is "1"; setting true stores
            /// 1 and setting false stores 2, so any other stored value reads as false.
            /// </summary>
            public bool LC_LCA_WELCOME_CONTACT01_USE_KBN
            {
                get => LcaWelcome.CONTACT01_USE_KBN.ToString() == "1";
                set => LcaWelcome.CONTACT01_USE_KBN = int.Parse(value ? "1" : "2");
            }
            public bool LC_LCA_WELCOME_CONTACT02_USE_KBN
            {
                get => LcaWelcome.CONTACT02_USE_KBN.ToString() == "1";
                set => LcaWelcome.CONTACT02_USE_KBN = int.Parse(value ? "1" : "2");
            }
            public bool LC_LCA_WELCOME_CONTACT03_USE_KBN
            {
                get => LcaWelcome.CONTACT03_USE_KBN.ToString() == "1";
                set => LcaWelcome.CONTACT03_USE_KBN = int.Parse(value ? "1" : "2");
            }
            public bool LC_LCA_WELCOME_CONTACT04_USE_KBN
            {
                get => LcaWelcome.CONTACT04_USE_KBN.ToString() == "1";
                set => LcaWelcome.CONTACT04_USE_KBN = int.Parse(value ? "1" : "2");
            }
            public bool LC_LCA_WELCOME_CONTACT05_USE_KBN
            {
                get => LcaWelcome.CONTACT05_USE_KBN.ToString() == "1";
                set => LcaWelcome.CONTACT05_USE_KBN = int.Parse(value ? "1" : "2");
            }
            public bool LC_LCA_WELCOME_CONTACT06_USE_KBN
            {
                get => LcaWelcome.CONTACT06_USE_KBN.ToString() == "1";
                set => LcaWelcome.CONTACT06_USE_KBN = int.Parse(value ? "1" : "2");
            }
            public bool LC_LCA_WELCOME_CONTACT07_USE_KBN
            {
                get => LcaWelcome.CONTACT07_USE_KBN.ToString() == "1";
                set => LcaWelcome.CONTACT07_USE_KBN = int.Parse(value ? "1" : "2");
            }
            public bool LC_LCA_WELCOME_CONTACT08_USE_KBN
            {
                get => LcaWelcome.CONTACT08_USE_KBN.ToString() == "1";
                set => LcaWelcome.CONTACT08_USE_KBN = int.Parse(value ? "1" : "2");
            }
            public bool LC_LCA_WELCOME_CONTACT09_USE_KBN
            {
                get => LcaWelcome.CONTACT09_USE_KBN.ToString() == "1";
                set => LcaWelcome.CONTACT09_USE_KBN = int.Parse(value ? "1" : "2");
            }
            public bool LC_LCA_WELCOME_CONTACT10_USE_KBN
            {
                get => LcaWelcome.CONTACT10_USE_KBN.ToString() == "1";
                set => LcaWelcome.CONTACT10_USE_KBN = int.Parse(value ? "1" : "2");
            }
            public bool LC_LCA_WELCOME_CONTACT11_USE_KBN
            {
                get => LcaWelcome.CONTACT11_USE_KBN.ToString() == "1";
                set => LcaWelcome.CONTACT11_USE_KBN = int.Parse(value ? "1" : "2");
            }
            public bool LC_LCA_WELCOME_CONTACT12_USE_KBN
            {
                get => LcaWelcome.CONTACT12_USE_KBN.ToString() == "1";
                set => LcaWelcome.CONTACT12_USE_KBN = int.Parse(value ? "1" : "2");
            }
            public bool LC_LCA_WELCOME_CONTACT13_USE_KBN
            {
                get => LcaWelcome.CONTACT13_USE_KBN.ToString() == "1";
                set => LcaWelcome.CONTACT13_USE_KBN = int.Parse(value ? "1" : "2");
            }
            public bool LC_LCA_WELCOME_CONTACT14_USE_KBN
            {
                get => LcaWelcome.CONTACT14_USE_KBN.ToString() == "1";
                set => LcaWelcome.CONTACT14_USE_KBN = int.Parse(value ? "1" : "2");
            }
            public bool LC_LCA_WELCOME_CONTACT15_USE_KBN
            {
                get => LcaWelcome.CONTACT15_USE_KBN.ToString() == "1";
                set => LcaWelcome.CONTACT15_USE_KBN = int.Parse(value ? "1" : "2");
            }
            public bool LC_LCA_WELCOME_CONTACT16_USE_KBN
            {
                get => LcaWelcome.CONTACT16_USE_KBN.ToString() == "1";
                set => LcaWelcome.CONTACT16_USE_KBN = int.Parse(value ? "1" : "2");
            }
            public bool LC_LCA_WELCOME_CONTACT17_USE_KBN
            {
                get => LcaWelcome.CONTACT17_USE_KBN.ToString() == "1";
                set => LcaWelcome.CONTACT17_USE_KBN = int.Parse(value ? "1" : "2");
            }
            public bool LC_LCA_WELCOME_CONTACT18_USE_KBN
            {
                get => LcaWelcome.CONTACT18_USE_KBN.ToString() == "1";
                set => LcaWelcome.CONTACT18_USE_KBN = int.Parse(value ? "1" : "2");
            }
            public bool LC_LCA_WELCOME_CONTACT19_USE_KBN
            {
                get => LcaWelcome.CONTACT19_USE_KBN.ToString() == "1";
                set => LcaWelcome.CONTACT19_USE_KBN = int.Parse(value ? "1" : "2");
            }
            public bool LC_LCA_WELCOME_CONTACT20_USE_KBN
            {
                get => LcaWelcome.CONTACT20_USE_KBN.ToString() == "1";
                set => LcaWelcome.CONTACT20_USE_KBN = int.Parse(value ? "1" : "2");
            }

            /// <summary>室情報</summary>
            public M_TERM TermSg { get; }

            /// <summary>LCA情報</summary>
            public M_LCA Lca { get; }

            /// <summary>ウェルカムボードフォルダ対象情報</summary>
            public T_LCA_WELCOME LcaWelcome { get; }


            // コンストラクタ
            public ListItem(M_TERM termSg, M_LCA lca, T_LCA_WELCOME lcaWelcome)
            {
                // Resolves the building and room codes from the terminal's ROOM_ID. TermSg must
                // not be null, since termSg.ROOM_ID is read first.
                var joinInfo = new TouRoomJoinInfo<M_TERM>(termSg, termSg.ROOM_ID);

                TermSg = termSg;
                Lca = lca;
                LcaWelcome = lcaWelcome;
                // These are copied once from the join, so later changes to TermSg do not show in
                // these columns.
                LC_LCA_WELCOME_TOU_NO_CD = joinInfo.TOU_NO_CD;
                LC_LCA_WELCOME_ROOM_NO_CD = joinInfo.ROOM_NO_CD;
                LC_LCA_WELCOME_TERM_NM = termSg.TERM_NM;

            }
        }
    }
}
