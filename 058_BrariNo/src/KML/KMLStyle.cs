using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using BrariNo;

namespace KML
{
    /// <summary>
    /// KML Style: icon, label, line and polygon parts, each optional. Colours are read and written
    /// in KML's aabbggrr order.
    /// </summary>
    public sealed class KMLStyle : ICloneable, IXElement
    {
        public string ID;
        public KMLStyleIcon Icon;
        public KMLStyleLabel Label;
        public KMLStyleLine Line;
        public KMLStylePolygon Fill;

        public KMLStyle() { }

        /// <summary>
        /// A style for lines and areas, with an ID of its own so a file can refer to it.
        /// </summary>
        public KMLStyle(System.Drawing.Color fillColor, System.Drawing.Color lineColor, double lineWidth = 1.0)
        {
            ID = Guid.NewGuid().ToString();
            Fill = new KMLStylePolygon { Color = fillColor };
            Line = new KMLStyleLine { Color = lineColor, Width = lineWidth };
        }

        /// <summary>
        /// A copy of another style under a new ID.
        /// </summary>
        public KMLStyle(KMLStyle from)
        {
            Icon = (KMLStyleIcon)from.Icon?.Clone();
            Label = (KMLStyleLabel)from.Label?.Clone();
            Line = (KMLStyleLine)from.Line?.Clone();
            Fill = (KMLStylePolygon)from.Fill?.Clone();
            ID = Guid.NewGuid().ToString();
        }

        public KMLStyle(XElement node)
        {
            ID = node.Attribute(Const.NODE_ID)?.Value;
            var n = node.nodeElement(Const.NODE_ICON_STYLE);
            if (n != null)
            {
                var icon = n.nodeElement(Const.NODE_ICON);
                Icon = new KMLStyleIcon(icon == null ? "" : icon.nodeValue("href")) { Heading = double.Parse(n.nodeValue(Const.NODE_HEADING, "0"), KMLExtenders.ci) };
                Icon.read(n);
            }
            n = node.nodeElement(Const.NODE_LABEL_STYLE);
            if (n != null) (Label = new KMLStyleLabel()).read(n);
            n = node.nodeElement(Const.NODE_LINE_STYLE);
            if (n != null)
            {
                Line = new KMLStyleLine { Width = double.Parse(n.nodeValue("width", "1"), KMLExtenders.ci) };
                Line.read(n);
            }
            n = node.nodeElement(Const.NODE_POLY_STYLE);
            if (n != null)
            {
                Fill = new KMLStylePolygon { Fill = n.nodeValue("fill", "1") != "0", Outline = n.nodeValue("outline", "1") != "0" };
                Fill.read(n);
            }
        }

        public XElement ToXElement()
        {
            var node = new XElement(Const.NODE_STYLE);
            if (!string.IsNullOrEmpty(ID)) node.Add(new XAttribute(Const.NODE_ID, ID));
            if (Icon != null)
                node.Add(Icon.write(Const.NODE_ICON_STYLE,
                    new XElement(Const.NODE_HEADING, Icon.Heading.ToString(KMLExtenders.ci)),
                    new XElement(Const.NODE_ICON, new XElement("href", Icon.Href))));
            if (Label != null) node.Add(Label.write(Const.NODE_LABEL_STYLE));
            if (Line != null) node.Add(Line.write(Const.NODE_LINE_STYLE, new XElement("width", Line.Width.ToString(KMLExtenders.ci))));
            if (Fill != null) node.Add(Fill.write(Const.NODE_POLY_STYLE, new XElement("fill", Fill.Fill ? 1 : 0), new XElement("outline", Fill.Outline ? 1 : 0)));
            return node;
        }

        /// <summary>
        /// The style's content without its ID: styles that look the same give the same hash.
        /// </summary>
        public string GetHash()
        {
            var node = ToXElement();
            node.Attribute(Const.NODE_ID)?.Remove();
            return node.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Same content, whatever the IDs.
        /// </summary>
        public bool IsEqual(KMLStyle to) => to != null && GetHash() == to.GetHash();

        public object Clone()
        {
            return new KMLStyle(this) { ID = ID };
        }
    }

    /// <summary>
    /// LabelStyle, and the colour (and scale) that the other style parts share.
    /// </summary>
    public class KMLStyleLabel : ICloneable
    {
        public System.Drawing.Color Color = System.Drawing.Color.White;
        public double Scale = 1.0;

        public object Clone() => MemberwiseClone();

        internal void read(XElement n)
        {
            Color = n.nodeValue(Const.NODE_COLOR, "ffffffff").ToColor();
            Scale = double.Parse(n.nodeValue("scale", "1"), KMLExtenders.ci);
        }

        internal XElement write(string name, params object[] content)
        {
            return new XElement(name,
                new XElement(Const.NODE_COLOR, string.Format("{0:x2}{1:x2}{2:x2}{3:x2}", Color.A, Color.B, Color.G, Color.R)),
                // LineStyle and PolyStyle have no scale in KML.
                this is KMLStyleLine || this is KMLStylePolygon ? null : new XElement("scale", Scale.ToString(CultureInfo.InvariantCulture)),
                content);
        }
    }

    public sealed class KMLStyleLine : KMLStyleLabel
    {
        public double Width = 1.0;
    }

    public sealed class KMLStylePolygon : KMLStyleLabel
    {
        public bool Fill = true;
        public bool Outline = true;
    }

    public sealed class KMLStyleIcon : KMLStyleLabel
    {
        public string Href;
        public double Heading;

        public KMLStyleIcon(string href)
        {
            Href = href;
        }
    }

    /// <summary>
    /// StyleMap: the styles used for the normal and the highlighted state.
    /// </summary>
    public sealed class KMLStyleMap : ICloneable, IXElement
    {
        public string ID;
        public string styleIdNormal;
        public string styleIdHighlight;

        private KMLStyleMap() { }

        public KMLStyleMap(XElement node)
        {
            ID = node.Attribute(Const.NODE_ID)?.Value;
            foreach (var pair in node.Elements().Where(p => p.Name.LocalName == Const.NODE_PAIR))
            {
                var url = pair.nodeValue(Const.NODE_STYLE_URL).Replace("#", "");
                if (pair.nodeValue("key") == Const.NODE_HIGHLIGHT) styleIdHighlight = url;
                else styleIdNormal = url;
            }
        }

        public XElement ToXElement()
        {
            return new XElement(Const.NODE_STYLE_MAP, new XAttribute(Const.NODE_ID, ID),
                new XElement(Const.NODE_PAIR, new XElement("key", "normal"), new XElement(Const.NODE_STYLE_URL, "#" + styleIdNormal)),
                new XElement(Const.NODE_PAIR, new XElement("key", Const.NODE_HIGHLIGHT), new XElement(Const.NODE_STYLE_URL, "#" + styleIdHighlight)));
        }

        public object Clone() => new KMLStyleMap { ID = ID, styleIdNormal = styleIdNormal, styleIdHighlight = styleIdHighlight };
    }
}
