/*
 * Configures a grid for terminal settings. The constructor sets colours, frozen columns, merging
 * and event handlers. The header builders lay out five caption rows and append one column per
 * setting key, using captions, widths and control kinds from MainDataList. The row builders fill
 * the five frozen identity columns from terminal base data and each setting cell from a
 * TerminalDataList, colouring a cell editable or uneditable by whether its key is in
 * AllSettingList. The editing helpers repaint changed cells and raise the shared SSCommon flags
 * g_EditFlag and g_ChangeNodeNoFlag. Headers must be built first, with MakeHeader and then the
 * MakeListHeader or Add...Schedule methods, because row filling looks columns up by name.
 */
using C1.Win.C1FlexGrid;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Commons;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SupportTool.Controls
{
    /// <summary>
    /// IxC1FlexGridを継承したクラス
    /// </summary>
    public partial class BaseGrid : IxC1FlexGridBase
    {
        /// <summary>
        /// 行列番号に使用
        /// </summary>
        private const int COL_CONS_NUM = 0;

        private ErrChkCommon m_ErrChk = new ErrChkCommon();

        /// <summary>
        /// 初期化
        /// </summary>
        public BaseGrid()
        {
            // The loop below indexes rows 0 through 4, so this constructor relies on the grid
            // already having at least five rows when it runs.
            try
            {
                // Grid選択状態の背景色
                Styles.Focus.BackColor = SSConst.m_GridSelect;

                //Grid固定列の背景色変更
                Cols[COL_CONS_NUM].StyleNew.BackColor = SSConst.m_TitleGridColor;

                //Grid固定行の背景色変更
                for (int loopRows = 0; loopRows <= 4; loopRows++)
                    Rows[loopRows].StyleNew.BackColor = SSConst.m_TitleGridColor;

                //Grid固定列,固定行を設定
                Cols.Frozen = 5;

                // Columns 1 to 4 each get a style of their own, named after the column and
                // carrying column 0's background. All five frozen identity columns therefore share
                // the title colour while their styles stay separate.
                for (int loopColumns = 1; loopColumns < 5; loopColumns++)
                {
                    Cols[loopColumns].Style = this.Styles.Add(Cols[loopColumns].Name);
                    Cols[loopColumns].Style.BackColor = Cols[COL_CONS_NUM].Style.BackColor;
                }

                //セルの値を選択してコピー可能に
                AutoClipboard = true;

                //タイトル部分の結合を有効にする
                AllowMerging = AllowMergingEnum.Custom;

                // 列、行を移動、列のサイズ変更不可
                AllowDragging = AllowDraggingEnum.None;

                // Grid余白の背景色
                Styles.EmptyArea.BackColor = SSConst.m_GridBackColor;

                // スクロールバーを常に表示
                ScrollOptions = ScrollFlags.AlwaysVisible;

                // 縦スクロールバー
                ScrollBars = ScrollBars.Vertical;

                // 行高さ
                Rows.DefaultSize = 27;

                //Shiftキー＋Tabキーで前のコントロールに戻る
                KeyActionTab = KeyActionEnum.MoveAcrossOut;

                // イベント初期化
                AfterResizeColumn += new RowColEventHandler(BaseGrid_AfterResizeColumn);
                SelChange         += new EventHandler(BaseGrid_SelChange);
                KeyPressEdit      += new KeyPressEditEventHandler(BaseGrid_KeyPressEdit);
                KeyDown           += new KeyEventHandler(BaseGrid_KeyDown);
                Disposed          += new EventHandler(BaseGrid_Disposed);
                SetupEditor       += new RowColEventHandler(BaseGrid_SetupEditor);
                BeforeEdit        += new RowColEventHandler(BaseGrid_BeforeEdit);

                // Only these two column names are passed to NumberSortRegistration; no other
                // column is registered here.
                NumberSortRegistration("BI_ROOM_NO");
                NumberSortRegistration("XX_ROOM_NO");
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Reapplies the shared grid look, then sets each column's alignment and value type from
        /// MainDataList.InputStyle, keyed by column name. It only touches columns that exist at the
        /// time, so call it after the columns have been added.
        /// </summary>
        public void SetColsTextAlign()
        {
            try
            {
                // Grid選択状態の背景色
                Styles.Focus.BackColor = SSConst.m_GridSelect;
                // Grid余白の背景色
                Styles.EmptyArea.BackColor = SSConst.m_GridBackColor;

                //セルの値を選択してコピー可能に
                AutoClipboard = true;

                //タイトル部分の結合を有効にする
                this.AllowMerging = AllowMergingEnum.Custom;

                // 行高さ
                Rows.DefaultSize = 27;

                //列名で列を選択する
                string strColName = string.Empty;

                // 列、行を移動、置換不可
                AllowDragging = AllowDraggingEnum.None;

                // 全てのカラムの桁揃えを設定しているデータタイプで再読み込む
                for (int j = 0; j < Cols.Count; j++)
                {
                    //列名を取得する
                    strColName = Cols[j].Name;

                    // Columns with no InputStyle entry take the else branch and are left-aligned
                    // with no change to their DataType.
                    if (MainDataList.InputStyle.ContainsKey(strColName) == true)
                    {
                        switch (MainDataList.InputStyle[strColName].DataType)
                        {
                            // Numeric only right-aligns and keeps the column's existing DataType.
                            // Decimal, UInt and Int also set Single, UInt32 and Int32 so the
                            // column holds typed numbers. Any other DataType string is
                            // left-aligned.
                            case "Numeric":
                                Cols[strColName].TextAlign = TextAlignEnum.RightCenter;
                                break;
                            case "Decimal":
                                Cols[strColName].TextAlign = TextAlignEnum.RightCenter;
                                Cols[strColName].DataType = Type.GetType("System.Single");
                                break;
                            case "UInt":
                                Cols[strColName].TextAlign = TextAlignEnum.RightCenter;
                                Cols[strColName].DataType = Type.GetType("System.UInt32");
                                break;
                            case "Int":
                                Cols[strColName].TextAlign = TextAlignEnum.RightCenter;
                                Cols[strColName].DataType = Type.GetType("System.Int32");
                                break;
                            default:
                                Cols[strColName].TextAlign = TextAlignEnum.LeftCenter;
                                break;
                        }
                    }
                    else
                        Cols[j].TextAlign = TextAlignEnum.LeftCenter;
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// グリッドサイズを設定
        /// </summary>
        /// <param name="Width"></param>
        /// <param name="Height"></param>
        public void SetGridSize(int Width, int Height)
        {
            try
            {
                // The 24 extra pixels leave the requested width for cells once the always-visible
                // vertical scrollbar takes its space. For example, SetGridSize(600, 300) makes the
                // control 624 by 300.
                this.Size = new System.Drawing.Size(Width + 24, Height); // +24はスクロールバー分
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ヘッダー作成
        /// </summary>
        public void MakeHeader()
        {
            // Setting Cols.Count to 5 drops every column added earlier and leaves only the five
            // identity columns, so MakeListHeader calls must come after this method.
            try
            {
                //タイトル部分の結合を有効にする
                AllowMergingFixed = AllowMergingEnum.Free;

                //Grid列
                Cols.Count = 5;

                //非表示にする
                Cols.Fixed = 0;

                // With no fixed columns, freezing the first five keeps them in view when scrolling
                // sideways, while SetData still treats them as ordinary cells.
                Cols.Frozen = 5;
                //タイトル名を設定
                Cols[0].Name = "CONS_NUMBER";
                // MakeHeaderData, SetTermData and IxgTouRoomTermNmColumnsInit look these names up,
                // so renaming a column here breaks those lookups.
                Cols[1].Name = "BI_NODE_NO";
                Cols[2].Name = "BI_DEVICE_NAME";
                Cols[3].Name = "BI_LOCATION";
                Cols[4].Name = "BI_DEVICE_TYPE";

                // Row0,Row1 ( = Line0,Line1 ) に文字を表示
                for (int j = 0; j < Rows.Fixed; j++)
                {
                    // Every fixed row first gets the Code5 caption. Rows 0 and 1 of columns 1 to 4
                    // are then overwritten with Code1 and Code2. Column 0 keeps Code5 in every
                    // fixed row, so free fixed merging joins it into one tall title cell.
                    SetData(j, 0, MainDataList.HeaderCaptions["CONS_NUMBER"].Code5);
                    SetData(j, 1, MainDataList.HeaderCaptions["BI_NODE_NO"].Code5);
                    SetData(j, 2, MainDataList.HeaderCaptions["BI_DEVICE_NAME"].Code5);
                    SetData(j, 3, MainDataList.HeaderCaptions["BI_LOCATION"].Code5);
                    SetData(j, 4, MainDataList.HeaderCaptions["BI_DEVICE_TYPE"].Code5);
                }

                // 1行目の文字を設定
                SetData(0, 1, MainDataList.HeaderCaptions["BI_NODE_NO"].Code1);
                SetData(0, 2, MainDataList.HeaderCaptions["BI_DEVICE_NAME"].Code1);
                SetData(0, 3, MainDataList.HeaderCaptions["BI_LOCATION"].Code1);
                SetData(0, 4, MainDataList.HeaderCaptions["BI_DEVICE_TYPE"].Code1);

                // 2行目の文字を設定
                SetData(1, 1, MainDataList.HeaderCaptions["BI_NODE_NO"].Code2);
                SetData(1, 2, MainDataList.HeaderCaptions["BI_DEVICE_NAME"].Code2);
                SetData(1, 3, MainDataList.HeaderCaptions["BI_LOCATION"].Code2);
                SetData(1, 4, MainDataList.HeaderCaptions["BI_DEVICE_TYPE"].Code2);

                // Widths come from each column name's HeaderStyles entry, so all five keys must
                // exist there as well as in HeaderCaptions above.
                Cols[0].Width = MainDataList.HeaderStyles["CONS_NUMBER"].Width;
                Cols[1].Width = MainDataList.HeaderStyles["BI_NODE_NO"].Width;
                Cols[2].Width = MainDataList.HeaderStyles["BI_DEVICE_NAME"].Width;
                Cols[3].Width = MainDataList.HeaderStyles["BI_LOCATION"].Width;
                Cols[4].Width = MainDataList.HeaderStyles["BI_DEVICE_TYPE"].Width;

                // A cell merges only when both its row and its column allow it. Here only rows 0
                // and 1 are flagged; MakeListHeaderDetail later flags rows 0 to 4.
                Rows[0].AllowMerging = true;
                Rows[1].AllowMerging = true;
                Cols[0].AllowMerging = true;
                Cols[1].AllowMerging = true;
                Cols[2].AllowMerging = true;
                Cols[3].AllowMerging = true;
                Cols[4].AllowMerging = true;

                //Grid固定行の背景色変更
                Cols[0].StyleNew.BackColor = SSConst.m_TitleGridColor;
                Cols[1].StyleNew.BackColor = SSConst.m_TitleGridColor;
                Cols[2].StyleNew.BackColor = SSConst.m_TitleGridColor;
                Cols[3].StyleNew.BackColor = SSConst.m_TitleGridColor;
                Cols[4].StyleNew.BackColor = SSConst.m_TitleGridColor;

                //Grid固定行の水平方向位置を設定
                Cols[0].TextAlign = TextAlignEnum.LeftCenter;
                Cols[1].TextAlign = TextAlignEnum.LeftCenter;
                Cols[2].TextAlign = TextAlignEnum.LeftCenter;
                Cols[3].TextAlign = TextAlignEnum.LeftCenter;
                Cols[4].TextAlign = TextAlignEnum.LeftCenter;
            }
            catch (Exception ex)
            {
                // Logs the exception with the class and method name, then rethrows so the caller
                // still sees the original failure.
                SSCommon.WriteLog("Exception::BaseGrid::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// ヘッダー列を作成
        /// </summary>
        /// <param name="strDatakey"></param>
        /// <param name="strAddString"></param>
        private void MakeListHeaderDetail(string strDatakey, string strAddString, string strCode1, string strCode2, string strCode3, string strCode4, string strCode5)
        {
            // Appends one setting column whose caption rows 0 to 4 come from strCode1 to strCode5
            // and whose name is strDatakey plus strAddString. A null strAddString concatenates to
            // just strDatakey; key "X" with suffix " 2" gives the column name "X 2".
            try
            {
                string key = strDatakey + strAddString;
                int i = 0;

                //コンフィグファイル(xml)読み込み
                if (MainDataList.HeaderStyles.ContainsKey(strDatakey) == true)
                {
                    //ヘッダー
                    Cols.Add();
                    // The new column is always the last one, so its index is Count - 1. Captions
                    // are written into rows 0 to 4, which must already exist.
                    i = Cols.Count - 1;
                    SetData(0, i, strCode1);
                    SetData(1, i, strCode2);
                    SetData(2, i, strCode3);
                    SetData(3, i, strCode4);
                    SetData(4, i, strCode5);

                    // Width, visibility and control kind are read with the bare strDatakey, while
                    // the column name carries the suffix. Several suffixed columns can therefore
                    // share one configuration entry.
                    Cols[i].Name = key;
                    Cols[i].Width = MainDataList.HeaderStyles[strDatakey].Width;
                    SSCommon.RequiredChangeColor(strDatakey, key, this);

                    //列を非表示にする
                    if (MainDataList.HeaderStyles[strDatakey].Visible == false)
                    {
                        // A hidden column returns here and skips the control setup and merge flags
                        // for this call. A later call's merge loop still flags every column,
                        // including this one.
                        Cols[i].Visible = false;
                        return;
                    }
                    else
                    {
                        switch (MainDataList.HeaderStyles[strDatakey].SetControl)
                        {
                            // COMBOBOX and BUTTON leave DataType untouched. CHECKBOX sets Boolean,
                            // which SetTermData tests when choosing SetCellCheck. Any other
                            // control kind becomes a left-aligned string column.
                            case "COMBOBOX":
                            case "BUTTON":
                                break;
                            case "CHECKBOX":
                                Cols[i].DataType = typeof(Boolean);
                                Cols[i].ImageAlign = ImageAlignEnum.CenterCenter; // チェックボックスの表示
                                break;
                            default:
                                Cols[i].DataType = typeof(string);
                                Cols[i].TextAlignFixed = TextAlignEnum.LeftCenter;
                                break;
                        }
                    }
                }
                else
                {
                    // A key missing from HeaderStyles adds no column and is only logged, but the
                    // merge flags below still run. Callers that rename the column by its expected
                    // name rely on it having been added here.
                    SSCommon.WriteLog("Error::BaseGrid::" + MethodBase.GetCurrentMethod().Name + "::strDatakey:strDispName=[" + strDatakey + ":" + strAddString + "] ListHeaderStyle Nothing ");
                }

                //固定行の値が同じならマージする
                for (int j = 0; j < 5; j++)
                {
                    // Rows 0 to 4 and every non-fixed column are flagged again on each call, so
                    // columns added earlier stay mergeable and new ones join them.
                    Rows[j].AllowMerging = true;    // FixedOnlyならタイトル
                }

                //固定列以降の列をマージ可能にする
                for (int j = Cols.Fixed; j < Cols.Count; j++)
                {
                    Cols[j].AllowMerging = true;    // FixedOnlyならタイトル
                }
            }
            catch (Exception ex)
            {
                // Reports the error through SSCommon.MessageError, then rethrows so the calling
                // header builder stops as well.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// ヘッダー列を作成(グリッドタイプ)
        /// </summary>
        /// <param name="strDatakey"></param>
        /// <param name="strAddString"></param>
        public void MakeListHeaderCode5(string strDatakey, string strAddString = null)
        {
            try
            {
                // The suffix goes onto the row-4 caption as well as onto the column name. With
                // suffix " 2", the Code5 text is shown followed by " 2"; with null, only Code5 is
                // shown.
                MakeListHeaderDetail(strDatakey, strAddString,
                    MainDataList.HeaderCaptions[strDatakey].Code1,
                    MainDataList.HeaderCaptions[strDatakey].Code2,
                    MainDataList.HeaderCaptions[strDatakey].Code3,
                    MainDataList.HeaderCaptions[strDatakey].Code4,
                    MainDataList.HeaderCaptions[strDatakey].Code5 + strAddString);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ヘッダー列を作成(グリッドタイプ)
        /// </summary>
        /// <param name="strDatakey"></param>
        /// <param name="strAddString"></param>
        public void MakeListHeaderCode4(string strDatakey, string strAddString)
        {
            try
            {
                // Same as the Code5 variant, except the suffix is appended to the row-3 caption
                // (Code4). Here strAddString has no default, so callers must pass it.
                MakeListHeaderDetail(strDatakey, strAddString,
                    MainDataList.HeaderCaptions[strDatakey].Code1,
                    MainDataList.HeaderCaptions[strDatakey].Code2,
                    MainDataList.HeaderCaptions[strDatakey].Code3,
                    MainDataList.HeaderCaptions[strDatakey].Code4 + strAddString,
                    MainDataList.HeaderCaptions[strDatakey].Code5);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ヘッダー列を作成(グリッドタイプ)
        /// </summary>
        /// <param name="strDatakey"></param>
        /// <param name="strAddString"></param>
        public void MakeListHeaderCode3(string strDatakey, string strAddString = null)
        {
            try
            {
                // Same pattern, with the suffix appended to the row-2 caption (Code3).
                MakeListHeaderDetail(strDatakey, strAddString,
                    MainDataList.HeaderCaptions[strDatakey].Code1,
                    MainDataList.HeaderCaptions[strDatakey].Code2,
                    MainDataList.HeaderCaptions[strDatakey].Code3 + strAddString,
                    MainDataList.HeaderCaptions[strDatakey].Code4,
                    MainDataList.HeaderCaptions[strDatakey].Code5);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ヘッダー列を作成(グリッドタイプ)
        /// </summary>
        /// <param name="strDatakey"></param>
        /// <param name="intNum"></param>
        public void MakeListHeaderCode43(string strDatakey, int intNum)
        {
            try
            {
                // The name suffix is an underscore followed by intNum. Row 3 shows intNum passed
                // through ZeroFillFormat with a width argument of 3, in place of the configured
                // Code4 caption.
                MakeListHeaderDetail(strDatakey, ("_" + SSCommon.TryParseString(intNum)),
                    MainDataList.HeaderCaptions[strDatakey].Code1,
                    MainDataList.HeaderCaptions[strDatakey].Code2,
                    MainDataList.HeaderCaptions[strDatakey].Code3,
                    SSCommon.ZeroFillFormat(intNum, 3),
                    MainDataList.HeaderCaptions[strDatakey].Code5);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 室番号と室名称の取得及び初期化
        /// </summary>
        /// <param name="SqlConn">DB接続オブジェクト</param>
        /// <param name="rowIndex">行番号</param>
        public void IxgTouRoomTermNmColumnsInit(SQLiteConnection SqlConn, int rowIndex)
        {
            // 対象端子番号
            string strTargetNo = (string)GetData(rowIndex, "BI_NODE_NO");
            // 室情報を取得して初期化
            SystemDataList.TermTouRoom touRoom = SystemDataList.TouRoomInfoGet(SqlConn, new string[] { strTargetNo }).FirstOrDefault();
            // touRoom is null when TouRoomInfoGet returns no room for the row's node number, and
            // the overload receives that null as it is.
            this.IxgTouRoomTermNmColumnsInit(rowIndex, touRoom);
        }

        /// <summary>
        /// 室番号と室名称の取得及び初期化
        /// </summary>
        /// <param name="SqlConn">DB接続オブジェクト</param>
        public void IxgTouRoomTermNmColumnsInit(SQLiteConnection SqlConn)
        {
            // Delegates to the all-rows variant, so calling with only a connection initialises
            // every row instead of a single one.
            this.IxgTouRoomTermNmColumnsInitAllRows(SqlConn);
        }

        /// <summary>
        /// スケジュールデータ追加
        /// </summary>
        public void AddScheduleData(string strGridKeyName, string strBaseXmlKeyName, string strNo)
        {
            try
            {
                // The suffix is a space plus strNo, so the new column is named strBaseXmlKeyName +
                // " " + strNo. Key is rebuilt the same way below; the two must stay in step or the
                // rename finds no column.
                MakeListHeaderCode4(strBaseXmlKeyName, " " + strNo);

                //yyyy/mm/dd 段番号
                string Key = strBaseXmlKeyName + " " + strNo;

                //BIデバイス設定での固有名称
                Cols[Key].Name = strGridKeyName;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// スケジュールデータ追加
        /// </summary>
        public void AddTransScheduleData(string strGridKeyName, string strBaseXmlKeyName, string strNo)
        {
            try
            {
                // Same flow as AddScheduleData, but the number is appended to the row-2 caption
                // (Code3) instead of the row-3 caption (Code4).
                MakeListHeaderCode3(strBaseXmlKeyName, " " + strNo);

                //yyyy/mm/dd 段番号
                string Key = strBaseXmlKeyName + " " + strNo;

                //BIデバイス設定での固有名称
                Cols[Key].Name = strGridKeyName;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 文字列指定でスケジュールデータ追加
        /// </summary>
        public void AddScheduleDataFromString(string strGridKeyName, string strBaseXmlKeyName, string strConnectName)
        {
            try
            {
                // strConnectName is used verbatim with no added space. The column is first named
                // strBaseXmlKeyName + strConnectName and then renamed to strGridKeyName.
                MakeListHeaderCode3(strBaseXmlKeyName, strConnectName);

                //yyyy/mm/dd 段番号
                string Key = strBaseXmlKeyName + strConnectName;

                //BIデバイス設定での固有名称
                Cols[Key].Name = strGridKeyName;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ヘッダー情報作成(端子情報)
        /// </summary>
        /// <param name="intCnt"></param>
        /// <param name="datalist"></param>
        public void MakeHeaderData(SQLiteConnection sqlConn, int intRowCnt, TerminalBaseDataList TBDataList, int intConsNum)
        {
            // Fills the identity cells of row intRowCnt from TBDataList. When a BI_NODE_NO column
            // exists, cells are addressed by name; otherwise by positions 1 to 4, which follow the
            // same order as MakeHeader's layout.
            try
            {
                if ((Cols.Contains("BI_NODE_NO")))
                {
                    string strDeviceType;

                    // A number of 0 leaves the number cell untouched. Any other value is
                    // zero-filled to the width that GetMaximumNumberOfDisplayDigits returns for
                    // 9999.
                    if (intConsNum != 0)
                    {
                        int NumberOfDisplayDigits = SSCommon.GetMaximumNumberOfDisplayDigits(9999);
                        SetData(intRowCnt, "CONS_NUMBER", SSCommon.ZeroFillFormat(intConsNum, NumberOfDisplayDigits));
                    }

                    SetData(intRowCnt, "BI_NODE_NO", SSCommon.TBDataListRead(TBDataList, "BI_NODE_NO"));
                    SetData(intRowCnt, "BI_DEVICE_NAME", SSCommon.TBDataListRead(TBDataList, "BI_DEVICE_NAME"));
                    SetData(intRowCnt, "BI_LOCATION", SSCommon.TBDataListRead(TBDataList, "BI_LOCATION"));
                    strDeviceType = SSCommon.TBDataListRead(TBDataList, "BI_DEVICE_TYPE");
                    // An empty device-type code leaves the type cell as it was. A non-empty code
                    // is shown as its TypeName from MainDataList.DeviceTypes, which must contain
                    // that code.
                    if (String.IsNullOrEmpty(strDeviceType) == false)
                    {
                        SetData(intRowCnt, "BI_DEVICE_TYPE", MainDataList.DeviceTypes[strDeviceType].TypeName);
                    }
                    // The room lookup runs only in the by-name branch and only after BI_NODE_NO is
                    // written, because it reads the node number back from this row.
                    IxgTouRoomTermNmColumnsInit(sqlConn, intRowCnt);

                }
                else
                {
                    // Without a BI_NODE_NO column, cells are addressed by index and no room lookup
                    // is made.
                    string strDeviceType;
                    if (intConsNum != 0)
                    {
                        int NumberOfDisplayDigits = SSCommon.GetMaximumNumberOfDisplayDigits(9999);
                        SetData(intRowCnt, COL_CONS_NUM, SSCommon.ZeroFillFormat(intConsNum, NumberOfDisplayDigits));
                    }

                    SetData(intRowCnt, 1, SSCommon.TBDataListRead(TBDataList, "BI_NODE_NO"));
                    SetData(intRowCnt, 2, SSCommon.TBDataListRead(TBDataList, "BI_DEVICE_NAME"));
                    SetData(intRowCnt, 3, SSCommon.TBDataListRead(TBDataList, "BI_LOCATION"));
                    strDeviceType = SSCommon.TBDataListRead(TBDataList, "BI_DEVICE_TYPE");
                    if (String.IsNullOrEmpty(strDeviceType) == false)
                    {
                        SetData(intRowCnt, 4, MainDataList.DeviceTypes[strDeviceType].TypeName);
                    }
                }

                // Each filled row gets a height of 27, the same as the Rows.DefaultSize set in the
                // constructor.
                Rows[intRowCnt].Height = 27;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ヘッダー情報作成(ＩＰ端子情報)
        /// </summary>
        /// <param name="intCnt"></param>
        /// <param name="IPTDatalist"></param>
        public void MakeIPHeaderData(int intRowCnt, TerminalBaseDataList IPTDataList, int intConsNum)
        {
            // Fills the same four identity positions for an IP terminal. Column 4 gets the fixed
            // language text for the IP terminal type rather than a type from data, and no room
            // lookup is made.
            try
            {
                if (intConsNum != 0)
                {
                    int NumberOfDisplayDigits = SSCommon.GetMaximumNumberOfDisplayDigits(9999);
                    SetData(intRowCnt, COL_CONS_NUM, SSCommon.ZeroFillFormat(intConsNum, NumberOfDisplayDigits));
                }

                SetData(intRowCnt, 1, SSCommon.TBDataListRead(IPTDataList, "SI_IP_TERMINAL_NO"));
                SetData(intRowCnt, 2, SSCommon.TBDataListRead(IPTDataList, "SI_IP_TERMINAL_NAME"));
                SetData(intRowCnt, 3, SSCommon.TBDataListRead(IPTDataList, "SI_IP_TERMINAL_LOC"));
                SetData(intRowCnt, 4, SSConstLanguage.LanguageData.DlgGridIpTermType);

                Rows[intRowCnt].Height = 27;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 共通情報作成
        /// </summary>
        /// <param name="intRowCnt"></param>
        /// <param name="TDataList"></param>
        /// <param name="aryList"></param>
        public void MakeListData(int intRowCnt, TerminalDataList TDataList, List<string> aryMidList, string strReleaseType)
        {
            try
            {
                // Keys are applied in list order, each through SetTermData; an exception on one
                // key stops the remaining keys.
                for (int j = 0; j < aryMidList.Count; j++)
                {
                    SetTermData(intRowCnt, aryMidList[j], TDataList, strReleaseType);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 共通情報作成　情報が無い場合は編集不可にして追加
        /// </summary>
        public void MakeListDataSingle(int intRowCnt, string strDispkey, TerminalDataList TDataList, string strReleaseType)
        {
            try
            {
                //リスト登録されていない場合は追加
                if (TDataList.AllSettingList.Contains(strDispkey) == false)
                    TDataList.AllSettingList.Add(strDispkey);

                // The key was added to AllSettingList first, so SetTermData always takes its
                // listed branch here: a visible column is painted editable and its value is
                // written. The addition stays in the caller's TDataList, so later calls for the
                // same key also find it listed.
                SetTermData(intRowCnt, strDispkey, TDataList, strReleaseType);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 機能情報取得
        /// </summary>
        /// <param name="intRow"></param>
        /// <param name="strColName"></param>
        /// <param name="TDataList"></param>
        /// <param name="strReleaseType"></param>
        public void SetTermData(int intRow, string strColName, TerminalDataList TDataList, string strReleaseType)
        {
            // Writes one setting into row intRow. strColName picks the grid column, while
            // strNewColName is the key read from TDataList.
            try
            {
                string strNewColName = string.Empty;

                //初期登録番号の表示位置
                string strNo = SSCommon.TryParseString(GetData(intRow, "BI_NODE_NO"));
                // The row's node number keys MainDataList.TerminalBaseList to find the device
                // type, and that type's KeyName becomes strFunction, which only the combo branch
                // uses. The row's BI_NODE_NO must therefore be filled first, as MakeHeaderData
                // does.
                string strMasterTypeName = SSCommon.TBDataListRead(MainDataList.TerminalBaseList[strNo], "BI_DEVICE_TYPE");
                string strFunction = MainDataList.DeviceTypes[strMasterTypeName].KeyName;
                
                switch(strColName)
                {
                    // For release type IX, the unlock-key column reads its value from
                    // FU_UNLOCK_KEY. Any other release type, and any other column, reads the key
                    // of the same name.
                    case "CU_CONTACT_OUTPUT_1_UNLOCK_KEY":
                        if (strReleaseType == "IX")
                        {
                            strNewColName = "FU_UNLOCK_KEY";
                        } else
                        {
                            strNewColName = strColName;
                        }
                        break;
                    default:
                        {
                            strNewColName = strColName;
                            break;
                        }
                }

                //共通設定にない場合は編集不可
                if (TDataList.AllSettingList.Contains(strColName) == false)
                {
                    // For a key missing from AllSettingList, the cell keeps its current value and,
                    // if the column is visible, gets the uneditable colour. If the column is
                    // hidden, the cell is left alone entirely.
                    if (Cols[strColName].Visible == true)
                    {
                        GetCellRange(intRow, Cols[strColName].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;       // 編集不可
                        
                    } else
                    {
                        // 色設定を行わない
                        return;
                    }
                }
                else
                {
                    // A listed key whose column is hidden is neither coloured nor written.
                    if (Cols[strColName].Visible == true)
                    {
                        //色設定を編集可能色に変更する
                        GetCellRange(intRow, Cols[strColName].Index).StyleNew.BackColor = SSConst.m_ColorEditable;          // 編集可能

                        // Branch order matters: a DataMap is checked first, then a cell editor,
                        // then the column DataType. A checkbox column that also has a DataMap or
                        // an editor never reaches SetCellCheck.
                        if (Cols[strColName].DataMap != null)    //マップ表示の値の場合はマップ項目の値に変更する
                        {
                            SetData(intRow, strColName, SSCommon.TDataListRead(TDataList, strNewColName));
                        }
                        else if (GetCellRange(intRow, Cols[strColName].Index).StyleNew.Editor != null)	// コンボボックスの場合は値を変更
                        {
                            if (GetCellRange(intRow, Cols[strColName].Index).StyleNew.Editor.GetType().Equals(typeof(System.Windows.Forms.ComboBox)))
                            {
                                // The combo value is resolved using the name of the column just
                                // after this one, so a combo column needs a following column. The
                                // device function and release type are passed along too.
                                SetData(intRow, strColName, SSCommon.GetComboData(TDataList, strNewColName, Cols[(Cols[strColName].Index + 1)].Name, strReleaseType, strFunction));
                            }
                            else
                            {
                                SetData(intRow, strColName, SSCommon.TDataListRead(TDataList, strNewColName));
                            }
                        }
                        else if (Cols[strColName].DataType != null)	// チェックボックスの場合
                        {
                            if (Cols[strColName].DataType.Equals(typeof(Boolean)))
                            {
                                string chkStatus;
                                chkStatus = SSCommon.TDataListRead(TDataList, strNewColName);
                                // Checkbox codes: "1" checks the box, "2" unchecks it, and
                                // anything else unchecks it. A non-empty unknown code such as "3"
                                // is also logged; an empty one is not.
                                if (chkStatus.Equals("1"))
                                {
                                    SetCellCheck(intRow, Cols[strColName].Index, CheckEnum.Checked);
                                }
                                else if (chkStatus.Equals("2"))
                                {
                                    SetCellCheck(intRow, Cols[strColName].Index, CheckEnum.Unchecked);
                                }
                                else
                                {
                                    SetCellCheck(intRow, Cols[strColName].Index, CheckEnum.Unchecked);
                                    if (!String.IsNullOrEmpty(chkStatus))
                                    {
                                        SSCommon.WriteLog("Error::BaseGrid::" + MethodBase.GetCurrentMethod().Name + "::" + "intRow=[" + intRow + "] " + "strKeyName=[" + strColName + "] " + "CHECKBOX=[" + chkStatus + "] Value NG");
                                    }
                                }
                            }
                            else
                            {
                                SetData(intRow, strColName, SSCommon.TDataListRead(TDataList, strNewColName));
                            }
                        }
                        else
                        {
                            SetData(intRow, strColName, SSCommon.TDataListRead(TDataList, strNewColName));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs and rethrows, so a failure on one key also ends MakeListData's loop.
                SSCommon.WriteLog("Exception::BaseGrid::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                throw;
            }
        }

        /// <summary>
        /// 値変更時の色をつける
        /// </summary>
        public void CellEditable(int intRow, int intCol, string strNew = null)
        {
            // Marks a cell as edited when its current text differs from strNew. A cell holding "5"
            // with strNew "6" gets the editing colour; with strNew "5" it does not. Passing the
            // checkbox control constant as strNew marks the cell whatever it contains.
            try
            {
                if (SSCommon.TryParseString(GetData(intRow, intCol)).Equals(strNew) == false || strNew.Equals(SSConst.SET_CONTROL_CHECKBOX))
                {
                    GetCellRange(intRow, intCol).StyleNew.BackColor = SSConst.m_ColorEditing;  // 編集中色

                    // The row flag and the global g_EditFlag are set only when the grid has an
                    // EDIT_ROW column.
                    if (Cols.Contains("EDIT_ROW") == true)
                    {
                        SetData(intRow, "EDIT_ROW", true);
                        SSCommon.g_EditFlag = true;
                    }
                }

                // This check sits outside the comparison, so any call on the BI_NODE_NO column
                // sets g_ChangeNodeNoFlag, even when the value has not changed.
                if (Cols[intCol].Name.Equals("BI_NODE_NO"))
                {
                    SSCommon.g_ChangeNodeNoFlag = true;
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// 値変更時の色をつける
        /// </summary>
        private void CellEditableSound(TerminalDataList TDataList, int intRow, int intCol, string strNewNo, string strNewCustom)
        {
            try
            {
                // Handles a pair of cells: a number in column intCol and a custom value in the
                // next column, with old values for both read from TDataList. If TerminalData has
                // no entry for the next column, the old custom value stays empty.
                string strOldNo = SSCommon.TDataListRead(TDataList, Cols[intCol].Name);
                string strOldCustom = string.Empty;
                if (TDataList.TerminalData.ContainsKey(Cols[intCol + 1].Name) == true)
                    strOldCustom = SSCommon.TDataListRead(TDataList, Cols[intCol + 1].Name);

                SSCommon.WriteLog("Debug::" + this.GetType().Name + "::" + MethodBase.GetCurrentMethod().Name + "::" + "intRow:strKeyName=[" + intRow + 
                                  ":" + Cols[intCol].Name + "] strOld→strNew=[" + strOldNo + ":" + strOldCustom + "→" + strNewNo + ":" + strNewCustom + "]");

                // Empty new values become "0" before comparing, but old values are not normalised.
                // For example, old "3"/"0" against new "3"/"" compares equal, and nothing is
                // marked.
                if (String.IsNullOrEmpty(strNewNo) == true)
                    strNewNo = "0";

                if (String.IsNullOrEmpty(strNewCustom) == true)
                    strNewCustom = "0";

                // 異なる値を入力するまで繰り返し行われるためマップ則に対応
                if (strOldNo.Equals(strNewNo) == false || strOldCustom.Equals(strNewCustom) == false)
                {
                    GetCellRange(intRow, intCol).StyleNew.BackColor = SSConst.m_ColorEditing;  // 編集色

                    // Unlike CellEditable, EDIT_ROW is written here without checking that the
                    // column exists.
                    SetData(intRow, "EDIT_ROW", true);
                    SSCommon.g_EditFlag = true;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// グリッドのマップ表示用値を設定
        /// </summary>
        /// <param name="dics"></param>
        /// <param name="strKeyName"></param>
        public void SetCellDataMap(Dictionary<string, string> dics, string strKeyName)
        {
            try
            {
                // Forwards to the three-argument overload, passing typeof(int) as the type
                // argument.
                SetCellDataMap(dics, strKeyName, typeof(int));
            }
            catch
            {
                throw;
            }
        }
    }
}
