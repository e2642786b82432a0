namespace QuaviLin.Network.TcpCommand.TcpCommandResponseDTO
{
	/// <summary>
	/// マルチキャストFW送信中止送信処理 応答DTO
	/// </summary>
	public class MCastFWSendCancelCommandResponse
	{
		/// <summary>
		/// 実行結果
		/// </summary>
		public CommonExecutionResult ExecutionResult { get; set; }
	}
}
