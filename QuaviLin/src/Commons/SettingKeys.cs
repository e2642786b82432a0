/*
 * Builds a name-to-metadata catalog of setting keys and offers helpers that parse and build
 * numbered key names. Each public nested enum tagged with ReleaseVersion counts as a key node, and
 * each of its member names is a key name. Both static tables are built once when the class is
 * first used, and the lookup methods only read them. Per-member attributes add the release
 * version, multi-row and IX-format flags. The remaining methods use regular expressions and string
 * templates to convert between numbered key names, such as contact output and contact input
 * entries, and their numbers.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using QuaviLin.Security;

namespace QuaviLin.Commons
{
    public static partial class SettingKeys
    {
        #region メンバ変数

        /// <summary>
        /// IxBuilderに存在する定型キー名一覧。
        /// </summary>
        private static readonly ReadOnlyCollection<Type> _keyNodes =
            new ReadOnlyCollection<Type>(typeof(SettingKeys).GetNestedTypes()
                .Where(x => x.IsEnum && x.GetCustomAttribute<ReleaseVersionAttribute>() != null)
                .ToArray());

        /// <summary>
        /// Flattens every key node enum into one table keyed by bare member name, so a name such as
        /// "BI_BUILD_NO" maps to node BI with version IxgPhase1 taken from its own attribute.
        /// ToDictionary throws on a duplicate key, so a member name used in two node enums makes
        /// type initialization fail; names must be unique across all nodes.
        /// </summary>
        internal static readonly ReadOnlyDictionary<string, KeyNameInfo> keyNameInfoDic =
            new ReadOnlyDictionary<string, KeyNameInfo>(_keyNodes
                .SelectMany(x => Enum.GetNames(x)
                    .Select(y => new { KeyName = y, NodeType = x, NodeVersion = x.GetCustomAttribute<ReleaseVersionAttribute>().Version }))
                .ToDictionary(            k => k.KeyName,
                    v => new KeyNameInfo(v.KeyName, v.NodeType, v.NodeVersion)));

        #endregion

        private const int _KEY_NODE_LENGTH = 2;

        public const int DP_CALL_BTN_CONTACT_INPUT_NO = 10;

        #region 文字列クラス

        #region キーノード名

        #region BI
        /// <summary>
        /// The node-level version is the default for every member below that has no ReleaseVersion
        /// of its own, here for example BI_DEVICE_TYPE.
        /// </summary>
        [ReleaseVersion(IxgConsts.EVersion.Ix)]
        public enum BI
        {
            /// <summary>
            /// IxData sets KeyNameInfo.IxFormatData to true for this key.
            /// </summary>
            [IxData]
            BI_DEVICE_TYPE,
            [IxData]
            BI_DEVICE_NAME,
            [IxData]
            BI_DEVICE_PRONUNCIATION_NAME,
            [IxData]
            BI_LANGUAGE,
            [IxData]
            BI_LANGUAGE_VER2,
            [IxData]
            BI_NODE_NO,
            [IxData]
            BI_TIMEZONE,
            [IxData]
            BI_TIMEZONE_VER2,
            [IxData]
            BI_SYSTEM_EXTEND_MODE,
            [IxData]
            BI_ASSOCIATION_KEY,
            /// <summary>
            /// A member-level version overrides the node's Ix version; this key also has no IxData,
            /// so its IxFormatData is false.
            /// </summary>
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)]
            BI_BUILD_NO,
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)]
            BI_ROOM_NO,
            [IxData]
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
            BI_COMMUNICATION_MEMO_B_ENC,
            [IxData]
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
            BI_ADMIN_PASS_ENC,
            [IxData]
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
            BI_USER_PASS_ENC,
            [IxData]
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
            BI_ONVIF_PASS_ENC,
            [IxData]
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
            BI_RTSP_PASS_ENC,
        }
        #endregion

        #region BK
        /// <summary>
        /// Members without their own attribute, such as BK_BOMILE_LANGUAGE, resolve to IxgPhase1.
        /// </summary>
        [ReleaseVersion(IxgConsts.EVersion.IxgPhase1)]
        public enum BK
        {
            BK_BOMILE_LANGUAGE,
            BK_BOMILE_MAIL_ADDRESS,
            /// <summary>
            /// MultiRow sets KeyNameInfo.IsMultiRow to true for this key.
            /// </summary>
            [MultiRow]
            BK_BUILD_INFO_SG,
            [MultiRow]
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
            BK_BUILD_INFO_SG_VER5,
            [MultiRow]
            BK_ROOM_INFO_SG,
            [MultiRow]
            [ReleaseVersion(IxgConsts.EVersion.IxgPhase1A)]
            BK_ROOM_INFO_SG_VER5,
        }
        #endregion
        #endregion

#endregion

        #region 属性クラス

        /// <summary>
        /// リリースバージョン属性。
        /// 各ノードは、いずれかの最低限必要なリリースバージョンラベルを追加する。
        /// 但し、現在はノード内に、指定が一切ない場合でもビルダー表示されるノードが存在している。
        /// 暫定的に_IPhaseで最低限リリースバージョンが付いたものを制限することとする
        /// noteにリリースバージョンの詳細は記入する。
        /// </summary>
        public class ReleaseVersionAttribute : Attribute
        {
            public IxgConsts.EVersion Version { get; }

            public ReleaseVersionAttribute(IxgConsts.EVersion version)
            {
                Version = version;
            }
        }

        /// <summary>
        /// 複数行属性。
        /// 行の生成・削除が発生するノード。
        /// </summary>
        public class MultiRowAttribute : Attribute
        {
            public MultiRowAttribute()
            {
            }
        }

        /// <summary>
        /// IX機フォーマットで表記可能なノード属性
        /// </summary>
        public class IxDataAttribute : Attribute
        {
            public IxDataAttribute()
            {
            }
        }
        #endregion

        #region キーノード情報を格納するクラス

        /// <summary>
        /// Holds the resolved metadata of one key name, built once per enum member when the catalog
        /// is initialized.
        /// </summary>
        public class KeyNameInfo
        {
            public string KeyName { get; }

            public Type KeyNodeType { get; }

            public IxgConsts.EVersion Version { get; }

            public bool IsMultiRow { get; }

            public bool IxFormatData { get; }

            public KeyNameInfo(string keyName, Type keyNodeType, IxgConsts.EVersion keyNodeVersion)
            {
                // GetMember by name finds the enum field whose attributes are read below; the
                // catalog only passes names from Enum.GetNames, so index 0 always exists there,
                // but another caller passing an unknown name would get an
                // IndexOutOfRangeException.
                var mi = keyNodeType.GetMember(keyName)[0];

                this.KeyName = keyName;
                this.KeyNodeType = keyNodeType;
                // The member's own ReleaseVersion wins; the node version passed in is used only
                // when the member has none.
                this.Version = mi.GetCustomAttribute<ReleaseVersionAttribute>()?.Version ?? keyNodeVersion;
                this.IsMultiRow = mi.GetCustomAttribute<MultiRowAttribute>() != null;
                this.IxFormatData = mi.GetCustomAttribute<IxDataAttribute>() != null;
            }
        }

        #endregion

        #region 定型キー名に使用するノード名正規表現

        public static readonly string MATCH_GROUP_GROUP_NO = "GroupNo";
        /// <summary>
        /// The doubled braces in the interpolated verbatim string become {2}, so
        /// "CA_DP_CONTACT_GROUP07_VER3" matches with GroupNo "07", while a one-digit or three-digit
        /// group does not match.
        /// </summary>
        public static readonly Regex RegEx_CA_DP_CONTACT_GROUPnn_VER3 = new Regex($@"^CA_DP_CONTACT_GROUP(?<{MATCH_GROUP_GROUP_NO}>[0-9]{{2}})_VER3$");
        public static readonly Regex RegEx_FU_DP_CONTACT_GROUPnn = new Regex($@"^FU_DP_CONTACT_GROUP(?<{MATCH_GROUP_GROUP_NO}>[0-9]{{2}})$");

        public static readonly string MATCH_CONTACT_INPUT_NO = "ContactInputNo";
        /// <summary>
        /// Only a single digit is accepted, so "CA_CONTACT_INPUT3_DST_GRUP" gives "3" but an input
        /// number of 10 or more does not match.
        /// </summary>
        public static readonly Regex RegEx_CA_CONTACT_INPUTnn_DST_GRUP = new Regex($@"^CA_CONTACT_INPUT(?<{MATCH_CONTACT_INPUT_NO}>[0-9])_DST_GRUP$");
        public static readonly Regex RegEx_PA_CONTACT_INPUTnn_DST_GRUP_VER5 = new Regex($@"^PA_CONTACT_INPUT(?<{MATCH_CONTACT_INPUT_NO}>[0-9])_DST_GRUP_VER5$");

        public static readonly string MATCH_SPEEDDIAL_BTN_NO = "SpeeddialBtnNo";
        public static readonly Regex RegEx_DS_SPEEDDIAL_BTN_nn_VER4 = new Regex($@"^DS_SPEEDDIAL_BTN_(?<{MATCH_SPEEDDIAL_BTN_NO}>[0-9])_VER4$");
        public static readonly Regex RegEx_DS_SPEEDDIAL_BTN_nn_VER5 = new Regex($@"^DS_SPEEDDIAL_BTN_(?<{MATCH_SPEEDDIAL_BTN_NO}>[0-9])_VER5$");
        public static readonly Regex RegEx_DS_SPEEDDIAL_BTN_nn_VER5_ENC = new Regex($@"^DS_SPEEDDIAL_BTN_(?<{MATCH_SPEEDDIAL_BTN_NO}>[0-9])_VER5_ENC$");
        // 10～15の追加
        public static readonly Regex RegEx_DS_SPEEDDIAL_BTN_nn_DEVICE_LIST = new Regex($@"^DS_SPEEDDIAL_BTN_(?<{MATCH_SPEEDDIAL_BTN_NO}>[0-9]{{1,2}})_DEVICE_LIST$");

        public static readonly string MATCH_TOWER_PAGING_TOU_NO = "TouNo";
        /// <summary>
        /// Accepts one or two digits, so both "PA_TOWER_PAGING5_DST" and "PA_TOWER_PAGING12_DST"
        /// match, giving TouNo "5" and "12".
        /// </summary>
        public static readonly Regex RegEx_PA_TOWER_PAGINGnn_DST = new Regex($@"^PA_TOWER_PAGING(?<{MATCH_TOWER_PAGING_TOU_NO}>[0-9]{{1,2}})_DST$");
        public static readonly Regex RegEx_PA_TOWER_PAGINGnn_SELECT = new Regex($@"^PA_TOWER_PAGING(?<{MATCH_TOWER_PAGING_TOU_NO}>[0-9]{{1,2}})_SELECT$");
        public static readonly Regex RegEx_PA_TOWER_PAGINGnn_SELECT_VER5 = new Regex($@"^PA_TOWER_PAGING(?<{MATCH_TOWER_PAGING_TOU_NO}>[0-9]{{1,2}})_SELECT_VER5$");

        #endregion

        /// <summary>
        /// Compares the enum's short type name with an ordinal, case-sensitive check, so "BI"
        /// matches but "bi" does not.
        /// </summary>
        public static bool KeyNodeContains(string keyNode)
        {
            return _keyNodes.Any(x => x.Name == keyNode);
        }

        /// <summary>
        /// Returns null for an unknown node; a known node always has the attribute because the node
        /// list was filtered on it.
        /// </summary>
        public static IxgConsts.EVersion? KeyNodeGetVersion(string keyNode)
        {
            var nodeType = _keyNodes.FirstOrDefault(x => x.Name == keyNode);
            if (nodeType == null) return null;

            return nodeType.GetCustomAttribute<ReleaseVersionAttribute>()?.Version;
        }

        /// <summary>
        /// True only when the key name exists and belongs to the given node, so "BI_BUILD_NO" with
        /// node "BK" gives false.
        /// </summary>
        public static bool KeyNameContains(string keyNode, string keyName)
        {
            return keyNameInfoDic.ContainsKey(keyName) && keyNameInfoDic[keyName].KeyNodeType.Name == keyNode;
        }

        /// <summary>
        /// Returns null instead of throwing when the name is not in the catalog.
        /// </summary>
        public static KeyNameInfo KeyNameGetInfo(string keyName)
        {
            if (!keyNameInfoDic.ContainsKey(keyName))
            {
                return null;
            }

            return keyNameInfoDic[keyName];
        }

        /// <summary>
        /// 機器間出力キー名から機器間出力番号を求める。
        /// GetContactOutputValue()機能のため作成。IxBuilder端末は隠す。
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns>機器間出力番号。取得できない場合は0を返す</returns>
        public static int ContactOutputKeyNameToContactNo(string keyName)
        {
            int contactNo;
            string subKeyName;
            // A key name that does not parse and a parsed number of 0 both give 0, so callers
            // cannot tell them apart.
            if (ContactOutputKeyNameDivide(keyName, out contactNo, out subKeyName))
            {
                return contactNo;
            }

            return 0;
        }

        public static bool ContactOutputKeyNameDivide(string keyName, out int contactNo, out string subKeyName)
        {
            // The lazy digit group stops at the first following underscore, so
            // "CU_CONTACT_OUTPUT_3_USAGE_VER3" gives contactNo 3 and subKeyName "USAGE_VER3".
            var match = new Regex(@"CU_CONTACT_OUTPUT_(?<no>[0-9]+?)_").Match(keyName);

            if (!match.Success)
            {
                contactNo = 0;
                subKeyName = "";
                return false;
            }
            // A digit run too large for int makes int.Parse throw an OverflowException instead of
            // returning false.
            contactNo = int.Parse(match.Groups["no"].Value);
            subKeyName = keyName.Substring(match.Groups[0].Value.Length);
            return true;
        }

        /// <summary>
        /// Gives the inverse of the split above: contactNo 2 yields
        /// "CU_CONTACT_OUTPUT_2_USAGE_VER3", which ContactOutputKeyNameDivide splits back into 2
        /// and "USAGE_VER3".
        /// </summary>
        public static string ContactOutputContactNoToKeyNameUsageVer3(int contactNo)
        {
            return $"CU_CONTACT_OUTPUT_{contactNo}_USAGE_VER3";
        }

        public static string ContactOutputContactNoToKeyNameOutputTime(int contactNo)
        {
            return $"CU_CONTACT_OUTPUT_{contactNo}_OUTPUT_TIME";
        }

        public static string ContactOutputContactNoToKeyNameOutputTimeSel(int contactNo)
        {
            return $"CU_CONTACT_OUTPUT_{contactNo}_OUTPUT_TIME_SEL";
        }

        public static string ContactOutputContactNoToKeyNameOptionRelay(int contactNo)
        {
            return $"CU_CONTACT_OUTPUT_{contactNo}_OPTIONRELAY";
        }

        public static string ContactOutputContactNoToKeyNameSifEventNodeNoBtn(int contactNo)
        {
            return $"CU_CONTACT_OUTPUT_{contactNo}_SIF_EVENT_NODE_NO_BTN";
        }

        /// <summary>
        /// 機器間入力キー名から機器間入力番号を求める。
        /// GetContactInputValue()機能のため作成。IxBuilder端末は隠す。
        /// </summary>
        /// <param name="keyName"></param>
        /// <returns>機器間入力番号。取得できない場合は0を返す</returns>
        public static int ContactInputKeyNameToContactNo(string keyName)
        {
            int contactNo;
            string subKeyName;
            if (ContactInputKeyNameDivide(keyName, out contactNo, out subKeyName))
            {
                return contactNo;
            }

            return 0;
        }

        public static bool ContactInputKeyNameDivide(string keyName, out int contactNo, out string subKeyName)
        {
            // Accepts both CA and CU prefixes, but the number must follow INPUT with no
            // underscore, so "CA_CONTACT_INPUT4_DST_GRUP" gives 4 and "DST_GRUP".
            var match = new Regex(@"C[AU]_CONTACT_INPUT(?<no>[0-9]+?)_").Match(keyName);

            if (!match.Success)
            {
                contactNo = 0;
                subKeyName = "";
                return false;
            }
            contactNo = int.Parse(match.Groups["no"].Value);
            subKeyName = keyName.Substring(match.Groups[0].Value.Length);
            return true;
        }

        /// <summary>
        /// Builds the PA form, for example 4 gives "PA_CONTACT_INPUT4_DST_GRUP_VER4"; the parser
        /// above accepts only CA and CU prefixes, so it does not read this form back.
        /// </summary>
        public static string ContactInputDstGrupContactNoToKeyNameVer4(int contactNo)
        {
            return $"PA_CONTACT_INPUT{contactNo}_DST_GRUP_VER4";
        }

        public static string SpeeddialBtnSpeeddialBtnNoToKeyNameVer5(int btnNo)
        {
            return $"DS_SPEEDDIAL_BTN_{btnNo}_VER5";
        }

        public static string TowerPagingTouNoToKeyNameSelectVer5(int touNo)
        {
            return $"PA_TOWER_PAGING{touNo}_SELECT_VER5";
        }

        /// <summary>
        /// 機器間入力キー名から機器間入力番号を求める。
        /// 存在しない場合は0になる
        /// </summary>
        /// <param name="keyName"></param>
        public static int ContactInputKeyNameToContactInputNo(string keyName)
        {
            int contactInputNo = 0;

            // Unlike ContactInputKeyNameDivide, this pattern needs an underscore before the
            // number, so "CU_CONTACT_INPUT_5_USAGE" gives 5 here but 0 through
            // ContactInputKeyNameToContactNo.
            var match = new Regex("CU_CONTACT_INPUT_(?<no>[0-9]+?)_").Match(keyName);
            if (match.Success)
            {
                contactInputNo = int.Parse(match.Groups["no"].Value);
            }

            return contactInputNo;
        }

        /// <summary>
        /// 参照されているキー名に対して、任意の機器間入力番号に変換して返す
        /// </summary>
        /// <param name="baseKeyName">ベースのキー名</param>
        /// <param name="contactInputNo">変換後の機器間入力番号</param>
        public static string GetContactInputKeyName(string baseKeyName, int contactInputNo)
        {
            // Rewrites every underscore-delimited input number, so "CU_CONTACT_INPUT_1_USAGE" with
            // 3 becomes "CU_CONTACT_INPUT_3_USAGE"; a name without the pattern is returned
            // unchanged.
            var keyName = Regex.Replace(baseKeyName, "CU_CONTACT_INPUT_([0-9]+?)_", String.Format("CU_CONTACT_INPUT_{0}_", contactInputNo));
            return keyName;
        }
    }
}
