/*
 * Defines the KML object model for single geometries: an abstract base that owns identity and
 * metadata, a geo layer that adds style and altitude mode, a multi-point layer, and the point
 * type. Parsing starts at KMLBaseObject.Parse or a folder and reaches constructors that take a
 * Placemark element; they read the name, style, coordinates and ExtendedData into fields and
 * Metadata. Serialising goes the other way through ToXElement, which appends ExtendedData built
 * from Metadata. An object's ID lives in two places, a cached field and an "ID" metadata entry,
 * and the ID property keeps them in step, so Metadata must exist before ID is read or set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Globalization;
using BrariNo;
using static KML.KMLExtenders;

namespace KML
{
    #region Base classes

    /// <summary>
    /// Base KML objects: KMLPoint, KMLPolyline, KMLPolygon, KMLFolder
    /// </summary>
    public abstract class KMLBaseObject : ICloneable, IXElement, BrariNo.IHasMetadata
    {
        protected KMLBaseObject() { }

        /// <summary>
        /// Qualified names in the default KML namespace, used to recognise elements while parsing
        /// and to wrap bare geometry in a Placemark.
        /// </summary>
        protected static readonly XName NAME_FOLDER = nsDEF + "Folder";
        protected static readonly XName NAME_POINT = nsDEF + "Point";
        protected static readonly XName NAME_LINE_STRING = nsDEF + "LineString";
        protected static readonly XName NAME_POLYGON = nsDEF + "Polygon";
        protected static readonly XName NAME_PLACEMARK = nsDEF + "Placemark";

        #region Metadata Properties
        protected const string PROP_ID = "ID";
        #endregion

        /// <summary>
        /// Cache for ID; Guid.Empty means it has not yet been resolved from Metadata.
        /// </summary>
        Guid _ID = Guid.Empty;
        public Guid ID
        {
            // Resolves lazily: the cached field first, then the "ID" metadata entry, and otherwise
            // a new GUID written back into Metadata, so later reads return the same value and it
            // is serialised with the object. For example, an entry holding text that is not a GUID
            // is overwritten with a fresh GUID on the first read.
            get
            {
                if (_ID != Guid.Empty)
                    return _ID;

                if (Metadata.ContainsKey(PROP_ID))
                {
                    if (Guid.TryParse(Metadata[PROP_ID].Value, out _ID))
                        return _ID;
                    else
                    {
                        _ID = Guid.NewGuid();
                        Metadata[PROP_ID].Value = _ID.ToString();
                        return _ID;
                    }
                }
                else
                {
                    _ID = Guid.NewGuid();
                    Metadata.Add(PROP_ID, _ID.ToString());
                    return _ID;
                }
            }
            // Updates the cache and the metadata entry together, adding the entry when it is
            // absent.
            set
            {
                if (Metadata.ContainsKey(PROP_ID))
                    Metadata[PROP_ID].Value = (_ID = value).ToString();
                else
                    Metadata.Add(PROP_ID, (_ID = value).ToString());
            }
        }

        /// <summary>
        /// Set by the parsing constructors to the ID of the enclosing folder; stays null for
        /// top-level objects.
        /// </summary>
        public Guid? ParentGUID;

        public string Name;
        public string Description;

        public object Tag;

        public object AgSettings;

        #region IXElement
        public abstract XElement ToXElement();

        public KMLMetadata Metadata { get; set; }
        XElement BrariNo.IHasMetadata.MetadataToXElement()
        {
            // Reading ID through its getter ensures the "ID" entry exists, so each serialised
            // object carries its identifier in ExtendedData.
            ID = ID;//ADD ID
            if (Metadata is null || !Metadata.Any()) return null;
            return new XElement("ExtendedData", Metadata.Select(p => p.Value.ToXElement()));
        }

        public abstract object Clone();
        public abstract bool IsEqual(KMLBaseObject to);

        /// <summary>
        /// Only ExtendedData children with a name attribute are taken; a key already present is
        /// kept, and later duplicates of a name are ignored.
        /// </summary>
        protected void copyMetadataFrom(XElement node)
        {//EXT DATA
            var nModificationElement = node.nodeElement("ExtendedData");
            if (nModificationElement != null)
            {
                foreach (var item in nModificationElement.Elements().Where(p => p.Attribute("name") != null).Select(p => new KMLMetaItem(p.Attribute("name").Value, p.nodeValue("displayName"), p.nodeValue("value"))))
                    if (!Metadata.ContainsKey(item.Name)) Metadata.Add(item.Name, item);
            }
        }

        /// <summary>
        /// Dispatches on the element name. Bare Point, LineString and Polygon elements are wrapped
        /// in a new Placemark because the constructors read the geometry as a child of a Placemark.
        /// A Placemark is also accepted by local name from any namespace, and any other element
        /// returns null.
        /// </summary>
        public static KMLBaseObject Parse(XElement node)
        {
            if (node.Name == NAME_FOLDER)
                return new KMLFolder(null, node, KMLFile.DefaultExterior);

            if (node.Name == NAME_POINT)
                return new KMLPoint(null, new XElement(NAME_PLACEMARK, node), KMLFile.DefaultExterior);

            if (node.Name == NAME_LINE_STRING)
                return new KMLPolyline(null, new XElement(NAME_PLACEMARK, node), KMLFile.DefaultExterior);

            if (node.Name == NAME_POLYGON)
                return new KMLPolygon(null, new XElement(NAME_PLACEMARK, node));

            if (node.Name == NAME_PLACEMARK || node.Name.LocalName == "Placemark")
                return processPlacemark(null, node, KMLFile.DefaultExterior);

            return null;
        }

        /// <summary>
        /// Picks one geometry, testing Polygon, then Point, then LineString, so a Placemark holding
        /// several kinds yields a single object.
        /// </summary>
        static KMLBaseObject processPlacemark(KMLFolder parentFolder, XElement node, int defaultPointRadius)
        {
            //Geometry geometrycollection, linestring, linearring, model, multigeometry, point, polygon, track, and/or gx:MultiTrack,
            var nItem = node.nodeElement("Polygon") ?? node.nodeElement("Point") ?? node.nodeElement("LineString");
            if (nItem is null) return null;

            if (nItem.Name.LocalName == "Point") return new KMLPoint(parentFolder, node, defaultPointRadius);
            if (nItem.Name.LocalName == "LineString") return new KMLPolyline(parentFolder, node, defaultPointRadius);
            if (nItem.Name.LocalName == "Polygon") return new KMLPolygon(parentFolder, node);

            return null;
        }
        #endregion
    }

    /// <summary>
    /// Single geo object KML file
    /// </summary>
    public abstract class KMLGeoObject : KMLBaseObject, IXElement
    {
        public string StyleID;
        public KMLAltitudeMode AltitudeMode;

        /// <summary>
        /// Style object kept alongside StyleID; the constructors set both from the same style, and
        /// Clone copies it.
        /// </summary>
        internal KMLStyle style;

        internal KMLGeoObject()
        {
            // Gives each geo object an empty metadata dictionary, so ID and metadata access work
            // before anything is parsed.
            Metadata = new KMLMetadata();
        }
    }

    /// <summary>
    /// Base KML Multipoint objects: KMLPolyline, KMLPolygon
    /// </summary>
    public abstract class KMLMultipointObject : KMLPlacemark, IXElement
    {
        public List<KMLSinglePoint> Points;

        protected KMLMultipointObject() { }

        /// <summary>
        /// Points are copied into a new list, so later changes to the caller's sequence do not
        /// reach this object.
        /// </summary>
        protected KMLMultipointObject(KMLStyle style, IEnumerable<KMLSinglePoint> points)
        {
            this.style = style;
            StyleID = style is not null ? style.ID : null;
            Name = "";
            Points = points.ToList();
        }

        protected KMLMultipointObject(KMLStyle style, IEnumerable<KMLSinglePoint> points, KMLMetadata metadataItems)
        {
            this.style = style;
            StyleID = style is not null ? style.ID : null;
            Name = String.Empty;
            Points = points.ToList();
            Metadata = metadataItems ?? new KMLMetadata();
        }

        protected KMLMultipointObject(Guid ID, String Name, KMLStyle style, IEnumerable<KMLSinglePoint> points)
        {
            this.Name = Name;
            this.style = style;
            StyleID = style is not null ? style.ID : null;
            Points = points.ToList();
            this.ID = ID;
        }
        /// <summary>
        /// ID is assigned last because its setter writes into Metadata, which must already be set.
        /// </summary>
        protected KMLMultipointObject(Guid ID, String Name, KMLStyle style, IEnumerable<KMLSinglePoint> points, KMLMetadata metadataItems)
        {
            this.Name = Name;
            this.style = style;
            StyleID = style is not null ? style.ID : null;
            Points = points.ToList();
            Metadata = metadataItems ?? new KMLMetadata();
            this.ID = ID;
        }

        /// <summary>
        /// Points are compared in order with exact double equality, so the same vertices in another
        /// order, or a rounding difference, make the objects unequal. Name, description, style ID,
        /// altitude mode and metadata must match as well.
        /// </summary>
        public override bool IsEqual(KMLBaseObject to)
        {
            if (to is not KMLMultipointObject o) return false;
            if (o.Points.Count != Points.Count ||
                o.StyleID != StyleID ||
                o.AltitudeMode != AltitudeMode ||
                o.Description != Description ||
                !o.Metadata.IsEqual(Metadata) ||
                o.Name != Name) return false;

            for (int i = 0; i < Points.Count; i++)
            {
                if (o.Points[i].Altitude != Points[i].Altitude ||
                    o.Points[i].Lat != Points[i].Lat ||
                    o.Points[i].Lng != Points[i].Lng) return false;
            }

            return Metadata.IsEqual(to.Metadata);
        }
    }
    #endregion

    /// <summary>
    /// Plain coordinate triple used by multi-point objects; Altitude defaults to 0.
    /// </summary>
    public sealed class KMLSinglePoint : ICloneable
    {
        public KMLSinglePoint(double _lat, double _lng, double _alt = 0)
        {
            Lat = _lat;
            Lng = _lng;
            Altitude = _alt;
        }

        public double Lat, Lng, Altitude;

        public object Clone()
        {
            return new KMLSinglePoint(Lat, Lng, Altitude);
        }
    }

    /// <summary>
    /// Single point KML object
    /// </summary>
    public sealed class KMLPoint : KMLPlacemark, IXElement
    {
        const string NAME_RADIUS = "RADIUS";

        public double Lat, Lng;
        public double Altitude, Azimuth;
        /// <summary>
        /// Kept as the "RADIUS" metadata string rather than a field, so it is serialised and
        /// compared with the metadata. Reads return 0 when the entry is missing or cannot be
        /// converted to int.
        /// </summary>
        public int Radius
        {
            get
            {
                return Metadata.SafeGet(NAME_RADIUS, 0);
            }
            set
            {
                Metadata.SafeSet(NAME_RADIUS, value);
            }
        }

        public KMLPoint() { }

        /// <summary>
        /// Builds a point from a Placemark element: the name, the style ID with its '#' removed,
        /// the description, the first tuple of the Point coordinates, and the LookAt heading as
        /// Azimuth, which defaults to "0".
        /// </summary>
        public KMLPoint(KMLFolder parentFolder, XElement node, int defaultPointRadius)
        {
            Name = node.nodeValue("name");
            StyleID = node.nodeValue("styleUrl").Replace("#", "");
            Description = node.nodeValue("description");

            if (parentFolder is not null) ParentGUID = parentFolder.ID;

            var coords = node.nodeElement("Point").nodeValue("coordinates").ToCoordinates();
            // Only the first coordinate tuple is used; with none, Lat, Lng and Altitude stay 0.
            if (coords.Any())
            {
                Lat = coords[0][0];
                Lng = coords[0][1];
                Altitude = coords[0][2];
            }

            var nLookAt = node.nodeElement("LookAt");
            if (nLookAt != null)
            {
                Azimuth = double.Parse(nLookAt.nodeValue("heading", "0"), ci);
            }

            //EXT DATA BEFORE PARSING CHILD ELEMENTS
            copyMetadataFrom(node);

            // The default radius is filled in only when the file gave none and the default is
            // positive, so a stored radius wins.
            if (!Metadata.ContainsKey(NAME_RADIUS) && defaultPointRadius > 0)
                Metadata.Add(NAME_RADIUS, new KMLMetaItem(NAME_RADIUS, defaultPointRadius.ToString()));
        }

        public KMLPoint(KMLStyle style, double _Lat, double _Lng)
        {
            Name = "";
            Lat = _Lat;
            Lng = _Lng;
            this.style = style;
            StyleID = style is not null ? style.ID : null;
            Altitude = 0;
        }

        public KMLPoint(KMLStyle style, Guid ID, String Name, double _Lat, double _Lng)
        {
            this.Name = Name;
            Lat = _Lat;
            Lng = _Lng;
            this.style = style;
            StyleID = style is not null ? style.ID : null;
            Altitude = 0;
            this.ID = ID;
        }

        #region IXElement
        /// <summary>
        /// Writes a Placemark with the name, an optional description, a LookAt view, the Point
        /// geometry, an optional styleUrl and the metadata. Numbers use the invariant culture so
        /// the decimal separator is always a dot; latitude and longitude keep nine decimals,
        /// altitude and heading three.
        /// </summary>
        public override XElement ToXElement()
        {
            XElement node = new XElement("Placemark", new XElement("name", Name));
            if (!string.IsNullOrEmpty(Description)) node.Add(new XElement("description", Description));
            var nLookAt = new XElement("LookAt",
                    new XElement("longitude", Lng.ToString("F9", CultureInfo.InvariantCulture)),
                    new XElement("latitude", Lat.ToString("F9", CultureInfo.InvariantCulture)),
                    new XElement("altitude", Altitude.ToString("F3", CultureInfo.InvariantCulture)),
                    new XElement("heading", Azimuth.ToString("F3", CultureInfo.InvariantCulture))
                );
            // altitudeMode is omitted for clampToGround, both here and in the Point element below.
            if (AltitudeMode != KMLAltitudeMode.clampToGround)
                nLookAt.Add(new XElement("altitudeMode", AltitudeMode));
            node.Add(nLookAt);

            var nPoint = new XElement("Point");
            if (AltitudeMode != KMLAltitudeMode.clampToGround)
                nPoint.Add(new XElement("altitudeMode", AltitudeMode));
            // The point is passed as a one-element list so the shared coordinate formatter can
            // write it.
            nPoint.Add(new XElement("coordinates", new List<KMLSinglePoint>() { new KMLSinglePoint(Lat, Lng, 0) { Altitude = Altitude } }.FromCoordinates()));
            node.Add(nPoint);

            if (!string.IsNullOrEmpty(StyleID)) node.Add(new XElement("styleUrl", "#" + StyleID));

            var metaNode = ((BrariNo.IHasMetadata)this).MetadataToXElement();
            if (metaNode is not null)
                node.Add(metaNode);

            return node;
        }
        /// <summary>
        /// Style and Metadata are deep-copied, while Tag and AgSettings are shared references. The
        /// ID initializer caches the same GUID in the copy before the cloned metadata replaces the
        /// copy's dictionary.
        /// </summary>
        public override object Clone()
        {
            return new KMLPoint(style != null ? style.Clone() as KMLStyle : null, Lat, Lng)
            {
                ID = ID,
                Name = Name,
                StyleID = StyleID,
                Description = Description,
                Altitude = Altitude,
                AltitudeMode = AltitudeMode,
                Azimuth = Azimuth,
                Metadata = Metadata.Clone(),
                Tag = Tag,
                AgSettings = AgSettings
            };
        }
        /// <summary>
        /// Exact comparison of coordinates, heading, altitude mode, style ID, name and metadata;
        /// Description is not part of it.
        /// </summary>
        public override bool IsEqual(KMLBaseObject to)
        {
            if (to is not KMLPoint o) return false;
            return o.Lat == Lat && o.Lng == Lng && o.Altitude == Altitude && o.Azimuth == Azimuth && o.AltitudeMode == AltitudeMode
                && o.StyleID == StyleID && string.Compare(o.Name, Name) == 0 && Metadata.IsEqual(o.Metadata);
        }
        #endregion
    }
}
