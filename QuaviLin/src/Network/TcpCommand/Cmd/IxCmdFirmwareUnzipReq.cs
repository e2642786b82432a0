using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// FW展開開始要求コマンドデータクラス
    /// </summary>
    [Description("F/W展開開始要求")]
    public class IxCmdFirmwareUnzipReq : IxCmdReqBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 6;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_FIRMWARE_UNZIP";

        /// <summary>
        /// 実行モード
        /// </summary>
        [CmdParamEnum(1)]
        [Description("実行モード")]
        public EFirmwareUpdateMode UpdateMode { get; set; }

        /// <summary>
        /// F/W更新用フアイル名
        /// </summary>
        [CmdParamFixedString(64)]
        [Description("F/W更新用フアイル名")]
        public string FileName { get; set; } = string.Empty;
    }
}
