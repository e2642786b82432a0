/*
 * JSON-bound holder for a single MAC address string, read through Newtonsoft.
 */
namespace SupportTool.Ixg.Dialogs
{
    using Newtonsoft.Json;

    public class GwaMacAddressData
    {
        /// <summary>
        /// MACアドレス
        /// </summary>
        [JsonProperty]
        public string MACaddress { get; set; }
    }
}
