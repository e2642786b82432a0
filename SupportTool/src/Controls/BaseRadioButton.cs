/*
 * Extends RadioButton with a key name and a settings-file value. When this button becomes checked,
 * it sets the shared edit flag if its value differs from the stored one. The stored value is
 * looked up first in the current terminal's base table, then in the terminal list, and is an empty
 * string when neither has the key.
 */
using DravoDex.Net.Application;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace SupportTool.Controls
{
    /// <summary>
    /// ラジオボタンコントロール
    /// </summary>
    public class BaseRadioButton : RadioButton
    {
        /// <summary>
        /// ラジオボタンの名称
        /// </summary>
        private string m_KeyName = "";

        /// <summary>
        /// KeyName starts as an empty string and selects the entry compared on each check change.
        /// </summary>
        [Category("データ"), Description("項目のキー名称")]
        public string KeyName { get => m_KeyName; set => m_KeyName = value; }

        /// <summary>
        /// ラジオボタンの値
        /// </summary>
        private string m_Value;

        /// <summary>
        /// Value is compared as a string with the stored data. It starts as null.
        /// </summary>
        [Category("データ"), Description("設定ファイル上の値")]
        public string Value { get => m_Value; set => m_Value = value; }

        /// <summary>
        /// 必要プロパティの設定
        /// </summary>
        public BaseRadioButton() : base()
        {
            // Handler is attached once per instance, so every Checked change on this button runs
            // the comparison.
            CheckedChanged += BaseRadioButton_CheckedChanged;
        }

        /// <summary>
        /// キーの値が変わる度に、反応する処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BaseRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // While this shared flag is false, check changes return early and never mark the
                // data as edited.
                if (!SSCommon.g_ControlUpdateValue)
                {
                    return;
                }

                // CheckedChanged fires both for the button losing its check and for the one
                // gaining it. Only the newly checked button compares.
                if (!this.Checked)
                {
                    return;
                }

                // Keys absent from InputStyle are ignored, whatever the terminal tables hold.
                if (!MainDataList.InputStyle.ContainsKey(m_KeyName)) { return; }

                var tbl1 = MainDataList.TerminalBaseList[SSCommon.g_TerminalNumber];
                var tbl2 = MainDataList.TerminalList;
                string sDataValue = string.Empty;

                if (tbl1.TerminalData.ContainsKey(m_KeyName))
                {
                    sDataValue = tbl1.TerminalData[m_KeyName];
                }
                else if ((tbl2 != null) && (tbl2.TerminalData.ContainsKey(m_KeyName)))
                {
                    // Terminal list is read through TDataListRead rather than directly.
                    sDataValue = SSCommon.TDataListRead(tbl2, m_KeyName);
                }

                // Edit flag is only ever set to true here, never cleared, so choosing back the
                // stored value leaves it set.
                if (sDataValue != this.Value)
                {
                    SSCommon.g_EditFlag = true;
                }


            }
            catch (Exception except)
            {
                // Errors are logged and shown but not rethrown, so the check change itself still
                // stands.
                AppCommon.Logger.Error(except, except.Message);
                SSCommon.MessageError(except.Message);
            }
        }
    }
}
