/*
 * Edits gateway slots 1 to 99 in a grid, each row pairing an M_GWA record with the gateway-kind
 * M_TERM whose TERM_ID equals its GWA_ID. The constructor loads both tables into ListItem rows and
 * lays out the columns in _EField order. It also registers handlers that re-run the per-row enable
 * logic when the use flag or initial language cell changes. DoSave validates, then in one
 * transaction diffs the stored terminals against the used rows, deletes, updates or inserts
 * terminals and gateways, numbers new terminals and runs the Newix conversion. It then reloads,
 * rebinds and recomputes every row, so the before-update lists match what was just saved.
 */
using C1.Win.C1FlexGrid;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using QuaviLin.SettingData;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Forms;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Ixg.Models;
using SupportTool.Sql;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SupportTool.Ixg.Displays
{
  /// <summary>
  /// 着信拠点情報一覧
  /// </summary>
  public class ListGatewayInfo : IxgListBase, ICautionList
  {
    /// <summary>
    /// 表示項目リスト
    /// </summary>
    public List<ListItem> DispItemList { get; private set; }

    /// <summary>
    /// 初期表示言語とカラムインデックスのマッピング
    /// </summary>
    private readonly Dictionary<int, _EField> _selectLanguageColIndexDic = new Dictionary<int, _EField>
    {
      { 1, _EField.GW_GATEWAY_INFO_IVR_LANGUAGE_JPN_KBN } ,
      { 2, _EField.GW_GATEWAY_INFO_IVR_LANGUAGE_ENG_KBN } ,
      { 3, _EField.GW_GATEWAY_INFO_IVR_LANGUAGE_FRE_KBN } ,
      { 4, _EField.GW_GATEWAY_INFO_IVR_LANGUAGE_SPA_KBN } ,
      { 5, _EField.GW_GATEWAY_INFO_IVR_LANGUAGE_DUT_KBN } ,
      { 8, _EField.GW_GATEWAY_INFO_IVR_LANGUAGE_GER_KBN } ,
      { 9, _EField.GW_GATEWAY_INFO_IVR_LANGUAGE_ITA_KBN } ,
      { 10, _EField.GW_GATEWAY_INFO_IVR_LANGUAGE_NOR_KBN },
      { 11, _EField.GW_GATEWAY_INFO_IVR_LANGUAGE_FIN_KBN },
    };

    /// <summary>
    /// グリッドの列
    /// </summary>
    private enum _EField
    {
      /// <summary>
      /// The code casts these members straight to grid column indexes, so member order is column
      /// order. The loops in _Grid_RowCellsStatusUpdate (GWA_NM to COMMUNICATION_METHOD) and
      /// _OnIVRInitialLanguageChanged (ENG to JPN, columns 9 to 17) depend on it. JPN sits last
      /// among the language columns so that ENG..JPN covers all nine, and inserting a member shifts
      /// every index after it.
      /// </summary>
      GW_GATEWAY_INFO_GWA_NO,
      GW_GATEWAY_INFO_DEVICE_TYPE,
      GW_GATEWAY_INFO_USE_KBN,
      GW_GATEWAY_INFO_GWA_NM,
      GW_GATEWAY_INFO_BUSY_PRIORYTY_KBN,
      GW_GATEWAY_INFO_CALL_DISCONN_SEC_NUM,
      GW_GATEWAY_INFO_TALK_DISCONN_SEC_NUM,
      GW_GATEWAY_INFO_TALK_CH_NUM,
      GW_GATEWAY_INFO_IVR_INITIAL_LANGUAGE_KBN,
      GW_GATEWAY_INFO_IVR_LANGUAGE_ENG_KBN,
      GW_GATEWAY_INFO_IVR_LANGUAGE_FRE_KBN,
      GW_GATEWAY_INFO_IVR_LANGUAGE_DUT_KBN,
      GW_GATEWAY_INFO_IVR_LANGUAGE_SPA_KBN,
      GW_GATEWAY_INFO_IVR_LANGUAGE_GER_KBN,
      GW_GATEWAY_INFO_IVR_LANGUAGE_ITA_KBN,
      GW_GATEWAY_INFO_IVR_LANGUAGE_NOR_KBN,
      GW_GATEWAY_INFO_IVR_LANGUAGE_FIN_KBN,
      GW_GATEWAY_INFO_IVR_LANGUAGE_JPN_KBN,
      GW_IVR_TIMEOUT_NUM,
      GW_COMMUNICATION_METHOD_KBN,
    }

    /// <summary>
    /// 拠点名称の初期値キー
    /// </summary>
    private const string GW_DEFAULT_GWA_TEXT = "GW_DEFAULT_GWA_TEXT";
    /// <summary>
    /// 更新前の着信拠点リスト
    /// </summary>
    private List<M_GWA> _oldGwaList;
    /// <summary>
    /// 更新前の端末リスト
    /// </summary>
    private List<M_TERM> _oldTermList;

    private IContainer components;
    private Label lblInputRequired;
    public IxgC1FlexGrid gdBase;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ListGatewayInfo(SQLiteConnection sqlConn)
    {
      // Setup errors are logged and shown rather than thrown, so the list still opens with
      // whatever was built before the failure.
      try
      {
        InitializeComponent();
        this.FontInit(); // ベースクラスに移動してはいけない
        _DataLoad(sqlConn);
        // Redraw stays suspended through the whole setup; the matching EndUpdate is in finally so
        // the grid resumes drawing even when loading throws.
        gdBase.BeginUpdate();
        _GridSetup(gdBase);
        // Handlers are keyed by column index: a change in the use column or the initial language
        // column calls the matching method with the edited row, and _Grid_RowCellsStatusUpdate is
        // the per-row enable routine the grid calls.
        _GridSetupComplete(gdBase, DispItemList
          , new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate>()
          {
            { (int)_EField.GW_GATEWAY_INFO_USE_KBN, _OnGwaUseChanged },
            { (int)_EField.GW_GATEWAY_INFO_IVR_INITIAL_LANGUAGE_KBN, _OnIVRInitialLanguageChanged },
          }
          , _Grid_RowCellsStatusUpdate);
        this._CautionListSet(new string[] { SSConstLanguage.LanguageData.Get("GW_TALK_CH_NUM_COMMUNICATION_METHOD_ANNOTATION") });
      }
      catch (Exception e)
      {
        AppCommon.Logger.Error(e, e.Message);
        SSCommon.MessageError(e.Message);
      }
      finally
      {
        gdBase.EndUpdate();
      }
    }

    /// <summary>
    /// データの読込
    /// </summary>
    private void _DataLoad(SQLiteConnection sqlConn)
    {
      // 更新前の値
      _oldTermList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn, string.Format("{0}={1}", "TERM_KBN", (int)QuaviLin.IxgConsts.EDeviceKbn.IxgwGw)).ToList();
      // The terminal list is filtered to the gateway device kind, while every gateway row is
      // fetched; both lists stay untouched as the before-update state for DoSave.
      _oldGwaList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_GWA>(sqlConn).ToList();

      // 表示用データ
      DispItemList = Enumerable.Range(1, 99)
        .Select(x =>
        {
          // Each slot number 1..99 gets exactly one row. A stored gateway with that number is
          // cloned, so grid edits go to the clone and not to the object kept in _oldGwaList.
          var gwa = _oldGwaList.FirstOrDefault(y => y.GWA_NO == x);
          gwa = gwa != null ? gwa.Clone() : new M_GWA { GWA_NO = x };
          // Gateway and terminal are linked only by TERM_ID == GWA_ID; with no match the row gets
          // a fresh terminal of the gateway kind, which DoSave treats as unstored when its TERM_ID
          // is 0.
          var term = _oldTermList.FirstOrDefault(y => y.TERM_ID == gwa.GWA_ID);
          term = term != null ? term.Clone() : new M_TERM { TERM_KBN = (int)QuaviLin.IxgConsts.EDeviceKbn.IxgwGw };
          return new ListItem(gwa, term);
        }).ToList();
    }

    /// <summary>
    /// グリッド情報初期化
    /// </summary>
    /// <param name="grid"></param>
    private void _GridSetup(IxgC1FlexGrid grid)
    {
      // グリッドのセットアップ
      gdBase.RowsColsSetup(Enum.GetNames(typeof(_EField)), 2);

      // Combo box keys are parsed with int.Parse, so a non-numeric key in any of these item sets
      // throws during construction.
      grid.ColumnDataMapSet<int>(grid.Cols[nameof(_EField.GW_GATEWAY_INFO_BUSY_PRIORYTY_KBN)],
        ComboBoxItems.OnOrOff.ToDictionary(x => int.Parse(x.Key), y => y.Value));
      grid.ColumnDataMapSet<int>(grid.Cols[nameof(_EField.GW_GATEWAY_INFO_TALK_CH_NUM)],
        ComboBoxItems.Get("CMB_TALK_CH_NUM").ToDictionary(x => int.Parse(x.Key), y => y.Value));
      grid.ColumnDataMapSet<int>(grid.Cols[nameof(_EField.GW_GATEWAY_INFO_IVR_INITIAL_LANGUAGE_KBN)],
        ComboBoxItems.Get("CMB_IVR_INITIAL_LANGUAGE_KBN").ToDictionary(x => int.Parse(x.Key), y => y.Value));
      grid.ColumnDataMapSet<int>(grid.Cols[nameof(_EField.GW_COMMUNICATION_METHOD_KBN)],
        ComboBoxItems.Get("CMB_COMMUNICATION_METHOD").ToDictionary(x => int.Parse(x.Key), y => y.Value));
    }

    /// <summary>
    /// 行ごとのセル活性不活性・編集不可処理
    /// </summary>
    private void _Grid_RowCellsStatusUpdate(int rowIndex, int startColIndex)
    {
      // Columns before GWA_NM (slot number, device type, use flag) are never toggled here; the
      // start index is raised to GWA_NM. With startColIndex 0 the loop covers columns 3 to 19.
      int colIndex = startColIndex;
      var item = (ListItem)gdBase.Rows[rowIndex].DataSource;
      bool isUse = item.GW_GATEWAY_INFO_USE_KBN;

      colIndex = Math.Max(colIndex, (int)_EField.GW_GATEWAY_INFO_GWA_NM);
      // A used row with an empty name gets the localized default text followed by the slot number.
      // For slot 7 that is the text with "7" appended, written straight into Term.TERM_NM.
      if (isUse && string.IsNullOrEmpty(item.GW_GATEWAY_INFO_GWA_NM))
      {
        // 拠点名称の初期値を設定
        var initialGwaNm = SSConstLanguage.LanguageData.Get(GW_DEFAULT_GWA_TEXT);
        item.GW_GATEWAY_INFO_GWA_NM = $"{initialGwaNm}{item.GW_GATEWAY_INFO_GWA_NO}";
      }
      for (; (int)_EField.GW_GATEWAY_INFO_GWA_NM <= colIndex && colIndex <= (int)_EField.GW_COMMUNICATION_METHOD_KBN; colIndex++)
      {
        gdBase.CellsIsEnabledSet(rowIndex, colIndex, isUse);
      }

      // 初期表示言語
      int updateColIndex = _GetSelectIVRLanguageColIndex(rowIndex);
      // This runs after the loop because the loop would otherwise re-enable it. The column of the
      // chosen initial language is always left disabled, so that language's checkbox cannot be
      // changed while it is the initial one.
      gdBase.CellsIsEnabledSet(rowIndex, updateColIndex, false);
    }

    /// <summary>
    /// 使用
    /// </summary>
    private void _OnGwaUseChanged(int rowIndex, bool cellStatusUpdate = true)
    {
      try
      {
        // With cellStatusUpdate false nothing is recomputed. Errors here are only logged, with no
        // message box, unlike the language handler.
        if (cellStatusUpdate)
        {
          // Re-runs the enable logic through the grid from GWA_NM onward, which also fills a
          // default name when the row was just switched on.
          gdBase.RowCellsStatusUpdate(rowIndex, (int)_EField.GW_GATEWAY_INFO_GWA_NM); // 変更した行の列を再設定
        }
      }
      catch (Exception e)
      {
        AppCommon.Logger.Error(e, e.Message);
      }
    }

    /// <summary>
    /// 初期表示言語 変更時
    /// </summary>
    /// <param name="rowIndex">活性不活性を変えたい行</param>
    /// <param name="cellStatusUpdate">不活性セルも暗色変更するか</param>
    private void _OnIVRInitialLanguageChanged(int rowIndex, bool cellStatusUpdate = true)
    {
      try
      {
        // Every language column is enabled except the one matching the new initial language. Kbn 2
        // maps to ENG_KBN, so column 9 is disabled and columns 10 to 17 are enabled.
        var selectedIndex = _GetSelectIVRLanguageColIndex(rowIndex);
        for (int i = (int)_EField.GW_GATEWAY_INFO_IVR_LANGUAGE_ENG_KBN; i <= (int)_EField.GW_GATEWAY_INFO_IVR_LANGUAGE_JPN_KBN; i++)
        {
          gdBase.CellsIsEnabledSet(rowIndex, i, selectedIndex != i);
        }
      }
      catch (Exception e)
      {
        AppCommon.Logger.Error(e, e.Message);
        SSCommon.MessageError(e.Message);
      }
    }

    /// <summary>
    /// 登録処理
    /// </summary>
    public override bool DoSave(SQLiteConnection sqlConn, ref string errMsg)
    {
      try
      {
        // Validation runs before any write; on failure errMsg carries the message and the database
        // is not touched.
        if (_HasInputErr(sqlConn, ref errMsg))
        {
          return false;
        }

        SQLCommon.Transaction(sqlConn, (_, trans) =>
        {
          // Only rows with the use flag set are written; a stored terminal missing from this set
          // is handled by the delete callback below.
          var item = DispItemList.Where(x => x.GW_GATEWAY_INFO_USE_KBN).ToArray();

          // 更新用の情報を取得
          var updateTermList = item.Where(x => _oldTermList.Any(y => y.TERM_NO_CD == x.Term.TERM_NO_CD)).Select(x => x.Term).ToList();
          // The exclusion list holds every terminal number in M_TERM of any kind, minus the
          // numbers of rows now unused, so numbers freed by switching a row off can be handed out
          // again.
          var newNoGetList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(sqlConn).Select(x => x.TERM_NO_CD).Except
            (DispItemList.Where(x => !x.GW_GATEWAY_INFO_USE_KBN).Select(x => x.Term.TERM_NO_CD)).ToList();
          // Iterates all rows whose terminal is unstored, used or not. Each new number is added to
          // the exclusion list so the next row cannot get the same one.
          foreach (var term in DispItemList.Where(x => x.Term.TERM_ID == 0)) // 内線番号を取得
          {
            var newNo = Device.TermNoGwaGetFreeNo(term.GW_GATEWAY_INFO_GWA_NO, newNoGetList);
            term.Term.TERM_NO_CD = newNo;
            newNoGetList.Add(newNo);
          }

          // Gw
          NorveviaDbEntityLight.OldNewUpdate(sqlConn, _oldTermList, item.Select(x => x.Term),
            (conn, term) =>
            {
              // Runs for stored terminals absent from the used rows. Related data is deleted
              // first, then rooms pointing at this gateway are cleared: secondary references, then
              // primary ones, which also reset the secondary id.
              term.RelationDelete(sqlConn);

              // 二次着信拠点を更新
              sqlConn.ExecuteNonQuery($"UPDATE M_ROOM SET SECONDARY_GWA_ID=0 WHERE SECONDARY_GWA_ID={term.TERM_ID}");

              // 着信拠点を更新
              sqlConn.ExecuteNonQuery($"UPDATE M_ROOM SET GWA_ID=0, SECONDARY_GWA_ID=0 WHERE GWA_ID={term.TERM_ID}");
            },
            (conn, termOld, termNew) =>
            {
              // IVR言語区分の整合をとり、着信拠点を更新
              IxgDbDataConsistency.UpdateIVRLanguageKbn(DispItemList.First(x => x.Term.TERM_NO_CD == termNew.TERM_NO_CD).Gwa.Clone()).Update(sqlConn);
            },
            (conn, term) =>
            {
              // 登録、更新用情報に追加
              updateTermList.Add(term.Clone());

              // IVR言語区分の整合をとり、着信拠点を登録
              var gwa = IxgDbDataConsistency.UpdateIVRLanguageKbn(DispItemList.First(x => x.Term.TERM_ID == 0 && x.Term.TERM_NO_CD == term.TERM_NO_CD).Gwa.Clone());
              // The gateway id is taken from the connection's last inserted row id. _DataLoad
              // later pairs gateway and terminal by TERM_ID == GWA_ID, so this id is what links
              // them.
              gwa.GWA_ID = sqlConn.LastInsertRowId;
              gwa.Insert(sqlConn);
            });

          // Newix変換
          new NewixDataConverter(true).ConvertIxgToNewix(sqlConn, _oldTermList, updateTermList);
          // Commit is the last step inside the transaction; an exception before it leaves nothing
          // committed.
          trans.Commit();
        });

        // 連動データを更新
        SystemDataList.Reload(sqlConn, SystemDataList.EReloadData.Room);

        // 再取得
        _DataLoad(sqlConn);
        // Reloading replaces DispItemList and both before-update lists, so the next save diffs
        // against what was just stored; the grid must then be rebound to the new list.
        gdBase.SetDataBinding(DispItemList, "");

        // 色設定初期化
        gdBase.CellsEditClear();

        // 変更した行の列を再設定
        for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
        {
          // Each row's enable state is recomputed from column 0, since the new binding starts from
          // default cell states.
          _Grid_RowCellsStatusUpdate(i, 0);
        }
        return true;
      }
      catch (Exception e)
      {
        AppCommon.Logger.Error(e, e.Message);
        // Save errors are logged and rethrown, so the caller decides how to report them.
        throw;
      }
    }

    /// <summary>
    /// 入力エラーがあるか
    /// </summary>
    private bool _HasInputErr(SQLiteConnection sqlConn, ref string errMsg)
    {
      // Returns true when there is an error; the save goes on only on false.
      bool check = false;

      // 行ごとのチェック
      int sRow = gdBase.Rows.Fixed + gdBase.Rows.Frozen;
      int sCol = gdBase.Cols.Fixed + gdBase.Cols.Frozen;
      for (int i = sRow; i < gdBase.Rows.Count; i++)
      {
        #region 行ごとチェック
        for (int n = sCol; n < gdBase.Cols.Count; n++)
        {
          var col = gdBase.Cols[n];
          if (col.Visible)
          {
            var range = gdBase.GetCellRange(i, n);
            var cellStyle = range.StyleNew;
            string fieldName = col.Name;
            string cellData = SSCommon.TryParseString(gdBase.GetData(i, n));

            #region 結果表示項目
            // 入力可能時のみチェック
            if ((bool)gdBase.GetData(i, (int)_EField.GW_GATEWAY_INFO_USE_KBN))
            {
              switch (fieldName)
              {
                case nameof(_EField.GW_GATEWAY_INFO_USE_KBN):
                case nameof(_EField.GW_GATEWAY_INFO_IVR_LANGUAGE_JPN_KBN):
                case nameof(_EField.GW_GATEWAY_INFO_IVR_LANGUAGE_ENG_KBN):
                case nameof(_EField.GW_GATEWAY_INFO_IVR_LANGUAGE_FRE_KBN):
                case nameof(_EField.GW_GATEWAY_INFO_IVR_LANGUAGE_SPA_KBN):
                case nameof(_EField.GW_GATEWAY_INFO_IVR_LANGUAGE_DUT_KBN):
                case nameof(_EField.GW_GATEWAY_INFO_IVR_LANGUAGE_GER_KBN):
                case nameof(_EField.GW_GATEWAY_INFO_IVR_LANGUAGE_ITA_KBN):
                case nameof(_EField.GW_GATEWAY_INFO_IVR_LANGUAGE_NOR_KBN):
                case nameof(_EField.GW_GATEWAY_INFO_IVR_LANGUAGE_FIN_KBN):
                  continue;
              }

              var ret = _CheckInputItemColumn(gdBase, fieldName, cellData);
              if (ret != null)
              {
                errMsg = ret;
                check = true;
                cellStyle.BackColor = SSConst.m_ColorErr;
                // Only the first failing column of a row is marked with the error color.
                break;
              }
            }
            #endregion
          }
        }
        // The row scan stops once errMsg differs from string.Empty, so it ends after the first row
        // holding an error and only that row is marked.
        if (errMsg != string.Empty)
        {
          break;
        }
        #endregion
      }

      // 登録上限の確認
      int count = DispItemList.Count(x => x.GW_GATEWAY_INFO_USE_KBN);
      // The limit counts used rows against every device kind for which Device.IsGw or
      // Device.IsMobileApp is true, so gateways and mobile apps share one upper limit.
      var kbnList = Enum.GetValues(typeof(QuaviLin.IxgConsts.EDeviceKbn)).Cast<IxgConsts.EDeviceKbn>()
        .Where(x => Device.IsGw(x) || Device.IsMobileApp(x)).ToArray();
      string upperChk = ErrChkCommon.UpperLimitCheckTermCount(sqlConn, count, kbnList);
      if (upperChk != null)
      {
        errMsg = upperChk;
        check = true;
      }

      // False here means no error at all.
      if (!check)
      {
        return false;
      }

      // メッセージ未設定時は警告メッセージを設定
      if (string.IsNullOrEmpty(errMsg))
      {
        // When a check flagged an error but left an empty message, the generic list-update warning
        // is returned instead.
        errMsg = MessageCommon.MsgWarListUpdate;
      }

      return true;
    }

    /// <summary>
    /// 初期表示言語を選択しているカラムを取得
    /// </summary>
    /// <param name="rowIndex"></param>
    /// <returns></returns>
    private int _GetSelectIVRLanguageColIndex(int rowIndex)
    {
      // A null cell makes ToString throw, and a kbn with no key in _selectLanguageColIndexDic
      // (such as 6 or 7) makes the lookup throw KeyNotFoundException.
      var initialLanguageKbn = int.Parse((gdBase.GetData(rowIndex, (int)_EField.GW_GATEWAY_INFO_IVR_INITIAL_LANGUAGE_KBN)).ToString());
      return (int)_selectLanguageColIndexDic[initialLanguageKbn];
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the grid and the required-input label. The columns the rest of the class indexes by
    /// _EField are set up in _GridSetup.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(ListGatewayInfo));
      this.gdBase = new IxgC1FlexGrid();
      this.lblInputRequired = new Label();
      ((ISupportInitialize)(this.gdBase)).BeginInit();
      this.SuspendLayout();
      // 
      // gdBase
      // 
      this.gdBase.AllowDragging = AllowDraggingEnum.None;
      this.gdBase.AllowEditFlagUpdate = true;
      this.gdBase.AllowFiltering = true;
      this.gdBase.AllowMerging = AllowMergingEnum.Custom;
      this.gdBase.AllowSorting = AllowSortingEnum.None;
      this.gdBase.AutoClipboard = true;
      this.gdBase.ClipboardCopyWithHide = false;
      this.gdBase.ClipboardCopyWithZeroWidth = true;
      this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:\"BackColor:AliceBlue;\";}\t";
      this.gdBase.Dock = DockStyle.Fill;
      this.gdBase.DrawMode = DrawModeEnum.OwnerDraw;
      this.gdBase.HelpEnabled = true;
      this.gdBase.KeyActionTab = KeyActionEnum.MoveAcrossOut;
      this.gdBase.Location = new Point(0, 0);
      this.gdBase.Name = "gdBase";
      this.gdBase.NullEmptyString = ";";
      this.gdBase.Rows.Count = 5;
      this.gdBase.Rows.DefaultSize = 18;
      this.gdBase.Rows.Fixed = 5;
      this.gdBase.ScrollBars = ScrollBars.Vertical;
      this.gdBase.ScrollOptions = ScrollFlags.DelayedScroll;
      this.gdBase.Size = new Size(300, 300);
      this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
      this.gdBase.TabIndex = 4;
      // 
      // lblInputRequired
      // 
      this.lblInputRequired.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.lblInputRequired.AutoSize = true;
      this.lblInputRequired.BackColor = Color.Transparent;
      this.lblInputRequired.ForeColor = Color.Red;
      this.lblInputRequired.Location = new Point(229, 9);
      this.lblInputRequired.Name = "lblInputRequired";
      this.lblInputRequired.Size = new Size(35, 12);
      this.lblInputRequired.TabIndex = 7;
      this.lblInputRequired.Text = "label1";
      // 
      // ListGatewayInfo
      // 
      this.AutoScaleMode = AutoScaleMode.None;
      this.ClientSize = new Size(300, 300);
      this.Controls.Add(this.lblInputRequired);
      this.Controls.Add(this.gdBase);
      this.Name = "ListGatewayInfo";
      this.Text = "ListElectricKeySetting";
      ((ISupportInitialize)(this.gdBase)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// リスト 着信拠点情報
    /// </summary>
    public class ListItem : IxgListBase.ListItemBase
    {
      /// <summary>拠点No</summary>
      public int GW_GATEWAY_INFO_GWA_NO { get => Gwa.GWA_NO; set => Gwa.GWA_NO = value; }
      /// <summary>端末種別</summary>
      public string GW_GATEWAY_INFO_DEVICE_TYPE { get; }
      /// <summary>使用</summary>
      public bool GW_GATEWAY_INFO_USE_KBN { get; set; }
      /// <summary>拠点名称 </summary>
      public string GW_GATEWAY_INFO_GWA_NM { get => Term.TERM_NM; set => Term.TERM_NM = value; }
      /// <summary>話中の着信制御</summary>
      public int GW_GATEWAY_INFO_BUSY_PRIORYTY_KBN { get => Gwa.BUSY_PRIORYTY_KBN; set => Gwa.BUSY_PRIORYTY_KBN = value; }
      /// <summary>呼出時間（秒）</summary>
      public int GW_GATEWAY_INFO_CALL_DISCONN_SEC_NUM { get => Gwa.CALL_DISCONN_SEC_NUM; set => Gwa.CALL_DISCONN_SEC_NUM = value; }
      /// <summary>通話時間（秒）</summary>
      public int GW_GATEWAY_INFO_TALK_DISCONN_SEC_NUM { get => Gwa.TALK_DISCONN_SEC_NUM; set => Gwa.TALK_DISCONN_SEC_NUM = value; }
      /// <summary>会話CH保持数</summary>
      public int GW_GATEWAY_INFO_TALK_CH_NUM { get => Gwa.TALK_CH_NUM; set => Gwa.TALK_CH_NUM = value; }
      /// <summary>初期表示言語</summary>
      public int GW_GATEWAY_INFO_IVR_INITIAL_LANGUAGE_KBN { get => Gwa.IVR_INITIAL_LANGUAGE_KBN; set => Gwa.IVR_INITIAL_LANGUAGE_KBN = value; }
      /// <summary>英語使用</summary>
      public bool GW_GATEWAY_INFO_IVR_LANGUAGE_ENG_KBN { get => Gwa.IVR_LANGUAGE_ENG_KBN.ToString() == "1"; set => Gwa.IVR_LANGUAGE_ENG_KBN = int.Parse(value ? "1" : "2"); }
      /// <summary>フランス語使用</summary>
      public bool GW_GATEWAY_INFO_IVR_LANGUAGE_FRE_KBN { get => Gwa.IVR_LANGUAGE_FRE_KBN.ToString() == "1"; set => Gwa.IVR_LANGUAGE_FRE_KBN = int.Parse(value ? "1" : "2"); }
      /// <summary>オランダ語使用</summary>
      public bool GW_GATEWAY_INFO_IVR_LANGUAGE_DUT_KBN { get => Gwa.IVR_LANGUAGE_DUT_KBN.ToString() == "1"; set => Gwa.IVR_LANGUAGE_DUT_KBN = int.Parse(value ? "1" : "2"); }
      /// <summary>スペイン語使用</summary>
      public bool GW_GATEWAY_INFO_IVR_LANGUAGE_SPA_KBN { get => Gwa.IVR_LANGUAGE_SPA_KBN.ToString() == "1"; set => Gwa.IVR_LANGUAGE_SPA_KBN = int.Parse(value ? "1" : "2"); }
      /// <summary>ドイツ語使用</summary>
      public bool GW_GATEWAY_INFO_IVR_LANGUAGE_GER_KBN { get => Gwa.IVR_LANGUAGE_GER_KBN.ToString() == "1"; set => Gwa.IVR_LANGUAGE_GER_KBN = int.Parse(value ? "1" : "2"); }
      /// <summary>イタリア語使用</summary>
      public bool GW_GATEWAY_INFO_IVR_LANGUAGE_ITA_KBN { get => Gwa.IVR_LANGUAGE_ITA_KBN.ToString() == "1"; set => Gwa.IVR_LANGUAGE_ITA_KBN = int.Parse(value ? "1" : "2"); }
      /// <summary>ノルウェー語使用</summary>
      public bool GW_GATEWAY_INFO_IVR_LANGUAGE_NOR_KBN { get => Gwa.IVR_LANGUAGE_NOR_KBN.ToString() == "1"; set => Gwa.IVR_LANGUAGE_NOR_KBN = int.Parse(value ? "1" : "2"); }
      /// <summary>フィンランド語使用</summary>
      public bool GW_GATEWAY_INFO_IVR_LANGUAGE_FIN_KBN { get => Gwa.IVR_LANGUAGE_FIN_KBN.ToString() == "1"; set => Gwa.IVR_LANGUAGE_FIN_KBN = int.Parse(value ? "1" : "2"); }
      /// <summary>日本語使用</summary>
      public bool GW_GATEWAY_INFO_IVR_LANGUAGE_JPN_KBN { get => Gwa.IVR_LANGUAGE_JPN_KBN.ToString() == "1"; set => Gwa.IVR_LANGUAGE_JPN_KBN = int.Parse(value ? "1" : "2"); }
      /// <summary>外線着信後に操作が無かった場合に通話を切断する時間（秒）</summary>
      public int GW_IVR_TIMEOUT_NUM { get => Gwa.IVR_TIMEOUT_NUM; set => Gwa.IVR_TIMEOUT_NUM = value; }
      /// <summary>ローカル端末向けメッセージ伝達方式</summary>
      public int GW_COMMUNICATION_METHOD_KBN { get => Gwa.COMMUNICATION_METHOD_KBN; set => Gwa.COMMUNICATION_METHOD_KBN = value; }

      /// <summary>外線着信拠点</summary>
      public M_GWA Gwa { get; }
      /// <summary>外線着信先端末</summary>
      public M_TERM Term { get; }

      /// <summary>
      /// コンストラクタ
      /// </summary>
      public ListItem(M_GWA gwa, M_TERM term)
      {
        // Every setting property reads and writes through these two objects, so grid edits land on
        // them directly. Language flags read true only when the stored value is 1, and store 1
        // when checked and 2 when unchecked.
        Gwa = gwa;
        Term = term;

        GW_GATEWAY_INFO_GWA_NO = gwa.GWA_NO;
        // Every row shows the same type name, looked up by the gateway device kind's number as a
        // string.
        GW_GATEWAY_INFO_DEVICE_TYPE = MainDataList.DeviceTypes[((int)QuaviLin.IxgConsts.EDeviceKbn.IxgwGw).ToString()].TypeName;
        // The use flag is a plain property, not stored in Gwa. Rows start checked only when the
        // gateway has a positive id, and DoSave uses the flag alone to decide which rows to keep.
        GW_GATEWAY_INFO_USE_KBN = gwa.GWA_ID > 0;
      }
    }
  }
}
