/*
 * Serializes scheme objects to compact JSON through one shared Json.NET serializer that writes a
 * type name for every object, using simple assembly names, and resolves types through
 * OwnTypesBinder. The byte-array overload serializes into a MemoryStream, and Deserialize reads
 * back into the requested type.
 */
using System.IO;
using Newtonsoft.Json;

namespace ZennoDor.SchemeStorage
{
    public class JsonSchemeSerializer : ISchemeSerializer
    {
        private const Formatting JsonFormatting = Formatting.None;
        private const TypeNameHandling JsonTypeHandling = TypeNameHandling.Objects;

        readonly JsonSerializer serializer = new JsonSerializer
        {
            Formatting = JsonFormatting,
            TypeNameHandling = JsonTypeHandling,
            TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple,
            SerializationBinder = new OwnTypesBinder()
        };

        public void Serialize(Stream stream, object obj)
        {
            // Disposing the writers also closes the caller's stream, so the stream cannot be
            // reused afterwards.
            using (var textWriter = new StreamWriter(stream))
            using (var jsonWriter = new JsonTextWriter(textWriter))
            {
                serializer.Serialize(jsonWriter, obj);
            }
        }

        public byte[] Serialize(object obj)
        {
            using (var stream = new MemoryStream())
            {
                Serialize(stream, obj);
                // MemoryStream.ToArray still works after the inner Serialize has closed the
                // stream.
                return stream.ToArray();
            }
        }

        public T Deserialize<T>(Stream stream)
        {
            // As with writing, disposing the readers closes the caller's stream once the object
            // has been read.
            using (var textWriter = new StreamReader(stream))
            using (var jsonWriter = new JsonTextReader(textWriter))
            {
                return serializer.Deserialize<T>(jsonWriter);
            }
        }
    }
}
