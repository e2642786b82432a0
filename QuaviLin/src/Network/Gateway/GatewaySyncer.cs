/*
 * Asks each gateway in a list to sync with the server and waits until it reports a finished state.
 * StartSync follows the same pattern as GatewayDeleter: one status object per term in input order,
 * GwTaskStatusChanged raised with that object before and after the work, and errors logged and
 * stored in the status instead of stopping the other gateways.
 */
using DravoDex.Net.Application;
using QuaviLin.Commons;
using QuaviLin.Network.TcpCommand;
using QuaviLin.Network.TcpCommand.TcpCommandResponseDTO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace QuaviLin.Network.Gateway
{
    /// <summary>
    /// ゲートウェイにサーバーとのデータ同期を要求する
    /// </summary>
    public class GatewaySyncer
    {
        public enum SyncTaskStatus { InProgress, Success, Faiulre }

        public class GwSyncTaskStatus
        {
            public string TermNo { get; set; }
            public SyncTaskStatus Status { get; set; }
            public Exception InnerException { get; set; }
        }

        public event Action<GwSyncTaskStatus> GwTaskStatusChanged;

        private readonly AddressFamily _addressFamily;

        public GatewaySyncer(AddressFamily addressFamily)
        {
            _addressFamily = addressFamily;
        }

        /// <summary>
        /// 更新要求を送り、同期の完了まで待機要求で状態を問い合わせる
        /// </summary>
        public async Task<List<GwSyncTaskStatus>> StartSync(List<GwTerm> terms)
        {
            var list = terms.Select(x => new GwSyncTaskStatus { TermNo = x.TermNo, Status = SyncTaskStatus.InProgress }).ToList();
            await terms.Zip(list, (t, s) => (t, s)).ForEachAsync(async x =>
            {
                GwTaskStatusChanged?.Invoke(x.s);
                try
                {
                    if (x.t.RemoteHost.AddressFamily != _addressFamily) throw new InvalidOperationException("IP version mismatch");
                    var client = new TcpCommandClient(x.t.RemoteHost, 8715, x.t.Id, x.t.Password);
                    var res = await client.SendGatewaySyncCommandAsync(TcpCommandClient.GwSyncMode.UpdateRequest);
                    // The same client sends an UpdateRequest once, then sends a Waiting request
                    // after each one-second pause for as long as the reply succeeds and reports
                    // Updating. Example: replies of Updating, Updating, Completed mean three
                    // commands and two pauses.
                    while (res.ExecutionResult == CommonExecutionResult.Success && res.SyncStatus == GwSyncStatus.Updating)
                    {
                        await Task.Delay(1000);
                        res = await client.SendGatewaySyncCommandAsync(TcpCommandClient.GwSyncMode.Waiting);
                    }
                    // Success needs both a successful reply and a Completed sync status. A failed
                    // reply, or any other sync status that ended the loop, gives Faiulre.
                    x.s.Status = res.ExecutionResult == CommonExecutionResult.Success && res.SyncStatus == GwSyncStatus.Completed
                        ? SyncTaskStatus.Success : SyncTaskStatus.Faiulre;
                }
                catch (Exception ex)
                {
                    AppCommon.Logger.Error(ex);
                    x.s.InnerException = ex;
                    x.s.Status = SyncTaskStatus.Faiulre;
                }
                GwTaskStatusChanged?.Invoke(x.s);
            }, 8);
            return list;
        }
    }
}
