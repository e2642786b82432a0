using DravoDex.Net.System.Net.Cmd;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// IXコマンドのエンコーダです
    /// </summary>
    public class IxCmdEncoder : CmdEncoder
    {
        /// <summary>共有インスタンス</summary>
        public static IxCmdEncoder Instance { get; } = new IxCmdEncoder();
    }
}
