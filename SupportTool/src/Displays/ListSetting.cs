/*
 * Shows the system configuration grid `gdSysConf` together with a red input-required label pinned
 * to its top right. The constructor lays out the controls, then builds a grid of five header rows,
 * 6000 columns and 500 rows with numbered data rows, and styles the label. A failure there is
 * logged, shown and closes the display. LinkMove scrolls a column into view, and
 * SwitchLblInputRequiredVisible hides the label for a fixed set of screen keys. Selecting a data
 * row copies its node number into `SSCommon.g_TerminalNumber` and the parent form's device-type
 * label.
 */
namespace SupportTool.Displays
{
    using C1.Win.C1FlexGrid;
    using DravoDex.Net.Application;
    using SupportTool.Commons;
    using SupportTool.Controls;
    using SupportTool.Forms;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    public class ListSetting : ChildDisplay
    {
        private IContainer components;
        private Label lblInputRequired;
        private SystemConfigGrid gdSysConf;

        public ListSetting()
        {
            try
            {
                this.InitializeComponent();
                this.InitializeGrid();
                // Fonts and the label text are set only after InitializeComponent has created the
                // controls.
                this.lblInputRequired.Font = new Font(SSCommon.g_DefaultFont, 9f);
                this.gdSysConf.Styles[0].Font = new Font(SSCommon.g_DefaultFont, 9f);
                this.lblInputRequired.BackColor = SSConst.m_TitleGridColor;
                this.lblInputRequired.Text = SSConstLanguage.LanguageData.DlgGridInputRequired;
                // Places the label 24 pixels in from the grid's right edge and 5 below its top;
                // with the 1029-wide grid and a 111-wide label, x is 1029 - 111 - 24 = 894.
                this.lblInputRequired.Location = new Point((this.gdSysConf.Width - this.lblInputRequired.Width) - 0x18, this.gdSysConf.Location.Y + 5);
                SSCommon.SetControlText(base.Controls, base.Name);
                this.gdSysConf.SelChange += new EventHandler(this.SysConfGrid_SelChange);
            }
            catch (Exception exception)
            {
                AppCommon.Logger.Error<Exception>(exception);
                SSCommon.MessageError(exception.Message);
                base.Close();
            }
        }

        private void InitializeGrid()
        {
            int num = 1;
            try
            {
                this.gdSysConf.BeginUpdate();
                // The grid is cut to the five header rows before CreateColHeader runs. It is grown
                // to 500 rows only after the headers and frozen columns are set.
                this.gdSysConf.Rows.Count = 5;
                this.gdSysConf.Rows.Fixed = 5;
                this.gdSysConf.Cols.Count = 6000;
                this.gdSysConf.Cols.Fixed = 0;
                this.gdSysConf.CreateColHeader();
                this.gdSysConf.DragMode = DragModeEnum.Manual;
                this.gdSysConf.SwitchColVisible(this.gdSysConf.Cols[1].Name);
                // Columns 1 to 5 get their own named style in the editable colour; column 0, which
                // holds the row number, keeps its style.
                this.gdSysConf.Cols.Frozen = 6;
                for (int i = 1; i < this.gdSysConf.Cols.Frozen; i++)
                {
                    this.gdSysConf.Cols[i].Style = this.gdSysConf.Styles.Add(this.gdSysConf.Cols[i].Name);
                    this.gdSysConf.Cols[i].Style.BackColor = SSConst.m_ColorEditable;
                }
                this.gdSysConf.Rows.Count = 500;
                for (int j = 0; j < this.gdSysConf.Rows.Fixed; j++)
                {
                    this.gdSysConf.Rows[j].Height = 0x1b;
                }
                // Data rows 5 to 499 are numbered from 1 by ZeroFillFormat with width 4, so row 5
                // shows 1 and row 499 shows 495.
                for (int k = this.gdSysConf.Rows.Fixed; k < this.gdSysConf.Rows.Count; k++)
                {
                    this.gdSysConf.Rows[k].Height = 0x1b;
                    this.gdSysConf.SetData(k, 0, SSCommon.ZeroFillFormat(num, 4));
                    num++;
                }
                this.gdSysConf.SetColsTextAlign();
            }
            catch (Exception exception)
            {
                SSCommon.MessageError(base.GetType().Name, MethodBase.GetCurrentMethod().Name, exception);
                // The error is shown here and rethrown, so the constructor's handler also logs it
                // and closes the display. EndUpdate still runs in finally.
                throw;
            }
            finally
            {
                this.gdSysConf.EndUpdate();
            }
        }

        public void LinkMove(string strColName)
        {
            // With no name given, the first column after the six frozen ones (index 6) is scrolled
            // to the left edge.
            if (string.IsNullOrEmpty(strColName))
            {
                strColName = this.gdSysConf.Cols[this.gdSysConf.Cols.Frozen].Name;
            }
            this.gdSysConf.LeftCol = this.gdSysConf.Cols[strColName].Index;
        }

        public void SwitchLblInputRequiredVisible(string screenKeyName)
        {
            bool flag = true;
            switch (screenKeyName)
            {
                case "BI_TIMEZONE_VER2":
                case "NE_MCAST_IPV4_ADDR_1":
                case "CA_CALLBTN_FUNC":
                case "PA_CONTACT_INPUT1_DST_TARGET":
                case "FU_PAGING_MAX":
                case "FU_TOILET_NOTICE_1_NAME":
                case "FU_USE_CGI":
                case "FU_LOCATION_MESSAGE_TALK_NO":
                case "FU_HTTPS_SERVER_CERTIFICATE_NAME":
                case "FU_SECURITY_IEEE802.1X":
                case "FU_TOILET_CONNECTED_CHANNEL":
                case "TS_ABSENCE_TRANSFER":
                case "TS_PERMISSION_LOCK":
                case "DS_PRIVACY_SETTING":
                case "DS_LCD_BRIGHTNESS":
                case "DS_AUTO_LINE_SUPERVISION_INTERVAL":
                    // Each listed key hides the label; any other key, null included, shows it.
                    flag = false;
                    break;
            }
            this.lblInputRequired.Visible = flag;
        }

        private void SysConfGrid_SelChange(object sender, EventArgs e)
        {
            try
            {
                // Header rows leave the global terminal number unchanged.
                if (this.gdSysConf.Row < this.gdSysConf.Rows.Fixed)
                {
                    return;
                }
                string name = "BI_NODE_NO";
                // When the node-number cell is visible, editable and coloured as error or editing,
                // the value is taken from BEFORE_EDIT_NODE if that column exists.
                if (this.gdSysConf.Cols[name].Visible && this.gdSysConf.Cols["BI_NODE_NO"].AllowEditing)
                {
                    CellRange range = this.gdSysConf.GetCellRange(this.gdSysConf.Row, this.gdSysConf.Cols["BI_NODE_NO"].Index);
                    if ((SSConst.m_ColorErr == range.StyleDisplay.BackColor) || (SSConst.m_ColorEditing == range.StyleDisplay.BackColor))
                    {
                        if (this.gdSysConf.Cols.Contains("BEFORE_EDIT_NODE"))
                        {
                            name = "BEFORE_EDIT_NODE";
                        }
                    }
                }
                SSCommon.g_TerminalNumber = SSCommon.TryParseString(this.gdSysConf.GetData(this.gdSysConf.Row, name));
                ((Parent)base.ParentForm).SetDeviceTypeLabel(SSCommon.g_TerminalNumber);
            }
            catch (Exception exception)
            {
                SSCommon.MessageError(base.GetType().Name, MethodBase.GetCurrentMethod().Name, exception);
            }
        }

        /// <summary>
        /// Releases the designer container before the base display disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SupportTool.Displays.ListSetting));
            this.gdSysConf = new SupportTool.Controls.SystemConfigGrid();
            this.lblInputRequired = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gdSysConf)).BeginInit();
            this.SuspendLayout();
            // gdSysConf
            this.gdSysConf.AllowDragging = C1.Win.C1FlexGrid.AllowDraggingEnum.None;
            this.gdSysConf.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Custom;
            this.gdSysConf.AutoClipboard = true;
            this.gdSysConf.ColumnInfo = "10,1,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t";
            this.gdSysConf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gdSysConf.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.gdSysConf.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.gdSysConf.KeyActionTab = C1.Win.C1FlexGrid.KeyActionEnum.MoveAcrossOut;
            this.gdSysConf.Location = new System.Drawing.Point(0, 0);
            this.gdSysConf.Name = "gdSysConf";
            this.gdSysConf.Rows.Count = 5;
            this.gdSysConf.Rows.DefaultSize = 18;
            this.gdSysConf.Rows.Fixed = 5;
            this.gdSysConf.ShowThemedHeaders = C1.Win.C1FlexGrid.ShowThemedHeadersEnum.Rows;
            this.gdSysConf.Size = new System.Drawing.Size(1029, 670);
            this.gdSysConf.StyleInfo = resources.GetString("gdSysConf.StyleInfo");
            this.gdSysConf.TabIndex = 24;
            // lblInputRequired
            this.lblInputRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInputRequired.AutoSize = true;
            this.lblInputRequired.BackColor = System.Drawing.Color.Transparent;
            this.lblInputRequired.ForeColor = System.Drawing.Color.Red;
            this.lblInputRequired.Location = new System.Drawing.Point(903, 9);
            this.lblInputRequired.Name = "lblInputRequired";
            this.lblInputRequired.Size = new System.Drawing.Size(111, 12);
            this.lblInputRequired.TabIndex = 25;
            this.lblInputRequired.Text = "赤字は入力必須項目";
            // ListSetting
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(1029, 670);
            this.Controls.Add(this.lblInputRequired);
            this.Controls.Add(this.gdSysConf);
            this.Name = "ListSetting";
            ((System.ComponentModel.ISupportInitialize)(this.gdSysConf)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Looks the grid up by its control name "gdSysConf" instead of returning the field.
        /// </summary>
        public SystemConfigGrid Grid
        {
            get
            {
                return (SystemConfigGrid) base.Controls["gdSysConf"];
            }
        }
    }
}
