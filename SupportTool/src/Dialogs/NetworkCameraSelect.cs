/*
 * Shows a grid of the network cameras stored for one terminal and lets the user tick at most one,
 * whose number comes back through SelectCamera. The constructor reads that terminal's camera
 * address book from the database into a freshly initialised settings object and adds one unticked
 * row per entry that has a number. A CellChecked handler then keeps the selection down to a single
 * row.
 */
using System.Data.SQLite;
using System.Linq;

using SupportTool.Commons;
using SupportTool.ConfigFiles;

namespace SupportTool.Dialogs
{
    /// <summary>
    /// ネットワークカメラ選択ダイアログ。端末のネットワークカメラ一覧から1台を選び、その番号を返す（未選択可）
    /// </summary>
    public class NetworkCameraSelect : GridSelectDialog
    {
        private const string COL_SELECT = "CONS_SELECT";
        private const string COL_NO = "DLG_NW_CAMERA_NO";

        /// <summary>選択したカメラ番号（未選択は空文字）</summary>
        public string SelectCamera
        {
            // Scans the data rows from top to bottom and returns the number of the first ticked
            // one. With nothing ticked, FirstOrDefault gives null, which becomes an empty string.
            get => Enumerable.Range(gdList.Rows.Fixed, gdList.Rows.Count - gdList.Rows.Fixed).Where(r => IsChecked(r, COL_SELECT)).Select(r => GetText(r, COL_NO)).FirstOrDefault() ?? string.Empty;
            set
            {
                for (int r = gdList.Rows.Fixed; r < gdList.Rows.Count; r++)
                {
                    // Ticks every row whose number equals value and unticks the rest, so an empty
                    // or unknown value clears the whole column.
                    gdList.SetData(r, COL_SELECT, GetText(r, COL_NO) == value);
                }
            }
        }

        /// <param name="SqlConn">DB</param>
        /// <param name="strTermNo">カメラ一覧を読む端末</param>
        public NetworkCameraSelect(SQLiteConnection SqlConn, string strTermNo)
            : base(SSConstLanguage.LanguageData.SelCameraLblDisplayTitle, SSConstLanguage.LanguageData.SelCameraLblText_1, 460, 420)
        {
            InitCols((COL_SELECT, MainDataList.HeaderCaptions["CONS_SELECT"].Code5, 50), (COL_NO, SSConstLanguage.LanguageData.DlgGridNwCamNo, 90), ("DLG_NW_CAMERA_NAME", SSConstLanguage.LanguageData.DlgGridNwCamName, 240));
            CheckCol(COL_SELECT);
            TerminalDataList Setting = null;
            // Setting starts as null and must be initialised here before the read below fills it.
            SSCommon.SettingDataInit(ref Setting);
            SSCommon.IsDBDataMinimumRead(SqlConn, strTermNo, ref Setting, "SI_OTHER_PRODUCT_BOOK");
            // 要素0:カメラ番号、1:名前。番号の無いものは出さない
            foreach (var camera in Setting.NwCameraAddressBook.Values.Where(x => !string.IsNullOrEmpty(SSCommon.GetArrayItem(x, 0))))
            {
                AddRow(false, SSCommon.GetArrayItem(camera, 0), SSCommon.GetArrayItem(camera, 1));
            }
            // 1台だけ選べる
            gdList.CellChecked += (s, e) => _Exec(() =>
            {
                // Only a new tick clears the other rows. Unticking a row can leave no row ticked,
                // which SelectCamera reports as an empty string.
                if (IsChecked(e.Row, COL_SELECT))
                {
                    for (int r = gdList.Rows.Fixed; r < gdList.Rows.Count; r++)
                    {
                        gdList.SetData(r, COL_SELECT, r == e.Row);
                    }
                }
            });
        }
    }
}
