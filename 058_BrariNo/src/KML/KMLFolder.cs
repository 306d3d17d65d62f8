/*
 * Models a KML folder as a tree of base objects and parses it from XML. The parsing constructor
 * reads the folder's name and ExtendedData, then walks its Folder and Placemark children. It
 * recurses into sub-folders and hands each Placemark to a point, polyline or polygon constructor,
 * or to processPlacemark when the geometry sits inside a Geometry or MultiGeometry group.
 * ToXElement writes the tree back recursively, and Flatten and FlattenWithGroups turn it into flat
 * sequences. KMLHelpers searches such a tree by ID and registers styles that an object references
 * in the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using BrariNo;
using static KML.KMLExtenders;

namespace KML
{
    /// <summary>
    /// Folder (or Document) object for KML file
    /// </summary>
    public class KMLFolder : KMLBaseObject, IXElement
    {
        /// <summary>
        /// Child objects in document order; sub-folders nest here, forming the tree that Flatten
        /// and GetKmlObjectByGuid walk.
        /// </summary>
        public List<KMLBaseObject> Items = new List<KMLBaseObject>();

        #region Constructors

        public KMLFolder()
        {
            Metadata = new KMLMetadata();
        }

        public KMLFolder(params KMLBaseObject[] from)
        {
            Name = String.Empty;
            Items = from.ToList();
            Metadata = new KMLMetadata();
        }

        /// <summary>
        /// ID is set after Metadata exists because the ID setter writes into it.
        /// </summary>
        public KMLFolder(Guid ID, String Name, params KMLBaseObject[] from)
        {
            this.Name = Name;
            Items = from.ToList();
            Metadata = new KMLMetadata();
            this.ID = ID;
        }

        public KMLFolder(KMLBaseObject parentFolder, XElement nParent, int defaultPointRadius)
        {
            Name = nParent.nodeValue("name");
            Metadata = new KMLMetadata();

            //EXT DATA BEFORE PARSING CHILD ELEMENTS
            XElement nMetaItems = nParent.Element(nsDEF + "ExtendedData");
            // Metadata is filled before the children are built because each child reads this
            // folder's ID. Without it, the ID getter would create a new GUID instead of reusing
            // one stored in the file.
            if (nMetaItems != null)
            {
                foreach (var item in nMetaItems.Elements().Where(p => p.Attribute("name") != null).Select(p => new KMLMetaItem(p.Attribute("name").Value, p.nodeValue("displayName"), p.nodeValue("value"))))
                    if (!Metadata.ContainsKey(item.Name)) Metadata.Add(item.Name, item);
            }

            // Objects directly under the file itself get no ParentGUID.
            if (parentFolder is not null and not KMLFile) ParentGUID = parentFolder.ID;

            //CHILD ELEMENTS
            var nElements = nParent.Elements().Where(p => p.Name == (nsDEF + "Folder") || p.Name == (nsDEF + "Placemark"));
            // Only Folder and Placemark children in the default namespace are visited; every other
            // element is skipped.
            foreach (var nElement in nElements)
            {
                if (nElement.Name == KMLFolder.NAME_FOLDER)
                {
                    Items.Add(new KMLFolder(this, nElement, defaultPointRadius));
                    continue;
                }

                // A Placemark with a direct Point, LineString or Polygon child becomes one object,
                // tested in that order; anything else falls through to the multi-geometry split.
                if (nElement.Element(KMLFolder.NAME_POINT) is not null)
                { //POINT
                    Items.Add(new KMLPoint(this, nElement, defaultPointRadius));
                    continue;
                }

                if (nElement.Element(KMLFolder.NAME_LINE_STRING) is not null)
                { //LINE
                    Items.Add(new KMLPolyline(this, nElement, KMLFile.DefaultExterior));
                    continue;
                }

                if (nElement.Element(KMLFolder.NAME_POLYGON) is not null)
                { //POLY
                    Items.Add(new KMLPolygon(this, nElement));
                    continue;
                }

                if (nElement.Name == KMLFolder.NAME_PLACEMARK)
                { //MULTI OBJECTS
                    var placemarks = processPlacemark(this, nElement, defaultPointRadius);
                    // A null result, returned when the Placemark has no geometry group, adds
                    // nothing.
                    if (placemarks != null) Items.AddRange(placemarks);
                    continue;
                }
            }
        }

        static readonly XName EL_NAME = nsDEF + "name";
        static readonly XName EL_STYLE_URL = nsDEF + "styleUrl";
        static readonly XName EL_EXT_DATA = nsDEF + "ExtendedData";
        /// <summary>
        /// Splits a Placemark whose geometry sits in a Geometry or MultiGeometry element into one
        /// object per Point, LineString or Polygon child. Each object is wrapped in a new Placemark
        /// that carries the original name, styleUrl and ExtendedData; absent parts are null and
        /// left out, and elements that already have a parent are copied. Other child kinds are
        /// skipped. Returns null when no group exists; for example, a MultiGeometry with two Points
        /// and one Polygon yields three objects.
        /// </summary>
        internal static List<KMLBaseObject> processPlacemark(KMLFolder parentFolder, XElement node, int defaultPointRadius)
        {//GeometryCollection
            var nGeometry = node.Element(nsDEF + "Geometry") ?? node.Element(nsDEF + "MultiGeometry") ?? node.Element("Geometry");//ANY
            if (nGeometry is null) return null;
            List<KMLBaseObject> result = new List<KMLBaseObject>();
            foreach (var nItem in nGeometry.Elements())
            {
                XElement newPlace = new XElement(NAME_PLACEMARK, node.Element(EL_NAME), //NAME
                    node.Element(EL_STYLE_URL),//STYLE URL
                    node.Element(EL_EXT_DATA)//META DATA
                    );
                if (nItem.Name == NAME_POINT)
                { //POINT
                    newPlace.Add(nItem);
                    result.Add(new KMLPoint(parentFolder, newPlace, defaultPointRadius));
                }
                else if (nItem.Name == NAME_LINE_STRING)
                { //LINE
                    newPlace.Add(nItem);
                    result.Add(new KMLPolyline(parentFolder, newPlace, defaultPointRadius));
                }
                else if (nItem.Name == NAME_POLYGON)
                { //POLYGON
                    newPlace.Add(nItem);
                    result.Add(new KMLPolygon(parentFolder, newPlace));
                }
            }
            return result;
        }

        #endregion

        #region IXElement
        /// <summary>
        /// Name and description are written only when non-empty; metadata comes before the
        /// children, which serialise themselves recursively.
        /// </summary>
        public override XElement ToXElement()
        {
            var node = new XElement("Folder");

            if (!string.IsNullOrEmpty(Name)) node.Add(new XElement("name", Name));
            if (!string.IsNullOrEmpty(Description)) node.Add(new XElement("description", Description));

            var metaNode = ((BrariNo.IHasMetadata)this).MetadataToXElement();
            if (metaNode is not null)
                node.Add(metaNode);

            node.Add(Items.Select(p => p.ToXElement()));

            return node;
        }

        public override object Clone()
        {
            // The copy keeps the ID and the name and holds each item's own clone.
            return new KMLFolder(ID, Name, Items.Select(p => p.Clone() as KMLBaseObject).ToArray());
        }

        public override bool IsEqual(KMLBaseObject to)
        {
            return Equals(to);
        }

        /// <summary>
        /// Two folders are equal when their names match and their descriptions match, with null
        /// counted as empty; items and metadata are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is not KMLFolder o) return false;
            if (string.Compare(Name, o.Name) == 0)
            {
                return string.Compare(Description ?? "", o.Description ?? "") == 0;
            }
            return false;
        }

        #endregion

        #region Flatten

        /// <summary>
        /// Developer can not select GROUP
        /// </summary>
        /// <returns>All KMLFolder exclude</returns>
        public IEnumerable<KMLBaseObject> Flatten()
        {
            // Depth-first, with each folder replaced by its flattened contents, so Items [A, F{B,
            // C}] give A, B, C.
            return Items.Cast<KMLBaseObject>().SelectMany(p =>
            {
                if (p is KMLFolder folder)
                    return folder.Flatten();

                return new[] { p };
            });
        }

        /// <summary>
        /// Developer can select GROUP as first item follow by childs
        /// </summary>
        public IEnumerable<KMLBaseObject> FlattenWithGroups()
        {
            // Pre-order walk in which each item is followed by its descendants, so [A, F{B, C}]
            // gives A, F, B, C.
            return Items.SelectMany(p => new[] { p }.Concat(p is KMLFolder folder ? folder.FlattenWithGroups() : new KMLBaseObject[] { }));
        }
        #endregion
    }

    public static class KMLHelpers
    {
        /// <summary>
        /// Depth-first search that returns the first object with the GUID, or null. Reading ID
        /// gives each visited object that lacks one a newly generated GUID.
        /// </summary>
        public static KMLBaseObject GetKmlObjectByGuid(List<KMLBaseObject> items, Guid guid)
        {

            foreach (KMLBaseObject currentItem in items)
            {
                if (currentItem.ID == guid)
                {
                    return currentItem;
                }
                else if (currentItem is KMLFolder)
                {
                    KMLBaseObject returnItem = GetKmlObjectByGuid(((KMLFolder)currentItem).Items, guid);
                    if (returnItem != null) return returnItem;
                }
            }

            return null;
        }

        /// <summary>
        /// Looks up the style named by obj.StyleID in the file. When the file lacks it, the style
        /// is copied from kmlStyles into geoFile.Styles so later lookups find it there. Returns
        /// null for a null object or for a style found in neither place.
        /// </summary>
        public static KMLStyle UpdateKmlStyle(KMLFile geoFile, KMLGeoObject obj, Dictionary<string, KMLStyle> kmlStyles)
        {
            if (obj is null) return null;

            KMLStyle style = geoFile[obj.StyleID];
            if (style is null && obj.StyleID is not null && kmlStyles.TryGetValue(obj.StyleID, out style))
            {
                geoFile.Styles.Add(obj.StyleID, style);
            }
            return style;
        }
    }
}
