// Stand-in for SharpSerializer (Polenter.Serialization), which NuGet does not serve here:
// the XML form of the node tree (one element per value, named after its kind).
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Polenter.SharpSerializer.Exceptions;

namespace Polenter.SharpSerializer
{
    internal static class XmlFormat
    {
        public static void Write(Node root, Stream stream, Encoding encoding)
        {
            var settings = new XmlWriterSettings { Encoding = encoding ?? Encoding.UTF8, Indent = true, CloseOutput = false, CheckCharacters = false };
            using (var writer = XmlWriter.Create(stream, settings))
                new XDocument(ToElement(root)).Save(writer);
        }

        public static Node Read(Stream stream)
        {
            using (var reader = XmlReader.Create(stream, new XmlReaderSettings { CloseInput = false, CheckCharacters = false }))
                return FromElement(XDocument.Load(reader).Root);
        }

        private static XElement ToElement(Node node)
        {
            var element = new XElement(node.Kind.ToString());
            if (node.Name != null)
                element.SetAttributeValue("name", node.Name);
            if (node.TypeName != null)
                element.SetAttributeValue("type", node.TypeName);
            if (node.Id != 0)
                element.SetAttributeValue("id", node.Id);
            if (node.Value != null)
                element.SetAttributeValue("value", node.Value);
            foreach (var child in node.Children)
                element.Add(ToElement(child));
            return element;
        }

        private static Node FromElement(XElement element)
        {
            if (!Enum.TryParse(element.Name.LocalName, out NodeKind kind))
                throw new DeserializingException("Unknown element " + element.Name);
            var node = new Node
            {
                Kind = kind,
                Name = (string)element.Attribute("name"),
                TypeName = (string)element.Attribute("type"),
                Value = (string)element.Attribute("value"),
                Id = (int?)element.Attribute("id") ?? 0
            };
            foreach (var child in element.Elements())
                node.Children.Add(FromElement(child));
            return node;
        }
    }
}
