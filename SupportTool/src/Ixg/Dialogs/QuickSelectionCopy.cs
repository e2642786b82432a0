/*
 * Copies one terminal's T_QUICK_SELECTION rows, and optionally its thumbnail data, onto one or
 * more destination terminals. The constructor loads terminals once and fills the TOU combo.
 * Committing a TOU fills the source-terminal combo, and the Select button stores the destinations
 * picked in ManagementSelectDialog. Execute then runs HasInputErr, a confirmation and DoSave in
 * one transaction. QuickSelectionDataCopy clears each destination's rows and reinserts clones of
 * the source rows with fresh ids, using OrderParentsFirst so each parent id is remapped before its
 * children need it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using static QuaviLin.IxgConsts;
using SupportTool.Commons;
using SupportTool.Controls;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.Models;
using SupportTool.Sql;

namespace SupportTool.Ixg.Dialogs;
using Commons = SupportTool.Commons;
#pragma warning disable S1450 // プライベートフィールドをローカル変数に宣言することを検討
/// <summary>
/// 階層選局のコピーダイアログ
/// </summary>
public partial class QuickSelectionCopy : Forms.DialogDisplay
{
  /// <summary>端末情報のリスト</summary>
  private List<M_TERM> _termList;
  /// <summary>同一モニタユニット上の端末情報のリスト</summary>
  private List<M_TERM> _sgTermList;
  /// <summary>コピー先の端末</summary>
  private List<ManagementSelectDialog.TerminalItem> _copyDestinationTermList = new();

  /// <summary>
  /// コンストラクタ
  /// </summary>
  public QuickSelectionCopy()
  {
    // Controls must exist before InitializeFontAndLabelText fills them, and handlers are attached
    // only after that initial fill.
    InitializeComponent();

    DataLoad();

    InitializeFontAndLabelText();

    cmbQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME.SelectionChangeCommitted += FormerTouNoChange;
    chkQUICK_SELECTION_COPY_LBL_CALLEE_ROOM.CheckedChanged += CalleeRoomCheckChanged;
    btnDlgCommonBtnSelect.Click += DestinationTermSelectBtnClick;
    btnDLG_CMN_BTN_EXE.Click += ExecutionBtnClick;
    btnDlgCommonBtnCancel.Click += CancelBtnClick;
  }

  /// <summary>
  /// データリード
  /// </summary>
  private void DataLoad()
  {
    // The read-only connection is disposed when the method returns. Both lists live for the whole
    // dialog: _termList is used for callee room lookups and _sgTermList for source and destination
    // matching.
    using var sqlConn = SQLCommon.ROpenDataBese();

    _termList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn);
    _sgTermList = _termList.Where(x => Device.CanQuickSelection((EDeviceKbn)x.TERM_KBN)).ToList();
  }

  /// <summary>
  /// フォント、ラベル文言の初期化
  /// </summary>
  private void InitializeFontAndLabelText()
  {
    this.FontInit();

    this.InitializeControlsLabel();

    Text = $"{Commons.SSConstLanguage.LanguageData.CmnMainCaption} - [{Commons.SSConstLanguage.LanguageData.Get("QUICK_SELECTION_COPY_LBL_DISPLAY_TITLE")}]";
    txtQUICK_SELECTION_COPY_LBL_DESTINATION_TERM_SELECT.Text = Commons.SSConstLanguage.LanguageData.Get("DLG_CMN_LBL_UNSELECTED");

    // コンボボックス
    var tournamentName = new Dictionary<string, string> { { "0", string.Empty } };
    // Items are keyed by the TOU_ID string after a leading "0" entry with empty text, and
    // Dictionary.Add throws if a key repeats.
    foreach (M_TOU tou in SystemDataList.TouList)
    {
      tournamentName.Add(tou.TOU_ID.ToString(), tou.FullText());
    }
    cmbQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME.SetItems(tournamentName);

    // The thumbnail box starts disabled and is enabled only by CalleeRoomCheckChanged.
    chkQUICK_SELECTION_COPY_LBL_THUMBNAIL.Enabled = false;
  }

  /// <summary>
  /// コピー元の棟名称変更処理
  /// </summary>
  private void FormerTouNoChange(object sender, EventArgs e)
  {
    try
    {
      // The terminal combo's items are replaced every time the user commits a TOU choice, so a
      // stale source terminal cannot remain listed.
      cmbQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME.SetItems(GetTermItem(SSCommon.TryParseInt64(cmbQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME.SelectedValue)));
    }
    catch (Exception ex)
    {
      AppCommon.Logger.Error(ex, ex.Message);
      SSCommon.MessageError(ex.Message);
    }
  }

  /// <summary>
  /// コピー元の棟名称端末アイテム取得処理
  /// </summary>
  /// <param name="touId">棟Id</param>
  /// <returns>端末一覧</returns>
  private Dictionary<string, string> GetTermItem(long touId)
  {
    // Each quick-selection-capable terminal is wrapped with its ROOM_ID, kept if its Tou matches
    // touId and sorted by TERM_NO_CD. A terminal with TERM_NO_CD "101" and TERM_NM "Desk" becomes
    // the entry "101/Desk" keyed by its TERM_ID, and ToDictionary throws on a repeated TERM_ID.
    var termList = _sgTermList
                    .Aggregate(new List<TouRoomJoinInfo<M_TERM>>(), (list, x) => { list.Add(new(x, x.ROOM_ID)); return list; })
                    .ToList()
                    .Where(x => x.Tou.TOU_ID == touId)
                    .OrderBy(x => x.Data.TERM_NO_CD)
                    .ToDictionary(x => x.Data.TERM_ID.ToString(), x => $"{x.Data.TERM_NO_CD}/{x.Data.TERM_NM}");

    return termList;
  }

  /// <summary>
  /// 呼出先の部屋／エリアチェッチェンジ処理
  /// </summary>
  private void CalleeRoomCheckChanged(object sender, EventArgs e)
  {
    try
    {
      // Unchecking callee room also clears the thumbnail box, so from the UI a thumbnail copy is
      // never chosen without a callee room copy.
      chkQUICK_SELECTION_COPY_LBL_THUMBNAIL.Enabled = chkQUICK_SELECTION_COPY_LBL_CALLEE_ROOM.Checked;
      if (!chkQUICK_SELECTION_COPY_LBL_THUMBNAIL.Enabled)
      {
        chkQUICK_SELECTION_COPY_LBL_THUMBNAIL.Checked = false;
      }
    }
    catch (Exception ex)
    {
      AppCommon.Logger.Error(ex, ex.Message);
      SSCommon.MessageError(ex.Message);
    }
  }

  /// <summary>
  /// コピー先の端末選択ボタンクリック処理
  /// </summary>
  private void DestinationTermSelectBtnClick(object sender, EventArgs e)
  {
    try
    {
      using var dialog = new ManagementSelectDialog(ManagementSelectTermType.QUICK_SELECTION_COPY, _copyDestinationTermList, null);
      SSCommon.frmHelp?.Close();
      if (dialog.ShowDialog(this) == DialogResult.OK)
      {
        // Only TERM_NO_CD is kept from each selection, and DoSave and HasInputErr later match
        // destinations to _sgTermList by it.
        _copyDestinationTermList = dialog.SelectItemList.Select(x => new ManagementSelectDialog.TerminalItem(x.Term.TERM_NO_CD)).ToList();
        txtQUICK_SELECTION_COPY_LBL_DESTINATION_TERM_SELECT.Text = _copyDestinationTermList.Any() ? Commons.SSConstLanguage.LanguageData.Get("DLG_CMN_LBL_SELECTED") : Commons.SSConstLanguage.LanguageData.Get("DLG_CMN_LBL_UNSELECTED");
      }
    }
    catch (Exception ex)
    {
      AppCommon.Logger.Error(ex, ex.Message);
      SSCommon.MessageError(ex.Message);
    }
  }

  /// <summary>
  /// キャンセルボタンクリック処理
  /// </summary>
  private void CancelBtnClick(object sender, EventArgs e)
  {
    try
    {
      Close();
    }
    catch (Exception ex)
    {
      AppCommon.Logger.Error(ex, ex.Message);
      SSCommon.MessageError(Commons.SSConstLanguage.LanguageData.Get("MSG_COM_ERR_CANCEL"));
    }
  }

  /// <summary>
  /// 実行ボタンクリック処理
  /// </summary>
  private void ExecutionBtnClick(object sender, EventArgs e)
  {
    try
    {
      // Validation, then confirmation, then the save, and only a save that returns without
      // throwing reaches the completion message. Any exception shows the generic update error
      // instead.
      if (HasInputErr(out var msgInputErr))
      {
        SSCommon.MessageWarning(msgInputErr);
        return;
      }

      // 確認ダイアログを表示
      if (SSCommon.MessageConfirm(Commons.SSConstLanguage.LanguageData.Get("MSG_CONF_QUICK_SELECTION_COPY")) != DialogResult.OK)
        return;

      DoSave();

      SSCommon.MessageComplete(MessageCommon.MsgCompUpdate);
    }
    catch (Exception ex)
    {
      AppCommon.Logger.Error(ex, ex.Message);
      SSCommon.MessageError(MessageCommon.MsgErrUpdate);
    }
  }

  /// <summary>
  /// 保存処理
  /// </summary>
  private void DoSave()
  {
    // 書込要求
    using var sqlConn = SQLCommon.OpenDataBese(true);
    // The source id is read from the combo before the transaction starts and is shared by the
    // thumbnail and quick-selection copies.
    var sourceTermId = SSCommon.TryParseInt64(cmbQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME.SelectedValue);
    SQLCommon.Transaction(sqlConn, (_, trans) =>
    {
      // Destinations are resolved against _sgTermList by TERM_NO_CD, so a selected number not
      // found there is silently left out.
      var destinationTermList = _sgTermList.Where(x => _copyDestinationTermList.Any(y => y.TERM_NO_CD == x.TERM_NO_CD)).ToList();

      // サムネイルデータ更新
      if (chkQUICK_SELECTION_COPY_LBL_THUMBNAIL.Checked)
      {
        // The thumbnail copy runs before the quick-selection copy on the same connection, and an
        // exception in either leaves trans.Commit unreached.
        ThumbnailDataCommon.ThumbnailDataCopy(sqlConn, sourceTermId, destinationTermList.Select(x => x.TERM_ID).ToList());
      }

      // 階層選局データ更新
      QuickSelectionDataCopy(sqlConn, sourceTermId, destinationTermList);

      // コミット
      trans.Commit();
    });
  }

  /// <summary>
  /// 階層選局データコピー
  /// </summary>
  /// <param name="sqlConn">データベースコネクタ</param>
  /// <param name="sourceTermId">コピー元端末ID</param>
  /// <param name="destinationTermList">コピー先端末情報一覧</param>
  private void QuickSelectionDataCopy(System.Data.SQLite.SQLiteConnection sqlConn, long sourceTermId, IReadOnlyCollection<M_TERM> destinationTermList)
  {
    // Both tables are read in full once per save, and the source rows are filtered out before any
    // delete so they survive even if they shared a destination's rows.
    var allTermQuickSelectionList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_QUICK_SELECTION>(sqlConn);
    var allTermMobileCallList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_MOBILE_CALL>(sqlConn);
    var sourceTermQuickSelectionList = allTermQuickSelectionList.Where(x => x.TERM_ID == sourceTermId).ToList();

    // 削除処理
    foreach (var quickSelection in allTermQuickSelectionList.Where(x => destinationTermList.Any(y => y.TERM_ID == x.TERM_ID)))
    {
      // Every existing row of each destination terminal is deleted, so the copy replaces its tree
      // instead of merging into it.
      NorveviaDbEntityLight.Delete(quickSelection, sqlConn);
    }

    // Ids are re-read after the deletes so freed ids can be reused. The list then grows as ids are
    // assigned, which keeps ids unique across all destinations.
    var usedIdList = NorveviaDbEntityLight.SelectFetchToNewInstances<T_QUICK_SELECTION>(sqlConn).Select(x => x.QUICK_SELECTION_ID).ToList();

    foreach (var destinationTerm in destinationTermList)
    {
      // Maps a source QUICK_SELECTION_ID to its new id for this destination, and the 0→0 entry
      // keeps top-level rows at parent 0.
      var beforeParent = new Dictionary<long, long> { { 0, 0 } };
      var id = (long)1;

      // アドレス帳
      var rAddressBook = new Dictionary<string, List<string>>();
      // The address book keys are compared with TERM_NO_CD below to find callable terminals.
      SSCommon.DBAddressBookDataRead(sqlConn, destinationTerm.TERM_NO_CD, ref rAddressBook);

      // A room qualifies if a terminal in the destination's address book that passes
      // IsCalleeMasterStationsQuickSelection sits in it, or if the destination has a T_MOBILE_CALL
      // row whose BOOK_ROOM_ID is that room.
      var roomIdList = SystemDataList.RoomList
          .Where(x => _termList.Any(y => rAddressBook.ContainsKey(y.TERM_NO_CD) && Device.IsCalleeMasterStationsQuickSelection((EDeviceKbn)y.TERM_KBN) && y.ROOM_ID == x.ROOM_ID)
                      || allTermMobileCallList.Any(y => y.TERM_ID == destinationTerm.TERM_ID && y.BOOK_ROOM_ID == x.ROOM_ID))
          .ToList();
      // Rows are ordered level by level from the top, so each parent is mapped in beforeParent
      // before rows that point at it.
      foreach (var quickSelection in OrderParentsFirst(sourceTermQuickSelectionList))
      {
        // Cloning leaves the source rows unchanged for the next destination. KBN 1 rows whose room
        // is not in roomIdList are skipped before any id is taken.
        var newQuickSelection = NorveviaDbEntityLight.Clone(quickSelection);

        // 呼出先が存在しない場合は飛ばす
        if (newQuickSelection.QUICK_SELECTION_KBN == 1 && roomIdList.All(x => x.ROOM_ID != newQuickSelection.ROOM_ID))
          continue;

        // Takes the lowest unused id not below the current one. With used {1,2,5}, successive rows
        // get 3, 4 and 6.
        while (usedIdList.Contains(id))
        {
          id++;
        }

        usedIdList.Add(id);
        // Only KBN 0 rows are registered as parents.
        if (newQuickSelection.QUICK_SELECTION_KBN == 0 && !beforeParent.ContainsKey(newQuickSelection.QUICK_SELECTION_ID))
        {
          beforeParent.Add(newQuickSelection.QUICK_SELECTION_ID, id);
        }

        newQuickSelection.QUICK_SELECTION_ID = id;
        newQuickSelection.TERM_ID = destinationTerm.TERM_ID;
        // The indexer throws KeyNotFoundException when the parent id was never mapped, and the
        // exception reaches ExecutionBtnClick without a commit.
        newQuickSelection.PARENT_QUICK_SELECTION_ID = beforeParent[newQuickSelection.PARENT_QUICK_SELECTION_ID];
        if (!chkQUICK_SELECTION_COPY_LBL_THUMBNAIL.Checked)
        {
          // Without the thumbnail copy, the cloned rows carry THUMBNAIL_NO 0 instead of the
          // source's number.
          newQuickSelection.THUMBNAIL_NO = 0;
        }

        NorveviaDbEntityLight.Insert(newQuickSelection, sqlConn, true);
      }
    }
  }

  /// <summary>
  /// 親を子より先に並べる
  /// </summary>
  /// <param name="sourceList">コピー元階層選局一覧</param>
  /// <returns>並べ替え後の一覧</returns>
  private static List<T_QUICK_SELECTION> OrderParentsFirst(List<T_QUICK_SELECTION> sourceList)
  {
    var ordered = new List<T_QUICK_SELECTION>();
    // Seeding with 0 makes top-level rows ready in the first pass. Rows A(id 5, parent 0), B(7,
    // parent 5) and C(9, parent 7) come out as A, B, C over three passes.
    var placedIds = new HashSet<long> { 0 };
    // Where keeps this parent-id order within each pass.
    var remaining = sourceList.OrderBy(x => x.PARENT_QUICK_SELECTION_ID).ToList();
    while (remaining.Any())
    {
      var ready = remaining.Where(x => placedIds.Contains(x.PARENT_QUICK_SELECTION_ID)).ToList();
      // When nothing left is ready because a parent never appears, the leftovers are appended as
      // they are and the loop ends.
      if (!ready.Any())
      {
        ordered.AddRange(remaining);
        break;
      }

      ordered.AddRange(ready);
      ready.ForEach(x => placedIds.Add(x.QUICK_SELECTION_ID));
      remaining = remaining.Except(ready).ToList();
    }

    return ordered;
  }

  /// <summary>
  /// 入力チェック
  /// </summary>
  /// <param name="errMsg">エラーメッセージ</param>
  /// <returns>入力エラー有無</returns>
  private bool HasInputErr(out string errMsg)
  {
    errMsg = string.Empty;
    // A source terminal is required, and focus returns to the TOU combo that feeds it.
    if (string.IsNullOrEmpty(SSCommon.TryParseString(cmbQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME.SelectedValue)))
    {
      cmbQUICK_SELECTION_COPY_LBL_FORMER_TOU_NO_NAME.Focus();
      errMsg = string.Format(Commons.SSConstLanguage.LanguageData.Get("MSG_COM_ERR_INPUT"), Commons.SSConstLanguage.LanguageData.Get("QUICK_SELECTION_COPY_LBL_FORMER_TERM"));
      return true;
    }

    if (!_copyDestinationTermList.Any())
    {
      btnDlgCommonBtnSelect.Focus();
      errMsg = string.Format(Commons.SSConstLanguage.LanguageData.Get("MSG_COM_ERR_INPUT"), Commons.SSConstLanguage.LanguageData.Get("QUICK_SELECTION_COPY_LBL_DESTINATION_TERM"));
      return true;
    }

    // The thumbnail box can only be checked together with callee room, so in practice this check
    // requires callee room.
    if (!chkQUICK_SELECTION_COPY_LBL_CALLEE_ROOM.Checked &&
        !chkQUICK_SELECTION_COPY_LBL_THUMBNAIL.Checked)
    {
      chkQUICK_SELECTION_COPY_LBL_CALLEE_ROOM.Focus();
      errMsg = string.Format(Commons.SSConstLanguage.LanguageData.Get("MSG_COM_ERR_INPUT"), Commons.SSConstLanguage.LanguageData.Get("QUICK_SELECTION_COPY_LBL_COPY_ITEM"));
      return true;
    }

    // コピー先に選択した端末にコピー元の端末がある場合
    var intTerm = SSCommon.TryParseInt64(cmbQUICK_SELECTION_COPY_LBL_FORMER_TERM_NO_NAME.SelectedValue);
    // First throws InvalidOperationException if a destination number is missing from _sgTermList,
    // which ExecutionBtnClick reports as an update error. Otherwise, any destination equal to the
    // source is rejected.
    if (_copyDestinationTermList.Any(x => _sgTermList.First(y => y.TERM_NO_CD == x.TERM_NO_CD).TERM_ID == intTerm))
    {
      btnDlgCommonBtnSelect.Focus();
      errMsg = Commons.SSConstLanguage.LanguageData.Get("MSG_ERR_QUICK_SELECTION_DUPLICATE_COPY_SUBJECT_TERM");
      return true;
    }

    // errMsg stays empty when no check fails.
    return false;
  }
}
