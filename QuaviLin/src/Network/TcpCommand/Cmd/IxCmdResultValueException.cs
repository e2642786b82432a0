/*
 * Exception for a response whose result value is not the expected one; it keeps the response so
 * callers can inspect it.
 */
using System;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// 応答コマンドの結果値が想定外の時の例外
    /// </summary>
    public class IxCmdResultValueException : Exception
    {
        /// <summary>応答コマンド(受信できなかった時はnull)</summary>
        public IxCmdResBase ResCmd { get; }

        /// <summary>
        /// The result is appended to the message, so "Send failed" becomes "Send failed:
        /// Result[value]", and with no response it ends in Result[(null)].
        /// </summary>
        public IxCmdResultValueException(string message, IxCmdResBase resCmd)
            : base(message + ": Result[" + (resCmd?.Result.ToString() ?? "(null)") + "]")
        {
            ResCmd = resCmd;
        }
    }
}
