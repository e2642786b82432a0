/*
 * Copies an object graph by serializing it with BinaryFormatter into a memory stream, rewinding,
 * then deserializing; the type must be serializable by that formatter.
 */
namespace DravoDex.Net.System {
    public static class ObjectExtensions {
        public static T DeepClone<T>(this T obj) {
            using(var ms = new global::System.IO.MemoryStream() ) {
                var bf = new global::System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                bf.Serialize(ms, obj);
                ms.Position = 0;
                return (T) bf.Deserialize(ms);
            }
        }
    }
}
