using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// 設定更新応答コマンドデータクラス
    /// </summary>
    [Description("設定更新応答")]
    public class IxCmdSettingUpdateRes : IxCmdResBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 266;
    }
}
