using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using BrariNo;
using static KML.KMLExtenders;

namespace KML
{
    /// <summary>
    /// Line KML object (Placemark with a LineString). Exterior, the corridor width around the line,
    /// is kept in the metadata under "EXTERIOR" like a point's radius.
    /// </summary>
    public sealed class KMLPolyline : KMLMultipointObject, IXElement
    {
        const string NAME_EXTERIOR = "EXTERIOR";

        public int Exterior
        {
            get { return Metadata.SafeGet(NAME_EXTERIOR, 0); }
            set { Metadata.SafeSet(NAME_EXTERIOR, value); }
        }

        public KMLPolyline()
        {
            Points = new List<KMLSinglePoint>();
        }

        public KMLPolyline(Guid ID, String Name, KMLStyle style, IEnumerable<KMLSinglePoint> points)
            : base(ID, Name, style, points) { }

        public KMLPolyline(KMLFolder parentFolder, XElement node, int defaultExterior)
        {
            this.readPlacemark(parentFolder, node);
            var nLine = node.nodeElement(Const.NODE_LINESTRING);
            AltitudeMode = nLine.readAltitudeMode();
            Points = nLine.readPoints();
            copyMetadataFrom(node);
            // As with a point's radius: a value from the file wins, the default is added only when
            // positive.
            if (!Metadata.ContainsKey(NAME_EXTERIOR) && defaultExterior > 0)
                Metadata.Add(NAME_EXTERIOR, new KMLMetaItem(NAME_EXTERIOR, defaultExterior.ToString()));
        }

        public override XElement ToXElement()
        {
            return this.placemarkToXElement(new XElement(Const.NODE_LINESTRING, this.altitudeModeNode(), new XElement(Const.NODE_COORDINATES, Points.FromCoordinates())));
        }

        public override object Clone()
        {
            return this.copyTo(new KMLPolyline(ID, Name, style != null ? style.Clone() as KMLStyle : null, Points.Select(p => (KMLSinglePoint)p.Clone())));
        }
    }

    /// <summary>
    /// Polygon KML object: the outer ring in Points, inner rings in Holes.
    /// </summary>
    public sealed class KMLPolygon : KMLMultipointObject, IXElement
    {
        public List<List<KMLSinglePoint>> Holes = new List<List<KMLSinglePoint>>();

        public KMLPolygon()
        {
            Points = new List<KMLSinglePoint>();
        }

        public KMLPolygon(Guid ID, String Name, KMLStyle style, IEnumerable<KMLSinglePoint> points)
            : base(ID, Name, style, points) { }

        public KMLPolygon(KMLFolder parentFolder, XElement node)
        {
            this.readPlacemark(parentFolder, node);
            var nPoly = node.nodeElement(Const.NODE_POLYGON);
            AltitudeMode = nPoly.readAltitudeMode();
            Points = ring(nPoly.nodeElement(Const.NODE_OUTER));
            Holes = nPoly.Elements().Where(p => p.Name.LocalName == Const.NODE_INNER).Select(ring).ToList();
            copyMetadataFrom(node);
        }

        static List<KMLSinglePoint> ring(XElement boundary)
        {
            return boundary == null ? new List<KMLSinglePoint>() : boundary.nodeElement(Const.NODE_LINEAR_RING).readPoints();
        }

        static XElement ringNode(string name, List<KMLSinglePoint> points)
        {
            return new XElement(name, new XElement(Const.NODE_LINEAR_RING, new XElement(Const.NODE_COORDINATES, points.FromCoordinates())));
        }

        public override XElement ToXElement()
        {
            return this.placemarkToXElement(new XElement(Const.NODE_POLYGON, this.altitudeModeNode(),
                ringNode(Const.NODE_OUTER, Points),
                Holes.Select(h => ringNode(Const.NODE_INNER, h))));
        }

        public override object Clone()
        {
            var result = new KMLPolygon(ID, Name, style != null ? style.Clone() as KMLStyle : null, Points.Select(p => (KMLSinglePoint)p.Clone()));
            result.Holes = Holes.Select(h => h.Select(p => (KMLSinglePoint)p.Clone()).ToList()).ToList();
            return this.copyTo(result);
        }
    }

    /// <summary>
    /// What lines and polygons share when read from and written to a Placemark, in the same form as
    /// KMLPoint.
    /// </summary>
    internal static class KMLMultipointExtenders
    {
        internal static void readPlacemark(this KMLMultipointObject o, KMLFolder parentFolder, XElement node)
        {
            o.Name = node.nodeValue(Const.NODE_NAME);
            o.StyleID = node.nodeValue(Const.NODE_STYLE_URL).Replace("#", "");
            o.Description = node.nodeValue(Const.NODE_DESCRIPTION);
            if (parentFolder is not null) o.ParentGUID = parentFolder.ID;
        }

        internal static KMLAltitudeMode readAltitudeMode(this XElement geometry)
        {
            return Enum.TryParse(geometry.nodeValue(Const.NODE_ALTITUDE_MODE), out KMLAltitudeMode mode) ? mode : KMLAltitudeMode.clampToGround;
        }

        internal static List<KMLSinglePoint> readPoints(this XElement geometry)
        {
            return geometry == null ? new List<KMLSinglePoint>() : geometry.nodeValue(Const.NODE_COORDINATES).ToCoordinates().Select(c => new KMLSinglePoint(c[0], c[1], c[2])).ToList();
        }

        internal static XElement altitudeModeNode(this KMLGeoObject o)
        {
            // clampToGround is left out, as KML treats it as the default.
            return o.AltitudeMode != KMLAltitudeMode.clampToGround ? new XElement(Const.NODE_ALTITUDE_MODE, o.AltitudeMode) : null;
        }

        internal static XElement placemarkToXElement(this KMLMultipointObject o, XElement geometry)
        {
            var node = new XElement(Const.NODE_PLACEMARK, new XElement(Const.NODE_NAME, o.Name));
            if (!string.IsNullOrEmpty(o.Description)) node.Add(new XElement(Const.NODE_DESCRIPTION, o.Description));
            node.Add(geometry);
            if (!string.IsNullOrEmpty(o.StyleID)) node.Add(new XElement(Const.NODE_STYLE_URL, "#" + o.StyleID));
            var metaNode = ((IHasMetadata)o).MetadataToXElement();
            if (metaNode is not null) node.Add(metaNode);
            return node;
        }

        internal static KMLMultipointObject copyTo(this KMLMultipointObject o, KMLMultipointObject to)
        {
            // Style and metadata are copied; Tag and AgSettings stay shared references, as in
            // KMLPoint.Clone.
            to.StyleID = o.StyleID;
            to.Description = o.Description;
            to.AltitudeMode = o.AltitudeMode;
            to.Metadata = o.Metadata.Clone();
            to.Tag = o.Tag;
            to.AgSettings = o.AgSettings;
            return to;
        }
    }
}
