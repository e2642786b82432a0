using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// SIM状態取得要求コマンドデータクラス
    /// </summary>
    [Description("SIM状態取得要求")]
    public class IxCmdTypeSimStatusReq : IxCmdReqBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 59;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_TYPE_SIM_STATUS";
    }
}
