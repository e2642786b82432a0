namespace QuaviLin.Network.TcpCommand.TcpCommandResponseDTO
{
	/// <summary>
	/// マルチキャストFW送信開始処理 応答DTO
	/// </summary>
	public class MCastFWSendCommandResponse
	{
		/// <summary>
		/// 実行結果
		/// </summary>
		public CommonExecutionResult ExecutionResult { get; set; }
	}
}
