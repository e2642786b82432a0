using DravoDex.Net.System.Net.Cmd;
using System;
using System.ComponentModel;
using System.Globalization;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// メッセージ確認応答コマンドデータクラス
    /// </summary>
    [Description("メッセージ確認応答")]
    public class IxCmdMessageConfirmRes : IxCmdResBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 305;

        /// <summary>
        /// 既読状態
        /// </summary>
        [CmdParamEnum(1)]
        [Description("既読状態")]
        public EMessageReadStatus ReadStatus { get; set; }

        /// <summary>
        /// 既読日時(yyyyMMddHHmmss、未読は空)
        /// </summary>
        [CmdParamFixedString(14)]
        [Description("既読日時")]
        public string ReadDateTimeText { get; set; } = string.Empty;

        /// <summary>
        /// 既読日時
        /// </summary>
        public DateTime? ReadDateTime => DateTime.TryParseExact(ReadDateTimeText, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var d) ? d : (DateTime?)null;
    }
}
