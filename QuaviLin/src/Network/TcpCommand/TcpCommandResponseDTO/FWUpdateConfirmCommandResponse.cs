/*
 * Response DTO for the firmware rewrite confirmation step. It pairs the shared execution result
 * with a coarse progress state.
 */
namespace QuaviLin.Network.TcpCommand.TcpCommandResponseDTO
{
	/// <summary>
	/// FW書換実行確認処理 応答DTO
	/// </summary>
	public class FWUpdateConfirmCommandResponse
	{
        /// <summary>
        /// Completed is the first member and so the default value, meaning a new instance reports
        /// Completed until Progress is set.
        /// </summary>
        public enum FWUpdateProgress
        {
            Completed,
            Failure,
            Executing,
            None
        }

        /// <summary>
        /// 実行結果
        /// </summary>
        public CommonExecutionResult ExecutionResult { get; set; }

        /// <summary>
        /// 進捗率
        /// </summary>
        public FWUpdateProgress Progress { get; set; }
    }
}
