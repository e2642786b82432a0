/*
 * Shows and edits which mobile-call terminals are linked to which call rooms, in a paged grid with
 * terminals as rows and rooms as columns. _DataLoad reads the existing T_MOBILE_CALL links and the
 * eligible terminals and rooms, sorts them and takes the first page of each. CreateRoomCol builds
 * one column per displayed room, and _GridDataSetup fills one row per displayed terminal, marking
 * linked cells with the shared selected label. The filter panel's six buttons page or jump through
 * rows and columns; any of them that changes the page asks the parent form to save pending edits
 * first, then rebuilds the grid from the display lists. DoSave turns the visible cells back into
 * link records, replaces the old links of the displayed terminal-room pairs, clears dependent data
 * for terminals that lost links, and reloads the old-link list.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using QuaviLin;
using QuaviLin.Controls;
using DravoDex.Net.System.Data.Common;
using SupportTool.Commons;
using SupportTool.Controls;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.ConfigFiles;
using SQLite = System.Data.SQLite;
using QuaviLin.Entities.Setting;
using static QuaviLin.Commons.Device;

namespace SupportTool.Ixg.Displays
{
    /// <summary>
    /// 携帯呼出機器一覧画面
    /// </summary>
    public class ListMobileCall : IxgListBase
    {
        /// <summary>
        /// Terminals shown as rows on the current page: a slice of _allTermList starting at
        /// _displayRowStartIndex and at most iTerminal_Disp_interval long. The paging methods clear
        /// and refill this list in place.
        /// </summary>
        List<ListItem> _dispTermList { get; set; } = new();
        /// <summary>
        /// Every terminal that passes the CanMobileAddressBook check, sorted by building, numeric
        /// room number and terminal number. The paging methods and ChangeRowDisp index into it.
        /// </summary>
        List<ListItem> _allTermList { get; set; } = new();

        /// <summary>
        /// Rooms shown as columns on the current page. Each becomes one grid column named by
        /// GetRoomColName, and the list is refilled in place when columns are paged.
        /// </summary>
        List<ListItem> _dispCallRoomList { get; set; } = new();
        /// <summary>
        /// All callable rooms, sorted by building and numeric room number, from which the column
        /// pages are sliced.
        /// </summary>
        List<ListItem> _allCallRoomList { get; set; } = new();

        /// <summary>
        /// Links read from T_MOBILE_CALL at load and again after each save. It decides which cells
        /// start selected and, for cells the terminal cannot call, which links DoSave keeps.
        /// </summary>
        List<T_MOBILE_CALL> _oldMobileCallList;

        /// <summary>
        /// Index into _allTermList of the first displayed row. It is 0 after load and need not be a
        /// multiple of the page size, since ChangeRowDisp sets it to the found terminal's index.
        /// </summary>
        int _displayRowStartIndex;
        /// <summary>
        /// Index into _allCallRoomList of the first displayed room column, kept the same way as
        /// _displayRowStartIndex.
        /// </summary>
        int _displayColStartIndex;

        /// <summary>
        /// Joins the field name and the room id into a column name. GetColRoomId strips the same
        /// prefix, so the two must agree.
        /// </summary>
        const string COL_NAME_SEPARATE_TEXT = "_";

        /// <summary>
        /// 帳票項目
        /// </summary>
        enum _EField
        {
            /// <summary>
            /// 棟番号
            /// </summary>
            SI_CALL_MOBILE_TOU_NO_CD,
            /// <summary>
            /// 部屋番号
            /// </summary>
            SI_CALL_MOBILE_ROOM_NO_CD,
            /// <summary>
            /// 携帯呼出機器名称
            /// </summary>
            SI_CALL_MOBILE_TERM_NM,
            /// <summary>
            /// 携帯呼出機器番号
            /// </summary>
            SI_CALL_MOBILE_TERM_NO_CD,
            /// <summary>
            /// 呼出機器関連付け
            /// </summary>
            SI_CALL_MOBILE_SELECT,
        };

        /// <summary>
        /// 選択パネル
        /// </summary>
        enum _ESelectPanel
        {
            /// <summary>
            /// The only panel. Its value 0 indexes SelectPanelPartsList, which SelectPanelParamInit
            /// fills with a single entry.
            /// </summary>
            MAIN
        };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sqlConn"></param>
        public ListMobileCall(SQLite.SQLiteConnection sqlConn)
        {
            // Load, panel setup and grid build run in this order because the room columns come
            // from the lists _DataLoad fills, and the button-state methods read the panel
            // SelectPanelParamInit creates. A failure is logged and shown rather than thrown.
            try
            {
                InitializeComponent();
                this.FontInit();

                // Sets the shared label that marks a selected cell. _GridDataSetup writes it and
                // DoSave compares cell text against it, so it must be set before either runs.
                MethodCommon.ADDRESSCREATE_SELECTED = SSConstLanguage.LanguageData.AddLblGrid_2;

                _DataLoad(sqlConn);

                SelectPanelParamInit();

                gdBase.BeginUpdate();
                _GridSetup(gdBase);
                _GridDataSetup(sqlConn);
                _GridSetupComplete(gdBase);

                ChangeRowPrevNextButtonEnabled();
                ChangeColPrevNextButtonEnabled();
            }
            catch(Exception ex)
            {
                DravoDex.Net.Application.AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// データ取得
        /// </summary>
        /// <param name="sqlConn"></param>
        void _DataLoad(System.Data.Common.DbConnection sqlConn)
        {
            // All links are read, not just those of displayed terminals, so pre-filling and
            // IsOldLinkCell work from memory on every page.
            _oldMobileCallList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_MOBILE_CALL>(sqlConn);
            var termAllList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn);
            // termAllList keeps every terminal because the room filter below needs IxgAsp
            // terminals that are not rows. termList keeps only the kinds for which
            // CanMobileAddressBook holds.
            var termList = termAllList.Where(x => CanMobileAddressBook(EnumToTypeName((IxgConsts.EDeviceKbn)x.TERM_KBN))).ToList();

            // 端末
            _allTermList = new List<ListItem>();
            foreach (var ent in termList)
            {
                _allTermList.Add(new(ent));
            }
            // Room numbers sort numerically, and any that do not parse as an integer go last
            // within their building. For rooms 2, 10 and A1 the order is 2, 10, A1, where a text
            // sort would give 10, 2, A1.
            _allTermList = _allTermList.OrderBy(x => x.TouRoom.TOU_NO_CD)
                .ThenBy(x => int.TryParse(x.TouRoom.ROOM_NO_CD, out var tmp) ? tmp : int.MaxValue)
                .ThenBy(x => x.Term.TERM_NO_CD).ToList();
            _displayRowStartIndex = 0;
            int tmpCount = MainDataList.SupportData.iTerminal_Disp_interval;       // 表示行数
            // Only the first page is taken. There are fewer rows when there are fewer terminals
            // than the page size.
            _dispTermList = _allTermList.Take(tmpCount).ToList();

            // 呼び出し部屋リスト
            var tmpRoomList = SystemDataList.RoomList.Where(x => termAllList.Any(y => y.ROOM_ID == x.ROOM_ID && y.TERM_KBN == (int)IxgConsts.EDeviceKbn.IxgAsp) || x.PHONE_USE_KBN == 1).ToList();
            // tmpRoomList holds only rooms containing a terminal with TERM_KBN IxgAsp or with
            // PHONE_USE_KBN 1. Each of these rooms can become a column.
            _allCallRoomList = new();
            foreach (var room in tmpRoomList)
            {
                _allCallRoomList.Add(new(room));
            }
            // Sorted like the terminals but without a terminal key, so column order is building,
            // then numeric room number.
            _allCallRoomList = _allCallRoomList.OrderBy(x => x.TouRoom.TOU_NO_CD)
                .ThenBy(x => int.TryParse(x.TouRoom.ROOM_NO_CD, out var tmp) ? tmp : int.MaxValue).ToList();
            _displayColStartIndex = 0;              // 表示開始列
            tmpCount = MainDataList.SupportData.iCols_interval_Mobile_Call;     // 表示列数
            _dispCallRoomList = _allCallRoomList.Take(tmpCount).ToList();
        }

        /// <summary>
        /// フレックスグリッド 初期化
        /// </summary>
        /// <param name="grid"></param>
        void _GridSetup(IxgC1FlexGrid grid)
        {
            // Only the four fields before SI_CALL_MOBILE_SELECT are passed by name. The selection
            // field becomes one column per room in CreateRoomCol.
            grid.RowsColsSetup(Enum.GetNames(typeof(_EField)).Take((int)_EField.SI_CALL_MOBILE_SELECT), (int)_EField.SI_CALL_MOBILE_SELECT);
            CreateRoomCol();
        }

        /// <summary>
        /// 部屋列作成
        /// </summary>
        void CreateRoomCol()
        {
            // Appends one column per displayed room after the existing columns. Each column is set
            // up as a selection field and named with its room id, which is how later code maps a
            // column back to its room.
            foreach (var dispRoom in _dispCallRoomList)
            {
                var col = gdBase.Cols.Add();
                gdBase.IxColumnInit(col, _EField.SI_CALL_MOBILE_SELECT.ToString(), false);
                col.Name = GetRoomColName(dispRoom.TouRoom.Room.ROOM_ID);

                // Header row 3 gets the building caption followed by the building number, and row
                // 4 gets the room number and room name separated by " / ".
                string tmp = MainDataList.HeaderCaptions["XX_TOU_NO"].Code1;
                gdBase.SetData(3, col.Index, (tmp + dispRoom.TouRoom.TOU_NO_CD));
                gdBase.SetData(4, col.Index, dispRoom.TouRoom.ROOM_NO_CD + " / " + dispRoom.TouRoom.Room.ROOM_NM);
            }
            // Row 4 is kept out of merging so each room keeps its label in its own cell.
            gdBase.Rows[4].AllowMerging = false;
        }

        /// <summary>
        /// フレックスグリッド にデータを設定
        /// </summary>
        /// <param name="sqlConn"></param>
        void _GridDataSetup(SQLite.SQLiteConnection sqlConn)
        {
            // One combo box, offering an empty entry and the selected label, is shared as the
            // editor of every room cell in every row.
            var comboBox = new ComboBox()
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Font = new Font(SSCommon.g_DefaultFont, 9f)
            };
            comboBox.Items.Add(string.Empty);
            comboBox.Items.Add(MethodCommon.ADDRESSCREATE_SELECTED);

            // Rows are added after whatever rows already exist, so callers that rebuild must first
            // cut the grid back to its fixed rows.
            foreach (var dispTerm in _dispTermList)
            {
                var row = gdBase.Rows.Add();
                row[(int)_EField.SI_CALL_MOBILE_TOU_NO_CD] = dispTerm.TouRoom.TOU_NO_CD;
                row[(int)_EField.SI_CALL_MOBILE_ROOM_NO_CD] = dispTerm.TouRoom.ROOM_NO_CD;
                row[(int)_EField.SI_CALL_MOBILE_TERM_NM] = dispTerm.Term.TERM_NM;
                row[(int)_EField.SI_CALL_MOBILE_TERM_NO_CD] = dispTerm.Term.TERM_NO_CD;

                // Built once per terminal. For each room it is asked whether this terminal may
                // call that room as a mobile room or as a phone room.
                var autoReg = new MethodCommon.AutomaticRegistration(sqlConn, dispTerm.Term.TERM_NO_CD);
                foreach (var dispRoom in _dispCallRoomList)
                {
                    // The column is found by name rather than by position, so the lookup does not
                    // depend on where CreateRoomCol placed it.
                    var colIndex = gdBase.Cols[GetRoomColName(dispRoom.TouRoom.Room.ROOM_ID)].Index;
                    var cellRange = gdBase.GetCellRange(row.Index, colIndex);
                    cellRange.StyleNew.Editor = comboBox;
                    // True when an old link exists for this terminal and room. It pre-fills only a
                    // cell the terminal can call.
                    bool onRegist = _oldMobileCallList.Any(x => x.TERM_ID == dispTerm.Term.TERM_ID && x.BOOK_ROOM_ID == dispRoom.TouRoom.Room.ROOM_ID);
                    // 編集可能対象外
                    if (!autoReg.CanCallMobileRoom(dispRoom.TouRoom.Room.ROOM_ID) && !autoReg.CanCallPhoneRoom(dispRoom.TouRoom.Room))
                    {
                        // A cell the terminal cannot call is greyed and never pre-filled, even
                        // when an old link to that room exists. DoSave keeps that link as it is.
                        cellRange.StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    }
                    // 登録済み
                    else if (onRegist)
                    {
                        gdBase.SetData(row.Index, colIndex, MethodCommon.ADDRESSCREATE_SELECTED);
                    }
                }
            }
        }


        /// <summary>
        /// Example: room id 42 gives "SI_CALL_MOBILE_SELECT_42".
        /// </summary>
        string GetRoomColName(long roomId)
        {
            return (_EField.SI_CALL_MOBILE_SELECT.ToString() + COL_NAME_SEPARATE_TEXT + roomId);
        }

        /// <summary>
        /// Tells DoSave whether an uneditable cell had a link before. The row's terminal number is
        /// matched against the displayed terminals, and the old links are then searched for that
        /// terminal and the column's room.
        /// </summary>
        private bool IsOldLinkCell(int rowIndex, int colIndex)
        {
            string termNo = SSCommon.TryParseString(gdBase.GetData(rowIndex, (int)_EField.SI_CALL_MOBILE_TERM_NO_CD));
            long roomId = GetColRoomId(colIndex);
            return _oldMobileCallList.Any(x => x.BOOK_ROOM_ID == roomId && _dispTermList.Any(y => y.Term.TERM_ID == x.TERM_ID && y.Term.TERM_NO_CD == termNo));
        }

        /// <summary>
        /// Reverses GetRoomColName, so "SI_CALL_MOBILE_SELECT_42" becomes 42. Only room columns
        /// have such names, so callers pass column indexes from Cols.Frozen + 1 on; any other name
        /// would not convert and would throw.
        /// </summary>
        long GetColRoomId(int colIndex)
        {
            return Convert.ToInt64(gdBase.Cols[colIndex].Name.Replace((_EField.SI_CALL_MOBILE_SELECT.ToString() + COL_NAME_SEPARATE_TEXT), ""));
        }

        #region 絞り込み

        /// <summary>
        /// 絞り込み
        /// </summary>
        void SelectPanelParamInit()
        {
            // Builds the single filter panel. Text box 0 takes a terminal number and text box 1 a
            // room number, and both start with a grey prompt built from the input message
            // template.
            var param_main = new IxgSelectPanelPartsMobileCall();
            var txt_node = param_main._textBoxList[0];
            txt_node.KeyName = "BI_NODE_NO";
            txt_node.Text = SSConstLanguage.LanguageData.DtlCmnTxtInputmsg.Replace("[ReplaceString]", SSConstLanguage.LanguageData.DtlCommonLblTermNo);
            txt_node.ForeColor = SSConst.m_ColorThin;
            var txt_roomNo = param_main._textBoxList[1];
            txt_roomNo.KeyName = nameof(_EField.SI_CALL_MOBILE_ROOM_NO_CD);
            txt_roomNo.Text = SSConstLanguage.LanguageData.DtlCmnTxtInputmsg.Replace("[ReplaceString]", MainDataList.HeaderCaptions["XX_ROOM_NO"].Code1);
            txt_roomNo.ForeColor = SSConst.m_ColorThin;

            // Every panel button goes to FilterOnButtonClick with its own index.
            param_main.ButtonClick += FilterOnButtonClick;

            SelectPanelPartsList = new List<IxgSelectPanelPartsBase> { param_main };
        }

        /// <summary>
        /// Button indexes 0 to 2 page back, page forward or jump for rows, and 3 to 5 do the same
        /// for columns. The enable methods use indexes 0, 1, 3 and 4 for these same buttons. A
        /// connection is opened for each click and always closed in the finally block.
        /// </summary>
        void FilterOnButtonClick(object sender, int index)
        {
            SQLite.SQLiteConnection sqlConn = null;

            var parent = (IxgSelectPanelPartsMobileCall)sender;
            string termNo = parent.TextBoxTextGet(0);
            // Combo box 0's value is passed on as the building id, which is compared with TOU_ID
            // as text.
            string kbnCode = parent.ComboBoxValueGet(0);
            string roomNo = parent.TextBoxTextGet(1);
            try
            {
                sqlConn = Sql.SQLCommon.ROpenDataBese();

                // 前へ
                if (index == 0)
                {
                    ChangeRow(sqlConn, SSCommon.SelectButton.Prev);
                }
                // 次へ
                else if (index == 1)
                {
                    ChangeRow(sqlConn, SSCommon.SelectButton.Next);
                }
                // 表示
                else if (index == 2)
                {
                    ChangeRow(sqlConn, SSCommon.SelectButton.Disp, searchTermNo: termNo);
                }

                // 前へ
                else if (index == 3)
                {
                    ChangeCol(sqlConn, SSCommon.SelectButton.Prev);
                }
                // 次へ
                else if (index == 4)
                {
                    ChangeCol(sqlConn, SSCommon.SelectButton.Next);
                }
                // 表示
                else if (index == 5)
                {
                    ChangeCol(sqlConn, SSCommon.SelectButton.Disp, touId: kbnCode, roomNo: roomNo);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                Sql.SQLCommon.CloseDataBese(ref sqlConn);
            }
        }

        /// <summary>
        /// When the chosen action changed _dispTermList, the grid's filters are reset and all data
        /// rows are removed and refilled from the new list; the columns stay as they are. Nothing
        /// is rebuilt when the action returns false.
        /// </summary>
        void ChangeRow(SQLite.SQLiteConnection sqlConn, SSCommon.SelectButton kind, string searchTermNo = "")
        {
            bool isChange = false;
            var pForm = (SupportTool.Displays.Parent)ParentForm;

            switch (kind)
            {
                case SSCommon.SelectButton.Prev:
                case SSCommon.SelectButton.Next:
                    isChange = ChangeRowPrevNext(sqlConn, pForm, kind);
                    break;

                case SSCommon.SelectButton.Disp:
                    isChange = ChangeRowDisp(sqlConn, pForm, searchTermNo);
                    break;

                default:
                    // 定義外は何もしないので、isChangeはfalseのまま
                    break;
            }

            if (isChange)
            {
                pForm.CreateDispChangeMessage();
                gdBase.BeginUpdate();
                gdBase.ResetAllColFilter();
                gdBase.Rows.Count = gdBase.Rows.Fixed;      // 行が固定列以外を行削除
                _GridDataSetup(sqlConn);
                ChangeRowPrevNextButtonEnabled();
                gdBase.EndUpdate();
                pForm.EndDispChangeMessage();
            }
        }

        /// <summary>
        /// Returns false without moving if the parent form's save prompt is cancelled.
        /// </summary>
        bool ChangeRowPrevNext(SQLite.SQLiteConnection sqlConn, SupportTool.Displays.Parent pForm, SSCommon.SelectButton kind)
        {
            /// 編集データ保存
            if (pForm.IsFinishSave(sqlConn) == DialogResult.Cancel)
            {
                return false;
            }

            // 表示行数分 前へ/次へ
            int tmpCount = MainDataList.SupportData.iTerminal_Disp_interval;          // 表示行数
            // Going back clamps at 0, but going forward does not. Example with page size 10 and 25
            // terminals: start 0 moves to 10, then to 20, which shows terminals 20 to 24. Prev
            // from 20 goes to 10, and Prev from 5 goes to 0.
            if (kind == SSCommon.SelectButton.Prev)
            {
                _displayRowStartIndex = ((_displayRowStartIndex - tmpCount) < 0) ? 0 : _displayRowStartIndex - tmpCount;
            }
            else
            {
                _displayRowStartIndex += tmpCount;
            }

            // 表示データを入替え
            _dispTermList.Clear();
            // Copies at most one page from the new start. A start past the end leaves the page
            // empty.
            for (int i = _displayRowStartIndex; i < _allTermList.Count; i++)
            {
                _dispTermList.Add(_allTermList[i]);
                if (_dispTermList.Count == tmpCount)
                {
                    break;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true only when the page must be rebuilt. A terminal already in a visible grid
        /// row is selected and scrolled to the top, with no save prompt. Otherwise the terminal
        /// must exist in the database and be in _allTermList; one that exists but is not listed
        /// gives a different warning.
        /// </summary>
        bool ChangeRowDisp(SQLite.SQLiteConnection sqlConn, SupportTool.Displays.Parent pForm, string searchTermNo)
        {
            try
            {
                // 端末番号を探して表示
                for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
                {
                    // Rows hidden by a column filter are skipped, so a filtered-out terminal leads
                    // to a page jump instead.
                    if (searchTermNo == SSCommon.TryParseString(gdBase.GetData(i, _EField.SI_CALL_MOBILE_TERM_NO_CD.ToString())) && gdBase.Rows[i].Visible)
                    {
                        gdBase.Select(i, (int)_EField.SI_CALL_MOBILE_TERM_NM, true);
                        gdBase.TopRow = i;
                        return false;
                    }
                }

                // 端末番号未存在チェック
                var termInfo = M_TERM.SelectFetchByTermNo(sqlConn, searchTermNo).FirstOrDefault();
                if (termInfo is null)
                {
                    SSCommon.MessageWarning(MessageCommon.MsgComWarTermNotFound);
                    return false;
                }

                // 絞込みで非表示の端末番号はエラーとする
                int dataIndex = _allTermList.FindIndex(x => x.Term.TERM_NO_CD == searchTermNo);
                if (dataIndex >= 0)
                {
                    // 編集データ保存
                    if (pForm.IsFinishSave(sqlConn) == DialogResult.Cancel)
                    {
                        return false;
                    }

                    // 検索結果を先頭に持ってきた表示データにする
                    _displayRowStartIndex = dataIndex;
                    int tmpCount = MainDataList.SupportData.iTerminal_Disp_interval;      // 表示行数
                    _dispTermList.Clear();
                    for (int i = dataIndex; i < _allTermList.Count; i++)
                    {
                        _dispTermList.Add(_allTermList[i]);
                        if (_dispTermList.Count == tmpCount)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    SSCommon.MessageWarning(MessageCommon.MsgComWarTermNotPermit);
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return true;
        }

        /// <summary>
        /// Prev is enabled once past the first terminal. Next is enabled while start plus page size
        /// is at most the last index. With page size 10 and 11 terminals, start 0 gives 10 ≤ 10, so
        /// Next is on; with 10 terminals, 10 &gt; 9 turns it off.
        /// </summary>
        void ChangeRowPrevNextButtonEnabled()
        {
            var parent = this.SelectPanelPartsList[(int)_ESelectPanel.MAIN];
            var prevButton = parent._buttonList[0];
            var nextButton = parent._buttonList[1];
            int tmpCount = MainDataList.SupportData.iTerminal_Disp_interval;  // 表示行数

            prevButton.Enabled = (_displayRowStartIndex > 0);
            nextButton.Enabled = !((_displayRowStartIndex + tmpCount) > (_allTermList.Count - 1));
        }

        /// <summary>
        /// Works like ChangeRow, but the room columns are also removed and recreated from
        /// _dispCallRoomList before the rows are refilled, because each row's cells depend on the
        /// columns.
        /// </summary>
        void ChangeCol(SQLite.SQLiteConnection sqlConn, SSCommon.SelectButton kind, string touId = "", string roomNo = "")
        {
            bool isChange = false;
            var pForm = (SupportTool.Displays.Parent)ParentForm;

            switch (kind)
            {
                case SSCommon.SelectButton.Prev:
                case SSCommon.SelectButton.Next:
                    isChange = ChangeColPrevNext(sqlConn, pForm, kind);
                    break;

                case SSCommon.SelectButton.Disp:
                    isChange = ChangeColDisp(sqlConn, pForm, touId, roomNo);
                    break;

                default:
                    // 定義外は何もしないので、isChangeはfalseのまま
                    break;
            }

            if (isChange)
            {
                pForm.CreateDispChangeMessage();
                gdBase.BeginUpdate();
                gdBase.ResetAllColFilter();
                gdBase.Rows.Count = gdBase.Rows.Fixed;      // 行が固定列以外を行削除
                // Everything from Cols.Frozen + 1 on is a room column, the same boundary that
                // DoSave and ChangeColDisp use.
                gdBase.Cols.Count = gdBase.Cols.Frozen + 1; // 列が固定列以外を列削除(表録先を削除)
                // 列内容生成
                CreateRoomCol();
                _GridDataSetup(sqlConn);
                ChangeColPrevNextButtonEnabled();
                gdBase.EndUpdate();
                pForm.EndDispChangeMessage();
            }
        }

        /// <summary>
        /// Same paging as ChangeRowPrevNext, over _allCallRoomList with the column page size.
        /// </summary>
        bool ChangeColPrevNext(SQLite.SQLiteConnection sqlConn, SupportTool.Displays.Parent pForm, SSCommon.SelectButton kind)
        {
            // 編集データ保存
            if (pForm.IsFinishSave(sqlConn) == DialogResult.Cancel)
            {
                return false;
            }

            // 表示行数分 前へ/次へ
            int tmpCount = MainDataList.SupportData.iCols_interval_Mobile_Call;  // 表示列数
            if (kind == SSCommon.SelectButton.Prev)
            {
                _displayColStartIndex = ((_displayColStartIndex - tmpCount) < 0) ? 0 : _displayColStartIndex - tmpCount;
            }
            else
            {
                _displayColStartIndex += tmpCount;
            }

            // 表示データを入替え
            _dispCallRoomList.Clear();
            for (int i = _displayColStartIndex; i < _allCallRoomList.Count; i++)
            {
                _dispCallRoomList.Add(_allCallRoomList[i]);
                if (_dispCallRoomList.Count == tmpCount)
                {
                    break;
                }
            }

            return true;
        }

        /// <summary>
        /// Same pattern as ChangeRowDisp, applied to rooms. A room on the current page is found by
        /// building id and room number, and its column is selected in the grid's current row
        /// without a rebuild. Otherwise the room must exist in SystemDataList.RoomList and be among
        /// the callable rooms before the page jumps to it.
        /// </summary>
        bool ChangeColDisp(SQLite.SQLiteConnection sqlConn, SupportTool.Displays.Parent pForm, string touId, string roomNo)
        {
            try
            {
                // 部屋を探して表示
                var callRoomInfo = _dispCallRoomList.Find(x => x.TouRoom.Room.TOU_ID.ToString() == touId && x.TouRoom.Room.ROOM_NO_CD == roomNo);
                if (callRoomInfo is not null)
                {
                    for (int i = gdBase.Cols.Frozen + 1; i < gdBase.Cols.Count; i++)
                    {
                        if (callRoomInfo.TouRoom.Room.ROOM_ID == GetColRoomId(i))
                        {
                            int rowIndex = gdBase.Rows.Selected.Grid.Row;
                            gdBase.Select(rowIndex, i, true);
                            return false;
                        }
                    }
                }

                // 部屋未存在チェック
                var roomInfo = SystemDataList.RoomList.Any(x => x.TOU_ID.ToString() == touId && x.ROOM_NO_CD == roomNo);
                if (!roomInfo)
                {
                    SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get("MSG_COM_WAR_ROOM_NOT_FOUND"));
                    return false;
                }

                // 絞込みで非表示の部屋番号はエラーとする
                int dataIndex = _allCallRoomList.FindIndex(x => x.TouRoom.Room.TOU_ID.ToString() == touId && x.TouRoom.Room.ROOM_NO_CD == roomNo);
                if (dataIndex >= 0)
                {
                    // 編集データ保存
                    if (pForm.IsFinishSave(sqlConn) == DialogResult.Cancel)
                    {
                        return false;
                    }

                    // 検索結果を先頭に持ってきた表示データにする
                    _displayColStartIndex = dataIndex;
                    int tmpCount = MainDataList.SupportData.iCols_interval_Mobile_Call;  // 表示列数
                    _dispCallRoomList.Clear();
                    for (int i = dataIndex; i < _allCallRoomList.Count; i++)
                    {
                        _dispCallRoomList.Add(_allCallRoomList[i]);
                        if (_dispCallRoomList.Count == tmpCount)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    SSCommon.MessageWarning(SSConstLanguage.LanguageData.Get("MSG_COM_WAR_ROOM_NOT_EXISTS_MOBILE"));
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return true;
        }

        /// <summary>
        /// Same rule as ChangeRowPrevNextButtonEnabled, applied to the column buttons at panel
        /// indexes 3 and 4.
        /// </summary>
        void ChangeColPrevNextButtonEnabled()
        {
            var parent = this.SelectPanelPartsList[(int)_ESelectPanel.MAIN];
            var prevButton = parent._buttonList[3];
            var nextButton = parent._buttonList[4];
            int tmpCount = MainDataList.SupportData.iCols_interval_Mobile_Call;  // 表示列数

            prevButton.Enabled = (_displayColStartIndex > 0);
            nextButton.Enabled = !((_displayColStartIndex + tmpCount) > (_allCallRoomList.Count - 1));
        }

        #endregion

        /// <summary>
        /// 更新ボタン押下時
        /// </summary>
        /// <param name="sqlConn"></param>
        /// <param name="errMsg"></param>
        /// <returns>true->保存完了</returns>
        public override bool DoSave(SQLite.SQLiteConnection sqlConn, ref string errMsg)
        {
            // The database work runs inside Sql.SQLCommon.Transaction, with commit and rollback
            // done in the callback. Any exception is logged and rethrown, so the method either
            // returns true or throws.
            try
            {
                // Only old links whose terminal and room are both on screen are compared, so links
                // belonging to other row or column pages stay untouched by this save.
                Sql.SQLCommon.Transaction(sqlConn, (_, trans) =>
                {
                    // 既存データから操作画面に表示している端末の呼出機器登録情報を取得
                    var oldBeforeData = _oldMobileCallList.Where(x => _dispTermList.Any(y => y.Term.TERM_ID == x.TERM_ID) && _dispCallRoomList.Any(z => z.TouRoom.Room.ROOM_ID == x.BOOK_ROOM_ID));

                    // 新規データ作成(編集後のセル情報確認)
                    var newDatas = new List<T_MOBILE_CALL>();
                    // Every data row and every room column is visited. An editable cell yields a
                    // link when its text equals the selected label; an uneditable cell yields one
                    // only if IsOldLinkCell finds an existing link.
                    for (int r = gdBase.Rows.Fixed; r < gdBase.Rows.Count; r++)
                    {
                        for (int c = gdBase.Cols.Frozen + 1; c < gdBase.Cols.Count; c++)
                        {
                            // 登録可セル、かつ値が登録済みの文字列と一致する場合
                            // 登録不可セルは既存の登録情報をそのまま残す
                            if (gdBase.IsCellEditable(r, c) ? SSCommon.TryParseString(gdBase.GetData(r, c)).Equals(MethodCommon.ADDRESSCREATE_SELECTED) : IsOldLinkCell(r, c))
                            {
                                // The terminal is found by the number shown in the row, and the
                                // room id comes from the column name.
                                string termNo = gdBase.GetData(r, (int)_EField.SI_CALL_MOBILE_TERM_NO_CD).ToString();
                                var term = _dispTermList.Find(x => x.Term.TERM_NO_CD == termNo);

                                var newData = new T_MOBILE_CALL
                                {
                                    TERM_ID = term.Term.TERM_ID,
                                    BOOK_ROOM_ID = GetColRoomId(c),
                                };
                                newDatas.Add(newData);
                            }
                        }
                    }

                    // DBに登録
                    try
                    {
                        // delTermIdList collects the terminal ids of removed links. parentData is
                        // reused for each such terminal below.
                        var delTermIdList = new List<long>();
                        TerminalDataList parentData = null;

                        // 削除のみの情報を先に削除する(登録時の表示、通知情報に影響しないように)
                        NorveviaDbEntityLight.OldNewUpdate(sqlConn, oldBeforeData, newDatas,
                            (__, mobileCall) =>
                            {
                                // For each link record handed to this callback, its relations are
                                // deleted and its terminal id is noted. A terminal that lost
                                // several links is noted several times.
                                mobileCall.RelationDelete(sqlConn);
                                delTermIdList.Add(mobileCall.TERM_ID);
                            });

                        if (delTermIdList.Any())
                        {
                            // All terminals and all links are fetched after the update, so the
                            // relation cleanup sees the links as saved.
                            var masterAll = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn);

                            // The filter runs over the terminal master, so each affected terminal
                            // is handled once even if its id was noted several times. Only kinds
                            // for which IsMobileCallRelationDelete holds are handled.
                            var delTermList = masterAll.Where(x => delTermIdList.IndexOf(x.TERM_ID) >= 0 && IsMobileCallRelationDelete((IxgConsts.EDeviceKbn)x.TERM_KBN));

                            var relMobileCall = NorveviaDbEntityLight.SelectFetchToNewInstances<T_MOBILE_CALL>(sqlConn);
                            foreach (var mst in delTermList)
                            {
                                // 端末が携帯表示スケジュール通知対象であれば、アイドル中画像の不要情報を削除する
                                if (CanScheduledTransferToDisplay(EnumToTypeName((IxgConsts.EDeviceKbn)mst.TERM_KBN)))
                                {
                                    SSCommon.DeleteMobileScheduleDataTransfer(sqlConn, mst.TERM_NO_CD);
                                }
                                // 端末の情報を初期表示
                                SSCommon.SettingDataInit(ref parentData);
                                // parentData is reset and then reloaded from the database for this
                                // terminal before the relation update uses it.
                                SSCommon.IsDBDataAllRead(sqlConn, mst.TERM_NO_CD, ref parentData);

                                // 関連DBを更新
                                List<string> warnMsg = new();
                                // Updates data related to this terminal, using the terminal master
                                // and link lists fetched after the update.
                                Ixg.Models.IxgMultipleRelationDbDataChange.RelationDelete(sqlConn, mst.TERM_NO_CD, parentData, ref warnMsg, masterAll, relMobileCall, true);
                            }
                        }

                        // Commit comes only after every cleanup step. Any exception rolls back and
                        // is rethrown to the outer handler.
                        trans.Commit();
                    }
                    catch
                    {
                        trans.Rollback();
                        throw;
                    }
                    return;
                });
                // Reloaded so that later saves and IsOldLinkCell compare against what is now
                // stored.
                _oldMobileCallList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_MOBILE_CALL>(sqlConn);

                // Clears the grid's edit state once the save has finished.
                this.gdBase.CellsEditClear();
            }
            catch (Exception ex)
            {
                DravoDex.Net.Application.AppCommon.Logger.Error(ex, ex.Message);
                throw;
            }
            return true;
        }


        #region 破棄メソッド

        /// <summary> 使用中のリソースをすべてクリーンアップします。</summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components only on explicit disposal, then lets the base class
            // dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード

        IContainer components;
        /// <summary>
        /// The only grid. InitializeComponent gives it five fixed rows, and the room header text
        /// goes into rows 3 and 4.
        /// </summary>
        public IxgC1FlexGrid gdBase;

        /// <summary> デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        ///  コード エディタで変更しないでください。</summary>
        void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ListMobileCall));
            this.gdBase = new IxgC1FlexGrid();
            ((ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            // 
            // gdBase
            // 
            this.gdBase.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;   // 列/行のドラッグを禁止
            this.gdBase.AllowEditFlagUpdate = true;
            this.gdBase.AllowFiltering = true;
            this.gdBase.AllowMerging = AllowMergingEnum.Custom;
            this.gdBase.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;  // ソートを禁止(C1.Win.C1FlexGrid.SortSettingで部分的に設定する場合がある)
            this.gdBase.AutoClipboard = true;
            this.gdBase.ClipboardCopyWithHide = false;
            this.gdBase.ClipboardCopyWithZeroWidth = true;
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:Alice" +
    "Blue;\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4" +
    "{Style:\"BackColor:AliceBlue;\";}\t";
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
            this.gdBase.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;  // 垂直方向スクロールバーのみ表示
            this.gdBase.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.DelayedScroll;
            this.gdBase.Size = new System.Drawing.Size(300, 300);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 4;
            // 
            // ListMobileCall
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Controls.Add(this.gdBase);
            this.Name = "ListMobileCall";
            this.Text = "ListElectricKeySetting";
            ((ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// 表示用クラス
        /// </summary>
        class ListItem : ListItemBase
        {
            /// <summary> 端末情報 </summary>
            public M_TERM Term { get; }
            /// <summary> 棟番号部屋番号情報 </summary>
            public TouRoomJoinInfo<M_TERM> TouRoom { get; }

            /// <summary>
            /// 端末情報
            /// </summary>
            /// <param name="term">端末情報</param>
            public ListItem(M_TERM term)
            {
                // TouRoom joins the terminal with its own room, which supplies the building and
                // room numbers used for sorting and display.
                TouRoom = new(term, term.ROOM_ID);
                Term = term;
            }

            /// <summary>
            /// 部屋情報
            /// </summary>
            /// <param name="room"></param>
            public ListItem(M_ROOM room)
            {
                // A room item has no terminal, so Term stays null and only TouRoom may be read for
                // a column item.
                TouRoom = new(null, room.ROOM_ID);
                Term = null;
            }
        }
    }
}
