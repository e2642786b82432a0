/*
 * Gathers the enums, string constants and lookup tables shared by the IXG setting code. Four
 * dictionaries keyed by room kind say which device kinds may be a room's master, child or mobile,
 * and which input fields a room kind allows. Each of the four has entries for the six kinds from
 * MasterRoom to OutdoorCommonArea and none for NoRoom, so indexing with NoRoom throws
 * KeyNotFoundException. LanguageDic maps each ELanguage member to a LanguageInfo built from a
 * two-letter code and a flag. The tables are exposed through read-only interfaces and built once
 * by the static initializers.
 */
using System;
using System.Collections.Generic;
using QuaviLin.Commons;

namespace QuaviLin
{
    /// <summary>
    /// IXG の定数です。数値は設定ファイルとデータベースに保存されるため変更できません。
    /// </summary>
    public static class IxgConsts
    {
        /// <summary>画像ファイル拡張子</summary>
        public const string IMAGE_FILE_EXT_PNG = ".png";

        /// <summary>リリース版（古い順）</summary>
        public enum EVersion { Ix, NewIx, NewIx3, NewIx4, IxgPhase1, IxgPhase1A }

        /// <summary>装置区分（M_TERM.TERM_KBN）</summary>
        public enum EDeviceKbn
        {
            /// <summary>
            /// Only IxDa is given a value, so the rest count up from it: IxBa is 2, IxDv is 8 and
            /// IxFa is 12. Inserting or reordering a name here would shift every value after it and
            /// change what stored numbers mean.
            /// </summary>
            IxDa = 1, IxBa, IxMv, IxMv7, IxRs, IxwMa, IxSpmic, IxDv, IxSsa, IxSs2g, IxEa, IxFa,
            /// <summary>
            /// This row goes on from 13 at IpPhone to 24 at SiGenkaiKirikae. The next group
            /// restarts at 25 with EtypeElectricKey and counts up to 32 at SIP_ADP, so no two names
            /// share a value, and Unknown takes 0 below IxDa.
            /// </summary>
            IpPhone, Ixg2c7, IxgDm7, IxgMk, IxgwLc, IxgwGw, IxgAsp, IxDvm, IxSoft, IxDb, IxBb, SiGenkaiKirikae,
            // Kinds 001 names that no model of this list stands for (no type name, so Device skips them)
            Unknown = 0, EtypeElectricKey = 25, RoomRouterKeyPanel, IM_IP, SJ_IP, SJ_CE, SLL_CCE, MAP, SIP_ADP
        }

        /// <summary>使用区分</summary>
        public enum EUseKbn { NotUse = 0, Use = 1 }

        /// <summary>SG週間スケジュール通話制限（M_SG.CALL_RESTRICTION_KBN）</summary>
        public enum ESgWeeklySchedCallRestriction { Enable = 1, Disable = 2 }

        /// <summary>SG週間スケジュール通話制限サムネイル使用（M_SG.CALL_RESTRICTION_THUMBNAIL_USE_KBN）</summary>
        public enum ESgWeeklySchedCallRestrictionThm { Use = 1, NotUse = 2 }

        /// <summary>不在転送の転送区分</summary>
        public enum ETransferKbn { Manual = 1, Navi = 2 }

        /// <summary>転送・再転送の区分（T_ABSENCE_TRANSFER / T_DELAY_TRANSFER.TRANSFER_KBN）</summary>
        public enum E_TRANSFER_KBN_CHG { 転送 = 1, 再転送_非通報 = 2 }

        /// <summary>リリース種別（SSCommon.ChkReleaseType）</summary>
        public static class DefType
        {
            /// <summary>
            /// The value is the plain text IX, the same as the constant's name.
            /// </summary>
            public const string IX = "IX";
        }

        /// <summary>装置サブ区分</summary>
        public enum EDeviceSubKbn { Default = 0, IxDvRa = 101, IxSsaRa }

        /// <summary>部屋区分（M_ROOM.ROOM_KBN）</summary>
        public enum ERoomKbn { NoRoom, MasterRoom, Entrance, Tenant, Residence, IndoorCommonArea, OutdoorCommonArea }

        /// <summary>部屋内の装置区分（M_TERM.RELATION_DEVICE_TYPE_KBN）</summary>
        public enum ERoomDeviceKbn { NoRoom, Master, DoorPhone, Mobile, Entrance, SG }

        /// <summary>言語</summary>
        public enum ELanguage { Japanese = 1, English, French, Spanish, Dutch, German = 8, Italian, Norwegian, Finnish }

        /// <summary>言語区分（IVR）</summary>
        public enum ELanguageKbn { Japanese = 1, English, French, Spanish, Dutch, German = 8, Italian, Norwegian, Finnish }

        /// <summary>端末初期表示順</summary>
        public enum ETermInitialDisplayOrder { IxgwLc, IxgwGw, IxwMa, Other }

        /// <summary>カード解錠スケジュール区分</summary>
        public enum ECardUnlockSchedKbn { UnlockTime = 1 }

        /// <summary>1:True 2:False</summary>
        public enum ETrue1False2 { True = 1, False = 2 }

        /// <summary>通話方式</summary>
        public enum ECommunicationMethod { }

        /// <summary>SGクイック選択区分</summary>
        public enum ESgQuickSelectionKbn { Call = 1 }

        /// <summary>カード解錠モード区分</summary>
        public enum ECardUnlockModeKbn { }

        /// <summary>カード種別</summary>
        public enum ECardType { Unlock = 1 }

        /// <summary>画像ファイル種別</summary>
        [Flags]
        public enum EImageFileType { Thumbnail = 1, WelcomeWallpaper = 2, All = Thumbnail | WelcomeWallpaper }

        /// <summary>画像ファイル名の接頭辞</summary>
        public static class EImageFileNamePrefix
        {
            /// <summary>
            /// Both prefixes are fixed text. The wallpaper prefix is top, which does not follow its
            /// constant's name, so search for the value as well as the name when tracing file
            /// names.
            /// </summary>
            public const string Thumbnail = "thm";
            public const string Wallpaper = "top";
        }

        /// <summary>公開鍵登録状態</summary>
        public enum EPublicKeyRegistrationStatus { Success, Failure, NoPrivateKeyFile }

        /// <summary>電話利用区分（M_ROOM.PHONE_USE_KBN）</summary>
        public enum EPhoneUseKbn { NotUse, Use }

        /// <summary>サムネイル利用区分（M_SG.THUMBNAIL_USE_KBN）</summary>
        public enum EThumbnailUseKbn { USE = 1, NON_USE = 2 }

        /// <summary>呼出送信画面の種類（0:呼出送信、1～:接点入力）</summary>
        public enum ECallSendNo { CALL_SEND }

        /// <summary>棟一斉放送の種類</summary>
        public enum EPagingType { Normal, TouPaging }

        /// <summary>端末の設定キー名</summary>
        public static class MTerm
        {
            /// <summary>
            /// Each key is built with nameof, so its string equals the constant's own name; for
            /// example, CA_RING_CONF_TONE holds the text CA_RING_CONF_TONE. Renaming a constant
            /// changes the key text with it.
            /// </summary>
            public const string CA_CONTACT_INPUT1_GROUP = nameof(CA_CONTACT_INPUT1_GROUP);
            public const string CA_CONTACT_INPUT1_PRIORITY = nameof(CA_CONTACT_INPUT1_PRIORITY);
            public const string CA_CONTACT_INPUT1_DST_GRUP_GRP = nameof(CA_CONTACT_INPUT1_DST_GRUP_GRP);
            public const string CA_CONTACT_INPUT1_DST_GRUP_PRI = nameof(CA_CONTACT_INPUT1_DST_GRUP_PRI);
            public const string CA_RING_CONF_TONE = nameof(CA_RING_CONF_TONE);
        }

        /// <summary>部屋区分ごとの入力可能項目</summary>
        public class RoomAvailableField
        {
            /// <summary>
            /// RoomAvailableFieldDic sets Master, Mobile and Phone to true for MasterRoom, Tenant
            /// and Residence, and leaves them false for Entrance and the two common areas.
            /// </summary>
            public bool Master { get; set; }
            /// <summary>
            /// Set to 2 for MasterRoom, Tenant and Residence, and to 1 for Entrance and both common
            /// areas.
            /// </summary>
            public int DoorPhoneOrSgNum { get; set; }
            /// <summary>
            /// MobileDeviceAvailableDic likewise lists IxgAsp for exactly these three room kinds
            /// and nothing for the other three.
            /// </summary>
            public bool Mobile { get; set; }
            public bool Phone { get; set; }
            /// <summary>
            /// True only for MasterRoom, Tenant and Residence in RoomAvailableFieldDic, and it
            /// alone sets what CanEditResidenceName returns.
            /// </summary>
            public bool ResidenceNameEditable { get; set; }
            /// <summary>居住者名を編集できるか（表示言語によらず部屋区分で決まる）</summary>
            public bool CanEditResidenceName(ELanguage language) => ResidenceNameEditable;
        }

        /// <summary>
        /// One array instance is shared by five room kinds in ChildDeviceAvailableDic, so a change
        /// to it shows in all five entries. It must stay declared above that dictionary, because
        /// static field initializers run in text order; moved below, the five entries would capture
        /// null.
        /// </summary>
        private static readonly EDeviceKbn[] _doorPhones = { EDeviceKbn.IxDv, EDeviceKbn.IxSsa, EDeviceKbn.IxSs2g, EDeviceKbn.IxEa, EDeviceKbn.IxFa, EDeviceKbn.IxDvm };

        /// <summary>IXGで使えない装置区分</summary>
        public static IEnumerable<EDeviceKbn> IxgUnavailableDeviceList { get; } =
            Array.AsReadOnly(new[] { EDeviceKbn.IxDa, EDeviceKbn.IxBa, EDeviceKbn.IxMv, EDeviceKbn.IxDb, EDeviceKbn.IxBb });

        /// <summary>部屋区分ごとに部屋の親機にできる装置区分</summary>
        public static IReadOnlyDictionary<ERoomKbn, IEnumerable<EDeviceKbn>> RoomMasterDeviceAvailableDic { get; } = new Dictionary<ERoomKbn, IEnumerable<EDeviceKbn>>
        {
            { ERoomKbn.MasterRoom, new[] { EDeviceKbn.IxgMk } },
            { ERoomKbn.Entrance, new EDeviceKbn[0] },
            { ERoomKbn.Tenant, new[] { EDeviceKbn.Ixg2c7 } },
            { ERoomKbn.Residence, new[] { EDeviceKbn.Ixg2c7 } },
            { ERoomKbn.IndoorCommonArea, new EDeviceKbn[0] },
            { ERoomKbn.OutdoorCommonArea, new EDeviceKbn[0] },
        };

        /// <summary>部屋区分ごとに部屋の子機にできる装置区分</summary>
        public static IReadOnlyDictionary<ERoomKbn, IEnumerable<EDeviceKbn>> ChildDeviceAvailableDic { get; } = new Dictionary<ERoomKbn, IEnumerable<EDeviceKbn>>
        {
            { ERoomKbn.MasterRoom, _doorPhones },
            { ERoomKbn.Entrance, new[] { EDeviceKbn.IxgDm7 } },
            { ERoomKbn.Tenant, _doorPhones },
            { ERoomKbn.Residence, _doorPhones },
            { ERoomKbn.IndoorCommonArea, _doorPhones },
            { ERoomKbn.OutdoorCommonArea, _doorPhones },
        };

        /// <summary>部屋区分ごとに使えるモバイルの装置区分</summary>
        public static IReadOnlyDictionary<ERoomKbn, IEnumerable<EDeviceKbn>> MobileDeviceAvailableDic { get; } = new Dictionary<ERoomKbn, IEnumerable<EDeviceKbn>>
        {
            { ERoomKbn.MasterRoom, new[] { EDeviceKbn.IxgAsp } },
            { ERoomKbn.Entrance, new EDeviceKbn[0] },
            { ERoomKbn.Tenant, new[] { EDeviceKbn.IxgAsp } },
            { ERoomKbn.Residence, new[] { EDeviceKbn.IxgAsp } },
            { ERoomKbn.IndoorCommonArea, new EDeviceKbn[0] },
            { ERoomKbn.OutdoorCommonArea, new EDeviceKbn[0] },
        };

        /// <summary>部屋区分ごとの入力可能項目</summary>
        public static IReadOnlyDictionary<ERoomKbn, RoomAvailableField> RoomAvailableFieldDic { get; } = new Dictionary<ERoomKbn, RoomAvailableField>
        {
            { ERoomKbn.MasterRoom, new RoomAvailableField { Master = true, DoorPhoneOrSgNum = 2, Mobile = true, Phone = true, ResidenceNameEditable = true } },
            { ERoomKbn.Entrance, new RoomAvailableField { DoorPhoneOrSgNum = 1 } },
            { ERoomKbn.Tenant, new RoomAvailableField { Master = true, DoorPhoneOrSgNum = 2, Mobile = true, Phone = true, ResidenceNameEditable = true } },
            { ERoomKbn.Residence, new RoomAvailableField { Master = true, DoorPhoneOrSgNum = 2, Mobile = true, Phone = true, ResidenceNameEditable = true } },
            { ERoomKbn.IndoorCommonArea, new RoomAvailableField { DoorPhoneOrSgNum = 1 } },
            { ERoomKbn.OutdoorCommonArea, new RoomAvailableField { DoorPhoneOrSgNum = 1 } },
        };

        /// <summary>言語ごとの略称とカナ要否</summary>
        public static IReadOnlyDictionary<ELanguage, LanguageInfo> LanguageDic { get; } = new Dictionary<ELanguage, LanguageInfo>
        {
            { ELanguage.Japanese, new LanguageInfo("JA", true) },
            { ELanguage.English, new LanguageInfo("EN", false) },
            { ELanguage.French, new LanguageInfo("FR", false) },
            { ELanguage.Spanish, new LanguageInfo("ES", false) },
            { ELanguage.Dutch, new LanguageInfo("NL", false) },
            { ELanguage.German, new LanguageInfo("DE", false) },
            { ELanguage.Italian, new LanguageInfo("IT", false) },
            { ELanguage.Norwegian, new LanguageInfo("NO", false) },
            { ELanguage.Finnish, new LanguageInfo("FI", false) },
        };
    }
}
