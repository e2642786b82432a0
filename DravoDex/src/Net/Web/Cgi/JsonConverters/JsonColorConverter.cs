/*
 * Newtonsoft.Json converter that writes WPF Color and Color? values as "rgb(r, g, b)" strings and
 * parses them back, without the alpha channel.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Media;
using Newtonsoft.Json;


namespace DravoDex.Net.Web.Cgi.JsonConverters
{
    /// <summary>
    /// Color型専用のコンバータ
    /// </summary>
    public class JsonColorConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(Color) || objectType == typeof(Color?);
        }

        /// <summary>
        /// Spaces after each comma are optional, and there is no alpha group.
        /// </summary>
        static readonly Regex _regex = new Regex(@"rgb\((?<r>\d+), *(?<g>\d+), *(?<b>\d+)\)");

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }
            // The match is not anchored, so surrounding text is ignored. "rgb(10,20,30)" gives
            // R=10, G=20, B=30, and FromRgb sets alpha to 255. No match gives empty groups, so
            // byte.Parse throws, and a component above 255 overflows.
            var m = _regex.Match(reader.Value.ToString());
            return Color.FromRgb(byte.Parse(m.Groups["r"].ToString()), byte.Parse(m.Groups["g"].ToString()), byte.Parse(m.Groups["b"].ToString()));
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            switch (value)
            {
                case Color color:
                    // Color with R=255, G=0, B=128 is written as "rgb(255, 0, 128)", so alpha is
                    // lost on a round trip.
                    writer.WriteValue($"rgb({color.R}, {color.G}, {color.B})");
                    break;
                default:
                    writer.WriteValue(value ?? "");
                    break;
            }
        }
    }
}
