/*
 * Shows a grid of terminals filtered by a TerminalSelectMode bit mask and returns the chosen
 * terminal numbers, optionally with a per-terminal unicast tick. The mask holds one bit per device
 * kind (1 << kind) plus option flags for multiple selection, allowing no selection, excluding the
 * own terminal, excluding terminals with a SIP setting, and adding IP terminals. The constructor
 * builds the columns, adds a row for each base terminal that passes the filters, then the IP
 * terminals if requested. CellChecked keeps the select and unicast ticks consistent, and Apply
 * checks the selection count and limits before the dialog may close.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

using C1.Win.C1FlexGrid;
using DravoDex.Net.System.Data.Common;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.Models;
using static QuaviLin.IxgConsts;

namespace SupportTool.Dialogs
{
    /// <summary>
    /// 端末選択ダイアログ。モードの機種の端末（IP指定時はIP端末も）を一覧にして、選んだ端末番号を返す
    /// </summary>
    public class TerminalSelect : GridSelectDialog
    {
        private const string COL_SELECT = "CONS_SELECT";
        /// <summary>個別鳴動の列（DicSelectDevicesの値）</summary>
        private const string COL_UNICAST = "UNICAST";

        /// <summary>装置区分のモード（1L &lt;&lt; 装置区分）</summary>
        private static TerminalSelectMode _KindMode(EDeviceKbn? kind) => kind > 0 && (int)kind < 32 ? (TerminalSelectMode)(1L << (int)kind) : 0;

        private readonly TerminalSelectMode m_Mode;
        /// <summary>
        /// Decides whether the UNICAST column exists. Every reader and writer of that column checks
        /// it first.
        /// </summary>
        private readonly bool m_Unicast;

        /// <summary>選択上限</summary>
        public int SelectMaxTerm { get; set; } = int.MaxValue;
        /// <summary>個別鳴動の選択上限</summary>
        public int SelectMaxUnicast { get; set; } = int.MaxValue;
        /// <summary>選択上限（選択欄の数）</summary>
        public int NumSelectDevices { get => SelectMaxTerm; set => SelectMaxTerm = value; }

        /// <summary>選択した端末番号（1台）</summary>
        public string SelectDevice
        {
            // Returns the first ticked terminal in grid order, or an empty string if none is
            // ticked.
            get => SelectDevices.FirstOrDefault() ?? string.Empty;
            // A null or empty value clears every tick; otherwise only that terminal is ticked.
            set => SelectDevices = string.IsNullOrEmpty(value) ? new List<string>() : new List<string> { value };
        }

        /// <summary>選択した端末番号</summary>
        public List<string> SelectDevices
        {
            get => _Rows().Where(r => IsChecked(r, COL_SELECT)).Select(r => GetText(r, "BI_NODE_NO")).ToList();
            // Duplicates are removed first because ToDictionary throws on a repeated key. Every
            // value is empty, so setting through this also clears all unicast ticks.
            set => DicSelectDevices = (value ?? new List<string>()).Distinct().ToDictionary(x => x, x => string.Empty);
        }

        /// <summary>選択した端末番号と、個別鳴動なら同じ端末番号（でなければ空文字）</summary>
        public Dictionary<string, string> DicSelectDevices
        {
            // For example, row 101 ticked in both columns and row 102 ticked only in select give
            // {101:"101", 102:""}.
            get => _Rows().Where(r => IsChecked(r, COL_SELECT)).ToDictionary(r => GetText(r, "BI_NODE_NO"), r => m_Unicast && IsChecked(r, COL_UNICAST) ? GetText(r, "BI_NODE_NO") : string.Empty);
            set
            {
                foreach (int r in _Rows())
                {
                    string strNo = GetText(r, "BI_NODE_NO");
                    // A null value clears everything. A row gets the unicast tick only when its
                    // value equals its own number.
                    gdList.SetData(r, COL_SELECT, value != null && value.ContainsKey(strNo));
                    if (m_Unicast)
                    {
                        gdList.SetData(r, COL_UNICAST, value != null && value.TryGetValue(strNo, out string v) && v == strNo);
                    }
                }
            }
        }

        /// <summary>判定関数が通す機種のモードを返す</summary>
        public static TerminalSelectMode DeviceToTerminalSelectMode(Func<string, bool> canSelect)
        {
            // ORs the bits of each EDeviceKbn whose type name is non-null and accepted by
            // canSelect. Kinds with no type name are skipped.
            return Enum.GetValues(typeof(EDeviceKbn)).Cast<EDeviceKbn>().Where(k => Device.EnumToTypeName(k) is string name && canSelect(name)).Aggregate((TerminalSelectMode)0, (mode, k) => mode | _KindMode(k));
        }

        /// <summary>
        /// Allows every kind except the IP phone type, with no option flags: single selection, no
        /// IP terminals, and an empty selection is refused.
        /// </summary>
        public TerminalSelect(SQLiteConnection SqlConn)
            : this(SqlConn, DeviceToTerminalSelectMode(x => x != Device.VALUE_MACHINE_TYPE_IPPHONE))
        {
        }

        public TerminalSelect(SQLiteConnection SqlConn, TerminalSelectMode mode)
            : this(SqlConn, mode, null, false)
        {
        }

        /// <summary>
        /// The title and prompt depend on AllowMultipleSelect, and a non-null strMessage replaces
        /// the prompt. A touId of 0 means no building filter.
        /// </summary>
        public TerminalSelect(SQLiteConnection SqlConn, TerminalSelectMode mode, string strMessage, bool blnUnicast, long touId = 0)
            : base(mode.HasFlag(TerminalSelectMode.AllowMultipleSelect) ? SSConstLanguage.LanguageData.SelTermLblDisplayTitleMulti : SSConstLanguage.LanguageData.SelTermLblDisplayTitle,
                   strMessage ?? (mode.HasFlag(TerminalSelectMode.AllowMultipleSelect) ? SSConstLanguage.LanguageData.DlgCmnSelectMulti : SSConstLanguage.LanguageData.DlgCmnSelect), 620, 520)
        {
            m_Mode = mode;
            m_Unicast = blnUnicast;
            // The column order must match the argument order of AddRow in _AddTermRow: select,
            // optional unicast, number, name, location, type.
            var cols = new List<(string, string, int)> { (COL_SELECT, MainDataList.HeaderCaptions["CONS_SELECT"].Code5, 50) };
            if (blnUnicast)
            {
                cols.Add((COL_UNICAST, SSConstLanguage.LanguageData.DlgCmnSelectMulti, 50));
            }
            cols.Add(("BI_NODE_NO", MainDataList.HeaderCaptions["BI_NODE_NO"].Code5, 80));
            cols.Add(("BI_DEVICE_NAME", MainDataList.HeaderCaptions["BI_DEVICE_NAME"].Code5, 160));
            cols.Add(("BI_LOCATION", MainDataList.HeaderCaptions["BI_LOCATION"].Code5, 120));
            cols.Add(("BI_DEVICE_TYPE", MainDataList.HeaderCaptions["BI_DEVICE_TYPE"].Code5, 100));
            InitCols(cols.ToArray());
            CheckCol(COL_SELECT);
            if (blnUnicast)
            {
                CheckCol(COL_UNICAST);
            }

            // 棟指定時はその棟の部屋の端末だけ
            HashSet<string> touTerms = null;
            if (touId != 0)
            {
                // Finds the room IDs of the building, then the terminal numbers whose room is in
                // that set. These are matched against the TerminalBaseList keys.
                var roomIds = new HashSet<long>(NorveviaDbEntityLight.SelectFetchToNewInstances<M_ROOM>(SqlConn, "TOU_ID=@TOU_ID", null, null, new SQLiteParameter("@TOU_ID", touId)).Select(x => x.ROOM_ID));
                touTerms = new HashSet<string>(NorveviaDbEntityLight.SelectFetchToNewInstances<M_TERM>(SqlConn).Where(x => roomIds.Contains(x.ROOM_ID)).Select(x => x.TERM_NO_CD));
            }
            foreach (var term in MainDataList.TerminalBaseList)
            {
                string strType = SSCommon.TBDataListRead(term.Value, "BI_DEVICE_TYPE");
                // A terminal is skipped if its type is unknown, its kind bit is not in the mode,
                // it is the own terminal under ExcludeOwn, it has a SIP server configured under
                // ExceptSipSetting, or it lies outside the building. Short-circuiting means the
                // SIP database check runs only for terminals that passed the earlier tests.
                if (!MainDataList.DeviceTypes.TryGetValue(strType, out var type)
                    || (mode & _KindMode(Device.DeviceTypeNameToEnum(type.KeyName))) == 0
                    || (mode.HasFlag(TerminalSelectMode.ExcludeOwn) && term.Key == SSCommon.g_TerminalNumber)
                    || (mode.HasFlag(TerminalSelectMode.ExceptSipSetting) && IpPhoneManager.IsSipServerConfigured(SqlConn, term.Key))
                    || (touTerms != null && !touTerms.Contains(term.Key)))
                {
                    continue;
                }
                _AddTermRow(term.Key, SSCommon.TBDataListRead(term.Value, "BI_DEVICE_NAME"), SSCommon.TBDataListRead(term.Value, "BI_LOCATION"), type.TypeName);
            }
            // IP terminals bypass the kind, own-terminal, SIP and building filters, and their type
            // column shows a fixed label.
            if (mode.HasFlag(TerminalSelectMode.IP))
            {
                foreach (var term in MainDataList.IPTerminalList)
                {
                    _AddTermRow(term.Key, SSCommon.TBDataListRead(term.Value, "SI_IP_TERMINAL_NAME"), SSCommon.TBDataListRead(term.Value, "SI_IP_TERMINAL_LOC"), SSConstLanguage.LanguageData.DlgGridIpTermType);
                }
            }
            gdList.CellChecked += (s, e) => _Exec(() => _CellChecked(e.Row, e.Col));
        }

        private void _AddTermRow(string strNo, string strName, string strLocation, string strType)
        {
            if (m_Unicast)
            {
                AddRow(false, false, strNo, strName, strLocation, strType);
            }
            else
            {
                AddRow(false, strNo, strName, strLocation, strType);
            }
        }

        /// <summary>
        /// The data row indexes, skipping the fixed header rows.
        /// </summary>
        private IEnumerable<int> _Rows() => Enumerable.Range(gdList.Rows.Fixed, gdList.Rows.Count - gdList.Rows.Fixed);

        /// <summary>単一選択なら他の選択を外す。個別鳴動は選択した端末だけ</summary>
        private void _CellChecked(int iRow, int iCol)
        {
            string strCol = gdList.Cols[iCol].Name;
            // In single mode, ticking row 3 unticks every other row, while unticking a row changes
            // nothing else.
            if (strCol == COL_SELECT && IsChecked(iRow, COL_SELECT) && !m_Mode.HasFlag(TerminalSelectMode.AllowMultipleSelect))
            {
                foreach (int r in _Rows().Where(r => r != iRow))
                {
                    gdList.SetData(r, COL_SELECT, false);
                }
            }
            // Unticking select clears unicast, and ticking unicast sets select, so a unicast row
            // is always selected.
            if (m_Unicast && strCol == COL_SELECT && !IsChecked(iRow, COL_SELECT))
            {
                gdList.SetData(iRow, COL_UNICAST, false);
            }
            if (strCol == COL_UNICAST && IsChecked(iRow, COL_UNICAST))
            {
                gdList.SetData(iRow, COL_SELECT, true);
            }
        }

        protected override bool Apply()
        {
            // Returning false keeps the dialog open after the warning.
            var selected = DicSelectDevices;
            if (selected.Count == 0 && !m_Mode.HasFlag(TerminalSelectMode.AllowSelectNone))
            {
                SSCommon.MessageWarning(MessageCommon.MsgWarSelectTerNotSelect);
                return false;
            }
            // For example, with SelectMaxTerm at 2 and three rows ticked, this warns. The unicast
            // limit counts only entries with non-empty values.
            if (selected.Count > SelectMaxTerm || selected.Count(x => x.Value != string.Empty) > SelectMaxUnicast)
            {
                SSCommon.MessageWarning(MessageCommon.MsgWarSelectTerOverSelect);
                return false;
            }
            return true;
        }
    }
}
