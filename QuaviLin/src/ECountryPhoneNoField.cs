using System.ComponentModel;
using DravoDex;

namespace QuaviLin
{
    namespace SupportTool
    {
        /// <summary>
        /// 外国仕様テーブル（電話番号書式）の入力項目
        /// </summary>
        public enum ECountryPhoneNoField
        {
            /// <summary>市外局番</summary>
            [Description("市外局番")]
            AreaCode,
            /// <summary>電話番号</summary>
            [Description("電話番号")]
            PhoneNo
        }

    }
}
