/*
 * Extends a FlexGrid base class with screen-specific editing rules: a cell's background colour
 * decides whether it can be edited, per-column handlers keep dependent cells in step, and changed
 * cells are marked in colour, in an EDIT_ROW column and in the global SSCommon.g_EditFlag. Headers
 * come either from an XML file or from the MainDataList caption and style tables, while
 * MainDataList.InputStyle drives alignment, editor length and key filtering. A typed edit passes
 * through _OnBeforeEdit, _OnValidateEdit (which calls CellEditable) and _OnAfterEdit (which runs
 * the column handler). Cut and paste repeat these checks cell by cell. SetupComplete installs the
 * handlers and refreshes every data row through them, so it runs after the columns exist.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using QuaviLin.Controls;
using QuaviLin.Security;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Dialogs;
using SupportTool.Ixg.Dialogs;
using static SupportTool.Commons.SSConstLanguage;

namespace SupportTool.Ixg.Controls
{
    /// <summary>
    /// Most editability checks here compare a cell's background colour with
    /// SSConst.m_TitleGridColor and SSConst.m_ColorUnEditable. Painting a cell with either colour
    /// is therefore what locks it against typing, cutting and the one-click checkbox path.
    /// </summary>
    public class IxgC1FlexGrid : IxC1FlexGridBase
    {
        /// <summary>
        /// 行セルの表示状態を更新するInvokeハンドラ
        /// <note>Cols.Fixed, Cols.Frozen は、
        /// 指定しても効かないため対象外とする。</note>
        /// </summary>
        private RowCellsStatusUpdateDelegate _rowCellsStatusUpdate;

        /// <summary>
        /// 行セル編集状態更新
        /// </summary>
        /// <param name="rowIndex">行インデックス</param>
        /// <param name="startColIndex">行セル編集状態更新開始列インデックス</param>
        public void RowCellsStatusUpdate(int rowIndex, int startColIndex)
            => _rowCellsStatusUpdate?.Invoke(rowIndex, startColIndex);

        /// <summary>
        /// ｷｰ項目毎にｾﾙ更新
        /// </summary>
        protected void _CellStyleUpdateAll()
        {
            // FixedとFrozen分はスキップ
            for (int rowIndex = Rows.Fixed + Rows.Frozen; rowIndex < Rows.Count; rowIndex++)
            {
                // Handlers run in ascending column index for each row. For example, keys {7, 2}
                // run column 2 and then column 7, so a later column always sees the work of an
                // earlier one in the same row.
                foreach (int colIndex in _cellUpdateHandlerDic.Keys.OrderBy(x => x))
                {
                    // Passes cellStatusUpdate: false, whereas _OnAfterEdit uses the default true.
                    // The row-wide status refresh follows once per row below.
                    _cellUpdateHandlerDic[colIndex].Invoke(rowIndex, cellStatusUpdate: false);
                }
                // Start column 0 covers the whole row. The call is a no-op until SetupComplete has
                // stored a row handler, because the wrapper uses a null-conditional invoke.
                RowCellsStatusUpdate(rowIndex, 0);
            }
        }

        /// <summary>
        /// AllowEditFlagUpdate が Falseの際に、入力セルの背景色を編集色に変更する
        /// 初期値はfalse
        /// </summary>
        [Category("IXG"), Description("AllowEditFlagUpdate が Falseの際に、入力セルの背景色を編集色に変更する")]
        public bool AllowEditCellBackColorChangeFlag { get; set; }

        /// <summary>
        /// 背景色による編集可否判断などを、画面で独自に設定します
        /// <note>Return flag: false=編集許可する, true=禁止する</note>
        /// </summary>
        [Description("背景色による編集可否判断などを、画面で独自に設定します")]
        public event UneditableConditionsDelegate UneditableConditions;
        /// <summary>
        /// 列ごとのセル更新Invokeハンドラ
        /// </summary>
        private Dictionary<int, CellUpdateDelegate> _cellUpdateHandlerDic = new Dictionary<int, CellUpdateDelegate>();

        /// <summary>
        /// Defaults to true. When it is false, _EditFlagUpdate never sets SSCommon.g_EditFlag, and
        /// CellEditable, cut and paste only recolour cells if AllowEditCellBackColorChangeFlag is
        /// true.
        /// </summary>
        [Category("IXG"),
         Description("入力時に、SSCommon.g_EditFlagの更新を許可します")]
        public bool AllowEditFlagUpdate { get; set; } = true;

        /// <summary>
        /// G内容変更時、SSCommon.g_EditFlag更新しないKEYNAMEリスト
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public List<string> NotEditFlagUpdateColNameList { get; set; } = new List<string>();

        /// <summary>
        /// エラーセル
        /// </summary>
        private readonly List<ErrCell> _errCellList = new List<ErrCell>();
        /// <summary>
        /// エラーチェック使用
        /// </summary>
        private readonly ErrChkCommon m_ErrChk = new ErrChkCommon();

        /// <summary>
        /// F1キーによるHelp表示機能を使用する
        /// </summary>
        [Category("IXG"),
         Description("F1キーによるHelp表示機能を使用する")]
        public bool HelpEnabled { get; set; } = true;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IxgC1FlexGrid()
        {
            // Row固定分
            for (int rowIndex = 0; rowIndex < 5; rowIndex++)
            {
                // Rows 0 to 4 get the title colour. This is the same count of caption rows that
                // MakeListHeader and _MakeListHeaderDetail fill, and the colour is what later
                // blocks editing in these rows.
                Rows[rowIndex].StyleNew.BackColor = SSConst.m_TitleGridColor;
            }
            AutoClipboard = true;
            // Merging is custom for the grid body; CreateHeader later sets AllowMergingFixed to
            // Free for the header cells.
            AllowMerging = AllowMergingEnum.Custom;
            AllowDragging = AllowDraggingEnum.None;

            // グリッドと行・列の背景色
            Styles.EmptyArea.BackColor = SSConst.m_GridBackColor;
            Styles.Focus.BackColor = SSConst.m_GridSelect;
            // Normal cells get the editable colour, so an unpainted cell passes every colour-based
            // editability check; the filter editor copies that colour.
            Styles.Normal.BackColor = SSConst.m_ColorEditable;
            Styles.FilterEditor.BackColor = Styles.Normal.BackColor;

            // スクロール設定を垂直のみに
            ScrollOptions = ScrollFlags.DelayedScroll;
            // Only the vertical bar is shown during construction. SetupComplete later switches to
            // both bars, always visible.
            ScrollBars = ScrollBars.Vertical;

            // 行の高さ指定
            Rows.DefaultSize = 27;
            // Tab moves across the cells and leaves the grid after the last cell instead of
            // wrapping back to the start.
            KeyActionTab = KeyActionEnum.MoveAcrossOut;

            // Each editing stage gets its own handler: _OnBeforeEdit vetoes, _OnSetupEditor limits
            // length, _OnKeyPressEdit filters keys, _OnValidateEdit marks changes and _OnAfterEdit
            // runs the column handler.
            AfterResizeColumn += new RowColEventHandler(_OnAfterResizeColumn);
            SelChange += new EventHandler(_OnSelChange);
            KeyDown += new KeyEventHandler(_OnKeyDown);
            KeyDownEdit += new KeyEditEventHandler(_OnKeyDownEdit);
            KeyPressEdit += new KeyPressEditEventHandler(_OnKeyPressEdit);
            SetupEditor += new RowColEventHandler(_OnSetupEditor);
            BeforeEdit += new RowColEventHandler(_OnBeforeEdit);
            ValidateEdit += new ValidateEditEventHandler(_OnValidateEdit);
            AfterEdit += new RowColEventHandler(_OnAfterEdit);
            // Disposing the grid also closes the shared help window; see _OnDisposed.
            Disposed += new EventHandler(_OnDisposed);
        }

        /// <summary>
        /// Call this once, after the columns and data are prepared. It builds the grid context
        /// menu, shows both scroll bars, binds dataSource when one is given, stores both handlers
        /// and then runs _CellStyleUpdateAll over every data row.
        /// </summary>
        public void SetupComplete(
            object dataSource = null,
            Dictionary<int, CellUpdateDelegate> cellUpdateHandlerDic = null,
            RowCellsStatusUpdateDelegate rowCellsStatusUpdateHandler = null)
        {
            ContextMenuInit();
            ScrollBars = ScrollBars.Both;
            ScrollOptions = ScrollFlags.AlwaysVisible;

            if (dataSource != null)
            {
                // Binding happens before the handlers are stored and run, so the refresh below
                // already sees the bound rows.
                SetDataBinding(dataSource, "");
            }

            _rowCellsStatusUpdate = rowCellsStatusUpdateHandler;
            // A null dictionary becomes an empty one, so _CellStyleUpdateAll and _OnAfterEdit then
            // find no column handlers. A passed dictionary replaces any earlier one, and its keys
            // are column indexes, so they must match the current column layout.
            _cellUpdateHandlerDic = cellUpdateHandlerDic ?? new Dictionary<int, CellUpdateDelegate>();

            // ｷｰ項目毎にｾﾙ更新
            _CellStyleUpdateAll();
        }

        /// <summary>
        /// TextAlign設定
        /// </summary>
        public void SetColsTextAlign()
        {
            // Only columns whose Name is a key of MainDataList.InputStyle get type-based settings.
            // For example, DataType "Int" gives right alignment with Int32 data, "Decimal" gives
            // float, and "Numeric" gives right alignment without a type change.
            for (int colIndex = 0; colIndex < Cols.Count; colIndex++)
            {
                Column c = Cols[colIndex];
                string keyName = c.Name;

                if (MainDataList.InputStyle.ContainsKey(keyName))
                {
                    // Any other DataType string is left-aligned and keeps its current data type.
                    switch (MainDataList.InputStyle[keyName].DataType)
                    {
                        case "Numeric":
                            c.TextAlign = TextAlignEnum.RightCenter;
                            break;
                        case "Decimal":
                            c.TextAlign = TextAlignEnum.RightCenter;
                            c.DataType = typeof(float);
                            break;
                        case "UInt":
                            c.TextAlign = TextAlignEnum.RightCenter;
                            c.DataType = typeof(UInt32);
                            break;
                        case "Int":
                            c.TextAlign = TextAlignEnum.RightCenter;
                            c.DataType = typeof(Int32);
                            break;
                        default:
                            c.TextAlign = TextAlignEnum.LeftCenter;
                            break;
                    }
                }
                else
                {
                    // 顧客番号・物件番号は物件毎に桁数が異なるため例外
                    if (keyName.Equals("CONS_NUMBER"))
                    {
                        // Both branches give LeftCenter, so every column outside InputStyle,
                        // CONS_NUMBER included, ends left-aligned with its data type untouched.
                        c.TextAlign = TextAlignEnum.LeftCenter;
                    }
                    else
                    {
                        c.TextAlign = TextAlignEnum.LeftCenter;
                    }
                }
            }
        }

        /// <summary>
        /// グリッドサイズ設定
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public void SetGridSize(int width, int height)
        {
            // ヘッダレベル分の列幅を余分に加えておく
            Size = new Size(width + 24, height);
        }

        /// <summary>
        /// ヘッダ情報設定
        /// </summary>
        /// <param name="tstrFileName"></param>
        /// <returns></returns>
        public bool CreateHeader(string tstrFileName)
        {
            // Returns true once the XML has been read into the header cells. A missing file logs
            // and returns false with the grid untouched.
            AppCommon.Logger.Debug($"START Cols.Count:Rows.Fixed=[{Cols.Count}:{Rows.Fixed}]");
            // The path is built by plain concatenation, so SSCommon.g_ProgramDataPath has to end
            // in a separator or tstrFileName has to begin with one.
            string xmlFilePath = SSCommon.g_ProgramDataPath + tstrFileName;
            if (!File.Exists(xmlFilePath))
            {
                AppCommon.Logger.Debug($"FileNotFound=[{xmlFilePath}]");
                return false;
            }
            var rowData = new List<string>();
            string keyName = string.Empty;
            int colIndex = 0;

            // Free merging lets adjacent equal captions in fixed cells join once the AllowMerging
            // flags further down are set.
            AllowMergingFixed = AllowMergingEnum.Free;
            AppCommon.Logger.Debug("ﾌｧｲﾙ読込 xmlFilePath=[" + xmlFilePath + "]");
            using (FileStream stFileStream = new FileStream(xmlFilePath, FileMode.Open, FileAccess.Read))
            using (XmlTextReader xtReader = new XmlTextReader(stFileStream))
            {
                // A null XmlResolver stops the reader from fetching external resources, such as a
                // DTD referenced by the file.
                xtReader.XmlResolver = null;
                while (xtReader.Read())
                {
                    xtReader.MoveToContent();
                    // Skips Style elements, non-element nodes and elements without attributes, so
                    // each other element with attributes becomes one column, counted by colIndex.
                    if (xtReader.LocalName == "Style" || xtReader.NodeType != XmlNodeType.Element || !xtReader.HasAttributes)
                    {
                        continue;
                    }
                    // Attributes are read in document order. KEYNAME sets the column name and
                    // every other attribute value goes to the next header row; for example,
                    // KEYNAME="A" t1="X" t2="Y" puts X in row 0 and Y in row 1 of that column.
                    for (var i = 0; i < xtReader.AttributeCount; i++)
                    {
                        xtReader.MoveToAttribute(i);
                        if (xtReader.Name == "KEYNAME")
                        {
                            // keyName is not cleared between elements, so an element without
                            // KEYNAME takes the name of the element before it.
                            keyName = xtReader.Value;
                        }
                        else
                        {
                            rowData.Add(xtReader.Value);
                        }
                    }
                    //Row数分Addする
                    for (int iRow = 0; iRow < rowData.Count; iRow++)
                    {
                        // The number of non-KEYNAME attributes decides how many rows, counted from
                        // row 0, receive text in this column.
                        this[iRow, colIndex] = rowData[iRow];
                    }
                    Cols[colIndex].Name = keyName;
                    // rowData is reused for every element, so it is cleared here before the next
                    // element adds its values.
                    rowData.Clear();
                    colIndex++;
                }
            }

            // Header部左2行は全てMerg可
            for (int i = 0; i < Cols.Count - 1; i++)
            {
                // Every column except the last and every fixed row except the last are marked
                // mergeable. This uses Cols.Count as it stands before the trim below.
                Cols[i].AllowMerging = true;
            }
            for (int r = 0; r < Rows.Fixed - 1; r++)
            {
                Rows[r].AllowMerging = true;
            }
            AppCommon.Logger.Debug($"END   Cols.Count:Rows.Fixed:intCount=[{Cols.Count}:{Rows.Fixed}:{colIndex}]");
            // Trims the column count to the number of elements read. For example, 12 elements on a
            // 20-column grid leave 12 columns.
            Cols.Count = colIndex;
            
            return true;
        }

        /// <summary>
        /// ヘッダ情報設定(一覧)
        /// </summary>
        /// <param name="aryMidList"></param>
        public void MakeListHeader(List<string> aryMidList)
        {
            // Each name in aryMidList appends a column in list order through _MakeListHeaderCode5,
            // provided MainDataList.HeaderStyles knows that name.
            AppCommon.Logger.Debug("START");
            // コードのキー項目を追加
            foreach (string item in aryMidList)
            {
                // A null suffix leaves the column name and the fifth caption unchanged, because C#
                // string concatenation treats null as an empty string.
                _MakeListHeaderCode5(item, null);
            }
            // Header部左2行は全てMerg可
            for (int r = 0; r < 5; r++)
            {
                // Rows 0 to 4 hold the five caption codes, so those rows and all non-fixed columns
                // may merge equal captions.
                Rows[r].AllowMerging = true;
            }
            for (int i = Cols.Fixed; i < Cols.Count; i++)
            {
                Cols[i].AllowMerging = true;
            }
            AppCommon.Logger.Debug($"END   Cols.Fixed=[{Cols.Fixed}]");
        }

        /// <summary>
        /// ヘッダ情報設定(明細項目)
        /// </summary>
        /// <param name="keyName"></param>
        /// <param name="strAddString"></param>
        /// <param name="strCode1"></param>
        /// <param name="strCode2"></param>
        /// <param name="strCode3"></param>
        /// <param name="strCode4"></param>
        /// <param name="strCode5"></param>
        private void _MakeListHeaderDetail(string keyName, string strAddString, string strCode1, string strCode2, string strCode3, string strCode4, string strCode5)
        {
            try
            {
                // The column name is keyName plus the suffix; for example, "QTY" and "_2" give
                // "QTY_2". Several handlers later cut the part after the last underscore to find
                // "QTY" again.
                string strDispName = keyName + strAddString;

                // ListHeaderStyleで定義されたItemのみｾｯﾄ可能
                if (MainDataList.HeaderStyles.ContainsKey(keyName))
                {
                    // Columns are appended only for keys present in HeaderStyles. Otherwise a
                    // debug line is logged and no column is added, but the merge flags at the end
                    // are still set.
                    Column column = Cols.Add();
                    int iCol = Cols.Count - 1;
                    ListHeaderStyle hs = MainDataList.HeaderStyles[keyName];
                    // The five caption codes go into rows 0 to 4 of the new column, matching the
                    // five title-coloured rows set in the constructor.
                    SetData(0, iCol, strCode1);
                    SetData(1, iCol, strCode2);
                    SetData(2, iCol, strCode3);
                    SetData(3, iCol, strCode4);
                    SetData(4, iCol, strCode5);
                    column.Name = strDispName;
                    column.Width = hs.Width;

                    // Runs before the control type is applied, for visible and hidden columns
                    // alike, using both the base key and the display name.
                    SSCommon.RequiredChangeColor(keyName, strDispName, this);

                    if (hs.Visible)
                    {
                        switch (hs.SetControl)
                        {
                            // COMBOBOX adds nothing here; combo lists are attached separately
                            // through the data map methods.
                            case "COMBOBOX":
                                break;
                            case "BUTTON":
                                // BUTTON columns get a GridButton editor. Cut, paste and the
                                // context menu check CellIsButtonColumn and leave such cells
                                // alone.
                                column.Editor = new GridButton();
                                break;
                            case "CHECKBOX":
                                // CHECKBOX columns become bool. _OnValidateEdit treats bool
                                // columns as checkboxes, and OnMouseDown uses this control name
                                // for one-click toggling.
                                column.DataType = typeof(bool);
                                column.ImageAlign = ImageAlignEnum.CenterCenter;
                                break;
                            default:
                                column.DataType = typeof(string);
                                column.TextAlignFixed = TextAlignEnum.LeftCenter;
                                break;
                        }
                    }
                    else
                    {
                        // Hidden columns return before the merge loop but keep their captions,
                        // name and width.
                        column.Visible = false;
                        return;
                    }
                }
                else
                {
                    AppCommon.Logger.Debug("strDatakey:strDispName=[" + keyName + ":" + strAddString + "] ListHeaderStyle Nothing ");
                }

                // Header部左2行は全てMerg可
                for (int r = 0; r < 5; r++)
                {
                    Rows[r].AllowMerging = true;
                }
                for (int i = Cols.Fixed; i < Cols.Count; i++)
                {
                    Cols[i].AllowMerging = true;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, shown to the user and rethrown, so MakeListHeader stops at
                // the failing key.
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Header設定
        /// </summary>
        /// <param name="keyName"></param>
        /// <param name="strAddString"></param>
        private void _MakeListHeaderCode5(string keyName, string strAddString)
        {
            // The caption lookup uses the base key; strAddString is appended only to the fifth
            // caption code and to the column name.
            ListHeaderData ld = MainDataList.HeaderCaptions[keyName];
            _MakeListHeaderDetail(keyName, strAddString, ld.Code1, ld.Code2, ld.Code3, ld.Code4, ld.Code5 + strAddString);
        }

        /// <summary>
        /// セル編集可
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="colIndex"></param>
        /// <param name="strNew"></param>
        public void CellEditable(int rowIndex, int colIndex, string strNew)
        {
            // Compares the cell's stored value, turned into text, with strNew and, when they
            // differ, marks the cell and its row as edited.
            string keyName = Cols[colIndex].Name;
            string strOld = SSCommon.TryParseString(GetData(rowIndex, colIndex));
            // Both values pass through _ValueToSecretValue before logging, so the debug line shows
            // what that method returns for this key rather than the raw text.
            string strOldLogOutput = ErrChkCommon._ValueToSecretValue(keyName, strOld);
            string strNewLogOutput = ErrChkCommon._ValueToSecretValue(keyName, strNew);
            AppCommon.Logger.Debug("rowIndex=[" + rowIndex + "] strKeyName=[" + keyName + "] strOld→ strNew=[" + strOldLogOutput + "→" + strNewLogOutput + "]");

            // With both flags off nothing is marked. With AllowEditFlagUpdate false but the colour
            // flag true, the cell is coloured and EDIT_ROW is set, while g_EditFlag stays
            // untouched.
            if (!AllowEditFlagUpdate && !AllowEditCellBackColorChangeFlag)
            {
                return;
            }

            // Listed columns never get the editing colour or EDIT_ROW here, and they also skip the
            // BI_NODE_NO flag below.
            if (NotEditFlagUpdateColNameList.Contains(keyName))
            {
                return;
            }

            // The "CHECKBOX" sentinel from _OnValidateEdit marks the cell even when the text is
            // equal. For example, old "5" with new "5" marks nothing, while old "5" with new "6"
            // gets the editing colour.
            if ((!strOld.Equals(strNew)) || strNew.Equals("CHECKBOX"))
            {
                GetCellRange(rowIndex, colIndex).StyleNew.BackColor = SSConst.m_ColorEditing;

                // g_EditFlag is raised only when the grid has an EDIT_ROW column; without that
                // column the cell is coloured but neither flag changes.
                if (Cols.Contains("EDIT_ROW"))
                {
                    SetData(rowIndex, "EDIT_ROW", true);
                    _EditFlagUpdate();
                }
            }

            // BI_NODE_NO raises SSCommon.g_ChangeNodeNoFlag on every call that gets past the early
            // returns, even when the value is unchanged.
            if (keyName.Equals("BI_NODE_NO"))
            {
                SSCommon.g_ChangeNodeNoFlag = true;
            }
        }

        #region ## CellDataMapSet ######################################################
        /// <summary>
        /// 
        /// F-76読物ｺﾝﾎﾞﾏｯﾌﾟ読込し、
        /// KEYNAMEが未設定のときに使用する
        /// </summary>
        /// <param name="dics"></param>
        /// <param name="strKeyName"></param>
        [Obsolete("ColumnDataMapSet を使用する")]
        public void SetCellDataMap(Dictionary<string, string> dics, string strKeyName)
        {
            SetCellDataMap(dics, strKeyName, typeof(int));
        }

        [Obsolete("ColumnDataMapSet を使用する")]
        public void SetCellDataMap(Dictionary<string, string> dics, string strKeyName, Type typKey)
        {
            try
            {
                // SortedList orders the entries by key, so int keys give numeric order, with "10"
                // after "9". Two input keys that turn into the same key make SortedList.Add throw,
                // and the catch reports and rethrows that.
                var sl = new SortedList();
                foreach (string key in dics.Keys)
                {
                    // A key type other than string or int adds no entries, leaving an empty map on
                    // the column.
                    if (typKey == typeof(string))
                    {
                        sl.Add(key, dics[key]);
                    }
                    else if (typKey == typeof(int))
                    {
                        sl.Add(SSCommon.TryParseInt32(key), dics[key]);
                    }
                }

                //ComboBoxを使用以外で行ってはいけない
                if (!MainDataList.HeaderStyles.ContainsKey(strKeyName) || MainDataList.HeaderStyles[strKeyName].SetControl == "COMBOBOX")
                {// ｺﾝﾎﾞﾎﾞｯｸｽを設定する場合にはﾛｸﾞを出さない
                }
                else
                {
                    // The log line is written only when the key is known to HeaderStyles with a
                    // control other than COMBOBOX; unknown keys and combo columns stay silent.
                    AppCommon.Logger.Debug("HeaderStyles[" + strKeyName + "].SetControl=[" + MainDataList.HeaderStyles[strKeyName].SetControl + "]");
                }

                // The column is chosen by name, and the key type and map then apply to every cell
                // of that column.
                Column Col = Cols[strKeyName];
                var cs = Col;
                cs.DataType = typKey;
                cs.DataMap = sl;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// F-76読物ｺﾝﾎﾞﾏｯﾌﾟ読込
        /// (Row,Col指定の場合)
        /// </summary>
        /// <param name="dics"></param>
        /// <param name="rowIndex"></param>
        /// <param name="strKeyName"></param>
        [Obsolete("CellDataMapSet を使用する")]
        public void SetCellDataMap(Dictionary<string, string> dics, int rowIndex, string strKeyName)
        {
            // Unlike the column overload, keys go through int.Parse and there is no catch here, so
            // a non-numeric key throws FormatException to the caller.
            var sl = new SortedList();
            foreach (string key in dics.Keys)
            {
                sl.Add(int.Parse(key), dics[key]);
            }

            //ComboBoxを使用以外で行ってはいけない
            if (!MainDataList.HeaderStyles.ContainsKey(strKeyName) || MainDataList.HeaderStyles[strKeyName].SetControl == "COMBOBOX")
            {// ｺﾝﾎﾞﾎﾞｯｸｽを設定する場合にはﾛｸﾞを出さない
            }
            else
            {
                AppCommon.Logger.Debug("HeaderStyles[" + strKeyName + "].SetControl=[" + MainDataList.HeaderStyles[strKeyName].SetControl + "]");
            }

            // The map is set on the cell's own style, so only this cell shows the labels.
            // _OnValidateEdit falls back to this cell map when the column has no map.
            CellStyle cs = GetCellRange(rowIndex, Cols[strKeyName].Index).StyleNew;
            cs.DataType = typeof(int);
            cs.DataMap = sl;
        }

        /// <summary>
        /// F-76読物ｺﾝﾎﾞﾏｯﾌﾟ読込(文字ｺｰﾄﾞ用)
        /// </summary>
        /// <param name="dics"></param>
        /// <param name="rowIndex"></param>
        /// <param name="strKeyName"></param>
        [Obsolete("ColumnDataMapSet を使用する")]
        public void SetCellDataMap_NonSort(Dictionary<string, string> dics, int rowIndex, string strKeyName)
        {
            // OrderedDictionary keeps the entries in the order dics enumerates them and keeps the
            // keys as strings, so the list is not re-sorted.
            var sl = new OrderedDictionary();
            foreach (string key in dics.Keys)
            {
                sl.Add(key, dics[key]);
            }

            //ComboBoxを使用以外で行ってはいけない
            if (!MainDataList.HeaderStyles.ContainsKey(strKeyName) || MainDataList.HeaderStyles[strKeyName].SetControl == "COMBOBOX")
            {// ｺﾝﾎﾞﾎﾞｯｸｽを設定する場合にはﾛｸﾞを出さない
            }
            else
            {
                AppCommon.Logger.Debug("HeaderStyles[" + strKeyName + "].SetControl=[" + MainDataList.HeaderStyles[strKeyName].SetControl + "]");
            }

            CellStyle cs = GetCellRange(rowIndex, Cols[strKeyName].Index).StyleNew;
            cs.DataType = typeof(string);
            cs.DataMap = sl;
        }

        /// <summary>
        /// ｺﾝﾎﾞﾎﾞｯｸｽ用ﾃﾞｰﾀ設定
        /// </summary>
        /// <param name="items"></param>
        /// <param name="intSetRow"></param>
        /// <param name="iCol"></param>
        [Obsolete("CellDataMapSet を使用する")]
        public void SetCellCmbData(IEnumerable<string> items, int intSetRow, int iCol)
        {
            string strKeyName = Cols[iCol].Name;
            //ComboBoxを使用以外で行ってはいけない
            if (!MainDataList.HeaderStyles.ContainsKey(strKeyName) || MainDataList.HeaderStyles[strKeyName].SetControl == "COMBOBOX")
            {// ｺﾝﾎﾞﾎﾞｯｸｽを設定する場合にはﾛｸﾞを出さない
            }
            else
            {
                AppCommon.Logger.Debug("HeaderStyles[" + strKeyName + "].SetControl=[" + MainDataList.HeaderStyles[strKeyName].SetControl + "]");
            }

            CellRange r = GetCellRange(intSetRow, iCol);
            // DropDownList limits the editor to the given items. Each call builds a new ComboBox
            // for this single cell.
            var combobox = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList
            };

            combobox.Items.AddRange(items.ToArray());
            r.StyleNew.Editor = combobox;
        }
        /// <summary>
        /// ｺﾝﾎﾞﾎﾞｯｸｽ用ﾃﾞｰﾀ設定
        /// </summary>
        /// <param name="list"></param>
        /// <param name="intSetRow"></param>
        /// <param name="iCol"></param>
        [Obsolete("CellDataMapSet を使用する")]
        public void SetCellCmbData(ArrayList list, int intSetRow, int iCol)
        {
            string strKeyName = Cols[iCol].Name;
            //ComboBoxを使用以外で行ってはいけない
            if (!MainDataList.HeaderStyles.ContainsKey(strKeyName) || MainDataList.HeaderStyles[strKeyName].SetControl == "COMBOBOX")
            {// ｺﾝﾎﾞﾎﾞｯｸｽを設定する場合にはﾛｸﾞを出さない
            }
            else
            {
                AppCommon.Logger.Debug("HeaderStyles[" + strKeyName + "].SetControl=[" + MainDataList.HeaderStyles[strKeyName].SetControl + "]");
            }

            CellRange r = GetCellRange(intSetRow, iCol);
            var combobox = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList
            };
            // ArrayList items are added as objects, so the list shows each item's ToString text.
            combobox.Items.AddRange(list.ToArray());
            r.StyleNew.Editor = combobox;
        }

        /// <summary>
        /// Conditional("DEBUG") removes every call to this method from non-DEBUG builds. In DEBUG
        /// builds it only logs an error when the key is missing from HeaderStyles or its control is
        /// not COMBOBOX, and it never stops the setup.
        /// </summary>
        [Conditional("DEBUG")]
        private void _DataMapSet_HeaderStyleCheck(string keyName)
        {
            if (!MainDataList.HeaderStyles.ContainsKey(keyName))
            {
                AppCommon.Logger.Error($"KEYNAME({keyName}) NOT FOUND in HeaderStyles");
                return;
            }
            string setControl = MainDataList.HeaderStyles[keyName].SetControl;
            if (setControl != "COMBOBOX")
            {
                AppCommon.Logger.Error($"Control type is NOT 'COMBOBOX'. (HeaderStyles[{keyName}].SetControl=[{setControl}])");
                return;
            }
        }

        /// <summary>
        /// セルへデータマップを設定
        /// </summary>
        /// <typeparam name="T">データマップのキーのタイプ</typeparam>
        /// <param name="col">セットアップする列の参照</param>
        /// <param name="dataMapDic">データマップ（＝コンボボックスの項目リスト: KeyがComboBoxのItemData，columValueがComboBoxのItemText</param>
        /// <param name="emptyIfZero">値が0で、ラベルが「----」など文字列の時に、ラベル表示を「空白」にする</param>
        /// <param name="isSort">項目をキーの順に並べる</param>
        public void ColumnDataMapSet<T>(C1.Win.C1FlexGrid.Column col, Dictionary<T, string> dataMapDic, bool emptyIfZero = true, bool isSort = false)
        {
            _DataMapSet_HeaderStyleCheck(col.Name);
            // DataType is set to T so that cell values compare with the map keys; for example, T
            // int with map {0:"----", 1:"A"}.
            col.DataType = typeof(T);
            // isSort builds a new dictionary ordered by key; otherwise the caller's dictionary is
            // passed on in its own order.
            col.DataMap = isSort ? dataMapDic.OrderBy(x => x.Key).ToDictionary(x => x.Key, x => x.Value) : dataMapDic;
            if (emptyIfZero)
            {
                // Format "#" follows .NET custom numeric formatting, under which a value of 0 is
                // written as empty text.
                col.Format = "#";
            }
        }

        /// <summary>
        /// セルへデータマップを設定
        /// </summary>
        /// <typeparam name="T">データマップのキーのタイプ</typeparam>
        /// <param name="cell">セットアップするセル範囲の参照</param>
        /// <param name="dataMapDic">データマップ（＝コンボボックスの項目リスト: KeyがComboBoxのItemData，columValueがComboBoxのItemText</param>
        /// <param name="emptyIfZero">値が0で、ラベルが「----」など文字列の時に、ラベル表示を「空白」にする</param>
        public void CellDataMapSet<T>(CellRange cell, Dictionary<T, string> dataMapDic, bool emptyIfZero = true)
        {
            _DataMapSet_HeaderStyleCheck(cell.Column.Name);
            // Works on the range's own style, so only the given cells change. Unlike
            // ColumnDataMapSet there is no sort option, and the entries keep dictionary order.
            CellStyle cs = cell.StyleNew;
            cs.DataType = typeof(T);
            cs.DataMap = dataMapDic;
            if (emptyIfZero)
            {
                cs.Format = "#";
            }
        }
        #endregion

        #region ## SetNoData ##############################################################
        /// <summary>
        /// ﾃﾞｰﾀ無し指定
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="colIndex"></param>
        public void SetNoData(int rowIndex, int colIndex)
        {
            // Painting the uneditable colour makes _OnBeforeEdit cancel editing and CellIsEditable
            // return false, so the "-" placeholder cannot be typed over or cut.
            GetCellRange(rowIndex, colIndex).StyleNew.BackColor = SSConst.m_ColorUnEditable;
            SetData(rowIndex, colIndex, "-");
        }
        #endregion

        #region ## IsCellEditable #########################################################
        /// <summary>
        /// セル編集可否
        /// </summary>
        /// <param name="intRow"></param>
        /// <param name="intCol"></param>
        /// <returns>true/false</returns>
        public bool IsCellEditable(int intRow, int intCol)
        {
            bool bolFlg = false;
            try
            {
                CellRange r = GetCellRange(intRow, intCol);
                // Reads the cell's own style, not the displayed one, so a colour that reaches the
                // cell only from its row or column is not seen here. _OnBeforeEdit and
                // CellIsEditable read the displayed style instead.
                if (r.StyleNew.BackColor != SSConst.m_TitleGridColor && r.StyleNew.BackColor != SSConst.m_ColorUnEditable)
                {
                    bolFlg = true;
                }
                else
                {
                    bolFlg = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return bolFlg;
        }
        #endregion

        #region ## SetCursor #############################################################
        /// <summary>
        /// ｶｰｿﾙセット
        /// </summary>
        /// <param name="strTermNo"></param>
        public void SetCursor(string strTermNo)
        {
            // Searches column 1 from the first non-fixed row. The first match is selected and
            // scrolled to the top; no match leaves the selection unchanged.
            for (int iRow = Rows.Fixed; iRow < Rows.Count; iRow++)
            {
                if (strTermNo == SSCommon.TryParseString(GetData(iRow, 1)))
                {
                    Select(iRow, 1, true);
                    TopRow = iRow;
                    break;
                }
            }
        }
        #endregion

        #region ## SetErrColor ############################################################
        /// <summary>
        /// エラー色
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="colIndex"></param>
        public void SetErrColor(int rowIndex, int colIndex)
        {
            // Unlike SetCellErrorState, this does not record the old colour, so
            // ClearCellErrorState does not restore this cell.
            GetCellRange(rowIndex, colIndex).StyleNew.BackColor = SSConst.m_ColorErr;
            // Selecting with show set to true brings the error cell into view.
            Select(rowIndex, colIndex, true);
        }
        /// <summary>
        /// エラー色(列名指定)
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="colName"></param>
        [Obsolete("SetErrColor(int, int)を利用するよう努力してください")]
        public void SetErrColor(int rowIndex, string colName)
        {
            SetErrColor(rowIndex, Cols[colName].Index);
        }
        #endregion

        public void ResetAllColFilter()
        {
            foreach (Column col in Cols)
            {
                // Clears each column's sort flag and resets its filter; columns without a filter
                // are passed over by the null check.
                col.Sort = SortFlags.None;
                col.Filter?.Reset();
            }
        }

        public void SetCellErrorState(int rowIndex, int colIndex)
        {
            CellRange cell = GetCellRange(rowIndex, colIndex);
            // The displayed colour, including colours inherited from the row or column, is saved
            // before repainting so that ClearCellErrorState can put it back.
            _errCellList.Add(new ErrCell(cell, cell.StyleDisplay.BackColor));
            cell.StyleNew.BackColor = SSConst.m_ColorErr;
        }

        public void SetCellErrorState(int rowIndex, string colName)
        {
            SetCellErrorState(rowIndex, Cols[colName].Index);
        }

        public void ClearCellErrorState()
        {
            foreach (ErrCell errCell in _errCellList)
            {
                // Only cells still showing the error colour are restored, so a cell repainted
                // since, for example to the editing colour, keeps its newer colour. Marking the
                // same cell twice stores the error colour in the second entry. The first entry
                // then restores the original colour, so the second entry no longer matches and is
                // skipped.
                if (errCell.CellRange.StyleDisplay.BackColor == SSConst.m_ColorErr)
                {
                    errCell.CellRange.StyleNew.BackColor = errCell.Color;
                }
            }
            // The list is emptied on every clear, whether or not its cells were restored.
            _errCellList.Clear();
        }

        public void SetCellData(int row, int col, ImageAndTextLink imageAndTextLink)
        {
            // Sets the image first and then the link text, both in the same cell.
            SetCellImage(row, col, imageAndTextLink.LinkImage);
            SetData(row, col, imageAndTextLink.LinkText);
        }

        public void SetCellData(int row, string colName, ImageAndTextLink imageAndTextLink)
        {
            SetCellData(row, Cols[colName].Index, imageAndTextLink);
        }

        /// <summary>
        /// エディタ設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _OnSetupEditor(object sender, RowColEventArgs e)
        {
            try
            {
                string keyName = Cols[e.Col].Name;
                if (!MainDataList.InputStyle.ContainsKey(keyName))
                {
                    // A column name such as "QTY_2" is cut after its last underscore to "QTY" when
                    // the full name is not an InputStyle key. The idx > 0 test keeps names that
                    // begin with "_" whole.
                    int idx = keyName.LastIndexOf("_");
                    if (idx > 0)
                    {
                        keyName = keyName.Substring(0, idx);
                    }
                }
                if (!MainDataList.InputStyle.ContainsKey(keyName))
                {
                    AppCommon.Logger.Error($"KeyName[{keyName}] NOT FOUND in InputStyle");
                    return;
                }

                InputStyleList sl = MainDataList.InputStyle[keyName];
                // A MaxLength of zero or less leaves the editor as the grid created it.
                if (sl.MaxLength <= 0)
                {
                    return;
                }
                // Only TextBox editors are limited, and other editors pass unchanged. Multiline is
                // switched off and the copy/paste menu is attached to the editor.
                if (Editor is TextBox txt)
                {
                    txt.Multiline = false;
                    txt.MaxLength = sl.MaxLength;
                    ContextMenuInit(editEditorSetting: true);
                }

            }
            catch (Exception ex)
            {
                // Errors are shown but not rethrown, so the edit carries on.
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(ex.Message);
            }
        }

        private void _OnBeforeEdit(object sender, RowColEventArgs e)
        {
            CellRange cell = GetCellRange(e.Row, e.Col);
            bool isReadonly = false;

            try
            {
                // The displayed colour is used, so colours inherited from the row or column also
                // lock the cell.
                if (cell.StyleDisplay.BackColor == SSConst.m_ColorUnEditable
                    || cell.StyleDisplay.BackColor == SSConst.m_TitleGridColor)
                {// 編集不可
                    isReadonly = true;
                }
                if (!isReadonly)
                {
                    // UneditableConditions is asked only when the colour allows editing. A handler
                    // sets the ref flag to true to block the edit, and that flag becomes e.Cancel.
                    UneditableConditions?.Invoke(e.Row, e.Col, ref isReadonly);
                }
                e.Cancel = isReadonly;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        private void _OnAfterEdit(object sender, RowColEventArgs e)
        {
            try
            {
                // sender is cast to this grid type; cut and paste call this method directly and
                // pass this.
                IxgC1FlexGrid sc = (IxgC1FlexGrid)sender;
                int rowIndex = e.Row;
                int colIndex = e.Col;

                // Columns that StyleIsFixed reports as fixed are skipped before any handler runs.
                if (sc.Cols[colIndex].StyleIsFixed())
                {
                    return;
                }
                if (_cellUpdateHandlerDic.ContainsKey(colIndex))
                {
                    // Invoked with the default cellStatusUpdate of true, unlike the false passed
                    // during the bulk pass in _CellStyleUpdateAll.
                    _cellUpdateHandlerDic[colIndex].Invoke(rowIndex);
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// 入力確定時の検証
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _OnValidateEdit(object sender, ValidateEditEventArgs e)
        {
            try
            {
                int row = e.Row;
                int col = e.Col;
                Column column = Cols[col];
                string strKeyName = column.Name;
                AppCommon.Logger.Debug("START  strKeyName=[" + strKeyName + "]");

                // Columns without a name are accepted without any marking.
                if (string.IsNullOrEmpty(strKeyName))
                {
                    return;
                }

                string strChkMode = string.Empty;
                CellRange cellRange = GetCellRange(row, col);

                // チェックボックスの場合
                if (column.DataType?.Equals(typeof(bool)) == true)
                {
                    if (cellRange.StyleDisplay.BackColor != SSConst.m_ColorUnEditable)
                    {
                        strChkMode = "CHECKBOX";
                        CellEditable(row, col, strChkMode);
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                    AppCommon.Logger.Debug("END");
                    return;
                }

                if (Editor != null)
                {
                    // colにﾃﾞｰﾀﾏｯﾋﾟﾝｸﾞが設定されているかチェックする
                    IDictionary datamap = null;
                    // A column map takes precedence; the cell's displayed map is used only when
                    // the column has none.
                    if (column.DataMap != null)
                    {
                        datamap = column.DataMap;
                    }
                    else if (cellRange.StyleDisplay.DataMap != null)
                    {
                        datamap = cellRange.StyleDisplay.DataMap;
                    }

                    // ﾃﾞｰﾀﾏｯﾋﾟﾝｸﾞがあった場合はﾃﾞｰﾀﾏｯﾋﾟﾝｸﾞの値を登録する
                    if (datamap != null)
                    {
                        // Looks up the key from the label. For example, with map {1:"Yes", 2:"No"}
                        // and editor text "No", strChkMode becomes "2", which CellEditable
                        // compares with the stored value. Text that matches no label leaves
                        // strChkMode empty.
                        foreach (var d in datamap.Keys)// Keyの種別はあえて型を指定しない
                        {
                            string strValue = (string)datamap[d];
                            if (Editor.Text.Equals(strValue))
                            {
                                strChkMode = SSCommon.TryParseString(d);
                                AppCommon.Logger.Debug($"strKeyName=[{strKeyName}] strValue:strChkValue:objKey=[{strValue}:{strChkMode}:{d}] DataMap");
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Without a map, the raw editor text is compared.
                        strChkMode = Editor.Text;
                    }
                }

                // When Editor is null, strChkMode stays empty, so any non-empty stored value
                // counts as a change.
                CellEditable(row, col, strChkMode);
                AppCommon.Logger.Debug("END");
            }
            catch (Exception ex)
            {
                // Logged at debug level and rethrown to the grid.
                AppCommon.Logger.Debug(ex, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// 編集中のキー押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _OnKeyDownEdit(object sender, KeyEditEventArgs e)
        {
            // Altキー＆Enterで不必要な改行をさせてしまわないよう、ハンドリング
            var keyCode = e.KeyData & Keys.KeyCode;
            // ModifierKeys is read from the current keyboard state and masked to Alt only, so
            // Alt+Shift+Enter matches as well.
            var modifiers = ModifierKeys & Keys.Alt;
            // Alt+Enter is swallowed only in single-line TextBox editors; multiline or non-TextBox
            // editors receive the key as usual.
            if ((Editor as TextBox)?.Multiline == false && keyCode == Keys.Enter && modifiers == Keys.Alt)
            {
                e.Handled = true;
                return;
            }
            // Ctrl+V、Shift+Insertで貼り付け
            if (e.KeyData == (Keys.Control | Keys.V)
                || e.KeyData == (Keys.Shift | Keys.Insert)
            )
            {
                // The editor is closed first so its current text is committed, and then the
                // clipboard is pasted over the cell range instead of into the editor.
                e.Handled = true;
                FinishEditing();
                _CellRangePaste();
            }
        }

        /// <summary>
        /// 編集中の文字入力
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _OnKeyPressEdit(object sender, KeyPressEditEventArgs e)
        {
            try
            {
                // Control characters such as Backspace always pass, so editing keys keep working.
                if (Char.IsControl(e.KeyChar))
                {
                    return;
                }

                string strColName = Cols[e.Col].Name;
                if (!MainDataList.InputStyle.ContainsKey(strColName))
                {
                    int idx = strColName.LastIndexOf("_");
                    if (idx > 0)
                    {
                        strColName = strColName.Substring(0, idx);
                    }
                }

                if (MainDataList.InputStyle.ContainsKey(strColName))
                {
                    // IsPreesKeyFormat decides per key name whether the typed character is
                    // allowed, and Handled = true drops it. Columns unknown to InputStyle, even
                    // after the suffix is cut, accept any character.
                    if (!m_ErrChk.IsPreesKeyFormat(strColName, e.KeyChar))
                    {
                        e.Handled = true;
                    }
                }
                else
                {
                    AppCommon.Logger.Debug("strColName=[" + strColName + "] InputStyle Nothing");
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }


        /// <summary>
        /// 選択変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _OnSelChange(object sender, EventArgs e)
        {
            // Updates the help window only if it already exists; see _HelpContentChange.
            _HelpContentChange();
        }

        /// <summary>
        /// キー押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _OnKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Ctrl+F opens a modal search dialog over this grid and stops further key handling
                // for that press.
                if (e.KeyCode == Keys.F && e.Control)
                {
                    new GridSearchBox(this).ShowDialog();
                    return;
                }

                // F1 without modifiers creates the shared help window on first use and fills it
                // for this grid. With HelpEnabled false, F1 does nothing.
                if (e.KeyData == Keys.F1)
                {
                    // Helpが使用できない場合は何もしない
                    if (!HelpEnabled)
                    {
                        return;
                    }
                    if (SSCommon.frmHelp == null)
                    {
                        SSCommon.frmHelp = new HelpDisplay();
                    }
                    _HelpContentChange();
                    return;
                }

                switch (e.KeyData)
                {
                    // KeyData must match exactly, so Ctrl+Shift+C, for instance, falls through to
                    // the default case.
                    case (Keys.Control | Keys.C):
                        e.Handled = true;
                        this.CellRangeCopy();
                        break;
                    case (Keys.Control | Keys.X):
                    // Ctrl+X and Delete share the cut path. Only Ctrl+X copies to the clipboard
                    // first, so Delete just clears the cells.
                    case Keys.Delete:
                        e.Handled = true;
                        _CellRangeCut(enableClipboardCopy: e.KeyData == (Keys.Control | Keys.X));
                        break;
                    case (Keys.Control | Keys.V):
                    // Shift+Insertでも貼り付け
                    case (Keys.Shift | Keys.Insert):
                        e.Handled = true;
                        _CellRangePaste();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }

        /// <summary>
        /// Help表示内容の更新
        /// </summary>
        private void _HelpContentChange()
        {
            // frmHelp is one static window shared by all grids, and its parent and text are reset
            // to this grid on every call.
            if (SSCommon.frmHelp == null)
            {
                return;
            }

            HelpDisplay hd = SSCommon.frmHelp;
            hd.m_Parent = Parent;
            hd.SetHelpText(this);
            hd.Show();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Base handling runs first; only left clicks continue to the checkbox logic.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            try
            {
                HitTestInfo htInfo = HitTest(e.X, e.Y);
                AppCommon.Logger.Debug(string.Format("START  Row:{0}, Col:{1}", htInfo.Row, htInfo.Column));

                // Clicks outside the cells, on fixed rows or in unnamed columns end here without
                // toggling.
                if (htInfo.Column < 0 || htInfo.Row < 0)
                {
                    return;
                }

                if (htInfo.Row < Rows.Fixed)
                {
                    AppCommon.Logger.Debug($"END   htInfo.Column:htInfo.Row=[{htInfo.Row}:{Rows.Fixed}]");
                    return;
                }

                Column column = Cols[htInfo.Column];
                if (string.IsNullOrEmpty(column.Name))
                {
                    AppCommon.Logger.Debug("END   Column.Name[" + column.Name + "] Key Nothing");
                    return;
                }

                CellStyle cellStyle = GetCellRange(htInfo.Row, htInfo.Column).StyleDisplay;
                // Title-coloured and uneditable cells are not toggled.
                if (cellStyle.BackColor == SSConst.m_TitleGridColor
                    || cellStyle.BackColor == SSConst.m_ColorUnEditable)
                {
                    AppCommon.Logger.Debug("END   Column.Name[" + column.Name + "] TitleGridColor/ColorUnEditable");
                    return;
                }

                // checkboxをｸﾘｯｸしたか
                if (htInfo.Type == HitTestTypeEnum.Checkbox)
                {
                    // A hit on the checkbox glyph itself is left to the grid; only clicks
                    // elsewhere in the cell reach the editing step below.
                    AppCommon.Logger.Debug("END   Column.Name[" + column.Name + "] Hit checkbox");
                    return;
                }

                // checkboxのStyleである場合は編集ﾓｰﾄﾞに移行させる(1回のｸﾘｯｸで変更可能にするため)
                string keyName = column.Name;
                if (!MainDataList.HeaderStyles.ContainsKey(keyName))
                {
                    // Same suffix cutting as in _OnSetupEditor, but checked against HeaderStyles.
                    int idx = keyName.LastIndexOf("_");
                    if (idx > 0)
                    {
                        keyName = keyName.Substring(0, idx);
                    }
                }
                if (!MainDataList.HeaderStyles.ContainsKey(keyName))
                {
                    AppCommon.Logger.Debug("END   Column.Name[" + column.Name + "] Unknown input item");
                    return;
                }

                string chkMode = MainDataList.HeaderStyles[keyName].SetControl;
                // Only CHECKBOX and RADIOBUTTON controls from HeaderStyles qualify. This test
                // reads HeaderStyles, while _OnValidateEdit looks at the column DataType.
                if (chkMode != "CHECKBOX" && chkMode != "RADIOBUTTON")
                {
                    AppCommon.Logger.Debug("END   Column.Name[" + column.Name + "] Not checkbox type");
                    return;
                }

                // Starting an edit with a space character and finishing it at once lets one click
                // anywhere in the cell change the value. The commit then goes through the grid's
                // usual validate and after-edit events.
                StartEditing(htInfo.Row, htInfo.Column, ' ');
                FinishEditing();
                AppCommon.Logger.Debug("END");
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Debug(ex, ex.Message);
                // Exceptions are logged and rethrown from the mouse handler.
                throw;
            }
        }

        /// <summary>
        /// 列幅変更後
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _OnAfterResizeColumn(object sender, RowColEventArgs e)
        {
            Column column = Cols[e.Col];
            string colName = column.Name;
            // The width is saved back into MainDataList.HeaderStyles, which _MakeListHeaderDetail
            // reads when it builds columns.
            if (!MainDataList.HeaderStyles.ContainsKey(colName))
            {
                int idx = colName.LastIndexOf("_");
                if (idx > 0)
                {
                    colName = colName.Substring(0, idx);
                }
            }
            if (MainDataList.HeaderStyles.ContainsKey(colName))
            {
                MainDataList.HeaderStyles[colName].Width = column.Width;
            }
            else // 物件線使用状況用
            {
                // When no key matches even after the suffix is cut, every visible key contained
                // anywhere in the name gets the width. For example, column "LINE_A_3" is cut to
                // "LINE_A" and then updates visible keys "LINE" and "A" if they exist.
                var findList = MainDataList.HeaderStyles.Keys
                    .Where(x => colName.Contains(x)
                    && MainDataList.HeaderStyles[x].Visible);

                foreach (string item in findList)
                {
                    MainDataList.HeaderStyles[item].Width = column.Width;
                }
            }
        }

        /// <summary>
        /// 破棄時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _OnDisposed(object sender, EventArgs e)
        {
            if (SSCommon.frmHelp == null)
            {
                return;
            }
            // Because frmHelp is static, disposing any grid closes the help window even if another
            // grid filled it, and the next F1 creates a new one.
            HelpDisplay hd = SSCommon.frmHelp;
            hd.Close();
            SSCommon.frmHelp = null;
        }

        #region コンテキストメニュー
        /// <summary>
        /// コンテキストメニューを初期化します。
        /// TextBoxのコンテキストメニュー益Grid用メニュー連動を、セルの編集中に表示されるエディタのTextBoxにも適用する場合は、引数にeditEditorSetting = trueを指定してください。
        /// </summary>
        /// <param name="editEditorSetting">TextBoxのコンテキストメニュー益Grid用メニュー連動を、セルの編集中に表示されるエディタのTextBoxにも適用する場合はtrue</param>
        public void ContextMenuInit(bool editEditorSetting = false)
        {

            // Each call builds a new menu whose copy and paste items run the same routines as
            // Ctrl+C and Ctrl+V.
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add(LanguageData.ContextCopy, SSCommon.g_ImgCopy).Click += (_, __) => this.CellRangeCopy();
            menu.Items.Add(LanguageData.ContextPaste, SSCommon.g_ImgPaste).Click += (_, __) => _CellRangePaste();
            if (editEditorSetting)
            {
                // The menu goes to Editor, which must already exist; _OnSetupEditor calls this
                // only when a TextBox editor is in place. The Opening filter is attached only to
                // the grid's own menu.
                Editor.ContextMenuStrip = menu;
            }
            else
            {
                ContextMenuStrip = menu;
                // A repeat call assigns a fresh menu and subscribes the Opening handler on that
                // new menu.
                ContextMenuStrip.Opening += _ContextMenuStrip_Opening;
            }
        }

        private void _ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                //Rowプロパティは、アクティブセル内容の行
                int rowFirst = Row;
                int rowLast = RowSel;
                // Row and Col give the active cell, and RowSel and ColSel give the other corner,
                // so either may be larger. For example, Row 8 with RowSel 3 gives rows 3 to 8.
                if (rowFirst > rowLast)
                {
                    int t = rowFirst;
                    rowFirst = rowLast;
                    rowLast = t;
                }

                int colFirst = Col;
                int colLast = ColSel;
                if (colFirst > colLast)
                {
                    int t = colFirst;
                    colFirst = colLast;
                    colLast = t;
                }

                // 複数セル選択中に選択範囲内で開いた場合は選択を維持する
                if (rowFirst != rowLast || colFirst != colLast)
                {
                    // Right-clicking inside an existing multi-cell selection keeps it, so the menu
                    // acts on the whole range.
                    if (MouseRow >= rowFirst && MouseRow <= rowLast
                        && MouseCol >= colFirst && MouseCol <= colLast)
                    {
                        return;
                    }
                }
                int r = MouseRow;
                int c = MouseCol;
                // Otherwise the menu is refused outside the cells, on fixed or frozen rows, on
                // title-coloured cells and on button columns. Any other cell becomes the single
                // selection and the grid takes focus.
                if (r < 0 || c < 0)
                {
                    e.Cancel = true;
                }
                else if (r < Rows.Fixed + Rows.Frozen)
                {
                    e.Cancel = true;
                }
                else if (GetCellRange(r, c).StyleDisplay.BackColor == SSConst.m_TitleGridColor)
                {
                    e.Cancel = true;
                }
                else if (this.CellIsButtonColumn(r, c))
                {
                    e.Cancel = true;
                }
                else
                {
                    Select(r, c);
                    Focus();
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                // Errors show a generic unexpected-error message and are not rethrown.
                SSCommon.MessageError(LanguageData.Get("MSG_COM_ERR_UNEXPECTED"));
            }
        }
        #endregion

        #region Cut/Paste

        /// <summary>
        /// Raised before a cut or paste with the cells about to change; setting cancel to true
        /// stops the whole operation and makes the method return false.
        /// </summary>
        public delegate void CellRangeCutPasteBeforeDelegate(object sender, ECutPasteAction cutPasteAction, IReadOnlyCollection<NorveviaC1FlexGridBase.PasteCell> cells, ref bool cancel);
        public event CellRangeCutPasteBeforeDelegate OnCellRangeCutPasteBefore;

        public enum ECutPasteAction
        {
            Cut,
            Paste,
        }

        private bool _CellRangeCut(bool enableClipboardCopy)
        {
            try
            {
                // ToArray fixes the cell list once, so the event subscribers and the loop below
                // see the same cells.
                var cells = this.CreateEmptyPasteCells(this.Selection).ToArray();
                var cancel = false;

                this.OnCellRangeCutPasteBefore?.Invoke(this, ECutPasteAction.Cut, cells, ref cancel);

                if (cancel)
                {
                    return false;
                }

                if (enableClipboardCopy)
                {
                    // The clipboard copy happens before any cell is cleared, so it holds the old
                    // values.
                    this.DataCopyToClipboard();
                }

                // Cells are grouped by row so that EDIT_ROW and the global flag are set once for
                // each row that had a cell cleared.
                foreach (var rowPasteCells in cells.GroupBy(x => x.Row))
                {
                    var rowEdited = false;

                    foreach (var pasteCell in rowPasteCells)
                    {
                        var rowIndex = pasteCell.Row;
                        var colIndex = pasteCell.Col;
                        var col = this.Cols[colIndex];
                        var range = this.GetCellRange(rowIndex, colIndex);
                        var bgColor = range.StyleDisplay.BackColor;

                        // Cells that fail the CellIsEditable colour rules, and button cells, are
                        // left alone.
                        if (CellIsEditable(col, range) == false
                            || this.CellIsButtonColumn(rowIndex, colIndex) == true)
                        {
                            continue;
                        }

                        // comboboxが設定されていればコンボの初期値を設定。ただ、必須フラグが無ければ、消去
                        if (!MainDataList.InputStyle.TryGetValue(col.Name, out var inputStyleList)
                            || inputStyleList?.ComboItem == null
                            || !inputStyleList.InputRequired)
                        {
                            // A cell gets here only when its column has no InputStyle, no combo
                            // items, or is not input-required; a required combo cell keeps its
                            // value.
                            var dataDisp = GetDataDisplay(rowIndex, colIndex);
                            // Cells already showing empty text are skipped, so they never mark the
                            // row as edited.
                            if (dataDisp == string.Empty) continue;

                            bool dummyIsReadOnly = false;
                            // UneditableConditions is asked the same way as in _OnBeforeEdit, and
                            // a true result skips the cell.
                            this.UneditableConditions?.Invoke(rowIndex, colIndex, ref dummyIsReadOnly);

                            if (dummyIsReadOnly)
                            {
                                continue;
                            }

                            // The cell is cleared before _OnAfterEdit runs, so the column handler
                            // sees the empty value.
                            this.SetData(rowIndex, colIndex, string.Empty);
                            // Columns in NotEditFlagUpdateColNameList are cleared and run their
                            // handler, but they are neither coloured nor counted as a row edit.
                            if (NotEditFlagUpdateColNameList.Contains(col.Name))
                            {
                                this._OnAfterEdit(this, new RowColEventArgs(rowIndex, colIndex));
                                continue;
                            }
                            else if (AllowEditFlagUpdate || AllowEditCellBackColorChangeFlag)
                            {
                                // The editing colour needs either flag, matching the early return
                                // in CellEditable.
                                range.StyleNew.BackColor = SSConst.m_ColorEditing;
                            }
                            this._OnAfterEdit(this, new RowColEventArgs(rowIndex, colIndex));
                            rowEdited = true;
                        }
                    }

                    if (rowEdited)
                    {
                        // EDIT_ROW is set only when that column exists, as in CellEditable.
                        if (this.Cols.Contains("EDIT_ROW"))
                        {
                            this.SetData(rowPasteCells.Key, "EDIT_ROW", true);
                        }
                        this._EditFlagUpdate();
                    }
                }
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(LanguageData.Get("MSG_COM_ERR_CUT"));
            }
            // Returns true after a caught exception as well; only a cancel returns false. The key
            // and menu handlers ignore the result.
            return true;
        }

        /// <summary>
        /// Subscribers may write the pasted value themselves and set dataSetFlag to true. Otherwise
        /// _CellPasteWithInputStyle converts and writes the value.
        /// </summary>
        public delegate void CellPasteDelegate(object sender, int rowIndex, int colIndex, object value, ref bool dataSetFlag);
        public event CellPasteDelegate OnCellPasteBegore;

        private bool _CellRangePaste()
        {
            try
            {
                // Any open editor is committed first, so its text is stored before the clipboard
                // values are written.
                FinishEditing();

                var iData = Clipboard.GetDataObject();
                // A clipboard without text, for instance one holding only an image, ends the paste
                // with false.
                if (iData == null || !iData.GetDataPresent(DataFormats.Text))
                {
                    return false;
                }

                // UnicodeText is read after the Text check and passed through RemoveEndLineFeed
                // before PasteValueSplit turns it into row and column cells.
                var value = SSCommon.RemoveEndLineFeed((string)iData.GetData(DataFormats.UnicodeText));
                var cells = PasteValueSplit(value).ToArray();
                var cancel = false;

                this.OnCellRangeCutPasteBefore?.Invoke(this, ECutPasteAction.Cut, cells, ref cancel);

                if (cancel)
                {
                    return false;
                }

                // One ErrChkCommon instance is shared by every cell of this paste.
                ErrChkCommon errChk = new ErrChkCommon();

                foreach (var rowPasteCells in cells.GroupBy(x => x.Row))
                {
                    var rowEdited = false;
                    foreach (var pasteCell in rowPasteCells)
                    {
                        var rowIndex = pasteCell.Row;
                        var colIndex = pasteCell.Col;

                        // The row and column overload of CellIsEditable runs first, followed by
                        // UneditableConditions and the button check, before any value is written.
                        if (this.CellIsEditable(rowIndex, colIndex) == false)
                        {
                            continue;
                        }

                        bool dummyIsReadOnly = false;
                        this.UneditableConditions?.Invoke(rowIndex, colIndex, ref dummyIsReadOnly);

                        if (dummyIsReadOnly)
                        {
                            continue;
                        }

                        var range = this.GetCellRange(rowIndex, colIndex);
                        if (this.CellIsButtonColumn(rowIndex, colIndex) == true)
                        {
                            continue;
                        }

                        var prev = this.GetDataDisplay(rowIndex, colIndex);
                        var dataSetFlag = false;

                        var newVal = pasteCell.Value;
                        try
                        {
                            // An exception from a subscriber is logged and ignored, and the
                            // finally block still falls back to the input-style write when
                            // dataSetFlag was not set.
                            this.OnCellPasteBegore?.Invoke(this, rowIndex, colIndex, newVal, ref dataSetFlag);
                        }
                        catch (Exception ignore)
                        {
                            AppCommon.Logger.Error(ignore, $"grid[{rowIndex},{colIndex}]: Paste IGNORED.");
                        }
                        finally
                        {
                            if (!dataSetFlag)
                            {
                                dataSetFlag = this._CellPasteWithInputStyle(rowIndex, colIndex, newVal, errChk);
                            }
                        }

                        // Cells rejected by both paths are skipped and do not mark the row.
                        if (!dataSetFlag)
                        {
                            continue;
                        }

                        // As in cut, listed columns run their handler but are neither coloured nor
                        // counted as a row edit.
                        if (NotEditFlagUpdateColNameList.Contains(Cols[colIndex].Name))
                        {
                            this._OnAfterEdit(this, new RowColEventArgs(rowIndex, colIndex));
                            continue;
                        }
                        else if (AllowEditFlagUpdate || AllowEditCellBackColorChangeFlag)
                        {
                            range.StyleNew.BackColor = SSConst.m_ColorEditing;
                        }
                        this._OnAfterEdit(this, new RowColEventArgs(rowIndex, colIndex));
                        rowEdited = true;
                    }

                    if (rowEdited)
                    {
                        if (this.Cols.Contains("EDIT_ROW"))
                        {
                            this.SetData(rowPasteCells.Key, "EDIT_ROW", true);
                        }
                        this._EditFlagUpdate();
                    }
                }

                // After the loop, the selection spans from the current cell to the largest pasted
                // row and column, so the written block is highlighted.
                this.Select(this.Row, this.Col,
                    cells.Select(x => x.Row).Max(),
                    cells.Select(x => x.Col).Max(),
                    true);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(LanguageData.Get("MSG_COM_ERR_PASTE"));
            }
            // Returns true on success and after a caught error; it returns false only when there
            // is no text or the event cancels.
            return true;
        }

        private bool _CellPasteWithInputStyle(int rowIndex, int colIndex, string value, ErrChkCommon errChk)
        {
            // CellPasteValueGet checks and converts the text for this cell using errChk and
            // CopyKeyNameTargetCol_Ixg. When it returns false, nothing is written and the caller
            // skips the cell.
            if (!this.CellPasteValueGet(out object v, rowIndex, colIndex, value, errChk, CopyKeyNameTargetCol_Ixg))
            {
                return false;
            }

            this.SetData(rowIndex, colIndex, v);

            return true;
        }
        #endregion

        /// <summary>
        /// 編集可否の判定処理
        /// IxC1FlexGridで、_CellRangeCut() or _CellRangePaste()で使用
        /// </summary>
        /// <param name="col"></param>
        /// <param name="cellRange"></param>
        /// <returns></returns>
        public override bool CellIsEditable(Column col, CellRange cellRange)
        {
            // The column's displayed colour is checked first, so a whole title-coloured column is
            // locked; the cell's displayed colour is checked next.
            if (col.StyleDisplay.BackColor == SSConst.m_TitleGridColor)
            {// 編集不可
                return false;
            }
            var bg = cellRange.StyleDisplay.BackColor;
            if (bg == SSConst.m_ColorUnEditable || bg == SSConst.m_TitleGridColor)
            {// 編集不可
                return false;
            }

            // Any other cell counts as editable, including cells showing the error or editing
            // colour.
            return true;
        }

        private void _EditFlagUpdate()
        {
            // Only ever sets the global flag to true; nothing in this class sets it back to false.
            if (!AllowEditFlagUpdate)
            {
                return;
            }
            SSCommon.g_EditFlag = true;
        }

        #region private class DTO
        /// <summary>
        /// Pairs a cell range with the colour it showed before being marked as an error, so that
        /// ClearCellErrorState can restore it.
        /// </summary>
        private class ErrCell
        {
            public CellRange CellRange { get; }
            public Color Color { get; }

            public ErrCell(CellRange cellRange, Color color)
            {
                CellRange = cellRange;
                Color = color;
            }
        }
        #endregion

        /// <summary>
        /// cellStatusUpdate defaults to true for single edits from _OnAfterEdit.
        /// _CellStyleUpdateAll passes false and then calls RowCellsStatusUpdate once per row.
        /// </summary>
        public delegate void CellUpdateDelegate(int rowIndex, bool cellStatusUpdate = true);

        /// <summary>
        /// Receives a row and the first column to refresh; _CellStyleUpdateAll passes 0.
        /// </summary>
        public delegate void RowCellsStatusUpdateDelegate(int rowIndex, int startColIndex);

        /// <summary>
        /// Handlers set cancel to true to make a cell read-only. _OnBeforeEdit, cut and paste each
        /// call it with the flag starting false.
        /// </summary>
        public delegate void UneditableConditionsDelegate(int rowIndex, int colIndex, ref bool cancel);
    }
}
