/*
 * Sends a delete command to each gateway in a list and reports progress per gateway. StartDelete
 * makes one status object per term, pairs each term with its status and passes the pairs to
 * ForEachAsync. GwTaskStatusChanged is raised with the same object before and after the command. A
 * failure is logged and recorded in that gateway's status instead of stopping the others, and the
 * returned list keeps input order.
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
    /// ゲートウェイの設定データ削除を要求する
    /// </summary>
    public class GatewayDeleter
    {
        public enum DeleteTaskStatus { InProgress, Success, Faiulre }

        public class GwDeleteTaskStatus
        {
            public string TermNo { get; set; }
            public DeleteTaskStatus Status { get; set; }
            public Exception InnerException { get; set; }
        }

        public event Action<GwDeleteTaskStatus> GwTaskStatusChanged;

        private readonly AddressFamily _addressFamily;

        public GatewayDeleter(AddressFamily addressFamily)
        {
            _addressFamily = addressFamily;
        }

        public async Task<List<GwDeleteTaskStatus>> StartDelete(List<GwTerm> terms)
        {
            // Built eagerly with ToList so that the work below changes these same objects before
            // they are returned; an empty input gives an empty list.
            var list = terms.Select(x => new GwDeleteTaskStatus { TermNo = x.TermNo, Status = DeleteTaskStatus.InProgress }).ToList();
            await terms.Zip(list, (t, s) => (t, s)).ForEachAsync(async x =>
            {
                GwTaskStatusChanged?.Invoke(x.s);
                try
                {
                    // Throwing here sends a mismatch into the catch, so the gateway is marked
                    // failed and no command is sent.
                    if (x.t.RemoteHost.AddressFamily != _addressFamily) throw new InvalidOperationException("IP version mismatch");
                    var res = await new TcpCommandClient(x.t.RemoteHost, 8715, x.t.Id, x.t.Password).SendGwDeleteCommandAsync();
                    x.s.Status = res.ExecutionResult == CommonExecutionResult.Success ? DeleteTaskStatus.Success : DeleteTaskStatus.Faiulre;
                }
                catch (Exception ex)
                {
                    AppCommon.Logger.Error(ex);
                    x.s.InnerException = ex;
                    x.s.Status = DeleteTaskStatus.Faiulre;
                }
                GwTaskStatusChanged?.Invoke(x.s);
            }, 8);
            return list;
        }
    }
}
