namespace QuaviLin.Network.TcpCommand.TcpCommandResponseDTO
{
	/// <summary>
	/// FW展開開始処理 応答DTO
	/// </summary>
	public class FWUnzipCommandResponse
	{
		/// <summary>
		/// 実行結果
		/// </summary>
		public CommonExecutionResult ExecutionResult { get; set; }
	}
}
