using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// 設定取得要求コマンドデータクラス
    /// </summary>
    [Description("設定取得要求")]
    public class IxCmdSettingDownloadReq : IxCmdReqBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 11;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_SETTING_DOWNLOAD";

        /// <summary>
        /// 更新データ種別
        /// </summary>
        [CmdParamEnum(1)]
        [Description("更新データ種別")]
        public EUpdateDataType UpdateDataType { get; set; }
    }
}
