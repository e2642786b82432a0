/*
 * Loads per-country address and phone-number field definitions from a JSON file in the
 * application's Config folder. Json.NET maps the JSON names to properties through the JsonProperty
 * attributes. Each field entry names an enum field and whether it is required.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using QuaviLin.SupportTool;

namespace SupportTool.Ixg.Models
{
    /// <summary>国ごとの住所・電話番号の入力項目（外国仕様テーブル）</summary>
    public class CountryAddressFieldInfo
    {
        /// <summary>国コード（"999" はその他の国）</summary>
        [JsonProperty("countryCode")]
        public string CountryCode { get; set; } = string.Empty;

        /// <summary>国名</summary>
        [JsonProperty("countryName")]
        public string CountryName { get; set; } = string.Empty;

        /// <summary>住所1～6の項目（並び順が THING_ADDRESS_TEXT～THING_ADDRESS_6_TEXT に対応）</summary>
        [JsonProperty("addressFields")]
        public List<FieldInfo<ECountryAddressField>> AddressFields { get; set; } = new List<FieldInfo<ECountryAddressField>>();

        /// <summary>電話番号1～2の項目</summary>
        [JsonProperty("phoneNoFields")]
        public List<FieldInfo<ECountryPhoneNoField>> PhoneNoFields { get; set; } = new List<FieldInfo<ECountryPhoneNoField>>();

        /// <summary>入力項目</summary>
        public class FieldInfo<T>
        {
            /// <summary>
            /// T is ECountryAddressField for address entries and ECountryPhoneNoField for phone
            /// entries.
            /// </summary>
            [JsonProperty("field")]
            public T Field { get; set; }

            /// <summary>必須入力</summary>
            [JsonProperty("require")]
            public bool Require { get; set; }
        }
    }

    /// <summary>国別住所項目ファイル（Config\CountryAddressField.json）</summary>
    public static class CountryAddressFieldFile
    {
        public const string FILE_NAME = "CountryAddressField.json";

        public static List<CountryAddressFieldInfo> LoadFromJsonFile(string appPath)
        {
            // Reads appPath\Config\CountryAddressField.json as UTF-8. A missing file makes
            // File.ReadAllText throw.
            var json = File.ReadAllText(Path.Combine(appPath, "Config", FILE_NAME), Encoding.UTF8);
            // A file whose JSON is null gives an empty list instead of null.
            return JsonConvert.DeserializeObject<List<CountryAddressFieldInfo>>(json) ?? new List<CountryAddressFieldInfo>();
        }
    }
}
