using DravoDex.Net.System.Net.Cmd;
using System.ComponentModel;

namespace QuaviLin.Network.TcpCommand.Cmd
{
    /// <summary>
    /// 日時設定要求コマンドデータクラス
    /// </summary>
    [Description("日時設定要求")]
    public class IxCmdSetTimeReq : IxCmdReqBase
    {
        /// <summary>
        /// コマンド番号
        /// </summary>
        public override int CmdNo => 16;

        /// <summary>
        /// 定義名(変数)
        /// </summary>
        public override string DefinitionName => "MESSAGETYPE_SET_TIME";

        /// <summary>
        /// 秒
        /// </summary>
        [CmdParamInt(4)]
        [Description("秒")]
        public int Seconds { get; set; }

        /// <summary>
        /// 分
        /// </summary>
        [CmdParamInt(4)]
        [Description("分")]
        public int Minutes { get; set; }
        
        /// <summary>
        /// 時
        /// </summary>
        [CmdParamInt(4)]
        [Description("時")]
        public int Hours { get; set; }

        /// <summary>
        /// 日
        /// </summary>
        [CmdParamInt(4)]
        [Description("日")]
        public int Day { get; set; }

        /// <summary>
        /// 月
        /// </summary>
        [CmdParamInt(4)]
        [Description("月")]
        public int Month { get; set; }

        /// <summary>
        /// 年
        /// </summary>
        [CmdParamInt(4)]
        [Description("年")]
        public int Year { get; set; }

        /// <summary>
        /// 曜日
        /// </summary>
        [CmdParamInt(4)]
        [Description("曜日")]
        [CmdParamHelp("端末で参照していないと思われるため、常に「0」でも動作します")]
        public int DayOfWeek { get; set; }

        /// <summary>
        /// 年の通し日数
        /// </summary>
        [CmdParamInt(4)]
        [Description("年の通し日数")]
        [CmdParamHelp("端末で参照していないと思われるため、常に「0」でも動作します")]
        public int DayOfYear { get; set; }

        /// <summary>
        /// 夏時間
        /// </summary>
        [CmdParamInt(4)]
        [Description("夏時間")]
        [CmdParamHelp("端末で参照していないと思われるため、常に「0」でも動作します")]
        public int DaylightSavingTime { get; set; }
    }
}
