namespace QuaviLin.Network.TcpCommand.TcpCommandResponseDTO
{
	/// <summary>
	/// 画像ファイルアップロード通知処理 応答DTO
	/// </summary>
	public class PngUploadCommandResponse
	{
		/// <summary>
		/// 実行結果
		/// </summary>
		public CommonExecutionResult ExecutionResult { get; set; }
	}
}
