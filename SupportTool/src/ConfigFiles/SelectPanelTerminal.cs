/*
 * Holds one terminal's entry for a selection panel: its terminal number and model name, both
 * starting as empty strings, a selected list index and two copy flags. Every member is a plain
 * get/set property with no checks.
 */
namespace SupportTool.ConfigFiles
{
    /// <summary>
    /// 選択パネル用の端末配列格納用クラス
    /// </summary>
    public class SelectPanelTerminal
    {
        #region プロパティ
        /// <summary>
        /// 端末番号を取得or設定
        /// </summary>
        public string TerminalNumber
        {
            get { return m_TerminalNumber; }
            set { m_TerminalNumber = value; }
        }
        private string m_TerminalNumber = string.Empty;

        /// <summary>
        /// 機種名称を取得 or 設定
        /// </summary>
        public string DeviceType
        {
            get { return m_DeviceType; }
            set { m_DeviceType = value; }
        }
        private string m_DeviceType = string.Empty;

        /// <summary>
        /// 機種名リストの選択リストの保持
        /// </summary>
        public int SelectCopyIndex
        {
            get { return m_SelectCopyIndex; }
            set { m_SelectCopyIndex = value; }
        }
        /// <summary>
        /// Starts at -1, below any valid list index; nothing here checks the value against a list
        /// length.
        /// </summary>
        private int m_SelectCopyIndex = -1;

        /// <summary>
        /// SelectCopyIndexで選択可のものに対し、自局分含めてコピーを行なうか
        /// </summary>
        public bool AllCopy
        {
            get { return m_AllCopy; }
            set { m_AllCopy = value; }
        }
        /// <summary>
        /// Starts true, unlike DeviceTypeCopy.
        /// </summary>
        private bool m_AllCopy = true;

        /// <summary>
        /// 機種コピー時の結果保持
        /// </summary>
        public bool DeviceTypeCopy
        {
            get
            {
                return m_DeviceTypeCopy;
            }

            set
            {
                m_DeviceTypeCopy = value;
            }
        }
        /// <summary>
        /// Has no initializer, so it starts false until a copy result is stored.
        /// </summary>
        private bool m_DeviceTypeCopy;
        #endregion
    }
}
