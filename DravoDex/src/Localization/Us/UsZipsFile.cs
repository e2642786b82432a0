/*
 * Reads a UTF-8 JSON file whose top-level object maps each key to a list of state records, each
 * holding an ID, a name and city names, and wraps the result in UsZipsInfo.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace DravoDex.Localization.Us
{
    [JsonObject]
    public class UsZipStateInfo
    {
        /// <summary>州 ID</summary>
        [JsonProperty("stateId")]
        public string StateId { get; set; } = string.Empty;

        /// <summary>州名</summary>
        [JsonProperty("stateName")]
        public string StateName { get; set; } = string.Empty;

        /// <summary>市リスト</summary>
        [JsonProperty("city")]
        public List<string> CityNames { get; set; } = new List<string>();
    }

    public sealed class UsZipsInfo : Dictionary<string, List<UsZipStateInfo>>
    {
        public UsZipsInfo() : base() { }

        public UsZipsInfo(IDictionary<string, List<UsZipStateInfo>> dictionary) : base(dictionary) { }
    }

    public static class UsZipsFile
    {
        public static UsZipsInfo LoadFromFile(string filePath)
        {
            using(var reader = new StreamReader(filePath, Encoding.UTF8))
            {
                // A file containing JSON null deserializes to null, fails the type test and raises
                // InvalidDataException. Malformed JSON throws from Newtonsoft before that point,
                // and the reader is disposed in either case.
                if (new JsonSerializer().Deserialize(reader, typeof(Dictionary<string, List<UsZipStateInfo>>)) is Dictionary<string, List<UsZipStateInfo>> raw)
                {
                    return new UsZipsInfo(raw);
                }
                else
                {
                    throw new InvalidDataException();
                }
            }
        }
    }
}
