using System.ComponentModel;
using DravoDex;

namespace QuaviLin
{
    namespace SupportTool
    {
        /// <summary>
        /// 外国仕様テーブル（住所書式）の入力項目
        /// </summary>
        public enum ECountryAddressField
        {
            /// <summary>郵便番号</summary>
            [Description("郵便番号")]
            PostalCode,
            /// <summary>都道府県</summary>
            [Description("都道府県")]
            State,
            /// <summary>市区町村</summary>
            [Description("市区町村")]
            City,
            /// <summary>行3</summary>
            [Description("行3")]
            Address3,
            /// <summary>地域</summary>
            [Description("地域")]
            Area,
            /// <summary>地区</summary>
            [Description("地区")]
            Section,
            /// <summary>建物名/部屋番号</summary>
            [Description("建物名/部屋番号")]
            Building,
            /// <summary>住所</summary>
            [Description("住所")]
            Address7
        }
    }
}
