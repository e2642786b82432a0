using System.Net;

namespace QuaviLin.Network.TcpCommand.TcpCommandResponseDTO
{
    /// <summary>
    /// Ftp取得コマンドの共通レスポンスクラス
    /// </summary>
    public interface IFtpGetCommandResponse
    {
        /// <summary>処理結果</summary>
        CommonExecutionResult ExecutionResult { get; set; }

        /// <summary>FTPログインユーザ</summary>
        string FtpUser { get; set; }

        /// <summary>FTPログインパスワード</summary>
        string FtpPassword { get; set; }

        /// <summary>FTPアドレス</summary>
        IPAddress Address { get; set; }

    }

    
}
