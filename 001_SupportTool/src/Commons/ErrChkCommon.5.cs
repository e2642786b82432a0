using C1.Win.C1FlexGrid;
using DravoDex;
using SupportTool.Controls;
using System;
using System.Linq;

namespace SupportTool.Commons
{
    public class ErrChkCommon
    {
        #region 設定変更履歴 エラーチェック

        #region SpeedDial設定

        /// <summary>
        /// SpeedDial設定情報の色を戻す
        /// </summary>
        /// <param name="grid">SpeedDial情報</param>
        /// <param name="iRow">行数</param>
        /// <param name="strMode">種別</param>
        /// <param name="strGNum">グループ番号</param>
        /// <param name="strTNum">ターゲット番号</param>
        /// <param name="strPri">優先順位</param>
        /// <returns>変更セル</returns>
        private CellRange ChangeSpeedDialColor(SystemConfigGrid grid, int iRow, string strMode, string strGNum, string strTNum, string strPri)
        {
            // A default CellRange is not valid; it stays that way and is returned as such when no
            // cell in the row is faulty, so callers can test IsValid.
            CellRange crErrorRange = new CellRange();

            try
            {
                // 値
                var strType = SSCommon.TryParseString(grid.GetData(iRow, strMode));
                var strGNumVal = SSCommon.TryParseString(grid.GetData(iRow, strGNum));
                var strTNumVal = SSCommon.TryParseString(grid.GetData(iRow, strTNum));
                var strPriVal = SSCommon.TryParseString(grid.GetData(iRow, strPri));

                // セル背景を編集可能色に
                grid.GetCellRange(iRow, grid.Cols[strMode].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                grid.GetCellRange(iRow, grid.Cols[strGNum].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                grid.GetCellRange(iRow, grid.Cols[strTNum].Index).StyleNew.BackColor = SSConst.m_ColorEditable;
                grid.GetCellRange(iRow, grid.Cols[strPri].Index).StyleNew.BackColor = SSConst.m_ColorEditable;

                switch (strType)
                {
                    // Rules by dial type: "1" and "3" need a group number and forbid a target
                    // number; "2" needs a target number and forbids a group number; "4" forbids
                    // both. Priority may not be empty or "0" for any type, and "3" and "4" also
                    // reject "2".
                    case "1":
                        #region 必須項目・・・[グループ番号]

                        //グループ番号
                        if (string.IsNullOrEmpty(strGNumVal))
                        {
                            // The group number is checked first, so it can assign the return value
                            // without testing IsValid.
                            crErrorRange = grid.GetCellRange(iRow, grid.Cols[strGNum].Index);
                            crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                        }
                        //ターゲット番号（入力不可）
                        if (!string.IsNullOrEmpty(strTNumVal))
                        {
                            // Only the first faulty cell becomes the return value; later faults in
                            // the same row are coloured but not returned. The order of checks
                            // (group or mode cell, then target, then priority) therefore decides
                            // which cell the caller receives.
                            if (!crErrorRange.IsValid)
                            {
                                crErrorRange = grid.GetCellRange(iRow, grid.Cols[strTNum].Index);
                                crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                            else
                            {
                                grid.GetCellRange(iRow, grid.Cols[strTNum].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                        }

                        #endregion

                        #region 任意項目・・・[優先順位]

                        //未入力、もしくは、"0"
                        if (string.IsNullOrEmpty(strPriVal) || strPriVal.Equals("0"))
                        {
                            if (!crErrorRange.IsValid)
                            {
                                crErrorRange = grid.GetCellRange(iRow, grid.Cols[strPri].Index);
                                crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                            else
                            {
                                grid.GetCellRange(iRow, grid.Cols[strPri].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                        }

                        #endregion

                        break;

                    case "3":
                        #region 必須項目・・・[グループ番号]

                        //グループ番号
                        if (string.IsNullOrEmpty(strGNumVal))
                        {
                            crErrorRange = grid.GetCellRange(iRow, grid.Cols[strGNum].Index);
                            crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                        }
                        //ターゲット番号（入力不可）
                        if (!string.IsNullOrEmpty(strTNumVal))
                        {
                            if (!crErrorRange.IsValid)
                            {
                                crErrorRange = grid.GetCellRange(iRow, grid.Cols[strTNum].Index);
                                crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                            else
                            {
                                grid.GetCellRange(iRow, grid.Cols[strTNum].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                        }

                        #endregion

                        #region 任意項目・・・[優先順位]

                        //未入力、もしくは、"0","2"
                        if (string.IsNullOrEmpty(strPriVal) || strPriVal.Equals("0") || strPriVal.Equals("2"))
                        {
                            if (!crErrorRange.IsValid)
                            {
                                crErrorRange = grid.GetCellRange(iRow, grid.Cols[strPri].Index);
                                crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                            else
                            {
                                grid.GetCellRange(iRow, grid.Cols[strPri].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                        }

                        #endregion

                        break;

                    case "2":
                        #region 必須項目・・・[ターゲット番号]

                        //グループ番号
                        if (!string.IsNullOrEmpty(strGNumVal))
                        {
                            // As in type "1", the group number check runs first and may take the
                            // return value directly; here a filled group number is the fault.
                            crErrorRange = grid.GetCellRange(iRow, grid.Cols[strGNum].Index);
                            crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                        }
                        //ターゲット番号
                        if (string.IsNullOrEmpty(strTNumVal))
                        {
                            if (!crErrorRange.IsValid)
                            {
                                crErrorRange = grid.GetCellRange(iRow, grid.Cols[strTNum].Index);
                                crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                            else
                            {
                                grid.GetCellRange(iRow, grid.Cols[strTNum].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                        }

                        #endregion

                        #region 任意項目・・・[優先順位]

                        //未入力、もしくは、"0"
                        if (string.IsNullOrEmpty(strPriVal) || strPriVal.Equals("0"))
                        {
                            if (!crErrorRange.IsValid)
                            {
                                crErrorRange = grid.GetCellRange(iRow, grid.Cols[strPri].Index);
                                crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                            else
                            {
                                grid.GetCellRange(iRow, grid.Cols[strPri].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                        }

                        #endregion
                        break;

                    case "4":
                        #region 入力不可項目・・・[グループ番号], [ターゲット番号]

                        //グループ番号
                        if (!string.IsNullOrEmpty(strGNumVal))
                        {
                            crErrorRange = grid.GetCellRange(iRow, grid.Cols[strGNum].Index);
                            crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                        }
                        //ターゲット番号
                        if (!string.IsNullOrEmpty(strTNumVal))
                        {
                            if (!crErrorRange.IsValid)
                            {
                                crErrorRange = grid.GetCellRange(iRow, grid.Cols[strTNum].Index);
                                crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                            else
                            {
                                grid.GetCellRange(iRow, grid.Cols[strTNum].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                        }

                        #endregion

                        #region 任意項目・・・[優先順位]

                        //未入力、もしくは、"0","2"
                        if (string.IsNullOrEmpty(strPriVal) || strPriVal.Equals("0") || strPriVal.Equals("2"))
                        {
                            if (!crErrorRange.IsValid)
                            {
                                crErrorRange = grid.GetCellRange(iRow, grid.Cols[strPri].Index);
                                crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                            else
                            {
                                grid.GetCellRange(iRow, grid.Cols[strPri].Index).StyleNew.BackColor = SSConst.m_ColorErr;
                            }
                        }

                        #endregion
                        break;
                    default:
                        // Rows with an unlisted type (including an empty one) may not carry a
                        // group number, a target number or a nonzero priority; a priority of "0"
                        // or an empty one is allowed. The mode cell, not the filled cell, is
                        // marked, since the type is what needs changing.
                        if (!string.IsNullOrEmpty(strGNumVal) || !string.IsNullOrEmpty(strTNumVal)  || (!string.IsNullOrEmpty(strPriVal) && !strPriVal.Equals("0"))) 
                        {
                            crErrorRange = grid.GetCellRange(iRow, grid.Cols[strMode].Index);
                            crErrorRange.StyleNew.BackColor = SSConst.m_ColorErr;
                        }
                        break;
                }
            }
            catch (Exception)
            {
                // Exceptions are rethrown unchanged, for example when a column name is not in
                // grid.Cols, leaving the cells already recoloured in place.
                throw;
            }

            // The range covers one cell only: the group number, target number, priority or mode
            // cell that failed first.
            return crErrorRange;
        }

        #endregion

        #endregion

    }
}
