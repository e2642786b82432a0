namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// ファームアップ要求 モード指定
    /// </summary>
    public enum EFirmwareUpdateMode
    {
        /// <summary>実行</summary>
        Execute = 0,

        /// <summary>キャンセル</summary>
        Cancel = 1,
    }
}
