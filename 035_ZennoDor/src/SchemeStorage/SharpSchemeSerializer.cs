/*
 * Serializes scheme objects with SharpSerializer, building a new serializer from the shared XML
 * settings for every call. The byte-array overload writes into a MemoryStream. Deserialize returns
 * the default value instead of throwing when the stored object is not of the requested type.
 */
using System.IO;
using Polenter.Serialization;
using Polenter.Serialization.Advanced;

namespace ZennoDor.SchemeStorage
{
    public class SharpSchemeSerializer : ISchemeSerializer
    {
        private readonly SharpSerializerXmlSettings settings;

        public SharpSchemeSerializer(SharpSerializerXmlSettings settings)
        {
            this.settings = settings;
        }

        public void Serialize(Stream stream, object obj)
        {
            GetSerializer().Serialize(obj, stream);
        }

        public byte[] Serialize(object obj)
        {
            using (var stream = new MemoryStream())
            {
                Serialize(stream, obj);
                return stream.ToArray();
            }
        }

        public T Deserialize<T>(Stream stream)
        {
            var result = GetSerializer().Deserialize(stream);
            // For example, asking for T = string when the stream holds some other object type
            // gives null rather than an InvalidCastException.
            return result is T typedResult ? typedResult : default(T);
        }

        /// <summary>
        /// A fresh SharpSerializer per call keeps calls from sharing serializer state; only the
        /// settings object is reused.
        /// </summary>
        private SharpSerializer GetSerializer() => new SharpSerializer(this.settings);
    }
}
