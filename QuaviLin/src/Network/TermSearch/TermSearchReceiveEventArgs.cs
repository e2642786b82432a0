/*
 * Immutable payload of OnReceive: the reply's source endpoint as reported by the receive and the
 * decoded response command.
 */
using System;
using System.Net;
using QuaviLin.Network.TcpCommand.Cmd;

namespace QuaviLin.Network.TermSearch
{
    public class TermSearchReceiveEventArgs : EventArgs
    {
        public IPEndPoint SourceEndPoint { get; }
        public IxCmdTermSearchResBase ReceiveCmd { get; }

        public TermSearchReceiveEventArgs(IPEndPoint sourceEndPoint, IxCmdTermSearchResBase receiveCmd)
        {
            ReceiveCmd = receiveCmd;
            SourceEndPoint = sourceEndPoint;
        }
    }
}
