/*
 * Holds one key and value pair of terminal data as two strings; each property only reads or writes
 * its backing field, with no checks, so a null is stored if a caller assigns one.
 */
namespace SupportTool.ConfigFiles
{
    /*******************************************************/
    /// <summary>Terminal data
    /// <para> </para>
    /// <para> </para></summary>
    /// <history> Created on 2020/02/25 </history>
    /*******************************************************/
    public class DBTerminalData
    {
        /// <summary>
        /// Both fields start as empty strings, so a fresh object can be compared or joined without
        /// a null check until a caller sets null.
        /// </summary>
        private string m_Keyname = string.Empty;
        private string m_Value = string.Empty;

        #region field
        /// <summary>
        /// KeyName
        /// </summary>
        public string Keyname
        {
            get
            {
                return m_Keyname;
            }
            set
            {
                m_Keyname = value;
            }
        }

        /// <summary>
        /// Value of item
        /// </summary>
        public string Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }
        #endregion field
    }
}
