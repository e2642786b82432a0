namespace QuaviLin.Network.TcpCommand.TcpCommandResponseDTO
{
	/// <summary>
	/// GW削除処理 応答DTO
	/// </summary>
	public class GwDeleteCommandResponse
	{
		/// <summary>
		/// 実行結果
		/// </summary>
		public CommonExecutionResult ExecutionResult { get; set; }

		/// <summary>
		/// 削除ステータス
		/// </summary>
		public int DeleteStatus { get; set; }
	}
}
