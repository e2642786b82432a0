/*
 * Json.NET contract resolver that replaces the value provider of each property carrying
 * JsonEncryptionAttribute, so its value is encrypted when serialized and decrypted when
 * deserialized.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace QuaviLin.Security
{
    public class JsonPropertyValueEncryptionResolver : DefaultContractResolver
    {
        protected override IList<JsonProperty> CreateProperties(
            System.Type type,
            MemberSerialization memberSerialization)
        {
            IList<JsonProperty> properties = base.CreateProperties(type, memberSerialization);
            // Only properties that are neither readable nor writable are excluded; each remaining
            // one is checked for the attribute.
            IEnumerable<JsonProperty> propertiesToEncrypt = properties.Where(p => p.Readable || p.Writable);

            foreach (JsonProperty propertyToEncrypt in propertiesToEncrypt)
            {
                // The lookup uses the CLR member name, not the JSON name; for a field GetProperty
                // yields null, and the null-conditional then skips it.
                PropertyInfo targetProperty = type.GetProperty(propertyToEncrypt.UnderlyingName);
                var encryptAttribute = targetProperty?.GetCustomAttribute<JsonEncryptionAttribute>(true);

                if (encryptAttribute == null)
                {
                    continue;
                }

                propertyToEncrypt.ValueProvider = new JsonStringValueEncryptionProvider(targetProperty);
            }

            return properties;
        }
    }
}
