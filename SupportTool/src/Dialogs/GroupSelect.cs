/*
 * Shows a dialog listing the call groups stored for the current terminal and lets the user pick
 * one. The constructor fills the grid from the database through InitializeGrid. It then sizes the
 * form and its decorations from the measured title and column widths, capped to the screen.
 * Clicking a data row moves the ON image in the select column to that row. OK copies that row's
 * group number into m_GroupNumber, which callers read through SelectGroup, and setting SelectGroup
 * beforehand moves the ON mark to a matching row. SelectGroup_ResizeBegin and
 * SelectGroup_ResizeEnd pair SuspendLayout with ResumeLayout and re-apply the minimum size after a
 * drag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using System.Text;
using System.Reflection;
using System.Data.SQLite;

using C1.Win.C1FlexGrid;

using SupportTool.Forms;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using QuaviLin.Controls;
using QuaviLin.Commons;
using SupportTool.Controls;


namespace SupportTool.Dialogs
{
    /// <summary>
    /// Results are reported through DialogResult, which is OK or Cancel, together with the
    /// SelectGroup property.
    /// </summary>
    public class GroupSelect : SizableDialogDisplay
    {
        //行定義
        private const int ROWS_GROUP_COUNT = 1;
        /// <summary>
        /// One fixed header row; InitializeGrid appends the data rows after it, so data starts at
        /// row index 1.
        /// </summary>
        private const int ROWS_GROUP_FIEXD = 1;
        //列定義
        private const int COLS_GROUP_COUNT = 3;
        /// <summary>
        /// With no fixed columns, the Cols.Fixed test in gdGroupList_Click rejects only negative
        /// column indexes.
        /// </summary>
        private const int COLS_GROUP_FIEXD = 0;
        //ﾍｯﾀﾞ定義
        private const int ROW_GROUP_TITLE = 0;
        //グリッド内の列位置
        private const int COL_GROUP_SELECT = 0;
        /// <summary>
        /// These indexes 0, 1 and 2 must stay below COLS_GROUP_COUNT, which is 3.
        /// </summary>
        private const int COL_GROUP_NUMBER = 1;
        private const int COL_GROUP_NAME = 2;
 

        /// <summary>
        /// Form size captured in SelectGroup_ResizeBegin; SelectGroup_ResizeEnd compares against it
        /// to skip recalculation when a drag ends at the same size.
        /// </summary>
        private int m_Height;
        private int m_Width;

        /// <summary>
        /// Minimum content width: the larger of the column width sum and the measured grid title
        /// width; SelectGroup_ResizeEnd recomputes it with the scrollbar width added.
        /// </summary>
        private int m_GRID_WIDTH;
        /// <summary>
        /// Space the grid reserves for scrollbars and borders, measured once in the constructor as
        /// its outer size minus its DisplayRectangle size.
        /// </summary>
        private int m_ScrollBarWidth;
        private int m_ScrollBarHeight;
        /// <summary>
        /// Gap between the grid's bottom edge and the form's bottom, measured once and kept
        /// whenever the grid is resized.
        /// </summary>
        private int m_BottomDiff;

        //選択したグループの値保持用変数
        private string m_GroupNumber = "";

        //*******************************************************************
        /// <summary>
        /// 選択したグループの値を返します。
        /// </summary>
        //*******************************************************************
        public string SelectGroup
        {
            // Returns the value passed to the setter or, after OK, the group number of the ON row;
            // if neither has happened it stays the empty initial value.
            get
            {
                try
                {
                    return m_GroupNumber;
                }
                catch(Exception)
                {
                    throw;
                }
            }
            // Besides storing the value, moves the ON image to the first grid row whose group
            // number text equals it; a null or empty value, or one with no matching row, is only
            // stored.
            set
            {
                try
                {
                    m_GroupNumber = value;
                    //ｸﾞﾙｰﾌﾟ番号チェック
                    if (!string.IsNullOrEmpty(m_GroupNumber))
                    {
                        //任意のｸﾞﾙｰﾌﾟを画面表示
                        int iRow  = -1;
                        string sTemp = string.Empty;
                        for (int i = 0; i < gdGroupList.Rows.Count; i++)
                        {
                            sTemp = string.Empty;
                            sTemp = SSCommon.TryParseString(gdGroupList.GetData(i, COL_GROUP_NUMBER));
                            // SelectGroup reads back m_GroupNumber, which was assigned just above.
                            if (SelectGroup.Equals(sTemp))
                            {
                                iRow = i;
                                break;
                            }
                        }
                        //任意のｸﾞﾙｰﾌﾟ画面表示
                        if (iRow > -1)
                        {
                            // Makes the matched row the grid's current row before its image is
                            // changed.
                            gdGroupList.Row = iRow;
                            // Rows are rewritten only when the target row isn't already ON;
                            // otherwise the existing marks are left untouched.
                            if (SSCommon.TryParseString(gdGroupList.GetCellImage(iRow, COL_GROUP_SELECT).Tag) != SSCommon.TryParseString(SSCommon.g_ImgOn.Tag))
                            {
                                // Clears every data row to OFF and then marks only the target row
                                // ON.
                                for (int i = gdGroupList.Rows.Fixed; i < gdGroupList.Rows.Count; i++)
                                {
                                    gdGroupList.SetCellImage(i, COL_GROUP_SELECT, SSCommon.g_ImgOff);
                                    if (i == iRow)
                                    {
                                        gdGroupList.SetCellImage(i, COL_GROUP_SELECT, SSCommon.g_ImgOn);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        //*******************************************************************
        /// <summary>
        /// ｺﾝｽﾄラクタ
        /// </summary>
        /// <param name="SqlConn">接続しているDBのｲﾝｽﾀﾝｽ</param>
        //******************************************************************* 
        public GroupSelect(SQLiteConnection SqlConn)
        {
            // Any exception during construction is reported through MessageError and swallowed, so
            // the dialog object still exists with whatever setup completed.
            try
            {
                SSCommon.WriteLog("Debug::GroupSelect::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::START:SSCommon.g_TerminalNumber=[" + SSCommon.g_TerminalNumber + "]");
                // InitializeFontAndLabelText must run after InitializeComponent, which creates the
                // controls, and before the measurement below, which reads lblgdTitle.Text in its
                // new font.
                InitializeComponent();
                InitializeFontAndLabelText();
                this.AutoScroll = true;
                InitializeGrid(SqlConn);
                // For example, a grid 407 wide whose DisplayRectangle is 390 wide gives 17.
                m_ScrollBarWidth = gdGroupList.Width - gdGroupList.DisplayRectangle.Width;
                m_ScrollBarHeight = gdGroupList.Height - gdGroupList.DisplayRectangle.Height;
                m_BottomDiff = Bottom - gdGroupList.Bottom;

                //タイトルの幅、グリッドの幅から一番大きい場合、一度だけサイズを拡張する
                int iWidth = (int)lblgdTitle.CreateGraphics().MeasureString(lblgdTitle.Text, lblgdTitle.Font).Width + 10;
                int iTemp = 0;
                for (int i = 0; i < gdGroupList.Cols.Count; i++)
                {
                    if (gdGroupList.Cols[i].Visible)
                    {
                        // Each visible column adds its width plus 1 pixel; for example, widths 40,
                        // 80 and 200 give 323.
                        iTemp = iTemp + gdGroupList.Cols[i].Width + 1;
                    }
                }
                // With a 110-pixel title and the 323 above, m_GRID_WIDTH is 323.
                m_GRID_WIDTH = Math.Max(iTemp, iWidth);

                iWidth = lblMsg.Width;

                // The form is sized to the wider of the message label and the grid content, plus a
                // 20+20 margin and the grid's left offset; for example, 323 + 40 + 19 = 382 with
                // the grid at X 19.
                if (iWidth > m_GRID_WIDTH)
                {
                    Size = new Size(iWidth + ( 20 + 20 ) + gdGroupList.Location.X, Height);
                }
                else
                {
                    Size = new Size(m_GRID_WIDTH + ( 20 + 20 ) + gdGroupList.Location.X, Height);
                }

                // Caps the width so the form's right edge stays within its screen; Location.X
                // minus Bounds.Left is the form's offset inside that screen.
                Screen ScreenInfo = Screen.FromControl(this);
                if (Width > ScreenInfo.Bounds.Width - (Location.X - ScreenInfo.Bounds.Left))
                {
                    Width = ScreenInfo.Bounds.Width - (Location.X - ScreenInfo.Bounds.Left);
                }

                //背景線の調整
                Rect2.Size = new Size(Width - Rect2.Location.X - (20 + 20), Rect2.Size.Height);
                //ﾀｲﾄﾙの調整
                lblTitle.Size = new System.Drawing.Size(Width - lblTitle.Location.X - (20 + 20) - 1, lblTitle.Size.Height);

                //グリッドサイズの調整
                gdGroupList.SetGridSize(Width - gdGroupList.Location.X - (20 + 20) - m_ScrollBarWidth, Height - gdGroupList.Location.Y - m_BottomDiff);

                // The header label is narrower than the grid by m_ScrollBarWidth.
                lblgdTitle.Size = new Size(gdGroupList.Width - m_ScrollBarWidth, lblgdTitle.Height);

                Text = SSConstLanguage.LanguageData.CmnMainCaption + SSConstLanguage.LanguageData.DlgTitleGroupSelect;
                //イベントﾊﾝﾄﾞﾗ定義
                gdGroupList.Click += new System.EventHandler(this.gdGroupList_Click);
                btnExe.Click += new System.EventHandler(this.btnExe_Click);
                btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
                // ResizeBegin suspends layout and ResizeEnd resumes it, so these two handlers must
                // stay attached as a pair.
                this.ResizeBegin += new System.EventHandler(this.SelectGroup_ResizeBegin);
                this.ResizeEnd += new System.EventHandler(this.SelectGroup_ResizeEnd);

                gdGroupList.SetColsTextAlign();
                //ﾌｫｰﾑの多言語ﾃｷｽﾄをﾛｰﾄﾞして、設定する。
                SSCommon.SetControlText(Controls, Name);

                SSCommon.WriteLog("Debug::GroupSelect::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::END  :");
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        //*******************************************************************
        /// <summary>
        /// ｸﾞﾘｯﾄﾞの初期化
        /// </summary>
        /// <param name="SqlConn">接続しているDBのｲﾝｽﾀﾝｽ</param>
        //*******************************************************************
        private void InitializeGrid(SQLiteConnection SqlConn)
        {
            // Exceptions are reported through MessageError and end the fill early, leaving any
            // rows already added.
            try
            {
                #region "ﾍｯﾀﾞｰ部分のﾙｰﾙ定義"
                //行定義初期化
                gdGroupList.Rows.Count = ROWS_GROUP_COUNT;
                gdGroupList.Rows.Fixed = ROWS_GROUP_FIEXD;
                //列定義初期化
                gdGroupList.Cols.Count = COLS_GROUP_COUNT;
                gdGroupList.Cols.Fixed = COLS_GROUP_FIEXD;
                //ﾍｯﾀﾞｰ
                gdGroupList.SetData(ROW_GROUP_TITLE, COL_GROUP_SELECT, MainDataList.HeaderCaptions["CONS_SELECT"].Code5);
                gdGroupList.SetData(ROW_GROUP_TITLE, COL_GROUP_NUMBER, SSConstLanguage.LanguageData.DlgGridGroupNo);
                gdGroupList.SetData(ROW_GROUP_TITLE, COL_GROUP_NAME, SSConstLanguage.LanguageData.DlgGridGroupName);
                //幅設定
                gdGroupList.Cols[COL_GROUP_SELECT].Width = MainDataList.HeaderStyles["CONS_SELECT"].Width;
                gdGroupList.Cols[COL_GROUP_NUMBER].Width = MainDataList.HeaderStyles["DLG_GROUP_NUMBER"].Width;
                gdGroupList.Cols[COL_GROUP_NAME].Width = MainDataList.HeaderStyles["DLG_GROUP_NAME"].Width;
                //項目名保存
                gdGroupList.Cols[COL_GROUP_SELECT].Name = "CONS_SELECT";
                gdGroupList.Cols[COL_GROUP_NUMBER].Name = "DLG_GROUP_NUMBER";
                gdGroupList.Cols[COL_GROUP_NAME].Name = "DLG_GROUP_NAME";

                //ﾍｯﾀﾞの背景色設定
                gdGroupList.Rows[ROW_GROUP_TITLE].StyleNew.BackColor = SSConst.m_TitleGridColor;
                // The select column gets the editable color, which sets it apart from the
                // title-colored number and name columns.
                gdGroupList.Cols[COL_GROUP_SELECT].StyleNew.BackColor = SSConst.m_ColorEditable;
                gdGroupList.Cols[COL_GROUP_NUMBER].StyleNew.BackColor = SSConst.m_TitleGridColor;
                gdGroupList.Cols[COL_GROUP_NAME].StyleNew.BackColor= SSConst.m_TitleGridColor;

                // Replaces the vertical-only scrollbar setting made in InitializeComponent.
                gdGroupList.ScrollBars = ScrollBars.Both;

                lblgdTitle.BackColor = SSConst.m_TitleGridColor;

                // No cell is editable; the select images change only through gdGroupList_Click and
                // the SelectGroup setter.
                for (int i = 0; i < gdGroupList.Cols.Count; i++)
                {
                    gdGroupList.Cols[i].AllowEditing = false;
                }
                #endregion
                #region 接続機器の設定したｸﾞﾙｰﾌﾟを表示する
                TerminalBaseDataList TerminalBase = MainDataList.TerminalBaseList[SSCommon.g_TerminalNumber];
                TerminalDataList Setting = new TerminalDataList();
                SSCommon.SettingDataInit(ref Setting);
                // Setting starts from SettingDataInit's values before the SI_CALL_GROUP_INFO data
                // for the current terminal is read into it.
                SSCommon.IsDBDataMinimumRead(SqlConn, SSCommon.g_TerminalNumber, ref Setting, "SI_CALL_GROUP_INFO", false, null);

                // Index of the first data row, placed after the fixed and frozen rows; this is 1
                // when no rows are frozen.
                int iRow = gdGroupList.Rows.Fixed + gdGroupList.Rows.Frozen;
                //接続機器の型式のKeynameを取得
                string sDevType = TerminalBase.TerminalData["BI_DEVICE_TYPE"];
                string sDecKeyName = MainDataList.DeviceTypes[sDevType].KeyName;

                //グループ一覧を扱える機器か確認する
                if (!Device.CanGroupList(sDecKeyName))
                {
                    SSCommon.WriteLog("Error::GroupSelect::" + System.Reflection.MethodBase.GetCurrentMethod().Name + "::strKeyName=[" + sDecKeyName + "] Besides the target");
                    return;
                }

                // Keys are copied to an array and visited in the order Keys returns them.
                int[] iTemp = Setting.CallGroupMain.Keys.ToArray<int>();
                string sTemp = string.Empty;
                for (int i = 0; i < iTemp.Length; i++)
                {
                    List<string> lstTemp = Setting.CallGroupMain[iTemp[i]];
                    // Item 0 of each entry is the group number and item 1 is the group name.
                    sTemp = SSCommon.GetArrayItem(lstTemp, 0, false);
                    //何かしらデータがあったら画面表示
                    if (!string.IsNullOrEmpty(sTemp))
                    {
                        gdGroupList.Rows.Add();
                        CellRange SelectObj = gdGroupList.GetCellRange(iRow, COL_GROUP_SELECT);

                        // Only the first added row starts ON, so with no frozen rows a freshly
                        // filled grid has one selected row whenever any group exists.
                        if (iRow == gdGroupList.Rows.Fixed)
                        {
                            SelectObj.Image = SSCommon.g_ImgOn;
                        }
                        else
                        {
                            SelectObj.Image = SSCommon.g_ImgOff;
                        }
                        //ｸﾞﾙｰﾌﾟ№
                        gdGroupList.SetData(iRow, COL_GROUP_NUMBER, sTemp);
                        //ｸﾞﾙｰﾌﾟ名
                        gdGroupList.SetData(iRow, COL_GROUP_NAME, SSCommon.GetArrayItem(lstTemp, 1, false));
                        //次行
                        iRow++;
                    }
                }

                // Centers the ON and OFF images within the select cells.
                gdGroupList.Cols[COL_GROUP_SELECT].ImageAlign = ImageAlignEnum.CenterCenter;
                #endregion
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        //*******************************************************************
        /// <summary>
        /// ﾌｫｰﾑ他のｺﾝﾄﾛｰﾙのﾃﾞｻﾞｲﾝを設定する。
        /// </summary>
        //*******************************************************************
        private void InitializeFontAndLabelText()
        {
            try
            {
                //各ﾌｫｰﾑのﾌｫﾝﾄ設定をここから
                lblTitle.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 14.25F, System.Drawing.FontStyle.Bold);
                lblMsg.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                lblgdTitle.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 11.25F, System.Drawing.FontStyle.Bold);
                gdGroupList.Styles[0].Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9f);
                btnCancel.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                btnExe.Font = new System.Drawing.Font(SSCommon.g_DefaultFont, 9F);
                //各ﾌｫｰﾑの初期ﾃｷｽﾄ設定をここから
                lblTitle.Text = SSConstLanguage.LanguageData.SelGorupLblDisplayTitle;
                lblMsg.Text = SSConstLanguage.LanguageData.SelGorupLblText_1;
                lblgdTitle.Text = SSConstLanguage.LanguageData.SelGroupLblGroupList;
                btnCancel.Text = SSConstLanguage.LanguageData.DlgCommonBtnCancel;
                btnExe.Text = SSConstLanguage.LanguageData.DlgCommonBtnOK;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        //*******************************************************************
        /// <summary>
        /// ﾌｫｰﾑのサイズ変更開始された時に実行されるｲﾍﾞﾝﾄﾊﾝﾄﾞﾗ
        /// </summary>
        //*******************************************************************
        private void SelectGroup_ResizeBegin(object sender, EventArgs e)
        {
            try
            {
                // Layout stays suspended until SelectGroup_ResizeEnd calls ResumeLayout.
                SuspendLayout();
                m_Height = Height;
                m_Width = Width;
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        //*******************************************************************
        /// <summary>
        /// ﾌｫｰﾑのサイズ変更終了された時に実行されるｲﾍﾞﾝﾄﾊﾝﾄﾞﾗ
        /// </summary>
        //*******************************************************************
        private void SelectGroup_ResizeEnd(object sender, EventArgs e)
        {
            try
            {
                // A drag that ends at its starting size skips all recalculation but still resumes
                // layout below.
                if (m_Width != Width || m_Height != Height)
                {
                    //タイトルの幅、グリッドの幅から一番大きい場合、一度だけサイズを拡張する
                    int iWidth = (int)lblgdTitle.CreateGraphics().MeasureString(lblgdTitle.Text, lblgdTitle.Font).Width + 10;
                    int iTemp = 0;
                    for (int i = 0; i < gdGroupList.Cols.Count; i++)
                    {
                        if (gdGroupList.Cols[i].Visible)
                        {
                            iTemp = iTemp + gdGroupList.Cols[i].Width + 1;
                        }
                    }
                    // Unlike the constructor, this adds the scrollbar width; for example, 323 + 17
                    // = 340.
                    m_GRID_WIDTH = Math.Max(iTemp, iWidth) + m_ScrollBarWidth;

                    //ﾌｫｰﾑの最大値と最小値を確認して範囲に収める処理
                    Screen ScreenInfo = Screen.FromControl(this);
                    // Minimum width, which is 340 + 40 + 19 = 399 in the running example; narrower
                    // drags snap back to it.
                    if (Width < m_GRID_WIDTH + ( 20 + 20 ) + gdGroupList.Location.X)
                    {
                        Width = m_GRID_WIDTH + ( 20 + 20 ) + gdGroupList.Location.X;
                    }
                    // The screen cap is applied after the minimum, so on a narrow screen the cap
                    // wins.
                    if (Width > ScreenInfo.Bounds.Width - (Location.X - ScreenInfo.Bounds.Left))
                    {
                        Width = ScreenInfo.Bounds.Width - (Location.X - ScreenInfo.Bounds.Left);
                    }
                    // Minimum height is the grid top plus the bottom gap, the button height, the
                    // scrollbar height and 108 pixels; for example, 110 + 67 + 40 + 17 + 108 =
                    // 342.
                    if (Height < gdGroupList.Location.Y + m_BottomDiff + btnExe.Height + m_ScrollBarHeight + 10 + 10 + 88)
                    {
                        Height = gdGroupList.Location.Y + m_BottomDiff + btnExe.Height + m_ScrollBarHeight + 10 + 10 + 88;
                        // The screen-bottom cap is checked only when the minimum height was
                        // applied; a taller dragged height is left as it is.
                        if (Height > ScreenInfo.Bounds.Height - (Location.Y - ScreenInfo.Bounds.Top))
                        {
                            Height = ScreenInfo.Bounds.Height - (Location.Y - ScreenInfo.Bounds.Top);
                        }
                    }

                    //背景線の調整
                    Rect2.Size = new Size(Width - Rect2.Location.X - (20 + 20), Rect2.Size.Height);
                    //ﾀｲﾄﾙの調整
                    lblTitle.Size = new System.Drawing.Size(Width - lblTitle.Location.X - (20 + 20) - 1, lblTitle.Size.Height);

                    //グリッドサイズの調整
                    gdGroupList.SetGridSize(Width - gdGroupList.Location.X - (20 + 20) - m_ScrollBarWidth, Height - gdGroupList.Location.Y - m_BottomDiff);

                    lblgdTitle.Size = new Size(gdGroupList.Width - m_ScrollBarWidth, lblgdTitle.Height);
                }
                // Always called, to pair the SuspendLayout from SelectGroup_ResizeBegin even when
                // the size didn't change.
                ResumeLayout();
                // Rect2 is redrawn and the form invalidated so the resized border and labels
                // repaint.
                Rect2.Refresh();
                this.Invalidate();
                this.PerformLayout();
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        //*******************************************************************
        /// <summary>
        ///  ｷｬﾝｾﾙﾎﾞﾀﾝがｸﾘｯｸされた時に実行されるｲﾍﾞﾝﾄﾊﾝﾄﾞﾗ
        /// </summary>
        //*******************************************************************
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel leaves m_GroupNumber at whatever it held before, including any value
                // preset through SelectGroup.
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        //*******************************************************************
        /// <summary>
        /// OKﾎﾞﾀﾝがｸﾘｯｸされた時に実行されるｲﾍﾞﾝﾄﾊﾝﾄﾞﾗ
        /// </summary>
        //*******************************************************************
        private void btnExe_Click(object sender, EventArgs e)
        {
            try
            {
                Image getImg = null; 
                // Scans the data rows for the first whose select image has a Tag that reads "ON";
                // that row's group number becomes the result.
                for (int i = gdGroupList.Rows.Fixed; i < gdGroupList.Rows.Count; i++)
                {
                    getImg = gdGroupList.GetCellImage(i, COL_GROUP_SELECT);
                    if (SSCommon.TryParseString(getImg.Tag) == "ON")
                    {
                        // Writes the field directly, so the grid-updating logic in the SelectGroup
                        // setter doesn't run.
                        m_GroupNumber = SSCommon.TryParseString(gdGroupList.GetData(i, COL_GROUP_NUMBER));
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                        break;
                    }
                }
                if (getImg == null)   //何も選択されなかったら
                {
                    SSCommon.MessageWarning(MessageCommon.MsgWarningSelectGroupNotSelect);
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        //*******************************************************************
        /// <summary>
        /// ｸﾞﾙｰﾌﾟ情報列のㇰﾘｯｸ処理開始ﾒｿｯﾄﾞ
        /// </summary>
        //*******************************************************************
        private void gdGroupList_Click(object sender, EventArgs e)
        {
            try
            {
                // These are the row and column of the cell under the mouse at the time of the
                // click.
                int iRowTemp = gdGroupList.MouseRow;
                int iColTemp = gdGroupList.MouseCol;

                //ﾍｯﾀﾞ行は処理しない
                if (iRowTemp < gdGroupList.Rows.Fixed || iColTemp < gdGroupList.Cols.Fixed)
                {
                    return;
                }

                // With one data row or none there is nothing to switch, so the click is ignored.
                if (gdGroupList.Rows.Count > gdGroupList.Rows.Fixed + 1)
                {
                    // Rows are rewritten only when the clicked row isn't already ON, which gives
                    // radio-button behavior with one ON row.
                    if (SSCommon.TryParseString(gdGroupList.GetCellImage(iRowTemp, COL_GROUP_SELECT).Tag) != SSCommon.TryParseString(SSCommon.g_ImgOn.Tag))
                    {
                        for (int i = gdGroupList.Rows.Fixed; i < gdGroupList.Rows.Count; i++)
                        {
                            gdGroupList.SetCellImage(i, COL_GROUP_SELECT, SSCommon.g_ImgOff);
                            if (i == iRowTemp)
                            {
                                gdGroupList.SetCellImage(i, COL_GROUP_SELECT, SSCommon.g_ImgOn);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SSCommon.MessageError(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Frees the components container only during an explicit Dispose, then lets the base
            // form release its own resources.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupSelect));
            lblgdTitle = new System.Windows.Forms.Label();
            lblMsg = new System.Windows.Forms.Label();
            gdGroupList = new BaseGrid();
            btnCancel = new IxButton();
            btnExe = new IxButton();
            lblTitle = new System.Windows.Forms.Label();
            shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            Rect2 = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            ((System.ComponentModel.ISupportInitialize)(gdGroupList)).BeginInit();
            SuspendLayout();
            // 
            // lblgdTitle
            // 
            lblgdTitle.BackColor = System.Drawing.Color.AliceBlue;
            lblgdTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lblgdTitle.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
            lblgdTitle.Location = new System.Drawing.Point(19, 91);
            lblgdTitle.Margin = new System.Windows.Forms.Padding(0);
            lblgdTitle.Name = "lblgdTitle";
            lblgdTitle.Size = new System.Drawing.Size(387, 20);
            lblgdTitle.TabIndex = 17;
            lblgdTitle.Text = "ｸﾞﾙｰﾌﾟList";
            lblgdTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMsg
            // 
            lblMsg.AutoSize = true;
            lblMsg.Location = new System.Drawing.Point(17, 69);
            lblMsg.Name = "lblMsg";
            lblMsg.Size = new System.Drawing.Size(167, 12);
            lblMsg.TabIndex = 16;
            lblMsg.Text = "設定するｸﾞﾙｰﾌﾟを選択してください";
            // 
            // gdGroupList
            // 
            gdGroupList.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            gdGroupList.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            gdGroupList.AutoClipboard = true;
            gdGroupList.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:\"BackColor:AliceBlue;\";}\t";
            gdGroupList.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            gdGroupList.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            gdGroupList.Location = new System.Drawing.Point(19, 110);
            gdGroupList.Name = "gdGroupList";
            gdGroupList.Rows.Count = 0;
            gdGroupList.Rows.DefaultSize = 18;
            gdGroupList.Rows.Fixed = 0;
            gdGroupList.ScrollBars = ScrollBars.Vertical;
            gdGroupList.ScrollOptions = C1.Win.C1FlexGrid.ScrollFlags.AlwaysVisible;
            gdGroupList.Size = new System.Drawing.Size(407, 203);
            gdGroupList.StyleInfo = resources.GetString("gdGroupList.StyleInfo");
            gdGroupList.TabIndex = 0;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right );
            btnCancel.BackColor = System.Drawing.Color.Transparent;
            btnCancel.Location = new System.Drawing.Point(325, 328);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(95, 40);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "ｷｬﾝｾﾙ";
            btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnExe
            // 
            btnExe.Anchor = ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right );
            btnExe.BackColor = System.Drawing.Color.Transparent;
            btnExe.Location = new System.Drawing.Point(224, 328);
            btnExe.Name = "btnExe";
            btnExe.Size = new System.Drawing.Size(95, 40);
            btnExe.TabIndex = 4;
            btnExe.Text = "OK";
            btnExe.UseVisualStyleBackColor = false;
            // 
            // lblTitle
            // 
            lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 128);
            lblTitle.Location = new System.Drawing.Point(19, 9);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(407, 46);
            lblTitle.TabIndex = 8;
            lblTitle.Text = "ｸﾞﾙｰﾌﾟ選択";
            lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // shapeContainer1
            // 
            shapeContainer1.Location = new System.Drawing.Point(0, 0);
            shapeContainer1.Margin = new System.Windows.Forms.Padding(0);
            shapeContainer1.Name = "shapeContainer1";
            shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] { Rect2 });
            shapeContainer1.Size = new System.Drawing.Size(444, 380);
            shapeContainer1.TabIndex = 1;
            shapeContainer1.TabStop = false;
            // 
            // Rect2
            // 
            Rect2.BorderColor = System.Drawing.Color.DarkOrange;
            Rect2.BorderWidth = 2;
            Rect2.Location = new System.Drawing.Point(18, 8);
            Rect2.Name = "Rect2";
            Rect2.Size = new System.Drawing.Size(409, 48);
            // 
            // GroupSelect
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(444, 380);
            Controls.Add(lblgdTitle);
            Controls.Add(lblMsg);
            Controls.Add(gdGroupList);
            Controls.Add(btnCancel);
            Controls.Add(btnExe);
            Controls.Add(lblTitle);
            Controls.Add(shapeContainer1);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "GroupSelect";
            Text = "GroupSelect";
            ((System.ComponentModel.ISupportInitialize)(gdGroupList)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
 

        private System.ComponentModel.IContainer components;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape Rect2;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private Label lblTitle;
        private IxButton btnExe;
        private IxButton btnCancel;
        private Label lblgdTitle;
        private Label lblMsg;
        /// <summary>
        /// Holds one header row and one row per call group; column 0 carries the ON or OFF image
        /// marking the chosen row.
        /// </summary>
        private BaseGrid gdGroupList;
    }
}
