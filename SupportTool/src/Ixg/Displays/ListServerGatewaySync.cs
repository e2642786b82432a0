/*
 * Lists the gateway records from the database in a grid and lets the operator run a sync or a
 * delete operation against the selected gateways. The constructor reads gateway rows and their
 * terminal rows into _gateways, then fills gdBase from that list. Only gateways whose terminal
 * data has an association key get a "True" select cell. Each button handler checks that some row
 * reads "True", builds GwTerm entries with a remote address and account taken from terminal data,
 * and awaits the syncer or deleter while its status events rewrite the status column, matched by
 * term number. The address family comes from the system transmission setting in all three places
 * it is chosen.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Timers;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;


using SystemException = System.Exception;
using SupportTool.Commons;
using SupportTool.ConfigFiles;
using SupportTool.Ixg.Controls;
using DravoDex.Net.Application;
using DravoDex.Net.System.Data.Common;
using QuaviLin;
using QuaviLin.Entities.Setting;
using QuaviLin.Network.Gateway;

namespace SupportTool.Ixg.Displays
{
    /// <summary>
    /// ゲートウェイとモバイル連携サーバーとの同期
    /// </summary>
    public partial class ListServerGatewaySync : IxgListBase
    {
        /// <summary>
        /// Column layout of gdBase. Each member's integer value is its column index, and _GridSetup
        /// passes the names in declaration order as the column list, so reordering members moves
        /// headers and cell writes together.
        /// </summary>
        private enum _EField
        {
            SERVER_GATEWAY_SYNC_SELECT,
            SERVER_GATEWAY_SYNC_GWA_NO,
            SERVER_GATEWAY_SYNC_DEVICE_TYPE,
            SERVER_GATEWAY_SYNC_STATUS,
            SERVER_GATEWAY_SYNC_TERM_NO,
        };

        /// <summary>
        /// Data for one gateway row, built in CreateGatewayInfo and found again by TermNo in
        /// GetSelectedTerms. RemoteHost is assigned only when IsAssosiated is true; otherwise it
        /// keeps its default of null.
        /// </summary>
        private class GwInfo
        {
            /// <summary>
            /// 業務端末が連携端末の場合true
            /// </summary>
            public bool IsAssosiated { get; set; }
            public string TermNo { get; set; }
            public IPAddress RemoteHost { get; set; }
            public int GWA_NO { get; set; }
        }

        /// <summary>
        /// Login pair passed into each GwTerm; filled by GetIDAndPassword from terminal settings.
        /// </summary>
        private struct AccountInfo
        {
            public string Id;
            public string Password;
        } 

        /// <summary>
        /// Built once in the constructor. Both the grid rows and the list of terms sent to the
        /// syncer or deleter are derived from it.
        /// </summary>
        private List<GwInfo> _gateways;

        public ListServerGatewaySync(SQLiteConnection sqlConn)
        {
            try
            {
                InitializeComponent();
                ControlExtensions.FontInit(this);
                this.InitializeControlsLabel();
                this.Text = SSConstLanguage.LanguageData.Get("SERVER_GATEWAY_SYNC_TITLE")
                        + "] - [" + SSConstLanguage.LanguageData.SysLblSysName
                        + MainDataList.SystemData.SystemName;

                // Must run before _GridSetup, because _GridDataSetup iterates _gateways. If it
                // throws, the catch logs and shows the message, and the grid setup and Click
                // handler lines after it are skipped.
                CreateGatewayInfo(sqlConn);

                // Paired with EndUpdate in the finally block, so grid redrawing resumes even when
                // loading fails.
                gdBase.BeginUpdate();
                this._GridSetup();
                this._GridSetupComplete(gdBase, null, null, null);
                this.btnSERVER_GATEWAY_SYNC_BTN_SYNC.Click += this.btnSync_Click;
                this.btnSERVER_GATEWAY_SYNC_BTN_DELETE.Click += this.btnDelete_Click;
                this.FormClosing += this.Form_Closing;
            }
            catch (SystemException exp)
            {
                AppCommon.Logger.Error(exp, exp.Message);
                SSCommon.MessageError(exp.Message);
            }
            finally
            {
                gdBase.EndUpdate();
            }
        }

        private void _GridSetup()
        {
            // Enum.GetNames returns the names in declaration order, which matches the (int) casts
            // used as column indexes. The select column is left out of lstAlignLeft.
            var col = Enum.GetNames(typeof(_EField));
            var lstAlignLeft = new string[]
            {
                "SERVER_GATEWAY_SYNC_GWA_NO",
                "SERVER_GATEWAY_SYNC_DEVICE_TYPE",
                "SERVER_GATEWAY_SYNC_STATUS",
                "SERVER_GATEWAY_SYNC_TERM_NO"
            };

            gdBase.RowsColsSetup(col, 0, lstAlignLeft);
            this._GridDataSetup();
        }

        private void _GridDataSetup()
        {
            var grd = this.gdBase;
            // Cuts the grid back to its fixed and frozen rows before adding one row per gateway,
            // so a repeated call does not duplicate rows.
            grd.Rows.Count = grd.Rows.Fixed + grd.Rows.Frozen;

            foreach (var gw in this._gateways)
            {
                var newRow = grd.Rows.Add();
                newRow[(int)_EField.SERVER_GATEWAY_SYNC_GWA_NO] = gw.GWA_NO;
                // Every row shows the same device type name, looked up through one fixed key.
                newRow[(int)_EField.SERVER_GATEWAY_SYNC_DEVICE_TYPE] = MainDataList.DeviceTypes[SSCommon.GetKeyNo("IXGW-GW")].TypeName;
                // Starts empty; SyncTaskStatusChanged or DeleteTaskStatusChanged writes progress
                // here during an operation.
                newRow[(int)_EField.SERVER_GATEWAY_SYNC_STATUS] = "";
                newRow[(int)_EField.SERVER_GATEWAY_SYNC_TERM_NO] = gw.TermNo;

                // The select cell holds the strings "True" or "False", and IsInputValid and
                // GetSelectedTerms compare it as text. Rows for gateways without an association
                // get the uneditable background color.
                if (gw.IsAssosiated)
                {
                    newRow[(int)_EField.SERVER_GATEWAY_SYNC_SELECT] = "True";
                }
                else
                {
                    newRow[(int)_EField.SERVER_GATEWAY_SYNC_SELECT] = "False";
                    grd.GetCellRange(newRow.Index, (int)_EField.SERVER_GATEWAY_SYNC_SELECT).StyleNew.BackColor = SSConst.m_ColorUnEditable;
                }
            }
        }

        /// <summary>
        /// Because this is an async void handler, failures are caught here rather than by a caller.
        /// Order of work: validate the selection, pick the address family, build the term list,
        /// show the loading form, await the sync, close the form, then report.
        /// </summary>
        private async void btnSync_Click(object sender, EventArgs e)
        {
            try
            {
                var errorMsg = "";
                if (!IsInputValid(ref errorMsg))
                {
                    SSCommon.MessageError(errorMsg);
                    return;
                }
                AddressFamily addressFamily;
                // Any transmission value other than "IPv6" falls through to IPv4.
                if (MainDataList.SystemData.Transmission == "IPv6")
                {
                    addressFamily = AddressFamily.InterNetworkV6;
                }
                else
                {
                    addressFamily = AddressFamily.InterNetwork;
                }

                var gwSyncer = new GatewaySyncer(addressFamily);
                var syncTermList = GetSelectedTerms();
                // Subscribed before StartSync so that status changes during the run update the
                // grid rows.
                gwSyncer.GwTaskStatusChanged += SyncTaskStatusChanged;

                ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);
                var result = await gwSyncer.StartSync(syncTermList);
                await CloseLoadingForm();

                // Success is only when every selected term reports Success. For example, with 3
                // selected terms and 2 Success results the error message is shown, though each row
                // still shows its own status.
                var successCount = result.Where(x => x.Status == GatewaySyncer.SyncTaskStatus.Success).Count();
                if (successCount != syncTermList.Count)
                {
                    SSCommon.MessageError(SSConstLanguage.LanguageData.Get("MSG_ERR_SERVER_GATEWAY_SYNC_FAIL"));
                    return;
                }
                else
                {
                    SSCommon.MessageComplete(SSConstLanguage.LanguageData.Get("MSG_COMP_SERVER_GATEWAY_SYNC_SUCCESS"));
                }
            }
            catch (SystemException exp)
            {
                // The loading form is closed on this path too, so it does not stay on screen after
                // an exception.
                await CloseLoadingForm();
                AppCommon.Logger.Error(exp, exp.Message);
                SSCommon.MessageError(exp.Message);
            }
        }

        /// <summary>
        /// Same flow as btnSync_Click, but using GatewayDeleter, StartDelete and the delete
        /// messages.
        /// </summary>
        private async void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                var errorMsg = "";
                if (!IsInputValid(ref errorMsg))
                {
                    SSCommon.MessageError(errorMsg);
                    return;
                }

                AddressFamily addressFamily;
                if (MainDataList.SystemData.Transmission == "IPv6")
                {
                    addressFamily = AddressFamily.InterNetworkV6;
                }
                else
                {
                    addressFamily = AddressFamily.InterNetwork;
                }

                var gwSyncer = new GatewayDeleter(addressFamily);
                var gwTerms = GetSelectedTerms();
                gwSyncer.GwTaskStatusChanged += DeleteTaskStatusChanged;

                ShowLoadingForm(MessageCommon.MsgTrans, MessageCommon.MsgTrans);
                var result = await gwSyncer.StartDelete(gwTerms);
                await CloseLoadingForm();

                var successCount = result.Where(x => x.Status == GatewayDeleter.DeleteTaskStatus.Success).Count();
                if (successCount != gwTerms.Count)
                {
                    SSCommon.MessageError(SSConstLanguage.LanguageData.Get("MSG_ERR_SERVER_GATEWAY_DELETE_FAIL"));
                    return;
                }
                else
                {
                    SSCommon.MessageComplete(SSConstLanguage.LanguageData.Get("MSG_COMP_SERVER_GATEWAY_DELETE_SUCCESS"));
                }
            }
            catch (SystemException exp)
            {
                await CloseLoadingForm();
                AppCommon.Logger.Error(exp, exp.Message);
                SSCommon.MessageError(exp.Message);
            }
        }

        #region イベント処理
        /// <summary>
        /// Clears the shared edit flag on close; this form keeps nothing to save.
        /// </summary>
        private void Form_Closing(object sender, EventArgs e)
        {
            SSCommon.g_EditFlag = false;
        }

        /// <summary>
        /// Called for each status change the syncer reports. Status changes for term numbers that
        /// have no grid row are ignored. Only the Faiulre case logs the inner exception. Any other
        /// status is shown as a failure without being logged.
        /// </summary>
        private void SyncTaskStatusChanged(GatewaySyncer.GwSyncTaskStatus termInfo)
        {
            var row = FindRowByTermNo(termInfo.TermNo);
            if (row == null)
            {
                return;
            }

            switch (termInfo.Status)
            {
                case GatewaySyncer.SyncTaskStatus.Success:
                    gdBase.GetCellRange(row.Index, (int)_EField.SERVER_GATEWAY_SYNC_STATUS).StyleNew.ForeColor = StatusCommon.ColorFin;
                    row[(int)_EField.SERVER_GATEWAY_SYNC_STATUS] = SSConstLanguage.LanguageData.StGridFin;
                    break;
                case GatewaySyncer.SyncTaskStatus.InProgress:
                    gdBase.GetCellRange(row.Index, (int)_EField.SERVER_GATEWAY_SYNC_STATUS).StyleNew.ForeColor = StatusCommon.ColorDefault;
                    row[(int)_EField.SERVER_GATEWAY_SYNC_STATUS] = SSConstLanguage.LanguageData.StGridExec;
                    break;
                case GatewaySyncer.SyncTaskStatus.Faiulre:
                    gdBase.GetCellRange(row.Index, (int)_EField.SERVER_GATEWAY_SYNC_STATUS).StyleNew.ForeColor = StatusCommon.ColorFailure;
                    AppCommon.Logger.Error(termInfo.InnerException);
                    row[(int)_EField.SERVER_GATEWAY_SYNC_STATUS] = SSConstLanguage.LanguageData.StGridFailure;
                    break;
                default:
                    gdBase.GetCellRange(row.Index, (int)_EField.SERVER_GATEWAY_SYNC_STATUS).StyleNew.ForeColor = StatusCommon.ColorFailure;
                    row[(int)_EField.SERVER_GATEWAY_SYNC_STATUS] = SSConstLanguage.LanguageData.StGridFailure;
                    break;
            }
        }

        /// <summary>
        /// Mirror of SyncTaskStatusChanged for GatewayDeleter statuses, writing into the same
        /// status column.
        /// </summary>
        private void DeleteTaskStatusChanged(GatewayDeleter.GwDeleteTaskStatus termInfo)
        {
            var row = FindRowByTermNo(termInfo.TermNo);
            if (row == null)
            {
                return;
            }

            switch (termInfo.Status)
            {
                case GatewayDeleter.DeleteTaskStatus.Success:
                    gdBase.GetCellRange(row.Index, (int)_EField.SERVER_GATEWAY_SYNC_STATUS).StyleNew.ForeColor = StatusCommon.ColorFin;
                    row[(int)_EField.SERVER_GATEWAY_SYNC_STATUS] = SSConstLanguage.LanguageData.StGridFin;
                    break;
                case GatewayDeleter.DeleteTaskStatus.InProgress:
                    gdBase.GetCellRange(row.Index, (int)_EField.SERVER_GATEWAY_SYNC_STATUS).StyleNew.ForeColor = StatusCommon.ColorDefault;
                    row[(int)_EField.SERVER_GATEWAY_SYNC_STATUS] = SSConstLanguage.LanguageData.StGridExec;
                    break;
                case GatewayDeleter.DeleteTaskStatus.Faiulre:
                    gdBase.GetCellRange(row.Index, (int)_EField.SERVER_GATEWAY_SYNC_STATUS).StyleNew.ForeColor = StatusCommon.ColorFailure;
                    AppCommon.Logger.Error(termInfo.InnerException);
                    row[(int)_EField.SERVER_GATEWAY_SYNC_STATUS] = SSConstLanguage.LanguageData.StGridFailure;
                    break;
                default:
                    gdBase.GetCellRange(row.Index, (int)_EField.SERVER_GATEWAY_SYNC_STATUS).StyleNew.ForeColor = StatusCommon.ColorFailure;
                    row[(int)_EField.SERVER_GATEWAY_SYNC_STATUS] = SSConstLanguage.LanguageData.StGridFailure;
                    break;
            }
        }
        #endregion

        #region データ入力時の更新処理

        /// <summary>
        /// Returns false in every case and never sets errMsg. The catch path only logs and
        /// rethrows.
        /// </summary>
        public override bool DoSave(SQLiteConnection sqlConn, ref string errMsg)
        {
            bool ret = false;

            try
            {
                ret = false;
            }
            catch (SystemException ex)
            {
                AppCommon.Logger.Error(ex, ex.Message);
                throw;
            }
            return ret;
        }
        #endregion

        #region 補助関数
        /// <summary>
        /// For each row whose select cell reads "True", finds the GwInfo with the same term number.
        /// It then pairs that gateway's RemoteHost with the account from GetIDAndPassword. The
        /// result's Count is what the handlers compare success counts against.
        /// </summary>
        private List<GwTerm> GetSelectedTerms()
        {
            var retVal = new List<GwTerm>();
            for (int index = 1; index < gdBase.Rows.Count; index++)
            {
                var row = gdBase.Rows[index];
                if ((row[(int)_EField.SERVER_GATEWAY_SYNC_SELECT]).ToString() != "True")
                {
                    continue;
                }

                var gateway = _gateways.Where(x => x.TermNo == (row[(int)_EField.SERVER_GATEWAY_SYNC_TERM_NO]).ToString()).FirstOrDefault();
                var account = GetIDAndPassword(gateway.TermNo);
                retVal.Add(new GwTerm(gateway.TermNo, gateway.RemoteHost, account.Id, account.Password));
            }

            return retVal;
        }

        /// <summary>
        /// Stops at the first row whose select cell reads "True". If none does, it sets errorMsg to
        /// the not-selected message and returns false.
        /// </summary>
        private bool IsInputValid(ref string errorMsg)
        {
            var isSelected = false;
            for (int index = 0; index < gdBase.Rows.Count; index++)
            {
                if ((gdBase.Rows[index][(int)_EField.SERVER_GATEWAY_SYNC_SELECT]).ToString() == "True")
                {
                    isSelected = true;
                    break;
                }
            }

            if (!isSelected)
            {
                errorMsg = SSConstLanguage.LanguageData.Get("MSG_ERR_SERVER_GATEWAY_SYNC_ERR_NOT_SELECTED");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Linear scan that returns the first row whose term number text equals termNo, or null
        /// when no row matches.
        /// </summary>
        private Row FindRowByTermNo(string termNo)
        {
            for (int index = 1; index < gdBase.Rows.Count; index++)
            {
                if ((gdBase.Rows[index][(int)_EField.SERVER_GATEWAY_SYNC_TERM_NO]).ToString().Equals(termNo))
                {
                    return gdBase.Rows[index];
                }
            }
            return null;
        }

        /// <summary>
        /// For each M_GWA record, fetches the M_TERM whose TERM_ID equals GWA_ID and reads that
        /// terminal's settings, keyed by TERM_NO_CD. A non-empty BI_ASSOCIATION_KEY marks the
        /// gateway as associated. IPAddress.Parse throws FormatException on malformed address text,
        /// which ends the loop and reaches the constructor's catch.
        /// </summary>
        private void CreateGatewayInfo(SQLiteConnection sqlConn)
        {
            this._gateways = new List<GwInfo>();

            var mGwList = NorveviaDbEntityLight.SelectFetchToNewInstances<M_GWA>(sqlConn).ToList();
            AddressFamily addressFamily;
            if (MainDataList.SystemData.Transmission == "IPv6")
            {
                addressFamily = AddressFamily.InterNetworkV6;
            }
            else
            {
                addressFamily = AddressFamily.InterNetwork;
            }

            foreach (var gw in mGwList)
            {
                var gwInfo = new GwInfo();

                var termInfo = NorveviaDbEntityLight
                    .SelectFetchToNewInstances<M_TERM>(sqlConn, $"TERM_ID =  {gw.GWA_ID}")
                    .FirstOrDefault();
                gwInfo.TermNo = termInfo.TERM_NO_CD;
                gwInfo.GWA_NO = gw.GWA_NO;

                var gwTermData = MainDataList.TerminalBaseList[termInfo.TERM_NO_CD].TerminalData;
                if (string.IsNullOrEmpty(gwTermData["BI_ASSOCIATION_KEY"]))
                {
                    gwInfo.IsAssosiated = false;
                }
                else
                {
                    gwInfo.IsAssosiated = true;
                    // Reads the IPv4 or the IPv6 source address setting to match the address
                    // family chosen above, so the syncer and this address use the same family.
                    if (addressFamily == AddressFamily.InterNetwork)
                    {
                        gwInfo.RemoteHost = IPAddress.Parse(gwTermData["NE_IPV4_SRC_ADDR"]);
                    }
                    else
                    {
                        gwInfo.RemoteHost = IPAddress.Parse(gwTermData["NE_IPV6_SRC_ADDR"]);
                    }
                }

                this._gateways.Add(gwInfo);
            }
        }

        /// <summary>
        /// The two memo fields override the admin values independently. For example, with memo A
        /// set and memo B empty, Id comes from memo A and Password from BI_ADMIN_PASS.
        /// </summary>
        private AccountInfo GetIDAndPassword(string termNo)
        {
            AccountInfo retVal = new AccountInfo();
            var termData = MainDataList.TerminalBaseList[termNo];
            if (string.IsNullOrEmpty(termData.TerminalData["BI_COMMUNICATION_MEMO_A"]))
            {
                retVal.Id = termData.TerminalData["BI_ADMIN_ID"];
            }
            else
            {
                retVal.Id = termData.TerminalData["BI_COMMUNICATION_MEMO_A"];
            }

            if (string.IsNullOrEmpty(termData.TerminalData["BI_COMMUNICATION_MEMO_B"]))
            {
                retVal.Password = termData.TerminalData["BI_ADMIN_PASS"]; ;
            }
            else
            {
                retVal.Password = termData.TerminalData["BI_COMMUNICATION_MEMO_B"];
            }

            return retVal;
        }
        #endregion
    }
}
