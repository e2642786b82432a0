using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;
using System.Net.NetworkInformation;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// ネットワーク設定応答コマンドデータクラス
    /// </summary>
    [IxCmdMulticast()]
    public class IxCmdNetworkSetRes : IxCmdBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 258;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => string.Empty;

        /// <summary>
        /// MACアドレス
        /// </summary>
        [CmdParamPhysicalAddress()]
        [Description("MACアドレス")]
        public PhysicalAddress MacAddress { get; set; } = PhysicalAddress.None;
    }
}
