/*
 * A read-only ComboBox that paints its own items and fills its list in one of two ways. SetItem,
 * SetItems and ClearItems work on one private two-column DataTable, which becomes the DataSource.
 * DataSourceSet binds an array of KeyValuePair<string, string> instead. On every paint, the
 * DrawItem handler works out each item's text from its runtime type, so both ways display the
 * same. Errors are passed to SSCommon.MessageError and then rethrown, except during painting.
 */
using SupportTool.Commons;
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
    /// <summary>
    /// 参照専用コンボボックス
    /// </summary>
    public class BaseComboBoxNoEdit : ComboBox
    {
        private const string TABLE_NAME = "BaseComboItems";
        //	DataTableのColumn名
        private const string m_ID = "ID";
        private const string m_Value = "VALUE";

        /// <summary>
        /// The single backing table for SetItem, SetItems and ClearItems; it lives as long as the
        /// control, so rows build up across calls unless they are cleared.
        /// </summary>
        private readonly DataTable m_Tables = new DataTable(TABLE_NAME);

        /// <summary>
        /// 項目のキー名
        /// </summary>
        [Category("データ")]
        [Description("項目のキー名称")]
        public string KeyName { get; set; } = string.Empty;

        //-----------------------------------------------------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>
        //-----------------------------------------------------------------
        public BaseComboBoxNoEdit()
        {
            try
            {
                m_Tables.Columns.Add(m_ID);
                // Columns added without a type hold strings, so int keys from SetItems come back
                // as strings through SelectedValue. The order matters: the draw handler reads the
                // display text as Row[1], which must be VALUE.
                m_Tables.Columns.Add(m_Value);

                // DrawItem is raised only in an owner-draw mode, so this must be set for the
                // handler below to paint anything.
                DrawMode = DrawMode.OwnerDrawFixed;
                DrawItem += BaseComboBox_DrawItem;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Matches the base control's drawing and also handles KeyValuePair items bound through
        /// DataSourceSet.
        /// </summary>
        private void BaseComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // A new font and brush are made on each item paint, and the finally block disposes
            // both even when drawing fails.
            Font fnt = new Font(SSCommon.g_DefaultFont, 9);
            Brush brush = new SolidBrush(e.ForeColor);
            try
            {
                e.DrawBackground();

                // The colour is reapplied on every paint, so it follows Enabled without any extra
                // handler.
                if (Enabled)
                {
                    BackColor = SSConst.m_ColorEditable;
                }
                else
                {
                    BackColor = SSConst.m_ColorUnEditable;
                }

                ComboBox cb = (ComboBox)sender;
                string item = string.Empty;
                // Index is -1 when there is no item to paint, such as an empty selection, so the
                // control's current Text is drawn instead.
                if (e.Index < 0)
                {
                    item = cb.Text;
                }
                else if (cb.Items[e.Index].GetType() == typeof(DataRowView))
                {
                    // Items bound from m_Tables arrive as DataRowView; index 1 is the VALUE
                    // column.
                    item = SSCommon.TryParseString(((DataRowView)cb.Items[e.Index]).Row[1]);
                }
                else if (cb.Items[e.Index] is KeyValuePair<string, string> pairValue)
                {
                    // Items bound by DataSourceSet arrive as pairs; their Value is the display
                    // text.
                    item = pairValue.Value;
                }
                else
                {
                    item = cb.Items[e.Index].ToString();
                }
                // Vertical centring: (bounds height minus text height) / 2, for example (20 - 14)
                // / 2 = 3 px.
                float hDiff = (e.Bounds.Height - e.Graphics.MeasureString(item, fnt).Height) / 2;
                e.Graphics.DrawString(item, fnt, brush, e.Bounds.X, e.Bounds.Y + hDiff);
                e.DrawFocusRectangle();
            }
            catch (Exception ex)
            {
                // Unlike the other methods, this one does not rethrow, so a failed paint is
                // reported and the control keeps running.
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
            finally
            {
                fnt.Dispose();
                brush.Dispose();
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
                // The row is appended without clearing, so SetItem("1","A") then SetItem("2","B")
                // leaves two rows.
                var row = m_Tables.NewRow();

                row[m_ID] = strKey;
                row[m_Value] = strValue;

                m_Tables.Rows.Add(row);

                ValueMember = m_ID;
                DisplayMember = m_Value;

                // DataSource is assigned again on every call; ValueMember and DisplayMember are
                // set before it so the new binding uses the ID and VALUE columns.
                DataSource = m_Tables;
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
                // Unlike the string-keyed overload, existing rows are kept, so calling this twice
                // appends the second set after the first.
                int[] keys = dics.Keys.ToArray();
                for (int i = 0; i < keys.Length; i++)
                {
                    DataRow row = m_Tables.NewRow();

                    row[m_ID] = keys[i];
                    row[m_Value] = dics[keys[i]];

                    m_Tables.Rows.Add(row); // 行追加
                }

                ValueMember = m_ID;
                DisplayMember = m_Value;

                DataSource = m_Tables;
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
                // Only the table's rows are removed; items bound through DataSourceSet come from
                // an array and are not affected.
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

                // The string-keyed overload replaces all earlier rows rather than appending to
                // them.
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
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
                throw;
            }
        }
        /// <summary>
        /// KeyValuePair<string, string>で登録されているDictionaryをセットするときに使用する。
        /// ValueMemberをKey、DisplayMemberをValueにセットする。
        /// </summary>
        public void DataSourceSet(IReadOnlyDictionary<string, string> source)
        {
            // The member names must be set before DataSource so that binding uses the pair's Key
            // and Value properties.
            DataSource = null;
            // These are the property names of KeyValuePair, so the pair's Key becomes
            // SelectedValue and its Value is the display text.
            ValueMember = "Key";
            DisplayMember = "Value";
            // Binding to an array copy of the pairs gives the control an indexable list, and a
            // null source leaves DataSource null.
            DataSource = source?.ToArray();
        }
    }
}
