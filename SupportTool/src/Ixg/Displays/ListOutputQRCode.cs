/*
 * Shows a window that lists rooms in a grid and writes QR codes for the rooms the user checks into
 * PDF files. The constructor first runs UpdateRoomAuthCodeAsync behind a progress dialog and waits
 * for it. That method fetches room auth codes from the AWS client for every M_ROOM row and saves
 * them in one transaction. The constructor then loads the room query into _roomList and builds the
 * grid, adding rows only if the fetch succeeded, and shows any error from the fetch. On the panel
 * button, each checked row gives one encrypted QR image per mobile terminal, and all of them are
 * passed to MobileAppRegistrationPdf.Output.
 */
#region Includes

using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SupportTool.Commons;
using static SupportTool.Commons.SSConstLanguage;
using SupportTool.Ixg.Controls;
using System.Text;
using QuaviLin;
using QuaviLin.Commons;
using QuaviLin.Entities.Setting;
using SupportTool.ConfigFiles;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Data.SQLite;
using DravoDex.Net.System.Data.Common;
using DravoDex.Net.Application;
using System;
using SupportTool.Ixg.Commons.Extension;
using SupportTool.Ixg.Commons.Network;
using System.Threading.Tasks;
using SupportTool.Ixg.Dialogs;
using SupportTool.Sql;
using SupportTool.Ixg.Models;

#endregion

namespace SupportTool.Ixg.Displays
{
    public class ListOutputQRCode : IxgListBase
    {
        /// <summary>
        /// AWS認証部屋コード暗号化用公開鍵
        /// </summary>
        private const string AWS_PUBLIC_KEY = @"-----BEGIN PUBLIC KEY-----
MFwwDQYJKoZIhvcNAQEBBQADSwAwSAJBAOS1Hgg3UWzZpA5hNkkshoFLQPXmZP2W
iJ5yOcWAKKvgUcs0gVUU1Jb8Z6wXuj+Sl1M7NOn88NX1uP8avxy6hCMCAwEAAQ==
-----END PUBLIC KEY-----";

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private string _errMessage = "";

        /// <summary>
        /// Rooms from _DataLoad, sorted by TOU_NO_CD and then by the number in ROOM_NO_CD;
        /// _GridDataSetup turns each entry into one grid row.
        /// </summary>
        private List<SlectRoomSqlResult> _roomList;

        /// <summary>
        /// AWS認証コードの取得が行われているか
        /// </summary>
        private bool _isGetRoomAuthCode;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Created in InitializeComponent, so nothing in the constructor may touch it before that
        /// call.
        /// </summary>
        public IxgC1FlexGrid gdBase;

        #region ======================項目定義======================

        /// <summary>
        /// フィールド項目
        /// </summary>
        private enum _EField
        {
            /// <summary>
            /// Each value cast to int is a grid column index, and _GridSetup passes the names in
            /// this order to RowsColsSetup, so the order here is the column order. Column 0 holds
            /// the check state; the caption list in _GridSetup covers the six columns after it.
            /// </summary>
            OUTPUT_QRCODE_SELECT,
            OUTPUT_QRCODE_TOU_NO_CD,
            OUTPUT_QRCODE_ROOM_NO_CD,
            OUTPUT_QRCODE_ROOM_NM,
            OUTPUT_QRCODE_PARENT_COUNT,
            OUTPUT_QRCODE_MOBILE_COUNT,
            OUTPUT_QRCODE_ROOM_AUTH_CODE,
        }

        #endregion

        public ListOutputQRCode(SQLiteConnection sqlConn, AWSServerClient awsClient)
        {
            InitializeComponent();

            //フォント初期化
            this.FontInit();

            // フォーム設定
            Text = LanguageData.Get("OUTPUT_QRCODE_TITLE") + @"] - [" + LanguageData.SysLblSysName + MainDataList.SystemData.SystemName;

            //パネルボタン初期化処理
            _InitializeSelectPanel();

            using (Form progressDialog = SSCommon.CreateShowDialog(MessageCommon.MsgTrans, MessageCommon.MsgTrans))
            {
                // Task.Run moves the update onto a pool thread, and Wait blocks the constructor
                // until the fetch and the database update finish. Because of this wait, _DataLoad
                // reads the updated codes, and _isGetRoomAuthCode and _errMessage are set before
                // they are checked below.
                Task.Run(()=> UpdateRoomAuthCodeAsync(sqlConn, awsClient, progressDialog)).Wait();
            }
            //データ取得
            _DataLoad(sqlConn);

            //グリッド初期化
            gdBase.BeginUpdate();
            _GridSetup(gdBase);
            // Registers the room number column for numeric sorting.
            gdBase.NumberSortRegistration((int)_EField.OUTPUT_QRCODE_ROOM_NO_CD);

            //データセット
            if (_isGetRoomAuthCode)
            {
                // If the fetch failed, no data rows are added and only the rows kept by _GridSetup
                // remain.
                _GridDataSetup();
            }

            //グリッド初期化動作
            _GridSetupComplete(gdBase,null,null,null);
            gdBase.EndUpdate();

            // The error is shown after the grid is finished, so the window still opens with its
            // header.
            if (!string.IsNullOrEmpty(_errMessage))
            {
                SSCommon.MessageError(_errMessage);
            }
        }

        /// <summary>
        /// 部屋一覧表示用Sql文を作成
        /// </summary>
        private string CreateRoomSelectSql()
        {
            // Joins the int keys of MobileDeviceAvailableDic whose value collection has any
            // element, e.g. keys 2 and 5 give "2, 5" for the ROOM_KBN IN filter.
            var eDevice = string.Join(", ", IxgConsts.MobileDeviceAvailableDic.Where(x => x.Value.Any()).Select(x => (int)x.Key));
            StringBuilder strSql = new StringBuilder();
            strSql.AppendLine("SELECT");
            strSql.AppendLine("    M.ROOM_ID,");
            strSql.AppendLine("    M.TOU_ID,");
            strSql.AppendLine("    TOU.TOU_NO_CD,");
            strSql.AppendLine("    M.ROOM_NO_CD,");
            strSql.AppendLine("    M.ROOM_NM,");
            strSql.AppendLine("    M.AWS_ROOM_AUTH_CODE,");
            // A room with no terminals still gets one LEFT JOIN row with null TERM_KBN, and CASE
            // sends that to 0, so both counts are 0 for it.
            strSql.AppendLine("    SUM(CASE WHEN T.TERM_KBN = 14 THEN 1 ELSE 0 END) AS PARENT_COUNT,");
            strSql.AppendLine("    SUM(CASE WHEN T.TERM_KBN = 19 THEN 1 ELSE 0 END) AS MOBILE_COUNT");
            strSql.AppendLine("FROM");
            strSql.AppendLine("    M_ROOM M");

            strSql.AppendLine("    LEFT JOIN");
            strSql.AppendLine($"        M_TERM T");
            strSql.AppendLine($"    ON  M.ROOM_ID = T.ROOM_ID");

            // A room whose TOU_ID has no M_TOU match still appears, with a null TOU_NO_CD.
            strSql.AppendLine("    LEFT JOIN");
            strSql.AppendLine($"        M_TOU TOU");
            strSql.AppendLine($"    ON  M.TOU_ID = TOU.TOU_ID");

            strSql.AppendLine("WHERE");
            strSql.AppendLine($"    M.ROOM_KBN IN ({eDevice})");
            // Grouping folds the per-terminal join rows back into one row per room, so the SUMs
            // count terminals per room.
            strSql.AppendLine("GROUP BY");
            strSql.AppendLine("    M.ROOM_ID,");
            strSql.AppendLine("    M.TOU_ID,");
            strSql.AppendLine("    M.ROOM_NO_CD,");
            strSql.AppendLine("    M.ROOM_NM,");
            strSql.AppendLine("    TOU.TOU_NO_CD,");
            strSql.AppendLine($"    M.AWS_ROOM_AUTH_CODE");
            return strSql.ToString();
        }

        /// <summary>
        /// データ取得
        /// </summary>
        private void _DataLoad(SQLiteConnection sqlConn)
        {
            var cmd = sqlConn.CreateCommand();
            cmd.CommandText = CreateRoomSelectSql();
            
            // Room numbers that parse as int sort by value, and the rest go to int.MaxValue and so
            // come last. For example, "10", "2" and "A1" under the same TOU_NO_CD come out as 2,
            // 10, A1.
            _roomList = NorveviaDbEntityLight.FetchToNewInstances<SlectRoomSqlResult>(cmd).OrderBy(x => x.TOU_NO_CD).ThenBy(x => int.TryParse(x.ROOM_NO_CD, out var companyID) ? companyID : int.MaxValue ).ToList();
        }

        /// <summary>
        /// グリッド初期化
        /// </summary>
        /// <param name="grid">対象グリッド</param>
        private void _GridSetup(IxgC1FlexGrid grid)
        {
            grid.RowsColsSetup(Enum.GetNames(typeof(_EField)), 0, new List<string>
            {
                "OUTPUT_QRCODE_TOU_NO_CD",
                "OUTPUT_QRCODE_ROOM_NO_CD",
                "OUTPUT_QRCODE_ROOM_NM",
                "OUTPUT_QRCODE_PARENT_COUNT",
                "OUTPUT_QRCODE_MOBILE_COUNT",
                "OUTPUT_QRCODE_ROOM_AUTH_CODE"
            });

            // Cuts the grid back to its fixed and frozen rows, so _GridDataSetup appends the data
            // rows after them.
            gdBase.Rows.Count = gdBase.Rows.Fixed + gdBase.Rows.Frozen;
        }

        /// <summary>
        /// パネルボタン初期化処理
        /// </summary>
        private void _InitializeSelectPanel()
        {
            IxgSelectPanelOneActionButton addButton = new IxgSelectPanelOneActionButton();
            addButton.LabelSet(3, LanguageData.Get("PANEL_BTN_OUTPUT_QRCODE_PDF"));
            addButton.ControlWidthSet(3, 350);
            // This single button is the panel's only part, and its click runs the PDF output.
            addButton.ButtonClick += QRCodePDFOutput_Click;

            SelectPanelPartsList = new List<IxgSelectPanelPartsBase>
            {
                addButton
            };
        }
        

        /// <summary>
        /// Appends one row per entry in _roomList. A room with no mobile terminal gets a greyed
        /// check cell and a non-editable row, so it cannot be selected.
        /// </summary>
        private void _GridDataSetup()
        {
            foreach (var itm in _roomList)
            {
                Row addRow = gdBase.Rows.Add();

                if (itm.MOBILE_COUNT <= 0)
                {
                    // Rows.Count - 1 is the row just added.
                    gdBase.GetCellRange(gdBase.Rows.Count - 1, (int)_EField.OUTPUT_QRCODE_SELECT).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                    addRow.AllowEditing = false;
                }

                // Stored as the string "False"; selection checks later compare the cell's
                // ToString() with "True".
                addRow[(int)_EField.OUTPUT_QRCODE_SELECT] = @"False";
                addRow[(int)_EField.OUTPUT_QRCODE_TOU_NO_CD] = itm.TOU_NO_CD;
                addRow[(int)_EField.OUTPUT_QRCODE_ROOM_NO_CD] = itm.ROOM_NO_CD;
                addRow[(int)_EField.OUTPUT_QRCODE_ROOM_NM] = itm.ROOM_NM;
                addRow[(int)_EField.OUTPUT_QRCODE_PARENT_COUNT] = itm.PARENT_COUNT;
                addRow[(int)_EField.OUTPUT_QRCODE_MOBILE_COUNT] = itm.MOBILE_COUNT;
                addRow[(int)_EField.OUTPUT_QRCODE_ROOM_AUTH_CODE] = itm.AWS_ROOM_AUTH_CODE;
            }
        }
        
        /// <summary>
        /// Runs on a pool thread. It sets _isGetRoomAuthCode only after the database transaction
        /// ends without an exception, and any exception is logged and saved in _errMessage for the
        /// constructor to show. The progress dialog is always disposed in finally.
        /// </summary>
        private async Task UpdateRoomAuthCodeAsync(SQLiteConnection sqlConn, AWSServerClient awsClient, Form progressDialog)
        {
            _errMessage = "";
            //ダイアログを表示してからExceptionが発生することがあるので、先にタスクを受け取っておく
            var progressDialogTask = progressDialog.ShowDialogAsync();
            try
            {
                //物件IDの取得
                var propertyId = sqlConn.SelectFetchToNewInstances<M_THING>().First().AWS_PROPERTY_ID;

                var roomList = sqlConn.SelectFetchToNewInstances<M_ROOM>();

                //認証コードの取得
                var authCodes = await awsClient.GetRoomAuthCodeAsync(propertyId, roomList.Select(x =>x.ROOM_ID).ToList());
                
                //DB更新
                SQLCommon.Transaction(sqlConn, (_, trans) =>
                {
                    // Pairs whose RoomID matches no local room are skipped; each match is written
                    // back through room.Update.
                    foreach (var pair in authCodes.Data)
                    {
                        var room = roomList.FirstOrDefault(x => x.ROOM_ID == pair.RoomID);
                        if (room != null)
                        {
                            room.AWS_ROOM_AUTH_CODE = pair.RoomAuthCode;
                            room.Update(sqlConn);
                        }
                    }

                    // Commit is the last step, so an exception in an update leaves the commit
                    // unreached and skips setting _isGetRoomAuthCode.
                    trans.Commit();
                });

                _isGetRoomAuthCode = true;
            }
            catch (Exception e)
            {
                AppCommon.Logger.Error(e, e.Message);
                _errMessage = e.Message;
            }
            finally
            {
                // This method runs off the UI thread, so Dispose is marshalled through Invoke
                // whenever the dialog needs it.
                if (progressDialog.InvokeRequired)
                {
                    progressDialog.Invoke(new MethodInvoker(() => { progressDialog.Dispose(); }));
                }
                else
                {
                    progressDialog.Dispose();
                }

                // Awaited after disposal so the ShowDialogAsync task taken before the try has
                // finished when this method returns.
                await progressDialogTask;
            }
        }

        /// <summary>
        /// Exceptions from validation, the folder dialog, encryption or PDF output are all logged
        /// and reported as one PDF creation error.
        /// </summary>
        private void QRCodePDFOutput_Click(object sender, int index)
        {
            try
            {
                var errorMessage = "";
                if (!IsInputValid(ref errorMessage))
                {
                    SSCommon.MessageError(errorMessage);
                    return;
                }
                FolderBrowserDialog dialog = new FolderBrowserDialog
                {
                    Description = LanguageData.Get("MSG_SELECT_PDF_DIR"),
                    SelectedPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory)
                };
                var result = dialog.ShowDialog(this);
                // Only Cancel stops here; any other dialog result goes on with SelectedPath.
                if (result == DialogResult.Cancel)
                {
                    return;
                }
                var roomInfo = new List<RoomInfo>();
                for (int row = 0; row < gdBase.Rows.Count; row++)
                {
                    if (gdBase.Rows[row][(int)_EField.OUTPUT_QRCODE_SELECT].ToString().Equals("True"))
                    {
                        var model = new RoomInfo
                        {
                            TOU_CD_NO = Convert.ToString(gdBase.Rows[row][(int)_EField.OUTPUT_QRCODE_TOU_NO_CD]),
                            ROOM_CD_NO = gdBase.Rows[row][(int)_EField.OUTPUT_QRCODE_ROOM_NO_CD].ToString(),
                            MOBILE_COUNT = int.Parse(gdBase.Rows[row][(int)_EField.OUTPUT_QRCODE_MOBILE_COUNT].ToString()),
                        };
                        
                        //QRコード作成
                        for (int i = 0; i < model.MOBILE_COUNT; i++)
                        {

                            // The room auth code gets a new CreateTrailingCode(16) suffix on every
                            // pass, so each image of a room is built from its own call.
                            var sourceCode = gdBase.Rows[row][(int)_EField.OUTPUT_QRCODE_ROOM_AUTH_CODE].ToString() + AWSServerClient.CreateTrailingCode(16);
                            
                            //部屋認証コード＋トレイリングコードを暗号化
                            sourceCode = RSAUtil.RsaEncryptWithPublic(sourceCode, AWS_PUBLIC_KEY);

                            var qrcodeImage = QrCodeUtil.GetQRCodeImage(sourceCode, 199, 199, 24, 72, null);
                            model.Images.Add(qrcodeImage);
                        }
                        
                        roomInfo.Add(model);
                    }
                }
                
                // All selected rooms go to Output in one call, with the chosen folder as the
                // destination.
                MobileAppRegistrationPdf.Output(dialog.SelectedPath, roomInfo,true);

                SSCommon.MessageComplete(MessageCommon.MsgComCompFileoutput);
            }
            catch (Exception exception)
            {
                AppCommon.Logger.Error(exception);
                SSCommon.MessageError(LanguageData.Get("MSG_ERR_PDF_CREATE"));
            }
        }
        
        /// <summary>
        /// Returns true as soon as any row's check cell reads "True"; errorMsg is set only when no
        /// row is checked.
        /// </summary>
        private bool IsInputValid(ref string errorMsg)
        {
            var isSelected = false;
            for (int row = 0; row < gdBase.Rows.Count; row++)
            {
                if (gdBase.Rows[row][(int)_EField.OUTPUT_QRCODE_SELECT].ToString().Equals("True"))
                {
                    isSelected = true;
                    break;
                }
            }

            if (!isSelected)
            {
                errorMsg = LanguageData.Get("MSG_ERR_PDF_TARGET_NOT_SELECTED");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Disposes the designer container when disposing, then defers to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListOutputQRCode));
            this.gdBase = new IxgC1FlexGrid();
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).BeginInit();
            this.SuspendLayout();
            this.gdBase.AllowDragging = AllowDraggingEnum.None;
            this.gdBase.AllowEditFlagUpdate = false;
            this.gdBase.AllowFiltering = true;
            this.gdBase.AllowMerging = AllowMergingEnum.Custom;
            this.gdBase.AllowSorting = AllowSortingEnum.None;
            this.gdBase.AutoClipboard = true;
            this.gdBase.ClipboardCopyWithHide = false;
            this.gdBase.ClipboardCopyWithZeroWidth = true;
            this.gdBase.ColumnInfo = "5,0,0,0,0,90,Columns:0{Style:\"BackColor:AliceBlue;\";}\t1{Style:\"BackColor:AliceBlue;\";}\t2{Style:\"BackColor:AliceBlue;\";}\t3{Style:\"BackColor:AliceBlue;\";}\t4{Style:\"BackColor:AliceBlue;\";}\t";
            this.gdBase.Dock = DockStyle.Fill;
            this.gdBase.DrawMode = DrawModeEnum.OwnerDraw;
            this.gdBase.HelpEnabled = true;
            this.gdBase.KeyActionTab = KeyActionEnum.MoveAcrossOut;
            this.gdBase.Location = new System.Drawing.Point(0, 0);
            this.gdBase.Name = "gdBase";
            this.gdBase.NullEmptyString = ";";
            this.gdBase.Rows.Count = 5;
            this.gdBase.Rows.DefaultSize = 18;
            this.gdBase.Rows.Fixed = 5;
            this.gdBase.ScrollBars = ScrollBars.Vertical;
            this.gdBase.ScrollOptions = ScrollFlags.DelayedScroll;
            this.gdBase.Size = new System.Drawing.Size(800, 450);
            this.gdBase.StyleInfo = resources.GetString("gdBase.StyleInfo");
            this.gdBase.TabIndex = 5;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.gdBase);
            this.Name = "ListOutputQRCode";
            this.Text = "ListOutputQRCode";
            ((System.ComponentModel.ISupportInitialize)(this.gdBase)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Receives the rows of CreateRoomSelectSql through the Column names. PARENT_COUNT and
        /// MOBILE_COUNT are aliases computed by that query, not M_ROOM columns, and ROOM_ID is the
        /// key named in PrimaryKeyPropertyNames.
        /// </summary>
        [Table("M_ROOM")]
        private class SlectRoomSqlResult: INorveviaDbEntityLight
        {
            [Column("ROOM_ID"), Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
            public long ROOM_ID { get; set; }
        
            [Column("TOU_ID")]
            public long TOU_ID { get; set; }
        
            [Column("TOU_NO_CD")]
            public string TOU_NO_CD { get; set; }= "";
        
            [Column("ROOM_NO_CD")]
            public string ROOM_NO_CD { get; set; } = "";
        
            [Column("AWS_ROOM_AUTH_CODE")]
            public string AWS_ROOM_AUTH_CODE { get; set; } = "";

            [Column("ROOM_NM")]
            public string ROOM_NM { get; set; } = "";

            [Column("PARENT_COUNT")]
            public long PARENT_COUNT { get; set; }

            [Column("MOBILE_COUNT")]
            public long MOBILE_COUNT { get; set; }

            public string[] PrimaryKeyPropertyNames { get; } = { nameof(ROOM_ID), };
        }
    }
}
