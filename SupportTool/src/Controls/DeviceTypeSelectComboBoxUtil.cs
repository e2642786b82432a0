/*
 * Extension methods that fill a ComboBox with device-type entries filtered by EDeviceKbn. Each
 * public SetUp or SetUpIndividual overload turns its filter into a list of kinds to exclude. The
 * private builders then add IxgUnavailableDeviceList to that list and match kinds against
 * dictionary keys, which hold the enum's integer value as a decimal string. SetUp takes display
 * values from ComboBoxItems.DeviceTypes, while SetUpIndividual takes each MainDataList.DeviceTypes
 * entry's TypeNameIndividual and puts the ComboBoxItems entry under key "0" first. Both force
 * DropDownList, replace the existing items and select index 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SupportTool.ConfigFiles;
using static QuaviLin.IxgConsts;

namespace SupportTool.Controls
{
    /// <summary>機器選択コンボボックスユーティリティ</summary>
    public static class DeviceTypeSelectComboBoxUtil
    {
        /// <summary>機器 全用途区分</summary>
        private static readonly IReadOnlyCollection<EDeviceKbn> _deviceKbnAll =
            Enum.GetValues(typeof(EDeviceKbn)).Cast<EDeviceKbn>().ToArray();

        /// <summary>全端末時のインデックス</summary>
        private const string _ALL_TERMS_INDEX = "0";


        /// <summary>コンボボックスを初期化について</summary>
        /// <param name="comboBox">コンボボックス</param>
        /// <returns>なし</returns>
        /// <remarks>
        /// DropDownStyle=DropDownList
        /// を想定する
        /// </remarks>
        public static void SetUp(this ComboBox comboBox)
        {
            // Allowing every kind means only the kinds in IxgUnavailableDeviceList end up
            // excluded.
            SetUp(comboBox, _deviceKbnAll);
        }

        /// <summary>コンボボックスを初期化について</summary>
        /// <param name="comboBox">コンボボックス</param>
        /// <param name="deviceKbnList">抽出する機器用途</param>
        /// <returns>なし</returns>
        /// <remarks>
        /// DropDownStyle=DropDownList
        /// を想定する
        /// </remarks>
        public static void SetUp(this ComboBox comboBox, IReadOnlyCollection<EDeviceKbn> deviceKbnList)
        {
            // 基本表示
            IEnumerable<EDeviceKbn> _excludeDeviceKbnNoList = _deviceKbnAll.Where(x => !deviceKbnList.Contains(x));
            // The allow-list is inverted into an exclusion list: if the enum has five kinds and
            // two are passed in, the other three are excluded.
            _SetUpInternal(comboBox, _excludeDeviceKbnNoList);
        }

        /// <summary>コンボボックスを初期化について</summary>
        /// <param name="comboBox">コンボボックス</param>
        /// <param name="deviceKbnCheckFunc">抽出確認メソッド</param>
        /// <returns>なし</returns>
        /// <remarks>
        /// DropDownStyle=DropDownList
        /// を想定する
        /// </remarks>
        public static void SetUp(this ComboBox comboBox, Func<EDeviceKbn, bool> deviceKbnCheckFunc)
        {
            // Kinds for which the predicate returns true form the allow-list for the overload
            // above.
            SetUp(comboBox, _deviceKbnAll.Where(deviceKbnCheckFunc).ToArray());
        }

        /// <summary>コンボボックスを初期化について</summary>
        /// <param name="comboBox">コンボボックス</param>
        /// <param name="deviceTypeNameCheckFunc">抽出確認メソッド</param>
        /// <returns>なし</returns>
        /// <remarks>
        /// DropDownStyle=DropDownList
        /// を想定する
        /// </remarks>
        public static void SetUp(this ComboBox comboBox, Func<string, bool> deviceTypeNameCheckFunc)
        {
            // Each kind is looked up in MainDataList.DeviceTypes by its integer text and kept only
            // if found and its KeyName passes the predicate, so kinds missing from that dictionary
            // are always excluded.
            SetUp
            (
                comboBox,
                _deviceKbnAll
                    .Where(x => MainDataList.DeviceTypes.TryGetValue(((int) x).ToString(), out var d) &&
                                deviceTypeNameCheckFunc(d.KeyName)).ToArray()
            );
        }

        /// <summary>コンボボックスを初期化について</summary>
        /// <param name="comboBox">コンボボックス</param>
        /// <param name="excludeDeviceKbnNoList">除外する機器用途</param>
        /// <returns>なし</returns>
        /// <remarks>
        /// DropDownStyle=DropDownList
        /// を想定する
        /// </remarks>
        private static void _SetUpInternal(this ComboBox comboBox, IEnumerable<EDeviceKbn> excludeDeviceKbnNoList)
        {
            // Unavailable kinds are always appended, Distinct removes overlaps, and each kind
            // becomes its integer text; for example a kind with value 3 becomes "3", matching the
            // dictionary keys.
            string[] excludeDeviceKbnNoTextList = excludeDeviceKbnNoList.Concat(IxgUnavailableDeviceList).Distinct()
                .Select(x => ((int) x).ToString()).ToArray();

            // 除外したDeviceKbnで対象のDeviceIDを取得
            var targetDeviceIds = ComboBoxItems
                .DeviceTypes
                .Where(x => !excludeDeviceKbnNoTextList.Contains(x.Key))
                .Select(x => x.Value)
                .Distinct()
                .ToArray();

            // Items are replaced rather than appended, and display values that repeat across keys
            // have already been merged by Distinct.
            comboBox.Items.Clear();
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Items.AddRange(targetDeviceIds);
            // Index 0 is whichever ComboBoxItems entry comes first among those left after
            // filtering; at least one entry must remain, since selecting index 0 in an empty list
            // throws.
            comboBox.SelectedIndex = 0; // 配列0番目 全機共通を選択する
        }

        /// <summary>コンボボックスを初期化について</summary>
        /// <param name="comboBox">コンボボックス</param>
        /// <returns>なし</returns>
        /// <remarks>
        /// 個別データ用
        /// DropDownStyle=DropDownList
        /// を想定する
        /// </remarks>
        public static void SetUpIndividual(this ComboBox comboBox)
        {
            // 基本表示
            SetUpIndividual(comboBox, _deviceKbnAll);
        }

        /// <summary>コンボボックスを初期化について</summary>
        /// <param name="comboBox">コンボボックス</param>
        /// <param name="deviceKbnList">抽出する機器用途</param>
        /// <returns>なし</returns>
        /// <remarks>
        /// 個別データ用
        /// DropDownStyle=DropDownList
        /// を想定する
        /// </remarks>
        public static void SetUpIndividual(this ComboBox comboBox, IReadOnlyCollection<EDeviceKbn> deviceKbnList)
        {
            // 基本表示
            IEnumerable<EDeviceKbn> _excludeDeviceKbnNoList = _deviceKbnAll.Where(x => !deviceKbnList.Contains(x));
            // The allow-list is inverted into exclusions the same way as in SetUp, then passed to
            // the individual-data builder.
            _SetUpIndividual(comboBox, _excludeDeviceKbnNoList);
        }

        /// <summary>コンボボックスを初期化について</summary>
        /// <param name="comboBox">コンボボックス</param>
        /// <param name="deviceTypeNameCheckFunc">抽出確認メソッド</param>
        /// <returns>なし</returns>
        /// <remarks>
        /// 個別データ用
        /// DropDownStyle=DropDownList
        /// を想定する
        /// </remarks>
        public static void SetUpIndividual(this ComboBox comboBox, Func<string, bool> deviceTypeNameCheckFunc)
        {
            // Kinds missing from MainDataList.DeviceTypes fail TryGetValue and are excluded, as
            // are kinds whose KeyName fails the predicate.
            SetUpIndividual
            (
                comboBox,
                _deviceKbnAll
                    .Where(x => MainDataList.DeviceTypes.TryGetValue(((int) x).ToString(), out var d) &&
                                deviceTypeNameCheckFunc(d.KeyName)).ToArray()
            );
        }

        /// <summary>コンボボックスを初期化について</summary>
        /// <param name="comboBox">コンボボックス</param>
        /// <param name="excludeDeviceKbnNoList">除外する機器用途</param>
        /// <returns>なし</returns>
        /// <remarks>
        /// 個別データ用
        /// DropDownStyle=DropDownList
        /// を想定する
        /// </remarks>
        private static void _SetUpIndividual(this ComboBox comboBox, IEnumerable<EDeviceKbn> excludeDeviceKbnNoList)
        {
            // The exclusion keys are built the same way as in _SetUpInternal, including the
            // unavailable kinds.
            string[] excludeDeviceKbnNoTextList = excludeDeviceKbnNoList.Concat(IxgUnavailableDeviceList).Distinct()
                .Select(x => ((int) x).ToString()).ToArray();

            // 除外したDeviceKbnで対象のDeviceIDを取得
            var targetDeviceIds = MainDataList.DeviceTypes
                .Where(x => !excludeDeviceKbnNoTextList.Contains(x.Key))
                .Select(x => x.Value.TypeNameIndividual)
                .ToArray();

            // Unlike _SetUpInternal, these names are not de-duplicated before they are added.
            comboBox.Items.Clear();
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            // The ComboBoxItems entry under key "0" is always inserted first, outside the filter,
            // so the index 0 selected below is that entry whichever kinds were excluded.
            comboBox.Items.Add(ComboBoxItems.DeviceTypes[_ALL_TERMS_INDEX]);
            comboBox.Items.AddRange(targetDeviceIds);
            comboBox.SelectedIndex = 0; // 配列0番目 全機共通を選択する
        }
    }
}
