/*
 * Sets up how cells of this C1FlexGrid show and edit their values: value-to-label display maps for
 * whole columns or single cells, dropdown editors, uneditable cells, text-editor limits, and
 * masking of password columns when drawn. Whether a cell can be edited is read only from its back
 * color: SetNoData paints the uneditable color, and both IsCellEditable and BaseGrid_BeforeEdit
 * treat that color and the title color as locked. Several methods read shared lookup tables in
 * MainDataList (HeaderStyles, InputStyle, TerminalBaseList, DeviceTypes). They also read or set
 * the current terminal in SSCommon.g_TerminalNumber, so SetupEditor limits depend on what
 * ChangeRowVisible last stored there. The KeyPress handlers accept or drop single typed
 * characters.
 */
using C1.Win.C1FlexGrid;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Dialogs;
using SupportTool.Ixg.ConfigFiles;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SupportTool.Controls
{
    public partial class BaseGrid : IxC1FlexGridBase
    {
        /// <summary>
        /// セルの表示方法定義ファイル読み込み
        /// </summary>
        public void SetCellDataMap(Dictionary<string, string> dics, string strKeyName, Type typKey)
        {
            // Fills a SortedList from dics and binds it to the whole named column, so every row of
            // that column shows the mapped labels. Keys stay strings when typKey is string and go
            // through TryParseInt32 when it is int, which changes their order: keys "10" and "2"
            // sort as 2, 10 as ints but "10", "2" as strings. For any other typKey nothing is
            // added, yet the column still gets typKey and the empty map.
            try
            {
                SortedList StyleMap = new SortedList();

                string[] StrKeyArray = dics.Keys.ToArray();
                for (int intLP = 0; intLP < StrKeyArray.Length; intLP++)
                {
                    if (typKey.Equals(typeof(string)) == true)
                    {
                        // SortedList.Add throws on a duplicate key, which the catch logs and
                        // rethrows.
                        StyleMap.Add(StrKeyArray[intLP], dics[StrKeyArray[intLP]]);
                    }
                    else if (typKey.Equals(typeof(int)) == true)
                    {
                        // Two different text keys can give the same int, such as "01" and "1". The
                        // second Add then throws a duplicate-key error.
                        int intKeyValue = SSCommon.TryParseInt32(StrKeyArray[intLP]);
                        StyleMap.Add(intKeyValue, dics[StrKeyArray[intLP]]);
                    }
                }

                // This check only writes a log line when the column is not marked COMBOBOX; the
                // map is still applied below.
                if (MainDataList.HeaderStyles.ContainsKey(strKeyName) == true)
                {
                    if (MainDataList.HeaderStyles[strKeyName].SetControl != "COMBOBOX")
                    {
                        SSCommon.WriteLog("Error::BaseGrid::" + MethodBase.GetCurrentMethod().Name + "::HeaderStyles[" + strKeyName + "].SetControl=[" + MainDataList.HeaderStyles[strKeyName].SetControl + "]");
                    }
                }

                // The data type is set on the column together with the map so that cell values of
                // that type match the map's keys.
                this.Cols[strKeyName].DataType = typKey;
                this.Cols[strKeyName].DataMap = StyleMap;
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown, so the caller still has to handle it.
                SSCommon.WriteLog("Exception::BaseGrid::" + MethodBase.GetCurrentMethod().Name + "::" + ex.ToString());
                throw;
            }

        }
        /// <summary>
        /// セルの表示方法定義ファイル読み込み（ソートあり）
        /// </summary>
        public void SetCellDataMap(Dictionary<string, string> dics, int intRow, string strKeyName)
        {
            // Same idea as the column overload, but binds an int-keyed SortedList to the one cell
            // at intRow in the named column, so the entries show in ascending numeric order.
            // Failures are rethrown without a log line.
            try
            {
                SortedList StyleMap = new SortedList();

                string[] StrKeyArray = dics.Keys.ToArray();
                for (int intLP = 0; intLP < StrKeyArray.Length; intLP++)
                {
                    // int.Parse throws a FormatException on any key that is not a whole number,
                    // and Add throws on two keys with the same value, such as "1" and "01".
                    StyleMap.Add(int.Parse(StrKeyArray[intLP]), dics[StrKeyArray[intLP]]);
                }

                if (MainDataList.HeaderStyles.ContainsKey(strKeyName) == true)
                {
                    if (MainDataList.HeaderStyles[strKeyName].SetControl != "COMBOBOX")
                    {
                        SSCommon.WriteLog("Error::BaseGrid::" + MethodBase.GetCurrentMethod().Name + "::HeaderStyles[" + strKeyName + "].SetControl=[" + MainDataList.HeaderStyles[strKeyName].SetControl + "]");
                    }
                }

                // Uses StyleNew on the single-cell range so the type and map apply to that cell
                // only, not to the rest of the column.
                CellRange cr = this.GetCellRange(intRow, this.Cols[strKeyName].Index);
                cr.StyleNew.DataType = typeof(int);
                cr.StyleNew.DataMap = StyleMap;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// セルの表示方法定義ファイル読み込み（ソートなし）
        /// </summary>
        public void SetCellDataMap_NonSort(Dictionary<string, string> dics, int intRow, string strKeyName)
        {
            try
            {
                // OrderedDictionary keeps the order in which dics enumerates its keys, so the
                // entries are not re-sorted. Keys stay strings, which is why the cell's DataType
                // is string.
                OrderedDictionary StyleMap = new OrderedDictionary();

                string[] StrKeyArray = dics.Keys.ToArray();
                for (int intLP = 0; intLP < StrKeyArray.Length; intLP++)
                {
                    StyleMap.Add(StrKeyArray[intLP], dics[StrKeyArray[intLP]]);
                }

                if (MainDataList.HeaderStyles.ContainsKey(strKeyName) == true)
                {
                    if (MainDataList.HeaderStyles[strKeyName].SetControl != "COMBOBOX")
                    {
                        SSCommon.WriteLog("Error::BaseGrid::" + MethodBase.GetCurrentMethod().Name + "::HeaderStyles[" + strKeyName + "].SetControl=[" + MainDataList.HeaderStyles[strKeyName].SetControl + "]");
                    }
                }

                CellRange cr = this.GetCellRange(intRow, this.Cols[strKeyName].Index);
                cr.StyleNew.DataType = typeof(string);
                cr.StyleNew.DataMap = StyleMap;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// セルの表示方法定義ファイル読み込み
        /// </summary>
        public void SetCellDataMap_IP(Dictionary<string, string> dics, int iRow, int iCol)
        {
            try
            {
                // Binds dics as given to one cell, with no COMBOBOX check and no re-keying. The
                // left-center alignment is set on that cell only.
                CellRange cr = this.GetCellRange(iRow, iCol);
                cr.StyleNew.DataType = typeof(string);
                cr.StyleNew.DataMap = dics;
                cr.StyleNew.TextAlign = TextAlignEnum.LeftCenter;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// セルの表示方法定義ファイル読み込み
        /// </summary>
        public void SetCellDataMap_SIP(Dictionary<string, string> dics, int iRow, int iCol, TerminalDataList TDataList, string strKey, int intDspNo, string strKeyName)
        {
            try
            {
                // Before binding dics to the cell, this looks up the contact group of the
                // terminal's display position. A matching entry whose second element is "1" sets
                // the cell's value to "3".
                Dictionary<string, List<string>> tmpTermContactGroup = null;
                // intDspNo is zero-based and the lookup takes a one-based number: intDspNo 0 gives
                // "1".
                string DispNo = SSCommon.TryParseString(intDspNo + 1);
                tmpTermContactGroup = SSCommon.GetDpContactGroup(TDataList, DispNo, strKeyName);
                // Indexing [1] needs the entry's list to hold at least two items. A shorter list
                // throws, and the exception is rethrown.
                if (tmpTermContactGroup.ContainsKey(strKey) && tmpTermContactGroup[strKey][1] == "1")
                {
                    this.SetData(iRow, iCol, "3");
                }
                CellRange cr = this.GetCellRange(iRow, iCol);
                cr.StyleNew.DataType = typeof(string);
                cr.StyleNew.DataMap = dics;
                cr.StyleNew.TextAlign = TextAlignEnum.LeftCenter;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// コンボボックス追加
        /// </summary>
        public void SetCellCmbData(List<string> Array, int intSetRow, int iCol)
        {
            try
            {
                // The column name is taken from the index only so it can be looked up in
                // HeaderStyles. A non-COMBOBOX style is logged but does not stop the editor being
                // set.
                string name = this.Cols[iCol].Name;
                if (MainDataList.HeaderStyles.ContainsKey(name))
                {
                    if (MainDataList.HeaderStyles[name].SetControl != "COMBOBOX")
                    {
                        SSCommon.WriteLog("Error::BaseGrid::" + MethodBase.GetCurrentMethod().Name + "::HeaderStyles[" + name + "].SetControl=[" + MainDataList.HeaderStyles[name].SetControl + "]");
                    }
                }
                CellRange cr = this.GetCellRange(intSetRow, iCol);
                // コンボボックス作成
                ComboBox ef = new ComboBox();
                // DropDownList lets the user pick only from the listed items; typing free text is
                // not possible.
                ef.DropDownStyle = ComboBoxStyle.DropDownList;
                ef.Items.AddRange(Array.ToArray());

                // Each call creates a new ComboBox and makes it the editor of that cell's own
                // style.
                cr.StyleNew.Editor = ef;
            }
            catch (Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// コンボボックス追加
        /// </summary>
        public void SetCellCmbData(List<string> Array, int intSetRow, int iColSta, int iColEnd)
        {
            try
            {
                // Only the first column of the range is checked against HeaderStyles.
                string name = this.Cols[iColSta].Name;
                if (MainDataList.HeaderStyles.ContainsKey(name))
                {
                    if (MainDataList.HeaderStyles[name].SetControl != "COMBOBOX")
                    {
                        SSCommon.WriteLog("Error::BaseGrid::" + MethodBase.GetCurrentMethod().Name + "::HeaderStyles[" + name + "].SetControl=[" + MainDataList.HeaderStyles[name].SetControl + "]");
                    }
                }
                // One ComboBox becomes the editor of every cell from iColSta to iColEnd in the
                // row, so those cells all offer the same items.
                CellRange cr = this.GetCellRange(intSetRow, iColSta, intSetRow, iColEnd);
                // コンボボックス作成
                ComboBox ef = new ComboBox();
                ef.DropDownStyle = ComboBoxStyle.DropDownList;
                ef.Items.AddRange(Array.ToArray());

                cr.StyleNew.Editor = ef;
            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// コンボボックス追加
        /// </summary>
        public void SetCellCmbData(ArrayList Array, int intSetRow, int iCol)
        {
            try
            {
                // Same as the List overload, for items held in an ArrayList.
                string name = this.Cols[iCol].Name;
                if (MainDataList.HeaderStyles.ContainsKey(name))
                {
                    if (MainDataList.HeaderStyles[name].SetControl != "COMBOBOX")
                    {
                        SSCommon.WriteLog("Error::BaseGrid::" + MethodBase.GetCurrentMethod().Name + "::HeaderStyles[" + name + "].SetControl=[" + MainDataList.HeaderStyles[name].SetControl + "]");
                    }
                }
                CellRange cr = this.GetCellRange(intSetRow, iCol);
                // コンボボックス作成
                ComboBox ef = new ComboBox();
                ef.DropDownStyle = ComboBoxStyle.DropDownList;
                ef.Items.AddRange(Array.ToArray());

                cr.StyleNew.Editor = ef;
            }
            catch (Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// 配下DTならば入力不可とする
        /// </summary>
        public void SetNoData(int intRow, int intCol)
        {
            // The back color is what IsCellEditable and BaseGrid_BeforeEdit test, so painting it
            // is what locks the cell. "-" replaces the shown value.
            try
            {
                // データ行ならセルの色を変更する
                this.GetCellRange(intRow, intCol).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                this.SetData(intRow, intCol, "-");
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 配下DTならば入力不可とする
        /// </summary>
        public void SetNoData(int intRow, int iColSta, int iColEnd)
        {
            try
            {
                // Range form: the color and the "-" value go to every cell from iColSta to iColEnd
                // in the row.
                CellRange cr = this.GetCellRange(intRow, iColSta, intRow, iColEnd);
                // データ行ならセルの色を変更する
                cr.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                this.SetData(cr, "-");
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// セルが入力可能か
        /// </summary>
        public bool IsCellEditable(int intRow, int intCol)
        {
            // Returns false when the cell's own style has the title color or the uneditable color,
            // and true for any other color. BaseGrid_BeforeEdit cancels edits by the same two
            // colors.
            bool bRet = false;
            try
            {
                CellRange cr = this.GetCellRange(intRow, intCol);
                if (cr.StyleNew.BackColor != SSConst.m_TitleGridColor && cr.StyleNew.BackColor != SSConst.m_ColorUnEditable)
                {
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
            }
            catch (Exception)
            {
                throw;
            }

            return bRet;
        }

        /// <summary>
        /// ﾃﾝｷｰ番号からｶｰｿﾙを合わせる
        /// </summary>
        public void SetCursor(string strTermNo)
        {
            // Scans data rows from the first non-fixed row and compares each text in column 1 with
            // strTermNo. The first match is selected and scrolled to the top. Hidden rows are
            // included, and when nothing matches the selection stays unchanged.
            string TermNo = string.Empty;
            for (int intLP = this.Rows.Fixed; intLP < this.Rows.Count; intLP++)
            {
                TermNo = SSCommon.TryParseString(this.GetData(intLP, 1));
                if (strTermNo == TermNo)
                {
                    this.Select(intLP, 1, true);
                    this.TopRow = intLP;
                    break;
                }
            }
        }

        /// <summary>
        /// ﾃﾝｷｰ番号からｶｰｿﾙを合わせる
        /// 1行目を表示するよう制御するVersion
        /// </summary>
        public bool ChangeRowVisible(SQLiteConnection SqlConn, string strTermNo)
        {
            // Returns false when the terminal is already a visible row of this grid; that row is
            // selected. It returns true only when the terminal is absent but belongs to the rows
            // the next tab page would show, and then records its position for that page. Unknown
            // terminals and types not allowed on the page show a warning and return false. A
            // permitted type that is not among those rows returns false with no message.
            bool bRet = false;
            try
            {
                for (int intRow = this.Rows.Fixed; intRow < this.Rows.Count; intRow++)
                {
                    // Matches on the BI_NODE_NO column and skips hidden rows, so a terminal in a
                    // filtered-out row is handled by the database path below.
                    if (strTermNo == SSCommon.TryParseString(this.GetData(intRow, "BI_NODE_NO")) && this.Rows[intRow].Visible == true)
                    {
                        // g_TerminalNumber is only updated for a terminal found in
                        // TerminalBaseList, so SetupEditor's digit limits keep following the last
                        // known terminal otherwise.
                        if (MainDataList.TerminalBaseList.ContainsKey(strTermNo) == true)
                        {
                            SSCommon.g_TerminalNumber = strTermNo;
                        }

                        this.Select(intRow, 1, true);
                        // bRet is still false here, so finding the row in this grid reports false.
                        return bRet;
                    }
                }

                // Only the first record returned for the terminal number is used.
                var TermTypeWork = QuaviLin.Entities.Setting.M_TERM.SelectFetchByTermNo(SqlConn, strTermNo).FirstOrDefault();

                if (TermTypeWork == null)
                {
                    SSCommon.MessageWarning(MessageCommon.MsgComWarTermNotFound);//Ixgセットアップツールで登録のない端末です。処理を中止します。
                    return bRet;
                }

                string NextTabPage = SSCommon.g_NextSelectName;
                // The device type's key name comes from DeviceTypes, keyed by the terminal's
                // TERM_KBN as text, and decides whether the page named in g_NextSelectName accepts
                // this terminal.
                if (DisplayTermFilter.IsTargetRow(NextTabPage, MainDataList.DeviceTypes[TermTypeWork.TERM_KBN.ToString()].KeyName) == true)
                {
                    var RowRules = DisplayTermFilter.TargetRowsGet(SqlConn, NextTabPage);

                    int RowCount = RowRules.Count();
                    // The loop index is the terminal's position in the page's row list: a terminal
                    // fourth in the list stores offset 3.
                    for (int LPRow = 0; LPRow < RowCount; LPRow++)
                    {
                        if (strTermNo == RowRules[LPRow].TERM_NO_CD)
                        {
                            // 前面へ行こうとした時用
                            SSCommon.g_TerminalDispRowsOffset = LPRow;
                            SSCommon.g_TerminalNumber = strTermNo;
                            bRet = true;
                            break;
                        }
                    }
                }
                else
                {
                    SSCommon.MessageWarning(MessageCommon.MsgComWarTermNotPermit); // この画面に登録のない端末種別です。処理を中止します。                
                }
            }
            catch (Exception)
            {
                throw;
            }
            return bRet;
        }
        /// <summary>
        /// IPアドレスは0-9 と: A-Fで入力
        /// </summary>
        public void txtIpv6_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Each keystroke is tested as a single character; Handled = true drops it so the
                // text box never receives it.
                string strInputKey = e.KeyChar.ToString();
                string strLimitedChar = "^[0-9A-Fa-f:]+$";
                // Character code 8 is backspace. Any other control character, such as Ctrl+V,
                // fails the pattern and is dropped.
                if (e.KeyChar != 8)//backspaceは許可
                {
                    if (Regex.IsMatch(strInputKey, strLimitedChar) == false)
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user instead of rethrown, because this runs as an event
                // handler.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// 数字と"-"で入力有効にする
        /// </summary>
        public void txtInt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                string strInputKey = e.KeyChar.ToString();
                // Accepts ASCII digits and the hyphen only.
                string strLimitedChar = "^[0-9\\-]+$";
                //計測部用入力
                if (e.KeyChar != 8)//backspaceは許可
                {

                    if (Regex.IsMatch(strInputKey, strLimitedChar) == false)
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// 数字で入力有効にする
        /// </summary>
        public void txtUInt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                string strInputKey = e.KeyChar.ToString();
                // Accepts ASCII digits only.
                string strLimitedChar = "^[0-9]+$";
                //計測部用入力
                if (e.KeyChar != 8)//backspaceは許可
                {

                    if (Regex.IsMatch(strInputKey, strLimitedChar) == false)
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// 数字で入力有効にする(半角全角のｷｰ入力は制限しない)
        /// </summary>
        public void txtNumeric_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                string strInputKey = e.KeyChar.ToString();
                // The pattern accepts only the ASCII characters 0 through 9, the same as
                // txtUInt_KeyPress.
                string strLimitedChar = "^[0-9]+$";
                //計測部用入力
                if (e.KeyChar != 8)//backspaceは許可
                {
                    if (Regex.IsMatch(strInputKey, strLimitedChar) == false)
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 英数字で入力有効にする
        /// </summary>
        public void txtLettersAndNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                string strInputKey = e.KeyChar.ToString();
                // Accepts ASCII letters and digits only.
                string strLimitedChar = "^[0-9A-Za-z]+$";
                //計測部用入力
                if (e.KeyChar != 8)//backspaceは許可
                {
                    if (Regex.IsMatch(strInputKey, strLimitedChar) == false)
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #region イベント

        /// <summary>
        /// Cancels editing of any cell whose displayed back color is the uneditable or title color,
        /// matching the rule in IsCellEditable.
        /// </summary>
        private void BaseGrid_BeforeEdit(object sender, RowColEventArgs e)
        {
            C1.Win.C1FlexGrid.CellRange cr = this.GetCellRange(e.Row, e.Col);
            try
            {
                if (cr.StyleDisplay.BackColor == SSConst.m_ColorUnEditable || cr.StyleDisplay.BackColor == SSConst.m_TitleGridColor)
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// On every selection change, when the help form exists, it is given this grid's parent and
        /// help text and then shown.
        /// </summary>
        private void BaseGrid_SelChange(object sender, EventArgs e)
        {
            try
            {
                if (SSCommon.frmHelp != null)
                {
                    HelpDisplay frmHelp = SSCommon.frmHelp;
                    frmHelp.m_Parent = this.Parent;
                    frmHelp.SetHelpText(this);
                    frmHelp.Show();
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 端末モードのチェック
        /// </summary>
        /// <remarks>
        /// <para>SetupEditorイベント</para>
        /// </remarks>
        public void BaseGrid_SetupEditor(object sender, RowColEventArgs e)
        {
            try
            {

                // The column name is the key into InputStyle for the editor's length limit.
                string strKeyName = this.Cols[e.Col].Name;

                // A name such as "BI_NODE_NO_2" that is missing from InputStyle is cut at its last
                // "_" to "BI_NODE_NO". Only one suffix is removed, and a name whose only "_" is at
                // position 0, or with none, is left as is.
                if (MainDataList.InputStyle.ContainsKey(strKeyName) == false)
                {
                    //"BI_NODE_NO_2"  等のフィールド設定対応
                    int i = strKeyName.LastIndexOf("_");
                    if (0 < i)
                    {
                        strKeyName = strKeyName.Substring(0, i);
                    }
                }

                // 入力と指定文字数を制限するもの以外は実施しない
                if (MainDataList.InputStyle.ContainsKey(strKeyName) == true)
                {
                    var typInputStyle = MainDataList.InputStyle[strKeyName];

                    // A MaxLength of -1 or below means no limit from InputStyle, and limits are
                    // only set when the active editor is a TextBox.
                    if (typInputStyle.MaxLength > -1 && Editor is TextBox typTextEditor)
                    {
                        // 初期値として指定文字数を格納
                        typTextEditor.MaxLength = typInputStyle.MaxLength;

                        // The cases below replace the InputStyle length for fields whose width
                        // depends on the device or the target system.
                        switch (strKeyName)
                        {
                            case "BI_NODE_NO":
                                // Terminal number length depends on the device type in the same
                                // row, whose cell shows the type's name. An unknown type falls back to 5 digits.
                                string type = SSCommon.TryParseString(GetData(e.Row, "BI_DEVICE_TYPE"));
                                // The type cell's text goes through GetKeyName and then GetKeyNo
                                // to form the DeviceTypes key. Its KeyName then picks the number
                                // of digits.
                                if (MainDataList.DeviceTypes.TryGetValue(SSCommon.GetKeyNo(SSCommon.GetKeyName(type)), out DeviceTypeData typDeviceType))
                                {
                                    typTextEditor.MaxLength = QuaviLin.Commons.Device.TermNoDigitMax(typDeviceType.KeyName);
                                }
                                else
                                {
                                    typTextEditor.MaxLength = 5;
                                }
                                break;

                            //No.260 Ixgｾｯﾄｱｯﾌﾟﾂｰﾙにて入力可能な最大桁数は、登録先Ixgｼｽﾃﾑの桁数に依存する対策
                            case "DS_SPEEDDIAL_BTN_1_TNO":
                            case "DS_SPEEDDIAL_BTN_2_TNO":
                            case "DS_SPEEDDIAL_BTN_3_TNO":
                            case "DS_SPEEDDIAL_BTN_4_TNO":
                            case "DS_SPEEDDIAL_BTN_5_TNO":
                            case "DS_SPEEDDIAL_BTN_6_TNO":
                            case "TS_WEEKLY_SCHED_TRANSFER_SUN_DST_NODE_NO01"://「端末」タブ
                            case "CU_CONTACT_OUTPUT_1_SIF_EVENT_NODE_NO":
                            case "CU_CONTACT_OUTPUT_2_SIF_EVENT_NODE_NO":
                            case "CU_CONTACT_OUTPUT_3_SIF_EVENT_NODE_NO":
                            case "CU_CONTACT_OUTPUT_4_SIF_EVENT_NODE_NO":
                            case "CU_CONTACT_OUTPUT_5_SIF_EVENT_NODE_NO":
                            case "CU_CONTACT_OUTPUT_6_SIF_EVENT_NODE_NO":
                            case "CU_CONTACT_OUTPUT_7_SIF_EVENT_NODE_NO":
                            case "CU_CONTACT_OUTPUT_8_SIF_EVENT_NODE_NO":
                            case "CU_CONTACT_OUTPUT_9_SIF_EVENT_NODE_NO":
                            case "CU_CONTACT_OUTPUT_10_SIF_EVENT_NODE_NO":
                            case "DS_SPEEDDIAL_BTN_1_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_2_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_3_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_4_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_5_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_6_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_7_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_8_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_9_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_10_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_11_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_12_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_13_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_14_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_15_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_16_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_17_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_18_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_19_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_20_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_21_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_22_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_23_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_24_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_25_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_26_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_27_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_28_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_29_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_30_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_31_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_32_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_33_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_34_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_35_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_36_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_37_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_38_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_39_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_40_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_41_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_42_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_43_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_44_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_45_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_46_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_47_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_48_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_49_MON_TNO":
                            case "DS_SPEEDDIAL_BTN_50_MON_TNO":
                            case "DS_SCAN_MONITORING_TNO":
                            case "MON_TNO":
                                // The limit comes from the current terminal in g_TerminalNumber.
                                // If that terminal is not in TerminalBaseList, the InputStyle
                                // length set above stays.
                                if (MainDataList.TerminalBaseList.TryGetValue(SSCommon.g_TerminalNumber, out TerminalBaseDataList typTerminalBaseData))
                                {
                                    typTextEditor.MaxLength = typTerminalBaseData.TermNoDigitsMax;
                                }
                                break;

                            //No.260 Ixgｾｯﾄｱｯﾌﾟﾂｰﾙにて入力可能な最大桁数は、登録先Ixgｼｽﾃﾑの桁数に依存する対策
                            //解錠キーの入力制限をCommonから取得出来るようにする
                            case "CU_CONTACT_OUTPUT_1_UNLOCK_KEY":
                            case "CU_CONTACT_OUTPUT_2_UNLOCK_KEY":
                            case "FU_IP_UNLOCK_SET_KEY":
                            case "ELECT_LOCK_UNLOCK":
                            case "DLG_UNLOCK_SET":
                                // Unlock-key fields take their limit from the current terminal in
                                // the same way, keeping the InputStyle length when it is unknown.
                                if (MainDataList.TerminalBaseList.TryGetValue(SSCommon.g_TerminalNumber, out TerminalBaseDataList typTerminalData))
                                {
                                    typTextEditor.MaxLength = typTerminalData.UnlockKeyDigitsMax;
                                }
                                break;

                            default:
                                break;
                        }
                    }
                }
                else
                {
                    // Reached when even the shortened name is not in InputStyle; only a log line
                    // is written and no length limit is set.
                    SSCommon.WriteLog("Error:BaseGrid::" + MethodBase.GetCurrentMethod().Name + "::strKeyName=[" + strKeyName + "] this.Cols[" + e.Col + "].Name=[" + this.Cols[e.Col].Name + "] InputStyle Nothing MaxLength NG");
                }

                // Runs for every TextBox editor, including those whose InputStyle lookup failed
                // above.
                if (Editor is TextBox tb)
                {
                    tb.Multiline = false;//編集フィールド常に改行が入力されている不具合修正
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        /// <summary>
        /// グリッドアイテムのテキストボックスにコピー・貼り付けのコンテキストメニューを設定する処理
        /// </summary>
        public void BaseGrid_SetupEditor_Context(object sender, RowColEventArgs e)
        {
            try
            {
                // A new menu is built every time a TextBox editor is set up, with Copy as item 0
                // and Paste as item 1.
                if (Editor is TextBox)//テキストボックス対応のみ実施
                {
                    ContextMenuStrip menu = new ContextMenuStrip();//コンテキストメニュー
                    menu.Items.Add(SupportTool.Commons.SSConstLanguage.LanguageData.ContextCopy, SSCommon.g_ImgCopy);
                    menu.Items.Add(SupportTool.Commons.SSConstLanguage.LanguageData.ContextPaste, SSCommon.g_ImgPaste);
                    menu.Items[0].Click += (object s1, EventArgs e1) =>
                    {
                        // FinishEditing runs first so the text being typed is committed to the
                        // cell before the range copy or paste acts on it.
                        FinishEditing();
                        CellRangeCopy();
                    };
                    menu.Items[1].Click += (object s2, EventArgs e2) =>
                    {
                        FinishEditing();
                        CellRangePaste();
                    };

                    Editor.ContextMenuStrip = menu;//グリッドアイテムのコンテキストメニューに追加
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Masks password fields when they are drawn; the cell's stored value does not change.
        /// </summary>
        public void BaseGrid_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
        {
            try
            {
                // Fixed header rows are skipped, so titles of password columns still draw
                // normally.
                if (e.Row >= Rows.Fixed)
                {
                    string fieldName = this.Cols[e.Col].Name;
                    // Uses the same last-"_" shortening as SetupEditor, so "BI_ADMIN_PASS_2" is
                    // also masked.
                    if (MainDataList.InputStyle.ContainsKey(fieldName) == false)
                    {
                        //"BI_NODE_NO_2"  等のフィールド設定対応
                        int i = fieldName.LastIndexOf("_");
                        if (0 < i)
                        {
                            fieldName = fieldName.Substring(0, i);
                        }
                    }
                    //パスワード隠ぺい対応
                    if (fieldName == "FU_NW_CAMERA_INTERLOCK_VER3_PASSWORD" ||
                             fieldName == "BI_ADMIN_PASS" ||//[端末] 管理PW
                             fieldName == "DLG_NW_CAMERA_PASS" ||
                             fieldName == "SI_OTHER_PRODUCT_BOOK_PW" ||//[システム] 他製品主導ﾊﾟｽﾜｰﾄﾞ①
                             fieldName == "NCLE_PASSWD" ||//[NWｶﾒﾗ] 認証ﾊﾟｽﾜｰﾄﾞ
                             fieldName == "ADR_NC_PASS")
                    {
                        // One "*" is drawn per character: "abc12" draws as "*****".
                        e.Text = new string('*', e.Text.Length);
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #endregion
    }
}
