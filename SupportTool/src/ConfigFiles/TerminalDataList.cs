/*
 * Holds one terminal's settings as a flat key/value dictionary, plus lists and nested dictionaries
 * for multi-row settings. Every instance creates its own collections. Some are pre-seeded with
 * fixed keys by the two static helpers at the end, so code can index those keys directly; the rest
 * start with no keys and need a lookup check. Instances are filled by readers such as
 * TemplateSetting.DataRead, which writes only TerminalData. The settings grid also fills them
 * through SSCommon.IsDBDataAllRead, building a fresh instance for each terminal row.
 */
using System.Collections.Generic;
using System.Linq;

namespace SupportTool.ConfigFiles
{
    /// <summary>
    /// 端末ごとの設定データ (TerminalBaseDataList に含まれない設定項目)
    /// 複数行の設定は項目ごとのリスト・辞書に保持する
    /// </summary>
    public class TerminalDataList
    {
        #region データ部
        /// <summary>内容 KEY:KEYNAME</summary>
        public Dictionary<string, string> TerminalData { get; set; } = new Dictionary<string, string>();
        /// <summary>編集したファイルを保存するために使用</summary>
        public List<string> AllSettingList { get; set; } = new List<string>();

        /// <summary>アドレス帳 KEY:端末番号</summary>
        public Dictionary<string, List<string>> AddressBook { get; set; } = new Dictionary<string, List<string>>();
        /// <summary>着信音種別 KEY:端末番号</summary>
        public Dictionary<string, string> RingToneKind { get; set; } = new Dictionary<string, string>();
        /// <summary>ユーザー登録音 KEY:登録番号</summary>
        public Dictionary<int, List<string>> UserSounds { get; set; } = new Dictionary<int, List<string>>();
        /// <summary>解錠セット KEY:端末番号</summary>
        public Dictionary<string, string> UnlockSet { get; set; } = new Dictionary<string, string>();
        /// <summary>呼出音 KEY:端末番号</summary>
        public Dictionary<string, string> CallTone { get; set; } = new Dictionary<string, string>();
        /// <summary>
        /// Same key and value types as CallTone but a separate dictionary, so writing one does not
        /// change the other.
        /// </summary>
        public Dictionary<string, string> CallTone_Ver2 { get; set; } = new Dictionary<string, string>();
        /// <summary>接点呼出音 KEY:端末番号</summary>
        public Dictionary<string, string> ContactCallSound { get; set; } = new Dictionary<string, string>();
        /// <summary>
        /// Independent of ContactCallSound in the same way that CallTone_Ver2 is independent of
        /// CallTone.
        /// </summary>
        public Dictionary<string, string> ContactCallSound_Ver2 { get; set; } = new Dictionary<string, string>();
        /// <summary>ドア呼出先 KEY:端末番号</summary>
        public Dictionary<string, List<string>> ContactCallDoor_NewIX2 { get; set; } = new Dictionary<string, List<string>>();

        /// <summary>ドアホン呼出先グループ 1～10 KEY:端末番号</summary>
        public Dictionary<string, List<string>> DpContactGroup1 { get; set; } = new Dictionary<string, List<string>>();
        /// <summary>
        /// Groups 1 to 10 are ten separate properties rather than one indexed collection, so code
        /// that picks a group by number must map the number to the property itself; all start
        /// empty.
        /// </summary>
        public Dictionary<string, List<string>> DpContactGroup2 { get; set; } = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> DpContactGroup3 { get; set; } = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> DpContactGroup4 { get; set; } = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> DpContactGroup5 { get; set; } = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> DpContactGroup6 { get; set; } = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> DpContactGroup7 { get; set; } = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> DpContactGroup8 { get; set; } = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> DpContactGroup9 { get; set; } = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> DpContactGroup10 { get; set; } = new Dictionary<string, List<string>>();

        /// <summary>解錠操作グループ 1～10 KEY:グループキー</summary>
        public Dictionary<string, string> UnlockOperationGroup1 { get; set; } = new Dictionary<string, string>();
        /// <summary>
        /// Same ten-property layout as the DpContactGroup properties, with string values instead of
        /// lists.
        /// </summary>
        public Dictionary<string, string> UnlockOperationGroup2 { get; set; } = new Dictionary<string, string>();
        public Dictionary<string, string> UnlockOperationGroup3 { get; set; } = new Dictionary<string, string>();
        public Dictionary<string, string> UnlockOperationGroup4 { get; set; } = new Dictionary<string, string>();
        public Dictionary<string, string> UnlockOperationGroup5 { get; set; } = new Dictionary<string, string>();
        public Dictionary<string, string> UnlockOperationGroup6 { get; set; } = new Dictionary<string, string>();
        public Dictionary<string, string> UnlockOperationGroup7 { get; set; } = new Dictionary<string, string>();
        public Dictionary<string, string> UnlockOperationGroup8 { get; set; } = new Dictionary<string, string>();
        public Dictionary<string, string> UnlockOperationGroup9 { get; set; } = new Dictionary<string, string>();
        public Dictionary<string, string> UnlockOperationGroup10 { get; set; } = new Dictionary<string, string>();

        /// <summary>通話グループ KEY:グループ番号</summary>
        public Dictionary<int, List<string>> CallGroupMain { get; set; } = new Dictionary<int, List<string>>();
        /// <summary>
        /// These three use string keys, unlike CallGroupMain, which is keyed by an int group
        /// number; all start empty.
        /// </summary>
        public Dictionary<string, string> CallGroupMode { get; set; } = new Dictionary<string, string>();
        public Dictionary<string, List<string>> CallGroupU { get; set; } = new Dictionary<string, List<string>>();
        public Dictionary<string, List<string>> CallGroupM { get; set; } = new Dictionary<string, List<string>>();

        /// <summary>全館一斉ページング</summary>
        public List<string> AllPagingSelect { get; set; } = new List<string>();
        /// <summary>
        /// Kept apart from AllPagingSelect; nothing ties the two lists together, so their lengths
        /// can differ.
        /// </summary>
        public List<string> AllPagingDst { get; set; } = new List<string>();
        /// <summary>スキャンモニタリング</summary>
        public List<string> ScanMonitoring { get; set; } = new List<string>();
        /// <summary>呼出タイマー切替 (8 件)</summary>
        public List<string> CallTimerChg { get; set; } = new List<string>();
        /// <summary>接点入力タイマー切替 KEY:接点入力番号 1～9</summary>
        public Dictionary<int, List<string>> ContactInputTimerChg { get; set; } = _Range(1, 9).ToDictionary(x => x, x => new List<string>());
        /// <summary>短縮ボタンの対象機器 KEY:ボタン番号 1～50</summary>
        public Dictionary<int, List<string>> SpeedDialDeviceList { get; set; } = _Range(1, 50).ToDictionary(x => x, x => new List<string>());

        /// <summary>ネットワークカメラ KEY:登録番号</summary>
        public Dictionary<int, List<string>> NwCameraAddressBook { get; set; } = new Dictionary<int, List<string>>();
        /// <summary>
        /// Keyed by int like NwCameraAddressBook and empty at construction.
        /// </summary>
        public Dictionary<int, List<string>> NwCameraVideoSet { get; set; } = new Dictionary<int, List<string>>();
        public Dictionary<int, List<string>> NwCameraInterLock { get; set; } = new Dictionary<int, List<string>>();

        // 週間スケジュール KEY:曜日 0:日～6:土 / KEY:スケジュール番号
        // 個別スケジュール KEY:日付 / KEY:スケジュール番号
        public Dictionary<int, Dictionary<int, string>> CallWeeklySched { get; set; } = _Weekly();
        /// <summary>
        /// Individual schedules start empty and are keyed by a date string, so unlike the weekly
        /// ones a day must be added before it can be indexed.
        /// </summary>
        public Dictionary<string, Dictionary<int, string>> CallIndividualSched { get; set; } = new Dictionary<string, Dictionary<int, string>>();
        public Dictionary<int, Dictionary<int, string>> ChimeWeeklySched { get; set; } = _Weekly();
        public Dictionary<string, Dictionary<int, string>> ChimeIndividualSched { get; set; } = new Dictionary<string, Dictionary<int, string>>();
        public Dictionary<int, Dictionary<int, string>> TransferWeeklySched { get; set; } = _Weekly();
        public Dictionary<string, Dictionary<int, string>> TransferIndividualSched { get; set; } = new Dictionary<string, Dictionary<int, string>>();
        /// <summary>
        /// Among these properties, RecordingWeeklySched has no individual-schedule counterpart.
        /// </summary>
        public Dictionary<int, Dictionary<int, string>> RecordingWeeklySched { get; set; } = _Weekly();
        /// <summary>接点入力スケジュール KEY:接点入力番号 1～9</summary>
        public Dictionary<int, Dictionary<int, Dictionary<int, string>>> ContactInputWeeklySched { get; set; } = _Range(1, 9).ToDictionary(x => x, x => _Weekly());
        /// <summary>
        /// Outer keys 1 to 9 are seeded, but the per-date dictionaries inside start empty. For
        /// input 3, ContactInputWeeklySched[3][0] already exists as Sunday's map, while
        /// ContactInputIndividualSched[3] has no dates yet.
        /// </summary>
        public Dictionary<int, Dictionary<string, Dictionary<int, string>>> ContactInputIndividualSched { get; set; } = _Range(1, 9).ToDictionary(x => x, x => new Dictionary<string, Dictionary<int, string>>());
        /// <summary>接点出力スケジュール KEY:接点出力番号 1～20</summary>
        public Dictionary<int, Dictionary<int, Dictionary<int, string>>> ContactOutputWeeklySched { get; set; } = _Range(1, 20).ToDictionary(x => x, x => _Weekly());
        /// <summary>
        /// Same layout for outputs 1 to 20: each instance creates 20 × 7 = 140 empty weekly day
        /// maps plus 20 empty date dictionaries.
        /// </summary>
        public Dictionary<int, Dictionary<string, Dictionary<int, string>>> ContactOutputIndividualSched { get; set; } = _Range(1, 20).ToDictionary(x => x, x => new Dictionary<string, Dictionary<int, string>>());
        #endregion

        /// <summary>
        /// Inclusive range: _Range(1, 9) calls Enumerable.Range(1, 9) and yields 1 to 9, and
        /// _Range(0, 6) yields 0 to 6 (7 items). When to is below from - 1 the count is negative
        /// and Enumerable.Range throws ArgumentOutOfRangeException.
        /// </summary>
        private static IEnumerable<int> _Range(int from, int to) => Enumerable.Range(from, to - from + 1);

        /// <summary>
        /// Returns a new dictionary on each call, so every weekly property and every contact number
        /// gets its own day maps; sharing one would make an edit to one schedule appear in all of
        /// them.
        /// </summary>
        private static Dictionary<int, Dictionary<int, string>> _Weekly() => _Range(0, 6).ToDictionary(x => x, x => new Dictionary<int, string>());
    }
}
