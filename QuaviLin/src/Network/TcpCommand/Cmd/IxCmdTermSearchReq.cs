namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// IXゲートウェイ端末検索要求コマンドデータクラス
    /// </summary>
    [IxCmdMulticast()]
    public class IxCmdTermSearchReq : IxCmdBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 1;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_TERMSEARCH";

    }
}
