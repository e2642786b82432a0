/*
 * Shows a fixed grid of numbered location rows and saves their names to
 * CommonData\LocationList.txt. The constructor fills the grid from MainDataList.Locations. Editing
 * a name colours that cell and sets the global edit flag. IsSaveLocation reads the grid back and
 * refuses duplicate names. When there are none, it rewrites the file and replaces
 * MainDataList.Locations with the same list, so the file and memory match after a successful save.
 * It then resets the cell colours that edits left behind.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Controls;
using SupportTool.Forms;

namespace SupportTool.Displays
{
    /// <summary>
    /// 設置場所登録画面(CommonData\LocationList.txt の設置場所名称を番号順に登録する)
    /// </summary>
    public class LocationRegistration : ChildDisplay
    {
        private const int ROWS_FIXED = 1;
        private const int COL_NUM = 0, COL_LOCATION = 1;
        /// <summary> 登録できる設置場所の数 </summary>
        private const int LOCATION_MAX = 100;

        public BaseGrid gdBase;

        public LocationRegistration()
        {
            try
            {
                gdBase = new BaseGrid { Name = "gdBase", Dock = DockStyle.Fill, AllowDragging = AllowDraggingEnum.None, KeyActionTab = KeyActionEnum.MoveAcrossOut };
                ((System.ComponentModel.ISupportInitialize)gdBase).BeginInit();
                BackColor = SystemColors.Info;
                ClientSize = new Size(1029, 670);
                Controls.Add(gdBase);
                Name = "LocationRegistration";
                ((System.ComponentModel.ISupportInitialize)gdBase).EndInit();

                // One header row plus LOCATION_MAX entry rows, so the grid always offers exactly
                // 100 slots, however many locations are stored.
                gdBase.Rows.Count = ROWS_FIXED + LOCATION_MAX;
                gdBase.Rows.Fixed = ROWS_FIXED;
                gdBase.Cols.Count = 2;
                gdBase.Cols.Fixed = 0;
                gdBase.ScrollBars = ScrollBars.Both;
                gdBase.Styles.Normal.Font = new Font(SSCommon.g_DefaultFont, 9);
                gdBase.SetData(0, COL_NUM, SSConstLanguage.LanguageData.LocLblGrid_1);
                gdBase.SetData(0, COL_LOCATION, SSConstLanguage.LanguageData.LocGroupLblGrid_1);
                gdBase.Rows[0].StyleNew.BackColor = SSConst.m_TitleGridColor;
                gdBase.Cols[COL_NUM].Width = 60;
                gdBase.Cols[COL_NUM].AllowEditing = false;
                gdBase.Cols[COL_NUM].StyleNew.BackColor = SSConst.m_TitleGridColor;
                gdBase.Cols[COL_LOCATION].Width = 300;
                gdBase.Cols[COL_LOCATION].StyleNew.BackColor = SSConst.m_ColorEditable;
                for (int r = ROWS_FIXED; r < gdBase.Rows.Count; r++)
                {
                    // The number shown equals the row index, because the single fixed row makes
                    // row 1 the first location. It is zero-padded to the digit width derived from
                    // LOCATION_MAX, so every row has the same width.
                    gdBase.SetData(r, COL_NUM, SSCommon.ZeroFillFormat(r, SSCommon.GetMaximumNumberOfDisplayDigits(LOCATION_MAX)));
                    // The stored list index is r - ROWS_FIXED. Rows past the end of the stored
                    // list keep an empty name cell.
                    if (r - ROWS_FIXED < MainDataList.Locations.Count)
                    {
                        gdBase.SetData(r, COL_LOCATION, MainDataList.Locations[r - ROWS_FIXED]);
                    }
                }
                // The per-cell style set here is what IsSaveLocation clears after saving.
                // g_EditFlag stays set until other code resets it.
                gdBase.AfterEdit += (s, e) => { gdBase.GetCellRange(e.Row, e.Col).StyleNew.BackColor = SSConst.m_ColorEditing; SSCommon.g_EditFlag = true; };
                Text = MainDataList.TreeMenuNodes["SI_NODE_LOCATION"].NodeText + "] - [" + SSConstLanguage.LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;
                SSCommon.SetControlText(Controls, Name);
            }
            catch (Exception ex)
            {
                // Constructor errors are reported rather than thrown, so the screen can appear
                // with a partly built grid.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// 画面の先頭を表示する
        /// </summary>
        public void SetScrollPosition()
        {
            AutoScrollPosition = new Point(0, 0);
            // Row ROWS_FIXED is the first data row, so this scrolls the grid back to location 1.
            gdBase.TopRow = ROWS_FIXED;
        }

        /// <summary>
        /// 設置場所一覧を保存する(同じ名称が2つあればstrMsgに入れてfalse)
        /// </summary>
        public bool IsSaveLocation(SQLiteConnection SqlConn, ref string strMsg)
        {
            // Every row is read with its text trimmed, empty cells included. Blank rows in the
            // middle are kept so that each name stays on the line matching its number. For
            // example, "A", "", "B", "", "" is saved as "A", "", "B", and B remains number 3.
            var locations = Enumerable.Range(ROWS_FIXED, gdBase.Rows.Count - ROWS_FIXED).Select(r => SSCommon.TryParseString(gdBase.GetData(r, COL_LOCATION)).Trim()).ToList();
            while (locations.Count > 0 && string.IsNullOrEmpty(locations[locations.Count - 1])) locations.RemoveAt(locations.Count - 1);
            // Empty entries are excluded from the duplicate check, so several blank slots are
            // allowed. Names that differ only in surrounding spaces count as duplicates because
            // they were trimmed.
            if (locations.Where(x => !string.IsNullOrEmpty(x)).GroupBy(x => x).Any(x => x.Count() > 1))
            {
                strMsg = MessageCommon.MsgWarLocationOverlap;
                return false;
            }
            string strPath = SSCommon.g_LoadSystemDirectry + @"\CommonData";
            Directory.CreateDirectory(strPath);
            // The whole file is overwritten. Any IO exception here propagates to the caller,
            // because this method has no catch.
            File.WriteAllLines(strPath + @"\LocationList.txt", locations, SSCommon.g_FileFormatEncoding);
            MainDataList.Locations.Clear();
            MainDataList.Locations.AddRange(locations);
            gdBase.Cols[COL_LOCATION].StyleNew.BackColor = SSConst.m_ColorEditable;
            // Removes the editing colour from each name cell, so the column colour set just above
            // shows again.
            for (int r = ROWS_FIXED; r < gdBase.Rows.Count; r++) gdBase.GetCellRange(r, COL_LOCATION).StyleNew.Clear();
            return true;
        }
    }
}
