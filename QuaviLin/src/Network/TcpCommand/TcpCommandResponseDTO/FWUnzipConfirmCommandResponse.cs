namespace QuaviLin.Network.TcpCommand.TcpCommandResponseDTO
{
	/// <summary>
	/// FW展開確認処理 応答DTO
	/// </summary>
	public class FWUnzipConfirmCommandResponse
	{
        /// <summary>
        /// 展開の状態
        /// </summary>
        public enum ExpansionStatus
        {
            /// <summary>
            /// 展開中
            /// </summary>
            InExpansion,

            /// <summary>
            /// 展開完了
            /// </summary>
            ExpansionComplete,
            
            /// <summary>
            /// 展開なし
            /// </summary>
            None
        }

        /// <summary>
        /// 実行結果
        /// </summary>
        public CommonExecutionResult ExecutionResult { get; set; }

        /// <summary>
        /// 更新状態
        /// </summary>
        public ExpansionStatus UpdateStatus { get; set; }
    }
}
