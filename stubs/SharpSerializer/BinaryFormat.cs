// Stand-in for SharpSerializer (Polenter.Serialization), which NuGet does not serve here:
// the binary form of the node tree (kind byte, name, type name, then value or children).
using System.IO;
using System.Text;
using Polenter.SharpSerializer;
using Polenter.SharpSerializer.Exceptions;

namespace Polenter.Serialization.Advanced.Binary
{
    internal static class BinaryFormat
    {
        public static void Write(Node root, Stream stream, Encoding encoding)
        {
            using (var writer = new BinaryWriter(stream, encoding ?? Encoding.UTF8, true))
                Write(writer, root);
        }

        public static Node Read(Stream stream, Encoding encoding)
        {
            using (var reader = new BinaryReader(stream, encoding ?? Encoding.UTF8, true))
                return Read(reader);
        }

        private static void Write(BinaryWriter writer, Node node)
        {
            writer.Write((byte)node.Kind);
            WriteText(writer, node.Name);
            WriteText(writer, node.TypeName);
            WriteText(writer, node.Value);
            writer.Write(node.Id);
            writer.Write(node.Children.Count);
            foreach (var child in node.Children)
                Write(writer, child);
        }

        private static Node Read(BinaryReader reader)
        {
            var kind = reader.ReadByte();
            if (kind > (byte)NodeKind.Reference)
                throw new DeserializingException("Unknown node kind " + kind);
            var node = new Node { Kind = (NodeKind)kind, Name = ReadText(reader), TypeName = ReadText(reader), Value = ReadText(reader), Id = reader.ReadInt32() };
            var count = reader.ReadInt32();
            for (var i = 0; i < count; i++)
                node.Children.Add(Read(reader));
            return node;
        }

        private static void WriteText(BinaryWriter writer, string text)
        {
            writer.Write(text != null);
            if (text != null)
                writer.Write(text);
        }

        private static string ReadText(BinaryReader reader) => reader.ReadBoolean() ? reader.ReadString() : null;
    }
}
