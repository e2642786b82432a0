using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// アクセス制御ログ取得応答コマンドデータクラス
    /// </summary>
    [Description("アクセス制御ログ取得応答")]
    public class IxCmdAccessControlLogGetRes : IxCmdResBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 307;

        /// <summary>
        /// 取得結果
        /// </summary>
        [CmdParamEnum(1)]
        [Description("取得結果")]
        public EAccessControlLogGetStatus Status { get; set; }

        /// <summary>
        /// ログファイル名
        /// </summary>
        [CmdParamFixedString(64)]
        [Description("ログファイル名")]
        public string LogFileName { get; set; } = string.Empty;
    }
}
