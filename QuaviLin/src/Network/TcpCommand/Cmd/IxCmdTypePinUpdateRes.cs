using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// PINコード更新応答コマンドデータクラス
    /// </summary>
    [Description("PINコード更新応答")]
    public class IxCmdTypePinUpdateRes : IxCmdResBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 316;

        /// <summary>
        /// 認証結果
        /// </summary>
        [CmdParamEnum(1)]
        [Description("認証結果")]
        public ETypeCertificationResult CertificationResult { get; set; }

        /// <summary>
        /// SIMカード状態
        /// </summary>
        [CmdParamEnum(1)]
        [Description("SIMカード状態")]
        public ETypeSimCardStatus Status { get; set; }
    }
}
