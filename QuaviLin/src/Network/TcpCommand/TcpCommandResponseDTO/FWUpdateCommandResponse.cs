namespace QuaviLin.Network.TcpCommand.TcpCommandResponseDTO
{
	/// <summary>
	/// FW書換実行処理 応答DTO
	/// </summary>
	public class FWUpdateCommandResponse
	{
		/// <summary>
		/// 実行結果
		/// </summary>
		public CommonExecutionResult ExecutionResult { get; set; }
	}
}
