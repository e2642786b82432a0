/*
 * Adds a right-click menu to the grid with Copy and Paste, a group-picker dialog that writes into
 * the current row, and overloads that mark a cell as an error. Copy turns the visible part of the
 * selection into tab- and newline-separated text on the clipboard. Paste reads that text back
 * starting at the cursor cell. For each target cell it skips hidden and non-editable columns, maps
 * display text back to stored values for DataMap, combo and Boolean columns, and checks text
 * columns against format and digit-length limits. Every pasted row is flagged through EDIT_ROW and
 * the shared SSCommon.g_EditFlag.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using System.Reflection;
using System.Windows.Forms;

using C1.Win.C1FlexGrid;
using QuaviLin.Entities.Setting;

using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Dialogs;
using SupportTool.Displays;

namespace SupportTool.Controls
{
    public partial class BaseGrid : IxC1FlexGridBase
    {
        /// <summary>
        /// グループ選択ダイアログ表示
        /// </summary>
        /// <param name="SqlConn"></param>
        /// <param name="strKey"></param>
        void DispGroupSelect(SQLiteConnection SqlConn, string strKey)
        {
            // Exceptions are not handled here and reach the caller unchanged.
            try
            {

                // The using block disposes the dialog when it closes, whether or not the user
                // confirmed.
                using (GroupSelect ofrm = new GroupSelect(SqlConn))
                {

                    // Any open help window is closed before the modal dialog is shown.
                    if (SSCommon.frmHelp != null)
                        SSCommon.frmHelp.Close();


                    // The dialog opens with the current cell's value preselected, and the same
                    // value is kept to detect whether the user changed anything.
                    string OldData = SSCommon.TryParseString(GetData(this.Row, strKey));
                    ofrm.SelectGroup = OldData;

                    DialogResult ret = ofrm.ShowDialog();

                    // The grid is written only when the user confirms and picks a different group;
                    // cancelling, or confirming the same value, leaves the row and the edit flags
                    // untouched.
                    if (ret == DialogResult.OK && OldData != ofrm.SelectGroup)
                    {
                        // CellEditable is called with the new value before it is stored in the
                        // cell.
                        this.CellEditable(this.Row, this.Cols[strKey].Index, ofrm.SelectGroup);

                        this.SetData(this.Row, strKey, ofrm.SelectGroup);

                        // Marks the row as changed and raises the shared edit flag, as a paste
                        // does, so that other code can see that there are unsaved edits.
                        this.SetData(this.Row, "EDIT_ROW", true);

                        SSCommon.g_EditFlag = true;

                    }
                }
            }

            catch (Exception)
            {
                throw;
            }
        }

       //【3-2.右クリックメニュー作成】
        /// <summary>
        /// 右クリックメニュー初期化
        /// </summary>
        public void InitializeContextMenu()
        {
            // Errors building the menu are passed to the caller unchanged.
            try
            {

                ContextMenuStrip CmsForm = new ContextMenuStrip();
                // Copy is added first and Paste second; the handlers below are attached by index 0
                // and 1, so this order must stay in step with them.
                CmsForm.Items.Add(SSConstLanguage.LanguageData.ContextCopy, SSCommon.g_ImgCopy);
                CmsForm.Items.Add(SSConstLanguage.LanguageData.ContextPaste, SSCommon.g_ImgPaste);

                //右クリック「コピー」
                CmsForm.Items[0].Click += (object sender, EventArgs e) =>
                {
                    // Copies the current selection in the same way as a call to CellRangeCopy from
                    // code.
                    CellRangeCopy();
                };
                //右クリック「貼付け」
                CmsForm.Items[1].Click += (object sender, EventArgs e) =>
                {
                    // Pastes at the current cell in the same way as a call to CellRangePaste from
                    // code.
                    CellRangePaste();
                };

                // Replaces any context menu the grid already has.
                base.ContextMenuStrip = CmsForm;
            }

            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// コピー処理
        /// </summary>
        public void CellRangeCopy()
        {
            // Errors here are reported through SSCommon.MessageError and are not passed on, so a
            // failed copy leaves the clipboard as it was.
            try
            {
                // The selection is read once, so the loops below walk rows r1..r2 and columns
                // c1..c2 inclusive.
                CellRange cr = Selection;
                string strCp = "";

                //選択データの取り出し
                for (int i = cr.r1; i <= cr.r2; i++)
                {
                    // Hidden rows and columns are left out of the text entirely, so the copied
                    // block matches what the user sees.
                    if (this.Rows[i].Visible == true)
                    {
                        for (int j = cr.c1; j <= cr.c2; j++)
                        {
                            if (this.Cols[j].Visible == true)
                            {
                                // The displayed text is copied, not the stored value. For a mapped
                                // column this is the label shown in the cell, which is what the
                                // paste code maps back to a key.
                                strCp += SSCommon.TryParseString(GetCellRange(i, j).DataDisplay);
                                //末尾以外はタブを入れる
                                if (j != cr.c2) strCp += ("\t");
                            }
                        }

                        // Every visible row ends in a newline, the last one included. Example: a
                        // visible 2×2 selection holding A, B, C, D gives "A\tB\nC\tD\n".
                        strCp += ("\n");
                    }
                }

                //クリップボードに書き込む
                Clipboard.SetDataObject(strCp);

            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 貼り付け処理
        /// </summary>
        public void CellRangePaste()
        {

            // An IndexOutOfRangeException raised anywhere in the paste ends it silently, without
            // the final Select. Other errors are reported through SSCommon.MessageError.
            try
            {
                int ORow, OCol, Row2, Col2;

                // The cursor cell is the top-left corner of the paste; the current selection
                // extent is read but then overwritten from the clipboard size.
                ORow = Row;
                OCol = Col;

                Row2 = RowSel;
                Col2 = ColSel;

                // Only clipboard content that has a text format is pasted; anything else returns
                // with the grid unchanged.
                IDataObject iDat1 = Clipboard.GetDataObject();

                if (!iDat1.GetDataPresent(DataFormats.Text)) return;

                //引数を,複数の文字列に分解
                //戻り値は文字列の配列
                // ReSharper disable once CoVariantArrayConversion
                string[] ClipWords = SSCommon.RemoveEndLineFeed((string)iDat1.GetData(DataFormats.UnicodeText)).Split('\n');
                // The width of the paste is taken from the first clipboard line alone; later lines
                // are split again per row.
                string[] ClipWord = ClipWords[0].Split('\t');

                //貼り付け先の行数がGridの行数をオーバーするときはカット
                Row2 = ORow + ClipWords.Length - 1;
                // Example: three lines of two fields pasted at row 5, column 2 give Row2 = 7 and
                // Col2 = 3. Both are then clamped to the last grid row and column.
                Col2 = OCol + ClipWord.Length - 1;
                if (Row2 >= Rows.Count) Row2 = Rows.Count - 1;
                if (Col2 >= Cols.Count) Col2 = Cols.Count - 1;

                
                // Count indexes the clipboard line for the current grid row. LineCount indexes the
                // field within that line. TempCol2 keeps the unadjusted end column, so that every
                // row starts from the same width.
                int Count = 0;      //カウント
                int LineCount = 0;  //カウント
                int TempCol2 = Col2;
                int i = ORow;
                // Row2 can grow inside the loop when hidden rows are passed, so the bound is
                // re-read on every pass.
                while (i <= Row2)
                {
                    //指定行が終端を超えた場合は終了
                    if (Rows.Count - 1 < i)
                    {
                        // Stops at the grid end; the final selection is trimmed to the last row.
                        Row2 = Rows.Count - 1;
                        break; 
                    }
                    else if (Rows[i].Visible == false)//行が非表示の場合
                    {
                        // A hidden row takes no clipboard line, so the end row moves down one and
                        // Count is left as it is, keeping the same clipboard line for the next
                        // visible row.
                        Row2++;
                        i++;
                        continue;
                    }

                    try
                    {
                        // Col2 is reset for each row because hidden columns in the previous row
                        // pushed it to the right.
                        Col2 = TempCol2;
                        LineCount = 0;

                        // A clipboard line may have more or fewer fields than the first one; a
                        // shorter line makes ClipWord[LineCount] go out of range, which ends the
                        // paste.
                        ClipWord = ClipWords[Count].Split('\t');

                        for (int j = OCol; j <= Col2; j++)
                        {
                            // Carriage returns left over from CRLF line endings are removed from
                            // each field before it is compared or stored.
                            ClipWord[LineCount] = ClipWord[LineCount].Replace("\r", string.Empty);
                            //指定行が終端を超えた場合は終了
                            if (Cols.Count - 1 < j)
                            {
                                // When the columns run past the grid end, the end column is pulled
                                // back by one for the final selection and the rest of the line is
                                // dropped.
                                Col2--;
                                break;
                            }

                            CellRange cr = GetCellRange(i, j);
                            CellStyle cs = cr.StyleDisplay;

                            //列が非表示の場合
                            if (Cols[j].Visible == false)
                            {
                                //カウントを上げる
                                Col2++;
                                // A hidden column takes no clipboard field. LineCount is left as
                                // it is and the end column moves one to the right, so the same
                                // field goes into the next visible column.
                                continue;
                            }
                            //編集不可のセルタイプはコピーしない
                            //ボタンカラム

                            else if (Cols[j].StyleDisplay.BackColor == SSConst.m_ColorUnEditable 
                                || Cols[j].StyleDisplay.BackColor == SSConst.m_TitleGridColor)
                            {
                                // Non-editable columns, recognised by their background colour,
                                // take up a clipboard field but are not written, so the following
                                // fields stay aligned with the copied layout.
                                LineCount++;
                            }
                            else if (cs.BackColor == SSConst.m_ColorUnEditable
                                || cs.BackColor == SSConst.m_TitleGridColor)
                            {
                                // The same skip applies when only this cell, and not the whole
                                // column, has the non-editable or title colour.
                                LineCount++;
                            }
                            else if(CellIsButtonColumn(i, j))
                            {
                                // Button cells also consume a field without being written.
                                LineCount++;
                            }
                            else
                            {
                                //---------
                                //DataMapを持っている場合
                                if (Cols[j].DataMap != null)
                                {
                                    // Maps the pasted display text back to its key by searching
                                    // the column's DataMap values; the first matching key is
                                    // stored. If nothing matches, the cell keeps its old value.
                                    foreach (object s in Cols[j].DataMap.Keys)
                                    {
                                        if ((string)Cols[j].DataMap[s] == ClipWord[LineCount])
                                        {
                                            this[i, j] = s;
                                            // A change to the recording-mode column also calls
                                            // RecModeChange on the parent, which is cast to
                                            // ListRecordingSetting, so this column may only be
                                            // pasted when the grid is hosted by that control.
                                            if (Cols[j].Name == "FU_REC_MODE")
                                            {
                                                //録音開始モード変更時処理
                                                ((ListRecordingSetting)this.Parent).RecModeChange(i, j);
                                            }
                                            break;
                                        }
                                    }
                                }

                                //Editorを持つ場合
                                else if (Cols[j].Editor != null && Cols[j].Editor.GetType().Equals(typeof(ComboBox)))
                                {
                                    // Stores the combo item whose text equals the pasted field. If
                                    // several items match, the last one wins, because the loop
                                    // does not stop at the first.
                                    ComboBox cmb2 = (ComboBox)cs.Editor;
                                    for (int k = 0; k < cmb2.Items.Count; k++)
                                    {
                                        if (SSCommon.TryParseString(cmb2.Items[k]).Equals(ClipWord[LineCount]))
                                            this[i, j] = cmb2.Items[k];
                                    }
                                }
                                else if (cs.Editor != null && cs.Editor.GetType().Equals(typeof(ComboBox)))
                                {
                                    // Same matching as the branch above, for a combo box editor
                                    // set on the cell's own style instead of the column.
                                    ComboBox cmb2 = (ComboBox)cs.Editor;
                                    if (cmb2 != null)
                                    {

                                        for (int k = 0; k < cmb2.Items.Count; k++)
                                        {
                                            if (SSCommon.TryParseString(cmb2.Items[k]).Equals(ClipWord[LineCount]))
                                                this[i, j] = cmb2.Items[k];
                                        }
                                    }
                                }

                                //Dataを持つ場合はコンボボックスをチェック
                                else if (cs.DataMap != null && cs.DataMap.Count > 0)
                                {
                                    // A cell-level DataMap with entries is matched through its
                                    // combo editor when there is one; otherwise its keys are
                                    // searched by their display values.
                                    ComboBox comb = (ComboBox)cs.Editor;

                                    if (comb != null)
                                    {
                                        for (int k = 0; k < comb.Items.Count; k++)
                                        {
                                            if (SSCommon.TryParseString(comb.Items[k]) == ClipWord[LineCount])
                                                SetData(i, j, comb.Items[k]);
                                        }

                                    }
                                    else
                                    {
                                        // The keys are enumerated as strings or as ints depending
                                        // on the cell's DataType; the stored value is the key
                                        // whose mapped text equals the pasted field.
                                        if (cs.DataType == typeof(System.String))
                                        {

                                            //コンボボックスの場合、項目でチェック
                                            foreach (string s1 in cs.DataMap.Keys)
                                            {
                                                if (SSCommon.TryParseString(cs.DataMap[s1]) == ClipWord[LineCount])
                                                    SetData(i, j, s1);
                                            }
                                        }
                                        else
                                        {
                                            //コンボボックスの場合、項目でチェック
                                            foreach (int s1 in cs.DataMap.Keys)
                                            {
                                                if (SSCommon.TryParseString(cs.DataMap[s1]) == ClipWord[LineCount])
                                                    SetData(i, j, s1);
                                            }
                                        }
                                    }

                                }
                                //Datatype=.NET.Booleanの場合はTrue/Falseで制御する
                                else if (cs.DataType != null && cs.DataType.Equals(typeof(bool)))
                                {
                                    // Only the exact texts "True" and "False" are accepted; any
                                    // other text, including lowercase, leaves the Boolean cell
                                    // unchanged.
                                    if (ClipWord[LineCount] == "True" || ClipWord[LineCount] == "False")
                                    {
                                        bool Flag = SSCommon.TryParseBoolean(ClipWord[LineCount]);
                                        SetData(i, j, Flag);
                                    }

                                }


                                else
                                {
                                    //入力形式チェック

                                    if (MainDataList.InputStyle.ContainsKey(Cols[j].Name))
                                    {
                                        // A field that fails the column's input format is skipped.
                                        // Its LineCount is advanced and it is not coloured as
                                        // edited. Empty text always passes, so pasting an empty
                                        // field can clear a cell.
                                        if (!m_ErrChk.IsStringFormat(Cols[j].Name, ClipWord[LineCount]) && !string.IsNullOrEmpty(ClipWord[LineCount]))
                                        {
                                            LineCount++;

                                            continue;
                                        }
                                        else
                                        {
                                            //各セルの桁数チェック
                                            switch (Cols[j].Name)
                                            {

                                                //端末番号
                                                case "BI_NODE_NO":
                                                    //拡張モードチェック
                                                    if (SSCommon.IsExistExtendMode() && Cols.Contains("BI_DEVICE_TYPE"))
                                                    {
                                                        //初期値
                                                        int MaxNoDigit = 24;

                                                        //端末種別取得
                                                        string TermType = SSCommon.TryParseString(GetData(i, "BI_DEVICE_TYPE"));

                                                        //端末番号桁数取得
                                                        DeviceTypeData DType;
                                                        if(MainDataList.DeviceTypes.TryGetValue(TermType, out DType))
                                                            MaxNoDigit = QuaviLin.Commons.Device.TermNoDigitMax(DType.KeyName);
                                                        
                                                        // Example: with a limit of 4, the field "12345"
                                                        // (length 5) is skipped and the cell keeps its old
                                                        // value.
                                                        if (MaxNoDigit < ClipWord[LineCount].Length)
                                                        {
                                                            LineCount++;

                                                            continue;
                                                        }


                                                    }

                                                    break;


                                                //解除番号
                                                case "CU_CONTACT_OUTPUT_1_UNLOCK_KEY":
                                                case "CU_CONTACT_OUTPUT_2_UNLOCK_KEY":
                                                // Unlock-key columns are limited by the
                                                // UnlockKeyDigitsMax of the terminal whose number is
                                                // in this row's BI_NODE_NO column.
                                                case "DLG_UNLOCK_SET":


                                                    //機器番号
                                                    string Device = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[SSCommon.g_TerminalNumber], "BI_DEVICE_TYPE");

                                                    //対応機器のDB名
                                                    string TableName = MainDataList.DeviceTypes[Device].KeyName;

                                                    if (Cols.Contains("BI_NODE_NO"))
                                                    {
                                                        //端末番号取得
                                                        string TermNo = SSCommon.TryParseString(GetData(i, "BI_NODE_NO"));

                                                        //解除番号桁数取得
                                                        TerminalBaseDataList tb = null;
                                                        // If the row has no BI_NODE_NO column, or its
                                                        // terminal is not in TerminalBaseList, no length
                                                        // limit is applied and the text is accepted.
                                                        if (MainDataList.TerminalBaseList.TryGetValue(TermNo, out tb))
                                                        {
                                                            //解除番号最大桁数を超えていればエラー
                                                            if (tb.UnlockKeyDigitsMax < ClipWord[LineCount].Length)
                                                            {
                                                                LineCount++;

                                                                continue;
                                                            }

                                                        }
                                                    }

                                                    break;

                                                case "DS_SPEEDDIAL_BTN_1_TNO":
                                                case "DS_SPEEDDIAL_BTN_2_TNO":
                                                case "DS_SPEEDDIAL_BTN_3_TNO":
                                                case "DS_SPEEDDIAL_BTN_4_TNO":
                                                case "DS_SPEEDDIAL_BTN_5_TNO":
                                                case "DS_SPEEDDIAL_BTN_6_TNO":

                                                    // Speed-dial target numbers are limited by the
                                                    // TermNoDigitsMax of the row's own terminal; when
                                                    // that terminal is unknown, any length is accepted.
                                                    if (Cols.Contains("BI_NODE_NO"))
                                                    {
                                                        //端末番号取得
                                                        string TermNo = SSCommon.TryParseString(GetData(i, "BI_NODE_NO"));

                                                        //端末番号桁数取得
                                                        TerminalBaseDataList tb = null;
                                                        if (MainDataList.TerminalBaseList.TryGetValue(TermNo, out tb))
                                                        {
                                                            //端末番号最大桁数を超えていればエラー
                                                            if (tb.TermNoDigitsMax < ClipWord[LineCount].Length)
                                                            {
                                                                LineCount++;

                                                                continue;
                                                            }

                                                        }
                                                    }

                                                    break;

                                                default:

                                                    // All other columns that have an input style only
                                                    // need to pass the format check above.
                                                    break;
                                            }
                                        }


                                    }
                                    else if (Cols[j].Name.Contains("FU_NW_CAMERA_INTERLOCK_VER3_CALL_NUMBER"))
                                    {
                                        // Columns whose names contain these camera-interlock names
                                        // are format-checked under the base name, whatever text
                                        // comes before or after it.
                                        if (!m_ErrChk.IsStringFormat("FU_NW_CAMERA_INTERLOCK_VER3_CALL_NUMBER", ClipWord[LineCount]) && !string.IsNullOrEmpty(ClipWord[LineCount]))
                                        {
                                            LineCount++;

                                            continue;
                                        }
                                    }
                                    else if (Cols[j].Name.Contains("FU_NW_CAMERA_INTERLOCK_VER3_CALL_TERMINAL"))
                                    {
                                        if (!m_ErrChk.IsStringFormat("FU_NW_CAMERA_INTERLOCK_VER3_CALL_TERMINAL", ClipWord[LineCount]) && !string.IsNullOrEmpty(ClipWord[LineCount]))
                                        {
                                            LineCount++;

                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        //サフィックス"_x"が付与されているカラム名から"_x"を除く
                                        string ColName = Cols[j].Name;
                                        // Example: "FU_IP_UNLOCK_SET_KEY_3" becomes
                                        // "FU_IP_UNLOCK_SET_KEY". A name without an underscore, or
                                        // with one only at position 0, is left whole. A name with
                                        // an underscore but no numeric suffix still loses its last
                                        // segment.
                                        int iPos = ColName.LastIndexOf("_");
                                        if(iPos > 0)
                                            ColName = ColName.Substring(0, iPos);
                                        
                                        if (MainDataList.InputStyle.ContainsKey(ColName))
                                        {
                                            // The format check uses the base name, so all numbered
                                            // copies of a column share one input style.
                                            if (!m_ErrChk.IsStringFormat(ColName, ClipWord[LineCount]) && !string.IsNullOrEmpty(ClipWord[LineCount]))
                                            {
                                                LineCount++;

                                                continue;
                                            }
                                        }

                                        //解除番号の場合
                                        if ("FU_IP_UNLOCK_SET_KEY" == ColName && Cols.Contains("BI_NODE_NO"))
                                        {
                                            //端末番号取得
                                            string TermNo = SSCommon.TryParseString(GetData(i, "BI_NODE_NO"));

                                            //解除番号桁数取得
                                            TerminalBaseDataList tb = null;
                                            // Uses the same unlock-key length rule as the fixed
                                            // unlock-key columns above, looked up through the
                                            // row's terminal number.
                                            if (MainDataList.TerminalBaseList.TryGetValue(TermNo, out tb))
                                            {
                                                //解除番号最大桁数を超えていればエラー
                                                if (tb.UnlockKeyDigitsMax < ClipWord[LineCount].Length)
                                                {
                                                    LineCount++;

                                                    continue;
                                                }

                                            }
                                        }

                                        //録音スケジュール時間帯
                                        if (ColName.IndexOf("TS_WEEKLY_SCHED_TRANSFER_SUN") > -1
                                            || ColName.IndexOf("TS_WEEKLY_SCHED_TRANSFER_MON") > -1
                                            || ColName.IndexOf("TS_WEEKLY_SCHED_TRANSFER_TUE") > -1
                                            || ColName.IndexOf("TS_WEEKLY_SCHED_TRANSFER_WED") > -1
                                            || ColName.IndexOf("TS_WEEKLY_SCHED_TRANSFER_THR") > -1
                                            || ColName.IndexOf("TS_WEEKLY_SCHED_TRANSFER_FRI") > -1
                                            || ColName.IndexOf("TS_WEEKLY_SCHED_TRANSFER_SAT") > -1
                                            || ColName.IndexOf("TS_INDIVIDUAL_SCHED_TRANSFER") > -1
                                            )
                                        {
                                            //日曜の先頭カラムの場合
                                            if("TS_WEEKLY_SCHED_TRANSFER_SUN_DST_NODE_NO01" == ColName)
                                            {
                                                // Schedule-transfer destination columns are limited
                                                // to the TermNoDigitsMax of the row's terminal, and
                                                // the first Sunday column gets the same check as all
                                                // the others.
                                                if(Cols.Contains("BI_NODE_NO"))
                                                {
                                                    //端末番号取得
                                                    string TermNo = SSCommon.TryParseString(GetData(i, "BI_NODE_NO"));
                                                    //端末番号桁数取得
                                                    TerminalBaseDataList tb;
                                                    if (MainDataList.TerminalBaseList.TryGetValue(TermNo, out tb))
                                                    {

                                                        if (tb.TermNoDigitsMax < ClipWord[LineCount].Length)
                                                        {
                                                            LineCount++;

                                                            continue;
                                                        }
                                                    }
                                                }

                                            }
                                            else if(Cols.Contains("BI_NODE_NO"))
                                            {
                                                //端末番号取得
                                                string TermNo = SSCommon.TryParseString(GetData(i, "BI_NODE_NO"));
                                                //端末番号桁数取得
                                                TerminalBaseDataList tb;
                                                if (MainDataList.TerminalBaseList.TryGetValue(TermNo, out tb))
                                                {

                                                    // A field over the limit is skipped, as with the
                                                    // other length checks.
                                                    if (tb.TermNoDigitsMax < ClipWord[LineCount].Length)
                                                    {
                                                        LineCount++;
                                                        continue;
                                                    }
                                                }
                                            }


                                        }

                                    }

                                    //入力形式無しのTEXT
                                    this[i, j] = ClipWord[LineCount];
                                }

                                // Every cell that reaches this point is coloured as edited and
                                // consumes one clipboard field, whether or not a mapped value
                                // matched.
                                cr.StyleNew.BackColor = SSConst.m_ColorEditing;
                                LineCount++;
                            }

                        }

                        //EDIT_ROWが存在するかチェック
                        if (Cols.Contains("EDIT_ROW"))
                        {
                            // Marks the row as changed, if the grid has an EDIT_ROW column, once
                            // all its cells are done, even when every field in the row was
                            // skipped.
                            SetData(i, "EDIT_ROW", true);
                        }

                        SSCommon.g_EditFlag = true;

                    }
                    catch (Exception ex)
                    {
                        // The error is shown and then rethrown, so the outer handlers stop the
                        // whole paste after the first failing row.
                        SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                        throw;
                    }
                    i++;
                    // The next visible grid row takes the next clipboard line.
                    Count++;

                }



                // Selects the pasted block. Row2 and Col2 include hidden rows and columns that
                // were passed and exclude anything trimmed at the grid edge.
                Select(ORow, OCol, Row2, Col2, true);



            }
            catch (IndexOutOfRangeException)
            {

            }
            catch (Exception ex)
            {

                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);

            }
        }

        //入力データフォーマットチェック結果エラーの場合、エラーセル色付け
        public void SetErrColor(int iRow, int iCol)
        {
            // Errors are passed to the caller unchanged.
            try
            {
                // StyleNew gives this one cell its own style, so the error colour does not spread
                // to other cells that share a style.
                GetCellRange(iRow, iCol).StyleNew.BackColor = SSConst.m_ColorErr;
                Select(iRow, iCol, true);
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Same as the index overload, but looks the column up by name. An unknown name makes the
        /// Cols lookup fail, and the error goes to the caller.
        /// </summary>
        public void SetErrColor(int iRow, string strColname)
        {
            try
            {
                GetCellRange(iRow, Cols[strColname].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                Select(iRow, Cols[strColname].Index, true);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Three members numbered 0, 1 and 2 in declaration order.
        /// </summary>
        enum SelectKind
        {
            SelectDevice = 0,
            SelectAdapter,
            SelectOptionRelay
        }

    }
}
