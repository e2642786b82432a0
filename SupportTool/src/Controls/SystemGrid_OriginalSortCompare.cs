/*
 * Orders rows of a SystemConfigGrid for a custom sort. The caller sets Col, and then a sort calls
 * Compare with pairs of Row objects. The CONS_NUMBER column compares as text. For any other
 * column, rows without a BI_NODE_NO go to the end, the chosen column's value orders the rest, and
 * BI_NODE_NO breaks ties. The direction is the opposite of the column's current Sort flag.
 */
#region using

using System;
using System.Collections;

#endregion

namespace SupportTool.Controls
{
	// ユーザーリスト、定義リストなど、システムリストのグリッド用ソート

	class SystemGrid_OriginalSortCompare : IComparer
	{
		/// <summary>
		/// Index of the compared grid column; it stays 0 until Col is set, so set it before each
		/// sort.
		/// </summary>
		private int col;			//カラム

		public int Col
		{
			set { this.col = value; }
		}

		/// <summary>
		/// Both arguments must be C1FlexGrid Row objects, or the cast throws, and that exception is
		/// logged and rethrown.
		/// </summary>
		public int Compare(Object x, Object y)
		{
			int rts = 0;

			try
			{
				String strXC = String.Empty;
				String strYC = String.Empty;
				String strXBI = String.Empty;
				String strYBI = String.Empty;
				C1.Win.C1FlexGrid.Row rX = (C1.Win.C1FlexGrid.Row)x;
				C1.Win.C1FlexGrid.Row rY = (C1.Win.C1FlexGrid.Row)y;

				SystemConfigGrid gr = rX.Grid as SystemConfigGrid;
				if (null == gr)
				{
					// Rows outside a SystemConfigGrid all compare as equal.
					return rts;
				}

				// A column currently flagged Ascending gets a negated, descending result; any
				// other flag gives ascending.
				C1.Win.C1FlexGrid.SortFlags sf = gr.Cols[this.col].Sort;
				if (C1.Win.C1FlexGrid.SortFlags.Ascending == sf)
				{
					sf = C1.Win.C1FlexGrid.SortFlags.Descending;
				}
				else
				{
					sf = C1.Win.C1FlexGrid.SortFlags.Ascending;
				}

				// ユーザー番号を見る
				String col_name = gr.Cols[col].Name;
				if ("CONS_NUMBER" == col_name)
				{
					String strX_Str = Commons.SSCommon.TryParseString(gr.GetData(rX.Index, this.col));
					strYC = Commons.SSCommon.TryParseString(gr.GetData(rY.Index, this.col));
					// Culture text comparison, not numeric: "10" sorts before "9".
					rts = strX_Str.CompareTo(strYC);
				}
				else
				{
					strXBI = Commons.SSCommon.TryParseString(gr.GetData(rX.Index, "BI_NODE_NO"));
					strYBI = Commons.SSCommon.TryParseString(gr.GetData(rY.Index, "BI_NODE_NO"));

					// 宅内のBI_NODE_NOをみる
					bool blBI_X = String.IsNullOrEmpty(strXBI);
					bool blBI_Y = String.IsNullOrEmpty(strYBI);
					if (blBI_X && blBI_Y)
					{
						// 共にBI_NODE_NOが無いので、CONS_NUMBERを見る
						String strX_Str = Commons.SSCommon.TryParseString(gr.GetData(rX.Index, "CONS_NUMBER"));
						strYC = Commons.SSCommon.TryParseString(gr.GetData(rY.Index, "CONS_NUMBER"));
						rts = strX_Str.CompareTo(strYC);
						// This is returned before the direction flip, so these rows keep ascending
						// CONS_NUMBER order in both directions.
						return rts;
					}
					else if (blBI_X)
					{
						// This is also returned unflipped, so a row without BI_NODE_NO sorts after
						// one that has it in either direction.
						return 1;
					}
					else if (blBI_Y)
					{
						return -1;
					}

					switch (col_name)
					{
						case "CONS_SELECT":
							{
								// デバイス選択
								C1.Win.C1FlexGrid.CheckEnum xs = gr.GetCellCheck(rX.Index, this.col);
								C1.Win.C1FlexGrid.CheckEnum ys = gr.GetCellCheck(rY.Index, this.col);
								// Checked and TSUnchecked both count as selected; false sorts
								// before true, so unselected rows come first before the flip.
								var xc = C1.Win.C1FlexGrid.CheckEnum.Checked == xs || C1.Win.C1FlexGrid.CheckEnum.TSUnchecked == xs;
								var yc = C1.Win.C1FlexGrid.CheckEnum.Checked == ys || C1.Win.C1FlexGrid.CheckEnum.TSUnchecked == ys;
								rts = xc.CompareTo(yc);
							}
							break;

						case "BI_NODE_NO":
							rts = strXBI.CompareTo(strYBI);
							break;

						case "BI_DEVICE_TYPE":
							{
								// 機種名
								String ddX = Commons.SSCommon.TryParseString(gr.GetData(rX.Index, this.col));
								String ddY = Commons.SSCommon.TryParseString(gr.GetData(rY.Index, this.col));
								// Orders by the KeyName of the device type looked up from the cell
								// text, not by the cell text itself.
								String xd = ConfigFiles.MainDataList.DeviceTypes[ddX].KeyName;
								String yd = ConfigFiles.MainDataList.DeviceTypes[ddY].KeyName;
								rts = xd.CompareTo(yd);
							}
							break;

						default:
							{
								String strX_Str = Commons.SSCommon.TryParseString(gr.GetData(rX.Index, this.col));
								strYC = Commons.SSCommon.TryParseString(gr.GetData(rY.Index, this.col));
								rts = strX_Str.CompareTo(strYC);
							}
							break;
					}

					// 同じだったらBI_NODE_NOで比較
					if (0 == rts && "BI_NODE_NO" != col_name)
					{
						// On a tie in the chosen column, fall back to BI_NODE_NO; this result is
						// still flipped below.
						rts = strXBI.CompareTo(strYBI);

					}
				}
				if (C1.Win.C1FlexGrid.SortFlags.Descending == sf)
				{
					rts = rts * -1;
				}
			}
			catch (Exception e)
			{
				Commons.SSCommon.WriteLog("Exception::SystemGrid::" + System.Reflection.MethodBase.GetCurrentMethod().Name + e);
				// Rethrown after logging, so the caller of the sort still sees the failure.
				throw;
			}

			return rts;
		} // end of public int Compare(Object x, Object y) 

	} // end of class SystemGrid_OriginalSortCompare
}
