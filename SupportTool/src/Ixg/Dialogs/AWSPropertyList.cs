/*
 * Fetches a property list through AWSServerClient and shows it in a grid of property ID, first
 * property name, manager username and manager email. In Constructor mode the grid adds two button
 * columns, to register or delete a manager for each property. The constructor builds and wires the
 * controls, and the Load handler fills the grid through _InitializeGridAsync behind a loading
 * form. After a manager is created or deleted, the button handler calls that same method again to
 * rebuild every row. Failures are logged and shown to the user; a failed first load sets
 * DialogResult to Abort.
 */
using C1.Win.C1FlexGrid;
using static SupportTool.ConfigFiles.SupportSoftData;
using DravoDex.Net.Application;
using QuaviLin.Controls;
using SupportTool.Commons;
using SupportTool.Forms;
using SupportTool.Ixg.Commons.Network;
using SupportTool.Ixg.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace SupportTool.Ixg.Dialogs
{
    public class AWSPropertyList : DialogDisplay
    {
        #region Enums, region: Consts

        /// <summary>
        /// Each value is a grid column index. CellButton_Click casts the clicked column straight to
        /// this enum, so reordering the values moves the columns and changes which click does what.
        /// </summary>
        private enum _EField : int
        {
            COL_PROPERTY_ID,
            COL_PROPERTY_NAME,
            COL_MANAGER_ID,
            COL_MANAGER_MAIL,
            COL_MANAGER_CREATE_BUTTON,
            COL_MANAGER_DELETE_BUTTON
        }

        /// <summary>
        /// Manager mode shows the first four enum columns (0 to 3). Constructor mode shows all six,
        /// so adding a column means updating the enum and both counts.
        /// </summary>
        private const int _COL_COUNT_MANAGER = 4;
        private const int _COL_COUNT_CONSTRACTOR = 6;
        #endregion
        #region Class variable, region: Constructors

        /// <summary>
        /// The same client loads the list, deletes managers and is handed to
        /// AWSCreateManagerAccount.
        /// </summary>
        private readonly AWSServerClient _client;
        /// <summary>
        /// Fixed at construction; it picks the titles, the column count, and whether the button
        /// columns exist.
        /// </summary>
        private readonly EOperationMode _operationMode;

        private IContainer components;
        private IxButton btnCancel;
        private Label lblList;
        private IxgC1FlexGrid grdMain;
        private BorderLabel lblTitle;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AWSPropertyList(AWSServerClient client, EOperationMode operationMode)
        {
            _client = client;
            _operationMode = operationMode;
            // Setup errors are logged and shown here, not thrown, so the form can still be created
            // with some controls uninitialized.
            try
            {
                InitializeComponent();
                _InitializeControls();
                _SetEventHandlers();
                grdMain.SetupComplete(null, null, null);
            }
            catch (Exception ex)
            {
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(ex.Message);
            }
        }

        private void _SetEventHandlers()
        {
            // The data is fetched in Load, so the grid stays empty until the form is first shown.
            this.Load += new EventHandler(Form_Load);
            btnCancel.Click += new EventHandler(btnClose_Click);
            this.grdMain.ButtonCellClick += new RowColEventHandler(this.CellButton_Click);
        }

        /// <summary>
        /// This handler is async void, so every exception must be caught here. The loading form is
        /// closed on both the success path and the failure path. Setting DialogResult to Abort
        /// closes the dialog when it is shown modally.
        /// </summary>
        private async void Form_Load(object sender, EventArgs e)
        {
            try
            {
                ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);
                await _InitializeGridAsync();
                await CloseLoadingForm();
                return;
            }
            catch (Exception ex)
            {
                await CloseLoadingForm();

                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(ex.Message);
                DialogResult = DialogResult.Abort;
                return;
            }
        }
        #endregion
        #region Method, region: Private method

        ///<summary>Initialize controls added manual.
        ///</summary>
        private void _InitializeControls()
        {
            // This runs after InitializeComponent, so it overrides the designer's
            // AutoScaleMode.Font setting.
            this.AutoScaleMode = AutoScaleMode.None;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Font = new Font(SSCommon.g_DefaultFont, 9.0F);

            ControlExtensions.FontInit(this);
            if(_operationMode == EOperationMode.Constructor)
            {
                this.Text = SSConstLanguage.LanguageData.Get("AWS_PROP_LIST_C_WIN_TITLE");
                lblTitle.Text = this.Text = SSConstLanguage.LanguageData.Get("AWS_PROP_LIST_C_TITLE");
            }
            else
            {
                this.Text = SSConstLanguage.LanguageData.Get("AWS_PROP_LIST_M_WIN_TITLE");
                lblTitle.Text = this.Text = SSConstLanguage.LanguageData.Get("AWS_PROP_LIST_M_TITLE");
            }
            lblList.Text = SSConstLanguage.LanguageData.Get("AWS_PROP_LIST");
            btnCancel.Text = SSConstLanguage.LanguageData.Get("AWS_ACT_MNG_CLOSE");
        }

        /// <summary>
        /// Rebuilds the grid from scratch on every call. Row 0 holds the headers and item i goes in
        /// row i + 1, so 3 properties give 4 rows. A status other than 200, or any error while
        /// filling, is rethrown as an exception with the localized MSG_AWS_DEFAULT_ERROR message
        /// and the cause as its inner exception. That localized message is what the callers show.
        /// </summary>
        private async Task _InitializeGridAsync()
        {
            try
            {
                bool isConstructor = _operationMode ==  EOperationMode.Constructor;
                GetPropertyListResponse response = await _client.GetPropertyListAsync();
                if (response.StatusCode == 200)
                {
                    List<GetPropertyListData> data = response.Data;

                    //Build grid.
                    grdMain.Rows.Count = data.Count + 1;
                    grdMain.Cols.Count = isConstructor ? _COL_COUNT_CONSTRACTOR : _COL_COUNT_MANAGER;

                    //Title.
                    grdMain.Cols[(int)_EField.COL_PROPERTY_ID].StyleNew.BackColor = SSConst.m_TitleGridColor;
                    grdMain.Cols[(int)_EField.COL_PROPERTY_NAME].StyleNew.BackColor = SSConst.m_TitleGridColor;

                    // The manager columns are shaded as not editable in both modes.
                    grdMain.Cols[(int)_EField.COL_MANAGER_ID].StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    grdMain.Cols[(int)_EField.COL_MANAGER_MAIL].StyleNew.BackColor = SSConst.m_ColorUnEditable;

                    grdMain.SetData(0, (int)_EField.COL_PROPERTY_ID, SSConstLanguage.LanguageData.Get("AWS_PROP_PROP_ID"));
                    grdMain.SetData(0, (int)_EField.COL_PROPERTY_NAME, SSConstLanguage.LanguageData.Get("AWS_PROP_PROP_NAME"));
                    grdMain.SetData(0, (int)_EField.COL_MANAGER_ID, SSConstLanguage.LanguageData.Get("AWS_PROP_MANAGER_ID"));
                    grdMain.SetData(0, (int)_EField.COL_MANAGER_MAIL, SSConstLanguage.LanguageData.Get("AWS_PROP_MANAGER_MAIL"));

                    if(_operationMode ==  EOperationMode.Constructor)
                    {
                        //Create button.
                        GridButton btnConfig = new GridButton();
                        grdMain.Cols[(int)_EField.COL_MANAGER_CREATE_BUTTON].Editor = btnConfig;
                        grdMain.Cols[(int)_EField.COL_MANAGER_DELETE_BUTTON].Editor = btnConfig;

                        grdMain[0, (int)_EField.COL_MANAGER_CREATE_BUTTON] = SSConstLanguage.LanguageData.Get("AWS_PROP_MANAGER");
                        grdMain[0, (int)_EField.COL_MANAGER_DELETE_BUTTON] = SSConstLanguage.LanguageData.Get("AWS_PROP_MANAGER");

                        grdMain.Cols[(int)_EField.COL_MANAGER_DELETE_BUTTON].StyleNew.BackColor = SSConst.m_ColorEditing;
                        grdMain.Cols[(int)_EField.COL_MANAGER_CREATE_BUTTON].StyleNew.BackColor = SSConst.m_ColorEditing;
                    }

                    for (int i = 0; i < data.Count; i++)
                    {
                        grdMain.SetData(i + 1, (int)_EField.COL_PROPERTY_ID, data[i].PropertyID);
                        // Only the first PropertyName entry is shown. An empty sequence throws,
                        // which aborts the whole load with the wrapped error.
                        grdMain.SetData(i + 1, (int)_EField.COL_PROPERTY_NAME, data[i].PropertyName.First());

                        if(data[i].Manager != null)
                        {
                            grdMain.SetData(i + 1, (int)_EField.COL_MANAGER_ID, data[i].Manager.Username);
                            // Takes the first user attribute named "email". If there is none,
                            // indexing [0] throws, and the load fails for every row.
                            string mail = data[i].Manager.UserAttributes.Where(x => x.Name == "email").ToList()[0].Value;
                            grdMain.SetData(i + 1, (int)_EField.COL_MANAGER_MAIL, mail);
                        }
                        else
                        {
                            // A property with no manager gets empty cells. The delete handler
                            // reads COL_MANAGER_ID from these cells.
                            grdMain.SetData(i + 1, (int)_EField.COL_MANAGER_ID, "");
                            grdMain.SetData(i + 1, (int)_EField.COL_MANAGER_MAIL, "");
                        }
                        if(_operationMode ==  EOperationMode.Constructor)
                        {
                            grdMain.SetData(i + 1, (int)_EField.COL_MANAGER_CREATE_BUTTON, SSConstLanguage.LanguageData.Get("AWS_PROP_REGIST"));
                            grdMain.SetData(i + 1, (int)_EField.COL_MANAGER_DELETE_BUTTON, SSConstLanguage.LanguageData.Get("AWS_PROP_DELETE"));

                            // Only the back colors mark which button applies: with no manager,
                            // create is editable and delete is not, and with a manager it is the
                            // other way round. CellButton_Click dispatches on the column alone.
                            if(data[i].Manager == null)
                            {
                                grdMain.GetCellRange(i + 1, (int)_EField.COL_MANAGER_DELETE_BUTTON).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                                grdMain.GetCellRange(i + 1, (int)_EField.COL_MANAGER_CREATE_BUTTON).StyleNew.BackColor = SSConst.m_ColorEditable;
                                // Skips the colors for a property that has a manager.
                                continue;
                            }

                            grdMain.GetCellRange(i + 1, (int)_EField.COL_MANAGER_DELETE_BUTTON).StyleNew.BackColor = SSConst.m_ColorEditable;
                            grdMain.GetCellRange(i + 1, (int)_EField.COL_MANAGER_CREATE_BUTTON).StyleNew.BackColor = SSConst.m_ColorUnEditable;

                        } 
                    }
                }
                else
                {
                    throw new Exception("Request failed.");
                }
                // Merging and auto-resize are set only after the rows are filled, so they cover
                // the new content.
                grdMain.AllowMergingFixed = AllowMergingEnum.Free;
                grdMain.Rows[0].AllowMerging = true;
                grdMain.AutoResize = true;
            }
            catch (Exception ex)
            {
                throw new Exception(SSConstLanguage.LanguageData.Get("MSG_AWS_DEFAULT_ERROR"), ex);
            }
        }

        /// <summary>
        /// Casts the clicked column to _EField. Clicks on columns other than the two button columns
        /// match no case and do nothing.
        /// </summary>
        private async void CellButton_Click(object sender, EventArgs e)
        {
            try
            {
                RowColEventArgs args = (RowColEventArgs)e;
                _EField field = (_EField)args.Col;
                switch (field)
                {
                    case _EField.COL_MANAGER_CREATE_BUTTON:
                        {
                            string propId = grdMain[args.Row, (int)_EField.COL_PROPERTY_ID].ToString();
                            // The using block disposes the create dialog. The grid is reloaded
                            // only when that dialog returns OK.
                            using(AWSCreateManagerAccount form = new AWSCreateManagerAccount(_client, propId))
                            {
                                if (form.ShowDialog(this) == DialogResult.OK)
                                {
                                    ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);
                                    await _InitializeGridAsync();
                                    await CloseLoadingForm();
                                }
                            }
                        }
                        break;
                    case _EField.COL_MANAGER_DELETE_BUTTON:
                        if(SSCommon.MessageConfirm(SSConstLanguage.LanguageData.Get("MSG_AWS_CONFIRM_MGR_DELETE")) == DialogResult.OK)
                        {
                            string propId = grdMain[args.Row, (int)_EField.COL_PROPERTY_ID].ToString();
                            // The value passed is the Username shown in COL_MANAGER_ID, not the
                            // mail column.
                            string mailAddress = grdMain[args.Row, (int)_EField.COL_MANAGER_ID].ToString();
                            // The delete call runs before the loading form appears. If it throws,
                            // control goes to the catch block and the grid is not reloaded.
                            await _client.DeleteManageAccountAsync(propId, mailAddress);
                            ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);
                            await _InitializeGridAsync();
                            await CloseLoadingForm();
                        }
                        
                        break;
                }
                return;
            }
            catch (Exception ex)
            {
                // Unlike Form_Load, a failure here leaves DialogResult unchanged, so the dialog
                // stays open after the error message.
                await CloseLoadingForm();
                
                AppCommon.Logger.Error(ex);
                SSCommon.MessageError(ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modal dialog and returns Cancel to the caller.
            DialogResult = DialogResult.Cancel;
        }
        #endregion
        #region Designer

        /// <summary>
        /// Disposes the designer's component container, then lets the base class release the form's
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The texts set here are placeholders that _InitializeControls replaces
        /// with localized strings.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AWSPropertyList));
            this.grdMain = new IxgC1FlexGrid();
            this.lblList = new Label();
            this.btnCancel = new IxButton();
            this.lblTitle = new BorderLabel();
            ((ISupportInitialize)this.grdMain).BeginInit();
            this.SuspendLayout();
            // 
            // grdMain
            // 
            this.grdMain.AllowDragging = AllowDraggingEnum.None;
            this.grdMain.AllowEditFlagUpdate = false;
            this.grdMain.AllowFiltering = true;
            this.grdMain.AllowMerging = AllowMergingEnum.Custom;
            this.grdMain.AllowSorting = AllowSortingEnum.None;
            this.grdMain.AutoClipboard = true;
            this.grdMain.ClipboardCopyWithHide = false;
            this.grdMain.ClipboardCopyWithZeroWidth = true;
            this.grdMain.ColumnInfo = "10,0,0,0,0,90,Columns:";
            this.grdMain.DrawMode = DrawModeEnum.OwnerDraw;
            this.grdMain.HelpEnabled = true;
            this.grdMain.KeyActionTab = KeyActionEnum.MoveAcrossOut;
            this.grdMain.Location = new Point(12, 103);
            this.grdMain.Name = "grdMain";
            this.grdMain.NullEmptyString = ";";
            this.grdMain.Rows.DefaultSize = 25;
            this.grdMain.ScrollBars = ScrollBars.Vertical;
            this.grdMain.ScrollOptions = ScrollFlags.DelayedScroll;
            this.grdMain.Size = new Size(707, 266);
            this.grdMain.StyleInfo = resources.GetString("grdMain.StyleInfo");
            this.grdMain.TabIndex = 61;
            // 
            // lblList
            // 
            this.lblList.BackColor = Color.AliceBlue;
            this.lblList.BorderStyle = BorderStyle.FixedSingle;
            this.lblList.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblList.Location = new Point(12, 78);
            this.lblList.Name = "lblList";
            this.lblList.Size = new Size(707, 25);
            this.lblList.TabIndex = 60;
            this.lblList.Text = "物件List";
            this.lblList.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(621, 375);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(98, 35);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "閉じる★";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new Font("MS UI Gothic", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.Location = new Point(17, 14);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(694, 50);
            this.lblTitle.TabIndex = 63;
            this.lblTitle.Text = "★";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // AWSPropertyList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(729, 422);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.lblList);
            this.Controls.Add(this.btnCancel);
            this.Name = "AWSPropertyList";
            this.Text = "AWSConstructorPropertyList";
            ((ISupportInitialize)this.grdMain).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
