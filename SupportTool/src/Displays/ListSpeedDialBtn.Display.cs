/*
 * Refreshes the speed-dial button grid for a chosen button number and locks paging-type cells that
 * exceed the 500-entry limit. The three-argument DispChange first asks the parent form whether the
 * display may change. Only if the parent agrees does it call RedisplayGrid, which rebuilds the
 * grid frame and fills it through SettingGrid. m_BtnNo holds the number currently shown; both
 * DispChange overloads and RedisplayGrid read or write it.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static SupportTool.Commons.SSConst;
using static SupportTool.Commons.SSCommon;
using System.Reflection;
using QuaviLin.Entities.Setting;
using static QuaviLin.Commons.Device;
using DravoDex.Net.System.Data.Common;
using IxgConsts = QuaviLin.IxgConsts;
using SupportTool.Forms;

namespace SupportTool.Displays
{
    public partial class ListSpeedDialBtn : ChildDisplay
    {
        #region イベントメソッド

        //−−−−−−−−−−−−−−−−−−−−−−−−
        private void SetPrevEditColor(int iRow, string strBtnName, Color SetColor)
        //−−−−−−−−−−−−−−−−−−−−−−−−
        {
            try
            {
                // Colors the single cell at iRow in the column named strBtnName; any failure is
                // reported through MessageError and not rethrown.
                gdBase.GetCellRange(iRow, gdBase.Cols[strBtnName].Index).StyleNew.BackColor = SetColor;
            }
            catch (Exception ex)
            {
                MessageError(this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        #endregion

        //*************************************************************************************
        //機　能： データ表示変更処理
        //*************************************************************************************
        // <param name="SqlConn">DbConnection</param>
        public void DispChange(SQLiteConnection SqlConn)
        {
            try
            {
                // Rebuilds the grid for the number already stored in m_BtnNo without consulting
                // the parent form.
                RedisplayGrid(SqlConn, m_BtnNo);
            }
            catch (Exception)
            {
                throw;
            }
        }

        // <param name="SqlConn">DbConnection</param>
        public bool DispChange(SQLiteConnection SqlConn, int intDspNo, bool blnDispForm)
        {
            var blnRet = true;
            Parent ParentForm;
            ParentForm = (Parent)base.ParentForm;

            try
            {
                gdBase.BeginUpdate();
                // When the parent refuses the change, the grid keeps its contents and the parent's
                // combo index is set back to the number still shown.
                if (ParentForm.PrepareChgDsp(SqlConn))
                {
                    if (blnDispForm)
                    {
                        ParentForm.CreateDispChangeMessage();
                    }
                    RedisplayGrid(SqlConn, intDspNo);
                    // RedisplayGrid has already stored intDspNo in m_BtnNo, so this repeats that
                    // value.
                    m_BtnNo = intDspNo;
                }
                else
                {
                    ParentForm.m_SelLinkPanelComboPrevIndex = m_BtnNo;
                    blnRet = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Runs even when PrepareChgDsp returns false or the redisplay throws, so the end
                // call happens whether or not CreateDispChangeMessage ran.
                ParentForm.EndDispChangeMessage();
                gdBase.EndUpdate();
            }

            return blnRet;
        }

        #region データ表示メソッド

        //−−−−−−−−−−−−−−−−−−−−−−−−
        // <param name="SqlConn">DbConnection</param>
        private void RedisplayGrid(SQLiteConnection SqlConn, int intChgNo)
        //−−−−−−−−−−−−−−−−−−−−−−−−
        {
            try
            {
                // Resets the grid to 9 columns and 5 rows, all of them fixed, so only header rows
                // remain before SettingGrid adds data.
                gdBase.Cols.Count = 9;
                gdBase.Rows.Count = 5;
                gdBase.Rows.Fixed = 5;
                gdBase.Rows.Frozen = 0;
                m_BtnNo = intChgNo;
                SettingGrid(SqlConn, m_BtnNo);
                gdBase.SetColsTextAlign();
            }
            catch (Exception ex)
            {
                // Logs the exception and then rethrows it, so DispChange's finally block still
                // runs and the caller sees the error.
                WriteLog($"Exception::ListSpeedDialBtn::{MethodBase.GetCurrentMethod().Name}::{ex}");
                throw;
            }
        }

        #endregion

        #region 関数

        private void SetAllPagingTypeEditMode(SQLiteConnection SqlConn, int intRow, string colName, string termNo, string deviceTypeNo)
        {
            // deviceTypeNo must be numeric text; int.Parse throws on anything else, and nothing
            // here catches it.
            if (!CanPagingType((IxgConsts.EDeviceKbn)int.Parse(deviceTypeNo)))
            {
                gdBase.GetCellRange(intRow, gdBase.Cols[colName].Index).StyleNew.BackColor = m_ColorUnEditable;
                return;
            }

            // PAゾーンの数が500を越えてるか
            var zoneNoList = SubStringData(DBDataRead(SqlConn, termNo, "PA_ALL_PAGING_SELECT_VER5"));
            // The number of entries after splitting the PA all-paging data for this terminal
            // decides whether the cell is locked.
            var pazuneDataCount = zoneNoList.Count;
            // With more than 500 PA zones, the cell is locked and set to normal paging. With
            // exactly 500 or fewer, the cell is left untouched.
            if (pazuneDataCount > 500)
            {
                gdBase.GetCellRange(intRow, gdBase.Cols[colName].Index).StyleNew.BackColor = m_ColorUnEditable;
                gdBase.SetData(intRow, gdBase.Cols[colName].Index, IxgConsts.EPagingType.Normal);
            }
        }

        private void SetTouPagingTypeEditMode(SQLiteConnection SqlConn, int intRow, string colName, string termNo, string cntText)
        {
            //TOUページングIDを取得
            object touId = gdBase.GetData(intRow, "DS_SPEEDDIAL_BTN_1_TPA_SEL".Replace("1", cntText));
            if (touId == null)
            {
                return;
            }

            // First throws if no entry in m_termList has this termNo.
            var term = m_termList.First(x => x.TERM_NO_CD == termNo);
            var touPagingList = NorveviaDbEntityLight.SelectFetchToNewInstances<QuaviLin.Entities.Setting.T_TOU_PAGING>(SqlConn
                , $"TERM_ID={term.TERM_ID}");
            // The cast requires the cell to hold a boxed int; other types throw
            // InvalidCastException.
            var actlyTouPagingCount = touPagingList.Count(x => x.TOU_ID == (int)touId);

            //TOUPの端末数が500台を越えてるか
            if (actlyTouPagingCount > 500)
            {
                // For example, 501 matching rows lock the cell and force normal paging, while
                // exactly 500 leaves it unchanged.
                gdBase.GetCellRange(intRow, gdBase.Cols[colName].Index).StyleNew.BackColor = m_ColorUnEditable;
                gdBase.SetData(intRow, gdBase.Cols[colName].Index, IxgConsts.EPagingType.Normal);
            }
        }

        #endregion
    }
}
