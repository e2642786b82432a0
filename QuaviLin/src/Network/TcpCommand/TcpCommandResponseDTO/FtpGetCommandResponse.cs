using System.Net;

namespace QuaviLin.Network.TcpCommand.TcpCommandResponseDTO
{
	/// <summary>
	/// FTPユーザー名取得応答
	/// </summary>
	public class FtpGetCommandResponse : IFtpGetCommandResponse
    {
		/// <summary>
		/// 実行結果
		/// </summary>
		public CommonExecutionResult ExecutionResult { get; set; }

		/// <summary>
		/// FTPユーザー名
		/// </summary>
        public string FtpUser { get; set; }

		/// <summary>
		/// FTPパスワード
		/// </summary>
        public string FtpPassword { get; set; }

        /// <summary>
        /// IPアドレス
        /// </summary>
        public IPAddress Address { get; set; }
    }
}
