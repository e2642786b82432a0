/*
 * Loads the terminals of one device kind and every stored thumbnail record from SQLite, then shows
 * one grid row per terminal: three identity columns followed by 500 numbered slots, each with a
 * path column, a browse button, a preview button and a delete checkbox. Picking a file through a
 * browse button checks it, records it on the row's in-memory ThumbnailItem and marks the row
 * edited. DoSave re-checks edited rows, deletes checked records and writes new files inside one
 * transaction, then reloads and rebuilds the rows. Grid row index minus Rows.Fixed indexes
 * _dispItemList, and column names ending in "_n" tie columns to thumbnail number n, so both
 * mappings must stay in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using QuaviLin.Controls;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.Commons;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Dialogs;
using static SupportTool.Ixg.Models.ThumbnailDataCommon;
using SupportTool.Sql;
using DravoDex.Net.System.Data;
using DravoDex.Net.System.Data.Common;
using System.IO;
using System.Drawing;
using SupportTool.Ixg.ConfigFiles;
using System.Text;
using SupportTool.Controls;
using static SupportTool.Commons.SSConstLanguage;

namespace SupportTool.Ixg.Displays
{
    /// <summary>
    /// サムネイル一覧表示
    /// </summary>
    public partial class ListThumbnail : IxgListBase
    {
        /// <summary>
        /// Pairs one terminal with the thumbnails stored for it; each instance backs exactly one
        /// grid data row.
        /// </summary>
        private class ListItem
        {
            /// <summary>親コード＋ルートコード＋名称情報</summary>
            public TouRoomJoinInfo<M_TERM> TouRoom { get; }
            /// <summary>表示データ</summary>
            public M_TERM Term { get;}

            /// <summary>
            /// Holds the thumbnail records whose TERM_ID matches this terminal, plus any slots
            /// filled by picking a file before saving.
            /// </summary>
            public List<ThumbnailItem> ThumbnailList { get; }

            /// <summary>
            /// Records loaded from the database get an empty local file path, so IsNew stays false
            /// and preview falls back to the stored image until a file is picked.
            /// </summary>
            public ListItem(M_TERM term, List<ThumbnailInfo> thumbnailList)
            {
                // Supplies the two code values shown in the first two grid columns.
                this.TouRoom = new TouRoomJoinInfo<M_TERM>(term, term.ROOM_ID);
                this.Term    = term;
                this.ThumbnailList = thumbnailList.Where(x => x.TERM_ID == this.Term.TERM_ID).Select((y, index) => new ThumbnailItem(y, string.Empty)).ToList();
            }            
        }

        /// <summary>
        /// サムネイル一覧グリッド項目列挙
        /// </summary>
        private enum _EField
        {
            /// <summary>《グリッド項目順》親コード</summary>
            SG_THUMBNAIL_TOU_NO_CD,
            /// <summary>《グリッド項目順》ルートコード</summary>
            SG_THUMBNAIL_ROOM_NO_CD,
            /// <summary>《グリッド項目順》表示文言</summary>
            SG_THUMBNAIL_TERM_NM,
            /// <summary>《グリッド項目順》ファイル名＋パス</summary>
            SG_THUMBNAIL_THUMBNAIL_FILE_NAME_PATH,
            /// <summary>《グリッド項目順》参照ボタン</summary>
            SG_THUMBNAIL_THUMBNAIL_FILE_NAME_PATH_BTN,
            /// <summary>《グリッド項目順》プレビューボタン</summary>
            SG_THUMBNAIL_THUMBNAIL_PREVIEW,
            /// <summary>《グリッド項目順》削除チェック</summary>
            SG_THUMBNAIL_DELFLG
        };

        /// <summary>
        /// Wraps one thumbnail record with the local file chosen for it, if any.
        /// </summary>
        private class ThumbnailItem
        {
            public ThumbnailInfo Thumbnail { get; }
            /// <summary>
            /// The slot number; _GetColName with this value locates the slot's path, button and
            /// checkbox columns.
            /// </summary>
            public int ThumbnailFileNo { get { return Thumbnail.THUMBNAIL_NO; } }
            /// <summary>
            /// Empty for records loaded from the database and a full local path once a file is
            /// picked; HasInputErr checks that it exists, DoSave reads its bytes, and preview shows
            /// it in place of the stored image.
            /// </summary>
            public string ThumbnailFilePath { get; set; }
            /// <summary>
            /// Set once a file is picked. DoSave inserts or updates only new items and deletes
            /// checked items that have a stored record.
            /// </summary>
            public bool IsNew { get; set; }

            public ThumbnailItem(ThumbnailInfo thumbnail, string thumbnailFilePath, bool isNew = false)
            {
                this.Thumbnail         = thumbnail;
                this.ThumbnailFilePath = thumbnailFilePath;
                this.IsNew             = isNew;
            }
        }


        /// <summary>表示データ一覧</summary>
        private List<ListItem> _dispItemList { get; set; }
        /// <summary>端末一覧データ</summary>
        private List<M_TERM> _termList { get; set; }


        /// <summary>
        /// サムネイル編集コンストラクタ
        /// </summary>
        /// <param name="sqlConn"></param>
        public ListThumbnail(System.Data.SQLite.SQLiteConnection sqlConn)
        {
            // A failure anywhere while building is logged and shown as a message instead of
            // propagating, so the screen still opens.
            try
            {
                this.InitializeComponent();

                // The select panel is set up before data loading, so it exists even if loading
                // fails.
                this.FontInit(); //フォント初期設定有りを指定
                this._InitializeSelectPanel();

                //データ取得部
                this._DataLoad(sqlConn);

                //グリッド作成
                this.gdBase.BeginUpdate();
                // Columns must exist before _GridDataSetup runs, because it finds each slot's
                // column by name.
                this._GridSetup();
                this._GridDataSetup();
                this._GridSetupComplete(this.gdBase, null, null, null);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                this.gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// データ作成
        /// </summary>
        private void _DataLoad(System.Data.SQLite.SQLiteConnection sqlConn)
        {
            // Only terminals whose TERM_KBN equals the IxgDm7 value are loaded; thumbnails are
            // fetched unfiltered and split per terminal in ListItem.
            this._termList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, string.Format("{0}={1}", nameof(M_TERM.TERM_KBN), (int)EDeviceKbn.IxgDm7));
            var thumbnailList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<ThumbnailInfo>(sqlConn);

            // The order of this list is the order of _termList and thus the grid row order that
            // all row-index lookups depend on.
            this._dispItemList = this._termList.Select(x => new ListItem(x, thumbnailList)).ToList();
        }

        /// <summary>
        /// グリッド初期設定
        /// </summary>
        private void _GridSetup()
        {
            // Only the first three field names become fixed columns here; the other four fields
            // are repeated once per slot below.
            this.gdBase.RowsColsSetup(Enum.GetNames(typeof(_EField)).Take(3), 3);
            // Adds 500 slots of four columns each, in path, button, preview, checkbox order; slot
            // 1 gives SG_THUMBNAIL_THUMBNAIL_FILE_NAME_PATH_1 through SG_THUMBNAIL_DELFLG_1. The
            // button column directly following the path column is what lets _ThumbnailFileSelect
            // use colIndex - 1.
            for (int i = 1; i <= 500; i++)
            {
                // ファイル名＋パス
                var colThumbnailFileNamePath = this._AddDetailColumn("SG_THUMBNAIL_THUMBNAIL_FILE_NAME_PATH", i);
                // The path cell is read-only; it changes only through the browse button.
                colThumbnailFileNamePath.AllowEditing = false;
                colThumbnailFileNamePath.StyleDisplay.BackColor = SSConst.m_TitleGridColor;
                // 参照ボタン
                var colThumbnailFileNamePathBtn = this._AddDetailColumn("SG_THUMBNAIL_THUMBNAIL_FILE_NAME_PATH_BTN", i);
                colThumbnailFileNamePathBtn.AllowEditing = false;
                // A GridButton editor makes a click raise ButtonCellClick, which is handled by
                // _Grid_OnButtonCellClick.
                colThumbnailFileNamePathBtn.Editor = new GridButton();
                colThumbnailFileNamePathBtn.Editor.Text = LanguageData.DtlCommonBtnRefer;
                // プレビューボタン
                var colThumbnailPreviewBtn = this._AddDetailColumn("SG_THUMBNAIL_THUMBNAIL_PREVIEW", i);
                colThumbnailPreviewBtn.AllowEditing = false;
                colThumbnailPreviewBtn.Editor = new GridButton();
                colThumbnailPreviewBtn.Editor.Text = LanguageData.DtlCommonBtnPreview;
                // 削除チェック
                this._AddDetailColumn("SG_THUMBNAIL_DELFLG", i);
            }
            // Applies to every column from the first unfrozen one to the last, including all slot
            // columns.
            for (int col = this.gdBase.Cols.Frozen; col < this.gdBase.Cols.Count; ++col)
            {
                this.gdBase.Cols[col].AllowMerging = true;
            }

            this.gdBase.ButtonCellClick += _Grid_OnButtonCellClick;
        }

        /// <summary>
        /// グリッドデータ作成
        /// </summary>
        private void _GridDataSetup()
        {
            // Appends rows after any existing ones, so each caller first removes the old data rows
            // to keep row index and list index aligned.
            foreach (var dispItem in this._dispItemList)
            {
                var row = this.gdBase.Rows.Add();
                row[(int)_EField.SG_THUMBNAIL_TOU_NO_CD]  = dispItem.TouRoom.TOU_NO_CD;
                row[(int)_EField.SG_THUMBNAIL_ROOM_NO_CD] = dispItem.TouRoom.ROOM_NO_CD;
                row[(int)_EField.SG_THUMBNAIL_TERM_NM]    = dispItem.Term.TERM_NM;

                foreach (var thumbnail in dispItem.ThumbnailList)
                {
                    // The slot's path column is found by name, so a record's THUMBNAIL_NO decides
                    // which of the 500 slots shows it.
                    int colIndex = this.gdBase.Cols[_GetColName("SG_THUMBNAIL_THUMBNAIL_FILE_NAME_PATH", thumbnail.ThumbnailFileNo)].Index;
                    // Shows the stored name, which for a picked file is the file name without its
                    // extension.
                    this.gdBase.SetData(row.Index, colIndex, thumbnail.Thumbnail.THUMBNAIL_FILE_NAME_PATH);
                }
            }
        }

        /// <summary>
        /// 対象列追加
        /// </summary>
        private C1.Win.C1FlexGrid.Column _AddDetailColumn(string strBaseXmlKeyName, int thumbnailFileNo)
        {
            // Inserting before the last column keeps that column at the end and places each new
            // column after the previously added one.
            var col = this.gdBase.Cols.Insert(this.gdBase.Cols.Count - 1);

            //XML定義情報取得
            ListHeaderData headData = MainDataList.HeaderCaptions[strBaseXmlKeyName];
            // Caption and style entries are looked up by the base key, so every slot shares the
            // same definition.
            ListHeaderStyle datStyle = MainDataList.HeaderStyles[strBaseXmlKeyName];

            //列を設定
            col.Name = _GetColName(strBaseXmlKeyName, thumbnailFileNo);
            // The five caption rows match the five fixed rows set in the designer.
            this.gdBase.SetData(0, col.Index, headData.Code1);
            this.gdBase.SetData(1, col.Index, headData.Code2);
            // Appends the slot number to the third caption, so slot 7 shows Code3 followed by 7;
            // the image-size warning quotes this cell.
            this.gdBase.SetData(2, col.Index, $"{headData.Code3}{thumbnailFileNo}");
            this.gdBase.SetData(3, col.Index, headData.Code4);
            this.gdBase.SetData(4, col.Index, headData.Code5);
            col.Width = datStyle.Width;

            // CHECKBOX yields a Boolean column, which is what GetCellCheck reads for the delete
            // flag in DoSave and HasInputErr.
            switch (datStyle.SetControl)
            {
                case "CHECKBOX":
                    col.DataType = typeof(Boolean);
                    col.ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.CenterCenter;
                    break;
                default:
                    col.DataType = typeof(string);
                    break;
            }

            col.TextAlignFixed = TextAlignEnum.LeftCenter;

            return col;
        }

        /// <summary>
        /// 列名取得
        /// </summary>
        /// <param name="strBaseXmlKeyName"></param>
        /// <param name="thumbnailFileNo"></param>
        /// <returns></returns>
        private string _GetColName(string strBaseXmlKeyName, int thumbnailFileNo)
        {
            // For example ("SG_THUMBNAIL_DELFLG", 3) gives "SG_THUMBNAIL_DELFLG_3"; the click
            // handlers parse the number back by removing the prefix and underscore.
            return $"{strBaseXmlKeyName}_{thumbnailFileNo}";
        }

        /// <summary>
        /// グリッド上部の選択パネルを初期化します
        /// </summary>
        private void _InitializeSelectPanel()
        {
            // One labelled button in the panel above the grid opens the bulk registration dialog.
            var panel1 = new IxgSelectPanelOneActionButton();
            panel1.LabelSet(3, LanguageData.Get("THUMBNAIL_BULK_REGISTER_LBL_DISPLAY_TITLE"));
            panel1.ControlWidthSet(3, 250);
            panel1.ButtonClick += ThumbnailBulkRegisterClick;

            this.SelectPanelPartsList = new System.Collections.Generic.List<IxgSelectPanelPartsBase>
            {
                panel1
            };
        }

        /// <summary>
        /// サムネイルファイル選択画面へ遷移します
        /// </summary>
        private void ThumbnailBulkRegisterClick(object sender, int index)
        {
            // The connection is opened here and closed in finally, including on the early return
            // after Cancel.
            System.Data.SQLite.SQLiteConnection sqlConn = null;
            try
            {
                sqlConn = SQLCommon.OpenDataBese(true);

                // The parent form decides whether unsaved edits allow moving on; Cancel leaves
                // without opening the dialog.
                if (((SupportTool.Displays.Parent)this.ParentForm).IsFinishSave(sqlConn) == DialogResult.Cancel)
                {
                    return;
                }

                using (var f2 = new ThumbnailBulkRegister())
                {
                    // Whatever the dialog result, thumbnails are reloaded afterwards; terminals
                    // are reused from _termList rather than reloaded.
                    f2.ShowDialog();

                    var thumbnailList = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<ThumbnailInfo>(sqlConn);
                    // Rebuilding the items discards every picked but unsaved file and its IsNew
                    // flag.
                    this._dispItemList = this._termList.Select(x => new ListThumbnail.ListItem(x, thumbnailList)).ToList();

                    this.gdBase.BeginUpdate();
                    // Dropping all data rows first keeps the rows appended by _GridDataSetup
                    // aligned with the new list.
                    this.gdBase.Rows.Count = this.gdBase.Rows.Fixed;
                    this._GridDataSetup();
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                SQLCommon.CloseDataBese(ref sqlConn);
                this.gdBase.EndUpdate();
            }

        }

        /// <summary>
        /// ボタンクリック時のイベント処理
        /// </summary>
        private void _Grid_OnButtonCellClick(object sender, C1.Win.C1FlexGrid.RowColEventArgs e)
        {
            try
            {
                // The clicked column's name decides the action; the browse button name is tested
                // first.
                var colName = this.gdBase.Cols[e.Col].Name;
                if (colName.Contains("SG_THUMBNAIL_THUMBNAIL_FILE_NAME_PATH_BTN"))
                {
                    this._ThumbnailFileSelect(e.Row, e.Col);
                }
                else if (colName.Contains(_EField.SG_THUMBNAIL_THUMBNAIL_PREVIEW.ToString()))
                {
                    // The slot number comes from the column name suffix, e.g.
                    // "SG_THUMBNAIL_THUMBNAIL_PREVIEW_12" gives 12.
                    int thumbnailFileNo = int.Parse(colName.Replace("SG_THUMBNAIL_THUMBNAIL_PREVIEW_", ""));
                    // A slot with no thumbnail item, stored or picked, yields null and the click
                    // does nothing.
                    var targetItem = this._dispItemList[e.Row - this.gdBase.Rows.Fixed].ThumbnailList.FirstOrDefault(x => x.ThumbnailFileNo == thumbnailFileNo);
                    if (targetItem != null)
                    {
                        // A picked file is previewed from disk; otherwise the stored image is
                        // requested by terminal and slot number.
                        using (var f = string.IsNullOrEmpty(targetItem.ThumbnailFilePath) 
                            ? new ImagePreview(targetItem.Thumbnail.TERM_ID, thumbnailFileNo)
                            : new ImagePreview(targetItem.ThumbnailFilePath))
                        {
                            f.ShowDialog();
                        }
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
        /// サムネイルファイル指定
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="colIndex"></param>
        private void _ThumbnailFileSelect(int rowIndex, int colIndex)
        {
            string strTitle = LanguageData.DlgTitlePictureSelect;
            string strFilter = LanguageData.DlgFilterPngSelectDialog;
            string strFileName = string.Empty;
            bool bRequiredChk = true;
            // The dialog is restricted to a required .png file.
            string strFileExt = ".png";

            //タイトル設定
            //ConfigFiles.MainDataList.SupportDataに記憶しているディレクトリを出力
            DialogResult ret = SSCommon.DispOpenFileDialog(strTitle, strFilter, MainDataList.SupportData.BefPictureDirectory, ref strFileName, bRequiredChk, strFileExt);
            // A cancelled dialog changes nothing and sets no edit flag.
            if (ret == System.Windows.Forms.DialogResult.OK)
            {
                // Remembers the folder so the next dialog opens there.
                MainDataList.SupportData.BefPictureDirectory = Path.GetDirectoryName(strFileName);

                //チェック処理
                string id = _EField.SG_THUMBNAIL_THUMBNAIL_FILE_NAME_PATH.ToString();
                // The stored and displayed value is the name without extension, so "door.png"
                // becomes "door".
                string value = System.IO.Path.GetFileNameWithoutExtension(strFileName);
                // colIndex is the button column; the path column sits immediately to its left.
                string title = this.gdBase.ColumnFullNameGet(this.gdBase.Cols[colIndex - 1].Name);

                var style = this.gdBase.GetCellRange(rowIndex, colIndex - 1).StyleNew;

                // The limit counts UTF-8 bytes of the name including its extension: "door.png" is
                // 8 bytes and passes, while 19 three-byte characters plus ".png" make 61 bytes and
                // fail. This rejection returns before the edit flag is set.
                if (Encoding.UTF8.GetByteCount(System.IO.Path.GetFileName(strFileName)) > 57)
                {
                    style.BackColor = SSConst.m_ColorErr;
                    SSCommon.MessageWarning(MessageCommon.MsgComWarFileLengthOver);
                    return;
                }

                //チェック処理
                string mesStr = this._errChk.CheckInputItem(id, value, title);
                if (mesStr != null)
                {
                    style.BackColor = SSConst.m_ColorErr;
                    SSCommon.MessageWarning(mesStr);
                }
                else
                {
                    //対象のサムネイルファイル番号を取得
                    var fileColumnName = this.gdBase.Cols[colIndex - 1].Name;
                    // Same suffix parse as the preview click, here on the path column name.
                    int thumbnailFileNo = int.Parse(fileColumnName.Replace("SG_THUMBNAIL_THUMBNAIL_FILE_NAME_PATH_", ""));

                    // 選択した画像の要チェック
                    bool isHeightWidthOver = false;
                    try
                    {
                        // The image is opened only to read its size and is disposed straight away.
                        using (var thumbnailImage = System.Drawing.Image.FromFile(strFileName))
                        {
                            // Only an image exactly 80 pixels wide and 60 high is accepted.
                            isHeightWidthOver = thumbnailImage.Height != 60 || thumbnailImage.Width != 80;
                        }
                    }
                    catch (OutOfMemoryException ex)
                    {
                        AppCommon.Logger.Error(ex, ex.Message);
                        isHeightWidthOver = true;
                    }

                    if (isHeightWidthOver)
                    {
                        style.BackColor = SSConst.m_ColorErr;
                        // The placeholder is filled with the slot's third caption row, e.g. the
                        // caption text with its slot number.
                        SSCommon.MessageWarning(LanguageData.Get("MSG_ERR_THUMBNAIL_IMAGE_SIZE").Replace("[ReplaceString]", this.gdBase.GetData(2, fileColumnName).ToString()));
                        return;
                    }
                    // Marks the path cell as edited; any earlier error colour is replaced.
                    style.BackColor = SSConst.m_ColorEditing;

                    // Row index minus the fixed row count is the terminal's index in
                    // _dispItemList.
                    var dispItem = this._dispItemList[rowIndex - this.gdBase.Rows.Fixed];
                    var thumbnail = dispItem.ThumbnailList.FirstOrDefault(x => x.ThumbnailFileNo == thumbnailFileNo);

                    // An existing slot is repointed to the new file; IsNew makes DoSave write it.
                    if (thumbnail != null)
                    {
                        thumbnail.Thumbnail.THUMBNAIL_FILE_NAME_PATH = value;
                        thumbnail.ThumbnailFilePath = strFileName;
                        thumbnail.IsNew = true;
                    }
                    else
                    {
                        // An empty slot gets a fresh record carrying only terminal, slot number
                        // and name; DoSave inserts it.
                        var newThumbnail = new ThumbnailInfo();
                        newThumbnail.TERM_ID = dispItem.Term.TERM_ID;
                        newThumbnail.THUMBNAIL_NO = thumbnailFileNo;
                        newThumbnail.THUMBNAIL_FILE_NAME_PATH = value;

                        dispItem.ThumbnailList.Add(new ThumbnailItem(newThumbnail, strFileName, true));
                    }

                    int fileNameColIndex = this.gdBase.Cols[_GetColName("SG_THUMBNAIL_THUMBNAIL_FILE_NAME_PATH", thumbnailFileNo)].Index;
                    this.gdBase.SetData(rowIndex, fileNameColIndex, value);
                    // A duplicate name is reported but the selection stays; HasInputErr then
                    // blocks saving until it is resolved.
                    if (this._CheckExistSameThumbnailFileNameANDSetErrorColor(dispItem.ThumbnailList, value, thumbnailFileNo, rowIndex))
                    {
                        SSCommon.MessageWarning(LanguageData.Get("MSG_ERR_DUPLICATE_THUMBNAIL_FILE_NAME"));
                    }
                }
                //更新フラグを立てる
                this.gdBase.SetData(rowIndex, "EDIT_ROW", true);
                SSCommon.g_EditFlag = true;
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public override bool DoSave(System.Data.SQLite.SQLiteConnection sqlConn, ref string errMsg)
        {
            // Any input error stops the save before the transaction starts; errMsg holds the last
            // message found.
            if (this.HasInputErr(ref errMsg))
            {
                return false;
            }

            // 更新またはDB登録はトランザクション処理する
            SQLCommon.Transaction(sqlConn, (_, trans) =>
            {
                // Collects items to insert or update after the delete pass.
                var updThumbnailList = new List<ThumbnailItem>();

                //グリッドを読み込んで更新
                for (int i = this.gdBase.Rows.Fixed; i < this.gdBase.Rows.Count; i++)
                {
                    // Only rows marked edited are read, so checkboxes on other rows are not acted
                    // on.
                    if (SSCommon.TryParseBoolean(this.gdBase.GetData(i, "EDIT_ROW")))
                    {
                        var dispItem = this._dispItemList[i - this.gdBase.Rows.Fixed];

                        foreach (var thumbnail in dispItem.ThumbnailList)
                        {
                            // Slots without a name have nothing to save or delete.
                            if (!string.IsNullOrEmpty(thumbnail.Thumbnail.THUMBNAIL_FILE_NAME_PATH))
                            {
                                //チェックボックス読込
                                var flag = this.gdBase.Cols[_GetColName(nameof(_EField.SG_THUMBNAIL_DELFLG), thumbnail.ThumbnailFileNo)].Index;
                                bool cb = (this.gdBase.GetCellCheck(i, flag) == CheckEnum.Checked);

                                // 新規入力かつ、削除ではない場合は登録に回す
                                if (!cb && thumbnail.IsNew)
                                {
                                    updThumbnailList.Add(thumbnail);
                                }
                                // DB登録済みで且つ、削除対象として登録
                                if (cb)
                                {
                                    // A slot with no stored record matches nothing, so only
                                    // existing records are deleted.
                                    DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_THUMBNAIL>(sqlConn, $"{nameof(M_THUMBNAIL.THUMBNAIL_ID)}={thumbnail.Thumbnail.THUMBNAIL_ID}").FirstOrDefault()?.RelationDelete(sqlConn, false);
                                }
                            }
                        }
                    }
                }

                // Inserts and updates run after all deletes in the same transaction.
                foreach (var thumbnail in updThumbnailList)
                {
                    // If no stored record matches the THUMBNAIL_ID, a new M_THUMBNAIL is created.
                    var newThumbnail = DravoDex.Net.System.Data.Common.NorveviaDbEntityLight.SelectFetchToNewInstances<M_THUMBNAIL>(sqlConn, $"{nameof(M_THUMBNAIL.THUMBNAIL_ID)}={thumbnail.Thumbnail.THUMBNAIL_ID}").FirstOrDefault() ?? new M_THUMBNAIL();
                    newThumbnail.THUMBNAIL_FILE_NAME_PATH = thumbnail.Thumbnail.THUMBNAIL_FILE_NAME_PATH;
                    // The image bytes are read from disk at save time.
                    newThumbnail.THUMBNAIL_BIN = File.ReadAllBytes(thumbnail.ThumbnailFilePath);

                    // A THUMBNAIL_NO of zero marks a fresh entity, which takes terminal and slot
                    // from the item and is inserted; a found record is updated in place.
                    if (newThumbnail.THUMBNAIL_NO == 0)
                    {
                        newThumbnail.TERM_ID = thumbnail.Thumbnail.TERM_ID;
                        newThumbnail.THUMBNAIL_NO = thumbnail.Thumbnail.THUMBNAIL_NO;

                        newThumbnail.Insert(sqlConn, true);
                    }
                    else
                    {
                        newThumbnail.Update(sqlConn);
                    }
                }
                trans.Commit();
            });

            // 変更をコントロールと反映
            try
            {
                // Reloading replaces every item with fresh database records, clearing local paths
                // and IsNew flags.
                this._DataLoad(sqlConn);

                // サムネイル一覧をDBから再取得できたらリフレッシュ
                this.gdBase.BeginUpdate();
                // Removes as many data rows as the reloaded list has items, starting at the first
                // data row.
                this.gdBase.Rows.RemoveRange(this.gdBase.Rows.Fixed, this._dispItemList.Count);
                this._GridDataSetup();
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                // Rethrown so the caller learns the refresh failed after the data was written.
                throw;
            }
            finally
            {
                this.gdBase.EndUpdate();
            }

            return true;
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        private bool HasInputErr(ref string errMsg)
        {
            // All edited rows are checked, and every failing cell is marked, before the result is
            // returned.
            bool isInputError = false;

            //エラーのクリア
            this.gdBase.ClearCellErrorState();

            // Walks data rows only; the fixed caption rows are skipped.
            for (int i = this.gdBase.Rows.Fixed; i < this.gdBase.Rows.Count; i++)
            {
                if (SSCommon.TryParseBoolean(this.gdBase.GetData(i, "EDIT_ROW")))
                {
                    var dispItem = this._dispItemList[i - this.gdBase.Rows.Fixed];

                    foreach (var thumbnail in dispItem.ThumbnailList)
                    {
                        // Only picked files are checked; records loaded unchanged have no local
                        // path.
                        if (!string.IsNullOrEmpty(thumbnail.ThumbnailFilePath))
                        {
                            //更新対象列のみチェック
                            var flag = this.gdBase.Cols[_GetColName(nameof(_EField.SG_THUMBNAIL_DELFLG), thumbnail.ThumbnailFileNo)].Index;
                            bool cb = (this.gdBase.GetCellCheck(i, flag) == CheckEnum.Checked);

                            if (cb == false) //削除対象外
                            {
                                // The file can be moved or deleted after it was picked, and DoSave
                                // must read it.
                                if (!File.Exists(thumbnail.ThumbnailFilePath)) //ファイル存在判定
                                {
                                    this.gdBase.SetCellErrorState(i, _GetColName("SG_THUMBNAIL_THUMBNAIL_FILE_NAME_PATH", thumbnail.ThumbnailFileNo));
                                    errMsg = MessageCommon.MsgErrFileNotFound.Replace("[ReplaceString]", thumbnail.ThumbnailFilePath);
                                    isInputError = true;
                                }
                                // Repeats the duplicate check so a conflict that still remains
                                // blocks saving.
                                if (this._CheckExistSameThumbnailFileNameANDSetErrorColor(dispItem.ThumbnailList, thumbnail.Thumbnail.THUMBNAIL_FILE_NAME_PATH, thumbnail.ThumbnailFileNo, i))
                                {
                                    errMsg = LanguageData.Get("MSG_ERR_DUPLICATE_THUMBNAIL_FILE_NAME");
                                    isInputError = true;
                                }
                            }
                        }
                    }
                }
            }

            // errMsg keeps only the last message, while every failing cell stays marked.
            return isInputError;
        }

        /// <summary>
        /// 同じサムネイルファイル名がすでに指定されている列を特定し、該当セルをエラーカラーにしてTrueを返す
        /// </summary>
        /// <param name="dispThumbnailList"></param>
        /// <param name="fileName"></param>
        /// <param name="thumbnailFileNo"></param>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        private bool _CheckExistSameThumbnailFileNameANDSetErrorColor(List<ThumbnailItem> dispThumbnailList, string fileName, int thumbnailFileNo, int rowIndex)
        {
            // Counts unchecked slots in the row whose stored name equals fileName, the given slot
            // included, so two or more means a real conflict: slots 2 and 5 both named "door" and
            // unchecked give 2. Checking either delete box drops the count to 1.
            if(dispThumbnailList.Count(x => x.Thumbnail.THUMBNAIL_FILE_NAME_PATH.Equals(fileName) && this.gdBase.GetCellCheck(rowIndex, this.gdBase.Cols[_GetColName("SG_THUMBNAIL_DELFLG", x.Thumbnail.THUMBNAIL_NO)].Index) != CheckEnum.Checked) >= 2)
            {
                // Only the given slot's path cell is coloured, not the other matching slot.
                var range = this.gdBase.GetCellRange(rowIndex, _GetColName("SG_THUMBNAIL_THUMBNAIL_FILE_NAME_PATH", thumbnailFileNo));
                range.StyleNew.BackColor = SSConst.m_ColorErr;
                return true;
            }
            return false;
        }
    }
}
