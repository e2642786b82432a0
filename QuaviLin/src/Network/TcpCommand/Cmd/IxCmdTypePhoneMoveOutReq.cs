using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// 電話機退去要求コマンドデータクラス
    /// </summary>
    [Description("電話機退去要求")]
    public class IxCmdTypePhoneMoveOutReq : IxCmdReqBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 61;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_TYPE_PHONE_MOVE_OUT";

        /// <summary>
        /// 棟番号
        /// </summary>
        [CmdParamFixedString(2)]
        [Description("棟番号")]
        public string TouNo { get; set; } = string.Empty;

        /// <summary>
        /// 部屋番号
        /// </summary>
        [CmdParamFixedString(10)]
        [Description("部屋番号")]
        public string RoomNo { get; set; } = string.Empty;
    }
}
