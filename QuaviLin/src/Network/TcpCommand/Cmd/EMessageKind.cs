namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// メッセージ区分
    /// </summary>
    public enum EMessageKind
    {
        /// <summary>通知</summary>
        Notification = 1
    }
}
