/*
 * Builds the column layout of the display's three grids: the setting list, the child-unit list
 * (gdTerList) and the association list. Each grid is cut back to its single fixed header row. It
 * then gets header captions from MainDataList.HeaderCaptions or LanguageData, widths from
 * MainDataList.HeaderStyles, column names, alignment and colours, and its label is widened to
 * lblTitle's width. Because row counts are reset and handlers are added with +=, calling
 * InitializeGrid again clears any loaded rows and subscribes the handlers a second time. Any
 * exception is logged with the class and method name and rethrown to the caller.
 */
using System;
using System.Windows.Forms;
using Renci.SshNet;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Forms;
using static SupportTool.Commons.SSConstLanguage;
using System.Reflection;


namespace SupportTool.Displays
{
    public partial class ListSettingAssociation : ChildDisplay
    {
  
        /// <summary>
        /// Expects the three grids, their labels, plTerList, grbTerList and lblTitle to exist
        /// already. All grid and label widths copy lblTitle's width at the moment of the call, so a
        /// later resize of lblTitle is not followed.
        /// </summary>
        public void InitializeGrid()
        {
            try
            {
                int w = 0;
                // Editing is switched off for the whole setting grid, so no column here opens for
                // in-place editing, even though column 0 gets the editable colour further down.
                this.gdSettingList.AllowEditing = false;

                //1行目
                this.gdSettingList.Rows.Count = 1;
                // Count = 1 drops any data rows left from an earlier load, and Fixed = 1 turns the
                // remaining row into the header, which is the row 0 that SetData(0, ...) writes
                // captions into.
                this.gdSettingList.Rows.Fixed = 1;

                // Columns 0 to 11; column 11 gets no caption, width or name and is hidden below
                // with DataType long, so it holds a numeric value the user never sees.
                this.gdSettingList.Cols.Count = 12;
                // With no fixed or frozen columns there is no row-header column, and column 0
                // (CONS_SELECT) scrolls like any other data column.
                this.gdSettingList.Cols.Fixed = 0;
                this.gdSettingList.Cols.Frozen = 0;

                //ヘッダー文字列をセット
                this.gdSettingList.SetData(0, 0, MainDataList.HeaderCaptions["CONS_SELECT"].Code5);
                this.gdSettingList.SetData(0, 1, MainDataList.HeaderCaptions["XX_TOU_NO"].Code5);
                this.gdSettingList.SetData(0, 2, MainDataList.HeaderCaptions["XX_ROOM_NO"].Code5);
                this.gdSettingList.SetData(0, 3, MainDataList.HeaderCaptions["BI_NODE_NO"].Code5);
                this.gdSettingList.SetData(0, 4, MainDataList.HeaderCaptions["BI_DEVICE_NAME"].Code5);
                this.gdSettingList.SetData(0, 5, MainDataList.HeaderCaptions["BI_LOCATION"].Code5);
                this.gdSettingList.SetData(0, 6, MainDataList.HeaderCaptions["BI_DEVICE_TYPE"].Code5);
                // Columns 7 to 10 take their captions from LanguageData instead of the
                // HeaderCaptions table, so their text follows the language data.
                this.gdSettingList.SetData(0, 7, LanguageData.NeLblHostName);
                this.gdSettingList.SetData(0, 8, LanguageData.DlgGridIpAddress);
                this.gdSettingList.SetData(0, 9, LanguageData.NeLblIpIp4Subnetmask);
                this.gdSettingList.SetData(0, 10, LanguageData.DlgGridAssociation);

                //各項目の幅設定
                this.gdSettingList.Cols[0].Width = MainDataList.HeaderStyles["CONS_SELECT"].Width;
                this.gdSettingList.Cols[1].Width = MainDataList.HeaderStyles["XX_TOU_NO"].Width;
                this.gdSettingList.Cols[2].Width = MainDataList.HeaderStyles["XX_ROOM_NO"].Width;
                this.gdSettingList.Cols[3].Width = MainDataList.HeaderStyles["BI_NODE_NO"].Width;
                this.gdSettingList.Cols[4].Width = MainDataList.HeaderStyles["BI_DEVICE_NAME"].Width;
                this.gdSettingList.Cols[5].Width = MainDataList.HeaderStyles["BI_LOCATION"].Width;
                this.gdSettingList.Cols[6].Width = MainDataList.HeaderStyles["BI_DEVICE_TYPE"].Width;
                this.gdSettingList.Cols[7].Width = MainDataList.HeaderStyles["NE_HOST_NAME"].Width;
                this.gdSettingList.Cols[8].Width = MainDataList.HeaderStyles["CONF_ASSOC_IP_ADDR"].Width;
                this.gdSettingList.Cols[9].Width = MainDataList.HeaderStyles["NE_SUBNET_MASK"].Width;
                this.gdSettingList.Cols[10].Width = MainDataList.HeaderStyles["CONF_ASSOC_ASSOC"].Width;
                // Columns 3 and 5 keep their names and widths but are hidden, so their cell values
                // stay readable in code while the user sees only the other columns.
                this.gdSettingList.Cols[3].Visible = false;
                this.gdSettingList.Cols[5].Visible = false;
                this.gdSettingList.Cols[11].Visible = false;
                this.gdSettingList.Cols[11].DataType = typeof(long);


                //データ項目名設定
                this.gdSettingList.Cols[0].Name = "CONS_SELECT";
                this.gdSettingList.Cols[1].Name = "XX_TOU_NO";
                this.gdSettingList.Cols[2].Name = "XX_ROOM_NO";
                this.gdSettingList.Cols[3].Name = "BI_NODE_NO";
                this.gdSettingList.Cols[4].Name = "BI_DEVICE_NAME";
                this.gdSettingList.Cols[5].Name = "BI_LOCATION";
                this.gdSettingList.Cols[6].Name = "BI_DEVICE_TYPE";
                this.gdSettingList.Cols[7].Name = "NE_HOST_NAME";
                this.gdSettingList.Cols[8].Name = "CONF_ASSOC_IP_ADDR";
                this.gdSettingList.Cols[9].Name = "NE_SUBNET_MASK";
                this.gdSettingList.Cols[10].Name = "CONF_ASSOC_ASSOC";

                this.gdSettingList.ScrollBars = ScrollBars.Both;




                w = 0;

                // Walks all 12 columns, hidden column 11 included. StyleNew creates the column's
                // custom style if it has none, so the Style.BackColor that follows has a style to
                // change. Column 0 gets the editable colour and the rest the title colour.
                for (int i1 = 0; i1 < this.gdSettingList.Cols.Count; i1++)
                {
                    w = w + this.gdSettingList.Cols[i1].Width;
                    this.gdSettingList.Cols[i1].StyleNew.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
                    if (i1 == 0)
                    {
                        this.gdSettingList.Cols[i1].Style.BackColor = SSConst.m_ColorEditable;
                    }
                    else
                    {
                        this.gdSettingList.Cols[i1].Style.BackColor = SSConst.m_TitleGridColor;
                    }
                }

                //幅調整 
                this.lblSettingList.Width = this.lblTitle.Width;
                this.lblSettingList.BackColor = SSConst.m_TitleGridColor;
                // Grid and label both take lblTitle's width so every section lines up with the
                // title; columns wider than that in total are reached through the scroll bars set
                // above.
                this.gdSettingList.Width = this.lblTitle.Width;

                this.gdSettingList.Cols[0].ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.CenterCenter;
                // StyleNew gives row 0 its own style, so the title colour applies to the header
                // row only and not to data rows added later.
                this.gdSettingList.Rows[0].StyleNew.BackColor = SSConst.m_TitleGridColor;
                // Each run of InitializeGrid adds one more subscription to Click and SelChange, so
                // each handler runs once per call already made.
                this.gdSettingList.Click += new EventHandler(gdSettingList_Click);
                this.gdSettingList.SelChange += new EventHandler(gdSettingList_SelChange);

                #region 子機一覧設定
                //1行目
                this.gdTerList.Rows.Count = 1;
                this.gdTerList.Rows.Fixed = 1;

                // COLS_TER_COUNT must be at least 13, because columns 11 and 12 are hidden further
                // down and the indexer needs them to exist.
                this.gdTerList.Cols.Count = COLS_TER_COUNT;
                this.gdTerList.Cols.Fixed = 0;
                this.gdTerList.Cols.Frozen = 0;

                //ヘッダー文字列をセット
                this.gdTerList.SetData(0, 0, MainDataList.HeaderCaptions["CONS_SELECT"].Code5);
                this.gdTerList.SetData(0, 1, MainDataList.HeaderCaptions["XX_TOU_NO"].Code5);
                this.gdTerList.SetData(0, 2, MainDataList.HeaderCaptions["XX_ROOM_NO"].Code5);
                this.gdTerList.SetData(0, 3, MainDataList.HeaderCaptions["BI_NODE_NO"].Code5);
                this.gdTerList.SetData(0, 4, MainDataList.HeaderCaptions["BI_DEVICE_NAME"].Code5);
                this.gdTerList.SetData(0, 5, MainDataList.HeaderCaptions["BI_LOCATION"].Code5);
                this.gdTerList.SetData(0, 6, MainDataList.HeaderCaptions["BI_DEVICE_TYPE"].Code5);
                // This grid has no host name column, so IP address and subnet mask sit at columns
                // 7 and 8, and column 9 carries the DlgGridMaxAdd caption under the name
                // CONF_ASSOC_MAC_ADDR.
                this.gdTerList.SetData(0, 7, LanguageData.DlgGridIpAddress);
                this.gdTerList.SetData(0, 8, LanguageData.NeLblIpIp4Subnetmask);
                this.gdTerList.SetData(0, 9, LanguageData.DlgGridMaxAdd);
                this.gdTerList.SetData(0, 10, LanguageData.DlgGridAssociation);

                //各項目の幅設定
                this.gdTerList.Cols[0].Width = MainDataList.HeaderStyles["CONS_SELECT"].Width;
                this.gdTerList.Cols[1].Width = MainDataList.HeaderStyles["XX_TOU_NO"].Width;
                this.gdTerList.Cols[2].Width = MainDataList.HeaderStyles["XX_ROOM_NO"].Width;
                this.gdTerList.Cols[3].Width = MainDataList.HeaderStyles["BI_NODE_NO"].Width;
                this.gdTerList.Cols[4].Width = MainDataList.HeaderStyles["BI_DEVICE_NAME"].Width;
                this.gdTerList.Cols[5].Width = MainDataList.HeaderStyles["BI_LOCATION"].Width;
                this.gdTerList.Cols[6].Width = MainDataList.HeaderStyles["BI_DEVICE_TYPE"].Width;
                // Width keys and names differ for this column: the width comes from the
                // NE_IPV4_SRC_ADDR style entry while the column is named CONF_ASSOC_IP_ADDR below.
                this.gdTerList.Cols[7].Width = MainDataList.HeaderStyles["NE_IPV4_SRC_ADDR"].Width;
                this.gdTerList.Cols[8].Width = MainDataList.HeaderStyles["NE_SUBNET_MASK"].Width;
                this.gdTerList.Cols[9].Width = MainDataList.HeaderStyles["CONF_ASSOC_MAC_ADDR"].Width;
                this.gdTerList.Cols[10].Width = MainDataList.HeaderStyles["CONF_ASSOC_ASSOC"].Width;
                this.gdTerList.Cols[3].Visible = false;
                this.gdTerList.Cols[5].Visible = false;

                //データ項目名設定
                this.gdTerList.Cols[0].Name = "CONS_SELECT";
                this.gdTerList.Cols[1].Name = "XX_TOU_NO";
                this.gdTerList.Cols[2].Name = "XX_ROOM_NO";
                this.gdTerList.Cols[3].Name = "BI_NODE_NO";
                this.gdTerList.Cols[4].Name = "BI_DEVICE_NAME";
                this.gdTerList.Cols[5].Name = "BI_LOCATION";
                this.gdTerList.Cols[6].Name = "BI_DEVICE_TYPE";
                this.gdTerList.Cols[7].Name = "CONF_ASSOC_IP_ADDR";
                this.gdTerList.Cols[8].Name = "NE_SUBNET_MASK";
                this.gdTerList.Cols[9].Name = "CONF_ASSOC_MAC_ADDR";
                this.gdTerList.Cols[10].Name = "CONF_ASSOC_ASSOC";


                this.gdTerList.ScrollBars = ScrollBars.Both;




                w = 0;

                // Same styling loop as the setting grid, but it covers every one of COLS_TER_COUNT
                // columns. AllowEditing is also turned off column by column, column 0 included.
                for (int i1 = 0; i1 < this.gdTerList.Cols.Count; i1++)
                {
                    w = w + this.gdTerList.Cols[i1].Width;
                    this.gdTerList.Cols[i1].StyleNew.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;
                    if (i1 == 0)
                    {
                        this.gdTerList.Cols[i1].Style.BackColor = SSConst.m_ColorEditable;
                    }
                    else
                    {
                        this.gdTerList.Cols[i1].Style.BackColor = SSConst.m_TitleGridColor;
                    }
                    this.gdTerList.Cols[i1].AllowEditing = false;
                }

                //幅調整 
                this.lblTerList.Width = this.lblTitle.Width;
                this.lblTerList.BackColor = SSConst.m_TitleGridColor;

                this.gdTerList.Width = this.lblTitle.Width;
                // The panel takes the grid's width so the grid fills it; grbTerList below is one
                // pixel wider still.
                plTerList.Width = this.gdTerList.Width;

                //この幅分透明部分が表示されないようにシステム情報エリアを位置調整する
                grbTerList.Width = this.gdTerList.Width + 1;

                this.gdTerList.Cols[0].ImageAlign = C1.Win.C1FlexGrid.ImageAlignEnum.CenterCenter;
                this.gdTerList.Rows[0].StyleNew.BackColor = SSConst.m_TitleGridColor;
                this.gdTerList.Cols[7].Visible = true;
                this.gdTerList.Cols[8].Visible = true;
                // Columns 11 and 12 get no caption, width or name here and are hidden, like column
                // 11 of the other two grids.
                this.gdTerList.Cols[11].Visible = false;
                this.gdTerList.Cols[12].Visible = false;
                // Only Click is subscribed for this grid, to gdTerList_Clicked; unlike the setting
                // grid, it gets no SelChange handler.
                this.gdTerList.Click += new EventHandler(gdTerList_Clicked);

                #endregion 子機一覧設定

                #region 関連付け一覧設定
                this.gdAssociationList.Rows.Count = 1;
                this.gdAssociationList.Rows.Fixed = 1;

                // Twelve columns again, laid out like gdTerList's first eleven, with column 11
                // hidden and typed long as in the setting grid.
                this.gdAssociationList.Cols.Count = 12;
                this.gdAssociationList.Cols.Fixed = 0;
                this.gdAssociationList.Cols.Frozen = 0;

                //ヘッダー文字列をセット
                this.gdAssociationList.SetData(0, 0, MainDataList.HeaderCaptions["CONS_SELECT"].Code5);
                this.gdAssociationList.SetData(0, 1, MainDataList.HeaderCaptions["XX_TOU_NO"].Code5);
                this.gdAssociationList.SetData(0, 2, MainDataList.HeaderCaptions["XX_ROOM_NO"].Code5);
                this.gdAssociationList.SetData(0, 3, MainDataList.HeaderCaptions["BI_NODE_NO"].Code5);
                this.gdAssociationList.SetData(0, 4, MainDataList.HeaderCaptions["BI_DEVICE_NAME"].Code5);
                this.gdAssociationList.SetData(0, 5, MainDataList.HeaderCaptions["BI_LOCATION"].Code5);
                this.gdAssociationList.SetData(0, 6, MainDataList.HeaderCaptions["BI_DEVICE_TYPE"].Code5);
                this.gdAssociationList.SetData(0, 7, LanguageData.DlgGridIpAddress);
                this.gdAssociationList.SetData(0, 8, LanguageData.NeLblIpIp4Subnetmask);
                this.gdAssociationList.SetData(0, 9, LanguageData.DlgGridMaxAdd);
                // Column 10 shows a status caption and is named RESTORE_STATUS below, though its
                // width comes from the CONF_ASSOC_ASSOC style entry.
                this.gdAssociationList.SetData(0, 10, LanguageData.DlgGridStatus);
                
                //各項目の幅設定
                this.gdAssociationList.Cols[0].Width = MainDataList.HeaderStyles["CONS_SELECT"].Width;
                this.gdAssociationList.Cols[1].Width = MainDataList.HeaderStyles["XX_TOU_NO"].Width;
                this.gdAssociationList.Cols[2].Width = MainDataList.HeaderStyles["XX_ROOM_NO"].Width;
                this.gdAssociationList.Cols[3].Width = MainDataList.HeaderStyles["BI_NODE_NO"].Width;
                this.gdAssociationList.Cols[4].Width = MainDataList.HeaderStyles["BI_DEVICE_NAME"].Width;
                this.gdAssociationList.Cols[5].Width = MainDataList.HeaderStyles["BI_LOCATION"].Width;
                this.gdAssociationList.Cols[6].Width = MainDataList.HeaderStyles["BI_DEVICE_TYPE"].Width;
                this.gdAssociationList.Cols[7].Width = MainDataList.HeaderStyles["CONF_ASSOC_IP_ADDR"].Width;
                this.gdAssociationList.Cols[8].Width = MainDataList.HeaderStyles["NE_SUBNET_MASK"].Width;
                this.gdAssociationList.Cols[9].Width = MainDataList.HeaderStyles["CONF_ASSOC_MAC_ADDR"].Width;
                this.gdAssociationList.Cols[10].Width = MainDataList.HeaderStyles["CONF_ASSOC_ASSOC"].Width;
                this.gdAssociationList.Cols[3].Visible = false;
                this.gdAssociationList.Cols[5].Visible = false;
                this.gdAssociationList.Cols[11].Visible = false;
                this.gdAssociationList.Cols[11].DataType = typeof(long);


                //データ項目名設定
                this.gdAssociationList.Cols[0].Name = "CONS_SELECT";
                this.gdAssociationList.Cols[1].Name = "XX_TOU_NO";
                this.gdAssociationList.Cols[2].Name = "XX_ROOM_NO";
                this.gdAssociationList.Cols[3].Name = "BI_NODE_NO";
                this.gdAssociationList.Cols[4].Name = "BI_DEVICE_NAME";
                this.gdAssociationList.Cols[5].Name = "BI_LOCATION";
                this.gdAssociationList.Cols[6].Name = "BI_DEVICE_TYPE";
                this.gdAssociationList.Cols[7].Name = "CONF_ASSOC_IP_ADDR";
                this.gdAssociationList.Cols[8].Name = "NE_SUBNET_MASK";
                this.gdAssociationList.Cols[9].Name = "CONF_ASSOC_MAC_ADDR";
                this.gdAssociationList.Cols[10].Name = "RESTORE_STATUS";

                w = 0;

                // This loop sets alignment and editing but no colours. The StyleNew call here
                // creates each column's style, so the Style.BackColor lines after the loop have a
                // style to write to. AllowEditing stays on for column 0 only, making it the one
                // column the user can change.
                for (int i1 = 0; i1 < this.gdAssociationList.Cols.Count; i1++)
                {
                    w = w + this.gdAssociationList.Cols[i1].Width;
                    this.gdAssociationList.Cols[i1].StyleNew.TextAlign = C1.Win.C1FlexGrid.TextAlignEnum.LeftCenter;

                    if (i1 != 0)
                    {
                        this.gdAssociationList.Cols[i1].AllowEditing = false;
                    }
                }

                //幅調整 
                this.lblRelease.Width = this.lblTitle.Width;
                this.lblRelease.BackColor = SSConst.m_TitleGridColor;
                this.gdAssociationList.Width = this.lblTitle.Width;

                this.gdAssociationList.ScrollBars = ScrollBars.Both;

                // A bool column is drawn by C1FlexGrid as a check box. Since column 0 is the only
                // editable column, ticking it is the user's way of marking rows in this grid.
                this.gdAssociationList.Cols[0].DataType = typeof(bool);
                this.gdAssociationList.Cols[0].Style.BackColor = SSConst.m_ColorEditable;
                // Columns 1 to 10 get the title colour one by one, while hidden column 11 keeps
                // the default background.
                this.gdAssociationList.Cols[1].Style.BackColor = SSConst.m_TitleGridColor;
                this.gdAssociationList.Cols[2].Style.BackColor = SSConst.m_TitleGridColor;
                this.gdAssociationList.Cols[3].Style.BackColor = SSConst.m_TitleGridColor;
                this.gdAssociationList.Cols[4].Style.BackColor = SSConst.m_TitleGridColor;
                this.gdAssociationList.Cols[5].Style.BackColor = SSConst.m_TitleGridColor;
                this.gdAssociationList.Cols[6].Style.BackColor = SSConst.m_TitleGridColor;
                this.gdAssociationList.Cols[7].Style.BackColor = SSConst.m_TitleGridColor;
                this.gdAssociationList.Cols[8].Style.BackColor = SSConst.m_TitleGridColor;
                this.gdAssociationList.Cols[9].Style.BackColor = SSConst.m_TitleGridColor;
                this.gdAssociationList.Cols[10].Style.BackColor = SSConst.m_TitleGridColor;





                #endregion 関連付け一覧設定
            }

            catch (Exception ex)
            {
                //トレース
                SSCommon.WriteLog("Exception::ListSettingAssociation::" + MethodBase.GetCurrentMethod().Name + "::" + ex);
                // A bare throw rethrows the same exception with its original stack, so the caller
                // still sees the failure after the log line joins the class name, the method name
                // from reflection and ex.ToString().
                throw;
            }
        }
        
    }
}
