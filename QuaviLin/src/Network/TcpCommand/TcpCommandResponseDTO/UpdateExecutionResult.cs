namespace QuaviLin.Network.TcpCommand.TcpCommandResponseDTO
{
    /// <summary>
    /// 共通の処理成功/失敗の結果（一般的な命令（パスワード認証があるものは原則）で定義されています）
    /// ※更新コマンドで使われているために、呼び出し元で差し替え出来るように用意している
    /// </summary>
    public enum UpdateExecutionResult
    {
        /// <summary>成功</summary>
        Success = 0,
        /// <summary>失敗</summary>
        Failure = 1,
        /// <summary>ID/パスワード不一致</summary>
        IdPwMismatch = 2,
    }  
}
