using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// スケジュールデータ更新要求コマンドデータクラス
    /// </summary>
    [Description("スケジュールデータ更新要求")]
    public class IxCmdScheduleUpdateReq : IxCmdReqBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 26;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_SCHEDULE_UPDATE";

        /// <summary>
        /// スケジュールデータ更新データ種別
        /// </summary>
        [CmdParamEnum(1)]
        [Description("スケジュールデータ更新データ種別")]
        public EScheduleUpdateDataType ScheduleUpdateDataType { get; set; }
    }
}
