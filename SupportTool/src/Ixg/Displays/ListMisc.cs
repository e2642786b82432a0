/*
 * Shows one grid row per terminal that has an M_SG row, and edits its misc settings in place
 * through ListItem wrappers. The constructor loads the rows, builds the columns and their combo
 * data maps, and binds the list. It registers callbacks on the shock sensor and VIGIK type columns
 * so that each change re-enables or disables the cell that depends on it. DoSave writes the edited
 * rows in one transaction, then reloads from the database, rebinds the grid and reruns the per-row
 * refresh, since the bound items are replaced.
 */
using C1.Win.C1FlexGrid;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.Controls;
using SupportTool.Ixg.ConfigFiles;
using SupportTool.Sql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SupportTool.Commons;
using System.Data.SQLite;


using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Entities.Setting;

namespace SupportTool.Ixg.Displays
{
    public partial class ListMisc : IxgListBase
    {
        /// <summary>
        /// The member order is the column order. _GridSetup builds the columns from these names,
        /// and the numeric values are passed straight to CellsIsEnabledSet as column indexes.
        /// ListItem exposes a property under each of the same names.
        /// </summary>
        private enum _EField
        {
            SG_MISC_TOU_NO_CD = 0,
            SG_MISC_ROOM_NO_CD = 1,
            SG_MISC_TERM_NM = 2,
            SG_MISC_LCD_BACKLIGHT_OFF_KBN = 3,
            SG_MISC_MOTION_DETECTOR_KBN = 4,
            SG_MISC_MOTION_DETECTOR_SENSE_KBN = 5,
            SG_MISC_HANGUP_AFTER_UNLOCK_KBN = 6,
            SG_MISC_SHOCK_SENSOR_KBN = 7,
            SG_MISC_SHOCK_SENSOR_SENSE_KBN = 8,
            SG_MISC_SHOCK_SENSOR_WARNING_SOUND = 9,
            SG_MISC_ACCESS_CONTROL_LOG_KBN = 10,
            SG_MISC_VIGIK_TYPE_KBN = 11,
            SG_MISC_VIGIK_ROOM_FIRST_LAST_NAME_MANAGEMENT_KBN = 12,
        };

        /// <summary>
        /// Most settings properties read and write straight through to Sg, so a grid edit changes
        /// that M_SG instance directly. The building, room and terminal name values are fixed when
        /// the item is constructed.
        /// </summary>
        public class ListItem : ListItemBase
        {
            public string SG_MISC_TOU_NO_CD { get; }
            public string SG_MISC_ROOM_NO_CD { get; }
            public string SG_MISC_TERM_NM { get; }
            public int SG_MISC_LCD_BACKLIGHT_OFF_KBN
            {
                get => Sg.LCD_BACKLIGHT_OFF_KBN;
                set => Sg.LCD_BACKLIGHT_OFF_KBN = value;
            }
            public int SG_MISC_MOTION_DETECTOR_KBN
            {
                get => Sg.MOTION_DETECTOR_KBN;
                set => Sg.MOTION_DETECTOR_KBN = value;
            }
            public int SG_MISC_MOTION_DETECTOR_SENSE_KBN
            {
                get => Sg.MOTION_DETECTOR_SENSE_KBN;
                set => Sg.MOTION_DETECTOR_SENSE_KBN = value;
            }
            public int SG_MISC_HANGUP_AFTER_UNLOCK_KBN
            {
                get => Sg.HANGUP_AFTER_UNLOCK_KBN;
                set => Sg.HANGUP_AFTER_UNLOCK_KBN = value;
            }
            public int SG_MISC_SHOCK_SENSOR_KBN
            {
                get => Sg.SHOCK_SENSOR_KBN;
                set => Sg.SHOCK_SENSOR_KBN = value;
            }
            public int SG_MISC_SHOCK_SENSOR_SENSE_KBN
            {
                get => Sg.SHOCK_SENSOR_SENSE_KBN;
                set => Sg.SHOCK_SENSOR_SENSE_KBN = value;
            }
            public string SG_MISC_SHOCK_SENSOR_WARNING_SOUND
            {
                get
                {
                    string retval = string.Empty;
                    // Sound number 12 is handled apart from the others: its display text is looked
                    // up in the terminal's custom sounds instead of the default list.
                    if (Sg.SHOCK_SENSOR_WARNING_SOUND_NO.ToString() != "12")
                    {
                        // The sound number, as a string, is the key into DefaultSoundVer3, which
                        // gives the text shown in the cell.
                        retval = ComboBoxItems.DefaultSoundVer3[Sg.SHOCK_SENSOR_WARNING_SOUND_NO.ToString()];
                    }
                    else
                    {
                        // Picks the custom entry whose first element, parsed as an int, equals
                        // SHOCK_SENSOR_WARNING_CUSTOM_NO parsed as an int, and shows its second
                        // element. First requires a matching entry.
                        retval = CustomSoundDic.First(x => int.Parse(x.Value[0]) == int.Parse(Sg.SHOCK_SENSOR_WARNING_CUSTOM_NO)).Value[1];
                    }
                    return retval;
                }
                set
                {
                    string outCustomSoundNo = string.Empty;
                    // The incoming value is display text. The helper maps it back to a sound index
                    // string and fills outCustomSoundNo through ref. An empty result leaves Sg
                    // unchanged, so text it does not recognise is ignored.
                    string sgSoundNo = SSCommon.GetSoundIndexFromValueVer3(value, CustomSoundDic, ComboBoxItems.DefaultSoundVer3, ref outCustomSoundNo);
                    if (sgSoundNo != string.Empty)
                    {
                        Sg.SHOCK_SENSOR_WARNING_SOUND_NO = int.Parse(sgSoundNo);
                        //編集前の値を保持
                        Sg.SHOCK_SENSOR_WARNING_CUSTOM_NO = outCustomSoundNo;
                    }
                }
            }
            public int SG_MISC_ACCESS_CONTROL_LOG_KBN
            {
                get => Sg.ACCESS_CONTROL_LOG_KBN;
                set => Sg.ACCESS_CONTROL_LOG_KBN = value;
            }
            public int SG_MISC_VIGIK_TYPE_KBN
            {
                get => Sg.VIGIK_TYPE_KBN;
                set => Sg.VIGIK_TYPE_KBN = value;
            }
            public int SG_MISC_VIGIK_ROOM_FIRST_LAST_NAME_MANAGEMENT_KBN
            {
                get => Sg.VIGIK_ROOM_FIRST_LAST_NAME_MGMT_KBN;
                set => Sg.VIGIK_ROOM_FIRST_LAST_NAME_MGMT_KBN = value;
            }
            public M_TERM Term { get; }
            public M_SG Sg { get; }
            public Dictionary<int, List<string>> CustomSoundDic { get; }

            /// <summary>
            /// Building and room numbers come from the terminal's ROOM_ID. Only the user sound set
            /// is read for this terminal, so every row makes its own database read to fill
            /// CustomSoundDic.
            /// </summary>
            public ListItem(System.Data.SQLite.SQLiteConnection sqlConn, M_SG sg, M_TERM term)
            {
                var touRoomInfo = new TouRoomJoinInfo<M_TERM>(term, term.ROOM_ID);
                Sg = sg;
                Term = term;
                this.SG_MISC_TOU_NO_CD = touRoomInfo.TOU_NO_CD;
                this.SG_MISC_ROOM_NO_CD = touRoomInfo.ROOM_NO_CD;
                this.SG_MISC_TERM_NM = Term.TERM_NM;
                var settingDataInfo = new TerminalDataList();
                SSCommon.SettingDataInit(ref settingDataInfo);
                SSCommon.IsDBDataMinimumRead(sqlConn, term.TERM_NO_CD, ref settingDataInfo, "SI_USR_SOUND_SET_NO");
                CustomSoundDic = settingDataInfo.UserSounds;
            }
        }

        /// <summary>
        /// Only ever filtered and projected here; the terminal objects handed to ListItem are
        /// clones, not these entries.
        /// </summary>
        private List<M_TERM> _oldTermList = null;  //--TERM_NONOGAへの更新は行わない
        /// <summary>
        /// Holds the rows as read in the last _DataLoad. DoSave passes them to OldNewUpdate as the
        /// old side.
        /// </summary>
        private List<M_SG> _oldSgList = null;  //--SG_NONOGAに存在するデータのみ

        /// <summary>
        /// Stays null when the M_SG table has no rows. DoSave and the binding must cope with that.
        /// </summary>
        public List<ListItem> DispItemList { get; private set; } = null;

        /// <summary>
        /// Any exception is logged and shown to the user rather than rethrown, so the form still
        /// opens. The finally block always calls EndUpdate.
        /// </summary>
        public ListMisc(System.Data.SQLite.SQLiteConnection sqlConn)
        {
            try
            {
                this.InitializeComponent();
                this.FontInit();
                _DataLoad(sqlConn);
                // Batching the setup and binding between BeginUpdate and EndUpdate avoids
                // redrawing the grid for each step.
                gdBase.BeginUpdate();
                //--Grid--------------------------------------------
                _GridSetup(gdBase);        //--グリッド基本設定
                //--Grid--------------------------------------------

                this._GridSetupComplete(this.gdBase, DispItemList, new Dictionary<int, IxgC1FlexGrid.CellUpdateDelegate>() {
                        {(int)_EField.SG_MISC_SHOCK_SENSOR_KBN, _OnShockSensorChanged },
                        {(int)_EField.SG_MISC_VIGIK_TYPE_KBN, _OnVigikTypeChanged }
                    },
                    _Grid_RowCellsStatusUpdate);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
            finally
            {
                this.gdBase.EndUpdate();
            }
        }

        /// <summary>
        /// データ取得
        /// </summary>
        /// <param name="sqlConn"></param>
        private void _DataLoad(System.Data.SQLite.SQLiteConnection sqlConn)
        {
            //DBからSG_NONOGAデータを取得
            _oldSgList = sqlConn.SelectFetchToNewInstances<M_SG>().ToList();
            // With no M_SG rows, _oldTermList and DispItemList are left as they were.
            if (_oldSgList.Any())
            {
                //--SG_NONOGAに存在する端末のみ情報を取得
                _oldTermList = ConfigFiles.SystemDataList.TouRoomInfoGet(sqlConn).Where(x => _oldSgList.Any(y => y.TERM_ID == x.Term.TERM_ID)).Select(x => x.Term).ToList();

                // Each terminal is paired with its M_SG by TERM_ID and given a clone of the
                // terminal. Row order follows the order returned by TouRoomInfoGet.
                DispItemList = _oldTermList.Select(x => new ListItem(sqlConn, _oldSgList.FirstOrDefault(y => y.TERM_ID == x.TERM_ID), x.Clone())).ToList();
            }
        }


        /// <summary>
        /// グリッド基本設定
        /// </summary>
        /// <param name="grid"></param>
        private void _GridSetup(IxgC1FlexGrid grid)
        {
            gdBase.RowsColsSetup(Enum.GetNames(typeof(_EField)), 3);
            // Combo keys are parsed to int so they match the int property values. A non-numeric
            // key would throw FormatException and end setup.
            grid.ColumnDataMapSet(grid.Cols[nameof(_EField.SG_MISC_LCD_BACKLIGHT_OFF_KBN)],
                ComboBoxItems.Get("CMB_LCD_BACKRIGHT_SETTING").ToDictionary(x => int.Parse(x.Key), y => y.Value));
            grid.ColumnDataMapSet(grid.Cols[nameof(_EField.SG_MISC_MOTION_DETECTOR_KBN)],
                ComboBoxItems.Get("CMB_HUMAN_SENSOR_SETTING").ToDictionary(x => int.Parse(x.Key), y => y.Value));
            grid.ColumnDataMapSet(grid.Cols[nameof(_EField.SG_MISC_MOTION_DETECTOR_SENSE_KBN)],
                ComboBoxItems.Get("CMB_HUMAN_SENSOR").ToDictionary(x => int.Parse(x.Key), y => y.Value));
            grid.ColumnDataMapSet(grid.Cols[nameof(_EField.SG_MISC_HANGUP_AFTER_UNLOCK_KBN)],
                ComboBoxItems.Get("CMB_UNLOCK_AUTOEND_SETTING").ToDictionary(x => int.Parse(x.Key), y => y.Value));
            grid.ColumnDataMapSet(grid.Cols[nameof(_EField.SG_MISC_SHOCK_SENSOR_KBN)],
                ComboBoxItems.Get("CMB_SHOCK_SENSOR").ToDictionary(x => int.Parse(x.Key), y => y.Value));
            grid.ColumnDataMapSet(grid.Cols[nameof(_EField.SG_MISC_SHOCK_SENSOR_SENSE_KBN)],
                ComboBoxItems.Get("CMB_SHOCK_SENSOR_SENSE").ToDictionary(x => int.Parse(x.Key), y => y.Value));
            grid.ColumnDataMapSet(grid.Cols[nameof(_EField.SG_MISC_ACCESS_CONTROL_LOG_KBN)],
                ComboBoxItems.Get("CMB_ACCESS_CONTROL_LOG_KBN").ToDictionary(x => int.Parse(x.Key), y => y.Value));
            grid.ColumnDataMapSet(grid.Cols[nameof(_EField.SG_MISC_VIGIK_TYPE_KBN)],
                ComboBoxItems.Get("CMB_VIGIK_TYPE_KBN").ToDictionary(x => int.Parse(x.Key), y => y.Value));
            grid.ColumnDataMapSet(grid.Cols[nameof(_EField.SG_MISC_VIGIK_ROOM_FIRST_LAST_NAME_MANAGEMENT_KBN)],
                    ComboBoxItems.Get("CMB_ROOM_FIRST_LAST_NAME_UPDATE_SETTING_KBN").ToDictionary(x => int.Parse(x.Key), y => y.Value));
        }

        /// <summary>
        /// Refreshes one row. The warning sound choices are built per cell because each terminal
        /// has its own custom sounds, merged with the default list. Both enable rules are then
        /// reapplied. Errors are logged and shown, not thrown.
        /// </summary>
        private void _Grid_RowCellsStatusUpdate(int rowIndex, int startcolIndex)
        {
            try
            {
                var rowItem = (ListItem)gdBase.Rows[rowIndex].DataSource;
                List<string> sound_tmp = new List<string>();
                sound_tmp.AddRange(ComboBoxItems.DefaultSoundVer3.Values.ToArray());
                // Each sound name is both key and value, which matches the setter on
                // SG_MISC_SHOCK_SENSOR_WARNING_SOUND taking display text.
                var sounds = SSCommon.CreateSoundsList(rowItem.CustomSoundDic, sound_tmp).ToDictionary(key => key, value => value);
                gdBase.CellDataMapSet(gdBase.GetCellRange(rowIndex, gdBase.Cols[nameof(_EField.SG_MISC_SHOCK_SENSOR_WARNING_SOUND)].Index), sounds);
                _EnabledSwitch_ShockSensor(rowItem, rowIndex);
                _EnabledSwitch_VigikType(rowItem, rowIndex);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }
        /// <summary>
        /// Runs when a shock sensor cell changes. Only the sensitivity cell of that row is
        /// re-evaluated.
        /// </summary>
        private void _OnShockSensorChanged(int rowIndex, bool cellStatusUpdate = true)
        {
            try
            {
                _EnabledSwitch_ShockSensor(gdBase.Rows[rowIndex].DataSource as ListItem, rowIndex);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }
        /// <summary>
        /// Runs when a VIGIK type cell changes. Only the name management cell of that row is
        /// re-evaluated.
        /// </summary>
        private void _OnVigikTypeChanged(int rowIndex, bool cellStatusUpdate = true)
        {
            try
            {
                _EnabledSwitch_VigikType(gdBase.Rows[rowIndex].DataSource as ListItem, rowIndex);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                SSCommon.MessageError(ex.Message);
            }
        }
        /// <summary>
        /// Exceptions are logged and rethrown, unlike the constructor, so the caller sees the
        /// failure. True is returned only after the commit, reload and refresh all succeed.
        /// </summary>
        public override bool DoSave(System.Data.SQLite.SQLiteConnection sqlConn, ref string errMsg)
        {
            try
            {
                //DispItemList (表示) から取得したいトランザクションの前に行うことは禁じ手！
                SQLCommon.Transaction(sqlConn, (conn, trans) =>
                {
                    // Only rows flagged EDIT_ROW are saved. Cloning keeps the adjustment below
                    // from altering the items shown in the grid.
                    var _editSgList = (DispItemList ?? new List<ListItem>()).Where(x => x.EDIT_ROW).Select(x => x.Sg.Clone()).ToList();
                    _editSgList.ForEach(x =>
                    {
                        //閉塞が「使用しない」の場合
                        if (x.VIGIK_TYPE_KBN == 0)
                        {
                            //更新区分を「部屋姓＋部屋姓連結」
                            x.VIGIK_ROOM_FIRST_LAST_NAME_MGMT_KBN = 1;
                        }
                    });

                    // The old side is narrowed to the same TERM_IDs as the edited rows, so
                    // OldNewUpdate compares matching pairs only.
                    sqlConn.OldNewUpdate(
                        _oldSgList.Where(x => _editSgList.Any(y => y.TERM_ID == x.TERM_ID)),
                        _editSgList
                        );
                    trans.Commit();
                });
                // After the commit the grid is reloaded from the database, so it shows stored
                // values, including the forced name management value.
                _DataLoad(sqlConn);
                gdBase.SetDataBinding(DispItemList, "", true);
                // Clears the edit flags so the next save does not write the same rows again.
                gdBase.CellsEditClear();
                // Starts at Rows.Fixed so header rows are skipped. Rebinding replaced the row
                // items, so every data row needs its data map and enabled states set again.
                for (int i = gdBase.Rows.Fixed; i < gdBase.Rows.Count; i++)
                {
                    _Grid_RowCellsStatusUpdate(i, 0);
                }
                return true;
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// 盗難状態敏感度の有効/無効を判定
        /// </summary>
        /// <param name="item"></param>
        /// <param name="rowIndex"></param>
        private void _EnabledSwitch_ShockSensor(ListItem item, int rowIndex)
        {
            // The sensitivity cell is enabled only when the shock sensor value is exactly 1. Any
            // other value disables it.
            bool isEnabled = item.SG_MISC_SHOCK_SENSOR_KBN == int.Parse("1");
            gdBase.CellsIsEnabledSet(rowIndex, (int)_EField.SG_MISC_SHOCK_SENSOR_SENSE_KBN, isEnabled);
        }

        /// <summary>
        /// VIGIKタイプの有効/無効を判定
        /// </summary>
        /// <param name="item"></param>
        /// <param name="rowIndex"></param>
        private void _EnabledSwitch_VigikType(ListItem item, int rowIndex)
        {
            // Any nonzero VIGIK type enables name management. For type 0 the cell is disabled, and
            // DoSave stores 1 there on save.
            bool isEnabled = item.SG_MISC_VIGIK_TYPE_KBN != 0;
            gdBase.CellsIsEnabledSet(rowIndex, (int)_EField.SG_MISC_VIGIK_ROOM_FIRST_LAST_NAME_MANAGEMENT_KBN, isEnabled);
        }
    }
}
