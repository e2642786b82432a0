/*
 * Loads combo box choices from an XML file into a static cache of named lists, each mapping KEY to
 * display TEXT, and serves them through static properties. LoadFromFile replaces the whole cache
 * each time, and until it has run, reads find nothing. Most properties read the one list named
 * after the property, either as the KEY → TEXT dictionary or as the TEXT values alone. DeviceTypes
 * instead merges a common entry with MainDataList's device types, and UnlockSound gathers the
 * lists sharing the "UnlockSound_" prefix.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SupportTool.Commons;

namespace SupportTool.ConfigFiles
{
    /// <summary>
    /// コンボボックス項目 (Config\ComboBoxItems.XML の LIST NAME ごとの KEY→TEXT)
    /// </summary>
    public static class ComboBoxItems
    {
        /// <summary>
        /// Shared cache of LIST NAME → (KEY → TEXT). Only LoadFromFile writes it and every other
        /// member reads it, so until a load succeeds, lookups return empty results.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> _lists = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// &lt;ComboBoxItems&gt;&lt;LIST NAME="..."&gt;&lt;ITEM KEY="..." TEXT="..."/&gt;...&lt;/LIST&gt;...&lt;/ComboBoxItems&gt; を読み込む
        /// </summary>
        public static void LoadFromFile(string path)
        {
            // Clearing first makes a reload replace the previous file entirely, so lists absent
            // from the new file disappear. XDocument.Load runs after this, so a missing or
            // malformed file throws and leaves the cache empty.
            _lists.Clear();
            // Only direct children of the root named LIST are read, matched case-sensitively;
            // other elements are ignored.
            foreach (var list in XDocument.Load(path).Root.Elements("LIST"))
            {
                var items = new Dictionary<string, string>();
                foreach (var item in list.Elements("ITEM"))
                    items[(string)item.Attribute("KEY")] = (string)item.Attribute("TEXT") ?? string.Empty;
                // A second LIST with the same NAME replaces the first. A LIST without NAME throws
                // ArgumentNullException for the same reason.
                _lists[(string)list.Attribute("NAME")] = items;
            }
        }

        /// <summary>名前の一覧 (無ければ空)</summary>
        public static Dictionary<string, string> Get(string name)
        {
            // A known name returns the cached dictionary itself, so a caller that changes it
            // changes what later callers see. An unknown name returns a new empty dictionary each
            // time, detached from the cache.
            return _lists.TryGetValue(name, out var items) ? items : new Dictionary<string, string>();
        }

        /// <summary>
        /// Keeps only the TEXT values and drops the KEYs, copying them into a new list that callers
        /// may change without touching the cache.
        /// </summary>
        private static List<string> Texts(string name) { return Get(name).Values.ToList(); }

        /// <summary>機種 KEY:"0"=全機共通, 機器区分(数字)</summary>
        public static Dictionary<string, string> DeviceTypes
        {
            get
            {
                // Built afresh on every read. Key "0" holds the all-device label from the current
                // language data. The device types come from MainDataList rather than the XML, and
                // one keyed "0" would replace that label.
                var items = new Dictionary<string, string> { { "0", SSConstLanguage.LanguageData.CmnAllDevice } };
                foreach (var type in MainDataList.DeviceTypes) items[type.Key] = type.Value.TypeName;
                return items;
            }
        }

        /// <summary>解錠音 KEY:ITEMFLAG (LIST NAME="UnlockSound_ITEMFLAG")</summary>
        public static Dictionary<string, Dictionary<string, string>> UnlockSound
        {
            // Groups every list whose NAME starts with "UnlockSound_" and strips that 12-character
            // prefix, so a LIST named "UnlockSound_3" appears under key "3". The inner
            // dictionaries are the cached ones, while the outer dictionary is rebuilt on each
            // read.
            get { return _lists.Where(x => x.Key.StartsWith("UnlockSound_")).ToDictionary(x => x.Key.Substring(12), x => x.Value); }
        }

        /// <summary>
        /// nameof yields the property's own name, so each property reads the LIST whose NAME equals
        /// it; HourPeriod reads LIST NAME="HourPeriod". Renaming a property changes which list it
        /// reads.
        /// </summary>
        public static List<string> HourPeriod => Texts(nameof(HourPeriod));
        public static List<string> MinutePeriod => Texts(nameof(MinutePeriod));
        public static List<string> SecondPeriod => Texts(nameof(SecondPeriod));
        public static List<string> DayPeriod => Texts(nameof(DayPeriod));
        public static List<string> MonthPeriod => Texts(nameof(MonthPeriod));
        public static List<string> YearPeriod => Texts(nameof(YearPeriod));
        public static List<string> CallSoundVolume => Texts(nameof(CallSoundVolume));
        public static List<string> SoundVolume => Texts(nameof(SoundVolume));
        public static List<string> MaxPacket => Texts(nameof(MaxPacket));
        public static List<string> OneToTen => Texts(nameof(OneToTen));
        public static List<string> DoorphoneGroupNo => Texts(nameof(DoorphoneGroupNo));
        public static List<string> DoorphoneGroupNoVer3 => Texts(nameof(DoorphoneGroupNoVer3));
        public static List<string> PictureDeliveryBitrate => Texts(nameof(PictureDeliveryBitrate));
        public static List<string> PictureDeliveryFramerate => Texts(nameof(PictureDeliveryFramerate));
        public static List<string> VideoBitrate => Texts(nameof(VideoBitrate));
        public static List<string> VideoBitrateVer3 => Texts(nameof(VideoBitrateVer3));
        public static List<string> VideoFramerate => Texts(nameof(VideoFramerate));
        public static List<string> VideoFramerateVer3 => Texts(nameof(VideoFramerateVer3));
        public static List<string> VideoFramerateVer3DM7 => Texts(nameof(VideoFramerateVer3DM7));
        public static List<string> VideoFramerateDM7HD => Texts(nameof(VideoFramerateDM7HD));

        /// <summary>
        /// These return the full KEY → TEXT dictionary for the same-named LIST, shared with the
        /// cache rather than copied.
        /// </summary>
        public static Dictionary<string, string> AudioEncoder => Get(nameof(AudioEncoder));
        public static Dictionary<string, string> AudioEncoderIX => Get(nameof(AudioEncoderIX));
        public static Dictionary<string, string> AudioOutputSpec => Get(nameof(AudioOutputSpec));
        public static Dictionary<string, string> CallMode => Get(nameof(CallMode));
        public static Dictionary<string, string> CallMonitoringTime => Get(nameof(CallMonitoringTime));
        public static Dictionary<string, string> CallRingCount => Get(nameof(CallRingCount));
        public static Dictionary<string, string> CallRingCountEmpty => Get(nameof(CallRingCountEmpty));
        public static Dictionary<string, string> CallRingTime => Get(nameof(CallRingTime));
        public static Dictionary<string, string> CallSendButtonFunc => Get(nameof(CallSendButtonFunc));
        public static Dictionary<string, string> ConnectionMethod => Get(nameof(ConnectionMethod));
        public static Dictionary<string, string> ContactOutputNumber => Get(nameof(ContactOutputNumber));
        public static Dictionary<string, string> DayOfTheWeek2 => Get(nameof(DayOfTheWeek2));
        public static Dictionary<string, string> DefaultSound => Get(nameof(DefaultSound));
        public static Dictionary<string, string> DefaultSoundVer3 => Get(nameof(DefaultSoundVer3));
        public static Dictionary<string, string> DefaultSoundVer3EA_FA => Get(nameof(DefaultSoundVer3EA_FA));
        public static Dictionary<string, string> DefaultSoundVer3SPMIC => Get(nameof(DefaultSoundVer3SPMIC));
        public static Dictionary<string, string> DefaultSoundVer5DM7 => Get(nameof(DefaultSoundVer5DM7));
        public static Dictionary<string, string> DpGenericAmpPaging => Get(nameof(DpGenericAmpPaging));
        public static Dictionary<string, string> DpGenericAmpPaging_RS_SPMIC => Get(nameof(DpGenericAmpPaging_RS_SPMIC));
        public static Dictionary<string, string> EnableOrDisable => Get(nameof(EnableOrDisable));
        public static Dictionary<string, string> GroupNumber => Get(nameof(GroupNumber));
        public static Dictionary<string, string> IPAddressVersion => Get(nameof(IPAddressVersion));
        public static Dictionary<string, string> InputUseVer3 => Get(nameof(InputUseVer3));
        public static Dictionary<string, string> IpTerminalRatio => Get(nameof(IpTerminalRatio));
        public static Dictionary<string, string> LockUnlock => Get(nameof(LockUnlock));
        public static Dictionary<string, string> MakeEnableOrDisable => Get(nameof(MakeEnableOrDisable));
        public static Dictionary<string, string> MonitoringChangeInterval => Get(nameof(MonitoringChangeInterval));
        public static Dictionary<string, string> MonitoringLEDDisplay => Get(nameof(MonitoringLEDDisplay));
        public static Dictionary<string, string> MonitoringRefUseSet => Get(nameof(MonitoringRefUseSet));
        public static Dictionary<string, string> OnOrOff => Get(nameof(OnOrOff));
        public static Dictionary<string, string> OptionRelayTimeSelect => Get(nameof(OptionRelayTimeSelect));
        public static Dictionary<string, string> OutputTimeSelect => Get(nameof(OutputTimeSelect));
        public static Dictionary<string, string> OutputTimeSelectVer3 => Get(nameof(OutputTimeSelectVer3));
        public static Dictionary<string, string> OutputUnlockQrCode => Get(nameof(OutputUnlockQrCode));
        public static Dictionary<string, string> PinjackConnect => Get(nameof(PinjackConnect));
        public static Dictionary<string, string> Priority2 => Get(nameof(Priority2));
        public static Dictionary<string, string> Priority3 => Get(nameof(Priority3));
        public static Dictionary<string, string> Priority4 => Get(nameof(Priority4));
        public static Dictionary<string, string> RecAutoStopTime => Get(nameof(RecAutoStopTime));
        public static Dictionary<string, string> RecChannel => Get(nameof(RecChannel));
        public static Dictionary<string, string> RecFileDivideTime => Get(nameof(RecFileDivideTime));
        public static Dictionary<string, string> RecLeave => Get(nameof(RecLeave));
        public static Dictionary<string, string> RecMode => Get(nameof(RecMode));
        public static Dictionary<string, string> RecOverWrite => Get(nameof(RecOverWrite));
        public static Dictionary<string, string> RecUse => Get(nameof(RecUse));
        public static Dictionary<string, string> RingConfTone2C7 => Get(nameof(RingConfTone2C7));
        public static Dictionary<string, string> SIFGroupNo => Get(nameof(SIFGroupNo));
        public static Dictionary<string, string> ScanMonitoringType => Get(nameof(ScanMonitoringType));
        public static Dictionary<string, string> ShortButtonNo => Get(nameof(ShortButtonNo));
        public static Dictionary<string, string> SifSendInterval => Get(nameof(SifSendInterval));
        public static Dictionary<string, string> SndSoundMic => Get(nameof(SndSoundMic));
        public static Dictionary<string, string> SpeedDialMode => Get(nameof(SpeedDialMode));
        public static Dictionary<string, string> SpeedDialModeMK => Get(nameof(SpeedDialModeMK));
        public static Dictionary<string, string> SpeedDialModeMV7 => Get(nameof(SpeedDialModeMV7));
        public static Dictionary<string, string> SslIsOrNot => Get(nameof(SslIsOrNot));
        public static Dictionary<string, string> ToiletRecovery => Get(nameof(ToiletRecovery));
        public static Dictionary<string, string> UnlockLeave => Get(nameof(UnlockLeave));
        public static Dictionary<string, string> UnlockSet => Get(nameof(UnlockSet));
        public static Dictionary<string, string> UseEnableOrDisable => Get(nameof(UseEnableOrDisable));
        /// <summary>
        /// VideoEncorder is used as spelt, and the XML NAME must match this spelling exactly for
        /// the list to be found.
        /// </summary>
        public static Dictionary<string, string> VideoEncorder => Get(nameof(VideoEncorder));
        public static Dictionary<string, string> VideoH264 => Get(nameof(VideoH264));
        public static Dictionary<string, string> VideoResolution => Get(nameof(VideoResolution));
        public static Dictionary<string, string> VideoResolutionDM7 => Get(nameof(VideoResolutionDM7));
        public static Dictionary<string, string> VideoResolutionMullion => Get(nameof(VideoResolutionMullion));
        public static Dictionary<string, string> VideoResolutionVer3 => Get(nameof(VideoResolutionVer3));
        /// <summary>
        /// As with every property here, a name the file lacks gives an empty result rather than an
        /// exception.
        /// </summary>
        public static Dictionary<string, string> YesOrNo => Get(nameof(YesOrNo));
    }
}
