/*
 * Supports the property address group. Per-country address field definitions are loaded once and
 * keyed by country code, and controls are found by name inside the given group box. Each country
 * change shows only as many address rows as that country defines. It labels them with language
 * keys built from field names and hides the matching combo boxes. Unknown countries fall back to
 * code "999", and if that is missing too, all six rows are shown. PostalCodeCheck uses the same
 * definitions to confirm that a required postal code field is filled.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using QuaviLin.SupportTool;
using SupportTool.Commons;
using SupportTool.Ixg.Models;

namespace SupportTool.Ixg.Controls
{
    /// <summary>
    /// 物件情報グループ（国名・住所1～6）の入力支援。住所項目の意味は国ごとに <see cref="CountryAddressFieldFile"/> で決まります。
    /// </summary>
    public class ThingInputSupport
    {
        /// <summary>国が未選択・未登録のときの国コード</summary>
        private const string _COUNTRY_CD_OTHER = "999";

        /// <summary>住所欄の番号（THING_ADDRESS_TEXT～THING_ADDRESS_6_TEXT）</summary>
        public enum EAddressIndex
        {
            Address1 = 1,
            Address2,
            Address3,
            Address4,
            Address5,
            Address6
        }

        /// <summary>郵便番号チェックの結果</summary>
        public enum EPostalCodeCheckResult
        {
            OK,
            /// <summary>必須の郵便番号欄が空</summary>
            NG_ThingAddress1Empty,
            /// <summary>選択された国が住所項目ファイルに無い</summary>
            NG_CountryAndZipNotFound
        }

        /// <summary>物件国名コンボボックスの項目（国コード → 国名）</summary>
        public static Dictionary<string, string> ThingAddressCountryDic =>
            CountryAddressFieldFile.LoadFromJsonFile(SSCommon.g_ApplicationPath)
                .Where(x => !string.IsNullOrEmpty(x.CountryCode))
                .ToDictionary(x => x.CountryCode, x => x.CountryName);

        /// <summary>
        /// 改行を含む郵便番号を1行にします。
        /// </summary>
        public static string PostalCodeFix(string postalCode) => (postalCode ?? string.Empty).Replace("\r", string.Empty).Replace("\n", string.Empty);

        private readonly GroupBox _thingGroup;
        private readonly Dictionary<string, CountryAddressFieldInfo> _countryAddressFieldInfos;

        /// <param name="appPath">アプリケーションのフォルダ（Config の親）</param>
        /// <param name="thingGroup">物件情報のグループボックス（cmbGCM_NEWSYS_THING_COUNTRY、txtGCM_NEWSYS_THING_ADDRESS_1～6 を含む）</param>
        public ThingInputSupport(string appPath, GroupBox thingGroup)
        {
            _thingGroup = thingGroup;
            // A snapshot taken once, so later changes to the file are not seen by this instance.
            _countryAddressFieldInfos = CountryAddressFieldFile.LoadFromJsonFile(appPath)
                .Where(x => !string.IsNullOrEmpty(x.CountryCode))
                .ToDictionary(x => x.CountryCode, x => x);
            var country = _ControlGet("cmbGCM_NEWSYS_THING_COUNTRY") as ComboBox;
            if (country != null) country.SelectedIndexChanged += (s, e) => OnCountryChanged(country.SelectedValue?.ToString());
            // Runs once right away so the rows and labels match the initial selection. A missing
            // country combo passes null, which falls back to "999".
            OnCountryChanged(country?.SelectedValue?.ToString());
        }

        /// <summary>住所欄の入力値</summary>
        public string AddressValueGet(EAddressIndex index) => _ControlGet("txtGCM_NEWSYS_THING_ADDRESS_" + (int)index)?.Text ?? string.Empty;

        /// <summary>住所欄に値を設定します。</summary>
        public void AddressValueSet(EAddressIndex index, string value)
        {
            var control = _ControlGet("txtGCM_NEWSYS_THING_ADDRESS_" + (int)index);
            if (control != null) control.Text = value ?? string.Empty;
        }

        /// <summary>
        /// 国に合わせて住所欄・電話番号欄を切り替えます（その国の項目の数だけ表示し、項目名を付ける。未登録の国は "999" の項目）。
        /// </summary>
        public void OnCountryChanged(string countryCd)
        {
            if (string.IsNullOrEmpty(countryCd) || !_countryAddressFieldInfos.TryGetValue(countryCd, out var info))
            {
                _countryAddressFieldInfos.TryGetValue(_COUNTRY_CD_OTHER, out info);
            }
            // With neither the country nor "999" defined, info is null and all six rows stay
            // visible.
            var count = info?.AddressFields.Count ?? 6;
            foreach (EAddressIndex index in System.Enum.GetValues(typeof(EAddressIndex)))
            {
                foreach (var name in new[] { "lblGCM_NEWSYS_THING_ADDRESS_", "txtGCM_NEWSYS_THING_ADDRESS_" })
                {
                    var control = _ControlGet(name + (int)index);
                    // Label and text box show only up to the country's field count. For example, a
                    // count of 4 hides rows 5 and 6.
                    if (control != null) control.Visible = (int)index <= count;
                }
                // 選択肢の一覧を持つ項目は無いので、入力は常にテキストボックス(同じ位置の選択欄は隠す)
                var combo = _ControlGet("cmbGCM_NEWSYS_THING_ADDRESS_" + (int)index);
                if (combo != null) combo.Visible = false;
                // 項目名: GCM_NEWSYS_THING_ADDRESS_POSTAL_CODE など。文言が無い項目は住所N
                var label = _ControlGet("lblGCM_NEWSYS_THING_ADDRESS_" + (int)index);
                // The field enum name gets an underscore before every capital except the first and
                // is then upper-cased, so PostalCode gives GCM_NEWSYS_THING_ADDRESS_POSTAL_CODE.
                // Rows beyond the defined fields produce a key ending in just the underscore.
                var key = "GCM_NEWSYS_THING_ADDRESS_" + Regex.Replace(info?.AddressFields.ElementAtOrDefault((int)index - 1)?.Field.ToString() ?? string.Empty, "(?<=.)([A-Z])", "_$1").ToUpperInvariant();
                // A Get result equal to the key counts as no text, and the numbered key such as
                // GCM_NEWSYS_THING_ADDRESS_5 is used instead.
                if (label != null) label.Text = SSConstLanguage.LanguageData.Get(SSConstLanguage.LanguageData.Get(key) != key ? key : "GCM_NEWSYS_THING_ADDRESS_" + (int)index);
            }
            // Both phone labels are reset on every country change, whatever the country.
            for (int no = 1; no <= 2; no++)
            {
                var label = _ControlGet("lblGCM_NEWSYS_THING_PHONE_NO_" + no);
                if (label != null) label.Text = SSConstLanguage.LanguageData.Get("GCM_NEWSYS_THING_PHONE_NO_" + no);
            }
        }

        /// <summary>
        /// 選択された国の郵便番号欄をチェックします。NG のとき、項目名とフォーカスするコントロールを返します。
        /// </summary>
        public EPostalCodeCheckResult PostalCodeCheck(out string errorKeyName, out Control errorControl)
        {
            errorKeyName = string.Empty;
            errorControl = null;

            var countryCd = (_ControlGet("cmbGCM_NEWSYS_THING_COUNTRY") as ComboBox)?.SelectedValue?.ToString();
            if (string.IsNullOrEmpty(countryCd))
            {
                countryCd = _COUNTRY_CD_OTHER;
            }
            // Unlike OnCountryChanged, an unknown non-empty code is not mapped to "999". It fails
            // the check and points to the country combo.
            if (!_countryAddressFieldInfos.TryGetValue(countryCd, out var info))
            {
                errorKeyName = _ControlGet("lblGCM_NEWSYS_THING_COUNTRY")?.Text ?? string.Empty;
                errorControl = _ControlGet("cmbGCM_NEWSYS_THING_COUNTRY");
                return EPostalCodeCheckResult.NG_CountryAndZipNotFound;
            }

            var postalCodeField = info.AddressFields.FirstOrDefault(x => x.Field == ECountryAddressField.PostalCode);
            // A country without a postal code field, or with an optional one, passes.
            if (postalCodeField == null || !postalCodeField.Require)
            {
                return EPostalCodeCheckResult.OK;
            }

            // The field's position plus one gives its row number. For example, a postal code
            // defined third is checked in txtGCM_NEWSYS_THING_ADDRESS_3.
            var no = info.AddressFields.IndexOf(postalCodeField) + 1;
            // Whitespace-only input counts as empty.
            if (!string.IsNullOrWhiteSpace(AddressValueGet((EAddressIndex)no)))
            {
                return EPostalCodeCheckResult.OK;
            }
            errorKeyName = _ControlGet("lblGCM_NEWSYS_THING_ADDRESS_" + no)?.Text ?? string.Empty;
            errorControl = _ControlGet("txtGCM_NEWSYS_THING_ADDRESS_" + no);
            return EPostalCodeCheckResult.NG_ThingAddress1Empty;
        }

        /// <summary>
        /// Searches all nested controls and returns the first with that name, or null if none is
        /// found.
        /// </summary>
        private Control _ControlGet(string name) => _thingGroup.Controls.Find(name, true).FirstOrDefault();
    }
}
