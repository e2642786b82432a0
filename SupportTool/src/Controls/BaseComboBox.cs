/*
 * Provides a combo box that draws its own items in a fixed font and sets a global edit flag when
 * the chosen value differs from the stored terminal setting named by KeyName. Items added with
 * SetItem or SetItems go into one private two-column table (ID, VALUE), which is bound as the data
 * source. Binding that table also makes change detection compare SelectedValue instead of the
 * displayed Text. The draw handler reads display text from column 1 of each bound row, and the
 * change handler checks terminal-specific data before the common terminal data.
 */
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace SupportTool.Controls
{
    public class BaseComboBox : ComboBox
    {
        private const string TABLE_NAME = "BaseComboItems";
        //	DataTableのColumn名
        private const string m_ID = "ID";
        private const string m_Value = "VALUE";

        /// <summary>
        /// Single backing table shared by every item method. Its columns are created once in the
        /// constructor, so ID is column 0 and VALUE is column 1, which the draw handler relies on.
        /// </summary>
        private readonly DataTable m_Tables = new DataTable(TABLE_NAME);

        /// <summary>
        /// False until an item method binds the table; from then on the change handler compares
        /// SelectedValue (the ID) instead of Text. ClearItems does not reset it.
        /// </summary>
        private bool m_KeyValue = false;

        private string m_KeyName = "";
        /// <summary>
        /// 項目のキー名
        /// </summary>
        [Category("データ")]
        [Description("項目のキー名称")]
        public string KeyName
        {
            get { return m_KeyName; }
            set { m_KeyName = value; }
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>
        //-----------------------------------------------------------------
        public BaseComboBox()
        {
            try
            {
                // Columns added by name alone are string columns, so integer keys from SetItems
                // are stored and returned as text, e.g. key 3 becomes "3".
                m_Tables.Columns.Add(m_ID);
                m_Tables.Columns.Add(m_Value);

                m_KeyValue = false;
                SelectedValueChanged += BaseComboBox_SelectedValueChanged;

                // DrawItem is raised only in an owner-draw mode, so this setting is what makes the
                // handler below run.
                DrawMode = DrawMode.OwnerDrawFixed;
                DrawItem += BaseComboBox_DrawItem;
            }
            catch (Exception ex)
            {
                // The error is shown and then rethrown, so a failed construction still fails for
                // the caller.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }
        
        private void BaseComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Font and brush are created for each item and disposed in finally, so each repaint
            // releases its GDI objects.
            var fnt = new Font(SSCommon.g_DefaultFont, 9);
            var brush = new SolidBrush(e.ForeColor);
            try
            {
                e.DrawBackground();

                // The background colour follows Enabled on every repaint, not at the moment
                // Enabled changes.
                if (Enabled)
                {
                    BackColor = SSConst.m_ColorEditable;
                }
                else
                {
                    BackColor = SSConst.m_ColorUnEditable;
                }
                var cb = (ComboBox)sender;
                string item = string.Empty;
                // A negative index means no list item is being drawn, so the current Text is drawn
                // instead.
                if (e.Index < 0)
                {
                    item = cb.Text;
                }
                else if (cb.Items[e.Index].GetType() == typeof(DataRowView))
                {
                    // Row[1] is the VALUE column, the same text that DisplayMember shows.
                    item = SSCommon.TryParseString(((DataRowView)cb.Items[e.Index]).Row[1]);
                }
                else
                {
                    item = cb.Items[e.Index].ToString();
                }
                // Centres the text vertically: a 20-pixel item with 14-pixel-high text gives hDiff
                // = (20 - 14) / 2 = 3.
                float hDiff = (e.Bounds.Height - e.Graphics.MeasureString(item, fnt).Height) / 2;
                e.Graphics.DrawString(item, fnt, brush, e.Bounds.X, e.Bounds.Y + hDiff);
                e.DrawFocusRectangle();
            }
            catch (Exception ex)
            {
                // Draw errors are shown but not rethrown, so painting of other items continues.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                fnt.Dispose();
                brush.Dispose();
            }

        }

        private void BaseComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Nothing is compared while global updates are switched off or when the control
                // has no key name.
                if (SSCommon.g_ControlUpdateValue == false || string.IsNullOrEmpty(KeyName))
                {
                    return;
                }
                if (MainDataList.InputStyle.ContainsKey(m_KeyName) == false)
                {
                    return;
                }
                if (MainDataList.TerminalBaseList.TryGetValue(SSCommon.g_TerminalNumber, out TerminalBaseDataList terminalData) == false)
                {
                    return;
                }
                var terminalCommonData = MainDataList.TerminalList;
                string strNewData = string.Empty;
                // For a bound table the ID is compared; otherwise the visible text is compared.
                if (m_KeyValue)
                {
                    strNewData = SSCommon.TryParseString(SelectedValue);
                }
                else
                {
                    strNewData = Text;
                }
                string strOldData = string.Empty;
                // Terminal-specific data takes precedence over the common list. If neither holds
                // the key, the old value stays empty, so any non-empty selection sets the flag.
                if (terminalData.TerminalData.ContainsKey(m_KeyName))
                {
                    strOldData = SSCommon.TBDataListRead(terminalData, m_KeyName);
                }
                else if (terminalCommonData != null)
                {
                    if (terminalCommonData.TerminalData.ContainsKey(m_KeyName))
                    {
                        strOldData = SSCommon.TDataListRead(terminalCommonData, m_KeyName);
                    }
                }
                if (strNewData != strOldData)
                {
                    // The flag is only ever set to true here, never cleared.
                    SSCommon.g_EditFlag = true;
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// 項目追加
        /// </summary>
        //-----------------------------------------------------------------
        public void SetItem(string strKey, string strValue)
        {
            try
            {
                var row = m_Tables.NewRow();

                row[m_ID] = strKey;
                row[m_Value] = strValue;

                // Rows accumulate across calls; only the string-keyed SetItems and ClearItems
                // remove them.
                m_Tables.Rows.Add(row);

                ValueMember = m_ID;
                DisplayMember = m_Value;

                // ValueMember and DisplayMember are set before binding, and the bind is repeated
                // on every call.
                DataSource = m_Tables;
                m_KeyValue = true;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }
        //-----------------------------------------------------------------
        /// <summary>
        /// 項目追加
        /// </summary>
        //-----------------------------------------------------------------
        public void SetItems(Dictionary<int, string> dics)
        {
            try
            {
                // Appends to any existing rows without clearing them, unlike the string-keyed
                // overload.
                var keys = dics.Keys.ToArray();
                for (int i = 0; i < keys.Length; i++)
                {
                    DataRow row = m_Tables.NewRow();

                    row[m_ID] = keys[i];
                    row[m_Value] = dics[keys[i]];

                    m_Tables.Rows.Add(row);//行追加
                }

                ValueMember = m_ID;
                DisplayMember = m_Value;

                DataSource = m_Tables;
                m_KeyValue = true;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// 項目クリア
        /// </summary>
        //-----------------------------------------------------------------
        public void ClearItems()
        {
            try
            {
                // Only rows are removed. The binding, columns and m_KeyValue are left as they are,
                // so later item calls reuse the same table.
                m_Tables.Rows.Clear();
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// 項目追加
        /// </summary>
        //-----------------------------------------------------------------
        public void SetItems(Dictionary<string, string> dics)
        {
            try
            {
                var keys = dics.Keys.ToArray();

                // Replaces the whole list: previous rows are removed before the new entries are
                // added.
                m_Tables.Rows.Clear();

                for (int i = 0; i < keys.Length; i++)
                {
                    var row = m_Tables.NewRow();

                    row[m_ID] = keys[i];
                    row[m_Value] = dics[keys[i]];

                    m_Tables.Rows.Add(row);//行追加
                }

                ValueMember = m_ID;
                DisplayMember = m_Value;

                DataSource = m_Tables;
                m_KeyValue = true;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }
    }
}
