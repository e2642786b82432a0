namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// メッセージ操作
    /// </summary>
    public enum EMessageOperation
    {
        /// <summary>削除</summary>
        Delete = 1
    }
}
