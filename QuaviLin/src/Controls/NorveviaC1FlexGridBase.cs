/*
 * Extends the C1FlexGrid with Excel-style Ctrl+arrow jumps, push-button and radio-button cells
 * drawn by the grid itself, filtered clipboard copy and paste, a forward text search and an
 * integer sort for chosen columns. The mouse handlers share _mouseDownRow and _mouseDownCol. Mouse
 * down stores the pressed button cell, mouse up compares against it to raise ButtonCellClick, and
 * mouse leave clears it. The draw routines read the same pair to choose the pressed look. The
 * CellIsEditable hook decides whether cells look enabled and whether a click fires. The copy and
 * paste helpers share one row filter and one column filter, so both skip the same cells.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;

namespace QuaviLin.Controls
{
 public class NorveviaC1FlexGridBase : C1FlexGrid
 {
  #region Public Properties

  [Category("IXG")]
  [Description("有効にすると、Control+矢印キーでMicrosoft Excelのように移動します")]
  public bool ExcelLikeCursorJump { get; set; } = true;

  #endregion

  /// <summary>
  /// Row and column of the button cell where the left button went down, or -1 when no press is
  /// pending.
  /// </summary>
  private int _mouseDownRow = -1;
  private int _mouseDownCol = -1;

  #region NullEmptyString;による検索対策

  public NorveviaC1FlexGridBase()
  {
   // Owner drawing is needed because button and radio cells are painted by _OnOwnerDrawCell rather
   // than by the grid.
   AllowFiltering = true;
   NullEmptyString = ";";
   AllowSorting = AllowSortingEnum.SingleColumn;
   AfterSort += _OnAfterSort;
   DrawMode = DrawModeEnum.OwnerDraw; //これな非セルエディタのセルを成功に表示できる・・・が、パフォーマンス劣化
   OwnerDrawCell += _OnOwnerDrawCell;
   KeyDown += OnKeyDown;
  }

  /// <summary>
  /// Both overloads skip columns whose displayed width is zero, so columns collapsed to width 0
  /// stay collapsed when auto-sizing runs.
  /// </summary>
  public override void AutoSizeCol(int col)
  {
   if(_IsAutoSizeColTarget(col)){
    base.AutoSizeCol(col);
   }
  }

  public override void AutoSizeCol(int col, int extraSpace)
  {
   if(_IsAutoSizeColTarget(col)){
    base.AutoSizeCol(col, extraSpace);
   }
  }

  private bool _IsAutoSizeColTarget(int col)
  {
   return 0 < Cols[col].WidthDisplay;
  }

  /// <summary>
  /// Scrolls so the current row sits at the top of the view after a sort. Any exception is logged
  /// and not rethrown.
  /// </summary>
  private void _OnAfterSort(Object sender, SortColEventArgs e)
  {
   try{
    TopRow = Row;
    e.Handled = true;
   }catch(Exception ex){
    AppCommon.Logger.Error(ex);
   }
  }

  //DrawMode = DrawModeEnum.OwnerDrawの場合に呼ばれるイベントハンドラ
  //DrawMode = DrawModeEnum.OwnerDrawではRow=-1等となるので使い勝手は悪い？
  private void _OnOwnerDrawCell(object sender, OwnerDrawCellEventArgs e)
  {
   // The editor's text takes priority when it is not blank; otherwise the cell's own text is used
   // as the caption.
   if(CellIsButtonColumn(e.Row, e.Col)){
    //GridButtonはテキスト表示部分に他の値が入り得る
    _CellDrawPushButton(e.Row, e.Col, e.Graphics, e.Bounds, string.IsNullOrWhiteSpace(e.Style?.Editor?.Text) ? e.Text : e.Style?.Editor?.Text);
    e.Handled = true;

    return;
   }
   if(CellIsRadioButtonColumn(e.Row, e.Col)){
    _CellDrawRadioButton(e.Row, e.Col, e.Graphics, e.Bounds);
    e.Handled = true;

    return;
   }
  }

  /// <summary>
  /// The radio check runs before base.OnValidateEdit, so any e.Cancel it sets is already in place
  /// when the base handler runs.
  /// </summary>
  protected override void OnValidateEdit(ValidateEditEventArgs e)
  {
   if(Cols[e.Col].UserData is IColumnUserDataIsRadioButton){
    _RadioButtonColumnValidateEdit(e);
   }

   base.OnValidateEdit(e);
  }

  private void OnKeyDown(Object sender, KeyEventArgs e)
  {
   switch(e.KeyData){
   default:
    break;
   case Keys.Control | Keys.Up:
    if(ExcelLikeCursorJump){
     // Points hold the column in X and the row in Y. Each lambda pair gives the step to the next
     // shown cell and the bound that the step must not cross.
     _ExcelLikeNextValueJump(curPos => new Point(curPos.X, Rows.GetShowPrevious(curPos.Y)), curPos => (curPos.Y >= Rows.Fixed));
     e.Handled = true;
    }

    break;
   case Keys.Control | Keys.Down:
    if(ExcelLikeCursorJump){
     _ExcelLikeNextValueJump(curPos => new Point(curPos.X, Rows.GetShowNext(curPos.Y)), curPos => (curPos.Y < Rows.Count));
     e.Handled = true;
    }

    break;
   case Keys.Control | Keys.Left:
    if(ExcelLikeCursorJump){
     _ExcelLikeNextValueJump(curPos => new Point(Cols.GetShowPrevious(curPos.X), curPos.Y), curPos => (curPos.X >= Cols.Fixed));
     e.Handled = true;
    }

    break;
   case Keys.Control | Keys.Right:
    if(ExcelLikeCursorJump){
     _ExcelLikeNextValueJump(curPos => new Point(Cols.GetShowNext(curPos.X), curPos.Y), curPos => (curPos.X < Cols.Count));
     e.Handled = true;
    }

    break;
   }
  }

  /// <summary>
  /// Moves like Excel's Ctrl+arrow. In a filled run it stops on the run's last filled cell;
  /// otherwise it skips empty cells to the next filled one, or to the last in-range cell at the
  /// edge.
  /// </summary>
  private void _ExcelLikeNextValueJump(Func<Point, Point> nextPosFunc, Func<Point, bool> checkInRangeFunc)
  {
   var startPos = new Point(Col, Row);
   // Nothing happens when there is no valid current cell or the very first step already leaves the
   // grid.
   if((Row < 0) || (Rows.Count <= Row) || (Col < 0) || (Cols.Count <= Col) || (!checkInRangeFunc(nextPosFunc(startPos)))){
    return;
   }

   // Cells hidden by their style count as empty. In bool columns, an unchecked or unparsable value
   // also counts as empty.
   Func<Point, bool> isEmptyCell = point => {
    if(GetCellStyleDisplay(point.Y, point.X).Display == DisplayEnum.None){
     return true;
    }

    bool isEmpty = true;
    if(Cols[point.X].DataType == typeof(bool)){
     isEmpty = bool.TryParse(GetDataDisplay(point.Y, point.X), out var isChecked) ? !isChecked : true;
    }else{
     isEmpty = string.IsNullOrEmpty(GetDataDisplay(point.Y, point.X));
    }

    return isEmpty;
   };
   var nextPos = nextPosFunc(startPos);

   // Example moving down: rows 3, 4 and 5 are filled and row 6 is empty. Starting at row 3, the
   // loop walks to row 5 and stops there.
   if(!isEmptyCell(startPos) && !isEmptyCell(nextPos)){
    var endPos = startPos;
    while(checkInRangeFunc(nextPos) && !isEmptyCell(nextPos)){
     endPos = nextPos;
     nextPos = nextPosFunc(nextPos);
    }

    nextPos = endPos;
   }else{
    var lastPos = startPos;

    while(checkInRangeFunc(nextPos) && isEmptyCell(nextPos)){
     lastPos = nextPos;
     nextPos = nextPosFunc(nextPos);
    }

    if(!checkInRangeFunc(nextPos)){
     nextPos = lastPos;
    }
   }

   Select(nextPos.Y, nextPos.X);
  }
  #endregion

  #region Cell Embed Button

  //--★対象のカラムのCellEditorには、必ずGridButtonを指定すること★--

  /// <summary>
  /// ボタンをクリックしたときに呼び出されます。
  /// </summary>
  public event RowColEventHandler ButtonCellClick;

  /// <summary>
  /// The state priority is Disabled when the cell is not editable, then Pressed over Hot. Pressed
  /// only shows while the left button is still held on the same cell recorded by OnMouseDown.
  /// </summary>
  protected virtual void _CellDrawPushButton(int rowIndex, int colIndex, Graphics graph, Rectangle bounds, string text)
  {
   if(bounds.Width < 1 || bounds.Height < 1) return;

   PushButtonState cellState = PushButtonState.Normal;
   if(CellIsEditable(rowIndex, colIndex)){
    if(MouseRow == rowIndex && MouseCol == colIndex){
     cellState = PushButtonState.Hot;
    }

    if(Control.MouseButtons == MouseButtons.Left && rowIndex == _mouseDownRow && colIndex == _mouseDownCol){
     cellState = PushButtonState.Pressed;
    }
   }else{
    cellState = PushButtonState.Disabled;
   }

   // The cell's background is filled first so the grid's own text does not show around the rounded
   // button edges.
   using(var brush = new SolidBrush(GetCellStyleDisplay(rowIndex, colIndex).BackColor)){
    graph.FillRectangle(brush, bounds);
   }

   ButtonRenderer.DrawButton(
    graph,
    bounds,
    string.IsNullOrWhiteSpace(text) ? "..." : text,
    this.Font,
    false,
    cellState);
  }

  public bool CellIsButtonColumn(int rowIndex, int colIndex)
  {
   // Fixed and frozen rows never host buttons, so headers draw normally.
   if(rowIndex < Rows.Fixed + Rows.Frozen || colIndex < 0){
    return false;
   }
   if((Cols.Count < colIndex) || (Rows.Count < rowIndex)){
    return false; //Rows/Colsが無くても呼ばれる場合がある
   }

   return (Cols[colIndex].Editor is GridButton);
  }

  /// <summary>
  /// Invalidates only button and radio cells, so their hover and pressed looks repaint without
  /// redrawing other cells.
  /// </summary>
  private void _DrawCell(int rowIndex, int colIndex)
  {
   if(rowIndex >= Rows.Count){
    return;
   }

   if(!CellIsButtonColumn(rowIndex, colIndex) && !CellIsRadioButtonColumn(rowIndex, colIndex)) return;

   Invalidate(GetCellRect(rowIndex, colIndex));
  }

  protected override void OnMouseMove(MouseEventArgs e)
  {
   base.OnMouseMove(e);

   // The hit-test runs on every move so the hot state follows the pointer within and between
   // cells.
   var ht = HitTest(e.Location);
   _DrawCell(ht.Row, ht.Column);
  }

  protected override void OnMouseEnterCell(RowColEventArgs e)
  {
   base.OnMouseEnterCell(e);

   _DrawCell(e.Row, e.Col);
  }

  protected override void OnMouseLeaveCell(RowColEventArgs e)
  {
   base.OnMouseLeaveCell(e);

   // Clearing the pressed cell means that dragging out and back before release neither shows
   // Pressed nor raises ButtonCellClick.
   _mouseDownRow = _mouseDownCol = -1;

   _DrawCell(e.Row, e.Col);
  }

  protected override void OnMouseDown(MouseEventArgs e)
  {
   try{
    // Base handling runs inside BeginUpdate/EndUpdate so its intermediate changes are painted
    // once, when EndUpdate runs.
    BeginUpdate();

    base.OnMouseDown(e);

   }finally{
    EndUpdate();
   }

   // Only a left press on a button cell is recorded; other presses leave the pending state
   // unchanged.
   if(e.Button != MouseButtons.Left) return;

   var ht = HitTest(e.Location);
   if(!CellIsButtonColumn(ht.Row, ht.Column)){
    return;
   }

   _mouseDownRow = ht.Row;
   _mouseDownCol = ht.Column;
   _DrawCell(ht.Row, ht.Column);
  }

  protected override void OnMouseUp(MouseEventArgs e)
  {
   // Non-left buttons go straight to the base class and skip the column-width restore and click
   // detection.
   if(e.Button != MouseButtons.Left){
    base.OnMouseUp(e);
    return;
   }

   _OnMouseUp(e);
  }

  private void _OnMouseUp(MouseEventArgs e)
  {
   try{
    BeginUpdate();
    // Range covers LeftCol through RightCol, so every selected column is recorded.
    // Columns that are zero-width now are captured before base.OnMouseUp, which may widen them.
    var targetCols = Enumerable.Range(Selection.LeftCol, Selection.RightCol - Selection.LeftCol + 1).Where(x => !_IsAutoSizeColTarget(x)).ToArray();

    base.OnMouseUp(e); //base.OnMouseUpでOnDoubleCLickがコールされる

    foreach(var col in targetCols){ //OnMouseUpでColのサイズが勝手に変わるのでもとに戻す
     if(_IsAutoSizeColTarget(col)){
      Cols[col].Width = 0;
     }
    }
   }finally{
    EndUpdate();
   }

   var ht = HitTest(e.Location);
   if(!CellIsButtonColumn(ht.Row, ht.Column)){ //ボタン列のチェック
    return;
   }

   // A click is raised only when press and release hit the same editable button cell.
   if(ht.Row == _mouseDownRow && ht.Column == _mouseDownCol && CellIsEditable(ht.Row, ht.Column)){
    //押下時と同じセルで離した場合
    ButtonCellClick?.Invoke(this, new RowColEventArgs(ht.Row, ht.Column));
   }

   // The pressed state is reset after every left release on a button cell, whether or not a click
   // was raised.
   _mouseDownRow = _mouseDownCol = -1;
   _DrawCell(ht.Row, ht.Column);
  }
  #endregion

  #region Cell Embed RadioButton

  /// <summary>
  /// A column is a radio column when its UserData implements IColumnUserDataIsRadioButton;
  /// out-of-range indexes return false.
  /// </summary>
  public bool IsRadioButtonColumn(int colIndex)
  {
   if((colIndex < 0) || (Cols.Count <= colIndex)){
    return false; //Colsが無くても呼ばれる場合がある
   }

   return (Cols[colIndex].UserData is IColumnUserDataIsRadioButton);
  }

  public bool CellIsRadioButtonColumn(int rowIndex, int colIndex)
  {
   if((rowIndex < Rows.Fixed + Rows.Frozen) || (Rows.Count < rowIndex)){
    //Rows/Colsが無くても呼ばれる場合がある
    return false;
   }

   return (this.IsRadioButtonColumn(colIndex));
  }

  protected virtual void _CellDrawRadioButton(int rowIndex, int colIndex, Graphics graph, Rectangle bounds)
  {
   if(bounds.Width < 1 || bounds.Height < 1){
    return;
   }

   //描画対象の行が、チェックONならtrue
   bool isRadioChecked = (true == (this.GetData(rowIndex, colIndex) as Boolean?));

   RadioButtonState cellState = isRadioChecked ? RadioButtonState.CheckedNormal : RadioButtonState.UncheckedNormal;
   if(CellIsEditable(rowIndex, colIndex)){
    if(MouseRow == rowIndex && MouseCol == colIndex){
     cellState = isRadioChecked ? RadioButtonState.CheckedHot : RadioButtonState.UncheckedHot;
    }

    if(Control.MouseButtons == MouseButtons.Left && rowIndex == _mouseDownRow && colIndex == _mouseDownCol){
     cellState = isRadioChecked ? RadioButtonState.CheckedPressed : RadioButtonState.UncheckedPressed;
    }
   }else{
    cellState = isRadioChecked ? RadioButtonState.CheckedDisabled : RadioButtonState.UncheckedDisabled;
   }

   //セルの背景色ごとラインを塗りつぶす
   using(var brush = new SolidBrush(GetCellStyleDisplay(rowIndex, colIndex).BackColor)){
    graph.FillRectangle(brush, bounds);
   }

   //描画するRadioButtonのサイズを求める
   var size = RadioButtonRenderer.GetGlyphSize(graph, cellState);

   // セルの中央に描画する
   RadioButtonRenderer.DrawRadioButton(graph, new Point(bounds.Left + (bounds.Width - size.Width) / 2, bounds.Top + (bounds.Height - size.Height) / 2), cellState);
  }

  /// <summary>
  /// Throws for a non-radio column. With IsSafetyUncheckAll false it clears only the first checked
  /// row found, so it assumes at most one row is checked; with true it clears every checked row.
  /// </summary>
  public void _RadioButtonUncheckAll(int colIndex)
  {
   if(!IsRadioButtonColumn(colIndex)){
    throw new ArgumentOutOfRangeException("colIndex", "NOT RadioButton column.");
   }

   bool isSafetyUncheckAll = ((IColumnUserDataIsRadioButton)Cols[colIndex].UserData).IsSafetyUncheckAll;

   for(int i = Rows.Fixed + Rows.Frozen; i < Rows.Count; i++){
    if(true == (this.GetData(i, colIndex) as Boolean?)){
     this.SetData(i, colIndex, false);

     if(!isSafetyUncheckAll){
      break;
     }
    }
   }
  }

  private void _RadioButtonColumnValidateEdit(ValidateEditEventArgs e)
  {
   // When the edited cell's stored value is not true, every other checked row is cleared first, so
   // one checked row remains once this cell becomes checked.
   if(true != (this.GetData(e.Row, e.Col) as Boolean?)){
    _RadioButtonUncheckAll(e.Col);

    return;
   }

   for(int i = Rows.Fixed + Rows.Frozen; i < Rows.Count; i++){
    if(e.Row == i){
     //自分自身はチェックしない
     continue;
    }

    if(true == (this.GetData(i, e.Col) as Boolean?)){
     //チェック済み
     return;
    }
   }

   // Reached only when the edited cell is the only checked row. Cancelling keeps the column from
   // ending up with no checked row.
   e.Cancel = true;
  }

  #endregion

  #region Cell EDIT에 가능함

  /// <summary>
  /// Extension point returning true for every cell. The other overloads route here, and a false
  /// result disables drawing states and ButtonCellClick.
  /// </summary>
  public virtual bool CellIsEditable(C1.Win.C1FlexGrid.Column col, CellRange cellRange)
  {
   return true;
  }

  public bool CellIsEditable(int rowIndex, C1.Win.C1FlexGrid.Column col)
  {
   return CellIsEditable(col, GetCellRange(rowIndex, col.Index));
  }

  public bool CellIsEditable(int rowIndex, int colIndex)
  {
   return CellIsEditable(rowIndex, Cols[colIndex]);
  }

  #endregion

  #region コピー＆ペーストの挙動の変更

  public readonly static char CLIP_COL_SEPARATOR = '\t';
  public readonly static string CLIP_ROW_SEPARATOR = "\r\n";

  [Category("IXG")]
  [Description("Copy/Paste時に、Visible=falseの行・列を含めます")]
  public bool ClipboardCopyWithHide { get; set; } = false;

  [Category("IXG")]
  [Description("Copy/Paste時に、Hight=0の行、Width=0の列を含めます")]
  public bool ClipboardCopyWithZeroWidth { get; set; } = true;

  private bool _IsClipboardCopyRow(int rowIndex)
  {
   var targetRow = this.Rows[rowIndex];

   // A row is kept when it is visible, or when hidden rows are allowed, and its height is not
   // zero, or when zero-size rows are allowed.
   return (targetRow.Visible || ClipboardCopyWithHide) && (targetRow.Height != 0 || ClipboardCopyWithZeroWidth);
  }

  public bool _IsClipboardCopyCol(int colIndex)
  {
   var targetCol = this.Cols[colIndex];

   // Radio columns are always left out, whatever the two flags say.
   return (targetCol.Visible || ClipboardCopyWithHide) && (targetCol.Width != 0 || ClipboardCopyWithZeroWidth) &&
          !(targetCol.UserData is IColumnUserDataIsRadioButton);
  }

  [Category("IXG")]
  [Description("Copy時に項目のキー名を取得します")]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  [Browsable(false)]
  public ICollection<string> CopyKeyNameTargetCol_Ixg { get; set; } = new string[] { };

  public void DataCopyToClipboard()
  {
   DataCopyToClipboard(Selection);
  }

  /// <summary>
  /// Builds tab-separated text where every kept row, the last one included, ends with CRLF.
  /// Example: a two-row selection with columns A, hidden B and C copies as "a1\tc1\r\na2\tc2\r\n"
  /// when hidden columns are excluded.
  /// </summary>
  public void DataCopyToClipboard(CellRange cellRange)
  {
   var sb = new StringBuilder();
   for(var r = cellRange.TopRow; r <= cellRange.BottomRow; r++){
    if(!_IsClipboardCopyRow(r)){
     continue; //コピー対象外の行
    }

    var rowLine = new List<string>();
    for(int c = cellRange.LeftCol; c <= cellRange.RightCol; c++){
     if(!_IsClipboardCopyCol(c)){
      continue; //コピー対象外の列
     }

     if(CopyKeyNameTargetCol_Ixg.Contains(this.Cols[c].Name)){
      rowLine.Add(this.GetCellRange(r, c).Data?.ToString() ?? string.Empty);
     }else{
      rowLine.Add(this.GetCellRange(r, c).DataDisplay);
     }
    }

    sb.Append(string.Join(CLIP_COL_SEPARATOR.ToString(), rowLine) + CLIP_ROW_SEPARATOR);
   }

   System.Windows.Forms.Clipboard.SetDataObject(sb.ToString());
  }

  /// <summary>
  /// Immutable target cell and text value produced by the paste helpers.
  /// </summary>
  public class PasteCell
  {
   public int Row { get; }
   public int Col { get; }
   public string Value { get; }

   public PasteCell(int row, int col, string value)
   {
    Row = row;
    Col = col;
    Value = value;
   }
  }

  /// <summary>
  /// Applies the same row and column filters as copying, so clearing a range touches exactly the
  /// cells a copy of that range would include.
  /// </summary>
  public IEnumerable<PasteCell> CreateEmptyPasteCells(CellRange cellRange)
  {
   for(var r = cellRange.TopRow; r <= cellRange.BottomRow; r++){
    if(!_IsClipboardCopyRow(r)){
     continue; //ペースト対象外の行
    }

    for(int c = cellRange.LeftCol; c <= cellRange.RightCol; c++){
     if(!_IsClipboardCopyCol(c)){
      continue; //ペースト対象外の列
     }

     yield return new PasteCell(r, c, string.Empty);
    }
   }
  }

  /// <summary>
  /// Pastes from the current cell, with the grid's Row and Col as the top-left corner. Filtered
  /// rows and columns are skipped without using up clipboard lines or fields. Rows stop when lines
  /// or grid rows run out, and extra fields past the last column are dropped.
  /// </summary>
  public IEnumerable<PasteCell> PasteValueSplit(string pasteData)
  {
   // CRLF is listed first so a Windows line break splits as one separator. A trailing break leaves
   // a final empty line, which yields one empty-value cell if a grid row remains.
   var pasteDataLinesEnum = pasteData.Split(new[] { CLIP_ROW_SEPARATOR, "\n", "\r" }, StringSplitOptions.None).GetEnumerator();
   for(int r = this.Row; r < this.Rows.Count; r++){
    if(!_IsClipboardCopyRow(r)){
     continue; //ペースト対象外の行
    }

    if(!pasteDataLinesEnum.MoveNext()){
     yield break;
    }

    var pasteDataColsEnum = ((string)pasteDataLinesEnum.Current).Split(CLIP_COL_SEPARATOR).GetEnumerator();

    for(int c = this.Col; c < this.Cols.Count; c++){
     if(!_IsClipboardCopyCol(c)){
      continue;
     }

     if(!pasteDataColsEnum.MoveNext()){
      break;
     }

     yield return new PasteCell(r, c, (string)pasteDataColsEnum.Current);
    }
   }
  }
  #endregion

  #region 行検索

  public class SearchOption
  {
   /// <summary>
   /// The defaults skip hidden or zero-width columns, search below the fixed rows, include the
   /// fixed columns and match on the displayed text.
   /// </summary>
   public bool VisibleOnly { get; set; } = true;

   public bool IncludeFixedRow { get; set; } = false;

   public bool IncludeFixedCol { get; set; } = true;

   public List<int> ExcludeColIndexList { get; private set; } = new List<int>();

   public bool ValueSearch { get; set; } = false;
  }

  /// <summary>
  /// perform a search forward, from top left to bottom
  /// right, starting from the specified row and column.
  /// </summary>
  public bool SearchNext(out CellRange findCellRange, string search, SearchOption searchOption, int startRowIndex, int startColIndex)
  {
   // An index of 0 means the fixed rows or columns are searched; otherwise the search starts after
   // them.
   var rowFixedEndIndex = searchOption.IncludeFixedRow ? 0 : this.Rows.Fixed;
   var colFixedEndIndex = searchOption.IncludeFixedCol ? 0 : this.Cols.Fixed;

   //対象の列を絞込む
   var findColIndexList = new List<int>();
   for(int i = colFixedEndIndex; i < this.Cols.Count; i++){
    if(searchOption.ExcludeColIndexList.Contains(i)){
     //検索対象外の列
     continue;
    }

    var col = this.Cols[i];
    // A column is dropped as not visible only when both its set width and its displayed width are
    // zero or less.
    if(searchOption.VisibleOnly && (!col.Visible || (col.Width <= 0 && col.WidthDisplay <= 0))){
     continue; //検索対象外の列
    }

    findColIndexList.Add(i);
   }

   //検索実行
   var searchRowIndex = Math.Max(rowFixedEndIndex, startRowIndex);
   var findColIndex = _ColumnsFirstOrDefault(searchOption, findColIndexList, search, searchRowIndex, startColIndex);
   if(findColIndex != -1){
    findCellRange = GetCellRange(searchRowIndex, findColIndex);
    return true;
   }
   searchRowIndex++;

   // Later rows are searched from column 0, and hidden rows are skipped when VisibleOnly is set.
   for(int i = searchRowIndex; i < this.Rows.Count; i++){
    var row = this.Rows[i];
    startColIndex = 0;
    if(searchOption.VisibleOnly && !row.Visible){
     continue; //検索対象外の行
    }

    findColIndex = _ColumnsFirstOrDefault(searchOption, findColIndexList, search, i, startColIndex);
    if(findColIndex != -1){
     findCellRange = GetCellRange(i, findColIndex);
     return true;
    }
   }

   // When nothing matches, the result is an empty CellRange and the method returns false.
   findCellRange = new CellRange();
   return false;
  }

  private CellRange _GetStringForSearch(int rowIndex, int colIndex)
  {
   return GetCellRange(rowIndex, colIndex);
  }

  private int _ColumnsFirstOrDefault(SearchOption searchOption, List<int> findColIndexList, string search, int rowIndex, int colIndex)
  {
   Func<CellRange, bool> matchFunc = cellRange => {
    var column = searchOption.ValueSearch
     ? cellRange.Data?.ToString() ?? string.Empty
     : cellRange.DataDisplay?.ToString() ?? string.Empty;

    // A blank or whitespace-only search matches empty cells, except cells edited by a GridButton,
    // which always show a caption.
    if(string.IsNullOrEmpty(search.Trim())){
     //検索文字が空の場合は空のセルに一致
     return column == string.Empty && !(cellRange.Style?.Editor is GridButton);
    }

    // The match is a culture-aware substring test that ignores case, hiragana or katakana and
    // full- or half-width forms; for example, a search for "abc" matches "ＡＢＣ".
    return System.Globalization.CultureInfo.CurrentCulture.CompareInfo.IndexOf(column, search, System.Globalization.CompareOptions.IgnoreCase | System.Globalization.CompareOptions.IgnoreKanaType | System.Globalization.CompareOptions.IgnoreWidth) >= 0;
   };

   // colIndex is compared against the column indexes themselves, not positions in the list. The
   // result is the first matching column index, or -1.
   int i = findColIndexList.FindIndex(x => (x >= colIndex && matchFunc(_GetStringForSearch(rowIndex, x))));
   if(0 <= i){
    return findColIndexList[i];
   }

   return -1;
  }
  #endregion

  #region number-sort

  /// <summary>
  /// Each registration call adds one more BeforeSort subscription and each deregistration removes
  /// one, so calls need to be paired to avoid running the handler more than once.
  /// </summary>
  public void NumberSortRegistration(int colIndex)
  {
   this._numberSortColIndexes.Add(colIndex);
   this.BeforeSort += _OnBeforeSort_Number;
  }

  public void NumberSortRegistration(string colName)
  {
   this._numberSortColNames.Add(colName);
   this.BeforeSort += _OnBeforeSort_Number;
  }

  public void NumberSortDeRegistration(int colIndex)
  {
   this._numberSortColIndexes.Remove(colIndex);
   this.BeforeSort -= _OnBeforeSort_Number;
  }

  public void NumberSortDeRegistration(string colName)
  {
   this._numberSortColNames.Remove(colName);
   this.BeforeSort -= _OnBeforeSort_Number;
  }

  private readonly HashSet<int> _numberSortColIndexes = new HashSet<int>();
  private readonly HashSet<string> _numberSortColNames = new HashSet<string>();

//指定ColIndexの値でソートする
  private void _OnBeforeSort_Number(object sender, SortColEventArgs e)
  {
   // Columns can be registered by index or by name; any other column keeps the grid's normal sort.
   if(!this._numberSortColIndexes.Contains(e.Col) && !this._numberSortColNames.Contains(this.Cols[e.Col].Name)){
    return;
   }

   e.Handled = true;

   // Setting Handled stops the built-in sort, so only this comparer orders the rows.
   this.Sort(new _NumberColumnComparer(e.Col, e.Order));
  }

  /// <summary>
  /// Numberでソートする用のComparer
  /// </summary>
  private class _NumberColumnComparer : IComparer
  {
   private readonly int _numberColIndex;
   private readonly SortFlags _sortFlags;
   /// <summary>
   /// Non-integer cells are given int.MaxValue when ascending and int.MinValue when descending.
   /// Because the descending comparer reverses the order, they sort last either way.
   /// </summary>
   private readonly int _compareNoNumber;
   private readonly Func<int, int, int> _comparer;

   #region constructor

   public _NumberColumnComparer(int numberColIndex, SortFlags sortFlags)
   {
    this._numberColIndex = numberColIndex;
    this._sortFlags = sortFlags;
    if(this._sortFlags.HasFlag(SortFlags.Descending)){
     this._compareNoNumber = int.MinValue;
     this._comparer = (x, y) => y.CompareTo(x);
    }else{
     this._compareNoNumber = int.MaxValue;
     this._comparer = (x, y) => x.CompareTo(y);
    }
   }
   #endregion

   /// <summary>
   /// Example ascending: "10", "x" and "2" sort as 2, 10, x. Descending gives 10, 2, x. Two
   /// non-numeric cells compare equal.
   /// </summary>
   int IComparer.Compare(Object x, Object y)
   {
    string xNum = ((Row)x)?[this._numberColIndex]?.ToString() ?? string.Empty;
    string yNum = ((Row)y)?[this._numberColIndex]?.ToString() ?? string.Empty;

    if(!int.TryParse(xNum, out var xNumInt)){
     xNumInt = this._compareNoNumber;
    }

    if(!int.TryParse(yNum, out var yNumInt)){
     yNumInt = this._compareNoNumber;
    }

    return this._comparer(xNumInt, yNumInt);
   }
  }
  #endregion
 }
}
