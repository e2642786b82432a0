/*
 * Recolours the cells of one grid row after a usage combo box for a contact output changes. A
 * first switch sets every column that depends on the changed usage column to the uneditable
 * colour, and for outputs 1 and 2 may reset the unlock QR code cell. The paired relay column is
 * also greyed on some models. On models that pass IsReleaseNewixOrAfter, a second switch then
 * re-enables only the columns belonging to the chosen value. Each re-enabled cell gets the
 * editable colour when its grid value matches a baseline and the editing colour when it differs.
 * The baseline comes from SQLite for the row's node number when TDataList is null, and from the
 * received terminal data otherwise.
 */
namespace SupportTool.Displays
{
    using System;
    using System.Collections.Generic;
    using System.Data.SQLite;

    using Commons;
    using ConfigFiles;
    using Forms;

    public partial class ListContactOutput : ChildDisplay
    {
        /// <summary>
        /// コンボボックス背景色変更
        /// </summary>
        /// <param name="SqlConn">SQLite接続子</param>
        /// <param name="strKeyName">機種</param>
        /// <param name="intRow">行インデックス</param>
        /// <param name="strColName">列名</param>
        /// <param name="strValue">指定値</param>
        /// <param name="TDataList">受信データ</param>
        public void ChgComboBoxColSetting(SQLiteConnection SqlConn, string strKeyName, int intRow, string strColName,
            string strValue, TerminalDataList TDataList)
        {
            // The catch rethrows with a bare throw, so any exception from a grid lookup, database
            // read or parse reaches the caller with its original stack trace. Colours already
            // applied before the failure are not undone.
            try
            {
                // Starts false and is set once, just below. Every later baseline read branches on
                // it: true reads through SqlConn keyed by nodeNo, false reads the same column
                // names out of TDataList.
                var useDB = false;            // データ反映に下地に使用するデータ取得先 true:DB、false:受信したデータ
                // Stays true for every label in the first switch, including outputs 11 to 20 and
                // the option-relay label; only the default branch clears it. It gates both
                // relay-column steps, the greying after the first switch and the comparison at the
                // end.
                var isUsageCol = true;        // 接点出力の用途列か
                // Receives the split parts of a grouped database value (the alarm group or the
                // flashlight group). Code further down reads these parts by fixed position, so the
                // index used for each checkbox must match the order in which the group is stored.
                var strTempArray = new List<string>();
                // The row's BI_NODE_NO cell converted to text. It is the row key for every
                // DBDataRead and is read once here, so all baseline reads in this call use the
                // same key.
                var nodeNo = SSCommon.TryParseString(this.gdBase.GetData(intRow, "BI_NODE_NO"));

                // A null TDataList is the caller's way of asking for the database as the baseline.
                // Any non-null list keeps the received-data path for every comparison in this
                // call.
                if (TDataList == null)
                {
                    useDB = true;
                }

                // Maps the changed column name to a contact number and then to the name of the
                // relay column for that number, using two SettingKeys helpers. It is computed on
                // every call, but read only when isUsageCol is true, so non-usage columns never
                // index gdBase.Cols with it.
                var strRelayCol = QuaviLin.Commons.SettingKeys.
                    ContactOutputContactNoToKeyNameOptionRelay(QuaviLin.Commons.SettingKeys.ContactOutputKeyNameToContactNo(strColName));

                //---1.コンボボックス背景色変更--------------------------------------------
                switch (strColName)
                {
                    // Changing output 1's usage greys out all of its dependent columns: every
                    // alarm and flashlight checkbox, the recovery method, the event node number
                    // and its button, and the unlock QR code. This way no cell of the previous
                    // usage stays looking editable; the second switch then re-enables only what
                    // the new value needs.
                    case TblDef.TBL_CONTACT_OUTPUT_1_USAGE_VER3:
                        // Each name in this list must exist as a column in gdBase, because
                        // Cols[colName].Index is taken for it. A dependent column of output 1 that
                        // is missing from the list keeps whatever colour it had before the usage
                        // change.
                        foreach (var colName in new[]
                        {
                            TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLSEND_USUALLY,
                            TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLSEND_PRIORITY,
                            TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLSEND_URGENT,
                            TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLRECEIVE_USUALLY,
                            TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLRECEIVE_PRIORITY,
                            TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLRECEIVE_URGENT,
                            TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLING_USUALLY,
                            TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLING_PRIORITY,
                            TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLING_URGENT,
                            TblDef.TBL_CONTACT_OUTPUT_1_ALARM_PAGINGSEND_USUALLY,
                            TblDef.TBL_CONTACT_OUTPUT_1_ALARM_PAGINGSEND_URGENT,
                            TblDef.TBL_CONTACT_OUTPUT_1_ALARM_PAGINGRECEIVE_USUALLY,
                            TblDef.TBL_CONTACT_OUTPUT_1_ALARM_PAGINGRECEIVE_URGENT,
                            TblDef.TBL_CONTACT_OUTPUT_1_ALARM_MONITORED_USUALLY,
                            TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_CALLSEND_USUALLY,
                            TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_CALLSEND_PRIORITY,
                            TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_CALLSEND_URGENT,
                            TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_CALLING_USUALLY,
                            TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_CALLING_PRIORITY,
                            TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_CALLING_URGENT,
                            TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_RECOVERY,
                            TblDef.TBL_CONTACT_OUTPUT_1_SIF_EVENT_NODE_NO,
                            TblDef.TBL_CONTACT_OUTPUT_1_SIF_EVENT_NODE_NO_BTN,
                            TblDef.TBL_CONTACT_OUTPUT_1_UNLOCK_QR_CODE,
                        })
                        {
                            // Only the cell style is replaced; the cell values stay as they were,
                            // so a greyed checkbox can still hold a tick that later comparisons
                            // will see.
                            this.gdBase.GetCellRange(intRow, this.gdBase.Cols[colName].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        }

                        // 表示器QRコード連動以外は初期値に戻す
                        if (QuaviLin.Commons.Device.CanEditUnlockQrCode(strKeyName) && strValue != "4")
                        {
                            // Writes 2, the value the comment above calls the initial one, into
                            // output 1's unlock QR code cell. This happens whenever the model
                            // allows editing that cell and the new usage is not "4". For example,
                            // moving from "4" to "2" resets the cell, while reselecting "4" leaves
                            // the user's value alone.
                            this.gdBase.SetData(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_UNLOCK_QR_CODE].Index, 2);
                        }
                        break;
                    // Output 2 gets the same greying and QR reset as output 1 over its own
                    // output-2 columns, so the two lists have to stay in step when a dependent
                    // column is added to one output.
                    case TblDef.TBL_CONTACT_OUTPUT_2_USAGE_VER3:
                        // Twenty-four output-2 column names, the same kinds and order as output
                        // 1's list; each must be a real grid column.
                        foreach (var colName in new[]
                        {
                            TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLSEND_USUALLY,
                            TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLSEND_PRIORITY,
                            TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLSEND_URGENT,
                            TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLRECEIVE_USUALLY,
                            TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLRECEIVE_PRIORITY,
                            TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLRECEIVE_URGENT,
                            TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLING_USUALLY,
                            TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLING_PRIORITY,
                            TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLING_URGENT,
                            TblDef.TBL_CONTACT_OUTPUT_2_ALARM_PAGINGSEND_USUALLY,
                            TblDef.TBL_CONTACT_OUTPUT_2_ALARM_PAGINGSEND_URGENT,
                            TblDef.TBL_CONTACT_OUTPUT_2_ALARM_PAGINGRECEIVE_USUALLY,
                            TblDef.TBL_CONTACT_OUTPUT_2_ALARM_PAGINGRECEIVE_URGENT,
                            TblDef.TBL_CONTACT_OUTPUT_2_ALARM_MONITORED_USUALLY,
                            TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_CALLSEND_USUALLY,
                            TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_CALLSEND_PRIORITY,
                            TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_CALLSEND_URGENT,
                            TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_CALLING_USUALLY,
                            TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_CALLING_PRIORITY,
                            TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_CALLING_URGENT,
                            TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_RECOVERY,
                            TblDef.TBL_CONTACT_OUTPUT_2_SIF_EVENT_NODE_NO,
                            TblDef.TBL_CONTACT_OUTPUT_2_SIF_EVENT_NODE_NO_BTN,
                            TblDef.TBL_CONTACT_OUTPUT_2_UNLOCK_QR_CODE,
                        })
                        {
                            // Style only, as for output 1; the values in these output-2 cells are
                            // left untouched.
                            this.gdBase.GetCellRange(intRow, this.gdBase.Cols[colName].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        }

                        // 表示器QRコード連動以外は初期値に戻す
                        if (QuaviLin.Commons.Device.CanEditUnlockQrCode(strKeyName) && strValue != "4")
                        {
                            // Resets output 2's unlock QR code cell to 2 under the same condition
                            // as output 1: the model can edit it and the chosen usage is anything
                            // but "4".
                            this.gdBase.SetData(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_2_UNLOCK_QR_CODE].Index, 2);
                        }
                        break;
                    // Outputs 3 to 10 have only the event node number and its selector button as
                    // dependents, so a usage change greys just those two cells and resets no
                    // value.
                    case TblDef.TBL_CONTACT_OUTPUT_3_USAGE_VER3:
                        // The node-number cell and its button are always coloured as a pair in
                        // this switch.
                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_3_SIF_EVENT_NODE_NO].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_3_SIF_EVENT_NODE_NO_BTN].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        break;
                    // Output 4 repeats output 3's two-cell greying with its own column constants.
                    case TblDef.TBL_CONTACT_OUTPUT_4_USAGE_VER3:
                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_4_SIF_EVENT_NODE_NO].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_4_SIF_EVENT_NODE_NO_BTN].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        break;
                    case TblDef.TBL_CONTACT_OUTPUT_5_USAGE_VER3:
                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_5_SIF_EVENT_NODE_NO].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_5_SIF_EVENT_NODE_NO_BTN].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        break;
                    case TblDef.TBL_CONTACT_OUTPUT_6_USAGE_VER3:
                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_6_SIF_EVENT_NODE_NO].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_6_SIF_EVENT_NODE_NO_BTN].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        break;
                    case TblDef.TBL_CONTACT_OUTPUT_7_USAGE_VER3:
                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_7_SIF_EVENT_NODE_NO].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_7_SIF_EVENT_NODE_NO_BTN].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        break;
                    case TblDef.TBL_CONTACT_OUTPUT_8_USAGE_VER3:
                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_8_SIF_EVENT_NODE_NO].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_8_SIF_EVENT_NODE_NO_BTN].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        break;
                    case TblDef.TBL_CONTACT_OUTPUT_9_USAGE_VER3:
                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_9_SIF_EVENT_NODE_NO].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_9_SIF_EVENT_NODE_NO_BTN].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        break;
                    // Output 10 is the last output that has dependent cells to grey in this
                    // switch.
                    case TblDef.TBL_CONTACT_OUTPUT_10_USAGE_VER3:
                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_10_SIF_EVENT_NODE_NO].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_10_SIF_EVENT_NODE_NO_BTN].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                        break;

                    // Outputs 11 to 20 have nothing to grey here. Their empty cases exist so that
                    // isUsageCol stays true, which still lets the relay-column steps below run for
                    // them.
                    case TblDef.TBL_CONTACT_OUTPUT_11_USAGE_VER3:
                        break;
                    case TblDef.TBL_CONTACT_OUTPUT_12_USAGE_VER3:
                        break;
                    case TblDef.TBL_CONTACT_OUTPUT_13_USAGE_VER3:
                        break;
                    case TblDef.TBL_CONTACT_OUTPUT_14_USAGE_VER3:
                        break;
                    case TblDef.TBL_CONTACT_OUTPUT_15_USAGE_VER3:
                        break;
                    case TblDef.TBL_CONTACT_OUTPUT_16_USAGE_VER3:
                        break;
                    case TblDef.TBL_CONTACT_OUTPUT_17_USAGE_VER3:
                        break;
                    case TblDef.TBL_CONTACT_OUTPUT_18_USAGE_VER3:
                        break;
                    case TblDef.TBL_CONTACT_OUTPUT_19_USAGE_VER3:
                        break;
                    case TblDef.TBL_CONTACT_OUTPUT_20_USAGE_VER3:
                        break;
                    // A literal label rather than a TblDef constant. A caller must pass exactly
                    // this text as strColName to reach this case and keep isUsageCol true.
                    case "オプションリレー連動処理":
                        break;
                    // Any other column name, such as one of the checkbox columns, counts as a
                    // non-usage change.
                    default:
                        // Clearing this skips both relay-column steps. The second switch still
                        // runs but finds no matching case, so nothing else is recoloured.
                        isUsageCol = false;
                        break;
                }

                // On models where the feature-setting relay check returns false, the relay column
                // paired with the changed usage column is greyed on every usage change, whatever
                // value was chosen. The block at the end of the method can recolour it again when
                // the value is "1".
                if (isUsageCol && !QuaviLin.Commons.Device.CanUseContactOutputOptionRelayIfFeatureIsSet(strKeyName))
                {
                    // strRelayCol is looked up by name, so the derived relay column must exist in
                    // the grid for every usage label that can reach this line.
                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[strRelayCol].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }

                // The re-enabling pass runs only for models passing IsReleaseNewixOrAfter. For
                // other models the method ends with the dependent cells greyed and nothing
                // switched back to an editable colour.
                if (QuaviLin.Commons.Device.IsReleaseNewixOrAfter(strKeyName))
                {
                    // Reused for one cell at a time and overwritten before each comparison, so
                    // within a block the read always has to come before the colouring that uses
                    // it.
                    var dbVal = string.Empty;       // DBから取得した値
                    // The grid's current text for single-value cells (recovery method, event node
                    // number, unlock QR code, relay). It is compared with dbVal by plain string
                    // equality, so "01" and "1" count as different.
                    var dispVal = string.Empty;     // 画面に表示されている値
                    // Parsed from a checkbox cell and compared with dbVal under the rule that "1"
                    // pairs with ticked and "2" with unticked.
                    var isChecked = false;          // 画面のチェック状態

                    // Switches on the same column name as the first switch, but now only
                    // re-enables columns belonging to the value just chosen in strValue.
                    switch (strColName)
                    {
                        // Output 1 has the widest set of branches: alarm, flashlight, event,
                        // output time and QR code.
                        case TblDef.TBL_CONTACT_OUTPUT_1_USAGE_VER3:
                            // Only the values "2", "5", "7", "6" and "4" have branches. Any other
                            // value leaves output 1's dependent cells in the greyed state set by
                            // the first switch.
                            switch (strValue)
                            {
                                // In the alarm branch, the database path reads the whole alarm
                                // group once and takes items by position. The received-data path
                                // reads each checkbox column from TDataList by its own name.
                                case "2":
                                    // アラーム
                                    if (useDB)
                                    {
                                        // Items 0 to 13 of this split group feed, in order: three
                                        // CALLSEND cells, three CALLRECEIVE cells, three CALLING
                                        // cells, two PAGINGSEND cells, two PAGINGRECEIVE cells and
                                        // one MONITORED cell.
                                        strTempArray = SSCommon.SubStringData(
                                            SSCommon.DBDataRead(SqlConn, nodeNo, TblDef.TBL_CONTACT_OUTPUT_1_ALARM));
                                        // Item 0 is the baseline for CALLSEND_USUALLY.
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 0);
                                    }
                                    else
                                    {
                                        // Keyed by column name, so the received-data path does not
                                        // depend on the positional order used on the database
                                        // path.
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLSEND_USUALLY);
                                    }

                                    // 通常
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLSEND_USUALLY));
                                    // The cell gets the editable colour when the tick agrees with
                                    // the baseline ("1" with ticked, "2" with unticked) and the
                                    // editing colour otherwise. For example, baseline "2" with the
                                    // box ticked fails both clauses and gives m_ColorEditing. A
                                    // baseline other than "1" or "2" always gives the editing
                                    // colour, whatever the tick.
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLSEND_USUALLY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                    // 至急
                                    if (useDB)
                                    {
                                        // Item 1 pairs with CALLSEND_PRIORITY. strTempArray is not
                                        // read again between items, so it must have been filled at
                                        // the top of this branch.
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 1);
                                    }
                                    else
                                    {
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLSEND_PRIORITY);
                                    }
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLSEND_PRIORITY));
                                    // Same tick-against-baseline rule; for example, baseline "1"
                                    // with the box ticked gives m_ColorEditable.
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLSEND_PRIORITY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                    // 特別
                                    if (useDB)
                                    {
                                        // Item 2 pairs with CALLSEND_URGENT and completes the
                                        // first triple.
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 2);
                                    }
                                    else
                                    {
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLSEND_URGENT);
                                    }
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLSEND_URGENT));
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLSEND_URGENT].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                    // 通常
                                    if (useDB)
                                    {
                                        // Items 3, 4 and 5 form the CALLRECEIVE triple.
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 3);
                                    }
                                    else
                                    {
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLRECEIVE_USUALLY);
                                    }
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLRECEIVE_USUALLY));
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLRECEIVE_USUALLY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                    // 至急
                                    if (useDB)
                                    {
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 4);
                                    }
                                    else
                                    {
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLRECEIVE_PRIORITY);
                                    }
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLRECEIVE_PRIORITY));
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLRECEIVE_PRIORITY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                    // 特別
                                    if (useDB)
                                    {
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 5);
                                    }
                                    else
                                    {
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLRECEIVE_URGENT);
                                    }
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLRECEIVE_URGENT));
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLRECEIVE_URGENT].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                    // 通常
                                    if (useDB)
                                    {
                                        // Items 6, 7 and 8 form the CALLING triple.
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 6);
                                    }
                                    else
                                    {
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLING_USUALLY);
                                    }
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLING_USUALLY));
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLING_USUALLY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                    // 至急
                                    if (useDB)
                                    {
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 7);
                                    }
                                    else
                                    {
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLING_PRIORITY);
                                    }
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLING_PRIORITY));
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLING_PRIORITY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                    // 特別
                                    if (useDB)
                                    {
                                        // Item 8 pairs with CALLING_URGENT, the last cell coloured
                                        // before the paging-send check.
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 8);
                                    }
                                    else
                                    {
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLING_URGENT);
                                    }
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLING_URGENT));
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_ALARM_CALLING_URGENT].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                    // Paging-send items 9 and 10 are used only for models passing
                                    // CanEditContactOutput_AlermPagingSend. For other models those
                                    // two cells stay greyed, and the items after them still come
                                    // from fixed positions 11 onward.
                                    if (QuaviLin.Commons.Device.CanEditContactOutput_AlermPagingSend(strKeyName))
                                    {
                                        // 通常
                                        if (useDB)
                                        {
                                            // Item 9 pairs with PAGINGSEND_USUALLY.
                                            dbVal = SSCommon.GetArrayItem(strTempArray, 9);
                                        }
                                        else
                                        {
                                            dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_PAGINGSEND_USUALLY);
                                        }
                                        isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_PAGINGSEND_USUALLY));
                                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_ALARM_PAGINGSEND_USUALLY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                        // 至急
                                        if (useDB)
                                        {
                                            // Item 10 pairs with PAGINGSEND_URGENT; paging-send
                                            // has no priority cell, so the group moves straight on
                                            // to paging-receive.
                                            dbVal = SSCommon.GetArrayItem(strTempArray, 10);
                                        }
                                        else
                                        {
                                            dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_PAGINGSEND_URGENT);
                                        }
                                        isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_PAGINGSEND_URGENT));
                                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_ALARM_PAGINGSEND_URGENT].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                    }

                                    // 通常
                                    if (useDB)
                                    {
                                        // Item 11 starts the two paging-receive cells and is read
                                        // on every model, whether or not 9 and 10 were skipped.
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 11);
                                    }
                                    else
                                    {
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_PAGINGRECEIVE_USUALLY);
                                    }
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_PAGINGRECEIVE_USUALLY));
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_ALARM_PAGINGRECEIVE_USUALLY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                    // 至急
                                    if (useDB)
                                    {
                                        // Item 12 pairs with PAGINGRECEIVE_URGENT.
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 12);
                                    }
                                    else
                                    {
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_PAGINGRECEIVE_URGENT);
                                    }
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_PAGINGRECEIVE_URGENT));
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_ALARM_PAGINGRECEIVE_URGENT].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                    // Item 13, the monitored cell, is recoloured only for models
                                    // passing CanSaveContactOutput_AlermMonitored; on other models
                                    // it keeps the greyed style.
                                    if (QuaviLin.Commons.Device.CanSaveContactOutput_AlermMonitored(strKeyName))
                                    {
                                        // IP監視設定 通常
                                        if (useDB)
                                        {
                                            // Position 13 is the last one taken from the alarm
                                            // group.
                                            dbVal = SSCommon.GetArrayItem(strTempArray, 13);
                                        }
                                        else
                                        {
                                            dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_MONITORED_USUALLY); // IP監視設定 通常
                                        }
                                        isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_1_ALARM_MONITORED_USUALLY)); // IP監視設定 通常
                                        // Same tick-against-baseline rule as the other alarm
                                        // cells.
                                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_ALARM_MONITORED_USUALLY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                    }

                                    // 自動設定〜発報先連動
                                    this.IxgAlertSelectionChange(intRow, strKeyName, 1);
                                    // The alarm branch ends after IxgAlertSelectionChange has run
                                    // for output number 1, with all alarm cells already
                                    // recoloured.
                                    break;

                                // The flashlight group is read from the database and split here on
                                // both paths, because the read does not check useDB. Its items are
                                // used only when useDB is true; otherwise each column comes from
                                // TDataList.
                                case "5":
                                    // 表示灯制御
                                    strTempArray = SSCommon.SubStringData(
                                        SSCommon.DBDataRead(SqlConn, nodeNo, TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT));

                                    // CALLSEND usually (item 0) and urgent (item 2) are recoloured
                                    // only for models passing
                                    // CanEditContactOutput_CallSendUsuallyUrgent; skipped cells
                                    // stay greyed.
                                    if (QuaviLin.Commons.Device.CanEditContactOutput_CallSendUsuallyUrgent(strKeyName))
                                    {
                                        // 通常
                                        if (useDB)
                                        {
                                            // Item 0 of the flashlight group, not of the alarm
                                            // group, because strTempArray was just replaced.
                                            dbVal = SSCommon.GetArrayItem(strTempArray, 0);
                                        }
                                        else
                                        {
                                            dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_CALLSEND_USUALLY);
                                        }
                                        isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_CALLSEND_USUALLY));
                                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_CALLSEND_USUALLY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                    }

                                    // 至急
                                    if (useDB)
                                    {
                                        // Priority has no model check, so for every model reaching
                                        // this branch item 1 sets the CALLSEND_PRIORITY colour.
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 1);
                                    }
                                    else
                                    {
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_CALLSEND_PRIORITY);
                                    }
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_CALLSEND_PRIORITY));
                                    // For example, baseline "1" with an unticked box fails both
                                    // clauses and gives m_ColorEditing.
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_CALLSEND_PRIORITY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                    // The same model check as for item 0 now guards item 2.
                                    if (QuaviLin.Commons.Device.CanEditContactOutput_CallSendUsuallyUrgent(strKeyName))
                                    {
                                        // 特別
                                        if (useDB)
                                        {
                                            // Item 2 pairs with CALLSEND_URGENT.
                                            dbVal = SSCommon.GetArrayItem(strTempArray, 2);
                                        }
                                        else
                                        {
                                            dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_CALLSEND_URGENT);
                                        }
                                        isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_CALLSEND_URGENT));
                                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_CALLSEND_URGENT].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                    }

                                    // The CALLING cells (items 3, 4, 5) follow the same pattern:
                                    // CanEditContactOutput_CallingUsuallyUrgent guards usually and
                                    // urgent, and priority is always recoloured.
                                    if (QuaviLin.Commons.Device.CanEditContactOutput_CallingUsuallyUrgent(strKeyName))
                                    {
                                        // 通常
                                        if (useDB)
                                        {
                                            dbVal = SSCommon.GetArrayItem(strTempArray, 3);
                                        }
                                        else
                                        {
                                            dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_CALLING_USUALLY);
                                        }
                                        isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_CALLING_USUALLY));
                                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_CALLING_USUALLY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                    }

                                    // 至急
                                    if (useDB)
                                    {
                                        // Item 4, CALLING_PRIORITY, is used on every model that
                                        // reaches this branch.
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 4);
                                    }
                                    else
                                    {
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_CALLING_PRIORITY);
                                    }
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_CALLING_PRIORITY));
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_CALLING_PRIORITY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                    // Item 5 is guarded by the same check as item 3.
                                    if (QuaviLin.Commons.Device.CanEditContactOutput_CallingUsuallyUrgent(strKeyName))
                                    {
                                        // 特別
                                        if (useDB)
                                        {
                                            dbVal = SSCommon.GetArrayItem(strTempArray, 5);
                                        }
                                        else
                                        {
                                            dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_CALLING_URGENT);
                                        }
                                        isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_CALLING_URGENT));
                                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_CALLING_URGENT].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                    }

                                    // Recovery method is a single value outside the split group.
                                    // It is read on its own and compared as text, not with the
                                    // tick rule, and only on models passing
                                    // CanEditContactOutput_RecoveryMethod.
                                    if (QuaviLin.Commons.Device.CanEditContactOutput_RecoveryMethod(strKeyName))
                                    {
                                        if (useDB)
                                        {
                                            // Reads only the recovery column for this node, not
                                            // the flashlight group.
                                            dbVal = SSCommon.DBDataRead(SqlConn, nodeNo, TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_RECOVERY);
                                        }
                                        else
                                        {
                                            dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_RECOVERY);
                                        }
                                        // The displayed value is turned into text so it can be
                                        // compared with the string baseline.
                                        dispVal = SSCommon.TryParseString(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_RECOVERY));
                                        // For example, baseline "1" and grid text "1" give
                                        // m_ColorEditable; any textual difference gives
                                        // m_ColorEditing.
                                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_FLASHLIGHT_RECOVERY].Index).StyleNew.BackColor = dbVal == dispVal ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                    }
                                    break;

                                // Output 1's event node number and its button are re-enabled only
                                // when strKeyName equals the one model key compared literally
                                // here. The output-time cells below are enabled for every model.
                                case "7":
                                    // 装置イベント発報
                                    if ("IXW-MA" == strKeyName)
                                    {
                                        if (useDB)
                                        {
                                            // The stored value may be either a node number or a
                                            // reference into the event table.
                                            dbVal = SSCommon.DBDataRead(SqlConn, nodeNo, TblDef.TBL_CONTACT_OUTPUT_1_SIF_EVENT_NODE_NO);
                                            // This is a case-sensitive prefix test. After a match,
                                            // the database baseline becomes the event's node
                                            // number, so both sides of the comparison are node
                                            // numbers.
                                            if (dbVal.StartsWith("Tbl"))
                                            {
                                                // dbValがSIFイベントテーブルのPKかチェック
                                                // PKの場合はデータベースより該当のSIFイベントのノード番号を取得する
                                                dbVal = SSCommon.DBGetNodeNo(SqlConn, dbVal);
                                            }
                                        }
                                        else
                                        {
                                            // The received-data value is compared as read, with no
                                            // prefix conversion.
                                            dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_1_SIF_EVENT_NODE_NO);
                                        }
                                        // The node number shown in the grid, as text.
                                        dispVal = SSCommon.TryParseString(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_1_SIF_EVENT_NODE_NO));
                                        // For example, stored "Tbl…" resolves to "12" and the grid
                                        // shows "12", which gives m_ColorEditable.
                                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_SIF_EVENT_NODE_NO].Index).StyleNew.BackColor = dbVal == dispVal ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                        // The selector button holds no value to compare, so it is
                                        // made editable together with the node-number cell.
                                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_SIF_EVENT_NODE_NO_BTN].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                                    }

                                    // The two output-time cells are not in the greying list, so
                                    // only this branch and the "6" branch change them: value "7"
                                    // makes them editable, "6" greys them.
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_OUTPUT_TIME_SEL].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_OUTPUT_TIME].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                                    break;
                                // The output-time cells change and nothing else; every other
                                // output-1 cell stays as the first switch left it.
                                case "6":
                                    // 出力時間制御
                                    // NOTE: 「出力時間選択」「出力時間(s)」は編集不可に変更
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_OUTPUT_TIME_SEL].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_OUTPUT_TIME].Index).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                    // They stay greyed until a later change to value "7"
                                    // re-enables them.
                                    break;

                                // The unlock QR code cell is compared as text, and only on models
                                // passing CanEditUnlockQrCode. On other models it stays greyed.
                                case "4":  // 表示器QRコード連動
                                    if (QuaviLin.Commons.Device.CanEditUnlockQrCode(strKeyName))
                                    {
                                        if (useDB)
                                        {
                                            // A single-column read for this node's unlock QR code
                                            // setting.
                                            dbVal = SSCommon.DBDataRead(SqlConn, nodeNo, TblDef.TBL_CONTACT_OUTPUT_1_UNLOCK_QR_CODE);
                                        }
                                        else
                                        {
                                            dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_1_UNLOCK_QR_CODE);
                                        }

                                        // Grid value as text, compared by plain equality.
                                        dispVal = SSCommon.TryParseString(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_1_UNLOCK_QR_CODE));
                                        // The column index is looked up once and used for the
                                        // style change that follows.
                                        var colIdx = this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_1_UNLOCK_QR_CODE].Index;
                                        this.gdBase.GetCellRange(intRow, colIdx).StyleNew.BackColor
                                            = dbVal == dispVal ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                    }
                                    // Only this branch leaves the QR cell's value untouched,
                                    // because the first switch resets it only for values other
                                    // than "4".
                                    break;
                            }
                            // Ends output 1; only one usage column is handled per call.
                            break;
                        // Output 2 mirrors output 1's alarm, flashlight, event and QR branches
                        // with output-2 columns. It has no "6" branch, and its "7" branch does not
                        // touch any output-time cells.
                        case TblDef.TBL_CONTACT_OUTPUT_2_USAGE_VER3:
                            // コンボボックス選択時表示更新
                            switch (strValue)
                            {
                                // The same fourteen-position alarm layout as output 1, read from
                                // output 2's alarm group.
                                case "2":
                                    // アラーム
                                    if (useDB)
                                    {
                                        // Items 0 to 13 of output 2's alarm group line up with the
                                        // same column kinds as output 1's.
                                        strTempArray = SSCommon.SubStringData(
                                            SSCommon.DBDataRead(SqlConn, nodeNo, TblDef.TBL_CONTACT_OUTPUT_2_ALARM));
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 0);
                                    }
                                    else
                                    {
                                        // Received-data path, keyed by output 2's column names.
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLSEND_USUALLY);
                                    }

                                    // アラーム発報:通常
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLSEND_USUALLY));
                                    // Tick rule: "1" with ticked or "2" with unticked gives the
                                    // editable colour.
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLSEND_USUALLY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                    // アラーム発報:至急
                                    if (useDB)
                                    {
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 1);
                                    }
                                    else
                                    {
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLSEND_PRIORITY);
                                    }
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLSEND_PRIORITY));
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLSEND_PRIORITY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                    // アラーム発報:特別
                                    if (useDB)
                                    {
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 2);
                                    }
                                    else
                                    {
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLSEND_URGENT);
                                    }
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLSEND_URGENT));
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLSEND_URGENT].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                    // アラーム復旧:通常
                                    if (useDB)
                                    {
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 3);
                                    }
                                    else
                                    {
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLRECEIVE_USUALLY);
                                    }
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLRECEIVE_USUALLY));
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLRECEIVE_USUALLY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                    // アラーム復旧:至急
                                    if (useDB)
                                    {
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 4);
                                    }
                                    else
                                    {
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLRECEIVE_PRIORITY);
                                    }
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLRECEIVE_PRIORITY));
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLRECEIVE_PRIORITY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                    // アラーム復旧:特別
                                    if (useDB)
                                    {
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 5);
                                    }
                                    else
                                    {
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLRECEIVE_URGENT);
                                    }
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLRECEIVE_URGENT));
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLRECEIVE_URGENT].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                    // アラーム鳴動:通常
                                    if (useDB)
                                    {
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 6);
                                    }
                                    else
                                    {
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLING_USUALLY);
                                    }
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLING_USUALLY));
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLING_USUALLY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                    // アラーム鳴動:至急
                                    if (useDB)
                                    {
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 7);
                                    }
                                    else
                                    {
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLING_PRIORITY);
                                    }
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLING_PRIORITY));
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLING_PRIORITY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                    // アラーム鳴動:特別
                                    if (useDB)
                                    {
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 8);
                                    }
                                    else
                                    {
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLING_URGENT);
                                    }
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLING_URGENT));
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_2_ALARM_CALLING_URGENT].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                    // Items 9 and 10 depend on the same paging-send model check as
                                    // for output 1.
                                    if (QuaviLin.Commons.Device.CanEditContactOutput_AlermPagingSend(strKeyName))
                                    {
                                        // 呼出し発報:通常
                                        if (useDB)
                                        {
                                            dbVal = SSCommon.GetArrayItem(strTempArray, 9);
                                        }
                                        else
                                        {
                                            dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_PAGINGSEND_USUALLY);
                                        }
                                        isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_PAGINGSEND_USUALLY));
                                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_2_ALARM_PAGINGSEND_USUALLY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                        // 呼出し発報:至急
                                        if (useDB)
                                        {
                                            dbVal = SSCommon.GetArrayItem(strTempArray, 10);
                                        }
                                        else
                                        {
                                            dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_PAGINGSEND_URGENT);
                                        }
                                        isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_PAGINGSEND_URGENT));
                                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_2_ALARM_PAGINGSEND_URGENT].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                    }

                                    // 呼出し復旧:通常
                                    if (useDB)
                                    {
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 11);
                                    }
                                    else
                                    {
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_PAGINGRECEIVE_USUALLY);
                                    }
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_PAGINGRECEIVE_USUALLY));
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_2_ALARM_PAGINGRECEIVE_USUALLY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                    // 呼出し復旧:至急
                                    if (useDB)
                                    {
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 12);
                                    }
                                    else
                                    {
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_PAGINGRECEIVE_URGENT);
                                    }
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_PAGINGRECEIVE_URGENT));
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_2_ALARM_PAGINGRECEIVE_URGENT].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                    // Item 13 depends on the same monitored-save model check as
                                    // for output 1.
                                    if (QuaviLin.Commons.Device.CanSaveContactOutput_AlermMonitored(strKeyName))
                                    {
                                        // IP監視設定 通常
                                        if (useDB)
                                        {
                                            dbVal = SSCommon.GetArrayItem(strTempArray, 13);
                                        }
                                        else
                                        {
                                            dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_MONITORED_USUALLY); // IP監視設定 通常
                                        }
                                        isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_2_ALARM_MONITORED_USUALLY));    // IP監視設定 通常
                                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_2_ALARM_MONITORED_USUALLY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                    }

                                    // 自動設定〜発報先連動
                                    this.IxgAlertSelectionChange(intRow, strKeyName, 2);
                                    // Leaves the alarm branch after IxgAlertSelectionChange has
                                    // run for output number 2.
                                    break;

                                // As for output 1, the flashlight group is read from the database
                                // on both paths, and its items are used only when useDB is true.
                                case "5":   // 表示灯制御
                                    // Replaces strTempArray with output 2's flashlight group.
                                    strTempArray = SSCommon.SubStringData(
                                        SSCommon.DBDataRead(SqlConn, nodeNo, TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT));

                                    // The usually and urgent cells are guarded by model checks;
                                    // priority is not.
                                    if (QuaviLin.Commons.Device.CanEditContactOutput_CallSendUsuallyUrgent(strKeyName))
                                    {
                                        // 通常
                                        if (useDB)
                                        {
                                            dbVal = SSCommon.GetArrayItem(strTempArray, 0);
                                        }
                                        else
                                        {
                                            dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_CALLSEND_USUALLY);
                                        }
                                        isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_CALLSEND_USUALLY)); // 通常
                                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_CALLSEND_USUALLY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                    }

                                    // 至急特別
                                    if (useDB)
                                    {
                                        // Item 1, CALLSEND_PRIORITY, is used on every model
                                        // reaching this branch.
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 1);
                                    }
                                    else
                                    {
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_CALLSEND_PRIORITY);
                                    }
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_CALLSEND_PRIORITY));
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_CALLSEND_PRIORITY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                    if (QuaviLin.Commons.Device.CanEditContactOutput_CallSendUsuallyUrgent(strKeyName))
                                    {
                                        // 至急特別
                                        if (useDB)
                                        {
                                            dbVal = SSCommon.GetArrayItem(strTempArray, 2);
                                        }
                                        else
                                        {
                                            dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_CALLSEND_URGENT);
                                        }
                                        isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_CALLSEND_URGENT));
                                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_CALLSEND_URGENT].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                    }

                                    if (QuaviLin.Commons.Device.CanEditContactOutput_CallingUsuallyUrgent(strKeyName))
                                    {
                                        // 通常
                                        if (useDB)
                                        {
                                            dbVal = SSCommon.GetArrayItem(strTempArray, 3);
                                        }
                                        else
                                        {
                                            dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_CALLING_USUALLY);
                                        }
                                        isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_CALLING_USUALLY));
                                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_CALLING_USUALLY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                    }

                                    // 至急特別
                                    if (useDB)
                                    {
                                        dbVal = SSCommon.GetArrayItem(strTempArray, 4);
                                    }
                                    else
                                    {
                                        dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_CALLING_PRIORITY);
                                    }
                                    isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_CALLING_PRIORITY));
                                    this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_CALLING_PRIORITY].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;

                                    if (QuaviLin.Commons.Device.CanEditContactOutput_CallingUsuallyUrgent(strKeyName))
                                    {
                                        // 至急特別
                                        if (useDB)
                                        {
                                            dbVal = SSCommon.GetArrayItem(strTempArray, 5);
                                        }
                                        else
                                        {
                                            dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_CALLING_URGENT);
                                        }
                                        isChecked = SSCommon.TryParseBoolean(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_CALLING_URGENT));
                                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_CALLING_URGENT].Index).StyleNew.BackColor = (dbVal == "1" && isChecked) || (dbVal == "2" && !isChecked) ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                    }

                                    // Recovery method is compared as text and only on models
                                    // passing the recovery check, as for output 1.
                                    if (QuaviLin.Commons.Device.CanEditContactOutput_RecoveryMethod(strKeyName))
                                    {
                                        if (useDB)
                                        {
                                            dbVal = SSCommon.DBDataRead(SqlConn, nodeNo, TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_RECOVERY);
                                        }
                                        else
                                        {
                                            dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_RECOVERY);
                                        }
                                        dispVal = SSCommon.TryParseString(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_RECOVERY));
                                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_2_FLASHLIGHT_RECOVERY].Index).StyleNew.BackColor = dbVal == dispVal ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                    }
                                    // Output 2 has no "6" case, so choosing that value here
                                    // changes no cell in the second pass.
                                    break;
                                // Event branch for output 2; unlike output 1, no output-time cells
                                // are set here.
                                case "7":
                                    // 装置イベント発報
                                    if ("IXW-MA" == strKeyName)
                                    {
                                        if (useDB)
                                        {
                                            // Single-column read of output 2's event node number.
                                            dbVal = SSCommon.DBDataRead(SqlConn, nodeNo, TblDef.TBL_CONTACT_OUTPUT_2_SIF_EVENT_NODE_NO);
                                            if (dbVal.StartsWith("Tbl"))
                                            {
                                                // dbValがSIFイベントテーブルのPKかチェック
                                                // PKの場合はデータベースより該当のSIFイベントのノード番号を取得する
                                                dbVal = SSCommon.DBGetNodeNo(SqlConn, dbVal);
                                            }
                                        }
                                        else
                                        {
                                            dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_2_SIF_EVENT_NODE_NO);
                                        }
                                        dispVal = SSCommon.TryParseString(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_2_SIF_EVENT_NODE_NO));
                                        // Editable colour only when the resolved baseline and the
                                        // grid text are equal.
                                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_2_SIF_EVENT_NODE_NO].Index).StyleNew.BackColor = dbVal == dispVal ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                        this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_2_SIF_EVENT_NODE_NO_BTN].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                                    }
                                    // Any other value, or any other model, leaves both cells
                                    // greyed from the first switch.
                                    break;

                                // Unlock QR code handling for output 2, with the same model check
                                // and text comparison as output 1.
                                case "4":  // 表示器QRコード連動
                                    if (QuaviLin.Commons.Device.CanEditUnlockQrCode(strKeyName))
                                    {
                                        if (useDB)
                                        {
                                            dbVal = SSCommon.DBDataRead(SqlConn, nodeNo, TblDef.TBL_CONTACT_OUTPUT_2_UNLOCK_QR_CODE);
                                        }
                                        else
                                        {
                                            dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_2_UNLOCK_QR_CODE);
                                        }

                                        dispVal = SSCommon.TryParseString(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_2_UNLOCK_QR_CODE));
                                        var colIdx = this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_2_UNLOCK_QR_CODE].Index;
                                        this.gdBase.GetCellRange(intRow, colIdx).StyleNew.BackColor
                                            = dbVal == dispVal ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                    }
                                    // The QR cell keeps its value here; the reset to 2 applies
                                    // only to other values.
                                    break;
                            }
                            // Ends output 2.
                            break;
                        // Outputs 3 to 10 react only to value "7" on the literally compared model
                        // key, and only their event node number and button are affected. Other
                        // values leave both cells greyed.
                        case TblDef.TBL_CONTACT_OUTPUT_3_USAGE_VER3:
                            // 装置イベント発報
                            if (strValue == "7" && "IXW-MA" == strKeyName)
                            {
                                // The baseline source follows useDB, as for outputs 1 and 2.
                                if (useDB)
                                {
                                    dbVal = SSCommon.DBDataRead(SqlConn, nodeNo, TblDef.TBL_CONTACT_OUTPUT_3_SIF_EVENT_NODE_NO);
                                    // A "Tbl" prefix is resolved to a node number before the
                                    // comparison, the same as for outputs 1 and 2.
                                    if (dbVal.StartsWith("Tbl"))
                                    {
                                        // dbValがSIFイベントテーブルのPKかチェック
                                        // PKの場合はデータベースより該当のSIFイベントのノード番号を取得する
                                        dbVal = SSCommon.DBGetNodeNo(SqlConn, dbVal);
                                    }
                                }
                                else
                                {
                                    // Received-data baseline for output 3, compared as read.
                                    dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_3_SIF_EVENT_NODE_NO);
                                }
                                dispVal = SSCommon.TryParseString(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_3_SIF_EVENT_NODE_NO));
                                // Editable colour when the texts match and editing colour when
                                // they differ.
                                this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_3_SIF_EVENT_NODE_NO].Index).StyleNew.BackColor = dbVal == dispVal ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                // The button is enabled without any comparison.
                                this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_3_SIF_EVENT_NODE_NO_BTN].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                            }
                            // Ends output 3.
                            break;
                        // Output 4 repeats output 3's event-only handling.
                        case TblDef.TBL_CONTACT_OUTPUT_4_USAGE_VER3:
                            // 装置イベント発報
                            if (strValue == "7" && "IXW-MA" == strKeyName)
                            {
                                if (useDB)
                                {
                                    dbVal = SSCommon.DBDataRead(SqlConn, nodeNo, TblDef.TBL_CONTACT_OUTPUT_4_SIF_EVENT_NODE_NO);
                                    if (dbVal.StartsWith("Tbl"))
                                    {
                                        // dbValがSIFイベントテーブルのPKかチェック
                                        // PKの場合はデータベースより該当のSIFイベントのノード番号を取得する
                                        dbVal = SSCommon.DBGetNodeNo(SqlConn, dbVal);
                                    }
                                }
                                else
                                {
                                    dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_4_SIF_EVENT_NODE_NO);
                                }
                                dispVal = SSCommon.TryParseString(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_4_SIF_EVENT_NODE_NO));
                                this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_4_SIF_EVENT_NODE_NO].Index).StyleNew.BackColor = dbVal == dispVal ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_4_SIF_EVENT_NODE_NO_BTN].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                            }
                            break;
                        // Output 5 repeats output 3's event-only handling.
                        case TblDef.TBL_CONTACT_OUTPUT_5_USAGE_VER3:
                            // 装置イベント発報
                            if (strValue == "7" && "IXW-MA" == strKeyName)
                            {
                                if (useDB)
                                {
                                    dbVal = SSCommon.DBDataRead(SqlConn, nodeNo, TblDef.TBL_CONTACT_OUTPUT_5_SIF_EVENT_NODE_NO);
                                    if (dbVal.StartsWith("Tbl"))
                                    {
                                        // dbValがSIFイベントテーブルのPKかチェック
                                        // PKの場合はデータベースより該当のSIFイベントのノード番号を取得する
                                        dbVal = SSCommon.DBGetNodeNo(SqlConn, dbVal);
                                    }
                                }
                                else
                                {
                                    dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_5_SIF_EVENT_NODE_NO);
                                }
                                dispVal = SSCommon.TryParseString(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_5_SIF_EVENT_NODE_NO));
                                this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_5_SIF_EVENT_NODE_NO].Index).StyleNew.BackColor = dbVal == dispVal ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_5_SIF_EVENT_NODE_NO_BTN].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                            }
                            break;
                        case TblDef.TBL_CONTACT_OUTPUT_6_USAGE_VER3:
                            // 装置イベント発報
                            if (strValue == "7" && "IXW-MA" == strKeyName)
                            {
                                if (useDB)
                                {
                                    dbVal = SSCommon.DBDataRead(SqlConn, nodeNo, TblDef.TBL_CONTACT_OUTPUT_6_SIF_EVENT_NODE_NO);
                                    if (dbVal.StartsWith("Tbl"))
                                    {
                                        // dbValがSIFイベントテーブルのPKかチェック
                                        // PKの場合はデータベースより該当のSIFイベントのノード番号を取得する
                                        dbVal = SSCommon.DBGetNodeNo(SqlConn, dbVal);
                                    }
                                }
                                else
                                {
                                    dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_6_SIF_EVENT_NODE_NO);
                                }
                                dispVal = SSCommon.TryParseString(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_6_SIF_EVENT_NODE_NO));
                                this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_6_SIF_EVENT_NODE_NO].Index).StyleNew.BackColor = dbVal == dispVal ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_6_SIF_EVENT_NODE_NO_BTN].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                            }
                            break;
                        // Output 7 repeats output 3's event-only handling.
                        case TblDef.TBL_CONTACT_OUTPUT_7_USAGE_VER3:
                            // 装置イベント発報
                            if (strValue == "7" && "IXW-MA" == strKeyName)
                            {
                                if (useDB)
                                {
                                    dbVal = SSCommon.DBDataRead(SqlConn, nodeNo, TblDef.TBL_CONTACT_OUTPUT_7_SIF_EVENT_NODE_NO);
                                    if (dbVal.StartsWith("Tbl"))
                                    {
                                        // dbValがSIFイベントテーブルのPKかチェック
                                        // PKの場合はデータベースより該当のSIFイベントのノード番号を取得する
                                        dbVal = SSCommon.DBGetNodeNo(SqlConn, dbVal);
                                    }
                                }
                                else
                                {
                                    dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_7_SIF_EVENT_NODE_NO);
                                }
                                dispVal = SSCommon.TryParseString(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_7_SIF_EVENT_NODE_NO));
                                this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_7_SIF_EVENT_NODE_NO].Index).StyleNew.BackColor = dbVal == dispVal ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_7_SIF_EVENT_NODE_NO_BTN].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                            }
                            break;
                        case TblDef.TBL_CONTACT_OUTPUT_8_USAGE_VER3:
                            // 装置イベント発報
                            if (strValue == "7" && "IXW-MA" == strKeyName)
                            {
                                if (useDB)
                                {
                                    dbVal = SSCommon.DBDataRead(SqlConn, nodeNo, TblDef.TBL_CONTACT_OUTPUT_8_SIF_EVENT_NODE_NO);
                                    if (dbVal.StartsWith("Tbl"))
                                    {
                                        // dbValがSIFイベントテーブルのPKかチェック
                                        // PKの場合はデータベースより該当のSIFイベントのノード番号を取得する
                                        dbVal = SSCommon.DBGetNodeNo(SqlConn, dbVal);
                                    }
                                }
                                else
                                {
                                    dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_8_SIF_EVENT_NODE_NO);
                                }
                                dispVal = SSCommon.TryParseString(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_8_SIF_EVENT_NODE_NO));
                                this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_8_SIF_EVENT_NODE_NO].Index).StyleNew.BackColor = dbVal == dispVal ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_8_SIF_EVENT_NODE_NO_BTN].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                            }
                            break;
                        // Output 9 repeats output 3's event-only handling.
                        case TblDef.TBL_CONTACT_OUTPUT_9_USAGE_VER3:
                            // 装置イベント発報
                            if (strValue == "7" && "IXW-MA" == strKeyName)
                            {
                                if (useDB)
                                {
                                    dbVal = SSCommon.DBDataRead(SqlConn, nodeNo, TblDef.TBL_CONTACT_OUTPUT_9_SIF_EVENT_NODE_NO);
                                    if (dbVal.StartsWith("Tbl"))
                                    {
                                        // dbValがSIFイベントテーブルのPKかチェック
                                        // PKの場合はデータベースより該当のSIFイベントのノード番号を取得する
                                        dbVal = SSCommon.DBGetNodeNo(SqlConn, dbVal);
                                    }
                                }
                                else
                                {
                                    dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_9_SIF_EVENT_NODE_NO);
                                }
                                dispVal = SSCommon.TryParseString(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_9_SIF_EVENT_NODE_NO));
                                this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_9_SIF_EVENT_NODE_NO].Index).StyleNew.BackColor = dbVal == dispVal ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_9_SIF_EVENT_NODE_NO_BTN].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                            }
                            break;
                        // Output 10 is the last output with event handling.
                        case TblDef.TBL_CONTACT_OUTPUT_10_USAGE_VER3:
                            // 装置イベント発報
                            if (strValue == "7" && "IXW-MA" == strKeyName)
                            {
                                if (useDB)
                                {
                                    dbVal = SSCommon.DBDataRead(SqlConn, nodeNo, TblDef.TBL_CONTACT_OUTPUT_10_SIF_EVENT_NODE_NO);
                                    if (dbVal.StartsWith("Tbl"))
                                    {
                                        // dbValがSIFイベントテーブルのPKかチェック
                                        // PKの場合はデータベースより該当のSIFイベントのノード番号を取得する
                                        dbVal = SSCommon.DBGetNodeNo(SqlConn, dbVal);
                                    }
                                }
                                else
                                {
                                    dbVal = SSCommon.TDataListRead(TDataList, TblDef.TBL_CONTACT_OUTPUT_10_SIF_EVENT_NODE_NO);
                                }
                                dispVal = SSCommon.TryParseString(this.gdBase.GetData(intRow, TblDef.TBL_CONTACT_OUTPUT_10_SIF_EVENT_NODE_NO));
                                this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_10_SIF_EVENT_NODE_NO].Index).StyleNew.BackColor = dbVal == dispVal ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                                this.gdBase.GetCellRange(intRow, this.gdBase.Cols[TblDef.TBL_CONTACT_OUTPUT_10_SIF_EVENT_NODE_NO_BTN].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                            }
                            // Ends output 10.
                            break;

                        // These labels do nothing in the second pass; for outputs 11 to 20 only
                        // the relay block below can recolour anything.
                        case TblDef.TBL_CONTACT_OUTPUT_11_USAGE_VER3:
                            break;
                        case TblDef.TBL_CONTACT_OUTPUT_12_USAGE_VER3:
                            break;
                        case TblDef.TBL_CONTACT_OUTPUT_13_USAGE_VER3:
                            break;
                        case TblDef.TBL_CONTACT_OUTPUT_14_USAGE_VER3:
                            break;
                        case TblDef.TBL_CONTACT_OUTPUT_15_USAGE_VER3:
                            break;
                        case TblDef.TBL_CONTACT_OUTPUT_16_USAGE_VER3:
                            break;
                        case TblDef.TBL_CONTACT_OUTPUT_17_USAGE_VER3:
                            break;
                        case TblDef.TBL_CONTACT_OUTPUT_18_USAGE_VER3:
                            break;
                        case TblDef.TBL_CONTACT_OUTPUT_19_USAGE_VER3:
                            break;
                        case TblDef.TBL_CONTACT_OUTPUT_20_USAGE_VER3:
                            break;
                        // The option-relay label also relies only on the relay block below.
                        case "オプションリレー連動処理":
                            break;
                    }

                    // Applies only to usage columns set to "1" on models where
                    // CanUseContactOutputOptionRelay is true and the feature-setting variant is
                    // false. Those are the same models whose relay cell was greyed earlier, so
                    // this is what brings it back to a comparison colour.
                    if (isUsageCol && strValue == "1" && QuaviLin.Commons.Device.CanUseContactOutputOptionRelay(strKeyName) &&
                        !QuaviLin.Commons.Device.CanUseContactOutputOptionRelayIfFeatureIsSet(strKeyName))
                    {
                        // The index is taken from the relay column name derived at the top of the
                        // method.
                        var colIdx = this.gdBase.Cols[strRelayCol].Index;
                        // The baseline source follows useDB, as everywhere else in the method.
                        if (useDB)
                        {
                            // The relay column name doubles as the database column key.
                            dbVal = SSCommon.DBDataRead(SqlConn, nodeNo, strRelayCol);
                        }
                        else
                        {
                            // The relay column name doubles as the received-data key.
                            dbVal = SSCommon.TDataListRead(TDataList, strRelayCol);
                        }
                        // Relay value from the grid, as text.
                        dispVal = SSCommon.TryParseString(this.gdBase.GetData(intRow, colIdx));
                        // For example, baseline "0" and grid "0" give m_ColorEditable, while
                        // baseline "0" and grid "1" give m_ColorEditing.
                        this.gdBase.GetCellRange(intRow, colIdx).StyleNew.BackColor = dbVal == dispVal ? SSConst.m_ColorEditable : SSConst.m_ColorEditing;
                    }
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged, so callers see the same exception type and stack.
                throw;
            }
        }
    }
}
