namespace SupportTool.Ixg.Dialogs
{
    using Newtonsoft.Json;
    using SupportTool.Ixg.Commons;
    using System.Collections.Generic;

    /// <summary>
    /// モバイルアプリのリクエストの
    /// 戻り値として返却されるJsonと同様のフォーマットの
    /// データ
    /// </summary>
    [JsonObject()]
    public class RequestMobileData
    {
        /// <summary>
        /// 物件情報詳細
        /// </summary>
        [JsonProperty()]
        public PropertyInfoDetail PropertyInfo { set; get; }

        /// <summary>
        /// 建物情報詳細
        /// </summary>
        [JsonProperty()]
        public Dictionary<string, BuildingInfoDetail> BuildingInfo { set; get; }

        /// <summary>
        /// 部屋情報詳細
        /// </summary>
        [JsonProperty()]
        public Dictionary<string, RoomInfoDetail> RoomInfo { set; get; }

        /// <summary>
        /// クライアント情報詳細（アプリ）
        /// </summary>
        [JsonProperty()]
        public Dictionary<string, ClientAppInfoDetail> ClientAppInfo { set; get; }

        /// <summary>
        /// クライアント情報詳細（ゲートウェイ）
        /// </summary>
        [JsonProperty("ClientGWInfo")]
        public Dictionary<string, ClientInfoDetailGw> ClientGwInfo { set; get; }

        /// <summary>
        /// 着信先情報詳細
        /// </summary>
        [JsonProperty()]
        public Dictionary<string, AddressBookDetail> AddressBook { set; get; }
        /// <summary>
        /// 通話可能先情報詳細
        /// </summary>
        [JsonProperty()]
        public Dictionary<string, Dictionary<long, RoomCallInfoDetail>> RoomCallInfo { set; get; }
        /// <summary>
        /// ゲートウェイクライアントグループ情報詳細
        /// </summary>
        [JsonProperty()]
        public Dictionary<string, GWGroupDetail> GWGroup { set; get; }
    }
    /// <summary>
    /// This class has no [JsonObject], but every public property is still serialized. Each field
    /// starts as an empty string, so a field absent from the input is written back as "" rather
    /// than null. An explicit JSON null still overwrites that default. For example,
    /// {"Address1":null} leaves Address1 null, while {} leaves it "".
    /// </summary>
    public class PropertyAddressDetailDetail
    {
        /// <summary>
        /// 住所１
        /// </summary>
        public string Address1 { get; set; } = string.Empty;
        /// <summary>
        /// 住所２
        /// </summary>
        public string Address2 { get; set; } = string.Empty;
        /// <summary>
        /// 住所３
        /// </summary>
        public string Address3 { get; set; } = string.Empty;
        /// <summary>
        /// 都道府県
        /// </summary>
        public string City { get; set; } = string.Empty;
        /// <summary>
        /// 州
        /// </summary>
        public string State { get; set; } = string.Empty;
        /// <summary>
        /// 郵便番号
        /// </summary>
        public string ZipCode { get; set; } = string.Empty;
        /// <summary>
        /// 国際電話番号識別子
        /// </summary>
        public string AreaCode { get; set; } = string.Empty;
        /// <summary>
        /// 電話番号
        /// </summary>
        public string PhoneNumber { get; set; } = string.Empty;
        /// <summary>
        /// 区域名（北北海道や九州の沖縄）
        /// </summary>
        public string Area { get; set; } = string.Empty;
        /// <summary>
        /// 物件地区
        /// </summary>
        public string District { get; set; } = string.Empty;
    }

    /// <summary>
    /// 物件情報詳細
    /// </summary>
    [JsonObject()]
    public class PropertyInfoDetail
    {
        /// <summary>
        /// 物件名
        /// </summary>
        [JsonProperty()]
        public List<string> PropertyName { set; get; }

        /// <summary>
        /// 物件国コード
        /// </summary>
        [JsonProperty()]
        public string CountryCode { set; get; }

        /// <summary>
        /// 物件住所詳細
        /// </summary>
        [JsonProperty()]
        public PropertyAddressDetailDetail PropertyAddressDetail { set; get; } = new PropertyAddressDetailDetail();

        /// <summary>
        /// 物件備考
        /// </summary>
        [JsonProperty()]
        public string Remarks { set; get; }

        /// <summary>
        /// 施工会社名
        /// </summary>
        [JsonProperty()]
        public string ConstructorCompanyName { set; get; }

        /// <summary>
        /// 施工会社担当者名
        /// </summary>
        [JsonProperty()]
        public string ConstructorStaffName { set; get; }

        /// <summary>
        /// 施工会社メールアドレス
        /// </summary>
        [JsonProperty()]
        public string ConstructorMailAddress { set; get; }

        /// <summary>
        /// 施工会社電話番号
        /// </summary>
        [JsonProperty()]
        public string ConstructorPhoneNumber { set; get; }

        /// <summary>
        /// 管理会社名
        /// </summary>
        [JsonProperty()]
        public string ManagerCompanyName { set; get; }

        /// <summary>
        /// 管理会社担当者名
        /// </summary>
        [JsonProperty()]
        public string ManagerStaffName { set; get; }

        /// <summary>
        /// 管理会社メールアドレス
        /// </summary>
        [JsonProperty()]
        public string ManagerMailAddress { set; get; }

        /// <summary>
        ///管理会社電話番号
        /// </summary>
        [JsonProperty()]
        public string ManagerPhoneNumber { set; get; }

        /// <summary>
        /// ファイルフォーマットバージョン
        /// </summary>
        [JsonProperty("FormatVersion", NullValueHandling = NullValueHandling.Ignore)]
        public ERequestMobileDataVersion ApiVersion { set; get; } = ERequestMobileDataVersion.Phase1A;

        /// <summary>
        /// Payer
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public EPayer? Payer { set; get; }

        /// <summary>
        /// MPリスト
        /// </summary>
        [JsonProperty("MPList")]
        public List<ClientInfoDetail> MpList { set; get; } = new List<ClientInfoDetail>();
    }

    /// <summary>
    /// 建物情報詳細
    /// </summary>
    [JsonObject()]
    public class BuildingInfoDetail
    {
        /// <summary>
        /// 建物番号
        /// </summary>
        [JsonProperty()]
        public string BuildingNo { set; get; }

        /// <summary>
        /// 建物名
        /// </summary>
        [JsonProperty()]
        public List<string> BuildingName { set; get; }

        /// <summary>
        /// LCリスト
        /// </summary>
        [JsonProperty("LCList")]
        public List<ClientInfoDetail> LcList { set; get; } = new List<ClientInfoDetail>();
    }

    /// <summary>
    /// 部屋情報詳細
    /// </summary>
    [JsonObject()]
    public class RoomInfoDetail
    {
        /// <summary>
        /// 建物ID
        /// </summary>
        [JsonProperty()]
        public long BuildingID { set; get; }

        /// <summary>
        /// 部屋番号
        /// </summary>
        [JsonProperty()]
        public string RoomNo { set; get; }

        /// <summary>
        /// 部屋名
        /// </summary>
        [JsonProperty()]
        public List<string> RoomName { set; get; }

        /// <summary>
        /// 世帯者 First name
        /// </summary>
        [JsonProperty("FirstName")]
        public string FirstName { set; get; } = string.Empty;

        /// <summary>
        /// 世帯者 Last name
        /// </summary>
        [JsonProperty("LastName")]
        public string LastName { set; get; } = string.Empty;

        /// <summary>
        /// 世帯者メールアドレス
        /// </summary>
        [JsonProperty()]
        public string MailAddress { set; get; }

        /// <summary>
        /// 世帯者 言語
        /// </summary>
        [JsonProperty()]
        public int Language { set; get; }

        /// <summary>
        /// 部屋Gｗ間発着信通話許可フラグ
        /// </summary>
        [JsonProperty()]
        public int GuardCallFlag { set; get; }

        /// <summary>
        /// 部屋種別
        /// </summary>
        [JsonProperty()]
        public int RoomKind { set; get; }

        /// <summary>
        /// 部屋インスタンス
        /// </summary>
        [JsonProperty("HardwareList")]
        public List<ClientInfoDetail> HardwareList { set; get; } = new List<ClientInfoDetail>();

        /// <summary>
        /// 電話番号フラグ
        /// </summary>
        [JsonProperty()]
        public int TelNumberFlag { set; get; }
        /// <summary>
        /// 解錠対象のエリア制御部屋番号
        /// </summary>
        [JsonProperty()]
        public List<string> UnlockAreaClientNo { set; get; }
        /// <summary>
        /// 解錠対象のエリア制御部屋名
        /// </summary>
        [JsonProperty()]
        public List<string> UnlockAreaClientNm { set; get; }
        /// <summary>
        /// 部屋種別に統合された端末への、マスターMACアドレスのリスト
        /// </summary>
        [JsonProperty("MasterMACaddressList")]
        public List<string> MasterMacAddressList { set; get; }
    }

    /// <summary>
    /// クライアント情報詳細（アプリ）
    /// </summary>
    [JsonObject()]
    public class ClientAppInfoDetail
    {
        /// <summary>
        /// 建物ID
        /// </summary>
        [JsonProperty()]
        public long BuildingID { set; get; }

        /// <summary>
        /// 部屋ID
        /// </summary>
        [JsonProperty()]
        public long RoomID { set; get; }

        /// <summary>
        /// クライアント番号
        /// </summary>
        [JsonProperty()]
        public string ClientNo { set; get; }

        /// <summary>
        /// クライアント名
        /// </summary>
        [JsonProperty()]
        public List<string> ClientName { set; get; }

        /// <summary>
        /// クライアントグループID
        /// </summary>
        [JsonProperty()]
        public int? ClientGroupID { set; get; }
    }

    /// <summary>
    /// クライアント情報詳細
    /// </summary>
    [JsonObject()]
    public class ClientInfoDetail
    {
        /// <summary>
        /// デバイスタイプ
        /// </summary>
        [JsonProperty("DeviceType")]
        public int DeviceType { set; get; }

        /// <summary>
        /// クライアント番号
        /// </summary>
        [JsonProperty("ClientNo")]
        public string ClientNo { set; get; } = string.Empty;

        /// <summary>
        /// クライアント名
        /// </summary>
        [JsonProperty("ClientName")]
        public List<string> ClientName { set; get; } = new List<string>();

        /// <summary>
        /// Ipアドレス バージョン
        /// </summary>
        [JsonProperty("IPVersion")]
        public int IpVersion { set; get; } = int.Parse("1");

        /// <summary>
        /// Ipアドレス V4
        /// </summary>
        [JsonProperty("IPv4address")]
        public string IpV4Address { set; get; } = string.Empty;

        /// <summary>
        /// Ipアドレス V6
        /// </summary>
        [JsonProperty("IPv6address")]
        public string IpV6Address { set; get; } = string.Empty;

        /// <summary>
        /// HostName
        /// </summary>
        [JsonProperty("HostName")]
        public string HostName { set; get; } = string.Empty;

        /// <summary>
        /// MACアドレス
        /// </summary>
        [JsonProperty("MACaddress")]
        public string MacAddress { set; get; } = string.Empty;

        /// <summary>
        /// LoginID
        /// </summary>
        [JsonProperty("LoginID")]
        public string LoginId { set; get; } = string.Empty;

        /// <summary>
        /// LoginPW
        /// </summary>
        [JsonProperty("LoginPW")]
        public string LoginPw { set; get; } = string.Empty;
    }

    /// <summary>
    /// Class to Deserialize RqMobileData Json to object
    /// クライアント情報詳細 GW （アプリを使用する設備に紐づく機器）用
    /// </summary>
    public class ClientInfoDetailGw : ClientInfoDetail
    {
        /// <summary>
        /// クライアントグループID
        /// </summary>
        [JsonProperty("ClientGroupID")]
        public int ClientGroupId { set; get; }
    }

    /// <summary>
    /// 着信先情報詳細
    /// </summary>
    [JsonObject()]
    public class AddressBookDetail
    {
        /// <summary>
        /// 着信先
        /// </summary>
        [JsonProperty()]
        public List<string> CallToNo { set; get; }

        /// <summary>
        /// 着信名
        /// </summary>
        [JsonProperty()]
        public List<string> CallToName_lang0 { set; get; }

        /// <summary>
        /// 端末種別１
        /// </summary>
        [JsonProperty()]
        public List<int> DeviceType { set; get; }

        /// <summary>
        /// スライダー種別
        /// </summary>
        [JsonProperty()]
        public List<int> SliderType { set; get; }

        /// <summary>
        /// 音声コーデック種別
        /// </summary>
        [JsonProperty()]
        public List<int> AudioCodecType { set; get; }
    }

    /// <summary>
    /// 着信先情報詳細
    /// </summary>
    [JsonObject()]
    public class RoomCallInfoDetail
    {
        /// <summary>
        /// スマホへの通話フラグ
        /// </summary>
        [JsonProperty()]
        public int MobileCall { set; get; }

        /// <summary>
        /// 着信先
        /// </summary>
        [JsonProperty()]
        public List<string> TermNo { set; get; } = new List<string>();
    }

    /// <summary>
    /// ゲートウェイ経由モデルグループ情報詳細
    /// </summary>
    [JsonObject()]
    public class GWGroupDetail
    {
        /// <summary>
        /// グループ番号
        /// </summary>
        [JsonProperty()]
        public string ClientGroupNo { set; get; }

        /// <summary>
        /// クライアントグループ名
        /// </summary>
        [JsonProperty()]
        public List<string> ClientGroupName { set; get; }

        /// <summary>
        /// クライアントID
        /// </summary>
        [JsonProperty()]
        public List<string> ClientID { set; get; }
    }
}
