/*
 * Extension methods for C1FlexGrid. One group marks cells as uneditable by painting their
 * background, and reads that colour back to decide whether a cell is enabled. Another group
 * inserts frozen leading columns and fills them by matching each row's BI_NODE_NO against a lookup
 * read from SQLite; it either truncates the grid at the first row with no node number or fills one
 * row on demand. IxColumnInit configures a column from the HeaderStyles, HeaderCaptions and
 * InputStyle entries for its key. The remaining helpers copy a selection and turn pasted text into
 * a cell value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using QuaviLin.Controls;
using static QuaviLin.IxgConsts;
using QuaviLin.Security;
using SupportTool.Ixg.Controls;
using static SupportTool.Ixg.ConfigFiles.SystemDataList;
using static SupportTool.Commons.SSCommon;
using static SupportTool.Commons.SSConst;
using static SupportTool.ConfigFiles.MainDataList;

namespace SupportTool.Controls {
  static public class IxC1FlexGridExtensions
  {
    public const int COL_NUM = 3;

    /// <summary>
    /// Disabling is expressed only as the m_ColorUnEditable background, which CellIsEnabled later
    /// reads back; passing valueDisplay false also hides the cell's content.
    /// </summary>
    static public void CellStyleDisable(CellStyle cellStyle, bool valueDisplay = true)
    {
      cellStyle.BackColor = m_ColorUnEditable;
      if (!valueDisplay) {
        cellStyle.Display = DisplayEnum.None;
      }
    }
    /// <summary>
    /// StyleNew gives this single cell its own style, so the colour change does not spread to the
    /// column or to other cells.
    /// </summary>
    static public CellStyle CellDisable(this C1FlexGrid grid, int rowIndex, int columnIndex, bool valueDisplay = true)
    {
      CellStyle cellStyle = grid.GetCellRange(rowIndex, columnIndex).StyleNew;
      CellStyleDisable(cellStyle, valueDisplay);
      return cellStyle;
    }

    static public CellStyle CellDisable(this C1FlexGrid grid, int rowIndex, string columnName, bool valueDisplay = true)
    {
      return CellDisable(grid, rowIndex, grid.Cols[columnName].Index, valueDisplay);
    }
    /// <summary>
    /// Enabled state comes purely from the displayed background colour: cells painted with the
    /// title colour (header and inserted columns) or the uneditable colour report false, and every
    /// other colour reports true.
    /// </summary>
    static public bool CellIsEnabled(this C1FlexGrid grid, int rowIndex, int colIndex)
    {
      var cellRange = grid.GetCellRange(rowIndex, colIndex);
      CellStyle cellStyle = cellRange.StyleDisplay;
      return !(cellStyle.BackColor == m_TitleGridColor || cellStyle.BackColor == m_ColorUnEditable);
    }

    #region 通話履歴専用
    /// <summary>
    /// Runs the shared initialisation, then hides the named columns by giving them zero width,
    /// leaving the term name visible; those columns are expected to exist in the grid.
    /// </summary>
    static public void IxgTouRoomTermNmColumnsInitAllRows(this C1FlexGrid grid, System.Data.SQLite.SQLiteConnection sqlConn)
    {
      grid._IxgTouRoomColumnsInit(sqlConn);

      grid.Cols["XX_TERM_KBN_NM"].Width = 0;
      grid.Cols["CONS_NUMBER"].Width = 0;
      grid.Cols["BI_NODE_NO"].Width = 0;
      grid.Cols["BI_DEVICE_NAME"].Width = 0;
      grid.Cols["BI_LOCATION"].Width = 0;
      grid.Cols["BI_DEVICE_TYPE"].Width = 0;
    }
    /// <summary>
    /// Same initialisation, but the term name is hidden and node number and device name take their
    /// widths from HeaderStyles.
    /// </summary>
    static public void IxgTouRoomTermKbnNmColumnsInitAllRows(this C1FlexGrid grid, System.Data.SQLite.SQLiteConnection sqlConn)
    {
      grid._IxgTouRoomColumnsInit(sqlConn);

      grid.Cols["XX_TERM_NM"].Width = 0; //端末名称の列は未表示
      grid.Cols["CONS_NUMBER"].Width = 0;
      grid.Cols["BI_NODE_NO"].Width = HeaderStyles["BI_NODE_NO"].Width;
      grid.Cols["BI_DEVICE_NAME"].Width = HeaderStyles["BI_DEVICE_NAME"].Width;
      grid.Cols["BI_LOCATION"].Width = 0;
      grid.Cols["BI_DEVICE_TYPE"].Width = 0;
    }

    /// <summary>
    /// Earlier inserted columns are removed first, so repeated calls do not stack extra columns.
    /// Each Insert(0) pushes the previous one right, so the final order is TOU, ROOM, TERM_NM,
    /// TERM_KBN_NM.
    /// </summary>
    static private void _IxgTouRoomColumnsInit(this C1FlexGrid grid, System.Data.SQLite.SQLiteConnection sqlConn)
    {
      try {
        grid._RemoveIxgCommCol();

        grid.BeginUpdate();

        var XX_TERM_KBN_NM = grid.Cols.Insert(0);//端末種別
        var XX_TERM_NM = grid.Cols.Insert(0);//端末名称
        var XX_ROOM_NO = grid.Cols.Insert(0);//居室番号
        var XX_TOU_NO = grid.Cols.Insert(0);//棟番号

        Column[] _cols = { XX_TOU_NO, XX_ROOM_NO, XX_TERM_NM, XX_TERM_KBN_NM };
        IxColumnInit(grid, XX_TOU_NO, "XX_TOU_NO", true);
        IxColumnInit(grid, XX_ROOM_NO, "XX_ROOM_NO", true);
        IxColumnInit(grid, XX_TERM_NM, "XX_TERM_NM", true);
        IxColumnInit(grid, XX_TERM_KBN_NM, "XX_TERM_KBN_NM", true);

        // Raising Frozen keeps the inserted columns pinned; _RemoveIxgCommCol lowers it by one per
        // removed column to balance this.
        grid.Cols.Frozen += _cols.Length;

        //TOU_NOとROOM_NOが取れるはずがないので、TermNodeNoからTermを覚えておいて、Dictで保持。
        //この階でこのノード№の端末を捜すと、データ取得に時間がかかるから、非効率過ぎる。
        var termTouRooms = TouRoomInfoGet(sqlConn).ToDictionary(
            k => (k.Term.TERM_NO_CD), v => v);

        // Data rows start after the fixed and frozen header rows.
        for (int i = grid.Rows.Fixed + grid.Rows.Frozen;
          i < grid.Rows.Count;
          i++)
        {
          //カンファレンスは該当無し
          var nodeNo = (string)grid.GetData(i, "BI_NODE_NO");
          // Everything from the first row without a node number to the end is dropped. For
          // example, with Count 10 and row 5 empty, RemoveRange(5, 5) deletes rows 5 to 9. The
          // finally block still calls EndUpdate.
          if (string.IsNullOrEmpty(nodeNo)) {
            //行削除処理抜けてた
            grid.Rows.RemoveRange(i, grid.Rows.Count - i);
            return;
          }
          // The indexer throws when a node number has no matching TERM_NO_CD, and ToDictionary
          // above throws on duplicate codes.
          var eTouRoom = termTouRooms[nodeNo];
          grid.SetData(i, XX_TOU_NO.Index, eTouRoom.Tou?.TOU_NO_CD);
          grid.SetData(i, XX_ROOM_NO.Index, eTouRoom.Room?.ROOM_NO_CD);
          grid.SetData(i, XX_TERM_NM.Index, eTouRoom.Term.TERM_NM);
          grid.SetData(i, XX_TERM_KBN_NM.Index, DeviceTypes[eTouRoom.Term.TERM_KBN.ToString()].TypeName);

          // Painting with the title colour makes CellIsEnabled report these cells as not editable.
          foreach (var col in _cols)
            grid.GetCellRange(i, col.Index).StyleNew.BackColor = m_TitleGridColor;
        }
      } finally {
        grid.EndUpdate();
      }
    }

    /// <summary>
    /// Room-oriented variant with three inserted columns; missing building, room or room-name
    /// values become empty strings instead of null.
    /// </summary>
    static public void IxgTouRoomRoomNmSingleColumnsInit(this C1FlexGrid grid, System.Data.SQLite.SQLiteConnection sqlConn)
    {
      try {
        grid._RemoveIxgCommCol();

        grid.BeginUpdate();

        var XX_ROOM_NM = grid.Cols.Insert(0);//居室名称
        var XX_ROOM_NO = grid.Cols.Insert(0);//居室番号
        var XX_TOU_NO = grid.Cols.Insert(0);//棟番号

        Column[] _cols = { XX_TOU_NO, XX_ROOM_NO, XX_ROOM_NM };
        IxColumnInit(grid, XX_TOU_NO, "XX_TOU_NO", true);
        IxColumnInit(grid, XX_ROOM_NO, "XX_ROOM_NO", true);
        IxColumnInit(grid, XX_ROOM_NM, "XX_ROOM_NM", true);

        grid.Cols.Frozen += _cols.Length;

        //TOU_NOとROOM_NOが取れるはずがないので、TermNodeNoからTermを覚えておいて、Dictで保持。
        //この階でこのノード№の端末を捜すと、データ取得に時間がかかるから、非効率過ぎる。
        var termTouRooms = TouRoomInfoGet(sqlConn).ToDictionary(
            k => (k.Term.TERM_NO_CD), v => v);

        for (int i = grid.Rows.Fixed + grid.Rows.Frozen;
          i < grid.Rows.Count;
          i++)
        {
          //カンファレンスは該当無し
          var nodeNo = (string)grid.GetData(i, "BI_NODE_NO");
          if (string.IsNullOrEmpty(nodeNo)) {
            //行削除処理抜けてた
            grid.Rows.RemoveRange(i, grid.Rows.Count - i);
            return;
          }
          var eTouRoom = termTouRooms[nodeNo];
          grid.SetData(i, XX_TOU_NO.Index, eTouRoom?.TOU_NO_CD ?? "");
          grid.SetData(i, XX_ROOM_NO.Index, eTouRoom?.ROOM_NO_CD ?? "");
          grid.SetData(i, XX_ROOM_NM.Index, eTouRoom?.Room?.ROOM_NM ?? "");

          foreach (var col in _cols)
            grid.GetCellRange(i, col.Index).StyleNew.BackColor = m_TitleGridColor;
        }
      } finally {
        grid.EndUpdate();
      }
    }
    /// <summary>
    /// Fills a single row from a caller-supplied record, then hides the same columns as the
    /// all-rows term-name variant.
    /// </summary>
    static public void IxgTouRoomTermNmColumnsInit(this C1FlexGrid grid, int rowIndex, TermTouRoom termTouRoom)
    {
      grid._IxgTouRoomColumnsInit(rowIndex, termTouRoom);

      grid.Cols["XX_TERM_KBN_NM"].Width = 0;
      grid.Cols["CONS_NUMBER"].Width = 0;
      grid.Cols["BI_NODE_NO"].Width = 0;
      grid.Cols["BI_DEVICE_NAME"].Width = 0;
      grid.Cols["BI_LOCATION"].Width = 0;
      grid.Cols["BI_DEVICE_TYPE"].Width = 0;
    }

    /// <summary>
    /// The columns are inserted only when XX_TOU_NO is absent and are otherwise looked up by name,
    /// so this can be called once per row without duplicating them. A null record or null Term
    /// yields empty strings.
    /// </summary>
    static private void _IxgTouRoomColumnsInit(this C1FlexGrid grid, int rowIndex, TermTouRoom termTouRoom)
    {
      Column XX_TERM_KBN_NM, XX_TERM_NM, XX_ROOM_NO, XX_TOU_NO;
      Column[] _cols;
      if (!grid.Cols.Contains("XX_TOU_NO")) {
        XX_TERM_KBN_NM = grid.Cols.Insert(0);//端末種別
        XX_TERM_NM = grid.Cols.Insert(0);//端末名称
        XX_ROOM_NO = grid.Cols.Insert(0);//居室番号
        XX_TOU_NO = grid.Cols.Insert(0);//棟番号

        _cols = new Column[] { XX_TOU_NO, XX_ROOM_NO, XX_TERM_NM, XX_TERM_KBN_NM };
        IxColumnInit(grid, XX_TOU_NO, "XX_TOU_NO", true);
        IxColumnInit(grid, XX_ROOM_NO, "XX_ROOM_NO", true);
        IxColumnInit(grid, XX_TERM_NM, "XX_TERM_NM", true);
        IxColumnInit(grid, XX_TERM_KBN_NM, "XX_TERM_KBN_NM", true);

        grid.Cols.Frozen += _cols.Length;
      } else {
        XX_TERM_KBN_NM = grid.Cols["XX_TERM_KBN_NM"];
        XX_TERM_NM = grid.Cols["XX_TERM_NM"];
        XX_ROOM_NO = grid.Cols["XX_ROOM_NO"];
        XX_TOU_NO = grid.Cols["XX_TOU_NO"];

        _cols = new Column[] { XX_TOU_NO, XX_ROOM_NO, XX_TERM_NM, XX_TERM_KBN_NM };
      }

      var nodeNo = (string)grid.GetData(rowIndex, "BI_NODE_NO");
      grid.SetData(rowIndex, XX_TOU_NO.Index, termTouRoom?.TOU_NO_CD ?? "");
      grid.SetData(rowIndex, XX_ROOM_NO.Index, termTouRoom?.ROOM_NO_CD ?? "");
      grid.SetData(rowIndex, XX_TERM_NM.Index, termTouRoom?.Term?.TERM_NM ?? "");
      grid.SetData(rowIndex, XX_TERM_KBN_NM.Index, termTouRoom?.Term!=null ? DeviceTypes[termTouRoom.Term.TERM_KBN.ToString()].TypeName : "");

      foreach (var col in _cols)
        grid.GetCellRange(rowIndex, col.Index).StyleNew.BackColor = m_TitleGridColor;
    }

    /// <summary>
    /// Each of the five names is removed only if present, and Frozen drops by one per removal to
    /// undo the increments made on insertion.
    /// </summary>
    static private void _RemoveIxgCommCol(this C1FlexGrid grid)
    {
      try {
        grid.BeginUpdate();

        foreach (var key in new string[] {
          "XX_TOU_NO",
          "XX_ROOM_NO",
          "XX_TERM_NM",
          "XX_TERM_KBN_NM",
          "XX_ROOM_NM"
        }.Where(x => grid.Cols.Contains(x)))
        {
          grid.Cols.Remove(key);
          grid.Cols.Frozen--;
        }
      } finally {
        grid.EndUpdate();
      }
    }
    #endregion

    #region Extensibleな、リストで使われる列定義
    /// <summary>
    /// Extensibleな、リストで使われる列定義。
    /// 大変読みにくいところがあるが、共通化の為仕方がない。
    /// </summary>
    static public void IxColumnInit(this C1FlexGrid grid, Column col, string keyName, bool fixedColumn = true)
    {
      // keyName must have an entry in all three lookups; the captions, width, visibility and input
      // type all come from them.
      var style = HeaderStyles[keyName];
      var caption = HeaderCaptions[keyName];
      var inputStyle = InputStyle[keyName];

      // Setting Name is what lets later Cols[name] and GetData(row, name) calls find this column.
      col.Name = keyName;
      col.AllowMerging = true;
      col.Width = style.Width;
      col.Visible = style.Visible;
      col.AllowSorting = true;
      col.AllowFiltering = AllowFiltering.Default;
      col.AllowEditing = style.Edit;

      //入力形態毎に違う項目一括指定項目 DynamicListと合わせる
      switch (inputStyle.DataType) {
        case "Numeric":
          col.TextAlign = TextAlignEnum.RightCenter;
          break;
        case "Decimal":
          col.TextAlign = TextAlignEnum.RightCenter;
          col.DataType = typeof(float);
          break;
        case "Int":
          col.TextAlign = TextAlignEnum.RightCenter;
          col.DataType = typeof(int);
          break;
        default:
          //文字とか
          col.TextAlign = TextAlignEnum.LeftCenter;
          col.DataType = typeof(string);
          break;
      }
      // This switch runs after the data-type switch, so the control kind wins. For example, a
      // CHECKBOX column whose input type is Int ends up Boolean. BUTTON also disables editing
      // regardless of style.Edit.
      switch (style.SetControl) {
        case "CHECKBOX":
          col.DataType = typeof(Boolean);
          col.ImageAlign = ImageAlignEnum.CenterCenter;
          break;
        case "BUTTON":
          col.AllowEditing = false;
          col.AllowSorting = false;
          col.AllowFiltering = AllowFiltering.None;
          col.Editor = new GridButton();
          break;
        case "COMBOBOX":
          col.TextAlign = TextAlignEnum.LeftCenter;
          break;
        case "DATE":
          //SelectionList使えそうに無い
          col.Editor = new IxgC1DateEdit();
          col.DataType = typeof(DateTime);
          col.Format = g_CultureInfo.DateTimeFormat.ShortDatePattern;
          break;
        case "RADIOBUTTON":
          col.DataType = typeof(Boolean);
          col.ImageAlign = ImageAlignEnum.CenterCenter;
          col.UserData = new ColumnUserDataRadioButton();
          break;
      }

      //固定列か、入力用の列かで色分け
      if (fixedColumn)
      {
        //固定列の書式も移動させましょう
        col.StyleSetFixed();
      }
      else
      {
        col.StyleNew.BackColor = m_ColorEditable;
      }
      //ヘッダの設定
      string[] _header = { caption.Code1, caption.Code2, caption.Code3, caption.Code4, caption.Code5 };
      for (int j = 0; j < grid.Rows.Fixed + grid.Rows.Frozen; j++) {
        grid.SetData(j, col.Index, _header[j]);
        //グリッド背景色白が気持ち悪いので、すべて固定列色に変えました。
        grid.GetCellRange(j, col.Index).StyleNew.BackColor = m_TitleGridColor;
      }

      //必須項目の見た目を変える。
      if (inputStyle.InputRequired)
        RequiredChangeColor(keyName, keyName, grid);
    }

    /// <summary>
    /// Walks the fixed rows from the bottom up and recolours each cell while its display text
    /// matches the first non-empty caption found. It stops at the first different text, so only the
    /// bottom run of identical (merged) captions changes. For example, with captions Group, A, A
    /// from top to bottom, the two A cells are coloured and Group is not.
    /// </summary>
    static public void ColHeaderRequireStyleSet(this C1FlexGrid grid, int colIndex, bool require)
    {
      string pre = String.Empty;
      for (int i = grid.Rows.Fixed - 1; i >= 0; i--)
      {
        string curr = grid.GetDataDisplay(i, colIndex);
        if (pre == String.Empty)
          pre = curr;

        if (pre != curr)
          return;

        grid.GetCellRange(i, colIndex).StyleNew.ForeColor = require ? m_Required : m_ColorDefault;
      }
    }

    #endregion


    #region Ctrl+Cでコピー出来るようにしてある
    /// <summary>
    /// A copy failure is logged and reported in a message box, not rethrown.
    /// </summary>
    public static void CellRangeCopy(this NorveviaC1FlexGridBase grid)
    {
      var my = grid as NorveviaC1FlexGridBase;
      try {
        my.DataCopyToClipboard();
      } catch (Exception ex) {
        DravoDex.Net.Application.AppCommon.Logger.Error(ex);
        MessageError(Commons.SSConstLanguage.LanguageData.Get("MSG_COM_ERR_COPY"));
      }
    }
    #endregion

    #region 【セル】Ctrl+V
    /// <summary>
    /// Returns true with a value ready to store when the pasted text is acceptable for the cell: a
    /// matching combo item, a DataMap key, a Boolean, or the raw string. Otherwise it returns false
    /// with null.
    /// </summary>
    public static bool CellPasteValueGet(this C1FlexGrid grid, out Object newValue, int rowIndex, int colIndex, string value, Commons.ErrChkCommon errChk, ICollection<string> CopyTergetCellKeyNames)
    {
      var col = grid.Cols[colIndex];
      var cellRange = grid.GetCellRange(rowIndex, colIndex);
      CellStyle cellStyle = cellRange.StyleDisplay;

      if (col.Editor is System.Windows.Forms.ComboBox || cellStyle.Editor is System.Windows.Forms.ComboBox) {
        // The column editor wins over the cell editor when both are combo boxes.
        foreach (var item in ((col.Editor as System.Windows.Forms.ComboBox) ?? (cellStyle.Editor as System.Windows.Forms.ComboBox)).Items) {
          if (TryParseString(item).Equals(value)) {
            newValue = item;
            return true;
          }
        }
      }
      else {
        System.Collections.IDictionary DataMap;
        // A non-empty column DataMap takes precedence over the cell style's map.
        if (col.DataMap?.Count > 0)
          DataMap = col.DataMap;
        else if (cellStyle.DataMap?.Count > 0)
          DataMap = cellStyle.DataMap;
        else
          DataMap = null;

        if (DataMap != null) {
          // For listed columns the text is matched against the keys' ToString, because the copy
          // carried raw keys. Other columns match the displayed map values and return the key.
          // With map {1:"On"}, pasting "1" into a listed column or "On" into an unlisted one both
          // yield key 1.
          if (CopyTergetCellKeyNames.Contains(col.Name)) {
            var _newValue2 = DataMap.Keys.Cast<object>().FirstOrDefault(x => x.ToString() == value);
            if (_newValue2 != null) {
              newValue = _newValue2;
              return true;
            }
          }
          else {
            foreach (var key in DataMap.Keys) {
              if (TryParseString(DataMap[key]) == value) {
                newValue = key;
                return true;
              }
            }
          }
        }
        else if (col.StyleDisplay.DataType == typeof(bool) || cellStyle.DataType == typeof(bool)) {
          // Only the exact, case-sensitive strings True and False are accepted for Boolean cells.
          if (value == "True" || value == "False") {
            newValue = TryParseBoolean(value);
            return true;
          }
        }
        else if (!(cellStyle.Editor is IxgC1DateEdit eye) || !DateTime.TryParse(value, out var eParse) ||
                 eye.IsInRange(eParse)) {
          // Text is accepted when the column has no InputStyle entry, passes IsStringFormat, or is
          // empty, which allows clearing a cell.
          if (!InputStyle.ContainsKey(col.Name) ||
              errChk.IsStringFormat(col.Name, value) || string.IsNullOrEmpty(value)) {
            newValue = value;
            return true;
          }
        }
      }

      newValue = null;
      return false;
    }
    #endregion
  }
}
