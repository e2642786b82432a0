using System.Collections.Concurrent;
using System.Net.Sockets;

using DravoDex;                                              // TaskInfoList

namespace QuaviLin
{
    namespace Network
    {
        namespace FWUpdate
        {
            /// <summary>
            /// 端末通信例外コード
            /// </summary>
            /// <remarks>QuaviLin.Network.TcpCommand内のTermCommandExceptionCode等と競合するため下位のnamespaceで囲む</remarks>
            public enum TcpCommandExceptionCode
            {
                /// <summary>マルチキャスト送信エラー</summary>
                MCastTransmissionError,
            }
        }
    }
}
