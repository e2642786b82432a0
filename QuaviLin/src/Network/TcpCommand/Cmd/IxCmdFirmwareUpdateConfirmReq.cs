using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// FW書換確認要求コマンドデータクラス
    /// </summary>
    [Description("F/W書換確認要求")]
    public class IxCmdFirmwareUpdateConfirmReq : IxCmdReqBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 9;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_FIRMWARE_UPDATE_CONFIRM";

        /// <summary>
        /// モード
        /// </summary>
        /// <remarks>現行プロトコル仕様書ではmodeのパラメーター説明は、ANYPACKETレスポンス扱いの時だけなので汎用性が低い</remarks>
        [CmdParamEnum(1)]
        [Description("実行モード")]
        public EFirmwareUpdateMode UpdateMode { get; set; }
    }
}
