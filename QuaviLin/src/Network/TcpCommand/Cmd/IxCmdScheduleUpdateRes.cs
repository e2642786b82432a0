using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// スケジュールデータ更新応答コマンドデータクラス
    /// </summary>
    [Description("スケジュールデータ更新応答")]
    public class IxCmdScheduleUpdateRes : IxCmdResBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 282;
    }
}
