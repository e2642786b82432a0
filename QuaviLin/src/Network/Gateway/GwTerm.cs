/*
 * Holds one gateway's number, address and credentials, fixed at construction. GatewaySyncer and
 * GatewayDeleter read RemoteHost, Id and Password from it to reach the gateway.
 */
using System.Net;

namespace QuaviLin.Network.Gateway
{
    /// <summary>
    /// 同期・削除の対象ゲートウェイ
    /// </summary>
    public class GwTerm
    {
        public GwTerm(string termNo, IPAddress remoteHost, string id, string password)
        {
            TermNo = termNo;
            RemoteHost = remoteHost;
            Id = id;
            Password = password;
        }

        public string TermNo { get; }
        public IPAddress RemoteHost { get; }
        public string Id { get; }
        public string Password { get; }
    }
}
