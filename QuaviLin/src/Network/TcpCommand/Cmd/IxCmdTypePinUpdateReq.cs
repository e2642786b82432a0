using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// PINコード更新要求コマンドデータクラス
    /// </summary>
    [Description("PINコード更新要求")]
    public class IxCmdTypePinUpdateReq : IxCmdReqBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 60;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_TYPE_PIN_UPDATE";

        /// <summary>
        /// 操作区分
        /// </summary>
        [CmdParamEnum(1)]
        [Description("操作区分")]
        public EOperationClassification OperationClassification { get; set; }

        /// <summary>
        /// 現在のPIN/PUKコード
        /// </summary>
        [CmdParamFixedString(16)]
        [Description("現在のPIN/PUKコード")]
        public string CurrentPinPukCode { get; set; } = string.Empty;

        /// <summary>
        /// 新しいPINコード
        /// </summary>
        [CmdParamFixedString(16)]
        [Description("新しいPINコード")]
        public string NewPinCode { get; set; } = string.Empty;
    }
}
