/*
 * Reacts to edits and selection changes in the speed-dial button grid `gdBase`. After a cell edit,
 * the handler opens a SQLite connection and, for columns at index 5 or higher, runs three check
 * methods on that connection. It then uses the edited column's name to pick one of six flag tables
 * and sets the entry for the current `m_BtnNo` and the row's node number to false. After a
 * selection change, the handler stores the selected row's node number in the shared
 * `SSCommon.g_TerminalNumber` and passes it to the parent form's device-type label. Both handlers
 * report exceptions through `SSCommon.MessageError` instead of letting them escape the event.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows.Forms;
using SupportTool.Commons;
using SupportTool.Forms;
using C1.Win.C1FlexGrid;
using System.Data.SQLite;
using SupportTool.Sql;

namespace SupportTool.Displays
{
    public partial class ListSpeedDialBtn : ChildDisplay
    {
        #region イベント

        /// <summary>
        /// 「セル編集」イベント処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        [SuppressMessage("Microsoft.Usage", "CC0091:Use static method", Justification = "オブジェクト生成回避のため")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "メッセージは正常な動作では出力されない")]
        private void gdBase_AfterEdit(object sender, RowColEventArgs e)
        {
            // The connection is declared outside the try block so the finally block can reach it.
            // If anything before or inside `ROpenDataBese` throws, the variable is still null when
            // the finally block runs.
            SQLiteConnection SQLiteConnection = null;
            try
            {
                // The row and column come from the event arguments, so they name the cell that was
                // just committed. This may not be the cell that is current afterwards.
                var Row = e.Row;
                var Col = e.Col;
                // The switch below matches on the column's `Name`, not its caption or index.
                // Renaming a grid column stops its flag from being cleared and sends it to the
                // default case.
                var ColumnName = this.gdBase.Cols[Col].Name;
                // The node number is read from the `BI_NODE_NO` cell of the edited row and
                // converted to a string. It becomes the second index of whichever flag table the
                // switch picks.
                var wNodeNo = SSCommon.TryParseString(this.gdBase.GetData(Row, "BI_NODE_NO"));

                // The connection is opened for every edit, including edits to columns below index
                // 5 where none of the checks use it. It stays open until the finally block closes
                // it.
                SQLiteConnection = SQLCommon.ROpenDataBese();
                // Only columns at index 5 or higher run the checks. For example, an edit at `Col`
                // 4 goes straight to the switch, while an edit at `Col` 5 runs all three checks
                // first.
                if (5 <= Col)
                {
                    // The three checks get the same open connection, row and column, and run in
                    // this order: mode selection, output-time mode, then the `TouNo` check. They
                    // all run before any flag is cleared below.
                    this.CheckModeSelect(SQLiteConnection, Row, Col);
                    this.CheckOutputTimeModeSelect(SQLiteConnection, Row, Col);
                    this.CheckTouNoSelect(SQLiteConnection, Row, Col);
                }
                // The switch covers six groups of per-button columns, and each group clears one
                // flag table. The table is indexed first by `this.m_BtnNo` and then by the row's
                // node number. The button number written in the column name is never used as an
                // index, so every column in a group touches the same entry for the current button
                // and node.
                switch (ColumnName)
                {
                    #region メッセージ・音声再生ファイル
                    // This group covers `_MPA_NO` columns for buttons 1 through 50. Any of them
                    // clears the matching entry in `m_1st_gmp_file`.
                    case "DS_SPEEDDIAL_BTN_1_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_2_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_3_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_4_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_5_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_6_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_7_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_8_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_9_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_10_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_11_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_12_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_13_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_14_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_15_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_16_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_17_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_18_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_19_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_20_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_21_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_22_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_23_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_24_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_25_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_26_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_27_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_28_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_29_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_30_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_31_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_32_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_33_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_34_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_35_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_36_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_37_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_38_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_39_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_40_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_41_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_42_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_43_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_44_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_45_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_46_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_47_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_48_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_49_MPA_NO":
                    case "DS_SPEEDDIAL_BTN_50_MPA_NO":
                        // The entry is only ever set to false here. Nothing in these handlers sets
                        // it back to true.
                        m_1st_gmp_file[this.m_BtnNo][wNodeNo] = false;
                        break;
                    #endregion

                    #region メッセージ・メロディ再生ファイル
                    // This group covers only buttons 1 through 8. A column such as
                    // `DS_SPEEDDIAL_BTN_9_TMPA_NO` would fall to the default case and leave
                    // `m_1st_tmp_file` unchanged.
                    case "DS_SPEEDDIAL_BTN_1_TMPA_NO":
                    case "DS_SPEEDDIAL_BTN_2_TMPA_NO":
                    case "DS_SPEEDDIAL_BTN_3_TMPA_NO":
                    case "DS_SPEEDDIAL_BTN_4_TMPA_NO":
                    case "DS_SPEEDDIAL_BTN_5_TMPA_NO":
                    case "DS_SPEEDDIAL_BTN_6_TMPA_NO":
                    case "DS_SPEEDDIAL_BTN_7_TMPA_NO":
                    case "DS_SPEEDDIAL_BTN_8_TMPA_NO":
                        // Clears the `m_1st_tmp_file` entry for the current button and node, in
                        // the same way as the `_MPA_NO` group.
                        m_1st_tmp_file[this.m_BtnNo][wNodeNo] = false;
                        break;
                    #endregion

                    #region メッセージ・音声/メロディ再生ファイル
                    // This group covers `_AMPA_NO` columns for buttons 1 through 50, and it writes
                    // to a table separate from the `_MPA_NO` and `_TMPA_NO` groups.
                    case "DS_SPEEDDIAL_BTN_1_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_2_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_3_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_4_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_5_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_6_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_7_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_8_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_9_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_10_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_11_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_12_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_13_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_14_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_15_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_16_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_17_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_18_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_19_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_20_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_21_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_22_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_23_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_24_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_25_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_26_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_27_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_28_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_29_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_30_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_31_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_32_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_33_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_34_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_35_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_36_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_37_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_38_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_39_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_40_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_41_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_42_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_43_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_44_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_45_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_46_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_47_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_48_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_49_AMPA_NO":
                    case "DS_SPEEDDIAL_BTN_50_AMPA_NO":
                        // Clears the `m_1st_amp_file` entry for the current button and node.
                        m_1st_amp_file[this.m_BtnNo][wNodeNo] = false;
                        break;
                    #endregion

                    #region 出力モード
                    // Editing any `_OPT_SEL` column for buttons 1 through 50 clears the matching
                    // entry in `m_1st_opt_unit`.
                    case "DS_SPEEDDIAL_BTN_1_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_2_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_3_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_4_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_5_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_6_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_7_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_8_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_9_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_10_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_11_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_12_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_13_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_14_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_15_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_16_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_17_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_18_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_19_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_20_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_21_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_22_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_23_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_24_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_25_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_26_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_27_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_28_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_29_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_30_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_31_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_32_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_33_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_34_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_35_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_36_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_37_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_38_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_39_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_40_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_41_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_42_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_43_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_44_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_45_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_46_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_47_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_48_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_49_OPT_SEL":
                    case "DS_SPEEDDIAL_BTN_50_OPT_SEL":
                        // Clears the `m_1st_opt_unit` entry for the current button and node.
                        m_1st_opt_unit[this.m_BtnNo][wNodeNo] = false;
                        break;
                    #endregion

                    #region 出力時間モード
                    // Editing any `_OPT_TIME` column for buttons 1 through 50 clears the matching
                    // entry in `m_1st_opt_time`.
                    case "DS_SPEEDDIAL_BTN_1_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_2_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_3_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_4_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_5_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_6_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_7_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_8_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_9_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_10_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_11_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_12_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_13_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_14_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_15_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_16_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_17_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_18_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_19_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_20_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_21_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_22_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_23_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_24_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_25_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_26_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_27_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_28_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_29_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_30_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_31_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_32_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_33_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_34_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_35_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_36_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_37_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_38_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_39_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_40_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_41_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_42_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_43_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_44_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_45_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_46_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_47_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_48_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_49_OPT_TIME":
                    case "DS_SPEEDDIAL_BTN_50_OPT_TIME":
                        // Clears the `m_1st_opt_time` entry for the current button and node.
                        m_1st_opt_time[this.m_BtnNo][wNodeNo] = false;
                        break;
                    #endregion

                    #region 開放モード
                    // Editing any `_OPT_SECURE` column for buttons 1 through 50 clears the
                    // matching entry in `m_1st_opt_seq`. The table name does not follow the column
                    // suffix, so match on the case labels when changing it.
                    case "DS_SPEEDDIAL_BTN_1_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_2_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_3_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_4_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_5_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_6_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_7_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_8_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_9_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_10_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_11_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_12_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_13_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_14_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_15_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_16_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_17_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_18_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_19_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_20_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_21_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_22_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_23_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_24_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_25_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_26_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_27_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_28_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_29_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_30_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_31_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_32_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_33_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_34_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_35_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_36_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_37_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_38_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_39_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_40_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_41_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_42_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_43_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_44_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_45_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_46_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_47_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_48_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_49_OPT_SECURE":
                    case "DS_SPEEDDIAL_BTN_50_OPT_SECURE":
                        // Clears the `m_1st_opt_seq` entry for the current button and node.
                        m_1st_opt_seq[this.m_BtnNo][wNodeNo] = false;
                        break;
                    #endregion
                    // Columns outside the six groups change no flag. If their index is 5 or
                    // higher, the three checks above have still run.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // This catches exceptions from opening the database, from the three checks, and
                // from indexing the flag tables. The error is reported with the class name and
                // `gdBase_AfterEdit`, and the handler returns without rethrowing. Flags cleared
                // before the failure stay cleared.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                // Runs on both the normal and the error path, so the connection opened above is
                // closed after every edit. The variable is passed by `ref`.
                SQLCommon.CloseDataBese(ref SQLiteConnection);
            }
        }

        /// <summary>
        /// 「電話IDの選択を変更される」イベント処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        [SuppressMessage("Microsoft.Usage", "CC0091:Use static method", Justification = "オブジェクト生成回避のため")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "メッセージは正常な動作では出力されない")]
        private void gdBase_SelChange(object sender, EventArgs e)
        {
            // This handler keeps `SSCommon.g_TerminalNumber` in step with the selected row, then
            // passes that value to `SetDeviceTypeLabel` on the parent form. The handler casts
            // `ParentForm` to `Parent`. If the form is some other type, the cast throws and the
            // catch below reports it.
            try
            {
                // Only rows below the fixed and frozen rows hold data. For example, with 1 fixed
                // row and 0 frozen rows, row 1 and above count as data rows, and row 0 is the
                // header. A `Row` of -1 also fails the test and takes the else branch.
                if (this.gdBase.Row >= this.gdBase.Rows.Fixed + this.gdBase.Rows.Frozen)
                {
                    // Writes the node number of the selected data row into a static field on
                    // `SSCommon`. Other code that reads `SSCommon.g_TerminalNumber` sees the
                    // change straight away.
                    SSCommon.g_TerminalNumber = SSCommon.TryParseString(this.gdBase.GetData(this.gdBase.Row, "BI_NODE_NO"));
                }
                else
                {
                    // For a header row or no selection, the shared value becomes an empty string.
                    // The parent label is then updated with that empty value.
                    SSCommon.g_TerminalNumber = string.Empty;
                }
                ((Parent)this.ParentForm).SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
            }
            catch (Exception ex)
            {
                // Failures while reading the cell, setting the shared value or updating the parent
                // label are reported with the class and method name and are not rethrown.
                // `g_TerminalNumber` may already hold the new value when the label update fails.
                SSCommon.MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion
    }
}
