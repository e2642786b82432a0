/*
 * Holds the predefined values for one TREEMENU entry as plain settable properties with no logic of
 * their own. Strings start empty rather than null, NodeLevel starts at 0, Visible at true and
 * CanCopy at false. A newly created instance is therefore a visible, non-copyable level-0 entry
 * with blank key and text.
 */
namespace SupportTool.ConfigFiles
{
    /// <summary>
    /// TREEMENUであらかじめ定義するデータクラス
    /// </summary>
    public class TreeMenuData
    {
        #region 共通定義
        /// <summary>
        /// ツリーノードレベル
        /// </summary>
        private int m_NodeLevel = 0;

        /// <summary>
        /// ツリーノードレベル
        /// </summary>
        public int NodeLevel
        {
            get { return m_NodeLevel; }
            set { m_NodeLevel = value; }
        }

        /// <summary>
        /// キー名称
        /// </summary>
        private string m_KeyName = string.Empty;

        /// <summary>
        /// キー名称
        /// </summary>
        public string KeyName
        {
            get { return m_KeyName; }
            // The setter stores the value as given, so a caller can still assign null despite the
            // empty-string default.
            set { m_KeyName = value; }
        }

        /// <summary>
        /// ツリーノードテキスト
        /// </summary>
        private string m_NodeText = string.Empty;

        /// <summary>
        /// ツリーノードテキスト
        /// </summary>
        public string NodeText
        {
            get { return m_NodeText; }
            set { m_NodeText = value; }
        }

        /// <summary>
        /// 表示・非表示の列
        /// </summary>
        public bool Visible { get; set; } = true;

        /// <summary>
        /// 階層0の名称
        /// </summary>
        private string m_LEVEL0 = string.Empty;

        /// <summary>
        /// 階層0の名称
        /// </summary>
        public string LEVEL0
        {
            get { return m_LEVEL0; }
            set { m_LEVEL0 = value; }
        }

        /// <summary>
        /// Copying stays disabled for an entry unless a caller sets CanCopy to true.
        /// </summary>
        private bool m_CanCopy = false;
        public bool CanCopy
        {
            get { return m_CanCopy; }
            set { m_CanCopy = value; }
        }
        #endregion
    }
}
