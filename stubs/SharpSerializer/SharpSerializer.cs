// Stand-in for SharpSerializer (Polenter.Serialization), which NuGet does not serve here:
// writes an object graph (public properties, lists, arrays, dictionaries, nested objects, their
// type names) to XML or binary and reads it back.
using System;
using System.IO;
using Polenter.Serialization.Advanced.Binary;
using Polenter.SharpSerializer;

namespace Polenter.Serialization
{
    public sealed class SharpSerializer
    {
        private readonly SharpSerializerXmlSettings xmlSettings;
        private readonly SharpSerializerBinarySettings binarySettings;

        public SharpSerializer() : this(new SharpSerializerXmlSettings())
        {
        }

        public SharpSerializer(SharpSerializerXmlSettings settings)
        {
            xmlSettings = settings ?? throw new ArgumentNullException(nameof(settings));
        }

        public SharpSerializer(SharpSerializerBinarySettings settings)
        {
            binarySettings = settings ?? throw new ArgumentNullException(nameof(settings));
        }

        public void Serialize(object data, Stream stream)
        {
            if (xmlSettings != null)
            {
                var node = new GraphWriter(xmlSettings.GetTypeNameConverter(), xmlSettings.GetAttributesToIgnore(), xmlSettings.Culture).Write("Root", data);
                XmlFormat.Write(node, stream, xmlSettings.Encoding);
            }
            else
            {
                var node = new GraphWriter(binarySettings.GetTypeNameConverter(), binarySettings.GetAttributesToIgnore(), null).Write("Root", data);
                BinaryFormat.Write(node, stream, binarySettings.Encoding);
            }
        }

        public void Serialize(object data, string filename)
        {
            using (var stream = new FileStream(filename, FileMode.Create, FileAccess.Write))
                Serialize(data, stream);
        }

        public object Deserialize(Stream stream)
        {
            if (xmlSettings != null)
                return new GraphReader(xmlSettings.GetTypeNameConverter(), xmlSettings.GetAttributesToIgnore(), xmlSettings.Culture).Read(XmlFormat.Read(stream));
            return new GraphReader(binarySettings.GetTypeNameConverter(), binarySettings.GetAttributesToIgnore(), null).Read(BinaryFormat.Read(stream, binarySettings.Encoding));
        }

        public object Deserialize(string filename)
        {
            using (var stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
                return Deserialize(stream);
        }
    }
}

namespace Polenter.SharpSerializer.Exceptions
{
    /// <summary>The data read is not a graph this serializer wrote.</summary>
    public class DeserializingException : Exception
    {
        public DeserializingException(string message) : base(message)
        {
        }
    }
}
