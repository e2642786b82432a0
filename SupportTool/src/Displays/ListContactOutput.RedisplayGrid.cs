/*
 * Rebuilds the contact output grid for the given contact number. It first clears the individual
 * schedule and the middle-list caches and resets the grid shape, then has SettingGrid fill the
 * grid from the matching table and aligns the column text. Any failure is logged and rethrown.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;
using SupportTool.Commons;
using SupportTool.Controls;
using SupportTool.Forms;

namespace SupportTool.Displays
{
    public partial class ListContactOutput : ChildDisplay
    {
        /// <summary>
        /// DataTableの内容を画面の一覧に表示する。
        /// </summary>
        private void RedisplayGrid(SQLiteConnection SqlConn, int intContactNo)
        {
            try
            {
                // 初期化
                m_IndividualSchedule.Clear();
                m_aryMidList.Clear();
                m_dicMidListSchSH.Clear();
                m_dicMidListSchSM.Clear();
                m_dicMidListSchEH.Clear();
                m_dicMidListSchEM.Clear();
                // The grid is shrunk to 9 columns and 5 fixed header rows, with no frozen rows,
                // before SettingGrid rebuilds its contents.
                this.gdBase.Cols.Count  = 9;
                this.gdBase.Rows.Count  = 5;
                this.gdBase.Rows.Fixed  = 5;
                this.gdBase.Rows.Frozen = 0;
                this.m_DispContact      = intContactNo;

                string strTable = "CU_CONTACT_OUTPUT_1_";
                // Contact 0 keeps the _1_ table; any other contact replaces _1_ with
                // intContactNo+1 as converted by SSCommon.TryParseString.
                if (intContactNo != 0) { strTable = strTable.Replace("_1_", "_" + SSCommon.TryParseString(intContactNo+1) + "_"); }
                this.SettingGrid(SqlConn, strTable);

                this.gdBase.SetColsTextAlign();
            }
            // 異常系処理
            catch (Exception ex)
            {
                SSCommon.WriteLog("Exception::ListContactOutput::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::" + ex);
                // A bare throw keeps the original stack trace, so the caller still sees the
                // failure after it is logged.
                throw;
            }
        }
    }
}
