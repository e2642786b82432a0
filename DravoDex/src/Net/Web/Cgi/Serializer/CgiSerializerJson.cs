/*
 * JSON version of ICgiSerializer. It writes request objects as UTF-8 JSON into a request stream,
 * reads response streams into a given type, and flattens request objects into name/value pairs.
 * Every request type must carry JsonObjectAttribute, or an ArgumentException is thrown. Each call
 * builds new settings that skip null values and use CustomConverterList followed by the converters
 * found once by the static constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace DravoDex.Net.Web.Cgi.Serializer
{
    public class CgiSerializerJson : ICgiSerializer
    {
        /// <summary>
        /// The default converter list is filled once in the static constructor and shared by all
        /// instances.
        /// </summary>
        private static readonly IReadOnlyList<JsonConverter> _defaultConverterList;

        public static JsonSerializerSettings _JsonSerializerSettingsCreate()
        {
            // Custom converters come first, and Newtonsoft uses the first converter in the list
            // whose CanConvert matches. Because the settings are rebuilt for each call, converters
            // added to CustomConverterList later still apply to later calls.
            return new JsonSerializerSettings()
            {
                NullValueHandling = NullValueHandling.Ignore,
                Converters = CustomConverterList.Concat(_defaultConverterList).ToList(),
            };
        }

        /// <summary>
        /// This is a shared static list, so adding to it affects every CgiSerializerJson.
        /// </summary>
        public static List<JsonConverter> CustomConverterList { get; } = new List<JsonConverter>();

        static CgiSerializerJson()
        {
            var myNamespace = typeof(CgiSerializerJson).Namespace + ".JsonConverters";
            // This picks up every JsonConverter subclass in the namespace "<this class's
            // namespace>.JsonConverters" in this assembly. Each one needs a public parameterless
            // constructor, otherwise Activator throws and the type fails to initialize.
            _defaultConverterList = Assembly.GetExecutingAssembly().GetTypes()
                .Where(x => x.Namespace == myNamespace && x.IsSubclassOf(typeof(JsonConverter)))
                .Select(x => (JsonConverter)Activator.CreateInstance(x)).ToList();
        }

        public string ContentType { get { return "application/json; charset=utf-8"; } }

        /// <summary>
        /// リクエストボディにリクエストデータを格納します
        /// </summary>
        /// <param name="requestStream"></param>
        /// <param name="requestParam"></param>
        public void RequestToStream(Stream requestStream, object requestParam)
        {
            // A null request writes nothing and leaves the body empty.
            if (requestParam == null)
                return;

            // The attribute check is made on the runtime type of the object passed in.
            if (requestParam.GetType().GetCustomAttribute(typeof(JsonObjectAttribute)) == null)
                throw new ArgumentException("Classに" + typeof(JsonObjectAttribute).FullName + "属性を設定してください", "requestParam");

            // Null-valued properties are left out because the settings use
            // NullValueHandling.Ignore.
            var jsonStr = JsonConvert.SerializeObject(requestParam, Newtonsoft.Json.Formatting.None, _JsonSerializerSettingsCreate());
            // Encoding.UTF8.GetBytes never adds a byte order mark, so the body is plain UTF-8
            // JSON.
            var bytes = global::System.Text.Encoding.UTF8.GetBytes(jsonStr);
            requestStream.Write(bytes, 0, bytes.Length);
        }
        public async Task RequestToStreamAsync(Stream requestStream, object requestParam)
        {
            if (requestParam == null)
                return;

            if (requestParam.GetType().GetCustomAttribute(typeof(JsonObjectAttribute)) == null)
                throw new ArgumentException("Classに" + typeof(JsonObjectAttribute).FullName + "属性を設定してください", "requestParam");

            var jsonStr = JsonConvert.SerializeObject(requestParam, Newtonsoft.Json.Formatting.None, _JsonSerializerSettingsCreate());
            var bytes = global::System.Text.Encoding.UTF8.GetBytes(jsonStr);
            // Like the synchronous version, this neither flushes nor closes the stream; that is
            // left to the caller.
            await requestStream.WriteAsync(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// リスポンスストリームからレスポンスデータを取得します
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="responseStream"></param>
        /// <returns></returns>
        public T StreamToResponse<T>(Stream responseStream)
        {
            // The whole response is read into memory and decoded as UTF-8 before parsing starts,
            // so the source stream is consumed to its end.
            using (var ms = new MemoryStream())
            {
                responseStream.CopyTo(ms);
                ms.Position = 0;

                return JsonConvert.DeserializeObject<T>(global::System.Text.Encoding.UTF8.GetString(ms.ToArray()), _JsonSerializerSettingsCreate());
            }
        }
        public async Task<T> StreamToResponseAsync<T>(Stream responseStream)
        {
            using (var ms = new MemoryStream())
            {
                await responseStream.CopyToAsync(ms);
                ms.Position = 0;

                return JsonConvert.DeserializeObject<T>(global::System.Text.Encoding.UTF8.GetString(ms.ToArray()), _JsonSerializerSettingsCreate());
            }
        }

        /// <summary>
        /// requestParamに属性設定されたプロパティ情報を返します
        /// </summary>
        /// <param name="requestParam"></param>
        /// <returns></returns>
        public IEnumerable<KeyValuePair<string, string>> KeyValuePairs(object requestParam)
        {
            // A null request gives an empty list, not an exception.
            var result = new List<KeyValuePair<string, string>>();
            if (requestParam == null)
                return result;

            Type myType = requestParam.GetType();
            if (myType.GetCustomAttribute(typeof(JsonObjectAttribute)) == null)
                throw new ArgumentException("Classに" + typeof(JsonObjectAttribute).FullName + "属性を設定してください", "requestParam");
            // Only properties marked with JsonPropertyAttribute are included, and each key is the
            // CLR property name, not the attribute's PropertyName.
            foreach (var property in myType.GetProperties().Where(x => x.GetCustomAttribute(typeof(JsonPropertyAttribute)) != null))
            {
                var cgiProperty = (JsonPropertyAttribute)property.GetCustomAttribute(typeof(JsonPropertyAttribute));
                // Values use ToString, not the JSON converters, so they follow default formatting.
                // A null value is skipped only when the attribute sets NullValueHandling to
                // Ignore; otherwise it is sent as an empty string.
                var dataStr = property.GetValue(requestParam)?.ToString();
                if (dataStr == null && cgiProperty.NullValueHandling == NullValueHandling.Ignore)
                    continue;
                result.Add(new KeyValuePair<string, string>(property.Name, dataStr ?? ""));
            }
            return result;
        }
    }
}
