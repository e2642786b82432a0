/*
 * Response DTO for the multicast firmware send confirmation. It holds the execution result, an
 * outcome class, a loss count and the list of lost send numbers.
 */
using System.Collections.Generic;

namespace QuaviLin.Network.TcpCommand.TcpCommandResponseDTO
{
	/// <summary>
	/// マルチキャストFW送信確認処理 応答DTO
	/// </summary>
	public class MCastFWSendConfirmCommandResponse
	{
        /// <summary>
        /// NoLoss is the first member and so the default, which a new instance reports until
        /// ConfirmResult is set.
        /// </summary>
        public enum MCastFWSendConfirmResult
        {
            NoLoss,
            DataPartialLoss,
            LossAdmissibleCountExcess,
            HashMismatch,
            /// <summary>
            /// LossSendNumber has no initializer, so it stays null until it is assigned.
            /// </summary>
            None
        }


        /// <summary>
        /// 実行結果
        /// </summary>
        public CommonExecutionResult ExecutionResult { get; set; }

        /// <summary>
        /// 確認処理の結果
        /// </summary>
        public MCastFWSendConfirmResult ConfirmResult { get; set; }

        /// <summary>
        /// 欠損数
        /// </summary>
        public int LossCount { get; set; }

        /// <summary>
        /// 欠損送信番号リスト
        /// </summary>
        public List<int> LossSendNumber { get; set; }
    }
}
