/*
 * Converter for DateTime and DateTime? that writes only the date part as yyyy-MM-dd and reads any
 * string that DateTime.TryParse accepts.
 */
using System;
using Newtonsoft.Json;


namespace DravoDex.Net.Web.Cgi.JsonConverters
{
    /// <summary>
    /// DateTime型専用のコンバータなので、日時判定形式を変更（yyyy-MM-dd）
    /// </summary>
    public class JsonDateConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(DateTime?) || objectType == typeof(DateTime);
        }
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (objectType == typeof(DateTime?) || objectType == typeof(DateTime))
            {
                // Parsing uses the current culture and keeps any time part in the input, and a
                // null or unparsable token returns null.
                if (!DateTime.TryParse(reader.Value?.ToString(), out var dt))
                    return null;
                else
                    return dt;
            }
            return reader.Value;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // A DateTime? that has a value arrives boxed as a plain DateTime, so the cast to
            // DateTime? succeeds and only the date part is written.
            if (value is DateTime || value is DateTime?)
                writer.WriteValue(((DateTime?)value)?.ToString("yyyy-MM-dd"));
            else
                writer.WriteValue(value ?? "");
        }
    }
}
