/*
 * Shows one grid row per IxgDm7 terminal with its access controller cooperation settings from
 * M_SG, and writes edited rows back. The constructor loads the M_SG rows and the terminal,
 * building and room list into DispItemList. It then builds the columns from _EField, fills the
 * rows and hands three change handlers to the base grid. The handlers colour each dependent cell
 * as uneditable, editable or changed, comparing it with the values loaded into DispItemList.
 * DoSave validates edited rows with _HasInputErr, then in a transaction clones each edited row's
 * M_SG, fills it from the grid, encrypts the PINs and updates it. Afterwards it reloads
 * everything, so the saved values become the new baseline.
 */
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using SupportTool.Ixg.Controls;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SSCommon = SupportTool.Commons.SSCommon;
using SSConst = SupportTool.Commons.SSConst;
using SSConstLanguage = SupportTool.Commons.SSConstLanguage;

namespace SupportTool.Ixg.Displays
{
    public partial class ListAccessControllerCooperation : IxgListBase
    {
        //--------------------
        // 定数
        //--------------------

        /// <summary>解錠検出時間区分デフォルト値</summary>
        private const int DETECTION_TIME_EDGE = 0;

        /// <summary>解錠検出時間 最短100ms</summary>
        private const int DETECTION_TIME_SHORTEST = 100;

        /// <summary>解錠検出時間 最長1000ms</summary>
        private const int DETECTION_TIME_LONGEST = 1000;

        /// <summary>
        /// フィールド
        /// </summary>
        private enum _EField
        {
            /// <summary>
            /// Member order is the column order: each (int)_EField value is used directly as a grid
            /// column index. The member names are passed to RowsColsSetup and matched as text in
            /// BaseGrid_AfterEdit, so renaming or reordering a member moves or breaks the matching
            /// column.
            /// </summary>
            XX_TOU_NO,                                              // 棟No
            XX_ROOM_NO,                                             // 室No
            XX_TERM_NM,                                             // 端末名称
            /// <summary>
            /// Holds M_SG.TERM_ID; every change handler and DoSave use this cell to find the row's
            /// ListItem in DispItemList.
            /// </summary>
            SG_ACCESS_CONTROLLER_COOPERATION_TERM_ID,               // 端末識別ID
            /// <summary>
            /// Only the value 1 makes the dependent PIN, mode, unit and time cells editable, while
            /// _HasInputErr skips rows whose value is 2.
            /// </summary>
            SG_ACCESS_CONTROLLER_COOPERATION_KBN,                   // アクセスコントローラ連動区分
            SG_ACCESS_CONTROLLER_COOPERATION_PIN_CODE_OUTPUT_MODE_KBN, // -暗証番号出力区分
            SG_ACCESS_CONTROLLER_COOPERATION_PIN_4_8BIT_CD,         // -暗証番号(4/8bit)
            SG_ACCESS_CONTROLLER_COOPERATION_PIN_26BIT_WIEGAND_CD,  // -暗証番号(26bit,biegand形式)
            /// <summary>
            /// Holds the string "0" or "1" taken from ListItem.DetectionTimeUnit; "0" means the
            /// detection time is saved as 0, and the time cell is then neither editable nor
            /// validated.
            /// </summary>
            SG_ACCESS_CONTROLLER_COOPERATION_UNLOCK_DETECTION_TIME_UNIT,//-解錠検出時間単位
            SG_ACCESS_CONTROLLER_COOPERATION_UNLOCK_DETECTION_TIME, //-解錠検出時間
        }

        /// <summary>
        /// 暗証番号出力区分
        /// </summary>
        private enum _EPinCodeOutputModeKbn
        {
            /// <summary>
            /// These integers are the keys of the output mode combo and the values stored in
            /// M_SG.PIN_CODE_OUTPUT_MODE_KBN; grid cells are cast straight to this enum, so the
            /// combo keys must match them.
            /// </summary>
            Bit4 = 0,                                               // 4bit形式
            Bit8 = 1,                                               // 8bit形式
            Bit26 = 2,                                              // 26bit,Wiegand形式
            None = 3                                                // 出力しない
        }

        /// <summary>
        /// 一覧向けクラス
        /// </summary>
        private class ListItem
        {
            //------
            // 表示情報
            //------
            public string TouNo { get; set; }
            public string RoomNo { get; set; }
            public string TermNm { get; set; }
            //------
            // 関連情報
            //------
            public M_SG SgInfo { get; set; }

            /// <summary>
            /// Copies the display text from the terminal entry and keeps a reference to the loaded
            /// M_SG, which the change handlers use as the unedited baseline when deciding whether a
            /// cell has changed.
            /// </summary>
            public ListItem(ConfigFiles.SystemDataList.TermTouRoom termTouRoom, M_SG sgInfo)
            {
                TouNo = termTouRoom.TOU_NO_CD;
                RoomNo = termTouRoom.ROOM_NO_CD;
                TermNm = termTouRoom.Term.TERM_NM;
                SgInfo = sgInfo;

                // Derives the unit from the stored time: 0 gives "0", any other value such as 500
                // gives "1". The change handlers compare the unit cell against this string to tell
                // whether the unit was edited.
                DetectionTimeUnit = sgInfo.UNLOCK_DETECTION_TIME == 0 ? "0" : "1";

            }

            /// <summary>
            /// Set only in the constructor, so it stays the load-time baseline for the unit cell
            /// until the next reload.
            /// </summary>
            public string DetectionTimeUnit { get; set; }

        }

        /// <summary>データリスト</summary>
        private List<ListItem> DispItemList { get; set; }

        //--------------------
        // コンストラクタ
        //--------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sqlConn">SQLiteコネクション</param>
        public ListAccessControllerCooperation(SQLiteConnection sqlConn)
        {
            // Any failure while building, loading or setting up the grid is logged and shown in an
            // error box instead of being thrown, so the form is still returned. AfterEdit is
            // subscribed last, so it is not attached when initialisation throws.
            try
            {
                InitializeComponent();

                // フォントを初期化する
                this.FontInit();

                // 初期化
                _InitializesAccessControllerCooperation(sqlConn);

                // 編集相関
                gdBase.AfterEdit += BaseGrid_AfterEdit;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="sqlConn">SQLiteコネクション</param>       
        private void _InitializesAccessControllerCooperation(SQLiteConnection sqlConn)
        {
            // Loading runs before BeginUpdate, so a load failure leaves the grid untouched, and
            // EndUpdate in finally resumes drawing even when grid setup throws. The map given to
            // _GridSetupComplete ties each of the three selector columns to the handler that
            // recolours the cells depending on it. DoSave calls this method again after saving.
            try
            {
                // データ取得
                _DataLoad(sqlConn);

                // 描画停止
                gdBase.BeginUpdate();

                // グリッド初期化
                _GridSetup();

                // グリッドデータ設定
                _GridDataSetup();

                // セル連動処理
                _GridSetupComplete(gdBase, null,
                    new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate>{                        
                        {(int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_KBN, _OnAccessControllerCooperationKbnChanged},
                        {(int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_PIN_CODE_OUTPUT_MODE_KBN, _OnPinCodeOutputModeChanged },
                        {(int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_UNLOCK_DETECTION_TIME_UNIT, _OnUnlockDetectionTimeUnitChanged},
                    },
                    null
                );

            }
            finally
            {
                gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// データ取得
        /// </summary>
        /// <param name="sqlConn">SQLiteコネクション</param>          
        private void _DataLoad(SQLiteConnection sqlConn)
        {
            // M_SGデータ取得
            var sgList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_SG>(sqlConn);

            // データ取得
            var termTouRoomList = ConfigFiles.SystemDataList.TouRoomInfoGet(sqlConn,
                QuaviLin.IxgConsts.EDeviceKbn.IxgDm7);

            // 表示用リスト作成
            DispItemList = termTouRoomList.Select(x =>
            {
                // Pairs each terminal with its M_SG row by TERM_ID. First throws if a terminal has
                // no M_SG row, which fails the whole load and ends in the caller's catch; if
                // several rows share a TERM_ID, the first is used.
                return new ListItem(x, sgList.First(y => y.TERM_ID == x.Term.TERM_ID));

            }).ToList();

        }

        /// <summary>
        /// Gridのセットアップ
        /// </summary>
        private void _GridSetup()
        {
            //--------------
            // 列ヘッダ設定
            //--------------
            gdBase.RowsColsSetup(Enum.GetNames(typeof(_EField)), 3);

            //--------------
            // 列定義
            //--------------
            // 暗証番号(4/8bit)
            gdBase.Cols[(int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_PIN_4_8BIT_CD].
                TextAlign = TextAlignEnum.LeftCenter;
            // 解錠検出時間
            gdBase.Cols[(int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_UNLOCK_DETECTION_TIME].
                TextAlign = TextAlignEnum.RightCenter;
            // コンボ
            // ・アクセスコントローラ連動区分
            gdBase.ColumnDataMapSet<int>(
                gdBase.Cols[(int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_KBN],
                SupportTool.ConfigFiles.ComboBoxItems.Get("CMB_ACCESS_CONTROL_COORDINATION_KBN").ToDictionary(x => int.Parse(x.Key), y => y.Value),
                isSort: true);

            // ・暗証番号
            gdBase.ColumnDataMapSet<int>(
                gdBase.Cols[(int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_PIN_CODE_OUTPUT_MODE_KBN],
                SupportTool.ConfigFiles.ComboBoxItems.Get("CMB_PIN_CODE_OUTPUT_MODE_KBN").ToDictionary(x => int.Parse(x.Key), y => y.Value),
                isSort: true);

            // ・解錠検出時間単位区分
            gdBase.ColumnDataMapSet<int>(
                gdBase.Cols[(int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_UNLOCK_DETECTION_TIME_UNIT],
                SupportTool.ConfigFiles.ComboBoxItems.Get("CMB_AC_UNLOCK_DETECTION_TIME_UNIT").ToDictionary(x => int.Parse(x.Key), y => y.Value),
                isSort: true);

        }

        /// <summary>
        /// Gridのデータ設定
        /// </summary>
        private void _GridDataSetup()
        {
            // 表示リスト分ループ
            foreach (var termItem in DispItemList)
            {
                // グリッド行に反映
                Row dp = gdBase.Rows.Add();
                // Rows follow DispItemList order, and each value goes to the column index of its
                // _EField member.
                dp[(int)_EField.XX_TOU_NO] = termItem.TouNo;
                dp[(int)_EField.XX_ROOM_NO] = termItem.RoomNo;
                dp[(int)_EField.XX_TERM_NM] = termItem.TermNm;

                // This cell is how the handlers and DoSave get back to the row's ListItem.
                dp[(int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_TERM_ID] =
                    termItem.SgInfo.TERM_ID;
                dp[(int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_KBN] =
                    termItem.SgInfo.ACCESS_CONTROL_COORDINATION_KBN;
                dp[(int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_PIN_CODE_OUTPUT_MODE_KBN] =
                    termItem.SgInfo.PIN_CODE_OUTPUT_MODE_KBN;
                // The PIN is shown as plain text decrypted from the stored cipher text; DoSave
                // encrypts the cell text again with DPAPIUtil when saving.
                dp[(int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_PIN_4_8BIT_CD] =
                    Models.DecryptDPAPIUtil.Decrypt(termItem.SgInfo.PIN_4_8BIT_CD_CIPHER_TEXT);
                dp[(int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_UNLOCK_DETECTION_TIME_UNIT] =
                    termItem.DetectionTimeUnit;
                // A stored time of 0 leaves the time cell empty. The handlers read an empty cell
                // as 0, so it still equals the stored 0 and is not coloured as changed.
                if (termItem.SgInfo.UNLOCK_DETECTION_TIME != 0)
                {
                    dp[(int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_UNLOCK_DETECTION_TIME] =
                        termItem.SgInfo.UNLOCK_DETECTION_TIME;
                }
            }
        }

        //==============
        // UIイベント
        //==============
        /// <summary>
        /// 「アクセスコントローラ連動区分」の変更時イベント
        /// </summary>
        /// <param name="rowIndex">変更行</param>
        /// <param name="cellStatusUpdate">セル編集状態更新</param>
        private void _OnAccessControllerCooperationKbnChanged(int rowIndex, bool cellStatusUpdate = true)
        {
            // Recolours all four dependent cells of the row, because each one's editable state
            // depends on the cooperation value. Each cell is compared with the value loaded from
            // the database, not with its previous display value.
            try
            {
                // 画面表示値
                long termId = SSCommon.TryParseInt64(gdBase.GetData(rowIndex, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_TERM_ID));
                int accessControllerCooperationKbn = SSCommon.TryParseInt32(gdBase.GetData(rowIndex, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_KBN));
                // The mode cell holds the int key from the combo map and is unboxed straight to
                // the enum; if the cell holds anything else the cast throws, and the catch logs
                // and shows the message.
                _EPinCodeOutputModeKbn pinCodeOutputModeKbn = (_EPinCodeOutputModeKbn)gdBase.GetData(rowIndex, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_PIN_CODE_OUTPUT_MODE_KBN);
                string dispData_Pin = SSCommon.TryParseString(gdBase.GetData(rowIndex, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_PIN_4_8BIT_CD));
                string dispData_DetectionTimeUnit = SSCommon.TryParseString(gdBase.GetData(rowIndex,
                    (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_UNLOCK_DETECTION_TIME_UNIT));
                // A null time cell is replaced by 0 before parsing, matching how _GridDataSetup
                // leaves a stored 0 blank.
                int dispData_DetectionTimer = SSCommon.TryParseInt32(gdBase.GetData(rowIndex,
                   (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_UNLOCK_DETECTION_TIME) ?? 0);

                // 一覧内情報
                ListItem termItem = DispItemList.First(x => x.SgInfo.TERM_ID == termId);
                M_SG sgInfo = termItem.SgInfo;

                // アクセスコントローラ連動区分が「連動する」場合に編集可能となる項目群
                bool isEditable = _GetEnabledFlag_PinCodeOutputMode_DetectionTimeUnit(accessControllerCooperationKbn);

                // セルの背景色設定
                gdBase.GetCellRange(rowIndex, 
                    (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_PIN_CODE_OUTPUT_MODE_KBN).StyleNew.BackColor =
                    _GetCellBackColor(isEditable, sgInfo.PIN_CODE_OUTPUT_MODE_KBN, (int)pinCodeOutputModeKbn);

                // Compares the unit string with the one derived at load: for a stored time of 500
                // the baseline is "1", so switching the cell to "0" shows the changed colour.
                gdBase.GetCellRange(rowIndex, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_UNLOCK_DETECTION_TIME_UNIT).StyleNew.BackColor =
                    _GetCellBackColor(isEditable, termItem.DetectionTimeUnit, dispData_DetectionTimeUnit);

                // isEditable is reused for each later cell with a stricter rule: the 4/8-bit PIN
                // also needs mode Bit4 or Bit8.
                isEditable = _GetEnabledFlag_Pin4Bit8Bit(accessControllerCooperationKbn, pinCodeOutputModeKbn);

                gdBase.GetCellRange(rowIndex, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_PIN_4_8BIT_CD).StyleNew.BackColor =
                    _GetCellBackColor(isEditable, Models.DecryptDPAPIUtil.Decrypt(sgInfo.PIN_4_8BIT_CD_CIPHER_TEXT), dispData_Pin);

                // The detection time also needs a unit other than "0", read from the current cell
                // rather than the stored value.
                isEditable = _GetEnabledFlag_UnlockDetectionTime(accessControllerCooperationKbn, dispData_DetectionTimeUnit);

                // Example: with cooperation 1 and unit "1", a stored time of 0 and a blank cell
                // give the editable colour, while typing 300 gives the changed colour.
                gdBase.GetCellRange(rowIndex, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_UNLOCK_DETECTION_TIME).StyleNew.BackColor =
                   _GetCellBackColor(isEditable, sgInfo.UNLOCK_DETECTION_TIME, dispData_DetectionTimer);

            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }


        /// <summary>
        /// 「暗証番号」、の変更時イベント
        /// </summary>
        /// <param name="rowIndex">変更行</param>
        /// <param name="cellStatusUpdate">セル編集状態更新</param>
        private void _OnPinCodeOutputModeChanged(int rowIndex, bool cellStatusUpdate = true)
        {
            // Only the PIN cell depends on the output mode, so only that cell is recoloured. With
            // cellStatusUpdate false this handler returns at once; the other two handlers ignore
            // the flag.
            try
            {
                // 強制更新を行わない場合は終了
                if (!cellStatusUpdate) { return; }

                // 画面表示値
                long termId = SSCommon.TryParseInt64(gdBase.GetData(rowIndex, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_TERM_ID));
                int accessControllerCooperationKbn = SSCommon.TryParseInt32(gdBase.GetData(rowIndex, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_KBN));
                _EPinCodeOutputModeKbn pinCodeOutputModeKbn = (_EPinCodeOutputModeKbn)gdBase.GetData(rowIndex, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_PIN_CODE_OUTPUT_MODE_KBN);
                string dispData_Pin = SSCommon.TryParseString(gdBase.GetData(rowIndex, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_PIN_4_8BIT_CD));

                // 一覧内情報
                ListItem termItem = DispItemList.First(x => x.SgInfo.TERM_ID == termId);
                M_SG sgInfo = termItem.SgInfo;

                // アクセスコントローラ連動区分が「連動する」かつ、暗証番号出力区分が4bit/8bit形式であれば、暗証番号を編集可
                bool isEditable = _GetEnabledFlag_Pin4Bit8Bit(accessControllerCooperationKbn, pinCodeOutputModeKbn);

                // Example: cooperation 1 with mode Bit26 greys the PIN cell whatever it holds;
                // mode Bit8 with a PIN that differs from the decrypted stored one shows the
                // changed colour.
                gdBase.GetCellRange(rowIndex, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_PIN_4_8BIT_CD).StyleNew.BackColor =
                        _GetCellBackColor(isEditable, Models.DecryptDPAPIUtil.Decrypt(sgInfo.PIN_4_8BIT_CD_CIPHER_TEXT), dispData_Pin);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }

        }

        /// <summary>
        /// 「解錠検出単位」の値変更時
        /// </summary>
        /// <param name="rowIndex">変更行</param>        
        /// <param name="cellStatusUpdate">セル編集状態更新</param>
        private void _OnUnlockDetectionTimeUnitChanged(int rowIndex, bool cellStatusUpdate = true)
        {
            // Only the detection time cell depends on the unit, so only it is recoloured, reading
            // a blank time cell as 0 like the cooperation handler does.
            try
            {
                // 画面表示値
                long termId = SSCommon.TryParseInt64(gdBase.GetData(rowIndex, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_TERM_ID));
                int accessControllerCooperationKbn = SSCommon.TryParseInt32(gdBase.GetData(rowIndex, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_KBN));

                string dispData_DetectionTimeUnit = SSCommon.TryParseString(gdBase.GetData(rowIndex,
                    (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_UNLOCK_DETECTION_TIME_UNIT));
                int dispData_DetectionTimer = SSCommon.TryParseInt32(gdBase.GetData(rowIndex,
                    (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_UNLOCK_DETECTION_TIME) ?? 0);
                // 一覧内情報
                ListItem termItem = DispItemList.First(x => x.SgInfo.TERM_ID == termId);
                M_SG sgInfo = termItem.SgInfo;

                // アクセスコントローラ連動区分が「連動する」かつ、解錠検出時間単位が"0"以外であれば、解錠検出時間を編集可
                bool isEditable = _GetEnabledFlag_UnlockDetectionTime(accessControllerCooperationKbn, dispData_DetectionTimeUnit);

                gdBase.GetCellRange(rowIndex, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_UNLOCK_DETECTION_TIME).StyleNew.BackColor =
                       _GetCellBackColor(isEditable, sgInfo.UNLOCK_DETECTION_TIME, dispData_DetectionTimer);

            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// セル編集後の動作制御
        /// </summary>
        /// <param name="sender">イベント発行者</param>
        /// <param name="e">イベントデータ</param>
        private void BaseGrid_AfterEdit(object sender, RowColEventArgs e)
        {
            // Runs after every cell edit but acts only on the detection time column, which it
            // finds by the column's name rather than its index.
            try
            {
                int rowIndex = e.Row;
                int colIndex = e.Col;

                var col = gdBase.Cols[colIndex];
                string colName = col.Name;

                //------------
                // 編集後処理
                // 解錠検出時間
                //------------
                if (colName == "SG_ACCESS_CONTROLLER_COOPERATION_UNLOCK_DETECTION_TIME")
                {
                    string detectionTime = SSCommon.TryParseString(gdBase.GetData(rowIndex, colIndex));

                    // 入力時は数値変換
                    if (!string.IsNullOrEmpty(detectionTime))
                    {
                       // Stores typed text as an int so later reads compare and validate
                       // numerically. Text such as "12a", or a number beyond int range, makes
                       // int.Parse throw; the catch logs and shows it, and the cell keeps its
                       // text.
                       gdBase.SetData(rowIndex, colIndex, int.Parse(detectionTime));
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
        /// 編集可否での背景色
        /// </summary>
        /// <typeparam name="T">比較するデータの型</typeparam>
        /// <param name="isEditable">True=編集可能、False編集不可</param>
        /// <param name="oldData">旧データ</param>
        /// <param name="dispData">画面表示分</param>
        /// <returns></returns>
        private Color _GetCellBackColor<T>(bool isEditable, T oldData, T dispData)
            where T : IComparable
        {
            // 編集不可時はグレー
            if (!isEditable)
            {
                // An uneditable cell gets the uneditable colour whatever it holds, so a disabled
                // cell is never marked as changed. Otherwise CompareTo on the stored value
                // decides: equal gives the editable colour, different gives the editing colour.
                // oldData must not be null, because CompareTo is called on it.
                return SSConst.m_ColorUnEditable;
            }
            // 編集可であり、画面表示分に変更があれば変更中
            return oldData.CompareTo(dispData) != 0 ? SSConst.m_ColorEditing : SSConst.m_ColorEditable;

        }

        /// <summary>
        /// True only when the cooperation value is 1; it decides whether the output mode and unit
        /// cells are editable.
        /// </summary>
        private bool _GetEnabledFlag_PinCodeOutputMode_DetectionTimeUnit(int accessControllerCooperationKbn)
        {
            return accessControllerCooperationKbn ==
                    int.Parse("1");
        }

        /// <summary>
        /// True when cooperation is 1 and the mode is Bit4 or Bit8; Bit26 and None leave the
        /// 4/8-bit PIN uneditable.
        /// </summary>
        private bool _GetEnabledFlag_Pin4Bit8Bit(int accessControllerCooperationKbn,
            _EPinCodeOutputModeKbn pinCodeOutputModeKbn)
        {
            return accessControllerCooperationKbn == int.Parse("1")
                && (pinCodeOutputModeKbn == _EPinCodeOutputModeKbn.Bit4
                || pinCodeOutputModeKbn == _EPinCodeOutputModeKbn.Bit8);

        }

        /// <summary>
        /// True when cooperation is 1 and the unit string is not "0"; detectionTimeUnit must not be
        /// null, because Equals is called on it.
        /// </summary>
        private bool _GetEnabledFlag_UnlockDetectionTime(int accessControllerCooperationKbn, string detectionTimeUnit)
        {
            return accessControllerCooperationKbn == int.Parse("1")
                && !detectionTimeUnit.Equals("0");


        }


        /// <summary>
        /// 保存実行
        /// </summary>
        /// <param name="sqlConn">SQLiteConnection</param>
        /// <param name="errMsg">エラーメッセージ</param>
        /// <returns>正常か(True=正常)</returns>
        public override bool DoSave(SQLiteConnection sqlConn, ref string errMsg)
        {
            //--------
            // 入力チェック
            //--------
            if (_HasInputErr(ref errMsg))
            {
                // Validation runs before any write; when it fails, errMsg holds the last error
                // found and nothing is saved.
                return false;
            }

            // 初期値
            M_SG initialValue = new M_SG();

            //--------
            // 保存
            //--------
            SupportTool.Sql.SQLCommon.Transaction(sqlConn, (_, trans) =>
                {
                    // 変更対象分ループ
                    for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
                    {
                        // EDIT_ROW is read by column name, not by an _EField index, and rows
                        // without a true flag keep their database values. Each edited row's M_SG
                        // is cloned, so the loaded object in DispItemList stays unchanged until
                        // the reload.
                        if (!SSCommon.TryParseBoolean(gdBase.GetData(i, "EDIT_ROW")))
                        {
                            continue;
                        }

                        // 更新データ
                        M_SG upd = NorveviaDbEntityLight.Clone(DispItemList.First(x => x.SgInfo.TERM_ID ==
                            SSCommon.TryParseInt64(gdBase.GetData(i, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_TERM_ID))).SgInfo);

                        // ■アクセスコントローラ連動区分
                        upd.ACCESS_CONTROL_COORDINATION_KBN = (int)gdBase.GetData(i, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_KBN);

                        // アクセスコントローラ連動区分が「連動する」場合
                        if (upd.ACCESS_CONTROL_COORDINATION_KBN == int.Parse("1"))
                        {
                            // ■暗証番号出力区分
                            upd.PIN_CODE_OUTPUT_MODE_KBN = (int)gdBase.GetData(i, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_PIN_CODE_OUTPUT_MODE_KBN);

                           // The mode decides which PIN fields take grid text. Both cipher fields
                           // are written encrypted, and unused ones get the defaults of a new
                           // M_SG. The detection time is then saved as 0 when the unit cell is
                           // "0", otherwise as the parsed time cell; for example unit "1" with 250
                           // saves 250.
                           _EPinCodeOutputModeKbn pinOutputMode =  (_EPinCodeOutputModeKbn)upd.PIN_CODE_OUTPUT_MODE_KBN;

                            // ・暗証番号(4/8bit)
                            // ・暗証番号(26bit)
                            switch (pinOutputMode)
                            {
                                // Bit4 and Bit8 take the PIN from the grid and reset the 26-bit
                                // PIN to its default.
                                case _EPinCodeOutputModeKbn.Bit4:
                                case _EPinCodeOutputModeKbn.Bit8:
                                    upd.PIN_4_8BIT_CD_CIPHER_TEXT = DPAPIUtil.Encrypt(SSCommon.TryParseString(gdBase.GetData(i, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_PIN_4_8BIT_CD)));
                                    upd.PIN_26BIT_WIEGAND_CD_CIPHER_TEXT = DPAPIUtil.Encrypt(initialValue.PIN_26BIT_WIEGAND_CD);
                                    break;
                                // None resets both PINs to defaults; Bit26 has no case, so both
                                // cipher fields keep the cloned values.
                                case _EPinCodeOutputModeKbn.None:
                                    upd.PIN_4_8BIT_CD_CIPHER_TEXT = DPAPIUtil.Encrypt(initialValue.PIN_4_8BIT_CD);
                                    upd.PIN_26BIT_WIEGAND_CD_CIPHER_TEXT = DPAPIUtil.Encrypt(initialValue.PIN_26BIT_WIEGAND_CD);
                                    break;
                            }

                            // ・解錠検出時間
                            upd.UNLOCK_DETECTION_TIME =
                                SSCommon.TryParseString(gdBase.GetData(i, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_UNLOCK_DETECTION_TIME_UNIT)).Equals("0")
                                ? 0
                                : SSCommon.TryParseInt32(gdBase.GetData(i, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_UNLOCK_DETECTION_TIME));
                        }
                        else
                        {
                            // Any cooperation value other than 1 resets the mode, both PINs and
                            // the detection time to the defaults of a new M_SG.
                            upd.PIN_CODE_OUTPUT_MODE_KBN = initialValue.PIN_CODE_OUTPUT_MODE_KBN;
                            upd.PIN_4_8BIT_CD_CIPHER_TEXT = DPAPIUtil.Encrypt(initialValue.PIN_4_8BIT_CD);
                            upd.PIN_26BIT_WIEGAND_CD_CIPHER_TEXT = DPAPIUtil.Encrypt(initialValue.PIN_26BIT_WIEGAND_CD);
                            upd.UNLOCK_DETECTION_TIME = initialValue.UNLOCK_DETECTION_TIME;
                        }

                        // DB反映
                        if (NorveviaDbEntityLight.Update(upd, sqlConn) != 1)
                        {
                            // The update must touch exactly one row. A count of 0 or more than 1
                            // raises an error naming the TERM_ID, such as "M_SG: NOT
                            // FOUND(TERM_ID=12)". It leaves the loop before Commit and propagates
                            // out of DoSave.
                            Exception ex = new DravoDex.Net.System.Data.Common.NorveviaDbException(
                                string.Format("{0}: NOT FOUND({1}={2})",
                                    "M_SG", "TERM_ID", upd.TERM_ID));
                            throw ex;
                        }
                    }
                    // Commit is reached only after every edited row has been updated without an
                    // exception.
                    trans.Commit();
                }
            );

            // 再度データロード
            _InitializesAccessControllerCooperation(sqlConn);

            // Reached only when the transaction callback did not throw; by then the data has been
            // reloaded and the grid setup run again.
            return true;
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <param name="errMsg">エラーメッセージ</param>
        /// <returns>入力エラーであるか(True=エラー)</returns>

        private bool _HasInputErr(ref string errMsg)
        {
            // Checks every edited row and keeps going after an error, so every bad cell is marked;
            // errMsg ends up holding the message of the last error found. Error marks left by an
            // earlier call are cleared first.
            bool hasErr = false;

            // エラー状態クリア
            gdBase.ClearCellErrorState();

            // 表示値-編集前値の比較(変更中のみ)
            for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
            {
                // 編集対象フラグがTrueでなければ判定不要
                if (!SSCommon.TryParseBoolean(gdBase.GetData(i, "EDIT_ROW"))) { continue; }

                //--------
                // 下記の項目群については、アクセスコントローラ連動区分に応じて有効判定が必要
                //--------
                if ((int)gdBase.GetData(i, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_KBN) ==
                    int.Parse("2"))
                {
                    // Rows whose cooperation value is 2 skip both checks; any other value, not
                    // only 1, is validated.
                    continue;
                }

                // 暗証番号
                _EPinCodeOutputModeKbn pinCodeOutputModeKbn =
                    (_EPinCodeOutputModeKbn)gdBase.GetData(i,(int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_PIN_CODE_OUTPUT_MODE_KBN);

                // Only Bit4 and Bit8 need a PIN check; Bit26 and None go straight on to the
                // detection time check. An empty PIN is marked and reported with the column's full
                // name.
                switch (pinCodeOutputModeKbn)
                {
                    case _EPinCodeOutputModeKbn.Bit4:
                    case _EPinCodeOutputModeKbn.Bit8:
                        {
                            // 出力区分が4Bit or 8Bitの際は入力必須
                            if (string.IsNullOrEmpty(SSCommon.TryParseString(gdBase.GetData(i, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_PIN_4_8BIT_CD))))
                            {
                                gdBase.SetCellErrorState(rowIndex: i, colIndex: (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_PIN_4_8BIT_CD);

                                errMsg = string.Format(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_INPUT"), gdBase.ColumnFullNameGet(gdBase.Cols[(int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_PIN_4_8BIT_CD].Name));
                                hasErr = true;
                            }
                            else
                            {
                                // ■標準チェック
                                _StandardCheck(i, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_PIN_4_8BIT_CD, ref errMsg, ref hasErr);
                            }
                            break;
                        }
                }

                // ■解錠検出時間
                // 時間ゼロの場合は、確認なし
                if (!SSCommon.TryParseString(gdBase.GetData(i, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_UNLOCK_DETECTION_TIME_UNIT)).Equals("0"))
                {
                    // Example: 250 passes; 50 or 1010 fails the inclusive 100 to 1000 range; 105
                    // is in range but does not end in 0, so it fails the 10 ms step check with its
                    // own message.
                    int detectionTime = SSCommon.TryParseInt32(gdBase.GetData(i, (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_UNLOCK_DETECTION_TIME));
                    if (detectionTime < DETECTION_TIME_SHORTEST ||
                       (detectionTime > DETECTION_TIME_LONGEST))
                    {
                        // 入力チェック
                        gdBase.SetCellErrorState(rowIndex: i, colIndex: (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_UNLOCK_DETECTION_TIME);

                        errMsg = string.Format(SSConstLanguage.LanguageData.Get("MSG_COM_ERR_INPUT"), gdBase.ColumnFullNameGet(gdBase.Cols[(int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_UNLOCK_DETECTION_TIME].Name));
                        hasErr = true;
                    }
                    // 10ミリ秒単位でない場合はエラー
                    else if (!detectionTime.ToString().EndsWith("0"))
                    {
                         gdBase.SetCellErrorState(rowIndex: i, colIndex: (int)_EField.SG_ACCESS_CONTROLLER_COOPERATION_UNLOCK_DETECTION_TIME);

                        errMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_DETECTION_TIME_UNIT");
                        hasErr = true;
                    }
                }
            }

            if (hasErr)
            {
                return true;
            }

            return false;
        }

        //--------------
        // 標準入力チェック
        //--------------
        private void _StandardCheck(int rowIndex, int colIndex, ref string errMsg, ref bool hasErr)
        {


            string dispData = SSCommon.TryParseString(gdBase.GetData(rowIndex, colIndex));

            // Runs the base class's column validation on the cell text. A non-null message marks
            // the cell and replaces errMsg; a null message leaves errMsg and hasErr as they were.
            string validMessage = _CheckInputItemColumn(gdBase, gdBase.Cols[colIndex].Name, dispData);
            if (validMessage != null)
            {
                errMsg = validMessage;
                hasErr = true;

                // 入力チェック
                gdBase.SetCellErrorState(rowIndex: rowIndex, colIndex: colIndex);
            }
        }
    }

}
