using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// 設定更新要求コマンドデータクラス
    /// </summary>
    [Description("設定更新要求")]
    public class IxCmdSettingUpdateReq : IxCmdReqBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 10;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_SETTING_UPDATE";

        /// <summary>
        /// 更新データ種別
        /// </summary>
        [CmdParamEnum(1)]
        [Description("更新データ種別")]
        public EUpdateDataType UpdateDataType { get; set; }

        /// <summary>
        /// 設定フアイル名
        /// </summary>
        [CmdParamFixedString(64)]
        [Description("設定フアイル名")]
        public string FileName { get; set; } = string.Empty;

        /// <summary>
        /// 設定ツールバージョン
        /// </summary>
        [CmdParamFixedBytes(4)]
        [Description("設定ツールバージョン")]
        public byte[] SupportToolVersion { get; set; } = new byte[0];
    }
}
