namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// メッセージ伝達結果
    /// </summary>
    public enum EMessageSendResult
    {
        /// <summary>成功</summary>
        Success = 0,

        /// <summary>件名長さオーバー</summary>
        SubjectLengthOver = 1,

        /// <summary>メッセージ長さオーバー</summary>
        MessageLengthOver = 2,

        /// <summary>ファイル異常</summary>
        InvalidFile = 3,

        /// <summary>暗号化エラー（子機のみ。親機には存在しない）</summary>
        EncryptionError = 4,

        /// <summary>失敗</summary>
        Failed = 9,
    }
}
