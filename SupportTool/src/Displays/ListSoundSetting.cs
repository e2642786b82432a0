/*
 * Shows a grid with one row for each terminal in the current display range, holding its call
 * volume, tone and sound-output settings. The constructor builds the grid once. InitializeGrid
 * lays out the five fixed header rows, collects the visible setting columns into m_aryMidList,
 * attaches combo editors and data maps, and then calls MakeGridRowsData to fill rows from the
 * SQLiteConnection. MakeGridRowsData reads each terminal's stored settings, writes them into the
 * columns named in m_aryMidList, and greys out cells that the device type cannot edit. DispChange
 * later cuts the grid back to its header rows and refills it, reusing the columns and m_aryMidList
 * built at construction.
 */
using C1.Win.C1FlexGrid;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;
using SupportTool.Ixg.ConfigFiles;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace SupportTool.Displays
{
    /// <summary>
    /// リストの通話音量画面クラス
    /// </summary>
    public class ListSoundSetting : ChildDisplay
    {
        /// <summary>
        /// グリッド全行数
        /// </summary>
        private const int ROWS_COUNT = 5;

        /// <summary>
        /// グリッド固定行数
        /// </summary>
        private const int ROWS_FIXED = 5;

        /// <summary>
        /// グリッド凍結行数
        /// </summary>
        private const int ROWS_FROZEN = 0;

        /// <summary>
        /// 必要なデザイナー変数
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// グリッド
        /// </summary>
        public BaseGrid gdBase;

        /// <summary>
        /// グリッド中項目リストを保持する為のリスト
        /// </summary>
        private List<string> m_aryMidList = new List<string>();

        /// <summary>
        /// 通話音を出力する機器の設定キー : 通話音の設定キー
        /// </summary>
        private readonly IReadOnlyDictionary<string, string> SoundKeyDic = new Dictionary<string, string>
        {
            { "DS_TIMEOUT_TONE_KIND_NO", "DS_TIMEOUT_TONE_KIND_CUSTOM" },
            { "DS_END_NOTICE_TONE_KIND_NO", "DS_END_NOTICE_TONE_KIND_CUSTOM" },
            { "DS_RECEIVE_NOTICE_TONE_KIND_NO", "DS_RECEIVE_NOTICE_TONE_KIND_CUSTOM" },
            { "DS_PAGING_NOTICE_TONE_KIND_NO", "DS_PAGING_NOTICE_TONE_KIND_CUSTOM" },
            { "DS_AUTO_RECEIVE_TONE_KIND_NO", "DS_AUTO_RECEIVE_TONE_KIND_CUSTOM" },
            { "DS_RESERVE_TONE_KIND_NO", "DS_RESERVE_TONE_KIND_CUSTOM" },
            { "DS_KEY_RECEPTION_TONE1_KIND_NO", "DS_KEY_RECEPTION_TONE1_KIND_CUSTOM" },
            { "DS_ERROR_TONE_KIND_NO", "DS_ERROR_TONE_KIND_CUSTOM" },
        };

        /// <summary>
        /// 通話音量画面コンストラクタ
        /// </summary>
        /// <param name="SqlConn">ＤＢコネクション</param>
        public ListSoundSetting(SQLiteConnection SqlConn)
        {
            // Any exception in construction is reported through SSCommon.MessageError rather than
            // thrown, so the screen can still be created with a partly built grid.
            try
            {

                SSCommon.WriteLog("Debug::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::START:");

                // InitializeComponent must run first because it creates gdBase; InitializeGrid and
                // every later line dereference it.
                InitializeComponent();
                // Lays out the header and columns and also loads the first set of data rows, all
                // before the event handlers below are attached.
                InitializeGrid(SqlConn);

                // The context menu is created here, before the Opening handler on ContextMenuStrip
                // is attached a few lines further down.
                this.gdBase.InitializeContextMenu();

                // Only the Normal style gets the shared default font. Fixed header rows keep
                // whatever font StyleInfo from the designer gave them.
                this.gdBase.Styles[CellStyleEnum.Normal].Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9f);

                //コントロールのイベント発行

                this.gdBase.SelChange += new System.EventHandler(this.gdBase_SelChange);
                // Delete, cut, copy and paste keys are intercepted at grid level by
                // gdBase_KeyDown.
                this.gdBase.KeyDown += new KeyEventHandler(this.gdBase_KeyDown);
                // Edit-time key handling, validation and context-menu opening are delegated to
                // BaseGrid's own handlers rather than handled in this class.
                this.gdBase.KeyDownEdit += new KeyEditEventHandler(this.gdBase.BaseGrid_KeyDownEdit);
                this.gdBase.ValidateEdit += new ValidateEditEventHandler(this.gdBase.BaseGrid_ValidateEdit);
                this.gdBase.ContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.gdBase.BaseGrid_ContextMenuStrip_Opening);

                // The caption joins the menu node text for this screen, the literal "] - [", the
                // system-name label and the system name. It relies on the "DS_HS_SND_SOUND_VOLUME"
                // key being present in TreeMenuNodes.
                this.Text = MainDataList.TreeMenuNodes["DS_HS_SND_SOUND_VOLUME"].NodeText + "] - [" + SSConstLanguage.LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;
                // Runs after InitializeGrid so the alignment covers every column created by the
                // header building.
                this.gdBase.SetColsTextAlign();

                // Applies the display texts keyed by this form's Name ("ListSoundSetting") to the
                // child controls.
                SSCommon.SetControlText(this.Controls, this.Name);
            }
            catch (Exception ex)
            {
                // Logs and reports the failure along with the class and method names. Construction
                // then continues without rethrowing.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }

        }



        /// <summary>
        /// グリッド初期化
        /// </summary>
        /// <param name="SqlConn">ＤＢコネクション</param>
        private void InitializeGrid(SQLiteConnection SqlConn)
        {

            // The try/finally pairs BeginUpdate with EndUpdate, so painting resumes even if
            // building the header or rows throws.
            try
            {
                this.gdBase.BeginUpdate();

                //スクロールバーの表示
                this.gdBase.ScrollBars = ScrollBars.Both;
                // The designer set only vertical scrolling. Here both bars are enabled because the
                // setting columns extend past the visible width.
                this.gdBase.ScrollOptions = ScrollFlags.DelayedScroll;

                //分割結合表示
                this.gdBase.AllowMergingFixed = AllowMergingEnum.FixedOnly;

                // All five rows are fixed header rows (ROWS_COUNT equals ROWS_FIXED), so the first
                // data row added later gets index 5.
                this.gdBase.Rows.Count = ROWS_COUNT;
                this.gdBase.Rows.Fixed = ROWS_FIXED;
                this.gdBase.Rows.Frozen = ROWS_FROZEN;
                // Starts from five columns with none fixed and all five frozen, so the leading
                // columns stay in view while scrolling horizontally.
                this.gdBase.Cols.Count = 5;
                this.gdBase.Cols.Fixed = 0;
                this.gdBase.Cols.Frozen = 5;


                //ヘッダ作成
                this.gdBase.MakeHeader();

                //装置別音量-グループ標準ヘッダ作成
                string code2 = MainDataList.HeaderCaptions["DS_HS_SND_SOUND_VOLUME"].Code2;

                // Walks every header caption and keeps those that share the Code2 group of
                // "DS_HS_SND_SOUND_VOLUME" and whose style is Visible. Their order in
                // HeaderCaptions decides the column order.
                foreach (string code5 in MainDataList.HeaderCaptions.Keys)
                {
                    // The caption's Code2 is compared to the group code, and HeaderStyles must
                    // also contain code5; a caption without a style entry would throw here.
                    if (code2.Equals(MainDataList.HeaderCaptions[code5].Code2) && MainDataList.HeaderStyles[code5].Visible)
                    {
                        //expList:nullを渡すので注意してください。（TerminalDataList）
                        this.gdBase.MakeListHeaderCode5(code5, null);
                        // m_aryMidList records every setting column in creation order.
                        // MakeGridRowsData later fills cells by walking this list.
                        this.m_aryMidList.Add(code5);

                        // 通話音量の設定キーも作成する
                        if (this.SoundKeyDic.ContainsKey(code5))
                        {
                            // Each tone-kind column in SoundKeyDic is immediately followed by its
                            // paired custom column. For example, DS_TIMEOUT_TONE_KIND_NO is added
                            // and then DS_TIMEOUT_TONE_KIND_CUSTOM.
                            this.gdBase.MakeListHeaderCode5(this.SoundKeyDic[code5], null);
                            // The custom key is added to m_aryMidList as well, so MakeGridRowsData
                            // fills it like any other setting column.
                            this.m_aryMidList.Add(this.SoundKeyDic[code5]);
                        }
                    }
                }


                //列方向の結合を有効
                for (int i = 0; i < ROWS_COUNT; i++)
                {
                    // Every header row, 0 through 4, may merge. Together with AllowMergingFixed =
                    // FixedOnly, equal adjacent captions in the fixed rows are shown as one cell.
                    this.gdBase.Rows[i].AllowMerging = true;
                }

                // Because Cols.Fixed is 0, the loop marks every column as mergeable, including
                // those added by the header building.
                for (int i = this.gdBase.Cols.Fixed; i <= this.gdBase.Cols.Count - 1; i++)
                {
                    this.gdBase.Cols[i].AllowMerging = true;
                }

                //装置別音量-ヘッダ取得

                //通話音量
                ComboBox cmbTemp = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                // One ComboBox instance is shared as the editor of all eight send/receive volume
                // columns below. Each column looks up its column by name and throws if that name
                // was not created by the header loop.
                cmbTemp.Items.AddRange(ComboBoxItems.SoundVolume.ToArray());
                this.gdBase.Cols["DS_HS_SND_SOUND_VOLUME"].Editor = cmbTemp;
                this.gdBase.Cols["DS_HS_RCV_SOUND_VOLUME"].Editor = cmbTemp;
                this.gdBase.Cols["DS_HF_SND_SOUND_VOLUME"].Editor = cmbTemp;
                this.gdBase.Cols["DS_HF_RCV_SOUND_VOLUME"].Editor = cmbTemp;
                this.gdBase.Cols["DS_PINJACK_SND_SOUND_VOLUME"].Editor = cmbTemp;
                this.gdBase.Cols["DS_PINJACK_RCV_SOUND_VOLUME"].Editor = cmbTemp;
                this.gdBase.Cols["DS_EXTERNAL_INPUT_SOUND_VOLUME"].Editor = cmbTemp;
                this.gdBase.Cols["DS_EXTERNAL_OUTPUT_SOUND_VOLUME"].Editor = cmbTemp;

                // The IP terminal ratio column uses a data map instead of a combo editor, so
                // stored values are shown through the map's display texts.
                this.gdBase.SetCellDataMap(ComboBoxItems.IpTerminalRatio, "DS_IP_TERMINAL_RATIO");

                //通話ベル音量
                cmbTemp = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                // A second ComboBox replaces cmbTemp for the two call-bell volume columns. The
                // eight columns above keep the first instance.
                cmbTemp.Items.AddRange(ComboBoxItems.CallSoundVolume.ToArray());
                this.gdBase.Cols["DS_CALL_SOUND_VOLUME"].Editor = cmbTemp;
                this.gdBase.Cols["DS_CALL_SOUND_PAGING_VOLUME"].Editor = cmbTemp;

                // These four columns also get value-to-text maps. DS_PINJACK_CONNECT_MACHINE and
                // DS_AUDIO_OUTPUT are read back later in MakeGridRowsData for colouring.
                this.gdBase.SetCellDataMap(ComboBoxItems.MakeEnableOrDisable, "DS_OPERATION_TONE");
                this.gdBase.SetCellDataMap(ComboBoxItems.SndSoundMic, "DS_SND_SOUND_MIC");
                this.gdBase.SetCellDataMap(ComboBoxItems.PinjackConnect, "DS_PINJACK_CONNECT_MACHINE");
                this.gdBase.SetCellDataMap(ComboBoxItems.AudioOutputSpec, "DS_AUDIO_OUTPUT");

                // 共通処理でグリッドセル作成
                MakeGridRowsData(SqlConn);


                // 編集中行
                this.gdBase.Cols.Add();
                // A hidden EDIT_ROW column is appended after the data rows are built, so it always
                // ends up as the last column. LinkMove depends on this when it stops its search
                // one column short.
                this.gdBase.Cols[this.gdBase.Cols.Count - 1].Name = "EDIT_ROW";
                this.gdBase.Cols[this.gdBase.Cols.Count - 1].Visible = false;

            }
            finally
            {
                // Always ends the batch update, including when building the header or rows failed.
                this.gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// グリッド キー押下時処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">キーイベント引数</param>
        private void gdBase_KeyDown(object sender, KeyEventArgs e)
        {
            // Errors from the copy and paste helpers are reported rather than passed on to the
            // grid's key handling.
            try
            {
                // Delete and Ctrl+X are swallowed by setting Handled, so grid cells cannot be
                // cleared or cut from the keyboard.
                if (e.KeyCode == Keys.Delete || e.KeyData == (Keys.Control | Keys.X))
                {
                    //Ctrl+X Deleteキー無効化
                    e.Handled = true;
                }
                else if ((e.KeyData == (Keys.Control | Keys.V) || e.KeyData == (Keys.V | Keys.Control)
                    || e.KeyData == (Keys.Shift | Keys.Insert)))
                {
                    //ペースト処理
                    e.Handled = true;
                    // Ctrl+V and Shift+Insert are routed to BaseGrid's range paste. Handled is set
                    // first so the grid's AutoClipboard paste does not also run.
                    this.gdBase.CellRangePaste();
                }
                else if (e.KeyData == (Keys.Control | Keys.C) || e.KeyData == (Keys.C | Keys.Control))
                {
                    //コピー処理
                    e.Handled = true;
                    // Ctrl+C goes through BaseGrid's range copy instead of the grid's built-in
                    // clipboard copy.
                    this.gdBase.CellRangeCopy();
                }
            }
            catch (Exception ex)
            {
                // Reports key-handling errors with the class and method names.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// カレントセル変更時処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void gdBase_SelChange(object sender, System.EventArgs e)
        {
            // Runs on every selection change. An exception while reading the node number or
            // updating the parent is reported, not thrown.
            try
            {
                //子局ノード番号をグローバルに保持する
                if (this.gdBase.Row >= this.gdBase.Rows.Fixed + this.gdBase.Rows.Frozen)
                {
                    // Rows.Fixed + Rows.Frozen is 5 + 0 = 5, so only data rows from index 5 on
                    // publish their BI_NODE_NO as the global terminal number.
                    SSCommon.g_TerminalNumber = SSCommon.TryParseString(this.gdBase.GetData(this.gdBase.Row, "BI_NODE_NO"));
                }
                else
                {
                    // Selecting a header row clears the global terminal number, so the parent's
                    // device-type label is reset.
                    SSCommon.g_TerminalNumber = string.Empty;
                }

                ((Parent)this.ParentForm).SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
            }
            catch (Exception ex)
            {
                // The cast to Parent assumes that form type hosts this screen. A different host
                // would land in this catch.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        ///  現在選択されているリストで表示内容を変更する処理
        /// </summary>
        /// <param name="SqlConn">ＤＢコネクション</param>
        private void MakeGridRowsData(SQLiteConnection SqlConn)
        {
            // All exceptions end in one report. A failure part-way through leaves the rows added
            // so far in the grid.
            try
            {
                //子局が1つでもリストにあったらTRUE
                bool bExSt = false;
                //対象端末の配列開始行番号
                int iDispStart = 0;
                //対象端末の配列終了行番号
                int iDispEnd = 0;
                // iIndex holds the grid row index of the terminal being filled; it is set right
                // after each Rows.Add.
                int iIndex = 0;
                string relType = string.Empty;
                string devType = string.Empty;

                // Holds the default sound names for the current terminal; it is rebuilt on every
                // loop pass.
                List<string> userSndList = null;

                //通話音量初期設定クラスインスタンス生成
                TerminalDataList targetTermSetData = new TerminalDataList();

                //子局の基本情報を取得
                TerminalBaseDataList targetTermList = null;
                
                //対象端末の配列データ取得
                SystemDataList.TermTouRoom[] deviceFilterList = DisplayTermFilter.TargetRowsGet(SqlConn, SSCommon.g_NextSelectName);

                //対象端末の配列行を設定（判定処理用）
                SSCommon.GetTermDispRowsIndex(ref iDispStart, ref iDispEnd, deviceFilterList.Length);

                //対象端末を取得できた場合
                for (int t = iDispStart; t < iDispEnd; t++)
                {
                    // Only entries from iDispStart up to but not including iDispEnd are loaded.
                    // GetTermDispRowsIndex derives that range from the filtered list length.
                    string keyCd = deviceFilterList[t].TERM_NO_CD;
                    // The terminal code must exist in TerminalBaseList, otherwise the dictionary
                    // lookup throws and the remaining terminals are skipped.
                    targetTermList = MainDataList.TerminalBaseList[keyCd];

                    // relType chooses the default sound list below, and SetTermData receives it
                    // too.
                    relType = SSCommon.ChkReleaseType(targetTermList);
                    // BI_DEVICE_TYPE is mapped to a device key name, which every editability check
                    // in this loop uses.
                    devType = MainDataList.DeviceTypes[targetTermList.TerminalData["BI_DEVICE_TYPE"]].KeyName;

                    //着信音リスト
                    userSndList = new List<string>();

                    //子局の通話音量データを初期化
                    SSCommon.SettingDataInit(ref targetTermSetData);

                    //DB上に通話音量の内容が存在している場合(他項目と同じＳＥＬＥＣＴ文を生成)
                    SSCommon.IsDBDataMinimumRead(SqlConn, keyCd, ref targetTermSetData, "DS_HS_SND_SOUND_VOLUME", false, null);

                    //行を追加
                    this.gdBase.Rows.Add();
                    // The new row is the last one. With the five header rows, the first terminal
                    // gets index 5, the second 6, and so on.
                    iIndex = this.gdBase.Rows.Count - 1;

                    //ヘッダーデータ作成
                    this.gdBase.MakeHeaderData(SqlConn, iIndex, targetTermList, SSCommon.TryParseInt32(targetTermList.TerminalData["CONS_NUMBER"]));

                    //基本情報をもとに着信音のユーザ名を取得（IX・SS方式毎に分ける）
                    if ("IX" == relType)
                    {
                        // For the "IX" release type the default sound list does not depend on the
                        // device type.
                        userSndList = SSCommon.CreateDefaultSoundsList();
                    }
                    else
                    {
                        // Every other release type uses the Ver3 list, which is built for the
                        // specific device type.
                        userSndList = SSCommon.CreateDefaultSoundsListVer3(devType);
                    }

                    //アプリに記憶されたユーザ名を使用して、音関連のセルを作成
                    this.gdBase.SetCellCmbData(SSCommon.CreateSoundsList(targetTermSetData.UserSounds, userSndList), iIndex, this.gdBase.Cols["DS_TIMEOUT_TONE_KIND_NO"].Index);
                    // Each of the eight tone-kind columns gets its own newly built list. The list
                    // merges the terminal's stored UserSounds with the defaults chosen above.
                    this.gdBase.SetCellCmbData(SSCommon.CreateSoundsList(targetTermSetData.UserSounds, userSndList), iIndex, this.gdBase.Cols["DS_END_NOTICE_TONE_KIND_NO"].Index);
                    this.gdBase.SetCellCmbData(SSCommon.CreateSoundsList(targetTermSetData.UserSounds, userSndList), iIndex, this.gdBase.Cols["DS_RECEIVE_NOTICE_TONE_KIND_NO"].Index);
                    this.gdBase.SetCellCmbData(SSCommon.CreateSoundsList(targetTermSetData.UserSounds, userSndList), iIndex, this.gdBase.Cols["DS_AUTO_RECEIVE_TONE_KIND_NO"].Index);
                    this.gdBase.SetCellCmbData(SSCommon.CreateSoundsList(targetTermSetData.UserSounds, userSndList), iIndex, this.gdBase.Cols["DS_RESERVE_TONE_KIND_NO"].Index);
                    this.gdBase.SetCellCmbData(SSCommon.CreateSoundsList(targetTermSetData.UserSounds, userSndList), iIndex, this.gdBase.Cols["DS_KEY_RECEPTION_TONE1_KIND_NO"].Index);
                    this.gdBase.SetCellCmbData(SSCommon.CreateSoundsList(targetTermSetData.UserSounds, userSndList), iIndex, this.gdBase.Cols["DS_ERROR_TONE_KIND_NO"].Index);
                    this.gdBase.SetCellCmbData(SSCommon.CreateSoundsList(targetTermSetData.UserSounds, userSndList), iIndex, this.gdBase.Cols["DS_PAGING_NOTICE_TONE_KIND_NO"].Index);
                    
                    // ドアホン出力機能があるならドアホン準拠
                    if (QuaviLin.Commons.Device.CanUsePagingAmp(devType))
                    {
                        // For devices where CanUsePagingAmp is true, the receive-sound-output cell
                        // in this row uses the DpGenericAmpPaging value map.
                        this.gdBase.SetCellDataMap(ComboBoxItems.DpGenericAmpPaging, iIndex, "DS_RCV_SOUND_OUTPUT");
                    }
                    // ドアホン出力機能がないならハンドセットと外部スピーカに準拠
                    else
                    {
                        // Other devices get the RS_SPMIC map for the same cell. The map is set per
                        // row, so terminals in one column can offer different choices.
                        this.gdBase.SetCellDataMap(ComboBoxItems.DpGenericAmpPaging_RS_SPMIC, iIndex, "DS_RCV_SOUND_OUTPUT");
                    }

                    //中項目リストから設定する
                    for (int i = 0; i < this.m_aryMidList.Count; i++)
                    {
                        // Columns listed in dicColsDiffKey are stored under either a common key or
                        // a device-specific key. The common key is tried first, then the mapped
                        // one.
                        if (SSConst.dicColsDiffKey.ContainsKey(this.m_aryMidList[i]))
                        {
                            // 通話音量系はHAの機器により設定キーが異なる
                            // 装置共通通話音量と個別の設定キー
                            if (targetTermSetData.AllSettingList.Contains(this.m_aryMidList[i]))
                            {
                                // 装置共通通話音量のキー
                                this.gdBase.SetData(iIndex, this.m_aryMidList[i], SSCommon.TDataListRead(targetTermSetData, this.m_aryMidList[i]));
                            }
                            else if (targetTermSetData.AllSettingList.Contains(SSConst.dicColsDiffKey[this.m_aryMidList[i]]))
                            {
                                // 装置個別の通話音量のキー
                                this.gdBase.SetData(iIndex, this.m_aryMidList[i], SSCommon.TDataListRead(targetTermSetData, SSConst.dicColsDiffKey[this.m_aryMidList[i]]));
                            }
                            else
                            {
                                // どちらもなければ
                                // デフォルト値で色付けされてしまうのを防ぐ
                                gdBase.GetCellRange(iIndex, this.gdBase.Cols[this.m_aryMidList[i]].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            }
                        }
                        else
                        {
                            // 通話音量以外は通常通りデータ設定
                            this.gdBase.SetTermData(iIndex, this.m_aryMidList[i], targetTermSetData, relType);
                        }
                    }

                    // 色分けに使用する
                    var rcvNoticeCell = gdBase.GetCellRange(iIndex, gdBase.Cols["DS_RECEIVE_NOTICE_TONE_KIND_NO"].Index);
                    // These cell ranges are read and recoloured together below, so they are
                    // fetched once per row.
                    var pagingCell = gdBase.GetCellRange(iIndex, gdBase.Cols["DS_PAGING_NOTICE_TONE_KIND_NO"].Index);
                    var reserveCell = gdBase.GetCellRange(iIndex, gdBase.Cols["DS_RESERVE_TONE_KIND_NO"].Index);
                    var pinJackCell = gdBase.GetCellRange(iIndex, gdBase.Cols["DS_PINJACK_CONNECT_MACHINE"].Index);
                    var audioOutputCell = gdBase.GetCellRange(iIndex, gdBase.Cols["DS_AUDIO_OUTPUT"].Index);

                    // The colouring below runs only when the pin-jack cell did not already end up
                    // greyed by the data filling above.
                    if (pinJackCell.StyleDisplay.BackColor != SSConst.m_ColorUnEditable)
                    {
                        //音声の出力先=音声出力=Audio連動時、着信ｱﾅｳﾝｽ時's出力=外部ｽﾋﾟｰｶ、呼出音時's出力=外部ｽﾋﾟｰｶ
                        if (QuaviLin.Commons.Device.CanSndVolume(devType))
                        {
                            // When CanSndVolume holds for the device, the five cells tied to the
                            // audio-output setting are all greyed together.
                            rcvNoticeCell.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            pagingCell.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            reserveCell.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            pinJackCell.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                            audioOutputCell.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        }
                        else
                        {
                            // Otherwise the same five cells are set to the editable colour. This
                            // also overrides any colour SetTermData had given them.
                            rcvNoticeCell.StyleNew.BackColor = SSConst.m_ColorEditable;
                            pagingCell.StyleNew.BackColor = SSConst.m_ColorEditable;
                            reserveCell.StyleNew.BackColor = SSConst.m_ColorEditable;
                            pinJackCell.StyleNew.BackColor = SSConst.m_ColorEditable;
                            audioOutputCell.StyleNew.BackColor = SSConst.m_ColorEditable;
                        }
                    }

                    // Each check below greys one column for this row when the device type reports
                    // it cannot edit that setting. The checks are independent, so several can
                    // apply to one row.
                    if (!QuaviLin.Commons.Device.CanEditHandsetSendSoundVolume(devType))  //ハンドセットの送話音量
                    {
                        // Only the background colour changes. Whether the cell can still be edited
                        // is left to whatever BaseGrid derives from that colour.
                        gdBase.GetCellRange(iIndex, this.gdBase.Cols["DS_HS_SND_SOUND_VOLUME"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    if (!QuaviLin.Commons.Device.CanEditHandsetReceiveSoundVolume(devType)) //ハンドセットの受話音量
                    {
                        gdBase.GetCellRange(iIndex, this.gdBase.Cols["DS_HS_RCV_SOUND_VOLUME"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    if (!QuaviLin.Commons.Device.CanEditHandsFreeSendSoundVolume(devType)) //ハンズフリの送話音量
                    {
                        gdBase.GetCellRange(iIndex, this.gdBase.Cols["DS_HF_SND_SOUND_VOLUME"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    if (!QuaviLin.Commons.Device.CanEditHandsFreeReceiveSoundVolume(devType)) //ハンズフリの受話音量
                    {
                        gdBase.GetCellRange(iIndex, this.gdBase.Cols["DS_HF_RCV_SOUND_VOLUME"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    if (!QuaviLin.Commons.Device.CanEditPinjackSendSoundVolume(devType)) //ピンジャック連動の送話音量
                    {
                        gdBase.GetCellRange(iIndex, this.gdBase.Cols["DS_PINJACK_SND_SOUND_VOLUME"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    if (!QuaviLin.Commons.Device.CanEditPinjackReceiveSoundVolume(devType)) //ピンジャック連動の受話音量
                    {
                        gdBase.GetCellRange(iIndex, this.gdBase.Cols["DS_PINJACK_RCV_SOUND_VOLUME"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    if (!QuaviLin.Commons.Device.CanEditIpTerminalRatio(devType)) //機器通話音量比率
                    {
                        // The IP terminal ratio column is greyed for device types that cannot edit
                        // it.
                        gdBase.GetCellRange(iIndex, this.gdBase.Cols["DS_IP_TERMINAL_RATIO"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    if (!QuaviLin.Commons.Device.CanEditCallSoundVolume(devType)) //機器呼出音量
                    {
                        // Only DS_CALL_SOUND_VOLUME is checked here. DS_CALL_SOUND_PAGING_VOLUME
                        // gets no device check in this method.
                        gdBase.GetCellRange(iIndex, this.gdBase.Cols["DS_CALL_SOUND_VOLUME"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    if (!QuaviLin.Commons.Device.CanEditOperation(devType))　//操作音
                    {
                        gdBase.GetCellRange(iIndex, this.gdBase.Cols["DS_OPERATION_TONE"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    if (!QuaviLin.Commons.Device.CanEditTimeout(devType))  //時間切れ
                    {
                        // The four tone-kind checks cover only the _NO columns. The paired _CUSTOM
                        // columns keep the colour given to them while filling.
                        gdBase.GetCellRange(iIndex, this.gdBase.Cols["DS_TIMEOUT_TONE_KIND_NO"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    if (!QuaviLin.Commons.Device.CanEditEndNotice(devType)) //終話通知音
                    {
                        gdBase.GetCellRange(iIndex, this.gdBase.Cols["DS_END_NOTICE_TONE_KIND_NO"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    if (!QuaviLin.Commons.Device.CanEditEndAutoReceive(devType)) //自動受話機能終話時応答音
                    {
                        gdBase.GetCellRange(iIndex, this.gdBase.Cols["DS_AUTO_RECEIVE_TONE_KIND_NO"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    if (!QuaviLin.Commons.Device.CanEditKeyReception(devType)) //キー受付音
                    {
                        gdBase.GetCellRange(iIndex, this.gdBase.Cols["DS_KEY_RECEPTION_TONE1_KIND_NO"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    if (!QuaviLin.Commons.Device.CanEditReceiveSoundOutput(devType)) //受話音出力先
                    {
                        // This greys the receive-output cell whose data map was chosen per device
                        // at the start of this row.
                        gdBase.GetCellRange(iIndex, this.gdBase.Cols["DS_RCV_SOUND_OUTPUT"].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }


                    //行の表示判定
                    if (this.gdBase.Rows[iIndex].Visible)
                    {
                        // bExSt becomes true once any added row is visible. A filtered-out row,
                        // for instance, does not count.
                        bExSt = true;
                    }
                }

                //テーブルに１件もデータが存在しない場合
                if (bExSt || SSCommon.g_Opening)
                {
                    // The warning is skipped when at least one row is visible or while
                    // SSCommon.g_Opening is set.
                    return;
                }

                // Reached when every loaded row is hidden or none was loaded, for example an empty
                // filtered list.
                SSCommon.MessageComplete(MessageCommon.MsgComWarTerminalNotFound);

            }
            catch (Exception ex)
            {
                // Reports any error from loading rows with the class and method names.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// リンク移動
        /// </summary>
        /// <param name="strColName">移動先のカラム名</param>
        public void LinkMove(string strColName)
        {
            // A null or empty column name falls back to a search for the first visible column.
            string moveColNm = strColName;

            // 移動先が未指定の場合は凍結列以降で最初に表示されている列
            if (String.IsNullOrEmpty(moveColNm))
            {
                // The search starts at the first column after the frozen ones and ends before the
                // last column, which is the hidden EDIT_ROW column.
                for (int i = this.gdBase.Cols.Frozen; i < this.gdBase.Cols.Count - 1; i++)
                {
                    if (this.gdBase.Cols[i].Visible)
                    {
                        // The first visible column wins. If none is found moveColNm stays empty,
                        // and the column lookup below has no such name.
                        moveColNm = this.gdBase.Cols[i].Name;
                        break;
                    }
                }
            }

            //列移動
            this.gdBase.LeftCol = this.gdBase.Cols[moveColNm].Index;
        }

        /// <summary>
        /// 表示切替
        /// </summary>
        /// <param name="SqlConn">ＤＢコネクション</param>
        public void DispChange(SQLiteConnection SqlConn)
        {
            // The cast runs outside the try, so a host form that is not a Parent throws straight
            // to the caller.
            Parent parent = (Parent)this.ParentForm;

            try
            {
                // The rows are rebuilt only when PrepareChgDsp returns true. Otherwise the grid is
                // left as it was.
                if (parent.PrepareChgDsp(SqlConn))
                {
                    // BeginUpdate is called only on the rebuild path, while the finally always
                    // calls EndUpdate.
                    this.gdBase.BeginUpdate();

                    // Cutting Rows.Count back to 5 drops every data row but keeps the header rows
                    // and all columns, including EDIT_ROW.
                    this.gdBase.Rows.Count = ROWS_COUNT;//項目リストでは必ず5項目

                    // Refills the rows for the new selection using the m_aryMidList built at
                    // construction. Setting columns are not rebuilt.
                    this.MakeGridRowsData(SqlConn);
                }
            }
            finally
            {
                // Runs whether or not the rebuild happened, and also after an exception from
                // PrepareChgDsp or the refill.
                this.gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned after construction, so only the base disposal runs in
            // practice; gdBase is disposed as a child control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call is made in every case, after the container has been handled.
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッド
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListSoundSetting));
            this.gdBase = new BaseGrid();
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // gdBase
            // 
            this.gdBase.AllowDragging = AllowDraggingEnum.None;
            this.gdBase.AllowFiltering = true;
            this.gdBase.AllowMerging = AllowMergingEnum.Custom;
            this.gdBase.AutoClipboard = true;
            this.gdBase.ClipboardCopyWithHide = false;
            this.gdBase.ClipboardCopyWithZeroWidth = true;
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:\"BackColor:AliceBlue;\";}\t";
            this.gdBase.Dock = DockStyle.Fill;
            this.gdBase.DrawMode = DrawModeEnum.OwnerDraw;
            this.gdBase.ExcelLikeCursorJump = true;
            this.gdBase.KeyActionTab = KeyActionEnum.MoveAcrossOut;
            this.gdBase.Location = new System.Drawing.Point(0, 0);
            this.gdBase.Name = "gdBase";
            this.gdBase.NullEmptyString = ";";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = ScrollBars.Vertical;
            this.gdBase.ScrollOptions = ScrollFlags.DelayedScroll;
            this.gdBase.Size = new System.Drawing.Size(800, 450);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 4;
            // 
            // ListSoundSetting
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.gdBase);
            this.Name = "ListSoundSetting";
            this.Text = "ListSoundSetting";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
        }
    }        
}
