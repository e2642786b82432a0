/*
 * Shows the registered network cameras in an editable grid with one row per camera, filled from
 * the dictionary that IsReadRegistedCamera returns, both at construction and again in
 * ClearCameraData. _AddRow maps the eight-item camera list onto grid columns and splits the IPv4
 * address across four octet columns; _RowCamera reverses that mapping when saving. RefRegistedData
 * appends cameras picked elsewhere, numbering them after the highest number in the grid. It keeps
 * their profiles in m_Profiles and m_InternalProfiles under that number until IsSaveNetworkCamera
 * writes both the camera list and the profile list. Edits set the shared SSCommon.g_EditFlag,
 * which IsFinishSave checks and a successful save clears.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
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
    /// 登録済みネットワークカメラ一覧画面(CommonData\RegistedCamera.txt)。
    /// カメラの項目は 0:番号, 1:名称, 2:(空), 3:ID, 4:パスワード, 5:ホスト名, 6:IPv4アドレス, 7:IPv6アドレス
    /// </summary>
    public class ListRegisteredNetworkCamera : ChildDisplay
    {
        // グリッド列位置(0:選択, 1:番号, 2:名称, 3:ID, 4:ホスト名, 5～8:IPv4, 9:IPv6, 10:パスワード)
        private const int COL_SELECT = 0, COL_NO = 1, COL_NAME = 2, COL_ID = 3, COL_HOST = 4, COL_IPV4 = 5, COL_IPV6 = 9, COL_PASSWORD = 10;
        /// <summary>
        /// Grid column order differs from camera item order: the password is the last grid column
        /// but item 4 of the list, and IPv4 takes four columns (5 to 8).
        /// </summary>
        private const int COLS_COUNT = 11;
        private const int ROWS_FIXED = 1;

        public BaseGrid gdBase;
        // 追加したカメラのプロファイル(番号→プロファイル)と機種ごとのもの(番号→デバイス区分キー→プロファイル)
        private readonly Dictionary<int, List<string>> m_Profiles = new Dictionary<int, List<string>>();
        /// <summary>
        /// Filled only by RefRegistedData, keyed by the new camera number and then by the string
        /// key of the given internalProfileList entry.
        /// </summary>
        private readonly Dictionary<int, Dictionary<string, List<string>>> m_InternalProfiles = new Dictionary<int, Dictionary<string, List<string>>>();

        public ListRegisteredNetworkCamera()
        {
            try
            {
                gdBase = new BaseGrid { Name = "gdBase", Dock = DockStyle.Fill, AllowDragging = AllowDraggingEnum.None, KeyActionTab = KeyActionEnum.MoveAcrossOut };
                ((System.ComponentModel.ISupportInitialize)gdBase).BeginInit();
                BackColor = SystemColors.Info;
                ClientSize = new Size(1029, 670);
                Controls.Add(gdBase);
                Name = "ListRegisteredNetworkCamera";
                ((System.ComponentModel.ISupportInitialize)gdBase).EndInit();

                // Row count equal to the fixed count leaves only the header row; no fixed columns,
                // so every column scrolls.
                gdBase.Rows.Count = ROWS_FIXED;
                gdBase.Rows.Fixed = ROWS_FIXED;
                gdBase.Cols.Count = COLS_COUNT;
                gdBase.Cols.Fixed = 0;
                gdBase.ScrollBars = ScrollBars.Both;
                gdBase.Styles.Normal.Font = new Font(SSCommon.g_DefaultFont, 9);
                // Has exactly COLS_COUNT captions in column order; the four octet columns get the
                // headers "1" to "4".
                string[] captions = { SSConstLanguage.LanguageData.DlgCmnSelect, SSConstLanguage.LanguageData.DlgGridNwCamNo, SSConstLanguage.LanguageData.DlgGridNwCamName,
                    SSConstLanguage.LanguageData.DlgGridId, SSConstLanguage.LanguageData.DlgGridIpAddress, "1", "2", "3", "4", "IPv6", SSConstLanguage.LanguageData.DlgGridPassword };
                for (int c = 0; c < COLS_COUNT; c++)
                {
                    gdBase.SetData(0, c, captions[c]);
                    // Octet columns 5 to 8 are 40 wide; all other columns are 110.
                    gdBase.Cols[c].Width = c >= COL_IPV4 && c < COL_IPV6 ? 40 : 110;
                    // The number column uses the title color because it is made read-only below.
                    gdBase.Cols[c].StyleNew.BackColor = c == COL_NO ? SSConst.m_TitleGridColor : SSConst.m_ColorEditable;
                }
                gdBase.Rows[0].StyleNew.BackColor = SSConst.m_TitleGridColor;
                // A bool data type makes the select column a check box.
                gdBase.Cols[COL_SELECT].DataType = typeof(bool);
                gdBase.Cols[COL_NO].AllowEditing = false;
                // The select column is excluded so that ticking rows does not count as an unsaved
                // change; any other edit colors the cell and raises the global edit flag.
                gdBase.AfterEdit += (s, e) => { if (e.Col != COL_SELECT) { gdBase.GetCellRange(e.Row, e.Col).StyleNew.BackColor = SSConst.m_ColorEditing; SSCommon.g_EditFlag = true; } };

                Dictionary<int, List<string>> dicCamera = new Dictionary<int, List<string>>();
                // A failed read is only logged, and the grid shows whatever dicCamera holds,
                // possibly nothing.
                if (!SSCommon.IsReadRegistedCamera(ref dicCamera, true))
                {
                    SSCommon.WriteLog("Error::ListRegisteredNetworkCamera::" + MethodBase.GetCurrentMethod().Name + "::SSCommon.IsReadRegistedCamera = false");
                }
                // Sorting by dictionary key fixes the row order regardless of insertion order.
                foreach (List<string> camera in dicCamera.OrderBy(x => x.Key).Select(x => x.Value))
                {
                    _AddRow(camera);
                }
                Text = MainDataList.TreeMenuNodes["SI_OTHER_PRODUCT_BOOK"].NodeText + "] - [" + SSConstLanguage.LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;
                SSCommon.SetControlText(Controls, Name);
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary> カメラ1台の行を追加する </summary>
        private void _AddRow(List<string> camera)
        {
            // The new row's index is used for every SetData below.
            int r = gdBase.Rows.Add().Index;
            gdBase.SetData(r, COL_SELECT, false);
            gdBase.SetData(r, COL_NO, SSCommon.GetArrayItem(camera, 0));
            gdBase.SetData(r, COL_NAME, SSCommon.GetArrayItem(camera, 1));
            gdBase.SetData(r, COL_ID, SSCommon.GetArrayItem(camera, 3));
            gdBase.SetData(r, COL_PASSWORD, SSCommon.GetArrayItem(camera, 4));
            gdBase.SetData(r, COL_HOST, SSCommon.GetArrayItem(camera, 5));
            List<string> octets = SSCommon.SubStringData(SSCommon.GetArrayItem(camera, 6), ".");
            for (int i = 0; i < 4; i++)
            {
                gdBase.SetData(r, COL_IPV4 + i, SSCommon.GetArrayItem(octets, i));
            }
            gdBase.SetData(r, COL_IPV6, SSCommon.GetArrayItem(camera, 7));
        }

        /// <summary> 行のカメラの項目 </summary>
        private List<string> _RowCamera(int r)
        {
            // Rejoins the four octet cells with dots; when all four are empty the result is "...",
            // which is saved as an empty string.
            string ipv4 = string.Join(".", Enumerable.Range(COL_IPV4, 4).Select(c => SSCommon.TryParseString(gdBase.GetData(r, c))));
            // Rebuilds the eight-item list in file order, with item 2 always empty.
            return new List<string> { SSCommon.TryParseString(gdBase.GetData(r, COL_NO)), SSCommon.TryParseString(gdBase.GetData(r, COL_NAME)), string.Empty,
                SSCommon.TryParseString(gdBase.GetData(r, COL_ID)), SSCommon.TryParseString(gdBase.GetData(r, COL_PASSWORD)), SSCommon.TryParseString(gdBase.GetData(r, COL_HOST)),
                ipv4 == "..." ? string.Empty : ipv4, SSCommon.TryParseString(gdBase.GetData(r, COL_IPV6)) };
        }

        /// <summary>
        /// 編集中なら保存するか確認する(はい/いいえ/キャンセル)
        /// </summary>
        public DialogResult IsFinishSave()
        {
            // Returns No without asking when nothing was edited, so callers go on as if the user
            // declined to save.
            return SSCommon.g_EditFlag ? SSCommon.MessageQuestion(MessageCommon.MsgEdit, true, MessageBoxButtons.YesNoCancel) : DialogResult.No;
        }

        /// <summary>
        /// 編集を破棄して、保存されている一覧を表示し直す
        /// </summary>
        public void ClearCameraData()
        {
            // Truncating to the header drops every camera row, including ones added but not yet
            // saved.
            gdBase.Rows.Count = ROWS_FIXED;
            Dictionary<int, List<string>> dicCamera = new Dictionary<int, List<string>>();
            // The read result is ignored here, unlike in the constructor.
            SSCommon.IsReadRegistedCamera(ref dicCamera, true);
            foreach (List<string> camera in dicCamera.OrderBy(x => x.Key).Select(x => x.Value))
            {
                _AddRow(camera);
            }
        }

        /// <summary>
        /// 検索・登録ダイアログで選んだカメラ(要素0:名前, 1:IPアドレスまたはホスト名, 2:ID, 3:パスワード)を追加し、そのプロファイル(宛先→…)を保存まで持つ
        /// </summary>
        public void RefRegistedData(List<List<string>> addCameraList, Dictionary<string, List<string>> profileList, Dictionary<string, Dictionary<string, List<string>>> internalProfileList, List<string> hostNameList)
        {
            // Finds the highest number among data rows; DefaultIfEmpty(0) makes it 0 for an empty
            // grid. With numbers 3 and 7 present, two added cameras get 8 and 9.
            int no = Enumerable.Range(gdBase.Rows.Fixed, gdBase.Rows.Count - gdBase.Rows.Fixed).Select(r => SSCommon.TryParseInt32(gdBase.GetData(r, COL_NO))).DefaultIfEmpty(0).Max();
            foreach (List<string> add in addCameraList)
            {
                string address = SSCommon.GetArrayItem(add, 1);
                // The address counts as a host name if it is in hostNameList or does not parse as
                // an IP address.
                bool isHost = hostNameList.Contains(address) || !IPAddress.TryParse(address, out var ip);
                // Parse runs only when isHost is false, which means TryParse already succeeded.
                bool isV6 = !isHost && IPAddress.Parse(address).AddressFamily == AddressFamily.InterNetworkV6;
                // Increments before use and places the address in exactly one of the host, IPv4 or
                // IPv6 items.
                _AddRow(new List<string> { (++no).ToString(), SSCommon.GetArrayItem(add, 0), string.Empty, SSCommon.GetArrayItem(add, 2), SSCommon.GetArrayItem(add, 3),
                    isHost ? address : string.Empty, isHost || isV6 ? string.Empty : address, isV6 ? address : string.Empty });
                // Profiles are looked up by address but stored by the new camera number; the same
                // address added twice gives both numbers the same profile list.
                if (profileList.ContainsKey(address)) m_Profiles[no] = profileList[address];
                if (internalProfileList.ContainsKey(address)) m_InternalProfiles[no] = internalProfileList[address];
            }
            // Additions are unsaved, so the edit flag is raised.
            SSCommon.g_EditFlag = true;
        }

        /// <summary>
        /// 指定した行のカメラを一覧から除く
        /// </summary>
        public void DeleteRegistData(List<int> listRow)
        {
            // Removing from the highest index down keeps the lower indexes valid; for rows 2 and
            // 5, row 5 goes first.
            foreach (int r in listRow.OrderByDescending(x => x))
            {
                gdBase.Rows.Remove(r);
            }
        }

        /// <summary>
        /// 一覧を登録済みカメラに保存し、プロファイル一覧を一覧にある番号のものにする。入力誤り(IPv4の値)があればstrMsgに入れてfalse
        /// </summary>
        public bool IsSaveNetworkCamera(SQLiteConnection SqlConn, ref string strMsg, bool blnAdd)
        {
            // Keys run 0, 1, 2… in grid order, while each camera's own number stays in item 0.
            Dictionary<int, List<string>> dicCamera = new Dictionary<int, List<string>>();
            for (int r = gdBase.Rows.Fixed; r < gdBase.Rows.Count; r++)
            {
                List<string> camera = _RowCamera(r);
                // Only a non-empty IPv4 value is checked. The first bad row stops the save before
                // anything is written and turns its four octet cells to the error color.
                if (!string.IsNullOrEmpty(camera[6]) && !SSCommon.IsTryParseIPv4(camera[6]))
                {
                    strMsg = MessageCommon.MsgWarNWCamInputErr;
                    gdBase.GetCellRange(r, COL_IPV4, r, COL_IPV4 + 3).StyleNew.BackColor = SSConst.m_ColorErr;
                    return false;
                }
                dicCamera[dicCamera.Count] = camera;
            }
            // The profile list is written for the numbers taken from item 0 of each saved camera,
            // so profiles of removed rows are not included.
            SSCommon.WriteRegistedCamera(dicCamera, true, null);
            SSCommon.WriteProfileList(dicCamera.Values.Select(x => SSCommon.TryParseInt32(x[0])).ToList(), m_Profiles, m_InternalProfiles);
            // Resets every cell to its pre-edit color now that the grid matches what was saved.
            for (int r = gdBase.Rows.Fixed; r < gdBase.Rows.Count; r++)
            {
                for (int c = 0; c < COLS_COUNT; c++)
                {
                    gdBase.GetCellRange(r, c).StyleNew.BackColor = c == COL_NO ? SSConst.m_TitleGridColor : SSConst.m_ColorEditable;
                }
            }
            SSCommon.g_EditFlag = false;
            return true;
        }
    }
}
