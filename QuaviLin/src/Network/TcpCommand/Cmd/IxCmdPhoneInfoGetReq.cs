using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// 電話機情報取得要求コマンドデータクラス
    /// </summary>
    [Description("電話機情報取得要求")]
    public class IxCmdPhoneInfoGetReq : IxCmdReqBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 56;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_PHONE_INFO_GET";
    }
}
