using System;

namespace QuaviLin.Network.TcpCommand
{
	/// <summary>
	/// TCPコマンド送受信時の例外
	/// </summary>
	[Serializable]
	public class TcpCommandException : Exception
	{
		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="code">例外メッセージコード</param>
		/// <param name="inner">元となった例外</param>
		public TcpCommandException( TcpCommandExceptionCode code, Exception inner )
			: base( GetMessage(code), inner ) 
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="code">例外メッセージコード</param>
		public TcpCommandException( TcpCommandExceptionCode code ) 
			: base( GetMessage(code) ) 
		{
		}

		#endregion

		#region 静的メソッド

		/// <summary>
		/// 例外メッセージ取得
		/// </summary>
		/// <param name="code">例外メッセージコード</param>
		/// <returns>例外メッセージ</returns>
		public static String GetMessage( TcpCommandExceptionCode code )
		{
			// Unknown or newly added codes fall through to the default text, so a code added to
			// the enum without a case here still gets a message rather than an exception.
			switch( code )
			{
				// CommandFailure is used when the terminal reports the command failed.
				case TcpCommandExceptionCode.CommandFailure:
					// コマンド失敗
					return "Command failure.";

				// ResponseTypeMismatch is used when the received response is not of the expected
				// type.
				case TcpCommandExceptionCode.ResponseTypeMismatch:
					// レスポンスの型が不正
					return "Response type mismatch.";

				default:
					// 未定義
					return "Undefined exception";
			}
		}

		#endregion
	}
}
