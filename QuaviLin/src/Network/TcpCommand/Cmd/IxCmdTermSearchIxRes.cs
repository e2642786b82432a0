using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;
using System.Net.NetworkInformation;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// 端末検索応答コマンドデータクラス(IX 端末)
    /// </summary>
    [IxCmdMulticast()]
    public class IxCmdTermSearchIxRes : IxCmdTermSearchResBase
    {
        /// <summary>
        /// 端末番号
        /// </summary>
        [CmdParamFixedString(6)]
        [Description("端末番号")]
        public string TermNo { get; set; } = string.Empty;

        /// <summary>
        /// 設置場所
        /// </summary>
        [CmdParamFixedString(73)]
        [Description("設置場所")]
        public string Location { get; set; } = string.Empty;

        /// <summary>
        /// ファームウェアバージョン
        /// </summary>
        [CmdParamFixedString(4)]
        [Description("ファームウェア バージョン")]
        public string FirmwareVersion { get; set; } = string.Empty;
    }
}
