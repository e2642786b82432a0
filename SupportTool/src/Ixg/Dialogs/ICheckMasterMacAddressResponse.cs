using Newtonsoft.Json;
using System.Collections.Generic;

namespace SupportTool.Ixg.Dialogs
{

    /// <summary>
    /// CheckMasterMacAddress用 Request
    /// </summary>
    [JsonObject()]
    public class CheckMasterMacAddressRequest
    {
        /// <summary>
        /// 物件IDリスト
        /// </summary>
        [JsonProperty("PropertyID")]
        public int PropertyId { get; set; }
        /// <summary>
        /// リクエスト名
        /// </summary>
        [JsonProperty("Func")]
        public string Func { get; set; } = "CheckMasterMACaddress";
        /// <summary>
        /// データ
        /// </summary>
        [JsonProperty("Data")]
        public List<string> Data { get; set; } = new List<string>();

    }

    /// <summary>
    /// CheckMasterMacAddress用 Response
    /// </summary>
    [JsonObject()]
    public class CheckMasterMacAddressResponseListData
    {
        /// <summary>
        /// 物件名
        /// </summary>
        [JsonProperty("PropertyName")]
        public List<string> PropertyName { get; set; }
        /// <summary>
        /// 物件ID
        /// </summary>
        [JsonProperty("PropertyID")]
        public int PropertyId { get; set; }
        /// <summary>
        /// マスターMACアドレスリスト
        /// </summary>
        [JsonProperty("MACaddressList")]
        public List<string> MacAddressList { get; set; }
        
    }
   
    /// <summary>
    /// AWSの返却値を格納するクラス(物件IDリスト)
    /// </summary>
    [JsonObject()]
    public class ParamResAws
    {
        /// <summary>
        /// ステータスコード
        /// </summary>
        [JsonProperty()]
        public int StatusCode { get; set; }
        /// <summary>
        /// 物件リスト
        /// </summary>
        [JsonProperty()]
        public List<DataDetail> Data { get; set; }
    }

    /// <summary>
    /// AWSの返却値を格納するクラス(物件IDとネームリスト)
    /// </summary>
    [JsonObject()]
    public class DataDetail
    {
        /// <summary>
        /// 物件ID
        /// </summary>
        [JsonProperty()]
        public string PropertyID { get; set; }
        /// <summary>
        /// 物件名
        /// </summary>
        [JsonProperty()]
        public List<string> PropertyName { get; set; } 
    }
}
