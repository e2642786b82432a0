/*
 * Classes that Newtonsoft.Json fills from the GetPropertyList reply. GetPropertyListResponse
 * carries the status code, any AWSException and a list of GetPropertyListData, one entry per
 * property. Each entry may hold a Manager whose UserAttributes list gives name-value pairs.
 * Properties without JsonProperty still bind, since Newtonsoft maps public properties by name by
 * default.
 */
namespace SupportTool.Ixg.Dialogs
{
    using Newtonsoft.Json;
    using SupportTool.Ixg.Commons;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// AWSのGetPropertyListにて返却値を格納するクラス
    /// </summary>
    public class UserAttribute
    {
        #region プロパティ宣言
        /// <summary>
        /// Attribute key; together with Value it forms one name-value pair in the manager's
        /// attribute list.
        /// </summary>
        public string Name { get; set; }
        public string Value { get; set; }
        [JsonProperty()]
        public string ErrorNo { get; set; }
        #endregion
    }

    /// <summary>
    /// AWSのGetPropertyListにて返却値を格納するクラス
    /// </summary>
    public class Manager
    {
        #region プロパティ宣言
        public string Username { get; set; }
        /// <summary>
        /// Stays null when the JSON lacks this key, as nothing here initializes it.
        /// </summary>
        public List<UserAttribute> UserAttributes { get; set; }
        /// <summary>
        /// Newtonsoft parses the JSON date string into this DateTime; a missing key leaves
        /// DateTime.MinValue.
        /// </summary>
        public DateTime UserCreateDate { get; set; }
        public DateTime UserLastModifiedDate { get; set; }
        public bool Enabled { get; set; }
        public string UserStatus { get; set; }
        #endregion
    }

    /// <summary>
    /// AWSのGetPropertyListにて返却値を格納するクラス
    /// </summary>
    public class GetPropertyListData
    {
        #region プロパティ宣言
        public string PropertyAddress { get; set; }
        public string SettingDataCreationCompanyInfo { get; set; }
        public string ConstructionCompanyInfo { get; set; }
        public string CountryCode { get; set; }
        public int PropertyID { get; set; }
        public List<string> PropertyName { get; set; }
        public string TelephoneInfo { get; set; }
        public int LastUploadTime { get; set; }
        /// <summary>
        /// Null when the JSON has no Manager object or it is null.
        /// </summary>
        public Manager Manager { get; set; }
        /// <summary>
        /// Payer
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public EPayer? Payer { get; set; }
        #endregion
    }

    /// <summary>
    /// AWSのGetPropertyListにて返却値を格納するクラス
    /// </summary>
    public class GetPropertyListResponse : IAWSResponse
    {
        #region プロパティ宣言
        /// <summary>
        /// ステータスコード
        /// </summary>
        public int StatusCode { get; set; }
        /// <summary>
        /// データ
        /// </summary>
        public List<GetPropertyListData> Data { get; set; }

        /// <summary>
        /// AWS SDK exception
        /// </summary>
        [JsonProperty()]
        public AWSManageSiteException AWSException { get; set; }
        #endregion
    }
}
