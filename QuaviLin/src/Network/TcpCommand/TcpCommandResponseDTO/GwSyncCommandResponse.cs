namespace QuaviLin.Network.TcpCommand.TcpCommandResponseDTO
{
	/// <summary>
	/// GW端末データ同期処理 応答DTO
	/// </summary>
	public class GwSyncCommandResponse
	{
		/// <summary>
		/// 実行結果
		/// </summary>
		public CommonExecutionResult ExecutionResult { get; set; }

		/// <summary>
		/// 同期ステータス
		/// </summary>
		public GwSyncStatus SyncStatus { get; set; }
	}
}
