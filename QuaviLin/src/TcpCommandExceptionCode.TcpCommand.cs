/*
 * Failure codes for terminal TCP commands, kept in this namespace apart from the same-named
 * FWUpdate enum.
 */
using DravoDex;

namespace QuaviLin
{
    namespace Network
    {
        namespace TcpCommand
        {
            /// <summary>
            /// 端末通信例外コード
            /// </summary>
            /// <remarks>TermCommandExceptionと競合するとまずいので、namespaceを分割してしまうテクニックを使って衝突回避している</remarks>
            public enum TcpCommandExceptionCode
            {
                ResponseTypeMismatch = 1,   // 応答内容の不一致
                /// <summary>
                /// The explicit 0 makes CommandFailure the default value of an unset
                /// TcpCommandExceptionCode.
                /// </summary>
                CommandFailure = 0,         // コマンド失敗
            }
        }
    }
}
